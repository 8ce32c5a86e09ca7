// Stand-in for DevExpress.Utils.ToolTipItem (DevExpress, not served): a line of a super tool tip.
namespace DevExpress.Utils
{
    public class ToolTipItem : BaseToolTipItem
    {
        public string Text { get; set; } = string.Empty;
    }
}
