// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn (DevExpress, not served): a column of a band, in a
// header row (RowIndex).
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridColumn : GridColumn
    {
        private int FRowIndex;

        public int RowIndex { get { return FRowIndex; } set { FRowIndex = System.Math.Max(0, value); View?.LayoutChanged(); } }
        public int ColIndex { get; set; }
        public bool AutoFillDown { get; set; }
        public GridBand OwnerBand { get; internal set; }
    }
}
