/*
 * Evaluates one selected match by comparing historical score statistics with live exchange prices
 * and suggesting Back or Lay on each selection. Form3_Load counts full-time and half-time scores
 * from three groups of rows in the parent form's second grid. It turns the counts into
 * probabilities and fair odds, fetches the best back prices for the same selections, applies fixed
 * threshold rules, and writes a fixed sequence of rows into dataGridView1. The Mentés menu handler
 * later reads those rows back by position and inserts or updates them in the tippmentes MySQL
 * table. All intermediate results sit in 100-slot arrays that share one slot numbering, so an
 * index names the same selection in every array, from the counters to the prices and flags.
 */
namespace tippcalc {
    using MySql.Data.MySqlClient;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The window keeps a reference to the Form1 that opened it and reads that form's public grids
    /// and connection string directly. It only reads from Form1 and writes nothing back into it.
    /// All of the work happens in the Load handler and the save menu handler; the rest is layout
    /// and designer code.
    /// </summary>
    public class Form3 : Form {

        /// <summary>
        /// Parent form. Its dataGridView1 supplies the selected match through the team1, team2,
        /// eventid and datum cells. Its dataGridView2 supplies the historical rows, through the
        /// tipus, ft1, ft2, ht1 and ht2 cells, that Form3_Load counts.
        /// </summary>
        private Form1 f;
        /// <summary>
        /// Copied from the parent in the constructor. Only the save handler uses it, to open a
        /// fresh MySQL connection for each save.
        /// </summary>
        public string myConnectionString;

        /// <summary>
        /// Designer container. InitializeComponent never assigns it, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Read-only result grid that Form3_Load fills. Its cell indexes 0 to 18 follow the column
        /// order given to Columns.AddRange in InitializeComponent, not the numbers in the column
        /// names. The save handler reads these rows back by row position and by column name.
        /// </summary>
        private DataGridView dataGridView1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem mentésToolStripMenuItem;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column10;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewTextBoxColumn Column9;
        private DataGridViewTextBoxColumn Column11;
        private DataGridViewTextBoxColumn Column12;
        private DataGridViewTextBoxColumn Column13;
        private DataGridViewTextBoxColumn Column14;
        private DataGridViewTextBoxColumn Column21;
        private DataGridViewLinkColumn Custom;
        private DataGridViewTextBoxColumn Column16;
        private DataGridViewTextBoxColumn Column17;
        private DataGridViewTextBoxColumn Column18;

        /// <summary>
        /// Counters filled only from parent rows whose tipus is "2"; they feed the FTHf array.
        /// Hf32/Hf33/Hf34 count full-time home win, draw and away win, and Hf37/Hf38/Hf39 do the
        /// same at half-time. Hn32 to Hn38 hold cumulative full-time goal totals, Hw29 to Ham29 the
        /// seventeen correct-score buckets, and Hf27, Hg27, Hj27 and Hk27 running goal sums. They
        /// start at zero because the form loads once per instance.
        /// </summary>
        double Hf27 = 0, Hg27 = 0, Hj27 = 0, Hk27 = 0, Hf32 = 0, Hf33 = 0, Hf34 = 0, Hf37 = 0, Hf38 = 0, Hf39 = 0, Hf49 = 0, Hf50 = 0, Hf53 = 0;
        double Hf54 = 0, Hn32 = 0, Hn33 = 0, Hn34 = 0, Hn35 = 0, Hn36 = 0, Hn37 = 0, Hn38 = 0, Hf46 = 0, Hf47 = 0, Hw29 = 0, Hx29 = 0, Hy29 = 0;
        double Hz29 = 0, Haa29 = 0, Hab29 = 0, Hac29 = 0, Had29 = 0, Hae29 = 0, Haf29 = 0, Hag29 = 0, Hah29 = 0, Hai29 = 0, Haj29 = 0, Hak29 = 0, Hal29 = 0, Ham29 = 0;

        /// <summary>
        /// Same set of counters as the H fields, filled only from rows whose tipus is "3" and
        /// feeding the FTHfp array. The suffixes mean the same thing: Af32/Af33/Af34 full-time
        /// results, An32 to An38 cumulative totals, Aw29 to Aam29 correct-score buckets.
        /// </summary>
        double Af27 = 0, Ag27 = 0, Aj27 = 0, Ak27 = 0, Af32 = 0, Af33 = 0, Af34 = 0, Af37 = 0, Af38 = 0, Af39 = 0, Af49 = 0, Af50 = 0;
        double An32 = 0, An33 = 0, An34 = 0, An35 = 0, An36 = 0, An37 = 0, An38 = 0, Af46 = 0, Af47 = 0, Af53 = 0, Af54 = 0, Aw29 = 0, Ax29 = 0;
        double Ay29 = 0, Az29 = 0, Aaa29 = 0, Aab29 = 0, Aac29 = 0, Aad29 = 0, Aae29 = 0, Aaf29 = 0, Aag29 = 0, Aah29 = 0, Aai29 = 0, Aaj29 = 0, Aak29 = 0, Aal29 = 0, Aam29 = 0;

        /// <summary>
        /// Third counter set, filled only from rows whose tipus is "1" and feeding the FTHFU array;
        /// its names differ from the other two sets. Eah5/Eah6/Eah7 are full-time home win, draw
        /// and away win, Eah10/Eah11/Eah12 the half-time ones, Eaf32 to Eaf38 the cumulative
        /// totals, and Ean53 to Ebd53 the correct-score buckets.
        /// </summary>
        double Ek53 = 0, El53 = 0, Eo53 = 0, Ep53 = 0, Eah5 = 0, Eah6 = 0, Eah7 = 0, Eah10 = 0, Eah11 = 0, Eah12 = 0, Eah23 = 0, Eah24 = 0;
        double Eaf32 = 0, Eaf33 = 0, Eaf34 = 0, Eaf35 = 0, Eaf36 = 0, Eaf37 = 0, Eaf38 = 0, Eah19 = 0, Eah20 = 0, Eah27 = 0, Eah28 = 0, Ean53 = 0;
        double Eao53 = 0, Eap53 = 0, Eaq53 = 0, Ear53 = 0, Eas53 = 0, Eat53 = 0, Eau53 = 0, Eav53 = 0, Eaw53 = 0, Eax53 = 0, Eay53 = 0, Eaz53 = 0;
        double Eba53 = 0, Ebb53 = 0, Ebc53 = 0, Ebd53 = 0;

        /// <summary>
        /// Stores the parent before InitializeComponent wires the Load event. Load only fires when
        /// the form is shown, so f and the connection string are both set by then.
        /// </summary>
        public Form3(Form1 form1) {
            f = form1;
            myConnectionString = f.myConnectionString;
            InitializeComponent();
        }

        /// <summary>
        /// Fills the client area with the grid below the menu strip, leaving 5 px on each side and
        /// 10 px at the bottom. Form3_Load calls it once and the Resize handler calls it again on
        /// every size change. Invalidate asks for a full repaint of the double-buffered form, so no
        /// stale border area is left behind after a resize.
        /// </summary>
        private void meret() {
            Invalidate();
            dataGridView1.Left = 5;
            dataGridView1.Top = menuStrip1.Bottom;
            dataGridView1.Width = ClientSize.Width - 10;
            dataGridView1.Height = ClientSize.Height - 10 - menuStrip1.Height;
        }


        /// <summary>
        /// Runs every step of the evaluation in a fixed order: count historical rows, build the
        /// slot arrays, fetch prices, apply the flag rules, compute the two win columns, and add
        /// the grid rows. Each step reads arrays filled by the one before. A failed price fetch
        /// does not stop the later steps; it only leaves prices at 0. The row order added at the
        /// end is the contract the save handler depends on.
        /// </summary>
        private void Form3_Load(object sender, EventArgs e) {

            // Everything below indexes SelectedRows[0] of the parent grid. With no selected match,
            // the form closes at once, and the return keeps the rest of the handler from running
            // against an empty selection.
            if (f.dataGridView1.SelectedRows.Count == 0) {
                Close();
                return;
            }

            // Window title built from the two team names in the parent's selected row.
            Text = "Kiértékelés " + f.dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString() + " - " + f.dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString();

            // Double buffering cuts flicker while the grid is resized. The layout call sizes the
            // grid before any rows are added.
            DoubleBuffered = true;
            meret();

            // Each parent row feeds exactly one counter set, chosen by its tipus text: "1" feeds
            // the E fields, "2" the H fields and "3" the A fields. Rows with any other tipus are
            // ignored. The three regions test different values, so no row is counted twice.
            for (int i = 0; i < f.dataGridView2.Rows.Count; i++) {
                #region FT

                // Block for tipus "1". It has three independent try blocks: full-time, half-time,
                // and the combined half-time/full-time check. A row with a full-time score but an
                // unreadable half-time score still counts in the first block.
                if (f.dataGridView2.Rows[i].Cells["tipus"].Value.ToString() == "1") {

                    try {
                        double ft1 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ft1"].Value);
                        double ft2 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ft2"].Value);

                        // Puts each row into exactly one of seventeen score buckets. A score a-b
                        // with both sides at most 3 goes to the bucket that later becomes slot 56
                        // + 4a + b. For example, 2-1 goes to slot 65 and 3-3 to slot 71. Any other
                        // score, such as 4-0 or 1-4, falls to the last bucket, slot 72.
                        if (ft1 == 0 && ft2 == 0) Ean53 += 1;
                        else if (ft1 == 0 && ft2 == 1) Eao53 += 1;
                        else if (ft1 == 0 && ft2 == 2) Eap53 += 1;
                        else if (ft1 == 0 && ft2 == 3) Eaq53 += 1;
                        else if (ft1 == 1 && ft2 == 0) Ear53 += 1;
                        else if (ft1 == 1 && ft2 == 1) Eas53 += 1;
                        else if (ft1 == 1 && ft2 == 2) Eat53 += 1;
                        else if (ft1 == 1 && ft2 == 3) Eau53 += 1;
                        else if (ft1 == 2 && ft2 == 0) Eav53 += 1;
                        else if (ft1 == 2 && ft2 == 1) Eaw53 += 1;
                        else if (ft1 == 2 && ft2 == 2) Eax53 += 1;
                        else if (ft1 == 2 && ft2 == 3) Eay53 += 1;
                        else if (ft1 == 3 && ft2 == 0) Eaz53 += 1;
                        else if (ft1 == 3 && ft2 == 1) Eba53 += 1;
                        else if (ft1 == 3 && ft2 == 2) Ebb53 += 1;
                        else if (ft1 == 3 && ft2 == 3) Ebc53 += 1;
                        else Ebd53 += 1;

                        // For whole-number scores exactly one of these three fires. They become
                        // slots 6 (home win), 8 (draw) and 7 (away win) in the summary below.
                        if (ft1 > ft2) Eah5+= 1;
                        if (ft1 == ft2) Eah6+= 1;
                        if (ft1 < ft2) Eah7+= 1;


                        // The thresholds are tested separately, so they stack. A 1-1 (total 2)
                        // adds to Eaf34 through Eaf38 but not to Eaf32 or Eaf33. Eaf33 to Eaf38
                        // become slots 33 to 38, which the grid shows as Under 1.5 through Under
                        // 6.5.
                        if (ft1 + ft2 == 0) Eaf32 += 1;
                        if (ft1 + ft2 <= 1) Eaf33 += 1;
                        if (ft1 + ft2 <= 2) Eaf34 += 1;
                        if (ft1 + ft2 <= 3) Eaf35 += 1;
                        if (ft1 + ft2 <= 4) Eaf36 += 1;
                        if (ft1 + ft2 <= 5) Eaf37 += 1;
                        if (ft1 + ft2 <= 6) Eaf38 += 1;

                        // Splits every parsed row into "both sides scored" (Eah23, slot 28) or "at
                        // least one side did not" (Eah24, slot 29), so the two always add up to
                        // the number of rows counted in this block. A 0-0 counts as not both.
                        if (ft1 == 0 || ft2 == 0) Eah24 += 1; else Eah23 += 1;


                        // Running goal sums for each side. They are not copied into the slot
                        // arrays below.
                        Ek53 += ft1;
                        El53 += ft2;
                    }
                    catch { }

                    // Half-time counterpart of the block above, with the same all-or-nothing
                    // conversion.
                    try {
                        double ht1 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ht1"].Value);
                        double ht2 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ht2"].Value);

                        // With whole-number goals these two are complementary: a half-time total
                        // of 0 or 1 adds to Eah27 (slot 40), and 2 or more adds to Eah28 (slot
                        // 41).
                        if (ht1 + ht2 < 2) Eah27 += 1;
                        if (ht1 + ht2 > 1) Eah28 += 1;

                        // Half-time result counts, which become slots 15 (home ahead), 17 (level)
                        // and 16 (away ahead).
                        if (ht1 > ht2) Eah10 += 1;
                        if (ht1 == ht2) Eah11 += 1;
                        if (ht1 < ht2) Eah12 += 1;

                        Eo53 += ht1;
                        Ep53 += ht2;
                    }
                    catch { }

                    // Reads all four scores in a try of its own, so only rows with both half-time
                    // and full-time values readable can count here.
                    try {
                        double htf1 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ht1"].Value);
                        double htf2 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ht2"].Value);
                        double ftf1 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ft1"].Value);
                        double ftf2 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ft2"].Value);
                        // A side that led at half-time and won by a wider margin also outscored
                        // the other after the break, so it won both halves. Example: half-time 1-0
                        // and full-time 3-1 has a margin that grows from 1 to 2, so it counts for
                        // the home side (slot 24). A 1-0 lead that ends 2-1 does not count. The
                        // next line is the mirror case for the away side (slot 25).
                        if (htf1 > htf2 && ftf1 > ftf2 && ftf1 - ftf2 > htf1 - htf2) Eah19 += 1;
                        if (htf1 < htf2 && ftf1 < ftf2 && ftf2 - ftf1 > htf2 - htf1) Eah20 += 1;
                    }
                    catch { }

                }

                #endregion
                #region HFT

                // Block for tipus "2", with the same structure and rules as the tipus "1" block,
                // writing into the H counters.
                if (f.dataGridView2.Rows[i].Cells["tipus"].Value.ToString() == "2") {
                    try {
                        double ft1 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ft1"].Value);
                        double ft2 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ft2"].Value);

                        // Same bucket ladder as for tipus "1". Hw29 through Hal29 hold 0-0 to 3-3
                        // in slot order 56 to 71, and Ham29 holds every other score for slot 72.
                        if (ft1 == 0 && ft2 == 0) Hw29 += 1;
                        else if (ft1 == 0 && ft2 == 1) Hx29 += 1;
                        else if (ft1 == 0 && ft2 == 2) Hy29 += 1;
                        else if (ft1 == 0 && ft2 == 3) Hz29 += 1;
                        else if (ft1 == 1 && ft2 == 0) Haa29 += 1;
                        else if (ft1 == 1 && ft2 == 1) Hab29 += 1;
                        else if (ft1 == 1 && ft2 == 2) Hac29 += 1;
                        else if (ft1 == 1 && ft2 == 3) Had29 += 1;
                        else if (ft1 == 2 && ft2 == 0) Hae29 += 1;
                        else if (ft1 == 2 && ft2 == 1) Haf29 += 1;
                        else if (ft1 == 2 && ft2 == 2) Hag29 += 1;
                        else if (ft1 == 2 && ft2 == 3) Hah29 += 1;
                        else if (ft1 == 3 && ft2 == 0) Hai29 += 1;
                        else if (ft1 == 3 && ft2 == 1) Haj29 += 1;
                        else if (ft1 == 3 && ft2 == 2) Hak29 += 1;
                        else if (ft1 == 3 && ft2 == 3) Hal29 += 1;
                        else Ham29 += 1;

                        // Full-time results: Hf32 goes to slot 6, Hf33 to slot 8 and Hf34 to slot
                        // 7.
                        if (ft1 > ft2) Hf32 += 1;
                        if (ft1 == ft2) Hf33 += 1;
                        if (ft1 < ft2) Hf34 += 1;

                        // Stacking cumulative totals, as in the tipus "1" block. For example, a
                        // 2-0 adds to Hn34 through Hn38.
                        if (ft1 + ft2 == 0) Hn32 += 1;
                        if (ft1 + ft2 <= 1) Hn33 += 1;
                        if (ft1 + ft2 <= 2) Hn34 += 1;
                        if (ft1 + ft2 <= 3) Hn35 += 1;
                        if (ft1 + ft2 <= 4) Hn36 += 1;
                        if (ft1 + ft2 <= 5) Hn37 += 1;
                        if (ft1 + ft2 <= 6) Hn38 += 1;

                        // Hf49 counts rows where both sides scored and Hf50 the rest; they become
                        // slots 28 and 29.
                        if (ft1 == 0 || ft2 == 0) Hf50 += 1; else Hf49 += 1;

                        // Goal sums for the H group. They are not copied into the slot arrays.
                        Hf27 += ft1;
                        Hg27 += ft2;
                    }
                    catch { }


                    // Half-time block for tipus "2", independent of the full-time block above.
                    try {
                        double ht1 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ht1"].Value);
                        double ht2 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ht2"].Value);

                        // Half-time total of 0 or 1 goes to Hf53 (slot 40), 2 or more to Hf54
                        // (slot 41).
                        if (ht1 + ht2 < 2) Hf53 += 1;
                        if (ht1 + ht2 > 1) Hf54 += 1;

                        // Half-time results go to slots 15, 17 and 16.
                        if (ht1 > ht2) Hf37 += 1;
                        if (ht1 == ht2) Hf38 += 1;
                        if (ht1 < ht2) Hf39 += 1;

                        Hj27 += ht1;
                        Hk27 += ht2;
                    }
                    catch { }

                    // Needs all four scores readable, like the tipus "1" version.
                    try {
                        double htf1 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ht1"].Value);
                        double htf2 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ht2"].Value);
                        double ftf1 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ft1"].Value);
                        double ftf2 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ft2"].Value);
                        // Counts rows where a side led at half-time and widened the lead by full
                        // time, i.e. won both halves: slot 24 for home, slot 25 for away.
                        if (htf1 > htf2 && ftf1 > ftf2 && ftf1 - ftf2 > htf1 - htf2) Hf46 += 1;
                        if (htf1 < htf2 && ftf1 < ftf2 && ftf2 - ftf1 > htf2 - htf1) Hf47 += 1;
                    }
                    catch { }
                }

                #endregion
                #region LFT

                // Block for tipus "3", with the same structure again, writing into the A counters
                // that feed FTHfp.
                if (f.dataGridView2.Rows[i].Cells["tipus"].Value.ToString() == "3") {
                    try {
                        double ft1 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ft1"].Value);
                        double ft2 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ft2"].Value);

                        // Score buckets: Aw29 through Aal29 hold 0-0 to 3-3 (slots 56 to 71), and
                        // Aam29 holds every other score (slot 72).
                        if (ft1 == 0 && ft2 == 0) Aw29 += 1;
                        else if (ft1 == 0 && ft2 == 1) Ax29 += 1;
                        else if (ft1 == 0 && ft2 == 2) Ay29 += 1;
                        else if (ft1 == 0 && ft2 == 3) Az29 += 1;
                        else if (ft1 == 1 && ft2 == 0) Aaa29 += 1;
                        else if (ft1 == 1 && ft2 == 1) Aab29 += 1;
                        else if (ft1 == 1 && ft2 == 2) Aac29 += 1;
                        else if (ft1 == 1 && ft2 == 3) Aad29 += 1;
                        else if (ft1 == 2 && ft2 == 0) Aae29 += 1;
                        else if (ft1 == 2 && ft2 == 1) Aaf29 += 1;
                        else if (ft1 == 2 && ft2 == 2) Aag29 += 1;
                        else if (ft1 == 2 && ft2 == 3) Aah29 += 1;
                        else if (ft1 == 3 && ft2 == 0) Aai29 += 1;
                        else if (ft1 == 3 && ft2 == 1) Aaj29 += 1;
                        else if (ft1 == 3 && ft2 == 2) Aak29 += 1;
                        else if (ft1 == 3 && ft2 == 3) Aal29 += 1;
                        else Aam29 += 1;


                        // Full-time results for slots 6, 8 and 7.
                        if (ft1 > ft2) Af32 += 1;
                        if (ft1 == ft2) Af33 += 1;
                        if (ft1 < ft2) Af34 += 1;

                        // Stacking cumulative totals for slots 32 to 38.
                        if (ft1 + ft2 == 0) An32 += 1;
                        if (ft1 + ft2 <= 1) An33 += 1;
                        if (ft1 + ft2 <= 2) An34 += 1;
                        if (ft1 + ft2 <= 3) An35 += 1;
                        if (ft1 + ft2 <= 4) An36 += 1;
                        if (ft1 + ft2 <= 5) An37 += 1;
                        if (ft1 + ft2 <= 6) An38 += 1;

                        // Af49 counts both-sides-scored rows and Af50 the rest, for slots 28 and
                        // 29.
                        if (ft1 == 0 || ft2 == 0) Af50 += 1; else Af49 += 1;

                        Af27 += ft1;
                        Ag27 += ft2;
                    }
                    catch { }


                    // Half-time block for tipus "3".
                    try {
                        double ht1 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ht1"].Value);
                        double ht2 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ht2"].Value);

                        // Half-time total under or over 1.5 for slots 40 and 41.
                        if (ht1 + ht2 < 2) Af53 += 1;
                        if (ht1 + ht2 > 1) Af54 += 1;

                        // Half-time results for slots 15, 17 and 16.
                        if (ht1 > ht2) Af37 += 1;
                        if (ht1 == ht2) Af38 += 1;
                        if (ht1 < ht2) Af39 += 1;

                        Aj27 += ht1;
                        Ak27 += ht2;
                    }
                    catch { }

                    // Won-both-halves counts for slots 24 and 25, only from rows where all four
                    // scores are readable.
                    try {
                        double htf1 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ht1"].Value);
                        double htf2 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ht2"].Value);
                        double ftf1 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ft1"].Value);
                        double ftf2 = Convert.ToDouble(f.dataGridView2.Rows[i].Cells["ft2"].Value);
                        if (htf1 > htf2 && ftf1 > ftf2 && ftf1 - ftf2 > htf1 - htf2) Af46 += 1;
                        if (htf1 < htf2 && ftf1 < ftf2 && ftf2 - ftf1 > htf2 - htf1) Af47 += 1;
                    }
                    catch { }
                }

                #endregion
            }

            #region Tippadatok összegzése

            // FTHf takes the tipus "2" counts, FTHfp the tipus "3" counts, and FTD their mean. The
            // slot map is shared by every array from here on. Slots 6/7/8 are full-time home, away
            // and draw; 11/12 are draw-no-bet home and away; 15/16/17 are half-time home, away and
            // draw; 24/25 are won both halves, home and away. Slots 28/29 are both-sides-scored
            // yes and no, 32 to 38 are full-time totals of at most 0 to 6 goals, 40/41 are
            // half-time under and over 1.5, and 56 to 72 are correct scores. Every other slot
            // stays 0.
            double[] FTHf = new double[100],
                     FTHfp = new double[100],
                     FTD = new double[100];

            // Slot 7 takes the away-win count and slot 8 the draws. That order matches the price
            // slots, where 6 is team1, 7 is team2 and 8 is the draw.
            FTHf[6] = Hf32;
            FTHf[7] = Hf34;
            FTHf[8] = Hf33;

            FTHf[15] = Hf37;
            FTHf[16] = Hf39;
            FTHf[17] = Hf38;

            // The draw-no-bet slots reuse the home and away win counts. Draws drop out only later,
            // when slots 11 and 12 are normalised by their own sum.
            FTHf[11] = FTHf[6];
            FTHf[12] = FTHf[7];

            FTHf[28] = Hf49;
            FTHf[29] = Hf50;

            FTHf[32] = Hn32;
            FTHf[33] = Hn33;
            FTHf[34] = Hn34;
            FTHf[35] = Hn35;
            FTHf[36] = Hn36;
            FTHf[37] = Hn37;
            FTHf[38] = Hn38;

            FTHf[24] = Hf46;
            FTHf[25] = Hf47;

            FTHf[40] = Hf53;
            FTHf[41] = Hf54;

            FTHf[56] = Hw29;
            FTHf[57] = Hx29;
            FTHf[58] = Hy29;
            FTHf[59] = Hz29;
            FTHf[60] = Haa29;
            FTHf[61] = Hab29;
            FTHf[62] = Hac29;
            FTHf[63] = Had29;
            FTHf[64] = Hae29;
            FTHf[65] = Haf29;
            FTHf[66] = Hag29;
            FTHf[67] = Hah29;
            FTHf[68] = Hai29;
            FTHf[69] = Haj29;
            FTHf[70] = Hak29;
            FTHf[71] = Hal29;
            FTHf[72] = Ham29;

            // Same slot filling for the tipus "3" counts, in the same order, so FTHf[i] and
            // FTHfp[i] always describe the same selection.
            FTHfp[6] = Af32;
            FTHfp[7] = Af34;
            FTHfp[8] = Af33;

            FTHfp[15] = Af37;
            FTHfp[16] = Af39;
            FTHfp[17] = Af38;

            FTHfp[11] = FTHfp[6];
            FTHfp[12] = FTHfp[7];

            FTHfp[28] = Af49;
            FTHfp[29] = Af50;

            FTHfp[32] = An32;
            FTHfp[33] = An33;
            FTHfp[34] = An34;
            FTHfp[35] = An35;
            FTHfp[36] = An36;
            FTHfp[37] = An37;
            FTHfp[38] = An38;

            FTHfp[24] = Af46;
            FTHfp[25] = Af47;

            FTHfp[40] = Af53;
            FTHfp[41] = Af54;

            FTHfp[56] = Aw29;
            FTHfp[57] = Ax29;
            FTHfp[58] = Ay29;
            FTHfp[59] = Az29;
            FTHfp[60] = Aaa29;
            FTHfp[61] = Aab29;
            FTHfp[62] = Aac29;
            FTHfp[63] = Aad29;
            FTHfp[64] = Aae29;
            FTHfp[65] = Aaf29;
            FTHfp[66] = Aag29;
            FTHfp[67] = Aah29;
            FTHfp[68] = Aai29;
            FTHfp[69] = Aaj29;
            FTHfp[70] = Aak29;
            FTHfp[71] = Aal29;
            FTHfp[72] = Aam29;

            // FTD holds the per-slot mean of the two groups. Example: 6 home wins in the tipus "2"
            // rows and 2 in the tipus "3" rows give FTD[6] = 4.
            for (int i = 6; i <= 8; i++) FTD[i] = (FTHf[i] + FTHfp[i]) / 2;
            for (int i = 15; i <= 17; i++) FTD[i] = (FTHf[i] + FTHfp[i]) / 2;
            for (int i = 11; i <= 12; i++) FTD[i] = (FTHf[i] + FTHfp[i]) / 2;

            FTD[28] = (FTHf[28] + FTHfp[28]) / 2;
            FTD[29] = (FTHf[29] + FTHfp[29]) / 2;

            FTD[40] = (FTHf[40] + FTHfp[40]) / 2;
            FTD[41] = (FTHf[41] + FTHfp[41]) / 2;

            for (int i = 32; i <= 38; i++) FTD[i] = (FTHf[i] + FTHfp[i]) / 2;
            for (int i = 24; i <= 25; i++) FTD[i] = (FTHf[i] + FTHfp[i]) / 2;

            for (int i = 56; i <= 72; i++) FTD[i] = (FTHf[i] + FTHfp[i]) / 2;

            // Home, away and draw cover every parsed row exactly once. So pFTHf[8] is the mean
            // number of full-time rows counted in the two groups, and pFTHf[17] the same for
            // half-time rows. Example: 10 parsed rows in one group and 8 in the other give
            // pFTHf[8] = 9. Only these two slots of pFTHf are ever set.
            double[] pFTHf = new double[100];
            pFTHf[8] = (FTHf[6] + FTHf[7] + FTHf[8] + FTHfp[6] + FTHfp[7] + FTHfp[8]) / 2;
            pFTHf[17] = (FTHf[15] + FTHf[16] + FTHf[17] + FTHfp[15] + FTHfp[16] + FTHfp[17]) / 2;

            double[] FTHfP = new double[100];
            // FTHfP is the blended probability, the mean count divided by the mean sample size.
            // Continuing the example, FTHfP[6] = 4 / 9 = 0.444. With no parsed rows in either
            // group the division is 0/0, so the slot becomes NaN.
            for (int i = 6; i <= 8; i++) FTHfP[i] = FTD[i] / pFTHf[8];
            for (int i = 15; i <= 17; i++) FTHfP[i] = FTD[i] / pFTHf[17];
            // Draw-no-bet probabilities are normalised over wins only. Example: FTD[11] = 4 and
            // FTD[12] = 2 give 0.667 and 0.333.
            for (int i = 11; i <= 12; i++) FTHfP[i] = FTD[i] / (FTD[11] + FTD[12]);
            // The both-scored, half-time goals, totals, won-both-halves and correct-score slots
            // all divide by the full-time sample size pFTHf[8]. That holds for 24/25 and 40/41
            // too, although their counts come from the half-time and combined blocks.
            FTHfP[28] = FTD[28] / pFTHf[8];
            FTHfP[29] = FTD[29] / pFTHf[8];
            FTHfP[40] = FTD[40] / pFTHf[8];
            FTHfP[41] = FTD[41] / pFTHf[8];
            for (int i = 32; i <= 38; i++) FTHfP[i] = FTD[i] / pFTHf[8];
            for (int i = 24; i <= 25; i++) FTHfP[i] = FTD[i] / pFTHf[8];
            for (int i = 56; i <= 72; i++) FTHfP[i] = FTD[i] / pFTHf[8];

            // FTU holds fair odds from the tipus "2"/"3" blend.
            double[] FTU = new double[100];
            // Fair odds are the reciprocal of the probability, e.g. 0.444 gives 2.25. A zero
            // probability is given odds of 100000000 instead of a division by zero. NaN passes the
            // zero test, so it stays NaN.
            for (int i = 6; i <= 8; i++) FTU[i] = FTHfP[i] == 0 ? 100000000 : 1 / FTHfP[i];
            for (int i = 15; i <= 17; i++) FTU[i] = FTHfP[i] == 0 ? 100000000 : 1 / FTHfP[i];
            for (int i = 11; i <= 12; i++) FTU[i] = FTHfP[i] == 0 ? 100000000 : 1 / FTHfP[i];
            for (int i = 28; i <= 29; i++) FTU[i] = FTHfP[i] == 0 ? 100000000 : 1 / FTHfP[i];

            FTU[40] = FTHfP[40] == 0 ? 100000000 : 1 / FTHfP[40];
            FTU[41] = FTHfP[41] == 0 ? 100000000 : 1 / FTHfP[41];
            for (int i = 32; i <= 38; i++) FTU[i] = FTHfP[i] == 0 ? 100000000 : 1 / FTHfP[i];
            for (int i = 24; i <= 25; i++) FTU[i] = FTHfP[i] == 0 ? 100000000 : 1 / FTHfP[i];
            for (int i = 56; i <= 72; i++) FTU[i] = FTHfP[i] == 0 ? 100000000 : 1 / FTHfP[i];

            // FTHFU gathers the tipus "1" counts in the same slot order as FTHf and FTHfp.
            double[] FTHFU = new double[100];

            // Slot 7 takes the away-win count and slot 8 the draws, matching the order used above.
            FTHFU[6] = Eah5;
            FTHFU[7] = Eah7;
            FTHFU[8] = Eah6;

            FTHFU[15] = Eah10;
            FTHFU[16] = Eah12;
            FTHFU[17] = Eah11;

            FTHFU[11] = FTHFU[6];
            FTHFU[12] = FTHFU[7];

            FTHFU[28] = Eah23;
            FTHFU[29] = Eah24;

            FTHFU[32] = Eaf32;
            FTHFU[33] = Eaf33;
            FTHFU[34] = Eaf34;
            FTHFU[35] = Eaf35;
            FTHFU[36] = Eaf36;
            FTHFU[37] = Eaf37;
            FTHFU[38] = Eaf38;

            FTHFU[24] = Eah19;
            FTHFU[25] = Eah20;

            FTHFU[40] = Eah27;
            FTHFU[41] = Eah28;

            FTHFU[56] = Ean53;
            FTHFU[57] = Eao53;
            FTHFU[58] = Eap53;
            FTHFU[59] = Eaq53;
            FTHFU[60] = Ear53;
            FTHFU[61] = Eas53;
            FTHFU[62] = Eat53;
            FTHFU[63] = Eau53;
            FTHFU[64] = Eav53;
            FTHFU[65] = Eaw53;
            FTHFU[66] = Eax53;
            FTHFU[67] = Eay53;
            FTHFU[68] = Eaz53;
            FTHFU[69] = Eba53;
            FTHFU[70] = Ebb53;
            FTHFU[71] = Ebc53;
            FTHFU[72] = Ebd53;

            // FTHFf turns the tipus "1" counts into probabilities on their own, without blending
            // with the other groups.
            double[] FTHFf = new double[100];
            // Slots 6 to 8, slots 28+29 and the 24/25 denominator all sum to the number of parsed
            // full-time rows, so most slots here share that sample size. Example: 3 home wins, 1
            // away win and 2 draws out of 6 rows give 0.5, 0.167 and 0.333. Slots 40/41 are
            // normalised by their own sum, the half-time rows. With no tipus "1" rows every slot
            // is 0/0 = NaN.
            for (int i = 6; i <= 8; i++) FTHFf[i] = FTHFU[i] / (FTHFU[6] + FTHFU[7] + FTHFU[8]);
            for (int i = 15; i <= 17; i++) FTHFf[i] = FTHFU[i] / (FTHFU[15] + FTHFU[16] + FTHFU[17]);
            for (int i = 11; i <= 12; i++) FTHFf[i] = FTHFU[i] / (FTHFU[11] + FTHFU[12]);
            for (int i = 28; i <= 29; i++) FTHFf[i] = FTHFU[i] / (FTHFU[28] + FTHFU[29]);
            for (int i = 32; i <= 38; i++) FTHFf[i] = FTHFU[i] / (FTHFU[28] + FTHFU[29]);
            for (int i = 24; i <= 25; i++) FTHFf[i] = FTHFU[i] / (FTHFU[6] + FTHFU[7] + FTHFU[8]);
            FTHFf[40] = FTHFU[40] / (FTHFU[40] + FTHFU[41]);
            FTHFf[41] = FTHFU[41] / (FTHFU[40] + FTHFU[41]);
            for (int i = 56; i <= 72; i++) FTHFf[i] = FTHFU[i] / (FTHFU[28] + FTHFU[29]);

            // FTHFu holds fair odds from the tipus "1" probabilities alone.
            double[] FTHFu = new double[100];
            // Fair odds from the tipus "1" probabilities, with the same 100000000 substitute for
            // zero, e.g. 0.5 gives 2.
            for (int i = 6; i <= 8; i++) FTHFu[i] = FTHFf[i] == 0 ? 100000000 : 1 / FTHFf[i];
            for (int i = 15; i <= 17; i++) FTHFu[i] = FTHFf[i] == 0 ? 100000000 : 1 / FTHFf[i];
            for (int i = 11; i <= 12; i++) FTHFu[i] = FTHFf[i] == 0 ? 100000000 : 1 / FTHFf[i];
            for (int i = 28; i <= 29; i++) FTHFu[i] = FTHFf[i] == 0 ? 100000000 : 1 / FTHFf[i];
            for (int i = 32; i <= 38; i++) FTHFu[i] = FTHFf[i] == 0 ? 100000000 : 1 / FTHFf[i];
            for (int i = 24; i <= 25; i++) FTHFu[i] = FTHFf[i] == 0 ? 100000000 : 1 / FTHFf[i];
            FTHFu[40] = FTHFf[40] == 0 ? 100000000 : 1 / FTHFf[40];
            FTHFu[41] = FTHFf[41] == 0 ? 100000000 : 1 / FTHFf[41];
            for (int i = 56; i <= 72; i++) FTHFu[i] = FTHFf[i] == 0 ? 100000000 : 1 / FTHFf[i];

            // DBFTHFu holds the final blended probability for each slot, shown in the AVER2
            // column.
            double[] DBFTHFu = new double[100];
            // Simple mean of the two probability estimates, with equal weight whatever the sample
            // sizes. Example: (0.444 + 0.5) / 2 = 0.472. Every later rule and both win columns
            // read this value.
            for (int i = 6; i <= 8; i++) DBFTHFu[i] = (FTHfP[i] + FTHFf[i]) / 2;
            for (int i = 15; i <= 17; i++) DBFTHFu[i] = (FTHfP[i] + FTHFf[i]) / 2;
            for (int i = 11; i <= 12; i++) DBFTHFu[i] = (FTHfP[i] + FTHFf[i]) / 2;
            for (int i = 28; i <= 29; i++) DBFTHFu[i] = (FTHfP[i] + FTHFf[i]) / 2;
            for (int i = 40; i <= 41; i++) DBFTHFu[i] = (FTHfP[i] + FTHFf[i]) / 2;
            for (int i = 32; i <= 38; i++) DBFTHFu[i] = (FTHfP[i] + FTHFf[i]) / 2;
            for (int i = 24; i <= 25; i++) DBFTHFu[i] = (FTHfP[i] + FTHFf[i]) / 2;
            for (int i = 56; i <= 72; i++) DBFTHFu[i] = (FTHfP[i] + FTHFf[i]) / 2;

            // DBFTHFp holds final fair odds, shown in the second-last Odds column and saved as
            // calcodds2.
            double[] DBFTHFp = new double[100];
            // Plain reciprocal with no zero guard. A blended probability of 0 gives positive
            // infinity, and NaN stays NaN. Example: 0.472 gives 2.12.
            for (int i = 6; i <= 8; i++) DBFTHFp[i] = 1 / DBFTHFu[i];
            for (int i = 15; i <= 17; i++) DBFTHFp[i] = 1 / DBFTHFu[i];
            for (int i = 11; i <= 12; i++) DBFTHFp[i] = 1 / DBFTHFu[i];
            for (int i = 28; i <= 29; i++) DBFTHFp[i] = 1 / DBFTHFu[i];
            for (int i = 40; i <= 41; i++) DBFTHFp[i] = 1 / DBFTHFu[i];
            for (int i = 24; i <= 25; i++) DBFTHFp[i] = 1 / DBFTHFu[i];
            for (int i = 56; i <= 72; i++) DBFTHFp[i] = 1 / DBFTHFu[i];

            // Same reciprocal for the cumulative total slots 32 to 38.
            for (int i = 32; i <= 38; i++) DBFTHFp[i] = 1 / DBFTHFu[i];

            // A blended probability of exactly 1, which happens when every counted game had at
            // most 6 goals in both estimates, would give fair odds of 1. The value is raised to
            // 1.01 instead, so the Under 6.5 row shows 1.01 and its win-real figure becomes 1 /
            // 1.01 = 0.9901.
            if (DBFTHFp[38] == 1) DBFTHFp[38] = 1.01;
            #endregion
            // Live back prices, indexed by the same slots as the statistics arrays, so slot i of
            // backodds is the price of the selection whose probability is in slot i. A slot
            // with no ACTIVE runner, no back offer or a failed request stays 0. Most rules below
            // treat 0 as "not quoted".
            double[] backodds;
            backodds = new double[100];

            // Any failure in login, certificate, network or JSON lands in the catch, which shows
            // it. The grid is then built with every price at 0, so almost no flags appear.
            try {
                #region Betfair

                // Client certificate for the certificate login, loaded from client.pfx relative to
                // the process's current directory.
                var certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2("client.pfx");
                string username = "user@mail.example";
                string password = "PASSWORD";
                // Login credentials sent as a form-encoded body of the shape
                // username=...&password=....
                string postData = string.Format("username={0}&password={1}", username, password);

                //starts a web request with a destination url, which will return the response in JSON format
                HttpWebRequest request = WebRequest.Create(Properties.Settings.Default.betfairCertLogin) as HttpWebRequest;
                // The login endpoint, taken from the betfairCertLogin setting, authenticates with
                // this certificate.
                request.ClientCertificates.Add(certificate);
                request.UseDefaultCredentials = true;
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.Headers.Add("X-Application", "APP_KEY"); // request header, with application private key 
                request.KeepAlive = true;
                request.Accept = "*/*";


                // The writer is disposed before GetResponse, which flushes the whole body into the
                // request stream before the response is read.
                using (Stream stream = request.GetRequestStream()) {
                    using (StreamWriter writer = new StreamWriter(stream, Encoding.Default)) {
                        writer.Write(postData);
                    }
                }

                //waits to receive a response and then reads the response stream
                string responseString;
                // An HTTP error status makes GetResponse throw, which skips every later price step
                // and lands in the outer catch.
                using (Stream stream = ((HttpWebResponse)request.GetResponse()).GetResponseStream()) {
                    using (StreamReader reader = new StreamReader(stream, Encoding.Default)) {
                        responseString = reader.ReadToEnd();
                    }
                }

                //deserializes the json to a 'loginresult' object type
                loginresult responseobj = JsonConvert.DeserializeObject<loginresult>(responseString);

                // Event id, used to filter the catalogue request. The two team names are the
                // starting point for matching runner and market names below.
                string Eventid = f.dataGridView1.SelectedRows[0].Cells["eventid"].Value.ToString();
                string Team1 = f.dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString();
                string Team2 = f.dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString();

                /* Market Catalogue */
                /* dokumentáció: https://docs.developer.betfair.com/display/1smk3cen4v3lu3yomq5qye0ni/Betting+Type+Definitions#BettingTypeDefinitions-MarketCatalogue */
                string mcrequest = "{\"jsonrpc\": \"2.0\", \"method\": \"SportsAPING/v1.0/listMarketCatalogue\", \"params\": {\"filter\": {\"eventIds\": [\"" + Eventid + "\"] }, \"marketProjection\": [\"EVENT\",\"RUNNER_DESCRIPTION\"], \"maxResults\": 1000 } }";

                string mcappkey = "APP_KEY";

                // Session token from the login response, sent as X-Authentication on both
                // following API calls together with the application key.
                string mcsessionkey = responseobj.sessionToken;

                // JSON-RPC POST to the API address held in the betfairApi setting. Gzip and
                // deflate responses are unpacked automatically.
                HttpWebRequest mcRequest = WebRequest.Create(Properties.Settings.Default.betfairApi) as HttpWebRequest;
                mcRequest.Accept = "application/json";
                mcRequest.Method = "POST";
                mcRequest.KeepAlive = true;
                mcRequest.ContentType = "application/json";
                mcRequest.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                mcRequest.Headers.Add("X-Application", mcappkey);
                mcRequest.Headers.Add("X-Authentication", mcsessionkey);

                using (Stream stream = mcRequest.GetRequestStream()) {
                    using (StreamWriter writer = new StreamWriter(stream, Encoding.Default)) {
                        writer.Write(mcrequest);
                    }
                }

                // The API response is read as UTF-8, while the request body is written with the
                // system default encoding.
                using (Stream stream = ((HttpWebResponse)mcRequest.GetResponse()).GetResponseStream()) {
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8)) {
                        responseString = reader.ReadToEnd();
                    }
                }
                
                // Each catalogue market carries a MarketName, a MarketId and a Runners list with
                // RunnerName and SelectionId. Every loop below walks this list.
                tippcalc.Data.MarketCataloguelist responseobj2 = JsonConvert.DeserializeObject<tippcalc.Data.MarketCataloguelist>(responseString);




                // Comma-separated list of quoted market ids, such as "id1","id2", dropped straight
                // into the JSON array of the next request.
                string mcmarketids = "";

                // Replaces the grid team names with the exchange's runner names from the
                // match-odds market, because several market names embed the exact runner name. The
                // match is a case-sensitive substring test. For example, a grid name "Alpha"
                // becomes "Alpha FC" when a runner is called that. A later runner that also
                // contains the name overwrites an earlier one. If nothing matches, the grid name
                // stays.
                for (int o = 0; o < responseobj2.result.Count; o++) {
                    if ((responseobj2.result[o].MarketName.ToLower() == "match odds" || responseobj2.result[o].MarketName.ToLower() == "match odds unmanaged")) {
                        for (int g = 0; g < responseobj2.result[o].Runners.Count; g++) {
                            string exactname = responseobj2.result[o].Runners[g].RunnerName;
                            if (exactname != "The Draw") {
                                if (exactname.IndexOf(Team1) > -1) Team1 = exactname;
                                if (exactname.IndexOf(Team2) > -1) Team2 = exactname;
                            }
                        }
                    }
                }

                
                
                // Picks the markets whose prices are wanted, comparing lowercased names. The
                // team-specific names only match once Team1 and Team2 hold the resolved runner
                // names from the loop above.
                for (int o = 0; o < responseobj2.result.Count; o++) {
                    /* az összes lekérdezett piac mind ingyenesen elérhető a marketbook-on | A lekérdezett piacok ID-ját szűrőben elküldjük a következő kérésben */
                    if ((responseobj2.result[o].MarketName.ToLower() == "match odds" || responseobj2.result[o].MarketName.ToLower() == "match odds unmanaged")
                        || responseobj2.result[o].MarketName.ToLower() == "half time"
                        || responseobj2.result[o].MarketName.ToLower() == "draw no bet"
                        || responseobj2.result[o].MarketName.ToLower() == Team1.ToLower() + " win to nil"
                        || responseobj2.result[o].MarketName.ToLower() == Team2.ToLower() + " win to nil"
                        || responseobj2.result[o].MarketName.ToLower() == Team1.ToLower() + " clean sheet"
                        || responseobj2.result[o].MarketName.ToLower() == Team2.ToLower() + " clean sheet"
                        || responseobj2.result[o].MarketName.ToLower() == Team1.ToLower() + " win both halves"
                        || responseobj2.result[o].MarketName.ToLower() == Team2.ToLower() + " win both halves"
                        || responseobj2.result[o].MarketName.ToLower() == "both teams to score?"
                        || responseobj2.result[o].MarketName.ToLower() == "over/under 1.5 goals"
                        || responseobj2.result[o].MarketName.ToLower() == "over/under 2.5 goals"
                        || responseobj2.result[o].MarketName.ToLower() == "over/under 3.5 goals"
                        || responseobj2.result[o].MarketName.ToLower() == "over/under 4.5 goals"
                        || responseobj2.result[o].MarketName.ToLower() == "over/under 5.5 goals"
                        || responseobj2.result[o].MarketName.ToLower() == "over/under 6.5 goals"
                        || responseobj2.result[o].MarketName.ToLower() == "half time/full time"
                        || responseobj2.result[o].MarketName.ToLower() == "first half goals 1.5"
                        || responseobj2.result[o].MarketName.ToLower() == "correct score"
                        || responseobj2.result[o].MarketName.ToLower() == "half time score") {
                        // A comma is added only between entries. If no market matches, the list
                        // stays empty and the market book comes back with nothing to read.
                        mcmarketids += (mcmarketids != "" ? "," : "") + '"' + responseobj2.result[o].MarketId + '"';
                    }                    
                }

                // Requests the market books for the chosen ids with best-offer prices. The price
                // loops below read only the top entry of each runner's available-to-back list.
                mcrequest = "{\"jsonrpc\": \"2.0\", \"method\": \"SportsAPING/v1.0/listMarketBook\", \"params\": {\"marketIds\": [" + mcmarketids + "] , \"priceProjection\": {\"priceData\": [\"EX_BEST_OFFERS\"]}} }";

                HttpWebRequest listmarketbook2 = WebRequest.Create(Properties.Settings.Default.betfairApi) as HttpWebRequest;
                listmarketbook2.Accept = "application/json";
                listmarketbook2.Method = "POST";
                listmarketbook2.KeepAlive = true;
                listmarketbook2.ContentType = "application/json";
                listmarketbook2.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                listmarketbook2.Headers.Add("X-Application", mcappkey);
                listmarketbook2.Headers.Add("X-Authentication", mcsessionkey);

                using (Stream stream = listmarketbook2.GetRequestStream()) {
                    using (StreamWriter writer = new StreamWriter(stream, Encoding.Default)) {
                        writer.Write(mcrequest);
                    }
                }

                using (Stream stream = ((HttpWebResponse)listmarketbook2.GetResponse()).GetResponseStream()) {
                    using (StreamReader reader = new StreamReader(stream, Encoding.UTF8)) {
                        responseString = reader.ReadToEnd();
                    }
                }

                // The book result holds markets by MarketId, each with runners carrying
                // SelectionId, Status and ExchangePrices.AvailableToBack.
                tippcalc.Data.MarkedBooklist responseobj3 = JsonConvert.DeserializeObject<tippcalc.Data.MarkedBooklist>(responseString);
                
                // Every market is handled in its own try. An exception ends only the current
                // market's lookups, and any slots already filled keep their prices.
                for (int o = 0; o < responseobj2.result.Count; o++) {
                    try {
                        #region Match Odds
                        // The pattern repeats in every region below. It finds the runner by
                        // lowercased name in the catalogue, finds the book entry with the same
                        // MarketId, finds the runner with the same SelectionId, and uses it only
                        // if its status is ACTIVE. Here team1 goes to slot 6, team2 to slot 7 and
                        // the draw to slot 8.
                        if ((responseobj2.result[o].MarketName.ToLower() == "match odds" || responseobj2.result[o].MarketName.ToLower() == "match odds unmanaged")) {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == Team1.ToLower()) {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                // A suspended or otherwise inactive runner is
                                                // skipped, so its slot stays 0 and the rules treat
                                                // it as unquoted.
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        // Index 0 is the best available back price. The
                                                        // inner try keeps an empty offer list from ending
                                                        // the rest of this market, leaving only this slot at
                                                        // 0.
                                                        backodds[6] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == Team2.ToLower()) {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[7] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "the draw") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[8] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region First Half Goals
                        // Under 1.5 in the first-half goals market goes to slot 40 and Over 1.5 to
                        // slot 41.
                        if (responseobj2.result[o].MarketName.ToLower() == "first half goals 1.5") {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "under 1.5 goals") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[40] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "over 1.5 goals") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[41] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region HT
                        // Half-time result market: team1 goes to slot 15, team2 to slot 16 and the
                        // draw to slot 17.
                        if (responseobj2.result[o].MarketName.ToLower() == "half time") {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == Team1.ToLower()) {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[15] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == Team2.ToLower()) {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[16] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "the draw") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[17] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region DNB
                        // Draw-no-bet market: team1 goes to slot 11 and team2 to slot 12. It has
                        // no draw runner.
                        if (responseobj2.result[o].MarketName.ToLower() == "draw no bet") {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == Team1.ToLower()) {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[11] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                }

                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == Team2.ToLower()) {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[12] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region WBH
                        // Only the Yes runner of each won-both-halves market is read. These
                        // assignments have no inner try, so an empty offer list throws to the
                        // per-market catch.
                        if (responseobj2.result[o].MarketName.ToLower() == Team1.ToLower() + " win both halves" || responseobj2.result[o].MarketName.ToLower() == Team2.ToLower() + " win both halves") {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "yes") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    // The market name decides the slot: team1's market
                                                    // goes to slot 24, team2's to slot 25.
                                                    backodds[responseobj2.result[o].MarketName.ToLower() == Team1.ToLower() + " win both halves" ? 24 : 25] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region BTS
                        // Both-teams-to-score market: Yes goes to slot 28 and No to slot 29.
                        if (responseobj2.result[o].MarketName.ToLower() == "both teams to score?") {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "yes") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    backodds[28] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                }
                                            }
                                        }
                                    }
                                }
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "no") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    backodds[29] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region Under
                        // Only the Under runner of each over/under market is read. Line X.5 goes
                        // to slot X.5 + 31.5, e.g. 2.5 goals to slot 34. That lines up with the
                        // counters for totals of at most X goals.
                        if (responseobj2.result[o].MarketName.ToLower() == "over/under 1.5 goals") {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "under 1.5 goals") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    backodds[33] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (responseobj2.result[o].MarketName.ToLower() == "over/under 2.5 goals") {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "under 2.5 goals") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    backodds[34] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (responseobj2.result[o].MarketName.ToLower() == "over/under 3.5 goals") {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "under 3.5 goals") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    backodds[35] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (responseobj2.result[o].MarketName.ToLower() == "over/under 4.5 goals") {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "under 4.5 goals") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    backodds[36] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (responseobj2.result[o].MarketName.ToLower() == "over/under 5.5 goals") {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "under 5.5 goals") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    backodds[37] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (responseobj2.result[o].MarketName.ToLower() == "over/under 6.5 goals") {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "under 6.5 goals") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    backodds[38] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                        #region Over
                        // Reads the first-half goals market again into the same slots 40 and 41,
                        // without the inner try.
                        if (responseobj2.result[o].MarketName.ToLower() == "first half goals 1.5") {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "under 1.5 goals") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    backodds[40] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                }
                                            }
                                        }
                                    }
                                }

                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "over 1.5 goals") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    backodds[41] = Convert.ToDouble(responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        #endregion
                        #region Correct Score
                        // A runner named "a - b" goes to slot 56 + 4a + b, e.g. "2 - 1" to slot
                        // 65. Runners outside the listed scores are not read, so slot 72 keeps
                        // price 0.
                        if (responseobj2.result[o].MarketName.ToLower() == "correct score") {
                            for (int k = 0; k < responseobj2.result[o].Runners.Count; k++) {
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "0 - 0") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[56] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "0 - 1") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[57] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "0 - 2") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[58] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "0 - 3") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[59] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "1 - 0") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[60] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "1 - 1") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[61] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "1 - 2") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[62] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "1 - 3") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[63] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "2 - 0") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[64] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "2 - 1") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[65] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "2 - 2") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[66] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "2 - 3") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[67] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "3 - 0") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[68] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "3 - 1") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[69] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "3 - 2") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[70] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                } else
                                if (responseobj2.result[o].Runners[k].RunnerName.ToLower() == "3 - 3") {
                                    for (int j = 0; j < responseobj3.result.Count; j++) {
                                        if (responseobj3.result[j].MarketId == responseobj2.result[o].MarketId) {
                                            for (int l = 0; l < responseobj3.result[j].Runners.Count; l++) {
                                                if (responseobj3.result[j].Runners[l].SelectionId == responseobj2.result[o].Runners[k].SelectionId && responseobj3.result[j].Runners[l].Status.ToString() == "ACTIVE") {
                                                    try {
                                                        backodds[71] = responseobj3.result[j].Runners[l].ExchangePrices.AvailableToBack[0].Price;
                                                    }
                                                    catch { }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                  } catch (Exception) {
                    }
                }
                #endregion
            } catch (Exception ex) {
                // Shows only the message and carries on. Every slot not yet filled keeps price 0.
                MessageBox.Show(ex.Message);
            }

            // Otipus holds the B/L suggestion shown in Column21, Octip the Back/Lay suggestion
            // shown in the Automatic column, Ostatod the win-exchange figure and Osignif the
            // win-real figure, all indexed by the shared slots.
            string[] Octip = new string[100];
            string[] Otipus = new string[100];
            double[] Ostatod = new double[100];
            double[] Osignif = new double[100];

            // Every string slot starts as an empty text rather than null. The rules below compare
            // Octip against "", and the grid then shows blank cells.
            for (int i = 0; i < 100; i++) {
                Otipus[i] = "";
                Octip[i] = "";
            }

            #region FT, HT, DNB, BTS, Under, WBH, FTPci
            // Otipus is "B" when the price beats the blended fair odds, the blended probability is
            // above 0.7, and the tipus "1" estimate is not more than 20% below the blend's input.
            // Example: FTHfP 0.70 and FTHFf 0.80 give DBFTHFu 0.75 and fair odds 1.333; a price of
            // 1.40 passes, and 0.96 > 0.70, so "B". "L" needs a quoted price below fair odds, a
            // probability under 0.25 and the mirrored 20% test.
            for (int i = 6; i <= 8; i++) if (backodds[i] > DBFTHFp[i] && DBFTHFu[i] > 0.7 && FTHFf[i] * 1.2 > FTHfP[i]) Otipus[i] = "B"; else
                    if (backodds[i] > 0 && DBFTHFu[i] < 0.25 && backodds[i] < DBFTHFp[i] && FTHfP[i] * 1.2 >= FTHFf[i]) Otipus[i] = "L";
            for (int i = 15; i <= 17; i++) if (backodds[i] > DBFTHFp[i] && DBFTHFu[i] > 0.7 && FTHFf[i] * 1.2 > FTHfP[i]) Otipus[i] = "B"; else
                    if (backodds[i] > 0 && DBFTHFu[i] < 0.25 && backodds[i] < DBFTHFp[i] && FTHfP[i] * 1.2 >= FTHFf[i]) Otipus[i] = "L";
            for (int i = 11; i <= 12; i++) if (backodds[i] > DBFTHFp[i] && DBFTHFu[i] > 0.7 && FTHFf[i] * 1.2 > FTHfP[i]) Otipus[i] = "B"; else
                    if (backodds[i] > 0 && DBFTHFu[i] < 0.25 && backodds[i] < DBFTHFp[i] && FTHfP[i] * 1.2 >= FTHFf[i]) Otipus[i] = "L";
            for (int i = 28; i <= 29; i++) if (backodds[i] > DBFTHFp[i] && DBFTHFu[i] > 0.7 && FTHFf[i] * 1.2 > FTHfP[i]) Otipus[i] = "B"; else
                    if (backodds[i] > 0 && DBFTHFu[i] < 0.25 && backodds[i] < DBFTHFp[i] && FTHfP[i] * 1.2 >= FTHFf[i]) Otipus[i] = "L";
            for (int i = 32; i <= 38; i++) if (backodds[i] > DBFTHFp[i] && DBFTHFu[i] > 0.7 && FTHFf[i] * 1.2 > FTHfP[i]) Otipus[i] = "B"; else
                    if (backodds[i] > 0 && DBFTHFu[i] < 0.25 && backodds[i] < DBFTHFp[i] && FTHfP[i] * 1.2 >= FTHFf[i]) Otipus[i] = "L";
            for (int i = 24; i <= 25; i++) if (backodds[i] > DBFTHFp[i] && DBFTHFu[i] > 0.7 && FTHFf[i] * 1.2 > FTHfP[i]) Otipus[i] = "B"; else
                    if (backodds[i] > 0 && DBFTHFu[i] < 0.25 && backodds[i] < DBFTHFp[i] && FTHfP[i] * 1.2 >= FTHFf[i]) Otipus[i] = "L";
            for (int i = 56; i <= 72; i++) if (backodds[i] > DBFTHFp[i] && DBFTHFu[i] > 0.7 && FTHFf[i] * 1.2 > FTHfP[i]) Otipus[i] = "B"; else
                    if (backodds[i] > 0 && DBFTHFu[i] < 0.25 && backodds[i] < DBFTHFp[i] && FTHfP[i] * 1.2 >= FTHFf[i]) Otipus[i] = "L";
            for (int i = 40; i <= 41; i++) if (backodds[i] > DBFTHFp[i] && DBFTHFu[i] > 0.7 && FTHFf[i] * 1.2 > FTHfP[i]) Otipus[i] = "B"; else
                    if (backodds[i] > 0 && DBFTHFu[i] < 0.25 && backodds[i] < DBFTHFp[i] && FTHfP[i] * 1.2 >= FTHFf[i]) Otipus[i] = "L";
            #endregion

            #region Matchodds dödirektedge

            // Needs all three prices quoted, since the product is zero otherwise. Only the
            // highest-priced selection can get Back: its price must be above fair and the tipus
            // "2" count must be at least the tipus "3" count. Only the lowest-priced can get Lay,
            // with the mirrored tests plus FTHFf no higher than FTHfP. With prices 2.5, 3.4 and
            // 3.2, slot 7 can be Back, slot 6 can be Lay, and slot 8 is never flagged.
            for (int i = 6; i <= 8; i++)
                if (backodds[8] * backodds[6] * backodds[7] == 0) Octip[i] = "";
                else if (Math.Max(Math.Max(backodds[6], backodds[7]), backodds[8]) == backodds[i] && backodds[i] > DBFTHFp[i] && FTHf[i] >= FTHfp[i]) Octip[i] = "Back";
                else if (Math.Min(Math.Min(backodds[6], backodds[7]), backodds[8]) == backodds[i] && backodds[i] < DBFTHFp[i] && FTHf[i] <= FTHfp[i] && FTHFf[i] <= FTHfP[i]) Octip[i] = "Lay";

            #endregion
            #region Halftimeres

            // Same highest-Back and lowest-Lay rule for the half-time result slots, which also
            // need all three prices quoted.
            for (int i = 15; i <= 17; i++)
                if (backodds[15] * backodds[16] * backodds[17] == 0) Octip[i] = "";
                else if (Math.Max(Math.Max(backodds[15], backodds[16]), backodds[17]) == backodds[i] && backodds[i] > DBFTHFp[i] && FTHf[i] >= FTHfp[i]) Octip[i] = "Back";
                else if (Math.Min(Math.Min(backodds[15], backodds[16]), backodds[17]) == backodds[i] && backodds[i] < DBFTHFp[i] && FTHf[i] <= FTHfp[i] && FTHFf[i] <= FTHfP[i]) Octip[i] = "Lay";
            #endregion
            #region DNBdodirektedge

            // Same rule over the two draw-no-bet slots, which both need a price.
            for (int i = 11; i <= 12; i++)
                if (backodds[11] * backodds[12] == 0) Octip[i] = "";
                else if (Math.Max(backodds[11], backodds[12]) == backodds[i] && backodds[i] > DBFTHFp[i] && FTHf[i] >= FTHfp[i]) Octip[i] = "Back";
                else if (Math.Min(backodds[11], backodds[12]) == backodds[i] && backodds[i] < DBFTHFp[i] && FTHf[i] <= FTHfp[i] && FTHFf[i] <= FTHfP[i]) Octip[i] = "Lay";
            #endregion
            #region BTS

            #region Kikapszabely

            // Both-teams-to-score can only get Lay, on the cheaper of the two prices. The price
            // must also be below the fair odds from each estimate on its own, FTU and FTHFu, not
            // only below the blend.
            for (int i = 28; i <= 29; i++)
                if (backodds[28] * backodds[29] == 0) Octip[i] = "";
                else if (Math.Min(backodds[28], backodds[29]) == backodds[i] && backodds[i] < DBFTHFp[i] && FTHf[i] <= FTHfp[i] && backodds[i] < FTU[i] && backodds[i] < FTHFu[i]) Octip[i] = "Lay";
            #endregion

            #endregion
            #region UNDER

            // Under 1.5 and 2.5 can only get Lay, when the price is under the blended fair odds
            // but at least the tipus "2"/"3" fair odds FTU. Example: fair 3.0, FTU 2.5 and price
            // 2.7 give Lay. An unquoted price of 0 never passes, because FTU is always positive or
            // NaN.
            if (backodds[33] < DBFTHFp[33] && backodds[33] >= FTU[33]) Octip[33] = "Lay";
            if (backodds[34] < DBFTHFp[34] && backodds[34] >= FTU[34]) Octip[34] = "Lay";

            // Under 3.5 to 6.5 can only get Back, when the price is above the blended fair odds
            // but at most FTU. Example: fair 1.5, FTU 1.8 and price 1.6 give Back.
            if (backodds[35] > DBFTHFp[35] && backodds[35] <= FTU[35]) Octip[35] = "Back";
            if (backodds[36] > DBFTHFp[36] && backodds[36] <= FTU[36]) Octip[36] = "Back";
            if (backodds[37] > DBFTHFp[37] && backodds[37] <= FTU[37]) Octip[37] = "Back";
            if (backodds[38] > DBFTHFp[38] && backodds[38] <= FTU[38]) Octip[38] = "Back";


            #endregion
            #region Win both halves

            // Won-both-halves uses the same Lay-only rule as both-teams-to-score, applied to the
            // cheaper of slots 24 and 25 when both are quoted.
            for (int i = 24; i <= 25; i++)
                if (backodds[24] * backodds[25] == 0) Octip[i] = "";
                else if (Math.Min(backodds[24], backodds[25]) == backodds[i] && backodds[i] < DBFTHFp[i] && FTHf[i] <= FTHfp[i] && backodds[i] < FTU[i] && backodds[i] < FTHFu[i]) Octip[i] = "Lay";
            #endregion
            #region CS

            // Correct scores can only get Lay, and only for scores that never occurred in the
            // tipus "1" rows. For those, FTHFf is 0, so DBFTHFu is half of FTHfP.
            for (int i = 56; i <= 72; i++) {
                // Relative edge of the price over fair odds, measured on the profit part (odds
                // minus 1). Example: price 8 and fair odds 13 give 7 / 12 − 1 = −0.417. Infinite
                // fair odds give −1.
                double cssignif = (backodds[i] - 1) / (DBFTHFp[i] - 1) - 1;
                // A Lay also needs a blended probability under 0.1, a price of at most 25, a price
                // below fair odds, and an edge below −0.25. The example above passes all four.
                if (FTHFU[i] > 0|| backodds[i] == 0) Octip[i] = ""; else
                    if (DBFTHFu[i] < 0.1&& backodds[i] <= 25 && backodds[i] < DBFTHFp[i] && cssignif < -0.25) Octip[i] = "Lay";

            }
            #endregion
            #region DODIFIRSTGOAL

            // First-half Under/Over 1.5 can get Back or Lay. The edge must exceed 0.3 in either
            // direction, and the tipus "1" estimate must stay within the 20% test.
            for (int i = 40; i <= 41; i++) {
                double cssignif = (backodds[i] - 1) / (DBFTHFp[i] - 1) - 1;
                // FTHf / FTD must lie between 0.85 and 1.15, so the two groups roughly agree.
                // Example: 6 and 5 give FTD 5.5 and a ratio of 1.09, which passes. With FTD 0 the
                // ratio is NaN or infinite and fails. Example Back: fair 2.0, price 2.5, edge 0.5,
                // FTHFf 0.55 against FTHfP 0.5.
                if (backodds[i] == 0) Octip[i] = ""; else
                if ((cssignif > 0.3 && FTHFf[i] * 1.2 > FTHfP[i]) && FTHf[i] / FTD[i] <= 1.15 && FTHf[i] / FTD[i] >= 0.85) Octip[i] = "Back"; else
                    if ((cssignif < -0.3 && FTHFf[i] < FTHfP[i] * 1.2) && FTHf[i] / FTD[i] <= 1.15 && FTHf[i] / FTD[i] >= 0.85) Octip[i] = "Lay";
            }

            #endregion
            #region Ostatod

            #region Matchoddos
            // The win-exchange figure is the probability implied by the price: 1/price for Back
            // and 1 − 1/price for Lay. A price of 2.5 gives 0.4 Back or 0.6 Lay. Slots with no
            // suggestion get NaN, which the grid then shows as an empty cell.
            for (int i = 6; i <= 8; i++)
                if (Octip[i] == "") Ostatod[i] = Double.NaN;
                else if (Octip[i] == "Back") Ostatod[i] = Math.Round(1 / backodds[i], 4);
                else if (Octip[i] == "Lay") Ostatod[i] = Math.Round(1 - (1 / backodds[i]), 4);
                else Ostatod[i] = Double.NaN;
            #endregion
            #region ht
            for (int i = 15; i <= 17; i++)
                if (Octip[i] == "") Ostatod[i] = Double.NaN;
                else if (Octip[i] == "Back") Ostatod[i] = Math.Round(1 / backodds[i], 4);
                else if (Octip[i] == "Lay") Ostatod[i] = Math.Round(1 - (1 / backodds[i]), 4);
                else Ostatod[i] = Double.NaN;
            #endregion
            #region dnb
            for (int i = 11; i <= 12; i++)
                if (Octip[i] == "") Ostatod[i] = Double.NaN;
                else if (Octip[i] == "Back") Ostatod[i] = Math.Round(1 / backodds[i], 4);
                else if (Octip[i] == "Lay") Ostatod[i] = Math.Round(1 - (1 / backodds[i]), 4);
                else Ostatod[i] = Double.NaN;
            #endregion
            #region bts
            for (int i = 28; i <= 29; i++)
                if (Octip[i] == "") Ostatod[i] = Double.NaN;
                else if (Octip[i] == "Back") Ostatod[i] = Math.Round(1 / backodds[i], 4);
                else if (Octip[i] == "Lay") Ostatod[i] = Math.Round(1 - (1 / backodds[i]), 4);
                else Ostatod[i] = Double.NaN;
            #endregion
            #region dof
            for (int i = 40; i <= 41; i++)
                if (Octip[i] == "") Ostatod[i] = Double.NaN;
                else if (Octip[i] == "Back") Ostatod[i] = Math.Round(1 / backodds[i], 4);
                else if (Octip[i] == "Lay") Ostatod[i] = Math.Round(1 - (1 / backodds[i]), 4);
                else Ostatod[i] = Double.NaN;
            #endregion
            #region Under
            // Each Under line can only carry the one direction its rule allows, so the other
            // direction falls to NaN.
            if (Octip[33] == "") Ostatod[33] = Double.NaN;
            else if (Octip[33] == "Lay") Ostatod[33] = Math.Round(1 - (1 / backodds[33]), 4);
            else Ostatod[33] = Double.NaN;
            if (Octip[34] == "") Ostatod[34] = Double.NaN;
            else if (Octip[34] == "Lay") Ostatod[34] = Math.Round(1 - (1 / backodds[34]), 4);
            else Ostatod[34] = Double.NaN;
            if (Octip[35] == "") Ostatod[35] = Double.NaN;
            else if (Octip[35] == "Back") Ostatod[35] = Math.Round(1 / backodds[35], 4);
            else Ostatod[35] = Double.NaN;
            if (Octip[36] == "") Ostatod[36] = Double.NaN;
            else if (Octip[36] == "Back") Ostatod[36] = Math.Round(1 / backodds[36], 4);
            else Ostatod[36] = Double.NaN;
            if (Octip[37] == "") Ostatod[37] = Double.NaN;
            else if (Octip[37] == "Back") Ostatod[37] = Math.Round(1 / backodds[37], 4);
            else Ostatod[37] = Double.NaN;
            if (Octip[38] == "") Ostatod[38] = Double.NaN;
            else if (Octip[38] == "Back") Ostatod[38] = Math.Round(1 / backodds[38], 4);
            else Ostatod[38] = Double.NaN;
            #endregion
            #region WBH
            for (int i = 24; i <= 25; i++)
                if (Octip[i] == "") Ostatod[i] = Double.NaN;
                else if (Octip[i] == "Back") Ostatod[i] = Math.Round(1 / backodds[i], 4);
                else if (Octip[i] == "Lay") Ostatod[i] = Math.Round(1 - (1 / backodds[i]), 4);
                else Ostatod[i] = Double.NaN;
            #endregion            
            #region cs
            for (int i = 56; i <= 72; i++)
                if (Octip[i] == "") Ostatod[i] = Double.NaN;
                else if (Octip[i] == "Back") Ostatod[i] = Math.Round(1 / backodds[i], 4);
                else if (Octip[i] == "Lay") Ostatod[i] = Math.Round(1 - (1 / backodds[i]), 4);
                else Ostatod[i] = Double.NaN;
            #endregion

            #endregion

            #region Osignifs
            // The win-real figure is the blended probability for Back and its complement for Lay.
            // Example: 0.472 gives 47.2% Back or 52.8% Lay. A NaN win-exchange figure forces NaN
            // here as well.
            for (int i = 6; i <= 8; i++)
                if (double.IsNaN(Ostatod[i])) Osignif[i] = Double.NaN; else
                if (Octip[i] == "Back") Osignif[i] = Math.Round(DBFTHFu[i], 4); else
                if (Octip[i] == "Lay") Osignif[i] = Math.Round(1 - DBFTHFu[i], 4); else Osignif[i] = Double.NaN;

            for (int i = 15; i <= 17; i++)
                if (double.IsNaN(Ostatod[i])) Osignif[i] = Double.NaN; else
                if (Octip[i] == "Back") Osignif[i] = Math.Round(DBFTHFu[i], 4); else
                if (Octip[i] == "Lay") Osignif[i] = Math.Round(1 - DBFTHFu[i], 4); else Osignif[i] = Double.NaN;

            for (int i = 11; i <= 12; i++)
                if (double.IsNaN(Ostatod[i])) Osignif[i] = Double.NaN; else
                if (Octip[i] == "Back") Osignif[i] = Math.Round(DBFTHFu[i], 4); else
                if (Octip[i] == "Lay") Osignif[i] = Math.Round(1 - DBFTHFu[i], 4); else Osignif[i] = Double.NaN;

            for (int i = 28; i <= 29; i++)
                if (double.IsNaN(Ostatod[i])) Osignif[i] = Double.NaN; else
                if (Octip[i] == "Back") Osignif[i] = Math.Round(DBFTHFu[i], 4); else
                if (Octip[i] == "Lay") Osignif[i] = Math.Round(1 - DBFTHFu[i], 4); else Osignif[i] = Double.NaN;

            for (int i = 40; i <= 41; i++)
                if (double.IsNaN(Ostatod[i])) Osignif[i] = Double.NaN; else
                if (Octip[i] == "Back") Osignif[i] = Math.Round(DBFTHFu[i], 4); else
                if (Octip[i] == "Lay") Osignif[i] = Math.Round(1 - DBFTHFu[i], 4); else Osignif[i] = Double.NaN;

            // The Under rows use 1 / DBFTHFp. That equals DBFTHFu except in slot 38 after the 1.01
            // raise, where it becomes 0.9901.
            if (Octip[33] == "") Osignif[33] = Double.NaN; else
                if (Octip[33] == "Lay") Osignif[33] = Math.Round(1 - (1 / DBFTHFp[33]), 4); else
                Osignif[33] = Double.NaN;
            if (Octip[34] == "") Osignif[34] = Double.NaN; else
                if (Octip[34] == "Lay") Osignif[34] = Math.Round(1 - (1 / DBFTHFp[34]), 4); else
                Osignif[34] = Double.NaN;
            if (Octip[35] == "") Osignif[35] = Double.NaN; else
                if (Octip[35] == "Back") Osignif[35] = Math.Round(1 / DBFTHFp[35], 4); else
                Osignif[35] = Double.NaN;
            if (Octip[36] == "") Osignif[36] = Double.NaN; else
                if (Octip[36] == "Back") Osignif[36] = Math.Round(1 / DBFTHFp[36], 4); else
                Osignif[36] = Double.NaN;
            if (Octip[37] == "") Osignif[37] = Double.NaN; else
                if (Octip[37] == "Back") Osignif[37] = Math.Round(1 / DBFTHFp[37], 4); else
                Osignif[37] = Double.NaN;
            if (Octip[38] == "") Osignif[38] = Double.NaN; else
                if (Octip[38] == "Back") Osignif[38] = Math.Round(1 / DBFTHFp[38], 4); else
                Osignif[38] = Double.NaN;

            for (int i = 24; i <= 25; i++)
                if (double.IsNaN(Ostatod[i])) Osignif[i] = Double.NaN; else
                    if (Octip[i] == "Back") Osignif[i] = Math.Round(DBFTHFu[i], 4); else
                    if (Octip[i] == "Lay") Osignif[i] = Math.Round(1 - DBFTHFu[i], 4); else Osignif[i] = Double.NaN;

            for (int i = 56; i <= 72; i++)
                if (double.IsNaN(Ostatod[i])) Osignif[i] = Double.NaN; else
                    if (Octip[i] == "Back") Osignif[i] = Math.Round(DBFTHFu[i], 4); else
                    if (Octip[i] == "Lay") Osignif[i] = Math.Round(1 - DBFTHFu[i], 4); else Osignif[i] = Double.NaN;

            #endregion
            // Row order is fixed and the save handler relies on it. The rows are: 0 header, 1 to 3
            // full-time, 5 header and 6 to 8 half-time, 10 header and 11 to 12 draw-no-bet, 14
            // header and 15 to 16 both-teams-to-score, 18 header and 19 to 24 Under, 26 header and
            // 27 to 28 won-both-halves, 30 header and 31 to 47 correct scores, 49 header and 50 to
            // 51 first-half goals, with blank rows between sections. Header and blank rows fill
            // only cell 0.
            dataGridView1.Rows.Add("Full-time result");
            // One bold style object is assigned to every section header cell, so all headers share
            // it and its colour.
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            style.Font = new Font(dataGridView1.Font, FontStyle.Bold);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style = style;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            int n = 6;
            // The values follow the cell order: label, tipus "2" count, tipus "3" count, mean,
            // blended probability ×100 (shown without a % sign), FTU, spacer, tipus "1" count, its
            // probability, FTHFu, spacer, final probability, final fair odds, price, Otipus, the
            // hidden Custom cell, Octip, win-exchange and win-real. Win figures show as text, e.g.
            // 0.4 becomes "40%".
            dataGridView1.Rows.Add(f.dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString(), Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            // Greys the statistic cells 1 to 12 and skips the two narrow spacer columns at cells 6
            // and 10.
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            // Cell 13 is the price and cell 15 the hidden Custom cell. Cell 16 holds Octip, and
            // cells 17 and 18 the two win figures.
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);
            n++;
            // Row 2 is team2's full-time row from slot 7, styled like row 1.
            dataGridView1.Rows.Add(f.dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString(), Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);
            n++;
            // Row 3 is the full-time draw row from slot 8.
            dataGridView1.Rows.Add("Draw", Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);

            // Blank separator (row 4); it stays null in the price column, so the save handler
            // skips it.
            dataGridView1.Rows.Add("");
            // Half-time header at row 5; the style assignment below reuses the same bold object.
            dataGridView1.Rows.Add("Half-time result");
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style = style;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            // Half-time rows 6 to 8 come from slots 15 to 17.
            n = 15;
            dataGridView1.Rows.Add(f.dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString(), Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);
            n++;
            dataGridView1.Rows.Add(f.dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString(), Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);
            n++;
            dataGridView1.Rows.Add("Draw", Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);

            dataGridView1.Rows.Add("");
            // Draw-no-bet header at row 10, with rows 11 and 12 from slots 11 and 12.
            dataGridView1.Rows.Add("Draw No Bet");
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style = style;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            n = 11;
            dataGridView1.Rows.Add(f.dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString(), Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);
            n++;
            dataGridView1.Rows.Add(f.dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString(), Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);

            dataGridView1.Rows.Add("");
            // Both-teams-to-score header at row 14, with rows 15 (Yes, slot 28) and 16 (No, slot
            // 29).
            dataGridView1.Rows.Add("Both Teams To Score");
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style = style;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            n = 28;
            dataGridView1.Rows.Add("Yes", Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);
            n++;
            dataGridView1.Rows.Add("No", Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);

            dataGridView1.Rows.Add("");
            // Under header at row 18.
            dataGridView1.Rows.Add("Under X Goals");
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style = style;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            // Rows 19 to 24 come from slots 33 to 38. The label is n − 31.5, so slot 33 shows as
            // "U 1.5". Slot 32, a total of 0 goals, gets no row.
            for (n = 33; n <= 38; n++) {
                dataGridView1.Rows.Add("U " + (n - 31.5).ToString(), Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
                for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);
            }

            dataGridView1.Rows.Add("");
            // Won-both-halves header at row 26, with rows 27 and 28 from slots 24 and 25.
            dataGridView1.Rows.Add("Win Both Halves");
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style = style;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            n = 24;
            dataGridView1.Rows.Add(f.dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString(), Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);
            n++;
            dataGridView1.Rows.Add(f.dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString(), Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);

            dataGridView1.Rows.Add("");
            // Correct-score header at row 30; rows 31 to 47 come from slots 56 to 72.
            dataGridView1.Rows.Add("Full-time Correct Score");
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style = style;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            for (n = 56; n <= 72; n++) {
                string scoreLabel = "";
                // Labels follow the same 56 + 4a + b order as the counters and prices. The final
                // slot 72 is the bucket for all other scores.
                switch (n) {
                    case 56:
                        scoreLabel = "0-0";
                        break;
                    case 57:
                        scoreLabel = "0-1";
                        break;
                    case 58:
                        scoreLabel = "0-2";
                        break;
                    case 59:
                        scoreLabel = "0-3";
                        break;
                    case 60:
                        scoreLabel = "1-0";
                        break;
                    case 61:
                        scoreLabel = "1-1";
                        break;
                    case 62:
                        scoreLabel = "1-2";
                        break;
                    case 63:
                        scoreLabel = "1-3";
                        break;
                    case 64:
                        scoreLabel = "2-0";
                        break;
                    case 65:
                        scoreLabel = "2-1";
                        break;
                    case 66:
                        scoreLabel = "2-2";
                        break;
                    case 67:
                        scoreLabel = "2-3";
                        break;
                    case 68:
                        scoreLabel = "3-0";
                        break;
                    case 69:
                        scoreLabel = "3-1";
                        break;
                    case 70:
                        scoreLabel = "3-2";
                        break;
                    case 71:
                        scoreLabel = "3-3";
                        break;
                    case 72:
                        scoreLabel = "AUCS";
                        break;
                }
                dataGridView1.Rows.Add(scoreLabel, Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
                for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);
            }

            dataGridView1.Rows.Add("");
            // First-half goals header at row 49, with rows 50 (Under 1.5, slot 40) and 51 (Over
            // 1.5, slot 41).
            dataGridView1.Rows.Add("First Half Goals");
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style = style;
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            n = 40;
            dataGridView1.Rows.Add("U 1.5", Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);
            n++;
            dataGridView1.Rows.Add("O 1.5", Math.Round(FTHf[n], 2), Math.Round(FTHfp[n], 2), Math.Round(FTD[n], 2), Math.Round(FTHfP[n] * 100, 2).ToString(), Math.Round(FTU[n], 2), "", Math.Round(FTHFU[n], 2), Math.Round(FTHFf[n] * 100, 2).ToString() + "%", Math.Round(FTHFu[n], 2), "", Math.Round(DBFTHFu[n] * 100, 2).ToString() + "%", Math.Round(DBFTHFp[n], 2), Math.Round(backodds[n], 2), Otipus[n], "", Octip[n], (!double.IsNaN(Ostatod[n]) ? (100 * Ostatod[n]).ToString() + "%" : ""), (!double.IsNaN(Osignif[n]) ? (100 * Osignif[n]).ToString() + "%" : ""));
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[0].Style.BackColor = Color.FromArgb(255, 255, 204, 0);
            for (int i = 1; i <= 12; i++) if (i != 6 && i != 10) dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[i].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[13].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[15].Style.BackColor = Color.FromArgb(255, 204, 255, 204);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[16].Style.BackColor = Color.FromArgb(255, 255, 255, 153);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[17].Style.BackColor = Color.FromArgb(255, 192, 192, 192);
            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells[18].Style.BackColor = Color.FromArgb(255, 255, 255, 0);

        }

        /// <summary>
        /// Keeps the grid filling the window after every resize.
        /// </summary>
        private void Form3_Resize(object sender, EventArgs e) {
            meret();
        }

        /// <summary>
        /// Saves the displayed suggestions by team pair, date and bet code, reading each row's
        /// values back from the grid cells, not from the arrays.
        /// </summary>
        private void mentésToolStripMenuItem_Click(object sender, EventArgs e) {
            try {
                // The connection is disposed at the end of the block.
                using (MySqlConnection conn = new MySqlConnection(myConnectionString)) {
                    conn.Open();


                    string cs1 = "";
                    string cs2 = "";
                    // Maps the grid's team name to the name stored in tippmentes through the
                    // csapatnevek2 table. If a name has no mapping row, ExecuteScalar returns null
                    // and ToString throws, so the outer catch reports it before anything is
                    // written.
                    string sql = "SELECT oddsportal FROM csapatnevek2 WHERE betfair=@betfair LIMIT 1";
                    using (MySqlCommand cmd = new MySqlCommand(sql, conn)) {
                        cmd.Parameters.AddWithValue("@betfair", f.dataGridView1.SelectedRows[0].Cells["team1"].Value.ToString());
                        cs1 = cmd.ExecuteScalar().ToString();
                    }
                    sql = "SELECT oddsportal FROM csapatnevek2 WHERE betfair=@betfair  LIMIT 1";
                    using (MySqlCommand cmd = new MySqlCommand(sql, conn)) {
                        cmd.Parameters.AddWithValue("@betfair", f.dataGridView1.SelectedRows[0].Cells["team2"].Value.ToString());
                        cs2 = cmd.ExecuteScalar().ToString();
                    }
                    // Takes the text before the first space, turns dashes into dots and parses it
                    // with the pattern "yyyy.MM.dd." including the final dot. Text that does not
                    // fit throws into the outer catch before the loop writes anything.
                    DateTime _date = DateTime.ParseExact(f.dataGridView1.SelectedRows[0].Cells["datum"].Value.ToString().Split(' ')[0].Replace("-", "."), "yyyy.MM.dd.", CultureInfo.InvariantCulture);

                    // Walks every grid row by position. Header and blank rows were added with only
                    // cell 0, so their price cell is null and the check below skips them.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++) {
                        if (dataGridView1.Rows[i].Cells["Column14"].Value != null) {
                            string Ttip = "";
                            // Turns row positions into bet codes, and only works while the row
                            // order built in Form3_Load is unchanged. Inserting a row there shifts
                            // every later code. Positions with no case, such as row 47 (the last
                            // correct-score row), leave the code empty and are not saved.
                            switch (i) {
                                case 1:
                                    Ttip = "FTH";
                                    break;
                                case 2:
                                    Ttip = "FTA";
                                    break;
                                case 3:
                                    Ttip = "FTD";
                                    break;
                                case 6:
                                    Ttip = "HTH";
                                    break;
                                case 7:
                                    Ttip = "HTA";
                                    break;
                                case 8:
                                    Ttip = "HTD";
                                    break;
                                case 11:
                                    Ttip = "DNBH";
                                    break;
                                case 12:
                                    Ttip = "DNBA";
                                    break;
                                case 15:
                                    Ttip = "BTSY";
                                    break;
                                case 16:
                                    Ttip = "BTSN";
                                    break;
                                case 19:
                                    Ttip = "U15";
                                    break;
                                case 20:
                                    Ttip = "U25";
                                    break;
                                case 21:
                                    Ttip = "U35";
                                    break;
                                case 22:
                                    Ttip = "U45";
                                    break;
                                case 23:
                                    Ttip = "U55";
                                    break;
                                case 24:
                                    Ttip = "U65";
                                    break;
                                case 27:
                                    Ttip = "WBHH";
                                    break;
                                case 28:
                                    Ttip = "WBHA";
                                    break;
                                case 31:
                                    Ttip = "FT00";
                                    break;
                                case 32:
                                    Ttip = "FT01";
                                    break;
                                case 33:
                                    Ttip = "FT02";
                                    break;
                                case 34:
                                    Ttip = "FT03";
                                    break;
                                case 35:
                                    Ttip = "FT10";
                                    break;
                                case 36:
                                    Ttip = "FT11";
                                    break;
                                case 37:
                                    Ttip = "FT12";
                                    break;
                                case 38:
                                    Ttip = "FT13";
                                    break;
                                case 39:
                                    Ttip = "FT20";
                                    break;
                                case 40:
                                    Ttip = "FT21";
                                    break;
                                case 41:
                                    Ttip = "FT22";
                                    break;
                                case 42:
                                    Ttip = "FT23";
                                    break;
                                case 43:
                                    Ttip = "FT30";
                                    break;
                                case 44:
                                    Ttip = "FT31";
                                    break;
                                case 45:
                                    Ttip = "FT32";
                                    break;
                                case 46:
                                    Ttip = "FT33";
                                    break;
                                case 50:
                                    Ttip = "HTU15";
                                    break;
                                case 51:
                                    Ttip = "HTO15";
                                    break;
                                default:
                                    break;
                            }
                            if (Ttip != "") {
                                int id = 0;
                                // Looks for an existing record with the same team pair, date and
                                // code. Any error here is swallowed and leaves id at 0, which
                                // leads to an insert. The reader is disposed before the next
                                // command runs on the same connection.
                                try {
                                    sql = "SELECT tippmentesid FROM tippmentes WHERE team1 = @team1 AND team2 = @team2 AND datum = @datum AND tipus = @tipus";
                                    using (MySqlCommand cmd = new MySqlCommand(sql, conn)) {
                                        cmd.Parameters.AddWithValue("@team1", cs1);
                                        cmd.Parameters.AddWithValue("@team2", cs2);
                                        cmd.Parameters.AddWithValue("@datum", _date);
                                        cmd.Parameters.AddWithValue("@tipus", Ttip);
                                        using (MySqlDataReader reader = cmd.ExecuteReader()) {
                                            if (reader.HasRows) {
                                                reader.Read();
                                                id = Convert.ToInt32(reader["tippmentesid"]);
                                            }
                                        }
                                    }
                                } catch {
                                }

                                // No existing record, so a new one is inserted. The javaslat2
                                // column gets the @javlat parameter.
                                if (id == 0) {
                                    sql = "INSERT INTO tippmentes (team1, team2, datum, tipus, odds, calcodds, calcodds2, javaslat, javaslat2) VALUES (@team1, @team2, @datum, @tipus, @odds, @calcodds, @calcodds2, @javaslat, @javlat)";
                                    using (MySqlCommand cmd = new MySqlCommand(sql, conn)) {
                                        cmd.Parameters.AddWithValue("@team1", cs1);
                                        cmd.Parameters.AddWithValue("@team2", cs2);
                                        cmd.Parameters.AddWithValue("@datum", _date);
                                        cmd.Parameters.AddWithValue("@tipus", Ttip);
                                        // The price cell holds a rounded double, so an unquoted
                                        // selection is stored as 0.
                                        cmd.Parameters.AddWithValue("@odds", Convert.ToDouble(dataGridView1.Rows[i].Cells["Column14"].Value));
                                        // calcodds2 comes from cell Column13, the final fair odds,
                                        // and calcodds from Column6, the tipus "2"/"3" fair odds.
                                        // A value that fails to convert leaves null.
                                        double? calcodds2 = null;
                                        try {
                                            calcodds2 = Convert.ToDouble(dataGridView1.Rows[i].Cells["Column13"].Value);
                                        } catch {
                                        }
                                        double? calcodds = null;
                                        try {
                                            calcodds = Convert.ToDouble(dataGridView1.Rows[i].Cells["Column6"].Value);
                                        } catch {
                                        }
                                        // Null or infinite values are stored as database NULL.
                                        // Final fair odds become infinite when the blended
                                        // probability was 0.
                                        if (calcodds2 == null || Double.IsInfinity(calcodds2.Value)) cmd.Parameters.AddWithValue("@calcodds2", DBNull.Value);
                                        else cmd.Parameters.AddWithValue("@calcodds2", calcodds2.Value);
                                        if (calcodds == null || Double.IsInfinity(calcodds.Value)) cmd.Parameters.AddWithValue("@calcodds", DBNull.Value);
                                        else cmd.Parameters.AddWithValue("@calcodds", calcodds.Value);

                                        // Column21 (Otipus) goes to javaslat and Column16 (Octip)
                                        // to javaslat2. "Lay"/"L" is stored as "L" and "Back"/"B"
                                        // as "B". Any other text, such as an empty cell, is stored
                                        // unchanged.
                                        string javaslat = "";
                                        if (dataGridView1.Rows[i].Cells["Column21"].Value != null)
                                            javaslat = dataGridView1.Rows[i].Cells["Column21"].Value.ToString();
                                        if (javaslat == "Lay" || javaslat == "L") javaslat = "L"; else if (javaslat == "Back" || javaslat == "B") javaslat = "B";
                                        string javlat = "";
                                        if (dataGridView1.Rows[i].Cells["Column16"].Value != null)
                                            javlat = dataGridView1.Rows[i].Cells["Column16"].Value.ToString();
                                        if (javlat == "Lay" || javlat == "L") javlat = "L"; else if (javlat == "Back" || javlat == "B") javlat = "B";
                                        cmd.Parameters.AddWithValue("@javaslat", javaslat);
                                        cmd.Parameters.AddWithValue("@javlat", javlat);
                                        cmd.ExecuteNonQuery();
                                    }
                                } else {
                                    // Existing record: the same key match is used, the prices,
                                    // odds and both suggestions are rewritten, and auto is set to
                                    // 0.
                                    sql = "UPDATE tippmentes SET auto=0, calcodds=@calcodds, calcodds2=@calcodds2, odds = @odds, javaslat = @javaslat, javaslat2 = @javlat WHERE team1 = @team1 AND team2 = @team2 AND datum = @datum and tipus = @tipus";
                                    double? calcodds2 = null;
                                    try {
                                        calcodds2 = Convert.ToDouble(dataGridView1.Rows[i].Cells["Column13"].Value);
                                    } catch {
                                    }
                                    double? calcodds = null;
                                    try {
                                        calcodds = Convert.ToDouble(dataGridView1.Rows[i].Cells["Column6"].Value);
                                    } catch {
                                    }
                                    using (MySqlCommand cmd = new MySqlCommand(sql, conn)) {
                                        cmd.Parameters.AddWithValue("@team1", cs1);
                                        cmd.Parameters.AddWithValue("@team2", cs2);
                                        cmd.Parameters.AddWithValue("@datum", _date);
                                        cmd.Parameters.AddWithValue("@tipus", Ttip);
                                        cmd.Parameters.AddWithValue("@odds", Convert.ToDouble(dataGridView1.Rows[i].Cells["Column14"].Value));
                                        if (calcodds2 == null || Double.IsInfinity(calcodds2.Value)) cmd.Parameters.AddWithValue("@calcodds2", DBNull.Value);
                                        else cmd.Parameters.AddWithValue("@calcodds2", calcodds2.Value);
                                        if (calcodds == null || Double.IsInfinity(calcodds.Value)) cmd.Parameters.AddWithValue("@calcodds", DBNull.Value);
                                        else cmd.Parameters.AddWithValue("@calcodds", calcodds.Value);
                                        string javaslat = "";
                                        if (dataGridView1.Rows[i].Cells["Column21"].Value != null)
                                            javaslat = dataGridView1.Rows[i].Cells["Column21"].Value.ToString();
                                        if (javaslat == "Lay" || javaslat == "L") javaslat = "L"; else if (javaslat == "Back" || javaslat == "B") javaslat = "B";
                                        string javlat = "";
                                        if (dataGridView1.Rows[i].Cells["Column16"].Value != null)
                                            javlat = dataGridView1.Rows[i].Cells["Column16"].Value.ToString();
                                        if (javlat == "Lay" || javlat == "L") javlat = "L"; else if (javlat == "Back" || javlat == "B") javlat = "B";
                                        cmd.Parameters.AddWithValue("@javaslat", javaslat);
                                        cmd.Parameters.AddWithValue("@javlat", javlat);
                                        cmd.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                // Shows the message and stack trace. Each command runs on its own and nothing here
                // wraps them in a transaction, so rows saved before the failure stay saved.
                MessageBox.Show(ex.Message + ex.StackTrace);
            }
        }

        /// <summary>
        /// Standard form disposal, which disposes the designer container when it exists.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. The order of the AddRange call fixes the cell indexes 0 to 18 used
        /// by Form3_Load. The AVER, first Prob. and Custom columns are hidden, and the two
        /// blank-header 15 px columns are the spacers at cells 6 and 10.
        /// </summary>
        private void InitializeComponent() {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            this.dataGridView1 = new DataGridView();
            this.menuStrip1 = new MenuStrip();
            this.mentésToolStripMenuItem = new ToolStripMenuItem();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.Column5 = new DataGridViewTextBoxColumn();
            this.Column6 = new DataGridViewTextBoxColumn();
            this.Column10 = new DataGridViewTextBoxColumn();
            this.Column7 = new DataGridViewTextBoxColumn();
            this.Column8 = new DataGridViewTextBoxColumn();
            this.Column9 = new DataGridViewTextBoxColumn();
            this.Column11 = new DataGridViewTextBoxColumn();
            this.Column12 = new DataGridViewTextBoxColumn();
            this.Column13 = new DataGridViewTextBoxColumn();
            this.Column14 = new DataGridViewTextBoxColumn();
            this.Column21 = new DataGridViewTextBoxColumn();
            this.Custom = new DataGridViewLinkColumn();
            this.Column16 = new DataGridViewTextBoxColumn();
            this.Column17 = new DataGridViewTextBoxColumn();
            this.Column18 = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column10,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column11,
            this.Column12,
            this.Column13,
            this.Column14,
            this.Column21,
            this.Custom,
            this.Column16,
            this.Column17,
            this.Column18});
            this.dataGridView1.Location = new Point(12, 27);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new Size(984, 501);
            this.dataGridView1.TabIndex = 2;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.mentésToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(980, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // mentésToolStripMenuItem
            // 
            this.mentésToolStripMenuItem.Name = "mentésToolStripMenuItem";
            this.mentésToolStripMenuItem.Size = new Size(58, 20);
            this.mentésToolStripMenuItem.Text = "Mentés";
            this.mentésToolStripMenuItem.Click += new EventHandler(this.mentésToolStripMenuItem_Click);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.Column1.HeaderText = "";
            this.Column1.MinimumWidth = 150;
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column2.DefaultCellStyle = dataGridViewCellStyle1;
            this.Column2.HeaderText = "Home";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 41;
            // 
            // Column3
            // 
            this.Column3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column3.DefaultCellStyle = dataGridViewCellStyle2;
            this.Column3.HeaderText = "Away";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 39;
            // 
            // Column4
            // 
            this.Column4.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column4.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column4.HeaderText = "AVER";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            this.Column4.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column4.Visible = false;
            this.Column4.Width = 42;
            // 
            // Column5
            // 
            this.Column5.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column5.DefaultCellStyle = dataGridViewCellStyle4;
            this.Column5.HeaderText = "Prob.";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            this.Column5.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column5.Visible = false;
            this.Column5.Width = 38;
            // 
            // Column6
            // 
            this.Column6.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column6.DefaultCellStyle = dataGridViewCellStyle5;
            this.Column6.HeaderText = "Odds";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 38;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "";
            this.Column10.Name = "Column10";
            this.Column10.ReadOnly = true;
            this.Column10.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column10.Width = 15;
            // 
            // Column7
            // 
            this.Column7.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column7.DefaultCellStyle = dataGridViewCellStyle6;
            this.Column7.HeaderText = "H2H";
            this.Column7.Name = "Column7";
            this.Column7.ReadOnly = true;
            this.Column7.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column7.Width = 35;
            // 
            // Column8
            // 
            this.Column8.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column8.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column8.HeaderText = "Prob.";
            this.Column8.Name = "Column8";
            this.Column8.ReadOnly = true;
            this.Column8.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column8.Width = 38;
            // 
            // Column9
            // 
            this.Column9.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column9.DefaultCellStyle = dataGridViewCellStyle8;
            this.Column9.HeaderText = "Odds";
            this.Column9.Name = "Column9";
            this.Column9.ReadOnly = true;
            this.Column9.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column9.Width = 38;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "";
            this.Column11.Name = "Column11";
            this.Column11.ReadOnly = true;
            this.Column11.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column11.Width = 15;
            // 
            // Column12
            // 
            this.Column12.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column12.DefaultCellStyle = dataGridViewCellStyle9;
            this.Column12.HeaderText = "AVER2";
            this.Column12.Name = "Column12";
            this.Column12.ReadOnly = true;
            this.Column12.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column12.Width = 48;
            // 
            // Column13
            // 
            this.Column13.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column13.DefaultCellStyle = dataGridViewCellStyle10;
            this.Column13.HeaderText = "Odds";
            this.Column13.Name = "Column13";
            this.Column13.ReadOnly = true;
            this.Column13.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column13.Width = 38;
            // 
            // Column14
            // 
            this.Column14.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column14.DefaultCellStyle = dataGridViewCellStyle11;
            this.Column14.HeaderText = "Betfair odds";
            this.Column14.Name = "Column14";
            this.Column14.ReadOnly = true;
            this.Column14.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column14.Width = 69;
            // 
            // Column21
            // 
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column21.DefaultCellStyle = dataGridViewCellStyle12;
            this.Column21.HeaderText = "";
            this.Column21.Name = "Column21";
            this.Column21.ReadOnly = true;
            this.Column21.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column21.Width = 30;
            // 
            // Custom
            // 
            this.Custom.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Custom.DefaultCellStyle = dataGridViewCellStyle13;
            this.Custom.HeaderText = "Custom";
            this.Custom.Name = "Custom";
            this.Custom.ReadOnly = true;
            this.Custom.Resizable = DataGridViewTriState.True;
            this.Custom.Visible = false;
            this.Custom.Width = 48;
            // 
            // Column16
            // 
            this.Column16.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column16.DefaultCellStyle = dataGridViewCellStyle14;
            this.Column16.HeaderText = "Automatic";
            this.Column16.Name = "Column16";
            this.Column16.ReadOnly = true;
            this.Column16.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column16.Width = 60;
            // 
            // Column17
            // 
            this.Column17.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column17.DefaultCellStyle = dataGridViewCellStyle15;
            this.Column17.HeaderText = "Win Betfair";
            this.Column17.Name = "Column17";
            this.Column17.ReadOnly = true;
            this.Column17.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column17.Width = 65;
            // 
            // Column18
            // 
            this.Column18.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.TopCenter;
            this.Column18.DefaultCellStyle = dataGridViewCellStyle16;
            this.Column18.HeaderText = "Win Real";
            this.Column18.Name = "Column18";
            this.Column18.ReadOnly = true;
            this.Column18.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.Column18.Width = 57;
            // 
            // Form3
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(980, 587);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form3";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Kiértékelés";
            this.Load += new EventHandler(this.Form3_Load);
            this.Resize += new EventHandler(this.Form3_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
