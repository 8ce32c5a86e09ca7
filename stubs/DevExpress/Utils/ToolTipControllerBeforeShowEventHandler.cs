// Stand-in for DevExpress.Utils.ToolTipControllerBeforeShowEventHandler (DevExpress, not served).
namespace DevExpress.Utils
{
    public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);
}
