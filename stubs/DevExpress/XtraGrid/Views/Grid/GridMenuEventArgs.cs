// Stand-in for DevExpress.XtraGrid.Views.Grid.GridMenuEventArgs (DevExpress, not served): the older form of the menu
// showing event's data.
using System.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridMenuEventArgs : PopupMenuShowingEventArgs
    {
        public GridMenuEventArgs(GridViewMenu menu, GridHitInfo hitInfo) : base(GridMenuType.User, menu, hitInfo, hitInfo?.HitPoint ?? Point.Empty, true) { }

        public GridMenuEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, Point point, bool allow) : base(menuType, menu, hitInfo, point, allow) { }
    }
}
