/*
 * Produces the single data source for an RDLC report listing NAVM2MDokumentum records whose IDs
 * appear in a given list. The constructor stores the ID list along with the report definition,
 * data source and file name settings. AdatForras calls Ujratolt on the document table, turns each
 * matching record into a row of display strings, and hands the rows to the report sorted by upload
 * date.
 */
using ClassExtensions;
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;
using System.Linq;

namespace DRANOVIA
{
    public class NAVM2MDokumentumRiport : RiportAlap
    {
        /// <summary>
        /// Every field is a string because each value is formatted for display before it reaches
        /// the report.
        /// </summary>
        public struct NAVM2MDokumentumSor
        {
            public string Kod { get; set; }
            public string Cegnev { get; set; }
            public string NyomtatvanyNev { get; set; }
            public string Azonosito { get; set; }
            public string FeltoltesDatum { get; set; }
            public string Statusz { get; set; }
            public string UtolsoLekerdezesIdeje { get; set; }
            public string FileNev { get; set; }
            public string ErkeztetesiSzam { get; set; }
        }

        private List<int> IDLista;

        public NAVM2MDokumentumRiport(List<int> IDLista)
        {
            this.IDLista = IDLista;
            this.DefinicioNev = "NAVM2MDokumentumReport.rdlc";
            this.AdatForrasNev = "DataSet";
            this.FileNev = "M2M_Dokumentumok_";
        }

        public override List<ReportDataSource> AdatForras()
        {
            Adatbazis.DB.Ujratolt(Adatbazis.DB.DbForint.NAVM2MDokumentum);

            List<NAVM2MDokumentumSor> Eredmeny = new List<NAVM2MDokumentumSor>();

            // IDs absent from IDLista are skipped, and an empty list gives an empty report. A
            // duplicated ID does not duplicate a row, because the filter runs over the records
            // rather than over the list.
            var Lista = from NAVM2MDokumentum Rekord in Adatbazis.DB.DbForint.NAVM2MDokumentum
                        where IDLista.Contains(Rekord.ID)
                        select Rekord;

            foreach (var SorObj in Lista)
            {
                NAVM2MDokumentumSor Sor = new NAVM2MDokumentumSor();
                Sor.Kod = Segedeszkoz.VAzonMegjelenitFormara(SorObj.VAzon);
                Sor.Cegnev = SorObj.VALLAL.VNEV;
                Sor.NyomtatvanyNev = SorObj.Nev;
                Sor.Azonosito = SorObj.FileID;
                Sor.FeltoltesDatum = SorObj.FeltoltesiIdo.toStringSpecHu(false);
                Sor.Statusz = NAVM2MCmd.NAVM2MAdatbazisManager.StatuszSzoveg(SorObj);
                Sor.UtolsoLekerdezesIdeje = SorObj.UtolsoStatuszLekerdezesiIdo.toStringSpecHu(false);
                Sor.FileNev = SorObj.FileNev;
                Sor.ErkeztetesiSzam = SorObj.ErkeztetesiSzam;
                Eredmeny.Add(Sor);
            }

            ReportDataSource Forras = new ReportDataSource();
            Forras.Name = this.AdatForrasNev;
            // The sort is on the formatted date text, not on the underlying timestamp.
            Forras.Value = from A in Eredmeny orderby A.FeltoltesDatum select A;

            return new List<ReportDataSource>(new ReportDataSource[] { Forras });
        }
    }
}
