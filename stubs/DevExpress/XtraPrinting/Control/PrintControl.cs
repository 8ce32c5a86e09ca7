// Stand-in for DevExpress.XtraPrinting.Control.PrintControl (DevExpress, not served): the page view of a print preview
// (the document view's page control) that runs preview commands; ShowMarginsWizard turns the page margins' display on.
using DevExpress.DocumentView.Controls;

namespace DevExpress.XtraPrinting.Control
{
    public class PrintControl : ViewControl
    {
        public new PrintingSystemBase PrintingSystem { get { return base.PrintingSystem; } set { base.PrintingSystem = value; } }
        public bool ShowPageMargins { get; set; }

        public void ExecCommand(PrintingSystemCommand command)
        {
            if (command == PrintingSystemCommand.ShowMarginsWizard) ShowPageMargins = true;
        }
    }
}
