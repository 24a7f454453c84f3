namespace ViewFilesUtility
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.contextTabMenu = new System.Windows.Forms.ContextMenu();
            this.menuTabItemDelete = new System.Windows.Forms.MenuItem();
            this.xtraTabPageMain = new DevExpress.XtraTab.XtraTabPage();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDayNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnDir = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabPageTMP = new DevExpress.XtraTab.XtraTabPage();
            this.treeList2 = new TreeListView();
            this.sbUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.cbTypes = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.sbLoad = new DevExpress.XtraEditors.SimpleButton();
            this.sbCloseTab = new DevExpress.XtraEditors.SimpleButton();
            this.sbImport = new DevExpress.XtraEditors.SimpleButton();
            this.sbExportSales = new DevExpress.XtraEditors.SimpleButton();
            this.sbTest = new DevExpress.XtraEditors.SimpleButton();
            this.sbSave = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPageMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.xtraTabPageTMP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbTypes.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xtraTabControl1.ContextMenu = this.contextTabMenu;
            this.xtraTabControl1.Location = new System.Drawing.Point(3, 35);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPageMain;
            this.xtraTabControl1.Size = new System.Drawing.Size(973, 557);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageMain,
            this.xtraTabPageTMP});
            this.xtraTabControl1.Text = "Файлы";
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            // 
            // contextTabMenu
            // 
            this.contextTabMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuTabItemDelete});
            // 
            // menuTabItemDelete
            // 
            this.menuTabItemDelete.Index = 0;
            this.menuTabItemDelete.Text = "Удалить закладку";
            this.menuTabItemDelete.Click += new System.EventHandler(this.menuTabItemDelete_Click);
            // 
            // xtraTabPageMain
            // 
            this.xtraTabPageMain.Controls.Add(this.gridControl1);
            this.xtraTabPageMain.Name = "xtraTabPageMain";
            this.xtraTabPageMain.Size = new System.Drawing.Size(964, 526);
            this.xtraTabPageMain.Text = "Файлы";
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(964, 526);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnNumber,
            this.gridColumnType,
            this.gridColumnDate,
            this.gridColumnDayNumber,
            this.gridColumnId,
            this.gridColumnFileName,
            this.gridColumnDir});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowFooter = true;
            // 
            // gridColumnNumber
            // 
            this.gridColumnNumber.Caption = "№";
            this.gridColumnNumber.FieldName = "Number";
            this.gridColumnNumber.Name = "gridColumnNumber";
            this.gridColumnNumber.OptionsColumn.AllowEdit = false;
            this.gridColumnNumber.OptionsColumn.AllowFocus = false;
            this.gridColumnNumber.OptionsColumn.ReadOnly = true;
            this.gridColumnNumber.SummaryItem.DisplayFormat = "К-во: {0}";
            this.gridColumnNumber.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            this.gridColumnNumber.Visible = true;
            this.gridColumnNumber.VisibleIndex = 0;
            this.gridColumnNumber.Width = 51;
            // 
            // gridColumnType
            // 
            this.gridColumnType.Caption = "ТИП";
            this.gridColumnType.FieldName = "FileType";
            this.gridColumnType.Name = "gridColumnType";
            this.gridColumnType.OptionsColumn.AllowEdit = false;
            this.gridColumnType.OptionsColumn.AllowFocus = false;
            this.gridColumnType.OptionsColumn.ReadOnly = true;
            this.gridColumnType.Visible = true;
            this.gridColumnType.VisibleIndex = 1;
            this.gridColumnType.Width = 62;
            // 
            // gridColumnDate
            // 
            this.gridColumnDate.Caption = "Дата";
            this.gridColumnDate.DisplayFormat.FormatString = "dd.MM.yyyy";
            this.gridColumnDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.gridColumnDate.FieldName = "Date";
            this.gridColumnDate.Name = "gridColumnDate";
            this.gridColumnDate.OptionsColumn.AllowEdit = false;
            this.gridColumnDate.OptionsColumn.AllowFocus = false;
            this.gridColumnDate.OptionsColumn.ReadOnly = true;
            this.gridColumnDate.Visible = true;
            this.gridColumnDate.VisibleIndex = 2;
            this.gridColumnDate.Width = 108;
            // 
            // gridColumnDayNumber
            // 
            this.gridColumnDayNumber.Caption = "№ БД";
            this.gridColumnDayNumber.FieldName = "BusinessDayNumber";
            this.gridColumnDayNumber.Name = "gridColumnDayNumber";
            this.gridColumnDayNumber.OptionsColumn.AllowEdit = false;
            this.gridColumnDayNumber.OptionsColumn.AllowFocus = false;
            this.gridColumnDayNumber.OptionsColumn.ReadOnly = true;
            this.gridColumnDayNumber.Visible = true;
            this.gridColumnDayNumber.VisibleIndex = 3;
            this.gridColumnDayNumber.Width = 53;
            // 
            // gridColumnId
            // 
            this.gridColumnId.Caption = "Точка продаж";
            this.gridColumnId.FieldName = "PointOfSaleId";
            this.gridColumnId.Name = "gridColumnId";
            this.gridColumnId.OptionsColumn.AllowEdit = false;
            this.gridColumnId.OptionsColumn.AllowFocus = false;
            this.gridColumnId.OptionsColumn.ReadOnly = true;
            this.gridColumnId.Visible = true;
            this.gridColumnId.VisibleIndex = 4;
            this.gridColumnId.Width = 116;
            // 
            // gridColumnFileName
            // 
            this.gridColumnFileName.Caption = "Имя файла";
            this.gridColumnFileName.FieldName = "FileName";
            this.gridColumnFileName.Name = "gridColumnFileName";
            this.gridColumnFileName.OptionsColumn.AllowEdit = false;
            this.gridColumnFileName.OptionsColumn.AllowFocus = false;
            this.gridColumnFileName.OptionsColumn.ReadOnly = true;
            this.gridColumnFileName.Visible = true;
            this.gridColumnFileName.VisibleIndex = 5;
            this.gridColumnFileName.Width = 313;
            // 
            // gridColumnDir
            // 
            this.gridColumnDir.Caption = "Директория";
            this.gridColumnDir.FieldName = "Dir";
            this.gridColumnDir.Name = "gridColumnDir";
            this.gridColumnDir.OptionsColumn.AllowEdit = false;
            this.gridColumnDir.OptionsColumn.AllowFocus = false;
            this.gridColumnDir.OptionsColumn.ReadOnly = true;
            this.gridColumnDir.Visible = true;
            this.gridColumnDir.VisibleIndex = 6;
            this.gridColumnDir.Width = 240;
            // 
            // xtraTabPageTMP
            // 
            this.xtraTabPageTMP.Controls.Add(this.treeList2);
            this.xtraTabPageTMP.Name = "xtraTabPageTMP";
            this.xtraTabPageTMP.Size = new System.Drawing.Size(964, 526);
            this.xtraTabPageTMP.Text = "xtraTabPage2";
            // 
            // treeList2
            // 
            this.treeList2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList2.Location = new System.Drawing.Point(0, 0);
            this.treeList2.Name = "treeList2";
            this.treeList2.Size = new System.Drawing.Size(964, 526);
            this.treeList2.TabIndex = 0;
            // 
            // sbUpdate
            // 
            this.sbUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbUpdate.Location = new System.Drawing.Point(915, 6);
            this.sbUpdate.Name = "sbUpdate";
            this.sbUpdate.Size = new System.Drawing.Size(48, 23);
            this.sbUpdate.TabIndex = 1;
            this.sbUpdate.Text = "Update";
            this.sbUpdate.Click += new System.EventHandler(this.sbUpdate_Click);
            // 
            // cbTypes
            // 
            this.cbTypes.Location = new System.Drawing.Point(94, 9);
            this.cbTypes.Name = "cbTypes";
            this.cbTypes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbTypes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbTypes.Size = new System.Drawing.Size(153, 20);
            this.cbTypes.TabIndex = 1;
            this.cbTypes.EditValueChanged += new System.EventHandler(this.cbTypes_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(69, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Показывать: ";
            // 
            // sbLoad
            // 
            this.sbLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbLoad.Location = new System.Drawing.Point(822, 6);
            this.sbLoad.Name = "sbLoad";
            this.sbLoad.Size = new System.Drawing.Size(87, 23);
            this.sbLoad.TabIndex = 3;
            this.sbLoad.Text = "Открыть файл";
            this.sbLoad.Click += new System.EventHandler(this.sbLoad_Click);
            // 
            // sbCloseTab
            // 
            this.sbCloseTab.Location = new System.Drawing.Point(253, 6);
            this.sbCloseTab.Name = "sbCloseTab";
            this.sbCloseTab.Size = new System.Drawing.Size(101, 23);
            this.sbCloseTab.TabIndex = 4;
            this.sbCloseTab.Text = "Открыть данные";
            this.sbCloseTab.Click += new System.EventHandler(this.sbCloseTab_Click);
            // 
            // sbImport
            // 
            this.sbImport.Enabled = false;
            this.sbImport.Location = new System.Drawing.Point(360, 6);
            this.sbImport.Name = "sbImport";
            this.sbImport.Size = new System.Drawing.Size(116, 23);
            this.sbImport.TabIndex = 5;
            this.sbImport.Text = "Загрузить в iiko";
            this.sbImport.Click += new System.EventHandler(this.sbImport_Click);
            // 
            // sbExportSales
            // 
            this.sbExportSales.Location = new System.Drawing.Point(482, 6);
            this.sbExportSales.Name = "sbExportSales";
            this.sbExportSales.Size = new System.Drawing.Size(108, 23);
            this.sbExportSales.TabIndex = 6;
            this.sbExportSales.Text = "Выгрузить данные";
            this.sbExportSales.Click += new System.EventHandler(this.sbExportSales_Click);
            // 
            // sbTest
            // 
            this.sbTest.Enabled = false;
            this.sbTest.Location = new System.Drawing.Point(604, 6);
            this.sbTest.Name = "sbTest";
            this.sbTest.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.sbTest.Size = new System.Drawing.Size(131, 23);
            this.sbTest.TabIndex = 7;
            this.sbTest.Text = "Проверить валидность";
            this.sbTest.Click += new System.EventHandler(this.sbTest_Click);
            // 
            // sbSave
            // 
            this.sbSave.Location = new System.Drawing.Point(741, 6);
            this.sbSave.Name = "sbSave";
            this.sbSave.Size = new System.Drawing.Size(75, 23);
            this.sbSave.TabIndex = 2;
            this.sbSave.Text = "Сохранить";
            this.sbSave.Click += new System.EventHandler(this.sbSave_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(975, 592);
            this.Controls.Add(this.sbSave);
            this.Controls.Add(this.sbTest);
            this.Controls.Add(this.sbExportSales);
            this.Controls.Add(this.sbImport);
            this.Controls.Add(this.sbCloseTab);
            this.Controls.Add(this.sbLoad);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.cbTypes);
            this.Controls.Add(this.sbUpdate);
            this.Controls.Add(this.xtraTabControl1);
            this.Name = "MainForm";
            this.ShowIcon = false;
            this.Text = "Утилита для работы с файлами в формате КУТ/ЗУП";
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPageMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.xtraTabPageTMP.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbTypes.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageMain;
        private DevExpress.XtraEditors.SimpleButton sbUpdate;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNumber;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnId;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnFileName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDir;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
        private DevExpress.XtraEditors.ComboBoxEdit cbTypes;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton sbLoad;
        private System.Windows.Forms.MenuItem menuTabItemDelete;
        private System.Windows.Forms.ContextMenu contextTabMenu;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageTMP;
        private TreeListView treeList2;
        private DevExpress.XtraEditors.SimpleButton sbCloseTab;
        private DevExpress.XtraEditors.SimpleButton sbImport;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDayNumber;
        private DevExpress.XtraEditors.SimpleButton sbExportSales;
        private DevExpress.XtraEditors.SimpleButton sbTest;
        private DevExpress.XtraEditors.SimpleButton sbSave;
    }
}
