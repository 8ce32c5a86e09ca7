// Stand-in for DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler (DevExpress, not served).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);
}
