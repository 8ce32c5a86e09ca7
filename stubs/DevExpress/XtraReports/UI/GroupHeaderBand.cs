// Stand-in for DevExpress.XtraReports.UI.GroupHeaderBand (DevExpress, not served): the band printed above a group of detail rows.
namespace DevExpress.XtraReports.UI
{
    public class GroupHeaderBand : Band
    {
        internal override int Order { get { return 1; } }
    }
}
