// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridOptionsView (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class AdvBandedGridOptionsView : BandedGridOptionsView
    {
        /// <summary>Kept; a preview section is one line high unless MeasurePreviewHeight gives its height.</summary>
        public bool AutoCalcPreviewLineCount { get; set; }
        public DevExpress.Utils.DefaultBoolean ShowPreviewRowLines { get { return ShowPreviewLines ? DevExpress.Utils.DefaultBoolean.Default : DevExpress.Utils.DefaultBoolean.False; } set { ShowPreviewLines = value != DevExpress.Utils.DefaultBoolean.False; } }
    }
}
