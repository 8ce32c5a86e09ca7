// Stand-in for DevExpress.XtraReports.UI.XRRichText (DevExpress, not served): a block of (multi-line) text on a report;
// printed as its text.
namespace DevExpress.XtraReports.UI
{
    public class XRRichText : XRLabel
    {
    }
}
