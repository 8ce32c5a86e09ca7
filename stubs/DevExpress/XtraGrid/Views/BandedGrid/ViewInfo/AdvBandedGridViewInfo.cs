// Stand-in for DevExpress.XtraGrid.Views.BandedGrid.ViewInfo.AdvBandedGridViewInfo (DevExpress, not served): the
// layout of an advanced banded view; ColumnPanelRowCount is the number of header rows its columns use.
using System.Linq;

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public class AdvBandedGridViewInfo : BandedGridViewInfo
    {
        public AdvBandedGridViewInfo(AdvBandedGridView view) : base(view) { }

        public int ColumnPanelRowCount
        {
            get { return View.VisibleColumns.OfType<BandedGridColumn>().Select(c => c.RowIndex).DefaultIfEmpty(0).Max() + 1; }
        }
    }
}
