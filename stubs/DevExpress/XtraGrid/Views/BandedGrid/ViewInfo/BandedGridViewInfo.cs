// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.BandedGridViewInfo (DevExpress, not served): the layout
// of a banded view, with its bands.
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public class BandedGridViewInfo : GridViewInfo
    {
        public BandedGridViewInfo(BandedGridView view) : base(view) { BandsInfo = new GridBandInfoCollection(view); }

        public GridBandInfoCollection BandsInfo { get; private set; }
    }
}
