// Replacement for the DevExpress WinForms suite (commercial, not served): the grid. GridControl
// hosts a virtual-mode DataGridView that shows the DataSource list through the main view's
// visible columns; rows are shown in list order, so a row handle is the list index.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class GridControl : Control, ISupportInitialize
    {
        private BaseView mainView;
        private object dataSource;

        public GridControl()
        {
            Grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window
            };
            Grid.CellValueNeeded += GridCellValueNeeded;
            Grid.CellValuePushed += GridCellValuePushed;
            Grid.CurrentCellDirtyStateChanged += GridCurrentCellDirtyStateChanged;
            Grid.ColumnWidthChanged += (sender, e) => ((GridColumn)e.Column.Tag).Width = e.Column.Width;
            Grid.CellDoubleClick += (sender, e) => OnDoubleClick(e);
            Grid.ContextMenuStrip = new ContextMenuStrip();
            Grid.ContextMenuStrip.Opening += GridContextMenuOpening;
            Controls.Add(Grid);
        }

        internal DataGridView Grid { get; }

        public GridControlNavigator EmbeddedNavigator { get; } = new GridControlNavigator();

        public List<BaseView> ViewCollection { get; } = new List<BaseView>();

        /// <summary>
        /// Write-only here, whereas DevExpress also reads the main view back. Setting it does not
        /// rebuild the grid, so a view set after DataSource shows only at the next
        /// RefreshDataSource.
        /// </summary>
        public BaseView MainView
        {
            set { mainView = value; }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                RefreshDataSource();
            }
        }

        /// <summary>
        /// Only a source that implements IList is shown. A DataTable or another IListSource, which
        /// DevExpress binds, leaves the grid with no columns and no rows.
        /// </summary>
        private IList List
        {
            get { return dataSource as IList; }
        }

        /// <summary>Rebuilds the shown columns and rows from the view and the (possibly changed) list.</summary>
        public void RefreshDataSource()
        {
            // A cell left in edit is committed first; clearing the columns under it fails.
            Grid.EndEdit();
            Grid.CurrentCell = null;
            Grid.Columns.Clear();
            GridView view = mainView as GridView;
            if (view == null || List == null)
            {
                return;
            }
            PropertyDescriptorCollection properties = ListBindingHelper.GetListItemProperties(dataSource);
            foreach (GridColumn column in view.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
            {
                System.Type type = properties.Find(column.FieldName, false)?.PropertyType;
                DataGridViewColumn shown = type == typeof(bool) || type == typeof(bool?) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
                shown.HeaderText = column.Caption;
                shown.Width = column.Width;
                shown.Tag = column;
                shown.ReadOnly = !column.OptionsColumn.AllowEdit || column.OptionsColumn.ReadOnly;
                // Headers never sort here, and OptionsColumn.AllowSort is not read. A DevExpress
                // view sorts on a header click unless sorting is forbidden.
                shown.SortMode = DataGridViewColumnSortMode.NotSortable;
                Grid.Columns.Add(shown);
            }
            if (Grid.Columns.Count > 0)
            {
                Grid.RowCount = List.Count;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private PropertyDescriptor Property(int row, int column, out object item)
        {
            item = List != null && row < List.Count ? List[row] : null;
            return item == null ? null : TypeDescriptor.GetProperties(item)[((GridColumn)Grid.Columns[column].Tag).FieldName];
        }

        private void GridCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            object item;
            PropertyDescriptor property = Property(e.RowIndex, e.ColumnIndex, out item);
            object value = property?.GetValue(item);
            FormatInfo format = ((GridColumn)Grid.Columns[e.ColumnIndex].Tag).DisplayFormat;
            if (value is bool || value == null)
            {
                e.Value = value;
            }
            else
            {
                e.Value = format.FormatType != FormatType.None && value is System.IFormattable formattable ? formattable.ToString(format.FormatString, null) : value.ToString();
            }
        }

        private void GridCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            object item;
            Property(e.RowIndex, e.ColumnIndex, out item)?.SetValue(item, e.Value);
        }

        /// <summary>A check box click is written to the row at once, not when the cell is left.</summary>
        private void GridCurrentCellDirtyStateChanged(object sender, System.EventArgs e)
        {
            if (Grid.IsCurrentCellDirty && Grid.CurrentCell is DataGridViewCheckBoxCell)
            {
                Grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>The grid's own (empty) menu stands for the right click, so no parent's menu opens over it.</summary>
        private void GridContextMenuOpening(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            (mainView as GridView)?.ShowMenu(PointToClient(Cursor.Position));
        }
    }

    public class GridControlNavigator
    {
        public string Name { get; set; }
        public AnchorStyles Anchor { get; set; }
    }

    public class GridColumnSummaryItem
    {
        public string DisplayFormat { get; set; }
        public SummaryItemType SummaryType { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Name { get; set; }
        public string FieldName { get; set; } = "";
        public UnboundColumnType UnboundType { get; set; }
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public string Caption { get; set; } = "";
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public DefaultBoolean AllowSort { get; set; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ScrollVisibility
    {
        Always
    }

    public enum ShowFilterPanelMode
    {
        Never
    }

    public class BaseView : ISupportInitialize
    {
        public string Name { get; set; }
        public GridControl GridControl { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GroupFooterShowMode
    {
        VisibleAlways
    }

    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public class GridMenuEventArgs : System.EventArgs
    {
        public GridMenuEventArgs(GridHitInfo hitInfo)
        {
            HitInfo = hitInfo;
        }

        public GridViewMenu Menu { get; set; }
        public bool Allow { get; set; } = true;
        public GridHitInfo HitInfo { get; }
    }

    public class GridGroupSummaryItem
    {
        /// <summary>
        /// All four arguments are dropped, so no group summary is ever computed or shown, unlike in
        /// DevExpress. GroupSummary only collects these empty items.
        /// </summary>
        public GridGroupSummaryItem(SummaryItemType summaryType, string fieldName, GridColumn showInColumn, string displayFormat)
        {
        }
    }

    public class GridView : BaseView
    {
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        public List<GridGroupSummaryItem> GroupSummary { get; } = new List<GridGroupSummaryItem>();
        public bool ActiveFilterEnabled { get; set; } = true;
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        /// <summary>
        /// These option and appearance objects only hold values. Nothing in this stub reads them,
        /// so settings such as ShowGroupPanel, ShowFooter, MultiSelect or the row colours change
        /// nothing on screen, unlike in DevExpress.
        /// </summary>
        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

        public event GridMenuEventHandler ShowGridMenu;

        private DataGridView Grid
        {
            get { return GridControl.Grid; }
        }

        /// <summary>The current row, else the first row as the one focused by default; -1 in an empty grid.</summary>
        public int FocusedRowHandle
        {
            get { return Grid.CurrentCell != null ? Grid.CurrentCell.RowIndex : Grid.RowCount > 0 ? 0 : -1; }
        }

        /// <summary>Takes a point in GridControl client coordinates.</summary>
        public GridHitInfo CalcHitInfo(Point point)
        {
            DataGridView.HitTestInfo hit = Grid.HitTest(point.X - Grid.Left, point.Y - Grid.Top);
            return new GridHitInfo
            {
                InRow = hit.RowIndex >= 0,
                InRowCell = hit.Type == DataGridViewHitTestType.Cell,
                RowHandle = hit.RowIndex
            };
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < Grid.RowCount;
        }

        /// <summary>
        /// Rows are never sorted, grouped or filtered here, so a valid handle is returned unchanged
        /// as the list index. DevExpress maps the handle through the view's sorting and grouping.
        /// </summary>
        public int GetDataSourceRowIndex(int rowHandle)
        {
            return IsValidRowHandle(rowHandle) ? rowHandle : -1;
        }

        /// <summary>
        /// Does nothing here; only EndDataUpdate acts, by rebuilding all columns and rows.
        /// DevExpress locks view updates between the two calls.
        /// </summary>
        public void BeginDataUpdate()
        {
        }

        public void EndDataUpdate()
        {
            GridControl?.RefreshDataSource();
        }

        /// <summary>Raises ShowGridMenu for a right click and shows the menu the handlers filled.</summary>
        internal void ShowMenu(Point point)
        {
            GridMenuEventArgs e = new GridMenuEventArgs(CalcHitInfo(point));
            ShowGridMenu?.Invoke(this, e);
            if (e.Allow && e.Menu != null && e.Menu.Items.Count > 0)
            {
                e.Menu.Show(GridControl, point);
            }
        }
    }

    public class GridViewAppearances
    {
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
    }

    public class GridOptionsView
    {
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool EnableAppearanceOddRow { get; set; }
        public bool RowAutoHeight { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
    }

    public class GridOptionsBehavior
    {
        public bool AutoPopulateColumns { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class GridOptionsHint
    {
        public bool ShowCellHints { get; set; } = true;
        public bool ShowColumnHeaderHints { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool MultiSelect { get; set; }
        public bool UseIndicatorForSelection { get; set; } = true;
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public bool InRowCell { get; set; }
        public bool InRow { get; set; }
        public int RowHandle { get; set; }
    }
}

namespace DevExpress.XtraGrid.Menu
{
    /// <summary>The menu a ShowGridMenu handler fills; its Items are ToolStripItems.</summary>
    public class GridViewMenu : ContextMenuStrip
    {
        public GridViewMenu(GridView view)
        {
        }
    }
}
