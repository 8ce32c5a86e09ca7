// Stand-in for DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler (DevExpress, not served).
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
}
