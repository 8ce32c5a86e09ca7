// Stand-in for DevExpress.XtraReports.UI.DetailBand (DevExpress, not served): the report's body band.
namespace DevExpress.XtraReports.UI
{
    public class DetailBand : Band
    {
        internal override int Order { get { return 1; } }
    }
}
