// Stand-in for the maker's licensing library (PisReg), which can't be had: the licence entry
// that a .lic file holds as XML. See README.
using System;

namespace PisReg.EF
{
    public class RegEntry
    {
        public string SourceKey { get; set; }
        public string RegKey { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public string AppUserName { get; set; }

        public string ToString(string controlNumber)
        {
            return "Identifikacijski ključ: " + SourceKey + " (" + controlNumber + ")\r\n"
                + "Registracijski ključ: " + RegKey + "\r\n"
                + "Vrijedi od: " + ValidFrom.ToString("dd.MM.yyyy") + " do " + ValidTo.ToString("dd.MM.yyyy") + "\r\n"
                + "Korisnik: " + AppUserName;
        }
    }
}
