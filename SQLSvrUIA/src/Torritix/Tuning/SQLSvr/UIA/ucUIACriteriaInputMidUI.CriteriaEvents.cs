/*
 * Event handlers for a criteria input control that drive its child criteria controls and charts
 * according to the current collect source held in FSource. Plan cache statistics are fetched
 * through the controller. Snapshot selections for the PA and SQL profile sources are stored in
 * separate lists, then counted and summarised for link text and tooltips. Connection notifications
 * check privilege, record the result per source and profile in OKConnection, and either refresh
 * the charts or clear them. Shared fields such as FSGAValue, FTotalSnapshots, UserChanging and
 * UseConnectionAction link the handlers, and most of them finish with Endisable() so that enabled
 * states are recomputed after each change.
 */
namespace Torritix.Tuning.SQLSvr.UIA
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Windows.Forms;
    using Tuning.Common;
    using Torritix.Tuning.SQLWorkload;
    using Torritix.Tuning.SQLSvr.SQLWorkload;
    using DevExpress.XtraEditors.Controls;
    using Torritix.Tuning.SQLSvr.Common;
    using Torritix.Tuning.SQLSvr.Business.Common;

    using DevExpress.XtraEditors;
    using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;

    public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        #region Plan for Cache event

        /// <summary>
        /// Builds a graph argument from the current set ID, the source connection profile and the
        /// plan cache control's database, then asks the controller for per-snapshot statistics. It
        /// returns null when the profile is empty or the connection check fails. It also returns
        /// null when the controller result is not a List&lt;SnapshotStat&gt;, because of the "as"
        /// cast. CurrentSet must be non-null, since its ID is read unconditionally.
        /// </summary>
        private List<SnapshotStat> ucCriteriaPlanCache_OnLoadDBStatistic(DBStatistics aStatistic)
        {
            SGAGraphArgument Argument = new SGAGraphArgument();
            Argument.SetID = CurrentSet.ID;
            Argument.ConnectionProfile = GetSourceConnectionProfile();
            Argument.Database = ucCriteriaPlanCache.Database;
            string sDBStatistic = String.Empty;
            // Each mapped case produces a column name spelled exactly like the enum member. Any
            // unmapped value keeps the initial String.Empty, and that value is still sent to the
            // controller.
            switch (aStatistic)
            { 
                case DBStatistics.Total_Worker_Time:
                    sDBStatistic = "Total_Worker_Time";
                    break;
                case DBStatistics.Total_Logical_Reads:
                    sDBStatistic = "Total_Logical_Reads";
                    break;
                case DBStatistics.Total_Elapsed_Time:
                    sDBStatistic = "Total_Elapsed_Time";
                    break;
                case DBStatistics.Total_Physical_Reads:
                    sDBStatistic = "Total_Physical_Reads";
                    break;
                case DBStatistics.Total_Logical_Writes:
                    sDBStatistic = "Total_Logical_Writes";
                    break;
            }
            // Short-circuit evaluation means CheckConnection is only called for a non-empty
            // profile.
            if (!String.IsNullOrEmpty(Argument.ConnectionProfile) && CheckConnection(Argument.ConnectionProfile))
            {
                Argument.Argument = sDBStatistic;

                // The wait cursor covers the blocking controller call, and the default cursor
                // comes back once it returns.
                Cursor = Cursors.WaitCursor;
                List<SnapshotStat> RetVal = ExecuteInController.Invoke(UIACommand.GetPlanCacheDBStatistic, Argument) as List<SnapshotStat>;
                Cursor = Cursors.Default;

                return RetVal;
            }
            return null;
        }

        /// <summary>
        /// Handles two kinds of change. A source connection change refills the user combo and
        /// preselects the login of a helper opened on that profile. A statistic selection change
        /// pushes the chosen values into the item chart.
        /// </summary>
        private void ucCriteriaPlanCache_OnPlanCacheConnProfileChanged(ConnProfileChanged aConnInfo)
        {
            if (aConnInfo == ConnProfileChanged.SourceConnect)
            {
                string CP = GetSourceConnectionProfile();
                if (!String.IsNullOrEmpty(CP))
                {
                    // The user combo is filled before SetCurrentUser, so the current user can be
                    // matched against the refreshed list.
                    ucCriteriaPlanCache.FillUserCombox();

                    TDBAccessHelper ADBAccess = new TDBAccessHelper(CP);
                    if (ADBAccess != null)
                    {
                        ucCriteriaPlanCache.SetCurrentUser(ADBAccess.CurrentUser);
                    }
                }
            }
            else if (aConnInfo == ConnProfileChanged.StatisticSelection)
            {
                // GetValue picks the values for the SGA dimension held in FSGAValue. The chart is
                // refreshed after the selection is set, and Endisable then re-evaluates the
                // controls that depend on that selection.
                ucCriteriaItemChart1.SetSelectedData(ucCriteriaPlanCache.GetValue(FSGAValue));
                ucCriteriaItemChart1.RefreshData();
                Endisable();
            }
        }
        #endregion

        #region SQLPrfofile and PA event
        /// <summary>
        /// Only the SGA value kind is used; it switches the chart mode.
        /// </summary>
        private void ucCriteriaSGA1_OnSGAValueQuery(SGAValue aArg, object value)
        {
            SetSGAChartMode(aArg);
        }

        /// <summary>
        /// Only the PlanCache source reacts to an item chart selection. The selected text becomes
        /// the database filter or the user filter, depending on FSGAValue, and other dimensions are
        /// ignored. Endisable runs for every source.
        /// </summary>
        private void ucCriteriaItemChart1_OnSelectionChanged(object sender, EventArgs e)
        {
            switch (FSource)
            {
                case CollectSource.PlanCache:
                    string strValue = ucCriteriaItemChart1.GetSelection();

                    switch (FSGAValue)
                    { 
                        case SGAValue.DATABASE:
                            ucCriteriaPlanCache.Database = strValue;
                            break;

                        case SGAValue.USER_NAME:
                            // A selection equal to this literal is not copied into the User
                            // filter, so the previous user stays in place.
                            if (strValue != "Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER")
                            {
                                ucCriteriaPlanCache.User = strValue;
                            }
                            break;
                    }
                    break;

                case CollectSource.StolenMemorySE:
                    break;
            }

            Endisable();
        }

        /// <summary>
        /// Differs from the item chart tooltip handler in both the helper class used and the third
        /// argument, which is false here and true there.
        /// </summary>
        private List<PopupLabelsInstruction> ucCriteriaTimeChart1_OnGetToolTip(SnapshotStat arg, bool aFromStat)
        {
            return SQLWorkloadString.ToPopupLabelsArgument(FSource, arg, false, aFromStat, IsSupportedPlanCache());
        }

        private List<PopupLabelsInstruction> ucCriteriaItemChart1_OnGetToolTip(SnapshotStat arg, bool aFromStat)
        {
            return CriteriaUtil.ToPopupLabelsArgument(FSource, arg, true, aFromStat, IsSupportedPlanCache());
        }

        /// <summary>
        /// Both database-grouped graph kinds share the label "# of SQL". Every other graph kind
        /// takes its field name from the current source.
        /// </summary>
        private string ucCriteriaChart1_OnGetFieldName(CriteriaGraphData arg)
        {
            switch (arg)
            { 
                case CriteriaGraphData.PRESTIGE_DB:
                    return "# of SQL";
                case CriteriaGraphData.TOP_SQL_BY_DB:
                    return "# of SQL";
                default:
                    return SQLWorkloadString.ActualStatFieldName(FSource, arg);
            }
        }

        /// <summary>
        /// For PA and SQLProfile, a non-empty total snapshot list gets the selection state of that
        /// source's stored selection merged into it, and that list is returned. An empty list falls
        /// back to the chart's own data. Other sources return null. GetTotalSnapshots must not
        /// return null, because Count is read directly.
        /// </summary>
        protected List<SnapshotStat> ucCriteriaTimeChart1_OnGetFormSnapshots()
        {
            List<SnapshotStat> RetVal = null;
            switch (FSource)
            {
                case CollectSource.PA:
                    RetVal = GetTotalSnapshots();
                    if (RetVal.Count > 0)
                    {
                        // The merge target is the same list object that is returned, so the caller
                        // receives the merged list.
                        MergeSnaphotsSelectProperty(RetVal, GetSelectSnaphotsPA());
                    }
                    else
                    {
                        RetVal = ucCriteriaTimeChart1.GetData();
                    }
                    return RetVal;

                case CollectSource.SQLProfile:
                    RetVal = GetTotalSnapshots();
                    if (RetVal.Count > 0)
                    {
                        MergeSnaphotsSelectProperty(RetVal, GetSQLProfSelectSnaphots());
                    }
                    else
                    {
                        RetVal = ucCriteriaTimeChart1.GetData();
                    }
                    return RetVal;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Stores every snapshot in aDataSource as selected. The PA entries are keyed by the source
        /// connection profile, and the SQL profile entries by the profile location. Each key also
        /// holds a fixed tag, the filter values read from the criteria control, and the snapshot's
        /// own start date. This differs from the row selection handler, which uses the combo date
        /// and omits the trailing true argument.
        /// </summary>
        protected void ucCriteriaTimeChart1_OnUpdateSelectedSnapshot(List<SnapshotStat> aDataSource)
        {
            switch (FSource)
            {
                case CollectSource.PA:
                    CollectCriteria PCriteria = new CollectCriteria();
                    // GrabInputValues fills the new criteria object, so the stored keys reflect
                    // the filters at the moment of this call.
                    ucCriteriaPA1.GrabInputValues(PCriteria);

                    foreach (SnapshotStat Snaphots in aDataSource)
                    {
                        StoreSelectSnaphotsPA(PASelectSnaphots, GetSourceConnectionProfile(), "PASnaphots", PCriteria.PADBValue, PCriteria.DBUserValue, PCriteria.ProgramValue, PCriteria.PAClientInfoValue, Snaphots.Start.ToShortDateString(), Snaphots, true);
                    }

                    // The link text shows the selection count, so it is refreshed after the store.
                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                    break;

                case CollectSource.SQLProfile:
                    CollectCriteria SCriteria = new CollectCriteria();
                    ucCriteriaSQLProfiler.GrabInputValues(SCriteria);

                    foreach (SnapshotStat Snaphots in aDataSource)
                    {
                        StoreSQLProfSelectSnaphots(SQLProfileSelectSnaphots, GetProfileLocation(), "SQLProSnaphots", SCriteria.ProfilerSummary.Database, SCriteria.ProfilerSummary.User, 
                            SCriteria.ProfilerSummary.ApplicationName, Snaphots.Start.ToShortDateString(), Snaphots, true);
                    }

                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                    break;
            }
        }

        /// <summary>
        /// The snapshots link is enabled only when total snapshots exist. For PA and SQLProfile it
        /// also needs the matching criteria control to report all fields ready. Any other source
        /// with snapshots enables it.
        /// </summary>
        protected bool ucCriteriaTimeChart1_OnShowSnapshotsLinkEnalbe()
        {
            if (GetTotalSnapshots().Count > 0)
            {
                bool linkEnabled = true;
                switch (FSource)
                { 
                    case CollectSource.PA:
                        linkEnabled = ucCriteriaPA1.IsPAAllReady;
                        break;
                    case CollectSource.SQLProfile:
                        linkEnabled = ucCriteriaSQLProfiler.IsAllFieldReady;
                        break;
                }

                return linkEnabled;
            }
            return false;
        }

        /// <summary>
        /// The date list is rebuilt each time the popup opens, but only when a set exists and is in
        /// its setup stage. Otherwise the combo keeps its previous items.
        /// </summary>
        private void ComboBoxDateEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((CurrentSet != null) && (UIAState.IsSetupStage(CurrentSet.State)))
            {
                if (FSource == CollectSource.SQLProfile)
                {
                    List<String> dateTimeList = GetDBValuesArgument("SQLProDateTimeList");

                    List<String> D = new List<string>();
                    // "D" is the standard long date pattern. Formatting with the invariant culture
                    // makes the SQL profile dates read the same under any user locale. The PA
                    // branch instead uses ToLongDateString, which follows the current culture.
                    string dateFormat = @"D";
                    foreach (String dateTime in dateTimeList)
                    {
                        D.Add(SQLWorkloadXML.EngineTimeToDateTime(dateTime).ToString(dateFormat, DateTimeFormatInfo.InvariantInfo));
                    }

                    CriteriaUtil.RefillCombo(ucCriteriaTimeChart1.ComboBoxDateEdit, D, false);
                }
                else if (FSource == CollectSource.PA)
                {
                    List<String> DT = new List<string>();
                    // PA dates come as key/value pairs, and only the Value part is converted to a
                    // date.
                    List<KeyValueString> dateTimeList = ucCriteria_OnGetDBKeyValuesArgument("PALaterDateTime");
                    foreach (KeyValueString dateTime in dateTimeList)
                    {
                        DT.Add(SQLWorkloadXML.EngineTimeToDateTime(dateTime.Value).ToLongDateString());
                    }
                    CriteriaUtil.RefillCombo(ucCriteriaTimeChart1.ComboBoxDateEdit, DT, false);
                }
            }

        }
        /// <summary>
        /// For PA and SQL profile, the date combo is enabled only when the criteria control reports
        /// readiness. Every other source leaves it enabled.
        /// </summary>
        protected bool ucCriteriaTimeChart1_OnSelectDateComboxEnable()
        {
            switch (FSource)
            {
                case CollectSource.PA:
                    if (ucCriteriaPA1.IsPAAllReady)
                    {
                        return true;
                    }
                    return false;
                case CollectSource.SQLProfile:
                    if (ucCriteriaSQLProfiler.IsAllFieldReady)
                    {
                        return true;
                    }
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Lists at most C_SHOWHINTSCOUNT selected snapshots, one per line, as start time text
        /// followed by the long date. When more remain, a single "..." line is added and the loop
        /// stops. For example, with a limit of 3 and five selected snapshots, the tooltip has three
        /// entries plus "...", so four lines. loopTime starts at zero on each call.
        /// </summary>
        protected string ucCriteriaTimeChart1_OnGetViewGridToolTip()
        {
            int loopTime = 0;
            switch (FSource)
            {
                case CollectSource.PA:
                    List<String> StrPA = new List<string>();
                    List<SnapshotStat> DataSourcePA = GetSelectSnaphotsPA();
                    foreach (SnapshotStat aSnapshotStat in DataSourcePA)
                    {
                        if (loopTime < C_SHOWHINTSCOUNT)
                        {
                            loopTime++;
                            StrPA.Add(aSnapshotStat.StartTimeTextLong + " " + aSnapshotStat.Start.ToLongDateString());
                        }
                        else
                        {
                            StrPA.Add("...");
                            break;
                        }
                    }
                    return SQLWorkloadString.ConcatElement(StrPA, "\n");
                case CollectSource.SQLProfile:
                    List<String> StrSQ = new List<string>();
                    List<SnapshotStat> DataSourceSQ = GetSQLProfSelectSnaphots();
                    foreach (SnapshotStat aSnapshotStat in DataSourceSQ)
                    {
                        if (loopTime < C_SHOWHINTSCOUNT)
                        {
                            loopTime++;
                            StrSQ.Add(aSnapshotStat.StartTimeTextLong + " " + aSnapshotStat.Start.ToLongDateString());
                        }
                        else
                        {
                            StrSQ.Add("...");
                            break;
                        }
                    }
                    return SQLWorkloadString.ConcatElement(StrSQ, "\n");
                default:
                    return null;
            }
        }

        /// <summary>
        /// The text is the selection count followed by " (View)". For example, four selected PA
        /// snapshots give "4 (View)". Sources without a selection list always show "0 (View)".
        /// </summary>
        protected string ucCriteriaTimeChart1_OnGetSnapshotsLinkText()
        {
            string ShowHint = " (View)";
            switch (FSource)
            {
                case CollectSource.PA:
                    int PASnapCount = GetSelectSnaphotsPA().Count;
                    return PASnapCount.ToString() + ShowHint;
                case CollectSource.SQLProfile:
                    return GetSQLProfSelectSnaphots().Count.ToString() + ShowHint;
                default:
                    return "0" +  ShowHint;
            }
        }

        /// <summary>
        /// Date changes from the criteria controls go to the same DateChanged routine as the time
        /// chart's own date change.
        /// </summary>
        private void ucCriteria_OnDateChanged(object sender, EventArgs e)
        {
            DateChanged();
        }

        /// <summary>
        /// Empties the chart's date and data and replaces the main title with a prompt that names
        /// the current source, so no stale PA snapshots remain visible.
        /// </summary>
        private void ucCriteriaPA1_OnClearPADateTime(object sender, EventArgs e)
        {
            ucCriteriaTimeChart1.ClearDataTime();
            ucCriteriaTimeChart1.ClearData();
            string StatPrefixTitle = SQLWorkloadString.ToDisplayTextPrefix(FSource);
            ucCriteriaTimeChart1.SetStatChartMainTitle(String.Format("Select instance,database,login name to display {0} snapshots", StatPrefixTitle));
        }

        /// <summary>
        /// Clears the PA selection and the shared total snapshot list together, which leaves the
        /// count, the link text and the merge in the snapshot getter consistent. Endisable then
        /// updates controls that depend on a selection.
        /// </summary>
        private void ucCriteriaPA1_OnClearSelectSnaps(object sender, EventArgs e)
        {
            PASelectSnaphots.Clear();
            FTotalSnapshots.Clear();
            ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
            Endisable();
        }

        /// <summary>
        /// Same as the PA clear, but for the SQL profile selection list. FTotalSnapshots is shared,
        /// so it is emptied as well.
        /// </summary>
        private void ucCriteriaAWR1_OnClearSelectSnaps(object sender, EventArgs e)
        {
            SQLProfileSelectSnaphots.Clear();
            FTotalSnapshots.Clear();
            ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
            Endisable();
        }

        /// <summary>
        /// Returns the number of stored PA selections; the SQL profile counterpart follows.
        /// </summary>
        private int ucCriteriaPA1_OnGetSelectSnaphots()
        {
            return GetSelectSnaphotsPA().Count;
        }

        private int ucCriteriaAWR1_OnGetSelectSnaphots()
        {
            return GetSQLProfSelectSnaphots().Count;
        }

        /// <summary>
        /// These three lookups pass the argument key straight through. The SoSSE variant reads from
        /// its own source.
        /// </summary>
        private List<String> ucCriteria_OnGetDBValuesArgument(String aArg)
        {
            return GetDBValuesArgument(aArg);
        }

        private List<KeyValueString> ucCriteria_OnGetDBKeyValuesArgument(String aArg)
        {
            return GetDBKeyValuesArgument(aArg);
        }

        private List<String> ucCriteriaSoSSE_OnGetDBValuesArgument(String aArg)
        {
            return GetDBValuesSOSSEArgument(aArg);
        }
        #endregion

        #region event
        private void ucCriteriaTimeChart1_OnDateChanged(object sender, EventArgs e)
        {
            DateChanged();
        }

        /// <summary>
        /// For PA and SQLProfile, the chart's current selection is stored under the date in the
        /// combo, and the link count is then refreshed. The other sources keep no selection list
        /// here. Endisable runs for every source.
        /// </summary>
        private void ucCriteriaTimeChart1_OnSelectionChanged(object sender, EventArgs e)
        {
            switch (FSource)
            {
                case CollectSource.PA:
                    CollectCriteria PCriteria = new CollectCriteria();
                    ucCriteriaPA1.GrabInputValues(PCriteria);
                    StoreSelectSnaphotsPA(PASelectSnaphots, GetSourceConnectionProfile(), "PASnaphots", PCriteria.PADBValue, PCriteria.DBUserValue, PCriteria.ProgramValue, PCriteria.PAClientInfoValue, ucCriteriaTimeChart1.ComboDateTime.ToShortDateString(), ucCriteriaTimeChart1.GetSelectedData());
                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                    break;
                case CollectSource.SQLProfile:
                    CollectCriteria SScriteria = new CollectCriteria();
                    ucCriteriaSQLProfiler.GrabInputValues(SScriteria);
                    StoreSQLProfSelectSnaphots(SQLProfileSelectSnaphots, GetProfileLocation(), "SQLProSnaphots", SScriteria.ProfilerSummary.Database, SScriteria.ProfilerSummary.User, SScriteria.ProfilerSummary.ApplicationName, ucCriteriaTimeChart1.ComboDateTime.ToShortDateString(), ucCriteriaTimeChart1.GetSelectedData());
                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                    break;
                case CollectSource.StolenMemory:
                    break;
                case CollectSource.PlanCache:
                    break;
                case CollectSource.StolenMemorySE:
                    break;
            }

            Endisable();

        }

        /// <summary>
        /// Without a current set there is nothing to chart, so the refresh is skipped. Otherwise
        /// the refresh uses MinMax matching.
        /// </summary>
        private void ucCriteriaChart1_OnRefreshChart(object sender, EventArgs e)
        {
            if (CurrentSet != null)
            {
                RefreshChart(ChartDataMatchType.MinMax, false);
            }
        }
        #endregion

        # region HELP

        /// <summary>
        /// Points the help provider at the SQL help file. AssignHelp then relies on this to pick a
        /// topic within it.
        /// </summary>
        private void InitHelp()
        {
            hlpCriteriaInput.HelpNamespace = (TSqlsvrCommon.GetSqlHelpFile());
        }

        /// <summary>
        /// Maps the collect source to a help topic. Any source not listed, including the initial
        /// value, falls back to IndexAdvisor.
        /// </summary>
        private void AssignHelp(CollectSource aSource)
        {
            HelpTopics hTopic = HelpTopics.IndexAdvisor;
            switch (aSource)
            {
                case CollectSource.SQLProfile:
                    hTopic = HelpTopics.SQLProfileWorkload;
                    break;
                case CollectSource.PA:
                    hTopic = HelpTopics.PAWorkload;
                    break;
                case CollectSource.PlanCache:
                    hTopic = HelpTopics.PlanCacheAnalyzer;
                    break;
                case CollectSource.StolenMemory:
                    hTopic = HelpTopics.StolenMemory;
                    break;
                case CollectSource.StolenMemorySE:
                    hTopic = HelpTopics.StolenMemoryEnterprize;
                    break;
                default:
                    hTopic = HelpTopics.IndexAdvisor;
                    break;
            }

            THelpFile.AssignHelpTopic(hlpCriteriaInput, this, hTopic);
        }
        #endregion

        # region XtraForm event

        /// <summary>
        /// Called by the connection manager. The body runs through Invoke, so it executes on the
        /// control's UI thread and the caller waits until it finishes.
        /// </summary>
        private void TConnectionManager_OnConnected(ConnectionProfile aProfile)
        {
            this.Invoke(new MethodInvoker(delegate()
            {
                // This is evaluated before Connected records the profile, so it is true only when
                // the profile was not already connected when this notification arrived.
                bool IsConnected = !IsConnectedAlready(aProfile.ProfileString);

                bool AllActionSuccess = false;
                string Loging_CP = aProfile.ProfileString;
                Connected(Loging_CP);

                // Work is skipped while the connection edit control is checking its own
                // connection, and also when there is no current set.
                if ((CurrentSet != null) && (!IsCheckConnectionOfSelfConnectionEdit))
                {
                    if (IsConnected)
                    {
                        ucChooseConnectionSource.GetConnectionInfo();
                        // Privilege checking and the chart update happen only when the newly
                        // logged-in profile matches the source profile.
                        if (IsSameConnection(Loging_CP, GetSourceConnectionProfile()))
                        {
                            CheckPrivilegeUpdateSchemaUpdateChart(Loging_CP);

                            AllActionSuccess = true;
                        }
                    }
                }
                // Endisable runs before the chart refresh, so control states reflect the new
                // connection first.
                Endisable();

                if (AllActionSuccess)
                {
                    RefleshBothChar(GetSourceConnectionProfile());
                }
            }));
        }

        /// <summary>
        /// Refreshes the charts only when the profile is connected and passes the privilege check.
        /// PA also needs its criteria to be ready and a source date, PlanCache needs a valid plan
        /// cache, and StolenMemorySE needs validation. Every other source, SQLProfile included,
        /// refreshes unconditionally.
        /// </summary>
        private void RefleshBothChar(string cp)
        {
            ConnectionPrivilege CP = new ConnectionPrivilege();
            if (IsConnectedAlready(cp) && CheckPrivilege(cp, out CP))
            {
                switch (FSource)
                {
                    case CollectSource.PA:
                        if (ucCriteriaPA1.IsPAAllReady)
                        {
                            if (HasSourceDate())
                            {
                                RefreshChart(ChartDataMatchType.BiDirectional, true);
                            }
                        }
                        break;

                    case CollectSource.PlanCache:
                        if (IsPlanCacheValided())
                        {
                            RefreshChart(ChartDataMatchType.BiDirectional, true);
                        }
                        break;
                    case CollectSource.StolenMemorySE:
                        if (IsSoSSValidated())
                        {
                            RefreshChart(ChartDataMatchType.BiDirectional, true);
                        }
                        break;
                    default:
                        RefreshChart(ChartDataMatchType.BiDirectional, true);
                        break;
                }
            }
        }

        /// <summary>
        /// On a connected, privileged profile, this records success for the current source and
        /// profile, runs source-specific checks and then sets UserChanging to true. Otherwise it
        /// records failure and clears the charts for the current source.
        /// </summary>
        private void CheckPrivilegeUpdateSchemaUpdateChart(string cp)
        {
            ConnectionPrivilege CP = new ConnectionPrivilege();
            if (IsConnectedAlready(cp) && CheckPrivilege(cp, out CP))
            {
                // UserChanging stays false during the source-specific steps and is set back to
                // true at the end of this path.
                UserChanging = false;

                OKConnection[FSource][cp] = true;
                switch (FSource)
                {
                    case CollectSource.SQLProfile:
                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                        break;

                    case CollectSource.PA:
                        // UseConnectionAction limits the repository check to an explicit connect
                        // action. It is cleared before the check, so later connection events skip
                        // it.
                        if (UseConnectionAction)
                        {
                            pictureBoxSourceConn.Visible = false;
                            lblSourceConnWarning.Visible = true;
                            // The connect link is always the opposite of the warning label, which
                            // means it is hidden while the check message shows.
                            hypConnect.Visible = !lblSourceConnWarning.Visible;
                            lblSourceConnWarning.Text = "Checking current database if this is a PA Repository database...";
                            // Refresh repaints immediately, so the message is visible while the
                            // synchronous check below runs.
                            this.Refresh();

                            UseConnectionAction = false;
                            CheckForPARep();
                            bool userChanging = UserChanging;
                            // Endisable runs with UserChanging forced to true. The finally block
                            // restores the earlier value even if Endisable throws.
                            try
                            {
                                UserChanging = true;
                                Endisable();
                            }
                            finally
                            {
                                UserChanging = userChanging;
                            }
                        }

                        // The PA instance list is loaded only when the repository is validated and
                        // its version matches. This happens whether or not the check above just
                        // ran.
                        if (IsPAValidated() && IsPAVersionIsMatch())
                        {
                            ucCriteriaPA1.GetInstanceFromEngine();
                        }
                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                        break;

                    case CollectSource.PlanCache:
                        CheckForPlanCacheRep();
                        ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                        break;

                    case CollectSource.StolenMemorySE:
                        if (UseConnectionAction)
                        {
                            pictureBoxSourceConn.Visible = false;
                            lblSourceConnWarning.Visible = true;
                            hypConnect.Visible = !lblSourceConnWarning.Visible;
                            lblSourceConnWarning.Text = "Checking current database if SSR enable...";
                            this.Refresh();

                            UseConnectionAction = false;
                            CheckForSoSSE();
                            bool userChanging = UserChanging;
                            try
                            {
                                UserChanging = true;
                                Endisable();
                            }
                            finally
                            {
                                UserChanging = userChanging;
                            }
                            // Unlike PA, the SoSSE instance list is loaded only within the
                            // connect-action branch, right after its check.
                            if (IsSoSSValidated())
                            { 
                                ucCriteriaSoSSE.GetInstanceListFromEngine();
                            }

                        }

                        ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                        break;
                }
                UserChanging = true;
                return;
            }

            // An empty profile is not recorded as a key.
            if (!String.IsNullOrEmpty(cp))
            {
                OKConnection[FSource][cp] = false;
            }

            switch (FSource)
            {
                case CollectSource.PA:
                case CollectSource.SQLProfile:
                    ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                    // The second argument is true only for the SQL profile source.
                    ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.BiDirectional, FSource == CollectSource.SQLProfile);
                    ucCriteriaTimeChart1.ClearData();
                    break;

                case CollectSource.PlanCache:
                    ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                    ucCriteriaItemChart1.ClearChart(ChartDataMatchType.BiDirectional);
                    ucCriteriaItemChart1.ClearData();
                    break;
                case CollectSource.StolenMemorySE:
                    ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                    ucCriteriaItemChart1.ClearChart(ChartDataMatchType.BiDirectional);
                    ucCriteriaItemChart1.ClearData(); 
                    break;
            }
        }

        #endregion

        #region CheckConnection
        /// <summary>
        /// A profile update and a click on the connect link both go to UseConnection.
        /// </summary>
        private void cc_OnProfileUpdated()
        {
            UseConnection();
        }
        private void hypConnect_OpenLink(object sender, OpenLinkEventArgs e)
        {
            UseConnection();
        }
        #endregion

        # region DB check code
        /// <summary>
        /// A non-empty source database from the set is applied both to the list control and to the
        /// database used for parsing. An empty one leaves both unchanged. The enabled state is then
        /// recomputed.
        /// </summary>
        private void UpdataDBAndUser(Set aSet)
        {
            if (!String.IsNullOrEmpty(aSet.SourceDatabase))
            {
                ucDbaseUserList.SelectedDatabase = aSet.SourceDatabase;
                FCurrentParsingDatabase = aSet.SourceDatabase;
            }
            UpdataDBAndUser();
        }

        private void UpdataDBAndUser()
        {
            // The list is enabled only when all of these hold: the connection chooser is enabled,
            // the source profile is non-empty and connected, the set is in its setup stage, and
            // neither a collect check nor an advise check is running for the set. CurrentSet must
            // be non-null once the earlier conditions pass.
            ucDbaseUserList.Enabled = ucChooseConnectionSource.Enabled && !String.IsNullOrEmpty(GetSourceConnectionProfile()) &&
                IsConnected(GetSourceConnectionProfile())
                && UIAState.IsSetupStage(CurrentSet.State) &&
                (!ConcurrentHit(CurrentSet.ID, Processing.CheckCollect) && !ConcurrentHit(CurrentSet.ID, Processing.CheckAdvise));
        }
        #endregion
    }
}
