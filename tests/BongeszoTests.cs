/*
 * These tests drive the league refresh and Alma one page at a time. Betolt fills web2html and
 * web2kesz for each page of the refresh. MyScript's methods are called directly with a results
 * table. The Alma loop hands every address the form asks for to oddsportaloldal until the tool
 * strip hides. Each test then checks the links queued in linklist or the rows stored in eredmenyek
 * and eredmenyek2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace tippcalc.Tests
{
    /// <summary>
    /// Frissítés and Alma, which run in Form1's WebBrowser controls. Mono's WebBrowser loads no
    /// page, so the tests hand each page to the code that reads it, as the control's load handlers
    /// do.
    /// </summary>
    public class BongeszoTests
    {
        // As webBrowser2_DocumentCompleted does once frissstart's page has loaded.
        static void Betolt(Form1 form, string html)
        {
            // Waits until the form has taken the previous page, with the flag back at 0 and the
            // html emptied, so a new page never overwrites one that hasn't been read yet.
            Seged.Var(() => form.web2kesz == 0 && form.web2html == "");
            Seged.Var(500);
            form.web2html = html;
            form.web2kesz = 1;
            // Returns once the form has read this page or has begun to queue links.
            Seged.Var(() => form.web2kesz == 0 || form.linklist.Count > 0);
        }

        [Fact]
        public void LeagueRefreshListsTheResultPagesOfTheSeasonsFromTheNewestStoredOne()
        {
            Seged.Adatbazis("INSERT INTO eredmenyek (blinkek_id, bajnokiev, team1, team2, datum, vege1, vege2) VALUES (1, 2018, 'A', 'B', '2019-01-01', 1, 0);");
            Form1 form = Seged.Indit();
            ToolStripItem[] ligak = Seged.Menu(form, "frissitésToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().ToArray();
            ToolStrip sav = Seged.Mezo<ToolStrip>(form, "toolStrip1");

            // A league without links has no page to read, and its refresh ends at once.
            ligak.Single(m => m.Text == "Spanyolország").PerformClick();
            // The finished state is linklist set, megyafrissites at 0 and the tool strip hidden;
            // the test waits for all three together.
            Seged.Var(() => form.linklist != null && form.megyafrissites == 0 && !sav.Visible);

            ligak.Single(m => m.Text == "Anglia").PerformClick();
            ToolStripProgressBar folyamat = Seged.Mezo<ToolStripProgressBar>(form, "toolStripProgressBar1");
            // Pages are fed to the form only after the progress bar's maximum has reached 1.
            Seged.Var(() => folyamat.Maximum == 1);

            // The season list has 2018/2019 selected, plus one newer season and one older one.
            // Next come the result counts: 120 for 2019/2020 becomes pages 0 to 2, and 40 for
            // 2018/2019 becomes a single page 0. The 2017/2018 season is older than the stored
            // 2018 row, so it gets no page.
            Betolt(form, "<select class=\"gray2 onchangeurl\"><option value=\"/league/2019-2020/\">2019/2020</option>"
                + "<option value=\"/league/2018-2019/\" selected=\"selected\">2018/2019</option><option value=\"/league/2017-2018/\">2017/2018</option></select>");
            Betolt(form, "<span class=\"number-total\">120</span>");
            Betolt(form, "<span class=\"number-total\">40</span>");

            Seged.Var(() => Seged.Mezo<ToolStripLabel>(form, "toolStripLabel1").Text == "Anglia Premier League 2019");
            Assert.Equal(new[] { "2019 0", "2019 1", "2019 2", "2018 0" }, form.linklist.Select(l => l.aktev + " " + l.link.Split('=').Last()));
            // Each link is the season's futbol24 results address, with the page number after
            // statLR-Page=.
            Assert.Equal("http://www.futbol24.com/league/2018-2019/results/#statLR-Page=0", form.linklist[3].link);
            Assert.Equal(1, form.megyafrissites);
            form.Close();
        }

        [Fact]
        public void ScriptStoresThePlayedResultsAndOpensTheNextPageUntilTheLast()
        {
            // A 0-0 Arsenal-Chelsea result is already stored for 21 September 2019. Once the page
            // gives 2-1 for that match, only one row for it must remain.
            Seged.Adatbazis("INSERT INTO eredmenyek (blinkek_id, bajnokiev, team1, team2, datum, vege1, vege2) VALUES (1, 2019, 'Arsenal', 'Chelsea', '2019-09-21', 0, 0);");
            Form1 form = Seged.Indit();
            form.megyafrissites = 1;
            form.linklist = new List<linkek>
            {
                new linkek { blinkekid = 1, aktev = 2019, nev = "Anglia Premier League", link = "http://www.futbol24.com/league/2019-2020/results/#statLR-Page=0" },
                new linkek { blinkekid = 1, aktev = 2019, nev = "Anglia Premier League", link = "http://www.futbol24.com/league/2019-2020/results/#statLR-Page=1" }
            };

            // The page's rows test how dates and scores are read. A two-digit year (21.09.19) and
            // a four-digit one both give 2019. &amp; is decoded, "0 - 3" with spaces is read like
            // "2-1", a "-" score is not stored, and the header row is passed over.
            new Form1.MyScript(1, 0).oldalmentes("<table class=\"stat statLR\"><tr><th>Dátum</th></tr>"
                + "<tr><td class=\"data\">21.09.19</td><td class=\"home\"><a href=\"/team/1\">Arsenal</a></td><td class=\"status\"><span>2-1</span></td><td class=\"guest\"><a>Chelsea</a></td></tr>"
                + "<tr><td class=\"data\">14.09.2019</td><td class=\"home\">Brighton &amp; Hove Albion</td><td class=\"status\">0 - 3</td><td class=\"guest\">Liverpool</td></tr>"
                + "<tr><td class=\"data\">28.09.19</td><td class=\"home\">Tottenham</td><td class=\"status\">-</td><td class=\"guest\">Everton</td></tr></table>");

            Assert.Equal(new[] { "1 2019 Arsenal Chelsea 2019.09.21 2 1", "1 2019 Brighton & Hove Albion Liverpool 2019.09.14 0 3" },
                Seged.Sorok("SELECT blinkek_id, bajnokiev, team1, team2, DATE_FORMAT(datum, '%Y.%m.%d'), vege1, vege2 FROM eredmenyek ORDER BY datum DESC").Select(s => string.Join(" ", s)));
            // Reading page 0 of the two links moves the bar to 1, while the refresh keeps running
            // with megyafrissites at 1.
            Assert.Equal(1, Seged.Mezo<ToolStripProgressBar>(form, "toolStripProgressBar1").Value);
            Assert.Equal(1, form.megyafrissites);

            // CallServerSideCode, called with 1 as the second argument, ends the refresh:
            // megyafrissites drops to 0 and the tool strip hides.
            new Form1.MyScript(1, 1).CallServerSideCode();
            Assert.Equal(0, form.megyafrissites);
            Assert.False(Seged.Mezo<ToolStrip>(form, "toolStrip1").Visible);
            form.Close();
        }

        // The address that oddsportalfriss has asked webBrowser1 for.
        static string Kert(Form1 form)
        {
            // Match links are paths, so the server's address goes in front of them; the base links
            // and main links are used as they stand.
            if (form.meccslinkek.Count > 0) return Seged.Standin + form.meccslinkek[0].link;
            if (form.alaplinkek.Count > 0) return form.alaplinkek[form.aktalaplink].link;
            return form.folinkek[form.aktfolink].link;
        }

        [Fact]
        public void AlmaWalksTheSeasonsFromTheNewestStoredOneAndStoresEveryMissingFinishedMatch()
        {
            // One 2018/2019 match is already stored. It must appear once in the result, not twice,
            // and no season older than 2018/2019 may be visited.
            Seged.Adatbazis("INSERT INTO eredmenyek2 (blinkek_id, team1, team2, datum, vege1, vege2, felido1, felido2, fontos, bajnokiev, meccslink) "
                + "VALUES (1, 'Arsenal', 'Liverpool', '2019-05-12 14:00', 3, 1, 1, 1, 1, 2018, '/soccer/england/premier-league-2018-2019/arsenal-liverpool-Qa1/');");
            Form1 form = Seged.Indit();
            Seged.Menu(form, "almaToolStripMenuItem").PerformClick();
            ToolStrip sav = Seged.Mezo<ToolStrip>(form, "toolStrip1");
            List<string> cimek = new List<string>();
            // Each page the form asks for is fed back until the tool strip hides. A 30th request
            // fails the test and lists every address asked for.
            while (sav.Visible)
            {
                cimek.Add(Kert(form));
                Assert.True(cimek.Count < 30, string.Join("\n", cimek));
                form.oddsportaloldal(Seged.Oldal(cimek.Last()));
            }

            Assert.Equal(Seged.Standin + "/soccer/england/premier-league/results/", cimek[0]);
            Assert.DoesNotContain(cimek, c => c.Contains("2017-2018"));
            // The expected rows are three 2019/2020 and five 2018/2019 matches, newest first, each
            // with full time, half time, season and match link. Brighton & Hove Albion comes back
            // with its & decoded, even though the match page escapes it.
            Assert.Equal(new[]
            {
                "Arsenal Chelsea 2019.09.21 16:30 2 1 1 0 2019 /soccer/england/premier-league-2019-2020/arsenal-chelsea-Kx3/",
                "Liverpool Arsenal 2019.09.14 14:00 1 1 0 0 2019 /soccer/england/premier-league-2019-2020/liverpool-arsenal-Lq7/",
                "Chelsea Tottenham 2019.08.31 14:00 0 2 0 1 2019 /soccer/england/premier-league-2019-2020/chelsea-tottenham-Mw2/",
                "Arsenal Liverpool 2019.05.12 14:00 3 1 1 1 2018 /soccer/england/premier-league-2018-2019/arsenal-liverpool-Qa1/",
                "Chelsea Arsenal 2019.05.05 16:30 2 2 2 0 2018 /soccer/england/premier-league-2018-2019/chelsea-arsenal-Rb4/",
                "Tottenham Chelsea 2019.04.27 14:00 1 0 0 0 2018 /soccer/england/premier-league-2018-2019/tottenham-chelsea-Sc6/",
                "Liverpool Tottenham 2019.04.20 14:00 4 0 2 0 2018 /soccer/england/premier-league-2018-2019/liverpool-tottenham-Td9/",
                "Arsenal Brighton & Hove Albion 2019.04.13 14:00 1 0 1 0 2018 /soccer/england/premier-league-2018-2019/arsenal-brighton-Ue3/"
            }, Seged.Sorok("SELECT team1, team2, DATE_FORMAT(datum, '%Y.%m.%d %H:%i'), vege1, vege2, felido1, felido2, bajnokiev, meccslink FROM eredmenyek2 WHERE blinkek_id = 1 AND fontos = 1 ORDER BY datum DESC")
                .Select(s => string.Join(" ", s)));
            form.Close();
        }
    }
}
