// Stand-in for DevExpress.XtraReports.UI.XtraReport (DevExpress, not served): a report: its bands (top margin, detail,
// bottom margin) laid out one below the other as a printed document, shown in a print preview or printed.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : Band, ISupportInitialize
    {
        public event EventHandler AfterPrint;
        public new event PrintEventHandler BeforePrint;

        public BandCollection Bands { get; } = new BandCollection();
        public string Version { get; set; }
        public PrintingSystemBase PrintingSystem { get; } = new PrintingSystem();
        public bool Landscape { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        internal override int Order { get { return -1; } }
        /// <summary>The report's own row: it has no data source, so its detail prints once, as row 0.</summary>
        public int CurrentRowIndex { get { return 0; } }

        public void CreateDocument() { CreateDocument(false); }

        public void CreateDocument(bool buildPagesInBackground)
        {
            BeforePrint?.Invoke(this, new PrintEventArgs());
            PrintingSystem.ClearContent();
            float y = 0;
            foreach (Band b in Bands.OrderBy(b => b.Order)) y += b.RenderBand(PrintingSystem, new PointF(0, y));
            AfterPrint?.Invoke(this, EventArgs.Empty);
        }

        public void ShowPreviewDialog() { new ReportPrintTool(this).ShowPreviewDialog(); }
        public void Print() { CreateDocument(); PrintingSystem.Print(); }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
