/*
 * Dialog that asks for the NAV M2M password. OK copies the text box into Jelszo and then closes
 * through the cancel button's handler, so BezarEvent fires on both OK and cancel. Esc is mapped to
 * cancel, and Enter and Ctrl-Enter are mapped to OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DRANOVIA
{
    public class NAVM2MJelszoForm : OsForm
    {
        public delegate void BezarEventHandler();
        public event BezarEventHandler BezarEvent;

        /// <summary>
        /// Stays null when the dialog is cancelled, which is how a BezarEvent listener can tell
        /// cancel from OK.
        /// </summary>
        public string Jelszo { get; private set; }

        private IContainer components = null;
        private Label labelFH56;
        private Button bezarButton;
        private Button OKButton;
        private TextBox FelhasznaloJelszoTextBox;
        private Label label1;

        public NAVM2MJelszoForm()
        {
            InitializeComponent();
            BillentyukezelesOsFormon = true;
            EscGomb = bezarButton;
            CtrlEnterGomb = OKButton;
            EnterGomb = OKButton;
            AltalanosEventekBeallitasa(this);
        }

        private void bezarButton_Click(object sender, EventArgs e)
        {
            BezarEvent?.Invoke();
            Close();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            Jelszo = FelhasznaloJelszoTextBox.Text;
            // PerformClick routes through bezarButton_Click, so BezarEvent is raised and the form
            // closes only after Jelszo has been set.
            bezarButton.PerformClick();
        }

        private void FelhasznaloJelszoTextBox_Enter(object sender, EventArgs e)
        {
            toolTip.Show("Az API-Key második része.", FelhasznaloJelszoTextBox, 0, FelhasznaloJelszoTextBox.Height);
        }

        /// <summary>
        /// Runs when the base form raises MegjelentEvent, putting the caret in the password box as
        /// soon as the form appears.
        /// </summary>
        private void NAVM2MJelszoForm_MegjelentEvent()
        {
            ActiveControl = FelhasznaloJelszoTextBox;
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
        /// Designer layout; the password box holds at most 10 characters and masks them with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFH56 = new Label();
            this.bezarButton = new Button();
            this.FelhasznaloJelszoTextBox = new TextBox();
            this.label1 = new Label();
            this.OKButton = new Button();
            ((ISupportInitialize)(this.errorProviderAll)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFH56
            // 
            this.labelFH56.BackColor = Color.Transparent;
            this.labelFH56.Dock = DockStyle.Top;
            this.labelFH56.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, (byte)238);
            this.labelFH56.Location = new Point(0, 0);
            this.labelFH56.Name = "labelFH56";
            this.labelFH56.Size = new Size(395, 35);
            this.labelFH56.TabIndex = 0;
            this.labelFH56.Text = "NAV M2M jelszó";
            this.labelFH56.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // bezarButton
            // 
            this.bezarButton.BackColor = Color.Transparent;
            this.bezarButton.Location = new Point(20, 92);
            this.bezarButton.Name = "bezarButton";
            this.bezarButton.Size = new Size(136, 25);
            this.bezarButton.TabIndex = 6;
            this.bezarButton.Text = "Mégse (Esc)";
            this.bezarButton.UseVisualStyleBackColor = false;
            this.bezarButton.Click += new EventHandler(this.bezarButton_Click);
            // 
            // FelhasznaloJelszoTextBox
            // 
            this.FelhasznaloJelszoTextBox.Location = new Point(197, 43);
            this.FelhasznaloJelszoTextBox.MaxLength = 10;
            this.FelhasznaloJelszoTextBox.Name = "FelhasznaloJelszoTextBox";
            this.FelhasznaloJelszoTextBox.PasswordChar = '*';
            this.FelhasznaloJelszoTextBox.Size = new Size(157, 23);
            this.FelhasznaloJelszoTextBox.TabIndex = 2;
            this.FelhasznaloJelszoTextBox.Enter += new EventHandler(this.FelhasznaloJelszoTextBox_Enter);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(53, 46);
            this.label1.Name = "label1";
            this.label1.Size = new Size(131, 16);
            this.label1.TabIndex = 7;
            this.label1.Text = "Felhasználó jelszó:";
            // 
            // OKButton
            // 
            this.OKButton.BackColor = Color.Transparent;
            this.OKButton.Location = new Point(197, 92);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new Size(157, 25);
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK (Ctrl-Enter)";
            this.toolTip.SetToolTip(this.OKButton, "asfasfasfaa");
            this.OKButton.UseVisualStyleBackColor = false;
            this.OKButton.Click += new EventHandler(this.OKButton_Click);
            // 
            // NAVM2MJelszoForm
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(395, 139);
            this.Controls.Add(this.bezarButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.labelFH56);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.FelhasznaloJelszoTextBox);
            this.Megjelenites = OsForm.MegjelenitesiMod.Jobbrol;
            this.Name = "NAVM2MJelszoForm";
            this.Text = "RegiszterForm";
            this.MegjelentEvent += new OsForm.MegjelentEventHandler(this.NAVM2MJelszoForm_MegjelentEvent);
            ((ISupportInitialize)(this.errorProviderAll)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
