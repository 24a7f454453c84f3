using DevExpress.XtraEditors;
using DevExpress.Data;


namespace ViewFilesUtility
{
    partial class ExportInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.cbExportType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelExportType = new DevExpress.XtraEditors.LabelControl();
            this.dateDateIntervalFrom = new DevExpress.XtraEditors.DateEdit();
            this.dateDateIntervalTo = new DevExpress.XtraEditors.DateEdit();
            this.labelDateIntervalTo = new DevExpress.XtraEditors.LabelControl();
            this.buttonExportBySessions = new DevExpress.XtraEditors.SimpleButton();
            this.labelSorting = new DevExpress.XtraEditors.LabelControl();
            this.panelSortMenu = new DevExpress.XtraEditors.PanelControl();
            this.radioButtonSortId = new System.Windows.Forms.RadioButton();
            this.radioButtonSortName = new System.Windows.Forms.RadioButton();
            this.radioButtonSortDef = new System.Windows.Forms.RadioButton();
            this.radioButtonSortNo = new System.Windows.Forms.RadioButton();
            this.panelSortSale = new DevExpress.XtraEditors.PanelControl();
            this.radioButtonTimeClose = new System.Windows.Forms.RadioButton();
            this.radioButtonTimeOpen = new System.Windows.Forms.RadioButton();
            this.radioButtonSortNumber = new System.Windows.Forms.RadioButton();
            this.radioButtonSortNo2 = new System.Windows.Forms.RadioButton();
            this.labelCryptMode = new DevExpress.XtraEditors.LabelControl();
            this.panelCryptMode = new DevExpress.XtraEditors.PanelControl();
            this.radioButtonXML = new System.Windows.Forms.RadioButton();
            this.radioButtonCrypted = new System.Windows.Forms.RadioButton();
            this.checkIncludeAllMenu = new DevExpress.XtraEditors.CheckEdit();
            this.panelInterval = new System.Windows.Forms.Panel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEditCodes = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDateIntervalFrom.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDateIntervalFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDateIntervalTo.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDateIntervalTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSortMenu)).BeginInit();
            this.panelSortMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSortSale)).BeginInit();
            this.panelSortSale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCryptMode)).BeginInit();
            this.panelCryptMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkIncludeAllMenu.Properties)).BeginInit();
            this.panelInterval.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(190, 313);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 18;
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(271, 313);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 19;
            this.buttonCancel.Text = "Отмена";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // cbExportType
            // 
            this.cbExportType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbExportType.Location = new System.Drawing.Point(91, 12);
            this.cbExportType.Name = "cbExportType";
            this.cbExportType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbExportType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbExportType.Size = new System.Drawing.Size(255, 20);
            this.cbExportType.TabIndex = 0;
            this.cbExportType.SelectedIndexChanged += new System.EventHandler(this.cbExportType_SelectedIndexChanged);
            // 
            // labelExportType
            // 
            this.labelExportType.Location = new System.Drawing.Point(12, 15);
            this.labelExportType.Name = "labelExportType";
            this.labelExportType.Size = new System.Drawing.Size(73, 13);
            this.labelExportType.TabIndex = 5;
            this.labelExportType.Text = "Тип выгрузки:";
            // 
            // dateDateIntervalFrom
            // 
            this.dateDateIntervalFrom.EditValue = null;
            this.dateDateIntervalFrom.Location = new System.Drawing.Point(71, 32);
            this.dateDateIntervalFrom.Name = "dateDateIntervalFrom";
            this.dateDateIntervalFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateDateIntervalFrom.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateDateIntervalFrom.Size = new System.Drawing.Size(116, 20);
            this.dateDateIntervalFrom.TabIndex = 2;
            // 
            // dateDateIntervalTo
            // 
            this.dateDateIntervalTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.dateDateIntervalTo.EditValue = null;
            this.dateDateIntervalTo.Location = new System.Drawing.Point(215, 32);
            this.dateDateIntervalTo.Name = "dateDateIntervalTo";
            this.dateDateIntervalTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateDateIntervalTo.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateDateIntervalTo.Size = new System.Drawing.Size(116, 20);
            this.dateDateIntervalTo.TabIndex = 3;
            // 
            // labelDateIntervalTo
            // 
            this.labelDateIntervalTo.Location = new System.Drawing.Point(193, 35);
            this.labelDateIntervalTo.Name = "labelDateIntervalTo";
            this.labelDateIntervalTo.Size = new System.Drawing.Size(16, 13);
            this.labelDateIntervalTo.TabIndex = 8;
            this.labelDateIntervalTo.Text = "по:";
            // 
            // buttonExportBySessions
            // 
            this.buttonExportBySessions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonExportBySessions.Enabled = false;
            this.buttonExportBySessions.Location = new System.Drawing.Point(3, 3);
            this.buttonExportBySessions.Name = "buttonExportBySessions";
            this.buttonExportBySessions.Size = new System.Drawing.Size(158, 23);
            this.buttonExportBySessions.TabIndex = 6;
            this.buttonExportBySessions.Text = "Выгрузить по сменам";
            this.buttonExportBySessions.Click += new System.EventHandler(this.buttonDayNumberUpload_Click);
            // 
            // labelSorting
            // 
            this.labelSorting.Location = new System.Drawing.Point(12, 102);
            this.labelSorting.Name = "labelSorting";
            this.labelSorting.Size = new System.Drawing.Size(65, 13);
            this.labelSorting.TabIndex = 14;
            this.labelSorting.Text = "Сортировка:";
            // 
            // panelSortMenu
            // 
            this.panelSortMenu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSortMenu.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.panelSortMenu.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSortMenu.Controls.Add(this.radioButtonSortId);
            this.panelSortMenu.Controls.Add(this.radioButtonSortName);
            this.panelSortMenu.Controls.Add(this.radioButtonSortDef);
            this.panelSortMenu.Controls.Add(this.radioButtonSortNo);
            this.panelSortMenu.Location = new System.Drawing.Point(91, 100);
            this.panelSortMenu.Name = "panelSortMenu";
            this.panelSortMenu.Size = new System.Drawing.Size(255, 68);
            this.panelSortMenu.TabIndex = 15;
            this.panelSortMenu.Visible = false;
            // 
            // radioButtonSortId
            // 
            this.radioButtonSortId.AutoSize = true;
            this.radioButtonSortId.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonSortId.Location = new System.Drawing.Point(0, 51);
            this.radioButtonSortId.Name = "radioButtonSortId";
            this.radioButtonSortId.Size = new System.Drawing.Size(255, 17);
            this.radioButtonSortId.TabIndex = 14;
            this.radioButtonSortId.Text = "по id";
            this.radioButtonSortId.UseVisualStyleBackColor = true;
            // 
            // radioButtonSortName
            // 
            this.radioButtonSortName.AutoSize = true;
            this.radioButtonSortName.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonSortName.Location = new System.Drawing.Point(0, 34);
            this.radioButtonSortName.Name = "radioButtonSortName";
            this.radioButtonSortName.Size = new System.Drawing.Size(255, 17);
            this.radioButtonSortName.TabIndex = 13;
            this.radioButtonSortName.Text = "по имени";
            this.radioButtonSortName.UseVisualStyleBackColor = true;
            // 
            // radioButtonSortDef
            // 
            this.radioButtonSortDef.AutoSize = true;
            this.radioButtonSortDef.Checked = true;
            this.radioButtonSortDef.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonSortDef.Location = new System.Drawing.Point(0, 17);
            this.radioButtonSortDef.Name = "radioButtonSortDef";
            this.radioButtonSortDef.Size = new System.Drawing.Size(255, 17);
            this.radioButtonSortDef.TabIndex = 12;
            this.radioButtonSortDef.TabStop = true;
            this.radioButtonSortDef.Text = "дефолтная";
            this.radioButtonSortDef.UseVisualStyleBackColor = true;
            // 
            // radioButtonSortNo
            // 
            this.radioButtonSortNo.AutoSize = true;
            this.radioButtonSortNo.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonSortNo.Location = new System.Drawing.Point(0, 0);
            this.radioButtonSortNo.Name = "radioButtonSortNo";
            this.radioButtonSortNo.Size = new System.Drawing.Size(255, 17);
            this.radioButtonSortNo.TabIndex = 11;
            this.radioButtonSortNo.Text = "нет";
            this.radioButtonSortNo.UseVisualStyleBackColor = true;
            // 
            // panelSortSale
            // 
            this.panelSortSale.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSortSale.Appearance.ForeColor = System.Drawing.Color.Black;
            this.panelSortSale.Appearance.Options.UseForeColor = true;
            this.panelSortSale.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.panelSortSale.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelSortSale.Controls.Add(this.radioButtonTimeClose);
            this.panelSortSale.Controls.Add(this.radioButtonTimeOpen);
            this.panelSortSale.Controls.Add(this.radioButtonSortNumber);
            this.panelSortSale.Controls.Add(this.radioButtonSortNo2);
            this.panelSortSale.Location = new System.Drawing.Point(91, 100);
            this.panelSortSale.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.panelSortSale.Name = "panelSortSale";
            this.panelSortSale.Size = new System.Drawing.Size(255, 68);
            this.panelSortSale.TabIndex = 16;
            this.panelSortSale.Visible = false;
            // 
            // radioButtonTimeClose
            // 
            this.radioButtonTimeClose.AutoSize = true;
            this.radioButtonTimeClose.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonTimeClose.Location = new System.Drawing.Point(0, 51);
            this.radioButtonTimeClose.Name = "radioButtonTimeClose";
            this.radioButtonTimeClose.Size = new System.Drawing.Size(255, 17);
            this.radioButtonTimeClose.TabIndex = 10;
            this.radioButtonTimeClose.Text = "по времени закрытия";
            this.radioButtonTimeClose.UseVisualStyleBackColor = true;
            // 
            // radioButtonTimeOpen
            // 
            this.radioButtonTimeOpen.AutoSize = true;
            this.radioButtonTimeOpen.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonTimeOpen.Location = new System.Drawing.Point(0, 34);
            this.radioButtonTimeOpen.Name = "radioButtonTimeOpen";
            this.radioButtonTimeOpen.Size = new System.Drawing.Size(255, 17);
            this.radioButtonTimeOpen.TabIndex = 9;
            this.radioButtonTimeOpen.Text = "по времени открытия";
            this.radioButtonTimeOpen.UseVisualStyleBackColor = true;
            // 
            // radioButtonSortNumber
            // 
            this.radioButtonSortNumber.AutoSize = true;
            this.radioButtonSortNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonSortNumber.Location = new System.Drawing.Point(0, 17);
            this.radioButtonSortNumber.Name = "radioButtonSortNumber";
            this.radioButtonSortNumber.Size = new System.Drawing.Size(255, 17);
            this.radioButtonSortNumber.TabIndex = 8;
            this.radioButtonSortNumber.Text = "по номеру";
            this.radioButtonSortNumber.UseVisualStyleBackColor = true;
            // 
            // radioButtonSortNo2
            // 
            this.radioButtonSortNo2.AutoSize = true;
            this.radioButtonSortNo2.Checked = true;
            this.radioButtonSortNo2.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonSortNo2.Location = new System.Drawing.Point(0, 0);
            this.radioButtonSortNo2.Name = "radioButtonSortNo2";
            this.radioButtonSortNo2.Size = new System.Drawing.Size(255, 17);
            this.radioButtonSortNo2.TabIndex = 7;
            this.radioButtonSortNo2.TabStop = true;
            this.radioButtonSortNo2.Text = "нет";
            this.radioButtonSortNo2.UseVisualStyleBackColor = true;
            // 
            // labelCryptMode
            // 
            this.labelCryptMode.Location = new System.Drawing.Point(12, 176);
            this.labelCryptMode.Name = "labelCryptMode";
            this.labelCryptMode.Size = new System.Drawing.Size(59, 13);
            this.labelCryptMode.TabIndex = 17;
            this.labelCryptMode.Text = "Сохранять:";
            // 
            // panelCryptMode
            // 
            this.panelCryptMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCryptMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.panelCryptMode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCryptMode.Controls.Add(this.radioButtonXML);
            this.panelCryptMode.Controls.Add(this.radioButtonCrypted);
            this.panelCryptMode.Location = new System.Drawing.Point(91, 174);
            this.panelCryptMode.Name = "panelCryptMode";
            this.panelCryptMode.Size = new System.Drawing.Size(255, 33);
            this.panelCryptMode.TabIndex = 18;
            // 
            // radioButtonXML
            // 
            this.radioButtonXML.AutoSize = true;
            this.radioButtonXML.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonXML.Location = new System.Drawing.Point(0, 17);
            this.radioButtonXML.Name = "radioButtonXML";
            this.radioButtonXML.Size = new System.Drawing.Size(255, 17);
            this.radioButtonXML.TabIndex = 16;
            this.radioButtonXML.Text = "XML";
            this.radioButtonXML.UseVisualStyleBackColor = true;
            // 
            // radioButtonCrypted
            // 
            this.radioButtonCrypted.AutoSize = true;
            this.radioButtonCrypted.Checked = true;
            this.radioButtonCrypted.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioButtonCrypted.Location = new System.Drawing.Point(0, 0);
            this.radioButtonCrypted.Name = "radioButtonCrypted";
            this.radioButtonCrypted.Size = new System.Drawing.Size(255, 17);
            this.radioButtonCrypted.TabIndex = 15;
            this.radioButtonCrypted.TabStop = true;
            this.radioButtonCrypted.Text = "Crypted";
            this.radioButtonCrypted.UseVisualStyleBackColor = true;
            // 
            // checkIncludeAllMenu
            // 
            this.checkIncludeAllMenu.EditValue = true;
            this.checkIncludeAllMenu.Location = new System.Drawing.Point(10, 216);
            this.checkIncludeAllMenu.Name = "checkIncludeAllMenu";
            this.checkIncludeAllMenu.Properties.AutoWidth = true;
            this.checkIncludeAllMenu.Properties.Caption = "Все меню";
            this.checkIncludeAllMenu.Size = new System.Drawing.Size(70, 19);
            this.checkIncludeAllMenu.TabIndex = 17;
            this.checkIncludeAllMenu.Visible = false;
            // 
            // panelInterval
            // 
            this.panelInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInterval.Controls.Add(this.labelControl1);
            this.panelInterval.Controls.Add(this.dateDateIntervalFrom);
            this.panelInterval.Controls.Add(this.dateDateIntervalTo);
            this.panelInterval.Controls.Add(this.labelDateIntervalTo);
            this.panelInterval.Controls.Add(this.buttonExportBySessions);
            this.panelInterval.Location = new System.Drawing.Point(12, 38);
            this.panelInterval.Name = "panelInterval";
            this.panelInterval.Size = new System.Drawing.Size(334, 56);
            this.panelInterval.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 35);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(59, 13);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "По дате, С:";
            // 
            // buttonEditCodes
            // 
            this.buttonEditCodes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEditCodes.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonEditCodes.Location = new System.Drawing.Point(12, 250);
            this.buttonEditCodes.Name = "buttonEditCodes";
            this.buttonEditCodes.Size = new System.Drawing.Size(187, 23);
            this.buttonEditCodes.TabIndex = 20;
            this.buttonEditCodes.Text = "Редактировать внешние коды";
            this.buttonEditCodes.Click += new System.EventHandler(this.buttonEditCodes_Click);
            // 
            // ExportInfo
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(358, 348);
            this.Controls.Add(this.buttonEditCodes);
            this.Controls.Add(this.panelInterval);
            this.Controls.Add(this.checkIncludeAllMenu);
            this.Controls.Add(this.panelCryptMode);
            this.Controls.Add(this.labelCryptMode);
            this.Controls.Add(this.panelSortSale);
            this.Controls.Add(this.panelSortMenu);
            this.Controls.Add(this.labelSorting);
            this.Controls.Add(this.labelExportType);
            this.Controls.Add(this.cbExportType);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportInfo";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Выгрузка";
            this.Load += new System.EventHandler(this.ExportInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.cbExportType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDateIntervalFrom.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDateIntervalFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDateIntervalTo.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDateIntervalTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelSortMenu)).EndInit();
            this.panelSortMenu.ResumeLayout(false);
            this.panelSortMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSortSale)).EndInit();
            this.panelSortSale.ResumeLayout(false);
            this.panelSortSale.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelCryptMode)).EndInit();
            this.panelCryptMode.ResumeLayout(false);
            this.panelCryptMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkIncludeAllMenu.Properties)).EndInit();
            this.panelInterval.ResumeLayout(false);
            this.panelInterval.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private SimpleButton buttonOk;
        private SimpleButton buttonCancel;
        private ComboBoxEdit cbExportType;
        private LabelControl labelExportType;
        private DateEdit dateDateIntervalFrom;
        private DateEdit dateDateIntervalTo;
        private LabelControl labelDateIntervalTo;
        private SimpleButton buttonExportBySessions;
        private LabelControl labelSorting;
        private PanelControl panelSortMenu;
        private System.Windows.Forms.RadioButton radioButtonSortId;
        private System.Windows.Forms.RadioButton radioButtonSortName;
        private System.Windows.Forms.RadioButton radioButtonSortDef;
        private System.Windows.Forms.RadioButton radioButtonSortNo;
        private PanelControl panelSortSale;
        private System.Windows.Forms.RadioButton radioButtonTimeClose;
        private System.Windows.Forms.RadioButton radioButtonTimeOpen;
        private System.Windows.Forms.RadioButton radioButtonSortNumber;
        private System.Windows.Forms.RadioButton radioButtonSortNo2;
        private LabelControl labelCryptMode;
        private PanelControl panelCryptMode;
        private System.Windows.Forms.RadioButton radioButtonCrypted;
        private System.Windows.Forms.RadioButton radioButtonXML;
        private CheckEdit checkIncludeAllMenu;
        private System.Windows.Forms.Panel panelInterval;
        private LabelControl labelControl1;
        private SimpleButton buttonEditCodes;

    }
}
