// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.GridBandCollection (DevExpress, not served): the bands of a view.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>
    /// Every added or inserted band gets this collection's view as its View.
    /// </summary>
    public class GridBandCollection : Collection<GridBand>
    {
        private readonly BandedGridView FView;

        internal GridBandCollection(BandedGridView view) { FView = view; }

        public void AddRange(GridBand[] bands) { foreach (GridBand b in bands) Add(b); }

        protected override void InsertItem(int index, GridBand item) { item.View = FView; base.InsertItem(index, item); }
    }
}
