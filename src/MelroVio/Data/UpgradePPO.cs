/*
 * Moves the SQLite database to a layout with tax kinds. DoUpgrade checks two marker columns and
 * runs each step whose marker is missing. AddVrstaPoreza adds VrstaPoreza and SortOrder to
 * PorezNaziv, fills both columns for the PDV, PNP and OST rows from PoreznaStopaVrsta values, and
 * inserts four rows of kind PosebniPostupak. AddVrstaPorezaNaRacunu adds SveVrstePoreza to Rac and
 * sets it on every existing row. Each step opens its own connection to Utility.Db.strCnLite.
 */
using System.Data.SQLite;

namespace MelroVio.Data
{
    class UpgradePPO
    {
        public void DoUpgrade()
        {
            // Each step has its own marker column and runs in one transaction, so a step that
            // failed runs again on the next start.
            if (!ColumnExists("VrstaPoreza", "PorezNaziv"))
            {
                // Only VrstaPoreza is checked; SortOrder is added in the same step, so a missing
                // SortOrder alone does not make the step run.
                AddVrstaPoreza();
            }
            if (!ColumnExists("SveVrstePoreza", "Rac"))
            {
                AddVrstaPorezaNaRacunu();
            }
        }

        public void AddVrstaPoreza()
        {
            using SQLiteConnection conLite = new SQLiteConnection(Utility.Db.strCnLite);
            conLite.Open();
            // Commit is reached only after every command below succeeds; an exception skips it and
            // leaves the changes uncommitted.
            SQLiteTransaction trans = conLite.BeginTransaction();

            new SQLiteCommand("ALTER TABLE PorezNaziv ADD COLUMN VrstaPoreza INTEGER", conLite).ExecuteNonQuery(); //1=Ne oslobađa pdv-a, 2=Oslobađa PDV-a, 4=Ostalo, 8=Posebni postupak Oporezivanja
            new SQLiteCommand("ALTER TABLE PorezNaziv ADD COLUMN SortOrder INTEGER", conLite).ExecuteNonQuery();

            // SortOrder goes up in steps of 10: PDV 10, PNP 20, OST 30, then 40 to 70 for the
            // inserted rows, which leaves gaps such as the 45 used for MAR.
            new SQLiteCommand("UPDATE PorezNaziv SET VrstaPoreza = " + ((int)Forms.PoreznaStopaVrsta.Pdv).ToString() + ", SortOrder=10 WHERE TipPoreza='PDV'", conLite).ExecuteNonQuery();
            new SQLiteCommand("UPDATE PorezNaziv SET VrstaPoreza = " + ((int)Forms.PoreznaStopaVrsta.NePdv).ToString() + ", SortOrder=20 WHERE TipPoreza='PNP'", conLite).ExecuteNonQuery();
            new SQLiteCommand("UPDATE PorezNaziv SET VrstaPoreza = " + ((int)Forms.PoreznaStopaVrsta.Ostalo).ToString() + ", SortOrder=30 WHERE TipPoreza='OST'", conLite).ExecuteNonQuery();

            // The four inserted rows share one VrstaPoreza value and differ only by TipPoreza,
            // Naziv and SortOrder.
            new SQLiteCommand("INSERT INTO PorezNaziv (TipPoreza,Naziv,VrstaPoreza,SortOrder) VALUES('PPA','Posebni postupak oporezivanja - turističke agencije'," + ((int)Forms.PoreznaStopaVrsta.PosebniPostupak).ToString() +",40)", conLite).ExecuteNonQuery();
            new SQLiteCommand("INSERT INTO PorezNaziv (TipPoreza,Naziv,VrstaPoreza,SortOrder) VALUES('PPR','Posebni postupak oporezivanja - rabljena dobra'," + ((int)Forms.PoreznaStopaVrsta.PosebniPostupak).ToString() + ",50)", conLite).ExecuteNonQuery();
            new SQLiteCommand("INSERT INTO PorezNaziv (TipPoreza,Naziv,VrstaPoreza,SortOrder) VALUES('PPU','Posebni postupak oporezivanja - umjetnička djela'," + ((int)Forms.PoreznaStopaVrsta.PosebniPostupak).ToString() + ",60)", conLite).ExecuteNonQuery();
            new SQLiteCommand("INSERT INTO PorezNaziv (TipPoreza,Naziv,VrstaPoreza,SortOrder) VALUES('PPK','Posebni postupak oporezivanja - kolekcionarski ili antikni predmeti'," + ((int)Forms.PoreznaStopaVrsta.PosebniPostupak).ToString() + ",70)", conLite).ExecuteNonQuery();
            
            trans.Commit();
            conLite.Close();
        }

        public void AddVrstaPorezaNaRacunu()
        {
            using SQLiteConnection conLite = new SQLiteConnection(Utility.Db.strCnLite);
            conLite.Open();
            SQLiteTransaction trans = conLite.BeginTransaction();

            new SQLiteCommand("ALTER TABLE Rac ADD COLUMN SveVrstePoreza INTEGER", conLite).ExecuteNonQuery();
            // Every existing Rac row gets 1; rows inserted later get NULL unless the inserting
            // code sets the column.
            new SQLiteCommand("UPDATE Rac SET SveVrstePoreza = 1", conLite).ExecuteNonQuery();
            
            trans.Commit();
            conLite.Close();
        }

        /// <summary>
        /// Works like the probe in Upgrade but also takes the table name. Both names go into the
        /// SQL unquoted, and any error, including a missing table, reads as false.
        /// </summary>
        private bool ColumnExists(string colName, string tableName)
        {
            bool bExists = false;
            SQLiteConnection conLite = new SQLiteConnection(Utility.Db.strCnLite);
            conLite.Open();

            try
            {
                new SQLiteCommand(@"SELECT " + colName + " FROM " + tableName, conLite).ExecuteNonQuery();
                bExists = true;
            }
            catch
            {
                bExists = false;
            }
            conLite.Close();
            return bExists;
        }
    }
}
