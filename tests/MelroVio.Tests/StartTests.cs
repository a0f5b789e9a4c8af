/*
 * Tests the program's start-up work and its main screens, using a fresh database for each test.
 * Dump turns three tables into text, with column names followed by every row, so that two
 * databases can be compared with one string equality. The tests cover: repeated and interrupted
 * database creation and upgrade, the invoice list, the window placement saved on close, the About
 * and LicInfo labels, and the help action, which runs through a browser script set in BROWSER.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using DevExpress.XtraGrid.Views.Grid;
using MelroVio.Utility;
using Xunit;

namespace MelroVio.Tests
{
    public class StartTests
    {
        private static string Dump()
        {
            using (var c = new SQLiteConnection(Db.strCnLite))
            {
                c.Open();
                var text = "";
                foreach (var table in new[] { "GlavnePostavke", "PorezNaziv", "Rac" })
                {
                    // Table names come only from the fixed array above, so the concatenated query
                    // reads only those three tables.
                    var r = new SQLiteCommand("SELECT * FROM " + table, c).ExecuteReader();
                    // Each table gives a header of column names, then one ";"-separated entry per
                    // row, then a newline.
                    text += table + ":" + string.Join(",", Enumerable.Range(0, r.FieldCount).Select(r.GetName));
                    while (r.Read())
                        text += ";" + string.Join(",", Enumerable.Range(0, r.FieldCount).Select(r.GetValue));
                    text += "\n";
                }
                return text;
            }
        }

        [Fact]
        public void FirstStartCreatesAndUpgradesTheDatabaseOnce()
        {
            TestEnv.NewDatabase();
            var first = Dump();
            Assert.Contains("NPDefault,IzracunDefault,OpisDefault,RacBrDefault", first);
            Assert.Contains(",G,O,0,0", first);
            Assert.Contains("MAR,", first);
            Assert.Contains("PPK,", first);
            Assert.Contains("SveVrstePoreza", first);

            // Running create and upgrade a second time must leave the dump identical, so both
            // steps can run on every start.
            Program.CreateDatabase();
            Program.UpgradeDatabase();
            Assert.Equal(first, Dump());

            // A start that stopped after the tax categories were added finishes with the invoice column.
            File.Delete(Db.DbFile);
            Program.CreateDatabase();
            new Data.UpgradePPO().AddVrstaPoreza();
            Program.UpgradeDatabase();
            Assert.Equal(first, Dump());
        }

        [Fact]
        public void ListShowsStoredInvoicesNewestFirst()
        {
            TestEnv.NewDatabase();
            using (var c = new SQLiteConnection(Db.strCnLite))
            {
                c.Open();
                // Row numbers 1 and 2 are inserted, with status 3 on the second. The list must
                // show number 2 first, with status NijePoslan, and show SveVrstePoreza 5 as
                // "PDV,OST".
                foreach (var (broj, iznos, status) in new[] { (1, 10m, 0), (2, -10m, 3) })
                {
                    var cmd = new SQLiteCommand("INSERT INTO Rac (Godina,Broj,Prostor,Blagajna,DatumRacuna,DatumVrijemeIzdavanja,Iznos,NacinPlacanja,OIBSubjekta,OIBOperatera,OperaterNaziv,USustavuPDV,Opis,Referenca,Status,ZKOD,JIR,FilePoslano,FilePrimljeno,FileError,SysTime,SysUser,SveVrstePoreza)"
                        + " VALUES (2026,@b,'PP1','1',@d,@d,@i,'G','','','',1,'','',@s,'','','','','',@d,'',5)", c);
                    cmd.Parameters.AddWithValue("@b", broj);
                    cmd.Parameters.AddWithValue("@i", iznos);
                    cmd.Parameters.AddWithValue("@s", status);
                    // One @d value fills all three date columns of each row.
                    cmd.Parameters.AddWithValue("@d", DateTime.Now);
                    cmd.ExecuteNonQuery();
                }
            }

            var m = new MelroVio.Main();
            m.DisplayDataBg();
            var gv = TestEnv.Field<GridView>(m, "gv");
            Assert.Equal(2, gv.RowCount);
            Assert.Equal(2, gv.GetRowCellValue(0, "Racun"));
            Assert.Equal("NijePoslan", gv.GetRowCellDisplayText(0, gv.Columns["Status"]));
            Assert.Equal("PDV,OST", gv.GetRowCellValue(0, "Por"));
            Assert.Equal("Datum i vrijeme izdavanja", gv.Columns["Datum"].Caption);
            Assert.True(gv.OptionsView.ShowAutoFilterRow);
        }

        [Fact]
        public void WindowPlaceAndSizeComeBackAtTheNextStart()
        {
            TestEnv.NewDatabase();
            var m = new MelroVio.Main() { Location = new Point(130, 90), Size = new Size(900, 500) };
            // The closing handler is called directly to save location and size. Reload then drops
            // the in-memory values, so the next form can only see what was actually saved.
            TestEnv.Call(m, "Main_FormClosing", m, new System.Windows.Forms.FormClosingEventArgs(System.Windows.Forms.CloseReason.UserClosing, false));
            MelroVio.Properties.Settings.Default.Reload();

            var next = new MelroVio.Main();
            TestEnv.Call(next, "RestoreLastResize");
            Assert.Equal(new Point(130, 90), next.Location);
            Assert.Equal(new Size(900, 500), next.Size);
        }

        [Fact]
        public void AboutAndLicenceInfoScreens()
        {
            TestEnv.NewDatabase();
            var about = new MelroVio.Forms.About();
            about.Show();
            Assert.StartsWith("Verzija: 2.0.", TestEnv.Field<System.Windows.Forms.Label>(about, "lblVersion").Text);

            var lic = new MelroVio.Forms.LicInfo();
            lic.Show();
            // A fresh database shows the status Not_Registrated.
            Assert.Equal("Not_Registrated", TestEnv.Field<System.Windows.Forms.Label>(lic, "lblStatus").Text);
        }

        [Fact]
        public void PomocHandsTheHelpAddressToTheDesktop()
        {
            TestEnv.NewDatabase();
            string got = Path.Combine(Db.DataDir, "browser.txt"), browser = Path.Combine(Db.DataDir, "browser.sh");
            // The script writes its first argument to a .part file and then renames it, so the
            // polling loop never reads a half-written file.
            File.WriteAllText(browser, "echo \"$1\" > " + got + ".part && mv " + got + ".part " + got + "\n");
            Environment.SetEnvironmentVariable("BROWSER", "sh " + browser);
            try
            {
                TestEnv.Call(new MelroVio.Main(), "btnHelp_ItemClick", null, null);
                // Polls at most 100 × 100 ms, which is 10 seconds. The finally block clears
                // BROWSER so that later tests do not run this script.
                for (int i = 0; i < 100 && !File.Exists(got); i++) Thread.Sleep(100);
            }
            finally { Environment.SetEnvironmentVariable("BROWSER", null); }
            Assert.Equal("http://www.vendor.example/MelroVio/JIR_Pomoc.html", File.ReadAllText(got).Trim());
        }
    }
}
