/*
 * Collects SQL statements by hand for the current tuning set. Statements come from clipboard text,
 * a chosen file or a database object's DDL, each scanned in a modal dialog around one reused scan
 * control; the statements the user picks are appended to a list that is the grid's own data
 * source. Statements can also arrive from a workflow as XML through ExecuteInUIFromUserControl.
 * Each add path first asks the base layer for a connection string and checks it. After any change,
 * Endisable recomputes which links are enabled, and a per-source counter gives repeated sources
 * numbered labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.SQLWorkload;
using Torritix.Tuning.SQLSvr.Business.Common;


namespace Torritix.Tuning.SQLSvr.UIA
{
    public partial class ucUIAManualInputMidUI : UIAMidLvl
    {
        /// <summary>
        /// Bound as the grid's DataSource in the constructor, so grid and field share one list;
        /// after adding to it, RefreshDataSource must be called for the grid to show the new rows.
        /// </summary>
        private List<ScannedSQL> scannedSQLs = new List<ScannedSQL>();
        /// <summary>
        /// One scan control is created once and reused by every scan: it is added to each temporary
        /// frmScan and removed again afterwards.
        /// </summary>
        ucUIAScanMidUI ucScanMidUI1 = new ucUIAScanMidUI();
        /// <summary>
        /// Hosted in the options editor; Scan copies its settings into each scan's criteria, and
        /// ScanOption exposes a snapshot of them.
        /// </summary>
        private ucPrefWorkloadScanOpt FScanOptionCtl;

        /// <summary>
        /// Registers this control under the ManualInput role and the reused scan control under
        /// ManualScan, both against the same base control.
        /// </summary>
        internal void LinkBaseUserControl(ucUIABaseUI ucUIABaseUI)
        {
            base.RegisterBaseUserControl(ucUIABaseUI, UIAControl.ManualInput);
            ucScanMidUI1.RegisterBaseUserControl(ucUIABaseUI, UIAControl.ManualScan);
        }

        /// <summary>
        /// Dispatches on the runtime type of aAction: a CommandReturn only refreshes the page
        /// state, and ControllerAction.NewSetForWorkflow treats aObject as a WFSJobToUIA and
        /// imports its XML. The result is null on every path.
        /// </summary>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            object result = null;
            if (aAction is CommandReturn)
            {
                CurrentPageEndisable();
            }
            else if (aAction is ControllerAction)
            {
                ControllerAction action = (ControllerAction)aAction;
                if (action == ControllerAction.NewSetForWorkflow)
                {
                    WFSJobToUIA job = (WFSJobToUIA)aObject;
                    AddFromWorkflow(job.StatsXML, job.SourceModule);
                }
            }
            return result;
        }

        public ucUIAManualInputMidUI()
        {
            DictAddCount = new Dictionary<string, int>();
            InitializeComponent();

            // Skipped in design mode, so the designer neither binds the list nor creates the scan
            // option control.
            if (!this.DesignMode)
            {
                ucManualInputUI1.ScannedSQLGridControl.DataSource = scannedSQLs;
                FScanOptionCtl = new ucPrefWorkloadScanOpt();
                this.ucManualInputUI1.SetScanOptionControl(FScanOptionCtl);
                this.ucManualInputUI1.ScanOptionsEditor.Visible = true;
                ucScanMidUI1.OnGoBackToDBBrower += new EventHandler(ucScanMidUI1_OnGoBackToDBBrower);
            }
        }

        void ucScanMidUI1_OnGoBackToDBBrower(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Stores the flag and applies it at once; Endisable reads FEnable on every later refresh
        /// too.
        /// </summary>
        public void SetEnable(bool b)
        {
            FEnable = b;
            this.Endisable();
        }
        /// <summary>
        /// Also resets the per-source counters, so the next scan of an already used source again
        /// gets a label with no number.
        /// </summary>
        public void Clear()
        {
            this.ucManualInputUI1.SQLTextEditor.SQLText = string.Empty;
            DictAddCount.Clear();
            ClearManual(this.ucManualInputUI1.ScannedSQLGridControl);
        }
        /// <summary>
        /// Clears through the grid's DataSource cast to IList, which is the scannedSQLs instance
        /// itself, so the field is emptied as well.
        /// </summary>
        private void ClearManual(DevExpress.XtraGrid.GridControl gc)
        {
            System.Collections.IList list = gc.DataSource as System.Collections.IList;
            list.Clear();
            gc.RefreshDataSource();
        }
        /// <summary>
        /// Shows the focused statement's text, or an empty editor when no row is focused;
        /// OnClickRemove also calls it with null arguments, which it does not read.
        /// </summary>
        private void ucManualInputUI1_OnGridViewFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            ScannedSQL ssql = this.ucManualInputUI1.ScannedSQLGridView.GetFocusedRow() as ScannedSQL;
            if (ssql != null)
                this.ucManualInputUI1.SQLTextEditor.SQLText = ssql.SQLText;
            else
                this.ucManualInputUI1.SQLTextEditor.SQLText = "";

		}
        public override void Endisable()
        {
            bool b_enable = FEnable;
            // The add links and the options editor follow FEnable alone; Remove additionally needs
            // a focused row, and Int32.MinValue is DevExpress's invalid row handle.
            this.ucManualInputUI1.hypClipboard.Enabled = this.ucManualInputUI1.hypDBObject.Enabled = this.ucManualInputUI1.hypFile.Enabled = this.ucManualInputUI1.ScanOptionsEditor.Enabled = b_enable;
            this.ucManualInputUI1.hypRemove.Enabled = b_enable && this.ucManualInputUI1.ScannedSQLGridView.FocusedRowHandle != Int32.MinValue;
            // With no current set the spin editor keeps its previous style; otherwise it is
            // editable only while the set is in SetupCriteria.
            if (this.CurrentSet != null)
            {
                this.ucManualInputUI1.repositoryItemSpinEdit1.TextEditStyle = (this.CurrentSet.State != SetState.SetupCriteria)
                                                                            ? DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor
                                                                            : DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                this.ucManualInputUI1.repositoryItemSpinEdit1.ReadOnly = !(this.CurrentSet.State == SetState.SetupCriteria);
            }
        }
        /// <summary>
        /// True once at least one statement has been added by any path.
        /// </summary>
        public bool CanCollect()
        {
            return this.scannedSQLs.Count > 0;
        }
        private void ucManualInputUI1_OnClickPasteFromClipboard(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // If the connection check fails, nothing is scanned and the link states are left as
            // they were.
            bool b_connectOK = true;
            string strConnectionString = this.BaseExecuteUIToUI(UIToUI.GetConnectionForScan, UIAControl.CollectCriteria, null) as string;
            b_connectOK = CheckConnection(strConnectionString);
            if (b_connectOK)
            {
                this.ScanClipboard(ScanCriteria.NewClipboard(), Clipboard.GetText(), null);
                this.Endisable();
            }
        }
        /// <summary>
        /// Defaults to false, so the add links stay disabled until SetEnable(true) is called.
        /// </summary>
        private bool FEnable;
        private void ucManualInputUI1_OnClickOpenFile(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            bool b_connectOK = true;
            string strConnectionString = this.BaseExecuteUIToUI(UIToUI.GetConnectionForScan, UIAControl.CollectCriteria, null) as string;
            b_connectOK = CheckConnection(strConnectionString);
            if (b_connectOK)
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    // All three filter entries match every file; FilterIndex is 1-based, so the
                    // first entry is preselected.
                    dlg.Filter = "Text/Binary|*.*|PL*SQL|*.*|Cobol|*.*";
                    dlg.FilterIndex =1;
                    dlg.Multiselect = false;
                    dlg.RestoreDirectory = true;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The source text is empty here because the scan criteria carry the file
                        // name.
                        this.ScanFile(ScanCriteria.NewFile(dlg.FileName), "", null);
                        this.Endisable();
                    }
                }
            }
        }
        private void ucManualInputUI1_OnClickBrowseDatabaseObject(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            ShowDBObjectForm();
        }
        /// <summary>
        /// Also reached from Scan when the scan dialog returns Retry, which opens the object
        /// browser again from inside the finished scan. The wait cursor is restored in finally even
        /// if the form throws, and the browser's DDL requests are routed to the inherited GetDDL.
        /// </summary>
        private void ShowDBObjectForm()
        {
            bool b_connectOK = true;
            string strConnectionString = this.BaseExecuteUIToUI(UIToUI.GetConnectionForScan, UIAControl.CollectCriteria, null) as string;
            b_connectOK = CheckConnection(strConnectionString);
            if (b_connectOK)
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    using (frmDBObj frmDBO = new frmDBObj(HelpTopics.SheetADDM, strConnectionString ))
                    {
                        frmDBO.OnGetDLL += new frmDBObj.OnGetDLLHandler(ucUIABrowseDBObjMidUI1_OnGetDLL);
                        if (frmDBO.ShowDialog() == DialogResult.OK)
                        {
                            this.ScanDBObject(frmDBO.GetScanCriteria(), frmDBO.GetDisplayedDDLText(), null);
                        }

                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }

                this.Endisable();
            }
        }


        /// <summary>
        /// Forwards the browser's DDL request unchanged to the inherited GetDDL.
        /// </summary>
        string ucUIABrowseDBObjMidUI1_OnGetDLL(string s1, ScanCriteria sc)
        {
            return this.GetDDL(s1, sc);
        }
        
   

        private void AddFromWorkflow(string aXML, TBaseCommon.ProductModule module)
        {
            bool b_connectOK = true;
            string strConnectionString = this.BaseExecuteUIToUI(UIToUI.GetConnectionForScan, UIAControl.CollectCriteria, null) as string;
            b_connectOK = CheckConnection(strConnectionString);
            if (b_connectOK)
            {
                List<ScannedSQL> list_ssql;
                // Tries the old XML layout first and falls back to the new one only when that
                // produced no statements.
                SQLWorkloadSQLServerCommon.ReadOldCIAXML(aXML, out list_ssql);
                if (!TCommon.HasElement(list_ssql))
                {
                    SQLWorkloadSQLServerCommon.ReadNewCIAXML(aXML, out list_ssql);
                }

                if (TCommon.HasElement(list_ssql))
                {
                    var sContext = TProductModule_ToString.Text(module);
                    // The module text plus a counter suffix, so a second import from the same
                    // module is labelled with " (2)" after the module text.
                    var sSource = sContext + SourceCount(sContext);
                    for (Int32 i = 0; i < list_ssql.Count; i++)
                    {
                        ScannedSQL ssql = list_ssql[i];

                        // A REF of 0 is raised to 1; other values are kept.
                        if ((ssql.REF) == 0)
                            ssql.REF = 1;

                        // IDs are indexes within this batch, so they start at "0" again for each
                        // import; Line and Column are -1 because XML statements carry no position.
                        ssql.ID = i.ToString();
                        ssql.Line = -1;
                        ssql.Column = -1;
                        ssql.Source = sSource;
                        ssql.SourceType = sContext;
                        scannedSQLs.Add(ssql);
                    }

                    this.ucManualInputUI1.ScannedSQLGridControl.RefreshDataSource();
                }
                this.Endisable();
                CurrentPageEndisable();
            }
        }

        Dictionary<string, Int32> DictAddCount;
        /// <summary>
        /// Counts calls per key and returns a display suffix: nothing on the first call, " (n)"
        /// afterwards. Scanning the clipboard three times yields "Clipboard", "Clipboard (2)",
        /// "Clipboard (3)". A null key counts as the empty string.
        /// </summary>
        private string SourceCount(string key)
        {
            key = key ?? "";
            if (!DictAddCount.ContainsKey(key))
                DictAddCount[key] = 0;
            var added = ++DictAddCount[key];
            if (DictAddCount[key] > 1)
                return " (" + DictAddCount[key] + ")";
            else return "";
        }
        /// <summary>
        /// Builds a modal scan dialog around the reused scan control, starts the scan before
        /// showing the dialog, then on OK labels and appends the selected statements. On Retry it
        /// reopens the database object browser.
        /// </summary>
        private void Scan(ScanCriteria sc, string aSource, string optionalWorkflowModuleName, List<ScannedSQL> REFs)
        {
            using (frmScan frm = new frmScan(HelpTopics.SheetSQLWrk))
            {
                ucScanMidUI1.Clear();
                ucScanMidUI1.Dock = DockStyle.Fill;
                ucScanMidUI1.CurrentScanType = sc.Type;
                // Escape in the dialog acts as the scan control's Cancel button.
                frm.CancelButton = ucScanMidUI1.ucScanUI1.btnCancel;
                // Unsubscribing before subscribing keeps exactly one CanClose handler even though
                // the handler belongs to the reused control.
                frm.CanClose -= new frmScan.CanCloseHandler(ucScanMidUI1.CanClose);
                frm.CanClose += new frmScan.CanCloseHandler(ucScanMidUI1.CanClose);
                frm.Controls.Add(ucScanMidUI1);

                // Fresh options each scan, filled from the option control's current settings.
                sc.Options = new ScanOptions();
                this.FScanOptionCtl.GetSetting(sc.Options);

                ucScanMidUI1.Scan(BaseExecuteUIToUI(UIToUI.GetConnectionForScan, UIAControl.CollectCriteria, null) as string, sc, aSource, REFs);

                DialogResult result = frm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    string sSourceName = "";
                    string sSourceType = "";
                    string sSourcePathOrOwner = "";
                    string sSourceFileOrObject = "";
                    // Any other scan type leaves all four labels empty.
                    switch (sc.Type)
                    {
                        case ScanType.Clipboard:
                            sSourceName = "Clipboard" + SourceCount("Clipboard");
                            sSourceType = "Clipboard";
                            break;
                        case ScanType.File:
                            // The counter key is the full path while the label shows only the file
                            // name, so x.sql scanned from two folders is labelled "x.sql" both
                            // times, while a second scan of the same path becomes "x.sql (2)".
                            sSourceName = Path.GetFileName(sc.FileName) + SourceCount(sc.FileName); ;
                            sSourceType = "File";
                            sSourcePathOrOwner = Path.GetDirectoryName(sc.FileName);
                            sSourceFileOrObject = Path.GetFileName(sc.FileName);
                            break;
                        case ScanType.DBObject:
                            // Keyed by type, schema and name, so objects that share a name but
                            // differ in schema or type are counted separately.
                            sSourceName = sc.DBObjName + SourceCount(sc.DBObjType + "-" + sc.DBObjSchema + "-" + sc.DBObjName ); ;
                            sSourceType = sc.DBObjType;
                            sSourcePathOrOwner = sc.DBObjSchema;
                            sSourceFileOrObject = sc.DBObjName;
                            break;
                    }
                    foreach (ScannedSQL ssql in ucScanMidUI1.SelectedSQLs)
                    {
                        ssql.Source = sSourceName;
                        ssql.SourceType = sSourceType;
                        ssql.PathOrOwner = sSourcePathOrOwner;
                        ssql.FileOrObject = sSourceFileOrObject;

                        scannedSQLs.Add(ssql);
                    }

                    this.ucManualInputUI1.ScannedSQLGridControl.RefreshDataSource();
                    CurrentPageEndisable();
                }
                else if (result == DialogResult.Retry)
                {
                    this.ShowDBObjectForm();
                }

                // Removed before the using block disposes the form, because disposing a form
                // disposes its child controls and the scan control is reused by the next scan.
                frm.Controls.Remove(ucScanMidUI1);

            }
        }


        /// <summary>
        /// Removes the focused object from the bound list, refreshes the grid, then calls the focus
        /// handler directly so the editor shows the newly focused row.
        /// </summary>
        private void ucManualInputUI1_OnClickRemove(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            ScannedSQL ssql = this.ucManualInputUI1.ScannedSQLGridView.GetFocusedRow() as ScannedSQL;
            if (ssql != null)
            {
                (this.ucManualInputUI1.ScannedSQLGridView.DataSource as List<ScannedSQL>).Remove(ssql);
                this.ucManualInputUI1.ScannedSQLGridView.GridControl.RefreshDataSource();
                this.ucManualInputUI1_OnGridViewFocusedRowChanged(null, null);
            }
            this.Endisable();
        }

        /// <summary>
        /// Replaces the list contents with the given statements; a null argument just leaves the
        /// list empty. CurrentSet and its CollectCriteria are dereferenced without a check, so they
        /// must be set. Scan options come from the set when it has them, otherwise from the
        /// defaults.
        /// </summary>
        internal void LoadContent(ScannedSQLs ssqls)
        {
            ClearManual(this.ucManualInputUI1.ScannedSQLGridControl);

            if (ssqls != null)
                scannedSQLs.AddRange(ssqls);
            this.ucManualInputUI1.ScannedSQLGridControl.RefreshDataSource();

            ScanOptions options = null;
            if (this.CurrentSet.CollectCriteria.ScanOptions != null)
            {
                options = this.CurrentSet.CollectCriteria.ScanOptions;
            }
            else
            {
                options = UIAUtil.LoadDefaultOptions();
            }

            this.FScanOptionCtl.SetSetting(options);
            DefineScanOptionTooltip();
            this.Endisable();
        }

        /// <summary>
        /// Yields lazily from the live list, so adding or removing statements while a caller
        /// enumerates makes the List enumerator throw.
        /// </summary>
        public IEnumerable<ScannedSQL> ScannedSQLs
        {
            get
            {
                foreach (ScannedSQL ssql in scannedSQLs)
                {
                    yield return ssql;
                }
            }
        }

        /// <summary>
        /// Each read builds a new snapshot, so callers cannot change the option control through it.
        /// </summary>
        public ScanOptions ScanOption
        {
            get
            {
                ScanOptions options = new ScanOptions();
                FScanOptionCtl.GetSetting(options);
                return options;
            }
        }

        private void ucManualInputUI1_OnMouseMoveOnGrid(object sender, MouseEventArgs e)
        {
            bool b_showHint = false;
            // Uses the current cursor position rather than the event arguments to find the cell
            // under the mouse.
            var hi = this.ucManualInputUI1.ScannedSQLGridView.CalcHitInfo(this.ucManualInputUI1.ScannedSQLGridControl.PointToClient(Control.MousePosition));
            // A hint is shown only over rows in the source column whose FileOrObject is not empty;
            // anywhere else the hint is hidden.
            if (hi.InRow && hi.Column == this.ucManualInputUI1.gridColumnSource)
            {
                ScannedSQL ssql = this.ucManualInputUI1.ScannedSQLGridView.GetRow(hi.RowHandle) as ScannedSQL;
                if (ssql != null && !String.IsNullOrEmpty(ssql.FileOrObject))
                {
                    ucManualInputUI1.toolTipController1.ShowHint(ssql.FileOrObject, Control.MousePosition);
                    b_showHint = true;
                }
            }
                    
            if (!b_showHint)
            {
                ucManualInputUI1.toolTipController1.HideHint();
            }

        }
        private void ucManualInputUI1_OnMouseLeaveOnGrid(object sender, EventArgs e)
        {
            ucManualInputUI1.toolTipController1.HideHint();
        }
        /// <summary>
        /// The three scan wrappers all pass null REFs to Scan.
        /// </summary>
        private void ScanClipboard(ScanCriteria sc, String aSource, string optionalWorkflowModuleName)
        {
            Scan(sc, aSource, optionalWorkflowModuleName, null);
        }
        private void ScanFile(ScanCriteria sc, String aSource, string optionalWorkflowModuleName)
        {
            Scan(sc, aSource, optionalWorkflowModuleName, null);
        }
        private void ScanDBObject(ScanCriteria sc, String aSource, string optionalWorkflowModuleName)
        {
            Scan(sc, aSource, optionalWorkflowModuleName, null);
        }

        private void ucManualInputUI1_OnScanOptionClosed()
        {
            // Acts only when the user changed something: it stores the serialized options in
            // TParaUIA.Instance.UIAScanOptions and rebuilds the tooltip.
            if (this.FScanOptionCtl.IsSettingChanged)
            {
                ScanOptions options = new ScanOptions();
                FScanOptionCtl.GetSetting(options);

                TParaUIA.Instance.UIAScanOptions =
                    SQLWorkloadSQLServerCommon.Write(options);
                DefineScanOptionTooltip();
            }
        }
        private void DefineScanOptionTooltip()
        {
            // A new SuperToolTip replaces the old one on each call, so items never pile up across
            // calls.
            this.ucManualInputUI1.ScanOptionsEditor.SuperTip = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            toolTipTitleItem1.Text = "Scan Option(s) selected:";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = FScanOptionCtl.OptionTooltip;
            this.ucManualInputUI1.ScanOptionsEditor.SuperTip.Items.Add(toolTipTitleItem1);
            this.ucManualInputUI1.ScanOptionsEditor.SuperTip.Items.Add(toolTipItem1);
        }
    }
}
