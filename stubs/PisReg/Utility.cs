// Stand-in for the maker's licensing library (PisReg), which can't be had. It ALWAYS REFUSES a
// licence: it holds no key, and CheckKey/CheckKeyFromReg never give back this machine's id.
// The ids, display key, control number and grouping are computed from this machine. See README.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace PisReg.Utility
{
    public class IDCollector
    {
        /// <summary>
        /// This machine's ids: /etc/machine-id, the MAC of each network card, the machine name.
        /// </summary>
        public List<string> GetHwIdList()
        {
            var ids = new List<string>();
            if (File.Exists("/etc/machine-id"))
                ids.Add("MID:" + File.ReadAllText("/etc/machine-id").Trim());
            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                string mac = nic.GetPhysicalAddress().ToString();
                if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && mac.Trim('0') != "")
                    ids.Add("MAC:" + mac);
            }
            ids.Add("HOST:" + Environment.MachineName);
            return ids;
        }
    }

    public class RegAlgorithm
    {
        private IDCollector collector = new IDCollector();

        /// <summary>
        /// The key shown to the user: 16 hex digits of the SHA-1 of the machine's first id, in groups of four.
        /// </summary>
        public string GetHwIdForClientDisplay()
        {
            byte[] hash = SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(collector.GetHwIdList()[0]));
            return Arrange(BitConverter.ToString(hash, 0, 8));
        }

        /// <summary>
        /// One check digit: the sum of the key's letters and digits modulo 10.
        /// </summary>
        public string GetControlNum(string key)
        {
            return ((key ?? "").Where(char.IsLetterOrDigit).Sum(c => (int)c) % 10).ToString();
        }

        /// <summary>
        /// Letters and digits only, upper case, in groups of four joined by '-'.
        /// </summary>
        public string Arrange(string text)
        {
            string s = new string((text ?? "").Where(char.IsLetterOrDigit).ToArray()).ToUpperInvariant();
            var groups = new List<string>();
            for (int i = 0; i < s.Length; i += 4)
                groups.Add(s.Substring(i, Math.Min(4, s.Length - i)));
            return string.Join("-", groups);
        }

        public string GetHwIdText()
        {
            string key = GetHwIdForClientDisplay();
            return "Identifikacijski ključ: " + key + "\r\nKontrolni broj: " + GetControlNum(key)
                + "\r\nId-ovi računala:\r\n" + string.Join("\r\n", collector.GetHwIdList());
        }

        /// <summary>
        /// Would read the machine id out of a registration key; without the maker's key it reads none.
        /// </summary>
        public string CheckKey(string regKey)
        {
            return "";
        }

        public string CheckKeyFromReg(string regKey)
        {
            return "";
        }
    }

    public static class Crypt
    {
        /// <summary>
        /// Holds no key: the text is handed on as it is.
        /// </summary>
        public static string DecryptAndDecode(string text)
        {
            return text;
        }

        public static T DeserializeObject<T>(string xml)
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }
    }
}
