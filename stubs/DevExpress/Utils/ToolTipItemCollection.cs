// Stand-in for DevExpress.Utils.ToolTipItemCollection (DevExpress, not served): the lines of a super tool tip.
using System.Collections.ObjectModel;

namespace DevExpress.Utils
{
    public class ToolTipItemCollection : Collection<ToolTipItem>
    {
        public ToolTipItem Add(string text) { var i = new ToolTipItem { Text = text }; Add(i); return i; }
        public ToolTipTitleItem AddTitle(string text) { var i = new ToolTipTitleItem { Text = text }; Add(i); return i; }
    }
}
