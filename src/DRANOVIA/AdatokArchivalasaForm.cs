/*
 * Lets the user load a backup archive, see the companies in it and restore the ticked ones through
 * Visszatoltes. Browsing picks a .zip and reads it at once. Reading opens a Visszatoltes on the
 * file and fills vallalatok and the list box in the same order, so a list index selects its
 * VallalatElem. VisszatoltesLezarasa disposes the open backup and empties both lists before each
 * read, after a failed read, after every restore and when the form is disposed. An empty message
 * string from Visszatoltes means success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using log4net;

namespace DRANOVIA
{
    /// <summary>
    /// Restores chosen companies from a backup (.zip holding one .sdf database) through Visszatoltes.
    /// </summary>
    public class AdatokArchivalasaForm : OsForm
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// A company found in the backup; vanJoga is false when the user may not restore it.
        /// </summary>
        public class VallalatElem
        {
            public VALLAL vallalat;
            public bool vanJoga;
        }

        private Visszatoltes visszatoltes;
        private List<VallalatElem> vallalatok = new List<VallalatElem>();

        private IContainer components = null;
        private Label labelFH1;
        private Label label1;
        private TextBox fileTextBox;
        private Button tallozButton;
        private Button beolvasButton;
        private Label label2;
        private CheckedListBox vallalatListBox;
        private Button visszatoltButton;
        private Button bezarButton;
        private OpenFileDialog openFileDialog;

        public AdatokArchivalasaForm()
        {
            InitializeComponent();
            // Esc and Ctrl-Enter are tied here to the close and restore buttons, as their captions
            // say.
            BillentyukezelesOsFormon = true;
            EscGomb = bezarButton;
            CtrlEnterGomb = visszatoltButton;
            AltalanosEventekBeallitasa(this);
        }

        private void tallozButton_Click(object sender, EventArgs e)
        {
            if (openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                fileTextBox.Text = openFileDialog.FileName;
                // Reads the chosen file at once instead of waiting for a click on the Beolvas
                // button.
                beolvasButton.PerformClick();
            }
        }

        private void beolvasButton_Click(object sender, EventArgs e)
        {
            // Any earlier backup is closed first, so its temporary file is removed and the list
            // keeps no old entries.
            VisszatoltesLezarasa();
            string uzenet;
            using (new HourGlass())
            {
                visszatoltes = new Visszatoltes(fileTextBox.Text);
                uzenet = visszatoltes.AllomanyOlvas(out vallalatok);
            }
            // A non-empty message means an error; the half-opened backup is closed so that no list
            // entry points at it.
            if (uzenet != "")
            {
                VisszatoltesLezarasa();
                MsgBox.Hiba(uzenet, "Hiba!");
                return;
            }
            foreach (VallalatElem elem in vallalatok)
            {
                vallalatListBox.Items.Add(Segedeszkoz.VAzonMegjelenitFormara(elem.vallalat.VAzon) + " - " + elem.vallalat.VNEV
                    + (elem.vanJoga ? "" : " (nincs joga visszatölteni)"));
            }
        }

        private void vallalatListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // A company the user has no right to stays listed but cannot be ticked.
            if (!vallalatok[e.Index].vanJoga)
            {
                e.NewValue = CheckState.Unchecked;
            }
        }

        private void visszatoltButton_Click(object sender, EventArgs e)
        {
            // Checked indices map to vallalatok by position, which holds because both were filled
            // in one loop.
            List<string> valasztott = vallalatListBox.CheckedIndices.Cast<int>().Select(i => vallalatok[i].vallalat.VAzon).ToList();
            if (visszatoltes == null || valasztott.Count == 0)
            {
                MsgBox.Figyelmeztetes("Olvasson be egy mentést, és jelölje ki a visszatöltendő cégeket!", "Figyelem!");
                return;
            }
            if (MsgBox.Kerdes("A kijelölt cégek jelenlegi adatait a mentés adatai váltják fel. Folytatja?", "Visszatöltés") != MsgBoxDialogResult.Yes)
            {
                return;
            }
            string uzenet;
            using (new HourGlass())
            {
                uzenet = visszatoltes.Visszatolt(valasztott);
            }
            // The backup is closed whether or not the restore worked, so a second restore needs
            // the backup read again.
            VisszatoltesLezarasa();
            if (uzenet == "")
            {
                Program.foForm.InfoSav = "A visszatöltés befejeződött.";
                MsgBox.Info("A kijelölt cégek visszatöltése sikeresen befejeződött!", "Visszatöltés");
            }
            else
            {
                MsgBox.Hiba(uzenet, "Hiba!");
            }
        }

        private void bezarButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Closes the opened backup (its temporary .sdf is deleted) and empties the list.
        /// </summary>
        private void VisszatoltesLezarasa()
        {
            if (visszatoltes != null)
            {
                visszatoltes.Dispose();
                // A finalizer left pending would delete the temporary .sdf again, even one a
                // later read of the same backup has written.
                GC.SuppressFinalize(visszatoltes);
                visszatoltes = null;
            }
            // The data list is emptied together with the list box, so no index can point past the
            // data.
            vallalatok = new List<VallalatElem>();
            vallalatListBox.Items.Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposing the form also releases an open backup.
                VisszatoltesLezarasa();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelFH1 = new Label();
            this.label1 = new Label();
            this.fileTextBox = new TextBox();
            this.tallozButton = new Button();
            this.beolvasButton = new Button();
            this.label2 = new Label();
            this.vallalatListBox = new CheckedListBox();
            this.visszatoltButton = new Button();
            this.bezarButton = new Button();
            this.openFileDialog = new OpenFileDialog();
            ((ISupportInitialize)(this.errorProviderAll)).BeginInit();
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
            this.labelFH1.Text = "Cégek visszatöltése mentésből";
            this.labelFH1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(12, 50);
            this.label1.Name = "label1";
            this.label1.Size = new Size(120, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Mentés (.zip):";
            // 
            // fileTextBox
            // 
            this.fileTextBox.Location = new Point(130, 47);
            this.fileTextBox.Name = "fileTextBox";
            this.fileTextBox.Size = new Size(300, 23);
            this.fileTextBox.TabIndex = 2;
            // 
            // tallozButton
            // 
            this.tallozButton.Location = new Point(436, 46);
            this.tallozButton.Name = "tallozButton";
            this.tallozButton.Size = new Size(30, 25);
            this.tallozButton.TabIndex = 3;
            this.tallozButton.Text = "...";
            this.tallozButton.UseVisualStyleBackColor = false;
            this.tallozButton.Click += new EventHandler(this.tallozButton_Click);
            // 
            // beolvasButton
            // 
            this.beolvasButton.Location = new Point(472, 46);
            this.beolvasButton.Name = "beolvasButton";
            this.beolvasButton.Size = new Size(76, 25);
            this.beolvasButton.TabIndex = 4;
            this.beolvasButton.Text = "Beolvas";
            this.beolvasButton.UseVisualStyleBackColor = false;
            this.beolvasButton.Click += new EventHandler(this.beolvasButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(12, 82);
            this.label2.Name = "label2";
            this.label2.Size = new Size(300, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "A mentésben található cégek (jelölje ki a visszatöltendőket):";
            // 
            // vallalatListBox
            // 
            this.vallalatListBox.CheckOnClick = true;
            this.vallalatListBox.Location = new Point(12, 102);
            this.vallalatListBox.Name = "vallalatListBox";
            this.vallalatListBox.Size = new Size(536, 184);
            this.vallalatListBox.TabIndex = 6;
            this.vallalatListBox.ItemCheck += new ItemCheckEventHandler(this.vallalatListBox_ItemCheck);
            // 
            // visszatoltButton
            // 
            this.visszatoltButton.Location = new Point(352, 296);
            this.visszatoltButton.Name = "visszatoltButton";
            this.visszatoltButton.Size = new Size(196, 25);
            this.visszatoltButton.TabIndex = 7;
            this.visszatoltButton.Text = "Visszatöltés (Ctrl-Enter)";
            this.visszatoltButton.UseVisualStyleBackColor = false;
            this.visszatoltButton.Click += new EventHandler(this.visszatoltButton_Click);
            // 
            // bezarButton
            // 
            this.bezarButton.Location = new Point(12, 296);
            this.bezarButton.Name = "bezarButton";
            this.bezarButton.Size = new Size(136, 25);
            this.bezarButton.TabIndex = 8;
            this.bezarButton.Text = "Bezár (Esc)";
            this.bezarButton.UseVisualStyleBackColor = false;
            this.bezarButton.Click += new EventHandler(this.bezarButton_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Mentés állomány (*.zip)|*.zip";
            this.openFileDialog.Title = "Mentés kiválasztása";
            // 
            // AdatokArchivalasaForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(560, 333);
            this.Controls.Add(this.labelFH1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fileTextBox);
            this.Controls.Add(this.tallozButton);
            this.Controls.Add(this.beolvasButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.vallalatListBox);
            this.Controls.Add(this.visszatoltButton);
            this.Controls.Add(this.bezarButton);
            this.Megjelenites = OsForm.MegjelenitesiMod.Kozepen;
            this.Name = "AdatokArchivalasaForm";
            this.Text = "Visszatöltés";
            ((ISupportInitialize)(this.errorProviderAll)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
