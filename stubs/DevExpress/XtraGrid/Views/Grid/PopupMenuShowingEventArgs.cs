// Stand-in for DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs (DevExpress, not served): a context menu is
// about to show; a handler may change its items, replace it or cancel it.
using System;
using System.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, Point point, bool allow)
        {
            MenuType = menuType; Menu = menu; HitInfo = hitInfo; Point = point; Allow = allow;
        }

        public GridMenuType MenuType { get; private set; }
        public GridViewMenu Menu { get; set; }
        public GridHitInfo HitInfo { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }
}
