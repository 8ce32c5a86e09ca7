// Stand-in for DevExpress.XtraGrid.Menu.GridViewColumnMenu (DevExpress, not served): the context menu of a column
// header: sort ascending or descending, clear sorting, best fit.
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewColumnMenu : GridViewMenu
    {
        public GridViewColumnMenu(GridView view) : base(view) { }

        public GridColumn Column { get; private set; }

        /// <summary>
        /// Builds only the sort, clear-sorting and best-fit items; the DevExpress column header
        /// menu also offers grouping, column hiding, the column chooser and filtering.
        /// </summary>
        public void Init(GridColumn column)
        {
            Column = column;
            Items.Clear();
            if (column == null) return;
            XtraLocalizerText t = id => GridLocalizer.Active.GetLocalizedString(id);
            bool sort = column.OptionsColumn.AllowSort != DevExpress.Utils.DefaultBoolean.False && View.OptionsCustomization.AllowSort;
            Items.Add(new DXMenuItem(t(GridStringId.MenuColumnSortAscending), (s, e) => { View.ClearSorting(); column.SortOrder = ColumnSortOrder.Ascending; }) { Enabled = sort });
            Items.Add(new DXMenuItem(t(GridStringId.MenuColumnSortDescending), (s, e) => { View.ClearSorting(); column.SortOrder = ColumnSortOrder.Descending; }) { Enabled = sort });
            Items.Add(new DXMenuItem(t(GridStringId.MenuColumnClearSorting), (s, e) => column.SortOrder = ColumnSortOrder.None) { Enabled = column.SortOrder != ColumnSortOrder.None });
            Items.Add(new DXMenuItem(t(GridStringId.MenuColumnBestFit), (s, e) => column.BestFit()) { BeginGroup = true });
        }

        private delegate string XtraLocalizerText(GridStringId id);
    }
}
