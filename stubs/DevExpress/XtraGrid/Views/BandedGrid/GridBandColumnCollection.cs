// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.GridBandColumnCollection (DevExpress, not served): the columns of
// a band.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>
    /// Every added or inserted column gets this collection's band as its OwnerBand.
    /// </summary>
    public class GridBandColumnCollection : Collection<BandedGridColumn>
    {
        private readonly GridBand FBand;

        internal GridBandColumnCollection(GridBand band) { FBand = band; }

        public void AddRange(BandedGridColumn[] columns) { foreach (BandedGridColumn c in columns) Add(c); }

        protected override void InsertItem(int index, BandedGridColumn item) { item.OwnerBand = FBand; base.InsertItem(index, item); }
    }
}
