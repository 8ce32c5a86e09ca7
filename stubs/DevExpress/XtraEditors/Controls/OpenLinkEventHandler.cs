// Stand-in for DevExpress.XtraEditors.Controls.OpenLinkEventHandler (DevExpress, not served).
namespace DevExpress.XtraEditors.Controls
{
    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}
