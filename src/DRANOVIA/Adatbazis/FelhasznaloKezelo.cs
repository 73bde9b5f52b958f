using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using log4net;

namespace DRANOVIA
{
    /// <summary>
    /// A bejelentkezett felhasználó. A Felhasznalo.Jelszo a jelszó sózott PBKDF2 hash-e (16 bájt só + 32 bájt hash), sosem maga a jelszó.
    /// </summary>
    public class FelhasznaloKezelo
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>Felhasznalo.JogosultsagCsoport: minden cég kezelése.</summary>
        public const string JogosultsagAdmin = "ADMIN";
        /// <summary>Felhasznalo.JogosultsagCsoport: csak a FelhasznaloCege soraiban megadott cégek.</summary>
        public const string JogosultsagBevallasFeltolto = "BEVALLASFELTOLTO";

        private const int SoHossz = 16;
        private const int HashHossz = 32;
        private const int Iteracio = 10000;

        private int? felhasznaloID;

        public string Nev { get; private set; }

        /// <summary>
        /// A belépett felhasználó jelszava (az EncryptionHelper kulcsa).
        /// </summary>
        public string Jelszo { get; private set; }

        /// <summary>
        /// A belépett felhasználó sora az Adatbazis.DB aktuális contextjéből (context csere után is az aktuálisból).
        /// </summary>
        public Felhasznalo felhasznaloObjektum
        {
            get
            {
                if (felhasznaloID == null)
                    return null;
                int id = felhasznaloID.Value;
                return Adatbazis.DB.DbForint.Felhasznalo.FirstOrDefault(f => f.ID == id);
            }
        }

        public bool BevallasFeltolto
        {
            get
            {
                Felhasznalo f = felhasznaloObjektum;
                return f != null && f.JogosultsagCsoport == JogosultsagBevallasFeltolto;
            }
        }

        public bool Belepes(string nev, string jelszo)
        {
            Felhasznalo f = Adatbazis.DB.DbForint.Felhasznalo.FirstOrDefault(x => x.FelhasznaloNev == nev);
            if (f == null || jelszo == null || !JelszoEgyezik(jelszo, f.Jelszo))
            {
                log.Info("Sikertelen belépés: " + nev);
                return false;
            }

            felhasznaloID = f.ID;
            Nev = f.FelhasznaloNev;
            Jelszo = jelszo;
            return true;
        }

        /// <summary>
        /// Bevallásfeltöltő a FelhasznaloCege soraiban szereplő cégeket látja, más felhasználó mindet.
        /// </summary>
        public List<VALLAL> EngedelyezettVallalatok()
        {
            Felhasznalo f = felhasznaloObjektum;
            if (f != null && f.JogosultsagCsoport == JogosultsagBevallasFeltolto)
            {
                List<string> azonositok = f.FelhasznaloCege.Select(fc => fc.VAzon).ToList();
                return Adatbazis.DB.DbForint.VALLAL.Where(v => azonositok.Contains(v.VAzon)).ToList();
            }
            return Adatbazis.DB.DbForint.VALLAL.ToList();
        }

        /// <summary>
        /// A Felhasznalo.Jelszo oszlopba írandó érték: véletlen só + PBKDF2(jelszó, só).
        /// </summary>
        internal static byte[] JelszoHash(string jelszo)
        {
            byte[] so = EncryptionHelper.VeletlenBajtok(SoHossz);
            return so.Concat(Pbkdf2(jelszo, so)).ToArray();
        }

        private static bool JelszoEgyezik(string jelszo, byte[] tarolt)
        {
            if (tarolt == null || tarolt.Length != SoHossz + HashHossz)
                return false;
            return EncryptionHelper.Egyezik(Pbkdf2(jelszo, tarolt.Take(SoHossz).ToArray()), tarolt.Skip(SoHossz).ToArray());
        }

        private static byte[] Pbkdf2(string jelszo, byte[] so)
        {
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(jelszo, so, Iteracio))
            {
                return pbkdf2.GetBytes(HashHossz);
            }
        }
    }
}
