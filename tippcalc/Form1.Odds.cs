using System;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.Net.Mail;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using MySql.Data.MySqlClient;
using System.Web;
using System.Timers;
using System.Threading;
using System.Globalization;

namespace tippcalc
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Connection used to read the match list.
        /// </summary>
        public string myConnectionString = "";
        /// <summary>
        /// Connection used for updates while the reader on the first one is open.
        /// </summary>
        public string myConnectionString2 = "";

        private DataGridViewTextBoxColumn datum;
        

        

        /// <summary>
        /// Logs into the odds site in Chrome. Then, for every important match still lacking odds1,
        /// it opens the match page and picks one bookmaker row by a fixed preference. It reads
        /// three full-time odds and one text value, tries the same on the half-time tab, and writes
        /// the results to eredmenyek2. It runs on the UI thread, so the form does not respond until
        /// it finishes.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            // Set only by the outer catch; read after both connections have been closed.
            Int32 retry = 0;
            var service = ChromeDriverService.CreateDefaultService();
            // Hides the chromedriver console window.
            service.HideCommandPromptWindow = true;


            var options = new ChromeOptions();
            // Built once and reused for every parse below.
            System.Globalization.NumberFormatInfo provider = new System.Globalization.NumberFormatInfo();

            provider.NumberDecimalSeparator = ".";

            string sql = "";

            using (MySqlConnection conntab1 = new MySqlConnection(myConnectionString))
            {
                // Open is outside the try below, so a connection failure here leaves the handler
                // instead of triggering the retry.
                conntab1.Open();

                // Updates go through this second connection because conntab1 stays busy with the
                // open data reader for the whole loop, and Connector/NET runs no other command on
                // a connection while its reader is open.
                using (MySqlConnection conntab2 = new MySqlConnection(myConnectionString2))
                {
                    conntab2.Open();

                    try
                    {
                        // Each WebDriver command may wait up to 180 seconds before failing.
                        // Disposing the driver at the end of this block closes the browser, also
                        // when an exception leaves the block.
                        using (var driver = new ChromeDriver(service, options, TimeSpan.FromSeconds(180)))
                        {
                           
                            driver.Navigate().GoToUrl(Properties.Settings.Default.oddsportal + "/login/");

                            // The login fields are found by id and the submit button by an
                            // absolute XPath. A change in the page layout makes these lookups
                            // throw, which lands in the outer catch and its retry.
                            var element = driver.FindElementById("login-username1");

                            element.SendKeys("YOUR_USERNAME");

                            element = driver.FindElementById("login-password1");

                            element.SendKeys("YOUR_PASSWORD");

                            element = driver.FindElementByXPath("//*[@id=\"col-content\"]/div[3]/div/form/div[3]/button");

                            element.Click();

                            

                                string lszuro = "";

                                // The optional blinkek_id filter is added only when Program.bumm
                                // is set, and its value is passed as a parameter. This check and
                                // the one before AddWithValue must stay in step, or the command
                                // gets a placeholder with no value.
                                if (Program.bumm != "")
                                {
                                    lszuro = " AND blinkek_id = @bumm ";
                                }


                                // Only matches whose odds1 is still NULL are picked. Both update
                                // branches below set odds1, either to the read value or to -1, so
                                // a match written once drops out of every later run. A match whose
                                // page threw before the update stays NULL and is tried again next
                                // time. DISTINCT stops one link from being visited once per joined
                                // row.
                                sql = "SELECT distinct meccslink FROM eredmenyek2 JOIN tippmentes ON eredmeny_id = eredmenyid  WHERE auto = 0 AND fontos = 1 AND odds1 IS NULL AND eredmenyek2.datum > '2017.10.19'" + lszuro;

                                using (MySqlCommand com = new MySqlCommand(sql, conntab1))
                                {
                                    if (Program.bumm != "")
                                    {
                                        com.Parameters.AddWithValue("@bumm", Program.bumm);
                                    }

                                    using (MySqlDataReader reader = com.ExecuteReader())
                                    {
                                        while (reader.Read())
                                        {

                                            // A path relative to the site root. It is appended to
                                            // the root for navigation and used as the key of the
                                            // update.
                                            string meccslink = reader["meccslink"].ToString();

                                            try
                                            {

                                                double? odds1 = null;
                                                double? odds2 = null;
                                                double? odds3 = null;

                                                double? htodds1 = null;
                                                double? htodds2 = null;
                                                double? htodds3 = null;

                                                string oddsszaz = "";
                                                string htoddsszaz = "";


                                                driver.Navigate().GoToUrl(Properties.Settings.Default.oddsportal + meccslink);

                                                // A fixed two-second pause lets the page fill the
                                                // odds table. The table is read once with no
                                                // polling, so whatever has been rendered by then is
                                                // what gets parsed.
                                                Thread.Sleep(2000);

                                                var table = driver.FindElementByXPath("//*[@id=\"odds-data-table\"]");

                                                String html = table.GetAttribute("innerHTML");

                                                // Splitting on "<tr" gives one piece per table row;
                                                // index 0 holds the text before the first row.
                                                string[] reszek = html.Split(new string[] { "<tr" }, StringSplitOptions.None);

                                                int v = 0;

                                                string bookmaker = "";


                                                // The five scans run in a fixed order of preference,
                                                // and each one runs only while no name has been
                                                // found yet. The order applies across the whole
                                                // table, not per row: a later name is used only when
                                                // no row at all contains an earlier one. Reordering
                                                // these loops changes whose odds get stored.
                                                for (int a = 0; a < reszek.Length && bookmaker == ""; a++)
                                                {
                                                    if (reszek[a].IndexOf("Betfair Exchange") != -1)
                                                    {
                                                        bookmaker = "Betfair Exchange";
                                                    }
                                                }
                                                for (int a = 0; a < reszek.Length && bookmaker == ""; a++)
                                                {
                                                    if (reszek[a].IndexOf("betfair") != -1 && reszek[a].IndexOf("Betfair Exchange") == -1)
                                                    {
                                                        bookmaker = "betfair";
                                                    }
                                                }
                                                for (int a = 0; a < reszek.Length && bookmaker == ""; a++)
                                                {
                                                    if (reszek[a].IndexOf("Marathonbet") != -1)
                                                    {
                                                        bookmaker = "Marathonbet";
                                                    }
                                                }
                                                for (int a = 0; a < reszek.Length && bookmaker == ""; a++)
                                                {
                                                    if (reszek[a].IndexOf("Pinnacle") != -1)
                                                    {
                                                        bookmaker = "Pinnacle";
                                                    }
                                                }
                                                for (int a = 0; a < reszek.Length && bookmaker == ""; a++)
                                                {
                                                    if (reszek[a].IndexOf("bet365") != -1)
                                                    {
                                                        bookmaker = "bet365";
                                                    }
                                                }
                                                

                                                if (bookmaker != "")
                                                {

                                                    
                                                    // Takes the first row that contains the chosen name;
                                                    // setting v to 1 stops the scan after it.
                                                    for (int a = 0; a < reszek.Length && v == 0; a++)
                                                    {
                                                        if (reszek[a].IndexOf(bookmaker) != -1)
                                                        {


                                                            // The row for the first name in the list has one
                                                            // extra cell before the odds. Its three odds and
                                                            // fourth value are therefore read one cell further
                                                            // right (3, 4, 5 and 6) than in the other rows (2,
                                                            // 3, 4 and 5). Splitting on "<td" puts the text
                                                            // before the first cell at index 0. A row with fewer
                                                            // cells throws IndexOutOfRangeException, and the
                                                            // per-match catch then leaves the match without an
                                                            // update.
                                                            if (bookmaker == "Betfair Exchange")
                                                            {
                                                                v = 1;


                                                                string[] reszek2 = reszek[a].Split(new string[] { "<td" }, StringSplitOptions.None);


                                                                string odds1s = reszek2[3];
                                                                string odds2s = reszek2[4];
                                                                string odds3s = reszek2[5];

                                                                oddsszaz = reszek2[6];


                                                                // IndexOf returns -1 when the cell has no "</div",
                                                                // and Substring(0, -1) throws. The per-match catch
                                                                // then leaves this match unwritten.
                                                                odds1s = odds1s.Substring(0, odds1s.IndexOf("</div"));
                                                                odds2s = odds2s.Substring(0, odds2s.IndexOf("</div"));
                                                                odds3s = odds3s.Substring(0, odds3s.IndexOf("</div"));



                                                                // In this row each price is wrapped in one more
                                                                // inner tag. Example: after the cut at "</div",
                                                                // `><div><a>2.10</a>` loses everything from its last
                                                                // '<', giving `><div><a>2.10`. The text after the
                                                                // last '>' is then `2.10`. Doing the '>' step first
                                                                // would leave an empty string, which fails to parse.
                                                                int si = 0;

                                                                for (int i = odds1s.Length - 1; i >= 0 && si == 0; i--)
                                                                {
                                                                    if (odds1s[i] == '<')
                                                                    {
                                                                        odds1s = odds1s.Substring(0, i);

                                                                        si = 1;
                                                                    }
                                                                }

                                                                si = 0;

                                                                for (int i = odds1s.Length - 1; i >= 0 && si == 0; i--)
                                                                {
                                                                    if (odds1s[i] == '>')
                                                                    {
                                                                        odds1s = odds1s.Substring(i + 1);

                                                                        si = 1;
                                                                    }
                                                                }

                                                                // Commas become dots and the text is parsed with a
                                                                // provider whose decimal separator is '.'. So "1,85"
                                                                // and "1.85" both give 1.85, whatever the Windows
                                                                // regional settings are. An empty or non-numeric
                                                                // cell throws FormatException, which ends this match
                                                                // before any update.
                                                                odds1 = Convert.ToDouble(odds1s.Replace(',', '.'), provider);

                                                                si = 0;

                                                                for (int i = odds2s.Length - 1; i >= 0 && si == 0; i--)
                                                                {
                                                                    if (odds2s[i] == '<')
                                                                    {
                                                                        odds2s = odds2s.Substring(0, i);

                                                                        si = 1;
                                                                    }
                                                                }

                                                                si = 0;


                                                                for (int i = odds2s.Length - 1; i >= 0 && si == 0; i--)
                                                                {
                                                                    if (odds2s[i] == '>')
                                                                    {
                                                                        odds2s = odds2s.Substring(i + 1);

                                                                        si = 1;
                                                                    }
                                                                }

                                                                odds2 = Convert.ToDouble(odds2s.Replace(',', '.'), provider);

                                                                si = 0;

                                                                for (int i = odds3s.Length - 1; i >= 0 && si == 0; i--)
                                                                {
                                                                    if (odds3s[i] == '<')
                                                                    {
                                                                        odds3s = odds3s.Substring(0, i);

                                                                        si = 1;
                                                                    }
                                                                }

                                                                si = 0;


                                                                for (int i = odds3s.Length - 1; i >= 0 && si == 0; i--)
                                                                {
                                                                    if (odds3s[i] == '>')
                                                                    {
                                                                        odds3s = odds3s.Substring(i + 1);

                                                                        si = 1;
                                                                    }
                                                                }

                                                                odds3 = Convert.ToDouble(odds3s.Replace(',', '.'), provider);


                                                                // The fourth cell is kept as text, not parsed: the
                                                                // part before the first "</span", after its last
                                                                // '>'. Example: `><span>97.1</span>` gives `97.1`.
                                                                oddsszaz = oddsszaz.Substring(0, oddsszaz.IndexOf("</span"));



                                                                si = 0;
                                                                for (int i = oddsszaz.Length - 1; i >= 0 && si == 0; i--)
                                                                {
                                                                    if (oddsszaz[i] == '>')
                                                                    {
                                                                        oddsszaz = oddsszaz.Substring(i + 1);
                                                                        si = 1;
                                                                    }
                                                                }



                                                            }
                                                            else
                                                            {
                                                                v = 1;

                                                                string[] reszek2 = reszek[a].Split(new string[] { "<td" }, StringSplitOptions.None);


                                                                string odds1s = reszek2[2];
                                                                string odds2s = reszek2[3];
                                                                string odds3s = reszek2[4];

                                                                oddsszaz = reszek2[5];

                                                                odds1s = odds1s.Substring(0, odds1s.IndexOf("</div"));
                                                                odds2s = odds2s.Substring(0, odds2s.IndexOf("</div"));
                                                                odds3s = odds3s.Substring(0, odds3s.IndexOf("</div"));



                                                                int si = 0;



                                                                // Without the extra inner tag, the text after the
                                                                // last '>' is the price: `><div>1.85` gives `1.85`.
                                                                // If no '>' is present, the string is kept whole.
                                                                for (int i = odds1s.Length - 1; i >= 0 && si == 0; i--)
                                                                {
                                                                    if (odds1s[i] == '>')
                                                                    {
                                                                        odds1s = odds1s.Substring(i + 1);

                                                                        si = 1;
                                                                    }
                                                                }

                                                                odds1 = Convert.ToDouble(odds1s.Replace(',', '.'), provider);



                                                                si = 0;


                                                                for (int i = odds2s.Length - 1; i >= 0 && si == 0; i--)
                                                                {
                                                                    if (odds2s[i] == '>')
                                                                    {
                                                                        odds2s = odds2s.Substring(i + 1);

                                                                        si = 1;
                                                                    }
                                                                }

                                                                odds2 = Convert.ToDouble(odds2s.Replace(',', '.'), provider);

                                                                si = 0;

                                                                for (int i = odds3s.Length - 1; i >= 0 && si == 0; i--)
                                                                {
                                                                    if (odds3s[i] == '>')
                                                                    {
                                                                        odds3s = odds3s.Substring(i + 1);

                                                                        si = 1;
                                                                    }
                                                                }

                                                                si = 0;

                                                                for (int i = odds3s.Length - 1; i >= 0 && si == 0; i--)
                                                                {
                                                                    if (odds3s[i] == '>')
                                                                    {
                                                                        odds3s = odds3s.Substring(i + 1);

                                                                        si = 1;
                                                                    }
                                                                }

                                                                odds3 = Convert.ToDouble(odds3s.Replace(',', '.'), provider);


                                                                oddsszaz = oddsszaz.Substring(0, oddsszaz.IndexOf("</span"));


                                                                si = 0;
                                                                for (int i = oddsszaz.Length - 1; i >= 0 && si == 0; i--)
                                                                {
                                                                    if (oddsszaz[i] == '>')
                                                                    {
                                                                        oddsszaz = oddsszaz.Substring(i + 1);
                                                                        si = 1;
                                                                    }
                                                                }



                                                            }

                                                        }

                                                        
                                                    }
                                                }

                                          
                                                // The half-time part has its own try, whose catch
                                                // empties what it read. A missing half-time link, a
                                                // slow page or an unparsable row therefore never costs
                                                // the full-time odds already read; the half-time
                                                // values simply stay empty.
                                                try
                                                {

                                                    // Selenium throws NoSuchElementException when no
                                                    // link has this text, and that lands in the
                                                    // catch below.
                                                    var firstHalf = driver.FindElementByLinkText("1st Half");

                                                    if (firstHalf != null)
                                                    {

                                                        // Clicking switches the same page to its half-time
                                                        // table. That table is then read again by the same
                                                        // id after a fixed wait.
                                                        firstHalf.Click();

                                                        Thread.Sleep(2000);

                                                        var htTable = driver.FindElementByXPath("//*[@id=\"odds-data-table\"]");

                                                        String html2 = htTable.GetAttribute("innerHTML");

                                                        string[] reszek2 = html2.Split(new string[] { "<tr" }, StringSplitOptions.None);

                                                        // The half-time row is chosen separately with the
                                                        // same preference order, so it can come from a
                                                        // different name than the full-time one. Only the
                                                        // full-time name is written to the bookmaker column.
                                                        string htbookmaker = "";


                                                        for (int a = 0; a < reszek2.Length && htbookmaker == ""; a++)
                                                        {
                                                            if (reszek2[a].IndexOf("Betfair Exchange") != -1)
                                                            {
                                                                htbookmaker = "Betfair Exchange";
                                                            }
                                                        }
                                                        for (int a = 0; a < reszek2.Length && htbookmaker == ""; a++)
                                                        {
                                                            if (reszek2[a].IndexOf("betfair") != -1 && reszek2[a].IndexOf("Betfair Exchange") == -1)
                                                            {
                                                                htbookmaker = "betfair";
                                                            }
                                                        }
                                                        for (int a = 0; a < reszek2.Length && htbookmaker == ""; a++)
                                                        {
                                                            if (reszek2[a].IndexOf("Marathonbet") != -1)
                                                            {
                                                                htbookmaker = "Marathonbet";
                                                            }
                                                        }
                                                        for (int a = 0; a < reszek2.Length && htbookmaker == ""; a++)
                                                        {
                                                            if (reszek2[a].IndexOf("Pinnacle") != -1)
                                                            {
                                                                htbookmaker = "Pinnacle";
                                                            }
                                                        }

                                                        for (int a = 0; a < reszek2.Length && htbookmaker == ""; a++)
                                                        {
                                                            if (reszek2[a].IndexOf("bet365") != -1)
                                                            {
                                                                htbookmaker = "bet365";
                                                            }
                                                        }

                                                        // Reset because the full-time loop leaves v at 1,
                                                        // which would stop this loop before its first pass.
                                                        v = 0;

                                                        for (int a = 0; a < reszek2.Length && v == 0; a++)
                                                        {
                                                            if (reszek2[a].IndexOf(htbookmaker) != -1)
                                                            {


                                                                if (htbookmaker == "Betfair Exchange")
                                                                {
                                                                    v = 1;


                                                                    string[] reszek3 = reszek2[a].Split(new string[] { "<td" }, StringSplitOptions.None);


                                                                    string odds1s = reszek3[3];
                                                                    string odds2s = reszek3[4];
                                                                    string odds3s = reszek3[5];

                                                                    htoddsszaz = reszek3[6];


                                                                    odds1s = odds1s.Substring(0, odds1s.IndexOf("</div"));
                                                                    odds2s = odds2s.Substring(0, odds2s.IndexOf("</div"));
                                                                    odds3s = odds3s.Substring(0, odds3s.IndexOf("</div"));


                                                                    int si = 0;

                                                                    for (int i = odds1s.Length - 1; i >= 0 && si == 0; i--)
                                                                    {
                                                                        if (odds1s[i] == '<')
                                                                        {
                                                                            odds1s = odds1s.Substring(0, i);

                                                                            si = 1;
                                                                        }
                                                                    }

                                                                    si = 0;

                                                                    for (int i = odds1s.Length - 1; i >= 0 && si == 0; i--)
                                                                    {
                                                                        if (odds1s[i] == '>')
                                                                        {
                                                                            odds1s = odds1s.Substring(i + 1);

                                                                            si = 1;
                                                                        }
                                                                    }

                                                                    htodds1 = Convert.ToDouble(odds1s.Replace(',', '.'), provider);

                                                                    si = 0;

                                                                    for (int i = odds2s.Length - 1; i >= 0 && si == 0; i--)
                                                                    {
                                                                        if (odds2s[i] == '<')
                                                                        {
                                                                            odds2s = odds2s.Substring(0, i);

                                                                            si = 1;
                                                                        }
                                                                    }

                                                                    si = 0;


                                                                    for (int i = odds2s.Length - 1; i >= 0 && si == 0; i--)
                                                                    {
                                                                        if (odds2s[i] == '>')
                                                                        {
                                                                            odds2s = odds2s.Substring(i + 1);

                                                                            si = 1;
                                                                        }
                                                                    }

                                                                    htodds2 = Convert.ToDouble(odds2s.Replace(',', '.'), provider);

                                                                    si = 0;


                                                                    for (int i = odds3s.Length - 1; i >= 0 && si == 0; i--)
                                                                    {
                                                                        if (odds3s[i] == '<')
                                                                        {
                                                                            odds3s = odds3s.Substring(0, i);

                                                                            si = 1;
                                                                        }
                                                                    }

                                                                    si = 0;

                                                                    for (int i = odds3s.Length - 1; i >= 0 && si == 0; i--)
                                                                    {
                                                                        if (odds3s[i] == '>')
                                                                        {
                                                                            odds3s = odds3s.Substring(i + 1);

                                                                            si = 1;
                                                                        }
                                                                    }

                                                                    htodds3 = Convert.ToDouble(odds3s.Replace(',', '.'), provider);


                                                                    htoddsszaz = htoddsszaz.Substring(0, htoddsszaz.IndexOf("</span"));



                                                                    si = 0;
                                                                    for (int i = htoddsszaz.Length - 1; i >= 0 && si == 0; i--)
                                                                    {
                                                                        if (htoddsszaz[i] == '>')
                                                                        {
                                                                            htoddsszaz = htoddsszaz.Substring(i + 1);
                                                                            si = 1;
                                                                        }
                                                                    }



                                                                }
                                                                else
                                                                {
                                                                    v = 1;

                                                                    string[] reszek3 = reszek2[a].Split(new string[] { "<td" }, StringSplitOptions.None);


                                                                    string odds1s = reszek3[2];
                                                                    string odds2s = reszek3[3];
                                                                    string odds3s = reszek3[4];

                                                                    htoddsszaz = reszek3[5];

                                                                    odds1s = odds1s.Substring(0, odds1s.IndexOf("</div"));
                                                                    odds2s = odds2s.Substring(0, odds2s.IndexOf("</div"));
                                                                    odds3s = odds3s.Substring(0, odds3s.IndexOf("</div"));



                                                                    int si = 0;



                                                                    for (int i = odds1s.Length - 1; i >= 0 && si == 0; i--)
                                                                    {
                                                                        if (odds1s[i] == '>')
                                                                        {
                                                                            odds1s = odds1s.Substring(i + 1);

                                                                            si = 1;
                                                                        }
                                                                    }

                                                                    htodds1 = Convert.ToDouble(odds1s.Replace(',', '.'), provider);



                                                                    si = 0;


                                                                    for (int i = odds2s.Length - 1; i >= 0 && si == 0; i--)
                                                                    {
                                                                        if (odds2s[i] == '>')
                                                                        {
                                                                            odds2s = odds2s.Substring(i + 1);

                                                                            si = 1;
                                                                        }
                                                                    }

                                                                    htodds2 = Convert.ToDouble(odds2s.Replace(',', '.'), provider);

                                                                    si = 0;

                                                                    for (int i = odds3s.Length - 1; i >= 0 && si == 0; i--)
                                                                    {
                                                                        if (odds3s[i] == '>')
                                                                        {
                                                                            odds3s = odds3s.Substring(i + 1);

                                                                            si = 1;
                                                                        }
                                                                    }

                                                                    si = 0;

                                                                    for (int i = odds3s.Length - 1; i >= 0 && si == 0; i--)
                                                                    {
                                                                        if (odds3s[i] == '>')
                                                                        {
                                                                            odds3s = odds3s.Substring(i + 1);

                                                                            si = 1;
                                                                        }
                                                                    }

                                                                    htodds3 = Convert.ToDouble(odds3s.Replace(',', '.'), provider);


                                                                    htoddsszaz = htoddsszaz.Substring(0, htoddsszaz.IndexOf("</span"));


                                                                    si = 0;
                                                                    for (int i = htoddsszaz.Length - 1; i >= 0 && si == 0; i--)
                                                                    {
                                                                        if (htoddsszaz[i] == '>')
                                                                        {
                                                                            htoddsszaz = htoddsszaz.Substring(i + 1);
                                                                            si = 1;
                                                                        }
                                                                    }



                                                                }

                                                            }

                                                            
                                                        }
                                                    }
                                                }
                                                catch
                                                {
                                                    htodds1 = htodds2 = htodds3 = null;
                                                    htoddsszaz = "";
                                                }


                                                // All three full-time odds are required for the full
                                                // update. The half-time values and both text values
                                                // may still be null or empty at this point.
                                                if (odds1 != null && odds2 != null && odds3 != null)
                                                {
                                                    sql = "UPDATE eredmenyek2 SET  bookmaker = '" + bookmaker + "', odds1=@odds1,odds2=@odds2,odds3=@odds3, oddsszaz1=@oddsszaz1,htodds1=@htodds1,htodds2=@htodds2,htodds3=@htodds3,oddsszaz2=@oddsszaz2 WHERE meccslink = @meccslink";

                                                    using (var command = new MySqlCommand(sql, conntab2))
                                                    {
                                                        command.Parameters.AddWithValue("@odds1", odds1);
                                                        command.Parameters.AddWithValue("@odds2", odds2);
                                                        command.Parameters.AddWithValue("@odds3", odds3);
                                                        command.Parameters.AddWithValue("@htodds1", htodds1);
                                                        command.Parameters.AddWithValue("@htodds2", htodds2);
                                                        command.Parameters.AddWithValue("@htodds3", htodds3);
                                                        command.Parameters.AddWithValue("@oddsszaz1", oddsszaz);
                                                        command.Parameters.AddWithValue("@oddsszaz2", htoddsszaz);
                                                        // The update matches on meccslink alone, so every
                                                        // eredmenyek2 row with this link gets the same
                                                        // values.
                                                        command.Parameters.AddWithValue("@meccslink", meccslink);


                                                        command.ExecuteNonQuery();

                                                    }
                                                }
                                                else
                                                {
                                                    // This branch runs when no preferred name occurs
                                                    // anywhere in the table. It writes -1 to all three
                                                    // odds and clears the bookmaker, so the selection
                                                    // query no longer returns the match. Half-time
                                                    // columns are left untouched.
                                                    sql = "UPDATE eredmenyek2 SET bookmaker=null, odds1=@odds1,odds2=@odds2,odds3=@odds3 WHERE meccslink = @meccslink";

                                                    using (var command = new MySqlCommand(sql, conntab2))
                                                    {
                                                        command.Parameters.AddWithValue("@odds1", -1);
                                                        command.Parameters.AddWithValue("@odds2", -1);
                                                        command.Parameters.AddWithValue("@odds3", -1);
                                                        command.Parameters.AddWithValue("@meccslink", meccslink);

                                                        command.ExecuteNonQuery();
                                                    }

                                                }

                                            }
                                            catch (Exception ex)
                                            {
                                                // Selenium's message for a lookup that finds nothing
                                                // contains "no such element". Pages without an odds
                                                // table are therefore skipped silently and stay NULL
                                                // for the next run. Any other error opens a modal
                                                // box, and the loop waits there until it is closed.
                                                if (ex.Message.IndexOf("no such element") == -1)
                                                {
                                                    MessageBox.Show(ex.Message);
                                                }

                                            }


                                        }
                                            

                                    }
                                }
                            
                        }
                    }
                    catch (Exception ex)
                    {
                          
                        retry = 1;
                        // The retry is the call below, with this form as sender; its own failure
                        // is shown instead of retried.
                        if (sender == this) MessageBox.Show(ex.Message);
                    }

                }
            }

            // When the outer catch ran (browser start, login, query or reader failed), the handler
            // runs again from the start, once. This call sits after the using blocks, so the old
            // browser and both connections are already disposed before the retry opens new ones.
            // Matches already written are not picked again because their odds1 is no longer NULL.
            if (retry == 1 && sender != this)
            {
                button6_Click(this, null);
            }

      
        }

        /// <summary>
        /// Opens a new Form4 without blocking, handing it this form; each click opens another
        /// window.
        /// </summary>
        private void piroslapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form4 f = new Form4(this);

            f.Show();
        }

        private void frissitésToolStripMenuItem_Click_1(object sender, EventArgs e)
        {

        }
    }
}
