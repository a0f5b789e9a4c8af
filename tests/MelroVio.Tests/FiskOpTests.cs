/*
 * Tests FiskOp against the CIS listener from TestEnv, and Dispose closes that listener. The
 * invoice tests build a Rac with one PDV line through NewRac and check the stored JIR and ZKI and
 * the sent, received and error files under Db's directories. The premises test also checks that
 * the PoslovniProstor form shows what was stored.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Net;
using DbLinq.Sqlite;
using FiskCtx;
using MelroVio.Fiskalizacija;
using MelroVio.Utility;
using Xunit;

namespace MelroVio.Tests
{
    /// <summary>
    /// FiskOp against the CIS stand-in on a free port, with a fresh database and a self-signed
    /// certificate in the test environment's settings row.
    /// </summary>
    public class FiskOpTests : IDisposable
    {
        private readonly HttpListener cis;

        public FiskOpTests()
        {
            TestEnv.NewDatabase();
            TestEnv.SetIssuer("12345678901");
            cis = TestEnv.StartCis();
        }

        public void Dispose()
        {
            cis.Close();
        }

        [Fact]
        public void FiskalizirajRacun_StoresJirZkiAndFiles_SecondSendKeepsZki()
        {
            var db = TestEnv.Ctx();
            var rac = NewRac(db, "12345678901");
            // FiskalizirajRacun sets fields on rac, and SubmitChanges writes them so the fresh
            // context below can read them back.
            Assert.True(new FiskOp().FiskalizirajRacun(rac, Dostava.Normalna));
            db.SubmitChanges();

            // Reading through a new context makes the checks see database values, not the object
            // still tracked by db.
            var stored = TestEnv.Ctx().Rac.Where(r => r.IDRac == rac.IDRac).First();
            Assert.Equal(36, stored.JIR.Length);
            // The ZKI must be 32 lowercase hex digits, the form Zki.Izracunaj returns.
            Assert.Matches("^[0-9a-f]{32}$", stored.ZKOD);
            Assert.True(File.Exists(Path.Combine(Db.GetDirName(Db.Dirs.ToPorezna), stored.FilePoslano)));
            Assert.True(File.Exists(Path.Combine(Db.GetDirName(Db.Dirs.FromPorezna), stored.FilePrimljeno)));
            Assert.Equal("", stored.FileError);

            // The resend as Naknadna must keep the ZKI, get a new JIR, and write NakDost true into
            // the new request file.
            string zki = stored.ZKOD, jir = stored.JIR;
            Assert.True(new FiskOp().FiskalizirajRacun(stored, Dostava.Naknadna));
            Assert.Equal(zki, stored.ZKOD);
            Assert.NotEqual(jir, stored.JIR);
            Assert.Contains("<NakDost>true</NakDost>", File.ReadAllText(Path.Combine(Db.GetDirName(Db.Dirs.ToPorezna), stored.FilePoslano)));
        }

        [Fact]
        public void PoslovniProstor_IsSentAndTheFormShowsItsFiles()
        {
            var db = TestEnv.Ctx();
            // Premises row 1 is expected to exist in the database that NewDatabase creates.
            var pp = db.Prostor.Where(p => p.ID == 1).First();
            pp.OIB = "12345678901";
            pp.Ulica = "Ilica";
            pp.RadnoVrijeme = "Pon-Pet 8-16";
            pp.DatumPrimjene = DateTime.Today;
            Assert.True(new FiskOp().PoslovniProstor(pp));
            db.SubmitChanges();

            var frm = new MelroVio.Forms.PoslovniProstor();
            frm.Show();
            Assert.Equal("12345678901", TestEnv.Field<System.Windows.Forms.TextBox>(frm, "txtOIB").Text);
            Assert.Equal("Ilica", TestEnv.Field<System.Windows.Forms.TextBox>(frm, "txtUlica").Text);
            // The link to the received file must be visible after the send above succeeded.
            Assert.True(TestEnv.Field<System.Windows.Forms.LinkLabel>(frm, "lnkPrimljeno").Visible);
        }

        [Fact]
        public void FiskalizirajRacun_RefusedByCis_WritesErrorFile()
        {
            // The OIB "123" is expected to be refused. This leaves JIR empty and writes an error
            // file that holds code s005.
            var rac = NewRac(TestEnv.Ctx(), "123");
            Assert.False(new FiskOp().FiskalizirajRacun(rac, Dostava.Normalna));
            Assert.Equal("", rac.JIR);
            Assert.Contains("s005", File.ReadAllText(Path.Combine(Db.GetDirName(Db.Dirs.Error), rac.FileError)));
        }

        [Fact]
        public void Echo_FailsWithReasonWhenNothingListens()
        {
            // The first Echo must succeed against the running listener. Once CisUrlTest points at
            // a free port where nothing listens, Echo must throw with a message instead of
            // returning false.
            Assert.True(new FiskOp().Echo());
            FiskOp.CisUrlTest = "http://127.0.0.1:" + TestEnv.FreePort() + "/";
            var ex = Assert.ThrowsAny<Exception>(() => new FiskOp().Echo());
            Assert.False(string.IsNullOrEmpty(ex.Message));
        }


        /// <summary>
        /// The invoice is inserted and submitted first so that IDRac is set before the tax line
        /// refers to it. The line taxes base 100 at 25, giving 25, which matches the invoice total
        /// of 125 = 100 + 25.
        /// </summary>
        private static Rac NewRac(FiskCtx.Main db, string oib)
        {
            var rac = new Rac()
            {
                Godina = 2024, Broj = 7, Prostor = "PP1", Blagajna = "1", DatumRacuna = DateTime.Today, DatumVrijemeIzdavanja = DateTime.Now,
                Iznos = 125m, NacinPlacanja = "G", OIBSubjekta = oib, OIBOperatera = "12345678901", OperaterNaziv = "Test", USustavuPDV = 1,
                Opis = "", Referenca = "", Status = 3, ZKOD = "", JIR = "", FilePoslano = "", FilePrimljeno = "", FileError = "",
                SysTime = DateTime.Now, SysUser = "test", SveVrstePoreza = 1
            };
            db.Rac.InsertOnSubmit(rac);
            db.SubmitChanges();
            db.RacPor.InsertOnSubmit(new RacPor() { IDRac = rac.IDRac, Rb = 1, TipPoreza = "PDV", Naziv = "PDV 25%", Stopa = 25, Osnovica = 100, Porez = 25 });
            db.SubmitChanges();
            return rac;
        }
    }
}
