// Stand-in for DevExpress.XtraReports.UI.ReportPrintTool (DevExpress, not served): shows a report in a print preview
// form.
using DevExpress.XtraPrinting.Preview;

namespace DevExpress.XtraReports.UI
{
    public class ReportPrintTool
    {
        private PrintPreviewFormEx FForm;

        public ReportPrintTool(XtraReport report) { Report = report; }

        public XtraReport Report { get; private set; }
        public PrintPreviewFormEx PreviewForm { get { return FForm ?? (FForm = new PrintPreviewFormEx()); } }

        /// <summary>The preview without waiting for it to close.</summary>
        public void ShowPreview()
        {
            if (Report.PrintingSystem.Bricks.Count == 0) Report.CreateDocument();
            PreviewForm.PrintingSystem = Report.PrintingSystem;
            PreviewForm.Show();
        }

        public void ShowPreviewDialog()
        {
            if (Report.PrintingSystem.Bricks.Count == 0) Report.CreateDocument();
            PreviewForm.PrintingSystem = Report.PrintingSystem;
            PreviewForm.ShowDialog();
        }
    }
}
