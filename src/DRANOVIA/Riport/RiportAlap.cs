using Microsoft.Reporting.WinForms;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace DRANOVIA
{
    /// <summary>
    /// Egy riport leírása: a beágyazott RDLC definíció neve, az adatforrás (DataSet) neve, a mentett fájl
    /// névkezdete, a paraméterei és az adatai.
    /// </summary>
    public abstract class RiportAlap
    {
        public string DefinicioNev { get; set; }
        public string AdatForrasNev { get; set; }
        public string FileNev { get; set; }
        public List<ReportParameter> Parameterek { get; } = new List<ReportParameter>();

        public abstract List<ReportDataSource> AdatForras();

        public void ParameterHozzaad(ReportParameter parameter)
        {
            Parameterek.Add(parameter);
        }

        /// <summary>
        /// A riport beágyazott (Riport\*.rdlc) definíciója.
        /// </summary>
        public Stream Definicio()
        {
            Assembly asm = typeof(RiportAlap).Assembly;
            return asm.GetManifestResourceStream(asm.GetManifestResourceNames().First(n => n.EndsWith("." + DefinicioNev)));
        }
    }
}
