// Stand-in for CIS, the tax authority's fiscalization service, on this machine only:
// `mono CisServer.exe [port]` listens on http://127.0.0.1:<port>/ (default 8449), any path.
// Echo returns the text sent; an invoice or business-premises request with well-formed fields gets
// a fresh JIR or an acknowledgement, else an error code and message. One line per request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace CisServer
{
    public static class Server
    {
        static readonly XNamespace tns = "http://www.apis-it.hr/fin/2012/types/f73";

        // Element -> the pattern its whole value must match.
        static readonly Dictionary<string, string> racunPravila = new Dictionary<string, string>()
        {
            { "Oib", @"\d{11}" }, { "DatVrijeme", @"\d\d\.\d\d\.\d{4}T\d\d:\d\d:\d\d" }, { "BrOznRac", @"\d{1,20}" },
            { "OznPosPr", @"[0-9A-Za-z]{1,20}" }, { "OznNapUr", @"\d{1,20}" }, { "IznosUkupno", @"-?\d{1,15}\.\d\d" }, { "ZastKod", "[0-9a-f]{32}" }
        };

        static readonly Dictionary<string, string> prostorPravila = new Dictionary<string, string>()
        {
            { "Oib", @"\d{11}" }, { "OznPoslProstora", @"[0-9A-Za-z]{1,20}" }, { "RadnoVrijeme", @".+" }, { "DatumPocetkaPrimjene", @"\d\d\.\d\d\.\d{4}" }
        };

        static void Main(string[] args)
        {
            Start(args.Length > 0 ? int.Parse(args[0]) : 8449);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts answering on a background thread; Stop() on the listener ends it.
        /// </summary>
        public static HttpListener Start(int port)
        {
            var http = new HttpListener();
            // Plain HTTP on the loopback address, accepting any path, whereas the real CIS service
            // is reached over HTTPS.
            http.Prefixes.Add("http://127.0.0.1:" + port + "/");
            http.Start();
            Console.WriteLine("CIS stand-in on http://127.0.0.1:" + port + "/");
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext c;
                    try
                    {
                        c = http.GetContext();
                    }
                    catch (Exception)
                    {
                        return; // the listener was stopped
                    }
                    try
                    {
                        Answer(c);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
                }
            }) { IsBackground = true }.Start();
            return http;
        }

        static void Answer(HttpListenerContext c)
        {
            string body = new StreamReader(c.Request.InputStream, Encoding.UTF8).ReadToEnd();
            XElement odg;
            string kind = "?";
            try
            {
                // The root is read as bare XML. No SOAP envelope is unwrapped and no XML signature
                // is checked, whereas CIS takes signed SOAP messages; a request wrapped in an
                // envelope therefore gets the unknown-message error.
                var x = XElement.Parse(body);
                kind = x.Name.LocalName;
                if (kind == "EchoRequest")
                    odg = new XElement(tns + "EchoResponse", x.Value);
                else if (kind == "RacunZahtjev")
                    odg = Odgovor("RacunOdgovor", x, racunPravila, new XElement(tns + "Jir", Guid.NewGuid().ToString()));
                else if (kind == "PoslovniProstorZahtjev")
                    odg = Odgovor("PoslovniProstorOdgovor", x, prostorPravila, null);
                else
                    odg = Greska("Odgovor", x, "s001", "Nepoznata poruka: " + kind);
            }
            catch (XmlException ex)
            {
                odg = Greska("Odgovor", null, "s001", "Poruka nije u skladu s XML shemom: " + ex.Message);
            }

            var g = odg.Descendants(tns + "Greska").FirstOrDefault();
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + c.Request.Url.AbsolutePath + " " + kind + " -> "
                + (g != null ? g.Element(tns + "SifraGreske").Value + " " + g.Element(tns + "PorukaGreske").Value : odg.Element(tns + "Jir")?.Value ?? (kind == "EchoRequest" ? odg.Value : "OK")));

            byte[] bytes = Encoding.UTF8.GetBytes(odg.ToString());
            c.Response.ContentType = "text/xml; charset=utf-8";
            c.Response.OutputStream.Write(bytes, 0, bytes.Length);
            c.Response.Close();
        }

        /// <summary>
        /// Fields are only matched to their patterns, so the ZKI is never recomputed and the JIR is
        /// a new GUID on every call.
        /// </summary>
        static XElement Odgovor(string name, XElement x, Dictionary<string, string> pravila, XElement rezultat)
        {
            foreach (var p in pravila)
            {
                var el = x.Descendants(tns + p.Key).FirstOrDefault();
                if (el == null || !Regex.IsMatch(el.Value, "^(" + p.Value + ")$"))
                    return p.Key == "Oib"
                        ? Greska(name, x, "s005", "OIB nije ispravan: '" + el?.Value + "'")
                        : Greska(name, x, "s001", "Element " + p.Key + " nedostaje ili nije ispravan: '" + el?.Value + "'");
            }
            return new XElement(tns + name, Zaglavlje(x), rezultat);
        }

        static XElement Greska(string name, XElement x, string sifra, string poruka)
        {
            return new XElement(tns + name, Zaglavlje(x), new XElement(tns + "Greske", new XElement(tns + "Greska",
                new XElement(tns + "SifraGreske", sifra), new XElement(tns + "PorukaGreske", poruka))));
        }

        static XElement Zaglavlje(XElement x)
        {
            return new XElement(tns + "Zaglavlje", new XElement(tns + "IdPoruke", x?.Descendants(tns + "IdPoruke").FirstOrDefault()?.Value ?? Guid.NewGuid().ToString()),
                new XElement(tns + "DatumVrijeme", DateTime.Now.ToString("dd.MM.yyyy'T'HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture)));
        }
    }
}
