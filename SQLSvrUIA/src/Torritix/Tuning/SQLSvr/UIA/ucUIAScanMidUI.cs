/*
 * Shows a SQL source in an editor, sends a Scan command for it to the controller, and fills a grid
 * with the ScannedSQL rows that come back in batches. The source is clipboard text, a file, DDL
 * fetched for the criteria, or a string passed in. Scan stores the ScanCriteria as the current
 * scan ID and keeps the caller's reference rows. ReturnManualScan then accepts Start, Next and end
 * callbacks, touching the grid only when a callback matches both that criteria and the current
 * set. Endisable recomputes buttons, progress bar and status text from concurrency flags and the
 * selection, and is called after almost every change. Files are read on a background delegate that
 * marshals each line into the editor. A running read is ended before the editor is cleared or
 * another file is read.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Torritix.Tuning.SQLSvr.UIA;
using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Business.DebugLog;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.SQLWorkload;
using Torritix.Tuning.SQLWorkload;
using System.Collections.Generic;


namespace Torritix.Tuning.SQLSvr.UIA
{
    /// <summary>
    /// Mid-level wrapper around a ucScanUI: it handles that control's events and owns the list of
    /// scanned rows bound to its grid.
    /// </summary>
    public class ucUIAScanMidUI : UIAMidLvl
    {
        /// <summary>
        /// Event need to triger for going back to the DBbrower grid
        /// </summary>
        public event EventHandler OnGoBackToDBBrower;

        /// <summary>
        /// Check editor used to paint the select-all box in the Selected column header; it is
        /// created in the constructor.
        /// </summary>
        RepositoryItemCheckEdit checkEditAll;

        /// <summary>
        /// Bound as the grid's DataSource, so ClearManual clears this same list and the grid shows
        /// rows as soon as RefreshDataSource is called.
        /// </summary>
        List<ScannedSQL> scannedSQLs = new List<ScannedSQL>();
        /// <summary>
        /// Holds the ScanCriteria object of the latest Scan call; IsCurrentScan compares against it
        /// by reference, so callbacks from an earlier scan are ignored even if their criteria hold
        /// the same values.
        /// </summary>
        Object CurrentUIScanID = null;
        /// <summary>
        /// Reference rows whose REF values are copied onto new rows with the same Line; set by Scan
        /// and dropped when the current scan ends.
        /// </summary>
        List<ScannedSQL> FREFs = null;
        ScanType FCurrentScanType;
        public ScanType CurrentScanType
        {
            set
            {
                FCurrentScanType = value;
                // The Back button is shown only for a scan started from the database browser.
                ucScanUI1.btnBack.Visible = value == ScanType.DBObject;
            }
        }
        /// <summary>
        /// Created on the first file scan and reused for later ones.
        /// </summary>
        AsyncFileReader FAsyncReader;

        private System.ComponentModel.IContainer components = null;
        public ucScanUI ucScanUI1;

        public ucUIAScanMidUI()
            : base()
        {
            InitializeComponent();
            // The grid setup and help binding run only outside the designer.
            if (!DesignMode)
            {
                checkEditAll = SQLWorkloadDraw.InitGridColumnHeaderCheckBox(ucScanUI1.gridControl1);
                ucScanUI1.gridControl1.DataSource = scannedSQLs;
                FAsyncReader = null;
                Endisable();
                InitHelp();
            }
        }
        /// <summary>
        /// Initialize helping manual (.chm) file
        /// </summary>
        void InitHelp()
        {
            // .chm file name
            this.ucScanUI1.hlpScanMidUI.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
		 	THelpFile.AssignHelpTopic(this.ucScanUI1.hlpScanMidUI, this, HelpTopics.htScanMidUI);
        }
        /// <summary>
        /// Only a CommandReturn for UIACommand.Scan has any effect; ControllerAction and UIToUI
        /// inputs are cast but not used, and the result is always null.
        /// </summary>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            object result = null;
            if (aAction is CommandReturn)
            {
                CommandReturn lcr = aAction as CommandReturn;
                UIACommand lvCommmand = lcr.Command;
                switch (lvCommmand)
                {
                    case UIACommand.Scan:
                        ReturnManualScan(lcr, aObject);
                        break;
                }
            }
            else if (aAction is ControllerAction)
            {
                ControllerAction lAction = (ControllerAction)aAction;
            }
            else if (aAction is UIToUI)
            {
                UIToUI lAction = (UIToUI)aAction;
            }
            return result;
        }

        public void Clear()
        {
            // A file still being read would go on appending to the cleared editor.
            if (FAsyncReader != null && !FAsyncReader.IsComplete)
            {
                FAsyncReader.EndRead();
            }
            // Setting SQLText empties the editor only after the reader has stopped, so no late
            // lines land in it.
            ucScanUI1.sqlTextEditorCtrl1.SQLText = String.Empty;
            ClearManual(ucScanUI1.gridControl1);
            Endisable();
        }
        /// <summary>
        /// Called on the UI thread through Invoke from the file reader; the CheckReadOnly option
        /// means the editor's read-only state is respected, and its return value is passed back.
        /// </summary>
        public bool AppendText(string strline)
        {
            return ucScanUI1.sqlTextEditorCtrl1.syeSQLText.Document.AppendText(strline, ActiproSoftware.SyntaxEditor.DocumentModificationOptions.CheckReadOnly);
            
        }
        /// <summary>
        /// Clears whatever IList the grid is bound to, which here is scannedSQLs, and resets the
        /// progress bar to zero.
        /// </summary>
        private void ClearManual(GridControl gc)
        {
            IList il = gc.DataSource as IList;
            il.Clear();
            gc.RefreshDataSource();
            ucScanUI1.progressBarControl1.Position = 0;
        }
        bool IsCurrentScan(CommandReturn aResult)
        {
            // The callback's Argument is expected to be a Set; its ScanCriteria is what Scan
            // stored in CurrentUIScanID.
            Set lManual = aResult.Argument as Set;
            return lManual.ScanCriteria == this.CurrentUIScanID;
        }

        public void ReturnManualScan(CommandReturn aResult, object aObject)
        {
            Set lManual = aObject as Set;
            switch (aResult.Type)
            {
                case ReturnType.Start:
                    // The scan is registered for this set's ID even when it is not the current
                    // one, so concurrency state stays right for every set.
                    ConcurrentAdd(lManual.ID, Processing.ManualScan);

                    if (IsCurrent(lManual) && IsCurrentScan(aResult))
                    {
                        ClearManual(ucScanUI1.gridControl1);
                        Endisable();
                    }

                    break;
                case ReturnType.Return:
                case ReturnType.ByOrder:
                case ReturnType.Error:
                    // Return, ByOrder and Error all end the scan; the pause and scan flags are
                    // removed for any set, current or not.
                    ConcurrentRemove(lManual.ID, Processing.Pause);
                    ConcurrentRemove(lManual.ID, Processing.ManualScan);

                    if (IsCurrent(lManual) && IsCurrentScan(aResult))
                    {
                        Endisable();
                    }

                    // Only an end for the current scan drops the reference rows, so a late end
                    // from an older scan leaves a newer scan's references in place.
                    if (IsCurrentScan(aResult))
                    {
                        FREFs = null;
                    }
                    break;
                case ReturnType.Next:
                    if (IsCurrent(lManual) && IsCurrentScan(aResult))
                    {
                        if (lManual.ScannedSQLs != null)
                        {
                            foreach (ScannedSQL s in lManual.ScannedSQLs)
                            {
                                // IDs continue from the list size across batches, e.g. a first
                                // batch of three rows gets "0", "1", "2" and the next batch starts
                                // at "3"; after ClearManual they restart at "0".
                                s.ID = scannedSQLs.Count.ToString();
                                s.Selected = true;
                                MatchSQLTextForREF(s);
                                scannedSQLs.Add(s);
                            }
                            ucScanUI1.gridControl1.RefreshDataSource();
                        }

                        if (lManual.Progress != null)
                        {
                            // The int cast drops any fraction of the percentage.
                            int progress = (int)lManual.Progress.Percent;
                            ucScanUI1.progressBarControl1.Position = progress;
                        }

                        Endisable();
                    }

                    break;
            }
        }

        /// <summary>
        /// The first reference row with an equal Line wins; with no match, or no references, the
        /// row's REF is left as it was.
        /// </summary>
        void MatchSQLTextForREF(ScannedSQL assql)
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



        public void Scan(string cp, ScanCriteria sc, string aSource, List<ScannedSQL> aREFs)
        {
            // A copy of the current set, filled with profile, criteria and database, is what gets
            // dispatched.
            Set lset = this.CurrentSet.IDCopy();
            lset.ConnectionProfile = cp;
            lset.ScanCriteria = sc;
            lset.Database = sc.DBName;

            // The current scan ID is stored before dispatching, so every callback for this scan
            // passes IsCurrentScan.
            CurrentUIScanID = sc;
            FREFs = aREFs;
            // An empty source means the editor is loaded according to the scan type; otherwise the
            // given text is shown as is.
            if (string.IsNullOrEmpty(aSource))
            {
                switch (sc.Type)
                {
                    case ScanType.Clipboard:
                        ucScanUI1.sqlTextEditorCtrl1.SQLText = Clipboard.GetText();
                        break;
                    case ScanType.File:
                        // Control.Invoke from the reader thread needs a window handle, so one is
                        // created if the control was never shown.
                        if (!IsHandleCreated)
                        {
                            CreateHandle();
                            CreateControl();
                        }
                        if (FAsyncReader == null)
                        {
                            FAsyncReader = new AsyncFileReader();
                        }
                        else if (!FAsyncReader.IsComplete)
                        {
                            FAsyncReader.EndRead();
                        }
                        FAsyncReader.FileName = sc.FileName;
                        FAsyncReader.Control = this;
                        FAsyncReader.BeginRead();
                        break;
                    case ScanType.Dbrower:
                        ucScanUI1.sqlTextEditorCtrl1.SQLText = GetDDL(cp, sc);
                        break;
                }

            }
            else
            {
                ucScanUI1.sqlTextEditorCtrl1.SQLText = aSource;
            }
            // For a file scan this runs while the file is still being appended to the editor in
            // the background.
            ExecuteInController_Dispatcher(UIACommand.Scan, lset);
            Endisable();
        }


        /// <summary>
        /// Does nothing without a current set. While a manual scan is flagged, OK and Cancel are
        /// disabled and the progress bar and Abort show; once a pause is flagged, Abort becomes a
        /// disabled "Stopping...". Otherwise OK needs at least one row with at least one selected.
        /// </summary>
        public override void Endisable()
        {
            if (CurrentSet != null)
            {
                if (ConcurrentHit(CurrentSet.ID, Processing.CheckManualScan))
                {
                    ucScanUI1.btnOK.Enabled = false;
                    ucScanUI1.btnCancel.Enabled = false;
                    ucScanUI1.progressBarControl1.Visible = ucScanUI1.btnAbort.Visible = true;
                    ucScanUI1.lblStatus.Text = scannedSQLs.Count.ToString() + " SQL found - Scanning for more...";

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
                else
                {
                    ucScanUI1.btnOK.Enabled = TCommon.HasElement(scannedSQLs) && IsAnySelected();
                    ucScanUI1.btnCancel.Enabled = true;
                    ucScanUI1.progressBarControl1.Visible = ucScanUI1.btnAbort.Visible = false;
                    ucScanUI1.lblStatus.Text = scannedSQLs.Count.ToString() + " SQL found";
                }
            }
        }
        /// <summary>
        /// Lazy iterator over the live list; enumerating it while rows are being added would throw.
        /// </summary>
        public IEnumerable<ScannedSQL> SelectedSQLs
        {
            get
            {
                foreach (ScannedSQL ssql in scannedSQLs)
                {
                    if (ssql.Selected)
                    {
                        yield return ssql;
                    }
                }
            }
        }
        bool IsAnySelected()
        {
            foreach (ScannedSQL ssql in scannedSQLs)
            {
                if (ssql.Selected)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// An empty list counts as not all selected, so the header box is drawn unchecked.
        /// </summary>
        bool IsAllSelected()
        {
            foreach (ScannedSQL s in scannedSQLs)
            {
                if (!s.Selected)
                {
                    return false;
                }
            }
            return scannedSQLs.Count > 0;
        }
        /// <summary>
        /// Clicking the header clears all selections only when every row is selected; any other
        /// state, including a mix, selects all.
        /// </summary>
        private void ToggleSelectAll()
        {
            if (IsAllSelected())
            {
                SelectAll(false);
            }
            else
            {
                SelectAll(true);
            }
            this.ucScanUI1.gridControl1.RefreshDataSource();
        }
        void SelectAll(Boolean b)
        {
            foreach (ScannedSQL s in scannedSQLs)
            {
                s.Selected = b;
            }
        }
        /// <summary>
        /// Refreshes the buttons first; Cancel is enabled only while no manual scan is flagged,
        /// which is what allows closing.
        /// </summary>
        public Boolean CanClose()
        {
            Endisable();
            return ucScanUI1.btnCancel.Enabled;
        }

        
        #region UI Event handler

        /// <summary>
        /// Stops any file still being read before asking the controller to pause the current set.
        /// </summary>
        private void ucScanUI1_OnClickButton_Abort(object sender, EventArgs e)
        {  
            if (FAsyncReader != null && !FAsyncReader.IsComplete)
            {
                FAsyncReader.EndRead();
            }

            DispatchPause(CurrentSet);
            Endisable();
        }

        /// <summary>
        /// Only clears the scan flag; the grid and editor keep their contents.
        /// </summary>
        private void ucScanUI1_OnClickButton_Cancel(object sender, EventArgs e)
        {
            ConcurrentRemove(CurrentSet.ID, Processing.ManualScan);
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
            ScannedSQL lsSQL = ucScanUI1.gridView1.GetRow(e.FocusedRowHandle) as ScannedSQL;
            if (lsSQL != null)
            {
                ucScanUI1.sqlTextEditorCtrl1.ClearHighlightIndicator();
                // Offset is lowered by one for the editor's start, e.g. Offset 10 with Length 5
                // highlights 5 characters from position 9.
                int start = lsSQL.Offset - 1;
                int len = lsSQL.Length;
                // Highlight failures, such as a range beyond the editor's text, are logged and
                // ignored so row focus still changes.
                try
                {
                    ucScanUI1.sqlTextEditorCtrl1.AddHighlightIndicator(start, len, Color.Yellow);
                }
                catch (Exception x)
                {
                    TBaseLogMessage.SendLog(LogCategory.Ignore, "ucUIAScanMidUI gridView1_FocusedRowChanged: " + x.Message);
                }
                // A caret before the match is moved to its end, otherwise to its start.
                if (ucScanUI1.sqlTextEditorCtrl1.syeSQLText.Caret.Offset < start)
                {
                    ucScanUI1.sqlTextEditorCtrl1.syeSQLText.Caret.Offset = start + len;
                }
                else
                {
                    ucScanUI1.sqlTextEditorCtrl1.syeSQLText.Caret.Offset = start;
                }
            }
        }

        private void ucScanUI1_OnMouseDownOnGrid(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = ucScanUI1.gridView1.CalcHitInfo(new Point(e.X, e.Y));
            // Only a click in a Selected cell toggles that row; the header is invalidated so the
            // select-all box repaints.
            if (hi.InRowCell)
            {
                if (hi.Column == ucScanUI1.gridColumnSelected)
                {
                    ScannedSQL ssql = (ScannedSQL)ucScanUI1.gridView1.GetRow(hi.RowHandle);
                    ssql.Selected = !ssql.Selected;
                    ucScanUI1.gridView1.InvalidateColumnHeader(ucScanUI1.gridColumnSelected);
                    Endisable();
                }
            }
        }

        private void ucScanUI1_OnMouseUpOnGrid(object sender, MouseEventArgs e)
        {
            // A click on the Selected column header toggles all rows.
            if (SQLWorkloadDraw.IsHitColumnHeader(ucScanUI1.gridColumnSelected, e))
            {
                ToggleSelectAll();
                Endisable();
            }
        }

        /// <summary>
        /// Copies the check editor's state onto the focused row, since the row is what the grid is
        /// bound to.
        /// </summary>
        private void ucScanUI1_OnRpositoryItemCheckEditMouseUp(object sender, MouseEventArgs e)
        {
            DevExpress.XtraEditors.CheckEdit lcheck = sender as DevExpress.XtraEditors.CheckEdit;
            ScannedSQL ssql = ucScanUI1.gridView1.GetRow(ucScanUI1.gridView1.FocusedRowHandle) as ScannedSQL;
            ssql.Selected = lcheck.Checked;
            ucScanUI1.gridView1.InvalidateColumnHeader(ucScanUI1.gridColumnSelected);
            Endisable();
            
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ucScanUI1 = new ucScanUI();
            this.SuspendLayout();
            // 
            // ucScanUI1
            // 
            this.ucScanUI1.Dock = DockStyle.Fill;
            this.ucScanUI1.Location = new Point(0, 0);
            this.ucScanUI1.Name = "ucScanUI1";
            this.ucScanUI1.Size = new Size(700, 400);
            this.ucScanUI1.TabIndex = 0;
            this.ucScanUI1.OnGridViewFocusedRowChanged += new ucScanUI.delegate_OnGridViewFocusedRowChanged(this.ucScanUI1_OnGridViewFocusedRowChanged);
            this.ucScanUI1.OnClickButton_Cancel += new ucScanUI.delegate_OnClickButton(this.ucScanUI1_OnClickButton_Cancel);
            this.ucScanUI1.OnClickButton_Abort += new ucScanUI.delegate_OnClickButton(this.ucScanUI1_OnClickButton_Abort);
            this.ucScanUI1.OnRpositoryItemCheckEditMouseUp += new ucScanUI.delegate_OnMouseEventOnGrid(this.ucScanUI1_OnRpositoryItemCheckEditMouseUp);
            this.ucScanUI1.OnCustomDrawGridColumnHeader += new ucScanUI.delete_OnCustomDrawGridColumnHeader(this.ucScanUI1_OnCustomDrawGridColumnHeader);
            this.ucScanUI1.OnGoBackToDBBrower += new EventHandler(this.ucScanUI1_OnGoBackToDBBrower);
            this.ucScanUI1.OnMouseUpOnGrid += new ucScanUI.delegate_OnMouseEventOnGrid(this.ucScanUI1_OnMouseUpOnGrid);
            this.ucScanUI1.OnMouseDownOnGrid += new ucScanUI.delegate_OnMouseEventOnGrid(this.ucScanUI1_OnMouseDownOnGrid);
            // 
            // ucUIAScanMidUI
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.ucScanUI1);
            this.Name = "ucUIAScanMidUI";
            this.Size = new Size(700, 400);
            this.ResumeLayout(false);
        }

        #region Async Reader
        /// <summary>
        /// Reads a file on a thread pool thread through an async delegate and appends it line by
        /// line to the owning control's editor on the UI thread.
        /// </summary>
        internal class AsyncFileReader
        {
            private delegate Boolean AppendTextDelegate(String strText);
            private delegate void ReadFileDelegate();

            private ReadFileDelegate FDelegate;
            private IAsyncResult FAsyncResult;
            private ucUIAScanMidUI FControl;
            /// <summary>
            /// Volatile because the UI thread sets it and the reading thread polls it.
            /// </summary>
            private volatile Boolean FTeminate;
            private String FFileName;

            private void ReadFile()
            {
                Application.DoEvents();

                if (!String.IsNullOrEmpty(FFileName) && FControl != null)
                {
                    long total = 0;
                    AppendTextDelegate append = new AppendTextDelegate(FControl.AppendText);
                    // ReadAllLines loads the whole file first with the encoding TCommon picks for
                    // it; the stop flag is checked after each appended line.
                    foreach (string line in System.IO.File.ReadAllLines(FFileName, TCommon.ReadFileEncodingType(FFileName)))
                    {
                        // Invoke waits until the UI thread has appended the line; each line gets a
                        // CRLF added back.
                        FControl.Invoke(append, new object[] { line + "\r\n" });
                        total++;
                        // After every 1000 lines the reader pauses 100 ms, e.g. a 5000-line file
                        // pauses five times, about half a second in all.
                        if (total % 1000 == 0)
                        {
                            Application.DoEvents();
                            Thread.Sleep(100);
                        }

                        if (FTeminate)
                        {
                            break;
                        }
                    }
                }
            }

            public AsyncFileReader()
            {
                FTeminate = false;
                FFileName = "";
                FControl = null;
                FDelegate = new ReadFileDelegate(ReadFile);
                FAsyncResult = null;
            }

            public Boolean IsComplete
            {
                get
                {
                    // True when no read was started or the last one was ended.
                    return FAsyncResult == null || FAsyncResult.IsCompleted;
                }
            }

            public void BeginRead()
            {
                // The stop flag is reset so a reader stopped earlier can read again.
                FTeminate = false;
                FAsyncResult = FDelegate.BeginInvoke(null, null);
            }

            /// <summary>
            /// Sets the stop flag, then pumps UI messages while waiting, because the reader's
            /// pending Invoke needs the UI thread and a plain blocking wait there would never
            /// return; the result is then cleared so IsComplete is true.
            /// </summary>
            public void EndRead()
            {
                if (FAsyncResult != null)
                {
                    FTeminate = true;
                    while (!IsComplete)
                    {
                        Application.DoEvents();
                    }
                    FAsyncResult = null;
                }
            }

            public String FileName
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
        #endregion
    }
}
