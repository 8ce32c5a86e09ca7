// Stand-in for DevExpress.XtraTab.TabPageChangingEventArgs (DevExpress, not served): the selected page is about to
// change; a handler may cancel it.
using System.ComponentModel;

namespace DevExpress.XtraTab
{
    public class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
}
