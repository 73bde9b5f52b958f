using Microsoft.Reporting.WinForms;
using SablonKezelo;
using System.ComponentModel;
using System.Linq;

namespace DRANOVIA.CustomControls
{
    /// <summary>
    /// ReportViewer, amely egy keret riportot (FoRiport) és a benne megjelenő alriportot (AlRiport) tölti be.
    /// </summary>
    public class ReportViewerEx : ReportViewer
    {
        public ReportViewerEx(IContainer container)
        {
            container?.Add(this);
        }

        [Browsable(false)]
        public RiportAlap FoRiport { get; set; }
        [Browsable(false)]
        public RiportAlap AlRiport { get; set; }

        /// <summary>
        /// Betölti a keretet az alriporttal, a paramétereikkel és az adataikkal, majd megjeleníti.
        /// </summary>
        public void Betolt()
        {
            Reset();
            RiportBetoltese(LocalReport, FoRiport, AlRiport);
            RefreshReport();
        }

        internal static void RiportBetoltese(LocalReport riport, RiportAlap fo, RiportAlap al)
        {
            riport.LoadReportDefinition(fo.Definicio());
            riport.LoadSubreportDefinition(RiportKeretVallalati.AlRiportNev, al.Definicio());
            fo.AdatForras().ForEach(riport.DataSources.Add);
            riport.SetParameters(fo.Parameterek.Concat(al.Parameterek));
            riport.SubreportProcessing += (s, e) => al.AdatForras().ForEach(e.DataSources.Add);
        }
    }
}
