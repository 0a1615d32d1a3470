using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace tippcalc
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The leagues with a betfair or pinnacle id and their flags; ColorSelector shows them.
        /// </summary>
        public List<bajnoksaglist> bajnoksagok;
        /// <summary>
        /// 1 while a futbol24 refresh runs.
        /// </summary>
        public int megyafrissites = 0;
        /// <summary>
        /// The futbol24 results pages of the refresh, one per page of each season.
        /// </summary>
        public List<linkek> linklist;
        /// <summary>
        /// Set to 1 by webBrowser2 when the page in web2html has loaded.
        /// </summary>
        public volatile int web2kesz = 0;
        public string web2html = "";
        /// <summary>
        /// The odds site walk of Körte and Alma: the league links, and for Alma its place in them.
        /// </summary>
        public List<folinkclass> folinkek;
        public int aktfolink = 0;
        public int aktalaplink = 0;
        public int aktoldal = 1;
        public List<alaplinkclass> alaplinkek;
        public List<meccslinkclass> meccslinkek;

        public static string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }

        /// <summary>
        /// The bookmaker's odds reply: leagues, their events and each period's money line.
        /// </summary>
        public class oddstype
        {
            public oddsleague[] leagues { get; set; }
        }

        public class oddsleague
        {
            public oddsevent[] events { get; set; }
        }

        public class oddsevent
        {
            public long id { get; set; }
            public oddsperiod[] periods { get; set; }
        }

        public class oddsperiod
        {
            public int number { get; set; }
            public oddsmoneyline MoneyLine { get; set; }
        }

        public class oddsmoneyline
        {
            public double home { get; set; }
            public double away { get; set; }
            public double draw { get; set; }
        }

        private void webBrowser2_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            web2html = webBrowser2.DocumentText;
            web2kesz = 1;
        }

        /// <summary>
        /// Alma's walk of the odds site in webBrowser1, over the pages that Körte walks in Chrome.
        /// It loads the next match page of meccslinkek, else the results page that the season
        /// alaplinkek[aktalaplink] is at, else the page of the league folinkek[aktfolink];
        /// oddsportaloldal reads it once it has loaded and calls this again.
        /// </summary>
        public void oddsportalfriss()
        {
            // A walked season gives way to the next one, a league's last season to the next league.
            if (meccslinkek.Count == 0 && alaplinkek.Count > 0 && alaplinkek[aktalaplink].link == "")
            {
                aktalaplink++;
                aktoldal = 1;
                if (aktalaplink == alaplinkek.Count)
                {
                    alaplinkek.Clear();
                    aktalaplink = 0;
                    aktfolink++;
                }
            }
            if (aktfolink >= folinkek.Count)
            {
                toolStrip1.Visible = false;
                return;
            }
            string cim = folinkek[aktfolink].link;
            if (meccslinkek.Count > 0)
                cim = new Uri(new Uri(cim), meccslinkek[0].link).ToString();
            else if (alaplinkek.Count > 0)
                cim = alaplinkek[aktalaplink].link;
            toolStrip1.Visible = true;
            toolStripLabel1.Text = folinkek[aktfolink].bajnoksagnev + (alaplinkek.Count > 0 ? " " + alaplinkek[aktalaplink].ev.ToString() : "");
            webBrowser1.DocumentCompleted -= webBrowser1_oddsportal;
            webBrowser1.DocumentCompleted += webBrowser1_oddsportal;
            webBrowser1.Navigate(cim);
        }

        private void webBrowser1_oddsportal(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (e.Url != webBrowser1.Url || e.Url.ToString() == "about:blank") return;
            webBrowser1.DocumentCompleted -= webBrowser1_oddsportal;
            oddsportaloldal(webBrowser1.DocumentText);
        }

        /// <summary>
        /// Reads the page that oddsportalfriss loaded, by Körte's markers, then goes on with the
        /// walk. A match page is stored in eredmenyek2. A league page gives its seasons from the
        /// newest stored one on, oldest first. A season's first results page ends the season when
        /// it lists no finished match that is missing, else the walk jumps to the last page ("»|")
        /// and goes back page by page ("«"), taking each page's missing matches.
        /// </summary>
        public void oddsportaloldal(string oldal)
        {
            folinkclass af = folinkek[aktfolink];
            bool meccsoldal = meccslinkek.Count > 0;
            try
            {
                if (meccsoldal)
                {
                    string meccslink = meccslinkek[0].link;
                    meccslinkek.RemoveAt(0);
                    if (!meccsmentes(oldal, meccslink, af, alaplinkek[aktalaplink].ev)) return;
                }
                else if (alaplinkek.Count == 0)
                {
                    oldal = oldal.Replace(@"""main-filter""", "main-filter");
                    string reszlet = oldal.Substring(oldal.IndexOf("<ul class=main-filter>", StringComparison.CurrentCultureIgnoreCase) + 1);
                    reszlet = reszlet.Substring(reszlet.IndexOf("<ul class=main-filter>", StringComparison.CurrentCultureIgnoreCase));
                    reszlet = reszlet.Substring(0, reszlet.IndexOf("</ul", StringComparison.CurrentCultureIgnoreCase));
                    string[] linkek = reszlet.Split(new string[] { "<a" }, StringSplitOptions.None);
                    for (int k = linkek.Length - 1; k >= 0; k--)
                    {
                        if (linkek[k].IndexOf("href") == -1) continue;
                        string kifejezes = linkek[k].Substring(linkek[k].IndexOf("href"));
                        kifejezes = kifejezes.Substring(kifejezes.IndexOf("\"") + 1);
                        string leírás = kifejezes.Substring(kifejezes.IndexOf(">") + 1);
                        int ev = 0;
                        int.TryParse(leírás.Substring(0, leírás.IndexOf("<")).Split('/')[0], out ev);
                        if (ev >= af.minev)
                            alaplinkek.Add(new alaplinkclass { link = new Uri(new Uri(af.link), kifejezes.Substring(0, kifejezes.IndexOf("\""))).ToString(), ev = ev });
                    }
                    if (alaplinkek.Count == 0) aktfolink++;
                }
                else
                {
                    List<meccslinkclass> hianyzok = new List<meccslinkclass>();
                    if (oldal.IndexOf("No data available") == -1 && oldal.IndexOf("tournamentTable") != -1)
                    {
                        string tabla = oldal.Substring(oldal.IndexOf("tournamentTable"));
                        tabla = tabla.Substring(0, tabla.IndexOf("/div>"));
                        string[] sorok = tabla.Split(new string[] { "<tr" }, StringSplitOptions.None);
                        using (MySqlConnection conn = new MySqlConnection(myConnectionString2))
                        {
                            conn.Open();
                            for (int s = 0; s < sorok.Length; s++)
                            {
                                if (sorok[s].IndexOf("Live Streaming") == -1 && sorok[s].IndexOf("Postponed") == -1 && sorok[s].IndexOf("deactivate") != -1 && sorok[s].IndexOf("href") != -1 && sorok[s].IndexOf("live-odds-ico") == -1)
                                {
                                    string sorlink = sorok[s].Substring(sorok[s].IndexOf("href=\"/soccer"));
                                    sorlink = sorlink.Substring(sorlink.IndexOf("\"") + 1);
                                    sorlink = sorlink.Substring(0, sorlink.IndexOf("\""));
                                    using (MySqlCommand cmd = new MySqlCommand("SELECT COUNT(*) FROM eredmenyek2 WHERE meccslink=@meccslink", conn))
                                    {
                                        cmd.Parameters.AddWithValue("@meccslink", sorlink);
                                        if (Convert.ToInt32(cmd.ExecuteScalar()) == 0)
                                            hianyzok.Add(new meccslinkclass { link = sorlink });
                                    }
                                }
                            }
                        }
                    }
                    alaplinkclass al = alaplinkek[aktalaplink];
                    string utolso = linkcim(oldal, "»|");
                    if (aktoldal == 1 && hianyzok.Count == 0 && Program.debug != 1)
                        al.link = "";
                    else if (aktoldal == 1 && utolso != "")
                        al.link = new Uri(new Uri(al.link), utolso).ToString();
                    else
                    {
                        meccslinkek.AddRange(hianyzok);
                        string elozo = linkcim(oldal, "«");
                        al.link = elozo == "" ? "" : new Uri(new Uri(al.link), elozo).ToString();
                    }
                    aktoldal++;
                }
            }
            catch (Exception ex)
            {
                // An unreadable league page ends that league, an unreadable results page its season.
                File.AppendAllText("error.txt", ex.Message + ex.StackTrace + "\r\n");
                if (!meccsoldal && alaplinkek.Count == 0) aktfolink++;
                else if (!meccsoldal) alaplinkek[aktalaplink].link = "";
            }
            oddsportalfriss();
        }

        /// <summary>
        /// The address of the page's link whose text is szoveg, "" when it has none.
        /// </summary>
        private static string linkcim(string oldal, string szoveg)
        {
            int vege = oldal.IndexOf(">" + szoveg + "</a>");
            if (vege == -1) return "";
            string a = oldal.Substring(0, vege);
            a = a.Substring(a.LastIndexOf("href=\"") + 6);
            return a.Substring(0, a.IndexOf("\""));
        }
    }
}
