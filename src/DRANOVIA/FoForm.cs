/*
 * Main window that shows the owner in its title, runs the license check and the login dialog when
 * it appears, and opens popups from the menu. The belepve flag is set only after a successful
 * login, and FormClosing uses it to decide whether leaving needs confirmation. Cancelling the
 * login closes the window without a question.
 */
using log4net;
using NAVM2MCmd;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DRANOVIA
{
    /// <summary>
    /// A program főablaka: tulajdonos a címsorban, menü, infósáv és a folyamatjelző.
    /// A konstruktor nem használ adatbázist (a FELTOLT mód is létrehozza).
    /// </summary>
    public class FoForm : OsForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Hidden initially; this class never shows or updates it.
        /// </summary>
        public ProgressBar progressBar;

        public string InfoSav
        {
            set
            {
                infoSavLabel.Text = value;
                // Refresh repaints the status strip at once, so the text appears even while the UI
                // thread stays busy.
                statusStrip.Refresh();
            }
        }

        /// <summary>
        /// Stays false until the login dialog returns OK.
        /// </summary>
        private bool belepve = false;

        private IContainer components = null;
        private MenuStrip menuStrip;
        private ToolStripMenuItem navM2MMenuItem;
        private ToolStripMenuItem dokumentumokMenuItem;
        private ToolStripMenuItem aktivalasMenuItem;
        private ToolStripMenuItem hozzaferesTorlesMenuItem;
        private ToolStripMenuItem adatokMenuItem;
        private ToolStripMenuItem visszatoltesMenuItem;
        private ToolStripMenuItem regisztracioMenuItem;
        private ToolStripMenuItem kilepesMenuItem;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel infoSavLabel;

        public FoForm()
        {
            InitializeComponent();
            CimBeallitas();
        }

        private void CimBeallitas()
        {
            // With no Globalis.Tulajdonos the title reads DEMO; this runs from the constructor and
            // again after the license step and after registration.
            Text = "DRANOVIA - " + (Globalis.Tulajdonos != null ? Globalis.Tulajdonos.Nev : "DEMO");
        }

        private void FoForm_MegjelentEvent()
        {
            // A licenc ellenőrzése csak akkor, ha van licencállomány; nélküle a program DEMO.
            if (Globalis.Tulajdonos.LicenszekSzama() > 0)
            {
                Globalis.Tulajdonos.Authorizal(Globalis.LicenszSorszam);
            }
            CimBeallitas();
            using (BelepesForm belepes = new BelepesForm())
            {
                if (belepes.ShowDialog(this) != DialogResult.OK)
                {
                    // Mégse: a program kilép kérdés nélkül.
                    Close();
                    return;
                }
            }
            // Set only here, so the exit question in FoForm_FormClosing applies only from now on.
            belepve = true;
            // Globalis.Felhasznalo was set by BelepesForm before it returned OK.
            InfoSav = "Bejelentkezett felhasználó: " + Globalis.Felhasznalo.Nev;
        }

        private void dokumentumokMenuItem_Click(object sender, EventArgs e)
        {
            PopupFormBeallitas(new NAVM2MDokumentumStatuszForm(), MegjelenitesiMod.Kozepen, true, true);
        }

        private void aktivalasMenuItem_Click(object sender, EventArgs e)
        {
            using (NAVM2MAktivalasForm form = new NAVM2MAktivalasForm())
            {
                PopupFormBeallitas(form, MegjelenitesiMod.Kozepen, true, true);
            }
        }

        private void hozzaferesTorlesMenuItem_Click(object sender, EventArgs e)
        {
            if (MsgBox.Kerdes("Biztosan törli a tárolt NAV M2M hozzáférést?", "NAV M2M", MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.Yes)
            {
                // Only a Yes answer deletes the stored NAV M2M access of the logged-in user.
                NAVM2MCredentials.M2MKreditekTorles(Globalis.Felhasznalo.felhasznaloObjektum);
                InfoSav = "A NAV M2M hozzáférés törölve.";
            }
        }

        private void visszatoltesMenuItem_Click(object sender, EventArgs e)
        {
            PopupFormBeallitas(new AdatokArchivalasaForm(), MegjelenitesiMod.Kozepen, true, true);
        }

        private void regisztracioMenuItem_Click(object sender, EventArgs e)
        {
            PopupFormBeallitas(new RegisztracioForm(), MegjelenitesiMod.Kozepen, true, true);
            // The title is rebuilt after the registration popup so that a changed
            // Globalis.Tulajdonos shows.
            CimBeallitas();
        }

        private void kilepesMenuItem_Click(object sender, EventArgs e)
        {
            // Form.Close reports CloseReason.UserClosing, so after login this still goes through
            // the exit question.
            Close();
        }

        private void FoForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Hiba után (Program.UIThreadException) vagy belépés nélkül kérdés nélkül lehet kilépni.
            if (belepve && !Globalis.HibaMiattKozvetlenulKiLehetLepni && e.CloseReason == CloseReason.UserClosing
                && MsgBox.Kerdes("Biztosan kilép a programból?", "Kilépés") != MsgBoxDialogResult.Yes)
            {
                // Closing is cancelled only when all four hold: logged in, no error flag, closed
                // by the user, and the answer is not Yes. Closes for other reasons, such as
                // Windows shutdown, skip the question.
                e.Cancel = true;
            }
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
            this.menuStrip = new MenuStrip();
            this.navM2MMenuItem = new ToolStripMenuItem();
            this.dokumentumokMenuItem = new ToolStripMenuItem();
            this.aktivalasMenuItem = new ToolStripMenuItem();
            this.hozzaferesTorlesMenuItem = new ToolStripMenuItem();
            this.adatokMenuItem = new ToolStripMenuItem();
            this.visszatoltesMenuItem = new ToolStripMenuItem();
            this.regisztracioMenuItem = new ToolStripMenuItem();
            this.kilepesMenuItem = new ToolStripMenuItem();
            this.statusStrip = new StatusStrip();
            this.infoSavLabel = new ToolStripStatusLabel();
            this.progressBar = new ProgressBar();
            ((ISupportInitialize)(this.errorProviderAll)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.navM2MMenuItem, this.adatokMenuItem, this.kilepesMenuItem });
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new Size(900, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // navM2MMenuItem
            // 
            this.navM2MMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.dokumentumokMenuItem, this.aktivalasMenuItem, this.hozzaferesTorlesMenuItem });
            this.navM2MMenuItem.Name = "navM2MMenuItem";
            this.navM2MMenuItem.Text = "&NAV M2M";
            // 
            // dokumentumokMenuItem
            // 
            this.dokumentumokMenuItem.Name = "dokumentumokMenuItem";
            this.dokumentumokMenuItem.Text = "NAV M2M &dokumentumok";
            this.dokumentumokMenuItem.Click += new EventHandler(this.dokumentumokMenuItem_Click);
            // 
            // aktivalasMenuItem
            // 
            this.aktivalasMenuItem.Name = "aktivalasMenuItem";
            this.aktivalasMenuItem.Text = "NAV M2M &aktiválás";
            this.aktivalasMenuItem.Click += new EventHandler(this.aktivalasMenuItem_Click);
            // 
            // hozzaferesTorlesMenuItem
            // 
            this.hozzaferesTorlesMenuItem.Name = "hozzaferesTorlesMenuItem";
            this.hozzaferesTorlesMenuItem.Text = "NAV M2M &hozzáférés törlése";
            this.hozzaferesTorlesMenuItem.Click += new EventHandler(this.hozzaferesTorlesMenuItem_Click);
            // 
            // adatokMenuItem
            // 
            this.adatokMenuItem.DropDownItems.AddRange(new ToolStripItem[] { this.visszatoltesMenuItem, this.regisztracioMenuItem });
            this.adatokMenuItem.Name = "adatokMenuItem";
            this.adatokMenuItem.Text = "&Program";
            // 
            // visszatoltesMenuItem
            // 
            this.visszatoltesMenuItem.Name = "visszatoltesMenuItem";
            this.visszatoltesMenuItem.Text = "&Visszatöltés mentésből";
            this.visszatoltesMenuItem.Click += new EventHandler(this.visszatoltesMenuItem_Click);
            // 
            // regisztracioMenuItem
            // 
            this.regisztracioMenuItem.Name = "regisztracioMenuItem";
            this.regisztracioMenuItem.Text = "&Regisztráció";
            this.regisztracioMenuItem.Click += new EventHandler(this.regisztracioMenuItem_Click);
            // 
            // kilepesMenuItem
            // 
            this.kilepesMenuItem.Name = "kilepesMenuItem";
            this.kilepesMenuItem.Text = "&Kilépés";
            this.kilepesMenuItem.Click += new EventHandler(this.kilepesMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.infoSavLabel });
            this.statusStrip.Location = new Point(0, 578);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(900, 22);
            this.statusStrip.TabIndex = 2;
            // 
            // infoSavLabel
            // 
            this.infoSavLabel.Name = "infoSavLabel";
            this.infoSavLabel.Spring = true;
            this.infoSavLabel.TextAlign = ContentAlignment.MiddleLeft;
            this.infoSavLabel.Text = "";
            // 
            // progressBar
            // 
            this.progressBar.Dock = DockStyle.Bottom;
            this.progressBar.Location = new Point(0, 558);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new Size(900, 20);
            this.progressBar.TabIndex = 1;
            this.progressBar.Visible = false;
            // 
            // FoForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(900, 600);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Megjelenites = OsForm.MegjelenitesiMod.Nincs;
            this.Name = "FoForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "DRANOVIA";
            this.MegjelentEvent += new OsForm.MegjelentEventHandler(this.FoForm_MegjelentEvent);
            this.FormClosing += new FormClosingEventHandler(this.FoForm_FormClosing);
            ((ISupportInitialize)(this.errorProviderAll)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
