/*
 * Requests an activation code from an online WCF service. The form sends a registration code built
 * from the given company name and tax number, along with the typed account number and the OS
 * version, user and machine names. Success sets DialogResult to OK and ValaszKod; failure shows
 * the service's message. KodUjrakeres repeats the request without UI for the owner stored in
 * Globalis.Tulajdonos.
 */
using DRANOVIA.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DRANOVIA
{
    public class OnlineKodigenylesForm : OsForm
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Endpoint shared by the form's request and KodUjrakeres.
        /// </summary>
        private const string SzervizUrl = "http://activation.example/ServiceFS.svc";
        /// <summary>
        /// Set only when the service reports success; otherwise it stays null.
        /// </summary>
        public string ValaszKod { get; private set; }

        string Cegnev = null;
        string Adoszam = null;

        private IContainer components = null;
        private Label label1;
        private TextBox ugyfelkodTextBox;
        private Label labelFH3;
        private Button OKButton;
        private Label label14;

        public OnlineKodigenylesForm(string cegnev, string adoszam)
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            EnterGomb = OKButton;
            Cegnev = cegnev;
            Adoszam = adoszam;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            // Lets the wait cursor paint before the blocking service call.
            Application.DoEvents();
            try
            {
                string hibauzenet = "";
                string regiszterkod = Globalis.Tulajdonos.RegisztraciosKod(Cegnev, Adoszam, true, true, true, true, ref hibauzenet);

                ServiceFSClient serviceFSAdatok = new ServiceFSClient("BasicHttpBinding_IServiceFS", SzervizUrl);

                bool ok;
                // When ok is false, kod holds the service's error text instead of a code, and it
                // is shown and logged below.
                string kod = serviceFSAdatok.KodKeres(out ok, regiszterkod, ugyfelkodTextBox.Text, Environment.OSVersion.ToString(), Environment.UserName, Environment.MachineName);
                if (ok)
                {
                    DialogResult = DialogResult.OK;
                    ValaszKod = kod;
                }
                else
                {
                    DialogResult = DialogResult.Abort;
                    MsgBox.Hiba(kod, "Hiba!");
                    log.Error("Sikertelen on-line aktiváló kód keres:" + kod);
                }
            }
            catch
            {
                // No DialogResult is set on this path, so the caller receives neither OK nor
                // Abort.
                MsgBox.Hiba("Sikertelen on-line aktiválás!", "Hiba!");
                log.Error("Sikertelen on-line aktiváló kód keres.");
            }
            // Runs on every path, so the cursor is restored and the form closes even after an
            // exception.
            Cursor = Cursors.Default;
            Close();
        }

        /// <summary>
        /// Sikeres is true only when the service reports success. The return value is the code, the
        /// service's error text, or "Hiba:" followed by the inner exception's message (just "Hiba:"
        /// when there is none).
        /// </summary>
        public static string KodUjrakeres(out bool Sikeres)
        {
            Sikeres = false;
            try
            {
                string hibauzenet = "";
                string regiszterkod = Globalis.Tulajdonos.RegisztraciosKod(Globalis.Tulajdonos.Nev, Globalis.Tulajdonos.Adoszam, true, true, true, true, ref hibauzenet);
                ServiceFSClient serviceFSAdatok = new ServiceFSClient("BasicHttpBinding_IServiceFS", SzervizUrl);
                bool ok;
                string kod = serviceFSAdatok.KodUjrakeres(out ok, regiszterkod, Environment.OSVersion.ToString(), Environment.UserName, Environment.MachineName);
                if (ok)
                {
                    Sikeres = true;
                }
                else
                {
                    Sikeres = false;
                    log.Error("Sikertelen on-line aktiváló kód keres:" + kod);
                }
                return kod;
            }
            catch (Exception exc)
            {
                log.Error("Sikertelen on-line aktiváló kód keres.", exc);
                return "Hiba:" + (exc.InnerException != null ? exc.InnerException.Message : "");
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

        /// <summary>
        /// Designer layout; label14's colour is bound to the InfoTextColor setting, and its text
        /// comes from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OnlineKodigenylesForm));
            this.label1 = new Label();
            this.ugyfelkodTextBox = new TextBox();
            this.labelFH3 = new Label();
            this.OKButton = new Button();
            this.label14 = new Label();
            ((ISupportInitialize)(this.errorProviderAll)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(38, 51);
            this.label1.Name = "label1";
            this.label1.Size = new Size(102, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Számlaszám*:";
            // 
            // ugyfelkodTextBox
            // 
            this.ugyfelkodTextBox.Location = new Point(146, 48);
            this.ugyfelkodTextBox.MaxLength = 15;
            this.ugyfelkodTextBox.Name = "ugyfelkodTextBox";
            this.ugyfelkodTextBox.Size = new Size(159, 23);
            this.ugyfelkodTextBox.TabIndex = 0;
            // 
            // labelFH3
            // 
            this.labelFH3.BackColor = Color.Transparent;
            this.labelFH3.Dock = DockStyle.Top;
            this.labelFH3.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
            this.labelFH3.Location = new Point(0, 0);
            this.labelFH3.Name = "labelFH3";
            this.labelFH3.Size = new Size(420, 35);
            this.labelFH3.TabIndex = 3;
            this.labelFH3.Text = "Online aktiváló kód igénylése";
            this.labelFH3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // OKButton
            // 
            this.OKButton.BackColor = Color.Transparent;
            this.OKButton.Location = new Point(146, 235);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(116, 25);
            this.OKButton.TabIndex = 2;
            this.OKButton.TabStop = false;
            this.OKButton.Text = "Elindít (Enter)";
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // label14
            // 
            this.label14.BackColor = Color.Transparent;
            this.label14.DataBindings.Add(new Binding("ForeColor", Settings.Default, "InfoTextColor", true, DataSourceUpdateMode.OnPropertyChanged));
            this.label14.Font = new Font("Verdana", 9.75F, FontStyle.Italic);
            this.label14.ForeColor = Settings.Default.InfoTextColor;
            this.label14.Location = new Point(12, 74);
            this.label14.Name = "label14";
            this.label14.Size = new Size(396, 157);
            this.label14.TabIndex = 63;
            this.label14.Text = resources.GetString("label14.Text");
            // 
            // OnlineKodigenylesForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BorderColor = Color.Black;
            this.BorderWidth = 4;
            this.ClientSize = new Size(420, 273);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.labelFH3);
            this.Controls.Add(this.ugyfelkodTextBox);
            this.Controls.Add(this.label1);
            this.Megjelenites = OsForm.MegjelenitesiMod.Fentrol;
            this.Name = "OnlineKodigenylesForm";
            this.Text = "OnlineKodigenylesForm";
            ((ISupportInitialize)(this.errorProviderAll)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
