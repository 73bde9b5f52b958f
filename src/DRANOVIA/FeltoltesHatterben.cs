/*
 * Uploads a form XML file to the NAV M2M service with no UI and reports the outcome as a
 * three-line record in a UTF-8 text file at outputPath. Feltolt runs its checks in a fixed order:
 * demo licence, login, file existence, parsing, tax number, company lookup, the user's allowed
 * companies, then M2M activation. The first failing check writes a HIBA record and stops. Bekuldes
 * performs the upload and stores the document in the database. Feltolt then maps the returned
 * status to an OK, VAR or HIBA record. The output writer is a field set inside Feltolt's using
 * block, so the Output* helpers work only during that call.
 */
using NAVM2MCmd;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace DRANOVIA
{
    using global::ClassExtensions;

    class FeltoltesHatterben
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private string felhasznaloNev;
        private string jelszo;
        private string xmlPath;
        private string outputPath;

        /// <summary>
        /// Null until Feltolt opens it and disposed when Feltolt returns, so every Output* call
        /// must happen inside that using block.
        /// </summary>
        private StreamWriter output;

        /// <summary>
        /// Status words written as the first line of every result record.
        /// </summary>
        private readonly string HIBA = "HIBA";
        private readonly string OK = "OK";
        private readonly string WAITING = "VAR";

        public FeltoltesHatterben(string felhasznaloNev, string jelszo, string xmlPath, string outputPath)
        {
            this.felhasznaloNev = felhasznaloNev;
            this.jelszo = jelszo;
            this.xmlPath = xmlPath;
            this.outputPath = outputPath;
        }

        /// <summary>
        /// Returns true whenever a result record was written, error records included. Returns false
        /// only when an exception escaped; it is logged, and the file keeps whatever had been
        /// written before it.
        /// </summary>
        public bool Feltolt()
        {
            try
            {
                // Passing false overwrites any existing file, and UTF8Encoding(false) writes no
                // byte order mark.
                using (output = new StreamWriter(outputPath, false, new UTF8Encoding(false)))
                {
                    if (Globalis.Tulajdonos.Demo)
                    {
                        OutputHiba("Demó alkalmazással nem lehet nyomtatványt feltölteni!");
                        return true;
                    }

                    // The later allowed-company and M2M checks read Globalis.Felhasznalo, so this
                    // login has to come before them.
                    if (!Globalis.Felhasznalo.Belepes(felhasznaloNev, jelszo))
                    {
                        OutputHiba("Hibás felhasználó név vagy jelszó!");
                        return true;
                    }

                    if (!File.Exists(xmlPath))
                    {
                        OutputHiba("Nem létezik vagy nem hozzáférhető az xml állomány!");
                        return true;
                    }

                    NyomtatvanyImport nyomtatvanyImport = new NyomtatvanyImport { FileNev = xmlPath };

                    if (!nyomtatvanyImport.Megnyit(false))
                    {
                        OutputHiba("Az xml állomány nem nyitható meg vagy a szerkezete nem megfelelő!");
                        return true;
                    }

                    if (nyomtatvanyImport.Adoszam.NullOrEmpty())
                    {
                        OutputHiba("Az xml állomány fejlécében az adószám nem lehet üres!");
                        return true;
                    }

                    // Matches by exact tax-number equality; if several companies share it, the
                    // first one returned is used.
                    VALLAL vallalat = Adatbazis.DB.DbForint.VALLAL.FirstOrDefault(v => v.ADOSZAM == nyomtatvanyImport.Adoszam);

                    if (vallalat == null)
                    {
                        OutputHiba("Az adószámhoz nincs ügyfél az adatbázisban!");
                        return true;
                    }

                    //Ellenőrzés hogy a felhasználóhoz engedélyezett-e a vállalat
                    if (!Globalis.Felhasznalo.EngedelyezettVallalatok().Contains(vallalat))
                    {
                        OutputHiba("Az adószámhoz tartozó ügyfél nincs a felhasználóhoz rendelve!");
                        return true;
                    }

                    //Ellenőrzzük az NAV M2M aktiválást
                    if (!NAVM2MCredentials.Aktivalt(Globalis.Felhasznalo.felhasznaloObjektum))
                    {
                        OutputHiba("A felhasználónak nincs aktivált hozzáférése a NAV M2M rendszeréhez!");
                        return true;
                    }

                    NAVM2MStatusz statusz = Bekuldes(vallalat, nyomtatvanyImport.NyomtatvanyNev, xmlPath);
                    // A null status means Bekuldes caught an exception, so the record's third line
                    // is empty.
                    if (statusz == null)
                    {
                        OutputHiba("A feldolgozás során hiba történt!", statusz);
                        return true;
                    }

                    // Success needs both a true result and the SUBMITTED state; only then is the
                    // arrival number written.
                    if (statusz.result && statusz.documentStatus == NAVM2MDocument.DocumentStatus.SUBMITTED)
                    {
                        OutputOK(statusz.ArrivalNumber);
                        return true;
                    }

                    // The order matters: fatal and communication errors are reported before the
                    // pending states, so an errored status never produces a VAR record.
                    if (statusz.VegzetesHiba)
                    {
                        OutputHiba("A feldolgozás során olyan hiba történt, amivel nem tudjuk feladni a dokumentumot!", statusz);
                        return true;
                    }

                    if (statusz.KommunikaciosHiba)
                    {
                        OutputHiba("A feldolgozás során kommunikációs hiba történt, a dokumentum nem let feladva!", statusz);
                        return true;
                    }

                    // Any submission or validation state still in progress, or a virus scan still
                    // waiting, writes the fileID instead of an arrival number.
                    if (statusz.documentStatus == NAVM2MDocument.DocumentStatus.UNDER_SUBMIT ||
                        statusz.documentStatus == NAVM2MDocument.DocumentStatus.VALIDATED ||
                        statusz.documentStatus == NAVM2MDocument.DocumentStatus.UNDER_VALIDATION ||
                        statusz.documentStatus == NAVM2MDocument.DocumentStatus.UNDER_PREVALIDATION ||
                        statusz.virusScanResult == NAVM2MCommon.VirusScanResult.WAITING)
                    {
                        //Feldolgozás később
                        OutputWaiting(statusz.fileID);
                        return true;
                    }

                    // Every other combination ends as an error, for example a true result whose
                    // state is not SUBMITTED and not one of the pending states.
                    OutputHiba("A feldolgozás során olyan hiba történt, amivel nem tudjuk feladni a dokumentumot!", statusz);
                    return true;
                }
            }
            catch (Exception exception)
            {
                log.Error("FeltoltesHatterben.Feltolt()", exception);
                return false;
            }
        }

        /// <summary>
        /// Returns the service status, or null if the upload or the database write threw. The 10
        /// and 0 arguments are passed through to FileUpload unchanged.
        /// </summary>
        private NAVM2MStatusz Bekuldes(VALLAL vallalat, string NyomtatvanyNev, string xmlPath)
        {
            NAVM2MStatusz status;

            try
            {
                NAVM2MManager navm2m = new NAVM2MManager();
                status = navm2m.FileUpload(
                    NAVM2MCredentials.FelhasznaloNev(Globalis.Felhasznalo.felhasznaloObjektum),
                    NAVM2MCredentials.FelhasznaloJelszo(Globalis.Felhasznalo.felhasznaloObjektum),
                    NAVM2MCredentials.AlairoKulcs(Globalis.Felhasznalo.felhasznaloObjektum),
                    xmlPath,
                    10,
                    0);

                // A database record is written when the status is non-null and either succeeded or
                // failed without a fatal or communication error. A pending document therefore has
                // a stored record, while a null status stores nothing.
                if (status != null && status.result)
                {
                    NAVM2MAdatbazisManager.UjDokumentum(status, vallalat, NyomtatvanyNev);
                }
                else
                {
                    if (status != null && !status.VegzetesHiba && !status.KommunikaciosHiba)
                    {
                        NAVM2MAdatbazisManager.UjDokumentum(status, vallalat, NyomtatvanyNev);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("FeltoltesHatterben.Bekuldes()", ex);
                status = null;
            }

            return status;
        }

        /// <summary>
        /// Error record: HIBA, the message, then the status's errorMessage or an empty line, so it
        /// is always three lines.
        /// </summary>
        private void OutputHiba(string hibauzenet, NAVM2MCmd.NAVM2MStatusz eredmeny = null)
        {
            output.WriteLine(HIBA);
            output.WriteLine(hibauzenet);
            if (eredmeny != null && eredmeny.errorMessage.NotNullOrEmpty())
            {
                output.WriteLine(eredmeny.errorMessage);
            }
            else
            {
                output.WriteLine("");
            }
        }
        /// <summary>
        /// OK record: status word, arrival number, empty line.
        /// </summary>
        private void OutputOK(string erkeztetesiSzam)
        {
            output.WriteLine(OK);
            output.WriteLine(erkeztetesiSzam);
            output.WriteLine("");
        }

        /// <summary>
        /// Waiting record: status word, file ID, empty line, matching the three-line layout of the
        /// other records.
        /// </summary>
        private void OutputWaiting(string FileID)
        {
            output.WriteLine(WAITING);
            output.WriteLine(FileID);
            output.WriteLine("");
        }
    }
}
