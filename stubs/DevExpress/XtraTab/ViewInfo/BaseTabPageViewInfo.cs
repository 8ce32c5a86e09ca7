// Stand-in for DevExpress.XtraTab.ViewInfo.BaseTabPageViewInfo (DevExpress, not served): a page header's bounds.
using System.Drawing;

namespace DevExpress.XtraTab.ViewInfo
{
    public class BaseTabPageViewInfo
    {
        public BaseTabPageViewInfo(XtraTabPage page, Rectangle bounds) { Page = page; Bounds = bounds; }

        public XtraTabPage Page { get; private set; }
        public Rectangle Bounds { get; private set; }
    }
}
