// Stand-in for DevExpress.XtraBars.BarStaticItem (DevExpress, not served): a text (label) on a bar.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public class BarStaticItem : BarItem
    {
        /// <summary>
        /// TextAlignment and Border are only stored in this stub and never reach the label, while
        /// the DevExpress item aligns its caption by TextAlignment and draws the chosen border.
        /// </summary>
        public StringAlignment TextAlignment { get; set; }
        public BarStaticItemSize AutoSize { get; set; } = BarStaticItemSize.Content;
        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }

        internal override ToolStripItem CreateView(BarItemLink link, bool inMenu)
        {
            var l = new ToolStripStatusLabel { Spring = AutoSize == BarStaticItemSize.Spring };
            if (AutoSize == BarStaticItemSize.None && Width > 0) { l.AutoSize = false; l.Width = Width; }
            return l;
        }
    }
}
