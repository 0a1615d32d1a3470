/*
 * Lays out the two grids, stores per-team names for the results site, and drives two ways of
 * gathering data. The refresh menu item starts frissstart on a worker thread. frissstart reads the
 * league's links from MySQL, loads each season list through webBrowser2, and builds linklist with
 * one entry per results page. frissites then loads one linklist entry at a time in a new
 * webBrowser1 and hands the page to a MyScript object. button1 logs in to the betting API,
 * requests events for each competition group and fills dataGridView1; the worker reaches controls
 * only through Invoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using static tippcalc.Data;


namespace tippcalc
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Places the two grids side by side under the menu bar, each as tall as the client area
        /// minus the menu.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            dataGridView1.Height = ClientSize.Height - menuStrip1.Height;
            dataGridView2.Height = ClientSize.Height - menuStrip1.Height;
            
            // The left grid gets 45% of the width and the right 55%, each truncated: a client
            // width of 1001 gives 450 and 550, leaving one pixel unused.
            dataGridView1.Width = Convert.ToInt32(Math.Truncate(0.45 * ClientSize.Width));
            dataGridView2.Width = Convert.ToInt32(Math.Truncate(0.55 * ClientSize.Width));
            dataGridView1.Left = 0;
            dataGridView1.Top = menuStrip1.Bottom;
            dataGridView2.Top = menuStrip1.Bottom;
            // Left is taken from the left grid's Right, so it depends on the width and position
            // set just above.
            dataGridView2.Left = dataGridView1.Right;
        }

        /// <summary>
        /// For the selected match, asks for each team's name on the results site and stores it in
        /// csapatnevvariacok. When apitipus is "1" the team is keyed by the pinnacle column,
        /// otherwise by the betfair column. Both branches run the same lookup, prompt and
        /// insert-or-update on one connection, first for team1 and then for team2.
        /// </summary>
        private void futbol24ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without a selected row there is nothing to map; the cells below are read by the
            // names apitipus, team1 and team2.
            if (dataGridView1.SelectedRows.Count == 0) return;
            if (dataGridView1.SelectedRows[0].Cells["apitipus"].Value.ToString() == "1")
            {
                using (MySqlConnection conn = new MySqlConnection(myConnectionString))
                {
                    conn.Open();
                    string query = "SELECT id, futbal24 FROM csapatnevvariacok WHERE pinnacle = @csapat LIMIT 1";
                    // -1 means no mapping row was found; it chooses INSERT over UPDATE below.
                    int csapatnevvariacokid = -1;
                    // The grid's team name is the prompt's default when no mapping exists; a found
                    // row replaces it with the stored name.
                    string nev = dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString();
                    using (MySqlCommand cmd2 = new MySqlCommand(query, conn))
                    {
                        cmd2.Parameters.AddWithValue("@csapat", dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString());
                        using (MySqlDataReader rdr2 = cmd2.ExecuteReader())
                        {
                            // LIMIT 1 keeps only the first matching row, so its id alone decides
                            // whether a mapping exists.
                            if (rdr2.HasRows)
                            {
                                rdr2.Read();
                                nev = rdr2["futbal24"].ToString();
                                csapatnevvariacokid = Convert.ToInt32(rdr2["id"]);
                            }
                        }
                    }
                    string uzenet = "Adja meg a " + dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString() + " Futbal24-es nevét!";
                    // InputBox returns an empty string when the user cancels or clears the box.
                    nev = Microsoft.VisualBasic.Interaction.InputBox(uzenet, "Figyelem", nev, 100, 100);
                    // An empty answer ends the handler here, so nothing is written for team1 and
                    // team2 is not asked either.
                    if (nev == "") return;
                    if (csapatnevvariacokid == -1)
                    {
                        query = "INSERT INTO  csapatnevvariacok (pinnacle, futbal24) VALUES (@csapat, @nev)";
                        using (MySqlCommand cmd2 = new MySqlCommand(query, conn))
                        {
                            cmd2.Parameters.AddWithValue("@csapat", dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString());
                            cmd2.Parameters.AddWithValue("@nev", nev);
                            cmd2.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        // The UPDATE matches by name, not by the id read above, so every row with
                        // this pinnacle value gets the new name.
                        query = "UPDATE csapatnevvariacok SET futbal24 = @nev WHERE pinnacle = @csapat";
                        using (MySqlCommand cmd2 = new MySqlCommand(query, conn))
                        {
                            cmd2.Parameters.AddWithValue("@nev", nev);
                            cmd2.Parameters.AddWithValue("@csapat", dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString());
                            cmd2.ExecuteNonQuery();
                        }
                    }

                    // The same steps repeat for team2 on the same connection; the id is reset so a
                    // hit for team1 cannot send team2 down the UPDATE path.
                    query = "SELECT id, futbal24 FROM csapatnevvariacok WHERE pinnacle = @csapat LIMIT 1";
                    csapatnevvariacokid = -1;
                    nev = dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString();
                    using (MySqlCommand cmd2 = new MySqlCommand(query, conn))
                    {
                        cmd2.Parameters.AddWithValue("@csapat", dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString());
                        using (MySqlDataReader rdr2 = cmd2.ExecuteReader())
                        {
                            if (rdr2.HasRows)
                            {
                                rdr2.Read();
                                nev = rdr2["futbal24"].ToString();
                                csapatnevvariacokid = Convert.ToInt32(rdr2["id"]);
                            }
                        }
                    }
                    uzenet = "Adja meg a " + dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString() + " Futbal24-es nevét!";
                    nev = Microsoft.VisualBasic.Interaction.InputBox(uzenet, "Figyelem", nev, 100, 100);
                    if (nev == "") return;
                    if (csapatnevvariacokid == -1)
                    {
                        query = "INSERT INTO  csapatnevvariacok (pinnacle, futbal24) VALUES (@csapat, @nev)";
                        using (MySqlCommand cmd2 = new MySqlCommand(query, conn))
                        {
                            cmd2.Parameters.AddWithValue("@csapat", dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString());
                            cmd2.Parameters.AddWithValue("@nev", nev);
                            cmd2.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        query = "UPDATE csapatnevvariacok SET futbal24 = @nev WHERE pinnacle = @csapat";
                        using (MySqlCommand cmd2 = new MySqlCommand(query, conn))
                        {
                            cmd2.Parameters.AddWithValue("@nev", nev);
                            cmd2.Parameters.AddWithValue("@csapat", dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString());
                            cmd2.ExecuteNonQuery();
                        }
                    }
                }
            }
            else
            {
                // Same flow as above, but keyed by the betfair column, for rows whose apitipus is
                // not "1".
                using (MySqlConnection conn = new MySqlConnection(myConnectionString))
                {
                    conn.Open();
                    string query = "SELECT id, futbal24 FROM csapatnevvariacok WHERE betfair = @csapat LIMIT 1";
                    int csapatnevvariacokid = -1;
                    string nev = dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString();
                    using (MySqlCommand cmd2 = new MySqlCommand(query, conn))
                    {
                        cmd2.Parameters.AddWithValue("@csapat", dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString());
                        using (MySqlDataReader rdr2 = cmd2.ExecuteReader())
                        {
                            if (rdr2.HasRows)
                            {
                                rdr2.Read();
                                nev = rdr2["futbal24"].ToString();
                                csapatnevvariacokid = Convert.ToInt32(rdr2["id"]);
                            }
                        }
                    }
                    string uzenet = "Adja meg a " + dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString() + " Futbal24-es nevét!";
                    nev = Microsoft.VisualBasic.Interaction.InputBox(uzenet, "Figyelem", nev, 100, 100);
                    if (nev == "") return;
                    if (csapatnevvariacokid == -1)
                    {
                        query = "INSERT INTO  csapatnevvariacok (betfair, futbal24) VALUES (@csapat, @nev)";
                        using (MySqlCommand cmd2 = new MySqlCommand(query, conn))
                        {
                            cmd2.Parameters.AddWithValue("@csapat", dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString());
                            cmd2.Parameters.AddWithValue("@nev", nev);
                            cmd2.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        query = "UPDATE csapatnevvariacok SET futbal24 = @nev WHERE betfair = @csapat";
                        using (MySqlCommand cmd2 = new MySqlCommand(query, conn))
                        {
                            cmd2.Parameters.AddWithValue("@nev", nev);
                            cmd2.Parameters.AddWithValue("@csapat", dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString());
                            cmd2.ExecuteNonQuery();
                        }
                    }

                    query = "SELECT id, futbal24 FROM csapatnevvariacok WHERE betfair = @csapat LIMIT 1";
                    csapatnevvariacokid = -1;
                    nev = dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString();
                    using (MySqlCommand cmd2 = new MySqlCommand(query, conn))
                    {
                        cmd2.Parameters.AddWithValue("@csapat", dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString());
                        using (MySqlDataReader rdr2 = cmd2.ExecuteReader())
                        {
                            if (rdr2.HasRows)
                            {
                                rdr2.Read();
                                nev = rdr2["futbal24"].ToString();
                                csapatnevvariacokid = Convert.ToInt32(rdr2["id"]);
                            }
                        }
                    }
                    uzenet = "Adja meg a " + dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString() + " Futbal24-es nevét!";
                    nev = Microsoft.VisualBasic.Interaction.InputBox(uzenet, "Figyelem", nev, 100, 100);
                    if (nev == "") return;
                    if (csapatnevvariacokid == -1)
                    {
                        query = "INSERT INTO  csapatnevvariacok (betfair, futbal24) VALUES (@csapat, @nev)";
                        using (MySqlCommand cmd2 = new MySqlCommand(query, conn))
                        {
                            cmd2.Parameters.AddWithValue("@csapat", dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString());
                            cmd2.Parameters.AddWithValue("@nev", nev);
                            cmd2.ExecuteNonQuery();
                        }
                    }
                    else
                    {
                        query = "UPDATE csapatnevvariacok SET futbal24 = @nev WHERE betfair = @csapat";
                        using (MySqlCommand cmd2 = new MySqlCommand(query, conn))
                        {
                            cmd2.Parameters.AddWithValue("@nev", nev);
                            cmd2.Parameters.AddWithValue("@csapat", dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString());
                            cmd2.ExecuteNonQuery();
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Runs on a worker thread started by the refresh menu item and builds linklist, the queue
        /// of results pages that frissites walks. bidd is the boxed league id from the menu item's
        /// Tag; a Tag of any other type makes the cast throw on this thread. All control access
        /// goes through Invoke because the controls belong to the UI thread.
        /// </summary>
        public void frissstart(object bidd)
        {
            int bid = (int)bidd;
            // If a refresh is already running, this call returns at once; this method clears the
            // flag itself only when no page was found.
            if (megyafrissites == 1) return;
            megyafrissites = 1;
            List<linkek> blinklist = new List<linkek>();
            // linklist is replaced rather than cleared, so entries from an earlier run are
            // dropped.
            linklist = new List<linkek>();
            // curr holds the last season URL tried, so the error message can show which page was
            // being loaded.
            string curr= "";
            this.Invoke(new Action(() =>
            {
               
                toolStrip1.Visible = true;
                toolStripLabel1.Text = "Adatok összegyűjtése";
                toolStripProgressBar1.Value = 0;
                toolStrip1.Refresh();
                
            }));
            try
            {
              using (MySqlConnection conn = new MySqlConnection(myConnectionString))
              {
                  conn.Open();
                  // maxev is the newest bajnokiev already stored in eredmenyek for the link, or
                  // 1900 when it has none, so a link with no stored results takes every listed
                  // season. Rows come in b_id, blinkekid order.
                  string Query = "SELECT *, IFNULL((SELECT max(bajnokiev) FROM eredmenyek WHERE blinkek_id = blinkekid), 1900) AS maxev FROM linkek JOIN bajnoksagok ON bid = b_id WHERE bid = @bid ORDER BY b_id, blinkekid";
                  using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                  {
                      cmd.Parameters.AddWithValue("@bid", bid);
                      using (MySqlDataReader rdr = cmd.ExecuteReader())
                      {
                          while (rdr.Read())
                          {
                              linkek adat = new linkek();
                              adat.blinkekid = Convert.ToInt32(rdr["blinkekid"]);        
                              adat.fontos = Convert.ToInt32(rdr["fontos"]);
                              adat.link = rdr["link"].ToString();
                              adat.maxev = Convert.ToInt32(rdr["maxev"]);
                              adat.nev = rdr["megnevezes"].ToString() + " " + rdr["linknev"].ToString();
                              blinklist.Add(adat);
                          }
                      }
                  }

              }
              
              
              this.Invoke(new Action(() =>
              {
                  toolStripProgressBar1.Value = 0;
                  toolStripProgressBar1.Maximum = blinklist.Count;
                  toolStrip1.Refresh();
              }));
              // For each link, loads its page in webBrowser2 and turns each listed season into
              // queued result-page entries.
              for (int i = 0; i < blinklist.Count; i++)
              {
                    // Invoke waits for the UI thread to run the lambda, so it reads the current i
                    // before the loop moves on.
                    this.Invoke(new Action(() =>
                    {
                        toolStripProgressBar1.Value = i;
                        toolStrip1.Refresh();
                    }));
                    // The flags are reset before navigating; the wait below ends only when
                    // web2kesz becomes nonzero, and the page text is then read from web2html.
                    web2kesz = 0;
                    web2html = "";
                    this.Invoke(new Action(() => webBrowser2.Navigate(blinklist[i].link)));
                    // Waiting here, on the worker rather than the UI thread, lets the browser's
                    // events keep being handled while the page loads.
                    System.Threading.Thread.Sleep(2000);
                    while (web2kesz == 0)
                  {
                      System.Threading.Thread.Sleep(1000);
                  }
                  string html = web2html;
                  // Everything before the "gray2 onchangeurl" marker is dropped. If the marker is
                  // missing, IndexOf gives -1, Substring throws, and the outer catch ends
                  // gathering for all remaining links.
                  html = html.Substring(html.IndexOf("gray2 onchangeurl"));
                  // Splitting on "<option value=" gives one piece per season option, plus a
                  // leading piece that holds no option.
                  string[] idenyek = html.Split(new string[] { "<option value=" }, StringSplitOptions.None);
                      for (int j = 0; j < idenyek.GetLength(0); j++)
                      {
                          // A piece that fails to parse, such as the leading one, throws and is
                          // skipped by the empty catch.
                          try
                          {
                              string s = idenyek[j];
                              string ss = idenyek[j];
                              // s is the option value: the text up to one character before '>',
                              // which drops a closing quote, with quotes, "selected=selected" and
                              // spaces removed. For the piece "/x/"
                              // selected="selected">2015/2016</option> this gives /x/, ss becomes
                              // 2015/2016, and the part before '/' gives ev = 2015.
                              s = s.Substring(0, s.IndexOf('>') - 1).Replace("\"", "").Replace("selected=selected", "");
                              s = s.Replace(" ", "");
                              ss = ss.Substring(ss.IndexOf(">") + 1);
                              ss = ss.Substring(0, ss.IndexOf("<"));
                              int ev = Convert.ToInt32(ss.Split('/')[0]);
                              // Only seasons starting at or after maxev are queued, so the newest
                              // stored season is fetched again and older ones are skipped: with
                              // maxev 2015, 2015 and 2016 pass and 2014 does not.
                              if (ev >= blinklist[i].maxev)
                              {
                                  // The season's results URL is loaded only to read the total
                                  // match count shown on it.
                                  curr = "http://www.futbol24.com" + s + "results/#statLR-Page=0";
                                  System.Threading.Thread.Sleep(2000);
                                  web2kesz = 0;
                                  web2html = "";
                                  this.Invoke(new Action(() => webBrowser2.Navigate(curr)));
                                  while (web2kesz == 0)
                                  {
                                      System.Threading.Thread.Sleep(1000);
                                  }
                                  string talalatszam = web2html;
                                  // The count is the text that starts 14 characters after
                                  // "number-total" and runs up to the next '<'.
                                  talalatszam = talalatszam.Substring(talalatszam.IndexOf("number-total") + 14);
                                  talalatszam = talalatszam.Substring(0, talalatszam.IndexOf("<"));
                                  int oldalszam = 1;
                                  try
                                  {
                                      // Each page holds 50 matches. A count of 120 gives 120/50 =
                                      // 2.4, cast to 2, plus 1 = 3 pages; 100 also gives 3. A
                                      // count that does not parse leaves oldalszam at 1.
                                      oldalszam = (int)(Convert.ToDouble(talalatszam) / 50) + 1;
                                  }
                                  catch
                                  {
                                  }
                                  // Queues one entry per page, numbered from 0. Each entry carries
                                  // the link's data, the season year in aktev and the page number
                                  // in the URL fragment.
                                  for (int oldal = 0; oldal < oldalszam; oldal++)
                                  {
                                      linkek adat = blinklist[i];
                                      adat.aktev = ev;
                                    adat.link = "http://www.futbol24.com" + s + "results/#statLR-Page=" + oldal.ToString();
                                    linklist.Add(adat);
                                  }
                              }
                          }
                          catch
                          {

                          }
                      }
              }
            }
            catch (Exception ex)
            {
                // Any failure outside the per-season catch stops gathering. The message shows the
                // error and the last season URL, and the pages queued so far are still processed
                // below.
                MessageBox.Show(ex.Message + curr);
            }
            this.Invoke(new Action(() => {
                // The progress bar is now sized to the number of result pages, the unit that
                // frissites advances by.
                toolStripProgressBar1.Maximum = linklist.Count;
                toolStripProgressBar1.Value = 0;
                toolStrip1.Visible = true;
            }));

            // Without a results page the refresh ends here, as MyScript ends it after the last one.
            if (linklist.Count == 0)
            {
                megyafrissites = 0;
                this.Invoke(new Action(() => toolStrip1.Visible = false));
                return;
            }
            // Starts the page chain at index 0.
            frissites(0);
        }

        /// <summary>
        /// Loads linklist entry i in a new webBrowser1 and pairs it with a MyScript built from that
        /// entry's blinkekid and index, so calls from the page know which link and position they
        /// belong to. The old browser is blanked and stopped first, and any failure there is
        /// ignored. Every browser step runs through Invoke, so this method can be called from a
        /// non-UI thread.
        /// </summary>
        public void frissites(int i)
        {
            MyScript script = new MyScript(linklist[i].blinkekid, i);
            try
            {
                this.Invoke(new Action(() =>
                {
                    webBrowser1.Url = new System.Uri("about:blank");
                    webBrowser1.Stop();
                }));
            }
            catch (Exception)
            {

            }
            this.Invoke(new Action(() =>
            {
              toolStripProgressBar1.Value = i;
              toolStripLabel1.Text = linklist[i].nev + " " + linklist[i].aktev.ToString();
              // Each page gets a new WebBrowser with its own handlers. DocumentCompleted is
              // attached here because the handler removes itself after one use.
              webBrowser1 = new WebBrowser();
              webBrowser1.NewWindow += wb_NewWindow;
              webBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(webBrowser1_DocumentCompleted);
              // ObjectForScripting makes script the page's window.external, which the javascript:
              // URL in the completed handler calls.
              webBrowser1.ObjectForScripting = script;
              webBrowser1.ScriptErrorsSuppressed = true;
              webBrowser1.Navigate(linklist[i].link);
            }));



                                    
        }

        /// <summary>
        /// DocumentCompleted fires for the main document and for its frames; comparing e.Url with
        /// the browser's Url keeps only the main page's completion.
        /// </summary>
        private void webBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (e.Url == webBrowser1.Url)
            {
                // The handler is removed before the javascript: navigation so that navigation
                // cannot trigger it again; frissites attaches it anew for the next page.
                webBrowser1.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(webBrowser1_DocumentCompleted);
                // Runs script in the loaded page that calls CallServerSideCode on the MyScript
                // object set as ObjectForScripting.
                webBrowser1.Navigate("javascript: window.external.CallServerSideCode();");
            }
        }

        private void wb_NewWindow(object sender, CancelEventArgs e)
        {
            // Blocks pages that try to open a new window, so all navigation stays in webBrowser1.
            e.Cancel = true;
        }

        private void eredményekLetöltéseToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The menu item's Tag carries the league id passed to frissstart. The work runs on its own
        /// thread because frissstart sleeps while pages load, and sleeping on the UI thread would
        /// also keep the browsers from finishing those pages.
        /// </summary>
        private void frissitésToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (megyafrissites == 1) return;
            ToolStripMenuItem mmi = (ToolStripMenuItem)sender;
            System.Threading.Thread thr = new System.Threading.Thread(frissstart);
            thr.Start(mmi.Tag);
        }

        private void ellenőrzésToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
            // Opens Form3 modally with this form passed in; the handler returns once that dialog
            // closes.
            Form3 NewForm = new Form3(this);
            NewForm.ShowDialog();
        }
        
        
        
        
        
        
        /// <summary>
        /// Logs in with a client certificate and form-encoded credentials, then asks the API for
        /// football events for each competition group and fills dataGridView1 with one row per
        /// match. Only the parsing of each event is wrapped in try, so a failed request throws out
        /// of the handler.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
        
            // The certificate file is opened by a relative name, so it is resolved against the
            // current working directory.
            var certificate = new X509Certificate2("client-2048.pfx");
            
            string password="YOUR_PASSWORD";
            string username="user@mail.example";


            string postData = String.Format("username={0}&password={1}", username, password);

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.betfairLogin);
            request.ClientCertificates.Add(certificate);
            request.UseDefaultCredentials = true;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            request.Headers.Add("X-Application", "YOUR_APP_KEY");
            
            request.KeepAlive = true;
            request.Accept = "*/*";
            using (Stream stream = request.GetRequestStream())
            using (StreamWriter writer = new StreamWriter(stream, Encoding.Default))
            {
                writer.Write(postData);
            }

            string result;
            using (Stream stream = request.GetResponse().GetResponseStream())
            using (StreamReader reader = new StreamReader(stream, Encoding.Default))
            {
                result = reader.ReadToEnd();
            }
            // The login reply is JSON; its sessionToken authenticates every listEvents call below.
            loginresult login = JsonConvert.DeserializeObject<loginresult>(result);

            
            // SelectionChanged is detached while rows are cleared and added, so its handler does
            // not run for each change; it is reattached after sorting.
            dataGridView1.SelectionChanged -= new EventHandler(dataGridView1_SelectionChanged);
            dataGridView1.Rows.Clear();
            using (MySqlConnection conn = new MySqlConnection(myConnectionString))
            {
                conn.Open();
                // Builds one comma-separated list of quoted betfair ids for each csoport. For
                // example, ids 10 and 20 give "10","20", which goes into the competitionIds array
                // of the request.
                string Query = "SELECT GROUP_CONCAT( CONCAT('\"' , betfair, '\"')) as betfair, csoport FROM bajnoksagok WHERE betfair is not null GROUP BY csoport";
                using (MySqlCommand cmd = new MySqlCommand(Query, conn))
                {
                    using (MySqlDataReader rdr = cmd.ExecuteReader())
                    {
                        while (rdr.Read())
                        {
                            string betf_csoport = rdr["betfair"].ToString();
                            // A JSON-RPC listEvents request for event type "1" in this group's
                            // competitions; one request is sent per group row.
                            postData = "{\"jsonrpc\": \"2.0\", \"method\": \"SportsAPING/v1.0/listEvents\", \"params\": {\"filter\": {\"eventTypeIds\": [\"1\"], \"competitionIds\": [" + betf_csoport + "]}}, \"id\": \"1\"}";
                            string appkey = "YOUR_APP_KEY";
                            string sessiontoken = login.sessionToken;
                            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(Properties.Settings.Default.betfairApi);
                            httpWebRequest.Accept = "application/json";
                            httpWebRequest.Method = "POST";
                            httpWebRequest.KeepAlive = true;
                            httpWebRequest.ContentType = "application/json";
                            httpWebRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                            httpWebRequest.Headers.Add("X-Application", appkey);
                            httpWebRequest.Headers.Add("X-Authentication", sessiontoken);

                            using (Stream stream = httpWebRequest.GetRequestStream())
                            using (StreamWriter writer = new StreamWriter(stream, Encoding.Default))
                            {
                                writer.Write(postData);
                            }

                            using (Stream stream = httpWebRequest.GetResponse().GetResponseStream())
                            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
                            {
                                result = reader.ReadToEnd();
                            }



                            // Each result's Event.Name is split on " v " into the two team names.
                            Data.Eventlist eventl = JsonConvert.DeserializeObject<Data.Eventlist>(result);
                            for (int f = 0; f < eventl.result.Count; f++)
                            {
                                try
                                {
                                    // A name without " v " has no second part, so index 1 throws
                                    // and the empty catch skips that event.
                                    string teamA = eventl.result[f].Event.Name.Split(new string[] { " v " }, StringSplitOptions.None)[0];
                                    string teamB = eventl.result[f].Event.Name.Split(new string[] { " v " }, StringSplitOptions.None)[1];
                                    // OpenDate is marked as UTC and shifted to local time before
                                    // it is shown.
                                    eventl.result[f].Event.OpenDate = DateTime.SpecifyKind(eventl.result[f].Event.OpenDate, DateTimeKind.Utc).ToLocalTime();
                                    if (teamA != "" && teamB != "")
                                    {
                                        // The group and CountryCode choose the flag image and a
                                        // fixed text for the fifth cell. An event whose country is
                                        // not listed for its group gets no row. Every row ends
                                        // with Properties.Resources.nemjo and 2.
                                        if (rdr["csoport"].ToString() == "1")
                                        {
                                            if (eventl.result[f].Event.CountryCode == "GB") dataGridView1.Rows.Add(Properties.Resources.england, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "10932509", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "ES") dataGridView1.Rows.Add(Properties.Resources.spain, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "117", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "HU") dataGridView1.Rows.Add(Properties.Resources.hungary, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "1842928", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "TR") dataGridView1.Rows.Add(Properties.Resources.turkey, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "194215", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "IT") dataGridView1.Rows.Add(Properties.Resources.italy, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "81", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "RU") dataGridView1.Rows.Add(Properties.Resources.russia, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "101", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "GR") dataGridView1.Rows.Add(Properties.Resources.greece, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "67", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "NO") dataGridView1.Rows.Add(Properties.Resources.norveg, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "11068551", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "CZ") dataGridView1.Rows.Add(Properties.Resources.cseh, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "21", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "FR") dataGridView1.Rows.Add(Properties.Resources.france, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "55", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "AU") dataGridView1.Rows.Add(Properties.Resources.australia, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "11418298", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "MX") dataGridView1.Rows.Add(Properties.Resources.mexico, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "5627174", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "BE") dataGridView1.Rows.Add(Properties.Resources.belgium, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "312382\",\"89979", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "SE") dataGridView1.Rows.Add(Properties.Resources.sved, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "129", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "US") dataGridView1.Rows.Add(Properties.Resources.usa, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "141", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                        }
                                        else if (rdr["csoport"].ToString() == "2")
                                        {
                                            // Group 2 covers only four countries, each with its
                                            // own image.
                                            if (eventl.result[f].Event.CountryCode == "GB") dataGridView1.Rows.Add(Properties.Resources.scotland, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "105", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "IT") dataGridView1.Rows.Add(Properties.Resources.italy2, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "83", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "RU") dataGridView1.Rows.Add(Properties.Resources.russia2, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "880458", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                            else if (eventl.result[f].Event.CountryCode == "ES") dataGridView1.Rows.Add(Properties.Resources.spain2, eventl.result[f].Event.OpenDate.ToString(), teamA, teamB, "119", eventl.result[f].Event.Id, Properties.Resources.nemjo, 2);
                                        }
                                    }
                                    
                                }
                                catch
                                {

                                }
                            }
                            
                        }
                    }
                }
            }
            // Sorts the grid by the datum column, which holds the OpenDate text.
            dataGridView1.Sort(dataGridView1.Columns["datum"], ListSortDirection.Ascending);
            dataGridView1.SelectionChanged += new EventHandler(dataGridView1_SelectionChanged);
        }
        
    }
}
