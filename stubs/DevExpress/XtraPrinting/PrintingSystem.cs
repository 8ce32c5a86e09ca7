// Stand-in for DevExpress.XtraPrinting.PrintingSystem (DevExpress, not served): the printing system of WinForms
// controls (see PrintingSystemBase).
namespace DevExpress.XtraPrinting
{
    public class PrintingSystem : PrintingSystemBase
    {
    }
}
