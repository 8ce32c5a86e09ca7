// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridRowCollection (DevExpress, not served): the rows chosen to
// be shown, in order.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridRowCollection : Collection<GridRow>
    {
        public GridRow Add(int rowHandle, int visibleIndex, int level, int rowHeight, object rowKey, bool forcedRow)
        {
            var r = new GridRow(rowHandle, visibleIndex, level, rowHeight, rowKey, forcedRow);
            Add(r);
            return r;
        }

        public GridRow RowByHandle(int rowHandle) { return this.FirstOrDefault(r => r.RowHandle == rowHandle); }
    }
}
