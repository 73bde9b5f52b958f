/*
 * Reads an XML form file named by FileNev with XmlSerializer and copies details of its first form
 * into public fields: company name, tax identifiers, form name and version, and period. Megnyit
 * must succeed before the value getters are used, since they read AktualisNyomtatvany. DatumErtek
 * and DecimalErtek convert whatever string the virtual StringErtek returns.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Xml.Serialization;
using ClassExtensions;
using log4net;

namespace DRANOVIA {
  internal class NyomtatvanyImport {
    private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    public string Cegnev;
    public string Adoszam;
    public string Adoazonosito;
    public string NyomtatvanyNev;
    public string NyomtatvanyVerzio;
    public string NyomtatvanyIdoszak;
    public string FileNev;
    /// <summary>
    /// Holds the whole deserialized document, but only its first form is used.
    /// </summary>
    protected nyomtatvanyok Nyomtatvanyok;
    protected nyomtatvany AktualisNyomtatvany;

    public bool Megnyit(bool kellHiba = true) {
      FileStream f = null;
      try {
        var ser = new XmlSerializer(typeof(nyomtatvanyok));
        f = new FileStream(FileNev, FileMode.Open, FileAccess.Read);
        this.Nyomtatvanyok = ser.Deserialize(f) as nyomtatvanyok;
        if (this.Nyomtatvanyok == null) {
          throw new Exception("Az állomány hibás!");
        }

        // An empty or missing nyomtatvany array throws here and ends in the general catch, so
        // Megnyit returns false.
        this.AktualisNyomtatvany = this.Nyomtatvanyok.nyomtatvany[0];
        this.Cegnev = this.AktualisNyomtatvany.nyomtatvanyinformacio.adozo.nev;
        this.Adoszam = this.AktualisNyomtatvany.nyomtatvanyinformacio.adozo.adoszam;
        this.Adoazonosito = this.AktualisNyomtatvany.nyomtatvanyinformacio.adozo.adoazonosito;
        this.NyomtatvanyNev = this.AktualisNyomtatvany.nyomtatvanyinformacio.nyomtatvanyazonosito;
        this.NyomtatvanyVerzio = this.AktualisNyomtatvany.nyomtatvanyinformacio.nyomtatvanyverzio;
        // The period is "tol - ig" only when idoszak exists and tol has text; otherwise it is set
        // to an empty string.
        if (this.AktualisNyomtatvany.nyomtatvanyinformacio.idoszak != null && AktualisNyomtatvany.nyomtatvanyinformacio.idoszak.tol.NotNullOrEmpty()) {
          this.NyomtatvanyIdoszak = this.AktualisNyomtatvany.nyomtatvanyinformacio.idoszak.tol + " - " +
                                 this.AktualisNyomtatvany.nyomtatvanyinformacio.idoszak.ig;
        } else this.NyomtatvanyIdoszak = "";
      } catch (System.IO.IOException ex) {
        if (kellHiba) {
          MsgBox.Hiba("Hiba a nyomtatvány feldolgozása közben", ex);
        }
        return false;
      } catch (Exception ex) {
        log.Error("Hiba a nyomtatvány feldolgozása közben!", ex);

        if (kellHiba) {
          MsgBox.Hiba("Hiba a nyomtatvány feldolgozása közben: az xml állomány formátuma nem megfelelő", "Hiba!");
        }
        return false;
      } finally {
        if (f != null) {
          f.Close();
        }
      }

      return true;
    }

    /// <summary>
    /// Takes the first four characters as the year, characters five and six as the month and the
    /// last two as the day, as in an eight-digit string. A short, non-numeric or out-of-range value
    /// gives null.
    /// </summary>
    protected DateTime? KonvertalDatum(string datum) {
      try {
        return new DateTime(int.Parse(datum.Left(4)), int.Parse(datum.Substring(4, 2)),
          int.Parse(datum.Right(2)));
      } catch {
        return null;
      }
    }

    /// <summary>
    /// The base version returns an empty string, which DatumErtek turns into null.
    /// </summary>
    protected virtual string StringErtek(string AkcioAzon, int? jogazon = null) {
      return "";
    }

    private string MezoErtek(string EAzon, string AkcioAzon) {
      // The first field whose eazon matches is used; no match gives null.
      var m = AktualisNyomtatvany.mezok.FirstOrDefault(x => x.eazon == EAzon);
      if (m != null) {
        return m.Value;
      }

      return null;
    }

    protected DateTime? DatumErtek(string AkcioAzon, int? jogazon = null) {
      string ertek = StringErtek(AkcioAzon, jogazon);
      return KonvertalDatum(ertek);
    }

    protected decimal? DecimalErtek(string AkcioAzon, int? jogazon = null) {
      string ertek = StringErtek(AkcioAzon, jogazon);
      if (ertek.tryToDecimal()) {
        return ertek.toDecimal();
      }

      return null;
    }
  }
}
