using System;
using ClassExtensions;

namespace NAVM2MCmd
{
    /// <summary>
    /// A nav m2m szolgáltatáshoz kötődő jelszavak amik az ügyfélen vannak
    /// </summary>
    public class NAVM2MCredentials
    {
        /// <summary>
        /// Leíró: Igaz értéket ad ha a ügyfélhez van beállítva navm2m szolgáltatás
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public static Boolean Aktivalt(DRANOVIA.Felhasznalo f)
        {
            // The signing key and password are loaded only because the loader returns all three
            // together.
            string NAVM2MFelhasznaloNev;
            string NAVM2MAlairoKulcs;
            string NAVM2MJelszo;

            // Active only when decryption succeeds and the decrypted user name is not empty; a key
            // or password without a name does not count.
            if (M2MKreditekBetoltese(f, out NAVM2MFelhasznaloNev, out NAVM2MAlairoKulcs, out NAVM2MJelszo))
                if (NAVM2MFelhasznaloNev.NotNullOrEmpty())
                    return true;
            return false;
        }

        /// <summary>
        /// Leíró: NAV M2M felhasználó nevének betöltése
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public static string FelhasznaloNev(DRANOVIA.Felhasznalo f)
        {
            string NAVM2MFelhasznaloNev;
            string NAVM2MAlairoKulcs;
            string NAVM2MJelszo;
            // Null is returned when decryption fails or no user name is stored.
            if (M2MKreditekBetoltese(f, out NAVM2MFelhasznaloNev, out NAVM2MAlairoKulcs, out NAVM2MJelszo))
                if (NAVM2MFelhasznaloNev.NotNullOrEmpty())
                    return NAVM2MFelhasznaloNev;
            return null;
        }
        /// <summary>
        /// Az m2m felületen a jelszó nem aláírókulcs, hanem  a szubartpoktól kapott jelszó, és ezzel kell belépni belépéshez.
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public static string FelhasznaloJelszo(DRANOVIA.Felhasznalo f)
        {
            string NAVM2MFelhasznaloNev;
            string NAVM2MAlairoKulcs;
            string NAVM2MJelszo;
            // The password is returned only when a user name exists as well, so a lone password is
            // never handed out.
            if (M2MKreditekBetoltese(f, out NAVM2MFelhasznaloNev, out NAVM2MAlairoKulcs, out NAVM2MJelszo))
                if (NAVM2MFelhasznaloNev.NotNullOrEmpty())
                    return NAVM2MJelszo;
            return null;
        }

        /// <summary>
        /// A nav M2M szolgáltatás aláíró kulcsa dekódoltan
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        public static string AlairoKulcs(DRANOVIA.Felhasznalo f)
        {
            string NAVM2MFelhasznaloNev;
            string NAVM2MAlairoKulcs;
            string NAVM2MJelszo;
            // Same rule: the key is returned only alongside a non-empty user name.
            if (M2MKreditekBetoltese(f, out NAVM2MFelhasznaloNev, out NAVM2MAlairoKulcs, out NAVM2MJelszo))
                if (NAVM2MFelhasznaloNev.NotNullOrEmpty())
                    return NAVM2MAlairoKulcs;
            return null;
        }

        /// <summary>
        /// Leíró: Elmenti titkosítva a nav m2m jelszavakat az ügyfélhez
        /// </summary>
        /// <param name="f"></param>
        /// <param name="NAVM2MFelhasznaloNev"></param>
        /// <param name="NAVM2MAlairoKulcs"></param>
        /// <param name="NAVM2MJelszo"></param>
        public static void M2MKreditekMentes(DRANOVIA.Felhasznalo f, string NAVM2MFelhasznaloNev, string NAVM2MAlairoKulcs, string NAVM2MJelszo)
        {

            // A null user is silently ignored and nothing is saved.
            if (f != null)
            {
                // All three values are encrypted with the logged-in user's password, so they can
                // be decrypted only while that same password is current.
                f.NAVM2MFelhasznaloNev = DRANOVIA.EncryptionHelper.Encrypt(NAVM2MFelhasznaloNev,DRANOVIA.Globalis.Felhasznalo.Jelszo);
                f.NAVM2MAlairoKulcs = DRANOVIA.EncryptionHelper.Encrypt(NAVM2MAlairoKulcs, DRANOVIA.Globalis.Felhasznalo.Jelszo);
                f.NAVM2MJelszo = DRANOVIA.EncryptionHelper.Encrypt(NAVM2MJelszo, DRANOVIA.Globalis.Felhasznalo.Jelszo);
                DRANOVIA.Adatbazis.DB.SaveDB(true, true);
            }
        }

        /// <summary>
        /// Leíró: Torli a jelszavakat
        /// </summary>
        /// <param name="f"></param>
        public static void M2MKreditekTorles(DRANOVIA.Felhasznalo f)
        {

            if (f != null)
            {
                // Cleared fields make the loader return null or empty values, so Aktivalt then
                // reports false.
                f.NAVM2MFelhasznaloNev = null;
                f.NAVM2MAlairoKulcs = null;
                f.NAVM2MJelszo = null;

                DRANOVIA.Adatbazis.DB.SaveDB(true, true);
            }
        }

        /// <summary>
        /// Leíró: Titkósított M2M jelszavak betöltése
        /// </summary>
        /// <param name="f"></param>
        /// <param name="NAVM2MFelhasznaloNev"></param>
        /// <param name="NAVM2MAlairoKulcs"></param>
        /// <param name="NAVM2MJelszo"></param>
        public static Boolean M2MKreditekBetoltese(DRANOVIA.Felhasznalo f, out string NAVM2MFelhasznaloNev, out string NAVM2MAlairoKulcs, out string NAVM2MJelszo)
        {
            // The out values are set first so callers get nulls on every early return.
            NAVM2MFelhasznaloNev = null;
            NAVM2MAlairoKulcs = null;
            NAVM2MJelszo = null;

            if (f == null)
                return false;

            // Any decryption failure, for example after the logged-in password has changed, is
            // turned into a false result instead of an exception.
            try
            {

                NAVM2MFelhasznaloNev = DRANOVIA.EncryptionHelper.Decrypt(f.NAVM2MFelhasznaloNev, DRANOVIA.Globalis.Felhasznalo.Jelszo);
                NAVM2MAlairoKulcs = DRANOVIA.EncryptionHelper.Decrypt(f.NAVM2MAlairoKulcs, DRANOVIA.Globalis.Felhasznalo.Jelszo);
                NAVM2MJelszo = DRANOVIA.EncryptionHelper.Decrypt(f.NAVM2MJelszo, DRANOVIA.Globalis.Felhasznalo.Jelszo);
            }
            catch
            {
                // Values already decrypted before the failure stay in the out parameters, but
                // callers use them only on a true result.
                return false;
            }
            return true;
        }
    }
}
