// Stand-in for DevExpress.Utils.SuperToolTip (DevExpress, not served): a tool tip of title and text lines.
using System.Linq;

namespace DevExpress.Utils
{
    public class SuperToolTip
    {
        public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
        public bool IsEmpty { get { return Items.Count == 0; } }

        /// <summary>The tip as plain text, one item per line.</summary>
        public override string ToString() { return string.Join("\n", Items.Select(i => i.Text)); }
    }
}
