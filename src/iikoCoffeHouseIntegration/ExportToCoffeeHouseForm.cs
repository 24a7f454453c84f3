/*
 * A dialog shows cafe sessions in a grid so the user can tick which ones to export. Each row is a
 * CafeSessionExt built from an ExternalCafeSession. The caller assigns the list through
 * CafeSessions and shows the form. The getter returns that same list, so after OK the Selected
 * flags edited in the grid can be read from it. Only the Selected column allows editing.
 */
using System.Collections.Generic;
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Resto.Data;
using Resto.UI.Common.Controls.RestoGrid;

namespace iikoCoffeHouseIntegration
{
    /// <summary>
    /// One grid row: only Selected has a public setter, and the other values are fixed when the row
    /// is constructed.
    /// </summary>
    [Serializable]
    public sealed class CafeSessionExt
    {
        public int? Number { get; private set; }

        public DateTime? OpenDate { get; private set; }

        public DateTime? EndDate { get; private set; }

        public DateTime? OperDay { get; private set; }

        public bool Selected { get; set; }

        public int NumberIikoRms { get; private set; }

        public int? NumberFiscal { get; private set; }

        public Guid? Id { get; private set; }

        internal CafeSessionExt()
        {
        }

        /// <summary>
        /// Copies the session's values directly, except OperDay, which is converted with
        /// ToDateTime.
        /// </summary>
        internal CafeSessionExt(ExternalCafeSession session)
        {
            Number = session.ExportSessionNumber;
            OpenDate = session.DateTimeOpened;
            EndDate = session.DateTimeClosed;
            NumberIikoRms = session.SessionNumber;
            NumberFiscal = session.SessionFiscalNumber;
            Id = session.NativeId;
            OperDay = session.OperDay.ToDateTime();
        }
    }

    public class ExportToCoffeeHouseForm : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private LabelControl labelInfo2;
        private SimpleButton buttonCancel;
        private SimpleButton buttonStart;
        private RestoGrid gridOperationalDays;
        private GridView gridViewOperationalDays;
        private GridColumn columnSelected;
        private GridColumn columnNumber;
        private GridColumn columnOpenDate;
        private GridColumn columnEndDate;
        private GridColumn columnOperDate;
        private GridColumn columnNumberIikoRms;
        private GridColumn columnNumberFiscal;

        public ExportToCoffeeHouseForm()
        {
            InitializeComponent();
        }

        public List<CafeSessionExt> CafeSessions
        {
            // Returns null if the data source was set to anything other than a
            // List<CafeSessionExt>.
            get { return gridOperationalDays.DataSource as List<CafeSessionExt>; }
            set { gridOperationalDays.DataSource = value; }
        }

        /// <summary>
        /// The button's DialogResult is also OK, so the dialog closes with OK either way.
        /// </summary>
        private void buttonStart_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose call, not during
        /// finalization.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelInfo2 = new LabelControl();
            this.buttonCancel = new SimpleButton();
            this.buttonStart = new SimpleButton();
            this.gridOperationalDays = new RestoGrid();
            this.gridViewOperationalDays = new GridView();
            this.columnSelected = new GridColumn();
            this.columnNumber = new GridColumn();
            this.columnOperDate = new GridColumn();
            this.columnOpenDate = new GridColumn();
            this.columnEndDate = new GridColumn();
            this.columnNumberIikoRms = new GridColumn();
            this.columnNumberFiscal = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridOperationalDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOperationalDays)).BeginInit();
            this.SuspendLayout();
            // 
            // labelInfo2
            // 
            this.labelInfo2.Location = new Point(12, 4);
            this.labelInfo2.Name = "labelInfo2";
            this.labelInfo2.Size = new Size(210, 13);
            this.labelInfo2.TabIndex = 3;
            this.labelInfo2.Text = "Выберите кассовые смены для экспорта:";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new Point(728, 406);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Отмена";
            // 
            // buttonStart
            // 
            this.buttonStart.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonStart.DialogResult = DialogResult.OK;
            this.buttonStart.Location = new Point(647, 406);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new Size(75, 23);
            this.buttonStart.TabIndex = 7;
            this.buttonStart.Text = "Выгрузить";
            this.buttonStart.Click += new EventHandler(this.buttonStart_Click);
            // 
            // gridOperationalDays
            // 
            this.gridOperationalDays.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridOperationalDays.ColumnsRemovingAvailable = false;
            this.gridOperationalDays.EmbeddedNavigator.Name = "";
            this.gridOperationalDays.EmptyGridLabel = "Список пуст";
            this.gridOperationalDays.EmptyGridLabelFont = new Font("Verdana", 30f);
            this.gridOperationalDays.Location = new Point(12, 23);
            this.gridOperationalDays.MainView = this.gridViewOperationalDays;
            this.gridOperationalDays.Name = "gridOperationalDays";
            this.gridOperationalDays.RestoreLayout = true;
            this.gridOperationalDays.ShowAddMenuItem = false;
            this.gridOperationalDays.ShowClipboardMenu = false;
            this.gridOperationalDays.ShowContextMenu = false;
            this.gridOperationalDays.ShowDeleteMenuItem = false;
            this.gridOperationalDays.ShowEditMenuItem = false;
            this.gridOperationalDays.Size = new Size(791, 377);
            this.gridOperationalDays.TabIndex = 4;
            this.gridOperationalDays.TabStop = false;
            this.gridOperationalDays.UseMultyColumnSortHelper = false;
            this.gridOperationalDays.ViewCollection.AddRange(new BaseView[] { this.gridViewOperationalDays });
            // 
            // gridViewOperationalDays
            // 
            this.gridViewOperationalDays.Appearance.FocusedCell.BackColor = Color.LightSteelBlue;
            this.gridViewOperationalDays.Appearance.FocusedCell.ForeColor = Color.Black;
            this.gridViewOperationalDays.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewOperationalDays.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewOperationalDays.Appearance.FocusedRow.BackColor = Color.LightSteelBlue;
            this.gridViewOperationalDays.Appearance.FocusedRow.ForeColor = Color.Black;
            this.gridViewOperationalDays.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewOperationalDays.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewOperationalDays.Appearance.HideSelectionRow.BackColor = Color.LightSteelBlue;
            this.gridViewOperationalDays.Appearance.HideSelectionRow.ForeColor = Color.Black;
            this.gridViewOperationalDays.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewOperationalDays.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewOperationalDays.Appearance.HorzLine.BackColor = Color.FromArgb(245, 245, 245);
            this.gridViewOperationalDays.Appearance.HorzLine.ForeColor = Color.FromArgb(245, 245, 245);
            this.gridViewOperationalDays.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewOperationalDays.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridViewOperationalDays.Appearance.OddRow.BackColor = Color.FromArgb(245, 245, 245);
            this.gridViewOperationalDays.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewOperationalDays.Appearance.SelectedRow.BackColor = Color.LightSteelBlue;
            this.gridViewOperationalDays.Appearance.SelectedRow.ForeColor = Color.Black;
            this.gridViewOperationalDays.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewOperationalDays.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewOperationalDays.Columns.AddRange(new GridColumn[] {
                this.columnSelected,
                this.columnNumber,
                this.columnOperDate,
                this.columnOpenDate,
                this.columnEndDate,
                this.columnNumberIikoRms,
                this.columnNumberFiscal});
            this.gridViewOperationalDays.GridControl = this.gridOperationalDays;
            this.gridViewOperationalDays.Name = "gridViewOperationalDays";
            this.gridViewOperationalDays.OptionsCustomization.AllowFilter = false;
            this.gridViewOperationalDays.OptionsCustomization.AllowGroup = false;
            this.gridViewOperationalDays.OptionsMenu.EnableColumnMenu = false;
            this.gridViewOperationalDays.OptionsMenu.EnableFooterMenu = false;
            this.gridViewOperationalDays.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewOperationalDays.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewOperationalDays.OptionsView.RowAutoHeight = true;
            this.gridViewOperationalDays.OptionsView.ShowGroupPanel = false;
            this.gridViewOperationalDays.OptionsView.ShowIndicator = false;
            // 
            // columnSelected
            // 
            this.columnSelected.FieldName = "Selected";
            this.columnSelected.Name = "columnSelected";
            this.columnSelected.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.columnSelected.OptionsColumn.AllowSize = false;
            this.columnSelected.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.columnSelected.UnboundType = UnboundColumnType.Boolean;
            this.columnSelected.Visible = true;
            this.columnSelected.VisibleIndex = 0;
            this.columnSelected.Width = 23;
            // 
            // columnNumber
            // 
            this.columnNumber.AppearanceCell.BackColor = Color.WhiteSmoke;
            this.columnNumber.AppearanceCell.Options.UseBackColor = true;
            this.columnNumber.Caption = "Номер";
            this.columnNumber.FieldName = "Number";
            this.columnNumber.Name = "columnNumber";
            this.columnNumber.OptionsColumn.AllowEdit = false;
            this.columnNumber.UnboundType = UnboundColumnType.Integer;
            this.columnNumber.Visible = true;
            this.columnNumber.VisibleIndex = 1;
            this.columnNumber.Width = 58;
            // 
            // columnOperDate
            // 
            this.columnOperDate.AppearanceCell.BackColor = Color.WhiteSmoke;
            this.columnOperDate.AppearanceCell.Options.UseBackColor = true;
            this.columnOperDate.AppearanceCell.Options.UseTextOptions = true;
            this.columnOperDate.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.columnOperDate.Caption = "Операц. день";
            this.columnOperDate.FieldName = "OperDay";
            this.columnOperDate.Name = "columnOperDate";
            this.columnOperDate.OptionsColumn.AllowEdit = false;
            this.columnOperDate.UnboundType = UnboundColumnType.DateTime;
            this.columnOperDate.Visible = true;
            this.columnOperDate.VisibleIndex = 2;
            this.columnOperDate.Width = 148;
            // 
            // columnOpenDate
            // 
            this.columnOpenDate.AppearanceCell.BackColor = Color.WhiteSmoke;
            this.columnOpenDate.AppearanceCell.Options.UseBackColor = true;
            this.columnOpenDate.AppearanceCell.Options.UseTextOptions = true;
            this.columnOpenDate.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.columnOpenDate.Caption = "Открыт";
            this.columnOpenDate.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            this.columnOpenDate.DisplayFormat.FormatType = FormatType.DateTime;
            this.columnOpenDate.FieldName = "OpenDate";
            this.columnOpenDate.Name = "columnOpenDate";
            this.columnOpenDate.OptionsColumn.AllowEdit = false;
            this.columnOpenDate.UnboundType = UnboundColumnType.DateTime;
            this.columnOpenDate.Visible = true;
            this.columnOpenDate.VisibleIndex = 3;
            this.columnOpenDate.Width = 150;
            // 
            // columnEndDate
            // 
            this.columnEndDate.AppearanceCell.BackColor = Color.WhiteSmoke;
            this.columnEndDate.AppearanceCell.Options.UseBackColor = true;
            this.columnEndDate.AppearanceCell.Options.UseTextOptions = true;
            this.columnEndDate.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.columnEndDate.Caption = "Закрыт";
            this.columnEndDate.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm:ss";
            this.columnEndDate.DisplayFormat.FormatType = FormatType.DateTime;
            this.columnEndDate.FieldName = "EndDate";
            this.columnEndDate.Name = "columnEndDate";
            this.columnEndDate.OptionsColumn.AllowEdit = false;
            this.columnEndDate.UnboundType = UnboundColumnType.DateTime;
            this.columnEndDate.Visible = true;
            this.columnEndDate.VisibleIndex = 4;
            this.columnEndDate.Width = 136;
            // 
            // columnNumberIikoRms
            // 
            this.columnNumberIikoRms.Caption = "Номер смены в iiko";
            this.columnNumberIikoRms.FieldName = "NumberIikoRms";
            this.columnNumberIikoRms.Name = "columnNumberIikoRms";
            this.columnNumberIikoRms.OptionsColumn.AllowEdit = false;
            this.columnNumberIikoRms.Visible = true;
            this.columnNumberIikoRms.VisibleIndex = 5;
            this.columnNumberIikoRms.Width = 131;
            // 
            // columnNumberFiscal
            // 
            this.columnNumberFiscal.Caption = "Фиск. номер смены";
            this.columnNumberFiscal.FieldName = "NumberFiscal";
            this.columnNumberFiscal.Name = "columnNumberFiscal";
            this.columnNumberFiscal.OptionsColumn.AllowEdit = false;
            this.columnNumberFiscal.Visible = true;
            this.columnNumberFiscal.VisibleIndex = 6;
            this.columnNumberFiscal.Width = 143;
            // 
            // ExportToCoffeeHouseForm
            // 
            this.AcceptButton = this.buttonStart;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(817, 441);
            this.Controls.Add(this.gridOperationalDays);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.labelInfo2);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new Size(483, 465);
            this.Name = "ExportToCoffeeHouseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Параметры экспорта для 1C КУТ/ЗУП";
            ((System.ComponentModel.ISupportInitialize)(this.gridOperationalDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewOperationalDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
