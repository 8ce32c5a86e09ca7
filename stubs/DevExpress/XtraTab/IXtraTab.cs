// Stand-in for DevExpress.XtraTab.IXtraTab (DevExpress, not served): what the tab view infos read of their control.
namespace DevExpress.XtraTab
{
    public interface IXtraTab
    {
        TabHeaderLocation HeaderLocation { get; }
        XtraTabPageCollection TabPages { get; }
    }
}
