namespace ViewFilesUtility.Keys
{
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;
    using Resto.UI.Common.Controls.RestoGrid;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using ViewFilesUtility.Properties;

    public partial class EditMapping
    {
        private SimpleButton buttonSave;
        private IContainer components;
        private Resto.UI.Common.Controls.RestoGrid.RestoGrid gridEvents;
        private RestoGridView gridEventsView;
        private RestoGridColumn gridColumnNativeClass;
        private RestoGridColumn gridColumnNativeAttr;
        private RestoGridColumn gridColumnExternalId;
        private RestoGridColumn gridColumnExternalType;
        private RestoGridColumn gridColumnTransferType;

        private SimpleButton buttonCancel;
        private SimpleButton buttonUpdate;
        private SimpleButton buttonCheck;
        private ComboBoxEdit comboBoxTransferType;

        private RestoGridColumn gridColumnDeleted;
        private RestoGridColumn gridColumnIncludedInMenu;
        private RestoGridColumn gridColumnArticul;
        private RestoGridColumn gridColumnPrice;
        private RestoGridColumn gridColumnName;
        private RestoGridColumn gridColumnId;
        private SimpleButton buttonClear;
      
        private SimpleButton buttonGroupImport;
        private SimpleButton buttonSaveToCsv;
        private ContextMenuStrip contextMenuAction;
        private RestoGridColumn gridColumnExternalIdAsInt;
        private RestoGridColumn gridColumnExternalTable;
        private SimpleButton buttonFixKeys;
    

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditMapping));
            Resto.UI.Common.Controls.RestoGrid.DefaultMenuItemsFactory defaultMenuItemsFactory1 = new Resto.UI.Common.Controls.RestoGrid.DefaultMenuItemsFactory();
            this.buttonSave = new DevExpress.XtraEditors.SimpleButton();
            this.gridEvents = new Resto.UI.Common.Controls.RestoGrid.RestoGrid();
            this.gridEventsView = new Resto.UI.Common.Controls.RestoGrid.RestoGridView();
            this.gridColumnId = new Resto.UI.Common.Controls.RestoGrid.RestoGridColumn();
            this.gridColumnName = new Resto.UI.Common.Controls.RestoGrid.RestoGridColumn();
            this.gridColumnNativeClass = new Resto.UI.Common.Controls.RestoGrid.RestoGridColumn();
            this.gridColumnNativeAttr = new Resto.UI.Common.Controls.RestoGrid.RestoGridColumn();
            this.gridColumnDeleted = new Resto.UI.Common.Controls.RestoGrid.RestoGridColumn();
            this.gridColumnArticul = new Resto.UI.Common.Controls.RestoGrid.RestoGridColumn();
            this.gridColumnIncludedInMenu = new Resto.UI.Common.Controls.RestoGrid.RestoGridColumn();
            this.gridColumnPrice = new Resto.UI.Common.Controls.RestoGrid.RestoGridColumn();
            this.gridColumnTransferType = new Resto.UI.Common.Controls.RestoGrid.RestoGridColumn();
            this.gridColumnExternalId = new Resto.UI.Common.Controls.RestoGrid.RestoGridColumn();
            this.gridColumnExternalType = new Resto.UI.Common.Controls.RestoGrid.RestoGridColumn();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.buttonCheck = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxTransferType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.buttonClear = new DevExpress.XtraEditors.SimpleButton();
            this.buttonGroupImport = new DevExpress.XtraEditors.SimpleButton();
            this.buttonSaveToCsv = new DevExpress.XtraEditors.SimpleButton();
            this.contextMenuAction = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.gridColumnExternalIdAsInt = new Resto.UI.Common.Controls.RestoGrid.RestoGridColumn();
            this.gridColumnExternalTable = new Resto.UI.Common.Controls.RestoGrid.RestoGridColumn();
            this.buttonFixKeys = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEventsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTransferType.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Click += new System.EventHandler(this.ButtonSaveClick);
            // 
            // gridEvents
            // 
            resources.ApplyResources(this.gridEvents, "gridEvents");
            this.gridEvents.ColumnsRemovingAvailable = true;
            // 
            // gridEvents.EmbeddedNavigator
            // 
            this.gridEvents.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridEvents.EmbeddedNavigator.Anchor")));
            this.gridEvents.EmbeddedNavigator.Name = "";
            this.gridEvents.MainView = this.gridEventsView;
            this.gridEvents.MenuItemsFactory = defaultMenuItemsFactory1;
            this.gridEvents.Name = "gridEvents";
            this.gridEvents.RestoreLayout = true;
            this.gridEvents.SaveLayout = false;
            this.gridEvents.ShowAddMenuItem = false;
            this.gridEvents.ShowClipboardMenu = false;
            this.gridEvents.ShowContextMenu = false;
            this.gridEvents.ShowDeleteMenuItem = false;
            this.gridEvents.ShowEditMenuItem = false;
            this.gridEvents.UseMultyColumnSortHelper = false;
            this.gridEvents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridEventsView});
            // 
            // gridEventsView
            // 
            this.gridEventsView.ActiveFilterEnabled = false;
            this.gridEventsView.AllowCopy = false;
            this.gridEventsView.AllowCut = false;
            this.gridEventsView.AllowPaste = false;
            this.gridEventsView.Appearance.FocusedCell.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridEventsView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridEventsView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridEventsView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridEventsView.Appearance.FocusedCell.Options.UseTextOptions = true;
            this.gridEventsView.Appearance.FocusedCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.gridEventsView.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridEventsView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridEventsView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridEventsView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridEventsView.Appearance.FocusedRow.Options.UseTextOptions = true;
            this.gridEventsView.Appearance.FocusedRow.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.gridEventsView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridEventsView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridEventsView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridEventsView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridEventsView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gridEventsView.Appearance.HorzLine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gridEventsView.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridEventsView.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridEventsView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.gridEventsView.Appearance.OddRow.Options.UseBackColor = true;
            this.gridEventsView.Appearance.Row.Options.UseTextOptions = true;
            this.gridEventsView.Appearance.Row.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.gridEventsView.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridEventsView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridEventsView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridEventsView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridEventsView.Appearance.SelectedRow.Options.UseTextOptions = true;
            this.gridEventsView.Appearance.SelectedRow.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.gridEventsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnId,
            this.gridColumnName,
            this.gridColumnNativeClass,
            this.gridColumnNativeAttr,
            this.gridColumnDeleted,
            this.gridColumnArticul,
            this.gridColumnIncludedInMenu,
            this.gridColumnPrice,
            this.gridColumnTransferType,
            this.gridColumnExternalId,
            this.gridColumnExternalType});
            this.gridEventsView.GridControl = this.gridEvents;
            this.gridEventsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            resources.ApplyResources(this.gridEventsView, "gridEventsView");
            this.gridEventsView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridEventsView.Name = "gridEventsView";
            this.gridEventsView.OptionsBehavior.AutoPopulateColumns = false;
            this.gridEventsView.OptionsCustomization.AllowFilter = false;
            this.gridEventsView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridEventsView.OptionsFilter.AllowFilterEditor = false;
            this.gridEventsView.OptionsFilter.AllowMRUFilterList = false;
            this.gridEventsView.OptionsHint.ShowCellHints = false;
            this.gridEventsView.OptionsHint.ShowColumnHeaderHints = false;
            this.gridEventsView.OptionsMenu.EnableColumnMenu = false;
            this.gridEventsView.OptionsMenu.EnableFooterMenu = false;
            this.gridEventsView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridEventsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridEventsView.OptionsSelection.MultiSelect = true;
            this.gridEventsView.OptionsSelection.UseIndicatorForSelection = false;
            this.gridEventsView.OptionsView.EnableAppearanceOddRow = true;
            this.gridEventsView.OptionsView.ShowAutoFilterRow = true;
            this.gridEventsView.OptionsView.ShowDetailButtons = false;
            this.gridEventsView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridEventsView.OptionsView.ShowFooter = true;
            this.gridEventsView.OptionsView.ShowIndicator = false;
            this.gridEventsView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gridEventsView.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.GridEventsViewShowGridMenu);
            // 
            // gridColumnId
            // 
            this.gridColumnId.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnId, "gridColumnId");
            this.gridColumnId.FieldName = "Guid";
            this.gridColumnId.Name = "gridColumnId";
            this.gridColumnId.OptionsColumn.AllowEdit = false;
            this.gridColumnId.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnName
            // 
            this.gridColumnName.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnName, "gridColumnName");
            this.gridColumnName.FieldName = "Name";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.OptionsColumn.AllowEdit = false;
            this.gridColumnName.OptionsColumn.ReadOnly = true;
            this.gridColumnName.SummaryItem.DisplayFormat = resources.GetString("gridColumnName.SummaryItem.DisplayFormat");
            this.gridColumnName.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            // 
            // gridColumnNativeClass
            // 
            this.gridColumnNativeClass.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnNativeClass, "gridColumnNativeClass");
            this.gridColumnNativeClass.FieldName = "NativeType";
            this.gridColumnNativeClass.Name = "gridColumnNativeClass";
            this.gridColumnNativeClass.OptionsColumn.AllowEdit = false;
            this.gridColumnNativeClass.OptionsColumn.ReadOnly = true;
            this.gridColumnNativeClass.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnNativeClass.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnNativeAttr
            // 
            this.gridColumnNativeAttr.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnNativeAttr, "gridColumnNativeAttr");
            this.gridColumnNativeAttr.FieldName = "NativeAttr";
            this.gridColumnNativeAttr.Name = "gridColumnNativeAttr";
            this.gridColumnNativeAttr.OptionsColumn.AllowEdit = false;
            this.gridColumnNativeAttr.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnNativeAttr.OptionsColumn.ReadOnly = true;
            this.gridColumnNativeAttr.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnNativeAttr.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnDeleted
            // 
            this.gridColumnDeleted.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnDeleted, "gridColumnDeleted");
            this.gridColumnDeleted.FieldName = "Deleted";
            this.gridColumnDeleted.Name = "gridColumnDeleted";
            this.gridColumnDeleted.OptionsColumn.AllowEdit = false;
            this.gridColumnDeleted.OptionsColumn.ReadOnly = true;
            this.gridColumnDeleted.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnDeleted.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnArticul
            // 
            this.gridColumnArticul.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnArticul, "gridColumnArticul");
            this.gridColumnArticul.FieldName = "Articul";
            this.gridColumnArticul.Name = "gridColumnArticul";
            this.gridColumnArticul.OptionsColumn.AllowEdit = false;
            this.gridColumnArticul.OptionsColumn.ReadOnly = true;
            this.gridColumnArticul.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnArticul.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnIncludedInMenu
            // 
            this.gridColumnIncludedInMenu.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnIncludedInMenu, "gridColumnIncludedInMenu");
            this.gridColumnIncludedInMenu.FieldName = "IncludedInMenu";
            this.gridColumnIncludedInMenu.Name = "gridColumnIncludedInMenu";
            this.gridColumnIncludedInMenu.OptionsColumn.AllowEdit = false;
            this.gridColumnIncludedInMenu.OptionsColumn.ReadOnly = true;
            this.gridColumnIncludedInMenu.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnIncludedInMenu.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnPrice
            // 
            this.gridColumnPrice.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnPrice, "gridColumnPrice");
            this.gridColumnPrice.FieldName = "Price";
            this.gridColumnPrice.Name = "gridColumnPrice";
            this.gridColumnPrice.OptionsColumn.AllowEdit = false;
            this.gridColumnPrice.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnTransferType
            // 
            this.gridColumnTransferType.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnTransferType, "gridColumnTransferType");
            this.gridColumnTransferType.FieldName = "TransferType";
            this.gridColumnTransferType.Name = "gridColumnTransferType";
            this.gridColumnTransferType.OptionsColumn.AllowEdit = false;
            this.gridColumnTransferType.OptionsColumn.ReadOnly = true;
            this.gridColumnTransferType.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnTransferType.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnExternalId
            // 
            this.gridColumnExternalId.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnExternalId, "gridColumnExternalId");
            this.gridColumnExternalId.FieldName = "ExternalId";
            this.gridColumnExternalId.Name = "gridColumnExternalId";
            this.gridColumnExternalId.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnExternalId.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnExternalType
            // 
            this.gridColumnExternalType.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnExternalType, "gridColumnExternalType");
            this.gridColumnExternalType.FieldName = "ExternalType";
            this.gridColumnExternalType.Name = "gridColumnExternalType";
            this.gridColumnExternalType.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnExternalType.OptionsFilter.AllowFilter = false;
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancelClick);
            // 
            // buttonUpdate
            // 
            resources.ApplyResources(this.buttonUpdate, "buttonUpdate");
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.Click += new System.EventHandler(this.ButtonUpdateClick);
            // 
            // buttonCheck
            // 
            resources.ApplyResources(this.buttonCheck, "buttonCheck");
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
            // 
            // comboBoxTransferType
            // 
            resources.ApplyResources(this.comboBoxTransferType, "comboBoxTransferType");
            this.comboBoxTransferType.Name = "comboBoxTransferType";
            this.comboBoxTransferType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxTransferType.Properties.Buttons"))))});
            this.comboBoxTransferType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // buttonClear
            // 
            resources.ApplyResources(this.buttonClear, "buttonClear");
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Click += new System.EventHandler(this.ButtonClearClick);
            // 
            // buttonGroupImport
            // 
            resources.ApplyResources(this.buttonGroupImport, "buttonGroupImport");
            this.buttonGroupImport.Image = global::ViewFilesUtility.Properties.Resources.Down;
            this.buttonGroupImport.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            this.buttonGroupImport.Name = "buttonGroupImport";
            this.buttonGroupImport.Click += new System.EventHandler(this.ButtonGroupImportClick);
            // 
            // buttonSaveToCsv
            // 
            resources.ApplyResources(this.buttonSaveToCsv, "buttonSaveToCsv");
            this.buttonSaveToCsv.Name = "buttonSaveToCsv";
            this.buttonSaveToCsv.Click += new System.EventHandler(this.ButtonSaveToCsvClick);
            // 
            // contextMenuAction
            // 
            this.contextMenuAction.Name = "contextMenuAction";
            resources.ApplyResources(this.contextMenuAction, "contextMenuAction");
            // 
            // gridColumnExternalIdAsInt
            // 
            this.gridColumnExternalIdAsInt.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnExternalIdAsInt, "gridColumnExternalIdAsInt");
            this.gridColumnExternalIdAsInt.FieldName = "ExternalIdAsInt";
            this.gridColumnExternalIdAsInt.Name = "gridColumnExternalIdAsInt";
            this.gridColumnExternalIdAsInt.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnExternalIdAsInt.OptionsFilter.AllowFilter = false;
            // 
            // gridColumnExternalTable
            // 
            this.gridColumnExternalTable.BoundedDataId = null;
            resources.ApplyResources(this.gridColumnExternalTable, "gridColumnExternalTable");
            this.gridColumnExternalTable.FieldName = "ExternalTable";
            this.gridColumnExternalTable.Name = "gridColumnExternalTable";
            this.gridColumnExternalTable.OptionsColumn.AllowEdit = false;
            this.gridColumnExternalTable.OptionsColumn.ReadOnly = true;
            this.gridColumnExternalTable.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnExternalTable.OptionsFilter.AllowFilter = false;
            // 
            // buttonFixKeys
            // 
            resources.ApplyResources(this.buttonFixKeys, "buttonFixKeys");
            this.buttonFixKeys.Name = "buttonFixKeys";
            this.buttonFixKeys.Click += new System.EventHandler(this.buttonFixKeys_Click);
            // 
            // EditMapping
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonFixKeys);
            this.Controls.Add(this.comboBoxTransferType);
            this.Controls.Add(this.buttonGroupImport);
            this.Controls.Add(this.buttonCheck);
            this.Controls.Add(this.buttonSaveToCsv);
            this.Controls.Add(this.buttonUpdate);
            this.Controls.Add(this.buttonClear);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.gridEvents);
            this.Controls.Add(this.buttonSave);
            this.Name = "EditMapping";
            this.ShowIcon = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EditMapping_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gridEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEventsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxTransferType.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
