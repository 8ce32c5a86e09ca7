// Stand-in for DevExpress.XtraTab.ViewInfo.ClosePageButtonEventArgs (DevExpress, not served): the page whose close
// button was clicked.
using System;

namespace DevExpress.XtraTab.ViewInfo
{
    public class ClosePageButtonEventArgs : EventArgs
    {
        public ClosePageButtonEventArgs(XtraTabPage page) { Page = page; }

        public XtraTabPage Page { get; private set; }
    }
}
