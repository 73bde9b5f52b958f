// STAND-IN: this is not the tax authority's NAV M2M service. It is a small local replacement that
// serves the eight REST operations the program's NAVM2MCommon/NAVM2MDocument clients call, on
// 127.0.0.1, keeping all state in memory (accounts, tokens, files, documents), so that uploads
// and activation can be run and tested here.
//   mono NAVM2MServer.exe PORT accounts.txt
// accounts.txt: one account a line: user;password;nonce;firstKeyPart  (empty and # lines skipped)
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace NAVM2MServer
{
    class Fiok { public string Nev, Jelszo, Nonce, Kulcs1, Kulcs2; public bool Aktiv; }
    class Allomany { public Fiok Fiok; public byte[] Tartalom; public int Lekerdezes; public DateTime Feltoltve; public Bizonylat Bizonylat; }
    class Bizonylat { public string Statusz = "UNDER_VALIDATION"; public bool Ervenyes; public string Erkeztetes; }

    static class Program
    {
        static Dictionary<string, Fiok> fiokok = new Dictionary<string, Fiok>();
        static Dictionary<string, Fiok> tokenek = new Dictionary<string, Fiok>();
        static Dictionary<string, Allomany> allomanyok = new Dictionary<string, Allomany>();
        static int erkeztetoSzamlalo;

        static int Main(string[] args)
        {
            if (args.Length != 2) { Console.Error.WriteLine("usage: NAVM2MServer.exe PORT accounts.txt"); return 1; }
            foreach (var sor in File.ReadAllLines(args[1]).Select(s => s.Trim()).Where(s => s != "" && !s.StartsWith("#")))
            {
                var r = sor.Split(';');
                fiokok[r[0]] = new Fiok { Nev = r[0], Jelszo = r[1], Nonce = r[2], Kulcs1 = r[3] };
            }
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
            listener.Start();
            Console.WriteLine("NAVM2MServer listening on http://127.0.0.1:" + args[0] + "/");
            while (true)
            {
                var ctx = listener.GetContext();
                int kod = 200; object valasz;
                try { valasz = Kezel(ctx.Request, ref kod); }
                catch (Exception ex) { kod = 500; valasz = new { resultMessage = ex.Message }; }
                Console.WriteLine(ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " -> " + kod + " " + JsonConvert.SerializeObject(valasz));
                var bajtok = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(valasz));
                ctx.Response.StatusCode = kod;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.OutputStream.Write(bajtok, 0, bajtok.Length);
                ctx.Response.Close();
            }
        }

        static object Kezel(HttpListenerRequest req, ref int kod)
        {
            var reszek = req.Url.AbsolutePath.Trim('/').Split('/');
            bool get = req.HttpMethod == "GET";
            string muvelet = get ? reszek[reszek.Length - 2] : reszek.Last();
            byte[] torzs;
            using (var ms = new MemoryStream()) { req.InputStream.CopyTo(ms); torzs = ms.ToArray(); }
            string messageId = req.Headers["messageId"] ?? "";
            JToken adat = muvelet == "addFile" || torzs.Length == 0 ? null : JObject.Parse(Encoding.UTF8.GetString(torzs))["requestData"];

            if (muvelet == "createToken")
            {
                if (!fiokok.TryGetValue((string)adat["username"] ?? "", out var f) || f.Jelszo != (string)adat["password"])
                    return new { resultCode = "ERROR", resultMessage = "Hibás felhasználónév vagy jelszó." };
                var token = Guid.NewGuid().ToString("N");
                tokenek[token] = f;
                // The reply names an expiry 30 minutes ahead, but this stub never enforces it: a
                // token stays valid for as long as the process runs.
                return new { resultCode = "OK", accessToken = token, expires = DateTimeOffset.UtcNow.AddMinutes(30).ToUnixTimeMilliseconds() };
            }

            // Minden további hívás érvényes bearer tokent kér.
            var auth = req.Headers["Authorization"] ?? "";
            if (!auth.StartsWith("Bearer ") || !tokenek.TryGetValue(auth.Substring(7), out var fiok))
            {
                kod = 401;
                return new { resultCode = "INVALID_TOKEN", resultMessage = "Érvénytelen vagy hiányzó token." };
            }
            string fileId = get ? Uri.UnescapeDataString(reszek.Last()) : (string)adat?["documentFileId"];
            Allomany all = null;
            if (fileId != null) allomanyok.TryGetValue(fileId, out all);
            if (all != null && all.Fiok != fiok) all = null;

            switch (muvelet)
            {
                case "redeemNonce":
                    if (fiok.Kulcs2 != null || (string)adat["nonce"] != fiok.Nonce)
                        return new { resultCode = "ERROR", resultMessage = "Érvénytelen vagy már beváltott nonce." };
                    fiok.Kulcs2 = Guid.NewGuid().ToString("N").Substring(0, 16).ToUpper();
                    return new { resultCode = "OK", signatureKeySecondPart = fiok.Kulcs2 };

                case "activateUserRegistration":
                    if (fiok.Kulcs2 == null || !AlairasJo(messageId, "", fiok, (string)adat["signature"]))
                        return new { resultCode = "INVALID_SIGNATURE", resultMessage = "Érvénytelen aláírás." };
                    fiok.Aktiv = true;
                    return new { resultCode = "OK" };

                case "addFile":
                    string hash = req.Headers["fileHash"] ?? "";
                    if (!fiok.Aktiv)
                        return new { result_code = "ERROR", resultMessage = "A felhasználó nincs aktiválva." };
                    if (!string.Equals(Sha256Hex(torzs), hash, StringComparison.OrdinalIgnoreCase))
                        return new { result_code = "INVALID_FILE", resultMessage = "A fájl hash nem egyezik a tartalommal." };
                    if (!AlairasJo(messageId, hash, fiok, req.Headers["signature"]))
                        return new { result_code = "ERROR", resultMessage = "Érvénytelen aláírás." };
                    var ujAzon = Guid.NewGuid().ToString();
                    allomanyok[ujAzon] = new Allomany { Fiok = fiok, Tartalom = torzs, Feltoltve = DateTime.Now };
                    return new { result_code = "OK", fileId = ujAzon };

                case "getFileStatus":
                    if (all == null)
                        return new { resultCode = "OTHER_ERROR", resultMessage = "Ismeretlen fájlazonosító." };
                    all.Lekerdezes++;
                    // A real virus scan is replaced here. The counter is raised before Virus is
                    // called, so the first status query gives WAITING and the second gives FAILED
                    // if the content holds the EICAR test string, otherwise PASSED. createDocument
                    // does not raise the counter, so calling it before two status queries gives
                    // OTHER_ERROR.
                    return new { resultCode = Virus(all), retentionTime = all.Feltoltve.AddDays(30).ToString("yyyy-MM-ddTHH:mm:sszzz") };

                case "createDocument":
                    if (!AlairasJo(messageId, fileId, fiok, (string)adat["signature"]))
                        return new { resultCode = "INVALID_SIGNATURE", resultMessage = "Érvénytelen aláírás." };
                    if (all == null)
                        return new { resultCode = "UNKNOWN_FILE_ID", resultMessage = "Ismeretlen fájlazonosító." };
                    if (all.Bizonylat != null)
                        return new { resultCode = "FILE_ID_ALREADY_USED", documentStatus = all.Bizonylat.Statusz, resultMessage = "A fájlazonosítóval már létezik bizonylat." };
                    if (Virus(all) == "FAILED")
                        return new { resultCode = "FILE_CONTAINS_VIRUS", resultMessage = "A fájl vírusos." };
                    if (Virus(all) != "PASSED")
                        return new { resultCode = "OTHER_ERROR", resultMessage = "A fájl vírusellenőrzése nem fejeződött be." };
                    all.Bizonylat = new Bizonylat { Ervenyes = Nyomtatvany(all.Tartalom) };
                    return new { resultCode = "OK", documentStatus = all.Bizonylat.Statusz };

                case "getDocument":
                    if (all?.Bizonylat == null)
                        return new { resultCode = "UNKNOWN_FILE_ID", resultMessage = "Nincs bizonylat a fájlazonosítóhoz." };
                    var b = all.Bizonylat;
                    // Validation finishes on the first getDocument and checks only that the XML
                    // has a form identifier and a tax number (Nyomtatvany); nothing else in the
                    // form is validated.
                    if (b.Statusz == "UNDER_VALIDATION") b.Statusz = b.Ervenyes ? "VALIDATED" : "VALIDATION_ERROR";
                    return new { resultCode = "OK", documentStatus = b.Statusz, resultMessage = b.Ervenyes ? null : "A bizonylat nem ÁNYK nyomtatvány (nincs nyomtatványazonosító) vagy hiányzik az adószám." };

                case "updateDocument":
                    if (!AlairasJo(messageId, fileId, fiok, (string)adat["signature"]))
                        return new { resultCode = "INVALID_SIGNATURE", resultMessage = "Érvénytelen aláírás." };
                    if (all?.Bizonylat == null)
                        return new { resultCode = "UNKNOWN_FILE_ID", resultMessage = "Ismeretlen fájlazonosító." };
                    if ((string)adat["documentStatus"] != "UNDER_SUBMIT" || all.Bizonylat.Statusz != "VALIDATED")
                        return new { resultCode = "STATUS_CHANGE_NOT_ENABLED", documentStatus = all.Bizonylat.Statusz, resultMessage = "Nem engedélyezett státuszváltás." };
                    all.Bizonylat.Statusz = "SUBMITTED";
                    all.Bizonylat.Erkeztetes = DateTime.Now.ToString("yyMMdd") + (++erkeztetoSzamlalo).ToString("D6");
                    return new { resultCode = "OK", documentStatus = "SUBMITTED", arrivalNumber = all.Bizonylat.Erkeztetes };
            }
            kod = 404;
            return new { resultMessage = "Ismeretlen művelet: " + muvelet };
        }

        /// <summary>Első lekérdezés: WAITING, utána PASSED, vagy FAILED ha az EICAR teszt szöveg benne van.</summary>
        static string Virus(Allomany a) =>
            a.Lekerdezes < 2 ? "WAITING" : Encoding.ASCII.GetString(a.Tartalom).Contains("EICAR-STANDARD-ANTIVIRUS-TEST-FILE") ? "FAILED" : "PASSED";

        /// <summary>ÁNYK nyomtatvány-e (nyomtatványazonosítóval), és van-e adószám a fejlécben.</summary>
        static bool Nyomtatvany(byte[] tartalom)
        {
            try
            {
                var doc = new XmlDocument();
                using (var ms = new MemoryStream(tartalom)) doc.Load(ms);
                var ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("n", "http://www.apeh.hu/abev/nyomtatvanyok/2005/01");
                string Ertek(string ut) => doc.SelectSingleNode("/n:nyomtatvanyok/n:nyomtatvany/n:nyomtatvanyinformacio/n:" + ut, ns)?.InnerText.Trim() ?? "";
                return Ertek("nyomtatvanyazonosito") != "" && Ertek("adozo/n:adoszam") != "";
            }
            catch (XmlException) { return false; }
        }

        /// <summary>Ahogy a kliens (NAVM2MManager.generateSignature) képzi, egy perc óraeltéréssel.</summary>
        static bool AlairasJo(string messageId, string adat, Fiok f, string alairas)
        {
            if (f.Kulcs2 == null || alairas == null) return false;
            var most = DateTime.UtcNow;
            using (var sha = SHA256.Create())
                for (int mp = -60; mp <= 60; mp++)
                {
                    var szoveg = messageId + most.AddSeconds(mp).ToString("yyyyMMddHHmmss") + adat + f.Kulcs1 + f.Kulcs2;
                    if (Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(szoveg))).ToUpper() == alairas) return true;
                }
            return false;
        }

        static string Sha256Hex(byte[] b)
        {
            using (var sha = SHA256.Create()) return BitConverter.ToString(sha.ComputeHash(b)).Replace("-", "").ToLower();
        }
    }
}
