// Replacement for the maker's UI framework (Resto.UI.Common.Controls.RestoGrid): the grid, view and
// column on the DevExpress replacement; the extra settings are plain values.
using System.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace Resto.UI.Common.Controls.RestoGrid
{
    public class RestoGrid : GridControl
    {
        public bool ColumnsRemovingAvailable { get; set; }
        public bool RestoreLayout { get; set; }
        public bool SaveLayout { get; set; }
        public bool ShowAddMenuItem { get; set; }
        public bool ShowClipboardMenu { get; set; }
        public bool ShowContextMenu { get; set; }
        public bool ShowDeleteMenuItem { get; set; }
        public bool ShowEditMenuItem { get; set; }
        public bool UseMultyColumnSortHelper { get; set; }
        public string EmptyGridLabel { get; set; }
        public Font EmptyGridLabelFont { get; set; }
        public DefaultMenuItemsFactory MenuItemsFactory { get; set; }
    }

    public class RestoGridView : GridView
    {
        public bool AllowCopy { get; set; }
        public bool AllowCut { get; set; }
        public bool AllowPaste { get; set; }
    }

    public class RestoGridColumn : GridColumn
    {
        public object BoundedDataId { get; set; }
    }

    public class DefaultMenuItemsFactory
    {
    }
}
