using System;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using DbLinq.Sqlite;
using FiskCtx;
using MelroVio.Forms;
using MelroVio.Utility;
using Xunit;

namespace MelroVio.Tests
{
    public class InvoiceTests : IDisposable
    {
        private System.Net.HttpListener cis;

        public InvoiceTests()
        {
            // The database must exist first because SetIssuer writes to the Postavke row that
            // NewDatabase creates. Dialogs are answered before any form can open a message box.
            TestEnv.NewDatabase();
            TestEnv.SetIssuer("12345678901");
            TestEnv.AnswerDialogs();
            cis = TestEnv.StartCis();
        }

        public void Dispose()
        {
            cis.Stop();
        }


        /// <summary>Issues an invoice through the Racun form: one tax line of the default rate.</summary>
        private static Racun NewInvoice(string iznos, NacinIzracuna izracun)
        {
            var f = new Racun() { Mode = FormMode.New };
            f.Show();
            // The chosen NacinIzracuna decides whether txtIznos is read as the total with tax
            // (PDV) or as the base (Osnovica).
            TestEnv.Field<ComboBox>(f, "cmbIzracun").SelectedItem = izracun;
            TestEnv.Field<TextBox>(f, "txtIznos").Text = iznos;
            // The add handler runs before save: with no tax line, saving is refused (see
            // MissingAmountOrTaxLineIsRefusedBeforeStoring).
            TestEnv.Click(f, "btnDodaj_Click");
            TestEnv.Click(f, "btnSpremi_Click");
            // The form is returned so that a test can correct a field and save again.
            return f;
        }

        private static MelroVio.Main ListWithFirstRowFocused()
        {
            var m = new MelroVio.Main();
            m.DisplayDataBg();
            // Focusing row 0 selects the invoice that the list's private actions then work on.
            TestEnv.Field<DevExpress.XtraGrid.Views.Grid.GridView>(m, "gv").FocusedRowHandle = 0;
            return m;
        }

        [Fact]
        public void NewInvoiceIsStoredFiscalizedAndNumbered()
        {
            // Worked numbers at the 25% rate the asserts imply: 125 as a total gives base 125/1.25
            // = 100 and tax 25, while 100 as a base gives tax 25 and total 125.
            NewInvoice("125", NacinIzracuna.PDV);
            NewInvoice("100", NacinIzracuna.Osnovica);

            var racuni = TestEnv.Ctx().Rac.OrderBy(r => r.IDRac).ToList();
            Assert.Equal(new[] { 1, 2 }, racuni.Select(r => r.Broj));
            Assert.All(racuni, r => { Assert.Equal(0, r.Status); Assert.Equal(36, r.JIR.Length); Assert.Equal(125m, r.Iznos); });
            // The amount is the total with tax (PDV) or the base (Osnovica): both give base 100, tax 25.
            Assert.All(TestEnv.Ctx().RacPor.ToList(), p => { Assert.Equal(100m, p.Osnovica); Assert.Equal(25m, p.Porez); });
            // The Brojac row for the current year holds the last number issued, which is 2 after
            // two invoices.
            Assert.Equal(2, TestEnv.Ctx().Brojac.Where(b => b.Godina == DateTime.Now.Year).First().Broj);
            Assert.Contains(TestEnv.Dialogs, d => d.Contains("JIR: " + racuni[1].JIR));

            // Reopening the stored invoice in Edit mode must show the JIR that was saved with it.
            var view = new Racun() { Mode = FormMode.Edit, IDRac = racuni[0].IDRac };
            view.Show();
            Assert.Equal(racuni[0].JIR, TestEnv.Field<TextBox>(view, "txtJir").Text);
        }

        [Fact]
        public void TaxFromTheBaseIsRoundedHalfUp()
        {
            // ToString uses the current culture, so the decimal separator matches the one the form
            // parses. Tax is 10.50 × 0.25 = 2.625, which rounds half up to 2.63 (half-to-even
            // would give 2.62), and the total is 10.50 + 2.63 = 13.13.
            NewInvoice(10.5m.ToString("0.00"), NacinIzracuna.Osnovica);

            Assert.Equal(2.63m, TestEnv.Ctx().RacPor.First().Porez);
            Assert.Equal(13.13m, TestEnv.Ctx().Rac.First().Iznos);
        }

        [Fact]
        public void RequiredDescriptionIsAskedForBeforeStoring()
        {
            var db = TestEnv.Ctx();
            // OpisDefault = 1 in the GlavnePostavke row with ID 1 makes saving wait for
            // txtReferenca to be filled.
            db.GlavnePostavke.Where(p => p.ID == 1).First().OpisDefault = 1;
            db.SubmitChanges();
            var f = NewInvoice("10", NacinIzracuna.PDV);

            Assert.Contains(TestEnv.Dialogs, d => d.Contains("Unesite opis"));
            Assert.Empty(TestEnv.Ctx().Rac.ToList());
            TestEnv.Field<TextBox>(f, "txtReferenca").Text = "Ugovor 5";
            TestEnv.Click(f, "btnSpremi_Click");
            Assert.Equal("Ugovor 5", TestEnv.Ctx().Rac.First().Referenca);
        }

        [Fact]
        public void MissingAmountOrTaxLineIsRefusedBeforeStoring()
        {
            // No amount is entered and no calculation mode is chosen: the add handler and the save
            // handler each show one dialog, so there are two in total.
            var f = new Racun() { Mode = FormMode.New };
            f.Show();
            TestEnv.Click(f, "btnDodaj_Click");
            TestEnv.Click(f, "btnSpremi_Click");

            Assert.Equal(2, TestEnv.Dialogs.Count);
            Assert.Empty(TestEnv.Ctx().Rac.ToList());
        }

        [Fact]
        public void ManualNumberThatTheYearHasIsRefused()
        {
            NewInvoice("10", NacinIzracuna.PDV);
            // With automatic numbering switched off, txtBroj becomes editable. Typing 1 again for
            // the same year is refused, because the first invoice already has that number.
            Config.Instance.AutomatskiRedniBrojIskljucen = true;
            var f = new Racun() { Mode = FormMode.New };
            f.Show();
            Assert.False(TestEnv.Field<TextBox>(f, "txtBroj").ReadOnly);
            TestEnv.Field<TextBox>(f, "txtBroj").Text = "1";
            TestEnv.Field<TextBox>(f, "txtIznos").Text = "10";
            TestEnv.Click(f, "btnDodaj_Click");
            TestEnv.Click(f, "btnSpremi_Click");

            Assert.Single(TestEnv.Ctx().Rac.ToList());
            Assert.Contains(TestEnv.Dialogs, d => d.Contains("već postoji"));
        }

        [Fact]
        public void NumberingStartsAtOneAndFollowsTheCounter()
        {
            var db = TestEnv.Ctx();
            // A year with no Brojac row starts at 1. After UpdateBrojRacuna stores 7 and the
            // change is submitted, a new context proposes 7 + 1 = 8.
            var rac = new Rac() { Godina = 2031 };
            MelroVioUtil.GetNewBrojRacuna(db, rac);
            Assert.Equal(1, rac.Broj);
            rac.Broj = 7;
            MelroVioUtil.UpdateBrojRacuna(db, rac);
            db.SubmitChanges();
            MelroVioUtil.GetNewBrojRacuna(TestEnv.Ctx(), rac);
            Assert.Equal(8, rac.Broj);
        }

        [Fact]
        public void StornoReversesASentInvoiceUnderTheNumberGivenByHand()
        {
            NewInvoice("125", NacinIzracuna.PDV);
            // With manual numbering, Storno asks for the number in a StornoBrojRacuna dialog. The
            // dialog proposes 2, the next counter value, and the handler changes it to 10.
            Config.Instance.AutomatskiRedniBrojIskljucen = true;
            TestEnv.OnDialog = f =>
            {
                Assert.Equal(2, ((StornoBrojRacuna)f).BrRac);
                ((StornoBrojRacuna)f).BrRac = 10;
                TestEnv.Click(f, "btnOk_Click");
            };
            TestEnv.Call(ListWithFirstRowFocused(), "Storno");

            var racuni = TestEnv.Ctx().Rac.OrderBy(r => r.IDRac).ToList();
            // The original invoice gets Status 2 and an Opis that names the reversing number. The
            // reversal gets Status 1, amount -125, its own JIR and tax -25, and the counter moves
            // to the number that was typed.
            Assert.Equal(2, racuni[0].Status);
            Assert.Equal("Storniran računom br:10", racuni[0].Opis);
            Assert.Equal(1, racuni[1].Status);
            Assert.Equal(-125m, racuni[1].Iznos);
            Assert.Equal(36, racuni[1].JIR.Length);
            Assert.Equal(-25m, TestEnv.Ctx().RacPor.Where(p => p.IDRac == racuni[1].IDRac).First().Porez);
            Assert.Equal(10, TestEnv.Ctx().Brojac.Where(b => b.Godina == DateTime.Now.Year).First().Broj);
        }

        [Fact]
        public void InvoiceNotSentIsSentLater()
        {
            cis.Stop();
            NewInvoice("50", NacinIzracuna.PDV);
            Assert.Equal(3, TestEnv.Ctx().Rac.First().Status);
            Assert.Contains(TestEnv.Dialogs, d => d.Contains("nije fiskaliziran"));

            // The new listener goes back into the field so that Dispose stops it. NaknadnoSlanje
            // returns true, sets Status 0 and prefixes Opis.
            cis = TestEnv.StartCis();
            Assert.True((bool)TestEnv.Call(ListWithFirstRowFocused(), "NaknadnoSlanje"));
            var rac = TestEnv.Ctx().Rac.First();
            Assert.Equal(0, rac.Status);
            Assert.StartsWith("Naknadno poslan: ", rac.Opis);
        }

        [Fact]
        public void ChangeOibOfAnUnsentInvoice()
        {
            cis.Stop();
            NewInvoice("50", NacinIzracuna.PDV);
            // The ChangeOib dialog is filled and confirmed from the timer, while ChangeOIB waits
            // on it modally.
            TestEnv.OnDialog = f =>
            {
                var dlg = (ChangeOib)f;
                dlg.txtOIB.Text = "98765432109";
                TestEnv.Click(dlg, "btnOk_Click");
            };
            TestEnv.Call(ListWithFirstRowFocused(), "ChangeOIB");

            Assert.Equal("98765432109", TestEnv.Ctx().Rac.First().OIBSubjekta);
        }
    }
}
