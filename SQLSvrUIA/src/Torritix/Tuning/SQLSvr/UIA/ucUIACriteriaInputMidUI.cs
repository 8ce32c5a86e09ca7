/*
 * Resets and restores the SQL collection criteria shown on a page: the collection source, its
 * connection and database, the selected snapshots, and the time or item chart that shows them.
 * Clear and Populate follow the same pattern. Each sets UserChanging to false, detaches the
 * connection and database editors' change handlers, writes the new values, reattaches the handlers
 * in a finally block, and only then sets UserChanging back to true. Populate switches on the saved
 * criteria's Source. Each branch fills its own sub-control and records snapshots in the shared
 * FTotalSnapshots and selection stores. It then draws through PopulateTimeChart or
 * PopulateItemChart, whose titles come from the small title helpers at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Torritix.Tuning.SQLSvr.SQLWorkload;
using System.Drawing;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLWorkload;
using Torritix.Tuning.Common;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Domain.Common;
using DevExpress.XtraCharts;

namespace Torritix.Tuning.SQLSvr.UIA
{
    public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        #region Message
        private const string Z_LinkText_ResetWorkload = "Collect SQL again";

        private const string Z_LinkID_ResetCollect = "ID_ResetCollect";
        private const string Z_LinkID_ResetResult = "ID_ResetResult";

        private const string Z_Abort = " (\\{0\\})";
        private const string Z_Reset_NormalError = "SQL criteria cannot be modified as there was error during the index optimization. (\\{0\\})";
        private const string Z_Reset_ProcessStarted = "SQL criteria cannot be modified as the index optimization has been started. (\\{0\\})";

        private const string Z_LinkText_ResetAgain = "Try again";

        private const string Z_WorkloadNameEmptyWarning = "The Workload name can not be empty string.";
        /// <summary>
        /// The {0} placeholder receives the workload name that is already taken.
        /// </summary>
        private const string Z_WorkloadNameRepeatWarning = "The name {0} is already in use by another Workload.";

        private const string Z_ConnectToViewWorkload = "Connect to view workload";
        #endregion

        #region Local
        /// <summary>
        /// Prompt text for a source profile that has not been chosen yet.
        /// </summary>
        private const string C_ProfileSource="<Please Input>";
        #endregion

        #region Local
        /// <summary>
        /// Starts as Normal and goes back to Normal in Clear. Populate overwrites it for the
        /// SQL-area source, and so does PopulateItemChart whenever the stats it receives are not
        /// null.
        /// </summary>
        private SGAValue FSGAValue = SGAValue.Normal;
        /// <summary>
        /// Populate reads this right after calling SwitchSource to decide whether to restore the
        /// source connection. PopulateTimeChart reads it to decide whether a trace chart must be
        /// cleared.
        /// </summary>
        private CollectSource FSource;
        private bool UseConnectionAction;
        private TraceTableProperty SQLProBrowserData;
        private bool FIsResetVisible;
        private const int C_SHOWHINTSCOUNT = 20;
        /// <summary>
        /// C# has no octal literals, so the leading zero has no effect and the value is 91.
        /// </summary>
        private const int C_SOSSE_MinimumVersion = 091;
        private bool HandleChartTitileMessage;
        private bool IsInstallSQLServerTools;
        private bool IsCheckConnectionOfSelfConnectionEdit;
        #endregion

        #region Controls
        private System.ComponentModel.IContainer components;
        private GroupControl groupControlInput;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private SimpleButton btnCollect;
        private LabelControl lblSourceName;
        private LabelControl lblSourceDesc;
        private PanelControl pnlTop;
        private DevExpressRichTextEdit rchEdt;
        private LabelControl lblSourceConnection;
        /// <summary>
        /// The lookup's EditValueChanging and EditValueChanged handlers are detached while Clear
        /// and Populate write to it.
        /// </summary>
        private ucChooseConnection ucChooseConnectionSource;
        private HyperLinkEdit hypEdtSource;
        private LabelControl lblSourceRightPar;
        private LabelControl lblSourceLeftPar;
        private SimpleButton btnViewSQL;
        private FlowLayoutPanel flpConnectForSource;
        private TableLayoutPanel pnlInput;
        private TableLayoutPanel pnlFooter;
        private ucUIAManualInputMidUI ucManualInput1;
        private FlowLayoutPanel flowLayoutPanelTitle;
        private Panel pnlSource;
        private FlowLayoutPanel flowLayoutPanelWorkloadName;
        private LabelControl labelControlWorkloadName;
        private TextEdit textEditWorkloadName;
        private PanelControl pnlCriteria;
        private LabelControl lblSourceConnWarning;
        private HelpProvider hlpCriteriaInput;
        private HyperLinkEdit hypConnect;
        private PictureBox pictureBoxSourceConn;
        /// <summary>
        /// Time-based chart, used by the trace and PA sources.
        /// </summary>
        private ucWorkloadChartTimeslotSS ucCriteriaTimeChart1;
        private ucCriteriaPlanCache ucCriteriaPlanCache;
        private ucCriteriaSQLProfiler ucCriteriaSQLProfiler;
        private ucCriteriaPA ucCriteriaPA1;
        private PanelControl pnlAWRSettingDisplay;
        /// <summary>
        /// Per-item chart, used by the SQL-area and SoSSE sources.
        /// </summary>
        private ucWorkloadChartItemSS ucCriteriaItemChart1;
        /// <summary>
        /// Database lookup whose change handlers are detached during resets, just like the
        /// connection lookup's.
        /// </summary>
        private ucDBSchemaList ucDbaseUserList;
        private HyperLinkEdit hyperLinkOpenfile;
        private HyperLinkEdit hyperLinkOpenTable;
        private LabelControl lblLoaction;
        private LabelControl labelSource;
        private TableLayoutPanel tableLayoutPanel1;
        private PanelControl pnlAbort;
        private SimpleButton btnAbort;
        private PictureBox picTraceFileWarn;
        private PanelControl pnlDatabase;
        private ucCriteriaSoSSE ucCriteriaSoSSE;
        private LabelControl lblIcon;
        private DevExpress.Utils.ToolTipController toolTipControllerInfo;
        #endregion

        #region Interface

        /// <summary>
        /// Registers this page under the CollectCriteria role, then hands the same base control to
        /// the manual-input child so that both work against one base page.
        /// </summary>
        internal void LinkBaseUserControl(ucUIABaseUI ucUIABaseUI)
        {
            RegisterBaseUserControl(ucUIABaseUI, UIAControl.CollectCriteria);
            this.ucManualInput1.LinkBaseUserControl(ucUIABaseUI);
        }

        /// <summary>
        /// Puts the page back to its empty state. The order of steps matters: the connection is
        /// blanked before the charts are told whether a connection exists, and the source is
        /// switched to None only at the very end.
        /// </summary>
        public void Clear()
        {
            UserChanging = false;
            try
            {
                // Removing with a new delegate works because delegates compare equal when target
                // and method match. Detaching first means that blanking the editors below does not
                // run the user-change handlers.
                this.ucChooseConnectionSource.lkpConnection.EditValueChanging -= new ChangingEventHandler(ucChooseConnectionSource_OnSelectedGroupChanging);
                this.ucChooseConnectionSource.lkpConnection.EditValueChanged -= new System.EventHandler(ucChooseConnectionSource_OnSelectedGroupChanged);
                this.ucDbaseUserList.LueDatabse.EditValueChanging -= new ChangingEventHandler(ucDbaseUserList_SelectedDBChanging);
                this.ucDbaseUserList.LueDatabse.EditValueChanged -= new System.EventHandler(ucDbaseUserList_SelectedDBChanged);
                this.ucChooseConnectionSource.lkpConnection.EditValue = null;
                this.ucDbaseUserList.LueDatabse.EditValue = null;
            }
            finally
            {
                // Runs even if blanking an editor throws, so the page never stays without its
                // change handlers.
                this.ucChooseConnectionSource.lkpConnection.EditValueChanging += new ChangingEventHandler(ucChooseConnectionSource_OnSelectedGroupChanging);
                this.ucChooseConnectionSource.lkpConnection.EditValueChanged += new System.EventHandler(ucChooseConnectionSource_OnSelectedGroupChanged);
                this.ucDbaseUserList.LueDatabse.EditValueChanging += new ChangingEventHandler(ucDbaseUserList_SelectedDBChanging);
                this.ucDbaseUserList.LueDatabse.EditValueChanged += new System.EventHandler(ucDbaseUserList_SelectedDBChanged);
            }
            InitDBAndUser();
            // HasSourceConnection is checked only after the lookup has been set to null, so the
            // charts receive the post-reset state.
            this.ucCriteriaTimeChart1.SetHasConnection(this.HasSourceConnection());
            this.ucCriteriaItemChart1.SetHasConnection(this.HasSourceConnection());
            this.pictureBoxSourceConn.Visible = false;
            this.lblSourceConnWarning.Visible = false;
            this.ucCriteriaTimeChart1.ClearData();
            this.ucCriteriaItemChart1.ClearData();
            // Both the data and the drawn charts are cleared. For the time chart, the selected
            // date is cleared as well.
            ucCriteriaItemChart1.ClearChart(ChartDataMatchType.Match);
            ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.Match, true);
            ucCriteriaTimeChart1.ClearDataTime();
            // Empties the shared snapshot stores that Populate fills. Otherwise snapshots from an
            // earlier set would appear under the same keys.
            FTotalSnapshots.Clear();
            SQLProfileSelectSnaphots.Clear();
            ucCriteriaSQLProfiler.Populate(null, null, null);
            // The PA criteria control is reset to today's date with every key and value null.
            ucCriteriaPA1.Populate(DateTime.Today, null, null, null, null, null, null, null, null, null, null, null, null);
            PASelectSnaphots.Clear();
            FSGAValue = SGAValue.Normal;
            ucCriteriaPlanCache.Database = null;
            ucCriteriaTimeChart1.SetDate(DateTime.Today);
            ucManualInput1.Clear();
            this.ucCriteriaSoSSE.Populate(null, TSqlsvrCommon.DEFAULT_DATETIME, null, null);
            SwitchSource(CollectSource.None);
            UserChanging = true;
        }

        /// <summary>
        /// Each read creates a new TScanDBAccessHelper for the source connection profile and
        /// disposes it when the read ends, so repeated reads each pay that cost.
        /// </summary>
        private string CurrentDatabase
        {
            get
            {
                using (TScanDBAccessHelper db = new TScanDBAccessHelper(this.GetSourceConnectionProfile()))
                {
                    return db.CurrentDatabase;
                }
            }
        }
        private string CurrentUser
        {
            get
            {
                using (TScanDBAccessHelper db = new TScanDBAccessHelper(this.GetSourceConnectionProfile()))
                {
                    return db.CurrentUser;
                }
            }
        }
        /// <summary>
        /// Restores the controls from a saved set. A null set or null criteria leaves the controls
        /// as they are, but the handlers are still reattached in the finally block.
        /// </summary>
        public void Populate(Set aSet)
        {
            UserChanging = false;
            try
            {
                // Besides the two lookups, this also detaches the SQL profiler's clear-date event
                // and the plan cache's SGA query event. That keeps restored values from firing
                // them.
                this.ucChooseConnectionSource.lkpConnection.EditValueChanging -= new ChangingEventHandler(ucChooseConnectionSource_OnSelectedGroupChanging);
                this.ucChooseConnectionSource.lkpConnection.EditValueChanged -= new System.EventHandler(ucChooseConnectionSource_OnSelectedGroupChanged);
                this.ucDbaseUserList.LueDatabse.EditValueChanging -= new ChangingEventHandler(ucDbaseUserList_SelectedDBChanging);
                this.ucDbaseUserList.LueDatabse.EditValueChanged -= new System.EventHandler(ucDbaseUserList_SelectedDBChanged);
                ucCriteriaSQLProfiler.OnClearSQLProfileDateTime -= new System.EventHandler(ucCriteriaPA1_OnClearPADateTime);
                ucCriteriaPlanCache.OnSGAValueQuery -= new CriteriaUtil.SGAValueChangedHandler(ucCriteriaSGA1_OnSGAValueQuery);
                if (aSet != null)
                {
                    CollectCriteria pc = aSet.CollectCriteria;
                    if (pc != null)
                    {
                        // The source is switched first so that FSource already matches pc.Source
                        // for the check below and for PopulateTimeChart.
                        this.SwitchSource(pc.Source);
                        if (FSource != CollectSource.CollectFromSQLTrace)
                        {
                            // For every non-trace source, the connection lookup is set to the
                            // entry that EnsureMatch returns for the saved source profile. For
                            // trace sources the lookup is left unchanged.
                            ucChooseConnectionSource.lkpConnection.EditValue = ucChooseConnectionSource.EnsureMatch(aSet.SourceConnectionProfile);
                        }
                        this.UpdataDBAndUser(aSet);
                        this.ucCriteriaTimeChart1.SetHasConnection(this.HasSourceConnection());
                        this.ucCriteriaItemChart1.SetHasConnection(this.HasSourceConnection());
                        // These values are copied into CurrentSet before the branches run. The
                        // trace and PA branches test CurrentSet.ConnectionProfile before
                        // refreshing their chart.
                        CurrentSet.ConnectionProfile = aSet.ConnectionProfile;
                        CurrentSet.Database = aSet.Database;
                        CurrentSet.ParsingUser = aSet.ParsingUser;
                        // Holds the distinct long-date strings of the selected snapshots for the
                        // date combo. Two selected snapshots on the same day add only one entry.
                        List<string> snapsDate = new List<string>();
                        switch (pc.Source)
                        {

                            case CollectSource.CollectFromSQLTrace:
                                ucCriteriaSQLProfiler.Populate(pc.SQLProfileDatabase, pc.SQLProfileUser, pc.SQLProfileApplication);
                                if ((!string.IsNullOrEmpty(aSet.SourceDatabase) && (!string.IsNullOrEmpty(aSet.SourceParsingUser))))
                                {
                                    // With database Sales, user dbo and trace object T1, the label
                                    // reads "Sales.dbo.T1". If ProfilerSummary is null, the label
                                    // is empty in both cases.
                                    this.lblLoaction.Text = aSet.CollectCriteria.ProfilerSummary == null ? "" : aSet.SourceDatabase + '.' + aSet.SourceParsingUser + '.' + aSet.CollectCriteria.ProfilerSummary.TraceObjName;
                                }
                                else
                                {
                                    this.lblLoaction.Text = aSet.CollectCriteria.ProfilerSummary == null ? "" : aSet.CollectCriteria.ProfilerSummary.TraceObjName;
                                }
                                this.ucCriteriaTimeChart1.SetHasConnection(this.HasSourceConnection());
                                // Every snapshot goes into FTotalSnapshots with the flag false.
                                // Selected snapshots also go into SQLProfileSelectSnaphots with
                                // the flag true. Both are keyed by the profile location,
                                // "SQLProSnaphots", database, user, application and the snapshot's
                                // short date.
                                if (pc.SnapIDs != null)
                                {
                                    foreach (SnapshotStat s in pc.SnapIDs)
                                    {
                                        if (s.Selected)
                                        {
                                            StoreSQLProfSelectSnaphots(SQLProfileSelectSnaphots, GetProfileLocation(),
                                                "SQLProSnaphots", pc.SQLProfileDatabase, pc.SQLProfileUser, pc.SQLProfileApplication,
                                                s.Start.ToShortDateString(), s, true);
                                            string da = s.Start.ToLongDateString();
                                            if (!snapsDate.Contains(da))
                                            {
                                                snapsDate.Add(da);
                                            }
                                        }
                                        StoreSQLProfSelectSnaphots(FTotalSnapshots, GetProfileLocation(),
                                            "SQLProSnaphots", pc.SQLProfileDatabase, pc.SQLProfileUser, pc.SQLProfileApplication,
                                            s.Start.ToShortDateString(), s, false);
                                    }
                                }
                                List<SnapshotStat> sqlsnaps;
                                // Looks up the snapshots stored for the criteria's own date under
                                // the same key that was used above. The result can reach
                                // PopulateTimeChart as null, which then clears the chart.
                                TryGetStoredDateSQLProfSelectSnaphots(FTotalSnapshots, GetProfileLocation(), "SQLProSnaphots", pc.SQLProfileDatabase, pc.SQLProfileUser, pc.SQLProfileApplication, pc.Date.ToShortDateString(), out sqlsnaps);

                                this.ucCriteriaTimeChart1.SetDate(pc.Date);
                                PopulateTimeChart(sqlsnaps, pc.ProfilerSummary, pc.Date);
                                String date = null;
                                // A date equal to DateTime.MinValue.Date counts as no date, so the
                                // combo receives null instead of a formatted date.
                                if (pc.Date != DateTime.MinValue.Date)
                                {
                                    date = pc.Date.ToLongDateString();
                                }
                                ucCriteriaTimeChart1.PopulateDateCombox(true, snapsDate, date);
                                // The chart is refreshed only when the time chart can show a total
                                // and a connection profile was restored.
                                if (ucCriteriaTimeChart1.CanShowTotal && !String.IsNullOrEmpty(CurrentSet.ConnectionProfile))
                                {
                                    RefreshChart(ChartDataMatchType.FromSQLProSnapshots, false);
                                }
                                this.ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                                break;
                            // The PA criteria control receives the date and every key/value pair
                            // from the saved criteria.
                            case CollectSource.CollectPA:
                                this.ucCriteriaPA1.Populate(pc.Date, pc.InstanceKey, pc.InstanceValue,
                                    pc.DBUserKey, pc.DBUserValue,
                                    pc.ProgramKey, pc.ProgramValue,
                                    pc.PADBKey, pc.PADBValue,
                                    pc.PAHostNameKey, pc.PAHostNameValue,
                                    pc.PAClientInfoKey, pc.PAClientInfoValue);
                                // The default date clears the date editor instead of showing that
                                // value.
                                if (pc.Date != TSqlsvrCommon.DEFAULT_DATETIME)
                                {
                                    this.ucCriteriaTimeChart1.Date.DateTime = pc.Date;
                                }
                                else
                                {
                                    this.ucCriteriaTimeChart1.Date.EditValue = null;
                                }
                                if (pc.SnapIDs != null)
                                {
                                    foreach (SnapshotStat s in pc.SnapIDs)
                                    {
                                        if (s.Selected)
                                        {
                                            // PA snapshots are keyed by the source connection
                                            // profile rather than the profile location, under
                                            // "PASnaphots", with PA database, user, program and
                                            // client info.
                                            StoreSelectSnaphotsPA(PASelectSnaphots, GetSourceConnectionProfile(),
                                            "PASnaphots", pc.PADBValue, pc.DBUserValue, pc.ProgramValue, pc.PAClientInfoValue,
                                            s.Start.ToShortDateString(), s, true);
                                            string da = s.Start.ToLongDateString();
                                            if (!snapsDate.Contains(da))
                                            {
                                                snapsDate.Add(da);
                                            }
                                        }
                                        StoreSelectSnaphotsPA(FTotalSnapshots, GetSourceConnectionProfile(),
                                        "PASnaphots", pc.PADBValue, pc.DBUserValue, pc.ProgramValue, pc.PAClientInfoValue,
                                        s.Start.ToShortDateString(), s, false);
                                    }
                                }
                                List<SnapshotStat> sqlsnaps2;
                                TryGetStoredDateSelectSnaphotsPA(FTotalSnapshots, GetSourceConnectionProfile(), "PASnaphots", pc.PADBValue, pc.DBUserValue, pc.ProgramValue, pc.PAClientInfoValue, pc.Date.ToShortDateString(), out sqlsnaps2);
                                this.ucCriteriaTimeChart1.SetDate(pc.Date);
                                // No summary list is passed. Because FSource is PA here,
                                // PopulateTimeChart clears the chart only when sqlsnaps2 is null.
                                PopulateTimeChart(sqlsnaps2, null, pc.Date);
                                this.ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                                String date2 = null;
                                if (pc.Date != DateTime.MinValue.Date)
                                {
                                    date2 = pc.Date.ToLongDateString();
                                }
                                ucCriteriaTimeChart1.PopulateDateCombox(true, snapsDate, date2);
                                if (ucCriteriaTimeChart1.CanShowTotal && !String.IsNullOrEmpty(CurrentSet.ConnectionProfile))
                                {
                                    // PA refreshes only the timeslot chart, whereas the trace
                                    // branch calls RefreshChart.
                                    RefreshTimeslotChart(ChartDataMatchType.FromSQLProSnapshots);
                                }
                                break;
                            case CollectSource.CollectFromSQLArea:
                                // The plan-cache control gets the saved database and user.
                                // FSGAValue takes the saved value, but PopulateItemChart replaces
                                // it if the stats are not null.
                                ucCriteriaPlanCache.Database = pc.SQLAreaStatsDataBase;
                                ucCriteriaPlanCache.User = pc.SQLAreaStatsUser;
                                FSGAValue = pc.SQLAreaStatsSGAValue;
                                PopulateItemChart(pc.SQLAreaStats);
                                break;
                            case CollectSource.CollectFromSoSSE:
                                // The default date means no snapshot time was chosen, so null is
                                // passed. Otherwise only the time-of-day part is shown, in long
                                // format.
                                string soSSESnapshotTime = pc.SoSSESnapshotTimeValue == TSqlsvrCommon.DEFAULT_DATETIME ? null : pc.SoSSESnapshotTimeValue.ToLongTimeString();
                                this.ucCriteriaSoSSE.Populate(pc.SoSSEInstanceValue, pc.SoSSECollectedDateValue, soSSESnapshotTime, pc.SoSSEDBValue);
                                PopulateItemChart(pc.SnapIDs);
                                break;
                            case CollectSource.StatspackLevel6:
                                // The manual text is read from the restored set's criteria.
                                if (pc != null)
                                {
                                    this.ucManualInput1.LoadContent(pc.ScannedSQLs);
                                }
                                break;
                        }
                    }
                }
            }
            finally
            {
                // Reattaches all six handlers detached at the start, even when restoring throws.
                // UserChanging goes back to true only if the method completes normally.
                this.ucChooseConnectionSource.lkpConnection.EditValueChanging += new ChangingEventHandler(ucChooseConnectionSource_OnSelectedGroupChanging);
                this.ucChooseConnectionSource.lkpConnection.EditValueChanged += new System.EventHandler(ucChooseConnectionSource_OnSelectedGroupChanged);
                this.ucDbaseUserList.LueDatabse.EditValueChanging += new ChangingEventHandler(ucDbaseUserList_SelectedDBChanging);
                this.ucDbaseUserList.LueDatabse.EditValueChanged += new System.EventHandler(ucDbaseUserList_SelectedDBChanged);
                ucCriteriaSQLProfiler.OnClearSQLProfileDateTime += new System.EventHandler(ucCriteriaPA1_OnClearPADateTime);
                ucCriteriaPlanCache.OnSGAValueQuery += new CriteriaUtil.SGAValueChangedHandler(ucCriteriaSGA1_OnSGAValueQuery);
            }
            UserChanging = true;
        }

        /// <summary>
        /// Hands the snapshots to the chart as criteria data, then draws them if there are any. The
        /// chart is cleared through RefreshChart when the list is null, or when the source is a
        /// trace and no summary list was given. In the trace case the chart is drawn first and then
        /// cleared.
        /// </summary>
        private void PopulateTimeChart(List<SnapshotStat> aSnaps, List<SnapshotStat> aSQLSummarySnaps, DateTime date)
        {
            bool clearChart = false;
            this.ucCriteriaTimeChart1.SetDataFromCriteria(aSnaps);
            if ((FSource == CollectSource.CollectFromSQLTrace) && (aSQLSummarySnaps == null))
            {
                clearChart = true;
            }
            if (aSnaps != null)
            {
                ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.Source, aSnaps, TimeslotChartTitle(date));
            }
            else
            {
                clearChart = true;
            }
            if (clearChart)
            {
                RefreshChart(ChartDataMatchType.Match, true);
            }
        }

        /// <summary>
        /// For SQL-area stats that are not null, the stats' SGA value replaces FSGAValue, and
        /// sorted items are drawn under the schema title. For null stats, both charts are refreshed
        /// from the source connection profile.
        /// </summary>
        private void PopulateItemChart(SQLAreaStats snaps)
        {
            this.ucCriteriaItemChart1.SetDataFromCriteria(snaps);
            if (snaps != null)
            {
                FSGAValue = snaps.SGAValue;
                ucCriteriaItemChart1.PopulateWorkloadChart(ChartDataType.Source, SortSnapsForChartItem(snaps), SGAChartTitle());
            }
            else
            {
                RefleshBothChar(GetSourceConnectionProfile());
            }
        }

        /// <summary>
        /// Same flow for a SoSSE snapshot list, except FSGAValue is not touched and the title comes
        /// from SoSSESGAChartTitle.
        /// </summary>
        private void PopulateItemChart(List<SnapshotStat> snaps)
        {
            this.ucCriteriaItemChart1.SetDataFromCriteria(snaps);
            if (snaps!=null)
            {
                ucCriteriaItemChart1.PopulateWorkloadChart(ChartDataType.Source, SortSnapsForChartItem(snaps), SoSSESGAChartTitle());
            }
            else
            {
                RefleshBothChar(GetSourceConnectionProfile());
            }
        }

        private string SGAChartTitle()
        {
            // The clickable chart gets " Click to select ", otherwise a single space. With prefix
            // text P, the title reads " Click to select schema  in P", with two spaces because
            // "schema " is followed by " in ".
            string theClickStr = ucCriteriaItemChart1.CanClickChart ? " Click to select " : " ";
            string theSource = " in " + SQLWorkloadString.ToDisplayTextPrefix(FSource);
            return theClickStr + "schema " + theSource;
        }

        private string SoSSESGAChartTitle()
        {
            string theClickStr = ucCriteriaItemChart1.CanClickChart ? " Click to select " : " ";
            // Unlike SGAChartTitle, this uses ToDisplayText instead of ToDisplayTextPrefix and
            // joins "schema" without a trailing space, so only one space comes before "in".
            string theSource = " in " + SQLWorkloadString.ToDisplayText(FSource);
            return theClickStr + "schema" + theSource;
        }

        private string TimeslotChartTitle(DateTime date)
        {
            // ToLongDateString follows the current culture, so the title's date format changes
            // with the machine's regional settings.
            return " Workload on " + date.ToLongDateString();
        }

        private void SetupConnectionEdit(ucChooseConnection cc)
        {
            // The layout file name joins the UIA module name, the Criteria layout sub-name and
            // "ChooseConnection.xml".
            cc.ConnectionLayout.LayoutFileName = TBaseCommon.ProductModule.UIA.ToString() + TSqlsvrCommon.TLayoutsSubName.Criteria.ToString() + "ChooseConnection.xml";
            // Automatic popup width is turned off so that the fixed 450 by 200 minimum below
            // decides the popup's smallest size.
            cc.lkpConnection.AutoSetPopupFormMinWidth = false;
            cc.lkpConnection.Properties.PopupFormMinSize = new Size(450, 200);
        }
        #endregion
    }
}
