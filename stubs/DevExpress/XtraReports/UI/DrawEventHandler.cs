// Stand-in for DevExpress.XtraReports.UI.DrawEventHandler (DevExpress, not served).
namespace DevExpress.XtraReports.UI
{
    public delegate void DrawEventHandler(object sender, DrawEventArgs e);
}
