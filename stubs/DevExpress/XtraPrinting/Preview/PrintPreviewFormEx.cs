// Stand-in for DevExpress.XtraPrinting.Preview.PrintPreviewFormEx (DevExpress, not served): a form showing a printing
// system's pages (in a print control), with a preview bar to print, zoom or close.
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting.Localization;

namespace DevExpress.XtraPrinting.Preview
{
    public class PrintPreviewFormEx : XtraForm
    {
        private readonly Control.PrintControl FView = new Control.PrintControl { Dock = DockStyle.Fill };

        public PrintPreviewFormEx()
        {
            Width = 800; Height = 900;
            var top = new BarDockControl { Dock = DockStyle.Top };
            Controls.Add(FView);
            Controls.Add(top);
            PrintBarManager = new PrintBarManager { Form = this };
            PrintBarManager.DockControls.Add(top);
            XtraLocalizerText t = id => PreviewLocalizer.Active.GetLocalizedString(id);
            var print = new BarButtonItem(PrintBarManager, t(PreviewStringId.MenuItem_Print)) { Name = "Print" };
            var whole = new BarButtonItem(PrintBarManager, t(PreviewStringId.MenuItem_ZoomWholePage)) { Name = "ZoomWholePage" };
            var width = new BarButtonItem(PrintBarManager, t(PreviewStringId.MenuItem_ZoomPageWidth)) { Name = "ZoomPageWidth" };
            var close = new BarButtonItem(PrintBarManager, t(PreviewStringId.TB_TTip_Close)) { Name = "Close" };
            print.ItemClick += (s, e) => PrintingSystem?.PrintDlg();
            whole.ItemClick += (s, e) => FView.ZoomWholePage();
            width.ItemClick += (s, e) => FView.ZoomPageWidth();
            close.ItemClick += (s, e) => Close();
            // The bar holds only Print, the two zoom buttons and Close, unlike the DevExpress
            // preview, whose bars also offer page navigation, export, page setup and more.
            PrintBarManager.PreviewBar.AddItems(new BarItem[] { print, whole, width, close });
            PrintBarManager.ForceInitialize();
        }

        public PrintBarManager PrintBarManager { get; private set; }

        public PrintingSystemBase PrintingSystem
        {
            get { return FView.PrintingSystem; }
            set { FView.PrintingSystem = value; }
        }

        private delegate string XtraLocalizerText(PreviewStringId id);
    }
}
