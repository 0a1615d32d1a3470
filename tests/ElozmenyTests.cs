/*
 * Kivalaszt seeds the database with BetfairTests.Elozmenyek, starts the form, queues the answers
 * that the name prompts will get, and selects a row of the events grid. The tests then read the
 * history grid's row types, the prompts that were asked, and the names stored in csapatnevek2 and
 * csapatnevvariacok.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace tippcalc.Tests
{
    /// <summary>
    /// Selecting a match, and the names that map the exchange's teams to the results' teams.
    /// </summary>
    public class ElozmenyTests
    {
        static Form1 Kivalaszt(int sor, params string[] valaszok)
        {
            Seged.Adatbazis(BetfairTests.Elozmenyek);
            Form1 form = Seged.Indit();
            // Questions asked during start-up are dropped, so Kerdesek holds only the ones raised
            // by the selection.
            Seged.Kerdesek.Clear();
            foreach (string valasz in valaszok)
                Seged.Valaszok.Enqueue(valasz);
            form.dataGridView1.CurrentCell = form.dataGridView1.Rows[sor].Cells[1];
            return form;
        }

        static string Tipusok(Form1 form)
        {
            return string.Concat(form.dataGridView2.Rows.Cast<DataGridViewRow>().Select(s => s.Cells["tipus"].Value));
        }

        static string Nevek()
        {
            return string.Join(", ", Seged.Sorok("SELECT betfair, oddsportal FROM csapatnevek2 ORDER BY id").Select(s => s[0] + "=" + s[1]));
        }

        [Fact]
        public void SelectingAMatchShowsTheHeadToHeadThenTheHomeAndAwayLeagueGames()
        {
            Form1 form = Kivalaszt(1);

            Assert.Equal("Arsenal", Seged.Menu(form, "team1menu").Text);
            Assert.Equal("Chelsea", Seged.Menu(form, "team2menu").Text);
            // The expected order is six head-to-head rows, a 0 row, Arsenal's 25 home games,
            // another 0 row, then Chelsea's six away games: 39 rows in all.
            Assert.Equal(new string('1', 6) + "0" + new string('2', 25) + "0" + new string('3', 6), Tipusok(form));
            // Row 0 is the latest meeting, seq 1 in Elozmenyek: one week ago, with a full-time
            // score of 1 MOD 3 = 1 to 1 and a half-time score of 1 MOD 2 = 1 to 0.
            Assert.Equal(DateTime.Today.AddDays(-7).ToString("yyyy.MM.dd.") + "|Arsenal|Chelsea|1:1 (1:0)|1|0|1|1|1",
                string.Join("|", form.dataGridView2.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
            // Row 31 closes the home block, which runs from row 7 to row 31: it is the oldest home
            // game, seq 25, against Team25.
            Assert.Equal("Team25", form.dataGridView2.Rows[31].Cells["vendeg"].Value);
            Assert.Empty(Seged.Kerdesek);
            Assert.Contains("Arsenal=Arsenal, Chelsea=Chelsea", Nevek());
            form.Close();
        }

        [Fact]
        public void AnUnknownTeamIsAskedForAndAnEmptyAnswerIsAskedForAgain()
        {
            // Row 3 is Celtic-Rangers, whose names are not stored yet. Celtic gets "Celtic FC" and
            // Rangers gets an empty answer.
            Form1 form = Kivalaszt(3, "Celtic FC", "");

            Assert.Equal(new[] { "Adja meg a Celtic Oddsportalos nevét!", "Adja meg a Rangers Oddsportalos nevét!" }, Seged.Kerdesek);
            // No results exist under those names, so only the two 0 rows are left.
            Assert.Equal("00", Tipusok(form));
            Assert.EndsWith("Celtic=Celtic FC, Rangers=", Nevek());

            Seged.Valaszok.Enqueue("Rangers FC");
            // Selecting another row first makes row 3 a fresh selection. Only Rangers, whose
            // stored name is empty, is asked again. Arsenal and Chelsea were stored along the way,
            // after the first two names.
            form.dataGridView1.CurrentCell = form.dataGridView1.Rows[1].Cells[1];
            form.dataGridView1.CurrentCell = form.dataGridView1.Rows[3].Cells[1];
            Assert.Equal(3, Seged.Kerdesek.Count);
            Assert.Equal("Adja meg a Rangers Oddsportalos nevét!", Seged.Kerdesek.Last());
            Assert.EndsWith("Celtic=Celtic FC, Rangers=Rangers FC, Arsenal=Arsenal, Chelsea=Chelsea", Nevek());
            form.Close();
        }

        [Fact]
        public void TeamMenuChangesTheStoredNameAndTheHistoryFollowsIt()
        {
            Form1 form = Kivalaszt(1);
            Seged.Valaszok.Enqueue("Arsenal FC");

            Seged.Menu(form, "team1menu").PerformClick();

            Assert.Equal(new[] { "Adja meg a Arsenal Oddsportalos nevét!" }, Seged.Kerdesek);
            Assert.Contains("Arsenal=Arsenal FC, Chelsea=Chelsea", Nevek());
            // No head-to-head games or Arsenal home games exist under Arsenal FC, so only
            // Chelsea's six away games remain.
            Assert.Equal("00" + new string('3', 6), Tipusok(form));

            // An empty answer, as Cancel gives, keeps the stored name.
            Seged.Valaszok.Enqueue("");
            Seged.Menu(form, "team1menu").PerformClick();
            Assert.Contains("Arsenal=Arsenal FC, Chelsea=Chelsea", Nevek());
            form.Close();
        }

        [Fact]
        public void Futbol24NamesAreStoredAndAnEmptyAnswerStopsTheEdit()
        {
            Form1 form = Kivalaszt(1);
            Seged.Valaszok.Enqueue("Arsenal F24");
            Seged.Valaszok.Enqueue("Chelsea F24");
            Seged.Menu(form, "futbol24ToolStripMenuItem").PerformClick();
            Seged.Valaszok.Enqueue("Arsenal London");
            Seged.Valaszok.Enqueue("");
            // The second edit updates Arsenal's row and stops at the empty answer. Chelsea keeps
            // Chelsea F24, and no new row is added.
            Seged.Menu(form, "futbol24ToolStripMenuItem").PerformClick();

            Assert.Equal(new[] { "Arsenal|Arsenal London", "Chelsea|Chelsea F24" },
                Seged.Sorok("SELECT betfair, futbal24 FROM csapatnevvariacok ORDER BY id").Select(s => s[0] + "|" + s[1]));
            form.Close();
        }
    }
}
