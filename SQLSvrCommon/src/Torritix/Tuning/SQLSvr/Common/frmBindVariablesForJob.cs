/*
 * Runs a modal dialog for entering bind-variable values. Variables are loaded into the tblBindVars
 * DataTable, edited through the ucVars user control, and read back through TempTableList or
 * BindVars after OK. Each public constructor chains to the private one, which wires column names
 * and ucVars events; it then fills the data-type list, the variable rows and the tblRelatedDB list
 * of tables a user can browse for sample values. Selecting a table loads its column structure, and
 * a browse request builds a SELECT from ucVars' format string and pages rows in blocks of
 * BrowseDataOffset as the grid scrolls down. AcceptChanges after loading and on OK, paired with
 * RejectChanges on Cancel or user close, makes cancelled edits revert to the loaded values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Data.OleDb;
using System.Xml.Serialization;
using System.Resources;
using System.Reflection;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Data;
using DevExpress.XtraRichEdit;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common;
using ZenmeMex.Common.CommonUserCtrls;
using ZenmeMex.MessageBox;

namespace ZenmeMex.SQLSvr.Common
{
    public class frmBindVariablesForJob : BaseXtraForm
    {
        #region Nested Type
        /// <summary>
        /// Chooses how the SQL text pane follows the focused variable: LabUI asks the
        /// GetDisplaySQLTextFromSource callback, and any other value builds the text from the temp
        /// tables. Only the LabUI constructor sets it; the others leave the default None.
        /// </summary>
        private enum UIType
        {
            None,

            JobMidUI,

            LabUI
        }
        #endregion

        #region constants
        private const string NOTAVAILABLE = "[Null]"; //COMMON_DATABASE_OBJECT_INFO_NOT_AVAILABLE 

        private const char splitChart = ',';

        private const string FileDefaultXML = "frmBindVariablesForJob.xml";
        #endregion

        #region Consts
        /// <summary>
        /// Number of rows added to the end index per browse page; also passed to the DataCondition
        /// as its step.
        /// </summary>
        private const int BrowseDataOffset = 100;
        #endregion

        #region Delegate
        private delegate void delegate_GeneralProc();

        /// <summary>
        /// Callback that returns the SQL to display for an owner string taken from a variable row;
        /// it is consulted only in LabUI mode.
        /// </summary>
        public delegate string delegate_GetDisplaySQLTextFromSource(string aOwnerID);
        #endregion

        #region Private Members
        /// <summary>
        /// Top visible row of the browse grid at the last page load. It is -1 initially and 0 after
        /// a refresh, so the first scroll event counts as moving down.
        /// </summary>
        private int PreviousTopRowIndex = -1;

        /// <summary>
        /// Connection handle of the caller's helper, or -1 when a constructor received only a
        /// profile string; it is copied to the browse helper when that helper's profile equals
        /// FParentConnStr.
        /// </summary>
        private int FParentConnHandle;

        private string FParentConnStr;

        private string FViewAll;

        /// <summary>
        /// Profile of the table currently selected for browsing; overwritten from the selected
        /// tblRelatedDB row each time columns are loaded or data is browsed.
        /// </summary>
        private string CurrentConnectionProfiler = "";

        private UIType FCurrentUIType;

        private DataBrowserHelper FDataBrowserHelper;           //Database Browser Helper. 

        private TDBAccessHelper FDBAccessHelper;

        private DataTable TableStruct;

        private DataTable BrowserDataOutput = new DataTable();

        /// <summary>
        /// Server, database, schema, table and paging window of the browse target. It is replaced
        /// on each table selection and browse request, and BrowseData advances it in place.
        /// </summary>
        private DataCondition FSelectedData;

        /// <summary>
        /// Temp tables passed by the caller; TempTableList writes edited variables back into these
        /// same objects.
        /// </summary>
        private List<TTempTable> FTempTableList;

        /// <summary>
        /// Data types from the connection, reordered by CustomSortTypes. It stays null when the
        /// LabUI constructor gets no helper, and then type checks accept any name.
        /// </summary>
        private List<TDBType> types;               //type collection            

        /// <summary>
        /// Type names removed from the list before display; the array is empty, so nothing is
        /// removed.
        /// </summary>
        private string[] FUnEdit = new string[] { };

        /// <summary>
        /// Type names moved to the head of the type list in exactly this order, so they are offered
        /// first.
        /// </summary>
        private string[] FNonmalType = new string[] { "int", "varchar", "nvarchar", "datetime" };

        private string commaSeparatedListOfColumnNamesValue;
        #endregion

        #region public members
        /// <summary>
        /// Display captions for browse columns, keyed by grid column index. The browse helper fills
        /// it, RenameColumnCaption applies it, and every refresh clears it.
        /// </summary>
        public List<CustomColumn> CustomCols = new List<CustomColumn>();

        public delegate_GetDisplaySQLTextFromSource GetDisplaySQLTextFromSource;
        #endregion

        #region  Properties

        /// <summary>
        /// Created on first use around DBAccessHelper; GetAllColumnsOfTable may later swap its
        /// inner BrowerDBAccessHelper for another connection profile.
        /// </summary>
        private DataBrowserHelper BrowserHelper
        {
            get
            {
                if (FDataBrowserHelper == null)
                {
                    FDataBrowserHelper = new DataBrowserHelper(DBAccessHelper);

                }
                return FDataBrowserHelper;
            }
        }

        /// <summary>
        /// Created once with an empty profile. Each access then re-applies FParentConnStr when it
        /// is not null, so a later ResetBindVarInfo call takes effect on the next use.
        /// </summary>
        private TDBAccessHelper DBAccessHelper
        {
            get
            {
                if (FDBAccessHelper == null)
                {
                    FDBAccessHelper = new TDBAccessHelper("");
                }

                if (FParentConnStr != null)
                {
                    FDBAccessHelper.ProfileString = FParentConnStr;
                }

                return FDBAccessHelper;
            }
        }

        /// <summary>
        /// To save RichERView_SQL's content,if needed.
        /// </summary> 
        public string ViewAll
        {
            get { return FViewAll; }
            set { FViewAll = value; }
        }

        /// <summary>
        /// Write-only; sets the title of ucVars' SQL text tool window.
        /// </summary>
        public string SQLTextLable
        {
            set { ucVars.TitleforSQLTextToolWindow = value; }
        }

        /// <summary>
        /// Reading this property rebuilds every non-null BindVariablesList from the current grid
        /// rows and returns the same list instance the caller supplied. When tblBindVars has no
        /// rows, the lists are returned untouched rather than emptied.
        /// </summary>
        public List<TTempTable> TempTableList
        {
            get
            {
                if (tblBindVars != null && tblBindVars.Rows.Count > 0)
                {
                    foreach (TTempTable T in FTempTableList)
                    {
                        if (T.BindVariablesList != null)
                        {
                            if (T.BindVariablesList != null)
                            {
                                // Clearing first means rows removed or changed in the grid do not
                                // linger from an earlier read.
                                T.BindVariablesList.Clear();
                            }
                            foreach (DataRow R in tblBindVars.Rows)
                            {
                                BindVariables Bind = new BindVariables();
                                Bind.Id = R[colBindVarID].ToString();
                                Bind.Name = R[colVarName].ToString();
                                Bind.DataType = R[colDataType].ToString();
                                Bind.Value = R[colVarValue];
                                Bind.IsNull = Convert.ToBoolean(R[colIsNull]);
                                Bind.Owner = R[colOwnerName].ToString();
                                // The owner is matched against each name in a joined owner
                                // string such as "T1|T2", so only an exact table name matches.
                                if (Array.IndexOf(Bind.Owner.Split('|'), T.Name) >= 0)
                                    T.BindVariablesList.Add(Bind);
                            }
                        }
                    }
                }
                return FTempTableList;
            }
        }

        /// <summary>
        /// Returns a snapshot of all rows as new BindVariables objects, with owner strings kept
        /// joined. It returns null rather than an empty list when there are no rows.
        /// </summary>
        public List<BindVariables> BindVars
        {
            get
            {
                List<BindVariables> aList = null;

                if ((tblBindVars != null) && (tblBindVars.Rows.Count > 0))
                {
                    aList = new List<BindVariables>();

                    foreach (DataRow R in tblBindVars.Rows)
                    {
                        BindVariables Bind = new BindVariables();

                        Bind.Id = R[colBindVarID].ToString();
                        Bind.Name = R[colVarName].ToString();
                        Bind.DataType = R[colDataType].ToString();
                        Bind.IsNull = Convert.ToBoolean(R[colIsNull]);
                        Bind.Value = R[colVarValue];
                        Bind.Owner = R[colOwnerName].ToString();

                        aList.Add(Bind);
                    }
                }

                return aList;
            }
        }

        /// <summary>
        /// While true, the OK button stays disabled: btnOk_EnabledChanged turns it back off if
        /// anything re-enables it.
        /// </summary>
        private bool FUIReadOnly = false;

        [DefaultValue(false)]
        public bool UIReadOnly
        {
            get { return FUIReadOnly; }
            set
            {
                if (FUIReadOnly != value)
                {
                    FUIReadOnly = value;
                    EnableButtons(!FUIReadOnly);
                }
            }
        }

        private TSqlsvrCommon.Layouts FCurrentModule;

        /// <summary>
        /// Exposes whether the type column of the variable grid can be edited.
        /// </summary>
        public bool AllowChangeDataType
        {
            get
            {
                return ucVars.BindVarType.OptionsColumn.AllowEdit;
            }
            set
            {
                ucVars.BindVarType.OptionsColumn.AllowEdit = value;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Shared setup for all public constructors. Designer components, grid field names and
        /// ucVars event handlers are put in place before any constructor fills the tables and binds
        /// them to ucVars.
        /// </summary>
        private frmBindVariablesForJob()
        {
            InitializeComponent();
            InitFiledName();
            RegEvent();

            // No parent handle or profile yet; the public constructors overwrite these when they
            // have them.
            FParentConnHandle = -1;
            FParentConnStr = string.Empty;

            ucVars.NumberTypes = "int" + "," + "bigint" + "," + "decimal" + "," + "float" + "," + "real" + "," + "smallint" + "," + "tinyint" + "," + "numeric"; ;//types which will not append any quatation
            ucVars.ByteTypes = "binary" + "," + "varbinary" + "," + "timestamp" ;//types which contant "\x" will be append any quatation
            ucVars.BoolTypes = "bit";//types which contant "0,1" will be append any quatation
        }

        /// <summary>
        /// For fromMain
        /// </summary>
        /// <param name="aList"></param>
        /// <param name="aConnectionProfile"></param>
        public frmBindVariablesForJob(List<TTempTable> aList, string aConnectionProfile)
            : this()
        {
            // Only a profile is known here, so FParentConnHandle stays -1.
            FParentConnStr = aConnectionProfile;

            CurrentConnectionProfiler = aConnectionProfile;

            FTempTableList = aList;

            // Types load first through DBAccessHelper, which now carries this profile. Then
            // variables are merged per Id across the temp tables, and last come the source tables,
            // which also loads the columns of the table ucVars has selected.
            InitDataTypeList();
            InitBindVarTables(aList);
            InitTableList(aList);

            ucVars.ShowSQLTextRadioButtons = true;
            // Switching between single-SQL and all-SQL modes asks GetTempTableSQLScript for the
            // new text.
            ucVars.OnSQLTextShowModeChanged += new delegate_ShowSQLTextModeChanged(ucVars_OnSQLTextShowModeChanged);
        }

        /// <summary>
        ///  For SQL Test
        /// </summary>
        /// <param name="aList"></param>
        /// <param name="aBindVars"></param>
        /// <param name="aDBObjects"></param>
        /// <param name="aDBHelper"></param>
        public frmBindVariablesForJob( List<TTempTable> aList, List<BindVariables> aBindVars, List<TDBObject> aDBObjects, TDBAccessHelper aDBHelper)
            : this()
        {
            // Copies profile and handle from the caller's helper so GetAllColumnsOfTable can hand
            // that handle to the browse helper when the browse profile matches.
            FParentConnStr = aDBHelper.ProfileString;
            FParentConnHandle = aDBHelper.ConnHandle;
            CurrentConnectionProfiler = aDBHelper.ProfileString;

            FTempTableList = aList;

            InitDataTypeList();
            InitBindVarTables(aBindVars);
            // Variables come from the flat list, so owners are taken as given rather than merged,
            // and objects whose names start with '#' are left out of the browse list.
            InitTableList(aDBObjects, false);

            ucVars.ShowSQLTextRadioButtons = true;
            ucVars.OnSQLTextShowModeChanged += new delegate_ShowSQLTextModeChanged(ucVars_OnSQLTextShowModeChanged);
        }

        /// <summary>
        /// For SQL Test
        /// </summary>
        /// <param name="aBindVars"></param>
        /// <param name="aDBObjects"></param>
        /// <param name="aDBHelper"></param>
        /// <param name="aSQLText"></param>
        public frmBindVariablesForJob(List<BindVariables> aBindVars, List<TDBObject> aDBObjects
            , TDBAccessHelper aDBHelper, string aSQLText)
            : this()
        {
            // LabUI makes the SQL pane ask GetDisplaySQLTextFromSource for each owner instead of
            // reading temp tables; no temp table list is kept in this mode.
            FCurrentUIType = UIType.LabUI;

            // Without a helper no types load, so types stays null and every data type is accepted.
            if (aDBHelper != null)
            {
                FParentConnStr = aDBHelper.ProfileString;
                FParentConnHandle = aDBHelper.ConnHandle;
                CurrentConnectionProfiler = aDBHelper.ProfileString;
                InitDataTypeList();
            }

            if (aBindVars != null && aBindVars.Count > 0)
            {
                InitBindVarTables(aBindVars);
            }

            if (aDBObjects != null && aDBObjects.Count > 0)
            {
                // Objects whose names start with '#' are kept in the browse list in this mode.
                InitTableList(aDBObjects, true);
            }

            ucVars.SQLText = aSQLText;
        }

        /// <summary>
        /// Picks the help topic by lab mode: PlanControl gets its own topic, and every other mode
        /// gets the SQL rewrite topic.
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

        #region Private Methods

        /// <summary>
        /// Removes the FUnEdit names, then moves each FNonmalType name to the front, walking that
        /// array backwards so the final head order matches it. Example: inserting datetime,
        /// nvarchar, varchar and int at index 0 in turn leaves int, varchar, nvarchar, datetime
        /// first. Lookups use the list's equality against a TDBType holding only a Name, and each
        /// FNonmalType name must be present because the found index is used directly.
        /// </summary>
        private void CustomSortTypes(ref List<TDBType> aTypes)
        {
            TDBType t = new TDBType();

            foreach (string s in FUnEdit)
            {
                t.Name = s;
                aTypes.Remove(t);
            }

            for (int i = FNonmalType.Length - 1; i >= 0; i--)
            {
                t.Name = FNonmalType[i];
                int aIndex = aTypes.IndexOf(t);
                TDBType aNonmalType = TDBType.Clone(aTypes[aIndex]);
                aTypes.RemoveAt(aIndex);
                aTypes.Insert(0, aNonmalType);
            }
        }
        /// <summary>
        /// Initialize Filed's name.
        /// This method is only for setting fileds in UserControl ucBindVars.
        /// </summary> 
        private void InitFiledName()
        {
            // Points each ucVars grid column at the matching tblBindVars column name, so the
            // variable grid binds to this form's table.
            ucVars.BindVarID.FieldName = colBindVarID.ColumnName;
            ucVars.BindVarIsNull.FieldName = colIsNull.ColumnName;
            ucVars.BindVarName.FieldName = colVarName.ColumnName;
            ucVars.BindVarValue.FieldName = colVarValue.ColumnName;
            ucVars.BindVarOwner.FieldName = colOwnerName.ColumnName;
            ucVars.BindVarType.FieldName = colDataType.ColumnName;
            ucVars.BindVarPrevioesValue.FieldName = colPreviousVarValue.ColumnName;
        }

        /// <summary>
        /// Connects ucVars requests to this form's handlers; both bracket requests go to
        /// TDBAccessHelper.BracketString.
        /// </summary>
        private void RegEvent()
        {
            ucVars.OnShowDatabaseSelectorForm += new delegate_SelectedAndChangeBrowseTable(ucVars_OnShowDatabaseSelectorForm);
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
        /// Connection failures while reading types propagate to the caller, so a constructor can
        /// fail before the form is shown.
        /// </summary>
        private void InitDataTypeList()
        {
            try
            {
                types = DBAccessHelper.GetTypes();
                CustomSortTypes(ref types);    // sort the datatype as order of type nonEdit,nonEdit,nonmol,other           

                ucVars.InitDataTypes(types, "Name", "Name");
            }
            catch (ConnException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fills the browse list from database objects, one row per object with its server,
        /// database and schema. colID is the row count before the add, so ids run 0, 1, 2 even when
        /// '#' names are skipped. Names starting with '#' are added only when IsBrowserTempTable is
        /// true. Afterwards ucVars is rebound and the columns of its selected table are loaded.
        /// </summary>
        private void InitTableList(List<TDBObject> aList, bool IsBrowserTempTable)
        {
            tblRelatedDB.Clear();
            for (int i = 0; i < aList.Count; i++)
            {
                DataRow row = tblRelatedDB.NewRow();
                row[colRelatedDBTableName] = aList[i].Name;
                row[colConnectionProfiler] = CurrentConnectionProfiler;

                
                row[colRelatedDBConnection] = TConnectionManager.ReverseConnectionString(CurrentConnectionProfiler);
                row[colRelatedServerName] = aList[i].Server;
                row[colRelatedDatabaseName] = aList[i].Database;
                row[colRelatedDBSchema] = aList[i].Schema;

                row[colID] = tblRelatedDB.Rows.Count;

                // Summary is the primary key of tblRelatedDB, so the concatenation of name,
                // server, profile, database and schema has to differ for each added row.
                row[colSummary] = aList[i].Name + aList[i].Server + CurrentConnectionProfiler + aList[i].Database + aList[i].Schema;
                if (aList[i].Name.StartsWith("#"))
                {
                    if (IsBrowserTempTable)
                    {
                        tblRelatedDB.Rows.Add(row);
                    }
                }
                else
                {
                    tblRelatedDB.Rows.Add(row);
                }
            }

            InitTablesDataSource();

            GetAllColumnsOfTable(ucVars.QueryTableSelectedObject);
        }

        /// <summary>
        /// Loads a flat variable list. The table is cleared first, and a null list leaves it empty
        /// without rebinding ucVars.
        /// </summary>
        private void InitBindVarTables(List<BindVariables> aList)
        {
            tblBindVars.Clear();
            DataRow row = null;
            if (aList == null) return;

            for (int i = 0; i < aList.Count; i++)
            {
                BindVariables Bind = aList[i];
                // Rows.Contains looks up the primary key columns with the values given here; a
                // match skips the entry, so the first one is kept.
                if (!tblBindVars.Rows.Contains(new object[] { Bind.Id, Bind.Owner }))
                {
                    row = tblBindVars.NewRow();
                    row[colBindVarID] = Bind.Id;
                    row[colVarName] = Bind.Name;
                    // Example: "NVarChar" is stored as "nvarchar" when the type list has nvarchar,
                    // while a name missing from a loaded list becomes "varchar".
                    if (String.IsNullOrEmpty(Bind.DataType) || !CheckBindVarDataTypeAvailable(Bind.DataType))
                    {
                        //No Datatype,set it to be "varchar"
                        row[colDataType] = "varchar";
                    }
                    else
                    {
                        row[colDataType] = Bind.DataType.ToLower();
                    }
                    row[colIsNull] = Bind.IsNull;
                    row[colVarValue] = Bind.Value;
                    row[colFirstModify] = true;
                    row[colOwnerName] = Bind.Owner;
                    tblBindVars.Rows.Add(row);
                }
            }
            // Accepting here makes the loaded values the baseline that RejectChanges returns to on
            // Cancel or user close.
            tblBindVars.AcceptChanges();
            ucVars.InitBindVarsViews(tblBindVars);
        }

        /// <summary>
        /// To Check Bind Variable's DataType is Available
        /// </summary>
        /// <param name="aDataTypeName"></param>
        /// <returns></returns>
        private bool CheckBindVarDataTypeAvailable(string aDataTypeName)
        {
            // Compares case-insensitively against the loaded types; with no type list, every name
            // passes.
            if (types == null) return true;
            foreach (TDBType aDBType in types)
                if (String.Compare(aDBType.Name, aDataTypeName, true) == 0) return true;
            return false;
        }

        /// <summary>
        /// Binds tblRelatedDB to the table picker, then matches column field names so that only
        /// server, connection, database, schema and table name show; id, summary and profile stay
        /// hidden.
        /// </summary>
        private void InitTablesDataSource()
        {
            ucVars.InitQueryTables(tblRelatedDB, colRelatedDBTableName.ColumnName, colRelatedDBTableName.ColumnName);
            foreach (LookUpColumnInfo column in ucVars.StructOfQueryTables)
            {
                switch (column.FieldName)
                {
                    case "colRelatedDBConnection":
                    case "colRelatedDatabaseName":
                    case "colRelatedDBSchema":
                    case "colRelatedDBTableName":
                    case "colRelatedServerName":
                        column.Visible = true;
                        break;
                    default:
                        column.Visible = false;
                        break;
                }
            }
        }

        private void InitBindVarTables(List<TTempTable> aList)
        {
            tblBindVars.Clear();
            DataRow row = null;
            if (aList == null)
            {
                return;
            }

            int aIndex = -1;
            for (int i = 0; i < aList.Count; i++)
            {
                TTempTable token = aList[i];

                if (token.BindVariablesList != null)
                {
                    for (int j = 0; j < token.BindVariablesList.Count; j++)
                    {
                        BindVariables Bind = token.BindVariablesList[j];
                        aIndex = CheckBindvarExist(Bind.Id);
                        if (aIndex == -1)
                        {
                            row = tblBindVars.NewRow();
                            row[colBindVarID] = Bind.Id;
                            row[colVarName] = Bind.Name;
                            if (String.IsNullOrEmpty(Bind.DataType))
                            {
                                row[colDataType] = "varchar";
                            }
                            else
                            {
                                row[colDataType] = Bind.DataType;
                            }
                            row[colIsNull] = Bind.IsNull;
                            row[colVarValue] = Bind.Value;
                            row[colOwnerName] = token.Name;
                            row[colFirstModify] = true;
                            tblBindVars.Rows.Add(row);
                        }
                        else
                        {
                            // The '|' separator is the format that TempTableList and
                            // GetTemptablesByTableName split on.
                            tblBindVars.Rows[aIndex][colOwnerName] = tblBindVars.Rows[aIndex][colOwnerName] + "|" + token.Name;
                        }
                    }
                }
            }
            tblBindVars.AcceptChanges();
            ucVars.InitBindVarsViews(tblBindVars);
        }

        /// <summary>
        /// Collects distinct source tables from all temp tables. The Contains lookup uses the same
        /// name + profile + database + user string stored as the summary key, so a table referenced
        /// by several temp tables is listed once. The server is not part of this key.
        /// </summary>
        private void InitTableList(List<TTempTable> aList)
        {
            tblRelatedDB.Clear();
            for (int i = 0; i < aList.Count; i++)
            {
                TTempTable token = aList[i];
                if (token.TableSourceList != null)
                {
                    for (int j = 0; j < token.TableSourceList.Count; j++)
                    {
                        TSQLRelatedDBObject SourceTable = token.TableSourceList[j];
                        if (!tblRelatedDB.Rows.Contains(new object[] { SourceTable.Name + CurrentConnectionProfiler + SourceTable.Database + SourceTable.User }))
                        {
                            DataRow row = tblRelatedDB.NewRow();
                            row[colRelatedDBTableName] = SourceTable.Name;
                            row[colConnectionProfiler] = CurrentConnectionProfiler;

            
                            row[colRelatedDBConnection] = TConnectionManager.ReverseConnectionString(CurrentConnectionProfiler);
                            row[colRelatedServerName] = SourceTable.Server;
                            row[colRelatedDatabaseName] = SourceTable.Database;
                            row[colRelatedDBSchema] = SourceTable.User;

                            row[colID] = tblRelatedDB.Rows.Count;

                            row[colSummary] = SourceTable.Name + CurrentConnectionProfiler + SourceTable.Database + SourceTable.User;
                            tblRelatedDB.Rows.Add(row);
                        }
                    }
                }
            }
            
            InitTablesDataSource();
            GetAllColumnsOfTable(ucVars.QueryTableSelectedObject);
        }

        /// <summary>
        /// Loads column names and types for the selected browse row into TableStruct and hands them
        /// to ucVars. A blank server means a local object, whose missing database and schema
        /// default to DBAccessHelper's current ones. A non-blank server marks a linked-server
        /// object, whose parts are used as given. Failures are shown in an error box rather than
        /// thrown.
        /// </summary>
        private void GetAllColumnsOfTable(object aSelectedObj)
        {
            if (aSelectedObj == null)
            {
                return;
            }

            bool IsLinkedServerTable = false;
            DataRowView aRowView = (DataRowView)aSelectedObj;

            string aServerName = string.Empty;
            string aDBName = string.Empty;
            string aDBSchema = string.Empty;
            // The selected row's profile becomes the current one, so later browse steps use it.
            CurrentConnectionProfiler = aRowView.Row[colConnectionProfiler.ColumnName].ToString();
            aServerName = "" + aRowView.Row[colRelatedServerName.ColumnName];
            aDBName = "" + aRowView.Row[colRelatedDatabaseName.ColumnName];
            aDBSchema = "" + aRowView.Row[colRelatedDBSchema.ColumnName];
            string aTableName = "" + aRowView.Row[colRelatedDBTableName.ColumnName];

            if (String.IsNullOrEmpty(aServerName))
            {
                if (String.IsNullOrEmpty(aDBName))
                {
                    aDBName = DBAccessHelper.CurrentDatabase;
                }

                if (String.IsNullOrEmpty(aDBSchema))
                {
                    aDBSchema = DBAccessHelper.CurrentSchema;
                }
            }
            else
            {
                IsLinkedServerTable = true;
            }

            FSelectedData = new DataCondition(aServerName, aDBName, aDBSchema, aTableName);

            // The browse helper gets a new connection helper only when the profile changes, so
            // repeated selections on one profile reuse it; the database is set only on that
            // switch.
            if (BrowserHelper.BrowerDBAccessHelper.ProfileString != CurrentConnectionProfiler)
            {
                BrowserHelper.BrowerDBAccessHelper = new TDBAccessHelper(CurrentConnectionProfiler);
                BrowserHelper.BrowerDBAccessHelper.CurrentDatabase = aDBName;
            }

            // When browsing the caller's own profile, the caller's handle (or -1 if none was
            // given) is copied to the browse helper.
            if (BrowserHelper.BrowerDBAccessHelper.ProfileString == FParentConnStr)
            {
                BrowserHelper.BrowerDBAccessHelper.ConnHandle = FParentConnHandle;
            }


            try
            {
                if (!IsLinkedServerTable)
                {
                    bool isSynonym = false;
                    string aErrTableName = "";
                    using (DataSet ds = BrowserHelper.BrowerDBAccessHelper.GetTableHelpInfo(FSelectedData.DBName, FSelectedData.SchemaName, FSelectedData.TableName,ref aErrTableName))
                    {
                        // A synonym is detected from the Type column of the first row of the first
                        // result table. A returned error name, no tables or no such column treats
                        // the object as a table.
                        if (aErrTableName == ""
                          && ds != null
                          && ds.Tables.Count > 0
                          && ds.Tables[0].Columns.Contains("Type"))
                        {
                            isSynonym = ((string)ds.Tables[0].Rows[0]["Type"]) == "synonym";
                        }
                    }

                    if (!isSynonym)
                    {
                        TableStruct = BrowserHelper.BrowerDBAccessHelper.GetColumnsInfoByTableName(FSelectedData);
                    }
                    else
                    {
                        aErrTableName = "";
                        // Synonym columns come only from the result table's column names, and
                        // every type is recorded as nvarchar. When an error name comes back,
                        // TableStruct keeps whatever it held before.
                        using (DataTable TableInfo = BrowserHelper.BrowerDBAccessHelper.GetSynonymObjectColumnInfo(FSelectedData.DBName, FSelectedData.SchemaName, FSelectedData.TableName,ref aErrTableName))
                        {
                            if (aErrTableName == "" && TableInfo != null)
                            {
                                TableStruct = new DataTable();
                                TableStruct.Columns.Add("COLUMN_NAME");
                                TableStruct.Columns.Add("TYPE_NAME");
                                for (int i = 0; i < TableInfo.Columns.Count; i++)
                                {
                                    DataRow row = TableStruct.NewRow();
                                    row["COLUMN_NAME"] = TableInfo.Columns[i].ColumnName;
                                    row["TYPE_NAME"] = "nvarchar";
                                    TableStruct.Rows.Add(row);
                                }
                            }
                        }
                    }
                }
                else
                {
                    string aErrTableName = string.Empty;
                    // Linked-server column info can hold several consecutive rows per column. Only
                    // the first row of each run of equal COLUMN_NAME values is kept, with
                    // TYPE_NAME rewritten from its SS_DATA_TYPE byte. Example: rows a, a, b give
                    // two TableStruct rows, a and b.
                    DataTable TableInfo = BrowserHelper.BrowerDBAccessHelper.GetLinkedObjectColumnInfo(FSelectedData.ServerName, FSelectedData.DBName, FSelectedData.SchemaName, FSelectedData.TableName, ref aErrTableName);
                    if (TableInfo != null)
                    {
                        TableStruct = new DataTable();

                        for (int i = 0; i < TableInfo.Columns.Count; i++)
                        {
                            TableStruct.Columns.Add(TableInfo.Columns[i].ColumnName);
                        }

                        if (TableInfo.Rows.Count > 0)
                        {
                            DataRow row_First = TableStruct.NewRow();
                            TableInfo.Rows[0]["TYPE_NAME"] = TDBAccessHelper.MappingDatatypeFromLinkedServer((byte)TableInfo.Rows[0]["SS_DATA_TYPE"]);

                            for (int i = 0; i < TableStruct.Columns.Count; i++)
                            {
                                row_First[i] = TableInfo.Rows[0][i];
                            }

                            TableStruct.Rows.Add(row_First);

                            // The loop stops at Count - 2 so that i + 1 never passes the last row.
                            for (int i = 0; i <= TableInfo.Rows.Count - 2; i++)
                            {
                                if ((string)TableInfo.Rows[i]["COLUMN_NAME"] != (string)TableInfo.Rows[i + 1]["COLUMN_NAME"])
                                {
                                    TableInfo.Rows[i + 1]["TYPE_NAME"] = TDBAccessHelper.MappingDatatypeFromLinkedServer((byte)TableInfo.Rows[i + 1]["SS_DATA_TYPE"]);
                                    DataRow row_Other = TableStruct.NewRow();
                                    for (int j = 0; j < TableStruct.Columns.Count; j++)
                                    {
                                        row_Other[j] = TableInfo.Rows[i + 1][j];
                                    }
                                    TableStruct.Rows.Add(row_Other);
                                }
                            }
                        }
                    }

                }

                // The column list and the name-to-type pairs are handed to ucVars from whatever
                // TableStruct holds after the branch taken.
                ucVars.InitColumns(TableStruct, "COLUMN_NAME", null, null);
                ucVars.SaveBrowseDataColumnsInfo(TableStruct, "COLUMN_NAME", "TYPE_NAME");
            }
            catch (Exception ex)
            {
                ZenmeMex.MessageBox.ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Lets the user edit tblRelatedDB in a selector dialog. The table is passed by ref, and OK
        /// accepts the changes made to it.
        /// </summary>
        private void OpenDatabaseSelectorForm()
        {
            frmInputBindVarDBSelector f = new frmInputBindVarDBSelector(ref tblRelatedDB, DBAccessHelper);
            f.CurrentModule = FCurrentModule;
            f.Owner = this;
            f.IsSchemaList = true;
            f.ShowDialog();
            if (f.DialogResult == DialogResult.OK)
            {
                if (tblRelatedDB != null && tblRelatedDB.Rows.Count > 0)
                {
                    tblRelatedDB.AcceptChanges();
                }
            }
        }

        private string GetTempTableSQLScript(object aSelectedBindVarObj)
        {
            // Single-SQL mode joins, one per line, the formatted SQL of each temp table named in
            // the focused row's owner string; the other mode shows the text stored in ViewAll.
            if (ucVars.ShowSQLTextMode == ucBindVars.TShowSQLTextMode.SingSQLText)
            {
                // With no focused row there is no owner, so no text.
                if (aSelectedBindVarObj == null)
                    return string.Empty;
                DataRow R = ((DataRowView)aSelectedBindVarObj).Row;
                List<TTempTable> aTemplist = GetTemptablesByTableName(R[colOwnerName].ToString());

                StringBuilder B = new StringBuilder();
                foreach (TTempTable t in aTemplist)
                {
                    B.AppendLine(t.FormartedSQL);
                }
                return B.ToString();
            }
            else
            {
                return FViewAll;
            }
        }

        /// <summary>
        /// Returns the first temp table whose name equals aTableName exactly, or null when there is
        /// no match or no list.
        /// </summary>
        private TTempTable GetTemptableByTableName(string aTableName)
        {
            if (FTempTableList != null)
            {
                for (int i = 0; i < FTempTableList.Count; i++)
                {
                    string aTemp = aTableName;
                    TTempTable token = FTempTableList[i];
                    if (aTemp.Equals(token.Name))
                    {
                        return FTempTableList[i];
                    }
                }
            }
            return default(TTempTable);
        }

        /// <summary>
        /// Splits a '|'-joined owner string and returns the matching temp tables in owner order
        /// without duplicates, or an empty list when FTempTableList is null. Example: "T2|T1"
        /// yields T2 then T1.
        /// </summary>
        private List<TTempTable> GetTemptablesByTableName(string aTableName)
        {
            List<TTempTable> aList = new List<TTempTable>();
            if (FTempTableList != null)
            {
                string[] aTempTableList = aTableName.Split(new Char[] { '|' });
                foreach (String aTempTable in aTempTableList)
                {
                    for (int i = 0; i < FTempTableList.Count; i++)
                    {
                        if (aTempTable.Equals(FTempTableList[i].Name)
                            && !aList.Contains(FTempTableList[i]))
                        {
                            aList.Add(FTempTableList[i]);
                        }
                    }
                }
            }

            return aList;
        }

        /// <summary>
        /// Linear search by Id with case-sensitive string equality. It returns the row position,
        /// which InitBindVarTables uses as an index into Rows.
        /// </summary>
        private int CheckBindvarExist(string aBindVarId)
        {
            int p2 = -1;
            foreach (DataRow row in tblBindVars.Rows)
            {
                p2 += 1;
                if (aBindVarId.Equals(row[colBindVarID] + ""))
                {
                    return p2;
                }
            }
            return -1;
        }

        /// <summary>
        /// Maps a type to its root type: it finds aTypeName in the list, then returns the first
        /// type whose TypeID equals its own BaseTypeID and shares the found type's BaseTypeID. The
        /// name is returned unchanged when no list is loaded; otherwise the name has to be in the
        /// list, because the found index is used directly.
        /// </summary>
        private string GetBaseType(string aTypeName)
        {
            if ((types != null) && (types.Count > 0))
            {
                TDBType tt = (types[types.IndexOf(new TDBType(aTypeName, "", ""))]);

                foreach (TDBType t in types)
                {
                    if (tt.BaseTypeID.Equals(t.BaseTypeID) && t.BaseTypeID == t.TypeID)
                    {
                        return t.Name;
                    }
                }
            }

            return aTypeName;
        }

        private string BracketString(string orgString)
        {
            return TDBAccessHelper.BracketString(orgString);

        }

        /// <summary>
        /// Accepts any name when no type list is loaded; otherwise the name must match a loaded
        /// type.
        /// </summary>
        private bool ucVars_OnCheckBindVarTypeIsValid(string aTypeName)
        {
            if ((types != null) && (types.Count > 0))
            {
                int aIndex = types.IndexOf(new TDBType(aTypeName, "", ""));

                //Not in the list for given DBConnection.
                if (aIndex < 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Loads one page of rows for FSelectedData. A refresh first empties the output table, the
        /// ucVars result view and the custom captions and closes the open reader. A non-refresh
        /// call appends the next page to the rows already shown. Fetch errors are reported in a
        /// message box, and whatever rows were collected are still copied.
        /// </summary>
        private void BrowseData(bool IsRefreshData)
        {
            string aSelectedLinkedObject = string.Empty;
            string aSelectedTable = string.Empty;
            DataRow row = ((DataRowView)ucVars.QueryTableSelectedObject).Row;

            try
            {
                if (IsRefreshData)
                {
                    Cursor = Cursors.WaitCursor;
                    tblBrowseDataOutput.Columns.Clear();
                    tblBrowseDataOutput.Rows.Clear();
                    ucVars.ClearBrowseDataResult();
                    // The refresh starts from a new table with no columns from the previous query.
                    BrowserDataOutput = new DataTable();
                    PreviousTopRowIndex = 0;
                    BrowserHelper.ColseDataReader();
                    CustomCols.Clear();
                }

                // Example: if EndRowIndex is 100, the next page asks for StartRowIndex 101,
                // EndRowIndex 201 and RowCount 201.
                FSelectedData.StartRowIndex = FSelectedData.EndRowIndex + 1;
                FSelectedData.EndRowIndex = FSelectedData.StartRowIndex + BrowseDataOffset;
                FSelectedData.RowCount = FSelectedData.EndRowIndex;

                BrowserDataOutput.Clear();
                BrowserHelper.GetTableData(FSelectedData, BrowserDataOutput, CustomCols, true);

            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message.ToString(), "Error occurs during browsing data from database.", MessageBoxButtons.OK);
            }

            if (BrowserDataOutput == null)
            {
                BrowserDataOutput = new DataTable();
            }

            if (IsRefreshData)
            {
                // On refresh, tblBrowseDataOutput is replaced by an empty copy of the fetched
                // schema so its columns follow the new query; later pages add into this instance.
                tblBrowseDataOutput = BrowserDataOutput.Clone();
            }

            for (int i = 0; i < BrowserDataOutput.Rows.Count; i++)
            {
                // Rows are copied by ItemArray because a DataRow cannot belong to two tables.
                tblBrowseDataOutput.Rows.Add(BrowserDataOutput.Rows[i].ItemArray);
            }

            try
            {
                if (IsRefreshData)
                {
                    // The grid is rebound only on refresh; appended pages arrive through the table
                    // it is already bound to.
                    ucVars.InitBrowseDataView(tblBrowseDataOutput);
                }
            }
            catch(Exception E)
            {                
                ShowMessage.Warning(E.Message, MessageBoxButtons.OK);
                
            }
            // The cursor is reset after both try blocks, so a failed fetch does not leave the wait
            // cursor on.
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Build a comma separated list of column names with their sort order
        /// </summary>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        private String CommaSeparatedListOfColumnNames(GridColumnReadOnlyCollection aColumns)
        {
            // Example: columns A ascending and B descending give "A asc, B desc"; any order other
            // than descending, including none, is written as asc. The result is also kept in
            // commaSeparatedListOfColumnNamesValue.
            StringBuilder ColNames = new StringBuilder();
            bool first = true;
            foreach (GridColumn c in aColumns)
            {
                if (!first)
                {
                    ColNames.Append(", ");
                }

                ColNames.Append(c.FieldName);
                if (c.SortOrder == ColumnSortOrder.Descending)
                {
                    ColNames.Append(" desc");
                }
                else
                {
                    ColNames.Append(" asc");
                }

                first = false;
            }

            commaSeparatedListOfColumnNamesValue = ColNames.ToString() ;
            return commaSeparatedListOfColumnNamesValue;
        }

        /// <summary>
        /// Applies each CustomCols display name to the grid column at its index and repaints that
        /// header; indexes with no column are skipped.
        /// </summary>
        private void RenameColumnCaption(GridView aView)
        {
            for (int i = 0; i < CustomCols.Count; i++)
            {
                int aColIndex = CustomCols[i].ColumnIndex;

                if (aView.Columns[aColIndex] != null)
                {
                    aView.Columns[aColIndex].Caption = CustomCols[i].DispalyName;
                    aView.InvalidateColumnHeader(aView.Columns[aColIndex]);
                }
            }
        }

        /// <summary>
        /// Only OK follows the read-only state; Cancel stays usable.
        /// </summary>
        private void EnableButtons(bool aEnable)
        {
            btnOk.Enabled = aEnable;
        }
        #endregion

        #region Layout methods

        /// <summary>
        /// The layout is restored before the help file is assigned to the help provider.
        /// </summary>
        private void frmBindVariablesForJob_Load(object sender, EventArgs e)
        {
            LoadLayout();

            hlpSetBindVar.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
        }

        /// <summary>
        /// Closes any open browse reader and, when the user closed the window, reverts variable
        /// edits to the last accepted state; the layout is saved on every close.
        /// </summary>
        private void frmBindVariablesForJob_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (FDataBrowserHelper != null)
            {
                FDataBrowserHelper.ColseDataReader();
            }

            if (e.CloseReason == CloseReason.UserClosing)
            {
                tblBindVars.RejectChanges();
            }

            SaveLayout();
        }

        #endregion

        #region Event methods for button

        /// <summary>
        /// OK commits only when ucVars finds every value valid; otherwise the dialog stays open
        /// with the edits kept. Accepting before setting DialogResult leaves a later RejectChanges
        /// nothing to undo.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                ucVars.ValidateAllData();
                if (ucVars.AllDataValid)
                {
                    tblBindVars.AcceptChanges();
                    DialogResult = DialogResult.OK;
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Reverts edits; the button's DialogResult of Cancel then closes the dialog.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            tblBindVars.RejectChanges();
        }

        #endregion

        /// <summary>
        /// Passing null as the old row skips the owner comparison, so the SQL pane is filled for
        /// the first focused variable.
        /// </summary>
        private void frmBindVariablesForJob_Shown(object sender, EventArgs e)
        {
            TBaseLogMessage.SendLog(LogCategory.Debug, "Bind variable window shown -- begin");

            ucVars.FocusOnBindVarGridFirstValueEditor();
            ucVars_OnFocusedRowChanged(null, ucVars.SelectedBindVarObj);

            TBaseLogMessage.SendLog(LogCategory.Debug, "Bind variable window shown -- end");
        }

        /// <summary>
        /// Enforces the read-only rule: any path that enables OK while UIReadOnly is true turns it
        /// straight off again.
        /// </summary>
        private void btnOk_EnabledChanged(object sender, EventArgs e)
        {
            if (btnOk.Enabled == true && UIReadOnly == true)
            {
                btnOk.Enabled = false;
            }
        }
        #region Event methods for UserCtrl

        private void ucVars_OnShowDatabaseSelectorForm(object sender, ButtonPressedEventArgs e)
        {
            OpenDatabaseSelectorForm();
        }

        /// <summary>
        /// Builds the browse query for the selected table. aSelectSQL is a format string whose {0}
        /// receives the object name: schema.table for local objects and
        /// server.database.schema.table for linked ones, with each part passed through
        /// ucVars.BracketString. Example: linked server S with no database and schema dbo gives S,
        /// then "." for the empty database, then dbo and the table, so apart from bracketing it
        /// reads S..dbo.T. A full refresh follows.
        /// </summary>
        private void ucVars_OnBrowseData(string aSelectSQL)
        {
            DataRow row = ((DataRowView)ucVars.QueryTableSelectedObject).Row;

            CurrentConnectionProfiler = row[colConnectionProfiler.ColumnName].ToString();
            string aServer = "" + row[colRelatedServerName.ColumnName];
            string aDBName = "" + row[colRelatedDatabaseName.ColumnName];
            string aDBSchema = "" + row[colRelatedDBSchema.ColumnName];
            string aTable = "" + row[colRelatedDBTableName.ColumnName];
            bool IsLinkedServerTable = false;
            if (String.IsNullOrEmpty(aServer))
            {
                if (String.IsNullOrEmpty(aDBName))
                {
                    aDBName = DBAccessHelper.CurrentDatabase;
                }

                if (String.IsNullOrEmpty(aDBSchema))
                {
                    aDBSchema = DBAccessHelper.CurrentSchema;
                }
            }
            else
            {
                IsLinkedServerTable = true;
            }

            FSelectedData = new DataCondition(aServer, aDBName, aDBSchema, aTable);
            if (!IsLinkedServerTable)
            {
                FSelectedData.SQLScript = String.Format(aSelectSQL,ucVars.BracketString( aDBSchema) + "." + ucVars.BracketString(aTable));
            }
            else
            {
                string aDatabaseStr = String.IsNullOrEmpty(aDBName) ? "." : ucVars.BracketString(aDBName) + ".";
                string aSchemaStr = String.IsNullOrEmpty(aDBSchema) ? "." : ucVars.BracketString(aDBSchema) + ".";
                FSelectedData.SQLScript = String.Format(aSelectSQL, ucVars.BracketString(aServer)+"."+aDatabaseStr+aSchemaStr+ucVars.BracketString(aTable));
            }
            
            FSelectedData.Step = BrowseDataOffset;
            BrowseData(true);
        }

        /// <summary>
        /// Loads the next page only when the top row has not moved up since the last load and the
        /// source has more rows; scrolling back up loads nothing.
        /// </summary>
        private void ucVars_OnViewScrollBarRoll(int aTopRowIndex)
        {
            if (PreviousTopRowIndex <= aTopRowIndex)
            {
                if (!FSelectedData.LastRecord)
                {
                    BrowseData(false);
                    PreviousTopRowIndex = aTopRowIndex;
                }
            }
        }

        /// <summary>
        /// The open reader belongs to the previous table, so it is closed before the new table's
        /// columns load.
        /// </summary>
        private void ucVars_OnBrowseTableChanged(object aSelectedObject)
        {
            BrowserHelper.ColseDataReader();
            GetAllColumnsOfTable(aSelectedObject);
        }

        /// <summary>
        /// Validates against the root type from GetBaseType and lets DBAccessHelper convert the
        /// value in place. For bit, the converted value is expected to be a bool and is stored as 1
        /// or 0.
        /// </summary>
        private bool ucVars_OnValidateTypeAndValueIsMatch(ref object aValue, string aType)
        {
            string aBaseType = GetBaseType(aType);
            bool oo = DBAccessHelper.ValidationDataType(aBaseType, ref aValue);

            if (oo && aBaseType == "bit")
            {
                if ((bool)aValue)
                {
                    aValue = 1;
                }
                else
                {
                    aValue = 0;
                }
            }
            return oo;
        }

        private void ucVars_OnDataSourceChanged(GridView aView)
        {
            RenameColumnCaption(aView);
        }

        /// <summary>
        /// LabUI takes SQL from the GetDisplaySQLTextFromSource callback and skips the call when
        /// the owner string is the same as the old row's; without a callback or a focused row,
        /// nothing changes. Other modes rebuild the text from the temp tables each time.
        /// </summary>
        private void ucVars_OnFocusedRowChanged(object aOldObject, object aNewObje)
        {
            if (FCurrentUIType == UIType.LabUI)
            {
                // With no focused row there is no owner to show the SQL of.
                if (GetDisplaySQLTextFromSource != null && aNewObje != null)
                {
                    DataRow R = ((DataRowView)aNewObje).Row;
                    string O = R[colOwnerName] + "";
                    if (aOldObject != null)
                    {
                        DataRow aOldRow = ((DataRowView)aOldObject).Row;
                        if (O.Equals(aOldRow[colOwnerName] + ""))
                        {
                            return;
                        }
                    }
                    ucVars.SQLText = GetDisplaySQLTextFromSource(R[colOwnerName] + "");
                }
            }
            else {
                ucVars.SQLText = GetTempTableSQLScript(aNewObje);
            }
        }

        /// <summary>
        /// Mode switches return the text for the new mode through GetTempTableSQLScript, which
        /// reads the mode from ucVars rather than from aShowMode.
        /// </summary>
        private string ucVars_OnSQLTextShowModeChanged(object aSelectedBindVarObj, ucBindVars.TShowSQLTextMode aShowMode)
        {
            return GetTempTableSQLScript(aSelectedBindVarObj);
        }

        #endregion

        #region interface

        /// <summary>
        /// Gets or sets current module
        /// </summary>
       
        [Description("Save layout by the module name, except the module name is None.")]
        [Category("Layout")]
        [Browsable(true)]
        [DefaultValue(typeof(TSqlsvrCommon.Layouts), "None")]
        public TSqlsvrCommon.Layouts CurrentModule
        {
            get
            {
                return FCurrentModule;
            }
            // Setting a module other than None gives ucVars a layout file prefix made of the
            // module name plus TLayoutsSubName.First; at design time nothing is passed on.
            set
            {
                FCurrentModule = value;
                if (!DesignMode)
                {
                    if (FCurrentModule != TSqlsvrCommon.Layouts.None)
                        ucVars.LayoutFilePix = FCurrentModule.ToString() + TSqlsvrCommon.TLayoutsSubName.First.ToString();
                }
            }
        }

        /// <summary>
        /// Reset Default Layout,if user click ResetLayout in the UserMenu he will see the Default layout 
        /// </summary>
        public static bool ResetDefaultLayout(TSqlsvrCommon.Layouts aModule)
        {
            // Uses the same module name + First prefix as CurrentModule, and always reports true.
            ucBindVars.ResetDefaultLayout(aModule.ToString() + TSqlsvrCommon.TLayoutsSubName.First.ToString());
            return true;
        }
                
        /// <summary>
        /// Load Layout
        /// </summary>
        public void LoadLayout()
        {
            // The resource base name is resolved in the assembly of this method's caller, which
            // from the Load handler is this form's assembly.
            ResourceManager R = new ResourceManager("ZenmeMex.SQLSvr.Main.rsLayouts", Assembly.GetCallingAssembly());
            ucVars.LoadLayout(R);
        }

        /// <summary>
        /// Save Layout
        /// </summary>
        public void SaveLayout()
        {
            ucVars.SaveLayout();
        }

        /// <summary>
        /// When next action is not Compare,TestRun,Generate file,DBLab will show this form after user choose sql or plans
        /// When next action is Compare,TestRun,Generate file,then bind variable should be sync when user select sql or plans
        /// </summary>
        /// <param name="aBindVars"></param>
        /// <param name="aDBObjects"></param>
        /// <param name="aSQLText"></param>
        /// <param name="aDBHelper"></param>
        public void ResetBindVarInfo(List<BindVariables> aBindVars, List<TDBObject> aDBObjects, string aSQLText, TDBAccessHelper aDBHelper)
        {
            // Refreshes the dialog for a new selection while it stays open. Only the parts passed
            // are replaced, so a null or empty variable list keeps the current rows, and browse
            // results are always cleared.
            if (aDBHelper != null)
            {
                FParentConnStr = aDBHelper.ProfileString;
                FParentConnHandle = aDBHelper.ConnHandle;
                CurrentConnectionProfiler = aDBHelper.ProfileString;
            }

            if (aBindVars != null && aBindVars.Count > 0)
                InitBindVarTables(aBindVars);

            ucVars.ClearAllBrowseContent();

            // Objects whose names start with '#' are included here, as in the LabUI constructor.
            if (aDBObjects != null && aDBObjects.Count > 0)
                InitTableList(aDBObjects, true);

            if (aSQLText != null)
                ucVars.SQLText = aSQLText;
        }

        /// <summary>
        /// Close Batch
        /// </summary>
        public void ManualClose()
        {
            // Does the same cleanup as FormClosing apart from reverting edits, leaving tblBindVars
            // as it is.
            if (FDataBrowserHelper != null)
            {
                FDataBrowserHelper.ColseDataReader();
            }

            SaveLayout();
        }

        /// <summary>
        /// Hide Buttons
        /// </summary>
        public void HideButtons()
        {
            // Hiding the panel removes both OK and Cancel.
            panButtons.Visible = false;
        }

        /// <summary>
        /// Runs the same check as OK without setting DialogResult: it returns true and accepts the
        /// edits only when ucVars reports all values valid.
        /// </summary>
        public bool ValidateAllData()
        {
            bool Validate = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                ucVars.ValidateAllData();
                if (ucVars.AllDataValid)
                {
                    Validate = true;
                    tblBindVars.AcceptChanges();
                }
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            return Validate;
        }
        #endregion

        #region Designer

        private IContainer components;
        private PanelControl panButtons;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
        private PanelControl panMainUI;
        private DataSet dsInputBindVariables;
        private DataColumn colVarName;
        private DataColumn colDataType;
        private DataColumn colIsNull;
        private DataColumn colVarValue;
        /// <summary>
        /// Rows edited in the variable grid; the single source for TempTableList and BindVars.
        /// </summary>
        private DataTable tblBindVars;
        private DataTable tblBrowseDataOutput;
        private DataColumn colPreviousVarValue;
        private DataColumn colBindVarID;
        /// <summary>
        /// Tables offered for browsing, keyed by colSummary.
        /// </summary>
        private DataTable tblRelatedDB;
        private DataColumn colRelatedDBTableName;
        private DataColumn colRelatedDBConnection;
        private DataColumn colRelatedDatabaseName;
        private DataColumn colOwnerName;
        private DataColumn colRelatedDBSchema;
        private DataColumn colID;
        private DataColumn colSummary;
        private DataColumn colFirstModify;
        private DataColumn colConnectionProfiler;
        private HelpProvider hlpSetBindVar;
        private ucBindVars ucVars;
        private DevExpressGridView gridView1;
        private DataColumn colRelatedServerName;

        /// <summary>
        /// Disposes the designer components before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: tblBindVars is case-sensitive with primary key (variable name, owner),
        /// and tblRelatedDB is keyed by summary. OK and Cancel act as AcceptButton and
        /// CancelButton, and the Load, Shown and FormClosing handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            GridControl grdInputBindVariable;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmBindVariablesForJob));
            gridView1 = new DevExpressGridView();
            dsInputBindVariables = new DataSet();
            tblBindVars = new DataTable();
            colVarName = new DataColumn();
            colDataType = new DataColumn();
            colIsNull = new DataColumn();
            colVarValue = new DataColumn();
            colPreviousVarValue = new DataColumn();
            colBindVarID = new DataColumn();
            colOwnerName = new DataColumn();
            colFirstModify = new DataColumn();
            tblBrowseDataOutput = new DataTable();
            tblRelatedDB = new DataTable();
            colRelatedDBTableName = new DataColumn();
            colRelatedDBConnection = new DataColumn();
            colRelatedDatabaseName = new DataColumn();
            colRelatedDBSchema = new DataColumn();
            colID = new DataColumn();
            colSummary = new DataColumn();
            colConnectionProfiler = new DataColumn();
            colRelatedServerName = new DataColumn();
            panButtons = new PanelControl();
            btnOk = new SimpleButton();
            btnCancel = new SimpleButton();
            panMainUI = new PanelControl();
            ucVars = new ucBindVars();
            hlpSetBindVar = new HelpProvider();
            grdInputBindVariable = new GridControl();
            ((ISupportInitialize)(grdInputBindVariable)).BeginInit();
            ((ISupportInitialize)(gridView1)).BeginInit();
            ((ISupportInitialize)(dsInputBindVariables)).BeginInit();
            ((ISupportInitialize)(tblBindVars)).BeginInit();
            ((ISupportInitialize)(tblBrowseDataOutput)).BeginInit();
            ((ISupportInitialize)(tblRelatedDB)).BeginInit();
            ((ISupportInitialize)(panButtons)).BeginInit();
            panButtons.SuspendLayout();
            ((ISupportInitialize)(panMainUI)).BeginInit();
            panMainUI.SuspendLayout();
            SuspendLayout();
            // 
            // grdInputBindVariable
            // 
            grdInputBindVariable.Location = new Point(0, 0);
            grdInputBindVariable.MainView = gridView1;
            grdInputBindVariable.Name = "grdInputBindVariable";
            grdInputBindVariable.Size = new Size(400, 200);
            grdInputBindVariable.TabIndex = 0;
            grdInputBindVariable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            // 
            // gridView1
            // 
            gridView1.GridControl = grdInputBindVariable;
            gridView1.Name = "gridView1";
            // 
            // dsInputBindVariables
            // 
            dsInputBindVariables.DataSetName = "InputBindVar";
            dsInputBindVariables.Tables.AddRange(new DataTable[] { tblBindVars, tblBrowseDataOutput, tblRelatedDB });
            // 
            // tblBindVars
            // 
            tblBindVars.CaseSensitive = true;
            tblBindVars.Columns.AddRange(new DataColumn[] { colVarName, colDataType, colIsNull, colVarValue, colPreviousVarValue, colBindVarID, colOwnerName, colFirstModify });
            tblBindVars.Constraints.AddRange(new Constraint[] { new UniqueConstraint("Constraint1", new string[] { "colVarName", "colOwnerName" }, true) });
            tblBindVars.PrimaryKey = new DataColumn[] { colVarName, colOwnerName };
            tblBindVars.TableName = "tblBindVars";
            // 
            // colVarName
            // 
            colVarName.AllowDBNull = false;
            colVarName.Caption = "Varviable Name";
            colVarName.ColumnName = "colVarName";
            // 
            // colDataType
            // 
            colDataType.Caption = "Data Type";
            colDataType.ColumnName = "colDataType";
            // 
            // colIsNull
            // 
            colIsNull.Caption = "Null";
            colIsNull.ColumnName = "colIsNull";
            colIsNull.DataType = typeof(bool);
            colIsNull.DefaultValue = false;
            // 
            // colVarValue
            // 
            colVarValue.Caption = "Value";
            colVarValue.ColumnName = "colVarValue";
            colVarValue.DataType = typeof(object);
            // 
            // colPreviousVarValue
            // 
            colPreviousVarValue.Caption = "colPreviousVarValue";
            colPreviousVarValue.ColumnName = "colPreviousVarValue";
            // 
            // colBindVarID
            // 
            colBindVarID.AllowDBNull = false;
            colBindVarID.ColumnName = "colBindVarID";
            // 
            // colOwnerName
            // 
            colOwnerName.AllowDBNull = false;
            colOwnerName.Caption = "Owner";
            colOwnerName.ColumnName = "colOwnerName";
            // 
            // colFirstModify
            // 
            colFirstModify.Caption = "First Modify";
            colFirstModify.ColumnName = "colFirstModify";
            colFirstModify.DataType = typeof(bool);
            // 
            // tblBrowseDataOutput
            // 
            tblBrowseDataOutput.TableName = "tblBrowseDataOutput";
            // 
            // tblRelatedDB
            // 
            tblRelatedDB.Columns.AddRange(new DataColumn[] { colRelatedDBTableName, colRelatedDBConnection, colRelatedDatabaseName, colRelatedDBSchema, colID, colSummary, colConnectionProfiler, colRelatedServerName });
            tblRelatedDB.Constraints.AddRange(new Constraint[] { new UniqueConstraint("Constraint1", new string[] { "colSummary" }, true) });
            tblRelatedDB.PrimaryKey = new DataColumn[] { colSummary };
            tblRelatedDB.TableName = "tblRelatedDB";
            // 
            // colRelatedDBTableName
            // 
            colRelatedDBTableName.AllowDBNull = false;
            colRelatedDBTableName.Caption = "Database Table";
            colRelatedDBTableName.ColumnName = "colRelatedDBTableName";
            // 
            // colRelatedDBConnection
            // 
            colRelatedDBConnection.AllowDBNull = false;
            colRelatedDBConnection.Caption = "Execution Connection";
            colRelatedDBConnection.ColumnName = "colRelatedDBConnection";
            // 
            // colRelatedDatabaseName
            // 
            colRelatedDatabaseName.Caption = "Execution Database";
            colRelatedDatabaseName.ColumnName = "colRelatedDatabaseName";
            // 
            // colRelatedDBSchema
            // 
            colRelatedDBSchema.Caption = "Execution Schema";
            colRelatedDBSchema.ColumnName = "colRelatedDBSchema";
            // 
            // colID
            // 
            colID.ColumnName = "colID";
            colID.DataType = typeof(int);
            // 
            // colSummary
            // 
            colSummary.AllowDBNull = false;
            colSummary.Caption = "summary";
            colSummary.ColumnName = "colSummary";
            // 
            // colConnectionProfiler
            // 
            colConnectionProfiler.Caption = "Connection Profiler";
            colConnectionProfiler.ColumnName = "colConnectionProfiler";
            // 
            // colRelatedServerName
            // 
            colRelatedServerName.Caption = "Execution Server";
            colRelatedServerName.ColumnName = "colRelatedServerName";
            // 
            // panButtons
            // 
            panButtons.Controls.Add(btnOk);
            panButtons.Controls.Add(btnCancel);
            panButtons.Dock = DockStyle.Bottom;
            panButtons.Location = new Point(0, 491);
            panButtons.Name = "panButtons";
            panButtons.Size = new Size(721, 37);
            panButtons.TabIndex = 1;
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnOk.Appearance.Options.UseFont = true;
            btnOk.Location = new Point(553, 9);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(75, 23);
            btnOk.TabIndex = 1;
            btnOk.Text = "OK";
            btnOk.EnabledChanged += new EventHandler(btnOk_EnabledChanged);
            btnOk.Click += new EventHandler(btnOk_Click);
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnCancel.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            btnCancel.Appearance.Options.UseFont = true;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(634, 9);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // panMainUI
            // 
            panMainUI.Controls.Add(ucVars);
            panMainUI.Dock = DockStyle.Fill;
            panMainUI.Location = new Point(0, 0);
            panMainUI.Name = "panMainUI";
            panMainUI.Size = new Size(721, 491);
            panMainUI.TabIndex = 2;
            // 
            // ucVars
            // 
            ucVars.CaptionforSQLTextViewSingleSQL = "View SQLs with selected variable";
            ucVars.Dock = DockStyle.Fill;
            ucVars.IsGroupByOwner = false;
            ucVars.Location = new Point(2, 2);
            ucVars.Name = "ucVars";
            ucVars.ShowPopulateSameValueCheckBox = false;
            ucVars.ShowSelectedVarsInfo = false;
            ucVars.ShowSQLTextRadioButtons = false;
            ucVars.Size = new Size(717, 487);
            ucVars.TabIndex = 0;
            // 
            // frmBindVariablesForJob
            // 
            AcceptButton = btnOk;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(721, 528);
            Controls.Add(panMainUI);
            Controls.Add(panButtons);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "frmBindVariablesForJob";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Set Bind Variables";
            FormClosing += new FormClosingEventHandler(frmBindVariablesForJob_FormClosing);
            Load += new EventHandler(frmBindVariablesForJob_Load);
            Shown += new EventHandler(frmBindVariablesForJob_Shown);
            ((ISupportInitialize)(grdInputBindVariable)).EndInit();
            ((ISupportInitialize)(gridView1)).EndInit();
            ((ISupportInitialize)(dsInputBindVariables)).EndInit();
            ((ISupportInitialize)(tblBindVars)).EndInit();
            ((ISupportInitialize)(tblBrowseDataOutput)).EndInit();
            ((ISupportInitialize)(tblRelatedDB)).EndInit();
            ((ISupportInitialize)(panButtons)).EndInit();
            panButtons.ResumeLayout(false);
            ((ISupportInitialize)(panMainUI)).EndInit();
            panMainUI.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}
