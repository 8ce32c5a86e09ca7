// Stand-in for DevExpress.XtraTab.ViewInfo.BaseTabHeaderViewInfo (DevExpress, not served): the header strip of a tab
// control: its bounds and each shown page's header (from the WinForms tab rectangles); CalcRows lays the headers in a
// rectangle.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTab.ViewInfo
{
    public class BaseTabHeaderViewInfo
    {
        public BaseTabHeaderViewInfo(BaseTabControlViewInfo viewInfo) { ViewInfo = viewInfo; }

        public BaseTabControlViewInfo ViewInfo { get; private set; }
        public IXtraTab TabControl { get { return ViewInfo.TabControl; } }

        public Rectangle Bounds
        {
            get
            {
                var c = (TabControl)TabControl;
                CalcRows(new Rectangle(0, 0, c.Width, c.Height), Size.Empty);
                return Rows;
            }
        }

        /// <summary>The rectangle the header rows were laid out in.</summary>
        protected Rectangle Rows { get; private set; }

        public PageViewInfoCollection AllPages
        {
            get
            {
                var c = (TabControl)TabControl;
                var all = new PageViewInfoCollection();
                for (int i = 0; i < c.TabPages.Count; i++) all.Add(new BaseTabPageViewInfo(c.TabPages[i] as XtraTabPage, c.GetTabRect(i)));
                return all;
            }
        }

        /// <summary>Lays the header rows in rect (the header strip: the control's width by its header height).</summary>
        protected virtual void CalcRows(Rectangle rect, Size buttonsSize)
        {
            var c = (TabControl)TabControl;
            Rectangle d = c.DisplayRectangle;
            int h = TabControl.HeaderLocation == TabHeaderLocation.Bottom ? c.Height - d.Bottom : TabControl.HeaderLocation == TabHeaderLocation.Top ? d.Top : 0;
            int w = TabControl.HeaderLocation == TabHeaderLocation.Left ? d.Left : TabControl.HeaderLocation == TabHeaderLocation.Right ? c.Width - d.Right : rect.Width;
            Rows = new Rectangle(rect.X, rect.Y, w, h);
        }
    }
}
