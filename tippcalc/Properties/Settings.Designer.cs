namespace tippcalc.Properties
{
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "12.0.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        /// <summary>
        /// The exchange's certificate login of Form1_Load and Form3.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://identitysso-cert.betfair.com/api/certlogin")]
        public string betfairCertLogin
        {
            get
            {
                return ((string)(this["betfairCertLogin"]));
            }
        }

        /// <summary>
        /// The exchange's certificate login of the Excel export and button1.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://identitysso.betfair.com/api/certlogin")]
        public string betfairLogin
        {
            get
            {
                return ((string)(this["betfairLogin"]));
            }
        }

        /// <summary>
        /// The exchange's JSON-RPC endpoint.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.betfair.com/exchange/betting/json-rpc/v1/")]
        public string betfairApi
        {
            get
            {
                return ((string)(this["betfairApi"]));
            }
        }

        /// <summary>
        /// The odds site that button6 reads.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.oddsportal.com")]
        public string oddsportal
        {
            get
            {
                return ((string)(this["oddsportal"]));
            }
        }
    }
}
