// Stand-in for DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs (DevExpress, not served): lets a handler choose the editor of one cell.
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class CustomRowCellEditEventArgs : System.EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem, object cellValue)
        {
            RowHandle = rowHandle; Column = column; RepositoryItem = repositoryItem; CellValue = cellValue;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
        public object CellValue { get; private set; }
    }
}
