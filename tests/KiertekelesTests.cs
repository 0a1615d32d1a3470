using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace tippcalc.Tests
{
    /// <summary>
    /// Ellenőrzés (Form3) and Piroslap (Form4), which turn the stored history into tips.
    /// </summary>
    public class KiertekelesTests
    {
        static string[] Sorok(Form ablak)
        {
            DataGridView racs = Seged.Mezo<DataGridView>(ablak, "dataGridView1");
            return racs.Rows.Cast<DataGridViewRow>().Select(s => string.Join("|", s.Cells.Cast<DataGridViewCell>().Select(c => c.Value))).ToArray();
        }

        [Fact]
        public void EllenorzesPricesTheHistoryAgainstTheExchangeAndSavesEachMarket()
        {
            // Real Madrid-Sevilla's meetings are also the league games of both.
            Seged.Adatbazis(BetfairTests.Elozmenyek + "INSERT INTO linkek (blinkekid, b_id, linknev) VALUES (2, 2, 'La Liga');");
            Form1 form = Seged.Indit();
            form.dataGridView1.CurrentCell = form.dataGridView1.Rows[1].Cells[1];
            string[] sorok = null;
            Seged.Modalis = ablak =>
            {
                sorok = Sorok(ablak);
                Seged.Mezo<ToolStripMenuItem>(ablak, "mentésToolStripMenuItem").PerformClick();
                Seged.Mezo<ToolStripMenuItem>(ablak, "mentésToolStripMenuItem").PerformClick();
                ablak.Close();
            };

            Seged.Menu(form, "ellenőrzésToolStripMenuItem").PerformClick();

            // Arsenal won 8 of its 25 home games and Chelsea lost 2 of its 6 away games.
            Assert.StartsWith("Arsenal|8|2|", sorok[1]);
            Assert.Equal(new[] { "2,1", "3,6", "3,4", "2,9", "4,2", "2,2" }, new[] { 1, 2, 3, 6, 7, 8 }.Select(i => sorok[i].Split('|')[13]));
            Assert.Equal("Back", sorok[2].Split('|')[16]);
            string[] nyer = sorok[System.Array.FindIndex(sorok, s => s.StartsWith("Win Both Halves")) + 1].Split('|');
            Assert.Equal("Arsenal 5,5", nyer[0] + " " + nyer[13]);
            Assert.Equal(36L, Seged.Sorok("SELECT COUNT(*) FROM tippmentes WHERE team1 = 'Arsenal' AND team2 = 'Chelsea' AND datum = '2030-05-01' AND auto = 0").Single()[0]);
            Assert.Equal(new[] { "FT00 12 L", "FTA 3,6 B", "FTH 2,1 " },
                Seged.Sorok("SELECT tipus, odds, javaslat2 FROM tippmentes WHERE tipus IN ('FTH', 'FTA', 'FT00') ORDER BY tipus").Select(s => string.Join(" ", s)));

            // Real Madrid-Sevilla has only match odds, and no market without a price is flagged, such
            // as the first half's over 1.5 goals, which all six games had.
            form.dataGridView1.CurrentCell = form.dataGridView1.Rows[2].Cells[1];
            Seged.Modalis = ablak =>
            {
                sorok = Sorok(ablak);
                ablak.Close();
            };
            Seged.Menu(form, "ellenőrzésToolStripMenuItem").PerformClick();
            Assert.All(sorok.Where(s => s.Split('|')[13] == "0"), s => Assert.Equal("", s.Split('|')[16]));
            form.Close();
        }

        // Arsenal-Chelsea on 1 June 2026 has a full history: 6 meetings, 25 home games of Arsenal
        // and 25 away games of Chelsea in the league, seasons without a gap. Liverpool-Tottenham
        // has none. A match without a bookmaker (no preferred one) or tipped by hand is left out.
        const string Meccsek =
            "INSERT INTO eredmenyek2 (eredmenyid, blinkek_id, team1, team2, datum, vege1, vege2, felido1, felido2, fontos, bajnokiev, odds1, odds2, odds3, htodds1, htodds2, htodds3, bookmaker) VALUES "
            + "(100, 1, 'Arsenal', 'Chelsea', '2026-06-01 15:00', 1, 0, 0, 0, 1, 2025, 2.0, 3.4, 3.5, 2.8, 2.1, 4.0, 'Pinnacle'),"
            + "(101, 1, 'Liverpool', 'Tottenham', '2026-06-02 15:00', 2, 2, 1, 1, 1, 2025, 1.8, 4.0, 4.2, 2.5, 2.2, 5.0, 'bet365'),"
            + "(102, 1, 'Everton', 'Fulham', '2026-06-03 15:00', 0, 0, 0, 0, 1, 2025, -1, -1, -1, NULL, NULL, NULL, NULL),"
            + "(103, 1, 'Fulham', 'Everton', '2026-06-04 15:00', 0, 1, 0, 0, 1, 2025, 2.5, 3.1, 2.9, NULL, NULL, NULL, 'Pinnacle');"
            + "INSERT INTO tippmentes (eredmeny_id, team1, team2, datum, tipus, odds) VALUES (103, 'Fulham', 'Everton', '2026-06-04', 'FTH', 2.5);"
            + "INSERT INTO eredmenyek2 (blinkek_id, team1, team2, datum, vege1, vege2, felido1, felido2, fontos, bajnokiev) "
            + "SELECT 1, 'Arsenal', 'Chelsea', MAKEDATE(2019 + seq, 10), seq MOD 3, 1, 0, 0, 1, 2018 + seq FROM seq_1_to_6 UNION ALL "
            + "SELECT 1, 'Arsenal', CONCAT('Team', seq), ADDDATE('2026-05-25', INTERVAL -seq WEEK), 2, 0, 1, 0, 1, 2025 FROM seq_1_to_19 UNION ALL "
            + "SELECT 1, CONCAT('Team', seq), 'Chelsea', ADDDATE('2026-05-26', INTERVAL -seq WEEK), 1, 1, 0, 0, 1, 2025 FROM seq_1_to_19;";

        // Liverpool-Everton with odds, whose one meeting before has no half-time score.
        const string FelidoNelkul = "INSERT INTO eredmenyek2 (eredmenyid, blinkek_id, team1, team2, datum, vege1, vege2, fontos, bajnokiev, odds1, odds2, odds3, bookmaker) VALUES "
            + "(200, 1, 'Liverpool', 'Everton', '2026-06-05 15:00', 1, 0, 1, 2025, 1.5, 4.0, 6.0, 'Pinnacle'), (201, 1, 'Liverpool', 'Everton', '2025-06-05 15:00', 1, 0, 1, 2024, NULL, NULL, NULL, NULL);";

        static Form4 Piroslap(string sql)
        {
            Seged.Adatbazis(Meccsek + sql);
            Form1 form = Seged.Indit();
            Seged.Menu(form, "piroslapToolStripMenuItem").PerformClick();
            return Application.OpenForms.OfType<Form4>().Single();
        }

        static string[] Tippek()
        {
            return Seged.Sorok("SELECT eredmeny_id, tipus, odds, zold, kesz, javaslat, javaslat2 FROM tippmentes3 ORDER BY eredmeny_id, tipus").Select(s => string.Join(" ", s)).ToArray();
        }

        [Fact]
        public void PiroslapTipsEachMatchWithOddsAndMarksOnlyAFullHistoryGreen()
        {
            Form4 piroslap = Piroslap("");

            Seged.Mezo<Button>(piroslap, "button1").PerformClick();

            string[] tippek = Tippek();
            Assert.Equal(new[] { "100 FTA 3,5 1 0", "100 FTD 3,4 1 0", "100 FTH 2 1 0", "100 HTA 4 1 0", "100 HTD 2,1 1 0", "100 HTH 2,8 1 0" },
                tippek.Take(6).Select(t => string.Join(" ", t.Split(' ').Take(5))));
            Assert.Equal(new[] { "101 FTA 4,2 0 0  ", "101 FTD 4 0 0  ", "101 FTH 1,8 0 0  ", "101 HTA 5 0 0  ", "101 HTD 2,2 0 0  ", "101 HTH 2,5 0 0  " }, tippek.Skip(6));
            Assert.NotNull(Seged.Sorok("SELECT calcodds2 FROM tippmentes3 WHERE eredmeny_id = 100 AND tipus = 'FTH'").Single()[0]);

            // A history row without a half-time score stops the run, and the error is shown.
            Seged.Sorok(FelidoNelkul);
            Seged.Mezo<Button>(piroslap, "button1").PerformClick();
            Assert.Contains("DBNull", Seged.Uzenetek.Single());
            piroslap.Close();
        }

        [Fact]
        public void PiroslapRecheckClosesTheGreenTipsAndTakesThinHistoriesOut()
        {
            Form4 piroslap = Piroslap("INSERT INTO tippmentes3 (eredmeny_id, team1, team2, datum, tipus, odds, javaslat, javaslat2, zold) VALUES "
                + "(100, 'Arsenal', 'Chelsea', '2026-06-01 15:00', 'FTH', 2.0, 'B', 'B', 1), (101, 'Liverpool', 'Tottenham', '2026-06-02 15:00', 'FTH', 1.8, 'L', 'L', 1);");

            Seged.Mezo<Button>(piroslap, "button2").PerformClick();

            Assert.Equal(new[] { "100 FTH 2 1 1 B B", "101 FTH 1,8 0 1  " }, Tippek());

            // A history row without a half-time score stops the run: the error is shown before the count.
            Seged.Uzenetek.Clear();
            Seged.Sorok(FelidoNelkul + "INSERT INTO tippmentes3 (eredmeny_id, team1, team2, datum, tipus, odds, zold) VALUES (200, 'Liverpool', 'Everton', '2026-06-05 15:00', 'FTH', 1.5, 1);");
            Seged.Mezo<Button>(piroslap, "button2").PerformClick();
            Assert.Equal(2, Seged.Uzenetek.Count);
            Assert.Contains("DBNull", Seged.Uzenetek[0]);
            piroslap.Close();
        }
    }
}
