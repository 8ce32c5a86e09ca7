/*
 * Event handlers and helpers for a workload criteria page keep the child criteria editors, the two
 * charts and the cached snapshot collections in step as the user changes the connection group,
 * database, schema or workload name, or opens a trace file or table. The snapshot helpers reload
 * each profile's snapshot lists filtered by the current criteria and flatten out the selected
 * ones. Several handlers use that selected count to decide whether to prompt before clearing.
 * Group and database switches run as a Changing/Changed pair: Changing may cancel after a Yes/No
 * prompt, then Changed resets and reloads. Code that sets the database editor's value itself first
 * detaches that editor's handlers and reattaches them in finally, so its own change does not fire
 * the prompt and reload again.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;

using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLSvr.UIA.Properties;
using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.TraceReader;
using ZenmeMex.SQLSvr.Domain.Common;
using CommonConnectionProfile = ZenmeMex.SQLSvr.ConnectionPoolWrapper.ConnectionProfile;

namespace ZenmeMex.SQLSvr.UIA
{
    public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        #region Get all total snapshot here over connection prorfile
        /// <summary>
        /// <note> there are more than 1 snapshots selected, put all of them at list</note>
        /// </summary>
        /// 
        private List<SnapshotStat> GetSQLProfSelectSnaphots()
        {
            List<SnapshotStat> selectSnaphots = new List<SnapshotStat>();

            // A fresh CollectCriteria is filled from the profiler editor, so the database, user
            // and application filters passed to the store call are the ones currently shown.
            CollectCriteria colCri = new CollectCriteria();
            ucCriteriaSQLProfiler.GrabInputValues(colCri);

            Dictionary<string, List<SnapshotStat>> outputSnapshot = new Dictionary<string, List<SnapshotStat>>();

            // The out dictionary replaces the one created above; it maps each profile to its
            // snapshot list, and a null list is skipped below.
            TryGetStoreAllSQLProfiSelectSnaphots(SQLProfileSelectSnaphots, GetProfileLocation(), "SQLProSnaphots", colCri.ProfilerSummary.Database, colCri.ProfilerSummary.User, colCri.ProfilerSummary.ApplicationName, out outputSnapshot);

            // Flattens every profile's list and keeps only the entries whose Selected flag is
            // true. For example, profiles holding 3 and 2 snapshots with one selected in each give
            // a two-item result, ordered by dictionary enumeration and then by list order.
            List<SnapshotStat> snapshotStatList;
            foreach (string profile in outputSnapshot.Keys)
            {
                snapshotStatList = outputSnapshot[profile];
                if (snapshotStatList != null)
                {
                    foreach (SnapshotStat data in snapshotStatList)
                    {
                        if (data.Selected == true)
                        {
                            selectSnaphots.Add(data);
                        }
                    }
                }
            }

            return selectSnaphots;
        }

        /// <summary>
        /// Works the same way as the profiler version, but the criteria come from the PA editor.
        /// The store call is keyed by the source connection profile and filters on database, user,
        /// program and client info.
        /// </summary>
        private List<SnapshotStat> GetSelectSnaphotsPA()
        {
            List<SnapshotStat> selectSnaphots = new List<SnapshotStat>();

            CollectCriteria colCri = new CollectCriteria();
            ucCriteriaPA1.GrabInputValues(colCri);

            Dictionary<string, List<SnapshotStat>> outputSnapshot = new Dictionary<string, List<SnapshotStat>>();

            TryGetStoreAllSelectSnaphotsPA(PASelectSnaphots, GetSourceConnectionProfile(), "PASnaphots", colCri.PADBValue, colCri.DBUserValue, colCri.ProgramValue, colCri.PAClientInfoValue, out outputSnapshot);

            List<SnapshotStat> snapshotStatList;
            foreach (string profile in outputSnapshot.Keys)
            {
                snapshotStatList = outputSnapshot[profile];
                if (snapshotStatList != null)
                {
                    foreach (SnapshotStat data in snapshotStatList)
                    {
                        if (data.Selected == true)
                        {
                            selectSnaphots.Add(data);
                        }
                    }
                }
            }

            return selectSnaphots;
        }

        /// <summary>
        /// Flattens FTotalSnapshots, a two-level map of connection profile to inner key to snapshot
        /// list, into one list. It includes every snapshot, whether selected or not.
        /// </summary>
        private List<SnapshotStat> GetTotalSnapshots()
        {
            List<SnapshotStat> totalSnapshots = new List<SnapshotStat>(); ;
            foreach (string connprof in FTotalSnapshots.Keys)
            {
                var connProfSnapshotList = FTotalSnapshots[connprof];
                foreach (string t in connProfSnapshotList.Keys)
                {
                    totalSnapshots.AddRange(connProfSnapshotList[t]);
                }
            }
            return totalSnapshots;
        }
        #endregion

        /// <summary>
        /// Resets one profile's cache to an empty dictionary instead of removing the key, so later
        /// lookups still find an entry. A null or empty name, or a profile that is not cached,
        /// leaves the cache as it is.
        /// </summary>
        private void ClearCachedDBValues(string connprof)
        {
            if (!string.IsNullOrEmpty(connprof) && DBValues.ContainsKey(connprof))
            {
                DBValues[connprof] = new Dictionary<string, object>();
            }
        }

        private void cbbEdtSourceSchema_QueryPopUp(object sender, CancelEventArgs e)
        {

        }


        /// <summary>
        /// Clicking the source link moves the page to the choose-source step.
        /// </summary>
        private void hypEdtSource_OpenLink(object sender, OpenLinkEventArgs e)
        {
            Navigate(UIAControl.ChooseSource);
        }

        private void textEditWorkloadName_Validating(object sender, CancelEventArgs e)
        {
            bool nameInUse = false;
            // An empty or whitespace-only name is replaced by the current set's name rather than
            // rejected, so validation still succeeds. Without a current set the name stays empty.
            bool isEmpty = string.IsNullOrEmpty(textEditWorkloadName.Text.Trim());
            if (isEmpty)
            {
                textEditWorkloadName.Text = CurrentSet != null ? CurrentSet.Name : string.Empty;
                e.Cancel = false;
                textEditWorkloadName.SelectAll();
                textEditWorkloadName.Focus();
            }
            else
            {
                // Only a name that differs from the current set's name is checked. The controller
                // receives the set ID and the candidate name, and a true result means the name is
                // already taken.
                if (CurrentSet != null && !textEditWorkloadName.Text.Equals(CurrentSet.Name))
                {
                    nameInUse = (bool)BaseExecuteUIToUI(UIToUI.ValidateSetName, UIAControl.Desc, new string[]
					{
						CurrentSet.ID,
						textEditWorkloadName.Text
					});
                    // On a clash the user is warned and the text goes back to the set's own name.
                    // Cancel stays false, so focus can leave, and the Validated handler then finds
                    // nothing to save.
                    if (nameInUse)
                    {
                        ZenmeMex.MessageBox.ShowMessage.Warning(string.Format(Z_WorkloadNameRepeatWarning, textEditWorkloadName.Text), MessageBoxButtons.OK);
                        textEditWorkloadName.Text = CurrentSet.Name;
                        e.Cancel = false;
                    }
                }
            }
        }

        /// <summary>
        /// Validated fires only when Validating did not cancel. Both branches above leave Cancel
        /// false, so every validation ends with a save attempt.
        /// </summary>
        private void textEditWorkloadName_Validated(object sender, EventArgs e)
        {
            SaveSetName();
        }

        /// <summary>
        /// Sends ModifySetName only when the text differs from the stored name, or when the stored
        /// name is null. The command carries the set returned by CurrentSet.IDCopy() with Name set
        /// to the edited text.
        /// </summary>
        private void SaveSetName()
        {
            if (CurrentSet != null)
            {
                if (CurrentSet.Name == null || !CurrentSet.Name.Equals(textEditWorkloadName.Text))
                {
                    Set set = CurrentSet.IDCopy();
                    set.Name = textEditWorkloadName.Text;
                    base.ExecuteInController(UIACommand.ModifySetName, set);
                }
            }
        }

        /// <summary>
        /// Forwards the given set to the Collect page through the UI-to-UI channel.
        /// </summary>
        private void Dotfuscator_Collect_Click(Set aSet)
        {
            BaseExecuteUIToUI(UIToUI.Collect, UIAControl.Collect, aSet);
        }

        /// <summary>
        /// Returns a one-entry map whose value is the ToString text of the current collect source.
        /// </summary>
        public IDictionary<string, string> GetCollectSource()
        {
            return new Dictionary<string, string>
                {
                    {"Collect Source", FSource.ToString()}
                };
        }

        /// <summary>
        /// Picks chart titles from the source, the connection state and whether the chart holds
        /// data. It returns at once when HandleChartTitileMessage is set, so other code can keep
        /// its own titles.
        /// </summary>
        public void SetChartTitleInstruction(bool hasPAInstance, bool connected)
        {
            if (HandleChartTitileMessage) return;
            string prefix = SQLWorkloadString.ToDisplayTextPrefix(FSource);
            if (HasSourceConnection())
            {
                // For PA, a chart with data shows the date title. Without data, a "no data" title
                // appears only when the PA fields are all ready and a date is chosen; otherwise
                // the title prompts for the missing selections.
                switch (FSource)
                {
                    case CollectSource.SSPA:
                        if (ucCriteriaTimeChart1.HasData())
                        {
                            ucCriteriaTimeChart1.SetStatChartMainTitle(TimeslotChartTitle(GetCurrentDate()));
                        }
                        else
                        {
                            if (ucCriteriaPA1.IsPAAllReady && HasSourceDate())
                            {
                                ucCriteriaTimeChart1.SetStatChartMainTitle("No data available for workload on " + GetCurrentDate().ToLongDateString());
                            }
                            else
                            {
                                ucCriteriaTimeChart1.SetStatChartMainTitle(string.Format("Select instance,database,login name to display {0} snapshots", prefix));
                            }
                        }

                        break;
                    // The profiler source uses both the statistics chart and the SQL count chart,
                    // so each branch sets two titles.
                    case CollectSource.SSSQLProfiler:
                        if (ucCriteriaTimeChart1.HasData())
                        {
                            ucCriteriaTimeChart1.SetStatChartMainTitle(TimeslotChartTitle(GetCurrentDate()));
                            ucCriteriaTimeChart1.SetSQLCountChartMainTitle("SQL summary for all user on " + GetCurrentDate().ToLongDateString());
                        }
                        else
                        {
                            if (ucCriteriaSQLProfiler.IsAllFieldReady && HasSourceDate())
                            {
                                ucCriteriaTimeChart1.SetSQLCountChartMainTitle("No user on " + GetCurrentDate().ToLongDateString());
                                ucCriteriaTimeChart1.SetStatChartMainTitle("No data available for workload on " + GetCurrentDate().ToLongDateString());
                            }
                            else
                            {
                                ucCriteriaTimeChart1.SetSQLCountChartMainTitle(string.Format("Select database,login name,datetime to display {0} information", prefix));
                                ucCriteriaTimeChart1.SetStatChartMainTitle(string.Format("Select database,login name,datetime to display {0} information", prefix));
                            }
                        }
                        break;
                    // Plan cache and exec-stats sources use the item chart instead of the time
                    // chart, and pass false as the second title argument.
                    case CollectSource.SSPlanCache:
                        if (ucCriteriaItemChart1.HasData())
                        {
                            ucCriteriaItemChart1.SetChartMainTitle(SGAChartTitle(), false);
                        }
                        else
                        {
                            ucCriteriaItemChart1.SetChartMainTitle("No statistics available", false);
                        }

                        break;
                    case CollectSource.SOSSQLExecStats:
                        if (ucCriteriaItemChart1.HasData())
                        {
                            ucCriteriaItemChart1.SetChartMainTitle(SoSSESGAChartTitle(), false);
                        }
                        else
                        {
                            ucCriteriaItemChart1.SetChartMainTitle("No statistics available", false);
                        }

                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Without a connection, PA and the item-chart sources ask the user to connect. The
                // profiler source asks for a trace file or table instead.
                switch (FSource)
                {
                    case CollectSource.SSPA:
                        ucCriteriaTimeChart1.SetStatChartMainTitle(Z_ConnectToViewWorkload);
                        break;
                    case CollectSource.SSPlanCache:
                    case CollectSource.SOSSQLExecStats:
                        ucCriteriaItemChart1.SetChartMainTitle(Z_ConnectToViewWorkload, false);
                        break;
                    case CollectSource.SSSQLProfiler:
                        ucCriteriaTimeChart1.SetStatChartMainTitle("Open a trace file or table to view workload");
                        ucCriteriaTimeChart1.SetSQLCountChartMainTitle("Open a trace file or table to view workload");
                        break;
                }
            }
        }


        /// <summary>
        /// Supplies its own error text only when the name is empty or whitespace; other invalid
        /// values keep the editor's default text.
        /// </summary>
        private void textEditWorkloadName_InvalidValue(object sender, InvalidValueExceptionEventArgs e)
        {
            bool isEmpty = string.IsNullOrEmpty(textEditWorkloadName.Text.Trim());
            if (isEmpty)
            {
                e.ErrorText = Z_WorkloadNameEmptyWarning;
            }
        }

        /// <summary>
        /// Looks up the cached privilege for the source profile, using "" as the key when the
        /// profile is null. It returns false when there is no entry or when the stored version
        /// matches the SQL2005 SP1/SP2 category mask, and true otherwise.
        /// </summary>
        private bool IsSupportedPlanCache()
        {
            bool isSupportPlanCache = false;

            ConnectionPrivilege priv = new ConnectionPrivilege();
            if (LatestPriv.TryGetValue((GetSourceConnectionProfile()) ?? "", out priv))
            {
                if (CommonConnectionProfile.MatchVersionCategory(priv.PrivAllModule.Version, DBVersionCategories.SQL2005SP2 | DBVersionCategories.SQL2005SP1))
                {
                    isSupportPlanCache = false;
                }
                else
                {
                    isSupportPlanCache = true;
                }
            }
            return isSupportPlanCache;
        }

        /// <summary>
        /// Puts the database and user editors into their unset state: null value, a
        /// "&lt;Default&gt;" placeholder and gray text. It also clears the database being parsed.
        /// </summary>
        private void InitDBAndUser()
        {
            ucDbaseUserList.DatabaseEditor.Properties.NullText = "<Default>";
            ucDbaseUserList.UserEditor.Properties.NullText = "<Default>";

            ucDbaseUserList.LueDatabse.EditValue = null;

            FCurrentParsingDatabase = string.Empty;
            ucDbaseUserList.DatabaseEditor.Properties.Appearance.ForeColor = Color.Gray;
            ucDbaseUserList.UserEditor.Properties.Appearance.ForeColor = Color.Gray;
        }

        /// <summary>
        /// Runs before the connection group changes. For PA with snapshots selected, Yes clears the
        /// PA editor, all cached snapshots and the PA selections, then refreshes the link text; No
        /// cancels, so the group stays as it was.
        /// </summary>
        private void ucChooseConnectionSource_OnSelectedGroupChanging(object sender, ChangingEventArgs e)
        {
            switch (FSource)
            {
                case CollectSource.SSPA:

                    if (GetSelectSnaphotsPA().Count != 0)
                    {
                        if (ShowMessage.Warning(rcUIA.ClearAllSelectedSnap, MessageBoxButtons.YesNo) ==
                            DialogResult.Yes)
                        {
                            ucCriteriaPA1.ClearAllData();
                            FTotalSnapshots.Clear();
                            PASelectSnaphots.Clear();

                            ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        // With nothing selected there is nothing to lose, so the PA editor is
                        // cleared without asking.
                        ucCriteriaPA1.ClearAllData();
                    }
                    break;
                case CollectSource.SSPlanCache:

                    ucCriteriaPlanCache.ClearSelectData();
                    // Plan cache also resets FSGAValue to Size along with its selection.
                    FSGAValue = SGAValue.Size;
                    break;
                case CollectSource.SOSSQLExecStats:
                    ucCriteriaSoSSE.ClearAllData();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Same prompt as the group change, but a database change keeps FTotalSnapshots and clears
        /// only the PA selections. Endisable then updates control states after either kind of
        /// clear.
        /// </summary>
        private void ucDbaseUserList_SelectedDBChanging(object sender, ChangingEventArgs e)
        {
            switch (FSource)
            {
                case CollectSource.SSPA:
                    if (GetSelectSnaphotsPA().Count != 0)
                    {
                        if (ShowMessage.Warning(rcUIA.ClearAllSelectedSnap, MessageBoxButtons.YesNo) ==
                            DialogResult.Yes)
                        {
                            ucCriteriaPA1.ClearAllData();
                            PASelectSnaphots.Clear();

                            ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                            Endisable();
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        ucCriteriaPA1.ClearAllData();
                        Endisable();
                    }
                    break;
                case CollectSource.SSPlanCache:

                    ucCriteriaPlanCache.ClearSelectData();
                    FSGAValue = SGAValue.Size;
                    break;
                case CollectSource.SOSSQLExecStats:
                    ucCriteriaSoSSE.ClearAllData();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Clears the database selection while both database handlers are detached, so the clear
        /// neither prompts nor reloads. Finally reattaches them even if the clear throws.
        /// </summary>
        private void ClearDatabase()
        {
            try
            {
                ucDbaseUserList.LueDatabse.EditValueChanging -= ucDbaseUserList_SelectedDBChanging;
                ucDbaseUserList.LueDatabse.EditValueChanged -= ucDbaseUserList_SelectedDBChanged;
                ucDbaseUserList.LueDatabse.EditValue = null;
                FCurrentParsingDatabase = String.Empty;

            }
            finally
            {
                ucDbaseUserList.LueDatabse.EditValueChanged += ucDbaseUserList_SelectedDBChanged;
                ucDbaseUserList.LueDatabse.EditValueChanging += ucDbaseUserList_SelectedDBChanging;
            }
        }

        /// <summary>
        /// Runs after the group change. The database selection and the item-chart, plan cache and
        /// exec-stats editors are reset before the new connection is tried.
        /// </summary>
        private void ucChooseConnectionSource_OnSelectedGroupChanged(object sender, System.EventArgs e)
        {
            ClearDatabase();

            if (FSource == CollectSource.SSPlanCache ||
                FSource == CollectSource.SOSSQLExecStats)
            {
                ucCriteriaItemChart1.ClearData();
                ucCriteriaItemChart1.ClearChart(ChartDataMatchType.UnSelect);
                ucCriteriaPlanCache.ClearSelectData();
                ucCriteriaItemChart1.Endisable();
                ucCriteriaPlanCache.Endisable(false);

                ucCriteriaSoSSE.ClearAllData();
                ucCriteriaSoSSE.Endisable();
            }




            UseConnectionAction = true;
            bool useConn = UseConnection();
            // If the connection cannot be used, the method stops here. The chart connection flags,
            // the database list and Endisable below are then not updated.
            if (useConn == false)
            {
                return;
            }

            // For plan cache, the method also stops early when the server matches the SQL2019
            // category or the privilege check fails.
            if (FSource == CollectSource.SSPlanCache && !string.IsNullOrEmpty(GetSourceConnectionProfile()))
            {
                TDBAccessHelper db = new TDBAccessHelper(GetSourceConnectionProfile());
                ConnectionPrivilege priv = new ConnectionPrivilege();
                bool privOK = CheckPrivilege(GetSourceConnectionProfile(), out priv);
                if (CommonConnectionProfile.MatchVersionCategory(db.SQLSvrVersion, DBVersionCategories.SQL2019))
                { 
                    return;
                }
                else if (!privOK)
                {
                    return;
                }

            }


            ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
            ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());

            // The database list is reloaded only while it is visible. Its handlers are detached
            // first, so the reset and reload do not fire the database-change prompt and refresh.
            if (ucDbaseUserList.Visible)
            {
                try
                {
                    ucDbaseUserList.LueDatabse.EditValueChanging -= ucDbaseUserList_SelectedDBChanging;
                    ucDbaseUserList.LueDatabse.EditValueChanged -= ucDbaseUserList_SelectedDBChanged;
                    ResetUcDbaseUserList();
                    ucDbaseUserList.InitialDBAndSchemaListWithCheckConnection();
                }
                finally
                {
                    ucDbaseUserList.LueDatabse.EditValueChanging += ucDbaseUserList_SelectedDBChanging;
                    ucDbaseUserList.LueDatabse.EditValueChanged += ucDbaseUserList_SelectedDBChanged;
                }


            }

            // For plan cache, fills the database combo and preselects the database that the
            // connection is currently using.
            if (FSource == CollectSource.SSPlanCache)
            {
                ucCriteriaPlanCache.FillDBCombox();
                TScanDBAccessHelper objHelper = new TScanDBAccessHelper(GetSourceConnectionProfile());
                if (objHelper != null)
                {
                    
                    ucCriteriaPlanCache.SetCurrentDB(objHelper.CurrentDatabase);
                }
            }

            Endisable();
        }

        /// <summary>
        /// Clears the chart that belongs to the current source, then refreshes privileges, control
        /// states and charts for the new database.
        /// </summary>
        private void ucDbaseUserList_SelectedDBChanged(object sender, EventArgs e)
        {
            try
            {
                switch (FSource)
                {
                    case CollectSource.SSPA:
                        ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.UnSelect, true);
                        ucCriteriaTimeChart1.Refresh();
                        break;
                    case CollectSource.SSPlanCache:
                    case CollectSource.SOSSQLExecStats:
                        ucCriteriaItemChart1.ClearChart(ChartDataMatchType.UnSelect);
                        ucCriteriaItemChart1.ClearData();
                        ucCriteriaItemChart1.Refresh();
                        break;
                }

                // The Changed handler is detached while the refresh below runs, so value changes
                // it causes do not re-enter this method. The finally block reattaches it.
                ucDbaseUserList.LueDatabse.EditValueChanged -= ucDbaseUserList_SelectedDBChanged;
                // When the list reports an error, the cursor is restored and focus returns to the
                // list. FCurrentParsingDatabase then keeps its previous value.
                if (!string.IsNullOrEmpty(ucDbaseUserList.ErrorMessage))
                {
                    this.Cursor = Cursors.Default;
                    ucDbaseUserList.Focus();
                }
                else
                {
                    FCurrentParsingDatabase = ucDbaseUserList.SelectedDatabase;
                }

                UseConnectionAction = true;
                CheckPrivilegeUpdateSchemaUpdateChart(GetSourceConnectionProfile());
                Endisable();
                RefleshBothChar(GetSourceConnectionProfile());


            }
            finally
            {
                ucDbaseUserList.LueDatabse.EditValueChanged += ucDbaseUserList_SelectedDBChanged; ;
            }
        }

        /// <summary>
        /// Follows the database handler, but records the selected user and neither detaches
        /// handlers nor sets UseConnectionAction.
        /// </summary>
        private void ucDbaseUserList_SelectedSchemaChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(ucDbaseUserList.ErrorMessage))
            {
                this.Cursor = Cursors.Default;
                ucDbaseUserList.Focus();
            }
            else
            {
                FCurrentParsingUser = ucDbaseUserList.SelectedUser;
            }

            CheckPrivilegeUpdateSchemaUpdateChart(GetSourceConnectionProfile());
            Endisable();
            RefleshBothChar(GetSourceConnectionProfile());
        }

        /// <summary>
        /// Callback from the table browser that shows the chosen trace table name in the location
        /// label.
        /// </summary>
        private void frmOpen_OnUpdateTraceTable(string aTraceTableName)
        {
            lblLoaction.Text = aTraceTableName;
        }

        /// <summary>
        /// Stores the browser's output, which the open-table handler reads after the dialog closes
        /// with OK.
        /// </summary>
        private void frmOpen_OnOutPutData(TraceTableProperty aOutPut)
        {
            SQLProBrowserData = aOutPut;
        }

        /// <summary>
        /// Proceeds only if IsOKOpen allows it. The browser's callbacks are subscribed on a form
        /// that is disposed at the end of the using block.
        /// </summary>
        private void hyperLinkOpenTable_Click(object sender, EventArgs e)
        {
            if (IsOKOpen())
            {
                using (frmTraceTableBrowser frm = new frmTraceTableBrowser())
                {
                    frm.OnUpdateTraceTable += frmOpen_OnUpdateTraceTable;
                    frm.OnOutPutData += frmOpen_OnOutPutData;

                    frm.MultiSelect = false;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // Before the new trace is opened, cached snapshots, profiler selections,
                        // the profiler editor and the time chart are all cleared, so no data from
                        // the previous trace remains.
                        FTotalSnapshots.Clear();
                        SQLProfileSelectSnaphots.Clear();
                        ucCriteriaSQLProfiler.ClearAll();

                        ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.UnSelect, true);
                        ucCriteriaTimeChart1.RefreshData();

                        Set set = GrabInputValues();

                        // When the browser returned output, the connection, database, trace table
                        // and schema are taken from it instead of the page's inputs.
                        if (SQLProBrowserData != null)
                        {
                            set.ConnectionProfile = SQLProBrowserData.ConnProfile;
                            set.Database = SQLProBrowserData.Database;
                            set.CollectCriteria.ProfilerSummary.TraceObjName = SQLProBrowserData.TraceTable;
                            set.CollectCriteria.ProfilerSummary.TraceObjOwner = SQLProBrowserData.Schema;
                        }

                        set.CollectCriteria.ProfilerSummary.TraceType = TraceType.Table;
                        OpenSQLProfilerObj(set, SetState.SetupCriteria);

                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when no profiler snapshots are selected, or when the user agrees to clear
        /// them. On Yes the chart's snapshots are deselected and the chart is refreshed; on No it
        /// returns false and changes nothing.
        /// </summary>
        private bool IsOKOpen()
        {
            bool bOK = false;
            if (this.GetSQLProfSelectSnaphots().Count > 0)
            {
                if (ShowMessage.Warning(rcUIA.ClearAllSelectedSnap, MessageBoxButtons.YesNo) ==
                DialogResult.Yes)
                {
                    SQLProfileSelectSnaphots.Clear();
                    ucCriteriaTimeChart1.UnSelectedAllSnaps();
                    ucCriteriaTimeChart1.RefreshData();
                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                    bOK = true;
                }

            }
            else
            {
                bOK = true;
            }
            return bOK;
        }

        /// <summary>
        /// Opens a single .trc file after the same clearing check as opening a table.
        /// </summary>
        private void hyperLinkOpenfile_Click(object sender, System.EventArgs e)
        {
            if (IsOKOpen())
            {
                using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
                {
                    openFileDialog1.Filter = "Trace File|*.trc";
                    openFileDialog1.FilterIndex = 1;
                    openFileDialog1.Multiselect = false;
                    openFileDialog1.RestoreDirectory = true;

                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        // The tools-match flag is reset to true before the new file is opened, so
                        // the trace warning hint reflects only this open.
                        IsInstallSQLServerToolsMatch = true;
                        FTotalSnapshots.Clear();
                        SQLProfileSelectSnaphots.Clear();
                        ucCriteriaSQLProfiler.ClearAll();

                        ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.UnSelect, true);
                        ucCriteriaTimeChart1.ClearDataTime();
                        lblLoaction.Text = openFileDialog1.FileName;
                        // Clearing the browser output keeps table metadata from an earlier table
                        // open from being used for this file. The file path in the label becomes
                        // the trace object name.
                        SQLProBrowserData = null;

                        Set set = GrabInputValues();

                        set.CollectCriteria.ProfilerSummary.TraceType = TraceType.File;
                        set.CollectCriteria.ProfilerSummary.TraceObjName = lblLoaction.Text;

                        OpenSQLProfilerObj(set, SetState.SetupCriteria);

                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                        Endisable();
                    }
                }
            }
        }

        /// <summary>
        /// Pauses the current set, if there is one; with no set the click does nothing.
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            if (CurrentSet != null)
            {
                DispatchPause(CurrentSet);
            }
        }

        private void pictureBoxSourceConn_MouseHover(object sender, EventArgs e)
        {
            toolTipController1.ShowHint(lblSourceConnWarning.Text);
        }

        private void pictureBoxSourceConn_MouseLeave(object sender, EventArgs e)
        {
            toolTipController1.HideHint();
        }

        /// <summary>
        /// The hint is empty when the tools are installed. Otherwise it shows the "not installed"
        /// message, replaced by the mismatch message when IsInstallSQLServerToolsMatch is false.
        /// </summary>
        private void picTraceFileWarn_MouseHover(object sender, EventArgs e)
        {
            string str=String.Empty;
            if (!IsInstallSQLServerTools)
            {
                str = rcUIA.InstallNotSQLServerTools;
                if (!IsInstallSQLServerToolsMatch)
                {
                    str = rcUIA.InstallSQLServerToolNotMatch;
                }
            }
            
            toolTipController1.ShowHint(str);
        }

        private void picTraceFileWarn_MouseLeave(object sender, EventArgs e)
        {
            toolTipController1.HideHint();
        }


    }
}
