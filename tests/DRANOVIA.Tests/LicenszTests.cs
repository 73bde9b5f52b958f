using System;
using System.IO;
using System.Linq;
using Xunit;

namespace DRANOVIA.Tests
{
    public class LicenszTests : IDisposable
    {
        // TesztKornyezet points Allando.AdatKonyvtar at its temp folder and sets a DEMO Tulajdonos.
        private readonly TesztKornyezet k = new TesztKornyezet();
        private readonly Tulajdonos t = Globalis.Tulajdonos;
        private string mappa => k.Mappa;

        public void Dispose()
        {
            k.Dispose();
        }

        [Fact]
        public void LicenszFileok_MentesListazasTorles()
        {
            Assert.True(t.RegisztraciosFileMentese("KOD1", 1));
            Assert.True(t.RegisztraciosFileMentese("KOD3", 3));
            Assert.True(File.Exists(Path.Combine(mappa, "fs.dat")));
            Assert.Equal("KOD3", File.ReadAllText(Path.Combine(mappa, "fs.dat3")));
            // The number comes from the file name's last character: fs.dat is licence 1.
            Assert.Equal(new[] { 1, 3 }, t.Licenszek(false).Select(l => l.Sorszam).OrderBy(s => s));
            // The stand-in codec decodes nothing, so no file is valid on this machine.
            Assert.Empty(t.Licenszek(true));

            t.LicenszTorles(1);
            Assert.False(File.Exists(Path.Combine(mappa, "fs.dat")));
            Assert.Equal(new[] { 3 }, t.Licenszek(false).Select(l => l.Sorszam));
            Assert.Equal(1, t.LicenszekSzama());
        }

        [Fact]
        public void Authorizal_UresHianyzoEsDekodolhatatlanKodotElutasit()
        {
            Tulajdonos.RegisztraciosAdat adat;
            Assert.Empty(Dialogus.Bezar(() => Assert.False(t.Authorizal("", out adat))));
            Assert.Empty(Dialogus.Bezar(() => Assert.False(t.Authorizal(2))));
            t.RegisztraciosFileMentese(Convert.ToBase64String(new byte[200]), 1);
            var uzenetek = Dialogus.Bezar(() => Assert.False(t.Authorizal(1)));
            Assert.Equal(new[] { "Hiba történt a regisztráció ellenőrzése közben!" }, uzenetek);
            Assert.True(t.Demo);
            Assert.Equal("DEMO", t.Nev);

            // Without the licence centre's key no registration code is made.
            string hwid = "";
            uzenetek = Dialogus.Bezar(() => Assert.Equal("", t.RegisztraciosKod("Teszt Kft", "12345678-1-12", true, true, true, true, ref hwid)));
            Assert.Single(uzenetek);
        }
    }
}
