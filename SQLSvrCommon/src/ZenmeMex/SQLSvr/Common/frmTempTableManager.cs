/*
 * Hosts the temp table manager control in a form and ties it to an outer owner: the job chosen in
 * the lookup when the module is Scanner, and the group in CurrentGroupID otherwise. User actions
 * in the control (create, drop all, bind variable request, focus change) arrive as handlers here,
 * which build event args keyed by that owner and raise this form's public events. Results come
 * back through the *_Update and *_Complete methods, most of which move onto the UI thread with
 * Invoke. Init must fill the job lookup before a Scanner list can load, and the Load handler
 * restores layout and then loads the list. The ShowBindVarWindow methods open the bind variable
 * dialog and feed it the combined script from GetViewAll.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using ZenmeMex.Common;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace ZenmeMex.SQLSvr.Common
{
    public class frmTempTableManager : BaseXtraForm
    {
        #region Class Constants

        /// <summary>
        /// Caption given only to the bind variable dialog opened by the overload that takes
        /// database objects and a helper.
        /// </summary>
        private const string C_BindVarFormCaption = "Set Bind Variables for Temp Tables";
        /// <summary>
        /// Column names the job table passed to Init must carry; COL_JobID values must convert with
        /// Convert.ToInt32 for GetRowByJobId, and COL_Connection holds the text the first
        /// ShowBindVarWindow passes on as the connection string.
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
        /// Header captions for the lookup's columns, paired with the COL_ names in Init.
        /// </summary>
        private const string CS_OBJECT_NAME = "Name of File/Object";
        private const string CS_OBJECT_SUB_TYPE = "Type of Job";
        private const string CS_OBJECT_LOCATION = "Location";
        private const string CS_CONNECTIONPROFILER = "Connection Profiler";
        private const string CS_SCHEMA = "User";
        private const string CS_DATABASE = "Database";
        /// <summary>
        /// Job id selected in the lookup, or -1 when nothing is selected or the value is not a
        /// whole number. The value is turned into text by concatenation before parsing, so an
        /// EditValue of 42 gives "42" and then 42, while "abc" gives -1.
        /// </summary>
        private int CurrentJobID {
            get {
                int aJobID;
                if ((lkpJobName.EditValue != null) && int.TryParse(lkpJobName.EditValue+"", out aJobID)) {
                    return aJobID;
                }
                return -1;
            }
        }
       

        /// <summary>
        /// Suffix of the lookup layout file name; SetLayout and ResetDefaultLayout put the module
        /// name in front of it.
        /// </summary>
        private const string FileDefaultXML = "frmTempTableManager.xml";
        #endregion

        #region Class Variables

        /// <summary>
        /// Decides whether GetViewAll appends the editor text, which only AutoShow does.
        /// CreateTable sets AutoShow, a bind variable request sets ShowAll or ShowSingle, and the
        /// value stays until the next of those, so it also shapes a later ShowBindVarWindow.
        /// </summary>
        private enum ShowBindVarsModel
        {
            ShowAll = 0,
            ShowSingle = 1,
            AutoShow = 2
        };

        /// <summary>
        /// Picks the help topic in InitHelp; it is separate from the layout module passed to the
        /// constructor.
        /// </summary>
        public enum TempTableModule
        {
            Scanner = 0,
            OptimizeSQLRewrite = 1,
            OptimizePlanControl = 2
        };

        #endregion

        #region Class properties

        /// <summary>
        /// Pass-through to the hosted control; this form keeps no copy of the value.
        /// </summary>
        public bool HasBindVariable
        {
            get { return ucTempTableManageUI.HasBindVariable; }
            set { ucTempTableManageUI.HasBindVariable = value; }
        }
        /// <summary>
        /// Owner id used in place of the job id whenever the module is not Scanner; a null or empty
        /// value makes LoadTempTableList do nothing.
        /// </summary>
        string FCurrentGroupID;
        public string CurrentGroupID {
            get { return FCurrentGroupID; }
            set {FCurrentGroupID = value; }
        }


        public List<TTempTable> TemptableData {
            get { return ucTempTableManageUI.TemptableData; }
        }
        public string SQLText {
            get { return ucTempTableManageUI.syeSQLViewer.SQLText; }
            set { ucTempTableManageUI.syeSQLViewer.SQLText = value; }
        }
        public string CreateTempTableScript
        {
            get { return ucTempTableManageUI.SQLEditorText; }
            set { ucTempTableManageUI.SQLEditorText = value; }
        }
        public string OriginalSQLText {
            get { return ucTempTableManageUI.syeOriginalSQL.SQLText; }
            set { ucTempTableManageUI.syeOriginalSQL.SQLText = value; }
        }

        public bool ShowDependency {
            get { return ucTempTableManageUI.ShowDependency; }
        }

        bool FSaveTempTableSuccess;

        public bool SaveTempTableSuccess
        {
            get { return FSaveTempTableSuccess; }
            set { FSaveTempTableSuccess = value; }
        }

        bool FUseSaveAction = true;

        [DefaultValue(true)]
        public bool UseSaveAction {
            get
            {
                return FUseSaveAction;
            }
            set
            {
                // The control is updated only when the value changes, so assigning true on a new
                // form, whose field already starts true, never reaches the control.
                if (FUseSaveAction != value)
                {
                    FUseSaveAction = value;
                    ucTempTableManageUI.UseSaveAction = FUseSaveAction;
                }
            }
        }

        /// <summary>
        /// True while the control is running work; job changes and closing the form are refused
        /// during that time.
        /// </summary>
        public bool IsThreadProcessing {
            get { return ucTempTableManageUI.IsThreadProcessing; }
        }


        /// <summary>
        /// Also copied into each bind variable dialog this form opens.
        /// </summary>
        public bool UIReadOnly {
            get { return ucTempTableManageUI.UIReadOnly; }
            set { ucTempTableManageUI.UIReadOnly = value; }
        }

        public bool CustomInProcessing {
            get { return ucTempTableManageUI.CustomInProcessing; }
            set { ucTempTableManageUI.CustomInProcessing = value; }
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Joins the SQLScript of every listed temp table, one per line in list order, and adds the
        /// editor text last when FShowModel is AutoShow. For tables with scripts A and B under
        /// AutoShow the result is A, B and the editor text, each ended by a line break; with no
        /// tables and another mode it is an empty string.
        /// </summary>
        private string GetViewAll()
        {
            StringBuilder aSQLText = new StringBuilder();
            if ((ucTempTableManageUI.TemptableData != null) && (ucTempTableManageUI.TemptableData.Count > 0)) {
                for (int i = 0; i < ucTempTableManageUI.TemptableData.Count; i++) {
                    aSQLText.AppendLine(ucTempTableManageUI.TemptableData[i].SQLScript);
                }
            }
            if (FShowModel == ShowBindVarsModel.AutoShow) {
                aSQLText.AppendLine(ucTempTableManageUI.syeSQLEditor.SQLText);
            }
            return aSQLText.ToString();
        }

        /// <summary>
        /// Clears the control and asks the outer code, through OnListTables, for the tables of the
        /// current owner. For Scanner it does nothing while Init is filling the lookup, when no job
        /// is selected, or when nobody listens; otherwise it needs a non-empty group id and a
        /// listener.
        /// </summary>
        private void LoadTempTableList()
        {
            if(CurrentModule == TSqlsvrCommon.Layouts.Scanner) {
                if (!FInitJobList && CurrentJobID != -1 && OnListTables != null) {
                    ucTempTableManageUI.ClearTempTableList();
                    OnListTables(this, new OnListTablesEventAgrs(CurrentJobID));
                }
            } else {
                if (!string.IsNullOrEmpty(CurrentGroupID) && OnListTables != null) {
                    ucTempTableManageUI.ClearTempTableList();
                    OnListTables(this, new OnListTablesEventAgrs(this.CurrentGroupID));
                }
            }
        }

        /// <summary>
        /// Raised by the control when bind variables are requested for a tab. The All tab selects
        /// ShowAll and any other tab ShowSingle, so GetViewAll then leaves out the editor text. The
        /// owner id is passed as text, so job 7 becomes "7"; with nobody listening only the cursor
        /// changes.
        /// </summary>
        private void ucTempTableManageUI_GetBindVars(string tabName)
        {
            Cursor = Cursors.WaitCursor;
            if (OnInputBindVars != null) {
                if (tabName == rcCommon.strAll) {
                    FShowModel = ShowBindVarsModel.ShowAll;
                }
                else {
                    FShowModel = ShowBindVarsModel.ShowSingle;                    
                }
                OnInputBindVarsEventArgs args = null;
                if (CurrentModule == TSqlsvrCommon.Layouts.Scanner) {
                    args = new OnInputBindVarsEventArgs(CurrentJobID.ToString(), ucTempTableManageUI.TemptableData);
                } else {
                    args = new OnInputBindVarsEventArgs(CurrentGroupID.ToString(), ucTempTableManageUI.TemptableData);
                }
                OnInputBindVars(this, args);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Maps the module to its help topic; any value outside the three members falls back to the
        /// plan control topic, as OptimizePlanControl does.
        /// </summary>
        public void InitHelp(TempTableModule aModule)
        {
            switch (aModule)
            {
                case TempTableModule.Scanner:
                    THelpFile.AssignHelpTopic(hlpTempTable, this, HelpTopics.About_Temporary_Tables_ScanSQL);
                    return;
                case TempTableModule.OptimizeSQLRewrite:
                    THelpFile.AssignHelpTopic(hlpTempTable, this, HelpTopics.About_Temporary_Tables_SQLRewrite);
                    return;
                case TempTableModule.OptimizePlanControl:
                    THelpFile.AssignHelpTopic(hlpTempTable, this, HelpTopics.About_Temporary_Tables_PlanControl);
                    return;
                default:
                    THelpFile.AssignHelpTopic(hlpTempTable, this, HelpTopics.About_Temporary_Tables_PlanControl);
                    return;
            }
        }

        /// <summary>
        /// Linear scan of the job table given to Init for the first row whose COL_JobID converts to
        /// the given id; returns null when none matches.
        /// </summary>
        public DataRow GetRowByJobId(int aJobID)
        {
            foreach(DataRow aRow in TabJobInfo.Rows)
            {
                if (aJobID == Convert.ToInt32(aRow[COL_JobID]))
                {
                    return aRow;
                }
            }
            return null;
        }

        /// <summary>
        /// Job table given to Init; read by GetRowByJobId.
        /// </summary>
        DataTable TabJobInfo;
        /// <summary>
        /// True only while Init runs, so the EditValueChanged raised by selecting the job does not
        /// start a list load in the middle of setup.
        /// </summary>
        bool FInitJobList = false;

        /// <summary>
        /// Binds the job table to the lookup, showing the display text column and storing the job
        /// id as the value. The try/finally makes sure the flag drops back even if binding throws.
        /// </summary>
        public void Init(DataTable aJobList, int aSelectedJobID)
        {
            FInitJobList = true;
            try
            {
                TabJobInfo = aJobList;

                lkpJobName.Properties.DisplayMember = COL_DisplayText;
                lkpJobName.Properties.ValueMember = COL_JobID;
                lkpJobName.Properties.Columns.Add(new LookUpColumnInfo(COL_JobSubType, 0, CS_OBJECT_SUB_TYPE));
                lkpJobName.Properties.Columns.Add(new LookUpColumnInfo(COL_Location, 0, CS_OBJECT_LOCATION));
                lkpJobName.Properties.Columns.Add(new LookUpColumnInfo(COL_ObjectName, 0, CS_OBJECT_NAME));
                lkpJobName.Properties.Columns.Add(new LookUpColumnInfo(COL_Connection, 0, CS_CONNECTIONPROFILER));
                lkpJobName.Properties.Columns.Add(new LookUpColumnInfo(COL_DataBase, 0, CS_DATABASE));
                lkpJobName.Properties.Columns.Add(new LookUpColumnInfo(COL_Scheam, 0, CS_SCHEMA));

                // The first three columns added (job type, location, object name) show in the
                // drop-down; connection, database and user stay hidden but remain in the bound
                // rows.
                for (int iCnt = 0; iCnt < lkpJobName.Properties.Columns.Count; iCnt++)
                {
                    if (iCnt < 3)
                    {
                        lkpJobName.Properties.Columns[iCnt].Visible = true;
                    }
                    else
                    {
                        lkpJobName.Properties.Columns[iCnt].Visible = false;
                    }


                }
                lkpJobName.Properties.DataSource = aJobList;
                // Selecting the job raises EditValueChanged, but LoadTempTableList skips it while
                // FInitJobList is true; the list is loaded by the Load handler if the form has not
                // loaded yet, or by the next selection change.
                lkpJobName.EditValue = aSelectedJobID;
            }
            finally
            {
                FInitJobList = false;
            }
        }

        /// <summary>
        /// Reports to OnUpdateJobList whether the owner now has temp tables, along with the current
        /// list. The list is copied into a new List so later changes in the control do not alter
        /// the one the handler holds; the table objects themselves are shared.
        /// </summary>
        public void UpdatedJobList(bool IsHasTempTable)
        {
            if (OnUpdateJobList != null)
            {
                List<TTempTable> aList = new List<TTempTable>();
                foreach (TTempTable tb in ucTempTableManageUI.TemptableData)
                {
                    aList.Add(tb);
                }
                if (CurrentModule == TSqlsvrCommon.Layouts.Scanner) {
                    OnUpdateJobList(this, new OnUpdatedEventArgs(CurrentJobID, IsHasTempTable, aList));    
                } else {
                    OnUpdateJobList(this, new OnUpdatedEventArgs(CurrentGroupID, IsHasTempTable, aList));
                }
            }
        }

        /// <summary>
        /// Job-based overload: stores the control's current bind variable values first, then builds
        /// the dialog from the selected job's connection column. Concatenating with "" turns a null
        /// or DBNull cell into an empty string. A ConnException while building or showing the
        /// dialog sets Abort and returns null; otherwise the result is the dialog's BindVars after
        /// it closes.
        /// </summary>
        public List<BindVariables> ShowBindVarWindow(List<TTempTable> aList, ref DialogResult aResult)
        {
            try 
            {
                ucTempTableManageUI.StoreAllPreviousBindVarValue();

                string connectionString = GetRowByJobId(CurrentJobID)[COL_Connection]+"";
                var frmBindVars = new frmBindVariablesForJob(aList, connectionString);
                frmBindVars.InitHelp(LabMode.SQLRewrite);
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
        /// Overload for callers that already hold bind variables, database objects and a database
        /// helper; no job row is read. Owner is set to this form's owner here, but the shared
        /// helper then sets it to this form before showing. A ConnException sets Abort and returns
        /// null.
        /// </summary>
        public List<BindVariables> ShowBindVarWindow(List<TTempTable> aList, List<BindVariables> aBindVars, List<TDBObject> aDBObjects, TDBAccessHelper aDBHelper, ref DialogResult aResult)
        {
            try
            {
                var frmBindVars = new frmBindVariablesForJob(aList, aBindVars, aDBObjects, aDBHelper)
                                      {
                                          Text = C_BindVarFormCaption
                                      };
                frmBindVars.InitHelp(LabMode.SQLRewrite);
                frmBindVars.Owner = this.Owner;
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
        /// Shared by both overloads: copies the module, the combined script and the read-only state
        /// into the dialog, then shows it modally. The caller's ref value is replaced by the
        /// ShowDialog result.
        /// </summary>
        private DialogResult ShowBindVarWindow(DialogResult aResult, frmBindVariablesForJob frmBindVars)
        {
            frmBindVars.CurrentModule = FCurrentModule;
            // ViewAll depends on FShowModel as last set, so after CreateTable it includes the
            // editor text and after a bind variable request it does not.
            frmBindVars.ViewAll = GetViewAll();
            frmBindVars.Owner = this;
            frmBindVars.UIReadOnly = ucTempTableManageUI.UIReadOnly;
            aResult = frmBindVars.ShowDialog();
            return aResult;
        }

        #endregion

        #region Class Events

        /// <summary>
        /// Every committed job change reloads the list, except during Init.
        /// </summary>
        private void lkpJobName_EditValueChanged(object sender, EventArgs e)
        {
            LoadTempTableList();
        }

        /// <summary>
        /// Refuses a job change while the control is busy; cancelling keeps the previous job
        /// selected.
        /// </summary>
        private void lkpJobName_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (ucTempTableManageUI.IsThreadProcessing)
            {
                ShowMessage.Error(rcCommon.strFailRequestError, rcCommon.strFailRequest, MessageBoxButtons.OK);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Result entry for adding tables. Nothing happens when there are no tables and no error;
        /// an error is shown and nothing is added, even if tables came with it; otherwise the
        /// tables are added and, with UseSaveAction, a success message follows. It touches the
        /// control directly, without Invoke, so it must run on the UI thread.
        /// </summary>
        public void AddTable_Update(List<TTempTable> aList, string aError)
        {
            if (((aList == null) || (aList.Count == 0)) && string.IsNullOrEmpty(aError))
            {
                return;
            }

            if (!string.IsNullOrEmpty(aError))
            {
                ShowMessage.Error(aError, MessageBoxButtons.OK);
                return;
            }
            ucTempTableManageUI.AddTTableToList(aList);

            if (UseSaveAction)
            {
                ShowMessage.Information(rcCommon.strCreateTempTableSuccessful, MessageBoxButtons.OK);
            }

        }

        public void ClearTempTableList()
        {
            ucTempTableManageUI.ClearTempTableList();
        }

        /// <summary>
        /// Starts the control's SQL execution and returns its result.
        /// </summary>
        public bool FireAddTempTable()
        {
            return ucTempTableManageUI.ExecSQLProc();
        }

        /// <summary>
        /// Invoke runs the method on the UI thread and blocks the caller until it finishes; the
        /// form's handle must already exist.
        /// </summary>
        public void AddTable_Complete()
        {
            Invoke(new delegate_UpdateAddTableComplete(ucTempTableManageUI.AddTTableToListComplete));
        }
        /// <summary>
        /// A null list is ignored; an empty list is still passed to the control.
        /// </summary>
        public void ListTables_Update(List<TTempTable> aList)
        {
            if (aList != null)
            {
                Invoke(new delegate_UpdateAddTable(ucTempTableManageUI.AddTTableToList), aList);
            }
        }

        /// <summary>
        /// Any value other than the empty string, null included, counts as an error: it is shown
        /// and the tables are left in place. Only an empty string clears the list, on the UI
        /// thread.
        /// </summary>
        public void DropAll_Update(string aError)
        {
            if (aError != string.Empty)
            {
                ShowMessage.Error(aError, MessageBoxButtons.OKCancel);
                return;
            }
            Invoke(new delegate_UpdateDropaAll(ucTempTableManageUI.DropAllTempTable));
        }

        /// <summary>
        /// Outer hooks; each is checked for null before it is raised, so with no subscriber the
        /// matching action does nothing or returns a default.
        /// </summary>
        public event OnAddingEventHander OnAdd;
        public event OnListTablesEventHandler OnListTables;
        public event OnDropingAllHandler OnDropingAll;
        public event OnUpdateColumnEventHander OnUpdateJobList;
        public event OnInputBindVarsEventHander OnInputBindVars;
        public event OnGetTempTableDisplaySQLScriptEventHander OnGetDispalySQLScript;

        #endregion

        #region Class EventArgs

        /// <summary>
        /// Sent through OnUpdateJobList. One constructor fills JobId and the other GroupID; the
        /// unfilled one stays 0 or null, so a handler reads the one that matches the module.
        /// </summary>
        public class OnUpdatedEventArgs : EventArgs
        {
            private bool FHasTempTable;
            private int FJobId;
            private List<TTempTable> FTempTableList;
            private string FGroupID;

            public bool HasTempTable
            {
                get { return FHasTempTable; }
            }
            public int JobId
            {
                get { return FJobId; }
            }
            public List<TTempTable> TempTableList
            {
                get { return FTempTableList; }
            }

            public OnUpdatedEventArgs(int aJobId, bool IsHasTempTable, List<TTempTable> aTableList)
            {
                FHasTempTable = IsHasTempTable;
                FJobId = aJobId;
                FTempTableList = aTableList;
            }

            public string GroupID {
                get { return FGroupID; }
            }

            public OnUpdatedEventArgs(string aGroupID, bool IsHasTempTable, List<TTempTable> aTableList) {
                FHasTempTable = IsHasTempTable;
                FGroupID = aGroupID;
                FTempTableList = aTableList;
            }
        }

        /// <summary>
        /// Args for OnAdd; SQLText is the GetViewAll text. The same job-or-group rule applies: the
        /// field not given stays 0 or null.
        /// </summary>
        public class OnAddingEventArgs : EventArgs
        {
            string FSQLText;
            int FJobId;
            string FGroupID;
            public int JobId
            {
                get { return FJobId; }
            }
            public string SQLText
            {
                get { return FSQLText; }
            }

            public OnAddingEventArgs(int aJobID, string aSQLText)
            {
                FSQLText = aSQLText;
                FJobId = aJobID;
            }

            public OnAddingEventArgs(string aGroupID, string aSQLText) {
                FSQLText = aSQLText;
                FGroupID = aGroupID;
            }

            public string GroupID {
                get { return FGroupID; }
            }
        }

        /// <summary>
        /// Same job-or-group rule as the other args; the unfilled id stays 0 or null.
        /// </summary>
        public class OnDropingEventArgs : EventArgs
        {
            string FTempTableName;
            int FJobId;
            string FGroupID;
            public int JobId
            {
                get { return FJobId; }
            }
            public string TempTableName
            {
                get { return FTempTableName; }
            }

            public OnDropingEventArgs(int aJobID, string aTempTableName)
            {
                FTempTableName = aTempTableName;
                FJobId = aJobID;
            }
            public OnDropingEventArgs(string aGroupID, string aTempTableName) {
                FTempTableName = aTempTableName;
                FGroupID = aGroupID;
            }

            public string GroupID {
                get { return FGroupID; }
            }

        }

        /// <summary>
        /// Sent through OnListTables by LoadTempTableList with either the job id or the group id.
        /// </summary>
        public class OnListTablesEventAgrs : EventArgs
        {
            int FJobID;
            string FGroupID;
            public OnListTablesEventAgrs(int aJobID)
            {
                FJobID = aJobID;
            }
            public int JobID
            {
                get { return FJobID; }
            }

            public OnListTablesEventAgrs(string aGroupID) {
                FGroupID = aGroupID;
            }
            public string GroupID {
                get { return FGroupID; }
            }
        }

        public class OnGetBindVarsEventAgrs : EventArgs
        {
            int FJobID;
            string FGroupID;

            public OnGetBindVarsEventAgrs(int aJobID)
            {
                FJobID = aJobID;
            }
            public int JobID
            {
                get { return FJobID; }
            }

            public OnGetBindVarsEventAgrs(string aGroupID) {
                FGroupID = aGroupID;
            }
            public string GroupID {
                get { return FGroupID; }
            }
        }

        /// <summary>
        /// Sent through OnDropingAll with the job id for Scanner and the group id otherwise.
        /// </summary>
        public class OnDropingAllEventAgrs : EventArgs
        {
            int FJobID;
            string FGroupID;

            public OnDropingAllEventAgrs(int aJobID)
            {
                FJobID = aJobID;
            }
            public int JobID
            {
                get { return FJobID; }
            }
            public OnDropingAllEventAgrs(string aGroupID) {
                FGroupID = aGroupID;
            }

            public string GroupID {
                get { return FGroupID; }
            }
        }

        /// <summary>
        /// The owner id is the job id as text for Scanner and the group id otherwise, so one string
        /// field covers both cases.
        /// </summary>
        public class OnInputBindVarsEventArgs : EventArgs
        {
            string FOwnerID;
            List<TTempTable> FTempTableList;

            public OnInputBindVarsEventArgs(string aOwnerID, List<TTempTable> aTempTableList)
            {
                FOwnerID = aOwnerID;
                FTempTableList = aTempTableList;
            }
            public string OwnerID
            {
                get { return FOwnerID; }
            }

            public List<TTempTable> TempTableList
            {
                get { return FTempTableList; }
            }
        }

        /// <summary>
        /// Sent through OnGetDispalySQLScript when the focused temp table changes, which is wired
        /// only for SQLLab.
        /// </summary>
        public class OnGetTempTableDisplaySQLScriptEventArgs : EventArgs
        {
            string FTableName;
            int FStepOrder;
            bool FShowDependency;
            public OnGetTempTableDisplaySQLScriptEventArgs(string aTabName, int aStepOrder, bool aShowDependency)
            {
                FTableName = aTabName;
                FStepOrder = aStepOrder;
                FShowDependency = aShowDependency;
            }

            public string TableName
            {
                get { return FTableName; }
            }
            public int StepOrder
            {
                get { return FStepOrder; }
            }
            public bool ShowDependency
            {
                get { return FShowDependency; }
            }
        }
        #endregion

        #region Class EventHandlers

        /// <summary>
        /// For the delegates that return values (drop all returns bool, display script returns
        /// string), only the last subscriber's result is kept when several are attached.
        /// </summary>
        public delegate void OnUpdateColumnEventHander(object serner, OnUpdatedEventArgs e);
        public delegate void OnAddingEventHander(object sender, OnAddingEventArgs e);
        public delegate void OnListTablesEventHandler(object sender, OnListTablesEventAgrs e);
        public delegate int OnDropingHandler(object sender, OnDropingEventArgs e);
        public delegate bool OnDropingAllHandler(object sender, OnDropingAllEventAgrs e);
        public delegate void OnGetBindVarsEventHander(object sender, OnGetBindVarsEventAgrs e);
        public delegate void OnInputBindVarsEventHander(object sender, OnInputBindVarsEventArgs e);
        public delegate string OnGetTempTableDisplaySQLScriptEventHander(object sender, OnGetTempTableDisplaySQLScriptEventArgs e);

        #endregion

        /// <summary>
        /// Mode read by GetViewAll; it starts as ShowAll, the enum's zero value, until set.
        /// </summary>
        private frmTempTableManager.ShowBindVarsModel FShowModel;        

        /// <summary>
        /// Raised when the user runs the create script. Both branches set AutoShow first, so the
        /// SQL sent to OnAdd is every listed table's script followed by the editor text; only the
        /// owner id differs.
        /// </summary>
        private void ucTempTableManageUI_CreateTable(string SQLText)
        {
            if (OnAdd != null)
            {
                if (CurrentModule == TSqlsvrCommon.Layouts.Scanner) {
                    FShowModel = ShowBindVarsModel.AutoShow;
                    string aSQL = GetViewAll();
                    OnAdd(this, new OnAddingEventArgs(CurrentJobID, aSQL));
                } else {
                    FShowModel = ShowBindVarsModel.AutoShow;
                    string aSQL = GetViewAll();
                    OnAdd(this, new OnAddingEventArgs(CurrentGroupID, aSQL));
                }
                
            }

        }

        /// <summary>
        /// Refuses to close while the control is busy; otherwise saves its layout under the current
        /// module and sub module.
        /// </summary>
        private void frmTempTableManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (ucTempTableManageUI.IsThreadProcessing) {
                ShowMessage.Error(rcCommon.strFailRequestError, rcCommon.strFailRequest, MessageBoxButtons.OK);
                e.Cancel = true;
            } else {
                ucTempTableManageUI.SaveLayout(FCurrentModule, FCurrentSubModule);
            }
        }

        /// <summary>
        /// Runs the main constructor first, so the control exists before HideProgressBar is set.
        /// </summary>
        public frmTempTableManager(TSqlsvrCommon.Layouts aModule, bool aHideCreateTempTableProgressBar) : this(aModule) {
            ucTempTableManageUI.HideProgressBar = aHideCreateTempTableProgressBar;
        }

        /// <summary>
        /// SQLLab hides the job panel and listens for focus changes to fetch display scripts; every
        /// other module shows the job lookup and labels the run button "Add to Job". The ampersand
        /// marks the access key letter.
        /// </summary>
        public frmTempTableManager(TSqlsvrCommon.Layouts aModule)
        {
            InitializeComponent();
            FCurrentModule = aModule;
            ucTempTableManageUI.CreateTable += ucTempTableManageUI_CreateTable;
            ucTempTableManageUI.DropAllTable += ucTempTableManageUI_FDropAllTable;
            ucTempTableManageUI.GetBindVars += ucTempTableManageUI_GetBindVars;
            if (FCurrentModule == TSqlsvrCommon.Layouts.SQLLab) {
                this.lblTempTableInfo.Text = rcCommon.GuideForTempTable;
                this.pnlJobList.Visible = false;
                this.ucTempTableManageUI.ExecutSQLScriptCaption = "Create &Temp Tables";
                this.ucTempTableManageUI.OnFocusTempTableChanged += ucTempTableManageUI_OnFocusTempTableChanged;
            } else {
                this.ucTempTableManageUI.ExecutSQLScriptCaption = "&Add to Job";
                this.pnlJobList.Visible = true;
            }
        }

        /// <summary>
        /// The info and read-only labels are always shown opposite each other.
        /// </summary>
        public void SetReadOnly(bool aReadOnly) {
            this.ucTempTableManageUI.UIReadOnly = aReadOnly;
            this.lblTempTableInfo.Visible = !aReadOnly;
            this.lblTempTableReadonly.Visible = aReadOnly;
        }

        public void HideTempTableInfo() {
            this.lblTempTableInfo.Visible = false;
        }

        /// <summary>
        /// Returns the outer handler's script for the focused table, or an empty string when none
        /// is attached.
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
        /// Returns the handler's answer, or false when none is attached.
        /// </summary>
        private bool ucTempTableManageUI_FDropAllTable()
        {
            if (OnDropingAll != null)
            {
                if (CurrentModule == TSqlsvrCommon.Layouts.Scanner) {
                    return OnDropingAll(this, new OnDropingAllEventAgrs(CurrentJobID));
                } else {
                    return OnDropingAll(this, new OnDropingAllEventAgrs(CurrentGroupID));
                }                
            }
            return false;
        }
        /// <summary>
        /// Set by the constructor and SetLayout; there is no public setter. FCurrentSubModule is
        /// set only by SetLayout, so it keeps its default until then.
        /// </summary>
        private TSqlsvrCommon.Layouts FCurrentModule;
        private TSqlsvrCommon.TLayoutsSubName FCurrentSubModule;

        /// <summary>
        /// Restores the control layout, then loads the list; FInitJobList is false here, so a job
        /// chosen by an earlier Init is loaded now.
        /// </summary>
        private void frmTempTableManager_Load(object sender, EventArgs e) {
            this.ucTempTableManageUI.LoadLayout(FCurrentModule, FCurrentSubModule);
            LoadTempTableList();
            hlpTempTable.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
        }


        [DefaultValue(TSqlsvrCommon.Layouts.None)]
        [Category("Layout")]
        [Description("Save layout by the module name, except the module name is None.")]
        [Browsable(true)]
        public TSqlsvrCommon.Layouts CurrentModule {
            get {
                return FCurrentModule;
            }
        }

        [DefaultValue(TSqlsvrCommon.TLayoutsSubName.None)]
        [Description("Save layout by the sub module name, except the sub module name is None.")]
        [Browsable(true)]
        [Category("Layout")]
        public TSqlsvrCommon.TLayoutsSubName CurrentSubModule {
            get {
                return FCurrentSubModule;
            }
        }

        /// <summary>
        /// Builds the lookup layout file name from the module name, the sub module text and
        /// FileDefaultXML; for module None it turns layout off and clears the name.
        /// </summary>
        public void SetLayout(TSqlsvrCommon.Layouts aModule, TSqlsvrCommon.TLayoutsSubName aSubModule) {
            FCurrentModule = aModule;
            FCurrentSubModule = aSubModule;
            if (FCurrentModule != TSqlsvrCommon.Layouts.None) {
                this.lkpJobName.LayoutFileName = FCurrentModule.ToString() + TSqlsvrCommon.LayoutsSubNameToString(aSubModule) +
                                                 FileDefaultXML;
            } else {
                this.lkpJobName.UseLayout = false;                
                this.lkpJobName.LayoutFileName = "";
            }
        }

        /// <summary>
        /// Resets the stored layouts of the control and the bind variable dialog, then deletes the
        /// lookup layout file; only that deletion sets the return value. The file name here is the
        /// module name plus FileDefaultXML, with no sub module text.
        /// </summary>
        public static bool ResetDefaultLayout(TSqlsvrCommon.Layouts aModule, TSqlsvrCommon.TLayoutsSubName aSubModule) {
            ZenmeMex.SQLSvr.Common.ucTempTableManageUI.ResetDefaultLayout(aModule, aSubModule);
            frmBindVariablesForJob.ResetDefaultLayout(aModule);
            return SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + FileDefaultXML);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container for components created with it, such as the image list; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ZenmeMex.Common.DevExpressLookUpEdit lkpJobName;
        private DevExpress.XtraEditors.LabelControl lblTempTableInfo;
        private ucTempTableManageUI ucTempTableManageUI;
        /// <summary>
        /// Image 0 is the info icon of lblTempTableInfo and image 1 the warning icon of
        /// lblTempTableReadonly.
        /// </summary>
        private System.Windows.Forms.ImageList imageListMain;
        private System.Windows.Forms.HelpProvider hlpTempTable;
        private DevExpress.XtraEditors.LabelControl lblTempTableReadonly;
        private DevExpress.XtraEditors.LabelControl lblJobName;
        private System.Windows.Forms.TableLayoutPanel pnlJobList;

        /// <summary>
        /// Disposes the designer container along with the form.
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
        /// Builds the controls, reading text, sizes and help flags from the form's resources.
        /// BeginInit on the lookup properties and SuspendLayout hold updates until the matching
        /// EndInit and ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTempTableManager));
            this.lblTempTableReadonly = new DevExpress.XtraEditors.LabelControl();
            this.imageListMain = new System.Windows.Forms.ImageList(this.components);
            this.lblTempTableInfo = new DevExpress.XtraEditors.LabelControl();
            this.hlpTempTable = new System.Windows.Forms.HelpProvider();
            this.lkpJobName = new ZenmeMex.Common.DevExpressLookUpEdit();
            this.lblJobName = new DevExpress.XtraEditors.LabelControl();
            this.pnlJobList = new System.Windows.Forms.TableLayoutPanel();
            this.ucTempTableManageUI = new ZenmeMex.SQLSvr.Common.ucTempTableManageUI();
            ((System.ComponentModel.ISupportInitialize)(this.lkpJobName.Properties)).BeginInit();
            this.pnlJobList.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTempTableReadonly
            // 
            this.lblTempTableReadonly.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTempTableReadonly.Appearance.ImageIndex = 1;
            this.lblTempTableReadonly.Appearance.ImageList = this.imageListMain;
            resources.ApplyResources(this.lblTempTableReadonly, "lblTempTableReadonly");
            this.lblTempTableReadonly.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.lblTempTableReadonly.Name = "lblTempTableReadonly";
            this.hlpTempTable.SetShowHelp(this.lblTempTableReadonly, ((bool)(resources.GetObject("lblTempTableReadonly.ShowHelp"))));
            // 
            // imageListMain
            // 
            this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
            this.imageListMain.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMain.Images.SetKeyName(0, "qso_Information.png");
            this.imageListMain.Images.SetKeyName(1, "qso_warning_16.png");
            // 
            // lblTempTableInfo
            // 
            this.lblTempTableInfo.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTempTableInfo.Appearance.ImageIndex = 0;
            this.lblTempTableInfo.Appearance.ImageList = this.imageListMain;
            resources.ApplyResources(this.lblTempTableInfo, "lblTempTableInfo");
            this.lblTempTableInfo.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.lblTempTableInfo.Name = "lblTempTableInfo";
            this.hlpTempTable.SetShowHelp(this.lblTempTableInfo, ((bool)(resources.GetObject("lblTempTableInfo.ShowHelp"))));
            // 
            // lkpJobName
            // 
            resources.ApplyResources(this.lkpJobName, "lkpJobName");
            this.lkpJobName.Name = "lkpJobName";
            this.lkpJobName.Properties.Appearance.Options.UseFont = true;
            this.lkpJobName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpJobName.Properties.Buttons"))))});
            this.lkpJobName.Properties.NullText = resources.GetString("lkpJobName.Properties.NullText");
            this.hlpTempTable.SetShowHelp(this.lkpJobName, ((bool)(resources.GetObject("lkpJobName.ShowHelp"))));
            this.lkpJobName.EditValueChanged += new System.EventHandler(this.lkpJobName_EditValueChanged);
            this.lkpJobName.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lkpJobName_EditValueChanging);
            // 
            // lblJobName
            // 
            resources.ApplyResources(this.lblJobName, "lblJobName");
            this.lblJobName.Name = "lblJobName";
            this.hlpTempTable.SetShowHelp(this.lblJobName, ((bool)(resources.GetObject("lblJobName.ShowHelp"))));
            // 
            // pnlJobList
            // 
            resources.ApplyResources(this.pnlJobList, "pnlJobList");
            this.pnlJobList.Controls.Add(this.lkpJobName, 1, 0);
            this.pnlJobList.Controls.Add(this.lblJobName, 0, 0);
            this.pnlJobList.Name = "pnlJobList";
            this.hlpTempTable.SetShowHelp(this.pnlJobList, ((bool)(resources.GetObject("pnlJobList.ShowHelp"))));
            // 
            // ucTempTableManageUI
            // 
            resources.ApplyResources(this.ucTempTableManageUI, "ucTempTableManageUI");
            this.ucTempTableManageUI.Name = "ucTempTableManageUI";
            this.hlpTempTable.SetShowHelp(this.ucTempTableManageUI, ((bool)(resources.GetObject("ucTempTableManageUI.ShowHelp"))));
            // 
            // frmTempTableManager
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("frmTempTableManager.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucTempTableManageUI);
            this.Controls.Add(this.pnlJobList);
            this.Controls.Add(this.lblTempTableReadonly);
            this.Controls.Add(this.lblTempTableInfo);
            this.Name = "frmTempTableManager";
            this.hlpTempTable.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmTempTableManager_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTempTableManager_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.lkpJobName.Properties)).EndInit();
            this.pnlJobList.ResumeLayout(false);
            this.pnlJobList.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
