/*
 * Adds setting columns to the GlavnePostavke table in the SQLite database at Utility.Db.strCnLite.
 * Each public method first asks ColumnExists, and only if the column is missing runs ALTER TABLE
 * and then writes a starting value into the row with ID=1. The methods do not depend on each other
 * and can be called in any order and on every start, since a method whose column already exists
 * does nothing.
 */
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data.SQLite;

namespace MelroVio.Data
{
    class Upgrade
    {
        public Upgrade()
        {
        }

        /// <summary>
        /// dodaj stupac u tablicu GlavnePostavke ukoliko ne postoji
        /// </summary>
        public void AddDefaultNP()
        {
            // The check matters because SQLite rejects ALTER TABLE ADD COLUMN for a column name
            // that already exists.
            if (!ColumnExists("NPDefault"))
            {
                using SQLiteConnection conLite = new SQLiteConnection(Utility.Db.strCnLite);
                conLite.Open();

                SQLiteCommand cmUpdateLite = new SQLiteCommand("ALTER TABLE GlavnePostavke ADD COLUMN NPDefault NVARCHAR(1)", conLite);
                cmUpdateLite.ExecuteNonQuery();

                // Only the row with ID=1 gets 'G'; any other rows keep the NULL that a newly added
                // column holds.
                SQLiteCommand cmUpdLite = new SQLiteCommand("UPDATE GlavnePostavke SET NPDefault ='G' WHERE ID=1", conLite);
                cmUpdLite.ExecuteNonQuery();

                conLite.Close();
            }
        }

        public void AddDefaultIzracun()
        {
            if (!ColumnExists("IzracunDefault"))
            {
                using SQLiteConnection conLite = new SQLiteConnection(Utility.Db.strCnLite);
                conLite.Open();

                SQLiteCommand cmUpdateLite = new SQLiteCommand("ALTER TABLE GlavnePostavke ADD COLUMN IzracunDefault NVARCHAR(1)", conLite);
                cmUpdateLite.ExecuteNonQuery();

                // As above, the starting value 'O' goes to the ID=1 row only.
                SQLiteCommand cmUpdLite = new SQLiteCommand("UPDATE GlavnePostavke SET IzracunDefault ='O' WHERE ID=1", conLite);
                cmUpdLite.ExecuteNonQuery();

                conLite.Close();
            }
        }

        public void AddDefaultOpis()
        {
            if (!ColumnExists("OpisDefault"))
            {
                using SQLiteConnection conLite = new SQLiteConnection(Utility.Db.strCnLite);
                conLite.Open();

                SQLiteCommand cmUpdateLite = new SQLiteCommand("ALTER TABLE GlavnePostavke ADD COLUMN OpisDefault INTEGER", conLite);
                cmUpdateLite.ExecuteNonQuery();

                // OpisDefault and RacBrDefault both start at 0 on the ID=1 row.
                SQLiteCommand cmUpdLite = new SQLiteCommand("UPDATE GlavnePostavke SET OpisDefault = 0 WHERE ID=1", conLite);
                cmUpdLite.ExecuteNonQuery();

                conLite.Close();
            }
        }

        public void AddDefaultRacBrDefault()
        {
            if (!ColumnExists("RacBrDefault"))
            {
                using SQLiteConnection conLite = new SQLiteConnection(Utility.Db.strCnLite);
                conLite.Open();

                SQLiteCommand cmUpdateLite = new SQLiteCommand("ALTER TABLE GlavnePostavke ADD COLUMN RacBrDefault INTEGER", conLite);
                cmUpdateLite.ExecuteNonQuery();

                SQLiteCommand cmUpdLite = new SQLiteCommand("UPDATE GlavnePostavke SET RacBrDefault = 0 WHERE ID=1", conLite);
                cmUpdLite.ExecuteNonQuery();

                conLite.Close();
            }
        }

        /// <summary>
        /// Probes by selecting the column from GlavnePostavke. SQLite raises an error for an
        /// unknown column, and the catch turns that into false. Any other error, such as a missing
        /// table or a locked file, also gives false. colName is pasted into the SQL as it stands,
        /// so it must be a plain column name.
        /// </summary>
        private bool ColumnExists(string colName)
        {
            bool bExists = false;
            SQLiteConnection conLite = new SQLiteConnection(Utility.Db.strCnLite);
            conLite.Open();

            try
            {
                SQLiteCommand sqlCom = new SQLiteCommand(@"SELECT " + colName + " FROM GlavnePostavke", conLite);
                sqlCom.ExecuteNonQuery();
                bExists = true;
            }
            catch
            {
                bExists = false;
            }
            // Close is reached on both paths, because the catch swallows every exception.
            conLite.Close();
            return bExists;
        }
    }
}
