// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridRowsLoadInfo (DevExpress, not served): the request and
// result of choosing the rows to show.
using System.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridRowsLoadInfo
    {
        public GridRowsLoadInfo(Graphics graphics, int topVisibleRowIndex) { Graphics = graphics; TopVisibleRowIndex = topVisibleRowIndex; }

        public Graphics Graphics { get; private set; }
        public int TopVisibleRowIndex { get; private set; }
        public int MaxRowsHeight { get; set; } = -1;
        public bool UseMinRowHeight { get; set; }
        public bool CalcOnly { get; set; }
        public GridRowCollection ResultRows { get; set; }
        public int ResultRowsHeight { get; set; }
        public int ResultRowCount { get; set; }
    }
}
