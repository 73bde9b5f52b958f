/*
 * Activates NAV M2M access for the logged-in user. The three fields are checked first, then a
 * separate dialog collects the password and NAVM2MManager.Activation runs. On success the
 * credentials are saved for Globalis.Felhasznalo's object and the form closes. On failure the
 * returned error is shown and the form stays open for another attempt.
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
    /// A belépett felhasználó NAV M2M aktiválása: felhasználónév, nonce és az aláírókulcs első része,
    /// a jelszót a NAVM2MJelszoForm kéri be. Siker esetén a hozzáférés titkosítva a felhasználóhoz kerül.
    /// </summary>
    public class NAVM2MAktivalasForm : OsForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IContainer components = null;
        private Label cimLabel;
        private Label felhasznaloLabel;
        private Label nonceLabel;
        private Label kulcsLabel;
        private TextBox felhasznaloTextBox;
        private TextBox nonceTextBox;
        private TextBox kulcsTextBox;
        private Button OKButton;
        private Button bezarButton;

        public NAVM2MAktivalasForm()
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            EscGomb = bezarButton;
            // Only Ctrl+Enter is bound to OK here; no Enter key is set, unlike in the login
            // dialog.
            CtrlEnterGomb = OKButton;
            AltalanosEventekBeallitasa(this);
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            // All three fields must be non-empty before the password dialog is opened.
            if (felhasznaloTextBox.Text == "" || nonceTextBox.Text == "" || kulcsTextBox.Text == "")
            {
                MsgBox.Figyelmeztetes("A felhasználónév, a nonce és az aláírókulcs első része kötelező!", "NAV M2M aktiválás");
                return;
            }
            string jelszo;
            using (NAVM2MJelszoForm jelszoForm = new NAVM2MJelszoForm())
            {
                PopupFormBeallitas(jelszoForm, MegjelenitesiMod.Jobbrol, true, true);
                jelszo = jelszoForm.Jelszo;
            }
            // A null Jelszo ends the attempt without calling the service.
            if (jelszo == null)
            {
                return;
            }
            // The first key part is read once and used both for the activation and for the stored
            // key.
            string kulcs1 = kulcsTextBox.Text;
            NAVM2MStatusz status = new NAVM2MManager().Activation(felhasznaloTextBox.Text, jelszo, nonceTextBox.Text, kulcs1);
            if (status.result)
            {
                // The stored signature key is the typed first part followed by the second part
                // from the response; for example "AB" + "CD" gives "ABCD".
                NAVM2MCredentials.M2MKreditekMentes(Globalis.Felhasznalo.felhasznaloObjektum, felhasznaloTextBox.Text, kulcs1 + status.signatureKey2Part, jelszo);
                log.Info("NAV M2M aktiválás sikeres: " + felhasznaloTextBox.Text);
                MsgBox.Info("A NAV M2M aktiválás sikerült, a hozzáférés tárolva.", "NAV M2M aktiválás");
                Close();
            }
            else
            {
                // On failure the fields keep their values, so the user can correct them and try
                // again.
                MsgBox.Hiba(status.errorMessage, "NAV M2M aktiválás");
            }
        }

        private void bezarButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void NAVM2MAktivalasForm_MegjelentEvent()
        {
            ActiveControl = felhasznaloTextBox;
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
            this.nonceLabel = new Label();
            this.kulcsLabel = new Label();
            this.felhasznaloTextBox = new TextBox();
            this.nonceTextBox = new TextBox();
            this.kulcsTextBox = new TextBox();
            this.OKButton = new Button();
            this.bezarButton = new Button();
            ((ISupportInitialize)(this.errorProviderAll)).BeginInit();
            this.SuspendLayout();
            // 
            // cimLabel
            // 
            this.cimLabel.Dock = DockStyle.Top;
            this.cimLabel.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
            this.cimLabel.Location = new Point(0, 0);
            this.cimLabel.Name = "cimLabel";
            this.cimLabel.Size = new Size(455, 35);
            this.cimLabel.TabIndex = 0;
            this.cimLabel.Text = "NAV M2M aktiválás";
            this.cimLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // felhasznaloLabel
            // 
            this.felhasznaloLabel.AutoSize = true;
            this.felhasznaloLabel.Location = new Point(20, 48);
            this.felhasznaloLabel.Name = "felhasznaloLabel";
            this.felhasznaloLabel.TabIndex = 6;
            this.felhasznaloLabel.Text = "Felhasználónév:";
            // 
            // felhasznaloTextBox
            // 
            this.felhasznaloTextBox.Location = new Point(230, 45);
            this.felhasznaloTextBox.Name = "felhasznaloTextBox";
            this.felhasznaloTextBox.Size = new Size(200, 23);
            this.felhasznaloTextBox.TabIndex = 1;
            // 
            // nonceLabel
            // 
            this.nonceLabel.AutoSize = true;
            this.nonceLabel.Location = new Point(20, 80);
            this.nonceLabel.Name = "nonceLabel";
            this.nonceLabel.TabIndex = 7;
            this.nonceLabel.Text = "Nonce:";
            // 
            // nonceTextBox
            // 
            this.nonceTextBox.Location = new Point(230, 77);
            this.nonceTextBox.Name = "nonceTextBox";
            this.nonceTextBox.Size = new Size(200, 23);
            this.nonceTextBox.TabIndex = 2;
            // 
            // kulcsLabel
            // 
            this.kulcsLabel.AutoSize = true;
            this.kulcsLabel.Location = new Point(20, 112);
            this.kulcsLabel.Name = "kulcsLabel";
            this.kulcsLabel.TabIndex = 8;
            this.kulcsLabel.Text = "Aláírókulcs első része:";
            // 
            // kulcsTextBox
            // 
            this.kulcsTextBox.Location = new Point(230, 109);
            this.kulcsTextBox.Name = "kulcsTextBox";
            this.kulcsTextBox.Size = new Size(200, 23);
            this.kulcsTextBox.TabIndex = 3;
            // 
            // bezarButton
            // 
            this.bezarButton.Location = new Point(20, 152);
            this.bezarButton.Name = "bezarButton";
            this.bezarButton.Size = new Size(160, 25);
            this.bezarButton.TabIndex = 5;
            this.bezarButton.Text = "Mégse (Esc)";
            this.bezarButton.Click += new EventHandler(this.bezarButton_Click);
            // 
            // OKButton
            // 
            this.OKButton.Location = new Point(230, 152);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(200, 25);
            this.OKButton.TabIndex = 4;
            this.OKButton.Text = "Aktiválás (Ctrl-Enter)";
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // NAVM2MAktivalasForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(455, 195);
            this.Controls.Add(this.bezarButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.kulcsTextBox);
            this.Controls.Add(this.kulcsLabel);
            this.Controls.Add(this.nonceTextBox);
            this.Controls.Add(this.nonceLabel);
            this.Controls.Add(this.felhasznaloTextBox);
            this.Controls.Add(this.felhasznaloLabel);
            this.Controls.Add(this.cimLabel);
            this.Megjelenites = OsForm.MegjelenitesiMod.Kozepen;
            this.Name = "NAVM2MAktivalasForm";
            this.Text = "NAV M2M aktiválás";
            this.MegjelentEvent += new OsForm.MegjelentEventHandler(this.NAVM2MAktivalasForm_MegjelentEvent);
            ((ISupportInitialize)(this.errorProviderAll)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
