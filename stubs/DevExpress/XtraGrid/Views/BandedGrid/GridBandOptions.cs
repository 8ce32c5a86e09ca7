// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.GridBandOptions (DevExpress, not served): what a band header
// allows; ShowCaption false hides the band's caption.
namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class GridBandOptions
    {
        public bool AllowHotTrack { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowPress { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
    }
}
