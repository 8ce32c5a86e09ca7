// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.GridBandInfoCollection (DevExpress, not served): the shown
// bands.
using System.Linq;

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public class GridBandInfoCollection
    {
        private readonly BandedGridView FView;

        internal GridBandInfoCollection(BandedGridView view) { FView = view; }

        public int BandCount { get { return FView.Bands.Count(b => b.Visible); } }
    }
}
