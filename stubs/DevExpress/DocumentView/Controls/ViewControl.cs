// Stand-in for DevExpress.DocumentView.Controls.ViewControl (DevExpress, not served): the page view of a print preview,
// a WinForms PrintPreviewControl of the printing system's document.
using System.Windows.Forms;
using DevExpress.XtraPrinting;

namespace DevExpress.DocumentView.Controls
{
    public class ViewControl : UserControl
    {
        private PrintingSystemBase FPs;

        public ViewControl() { Preview = new PrintPreviewControl { Dock = DockStyle.Fill, AutoZoom = true }; Controls.Add(Preview); }

        internal PrintPreviewControl Preview { get; private set; }

        internal PrintingSystemBase PrintingSystem
        {
            get { return FPs; }
            set { FPs = value; Preview.Document = value?.CreatePrintDocument(); }
        }
    }
}
