/*
 * Exercises the data layer through TesztKornyezet, which each test opens in a using block so the
 * database file and the global login are set up and torn down around it. The tests check a freshly
 * created database and its first admin user, which companies each role may see, and the next free
 * company code. They also check M2M credentials stored per user, the document table's create,
 * list, update, clone and delete, and the mapping from statuses to display text and open state.
 * Several tests call TesztKornyezet.AdatbazisLezarasa between steps, so later assertions read what
 * was written to the file rather than objects held in memory.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using NAVM2MCmd;
using NAVM2MCommon;
using NAVM2MDocument;
using Xunit;

namespace DRANOVIA.Tests
{
    public class AdatbazisTests
    {
        /// <summary>
        /// A new environment must create DBVeltaNo.sdf with version row 1 and be logged in as
        /// admin/admin. A wrong password and an unknown user name must both be refused.
        /// </summary>
        [Fact]
        public void UjAdatbazis_ElsoFelhasznaloBelep_JelszoHashkentTarolva()
        {
            using (var k = new TesztKornyezet())
            {
                Assert.True(System.IO.File.Exists(System.IO.Path.Combine(k.Mappa, "DBVeltaNo.sdf")));
                Assert.Equal(1, Adatbazis.DB.DbForint.VERZIO.Single().Verzio1);
                var f = Globalis.Felhasznalo;
                Assert.Equal("admin", f.Nev);
                Assert.Equal("admin", f.Jelszo);
                Assert.False(f.BevallasFeltolto);
                // The stored password bytes must differ from the plain UTF-8 bytes of "admin",
                // while Felhasznalo.Jelszo still returns the typed password.
                Assert.NotEqual(Encoding.UTF8.GetBytes("admin"), f.felhasznaloObjektum.Jelszo);
                Assert.False(new FelhasznaloKezelo().Belepes("admin", "rossz"));
                Assert.False(new FelhasznaloKezelo().Belepes("nincs", "admin"));
            }
        }

        /// <summary>
        /// An admin sees every company. A BevallasFeltolto user sees only the company codes passed
        /// to UjFelhasznalo, here just "002".
        /// </summary>
        [Fact]
        public void EngedelyezettVallalatok_BevallasFeltoltoCsakASajatjat()
        {
            using (var k = new TesztKornyezet())
            {
                k.UjCeg("001"); k.UjCeg("002");
                k.UjFelhasznalo("bf", "bfjelszo", FelhasznaloKezelo.JogosultsagBevallasFeltolto, "002");
                // Admin is still the logged-in user here, so the count covers both companies. The
                // new user has not logged in yet.
                Assert.Equal(2, Globalis.Felhasznalo.EngedelyezettVallalatok().Count);
                // Belep replaces the global login, which the later assertions and tests rely on.
                var bf = TesztKornyezet.Belep("bf", "bfjelszo");
                Assert.True(bf.BevallasFeltolto);
                Assert.Equal(new[] { "002" }, bf.EngedelyezettVallalatok().Select(v => v.VAzon));
            }
        }

        /// <summary>
        /// On an empty table the next code is "001". After inserting "009" and then "001" it is
        /// "010", so the code follows the largest existing one rather than the last inserted one or
        /// the first gap, and keeps three-digit zero padding.
        /// </summary>
        [Fact]
        public void KovetkeozUresVAzon_UresTablan001_KulonbenALegnagyobbUtani()
        {
            using (var k = new TesztKornyezet())
            {
                Assert.Equal("001", VALLAL.KovetkeozUresVAzon);
                k.UjCeg("009"); k.UjCeg("001");
                Assert.Equal("010", VALLAL.KovetkeozUresVAzon);
            }
        }

        /// <summary>
        /// Credentials saved for a user are readable only while that user is logged in. Deleting
        /// them clears the stored column.
        /// </summary>
        [Fact]
        public void M2MKreditek_MentesBetoltesTorles_MasJelszavaval_NemOlvashato()
        {
            using (var k = new TesztKornyezet())
            {
                k.UjFelhasznalo("masik", "masikjelszo", FelhasznaloKezelo.JogosultsagAdmin);
                Felhasznalo admin = Globalis.Felhasznalo.felhasznaloObjektum;
                NAVM2MCredentials.M2MKreditekMentes(admin, "m2mnev", "kulcs123", "m2mjelszo");
                // Right after saving, the entity column holds something other than the plain name,
                // so reads must go through NAVM2MCredentials.
                Assert.NotEqual("m2mnev", admin.NAVM2MFelhasznaloNev);

                // Closing the database makes the next access reload from the file, which shows the
                // values were persisted and not only cached.
                TesztKornyezet.AdatbazisLezarasa(); // újra a fájlból
                admin = Globalis.Felhasznalo.felhasznaloObjektum;
                Assert.True(NAVM2MCredentials.Aktivalt(admin));
                Assert.Equal("m2mnev", NAVM2MCredentials.FelhasznaloNev(admin));
                Assert.Equal("m2mjelszo", NAVM2MCredentials.FelhasznaloJelszo(admin));
                Assert.Equal("kulcs123", NAVM2MCredentials.AlairoKulcs(admin));

                // With another user logged in, the same admin row reads as not activated and its
                // name as null, so readability depends on who is logged in and not only on the
                // row.
                TesztKornyezet.Belep("masik", "masikjelszo");
                Assert.False(NAVM2MCredentials.Aktivalt(admin));
                Assert.Null(NAVM2MCredentials.FelhasznaloNev(admin));

                // Admin logs in again before the delete. After a reload the column is null and
                // activation reads false.
                TesztKornyezet.Belep("admin", "admin");
                NAVM2MCredentials.M2MKreditekTorles(admin);
                TesztKornyezet.AdatbazisLezarasa();
                Assert.Null(Globalis.Felhasznalo.felhasznaloObjektum.NAVM2MFelhasznaloNev);
                Assert.False(NAVM2MCredentials.Aktivalt(Globalis.Felhasznalo.felhasznaloObjektum));
            }
        }

        [Fact]
        public void Dokumentum_UjListaFrissitTorol()
        {
            using (var k = new TesztKornyezet())
            {
                VALLAL v = k.UjCeg("001");
                var lejarat = new DateTime(2030, 1, 2, 3, 4, 5);
                // A has a retention time and is still waiting for the virus scan. B is already
                // submitted with an arrival number and has no retention time.
                NAVM2MAdatbazisManager.UjDokumentum(new NAVM2MStatusz { fullPath = "/x/a.xml", fileID = "A", virusScanResult = VirusScanResult.WAITING, RetensionTime = lejarat }, v, "22A60");
                NAVM2MAdatbazisManager.UjDokumentum(new NAVM2MStatusz { fullPath = "/x/b.xml", fileID = "B", documentStatus = DocumentStatus.SUBMITTED, virusScanResult = VirusScanResult.PASSED, ArrivalNumber = "E1" }, v, "22A60");

                TesztKornyezet.AdatbazisLezarasa();
                // DokumentumLista(false) returns every row, and (true) returns only open rows.
                // Here only A is open because B is submitted.
                Assert.Equal(2, NAVM2MAdatbazisManager.DokumentumLista(false).Count);
                NAVM2MDokumentum a = NAVM2MAdatbazisManager.DokumentumLista(true).Single();
                Assert.Equal("A", a.FileID);
                Assert.Equal("001", a.VAzon);
                Assert.Equal(lejarat, a.LejaratiIdo);
                // MODNEV records the user logged in when the row was created, here "admin".
                Assert.Equal("admin", a.MODNEV);
                // B got no RetensionTime, so LejaratiIdo stays null rather than taking a default
                // date.
                Assert.Null(Adatbazis.DB.DbForint.NAVM2MDokumentum.Single(d => d.FileID == "B").LejaratiIdo);

                // The second update carries no ArrivalNumber. After the reload ErkeztetesiSzam is
                // still "E2" and LejaratiIdo is unchanged, so missing values in a status do not
                // clear stored ones.
                NAVM2MAdatbazisManager.DokumentumFrissit(a, new NAVM2MStatusz { fileID = "A", virusScanResult = VirusScanResult.PASSED, documentStatus = DocumentStatus.SUBMITTED, ArrivalNumber = "E2" });
                NAVM2MAdatbazisManager.DokumentumFrissit(a, new NAVM2MStatusz { fileID = "A", virusScanResult = VirusScanResult.PASSED, documentStatus = DocumentStatus.SUBMITTED });
                TesztKornyezet.AdatbazisLezarasa();
                a = Adatbazis.DB.DbForint.NAVM2MDokumentum.Single(d => d.FileID == "A");
                Assert.Equal((int)DocumentStatus.SUBMITTED, a.DokumentumStatusz);
                Assert.Equal("E2", a.ErkeztetesiSzam);
                Assert.Equal(lejarat, a.LejaratiIdo);
                // Once A is SUBMITTED it no longer counts as open, so the open list is empty.
                Assert.Empty(NAVM2MAdatbazisManager.DokumentumLista(true));

                // Clone yields a detached copy with the same values, usable outside the context.
                var masolat = (NAVM2MDokumentum)a.Clone();
                Assert.Equal(EntityState.Detached, masolat.EntityState);
                Assert.Equal(a.ErkeztetesiSzam, masolat.ErkeztetesiSzam);

                // After deleting A and reloading, only B is left.
                NAVM2MAdatbazisManager.DokumentumTorol(a);
                TesztKornyezet.AdatbazisLezarasa();
                Assert.Equal("B", Adatbazis.DB.DbForint.NAVM2MDokumentum.Single().FileID);
            }
        }

        /// <summary>
        /// The document status decides the text when present. When it is null, the virus result
        /// decides. With neither, a non-empty FileID gives "Feldolgozásra vár" and an empty one
        /// gives "Nem ismert". Among these eight cases, only UNDER_VALIDATION, a WAITING virus scan
        /// and the unknown case count as open.
        /// </summary>
        [Theory]
        [InlineData(DocumentStatus.SUBMITTED, VirusScanResult.PASSED, "F", "Elfogadva", false)]
        [InlineData(DocumentStatus.UNDER_VALIDATION, VirusScanResult.PASSED, "F", "Elfogadásra vár", true)]
        [InlineData(DocumentStatus.VALIDATION_ERROR, VirusScanResult.PASSED, "F", "Hibás", false)]
        [InlineData(null, VirusScanResult.PASSED, "F", "Validálásra vár", false)]
        [InlineData(null, VirusScanResult.WAITING, "F", "Vírusellenőrzésre vár", true)]
        [InlineData(null, null, "F", "Feldolgozásra vár", false)]
        [InlineData(null, VirusScanResult.FAILED, "", "Hibás", false)]
        [InlineData(null, null, "", "Nem ismert", true)]
        public void StatuszSzoveg_EsNyitott(DocumentStatus? dok, VirusScanResult? virus, string fileId, string szoveg, bool nyitott)
        {
            // The entity stores both enums as nullable ints, so the casts turn a missing status
            // into null.
            var d = new NAVM2MDokumentum { FileID = fileId, DokumentumStatusz = (int?)dok, VirusStatusz = (int?)virus };
            Assert.Equal(szoveg, NAVM2MAdatbazisManager.StatuszSzoveg(d));
            Assert.Equal(nyitott, NAVM2MAdatbazisManager.Nyitott(d));
        }
    }
}
