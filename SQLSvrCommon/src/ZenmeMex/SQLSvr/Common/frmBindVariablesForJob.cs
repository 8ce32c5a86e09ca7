/*
 * Lets the user give values to bind variables and browse rows of related tables to pick those
 * values. tblBindVars holds one row per variable and owner, and is edited through the ucBindVars
 * control ucVars. tblRelatedDB lists the tables that can be browsed. The three public constructors
 * load the server's type list first, then the variables, then the tables. The form answers ucVars
 * events to show SQL text, validate values, switch tables and fetch browse rows page by page into
 * tblBrowseDataOutput. OK validates and accepts the edits, and closing by the user rejects them.
 * Callers read the result through BindVars or TempTableList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.Data;

using ZenmeMex.Common.CommonUserCtrls;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.MessageBox;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Every public constructor chains to the private one, which builds the controls and wires the
    /// events. Each then fills the three tables in dsInputBindVariables in its own way.
    /// </summary>
    public class frmBindVariablesForJob : BaseXtraForm
    {
        #region Variables Definition
        private const string NOTAVAILABLE = "[Null]";
        /// <summary>
        /// This is the top visible row of the browse grid at the last fetch. It starts at -1 and is
        /// reset to 0 when a browse starts. ucVars_OnViewScrollBarRoll compares against it so that
        /// rows are fetched only when scrolling down.
        /// </summary>
        private int PreviousTopRowIndex = -1;
        /// <summary>
        /// This is the profile string of the current browse source. The constructors set it, and
        /// GetAllColumnsOfTable and ucVars_OnBrowseData overwrite it from the selected
        /// related-table row. New tblRelatedDB rows copy it into colConnectionProfiler and into
        /// their colSummary key.
        /// </summary>
        private String CurrentConnectionProfiler = "";
        /// <summary>
        /// This value is assigned to FSelectedData.Step when a browse starts. The row window in
        /// BrowseData adds its own literal 100.
        /// </summary>
        private const int BrowseDataOffset = 100;

        /// <summary>
        /// This is the caller's connection handle, -1 when none was given. GetAllColumnsOfTable
        /// copies it into the browse helper only when both use the same profile.
        /// </summary>
        private int FParentConnHandle;
        /// <summary>
        /// This is the caller's profile string. The DBAccessHelper getter pushes it into the helper
        /// on every access.
        /// </summary>
        private string FParentConnStr;
        /// <summary>
        /// This text is returned by GetTempTableSQLScript whenever the SQL text mode is not
        /// Current.
        /// </summary>
        private string FViewAll;
        /// <summary>
        /// Only the Lab constructor sets this to LabUI. It decides whether
        /// ucVars_OnFocusedRowChanged takes SQL text from GetDisplaySQLTextFromSource or from the
        /// temp tables.
        /// </summary>
        private UIType FCurrentUIType = UIType.None;

        private DataBrowserHelper FDataBrowserHelper;
        private TDBAccessHelper FDBAccessHelper;

        /// <summary>
        /// This holds the column list of the selected browse table. It is read by the names
        /// COLUMN_NAME and TYPE_NAME when handed to ucVars.
        /// </summary>
        private DataTable TableStruct;

        /// <summary>
        /// This holds the database, schema and table of the current browse, with its row window. It
        /// is replaced on each table selection and each browse start, and BrowseData reads it
        /// without a null check.
        /// </summary>
        private DataCondition FSelectedData;
        /// <summary>
        /// This array is empty, so the removal loop in CustomSortTypes does nothing.
        /// </summary>
        string[] FUnEdit = new string[0];//All excluded DataTypes 
        /// <summary>
        /// CustomSortTypes moves these to the front of the type list. Each name must exist in the
        /// list loaded from the server.
        /// </summary>
        string[] FNonmalType = new string[] {"int", "varchar", "nvarchar", "datetime"};
        /// <summary>
        /// This is the caller's list, kept by reference. The TempTableList getter writes the grid's
        /// rows back into these same objects. The Lab constructor leaves it null.
        /// </summary>
        private List<TTempTable> FTempTableList = null;
        private const char splitChart = ',';
       
        /// <summary>
        /// This is filled by InitDataTypeList. While it is null, CheckBindVarDataTypeAvailable and
        /// ucVars_OnCheckBindVarTypeIsValid accept any type, and GetBaseType returns names
        /// unchanged.
        /// </summary>
        private List<TDBType> types;

        private const string FileDefaultXML = "frmBindVariablesForJob.xml";

        /// <summary>
        /// This holds only the page most recently fetched. BrowseData copies its rows into
        /// tblBrowseDataOutput.
        /// </summary>
        private DataTable BrowserDataOutput = new DataTable();
        /// <summary>
        /// This is cleared when a browse starts and passed to GetTableData. RenameColumnCaption
        /// reads its index and display name pairs to set grid captions.
        /// </summary>
        public List<CustomColumn> CustomCols = new List<CustomColumn>();
        #endregion
        #region Property and Constructor
        /// <summary>
        /// The helper is created on first use around the DBAccessHelper instance. Its
        /// BrowerDBAccessHelper is later swapped by GetAllColumnsOfTable when the profile changes.
        /// </summary>
        private DataBrowserHelper BrowserHelper
        {
            get {
                if (FDataBrowserHelper == null) {
                    FDataBrowserHelper = new DataBrowserHelper(DBAccessHelper);
                }
                return FDataBrowserHelper;
            }
        }

        /// <summary>
        /// This holds the last string built by CommaSeparatedListOfColumnNames.
        /// </summary>
        private string commaSeparatedListOfColumnNamesValue;

        /// <summary>
        /// The helper is created lazily with an empty profile string. The profile is then applied
        /// just below.
        /// </summary>
        private TDBAccessHelper DBAccessHelper
        {
            get {
                if (FDBAccessHelper == null) {
                    FDBAccessHelper = new TDBAccessHelper(""); 
                }

                // The profile is re-applied on every access, so the helper follows FParentConnStr
                // after a constructor or ResetBindVarInfo changes it.
                if (FParentConnStr != null) {
                    FDBAccessHelper.ProfileString = FParentConnStr;
                }
                return FDBAccessHelper;
            }
        }
        public string ViewAll
        {
            get { return FViewAll; }
            set { FViewAll = value;
            }
        }
        /// <summary>
        /// This is write-only. It passes the caption straight to ucVars' SQL text tool window.
        /// </summary>
        public string SQLTextLable
        {
            set {
                ucVars.TitleforSQLTextToolWindow = value;
            }
        }
        /// <summary>
        /// This getter writes the current grid rows back into the caller's TTempTable objects
        /// before returning the same list, so reading it has side effects.
        /// </summary>
        public List<TTempTable> TempTableList
        {
            get { 
                // When the grid has no rows, the list is returned exactly as it came in.
                if (tblBindVars != null && tblBindVars.Rows.Count > 0) {
                    // Each table's list is rebuilt from the grid rows. Tables whose
                    // BindVariablesList is null are left untouched, because the list is never
                    // created here.
                    foreach (TTempTable tTempTable in FTempTableList) {
                        if (tTempTable.BindVariablesList != null) {
                            if (tTempTable.BindVariablesList != null)
                                tTempTable.BindVariablesList.Clear();
                            foreach (DataRow dr in tblBindVars.Rows) {
                                BindVariables bindVar = new BindVariables();
                                bindVar.Id = dr[colBindVarID].ToString();
                                bindVar.Name = dr[colVarName].ToString();
                                bindVar.DataType = dr[colDataType].ToString();
                                // The value is copied as the raw cell object, so it can be DBNull.
                                bindVar.Value = dr[colVarValue];
                                bindVar.IsNull = Convert.ToBoolean(dr[colIsNull]);
                                bindVar.Owner = dr[colOwnerName].ToString();
                                // The owner text is split on '|' and matched by whole name. A
                                // variable whose owner is "#t1|#t2" is copied into both tables.
                                if (Array.IndexOf(bindVar.Owner.Split('|'), tTempTable.Name) >= 0) {
                                    tTempTable.BindVariablesList.Add(bindVar);
                                }
                            }
                        }
                    }
                }
                return FTempTableList; 
            }
        }
        /// <summary>
        /// A new list is built on each read. When the grid has no rows the result is null, not an
        /// empty list.
        /// </summary>
        public List<BindVariables> BindVars
        {
            get
            {
                List<BindVariables> bindVars = null;
                if (tblBindVars != null && tblBindVars.Rows.Count > 0) {
                    bindVars = new List<BindVariables>();
                    foreach (DataRow dr in tblBindVars.Rows)
                    {
                        BindVariables bindVar = new BindVariables();
                        bindVar.Id = dr[colBindVarID].ToString();
                        bindVar.Name = dr[colVarName].ToString();
                        bindVar.DataType = dr[colDataType].ToString();
                        // colIsNull is a bool column with default false, so the conversion works
                        // for rows the grid adds.
                        bindVar.IsNull = Convert.ToBoolean(dr[colIsNull]);
                        bindVar.Value = dr[colVarValue];
                        bindVar.Owner = dr[colOwnerName].ToString();
                        bindVars.Add(bindVar);
                    }
                }
                return bindVars;
            }
        }

        private bool FUIReadOnly = false;
        [DefaultValue(false)]
        public bool UIReadOnly
        {
            get { return FUIReadOnly; }
            set
            {
                // The buttons are touched only on a real change. btnOk_EnabledChanged also keeps
                // OK off while read-only.
                if (FUIReadOnly != value)
                {
                    FUIReadOnly = value;
                    EnableButtons(!FUIReadOnly);
                }
            }
        }

        /// <summary>
        /// This forwards to the edit option of the type column in ucVars.
        /// </summary>
        public bool AllowChangeDataType
        {
            get { return ucVars.BindVarType.OptionsColumn.AllowEdit; }
            set { ucVars.BindVarType.OptionsColumn.AllowEdit = value; }
        }
        #endregion
        #region Constructors

        delegate void delegate_GeneralProc();
        /// <summary>
        /// Excluded types (FUnEdit) are removed first. Then the common types are moved to the
        /// front, walking backwards so they end up in FNonmalType order: int, varchar, nvarchar,
        /// datetime. Each of these must exist in aTypes, or IndexOf returns -1 and aTypes[-1]
        /// throws.
        /// </summary>
        private void CustomSortTypes(ref List<TDBType> aTypes)
        {
            // One probe object is reused for every lookup, with only its Name set, for Remove and
            // IndexOf.
            TDBType newType = new TDBType();
            foreach (string sType in FUnEdit) {
                newType.Name = sType;
                aTypes.Remove(newType);
            }
            // For example, with [bit, datetime, int, nvarchar, varchar] the steps move datetime,
            // nvarchar, varchar and then int to index 0. This ends as [int, varchar, nvarchar,
            // datetime, bit].
            for (int i = FNonmalType.Length - 1; i >= 0; i--) {
                newType.Name = FNonmalType[i];
                int oldIndex = aTypes.IndexOf(newType);
                // A clone is inserted at index 0 and the original entry is removed.
                TDBType tempType = TDBType.Clone(aTypes[oldIndex]);
                aTypes.RemoveAt(oldIndex);
                aTypes.Insert(0, tempType);
            }
        }
        /// <summary>
        /// This binds each ucVars grid column to its tblBindVars column by name. It runs in the
        /// shared constructor, before any rows are loaded.
        /// </summary>
        private void InitFiledName()
        {
            ucVars.BindVarID.FieldName = colBindVarID.ColumnName;
            ucVars.BindVarIsNull.FieldName = colIsNull.ColumnName;
            ucVars.BindVarName.FieldName = colVarName.ColumnName;
            ucVars.BindVarValue.FieldName = colVarValue.ColumnName;
            ucVars.BindVarOwner.FieldName = colOwnerName.ColumnName;
            ucVars.BindVarType.FieldName = colDataType.ColumnName;

            ucVars.BindVarPrevioesValue.FieldName = colPreviousVarValue.ColumnName;
        }
        /// <summary>
        /// This connects ucVars callbacks to this form. Both the quotation request and the bracket
        /// request are answered by BracketString.
        /// </summary>
        private void RegEvent()
        {
            this.ucVars.OnShowDatabaseSelectorForm += new delegate_SelectedAndChangeBrowseTable(ucVars_OnShowDatabaseSelectorForm);
            ucVars.OnBrowseData += new delegate_BrowseDataRefresh(ucVars_OnBrowseData);
            ucVars.OnValidateTypeAndValueIsMatch += new delegate_ValidateDataTypeAndValue(ucVars_OnValidateTypeAndValueIsMatch);
            ucVars.OnViewScrollBarRoll += new delegate_BrowseGridScrollbarRoll(ucVars_OnViewScrollBarRoll);
            ucVars.OnBrowseTableChanged += new delegate_BrowseTableChanged(ucVars_OnBrowseTableChanged);
            ucVars.OnDataSourceChanged += new delegate_GridViewDataSourceChanged(ucVars_OnDataSourceChanged);

            ucVars.OnGetQuotaionOrBracketString += new delegate_GetQuotaionOrBracketString(BracketString);
            ucVars.OnGetBracketString += new delegate_GetQuotaionOrBracketString(BracketString);
            ucVars.OnFocusedRowChanged += new delegate_BindVarViewSelectedRowChanged(ucVars_OnFocusedRowChanged);
            ucVars.OnCheckBindVarTypeIsValid += new delegate_CheckBindVarTypeIsValid(ucVars_OnCheckBindVarTypeIsValid);
        }
        /// <summary>
        /// The type lists must be set before any value is validated. The connection handle -1 means
        /// no parent handle until a public constructor sets one.
        /// </summary>
        private frmBindVariablesForJob()
        {
            // InitializeComponent creates the tables and ucVars, which InitFiledName and RegEvent
            // need, so it must run first.
            InitializeComponent();
            InitFiledName();
            RegEvent();

            // Add any constructor code after InitializeComponent call
            FParentConnHandle = -1;
            FParentConnStr = string.Empty;
            // These comma-separated lists tell ucVars which type names count as numeric, byte and
            // boolean values.
            ucVars.NumberTypes = "int,bigint,decimal,float,real,smallint,tinyint,numeric";
            ucVars.ByteTypes = "binary,varbinary,timestamp";
            ucVars.BoolTypes = "bit";
        }


        /// <summary>
        /// This constructor is used for temp tables. Variables are gathered per table and browse
        /// sources come from each table's TableSourceList. No helper is given, so FParentConnHandle
        /// stays -1 and the helper uses aConnectionProfile.
        /// </summary>
        public frmBindVariablesForJob(List<TTempTable> aList, string aConnectionProfile)
            : this()
        {
            FParentConnStr = aConnectionProfile;
            CurrentConnectionProfiler = aConnectionProfile;
            FTempTableList = aList;

            // Any exception from loading types leaves this constructor, so no dialog is built.
            InitDataTypeList();
            InitBindVarTables(aList);
            // InitTableList ends by loading the columns of the table ucVars selects, which may
            // query the server.
            InitTableList(aList);
            // The radio buttons let the user switch between Current and the whole ViewAll text.
            // Only this constructor and the job constructor subscribe to the mode change.
            ucVars.ShowSQLTextRadioButtons = true;
            ucVars.OnSQLTextShowModeChanged += new delegate_ShowSQLTextModeChanged(ucVars_OnSQLTextShowModeChanged);
        }

        /// <summary>
        /// This constructor is used for jobs. It takes the variables as a flat list and the browse
        /// sources as database objects, on the caller's connection.
        /// </summary>
        public frmBindVariablesForJob(List<TTempTable> aList, List<BindVariables> aBindVars, List<TDBObject> aDBObjects, TDBAccessHelper aDBHelper)
            : this()
        {
            FParentConnStr = aDBHelper.ProfileString;
            // The handle is reused for browsing later, when the browse profile equals this one.
            FParentConnHandle = aDBHelper.ConnHandle;
            CurrentConnectionProfiler = aDBHelper.ProfileString;
            FTempTableList = aList;

            InitDataTypeList();
            // This runs after InitDataTypeList, so types unknown to the server fall back to
            // varchar.
            InitBindVarTables(aBindVars);
            // For jobs, temp tables are not offered for browsing.
            InitTableList(aDBObjects, false);
            ucVars.ShowSQLTextRadioButtons = true;
            ucVars.OnSQLTextShowModeChanged += new delegate_ShowSQLTextModeChanged(ucVars_OnSQLTextShowModeChanged);
        }

        //using for Lab
        public frmBindVariablesForJob(List<BindVariables> aBindVars, List<TDBObject> aDBObjects, TDBAccessHelper aDBHelper, string aSQLText)
            : this()
        {
            // Lab mode takes the SQL text per owner from GetDisplaySQLTextFromSource instead of
            // from temp tables. Without a helper, types stay null, so type checks accept
            // everything.
            FCurrentUIType = UIType.LabUI;

            // Without a helper, FParentConnStr stays empty and no type list is loaded.
            if (aDBHelper != null)
            {
                FParentConnStr = aDBHelper.ProfileString;
                FParentConnHandle = aDBHelper.ConnHandle;
                CurrentConnectionProfiler = aDBHelper.ProfileString;
                InitDataTypeList();
            }

            // With a null or empty list, tblBindVars stays empty and ucVars' views are never
            // initialized by this constructor.
            if (aBindVars != null && aBindVars.Count > 0) {
                
                InitBindVarTables(aBindVars);
            }

            if (aDBObjects != null && aDBObjects.Count > 0) {
                // In Lab mode, temp tables are offered for browsing.
                InitTableList(aDBObjects, true);
            }
            // This is the initial text. After that, ucVars_OnFocusedRowChanged replaces it when
            // the focused owner changes.
            ucVars.SQLText = aSQLText;
        }
        /// <summary>
        /// PlanControl gets its own help topic, and every other LabMode gets the SQL rewrite topic.
        /// </summary>
        public void InitHelp(LabMode aMode)
        {
            if (aMode == LabMode.PlanControl)
            {
                THelpFile.AssignHelpTopic(hlpSetBindVar, this, HelpTopics.Set_Bind_Variables_PlanControl);
            }
            else
            {
                THelpFile.AssignHelpTopic(hlpSetBindVar, this, HelpTopics.Set_Bind_Variables_SQLRewrite);
            }
        }

        #endregion

        #region internal function
        private void InitDataTypeList()
        {
            try
            {
                // This queries the server through DBAccessHelper, so FParentConnStr must be set
                // before the call.
                types = DBAccessHelper.GetTypes();
                CustomSortTypes(ref types);
                // Name is both the shown text and the value, so colDataType stores type names.
                ucVars.InitDataTypes(types, "Name", "Name");
            }
            catch (ConnException ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This rebuilds the browse list from database objects. Every row gets the current profile,
        /// so all entries share one connection.
        /// </summary>
        private void InitTableList(List<TDBObject> aList, Boolean IsBrowserTempTable)
        {
            // The table is cleared first, so ResetBindVarInfo replaces the list instead of
            // appending to it.
            tblRelatedDB.Clear();
            for (int i = 0; i < aList.Count; i++)
            {
                DataRow dr = tblRelatedDB.NewRow();
                dr[colRelatedDBTableName] = aList[i].Name;
                dr[colConnectionProfiler] = CurrentConnectionProfiler;
                // The result fills the visible connection column. The raw profile stays in
                // colConnectionProfiler for reconnecting.
                dr[colRelatedDBConnection] = TConnectionManager.ReverseConnectionString(CurrentConnectionProfiler);
                dr[colRelatedDatabaseName] = aList[i].Database;
                dr[colRelatedDBSchema] = aList[i].Schema;
                // colID is the count of rows added so far, so ids are 0,1,2... in insertion order.
                // Skipped temp tables leave no gap.
                dr[colID] = tblRelatedDB.Rows.Count;
                // colSummary is the primary key of tblRelatedDB. Concatenating name, profile,
                // database and schema makes the same object under another connection or schema a
                // separate row. Adding an exact duplicate throws a constraint exception.
                dr[colSummary] = aList[i].Name + CurrentConnectionProfiler + aList[i].Database + aList[i].Schema;
                // Temp tables (names starting with '#') are listed only when IsBrowserTempTable is
                // set. All other objects are always added.
                if (aList[i].Name.StartsWith("#")) {
                    if (IsBrowserTempTable) {
                        tblRelatedDB.Rows.Add(dr);
                    } 
                }
                else {
                    tblRelatedDB.Rows.Add(dr);
                }
            }
            
            // The lookup is rebound first, then the columns of whichever row ucVars now selects
            // are loaded. When nothing is selected, nothing is loaded.
            InitTablesDataSource();
            GetAllColumnsOfTable(ucVars.QueryTableSelectedObject);
        }

        /// <summary>
        /// This loads the flat list used by the job and Lab constructors and by ResetBindVarInfo.
        /// </summary>
        private void InitBindVarTables(List<BindVariables> aList)
        {
            // A null list still clears the grid table, but returns before the views are rebuilt.
            tblBindVars.Clear();
            DataRow drNew = null;
            if (aList == null) {
                return; 
            }
            for (int i = 0; i < aList.Count; i++)
            {
                BindVariables bindVar = aList[i];
                // This loader keys rows on (id, owner), matching the table's primary key. The same
                // id under two owners gives two rows, while an exact duplicate pair is skipped.
                if (!tblBindVars.Rows.Contains(new object[] { bindVar.Id, bindVar.Owner }))
                {
                    drNew = tblBindVars.NewRow();
                    drNew[colBindVarID] = bindVar.Id;
                    drNew[colVarName] = bindVar.Name;
                    // Types that are empty or unknown to the server fall back to varchar. Known
                    // names are lower-cased because the type lookups elsewhere compare names
                    // against the list loaded from the server.
                    if (String.IsNullOrEmpty(bindVar.DataType) || !CheckBindVarDataTypeAvailable(bindVar.DataType))
                    {
                        drNew[colDataType] = "varchar";
                    }
                    else
                    {
                        drNew[colDataType] = bindVar.DataType.ToLower();
                    }
                    drNew[colIsNull] = bindVar.IsNull;
                    drNew[colVarValue] = bindVar.Value;

                    // Every row loaded here is marked true in colFirstModify.
                    drNew[colFirstModify] = true;
                    drNew[colOwnerName] = bindVar.Owner;
                    tblBindVars.Rows.Add(drNew);
                }
            }

            // AcceptChanges makes the loaded rows the baseline, so a later RejectChanges on cancel
            // returns to them instead of removing them.
            tblBindVars.AcceptChanges();
            ucVars.InitBindVarsViews(tblBindVars);
        }
        /// <summary>
        /// The match ignores case. A null type list accepts every name.
        /// </summary>
        private bool CheckBindVarDataTypeAvailable(string aDataTypeName)
        {
            if (types == null)
                return true;
            foreach (TDBType dbType in types)
            {
                if (string.Compare(dbType.Name, aDataTypeName, true) == 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Only the connection, database, schema and table columns are shown in the lookup. The id,
        /// key and raw profile stay hidden.
        /// </summary>
        private void InitTablesDataSource()
        {
            // The table name is both the shown text and the value member.
            ucVars.InitQueryTables(tblRelatedDB, colRelatedDBTableName.ColumnName, colRelatedDBTableName.ColumnName);
            
            foreach (LookUpColumnInfo info in ucVars.StructOfQueryTables)
            {
                switch (info.FieldName)
                {
                    case "colRelatedDBConnection":
                        info.Visible = true;
                        break;
                    case "colRelatedDatabaseName":
                        info.Visible = true;
                        break;
                    case "colRelatedDBSchema":
                        info.Visible = true;
                        break;
                    case "colRelatedDBTableName":
                        info.Visible = true;
                        break;
                    default:
                        info.Visible = false;
                        break;
                }
            }
        }
        /// <summary>
        /// This loads variables from temp tables. Unlike the flat loader, it keeps the given type
        /// without lower-casing it or checking it against the server list.
        /// </summary>
        private void InitBindVarTables(List<TTempTable> aList)
        {
            tblBindVars.Clear();
            DataRow drNew = null;
            if (aList == null) {
                return;
            }
            int indexRow = -1;
            for (int i = 0; i < aList.Count; i++)
            {
                TTempTable tableInfo = aList[i];
                if (tableInfo.BindVariablesList != null)
                {
                    for (int j = 0; j < tableInfo.BindVariablesList.Count; j++)
                    {
                        BindVariables bindVar = tableInfo.BindVariablesList[j];
                        // Rows are matched by id alone here, although the table key is (id,
                        // owner). This is why each id occurs only once in this loader.
                        indexRow = CheckBindvarExist(bindVar.Id);
                        if(indexRow == -1)
                        {
                            drNew = tblBindVars.NewRow();
                            drNew[colBindVarID] = bindVar.Id;
                            drNew[colVarName] = bindVar.Name;
                            if (string.IsNullOrEmpty(bindVar.DataType)) {
                                drNew[colDataType] = "varchar";
                            } else {
                                drNew[colDataType] = bindVar.DataType;
                            }
                            
                            drNew[colIsNull] = bindVar.IsNull;
                            drNew[colVarValue] = bindVar.Value;
                            // The owner is the temp table's name, not bindVar.Owner.
                            drNew[colOwnerName] = tableInfo.Name;
                            drNew[colFirstModify] = true;
                            tblBindVars.Rows.Add(drNew);
                        }
                        else {
                            // A variable id already present from another temp table is not added
                            // twice. Instead, its owner becomes a '|' separated list, for example
                            // "#t1|#t2". GetTemptablesByTableName splits that list again.
                            tblBindVars.Rows[indexRow][colOwnerName] = tblBindVars.Rows[indexRow][colOwnerName] + "|" + tableInfo.Name;
                        }
                    }
                }
            }

            tblBindVars.AcceptChanges();
            ucVars.InitBindVarsViews(tblBindVars);
        }
        /// <summary>
        /// This builds browse sources from the temp tables. The schema column is filled from
        /// relatedDb.User.
        /// </summary>
        private void InitTableList(List<TTempTable> aList)
        {
            tblRelatedDB.Clear();
            for (int i = 0; i < aList.Count; i++)
            {
                TTempTable tableInfo = aList[i];
                if (tableInfo.TableSourceList != null)
                {
                    for (int j = 0; j < tableInfo.TableSourceList.Count; j++)
                    {
                        TSQLRelatedDBObject relatedDb = tableInfo.TableSourceList[j];
                        // The Contains probe uses the same concatenation as colSummary, the
                        // primary key, so a source seen in several temp tables is listed once.
                        if (!tblRelatedDB.Rows.Contains(new Object[] { relatedDb.Name + CurrentConnectionProfiler + relatedDb.Database + relatedDb.User }))
                        {
                            DataRow dr = tblRelatedDB.NewRow();
                            dr[colRelatedDBTableName] = relatedDb.Name;
                            dr[colConnectionProfiler] = CurrentConnectionProfiler;
                            dr[colRelatedDBConnection] = TConnectionManager.ReverseConnectionString(CurrentConnectionProfiler);
                            dr[colRelatedDatabaseName] = relatedDb.Database;
                            dr[colRelatedDBSchema] = relatedDb.User;
                            // As in the other loader, colID is the number of rows already present,
                            // so ids run 0,1,2 in insertion order.
                            dr[colID] = tblRelatedDB.Rows.Count;
                            dr[colSummary] = relatedDb.Name + CurrentConnectionProfiler + relatedDb.Database + relatedDb.User;
                            tblRelatedDB.Rows.Add(dr);
                        }
                    }
                }
            }

            InitTablesDataSource();
            GetAllColumnsOfTable(ucVars.QueryTableSelectedObject);
        }
        /// <summary>
        /// This reads the selected tblRelatedDB row, builds FSelectedData, points the browse helper
        /// at the right connection and hands the table's column list to ucVars.
        /// </summary>
        private void GetAllColumnsOfTable(object aSelectedObj)
        {
            if (aSelectedObj == null)
                return;
            // The lookup's items are row views of tblRelatedDB, so the cast gives access to the
            // hidden columns.
            DataRowView selectedRow = (DataRowView)aSelectedObj;
            string aDatabase = string.Empty;
            string aSchema = string.Empty;
            // This also changes CurrentConnectionProfiler, which later rows added to tblRelatedDB
            // will use.
            CurrentConnectionProfiler = selectedRow.Row[colConnectionProfiler.ColumnName].ToString();
            // Appending "" turns DBNull into an empty string, which the fallback below then
            // replaces.
            aDatabase = selectedRow.Row[colRelatedDatabaseName.ColumnName] + "";
            aSchema = selectedRow.Row[colRelatedDBSchema.ColumnName] + "";
            string aTableName = selectedRow.Row[colRelatedDBTableName.ColumnName] + "";
            // Empty database or schema fall back to the parent helper's current ones.
            if (string.IsNullOrEmpty(aDatabase))
                aDatabase = DBAccessHelper.CurrentDatabase;
            if (string.IsNullOrEmpty(aSchema))
                aSchema = DBAccessHelper.CurrentSchema;
            FSelectedData = new DataCondition(aDatabase, aSchema, aTableName);
            // A new browse helper connection is made only when the profile changes. Reusing the
            // parent's connection handle keeps browsing on the caller's session when both use the
            // same profile.
            if (BrowserHelper.BrowerDBAccessHelper.ProfileString != CurrentConnectionProfiler)
            {
                BrowserHelper.BrowerDBAccessHelper = new TDBAccessHelper(CurrentConnectionProfiler);
                // The database is set only when a new helper is created. A reused helper keeps its
                // current one.
                BrowserHelper.BrowerDBAccessHelper.CurrentDatabase = aDatabase;
            }
            if (BrowserHelper.BrowerDBAccessHelper.ProfileString == FParentConnStr)
            {
                BrowserHelper.BrowerDBAccessHelper.ConnHandle = FParentConnHandle;
            }
            
            try
            {
                // Failures are shown in a message box and not thrown, so ucVars keeps whatever
                // columns it had.
                TableStruct = BrowserHelper.BrowerDBAccessHelper.GetColumnsInfoByTableName(FSelectedData);
                ucVars.InitColumns(TableStruct, "COLUMN_NAME", null, null);
                ucVars.SaveBrowseDataColumnsInfo(
                    TableStruct,
                    "COLUMN_NAME",
                    "TYPE_NAME");
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// tblRelatedDB is passed by reference so the selector can edit its rows. Only OK accepts
        /// those edits here.
        /// </summary>
        private void OpenDatabaseSelectorForm()
        {
            frmInputBindVarDBSelector frmDataSelector = new frmInputBindVarDBSelector(ref tblRelatedDB, DBAccessHelper);
            frmDataSelector.CurrentModule = this.FCurrentModule;
            frmDataSelector.Owner = this;
            frmDataSelector.IsSchemaList = true;
            frmDataSelector.ShowDialog();
            if (frmDataSelector.DialogResult == DialogResult.OK)
            {
                if (tblRelatedDB != null && tblRelatedDB.Rows.Count > 0)
                {
                    tblRelatedDB.AcceptChanges();
                }
            }
        }
        private string GetTempTableSQLScript(object aSelectedBindVarObj)
        {
            // "Current" mode shows the formatted SQL of every temp table named in the row's owner
            // list. The other mode shows the whole ViewAll text.
            if (ucVars.ShowSQLTextMode == ZenmeMex.Common.CommonUserCtrls.ucBindVars.TShowSQLTextMode.Current)
            {
                // With no focused row there is no owner, so no text.
                if (aSelectedBindVarObj == null)
                    return string.Empty;
                DataRow drBindVars = ((DataRowView)aSelectedBindVarObj).Row;
                // The owner may list several temp tables, and the SQL of each is appended.
                List<TTempTable> aTables = GetTemptablesByTableName(drBindVars[colOwnerName] + "");
                StringBuilder sbResult = new StringBuilder();
                foreach (TTempTable tableInfo in aTables)
                {
                    // AppendLine puts a line break after each table's SQL, including the last.
                    sbResult.AppendLine(tableInfo.FormartedSQL);
                }
                return sbResult.ToString();
            }
            else
            {
                return FViewAll;
            }
        }

        private TTempTable GetTemptableByTableName(string aTableName)
        {
            if (FTempTableList != null)
            {
                for (int i = 0; i < FTempTableList.Count; i++)
                {
                    if (aTableName.Equals(FTempTableList[i].Name))
                    {
                        return FTempTableList[i];
                    }
                }
            }
            return default(TTempTable);
        }

        /// <summary>
        /// Names are compared with case-sensitive Equals.
        /// </summary>
        private List<TTempTable> GetTemptablesByTableName(string aTableName)
        {
            List<TTempTable> tableInfos = new List<TTempTable>();
            if (FTempTableList != null)
            {
                // Owner text may list several tables joined by '|'. Each table is returned once,
                // and names not found are ignored.
                string[] aNames = aTableName.Split('|');
                foreach (string tName in aNames)
                {
                    for (int i = 0; i < FTempTableList.Count; i++)
                    {
                        if (tName.Equals(FTempTableList[i].Name))
                        {
                            if(!tableInfos.Contains(FTempTableList[i]))
                                tableInfos.Add(FTempTableList[i]);
                        }
                    }
                }
            }
            return tableInfos;
        }

        /// <summary>
        /// This is a linear scan over the id column only, comparing it as text. The first match
        /// wins.
        /// </summary>
        private int CheckBindvarExist(string aBindVarId)
        {
            int index = -1;
            foreach (DataRow dr in tblBindVars.Rows)
            {
                index++;
                // The returned index counts all rows in tblBindVars.Rows, so it is valid for
                // indexing Rows directly.
                if (aBindVarId.Equals(dr[colBindVarID] + ""))
                    return index;
            }
            return -1;
        }

        /// <summary>
        /// This maps a type to its base type for validation. For example, if "mytype" has the same
        /// BaseTypeID as varchar, and varchar's BaseTypeID equals its own TypeID, the result is
        /// "varchar".
        /// </summary>
        private string GetBaseType(string aTypeName)
        {
            if (types != null && types.Count > 0)
            {
                // aTypeName must be in types, or the index is -1 and the lookup throws. The result
                // is the first type that shares the base type id and is its own base. When nothing
                // matches, the name is returned unchanged.
                TDBType type = types[types.IndexOf(new TDBType(aTypeName, "", ""))];
                foreach (TDBType newType in types)
                {
                    if (type.BaseTypeID.Equals(newType.BaseTypeID) && newType.BaseTypeID == newType.TypeID)
                    {
                        return newType.Name;
                    }
                }
            }
            return aTypeName;
        }

        /// <summary>
        /// This forwards to the static TDBAccessHelper.BracketString.
        /// </summary>
        private string BracketString(string orgString)
        {
            return TDBAccessHelper.BracketString(orgString);
        }

        /// <summary>
        /// ucVars asks this before accepting a typed-in data type. The name must be in the server
        /// list.
        /// </summary>
        private bool ucVars_OnCheckBindVarTypeIsValid(string aTypeName)
        {
            if (types != null && types.Count > 0)
            {
                // TDBType lookup relies on TDBType equality, which the callers treat as matching
                // by Name; the two empty strings only fill the constructor.
                int realIndex = types.IndexOf(new TDBType(aTypeName, "", ""));
                if (realIndex < 0)
                    return false;
                else
                    return true;
            }
            // With no type list loaded, for example a Lab dialog opened without a helper, every
            // type is accepted.
            return true;
        }

        /// <summary>
        /// With IsRefreshData true this starts a new result. With false it appends the next page.
        /// FSelectedData must already be set by ucVars_OnBrowseData.
        /// </summary>
        private void BrowseData(Boolean IsRefreshData)
        {
            string aDatabase = string.Empty;
            string aSchema = string.Empty;
            
            DataRow drRelatedTable = null;
            drRelatedTable = ((DataRowView)ucVars.QueryTableSelectedObject).Row;
            
            try
            {
                //Refresh the data view.
                if (IsRefreshData)
                {
                    // The wait cursor is set only on refresh, but it is reset at the end of every
                    // call.
                    this.Cursor = Cursors.WaitCursor;
                    tblBrowseDataOutput.Columns.Clear();
                    tblBrowseDataOutput.Rows.Clear();
                    ucVars.ClearBrowseDataResult();
                    // A new page buffer is created, so no columns from the previous query are
                    // carried over.
                    BrowserDataOutput = new DataTable();
                    this.PreviousTopRowIndex = 0;
                    // The open reader of the previous query is closed before a refresh, so a new
                    // query never reads from a stale cursor.
                    this.BrowserHelper.ColseDataReader();
                    CustomCols.Clear();
                }
                // Each call advances the row window: the new start is one past the previous end
                // and the end is start + 100. With a fresh DataCondition (end index 0), the first
                // page is rows 1..101, the next 102..202. RowCount follows the end index.
                FSelectedData.StartRowIndex = FSelectedData.EndRowIndex + 1;
                FSelectedData.EndRowIndex = FSelectedData.StartRowIndex + 100;
                // For example, from Start 102 and End 202, the next call gives Start 203, End 303
                // and RowCount 303.
                FSelectedData.RowCount = FSelectedData.EndRowIndex;
                // BrowserDataOutput holds only the page just fetched. Rows are copied into
                // tblBrowseDataOutput below, which accumulates every page.
                BrowserDataOutput.Clear();
                BrowserHelper.GetTableData(FSelectedData, BrowserDataOutput, CustomCols, true);
            }
            catch (Exception ex)
            {
                ShowMessage.Error(ex.Message.ToString(), "Error occurs during browsing data from database.", MessageBoxButtons.OK);
            }
            // If GetTableData threw, the copy loop below still runs on whatever table is here. The
            // empty-table fallback keeps that loop from failing.
            if (BrowserDataOutput == null)
            {
                BrowserDataOutput = new DataTable();
            }
            if (IsRefreshData)
            {

                // On refresh the grid table takes the schema of the new result. On later pages
                // rows are only appended, so the columns must not change between pages.
                tblBrowseDataOutput = BrowserDataOutput.Clone();
            }
            for (int i = 0; i < BrowserDataOutput.Rows.Count; i++)
            {
                // ItemArray copies values by position, so each page must have the same columns in
                // the same order.
                tblBrowseDataOutput.Rows.Add(BrowserDataOutput.Rows[i].ItemArray);
            }
            try
            {
                if (IsRefreshData)
                {
                    // The grid is rebound only on refresh. Later pages land in the already bound
                    // table.
                    ucVars.InitBrowseDataView(tblBrowseDataOutput);
                }
            }
            catch (Exception ex)
            {
                ShowMessage.Warning(ex.Message, MessageBoxButtons.OK);
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Builds an ORDER BY style list such as "a asc, b desc". Columns without a sort order get
        /// " asc".
        /// </summary>
        string CommaSeparatedListOfColumnNames(GridColumnReadOnlyCollection aColumns)
        {
            StringBuilder sbResult = new StringBuilder();
            Boolean bIsFirstColumn = true;
            foreach (GridColumn column in aColumns)
            {
                if (!bIsFirstColumn)
                {
                    sbResult.Append(", ");
                }
                sbResult.Append(column.FieldName);
                if (column.SortOrder == ColumnSortOrder.Descending)
                {
                    sbResult.Append(" desc");
                }
                else
                {
                    sbResult.Append(" asc");
                }
                bIsFirstColumn = false;
            }
            commaSeparatedListOfColumnNamesValue = sbResult.ToString();

            return commaSeparatedListOfColumnNamesValue;
        }
        /// <summary>
        /// Captions are set by column position, and positions with no grid column are skipped.
        /// </summary>
        void RenameColumnCaption(GridView aView)
        {
            for (int i = 0; i < CustomCols.Count; i++)
            {
                int colIdx = CustomCols[i].ColumnIndex;
                if (aView.Columns[colIdx] != null)
                {
                    aView.Columns[colIdx].Caption = CustomCols[i].DispalyName;
                    aView.InvalidateColumnHeader(aView.Columns[colIdx]);
                }
            }
        }

        /// <summary>
        /// Only OK is affected, and Cancel stays usable in read-only mode.
        /// </summary>
        private void EnableButtons(Boolean aEnable)
        {
            btnOk.Enabled = aEnable;
        }
        #endregion

        #region Event
        /// <summary>
        /// The saved layout is applied before the form is shown.
        /// </summary>
        private void frmBindVariablesForJob_Load(object sender, EventArgs e)
        {
            LoadLayout();
            hlpSetBindVar.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
        }

        /// <summary>
        /// The open browse reader is closed before the layout is saved.
        /// </summary>
        private void frmBindVariablesForJob_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (FDataBrowserHelper != null)
            {
                FDataBrowserHelper.ColseDataReader();
            }
            // Closing by the user (title bar or Cancel) discards edits. OK has already accepted
            // them, so nothing is lost.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                tblBindVars.RejectChanges();
            }

            SaveLayout();
        }

        /// <summary>
        /// Validation runs in ucVars, and AllDataValid tells whether every row passed.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // The dialog is closed with OK only when every value passes validation. Otherwise
                // it stays open.
                ucVars.ValidateAllData();
                if (ucVars.AllDataValid)
                {
                    tblBindVars.AcceptChanges();
                    // Setting DialogResult on a modal form closes it.
                    DialogResult = DialogResult.OK;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Edits are discarded here, and the designer's Cancel DialogResult then closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            tblBindVars.RejectChanges();
        }

        /// <summary>
        /// Calling the focus handler with a null old row makes the SQL text of the first row appear
        /// at once, even in Lab mode.
        /// </summary>
        private void frmBindVariablesForJob_Shown(object sender, EventArgs e)
        {
            ucVars.FocusOnBindVarGridFirstValueEditor();
            ucVars_OnFocusedRowChanged(null, ucVars.SelectedBindVarObj);
        }

        /// <summary>
        /// This keeps OK disabled while read-only, even when other code enables it.
        /// </summary>
        private void btnOk_EnabledChanged(object sender, EventArgs e)
        {
            if (btnOk.Enabled && UIReadOnly)
            {
                btnOk.Enabled = false;
            }
        }

        private void ucVars_OnShowDatabaseSelectorForm(object sender, ButtonPressedEventArgs e)
        {
            OpenDatabaseSelectorForm();
        }

        /// <summary>
        /// This starts a new browse. The new DataCondition has no row window yet, so
        /// BrowseData(true) fetches the first page.
        /// </summary>
        private void ucVars_OnBrowseData(string aSelectSQL)
        {
            DataRow aRow = ((DataRowView)ucVars.QueryTableSelectedObject).Row;
            CurrentConnectionProfiler = aRow[colConnectionProfiler.ColumnName].ToString();
            string aDatabase = aRow[colRelatedDatabaseName.ColumnName] + "";
            string aSchema = aRow[colRelatedDBSchema.ColumnName] + "";
            string aTableName = aRow[colRelatedDBTableName.ColumnName] + "";
            // Empty database or schema fall back to the helper's current ones, as in
            // GetAllColumnsOfTable.
            if (string.IsNullOrEmpty(aDatabase))
                aDatabase = DBAccessHelper.CurrentDatabase;
            if (string.IsNullOrEmpty(aSchema))
                aSchema = DBAccessHelper.CurrentSchema;
            FSelectedData = new DataCondition(aDatabase, aSchema, aTableName);
            // aSelectSQL is a format string whose {0} receives the bracketed schema.table.
            FSelectedData.SQLScript = string.Format(aSelectSQL, ucVars.BracketString(aSchema) + "." + ucVars.BracketString(aTableName));
            FSelectedData.Step = BrowseDataOffset;
            BrowseData(true);
        }
        /// <summary>
        /// For example, from previous top row 0, scrolling to 40 fetches a page and stores 40. A
        /// later 30 fetches nothing.
        /// </summary>
        private void ucVars_OnViewScrollBarRoll(int aTopRowIndex)
        {
            // More rows are fetched only when the grid scrolls down or stays level, and not once
            // FSelectedData reports the last record. Scrolling up never triggers a fetch.
            if (this.PreviousTopRowIndex <= aTopRowIndex)
            {
                if (!FSelectedData.LastRecord)
                {
                    BrowseData(false);
                    this.PreviousTopRowIndex = aTopRowIndex;
                }
            }
        }
        /// <summary>
        /// The reader of the old table is closed before the new table's columns are loaded.
        /// </summary>
        private void ucVars_OnBrowseTableChanged(object aSelectedObject)
        {
            BrowserHelper.ColseDataReader();
            this.GetAllColumnsOfTable(aSelectedObject);
        }
        /// <summary>
        /// The value is checked against the base type, so alias types validate like their base.
        /// aValue is passed by reference, so ValidationDataType may return it converted.
        /// </summary>
        private Boolean ucVars_OnValidateTypeAndValueIsMatch(ref object aValue, string aType)
        {
            string typeName = GetBaseType(aType);
            bool isValidData = DBAccessHelper.ValidationDataType(typeName, ref aValue);
            // For bit, the validated boolean is stored as 1 or 0. This assumes ValidationDataType
            // has turned aValue into a bool for that type.
            if (isValidData && typeName == "bit")
            {
                if ((bool)aValue)
                {
                    aValue = (int)1;
                }
                else
                {
                    aValue = (int)0;
                }
            }
            return isValidData;
        }
        /// <summary>
        /// When ucVars rebinds the browse grid, the captions from CustomCols are applied again.
        /// </summary>
        private void ucVars_OnDataSourceChanged(GridView aView)
        {
            RenameColumnCaption(aView);
        }

        /// <summary>
        /// Lab mode fetches text per owner through the delegate. Other modes rebuild it from temp
        /// tables on every focus change.
        /// </summary>
        private void ucVars_OnFocusedRowChanged(object aOldObject, object aNewObje)
        {
            if (FCurrentUIType == UIType.LabUI) {
                // With no focused row there is no owner to show the SQL of.
                if (GetDisplaySQLTextFromSource != null && aNewObje != null) {
                    DataRow eRow = ((DataRowView)aNewObje).Row;
                    string strEowner = eRow[colOwnerName] + "";
                    if (aOldObject != null) {
                        DataRow sRow = ((DataRowView)aOldObject).Row;
                        // In Lab mode the SQL text is reloaded only when the owner changes, so
                        // moving within one owner's variables does not refetch it.
                        if (strEowner.Equals(sRow[colOwnerName] + "")) {
                            return;
                        }
                    }
                    // With GetDisplaySQLTextFromSource unset, Lab mode keeps the text it has.
                    ucVars.SQLText = GetDisplaySQLTextFromSource(eRow[colOwnerName] + "");
                }
            }
            else {
                ucVars.SQLText = GetTempTableSQLScript(aNewObje);
            }
        }

        /// <summary>
        /// The returned text goes back to ucVars for the newly chosen mode.
        /// </summary>
        private string ucVars_OnSQLTextShowModeChanged(object aSelectedBindVarObj, ucBindVars.TShowSQLTextMode aShowMode)
        {
            return GetTempTableSQLScript(aSelectedBindVarObj);
        }

        /// <summary>
        /// The Lab host supplies this to turn an owner id into the SQL text to show.
        /// </summary>
        public delegate string delegate_GetDisplaySQLTextFromSource(string aOwnerID);
        public delegate_GetDisplaySQLTextFromSource GetDisplaySQLTextFromSource;
        #endregion

        #region Layout 
        /// <summary>
        /// None turns layout prefixes off. Any other module sets ucVars.LayoutFilePix.
        /// </summary>
        private TSqlsvrCommon.Layouts FCurrentModule = TSqlsvrCommon.Layouts.None;
        /// <summary>
        /// Current working module. When module is not None, will enable layout feature.
        /// </summary>
        [DefaultValue(typeof(TSqlsvrCommon.Layouts), "None")]
        [Description("Save layout by the module name, except the module name is None.")]
        [Category("Layout")]
        [Browsable(true)]
        public TSqlsvrCommon.Layouts CurrentModule
        {
            get { return FCurrentModule; }
            set
            {
                FCurrentModule = value;
                // The layout file prefix is set only at run time and for a real module. With None,
                // ucVars keeps its own prefix.
                if (!this.DesignMode && (FCurrentModule != TSqlsvrCommon.Layouts.None))
                {
                    // For example, a module named X gives the prefix "XFirst".
                    ucVars.LayoutFilePix = FCurrentModule.ToString() + TSqlsvrCommon.TLayoutsSubName.First.ToString();
                }
            }
        }

        /// <summary>
        /// This builds the same prefix as CurrentModule and asks ucBindVars to reset that layout.
        /// It always returns true.
        /// </summary>
        public static Boolean ResetDefaultLayout(TSqlsvrCommon.Layouts aModule)
        {
            ucBindVars.ResetDefaultLayout(aModule.ToString() + TSqlsvrCommon.TLayoutsSubName.First);
            return true;
        }

        /// <summary>
        /// This reads the default layouts from the rsLayouts resources and lets ucVars apply them.
        /// </summary>
        public void LoadLayout()
        {
            // The resources are looked up in the calling assembly, so this must be called from
            // code in the assembly that holds rsLayouts.
            ResourceManager resManager = new ResourceManager("ZenmeMex.SQLSvr.Main.rsLayouts", Assembly.GetCallingAssembly());
            ucVars.LoadLayout(resManager);

        }
        /// <summary>
        /// ucVars writes its own layout, using the prefix set through CurrentModule.
        /// </summary>
        public void SaveLayout()
        {
            ucVars.SaveLayout();
        }
        #endregion
        #region For calling from Tools/Set Bind Variables.
        /// <summary>
        /// This reuses an open dialog for a new statement. The type list is not reloaded. A null or
        /// empty variable list keeps the previous variables, and an empty object list keeps the
        /// previous tables.
        /// </summary>
        public void ResetBindVarInfo(List<BindVariables> aBindVars, List<TDBObject> aDBObjects, string aSQLText, TDBAccessHelper aDBHelper)
        {
            if (aDBHelper != null)
            {
                FParentConnStr = aDBHelper.ProfileString;
                FParentConnHandle = aDBHelper.ConnHandle;
                CurrentConnectionProfiler = aDBHelper.ProfileString;
            }

            if (aBindVars != null && aBindVars.Count > 0) {

                InitBindVarTables(aBindVars);
            }
            // Browse results of the previous statement are cleared before the new table list is
            // loaded.
            ucVars.ClearAllBrowseContent();
            if (aDBObjects != null && aDBObjects.Count > 0) {
                InitTableList(aDBObjects, true);
            }
            // Null keeps the previous SQL text, while an empty string clears it.
            if (aSQLText != null)
            {
                ucVars.SQLText = aSQLText;
            }
        }
        /// <summary>
        /// This does what FormClosing does for the reader and the layout, but it does not reject
        /// any edits.
        /// </summary>
        public void ManualClose()
        {
            if (FDataBrowserHelper != null)
            {
                FDataBrowserHelper.ColseDataReader();
            }
            SaveLayout();
        }
        #endregion

        #region Interface to be used in ScriptSqlTune
        /// <summary>
        /// This hides OK and Cancel for hosts that embed the dialog. Such hosts call
        /// ValidateAllData instead.
        /// </summary>
        public void HideButtons()
        {
            panButtons.Visible = false;
        }

        /// <summary>
        /// The new keyword hides the base form's ValidateAllData, so only calls through this type
        /// reach this method.
        /// </summary>
        public new Boolean ValidateAllData()
        {
            Boolean result = false;
            // This is the same check as OK, for hosts that hide the buttons. It accepts the edits
            // on success.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                ucVars.ValidateAllData();
                if (ucVars.AllDataValid)
                {
                    result = true;
                    tblBindVars.AcceptChanges();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            return result;
        }
        /// <summary>
        /// Only LabUI changes behaviour. Any other value takes SQL text from the temp tables.
        /// </summary>
        private enum UIType
        {
            None = 0,
            JobMidUI,
            LabUI
        }
        #endregion

        #region Designer
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PanelControl panButtons;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.PanelControl panMainUI;
        /// <summary>
        /// This holds tblBindVars, tblBrowseDataOutput and tblRelatedDB, which the loaders fill.
        /// </summary>
        private System.Data.DataSet dsInputBindVariables;
        private System.Data.DataColumn colVarName;
        private System.Data.DataColumn colDataType;
        private System.Data.DataColumn colIsNull;
        private System.Data.DataColumn colVarValue;
        private System.Data.DataTable tblBindVars;
        private System.Data.DataTable tblBrowseDataOutput;
        private System.Data.DataColumn colPreviousVarValue;
        private System.Data.DataColumn colBindVarID;
        private System.Data.DataTable tblRelatedDB;
        private System.Data.DataColumn colRelatedDBTableName;
        private System.Data.DataColumn colRelatedDBConnection;
        private System.Data.DataColumn colRelatedDatabaseName;
        private System.Data.DataColumn colOwnerName;
        private System.Data.DataColumn colRelatedDBSchema;
        private System.Data.DataColumn colID;
        private System.Data.DataColumn colSummary;
        private System.Data.DataColumn colFirstModify;
        private System.Data.DataColumn colConnectionProfiler;
        private System.Windows.Forms.HelpProvider hlpSetBindVar;
        private ZenmeMex.Common.CommonUserCtrls.ucBindVars ucVars;
        private ZenmeMex.Common.DevExpressGridView gridView1;

        /// <summary>
        /// The designer container is disposed with the form.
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
        /// tblBindVars compares case-sensitively and is keyed on (colBindVarID, colOwnerName).
        /// tblRelatedDB is keyed on colSummary. Rows.Contains in the loaders depends on these keys.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridControl grdInputBindVariable;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBindVariablesForJob));
            this.gridView1 = new ZenmeMex.Common.DevExpressGridView();
            this.dsInputBindVariables = new System.Data.DataSet();
            this.tblBindVars = new System.Data.DataTable();
            this.colVarName = new System.Data.DataColumn();
            this.colDataType = new System.Data.DataColumn();
            this.colIsNull = new System.Data.DataColumn();
            this.colVarValue = new System.Data.DataColumn();
            this.colPreviousVarValue = new System.Data.DataColumn();
            this.colBindVarID = new System.Data.DataColumn();
            this.colOwnerName = new System.Data.DataColumn();
            this.colFirstModify = new System.Data.DataColumn();
            this.tblBrowseDataOutput = new System.Data.DataTable();
            this.tblRelatedDB = new System.Data.DataTable();
            this.colRelatedDBTableName = new System.Data.DataColumn();
            this.colRelatedDBConnection = new System.Data.DataColumn();
            this.colRelatedDatabaseName = new System.Data.DataColumn();
            this.colRelatedDBSchema = new System.Data.DataColumn();
            this.colID = new System.Data.DataColumn();
            this.colSummary = new System.Data.DataColumn();
            this.colConnectionProfiler = new System.Data.DataColumn();
            this.panButtons = new DevExpress.XtraEditors.PanelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panMainUI = new DevExpress.XtraEditors.PanelControl();
            this.ucVars = new ZenmeMex.Common.CommonUserCtrls.ucBindVars();
            this.hlpSetBindVar = new System.Windows.Forms.HelpProvider();
            grdInputBindVariable = new DevExpress.XtraGrid.GridControl();
            ((System.ComponentModel.ISupportInitialize)(grdInputBindVariable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsInputBindVariables)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBindVars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBrowseDataOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRelatedDB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panButtons)).BeginInit();
            this.panButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panMainUI)).BeginInit();
            this.panMainUI.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdInputBindVariable
            // 
            grdInputBindVariable.Location = new System.Drawing.Point(0, 0);
            grdInputBindVariable.MainView = this.gridView1;
            grdInputBindVariable.Name = "grdInputBindVariable";
            grdInputBindVariable.Size = new System.Drawing.Size(400, 200);
            grdInputBindVariable.TabIndex = 0;
            grdInputBindVariable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = grdInputBindVariable;
            this.gridView1.Name = "gridView1";
            // 
            // dsInputBindVariables
            // 
            this.dsInputBindVariables.DataSetName = "InputBindVar";
            this.dsInputBindVariables.Tables.AddRange(new System.Data.DataTable[] {
            this.tblBindVars,
            this.tblBrowseDataOutput,
            this.tblRelatedDB});
            // 
            // tblBindVars
            // 
            this.tblBindVars.CaseSensitive = true;
            this.tblBindVars.Columns.AddRange(new System.Data.DataColumn[] {
            this.colVarName,
            this.colDataType,
            this.colIsNull,
            this.colVarValue,
            this.colPreviousVarValue,
            this.colBindVarID,
            this.colOwnerName,
            this.colFirstModify});
            this.tblBindVars.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "colBindVarID",
                        "colOwnerName"}, true)});
            this.tblBindVars.PrimaryKey = new System.Data.DataColumn[] {
            this.colBindVarID,
            this.colOwnerName};
            this.tblBindVars.TableName = "tblBindVars";
            // 
            // colVarName
            // 
            this.colVarName.Caption = "Varviable Name";
            this.colVarName.ColumnName = "colVarName";
            // 
            // colDataType
            // 
            this.colDataType.Caption = "Data Type";
            this.colDataType.ColumnName = "colDataType";
            // 
            // colIsNull
            // 
            this.colIsNull.Caption = "Null";
            this.colIsNull.ColumnName = "colIsNull";
            this.colIsNull.DataType = typeof(bool);
            this.colIsNull.DefaultValue = false;
            // 
            // colVarValue
            // 
            this.colVarValue.Caption = "Value";
            this.colVarValue.ColumnName = "colVarValue";
            this.colVarValue.DataType = typeof(object);
            // 
            // colPreviousVarValue
            // 
            this.colPreviousVarValue.Caption = "colPreviousVarValue";
            this.colPreviousVarValue.ColumnName = "colPreviousVarValue";
            // 
            // colBindVarID
            // 
            this.colBindVarID.AllowDBNull = false;
            this.colBindVarID.ColumnName = "colBindVarID";
            // 
            // colOwnerName
            // 
            this.colOwnerName.AllowDBNull = false;
            this.colOwnerName.Caption = "Owner";
            this.colOwnerName.ColumnName = "colOwnerName";
            // 
            // colFirstModify
            // 
            this.colFirstModify.Caption = "First Modify";
            this.colFirstModify.ColumnName = "colFirstModify";
            this.colFirstModify.DataType = typeof(bool);
            // 
            // tblBrowseDataOutput
            // 
            this.tblBrowseDataOutput.TableName = "tblBrowseDataOutput";
            // 
            // tblRelatedDB
            // 
            this.tblRelatedDB.Columns.AddRange(new System.Data.DataColumn[] {
            this.colRelatedDBTableName,
            this.colRelatedDBConnection,
            this.colRelatedDatabaseName,
            this.colRelatedDBSchema,
            this.colID,
            this.colSummary,
            this.colConnectionProfiler});
            this.tblRelatedDB.Constraints.AddRange(new System.Data.Constraint[] {
            new System.Data.UniqueConstraint("Constraint1", new string[] {
                        "colSummary"}, true)});
            this.tblRelatedDB.PrimaryKey = new System.Data.DataColumn[] {
            this.colSummary};
            this.tblRelatedDB.TableName = "tblRelatedDB";
            // 
            // colRelatedDBTableName
            // 
            this.colRelatedDBTableName.AllowDBNull = false;
            this.colRelatedDBTableName.Caption = "Database Table";
            this.colRelatedDBTableName.ColumnName = "colRelatedDBTableName";
            // 
            // colRelatedDBConnection
            // 
            this.colRelatedDBConnection.AllowDBNull = false;
            this.colRelatedDBConnection.Caption = "Execution Connection";
            this.colRelatedDBConnection.ColumnName = "colRelatedDBConnection";
            // 
            // colRelatedDatabaseName
            // 
            this.colRelatedDatabaseName.Caption = "Execution Database";
            this.colRelatedDatabaseName.ColumnName = "colRelatedDatabaseName";
            // 
            // colRelatedDBSchema
            // 
            this.colRelatedDBSchema.Caption = "Execution Schema";
            this.colRelatedDBSchema.ColumnName = "colRelatedDBSchema";
            // 
            // colID
            // 
            this.colID.ColumnName = "colID";
            this.colID.DataType = typeof(int);
            // 
            // colSummary
            // 
            this.colSummary.AllowDBNull = false;
            this.colSummary.Caption = "summary";
            this.colSummary.ColumnName = "colSummary";
            // 
            // colConnectionProfiler
            // 
            this.colConnectionProfiler.Caption = "Connection Profiler";
            this.colConnectionProfiler.ColumnName = "colConnectionProfiler";
            // 
            // panButtons
            // 
            this.panButtons.Controls.Add(this.btnOk);
            this.panButtons.Controls.Add(this.btnCancel);
            this.panButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panButtons.Location = new System.Drawing.Point(0, 491);
            this.panButtons.Name = "panButtons";
            this.panButtons.Size = new System.Drawing.Size(721, 37);
            this.panButtons.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Appearance.Options.UseFont = true;
            this.btnOk.Location = new System.Drawing.Point(553, 9);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnOk.EnabledChanged += new System.EventHandler(this.btnOk_EnabledChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(634, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panMainUI
            // 
            this.panMainUI.Controls.Add(this.ucVars);
            this.panMainUI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panMainUI.Location = new System.Drawing.Point(0, 0);
            this.panMainUI.Name = "panMainUI";
            this.panMainUI.Size = new System.Drawing.Size(721, 491);
            this.panMainUI.TabIndex = 2;
            // 
            // ucVars
            // 
            this.ucVars.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucVars.IsGroupByOwner = false;
            this.ucVars.Location = new System.Drawing.Point(2, 2);
            this.ucVars.Name = "ucVars";
            this.ucVars.ShowPopulateSameValueCheckBox = false;
            this.ucVars.ShowSelectedVarsInfo = false;
            this.ucVars.ShowSQLTextRadioButtons = false;
            this.ucVars.Size = new System.Drawing.Size(717, 487);
            this.ucVars.TabIndex = 0;
            // 
            // frmBindVariablesForJob
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(721, 528);
            this.Controls.Add(this.panMainUI);
            this.Controls.Add(this.panButtons);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBindVariablesForJob";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Set Bind Variables";
            this.Load += new System.EventHandler(this.frmBindVariablesForJob_Load);
            this.Shown += new System.EventHandler(this.frmBindVariablesForJob_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmBindVariablesForJob_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(grdInputBindVariable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsInputBindVariables)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBindVars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblBrowseDataOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblRelatedDB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panButtons)).EndInit();
            this.panButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panMainUI)).EndInit();
            this.panMainUI.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
