// Stand-in for DevExpress.XtraGrid.Menu.GridViewMenu (DevExpress, not served): a context menu of a grid view.
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Menu
{
    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view) { View = view; }

        public GridView View { get; private set; }
    }
}
