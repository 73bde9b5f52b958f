using ClosedXML.Excel;
using DRANOVIA;
using log4net;
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;

namespace NAV.Common.Nyomtatvanykezelo
{
    /// <summary>
    /// Sorok listáját .xlsx fájlba írja: egy munkalap, az első sorban a sorok tulajdonságainak neve, alatta az értékeik.
    /// </summary>
    public static class Export2ExcelClass
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A fájl az adatkönyvtár Export mappájába kerül (munkalapnév_ééééhhnn_óóppmm.xlsx). Az "'" kezdetű szöveg
        /// (Excelben: szövegként tárolandó) az aposztróf nélkül, szövegként kerül be. Megnyitás kérésére a
        /// rendszer alapértelmezett programja nyitja meg; ha ez nem sikerül, üzenet jelzi, hol a fájl.
        /// </summary>
        public static void Export2Excel(IEnumerable sorok, string munkalapNev, bool megnyit)
        {
            object[] lista = sorok.Cast<object>().ToArray();
            PropertyInfo[] oszlopok = lista.Length == 0 ? new PropertyInfo[0] : lista[0].GetType().GetProperties();
            string mappa = Directory.CreateDirectory(Path.Combine(Allando.AdatKonyvtar, "Export")).FullName;
            string fileNev = Path.Combine(mappa, munkalapNev + DateTime.Now.ToString("_yyyyMMdd_HHmmss") + ".xlsx");
            using (XLWorkbook munkafuzet = new XLWorkbook())
            {
                IXLWorksheet lap = munkafuzet.Worksheets.Add(munkalapNev);
                for (int o = 0; o < oszlopok.Length; o++)
                {
                    lap.Cell(1, o + 1).Value = oszlopok[o].Name;
                    lap.Cell(1, o + 1).Style.Font.Bold = true;
                    for (int s = 0; s < lista.Length; s++)
                    {
                        string ertek = Convert.ToString(oszlopok[o].GetValue(lista[s], null)) ?? "";
                        lap.Cell(s + 2, o + 1).Value = ertek.StartsWith("'") ? ertek.Substring(1) : ertek;
                    }
                }
                munkafuzet.SaveAs(fileNev);
            }
            log.Info("Excel export: " + fileNev);
            if (megnyit)
            {
                try
                {
                    Process.Start(fileNev);
                }
                catch (Exception ex)
                {
                    log.Warn("Az export nem nyitható meg: " + fileNev, ex);
                    MsgBox.Figyelmeztetes("Az Excel fájl elkészült, de nem sikerült megnyitni:\n" + fileNev, "Excel export");
                }
            }
        }
    }
}
