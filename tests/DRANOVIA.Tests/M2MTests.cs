/*
 * Runs FeltoltesHatterben and NAVM2MManager against an M2MSzerver configured with two accounts.
 * Each test gets a fresh environment and server, and the tests start out non-DEMO. Aktival
 * performs the activation and stores the combined signing key. Feltolt runs the background upload
 * and returns the three lines of its result file: status, then arrival number or error message,
 * then the service's message. Every case in Feltolt_hibaagak must leave the document table empty.
 */
using System;
using System.IO;
using System.Linq;
using NAVM2MCmd;
using NAVM2MDocument;
using Xunit;

namespace DRANOVIA.Tests
{
    /// <summary>
    /// NAV M2M: the FELTOLT background upload end to end against the stand-in server (stubs/NAVM2MServer), the error
    /// paths of FeltoltesHatterben and NAVM2MManager, a resumed upload, and the activation.
    /// </summary>
    public class M2MTests : IDisposable
    {
        /// <summary>
        /// Adoszam is the tax number written into the form header. The M2M values match the first
        /// server account.
        /// </summary>
        private const string Adoszam = "12345678212", M2MNev = "m2mfelh", M2MJelszo = "m2mjelszo", Nonce = "NONCE-1", Kulcs1 = "KULCS1";
        private readonly TesztKornyezet kornyezet = new TesztKornyezet();
        /// <summary>
        /// Only the wrong-key activation case uses the second account.
        /// </summary>
        private readonly M2MSzerver szerver = new M2MSzerver(M2MNev + ";" + M2MJelszo + ";" + Nonce + ";" + Kulcs1, "masik;jelszo2;NONCE-2;KULCS2");

        public M2MTests()
        {
            // A licencellenőrzés mögött indulunk: nem DEMO.
            typeof(Tulajdonos).GetProperty("Demo").GetSetMethod(true).Invoke(Globalis.Tulajdonos, new object[] { false });
        }

        /// <summary>
        /// The server is released before the environment.
        /// </summary>
        public void Dispose()
        {
            szerver.Dispose();
            kornyezet.Dispose();
        }

        private string Fajl(string nev, string tartalom)
        {
            string ut = Path.Combine(kornyezet.Mappa, nev);
            File.WriteAllText(ut, tartalom);
            return ut;
        }

        /// <summary>
        /// Builds a minimal form XML. The parameters let a test blank the tax number or form code,
        /// or put other content into the single field.
        /// </summary>
        private string Nyomtatvany(string adoszam = Adoszam, string azonosito = "2308", string mezo = "1") => Fajl("bevallas.xml",
            "<?xml version=\"1.0\" encoding=\"utf-8\"?><nyomtatvanyok xmlns=\"http://www.apeh.hu/abev/nyomtatvanyok/2005/01\">" +
            "<abev><hibakszama>0</hibakszama></abev><nyomtatvany><nyomtatvanyinformacio><nyomtatvanyazonosito>" + azonosito +
            "</nyomtatvanyazonosito><nyomtatvanyverzio>1.0</nyomtatvanyverzio><adozo><nev>Teszt Kft</nev><adoszam>" + adoszam +
            "</adoszam></adozo><idoszak><tol>20240101</tol><ig>20241231</ig></idoszak></nyomtatvanyinformacio>" +
            "<mezok><mezo eazon=\"0A0001C001A\">" + mezo + "</mezo></mezok></nyomtatvany></nyomtatvanyok>");

        /// <summary>Aktiválás úgy, ahogy az aktiváló ablak teszi: Activation, majd a kulcs két része mentve.</summary>
        private string Aktival()
        {
            // The assertion reports the server's error message if the activation fails.
            NAVM2MStatusz s = new NAVM2MManager().Activation(M2MNev, M2MJelszo, Nonce, Kulcs1);
            Assert.True(s.result, s.errorMessage);
            NAVM2MCredentials.M2MKreditekMentes(Globalis.Felhasznalo.felhasznaloObjektum, M2MNev, Kulcs1 + s.signatureKey2Part, M2MJelszo);
            // Returns the same combined key for direct NAVM2MManager calls.
            return Kulcs1 + s.signatureKey2Part;
        }

        /// <summary>
        /// Feltolt must report true even when the upload fails, and the result file must always
        /// have exactly three lines.
        /// </summary>
        private string[] Feltolt(string xml, string nev = "admin", string jelszo = "admin")
        {
            string eredmeny = Path.Combine(kornyezet.Mappa, "eredmeny.txt");
            Assert.True(new FeltoltesHatterben(nev, jelszo, xml, eredmeny).Feltolt());
            string[] sorok = File.ReadAllLines(eredmeny);
            Assert.Equal(3, sorok.Length);
            return sorok;
        }

        [Fact]
        public void Feltolt_OK_erkeztetesi_szammal_es_SUBMITTED_sorral()
        {
            // The company with tax number Adoszam gets code 001, which is later asserted as VAzon.
            kornyezet.UjCeg(adoszam: Adoszam);
            Aktival();

            // Írásvédett nyomtatvány, amelyet egy másik program olvasásra nyitva tart: a beolvasás csak olvas.
            string xml = Nyomtatvany();
            // The file is read-only and also held open for reading, yet the upload succeeds.
            File.SetAttributes(xml, FileAttributes.ReadOnly);
            string[] sorok;
            using (File.OpenRead(xml)) sorok = Feltolt(xml);

            Assert.Equal("OK", sorok[0]);
            // On success the second line is the 12-digit arrival number and the third line is
            // empty.
            Assert.Matches("^[0-9]{12}$", sorok[1]);
            Assert.Equal("", sorok[2]);
            NAVM2MDokumentum d = Adatbazis.DB.DbForint.NAVM2MDokumentum.Single();
            Assert.Equal((int)DocumentStatus.SUBMITTED, d.DokumentumStatusz);
            Assert.Equal((int)NAVM2MCommon.VirusScanResult.PASSED, d.VirusStatusz);
            Assert.Equal(sorok[1], d.ErkeztetesiSzam);
            Assert.Equal("001", d.VAzon);
            // Nev holds the form code taken from the XML header.
            Assert.Equal("2308", d.Nev);
            Assert.NotNull(d.FileID);
        }

        [Theory]
        [InlineData("belepes", "Hibás felhasználó név vagy jelszó!", "")]
        [InlineData("xml", "Az xml állomány nem nyitható meg vagy a szerkezete nem megfelelő!", "")]
        [InlineData("adoszam", "Az xml állomány fejlécében az adószám nem lehet üres!", "")]
        [InlineData("ceg", "Az adószámhoz nincs ügyfél az adatbázisban!", "")]
        [InlineData("hozzarendeles", "Az adószámhoz tartozó ügyfél nincs a felhasználóhoz rendelve!", "")]
        [InlineData("aktivalas", "A felhasználónak nincs aktivált hozzáférése a NAV M2M rendszeréhez!", "")]
        [InlineData("virus", "A feldolgozás során olyan hiba történt, amivel nem tudjuk feladni a dokumentumot!", "víruskeresése")]
        [InlineData("ervenytelen", "A feldolgozás során olyan hiba történt, amivel nem tudjuk feladni a dokumentumot!", "nem ÁNYK nyomtatvány")]
        public void Feltolt_hibaagak(string eset, string hiba, string szolgaltatasUzenete)
        {
            // Each case sets up everything except the one precondition it breaks. "ceg" skips the
            // company, "aktivalas" skips the activation, and "belepes" uses a wrong password.
            if (eset != "ceg") kornyezet.UjCeg(adoszam: Adoszam);
            if (eset != "aktivalas") Aktival();
            string nev = "admin", jelszo = eset == "belepes" ? "rossz" : "admin";
            if (eset == "hozzarendeles")
            {
                kornyezet.UjFelhasznalo("feltolto", "jelszo"); // bevallásfeltöltő, cég nélkül
                nev = "feltolto";
                jelszo = "jelszo";
            }
            // Az EICAR tesztszöveg darabokból, hogy a forrásfájl maga ne legyen az.
            string eicar = "X5O!P%@AP[4\\PZX54(P^)7CC)7}$EICAR-STANDARD-" + "ANTIVIRUS-TEST-FILE!$H+H*";
            // "xml" writes text that is not XML. The other cases change one header value or the
            // field content.
            string xml = eset == "xml" ? Fajl("hibas.xml", "ez nem xml") :
                Nyomtatvany(eset == "adoszam" ? "" : Adoszam, eset == "ervenytelen" ? "" : "2308", eset == "virus" ? eicar : "1");

            string[] sorok = Feltolt(xml, nev, jelszo);

            Assert.Equal("HIBA", sorok[0]);
            Assert.Equal(hiba, sorok[1]);
            // Contains with an empty string always passes, so the third line is effectively
            // checked only in the last two cases.
            Assert.Contains(szolgaltatasUzenete, sorok[2]);
            Assert.Empty(Adatbazis.DB.DbForint.NAVM2MDokumentum);
        }

        [Fact]
        public void Megszakadt_feltoltes_folytatasa_es_szolgaltatas_hibakodjai()
        {
            string kulcs = Aktival();
            VALLAL ceg = kornyezet.UjCeg(adoszam: Adoszam);
            string xml = Nyomtatvany();

            // Csak a feltöltés (nincs várakozás): fájl azonosító van, víruskeresés még nincs.
            NAVM2MStatusz elso = new NAVM2MManager().FileUpload(M2MNev, M2MJelszo, kulcs, xml, 0);
            Assert.False(elso.result);
            Assert.NotNull(elso.fileID);
            Assert.Null(elso.virusScanResult);
            // Stores the unfinished upload the same way the documents window would.
            NAVM2MAdatbazisManager.UjDokumentum(elso, ceg, "2308");
            NAVM2MDokumentum sor = Adatbazis.DB.DbForint.NAVM2MDokumentum.Single();

            // Folytatás a fájl azonosítóval (ahogy a dokumentumok ablak frissítése teszi).
            NAVM2MStatusz folytatas = new NAVM2MManager().ContinueFileUpload(M2MNev, M2MJelszo, kulcs, sor.FileID);
            Assert.True(folytatas.result, folytatas.errorMessage);
            Assert.Equal(DocumentStatus.SUBMITTED, folytatas.documentStatus);
            NAVM2MAdatbazisManager.DokumentumFrissit(sor, folytatas);
            Assert.Equal((int)DocumentStatus.SUBMITTED, sor.DokumentumStatusz);
            Assert.Equal(folytatas.ArrivalNumber, sor.ErkeztetesiSzam);
            Assert.Equal("Elfogadva", NAVM2MAdatbazisManager.StatuszSzoveg(sor));

            // Újabb folytatás: a már beküldött bizonylatot találja, nem hozza létre újra.
            Assert.True(new NAVM2MManager().ContinueFileUpload(M2MNev, M2MJelszo, kulcs, sor.FileID).result);

            // Rossz aláírókulcs: a szolgáltatás elutasítja a feltöltést.
            NAVM2MStatusz rosszKulcs = new NAVM2MManager().FileUpload(M2MNev, M2MJelszo, "ROSSZ", xml);
            Assert.False(rosszKulcs.result);
            Assert.Null(rosszKulcs.fileID);
            Assert.Contains("Érvénytelen aláírás", rosszKulcs.errorMessage);

            // Token nélkül: HTTP 401, a kliens kivételt dob.
            NAVM2MStatusz tokenNelkul = new NAVM2MManager().GetFileStatus(sor.FileID);
            Assert.Equal(NAVM2MCommon.VirusScanResult.OTHER_ERROR, tokenNelkul.virusScanResult);
            Assert.Contains("401", tokenNelkul.errorMessage);
        }

        [Fact]
        public void Aktivalas_rossz_jelszo_nonce_es_kulcs()
        {
            // Each activation step fails with its own message prefix: token, nonce, then user
            // activation.
            NAVM2MStatusz rosszJelszo = new NAVM2MManager().Activation(M2MNev, "rossz", Nonce, Kulcs1);
            Assert.False(rosszJelszo.result);
            Assert.StartsWith("Token generálási hiba", rosszJelszo.errorMessage);

            NAVM2MStatusz rosszNonce = new NAVM2MManager().Activation(M2MNev, M2MJelszo, "ROSSZ", Kulcs1);
            Assert.False(rosszNonce.result);
            Assert.StartsWith("Nonce beváltási hiba", rosszNonce.errorMessage);

            // The second account, with its valid nonce and a wrong key, gets past the token and
            // nonce steps and fails at the last one.
            NAVM2MStatusz rosszKulcs = new NAVM2MManager().Activation("masik", "jelszo2", "NONCE-2", "ROSSZ");
            Assert.False(rosszKulcs.result);
            Assert.StartsWith("Felhasználó aktiválási hiba", rosszKulcs.errorMessage);
        }
    }
}
