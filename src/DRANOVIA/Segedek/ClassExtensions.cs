using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace ClassExtensions
{
    /// <summary>
    /// Általános kiterjesztő metódusok szövegekre, dátumokra és táblázat sorokra.
    /// </summary>
    public static class StringExtensions
    {
        private static readonly CultureInfo Magyar = CultureInfo.GetCultureInfo("hu-HU");

        public static string Left(this string s, int hossz)
        {
            if (s == null) return null;
            return s.Length <= hossz ? s : s.Substring(0, hossz);
        }

        public static bool NullOrEmpty(this string s)
        {
            return string.IsNullOrEmpty(s);
        }

        public static bool NotNullOrEmpty(this string s)
        {
            return !string.IsNullOrEmpty(s);
        }

        /// <summary>
        /// Magyar formátumú dátum: 2024.03.15 14:05 (idovel), vagy 2024.03.15.
        /// </summary>
        public static string toStringSpecHu(this DateTime datum, bool idovel = true)
        {
            return datum.ToString(idovel ? "yyyy.MM.dd HH:mm" : "yyyy.MM.dd");
        }

        public static bool tryToDecimal(this string s)
        {
            decimal d;
            return decimal.TryParse(s, NumberStyles.Number, Magyar, out d);
        }

        public static decimal toDecimal(this string s)
        {
            return decimal.Parse(s, NumberStyles.Number, Magyar);
        }

        /// <summary>
        /// Új sort ad a táblázathoz az értékekkel, a sor Tag-jébe a megadott objektumot teszi; a sor indexét adja vissza.
        /// </summary>
        public static int AddTagged(this DataGridViewRowCollection sorok, object tag, object[] ertekek)
        {
            int index = sorok.Add(ertekek);
            sorok[index].Tag = tag;
            return index;
        }
    }
}

namespace DRANOVIA.ClassExtensions
{
    public static class PathEx
    {
        /// <summary>
        /// Path.GetDirectoryName, ami mappa nélküli névre üres szöveget ad null helyett.
        /// </summary>
        public static string GetDirectoryNameEx(string utvonal)
        {
            return Path.GetDirectoryName(utvonal) ?? "";
        }
    }
}
