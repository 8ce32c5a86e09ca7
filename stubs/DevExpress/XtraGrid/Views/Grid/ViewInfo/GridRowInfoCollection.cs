// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridRowInfoCollection (DevExpress, not served): the shown rows.
using System.Collections.ObjectModel;
using System.Linq;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridRowInfoCollection : Collection<GridRowInfo>
    {
        public bool VertScrollBarVisible { get; internal set; }

        public GridRowInfo FindRow(int rowHandle) { return this.FirstOrDefault(r => r.RowHandle == rowHandle); }
    }
}
