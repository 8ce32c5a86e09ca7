// Stand-in for DevExpress.XtraPrinting.PrintableComponentLink (DevExpress, not served): a link whose document is a
// printable control's.
namespace DevExpress.XtraPrinting
{
    public class PrintableComponentLink : Link
    {
        public PrintableComponentLink(PrintingSystemBase ps) : base(ps) { }

        public IPrintable Component { get; set; }

        public override void CreateDocument()
        {
            base.CreateDocument();
            Component?.CreateDocument((PrintingSystem)PrintingSystem);
        }
    }
}
