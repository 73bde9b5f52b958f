/*
 * Loads a framing report and its subreport into one LocalReport without showing a viewer, then
 * either writes the rendered output to a file or prints it as lines of text. Loading happens once
 * in the constructor, so FileMentes and Nyomtat work on the same loaded report, and each call
 * renders it again.
 */
using DRANOVIA;
using DRANOVIA.CustomControls;
using log4net;
using Microsoft.Reporting.WinForms;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Text;

namespace NyomtatasKezelo
{
    /// <summary>
    /// Egy keret riport az alriportjával, képernyő nélkül: fájlba menti vagy nyomtatóra küldi.
    /// </summary>
    public class RiportNyomtatas
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly LocalReport riport = new LocalReport();
        private readonly bool fekvo;

        public RiportNyomtatas(RiportAlap foRiport, RiportAlap alRiport, bool fekvo)
        {
            this.fekvo = fekvo;
            // Loading is done by ReportViewerEx.RiportBetoltese, so any exception it raises comes
            // out of this constructor rather than from saving or printing.
            ReportViewerEx.RiportBetoltese(riport, foRiport, alRiport);
        }

        /// <summary>
        /// PDF-be rendereli a riportot (a ReportViewer helyettesítője szövegként listáz) és a fájlba írja.
        /// </summary>
        public void FileMentes(string fileNev)
        {
            log.Info("Riport mentése: " + fileNev);
            File.WriteAllBytes(fileNev, riport.Render("PDF"));
        }

        /// <summary>
        /// A renderelt riport sorait nyomtatja, oldalanként annyit, amennyi a margók közé fér.
        /// </summary>
        public void Nyomtat(string nyomtato, int peldany)
        {
            // Splits on '\n' only, so lines from CRLF text keep a trailing '\r', which is removed
            // when each line is drawn.
            string[] sorok = Encoding.UTF8.GetString(riport.Render("PDF")).Split('\n');
            // Holds the index of the next line to draw; it lives outside the handler so it carries
            // over between PrintPage calls, one call per page.
            int kovetkezo = 0;
            using (Font betu = new Font(FontFamily.GenericMonospace, 8F))
            using (PrintDocument dokumentum = new PrintDocument())
            {
                if (!String.IsNullOrEmpty(nyomtato))
                {
                    dokumentum.PrinterSettings.PrinterName = nyomtato;
                }
                dokumentum.PrinterSettings.Copies = (short)peldany;
                dokumentum.DefaultPageSettings.Landscape = fekvo;
                dokumentum.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top;
                    // Draws lines until the text runs out or the next line would cross the bottom
                    // margin; for example, with a 1000-unit margin height and a 12-unit font
                    // height, 83 lines fit on a page.
                    while (kovetkezo < sorok.Length && y + betu.Height <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(sorok[kovetkezo++].TrimEnd('\r'), betu, Brushes.Black, e.MarginBounds.Left, y);
                        y += betu.Height;
                    }
                    // Asking for another page raises PrintPage again, which resumes at kovetkezo.
                    e.HasMorePages = kovetkezo < sorok.Length;
                };
                dokumentum.Print();
            }
        }
    }
}
