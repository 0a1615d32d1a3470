/*
 * Collects finished match results for the leagues listed in the linkek table and stores every
 * match not yet in eredmenyek2. The körte handler loads the league rows into the shared folinkek
 * list and drives a Chrome browser through each league's season links from last to first. For each
 * season it checks the table's match links against eredmenyek2 with one COUNT query. Only when
 * some are missing does it page from the last result page back to the first, saving each unstored
 * match through meccsmentes. The alma handler reloads the same league list, resets the paging
 * fields and hands over to oddsportalfriss. team1menu lets the user set the alternative name
 * stored for a team in csapatnevek2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using MySql.Data.MySqlClient;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using Microsoft.VisualBasic;
namespace tippcalc
{
    public partial class Form1 : Form
    {
        #region események
        /// <summary>
        /// Runs the whole scrape on the UI thread, keeping the window painted only through explicit
        /// toolStrip1.Refresh calls. A database error in meccsmentes, a ChromeDriver socket error
        /// or an error outside the season loop ends the run, and disposing the driver closes the
        /// browser.
        /// </summary>
        private void körteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sqlcommand = "";
            // folinkek is a form field that alma's handler also rebuilds, so every run starts from
            // a fresh list.
            folinkek = new List<folinkclass>();
            string lszuro = "";
            string lszuroertek = "";
            // When both Program.bumm and Program.bamm are set, the second block overwrites the
            // first, so the ">=" filter on bamm wins. When both are empty, no filter and no
            // parameter are added and every league with a link is read.
            if (Program.bumm != "")
            {
                lszuro = " AND blinkekid = @blinkekid ";
                lszuroertek = Program.bumm;
            }
            if (Program.bamm != "")
            {
                lszuro = " AND blinkekid >= @blinkekid ";
                lszuroertek = Program.bamm;
            }
            string oldal;
            using (MySqlConnection myConnection = new MySqlConnection(myConnectionString2))
            {
                myConnection.Open();
                // minev is the highest bajnokiev already stored for the league, or 0 through
                // IFNULL when none is stored. Seasons below it are skipped later, so the latest
                // stored season is always scanned again.
                sqlcommand = "SELECT blinkekid, oddsportallink, fontos, IFNULL((SELECT max(bajnokiev) FROM eredmenyek2 WHERE blinkekid = blinkek_id),0) as minev, linknev "+
                    " FROM  linkek "+
                    " WHERE oddsportallink is not null "+lszuro+
                    " ORDER BY b_id, blinkekid";
                using (MySqlCommand myc = new MySqlCommand(sqlcommand, myConnection))
                {
                    if (lszuro != "")
                        myc.Parameters.AddWithValue("@blinkekid", lszuroertek);
                    using (MySqlDataReader myr = myc.ExecuteReader())
                    {
                        while (myr.Read())
                        {
                            folinkclass af = new folinkclass();
                            af.link = myr["oddsportallink"].ToString();
                            af.blinkekid = Convert.ToInt32(myr["blinkekid"].ToString());
                            af.fontos = Convert.ToInt32(myr["fontos"].ToString());
                            // minev is converted from the raw value, while the other integer
                            // columns go through ToString first. A null could not reach it here
                            // because IFNULL supplies 0.
                            af.minev = Convert.ToInt32(myr["minev"]);
                            // In debug mode minev is forced to 0, so every season of every league
                            // is visited.
                            if (Program.debug == 1) af.minev = 0;
                            af.bajnoksagnev = myr["linknev"].ToString();
                            folinkek.Add(af);
                        }
                    }
                }
            }
            // With no matching league rows, the handler stops before the toolbar is shown or any
            // browser is started.
            if (folinkek.Count == 0) return;
            toolStrip1.Visible = true;
            toolStripLabel1.Text = "Adatok összegyűjtése";
            toolStripProgressBar1.Value = 0;
            toolStrip1.Refresh();
            oldal = "";
            ChromeDriverService service = ChromeDriverService.CreateDefaultService();
            // Hides the console window that the chromedriver process would otherwise open.
            service.HideCommandPromptWindow = true;
            ChromeOptions options = new ChromeOptions();
            try
            {
                toolStripProgressBar1.Value = 0;
                toolStripProgressBar1.Maximum = folinkek.Count;
                toolStrip1.Refresh();
                // The 180-second timeout applies to each command sent to the driver. The using
                // block closes the browser on every exit path, including the early returns inside
                // the loop.
                using (ChromeDriver driver = new ChromeDriver(service, options, TimeSpan.FromSeconds(180)))
                {
                    for (int i = 0; i < folinkek.Count; i++)
                    {
                        folinkclass af = folinkek[i];
                        // The bar shows i of folinkek.Count, so it counts finished leagues and
                        // reads one less than full while the last league runs.
                        toolStripProgressBar1.Value = i;
                        toolStrip1.Refresh();
                        // The address before navigation is kept, so the wait below can tell when
                        // the new page has replaced it.
                        string old = driver.Url;
                        driver.Navigate().GoToUrl(af.link);
                        int j = 0;
                        // Busy-waits until the browser reports a new address, or the link itself
                        // when it is the address the browser was already on.
                        while (driver.Url == old && driver.Url != af.link)
                        {
                            toolStripLabel1.Text = af.bajnoksagnev + " " + j.ToString();
                            toolStrip1.Refresh();
                            j++;
                            Thread.Sleep(200);
                        }
                        oldal = driver.PageSource;
                        // Removes the quotes around the class value, so the searches below match
                        // the list whether or not the page quotes it.
                        oldal = oldal.Replace(@"""main-filter""", "main-filter");
                        string reszlet = oldal.Substring(oldal.IndexOf("<ul class=main-filter>", StringComparison.CurrentCultureIgnoreCase) + 1);
                        reszlet = reszlet.Substring(reszlet.IndexOf("<ul class=main-filter>", StringComparison.CurrentCultureIgnoreCase));
                        // Keeps only the anchors of that list, up to its closing "</ul".
                        reszlet = reszlet.Substring(reszlet.IndexOf("<a", StringComparison.CurrentCultureIgnoreCase));
                        reszlet = reszlet.Substring(0, reszlet.IndexOf("</ul", StringComparison.CurrentCultureIgnoreCase));
                        string[] linkek = reszlet.Split(new string[] { "<a" }, StringSplitOptions.None);
                        for (int k = linkek.Length-1; k >= 0; k--)
                        {
                            string kifejezes, leírás, bezáró;
                            try
                            {
                                if (linkek[k].IndexOf("href") == -1) continue;
                                kifejezes = linkek[k].Substring(linkek[k].IndexOf("href"));
                                // Skips past the opening quote of the href value, so the '>' found
                                // next is the end of the anchor's start tag.
                                kifejezes = kifejezes.Substring(kifejezes.IndexOf("\"") + 1);
                                leírás = kifejezes.Substring(kifejezes.IndexOf(">")+1);
                                leírás = leírás.Substring(0, leírás.IndexOf("<"));
                                // bezáró keeps the full link text, which is needed for clicking by
                                // LinkText. leírás keeps only the part before the first '/'. For
                                // example, "2019/2020" gives bajnokiev 2019, and a text that is
                                // not a number gives 0.
                                bezáró = leírás;
                                leírás = leírás.Split(new char[] { '/' })[0];
                                int bajnokiev = 0;
                                try
                                {
                                    bajnokiev = Convert.ToInt32(leírás);
                                }
                                catch {}
                                // With minev 2019, the season "2018/2019" (2018) is skipped while
                                // "2019/2020" is kept. A season whose text is not a number becomes
                                // 0 and is kept only when minev is 0.
                                if (bajnokiev < af.minev) continue;

                                toolStripLabel1.Text = af.bajnoksagnev + " " + bajnokiev.ToString();
                                toolStrip1.Refresh();
                                driver.FindElement(By.LinkText(bezáró)).Click();
                                oldal = driver.PageSource;
                                // A season page without a "tournamentTable" or showing "No data
                                // available" is left with Back, so the next season link can be
                                // found on the league page.
                                if (oldal.IndexOf("No data available") == -1 && oldal.IndexOf("tournamentTable") != -1)
                                {
                                    string oldal2 = "";
                                    int vanhianyzo = 0;
                                    oldal = driver.PageSource;
                                    // The table is taken from the first "tournamentTable" up to
                                    // the first "/div>" after it and cut into rows at each "<tr".
                                    string tabla = oldal.Substring(oldal.IndexOf("tournamentTable"));
                                    tabla = tabla.Substring(0, tabla.IndexOf("/div>"));
                                    string[] sorok = tabla.Split(new string[] { "<tr" }, StringSplitOptions.None);
                                    sqlcommand = "SELECT COUNT(*) as linkszam FROM eredmenyek2 WHERE ";
                                    List<string> talalatok = new List<string>();
                                    // vanhianyzo is only set after this loop, so the loop always
                                    // reads every row.
                                    for (int s = 0; s < sorok.Length && vanhianyzo == 0; s++)
                                    {
                                        // A row counts as a match only if it contains "deactivate"
                                        // and an href, and contains none of "Live Streaming",
                                        // "Postponed" or "live-odds-ico".
                                        if (sorok[s].IndexOf("Live Streaming") == -1 && sorok[s].IndexOf("Postponed") == -1 && sorok[s].IndexOf("deactivate") != -1 && sorok[s].IndexOf("href") != -1 && sorok[s].IndexOf("live-odds-ico") == -1)
                                        {
                                            // The match link is the quoted value that starts with
                                            // "/soccer". A row that passes the filter without such
                                            // an href throws here and the season is retried.
                                            string sorlink = sorok[s].Substring(sorok[s].IndexOf("href=\"/soccer"));
                                            sorlink = sorlink.Substring(sorlink.IndexOf("\"") + 1);
                                            sorlink = sorlink.Substring(0, sorlink.IndexOf("\""));
                                            if (talalatok.Count > 0) sqlcommand += " OR ";
                                            sqlcommand = sqlcommand + " meccslink=@l" + talalatok.Count.ToString() + " ";
                                            talalatok.Add(sorlink);
                                        }
                                    }
                                    if (talalatok.Count > 0)
                                    {
                                        using (MySqlConnection myConnectionszam = new MySqlConnection(myConnectionString2))
                                        {
                                            myConnectionszam.Open();
                                            using (MySqlCommand mycommandszam = new MySqlCommand(sqlcommand, myConnectionszam))
                                            {
                                                for (int p = 0; p < talalatok.Count; p++)
                                                    mycommandszam.Parameters.AddWithValue("@l" + p.ToString(), talalatok[p]);
                                                using (MySqlDataReader mydataReaderszam = mycommandszam.ExecuteReader())
                                                {
                                                    mydataReaderszam.Read();
                                                    int linkszam = Convert.ToInt32(mydataReaderszam["linkszam"]);
                                                    // A count below the number of links means some
                                                    // matches of this page are not in eredmenyek2 yet.
                                                    // For example, 50 links with 48 stored rows gives
                                                    // vanhianyzo 1. When no row qualifies, the season is
                                                    // left alone.
                                                    if (linkszam != talalatok.Count)
                                                    {
                                                        vanhianyzo = 1;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Debug mode always walks the pages, even when every match is
                                    // stored.
                                    if (Program.debug == 1) vanhianyzo = 1;
                                    if (vanhianyzo == 1)
                                    {
                                        try
                                        {
                                            // Jumps to the last result page. When there is no such
                                            // link, the exception is ignored and the walk starts
                                            // on the current page. The two-second pause gives the
                                            // page time to load.
                                            driver.FindElement(By.LinkText("»|")).Click();
                                            Thread.Sleep(2000);
                                        }
                                        catch { }
                                        // Each pass handles one page, stores its address in oldal2
                                        // and clicks "«". When the click fails or leaves the
                                        // address unchanged, the loop ends, so pages are handled
                                        // from last to first.
                                        while (driver.Url != oldal2)
                                        {
                                            oldal = driver.PageSource;
                                            string lapresz = oldal.Substring(oldal.IndexOf("tournamentTable"));
                                            lapresz = lapresz.Substring(0, lapresz.IndexOf("/div>"));
                                            string[] lapsorok = lapresz.Split(new string[] { "<tr" }, StringSplitOptions.None);
                                            // Repeats the season-level count for the current page
                                            // only, so fully stored pages are passed over without
                                            // any per-match query.
                                            int hianyzik = 0;
                                            sqlcommand = "SELECT COUNT(*) as linkszam FROM eredmenyek2 WHERE ";
                                            List<string> laptalalatok = new List<string>();
                                            for (int s = 0; s < lapsorok.Length && hianyzik == 0; s++)
                                            {
                                                if (lapsorok[s].IndexOf("Live Streaming") == -1 && lapsorok[s].IndexOf("Postponed") == -1 && lapsorok[s].IndexOf("deactivate") != -1 && lapsorok[s].IndexOf("href") != -1 && lapsorok[s].IndexOf("live-odds-ico") == -1)
                                                {
                                                    string sorlink = lapsorok[s].Substring(lapsorok[s].IndexOf("href=\"/soccer"));
                                                    sorlink = sorlink.Substring(sorlink.IndexOf("\"") + 1);
                                                    sorlink = sorlink.Substring(0, sorlink.IndexOf("\""));
                                                    if (laptalalatok.Count > 0) sqlcommand += " OR ";
                                                    sqlcommand = sqlcommand + " meccslink=@l" + laptalalatok.Count.ToString() + " ";
                                                    laptalalatok.Add(sorlink);
                                                }
                                            }
                                            if (laptalalatok.Count > 0)
                                            {
                                                using (MySqlConnection myConnectionszam = new MySqlConnection(myConnectionString2))
                                                {
                                                    myConnectionszam.Open();
                                                    using (MySqlCommand mycommandszam = new MySqlCommand(sqlcommand, myConnectionszam))
                                                    {
                                                        for (int p = 0; p < laptalalatok.Count; p++)
                                                            mycommandszam.Parameters.AddWithValue("@l" + p.ToString(), laptalalatok[p]);
                                                        using (MySqlDataReader mydataReaderszam = mycommandszam.ExecuteReader())
                                                        {
                                                            mydataReaderszam.Read();
                                                            int linkszam = Convert.ToInt32(mydataReaderszam["linkszam"]);
                                                            if (linkszam != laptalalatok.Count)
                                                            {
                                                                hianyzik = 1;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            if (hianyzik == 1)
                                            {
                                                // Checks each qualifying row on its own, so only
                                                // links with no row in eredmenyek2 are opened.
                                                for (int k3 = 0; k3 < lapsorok.Length; k3++)
                                                {
                                                    if (lapsorok[k3].IndexOf("Live Streaming") == -1 && lapsorok[k3].IndexOf("Postponed") == -1 && lapsorok[k3].IndexOf("deactivate") != -1 && lapsorok[k3].IndexOf("href") != -1 && lapsorok[k3].IndexOf("live-odds-ico") == -1)
                                                    {
                                                        string meccslink = lapsorok[k3].Substring(lapsorok[k3].IndexOf("href=\"/soccer"));
                                                        meccslink = meccslink.Substring(meccslink.IndexOf("\"") + 1);
                                                        meccslink = meccslink.Substring(0, meccslink.IndexOf("\""));
                                                        int tarolt = 0;
                                                        using (MySqlConnection myConnectiontarolt = new MySqlConnection(myConnectionString2))
                                                        {
                                                            myConnectiontarolt.Open();
                                                            sqlcommand = "SELECT * FROM eredmenyek2 WHERE meccslink=@meccslink";
                                                            using (MySqlCommand mycommandtarolt = new MySqlCommand(sqlcommand, myConnectiontarolt))
                                                            {
                                                                mycommandtarolt.Parameters.AddWithValue("@meccslink", meccslink);
                                                                using (MySqlDataReader mydataReadertarolt = mycommandtarolt.ExecuteReader())
                                                                {
                                                                    if (mydataReadertarolt.HasRows)
                                                                        tarolt = 1;
                                                                }
                                                            }
                                                        }
                                                        if (tarolt == 0)
                                                        {
                                                            driver.FindElement(By.XPath("//a[@href='" + meccslink + "']")).Click();
                                                            string mindentartalmazooldal = driver.PageSource;
                                                            // A false result means meccsmentes has already shown
                                                            // a database error. The whole handler ends, and the
                                                            // using block closes the browser.
                                                            if (!meccsmentes(mindentartalmazooldal, meccslink, af, bajnokiev)) return;
                                                            driver.Navigate().Back();
                                                        }
                                                    }
                                                }
                                            }
                                            oldal2 = driver.Url;
                                            try
                                            {
                                                driver.FindElement(By.LinkText("«")).Click();
                                                Thread.Sleep(2000);
                                            }
                                            catch { }
                                        }
                                    }
                                }
                                else
                                {
                                    driver.Navigate().Back();
                                }
                            }
                            catch (Exception ex)
                            {
                                // Cancels the loop's k-- so the same season is tried again after
                                // the error.
                                k++;
                                // error.txt is relative, so it lands in the process's current
                                // directory and collects the message and stack trace of every
                                // failed season.
                                File.AppendAllText("error.txt", ex.Message + ex.StackTrace + "\r\n");
                                long fs = new FileInfo("error.txt").Length;
                                // Once the log exceeds 104857600 bytes (100 × 1024 × 1024, which
                                // is 100 MiB), it is deleted and starts over on the next error.
                                if (fs > 104857600)
                                {
                                    File.Delete("error.txt");
                                }
                                // Only a message naming a SocketException ends the run. Any other
                                // error just retries the season.
                                if (ex.Message.IndexOf("System.Net.Sockets.SocketException") != -1)
                                {
                                    MessageBox.Show("ChromeDriver error");
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }
        /// <summary>
        /// Reads a match page of the odds site (teams, date, final and half-time score) and stores
        /// the match in eredmenyek2 under the league link af and season bajnokiev. False when a database
        /// error, already shown, ends the run.
        /// </summary>
        private bool meccsmentes(string mindentartalmazooldal, string meccslink, folinkclass af, int bajnokiev)
        {
            string oldal, sqlcommand;
            // Works on the page from the first "<h1" onwards, so later searches for the date and
            // result only see text after the heading.
            oldal = mindentartalmazooldal.Substring(mindentartalmazooldal.IndexOf("<h1", StringComparison.CurrentCultureIgnoreCase));
            string szakasz = oldal.Substring(0, oldal.IndexOf("</h1>", StringComparison.CurrentCultureIgnoreCase));
            // The heading text after its start tag is expected to read "Team A - Team B".
            szakasz = szakasz.Substring(szakasz.IndexOf(">") + 1);
            string csapat1 = szakasz.Split(new string[] { " - " }, StringSplitOptions.None)[0];
            // A heading without " - " between the team names
            // throws here, into the caller's catch.
            string csapat2 = szakasz.Split(new string[] { " - " }, StringSplitOptions.None)[1];
            csapat1 = csapat1.Replace("&amp;", "&");
            csapat2 = csapat2.Replace("&amp;", "&");
            #region eredmény lekérése
            // Takes the text of the first element whose class starts with "date". For example,
            // "Sunday, 12 May 2019, 15:00" splits at commas into the date part "12 May 2019" and
            // the time "15:00".
            string idok2 = oldal.Substring(oldal.IndexOf("class=\"date") + 1);
            idok2 = idok2.Substring(idok2.IndexOf(">") + 1);
            idok2 = idok2.Substring(0, idok2.IndexOf("<"));
            string ide = "";
            // The time part is optional. Without a third comma-separated part, ide stays empty and
            // the stored date ends in a space.
            if (idok2.Split(new char[] { ',' }).Length >= 3)
            {
                ide = idok2.Split(new char[] { ',' })[2].Trim();
            }
            // Collapses double spaces so splitting on single spaces gives day, month name and year
            // in positions 0, 1 and 2.
            string ido2 = idok2.Split(new char[] { ',' })[1].Trim().Replace("  ", " ");
            string ev = ido2.Split(new char[] { ' ' })[2];
            string nap = ido2.Split(new char[] { ' ' })[0];
            string honapnev = ido2.Split(new char[] { ' ' })[1];
            string honap = "";
            // Maps the English three-letter month names to two-digit numbers. Any other name is
            // shown in a message box, and the month part is left empty.
            if (honapnev == "Jan") honap = "01";
            else if (honapnev == "Feb") honap = "02";
            else if (honapnev == "Mar") honap = "03";
            else if (honapnev == "Apr") honap = "04";
            else if (honapnev == "May") honap = "05";
            else if (honapnev == "Jun") honap = "06";
            else if (honapnev == "Jul") honap = "07";
            else if (honapnev == "Aug") honap = "08";
            else if (honapnev == "Sep") honap = "09";
            else if (honapnev == "Oct") honap = "10";
            else if (honapnev == "Nov") honap = "11";
            else if (honapnev == "Dec") honap = "12";
            else MessageBox.Show(honapnev);
            // For "12 May 2019" and "15:00", this gives "2019.05.12 15:00". The day is used as
            // written, without zero padding.
            string idopont = ev + "." + honap + "." + nap + " " + ide;
            string eredmeny = "";
            try
            {
                // Without "Final result" on the page, IndexOf returns -1, Substring throws, and
                // eredmeny stays empty. The match is then not stored, and the method still returns
                // true.
                eredmeny = oldal.Substring(oldal.IndexOf("Final result"));
                eredmeny = eredmeny.Substring(0, eredmeny.IndexOf("</p>"));
                // With the tags removed, "Final result <strong>2:1</strong> (1:0, 1:1)" becomes
                // "2:1 (1:0, 1:1)".
                eredmeny = eredmeny.Replace("<strong>", "").Replace("</strong>", "").Replace("<span>", "").Replace("</span>", "").Replace("Final result", "").Trim();
            }
            catch (Exception)
            {
            }
            #endregion
            if (eredmeny != "")
            {
                // The final score is the first space-separated word split at ':', so "2:1" gives
                // vege1 "2" and vege2 "1".
                string vege1 = eredmeny.Split(new char[] { ' ' })[0].Split(new char[] { ':' })[0];
                string vege2 = eredmeny.Split(new char[] { ' ' })[0].Split(new char[] { ':' })[1];
                string felido1 = "", felido2 = "";
                try
                {
                    // The half-time score is the second word with its brackets and comma removed.
                    // "(1:0," becomes "1:0", giving felido1 "1" and felido2 "0". A failure leaves
                    // both empty.
                    if (eredmeny.IndexOf("(") != -1 && eredmeny.Split(new char[] { ' ' }).Length > 1)
                    {
                        string felido = eredmeny.Split(new char[] { ' ' })[1].Replace("(", "").Replace(")", "").Replace(",", "");
                        felido1 = felido.Split(new char[] { ':' })[0].Trim();
                        felido2 = felido.Split(new char[] { ':' })[1].Trim();
                    }
                }
                catch (Exception)
                {
                }
                using (MySqlConnection myConnectionment = new MySqlConnection(myConnectionString2))
                {
                    myConnectionment.Open();
                    try
                    {
                        // Half-time values that are not whole numbers are cleared. At binding
                        // time, an empty half-time falls back to the final score, so "2:1" without
                        // brackets stores 2 and 1 as the half-time too.
                        try
                        {
                            Convert.ToInt32(felido1);
                        }
                        catch
                        {
                            felido1 = "";
                        }
                        try
                        {
                            Convert.ToInt32(felido2);
                        }
                        catch
                        {
                            felido2 = "";
                        }
                        // blinkekid, fontos and bajnokiev are integers written into the text as
                        // quoted literals. Every value read from the page is bound as a parameter.
                        sqlcommand = "INSERT INTO eredmenyek2 (blinkek_id, team1, team2, datum, vege1, vege2,felido1, felido2, fontos, bajnokiev, meccslink) VALUES ('" + af.blinkekid.ToString() + "', @team1,@team2, @datum, @vege1, @vege2, @fel1, @fel2, '" + af.fontos.ToString() + "', '" + bajnokiev.ToString() + "', @meccslink)";
                        using (MySqlCommand mycommandment = new MySqlCommand(sqlcommand, myConnectionment))
                        {
                            mycommandment.Parameters.AddWithValue("@team1", csapat1);
                            mycommandment.Parameters.AddWithValue("@team2", csapat2);
                            mycommandment.Parameters.AddWithValue("@datum", idopont);
                            mycommandment.Parameters.AddWithValue("@vege1", vege1);
                            mycommandment.Parameters.AddWithValue("@vege2", vege2);
                            mycommandment.Parameters.AddWithValue("@meccslink", meccslink);
                            if (felido1 == "")
                                mycommandment.Parameters.AddWithValue("@fel1", vege1);
                            else
                                mycommandment.Parameters.AddWithValue("@fel1", Convert.ToInt32(felido1));
                            if (felido2 == "")
                                mycommandment.Parameters.AddWithValue("@fel2", vege2);
                            else
                                mycommandment.Parameters.AddWithValue("@fel2", Convert.ToInt32(felido2));
                            mycommandment.ExecuteNonQuery();
                        }
                    }
                    catch (MySqlException mex)
                    {
                        // A MySqlException whose message contains "duplicate" is treated as the
                        // match already existing. The row with the same team names and date then
                        // gets the new scores and link.
                        if (mex.Message.ToLower().IndexOf("duplicate") != -1)
                        {
                            // The UPDATE runs on the same open connection. Unlike the INSERT, it
                            // converts the final score to integers.
                            sqlcommand = "UPDATE eredmenyek2 SET vege1=@vege1,vege2=@vege2,felido1=@felido1,felido2=@felido2,meccslink=@meccslink   WHERE team1=@team1 AND team2=@team2 AND datum=@datum";
                            using (MySqlCommand mycommandfriss = new MySqlCommand(sqlcommand, myConnectionment))
                            {
                                mycommandfriss.Parameters.AddWithValue("@team1", csapat1);
                                mycommandfriss.Parameters.AddWithValue("@team2", csapat2);
                                if (felido1 == "")
                                    mycommandfriss.Parameters.AddWithValue("@felido1", vege1);
                                else
                                    mycommandfriss.Parameters.AddWithValue("@felido1", Convert.ToInt32(felido1));
                                if (felido2 == "")
                                    mycommandfriss.Parameters.AddWithValue("@felido2", vege2);
                                else
                                    mycommandfriss.Parameters.AddWithValue("@felido2", Convert.ToInt32(felido2));
                                mycommandfriss.Parameters.AddWithValue("@vege1", Convert.ToInt32(vege1));
                                mycommandfriss.Parameters.AddWithValue("@vege2", Convert.ToInt32(vege2));
                                mycommandfriss.Parameters.AddWithValue("@meccslink", meccslink);
                                mycommandfriss.Parameters.AddWithValue("@datum", idopont);
                                mycommandfriss.ExecuteNonQuery();
                            }
                        }
                        else
                        {
                            // Any other MySQL error is shown, and returning false ends the whole
                            // scrape in the caller.
                            MessageBox.Show(mex.Message + mex.StackTrace + mex.ErrorCode.ToString());
                            return false;
                        }
                    }
                    catch (Exception hiba)
                    {
                        MessageBox.Show(hiba.Message + hiba.StackTrace);
                        return false;
                    }
                }
            }
            // True also covers pages without a final result, where nothing was written.
            return true;
        }
        /// <summary>
        /// Prepares the paging state and the league list for oddsportalfriss, which does the work
        /// after this handler returns control to it.
        /// </summary>
        private void almaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string sqlcommand = "";
            try
            {
                // Resets the position fields and the three shared lists, so a run never continues
                // from where the last one stopped.
                aktalaplink = 0;
                aktoldal = 1;
                aktfolink = 0;
                alaplinkek = new List<alaplinkclass>();
                meccslinkek = new List<meccslinkclass>();
                folinkek = new List<folinkclass>();
                // Uses myConnectionString, not the myConnectionString2 used by the körte handler.
                // It honours only the exact Program.bumm filter and ignores Program.bamm.
                using (MySqlConnection myConnection = new MySqlConnection(myConnectionString))
                {
                    myConnection.Open();
                    string lszuro = "";
                    if (Program.bumm != "")
                    {
                        lszuro = " AND blinkekid = @blinkekid ";
                    }
                    sqlcommand = "SELECT blinkekid, oddsportallink, fontos, IFNULL((SELECT max(bajnokiev) FROM eredmenyek2 WHERE blinkekid = blinkek_id),0) as minev, linknev " +
                                 " FROM  linkek " +
                                 " WHERE oddsportallink is not null " + lszuro +
                                 " ORDER BY b_id, blinkekid";
                    using (MySqlCommand mycommand = new MySqlCommand(sqlcommand, myConnection))
                    {
                        if (lszuro != "")
                            mycommand.Parameters.AddWithValue("@blinkekid", Program.bumm);
                        using (MySqlDataReader mydataReader = mycommand.ExecuteReader())
                        {
                            while (mydataReader.Read())
                            {
                                folinkclass af = new folinkclass();
                                af.link = mydataReader["oddsportallink"].ToString();
                                af.blinkekid = Convert.ToInt32(mydataReader["blinkekid"].ToString());
                                af.fontos = Convert.ToInt32(mydataReader["fontos"].ToString());
                                // minev is taken as stored, without the debug override the körte
                                // handler applies.
                                af.minev = Convert.ToInt32(mydataReader["minev"].ToString());
                                af.bajnoksagnev = mydataReader["linknev"].ToString();
                                folinkek.Add(af);
                            }
                        }
                    }
                }
                try
                {
                    // Points the embedded browser at a blank page and stops any load in progress.
                    // Any exception from this is ignored, so oddsportalfriss still runs.
                    webBrowser1.Url = new Uri("about:blank");
                    webBrowser1.Stop();
                }
                catch (Exception)
                {
                }
                oddsportalfriss();
            }
            catch (Exception ex)
            {
                // The failing SQL text is appended to the message, and it is empty if the error
                // came before the query was built.
                MessageBox.Show(ex.Message + ex.StackTrace + sqlcommand);
            }
        }
        private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void oddsportalNevekToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shared click handler for team menu items. The clicked item's text is the team name to
        /// look up in csapatnevek2.
        /// </summary>
        private void team1menu_Click(object sender, EventArgs e)
        {
            try
            {
                ToolStripMenuItem menupont = (ToolStripMenuItem)sender;
                string nev = menupont.Text;
                using (MySqlConnection myConnection = new MySqlConnection(myConnectionString))
                {
                    myConnection.Open();
                    string masik = nev;
                    // id stays -1 when csapatnevek2 has no row for the name, which selects the
                    // INSERT branch below.
                    int id=-1;
                    string sqlcommand = "SELECT id, IFNULL(oddsportal, '') as oddsportal  FROM csapatnevek2 WHERE betfair=@betfair";
                    using (MySqlCommand mycommand = new MySqlCommand(sqlcommand, myConnection))
                    {
                        mycommand.Parameters.AddWithValue("@betfair", nev);
                        using (MySqlDataReader mydataReader = mycommand.ExecuteReader())
                        {
                            if (mydataReader.HasRows)
                            {
                                mydataReader.Read();
                                // Only the first matching row is used if the name appears more
                                // than once.
                                masik = mydataReader["oddsportal"].ToString();
                                id = Convert.ToInt32(mydataReader["id"]);
                            }
                        }
                    }
                    // When there is no stored alternative name, or it is null (which IFNULL turns
                    // into ""), the prompt is pre-filled with the menu text itself.
                    if (masik == "")
                        masik = nev;
                    string uzenet = "Adja meg a " + nev + " Oddsportalos nevét!";
                    // Cancelling the input box returns an empty string, which leaves the name as it
                    // is.
                    masik = Microsoft.VisualBasic.Interaction.InputBox(uzenet, "Figyelem", masik, 100, 100);
                    if (masik == "") return;
                    if (id == -1)
                    {
                        sqlcommand = "INSERT INTO  csapatnevek2 (betfair, oddsportal) VALUES (@betfair, @oddsportal)";
                        using (MySqlCommand mycommand = new MySqlCommand(sqlcommand, myConnection))
                        {
                            mycommand.Parameters.AddWithValue("@oddsportal", masik);
                            mycommand.Parameters.AddWithValue("@betfair", nev);
                            mycommand.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        sqlcommand = "UPDATE csapatnevek2 SET oddsportal=@oddsportal WHERE id=@id";
                        using (MySqlCommand mycommand = new MySqlCommand(sqlcommand, myConnection))
                        {
                            mycommand.Parameters.AddWithValue("@id", id);
                            mycommand.Parameters.AddWithValue("@oddsportal", masik);
                            mycommand.ExecuteNonQuery();
                        }
                    }
                    // Re-runs the grid's selection handler with a null event argument, so the view
                    // is rebuilt after the name has changed.
                    dataGridView1_SelectionChanged(this, null);
                }
            }
            catch (Exception es)
            {
                // Any error, including a failed cast when the sender is not a ToolStripMenuItem,
                // ends in a message box instead of propagating.
                MessageBox.Show(es.Message + es.StackTrace);
            }
        }

        #endregion
    }
}
