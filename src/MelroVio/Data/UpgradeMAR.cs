/*
 * Adds the MAR row to PorezNaziv at most once. AddVrstaPoreza counts the rows with TipPoreza 'MAR'
 * and inserts one only when the count is zero, so repeated calls add no duplicates.
 */
using System;
using System.Data.SQLite;

namespace MelroVio.Data
{
    class UpgradeMAR
    {
        public void DoUpgrade()
        {
            AddVrstaPoreza();
        }
        
        public void AddVrstaPoreza()
        {
            using SQLiteConnection conLite = new SQLiteConnection(Utility.Db.strCnLite);
            conLite.Open();
            if (Convert.ToInt32((new SQLiteCommand("SELECT COUNT(*) FROM PorezNaziv WHERE TipPoreza='MAR'", conLite)).ExecuteScalar()) == 0)
            {
                // The insert names the VrstaPoreza and SortOrder columns, so these must already
                // exist in PorezNaziv; SortOrder 45 falls between the steps of 10 used elsewhere.
                new SQLiteCommand("INSERT INTO PorezNaziv (TipPoreza,Naziv,VrstaPoreza,SortOrder) VALUES('MAR','Marža - Posebni postupak oporezivanja - turističke agencije'," + ((int)Forms.PoreznaStopaVrsta.TuristickaAgencija).ToString() + ",45)", conLite).ExecuteNonQuery();

            }
            conLite.Close();
        }
    }
}
