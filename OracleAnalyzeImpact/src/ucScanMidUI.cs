// Written for the build: no copy came with the source (written from its caller, the manual input page, on the model of
// Optimize Indexes' ucUIAScanMidUI). The SQL selector's content: the scanned text in the editor and, once the engine has
// scanned it (AIMCommand.Scan), the statements found, all selected, to keep or untick.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public class ucScanMidUI : AIMMidLvl
    {
        public readonly ucScanUI ucScanUI1 = new ucScanUI { Dock = DockStyle.Fill };
        private readonly List<ScannedSQL> FScannedSQLs = new List<ScannedSQL>();
        private ScanCriteria FCurrentScan;

        public ScanType CurrentScanType { get; set; }

        public ucScanMidUI()
        {
            ucScanUI1.gridControl1.DataSource = FScannedSQLs;
            ucScanUI1.OnClickButton_Cancel += (s, e) => { if (CurrentSet != null) ConcurrentRemove(CurrentSet.ID, Processing.ManualScan); };
            Controls.Add(ucScanUI1);
        }

        public IEnumerable<ScannedSQL> SelectedSQLs
        {
            get { return FScannedSQLs.Where(s => s.Selected).ToList(); }
        }

        public void Clear()
        {
            ucScanUI1.sqlTextEditorCtrl1.SQLText = string.Empty;
            FScannedSQLs.Clear();
            ucScanUI1.gridControl1.RefreshDataSource();
            Endisable();
        }

        /// <summary>Shows the text to scan (the clipboard's, the file's or aSource) and asks the engine for its statements.</summary>
        public void Scan(string aConnProfile, ScanCriteria aCriteria, string aSource, List<ScannedSQL> aREFs)
        {
            if (CurrentSet == null)
                return;
            if (string.IsNullOrEmpty(aSource))
                aSource = aCriteria.Type == ScanType.Clipboard ? Clipboard.GetText()
                    : aCriteria.Type == ScanType.File && File.Exists(aCriteria.FileName) ? File.ReadAllText(aCriteria.FileName) : aCriteria.Text;
            ucScanUI1.sqlTextEditorCtrl1.SQLText = aSource ?? "";
            aCriteria.Text = aSource;
            FCurrentScan = aCriteria;
            Set set = CurrentSet.IDCopy();
            set.ConnectionProfile = aConnProfile;
            set.ScanCriteria = aCriteria;
            if (ConcurrentAdd(set.ID, Processing.ManualScan))
                ExecuteInController_Dispatcher(AIMCommand.Scan, set);
            Endisable();
        }

        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            CommandReturn result = aAction as CommandReturn;
            if (result != null && result.Command == AIMCommand.Scan)
            {
                Set set = aObject as Set;
                if (set != null && set.ScannedSQLs != null && (FCurrentScan == null || set.ID == CurrentSet.ID))
                {
                    foreach (ScannedSQL sql in set.ScannedSQLs)
                    {
                        sql.Selected = true;
                        FScannedSQLs.Add(sql);
                    }
                    ucScanUI1.gridControl1.RefreshDataSource();
                }
                if (result.Type != ReturnType.ProgressContent && CurrentSet != null)
                    ConcurrentRemove(CurrentSet.ID, Processing.ManualScan);
                Endisable();
            }
            return null;
        }

        /// <summary>The dialog may close once the scan no longer runs.</summary>
        public bool CanClose()
        {
            Endisable();
            return ucScanUI1.btnCancel.Enabled;
        }

        public override void Endisable()
        {
            bool running = CurrentSet != null && ConcurrentHit(CurrentSet.ID, Processing.ManualScan);
            ucScanUI1.btnOK.Enabled = !running && FScannedSQLs.Any(s => s.Selected);
            ucScanUI1.btnCancel.Enabled = true;
            ucScanUI1.btnAbort.Enabled = running;
        }
    }
}
