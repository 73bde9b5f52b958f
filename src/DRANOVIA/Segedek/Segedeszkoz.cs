using System;

namespace DRANOVIA
{
    /// <summary>
    /// Kisebb, mindenhol használt segédfüggvények.
    /// </summary>
    public static class Segedeszkoz
    {
        /// <summary>
        /// A lejárat nélküli dokumentumok lejárati ideje.
        /// </summary>
        public static readonly DateTime TavoliJovo = new DateTime(9999, 12, 31);

        /// <summary>
        /// Az 1-es sorszámnak nincs utótagja (fs.dat), a többi a számot kapja (fs.dat2).
        /// </summary>
        public static string IndexeltPostfix(int sorszam)
        {
            return sorszam <= 1 ? "" : sorszam.ToString();
        }

        public static string Right(this string s, int hossz)
        {
            if (s == null) return null;
            return s.Length <= hossz ? s : s.Substring(s.Length - hossz);
        }

        /// <summary>
        /// Nem szám szövegre 0-t ad.
        /// </summary>
        public static int toInt(string s)
        {
            int ertek;
            return int.TryParse(s, out ertek) ? ertek : 0;
        }

        public static string VAzonMegjelenitFormara(string vazon)
        {
            return vazon == null ? "" : vazon.Trim();
        }

        /// <summary>
        /// 11 jegyű adószám tagolva: 12345678-1-12; más alakú szöveg változatlan marad.
        /// </summary>
        public static string AdoszamFormazasa(string adoszam)
        {
            if (adoszam == null || adoszam.Length != 11) return adoszam;
            return adoszam.Substring(0, 8) + "-" + adoszam.Substring(8, 1) + "-" + adoszam.Substring(9, 2);
        }
    }
}
