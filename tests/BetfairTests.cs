/*
 * These tests start Form1 against a database seeded with Elozmenyek and check what becomes of the
 * exchange's events: the league menu and list, one grid row per event with its start in local
 * time, and a mark on each row from the past meetings of its teams. A second test points the login
 * at an address that the server answers with 404, and expects that error to be reported and the
 * grid to stay empty. The last test clears the grid, reloads it with button1, selects a row and
 * counts the history rows by type.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace tippcalc.Tests
{
    /// <summary>
    /// The start and the reload, which list the stand-in exchange's events.
    /// </summary>
    public class BetfairTests
    {
        // Arsenal has 25 home games in the league's latest season, Chelsea one: Chelsea's history
        // is stale. Arsenal-Chelsea and Real Madrid-Sevilla met 6 times, Ferencvaros-Ujpest 5.
        public const string Elozmenyek =
            "INSERT INTO eredmenyek2 (blinkek_id, team1, team2, datum, vege1, vege2, felido1, felido2, fontos, bajnokiev) "
            + "SELECT 1, 'Arsenal', IF(seq <= 6, 'Chelsea', CONCAT('Team', seq)), ADDDATE(CURDATE(), INTERVAL -seq WEEK), seq MOD 3, 1, seq MOD 2, 0, 1, 2026 FROM seq_1_to_25;"
            + "INSERT INTO eredmenyek2 (blinkek_id, team1, team2, datum, vege1, vege2, felido1, felido2, fontos, bajnokiev) VALUES (1, 'Chelsea', 'Everton', ADDDATE(CURDATE(), INTERVAL -3 DAY), 2, 0, 1, 0, 1, 2026);"
            + "INSERT INTO eredmenyek2 (blinkek_id, team1, team2, datum, vege1, vege2, felido1, felido2, fontos, bajnokiev) "
            + "SELECT 2, 'Real Madrid', 'Sevilla', ADDDATE(CURDATE(), INTERVAL -seq YEAR), 2, 1, 1, 1, 1, 2026 - seq FROM seq_1_to_6;"
            + "INSERT INTO eredmenyek2 (blinkek_id, team1, team2, datum, vege1, vege2, felido1, felido2, fontos, bajnokiev) "
            + "SELECT 3, 'Ferencvaros', 'Ujpest', ADDDATE(CURDATE(), INTERVAL -seq YEAR), 3, 0, 1, 0, 1, 2026 - seq FROM seq_1_to_5;";

        /// <summary>
        /// Joins cells 1 to 5 with "|", skipping column 0, then adds the apitipus cell. For
        /// example, the Arsenal row reads as its start, then Arsenal|Chelsea|10932509|31000001,
        /// then |2.
        /// </summary>
        static string Sor(DataGridViewRow sor)
        {
            return string.Join("|", sor.Cells.Cast<DataGridViewCell>().Skip(1).Take(5).Select(c => c.Value)) + "|" + sor.Cells["apitipus"].Value;
        }

        /// <summary>
        /// Matches the row's picture to the jo or nemjo resource by size alone, so the two images
        /// must differ in size; any other size gives " ?".
        /// </summary>
        static string Jel(DataGridViewRow sor)
        {
            Size meret = ((Image)sor.Cells["joe"].Value).Size;
            return sor.Cells["team1"].Value + (meret == Properties.Resources.jo.Size ? " jo" : meret == Properties.Resources.nemjo.Size ? " nemjo" : " ?");
        }

        [Fact]
        public void StartListsTheLeaguesEventsByStartAndMarksThePairsThatMetSixTimes()
        {
            Seged.Adatbazis(Elozmenyek);
            Form1 form = Seged.Indit();

            Assert.Equal(new[] { "Anglia", "Brazília", "Magyarország", "Olaszország", "Portugália", "Skócia", "Spanyolország" },
                Seged.Menu(form, "frissitésToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(m => m.Text));
            ComboBox ligak = Seged.Mezo<ComboBox>(form, "colorSelector1");
            Assert.Same(form.bajnoksagok, ligak.DataSource);
            Assert.Equal(6, form.bajnoksagok.Count(b => b.kep != null));
            // The list opens also with no league chosen; an error in drawing it would open a dialog.
            Form hiba = null;
            // Any modal window that opens while the list is dropped down is recorded and closed,
            // so the test neither blocks on it nor misses it. The handler is cleared again once
            // the list is shut, so later tests see dialogs as usual.
            Seged.Modalis = ablak => { hiba = ablak; ablak.Close(); };
            ligak.SelectedIndex = -1;
            ligak.DroppedDown = true;
            Seged.Var(1000);
            Assert.Null(hiba);
            ligak.DroppedDown = false;
            Seged.Modalis = null;

            // Days past 30 run into May, so helyi(31, 18, 30, 0) is 1 May 2030, 18:30 UTC. The
            // result is turned into local time because that is how the grid's start values
            // compare.
            Func<int, int, int, int, DateTime> helyi = (nap, ora, perc, _) => new DateTime(2030, nap > 30 ? 5 : 4, nap > 30 ? nap - 30 : nap, ora, perc, 0, DateTimeKind.Utc).ToLocalTime();
            Assert.Equal(new[]
            {
                helyi(30, 17, 0, 0) + "|Ferencvaros|Ujpest|1842928|31000003|2",
                helyi(31, 18, 30, 0) + "|Arsenal|Chelsea|10932509|31000001|2",
                helyi(32, 19, 0, 0) + "|Real Madrid|Sevilla|117|31000002|2",
                helyi(33, 11, 30, 0) + "|Celtic|Rangers|105|31000004|2",
                helyi(34, 19, 0, 0) + "|Benfica|Porto|99|31000007|2",
                helyi(35, 22, 0, 0) + "|Santos|Gremio|321319|31000008|2"
            }, form.dataGridView1.Rows.Cast<DataGridViewRow>().Select(Sor));
            Assert.All(form.dataGridView1.Rows.Cast<DataGridViewRow>(), s => Assert.NotNull(s.Cells[0].Value));

            DataGridViewRow real = form.dataGridView1.Rows[2];
            // The marks arrive after the rows. The test waits for Real Madrid's mark, then a
            // further second, so that a late mark on another row would still show in the
            // comparison. Arsenal-Chelsea met six times, yet it stays nemjo.
            Seged.Var(() => Jel(real) == "Real Madrid jo");
            Seged.Var(1000);
            Assert.Equal(new[] { "Ferencvaros nemjo", "Arsenal nemjo", "Real Madrid jo", "Celtic nemjo", "Benfica nemjo", "Santos nemjo" }, form.dataGridView1.Rows.Cast<DataGridViewRow>().Select(Jel));
            form.Close();
        }

        [Fact]
        public void FailedLoginIsShownAndTheWindowOpensWithoutMatches()
        {
            Seged.Adatbazis();
            // The server answers this path with 404, and the form must report that code in a
            // message.
            Properties.Settings.Default["betfairCertLogin"] = Seged.Standin + "/api/nologin";
            try
            {
                Form1 form = Seged.Indit();
                Assert.Contains(Seged.Uzenetek, u => u.Contains("404"));
                Assert.Empty(form.dataGridView1.Rows);
                Assert.True(form.Visible);
                form.Close();
            }
            finally
            {
                // The address is restored in finally, so a failed assertion can't leave later
                // tests logging in at the wrong address.
                Properties.Settings.Default["betfairCertLogin"] = Seged.Standin + "/api/certlogin";
            }
        }

        [Fact]
        public void ReloadListsTheEventsAgainAndSelectingOneShowsItsHistory()
        {
            Seged.Adatbazis(Elozmenyek);
            Form1 form = Seged.Indit();
            // The grid is emptied first, so any rows checked afterwards can only come from the
            // reload.
            form.dataGridView1.Rows.Clear();

            Seged.Mezo<Button>(form, "button1").PerformClick();

            // Its country lists have no PT in the first group and no BR in the second, so Benfica
            // and Santos are not listed again.
            Assert.Equal(new[] { "Ferencvaros", "Arsenal", "Real Madrid", "Celtic" }, form.dataGridView1.Rows.Cast<DataGridViewRow>().Select(s => s.Cells["team1"].Value));
            form.dataGridView1.ClearSelection();
            form.dataGridView1.CurrentCell = form.dataGridView1.Rows[1].Cells[1];
            // The history grid should then hold 6 type-1 rows and Arsenal's 25 home games as type
            // 2. It should also hold 6 type-3 rows, because Chelsea's only away games in
            // Elozmenyek are the six at Arsenal; its Everton game is a home game.
            Assert.Equal(new DateTime(2030, 5, 1, 18, 30, 0, DateTimeKind.Utc).ToLocalTime() + "|Arsenal|Chelsea|10932509|31000001|2", Sor(form.dataGridView1.Rows[1]));
            // Head-to-head, Arsenal's home games and Chelsea's away games: the last two need the league's own id.
            Assert.Equal(new[] { 6, 25, 6 }, new[] { "1", "2", "3" }.Select(t => form.dataGridView2.Rows.Cast<DataGridViewRow>().Count(s => s.Cells["tipus"].Value.ToString() == t)));
            form.Close();
        }
    }
}
