using System;
using System.Collections.Generic;
using System.Web;
using ClassExtensions;
using NAVM2MCommon;

namespace NAVM2MCmd
{
    /// <summary>
    /// Static helpers that keep the local NAVM2MDokumentum rows in step with the upload statuses;
    /// every write ends in SaveDB, so each call persists at once.
    /// </summary>
    public class NAVM2MAdatbazisManager
    {
        /// <summary>
        /// Felvesz egy új NAVM2MDokumentum sort a feltöltés státusza alapján a vállalathoz, majd elmenti az adatbázist.
        /// </summary>
        /// <param name="statusz"></param>
        /// <param name="vallalat"></param>
        /// <param name="nyomtatvanyNev"></param>
        public static void UjDokumentum(NAVM2MStatusz statusz, DRANOVIA.VALLAL vallalat, String nyomtatvanyNev)
        {
            DRANOVIA.NAVM2MDokumentum d = new DRANOVIA.NAVM2MDokumentum();
            d.Nev = nyomtatvanyNev;
            d.FileNev = statusz.fullPath;
            d.FileID = statusz.fileID;
            d.FeltoltesiIdo = DateTime.Now;
            d.UtolsoStatuszLekerdezesiIdo = DateTime.Now;            

            // DateTime.MinValue means no retention time was received; the expiry then stays unset
            // instead of being saved as year 1.
            if (statusz.RetensionTime != DateTime.MinValue)
            {
                d.LejaratiIdo = statusz.RetensionTime;
            }            
            // Nullable casts let a missing virus or document status be stored as null.
            d.VirusStatusz = (int?)statusz.virusScanResult;
            d.DokumentumStatusz = (int?)statusz.documentStatus;
            d.ErkeztetesiSzam = statusz.ArrivalNumber;

            d.MODDATE = DateTime.Now;
            d.MODNEV = DRANOVIA.Globalis.Felhasznalo.Nev;

            // Adding through the company's collection ties the row to that company; no separate
            // foreign key is set.
            vallalat.NAVM2MDokumentum.Add(d); // így a dokumentum csak a vállalathoz rendelve kerül be
            DRANOVIA.Adatbazis.DB.SaveDB(true, true);
            
        }

        /// <summary>
        /// Visszadja az adatbázisban lévő NAVM2MDokumentumok összességét. Ha a csakNyitottak  paraméter igaz, akkor csak a " nyitott lekérdezések" vannak benne
        /// </summary>
        /// <param name="csakNyitottak"></param>
        /// <returns></returns>
        public static List<DRANOVIA.NAVM2MDokumentum> DokumentumLista(Boolean csakNyitottak)
        {
            List<DRANOVIA.NAVM2MDokumentum> vissza = new List<DRANOVIA.NAVM2MDokumentum>();

            // This walks the whole table and filters in memory, so Nyitott runs once per row.
            foreach (DRANOVIA.NAVM2MDokumentum elem in DRANOVIA.Adatbazis.DB.DbForint.NAVM2MDokumentum)
            {
                // With csakNyitottak false every row is returned, including accepted and failed
                // ones.
                if (!csakNyitottak || Nyitott(elem))
                {
                    vissza.Add(elem);
                }
            }

            return vissza;


        }


        /// <summary>
        /// Leíró: Igaz akkor ha: 
        /// a dokumentum még nincs elfogadva,
        /// és nem történt végzetes hiba az ellenőrzésnél, vagy a feltöltésnél
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        public static Boolean Nyitott(DRANOVIA.NAVM2MDokumentum elem)
        {
            NAVM2MStatusz stat = Konvertal(elem);

            // Open means not yet SUBMITTED and no fatal error; a row with no status at all counts
            // as open.
            return !(stat.documentStatus == NAVM2MDocument.DocumentStatus.SUBMITTED
                    || stat.VegzetesHiba);
        }

        /// <summary>
        /// Elem adatainak konvertálása NAVM2MStatusz-ra, ezzel lehetővé téve az állapot meghatározó metódusok hívását
        /// </summary>
        /// <param name="elem">Konvertálandó adat</param>
        /// <returns></returns>
        private static NAVM2MStatusz Konvertal(DRANOVIA.NAVM2MDokumentum elem)
        {
            NAVM2MStatusz stat = new NAVM2MStatusz();
            stat.documentStatus = (NAVM2MDocument.DocumentStatus?)elem.DokumentumStatusz;
            stat.virusScanResult = (VirusScanResult?)elem.VirusStatusz;
            stat.fileID = elem.FileID;
            stat.ArrivalNumber = elem.ErkeztetesiSzam;
            // A missing expiry becomes TavoliJovo rather than MinValue, so status checks treat the
            // document as not yet expired.
            stat.RetensionTime = elem.LejaratiIdo == null ? DRANOVIA.Segedeszkoz.TavoliJovo : (DateTime)elem.LejaratiIdo;

            return stat;
        }
        public static String StatuszSzoveg(DRANOVIA.NAVM2MDokumentum elem)
        {
            NAVM2MStatusz stat = Konvertal(elem);

            // Order matters: the document status wins over the virus result, and the virus result
            // wins over the mere presence of a file ID. For example, a row with SUBMITTED and a
            // WAITING virus scan shows "Elfogadva".
            if (stat.documentStatus == NAVM2MDocument.DocumentStatus.SUBMITTED)
                return "Elfogadva";
            else if (stat.documentStatus == NAVM2MDocument.DocumentStatus.UNDER_SUBMIT ||
                stat.documentStatus == NAVM2MDocument.DocumentStatus.VALIDATED ||
                stat.documentStatus == NAVM2MDocument.DocumentStatus.UNDER_VALIDATION ||
                stat.documentStatus == NAVM2MDocument.DocumentStatus.UNDER_PREVALIDATION)
                return "Elfogadásra vár";
            else if (stat.documentStatus == NAVM2MDocument.DocumentStatus.PREVALIDATION_ERROR ||
                stat.documentStatus == NAVM2MDocument.DocumentStatus.VALIDATION_ERROR ||
                stat.documentStatus == NAVM2MDocument.DocumentStatus.SUBMIT_ERROR)
                return "Hibás";
            else if (stat.virusScanResult == VirusScanResult.PASSED)
                return "Validálásra vár";
            else if (stat.virusScanResult == VirusScanResult.WAITING)
                return "Vírusellenőrzésre vár";
            else if (stat.fileID.NotNullOrEmpty())
                return "Feldolgozásra vár";
            else if (stat.VegzetesHiba)
                return "Hibás";

            return "Nem ismert";
        }

        internal static void DokumentumFrissit(DRANOVIA.NAVM2MDokumentum sor, NAVM2MStatusz statusz)
        {
            sor.UtolsoStatuszLekerdezesiIdo = DateTime.Now;
            // Same rule as in UjDokumentum: a MinValue retention time leaves the stored expiry
            // untouched.
            if (statusz.RetensionTime != DateTime.MinValue)
            {
                sor.LejaratiIdo = statusz.RetensionTime;
            }
            // Nullable casts, as in UjDokumentum: a status not yet known is stored as null.
            sor.VirusStatusz = (int?)statusz.virusScanResult;
            sor.DokumentumStatusz = (int?)statusz.documentStatus;
            // An empty arrival number does not overwrite one that is already stored.
            if (statusz.ArrivalNumber.NotNullOrEmpty())
            {
                sor.ErkeztetesiSzam = statusz.ArrivalNumber;
            }            
            sor.MODDATE = DateTime.Now;
            sor.MODNEV = DRANOVIA.Globalis.Felhasznalo.Nev;

            DRANOVIA.Adatbazis.DB.SaveDB(true, true);
            
        }

        internal static void DokumentumTorol(DRANOVIA.NAVM2MDokumentum sor)
        {
            // The row is removed from the context and the deletion is saved at once.
            DRANOVIA.Adatbazis.DB.DbForint.NAVM2MDokumentum.DeleteObject(sor);
            DRANOVIA.Adatbazis.DB.SaveDB(true, true);
        }

    }
}
