// Stand-in for DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler (DevExpress, not served).
namespace DevExpress.Utils
{
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);
}
