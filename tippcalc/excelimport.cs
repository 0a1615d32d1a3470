/*
 * Imports betting odds from a list of Excel workbooks into the MySQL table tippmentes and shows
 * one result row per workbook in a borderless dialog. After the form loads, a one-shot timer calls
 * feldolgoz, which runs the whole import on the UI thread. For each file it starts Excel, reads
 * the two team names and the match date, and translates the names through csapatnevek2. It then
 * inserts or updates one tippmentes record per mapped sheet row and adds a success or failure row
 * to dataGridView1. When every file is done, the Ok button appears and closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Globalization;

namespace tippcalc
{
    public partial class excelimport : Form
    {
        /// <summary>
        /// Owning form, used here only to supply myConnectionString for the database connection.
        /// </summary>
        Form1 fm;
        /// <summary>
        /// Full paths of the workbooks to import, processed in array order; each one becomes one
        /// grid row.
        /// </summary>
        string[] path;
        /// <summary>
        /// Only stores the arguments; no work starts until the Load event arms the timer.
        /// </summary>
        public excelimport(Form1 fm, string[] path)
        {
            InitializeComponent();
            this.path = path;
            this.fm = fm;
        }
        /// <summary>
        /// Processes every path in turn on the calling (UI) thread and updates the progress bar and
        /// grid as it goes; it returns only after the last file, then reveals the Ok button.
        /// </summary>
        void feldolgoz()
        {
            
            // A single connection is opened once and shared by every lookup, insert and update for
            // all files.
            using (var con = new MySqlConnection(fm.myConnectionString))
            {
                con.Open();
                progressBar1.Minimum = 0;
                // The bar's value is set to the loop index, so the maximum is count minus one;
                // with 4 files the maximum is 3 and the values run 0, 1, 2, 3, filling the bar on
                // the last file.
                progressBar1.Maximum = path.GetLength(0) - 1;
                for (int i = 0; i < path.GetLength(0); i++)
                {
                    // A separate Excel instance is started for each file and quit at the end of
                    // that iteration.
                    Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
                    try
                    {
                        // Suppresses Excel's prompt dialogs, which would otherwise block this
                        // unattended loop.
                        excelApp.DisplayAlerts = false;
                        object miss = System.Reflection.Missing.Value;
                        // Only the file name is passed; every other Open argument is left missing,
                        // so Excel uses its defaults.
                        Microsoft.Office.Interop.Excel.Workbook excelWorkbook = excelApp.Workbooks.Open(path[i], Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, miss, miss);
                        // sikeres picks the icon and hiba the message for the grid row; only a bad
                        // team name or an exception in the try below sets sikeres to 0, and a
                        // failing individual sheet row never does.
                        int sikeres = 1;
                        string hiba = "";
                        try
                        {
                            // Interop collections are 1-based, so this is the second sheet; cells
                            // A1 and A2 hold the two team names, and an empty cell gives a null
                            // Value whose ToString throws into the catch below.
                            Microsoft.Office.Interop.Excel.Worksheet excelWorksheet = excelWorkbook.Worksheets[2];
                            String csapat1 = (excelWorksheet.Cells[1, "A"] as Microsoft.Office.Interop.Excel.Range).Value.ToString();
                            String csapat2 = (excelWorksheet.Cells[2, "A"] as Microsoft.Office.Interop.Excel.Range).Value.ToString();
                            // Translates the name from the betfair column to the oddsportal
                            // column. When no row matches, ExecuteScalar returns null, so ToString
                            // throws and the name becomes "", which the checks below treat as an
                            // unknown team.
                            string sql = "SELECT oddsportal FROM csapatnevek2 WHERE  betfair = @betfair LIMIT 1";
                            using (var cmd = new MySqlCommand(sql, con))
                            {
                                cmd.Parameters.AddWithValue("@betfair", csapat1);
                                try
                                {
                                    csapat1 = cmd.ExecuteScalar().ToString();
                                }
                                catch { csapat1 = ""; }
                            }
                            sql = "SELECT oddsportal FROM csapatnevek2 WHERE betfair = @betfair LIMIT 1";
                            using (var cmd = new MySqlCommand(sql, con))
                            {
                                cmd.Parameters.AddWithValue("@betfair", csapat2);
                                try
                                {
                                    csapat2 = cmd.ExecuteScalar().ToString();
                                }
                                catch { csapat2 = ""; }
                            }
                            // The match date comes from the file name: it is the text before the
                            // first space, with one trailing dot removed. If the name has no
                            // space, the whole name including its extension is parsed and fails.
                            string datumtemp = System.IO.Path.GetFileName(path[i]).Split(' ')[0];
                            if (datumtemp.Substring(datumtemp.Length - 1) == ".")
                                datumtemp = datumtemp.Substring(0, datumtemp.Length - 1);
                            // ParseExact throws FormatException on any other shape, which lands in
                            // the catch below, so the file is marked failed with the message and
                            // stack trace.
                            DateTime datum = DateTime.ParseExact(datumtemp, "yyyy.MM.dd", CultureInfo.InvariantCulture); ;
                            // The first team is checked first, so when both names are unknown only
                            // the first is reported.
                            if (csapat1 == "")
                            {
                                sikeres = 0;
                                // The cell is read again because the lookup has already
                                // overwritten csapat1.
                                hiba = "Hibás csapanév: " + (excelWorksheet.Cells[1, "A"] as Microsoft.Office.Interop.Excel.Range).Value.ToString();
                            }
                            else if (csapat2 == "")
                            {
                                sikeres = 0;
                                hiba = "Hibás csapanév: " + (excelWorksheet.Cells[2, "A"] as Microsoft.Office.Interop.Excel.Range).Value.ToString();
                            }
                            else
                            {
                                // Scans sheet rows 1 to 99. The switch maps only the listed row
                                // numbers to a bet type code, and every other row keeps an empty
                                // type and is never written.
                                for (int j = 1; j < 100; j++)
                                {
                                    String sor_tipus = "";
                                    switch (j)
                                    {
                                        case 6: sor_tipus = "FTH"; break; //Full time home
                                        case 7: sor_tipus = "FTA"; break; //Full time away
                                        case 8: sor_tipus = "FTD"; break; //Full time draw
                                        case 15: sor_tipus = "HTH"; break; //Half time home
                                        case 16: sor_tipus = "HTA"; break; //Half time away
                                        case 17: sor_tipus = "HTD"; break; //Half time draw
                                        case 11: sor_tipus = "DNBH"; break; //Draw no bet home
                                        case 12: sor_tipus = "DNBA"; break; //Draw no bet away
                                        case 28: sor_tipus = "BTSY"; break; //Both Teams To Score yes
                                        case 29: sor_tipus = "BTSN"; break; //Both Teams To Score no
                                        case 33: sor_tipus = "U15"; break; //Under 1.5
                                        case 34: sor_tipus = "U25"; break; //Under 2.5
                                        case 35: sor_tipus = "U35"; break; //Under 3.5
                                        case 36: sor_tipus = "U45"; break; //Under 4.5
                                        case 37: sor_tipus = "U55"; break; //Under 5.5
                                        case 38: sor_tipus = "U65"; break; //Under 6.5
                                        case 40: sor_tipus = "HTU15"; break; //Half time under 1.5
                                        case 41: sor_tipus = "HTO15"; break; //Half time over 1.5
                                        case 24: sor_tipus = "WBHH"; break; //Win both halves home
                                        case 25: sor_tipus = "WBHA"; break; //Win both halves away
                                        case 56: sor_tipus = "FT00"; break; //Correct Score 0 - 0
                                        case 57: sor_tipus = "FT01"; break; //Correct Score 0 - 1
                                        case 58: sor_tipus = "FT02"; break; //Correct Score 0 - 2
                                        case 59: sor_tipus = "FT03"; break; //Correct Score 0 - 3
                                        case 60: sor_tipus = "FT10"; break; //Correct Score 1 - 0
                                        case 61: sor_tipus = "FT11"; break; //Correct Score 1 - 1
                                        case 62: sor_tipus = "FT12"; break; //Correct Score 1 - 2
                                        case 63: sor_tipus = "FT13"; break; //Correct Score 1 - 3
                                        case 64: sor_tipus = "FT20"; break; //Correct Score 2 - 0
                                        case 65: sor_tipus = "FT21"; break; //Correct Score 2 - 1
                                        case 66: sor_tipus = "FT22"; break; //Correct Score 2 - 2
                                        case 67: sor_tipus = "FT23"; break; //Correct Score 2 - 3
                                        case 68: sor_tipus = "FT30"; break; //Correct Score 3 - 0
                                        case 69: sor_tipus = "FT31"; break; //Correct Score 3 - 1
                                        case 70: sor_tipus = "FT32"; break; //Correct Score 3 - 2
                                        case 71: sor_tipus = "FT33"; break; //Correct Score 3 - 3
                                    }
                                    // Reset for each row, so an empty cell never inherits the
                                    // previous row's value.
                                    string oddsjo = "";
                                    string javaslatszoveg = "";
                                    string javaslat2szoveg = "";
                                    string calcodds2szoveg = "";
                                    string calcoddsszoveg = "";

                                    // This try covers the whole row: any exception, such as
                                    // unparseable odds or a failing SQL command, drops only this
                                    // row and leaves the file marked successful.
                                    try
                                    {
                                        // Columns used: P holds the odds, Q and S the two
                                        // suggestions, O the value stored as calcodds2 and H the
                                        // value stored as calcodds; a cell is read only when its
                                        // Value is not null.
                                        if ((excelWorksheet.Cells[j, "P"] as Microsoft.Office.Interop.Excel.Range).Value != null)
                                        {
                                            oddsjo = (excelWorksheet.Cells[j, "P"] as Microsoft.Office.Interop.Excel.Range).Value.ToString();
                                        }
                                        if ((excelWorksheet.Cells[j, "Q"] as Microsoft.Office.Interop.Excel.Range).Value != null)
                                        {
                                            javaslatszoveg = (excelWorksheet.Cells[j, "Q"] as Microsoft.Office.Interop.Excel.Range).Value.ToString();
                                        }
                                        if ((excelWorksheet.Cells[j, "S"] as Microsoft.Office.Interop.Excel.Range).Value != null)
                                        {
                                            javaslat2szoveg = (excelWorksheet.Cells[j, "S"] as Microsoft.Office.Interop.Excel.Range).Value.ToString();
                                        }
                                        if ((excelWorksheet.Cells[j, "O"] as Microsoft.Office.Interop.Excel.Range).Value != null)
                                        {
                                            calcodds2szoveg = (excelWorksheet.Cells[j, "O"] as Microsoft.Office.Interop.Excel.Range).Value.ToString();
                                        }
                                        if ((excelWorksheet.Cells[j, "H"] as Microsoft.Office.Interop.Excel.Range).Value != null)
                                        {
                                            calcoddsszoveg = (excelWorksheet.Cells[j, "H"] as Microsoft.Office.Interop.Excel.Range).Value.ToString();
                                        }
                                        // A row with no odds in column P is skipped entirely.
                                        if (oddsjo != "")
                                        {
                                            string javaslat = "";
                                            string javaslat2 = "";
                                            // "Lay" or "L" becomes "L" and "Back" or "B" becomes
                                            // "B"; any other text, including an empty cell, is
                                            // stored as an empty suggestion.
                                            if (javaslatszoveg == "Lay" || javaslatszoveg == "L")
                                                javaslat = "L";
                                            else if (javaslatszoveg == "Back" || javaslatszoveg == "B")
                                                javaslat = "B";

                                            if (javaslat2szoveg == "Lay" || javaslat2szoveg == "L")
                                                javaslat2 = "L";
                                            else if (javaslat2szoveg == "Back" || javaslat2szoveg == "B")
                                                javaslat2 = "B";

                                            double odd = Convert.ToDouble(oddsjo);
                                            double calcodds2 = 0;
                                            try { calcodds2 = Convert.ToDouble(calcodds2szoveg); }
                                            catch { }
                                            double calcodds = 0;
                                            try { calcodds = Convert.ToDouble(calcoddsszoveg); }
                                            catch { }
                                            // A record is written only for positive odds on a row
                                            // that has a bet type code.
                                            if (odd > 0 && sor_tipus != "")
                                            {
                                                if (sor_tipus != "")
                                                {
                                                    // An id of 0 means no existing record; because
                                                    // errors in the lookup are swallowed, a failing
                                                    // lookup also leaves 0 and leads to an insert.
                                                    int id = 0;
                                                    try
                                                    {
                                                        // A record is identified by both teams, the date and
                                                        // the bet type, so each type is stored at most once
                                                        // per match and date through this path.
                                                        sql = "SELECT tippmentesid FROM tippmentes WHERE team1 = @team1 AND team2 = @team2 AND datum = @datum AND tipus = @tipus";
                                                        using (var cmd = new MySqlCommand(sql, con))
                                                        {
                                                            cmd.Parameters.AddWithValue("@team1", csapat1);
                                                            cmd.Parameters.AddWithValue("@team2", csapat2);
                                                            cmd.Parameters.AddWithValue("@datum", datum);
                                                            cmd.Parameters.AddWithValue("@tipus", sor_tipus);
                                                            using (MySqlDataReader rdr = cmd.ExecuteReader())
                                                            {
                                                                if (rdr.HasRows)
                                                                {
                                                                    rdr.Read();
                                                                    id = Convert.ToInt32(rdr["tippmentesid"]);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch { }
                                                    // This is an upsert: insert when no matching record
                                                    // was found, otherwise overwrite the stored values
                                                    // with the sheet's values.
                                                    if (id == 0)
                                                    {
                                                        sql = "INSERT INTO tippmentes (team1, team2, datum, tipus, odds, calcodds, calcodds2, javaslat, javaslat2) " +
                                                            "VALUES (@team1, @team2, @datum, @tipus, @odds, @calcodds, @calcodds2, @javaslat, @javlat)";
                                                        using (var cmd = new MySqlCommand(sql, con))
                                                        {
                                                            cmd.Parameters.AddWithValue("@team1", csapat1);
                                                            cmd.Parameters.AddWithValue("@team2", csapat2);
                                                            cmd.Parameters.AddWithValue("@datum", datum);
                                                            cmd.Parameters.AddWithValue("@tipus", sor_tipus);
                                                            cmd.Parameters.AddWithValue("@odds", odd);
                                                            cmd.Parameters.AddWithValue("@calcodds", calcodds);
                                                            cmd.Parameters.AddWithValue("@calcodds2", calcodds2);
                                                            cmd.Parameters.AddWithValue("@javaslat", javaslat);
                                                            cmd.Parameters.AddWithValue("@javlat", javaslat2);
                                                            cmd.ExecuteNonQuery();
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Besides the sheet values, the update also sets
                                                        // auto to 0 on the existing record.
                                                        sql = "UPDATE tippmentes SET auto=0, calcodds=@calcodds, calcodds2=@calcodds2, odds = @odds, javaslat = @javaslat, javaslat2 = @javlat WHERE team1 = @team1 AND team2 = @team2 AND datum = @datum and tipus = @tipus";
                                                        using (var cmd = new MySqlCommand(sql, con))
                                                        {
                                                            cmd.Parameters.AddWithValue("@team1", csapat1);
                                                            cmd.Parameters.AddWithValue("@team2", csapat2);
                                                            cmd.Parameters.AddWithValue("@datum", datum);
                                                            cmd.Parameters.AddWithValue("@tipus", sor_tipus);
                                                            cmd.Parameters.AddWithValue("@odds", odd);
                                                            cmd.Parameters.AddWithValue("@calcodds2", calcodds2);
                                                            cmd.Parameters.AddWithValue("@calcodds", calcodds);
                                                            cmd.Parameters.AddWithValue("@javaslat", javaslat);
                                                            cmd.Parameters.AddWithValue("@javlat", javaslat2);
                                                            cmd.ExecuteNonQuery();
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception) { }
                                }
                            }

                        }
                        catch (Exception e)
                        {
                            hiba = e.Message + e.StackTrace;
                            sikeres = 0;
                        }
                        // Closes the workbook without saving; this runs after both the success
                        // path and the inner catch, but not when Open itself failed.
                        excelWorkbook.Close(0, Type.Missing, Type.Missing);
                        // The grid row shows the path, the error text (empty on success) and the
                        // jo or nemjo image resource.
                        if (sikeres == 1)
                        {
                            dataGridView1.Rows.Add(new Object[] { path[i], hiba, Properties.Resources.jo });
                        }
                        else
                        {
                            dataGridView1.Rows.Add(new Object[] { path[i], hiba, Properties.Resources.nemjo });
                        }
                        // The form's message loop does not run while this method works, so the bar
                        // and the grid are refreshed explicitly for each file to show progress.
                        progressBar1.Value = i;
                        progressBar1.Refresh();
                        dataGridView1.Refresh();
                        // Pauses 200 ms after each file, blocking the UI thread during that time.
                        System.Threading.Thread.Sleep(200);
                    }
                    catch (Exception e)
                    {
                        // Reached when starting or opening the workbook fails, or when an
                        // exception escapes the inner handling; the file gets a failure row with
                        // the exception message.
                        dataGridView1.Rows.Add(new Object[] { path[i], e.Message, Properties.Resources.nemjo });
                        progressBar1.Value = i;
                        excelApp.Quit();
                    }
                    excelApp.Quit();
                }
            }

            // Showing the button after the last file is the only way to close the dialog, since it
            // has no border or control box.
            ok.Visible = true;

        }



        /// <summary>
        /// The import is not started here; the timer defers it until after loading, so the dialog
        /// is shown first.
        /// </summary>
        private void excelimport_Load(object sender, EventArgs e)
        {
            timer1.Start();
        }

        /// <summary>
        /// The timer is stopped before the import so that feldolgoz runs exactly once, about one
        /// second after loading, which is the timer interval set in the designer.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Stop();
            feldolgoz();
        }

       
        /// <summary>
        /// The form has no border, so a 3-pixel black frame is drawn around its display area on
        /// every repaint.
        /// </summary>
        private void excelimport_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.Black, 3))
                e.Graphics.DrawRectangle(pen, this.DisplayRectangle);
        }

        /// <summary>
        /// The Ok button becomes visible only after feldolgoz finishes, so the dialog can be closed
        /// only once the import is complete.
        /// </summary>
        private void ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
