using System;
using System.Configuration;
using System.Data.SQLite;
using System.IO;

namespace MelroVio.Utility
{
    /// <summary>
    /// The program's name, its SQLite database and the folders of its data.
    /// </summary>
    public static class Db
    {
        public const string AppNameHuman = "Fennevex JIR";

        /// <summary>
        /// Folders under the data folder: requests sent to the tax authority, its answers, errors,
        /// certificates and exported copies.
        /// </summary>
        public enum Dirs
        {
            FromPorezna,
            ToPorezna,
            Error,
            Cert,
            Export
        }

        /// <summary>
        /// The data folder: the appSettings value DataDir, else under the user's local application data.
        /// </summary>
        public static string DataDir = ConfigurationManager.AppSettings["DataDir"]
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MelroVio");

        public static string strCnLite = "Data Source=" + Path.Combine(DataDir, "Fisk.db");

        /// <summary>
        /// The database file that strCnLite names.
        /// </summary>
        public static string DbFile
        {
            get { return new SQLiteConnectionStringBuilder(strCnLite).DataSource; }
        }

        public static string GetDirName(Dirs dir)
        {
            string path = Path.Combine(DataDir, dir.ToString());
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
