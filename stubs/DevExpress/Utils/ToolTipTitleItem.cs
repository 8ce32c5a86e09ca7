// Stand-in for DevExpress.Utils.ToolTipTitleItem (DevExpress, not served): the title line of a super tool tip.
namespace DevExpress.Utils
{
    public class ToolTipTitleItem : ToolTipItem
    {
    }
}
