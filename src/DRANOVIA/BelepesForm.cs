/*
 * Runs a modal login dialog. The OK handler passes the typed name and password to a new
 * FelhasznaloKezelo. On success it publishes that object as Globalis.Felhasznalo and ends the
 * dialog with OK; on failure the dialog stays open for another try. Mégse ends it with Cancel, and
 * FoForm uses the dialog result to decide whether the program goes on.
 */
using log4net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DRANOVIA
{
    /// <summary>
    /// Belépés: sikeres belépés után Globalis.Felhasznalo a belépett felhasználó és DialogResult OK;
    /// hibás név vagy jelszó után újra lehet próbálni, Mégse esetén DialogResult Cancel.
    /// </summary>
    public class BelepesForm : OsForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IContainer components = null;
        private Label cimLabel;
        private Label felhasznaloLabel;
        private Label jelszoLabel;
        private TextBox felhasznaloTextBox;
        private TextBox jelszoTextBox;
        private Button OKButton;
        private Button megseButton;

        public BelepesForm()
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            EscGomb = megseButton;
            CtrlEnterGomb = OKButton;
            // Esc presses Mégse, while both Enter and Ctrl+Enter press OK, so Enter in either text
            // box submits the login.
            EnterGomb = OKButton;
            AltalanosEventekBeallitasa(this);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            FelhasznaloKezelo felhasznalo = new FelhasznaloKezelo();
            bool sikeres;
            using (new HourGlass())
            {
                sikeres = felhasznalo.Belepes(felhasznaloTextBox.Text, jelszoTextBox.Text);
            }
            if (sikeres)
            {
                log.Info("Belépett: " + felhasznaloTextBox.Text);
                Globalis.Felhasznalo = felhasznalo;
                // Setting DialogResult on the modal dialog closes it and returns OK to the
                // ShowDialog caller.
                DialogResult = DialogResult.OK;
                return;
            }
            log.Warn("Sikertelen belépés: " + felhasznaloTextBox.Text);
            MsgBox.Hiba("Hibás felhasználónév vagy jelszó!", "Belépés");
            // After a failed try the name is kept and the password is cleared and focused, so only
            // the password has to be retyped.
            jelszoTextBox.Text = "";
            ActiveControl = jelszoTextBox;
        }

        private void megseButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void BelepesForm_MegjelentEvent()
        {
            // Focuses the password box when a name is already filled in, otherwise the name box.
            ActiveControl = felhasznaloTextBox.Text == "" ? felhasznaloTextBox : jelszoTextBox;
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
            this.cimLabel = new Label();
            this.felhasznaloLabel = new Label();
            this.jelszoLabel = new Label();
            this.felhasznaloTextBox = new TextBox();
            this.jelszoTextBox = new TextBox();
            this.OKButton = new Button();
            this.megseButton = new Button();
            ((ISupportInitialize)(this.errorProviderAll)).BeginInit();
            this.SuspendLayout();
            // 
            // cimLabel
            // 
            this.cimLabel.Dock = DockStyle.Top;
            this.cimLabel.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
            this.cimLabel.Location = new Point(0, 0);
            this.cimLabel.Name = "cimLabel";
            this.cimLabel.Size = new Size(395, 35);
            this.cimLabel.TabIndex = 0;
            this.cimLabel.Text = "Belépés";
            this.cimLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // felhasznaloLabel
            // 
            this.felhasznaloLabel.AutoSize = true;
            this.felhasznaloLabel.Location = new Point(40, 48);
            this.felhasznaloLabel.Name = "felhasznaloLabel";
            this.felhasznaloLabel.TabIndex = 5;
            this.felhasznaloLabel.Text = "Felhasználónév:";
            // 
            // felhasznaloTextBox
            // 
            this.felhasznaloTextBox.Location = new Point(197, 45);
            this.felhasznaloTextBox.Name = "felhasznaloTextBox";
            this.felhasznaloTextBox.Size = new Size(157, 23);
            this.felhasznaloTextBox.TabIndex = 1;
            // 
            // jelszoLabel
            // 
            this.jelszoLabel.AutoSize = true;
            this.jelszoLabel.Location = new Point(40, 80);
            this.jelszoLabel.Name = "jelszoLabel";
            this.jelszoLabel.TabIndex = 6;
            this.jelszoLabel.Text = "Jelszó:";
            // 
            // jelszoTextBox
            // 
            this.jelszoTextBox.Location = new Point(197, 77);
            this.jelszoTextBox.Name = "jelszoTextBox";
            this.jelszoTextBox.PasswordChar = '*';
            this.jelszoTextBox.Size = new Size(157, 23);
            this.jelszoTextBox.TabIndex = 2;
            // 
            // megseButton
            // 
            this.megseButton.Location = new Point(20, 120);
            this.megseButton.Name = "megseButton";
            this.megseButton.Size = new Size(136, 25);
            this.megseButton.TabIndex = 4;
            this.megseButton.Text = "Mégse (Esc)";
            this.megseButton.Click += new EventHandler(this.megseButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Location = new Point(197, 120);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(157, 25);
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK (Enter)";
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // BelepesForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(395, 165);
            this.Controls.Add(this.megseButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.jelszoTextBox);
            this.Controls.Add(this.jelszoLabel);
            this.Controls.Add(this.felhasznaloTextBox);
            this.Controls.Add(this.felhasznaloLabel);
            this.Controls.Add(this.cimLabel);
            this.Megjelenites = OsForm.MegjelenitesiMod.Kozepen;
            this.Name = "BelepesForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "DRANOVIA - Belépés";
            this.MegjelentEvent += new OsForm.MegjelentEventHandler(this.BelepesForm_MegjelentEvent);
            ((ISupportInitialize)(this.errorProviderAll)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
