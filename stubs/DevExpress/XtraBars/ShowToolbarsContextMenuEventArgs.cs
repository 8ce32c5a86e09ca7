// Stand-in for DevExpress.XtraBars.ShowToolbarsContextMenuEventArgs (DevExpress, not served): the toolbars' context
// menu is about to show; a handler may add item links to it.
using System;

namespace DevExpress.XtraBars
{
    public class ShowToolbarsContextMenuEventArgs : EventArgs
    {
        public ShowToolbarsContextMenuEventArgs(BarItemLinkCollection itemLinks) { ItemLinks = itemLinks; }

        public BarItemLinkCollection ItemLinks { get; private set; }
    }
}
