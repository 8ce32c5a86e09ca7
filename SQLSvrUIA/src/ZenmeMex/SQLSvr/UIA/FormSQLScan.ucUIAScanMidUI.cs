/*
 * A WinForms control that loads SQL text into an editor from the clipboard, a file, a database
 * snapshot or a caller-supplied string, sends a Scan command to the controller, and fills a grid
 * with the statements the scan reports back. Scan prepares the editor and dispatches the command.
 * ReturnManualScan then takes Begin, Content and end notifications, appends rows to the shared
 * scannedSQLs list and moves the progress bar. Only replies whose criteria object is the one
 * stored by the latest Scan are used. Endisable recomputes buttons and status after every change,
 * based on whether a manual scan is registered for the current set. Selecting a grid row
 * highlights its statement in the editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Threading;
using ActiproSoftware.SyntaxEditor;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;

using ZenmeMex.Common;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.UIA
{
    /// <summary>
    /// Hosts the designer-built ucScanUI1 and routes its events into the scan workflow, using the
    /// concurrency registry and dispatch methods it inherits from UIAMidLvl.
    /// </summary>
    public class ucUIAScanMidUI : UIAMidLvl
    {
        #region UI-To-UI Events
        /// <summary>
        /// Re-raised unchanged whenever the embedded ucScanUI1 raises its own back event.
        /// </summary>
        public event EventHandler OnGoBackToDBBrower;
        #endregion

        #region Constructor
        public ucUIAScanMidUI()
        {
            // The list is created before the grid binds to it and is never replaced. ClearManual
            // empties it in place, so the grid's DataSource stays valid for the life of the
            // control.
            scannedSQLs = new List<ScannedSQL>();
            InitializeComponent();
            if (!DesignMode)
            {
                // The repository check box returned here is what
                // ucScanUI1_OnCustomDrawGridColumnHeader paints into the Selected column header.
                checkEditAll = SQLWorkloadDraw.InitGridColumnHeaderCheckBox(ucScanUI1.gridControl1);
                ucScanUI1.gridControl1.DataSource = scannedSQLs;
                FAsyncReader = null;
                Endisable();
                InitHelp();
            }
        }
        #endregion

        #region Help

        private List<ScannedSQL> scannedSQLs;

        private void InitHelp()
        {
            ucScanUI1.hlpScanMidUI.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            THelpFile.AssignHelpTopic(ucScanUI1.hlpScanMidUI, this, HelpTopics.SQLWorkloadScan);
        }
        #endregion

        #region Execute From UserControl
        /// <summary>
        /// Only a CommandReturn whose command is Scan has any effect. ControllerAction and UIToUI
        /// are cast but not acted on, and lresult is never assigned, so the method always returns
        /// null.
        /// </summary>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            object lresult = null;

            if (aAction is CommandReturn)
            {
                CommandReturn laction = aAction as CommandReturn;
                UIACommand lstatement = laction.Command;
                switch (lstatement)
                {
                    case UIACommand.Scan:
                        ReturnManualScan(laction, aObject);
                        break;
                }
            }
            else if (aAction is ControllerAction)
            {
                ControllerAction dc = (ControllerAction)aAction;
            }
            else if (aAction is UIToUI)
            {
                UIToUI dc = (UIToUI)aAction;
            }

            return lresult;
        }
        #endregion

        #region Clear To Default
        public void Clear()
        {
            // A file still being read would go on appending to the cleared editor.
            if ((FAsyncReader != null) && !FAsyncReader.IsComplete)
            {
                // EndRead blocks, pumping messages, until the background read has stopped.
                FAsyncReader.EndRead();
            }
            ucScanUI1.sqlTextEditorCtrl1.SQLText = string.Empty;
            ClearManual(ucScanUI1.gridControl1);
            Endisable();
        }
        #endregion

        #region Append Text to Editor
        /// <summary>
        /// Runs on the UI thread: AsyncFileReader calls it through Control.Invoke for each line it
        /// reads from the file.
        /// </summary>
        public bool AppendText(string strline)
        {
            return ucScanUI1.sqlTextEditorCtrl1.syeSQLText.Document.AppendText(strline, DocumentModificationOptions.CheckReadOnly);
        }
        #endregion

        #region Clear Control
        /// <summary>
        /// The cast assumes the DataSource is an IList, which holds here because the constructor
        /// binds scannedSQLs. RefreshDataSource makes the grid show that the list is now empty.
        /// </summary>
        private void ClearManual(GridControl gc)
        {
            System.Collections.IList data = gc.DataSource as System.Collections.IList;
            data.Clear();
            gc.RefreshDataSource();
            ucScanUI1.progressBarControl1.Position = 0;
        }
        #endregion

        #region Parallel Processing Logic
        /// <summary>
        /// The returned Set's criteria is compared by reference with the instance Scan stored in
        /// CurrentUIScanID. The cast to object forces a reference comparison even if ScanCriteria
        /// overloads ==. Replies from an earlier scan, whose criteria object has since been
        /// replaced, are therefore ignored.
        /// </summary>
        private bool IsCurrentScan(CommandReturn aResult)
        {
            Set laSet = aResult.Argument as Set;
            return ((object)laSet.ScanCriteria == CurrentUIScanID);
        }

        /// <summary>
        /// aObject supplies the Set whose ID keys the concurrency flags, while IsCurrentScan reads
        /// the Set in aResult.Argument. The registry is updated for any set, but the grid changes
        /// only when the set is the one on screen and the reply belongs to the latest scan.
        /// </summary>
        public void ReturnManualScan(CommandReturn aResult, object aObject)
        {
            Set laSet = aObject as Set;
            switch (aResult.Type)
            {
                case ReturnType.Begin:
                    ConcurrentAdd(laSet.ID, Processing.ManualScan);
                    if (IsCurrent(laSet) && IsCurrentScan(aResult))
                    {
                        ClearManual(ucScanUI1.gridControl1);
                        Endisable();
                    }
                    break;
                case ReturnType.Cancelled:
                case ReturnType.Complete:
                case ReturnType.Failed:
                    // Both the Pause and ManualScan flags are dropped on every terminal outcome,
                    // so Endisable falls back to the idle layout and the Stop button is reset.
                    ConcurrentRemove(laSet.ID, Processing.Pause);
                    ConcurrentRemove(laSet.ID, Processing.ManualScan);
                    if (IsCurrent(laSet) && IsCurrentScan(aResult))
                    {
                        Endisable();
                    }
                    // FREFs is cleared only for the latest scan's end. An older scan finishing
                    // cannot discard the references a newer scan still needs.
                    if (IsCurrentScan(aResult))
                        FREFs = null;
                    break;
                case ReturnType.Content:
                    if (IsCurrent(laSet) && IsCurrentScan(aResult))
                    {
                        if (laSet.ScannedSQLs != null)
                        {
                            foreach (ScannedSQL assql in laSet.ScannedSQLs)
                            {
                                // IDs follow list position across batches. For example, a first
                                // batch of three rows gets "0", "1" and "2", and the next batch
                                // continues from "3".
                                assql.ID = scannedSQLs.Count.ToString();
                                assql.Selected = true;
                                MatchSQLTextForREF(assql);
                                scannedSQLs.Add(assql);
                            }
                            ucScanUI1.gridControl1.RefreshDataSource();
                        }
                        if (laSet.Progress != null)
                        {
                            // The cast truncates, so a Percent of 42.9 sets the bar to 42.
                            int lprogress = (int)laSet.Progress.Percent;
                            ucScanUI1.progressBarControl1.Position = lprogress;
                        }
                        Endisable();
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies REF from the first reference row whose Line equals the scanned row's Line. When
        /// FREFs is null or no line matches, the row's REF is left as it was.
        /// </summary>
        private void MatchSQLTextForREF(ScannedSQL assql)
        {
            if (FREFs != null)
            {
                foreach (ScannedSQL lref in FREFs)
                {
                    if (assql.Line == lref.Line)
                    {
                        assql.REF = lref.REF;
                        break;
                    }
                }
            }
        }
        #endregion

        #region Dispatch
        /// <summary>
        /// Works on an ID copy of CurrentSet with the new profile, criteria and database.
        /// CurrentUIScanID is stored before dispatch so that the replies can be matched to this
        /// call. A non-empty aSource replaces the clipboard, file or snapshot loading.
        /// </summary>
        public void Scan(string cp, ScanCriteria sc, string aSource, List<ScannedSQL> aREFs)
        {
            //Dispatch to task controller to scan workload, if successful, fill grid using process return
            Set laSet = CurrentSet.IDCopy();
            laSet.ConnectionProfile = cp;
            laSet.ScanCriteria = sc;
            laSet.Database = sc.DBName;
            CurrentUIScanID = sc;
            FREFs = aREFs;

            if (string.IsNullOrEmpty(aSource))
            {
            switch (sc.Type)
            {
               case ScanType.Clipboard:
                       ucScanUI1.sqlTextEditorCtrl1.SQLText = Clipboard.GetText();
                       break;
               case ScanType.File:
                       // The file is read on a worker thread that appends through Control.Invoke,
                       // which needs a window handle. The handle is created here in case the
                       // control has not been shown yet.
                       if (!IsHandleCreated) 
                       { 
                           CreateHandle(); 
                           CreateControl(); 
                       }
                       // The reader is reused across scans. An unfinished read is stopped first,
                       // so two reads never append to the editor at the same time.
                       if (FAsyncReader == null) { FAsyncReader = new AsyncFileReader(); }
                       else if (!FAsyncReader.IsComplete) { FAsyncReader.EndRead(); }
                       FAsyncReader.FileName = sc.FileName;
                       FAsyncReader.Control = this;
                       FAsyncReader.BeginRead();
                break;
              case ScanType.Snapshot:
                       ucScanUI1.sqlTextEditorCtrl1.SQLText = GetDDL(cp, sc);
                break;
            }
            }
            else
            {
                ucScanUI1.sqlTextEditorCtrl1.SQLText = aSource;
            }

            // For files, the dispatch happens right after BeginRead returns, while lines may still
            // be arriving in the editor.
            ExecuteInController_Dispatcher(UIACommand.Scan, laSet);
            Endisable();
        }
        #endregion

        #region Endisable
        /// <summary>
        /// Per instance and current object
        /// </summary>
        public override void Endisable()
        {
            // With no current set, the controls keep whatever state they last had.
            if (CurrentSet != null)
            {
                //Buttons - attention to say only 'one' active process at a given time on a object
                //If parallel processing is required, then change logic.

                if (!ConcurrentHit(CurrentSet.ID, Processing.CheckManualScan))
                {
                    // OK needs at least one row and at least one selected row. Cancel is enabled
                    // here, and CanClose reports that same state.
                    ucScanUI1.btnOK.Enabled = TCommon.HasElement(scannedSQLs) && IsAnySelected();
                    ucScanUI1.btnCancel.Enabled = true;
                    ucScanUI1.progressBarControl1.Visible = ucScanUI1.btnAbort.Visible = false;
                    ucScanUI1.lblStatus.Text = scannedSQLs.Count + " SQL found";
                }
                else
                {
                    ucScanUI1.btnOK.Enabled = false;
                    ucScanUI1.btnCancel.Enabled = false;
                    ucScanUI1.progressBarControl1.Visible = ucScanUI1.btnAbort.Visible = true;
                    ucScanUI1.lblStatus.Text = scannedSQLs.Count + " SQL found - Scanning for more...";

                    // Once a pause is registered, the button is disabled and shows Stopping..., so
                    // a second stop cannot be requested while the first is pending.
                    if (!ConcurrentHit(CurrentSet.ID, Processing.CheckPause))
                    {
                        ucScanUI1.btnAbort.Enabled = true;
                        ucScanUI1.btnAbort.Text = "&Stop";
                    }
                    else
                    {
                        ucScanUI1.btnAbort.Enabled = false;
                        ucScanUI1.btnAbort.Text = "&Stopping...";
                    }
                }
            }
        }
        #endregion
        
        #region Selections
        /// <summary>
        /// Yields lazily from the live list, so adding rows while a caller is still enumerating
        /// makes the List enumerator throw.
        /// </summary>
        public IEnumerable<ScannedSQL> SelectedSQLs
        {
            get
            {
                foreach (ScannedSQL ssql in scannedSQLs)
                    if (ssql.Selected)
                        yield return ssql;
            }
        }

        private bool IsAnySelected()
        {
            foreach (ScannedSQL ssql in scannedSQLs)
            {
                if (ssql.Selected)
                    return true;
            }
            return false;
        }

        private bool IsAllSelected()
        {
            foreach (ScannedSQL ssql in scannedSQLs)
            {
                if (!ssql.Selected)
                    return false;
            }
            // An empty list does not count as all selected. ToggleSelectAll then calls
            // SelectAll(true), which changes nothing.
            return scannedSQLs.Count > 0;
        }

        private void ToggleSelectAll()
        {
            if (IsAllSelected())
                this.SelectAll(false);
            else
                this.SelectAll(true);
            ucScanUI1.gridControl1.RefreshDataSource();
        }

        private void SelectAll(bool b)
        {
            foreach (ScannedSQL ssql in scannedSQLs)
            {
                ssql.Selected = b;
            }
        }
        #endregion

        #region Close Parent Form
        public bool CanClose()
        {
            // Endisable is called first so the answer reflects the current scan state, not a stale
            // button state.
            Endisable();
            return ucScanUI1.btnCancel.Enabled;
        }
        #endregion

        #region Event Handling
        private void ucScanUI1_OnClickButton_Abort(object sender, EventArgs e)
        {
            // The file reader is stopped before the pause is dispatched, so no further lines are
            // appended after Stop.
            if ((FAsyncReader != null) && !FAsyncReader.IsComplete)
            {
                FAsyncReader.EndRead();
            }
            DispatchPause(CurrentSet);
            Endisable();
        }

        private void ucScanUI1_OnClickButton_Cancel(object sender, EventArgs e)
        {
            // Only the ManualScan flag is removed. No pause is dispatched and the grid is left as
            // it is.
            ConcurrentRemove(CurrentSet.ID, Processing.ManualScan);
        }

        private void ucScanUI1_OnRpositoryItemCheckEditMouseUp(object sender, MouseEventArgs e)
        {
            CheckEdit ce = sender as CheckEdit;
            // The row is taken from the focused row handle, not from the position of the mouse.
            ScannedSQL assql = ucScanUI1.gridView1.GetRow(ucScanUI1.gridView1.FocusedRowHandle) as ScannedSQL;
            assql.Selected = ce.Checked;
            // The header is invalidated so the select-all check box is redrawn against the new
            // selection.
            ucScanUI1.gridView1.InvalidateColumnHeader(ucScanUI1.gridColumnSelected);
            this.Endisable();
        }

        private void ucScanUI1_OnCustomDrawGridColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            SQLWorkloadDraw.DrawGridColumnHeaderCheckBox(e.Column == ucScanUI1.gridColumnSelected, e.Graphics, checkEditAll, e, IsAllSelected());
        }

        private void ucScanUI1_OnGoBackToDBBrower(object sender, EventArgs e)
        {
            if (OnGoBackToDBBrower != null)
            {
                OnGoBackToDBBrower(sender, e);
            }
        }

        private void ucScanUI1_OnGridViewFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            ScannedSQL assql = ucScanUI1.gridView1.GetRow(e.FocusedRowHandle) as ScannedSQL;
            if (assql != null)
            {
                ucScanUI1.sqlTextEditorCtrl1.ClearHighlightIndicator();
                // Offset is treated as 1-based and converted to the editor's 0-based offset. For
                // example, Offset 15 with Length 20 highlights editor offsets 14 through 33.
                int loffset = assql.Offset - 1;
                int llength = assql.Length;
                try
                {
                    ucScanUI1.sqlTextEditorCtrl1.AddHighlightIndicator(loffset, llength, Color.Yellow);
                }
                catch (Exception ex)
                {
                    // A failed highlight is logged, and the caret is still moved below.
                    TBaseLogMessage.SendLog(LogCategory.Error, "ucUIAScanMidUI gridView1_FocusedRowChanged: " + ex.Message);
                }

                // A caret before the statement is moved to the statement's end. Otherwise it is
                // moved to the statement's start.
                if (ucScanUI1.sqlTextEditorCtrl1.syeSQLText.Caret.Offset < loffset) //need to move caret
                    ucScanUI1.sqlTextEditorCtrl1.syeSQLText.Caret.Offset = (loffset + llength);
                else
                    ucScanUI1.sqlTextEditorCtrl1.syeSQLText.Caret.Offset = loffset;
            }
        }

        private void ucScanUI1_OnMouseDownOnGrid(object sender, MouseEventArgs e)
        {
            // Toggling happens on mouse down, only for a click inside a data cell of the Selected
            // column.
            GridHitInfo info = ucScanUI1.gridView1.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (info.InRowCell && info.Column == ucScanUI1.gridColumnSelected)
            {
                ScannedSQL assql = (ScannedSQL)ucScanUI1.gridView1.GetRow(info.RowHandle);
                assql.Selected = !assql.Selected;
                ucScanUI1.gridView1.InvalidateColumnHeader(ucScanUI1.gridColumnSelected);
                Endisable();
            }
        }

        private void ucScanUI1_OnMouseUpOnGrid(object sender, MouseEventArgs e)
        {
            // A click on the Selected column header toggles every row at once.
            if (SQLWorkloadDraw.IsHitColumnHeader(ucScanUI1.gridColumnSelected, e))
            {
                ToggleSelectAll();
                Endisable();
            }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucScanUI1 = new ZenmeMex.SQLWorkload.ucScanUI();
            this.SuspendLayout();
            // 
            // ucScanUI1
            // 
            this.ucScanUI1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucScanUI1.Location = new System.Drawing.Point(0, 0);
            this.ucScanUI1.Name = "ucScanUI1";
            this.ucScanUI1.Size = new System.Drawing.Size(700, 400);
            this.ucScanUI1.TabIndex = 0;
            this.ucScanUI1.OnGridViewFocusedRowChanged += new ZenmeMex.SQLWorkload.ucScanUI.delegate_OnGridViewFocusedRowChanged(this.ucScanUI1_OnGridViewFocusedRowChanged);
            this.ucScanUI1.OnClickButton_Cancel += new ZenmeMex.SQLWorkload.ucScanUI.delegate_OnClickButton(this.ucScanUI1_OnClickButton_Cancel);
            this.ucScanUI1.OnClickButton_Abort += new ZenmeMex.SQLWorkload.ucScanUI.delegate_OnClickButton(this.ucScanUI1_OnClickButton_Abort);
            this.ucScanUI1.OnRpositoryItemCheckEditMouseUp += new ZenmeMex.SQLWorkload.ucScanUI.delegate_OnMouseEventOnGrid(this.ucScanUI1_OnRpositoryItemCheckEditMouseUp);
            this.ucScanUI1.OnCustomDrawGridColumnHeader += new ZenmeMex.SQLWorkload.ucScanUI.delete_OnCustomDrawGridColumnHeader(this.ucScanUI1_OnCustomDrawGridColumnHeader);
            this.ucScanUI1.OnGoBackToDBBrower += new System.EventHandler(this.ucScanUI1_OnGoBackToDBBrower);
            this.ucScanUI1.OnMouseUpOnGrid += new ZenmeMex.SQLWorkload.ucScanUI.delegate_OnMouseEventOnGrid(this.ucScanUI1_OnMouseUpOnGrid);
            this.ucScanUI1.OnMouseDownOnGrid += new ZenmeMex.SQLWorkload.ucScanUI.delegate_OnMouseEventOnGrid(this.ucScanUI1_OnMouseDownOnGrid);
            // 
            // ucUIAScanMidUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucScanUI1);
            this.Name = "ucUIAScanMidUI";
            this.Size = new System.Drawing.Size(700, 400);
            this.ResumeLayout(false);

        }
        #endregion

        public ZenmeMex.SQLWorkload.ucScanUI ucScanUI1;

        private RepositoryItemCheckEdit checkEditAll;
        private ScanType FCurrentScanType;  //Clipboard, File, Snapshot, from either message tray or database browser

        /// <summary>
        /// Holds the ScanCriteria instance passed to the latest Scan, typed as object for the
        /// reference comparison in IsCurrentScan.
        /// </summary>
        private Object CurrentUIScanID;
        private AsyncFileReader FAsyncReader;

        /// <summary>
        /// Reads a whole file on a thread-pool thread through the delegate's BeginInvoke. Each line
        /// is marshalled back to the owning control, which appends it to the editor.
        /// </summary>
        internal class AsyncFileReader
        {
            private delegate bool AppendTextDelegate(string strText);
            private delegate void ReadFileDelegate();
            private ReadFileDelegate FDelegate;
            private IAsyncResult FAsyncResult;
            private ucUIAScanMidUI FControl;
            /// <summary>
            /// Volatile so that the worker thread sees the stop request set by EndRead on the UI
            /// thread.
            /// </summary>
            private volatile bool FTeminate;
            private string FFileName;

            private void ReadFile()
            {
                Application.DoEvents();
                if (!string.IsNullOrEmpty(FFileName) && (FControl != null))
                {
                    long lcount = 0;
                    AppendTextDelegate ad = new AppendTextDelegate(FControl.AppendText);
                    // The entire file is loaded into memory before the first line is appended.
                    string[] lLines = File.ReadAllLines(FFileName, TCommon.ReadFileEncodingType(FFileName));
                    foreach (string lline in lLines)
                    {
                        // The line break is added back because ReadAllLines strips line endings.
                        // Invoke blocks the worker until the UI thread has appended the line.
                        FControl.Invoke(ad, new object[] { lline + "\r\n" });
                        lcount ++;
                        // After every 1000 lines the worker sleeps 100 ms, giving the UI thread
                        // time between bursts of appends.
                        if (lcount % 1000 == 0)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }
                        // The stop flag is checked after each line, so at most one more line is
                        // appended after EndRead sets it.
                        if (FTeminate)
                            break;
                    }
                }
            }

            public AsyncFileReader()
            {
                FTeminate = false;
                FFileName = string.Empty;
                FControl = null;
                FDelegate = new ReadFileDelegate(ReadFile);
                FAsyncResult = null;
            }

            public bool IsComplete
            {
                // True both when no read has been started and after EndRead has cleared the async
                // result.
                get { return FAsyncResult == null || FAsyncResult.IsCompleted; }
            }

            public void BeginRead() 
            {
                FTeminate = false;
                // The flag is reset before starting, so a stop left over from the previous read
                // does not end this one immediately.
                FAsyncResult = FDelegate.BeginInvoke(null, null);
            }

            public void EndRead()
            {
                if (FAsyncResult != null)
                {
                    FTeminate = true;
                    // While waiting, the UI thread keeps pumping messages. The worker is blocked
                    // in Control.Invoke until the UI thread processes its pending append, so
                    // waiting without pumping would never finish.
                    while (!IsComplete)
                        Application.DoEvents();
                    FAsyncResult = null;
                }
            }

            public string FileName
            {
                get { return FFileName; }
                set { FFileName = value; }
            }

            public ucUIAScanMidUI Control
            {
                get { return FControl; }
                set { FControl = value; }
            }
        }

        /// <summary>
        /// Reference rows passed to Scan, whose REF values MatchSQLTextForREF copies onto incoming
        /// rows by line number.
        /// </summary>
        private List<ScannedSQL> FREFs;

        public ScanType CurrentScanType
        {
            set 
            {
                FCurrentScanType = value;
                // The Back button appears only for DBObject scans.
                this.ucScanUI1.btnBack.Visible = value == ScanType.DBObject;
            }
        }
    }
}
