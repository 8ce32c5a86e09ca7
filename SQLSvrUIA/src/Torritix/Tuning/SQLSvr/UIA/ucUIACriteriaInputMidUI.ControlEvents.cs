/*
 * Event handlers and helpers for the workload criteria page. They respond when the user changes
 * the connection group, database, schema or workload name, opens a trace file or trace table, or
 * when chart titles need refreshing, and most of them branch on FSource. Snapshots the user has
 * selected are cached in nested dictionaries: PASelectSnaphots, SQLProfileSelectSnaphots and
 * FTotalSnapshots. Several handlers ask before discarding them when any are selected. Handlers
 * that reset the database editor detach its EditValueChanging and EditValueChanged handlers first
 * and reattach them in finally, so changes made in code don't re-enter them. A rename passes from
 * Validating, which checks for duplicates, to Validated, which sends the name through the
 * controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torritix.Tuning.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Torritix.Tuning.SQLWorkload;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.Domain.Common;
using Torritix.Tuning.SQLSvr.TraceReader;
using Torritix.Tuning.SQLSvr.SQLWorkload;
using System.IO;

namespace Torritix.Tuning.SQLSvr.UIA
{
    public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        #region Private Method
        //Create operater dictionary in currently selecting TraceName, Database, User and Application
        private bool TryGetStoreAllSQLProfiSelectSnaphots(Dictionary<string, Dictionary<string, List<SnapshotStat>>> operaterDictarySQLPro, string traceObjName, string arg, string db, string user, string application, out Dictionary<string, List<SnapshotStat>> totalSelect)
        {
            // The key is the five strings joined with no separator, and a null part adds nothing.
            // For example, trace "T1", arg "SQLProSnaphots", database "db", user "u" and an empty
            // application give "T1SQLProSnaphotsdbu".
            string s = traceObjName + arg + db + user + application;
            // A missing key gets an empty inner dictionary, so the TryGetValue below always finds
            // an entry and totalSelect is never null. Callers iterate the result without checking
            // it.
            if (!operaterDictarySQLPro.ContainsKey(s))
            {
                operaterDictarySQLPro[s] = new Dictionary<string, List<SnapshotStat>>();
            }

            return operaterDictarySQLPro.TryGetValue(s, out totalSelect);
        }

        /// <summary>
        /// Gathers every SnapshotStat marked Selected, across all snapshot types, for the profiler
        /// criteria now shown. With no cached entry, the result is an empty list, not null.
        /// </summary>
        private List<SnapshotStat> GetSQLProfSelectSnaphots()
        {
            List<SnapshotStat> snapshotStats = new List<SnapshotStat>();

            CollectCriteria collectCriteria = new CollectCriteria();
            // Filling a fresh CollectCriteria from the profiler control makes the key's database,
            // user and application match what the control shows at this moment.
            ucCriteriaSQLProfiler.GrabInputValues(collectCriteria);

            Dictionary<string, List<SnapshotStat>> snaps;
            TryGetStoreAllSQLProfiSelectSnaphots(SQLProfileSelectSnaphots, GetProfileLocation(), "SQLProSnaphots", collectCriteria.ProfilerSummary.Database, collectCriteria.ProfilerSummary.User, collectCriteria.ProfilerSummary.ApplicationName, out snaps);
            foreach (string type in snaps.Keys)
            {
                List<SnapshotStat> snapshotstats = snaps[type];
                // Inner lists that are null are skipped, so only real snapshot lists are scanned.
                if (snapshotstats != null)
                {
                    foreach (SnapshotStat ss in snapshotstats)
                    {
                        if (ss.Selected)
                        {
                            snapshotStats.Add(ss);
                        }
                    }
                }
            }

            return snapshotStats;
        }

        /// <summary>
        /// Same scan as the profiler version, but the entry is looked up by the source connection
        /// profile, the "PASnaphots" tag, and the PA database, user, program and client-info values
        /// from ucCriteriaPA1.
        /// </summary>
        private List<SnapshotStat> GetSelectSnaphotsPA()
        {
            List<SnapshotStat> snapshotStats = new List<SnapshotStat>();

            CollectCriteria collectCriteria = new CollectCriteria();
            ucCriteriaPA1.GrabInputValues(collectCriteria);

            Dictionary<string, List<SnapshotStat>> snaps;
            TryGetStoreAllSelectSnaphotsPA(PASelectSnaphots, GetSourceConnectionProfile(), "PASnaphots", collectCriteria.PADBValue, collectCriteria.DBUserValue, collectCriteria.ProgramValue, collectCriteria.PAClientInfoValue, out snaps);
            foreach (string type in snaps.Keys)
            {
                List<SnapshotStat> snapshotstats = snaps[type];
                if (snapshotstats != null)
                {
                    foreach (SnapshotStat ss in snapshotstats)
                    {
                        if (ss.Selected)
                        {
                            snapshotStats.Add(ss);
                        }
                    }
                }
            }

            return snapshotStats;
        }

        /// <summary>
        /// Flattens FTotalSnapshots across every source and type into one list. Unlike the two
        /// methods above, it keeps snapshots whether or not they are Selected.
        /// </summary>
        private List<SnapshotStat> GetTotalSnapshots()
        {
            List<SnapshotStat> snapshotStats = new List<SnapshotStat>();

            foreach (string source in FTotalSnapshots.Keys)
            {
                Dictionary<string, List<SnapshotStat>> snaps = FTotalSnapshots[source];
                foreach (string type in snaps.Keys)
                {
                    snapshotStats.AddRange(snaps[type]);
                }
            }

            return snapshotStats;
        }

        /// <summary>
        /// Replaces the cached values for this profile with an empty dictionary. A null or empty
        /// profile is ignored, and a profile not already in DBValues is not added.
        /// </summary>
        private void ClearCachedDBValues(string connprof)
        {
            if (!string.IsNullOrEmpty(connprof) && DBValues.ContainsKey(connprof))
                DBValues[connprof] = new Dictionary<string, object>();
        }

        private void cbbEdtSourceSchema_QueryPopUp(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// The link moves the page to the choose-source control.
        /// </summary>
        private void hypEdtSource_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            Navigate(UIAControl.ChooseSource);
        }

        /// <summary>
        /// A non-blank name that differs from the loaded set's name is checked for duplicates
        /// against the set's ID. With no set loaded, no check is made and the text is kept as
        /// typed.
        /// </summary>
        private void textEditWorkloadName_Validating(object sender, CancelEventArgs e)
        {
            bool haveRepeatObj = false;
            bool isEmpty = String.IsNullOrEmpty(textEditWorkloadName.Text.Trim());
            // An empty or blank name is not kept while a set is loaded. The current set name is
            // put back, and focus may leave because Cancel stays false.
            if (isEmpty)
            {
                if (CurrentSet != null)
                    textEditWorkloadName.Text = CurrentSet.Name;
                e.Cancel = false;
                textEditWorkloadName.SelectAll();
                textEditWorkloadName.Focus();
                return;
            }
            else
            {
                if (CurrentSet != null)
                {
                    if (!textEditWorkloadName.Text.Equals(CurrentSet.Name))
                    {
                        // The returned object is unboxed straight to bool, so this UI-to-UI call
                        // must return a boxed bool.
                        haveRepeatObj = (bool)BaseExecuteUIToUI(UIToUI.ValidateSetName, ControlName, new string[] { CurrentSet.ID, textEditWorkloadName.Text });
                        if (haveRepeatObj)
                        {
                            // After the warning, the old name is restored. Validated then runs
                            // SaveSetName, which finds no change and sends nothing.
                            Torritix.Tuning.MessageBox.ShowMessage.Warning(String.Format(Z_WorkloadNameRepeatWarning, textEditWorkloadName.Text), MessageBoxButtons.OK);
                            textEditWorkloadName.Text = CurrentSet.Name;
                            e.Cancel = false; ;
                        }
                    }
                }
            }
        }

        private void textEditWorkloadName_Validated(object sender, EventArgs e)
        {
            // Validated runs only after Validating has let focus go, so the text here is either
            // the accepted new name or the restored one.
            SaveSetName();
        }

        /// <summary>
        /// Sends a rename only while a set is loaded and its stored name is null or differs from
        /// the editor text. The command gets an ID copy carrying the new name, and CurrentSet
        /// itself is not changed here.
        /// </summary>
        private void SaveSetName()
        {
            if (CurrentSet != null)
            {
                // string.Equals is case-sensitive, so changing "Load" to "load" counts as a rename
                // and is sent.
                if (CurrentSet.Name == null || !CurrentSet.Name.Equals(textEditWorkloadName.Text))
                {
                    Set set = CurrentSet.IDCopy();
                    set.Name = textEditWorkloadName.Text;
                    ExecuteInController(UIACommand.ModifySetName, set);
                }
            }
        }

        private void Dotfuscator_Collect_Click(Set aSet)
        {
            // Passes the given set to the Collect control through the UI-to-UI channel.
            BaseExecuteUIToUI(UIToUI.Collect, UIAControl.Collect, aSet);
        }
        #endregion
        #region Workload Collection Model

        /// <summary>
        /// A single-entry dictionary that reports the current FSource as text under the key
        /// "Collect Source".
        /// </summary>
        public IDictionary<string, string> GetCollectSource()
        {
            return new Dictionary<string, string>
                {
                    {"Collect Source", FSource.ToString()}
                };

        }

        /// <summary>
        /// Picks the chart headings for the current source. If the source has data, a computed
        /// title is used. If it has no data, a "no data" text appears only when the criteria are
        /// complete and a date exists; otherwise the user is prompted to select. Without a source
        /// connection, a connect or open prompt is shown. While HandleChartTitileMessage is set,
        /// nothing is changed.
        /// </summary>
        public void SetChartTitleInstruction(bool hasPAInstance, bool connected)
        {
            if (HandleChartTitileMessage)
            {
                return;
            }

            // strPrefix is the source's display text, inserted into the "select ... to display"
            // prompts.
            string strPrefix = SQLWorkloadString.ToDisplayTextPrefix(FSource);
            if (HasSourceConnection())
            {
                switch (FSource)
                {
                    case CollectSource.PerformanceAnalysis:
                        // The PA source uses only the stat chart. TimeslotChartTitle is built for
                        // the date returned by GetCurrentDate.
                        if (ucCriteriaTimeChart1.HasData())
                            ucCriteriaTimeChart1.SetStatChartMainTitle(TimeslotChartTitle(GetCurrentDate()));
                        else
                        {
                            // "No data" is shown only when every PA field is ready and a source
                            // date exists. Otherwise the user is told what still needs choosing.
                            if (ucCriteriaPA1.IsPAAllReady && HasSourceDate())
                                ucCriteriaTimeChart1.SetStatChartMainTitle("No data available for workload on " + GetCurrentDate().ToLongDateString());
                            else
                                ucCriteriaTimeChart1.SetStatChartMainTitle(String.Format("Select instance,database,login name to display {0} snapshots", strPrefix));
                        }
                        break;

                    case CollectSource.SQLProfiler:
                        // The profiler source sets two headings, the stat chart and the SQL count
                        // chart, and each branch keeps them in step.
                        if (ucCriteriaTimeChart1.HasData())
                        {
                            ucCriteriaTimeChart1.SetStatChartMainTitle(TimeslotChartTitle(GetCurrentDate()));
                            ucCriteriaTimeChart1.SetSQLCountChartMainTitle("SQL summary for all user on " + GetCurrentDate().ToLongDateString());
                        }
                        else
                        {
                            //when input information is correct will appear.

                            if (ucCriteriaSQLProfiler.IsAllFieldReady && HasSourceDate())
                            {
                                ucCriteriaTimeChart1.SetSQLCountChartMainTitle("No user on " + GetCurrentDate().ToLongDateString());
                                ucCriteriaTimeChart1.SetStatChartMainTitle("No data available for workload on " + GetCurrentDate().ToLongDateString());
                            }
                            else
                            {
                                ucCriteriaTimeChart1.SetSQLCountChartMainTitle(String.Format("Select database,login name,datetime to display {0} information", strPrefix));
                                ucCriteriaTimeChart1.SetStatChartMainTitle(String.Format("Select database,login name,datetime to display {0} information", strPrefix));

                            }
                        }
                        break;
                    case CollectSource.PlanCache:
                        // Plan cache and system overview use the item chart instead of the time
                        // chart, each with its own title builder.
                        if (ucCriteriaItemChart1.HasData())
                        {
                            ucCriteriaItemChart1.SetChartMainTitle(SGAChartTitle(), false);
                        }
                        else
                            ucCriteriaItemChart1.SetChartMainTitle("No statistics available", false);
                        break;
                    case CollectSource.SystemOverview:
                        if (ucCriteriaItemChart1.HasData())
                        {
                            ucCriteriaItemChart1.SetChartMainTitle(SoSSESGAChartTitle(), false);
                        }
                        else
                            ucCriteriaItemChart1.SetChartMainTitle("No statistics available", false);
                        break;
                }
            }
            else
            {
                // Without a source connection, only a prompt is shown. The profiler prompt asks
                // for a trace file or table because its data comes from opening one. PreMigration
                // matches no case here, so its titles are left unchanged.
                switch (FSource)
                {
                    case CollectSource.PerformanceAnalysis:
                        ucCriteriaTimeChart1.SetStatChartMainTitle(Z_ConnectToViewWorkload);

                        break;
                    case CollectSource.PlanCache:
                    case CollectSource.SystemOverview:
                        ucCriteriaItemChart1.SetChartMainTitle(Z_ConnectToViewWorkload, false);

                        break;
                    case CollectSource.SQLProfiler:
                        ucCriteriaTimeChart1.SetStatChartMainTitle("Open a trace file or table to view workload");
                        ucCriteriaTimeChart1.SetSQLCountChartMainTitle("Open a trace file or table to view workload");
                        break;
                }
            }
        }
        #endregion

        //The control can not be empty.
        private void textEditWorkloadName_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            // Supplies the editor's error text only when the name is blank; for other invalid
            // values, the editor's own text stays.
            bool isEmpty = String.IsNullOrEmpty(textEditWorkloadName.Text.Trim());
            if (isEmpty)
            {
                e.ErrorText = Z_WorkloadNameEmptyWarning;
            }
        }

        //check plancache virtual
        private bool IsSupportedPlanCache()
        {
            // Returns false when no privilege is cached for the source profile or when the cached
            // version is SQL Azure, and true otherwise. A null profile is looked up as "", because
            // a Dictionary rejects null keys.
            bool isSupportedPlanCache = false;
            ConnectionPrivilege priv;
            if (this.LatestPriv.TryGetValue(GetSourceConnectionProfile() ?? "", out priv))
            {
                if (ConnectionProfile.MatchVersionCategory(priv.PrivAllModule.Version, DBVersionCategories.SQLAzure))
                {
                    isSupportedPlanCache = false;
                }
                else
                {
                    isSupportedPlanCache = true;
                }
            }
            return isSupportedPlanCache;
        }

        //Initial Database and User control
        private void InitDBAndUser()
        {
            // Both editors show "<Default>" while they hold no value, drawn in gray.
            ucDbaseUserList.DatabaseEditor.Properties.NullText = "<Default>";
            ucDbaseUserList.UserEditor.Properties.NullText = "<Default>";
            ucDbaseUserList.LueDatabse.EditValue = null;
            // The parsing database is reset together with the editor so the two agree.
            FCurrentParsingDatabase = string.Empty;

            ucDbaseUserList.DatabaseEditor.Properties.Appearance.ForeColor = Color.Gray;
            ucDbaseUserList.UserEditor.Properties.Appearance.ForeColor = Color.Gray;
        }

        /// <summary>
        /// Runs before the connection group changes. For PA with selected snapshots, the user must
        /// confirm. Yes clears the PA criteria, all totals and the PA selection; No sets Cancel, so
        /// the old group stays. Plan cache clears its selection and resets FSGAValue to Buffer.
        /// </summary>
        private void ucChooseConnectionSource_OnSelectedGroupChanging(object sender, ChangingEventArgs e)
        {
            switch (FSource)
            {
                case CollectSource.PerformanceAnalysis:
                    if (GetSelectSnaphotsPA().Count > 0)
                    {
                        if (Torritix.Tuning.MessageBox.ShowMessage.Warning(rcUIA.ClearAllSelectedSnap, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            ucCriteriaPA1.ClearAllData();
                            // Here FTotalSnapshots is cleared as well. The database-change handler
                            // below keeps it.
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
                        ucCriteriaPA1.ClearAllData();
                    }
                    break;

                case CollectSource.PlanCache:
                    ucCriteriaPlanCache.ClearSelectData();
                    FSGAValue = SGAValue.Buffer;
                    break;
                case CollectSource.SystemOverview:
                    ucCriteriaSoSSE.ClearAllData();
                    break;
                case CollectSource.PreMigration:
                case CollectSource.SQLProfiler:
                    break;
            }
        }

        /// <summary>
        /// Same confirmation as the group change, but FTotalSnapshots is kept and Endisable
        /// refreshes the enabled state after the clear.
        /// </summary>
        private void ucDbaseUserList_SelectedDBChanging(object sender, ChangingEventArgs e)
        {

            switch (FSource)
            {
                case CollectSource.PerformanceAnalysis:
                    if (GetSelectSnaphotsPA().Count > 0)
                    {
                        if (Torritix.Tuning.MessageBox.ShowMessage.Warning(rcUIA.ClearAllSelectedSnap, MessageBoxButtons.YesNo) == DialogResult.Yes)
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

                case CollectSource.PlanCache:
                    ucCriteriaPlanCache.ClearSelectData();
                    FSGAValue = SGAValue.Buffer;
                    break;
                case CollectSource.SystemOverview:
                    ucCriteriaSoSSE.ClearAllData();
                    break;
                case CollectSource.PreMigration:
                case CollectSource.SQLProfiler:
                    break;
            }
        }

        #region Chooe Database change

        /// <summary>
        /// Detaching both editor handlers means setting EditValue to null raises no confirmation
        /// prompt and no reload. The finally block reattaches them even if the reset throws.
        /// </summary>
        private void ClearDatabase()
        {
            try
            {
                // Removing a new delegate instance works because delegates compare equal by target
                // and method.
                ucDbaseUserList.LueDatabse.EditValueChanging -= new ChangingEventHandler(ucDbaseUserList_SelectedDBChanging);
                ucDbaseUserList.LueDatabse.EditValueChanged -= new EventHandler(ucDbaseUserList_SelectedDBChanged);

                ucDbaseUserList.LueDatabse.EditValue = null;
                FCurrentParsingDatabase = string.Empty;
            }
            finally
            {
                ucDbaseUserList.LueDatabse.EditValueChanged += new EventHandler(ucDbaseUserList_SelectedDBChanged);
                ucDbaseUserList.LueDatabse.EditValueChanging += new ChangingEventHandler(ucDbaseUserList_SelectedDBChanging);
            }
        }

        /// <summary>
        /// The order matters. First the database is cleared and the item-chart criteria are reset.
        /// Then UseConnection decides whether to go on. For plan cache the server version and
        /// privilege are checked, then the chart connection flags are updated, the database and
        /// schema lists are reloaded with their handlers detached, and the plan-cache database list
        /// is filled.
        /// </summary>
        private void ucChooseConnectionSource_OnSelectedGroupChanged(object sender, EventArgs e)
        {
            ClearDatabase();
            if (FSource == CollectSource.PlanCache || FSource == CollectSource.SystemOverview)
            {
                ucCriteriaItemChart1.ClearData();
                ucCriteriaItemChart1.ClearChart(ChartDataMatchType.ExceptDisplay);
                ucCriteriaPlanCache.ClearSelectData();
                ucCriteriaItemChart1.Endisable();
                ucCriteriaPlanCache.Endisable(false);
                ucCriteriaSoSSE.ClearAllData();
                ucCriteriaSoSSE.Endisable();
            }

            // UseConnectionAction is set before UseConnection runs, and a false result ends the
            // handler before any chart or list is touched.
            UseConnectionAction = true;
            bool useconnection = UseConnection();
            if (!useconnection)
            {
                return;
            }

            if (FSource == CollectSource.PlanCache && !String.IsNullOrEmpty(GetSourceConnectionProfile()))
            {
                // The helper is created only to read the server version. CheckPrivilege always
                // runs before the version test and fills priv.
                TDBAccessHelper helper = new TDBAccessHelper(GetSourceConnectionProfile());
                ConnectionPrivilege priv = new ConnectionPrivilege();
                bool goodPriv = CheckPrivilege(GetSourceConnectionProfile(), out priv);
                // On SQL2000, the handler returns whatever the privilege result was; on later
                // versions, a failed privilege check also returns.
                if (ConnectionProfile.MatchVersionCategory(helper.SQLSvrVersion, DBVersionCategories.SQL2000))
                {
                    return;
                }
                else
                {
                    if (!goodPriv)
                        return;
                }
            }

            ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
            ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());

            if (ucDbaseUserList.Visible)
            {
                try
                {
                    ucDbaseUserList.LueDatabse.EditValueChanging -= new ChangingEventHandler(ucDbaseUserList_SelectedDBChanging);
                    ucDbaseUserList.LueDatabse.EditValueChanged -= new EventHandler(ucDbaseUserList_SelectedDBChanged);

                    // The list is reset and reloaded while its handlers are detached, so loading
                    // new items doesn't prompt the user or trigger the selected-database reload.
                    ResetUcDbaseUserList();
                    ucDbaseUserList.InitialDBAndSchemaListWithCheckConnection();
                }
                finally
                {
                    ucDbaseUserList.LueDatabse.EditValueChanging += new ChangingEventHandler(ucDbaseUserList_SelectedDBChanging);
                    ucDbaseUserList.LueDatabse.EditValueChanged += new EventHandler(ucDbaseUserList_SelectedDBChanged);
                }
            }

            // The lookup uses the profile name in upper case, so names differing only in case
            // share one entry.
            if (FSource == CollectSource.PlanCache && ValidPlanCache[GetSourceConnectionProfile().ToUpper()])
            {
                ucCriteriaPlanCache.FillDBCombox();
                var helper = new TScanDBAccessHelper(GetSourceConnectionProfile());
                if (helper != null)
                    ucCriteriaPlanCache.SetCurrentDB(helper.CurrentDatabase);
            }
            // Endisable runs last, so enabled states reflect the reloaded lists and charts.
            Endisable();
        }

        /// <summary>
        /// Clears the chart for the current source, then records the selected database unless the
        /// list reports an error. It then rechecks privileges, refreshes the schema and charts, and
        /// reapplies the enabled state.
        /// </summary>
        private void ucDbaseUserList_SelectedDBChanged(object sender, EventArgs e)
        {
            try
            {
                switch (FSource)
                {
                    case CollectSource.PerformanceAnalysis:
                        ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.ExceptDisplay, true);
                        ucCriteriaTimeChart1.Refresh();
                        break;

                    case CollectSource.PlanCache:
                    case CollectSource.SystemOverview:
                        ucCriteriaItemChart1.ClearChart(ChartDataMatchType.ExceptDisplay);
                        ucCriteriaItemChart1.ClearData();
                        ucCriteriaItemChart1.Refresh();
                        break;
                    case CollectSource.SQLProfiler:
                        break;
                }
                // Only the Changed handler is detached while this runs, so a database change made
                // inside it doesn't call it again. The Changing handler stays attached.
                ucDbaseUserList.LueDatabse.EditValueChanged -= new EventHandler(ucDbaseUserList_SelectedDBChanged);
                if (!String.IsNullOrEmpty(ucDbaseUserList.ErrorMessage))
                {
                    Cursor = Cursors.Default;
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
                ucDbaseUserList.LueDatabse.EditValueChanged += new EventHandler(ucDbaseUserList_SelectedDBChanged);
            }
        }

        /// <summary>
        /// Like the database handler, but it records FCurrentParsingUser and detaches no handlers.
        /// </summary>
        private void ucDbaseUserList_SelectedSchemaChanged(object sender, EventArgs e)
        {
            if (!String.IsNullOrEmpty(ucDbaseUserList.ErrorMessage))
            {
                Cursor = Cursors.Default;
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
        #endregion

        #region Open SQL Profiler
        private void frmOpen_OnUpdateTraceTable(string aTraceTableName)
        {
            // Callback from the trace table browser; the chosen table name becomes the location
            // label.
            lblLoaction.Text = aTraceTableName;
        }

        private void frmOpen_OnOutPutData(TraceTableProperty aOutPut)
        {
            // Stores the browser's output, which the open-table handler reads after the dialog
            // returns OK.
            SQLProBrowserData = aOutPut;
        }
        /// <summary>
        /// Runs only after IsOKOpen agrees. On OK, every cached snapshot and the profiler criteria
        /// are cleared. A set is then built from the inputs, the browser's connection, database,
        /// table and schema override it when given, and it is opened as a SQL table trace in the
        /// setup-criteria state.
        /// </summary>
        private void hyperLinkOpenTable_Click(object sender, EventArgs e)
        {
            if (this.IsOKOpen())
            {
                using (frmTraceTableBrowser DFtablebrowser = new frmTraceTableBrowser())
                {
                    DFtablebrowser.OnUpdateTraceTable += new Torritix.Tuning.SQLSvr.Common.delegate_AddSelectedTraceTable(frmOpen_OnUpdateTraceTable);
                    DFtablebrowser.OnOutPutData += new Torritix.Tuning.SQLSvr.Common.delagate_OutPutData(frmOpen_OnOutPutData);
                    DFtablebrowser.MultiSelect = false;

                    if (DFtablebrowser.ShowDialog() == DialogResult.OK)
                    {
                        FTotalSnapshots.Clear();
                        SQLProfileSelectSnaphots.Clear();
                        ucCriteriaSQLProfiler.ClearAll();
                        ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.ExceptDisplay, true);
                        ucCriteriaTimeChart1.RefreshData();
                        Set set = GrabInputValues();
                        // When no browser data is present, the set keeps the values from
                        // GrabInputValues, and only its trace type is changed.
                        if (SQLProBrowserData != null)
                        {
                            set.ConnectionProfile = SQLProBrowserData.ConnProfile;
                            set.Database = SQLProBrowserData.Database;
                            set.CollectCriteria.ProfilerSummary.TraceObjName = SQLProBrowserData.TraceTable;
                            set.CollectCriteria.ProfilerSummary.TraceObjOwner = SQLProBrowserData.Schema;
                        }
                        set.CollectCriteria.ProfilerSummary.TraceType = Torritix.Tuning.SQLSvr.TraceReader.TraceType.SQLTable;
                        OpenSQLProfilerObj(set, SetState.SetupCriteria);
                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                    }
                }
            }
        }

        //Return true(SelectSnaphots == 0) or  false(SelectSnaphots > 0)
        private bool IsOKOpen()
        {
            // Answering No returns false, and the caller opens nothing. Yes clears only the
            // profiler selection and the chart's selected marks. FTotalSnapshots is left for the
            // caller to clear.
            bool retValue = false;
            if (GetSQLProfSelectSnaphots().Count > 0)
            {
                if (Torritix.Tuning.MessageBox.ShowMessage.Warning(rcUIA.ClearAllSelectedSnap, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    SQLProfileSelectSnaphots.Clear();

                    ucCriteriaTimeChart1.UnSelectedAllSnaps();
                    ucCriteriaTimeChart1.RefreshData();

                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                    retValue = true;
                }
            }
            else
            {
                retValue = true;
            }
            return retValue;
        }

        /// <summary>
        /// Opens one .trc file. IsInstallSQLServerToolsMatch is set to true before the trace opens,
        /// and it controls which hint picTraceFileWarn shows later.
        /// </summary>
        private void hyperLinkOpenfile_Click(object sender, EventArgs e)
        {
            if (this.IsOKOpen())
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = "Trace File|*.trc";
                    //Set a filter index of the file to filter by
                    dlg.FilterIndex = 1;
                    dlg.Multiselect = false;
                    //Restores the current directory to the original value when the user browses from the dialog
                    dlg.RestoreDirectory = true;
                    DialogResult result = dlg.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        IsInstallSQLServerToolsMatch = true;
                        FTotalSnapshots.Clear();
                        SQLProfileSelectSnaphots.Clear();
                        ucCriteriaSQLProfiler.ClearAll();
                        ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.ExceptDisplay, true);
                        ucCriteriaTimeChart1.ClearDataTime();
                        lblLoaction.Text = dlg.FileName;
                        // Clearing the browser data keeps table details from an earlier open out
                        // of this file-based set.
                        SQLProBrowserData = null;
                        Set set = GrabInputValues();
                        set.CollectCriteria.ProfilerSummary.TraceType = Torritix.Tuning.SQLSvr.TraceReader.TraceType.File;
                        // The label was just set to the dialog's full path, so the trace object
                        // name is that path.
                        set.CollectCriteria.ProfilerSummary.TraceObjName = lblLoaction.Text;
                        OpenSQLProfilerObj(set, SetState.SetupCriteria);
                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                        Endisable();
                    }
                }
            }
        }
        #endregion

        private void btnAbort_Click(object sender, EventArgs e)
        {
            // With no set loaded, the abort button does nothing; otherwise the current set is
            // paused.
            if (CurrentSet != null)
            {
                DispatchPause(CurrentSet);
            }
        }

        private void pictureBoxSourceConn_MouseHover(object sender, EventArgs e)
        {
            // The hint shows the current text of the source-connection warning label.
            toolTipController1.ShowHint(lblSourceConnWarning.Text);
        }

        private void pictureBoxSourceConn_MouseLeave(object sender, EventArgs e)
        {
            toolTipController1.HideHint();
        }

        private void picTraceFileWarn_MouseHover(object sender, EventArgs e)
        {
            string str_TraceWarning = String.Empty;
            // With the tools reported installed, the hint is empty. Otherwise
            // IsInstallSQLServerToolsMatch selects the message: true gives the not-installed text
            // and false gives the mismatch text.
            if (!IsInstallSQLServerTools)
            {
                str_TraceWarning = IsInstallSQLServerToolsMatch ? rcUIA.InstallNotSQLServerTools : rcUIA.InstallSQLServerToolNotMatch;
            }
            toolTipController1.ShowHint(str_TraceWarning);
        }
    }
}
