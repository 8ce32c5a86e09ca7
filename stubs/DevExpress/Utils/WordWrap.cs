// Stand-in for DevExpress.Utils.WordWrap (DevExpress, not served): whether text wraps.
namespace DevExpress.Utils
{
    public enum WordWrap { Default, Wrap, NoWrap }
}
