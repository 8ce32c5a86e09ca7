/*
 * Lets the user pick a connection, a database and a schema, lists the tables found there in a
 * tree, and hands the selected tables to listeners through events when OK is pressed. Choosing a
 * connection group builds a TScanDBAccessHelper for the profile, empties and refills the database
 * and schema lookups from dataSet1, then fills the tree with trace tables, or with user tables
 * when the check box is ticked. Changing either lookup updates CurrentDB or CurrentSchema and
 * reloads the tree. FDBAccessHelper is the shared state most methods read, and it stays null until
 * a profile passes CheckConnection, so a connection must be chosen before the lookups or the tree
 * can load. A server in the SQL2000 category shows a warning icon and keeps OK disabled.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Domain.Common;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;

namespace ZenmeMex.SQLSvr.Common
{
    public partial class frmTraceTableBrowser : BaseXtraForm
    {
        public event delegate_AddSelectedTraceTable OnUpdateTraceTable;

        public event delegate_MultiSelectedTraceTable OnMultiSelectedTraceTable;

        public event delagate_OutPutData OnOutPutData;

        public frmTraceTableBrowser()
        {
            InitializeComponent();

            // The static TConnectionManager.OnConnected subscription made here is removed again in
            // Dispose, so the manager's event does not keep a reference to a closed form.
            if (!DesignMode)
            {
                // Starting with no profile means EnDisalbe below finds an empty profile and
                // disables the database lookup, the schema lookup and the check box.
                ucChooseConnectionSource.lkpConnection.EditValue = null;
                SetupConnectionEdit(ucChooseConnectionSource);
                ucChooseConnectionSource.OnSelectedGroupChanged += new ucChooseConnection.SelectedGroupEventHandler(ucChooseConnectionSource_OnSelectedGroupChanged);

                TConnectionManager.OnConnected += new TConnectionManager.void_ConnectionProfile(TConnectionManager_OnConnected);
                EnDisalbe();
            }
        }

        /// <summary>
        /// With the panel hidden, the check box can no longer be toggled, so the tree stays in
        /// whichever mode it is in, which is trace tables unless it was ticked before.
        /// </summary>
        public void HideShowTableCheckBox()
        {
            pnlShowAllTable.Visible = false;
        }

        /// <summary>
        /// Suffix shared by CurrentModule and ResetDefaultLayout; both must build the same names so
        /// that a reset deletes exactly the files the lookups save.
        /// </summary>
        private const string FileDefaultXML = "frmOpenTraceTable.xml";
        /// <summary>
        /// Explicit overrides; when null or empty, CurrentDB and CurrentSchema fall back to the
        /// helper's current database and schema.
        /// </summary>
        string FCurrentDB;
        string FCurrentSchema;
        private TScanDBAccessHelper FDBAccessHelper;
        private string FWarningMsg = string.Empty;

        protected static bool IsSameConnection(string s1, string s2)
        {
            // Case-insensitive, so two profile strings that differ only in letter case count as
            // the same connection.
            return String.Equals(s1, s2, StringComparison.InvariantCultureIgnoreCase);
        }

        private void TConnectionManager_OnConnected(ConnectionProfile aProfile)
        {
            // The event fires for any profile; only the one chosen in this form, and only once it
            // reports connected, refreshes the connection control.
            if (IsSameConnection(GetConnectionProfile(), aProfile.ProfileString))
            {
                if (TConnectionManager.IsConnected(GetConnectionProfile()))
                {
                    ucChooseConnectionSource.GetConnectionInfo();
                }
            }
        }

        public string CurrentDB
        {
            set
            {
                FCurrentDB = value;
            }
            get
            {
                // A null or empty stored value reads the helper, so this getter needs
                // FDBAccessHelper to exist; selecting the <Default> row stores "" and so yields
                // the helper's current database.
                if (string.IsNullOrEmpty(FCurrentDB))
                    return FDBAccessHelper.CurrentDatabase;
                else
                    return FCurrentDB;
            }
        }

        public string CurrentSchema
        {
            set
            {
                FCurrentSchema = value;
            }
            get
            {
                if (string.IsNullOrEmpty(FCurrentSchema))
                    return FDBAccessHelper.CurrentSchema;
                else
                    return FCurrentSchema;
            }
        }

        /// <summary>
        /// Write-only; overrides the MultiSelect = true set in InitializeComponent.
        /// </summary>
        public bool MultiSelect {set { lstTraceTable.OptionsSelection.MultiSelect = value; }}

        private void ucChooseConnectionSource_OnSelectedGroupChanged()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The helper is replaced only when the new profile is non-empty and passes
                // CheckConnection; otherwise any earlier helper is kept and used for the reload
                // below.
                if (!string.IsNullOrEmpty(this.GetConnectionProfile()) && CheckConnection(this.GetConnectionProfile()))
                {
                    FDBAccessHelper = new TScanDBAccessHelper(this.GetConnectionProfile());
                }
                if (FDBAccessHelper != null)
                {
                    CurrentDB = FDBAccessHelper.CurrentDatabase;
                    CurrentSchema = FDBAccessHelper.CurrentSchema;
                    // Clearing runs with the change handlers detached, so the reset neither calls
                    // TryToUseDatabase nor reloads the tree; the lists are then refilled and the
                    // tree loaded once, for the helper's current database and schema.
                    ClearSchema();
                    ClearDatabase();
                    InitDatabase();
                    InitSchema(CurrentDB);
                    AddToTreeList(CurrentDB, CurrentSchema);
                }
                EnDisalbe();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        protected static bool CheckConnection(string aConnectionProfile)
        {
            // An empty profile returns false without asking TConnectionManager.
            if (string.IsNullOrEmpty(aConnectionProfile))
            {
                return false;
            }
            else
            {
                return TConnectionManager.CheckConnProfile(aConnectionProfile);
            }
        }

        private void EnDisalbe()
        {
            // The lookups and the check box are usable only with a chosen profile that is
            // currently connected.
            bool bEnable=!string.IsNullOrEmpty(this.GetConnectionProfile()) &&
                TConnectionManager.IsConnected(this.GetConnectionProfile());

            //Switch databases
            this.lkpDatabase.Enabled = bEnable; 
            //Switch owners
            this.lkpSchema.Enabled = bEnable;
            //Show database objecst checkbox
            this.chkShowAllTable.Enabled = bEnable;

            // The warning icon is hidden first and shown again only when a helper exists, the
            // profile is connected and the server falls in the SQL2000 category.
            pictureBoxSourceConn.Visible = false;

            string connprofile = this.GetConnectionProfile();
            if (!string.IsNullOrEmpty(connprofile))
            {
                if (FDBAccessHelper != null)
                {
                    if (bEnable)
                    {
                        if (ConnectionProfile.MatchVersionCategory(FDBAccessHelper.SQLSvrVersion, DBVersionCategories.SQL2000))
                        {
                            pictureBoxSourceConn.Visible = true;

                            ConnectionPrivilege priv;
                            CheckPrivilege(connprofile, out priv);
                            // The warning text is picked from the privilege result: one message
                            // for Azure, another for SQL 2000; the hover tooltip shows whichever
                            // was set last.
                            if (priv.PrivRunResult.IsSQLAzure )
                            {
                                FWarningMsg = rcCommon.Z_UIANotSupportSQLAzure;
                            }
                            else
                            {
                                FWarningMsg = rcCommon.Z_UIANotSupport2k;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when GetPrivilege throws or yields no value; in both cases aPriv keeps the
        /// freshly constructed ConnectionPrivilege.
        /// </summary>
        private bool CheckPrivilege(string connprof, out ConnectionPrivilege aPriv)
        {
            aPriv = new ConnectionPrivilege();
            bool IsValid = true;
            ConnectionPrivilege? privilege;
            string lErrMsg;

            try
            {
                TConnectionManager.GetPrivilege(connprof, out lErrMsg, out privilege);
            }
            catch (Exception E)
            {
                IsValid = false;
                privilege = null;
                lErrMsg = E.Message;
            }
            if (privilege != null)
            {
                aPriv = privilege.Value;
            }
            else
            {
                IsValid = false;
            }
            return IsValid;
        }

        private string GetConnectionProfile()
        {
            // Null when no connection is chosen, which callers treat as "no profile".
            return (string) ucChooseConnectionSource.lkpConnection.EditValue;
        }

        private void SetupConnectionEdit(ucChooseConnection cc)
        {
            // The layout file name is the UIA module prefix, the UserConnection sub-name and
            // "ChooseConnection.xml" joined together.
            cc.ConnectionLayout.LayoutFileName = TBaseCommon.ProductModule.UIA +
                                                 TSqlsvrCommon.TLayoutsSubName.UserConnection.ToString() +
                                                 "ChooseConnection.xml";

            //  Size popup box width
            cc.lkpConnection.AutoSetPopupFormMinWidth = false;
            // Automatic popup width is turned off so the connection list opens at least 450 by 200
            // pixels.
            cc.lkpConnection.Properties.PopupFormMinSize = new Size(450, 200);
        }

        private void AddToTreeList(string aDBName, string aSchema)
        {
            try
            {
                // The tree is emptied first, so each call replaces the list rather than adding to
                // it.
                this.lstTraceTable.Nodes.Clear();
                if (chkShowAllTable.Checked == false)
                {
                    // The retrieval runs twice, once for the null test and once to iterate; a null
                    // result leaves the tree empty.
                    if (FDBAccessHelper.RetrieveTraceTables(aDBName, aSchema) != null)
                    {
                        foreach (string row in FDBAccessHelper.RetrieveTraceTables(aDBName, aSchema))
                        {
                            // A parent id of -1 adds each name as a top-level node; the designer
                            // hides root lines and column headers, so the tree reads as a flat
                            // list.
                            lstTraceTable.AppendNode(new object[] { row.ToString() }, -1);
                        }

                        this.lstTraceTable.Refresh();
                    }
                }
                else
                {
                    if (FDBAccessHelper.RetrieveUserTables(aDBName, aSchema) != null)
                    {
                        foreach (string row in FDBAccessHelper.RetrieveUserTables(aDBName, aSchema))
                        {
                            lstTraceTable.AppendNode(new object[] { row.ToString() }, -1);
                        }

                        this.lstTraceTable.Refresh();
                    }
                }
            }
            catch (Exception E)
            {
                // A failure shows the message and keeps any nodes already added.
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }

            // Evaluated after the try/catch so the OK state is updated even when loading failed;
            // for example, three tables from a SQL2000-category server still leave OK disabled.
            this.btnOK.Enabled = this.lstTraceTable.Nodes.Count > 0 && 
                !ConnectionProfile.MatchVersionCategory(FDBAccessHelper.SQLSvrVersion, DBVersionCategories.SQL2000);
        }

        private string OutPutDatabase
        {
            get
            {
               // Reads the lookup directly and ignores an override set through CurrentDB; the
               // <Default> row's empty value falls back to the helper's current database.
               if (this.lkpDatabase.EditValue != null &&
                  !string.IsNullOrEmpty(this.lkpDatabase.EditValue.ToString()))
               {
                   return this.lkpDatabase.EditValue.ToString();
               }
               return FDBAccessHelper.CurrentDatabase;
            }
        }

        private string OutPutSchema
        {
            get
            {
                if (this.lkpSchema.EditValue != null &&
                   !string.IsNullOrEmpty(this.lkpSchema.EditValue.ToString()))
                {
                    return this.lkpSchema.EditValue.ToString();
                }
                return FDBAccessHelper.CurrentSchema;
            }
        }

        /// <summary>
        /// Single-table listeners get values from the last node in the selection loop, and the
        /// multi-select listener gets one entry per selected node, so with several nodes selected
        /// the two kinds of listener see different results.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            String lDB_Table = "";
            string lTraceTable = string.Empty;
            //For multi select, old sigle no use
            StringCollection lAllTraceTable = new StringCollection();

            foreach(TreeListNode item in lstTraceTable.Selection)
            {
                lAllTraceTable.Add(item.GetDisplayText(0).ToString());
                lTraceTable = item.GetValue(0).ToString();
                // Built from CurrentDB and CurrentSchema, so with database Sales, schema dbo and
                // table T1 this is "Sales.dbo.T1"; with nothing selected it stays "".
                lDB_Table = CurrentDB + "." + CurrentSchema + "." + lTraceTable;
            }

            if (OnUpdateTraceTable != null)
            {
                OnUpdateTraceTable(lDB_Table);
            }

            if (OnOutPutData != null)
            {
                TraceTableProperty lDBProperty = new TraceTableProperty();
                lDBProperty.ConnProfile = this.ucChooseConnectionSource.lkpConnection.EditValue.ToString();
                // OutPutDatabase and OutPutSchema come from the lookups and can differ from the
                // CurrentDB and CurrentSchema used for lDB_Table above.
                lDBProperty.Database = OutPutDatabase;
                lDBProperty.Schema = OutPutSchema;
                lDBProperty.TraceTable = lTraceTable;
                lDBProperty.IsTraceTable = true; 
                OnOutPutData(lDBProperty);
            }

            if (OnMultiSelectedTraceTable != null)
            {
                ObservableCollection<TraceTableProperty> lList = new ObservableCollection<TraceTableProperty>();

                foreach(TreeListNode item in lstTraceTable.Selection)
                {
                    TraceTableProperty lProperty = new TraceTableProperty();
                    lProperty.ConnProfile = this.ucChooseConnectionSource.lkpConnection.EditValue.ToString();
                    lProperty.Database = OutPutDatabase;
                    lProperty.Schema = OutPutSchema;
                    lProperty.TraceTable = item.GetValue(0).ToString();
                    lProperty.IsTraceTable = true; 
                    lList.Add(lProperty);
                }
                OnMultiSelectedTraceTable(lList);
            }

            // The events are raised before the dialog closes, so listeners already have the
            // selection when ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
            }
            catch (Exception E)
            {
                ShowMessage.Error(E.Message, MessageBoxButtons.OK);
            }
        }

        private void chkShowAllTable_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                #region filter ower and DB
                // Every branch makes the same call, so the reload depends only on the check box
                // state and the current database and schema, not on which of them are empty.
                if (CurrentDB != "" && CurrentSchema != "")
                {
                    AddToTreeList(CurrentDB, CurrentSchema);
                }
                else if (CurrentDB == "" && CurrentSchema == "")
                {
                    
                    AddToTreeList(CurrentDB, CurrentSchema);
                }
                else if (CurrentDB != "" && CurrentSchema == "")
                {
                    AddToTreeList(CurrentDB, CurrentSchema);
                }
                else if (CurrentDB == "" && CurrentSchema != "")
                {
                    AddToTreeList(CurrentDB, CurrentSchema);
                }
                #endregion
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void chkShowAllTable_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Appends to DBTable, the second table added to dataSet1 in InitializeComponent: first a
        /// row with an empty value shown as &lt;Default&gt;, then one row per database using the
        /// name as both value and display text.
        /// </summary>
        private void InitDatabase()
        {
            List<string> listDatabase = new List<string>();

            // Rows are appended, so callers clear the table first or every database is listed
            // twice.
            DataRow defaultRow = dataSet1.Tables[1].NewRow();
            defaultRow["colDB"] = string.Empty;
            defaultRow["colDB_Disp"] = strDefault;
            dataSet1.Tables[1].Rows.Add(defaultRow);

            try
            {
                listDatabase = FDBAccessHelper.GetDatabases();
                foreach (string item in listDatabase)
                {
                    dataSet1.Tables[1].Rows.Add(new object[] { item, item });
                }
                BindDBLookupEditDataSource();
            }
            catch (ConnException E)
            {
                // Only a cancelled profile check still binds the list; other ConnException cases
                // keep the previous binding, and other exception types propagate.
                if (E.CancelledCheckProfile)
                {
                    BindDBLookupEditDataSource();
                }
            }
            SetLookUpEditForeColor(lkpDatabase);
            this.lkpDatabase.Refresh();
        }

        private void BindDBLookupEditDataSource()
        {
            // PopulateColumns creates colDB and colDB_Disp; hiding column 0 leaves only the
            // display text visible while EditValue carries colDB, which is "" for the <Default>
            // row.
            lkpDatabase.Properties.DataSource = dataSet1.Tables[1];
            this.lkpDatabase.Properties.PopulateColumns();
            this.lkpDatabase.Properties.Columns[0].Visible = false;
            lkpDatabase.Properties.DisplayMember = "colDB_Disp";
            lkpDatabase.Properties.ValueMember = "colDB";
        }

        private void InitSchema(string database)
        {
            List<string> listSchema = new List<string>();
            // Same pattern as InitDatabase, on SchemaTable, the third table in dataSet1; schemas
            // are listed for the given database.
            DataRow defaultRow = dataSet1.Tables[2].NewRow();
            defaultRow["colSchema"] = string.Empty;
            defaultRow["colSchema_Disp"] = strDefault;
            dataSet1.Tables[2].Rows.Add(defaultRow);
            
            try
            {
                listSchema = FDBAccessHelper.GetSchemas(database);
                foreach (string item in listSchema)
                {
                    dataSet1.Tables[2].Rows.Add(new object[] {item, item});
                }
                BindSchemaLookupDataSource();
            }
            catch (ConnException E)
            {
                if (E.CancelledCheckProfile)
                {
                    BindSchemaLookupDataSource();
                }
            }
            SetLookUpEditForeColor(lkpSchema);
            this.lkpSchema.Refresh();
        }

        private void BindSchemaLookupDataSource()
        {
            lkpSchema.Properties.DataSource = dataSet1.Tables[2];
            this.lkpSchema.Properties.PopulateColumns();
            this.lkpSchema.Properties.Columns[0].Visible = false;
            lkpSchema.Properties.DisplayMember = "colSchema_Disp";
            lkpSchema.Properties.ValueMember = "colSchema";
        }

        private void ClearSchema()
        {
            try
            {
                // The handler is detached while the value is nulled and restored in finally, so it
                // comes back even if resetting fails; the rows are cleared afterwards, leaving an
                // empty list for InitSchema or the next popup to fill.
                this.lkpSchema.EditValueChanged -= lkpSchema_EditValueChanged;
                lkpSchema.EditValue = null;
                SetLookUpEditForeColor(lkpSchema);
            }
            finally
            {
                this.lkpSchema.EditValueChanged += lkpSchema_EditValueChanged;
            }
            dataSet1.Tables[2].Rows.Clear();
        }

        private void ClearDatabase()
        {
            try
            {
                // Same detach, null, recolor and reattach sequence as ClearSchema, applied to the
                // database lookup and DBTable.
                this.lkpDatabase.EditValueChanged -= lkpDatabase_EditValueChanged;
                lkpDatabase.EditValue = null;
                SetLookUpEditForeColor(lkpDatabase);
            }
            finally
            {
                this.lkpDatabase.EditValueChanged += lkpDatabase_EditValueChanged;
            }
            dataSet1.Tables[1].Rows.Clear();
        }

        private void lookUpEdit1_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Fills the list only when DBTable has no rows, so reopening the popup does not append
            // the databases again.
            if (dataSet1.Tables[1].Rows.Count <= 0)
            {
                InitDatabase();
            }
        }

        private void SetLookUpEditForeColor(LookUpEdit aLookUpEdit)
        {
            // Gray marks "nothing chosen" or the <Default> row, black a real choice; the match on
            // strDefault is against the displayed text.
            if (aLookUpEdit.EditValue == null || aLookUpEdit.Text == strDefault)
            {
                aLookUpEdit.Properties.Appearance.ForeColor = Color.Gray;
            }
            else
            {
                aLookUpEdit.Properties.Appearance.ForeColor = Color.Black;
            }
        }

        private void lkpSchema_QueryPopUp(object sender, CancelEventArgs e)
        {
            // Both branches make the same check and call, so the schema list is filled for
            // CurrentDB only when SchemaTable is empty.
            if (CurrentDB != "")
            {
                if (dataSet1.Tables[2].Rows.Count <= 0)
                {
                    InitSchema(CurrentDB);
                }
            }
            else
            {
                if (dataSet1.Tables[2].Rows.Count <= 0)
                {
                    InitSchema(CurrentDB);
                }
            }
        }

        /// <summary>
        /// Display text of the default rows in both lookups and the value SetLookUpEditForeColor
        /// compares against, so changing it here changes both.
        /// </summary>
        private string strDefault = "<Default>";
        private void lkpDatabase_EditValueChanged(object sender, EventArgs e)
        {
            // CurrentDB takes the new value before validation; an empty value, the <Default> row,
            // skips TryToUseDatabase and counts as valid.
            CurrentDB = (string) lkpDatabase.EditValue;
            string status = string.Empty;
            bool valid = true;
            if (!string.IsNullOrEmpty(CurrentDB))
            {
                valid = FDBAccessHelper.TryToUseDatabase(CurrentDB, ref status);
            }
            if (valid)
            {
                lkpSchema.Enabled = true;
                ClearSchema();
                InitSchema(CurrentDB);
                AddToTreeList(CurrentDB, CurrentSchema);
                SetLookUpEditForeColor(lkpDatabase);
            }
            else
            {
                ShowMessage.Error(status, MessageBoxButtons.OK);
                // A rejected database is reported, the lookup is put back to its previous value
                // and the schema lookup is disabled until a valid choice is made.
                lkpDatabase.Undo();
                lkpDatabase.EditValue = lkpDatabase.OldEditValue;
                lkpSchema.Enabled = false;
            }
        }

        private void lkpSchema_EditValueChanged(object sender, EventArgs e)
        {
            // ClearSchema detaches this handler while nulling the value, so that reset never
            // reaches this line; choosing <Default> stores "", which CurrentSchema resolves to the
            // helper's schema.
            CurrentSchema = this.lkpSchema.EditValue.ToString();
            AddToTreeList(CurrentDB, CurrentSchema);
            SetLookUpEditForeColor(lkpSchema);
        }

        TSqlsvrCommon.Layouts FCurrentModule;
        /// <summary>
        /// With a module other than None, a module named M saves the lookups to
        /// "MFirstfrmOpenTraceTable.xml" and "MSecondfrmOpenTraceTable.xml"; with None, layout
        /// saving is turned off for both.
        /// </summary>
        [Description("Save layout by the module name, except the module name is None.")]
        [Browsable(true)]
        [Category("Layout")]
        [DefaultValue(typeof(TSqlsvrCommon.Layouts), "None")]
        public TSqlsvrCommon.Layouts CurrentModule
        {
            set
            {
                FCurrentModule = value;
                if (!DesignMode)
                {
                    if (FCurrentModule != TSqlsvrCommon.Layouts.None)
                    {
                        lkpDatabase.LayoutFileName = FCurrentModule.ToString() + TSqlsvrCommon.TLayoutsSubName.First.ToString() + FileDefaultXML;
                        lkpSchema.LayoutFileName = FCurrentModule.ToString() + TSqlsvrCommon.TLayoutsSubName.Second.ToString() + FileDefaultXML;
                    }
                    else
                    {
                        lkpDatabase.UseLayout = false;
                        lkpDatabase.LayoutFileName = string.Empty;
                        lkpSchema.UseLayout = false;
                        lkpSchema.LayoutFileName = string.Empty;
                    }
                }
            }

            get
            {
                return this.FCurrentModule;
            }
        }

        public static bool ResetDefaultLayout(TSqlsvrCommon.Layouts aModule)
        {
            // Deletes both lookup layouts for the module; the returned value reflects only the
            // second deletion.
            SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TSqlsvrCommon.TLayoutsSubName.First.ToString() + FileDefaultXML);
            return SaveLoadLayout.DeleteLookUpEditLayoutInCommon(aModule.ToString() + TSqlsvrCommon.TLayoutsSubName.Second.ToString() + FileDefaultXML);
        }

        private void pictureBoxSourceConn_MouseHover(object sender, EventArgs e)
        {
            // Shows the text EnDisalbe chose; the icon that raises this event is visible only in
            // the SQL2000 case.
            toolTipController1.ShowHint(FWarningMsg);
        }

        private void pictureBoxSourceConn_MouseLeave(object sender, EventArgs e)
        {
            toolTipController1.HideHint();
        }
    }
}
