/*
 * Handles events for a criteria-input page: connection changes, chart selections and the
 * per-source criteria sub-controls, each dispatching on the collect source held in FSource. When a
 * connection arrives, the handler switches to the UI thread and records the connection. For the
 * page's own source connection it then rechecks privilege, runs per-source repository checks and
 * refreshes the chart; a failed privilege check marks the connection as not OK and clears the
 * chart. Time-chart selections are stored per source (PA or SQL Profiler) and read back for link
 * text, tooltips and the merged snapshot list. Most handlers end with Endisable so control
 * enablement follows each change, and UserChanging is toggled around steps that must not run
 * user-change logic.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.SQLSvr.UIA
{
    public partial class ucUIACriteriaInputMidUI:UIAPageMidLvl
    {        
        #region basic/init functions
        private void InitHelp()
        {
            // Points the help provider at the file from GetSqlHelpFile; AssignHelp later picks a
            // topic inside that file for the current source.
            this.hlpCriteriaInput.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
        }
        #endregion

        #region ControlEventHandler
        /// <summary>
        /// Runs when a connection profile becomes connected, then decides whether the page's source
        /// connection needs rechecking and its chart redrawing.
        /// </summary>
        private void TConnectionManager_OnConnected(ConnectionProfile aProfile)
        {
            // Invoke runs the delegate synchronously on the thread that owns the control's handle,
            // so the UI members below can be touched whatever thread raises the event.
            this.Invoke(new MethodInvoker(
                            delegate
                                {
                                    // Evaluated before Connected(cp) runs, so it reflects the
                                    // state before this notification was handled.
                                    bool bflag = !IsConnectedAlready(aProfile.ProfileString);
                                    bool bRefeshTimeChart = false;
                                    string cp = aProfile.ProfileString;
                                    Connected(cp);
                                    // Source work happens only when a set is loaded and the check
                                    // was not started by the connection edit itself; otherwise
                                    // only enablement is updated.
                                    if (CurrentSet != null && !IsCheckConnectionOfSelfConnectionEdit)
                                    {
                                        if (bflag)
                                        {
                                            this.ucChooseConnectionSource.GetConnectionInfo();

                                            // Only a connection that matches the page's source
                                            // profile leads to the privilege check and chart
                                            // refresh; other profiles just reach Endisable.
                                            if (IsSameConnection(cp, this.GetSourceConnectionProfile()))
                                            {
                                                CheckPrivilegeUpdateSchemaUpdateChart(cp);

                                                bRefeshTimeChart = true;
                                            }
                                        }
                                    }
                                    // Enablement is recomputed for every notification, and before
                                    // the chart refresh so the refresh sees the updated controls.
                                    Endisable();

                                    // The refresh uses the current source profile from
                                    // GetSourceConnectionProfile, not cp.
                                    if (bRefeshTimeChart)
                                        RefleshBothChar(GetSourceConnectionProfile());
                                }
                            ));
        }

        /// <summary>
        /// Redraws the chart with a StartEndDateChange match, but only when cp is connected and
        /// passes CheckPrivilege, and then only if the current source is ready.
        /// </summary>
        private void RefleshBothChar(string cp)
        {
            ConnectionPrivilege dataConnPrivilege = new ConnectionPrivilege();
            
            if (IsConnectedAlready(cp) && CheckPrivilege(cp, out dataConnPrivilege))
            {
                // PA needs all PA criteria ready and a source date, Plan Cache and SoSSE need
                // their validation to pass, and any other source (for example SQL Profiler)
                // refreshes at once.
                switch (FSource) 
                {
                    case CollectSource.SSPA:
                        if (ucCriteriaPA1.IsPAAllReady && HasSourceDate())
                            RefreshChart(ChartDataMatchType.StartEndDateChange, true);
                        break;
                    case CollectSource.SSPlanCache:
                        if (IsPlanCacheValided())
                            RefreshChart(ChartDataMatchType.StartEndDateChange, true);
                        break;
                    case CollectSource.SSSoSSE:
                        if (IsSoSSValidated())
                            RefreshChart(ChartDataMatchType.StartEndDateChange, true);
                        break;
                    default:
                        RefreshChart(ChartDataMatchType.StartEndDateChange, true);
                        break;
                }
            }
        }
        /// <summary>
        /// On a passing privilege check, records the profile as OK for the current source, runs
        /// that source's repository or instance checks and tells its chart it has a connection. On
        /// failure, records the profile as not OK and empties that source's chart.
        /// </summary>
        private void CheckPrivilegeUpdateSchemaUpdateChart(string cp)
        {
            ConnectionPrivilege dataConnPrivilege = new ConnectionPrivilege();            
            if (IsConnectedAlready(cp) && CheckPrivilege(cp, out dataConnPrivilege))
            {
                UserChanging = false;	//disable any device user logic temporarily

                // OKConnection is looked up first by source and then by profile string, so the
                // same profile can be OK for one source and not for another.
                OKConnection[FSource][cp] = true;

                switch (FSource) 
                {
                    case CollectSource.SSSQLProfiler:
                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                        break;
                    case CollectSource.SSPA:
                        // UseConnectionAction works as a one-shot flag: it is cleared before
                        // CheckForPARep, so the status message and repository check run once per
                        // requested use of the connection.
                        if (UseConnectionAction)
                        {
                            pictureBoxSourceConn.Visible = false;
                            lblSourceConnWarning.Visible = true;
                            hypConnect.Visible = !lblSourceConnWarning.Visible;
                            // The status label replaces the icon and link, and Refresh repaints at
                            // once so the message shows while CheckForPARep runs on this thread.
                            lblSourceConnWarning.Text = "Checking current database if this is a PA Repository database...";
                            this.Refresh();
                            UseConnectionAction = false;
                            CheckForPARep();
                            // UserChanging is false here (set above) and is raised only around
                            // Endisable; the finally block restores it even if Endisable throws.
                            bool bDataSourceChanging = UserChanging;
                            try
                            {
                                UserChanging = true;
                                Endisable();
                            }
                            finally
                            {
                                UserChanging = bDataSourceChanging;
                            }
                        }
                        //Session Analyzer -> refresh Level and Session value when change connection by GetInstanceFromEngine
                        if (IsPAValidated() && IsPAVersionIsMatch())
                        {
                            ucCriteriaPA1.GetInstanceFromEngine();
                        }
                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                        break;
                    case CollectSource.SSPlanCache:
                        // Unlike PA and SoSSE, the Plan Cache repository check is not gated by
                        // UseConnectionAction and runs on every successful pass.
                        CheckForPlanCacheRep();
                        ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                        break;
                    case CollectSource.SSSoSSE:
                        if (UseConnectionAction)
                        {
                            pictureBoxSourceConn.Visible = false;
                            lblSourceConnWarning.Visible = true;
                            hypConnect.Visible = !lblSourceConnWarning.Visible;
                            // Same one-shot pattern as the PA branch, with CheckForSoSSE as the
                            // check.
                            lblSourceConnWarning.Text = "Checking current database if SSR enable...";
                            this.Refresh();
                            UseConnectionAction = false;
                            CheckForSoSSE();
                            bool bDataSourceChanging = UserChanging;
                            try
                            {
                                UserChanging = true;
                                Endisable();
                            }
                            finally
                            {
                                UserChanging = bDataSourceChanging;
                            }
                            // The instance list is loaded only when validation passes after
                            // CheckForSoSSE has run.
                            if(IsSoSSValidated())
                            {
                                ucCriteriaSoSSE.GetInstanceListFromEngine();
                            }
                        }
                        ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                        break;
                    default:
                        break;
                }              
                // The success path always ends with UserChanging true, whatever value it had
                // before the call.
                UserChanging = true;
            }
            else
            {
                // Only a non-empty profile is recorded as failed; an empty one leaves OKConnection
                // untouched.
                if (!string.IsNullOrEmpty(cp))
                    OKConnection[FSource][cp] = false;
                // Each source clears the chart it uses: the item chart for Plan Cache and SoSSE,
                // the time chart for PA and SQL Profiler.
                switch (FSource)
                {
                    case CollectSource.SSPlanCache:
                    case CollectSource.SSSoSSE:
                        ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                        ucCriteriaItemChart1.ClearChart(ChartDataMatchType.StartEndDateChange);
                        ucCriteriaItemChart1.ClearData();
                        break;
                    case CollectSource.SSPA:
                    case CollectSource.SSSQLProfiler:
                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                        // The second argument is true only for SQL Profiler.
                        ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.StartEndDateChange, FSource == CollectSource.SSSQLProfiler);
                        ucCriteriaTimeChart1.ClearData();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// A profile update takes the same path as clicking the connect link (see
        /// hypConnect_OpenLink).
        /// </summary>
        private void cc_OnProfileUpdated()
        {
            UseConnection();
        }
        #endregion

        #region data related
        /// <summary>
        /// Copies the set's source database into the list and into FCurrentParsingDatabase when it
        /// is non-empty; an empty value keeps the previous selection. Enablement is then
        /// recomputed.
        /// </summary>
        private void UpdataDBAndUser(Set aSet)
        {
            if (!string.IsNullOrEmpty(aSet.SourceDatabase))
            {
                ucDbaseUserList.SelectedDatabase = aSet.SourceDatabase;
                FCurrentParsingDatabase = aSet.SourceDatabase;
            }
            UpdataDBAndUser();
        }
        private void UpdataDBAndUser()
        {
            // Enabled only when the connection chooser is enabled, the source profile is non-empty
            // and connected, the set is in setup stage, and neither a collect check nor an advise
            // check is running for this set.
            ucDbaseUserList.Enabled = this.ucChooseConnectionSource.Enabled && !string.IsNullOrEmpty(GetSourceConnectionProfile()) && IsConnected(GetSourceConnectionProfile()) && UIAState.IsSetupStage(CurrentSet.State)
                                        && !ConcurrentHit(CurrentSet.ID, Processing.CheckCollect)
                                        && !ConcurrentHit(CurrentSet.ID, Processing.CheckAdvise);
        }

        #endregion

        /// <summary>
        /// A database change refills the user combo and selects the connection's current user; a
        /// user change feeds the Plan Cache value for the current FSGAValue into the item chart and
        /// reloads it.
        /// </summary>
        private void ucCriteriaPlanCache_OnPlanCacheConnProfileChanged(ZenmeMex.SQLSvr.SQLWorkload.ConnProfileChanged aConnInfo)
        {
            if (aConnInfo == ZenmeMex.SQLSvr.SQLWorkload.ConnProfileChanged.DB)
            {
                string source = this.GetSourceConnectionProfile();
                if (!String.IsNullOrEmpty(source))
                {
                    //update user
                    this.ucCriteriaPlanCache.FillUserCombox();
                    // A helper built from the source profile supplies CurrentUser, so the user
                    // selected by default is the one the connection logs in as.
                    TDBAccessHelper dataOfConnectionPlanCache = new TDBAccessHelper(source);
                    if (dataOfConnectionPlanCache != null)
                        this.ucCriteriaPlanCache.SetCurrentUser(dataOfConnectionPlanCache.CurrentUser);
                }
            }
            else if (aConnInfo == ZenmeMex.SQLSvr.SQLWorkload.ConnProfileChanged.User)
            {
                //refresh chart
                //for default all
                ucCriteriaItemChart1.SetSelectedData(ucCriteriaPlanCache.GetValue(this.FSGAValue));
                ucCriteriaItemChart1.RefreshData();
                Endisable();
            }
        }

        /// <summary>
        /// Maps the requested statistic to a column name and loads its snapshots through the
        /// controller. It returns null when the source profile is empty or CheckConnection fails.
        /// </summary>
        private List<SnapshotStat> ucCriteriaPlanCache_OnLoadDBStatistic(DBStatistics aStatistic)
        {
            SGAGraphArgument arg = new SGAGraphArgument();
            arg.SetID = this.CurrentSet.ID;
            arg.ConnectionProfile = this.GetSourceConnectionProfile();
            arg.Database = this.ucCriteriaPlanCache.Database;
            string strStatistic = string.Empty;

            // For example, TotalWorkerTime gives "Total_Worker_Time"; an enum value not listed
            // leaves the name empty.
            switch (aStatistic)
            {
                case DBStatistics.TotalWorkerTime:
                    strStatistic = @"Total_Worker_Time";
                    break;
                case DBStatistics.TotalLogicalReads:
                    strStatistic = "Total_Logical_Reads";
                    break;
                case DBStatistics.TotalElapsedTime:
                    strStatistic = "Total_Elapsed_Time";
                    break;
                case DBStatistics.TotalPhysicalRead:
                    strStatistic = "Total_Physical_Reads";
                    break;
                case DBStatistics.TotalLogicalWriters:
                    strStatistic = "Total_Logical_Writes";
                    break;
            }

            List<SnapshotStat> listRet = null;
            if (!string.IsNullOrEmpty(arg.ConnectionProfile) && CheckConnection(arg.ConnectionProfile))
            {
                arg.Argument = strStatistic;
                // The wait cursor spans only the controller call, which runs on this thread.
                this.Cursor = Cursors.WaitCursor;
                listRet = this.ExecuteInController(UIACommand.GetPlanCacheDBStatistic, arg) as List<SnapshotStat>;
                this.Cursor = Cursors.Default;
            }

            return listRet;
        }

        /// <summary>
        /// Only aArg is used, to switch the chart mode; value is not read.
        /// </summary>
        private void ucCriteriaSGA1_OnSGAValueQuery(ZenmeMex.SQLSvr.SQLWorkload.SGAValue aArg, object value)
        {
            SetSGAChartMode(aArg);
        }

        /// <summary>
        /// In Plan Cache mode, a selected chart item is fed back into the Plan Cache criteria: as
        /// the database in Instance mode, or as the user in Schema mode.
        /// </summary>
        private void ucCriteriaItemChart1_OnSelectionChanged(object sender, System.EventArgs e)
        {
            switch (this.FSource)
            {
                case CollectSource.SSPlanCache:
                    string strValue = ucCriteriaItemChart1.GetSelection();
                    switch (this.FSGAValue)
                    {
                        case ZenmeMex.SQLSvr.SQLWorkload.SGAValue.Instance:
                            ucCriteriaPlanCache.Database = strValue;
                            break;
                        case ZenmeMex.SQLSvr.SQLWorkload.SGAValue.Schema:
                            // The shared-SQL entry is a chart item, not a user, so selecting it
                            // does not change User.
                            if (strValue != "Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER")
                                ucCriteriaPlanCache.User = strValue;
                            break;
                    }
                    break;
                case CollectSource.SSSoSSE:
                    break;
            }
            Endisable();
        }

        /// <summary>
        /// The time chart passes false as the third argument, and the item chart handler below
        /// passes true through a different helper.
        /// </summary>
        private List<ZenmeMex.SQLWorkload.PopupLabelsEntry> ucCriteriaTimeChart1_OnGetToolTip(SnapshotStat arg, bool aFromStat)
        {
            return SQLWorkloadString.ToPopupLabelsArgument(this.FSource, arg, false, aFromStat, IsSupportedPlanCache());
        }

        private List<PopupLabelsEntry> ucCriteriaItemChart1_OnGetToolTip(ZenmeMex.SQLWorkload.SnapshotStat arg, bool aFromStat)
        {
            return CriteriaUtil.ToPopupLabelsArgument(FSource, arg, true, aFromStat, IsSupportedPlanCache());
        }

        /// <summary>
        /// Both SGA instance graph kinds are labelled "# of SQL"; every other graph takes its field
        /// name from ActualStatFieldName for the current source.
        /// </summary>
        private string ucCriteriaChart1_OnGetFieldName(CriteriaGraphData arg)
        {
            switch (arg)
            {
                case CriteriaGraphData.SGA_Shared_SQL_Instances:
                case CriteriaGraphData.SGA_Schema_Instances:
                    return "# of SQL";
                default:
                    return SQLWorkloadString.ActualStatFieldName(this.FSource, arg);
            }
        }

        /// <summary>
        /// For PA and SQL Profiler, starts from the total snapshot list and merges in selection
        /// state from that source's stored selections; if the total list is empty it falls back to
        /// the chart's own data. Other sources get null.
        /// </summary>
        protected List<ZenmeMex.SQLWorkload.SnapshotStat> ucCriteriaTimeChart1_OnGetFormSnapshots()
        {
            List<SnapshotStat> listSecected = null;
            switch (this.FSource)
            {
                case CollectSource.SSPA:
                    //so that "NA" is not returned when only loading PA
                    listSecected = this.GetTotalSnapshots();
                    // GetTotalSnapshots must not return null here, since Count is read without a
                    // check.
                    if (listSecected.Count > 0)
                    {
                        this.MergeSnaphotsSelectProperty(listSecected, this.GetSelectSnaphotsPA());
                    }
                    else
                        listSecected = this.ucCriteriaTimeChart1.GetData();
                    return listSecected;
                case CollectSource.SSSQLProfiler:
                    listSecected = this.GetTotalSnapshots();
                    if (listSecected.Count > 0)
                    {
                        this.MergeSnaphotsSelectProperty(listSecected, this.GetSQLProfSelectSnaphots());
                    }
                    else
                        listSecected = this.ucCriteriaTimeChart1.GetData();
                    return listSecected;
                default:
                    return null;
            }

        }

        /// <summary>
        /// Each stat is stored under the current criteria values and its own start date, with true
        /// as the final argument. PA stores under the source connection profile, SQL Profiler under
        /// GetProfileLocation.
        /// </summary>
        protected void ucCriteriaTimeChart1_OnUpdateSelectedSnapshot(List<SnapshotStat> aDataSource)
        {
            //only add, will not remove including unselected
            switch (this.FSource)
            {
                case CollectSource.SSPA:
                    CollectCriteria arg = new CollectCriteria();
                    ucCriteriaPA1.GrabInputValues(arg);
                    foreach (SnapshotStat aStat in aDataSource)
                    {
                        this.StoreSelectSnaphotsPA(this.PASelectSnaphots,
                                             this.GetSourceConnectionProfile(),
                                             "PASnaphots",
                                             arg.PADBValue,
                                             arg.DBUserValue,
                                             arg.ProgramValue,
                                             arg.PAClientInfoValue,
                                             aStat.Start.ToShortDateString(),
                                             aStat,
                                             true);
                    }
                    // The link text is refreshed after all stats are stored, so its count includes
                    // the additions.
                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                    break;
                case CollectSource.SSSQLProfiler:
                    CollectCriteria arg1 = new CollectCriteria();
                    ucCriteriaSQLProfiler.GrabInputValues(arg1);
                    foreach (SnapshotStat aStat in aDataSource)
                    {
                        this.StoreSQLProfSelectSnaphots(this.SQLProfileSelectSnaphots,
                                            this.GetProfileLocation(),
                                            "SQLProSnaphots",
                                            arg1.ProfilerSummary.Database,
                                            arg1.ProfilerSummary.User,
                                            arg1.ProfilerSummary.ApplicationName,
                                            aStat.Start.ToShortDateString(),
                                            aStat,
                                            true);
                    }
                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                    break;
            }
        }

        /// <summary>
        /// The link is enabled only when total snapshots exist and, for PA or SQL Profiler, that
        /// source's criteria are all ready; other sources need only snapshots.
        /// </summary>
        protected bool ucCriteriaTimeChart1_OnShowSnapshotsLinkEnalbe()
        {
            if (this.GetTotalSnapshots().Count > 0)
            {
                bool linkEnabled = true;
                switch (this.FSource)
                {
                    case CollectSource.SSPA:
                        linkEnabled = ucCriteriaPA1.IsPAAllReady;
                        break;
                    case CollectSource.SSSQLProfiler:
                        linkEnabled = ucCriteriaSQLProfiler.IsAllFieldReady;
                        break;
                }
                return linkEnabled;
            }
            return false;
        }

        /// <summary>
        /// Refills the date combo just before it opens, and only while the set is in setup stage,
        /// so the list reflects the latest stored engine times.
        /// </summary>
        private void ComboBoxDateEdit_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (CurrentSet != null && UIAState.IsSetupStage(CurrentSet.State))
            {
                switch (this.FSource)
                {
                    case CollectSource.SSSQLProfiler:
                        List<string> theValues = GetDBValuesArgument("SQLProDateTimeList");
                        List<string> toStrings = new List<string>();
                        // "D" is the long date pattern, and with InvariantInfo the result does not
                        // depend on the user's culture; the PA branch below uses ToLongDateString,
                        // which follows the current culture.
                        string p = "D";
                        foreach (string theValue in theValues)
                        {
                            toStrings.Add(SQLWorkloadXML.EngineTimeToDateTime(theValue).ToString(p,
                                                                                      System.Globalization.
                                                                                          DateTimeFormatInfo.
                                                                                          InvariantInfo));
                        }
                        CriteriaUtil.RefillCombo(ucCriteriaTimeChart1.ComboBoxDateEdit, toStrings, false);
                        break;
                    case CollectSource.SSPA:
                        List<string> inStrings = new List<string>();
                        List<KeyValueString> keyValues = ucCriteria_OnGetDBKeyValuesArgument("PALaterDateTime");
                        foreach (KeyValueString keyValue in keyValues)
                        {
                            inStrings.Add(SQLWorkloadXML.EngineTimeToDateTime(keyValue.Value).ToLongDateString());
                        }
                        CriteriaUtil.RefillCombo(ucCriteriaTimeChart1.ComboBoxDateEdit, inStrings, false);
                        break;
                }
            }
        }

        /// <summary>
        /// The date combo is enabled for PA or SQL Profiler only when their criteria are ready;
        /// Plan Cache, SoSSE and all other sources always allow it.
        /// </summary>
        protected bool ucCriteriaTimeChart1_OnSelectDateComboxEnable()
        {
            switch (this.FSource)
            {
                case CollectSource.SSPA:
                    if (this.ucCriteriaPA1.IsPAAllReady)
                    {
                        return true;
                    }
                    return false;
                case CollectSource.SSSQLProfiler:
                    if (ucCriteriaSQLProfiler.IsAllFieldReady)
                        return true;
                    return false;
                case CollectSource.SSPlanCache:
                case CollectSource.SSSoSSE:
                default:
                    return true;
            }
        }

        //Begin VIEWGRID methods

        protected string ucCriteriaTimeChart1_OnGetViewGridToolTip()
        {
            //set down chart tooltip
            int HintsCount = 0;

        
            // Lists at most C_SHOWHINTSCOUNT snapshots, then adds one "..." and stops. With a
            // limit of 3 and 5 snapshots the tip has 3 lines plus "..."; with exactly 3 the loop
            // ends without "...". Other sources return null.
            switch (FSource)
            {
                case CollectSource.SSPA:
                    List<string> tobuildTooptip = new List<string>();
                    List<SnapshotStat> listsanppot = this.GetSelectSnaphotsPA();
                    foreach (SnapshotStat aStat in listsanppot)
                    {
                        if (HintsCount < C_SHOWHINTSCOUNT)
                        {
                            HintsCount = HintsCount + 1;
                            tobuildTooptip.Add(aStat.StartTimeTextLong + " " + aStat.Start.ToLongDateString());
                        }
                        else
                        {
                            tobuildTooptip.Add("...");
                            break;
                        }
                    }
                    
                    return SQLWorkloadString.ConcatElement(tobuildTooptip,"\n");
                case CollectSource.SSSQLProfiler:
                    List<string> tobuildTooptip1 = new List<string>();
                    List<SnapshotStat> listsanppot1 =GetSQLProfSelectSnaphots();
                    foreach (SnapshotStat aStat in listsanppot1)
                    {
                        if (HintsCount < C_SHOWHINTSCOUNT)
                        {
                            HintsCount = HintsCount + 1;
                            tobuildTooptip1.Add(aStat.StartTimeTextLong + " " + aStat.Start.ToLongDateString());
                        }
                        else
                        {
                            tobuildTooptip1.Add("...");
                            break;
                        }
                    }
                    return SQLWorkloadString.ConcatElement(tobuildTooptip1,"\n");
            }
            return null;
        }

        /// <summary>
        /// For example, 4 selected PA snapshots give "4 (View)"; the default branch returns the
        /// same format for zero.
        /// </summary>
        protected string ucCriteriaTimeChart1_OnGetSnapshotsLinkText()
        {
            const string aStr = " (View)";
            switch (this.FSource)
            {
                case CollectSource.SSPA:
                    int paCount = GetSelectSnaphotsPA().Count;
                    return paCount.ToString() + aStr;
                case CollectSource.SSSQLProfiler:
                    return GetSQLProfSelectSnaphots().Count.ToString() + aStr;
                default:
                    return "0 (View)";
            }
        }

        /// <summary>
        /// Date changes from the criteria controls and from the time chart both go through
        /// DateChanged.
        /// </summary>
        private void ucCriteria_OnDateChanged(object sender, EventArgs e)
        {
            DateChanged();
        }

        //Handler started here!!!!
        private void ucCriteriaPA1_OnClearPADateTime(object sender, EventArgs e)
        {
            ucCriteriaTimeChart1.ClearDataTime();
            ucCriteriaTimeChart1.ClearData();
            string strPrefix = SQLWorkloadString.ToDisplayTextPrefix(this.FSource);
            ucCriteriaTimeChart1.SetStatChartMainTitle(string.Format("Select instance,database,login name to display {0} snapshots", strPrefix));
            return;
        }

        /// <summary>
        /// Clearing the PA selection also empties FTotalSnapshots, then refreshes the link text and
        /// enablement.
        /// </summary>
        private void ucCriteriaPA1_OnClearSelectSnaps(object sender, EventArgs e)
        {
            this.PASelectSnaphots.Clear();
            this.FTotalSnapshots.Clear();
            ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
            Endisable();
        }

        /// <summary>
        /// Same as the PA handler above, but it clears the SQL Profiler selection list.
        /// </summary>
        private void ucCriteriaAWR1_OnClearSelectSnaps(object sender, EventArgs e)
        {
            this.SQLProfileSelectSnaphots.Clear();
            this.FTotalSnapshots.Clear();
            ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
            Endisable();
        }

        /// <summary>
        /// Reports the stored PA selection count to the criteria control.
        /// </summary>
        private int ucCriteriaPA1_OnGetSelectSnaphots()
        {
            return GetSelectSnaphotsPA().Count;
        }

        private int ucCriteriaAWR1_OnGetSelectSnaphots()
        {
            return GetSQLProfSelectSnaphots().Count;
        }
        #region shared with CriteriaUIAControl

        /// <summary>
        /// Thin pass-throughs that let the criteria controls read stored database values through
        /// this page.
        /// </summary>
        private List<string> ucCriteria_OnGetDBValuesArgument(string aArg)
        {
            return GetDBValuesArgument(aArg);
        }

        private List<KeyValueString> ucCriteria_OnGetDBKeyValuesArgument(string aArg)
        {
            return GetDBKeyValuesArgument(aArg);
        }

        /// <summary>
        /// SoSSE reads its values through its own lookup, GetDBValuesSOSSEArgument.
        /// </summary>
        private List<string> ucCriteriaSoSSE_OnGetDBValuesArgument(string aArg)
        {
            return GetDBValuesSOSSEArgument(aArg);
        }

        #endregion

        private void ucCriteriaTimeChart1_OnDateChanged(object sender, EventArgs e)
        {
            DateChanged();
        }

        /// <summary>
        /// Stores the chart's current selection under the date chosen in the combo, not each stat's
        /// own start date, and passes no trailing true argument, unlike the update handler above.
        /// </summary>
        private void ucCriteriaTimeChart1_OnSelectionChanged(object sender, EventArgs e)
        {
            switch (this.FSource)
            {
                case CollectSource.SSPA:
                    CollectCriteria arghost = new CollectCriteria();
                    ucCriteriaPA1.GrabInputValues(arghost);

                    StoreSelectSnaphotsPA(this.PASelectSnaphots,
                                          this.GetSourceConnectionProfile(),
                                          "PASnaphots",
                                          arghost.PADBValue,
                                          arghost.DBUserValue,
                                          arghost.ProgramValue,
                                          arghost.PAClientInfoValue,
                                          this.ucCriteriaTimeChart1.ComboDateTime.ToShortDateString(),
                                          this.ucCriteriaTimeChart1.GetSelectedData());
                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                    break;
                case CollectSource.SSSQLProfiler:
                    CollectCriteria argTrace = new CollectCriteria();
                    ucCriteriaSQLProfiler.GrabInputValues(argTrace);
                    StoreSQLProfSelectSnaphots(this.SQLProfileSelectSnaphots,
                        this.GetProfileLocation(),
                        "SQLProSnaphots",
                        argTrace.ProfilerSummary.Database,
                        argTrace.ProfilerSummary.User,
                        argTrace.ProfilerSummary.ApplicationName,
                        this.ucCriteriaTimeChart1.ComboDateTime.ToShortDateString(),
                        this.ucCriteriaTimeChart1.GetSelectedData());
                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                    break;
                case CollectSource.SSPlanCache:
                case CollectSource.SSSoSSE:
                default:
                    break;
            }
            // Enablement is recomputed for every source, including those that store nothing.
            Endisable();
        }

        /// <summary>
        /// A manual refresh uses an ExactValueMatch with false, unlike the StartEndDateChange with
        /// true used after connecting; nothing happens without a current set.
        /// </summary>
        private void ucCriteriaChart1_OnRefreshChart(object sender, EventArgs e)
        {
            if( CurrentSet != null)
                RefreshChart(ChartDataMatchType.ExactValueMatch, false);
        }

        #region help
        /// <summary>
        /// Picks the help topic for the given source; any source not listed gets the general
        /// SQL_Sources topic.
        /// </summary>
        private void AssignHelp(CollectSource aSource)
        {
            HelpTopics helpTopic;
            switch (aSource)
            {
                case CollectSource.SSSQLProfiler:
                    helpTopic = HelpTopics.SQL_from_SQL_Profiler;
                    break;
                case CollectSource.SSPA:
                    helpTopic = HelpTopics.SQL_from_Performance_Analysis;
                    break;
                case CollectSource.SSSoSSE:
                    helpTopic = HelpTopics.SQL_from_Server_Side_SQLRecording;
                    break;
                case CollectSource.TemplateFile:
                    helpTopic = HelpTopics.SQL_from_SQL_Template;
                    break;
                case CollectSource.SSPlanCache:
                    helpTopic = HelpTopics.SQL_from_Plan_Cache_File;
                    break;
                default:
                    helpTopic = HelpTopics.SQL_Sources;
                    break;
            }

            THelpFile.AssignHelpTopic(hlpCriteriaInput, this, helpTopic);

        }
        #endregion

        #region private

        /// <summary>
        /// Clicking the connect link runs the same UseConnection path as a profile update.
        /// </summary>
        private void hypConnect_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            UseConnection();
        }
        #endregion
    }
}
