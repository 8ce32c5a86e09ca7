// Stand-in for DevExpress.XtraPrinting.Link (DevExpress, not served): builds a document on a printing system through
// its CreateDetailArea handlers, then prints or previews it.
using System.ComponentModel;

namespace DevExpress.XtraPrinting
{
    public class Link : Component
    {
        public event CreateAreaEventHandler CreateDetailArea;

        public Link() : this(new PrintingSystem()) { }
        public Link(PrintingSystemBase ps) { PrintingSystem = ps; }

        public PrintingSystemBase PrintingSystem { get; set; }

        public virtual void CreateDocument()
        {
            PrintingSystem.ClearContent();
            CreateDetailArea?.Invoke(this, new CreateAreaEventArgs(PrintingSystem.Graph));
        }

        public void PrintDlg() { PrintingSystem.PrintDlg(); }
        public void ShowPreview() { PrintingSystem.ShowPreview(null); }
    }
}
