using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace tippcalc
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// webBrowser1's scripting object in the futbol24 refresh. When the results page
        /// linklist[index] has loaded, the page calls CallServerSideCode, which stores the listed
        /// results in eredmenyek and opens the next page; after the last page the refresh ends.
        /// </summary>
        [ComVisible(true)]
        public class MyScript
        {
            Form1 fm;
            int blinkekid;
            int index;

            public MyScript(int blinkekid, int index)
            {
                fm = (Form1)Application.OpenForms["Form1"];
                this.blinkekid = blinkekid;
                this.index = index;
            }

            public void CallServerSideCode()
            {
                oldalmentes(fm.webBrowser1.DocumentText);
            }

            /// <summary>
            /// Reads the results table (statLR) row by row, its cells the date (dd.MM.yy), the home
            /// team, the score ("2-1") and the away team, and stores each played match under the
            /// league link and season of linklist[index]. A stored match gets the new score.
            /// </summary>
            public void oldalmentes(string oldal)
            {
                try
                {
                    int kezdet = oldal.IndexOf("statLR");
                    if (kezdet != -1)
                    {
                        string tabla = oldal.Substring(kezdet);
                        tabla = tabla.Substring(0, tabla.IndexOf("</table"));
                        string[] sorok = tabla.Split(new string[] { "<tr" }, StringSplitOptions.None);
                        using (MySqlConnection conn = new MySqlConnection(fm.myConnectionString))
                        {
                            conn.Open();
                            for (int s = 1; s < sorok.Length; s++)
                            {
                                string[] cellak = sorok[s].Split(new string[] { "<td" }, StringSplitOptions.None);
                                if (cellak.Length < 5) continue;
                                string[] golok = cellaszoveg(cellak[3]).Split('-');
                                int vege1, vege2;
                                // Postponed and coming matches have no score.
                                if (golok.Length != 2 || !int.TryParse(golok[0].Trim(), out vege1) || !int.TryParse(golok[1].Trim(), out vege2)) continue;
                                DateTime datum = DateTime.ParseExact(cellaszoveg(cellak[1]), new string[] { "dd.MM.yy", "dd.MM.yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                                string sql = "INSERT INTO eredmenyek (blinkek_id, bajnokiev, team1, team2, datum, vege1, vege2) VALUES (@blinkek_id, @bajnokiev, @team1, @team2, @datum, @vege1, @vege2) ON DUPLICATE KEY UPDATE vege1 = @vege1, vege2 = @vege2";
                                using (MySqlCommand cmd = new MySqlCommand(sql, conn))
                                {
                                    cmd.Parameters.AddWithValue("@blinkek_id", blinkekid);
                                    cmd.Parameters.AddWithValue("@bajnokiev", fm.linklist[index].aktev);
                                    cmd.Parameters.AddWithValue("@team1", cellaszoveg(cellak[2]));
                                    cmd.Parameters.AddWithValue("@team2", cellaszoveg(cellak[4]));
                                    cmd.Parameters.AddWithValue("@datum", datum);
                                    cmd.Parameters.AddWithValue("@vege1", vege1);
                                    cmd.Parameters.AddWithValue("@vege2", vege2);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    File.AppendAllText("error.txt", ex.Message + ex.StackTrace + "\r\n");
                }
                if (index + 1 < fm.linklist.Count)
                    fm.frissites(index + 1);
                else
                {
                    fm.megyafrissites = 0;
                    fm.toolStrip1.Visible = false;
                }
            }

            /// <summary>
            /// The text of a table cell: what stands after the last tag before the first closing tag.
            /// </summary>
            static string cellaszoveg(string cella)
            {
                cella = cella.Substring(0, cella.IndexOf("</"));
                return cella.Substring(cella.LastIndexOf('>') + 1).Replace("&amp;", "&").Trim();
            }
        }
    }
}
