/*
 * Drives the Excel export and import through Form1's menu items against a database reset by
 * Seged.Adatbazis, and checks both the workbook cells and the rows stored in tippmentes. Seged's
 * timer answers the dialogs the program opens. Message boxes land in Seged.Uzenetek. Open modal
 * windows go to whatever Action is waiting in Seged.Modalis, which is cleared before each use, so
 * a handler that needs a later window must re-arm it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using Xunit;

namespace tippcalc.Tests
{
    /// <summary>
    /// The Excel export of the selected match and the import of finished workbooks.
    /// </summary>
    public class ExcelTests
    {
        [Fact]
        public void ExportWritesTheTeamsHistoryAndExchangePricesIntoACopyOfTheTemplate()
        {
            Seged.Adatbazis(BetfairTests.Elozmenyek);
            Form1 form = Seged.Indit();
            form.dataGridView1.CurrentCell = form.dataGridView1.Rows[1].Cells[1];
            // The name is the match's UTC start in local time as "yyyy.MM.dd Hmm" plus the teams;
            // at UTC+2 it gives "2030.05.01 2030 Arsenal - Chelsea.xlsx", since H has no leading
            // zero.
            string fajl = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                new DateTime(2030, 5, 1, 18, 30, 0, DateTimeKind.Utc).ToLocalTime().ToString("yyyy.MM.dd Hmm") + " Arsenal - Chelsea.xlsx");
            // A file left by an earlier run could otherwise pass the checks; File.Delete does
            // nothing when the file is absent.
            File.Delete(fajl);

            Seged.Menu(form, "excelToolStripMenuItem").PerformClick();

            Assert.Empty(Seged.Uzenetek);
            using (XLWorkbook munkafuzet = new XLWorkbook(fajl))
            {
                IXLWorksheet lap = munkafuzet.Worksheet(3);
                Assert.Equal("Arsenal Chelsea", lap.Cell(1, "A").GetString() + " " + lap.Cell(2, "A").GetString());
                // Each price is paired with the row in column P at the same position, so row 6
                // must hold 2.1 and row 71 must hold 60.
                Assert.Equal(new[] { 2.1, 3.6, 3.4, 1.55, 2.6, 2.9, 4.2, 2.2, 4.5, 5.5, 1.8, 2.05, 4, 2.2, 1.45, 3.1, 12, 13, 8.5, 7, 9.5, 60 },
                    new[] { 6, 7, 8, 11, 12, 15, 16, 17, 20, 24, 28, 29, 33, 34, 40, 41, 56, 57, 60, 61, 65, 71 }.Select(sor => lap.Cell(sor, "P").GetDouble()));
                // Together with the list above, this proves no other cell in column P was written.
                Assert.Equal(22, lap.Column("P").CellsUsed().Count());
                IXLWorksheet egymas = munkafuzet.Worksheet(7);
                Assert.Equal("1 1 1 0", string.Join(" ", new[] { "K", "L", "O", "P" }.Select(o => egymas.Cell(3, o).GetString())));
                Assert.Equal(6, egymas.Column("K").CellsUsed().Count());
                IXLWorksheet hazai = munkafuzet.Worksheet(5);
                Assert.Equal(DateTime.Today.AddDays(-7).ToString("yyyy.MM.dd.") + " Chelsea 1 1 1 0",
                    string.Join(" ", new[] { "C", "E", "F", "G", "J", "K" }.Select(o => hazai.Cell(2, o).GetString())));
                Assert.Equal(25, hazai.Column("E").CellsUsed().Count());
                Assert.Equal("Arsenal", munkafuzet.Worksheet(6).Cell(2, "D").GetString());
                Assert.Equal(6, munkafuzet.Worksheet(6).Column("D").CellsUsed().Count());
            }

            // A failed login to the exchange is shown.
            Properties.Settings.Default["betfairLogin"] = Seged.Standin + "/api/nologin";
            // The finally puts the working login address back even if the click throws, so later
            // tests, which run one at a time, still log in.
            try
            {
                Seged.Menu(form, "excelToolStripMenuItem").PerformClick();
            }
            finally
            {
                Properties.Settings.Default["betfairLogin"] = Seged.Standin + "/api/certlogin";
            }
            // Single also requires that exactly one message was shown for the failed login.
            Assert.Contains("404", Seged.Uzenetek.Single());
            form.Close();
        }

        /// <summary>
        /// Writes a workbook to the temp folder whose second sheet holds the teams in A1 and A2.
        /// Each row array starts with its row number, followed by values for columns P, H, O, Q and
        /// S in that order. For example, { 7, 3.6 } fills only P7. More than five values would make
        /// Substring throw.
        /// </summary>
        static string Munkafuzet(string nev, params object[][] sorok)
        {
            string fajl = Path.Combine(Path.GetTempPath(), nev);
            using (XLWorkbook munkafuzet = new XLWorkbook())
            {
                munkafuzet.AddWorksheet("Munka1");
                IXLWorksheet lap = munkafuzet.AddWorksheet("Munka2");
                lap.Cell(1, "A").Value = "Arsenal";
                lap.Cell(2, "A").Value = "Chelsea";
                foreach (object[] sor in sorok)
                    for (int i = 1; i < sor.Length; i++)
                        lap.Cell((int)sor[0], "PHOQS".Substring(i - 1, 1)).Value = XLCellValue.FromObject(sor[i]);
                munkafuzet.SaveAs(fajl);
            }
            return fajl;
        }

        [Fact]
        public void ImportStoresTheCodedRowsOfAWorkbookNamedByItsDateAndReportsTheOthers()
        {
            // The saved automatic FTA tip with odds 9 must end up as the single FTA row with the
            // workbook's 3.6 and auto 0.
            Seged.Adatbazis("INSERT INTO csapatnevek2 (betfair, oddsportal) VALUES ('Arsenal', 'Arsenal FC'), ('Chelsea', 'Chelsea FC');"
                + "INSERT INTO tippmentes (team1, team2, datum, tipus, odds, auto) VALUES ('Arsenal FC', 'Chelsea FC', '2030-05-01', 'FTA', 9, 1);");
            // Row 6 is full, 7 has its price only, 8 has no price, 9 is not a coded row, 11 has a
            // price that is not a number, and 56 is the 0-0 correct score.
            string jo = Munkafuzet("2030.05.01 1830 Arsenal - Chelsea.xlsx",
                new object[] { 6, 2.1, 3.1, 3.05, "Back", "L" }, new object[] { 7, 3.6 }, new object[] { 8, "", 2.5, 2.4, "Lay", "Lay" },
                new object[] { 9, 5.0, 1.0, 1.0, "B", "B" }, new object[] { 11, "x", 1.0, 1.0, "B", "B" }, new object[] { 56, 12.0, 30.0, 28.0, "Lay", "B" });
            // Has a coded row but no date in its name.
            string rossz = Munkafuzet("Arsenal - Chelsea.xlsx", new object[] { 6, 2.1 });
            string serult = Path.Combine(Path.GetTempPath(), "2030.05.01 1830 Sérült.xlsx");
            // Named by a date, but its content is text, not a workbook.
            File.WriteAllText(serult, "nem munkafüzet");
            Form1 form = Seged.Indit();
            string[] eredmeny = null;
            // Declared before it is assigned, so the lambda can refer to itself when re-arming
            // Seged.Modalis.
            Action<Form> import = null;
            import = ablak =>
            {
                // While ok is hidden the import is still working, so the handler waits for a later
                // timer tick instead of reading the grid.
                if (!Seged.Mezo<Button>(ablak, "ok").Visible)
                {
                    Seged.Modalis = import;
                    return;
                }
                // Each row becomes its file name, whether its second cell has text, and the width
                // of its image.
                eredmeny = Seged.Mezo<DataGridView>(ablak, "dataGridView1").Rows.Cast<DataGridViewRow>()
                    .Select(s => s.Cells[0].Value + " " + (s.Cells[1].Value.ToString() != "") + " " + ((System.Drawing.Image)s.Cells[2].Value).Width).ToArray();
                Seged.Mezo<Button>(ablak, "ok").PerformClick();
            };
            Seged.Modalis = ablak =>
            {
                // The three paths, each quoted and separated by spaces, go into the dialog's
                // editable file-name box, which selects all three at once.
                ablak.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = "\"" + jo + "\" \"" + rossz + "\" \"" + serult + "\"";
                ablak.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                Seged.Modalis = import;
            };

            Seged.Menu(form, "excelImportToolStripMenuItem").PerformClick();

            Assert.Equal(new[] { jo + " False 16", rossz + " True 15", serult + " True 15" }, eredmeny);
            // Only rows 6, 7 and 56 are stored. Q and S are kept by their first letter, so "Back"
            // becomes B and "Lay" becomes L, and a missing O, H, Q or S is stored as 0 or empty.
            Assert.Equal(new[] { "FT00 12 28 30 L B 0", "FTA 3,6 0 0   0", "FTH 2,1 3,05 3,1 B L 0" },
                Seged.Sorok("SELECT tipus, odds, calcodds2, calcodds, javaslat, javaslat2, auto FROM tippmentes WHERE team1 = 'Arsenal FC' AND team2 = 'Chelsea FC' AND datum = '2030-05-01' ORDER BY tipus")
                .Select(s => string.Join(" ", s)));
            form.Close();
        }
    }
}
