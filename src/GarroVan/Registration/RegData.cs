/*
 * Loads and saves the program's registration fields as text lines in the SQLite CPR table. GetReg
 * reads every row, splits it at its first '=' and passes name and value to Set. SetReg deletes all
 * rows and inserts what Lines yields, so Set and Lines must keep the same names and value formats
 * or saved data will not read back. CreateCprTable must have created the table before either
 * method runs. HwChanged compares whatever HwId currently holds, so call GetReg first.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using DbLinq.Sqlite;
using FiskCtx;
using MelroVio.Utility;
using PisReg.Utility;

namespace GarroVan.Registration
{
    /// <summary>
    /// The program's registration, kept in the CPR table as one "Name=value" line per field.
    /// A database without these lines reads as a first start: StartCountDown 100, Not_Registrated.
    /// </summary>
    public class RegData
    {
        /// <summary>
        /// Used by both ParseDate and Lines, so dates round-trip to the second; a stored date in
        /// any other pattern makes ParseExact throw FormatException and stops GetReg.
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// These defaults stay in place for any field that has no line in CPR.
        /// </summary>
        public RegStatus RegistrationStatus { get; set; } = RegStatus.Not_Registrated;
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public DateTime ExtendedPeriod { get; set; }
        public DateTime FirstStartDate { get; set; }
        public int StartCountDown { get; set; } = 100;
        public string HwId { get; set; } = "";
        /// <summary>
        /// Kept as one comma-joined line; empty entries are dropped when read, so a stored value
        /// "a,,b" comes back as two items.
        /// </summary>
        public List<string> HwIds { get; set; } = new List<string>();
        public string AppUserName { get; set; } = "";

        /// <summary>
        /// Fills this object from the CPR lines and returns it, so both `rd.GetReg()` and
        /// `rd = rd.GetReg()` work.
        /// </summary>
        public RegData GetReg()
        {
            using (var cn = new SQLiteConnection(Db.strCnLite))
            {
                foreach (Cpr cpr in new FiskCtx.Main(cn, new SqliteVendor()).Cpr.ToList())
                {
                    // Only the first '=' splits, so "AppUserName=a=b" gives the value "a=b"; eq >
                    // 0 skips lines with no '=' or with an empty name.
                    int eq = cpr.Line.IndexOf('=');
                    if (eq > 0)
                        Set(cpr.Line.Substring(0, eq), cpr.Line.Substring(eq + 1));
                }
            }
            return this;
        }

        private void Set(string name, string value)
        {
            // Unknown names are ignored; if a name appears twice, the row read last wins.
            switch (name)
            {
                // Enum.Parse throws ArgumentException on a name outside RegStatus, leaving the
                // fields already read in place.
                case "RegistrationStatus": RegistrationStatus = (RegStatus)Enum.Parse(typeof(RegStatus), value); break;
                case "ValidFrom": ValidFrom = ParseDate(value); break;
                case "ValidTo": ValidTo = ParseDate(value); break;
                case "ExtendedPeriod": ExtendedPeriod = ParseDate(value); break;
                case "FirstStartDate": FirstStartDate = ParseDate(value); break;
                // Invariant culture matches Lines, which writes the count with the invariant
                // culture.
                case "StartCountDown": StartCountDown = int.Parse(value, CultureInfo.InvariantCulture); break;
                case "HwId": HwId = value; break;
                case "HwIds": HwIds = value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(); break;
                case "AppUserName": AppUserName = value; break;
            }
        }

        private static DateTime ParseDate(string value)
        {
            return DateTime.ParseExact(value, DateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Replaces the CPR lines with this object's fields.
        /// </summary>
        public void SetReg()
        {
            using (var cn = new SQLiteConnection(Db.strCnLite))
            {
                var db = new FiskCtx.Main(cn, new SqliteVendor());
                // Deleting first keeps a single line per field; without it each save would add
                // another set and reads would depend on row order.
                db.ExecuteCommand("DELETE FROM CPR", new object[0]);
                foreach (string line in Lines())
                    db.Cpr.InsertOnSubmit(new Cpr { Line = line });
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// True when the stored id is not this machine's display id.
        /// </summary>
        public bool HwChanged()
        {
            // On an object not filled by GetReg, the empty default is compared and the result is
            // true whenever the display id is non-empty.
            return HwId != new RegAlgorithm().GetHwIdForClientDisplay();
        }

        /// <summary>
        /// Creates the CPR table where it is missing; drop = true first drops it with its lines.
        /// </summary>
        public void CreateCprTable(bool drop)
        {
            using (var cn = new SQLiteConnection(Db.strCnLite))
            {
                var db = new FiskCtx.Main(cn, new SqliteVendor());
                if (drop)
                    db.ExecuteCommand("DROP TABLE IF EXISTS CPR", new object[0]);
                // Line holds the whole "Name=value" text, up to 1000 characters.
                db.ExecuteCommand("CREATE TABLE IF NOT EXISTS CPR (ID INTEGER PRIMARY KEY AUTOINCREMENT, Line nvaRCHAR(1000) NOT NULL)", new object[0]);
            }
        }

        private IEnumerable<string> Lines()
        {
            yield return "RegistrationStatus=" + RegistrationStatus;
            yield return "ValidFrom=" + ValidFrom.ToString(DateFormat, CultureInfo.InvariantCulture);
            yield return "ValidTo=" + ValidTo.ToString(DateFormat, CultureInfo.InvariantCulture);
            yield return "ExtendedPeriod=" + ExtendedPeriod.ToString(DateFormat, CultureInfo.InvariantCulture);
            yield return "FirstStartDate=" + FirstStartDate.ToString(DateFormat, CultureInfo.InvariantCulture);
            yield return "StartCountDown=" + StartCountDown.ToString(CultureInfo.InvariantCulture);
            yield return "HwId=" + HwId;
            // A null list is written as an empty value, which Set reads back as an empty list.
            yield return "HwIds=" + string.Join(",", HwIds ?? new List<string>());
            yield return "AppUserName=" + AppUserName;
        }

        public override string ToString()
        {
            // Gives the same lines SetReg would store, separated by CRLF.
            return string.Join("\r\n", Lines());
        }
    }
}
