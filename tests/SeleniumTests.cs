using System.Linq;
using Xunit;

namespace tippcalc.Tests
{
    /// <summary>
    /// Körte and button6, which read the stand-in odds site in Chromium through Selenium.
    /// </summary>
    public class SeleniumTests
    {
        const string Merkozesek = "SELECT team1, team2, DATE_FORMAT(datum, '%Y.%m.%d %H:%i'), vege1, vege2, felido1, felido2, bajnokiev FROM eredmenyek2 WHERE blinkek_id = 1 AND fontos = 1 ORDER BY datum DESC";

        [Fact]
        public void KorteStoresEveryFinishedMatchOfEachSeasonOnceOverAllResultPages()
        {
            Seged.Adatbazis();
            tippcalc.Form1 form = Seged.Indit();

            Seged.Menu(form, "körteToolStripMenuItem").PerformClick();

            // Live, postponed and coming matches are left out, and so is the abandoned one, whose
            // page has no final result.
            string[] tarolt =
            {
                "Arsenal Chelsea 2019.09.21 16:30 2 1 1 0 2019",
                "Liverpool Arsenal 2019.09.14 14:00 1 1 0 0 2019",
                "Chelsea Tottenham 2019.08.31 14:00 0 2 0 1 2019",
                "Arsenal Liverpool 2019.05.12 14:00 3 1 1 1 2018",
                "Chelsea Arsenal 2019.05.05 16:30 2 2 2 0 2018",
                "Tottenham Chelsea 2019.04.27 14:00 1 0 0 0 2018",
                "Liverpool Tottenham 2019.04.20 14:00 4 0 2 0 2018",
                "Arsenal Brighton & Hove Albion 2019.04.13 14:00 1 0 1 0 2018",
                "Arsenal Everton 2018.05.06 14:00 5 1 2 0 2017"
            };
            Assert.Equal(tarolt, Seged.Sorok(Merkozesek).Select(s => string.Join(" ", s)));
            Assert.Equal("/soccer/england/premier-league-2018-2019/chelsea-arsenal-Rb4/", Seged.Sorok("SELECT meccslink FROM eredmenyek2 WHERE team1 = 'Chelsea' AND team2 = 'Arsenal'").Single()[0]);

            Seged.Menu(form, "körteToolStripMenuItem").PerformClick();

            Assert.Equal(tarolt, Seged.Sorok(Merkozesek).Select(s => string.Join(" ", s)));
            Assert.Empty(Seged.Uzenetek);
            form.Close();
        }

        [Fact]
        public void Button6ReadsThePreferredBookmakersOddsOfTheTippedMatchesAndMarksOnesWithoutOne()
        {
            // Four matches have a tip saved by hand, one only an automatic tip; the tips are
            // linked to their matches by the teams and the date. Tottenham-Chelsea's half-time
            // table has a price that is not a number.
            Seged.Adatbazis("INSERT INTO eredmenyek2 (blinkek_id, team1, team2, datum, vege1, vege2, felido1, felido2, fontos, bajnokiev, meccslink) VALUES "
                + "(1, 'Arsenal', 'Chelsea', '2019-09-21 16:30', 2, 1, 1, 0, 1, 2019, '/soccer/england/premier-league-2019-2020/arsenal-chelsea-Kx3/'),"
                + "(1, 'Liverpool', 'Arsenal', '2019-09-14 14:00', 1, 1, 0, 0, 1, 2019, '/soccer/england/premier-league-2019-2020/liverpool-arsenal-Lq7/'),"
                + "(1, 'Chelsea', 'Tottenham', '2019-08-31 14:00', 0, 2, 0, 1, 1, 2019, '/soccer/england/premier-league-2019-2020/chelsea-tottenham-Mw2/'),"
                + "(1, 'Arsenal', 'Liverpool', '2019-05-12 14:00', 3, 1, 1, 1, 1, 2018, '/soccer/england/premier-league-2018-2019/arsenal-liverpool-Qa1/'),"
                + "(1, 'Tottenham', 'Chelsea', '2019-04-27 14:00', 1, 0, 0, 0, 1, 2018, '/soccer/england/premier-league-2018-2019/tottenham-chelsea-Sc6/');"
                + "INSERT INTO tippmentes (team1, team2, datum, tipus, odds, auto) VALUES ('Arsenal', 'Chelsea', '2019-09-21', 'FTH', 2.1, 0),"
                + "('Liverpool', 'Arsenal', '2019-09-14', 'FTH', 2.9, 0), ('Liverpool', 'Arsenal', '2019-09-14', 'FTD', 2.2, 0),"
                + "('Chelsea', 'Tottenham', '2019-08-31', 'FTH', 1.9, 0), ('Arsenal', 'Liverpool', '2019-05-12', 'FTH', 1.8, 1), ('Tottenham', 'Chelsea', '2019-04-27', 'FTH', 1.9, 0);");
            tippcalc.Form1 form = Seged.Indit();

            Seged.Mezo<System.Windows.Forms.Button>(form, "button6").PerformClick();

            Assert.Equal(new[]
            {
                "Arsenal Chelsea Pinnacle 2,1 3,4 3,6 97.1% 2,9 2,2 4,2 95.2%",
                "Liverpool Arsenal Betfair Exchange 2,12 3,45 3,65 99.1% 2,94 2,24 4,3 98.0%",
                "Chelsea Tottenham  -1 -1 -1     ",
                "Arsenal Liverpool         ",
                "Tottenham Chelsea Pinnacle 1,9 3,3 4,1 96.0%    "
            }, Seged.Sorok("SELECT team1, team2, bookmaker, odds1, odds2, odds3, oddsszaz1, htodds1, htodds2, htodds3, oddsszaz2 FROM eredmenyek2 ORDER BY datum DESC")
                .Select(s => string.Join(" ", s)));
            Assert.Empty(Seged.Uzenetek);

            // A login page that is not there fails again on the one retry, and is shown. Should the
            // handler retry on, the timer gives it the site back after a minute, and nothing is shown.
            Properties.Settings.Default["oddsportal"] = Seged.Standin + "/nosite";
            using (new System.Threading.Timer(_ => Properties.Settings.Default["oddsportal"] = Seged.Standin, null, 60000, System.Threading.Timeout.Infinite))
                Seged.Mezo<System.Windows.Forms.Button>(form, "button6").PerformClick();
            Properties.Settings.Default["oddsportal"] = Seged.Standin;
            Assert.Contains("no such element", Seged.Uzenetek.Single());
            form.Close();
        }
    }
}
