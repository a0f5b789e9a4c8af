using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using MelroVio.Fiskalizacija;
using MelroVio.Utility;

// The program keeps its database and settings in static fields: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace MelroVio.Tests
{
    /// <summary>
    /// What the tests share: a fresh database as the program's start makes it, the CIS stand-in on
    /// a free port, a test certificate, dialogs answered, and calls into the forms' handlers.
    /// </summary>
    static class TestEnv
    {
        /// <summary>Texts of the message boxes and copy dialogs closed since NewDatabase.</summary>
        public static List<string> Dialogs = new List<string>();
        /// <summary>Called with any other modal form, so a test can fill and close it.</summary>
        public static Action<Form> OnDialog;
        private static Timer closer;

        public static void NewDatabase()
        {
            Db.DataDir = Path.Combine(Path.GetTempPath(), "melrovio-" + Guid.NewGuid().ToString("N"));
            Db.strCnLite = "Data Source=" + Path.Combine(Db.DataDir, "Fisk.db");
            Config.Instance.Okolina = Okolina.Test;
            Config.Instance.AutomatskiRedniBrojIskljucen = false;
            Program.CreateDatabase();
            Program.UpgradeDatabase();
            Dialogs.Clear();
            OnDialog = null;
        }

        public static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Starts the CIS stand-in and points the test environment's URL at it.</summary>
        public static HttpListener StartCis()
        {
            int port = FreePort();
            FiskOp.CisUrlTest = "http://127.0.0.1:" + port + "/FiskalizacijaServiceTest";
            return CisServer.Server.Start(port);
        }

        /// <summary>A self-signed .p12 (password "test") made with openssl, for the test environment.</summary>
        public static string MakeCertificate()
        {
            string dir = Db.GetDirName(Db.Dirs.Cert), p12 = Path.Combine(dir, "test.p12");
            Run("req -x509 -newkey rsa:2048 -nodes -days 30 -subj /CN=Test -keyout key.pem -out cert.pem", dir);
            Run("pkcs12 -export -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 -inkey key.pem -in cert.pem -passout pass:test -out test.p12", dir);
            return p12;
        }

        public static FiskCtx.Main Ctx()
        {
            return new FiskCtx.Main(new System.Data.SQLite.SQLiteConnection(Db.strCnLite), new DbLinq.Sqlite.SqliteVendor());
        }

        /// <summary>Stores the certificate and an OIB in the Postavke row of the test environment.</summary>
        public static void SetIssuer(string oib)
        {
            var db = Ctx();
            var ps = db.Postavke.Where(p => p.Okolina == (int)Okolina.Test).First();
            ps.OIB = oib;
            ps.Cert = MakeCertificate();
            ps.Pass = "test";
            db.SubmitChanges();
        }

        private static void Run(string args, string dir)
        {
            var p = Process.Start(new ProcessStartInfo("openssl", args) { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardError = true });
            p.StandardError.ReadToEnd();
            p.WaitForExit();
        }

        /// <summary>
        /// From now on message boxes and the copy dialog close themselves; their texts go to Dialogs.
        /// </summary>
        public static void AnswerDialogs()
        {
            if (closer != null) return;
            closer = new Timer() { Interval = 100 };
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.GetType().Name != "MessageBoxForm" && f.Text != "Podaci računa")
                    {
                        if (f.Modal && OnDialog != null) OnDialog(f);
                        continue;
                    }
                    var texts = f.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance)
                        .Where(fi => fi.FieldType == typeof(string)).Select(fi => fi.GetValue(f));
                    Dialogs.Add(f.Text + "|" + string.Join("|", texts) + string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text)));
                    f.Close();
                }
            };
            closer.Start();
        }

        public static T Field<T>(object obj, string name)
        {
            return (T)obj.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(obj);
        }

        public static object Call(object obj, string method, params object[] args)
        {
            return obj.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(obj, args);
        }

        /// <summary>Calls a click handler as the button would.</summary>
        public static void Click(object form, string handler)
        {
            Call(form, handler, form, EventArgs.Empty);
        }
    }
}
