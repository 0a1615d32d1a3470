/*
 * Builds a spreadsheet for one match from the selected row of dataGridView1. It copies the
 * default.xlsx template into the user's documents folder, then uses Excel interop to write the
 * team names and the result rows of dataGridView2 into fixed worksheets. It then fetches current
 * prices and writes them into column P of the third worksheet. The row's apitipus cell picks the
 * price source: "2" logs in to the exchange and reads its market catalogue and market books, and
 * any other value asks the HTTP odds service for the row's league and picks out the row's event.
 * Each branch closes the workbook without saving again and quits Excel, and a second handler
 * passes chosen finished workbooks to excelimport.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using MySql.Data.MySqlClient;
using Excel = Microsoft.Office.Interop.Excel;
using System.Diagnostics;
using static tippcalc.Data;
using Newtonsoft.Json;
namespace tippcalc
{
    public partial class Form1 : Form
    {


        /// <summary>
        /// Nothing happens when no row of dataGridView1 is selected. The template copy, Excel
        /// automation and web calls all run synchronously inside this click handler.
        /// </summary>
        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exceptions that no inner handler catches end here as a message box, for example a
            // failed template copy or a workbook that will not open.
            try
            {
              
                if (dataGridView1.SelectedRows.Count > 0)
                {

                    // Turns the date cell text into part of a file name, because the "-" and ":"
                    // characters are swapped or dropped. For text in the form "yyyy-MM-dd
                    // HH:mm:ss", this step gives "yyyy.MM.dd HHmmss".
                    string datum = dataGridView1.SelectedRows[0].Cells["datum"].Value.ToString().Replace("-", ".").Replace(":", "");
                    // Drops the last two characters, which for the form above are the seconds,
                    // leaving "yyyy.MM.dd HHmm".
                    datum = datum.Substring(0, datum.Length - 2);
                    string elsod = datum.Split(' ')[0];
                    // If the date part ends in ".", that dot is removed so it is not doubled
                    // before the space.
                    if (elsod.Substring(elsod.Length - 1, 1) == ".") elsod = elsod.Substring(0, elsod.Length - 1);
                    // Only the first two space-separated tokens are kept, so anything after a
                    // second space is lost.
                    datum = elsod + " " + datum.Split(' ')[1];
                    // The result is "<date> <team1> - <team2>.xlsx" in the Personal (documents)
                    // folder. Team names are used as written, so characters that are not allowed
                    // in file names make the copy throw into the outer handler.
                    string fileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
    datum + " " + dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString() + " - " + dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString() + ".xlsx");
                    // default.xlsx is read from the current working directory. Passing overwrite
                    // as true makes exporting the same match again replace the earlier file.
                    System.IO.File.Copy(Path.Combine(Directory.GetCurrentDirectory(), "default.xlsx"), fileName, true);
                 
                    // Each click starts its own Excel process. Only the Quit calls in the two
                    // branches below end it.
                    Excel.Application app = new Excel.Application();

                    // With DisplayAlerts off, Excel does not show prompts such as overwrite
                    // confirmations, which would otherwise block the automated Save and Close
                    // calls.
                    app.DisplayAlerts = false;
                    // Interop needs every optional Open argument, so Type.Missing is passed for
                    // each to accept Excel's defaults.
                    Excel.Workbook theWorkbook = app.Workbooks.Open(fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, System.Reflection.Missing.Value, System.Reflection.Missing.Value);


                    // sheet1 is a cursor that is pointed at different worksheets in turn. k is the
                    // next free row offset within the current sheet.
                    Excel.Worksheet sheet1;
                    int k;
                    // A failure while copying grid data is shown here but does not stop the price
                    // fetch below. Because the save at the end of this block is then skipped,
                    // cells written so far are saved only if a later Save in the price phase runs.
                    try
                    {
                        // Interop worksheet indexes start at 1, so this is the third sheet. It
                        // gets the team names in A1 and A2 and later all prices in column P.
                        sheet1 = theWorkbook.Worksheets[3];
                        sheet1.Cells[1, "A"] = dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString();
                        sheet1.Cells[2, "A"] = dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString();
                        // The seventh sheet collects the rows whose tipus is "1", starting at row
                        // 3.
                        sheet1 = theWorkbook.Worksheets[7];



                        // k advances only for matching rows, so matches are written without gaps.
                        // If grid rows 0 and 4 have tipus "1", they land on sheet rows 3 and 4.
                        k = 0;
                        for (int i = 0; i < dataGridView2.Rows.Count; ++i)
                        {
                            // A null cell value makes ToString throw. That jumps to the catch
                            // below and skips the remaining sheets and the save.
                            if (dataGridView2.Rows[i].Cells["tipus"].Value.ToString() == "1")
                            {

                                // Columns K/L receive ft1/ft2 and O/P receive ht1/ht2.
                                sheet1.Cells[3 + k, "K"] = dataGridView2.Rows[i].Cells["ft1"].Value.ToString();
                                sheet1.Cells[3 + k, "L"] = dataGridView2.Rows[i].Cells["ft2"].Value.ToString();
                                sheet1.Cells[3 + k, "O"] = dataGridView2.Rows[i].Cells["ht1"].Value.ToString();
                                sheet1.Cells[3 + k, "P"] = dataGridView2.Rows[i].Cells["ht2"].Value.ToString();

                                ++k;
                            }
                        }

                        // The fifth sheet takes tipus "2" rows from row 2. k is reset so this
                        // sheet starts at its own first row.
                        sheet1 = theWorkbook.Worksheets[5];
                        k = 0;
                        for (int i = 0; i < dataGridView2.Rows.Count; ++i)
                        {
                            if (dataGridView2.Rows[i].Cells["tipus"].Value.ToString() == "2")
                            {
                                // Only the vendeg value is written for these rows. hazai goes to
                                // the tipus "3" sheet.
                                sheet1.Cells[2 + k, "E"] = dataGridView2.Rows[i].Cells["vendeg"].Value.ToString();
                                // Split(' ')[0] keeps only the text before the first space of
                                // datumm, which drops any time part.
                                sheet1.Cells[2 + k, "C"] = dataGridView2.Rows[i].Cells["datumm"].Value.ToString().Split(' ')[0];

                                sheet1.Cells[2 + k, "F"] = dataGridView2.Rows[i].Cells["ft1"].Value.ToString();
                                sheet1.Cells[2 + k, "G"] = dataGridView2.Rows[i].Cells["ft2"].Value.ToString();
                                sheet1.Cells[2 + k, "J"] = dataGridView2.Rows[i].Cells["ht1"].Value.ToString();
                                sheet1.Cells[2 + k, "K"] = dataGridView2.Rows[i].Cells["ht2"].Value.ToString();

                                ++k;
                            }
                        }

                        // The sixth sheet takes tipus "3" rows from row 2, with hazai in column D
                        // instead of vendeg in column E.
                        sheet1 = theWorkbook.Worksheets[6];
                        k = 0;
                        for (int i = 0; i < dataGridView2.Rows.Count; ++i)
                        {
                            if (dataGridView2.Rows[i].Cells["tipus"].Value.ToString() == "3")
                            {
                                sheet1.Cells[2 + k, "C"] = dataGridView2.Rows[i].Cells["datumm"].Value.ToString().Split(' ')[0];
                                sheet1.Cells[2 + k, "D"] = dataGridView2.Rows[i].Cells["hazai"].Value.ToString();
                                sheet1.Cells[2 + k, "F"] = dataGridView2.Rows[i].Cells["ft1"].Value.ToString();
                                sheet1.Cells[2 + k, "G"] = dataGridView2.Rows[i].Cells["ft2"].Value.ToString();
                                sheet1.Cells[2 + k, "J"] = dataGridView2.Rows[i].Cells["ht1"].Value.ToString();
                                sheet1.Cells[2 + k, "K"] = dataGridView2.Rows[i].Cells["ht2"].Value.ToString();

                                ++k;
                            }
                        }

                        // Persists the team names and result rows before any network call, so a
                        // later price failure does not lose them.
                        theWorkbook.Save();
                    }
                    catch (Exception exception)
                    {
                        // The message includes the stack trace. Execution then continues with the
                        // price fetch.
                        MessageBox.Show(exception.Message + exception.StackTrace);
                    }
                    // apitipus "2" selects the exchange branch. Any other value, including an
                    // empty one, falls to the else branch further down.
                    if (dataGridView1.SelectedRows[0].Cells["apitipus"].Value.ToString() == "2")
                    {
                        try
                        {
                            // The same application key is sent in the X-Application header of the
                            // login request and of every later API call.
                            string appKey = "BETFAIR_APP_KEY";
                            // The client certificate file is loaded from the current working
                            // directory and attached to the login request. A missing file throws
                            // into the catch below.
                            X509Certificate2 certificate = new X509Certificate2("client.pfx");
                            string loginData = string.Format("username={0}&password={1}", "BETFAIR_USERNAME", "BETFAIR_PASSWORD");
                            // The login address comes from application settings. The body is the
                            // username/password form string written below.
                            HttpWebRequest loginRequest = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.betfairLogin);
                            loginRequest.ClientCertificates.Add(certificate);
                            loginRequest.UseDefaultCredentials = true;
                            loginRequest.Method = "POST";
                            loginRequest.ContentType = "application/x-www-form-urlencoded";
                            loginRequest.Headers.Add("X-Application", appKey);
                            loginRequest.KeepAlive = true;
                            loginRequest.Accept = "*/*";

                            // The request body has to be written and its stream closed before
                            // GetResponse is called, which sends the request.
                            using (Stream requestStream = loginRequest.GetRequestStream())
                            {
                                using (StreamWriter writer = new StreamWriter(requestStream, Encoding.Default))
                                {
                                    writer.Write(loginData);
                                }
                            }
                            string response;
                            // A non-success HTTP status makes GetResponse throw a WebException,
                            // which ends this branch at the catch below.
                            using (Stream responseStream = ((HttpWebResponse)loginRequest.GetResponse()).GetResponseStream())
                            {
                                using (StreamReader streamreader = new StreamReader(responseStream, Encoding.Default))
                                {
                                    response = streamreader.ReadToEnd();
                                }
                            }
                            // Only sessionToken is used from the login result. It authenticates
                            // every call made through callBetting.
                            loginresult login = JsonConvert.DeserializeObject<loginresult>(response);

                            string eventId = dataGridView1.SelectedRows[0].Cells["eventid"].Value.ToString();
                            string team1 = dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString();
                            string team2 = dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString();
                            string sessionToken = login.sessionToken;

                            // callBetting posts one JSON-RPC body to the API address from settings
                            // with the key and session headers, and returns the raw response text.
                            // It captures appKey and sessionToken, so it works only after the
                            // login above.
                            Func<string, string> callBetting = body =>
                            {
                                HttpWebRequest rpcRequest = WebRequest.Create(Properties.Settings.Default.betfairApi) as HttpWebRequest;
                                rpcRequest.Accept = "application/json";
                                rpcRequest.Method = "POST";
                                rpcRequest.KeepAlive = true;
                                rpcRequest.ContentType = "application/json";
                                // Automatic decompression lets the server answer with gzip or
                                // deflate and still be read as plain text below.
                                rpcRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                                rpcRequest.Headers.Add("X-Application", appKey);
                                rpcRequest.Headers.Add("X-Authentication", sessionToken);
                                using (Stream rpcStream = rpcRequest.GetRequestStream())
                                {
                                    using (StreamWriter rpcWriter = new StreamWriter(rpcStream, Encoding.Default))
                                    {
                                        rpcWriter.Write(body);
                                    }
                                }
                                using (Stream rpcResponse = ((HttpWebResponse)rpcRequest.GetResponse()).GetResponseStream())
                                {
                                    using (StreamReader rpcReader = new StreamReader(rpcResponse, Encoding.UTF8))
                                    {
                                        return rpcReader.ReadToEnd();
                                    }
                                }
                            };

                            // Asks for every market of this event together with event data and
                            // runner descriptions, capped at 1000 results. eventId is inserted
                            // into the JSON without escaping.
                            string catalogueRequest = "{\"jsonrpc\": \"2.0\", \"method\": \"SportsAPING/v1.0/listMarketCatalogue\", \"params\": {\"filter\": {\"eventIds\": [\"" + eventId + "\"] }, \"marketProjection\": [\"EVENT\",\"RUNNER_DESCRIPTION\"], \"maxResults\": 1000 } }";
                            MarketCataloguelist catalogue = JsonConvert.DeserializeObject<MarketCataloguelist>(callBetting(catalogueRequest));

                            //team names as the exchange writes them
                            for (int m = 0; m < catalogue.result.Count; m++)
                            {
                                if (catalogue.result[m].MarketName.ToLower() == "match odds" || catalogue.result[m].MarketName.ToLower() == "match odds unmanaged")
                                {
                                    for (int r = 0; r < catalogue.result[m].Runners.Count; r++)
                                    {
                                        string runnerName = catalogue.result[m].Runners[r].RunnerName;
                                        if (runnerName != "The Draw")
                                        {
                                            // IndexOf is case-sensitive, so a grid name "Foo"
                                            // adopts the runner name "Foo FC", while "foo" would
                                            // not. A later matching runner overwrites an earlier
                                            // one.
                                            if (runnerName.IndexOf(team1) > -1) team1 = runnerName;
                                            if (runnerName.IndexOf(team2) > -1) team2 = runnerName;
                                        }
                                    }
                                }
                            }
                            // Lowercased names build the team-specific market names, such as "foo
                            // fc win to nil", and the runner names compared in writeRunners.
                            string home = team1.ToLower();
                            string away = team2.ToLower();

                            // This list must hold every market name handled in the loop below. A
                            // market missing from it gets no book, so none of its prices are
                            // written.
                            string[] wantedMarkets = {
                                "match odds", "match odds unmanaged", "half time", "draw no bet",
                                home + " win to nil", away + " win to nil",
                                home + " clean sheet", away + " clean sheet",
                                home + " win both halves", away + " win both halves",
                                "both teams to score?",
                                "over/under 1.5 goals", "over/under 2.5 goals", "over/under 3.5 goals",
                                "over/under 4.5 goals", "over/under 5.5 goals", "over/under 6.5 goals",
                                "half time/full time", "first half goals 1.5", "correct score", "half time score" };
                            // A matching market's id is added once for each equal entry in
                            // wantedMarkets. The result is a quoted, comma-separated list, for
                            // example "\"a\",\"b\"" for two matches.
                            string marketIds = "";
                            for (int m = 0; m < catalogue.result.Count; m++)
                            {
                                string marketName = catalogue.result[m].MarketName.ToLower();
                                foreach (string wanted in wantedMarkets)
                                {
                                    if (marketName == wanted)
                                        marketIds = marketIds + (marketIds != "" ? "," : "") + "\"" + catalogue.result[m].MarketId + "\"";
                                }
                            }

                            // One listMarketBook call fetches the best available offers for all
                            // selected markets at once.
                            string bookRequest = "{\"jsonrpc\": \"2.0\", \"method\": \"SportsAPING/v1.0/listMarketBook\", \"params\": {\"marketIds\": [" + marketIds + "] , \"priceProjection\": {\"priceData\": [\"EX_BEST_OFFERS\"]}} }";
                            MarkedBooklist books = JsonConvert.DeserializeObject<MarkedBooklist>(callBetting(bookRequest));

                            // All prices go into column P of the third sheet, the one that holds
                            // the team names.
                            sheet1 = theWorkbook.Worksheets[3];

                            // writeBackPrice finds the book with the catalogue market's id and,
                            // inside it, the runner with the same selection id. If that runner is
                            // ACTIVE, its first AvailableToBack price is written into column P of
                            // the given row; non-active runners leave the cell unchanged.
                            Action<int, int, int, bool> writeBackPrice = (market, runner, row, guarded) =>
                            {
                                for (int bookIndex = 0; bookIndex < books.result.Count; bookIndex++)
                                    if (books.result[bookIndex].MarketId == catalogue.result[market].MarketId)
                                    {
                                        for (int bookRunner = 0; bookRunner < books.result[bookIndex].Runners.Count; bookRunner++)
                                        {
                                            if (books.result[bookIndex].Runners[bookRunner].SelectionId == catalogue.result[market].Runners[runner].SelectionId
                                                && books.result[bookIndex].Runners[bookRunner].Status.ToString() == "ACTIVE")
                                            {
                                                // In guarded mode, an exception from reading the
                                                // price is swallowed, so the market's remaining
                                                // runners still get written. Otherwise the exception
                                                // reaches the per-market catch and the rest of that
                                                // market is skipped.
                                                if (guarded)
                                                {
                                                    try
                                                    {
                                                        sheet1.Cells[row, "P"] = books.result[bookIndex].Runners[bookRunner].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                                else
                                                    sheet1.Cells[row, "P"] = books.result[bookIndex].Runners[bookRunner].ExchangePrices.AvailableToBack[0].Price;
                                            }
                                        }
                                    }
                            };

                            // Each runner whose lowercased name equals names[n] is written to row
                            // firstRow + n. With match odds names {home, away, "the draw"} and
                            // firstRow 6, the home runner goes to row 6, the away runner to 7 and
                            // the draw to 8.
                            Action<int, string[], int, bool> writeRunners = (market, names, firstRow, guarded) =>
                            {
                                for (int runner = 0; runner < catalogue.result[market].Runners.Count; runner++)
                                    for (int n = 0; n < names.Length; n++)
                                        if (catalogue.result[market].Runners[runner].RunnerName.ToLower() == names[n])
                                            writeBackPrice(market, runner, firstRow + n, guarded);
                            };

                            // Each market runs in its own try with an empty catch, so a failure in
                            // one market does not stop the others. The checks are separate ifs,
                            // and each compares against fixed names.
                            for (int m = 0; m < catalogue.result.Count; m++)
                            {
                                try
                                {
                                    // Row layout in column P: match odds 6-8, draw no bet 11-12,
                                    // half time 15-17, win to nil 20/21, clean sheet 22/23, win
                                    // both halves 24/25, both teams to score 28-29, over/under
                                    // 33-38, first half goals 40-41, half time/full time 44-52,
                                    // correct score 56-71 and half time score 76-84. For example,
                                    // correct score "2 - 1" is index 9, so it goes to row 65.
                                    string marketName = catalogue.result[m].MarketName.ToLower();

                                    //match odds
                                    if (marketName == "match odds" || marketName == "match odds unmanaged")
                                        writeRunners(m, new[] { home, away, "the draw" }, 6, true);

                                    //half time
                                    if (marketName == "half time")
                                        writeRunners(m, new[] { home, away, "the draw" }, 15, true);

                                    //draw no bet
                                    if (marketName == "draw no bet")
                                        writeRunners(m, new[] { home, away }, 11, true);

                                    //win to nil
                                    if (marketName == home + " win to nil")
                                        writeRunners(m, new[] { "yes" }, 20, false);
                                    if (marketName == away + " win to nil")
                                        writeRunners(m, new[] { "yes" }, 21, false);

                                    //clean sheet
                                    if (marketName == home + " clean sheet")
                                        writeRunners(m, new[] { "yes" }, 22, false);
                                    if (marketName == away + " clean sheet")
                                        writeRunners(m, new[] { "yes" }, 23, false);

                                    //win both halves
                                    if (marketName == home + " win both halves")
                                        writeRunners(m, new[] { "yes" }, 24, false);
                                    if (marketName == away + " win both halves")
                                        writeRunners(m, new[] { "yes" }, 25, false);

                                    //both teams to score
                                    if (marketName == "both teams to score?")
                                        writeRunners(m, new[] { "yes", "no" }, 28, false);

                                    //half time full time
                                    if (marketName == "half time/full time")
                                        writeRunners(m, new[] {
                                            home + "/" + home, home + "/draw", home + "/" + away,
                                            "draw/" + home, "draw/draw", "draw/" + away,
                                            away + "/" + home, away + "/draw", away + "/" + away }, 44, false);

                                    //over under 1.5 - 6.5
                                    for (int goals = 1; goals <= 6; goals++)
                                    {
                                        // Only the "under" runner is written, in row 32 + goals.
                                        // For example, "over/under 2.5 goals" writes its under
                                        // price to row 34.
                                        if (marketName == "over/under " + goals + ".5 goals")
                                            writeRunners(m, new[] { "under " + goals + ".5 goals" }, 32 + goals, false);
                                    }

                                    //first half goals 1.5
                                    if (marketName == "first half goals 1.5")
                                        writeRunners(m, new[] { "under 1.5 goals", "over 1.5 goals" }, 40, true);

                                    //correct score
                                    if (marketName == "correct score")
                                        writeRunners(m, new[] {
                                            "0 - 0", "0 - 1", "0 - 2", "0 - 3",
                                            "1 - 0", "1 - 1", "1 - 2", "1 - 3",
                                            "2 - 0", "2 - 1", "2 - 2", "2 - 3",
                                            "3 - 0", "3 - 1", "3 - 2", "3 - 3" }, 56, true);

                                    //half time score
                                    if (marketName == "half time score")
                                        writeRunners(m, new[] {
                                            "0 - 0", "1 - 1", "2 - 2", "1 - 0", "2 - 0", "2 - 1", "0 - 1", "0 - 2", "1 - 2" }, 76, true);
                                }
                                catch (Exception)
                                {
                                }
                            }

                            // Saved once, after all markets are written. Fetch errors before this
                            // point are shown and leave the workbook unsaved.
                            theWorkbook.Save();



                        }
                        catch (Exception de)
                        {
                            // Login, catalogue or book failures end here. Prices already placed in
                            // cells are not saved, because Close below discards unsaved changes.
                            MessageBox.Show(de.Message + de.StackTrace);
                        }
             


                        // Passing 0 as SaveChanges closes without saving. This line runs whether
                        // or not the price fetch succeeded.
                        theWorkbook.Close(0);
                        // Ends the Excel process started for this click.
                        app.Quit();

                    }
                
                else
                    {
                        // The odds service branch fills only the two three-way blocks of column P.
                        try
                        {
                            string username = "PINNACLE_USERNAME";
                            string password = "PINNACLE_PASSWORD";
                            // The header is "Basic " followed by what Base64Encode returns for
                            // "username:password".
                            string svcCredentials = "Basic " + Base64Encode(username + ":" + password);

                            // leagueid is sent as the leagueids filter, and eventid is compared
                            // with each event's id below.
                            var leagueid = dataGridView1.SelectedRows[0].Cells["leagueid"].Value.ToString();
                            var eventid = dataGridView1.SelectedRows[0].Cells["eventid"].Value.ToString();

                            // Writes into the same third worksheet and cells as the other branch.
                            sheet1 = theWorkbook.Worksheets[3];
                            // The query fixes the sport and asks for decimal odds. The leagueid
                            // cell text is appended to the URL without escaping.
                            string url = "https://api.pinnacle.com/v1/odds?sportId=29&oddsFormat=DECIMAL&leagueids="+leagueid;
                      

                            WebRequest request = WebRequest.Create(url);
                            Form1.oddstype item = null;
                            if (request != null)
                            {
                                request.Method = "GET";
                                // Timeout is in milliseconds, so a response that takes longer than
                                // 20 seconds throws into the catch below.
                                request.Timeout = 20000;
                                request.ContentType = "application/json";
                                request.Headers.Add("Authorization", svcCredentials);


                                // GetResponse sends the GET request. A non-success status throws a
                                // WebException.
                                using (Stream responseStream = request.GetResponse().GetResponseStream())
                                {
                                    using (StreamReader streamreader = new StreamReader(responseStream))
                                    {

                                        string result = streamreader.ReadToEnd();
                                        // The whole JSON body is mapped onto oddstype, whose
                                        // leagues hold events and events hold periods.
                                        item = JsonConvert.DeserializeObject<Form1.oddstype>(result);

                                    }
                                }
                            }


                        

                            // Scans every league and event, because the filter is by league and
                            // the wanted event has to be found by id.
                            for (int i=0; i<item.leagues.GetLength(0); i++)
                            { 
                                for(int j=0; j<item.leagues[i].events.GetLength(0); j++)
                                {
                                    // The numeric event id is compared as text with the eventid
                                    // cell, so both must be formatted the same way.
                                    if (item.leagues[i].events[j].id.ToString() == eventid)
                                    {
                           
                                //match odds
                                for (int p = 0; p < item.leagues[i].events[j].periods.GetLength(0); p++)
                                {
                                            // Period number 0 fills rows 6-8 and number 1 fills
                                            // rows 15-17, each in home, away, draw order. These
                                            // are the cells the exchange branch fills from match
                                            // odds and half time. Periods without a MoneyLine are
                                            // skipped.
                                            if (item.leagues[i].events[j].periods[p].number == 0&& item.leagues[i].events[j].periods[p].MoneyLine!=null)
                                {
                                    sheet1.Cells[6, "P"] = item.leagues[i].events[j].periods[p].MoneyLine.home;
                                    sheet1.Cells[7, "P"] = item.leagues[i].events[j].periods[p].MoneyLine.away;
                                    sheet1.Cells[8, "P"] = item.leagues[i].events[j].periods[p].MoneyLine.draw;
                                            }
                                            else
                                            if (item.leagues[i].events[j].periods[p].number==1&& item.leagues[i].events[j].periods[p].MoneyLine != null)
                                            {
                                                sheet1.Cells[15, "P"] = item.leagues[i].events[j].periods[p].MoneyLine.home;
                                                sheet1.Cells[16, "P"] = item.leagues[i].events[j].periods[p].MoneyLine.away;
                                                sheet1.Cells[17, "P"] = item.leagues[i].events[j].periods[p].MoneyLine.draw;
                                            }
                                }



                                    }
                                }
                            }

                            // Saves the prices only when the request and the scan both finished
                            // without an exception.
                            theWorkbook.Save();

                          
                        }
                        catch (Exception de)
                        {

                            // On failure, the workbook keeps only what was saved after the result
                            // rows.
                            MessageBox.Show(de.Message + de.StackTrace);

                        }
                        // Closes without saving further and quits Excel in this branch as well.
                        theWorkbook.Close(0);
                        app.Quit();

                    }
                }
            }
            catch (Exception ce)
                {
                    // Shows the message with its stack trace. No partial file is removed, so the
                    // copied template may remain in the documents folder.
                    MessageBox.Show(ce.Message+ce.StackTrace);

                }
        }

        /// <summary>
        /// Lets the user choose finished workbooks and imports them into tippmentes.
        /// </summary>
        private void excelImportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Several .xlsx files can be chosen at once. On OK, all selected paths go to a modal
            // excelimport dialog owned by this form, and the using block disposes the file dialog
            // afterwards.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Multiselect = true;
                dialog.Filter = "Excel|*.xlsx";
                if (dialog.ShowDialog() == DialogResult.OK)
                    new excelimport(this, dialog.FileNames).ShowDialog();
            }
        }
    }
}
