// Stand-in for DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler (DevExpress, not served).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);
}
