/*
 * Shows a list of SQL statements in a read-only editor, with an output message pane and an
 * optional result grid, and acts on them according to TUIMode. In ResultSet mode, Execute pages
 * rows from the database into the grid through the lazily created browser helper, and scrolling
 * down fetches further pages. In ReorganizeIndex mode, Execute starts a worker thread. The worker
 * runs the statements after the first through the executor and posts timestamped status text to
 * the output pane with BeginInvoke. While the worker is set up, the same button aborts it.
 * AnalyzeTable only formats statements and sends nothing to the database. Callers set the mode
 * after construction and before the form loads, because Load, SetUIStyle and the helper's creation
 * all read it once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using ZenmeMex.Common;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Business.Common;

using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Holds the statement list, the database helper, the bind variables and the paging state that
    /// the handlers below share.
    /// </summary>
    public class frmRetrieveResult : BaseXtraForm
    {

          #region Class Members

        /// <summary>
        /// It is four characters long. SetExecMessage uses that length to look at the last four
        /// characters of a message, and the AnalyzeTable output uses it as the blank line between
        /// the statement and its status.
        /// </summary>
        private const string C_SurplusString = "\r\n\r\n"; // 1 + 1 + 1 +1
        private const string C_WRAP = "\r\n";
        private const string C_TABLE_ANALYZED = "Table analyzed";
        private const string C_INDEX_ALTERED = "Index altered";
        private const string C_ROW_SELECTED = " Rows selected";
        private const string C_ROW_PROCEESS = "{0} Processed";
        private const string C_R0LL_BACK = "Roll back";
        private const string C_PROCEESS_ABORTED = "{0:hh:mm:ss} - Processed Aborted";
        /// <summary>
        /// The button caption is the only run state. Start_Thread sets this caption, and
        /// btnExecute_Click compares the caption against both constants to choose between starting
        /// and stopping.
        /// </summary>
        private const string C_ABORT_CAPTION = "&Abort";
        private const string C_EXECUTE_CAPTION = "&Execute";
        /// <summary>
        /// This is the row window width for browsing. BrowseData adds it to the start row to get
        /// the end row of each request.
        /// </summary>
        private const int BrowseDataOffset = 50;

        /// <summary>
        /// Only ResultSet shows the result grid. AnalyzeTable and ReorganizeIndex show the
        /// statements and the output pane only.
        /// </summary>
        public enum TUIMode
        {
            AnalyzeTable = 0,
            ReorganizeIndex = 1,
            ResultSet = 2,
        }

        /// <summary>
        /// The handler receives the statement and bind variable lists by ref and may replace either
        /// of them. It returns OK to continue the execution.
        /// </summary>
        public delegate DialogResult DialogResult_aListString_aListBindVar_aObject(ref List<string> aListString, ref List<BindVariables> aListBindVar, object aObject);
        /// <summary>
        /// This is the signature of the per-statement executor. It takes one statement and returns
        /// the formatted text, or the error message when the statement fails.
        /// </summary>
        private delegate string delegate_ExecuteSQLText(string aSQLText);
        private delegate void delegate_DisplayMessage(string aSQLText);
        private delegate void delegate_GeneralProc();

        /// <summary>
        /// It is subscribed only in the private constructor. btnExecute_Click checks it for null
        /// before it starts or stops a run.
        /// </summary>
        private event delegate_ExecuteSQLText FExecuteSQLText;
        /// <summary>
        /// It is raised from btnExecute_Click only on repeated clicks. With no subscriber, the bind
        /// variable prompt is skipped and the current statements and values are reused.
        /// </summary>
        public event DialogResult_aListString_aListBindVar_aObject OnPromptBindVar;

        /// <summary>
        /// It is passed unchanged as the third argument of OnPromptBindVar. While it is null, the
        /// prompt is skipped.
        /// </summary>
        object FBindVarFormCallbackData;
        /// <summary>
        /// BrowserHelper creates it on first use. FormClosed reads this field directly, so closing
        /// a form that never browsed does not create a helper just to close it.
        /// </summary>
        DataBrowserHelper FDataBrowserHelper;

        /// <summary>
        /// The default is AnalyzeTable, so a caller that never sets CurrentUIMode gets the
        /// statement-only view without a result grid.
        /// </summary>
        TUIMode FCurrentUIMode = TUIMode.AnalyzeTable;
        /// <summary>
        /// This is the paging window for the result grid. BrowseData(true) replaces it, and each
        /// fetch moves its start and end rows forward. It stays null until the first refresh.
        /// </summary>
        DataCondition aData;
        /// <summary>
        /// {0} is DateTime.Now printed as hh:mm:ss, which is a 12-hour clock, and {1} is the
        /// message text. For example, "Index altered" at one minute past noon gives "12:01:00 -
        /// Index altered".
        /// </summary>
        private string cScriptMessage_Content = "{0:hh:mm:ss} - {1}";
        private string cScriptMessage_Foot = "---------------------------------";
        private string cScriptMessage_Title = "{0:hh:mm:ss} - Executing...";
        /// <summary>
        /// SaveLayout writes the dock arrangement to this file name and LoadLayout reads it back.
        /// </summary>
        private string fileRunResultForm = "RunResultForm.xml";
        /// <summary>
        /// {0} is the variable id, {1} its data type and {2} its value. Each entry ends with a
        /// space and a line break, so the entries stack one per line under the header.
        /// </summary>
        private static string FBindvarsComment = "/* {0}({1}) is {2} */ \r\n";
        private static string Const_Bindvars = "/* --- Bind variables --- */";

        /// <summary>
        /// One text editor item is shared by every grid column. grdViewBrowseData_DataSourceChanged
        /// assigns it after each rebind.
        /// </summary>
        DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textItem = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();

        /// <summary>
        /// The list is passed to GetTableData on every fetch and read by RenameColumnCaption when
        /// the grid rebinds. Each refresh clears it.
        /// </summary>
        public List<CustomColumn> CustomCols = new List<CustomColumn>();

        /// <summary>
        /// This is the worker running Thread_Exec. It is kept so that Start_Thread, Stop_Thread and
        /// FormClosing can abort it.
        /// </summary>
        Thread ExecSQLThd;
        /// <summary>
        /// It stays false until a first Execute click reaches the end of its try block. From then
        /// on, each click may show the bind variable prompt again.
        /// </summary>
        bool FRepromptBindVarForm;

        /// <summary>
        /// The constructors set it. While it is null, the executor returns an empty string without
        /// running anything.
        /// </summary>
        private TDBAccessHelper FDBAccessHelper;
        /// <summary>
        /// btnExecute_Click captures it from the current view just before each grid refresh.
        /// </summary>
        private GridColumnSortInfoCollection CurrentBrowsedDataSortInfo;
        /// <summary>
        /// These are the statements to show and run. OnPromptBindVar may replace the whole list
        /// through its ref argument, and FillSQLText then redraws the editor from it.
        /// </summary>
        private List<string> FSQList;
        /// <summary>
        /// It may be null. GetBindVarCommentString then returns an empty string, and
        /// btnExecute_Click skips the prompt.
        /// </summary>
        private List<BindVariables> FBindVars;

        /// <summary>
        /// This is the top row index at the last fetch. It is -1 until the first refresh sets it to
        /// 0, and TopRowChanged compares against it to fetch only when scrolling down.
        /// </summary>
        int PreviousTopRowIndex = -1;
        System.Data.DataTable BrowserDataOutput = new DataTable();

        #endregion

        #region Properties

        /// <summary>
        /// The executor, SetUIStyle, Load and the helper's creation all read this value, so it must
        /// be set before the form is shown and not changed afterwards.
        /// </summary>
        public TUIMode CurrentUIMode
        {
            get { return FCurrentUIMode; }
            set { FCurrentUIMode = value; }
        }

        public string TitleMessage
        {
            set { lblWarning.Text = value; }
        }

        /// <summary>
        /// It sets the text of the red label. Load shows that label only in ReorganizeIndex mode,
        /// so in other modes the text is set but stays hidden.
        /// </summary>
        public string WarningMessage
        {
            set { labRedColor_Waring.Text = value; }
        }

        /// <summary>
        /// Creates the helper on first use from this form's database helper and sends its messages
        /// to the output pane through FDataBrowserHelper_OnMessage.
        /// </summary>
        DataBrowserHelper BrowserHelper
        {
            get
            {
                if (FDataBrowserHelper == null)
                {
                    FDataBrowserHelper = new DataBrowserHelper(FDBAccessHelper);
                    FDataBrowserHelper.OnMessage += new DataBrowserHelperMessageHandler(FDataBrowserHelper_OnMessage);
                    // NeedToRollback is fixed when the helper is first created. CurrentUIMode must
                    // therefore be set before the first access, because later mode changes do not
                    // reach this helper.
                    FDataBrowserHelper.NeedToRollback = (CurrentUIMode == TUIMode.ResultSet);
                }
                return FDataBrowserHelper;
            }
        }

        #endregion

          #region Event Handlers

        private void FDataBrowserHelper_OnMessage(string aMessage)
        {
            // The message ends with a line break, and SetExecMessage trims a trailing double
            // break, so consecutive messages stay one line apart.
            SetExecMessage(string.Format(cScriptMessage_Content,DateTime.Now ,aMessage + C_WRAP));
        }

        /// <summary>
        /// Every public constructor chains here, so FExecuteSQLText always has this form's executor
        /// subscribed.
        /// </summary>
        private frmRetrieveResult()
        {
            // The designer setup must run first, because every line below touches controls it
            // creates.
            InitializeComponent();

            // The output pane starts empty, so the first message written by SetExecMessage is the
            // first text shown.
            medtOutputMessage.Text = string.Empty;
            btnExecute.Text = C_EXECUTE_CAPTION;

            //Enable Attaching Common Pop-up Menu for Code Editor
            sqlTextEditor.AttachCommonPopup(sqlTextEditor.syeSQLText.Document.ReadOnly);

            //Event handler for grid view
            grdViewBrowseData.TopRowChanged += new EventHandler(grdViewBrowseData_TopRowChanged);
            grdViewBrowseData.MouseDown += new MouseEventHandler(grdViewBrowseData_MouseDown);

            FExecuteSQLText += new delegate_ExecuteSQLText(frmScriptViewer_FExecuteSQLText);
        }

        /// <summary>
        /// The form built here has no bind variables or callback data, so the prompt in
        /// btnExecute_Click never runs for it.
        /// </summary>
        public frmRetrieveResult(string aFormName, List<string> aSQLs, TDBAccessHelper aHelper)
            : this()
        {
            this.Text = aFormName;
            FSQList = aSQLs;
            FDBAccessHelper = aHelper;

         }

        /// <summary>
        /// This constructor also takes the bind variables and the data passed back to
        /// OnPromptBindVar. Both must be non-null for the prompt to run on later clicks.
        /// </summary>
        public frmRetrieveResult(string aFormName, List<string> aSQLs, TDBAccessHelper aHelper, List<BindVariables> BindVars, object aBindVarFormCallbackData)
            : this()
        {
            this.Text = aFormName;
            FSQList = aSQLs;
            FDBAccessHelper = aHelper;
            FBindVars = BindVars;
            FBindVarFormCallbackData = aBindVarFormCallbackData;
        }

        /// <summary>
        /// Hides the title label whenever the grid is shown. Because btnExecute_Click reads that
        /// label's visibility, this choice also decides whether Execute reloads the grid.
        /// </summary>
        public void SetResultGrid(bool aShowResultGrid)
        {
            lblWarning.Visible = !aShowResultGrid;

            if (aShowResultGrid)
            {
                tlwResult.Activate();
            }
            else
            {
                tlwResult.Close();
            }

        }

        /// <summary>
        /// Runs on the worker thread that Start_Thread starts. It writes a timestamped title, runs
        /// the statements through the executor in list order, writes a footer and restores the
        /// button caption.
        /// </summary>
        private void Thread_Exec()
        {
            StringBuilder RESULT;
            // With cScriptMessage_Title, this gives for example "\r\n12:00:01 - Executing...",
            // followed by the line break appended next.
            RESULT = new StringBuilder(string.Format(C_WRAP + this.cScriptMessage_Title, DateTime.Now));
            RESULT.Append(C_WRAP);
            // This is the length of the title block. It is used below to cut the title off before
            // the footer is posted.
            int RESULT_OldLength = RESULT.Length;

            // On the worker, InvokeRequired is true, so the title is queued to the UI thread and
            // the worker does not wait for it to be drawn.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegate_DisplayMessage(SetExecMessage), new object[] { RESULT.ToString() });
            }
            else
            {
                SetExecMessage(RESULT.ToString());
            }

            int vFirstOfUI = -1;
            foreach (string SingleSQLText in FSQList)
            {
                // The first entry of FSQList is never executed here; only entries from index 1
                // onward are passed to the executor.
                vFirstOfUI++;
                if (vFirstOfUI != 0)
                {
                    // The return value is ignored. In ReorganizeIndex mode, both the success text
                    // and any error reach the pane from inside the executor itself.
                    frmScriptViewer_FExecuteSQLText(SingleSQLText);
                }
            }

            RESULT.Append(C_WRAP);
            RESULT.Append(cScriptMessage_Foot);
            RESULT.Append(C_WRAP);
            // The title block was already shown above, so it is cut off here and only the footer
            // is appended. For example, "\r\n12:00:01 - Executing...\r\n" plus "\r\n---...---\r\n"
            // leaves just "\r\n---...---\r\n".
            RESULT = RESULT.Remove(0, RESULT_OldLength);
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegate_DisplayMessage(SetExecMessage), new object[] { RESULT.ToString() });
            }
            else
            {
                SetExecMessage(RESULT.ToString());
            }

            // The thread always ends by restoring the Execute caption through BeginInvoke, so the
            // button returns to Execute after a normal finish.
            this.BeginInvoke(new delegate_DisplayMessage(SetButtonText), new object[] { C_EXECUTE_CAPTION });
        }

        /// <summary>
        /// Called on the UI thread when the button shows the abort caption. It aborts only a live
        /// worker, and either way the caption goes back to the execute caption.
        /// </summary>
        private void Stop_Thread()
        {
            if ((ExecSQLThd != null) && (ExecSQLThd.IsAlive))
            {
                // Abort raises ThreadAbortException inside the worker. The executor's catch
                // recognises that type and writes no error text for it, so only the abort line
                // below is written.
                ExecSQLThd.Abort();

                if (this.InvokeRequired)
                {
                    // The text matches the C_PROCEESS_ABORTED format with a leading break and the
                    // footer appended, which closes the block that Thread_Exec opened.
                    this.BeginInvoke(new delegate_DisplayMessage(SetExecMessage), new object[] { string.Format("\r\n{0:hh:mm:ss} - Processed Aborted\r\n" + cScriptMessage_Foot, DateTime.Now) });
                }
                else
                {
                    SetExecMessage(string.Format("\r\n{0:hh:mm:ss} - Processed Aborted\r\n" + cScriptMessage_Foot, DateTime.Now));
                }
            }

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegate_DisplayMessage(SetButtonText), new object[] { C_EXECUTE_CAPTION });
            }
            else
            {
                SetButtonText(C_EXECUTE_CAPTION);
            }
        }

        /// <summary>
        /// The abort caption is set before the thread starts, so a second click goes to Stop_Thread
        /// instead of starting another run.
        /// </summary>
        private void Start_Thread()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new delegate_DisplayMessage(SetButtonText), new object[] { C_ABORT_CAPTION });
            }
            else
            {
                SetButtonText(C_ABORT_CAPTION);
            }

            // A previous run still referenced here is aborted before a new thread replaces it, so
            // two runs never write to the output pane at once.
            if (ExecSQLThd != null)
            {
                ExecSQLThd.Abort();
            }

            ExecSQLThd = new Thread(new ThreadStart(Thread_Exec));
            // The thread is a foreground thread by default. FormClosing aborts it if it is still
            // alive when the form closes.
            ExecSQLThd.Start();
        }

        private void SetButtonText(string aCaption)
        {
            btnExecute.Text = aCaption;
        }

        private void SetExecMessage(string aResult)
        {
            // Removes one "\r\n\r\n" only when it sits at the very end of the text, so messages
            // can end with a blank line without piling up gaps. aResult must be at least 4
            // characters long, or the start index is negative and StringBuilder.Replace throws.
            // For example, "Index altered\r\n\r\n\r\n" becomes "Index altered\r\n".
            string result = new StringBuilder(aResult).Replace(C_SurplusString, string.Empty, aResult.Length - C_SurplusString.Length, C_SurplusString.Length).ToString();
            // This assignment changes the memo's text, which medtOutputMessage_EditValueChanged
            // handles by moving the caret to the end.
            medtOutputMessage.Text = medtOutputMessage.Text + result;
        }

        //To allocate different ways to execute script
        private string frmScriptViewer_FExecuteSQLText(string aSQLText)
        {
            // ResultSet mode has no case below, so for that mode the executor returns this empty
            // string.
            string result = string.Empty;

            if (FDBAccessHelper != null)
            {
                try
                {
                    switch(CurrentUIMode)
                    {
                        // For example, "abc;" returns "abc\r\n\r\nTable analyzed\r\n\r\n". The
                        // result is only returned, and Thread_Exec discards it.
                        case TUIMode.AnalyzeTable:
                            // AnalyzeTable only formats the statement and its status line; nothing
                            // is sent to the database.
                            result = NoSemicolon(aSQLText) + C_SurplusString + result + C_TABLE_ANALYZED + "\r\n\r\n";
                            break;
                        case TUIMode.ReorganizeIndex:
                            // The rebuild option text is removed before execution. The statement
                            // runs on a connection to the helper's current database.
                            aSQLText = aSQLText.Replace(rcCommon.Schema_RebuildIndex_WithOption, "");
                            FDBAccessHelper.ExecuteNonQuery(FDBAccessHelper.RequestConnection(FDBAccessHelper.CurrentDatabase), aSQLText, null);
                            // For example, "abc;" yields "\r\nabc\r\n\r\nIndex
                            // altered\r\n\r\n\r\n". SetExecMessage then drops the last "\r\n\r\n",
                            // which leaves a single break after the status.
                            result = result + C_WRAP + NoSemicolon(aSQLText) + "\r\n\r\n" + C_INDEX_ALTERED + "\r\n\r\n\r\n";

                            // Calls from the worker are queued with BeginInvoke, so the next
                            // statement starts without waiting for the pane to update.
                            if (this.InvokeRequired)
                            {
                                this.BeginInvoke(new delegate_DisplayMessage(SetExecMessage), new object[] { result });
                            }
                            else
                            {
                                // On the UI thread, Invoke runs synchronously; it is skipped
                                // before the window handle exists.
                                if (this.IsHandleCreated)
                                {
                                    this.Invoke(new delegate_DisplayMessage(SetExecMessage), new object[] { result });
                                }
                            }
                            break;
                    }

                }
                catch (Exception Ex)
                {
                    // On failure, the exception message is returned in place of the formatted
                    // text and is also written to the output pane.
                    result = Ex.Message;
                    // An abort raised while a statement runs is not written here. Stop_Thread
                    // writes its own abort line instead.
                    if (!(Ex is ThreadAbortException))
                    {
                        string vErrorMessage = string.Format(cScriptMessage_Content, DateTime.Now, Ex.Message + C_WRAP);
                        if (this.InvokeRequired)
                        {
                            this.BeginInvoke(new delegate_DisplayMessage(SetExecMessage), new object[] { vErrorMessage });
                        }
                        else
                        {
                            SetExecMessage(vErrorMessage);
                        }
                    }
                }
            }

            return result;
        }

        private string NoSemicolon(string aSQL)
        {
            // Semicolons are stripped only when the first one is past position 0. "a;b;" becomes
            // "ab", but ";a;b" is returned unchanged.
            if (aSQL.IndexOf(";") > 0)
            {
                aSQL = aSQL.Replace(";", "");
            }

            return aSQL;
        }


        /// <summary>
        /// Works on the editor's current upper-cased text and returns its first token. Spaces,
        /// parentheses and line breaks act as separators. For example, "  select (a) from t" gives
        /// "SELECT".
        /// </summary>
        private string SelectState(string aSQL)
        {
            string result = string.Empty;

            char[] separators = new char[] { ' ', '(', ')', '\r', '\n' };
            string cleantext = sqlTextEditor.SQLText.ToString();
            string ConditionText = string.Empty;
            cleantext = cleantext.ToUpper();

            // Adjacent separators make empty entries, and the loop below drops them after
            // trimming.
            string[] result2 = cleantext.Split(separators);
            List<string> result3 = new List<string>();

            if (result2.Length > 0)
            {
                foreach (string subA in result2)
                {
                    ConditionText = subA.Trim();

                    if (ConditionText != string.Empty)
                    {
                        result3.Add(ConditionText);
                    }
                }

                result = result3[0];
            }

            return result;
        }

        /// <summary>
        /// A refresh rebuilds the grid table from the first page. Without a refresh, the next page
        /// is appended to the rows already shown. Both paths end by refreshing the view and
        /// resetting the cursor.
        /// </summary>
        private void BrowseData(bool IsRefreshData)
        {
            try
            {
                if (IsRefreshData)
                {
                    this.Cursor = Cursors.WaitCursor;

                    // The old rows, columns and grid binding are cleared before the new fetch, so
                    // a statement with a different column set does not leave stale columns in the
                    // view.
                    tblBrowseDataOutput.Columns.Clear();
                    tblBrowseDataOutput.Rows.Clear();
                    grdBrowseData.DataSource = null;
                    grdViewBrowseData.Columns.Clear();
                    grdViewBrowseData.RefreshData();
                    grdViewBrowseData.RefreshData();

                    // A new DataCondition starts paging from its own initial row indexes, and the
                    // page size is BrowseDataOffset.
                    this.BrowserDataOutput = new DataTable();
                    PreviousTopRowIndex = 0;
                    // The reader from the previous run is closed before paging restarts with a new
                    // condition.
                    BrowserHelper.ColseDataReader();
                    aData = new DataCondition("" , FDBAccessHelper.CurrentDatabase, FDBAccessHelper.CurrentSchema, "", "", "", "");
                    aData.Step = BrowseDataOffset;
                    CustomCols.Clear();
                }

                // Each call moves the window one page past the last fetched row. If EndRowIndex
                // was 50, the next request covers 51 to 101. On a refresh, the starting
                // EndRowIndex comes from the new DataCondition.
                aData.StartRowIndex = aData.EndRowIndex + 1;
                aData.EndRowIndex = aData.StartRowIndex + BrowseDataOffset;
                aData.RowCount = aData.EndRowIndex;

                // The helper receives the editor text, including any bind variable comment block
                // that Load or FillSQLText appended.
                aData.SQLScript = sqlTextEditor.SQLText;

                // BrowserDataOutput holds only the latest page. The rows are copied into
                // tblBrowseDataOutput below, so the grid accumulates every page fetched so far.
                this.BrowserDataOutput.Clear();
                BrowserHelper.GetTableData(aData, this.BrowserDataOutput, CustomCols, FBindVars, false);

             }
            catch (Exception Ex)
            {
                ShowMessage.Error(Ex.Message.ToString(), "Error occurs during browsing data from database.", MessageBoxButtons.OK);
            }

            if (this.BrowserDataOutput == null)
            {
                this.BrowserDataOutput = new DataTable();
            }

            if (IsRefreshData)
            {
                // On a refresh, the grid table takes its columns from the first page's schema.
                // Later pages are added by ItemArray, so they must have the same column order.
                tblBrowseDataOutput = this.BrowserDataOutput.Clone();
            }

            for (int i = 0; i < this.BrowserDataOutput.Rows.Count; i++)
            {
                tblBrowseDataOutput.Rows.Add(this.BrowserDataOutput.Rows[i].ItemArray);
            }

            try
            {
                if (IsRefreshData)
                {
                    // Binding only on a refresh raises DataSourceChanged, which renames captions
                    // and assigns the text item. Later pages only add rows to the same table.
                    this.grdBrowseData.DataSource = tblBrowseDataOutput;
                }

                // The refresh is wrapped in Begin/EndDataUpdate, so the appended rows appear in
                // one update.
                grdViewBrowseData.BeginDataUpdate();
                grdViewBrowseData.RefreshData();
                grdViewBrowseData.EndDataUpdate();
            }
            catch (Exception Ex)
            {
                ShowMessage.Warning(Ex.Message, MessageBoxButtons.OK);
            }

            // The cursor is reset outside both try blocks, so it is restored even when a fetch or
            // grid refresh fails.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows or hides the result window and the title label by mode. btnExecute_Click later
        /// reads the label's visibility to decide whether to browse.
        /// </summary>
        private void SetUIStyle()
        {
            switch (this.FCurrentUIMode)
            {
                case TUIMode.AnalyzeTable:
                case TUIMode.ReorganizeIndex:
                    lblWarning.Visible = true;
                    tlwResult.Close();
                    tlwResult.Visible = false;
                    break;
                case TUIMode.ResultSet:
                    lblWarning.Visible = false;
                    // Activate is called only when the window is not already active.
                    if (!tlwResult.Active) tlwResult.Activate();
                    tlwResult.Visible = true;
                    break;
            }
        }

        private void SaveLayout()
        {
            SaveLoadLayout.SaveDockManager(dockManager1, fileRunResultForm);
        }

        private void LoadLayout()
        {
            // The layout defaults are read from this resource in the entry assembly. The saved
            // layout file name is shared with SaveLayout.
            ResourceManager vResource = new ResourceManager("ZenmeMex.Oracle.Main.rsLayouts", System.Reflection.Assembly.GetEntryAssembly());
            SaveLoadLayout.LoadDockManager(vResource, dockManager1, fileRunResultForm);
        }

        /// <summary>
        /// A caption is changed only while it still equals the actual column name. Captions that
        /// were already renamed, or that differ for another reason, are left alone.
        /// </summary>
        private void RenameColumnCaption(GridView aView)
        {
            // ColumnIndex is used as a position in the view's column list, so it must match the
            // order of the fetched columns.
            for (int i = 0; i < CustomCols.Count; i++)
            {
                int colIndex = CustomCols[i].ColumnIndex;

                // The caption is changed only while it still shows the actual name. Running this
                // again after every rebind therefore leaves captions that were already renamed
                // untouched.
                if ((aView.Columns[colIndex] != null) && aView.Columns[colIndex].Caption.Equals(CustomCols[i].ActualName) && !aView.Columns[colIndex].Caption.Equals(CustomCols[i].DispalyName))
                {
                    aView.Columns[colIndex].Caption = CustomCols[i].DispalyName;
                }

             }
        }
        #endregion

        #region Event Handles

        private void grdViewBrowseData_MouseDown(object sender, MouseEventArgs e)
        {
            // Right clicks are left to grdBrowseData_MouseDown, which shows the popup. A left
            // click on a cell focuses that cell's row.
            if (e.Button == MouseButtons.Right) return;
            GridHitInfo hInfo = new GridHitInfo();
            // The hit test decides whether the click landed on a data cell rather than on a header
            // or an empty area.
            hInfo = grdViewBrowseData.CalcHitInfo(e.X, e.Y);
            if (hInfo.InRow && hInfo.Column != null)
            {
                grdViewBrowseData.FocusedRowHandle = hInfo.RowHandle;
            }
        }

        private void grdViewBrowseData_TopRowChanged(object sender, System.EventArgs e)
        {
            // RowHeight is 0 until the view has been laid out, and a fetch at that point is
            // skipped.
            if (grdViewBrowseData == null || grdViewBrowseData.RowHeight == 0)
            {
                return;
            }
            try
            {
                // Pages are fetched only when the top row moves down or stays put; scrolling back
                // up fetches nothing. PreviousTopRowIndex is reset to 0 by each refresh.
                if (PreviousTopRowIndex <= grdViewBrowseData.TopRowIndex)
                {
                    // Each fetch appends another page, so scrolling further down keeps extending
                    // the grid until the reader has no more rows.
                    BrowseData(false);
                    PreviousTopRowIndex = grdViewBrowseData.TopRowIndex;
                }
            }
            catch (System.Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// ReorganizeIndex appends the statements to the text already in the editor. ResultSet
        /// replaces the editor text with the first statement plus the bind variable comment block.
        /// AnalyzeTable leaves the editor unchanged.
        /// </summary>
        private void FillSQLText()
        {
            StringBuilder tSQLTextComment;
            switch (FCurrentUIMode)
            {
                case TUIMode.ReorganizeIndex:
                    tSQLTextComment = new StringBuilder(sqlTextEditor.SQLText);
                    foreach (string add_SQL in FSQList)
                    {
                        tSQLTextComment.Append(add_SQL);
                    }
                    sqlTextEditor.SQLText = tSQLTextComment.ToString();
                    break;
                case TUIMode.ResultSet:
                    // In ResultSet mode, only the first statement is shown and browsed, even when
                    // the list holds more.
                    sqlTextEditor.SQLText = FSQList[0];
                    string tBindvarInSqlComment = GetBindVarCommentString();
                    if (!string.IsNullOrEmpty(tBindvarInSqlComment))
                    {
                        sqlTextEditor.SQLText+= tBindvarInSqlComment;
                    }
                    break;
            }

        }

        private string GetBindVarCommentString()
        {
            if (FBindVars != null && FBindVars.Count > 0)
            {
                StringBuilder tstrBindvarComment = new StringBuilder();
                tstrBindvarComment.Append (C_WRAP + Const_Bindvars + C_WRAP);
                foreach (BindVariables tBv in FBindVars)
                {
                    if (tBv.IsNull)
                    {
                        tstrBindvarComment.Append(string.Format(FBindvarsComment, tBv.Id, tBv.DataType, DBNull.Value));
                    }
                    else
                    {
                        tstrBindvarComment.Append(string.Format(FBindvarsComment, tBv.Id, tBv.DataType, tBv.Value));
                    }
                }
                return tstrBindvarComment.ToString() ;
            }
            else
            {
                return string.Empty;
            }

        }
              
        private void btnExecute_Click(object sender, EventArgs e)
        {
            // The bind variable prompt is shown only from the second click on, because the flag is
            // set at the end of the first pass. The open reader is closed before the prompt, since
            // the handler may replace FSQList and FBindVars through the ref arguments.
            if (FRepromptBindVarForm && FBindVars != null && FBindVars.Count > 0
                && OnPromptBindVar != null && FBindVarFormCallbackData != null)
            {
                BrowserHelper.ColseDataReader();
                // Anything but OK cancels the whole click, so nothing is browsed or executed.
                if (OnPromptBindVar(ref FSQList, ref FBindVars, FBindVarFormCallbackData) != DialogResult.OK)
                {
                    return;
                }
                FillSQLText();
            }
            // lblWarning is hidden only in ResultSet mode (see SetUIStyle), so its visibility
            // decides whether the grid is reloaded.
            if (!lblWarning.Visible)
            {
                // The current sort settings are captured just before the refresh rebuilds the
                // grid's columns.
                CurrentBrowsedDataSortInfo = new GridColumnSortInfoCollection(grdViewBrowseData);
                BrowseData(true);
            }

            try
            {
                if (FExecuteSQLText != null)
                {
                    // Only ReorganizeIndex starts or stops the worker here. ResultSet has already
                    // browsed above, and AnalyzeTable does nothing on Execute.
                    switch (CurrentUIMode)
                    {
                        case TUIMode.ReorganizeIndex:
                            // The button caption is the only run state kept, so the captions must
                            // match C_EXECUTE_CAPTION and C_ABORT_CAPTION exactly for the toggle
                            // to work.
                            if (btnExecute.Text == C_EXECUTE_CAPTION)
                                Start_Thread();
                            else if (btnExecute.Text == C_ABORT_CAPTION)
                                Stop_Thread();
                            break;
                    }
                }   
                FRepromptBindVarForm = true;
            
            }
            catch (Exception Ex)
            {
                ShowMessage.Error(Ex.Message.ToString(), MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Selects the whole editor text and copies it to the clipboard only when some text exists.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            sqlTextEditor.syeSQLText.SelectedView.Selection.SelectAll();
            if (!string.IsNullOrEmpty(sqlTextEditor.syeSQLText.SelectedView.SelectedText))
            {
                sqlTextEditor.syeSQLText.SelectedView.CopyToClipboard();
            }
        }

        private void medtOutputMessage_EditValueChanged(object sender, EventArgs e)
        {
            // Keeps the caret at the end so that the newest output message stays in view.
            medtOutputMessage.SelectionStart = medtOutputMessage.Text.Length;
            medtOutputMessage.ScrollToCaret();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The layout is saved before closing, so the next dialog opens with the same window
            // arrangement.
            SaveLayout();
            this.Close();
        }

        private void frmRetrieveResult_Load(object sender, EventArgs e)
        {
            // Attaches the shared grid popup actions to emptyPopup for the result view, which
            // grdBrowseData_MouseDown later opens.
            TCommonPopupActions.GridView.AttachMenu(barManager1, emptyPopup, grdViewBrowseData);

            if (this.IsHandleCreated)
            {
                // SetUIStyle must run before the editor is filled and before the layout is loaded,
                // because it opens or closes the result window.
                this.Invoke(new delegate_GeneralProc(SetUIStyle));
            }

            switch (FCurrentUIMode)
            {
                case TUIMode.AnalyzeTable:
                case TUIMode.ReorganizeIndex:
                    // Statements are joined with no separator, so each one must carry its own
                    // trailing line breaks to appear on separate lines.
                    foreach (string SQLText in FSQList)
                    {
                        sqlTextEditor.SQLText += SQLText;
                    }
                    break;
                case TUIMode.ResultSet:
                    // Only the first statement is shown, followed by the bind variable comment
                    // block when there are any variables.
                    sqlTextEditor.SQLText = FSQList[0].ToString();
                    string tBindvarComment = GetBindVarCommentString();
                    if (!string.IsNullOrEmpty(tBindvarComment))
                    {
                        sqlTextEditor.SQLText += tBindvarComment;
                    }
                    break;
            }

            // The red label is shown only in ReorganizeIndex mode. In the other modes it stays
            // hidden even if WarningMessage set its text.
            if (FCurrentUIMode == TUIMode.ReorganizeIndex)
            {
                labRedColor_Waring.Visible = true;
            }
            else
            {
                labRedColor_Waring.Visible = false;
            }

            this.medtOutputMessage.Text = string.Empty;
            
            //Set Properties for Browse Data Gird
            grdViewBrowseData.OptionsView.ColumnAutoWidth = false;
            grdViewBrowseData.OptionsBehavior.Editable = false;
            grdViewBrowseData.OptionsCustomization.AllowGroup = false;
            grdViewBrowseData.OptionsCustomization.AllowSort = true;
            grdViewBrowseData.OptionsMenu.EnableGroupPanelMenu = false;
            grdViewBrowseData.OptionsView.ShowIndicator = false;
            LoadLayout();
            // The help provider reads its file from the common helper. InitHelp then picks the
            // topic.
            hlpRunResult.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
        }

        /// <summary>
        /// A rebuild still running is aborted before the form goes away, so it does not post to
        /// disposed controls.
        /// </summary>
        private void frmRetrieveResult_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((ExecSQLThd != null) && (ExecSQLThd.IsAlive))
            {
                ExecSQLThd.Abort();
            }
        }

        /// <summary>
        /// Captions are renamed before ForceInitialize. Every column then gets the shared text
        /// editor item, so cells are shown through one plain text repository item.
        /// </summary>
        private void grdViewBrowseData_DataSourceChanged(object sender, EventArgs e)
        {
            this.RenameColumnCaption(grdViewBrowseData);

            this.grdBrowseData.ForceInitialize();

            foreach (GridColumn column in this.grdViewBrowseData.Columns)
            {
                column.ColumnEdit = this.textItem;
            }

            this.grdViewBrowseData.RefreshData();
        }

        private void grdViewBrowseData_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // DBNull cells are drawn as a grey "[NULL]" so they can be told apart from empty
            // strings.
            if (e.CellValue is System.DBNull)
            {
                e.DisplayText = "[NULL]";
                e.Appearance.ForeColor = Color.DarkGray;
            }
            else
            {
                // The switch keys on the column's type name, so numeric types not listed here,
                // such as Byte or UInt32, keep the default alignment.
                switch (e.Column.ColumnType.Name)
                {
                    case "Decimal":
                    case "Double":
                    case "Single":
                    case "Int16":
                    case "Int32":
                    case "Int64":

                        // All Number Type Use Right Align
                        e.Appearance.GetTextOptions().HAlignment = HorzAlignment.Far;
                        break;

                    // Binary values are shown as hex with a "0x" prefix, and booleans are shown as
                    // 1 or 0.
                    case "Byte[]":
                        // Adding "" turns null into an empty string, so only a null value skips
                        // the hex text.
                        if (!string.IsNullOrEmpty(e.CellValue + ""))
                        {
                            e.DisplayText = ByteToHexString((Byte[])e.CellValue);
                        }
                        break;

                    case "Boolean":
                        if (!string.IsNullOrEmpty(e.CellValue + ""))
                        {
                            // Convert.ToInt32 turns true into 1 and false into 0.
                            e.DisplayText = Convert.ToInt32(e.CellValue).ToString();
                        }
                        break;
                    default:
                        e.Appearance.GetTextOptions().HAlignment = HorzAlignment.Default;
                        break;
                }
            }
        }

        /// <summary>
        /// Closing the data reader here also covers rollback when the helper was created in
        /// ResultSet mode. Errors are reported but do not stop the close.
        /// </summary>
        private void frmRetrieveResult_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (FDataBrowserHelper != null)
                    FDataBrowserHelper.ColseDataReader();
            }
            catch (Exception Ex)
            {
                ShowMessage.Error(Ex.Message, "Error occurs during roll back data from database.", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// For example, bytes 0x0A and 0xFF give "0x0AFF". BitConverter puts dashes between bytes,
        /// and they are removed here.
        /// </summary>
        private string ByteToHexString(Byte[] aobj)
        {
            // A null array gives an empty string, without the "0x" prefix.
            if (aobj == null) return "";

            StringBuilder tRawBuilder = new StringBuilder("0x");
            return tRawBuilder.Append(BitConverter.ToString(aobj).Replace("-", "")).ToString();
        }

        #endregion

        #region help
        /// <summary>
        /// PlanControl gets its own help topic. Every other LabMode value gets the SQL rewrite
        /// topic.
        /// </summary>
        public void InitHelp( LabMode aMode)
        {
            if (aMode == LabMode.PlanControl)
            {
                THelpFile.AssignHelpTopic(hlpRunResult, (Control)this, HelpTopics.Retrieve_Run_Results_PlanControl);
            }
            else
            {
                THelpFile.AssignHelpTopic(hlpRunResult, (Control)this, HelpTopics.Retrieve_Run_Results_SQLRewrite);
            }
        }
        #endregion
      
        #region popup menu
        /// <summary>
        /// Opens emptyPopup with the shared grid actions at the current screen mouse position. The
        /// two false flags are passed straight through.
        /// </summary>
        private void ShowGridMenu(GridView grdViewBrowseData, GridMenuEventArgs menuargs)
        {
            TCommonPopupActions.GridView.ShowGridMenu(grdViewBrowseData, menuargs, emptyPopup, Control.MousePosition,false, false);
        }
        #endregion

        /// <summary>
        /// Only right clicks that land on a row open the custom menu. Other clicks are left to the
        /// grid and to grdViewBrowseData_MouseDown.
        /// </summary>
        private void grdBrowseData_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo view = this.grdViewBrowseData.CalcHitInfo(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Right && view.InRow)
            {
                DevExpress.Utils.DXMouseEventArgs dxArgs = DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e);
                if (dxArgs != null)
                {
                    // Marking the event handled keeps the grid from running its own right-click
                    // handling after the custom menu opens.
                    dxArgs.Handled = true;
                }
                GridMenuEventArgs menuargs = new GridMenuEventArgs(null, view);
                this.ShowGridMenu(grdViewBrowseData, menuargs);
            }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private SQLTextEditorCtrlQSOSS sqlTextEditor;
        private DevExpress.XtraGrid.GridControl grdBrowseData;
        /// <summary>
        /// This single view is used by every paging, drawing, caption and menu handler in this
        /// form.
        /// </summary>
        private ZenmeMex.Common.DevExpressGridView grdViewBrowseData;
        private DevExpress.XtraEditors.MemoEdit medtOutputMessage;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnCopy;
        private DevExpress.XtraEditors.SimpleButton btnExecute;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private ActiproSoftware.UIStudio.Dock.DockManager dockManager1;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwResult;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSQLText;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwOutputMessage;
        /// <summary>
        /// Its visibility doubles as the mode flag that btnExecute_Click checks before browsing.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblWarning;
        private System.Data.DataSet dsData;
        private System.Data.DataTable tblBindVars;
        private System.Data.DataColumn colJobName;
        private System.Data.DataColumn colSQLName;
        private System.Data.DataColumn colSQLText;
        private System.Data.DataColumn colVarName;
        private System.Data.DataColumn colDataType;
        private System.Data.DataColumn colIsNull;
        private System.Data.DataColumn colVarValue;
        private System.Data.DataColumn colJobID;
        private System.Data.DataColumn colSQLID;
        private System.Data.DataColumn colPreviousVarValue;
        private System.Data.DataColumn colBindVarID;
        private System.Data.DataColumn colExeConnection;
        private System.Data.DataColumn colExeSchema;
        private System.Data.DataColumn colRelatedDBTable;
        private System.Data.DataColumn colJobType;
        /// <summary>
        /// Each refresh replaces this field with a clone of the first page's schema. After a
        /// refresh, the grid is bound to that clone and not to the table created in
        /// InitializeComponent.
        /// </summary>
        private System.Data.DataTable tblBrowseDataOutput;
        private System.Data.DataTable tblRelatedDB;
        private System.Data.DataColumn colRelatedDBName;
        private System.Data.DataColumn colRelatedDBConnection;
        private System.Data.DataColumn colRelatedDBSchema;
        private System.Data.DataColumn colID;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer2;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer3;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer1;
        /// <summary>
        /// This red label is shown only in ReorganizeIndex mode, and WarningMessage replaces its
        /// text.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labRedColor_Waring;
        private System.Windows.Forms.HelpProvider hlpRunResult;
        private DevExpress.XtraBars.PopupMenu emptyPopup;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;

        /// <summary>
        /// Disposing the designer container also disposes the dock manager, bar manager and popup,
        /// because they were created with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the docked SQL, output and result windows, the grid, the editor and the buttons.
        /// It also wires the grid and form events that the handlers above depend on, including
        /// Load, FormClosing and FormClosed.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRetrieveResult));
            this.sqlTextEditor = new SQLTextEditorCtrlQSOSS();
            this.grdBrowseData = new DevExpress.XtraGrid.GridControl();
            this.grdViewBrowseData = new ZenmeMex.Common.DevExpressGridView();
            this.medtOutputMessage = new DevExpress.XtraEditors.MemoEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.btnExecute = new DevExpress.XtraEditors.SimpleButton();
            this.btnClose = new DevExpress.XtraEditors.SimpleButton();
            this.dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager(this.components);
            this.tlwResult = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.tlwSQLText = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.tlwOutputMessage = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.lblWarning = new DevExpress.XtraEditors.LabelControl();
            this.dsData = new System.Data.DataSet();
            this.tblBindVars = new System.Data.DataTable();
            this.colJobName = new System.Data.DataColumn();
            this.colSQLName = new System.Data.DataColumn();
            this.colSQLText = new System.Data.DataColumn();
            this.colVarName = new System.Data.DataColumn();
            this.colDataType = new System.Data.DataColumn();
            this.colIsNull = new System.Data.DataColumn();
            this.colVarValue = new System.Data.DataColumn();
            this.colJobID = new System.Data.DataColumn();
            this.colSQLID = new System.Data.DataColumn();
            this.colPreviousVarValue = new System.Data.DataColumn();
            this.colBindVarID = new System.Data.DataColumn();
            this.colExeConnection = new System.Data.DataColumn();
            this.colExeSchema = new System.Data.DataColumn();
            this.colRelatedDBTable = new System.Data.DataColumn();
            this.colJobType = new System.Data.DataColumn();
            this.tblBrowseDataOutput = new System.Data.DataTable();
            this.tblRelatedDB = new System.Data.DataTable();
            this.colRelatedDBName = new System.Data.DataColumn();
            this.colRelatedDBConnection = new System.Data.DataColumn();
            this.colRelatedDBSchema = new System.Data.DataColumn();
            this.colID = new System.Data.DataColumn();
            this.toolWindowContainer2 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindowContainer3 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindowContainer1 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.labRedColor_Waring = new DevExpress.XtraEditors.LabelControl();
            this.hlpRunResult = new System.Windows.Forms.HelpProvider();
            this.emptyPopup = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.grdBrowseData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewBrowseData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.medtOutputMessage.Properties)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.tlwResult.SuspendLayout();
            this.tlwSQLText.SuspendLayout();
            this.tlwOutputMessage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dsData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBindVars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBrowseDataOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRelatedDB)).BeginInit();
            this.toolWindowContainer2.SuspendLayout();
            this.toolWindowContainer3.SuspendLayout();
            this.toolWindowContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emptyPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();

            this.sqlTextEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sqlTextEditor.Location = new System.Drawing.Point(0, 0);
            this.sqlTextEditor.Modified = false;
            this.sqlTextEditor.Name = "sqlTextEditor";
            this.sqlTextEditor.ReadOnly = true;
            this.sqlTextEditor.ShowToolBar = false;
            this.sqlTextEditor.ShowOpenInSQLInspectorMenuItem = false;
            this.sqlTextEditor.ShowOptimizeBatchMenuItem = false;
            this.sqlTextEditor.ShowOptimizeGroupMenuItem = false;
            this.sqlTextEditor.ShowOptimizeInQueueBtn = false;
            this.sqlTextEditor.ShowOptimizeInSQLabBtn = false;
            this.sqlTextEditor.ShowSavetoRepositoryBtn = false;
            this.sqlTextEditor.ShowToolBar = false;
            this.sqlTextEditor.Size = new System.Drawing.Size(533, 199);
            this.sqlTextEditor.SQLText = "";
            this.sqlTextEditor.TabIndex = 0;

            this.grdBrowseData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdBrowseData.Location = new System.Drawing.Point(0, 0);
            this.grdBrowseData.MainView = this.grdViewBrowseData;
            this.grdBrowseData.Name = "grdBrowseData";
            this.grdBrowseData.Size = new System.Drawing.Size(731, 171);
            this.grdBrowseData.TabIndex = 1;
            this.grdBrowseData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.grdViewBrowseData });
            this.grdBrowseData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdBrowseData_MouseDown);

            this.grdViewBrowseData.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.grdViewBrowseData.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.FromArgb(132, 171, 228);
            this.grdViewBrowseData.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.grdViewBrowseData.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Black;
            this.grdViewBrowseData.Appearance.ColumnFilterButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.grdViewBrowseData.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.grdViewBrowseData.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.FromArgb(247, 251, 255);
            this.grdViewBrowseData.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.FromArgb(154, 190, 243);
            this.grdViewBrowseData.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.FromArgb(247, 251, 255);
            this.grdViewBrowseData.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Black;
            this.grdViewBrowseData.Appearance.ColumnFilterButtonActive.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.grdViewBrowseData.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.grdViewBrowseData.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.grdViewBrowseData.Appearance.Empty.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(231, 242, 254);
            this.grdViewBrowseData.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.grdViewBrowseData.Appearance.EvenRow.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.EvenRow.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.grdViewBrowseData.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.FromArgb(132, 171, 228);
            this.grdViewBrowseData.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.grdViewBrowseData.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            this.grdViewBrowseData.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.grdViewBrowseData.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.grdViewBrowseData.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(62, 109, 185);
            this.grdViewBrowseData.Appearance.FilterPanel.ForeColor = System.Drawing.Color.White;
            this.grdViewBrowseData.Appearance.FilterPanel.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.FilterPanel.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(59, 97, 156);
            this.grdViewBrowseData.Appearance.FixedLine.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.grdViewBrowseData.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.grdViewBrowseData.Appearance.FocusedCell.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.FocusedCell.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(49, 106, 197);
            this.grdViewBrowseData.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.grdViewBrowseData.Appearance.FocusedRow.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.FocusedRow.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.grdViewBrowseData.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(132, 171, 228);
            this.grdViewBrowseData.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.grdViewBrowseData.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.grdViewBrowseData.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.grdViewBrowseData.Appearance.FooterPanel.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.grdViewBrowseData.Appearance.FooterPanel.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(193, 216, 247);
            this.grdViewBrowseData.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(193, 216, 247);
            this.grdViewBrowseData.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.grdViewBrowseData.Appearance.GroupButton.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.GroupButton.Options.UseBorderColor = true;
            this.grdViewBrowseData.Appearance.GroupButton.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(193, 216, 247);
            this.grdViewBrowseData.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(193, 216, 247);
            this.grdViewBrowseData.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.grdViewBrowseData.Appearance.GroupFooter.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.grdViewBrowseData.Appearance.GroupFooter.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.GroupPanel.BackColor = System.Drawing.Color.FromArgb(62, 109, 185);
            this.grdViewBrowseData.Appearance.GroupPanel.ForeColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.grdViewBrowseData.Appearance.GroupPanel.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.GroupPanel.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.GroupRow.BackColor = System.Drawing.Color.FromArgb(193, 216, 247);
            this.grdViewBrowseData.Appearance.GroupRow.BorderColor = System.Drawing.Color.FromArgb(193, 216, 247);
            this.grdViewBrowseData.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.grdViewBrowseData.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.grdViewBrowseData.Appearance.GroupRow.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.GroupRow.Options.UseBorderColor = true;
            this.grdViewBrowseData.Appearance.GroupRow.Options.UseFont = true;
            this.grdViewBrowseData.Appearance.GroupRow.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.grdViewBrowseData.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(132, 171, 228);
            this.grdViewBrowseData.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(221, 236, 254);
            this.grdViewBrowseData.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.grdViewBrowseData.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.grdViewBrowseData.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.grdViewBrowseData.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(106, 153, 228);
            this.grdViewBrowseData.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(208, 224, 251);
            this.grdViewBrowseData.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(99, 127, 196);
            this.grdViewBrowseData.Appearance.HorzLine.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.grdViewBrowseData.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.grdViewBrowseData.Appearance.OddRow.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.OddRow.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(249, 252, 255);
            this.grdViewBrowseData.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(88, 129, 185);
            this.grdViewBrowseData.Appearance.Preview.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.Preview.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.grdViewBrowseData.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.grdViewBrowseData.Appearance.Row.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.Row.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.grdViewBrowseData.Appearance.RowSeparator.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(69, 126, 217);
            this.grdViewBrowseData.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.grdViewBrowseData.Appearance.SelectedRow.Options.UseBackColor = true;
            this.grdViewBrowseData.Appearance.SelectedRow.Options.UseForeColor = true;
            this.grdViewBrowseData.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(99, 127, 196);
            this.grdViewBrowseData.Appearance.VertLine.Options.UseBackColor = true;
            this.grdViewBrowseData.GridControl = this.grdBrowseData;
            this.grdViewBrowseData.Name = "grdViewBrowseData";
            this.grdViewBrowseData.OptionsView.ColumnAutoWidth = false;
            this.grdViewBrowseData.OptionsView.EnableAppearanceEvenRow = true;
            this.grdViewBrowseData.OptionsView.EnableAppearanceOddRow = true;
            this.grdViewBrowseData.OptionsView.ShowGroupPanel = false;
            this.grdViewBrowseData.OptionsView.ShowIndicator = false;
            this.grdViewBrowseData.TopRowChanged += new System.EventHandler(this.grdViewBrowseData_TopRowChanged);
            this.grdViewBrowseData.DataSourceChanged += new System.EventHandler(this.grdViewBrowseData_DataSourceChanged);
            this.grdViewBrowseData.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.grdViewBrowseData_CustomDrawCell);

            this.medtOutputMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.medtOutputMessage.Location = new System.Drawing.Point(0, 0);
            this.medtOutputMessage.Name = "medtOutputMessage";
            this.medtOutputMessage.Properties.ReadOnly = true;
            this.medtOutputMessage.Size = new System.Drawing.Size(194, 199);
            this.medtOutputMessage.TabIndex = 2;
            this.medtOutputMessage.EditValueChanged += new System.EventHandler(this.medtOutputMessage_EditValueChanged);

            this.panel1.Controls.Add(this.btnCopy);
            this.panel1.Controls.Add(this.btnExecute);
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 460);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(731, 44);
            this.panel1.TabIndex = 3;

            this.btnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCopy.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCopy.Appearance.Options.UseFont = true;
            this.btnCopy.Location = new System.Drawing.Point(517, 9);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(98, 23);
            this.btnCopy.TabIndex = 10;
            this.btnCopy.Text = "&Copy to Clipboard";
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);

            this.btnExecute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecute.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExecute.Appearance.Options.UseFont = true;
            this.btnExecute.Location = new System.Drawing.Point(413, 9);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(98, 23);
            this.btnExecute.TabIndex = 9;
            this.btnExecute.Text = C_EXECUTE_CAPTION;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);

            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Appearance.Options.UseFont = true;
            this.btnClose.Location = new System.Drawing.Point(621, 9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(98, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            this.dockManager1.DocumentMdiStyle = ActiproSoftware.UIStudio.Dock.DocumentMdiStyle.ToolWindowInnerFill;
            this.dockManager1.HostContainerControl = this;

            this.tlwResult.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwResult.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwResult.Controls.Add(this.grdBrowseData);
            this.tlwResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlwResult.DockedSize = new System.Drawing.Size(200, 191);
            this.tlwResult.DockManager = this.dockManager1;
            this.tlwResult.Key = "tlwResult";
            this.tlwResult.Location = new System.Drawing.Point(0, 24);
            this.tlwResult.Name = "tlwResult";
            this.tlwResult.Size = new System.Drawing.Size(731, 171);
            this.tlwResult.TabIndex = 0;
            this.tlwResult.Text = "Result";

            this.tlwSQLText.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwSQLText.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwSQLText.Controls.Add(this.sqlTextEditor);
            this.tlwSQLText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlwSQLText.DockedSize = new System.Drawing.Size(533, 200);
            this.tlwSQLText.DockManager = this.dockManager1;
            this.tlwSQLText.Key = "tlwSQLText";
            this.tlwSQLText.Location = new System.Drawing.Point(0, 20);
            this.tlwSQLText.Name = "tlwSQLText";
            this.tlwSQLText.Size = new System.Drawing.Size(533, 199);
            this.tlwSQLText.TabIndex = 0;
            this.tlwSQLText.Text = "SQL Text";

            this.tlwOutputMessage.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwOutputMessage.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwOutputMessage.Controls.Add(this.medtOutputMessage);
            this.tlwOutputMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlwOutputMessage.DockedSize = new System.Drawing.Size(194, 219);
            this.tlwOutputMessage.DockManager = this.dockManager1;
            this.tlwOutputMessage.Key = "tlwOutputMessage";
            this.tlwOutputMessage.Location = new System.Drawing.Point(0, 20);
            this.tlwOutputMessage.Name = "tlwOutputMessage";
            this.tlwOutputMessage.Size = new System.Drawing.Size(194, 199);
            this.tlwOutputMessage.TabIndex = 0;
            this.tlwOutputMessage.Text = "Output Message";

            this.lblWarning.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWarning.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblWarning.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblWarning.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblWarning.Location = new System.Drawing.Point(0, 0);
            this.lblWarning.Name = "lblWarning";
            this.lblWarning.Padding = new System.Windows.Forms.Padding(8);
            this.lblWarning.Size = new System.Drawing.Size(731, 29);
            this.lblWarning.TabIndex = 0;
            this.lblWarning.Text = "55555555555555";

            this.dsData.DataSetName = "BrowseData";
            this.dsData.Tables.AddRange(new System.Data.DataTable[] {
            this.tblBindVars,
            this.tblBrowseDataOutput,
            this.tblRelatedDB});

            this.tblBindVars.Columns.AddRange(new System.Data.DataColumn[] {
            this.colJobName,
            this.colSQLName,
            this.colSQLText,
            this.colVarName,
            this.colDataType,
            this.colIsNull,
            this.colVarValue,
            this.colJobID,
            this.colSQLID,
            this.colPreviousVarValue,
            this.colBindVarID,
            this.colExeConnection,
            this.colExeSchema,
            this.colRelatedDBTable,
            this.colJobType});
            this.tblBindVars.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "colSQLID",
                        "colJobID",
                        "colBindVarID"}, true)});
            this.tblBindVars.PrimaryKey = new System.Data.DataColumn[] {
        this.colSQLID,
        this.colJobID,
        this.colBindVarID};
            this.tblBindVars.TableName = "tblBindVars";

            this.colJobName.AllowDBNull = false;
            this.colJobName.Caption = "Job Name";
            this.colJobName.ColumnName = "colJobName";
            this.colSQLName.Caption = "SQL Name";
            this.colSQLName.ColumnName = "colSQLName";
            this.colSQLText.Caption = "SQL Text";
            this.colSQLText.ColumnName = "colSQLText";
            this.colVarName.Caption = "Varviable Name";
            this.colVarName.ColumnName = "colVarName";
            this.colDataType.Caption = "Data Type";
            this.colDataType.ColumnName = "colDataType";
            this.colIsNull.Caption = "Null";
            this.colIsNull.ColumnName = "colIsNull";
            this.colIsNull.DataType = typeof(bool);
            this.colIsNull.DefaultValue = false;
            this.colVarValue.Caption = "Value";
            this.colVarValue.ColumnName = "colVarValue";
            this.colJobID.AllowDBNull = false;
            this.colJobID.ColumnName = "colJobID";
            this.colSQLID.AllowDBNull = false;
            this.colSQLID.ColumnName = "colSQLID";
            this.colSQLID.DataType = typeof(int);
            this.colPreviousVarValue.Caption = "colPreviousVarValue";
            this.colPreviousVarValue.ColumnName = "colPreviousVarValue";
            this.colBindVarID.AllowDBNull = false;
            this.colBindVarID.ColumnName = "colBindVarID";
            this.colExeConnection.ColumnName = "colExeConnection";
            this.colExeSchema.ColumnName = "colExeSchema";
            this.colRelatedDBTable.ColumnName = "colRelatedDBTable";
            this.colRelatedDBTable.DataType = typeof(object);
            this.colRelatedDBTable.DefaultValue = "null";
            this.colJobType.ColumnName = "colJobType";
            this.colJobType.DataType = typeof(object);

            this.tblBrowseDataOutput.TableName = "tblBrowseDataOutput";

            this.tblRelatedDB.CaseSensitive = true;
            this.tblRelatedDB.Columns.AddRange(new System.Data.DataColumn[] {
            this.colRelatedDBName,
            this.colRelatedDBConnection,
            this.colRelatedDBSchema,
            this.colID});
            this.tblRelatedDB.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "colRelatedDBName",
                        "colRelatedDBConnection",
                        "colRelatedDBSchema"}, true)});
            this.tblRelatedDB.PrimaryKey = new System.Data.DataColumn[] {
        this.colRelatedDBName,
        this.colRelatedDBConnection,
        this.colRelatedDBSchema};
            this.tblRelatedDB.TableName = "tblRelatedDB";

            this.colRelatedDBName.AllowDBNull = false;
            this.colRelatedDBName.Caption = "Database Table";
            this.colRelatedDBName.ColumnName = "colRelatedDBName";
            this.colRelatedDBConnection.AllowDBNull = false;
            this.colRelatedDBConnection.Caption = "Execution Connection";
            this.colRelatedDBConnection.ColumnName = "colRelatedDBConnection";
            this.colRelatedDBSchema.AllowDBNull = false;
            this.colRelatedDBSchema.Caption = "Execution Schema";
            this.colRelatedDBSchema.ColumnName = "colRelatedDBSchema";
            this.colID.ColumnName = "colID";
            this.colID.DataType = typeof(int);

            this.toolWindowContainer2.Controls.Add(this.tlwSQLText);
            this.toolWindowContainer2.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolWindowContainer2.DockManager = this.dockManager1;
            this.toolWindowContainer2.Location = new System.Drawing.Point(0, 46);
            this.toolWindowContainer2.Name = "toolWindowContainer2";
            this.toolWindowContainer2.Size = new System.Drawing.Size(537, 219);
            this.toolWindowContainer2.TabIndex = 20;

            this.toolWindowContainer3.Controls.Add(this.tlwOutputMessage);
            this.toolWindowContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindowContainer3.DockManager = this.dockManager1;
            this.toolWindowContainer3.Location = new System.Drawing.Point(537, 46);
            this.toolWindowContainer3.Name = "toolWindowContainer3";
            this.toolWindowContainer3.Size = new System.Drawing.Size(194, 219);
            this.toolWindowContainer3.TabIndex = 20;

            this.toolWindowContainer1.Controls.Add(this.tlwResult);
            this.toolWindowContainer1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolWindowContainer1.DockManager = this.dockManager1;
            this.toolWindowContainer1.Location = new System.Drawing.Point(0, 265);
            this.toolWindowContainer1.Name = "toolWindowContainer1";
            this.toolWindowContainer1.Size = new System.Drawing.Size(731, 195);
            this.toolWindowContainer1.TabIndex = 21;

            this.labRedColor_Waring.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labRedColor_Waring.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labRedColor_Waring.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labRedColor_Waring.Dock = System.Windows.Forms.DockStyle.Top;
            this.labRedColor_Waring.Location = new System.Drawing.Point(0, 29);
            this.labRedColor_Waring.Name = "labRedColor_Waring";
            this.labRedColor_Waring.Padding = new System.Windows.Forms.Padding(8, 2, 8, 2);
            this.labRedColor_Waring.Size = new System.Drawing.Size(731, 17);
            this.labRedColor_Waring.TabIndex = 22;
            this.labRedColor_Waring.Text = "Index Rebuild may take long time";
            this.labRedColor_Waring.Visible = false;

            this.emptyPopup.Manager = this.barManager1;
            this.emptyPopup.Name = "emptyPopup";

            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;

            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(731, 0);

            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 504);
            this.barDockControlBottom.Size = new System.Drawing.Size(731, 0);

            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 504);

            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(731, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 504);

            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(731, 504);
            this.Controls.Add(this.toolWindowContainer3);
            this.Controls.Add(this.toolWindowContainer2);
            this.Controls.Add(this.toolWindowContainer1);
            this.Controls.Add(this.labRedColor_Waring);
            this.Controls.Add(this.lblWarning);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(440, 330);
            this.Name = "frmRetrieveResult";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmRRR";
            this.Load += new System.EventHandler(this.frmRetrieveResult_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRetrieveResult_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmRetrieveResult_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.grdBrowseData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewBrowseData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.medtOutputMessage.Properties)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.tlwResult.ResumeLayout(false);
            this.tlwSQLText.ResumeLayout(false);
            this.tlwOutputMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBindVars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBrowseDataOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRelatedDB)).EndInit();
            this.toolWindowContainer2.ResumeLayout(false);
            this.toolWindowContainer3.ResumeLayout(false);
            this.toolWindowContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.emptyPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        
    }
}
