using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace tippcalc
{
    static class Program
    {
        /// <summary>
        /// Körte and button6 take only this league link (blinkekid) when it is set.
        /// </summary>
        public static string bumm = "";
        /// <summary>
        /// Körte takes the league links from this blinkekid on when it is set.
        /// </summary>
        public static string bamm = "";
        /// <summary>
        /// 1 makes Körte scan every season and page again.
        /// </summary>
        public static int debug = 0;

        /// <summary>
        /// Arguments: bumm=ID, bamm=ID, debug=1.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            foreach (string arg in args)
            {
                if (arg.StartsWith("bumm=")) bumm = arg.Substring(5);
                else if (arg.StartsWith("bamm=")) bamm = arg.Substring(5);
                else if (arg.StartsWith("debug=")) debug = Convert.ToInt32(arg.Substring(6));
            }
            // The code reads dates in the Windows Hungarian short form and numbers with a
            // decimal comma.
            CultureInfo hu = new CultureInfo("hu-HU");
            hu.DateTimeFormat.ShortDatePattern = "yyyy.MM.dd.";
            CultureInfo.DefaultThreadCurrentCulture = hu;
            Thread.CurrentThread.CurrentCulture = hu;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
