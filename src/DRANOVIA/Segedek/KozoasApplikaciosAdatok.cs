/*
 * Holds whether the database is used locally and which folder it lives in, and stores those two
 * values as XML in the data directory. Loading deserializes a separate instance and copies its
 * values into this one, so references held elsewhere see the new settings. Any load failure is
 * logged and the values fall back to local use with the default folder.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using log4net;

namespace DRANOVIA
{
    /// <summary>
    /// A közös applikációs adatok: lokális-e az adatbázis és hol van. Az adatkönyvtár KozosAdatok.xml állományában tárolódik.
    /// </summary>
    public class KozoasApplikaciosAdatok
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Stays true when the XML lacks this element, because the serializer runs this initializer
        /// before reading.
        /// </summary>
        public bool LokalisHasznalat { get; set; } = true;

        /// <summary>
        /// Az adatbázis mappája; üresen az adatkönyvtár.
        /// </summary>
        public string AdatbazisMappa { get; set; }

        [XmlIgnore]
        public string AdatbazisFile
        {
            // For example, an empty or null AdatbazisMappa gives DBVeltaNo.sdf directly under
            // Allando.AdatKonyvtar.
            get { return Path.Combine(string.IsNullOrEmpty(AdatbazisMappa) ? Allando.AdatKonyvtar : AdatbazisMappa, "DBVeltaNo.sdf"); }
        }

        /// <summary>
        /// Because it is private and static, XmlSerializer does not write it.
        /// </summary>
        private static string FileNev
        {
            get { return Path.Combine(Allando.AdatKonyvtar, "KozosAdatok.xml"); }
        }

        public void KozosAdatTeruletFileokEllenorzese()
        {
            // CreateDirectory does nothing when the directory already exists.
            Directory.CreateDirectory(Allando.AdatKonyvtar);
        }

        public bool Letezik()
        {
            return File.Exists(FileNev);
        }

        public bool AdatokBetoltese()
        {
            try
            {
                // A missing file and malformed XML both throw here and end in the catch below.
                using (var f = File.OpenRead(FileNev))
                {
                    var adatok = (KozoasApplikaciosAdatok)new XmlSerializer(typeof(KozoasApplikaciosAdatok)).Deserialize(f);
                    LokalisHasznalat = adatok.LokalisHasznalat;
                    AdatbazisMappa = adatok.AdatbazisMappa;
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("A közös applikációs adatok nem olvashatók.", ex);
                // Resets to the same values a fresh instance would have, so a failed load never
                // leaves half-read settings.
                LokalisHasznalat = true;
                AdatbazisMappa = null;
                return false;
            }
        }

        public bool FileesMappaLetrehozas()
        {
            try
            {
                Directory.CreateDirectory(Allando.AdatKonyvtar);
                return true;
            }
            catch (Exception ex)
            {
                log.Error("A közös adatterület nem hozható létre.", ex);
                return false;
            }
        }

        public bool AdatokMentese()
        {
            try
            {
                // File.Create overwrites an existing file; if the data directory is missing it
                // throws, and the catch turns that into false.
                using (var f = File.Create(FileNev))
                {
                    new XmlSerializer(typeof(KozoasApplikaciosAdatok)).Serialize(f, this);
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Error("A közös applikációs adatok nem menthetők.", ex);
                return false;
            }
        }

        /// <summary>
        /// Előkészíti a közös adatterületet a sorszámú licenszfájlnak.
        /// </summary>
        public void KozosAdatTeruletKodFile(int sorszam)
        {
            Directory.CreateDirectory(Allando.AdatKonyvtar);
        }
    }
}
