// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumnCollection (DevExpress, not served): the columns
// of a banded view.
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumnCollection : GridColumnCollection
    {
        public BandedGridColumnCollection(ColumnView view) : base(view) { }

        public new BandedGridColumn this[int index] { get { return (BandedGridColumn)base[index]; } }
    }
}
