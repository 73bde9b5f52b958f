/*
 * Encrypts and decrypts text with a password. Encrypt draws a fresh 16-byte salt and IV, derives
 * an AES key and a separate HMAC key from the password and salt, encrypts the UTF-8 text and
 * appends an HMAC-SHA256 over salt, IV and ciphertext. Decrypt splits that layout, derives both
 * keys again from the stored salt and checks the MAC before it decrypts. Null input gives null
 * output, and Egyezik and VeletlenBajtok also serve the password hashing in FelhasznaloKezelo.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DRANOVIA
{
    /// <summary>
    /// Szöveg titkosítása jelszóval: AES-256-CBC, a kulcs PBKDF2-vel a jelszóból (véletlen só), HMAC-SHA256 hitelesítéssel.
    /// Eredmény: Base64(só | IV | titkosított | HMAC). Rossz jelszóval a visszafejtés CryptographicException-t dob.
    /// </summary>
    public static class EncryptionHelper
    {
        private const int SoHossz = 16;
        private const int IvHossz = 16;
        private const int MacHossz = 32;
        /// <summary>
        /// This is the PBKDF2 iteration count; changing it, or the salt, IV or MAC sizes, makes
        /// every earlier ciphertext undecryptable.
        /// </summary>
        private const int Iteracio = 10000;

        public static string Encrypt(string text, string password)
        {
            if (text == null)
                return null;

            byte[] so = VeletlenBajtok(SoHossz);
            byte[] iv = VeletlenBajtok(IvHossz);
            byte[] kulcs, macKulcs;
            KulcsokSzarmaztatasa(password, so, out kulcs, out macKulcs);

            byte[] titkos;
            using (Aes aes = Aes.Create())
            using (ICryptoTransform t = aes.CreateEncryptor(kulcs, iv))
            {
                byte[] nyilt = Encoding.UTF8.GetBytes(text);
                titkos = t.TransformFinalBlock(nyilt, 0, nyilt.Length);
            }

            // The MAC covers the salt and IV as well, so altering any of their bytes fails the
            // check in Decrypt.
            byte[] adat = so.Concat(iv).Concat(titkos).ToArray();
            using (HMACSHA256 hmac = new HMACSHA256(macKulcs))
            {
                return Convert.ToBase64String(adat.Concat(hmac.ComputeHash(adat)).ToArray());
            }
        }

        public static string Decrypt(string text, string password)
        {
            if (text == null)
                return null;

            byte[] teljes = Convert.FromBase64String(text);
            // Aes.Create uses CBC with PKCS7 padding by default, so the ciphertext is at least one
            // 16-byte block; the shortest valid input is 16 + 16 + 16 + 32 = 80 bytes, which is
            // what an encrypted empty string gives.
            if (teljes.Length < SoHossz + IvHossz + MacHossz + 16)
                throw new CryptographicException("Hibás titkosított adat.");

            byte[] adat = teljes.Take(teljes.Length - MacHossz).ToArray();
            byte[] mac = teljes.Skip(teljes.Length - MacHossz).ToArray();
            byte[] so = adat.Take(SoHossz).ToArray();
            byte[] kulcs, macKulcs;
            KulcsokSzarmaztatasa(password, so, out kulcs, out macKulcs);

            using (HMACSHA256 hmac = new HMACSHA256(macKulcs))
            {
                // The MAC is checked before decrypting, so a wrong password raises this exception
                // instead of a padding error or garbled text.
                if (!Egyezik(hmac.ComputeHash(adat), mac))
                    throw new CryptographicException("A jelszó hibás vagy az adat sérült.");
            }

            byte[] iv = adat.Skip(SoHossz).Take(IvHossz).ToArray();
            using (Aes aes = Aes.Create())
            using (ICryptoTransform t = aes.CreateDecryptor(kulcs, iv))
            {
                int eleje = SoHossz + IvHossz;
                return Encoding.UTF8.GetString(t.TransformFinalBlock(adat, eleje, adat.Length - eleje));
            }
        }

        private static void KulcsokSzarmaztatasa(string password, byte[] so, out byte[] kulcs, out byte[] macKulcs)
        {
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, so, Iteracio))
            {
                // The two calls return consecutive PBKDF2 output: the first 32 bytes are the
                // AES-256 key and the next 32 the HMAC key, in the same order for both Encrypt and
                // Decrypt.
                kulcs = pbkdf2.GetBytes(32);
                macKulcs = pbkdf2.GetBytes(32);
            }
        }

        /// <summary>
        /// Azonos hosszú bájtsorok összehasonlítása az eltérés helyétől független idő alatt.
        /// </summary>
        internal static bool Egyezik(byte[] a, byte[] b)
        {
            // A length mismatch seeds a non-zero result (for example 32 ^ 31 = 63), and the loop
            // runs over the common length with no early exit.
            int kulonbseg = a.Length ^ b.Length;
            for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
                kulonbseg |= a[i] ^ b[i];
            return kulonbseg == 0;
        }

        internal static byte[] VeletlenBajtok(int hossz)
        {
            byte[] b = new byte[hossz];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(b);
            }
            return b;
        }
    }
}
