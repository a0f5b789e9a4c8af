using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using DbLinq.Sqlite;
using FiskCtx;
using MelroVio.Forms;
using MelroVio.Utility;
using Raverus.FiskalizacijaDEV;

namespace MelroVio.Fiskalizacija
{
    /// <summary>
    /// Sends echo, invoice and premises requests to CIS for the current Okolina, keeping every
    /// request, answer and error as a file under Db's ToPorezna, FromPorezna and Error folders.
    /// </summary>
    public class FiskOp
    {
        /// <summary>
        /// The CIS address of each Okolina, from appSettings; static so a test can point it elsewhere.
        /// </summary>
        public static string CisUrlTest = ConfigurationManager.AppSettings["CisUrl.Test"];
        public static string CisUrlProdukcija = ConfigurationManager.AppSettings["CisUrl.Produkcija"];

        private readonly FiskCtx.Main db = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());

        private static CisKlijent Klijent()
        {
            return new CisKlijent(Config.Instance.Okolina == Okolina.Test ? CisUrlTest : CisUrlProdukcija);
        }

        /// <summary>
        /// True when CIS answers the echo with the text sent; throws with the reason otherwise.
        /// </summary>
        public bool Echo()
        {
            string text = "Provjera veze " + DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss");
            var odg = Klijent().Echo(text);
            if (!odg.Uspjeh)
                throw new Exception(odg.Greska);
            if (odg.Poruka != text)
                throw new Exception("CIS je vratio neočekivani odgovor: " + odg.Poruka);
            return true;
        }

        /// <summary>
        /// Sends the invoice with its tax rows; fills ZKOD (when empty), JIR and the file names.
        /// Returns false when CIS refuses or can't be reached; the caller submits racun.
        /// </summary>
        public bool FiskalizirajRacun(Rac racun, Dostava dostava)
        {
            if (string.IsNullOrEmpty(racun.ZKOD))
                racun.ZKOD = Zki.Izracunaj(Certifikat(), racun.OIBSubjekta, racun.DatumVrijemeIzdavanja, racun.Broj, racun.Prostor, racun.Blagajna, racun.Iznos);

            var vrste = db.PorezNaziv.ToList().ToDictionary(n => n.TipPoreza, n => n.VrstaPoreza ?? 0);
            var zahtjev = new RacunZahtjev()
            {
                Oib = racun.OIBSubjekta,
                USustPdv = racun.USustavuPDV == (int)PdvObveznik.Da,
                DatVrijeme = racun.DatumVrijemeIzdavanja,
                BrOznRac = racun.Broj,
                OznPosPr = racun.Prostor,
                OznNapUr = racun.Blagajna,
                IznosUkupno = racun.Iznos,
                NacinPlac = racun.NacinPlacanja,
                OibOper = racun.OIBOperatera,
                ZastKod = racun.ZKOD,
                NakDost = dostava == Dostava.Naknadna
            };
            foreach (var p in db.RacPor.Where(p => p.IDRac == racun.IDRac).ToList().OrderBy(p => p.Rb))
            {
                int vrsta;
                vrste.TryGetValue(p.TipPoreza, out vrsta);
                zahtjev.Porezi.Add(new PorezStavka()
                {
                    Vrsta = vrsta == (int)PoreznaStopaVrsta.Pdv ? "Pdv" : vrsta == (int)PoreznaStopaVrsta.NePdv ? "Pnp" : "OstaliPor",
                    Naziv = p.Naziv, Stopa = p.Stopa, Osnovica = p.Osnovica, Iznos = p.Porez
                });
            }

            var odg = Klijent().PosaljiRacun(zahtjev);
            string poslano, primljeno, greska;
            Spremi(odg, "Rac_" + racun.IDRac, out poslano, out primljeno, out greska);
            racun.FilePoslano = poslano;
            racun.FilePrimljeno = primljeno;
            racun.FileError = greska;
            if (odg.Uspjeh)
                racun.JIR = odg.Jir;
            return odg.Uspjeh;
        }

        /// <summary>
        /// Sends the premises row and fills its file names; the caller submits pp.
        /// </summary>
        public bool PoslovniProstor(Prostor pp)
        {
            var odg = Klijent().PosaljiProstor(new ProstorZahtjev()
            {
                Oib = pp.OIB,
                OznPoslProstora = pp.Oznaka,
                Ulica = pp.Ulica,
                KucniBroj = pp.Kbr,
                KucniBrojDodatak = pp.DodatakKbr,
                BrojPoste = pp.PTTBroj,
                Naselje = pp.Naselje,
                Opcina = pp.Opcina,
                OstaliTipoviPP = pp.Ostalo,
                RadnoVrijeme = pp.RadnoVrijeme,
                DatumPocetkaPrimjene = pp.DatumPrimjene ?? DateTime.Today
            });
            string poslano, primljeno, greska;
            Spremi(odg, "PP_" + pp.ID, out poslano, out primljeno, out greska);
            pp.FilePoslano = poslano;
            pp.FilePrimljeno = primljeno;
            pp.FileError = greska;
            return odg.Uspjeh;
        }

        /// <summary>
        /// Writes the accepted invoice's copy lines to Export\Racun_{idRac}.txt.
        /// </summary>
        public static void Export(int idRac)
        {
            var lines = MelroVioUtil.GetCopyLines(idRac).OrderBy(l => l.Key).Select(l => l.Value);
            File.WriteAllLines(Path.Combine(Db.GetDirName(Db.Dirs.Export), "Racun_" + idRac + ".txt"), lines, Encoding.UTF8);
        }

        /// <summary>
        /// The request, the answer (when there is one) and the error (when refused or unreachable)
        /// go to their folders under one name; an empty name means no such file.
        /// </summary>
        private static void Spremi(CisOdgovor odg, string prefix, out string poslano, out string primljeno, out string greska)
        {
            string name = prefix + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
            poslano = name + ".xml";
            File.WriteAllText(Path.Combine(Db.GetDirName(Db.Dirs.ToPorezna), poslano), odg.Zahtjev, Encoding.UTF8);
            primljeno = odg.Odgovor == null ? "" : name + ".xml";
            if (odg.Odgovor != null)
                File.WriteAllText(Path.Combine(Db.GetDirName(Db.Dirs.FromPorezna), primljeno), odg.Odgovor, Encoding.UTF8);
            greska = odg.Uspjeh ? "" : name + ".txt";
            if (!odg.Uspjeh)
                File.WriteAllText(Path.Combine(Db.GetDirName(Db.Dirs.Error), greska), odg.Greska, Encoding.UTF8);
        }

        /// <summary>
        /// The certificate named in the Postavke row of the current Okolina.
        /// </summary>
        private X509Certificate2 Certifikat()
        {
            int okolina = (int)Config.Instance.Okolina;
            var ps = db.Postavke.Where(p => p.Okolina == okolina).First();
            if (!File.Exists(ps.Cert))
                throw new Exception("Certifikat nije pronađen (" + ps.Cert + "). Odaberite certifikat u postavkama.");
            try
            {
                return new X509Certificate2(ps.Cert, ps.Pass);
            }
            catch (CryptographicException ex)
            {
                throw new Exception("Certifikat " + ps.Cert + " se ne može otvoriti (lozinka?): " + ex.Message);
            }
        }
    }
}
