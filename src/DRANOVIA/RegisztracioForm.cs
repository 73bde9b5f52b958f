/*
 * Licence registration window built on OsForm. The company name and tax number feed the
 * registration code request. An activation code obtained online, re-requested, or typed in is
 * saved under the licence number chosen in the numeric box, then checked. Every save path goes
 * through KodMentese, which ends by refreshing the status label and the licence list. Frissit
 * matches all licence files against the valid ones, showing company data or an invalid-code
 * marker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace DRANOVIA
{
    /// <summary>
    /// Licence registration: registration code, online code request and re-request, saving a
    /// received code, and the licences found with deletion.
    /// </summary>
    public class RegisztracioForm : OsForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private IContainer components = null;
        private Label labelFH1;
        private Label allapotLabel;
        private Label label1;
        private TextBox cegnevTextBox;
        private Label label2;
        private TextBox adoszamTextBox;
        private Button regkodButton;
        private TextBox regkodTextBox;
        private Button onlineButton;
        private Button ujrakeresButton;
        private Label label3;
        private TextBox kodTextBox;
        private Label label4;
        private NumericUpDown sorszamNumericUpDown;
        private Button kodMentesButton;
        private ListView licencListView;
        private ColumnHeader sorszamColumn;
        private ColumnHeader cegnevColumn;
        private ColumnHeader adoszamColumn;
        private Button torlesButton;
        private Button bezarButton;

        public RegisztracioForm()
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            EscGomb = bezarButton;
            AltalanosEventekBeallitasa(this);
            // In demo mode the name and tax number fields start empty for the user to fill in.
            if (!Globalis.Tulajdonos.Demo)
            {
                cegnevTextBox.Text = Globalis.Tulajdonos.Nev;
                adoszamTextBox.Text = Globalis.Tulajdonos.Adoszam;
            }
            // The numeric box accepts only 1 to 9; a stored licence number outside that range
            // makes NumericUpDown throw ArgumentOutOfRangeException here.
            sorszamNumericUpDown.Value = Globalis.LicenszSorszam;
            Frissit();
        }

        /// <summary>
        /// Shows the owner state and lists every licence file; a file that is not valid on this
        /// machine is listed without a name.
        /// </summary>
        private void Frissit()
        {
            allapotLabel.Text = "Jelenlegi állapot: " + (Globalis.Tulajdonos.Demo ? "DEMO (nem regisztrált)" : Globalis.Tulajdonos.Nev + " (" + Globalis.Tulajdonos.Adoszam + ")");
            var ervenyesek = Globalis.Tulajdonos.Licenszek(true);
            licencListView.Items.Clear();
            // Rows are sorted by licence number. Each row takes its name and tax number from the
            // valid entry with the same Sorszam.
            foreach (var licensz in Globalis.Tulajdonos.Licenszek(false).OrderBy(l => l.Sorszam))
            {
                // When no valid entry has this Sorszam, FirstOrDefault returns the default value.
                // The ?? fallbacks then fill the row with the invalid-code text and an empty tax
                // number.
                var ervenyes = ervenyesek.FirstOrDefault(l => l.Sorszam == licensz.Sorszam);
                ListViewItem sor = new ListViewItem(licensz.Sorszam.ToString());
                sor.SubItems.Add(ervenyes.Cegnev ?? "(érvénytelen kód)");
                sor.SubItems.Add(ervenyes.Adoszam ?? "");
                // Tag keeps the licence number as an int, so torlesButton_Click can read it back
                // without parsing the row text.
                sor.Tag = licensz.Sorszam;
                licencListView.Items.Add(sor);
            }
        }

        private void regkodButton_Click(object sender, EventArgs e)
        {
            string hwid = "";
            // RegisztraciosKod shows its own message when no code can be made.
            regkodTextBox.Text = Globalis.Tulajdonos.RegisztraciosKod(cegnevTextBox.Text, adoszamTextBox.Text, true, true, true, true, ref hwid);
        }

        private void onlineButton_Click(object sender, EventArgs e)
        {
            // With modalis set to true, PopupFormBeallitas blocks until the popup closes. The
            // using block disposes the popup only after its DialogResult and ValaszKod have been
            // read.
            using (OnlineKodigenylesForm form = new OnlineKodigenylesForm(cegnevTextBox.Text, adoszamTextBox.Text))
            {
                PopupFormBeallitas(form, OsForm.MegjelenitesiMod.Fentrol, true, true);
                if (form.DialogResult == DialogResult.OK)
                {
                    KodMentese(form.ValaszKod);
                }
            }
        }

        private void ujrakeresButton_Click(object sender, EventArgs e)
        {
            bool sikeres;
            string kod;
            // The hourglass covers only the re-request call, not the message box or the save that
            // follow.
            using (new HourGlass())
            {
                kod = OnlineKodigenylesForm.KodUjrakeres(out sikeres);
            }
            if (sikeres)
            {
                KodMentese(kod);
            }
            else
            {
                MsgBox.Hiba("Sikertelen on-line kód újraigénylés! " + kod, "Hiba!");
            }
        }

        private void kodMentesButton_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty, and the trimmed code is what gets saved.
            if (kodTextBox.Text.Trim() == "")
            {
                MsgBox.Figyelmeztetes("Írja be a kapott aktiváló kódot!", "Figyelem!");
                return;
            }
            KodMentese(kodTextBox.Text.Trim());
        }

        /// <summary>
        /// Saves the code as the chosen licence file and checks it; Authorizal shows its own
        /// message when the code is not valid, and the program stays DEMO.
        /// </summary>
        private void KodMentese(string kod)
        {
            // The licence number is read at save time, so a code from the online dialog goes to
            // whatever number the box shows at that moment.
            int sorszam = (int)sorszamNumericUpDown.Value;
            if (Globalis.Tulajdonos.RegisztraciosFileMentese(kod, sorszam))
            {
                log.Info("Regisztrációs kód mentve, licenc: " + sorszam);
                // Globalis.LicenszSorszam changes only when the code both saves and authorizes.
                // The list refreshes either way, so a saved but rejected code appears as an
                // invalid entry.
                if (Globalis.Tulajdonos.Authorizal(sorszam))
                {
                    Globalis.LicenszSorszam = sorszam;
                    MsgBox.Info("A regisztráció sikeres: " + Globalis.Tulajdonos.Nev, "Regisztráció");
                }
            }
            Frissit();
        }

        private void torlesButton_Click(object sender, EventArgs e)
        {
            if (licencListView.SelectedItems.Count == 0)
            {
                return;
            }
            // MultiSelect is off, so at most one row is selected, and its Tag holds the number set
            // in Frissit.
            int sorszam = (int)licencListView.SelectedItems[0].Tag;
            // The second button is the default, so pressing Enter at the question does not delete.
            if (MsgBox.Kerdes("Törli a(z) " + sorszam + ". licencet?", "Licenc törlése", MessageBoxDefaultButton.Button2) == MsgBoxDialogResult.Yes)
            {
                Globalis.Tulajdonos.LicenszTorles(sorszam);
                Frissit();
            }
        }

        private void bezarButton_Click(object sender, EventArgs e)
        {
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
            this.labelFH1 = new Label();
            this.allapotLabel = new Label();
            this.label1 = new Label();
            this.cegnevTextBox = new TextBox();
            this.label2 = new Label();
            this.adoszamTextBox = new TextBox();
            this.regkodButton = new Button();
            this.regkodTextBox = new TextBox();
            this.onlineButton = new Button();
            this.ujrakeresButton = new Button();
            this.label3 = new Label();
            this.kodTextBox = new TextBox();
            this.label4 = new Label();
            this.sorszamNumericUpDown = new NumericUpDown();
            this.kodMentesButton = new Button();
            this.licencListView = new ListView();
            this.sorszamColumn = new ColumnHeader();
            this.cegnevColumn = new ColumnHeader();
            this.adoszamColumn = new ColumnHeader();
            this.torlesButton = new Button();
            this.bezarButton = new Button();
            ((ISupportInitialize)(this.errorProviderAll)).BeginInit();
            ((ISupportInitialize)(this.sorszamNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFH1
            // 
            this.labelFH1.BackColor = Color.Transparent;
            this.labelFH1.Dock = DockStyle.Top;
            this.labelFH1.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
            this.labelFH1.Location = new Point(0, 0);
            this.labelFH1.Name = "labelFH1";
            this.labelFH1.Size = new Size(560, 35);
            this.labelFH1.TabIndex = 0;
            this.labelFH1.Text = "Regisztráció";
            this.labelFH1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // allapotLabel
            // 
            this.allapotLabel.BackColor = Color.Transparent;
            this.allapotLabel.Location = new Point(12, 38);
            this.allapotLabel.Name = "allapotLabel";
            this.allapotLabel.Size = new Size(536, 18);
            this.allapotLabel.TabIndex = 1;
            this.allapotLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(12, 67);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Cégnév:";
            // 
            // cegnevTextBox
            // 
            this.cegnevTextBox.Location = new Point(130, 64);
            this.cegnevTextBox.MaxLength = 40;
            this.cegnevTextBox.Name = "cegnevTextBox";
            this.cegnevTextBox.Size = new Size(418, 23);
            this.cegnevTextBox.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(12, 96);
            this.label2.Name = "label2";
            this.label2.Size = new Size(70, 16);
            this.label2.TabIndex = 4;
            this.label2.Text = "Adószám:";
            // 
            // adoszamTextBox
            // 
            this.adoszamTextBox.Location = new Point(130, 93);
            this.adoszamTextBox.MaxLength = 15;
            this.adoszamTextBox.Name = "adoszamTextBox";
            this.adoszamTextBox.Size = new Size(160, 23);
            this.adoszamTextBox.TabIndex = 5;
            // 
            // regkodButton
            // 
            this.regkodButton.Location = new Point(12, 124);
            this.regkodButton.Name = "regkodButton";
            this.regkodButton.Size = new Size(176, 25);
            this.regkodButton.TabIndex = 6;
            this.regkodButton.Text = "Regisztrációs kód";
            this.regkodButton.UseVisualStyleBackColor = false;
            this.regkodButton.Click += new EventHandler(this.regkodButton_Click);
            // 
            // onlineButton
            // 
            this.onlineButton.Location = new Point(192, 124);
            this.onlineButton.Name = "onlineButton";
            this.onlineButton.Size = new Size(176, 25);
            this.onlineButton.TabIndex = 7;
            this.onlineButton.Text = "On-line igénylés";
            this.onlineButton.UseVisualStyleBackColor = false;
            this.onlineButton.Click += new EventHandler(this.onlineButton_Click);
            // 
            // ujrakeresButton
            // 
            this.ujrakeresButton.Location = new Point(372, 124);
            this.ujrakeresButton.Name = "ujrakeresButton";
            this.ujrakeresButton.Size = new Size(176, 25);
            this.ujrakeresButton.TabIndex = 8;
            this.ujrakeresButton.Text = "On-line újraigénylés";
            this.ujrakeresButton.UseVisualStyleBackColor = false;
            this.ujrakeresButton.Click += new EventHandler(this.ujrakeresButton_Click);
            // 
            // regkodTextBox
            // 
            this.regkodTextBox.Location = new Point(12, 155);
            this.regkodTextBox.Multiline = true;
            this.regkodTextBox.Name = "regkodTextBox";
            this.regkodTextBox.ReadOnly = true;
            this.regkodTextBox.Size = new Size(536, 48);
            this.regkodTextBox.TabIndex = 9;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Location = new Point(12, 212);
            this.label3.Name = "label3";
            this.label3.Size = new Size(110, 16);
            this.label3.TabIndex = 10;
            this.label3.Text = "Aktiváló kód:";
            // 
            // kodTextBox
            // 
            this.kodTextBox.Location = new Point(12, 231);
            this.kodTextBox.Multiline = true;
            this.kodTextBox.Name = "kodTextBox";
            this.kodTextBox.Size = new Size(536, 48);
            this.kodTextBox.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(12, 289);
            this.label4.Name = "label4";
            this.label4.Size = new Size(110, 16);
            this.label4.TabIndex = 12;
            this.label4.Text = "Licenc sorszáma:";
            // 
            // sorszamNumericUpDown
            // 
            this.sorszamNumericUpDown.Location = new Point(160, 286);
            this.sorszamNumericUpDown.Maximum = new decimal(new int[] { 9, 0, 0, 0 });
            this.sorszamNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.sorszamNumericUpDown.Name = "sorszamNumericUpDown";
            this.sorszamNumericUpDown.Size = new Size(50, 23);
            this.sorszamNumericUpDown.TabIndex = 13;
            this.sorszamNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // kodMentesButton
            // 
            this.kodMentesButton.Location = new Point(372, 285);
            this.kodMentesButton.Name = "kodMentesButton";
            this.kodMentesButton.Size = new Size(176, 25);
            this.kodMentesButton.TabIndex = 14;
            this.kodMentesButton.Text = "Kód mentése";
            this.kodMentesButton.UseVisualStyleBackColor = false;
            this.kodMentesButton.Click += new EventHandler(this.kodMentesButton_Click);
            // 
            // licencListView
            // 
            this.licencListView.Columns.AddRange(new ColumnHeader[] { this.sorszamColumn, this.cegnevColumn, this.adoszamColumn });
            this.licencListView.FullRowSelect = true;
            this.licencListView.HideSelection = false;
            this.licencListView.Location = new Point(12, 320);
            this.licencListView.MultiSelect = false;
            this.licencListView.Name = "licencListView";
            this.licencListView.Size = new Size(536, 110);
            this.licencListView.TabIndex = 15;
            this.licencListView.View = View.Details;
            // 
            // sorszamColumn
            // 
            this.sorszamColumn.Text = "Licenc";
            this.sorszamColumn.Width = 70;
            // 
            // cegnevColumn
            // 
            this.cegnevColumn.Text = "Cégnév";
            this.cegnevColumn.Width = 300;
            // 
            // adoszamColumn
            // 
            this.adoszamColumn.Text = "Adószám";
            this.adoszamColumn.Width = 140;
            // 
            // torlesButton
            // 
            this.torlesButton.Location = new Point(372, 438);
            this.torlesButton.Name = "torlesButton";
            this.torlesButton.Size = new Size(176, 25);
            this.torlesButton.TabIndex = 16;
            this.torlesButton.Text = "Licenc törlése";
            this.torlesButton.UseVisualStyleBackColor = false;
            this.torlesButton.Click += new EventHandler(this.torlesButton_Click);
            // 
            // bezarButton
            // 
            this.bezarButton.Location = new Point(12, 438);
            this.bezarButton.Name = "bezarButton";
            this.bezarButton.Size = new Size(136, 25);
            this.bezarButton.TabIndex = 17;
            this.bezarButton.Text = "Bezár (Esc)";
            this.bezarButton.UseVisualStyleBackColor = false;
            this.bezarButton.Click += new EventHandler(this.bezarButton_Click);
            // 
            // RegisztracioForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(560, 475);
            this.Controls.Add(this.labelFH1);
            this.Controls.Add(this.allapotLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cegnevTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.adoszamTextBox);
            this.Controls.Add(this.regkodButton);
            this.Controls.Add(this.onlineButton);
            this.Controls.Add(this.ujrakeresButton);
            this.Controls.Add(this.regkodTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.kodTextBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.sorszamNumericUpDown);
            this.Controls.Add(this.kodMentesButton);
            this.Controls.Add(this.licencListView);
            this.Controls.Add(this.torlesButton);
            this.Controls.Add(this.bezarButton);
            this.Megjelenites = OsForm.MegjelenitesiMod.Kozepen;
            this.Name = "RegisztracioForm";
            this.Text = "Regisztráció";
            ((ISupportInitialize)(this.errorProviderAll)).EndInit();
            ((ISupportInitialize)(this.sorszamNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
