/*
 * Flags upcoming matches that have enough stored history and shows the history of the selected
 * match, reading the MySQL database at myConnectionString. megjocheck works through a list of
 * matches in batches of up to ten. For each batch it sends one parameterized query that maps
 * oddsportal team names to betfair names through csapatnevek2, then marks matching dataGridView1
 * rows. The selection handler does its work only for rows whose apitipus is "2". It resolves each
 * team's oddsportal name from csapatnevek2, from existing results or by asking the user, and saves
 * that name back. It then fills dataGridView2 with three result blocks separated by blank rows.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Diagnostics;
using MySql.Data.MySqlClient;
using OpenQA.Selenium;
using OpenQA.Selenium.Firefox;
using tippcalc.Properties;

namespace tippcalc
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Consumes the list: each batch is removed from the front after it is queried, so the list
        /// ends empty unless an exception stops the loop. Each entry's sorszam is used as a row
        /// index into dataGridView1.
        /// </summary>
        public void megjocheck(List<megjok> megjok)
        {
            // Declared outside the try so the catch can show the query text that was being built
            // or run when the failure happened.
            string sql = "";
            try
            {
                using (MySqlConnection connection = new MySqlConnection(myConnectionString))
                {
                    connection.Open();
                    int count = 1;
                    // count starts at 1 only so the loop is entered; afterwards it holds the size
                    // of the batch just processed. Example: 23 entries give batches of 10, 10 and
                    // 3, after which the list is empty and the loop stops.
                    while (count != 0 && megjok.Count > 0)
                    {
                        count = 0;
                        if (megjok.Count == 0) return;
                        // The two IFNULL joins replace a stored oddsportal name with its betfair
                        // name when a mapping exists, so stored results are compared and grouped
                        // under the betfair names carried by the megjok entries.
                        sql = "SELECT COUNT(*) as darab, IFNULL(csnv3.betfair, team1) as team11, IFNULL(csnv4.betfair, team2) as team22  " +
                        "FROM eredmenyek2  " +
                        "LEFT JOIN csapatnevek2 csnv3 ON team1 = csnv3.oddsportal AND csnv3.betfair is not null   " +
                        "LEFT JOIN csapatnevek2 csnv4 ON team2 = csnv4.oddsportal AND csnv4.betfair is not null  " +
                        "WHERE (";
                        // Adds one pair condition per entry, suffixed with the entry's index.
                        // Earlier batches have already been removed, so the current batch always
                        // starts at index 0 and the suffixes run from 0 to count-1.
                        for (int j = 0; j < megjok.Count && count < 10; j++)
                        {
                            if (j > 0)
                                sql += " OR ";
                            sql += " (IFNULL(csnv3.betfair, team1)=@team1_" + j + " AND IFNULL(csnv4.betfair, team2)=@team2_" + j + ") ";
                            count++;
                        }
                        // Only results newer than eleven years are counted, and grouping by the
                        // mapped pair yields one darab value per team pairing.
                        sql += ") AND  eredmenyek2.datum > ADDDATE(NOW(), INTERVAL -11 YEAR) GROUP BY IFNULL(csnv3.betfair, team1), IFNULL(csnv4.betfair, team2) ";
                        if (count == 0) return;
                        using (MySqlCommand command = new MySqlCommand(sql, connection))
                        {

                            // Binds the same first entries that received placeholders above; j and
                            // ind advance together, so the cap of ten matches the cap used while
                            // building the SQL.
                            for (int j = 0, ind = 0; j < megjok.Count && ind < 10; j++)
                            {
                                command.Parameters.AddWithValue("team1_" + j, megjok[j].team1);
                                command.Parameters.AddWithValue("team2_" + j, megjok[j].team2);
                                ind++;
                            }

                            using (MySqlDataReader reader = command.ExecuteReader())
                            {

                                while (reader.Read())
                                {
                                    // The query does not say which entry produced a group, so
                                    // every returned group is checked against every entry in the
                                    // batch; duplicate entries with the same pair are all marked.
                                    for (int k = 0; k < count; k++)
                                    {
                                        // Only rows whose apitipus cell is "2" can be marked, and
                                        // team names must match the mapped names exactly as
                                        // strings.
                                        if (megjok[k].team1 == reader["team11"].ToString() && megjok[k].team2 == reader["team22"].ToString() && dataGridView1.Rows[megjok[k].sorszam].Cells["apitipus"].Value.ToString() == "2")
                                        {
                                            // A pairing needs at least six stored results: darab 5
                                            // leaves the cell unchanged, while darab 6 sets the
                                            // icon.
                                            if (Convert.ToInt32(reader["darab"]) >= 6)
                                            {
                                                // Invoke runs the cell update on the UI thread and
                                                // waits for it to finish, so k still refers to the
                                                // current entry when the lambda runs.
                                                this.Invoke(new Action(() =>
                                                {
                                                    this.dataGridView1.Rows[megjok[k].sorszam].Cells["joe"].Value = Resources.jo;
                                                }));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Removing index 0 count times drops exactly the batch just queried, so
                        // the next pass's indices 0 to 9 are the next unprocessed entries.
                        for (int j = 0; j < count; j++)
                        {
                            megjok.RemoveAt(0);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the whole check, and the entries not yet processed stay in the
                // list. The message includes the stack trace and the SQL text.
                MessageBox.Show(ex.Message + ex.StackTrace + sql);
            }
        }

        /// <summary>
        /// Shows the two team menus only while a row is selected. For rows whose apitipus is not
        /// "2", dataGridView2 is not touched and keeps its previous contents.
        /// </summary>
        private void dataGridView1_SelectionChanged(Object sender, EventArgs e)
        {

            if (dataGridView1.SelectedRows.Count == 0)
            {
                team1menu.Visible = false;
                team2menu.Visible = false;
            }
            else
            {
                team1menu.Visible = true;
                team2menu.Visible = true;
                if (dataGridView1.SelectedRows[0].Cells["apitipus"].Value.ToString() == "2")
                {
                    try
                    {
                        // Cleared before any lookup so that a later failure leaves the grid empty
                        // instead of showing the previous match's history.
                        dataGridView2.Rows.Clear();
                        using (MySqlConnection connection = new MySqlConnection(myConnectionString))
                        {
                            connection.Open();
                            string team1adat = "";
                            string team2adat = "";
                            int id1 = -1;
                            int id2 = -1;
                            // Looks up the mapping row for the first team's betfair name and reads
                            // only the first row. If there is none, id1 stays -1, which later
                            // chooses INSERT instead of UPDATE.
                            String sql = "SELECT id, IFNULL(oddsportal, '') as oddsportal  FROM csapatnevek2 WHERE betfair=@betfair";
                            using (MySqlCommand command = new MySqlCommand(sql, connection))
                            {
                                command.Parameters.AddWithValue("@betfair", dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString());
                                using (MySqlDataReader reader = command.ExecuteReader())
                                {

                                    if (reader.HasRows)
                                    {
                                        reader.Read();
                                        id1 = Convert.ToInt32(reader["id"]);
                                        team1adat = reader["oddsportal"].ToString();
                                    }

                                }
                            }
                            this.team1menu.Text = dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString();
                            this.team2menu.Text = dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString();

                            // An empty value covers two cases: no mapping row at all, and a row
                            // whose oddsportal is NULL, which IFNULL turns into ''.
                            if (team1adat == "")
                            {
                                sql = "SELECT COUNT(*) FROM eredmenyek2  WHERE  team1=@betfair";
                                int d = 0;
                                using (MySqlCommand command = new MySqlCommand(sql, connection))
                                {
                                    command.Parameters.AddWithValue("@betfair", dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString());
                                    d = Convert.ToInt32(command.ExecuteScalar());
                                }

                                // If stored results already use the betfair name as team1, that
                                // name is used unchanged; otherwise the user is asked, with the
                                // betfair name prefilled, and the entered text is taken as it is.
                                if (d > 0)
                                {
                                    team1adat = dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString();
                                }
                                else
                                {
                                    String message = "Adja meg a " + dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString() + " Oddsportalos nevét!";
                                    team1adat = Microsoft.VisualBasic.Interaction.InputBox(message, "Figyelem", dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString(), 100, 100);
                                }
                                // Writes the resolved name back so the next selection finds it
                                // directly: it adds a new mapping row when none existed, or fills
                                // in the existing row's empty oddsportal.
                                if (id1 == -1)
                                {
                                    sql = "INSERT INTO  csapatnevek2 (betfair, oddsportal) VALUES (@betfair, @oddsportal)";
                                    using (MySqlCommand command = new MySqlCommand(sql, connection))
                                    {
                                        command.Parameters.AddWithValue("@oddsportal", team1adat);
                                        command.Parameters.AddWithValue("@betfair", dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString());
                                        command.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    sql = "UPDATE csapatnevek2 SET oddsportal=@oddsportal WHERE id=@id";
                                    using (MySqlCommand command = new MySqlCommand(sql, connection))
                                    {
                                        command.Parameters.AddWithValue("@id", id1);
                                        command.Parameters.AddWithValue("@oddsportal", team1adat);
                                        command.ExecuteNonQuery();
                                    }
                                }

                            }

                            // Repeats the resolution for the second team, using its own id2 and
                            // team2adat.
                            sql = "SELECT id, IFNULL(oddsportal, '') as oddsportal  FROM csapatnevek2 WHERE betfair=@betfair";
                            using (MySqlCommand command = new MySqlCommand(sql, connection))
                            {
                                command.Parameters.AddWithValue("@betfair", dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString());
                                using (MySqlDataReader reader = command.ExecuteReader())
                                {

                                    if (reader.HasRows)
                                    {
                                        reader.Read();
                                        id2 = Convert.ToInt32(reader["id"]);
                                        team2adat = reader["oddsportal"].ToString();
                                    }

                                }
                            }

                            if (team2adat == "")
                            {
                                // The existence check looks for the second team's name in the
                                // team1 column of eredmenyek2.
                                sql = "SELECT COUNT(*) FROM eredmenyek2  WHERE  team1=@betfair";
                                int d = 0;
                                using (MySqlCommand command = new MySqlCommand(sql, connection))
                                {
                                    command.Parameters.AddWithValue("@betfair", dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString());
                                    d = Convert.ToInt32(command.ExecuteScalar());
                                }
                                if (d > 0)
                                {
                                    team2adat = dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString();
                                }
                                else
                                {
                                    String message = "Adja meg a " + dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString() + " Oddsportalos nevét!";
                                    team2adat = Microsoft.VisualBasic.Interaction.InputBox(message, "Figyelem", dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString(), 100, 100);
                                }
                                if (id2 == -1)
                                {
                                    sql = "INSERT INTO  csapatnevek2 (betfair, oddsportal) VALUES (@betfair, @oddsportal)";
                                    using (MySqlCommand command = new MySqlCommand(sql, connection))
                                    {
                                        command.Parameters.AddWithValue("@oddsportal", team2adat);
                                        command.Parameters.AddWithValue("@betfair", dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString());
                                        command.ExecuteNonQuery();
                                    }
                                }
                                else
                                {
                                    sql = "UPDATE csapatnevek2 SET oddsportal=@oddsportal WHERE id=@id";
                                    using (MySqlCommand command = new MySqlCommand(sql, connection))
                                    {
                                        command.Parameters.AddWithValue("@id", id2);
                                        command.Parameters.AddWithValue("@oddsportal", team2adat);
                                        command.ExecuteNonQuery();
                                    }
                                }
                            }
                            // First block: every stored result with this exact team1/team2 order
                            // from the last eleven years, limited to rows that have both full-time
                            // scores, newest first, with no row limit.
                            sql = "SELECT * FROM eredmenyek2  JOIN linkek ON blinkekid = blinkek_id  WHERE datum > ADDDATE(NOW(), INTERVAL -11 YEAR) AND vege1 is not null and vege2 is not null AND team1=@team1 AND team2=@team2 ORDER BY datum DESC";
                            using (MySqlCommand command = new MySqlCommand(sql, connection))
                            {
                                command.Parameters.AddWithValue("@team1", team1adat);
                                command.Parameters.AddWithValue("@team2", team2adat);
                                using (MySqlDataReader reader = command.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        // Splitting the date-time text on the first space keeps
                                        // the date part. The score column joins full-time and
                                        // half-time scores, so vege 2:1 and felido 1:0 give "2:1
                                        // (1:0)". The four raw scores and block tag 1 follow.
                                        dataGridView2.Rows.Add(new Object[] { reader["datum"].ToString().Split(new char[] { ' ' })[0], reader["team1"].ToString(), reader["team2"].ToString(), reader["vege1"].ToString() + ":" + reader["vege2"].ToString() + " (" + reader["felido1"].ToString() + ":" + reader["felido2"].ToString() + ")", reader["felido1"].ToString(), reader["felido2"].ToString(), reader["vege1"].ToString(), reader["vege2"].ToString(), 1 });
                                    }
                                }
                            }
                            // A blank row whose tipus cell is 0 separates one block from the next.
                            dataGridView2.Rows.Add();
                            dataGridView2.Rows[dataGridView2.Rows.Count - 1].Cells["tipus"].Value = 0;
                            // Second block: up to 25 of the latest results flagged fontos = 1 in
                            // the selected row's league, matched through bajnoksagok.betfair =
                            // leagueid, where the first team played as team1. These rows are
                            // tagged 2.
                            sql = "SELECT * FROM eredmenyek2 JOIN linkek ON blinkekid = blinkek_id JOIN bajnoksagok ON bid = b_id  WHERE bajnoksagok.betfair = @leagueid AND datum > ADDDATE(NOW(), INTERVAL -11 YEAR) AND vege1 is not null and vege2 is not null AND eredmenyek2.fontos = 1 AND team1=@team1  ORDER BY datum DESC LIMIT 25 ";
                            using (MySqlCommand command = new MySqlCommand(sql, connection))
                            {
                                command.Parameters.AddWithValue("@leagueid", dataGridView1.SelectedRows[0].Cells["leagueid"].Value.ToString());
                                command.Parameters.AddWithValue("@team1", team1adat);
                                command.Parameters.AddWithValue("@team2", team2adat);
                                using (MySqlDataReader reader = command.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        dataGridView2.Rows.Add(new Object[] { reader["datum"].ToString().Split(new char[] { ' ' })[0], reader["team1"].ToString(), reader["team2"].ToString(), reader["vege1"].ToString() + ":" + reader["vege2"].ToString() + " (" + reader["felido1"].ToString() + ":" + reader["felido2"].ToString() + ")", reader["felido1"].ToString(), reader["felido2"].ToString(), reader["vege1"].ToString(), reader["vege2"].ToString(), 2 });
                                    }
                                }
                            }
                            dataGridView2.Rows.Add();
                            dataGridView2.Rows[dataGridView2.Rows.Count - 1].Cells["tipus"].Value = 0;
                            // Third block: the same query for the second team, playing as team2,
                            // with rows tagged 3.
                            sql = "SELECT * FROM eredmenyek2 JOIN linkek ON blinkekid = blinkek_id JOIN bajnoksagok ON bid = b_id WHERE bajnoksagok.betfair = @leagueid AND datum > ADDDATE(NOW(), INTERVAL -11 YEAR) AND vege1 is not null and vege2 is not null AND eredmenyek2.fontos = 1 AND team2=@team2  ORDER BY datum DESC LIMIT 25 ";
                            using (MySqlCommand command = new MySqlCommand(sql, connection))
                            {
                                command.Parameters.AddWithValue("@leagueid", dataGridView1.SelectedRows[0].Cells["leagueid"].Value.ToString());
                                command.Parameters.AddWithValue("@team1", team1adat);
                                command.Parameters.AddWithValue("@team2", team2adat);
                                using (MySqlDataReader reader = command.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        dataGridView2.Rows.Add(new Object[] { reader["datum"].ToString().Split(new char[] { ' ' })[0], reader["team1"].ToString(), reader["team2"].ToString(), reader["vege1"].ToString() + ":" + reader["vege2"].ToString() + " (" + reader["felido1"].ToString() + ":" + reader["felido2"].ToString() + ")", reader["felido1"].ToString(), reader["felido2"].ToString(), reader["vege1"].ToString(), reader["vege2"].ToString(), 3 });
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex) { MessageBox.Show(ex.Message); }
                }
            }
        }

        /// <summary>
        /// Clicks on menuStrip1 items trigger no action here.
        /// </summary>
        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

    }
}
