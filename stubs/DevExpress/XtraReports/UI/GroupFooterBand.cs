// Stand-in for DevExpress.XtraReports.UI.GroupFooterBand (DevExpress, not served): the band printed below a group of detail rows.
namespace DevExpress.XtraReports.UI
{
    public class GroupFooterBand : Band
    {
        internal override int Order { get { return 1; } }
    }
}
