// STAND-IN for Microsoft.Reporting.WinForms (the ReportViewer package is not served here).
// Not the real report engine: it only has the members this program calls. It reads the RDLC the program
// loads just enough to list its content: text boxes (Parameters!X.Value filled in, Hidden honoured), each
// Tablix as a header line plus one line per row of its data set (Fields!X.Value read from the row's
// properties), and sub-reports (data through SubreportProcessing). Render returns that listing as
// UTF-8 plain text whatever format is asked; the viewer shows the same listing in a read-only text box.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    public class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name, object dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value) { Name = name; Values.Add(value); }
        public string Name { get; set; }
        public StringCollection Values { get; } = new StringCollection();
    }

    public class ServerReport
    {
        public string BearerToken { get; set; }
    }

    public class SubreportProcessingEventArgs : EventArgs
    {
        public string ReportPath { get; internal set; }
        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();
    }

    public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

    public class LocalReport
    {
        private XDocument definicio;
        private readonly Dictionary<string, XDocument> alDefiniciok = new Dictionary<string, XDocument>();
        private readonly Dictionary<string, string> parameterek = new Dictionary<string, string>();

        public IList<ReportDataSource> DataSources { get; } = new List<ReportDataSource>();
        public event SubreportProcessingEventHandler SubreportProcessing;

        public void LoadReportDefinition(Stream definition) { definicio = XDocument.Load(definition); }
        public void LoadSubreportDefinition(string reportName, Stream definition) { alDefiniciok[reportName] = XDocument.Load(definition); }

        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters) parameterek[p.Name] = p.Values.Count > 0 ? p.Values[0] : null;
        }

        public byte[] Render(string format)
        {
            // The format is ignored: this stub always returns the UTF-8 text listing, whereas the
            // library renders the requested format, such as PDF. With no definition loaded it
            // returns an empty array.
            return Encoding.UTF8.GetBytes(definicio == null ? "" : Listaz(definicio, DataSources));
        }

        private string Listaz(XDocument def, IList<ReportDataSource> adatok)
        {
            XNamespace ns = def.Root.Name.Namespace;
            var sb = new StringBuilder();
            // Only items directly under the body are listed; page headers and footers and items
            // nested in rectangles are left out, although the library renders them.
            foreach (XElement elem in def.Root.Descendants(ns + "Body").Elements(ns + "ReportItems").Elements())
            {
                XElement rejtett = elem.Element(ns + "Visibility")?.Element(ns + "Hidden");
                if (rejtett != null && string.Equals(Ertek(def, rejtett.Value, null), "true", StringComparison.OrdinalIgnoreCase)) continue;
                if (elem.Name.LocalName == "Textbox")
                {
                    sb.AppendLine(Ertek(def, (string)elem.Descendants(ns + "Value").FirstOrDefault(), null));
                }
                else if (elem.Name.LocalName == "Tablix")
                {
                    var sorok = new List<string[]>();
                    IEnumerable rekordok = adatok.FirstOrDefault(a => a.Name == (string)elem.Element(ns + "DataSetName"))?.Value as IEnumerable ?? new object[0];
                    foreach (XElement tSor in elem.Descendants(ns + "TablixRow"))
                    {
                        string[] kif = tSor.Descendants(ns + "TablixCell").Select(c => (string)c.Descendants(ns + "Value").FirstOrDefault()).ToArray();
                        if (kif.Any(k => k != null && k.Contains("Fields!")))
                            foreach (object rekord in rekordok) sorok.Add(kif.Select(k => Ertek(def, k, rekord)).ToArray());
                        else
                            sorok.Add(kif.Select(k => Ertek(def, k, null)).ToArray());
                    }
                    int[] szelesseg = Enumerable.Range(0, sorok.Count == 0 ? 0 : sorok.Max(s => s.Length))
                        .Select(i => sorok.Max(s => i < s.Length ? s[i].Length : 0)).ToArray();
                    foreach (string[] s in sorok)
                        sb.AppendLine(string.Join(" | ", s.Select((c, i) => c.PadRight(szelesseg[i]))).TrimEnd());
                }
                else if (elem.Name.LocalName == "Subreport")
                {
                    var e = new SubreportProcessingEventArgs { ReportPath = (string)elem.Element(ns + "ReportName") };
                    SubreportProcessing?.Invoke(this, e);
                    if (alDefiniciok.TryGetValue(e.ReportPath, out XDocument al)) sb.Append(Listaz(al, e.DataSources));
                }
            }
            return sb.ToString();
        }

        /// <summary>Constant text, =Parameters!X.Value (set value or the definition's default) or =Fields!X.Value.</summary>
        private string Ertek(XDocument def, string kifejezes, object rekord)
        {
            // Only a constant, =Parameters!X.Value or =Fields!X.Value is recognised. Any other
            // expression, such as a function call or a concatenation, is shown as its raw text,
            // where the library would evaluate it.
            Match m = Regex.Match(kifejezes ?? "", @"^=(Parameters|Fields)!(\w+)\.Value$");
            if (!m.Success) return kifejezes ?? "";
            string nev = m.Groups[2].Value;
            if (m.Groups[1].Value == "Fields") return Convert.ToString(rekord?.GetType().GetProperty(nev)?.GetValue(rekord, null));
            if (parameterek.TryGetValue(nev, out string ertek)) return ertek;
            return def.Root.Descendants().FirstOrDefault(x => x.Name.LocalName == "ReportParameter" && (string)x.Attribute("Name") == nev)?
                .Descendants().FirstOrDefault(x => x.Name.LocalName == "Value")?.Value ?? "";
        }
    }

    public class ReportViewer : UserControl
    {
        private readonly TextBox lista = new TextBox { Multiline = true, ReadOnly = true, WordWrap = false, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9F) };

        public ReportViewer() { Controls.Add(lista); }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ServerReport ServerReport { get; } = new ServerReport();
        public LocalReport LocalReport { get; private set; } = new LocalReport();
        public bool ShowCredentialPrompts { get; set; }
        public bool ShowDocumentMapButton { get; set; }
        public bool ShowProgress { get; set; }

        public void Reset() { LocalReport = new LocalReport(); lista.Text = ""; }
        /// <summary>
        /// This fills a plain text box synchronously instead of showing the library's paged report
        /// view.
        /// </summary>
        public void RefreshReport() { lista.Text = Encoding.UTF8.GetString(LocalReport.Render("PDF")).Replace("\r\n", "\n").Replace("\n", Environment.NewLine); }
    }
}
