// Stand-in for DevExpress.XtraBars.BarStaticItem (DevExpress, not served): a text (label) on a bar.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarStaticItem : BarItem
    {
        public StringAlignment TextAlignment { get; set; }
        public bool AutoSize { get; set; } = true;
        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }
        public BarStaticItemSize AutoSizeMode { get; set; } = BarStaticItemSize.Content;

        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            var l = new ToolStripLabel();
            if (!AutoSize && Width > 0) { l.AutoSize = false; l.Width = Width; }
            return l;
        }
    }
}
