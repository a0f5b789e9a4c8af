using System.Data.SQLite;
using System.Linq;
using DbLinq.Sqlite;

namespace MelroVio.Utility
{
    public static class Cert
    {
        /// <summary>
        /// Opens the certificate folder in the system's file browser.
        /// </summary>
        public static void OpenCertDir()
        {
            Other.Open(Db.GetDirName(Db.Dirs.Cert));
        }

        /// <summary>
        /// True when the CertInst row of the production environment says the certificate is installed.
        /// </summary>
        public static bool IsFinaClientCertInstalled()
        {
            var db = new FiskCtx.Main(new SQLiteConnection(Db.strCnLite), new SqliteVendor());
            int okolina = (int)Okolina.Produkcija;
            return db.CertInst.Where(c => c.Okolina == okolina).Select(c => c.Instaliran).FirstOrDefault() == 1;
        }
    }
}
