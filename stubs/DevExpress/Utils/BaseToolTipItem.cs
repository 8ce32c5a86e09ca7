// Stand-in for DevExpress.Utils.BaseToolTipItem (DevExpress, not served): the base of the lines of a super tool tip.
namespace DevExpress.Utils
{
    public abstract class BaseToolTipItem
    {
        public int LeftIndent { get; set; }
    }
}
