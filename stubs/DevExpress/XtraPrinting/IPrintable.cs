// Stand-in for DevExpress.XtraPrinting.IPrintable (DevExpress, not served): a control that can lay itself out as a
// printed document.
namespace DevExpress.XtraPrinting
{
    public interface IPrintable
    {
        void CreateDocument(PrintingSystem ps);
    }
}
