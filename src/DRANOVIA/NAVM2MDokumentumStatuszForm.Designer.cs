using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DRANOVIA.CustomControls;

namespace DRANOVIA
{
    partial class NAVM2MDokumentumStatuszForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelFH56 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.bezarButton = new System.Windows.Forms.Button();
            this.frissitButton = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBoxControl1 = new DRANOVIA.GroupBoxControl();
            this.GridView = new DRANOVIA.GridViewControl();
            this.label48 = new System.Windows.Forms.Label();
            this.CsakNyitottakChBox = new DRANOVIA.ChooseBox();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.AdatokTabPage = new System.Windows.Forms.TabPage();
            this.RiportTabPage = new System.Windows.Forms.TabPage();
            this.NyomtatButton = new System.Windows.Forms.Button();
            this.reportViewer = new DRANOVIA.CustomControls.ReportViewerEx(this.components);
            this.reportViewerEx1 = new DRANOVIA.CustomControls.ReportViewerEx(this.components);
            this.ExcelExportButton = new System.Windows.Forms.Button();
            this.KIVALASZT = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.VAzon = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NEV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FILEID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FELTOLTES = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LEKERDEZES = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STATUSZ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ERKEZTETES = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).BeginInit();
            this.groupBoxControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).BeginInit();
            this.tabControl.SuspendLayout();
            this.AdatokTabPage.SuspendLayout();
            this.RiportTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelFH56
            // 
            this.labelFH56.BackColor = System.Drawing.Color.Transparent;
            this.labelFH56.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelFH56.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelFH56.Location = new System.Drawing.Point(0, 0);
            this.labelFH56.Name = "labelFH56";
            this.labelFH56.Size = new System.Drawing.Size(1003, 35);
            this.labelFH56.TabIndex = 0;
            this.labelFH56.Text = "NAV M2M nyomtatványok állapota";
            this.labelFH56.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Italic);
            this.label4.Location = new System.Drawing.Point(15, 548);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(973, 34);
            this.label4.TabIndex = 58;
            // 
            // bezarButton
            // 
            this.bezarButton.BackColor = System.Drawing.Color.Transparent;
            this.bezarButton.Location = new System.Drawing.Point(5, 626);
            this.bezarButton.Name = "bezarButton";
            this.bezarButton.Size = new System.Drawing.Size(169, 27);
            this.bezarButton.TabIndex = 8;
            this.bezarButton.TabStop = false;
            this.bezarButton.Text = "Bezár (Esc)";
            this.bezarButton.UseVisualStyleBackColor = false;
            this.bezarButton.Click += new System.EventHandler(this.bezarButton_Click);
            // 
            // frissitButton
            // 
            this.frissitButton.BackColor = System.Drawing.Color.Transparent;
            this.frissitButton.Location = new System.Drawing.Point(831, 626);
            this.frissitButton.Name = "frissitButton";
            this.frissitButton.Size = new System.Drawing.Size(169, 27);
            this.frissitButton.TabIndex = 7;
            this.frissitButton.TabStop = false;
            this.frissitButton.Text = "Frissít (Ctrl-Enter)";
            this.frissitButton.UseVisualStyleBackColor = false;
            this.frissitButton.Click += new System.EventHandler(this.frissitButton_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(12, 350);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 16);
            this.label1.TabIndex = 3;
            // 
            // groupBoxControl1
            // 
            this.groupBoxControl1.BorderColor = System.Drawing.Color.Gray;
            this.groupBoxControl1.Controls.Add(this.GridView);
            this.groupBoxControl1.GradientEndColor = System.Drawing.Color.White;
            this.groupBoxControl1.GradientStartColor = System.Drawing.Color.Gray;
            this.groupBoxControl1.HeaderBoxFill = false;
            this.groupBoxControl1.HeaderColor = System.Drawing.Color.LightCoral;
            this.groupBoxControl1.HeaderFont = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.groupBoxControl1.HeaderMargin = new System.Drawing.Size(0, 0);
            this.groupBoxControl1.HeaderPosition = DRANOVIA.GroupBoxControl.HeaderPositioning.Left;
            this.groupBoxControl1.HeaderText = "Válassza ki azokat a nyomtatványokat, melyeknek a státuszát frissíteni szeretné!";
            this.groupBoxControl1.Image = null;
            this.groupBoxControl1.ImageLocation = new System.Drawing.Point(4, 4);
            this.groupBoxControl1.IsInfoBox = false;
            this.groupBoxControl1.Location = new System.Drawing.Point(6, 6);
            this.groupBoxControl1.MinimumSize = new System.Drawing.Size(571, 2);
            this.groupBoxControl1.ModernStyle = true;
            this.groupBoxControl1.Name = "groupBoxControl1";
            this.groupBoxControl1.Size = new System.Drawing.Size(985, 533);
            this.groupBoxControl1.TabIndex = 1;
            // 
            // GridView
            // 
            this.GridView.AllowUserToAddRows = false;
            this.GridView.AllowUserToDeleteRows = false;
            this.GridView.AtugorjaNemolvashatoCellakat = false;
            this.GridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.GridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.GridView.CheckBoxbolKiugrik = true;
            this.GridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.KIVALASZT,
            this.VAzon,
            this.NEV,
            this.FILEID,
            this.FELTOLTES,
            this.LEKERDEZES,
            this.STATUSZ,
            this.ERKEZTETES});
            this.GridView.ComboBoxLenyilik = false;
            this.GridView.CsakSzamTipusuMezok = false;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridView.DefaultCellStyle = dataGridViewCellStyle12;
            this.GridView.DuplaKattGomb = null;
            this.GridView.DynamicBackGround = true;
            this.GridView.errorProvider = null;
            this.GridView.KeresesEngedelyezett = true;
            this.GridView.Location = new System.Drawing.Point(13, 20);
            this.GridView.MultiSelect = false;
            this.GridView.Name = "GridView";
            this.GridView.NemKellCombotNyitniLegkozelebb = false;
            this.GridView.RowHeadersVisible = false;
            this.GridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.GridView.Size = new System.Drawing.Size(965, 510);
            this.GridView.TabIndex = 0;
            this.GridView.UresCellabolEnterreKovetkezoCella = false;
            this.GridView.ColumnHeaderMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridView_ColumnHeaderMouseDoubleClick);
            // 
            // label48
            // 
            this.label48.AutoSize = true;
            this.label48.BackColor = System.Drawing.Color.Transparent;
            this.label48.Location = new System.Drawing.Point(190, 631);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(317, 16);
            this.label48.TabIndex = 74;
            this.label48.Text = "Csak a függőben lévő nyomtatványok (Ctrl-F):";
            // 
            // CsakNyitottakChBox
            // 
            this.CsakNyitottakChBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.CsakNyitottakChBox.Erteke = DRANOVIA.ChooseBox.Ertekek.IN;
            this.CsakNyitottakChBox.Location = new System.Drawing.Point(513, 628);
            this.CsakNyitottakChBox.MaxLength = 1;
            this.CsakNyitottakChBox.Name = "CsakNyitottakChBox";
            this.CsakNyitottakChBox.Size = new System.Drawing.Size(19, 23);
            this.CsakNyitottakChBox.TabIndex = 2;
            this.CsakNyitottakChBox.Text = "I";
            this.CsakNyitottakChBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.CsakNyitottakChBox.ToolTipPosition = DRANOVIA.ChooseBox.TooltipElhelyzese.Jobb;
            this.CsakNyitottakChBox.ToolTipString = "";
            this.CsakNyitottakChBox.TextChanged += new System.EventHandler(this.CsakNyitottakChBox_TextChanged);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.AdatokTabPage);
            this.tabControl.Controls.Add(this.RiportTabPage);
            this.tabControl.Location = new System.Drawing.Point(0, 41);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(1002, 582);
            this.tabControl.TabIndex = 1;
            this.tabControl.TabStop = false;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // AdatokTabPage
            // 
            this.AdatokTabPage.Controls.Add(this.groupBoxControl1);
            this.AdatokTabPage.Location = new System.Drawing.Point(4, 25);
            this.AdatokTabPage.Name = "AdatokTabPage";
            this.AdatokTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.AdatokTabPage.Size = new System.Drawing.Size(994, 553);
            this.AdatokTabPage.TabIndex = 0;
            this.AdatokTabPage.Text = "Adatok";
            this.AdatokTabPage.UseVisualStyleBackColor = true;
            // 
            // RiportTabPage
            // 
            this.RiportTabPage.Controls.Add(this.NyomtatButton);
            this.RiportTabPage.Controls.Add(this.reportViewer);
            this.RiportTabPage.Location = new System.Drawing.Point(4, 25);
            this.RiportTabPage.Name = "RiportTabPage";
            this.RiportTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.RiportTabPage.Size = new System.Drawing.Size(994, 553);
            this.RiportTabPage.TabIndex = 9;
            this.RiportTabPage.Text = "Riport";
            this.RiportTabPage.UseVisualStyleBackColor = true;
            // 
            // NyomtatButton
            // 
            this.NyomtatButton.BackColor = System.Drawing.Color.Transparent;
            this.NyomtatButton.Location = new System.Drawing.Point(858, 521);
            this.NyomtatButton.Name = "NyomtatButton";
            this.NyomtatButton.Size = new System.Drawing.Size(129, 27);
            this.NyomtatButton.TabIndex = 7;
            this.NyomtatButton.Text = "Nyomtat(N)";
            this.NyomtatButton.UseVisualStyleBackColor = false;
            this.NyomtatButton.Click += new System.EventHandler(this.NyomtatButton_Click);
            // 
            // reportViewer
            // 
            this.reportViewer.AlRiport = null;
            this.reportViewer.FoRiport = null;
            this.reportViewer.Location = new System.Drawing.Point(0, 0);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ServerReport.BearerToken = null;
            this.reportViewer.ShowCredentialPrompts = false;
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowProgress = false;
            this.reportViewer.Size = new System.Drawing.Size(994, 519);
            this.reportViewer.TabIndex = 6;
            // 
            // reportViewerEx1
            // 
            this.reportViewerEx1.AlRiport = null;
            this.reportViewerEx1.FoRiport = null;
            this.reportViewerEx1.Location = new System.Drawing.Point(0, 0);
            this.reportViewerEx1.Name = "ReportViewerEx";
            this.reportViewerEx1.ServerReport.BearerToken = null;
            this.reportViewerEx1.ShowCredentialPrompts = false;
            this.reportViewerEx1.ShowDocumentMapButton = false;
            this.reportViewerEx1.ShowProgress = false;
            this.reportViewerEx1.Size = new System.Drawing.Size(511, 361);
            this.reportViewerEx1.TabIndex = 0;
            // 
            // ExcelExportButton
            // 
            this.ExcelExportButton.BackColor = System.Drawing.Color.Transparent;
            this.ExcelExportButton.Location = new System.Drawing.Point(555, 626);
            this.ExcelExportButton.Name = "ExcelExportButton";
            this.ExcelExportButton.Size = new System.Drawing.Size(169, 27);
            this.ExcelExportButton.TabIndex = 3;
            this.ExcelExportButton.TabStop = false;
            this.ExcelExportButton.Text = "Excel export (Ctrl-E)";
            this.ExcelExportButton.UseVisualStyleBackColor = false;
            this.ExcelExportButton.Click += new System.EventHandler(this.ExcelExportButton_Click);
            // 
            // KIVALASZT
            // 
            this.KIVALASZT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.KIVALASZT.FillWeight = 30F;
            this.KIVALASZT.HeaderText = "*";
            this.KIVALASZT.Name = "KIVALASZT";
            this.KIVALASZT.ToolTipText = "Dupla kattintás ide invertálja a kiválasztást.";
            // 
            // VAzon
            // 
            this.VAzon.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.VAzon.FillWeight = 40F;
            this.VAzon.HeaderText = "Kód";
            this.VAzon.Name = "VAzon";
            // 
            // NEV
            // 
            this.NEV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.NEV.HeaderText = "Nyomtatvány";
            this.NEV.Name = "NEV";
            this.NEV.ReadOnly = true;
            // 
            // FILEID
            // 
            this.FILEID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FILEID.FillWeight = 150F;
            this.FILEID.HeaderText = "Azonosító";
            this.FILEID.Name = "FILEID";
            this.FILEID.ReadOnly = true;
            // 
            // FELTOLTES
            // 
            this.FELTOLTES.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.FELTOLTES.FillWeight = 85F;
            this.FELTOLTES.HeaderText = "Feltöltés";
            this.FELTOLTES.MaxInputLength = 60;
            this.FELTOLTES.Name = "FELTOLTES";
            this.FELTOLTES.ReadOnly = true;
            // 
            // LEKERDEZES
            // 
            this.LEKERDEZES.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LEKERDEZES.FillWeight = 120F;
            this.LEKERDEZES.HeaderText = "Utolsó lekérdezés";
            this.LEKERDEZES.Name = "LEKERDEZES";
            this.LEKERDEZES.ReadOnly = true;
            // 
            // STATUSZ
            // 
            this.STATUSZ.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.STATUSZ.FillWeight = 80F;
            this.STATUSZ.HeaderText = "Státusz";
            this.STATUSZ.Name = "STATUSZ";
            this.STATUSZ.ReadOnly = true;
            // 
            // ERKEZTETES
            // 
            this.ERKEZTETES.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ERKEZTETES.FillWeight = 150F;
            this.ERKEZTETES.HeaderText = "Érkeztetési szám";
            this.ERKEZTETES.Name = "ERKEZTETES";
            this.ERKEZTETES.ReadOnly = true;
            // 
            // NAVM2MDokumentumStatuszForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1003, 663);
            this.Controls.Add(this.ExcelExportButton);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.label48);
            this.Controls.Add(this.CsakNyitottakChBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bezarButton);
            this.Controls.Add(this.frissitButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.labelFH56);
            this.Megjelenites = DRANOVIA.OsForm.MegjelenitesiMod.Fentrol;
            this.Name = "NAVM2MDokumentumStatuszForm";
            this.Text = "AdatokAtveteleUgyfeltolForm";
            this.MegjelentEvent += new DRANOVIA.OsForm.MegjelentEventHandler(this.NAVM2MDokumentumStatuszForm_MegjelentEvent);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NAVM2MDokumentumStatuszForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderAll)).EndInit();
            this.groupBoxControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.AdatokTabPage.ResumeLayout(false);
            this.RiportTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelFH56;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button bezarButton;
        private System.Windows.Forms.Button frissitButton;
        private System.Windows.Forms.Label label1;
        private GroupBoxControl groupBoxControl1;
        private System.Windows.Forms.Label label48;
        private ChooseBox CsakNyitottakChBox;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage AdatokTabPage;
        private GridViewControl GridView;
        private ReportViewerEx reportViewerEx1;
        private System.Windows.Forms.TabPage RiportTabPage;
        private System.Windows.Forms.Button NyomtatButton;
        private ReportViewerEx reportViewer;
        private System.Windows.Forms.Button ExcelExportButton;
        private DataGridViewCheckBoxColumn KIVALASZT;
        private DataGridViewTextBoxColumn VAzon;
        private DataGridViewTextBoxColumn NEV;
        private DataGridViewTextBoxColumn FILEID;
        private DataGridViewTextBoxColumn FELTOLTES;
        private DataGridViewTextBoxColumn LEKERDEZES;
        private DataGridViewTextBoxColumn STATUSZ;
        private DataGridViewTextBoxColumn ERKEZTETES;
    }
}
