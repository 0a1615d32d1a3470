/*
 * Loads the form's startup data: league rows from the local MySQL database become refresh menu
 * items and a flag-tagged list bound to colorSelector1. A certificate login to the endpoint in the
 * betfairCertLogin setting returns a session token, which is then used for one listEvents call per
 * csoport group of league ids against the betfairApi setting. Each event named "Team v Team"
 * becomes a grid row with a flag, local start time and league id, and the grid is sorted by start
 * time while its SelectionChanged handler is detached. A second query finds teams with too few or
 * too old recent results, marks their rows, and passes every other row to megjocheck on a separate
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Net;
using System.Net.Security;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Diagnostics;
using static tippcalc.Data;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using Newtonsoft.Json;
using OpenQA.Selenium;
using OpenQA.Selenium.Firefox;
using Newtonsoft.Json.Serialization;


namespace tippcalc
{
    public partial class Form1 : Form
    {
        void Form1_Load(object sender, EventArgs e)
        {

            String str = "";

            // With this off, later POSTs send their body at once instead of first waiting for an
            // HTTP 100-Continue reply; the setting applies to service points created after this
            // line.
            System.Net.ServicePointManager.Expect100Continue = false;
            toolStrip1.Visible = false;


            // The list is rebuilt from scratch here and is filled only by the third query below,
            // before it is bound to colorSelector1.
            bajnoksagok = new List<bajnoksaglist>();


            // Allow User Variables lets SQL text use @variables, convert zero datetime turns MySQL
            // zero dates into DateTime.MinValue, and both timeouts are 15 seconds; both strings
            // are identical here and only myConnectionString is used in this method.
            myConnectionString = "Server=127.0.0.1;uid=odds;pwd=PASSWORD;database=odds;Allow User Variables=True;Connection Timeout=15;default command timeout=15;convert zero datetime=True";
            myConnectionString2 = "Server=127.0.0.1;uid=odds;pwd=PASSWORD;database=odds;Allow User Variables=True;Connection Timeout=15;default command timeout=15;convert zero datetime=True";

            String betf_csoport2 = "";
            //Make sure you've included: using MySql.Data.MySqlClient;
            using (MySqlConnection conn = new MySqlConnection(myConnectionString))
            {
                // One connection serves all three queries in sequence; each reader is disposed
                // before the next command runs, because a MySQL connection allows only one open
                // reader at a time.
                conn.Open();
                // Rows come back sorted by name, so the drop-down lists leagues alphabetically.
                str = "SELECT bid, megnevezes FROM  bajnoksagok ORDER BY megnevezes";
                using (MySqlCommand cmd = new MySqlCommand(str, conn))
                using (MySqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        ToolStripMenuItem ll = new ToolStripMenuItem();

                        ll.Text = rdr["megnevezes"].ToString();

                        // The numeric bid sits in Tag so the one shared click handler can tell
                        // which league was picked; a NULL bid would make Convert.ToInt32 throw,
                        // and this block has no try, so the load would stop here.
                        ll.Tag = Convert.ToInt32(rdr["bid"]);
                        // Every generated item uses the same handler as the parent
                        // frissitésToolStripMenuItem, so that handler has to work out the clicked
                        // league from the sender's Tag.
                        ll.Click += new EventHandler(frissitésToolStripMenuItem_Click);

                        frissitésToolStripMenuItem.DropDownItems.Add(ll);

                    }
                }


                str = "SELECT pinnacle FROM bajnoksagok WHERE pinnacle is not null AND betfair is null";
                using (MySqlCommand cmd = new MySqlCommand(str, conn))
                using (MySqlDataReader rdr = cmd.ExecuteReader())
                {


                    while (rdr.Read())
                    {
                        if (betf_csoport2 != "") betf_csoport2 += "-";
                        betf_csoport2 += rdr["pinnacle"].ToString();


                    }
                }

                // IFNULL turns a missing id into an empty string, so a league that has only a
                // pinnacle id gets betfair "" and matches no flag below.
                str = "SELECT IFNULL(pinnacle, '') as pinnacle , IFNULL(betfair, '') as  betfair , megnevezes FROM bajnoksagok WHERE pinnacle is not null OR betfair is NOT null";
                using (MySqlCommand cmd = new MySqlCommand(str, conn))
                using (MySqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        bajnoksaglist b = new bajnoksaglist();
                        b.betfair = rdr["betfair"].ToString();
                        b.pinnacle = rdr["pinnacle"].ToString();
                        b.megnevezes = rdr["megnevezes"].ToString();

                        // The comparison is exact string equality on the whole betfair column, so
                        // an id stored with spaces or any other text around it falls through to
                        // the null image at the end.
                        if (b.betfair == "1842928") b.kep = Properties.Resources.hungary;
                        else if (b.betfair == "10932509") b.kep = Properties.Resources.england;
                        else if (b.betfair == "117") b.kep = Properties.Resources.spain;
                        else if (b.betfair == "81") b.kep = Properties.Resources.italy;
                        else if (b.betfair == "59") b.kep = Properties.Resources.germany;
                        else if (b.betfair == "99") b.kep = Properties.Resources.portugal;
                        else if (b.betfair == "9404054") b.kep = Properties.Resources.netherlands;
                        else if (b.betfair == "11418298") b.kep = Properties.Resources.australia;
                        else if (b.betfair == "133") b.kep = Properties.Resources.svajc;
                        else if (b.betfair == "312382\",\"89979") b.kep = Properties.Resources.belgium;
                        else if (b.betfair == "105") b.kep = Properties.Resources.scotland;
                        else if (b.betfair == "107") b.kep = Properties.Resources.scotland2;
                        else if (b.betfair == "109") b.kep = Properties.Resources.scotland3;
                        else if (b.betfair == "113") b.kep = Properties.Resources.slovakia;
                        else if (b.betfair == "10479956") b.kep = Properties.Resources.austria;
                        else if (b.betfair == "55") b.kep = Properties.Resources.france;
                        else if (b.betfair == "822165") b.kep = Properties.Resources.israel;
                        else if (b.betfair == "7129730") b.kep = Properties.Resources.england2;
                        else if (b.betfair == "35") b.kep = Properties.Resources.england3;
                        else if (b.betfair == "37") b.kep = Properties.Resources.england4;
                        else if (b.betfair == "57") b.kep = Properties.Resources.france2;
                        else if (b.betfair == "194215") b.kep = Properties.Resources.turkey;
                        else if (b.betfair == "83") b.kep = Properties.Resources.italy2;
                        else if (b.betfair == "119") b.kep = Properties.Resources.spain2;
                        else if (b.betfair == "67") b.kep = Properties.Resources.greece;
                        else if (b.betfair == "5627174") b.kep = Properties.Resources.mexico;
                        else if (b.betfair == "61") b.kep = Properties.Resources.germany2;
                        else if (b.betfair == "2079376") b.kep = Properties.Resources.costarica;
                        else if (b.betfair == "4905") b.kep = Properties.Resources.romania;
                        else if (b.betfair == "97") b.kep = Properties.Resources.poland;
                        else if (b.betfair == "23") b.kep = Properties.Resources.denmark;
                        else if (b.betfair == "101") b.kep = Properties.Resources.russia;
                        else if (b.betfair == "880458") b.kep = Properties.Resources.russia2;
                        else if (b.betfair == "744098") b.kep = Properties.Resources.chile;
                        else if (b.betfair == "141") b.kep = Properties.Resources.usa;
                        else if (b.betfair == "89") b.kep = Properties.Resources.japan;
                        else if (b.betfair == "67387") b.kep = Properties.Resources.argentina;
                        else if (b.betfair == "879931") b.kep = Properties.Resources.kina;
                        else if (b.betfair == "11068551") b.kep = Properties.Resources.norveg;
                        else if (b.betfair == "21") b.kep = Properties.Resources.cseh;
                        else if (b.betfair == "45") b.kep = Properties.Resources.finland;
                        else if (b.betfair == "129") b.kep = Properties.Resources.sved;
                        else if (b.betfair == "839575") b.kep = Properties.Resources.paraguay;
                        else if (b.betfair == "844197") b.kep = Properties.Resources.colombia;
                        else if (b.betfair == "11591693") b.kep = Properties.Resources.germany3;
                        else if (b.betfair == "2490975") b.kep = Properties.Resources.brazilp;
                        else if (b.betfair == "13") b.kep = Properties.Resources.brazil;
                        else if (b.betfair == "321319") b.kep = Properties.Resources.brazil2;
                        else if (b.betfair == "25") b.kep = Properties.Resources.denmark2;
                        else if (b.betfair == "11") b.kep = Properties.Resources.netherlands2;
                        else if (b.betfair == "77") b.kep = Properties.Resources.ireland;
                        else b.kep = null;
 
                       
                        // Rows with no matching id are still added, just with a null kep.
                        bajnoksagok.Add(b);

                    }
                }


            }




            // Bound only after the reader loop ends, so the selector sees the complete list in
            // query order.
            colorSelector1.DataSource = bajnoksagok;

            // Declared outside the try so the catch can show the last server reply, whether it
            // came from the login or from a listEvents call.
            string responseText = "";

            try
            {
                // The relative path is resolved against the process working directory, and this
                // constructor takes no password, so the file has to open without one or it throws
                // into the catch below.
                X509Certificate2 cert = new X509Certificate2("user.pfx");
                // The credentials travel as a form body; the certificate added below goes with the
                // same request.
                string strPost = string.Format("username={0}&password={1}", "user@mail.example", "PASSWORD");

                HttpWebRequest myRequest = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.betfairCertLogin);
                myRequest.ClientCertificates.Add(cert);
                myRequest.UseDefaultCredentials = true;
                myRequest.Method = "POST";
                myRequest.ContentType = "application/x-www-form-urlencoded";
                myRequest.Headers.Add("X-Application", "APP_KEY");
                myRequest.KeepAlive = true;
                myRequest.Accept = "*/*";

                // The body is written with Encoding.Default, the system's default code page, and
                // the reply below is read the same way.
                using (Stream stream = myRequest.GetRequestStream())
                using (StreamWriter streamWriter = new StreamWriter(stream, Encoding.Default))
                {
                    streamWriter.Write(strPost);
                }
                using (System.IO.Stream s = ((HttpWebResponse)myRequest.GetResponse()).GetResponseStream())
                using (System.IO.StreamReader sr = new System.IO.StreamReader(s, Encoding.Default))
                {
                    responseText = sr.ReadToEnd();

                }
                // Only sessionToken from this result is used, as the X-Authentication header of
                // every listEvents call.
                loginresult result = JsonConvert.DeserializeObject<loginresult>(responseText);

                // Detached while rows are added and sorted so that filling the grid does not run
                // the selection handler for each change; it is attached again after sorting,
                // outside this try, so that happens even when loading fails partway.
                dataGridView1.SelectionChanged -= dataGridView1_SelectionChanged;
                using (MySqlConnection conn = new MySqlConnection(myConnectionString))
                {
                    conn.Open();

                    // One row per csoport, with its betfair ids each wrapped in double quotes and
                    // joined by commas, for example "1842928","117"; a stored value holding
                    // quote-comma-quote expands into two array entries. MySQL truncates
                    // GROUP_CONCAT output at group_concat_max_len, 1024 bytes by default.
                    str = "SELECT GROUP_CONCAT( CONCAT('\"' , betfair, '\"')) as betfair, csoport FROM bajnoksagok WHERE betfair is not null GROUP BY csoport";
                    using (MySqlCommand cmd = new MySqlCommand(str, conn))
                    using (MySqlDataReader rdr = cmd.ExecuteReader())
                    {

                        // The database reader stays open while each HTTP call below completes, so
                        // the connection is held for the whole download.
                        while (rdr.Read())
                        {
                            String betf_csoport = rdr["betfair"].ToString();

                            // The quoted id list is pasted straight into the JSON array, so with
                            // the example above competitionIds becomes ["1842928","117"].
                            string requestBody = "{\"jsonrpc\": \"2.0\", \"method\": \"SportsAPING/v1.0/listEvents\", \"params\": {\"filter\": {\"eventTypeIds\": [\"1\"], \"competitionIds\": [" + betf_csoport + "]}}, \"id\": \"1\"}";

                            string application = "APP_KEY";
                            // The same token is reused for every group; nothing here logs in
                            // again.
                            string authentication = result.sessionToken;

                            var httpRequest = WebRequest.Create(Properties.Settings.Default.betfairApi) as HttpWebRequest;
                            httpRequest.Accept = "application/json";
                            httpRequest.Method = "POST";
                            httpRequest.KeepAlive = true;
                            httpRequest.ContentType = "application/json";
                            // Compressed replies are unpacked by the request itself, so the stream
                            // read below is already plain JSON text.
                            httpRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                            httpRequest.Headers.Add("X-Application", application);
                            httpRequest.Headers.Add("X-Authentication", authentication);

                            using (Stream stream = httpRequest.GetRequestStream())
                            using (StreamWriter streamWriter = new StreamWriter(stream, Encoding.Default))
                            {
                                streamWriter.Write(requestBody);
                            }
                            // The event list is read as UTF-8, unlike the login reply, so team
                            // names keep their accented letters.
                            using (System.IO.Stream s = ((HttpWebResponse)httpRequest.GetResponse()).GetResponseStream())
                            using (System.IO.StreamReader sr = new System.IO.StreamReader(s, Encoding.UTF8))
                            {
                                responseText = sr.ReadToEnd();

                            }
                            Eventlist eventl = JsonConvert.DeserializeObject<Eventlist>(responseText);


                            // Any exception for a single event is swallowed by the inner catch, so
                            // one bad entry only drops that event and the loop carries on.
                            for (int i = 0; i < eventl.result.Count; i++)
                            {
                                try
                                {
                                    // "Alpha v Beta" splits into "Alpha" and "Beta"; a name
                                    // without " v " yields a single part, so the index 1 lookup
                                    // throws and the event is skipped by the empty catch.
                                    string teamA = eventl.result[i].Event.Name.Split(new[] { " v " }, StringSplitOptions.None)[0];
                                    string teamB = eventl.result[i].Event.Name.Split(new[] { " v " }, StringSplitOptions.None)[1];


                                    // The time is tagged as UTC without changing its ticks and
                                    // then shifted to local time, and the result is written back
                                    // into the event so the grid shows local start times.
                                    eventl.result[i].Event.OpenDate = DateTime.SpecifyKind(eventl.result[i].Event.OpenDate, DateTimeKind.Utc).ToLocalTime();
                                    // A name that begins or ends with " v " leaves one side empty,
                                    // and such events add no row.
                                    if (teamA != "" && teamB != "")
                                    {
                                        // csoport decides which flag set applies, and CountryCode
                                        // picks the flag and league id within it. An event from a
                                        // country not listed for its csoport gets no row at all.
                                        // Every row carries the flag, local start time, both team
                                        // names, the league id, the event id, the nemjo image and
                                        // 2. The start time (datum) is what the grid is sorted
                                        // on below.
                                        if (rdr["csoport"].ToString() == "1")
                                        {
                                            // The first matching country wins. The flag and id
                                            // pairs mirror the bajnoksaglist chain above, for
                                            // example GB gives the england image and "10932509" in
                                            // both places, while the SG id here has no branch
                                            // there.
                                            if (eventl.result[i].Event.CountryCode == "GB")
                                                dataGridView1.Rows.Add(Properties.Resources.england, eventl.result[i].Event.OpenDate, teamA, teamB, "10932509", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "ES")
                                                dataGridView1.Rows.Add(Properties.Resources.spain, eventl.result[i].Event.OpenDate, teamA, teamB, "117", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "HU")
                                                dataGridView1.Rows.Add(Properties.Resources.hungary, eventl.result[i].Event.OpenDate, teamA, teamB, "1842928", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "TR")
                                                dataGridView1.Rows.Add(Properties.Resources.turkey, eventl.result[i].Event.OpenDate, teamA, teamB, "194215", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "IT")
                                                dataGridView1.Rows.Add(Properties.Resources.italy, eventl.result[i].Event.OpenDate, teamA, teamB, "81", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "RU")
                                                dataGridView1.Rows.Add(Properties.Resources.russia, eventl.result[i].Event.OpenDate, teamA, teamB, "101", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "GR")
                                                dataGridView1.Rows.Add(Properties.Resources.greece, eventl.result[i].Event.OpenDate, teamA, teamB, "67", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "NO")
                                                dataGridView1.Rows.Add(Properties.Resources.norveg, eventl.result[i].Event.OpenDate, teamA, teamB, "11068551", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "CZ")
                                                dataGridView1.Rows.Add(Properties.Resources.cseh, eventl.result[i].Event.OpenDate, teamA, teamB, "21", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "FR")
                                                dataGridView1.Rows.Add(Properties.Resources.france, eventl.result[i].Event.OpenDate, teamA, teamB, "55", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "AU")
                                                dataGridView1.Rows.Add(Properties.Resources.australia, eventl.result[i].Event.OpenDate, teamA, teamB, "11418298", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "MX")
                                                dataGridView1.Rows.Add(Properties.Resources.mexico, eventl.result[i].Event.OpenDate, teamA, teamB, "5627174", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "SE")
                                                dataGridView1.Rows.Add(Properties.Resources.sved, eventl.result[i].Event.OpenDate, teamA, teamB, "129", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "US")
                                                dataGridView1.Rows.Add(Properties.Resources.usa, eventl.result[i].Event.OpenDate, teamA, teamB, "141", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "AR")
                                                dataGridView1.Rows.Add(Properties.Resources.argentina, eventl.result[i].Event.OpenDate, teamA, teamB, "67387", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "IL")
                                                dataGridView1.Rows.Add(Properties.Resources.israel, eventl.result[i].Event.OpenDate, teamA, teamB, "822165", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "DE")
                                                dataGridView1.Rows.Add(Properties.Resources.germany, eventl.result[i].Event.OpenDate, teamA, teamB, "59", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "PL")
                                                dataGridView1.Rows.Add(Properties.Resources.poland, eventl.result[i].Event.OpenDate, teamA, teamB, "97", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "JP")
                                                dataGridView1.Rows.Add(Properties.Resources.japan, eventl.result[i].Event.OpenDate, teamA, teamB, "89", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "RO")
                                                dataGridView1.Rows.Add(Properties.Resources.romania, eventl.result[i].Event.OpenDate, teamA, teamB, "4905", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "CH")
                                                dataGridView1.Rows.Add(Properties.Resources.svajc, eventl.result[i].Event.OpenDate, teamA, teamB, "133", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "PT")
                                                dataGridView1.Rows.Add(Properties.Resources.portugal, eventl.result[i].Event.OpenDate, teamA, teamB, "99", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "DK")
                                                dataGridView1.Rows.Add(Properties.Resources.denmark, eventl.result[i].Event.OpenDate, teamA, teamB, "23", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "NL")
                                                dataGridView1.Rows.Add(Properties.Resources.netherlands, eventl.result[i].Event.OpenDate, teamA, teamB, "9404054", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "AT")
                                                dataGridView1.Rows.Add(Properties.Resources.austria, eventl.result[i].Event.OpenDate, teamA, teamB, "10479956", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "BE")
                                                dataGridView1.Rows.Add(Properties.Resources.belgium, eventl.result[i].Event.OpenDate, teamA, teamB, "312382\",\"89979", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "CL")
                                                dataGridView1.Rows.Add(Properties.Resources.chile, eventl.result[i].Event.OpenDate, teamA, teamB, "744098", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "CR")
                                                dataGridView1.Rows.Add(Properties.Resources.costarica, eventl.result[i].Event.OpenDate, teamA, teamB, "2079376", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "FI")
                                                dataGridView1.Rows.Add(Properties.Resources.finland, eventl.result[i].Event.OpenDate, teamA, teamB, "45", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "PY")
                                                dataGridView1.Rows.Add(Properties.Resources.paraguay, eventl.result[i].Event.OpenDate, teamA, teamB, "839575", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "CO")
                                                dataGridView1.Rows.Add(Properties.Resources.colombia, eventl.result[i].Event.OpenDate, teamA, teamB, "844197", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "SG")
                                                dataGridView1.Rows.Add(Properties.Resources.singapore, eventl.result[i].Event.OpenDate, teamA, teamB, "848322", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "SK")
                                                dataGridView1.Rows.Add(Properties.Resources.slovakia, eventl.result[i].Event.OpenDate, teamA, teamB, "113", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "CN")
                                                dataGridView1.Rows.Add(Properties.Resources.kina, eventl.result[i].Event.OpenDate, teamA, teamB, "879931", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "IE")
                                                dataGridView1.Rows.Add(Properties.Resources.ireland, eventl.result[i].Event.OpenDate, teamA, teamB, "77", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "BR")
                                                dataGridView1.Rows.Add(Properties.Resources.brazil, eventl.result[i].Event.OpenDate, teamA, teamB, "13", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                        }
                                        else if (rdr["csoport"].ToString() == "2")
                                        {

                                            // The same country code picks a different league here
                                            // than in group 1, for example GB gives the scotland
                                            // image with "105" instead of england with "10932509".
                                            if (eventl.result[i].Event.CountryCode == "GB")
                                                dataGridView1.Rows.Add(Properties.Resources.scotland, eventl.result[i].Event.OpenDate, teamA, teamB, "105", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "IT")
                                                dataGridView1.Rows.Add(Properties.Resources.italy2, eventl.result[i].Event.OpenDate, teamA, teamB, "83", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "RU")
                                                dataGridView1.Rows.Add(Properties.Resources.russia2, eventl.result[i].Event.OpenDate, teamA, teamB, "880458", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "ES")
                                                dataGridView1.Rows.Add(Properties.Resources.spain2, eventl.result[i].Event.OpenDate, teamA, teamB, "119", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "FR")
                                                dataGridView1.Rows.Add(Properties.Resources.france2, eventl.result[i].Event.OpenDate, teamA, teamB, "57", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "DE")
                                                dataGridView1.Rows.Add(Properties.Resources.germany2, eventl.result[i].Event.OpenDate, teamA, teamB, "61", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "BR")
                                                dataGridView1.Rows.Add(Properties.Resources.brazil2, eventl.result[i].Event.OpenDate, teamA, teamB, "321319", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "DK")
                                                dataGridView1.Rows.Add(Properties.Resources.denmark2, eventl.result[i].Event.OpenDate, teamA, teamB, "25", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "NL")
                                                dataGridView1.Rows.Add(Properties.Resources.netherlands2, eventl.result[i].Event.OpenDate, teamA, teamB, "11", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);

                                        }
                                        else if (rdr["csoport"].ToString() == "3")
                                        {

                                            // Groups 3 to 7 reuse GB for different leagues: 3
                                            // gives england2 with "7129730", 4 england3 with "35",
                                            // 5 england4 with "37", 6 scotland2 with "107" and 7
                                            // scotland3 with "109".
                                            if (eventl.result[i].Event.CountryCode == "GB")
                                                dataGridView1.Rows.Add(Properties.Resources.england2, eventl.result[i].Event.OpenDate, teamA, teamB, "7129730", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "DE")
                                                dataGridView1.Rows.Add(Properties.Resources.germany3, eventl.result[i].Event.OpenDate, teamA, teamB, "11591693", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[i].Event.CountryCode == "BR")
                                                dataGridView1.Rows.Add(Properties.Resources.brazilp, eventl.result[i].Event.OpenDate, teamA, teamB, "2490975", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                        }

                                        else if (rdr["csoport"].ToString() == "4")
                                        {

                                            if (eventl.result[i].Event.CountryCode == "GB")
                                                dataGridView1.Rows.Add(Properties.Resources.england3, eventl.result[i].Event.OpenDate, teamA, teamB, "35", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                        }

                                        else if (rdr["csoport"].ToString() == "5")
                                        {

                                            if (eventl.result[i].Event.CountryCode == "GB")
                                                dataGridView1.Rows.Add(Properties.Resources.england4, eventl.result[i].Event.OpenDate, teamA, teamB, "37", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                        }

                                        else if (rdr["csoport"].ToString() == "6")
                                        {

                                            if (eventl.result[i].Event.CountryCode == "GB")
                                                dataGridView1.Rows.Add(Properties.Resources.scotland2, eventl.result[i].Event.OpenDate, teamA, teamB, "107", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                        }

                                        else if (rdr["csoport"].ToString() == "7")
                                        {

                                            if (eventl.result[i].Event.CountryCode == "GB")
                                                dataGridView1.Rows.Add(Properties.Resources.scotland3, eventl.result[i].Event.OpenDate, teamA, teamB, "109", eventl.result[i].Event.Id, Properties.Resources.nemjo, 2);
                                        }

                                    }



                                } catch { }
                            }
                        }
                    }
                }


            } catch (Exception ex)
            {
                // A failure here abandons the remaining groups but keeps the rows already added,
                // and the sorting and second query below still run.
                MessageBox.Show(ex.Message + ex.StackTrace + responseText);
            }




                // Selection is cleared before sorting, and the handler is attached again only
                // after the sort, so it does not run for the temporary selection changes.
                dataGridView1.ClearSelection();
            // Sorting by the datum column orders matches by local start time, so row 0 is the
            // earliest kickoff.
            dataGridView1.Sort(dataGridView1.Columns["datum"], System.ComponentModel.ListSortDirection.Ascending);
            dataGridView1.SelectionChanged += dataGridView1_SelectionChanged;

            // Selecting the first row now raises SelectionChanged with the handler attached, so it
            // runs once for the earliest match.
            if (dataGridView1.Rows.Count > 0)
                dataGridView1.Rows[0].Selected = true;

            // The resize handler is called directly with null event args, so it must not use its
            // EventArgs parameter.
            Form1_Resize(this, null);

            try
            {
                using (MySqlConnection conn = new MySqlConnection(myConnectionString))
                {
                    conn.Open();
                    Dictionary<string, int> nemjok = new Dictionary<string, int>();

                    // For each team in each league's latest important season, datum is the date of
                    // its 25th most recent match within 11 years (OFFSET 24), or 1970.01.01 if it
                    // has fewer. avgdatum is the latest such datum in the league, and nemjo is 1
                    // when the two are more than 6 months apart. A team with only 20 matches gets
                    // 1970.01.01 and is flagged; a league where no team reaches 25 matches has no
                    // avgdatum row, so its teams drop out of the join and are never flagged.
                    str = @"SELECT IFNULL(csapatnevek2.betfair,  team1) as nev, IF (ABS(TIMESTAMPDIFF(MONTH, avgdatum, datum))  > 6, 1,0) as nemjo, blinkek_id, t7.betfair FROM (
  SELECT t.team1, IFNULL((select datum from eredmenyek2 e2 where e2.team1 = t.team1 
  and e2.datum > ADDDATE(NOW(), INTERVAL -11 YEAR) AND e2.blinkek_id = t.blinkek_id
  ORDER BY e2.datum DESC LIMIT 1 OFFSET 24), '1970.01.01') as datum, avgdatum, t.blinkek_id, betfair FROM (
  SELECT  team1, betfair, e.blinkek_id
  FROM eredmenyek2 e
  JOIN linkek on blinkek_id = blinkekid
  JOIN bajnoksagok ON bid = b_id 
  JOIN (select blinkek_id, max(bajnokiev) as maxev FROM eredmenyek2
  WHERE fontos = 1
  GROUP BY blinkek_id) t ON e.blinkek_id = t.blinkek_id AND maxev = bajnokiev
  WHERE betfair is not null
  GROUP BY team1) t
  JOIN (SELECT blinkek_id , max(t2.datum) as avgdatum FROM 
(
  SELECT *, IFNULL((select datum from eredmenyek2 e2 where e2.team1 = t.team1 
  and e2.datum > ADDDATE(NOW(), INTERVAL -11 YEAR) AND e2.blinkek_id = t.blinkek_id
  ORDER BY e2.datum DESC LIMIT 1 OFFSET 24), '1970.01.01') as datum FROM (
  SELECT  team1, betfair, e.blinkek_id
  FROM eredmenyek2 e
  JOIN linkek on blinkek_id = blinkekid
  JOIN bajnoksagok ON bid = b_id 
  JOIN (select blinkek_id, max(bajnokiev) as maxev FROM eredmenyek2
  WHERE fontos = 1
  GROUP BY blinkek_id) t ON e.blinkek_id = t.blinkek_id AND maxev = bajnokiev
  WHERE betfair is not null
  GROUP BY team1) t) t2 WHERE t2.datum != '1970.01.01' GROUP by blinkek_id) t3 ON t3.blinkek_id = t.blinkek_id) t7 
  LEFT JOIN csapatnevek2 ON oddsportal= team1 AND csapatnevek2.betfair IS NOT NULL";
                    // nev is the csapatnevek2 betfair name when a mapping row exists for the team,
                    // otherwise the raw team1 name, so it can be compared with the event names in
                    // the grid.
                    using (MySqlCommand cmd = new MySqlCommand(str, conn))
                    using (MySqlDataReader rdr = cmd.ExecuteReader())
                    {
                        // Only flagged names are stored, each with the value 1; a name that
                        // appears twice simply overwrites itself.
                        while (rdr.Read())
                        {
                            if (rdr["nemjo"].ToString() == "1")
                                nemjok[rdr["nev"].ToString()] = Convert.ToInt32(rdr["nemjo"]);
                        }
                    }

                    List<megjok> list1 = new List<megjok>();
                    // The rows are read in the sorted order set above, so each index i matches
                    // what is on screen.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {

                        // A match is marked when either team name equals a flagged name exactly,
                        // with case and spacing counted. Only unmarked matches are queued for the
                        // background check.
                        if (nemjok.ContainsKey(dataGridView1.Rows[i].Cells["team1"].Value.ToString()) || nemjok.ContainsKey(dataGridView1.Rows[i].Cells["team2"].Value.ToString()))
                        {
                            // Marked rows are not added to the background list, so megjocheck
                            // never sees them.
                            dataGridView1.Rows[i].Cells["joe"].Value = Properties.Resources.nemjo;
                        }
                        else
                        {
                            megjok mj = new megjok();
                            // sorszam is the row's position in the sorted grid; reordering or
                            // removing rows while the check runs would change which match that
                            // position refers to.
                            mj.sorszam = i;
                            mj.apitip = dataGridView1.Rows[i].Cells["apitipus"].Value.ToString();
                            mj.team1 = dataGridView1.Rows[i].Cells["team1"].Value.ToString();
                            mj.team2 = dataGridView1.Rows[i].Cells["team2"].Value.ToString();
                            list1.Add(mj);
                        }

                    }

                    // megjocheck runs on a new thread that is not a background thread, so
                    // Form1_Load returns without waiting. Because the work runs off the UI thread,
                    // any grid update from it has to go through Invoke.
                    Thread checkThread = new Thread(() => megjocheck(list1));
                    checkThread.Start();
                    
                }
            }
            catch (Exception ex)
            {
                // If the query or row scan fails, no thread is started and unmarked rows stay
                // unchecked.
                MessageBox.Show(ex.Message + ex.StackTrace);
            }






        }

    }
}
