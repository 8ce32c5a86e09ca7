// Written from its caller (ucUIAWorkloadReport): no file held it. The report page's print preview: the report's document
// in a print control under a bar with one check item a report section (the TParaUIA report settings); changing a
// section raises OnRegChange, on which the page builds the report again.
using System;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting.Control;
using DevExpress.XtraPrinting.Preview;
using DevExpress.XtraReports.UI;

namespace ZenmeMex.SQLSvr.UIA
{
    public class ucPrintControl : UserControl
    {
        private readonly PrintControl FView = new PrintControl { Dock = DockStyle.Fill };
        private XtraReport FReport;

        public event delegate_ReportRegChange OnRegChange;

        public ucPrintControl()
        {
            BarDockControl vTop = new BarDockControl { Dock = DockStyle.Top };
            Controls.Add(FView);
            Controls.Add(vTop);
            PrintBarManager = new PrintBarManager { Form = this, PrintControl = FView };
            PrintBarManager.DockControls.Add(vTop);
            TParaUIA p = TParaUIA.Instance;
            PrintBarManager.PreviewBar.AddItems(new BarItem[] {
                Section("Workload Summary", p.UIAWorkloadReport_ShowWorkloadSummary, v => p.UIAWorkloadReport_ShowWorkloadSummary = v),
                Section("Recommended Indexes", p.UIAWorkloadReport_ShowRecommendedIndexes, v => p.UIAWorkloadReport_ShowRecommendedIndexes = v),
                Section("Impacted SQL", p.UIAWorkloadReport_ShowImpactedSQL, v => p.UIAWorkloadReport_ShowImpactedSQL = v),
                Section("Impacted SQL Details", p.UIAWorkloadReport_ShowImpactedSQLDetails, v => p.UIAWorkloadReport_ShowImpactedSQLDetails = v),
                Section("Index Scripts", p.UIAWorkloadReport_ShowIndexScripts, v => p.UIAWorkloadReport_ShowIndexScripts = v) });
            PrintBarManager.ForceInitialize();
        }

        private BarCheckItem Section(string aCaption, bool aShown, Action<bool> aSave)
        {
            BarCheckItem vItem = new BarCheckItem(PrintBarManager, aShown) { Caption = aCaption, Name = aCaption };
            vItem.CheckedChanged += (s, e) => { aSave(vItem.Checked); OnRegChange?.Invoke(this, EventArgs.Empty); };
            return vItem;
        }

        public PrintBarManager PrintBarManager { get; private set; }

        /// <summary>The report shown: its document is made and put in the print control.</summary>
        public XtraReport Report
        {
            get { return FReport; }
            set
            {
                FReport = value;
                if (value != null) value.CreateDocument();
                FView.PrintingSystem = value == null ? null : value.PrintingSystem;
            }
        }

        /// <summary>Empties the view until the next report is set.</summary>
        public void WaitToGenerateReport() { FView.PrintingSystem = null; }
    }
}
