/*
 * Restores company data from a zipped backup of a single .sdf database into the program's live
 * database. AllomanyOlvas must run first. It extracts the entry next to the zip and opens it
 * through BackupDB. It refuses a newer database version, upgrades an older one, and lists the
 * backup's companies with a per-company right flag. Visszatolt then uses that same BackupDB to
 * copy missing users and each chosen company into the live database inside one transaction.
 * Takaritas, run by Dispose or the finalizer, releases the backup context and deletes the
 * extracted file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using DRANOVIA.ClassExtensions;
using Ionic.Zip;

namespace DRANOVIA
{
class Visszatoltes : IDisposable
{
  /// <summary>
  /// Win32 error codes compared in AllomanyOlvas against the low 16 bits of an IOException's
  /// HRESULT.
  /// </summary>
  private const long ERROR_HANDLE_DISK_FULL = 39L;
  private const long ERROR_DISK_FULL = 112L;

  private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

  /// <summary>
  /// Context over the extracted backup file; AllomanyOlvas builds it and Visszatolt reads it, so a
  /// successful AllomanyOlvas must come first.
  /// </summary>
  private DBVeltaNoEntities BackupDB;
  private string CelMappa;
  /// <summary>
  /// Full path of the extracted .sdf; Takaritas deletes it whenever it is non-null.
  /// </summary>
  private string TeljesFileNev;
  private string FileNev;
  private readonly string TeljesFileNevZip;

  public Visszatoltes(string teljesFileNevZip)
  {
    TeljesFileNevZip = teljesFileNevZip;
  }

  ~Visszatoltes()
  {
    Dispose();
  }

  public void Dispose()
  {
    Takaritas();
  }

  /// <summary>
  /// Errors are only logged, so cleanup never throws out of Dispose or the finalizer; File.Delete
  /// raises no error for a file already gone, so a repeated call does not fail on the file.
  /// </summary>
  public void Takaritas()
  {
    try
    {
      if (BackupDB != null)
      {
        if (BackupDB.Connection.State == System.Data.ConnectionState.Open)
        {
            BackupDB.Connection.Close();
        }

        BackupDB.Connection.Dispose();
        BackupDB.Dispose();
      }

      if (TeljesFileNev != null)
      {
          File.Delete(TeljesFileNev);
      }
    }
    catch (Exception ex)
    {
        log.Error(ex);
    }
  }

  /// <summary>
  /// Returns an empty string on success and a Hungarian message otherwise; when a message is
  /// returned the company list may be empty or only partly filled.
  /// </summary>
  public string AllomanyOlvas(out List<AdatokArchivalasaForm.VallalatElem> vallalatok)
  {
    vallalatok = new List<AdatokArchivalasaForm.VallalatElem>();
    try
    {
      CelMappa = DRANOVIA.ClassExtensions.PathEx.GetDirectoryNameEx(TeljesFileNevZip);
      FileNev = Path.GetFileNameWithoutExtension(TeljesFileNevZip) + ".sdf";

      if (!File.Exists(TeljesFileNevZip))
      {
          return @"A megadott állomány " + TeljesFileNevZip + @" nem található vagy nem olvasható!";
      }

      using (ZipFile zip = ZipFile.Read(TeljesFileNevZip))
      {
        // A valid backup holds exactly one entry with the .sdf extension; anything else is
        // rejected before anything is written to disk.
        if (zip.Entries.Count() != 1)
        {
            return "Nem megfelelő mentésállamlány!";
        }

        ZipEntry zipEntry = zip.Entries.FirstOrDefault();
        if ((zipEntry == null) || (Path.GetExtension(zipEntry.FileName) != ".sdf"))
        {
            return "Nem megfelelő mentésállamlány!";
        }

        // Rejects an entry whose name resolves outside CelMappa, such as one containing ..\
        // segments.
        if (!MappanBelulVan(CelMappa, Path.Combine(CelMappa, zipEntry.FileName)))
        {
            return "Nem megfelelő mentésállamlány!";
        }

        // A leftover file of the same name is deleted only after the user agrees; answering No
        // stops here without touching it.
        if (File.Exists(Path.Combine(CelMappa, zipEntry.FileName)))
        {
          if (MsgBox.Show("A visszaállítási útvonalon már létezik egy " + zipEntry.FileName + "(ideiglenes állomány), törölhető?", "Figyelem!", MsgButtons.YesNo, MsgBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, MsgBoxAnimateStyle.FadeIn, "", "", "") == MsgBoxDialogResult.No)
          {
              return "A visszaállítás megszakítva!";
          }

          File.Delete(Path.Combine(CelMappa, zipEntry.FileName));
        }

        // Set only now, so Takaritas deletes the file this run writes (also when extraction
        // fails), never one that an early return left alone.
        TeljesFileNev = Path.Combine(CelMappa, zipEntry.FileName);
        zip.ExtractAll(CelMappa);
      }

      Adatbazis.AdatbazisContextFelepiteseEF(ref BackupDB, TeljesFileNev);

      // The first VERZIO row holds the backup's schema version; an empty table means the version
      // cannot be judged.
      VERZIO verzioBACKUP = BackupDB.VERZIO.FirstOrDefault();
      if (verzioBACKUP == null)
      {
          return "Nem lehet megállapítani a mentett adatbázis verzióját, a visszatöltés sikertelen!";
      }

      // Only the program's own database version is restored as is; a higher version is refused and
      // a lower one is upgraded first.
      if (verzioBACKUP.Verzio1 > Adatbazis.AktualisVerzio)
      {
          return "A mentett adatbázis egy későbbi verziójú programmal készült, előbb frissítse a programot!";
      }

      if (verzioBACKUP.Verzio1 < Adatbazis.AktualisVerzio)
      {
        // az adatbázist erre a verzióra frissíteni kell
        if (!Adatbazis.DB.AdatbazisFrissitese(verzioBACKUP.Verzio1, ref BackupDB, false, false))
        {
            return "Nem sikerült a kívánt verzióra frissíteni a mentett adatbázist, a visszatöltés sikertelen!";
        }

        // BackupDB újbóli felépítése
        if (BackupDB != null)
        {
          if (BackupDB.Connection.State == System.Data.ConnectionState.Open)
          {
              BackupDB.Connection.Close();
          }

          BackupDB.Connection.Dispose();
          BackupDB.Dispose();
          BackupDB = null;
        }

        Adatbazis.AdatbazisContextFelepiteseEF(ref BackupDB, TeljesFileNev);
      }

      // Backup user with the logged-in user's name; when it is null, a BevallasFeltolto user gets
      // no right to any company.
      Felhasznalo felhasznaloBackup = BackupDB.Felhasznalo.FirstOrDefault(f => f.FelhasznaloNev == Globalis.Felhasznalo.Nev);

      // megnézzük a mentésből, hogy milyen cégeket tud visszatölteni
      foreach (VALLAL vallal in BackupDB.VALLAL)
      {
        AdatokArchivalasaForm.VallalatElem vallalatElem = new AdatokArchivalasaForm.VallalatElem();
        vallalatElem.vallalat = vallal;
        vallalatElem.vanJoga = true;

        // bevallásfeltöltő esetén megnézzük, hogy a felhasználóhoz, mint visszatöltőhöz adott-e jogot
        if (Globalis.Felhasznalo.BevallasFeltolto && (felhasznaloBackup == null || !felhasznaloBackup.FelhasznaloCege.Any(fc => fc.VAzon == vallal.VAzon)))
        {
            vallalatElem.vanJoga = false;
        }

        vallalatok.Add(vallalatElem);
      }
    }
    catch (IOException hibaEx)
    {
      log.Error(hibaEx);
      // The low word of the HRESULT is the Win32 code, e.g. 0x80070070 & 0xFFFF = 0x70 = 112 =
      // ERROR_DISK_FULL, which gets its own message.
      long HResult = Marshal.GetHRForException(hibaEx) & 0xFFFF;
      if ((HResult == ERROR_HANDLE_DISK_FULL) || (HResult == ERROR_DISK_FULL))
      {
          return "Nincs elég üres hely a lemezen az átmeneti állomány létrehozásához!";
      }
      else
      {
          return "Hiba a visszaállítási folyamat alatt! A visszaállítás nem sikeres!";
      }
    }
    catch (Exception ex)
    {
      log.Error(ex);
      return "Hiba a visszaállítási folyamat alatt! A visszaállítás nem sikeres!";
    }

    return "";
  }

  /// <summary>
  /// Compares fully resolved paths by prefix, ignoring case; an empty folder stands for the current
  /// directory. The appended separator stops C:\Mentes2\a.sdf passing for C:\Mentes, and
  /// C:\Mentes\..\a.sdf resolves to C:\a.sdf and fails.
  /// </summary>
  private static bool MappanBelulVan(string mappa, string utvonal)
  {
    string alap = Path.GetFullPath(string.IsNullOrEmpty(mappa) ? "." : mappa);
    if (!alap.EndsWith(Path.DirectorySeparatorChar.ToString()))
    {
        alap += Path.DirectorySeparatorChar;
    }

    string teljes = Path.GetFullPath(utvonal);
    return teljes.StartsWith(alap, StringComparison.OrdinalIgnoreCase);
  }


  /// <summary>
  /// All work runs in one transaction on the live connection: the shared user copy first, then each
  /// company with its own SaveChanges. Any exception rolls back, resets the live context and
  /// returns the error message; an empty string means the commit went through.
  /// </summary>
  public string Visszatolt(List<string> Vallalatok)
  {
    using (System.Data.Common.DbTransaction transaction = Adatbazis.DB.DbForint.Connection.BeginTransaction(Adatbazis.DB.TransactionIsolationLevel))
    {
      try
      {
        Program.foForm.progressBar.Value = 0;
        Program.foForm.progressBar.Visible = true;
        // The bar advances by one per company in VallalatMasolasa, so it fills exactly when the
        // loop ends.
        Program.foForm.progressBar.Maximum = Vallalatok.Count;

        // amennyiben a cégek száma nagyobb mint 1, marad az "", azaz globális mező másolás, tehát ÜKM, fájlok, email stb általános részek
        string joga_VAzon = "";
        if (Vallalatok.Count == 1)
        {
            joga_VAzon = Vallalatok.First();
        }

        // bizonyos adatkörökött át kell venni aautomatikusan a mentésből a másik az adatbázisba, mert logikailag tartozhatnak egyhez
        KozosEgeszbenAtvehetoTablakMasolasa(joga_VAzon);

        // végigmenünk a listán
        foreach (string vallalatAzon in Vallalatok)
        {
          VallalatMasolasa(vallalatAzon);
          Adatbazis.DB.DbForint.SaveChanges();
        }

        transaction.Commit();

        // Processes pending window messages and pauses one second before the finally block hides
        // the progress bar.
        System.Windows.Forms.Application.DoEvents();
        System.Threading.Thread.Sleep(1000);
      }
      catch (IOException hibaEx)
      {
        transaction.Rollback();
        Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForint);
        log.Error(hibaEx);
        return "Hiba a visszaállítási folyamat alatt! A visszaállítás nem sikeres!";
      }
      catch (Exception ex)
      {
        transaction.Rollback();
        Adatbazis.DB.AdatbazisContextReset(ref Adatbazis.DB.DbForint);
        log.Error(ex);
        return "Hiba a visszaállítási folyamat alatt! A visszaállítás nem sikeres!";
      }
      finally
      {
        Program.foForm.progressBar.Visible = false;
      }
    }

    return "";
  }

  /// <summary>
  /// A bizonyos adatköröket át kell venni a mentésből a másik az adatbázisba, mert logikailag tartozhatnak egyhez
  /// </summary>
  private void KozosEgeszbenAtvehetoTablakMasolasa(string regiVAzon)
  {
    // a mentett állományban található felhasználókat egyesével megnézi, és ha az új adatbázis nem tartalmazza, akkor a cégeivel együtt hozzámásolja
    foreach (Felhasznalo felhasznalo in BackupDB.Felhasznalo)
    {
      // Users are matched by name only; an existing local user keeps its own company links and
      // gains none from the backup.
      Felhasznalo uj_felhaszn = Adatbazis.DB.DbForint.Felhasznalo.FirstOrDefault(f => f.FelhasznaloNev == felhasznalo.FelhasznaloNev);
      if (uj_felhaszn == null)
      {
        // akkor a felhasználót lemásoljuk
        uj_felhaszn = (Felhasznalo)felhasznalo.Clone();
        Adatbazis.DB.DbForint.AddToFelhasznalo(uj_felhaszn);

        // a felhasználó alá a felhasználó cégek tartoznak, ezeket is lemásoljuk
        foreach (FelhasznaloCege fcBackup in felhasznalo.FelhasznaloCege)
        {
          FelhasznaloCege fcUj = (FelhasznaloCege)fcBackup.Clone();
          uj_felhaszn.FelhasznaloCege.Add(fcUj);
        }
      }
    }

    // Saved inside the open transaction, so a later failure in Visszatolt still undoes these
    // users.
    Adatbazis.DB.DbForint.SaveChanges();
  }

  /// <summary>
  /// Deletes the local company with this identifier through CegTorleseAlap, then clones the
  /// backup's company and its NAVM2MDokumentum rows into the live context.
  /// </summary>
  private void VallalatMasolasa(string VAzon)
  {
    String uzenet = Segedeszkoz.VAzonMegjelenitFormara(VAzon) + " kódú cég visszatöltése";
    Program.foForm.InfoSav = uzenet + "...";
    log.Debug(uzenet);

    VALLAL vallalLocal = Adatbazis.DB.DbForint.VALLAL.FirstOrDefault(v => v.VAzon == VAzon);

    // törlés
    if (vallalLocal != null)
    {
      Program.foForm.InfoSav = uzenet + "- régi adatok törlése";
      Adatbazis.DB.CegTorleseAlap(vallalLocal);
      Adatbazis.DB.DbForint.SaveChanges();
    }

    // An identifier absent from the backup leaves this null and makes Clone throw; Visszatolt
    // catches that and rolls back the whole restore.
    VALLAL vallalBackup = BackupDB.VALLAL.FirstOrDefault(v => v.VAzon == VAzon);

    VALLAL uj_vallal = (VALLAL)vallalBackup.Clone();
    Adatbazis.DB.DbForint.AddToVALLAL(uj_vallal);

    foreach (NAVM2MDokumentum m2mDokBackup in vallalBackup.NAVM2MDokumentum)
    {
      NAVM2MDokumentum uj_dok = (NAVM2MDokumentum)m2mDokBackup.Clone();
      uj_vallal.NAVM2MDokumentum.Add(uj_dok);
    }

    Adatbazis.DB.DbForint.SaveChanges();

    Program.foForm.progressBar.Value = Program.foForm.progressBar.Value + 1;
  }
}
}
