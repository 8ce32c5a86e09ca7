// Stand-in for DevExpress.XtraTab.ViewInfo.XtraTabHitInfo (DevExpress, not served): the part and page of a tab control
// at a point.
using System.Drawing;

namespace DevExpress.XtraTab.ViewInfo
{
    public class XtraTabHitInfo
    {
        public XtraTabHitInfo(XtraTabHitTest hitTest, XtraTabPage page, Point hitPoint) { HitTest = hitTest; Page = page; HitPoint = hitPoint; }

        public XtraTabHitTest HitTest { get; private set; }
        public XtraTabPage Page { get; private set; }
        public Point HitPoint { get; private set; }
        public bool InPageControlBox { get { return HitTest == XtraTabHitTest.PageHeaderButtons; } }
        public bool IsValid { get { return HitTest != XtraTabHitTest.None; } }
    }
}
