/*
 * Holds the criteria page on which a workload's collection source is chosen and its per-source
 * settings, snapshots and charts are filled in. Clear resets every sub-control to an empty state.
 * Populate restores a saved Set by switching to its source, selecting its connection and database,
 * and filling the matching sub-control and chart. Both methods detach the connection and database
 * lookup change handlers while they set values in code, and reattach them in a finally block. They
 * also keep UserChanging false until they end. Snapshots are kept in two stores: FTotalSnapshots
 * holds all of them, and per-source stores hold only the selected ones.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.Common;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraCharts;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using System.Linq;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex;
using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using System.Text.RegularExpressions;

namespace ZenmeMex.SQLSvr.UIA
{
    public partial class ucUIACriteriaInputMidUI : ZenmeMex.SQLSvr.UIA.UIAPageMidLvl
    {
        /// <summary>
        /// Starts as Buffcache and is put back to that by Clear. Populate overwrites it for the
        /// plan cache source, and PopulateItemChart overwrites it again whenever it gets non-null
        /// SQLAreaStats.
        /// </summary>
        private ZenmeMex.SQLSvr.SQLWorkload.SGAValue FSGAValue = SGAValue.Buffcache;
        /// <summary>
        /// Populate reads this just after SwitchSource(cc.Source). PopulateTimeChart reads it to
        /// apply the profiler-only no-data rule, and both item chart titles read it for their
        /// source text.
        /// </summary>
        private ZenmeMex.SQLWorkload.CollectSource FSource;
        private Boolean UseConnectionAction = false;
        private TraceTableProperty SQLProBrowserData;
        private bool FIsResetVisible;
        private const string Z_LinkText_ResetWorkload = "Collect SQL again";
        private const string Z_LinkID_ResetCollect = "ID_ResetCollect";
        private const string Z_LinkID_ResetResult = "ID_ResetResult";
        private const string Z_Abort = " (\\{0\\})";
        private const string Z_Reset_NormalError = "SQL criteria cannot be modified as there was error during the index optimization. (\\{0\\})";
        private const string Z_Reset_ProcessStarted = "SQL criteria cannot be modified as the index optimization has been started. (\\{0\\})";
        private const string Z_LinkText_ResetAgain = "Try again";
        /// <summary>
        /// Messages for checking the workload name; the repeat warning puts the clashing name into
        /// its {0} placeholder.
        /// </summary>
        private const string Z_WorkloadNameEmptyWarning = "The Workload name can not be empty string.";
        private const string Z_WorkloadNameRepeatWarning = "The name {0} is already in use by another Workload.";

        private bool HandleChartTitileMessage = false;
        private bool IsInstallSQLServerTools = false;
        private const string Z_ConnectToViewWorkload = "Connect to view workload";
        private const string C_ProfileSource = "<Please Input>";
        private const int C_SHOWHINTSCOUNT = 20;
        private const int C_SOSSE_MinimumVersion = 91;
        private bool IsCheckConnectionOfSelfConnectionEdit = false;

        private System.ComponentModel.IContainer components;
        private GroupControl groupControlInput;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private SimpleButton btnCollect;
        private LabelControl lblSourceName;
        private LabelControl lblSourceDesc;
        private PanelControl pnlTop;
        private ZenmeMex.Common.DevExpressRichTextEdit rchEdt;
        private LabelControl lblSourceConnection;
        /// <summary>
        /// This connection lookup and the database lookup below have their EditValueChanging and
        /// EditValueChanged handlers removed while Clear and Populate assign values. As a result,
        /// those assignments do not run the selection handlers.
        /// </summary>
        private ZenmeMex.SQLSvr.Common.ucChooseConnection ucChooseConnectionSource;
        private HyperLinkEdit hypEdtSource;
        private LabelControl lblSourceRightPar;
        private LabelControl lblSourceLeftPar;
        private SimpleButton btnViewSQL;
        private System.Windows.Forms.FlowLayoutPanel flpConnectForSource;
        private System.Windows.Forms.TableLayoutPanel pnlInput;
        private System.Windows.Forms.TableLayoutPanel pnlFooter;
        private ucUIAManualInputMidUI ucManualInput1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTitle;
        private System.Windows.Forms.Panel pnlSource;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelWorkloadName;
        private LabelControl labelControlWorkloadName;
        private TextEdit textEditWorkloadName;
        private PanelControl pnlCriteria;
        private LabelControl lblSourceConnWarning;
        private System.Windows.Forms.HelpProvider hlpCriteriaInput;
        private HyperLinkEdit hypConnect;
        private System.Windows.Forms.PictureBox pictureBoxSourceConn;
        private ZenmeMex.SQLSvr.SQLWorkload.ucWorkloadChartTimeslotSS ucCriteriaTimeChart1;
        private ZenmeMex.SQLSvr.SQLWorkload.ucCriteriaPlanCache ucCriteriaPlanCache;
        private ZenmeMex.SQLSvr.SQLWorkload.ucCriteriaSQLProfiler ucCriteriaSQLProfiler;
        private ZenmeMex.SQLSvr.SQLWorkload.ucCriteriaPA ucCriteriaPA1;
        private PanelControl pnlAWRSettingDisplay;
        private ZenmeMex.SQLSvr.SQLWorkload.ucWorkloadChartItemSS ucCriteriaItemChart1;
        private ZenmeMex.SQLSvr.Common.ucDBSchemaList ucDbaseUserList;
        private HyperLinkEdit hyperLinkOpenfile;
        private HyperLinkEdit hyperLinkOpenTable;
        private LabelControl lblLoaction;
        private LabelControl labelSource;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private PanelControl pnlAbort;
        private SimpleButton btnAbort;
        private System.Windows.Forms.PictureBox picTraceFileWarn;
        private PanelControl pnlDatabase;
        private ZenmeMex.SQLSvr.SQLWorkload.ucCriteriaSoSSE ucCriteriaSoSSE;
        private LabelControl lblIcon;
        private DevExpress.Utils.ToolTipController toolTipControllerInfo;

        /// <summary>
        /// Registers this page with the base UI in the CollectCriteria role. It then passes the
        /// same base control to the manual input child, so both reach the same base UI.
        /// </summary>
        internal void LinkBaseUserControl(ucUIABaseUI ucUIABaseUI)
        {
            base.RegisterBaseUserControl(ucUIABaseUI, ZenmeMex.SQLSvr.UIA.UIAControl.CollectCriteria);
            this.ucManualInput1.LinkBaseUserControl(ucUIABaseUI);
        }

        /// <summary>
        /// Empties the page. The connection and database lookups are set to null with their
        /// handlers detached, then the database and user lists are reinitialised. After that, both
        /// charts, every snapshot store, each source sub-control and the SGA value are reset. Last,
        /// the page switches to the default source.
        /// </summary>
        public void Clear()
        {
            UserChanging = false;
            try
            {
                // Removing a handler with a new delegate instance works because C# delegates
                // compare equal by target and method. The finally block adds them back even if
                // setting EditValue throws.
                this.ucChooseConnectionSource.lkpConnection.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(ucChooseConnectionSource_OnSelectedGroupChanging);
                ucChooseConnectionSource.lkpConnection.EditValueChanged -= new EventHandler(ucChooseConnectionSource_OnSelectedGroupChanged);
                this.ucDbaseUserList.LueDatabse.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(ucDbaseUserList_SelectedDBChanging);
                this.ucDbaseUserList.LueDatabse.EditValueChanged -= new EventHandler(ucDbaseUserList_SelectedDBChanged);

                ucChooseConnectionSource.lkpConnection.EditValue = null;
                ucDbaseUserList.LueDatabse.EditValue = null;
            }
            finally
            {
                this.ucChooseConnectionSource.lkpConnection.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(ucChooseConnectionSource_OnSelectedGroupChanging);
                ucChooseConnectionSource.lkpConnection.EditValueChanged += new EventHandler(ucChooseConnectionSource_OnSelectedGroupChanged);
                this.ucDbaseUserList.LueDatabse.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(ucDbaseUserList_SelectedDBChanging);
                this.ucDbaseUserList.LueDatabse.EditValueChanged += new EventHandler(ucDbaseUserList_SelectedDBChanged);
            }
            // Runs after the lookups are nulled, so the database and user lists and
            // HasSourceConnection both see the cleared connection.
            this.InitDBAndUser();
            this.ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
            this.ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
            pictureBoxSourceConn.Visible = false;
            this.lblSourceConnWarning.Visible = false;
            // Both charts lose their data and both match types are cleared. The time chart also
            // loses its stored date, so no earlier day stays selected.
            this.ucCriteriaTimeChart1.ClearData();
            this.ucCriteriaItemChart1.ClearData();
            this.ucCriteriaItemChart1.ClearChart(ChartDataMatchType.Both);
            this.ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.Both, true);
            this.ucCriteriaTimeChart1.ClearDataTime();
            // FTotalSnapshots holds every stored snapshot, while PASelectSnaphots and
            // SQLProfileSelectSnaphots hold only the selected ones. All are emptied so that
            // nothing from a previous set survives a clear.
            FTotalSnapshots.Clear();
            SQLProfileSelectSnaphots.Clear();
            ucCriteriaSQLProfiler.Populate(null, null, null);
            // The twelve nulls line up with the six key/value pairs that Populate passes for the
            // PA source: instance, DB user, program, database, host name and client info. The date
            // falls back to today.
            ucCriteriaPA1.Populate(DateTime.Today, null, null, null, null, null, null, null, null, null, null, null, null);
            PASelectSnaphots.Clear();
            FSGAValue = ZenmeMex.SQLSvr.SQLWorkload.SGAValue.Buffcache;
            // Only the plan cache database is reset here; the user and FSGAValue are handled apart
            // from it.
            ucCriteriaPlanCache.Database = null;
            this.ucCriteriaTimeChart1.SetDate(DateTime.Today);

            ucManualInput1.Clear();
            // TSqlsvrCommon.DEFAULT_DATETIME serves as the no-date value, the same value Populate
            // checks for on the SoSSE snapshot time.
            ucCriteriaSoSSE.Populate(null, TSqlsvrCommon.DEFAULT_DATETIME, null, null);
            
            // default(CollectSource) is the enum member with value zero, whichever that is.
            this.SwitchSource(default(CollectSource));
            UserChanging = true;
        }

        /// <summary>
        /// Each read creates a new TScanDBAccessHelper on the current source connection profile and
        /// disposes it through using. Store the result in a local if more than one read is needed.
        /// </summary>
        private string CurrentDatabase
        {
            get
            {
                using (ZenmeMex.SQLSvr.Common.TScanDBAccessHelper da = new ZenmeMex.SQLSvr.Common.TScanDBAccessHelper(GetSourceConnectionProfile()))
                {
                    return da.CurrentDatabase;
                }

            }
        }

        /// <summary>
        /// Works like CurrentDatabase: each read opens and disposes its own helper.
        /// </summary>
        private string CurrentUser
        {
            get
            {
                using (ZenmeMex.SQLSvr.Common.TScanDBAccessHelper da = new ZenmeMex.SQLSvr.Common.TScanDBAccessHelper(GetSourceConnectionProfile()))
                {
                    return da.CurrentUser;
                }
            }
        }

        /// <summary>
        /// Restores the page from aSet. If aSet or its CollectCriteria is null, nothing is filled
        /// in; the handlers are still detached and reattached, and UserChanging ends as true.
        /// Besides the two lookups, the profiler clear-date event and the plan cache SGA query
        /// event are detached too. This stops population of those sub-controls from calling back
        /// into this page.
        /// </summary>
        public void Populate(Set aSet)
        {
            UserChanging = false;
            try
            {
                this.ucChooseConnectionSource.lkpConnection.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(ucChooseConnectionSource_OnSelectedGroupChanging);
                ucChooseConnectionSource.lkpConnection.EditValueChanged -= new EventHandler(ucChooseConnectionSource_OnSelectedGroupChanged);
                this.ucDbaseUserList.LueDatabse.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(ucDbaseUserList_SelectedDBChanging);
                this.ucDbaseUserList.LueDatabse.EditValueChanged -= new EventHandler(ucDbaseUserList_SelectedDBChanged);

                ucCriteriaSQLProfiler.OnClearSQLProfileDateTime -= new EventHandler(ucCriteriaPA1_OnClearPADateTime);
                ucCriteriaPlanCache.OnSGAValueQuery -= new CriteriaUtil.SGAValueChangedHandler(ucCriteriaSGA1_OnSGAValueQuery);

                if (aSet != null)
                {
                    CollectCriteria cc = aSet.CollectCriteria;
                    if (cc != null)
                    {
                        // Switching comes first so the source panels match cc.Source before they
                        // are filled. The FSource check on the next line depends on the value
                        // after the switch.
                        SwitchSource(cc.Source);
                        
                        // For the SQL Profiler source the connection lookup is left as it is.
                        // Every other source selects the saved source connection through
                        // EnsureMatch.
                        if (FSource != CollectSource.SSSQLProfiler)
                        {
                            ucChooseConnectionSource.lkpConnection.EditValue = this.ucChooseConnectionSource.EnsureMatch(aSet.SourceConnectionProfile);
                        }

                        // Runs once the connection lookup has been set, so the database and user
                        // lists are filled against the restored connection.
                        UpdataDBAndUser(aSet);

                        this.ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                        this.ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                        // Copies the target connection, database and parsing user onto CurrentSet.
                        // The chart refresh steps below check CurrentSet.ConnectionProfile to
                        // decide whether to refresh.
                        CurrentSet.ConnectionProfile = aSet.ConnectionProfile;
                        CurrentSet.Database = aSet.Database;
                        CurrentSet.ParsingUser = aSet.ParsingUser;

                        // Collects the long-date text of each selected snapshot without
                        // duplicates. For example, two selected snapshots taken on the same day
                        // add one entry. The list then fills the time chart's date combo box.
                        List<String> dates = new List<string>();

                        switch (cc.Source)
                        {
                            case CollectSource.SSSQLProfiler:
                                {
                                    ucCriteriaSQLProfiler.Populate(cc.SQLProfileDatabase, cc.SQLProfileUser, cc.SQLProfileApplication);
                                    // With both source database and parsing user set, the label
                                    // becomes database.user.traceobject; for example Sales, dbo
                                    // and T1 give "Sales.dbo.T1". Otherwise it shows only the
                                    // trace object name. It is empty when ProfilerSummary is null.
                                    if (!string.IsNullOrEmpty(aSet.SourceDatabase) && !string.IsNullOrEmpty(aSet.SourceParsingUser))
                                        this.lblLoaction.Text = aSet.CollectCriteria.ProfilerSummary == null ? "" : aSet.SourceDatabase + "." + aSet.SourceParsingUser+ "." + aSet.CollectCriteria.ProfilerSummary.TraceObjName;
                                    else
                                        this.lblLoaction.Text = aSet.CollectCriteria.ProfilerSummary == null ? "" : aSet.CollectCriteria.ProfilerSummary.TraceObjName;

                                    this.ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());

                                    // Every snapshot is stored in FTotalSnapshots with false as
                                    // the last argument. Selected ones are also stored in
                                    // SQLProfileSelectSnaphots with true. Both stores use the same
                                    // key parts: profile location, the "SQLProSnaphots" tag,
                                    // database, user, application and short start date.
                                    if (cc.SnapIDs != null)
                                    {
                                        foreach (SnapshotStat sn in cc.SnapIDs)
                                        {
                                            if (sn.Selected)
                                            {
                                                StoreSQLProfSelectSnaphots(this.SQLProfileSelectSnaphots, GetProfileLocation(), "SQLProSnaphots", cc.SQLProfileDatabase, cc.SQLProfileUser, cc.SQLProfileApplication, sn.Start.ToShortDateString(), sn, true);
                                                string str = sn.Start.ToLongDateString();
                                                if (!dates.Contains(str))
                                                {
                                                    dates.Add(str);
                                                }
                                            }

                                            StoreSQLProfSelectSnaphots(FTotalSnapshots, GetProfileLocation(), "SQLProSnaphots", cc.SQLProfileDatabase, cc.SQLProfileUser, cc.SQLProfileApplication, sn.Start.ToShortDateString(), sn, false);
                                        }
                                    }

                                    List<SnapshotStat> sns;
                                    // Reads back the snapshots stored for cc.Date from the total
                                    // store, using the same key parts as above. If sns is null,
                                    // PopulateTimeChart treats it as no data and refreshes both
                                    // chart match types.
                                    TryGetStoredDateSQLProfSelectSnaphots(FTotalSnapshots, GetProfileLocation(), "SQLProSnaphots", cc.SQLProfileDatabase, cc.SQLProfileUser, cc.SQLProfileApplication, cc.Date.ToShortDateString(), out sns);

                                    this.ucCriteriaTimeChart1.SetDate(cc.Date);
                                    PopulateTimeChart(sns, cc.ProfilerSummary, cc.Date);

                                    string selectedDate = null;
                                    // A cc.Date equal to DateTime.MinValue.Date counts as no date.
                                    // selectedDate then stays null and the combo box is filled
                                    // with no selection.
                                    if (cc.Date != DateTime.MinValue.Date)
                                    {
                                        selectedDate = cc.Date.ToLongDateString();
                                    }

                                    this.ucCriteriaTimeChart1.PopulateDateCombox(true, dates, selectedDate);

                                    // The match refresh runs only when the time chart reports it
                                    // can show totals and a target connection profile has been
                                    // restored.
                                    if (this.ucCriteriaTimeChart1.CanShowTotal && (!String.IsNullOrEmpty(CurrentSet.ConnectionProfile)))
                                    {
                                        RefreshChart(ChartDataMatchType.Match, false);
                                    }
                                    this.ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                                    break;
                                }
                            case CollectSource.SSPA:
                                {
                                    ucCriteriaPA1.Populate(cc.Date, cc.InstanceKey, cc.InstanceValue, cc.DBUserKey, cc.DBUserValue, cc.ProgramKey, cc.ProgramValue, cc.PADBKey, cc.PADBValue, cc.PAHostNameKey, cc.PAHostNameValue, cc.PAClientInfoKey, cc.PAClientInfoValue);
                                    // A DEFAULT_DATETIME date empties the chart's date editor
                                    // instead of showing that placeholder date.
                                    if (cc.Date != TSqlsvrCommon.DEFAULT_DATETIME)
                                    {
                                        this.ucCriteriaTimeChart1.Date.DateTime = cc.Date;
                                    }
                                    else
                                    {
                                        this.ucCriteriaTimeChart1.Date.EditValue = null;
                                    }

                                    if (cc.SnapIDs != null)
                                    {
                                        foreach (SnapshotStat sn in cc.SnapIDs)
                                        {
                                            if (sn.Selected)
                                            {
                                                // PA snapshots are keyed by the source connection
                                                // profile instead of the profile location. The key
                                                // parts are the PA database, DB user, program,
                                                // client info and start date. The host name and
                                                // instance values are not part of the key.
                                                StoreSelectSnaphotsPA(this.PASelectSnaphots, this.GetSourceConnectionProfile(), "PASnaphots", cc.PADBValue, cc.DBUserValue, cc.ProgramValue, cc.PAClientInfoValue, sn.Start.ToShortDateString(), sn, true);
                                                string str = sn.Start.ToLongDateString();
                                                if (!dates.Contains(str))
                                                {
                                                    dates.Add(str);
                                                }
                                            }

                                            StoreSelectSnaphotsPA(FTotalSnapshots, this.GetSourceConnectionProfile(), "PASnaphots", cc.PADBValue, cc.DBUserValue, cc.ProgramValue, cc.PAClientInfoValue, sn.Start.ToShortDateString(), sn, false);
                                        }
                                    }

                                    List<SnapshotStat> sns;
                                    TryGetStoredDateSelectSnaphotsPA(FTotalSnapshots, this.GetSourceConnectionProfile(), "PASnaphots", cc.PADBValue, cc.DBUserValue, cc.ProgramValue, cc.PAClientInfoValue, cc.Date.ToShortDateString(), out sns);

                                    this.ucCriteriaTimeChart1.SetDate(cc.Date);
                                    // No profiler summary is passed; PopulateTimeChart uses that
                                    // argument only when FSource is SSSQLProfiler.
                                    PopulateTimeChart(sns, null, cc.Date);
                                    this.ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();


                                    string selectedDate = null;
                                    if (cc.Date != DateTime.MinValue.Date)
                                    {
                                        selectedDate = cc.Date.ToLongDateString();
                                    }

                                    this.ucCriteriaTimeChart1.PopulateDateCombox(true, dates, selectedDate);

                                    if (this.ucCriteriaTimeChart1.CanShowTotal && (!String.IsNullOrEmpty(CurrentSet.ConnectionProfile)))
                                    {
                                        // PA refreshes through RefreshTimeslotChart, while the
                                        // profiler case uses RefreshChart.
                                        this.RefreshTimeslotChart(ChartDataMatchType.Match);
                                    }
                                    break;
                                }
                            case CollectSource.SSPlanCache:
                                // The saved SGA value is set first. PopulateItemChart then
                                // replaces it with the stats' own SGAValue when cc.SQLAreaStats is
                                // not null.
                                ucCriteriaPlanCache.Database = cc.SQLAreaStatsDataBase;
                                ucCriteriaPlanCache.User = cc.SQLAreaStatsUser;
                                FSGAValue = cc.SQLAreaStatsSGAValue;

                                PopulateItemChart(cc.SQLAreaStats);

                                break;
                            case CollectSource.SSSoSSE:
                                {
                                    // A snapshot time equal to DEFAULT_DATETIME becomes null.
                                    // Otherwise the time is passed as long time text, formatted by
                                    // the current culture.
                                    string tt = cc.SoSSESnapshotTimeValue == TSqlsvrCommon.DEFAULT_DATETIME ? null : cc.SoSSESnapshotTimeValue.ToLongTimeString();
                                    ucCriteriaSoSSE.Populate(cc.SoSSEInstanceValue, cc.SoSSECollectedDateValue, tt, cc.SoSSEDBValue);
                                }
                                // SoSSE feeds cc.SnapIDs to the list overload of
                                // PopulateItemChart, which leaves FSGAValue unchanged.
                                PopulateItemChart(cc.SnapIDs);
                                break;
                            case CollectSource.Manual:
                                // Manual input is read from the criteria of aSet. This loads
                                // the SQL held by the set being restored.
                                if (cc != null)
                                { 
                                    this.ucManualInput1.LoadContent(cc.ScannedSQLs);
                                }
                                break;
                        }
                    }
                }
            }
            finally
            {
                // All six handlers removed at the start are added back here, so an exception
                // partway through restoring still leaves the page wired.
                this.ucChooseConnectionSource.lkpConnection.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(ucChooseConnectionSource_OnSelectedGroupChanging);
                ucChooseConnectionSource.lkpConnection.EditValueChanged += new EventHandler(ucChooseConnectionSource_OnSelectedGroupChanged);
                this.ucDbaseUserList.LueDatabse.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(ucDbaseUserList_SelectedDBChanging);
                this.ucDbaseUserList.LueDatabse.EditValueChanged += new EventHandler(ucDbaseUserList_SelectedDBChanged);
                ucCriteriaSQLProfiler.OnClearSQLProfileDateTime += new EventHandler(ucCriteriaPA1_OnClearPADateTime);
                ucCriteriaPlanCache.OnSGAValueQuery += new CriteriaUtil.SGAValueChangedHandler(ucCriteriaSGA1_OnSGAValueQuery);
            }
            // Reached only when the restore finishes without an exception.
            UserChanging = true;
        }

        /// <summary>
        /// Fills the time chart from aSnaps and falls back to a full refresh when data is missing.
        /// SetDataFromCriteria always gets aSnaps, even when it is null. There is no data when
        /// aSnaps is null, or when the source is SQL Profiler and aSQLSummarySnaps is null. For
        /// example, profiler snapshots with no summary are first drawn, and then RefreshChart(Both,
        /// true) also runs.
        /// </summary>
        private void PopulateTimeChart(List<SnapshotStat> aSnaps, List<SnapshotStat> aSQLSummarySnaps, DateTime date)
        {
            bool hasNoData = false;

            ucCriteriaTimeChart1.SetDataFromCriteria(aSnaps);

            if ((this.FSource == CollectSource.SSSQLProfiler) && (aSQLSummarySnaps == null))
            {
                hasNoData = true;
            }
            if (aSnaps != null)
            {
                ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.Dimension, aSnaps, TimeslotChartTitle(date));
            }
            else
            {
                hasNoData = true;
            }

            if (hasNoData)
            {
                RefreshChart(ChartDataMatchType.Both, true);
            }

        }

        /// <summary>
        /// For non-null stats this records their SGA value and draws the sorted stats with the
        /// schema title. For null stats it refreshes both charts from the current source connection
        /// profile.
        /// </summary>
        private void PopulateItemChart(SQLAreaStats snaps)
        { 
            this.ucCriteriaItemChart1.SetDataFromCriteria(snaps);
            if (snaps != null)
            {
                FSGAValue = snaps.SGAValue;
                ucCriteriaItemChart1.PopulateWorkloadChart(ChartDataType.Dimension, SortSnapsForChartItem(snaps), SGAChartTitle());
            }
            else
            {
                RefleshBothChar(GetSourceConnectionProfile());
            }
        }

        /// <summary>
        /// Works like the SQLAreaStats overload but does not touch FSGAValue and uses the SoSSE
        /// title.
        /// </summary>
        private void PopulateItemChart(List<SnapshotStat> snaps)
        {
            this.ucCriteriaItemChart1.SetDataFromCriteria(snaps);
            if (snaps != null)
            {
                ucCriteriaItemChart1.PopulateWorkloadChart(ChartDataType.Dimension, SortSnapsForChartItem(snaps), SoSSESGAChartTitle());
            }
            else
            {
                RefleshBothChar(GetSourceConnectionProfile());
            }
        }

        /// <summary>
        /// When the item chart can be clicked the title starts with " Click to select ", otherwise
        /// with a single space. The source text comes from ToDisplayTextPrefix. Because "schema "
        /// ends with a space and middleText starts with one, there are two spaces before "in".
        /// </summary>
        private string SGAChartTitle()
        {
            string startText = this.ucCriteriaItemChart1.CanClickChart ? " Click to select " : " " ;
            string middleText = " in " + SQLWorkloadString.ToDisplayTextPrefix(FSource);

            return startText + "schema " + middleText;
        }
        /// <summary>
        /// Differs from SGAChartTitle in using ToDisplayText and "schema" without a trailing space,
        /// which leaves one space before "in".
        /// </summary>
        private string SoSSESGAChartTitle()
        {
            string startText = this.ucCriteriaItemChart1.CanClickChart ? " Click to select " : " ";
            string middleText = " in " + SQLWorkloadString.ToDisplayText(FSource);

            return startText + "schema" + middleText;
        }

        /// <summary>
        /// The date is formatted with ToLongDateString, so the title follows the current culture's
        /// long date pattern.
        /// </summary>
        private string TimeslotChartTitle(DateTime date)
        {
            return " Workload on " + date.ToLongDateString();
        }

        /// <summary>
        /// Points the connection chooser at a layout file whose name joins the UIA module name, the
        /// SQLSvr layout sub-name and "ChooseConnection.xml". It also turns off automatic popup
        /// minimum width, so the fixed 450 by 200 minimum size set next is the one in effect.
        /// </summary>
        private void SetupConnectionEdit(ucChooseConnection cc)
        {
            cc.ConnectionLayout.LayoutFileName = TBaseCommon.ProductModule.UIA.ToString() + TSqlsvrCommon.TLayoutsSubName.SQLSvr.ToString() + "ChooseConnection.xml";
            cc.lkpConnection.AutoSetPopupFormMinWidth = false;
            cc.lkpConnection.Properties.PopupFormMinSize = new System.Drawing.Size(450, 200);
        }

    }
}
