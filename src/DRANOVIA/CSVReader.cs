/*
 * Loads delimited text tables and wraps each row in a typed record. Each static property reads an
 * embedded resource through OlvasCSV on every access and passes each row array to the record's
 * constructor. OlvasCSVFile does the same splitting for a file on disk. Both read the whole text,
 * split it on line-break characters, and skip blank lines and lines starting with "//".
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using ClassExtensions;

namespace DRANOVIA {
  using DRANOVIA.Konstans;

  internal class CSVReader {
    public static List<AdatImport> AdatImport {
      get {
        List<AdatImport> ret = new List<AdatImport>();
        // The Import resource is ';'-separated and its first line is a header that is dropped; the
        // other tables use OlvasCSV's defaults.
        foreach (var cs in OlvasCSV("Import", ';', null, true)) {
          ret.Add(new AdatImport(cs));
        }

        return ret;
      }
    }

    public static List<Kozterulet> Kozterulet {
      get {
        List<Kozterulet> ret = new List<Kozterulet>();
        foreach (var cs in OlvasCSV("Kozterulet")) {
          ret.Add(new Kozterulet(cs));
        }

        return ret;
      }
    }

    public static List<Iranyitoszam> Iranyitoszam {
      get {
        List<Iranyitoszam> ret = new List<Iranyitoszam>();
        foreach (var cs in OlvasCSV("Iranyitoszam")) {
          ret.Add(new Iranyitoszam(cs));
        }

        return ret;
      }
    }

    public static List<TelepulesAzonosito> TelepulesAzonosito {
      get {
        List<TelepulesAzonosito> ret = new List<TelepulesAzonosito>();
        foreach (var cs in OlvasCSV("TelepulesAzonosito", ';')) {
          ret.Add(new TelepulesAzonosito(cs));
        }

        return ret;
      }
    }

    public static List<Orszag> Orszag {
      get {
        List<Orszag> ret = new List<Orszag>();
        foreach (var cs in OlvasCSV("Orszag")) {
          ret.Add(new Orszag(cs));
        }

        return ret;
      }
    }

    private static List<Array> OlvasCSV(string nev, char delimiter = ',', char[] SpecNewLineDelimiter = null,
      bool elsoSorFejlec = false, bool sorszamElsoMezokent = false) {
      List<Array> csvk = new List<Array>();
      // Reads an embedded resource named DRANOVIA.Konstans.CSV.<nev>.csv; a wrong name gives a
      // null stream.
      using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly()
        .GetManifestResourceStream("DRANOVIA.Konstans.CSV." + nev + ".csv"))) {
        // The default separators are the characters of Environment.NewLine taken one by one, so a
        // CRLF pair leaves an empty piece between lines, which the blank-line check then drops.
        var SpecNewLineChar = Environment.NewLine.ToCharArray();
        if (SpecNewLineDelimiter != null) {
          SpecNewLineChar = SpecNewLineDelimiter;
        }

        int sorszam = 1;
        foreach (var line in sr.ReadToEnd().Split(SpecNewLineChar).ToList()) {
          // The header skip runs before the blank check, so it drops the very first piece even
          // when that piece is empty.
          if (elsoSorFejlec) {
            elsoSorFejlec = false;
            continue;
          }

          if (line.Trim().Length == 0 || line.Trim().Left(2) == "//") {
            continue;
          }

          // With sorszamElsoMezokent, a running number is added as an extra first field. It counts
          // only kept rows, so a first data line "a,b" becomes ["1","a","b"].
          csvk.Add((sorszamElsoMezokent ? sorszam.ToString() + delimiter + line : line).Split(delimiter).ToArray());

          sorszam++;
        }
      }

      return csvk;
    }

    public static List<Array> OlvasCSVFile(string filenev, char delimiter = ';', char[] SpecNewLineDelimiter = null,
      Encoding encoding = null) {
      List<Array> csvk = new List<Array>();
      // Without an explicit encoding, the file is read as Windows code page 1252.
      using (StreamReader sr = new StreamReader(filenev, encoding ?? Encoding.GetEncoding(1252))) {
        var SpecNewLineChar = Environment.NewLine.ToCharArray();
        if (SpecNewLineDelimiter != null) {
          SpecNewLineChar = SpecNewLineDelimiter;
        }

        foreach (var line in sr.ReadToEnd().Split(SpecNewLineChar).ToList()) {
          if (line.Trim().Length == 0 || line.Trim().Left(2) == "//") {
            continue;
          }

          csvk.Add(line.Split(delimiter).ToArray());
        }
      }

      return csvk;
    }
  }
}
