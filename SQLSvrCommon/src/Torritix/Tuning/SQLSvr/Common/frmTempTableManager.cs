/*
 * Hosts a temp-table management control beside a job picker and relays the control's requests
 * (create tables, drop all, bind variables, display script) to the host through events. In the
 * Scanner layout each request carries the selected job id; in other layouts it carries the group
 * id. The host replies through the public update methods, and several of these use Invoke so they
 * can be called from a worker thread. Init fills the job lookup, and the FInitJobList flag stops
 * the reload that setting the lookup's value would otherwise start. Load restores the control's
 * layout and lists tables; FormClosing refuses to close while the control reports thread
 * processing, and otherwise saves the layout.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.Common;
using System.Data;
using DevExpress.XtraEditors.Controls;
using System.Text;
using System.ComponentModel;
using ZenmeMex.Common;
using DevExpress.XtraEditors;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
namespace ZenmeMex.SQLSvr.Common
{
    public partial class frmTempTableManager : BaseXtraForm
    {
        /// <summary>
        /// Column names the DataTable passed to Init must contain; COL_JobID is the lookup's value
        /// member and the key GetRowByJobId matches on, and COL_Connection is read by
        /// ShowBindVarWindow.
        /// </summary>
        public const string COL_JobID = "colJobID";
        public const string COL_JobSubType = "colJobSubType";
        public const string COL_Location = "colLocation";
        public const string COL_ObjectName = "colObjectName";
        public const string COL_DisplayText = "colDisplayText";
        public const string COL_Connection = "colConnectionProfiler";
        public const string COL_DataBase = "colDataBase";
        public const string COL_Scheam = "colScheam";
        /// <summary>
        /// Chooses only the help topic in InitHelp; behaviour elsewhere is driven by
        /// TSqlsvrCommon.Layouts.
        /// </summary>
        public enum TempTableModule
        {
            Scanner,
            OptimizeSQLRewrite,
            OptimizePlanControl
        }
        /// <summary>
        /// Header captions for the lookup columns that Init adds.
        /// </summary>
        private const string CS_OBJECT_NAME = "Name of File/Object";
        private const string CS_OBJECT_SUB_TYPE = "Type of Job";
        private const string CS_OBJECT_LOCATION = "Location";
        private const string CS_CONNECTIONPROFILER = "Connection Profiler";
        private const string CS_SCHEMA = "User";
        private const string CS_DATABASE = "Database";
        /// <summary>
        /// Title given to the bind-variable window by the ShowBindVarWindow overload that takes
        /// database objects.
        /// </summary>
        private const string C_BindVarFormCaption = "Set Bind Variables for Temp Tables";
        public delegate void OnAddingEventHander(object sender, OnAddingEventArgs e);
        public event OnAddingEventHander OnAdd;
        public delegate void OnListTablesEventHandler(object sender, OnListTablesEventAgrs e);
        public event OnListTablesEventHandler OnListTables;
        /// <summary>
        /// The handler's bool becomes the result of the control's DropAllTable request; with no
        /// subscriber the request yields false.
        /// </summary>
        public delegate bool OnDropingAllHandler(object sender, OnDropingAllEventAgrs e);
        public event OnDropingAllHandler OnDropingAll;
        public delegate int OnDropingHandler(object sender, OnDropingEventArgs e);
        public delegate void OnGetBindVarsEventHander(object sender, OnGetBindVarsEventAgrs e);
        public delegate void OnUpdateColumnEventHander(object serner, OnUpdatedEventArgs e);
        public event OnUpdateColumnEventHander OnUpdateJobList;
        public delegate void OnInputBindVarsEventHander(object sender, OnInputBindVarsEventArgs e);
        public event OnInputBindVarsEventHander OnInputBindVars;
        /// <summary>
        /// Raised only in the SQLLab layout, because the constructor hooks the control's
        /// focus-changed callback only there.
        /// </summary>
        public delegate string OnGetTempTableDisplaySQLScriptEventHander(object sender,
            OnGetTempTableDisplaySQLScriptEventArgs e);
        public event OnGetTempTableDisplaySQLScriptEventHander OnGetDispalySQLScript;
        /// <summary>
        /// Parses the text of the lookup's EditValue, so 42 or "42" gives 42, while null or
        /// non-numeric text gives -1; LoadTempTableList treats -1 as no job selected.
        /// </summary>
        private int CurrentJobID
        {
            get
            {
                int result;
                if (lkpJobName.EditValue != null && Int32.TryParse(lkpJobName.EditValue.ToString(), out result))
                {
                    return result;
                }
                return -1;
            }
        }

        public bool HasBindVariable
        {
            get { return ucTempTableManageUI.HasBindVariable; }
            set { ucTempTableManageUI.HasBindVariable = value; }
        }

        /// <summary>
        /// Owner id used outside the Scanner layout; LoadTempTableList does nothing while it is
        /// null or empty.
        /// </summary>
        private string FCurrentGroupID;
        public string CurrentGroupID
        {
            get
            {
                return FCurrentGroupID;
            }
            set
            {
                FCurrentGroupID = value;
            }
        }

        public List<TTempTable> TemptableData
        {
            get { return ucTempTableManageUI.TemptableData; }
        }

        /// <summary>
        /// These properties pass straight through to the control: SQLText to the viewer,
        /// CreateTempTableScript to the editor, OriginalSQLText to the original-SQL viewer.
        /// </summary>
        public string SQLText
        {
            get { return ucTempTableManageUI.syeSQLViewer.SQLText; }
            set
            {
                ucTempTableManageUI.syeSQLViewer.SQLText = value;
            }
        }

        public string CreateTempTableScript
        {
            get { return ucTempTableManageUI.SQLEditorText; }
            set
            {
                ucTempTableManageUI.SQLEditorText = value;
            }
        }

        public string OriginalSQLText
        {
            get { return ucTempTableManageUI.syeOriginalSQL.SQLText; }
            set
            {
                ucTempTableManageUI.syeOriginalSQL.SQLText = value;
            }
        }

        public bool ShowDependency
        {
            get { return ucTempTableManageUI.ShowDependency; }
        }

        private bool FSaveTempTableSuccess;
        public bool SaveTempTableSuccess
        {
            get
            {
                return FSaveTempTableSuccess;
            }
            set
            {
                FSaveTempTableSuccess = value;
            }
        }
        /// <summary>
        /// Starts true to match the DefaultValue attribute; AddTable_Update shows its success
        /// message only while this is true.
        /// </summary>
        private bool FUseSaveAction = true;

        [DefaultValue(true)]
        public bool UseSaveAction
        {
            set
            {
                // Only a real change is forwarded, so assigning true while the field is still true
                // leaves the control's own setting untouched.
                if (FUseSaveAction != value)
                {
                    FUseSaveAction = value;
                    this.ucTempTableManageUI.UseSaveAction = FUseSaveAction;
                }
            }

            get
            {
                return FUseSaveAction;
            }
        }

        public bool IsThreadProcessing
        {
            get { return ucTempTableManageUI.IsThreadProcessing; }
        }

        public bool UIReadOnly
        {
            get { return ucTempTableManageUI.UIReadOnly; }
            set { ucTempTableManageUI.UIReadOnly = value; }
        }

        public bool CustomInProcessing
        {
            get
            {
                return this.ucTempTableManageUI.CustomInProcessing;
            }
            set
            {
                this.ucTempTableManageUI.CustomInProcessing = value;
            }
        }

        /// <summary>
        /// Joins every temp table's SQLScript, one line each, and appends the editor SQL only in
        /// AutoShow mode. Example: scripts A and B, editor text S and AutoShow give "A", "B", "S"
        /// on three lines; under ShowAll or ShowSingle only "A" and "B". The result goes to OnAdd
        /// and to the bind-variable window's ViewAll.
        /// </summary>
        private string GetViewAll()
        {
            StringBuilder viewAll = new StringBuilder();
            if (ucTempTableManageUI.TemptableData != null && ucTempTableManageUI.TemptableData.Count > 0)
            {
                for (int i = 0; i < ucTempTableManageUI.TemptableData.Count; i++)
                {
                    viewAll.AppendLine(ucTempTableManageUI.TemptableData[i].SQLScript);
                }
            }
            if (FShowModel == ShowBindVarsModel.AutoShow)
            {
                viewAll.AppendLine(ucTempTableManageUI.syeSQLEditor.SQLText);
            }
            return viewAll.ToString();
        }

        /// <summary>
        /// Load temp table info
        /// </summary>
        private void LoadTempTableList()
        {
            if (this.CurrentModule == TSqlsvrCommon.Layouts.Scanner)
            {
                // Skipped while Init runs, because Init's assignment of EditValue raises
                // EditValueChanged; the Load handler and later job changes do the listing instead.
                if (FInitJobList == false)
                {
                    if (CurrentJobID != -1 && this.OnListTables != null)
                    {
                        // Clearing first lets the rows the host returns through ListTables_Update
                        // fill an empty list; with no job or no subscriber the current list stays
                        // as it is.
                        this.ucTempTableManageUI.ClearTempTableList();
                        this.OnListTables(this, new OnListTablesEventAgrs(CurrentJobID));
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(this.CurrentGroupID) && this.OnListTables != null)
                {
                    this.ucTempTableManageUI.ClearTempTableList();
                    this.OnListTables(this, new OnListTablesEventAgrs(this.CurrentGroupID));
                }
            }
        }

        /// <summary>
        /// Records what started the last bind-variable or create request; GetViewAll checks only
        /// for AutoShow.
        /// </summary>
        private enum ShowBindVarsModel
        {
            ShowAll,
            ShowSingle,
            AutoShow
        }
        private ShowBindVarsModel FShowModel;

        /// <summary>
        /// Called by the control; a tab name equal to rcCommon.strAll selects ShowAll, any other
        /// selects ShowSingle, and both leave the editor SQL out of GetViewAll. The owner id is
        /// sent as a string in both layouts (the job id's text in Scanner), and the wait cursor
        /// covers the synchronous handler call.
        /// </summary>
        private void ucTempTableManageUI_GetBindVars(string tabName)
        {
            this.Cursor = Cursors.WaitCursor;
            if (OnInputBindVars != null)
            {
                if (tabName == rcCommon.strAll)
                {
                    FShowModel = ShowBindVarsModel.ShowAll;
                }
                else
                {
                    FShowModel = ShowBindVarsModel.ShowSingle;
                }
                OnInputBindVarsEventArgs e = null;
                if (this.CurrentModule == TSqlsvrCommon.Layouts.Scanner)
                {
                    e = new OnInputBindVarsEventArgs(CurrentJobID.ToString(), this.ucTempTableManageUI.TemptableData);
                }
                else
                {
                    e = new OnInputBindVarsEventArgs(this.CurrentGroupID.ToString(), this.ucTempTableManageUI.TemptableData);
                }
                OnInputBindVars(this, e);
            }
            this.Cursor = Cursors.Default;
        }

        public void InitHelp(TempTableModule aModule)
        {
            // Any module other than Scanner and OptimizeSQLRewrite falls to the PlanControl topic.
            switch (aModule)
            {
                case TempTableModule.Scanner:
                    THelpFile.AssignHelpTopic(hlpTempTable, this, HelpTopics.About_Temporary_Tables_ScanSQL);
                    break;
                case TempTableModule.OptimizeSQLRewrite:
                    THelpFile.AssignHelpTopic(hlpTempTable, this, HelpTopics.About_Temporary_Tables_SQLRewrite);
                    break;
                default:
                    THelpFile.AssignHelpTopic(hlpTempTable, this, HelpTopics.About_Temporary_Tables_PlanControl);
                    break;
            }
        }

        /// <summary>
        /// The job table given to Init; it is also the lookup's data source.
        /// </summary>
        DataTable TabJobInfo;
        /// <summary>
        /// Get DataRow by Job id
        /// </summary>
        public DataRow GetRowByJobId(int aJobID)
        {
            foreach (DataRow row in TabJobInfo.Rows)
            {
                if (aJobID == Convert.ToInt32(row[COL_JobID]))
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs the main constructor first, so the progress-bar flag is applied after the control
        /// is wired and the layout-specific setup is done.
        /// </summary>
        public frmTempTableManager(TSqlsvrCommon.Layouts aModule, Boolean aHideCreateTempTableProgressBar)
            : this(aModule)
        {
            this.ucTempTableManageUI.HideProgressBar = aHideCreateTempTableProgressBar;
        }
        public frmTempTableManager(TSqlsvrCommon.Layouts aModule)
        {
            // Must come first: it creates the control and labels that the following lines use.
            InitializeComponent();
            this.FCurrentModule = aModule;
            this.ucTempTableManageUI.CreateTable += new ucTempTableManageUI.CreateTableEventHandler(ucTempTableManageUI_CreateTable);
            this.ucTempTableManageUI.DropAllTable += new ucTempTableManageUI.DropAllTableHandler(ucTempTableManageUI_FDropAllTable);

            this.ucTempTableManageUI.GetBindVars += new ucTempTableManageUI.GetBindVarsEventHandler(ucTempTableManageUI_GetBindVars);
            // SQLLab has no job picker, so the panel is hidden, the guidance text is replaced and
            // focus changes are routed to OnGetDispalySQLScript; other layouts show the picker and
            // label the execute button for adding to a job. The ampersand marks the mnemonic key.
            if (this.FCurrentModule == TSqlsvrCommon.Layouts.SQLLab)
            {
                this.lblTempTableInfo.Text = rcCommon.GuideForTempTable;
                this.pnlJobList.Visible = false;
                this.ucTempTableManageUI.ExecutSQLScriptCaption = "Create &Temp Tables";
                this.ucTempTableManageUI.OnFocusTempTableChanged +=
                    new ucTempTableManageUI.GetDisplaySQLScript(ucTempTableManageUI_OnFocusTempTableChanged);
            }
            else
            {
                this.ucTempTableManageUI.ExecutSQLScriptCaption = "&Add to Job";
                this.pnlJobList.Visible = true;
            }
        }

        /// <summary>
        /// Switches which label is visible, so only one of the info label (image 0) and the
        /// read-only label (image 1) shows at a time.
        /// </summary>
        public void SetReadOnly(bool aReadOnly)
        {
            this.ucTempTableManageUI.UIReadOnly = aReadOnly;
            lblTempTableInfo.Visible = !aReadOnly;
            lblTempTableReadonly.Visible = aReadOnly;
        }

        public void HideTempTableInfo()
        {
            lblTempTableInfo.Visible = false;
        }

        /// <summary>
        /// Forwards the focused tab, step order and dependency flag to the host and returns its
        /// script; with no subscriber the viewer gets an empty string.
        /// </summary>
        private string ucTempTableManageUI_OnFocusTempTableChanged(string aTabName, int aStepOrder, bool aShowDependency)
        {
            if (OnGetDispalySQLScript != null)
            {
                return OnGetDispalySQLScript(this, new OnGetTempTableDisplaySQLScriptEventArgs(aTabName, aStepOrder, aShowDependency));
            }
            return string.Empty;
        }

        /// <summary>
        /// Forwards the control's drop-all request tagged with the job id or group id and returns
        /// the host's answer to the control.
        /// </summary>
        private bool ucTempTableManageUI_FDropAllTable()
        {
            if (OnDropingAll != null)
            {
                if (this.CurrentModule == TSqlsvrCommon.Layouts.Scanner)
                {
                    return OnDropingAll(this, new OnDropingAllEventAgrs(CurrentJobID));
                }
                else
                {
                    return OnDropingAll(this, new OnDropingAllEventAgrs(this.CurrentGroupID));
                }
            }
            return false;
        }

        /// <summary>
        /// Sets AutoShow before calling GetViewAll so the editor SQL follows the table scripts in
        /// the text sent to OnAdd. The mode stays AutoShow afterwards, so a later ShowBindVarWindow
        /// also includes the editor SQL until GetBindVars changes it.
        /// </summary>
        private void ucTempTableManageUI_CreateTable(string SQLText)
        {
            if (OnAdd != null)
            {
                if (this.CurrentModule == TSqlsvrCommon.Layouts.Scanner)
                {
                    FShowModel = ShowBindVarsModel.AutoShow;
                    string viewAll = GetViewAll();
                    OnAdd(this, new OnAddingEventArgs(CurrentJobID, viewAll));
                }
                else
                {
                    FShowModel = ShowBindVarsModel.AutoShow;
                    string viewAll = GetViewAll();
                    OnAdd(this, new OnAddingEventArgs(this.CurrentGroupID, viewAll));
                }
            }
        }

        /// <summary>
        /// True only for the duration of Init; see LoadTempTableList.
        /// </summary>
        Boolean FInitJobList = false;
        private TSqlsvrCommon.Layouts FCurrentModule;
        private TSqlsvrCommon.TLayoutsSubName FCurrentSubModule;

        #region Layout
        private void frmTempTableManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled while the control's thread is busy; the layout is saved only
            // when the close goes ahead.
            if (this.ucTempTableManageUI.IsThreadProcessing)
            {
                ShowMessage.Error(rcCommon.strFailRequestError, rcCommon.strFailRequest,
                  MessageBoxButtons.OK);
                e.Cancel = true;
            }
            else
            {
                this.ucTempTableManageUI.SaveLayout(FCurrentModule, FCurrentSubModule);
            }
        }

        private void frmTempTableManager_Load(object sender, EventArgs e)
        {
            // Order matters: the control's layout is restored before the table list is requested,
            // and the help file is attached last.
            this.ucTempTableManageUI.LoadLayout(FCurrentModule, FCurrentSubModule);
            LoadTempTableList();
            hlpTempTable.HelpNamespace = ZenmeMex.SQLSvr.Common.TSqlsvrCommon.GetSqlHelpFile();
        }

        /// <summary>
        /// Read-only here; only the constructor and SetLayout assign it.
        /// </summary>
        [Description("Save layout by the module name, except the module name is None.")]
        [DefaultValue(typeof(TSqlsvrCommon.Layouts), "None")]
        [Browsable(true)]
        [Category("Layout")]
        public TSqlsvrCommon.Layouts CurrentModule
        {
            get { return FCurrentModule; }
        }

        [Category("Layout")]
        [Browsable(true)]
        [Description("Save layout by the sub module name, except the sub module name is None.")]
        [DefaultValue(typeof(TSqlsvrCommon.TLayoutsSubName), "None")]
        public TSqlsvrCommon.TLayoutsSubName CurrentSubModule
        {
            get { return FCurrentSubModule; }
        }
        #endregion


        /// <summary>
        /// Each of these argument classes has a job-id constructor and a group-id constructor; the
        /// constructor not used leaves its id at the default, so JobId is 0 or GroupID is null.
        /// </summary>
        public class OnUpdatedEventArgs : EventArgs
        {
            private bool FHasTempTable;
            private int FJobId;
            public bool HasTempTable
            {
                get
                {
                    return FHasTempTable;
                }
            }

            public int JobId
            {
                get
                {
                    return FJobId;
                }
            }

            private List<TTempTable> FTempTableList;
            public List<TTempTable> TempTableList
            {
                get
                {
                    return FTempTableList;
                }
            }
            /// <summary>
            /// Used by UpdatedJobList in the Scanner layout.
            /// </summary>
            public OnUpdatedEventArgs(int aJobId, bool IsHasTempTable, List<TTempTable> aTableList)
            {
                FHasTempTable = IsHasTempTable;
                FJobId = aJobId;
                FTempTableList = aTableList;
            }

            private string FGroupID;
            public string GroupID
            {
                get { return FGroupID; }
            }

            public OnUpdatedEventArgs(string aGroupID, bool IsHasTempTable, List<TTempTable> aTableList)
            {
                FHasTempTable = IsHasTempTable;
                FGroupID = aGroupID;
                FTempTableList = aTableList;
            }
        }

        /// <summary>
        /// Built by the control's create request; SQLText holds the GetViewAll text, not only the
        /// editor contents.
        /// </summary>
        public class OnAddingEventArgs : EventArgs
        {
            private string FSQLText;
            private int FJobId;
            private string FGroupID;
            public int JobId
            {
                get
                {
                    return FJobId;
                }
            }

            public string SQLText
            {
                get
                {
                    return FSQLText;
                }
            }

            public OnAddingEventArgs(int aJobID, string aSQLText)
            {
                FSQLText = aSQLText;
                FJobId = aJobID;
            }

            public OnAddingEventArgs(string aGroupID, string aSQLText)
            {
                FSQLText = aSQLText;
                FGroupID = aGroupID;
            }

            public string GroupID
            {
                get
                {
                    return FGroupID;
                }
            }
        }
        public class OnDropingEventArgs : EventArgs
        {
            private string FTempTableName;
            private int FJobId;
            private string FGroupID;
            public int JobId
            {
                get
                {
                    return FJobId;
                }
            }

            public string TempTableName
            {
                get
                {
                    return FTempTableName;
                }
            }

            public OnDropingEventArgs(int aJobID, string aTempTableName)
            {
                FTempTableName = aTempTableName;
                FJobId = aJobID;
            }

            public OnDropingEventArgs(string aGroupID, string aTempTableName)
            {
                FTempTableName = aTempTableName;
                FGroupID = aGroupID;
            }

            public string GroupID
            {
                get
                {
                    return FGroupID;
                }
            }
        }
        /// <summary>
        /// Built by LoadTempTableList with the current job id or group id.
        /// </summary>
        public class OnListTablesEventAgrs : EventArgs
        {
            private int FJobID;
            public OnListTablesEventAgrs(int aJobID)
            {
                FJobID = aJobID;
            }
            public int JobID
            {
                get
                {
                    return FJobID;
                }
            }

            private string FGroupID;
            public OnListTablesEventAgrs(string aGroupID)
            {
                FGroupID = aGroupID;
            }
            public string GroupID
            {
                get { return FGroupID; }
            }
        }

        public class OnGetBindVarsEventAgrs : EventArgs
        {
            private int FJobID;
            public OnGetBindVarsEventAgrs(int aJobID)
            {
                FJobID = aJobID;
            }
            public int JobID
            {
                get
                {
                    return FJobID;
                }
            }

            private string FGroupID;
            public OnGetBindVarsEventAgrs(string aGroupID)
            {
                FGroupID = aGroupID;
            }
            public string GroupID
            {
                get { return FGroupID; }
            }
        }

        /// <summary>
        /// Built by the drop-all relay with the current job id or group id.
        /// </summary>
        public class OnDropingAllEventAgrs : EventArgs
        {
            private int FJobID;
            public OnDropingAllEventAgrs(int aJobID)
            {
                FJobID = aJobID;
            }
            public int JobID
            {
                get
                {
                    return FJobID;
                }
            }

            private string FGroupID;
            public OnDropingAllEventAgrs(string aGroupID)
            {
                FGroupID = aGroupID;
            }
            public string GroupID
            {
                get { return FGroupID; }
            }
        }

        /// <summary>
        /// Unlike the classes above, the owner id is always a string here, holding the job id's
        /// text in the Scanner layout.
        /// </summary>
        public class OnInputBindVarsEventArgs : EventArgs
        {
            public OnInputBindVarsEventArgs(string aOwnerID, List<TTempTable> aTempTableList)
            {
                FOwnerID = aOwnerID;
                FTempTableList = aTempTableList;
            }

            private string FOwnerID;
            public string OwnerID
            {
                get
                {
                    return FOwnerID;
                }
            }

            private List<TTempTable> FTempTableList;
            public List<TTempTable> TempTableList
            {
                get
                {
                    return FTempTableList;
                }
            }
        }

        /// <summary>
        /// Carries what the control reports when a temp table gains focus in the SQLLab layout.
        /// </summary>
        public class OnGetTempTableDisplaySQLScriptEventArgs : EventArgs
        {
            public OnGetTempTableDisplaySQLScriptEventArgs(string aTabName, int aStepOrder, bool aShowDependency)
            {
                FTableName = aTabName;
                FStepOrder = aStepOrder;
                FShowDependency = aShowDependency;
            }

            private string FTableName;
            public string TableName
            {
                get { return FTableName; }
            }

            private int FStepOrder;
            public int StepOrder
            {
                get { return FStepOrder; }
            }

            private bool FShowDependency;
            public bool ShowDependency
            {
                get { return FShowDependency; }
            }
        }

        private void lkpJobName_EditValueChanged(object sender, EventArgs e)
        {
            // Each new selection reloads the table list, unless Init is running.
            LoadTempTableList();
        }

        /// <summary>
        /// Cancelling the change while the control is busy keeps the old job, so EditValueChanged
        /// never fires and no reload starts.
        /// </summary>
        private void lkpJobName_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (this.ucTempTableManageUI.IsThreadProcessing)
            {
                ShowMessage.Error(rcCommon.strFailRequestError, rcCommon.strFailRequest,
                    MessageBoxButtons.OK);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// add temp table info
        /// </summary>
        public void AddTable_Update(List<TTempTable> aList, string aError)
        {
            if ((aList == null || aList.Count == 0) && String.IsNullOrEmpty(aError))
            {
                return;
            }
            if (!String.IsNullOrEmpty(aError))
            {
                ShowMessage.Error(aError, MessageBoxButtons.OK);
            }
            else
            {
                this.ucTempTableManageUI.AddTTableToList(aList);
                if (this.UseSaveAction)
                {
                    ShowMessage.Information(rcCommon.strCreateTempTableSuccessful, MessageBoxButtons.OK);
                }
            }
        }

        public void ClearTempTableList()
        {
            this.ucTempTableManageUI.ClearTempTableList();
        }

        /// <summary>
        /// Returns the result of the control's ExecSQLProc.
        /// </summary>
        public bool FireAddTempTable()
        {
            return this.ucTempTableManageUI.ExecSQLProc();
        }

        /// <summary>
        /// Invoke runs the completion step on the form's UI thread and blocks the caller until it
        /// finishes, so the host may call this from a worker thread.
        /// </summary>
        public void AddTable_Complete()
        {
            this.Invoke(new delegate_UpdateAddTableComplete(this.ucTempTableManageUI.AddTTableToListComplete));
        }

        /// <summary>
        /// A null list is ignored; an empty list is still passed to the control on the UI thread.
        /// </summary>
        public void ListTables_Update(List<TTempTable> aList)
        {
            if (aList != null)
            {
                this.Invoke(new delegate_UpdateAddTable(this.ucTempTableManageUI.AddTTableToList), aList);
            }
        }
        /// <summary>
        /// Success means aError equals String.Empty exactly; the error is shown directly, and only
        /// the success path goes through Invoke to clear the control's tables.
        /// </summary>
        public void DropAll_Update(string aError)
        {
            if (aError != String.Empty)
            {
                ShowMessage.Error(aError, MessageBoxButtons.OKCancel);
            }
            else
            {
                this.Invoke(new delegate_UpdateDropaAll(this.ucTempTableManageUI.DropAllTempTable));
            }
        }

        /// <summary>
        /// Copies the control's tables into a new List instance before raising, so subscribers get
        /// a separate list holding the same items, tagged with the job id or group id.
        /// </summary>
        public void UpdatedJobList(Boolean IsHasTempTable)
        {
            if (OnUpdateJobList != null)
            {
                List<TTempTable> TempTableList = new List<TTempTable>();
                foreach (TTempTable item in this.ucTempTableManageUI.TemptableData)
                {
                    TempTableList.Add(item);
                }

                if (this.CurrentModule == TSqlsvrCommon.Layouts.Scanner)
                {
                    OnUpdateJobList(this, new OnUpdatedEventArgs(CurrentJobID, IsHasTempTable, TempTableList));
                }
                else
                {
                    OnUpdateJobList(this, new OnUpdatedEventArgs(CurrentGroupID, IsHasTempTable, TempTableList));
                }
            }
        }

        /// <summary>
        /// Init job list.
        /// </summary>
        public void Init(DataTable aJobList, int aSelectedJobID)
        {
            this.FInitJobList = true;
            try
            {
                this.TabJobInfo = aJobList;

                lkpJobName.Properties.DisplayMember = COL_DisplayText;
                lkpJobName.Properties.ValueMember = COL_JobID;

                lkpJobName.Properties.Columns.Add(new LookUpColumnInfo(COL_JobSubType, 0, CS_OBJECT_SUB_TYPE));
                lkpJobName.Properties.Columns.Add(new LookUpColumnInfo(COL_Location, 0, CS_OBJECT_LOCATION));
                lkpJobName.Properties.Columns.Add(new LookUpColumnInfo(COL_ObjectName, 0, CS_OBJECT_NAME));
                lkpJobName.Properties.Columns.Add(new LookUpColumnInfo(COL_Connection, 0, CS_CONNECTIONPROFILER));
                lkpJobName.Properties.Columns.Add(new LookUpColumnInfo(COL_DataBase, 0, CS_DATABASE));
                lkpJobName.Properties.Columns.Add(new LookUpColumnInfo(COL_Scheam, 0, CS_SCHEMA));
                for (int i = 0; i < lkpJobName.Properties.Columns.Count; i++)
                {
                    // Columns 0, 1 and 2 are visible; index 3 and above are hidden.
                    if (i < 3)
                    {
                        lkpJobName.Properties.Columns[i].Visible = true;
                    }
                    else
                    {
                        lkpJobName.Properties.Columns[i].Visible = false;
                    }
                }
                lkpJobName.Properties.DataSource = aJobList;

                // Fires EditValueChanged, which LoadTempTableList ignores because the flag is
                // still set.
                lkpJobName.EditValue = aSelectedJobID;
            }

            finally
            {
                this.FInitJobList = false;
            }
        }

        /// <summary>
        /// Saves the control's previous bind-variable values, then reads the connection profiler
        /// from the current job's row; this needs Init to have run with a row for the selected job.
        /// A ConnException turns into Abort with a null result.
        /// </summary>
        public List<BindVariables> ShowBindVarWindow(List<TTempTable> aList, ref DialogResult aResult)
        {
            try
            {
                ucTempTableManageUI.StoreAllPreviousBindVarValue();
                DataRow row = GetRowByJobId(CurrentJobID);
                string Connection = Convert.ToString(row[COL_Connection]);
                frmBindVariablesForJob frmBindVars = new frmBindVariablesForJob(aList, Connection);
                frmBindVars.InitHelp(LabMode.Rewrite);
                aResult = ShowBindVarWindow(aResult, frmBindVars);

                return frmBindVars.BindVars;
            }
            catch (ConnException)
            {
                aResult = DialogResult.Abort;
                return null;
            }
        }

        /// <summary>
        /// Builds the window from bind variables, database objects and a helper the caller supplies
        /// instead of a job connection; a ConnException again gives Abort and null.
        /// </summary>
        public List<BindVariables> ShowBindVarWindow(List<TTempTable> aList, List<BindVariables> aBindVars,
            List<TDBObject> aDBObjects, TDBAccessHelper aDBHelper, ref DialogResult aResult)
        {
            try
            {
                frmBindVariablesForJob frmBindVars = new frmBindVariablesForJob(
                    aList, aBindVars, aDBObjects, aDBHelper);
                frmBindVars.Text = C_BindVarFormCaption;
                frmBindVars.InitHelp(LabMode.Rewrite);
                frmBindVars.Owner = this.Owner;
                aResult=ShowBindVarWindow(aResult, frmBindVars);
                
                return frmBindVars.BindVars;
            }
            catch (ConnException)
            {
                aResult = DialogResult.Abort;
                return null;
            }
        }

        /// <summary>
        /// Shared by both overloads: passes the module, the GetViewAll text (which depends on the
        /// current FShowModel) and the read-only state, makes this form the owner and shows the
        /// window modally. The incoming aResult is overwritten by the dialog result.
        /// </summary>
        DialogResult ShowBindVarWindow(DialogResult aResult, frmBindVariablesForJob frmBindVars)
        {
            frmBindVars.CurrentModule = this.FCurrentModule;
            frmBindVars.ViewAll = GetViewAll();
            frmBindVars.Owner = this;
            frmBindVars.UIReadOnly = this.ucTempTableManageUI.UIReadOnly;

            aResult = frmBindVars.ShowDialog();
            return aResult;
        }

        /// <summary>
        /// The lookup's layout file name joins the module name, the sub-module text and
        /// FileDefaultXML, e.g. Scanner with sub text X gives ScannerXfrmTempTableManager.xml; None
        /// turns layout use off. Only the module fields and the lookup change here, so the
        /// constructor's SQLLab setup is not redone.
        /// </summary>
        public void SetLayout(TSqlsvrCommon.Layouts aModule, TSqlsvrCommon.TLayoutsSubName aSubModule)
        {
            this.FCurrentModule = aModule;
            this.FCurrentSubModule = aSubModule;
            if (this.FCurrentModule != TSqlsvrCommon.Layouts.None)
            {
                this.lkpJobName.LayoutFileName = this.FCurrentModule.ToString() + TSqlsvrCommon.LayoutsSubNameToString(aSubModule) + FileDefaultXML;
            }
            else
            {
                this.lkpJobName.UseLayout = false;
                this.lkpJobName.LayoutFileName = string.Empty;
            }

        }


        /// <summary>
        /// reset temp table layout of module.
        /// temp table progress info layout
        /// DataBindVariables layout
        /// </summary>
        public static Boolean ResetDefaultLayout(TSqlsvrCommon.Layouts aModule, TSqlsvrCommon.TLayoutsSubName aSubModule)
        {
            ucTempTableManageUI.ResetDefaultLayout(aModule, aSubModule);
            frmBindVariablesForJob.ResetDefaultLayout(aModule);
            return SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + FileDefaultXML);
        }

        /// <summary>
        /// File-name suffix shared by SetLayout and ResetDefaultLayout.
        /// </summary>
        private const string FileDefaultXML = "frmTempTableManager.xml";
    }
}
