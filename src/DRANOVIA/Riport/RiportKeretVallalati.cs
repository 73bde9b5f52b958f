using DRANOVIA;
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;

namespace SablonKezelo
{
    /// <summary>
    /// A vállalati riportok kerete: cím, időszak (az IdoszakEltuntet paraméter rejti el), és benne az alriport,
    /// amelyet a keret "AlRiport" néven tölt be.
    /// </summary>
    public class RiportKeretVallalati : RiportAlap
    {
        public const string AlRiportNev = "AlRiport";

        public RiportKeretVallalati(string cim)
        {
            DefinicioNev = "RiportKeretVallalati.rdlc";
            FileNev = cim;
            ParameterHozzaad(new ReportParameter("Cim", cim));
        }

        /// <summary>
        /// A keretnek nincs saját adata, mindent az alriport ad.
        /// </summary>
        public override List<ReportDataSource> AdatForras()
        {
            return new List<ReportDataSource>();
        }
    }
}
