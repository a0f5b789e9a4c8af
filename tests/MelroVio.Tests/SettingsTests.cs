/*
 * Tests the settings form, certificate installation, the PorezLista rate list and the version-1
 * upgrade, using a fresh database for each test. Each test drives a form through its private
 * handlers. It then checks both what was stored and what a new Racun form, FiskOp or RegData reads
 * back, so the writer and the reader are checked together. NewRacun opens the invoice form in New
 * mode, which loads its defaults from the stored settings.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using DbLinq.Sqlite;
using DevExpress.XtraEditors;
using FiskCtx;
using GarroVan.Registration;
using MelroVio.Fiskalizacija;
using MelroVio.Forms;
using MelroVio.Utility;
using Xunit;

namespace MelroVio.Tests
{
    /// <summary>
    /// The settings form, the tax rate list and the version-1 upgrade, driven through their
    /// handlers on a fresh database; what they store is read back by the invoice form and FiskOp.
    /// </summary>
    public class SettingsTests
    {
        public SettingsTests()
        {
            TestEnv.NewDatabase();
        }


        private static Racun NewRacun()
        {
            var rac = new Racun() { Mode = FormMode.New };
            rac.Show();
            return rac;
        }

        [Fact]
        public void Postavke_SavedValuesAreWhatANewInvoiceReads()
        {
            var frm = new MelroVio.Postavke();
            // The load handler fills the controls from storage before the test overwrites them, so
            // saving writes every field the form holds.
            TestEnv.Call(frm, "Postavke_Load", frm, EventArgs.Empty);
            TestEnv.Field<TextEdit>(frm, "txtOIB").Text = "12345678901";
            TestEnv.Field<TextEdit>(frm, "txtOperaterNaziv").Text = "Ana Anić";
            TestEnv.Field<TextEdit>(frm, "txtProstor").Text = "PP7";
            // Index 1 of cmbNP appears on a new invoice as payment method "K". rbRucna switches
            // off automatic numbering, which leaves txtBroj editable.
            TestEnv.Field<ComboBox>(frm, "cmbNP").SelectedIndex = 1;
            TestEnv.Field<RadioButton>(frm, "rbRucna").Checked = true;
            TestEnv.Click(frm, "btnSave_Click");

            Assert.Equal("PP7", TestEnv.Ctx().Postavke.Where(p => p.Okolina == 0).First().Prostor);
            Assert.True(Config.Instance.AutomatskiRedniBrojIskljucen);

            var rac = NewRacun();
            Assert.Equal("12345678901", TestEnv.Field<TextEdit>(rac, "txtOib").Text);
            Assert.Equal("Ana Anić", TestEnv.Field<TextEdit>(rac, "txtOperater").Text);
            Assert.Equal("PP7", TestEnv.Field<TextEdit>(rac, "txtProstor").Text);
            Assert.Equal("K", TestEnv.Field<ComboBox>(rac, "cmbNacinPlacanja").SelectedItem);
            Assert.False(TestEnv.Field<TextEdit>(rac, "txtBroj").ReadOnly);
            rac.Close();
        }

        [Fact]
        public void Certificate_WrongPasswordStoresNothing_RightOneIsWhatFiskOpOpens()
        {
            string p12 = Path.Combine(Db.DataDir, "moj.p12");
            // The certificate is moved out of the certificate folder, so a successful install must
            // copy it back there (see the path asserted below).
            File.Move(TestEnv.MakeCertificate(), p12);
            var frm = new MelroVio.Postavke();
            var pass = TestEnv.Field<TextEdit>(frm, "txtPass");

            // A wrong password makes InstallCert return something other than null. Cert and Pass
            // stay empty and Instaliran stays 0.
            pass.Text = "kriva";
            Assert.NotNull(TestEnv.Call(frm, "InstallCert", p12));
            var ps = TestEnv.Ctx().Postavke.Where(p => p.Okolina == 0).First();
            Assert.Equal("", ps.Cert);
            Assert.Equal("", ps.Pass);
            Assert.Equal(0, TestEnv.Ctx().CertInst.Where(c => c.Okolina == 0).First().Instaliran);

            pass.Text = "test";
            // The right password returns null and stores the copied path and the password.
            // FiskOp's private Certifikat then opens the certificate with its private key.
            Assert.Null(TestEnv.Call(frm, "InstallCert", p12));
            ps = TestEnv.Ctx().Postavke.Where(p => p.Okolina == 0).First();
            Assert.Equal(Path.Combine(Db.GetDirName(Db.Dirs.Cert), "moj.p12"), ps.Cert);
            Assert.Equal("test", ps.Pass);
            Assert.Equal(1, TestEnv.Ctx().CertInst.Where(c => c.Okolina == 0).First().Instaliran);
            Assert.True(((X509Certificate2)TestEnv.Call(new FiskOp(), "Certifikat")).HasPrivateKey);
        }

        [Fact]
        public void RateAddedInPorezLista_IsOfferedForANewInvoiceFromItsDate()
        {
            var frm = new PorezLista();
            frm.Show();
            var tip = TestEnv.Field<ComboBox>(frm, "cmbTip");
            // One PDV rate starts yesterday and another starts tomorrow. A new invoice offers 11
            // but not 12, so a rate is offered only once its date has come.
            tip.SelectedItem = tip.Items.Cast<PorezNaziv>().First(n => n.TipPoreza == "PDV");
            TestEnv.Field<TextEdit>(frm, "txtStopa").Text = "11";
            TestEnv.Field<DateTimePicker>(frm, "dtpDatum").Value = DateTime.Today.AddDays(-1);
            TestEnv.Click(frm, "btnAdd_Click");
            TestEnv.Field<TextEdit>(frm, "txtStopa").Text = "12";
            TestEnv.Field<DateTimePicker>(frm, "dtpDatum").Value = DateTime.Today.AddDays(1);
            TestEnv.Click(frm, "btnAdd_Click");
            frm.Close();

            var rac = NewRacun();
            var stope = TestEnv.Field<ComboBox>(rac, "cmbPorez").Items.Cast<PorezPrimjena>()
                .Where(p => p.TipPoreza == "PDV").Select(p => p.Stopa).ToList();
            rac.Close();
            Assert.Contains(11m, stope);
            Assert.DoesNotContain(12m, stope);
        }

        [Fact]
        public void UpgradeV1V2_PutsTheVersion1DatabaseInPlaceAndUpgradesIt()
        {
            string v1 = Path.Combine(Db.DataDir, "stara.db");
            // A version-1 file is built from Schema.sql next to the test binaries, and
            // OperaterNaziv is given a value that shows whether the data was carried over.
            using (var cn = new SQLiteConnection("Data Source=" + v1))
            {
                cn.Open();
                new SQLiteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql")), cn).ExecuteNonQuery();
                new SQLiteCommand("UPDATE GlavnePostavke SET OperaterNaziv = 'Iz verzije 1'; DROP TABLE CPR", cn).ExecuteNonQuery();
            }
            // The countdown is set before the upgrade and must still be 42 afterwards.
            new RegData() { StartCountDown = 42 }.SetReg();

            var frm = new UpgradeV1V2();
            TestEnv.Field<TextEdit>(frm, "txtFile").Text = v1;
            TestEnv.AnswerDialogs();
            TestEnv.Click(frm, "btnUpgrade_Click");

            // After the upgrade, the operator name comes from the old file, the defaults G, O, 0,
            // 0 are filled in, and all eight tax types are listed in SortOrder.
            Assert.Contains(TestEnv.Dialogs, d => d.Contains("nadograđena"));
            var db = TestEnv.Ctx();
            var gp = db.GlavnePostavke.Where(p => p.ID == 1).First();
            Assert.Equal("Iz verzije 1", gp.OperaterNaziv);
            Assert.Equal(42, new RegData().GetReg().StartCountDown);
            Assert.Equal(new object[] { "G", "O", 0, 0 }, new object[] { gp.NPDefault, gp.IzracunDefault, gp.OpisDefault, gp.RacBrDefault });
            Assert.Equal(new[] { "PDV", "PNP", "OST", "PPA", "MAR", "PPR", "PPU", "PPK" },
                db.PorezNaziv.OrderBy(n => n.SortOrder).Select(n => n.TipPoreza).ToArray());
        }
    }
}
