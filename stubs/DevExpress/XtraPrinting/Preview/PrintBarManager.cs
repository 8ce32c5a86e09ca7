// Stand-in for DevExpress.XtraPrinting.Preview.PrintBarManager (DevExpress, not served): the bar manager of a print
// preview, with its preview bar.
using DevExpress.XtraBars;

namespace DevExpress.XtraPrinting.Preview
{
    public class PrintBarManager : BarManager
    {
        public PrintBarManager() { PreviewBar = new PreviewBar { BarName = "Toolbar", Text = "Toolbar" }; Bars.Add(PreviewBar); }

        public PreviewBar PreviewBar { get; private set; }
        public Control.PrintControl PrintControl { get; set; }
    }
}
