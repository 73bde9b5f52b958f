/*
 * Gives each test its own data folder and database by reaching private static fields of Adatbazis
 * and Allando through reflection. The constructor closes any database still open, saves the old
 * data folder value, creates a new temp folder, resets the global application data and owner, and
 * logs in as admin. The helper methods add companies, users and documents and save each one at
 * once. Dispose undoes the static changes in reverse, which is why the assembly turns off parallel
 * test runs.
 */
using System;
using System.IO;
using System.Reflection;

namespace DRANOVIA.Tests
{
    /// <summary>
    /// Egy teszt saját környezete: új ideiglenes mappa (Allando.AdatKonyvtar, Globalis.kozoasApplikaciosAdatok),
    /// benne új Adatbazis.DB, admin/admin belépve (Globalis.Felhasznalo), DEMO Tulajdonos. Dispose: DB zárás, mappa törlés.
    /// </summary>
    public sealed class TesztKornyezet : IDisposable
    {
        /// <summary>
        /// Reading this field directly lets the code see or close the database without going
        /// through Adatbazis.DB.
        /// </summary>
        private static readonly FieldInfo DbMezo = typeof(Adatbazis).GetField("db", BindingFlags.NonPublic | BindingFlags.Static);
        private static readonly FieldInfo KonyvtarMezo = typeof(Allando).GetField("adatKonyvtar", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>
        /// Taken from the backing field rather than the property, so Dispose stores back exactly
        /// the value that was there.
        /// </summary>
        private readonly object regiKonyvtar;

        /// <summary>A teszt ideiglenes mappája (az adatbázis: Mappa/DBVeltaNo.sdf).</summary>
        public string Mappa { get; private set; }

        public TesztKornyezet()
        {
            // Closed first so a database opened under an earlier data folder is not reused with
            // the new one.
            AdatbazisLezarasa();
            regiKonyvtar = KonyvtarMezo.GetValue(null);
            Mappa = Path.Combine(Path.GetTempPath(), "dranovia-teszt-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Mappa);
            Allando.AdatKonyvtar = Mappa;
            Globalis.kozoasApplikaciosAdatok = new KozoasApplikaciosAdatok();
            Globalis.Tulajdonos = new Tulajdonos();
            try
            {
                // A constructor that throws is never disposed by a using block, so cleanup runs
                // here before the exception is rethrown.
                Belep("admin", "admin");
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        /// <summary>Belépés (és Globalis.Felhasznalo beállítása); sikertelen belépésnél kivétel.</summary>
        public static FelhasznaloKezelo Belep(string nev, string jelszo)
        {
            var f = new FelhasznaloKezelo();
            if (!f.Belepes(nev, jelszo))
                throw new InvalidOperationException("Sikertelen belépés: " + nev);
            Globalis.Felhasznalo = f;
            return f;
        }

        public VALLAL UjCeg(string vazon = "001", string nev = "Teszt Kft", string adoszam = "12345678-1-12")
        {
            // Each helper calls SaveDB at once, so the rows are in the database file before the
            // next step runs.
            VALLAL v = VALLAL.CreateVALLAL(vazon, nev);
            v.ADOSZAM = adoszam;
            Adatbazis.DB.DbForint.AddToVALLAL(v);
            Adatbazis.DB.SaveDB(true, true);
            return v;
        }

        public Felhasznalo UjFelhasznalo(string nev, string jelszo, string jogosultsag = FelhasznaloKezelo.JogosultsagBevallasFeltolto, params string[] vazonok)
        {
            // The password is stored through JelszoHash; every given company code becomes one
            // FelhasznaloCege link.
            Felhasznalo f = Felhasznalo.CreateFelhasznalo(0, nev, FelhasznaloKezelo.JelszoHash(jelszo), jogosultsag);
            foreach (string vazon in vazonok)
                f.FelhasznaloCege.Add(FelhasznaloCege.CreateFelhasznaloCege(0, 0, vazon));
            Adatbazis.DB.DbForint.AddToFelhasznalo(f);
            Adatbazis.DB.SaveDB(true, true);
            return f;
        }

        public NAVM2MDokumentum UjDokumentum(VALLAL v, string fileId = "F1", int? dokumentumStatusz = null, int? virusStatusz = null)
        {
            // The document path is built from fileId, e.g. "F1" gives "/tmp/F1.xml", and both
            // timestamps are set to now.
            NAVM2MDokumentum d = NAVM2MDokumentum.CreateNAVM2MDokumentum(0, v.VAzon, "NYOMTATVANY", "/tmp/" + fileId + ".xml", fileId, DateTime.Now, DateTime.Now);
            d.DokumentumStatusz = dokumentumStatusz;
            d.VirusStatusz = virusStatusz;
            v.NAVM2MDokumentum.Add(d);
            Adatbazis.DB.SaveDB(true, true);
            return d;
        }

        /// <summary>Bezárja és elfelejti az Adatbazis.DB-t (a következő hívás újra megnyitja).</summary>
        public static void AdatbazisLezarasa()
        {
            // Reading the field avoids the Adatbazis.DB getter, so no database is opened just to
            // be closed.
            var db = (Adatbazis)DbMezo.GetValue(null);
            if (db != null)
                Adatbazis.AdatbazisContextClose(ref db.DbForint);
            DbMezo.SetValue(null, null);
        }

        public void Dispose()
        {
            AdatbazisLezarasa();
            Globalis.Felhasznalo = null;
            Globalis.kozoasApplikaciosAdatok = null;
            KonyvtarMezo.SetValue(null, regiKonyvtar);
            // Runs after the database is closed so its file inside the folder is released before
            // the recursive delete.
            Directory.Delete(Mappa, true);
        }
    }
}
