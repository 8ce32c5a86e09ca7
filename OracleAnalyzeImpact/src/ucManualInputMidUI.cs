/*
 * Collects SQL statements for the manual-input page from the clipboard, a file, a database object
 * or a workflow XML payload, and keeps them in one list bound to the inner grid. A link click
 * checks the scan connection, builds a ScanCriteria and calls Scan, which hosts the shared
 * ucScanMidUI1 inside a modal frmScan; on OK the chosen SQLs are labelled with their source and
 * appended, and on Retry the database object browser opens instead. Repeated scans of the same
 * source get numbered labels through the DictAddCount counters, which Clear resets. Scan options
 * live in FScanOptionCtl, are loaded in LoadContent and saved when the editor closes, while
 * Endisable keeps link and grid editing state in line with FEnable, the focused row and the set's
 * state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.Skins;
using ZenmeMex.Common.Business.CollectUserStatistics;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public partial class ucManualInputMidUI: AIMMidLvl
    {
        /// <summary>
        /// Enable flag set by SetEnable; Endisable reads it for the source links, the scan options
        /// editor and, together with a focused row, the Remove link.
        /// </summary>
        private bool FEnable;
        //
        private ZenmeMex.SQLSvr.SQLWorkload.ucPrefWorkloadScanOpt FScanOptionCtl;
        
        /// <summary>
        /// Same instance the grid is bound to in the constructor, so it is cleared and refilled in
        /// place and every change is followed by RefreshDataSource; replacing the instance would
        /// detach the grid.
        /// </summary>
        private List<ZenmeMex.SQLSvr.SQLWorkload.ScannedSQL> scannedSQLs = new List<ZenmeMex.SQLSvr.SQLWorkload.ScannedSQL>();
        //--------
        public IEnumerable<ZenmeMex.SQLSvr.SQLWorkload.ScannedSQL> ScannedSQLs
        {
            get
            {
                // Yields lazily from the live list, so adding or removing SQLs while a caller is
                // still enumerating throws InvalidOperationException.
                foreach (var I in scannedSQLs)
                    yield return I;
            }
        }
        //--------
        public ZenmeMex.SQLSvr.SQLWorkload.ScanOptions ScanOption
        {
            get
            {
                // Builds a new ScanOptions on each read and fills it from the options control's
                // current state; FScanOptionCtl is created only outside design mode.
                ZenmeMex.SQLSvr.SQLWorkload.ScanOptions so = new ZenmeMex.SQLSvr.SQLWorkload.ScanOptions();
                FScanOptionCtl.GetSetting(so);
                return so;
            }
        }
        //--------
        public ucManualInputMidUI()
        {
            // InitializeComponent must run first because the wiring below uses ucManualInputUI1
            // and its grid.
            InitializeComponent();
            //
            if (!DesignMode)
            {
                // Binding the list here is what lets Scan, AddFromWorkflow and LoadContent show
                // their results by just refreshing the grid.
                ucManualInputUI1.ScannedSQLGridControl.DataSource = scannedSQLs;
                //----
                FScanOptionCtl = new ZenmeMex.SQLSvr.SQLWorkload.ucPrefWorkloadScanOpt();
                // The options control's content is embedded in the inner control's scan options
                // editor, so the editor and FScanOptionCtl share one state.
                ucManualInputUI1.SetScanOptionControl(FScanOptionCtl.GetContent());
                ucManualInputUI1.ScanOptionsEditor.Visible = true;
            }
        }

        //--------
        ucScanMidUI ucScanMidUI1 = new ucScanMidUI();
        //
        //------------
        //
        // This class performs Manual Input page's SQL Text collection
        //

        // Key: some source e,g File, Database Object, Clipboard etc..
        //  This tells index that indicates source of SQL.
        //  The index will start from 1.
        Dictionary<string, int> DictAddCount = new Dictionary<string, int>();

        //*****************
        //
        // ScanClipboard
        //
        //
        private void ScanClipboard(ZenmeMex.SQLSvr.SQLWorkload.ScanCriteria sc, string aSource
            , string optionalWorkflowModuleName)
        {
            // The clipboard, file and database-object entry points all hand the same arguments to
            // Scan and pass null for the reference list.
            Scan(sc, aSource, optionalWorkflowModuleName, null);
        }
        private void ScanFile(ZenmeMex.SQLSvr.SQLWorkload.ScanCriteria sc, string aSource
            , string optionalWorkflowModuleName)
        {
            Scan(sc, aSource, optionalWorkflowModuleName, null);
        }
        private void ScanDBObject(ZenmeMex.SQLSvr.SQLWorkload.ScanCriteria sc, string aSource
            , string optionalWorkflowModuleName)
        {
            Scan(sc, aSource, optionalWorkflowModuleName, null);
        }

        private void Scan(ZenmeMex.SQLSvr.SQLWorkload.ScanCriteria sc, string aSource
            , string optionalWorkflowModuleName, List<ZenmeMex.SQLSvr.SQLWorkload.ScannedSQL> REFs)
        {
            using (ZenmeMex.SQLSvr.SQLWorkload.frmScan fScan = new ZenmeMex.SQLSvr.SQLWorkload.frmScan(ZenmeMex.SQLSvr.Common.HelpTopics.Pref_Scan_SQL_Options))
            {
                // ucScanMidUI1 is one instance reused by every dialog, so it is cleared and
                // retyped per scan and taken off the form's controls before the form is disposed,
                // which keeps it from being disposed with the form.
                ucScanMidUI1.Clear();
                ucScanMidUI1.Dock = DockStyle.Fill;
                ucScanMidUI1.CurrentScanType = sc.Type;
                fScan.CancelButton = ucScanMidUI1.ucScanUI1.btnCancel;
                // Removing before adding leaves CanClose attached exactly once.
                fScan.CanClose -= ucScanMidUI1.CanClose;
                fScan.CanClose += ucScanMidUI1.CanClose;
                //
                fScan.Controls.Add(ucScanMidUI1);
                // Each scan gets fresh options copied from the options control at this moment, so
                // edits made in the editor apply to the next scan.
                sc.Options = new ZenmeMex.SQLSvr.SQLWorkload.ScanOptions();
                FScanOptionCtl.GetSetting(sc.Options);
                //
                ucScanMidUI1.Scan(BaseExecuteUIToUI(UIToUI.GetConnectionForScan, AIMControl.CollectCriteria) as string
                    , sc, aSource, REFs);
                // The enter and exit events bracket the modal dialog and are tied together by the
                // returned id.
                var id = UserStatisticsCollector.Instance.SendFeatureEnterEvent("AnalyzeImpact", "SQLSelector");
                var result = fScan.ShowDialog(this);
                UserStatisticsCollector.Instance.SendFeatureExitEvent(id, "AnalyzeImpact", "SQLSelector");

                // Only OK adds SQLs; Retry sends the user to the database object browser, which
                // can call Scan again, and any other result adds nothing.
                if (result == DialogResult.OK)
                {
                    String sCnt = "";
                    String sSource = "";
                    String sSourceType = "";
                    String sPathOrOwner="";
                    String sFileOrObject="";

                    // Builds the label and location fields shared by every SQL selected in this
                    // scan; a scan type outside these three cases leaves them all empty.
                    switch (sc.Type)
                    {
                        case ZenmeMex.SQLSvr.SQLWorkload.ScanType.Clipboard:
                            // First clipboard scan gives an empty count and the
                            // SourceCount_Clipboard2 label; the second gives "2", which is
                            // formatted into SourceCount_Clipboard1.
                            sCnt = SourceCount("Clipboard");
                            if (string.IsNullOrEmpty(sCnt))
                                sSource = rcAIM.SourceCount_Clipboard2;
                            else
                                sSource = string.Format(rcAIM.SourceCount_Clipboard1, sCnt);
                            sSourceType = "Clipboard";
                            break;
                        case ZenmeMex.SQLSvr.SQLWorkload.ScanType.File:
                            // Counted by full path, so scanning q.sql twice labels the second
                            // batch with SourceCount_WithNumber using "q.sql" and "2", while a
                            // same-named file in another folder starts its own count.
                            sCnt = SourceCount(sc.FileName);
                            if(string.IsNullOrEmpty(sCnt))
                                sSource = System.IO.Path.GetFileName(sc.FileName);
                            else
                                sSource = string.Format(rcAIM.SourceCount_WithNumber, System.IO.Path.GetFileName(sc.FileName), sCnt);
                            sSourceType = "File";
                            // Directory and file name are kept apart; the file name later drives
                            // the Source column hover hint.
                            sPathOrOwner = System.IO.Path.GetDirectoryName(sc.FileName);
                            sFileOrObject = System.IO.Path.GetFileName(sc.FileName);
                            break;
                        case ZenmeMex.SQLSvr.SQLWorkload.ScanType.DBObject:
                            // The key joins type, schema and name, so objects differing in any of
                            // the three are numbered separately.
                            sCnt = SourceCount(string.Format("{0}-{1}-{2}", sc.DBObjType, sc.DBObjSchema, sc.DBObjName));
                            if(string.IsNullOrEmpty(sCnt))
                                sSource = sc.DBObjName;
                            else
                                sSource = string.Format(rcAIM.SourceCount_WithNumber, sc.DBObjName, sCnt);
                            // For database objects the object type itself becomes the source type.
                            sSourceType = sc.DBObjType;
                            sPathOrOwner = sc.DBObjSchema;
                            sFileOrObject = sc.DBObjName;
                            break;
                    }
                    //
                    foreach (var I in ucScanMidUI1.SelectedSQLs)
                    {
                        // Every SQL from this scan gets the same labels and is appended after the
                        // existing entries.
                        I.Source = sSource;
                        I.SourceType = sSourceType;
                        I.PathOrOwner = sPathOrOwner;
                        I.FileOrObject = sFileOrObject;
                        scannedSQLs.Add(I);
                    }
                    //
                    ucManualInputUI1.ScannedSQLGridControl.RefreshDataSource();
                    //
                    CurrentPageEndisable();
                }
                else if (result == DialogResult.Retry)
                {
                    ShowDBObjectForm();
                }
                //
                fScan.Controls.Remove(ucScanMidUI1);
            }
        }

        /// <summary>
        /// Clears whatever IList the grid is bound to, which here is scannedSQLs itself, then
        /// redraws the grid.
        /// </summary>
        private void ClearManual(DevExpress.XtraGrid.GridControl gc)
        {
            (gc.DataSource as System.Collections.IList).Clear();
            gc.RefreshDataSource();
        }

        private void ShowDBObjectForm()
        {
            // Nothing opens unless the scan connection passes CheckConnection.
            if (CheckConnection(BaseExecuteUIToUI(UIToUI.GetConnectionForScan, AIMControl.CollectCriteria) as string))
            {
                using (ZenmeMex.SQLSvr.SQLWorkload.frmDBObj frmDBObj = new ZenmeMex.SQLSvr.SQLWorkload.frmDBObj(ZenmeMex.Oracle.Common.HelpTopics.fAIMScanning))
                {

                    // The browser asks for DDL through this handler, which forwards to GetDDL.
                    frmDBObj.OnGetDLL += new ZenmeMex.SQLSvr.SQLWorkload.frmDBObj.OnGetDLLHandler(dbobj_OnGetDLL);

                    String ConnStr = BaseExecuteUIToUI(UIToUI.GetConnectionForScan, AIMControl.CollectCriteria) as string;

                    try
                    {
                        // The cursor is reset on both the success and failure paths; after a
                        // failed Init the error is shown and the browser dialog still opens.
                        this.Cursor = Cursors.WaitCursor;
                        List<string> Schemas = GetSchemaFromDB(ConnStr, false);
                        frmDBObj.Init(ConnStr, ReverseConnectionString(ConnStr) , Schemas);
                        this.Cursor = Cursors.Default;
                    }
                    catch (Exception EE)
                    {
                        this.Cursor = Cursors.Default;
                        ZenmeMex.MessageBox.ShowMessage.Error(EE.Message, MessageBoxButtons.OK);
                    }

                    var id = UserStatisticsCollector.Instance.SendFeatureEnterEvent("AnalyzeImpact", "DatabaseObjectBrowser");
                    // On OK the object's criteria and the DDL text shown in the browser are
                    // scanned as a database-object source.
                    if (frmDBObj.ShowDialog(this) == DialogResult.OK)
                    {
                        ScanDBObject(frmDBObj.GetScanCriteria(), frmDBObj.GetDisplayedDDLText(),null);
                    }
                    UserStatisticsCollector.Instance.SendFeatureExitEvent(id, "AnalyzeImpact", "DatabaseObjectBrowser");

                }
                // Runs whether or not an object was scanned, refreshing link states afterwards.
                Endisable();
            }
        }
        string dbobj_OnGetDLL(string aConnProfile, ZenmeMex.SQLSvr.SQLWorkload.ScanCriteria sc)
        {
            return GetDDL(aConnProfile, sc);
        }
        //-----
        private string SourceCount(string key)
        {
            // A null key is counted under the empty string; each call increments the counter, so
            // the first use of a key returns empty and later uses return "2", "3" and so on.
            key = key ?? "";
            if (!DictAddCount.ContainsKey(key))
                DictAddCount[key] = 0;
            DictAddCount[key]++;
            //
            if (DictAddCount[key] > 1)
                return DictAddCount[key].ToString();
            else
                return string.Empty;
        }

        private void initHelp()
        {
            // The help file must be set before the topic is assigned to the help provider.
            ucManualInputUI1.hlpManualInput.HelpNamespace = ZenmeMex.Oracle.Common.TOracleCommon.GetOracleHelpFile();            
            ZenmeMex.Oracle.Common.THelpFile.AssignHelpTopic(ucManualInputUI1.hlpManualInput,this, ZenmeMex.Oracle.Common.HelpTopics.fAIMManualInput);
        }

        private void DefineScanOptionTooltip()
        {
            // A new SuperTip is created on each call so the title and text items do not pile up
            // when the tooltip is rebuilt.
            ucManualInputUI1.ScanOptionsEditor.SuperTip=new DevExpress.Utils.SuperToolTip();
            // Item 1: Header
            DevExpress.Utils.ToolTipTitleItem superTipItem1 = new DevExpress.Utils.ToolTipTitleItem();
            // Item 2: Text
            DevExpress.Utils.ToolTipItem superTipItem2 = new DevExpress.Utils.ToolTipItem();
            //
            superTipItem1.Text = rcAIM.ScanOptionSSelected;
            // The second item holds the options control's current summary, so the tooltip is only
            // as current as the last call to this method.
            superTipItem2.LeftIndent = 6;
            superTipItem2.Text = FScanOptionCtl.OptionTooltip;
            ucManualInputUI1.ScanOptionsEditor.SuperTip.Items.Add(superTipItem1);
            ucManualInputUI1.ScanOptionsEditor.SuperTip.Items.Add(superTipItem2);
            //
        }

        internal void LinkBaseUserControl(ucAIMBaseUI ucBaseUI)
        {
            // This control registers as ManualInput and the shared scan control as ManualScan
            // against the same base UI.
            RegisterBaseUserControl(ucBaseUI,AIMControl.ManualInput);
            ucScanMidUI1.RegisterBaseUserControl(ucBaseUI, AIMControl.ManualScan);
        }


        internal void  LoadContent(ZenmeMex.SQLSvr.SQLWorkload.ScannedSQLs ssqls)
        {
            // Loading replaces the current list rather than merging; a null collection leaves the
            // grid empty.
            ClearManual(ucManualInputUI1.ScannedSQLGridControl);
            if (ssqls != null)
                scannedSQLs.AddRange(ssqls);
            ucManualInputUI1.ScannedSQLGridControl.RefreshDataSource();

            //***Load Scan Options
            ZenmeMex.SQLSvr.SQLWorkload.ScanOptions SO = null ;
            // Options stored on the current set take precedence; otherwise the defaults from
            // AIMUtil are used.
            if (CurrentSet.CollectCriteria.ScanOptions!=null)
            {
                SO = CurrentSet.CollectCriteria.ScanOptions;
            }
            else
            {
                SO = AIMUtil.LoadDefaultOptions();
            }
            FScanOptionCtl.SetSetting(SO);

            // The tooltip is rebuilt after SetSetting so it describes the options just loaded.
            DefineScanOptionTooltip();
            Endisable();

        }

        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            // A CommandReturn only refreshes the page's enabled state.
            if (aAction is ZenmeMex.Oracle.AnalyzeImpact.CommandReturn)
            {
                CurrentPageEndisable();
                return null;
            }
            else if (aAction is ZenmeMex.Oracle.AnalyzeImpact.ControllerAction)
            {
                var para = (ZenmeMex.Oracle.AnalyzeImpact.ControllerAction)aAction;
                // Any other ControllerAction value returns null without doing anything.
                if (para == ZenmeMex.Oracle.AnalyzeImpact.ControllerAction.NewSQLWorkflow)
                {
                    var wfs = (ZenmeMex.Oracle.Common.WFSJobToUIA)aObject;
                    AddFromWorkflow(wfs);                    
                    BaseExecuteUIToUI(UIToUI.PreserveCollectCriteria, AIMControl.CollectCriteria);  // we dont want to user to overwrite the sql workflwo source
                    return null;
                }

                //currently we dont handle pick SQL Set item.
                return null;
            }
            return null;                        
        }
        //
        private void AddFromWorkflow(ZenmeMex.Oracle.Common.WFSJobToUIA wfs)
        {
            // The workflow's own connection profile is checked, not the page's scan connection.
            if (CheckConnection(wfs.ConProfile))
            {
                // Workflow input replaces all earlier SQLs and resets the source counters.
                Clear();

                //--------
                List<ZenmeMex.SQLSvr.SQLWorkload.ScannedSQL> SQLS;
                // The old XML layout is tried first and the new layout only when that yields no
                // elements.
                ZenmeMex.SQLSvr.SQLWorkload.SQLWorkloadSQLServerCommon.ReadOldCIAXML(wfs.StatsXML, out SQLS);
                if (ZenmeMex.Common.TCommon.HasElement(SQLS) == false)
                {
                    ZenmeMex.SQLSvr.SQLWorkload.SQLWorkloadSQLServerCommon.ReadNewCIAXML(wfs.StatsXML, out SQLS);
                }
                //
                if (ZenmeMex.Common.TCommon.HasElement(SQLS))
                {
                    // Since Clear just emptied DictAddCount, SourceCount returns empty here and
                    // the label is the plain module text.
                    var ModStr = ZenmeMex.Common.TProductModule_ToString.Text(wfs.SourceModule);
                    var sCnt = SourceCount(ModStr);
                    string sSource = string.Empty;
                    if (string.IsNullOrEmpty(sCnt))
                        sSource = ModStr;
                    else
                        sSource = string.Format(rcAIM.SourceCount_WithNumber, ModStr, sCnt);

                    // IDs are renumbered from zero in list order, so three SQLs get "0", "1" and
                    // "2".
                    int kk = 0 ;
                    foreach (var I in SQLS)
                    {
                        // A REF of 0 is raised to 1, while other values are kept.
                        if (I.REF==0) I.REF = 1;
                        I.ID = kk.ToString() ;
                        kk++;
                        // Workflow SQLs have no position in a text source, so line and column are
                        // set to -1.
                        I.Line = -1;
                        I.Column = -1;
                        //adring extracting from Workflow to source and sourcetype
                        I.Source = sSource;
                        I.SourceType = ModStr;
                        scannedSQLs.Add(I);
                    }
                    //
                    //
                    ucManualInputUI1.ScannedSQLGridControl.RefreshDataSource();
                }
                //---------
                Endisable();
                // Both refreshes run even when the XML produced no SQLs.
                CurrentPageEndisable();
            }
        }

        public void SetEnable(bool b)
        {
            // Storing the flag first matters because Endisable reads it rather than taking a
            // parameter.
            FEnable = b;
            Endisable();
        }

        public void Clear()
        {
            ucManualInputUI1.SQLTextEditor.SQLText = string.Empty;
            DictAddCount.Clear();

            ClearManual(ucManualInputUI1.ScannedSQLGridControl);
        }

        public override void Endisable()
        {
            bool b = FEnable;
            // The three source links and the scan options editor share the FEnable state.
            ucManualInputUI1.hypClipboard.Enabled =
                ucManualInputUI1.hypDBObject.Enabled =
                ucManualInputUI1.hypFile.Enabled =
                ucManualInputUI1.ScanOptionsEditor.Enabled = b;
            // int.MinValue is the grid's invalid row handle, so Remove stays disabled while no row
            // is focused.
            ucManualInputUI1.hypRemove.Enabled = b && (this.ucManualInputUI1.ScannedSQLGridView.FocusedRowHandle != int.MinValue);
            //

            if (CurrentSet != null)
            {
                // Spin edits in the grid can be typed into only while the set is in SetupCriteria;
                // in any other state the text box is hidden and read-only, and with no current set
                // these settings are left as they were.
                if (CurrentSet.State == SetState.SetupCriteria)
                    ucManualInputUI1.repositoryItemSpinEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
                else
                    ucManualInputUI1.repositoryItemSpinEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                //
                ucManualInputUI1.repositoryItemSpinEdit1.ReadOnly = !(CurrentSet.State == SetState.SetupCriteria);
            }
            //
        }
        //
        public bool CanCollect()
        {
            // Collection needs at least one SQL in the list.
            return scannedSQLs.Count > 0;
        }

        //--------
        #region---------MANUAL INPUT UI ------------

        private void ucManualInputUI1_OnClickBrowseDatabaseObject(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Handled is set so the link does not run its default open behaviour.
            ShowDBObjectForm();
            e.Handled = true;
        }
        //
        private void ucManualInputUI1_OnClickOpenFile(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            if (CheckConnection(BaseExecuteUIToUI(UIToUI.GetConnectionForScan, AIMControl.CollectCriteria) as string))
            {
                using (OpenFileDialog OpenFile = new OpenFileDialog())
                {
                    OpenFile.Filter = ZenmeMex.Common.TFileActions.FilterAIMScanFile;
                    OpenFile.FilterIndex = 1;
                    // One file per scan, so each file gets its own label and count.
                    OpenFile.Multiselect = false;
                    OpenFile.RestoreDirectory = true;
                    if (OpenFile.ShowDialog(this) == DialogResult.OK)
                    {
                        ScanFile(ZenmeMex.SQLSvr.SQLWorkload.ScanCriteria.NewFile(OpenFile.FileName)
                            , ZenmeMex.Common.TCommon.ReadAllText(OpenFile.FileName)  // all text can null if we scan from file that does not contains any sql
                            , null);
                        Endisable();
                    }
                }
            }
            e.Handled = true;
        }

        private void ucManualInputUI1_OnClickScanOptions(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
        }
        //
        private void ucManualInputUI1_OnClickPasteFromClipboard(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // Clipboard.GetText returns an empty string when the clipboard has no text, and that
            // text is passed to Scan unchanged.
            if (CheckConnection(BaseExecuteUIToUI(UIToUI.GetConnectionForScan, AIMControl.CollectCriteria) as string))
            {
                ScanClipboard(ZenmeMex.SQLSvr.SQLWorkload.ScanCriteria.NewClipboard(), System.Windows.Forms.Clipboard.GetText(), null);
                Endisable();
            }
            e.Handled = true;
        }
        //
        private void ucManualInputUI1_OnClickRemove(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            // The grid's data source is the scannedSQLs list, so removing the focused record
            // removes it from the collected SQLs.
            var rec = this.ucManualInputUI1.ScannedSQLGridView.GetFocusedRow() as ZenmeMex.SQLSvr.SQLWorkload.ScannedSQL;
            if (rec != null)
            {
                (this.ucManualInputUI1.ScannedSQLGridView.DataSource as System.Collections.Generic.List<ZenmeMex.SQLSvr.SQLWorkload.ScannedSQL>).Remove(rec);
                this.ucManualInputUI1.ScannedSQLGridView.GridControl.RefreshDataSource();
                // Called directly with null arguments, which the handler ignores, so the SQL text
                // editor follows the newly focused row or empties once the last row is gone.
                ucManualInputUI1_OnGridViewFocusedRowChanged(null, null);
            }
            //
            Endisable();
            e.Handled = true;
        }

        //This handles the grid navigation after removal of row accordingly now if we remove last row it shows empty SQLText
        private void ucManualInputUI1_OnGridViewFocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The editor shows the focused record's SQL text, or an empty string when no row is
            // focused.
            ZenmeMex.SQLSvr.SQLWorkload.ScannedSQL rec = this.ucManualInputUI1.ScannedSQLGridView.GetFocusedRow() as ZenmeMex.SQLSvr.SQLWorkload.ScannedSQL;
            if (rec != null)
            {
                ucManualInputUI1.SQLTextEditor.SQLText = rec.SQLText;
            }
            else
            {
                ucManualInputUI1.SQLTextEditor.SQLText = "";
            }
        }

        private void ucManualInputUI1_OnMouseLeaveOnGrid(object sender, EventArgs e)
        {
            // Hides any hint left over from the Source column when the pointer leaves the grid.
            ucManualInputUI1.toolTipController1.HideHint();
        }
        //
        private void ucManualInputUI1_OnMouseMoveOnGrid(object sender, MouseEventArgs e)
        {
            bool foundhint = false;
            // The screen mouse position is converted to grid client coordinates before hit
            // testing.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hit = ucManualInputUI1.ScannedSQLGridView.CalcHitInfo(ucManualInputUI1.ScannedSQLGridControl.PointToClient(Control.MousePosition));
            if (hit.InRow)
            {
                // Hints show only over Source cells with a FileOrObject value, so clipboard and
                // workflow rows, whose FileOrObject is empty, show none.
                if (hit.Column == ucManualInputUI1.gridColumnSource)
                {
                    var rec = ucManualInputUI1.ScannedSQLGridView.GetRow(hit.RowHandle) as ZenmeMex.SQLSvr.SQLWorkload.ScannedSQL;
                    if (rec != null && !string.IsNullOrEmpty(rec.FileOrObject))
                    {
                        ucManualInputUI1.toolTipController1.ShowHint(rec.FileOrObject, Control.MousePosition);
                        foundhint = true;
                    }
                }
            }
            // Any position that produced no hint hides the current one, so a hint does not linger
            // when moving between cells.
            if (!foundhint)
                ucManualInputUI1.toolTipController1.HideHint();
        }
        //
        /// <summary>
        /// Raised when the scan option editor is closed; stores the options if they changed.
        /// </summary>
        private void ucManualInputUI1_OnScanOptionClosed()
        {
            // Nothing is written when the options are unchanged.
            if (FScanOptionCtl.IsSettingChanged)
            {
                ZenmeMex.SQLSvr.SQLWorkload.ScanOptions aim = new ZenmeMex.SQLSvr.SQLWorkload.ScanOptions();
                FScanOptionCtl.GetSetting(aim);
                // The options are serialized into the shared AIM parameters and the tooltip is
                // rebuilt so it matches what was saved.
                TParaAIM.Instance.AIMScanOptions = ZenmeMex.SQLSvr.SQLWorkload.SQLWorkloadSQLServerCommon.Write(aim);
                DefineScanOptionTooltip();
            }
        }
        //
        #endregion------  MANUAL INPUT UI--------
    }
}
