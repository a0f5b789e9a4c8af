/*
 * Configures logging, visual styles and a handler that sends unhandled UI-thread exceptions to
 * MelroVioUtil.FatalError. Then it makes sure the database exists and is upgraded before the main
 * window opens. UpgradeDatabase is public because the version-1 upgrade form runs it again after
 * copying in an old file.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using MelroVio.Data;
using MelroVio.Utility;

namespace MelroVio
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            // Both calls must come before any window is created; SetCompatibleTextRenderingDefault
            // throws once one exists.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += (s, e) => MelroVioUtil.FatalError(e.Exception, Db.AppNameHuman);

            CreateDatabase();
            UpgradeDatabase();
            Application.Run(new MelroVio.Main());
        }

        /// <summary>
        /// Creates the database from the schema shipped beside the program when it is missing.
        /// </summary>
        public static void CreateDatabase()
        {
            // An existing file is left as it is and brought up to date only by UpgradeDatabase.
            if (File.Exists(Db.DbFile)) return;
            Directory.CreateDirectory(Path.GetDirectoryName(Db.DbFile));
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schema.sql"));
            using (var con = new SQLiteConnection(Db.strCnLite))
            {
                con.Open();
                // The whole Schema.sql runs as one command; a missing script throws after the
                // folder has already been created.
                new SQLiteCommand(schema, con).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Runs every upgrade; each one changes only what is still missing.
        /// </summary>
        public static void UpgradeDatabase()
        {
            var upg = new Upgrade();
            upg.AddDefaultNP();
            upg.AddDefaultIzracun();
            upg.AddDefaultOpis();
            upg.AddDefaultRacBrDefault();
            new UpgradePPO().DoUpgrade();
            new UpgradeMAR().DoUpgrade();
        }
    }
}
