// Stand-in for DevExpress.XtraReports.UI.XRPanel (DevExpress, not served): a box on a report grouping the controls inside it.
namespace DevExpress.XtraReports.UI
{
    public class XRPanel : XRControl
    {
        public bool CanGrow { get; set; } = true;
    }
}
