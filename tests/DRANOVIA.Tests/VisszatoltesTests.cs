/*
 * Tests restoring companies from a zipped database backup. MentesKeszitese turns the current
 * database into the backup: it closes it, zips the .sdf file under the given entry names and
 * deletes it, so the next Adatbazis.DB access starts an empty database in the same folder. The
 * first test fills the backup, builds a different live state, then calls AllomanyOlvas and
 * Visszatolt and checks the reopened database. The second test checks the error texts
 * AllomanyOlvas returns for a missing file, a bad archive layout, an entry path leaving the
 * folder, and a backup with a newer version.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;
using Xunit;

namespace DRANOVIA.Tests
{
    public class VisszatoltesTests
    {
        /// <summary>
        /// The current database (built by Adatbazis) becomes a backup: it is closed, moved into a .zip as
        /// one entry, and a fresh database is opened in its place.
        /// </summary>
        private static string MentesKeszitese(TesztKornyezet k, string zipNev, params string[] bejegyzesek)
        {
            Assert.NotNull(Adatbazis.DB); // opens (or creates) the database file
            // Closing first makes the database file readable here and lets it be deleted below.
            TesztKornyezet.AdatbazisLezarasa();
            string sdf = Path.Combine(k.Mappa, "DBVeltaNo.sdf");
            string zipFile = Path.Combine(k.Mappa, zipNev);
            using (var zip = new ZipFile())
            {
                foreach (string nev in bejegyzesek)
                    zip.AddEntry(nev, File.ReadAllBytes(sdf));
                zip.Save(zipFile);
            }
            File.Delete(sdf);
            return zipFile;
        }

        [Fact]
        public void Visszatoltes_AKivalasztottCegetCsereliEsAHianyzoFelhasznalotMasolja()
        {
            using (var k = new TesztKornyezet())
            {
                // Backup content: 001 with document M1, 002, user feltolto linked to 001, user
                // mentett linked to 001 and 002.
                var mentett = k.UjCeg("001", "Mentett Kft");
                k.UjDokumentum(mentett, "M1");
                k.UjCeg("002", "Másik Kft");
                k.UjFelhasznalo("feltolto", "f", FelhasznaloKezelo.JogosultsagBevallasFeltolto, "001");
                k.UjFelhasznalo("mentett", "m", FelhasznaloKezelo.JogosultsagBevallasFeltolto, "001", "002");
                string zipFile = MentesKeszitese(k, "mentes.zip", "mentes.sdf");

                // Live content differs: 001 under another name and tax number with R1 and R2, and
                // feltolto again, linked only to 001.
                var regi = k.UjCeg("001", "Régi Kft", "11111111-1-11");
                k.UjDokumentum(regi, "R1");
                k.UjDokumentum(regi, "R2");
                k.UjFelhasznalo("feltolto", "f", FelhasznaloKezelo.JogosultsagBevallasFeltolto, "001");
                // The logged-in user's links decide vanJoga in the company list, so 002 comes out
                // false.
                TesztKornyezet.Belep("feltolto", "f");
                // The restore reports its progress on this form's progressBar, which is checked
                // below.
                Program.foForm = new FoForm();

                List<AdatokArchivalasaForm.VallalatElem> cegek;
                using (var v = new Visszatoltes(zipFile))
                {
                    Assert.Equal("", v.AllomanyOlvas(out cegek));
                    // The uploader has a right to 001 only: 002 is listed but marked.
                    Assert.Equal(new[] { "001:True", "002:False" }, cegek.Select(c => c.vallalat.VAzon + ":" + c.vanJoga).OrderBy(s => s));
                    // An empty string means success; only 001 is chosen for the restore.
                    Assert.Equal("", v.Visszatolt(new List<string> { "001" }));
                }

                Assert.False(File.Exists(Path.Combine(k.Mappa, "mentes.sdf")));
                // One company restored gives a progress value of 1.
                Assert.Equal(1, Program.foForm.progressBar.Value);
                // Closing and reopening makes the checks read what was saved to the file, not data
                // cached in the open context.
                TesztKornyezet.AdatbazisLezarasa();
                var db = Adatbazis.DB.DbForint;
                var ceg = db.VALLAL.Include("NAVM2MDokumentum").Single(c => c.VAzon == "001");
                Assert.Equal("Mentett Kft", ceg.VNEV);
                // 001 is replaced whole: R1 and R2 are gone and only the backup's M1 remains.
                Assert.Equal(new[] { "M1" }, ceg.NAVM2MDokumentum.Select(d => d.FileID));
                Assert.Equal(1, db.NAVM2MDokumentum.Count());
                // 002 was not chosen, so it is not added to the live database.
                Assert.False(db.VALLAL.Any(c => c.VAzon == "002"));
                // A user missing from the live database is copied with every link it had in the
                // backup, 002 included.
                var uj = db.Felhasznalo.Include("FelhasznaloCege").Single(f => f.FelhasznaloNev == "mentett");
                Assert.Equal(new[] { "001", "002" }, uj.FelhasznaloCege.Select(fc => fc.VAzon).OrderBy(s => s));
                // The feltolto user already present is not added again, so it still has a single
                // link.
                Assert.Equal(1, db.FelhasznaloCege.Count(fc => fc.Felhasznalo1.FelhasznaloNev == "feltolto"));
                // foForm is a static field, so it is disposed and cleared for the tests that
                // follow.
                Program.foForm.Dispose();
                Program.foForm = null;
            }
        }

        [Fact]
        public void AllomanyOlvas_AHibasMenteseketElutasitja()
        {
            using (var k = new TesztKornyezet())
            {
                const string Hibas = "Nem megfelelő mentésállamlány!";
                // The text for an unreadable file contains the full path it was given.
                Assert.Equal("A megadott állomány " + Path.Combine(k.Mappa, "nincs.zip") + " nem található vagy nem olvasható!", Olvas(Path.Combine(k.Mappa, "nincs.zip")));
                Assert.Equal(Hibas, Olvas(MentesKeszitese(k, "ketto.zip", "a.sdf", "b.sdf")));
                Assert.Equal(Hibas, Olvas(MentesKeszitese(k, "nemsdf.zip", "a.txt")));
                Assert.Equal(Hibas, Olvas(MentesKeszitese(k, "kivul.zip", "../kivul.sdf")));
                // The entry named "../kivul.sdf" must not produce a file in the parent of the data
                // folder.
                Assert.False(File.Exists(Path.Combine(Path.GetDirectoryName(k.Mappa), "kivul.sdf")));
                // Az adatkönyvtárban álló, elutasított DBVeltaNo.zip nem törli az élő adatbázist.
                string elutasitott = MentesKeszitese(k, "DBVeltaNo.zip", "a.sdf", "b.sdf");
                // Reopens the live database so DBVeltaNo.sdf exists before the rejected
                // DBVeltaNo.zip in the same folder is read.
                Assert.NotNull(Adatbazis.DB);
                Assert.Equal(Hibas, Olvas(elutasitott));
                Assert.True(File.Exists(Path.Combine(k.Mappa, "DBVeltaNo.sdf")));

                // The next backup copies this database, so its VERZIO row says 2, which the
                // program treats as newer than itself.
                Adatbazis.DB.DbForint.ExecuteStoreCommand("UPDATE VERZIO SET Verzio = 2");
                Assert.Equal("A mentett adatbázis egy későbbi verziójú programmal készült, előbb frissítse a programot!", Olvas(MentesKeszitese(k, "uj.zip", "uj.sdf")));
            }
        }

        /// <summary>
        /// Only reads the archive and returns its message; the Visszatoltes object is disposed at
        /// once.
        /// </summary>
        private static string Olvas(string zipFile)
        {
            using (var v = new Visszatoltes(zipFile))
            {
                List<AdatokArchivalasaForm.VallalatElem> cegek;
                return v.AllomanyOlvas(out cegek);
            }
        }
    }
}
