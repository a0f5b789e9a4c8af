// Stand-in for the fiscalization client library Raverus.FiskalizacijaDEV: computes the ZKI and sends
// echo, invoice and business-premises requests as XML over HTTP POST to the CIS address it is given.
// The XML follows the element names of the public CIS schema; it is not signed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;

namespace Raverus.FiskalizacijaDEV
{
    /// <summary>
    /// One tax line; Vrsta is Pdv, Pnp or OstaliPor (only OstaliPor carries a Naziv).
    /// </summary>
    public class PorezStavka
    {
        /// <summary>
        /// Request classes are built into f73 elements by E, each with a fresh Zaglavlje holding a
        /// new message id and the local time, and Posalji posts them and reads the reply. Uspjeh is
        /// true when no Greska element appears anywhere in the reply, Jir is read only from a
        /// direct child, and an EchoResponse gives its text as Poruka. Only WebException is caught,
        /// so a reply that is not XML throws from XElement.Parse.
        /// </summary>
        public string Vrsta, Naziv;
        public decimal Stopa, Osnovica, Iznos;
    }

    public class RacunZahtjev
    {
        public string Oib, OznPosPr, OznNapUr, NacinPlac, OibOper, ZastKod;
        public int BrOznRac;
        public bool USustPdv, NakDost;
        public DateTime DatVrijeme;
        public decimal IznosUkupno;
        public List<PorezStavka> Porezi = new List<PorezStavka>();
    }

    public class ProstorZahtjev
    {
        public string Oib, OznPoslProstora, Ulica, KucniBroj, KucniBrojDodatak, BrojPoste, Naselje, Opcina, OstaliTipoviPP, RadnoVrijeme;
        public DateTime DatumPocetkaPrimjene;
    }

    /// <summary>
    /// Uspjeh: CIS accepted. Zahtjev and Odgovor are the XML sent and received (Odgovor null when
    /// CIS was not reached); Greska is CIS's code and message or the network error.
    /// </summary>
    public class CisOdgovor
    {
        public bool Uspjeh;
        public string Zahtjev, Odgovor, Jir, Poruka, Greska;
    }

    public static class Zki
    {
        /// <summary>
        /// RSA-SHA1 signature of OIB + date-time + number + premises + device + total, then MD5 of it
        /// as 32 lowercase hex digits.
        /// </summary>
        public static string Izracunaj(X509Certificate2 cert, string oib, DateTime datVrijeme, int brOznRac, string oznPosPr, string oznNapUr, decimal iznosUkupno)
        {
            string text = oib + datVrijeme.ToString("dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture)
                + brOznRac + oznPosPr + oznNapUr + iznosUkupno.ToString("0.00", CultureInfo.InvariantCulture);
            byte[] sig = cert.GetRSAPrivateKey().SignData(Encoding.UTF8.GetBytes(text), HashAlgorithmName.SHA1, RSASignaturePadding.Pkcs1);
            return string.Concat(MD5.Create().ComputeHash(sig).Select(b => b.ToString("x2")));
        }
    }

    public class CisKlijent
    {
        static readonly XNamespace tns = "http://www.apis-it.hr/fin/2012/types/f73";
        readonly string url;

        public CisKlijent(string url)
        {
            this.url = url;
        }

        public CisOdgovor Echo(string poruka)
        {
            return Posalji(new XElement(tns + "EchoRequest", poruka));
        }

        public CisOdgovor PosaljiRacun(RacunZahtjev r)
        {
            return Posalji(new XElement(tns + "RacunZahtjev", Zaglavlje(), new XElement(tns + "Racun",
                E("Oib", r.Oib), E("USustPdv", r.USustPdv), E("DatVrijeme", r.DatVrijeme.ToString("dd.MM.yyyy'T'HH:mm:ss", CultureInfo.InvariantCulture)),
                E("OznSlijed", "P"), E("BrRac", E("BrOznRac", r.BrOznRac), E("OznPosPr", r.OznPosPr), E("OznNapUr", r.OznNapUr)),
                new[] { "Pdv", "Pnp", "OstaliPor" }.Select(v => r.Porezi.Any(p => p.Vrsta == v) ? E(v, r.Porezi.Where(p => p.Vrsta == v).Select(p =>
                    E("Porez", v == "OstaliPor" ? E("Naziv", p.Naziv) : null, E("Stopa", Iznos(p.Stopa)), E("Osnovica", Iznos(p.Osnovica)), E("Iznos", Iznos(p.Iznos))))) : null),
                E("IznosUkupno", Iznos(r.IznosUkupno)), E("NacinPlac", r.NacinPlac), E("OibOper", r.OibOper), E("ZastKod", r.ZastKod), E("NakDost", r.NakDost))));
        }

        public CisOdgovor PosaljiProstor(ProstorZahtjev p)
        {
            var adresa = string.IsNullOrEmpty(p.OstaliTipoviPP)
                ? E("AdresniPodatak", E("Adresa", E("Ulica", p.Ulica), E("KucniBroj", p.KucniBroj), E("KucniBrojDodatak", p.KucniBrojDodatak),
                    E("BrojPoste", p.BrojPoste), E("Naselje", p.Naselje), E("Opcina", p.Opcina)))
                : E("AdresniPodatak", E("OstaliTipoviPP", p.OstaliTipoviPP));
            return Posalji(new XElement(tns + "PoslovniProstorZahtjev", Zaglavlje(), E("PoslovniProstor",
                E("Oib", p.Oib), E("OznPoslProstora", p.OznPoslProstora), adresa, E("RadnoVrijeme", p.RadnoVrijeme),
                E("DatumPocetkaPrimjene", p.DatumPocetkaPrimjene.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture)))));
        }

        static XElement E(string name, params object[] content)
        {
            return new XElement(tns + name, content);
        }

        static string Iznos(decimal d)
        {
            return d.ToString("0.00", CultureInfo.InvariantCulture);
        }

        static XElement Zaglavlje()
        {
            return E("Zaglavlje", E("IdPoruke", Guid.NewGuid().ToString()),
                E("DatumVrijeme", DateTime.Now.ToString("dd.MM.yyyy'T'HH:mm:ss", CultureInfo.InvariantCulture)));
        }

        CisOdgovor Posalji(XElement zahtjev)
        {
            var odg = new CisOdgovor() { Zahtjev = zahtjev.ToString() };
            try
            {
                using (var wc = new WebClient() { Encoding = Encoding.UTF8 })
                {
                    wc.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                    odg.Odgovor = wc.UploadString(url, odg.Zahtjev);
                }
            }
            catch (WebException ex)
            {
                odg.Greska = ex.Message;
                return odg;
            }

            var x = XElement.Parse(odg.Odgovor);
            var g = x.Descendants(tns + "Greska").FirstOrDefault();
            odg.Uspjeh = g == null;
            if (g != null)
                odg.Greska = (string)g.Element(tns + "SifraGreske") + ": " + (string)g.Element(tns + "PorukaGreske");
            odg.Jir = (string)x.Element(tns + "Jir");
            if (x.Name == tns + "EchoResponse")
                odg.Poruka = x.Value;
            return odg;
        }
    }
}
