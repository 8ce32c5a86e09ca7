// Stand-in for DevExpress.XtraTab.ViewInfo.XtraTabHitTest (DevExpress, not served).
namespace DevExpress.XtraTab.ViewInfo
{
    public enum XtraTabHitTest { None, PageHeader, PageClient, PageHeaderButtons }
}
