/*
 * Lists NAV M2M uploaded documents for the companies the current user may access, lets the user
 * refresh the status of open ones, and offers a report and an Excel export of the listed rows.
 * GridBetoltese fills the grid, tagging each row with its NAVM2MDokumentum; refreshing, the report
 * and the export all read those tags rather than the cell texts. A refresh queries each ticked
 * document in turn through SorFrissitese, then reloads the grid while saving and restoring its
 * state. The print button relies on the report objects that are assigned when the Riport tab is
 * selected.
 */
using ClassExtensions;
using DRANOVIA.CustomControls;
using Microsoft.Reporting.WinForms;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using NAV.Common.Nyomtatvanykezelo;
using NAVM2MCmd;
using NyomtatasKezelo;
using SablonKezelo;
using System.Linq;


namespace DRANOVIA
{

    public partial class NAVM2MDokumentumStatuszForm : OsForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public delegate void BezarEventHandler();
        /// <summary>
        /// Raised only from bezarButton_Click, just before closing, so a form closed another way
        /// does not raise it.
        /// </summary>
        public event BezarEventHandler BezarEvent;


        /// <summary>
        /// Az osztály konstruktora és inicializálója
        /// </summary>
        public NAVM2MDokumentumStatuszForm()
        {
            this.InitializeComponent();
            BillentyukezelesOsFormon = true;
            // Esc and Ctrl-Enter are routed by OsForm to these buttons, matching the shortcuts
            // shown in their captions.
            EscGomb = bezarButton;
            CtrlEnterGomb = frissitButton;
            AltalanosEventekBeallitasa(this);
            if (Globalis.Tulajdonos.Demo)
            {
                frissitButton.Enabled = false;
            }
            this.ActiveControl = GridView;
        }

        /// <summary>
        /// Rebuilds the grid from scratch. Rows are ordered newest upload first and kept only if
        /// the document's company is among the user's allowed companies. An exception is reported
        /// in a message box, which can leave the grid only partly filled.
        /// </summary>
        private void GridBetoltese()
        {
            try
            {
                using (new HourGlass())
                {
                    List<VALLAL> sajatVallalatok = Globalis.Felhasznalo.EngedelyezettVallalatok();
                    GridView.Rows.Clear();
                    // The ChooseBox value decides whether the database list holds only pending
                    // documents or all of them.
                    foreach (NAVM2MDokumentum iter in NAVM2MCmd.NAVM2MAdatbazisManager.DokumentumLista(CsakNyitottakChBox.IGEN).OrderByDescending(s => s.FeltoltesiIdo))
                    {
                        if (sajatVallalatok.Contains(iter.VALLAL))
                        {
                            int index = GridView.Rows.AddTagged(iter, new Object[]
                            {
                                false,
                                Segedeszkoz.VAzonMegjelenitFormara(iter.VAzon),
                                iter.Nev,
                                iter.FileID,
                                iter.FeltoltesiIdo.toStringSpecHu(),
                                iter.UtolsoStatuszLekerdezesiIdo.ToString("yyyy.MM.dd HH:mm.ss"),
                                NAVM2MCmd.NAVM2MAdatbazisManager.StatuszSzoveg(iter),
                                iter.ErkeztetesiSzam
                            });
                            // Only open documents get an editable tick box, so closed documents
                            // cannot be selected here or through the header double-click toggle.
                            GridView.Rows[index].Cells[KIVALASZT.Index].ReadOnly = !NAVM2MAdatbazisManager.Nyitott(iter);
                            // The cell shows the special Hungarian format, while the tooltip gives
                            // the full timestamp down to the second.
                            GridView.Rows[index].Cells[FELTOLTES.Index].ToolTipText = iter.FeltoltesiIdo.ToString("yyyy.MM.dd HH:mm.ss");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MsgBox.Hiba("Hiba a táblázat feltöltése közben!", ex);
            }
        }

        private void bezarButton_Click(object sender, EventArgs e)
        {
            this.BezarEvent?.Invoke();
            this.Close();
        }

        private void frissitButton_Click(object sender, EventArgs e)
        {
            // Counts the ticked rows first, so that the confirmation and the progress bar maximum
            // match the work to be done.
            Int32 jelolt = 0;
            foreach (DataGridViewRow row in GridView.Rows)
            {
                if ((bool)row.Cells[KIVALASZT.Index].FormattedValue)
                {
                    ++jelolt;
                }
            }
            if (jelolt == 0)
            {
                return;
            }
            // At about 30 s per row, the estimate in minutes is jelolt / 2 with integer division.
            // For example, 7 rows gives "3 perc" for roughly 3.5 actual minutes. Any count above 3
            // asks first, with No as the default button.
            if (jelolt > 3 && MsgBox.Kerdes(String.Format("Egy sor frissítése akár 30 mp-t is igénybe vehet, így a művelet akár {0} percig is eltarthat. Folytatja?", jelolt / 2), "Kérdés", MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.No)
            {
                return;
            }
            Cursor = Cursors.WaitCursor;
            Program.foForm.progressBar.Maximum = jelolt;
            Program.foForm.progressBar.Value = 0;
            Program.foForm.progressBar.Visible = true;
            foreach (DataGridViewRow row in GridView.Rows)
            {
                if ((bool)row.Cells[KIVALASZT.Index].FormattedValue)
                {
                    SorFrissitese((NAVM2MDokumentum)row.Tag);
                    Program.foForm.progressBar.Value++;
                    // Each status query runs synchronously on the UI thread. Pumping messages here
                    // lets the progress bar repaint between rows.
                    Application.DoEvents();
                }
            }
            Program.foForm.progressBar.Visible = false;
            Cursor = Cursors.Default;
            // GridBetoltese clears every row, so the grid state is saved beforehand and restored
            // afterwards. The tick boxes come back unticked.
            GridView.AllapotElmentese();
            GridBetoltese();
            GridView.AllapotVisszatoltese();
            ActiveControl = bezarButton;
        }

        /// <summary>
        /// Queries one document's upload status using the current user's M2M credentials and its
        /// FileID. A null answer leaves the stored record unchanged. An exception is shown for that
        /// row only, and the calling loop goes on with the next row.
        /// </summary>
        private void SorFrissitese(NAVM2MDokumentum sor)
        {
            try
            {
                NAVM2MManager manager = new NAVM2MManager();
                NAVM2MStatusz ns = manager.ContinueFileUpload
                (
                    NAVM2MCredentials.FelhasznaloNev(Globalis.Felhasznalo.felhasznaloObjektum),
                    NAVM2MCredentials.FelhasznaloJelszo(Globalis.Felhasznalo.felhasznaloObjektum),
                    NAVM2MCredentials.AlairoKulcs(Globalis.Felhasznalo.felhasznaloObjektum),
                    sor.FileID, 10
                );
                if (ns != null)
                {
                    NAVM2MAdatbazisManager.DokumentumFrissit(sor, ns);
                }
            }
            catch (Exception ex)
            {
                MsgBox.Hiba("Hiba!:", ex);
            }
        }

        private void NAVM2MDokumentumStatuszForm_MegjelentEvent()
        {
            GridBetoltese();
        }

        private void GridView_ColumnHeaderMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Clearing CurrentCell ends any cell edit in progress, so the toggle below reads
            // committed values. The previous current cell is restored at the end.
            DataGridViewCell aktualisCella = GridView.CurrentCell;
            GridView.CurrentCell = null;
            if (GridView.Columns[e.ColumnIndex].Name == nameof(KIVALASZT))
            {
                foreach (DataGridViewRow row in GridView.Rows)
                {
                    if (!row.Cells[nameof(KIVALASZT)].ReadOnly)
                    {
                        // Inverts each editable tick: ticked rows become unticked and the reverse.
                        row.Cells[nameof(KIVALASZT)].Value = !(bool)row.Cells[nameof(KIVALASZT)].FormattedValue;
                    }
                }
            }
            GridView.ValidateAllCell();
            GridView.CurrentCell = aktualisCella;
        }

        private void CsakNyitottakChBox_TextChanged(object sender, EventArgs e)
        {
            // Any change of the filter text reloads the list, including the change made by the
            // Ctrl-F shortcut.
            GridBetoltese();
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl.SelectedTab == this.RiportTabPage)
            {
                // The report covers every row currently in the grid, whether ticked or not, so it
                // follows the active filter.
                List<Int32> selectedData = new List<int>();
                foreach (DataGridViewRow row in GridView.Rows)
                {
                    selectedData.Add(((NAVM2MDokumentum)row.Tag).ID);
                }
                RiportKeretVallalati foRiport = new RiportKeretVallalati("NAV M2M Státusz riport");
                NAVM2MDokumentumRiport alRiport = new NAVM2MDokumentumRiport(selectedData);
                foRiport.ParameterHozzaad(new ReportParameter("IdoszakEltuntet", "True"));
                reportViewer.FoRiport = foRiport;
                reportViewer.AlRiport = alRiport;
                reportViewer.Betolt();
            }
        }

        private void NyomtatButton_Click(object sender, EventArgs e)
        {
            NyomtatasBeallitasForm bbForm = new NyomtatasBeallitasForm(true, false, false);
            // The suggested file name is the sub-report's file name plus the current date as eight
            // digits, year then month then day.
            bbForm.FileNev = reportViewer.AlRiport.FileNev + DateTime.Now.ToString("yyyyMMdd");
            // This form is disabled while the print settings popup is open, and VarAmigKeszenlesz
            // blocks until the popup finishes.
            Enabled = false;
            PopupFormBeallitas(bbForm, MegjelenitesiMod.Lentrol, false, true);
            bbForm.VarAmigKeszenlesz();
            Enabled = true;
            Focus();
            if (bbForm.DialogResult == DialogResult.Cancel)
            {
                return;
            }

            RiportNyomtatas riportNyomtatas = new RiportNyomtatas(reportViewer.FoRiport, reportViewer.AlRiport, false);
            bbForm.RiportNyomtatasElkeszit(ref riportNyomtatas, bbForm.FileNev, 1);
        }

        private void ExcelExportButton_Click(object sender, EventArgs e)
        {
            // Exports every listed row, including company, tax number, file name and expiry, which
            // the grid does not show.
            List<Object> exportData = new List<object>();
            foreach (DataGridViewRow row in GridView.Rows)
            {
                NAVM2MDokumentum nv = (NAVM2MDokumentum)row.Tag;
                var exportRow = new
                {
                    Kód = Segedeszkoz.VAzonMegjelenitFormara(nv.VAzon),
                    Cég = "'" + nv.VALLAL.VNEV,
                    Adoszám = "'" + Segedeszkoz.AdoszamFormazasa(nv.VALLAL.ADOSZAM),
                    Nyomtatvány = "'" + nv.Nev,
                    FájlNév = nv.FileNev,
                    Azonosító = nv.FileID,
                    Feltöltés = nv.FeltoltesiIdo.ToString(),
                    UtolsóLekérdezés = nv.UtolsoStatuszLekerdezesiIdo.ToString(),
                    Státusz = NAVM2MAdatbazisManager.StatuszSzoveg(nv),
                    ÉrkeztetésiSzám = "'" + nv.ErkeztetesiSzam,
                    Lejárat = nv.LejaratiIdo.ToString()
                };
                exportData.Add(exportRow);
            }
            // With an empty grid, only a warning is shown and no workbook is created.
            if (exportData.Count == 0)
            {
                MsgBox.Figyelmeztetes("Nincs exportálható adat!", "Figyelem");
                return;
            }
            using (new HourGlass())
            {
                Application.DoEvents();
                Export2ExcelClass.Export2Excel(exportData, "M2M dokumentumok", true);
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Marks Ctrl-F and Ctrl-E as handled so they go no further. Every other key is passed on
        /// unchanged.
        /// </summary>
        private void NAVM2MDokumentumStatuszForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Ha le van kezelve, visszatérünk, hogy máshova ne jusson el
            if (e.Handled)
                return;

            // Igazzal jelezzük, hogy itt lekezeltük, így máshova nem jut el
            e.Handled = true;

            if ((e.KeyCode == Keys.F) && e.Control)
            {
                // Switching the text between "N" and "I" flips the filter and, through
                // TextChanged, reloads the grid.
                CsakNyitottakChBox.Text = CsakNyitottakChBox.IGEN ? "N" : "I";
            }
            else if (e.KeyCode == Keys.E && e.Control)
            {
                ExcelExportButton.PerformClick();
            }
            else
            {
                // Itt jelezzük, hogy ha nem esett a fenti 2 kategóriába a gomblenyomás, akkor kerüljön tovább feldolgozásra
                e.Handled = false;
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the report viewers created with it, then
        /// lets the base form clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }

}
