// Stand-in for DevExpress.XtraGrid.Localization.GridLocalizer (DevExpress, not served): the grid's texts; Active is the
// localizer in use (a handler may replace it).
using DevExpress.Utils.Localization;

namespace DevExpress.XtraGrid.Localization
{
    public class GridLocalizer : XtraLocalizer<GridStringId>
    {
        private static GridLocalizer FActive = new GridLocalizer();

        public static GridLocalizer Active { get { return FActive; } set { FActive = value ?? new GridLocalizer(); } }

        public override string GetLocalizedString(GridStringId id)
        {
            switch (id)
            {
                case GridStringId.MenuColumnSortAscending: return "Sort Ascending";
                case GridStringId.MenuColumnSortDescending: return "Sort Descending";
                case GridStringId.MenuColumnClearSorting: return "Clear Sorting";
                case GridStringId.MenuColumnBestFit: return "Best Fit";
                default: return base.GetLocalizedString(id);
            }
        }
    }
}
