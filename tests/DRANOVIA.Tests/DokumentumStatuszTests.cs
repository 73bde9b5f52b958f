/*
 * Drives the NAV M2M documents window with real controls. Each test gets a fresh TesztKornyezet
 * and two companies, opens the form through Megnyit, and uses reflection (Mezo, Hiv) to reach
 * private fields and protected handlers, so it can press keys and double-click headers as a user
 * would. Document rows are created with an upload time set back by a given number of days, which
 * makes the grid's newest-first order predictable. Dispose closes the form and any main form
 * before disposing the environment.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using NAVM2MCmd;
using Xunit;

namespace DRANOVIA.Tests
{
    /// <summary>
    /// NAV M2M dokumentumok ablak: lista és szűrése, kijelölés invertálása, frissítés a helyettesítő szerverről,
    /// Excel export, riport fül és nyomtatás fájlba.
    /// </summary>
    public class DokumentumStatuszTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for every test, so each test gets its own environment
        /// and database folder.
        /// </summary>
        private readonly TesztKornyezet kornyezet = new TesztKornyezet();
        private NAVM2MDokumentumStatuszForm form;
        private VALLAL cegA, cegB;

        /// <summary>
        /// Demo has a non-public setter, so reflection sets it on the global Tulajdonos.
        /// </summary>
        public DokumentumStatuszTests()
        {
            // A licencellenőrzés mögött indulunk: nem DEMO (különben a Frissít tiltva).
            typeof(Tulajdonos).GetProperty("Demo").GetSetMethod(true).Invoke(Globalis.Tulajdonos, new object[] { false });
            // Distinct codes, names and tax numbers let the grid and export assertions tell the
            // two companies' rows apart.
            cegA = kornyezet.UjCeg("001", "A Kft", "11111111-1-11");
            cegB = kornyezet.UjCeg("002", "B Kft", "22222222-2-22");
        }

        public void Dispose()
        {
            // The form goes first, then the main form created by the refresh test, then the
            // environment. Resetting Program.foForm keeps it from carrying over to the next test.
            form?.Dispose();
            Program.foForm?.Dispose();
            Program.foForm = null;
            kornyezet.Dispose();
        }

        /// <summary>
        /// Reads a private instance field of the form by name. A wrong name makes GetField return
        /// null, which then fails with a NullReferenceException.
        /// </summary>
        private T Mezo<T>(string nev) => (T)typeof(NAVM2MDokumentumStatuszForm).GetField(nev, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        private GridViewControl Grid => Mezo<GridViewControl>("GridView");
        /// <summary>
        /// Returns one column's values as strings in display order. Convert.ToString turns a null
        /// cell value into an empty string.
        /// </summary>
        private string[] Oszlop(string nev) => Grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[nev].Value)).ToArray();
        /// <summary>
        /// Invokes a non-public instance method chosen by the runtime type of arg, so that type
        /// must match the handler's parameter exactly.
        /// </summary>
        private static void Hiv(object cel, string metodus, object arg) =>
            cel.GetType().GetMethod(metodus, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { arg.GetType() }, null).Invoke(cel, new[] { arg });
        /// <summary>
        /// Sends the key straight to the form's OnKeyDown, bypassing which control has focus.
        /// </summary>
        private void Billentyu(Keys k) => Hiv(form, "OnKeyDown", new KeyEventArgs(k));

        /// <summary>
        /// napja is the number of days before now. A larger value sorts later in the newest-first
        /// list; for example A-REGI at 3 days comes after A-UJ at 1 day.
        /// </summary>
        private NAVM2MDokumentum Dokumentum(VALLAL v, string fileId, int napja, int? dok = null, int? virus = null)
        {
            NAVM2MDokumentum d = kornyezet.UjDokumentum(v, fileId, dok, virus);
            d.FeltoltesiIdo = DateTime.Now.AddDays(-napja);
            // Persists the changed upload time before the form loads its rows.
            Adatbazis.DB.SaveDB(true, true);
            return d;
        }

        /// <summary>
        /// Show followed by DoEvents lets the form run its load handling and fill the grid before
        /// any assertion.
        /// </summary>
        private void Megnyit()
        {
            form = new NAVM2MDokumentumStatuszForm();
            form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// The logged-in uploader may see only company 001, so B-MASIK never appears. With the
        /// open-only box ticked, the submitted A-KESZ is hidden as well.
        /// </summary>
        [Fact]
        public void Lista_csak_a_sajat_ceg_nyitott_dokumentumai_CtrlF_es_kijeloles_invertalasa()
        {
            Dokumentum(cegA, "A-REGI", 3, (int)NAVM2MDocument.DocumentStatus.UNDER_VALIDATION, (int)NAVM2MCommon.VirusScanResult.PASSED);
            Dokumentum(cegA, "A-KESZ", 2, (int)NAVM2MDocument.DocumentStatus.SUBMITTED, (int)NAVM2MCommon.VirusScanResult.PASSED);
            Dokumentum(cegA, "A-UJ", 1, null, (int)NAVM2MCommon.VirusScanResult.WAITING);
            Dokumentum(cegB, "B-MASIK", 0);
            kornyezet.UjFelhasznalo("feltolto", "jelszo", FelhasznaloKezelo.JogosultsagBevallasFeltolto, "001");
            TesztKornyezet.Belep("feltolto", "jelszo");

            Megnyit();
            var csakNyitottak = Mezo<ChooseBox>("CsakNyitottakChBox");
            Assert.True(csakNyitottak.IGEN);
            // Newest first: A-UJ (1 day old) comes before A-REGI (3 days old).
            Assert.Equal(new[] { "A-UJ", "A-REGI" }, Oszlop("FILEID"));
            Assert.Equal(new[] { "Vírusellenőrzésre vár", "Elfogadásra vár" }, Oszlop("STATUSZ"));

            // Ctrl-F: mind (újabb elöl); a lezárt sor jelölője nem szerkeszthető.
            Billentyu(Keys.Control | Keys.F);
            Assert.False(csakNyitottak.IGEN);
            Assert.Equal(new[] { "A-UJ", "A-KESZ", "A-REGI" }, Oszlop("FILEID"));
            Assert.Equal("Elfogadva", Oszlop("STATUSZ")[1]);
            // Only the submitted row's selection cell is read-only, so closed rows cannot be
            // selected.
            Assert.Equal(new[] { false, true, false }, Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["KIVALASZT"].ReadOnly));

            // A * fejléc dupla kattintása a nyitott sorok jelölését fordítja meg, kétszer visszaállítja.
            Grid.Rows[0].Cells["KIVALASZT"].Value = true;
            // Column 0 at row -1 is the header cell of the selection column. The click lands in
            // its centre with a click count of 2.
            var fejlec = Grid.GetCellDisplayRectangle(0, -1, false);
            var kattintas = new MouseEventArgs(MouseButtons.Left, 2, fejlec.X + fejlec.Width / 2, fejlec.Y + fejlec.Height / 2, 0);
            Hiv(Grid, "OnMouseDoubleClick", kattintas);
            // Starting from [true, false, false], toggling only the open rows gives [false, false,
            // true]. A-KESZ is closed and stays false.
            Assert.Equal(new[] { false, false, true }, Grid.Rows.Cast<DataGridViewRow>().Select(r => (bool)r.Cells["KIVALASZT"].FormattedValue));
            Hiv(Grid, "OnMouseDoubleClick", kattintas);
            // A second toggle restores the original marks.
            Assert.Equal(new[] { true, false, false }, Grid.Rows.Cast<DataGridViewRow>().Select(r => (bool)r.Cells["KIVALASZT"].FormattedValue));

            // Ctrl-F switches back to open rows only, which leaves the two open documents.
            Billentyu(Keys.Control | Keys.F);
            Assert.True(csakNyitottak.IGEN);
            Assert.Equal(2, Grid.RowCount);
        }

        /// <summary>
        /// A row whose file ID the server does not know must neither stop the batch nor show a
        /// message. The real upload must end SUBMITTED with a 12-digit arrival number.
        /// </summary>
        [Fact]
        public void Frissites_a_szerverrol_a_dokumentumstatusz_nelkuli_sor_is_uzenet_nelkul_frissul()
        {
            // The server is configured with one account whose values match the activation call
            // below.
            using (new M2MSzerver("m2mfelh;m2mjelszo;NONCE-1;KULCS1"))
            {
                NAVM2MStatusz aktivalas = new NAVM2MManager().Activation("m2mfelh", "m2mjelszo", "NONCE-1", "KULCS1");
                Assert.True(aktivalas.result, aktivalas.errorMessage);
                // The stored signing key is the user's own part followed by the second part
                // returned by the activation.
                string kulcs = "KULCS1" + aktivalas.signatureKey2Part;
                NAVM2MCredentials.M2MKreditekMentes(Globalis.Felhasznalo.felhasznaloObjektum, "m2mfelh", kulcs, "m2mjelszo");
                string xml = Path.Combine(kornyezet.Mappa, "bevallas.xml");
                File.WriteAllText(xml, "<?xml version=\"1.0\" encoding=\"utf-8\"?><nyomtatvanyok xmlns=\"http://www.apeh.hu/abev/nyomtatvanyok/2005/01\">" +
                    "<abev><hibakszama>0</hibakszama></abev><nyomtatvany><nyomtatvanyinformacio><nyomtatvanyazonosito>2308</nyomtatvanyazonosito>" +
                    "<nyomtatvanyverzio>1.0</nyomtatvanyverzio><adozo><nev>A Kft</nev><adoszam>11111111111</adoszam></adozo><idoszak><tol>20240101</tol>" +
                    "<ig>20241231</ig></idoszak></nyomtatvanyinformacio><mezok><mezo eazon=\"0A0001C001A\">1</mezo></mezok></nyomtatvany></nyomtatvanyok>");
                // Feltöltve, a víruskeresésre várva félbehagyva (egy lekérdezés), ahogy egy megszakadt feltöltés marad.
                NAVM2MStatusz feltoltes = new NAVM2MManager().FileUpload("m2mfelh", "m2mjelszo", kulcs, xml, 2);
                Assert.NotNull(feltoltes.fileID);
                // Saves the unfinished upload as a document row of company A with form code 2308.
                NAVM2MAdatbazisManager.UjDokumentum(feltoltes, cegA, "2308");
                // Az ismeretlen azonosítójú sor újabb, így elsőként frissül (víruskeresési hiba, dokumentumstátusz nélkül), utána jön a jó.
                Dokumentum(cegA, "ISMERETLEN", 0, null, (int)NAVM2MCommon.VirusScanResult.WAITING);
                // Program.foForm is set before the window opens. Dispose releases it afterwards.
                Program.foForm = new FoForm();

                Megnyit();
                // Both rows start out waiting for the virus scan, so both are open and listed.
                Assert.Equal(new[] { "Vírusellenőrzésre vár", "Vírusellenőrzésre vár" }, Oszlop("STATUSZ"));
                foreach (DataGridViewRow sor in Grid.Rows) sor.Cells["KIVALASZT"].Value = true;
                // The test treats the list returned by Dialogus.Bezar as the texts of the dialogs
                // shown during the click.
                var uzenetek = Dialogus.Bezar(() => Mezo<Button>("frissitButton").PerformClick());

                Assert.Empty(uzenetek);
                // Egyik sem nyitott már; a "mind" nézetben a beküldött Elfogadva, érkeztetési számmal.
                Assert.Equal(0, Grid.RowCount);
                Billentyu(Keys.Control | Keys.F);
                NAVM2MDokumentum kesz = Adatbazis.DB.DbForint.NAVM2MDokumentum.Single(d => d.FileID == feltoltes.fileID);
                Assert.Equal((int)NAVM2MDocument.DocumentStatus.SUBMITTED, kesz.DokumentumStatusz);
                Assert.Matches("^[0-9]{12}$", kesz.ErkeztetesiSzam);
                // ISMERETLEN comes first in the full view because its upload time is newer (0
                // days).
                Assert.Equal(new[] { "ISMERETLEN", feltoltes.fileID }, Oszlop("FILEID"));
                Assert.Equal(new[] { "Elfogadva", kesz.ErkeztetesiSzam }, new[] { Oszlop("STATUSZ")[1], Oszlop("ERKEZTETES")[1] });
            }
        }

        [Fact]
        public void Excel_export_riport_ful_es_nyomtatas_fajlba()
        {
            Dokumentum(cegA, "A-1", 2);
            Dokumentum(cegB, "B-1", 1, (int)NAVM2MDocument.DocumentStatus.VALIDATION_ERROR, (int)NAVM2MCommon.VirusScanResult.PASSED);
            Megnyit();
            // Switches to all rows so the export contains both companies.
            Billentyu(Keys.Control | Keys.F);

            // Ctrl-E: .xlsx az adatkönyvtár Export mappájában (megnyitni itt nincs mivel: az üzenetet bezárjuk).
            Dialogus.Bezar(() => Billentyu(Keys.Control | Keys.E));
            // The export lands in the Export subfolder of the data folder under a suffixed name.
            // Single requires exactly one file.
            string xlsx = Directory.GetFiles(Path.Combine(kornyezet.Mappa, "Export"), "M2M dokumentumok_*.xlsx").Single();
            using (var munkafuzet = new XLWorkbook(xlsx))
            {
                IXLWorksheet lap = munkafuzet.Worksheet("M2M dokumentumok");
                Assert.Equal(new[] { "Kód", "Cég", "Adoszám", "Nyomtatvány", "FájlNév", "Azonosító", "Feltöltés", "UtolsóLekérdezés", "Státusz", "ÉrkeztetésiSzám", "Lejárat" },
                    lap.Row(1).Cells(1, 11).Select(c => c.GetString()));
                // Row 2 is B-1 (1 day old) and row 3 is A-1 (2 days old), so the sheet keeps the
                // grid's newest-first order. Columns 2, 3, 6 and 9 are company, tax number, file
                // ID and status.
                Assert.Equal(new[] { "B Kft", "22222222-2-22", "B-1", "Hibás" }, new[] { 2, 3, 6, 9 }.Select(o => lap.Cell(2, o).GetString()));
                Assert.Equal(new[] { "A Kft", "A-1", "Feldolgozásra vár" }, new[] { 2, 6, 9 }.Select(o => lap.Cell(3, o).GetString()));
                // Nothing follows the two data rows.
                Assert.True(lap.Cell(4, 1).IsEmpty());
            }

            // Riport fül: a keret címe és a rácsban látható sorok.
            var tabControl = Mezo<TabControl>("tabControl");
            // Selecting the tab and pumping messages builds the report. Its text is read from the
            // viewer's first child control.
            tabControl.SelectedTab = Mezo<TabPage>("RiportTabPage");
            Application.DoEvents();
            string riport = Mezo<CustomControls.ReportViewerEx>("reportViewer").Controls[0].Text;
            Assert.StartsWith("NAV M2M Státusz riport", riport);
            Assert.Contains("Kód", riport);
            Assert.Contains("B Kft", riport);
            Assert.Contains("A-1", riport);

            // Nyomtat → beállító ablak: fájlba, a megadott útvonalra.
            string pdf = Path.Combine(kornyezet.Mappa, "riport.pdf"), javasolt = null;
            // The print button opens a modal dialog, so PerformClick blocks. A WinForms timer
            // still ticks inside that dialog's message loop, which lets it fill in the dialog and
            // press OK.
            var idozito = new Timer { Interval = 100 };
            idozito.Tick += (s, e) =>
            {
                var beallito = Application.OpenForms.OfType<NyomtatasKezelo.NyomtatasBeallitasForm>().FirstOrDefault();
                // Ticks keep coming until the dialog is open. The timer stops on the first hit so
                // it acts only once.
                if (beallito == null) return;
                idozito.Stop();
                javasolt = beallito.FileNev;
                ((RadioButton)beallito.Controls["fileRadioButton"]).Checked = true;
                beallito.Controls["fileNevTextBox"].Text = pdf;
                ((Button)beallito.Controls["okButton"]).PerformClick();
            };
            idozito.Start();
            Mezo<Button>("NyomtatButton").PerformClick();
            idozito.Dispose();
            // The proposed name ends with today's date in yyyyMMdd form.
            Assert.EndsWith("M2M_Dokumentumok_" + DateTime.Now.ToString("yyyyMMdd") + ".pdf", javasolt);
            // Printing to the file writes the same text the report shows. Carriage returns are
            // removed first so line-ending differences do not matter.
            Assert.Equal(riport.Replace("\r", ""), File.ReadAllText(pdf).Replace("\r", ""));
        }
    }
}
