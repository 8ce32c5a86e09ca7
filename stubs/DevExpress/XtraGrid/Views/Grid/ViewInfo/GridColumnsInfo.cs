// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridColumnsInfo (DevExpress, not served): the header bounds of
// the shown columns, by column.
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridColumnsInfo : Collection<GridColumnInfoArgs>
    {
        public GridColumnInfoArgs this[GridColumn column] { get { return this.FirstOrDefault(c => c.Column == column); } }
    }
}
