/*
 * Holds program-wide state in static fields, along with the data directory path, which is created
 * whenever the path is read.
 */
using System;
using System.IO;

namespace DRANOVIA
{
    /// <summary>
    /// A program egészére érvényes állapot.
    /// </summary>
    internal static class Globalis
    {
        public static Tulajdonos Tulajdonos;
        public static int LicenszSorszam = 1;
        /// <summary>
        /// Adatbazis.DB reads this when it first opens the database; if it is still null then, a
        /// new default instance supplies the file name.
        /// </summary>
        public static KozoasApplikaciosAdatok kozoasApplikaciosAdatok;
        public static FelhasznaloKezelo Felhasznalo;
        public static bool HibaMiattKozvetlenulKiLehetLepni;
    }

    public static class Allando
    {
        private static string adatKonyvtar = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DRANOVIA");

        /// <summary>
        /// A program adatkönyvtára (licenszfájlok, közös adatok, adatbázis); lekérdezéskor létrejön, ha hiányzik.
        /// </summary>
        public static string AdatKonyvtar
        {
            get
            {
                Directory.CreateDirectory(adatKonyvtar);
                return adatKonyvtar;
            }
            // The setter only stores the path, so the directory is created on the next read.
            set { adatKonyvtar = value; }
        }
    }

    [Flags]
    public enum RegisztraciosModulok
    {
        Nincs = 0
    }
}
