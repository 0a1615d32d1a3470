using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using tippcalc;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tippcalc.Tests
{
    /// <summary>
    /// What the tests share: database odds reset to the stand-in's rows, the stand-in on
    /// 127.0.0.1:8089 with the program's settings pointed at it, Form1 started as Program.Main
    /// starts it, and its dialogs answered: message boxes are closed and kept in Uzenetek, input
    /// boxes get the answers queued in Valaszok (else their default) and keep their question in
    /// Kerdesek.
    /// </summary>
    public static class Seged
    {
        public const string Standin = "http://127.0.0.1:8089";
        public static readonly List<string> Uzenetek = new List<string>();
        public static readonly Queue<string> Valaszok = new Queue<string>();
        public static readonly List<string> Kerdesek = new List<string>();
        /// <summary>
        /// Done with the next dialog that the program opens (as Ellenőrzés opens Form3).
        /// </summary>
        public static Action<Form> Modalis;
        static readonly Process standin;

        static Seged()
        {
            Properties.Settings.Default["betfairCertLogin"] = Standin + "/api/certlogin";
            Properties.Settings.Default["betfairLogin"] = Standin + "/api/certlogin";
            Properties.Settings.Default["betfairApi"] = Standin + "/exchange/betting/json-rpc/v1/";
            Properties.Settings.Default["oddsportal"] = Standin;
            standin = Process.Start(new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin.exe") + " 8089") { UseShellExecute = false });
            AppDomain.CurrentDomain.DomainUnload += (s, e) => standin.Kill();
            Var(() =>
            {
                try { new TcpClient("127.0.0.1", 8089).Close(); return true; }
                catch (SocketException) { return false; }
            });
        }

        /// <summary>
        /// Empties every table, loads the stand-in's rows and then the given SQL.
        /// </summary>
        public static void Adatbazis(string sql = "")
        {
            using (MySqlConnection conn = new MySqlConnection(Kapcsolat))
            {
                conn.Open();
                foreach (string tabla in new[] { "bajnoksagok", "linkek", "eredmenyek", "eredmenyek2", "csapatnevek2", "csapatnevvariacok", "tippmentes", "tippmentes3" })
                    new MySqlCommand("TRUNCATE " + tabla, conn).ExecuteNonQuery();
                new MySqlScript(conn, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "odds.sql")) + sql).Execute();
            }
            Uzenetek.Clear();
            Valaszok.Clear();
            Kerdesek.Clear();
            Modalis = null;
        }

        public const string Kapcsolat = "Server=127.0.0.1;uid=odds;pwd=PASSWORD;database=odds;Allow User Variables=True;convert zero datetime=True";

        public static List<object[]> Sorok(string sql)
        {
            List<object[]> sorok = new List<object[]>();
            using (MySqlConnection conn = new MySqlConnection(Kapcsolat))
            {
                conn.Open();
                using (MySqlDataReader rdr = new MySqlCommand(sql, conn).ExecuteReader())
                    while (rdr.Read())
                    {
                        object[] sor = new object[rdr.FieldCount];
                        rdr.GetValues(sor);
                        sorok.Add(sor);
                    }
            }
            return sorok;
        }

        /// <summary>
        /// Shows a new Form1 (its Load runs), in the culture that Program.Main sets.
        /// </summary>
        public static Form1 Indit()
        {
            CultureInfo hu = new CultureInfo("hu-HU");
            hu.DateTimeFormat.ShortDatePattern = "yyyy.MM.dd.";
            CultureInfo.DefaultThreadCurrentCulture = hu;
            Thread.CurrentThread.CurrentCulture = hu;
            foreach (Form maradt in Application.OpenForms.Cast<Form>().ToList())
                maradt.Close();
            Form1 form = new Form1();
            System.Windows.Forms.Timer ablakok = new System.Windows.Forms.Timer { Interval = 200 };
            ablakok.Tick += (s, e) => Valaszol();
            ablakok.Start();
            form.FormClosed += (s, e) => ablakok.Dispose();
            form.Show();
            // megjocheck marks the pairs from its own thread through the message loop.
            Var(500);
            return form;
        }

        static void Valaszol()
        {
            foreach (Form ablak in Application.OpenForms.Cast<Form>().ToList())
            {
                FieldInfo szoveg = ablak.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                TextBox valasz = ablak.Controls.OfType<TextBox>().FirstOrDefault();
                if (szoveg != null)
                {
                    Uzenetek.Add((string)szoveg.GetValue(ablak));
                    ablak.Close();
                }
                else if (ablak.GetType() == typeof(Form) && valasz != null)
                {
                    Kerdesek.Add(ablak.Controls.OfType<Label>().First().Text);
                    if (Valaszok.Count > 0) valasz.Text = Valaszok.Dequeue();
                    ablak.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }
                else if (ablak.Modal && Modalis != null)
                {
                    Action<Form> teendo = Modalis;
                    Modalis = null;
                    teendo(ablak);
                }
            }
        }

        /// <summary>
        /// Runs the message loop until the condition holds; fails after 60 seconds.
        /// </summary>
        public static void Var(Func<bool> feltetel)
        {
            Stopwatch ido = Stopwatch.StartNew();
            while (!feltetel())
            {
                Assert.True(ido.Elapsed.TotalSeconds < 60, "timed out");
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        public static void Var(int ms)
        {
            Stopwatch ido = Stopwatch.StartNew();
            Var(() => ido.ElapsedMilliseconds >= ms);
        }

        public static T Mezo<T>(object o, string nev)
        {
            return (T)o.GetType().GetField(nev, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static ToolStripMenuItem Menu(Form1 form, string nev)
        {
            return Mezo<ToolStripMenuItem>(form, nev);
        }

        /// <summary>
        /// A page of the stand-in, as a browser gets it.
        /// </summary>
        public static string Oldal(string cim)
        {
            using (WebClient web = new WebClient { Encoding = System.Text.Encoding.UTF8 })
                return web.DownloadString(cim);
        }
    }
}
