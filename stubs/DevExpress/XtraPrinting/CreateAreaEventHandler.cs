// Stand-in for DevExpress.XtraPrinting.CreateAreaEventHandler (DevExpress, not served).
namespace DevExpress.XtraPrinting
{
    public delegate void CreateAreaEventHandler(object sender, CreateAreaEventArgs e);
}
