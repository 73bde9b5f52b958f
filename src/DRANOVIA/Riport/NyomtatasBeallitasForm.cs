/*
 * Print settings window. The user picks either printing to an installed printer, with a copy
 * count, or saving to a file. OK copies the choices into fields before the form closes, because
 * the controls can't be read afterwards. The caller sets FileNev, then waits in VarAmigKeszenlesz
 * while messages keep flowing. It then checks DialogResult and calls RiportNyomtatasElkeszit,
 * which sends the report to FileMentes or Nyomtat according to the saved choice. The constructor
 * flags decide which options are offered.
 */
using DRANOVIA;
using log4net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace NyomtatasKezelo
{
    /// <summary>
    /// Nyomtatás beállítása: nyomtatóra (alapértelmezett vagy választott nyomtató, példányszám) vagy fájlba.
    /// Nem modális felugró ablak; a hívó a VarAmigKeszenlesz()-szel várja meg a bezárását, utána a
    /// DialogResult (OK / Cancel) és a mentett beállítások olvashatók.
    /// </summary>
    public class NyomtatasBeallitasForm : OsForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IContainer components = null;
        private Label labelFH56;
        private RadioButton nyomtatoRadioButton;
        private RadioButton fileRadioButton;
        private ComboBox nyomtatoComboBox;
        private Label peldanyszamLabel;
        private NumericUpDown peldanyszamNumericUpDown;
        private TextBox fileNevTextBox;
        private Button okButton;
        private Button megseButton;

        /// <summary>
        /// When false, RiportNyomtatasElkeszit uses the copy count its caller passes instead of the
        /// count from the form.
        /// </summary>
        private readonly bool peldanyszamValaszthato;
        /// <summary>
        /// These four fields are filled only in okButton_Click and are read after the form has
        /// closed.
        /// </summary>
        private string fileNev;
        private bool fajlba;
        private string nyomtato;
        private int peldanyszam;

        /// <param name="fileEngedelyezett">választható-e a fájlba mentés</param>
        /// <param name="nyomtatoValaszthato">választható-e nyomtató (különben az alapértelmezett)</param>
        /// <param name="peldanyszamValaszthato">itt adható-e meg a példányszám (különben a hívóé)</param>
        public NyomtatasBeallitasForm(bool fileEngedelyezett, bool nyomtatoValaszthato, bool peldanyszamValaszthato)
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            EscGomb = megseButton;
            EnterGomb = okButton;
            AltalanosEventekBeallitasa(this);
            this.peldanyszamValaszthato = peldanyszamValaszthato;
            // Cancel is the starting result, so any close other than OK reports Cancel.
            DialogResult = DialogResult.Cancel;
            fileRadioButton.Enabled = fileNevTextBox.Enabled = fileEngedelyezett;
            nyomtatoComboBox.Visible = nyomtatoValaszthato;
            peldanyszamLabel.Visible = peldanyszamNumericUpDown.Visible = peldanyszamValaszthato;
            try
            {
                // Any exception while listing printers is logged and leaves the list empty.
                foreach (string nev in PrinterSettings.InstalledPrinters)
                {
                    nyomtatoComboBox.Items.Add(nev);
                }
            }
            catch (Exception ex)
            {
                log.Warn("A nyomtatók nem kérdezhetők le.", ex);
            }
            // The first installed printer is preselected. With no printers and file output not
            // allowed, the printer option stays checked with an empty list, so SelectedItem is
            // null and nyomtato becomes null after OK.
            if (nyomtatoComboBox.Items.Count > 0)
            {
                nyomtatoComboBox.SelectedIndex = 0;
            }
            else if (fileEngedelyezett)
            {
                // Nincs nyomtató: csak a fájlba mentés marad.
                nyomtatoRadioButton.Enabled = false;
                fileRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// A mentendő fájl teljes útvonala; név megadásakor a Dokumentumok mappába, .pdf kiterjesztéssel.
        /// </summary>
        public string FileNev
        {
            get { return fileNev; }
            set
            {
                // For example, "riport" becomes riport.pdf in the Documents folder, while a rooted
                // path such as C:\x\a.txt is kept unchanged.
                fileNev = Path.IsPathRooted(value) ? value : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), value + ".pdf");
                fileNevTextBox.Text = fileNev;
            }
        }

        /// <summary>
        /// Az üzenetek feldolgozása mellett vár, amíg az ablak be nem záródik.
        /// </summary>
        public void VarAmigKeszenlesz()
        {
            // Polling every 20 ms with DoEvents keeps the UI running. The loop ends once the form
            // is hidden or disposed, which Close does for a form shown without ShowDialog.
            while (!IsDisposed && Visible)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A beállítás szerint fájlba menti vagy kinyomtatja a riportot; hiba esetén üzenetet ad.
        /// </summary>
        public void RiportNyomtatasElkeszit(ref RiportNyomtatas riportNyomtatas, string fileNev, int peldany)
        {
            try
            {
                using (new HourGlass())
                {
                    if (fajlba)
                    {
                        // Creates the target folder first so that saving does not fail on a
                        // missing directory. This uses the fileNev parameter, not the field.
                        Directory.CreateDirectory(Path.GetDirectoryName(fileNev));
                        riportNyomtatas.FileMentes(fileNev);
                    }
                    else
                    {
                        // For example, with the copy count shown and set to 3, three copies are
                        // requested whatever peldany is; with it hidden, peldany is passed.
                        riportNyomtatas.Nyomtat(nyomtato, peldanyszamValaszthato ? peldanyszam : peldany);
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions end here in a message box, and the method returns normally either
                // way.
                MsgBox.Hiba(fajlba ? "Hiba a fájl mentése közben!" : "Hiba a nyomtatás közben!", ex);
            }
        }

        private void fileRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The file name box is editable only while file output is selected.
            fileNevTextBox.Enabled = fileRadioButton.Checked;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Bezárás után a vezérlők már nem olvashatók, ezért a beállítások most mentődnek.
            fajlba = fileRadioButton.Checked;
            fileNev = fileNevTextBox.Text;
            // When the printer list is hidden, null is passed on to Nyomtat as the printer.
            nyomtato = nyomtatoComboBox.Visible ? (string)nyomtatoComboBox.SelectedItem : null;
            peldanyszam = (int)peldanyszamNumericUpDown.Value;
            // The setter of FileNev roots plain names, but text typed into the box bypasses it, so
            // a relative name is rejected. The form stays open with the error icon, and the fields
            // already hold the new values.
            if (fajlba && !Path.IsPathRooted(fileNev))
            {
                errorProviderAll.SetError(fileNevTextBox, "A fájl teljes útvonalát adja meg!");
                return;
            }
            // Setting DialogResult before Close lets the waiting caller see OK once
            // VarAmigKeszenlesz returns.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void megseButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelFH56 = new Label();
            this.nyomtatoRadioButton = new RadioButton();
            this.fileRadioButton = new RadioButton();
            this.nyomtatoComboBox = new ComboBox();
            this.peldanyszamLabel = new Label();
            this.peldanyszamNumericUpDown = new NumericUpDown();
            this.fileNevTextBox = new TextBox();
            this.okButton = new Button();
            this.megseButton = new Button();
            ((ISupportInitialize)(this.errorProviderAll)).BeginInit();
            ((ISupportInitialize)(this.peldanyszamNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFH56
            // 
            this.labelFH56.Dock = DockStyle.Top;
            this.labelFH56.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            this.labelFH56.Name = "labelFH56";
            this.labelFH56.Size = new Size(480, 35);
            this.labelFH56.Text = "Nyomtatás";
            this.labelFH56.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // nyomtatoRadioButton
            // 
            this.nyomtatoRadioButton.Checked = true;
            this.nyomtatoRadioButton.Location = new Point(15, 45);
            this.nyomtatoRadioButton.Name = "nyomtatoRadioButton";
            this.nyomtatoRadioButton.Size = new Size(120, 24);
            this.nyomtatoRadioButton.TabIndex = 0;
            this.nyomtatoRadioButton.TabStop = true;
            this.nyomtatoRadioButton.Text = "Nyomtatóra";
            // 
            // nyomtatoComboBox
            // 
            this.nyomtatoComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.nyomtatoComboBox.Location = new Point(140, 45);
            this.nyomtatoComboBox.Name = "nyomtatoComboBox";
            this.nyomtatoComboBox.Size = new Size(325, 24);
            this.nyomtatoComboBox.TabIndex = 1;
            // 
            // peldanyszamLabel
            // 
            this.peldanyszamLabel.Location = new Point(140, 78);
            this.peldanyszamLabel.Name = "peldanyszamLabel";
            this.peldanyszamLabel.Size = new Size(110, 20);
            this.peldanyszamLabel.Text = "Példányszám:";
            // 
            // peldanyszamNumericUpDown
            // 
            this.peldanyszamNumericUpDown.Location = new Point(255, 76);
            this.peldanyszamNumericUpDown.Minimum = 1;
            this.peldanyszamNumericUpDown.Maximum = 99;
            this.peldanyszamNumericUpDown.Name = "peldanyszamNumericUpDown";
            this.peldanyszamNumericUpDown.Size = new Size(60, 23);
            this.peldanyszamNumericUpDown.TabIndex = 2;
            this.peldanyszamNumericUpDown.Value = 1;
            // 
            // fileRadioButton
            // 
            this.fileRadioButton.Location = new Point(15, 110);
            this.fileRadioButton.Name = "fileRadioButton";
            this.fileRadioButton.Size = new Size(120, 24);
            this.fileRadioButton.TabIndex = 3;
            this.fileRadioButton.Text = "Fájlba";
            this.fileRadioButton.CheckedChanged += new EventHandler(this.fileRadioButton_CheckedChanged);
            // 
            // fileNevTextBox
            // 
            this.fileNevTextBox.Enabled = false;
            this.fileNevTextBox.Location = new Point(140, 110);
            this.fileNevTextBox.Name = "fileNevTextBox";
            this.fileNevTextBox.Size = new Size(325, 23);
            this.fileNevTextBox.TabIndex = 4;
            // 
            // okButton
            // 
            this.okButton.Location = new Point(315, 155);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(150, 27);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "Rendben (Enter)";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            // 
            // megseButton
            // 
            this.megseButton.Location = new Point(15, 155);
            this.megseButton.Name = "megseButton";
            this.megseButton.Size = new Size(150, 27);
            this.megseButton.TabIndex = 6;
            this.megseButton.Text = "Mégse (Esc)";
            this.megseButton.Click += new EventHandler(this.megseButton_Click);
            // 
            // NyomtatasBeallitasForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(480, 195);
            this.Controls.Add(this.megseButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.fileNevTextBox);
            this.Controls.Add(this.fileRadioButton);
            this.Controls.Add(this.peldanyszamNumericUpDown);
            this.Controls.Add(this.peldanyszamLabel);
            this.Controls.Add(this.nyomtatoComboBox);
            this.Controls.Add(this.nyomtatoRadioButton);
            this.Controls.Add(this.labelFH56);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Megjelenites = OsForm.MegjelenitesiMod.Lentrol;
            this.Name = "NyomtatasBeallitasForm";
            this.Text = "Nyomtatás";
            ((ISupportInitialize)(this.errorProviderAll)).EndInit();
            ((ISupportInitialize)(this.peldanyszamNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
