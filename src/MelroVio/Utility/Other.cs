using System;
using System.Diagnostics;

namespace MelroVio.Utility
{
    public static class Other
    {
        /// <summary>
        /// Cuts the text to at most len characters; null stays null.
        /// </summary>
        public static string TrimToLen(string text, int len)
        {
            if (text == null || text.Length <= len) return text;
            return text.Substring(0, len);
        }

        public static DateTime ClearTimeFromDate(DateTime date)
        {
            return date.Date;
        }

        /// <summary>
        /// The build time of an AssemblyVersion("2.0.*"): Build counts days since 1.1.2000 and
        /// Revision half-seconds since midnight.
        /// </summary>
        public static string DisplayBuildTime(Version ver)
        {
            return new DateTime(2000, 1, 1).AddDays(ver.Build).AddSeconds(ver.Revision * 2).ToString("dd.MM.yyyy HH:mm:ss");
        }

        /// <summary>
        /// Opens a file, folder or address with the desktop's handler. Under Mono on Unix
        /// Process.Start runs only programs, so xdg-open is started there, with the backslashes
        /// of the program's paths turned into slashes as MONO_IOMAP does for its own file calls.
        /// </summary>
        public static void Open(string target)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                Process.Start("xdg-open", "\"" + target.Replace('\\', '/') + "\"");
            else
                Process.Start(target);
        }

        /// <summary>
        /// The date with its time of day set to midnight.
        /// </summary>
        public static DateTime NullifyDate(this DateTime date)
        {
            return date.Date;
        }
    }
}
