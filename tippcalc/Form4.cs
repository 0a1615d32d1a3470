/*
 * Form4 runs a batch analysis over match rows in MySQL. button1 repeatedly picks one random
 * eligible match from eredmenyek2 and loads three sets of earlier results for its two teams. It
 * tallies outcome counts for each set, turns them into frequencies and reciprocal odds, and
 * compares those with the match's stored odds. It then inserts up to six tippmentes3 rows inside a
 * transaction; those rows exclude the match from the next pick, so the loop runs until the pick
 * returns nothing. button2 walks tippmentes3 rows with zold = 1 and kesz = 0, reruns the same
 * history-window checks and sets kesz = 1, clearing zold and the suggestion columns when the
 * history is thin; meccstipus carries one loaded result from a history query to the tally loop.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace tippcalc
{
    public partial class Form4 : Form
    {
        /// <summary>
        /// Set once in the constructor; each click handler builds a new MySqlConnection from it, so
        /// the form keeps no connection open between clicks.
        /// </summary>
        public string myConnectionString;
        /// <summary>
        /// Copies the connection string reference from form1 when the form is built; a later
        /// reassignment of Form1's field does not reach this copy, so Form1 must hold the final
        /// string before Form4 is created.
        /// </summary>
        public Form4(Form1 form1)
        {
            InitializeComponent();
            myConnectionString = form1.myConnectionString;
        }

        /// <summary>
        /// Processes matches one per loop pass, all on the same connection, until the first query
        /// finds none left; any exception aborts the remaining passes and is shown in a message
        /// box.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            string query = "";
            try
            {
                // The using block closes the connection on every exit, including the early return
                // when no eligible match remains and the jump to the catch block.
                using (var conn = new MySqlConnection(myConnectionString))
                {
                    conn.Open();

                    // vantovabbi drives the loop: it is cleared before each pick and set back to 1
                    // only when the pick returns a row, while the empty case leaves the method
                    // through return before the loop test runs.
                    int vantovabbi = 1;
                    while (vantovabbi == 1)
                    {

                        // Picks one random match that has odds1 and a bookmaker, has fontos = 1
                        // and has no row in tippmentes or tippmentes3; the left joins with the IS
                        // NULL tests keep only unjoined matches, so the rows this pass inserts
                        // into tippmentes3 keep the same match out of the next pick.
                        query = "select eredmenyid, eredmenyek2.team1, eredmenyek2.team2, eredmenyek2.datum, blinkek_id, odds1, odds2, odds3, htodds1, htodds2, htodds3  from eredmenyek2   " +
                            "left join tippmentes on tippmentes.eredmeny_id = eredmenyid  "+
                            "left join tippmentes3 on tippmentes3.eredmeny_id = eredmenyid  "+
                            "where odds1 is not null AND fontos = 1 AND tippmentes.tippmentesid is null AND tippmentes3.tippmentesid is null  AND bookmaker IS NOT NULL ORDER BY RAND() LIMIT 1";

                        vantovabbi = 0;


                        // Defaults for the picked match; the reader overwrites them before any
                        // later query uses them, because the no-row case returns first.
                        string team1 = "";
                        string team2 = "";
                        int blinkekid = -1;
                        // Nullable so that a DBNull odds column stays null and later leaves its
                        // slot in the odds array at zero, which the insert step treats as no odds.
                        double? odds10 = null;
                        double? odds20 = null;
                        double? odds30 = null;
                        int meccsid = -1;
                        double? odds11 = null;
                        double? odds21 = null;
                        double? odds31 = null;
                        // maxdate becomes the picked match's datum and bounds all three history
                        // queries, so only matches strictly before it are loaded.
                        DateTime maxdate = DateTime.Now;
                        using (var command = new MySqlCommand(query, conn)) //most már csak a nagy táblából
                        {
                            using (MySqlDataReader sorok = command.ExecuteReader())
                            {
                                // HasRows false means no eligible match is left; the else branch
                                // then returns from the handler, which is the normal way the loop
                                // ends.
                                if (sorok.HasRows)
                                {
                                    vantovabbi = 1;
                                    // Only the first row is read; LIMIT 1 makes it the only one.
                                    sorok.Read();
                                    team1 = sorok["team1"].ToString();
                                    team2 = sorok["team2"].ToString();
                                    // Convert.ToInt32 and Convert.ToDateTime throw on DBNull, so a
                                    // picked row with a null blinkek_id, eredmenyid or datum ends
                                    // the whole run through the outer catch.
                                    blinkekid = Convert.ToInt32(sorok["blinkek_id"]);
                                    meccsid = Convert.ToInt32(sorok["eredmenyid"]);
                                    maxdate = Convert.ToDateTime(sorok["datum"]);
                                    // Each odds column is converted only when it is not DBNull, so
                                    // a missing value leaves its nullable at null.
                                    if (!Convert.IsDBNull(sorok["odds1"])) odds10 = Convert.ToDouble(sorok["odds1"]);
                                    if (!Convert.IsDBNull(sorok["odds2"])) odds20 = Convert.ToDouble(sorok["odds2"]);
                                    if (!Convert.IsDBNull(sorok["odds3"])) odds30 = Convert.ToDouble(sorok["odds3"]);
                                    if (!Convert.IsDBNull(sorok["htodds1"])) odds11 = Convert.ToDouble(sorok["htodds1"]);
                                    if (!Convert.IsDBNull(sorok["htodds2"])) odds21 = Convert.ToDouble(sorok["htodds2"]);
                                    if (!Convert.IsDBNull(sorok["htodds3"])) odds31 = Convert.ToDouble(sorok["htodds3"]);
                                }
                                else return;
                            }
                        }

                        // meccsek betöltése a lehetséges utolsó 25 nagydijból az egyik csapat, másik , valamint a legutóbbi 6 kis
                        List<meccstipus> meccsek = new List<meccstipus>();

                        // ablakhiba starts at 0 and is set to 1 by any of the history checks
                        // below; once set it stays set for this match, turns the inserted rows'
                        // zold to 0 and blanks both suggestion columns.
                        int ablakhiba = 0;

                        // kis

                        query = "SELECT * FROM eredmenyek2  WHERE datum < @maxdate AND datum > ADDDATE(@maxdate, INTERVAL -11 YEAR) AND vege1 is not null and vege2 is not null AND team1=@team1 AND team2=@team2 ORDER BY datum DESC";
                        // Loads every earlier result with the same team1 and team2 in the same
                        // columns, within 11 years before maxdate and with both final scores
                        // present; this query has no row limit, and its rows are tagged tipus 1.
                        using (var csapatcommand = new MySqlCommand(query, conn)) // most már csak a nagy táblából
                        {
                            csapatcommand.Parameters.AddWithValue("@team1", team1);
                            csapatcommand.Parameters.AddWithValue("@team2", team2);
                            // maxdate is passed as a DateTime parameter, and ADDDATE with INTERVAL
                            // -11 YEAR computes the lower bound of the window on the server.
                            csapatcommand.Parameters.AddWithValue("@maxdate", maxdate);

                            using (var csapatsor = csapatcommand.ExecuteReader())
                            {
                                while (csapatsor.Read())
                                {
                                    // Each row becomes a meccstipus; Convert.ToInt32 on a DBNull
                                    // felido value throws and ends the run through the outer
                                    // catch.
                                    meccstipus temp = new meccstipus();
                                    temp.datum = Convert.ToDateTime(csapatsor["datum"]);
                                    temp.team1 = csapatsor["team1"].ToString();
                                    temp.team2 = csapatsor["team2"].ToString();
                                    temp.vege1 = Convert.ToInt32(csapatsor["vege1"]);
                                    temp.vege2 = Convert.ToInt32(csapatsor["vege2"]);
                                    temp.felido1 = Convert.ToInt32(csapatsor["felido1"]);
                                    temp.felido2 = Convert.ToInt32(csapatsor["felido2"]);
                                    // tipus 1 routes this row into the k counters in the tally
                                    // loop.
                                    temp.tipus = 1;
                                    meccsek.Add(temp);
                                }
                            }
                        }


                        // Fewer than 6 direct results marks the history as thin; at this point
                        // meccsek holds only tipus 1 rows, so Count is exactly the number of
                        // direct results.
                        if (meccsek.Count < 6)
                        {
                            ablakhiba = 1;
                        }




                        // utolsobaj1 holds the previous row's bajnokiev for the gap check, with 0
                        // meaning no row has been read yet.
                        int utolsobaj1 = 0;
                        int darab = 0;
                        // Loads up to 25 of team1's latest earlier matches in which it sits in the
                        // team1 column, restricted to the picked match's blinkek_id, to fontos = 1
                        // and to the same 11-year window, newest first.
                        query = "SELECT * FROM eredmenyek2  WHERE datum < @maxdate AND blinkek_id = @blinkek_id" +
                            " AND datum > ADDDATE(@maxdate, INTERVAL -11 YEAR) AND vege1 is not null and vege2 is not null AND eredmenyek2.fontos = 1 AND team1=@team1  ORDER BY datum DESC LIMIT 25 ";
                        using (var csapatcommand = new MySqlCommand(query, conn)) // most már csak a nagy táblából
                        {
                            csapatcommand.Parameters.AddWithValue("@blinkek_id", blinkekid.ToString());
                            csapatcommand.Parameters.AddWithValue("@team1", team1);
                            csapatcommand.Parameters.AddWithValue("@team2", team2);
                            csapatcommand.Parameters.AddWithValue("@maxdate", maxdate);

                            using (var csapatsor = csapatcommand.ExecuteReader())
                            {
                                while (csapatsor.Read())
                                {
                                    // Rows arrive newest first, so consecutive bajnokiev values
                                    // are compared in descending order; a jump of more than 1,
                                    // such as 12 followed by 10, marks a gap and sets ablakhiba,
                                    // while 12 followed by 11 or another 12 passes.
                                    int aktbajnokiev = Convert.ToInt32(csapatsor["bajnokiev"]);

                                    // The first row only seeds utolsobaj1, because there is
                                    // nothing earlier to compare it with.
                                    if (utolsobaj1 != 0)
                                    {
                                        if (Math.Abs(aktbajnokiev - utolsobaj1) > 1) ablakhiba = 1;
                                    }

                                    // Updated after the check, so each row is compared only with
                                    // the row read just before it.
                                    utolsobaj1 = aktbajnokiev;

                                    meccstipus temp = new meccstipus();
                                    temp.datum = Convert.ToDateTime(csapatsor["datum"]);
                                    temp.team1 = csapatsor["team1"].ToString();
                                    temp.team2 = csapatsor["team2"].ToString();
                                    temp.vege1 = Convert.ToInt32(csapatsor["vege1"]);
                                    temp.vege2 = Convert.ToInt32(csapatsor["vege2"]);
                                    temp.felido1 = Convert.ToInt32(csapatsor["felido1"]);
                                    temp.felido2 = Convert.ToInt32(csapatsor["felido2"]);
                                    // tipus 2 routes this row into the h counters, which later
                                    // fill revreszdup.
                                    temp.tipus = 2;
                                    meccsek.Add(temp);
                                    darab++;
                                }
                            }
                        }

                        // darab counts the rows read. Fewer than 25 means the window could
                        // not be filled, and that also counts as thin history.
                        if (darab < 25) ablakhiba = 1;



                        // Reset so that the gap check and the row count restart for the team2
                        // query instead of continuing from team1's last row.
                        utolsobaj1 = 0;
                        darab = 0;
                        // Same window and filters as the previous query, but for team2 in the
                        // team2 column; rows are tagged tipus 3 and feed the v counters, which
                        // later fill reversz.
                        query = "SELECT * FROM eredmenyek2 WHERE datum < @maxdate AND blinkek_id = @blinkek_id" +
                            " AND datum > ADDDATE(@maxdate, INTERVAL -11 YEAR) AND vege1 is not null and vege2 is not null AND eredmenyek2.fontos = 1 AND team2=@team2  ORDER BY datum DESC LIMIT 25 ";
                        using (var csapatcommand2 = new MySqlCommand(query, conn)) // most már csak a nagy táblából
                        {
                            csapatcommand2.Parameters.AddWithValue("@blinkek_id", blinkekid.ToString());
                            csapatcommand2.Parameters.AddWithValue("@team1", team1);
                            csapatcommand2.Parameters.AddWithValue("@team2", team2);
                            csapatcommand2.Parameters.AddWithValue("@maxdate", maxdate);

                            using (var csapatsor2 = csapatcommand2.ExecuteReader())
                            {
                                while (csapatsor2.Read())
                                {
                                    // Same bajnokiev gap check as for team1, applied to team2's
                                    // rows.
                                    int aktbajnokiev = Convert.ToInt32(csapatsor2["bajnokiev"]);

                                    if (utolsobaj1 != 0)
                                    {
                                        if (Math.Abs(aktbajnokiev - utolsobaj1) > 1) ablakhiba = 1;
                                    }

                                    utolsobaj1 = aktbajnokiev;

                                    meccstipus temp = new meccstipus();
                                    temp.datum = Convert.ToDateTime(csapatsor2["datum"]);
                                    temp.team1 = csapatsor2["team1"].ToString();
                                    temp.team2 = csapatsor2["team2"].ToString();
                                    temp.vege1 = Convert.ToInt32(csapatsor2["vege1"]);
                                    temp.vege2 = Convert.ToInt32(csapatsor2["vege2"]);
                                    temp.felido1 = Convert.ToInt32(csapatsor2["felido1"]);
                                    temp.felido2 = Convert.ToInt32(csapatsor2["felido2"]);
                                    temp.tipus = 3;
                                    meccsek.Add(temp);
                                    darab++;
                                }
                            }
                        }

                        // Same thin-history rule as for team1: fewer than 25 rows from the team2
                        // query sets ablakhiba.
                        if (darab < 25) ablakhiba = 1;

                        // hazai bajnoki meccsek
                        double hgol1 = 0;
                        double hgol2 = 0;
                        double hhtgol1 = 0;
                        double hhtgol2 = 0;
                        // Counters for tipus 2 rows; they are doubles so the later averages and
                        // divisions keep fractions, and each outcome counter rises by at most one
                        // per match.
                        double hhome = 0;
                        double hdraw = 0;
                        double haway = 0;
                        double hhthome = 0;
                        double hhtdraw = 0;
                        double hhtaway = 0;
                        double hau2 = 0;
                        double hbu2 = 0;
                        double hhtu15 = 0;
                        double hhto15 = 0;
                        double h0nm = 0;
                        double h1u25 = 0;
                        double h2u25 = 0;
                        double h3u25 = 0;
                        double h4u25 = 0;
                        double h5u25 = 0;
                        double h6u25 = 0;
                        double hhomeplt = 0;
                        double hawayplt = 0;
                        double hres00 = 0;
                        double hres01 = 0;
                        double hres02 = 0;
                        double hres03 = 0;
                        double hres10 = 0;
                        double hres11 = 0;
                        double hres12 = 0;
                        double hres13 = 0;
                        double hres20 = 0;
                        double hres21 = 0;
                        double hres22 = 0;
                        double hres23 = 0;
                        double hres30 = 0;
                        double hres31 = 0;
                        double hres32 = 0;
                        double hres33 = 0;
                        double hres44 = 0;

                        // vendég bajnoki meccsek
                        double vgol1 = 0;
                        double vgol2 = 0;
                        double vhtgol1 = 0;
                        double vhtgol2 = 0;
                        // Counters for tipus 3 rows, in the same layout as the h group.
                        double vhome = 0;
                        double vdraw = 0;
                        double vaway = 0;
                        double vhthome = 0;
                        double vhtdraw = 0;
                        double vhtaway = 0;
                        double vau2 = 0;
                        double vbu2 = 0;
                        double vhtu15 = 0;
                        double vhto15 = 0;
                        double v0nm = 0;
                        double v1u25 = 0;
                        double v2u25 = 0;
                        double v3u25 = 0;
                        double v4u25 = 0;
                        double v5u25 = 0;
                        double v6u25 = 0;
                        double vhomeplt = 0;
                        double vawayplt = 0;
                        double vres00 = 0;
                        double vres01 = 0;
                        double vres02 = 0;
                        double vres03 = 0;
                        double vres10 = 0;
                        double vres11 = 0;
                        double vres12 = 0;
                        double vres13 = 0;
                        double vres20 = 0;
                        double vres21 = 0;
                        double vres22 = 0;
                        double vres23 = 0;
                        double vres30 = 0;
                        double vres31 = 0;
                        double vres32 = 0;
                        double vres33 = 0;
                        double vres44 = 0;

                        // kis meccsek
                        double kgol1 = 0;
                        double kgol2 = 0;
                        double khtgol1 = 0;
                        double khtgol2 = 0;
                        // Counters for tipus 1 rows, the direct results between the two teams;
                        // they later fill oddszesit.
                        double khome = 0;
                        double kdraw = 0;
                        double kaway = 0;
                        double khthome = 0;
                        double khtdraw = 0;
                        double khtaway = 0;
                        double kau2 = 0;
                        double kbu2 = 0;
                        double khtu15 = 0;
                        double khto15 = 0;
                        double k0nm = 0;
                        double k1u25 = 0;
                        double k2u25 = 0;
                        double k3u25 = 0;
                        double k4u25 = 0;
                        double k5u25 = 0;
                        double k6u25 = 0;
                        double khomeplt = 0;
                        double kawayplt = 0;
                        double kres00 = 0;
                        double kres01 = 0;
                        double kres02 = 0;
                        double kres03 = 0;
                        double kres10 = 0;
                        double kres11 = 0;
                        double kres12 = 0;
                        double kres13 = 0;
                        double kres20 = 0;
                        double kres21 = 0;
                        double kres22 = 0;
                        double kres23 = 0;
                        double kres30 = 0;
                        double kres31 = 0;
                        double kres32 = 0;
                        double kres33 = 0;
                        double kres44 = 0;


                        // Single pass over all loaded rows; tipus decides which of the three
                        // counter groups a row updates, and the three tipus tests are exclusive,
                        // so every row updates exactly one group.
                        for (int j = 0; j < meccsek.Count; j++)
                        {
                            if (meccsek[j].tipus == 1)
                            {
                                try
                                {
                                    double vege1 = meccsek[j].vege1;
                                    double vege2 = meccsek[j].vege2;

                                    // Exact-score grid for scores up to 3 on each side; any result
                                    // with 4 or more on either side, such as 4-1 or 0-5, lands in
                                    // kres44.
                                    if (vege1 == 0 && vege2 == 0) kres00++;
                                    else if (vege1 == 0 && vege2 == 1) kres01++;
                                    else if (vege1 == 0 && vege2 == 2) kres02++;
                                    else if (vege1 == 0 && vege2 == 3) kres03++;
                                    else if (vege1 == 1 && vege2 == 0) kres10++;
                                    else if (vege1 == 1 && vege2 == 1) kres11++;
                                    else if (vege1 == 1 && vege2 == 2) kres12++;
                                    else if (vege1 == 1 && vege2 == 3) kres13++;
                                    else if (vege1 == 2 && vege2 == 0) kres20++;
                                    else if (vege1 == 2 && vege2 == 1) kres21++;
                                    else if (vege1 == 2 && vege2 == 2) kres22++;
                                    else if (vege1 == 2 && vege2 == 3) kres23++;
                                    else if (vege1 == 3 && vege2 == 0) kres30++;
                                    else if (vege1 == 3 && vege2 == 1) kres31++;
                                    else if (vege1 == 3 && vege2 == 2) kres32++;
                                    else if (vege1 == 3 && vege2 == 3) kres33++;
                                    else kres44++;

                                    // These three tests are mutually exclusive and cover every
                                    // score, so khome + kdraw + kaway equals the number of tipus 1
                                    // rows, which the later normalisation relies on.
                                    if (vege1 > vege2) khome++;
                                    if (vege1 == vege2) kdraw++;
                                    if (vege1 < vege2) kaway++;

                                    // Cumulative total-goal buckets: a 2-1 result (3 goals)
                                    // increments k3u25 through k6u25 but not k0nm, k1u25 or k2u25,
                                    // and a 0-0 result increments all seven.
                                    if (vege1 + vege2 == 0) k0nm++;
                                    if (vege1 + vege2 <= 1) k1u25++;
                                    if (vege1 + vege2 <= 2) k2u25++;
                                    if (vege1 + vege2 <= 3) k3u25++;
                                    if (vege1 + vege2 <= 4) k4u25++;
                                    if (vege1 + vege2 <= 5) k5u25++;
                                    if (vege1 + vege2 <= 6) k6u25++;
                                    // Every row increments exactly one of kbu2 and kau2: kbu2 when
                                    // either side scored 0, kau2 when both scored; their sum is
                                    // therefore also the row count.
                                    if (vege1 == 0 || vege2 == 0) kbu2++; else kau2++;

                                    kgol1 = kgol1 + vege1;
                                    kgol2 = kgol2 + vege2;
                                }
                                catch
                                {

                                };

                                try
                                {
                                    double felido1 = meccsek[j].felido1;
                                    double felido2 = meccsek[j].felido2;

                                    // With integer half-time scores these two tests are
                                    // complementary: a total of 0 or 1 counts in khtu15, 2 or more
                                    // in khto15.
                                    if (felido1 + felido2 < 2) khtu15++;
                                    if (felido1 + felido2 > 1) khto15++;

                                    // Half-time outcome split, exclusive in the same way as the
                                    // full-time one, so the three half-time counts also add up to
                                    // the row count.
                                    if (felido1 > felido2) khthome++;
                                    if (felido1 == felido2) khtdraw++;
                                    if (felido1 < felido2) khtaway++;

                                    khtgol1 = khtgol1 + felido1;
                                    khtgol2 = khtgol2 + felido2;
                                }
                                catch
                                {

                                };

                                try
                                {
                                    double felido1 = meccsek[j].felido1;
                                    double felido2 = meccsek[j].felido2;
                                    double vege1 = meccsek[j].vege1;
                                    double vege2 = meccsek[j].vege2;

                                    // Counts a side that led at half time and won by a larger
                                    // margin at full time: 1-0 at half and 3-0 at the end (margin
                                    // 3 greater than 1) counts in khomeplt, while 2-0 then 2-1
                                    // does not.
                                    if (felido1 > felido2 && vege1 > vege2 && vege1 - vege2 > felido1 - felido2) khomeplt++;
                                    if (felido1 < felido2 && vege1 < vege2 && vege2 - vege1 > felido2 - felido1) kawayplt++;

                                }
                                catch
                                {

                                };


                            }

                            // tipus 2 rows get the same tallies as the block above, into the h
                            // counters.
                            if (meccsek[j].tipus == 2)
                            {
                                try
                                {
                                    double vege1 = meccsek[j].vege1;
                                    double vege2 = meccsek[j].vege2;

                                    if (vege1 == 0 && vege2 == 0) hres00++;
                                    else if (vege1 == 0 && vege2 == 1) hres01++;
                                    else if (vege1 == 0 && vege2 == 2) hres02++;
                                    else if (vege1 == 0 && vege2 == 3) hres03++;
                                    else if (vege1 == 1 && vege2 == 0) hres10++;
                                    else if (vege1 == 1 && vege2 == 1) hres11++;
                                    else if (vege1 == 1 && vege2 == 2) hres12++;
                                    else if (vege1 == 1 && vege2 == 3) hres13++;
                                    else if (vege1 == 2 && vege2 == 0) hres20++;
                                    else if (vege1 == 2 && vege2 == 1) hres21++;
                                    else if (vege1 == 2 && vege2 == 2) hres22++;
                                    else if (vege1 == 2 && vege2 == 3) hres23++;
                                    else if (vege1 == 3 && vege2 == 0) hres30++;
                                    else if (vege1 == 3 && vege2 == 1) hres31++;
                                    else if (vege1 == 3 && vege2 == 2) hres32++;
                                    else if (vege1 == 3 && vege2 == 3) hres33++;
                                    else hres44++;

                                    if (vege1 > vege2) hhome++;
                                    if (vege1 == vege2) hdraw++;
                                    if (vege1 < vege2) haway++;

                                    if (vege1 + vege2 == 0) h0nm++;
                                    if (vege1 + vege2 <= 1) h1u25++;
                                    if (vege1 + vege2 <= 2) h2u25++;
                                    if (vege1 + vege2 <= 3) h3u25++;
                                    if (vege1 + vege2 <= 4) h4u25++;
                                    if (vege1 + vege2 <= 5) h5u25++;
                                    if (vege1 + vege2 <= 6) h6u25++;
                                    if (vege1 == 0 || vege2 == 0) hbu2++; else hau2++;

                                    hgol1 = hgol1 + vege1;
                                    hgol2 = hgol2 + vege2;
                                }
                                catch
                                {

                                };

                                try
                                {
                                    double felido1 = meccsek[j].felido1;
                                    double felido2 = meccsek[j].felido2;

                                    if (felido1 + felido2 < 2) hhtu15++;
                                    if (felido1 + felido2 > 1) hhto15++;

                                    if (felido1 > felido2) hhthome++;
                                    if (felido1 == felido2) hhtdraw++;
                                    if (felido1 < felido2) hhtaway++;

                                    hhtgol1 = hhtgol1 + felido1;
                                    hhtgol2 = hhtgol2 + felido2;
                                }
                                catch
                                {

                                };

                                try
                                {
                                    double felido1 = meccsek[j].felido1;
                                    double felido2 = meccsek[j].felido2;
                                    double vege1 = meccsek[j].vege1;
                                    double vege2 = meccsek[j].vege2;

                                    if (felido1 > felido2 && vege1 > vege2 && vege1 - vege2 > felido1 - felido2) hhomeplt++;
                                    if (felido1 < felido2 && vege1 < vege2 && vege2 - vege1 > felido2 - felido1) hawayplt++;

                                }
                                catch
                                {

                                };


                            }

                            // tipus 3 rows get the same tallies, into the v counters.
                            if (meccsek[j].tipus == 3)
                            {
                                try
                                {
                                    double vege1 = meccsek[j].vege1;
                                    double vege2 = meccsek[j].vege2;

                                    if (vege1 == 0 && vege2 == 0) vres00++;
                                    else if (vege1 == 0 && vege2 == 1) vres01++;
                                    else if (vege1 == 0 && vege2 == 2) vres02++;
                                    else if (vege1 == 0 && vege2 == 3) vres03++;
                                    else if (vege1 == 1 && vege2 == 0) vres10++;
                                    else if (vege1 == 1 && vege2 == 1) vres11++;
                                    else if (vege1 == 1 && vege2 == 2) vres12++;
                                    else if (vege1 == 1 && vege2 == 3) vres13++;
                                    else if (vege1 == 2 && vege2 == 0) vres20++;
                                    else if (vege1 == 2 && vege2 == 1) vres21++;
                                    else if (vege1 == 2 && vege2 == 2) vres22++;
                                    else if (vege1 == 2 && vege2 == 3) vres23++;
                                    else if (vege1 == 3 && vege2 == 0) vres30++;
                                    else if (vege1 == 3 && vege2 == 1) vres31++;
                                    else if (vege1 == 3 && vege2 == 2) vres32++;
                                    else if (vege1 == 3 && vege2 == 3) vres33++;
                                    else vres44++;

                                    if (vege1 > vege2) vhome++;
                                    if (vege1 == vege2) vdraw++;
                                    if (vege1 < vege2) vaway++;

                                    if (vege1 + vege2 == 0) v0nm++;
                                    if (vege1 + vege2 <= 1) v1u25++;
                                    if (vege1 + vege2 <= 2) v2u25++;
                                    if (vege1 + vege2 <= 3) v3u25++;
                                    if (vege1 + vege2 <= 4) v4u25++;
                                    if (vege1 + vege2 <= 5) v5u25++;
                                    if (vege1 + vege2 <= 6) v6u25++;
                                    if (vege1 == 0 || vege2 == 0) vbu2++; else vau2++;

                                    vgol1 = vgol1 + vege1;
                                    vgol2 = vgol2 + vege2;
                                }
                                catch
                                {

                                };

                                try
                                {
                                    double felido1 = meccsek[j].felido1;
                                    double felido2 = meccsek[j].felido2;

                                    if (felido1 + felido2 < 2) vhtu15++;
                                    if (felido1 + felido2 > 1) vhto15++;

                                    if (felido1 > felido2) vhthome++;
                                    if (felido1 == felido2) vhtdraw++;
                                    if (felido1 < felido2) vhtaway++;

                                    vhtgol1 = vhtgol1 + felido1;
                                    vhtgol2 = vhtgol2 + felido2;
                                }
                                catch
                                {

                                };

                                try
                                {
                                    double felido1 = meccsek[j].felido1;
                                    double felido2 = meccsek[j].felido2;
                                    double vege1 = meccsek[j].vege1;
                                    double vege2 = meccsek[j].vege2;

                                    if (felido1 > felido2 && vege1 > vege2 && vege1 - vege2 > felido1 - felido2) vhomeplt++;
                                    if (felido1 < felido2 && vege1 < vege2 && vege2 - vege1 > felido2 - felido1) vawayplt++;

                                }
                                catch
                                {

                                };


                            }


                        }

                        // kiszámítjuk a reverse oddsokat először
                        double[] revreszdup = new double[100];
                        // revreszdup maps the h counters onto fixed indices; the insert step later
                        // labels 6, 7, 8 as FTH, FTA, FTD and 15, 16, 17 as HTH, HTA, HTD, and
                        // unassigned slots stay 0.
                        revreszdup[6] = hhome;
                        revreszdup[7] = haway;
                        revreszdup[8] = hdraw;
                        revreszdup[15] = hhthome;
                        revreszdup[16] = hhtaway;
                        revreszdup[17] = hhtdraw;
                        // Indices 11 and 12 repeat the counts held in 6 and 7 so that they can
                        // later be normalised against each other alone, leaving draws out.
                        revreszdup[11] = revreszdup[6];
                        revreszdup[12] = revreszdup[7];
                        // 28 and 29 take hau2 and hbu2, 32 to 38 the goal buckets, 24 and 25 the
                        // margin-growth counts, 40 and 41 the half-time goal split, and 56 to 72
                        // the exact-score grid in the order 00, 01, 02, 03, 10 and so on up to 33,
                        // then 44.
                        revreszdup[28] = hau2;
                        revreszdup[29] = hbu2;
                        revreszdup[32] = h0nm;
                        revreszdup[33] = h1u25;
                        revreszdup[34] = h2u25;
                        revreszdup[35] = h3u25;
                        revreszdup[36] = h4u25;
                        revreszdup[37] = h5u25;
                        revreszdup[38] = h6u25;
                        revreszdup[24] = hhomeplt;
                        revreszdup[25] = hawayplt;
                        revreszdup[40] = hhtu15;
                        revreszdup[41] = hhto15;
                        revreszdup[56] = hres00;
                        revreszdup[57] = hres01;
                        revreszdup[58] = hres02;
                        revreszdup[59] = hres03;
                        revreszdup[60] = hres10;
                        revreszdup[61] = hres11;
                        revreszdup[62] = hres12;
                        revreszdup[63] = hres13;
                        revreszdup[64] = hres20;
                        revreszdup[65] = hres21;
                        revreszdup[66] = hres22;
                        revreszdup[67] = hres23;
                        revreszdup[68] = hres30;
                        revreszdup[69] = hres31;
                        revreszdup[70] = hres32;
                        revreszdup[71] = hres33;
                        revreszdup[72] = hres44;


                        // reversz holds the v counters in the same index layout as revreszdup, so
                        // the two arrays can be averaged index by index.
                        double[] reversz = new double[100];
                        reversz[6] = vhome;
                        reversz[7] = vaway;
                        reversz[8] = vdraw;
                        reversz[15] = vhthome;
                        reversz[16] = vhtaway;
                        reversz[17] = vhtdraw;
                        reversz[11] = reversz[6];
                        reversz[12] = reversz[7];
                        reversz[28] = vau2;
                        reversz[29] = vbu2;
                        reversz[32] = v0nm;
                        reversz[33] = v1u25;
                        reversz[34] = v2u25;
                        reversz[35] = v3u25;
                        reversz[36] = v4u25;
                        reversz[37] = v5u25;
                        reversz[38] = v6u25;
                        reversz[24] = vhomeplt;
                        reversz[25] = vawayplt;
                        reversz[40] = vhtu15;
                        reversz[41] = vhto15;
                        reversz[56] = vres00;
                        reversz[57] = vres01;
                        reversz[58] = vres02;
                        reversz[59] = vres03;
                        reversz[60] = vres10;
                        reversz[61] = vres11;
                        reversz[62] = vres12;
                        reversz[63] = vres13;
                        reversz[64] = vres20;
                        reversz[65] = vres21;
                        reversz[66] = vres22;
                        reversz[67] = vres23;
                        reversz[68] = vres30;
                        reversz[69] = vres31;
                        reversz[70] = vres32;
                        reversz[71] = vres33;
                        reversz[72] = vres44;


                        // osszesit averages the h and v count at each used index; for example
                        // hhome 12 and vhome 8 give osszesit[6] = 10.
                        double[] osszesit = new double[100];
                        for (int jj = 6; jj <= 8; jj++) osszesit[jj] = (revreszdup[jj] + reversz[jj]) / 2;
                        for (int jj = 15; jj <= 17; jj++) osszesit[jj] = (revreszdup[jj] + reversz[jj]) / 2;
                        // The averaged indices are exactly the ones filled above; every other slot
                        // of osszesit stays 0.
                        for (int jj = 11; jj <= 12; jj++) osszesit[jj] = (revreszdup[jj] + reversz[jj]) / 2;
                        osszesit[28] = (revreszdup[28] + reversz[28]) / 2;
                        osszesit[29] = (revreszdup[29] + reversz[29]) / 2;
                        osszesit[40] = (revreszdup[40] + reversz[40]) / 2;
                        osszesit[41] = (revreszdup[41] + reversz[41]) / 2;
                        for (int jj = 32; jj <= 38; jj++) osszesit[jj] = (revreszdup[jj] + reversz[jj]) / 2;
                        osszesit[24] = (revreszdup[24] + reversz[24]) / 2;
                        osszesit[25] = (revreszdup[25] + reversz[25]) / 2;
                        for (int jj = 56; jj <= 72; jj++) osszesit[jj] = (revreszdup[jj] + reversz[jj]) / 2;

                        // osszesithimm[8] is the average match count of the two league samples,
                        // since each match adds exactly one of home, away and draw: 25 rows in
                        // each give (25 + 25) / 2 = 25. osszesithimm[17] gets the same value from
                        // the half-time split.
                        double[] osszesithimm = new double[100];
                        osszesithimm[8] = (revreszdup[6] + revreszdup[7] + revreszdup[8] + reversz[6] + reversz[7] + reversz[8]) / 2;
                        osszesithimm[17] = (revreszdup[15] + revreszdup[16] + revreszdup[17] + reversz[15] + reversz[16] + reversz[17]) / 2;

                        double[] osszesitlev = new double[100];
                        // osszesitlev turns averaged counts into frequencies: osszesit[6] = 10
                        // over osszesithimm[8] = 25 gives 0.4. If both league queries returned no
                        // rows the divisor is 0 and the double division yields NaN rather than an
                        // exception.
                        for (int jj = 6; jj <= 8; jj++) osszesitlev[jj] = osszesit[jj] / osszesithimm[8];
                        for (int jj = 15; jj <= 17; jj++) osszesitlev[jj] = osszesit[jj] / osszesithimm[17];
                        // For 11 and 12 the divisor is their own sum, so draws are left out: 10
                        // and 5 give 0.667 and 0.333.
                        for (int jj = 11; jj <= 12; jj++) osszesitlev[jj] = osszesit[jj] / (osszesit[11] + osszesit[12]);
                        // The remaining indices are also divided by osszesithimm[8]; for 40 and 41
                        // this works because each match counts in exactly one of them, so their
                        // averages add up to the same match count.
                        osszesitlev[28] = osszesit[28] / osszesithimm[8];
                        osszesitlev[29] = osszesit[29] / osszesithimm[8];
                        osszesitlev[40] = osszesit[40] / osszesithimm[8];
                        osszesitlev[41] = osszesit[41] / osszesithimm[8];
                        for (int jj = 32; jj <= 38; jj++) osszesitlev[jj] = osszesit[jj] / osszesithimm[8];
                        for (int jj = 24; jj <= 25; jj++) osszesitlev[jj] = osszesit[jj] / osszesithimm[8];
                        for (int jj = 56; jj <= 72; jj++) osszesitlev[jj] = osszesit[jj] / osszesithimm[8];
                        // ha ez megvan kiszámítjuk az osszesit percenteket
                        double[] osszesitvalod = new double[100];
                        // osszesitvalod is the reciprocal of each frequency, giving decimal odds:
                        // 0.4 becomes 2.5. A frequency of exactly 0 maps to 100000000 instead of
                        // dividing by zero, and a NaN frequency stays NaN.
                        for (int jj = 6; jj <= 8; jj++) osszesitvalod[jj] = osszesitlev[jj] == 0 ? 100000000 : 1D / osszesitlev[jj];
                        for (int jj = 15; jj <= 17; jj++) osszesitvalod[jj] = osszesitlev[jj] == 0 ? 100000000 : 1D / osszesitlev[jj];
                        for (int jj = 11; jj <= 12; jj++) osszesitvalod[jj] = osszesitlev[jj] == 0 ? 100000000 : 1D / osszesitlev[jj];
                        for (int jj = 28; jj <= 29; jj++) osszesitvalod[jj] = osszesitlev[jj] == 0 ? 100000000 : 1D / osszesitlev[jj];
                        osszesitvalod[40] = osszesitlev[40] == 0 ? 100000000 : 1D / osszesitlev[40];
                        osszesitvalod[41] = osszesitlev[41] == 0 ? 100000000 : 1D / osszesitlev[41];
                        for (int jj = 32; jj <= 38; jj++) osszesitvalod[jj] = osszesitlev[jj] == 0 ? 100000000 : 1D / osszesitlev[jj];
                        for (int jj = 24; jj <= 25; jj++) osszesitvalod[jj] = osszesitlev[jj] == 0 ? 100000000 : 1D / osszesitlev[jj];
                        for (int jj = 56; jj <= 72; jj++) osszesitvalod[jj] = osszesitlev[jj] == 0 ? 100000000 : 1D / osszesitlev[jj];


                        // odddsszesit
                        double[] oddszesit = new double[100];
                        // oddszesit holds the k counters, the direct results, in the same index
                        // layout as the league arrays.
                        oddszesit[6] = khome;
                        oddszesit[7] = kaway;
                        oddszesit[8] = kdraw;
                        oddszesit[15] = khthome;
                        oddszesit[16] = khtaway;
                        oddszesit[17] = khtdraw;
                        oddszesit[11] = oddszesit[6];
                        oddszesit[12] = oddszesit[7];
                        oddszesit[28] = kau2;
                        oddszesit[29] = kbu2;
                        oddszesit[32] = k0nm;
                        oddszesit[33] = k1u25;
                        oddszesit[34] = k2u25;
                        oddszesit[35] = k3u25;
                        oddszesit[36] = k4u25;
                        oddszesit[37] = k5u25;
                        oddszesit[38] = k6u25;
                        oddszesit[24] = khomeplt;
                        oddszesit[25] = kawayplt;
                        oddszesit[40] = khtu15;
                        oddszesit[41] = khto15;
                        oddszesit[56] = kres00;
                        oddszesit[57] = kres01;
                        oddszesit[58] = kres02;
                        oddszesit[59] = kres03;
                        oddszesit[60] = kres10;
                        oddszesit[61] = kres11;
                        oddszesit[62] = kres12;
                        oddszesit[63] = kres13;
                        oddszesit[64] = kres20;
                        oddszesit[65] = kres21;
                        oddszesit[66] = kres22;
                        oddszesit[67] = kres23;
                        oddszesit[68] = kres30;
                        oddszesit[69] = kres31;
                        oddszesit[70] = kres32;
                        oddszesit[71] = kres33;
                        oddszesit[72] = kres44;

                        double[] oddsvaralttszesit = new double[100];
                        // oddsvaralttszesit normalises the direct counts by a total that equals
                        // the number of direct results: 2 home wins out of 6 gives 0.333. With no
                        // direct results every total is 0 and each entry becomes NaN.
                        for (int jj = 6; jj <= 8; jj++) oddsvaralttszesit[jj] = oddszesit[jj] / (oddszesit[6] + oddszesit[7] + oddszesit[8]);
                        for (int jj = 15; jj <= 17; jj++) oddsvaralttszesit[jj] = oddszesit[jj] / (oddszesit[15] + oddszesit[16] + oddszesit[17]);
                        // Indices 11 and 12 again leave draws out by dividing by their own sum.
                        for (int jj = 11; jj <= 12; jj++) oddsvaralttszesit[jj] = oddszesit[jj] / (oddszesit[11] + oddszesit[12]);
                        for (int jj = 28; jj <= 29; jj++) oddsvaralttszesit[jj] = oddszesit[jj] / (oddszesit[28] + oddszesit[29]);
                        // The goal buckets, and below them the exact-score grid, use oddszesit[28]
                        // + oddszesit[29] as divisor; every direct result adds to exactly one of
                        // the two, so it equals the direct result count.
                        for (int jj = 32; jj <= 38; jj++) oddsvaralttszesit[jj] = oddszesit[jj] / (oddszesit[28] + oddszesit[29]);
                        for (int jj = 24; jj <= 25; jj++) oddsvaralttszesit[jj] = oddszesit[jj] / (oddszesit[6] + oddszesit[7] + oddszesit[8]);
                        // 40 and 41 are normalised against their own sum, which is also the direct
                        // result count.
                        oddsvaralttszesit[40] = oddszesit[40] / (oddszesit[40] + oddszesit[41]);
                        oddsvaralttszesit[41] = oddszesit[41] / (oddszesit[40] + oddszesit[41]);
                        for (int jj = 56; jj <= 72; jj++) oddsvaralttszesit[jj] = oddszesit[jj] / (oddszesit[28] + oddszesit[29]);

                        // ezt átírjuk oddsokká
                        double[] oddsvaralttszesitlay = new double[100];
                        for (int jj = 6; jj <= 8; jj++) oddsvaralttszesitlay[jj] = oddsvaralttszesit[jj] == 0 ? 100000000 : 1 / oddsvaralttszesit[jj];
                        for (int jj = 15; jj <= 17; jj++) oddsvaralttszesitlay[jj] = oddsvaralttszesit[jj] == 0 ? 100000000 : 1 / oddsvaralttszesit[jj];
                        for (int jj = 11; jj <= 12; jj++) oddsvaralttszesitlay[jj] = oddsvaralttszesit[jj] == 0 ? 100000000 : 1 / oddsvaralttszesit[jj];
                        for (int jj = 28; jj <= 29; jj++) oddsvaralttszesitlay[jj] = oddsvaralttszesit[jj] == 0 ? 100000000 : 1 / oddsvaralttszesit[jj];
                        for (int jj = 32; jj <= 38; jj++) oddsvaralttszesitlay[jj] = oddsvaralttszesit[jj] == 0 ? 100000000 : 1 / oddsvaralttszesit[jj];
                        for (int jj = 24; jj <= 25; jj++) oddsvaralttszesitlay[jj] = oddsvaralttszesit[jj] == 0 ? 100000000 : 1 / oddsvaralttszesit[jj];
                        oddsvaralttszesitlay[40] = oddsvaralttszesit[40] == 0 ? 100000000 : 1 / oddsvaralttszesit[40];
                        oddsvaralttszesitlay[41] = oddsvaralttszesit[41] == 0 ? 100000000 : 1 / oddsvaralttszesit[41];
                        for (int jj = 56; jj <= 72; jj++) oddsvaralttszesitlay[jj] = oddsvaralttszesit[jj] == 0 ? 100000000 : 1 / oddsvaralttszesit[jj];

                        // átlagoljuk a kettőt
                        double[] atlagolt = new double[100];
                        // atlagolt averages the league frequency and the direct frequency per
                        // index: 0.4 and 0.333 give 0.3667. A NaN on either side, as with no
                        // direct results, makes the average NaN.
                        for (int jj = 6; jj <= 8; jj++) atlagolt[jj] = (osszesitlev[jj] + oddsvaralttszesit[jj]) / 2;
                        for (int jj = 15; jj <= 17; jj++) atlagolt[jj] = (osszesitlev[jj] + oddsvaralttszesit[jj]) / 2;
                        for (int jj = 11; jj <= 12; jj++) atlagolt[jj] = (osszesitlev[jj] + oddsvaralttszesit[jj]) / 2;
                        atlagolt[28] = (osszesitlev[28] + oddsvaralttszesit[28]) / 2;
                        atlagolt[29] = (osszesitlev[29] + oddsvaralttszesit[29]) / 2;
                        atlagolt[40] = (osszesitlev[40] + oddsvaralttszesit[40]) / 2;
                        atlagolt[41] = (osszesitlev[41] + oddsvaralttszesit[41]) / 2;
                        for (int jj = 32; jj <= 38; jj++) atlagolt[jj] = (osszesitlev[jj] + oddsvaralttszesit[jj]) / 2;
                        for (int jj = 24; jj <= 25; jj++) atlagolt[jj] = (osszesitlev[jj] + oddsvaralttszesit[jj]) / 2;
                        for (int jj = 56; jj <= 72; jj++) atlagolt[jj] = (osszesitlev[jj] + oddsvaralttszesit[jj]) / 2;

                        double[] atlagoltv = new double[100];
                        // atlagoltv is the reciprocal, the computed odds: 0.3667 gives about
                        // 2.727. An average of 0 yields positive infinity, which the insert step
                        // stores as DBNull.
                        for (int jj = 6; jj <= 8; jj++) atlagoltv[jj] = 1D / atlagolt[jj];
                        for (int jj = 15; jj <= 17; jj++) atlagoltv[jj] = 1D / atlagolt[jj];
                        for (int jj = 11; jj <= 12; jj++) atlagoltv[jj] = 1D / atlagolt[jj];
                        for (int jj = 28; jj <= 29; jj++) atlagoltv[jj] = 1D / atlagolt[jj];
                        atlagoltv[40] = 1D / atlagolt[40];
                        atlagoltv[41] = 1D / atlagolt[41];
                        for (int jj = 32; jj <= 38; jj++) atlagoltv[jj] = 1D / atlagolt[jj];
                        for (int jj = 24; jj <= 25; jj++) atlagoltv[jj] = 1D / atlagolt[jj];
                        for (int jj = 56; jj <= 72; jj++) atlagoltv[jj] = 1D / atlagolt[jj];
                        // Runs once, for index 38 only: when every sampled match stayed within 6
                        // goals the computed odds are exactly 1, and they are moved to 1.01.
                        for (int jj = 38; jj <= 38; jj++) if (atlagoltv[jj] == 1) atlagoltv[38] = 1.01;


                        // LEGYEN ITT EGY BIZTONSÁGI ODDSTOMBÜNK AMI A sOCCERWAYSOKAT TARTALMAZZA ODDSOS FORMÁHAN
                        double[] odds = new double[100];
                        // Every slot starts at 0, and 0 stands for missing odds in the later
                        // comparisons and in the insert filter.
                        for (int j = 0; j < 100; j++) odds[j] = 0;
                        // Stored odds go to fixed slots: odds1 to 6, odds2 to 8, odds3 to 7, and
                        // the ht columns likewise to 15, 17 and 16, so each ends under the FTH,
                        // FTD, FTA or HTH, HTD, HTA label assigned later.
                        if (odds10 != null) odds[6] = (double)odds10;
                        if (odds20 != null) odds[8] = (double)odds20;
                        if (odds30 != null) odds[7] = (double)odds30;
                        if (odds11 != null) odds[15] = (double)odds11;
                        if (odds21 != null) odds[17] = (double)odds21;
                        if (odds31 != null) odds[16] = (double)odds31;


                        // lay init
                        string[] isthelay = new string[100];
                        string[] javaslat = new string[100];
                        double[] resultodd = new double[100];
                        double[] result = new double[100];
                        // Both suggestion arrays start as empty strings so later comparisons and
                        // the insert always see a string; a slot that no rule marks stays empty.
                        for (int j = 0; j < 100; j++)
                        {
                            javaslat[j] = "";
                            isthelay[j] = "";
                        }

                        // lay logika
                        for (int j = 6; j <= 8; j++) if (odds[j] > atlagoltv[j] && atlagolt[j] > 0.7 && oddsvaralttszesit[j] * 1.2 > osszesitlev[j]) javaslat[j] = "B"; else if (odds[j] > 0 && atlagolt[j] < 0.25 && odds[j] < atlagoltv[j] && osszesitlev[j] * 1.2 >= oddsvaralttszesit[j]) javaslat[j] = "L";
                        // This loop and the one above share one rule: B when the stored odds
                        // exceed atlagoltv, atlagolt is above 0.7 and the direct frequency times
                        // 1.2 exceeds the league one; L when odds exist, atlagolt is below 0.25,
                        // the odds are below atlagoltv and the league frequency times 1.2 is at
                        // least the direct one. Example: frequencies 0.8 and 0.7 give atlagolt
                        // 0.75 and atlagoltv 1.333, so odds 1.5 yield B. NaN makes every
                        // comparison false.
                        for (int j = 15; j <= 17; j++) if (odds[j] > atlagoltv[j] && atlagolt[j] > 0.7 && oddsvaralttszesit[j] * 1.2 > osszesitlev[j]) javaslat[j] = "B"; else if (odds[j] > 0 && atlagolt[j] < 0.25 && odds[j] < atlagoltv[j] && osszesitlev[j] * 1.2 >= oddsvaralttszesit[j]) javaslat[j] = "L";

                        //lay back kiértékelés

                        for (int j = 6; j <= 8; j++) if (odds[8] * odds[6] * odds[7] == 0) isthelay[j] = ""; else if (Math.Max(Math.Max(odds[6], odds[7]), odds[8]) == odds[j] && odds[j] > atlagoltv[j] && revreszdup[j] >= reversz[j]) isthelay[j] = "Back"; else if (Math.Min(Math.Min(odds[6], odds[7]), odds[8]) == odds[j] && odds[j] < atlagoltv[j] && revreszdup[j] <= reversz[j] && oddsvaralttszesit[j] <= osszesitlev[j]) isthelay[j] = "Lay";
                        // This loop and the one above share one rule: empty if any of the three
                        // stored odds is 0; Back for the slot holding the highest of the three
                        // when it exceeds atlagoltv and the h count is at least the v count; Lay
                        // for the slot holding the lowest when it is below atlagoltv, the h count
                        // is at most the v count and the direct frequency does not exceed the
                        // league one. Equal odds can make more than one slot the maximum or
                        // minimum.
                        for (int j = 15; j <= 17; j++) if (odds[15] * odds[16] * odds[17] == 0) isthelay[j] = ""; else if (Math.Max(Math.Max(odds[15], odds[16]), odds[17]) == odds[j] && odds[j] > atlagoltv[j] && revreszdup[j] >= reversz[j]) isthelay[j] = "Back"; else if (Math.Min(Math.Min(odds[15], odds[16]), odds[17]) == odds[j] && odds[j] < atlagoltv[j] && revreszdup[j] <= reversz[j] && oddsvaralttszesit[j] <= osszesitlev[j]) isthelay[j] = "Lay";


                        //backlay valoek


                        for (int j = 6; j <= 8; j++) if (isthelay[j] == "") resultodd[j] = Double.NaN;
                            else if (isthelay[j] == "Back") resultodd[j] = Math.Round(1 / odds[j], 4);
                            else if (isthelay[j] == "Lay") resultodd[j] = Math.Round(1 - (1 / odds[j]), 4);
                            else resultodd[j] = Double.NaN;

                        for (int j = 15; j <= 17; j++) if (isthelay[j] == "") resultodd[j] = Double.NaN;
                            else if (isthelay[j] == "Back") resultodd[j] = Math.Round(1 / odds[j], 4);
                            else if (isthelay[j] == "Lay") resultodd[j] = Math.Round(1 - (1 / odds[j]), 4);
                            else resultodd[j] = Double.NaN;


                        for (int j = 6; j <= 8; j++) if (Double.IsNaN(resultodd[j])) result[j] = Double.NaN;
                            else if (isthelay[j] == "Back") result[j] = Math.Round(atlagolt[j], 4);
                            else if (isthelay[j] == "Lay") result[j] = Math.Round(1 - atlagolt[j], 4);
                            else result[j] = Double.NaN;

                        for (int j = 15; j <= 17; j++) if (Double.IsNaN(resultodd[j])) result[j] = Double.NaN;
                            else if (isthelay[j] == "Back") result[j] = Math.Round(atlagolt[j], 4);
                            else if (isthelay[j] == "Lay") result[j] = Math.Round(1 - atlagolt[j], 4);
                            else result[j] = Double.NaN;

                        // All rows for this match are written in one transaction, so either all of
                        // its markets are stored or, if an insert throws before Commit, none of
                        // them are.
                        using (MySqlTransaction tran = conn.BeginTransaction())
                        {
                            // Runs over 6 to 17, but only the six indices named in the switch get
                            // a label; the rest keep an empty varts and are skipped.
                            for (int j = 6; j <= 17; j++)
                            {

                                string varts = "";
                                switch (j)
                                {
                                    case 6: varts = "FTH"; break;
                                    case 7: varts = "FTA"; break;
                                    case 8: varts = "FTD"; break;
                                    case 15: varts = "HTH"; break;
                                    case 16: varts = "HTA"; break;
                                    case 17: varts = "HTD"; break;

                                }
                                // A market is written only when it has a label and nonzero stored
                                // odds, so a null odds column produces no row for that market.
                                if (varts != "" && odds[j] != 0)
                                {
                                    // The @javlat parameter fills the javaslat2 column with the
                                    // isthelay value, while the javaslat column gets the B/L value
                                    // from javaslat.
                                    query = "INSERT INTO tippmentes3 (team1, team2, eredmeny_id, datum, tipus, odds, calcodds, calcodds2, javaslat, javaslat2, zold) VALUES (@team1, @team2, @eredmeny_id, @datum, @tipus, @odds, @calcodds, @calcodds2, @javaslat, @javlat, @zold)";
                                    using (var command = new MySqlCommand(query, conn, tran))
                                    {
                                        // zold is 1 only when none of the history checks set
                                        // ablakhiba.
                                        if (ablakhiba == 1)
                                            command.Parameters.AddWithValue("@zold", 0);
                                        else command.Parameters.AddWithValue("@zold", 1);
                                        command.Parameters.AddWithValue("@team1", team1);
                                        command.Parameters.AddWithValue("@team2", team2);
                                        command.Parameters.AddWithValue("@eredmeny_id", meccsid);
                                        command.Parameters.AddWithValue("@datum", maxdate);
                                        command.Parameters.AddWithValue("@tipus", varts);
                                        command.Parameters.AddWithValue("@odds", odds[j]);
                                        // calcodds2 carries atlagoltv and calcodds carries
                                        // osszesitvalod, with a value of 0 kept as null.
                                        double? calcodds2 = null;
                                        if (atlagoltv[j] != 0) calcodds2 = atlagoltv[j];

                                        double? calcodds = null;
                                        if (osszesitvalod[j] != 0) calcodds = osszesitvalod[j];

                                        // NaN and infinite values, which come from empty samples
                                        // or zero frequencies, are stored as DBNull rather than as
                                        // numbers.
                                        if (Double.IsNaN((double)calcodds2) || calcodds2 == null || Double.IsInfinity((double)calcodds2)) command.Parameters.AddWithValue("@calcodds2", DBNull.Value);
                                        else command.Parameters.AddWithValue("@calcodds2", (double)calcodds2);
                                        if (Double.IsNaN((double)calcodds) || calcodds == null || Double.IsInfinity((double)calcodds)) command.Parameters.AddWithValue("@calcodds", DBNull.Value);
                                        else command.Parameters.AddWithValue("@calcodds", (double)calcodds);
                                        // With thin history both suggestions are cleared before
                                        // storing; otherwise Back and Lay are reduced to B and L,
                                        // so both columns only ever receive B, L or an empty
                                        // string.
                                        String javaslatjel = javaslat[j];
                                        if (ablakhiba == 1) javaslatjel = "";
                                        if (javaslatjel == "Lay" || javaslatjel == "L") javaslatjel = "L";
                                        else if (javaslatjel == "Back" || javaslatjel == "B") javaslatjel = "B";
                                        String javaslat2jel = isthelay[j];
                                        if (ablakhiba == 1) javaslat2jel = "";
                                        if (javaslat2jel == "Lay" || javaslat2jel == "L") javaslat2jel = "L";
                                        else if (javaslat2jel == "Back" || javaslat2jel == "B") javaslat2jel = "B";
                                        command.Parameters.AddWithValue("@javaslat", javaslatjel);
                                        command.Parameters.AddWithValue("@javlat", javaslat2jel);
                                        // Runs inside tran, so nothing from this pass becomes
                                        // permanent until Commit.
                                        command.ExecuteNonQuery();
                                    }
                                }
                            }

                            // Commit runs once after all markets; the rows it makes permanent are
                            // what keep this match out of the next random pick.
                            tran.Commit();
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // Any exception ends the whole run: matches committed in earlier passes stay
                // stored, and the current pass's transaction never reaches Commit.
                MessageBox.Show(x.Message);
            }
        }

        /// <summary>
        /// Rechecks stored tippmentes3 rows: for each match with zold = 1 and kesz = 0 it reruns
        /// the three history queries against the same window and marks the match's rows done,
        /// downgrading them when the history is thin. Stored odds are read, but no odds or
        /// suggestions are recomputed.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string query = "";
            int hianyos = 0;
            try
            {
                using (var conn = new MySqlConnection(myConnectionString))
                {
                    conn.Open();



                    int vantovabbi = 1;
                    while (vantovabbi == 1)
                    {

                        // Picks any one tippmentes3 row with zold = 1 and kesz = 0 together with
                        // its match; the UPDATE at the end of the pass sets kesz = 1 on every row
                        // of that match, so the next pick moves on and the loop ends when none
                        // remain.
                        query = "select tippmentesid, eredmenyid, eredmenyek2.team1, eredmenyek2.team2, eredmenyek2.datum, blinkek_id, odds1, odds2, odds3, htodds1, htodds2, htodds3  from eredmenyek2   " +
                            "join tippmentes3 on tippmentes3.eredmeny_id = eredmenyid AND zold = 1 AND kesz = 0  " +
                            "where odds1 is not null AND fontos = 1  AND bookmaker IS NOT NULL LIMIT 1";

                        vantovabbi = 0;


                        string team1 = "";
                        string team2 = "";
                        int blinkekid = -1;
                        double? odds10 = null;
                        double? odds20 = null;
                        double? odds30 = null;
                        int meccsid = -1;
                        int tippid = -1;
                        double? odds11 = null;
                        double? odds21 = null;
                        double? odds31 = null;
                        DateTime maxdate = DateTime.Now;
                        using (var command = new MySqlCommand(query, conn)) //most már csak a nagy táblából
                        {
                            using (MySqlDataReader sorok = command.ExecuteReader())
                            {
                                // No pending row means every zold = 1 row has been handled, and
                                // the handler returns here.
                                if (sorok.HasRows)
                                {
                                    vantovabbi = 1;
                                    sorok.Read();
                                    team1 = sorok["team1"].ToString();
                                    team2 = sorok["team2"].ToString();
                                    blinkekid = Convert.ToInt32(sorok["blinkek_id"]);
                                    meccsid = Convert.ToInt32(sorok["eredmenyid"]);
                                    tippid = Convert.ToInt32(sorok["tippmentesid"]);
                                    maxdate = Convert.ToDateTime(sorok["datum"]);
                                    if (!Convert.IsDBNull(sorok["odds1"])) odds10 = Convert.ToDouble(sorok["odds1"]);
                                    if (!Convert.IsDBNull(sorok["odds2"])) odds20 = Convert.ToDouble(sorok["odds2"]);
                                    if (!Convert.IsDBNull(sorok["odds3"])) odds30 = Convert.ToDouble(sorok["odds3"]);
                                    if (!Convert.IsDBNull(sorok["htodds1"])) odds11 = Convert.ToDouble(sorok["htodds1"]);
                                    if (!Convert.IsDBNull(sorok["htodds2"])) odds21 = Convert.ToDouble(sorok["htodds2"]);
                                    if (!Convert.IsDBNull(sorok["htodds3"])) odds31 = Convert.ToDouble(sorok["htodds3"]);
                                }
                                else return;
                            }
                        }

                        // meccsek betöltése a lehetséges utolsó 25 nagydijból az egyik csapat, másik , valamint a legutóbbi 6 kis
                        List<meccstipus> meccsek = new List<meccstipus>();

                        // The history loading and the three ablakhiba checks below repeat the ones
                        // in button1_Click, so both handlers judge thin history by the same rules:
                        // fewer than 6 direct results, fewer than 25 rows for either team, or a
                        // bajnokiev gap above 1.
                        int ablakhiba = 0;

                        // kis

                        query = "SELECT * FROM eredmenyek2  WHERE datum < @maxdate AND datum > ADDDATE(@maxdate, INTERVAL -11 YEAR) AND vege1 is not null and vege2 is not null AND team1=@team1 AND team2=@team2 ORDER BY datum DESC";
                        using (var csapatcommand = new MySqlCommand(query, conn)) // most már csak a nagy táblából
                        {
                            csapatcommand.Parameters.AddWithValue("@team1", team1);
                            csapatcommand.Parameters.AddWithValue("@team2", team2);
                            csapatcommand.Parameters.AddWithValue("@maxdate", maxdate);

                            using (var csapatsor = csapatcommand.ExecuteReader())
                            {
                                while (csapatsor.Read())
                                {
                                    meccstipus temp = new meccstipus();
                                    temp.datum = Convert.ToDateTime(csapatsor["datum"]);
                                    temp.team1 = csapatsor["team1"].ToString();
                                    temp.team2 = csapatsor["team2"].ToString();
                                    temp.vege1 = Convert.ToInt32(csapatsor["vege1"]);
                                    temp.vege2 = Convert.ToInt32(csapatsor["vege2"]);
                                    temp.felido1 = Convert.ToInt32(csapatsor["felido1"]);
                                    temp.felido2 = Convert.ToInt32(csapatsor["felido2"]);
                                    temp.tipus = 1;
                                    meccsek.Add(temp);
                                }
                            }
                        }


                        // Only tipus 1 rows are in meccsek here, so Count is the direct result
                        // count.
                        if (meccsek.Count < 6)
                        {
                            ablakhiba = 1;
                        }




                        int utolsobaj1 = 0;
                        int darab = 0;
                        query = "SELECT * FROM eredmenyek2  WHERE datum < @maxdate AND blinkek_id = @blinkek_id" +
                            " AND datum > ADDDATE(@maxdate, INTERVAL -11 YEAR) AND vege1 is not null and vege2 is not null AND eredmenyek2.fontos = 1 AND team1=@team1  ORDER BY datum DESC LIMIT 25 ";
                        using (var csapatcommand = new MySqlCommand(query, conn)) // most már csak a nagy táblából
                        {
                            csapatcommand.Parameters.AddWithValue("@blinkek_id", blinkekid.ToString());
                            csapatcommand.Parameters.AddWithValue("@team1", team1);
                            csapatcommand.Parameters.AddWithValue("@team2", team2);
                            csapatcommand.Parameters.AddWithValue("@maxdate", maxdate);

                            using (var csapatsor = csapatcommand.ExecuteReader())
                            {
                                while (csapatsor.Read())
                                {
                                    int aktbajnokiev = Convert.ToInt32(csapatsor["bajnokiev"]);

                                    if (utolsobaj1 != 0)
                                    {
                                        if (Math.Abs(aktbajnokiev - utolsobaj1) > 1) ablakhiba = 1;
                                    }

                                    utolsobaj1 = aktbajnokiev;

                                    meccstipus temp = new meccstipus();
                                    temp.datum = Convert.ToDateTime(csapatsor["datum"]);
                                    temp.team1 = csapatsor["team1"].ToString();
                                    temp.team2 = csapatsor["team2"].ToString();
                                    temp.vege1 = Convert.ToInt32(csapatsor["vege1"]);
                                    temp.vege2 = Convert.ToInt32(csapatsor["vege2"]);
                                    temp.felido1 = Convert.ToInt32(csapatsor["felido1"]);
                                    temp.felido2 = Convert.ToInt32(csapatsor["felido2"]);
                                    temp.tipus = 2;
                                    meccsek.Add(temp);
                                    darab++;
                                }
                            }
                        }

                        // Each failed check only sets the flag; the matching downgrade happens in
                        // the update below.
                        if (darab < 25) ablakhiba = 1;



                        // Reset so the team2 query's gap check and row count start fresh.
                        utolsobaj1 = 0;
                        darab = 0;
                        query = "SELECT * FROM eredmenyek2 WHERE datum < @maxdate AND blinkek_id = @blinkek_id" +
                            " AND datum > ADDDATE(@maxdate, INTERVAL -11 YEAR) AND vege1 is not null and vege2 is not null AND eredmenyek2.fontos = 1 AND team2=@team2  ORDER BY datum DESC LIMIT 25 ";
                        using (var csapatcommand2 = new MySqlCommand(query, conn)) // most már csak a nagy táblából
                        {
                            csapatcommand2.Parameters.AddWithValue("@blinkek_id", blinkekid.ToString());
                            csapatcommand2.Parameters.AddWithValue("@team1", team1);
                            csapatcommand2.Parameters.AddWithValue("@team2", team2);
                            csapatcommand2.Parameters.AddWithValue("@maxdate", maxdate);

                            using (var csapatsor2 = csapatcommand2.ExecuteReader())
                            {
                                while (csapatsor2.Read())
                                {
                                    int aktbajnokiev = Convert.ToInt32(csapatsor2["bajnokiev"]);

                                    if (utolsobaj1 != 0)
                                    {
                                        if (Math.Abs(aktbajnokiev - utolsobaj1) > 1) ablakhiba = 1;
                                    }

                                    utolsobaj1 = aktbajnokiev;

                                    meccstipus temp = new meccstipus();
                                    temp.datum = Convert.ToDateTime(csapatsor2["datum"]);
                                    temp.team1 = csapatsor2["team1"].ToString();
                                    temp.team2 = csapatsor2["team2"].ToString();
                                    temp.vege1 = Convert.ToInt32(csapatsor2["vege1"]);
                                    temp.vege2 = Convert.ToInt32(csapatsor2["vege2"]);
                                    temp.felido1 = Convert.ToInt32(csapatsor2["felido1"]);
                                    temp.felido2 = Convert.ToInt32(csapatsor2["felido2"]);
                                    temp.tipus = 3;
                                    meccsek.Add(temp);
                                    darab++;
                                }
                            }
                        }

                        if (darab < 25) ablakhiba = 1;

                        // Thin history: zold is cleared and both suggestion columns are blanked,
                        // besides marking the rows kesz = 1.
                        if (ablakhiba == 1)
                        {
                            // The WHERE clause matches on eredmeny_id, so every tippmentes3 row of
                            // this match changes at once, not only the row picked above.
                            query = "UPDATE tippmentes3 SET zold = 0, kesz = 1 , javaslat = '', javaslat2 = '' WHERE eredmeny_id = @eredmeny_id ";
                            // hianyos counts the matches downgraded to thin history in this run.
                            hianyos++;
                            using (var command = new MySqlCommand(query, conn))
                            {
                                command.Parameters.AddWithValue("@eredmeny_id", meccsid.ToString());
                                command.ExecuteNonQuery();

                            }
                        }
                        else
                        {
                            // Enough history: the rows keep their zold and suggestions and are
                            // only marked kesz = 1.
                            query = "UPDATE tippmentes3 SET kesz = 1  WHERE eredmeny_id = @eredmeny_id ";
                            using (var command = new MySqlCommand(query, conn))
                            {
                                command.Parameters.AddWithValue("@eredmeny_id", meccsid.ToString());
                                command.ExecuteNonQuery();

                            }
                        }
                    }
                }
            }
            catch(Exception f)
            {
                // An exception stops the loop; updates from earlier passes ran outside any
                // transaction and are not undone here.
                MessageBox.Show(f.Message);
            }
            MessageBox.Show(hianyos.ToString());
        }

        /// <summary>
        /// One earlier result loaded by a history query; tipus records which query produced it (1
        /// direct, 2 team1, 3 team2) and picks its counter group in the tally loop.
        /// </summary>
        public class meccstipus
        {

            public DateTime datum { get; set; }
            public string team1 { get; set; }
            public string team2 { get; set; }
            /// <summary>
            /// Final scores for the team1 and team2 columns; the history queries require both to be
            /// non-null.
            /// </summary>
            public int vege1 { get; set; }
            public int vege2 { get; set; }
            /// <summary>
            /// Half-time scores, filled with Convert.ToInt32, which throws on DBNull.
            /// </summary>
            public int felido1 { get; set; }
            public int felido2 { get; set; }
            /// <summary>
            /// Set to 1, 2 or 3 by the loading queries; the tally loop updates no counters for any
            /// other value.
            /// </summary>
            public int tipus { get; set; }
        };
    }

    
}
