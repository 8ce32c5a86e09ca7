// Stand-in for DevExpress.XtraReports.UI.XRLabel (DevExpress, not served): a text on a report (the base control's text brick).
namespace DevExpress.XtraReports.UI
{
    public class XRLabel : XRControl
    {
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public bool Multiline { get; set; }
        public bool WordWrap { get; set; } = true;
    }
}
