// Stand-in for DevExpress.XtraBars.BarSubItemLink (DevExpress, not served): a link to a sub item.
namespace DevExpress.XtraBars
{
    public class BarSubItemLink : BarItemLink
    {
        internal BarSubItemLink(BarItem item, object owner) : base(item, owner) { }
    }
}
