/*
 * Runs the page where a workload set's SQL collection criteria are entered and previewed. The user
 * picks a source (AWR, PA, SGA or manual input), a connection and a schema, then narrows the
 * criteria with a timeslot or item chart before collection starts. Populate loads stored criteria
 * into the editors, and GrabInputValues turns the editors back into a Set copy. Chart refreshes
 * are dispatched to the controller, and the replies come back through ExecuteInUIFromUserControl
 * into the Return handlers. FSource decides which editors and chart are live, UserChanging mutes
 * handlers while code sets values, and OKConnection, LatestPriv, ValidPA and DBValues keep
 * per-profile results that EndisableCore reads to recompute every enabled and visible state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Oracle.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;
using CollectSource = ZenmeMex.SQLWorkload.CollectSource;
using ZenmeMex.Oracle.AnalyzeImpact.Properties;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    /// <summary>
    /// Page class built on AIMPageMidLvl. The class is not partial, so members used here but not
    /// declared here, such as CurrentSet, Navigate, ConcurrentHit, CheckConnection and
    /// ExecuteInController_Dispatcher, come from that base.
    /// </summary>
    public class ucCriteriaInputMidUI : AIMPageMidLvl
    {
        /// <summary>
        /// Modes of btnCollect, each with its own caption in EndisableCore and its own action in
        /// btnCollect_Click. DecideCollectButtonMode returns only Start, View or RunAnalyze, never
        /// None.
        /// </summary>
        enum CollectButtonMode
        {
            None,
            View,
            Start,
            RunAnalyze
        }
        /// <summary>
        /// Registers this page with the base control under the CollectCriteria slot and hands the
        /// same base control to the manual input panel. That panel must already exist;
        /// InitManualInputUI creates it in the constructor, and only outside design mode.
        /// </summary>
        internal void LinkBaseUserControl(ucAIMBaseUI ucBaseUI)
        {
            base.RegisterBaseUserControl(ucBaseUI, AIMControl.CollectCriteria);
            this.ucManualInput1.LinkBaseUserControl(ucBaseUI);
        }
        /// <summary>
        /// Resets every editor and chart to an empty page with no source selected.
        /// HasSourceConnection is read after the connection lookup is nulled, so both charts are
        /// told that no connection is available.
        /// </summary>
        public void Clear()
        {
            // UserChanging is false while Clear runs, so control events raised by the resets below
            // start no chart queries or connection checks. It must be set back to true at the end.
            UserChanging = false;
            // With no last-used profile remembered, the next Leave or group change treats whatever
            // is chosen as new and connects again.
            prevConn = null;
            this.ucChooseConnectionSource.lkpConnection.EditValue = null;
            ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
            ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
            CriteriaUtil.CriteriaToComboValue(this.cbbEdtSourceSchema, null, rsOracleCommon.Default);
            lblSourceConnWarning.Visible = false;
            pictureBoxSourceConn.Visible = false;
            ucCriteriaTimeChart1.ClearData();
            ucCriteriaItemChart1.ClearData();
            ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.Both, true);
            ucCriteriaItemChart1.ClearChart(ChartDataMatchType.Both);
            // The AWR and PA editors are reset to today's date with no other values, rather than
            // to the empty default date.
            ucCriteriaAWR1.Populate(DateTime.Today, null, null, null);
            this.ucAWRSettingDisplay1.Clear();
            ucCriteriaPA1.Populate(DateTime.Today, null, null, null, null, null, null, null, null, null, null, null,
                null);
            ucCriteriaTimeChart1.Date.DateTime = DateTime.Today;
            // The SGA chart goes back to its top level, the only level that can be queried without
            // a schema.
            this.FSGAValue = SGAValue.Schema;
            ucCriteriaSGA1.Schema = null;
            ucCriteriaSGA1.Module = null;
            ucCriteriaSGA1.Action = null;
            ucCriteriaTimeChart1.SetDate(DateTime.Today);
            ucManualInput1.Clear();
            // The source is switched last, after every editor is reset, so the visibility and
            // enable logic sees the cleared values.
            this.SwitchSource(CollectSource.None);
            UserChanging = true;
        }
        /// <summary>
        /// Loads a stored set into the page: name, source, connection, schema, and the criteria and
        /// chart data of that source. A null set changes no editor, and a set without criteria only
        /// sets the name.
        /// </summary>
        public void Populate(Set aSet)
        {
            // Change events are muted while the stored criteria are loaded back into the editors.
            UserChanging = false;
            if (aSet != null)
            {
                this.textEditWorkloadName.Text = aSet.Name;
                CollectCriteria crit = aSet.CollectCriteria;
                if (crit != null)
                {
                    // The source is switched first. Later steps read FSource, for example the
                    // per-source connection table used by HasSourceConnection.
                    this.SwitchSource(crit.Source);
                    // The lookup takes whatever EnsureMatch returns for the stored profile.
                    // GetSourceConnectionProfile reads this value back as a string, so a result
                    // that is not a string reads as no profile.
                    this.ucChooseConnectionSource.lkpConnection.EditValue =
                        this.ucChooseConnectionSource.EnsureMatch(aSet.SourceConnectionProfile);
                    ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                    ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                    CriteriaUtil.CriteriaToComboValue(this.cbbEdtSourceSchema, aSet.SourceParsingUser, rsOracleCommon.Default);
                    // The target connection and parsing user are written straight onto CurrentSet
                    // rather than into an editor on this page.
                    CurrentSet.ConnectionProfile = aSet.ConnectionProfile;
                    CurrentSet.ParsingUser = aSet.ParsingUser;
                    switch (crit.Source)
                    {
                        case CollectSource.AWR:
                            ucCriteriaAWR1.Populate(crit.Date, crit.SQLSchema, crit.Action, crit.Module);
                            PopulateTimeChart(crit.SnapIDs, crit.SnapIDsTotal, crit.AWRSQLSummary, crit.Date);
                            this.ucAWRSettingDisplay1.SetData(crit.AWRTopNSQL, crit.AWRRetention);
                            break;
                        case CollectSource.PA:
                            ucCriteriaPA1.Populate(crit.Date, crit.InstanceKey, crit.InstanceValue, crit.DBUserKey, crit.DBUserValue,
                                crit.ProgramKey, crit.ProgramValue, crit.PADBKey, crit.PADBValue, crit.PAHostNameKey, crit.PAHostNameValue,
                                crit.PAClientInfoKey, crit.PAClientInfoValue);
                            // The criteria keep the stored date, and PopulateTimeChart receives it
                            // for its title, while the PA date edit shows today in place of an
                            // empty default date.
                            ucCriteriaTimeChart1.Date.DateTime = crit.Date == TOracleCommon.DEFAULT_DATETIME ? DateTime.Today : crit.Date;
                            PopulateTimeChart(crit.SnapIDs, crit.SnapIDsTotal, null, crit.Date);
                            break;
                        case CollectSource.SGA:
                            ucCriteriaSGA1.Schema = crit.SQLSchema;
                            ucCriteriaSGA1.Module = crit.Module;
                            ucCriteriaSGA1.Action = crit.Action;
                            // SGA criteria keep their chart data in SQLAreaStats, which also
                            // records the SGA level the chart was showing when the criteria were
                            // saved.
                            PopulateItemChart(crit.SQLAreaStats);
                            break;
                        case CollectSource.Manual:
                            // Manual input loads from CurrentSet, not from aSet.
                            if (CurrentSet.CollectCriteria != null)
                            {
                                ucManualInput1.LoadContent(CurrentSet.CollectCriteria.ScannedSQLs);
                            }
                            break;
                    }
                }
            }
            UserChanging = true;
        }
        /// <summary>
        /// Restores the timeslot chart from stored snapshot lists and asks the database again for
        /// any part that was not stored. For example, AWR criteria with selected snapshots but no
        /// SQL summary draw the stored series and then call RefreshChart(AllMatch, true), which
        /// also reloads the SQL count chart. That reload only happens in SetupCriteria or add-SQL
        /// mode with an open connection, so otherwise the missing part stays empty.
        /// </summary>
        private void PopulateTimeChart(List<SnapshotStat> aSnaps, List<SnapshotStat> aTotalSnaps, List<SnapshotStat> aSQLSummarySnaps, DateTime date)
        {
            bool toRefreshChart = false;
            ucCriteriaTimeChart1.SetDataFromCriteria(aSnaps, aTotalSnaps);
            if (FSource == CollectSource.AWR)
            {
                // With no stored AWR summary, the charts are reloaded from the database instead.
                if (aSQLSummarySnaps != null)
                {
                    ucCriteriaTimeChart1.PopulateSQLCountChart(aSQLSummarySnaps);
                }
                else
                {
                    toRefreshChart = true;
                }
            }
            // The total series is drawn before the display series. When no selected snapshots were
            // stored, the charts are queried again.
            if (aTotalSnaps != null)
            {
                ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.Total, aTotalSnaps, TimeslotChartTitle(date));
            }
            if (aSnaps != null)
            {
                ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.DISPLAY, aSnaps, TimeslotChartTitle(date));
            }
            else
            {
                toRefreshChart = true;
            }

            if (toRefreshChart)
            {
                this.RefreshChart(ChartDataMatchType.AllMatch, true);
            }
        }
        /// <summary>
        /// Restores the SGA item chart from stored statistics. SetSGAChartMode applies the stored
        /// level first and calls RefreshChart, which clears the chart and may dispatch a query; the
        /// stored data is drawn after that clear. Without stored statistics the chart is only
        /// queried.
        /// </summary>
        private void PopulateItemChart(SQLAreaStats snaps)
        {
            ucCriteriaItemChart1.SetDataFromCriteria(snaps, null);
            if (snaps != null)
            {
                SetSGAChartMode((SGAValue) snaps.SGAValue);
                ucCriteriaItemChart1.PopulateWorkloadChart(ChartDataType.DISPLAY, snaps, SGAChartTitle());
            }
            else
            {
                this.RefreshChart(ChartDataMatchType.AllMatch, false);
            }
        }
        /// <summary>
        /// Builds the item chart title for the current SGA level, including the source's display
        /// prefix; the module and action titles also name the chosen schema. A clickable chart gets
        /// the _a text and a read-only chart the _b text. An unknown level gives an empty title.
        /// </summary>
        string SGAChartTitle()
        {
            switch (FSGAValue)
            {
                case SGAValue.Schema:
                    return ucCriteriaItemChart1.CanClickChart
                               ? string.Format(rcAIM.SGAChartTitle1_a, SQLWorkloadString.ToDisplayTextPrefix(FSource))
                               : string.Format(rcAIM.SGAChartTitle1_b, SQLWorkloadString.ToDisplayTextPrefix(FSource));
                case SGAValue.Module:
                    return ucCriteriaItemChart1.CanClickChart
                               ? string.Format(rcAIM.SGAChartTitle2_a, ucCriteriaSGA1.Schema, SQLWorkloadString.ToDisplayTextPrefix(FSource))
                               : string.Format(rcAIM.SGAChartTitle2_b, ucCriteriaSGA1.Schema, SQLWorkloadString.ToDisplayTextPrefix(FSource));
                case SGAValue.Action:
                    return ucCriteriaItemChart1.CanClickChart
                               ? string.Format(rcAIM.SGAChartTitle3_a, ucCriteriaSGA1.Schema, SQLWorkloadString.ToDisplayTextPrefix(FSource))
                               : string.Format(rcAIM.SGAChartTitle3_b, ucCriteriaSGA1.Schema, SQLWorkloadString.ToDisplayTextPrefix(FSource));
                default:
                    return "";
            }
        }
        /// <summary>
        /// Formats the timeslot chart title with the date in the long date pattern of the current
        /// culture.
        /// </summary>
        string TimeslotChartTitle(DateTime date)
        {
            return string.Format(rcAIM.TimeslotChartTitleDisplay, date.ToLongDateString());
        }
        /// <summary>
        /// Format text for the AWR, PA and SGA descriptions; SwitchSource fills its placeholder
        /// with the source's short display name.
        /// </summary>
        private readonly string Z_SourceDesc;
        /// <summary>
        /// Description shown for the manual input source, used without formatting.
        /// </summary>
        private readonly string Z_ScanDesc;
        /// <summary>
        /// Link ID placed in the yellow panel's RTF. rchEdt_LinkClicked compares a clicked link's
        /// ID with it before starting a reset of the criteria.
        /// </summary>
        private const string Z_LinkID_EditCritera = "EditCriteria";
        /// <summary>
        /// Current level of the SGA item chart: schema, module or action. It chooses the query
        /// argument in RefreshSGAChart, the chart title, and which ucCriteriaSGA1 value a chart
        /// click sets.
        /// </summary>
        private SGAValue FSGAValue;
        /// <summary>
        /// Source currently shown. Only SwitchSource assigns it; it indexes OKConnection and
        /// decides which editor, chart and date edit are used.
        /// </summary>
        private CollectSource FSource;
        /// <summary>
        /// False while code sets editor values. Change handlers then neither refresh charts nor
        /// connect, and EndisableCore does nothing until it is true again.
        /// </summary>
        private bool UserChanging;
        /// <summary>
        /// Privilege check results per source and per profile string: true when passed, false when
        /// refused, no entry when never checked. The constructor creates one inner table for each
        /// source value.
        /// </summary>
        private Dictionary<CollectSource, Dictionary<string, bool>> OKConnection;
        /// <summary>
        /// Drop-down cache per profile string; the inner key joins the argument, the date and the
        /// instance as text (see TryGetStoredDBValues).
        /// </summary>
        private Dictionary<string, Dictionary<string, object>> DBValues;
        /// <summary>
        /// Last privilege object read for each profile string, holding the database version and the
        /// SQL summary privilege.
        /// </summary>
        private Dictionary<string, ConnectionPrivilege> LatestPriv;
        /// <summary>
        /// Last RTF written to the yellow panel, compared before rewriting so an unchanged message
        /// is not set again.
        /// </summary>
        private string FPrevYellowContent;
        /// <summary>
        /// True only while UseConnection is inside CheckConnection, telling
        /// TConnectionManager_OnConnected to skip its own privilege check for that connection.
        /// </summary>
        private bool IsCheckConnectionOfSelfConnectionEdit;
        /// <summary>
        /// PA repository validation results keyed by the upper-cased profile string; CheckForPARep
        /// writes them and IsPAValidated reads them.
        /// </summary>
        private Dictionary<string, bool> ValidPA;
        /// <summary>
        /// Manual SQL input panel. InitManualInputUI creates it in code, not InitializeComponent,
        /// and SwitchSource swaps it with pnlCriteria.
        /// </summary>
        private ucManualInputMidUI ucManualInput1;
        /// <summary>
        /// True after a PrepareAddSQL request. It lets criteria be edited, charts refreshed and SQL
        /// collected while the set is already in a collect stage; LoadPageContent sets it back to
        /// false, and Clear leaves it as it is.
        /// </summary>
        private bool FIsAddSQLMode;
        /// <summary>
        /// Profile string last acted on by lkpConnection_Closed, cc_Leave or a group change. The
        /// current choice is compared with it so one selection does not connect twice.
        /// </summary>
        private string prevConn;
        /// <summary>
        /// Builds the page in a fixed order: resource texts and empty caches first, then the
        /// designer controls, then, outside design mode, the manual panel, the per-source tables,
        /// event wiring and chart setup. The caches must exist before InitializeComponent, because
        /// designer code can raise events whose handlers read them.
        /// </summary>
        public ucCriteriaInputMidUI()
        {
            this.Z_SourceDesc = rcAIM.SpecifyTheCriteriaForCollectingSQLFromThe0ToAnalyze;
            this.Z_ScanDesc = rcAIM.SpecifySourceCodeContainingTheSQLToAnalyze;
            this.FSGAValue = SGAValue.Schema;
            UserChanging = true;
            OKConnection = new Dictionary<CollectSource, Dictionary<string, bool>>();
            DBValues = new Dictionary<string, Dictionary<string, object>>();
            LatestPriv = new Dictionary<string, ConnectionPrivilege>();
            FPrevYellowContent = string.Empty;
            ValidPA = new Dictionary<string, bool>();
            InitializeComponent();
            // Dispose removes this subscription again.
            CustomFontUtil.Subscribe(CustomFontUserType.CUSTOM_FONT_FOR_SESSION_TAB, this);
            // Connections, handlers and charts are set up only at run time. The designer would
            // fail on database and controller calls.
            if (!this.DesignMode)
            {
                InitManualInputUI();
                // Every source gets its own table before anything reads OKConnection[FSource];
                // indexing a missing source would throw.
                foreach (CollectSource cs in TCommon.EnumValues<CollectSource>())
                {
                    this.OKConnection[cs] = new Dictionary<string, bool>();
                }
                SetupConnectionEdit(this.ucChooseConnectionSource);
                // The connection manager raises OnConnected, so connections opened elsewhere also
                // update this page.
                TConnectionManager.OnConnected +=
                    new TConnectionManager.void_ConnectionProfile(this.TConnectionManager_OnConnected);
                this.ucCriteriaTimeChart1.OnGetFieldName += this.ucCriteriaChart1_OnGetFieldName;
                this.ucCriteriaTimeChart1.OnGetToolTip += this.ucCriteriaTimeChart1_OnGetToolTip;
                this.ucCriteriaTimeChart1.OnRefreshChart += this.ucCriteriaChart1_OnRefreshChart;
                this.ucCriteriaTimeChart1.OnSelectionChanged += this.ucCriteriaTimeChart1_OnSelectionChanged;
                // Series limits differ between the charts: 12 here for the timeslot chart and 10
                // below for the item chart.
                this.ucCriteriaTimeChart1.SetMaxNumOfSeries(12);
                this.ucCriteriaTimeChart1.ShowSeries(CriteriaGraphData.Time, true);
                this.ucCriteriaTimeChart1.ShowSeries(CriteriaGraphData.CPU, true);
                this.ucCriteriaTimeChart1.ShowSeries(CriteriaGraphData.IO, true);
                this.ucCriteriaTimeChart1.ToggleShowTotal(false);
                this.ucCriteriaItemChart1.OnGetFieldName += this.ucCriteriaChart1_OnGetFieldName;
                this.ucCriteriaItemChart1.OnGetToolTip += this.ucCriteriaItemChart1_OnGetToolTip;
                this.ucCriteriaItemChart1.OnRefreshChart += this.ucCriteriaChart1_OnRefreshChart;
                this.ucCriteriaItemChart1.OnSelectionChanged += this.ucCriteriaItemChart1_OnSelectionChanged;
                ucCriteriaItemChart1.SetMaxNumOfSeries(10);
                ucCriteriaItemChart1.ShowSeries(CriteriaGraphData.Time, true);
                ucCriteriaItemChart1.ShowSeries(CriteriaGraphData.CPU, true);
                ucCriteriaItemChart1.ShowSeries(CriteriaGraphData.IO, true);
                ucCriteriaItemChart1.ToggleShowTotal(false);
                this.ucCriteriaAWR1.OnDateChanged += this.ucCriteria_OnDateChanged;
                this.ucCriteriaAWR1.OnDropDownEditValueChanged += this.dropdown_EditValueChanged;
                this.ucCriteriaAWR1.OnGetDBValuesArgument += this.ucCriteria_OnGetDBValuesArgument;
                this.ucCriteriaAWR1.OnGetSchema += this.ucCriteria_OnGetSchema;
                this.ucCriteriaTimeChart1.OnDateChanged += this.ucCriteria_OnDateChanged;
                this.ucCriteriaPA1.OnDropDownEditValueChanged += this.dropdown_EditValueChanged;
                this.ucCriteriaPA1.OnGetDBKeyValuesArgument += this.ucCriteria_OnGetDBKeyValuesArgument;
                this.ucCriteriaSGA1.OnSGAValueQuery += new CriteriaUtil.SGAValueChangedHandler(this.ucCriteriaSGA1_OnSGAValueQuery);
                // Clear and Endisable run here only if a base control is already linked.
                if (base.BaseUserControlObj != null)
                {
                    Clear();
                    Endisable();
                }
                InitHelp();
            }
        }
        /// <summary>
        /// Creates the manual input panel and puts it in row 3 of tlpCriteriaInput, the row the
        /// designer gives pnlCriteria. SwitchSource then moves whichever of the two is hidden to
        /// row 5.
        /// </summary>
        private void InitManualInputUI()
        {
            this.ucManualInput1 = new ucManualInputMidUI();
            this.ucManualInput1.Appearance.Options.UseBackColor = true;
            this.ucManualInput1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ucManualInput1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucManualInput1.Margin = new System.Windows.Forms.Padding(4);
            this.ucManualInput1.MinimumSize = new System.Drawing.Size(0, 300);
            this.ucManualInput1.Name = "ucManualInput1";
            this.ucManualInput1.Padding = new System.Windows.Forms.Padding(36, 0, 36, 3);
            this.ucManualInput1.TabIndex = 3;
            this.hlpCriteriaInput.SetShowHelp(this.ucManualInput1, true);
            this.tlpCriteriaInput.Controls.Add(this.ucManualInput1, 0, 3);
            this.ucManualInput1.BringToFront();
        }
        /// <summary>
        /// Applies the session-tab custom font to the read-only connection label alone; a page that
        /// is already disposed is left untouched.
        /// </summary>
        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            if (!this.IsDisposed)
            {
                lblSourceConnectionValue.Font = font;
            }
        }
        /// <summary>
        /// Detaches from the font utility and from the static OnConnected event before disposing
        /// components. A handler left on a static event keeps this page reachable and would still
        /// be called after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CustomFontUtil.Unsubscribe(this);
            TConnectionManager.OnConnected -=
                new TConnectionManager.void_ConnectionProfile(this.TConnectionManager_OnConnected);

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Switching the level through SetSGAChartMode both records the level and reloads the
        /// chart; the value argument plays no part here.
        /// </summary>
        private void ucCriteriaSGA1_OnSGAValueQuery(SGAValue aArg, object value)
        {
            // Re-selecting the current SGA level does not reload the chart.
            if (FSGAValue != aArg)
            {
                SetSGAChartMode(aArg);
            }
        }
        /// <summary>
        /// Stores the clicked item into the SGA criteria at the current level. FSGAValue is not
        /// changed, so the chart stays at the same level after a click.
        /// </summary>
        private void ucCriteriaItemChart1_OnSelectionChanged(object sender, EventArgs e)
        {
            string tempValue = ucCriteriaItemChart1.GetSelection();
            switch (FSGAValue)
            {
                // A new schema resets the module and action picked under the previous schema.
                case SGAValue.Schema:
                    ucCriteriaSGA1.Schema = tempValue;
                    ucCriteriaSGA1.Module = null;
                    ucCriteriaSGA1.Action = null;
                    break;
                case SGAValue.Module:
                    ucCriteriaSGA1.Module = tempValue;
                    break;
                case SGAValue.Action:
                    ucCriteriaSGA1.Action = tempValue;
                    break;
            }
            this.Endisable();
        }
        /// <summary>
        /// Tooltip labels for a point on the timeslot chart. The third argument is false here and
        /// true for the item chart below; the version flag comes from the last privilege check.
        /// </summary>
        private List<PopupLabelsEntry> ucCriteriaTimeChart1_OnGetToolTip(SnapshotStat arg, bool aFromStat)
        {
            return SQLWorkloadString.ToPopupLabelsArgument(FSource, arg, false, aFromStat, IsOracleVersionAfter9());
        }
        private List<PopupLabelsEntry> ucCriteriaItemChart1_OnGetToolTip(SnapshotStat arg, bool aFromStat)
        {
            return SQLWorkloadString.ToPopupLabelsArgument(FSource, arg, true, aFromStat, IsOracleVersionAfter9());
        }
        /// <summary>
        /// Both hidden series get the same label; every other series takes its field name from the
        /// current source.
        /// </summary>
        private string ucCriteriaChart1_OnGetFieldName(CriteriaGraphData arg)
        {
            if (arg == CriteriaGraphData.CriteriaHidden)
            {
                return rcSQLWorkload.AWR_OfSQL;
            }
            if (arg == CriteriaGraphData.CompareHidden)
            {
                return rcSQLWorkload.AWR_OfSQL;
            }
            return SQLWorkloadString.ActualStatFieldName(FSource, arg);
        }
        private void ucCriteria_OnDateChanged(object sender, EventArgs e)
        {
            this.DateChanged();
        }
        /// <summary>
        /// Whatever argument is passed, the list always comes from the chosen profile, with SYS
        /// removal requested.
        /// </summary>
        private List<string> ucCriteria_OnGetSchema(string aArg)
        {
            return GetSchema(GetSourceConnectionProfile(), true);
        }
       private List<string> ucCriteria_OnGetDBValuesArgument(string aArg)
        {
            return GetDBValuesArgument(aArg);
        }
        private List<KeyValueString> ucCriteria_OnGetDBKeyValuesArgument(string aArg)
        {
            return GetDBKeyValuesArgument(aArg);
        }
        private void ucCriteriaTimeChart1_OnSelectionChanged(object sender, EventArgs e)
        {
            this.Endisable();
        }
        /// <summary>
        /// A refresh requested by either chart reloads only the total series and leaves the AWR SQL
        /// count chart as it is.
        /// </summary>
        private void ucCriteriaChart1_OnRefreshChart(object sender, EventArgs e)
        {
            if (CurrentSet != null)
            {
                RefreshChart(ChartDataMatchType.TotalMatchOnly, false);
            }
        }
        /// <summary>
        /// Points the help provider at the Oracle help file; AssignHelp then chooses the topic for
        /// each source.
        /// </summary>
        void InitHelp()
        {
            this.hlpCriteriaInput.HelpNamespace = TOracleCommon.GetOracleHelpFile();
        }
        /// <summary>
        /// Picks the help topic for a source; None and any unlisted value get the choose-source
        /// topic. SwitchSource calls it after layout resumes.
        /// </summary>
        void AssignHelp(CollectSource aSource)
        {
            Oracle.Common.HelpTopics topic;
            switch (aSource)
            {
                case CollectSource.AWR:
                    topic = Oracle.Common.HelpTopics.ImpactAnalysisPage1A_AWRChosen_;
                    break;
                case CollectSource.PA:
                    topic = Oracle.Common.HelpTopics.ImpactAnalysisPage1A_FoglightPAChosen_;
                    break;
                case CollectSource.SGA:
                    topic = Oracle.Common.HelpTopics.ImpactAnalysisPage1_SGAChosen_;
                    break;
                case CollectSource.Manual:
                    topic = Oracle.Common.HelpTopics.ImpactAnalysisPage_Manual_SourceChosen_;
                    break;
                default:
                    topic = Oracle.Common.HelpTopics.ImpactAnalysisPage1A_ChooseSource_;
                    break;
            }

            THelpFile.AssignHelpTopic(this.hlpCriteriaInput, this, topic);
        }
        #region Connection manipulation

        /// <summary>
        /// Reacts to any connection opened through the connection manager, on this page or
        /// elsewhere, by re-checking privileges when it is the profile chosen here and by
        /// recomputing the page.
        /// </summary>
        private void TConnectionManager_OnConnected(ConnectionProfile aProfile)
        {
            // The connection manager can raise OnConnected from another thread. The handler
            // marshals onto the UI thread before it touches any control.
            this.Invoke(new MethodInvoker(() =>
            {
                // isNew must be read before Connected registers the profile. Read afterwards, it
                // would always be false and the privilege check below would never run.
                bool isNew = !IsConnectedAlready(aProfile.ProfileString);
                string connectionString = aProfile.ProfileString;
                
                Connected(connectionString);
                // A connection started by UseConnection on this page raises this flag. That skips
                // the second privilege check here, because UseConnection runs it itself once
                // CheckConnection returns.
                if (this.CurrentSet != null && !IsCheckConnectionOfSelfConnectionEdit && isNew)
                {
                    this.ucChooseConnectionSource.GetConnectionInfo();
                    // Only the profile chosen on this page gets a privilege check; other
                    // connections only lead to Endisable.
                    if (this.IsSameConnection(connectionString, GetSourceConnectionProfile()))
                    {
                        this.CheckPrivilegeUpdateSchemaUpdateChart(connectionString);
                    }
                }
                // Endisable runs for every connection event, new or not, so the Connect link and
                // warnings follow the connection state.
                this.Endisable();
            }));
        }

        /// <summary>
        /// Checks the source privileges of a connected profile and updates the page to match. On
        /// success it records the profile as passed for the current source, sets the schema editors
        /// to the session's current schema and reloads the charts. On failure, or when the profile
        /// is not connected, it records false, clears the schema and empties the current source's
        /// chart.
        /// </summary>
        private void CheckPrivilegeUpdateSchemaUpdateChart(String cp)
        {
            ConnectionPrivilege AIMPriv = new ConnectionPrivilege();
            if (IsConnectedAlready(cp) && CheckPrivilege(cp, out AIMPriv))
            {
                // UserChanging is cleared while the schema editors and charts are set in code.
                // Their change handlers then do not start chart refreshes of their own, and one
                // MATCH_ALL refresh follows at the end. It is set back as it was found, so a
                // connection opened while Populate loads the page keeps its editors muted.
                bool userChanging = UserChanging;
                UserChanging = false;
                // The result is recorded for each source and each connection string.
                // HasSourceConnection and the Connect link both read this table.
                OKConnection[FSource][cp] = true;
                String defaultschema;
                switch (FSource)
                {
                    case CollectSource.AWR:
                        // The session schema is read through GetSourceConnectionProfile, not cp;
                        // callers set the lookup to cp, or to what EnsureMatch returns for it,
                        // before calling.
                        defaultschema = TConnectionManager.GetCurrentSchema(GetSourceConnectionProfile());
                        this.cbbEdtSourceSchema.EditValue = defaultschema;
                        ucCriteriaAWR1.Schema.EditValue = defaultschema;
                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                        // The AWR settings panel is refreshed for cp with a default privilege
                        // value; the failure branch below does the same, so the panel also
                        // reflects a refused profile.
                        this.ucAWRSettingDisplay1.PerformQueryAndDisplayResult(default(ZenmeMex.SQLSvr.ConnectionPoolWrapper.ConnectionPrivilege), cp);
                        break;
                    case CollectSource.PA:
                        // The PA repository is checked before instances are read, and instances
                        // are loaded only from a repository that passed.
                        CheckForPARep();
                        if (IsPAValidated())
                        {
                            ucCriteriaPA1.GetInstanceFromEngine();
                        }
                        defaultschema = TConnectionManager.GetCurrentSchema(GetSourceConnectionProfile());
                        this.cbbEdtSourceSchema.EditValue = defaultschema;
                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                        break;
                    case CollectSource.SGA:
                        defaultschema = TConnectionManager.GetCurrentSchema(GetSourceConnectionProfile());
                        this.cbbEdtSourceSchema.EditValue = defaultschema;
                        // After a reconnect the SGA criteria start again from no schema, while the
                        // chart selection is set to the session schema.
                        ucCriteriaSGA1.Schema = null;
                        ucCriteriaItemChart1.SetSelectedData(defaultschema);
                        ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                        break;
                }
                UserChanging = userChanging;
                // The refresh runs after UserChanging is restored, reloading both charts and, for
                // AWR, the SQL count chart.
                this.RefreshChart(ChartDataMatchType.AllMatch, true);
            }
            else
            {
                // A failed privilege check is stored as false rather than left out. The Connect
                // link then treats the profile as checked and refused, not as unknown.
                OKConnection[FSource][cp] = false;
                // A failed check leaves no schema chosen, for every source.
                this.cbbEdtSourceSchema.EditValue = null;
                switch (FSource)
                {
                    case CollectSource.AWR:
                    case CollectSource.PA:
                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                        if (FSource == CollectSource.AWR)
                        {
                            this.ucAWRSettingDisplay1.PerformQueryAndDisplayResult(default(ZenmeMex.SQLSvr.ConnectionPoolWrapper.ConnectionPrivilege), cp);
                        }
                        // Only the AWR time chart also clears its SQL count chart; the PA chart
                        // has none.
                        ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.AllMatch, FSource == CollectSource.AWR);
                        ucCriteriaTimeChart1.ClearData();
                        break;
                    case CollectSource.SGA:
                        ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                        ucCriteriaItemChart1.ClearChart(ChartDataMatchType.AllMatch);
                        ucCriteriaItemChart1.ClearData();
                        break;
                }
            }
        }

        /// <summary>
        /// An edited profile is connected and checked again at once.
        /// </summary>
        private void cc_OnProfileUpdated()
        {
            UseConnection();
        }

        private void lkpConnection_Closed(object sender, ClosedEventArgs e)
        {
            // prevConn is updated before UseConnection runs, so the Leave that follows on the same
            // choice does not repeat the connect and privilege check.
            prevConn = GetSourceConnectionProfile();
            UseConnection();
        }

        private void cc_Leave(object sender, EventArgs e)
        {
            String currentConnection = GetSourceConnectionProfile();
            // On Leave, the connection is used again only when the choice changed since the last
            // use.
            if (!String.Equals(prevConn, currentConnection))
            {
                UseConnection();
                prevConn = currentConnection;
            }
        }
   
        /// <summary>
        /// Runs the same connect and privilege check as choosing a profile. Setting Handled stops
        /// the link editor's own default open action.
        /// </summary>
        private void hypConnect_OpenLink(object sender, OpenLinkEventArgs e)
        {
            UseConnection();
            e.Handled = true;
        }

        /// <summary>
        /// Wires the chooser's Leave, drop-down Closed and profile-updated events to the connect
        /// logic, and gives its layout a file name built from the module name, the criteria layout
        /// name and ChooseConnection.xml.
        /// </summary>
        private void SetupConnectionEdit(ucChooseConnection cc)
        {
            cc.Leave += new EventHandler(this.cc_Leave);
            cc.lkpConnection.Closed += new ClosedEventHandler(this.lkpConnection_Closed);
            cc.OnProfileUpdated += new ucChooseConnection.SelectedGroupEventHandler(this.cc_OnProfileUpdated);
            cc.ConnectionLayout.LayoutFileName = string.Concat(TBaseCommon.ProductModule.AnalyzeImpact,
                TOracleCommon.TLayoutsSubName.Criteria.ToString(), "ChooseConnection.xml");
            // A fixed popup minimum of 450 by 200 replaces the automatic popup width.
            cc.lkpConnection.AutoSetPopupFormMinWidth = false;
            cc.lkpConnection.Properties.PopupFormMinSize = new System.Drawing.Size(450, 200);
        }

        /// <summary>
        /// Connects the chosen profile if needed, checks its privileges for the current source and
        /// recomputes the page. The charts are first told the connection state stored in
        /// OKConnection, before any check in this call.
        /// </summary>
        private void UseConnection()
        {
            ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
            ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
            String cp = GetSourceConnectionProfile();
            // Nothing connects while events are muted or no profile is chosen. The cache clear and
            // Endisable below still run.
            if (UserChanging && !string.IsNullOrEmpty(cp))
            {
                // An open profile goes straight to the privilege check; a closed one shows the
                // Connecting warning and blocks in CheckConnection first.
                if (!IsConnected(cp))
                {
                    pictureBoxSourceConn.Visible = false;
                    lblSourceConnWarning.Visible = true;
                    // This flag marks the connection as started here. OnConnected raised during
                    // CheckConnection then skips its own privilege check.
                    IsCheckConnectionOfSelfConnectionEdit = true;
                    lblSourceConnWarning.Text = rcAIM.Connecting;
                    hypConnect.Visible = (!lblSourceConnWarning.Visible);
                    // The "Connecting" text is painted before CheckConnection blocks the UI
                    // thread.
                    this.Refresh();
                    CheckConnection(cp);
                    IsCheckConnectionOfSelfConnectionEdit = false;
                    // The warning is hidden again whatever the outcome; CheckPrivilege shows it
                    // again when access is missing.
                    lblSourceConnWarning.Visible = false;
                    pictureBoxSourceConn.Visible = false;
                    hypConnect.Visible = (!lblSourceConnWarning.Visible);
                }
                // Privileges are checked even when the profile was already connected. Switching
                // sources then re-evaluates access for the new source.
                CheckPrivilegeUpdateSchemaUpdateChart(cp);
            }
            // Cached drop-down values for this profile are dropped, so lists are read again after
            // a reconnect.
            ClearCachedDBValues(cp);
            Endisable();
        }

        /// <summary>
        /// Reads a profile's database privileges and decides whether the current source may use it,
        /// updating the warning label and the item chart's mode on the way. AIMPriv returns the
        /// privilege object read, or a new empty one when none was read or the source needs none.
        /// </summary>
        private bool CheckPrivilege(String connprof, out ConnectionPrivilege AIMPriv)
        {
            AIMPriv = new ConnectionPrivilege();
            // Manual and None sources need no database privilege and always pass. A null privilege
            // result also passes without changing the warning.
            bool isSupported = true;
            switch (FSource)
            {
                case CollectSource.SGA:
                case CollectSource.AWR:
                case CollectSource.PA:

                    object o;
                    using (TDBAccessHelper conn = new TDBAccessHelper(connprof))
                    {
                        // The helper is disposed as soon as the privilege object is read.
                        o = conn.GetDatabasePrivilege(connprof);
                    }

                    if (o != null)
                    {
                        ConnectionPrivilege priv = (ConnectionPrivilege)o;
                        // The latest privileges are kept per profile; IsOracleVersionAfter9 and
                        // RefreshSQLCountChart read them later.
                        LatestPriv[connprof] = priv;
                        // The item chart's display mode follows the version just recorded, so it
                        // is updated right after the store.
                        ucCriteriaItemChart1.ShowChart(IsOracleVersionAfter9());

                        AIMPriv = priv;
                        PrivAccess accessPriv = new PrivAccess();
                        switch (FSource)
                        {
                            case CollectSource.AWR:
                                accessPriv = priv.PrivUIA.AWR;
                                break;
                            case CollectSource.PA:
                                accessPriv = priv.PrivUIA.FoglightPA;
                                break;
                            case CollectSource.SGA:
                                accessPriv = priv.PrivUIA.SGA;
                                break;
                        }
                        if (!accessPriv.bHaveAccess)
                        {
                            isSupported = false;
                            // Missing access shows the short reason on the label, with the full
                            // reason as its tooltip.
                            pictureBoxSourceConn.Visible = lblSourceConnWarning.Visible = true;
                            lblSourceConnWarning.Text = accessPriv.ErrorReasonShort;
                            lblSourceConnWarning.ToolTip = accessPriv.ErrorReason;
                        }
                        else
                        {
                            pictureBoxSourceConn.Visible = lblSourceConnWarning.Visible = false;
                        }
                    }
                    break;
            }
            return isSupported;
        }
        #endregion

        #region Return value handling

        /// <summary>
        /// Entry point for messages to this page: controller replies (CommandReturn), controller
        /// actions on the set's name and state, and requests from other pages (UIToUI). Only
        /// GetConnectionForScan returns a value; every other case returns null.
        /// </summary>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            object rtn = null;
            // arg is null when aObject is not a Set.
            Set arg = aObject as Set;
            if (aAction is CommandReturn)
            {
                CommandReturn cr = aAction as CommandReturn;
                switch (cr.Command)
                {
                    case AIMCommand.GetDayWorkload:
                        ReturnGetDayWorkload(cr, aObject);
                        break;
                    case AIMCommand.GetSGAGraph:
                        ReturnGetSGAGraph(cr, aObject);
                        break;
                    case AIMCommand.GetAWRSummary:
                        ReturnGetAWRSummary(cr, aObject);
                        break;
                }
                // Each controller reply refreshes the enabled state of the whole page once, after
                // the handlers above.
                this.CurrentPageEndisable();
            }
            else if (aAction is ControllerAction)
            {
                ControllerAction ca = (ControllerAction)aAction;
                switch (ca)
                {
                    case ControllerAction.UpdateSetName:
                        // An empty name is ignored, and the text box changes only for the set
                        // shown on this page.
                        if (arg != null && !String.IsNullOrEmpty(arg.Name))
                        {
                            if (this.IsCurrent(arg))
                            {
                                this.textEditWorkloadName.Text = arg.Name;
                            }
                        }
                        break;
                    case ControllerAction.UpdateSetState:
                        if (this.IsCurrent(arg))
                        {
                            CurrentSet.State = arg.State;
                            this.Endisable();
                        }
                        break;
                }
            }
            else if (aAction is UIToUI)
            {
                switch ((UIToUI)aAction)
                {
                    case UIToUI.PreserveCollectCriteria:
                        // Criteria are saved only when a set is open and a source was picked. The
                        // set's state is kept as it is.
                        if (CurrentSet != null && FSource != CollectSource.None)
                        {
                            Set temp = GrabInputValues();
                            SaveCollectCriteria(temp, CurrentSet.State);
                        }
                        break;
                    case UIToUI.CollectCriteriaStartingSource:
                        // A source chosen on another page is applied here, and
                        // SourceSpecificDefaultName then shows and saves the set's name.
                        SwitchSource((CollectSource)aObject);
                        SourceSpecificDefaultName();
                        this.Endisable();
                        break;
                    case UIToUI.CollectCriteriaDefaultConnection:
                        this.ucChooseConnectionSource.lkpConnection.EditValue = null;
                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                        ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                        // The lookup is cleared first, so a set without a validation connection
                        // ends with no connection selected.
                        if (CurrentSet != null && !string.IsNullOrEmpty(CurrentSet.ValidateSQLConnProfile))
                        {
                            this.ucChooseConnectionSource.lkpConnection.EditValue =
                                this.ucChooseConnectionSource.EnsureMatch(CurrentSet.ValidateSQLConnProfile);

                            CheckPrivilegeUpdateSchemaUpdateChart(CurrentSet.ValidateSQLConnProfile);
                        }
                        this.Endisable();
                        break;
                    case UIToUI.PrepareAddSQL:
                        // Add-SQL mode starts from a cleared page. The flag must be set after
                        // Clear, because Clear switches the source to None.
                        Clear();
                        this.FIsAddSQLMode = true;

                        ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                        ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                        SwitchSource((CollectSource) aObject);

                        if (CurrentSet != null && !string.IsNullOrEmpty(CurrentSet.SourceConnectionProfile))
                        {
                            this.ucChooseConnectionSource.lkpConnection.EditValue =
                                this.ucChooseConnectionSource.EnsureMatch(CurrentSet.SourceConnectionProfile);

                            CheckPrivilegeUpdateSchemaUpdateChart(CurrentSet.SourceConnectionProfile);
                        }
                        this.Endisable();
                        break;
                    case UIToUI.GetConnectionForScan:
                        // Scanning gets the chosen profile string, which is null when nothing is
                        // chosen.
                        rtn = GetSourceConnectionProfile();
                        break;
                    case UIToUI.ResetCollect:
                        // A profile that is already open is checked again without asking.
                        if (IsConnectedAlready(this.GetSourceConnectionProfile()))
                        {
                            this.UseConnection();
                        }
                        else
                        {
                            // When the connection is not open, the user confirms before a
                            // reconnect is tried. Declining leaves the connection as it is.
                            if (ShowMessage.Confirmation(string.Format(rcAIM.ResetCollectMsg,
                                ReverseConnectionString(this.GetSourceConnectionProfile())), rcAIM.ResetCollectQuestion, "",
                                System.Windows.Forms.MessageBoxButtons.YesNo) ==
                                System.Windows.Forms.DialogResult.Yes)
                            {
                                this.UseConnection();
                            }
                        }
                        this.Endisable();
                        break;
                }
            }
            return rtn;
        }

        /// <summary>
        /// Copies the set's name into the name box, focuses it and saves it. SaveSetName calls the
        /// controller only when the box differs from CurrentSet.Name.
        /// </summary>
        private void SourceSpecificDefaultName()
        {
            this.textEditWorkloadName.Text = this.CurrentSet.Name;
            this.textEditWorkloadName.Focus();
            this.SaveSetName();
        }

        /// <summary>
        /// Handles a day-workload reply for the timeslot chart. Replies for another set are
        /// ignored; failures set a title or only recompute the page, and data is drawn into
        /// whichever series the reply's criteria still match.
        /// </summary>
        private void ReturnGetDayWorkload(CommandReturn aResult, object aObject)
        {
            Set arg = aResult.Argument as Set;
            // The date is read before the set check. Titles for FAIL and TIMEOUT use the date the
            // request was made for.
            DateTime date = arg.CollectCriteria.Date;
            if (IsCurrent(arg))
            {
                switch (aResult.Type)
                {
                    case ReturnType.FAIL:
                        ucCriteriaTimeChart1.SetStatChartMainTitle(string.Format(rcAIM.StatChartMainTitle,
                            date.ToLongDateString()));
                        this.Endisable();
                        break;
                    case ReturnType.TIMEOUT:
                        ChartDataMatchType ptype = IsCriteriaMatchCurrent(arg);
                        ucCriteriaTimeChart1.SetStatChartTitleLoaded(date, ptype);
                        this.Endisable();
                        break;
                    case ReturnType.ABORT:
                    case ReturnType.EXCEPTION:
                        this.Endisable();
                        break;
                    case ReturnType.OK:
                        // aObject carries the data; a reply that is not a snapshot list draws
                        // nothing and skips Endisable.
                        List<SnapshotStat> temp = aObject as List<SnapshotStat>;
                        if (temp != null)
                        {
                            // The match type decides which series the returned data fills. A
                            // result that matches neither is dropped, because the user changed the
                            // criteria after the request was sent.
                            switch (IsCriteriaMatchCurrent(arg))
                            {
                                case ChartDataMatchType.AllMatch:
                                    ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.Total, temp,
                                        TimeslotChartTitle(date));
                                    ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.DISPLAY, temp,
                                        TimeslotChartTitle(date));
                                    break;
                                case ChartDataMatchType.TotalMatchOnly:
                                    ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.Total, temp,
                                        TimeslotChartTitle(date));
                                    break;
                                case ChartDataMatchType.FilterMatchOnly:
                                    ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.DISPLAY, temp,
                                        TimeslotChartTitle(date));
                                    break;
                                case ChartDataMatchType.NotMatch:
                                    break;
                            }
                            this.Endisable();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Handles the AWR SQL summary reply for the SQL count chart, with the same set check and
        /// failure handling as the day-workload reply.
        /// </summary>
        private void ReturnGetAWRSummary(CommandReturn aResult, object aObject)
        {
            CriteriaValueList arg = aResult.Argument as CriteriaValueList;
            // Results for another set are ignored. The request carries only the set ID, so any
            // reply for that ID is accepted here.
            if (IsCurrentSetID(arg.SetID))
            {
                switch (aResult.Type)
                {
                    case ReturnType.FAIL:
                        ucCriteriaTimeChart1.SetSQLCountChartMainTitle(string.Format(rcAIM.SQLCountChartMainTitle,
                            arg.Date.ToLongDateString()));
                        this.Endisable();
                        break;
                    case ReturnType.TIMEOUT:
                        ucCriteriaTimeChart1.SetSQLCountChartTitleLoaded(arg.Date);
                        this.Endisable();
                        break;
                    case ReturnType.ABORT:
                    case ReturnType.EXCEPTION:
                        this.Endisable();
                        break;
                    case ReturnType.OK:
                        List<SnapshotStat> temp = aObject as List<SnapshotStat>;
                        // The SQL summary is also dropped unless its date equals the date shown
                        // now, so a late reply for an earlier date is not drawn.
                        if (temp != null && GetCurrentDate() == arg.Date)
                        {
                            ucCriteriaTimeChart1.PopulateSQLCountChart(temp);
                            this.Endisable();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Handles the SGA statistics reply for the item chart. It is not matched against the
        /// current criteria, so any OK reply for the current set ID is drawn.
        /// </summary>
        private void ReturnGetSGAGraph(CommandReturn aResult, object aObject)
        {
            SGAGraphArgument arg = aResult.Argument as SGAGraphArgument;
            if (IsCurrentSetID(arg.SetID))
            {
                switch (aResult.Type)
                {
                    case ReturnType.FAIL:
                        ucCriteriaItemChart1.SetChartMainTitle(rcAIM.LoadingStatistics, null);
                        this.Endisable();
                        break;
                    case ReturnType.TIMEOUT:
                        ucCriteriaItemChart1.SetChartTitleLoaded(ChartDataMatchType.FilterMatchOnly);
                        this.Endisable();
                        break;
                    case ReturnType.ABORT:
                    case ReturnType.EXCEPTION:
                        this.Endisable();
                        break;
                    case ReturnType.OK:
                        List<SnapshotStat> temp = aObject as List<SnapshotStat>;
                        if (temp != null)
                        {
                            // Empty snapshots are trimmed before drawing. The data stored for
                            // collection then holds the same items that the chart shows.
                            ucWorkloadChartBase.TrimEmptySnap(temp);
                            ucCriteriaItemChart1.PopulateWorkloadChart(ChartDataType.DISPLAY, temp, SGAChartTitle());
                            // The chart's data is replaced by the trimmed result after drawing;
                            // GrabInputValues later reads it back through GetData into
                            // SQLAreaStats.
                            ucCriteriaItemChart1.SetDataFromQuery(temp);
                            // After new data arrives, the chart selection is set back to the value
                            // already chosen at the current SGA level.
                            ucCriteriaItemChart1.SetSelectedData(ucCriteriaSGA1.GetValue(FSGAValue));
                            this.Endisable();
                        }
                        break;
                }
            }
        }
        #endregion

        #region Input value grabbing and validation

        /// <summary>
        /// A copy holding only the set's identity is filled from the inputs, so CurrentSet itself
        /// is not changed here.
        /// </summary>
        private Set GrabInputValues()
        {
            CollectCriteria crit = new CollectCriteria();
            Set tempSet = CurrentSet.IDCopy();
            crit.Source = FSource;
            tempSet.SourceConnectionProfile = GetSourceConnectionProfile();
            tempSet.SourceParsingUser = CriteriaUtil.ComboValueToCriteria(this.cbbEdtSourceSchema, true);
            // With no separate target connection, the target connection and schema follow the
            // source ones.
            if (string.IsNullOrEmpty(tempSet.ConnectionProfile))
            {
                tempSet.ConnectionProfile = tempSet.SourceConnectionProfile;
                tempSet.ParsingUser = tempSet.SourceParsingUser;
            }

            // A validation parsing schema, when present, overrides both the source and the target
            // schema.
            if (!String.IsNullOrWhiteSpace(this.CurrentSet.ValidateSQLParsingSchema))
            {
                tempSet.SourceParsingUser =
                    tempSet.ParsingUser = this.CurrentSet.ValidateSQLParsingSchema;
            }

            switch (FSource)
            {
                case CollectSource.AWR:
                    ucCriteriaAWR1.GrabInputValues(crit);
                    // AWR criteria store three snapshot lists: the selected ones, the total series
                    // and the SQL summary. Populate hands all three back to PopulateTimeChart.
                    crit.SnapIDs = this.ucCriteriaTimeChart1.GetData();
                    crit.SnapIDsTotal = this.ucCriteriaTimeChart1.GetTotalData();
                    crit.AWRSQLSummary = this.ucCriteriaTimeChart1.GetSQLSummaryData();
                    // Top-N and retention are stored with the criteria, so Populate can show them
                    // again without a query.
                    this.ucAWRSettingDisplay1.GetData(out crit.AWRTopNSQL, out crit.AWRRetention);
                    break;
                case CollectSource.PA:
                    ucCriteriaPA1.GrabInputValues(crit);
                    // For PA the date comes from GetCurrentDateEdit, followed by the chart's
                    // selected and total snapshot lists.
                    crit.Date = GetCurrentDateEdit().DateTime;
                    crit.SnapIDs = this.ucCriteriaTimeChart1.GetData();
                    crit.SnapIDsTotal = this.ucCriteriaTimeChart1.GetTotalData();
                    break;
                case CollectSource.SGA:
                    ucCriteriaSGA1.GrabInputValues(crit);
                    // SGA criteria store the chart's current data together with the level it was
                    // drawn at, and PopulateItemChart restores both.
                    crit.SQLAreaStats = new SQLAreaStats();
                    crit.SQLAreaStats.AddRange(this.ucCriteriaItemChart1.GetData());
                    crit.SQLAreaStats.SGAValue = FSGAValue;
                    break;
                case CollectSource.Manual:
                    crit.ScanOptions = ucManualInput1.ScanOption;
                    crit.ScannedSQLs = new ScannedSQLs();
                    var defaultschema = tempSet.SourceParsingUser;
                    // Statements without an owner get the chosen parsing schema. If none is chosen
                    // and a connection is open, they get the session's current schema.
                    if (IsConnected(tempSet.SourceConnectionProfile) && string.IsNullOrEmpty(tempSet.SourceParsingUser))
                    {
                        using (var access = new TDBAccessHelper(tempSet.SourceConnectionProfile))
                        {
                            defaultschema = access.CurrentSchema;
                        }
                    }
                    // Example: three statements, the second owned by HR, with a default schema
                    // APP, end with owners APP, HR and APP and IDs 0, 1 and 2.
                    foreach (var sql in ucManualInput1.ScannedSQLs)
                    {
                        sql.PathOrOwner = sql.PathOrOwner ?? defaultschema;
                        // IDs are positions in the collected list: the first statement gets "0",
                        // the second "1", and so on.
                        sql.ID = crit.ScannedSQLs.Count.ToString();
                        crit.ScannedSQLs.Add(sql);
                    }
                    break;
            }
            tempSet.CollectCriteria = crit;
            return tempSet;
        }

        #endregion

       /// <summary>
       /// Makes one source current: shows its criteria editor and chart, hides the others, sets the
       /// title, description and connection label texts and reassigns help. The new source's chart
       /// is cleared here, so stored data must be drawn after this call, as Populate does.
       /// </summary>
       private void SwitchSource(CollectSource source)
        {
            // Layout is suspended while many panels change visibility at once. It is resumed
            // before help is reassigned.
            this.SuspendLayout();
            FSource = source;
            this.pnlAWRSettingDisplay.Visible = FSource == CollectSource.AWR;
            this.ucCriteriaAWR1.Enabled = this.ucCriteriaAWR1.Visible = FSource == CollectSource.AWR;
            this.ucCriteriaPA1.Enabled = this.ucCriteriaPA1.Visible = FSource == CollectSource.PA;
            // PA's day is the chart's date field; AWR keeps its own, and the chart's review-date list is not used here.
            this.ucCriteriaTimeChart1.ComboBoxDateEdit.Visible = false;
            this.ucCriteriaTimeChart1.Date.Visible = FSource == CollectSource.PA;
            this.ucCriteriaSGA1.Enabled = this.ucCriteriaSGA1.Visible = FSource == CollectSource.SGA;
            // The manual input replaces the criteria group and panel; only one of the two is ever
            // shown.
            this.groupControlInput.Enabled = this.groupControlInput.Visible = FSource != CollectSource.Manual;
            this.ucManualInput1.Enabled = this.ucManualInput1.Visible = FSource == CollectSource.Manual;
            this.pnlCriteria.Visible = FSource != CollectSource.Manual;
            // Mono's table lays hidden controls out too: the one shown takes the shared row, the other the row after the footer.
            this.tlpCriteriaInput.SetRow(this.ucManualInput1, FSource == CollectSource.Manual ? 3 : 5);
            this.tlpCriteriaInput.SetRow(this.pnlCriteria, FSource == CollectSource.Manual ? 5 : 3);
            switch (source)
            {
                case CollectSource.AWR:
                    // ShowChart gets true for AWR and false for PA, matching the ClearChart flag
                    // for the SQL count chart.
                    ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.AllMatch, true);
                    ucCriteriaTimeChart1.Visible = true;
                    ucCriteriaTimeChart1.BringToFront();
                    ucCriteriaTimeChart1.ShowChart(true);
                    ucCriteriaItemChart1.Visible = false;
                    break;
                case CollectSource.PA:
                    ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.AllMatch, false);
                    ucCriteriaTimeChart1.Visible = true;
                    ucCriteriaTimeChart1.BringToFront();
                    ucCriteriaTimeChart1.ShowChart(false);
                    ucCriteriaItemChart1.Visible = false;
                    break;
                case CollectSource.SGA:
                    ucCriteriaItemChart1.ClearChart(ChartDataMatchType.AllMatch);
                    ucCriteriaItemChart1.Visible = true;
                    ucCriteriaItemChart1.BringToFront();
                    ucCriteriaItemChart1.ShowChart(IsOracleVersionAfter9());
                    ucCriteriaTimeChart1.Visible = false;
                    break;
                default:
                    ucCriteriaTimeChart1.Visible = false;
                    ucCriteriaItemChart1.Visible = false;
                    break;
            }

            this.lblSourceName.Text = SQLWorkloadString.ToDisplayTextShort(FSource);
            // None sets no description and keeps the previous text.
            switch (source)
            {
                case CollectSource.AWR:
                case CollectSource.PA:
                case CollectSource.SGA:
                    lblSourceDesc.Text = string.Format(Z_SourceDesc, SQLWorkloadString.ToDisplayTextShort(FSource));
                    break;
                case CollectSource.Manual:
                    lblSourceDesc.Text = Z_ScanDesc;
                    break;
            }

            // PA picks a repository connection, so it gets its own label and tooltip.
            if (source == CollectSource.PA)
            {
                this.lblSourceConnection.Text = rcAIM.SelectThePerformanceRepositoryConnection;
                this.lblSourceConnection.ToolTip = rcAIM.ChooseDefineADatabaseConnectionWithAccessToTheFoglightPerformanceAnalysisRepositoryContainingTheSQLWorkloadYouWishToDefine;
            }
            else
            {
                this.lblSourceConnection.Text = rcAIM.SelectedDatabaseOfTheSource;
                this.lblSourceConnection.ToolTip = "";
            }

            // Endisable runs while layout is still suspended, so its changes are laid out in one
            // pass.
            Endisable();
            this.ResumeLayout();

            AssignHelp(FSource);
        }

        /// <summary>
        /// Fills the yellow panel with the reason the criteria can no longer be edited, plus a link
        /// that starts a reset. When the state is neither an impact nor a collect stage, it clears
        /// the panel. EndisableCore is its only caller, and only when the criteria are not
        /// editable.
        /// </summary>
        private void YellowPanelReason()
        {
            // Impact state is checked before collect state, so the analysis message wins when both
            // apply.
            bool analysisStarted = AIMState.IsImpactStage(CurrentSet.State);
            bool collected = AIMState.IsCollectStage(CurrentSet.State);
            string rtf = "";
            if (analysisStarted || collected)
            {
                if (analysisStarted)
                {
                    rtf = rcAIM.TheCriteriaCannotBeModifiedAsTheAnalyzeImpactProcessHasBeenStartedClickToRecollectSQL;
                }
                else if (collected)
                {
                    // Any collect state not listed here throws. A new collect state must be added
                    // to this list.
                    switch (this.CurrentSet.State)
                    {
                        case SetState.SCSQLFilled:
                        case SetState.SCErrorFillingSQL:
                        case SetState.SCFillingSQL:
                        case SetState.SCAbortingSQL:
                        case SetState.SCAbortedSQL:
                        case SetState.SCRestarted:
                        case SetState.SCRestarting:
                        case SetState.SCPlanFilled:
                        case SetState.SCFillingPlan:
                        case SetState.SCPausedPlan:
                        case SetState.SCPausingPlan:
                        case SetState.SCErrorFillingPlan:
                            rtf = rcAIM.TheCriteriaCannotBeModifiedAsSQLCollectionHasBeenStartedClickToRecollectSQL;
                            break;
                        default:
                            throw new Exception(
                                rcAIM.ErrorAtUcCriteriaInputMidUIYellowPanelReasonUnhanleStateForCheckWhetherCollected);
                    }
                }
                // Every '#' in the resource text becomes the character '0' before the text is
                // wrapped as RTF.
                rtf = rtf.Replace('#', ((char)0x30));
                rtf = RTF.WrapInHeader(rtf);
                // The rich edit is rewritten only when the RTF text changes. Clearing the panel
                // sets the stored text to null, so the next message always counts as new and is
                // redrawn.
                if (FPrevYellowContent != rtf)
                {
                    // The ID passed with the link text is the one rchEdt_LinkClicked checks.
                    this.rchEdt.RtfFormatWithLink(rtf, new object[] { new RichEditLink(rcAIM.Here, Z_LinkID_EditCritera) });
                    FPrevYellowContent = rtf;
                }

            }
            else
            {
                this.rchEdt.Clear();
                FPrevYellowContent = null;
            }
        }

        /// <summary>
        /// True only when a profile is chosen and its last privilege check for the current source
        /// passed. Example: a profile that passed for AWR but was never checked for SGA reports
        /// false after switching to SGA.
        /// </summary>
        private bool HasSourceConnection()
        {
            String sp = GetSourceConnectionProfile();
            bool rtn = false;
            if (!String.IsNullOrEmpty(sp))
            {
                // TryGetValue leaves rtn false when the profile was never checked for the current
                // source. An unchecked profile therefore counts as having no connection.
                OKConnection[FSource].TryGetValue(sp, out rtn);
            }
            return rtn;
        }

        /// <summary>
        /// True when the current source works by date and a date is chosen; SGA, Manual and None
        /// report false.
        /// </summary>
        private bool HasSourceDate()
        {
            switch (FSource)
            {
                case CollectSource.AWR:
                case CollectSource.PA:
                    // Only AWR and PA work by date. The default date value marks an empty date
                    // edit.
                    return GetCurrentDateEdit().DateTime != TOracleCommon.DEFAULT_DATETIME;
            }
            return false;
        }

        /// <summary>
        /// Public way to recompute the page's enabled and visible state; the work is done in
        /// EndisableCore.
        /// </summary>
        public override void Endisable()
        {
            ConciseInvoke.Call(new ConciseInvoke.Procedure(EndisableCore));
        }

        /// <summary>
        /// Recomputes enabled, visible and text states from the set's state, running processes,
        /// connection results and the source's own inputs. It does nothing while UserChanging is
        /// false, with no set, or when this page is not current. The Collect button is decided in
        /// two steps: per source in Start mode, then by the collected SQL count in the other modes.
        /// </summary>
        private void EndisableCore()
        {
            if (UserChanging && this.CurrentSet != null)
            {
                if (this.IsCurrentPage())
                {
                    this.SuspendLayout();
                    // The schema label and combo are hidden on every pass, although their enabled
                    // state is still computed below.
                    this.lblSourceSchema.Visible = false;
                    this.cbbEdtSourceSchema.Visible = false;

                    bool setupcriteria, idle;
                    bool hasDate = HasSourceDate();
                    // Criteria stay editable during collection only in add-SQL mode.
                    setupcriteria = AIMState.IsSetupSourceStage(CurrentSet.State) || (AIMState.IsCollectStage(CurrentSet.State) && this.FIsAddSQLMode);
                    // idle means neither collect nor analyze processing is running for this set.
                    idle = !ConcurrentHit(CurrentSet.ID, Processing.CheckCollect) &&
                           !ConcurrentHit(CurrentSet.ID, Processing.CheckAnalyze);
                    if (setupcriteria)
                    {
                        this.pnlTop.Visible = false;
                    }
                    else
                    {
                        YellowPanelReason();
                        // In this branch setupcriteria is false, so the expression reduces to "the
                        // yellow panel has text". The panel is shown only while YellowPanelReason
                        // produced a message.
                        this.pnlTop.Visible = (!(setupcriteria && idle)) && (!string.IsNullOrEmpty(rchEdt.Text));
                    }
                    // The Cancel button is hidden on every pass.
                    this.btnCancel.Visible = false;
                    //conn related endisable
                    //-------------------------------------------------------------------------------------
                    this.hypEdtSource.Enabled = AIMState.IsSetupSourceStage(CurrentSet.State) & idle;
                    // The change-connection link is hidden for PA, which picks its connection with
                    // the chooser instead.
                    this.hypChangeConnection.Visible = AIMState.IsSetupSourceStage(CurrentSet.State) & idle && FSource != CollectSource.PA;
                    this.ucChooseConnectionSource.Enabled = AIMState.IsSetupSourceStage(CurrentSet.State) & idle;
                    // View SQL is offered once the criteria are past setup.
                    this.btnViewSQL.Visible = !setupcriteria;
                    String sp = GetSourceConnectionProfile();
                    bool hasconnection = HasSourceConnection();
                    this.lblSourceConnection.Enabled = setupcriteria & idle;
                    // The schema can be chosen only during setup, with nothing running and a
                    // profile that passed its check.
                    this.lblSourceSchema.Enabled = this.cbbEdtSourceSchema.Enabled = setupcriteria & idle & hasconnection;
                    // For sources other than PA the connection is fixed to the set's validation
                    // connection and shown read-only. PA shows the chooser.
                    this.lblSourceConnectionValue.Visible = FSource != CollectSource.PA;
                    this.ucChooseConnectionSource.Visible = !this.lblSourceConnectionValue.Visible;
                    if (FSource != CollectSource.PA)
                    {
                        this.lblSourceConnectionValue.Text = ReverseConnectionString(CurrentSet.ValidateSQLConnProfile);
                        object temp = ucChooseConnectionSource.lkpConnection.EditValue;
                        ucChooseConnectionSource.lkpConnection.EditValue =
                            ucChooseConnectionSource.EnsureMatch(CurrentSet.ValidateSQLConnProfile);
                        // This compares object references, not text. UseConnection runs again only
                        // when EnsureMatch handed back a different object than the one already in
                        // the lookup.
                        if (temp != ucChooseConnectionSource.lkpConnection.EditValue)
                        {
                            UseConnection();
                        }
                    }
                    //-------------------------------------------------------------------------------------
                    switch (FSource)
                    {
                        case CollectSource.AWR:
                            {
                                bool allow = (setupcriteria & idle & hasconnection);
                                ucCriteriaAWR1.Allow = allow;
                                // Snapshots can be clicked only when editing is allowed and a date
                                // is chosen.
                                ucCriteriaTimeChart1.CanClickChart = allow & hasDate;

                                // endisable Collect button
                                if (DecideCollectButtonMode() == CollectButtonMode.Start)
                                {
                                    // Example: AWR with a passed connection and a chosen date but
                                    // no snapshot selected keeps Collect disabled until a snapshot
                                    // is clicked.
                                    btnCollect.Enabled = allow & hasDate & ucCriteriaTimeChart1.HasSelectedData();
                                }
                            }
                            break;
                        case CollectSource.PA:
                            {
                                // PA also needs the connected repository to have passed
                                // CheckForPARep.
                                bool hasconnvalid = hasconnection && IsPAValidated();
                                bool allow = (setupcriteria & idle & hasconnvalid);
                                ucCriteriaPA1.Allow = allow;
                                ucCriteriaTimeChart1.Date.Enabled = allow;
                                ucCriteriaTimeChart1.CanClickChart = allow & ucCriteriaPA1.HasInstance & hasDate;

                                // endisable Collect button
                                if (DecideCollectButtonMode() == CollectButtonMode.Start)
                                {
                                    // PA also needs an instance before Collect is enabled.
                                    btnCollect.Enabled = allow & ucCriteriaPA1.HasInstance & hasDate & ucCriteriaTimeChart1.HasSelectedData();
                                }
                            }
                            break;
                        case CollectSource.SGA:
                            {
                                bool allow = (setupcriteria & idle & hasconnection);
                                ucCriteriaSGA1.Allow = allow;
                                ucCriteriaItemChart1.CanClickChart = allow;

                                // endisable Collect button
                                if (DecideCollectButtonMode() == CollectButtonMode.Start)
                                {
                                    // SGA collection needs a schema, whatever the chart shows.
                                    btnCollect.Enabled = allow && ucCriteriaSGA1.HasSchema();
                                }
                            }
                            break;
                        case CollectSource.Manual:
                            {
                                bool allow = (setupcriteria & idle & hasconnection);
                                ucManualInput1.SetEnable(allow);

                                // endisable Collect button
                                if (this.DecideCollectButtonMode() == CollectButtonMode.Start)
                                {
                                    // Manual input also needs a passed profile; CheckPrivilege
                                    // passes Manual for any connected profile.
                                    this.btnCollect.Enabled = allow && ucManualInput1.CanCollect();
                                }
                            }

                            break;
                    }
                    // Outside Start mode the button works only when collected SQL exists and a
                    // process can be started, or analysis has begun.
                    if (this.DecideCollectButtonMode() != CollectButtonMode.Start)
                    {
                        // Example: in a collect stage with 5 used SQL, a process that can start
                        // and a RunMode other than Started, the button is enabled; with 0 used SQL
                        // it is disabled in every state.
                        if (CurrentSet.SQLCounters != null && (CurrentSet.SQLCounters.UsedSQL > 0))
                        {
                            btnCollect.Enabled = ((AIMState.IsCollectStageCanStartProcess(CurrentSet.State) &&
                                                   CurrentSet.RunMode != RunMode.Started) ||
                                                  AIMState.IsImpactStage(CurrentSet.State));
                        }
                        else
                        {
                            btnCollect.Enabled = false;
                        }
                    }
                    // The charts recompute their own controls after CanClickChart has been set
                    // above.
                    ucCriteriaTimeChart1.Endisable();
                    ucCriteriaItemChart1.Endisable();
                    switch (DecideCollectButtonMode())
                    {
                        case CollectButtonMode.Start:
                            btnCollect.Text = rcAIM.CollectSQL;
                            break;
                        case CollectButtonMode.View:
                            btnCollect.Text = rcAIM.ViewImpactAnalysisResult;
                            break;
                        case CollectButtonMode.RunAnalyze:
                            btnCollect.Text = rcAIM.FinishRunImpactAnalysis;
                            break;
                    }

                    
                    // With no profile chosen there is nothing to connect, so the link is hidden.
                    if (string.IsNullOrEmpty(sp))
                    {
                        hypConnect.Visible = false;
                    }
                    else
                    {
                        bool hasconnection2;
                        // The Connect link shows for a profile that was checked and failed, unless
                        // a warning is already shown. A profile not yet checked shows it whenever
                        // the chooser is enabled.
                        if (OKConnection[FSource].TryGetValue(sp, out hasconnection2))
                        {
                            hypConnect.Visible = (!hasconnection2) &&
                                                 (!lblSourceConnWarning.Visible) &&
                                                 (ucChooseConnectionSource.Enabled || FIsAddSQLMode);
                        }
                        else
                        {
                            hypConnect.Visible = ucChooseConnectionSource.Enabled;
                        }
                    }
                    this.RefreshProgressBar(CurrentSet);
                    // Instruction titles come last in the pass, when a connection or instance is
                    // still missing.
                    this.SetChartTitleInstruction(ucCriteriaPA1.HasInstance, IsConnected(GetSourceConnectionProfile()));
                }
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// Supplies an AWR criteria drop-down with values for aArg: from the cache when present,
        /// otherwise by connecting and asking the controller, then caching the answer. An empty
        /// list is returned when no profile is chosen, the connection fails or the controller
        /// returns nothing.
        /// </summary>
        private List<String> GetDBValuesArgument(String aArg)
        {
            CriteriaValueList arg = new CriteriaValueList();
            arg.SetID = CurrentSet.ID;
            arg.ConnectionProfile = GetSourceConnectionProfile();
            if (FSource == CollectSource.AWR)
            {
                if (aArg != null)
                {
                    // Only AWR module and action lists depend on the date. Other AWR lists are
                    // cached under the default date.
                    if (aArg == "AWRAction" || aArg == "AWRModule")
                    {
                        arg.Date = GetCurrentDateEdit().DateTime;
                    }
                }
            }

            if (!string.IsNullOrEmpty(arg.ConnectionProfile))
            {

                object temp;
                // A cached list skips both the connection check and the query.
                if (TryGetStoredDBValues(arg.ConnectionProfile, aArg, arg.Date, arg.Instance, out temp))
                {
                    return temp as List<String>;
                }
                if (CheckConnection(arg.ConnectionProfile))
                {
                    arg.Argument = aArg;
                    Cursor = Cursors.WaitCursor;
                    // Invoke returns the list directly, so the wait cursor covers the whole call.
                    CriteriaValueList rtn = ExecuteInController.Invoke(AIMCommand.GetCriteriaValueList, arg) as CriteriaValueList;
                    Cursor = Cursors.Default;

                    if (rtn != null)
                    {
                        // drop module and action values that are empty or whitespace only
                        #region trim whitespace
                        if (aArg != null)
                        {
                            if (aArg == "AWRModule" || aArg == "AWRAction")
                            {
                                bool notWhitespace = false;
                                string currentValue = string.Empty;
                                // The loop runs from the end so that RemoveAt does not shift items
                                // that are still to be visited.
                                for (int i = rtn.Values.Count - 1; i >= 0; i--)
                                {
                                    notWhitespace = false;
                                    currentValue = rtn.Values[i];
                                    // A value counts as blank when it has no character other than
                                    // whitespace. For example " \t" is removed and " x " is kept.
                                    foreach (char c in currentValue)
                                    {
                                        if (!char.IsWhiteSpace(c))
                                        {
                                            notWhitespace = true;
                                            break;
                                        }
                                    }

                                    // A value that is empty or only whitespace is dropped from the
                                    // module and action lists before they are cached.
                                    if (String.IsNullOrEmpty(currentValue) || !notWhitespace)
                                    {
                                        rtn.Values.RemoveAt(i);
                                    }
                                }

                            }
                        }
                        #endregion

                        // The trimmed list is cached, so later reads skip both the query and the
                        // trimming.
                        StoreDBValues(arg.ConnectionProfile, aArg, arg.Date, arg.Instance, rtn.Values);
                        return rtn.Values;
                    }
                }
            }
            return new List<String>();
        }

        /// <summary>
        /// PA counterpart of GetDBValuesArgument returning key and value pairs. The PA instance key
        /// is part of every request and cache key, and no blank values are removed.
        /// </summary>
        private List<KeyValueString> GetDBKeyValuesArgument(String aArg)
        {
            CriteriaValueList arg = new CriteriaValueList();
            arg.SetID = CurrentSet.ID;
            arg.ConnectionProfile = GetSourceConnectionProfile();
            // The instance joins the cache key, so the same list asked for two instances is
            // queried and stored twice.
            arg.Instance = ucCriteriaPA1.GetInstanceKey;
            if (aArg != null)
            {
                // These PA lists depend on the date; the instance is always part of the request.
                if (aArg == "PADBUser" || aArg == "PAProgram" || aArg == "PAModule" || aArg == "PAAction" ||
                    aArg == "PAClientInfo")
                {
                    arg.Date = GetCurrentDateEdit().DateTime;
                }
            }

            if (!string.IsNullOrEmpty(arg.ConnectionProfile))
            {

                object temp;
                if (TryGetStoredDBValues(arg.ConnectionProfile, aArg, arg.Date, arg.Instance, out temp))
                {
                    return temp as List<KeyValueString>;
                }
                if (CheckConnection(arg.ConnectionProfile))
                {
                    arg.Argument = aArg;
                    this.Cursor = Cursors.WaitCursor;
                    CriteriaValueList rtn = ExecuteInController.Invoke(AIMCommand.GetCriteriaKeyValueList, arg) as CriteriaValueList;
                    this.Cursor = Cursors.Default;
                    if (rtn != null)
                    {
                        StoreDBValues(arg.ConnectionProfile, aArg, arg.Date, arg.Instance, rtn.KeyValues);
                        return rtn.KeyValues;
                    }
                }
            }

            return new List<KeyValueString>();
        }

        /// <summary>
        /// The chosen profile string, or null when the lookup is empty or holds a value that is not
        /// a string.
        /// </summary>
        private String GetSourceConnectionProfile()
        {
            return this.ucChooseConnectionSource.lkpConnection.EditValue as String;
        }

        /// <summary>
        /// Snapshot-ID argument name for each source that has snapshots.
        /// </summary>
        private String GetDBValuesArgumentSnapID(CollectSource aSource)
        {
            switch (aSource)
            {
                case CollectSource.AWR:
                    return "AWRSnapID";
                case CollectSource.PA:
                    return "PASnapID";
                case CollectSource.SGA:
                    return "SQLAreaSnapID";
            }
            // Sources without snapshots map to an empty argument.
            return "";
        }

        /// <summary>
        /// Shared by the AWR and chart date edits: it moves the chart to the new date, reloads all
        /// charts including the AWR SQL count chart when the user made the change, and recomputes
        /// the page.
        /// </summary>
        private void DateChanged()
        {
            this.ucCriteriaTimeChart1.SetDate(this.GetCurrentDate());
            if (UserChanging)
            {
                RefreshChart(ChartDataMatchType.AllMatch, true);
            }
            this.Endisable();
        }

        /// <summary>
        /// Date of the current source's date edit, or today when the source has no date edit or no
        /// date is set.
        /// </summary>
        private DateTime GetCurrentDate()
        {
            DateTime aTime = TOracleCommon.DEFAULT_DATETIME;
            DevExpress.XtraEditors.DateEdit temp = GetCurrentDateEdit();
            if (temp != null)
            {
                aTime = temp.DateTime;
            }

            // The default date means "not set". It falls back to today for the chart, while
            // HasSourceDate still reports that no date was chosen.
            if (aTime == TOracleCommon.DEFAULT_DATETIME)
            {
                aTime = DateTime.Today;
            }
            return aTime;
        }

        /// <summary>
        /// AWR uses its criteria editor's date and PA the timeslot chart's date edit; any other
        /// source gets null.
        /// </summary>
        private DateEdit GetCurrentDateEdit()
        {
            switch (FSource)
            {
                case CollectSource.AWR:
                    return ucCriteriaAWR1.Date;
                case CollectSource.PA:
                    return ucCriteriaTimeChart1.Date;
            }
            return null;
        }

        private ChartDataMatchType IsCriteriaMatchCurrent(Set aSet)
        {
            // Criteria are rebuilt from the inputs on every call. A result matches if it equals
            // either the total request or the filtered request. MATCH_ALL means it fits both, and
            // NO_MATCH marks a stale result for inputs that have since changed.
            Set temp1 = CriteriaForDayWorkloadFilteredChart();
            Set temp2 = CriteriaForDayWorkloadTotalChart();
            // Example: all true and wl false returns TotalMatchOnly; both false returns NotMatch
            // and the reply is dropped.
            bool all = CollectCriteria.IsEqualForWorkload(temp2, aSet);
            bool wl = CollectCriteria.IsEqualForWorkload(temp1, aSet);
            if (all && wl)
            {
                return ChartDataMatchType.AllMatch;
            }
            if (all)
            {
                return ChartDataMatchType.TotalMatchOnly;
            }
            if (wl)
            {
                return ChartDataMatchType.FilterMatchOnly;
            }
            return ChartDataMatchType.NotMatch;
        }

        /// <summary>
        /// Criteria for the filtered series: everything the user entered, built fresh from the
        /// editors by GrabInputValues.
        /// </summary>
        private Set CriteriaForDayWorkloadFilteredChart()
        {
            Set aSet = GrabInputValues();
            // Snapshot IDs are cleared so that the chart selection does not take part in matching
            // returned workloads against the current criteria.
            aSet.CollectCriteria.SnapIDs = null;
            // The target connection and schema are forced to the source ones. Returned results are
            // compared on the same fields as the request that produced them.
            aSet.ConnectionProfile = aSet.SourceConnectionProfile;
            aSet.ParsingUser = aSet.SourceParsingUser;
            return aSet;
        }

        /// <summary>
        /// Criteria for the total series: source, date, the PA instance, connection and schema
        /// only, with none of the user's filters. The target fields equal the source ones, as in
        /// the filtered criteria, so both compare on the same fields.
        /// </summary>
        private Set CriteriaForDayWorkloadTotalChart()
        {
            CollectCriteria crit = new CollectCriteria();
            Set aSet = CurrentSet.IDCopy();
            aSet.CollectCriteria = crit;
            crit.Source = FSource;
            switch (FSource)
            {
                case CollectSource.AWR:
                    crit.Date = GetCurrentDateEdit().DateTime;
                    break;
                case CollectSource.PA:
                    crit.Date = GetCurrentDateEdit().DateTime;
                    ucCriteriaPA1.GrabInstance(crit);
                    break;
                
            }
            aSet.CollectCriteria.SnapIDs = null;
            // A missing source profile becomes an empty string, so the comparison with the
            // filtered criteria never meets a null profile.
            aSet.ConnectionProfile = aSet.SourceConnectionProfile = GetSourceConnectionProfile() ?? "";
            aSet.ParsingUser = aSet.SourceParsingUser = CriteriaUtil.ComboValueToCriteria(this.cbbEdtSourceSchema, true);
            return aSet;
        }

        /// <summary>
        /// Dispatches day-workload requests for the series named by aType. The replies arrive later
        /// in ReturnGetDayWorkload, which sorts them with IsCriteriaMatchCurrent.
        /// </summary>
        private void RefreshTimeslotChart(ChartDataMatchType aType)
        {
            Set filteredChart = CriteriaForDayWorkloadFilteredChart();
            // No workload is requested while no date has been chosen, which shows as the default
            // date.
            if (filteredChart.CollectCriteria.Date != TOracleCommon.DEFAULT_DATETIME)
            {
                Set totalChart = CriteriaForDayWorkloadTotalChart();
                switch (aType)
                {
                    case ChartDataMatchType.FilterMatchOnly:
                    case ChartDataMatchType.Criteria:
                        this.ExecuteInController_Dispatcher(AIMCommand.GetDayWorkload, filteredChart);
                        return;
                    case ChartDataMatchType.TotalMatchOnly:
                        // The total series is requested only when the chart can show it.
                        if (ucCriteriaTimeChart1.CanShowTotal)
                        {
                            this.ExecuteInController_Dispatcher(AIMCommand.GetDayWorkload, totalChart);
                        }
                        return;
                    case ChartDataMatchType.AllMatch:
                    case ChartDataMatchType.Both:
                        // The total query is skipped when its criteria equal the filtered ones. In
                        // that case the single filtered result is applied to both series by
                        // ReturnGetDayWorkload.
                        if (ucCriteriaTimeChart1.CanShowTotal &&
                            !CollectCriteria.IsEqualForWorkload(totalChart, filteredChart))
                        {
                            this.ExecuteInController_Dispatcher(AIMCommand.GetDayWorkload, totalChart);
                        }
                        this.ExecuteInController_Dispatcher(AIMCommand.GetDayWorkload, filteredChart);
                        break;
                }
            }
        }

        /// <summary>
        /// The level is recorded before the refresh, because RefreshSGAChart picks its query
        /// argument from FSGAValue.
        /// </summary>
        private void SetSGAChartMode(SGAValue mode)
        {
            FSGAValue = mode;
            RefreshChart(ChartDataMatchType.AllMatch, false);
        }

        /// <summary>
        /// Dispatches the SGA statistics request for the current level; the reply comes back in
        /// ReturnGetSGAGraph.
        /// </summary>
        private void RefreshSGAChart()
        {
            SGAGraphArgument arg = new SGAGraphArgument();
            arg.SetID = CurrentSet.ID;
            arg.ConnectionProfile = GetSourceConnectionProfile();
            switch (FSGAValue)
            {
                // The schema level needs no further input and is queried at once.
                case SGAValue.Schema:
                    arg.Argument = "SQLAreaSchema";
                    ExecuteInController_Dispatcher(AIMCommand.GetSGAGraph, arg);
                    return;
                case SGAValue.Module:
                    arg.Argument = "SQLAreaModule";
                    break;
                case SGAValue.Action:
                    arg.Argument = "SQLAreaAction";
                    break;
                default:
                    return;
            }
            // The module and action levels are scoped to a schema. Without one the chart is
            // cleared instead of queried.
            if (ucCriteriaSGA1.HasSchema())
            {
                arg.Schema = ucCriteriaSGA1.Schema;
                ExecuteInController_Dispatcher(AIMCommand.GetSGAGraph, arg);
            }
            else
            {
                ucCriteriaItemChart1.ClearChart(ChartDataMatchType.AllMatch);
                ucCriteriaItemChart1.ClearData();
                Endisable();
            }
        }

        /// <summary>
        /// Dispatches the AWR SQL summary request for the date shown; ReturnGetAWRSummary draws the
        /// reply only if that date is still shown.
        /// </summary>
        private void RefreshSQLCountChart()
        {
            String cp = GetSourceConnectionProfile();
            ConnectionPrivilege priv;
            // The SQL count chart needs the AWRDBAHistSQLSummary privilege from the last check for
            // this profile. Without it, or without any check, a title explains why no summary is
            // shown.
            if (LatestPriv.TryGetValue(cp, out priv) && priv.PrivUIA.AWRDBAHistSQLSummary)
            {
                CriteriaValueList arg = new CriteriaValueList();
                arg.SetID = CurrentSet.ID;
                arg.ConnectionProfile = GetSourceConnectionProfile();
                arg.Date = GetCurrentDateEdit().DateTime;
                this.ExecuteInController_Dispatcher(AIMCommand.GetAWRSummary, arg);
            }
            else
            {
                ucCriteriaTimeChart1.SetSQLCountChartMainTitle(rcAIM.UnableToDisplayAWRSQLSummaryAsDBA_HIST_SQL_SUMMARYIsNotAvailable);
            }
        }

        /// <summary>
        /// Clears the charts for aType and asks the controller again for the current source's data.
        /// aRefreshAWRSQLCountChart also clears and reloads the AWR SQL count chart.
        /// </summary>
        private void RefreshChart(ChartDataMatchType aType, bool aRefreshAWRSQLCountChart)
        {
            // Charts are reloaded only while the set is in the SetupCriteria state or in add-SQL
            // mode. In other states the stored criteria data stays as loaded.
            if (CurrentSet != null && (CurrentSet.State == SetState.SetupCriteria || this.FIsAddSQLMode))
            {
                String cp = GetSourceConnectionProfile();
                ucCriteriaTimeChart1.ClearChart(aType, aRefreshAWRSQLCountChart);
                ucCriteriaItemChart1.ClearChart(aType);

                // Each chart is cleared first. With no open connection it stays empty, and no
                // query is dispatched.
                if (!string.IsNullOrEmpty(cp) && IsConnected(cp))
                {
                    switch (FSource)
                    {
                        case CollectSource.AWR:
                            if (aRefreshAWRSQLCountChart)
                            {
                                RefreshSQLCountChart();
                            }
                            RefreshTimeslotChart(aType);
                            break;
                        case CollectSource.PA:
                            // A PA timeslot chart cannot be loaded until an instance is chosen.
                            if (ucCriteriaPA1.HasInstance)
                            {
                                RefreshTimeslotChart(aType);
                            }
                            break;
                        case CollectSource.SGA:
                            RefreshSGAChart();
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Validates the PA repository of the chosen profile and stores the result; Endisable runs
        /// inside the using block while the helper is still open.
        /// </summary>
        private void CheckForPARep()
        {
            using (TScanDBAccessHelper helper = new TScanDBAccessHelper(GetSourceConnectionProfile()))
            {
                // The repository counts as valid only when the helper reports a current schema and
                // a valid PA repository.
                ValidPA[helper.ConnProfileStr.ToUpper()] = (!String.IsNullOrEmpty(helper.CurrentSchema) && helper.PA_HasValidQuestPA);
                Endisable();
            }
        }

        /// <summary>
        /// False for a profile that was never validated.
        /// </summary>
        private bool IsPAValidated()
        {
            bool rtn;
            String cp = GetSourceConnectionProfile() ?? "";
            // Keys are upper-cased here and in CheckForPARep, so profile strings that differ only
            // in case share one validation result.
            ValidPA.TryGetValue(cp.ToUpper(), out rtn);
            return rtn;
        }

        private CollectButtonMode DecideCollectButtonMode()
        {
            // Start mode covers setup, and collecting while in add-SQL mode. Impact stages give
            // View, and all other states give RunAnalyze.
            if ((CurrentSet != null && AIMState.IsSetupSourceStage(CurrentSet.State)) ||
                (CurrentSet != null && AIMState.IsCollectStage(CurrentSet.State) && this.FIsAddSQLMode))
            {
                return CollectButtonMode.Start;
            }
            else if (AIMState.IsImpactStage(CurrentSet.State))
            {
                return CollectButtonMode.View;
            }
            return CollectButtonMode.RunAnalyze;
        }

        /// <summary>
        /// Acts on the current button mode. Start collects SQL with the criteria on screen; View
        /// and RunAnalyze open the details, open the progress log or restart the analysis. Before
        /// collecting, the target connection and schema are set to the source ones.
        /// </summary>
        private void btnCollect_Click(object sender, System.EventArgs e)
        {
            switch (this.DecideCollectButtonMode())
            {
                case CollectButtonMode.Start:
                    // Collection starts only when no other set is active.
                    if (CheckOtherActiveSet(CurrentSet.ID) == null)
                    {
                        Set temp = GrabInputValues();
                        temp.ConnectionProfile = temp.SourceConnectionProfile;
                        temp.ParsingUser = temp.SourceParsingUser;
                        // In add-SQL mode the criteria keep the current state and collect more SQL
                        // into the set. This happens only if no collect processing is running.
                        if (this.CurrentSet != null && AIMState.IsCollectStage(this.CurrentSet.State) && this.FIsAddSQLMode)
                        {
                            if (this.ConcurrentNoHit_ShowError(this.CurrentSet.ID, Processing.CheckCollect))
                            {
                                SaveCollectCriteria(temp, CurrentSet.State);
                                this.BaseExecuteUIToUI(UIToUI.CollectMoreSQL, AIMControl.Collect, temp);
                                Navigate(AIMControl.Collect);
                            }
                        }
                        else
                        {
                            // A first collection saves the criteria in the SetupCriteria state
                            // before collecting.
                            SaveCollectCriteria(temp, SetState.SetupCriteria);
                            // Collection is handed to the Collect page, which the user is then
                            // shown.
                            Dotfuscator_Collect_Click(temp
                            );
                            Navigate(AIMControl.Collect);
                        }
                    }
                    break;
                case CollectButtonMode.View:
                    if (!TCommon.HasElement(CurrentSet.SQLs))
                    {
                        ShowMessage.Information(rcAIM.NoSQLToWorkOnRestartWithADifferentCriteriaToCollectAgain, rcAIM.NoSQLCollected, System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        // A finished analysis opens the details, a running one opens the progress
                        // log, and any other state restarts the analysis.
                        if (CurrentSet.State == SetState.AIAnalyzed)
                        {
                            Navigate(AIMControl.ImpactDetail);
                        }
                        else if (AIMState.IsImpactStage(CurrentSet.State))
                        {
                            Navigate(AIMControl.ProgressLog);
                        }
                        else
                        {
                            RestartAnalyze(CurrentSet, false);
                        }
                    }
                    break;
                // RunAnalyze is handled the same way as View.
                case CollectButtonMode.RunAnalyze:
                    if (!TCommon.HasElement(CurrentSet.SQLs))
                    {
                        ShowMessage.Information(rcAIM.NoSQLToWorkOnRestartWithADifferentCriteriaToCollectAgain, rcAIM.NoSQLCollected, System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        if (CurrentSet.State == SetState.AIAnalyzed)
                        {
                            Navigate(AIMControl.ImpactDetail);
                        }
                        else if (AIMState.IsImpactStage(CurrentSet.State))
                        {
                            Navigate(AIMControl.ProgressLog);
                        }
                        else
                        {
                            RestartAnalyze(CurrentSet, false);
                        }
                    }
                    break;
            }
            this.Endisable();
        }

        private void btnViewSQL_Click(object sender, System.EventArgs e)
        {
            Navigate(AIMControl.Collect);
        }

        /// <summary>
        /// Handles the link in the yellow panel. After the user confirms, it aborts any running
        /// collect or analyze processing for the set, waits until both have stopped, then resets
        /// the collection.
        /// </summary>
        private void rchEdt_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            QLinkClickedEventArgs ei = e as QLinkClickedEventArgs;
            if (ei != null)
            {
                string linkid = ei.LinkID;
                if (linkid == Z_LinkID_EditCritera)
                {
                    if (ShowMessage.Warning(rcAIM.YouAreAboutToResetTheSQLWorkloadToModifyCo, System.Windows.Forms.MessageBoxButtons.YesNo) ==
                        System.Windows.Forms.DialogResult.Yes)
                    {
                        if (this.ConcurrentHit(this.CurrentSet.ID, Processing.CheckCollect) ||
                            this.ConcurrentHit(this.CurrentSet.ID, Processing.CheckAnalyze))
                        {
                            this.ExecuteInController_Dispatcher(AIMCommand.Abort, CurrentSet.IDCopy());
                            // This loop keeps the UI pumping messages until both the collect and
                            // the analyze processing for this set have stopped. Only then is the
                            // set reset, so an abort that never finishes keeps the loop running.
                            while (this.ConcurrentHit(this.CurrentSet.ID, Processing.CheckCollect) ||
                                   this.ConcurrentHit(this.CurrentSet.ID, Processing.CheckAnalyze))
                            {
                                System.Windows.Forms.Application.DoEvents();
                            }
                        }
                        this.ResetCollect(this.CurrentSet);
                    }
                }
            }

        }

        /// <summary>
        /// Reloads the page from CurrentSet when NeedLoad is set: clear, leave add-SQL mode,
        /// populate, then recompute. base.LoadPageContent runs whether or not a reload happened.
        /// </summary>
        public override void LoadPageContent()
        {
            if (NeedLoad)
            {
                if (CurrentSet != null)
                {
                    Clear();
                    if (CurrentSet != null)
                    {
                        FIsAddSQLMode = false;
                        Populate(CurrentSet);
                        Endisable();
                    }
                }
            }
            base.LoadPageContent();
        }

        /// <summary>
        /// A changed drop-down value reloads the series named by arg, without the AWR SQL count
        /// chart.
        /// </summary>
        private void dropdown_EditValueChanged(ChartDataMatchType arg)
        {
            if (UserChanging)
            {
                RefreshChart(arg, false);
            }
            Endisable();
        }

        /// <summary>
        /// Creates the profile's table on first use, so a lookup for a new profile returns false
        /// instead of failing.
        /// </summary>
        private bool TryGetStoredDBValues(string connprof, string arg, DateTime dt, string instance, out object rtn)
        {
            if (!DBValues.ContainsKey(connprof))
            {
                DBValues[connprof] = new Dictionary<string, object>();
            }
            // The cache key is the argument name, the date and the instance joined as text. A null
            // instance adds nothing, so a null instance and an empty one share the same entry. Two
            // requests differ only when one of those three parts differs.
            return DBValues[connprof].TryGetValue(arg + dt + instance, out rtn);
        }

        /// <summary>
        /// Stores under the same key text as TryGetStoredDBValues, replacing any earlier list for
        /// that key.
        /// </summary>
        private void StoreDBValues(string connprof, string arg, DateTime dt, string instance, Object sl)
        {
            if (!DBValues.ContainsKey(connprof))
            {
                DBValues[connprof] = new Dictionary<string, object>();
            }
            DBValues[connprof][arg + dt + instance] = sl;
        }

        private void ClearCachedDBValues(string connprof)
        {
            if (!string.IsNullOrEmpty(connprof))
            {
                if (DBValues.ContainsKey(connprof))
                {
                    // The cache for the profile is replaced, not removed, so a later
                    // TryGetStoredDBValues finds an empty table.
                    DBValues[connprof] = new Dictionary<string, object>();
                }
            }
        }

        /// <summary>
        /// Schema list for a profile, cached once per profile. removeSYS reaches GetSchemaFromDB
        /// only on a cache miss, so the cached list keeps whatever the first call asked for.
        /// </summary>
        private List<String> GetSchema(string connprof, Boolean removeSYS)
        {
            if (!string.IsNullOrEmpty(connprof))
            {
                object temp;
                // The schema list is cached under the default date and an empty instance, so one
                // entry is kept per profile.
                if (TryGetStoredDBValues(connprof, "Schema", TOracleCommon.DEFAULT_DATETIME, "", out temp))
                {
                    return temp as List<String>;
                }

                if (CheckConnection(connprof))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    List<String> schema = GetSchemaFromDB(connprof, removeSYS);
                    Cursor.Current = Cursors.Default;
                    StoreDBValues(connprof, "Schema", TOracleCommon.DEFAULT_DATETIME, "", schema);
                    return schema;
                }
            }
            return new List<String>();
        }

        /// <summary>
        /// The combo is refilled each time it opens, from the cache when present.
        /// </summary>
        private void cbbEdtSourceSchema_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            CriteriaUtil.RefillCombo<String>(this.cbbEdtSourceSchema, GetSchema(GetSourceConnectionProfile(), true), false);
        }

        /// <summary>
        /// Goes back to the page where the source is chosen.
        /// </summary>
        private void hypEdtSource_OpenLink(object sender, OpenLinkEventArgs e)
        {
            Navigate(AIMControl.ChooseSource);
            e.Handled = true;
        }

        private void textEditWorkloadName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // An empty or blank name reverts to the stored name instead of blocking focus.
            if (String.IsNullOrEmpty(textEditWorkloadName.Text.Trim()))
            {
                textEditWorkloadName.Text = CurrentSet.Name;
                e.Cancel = false;
                textEditWorkloadName.SelectAll();
                textEditWorkloadName.Focus();
            }
            else if (CurrentSet != null &&
                     (!textEditWorkloadName.Text.Equals(CurrentSet.Name)) &&
                     (Boolean)this.BaseExecuteUIToUI(UIToUI.ValidateSetName, AIMControl.Desc,
                                                     new String[]
                                                         {CurrentSet.ID, this.textEditWorkloadName.Text}))
            {
                ShowMessage.Warning(string.Format(rcAIM.TheName0IsAlreadyInUseByAnotherWorkload, textEditWorkloadName.Text), System.Windows.Forms.MessageBoxButtons.OK);
                textEditWorkloadName.Text = CurrentSet.Name;
                e.Cancel = false;
            }
        }

        /// <summary>
        /// Runs after Validating, which has already replaced an empty or taken name with the stored
        /// one, so only a new valid name reaches the controller.
        /// </summary>
        private void textEditWorkloadName_Validated(object sender, System.EventArgs e)
        {
            this.SaveSetName();
        }

        /// <summary>
        /// Sends the controller only the set's identity and the new name.
        /// </summary>
        private void SaveSetName()
        {
            if (this.CurrentSet != null)
            {
                Set temp = CurrentSet.IDCopy();
                // The controller is called only when the name really changed.
                if (!CurrentSet.Name.Equals(textEditWorkloadName.Text))
                {
                    temp.Name = textEditWorkloadName.Text;
                    ExecuteInController.Invoke(AIMCommand.ModifySetName, temp);
                }
            }
        }

        /// <summary>
        /// Hands the given criteria to the Collect page as a Collect request.
        /// </summary>
        private void Dotfuscator_Collect_Click(Set aSet)
        {
            this.BaseExecuteUIToUI(UIToUI.Collect, AIMControl.Collect, aSet);
        }

        /// <summary>
        /// One entry naming the current source under the CollectSource resource key; with no source
        /// chosen the value reads None.
        /// </summary>
        public IDictionary<string, string> GetCollectSource()
        {
            return new Dictionary<string, string>() { { rcAIM.CollectSource, FSource.ToString() } };
        }
        /// <summary>
        /// Sets the chart titles that tell the user to connect to the database,
        /// or to select an instance or a schema.
        /// </summary>
        /// <param name="hasPAInstance"></param>
        /// <param name="connected"></param>
        public void SetChartTitleInstruction(bool hasPAInstance, bool connected)
        {
            string sCollectSourceName = SQLWorkloadString.ToDisplayTextPrefix(FSource);
            // Instruction titles depend on whether the profile passed the privilege check and on
            // whether it is connected now.
            if (HasSourceConnection())
            {
                // Example: PA with a passed profile but no instance skips this block and falls
                // through to the connect-and-select-instance title below.
                if (FSource == CollectSource.AWR || 
                    (FSource == CollectSource.PA && hasPAInstance) || 
                    FSource == CollectSource.SGA)
                {
                    if (connected)
                    {
                        switch (FSource)
                        {
                            case CollectSource.PA:
                                if (!hasPAInstance)
                                {
                                    ucCriteriaTimeChart1.SetStatChartMainTitle(string.Format(rcAIM.SelectInstanceToDisplay0Snapshots, sCollectSourceName));
                                }
                                break;
                            case CollectSource.SGA:
                                switch (FSGAValue)
                                {
                                    case SGAValue.Module:
                                    case SGAValue.Action:
                                        if (!ucCriteriaSGA1.HasSchema())
                                        {
                                            ucCriteriaItemChart1.SetChartMainTitle(string.Format(rcAIM.SelectSchemaToDisplay0Statistics, sCollectSourceName), false);
                                        }
                                        break;
                                }
                                break;
                        }
                    }
                    else
                    {
                        // A profile that passed before but is not open now asks the user to
                        // connect on all three charts.
                        ucCriteriaTimeChart1.SetStatChartMainTitle(rcAIM.ConnectToViewWorkload);
                        ucCriteriaTimeChart1.SetSQLCountChartMainTitle(rcAIM.ConnectToViewWorkload);
                        ucCriteriaItemChart1.SetChartMainTitle(rcAIM.ConnectToViewWorkload, false);
                    }
                    return;
                }
            }
            // Reached when the profile has not passed for this source, or for PA without an
            // instance; Manual and None set no title.
            switch (FSource)
            {
                case CollectSource.AWR:
                    ucCriteriaTimeChart1.SetSQLCountChartMainTitle(string.Format(rcAIM.ConnectDatabaseToDisplay0Information, sCollectSourceName));
                    ucCriteriaTimeChart1.SetStatChartMainTitle(string.Format(@" ", sCollectSourceName));
                    break;
                case CollectSource.PA:
                    ucCriteriaTimeChart1.SetStatChartMainTitle(string.Format(rcAIM.ConnectDatabaseAndSelectInstanceToDisplay0Snapshots, sCollectSourceName));
                    break;
                case CollectSource.SGA:
                    switch (FSGAValue)
                    {
                        case SGAValue.Schema:
                            ucCriteriaItemChart1.SetChartMainTitle(string.Format(rcAIM.ConnectDatabaseToDisplay0Statistics, sCollectSourceName), false);
                            break;
                        case SGAValue.Module:
                        case SGAValue.Action:
                            ucCriteriaItemChart1.SetChartMainTitle(string.Format(rcAIM.ConnectDatabaseAndSelectSchemaToDisplay0Statistics, sCollectSourceName), false);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Supplies the error text shown when the name editor rejects an empty name.
        /// </summary>
        private void textEditWorkloadName_InvalidValue(object sender, DevExpress.XtraEditors.Controls.InvalidValueExceptionEventArgs e)
        {
            if (String.IsNullOrEmpty(textEditWorkloadName.Text.Trim()))
            {
                e.ErrorText = rcAIM.TheSessionNameCannotBeEmptyString;
            }
        }

		/// <summary>
		/// Returns to the source choice in setup stages, otherwise to the Collect page.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
        {
            if (AIMState.IsSetupSourceStage(this.CurrentSet.State))
            {
                this.Navigate(AIMControl.ChooseSource);
            }
            else
            {
                this.Navigate(AIMControl.Collect);
            }
        }

        bool IsOracleVersionAfter9()
        {
            ConnectionPrivilege priv;
            // The "after 9" test is major version 10 or higher, taken from the last privilege
            // query for the current profile. Before the first successful privilege check it is
            // false.
            return LatestPriv.TryGetValue(GetSourceConnectionProfile() ?? "", out priv) && priv.PrivAllModules.Version >= 10;
        }

        private void hypChangeConnection_OpenLink(object sender, OpenLinkEventArgs e)
        {
            this.ChangeConnection();
            e.Handled = true;
        }
        /// <summary>
        /// Only the four analyze types listed ask the main page to change the validation
        /// connection; for other types the criteria are only preserved.
        /// </summary>
        private void ChangeConnection()
        {
            // The current criteria are saved before the connection changes, so they survive the
            // switch.
            this.BaseExecuteUIToUI(UIToUI.PreserveCollectCriteria, AIMControl.CollectCriteria, null);
            switch (CurrentSet.AnalyzeType)
            {
                case AnalyzeType.Single_SQL:
                case AnalyzeType.Mult_AWR:
                case AnalyzeType.Mult_PA:
                case AnalyzeType.Mult_SGA:
                    this.BaseExecuteUIToUI(UIToUI.ChangeValidateSQLConnection, AIMControl.MainMid, null);
                    break;
            }
        }

        /// <summary>
        /// Shows the connection label's full text as a hint on each mouse move.
        /// </summary>
        private void lblSourceConnectionValue_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            toolTipController2.ShowHint(this.lblSourceConnectionValue.Text);
        }

        /// <summary>
        /// Space on the source link goes back to the source choice, the same as a click.
        /// </summary>
        private void hypEdtSource_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space)
            {
                Navigate(AIMControl.ChooseSource);
            }
        }

        private void hypChangeConnection_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space)
                ChangeConnection();
        }

        private void hypConnect_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space)
            {
                this.UseConnection();
            }
        }

        /// <summary>
        /// Space opens the schema list, and opening it refills the list through QueryPopUp.
        /// </summary>
        private void cbbEdtSourceSchema_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyData == Keys.Space)
            {
                this.cbbEdtSourceSchema.ShowPopup();
            }
        }

        private void rchEdt_TextChanged(object sender, EventArgs e)
        {

        }

        private void rchEdt_KeyDown(object sender, KeyEventArgs e)
        {
            // Tab moves focus out of the read-only message instead of being taken by the editor.
            if (e.KeyData == Keys.Tab)
            {
                rchEdt.SelectNextControl(rchEdt, true, true, true, true);
            }
        }

        /// <summary>
        /// A new group choice clears the PA criteria data first, then connects and remembers the
        /// profile.
        /// </summary>
        private void ucChooseConnectionSource_OnSelectedGroupChanged()
        {
            String currentConnection = GetSourceConnectionProfile();
            // The group change acts only when the selected connection differs from the last one
            // used.
            if (!String.Equals(prevConn, currentConnection))
            {
                if (FSource == CollectSource.PA)
                    ucCriteriaPA1.ClearAllData();
                UseConnection();
                prevConn = currentConnection;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the layout. tlpCriteriaInput holds the yellow panel, the input panel, the AWR
        /// settings panel, the criteria panel and the footer in rows 0 to 4. The criteria group
        /// holds the five criteria and chart controls, and the handlers for the links, the name
        /// box, the buttons and the schema combo are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCriteriaInputMidUI));
            this.groupControlInput = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
            this.ucCriteriaItemChart1 = new ZenmeMex.SQLWorkload.ucWorkloadChartItem();
            this.ucCriteriaTimeChart1 = new ZenmeMex.SQLWorkload.ucWorkloadChartTimeslot();
            this.ucCriteriaPA1 = new ZenmeMex.SQLSvr.SQLWorkload.ucCriteriaPA();
            this.ucCriteriaAWR1 = new ZenmeMex.Oracle.SQLWorkload.ucCriteriaAWR();
            this.ucCriteriaSGA1 = new ZenmeMex.Oracle.SQLWorkload.ucCriteriaSGA();
            this.flpConnectForSource = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSourceConnection = new DevExpress.XtraEditors.LabelControl();
            this.lblSourceConnectionValue = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController2 = new DevExpress.Utils.ToolTipController(this.components);
            this.ucChooseConnectionSource = new ZenmeMex.Oracle.Common.ucChooseConnection();
            this.hypChangeConnection = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
            this.hypConnect = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
            this.pictureBoxSourceConn = new System.Windows.Forms.PictureBox();
            this.lblSourceConnWarning = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanelSchema = new System.Windows.Forms.TableLayoutPanel();
            this.lblSourceSchema = new DevExpress.XtraEditors.LabelControl();
            this.cbbEdtSourceSchema = new DevExpress.XtraEditors.ComboBoxEdit();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.flowLayoutPanelTitle = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSourceName = new DevExpress.XtraEditors.LabelControl();
            this.lblSourceDesc = new DevExpress.XtraEditors.LabelControl();
            this.lblSourceLeftPar = new DevExpress.XtraEditors.LabelControl();
            this.hypEdtSource = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
            this.lblSourceRightPar = new DevExpress.XtraEditors.LabelControl();
            this.pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.rchEdt = new ZenmeMex.Common.DevExpressRichTextEdit();
            this.pnlInput = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanelWorkloadName = new System.Windows.Forms.FlowLayoutPanel();
            this.labelControlWorkloadName = new DevExpress.XtraEditors.LabelControl();
            this.textEditWorkloadName = new DevExpress.XtraEditors.TextEdit();
            this.pnlFooter = new System.Windows.Forms.TableLayoutPanel();
            this.flpFooter = new ZenmeMex.Common.VSFlowLayoutPanel(this.components);
            this.btnCancel = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.btnCollect = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.btnViewSQL = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.pnlCriteria = new DevExpress.XtraEditors.PanelControl();
            this.pnlAWRSettingDisplay = new DevExpress.XtraEditors.PanelControl();
            this.ucAWRSettingDisplay1 = new ZenmeMex.SQLSvr.SQLWorkload.ucAWRSettingDisplay();
            this.tlpCriteriaInput = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.hlpCriteriaInput = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInput)).BeginInit();
            this.groupControlInput.SuspendLayout();
            this.flpConnectForSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hypChangeConnection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypConnect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSourceConn)).BeginInit();
            this.tableLayoutPanelSchema.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbEdtSourceSchema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.flowLayoutPanelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hypEdtSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.pnlInput.SuspendLayout();
            this.flowLayoutPanelWorkloadName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWorkloadName.Properties)).BeginInit();
            this.pnlFooter.SuspendLayout();
            this.flpFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCriteria)).BeginInit();
            this.pnlCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAWRSettingDisplay)).BeginInit();
            this.pnlAWRSettingDisplay.SuspendLayout();
            this.tlpCriteriaInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControlInput
            // 
            this.groupControlInput.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupControlInput.Appearance.BackColor")));
            this.groupControlInput.Appearance.Options.UseBackColor = true;
            this.groupControlInput.AppearanceCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("groupControlInput.AppearanceCaption.ForeColor")));
            this.groupControlInput.AppearanceCaption.Options.UseForeColor = true;
            resources.ApplyResources(this.groupControlInput, "groupControlInput");
            this.groupControlInput.Controls.Add(this.ucCriteriaItemChart1);
            this.groupControlInput.Controls.Add(this.ucCriteriaTimeChart1);
            this.groupControlInput.Controls.Add(this.ucCriteriaPA1);
            this.groupControlInput.Controls.Add(this.ucCriteriaAWR1);
            this.groupControlInput.Controls.Add(this.ucCriteriaSGA1);
            this.groupControlInput.LookAndFeel.SkinName = "Lilian";
            this.groupControlInput.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControlInput.Name = "groupControlInput";
            this.hlpCriteriaInput.SetShowHelp(this.groupControlInput, ((bool)(resources.GetObject("groupControlInput.ShowHelp"))));
            // 
            // ucCriteriaItemChart1
            // 
            this.ucCriteriaItemChart1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCriteriaItemChart1.Appearance.BackColor")));
            this.ucCriteriaItemChart1.Appearance.Options.UseBackColor = true;
            this.ucCriteriaItemChart1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            resources.ApplyResources(this.ucCriteriaItemChart1, "ucCriteriaItemChart1");
            this.ucCriteriaItemChart1.Name = "ucCriteriaItemChart1";
            this.hlpCriteriaInput.SetShowHelp(this.ucCriteriaItemChart1, ((bool)(resources.GetObject("ucCriteriaItemChart1.ShowHelp"))));
            // 
            // ucCriteriaTimeChart1
            // 
            this.ucCriteriaTimeChart1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCriteriaTimeChart1.Appearance.BackColor")));
            this.ucCriteriaTimeChart1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCriteriaTimeChart1, "ucCriteriaTimeChart1");
            this.ucCriteriaTimeChart1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.ucCriteriaTimeChart1.Name = "ucCriteriaTimeChart1";
            this.hlpCriteriaInput.SetShowHelp(this.ucCriteriaTimeChart1, ((bool)(resources.GetObject("ucCriteriaTimeChart1.ShowHelp"))));
            // 
            // ucCriteriaPA1
            // 
            this.ucCriteriaPA1.Allow = false;
            this.ucCriteriaPA1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCriteriaPA1.Appearance.BackColor")));
            this.ucCriteriaPA1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCriteriaPA1, "ucCriteriaPA1");
            this.ucCriteriaPA1.Name = "ucCriteriaPA1";
            this.hlpCriteriaInput.SetShowHelp(this.ucCriteriaPA1, ((bool)(resources.GetObject("ucCriteriaPA1.ShowHelp"))));
            // 
            // ucCriteriaAWR1
            // 
            this.ucCriteriaAWR1.Allow = false;
            this.ucCriteriaAWR1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCriteriaAWR1.Appearance.BackColor")));
            this.ucCriteriaAWR1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCriteriaAWR1, "ucCriteriaAWR1");
            this.ucCriteriaAWR1.Name = "ucCriteriaAWR1";
            this.hlpCriteriaInput.SetShowHelp(this.ucCriteriaAWR1, ((bool)(resources.GetObject("ucCriteriaAWR1.ShowHelp"))));
            // 
            // ucCriteriaSGA1
            // 
            this.ucCriteriaSGA1.Action = "<All>";
            this.ucCriteriaSGA1.Allow = false;
            this.ucCriteriaSGA1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCriteriaSGA1.Appearance.BackColor")));
            this.ucCriteriaSGA1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCriteriaSGA1, "ucCriteriaSGA1");
            this.ucCriteriaSGA1.Module = "<All>";
            this.ucCriteriaSGA1.Name = "ucCriteriaSGA1";
            this.ucCriteriaSGA1.Schema = "<None>";
            this.hlpCriteriaInput.SetShowHelp(this.ucCriteriaSGA1, ((bool)(resources.GetObject("ucCriteriaSGA1.ShowHelp"))));
            // 
            // flpConnectForSource
            // 
            resources.ApplyResources(this.flpConnectForSource, "flpConnectForSource");
            this.flpConnectForSource.BackColor = System.Drawing.Color.Transparent;
            this.flpConnectForSource.Controls.Add(this.lblSourceConnection);
            this.flpConnectForSource.Controls.Add(this.lblSourceConnectionValue);
            this.flpConnectForSource.Controls.Add(this.ucChooseConnectionSource);
            this.flpConnectForSource.Controls.Add(this.hypChangeConnection);
            this.flpConnectForSource.Controls.Add(this.hypConnect);
            this.flpConnectForSource.Controls.Add(this.pictureBoxSourceConn);
            this.flpConnectForSource.Controls.Add(this.lblSourceConnWarning);
            this.flpConnectForSource.Controls.Add(this.tableLayoutPanelSchema);
            this.flpConnectForSource.Controls.Add(this.panelControl5);
            this.flpConnectForSource.Name = "flpConnectForSource";
            this.hlpCriteriaInput.SetShowHelp(this.flpConnectForSource, ((bool)(resources.GetObject("flpConnectForSource.ShowHelp"))));
            // 
            // lblSourceConnection
            // 
            resources.ApplyResources(this.lblSourceConnection, "lblSourceConnection");
            this.lblSourceConnection.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSourceConnection.Appearance.ForeColor")));
            this.lblSourceConnection.Name = "lblSourceConnection";
            this.hlpCriteriaInput.SetShowHelp(this.lblSourceConnection, ((bool)(resources.GetObject("lblSourceConnection.ShowHelp"))));
            // 
            // lblSourceConnectionValue
            // 
            resources.ApplyResources(this.lblSourceConnectionValue, "lblSourceConnectionValue");
            this.lblSourceConnectionValue.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblSourceConnectionValue.Appearance.BackColor")));
            this.lblSourceConnectionValue.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSourceConnectionValue.Appearance.ForeColor")));
            this.lblSourceConnectionValue.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblSourceConnectionValue.Name = "lblSourceConnectionValue";
            this.hlpCriteriaInput.SetShowHelp(this.lblSourceConnectionValue, ((bool)(resources.GetObject("lblSourceConnectionValue.ShowHelp"))));
            this.lblSourceConnectionValue.ToolTipController = this.toolTipController2;
            // 
            // ucChooseConnectionSource
            // 
            this.ucChooseConnectionSource.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucChooseConnectionSource.Appearance.BackColor")));
            this.ucChooseConnectionSource.Appearance.Options.UseBackColor = true;
            this.ucChooseConnectionSource.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.ucChooseConnectionSource, "ucChooseConnectionSource");
            this.ucChooseConnectionSource.Name = "ucChooseConnectionSource";
            this.hlpCriteriaInput.SetShowHelp(this.ucChooseConnectionSource, ((bool)(resources.GetObject("ucChooseConnectionSource.ShowHelp"))));
            this.ucChooseConnectionSource.OnSelectedGroupChanged += new ZenmeMex.Oracle.Common.ucChooseConnection.SelectedGroupEventHandler(this.ucChooseConnectionSource_OnSelectedGroupChanged);
            // 
            // hypChangeConnection
            // 
            resources.ApplyResources(this.hypChangeConnection, "hypChangeConnection");
            this.hypChangeConnection.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hypChangeConnection.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
            this.hypChangeConnection.Name = "hypChangeConnection";
            this.hypChangeConnection.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypChangeConnection.Properties.Appearance.BackColor")));
            this.hypChangeConnection.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypChangeConnection.Properties.Appearance.Font")));
            this.hypChangeConnection.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypChangeConnection.Properties.Appearance.ForeColor")));
            this.hypChangeConnection.Properties.Appearance.Options.UseBackColor = true;
            this.hypChangeConnection.Properties.Appearance.Options.UseFont = true;
            this.hypChangeConnection.Properties.Appearance.Options.UseForeColor = true;
            this.hypChangeConnection.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("hypChangeConnection.Properties.AppearanceDisabled.Font")));
            this.hypChangeConnection.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypChangeConnection.Properties.AppearanceDisabled.ForeColor")));
            this.hypChangeConnection.Properties.AppearanceDisabled.Options.UseFont = true;
            this.hypChangeConnection.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.hypChangeConnection.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hypChangeConnection.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.hlpCriteriaInput.SetShowHelp(this.hypChangeConnection, ((bool)(resources.GetObject("hypChangeConnection.ShowHelp"))));
            this.hypChangeConnection.UseParentColorIfTransparent = true;
            this.hypChangeConnection.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypChangeConnection_OpenLink);
            this.hypChangeConnection.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hypChangeConnection_KeyDown);
            // 
            // hypConnect
            // 
            resources.ApplyResources(this.hypConnect, "hypConnect");
            this.hypConnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hypConnect.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
            this.hypConnect.Name = "hypConnect";
            this.hypConnect.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypConnect.Properties.Appearance.BackColor")));
            this.hypConnect.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypConnect.Properties.Appearance.Font")));
            this.hypConnect.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypConnect.Properties.Appearance.ForeColor")));
            this.hypConnect.Properties.Appearance.Options.UseBackColor = true;
            this.hypConnect.Properties.Appearance.Options.UseFont = true;
            this.hypConnect.Properties.Appearance.Options.UseForeColor = true;
            this.hypConnect.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("hypConnect.Properties.AppearanceDisabled.Font")));
            this.hypConnect.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypConnect.Properties.AppearanceDisabled.ForeColor")));
            this.hypConnect.Properties.AppearanceDisabled.Options.UseFont = true;
            this.hypConnect.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.hypConnect.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hypConnect.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.hlpCriteriaInput.SetShowHelp(this.hypConnect, ((bool)(resources.GetObject("hypConnect.ShowHelp"))));
            this.hypConnect.UseParentColorIfTransparent = true;
            this.hypConnect.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypConnect_OpenLink);
            this.hypConnect.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hypConnect_KeyDown);
            // 
            // pictureBoxSourceConn
            // 
            resources.ApplyResources(this.pictureBoxSourceConn, "pictureBoxSourceConn");
            this.pictureBoxSourceConn.Image = Resources.qso_warning_16;
            this.pictureBoxSourceConn.Name = "pictureBoxSourceConn";
            this.hlpCriteriaInput.SetShowHelp(this.pictureBoxSourceConn, ((bool)(resources.GetObject("pictureBoxSourceConn.ShowHelp"))));
            this.pictureBoxSourceConn.TabStop = false;
            // 
            // lblSourceConnWarning
            // 
            resources.ApplyResources(this.lblSourceConnWarning, "lblSourceConnWarning");
            this.lblSourceConnWarning.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSourceConnWarning.Appearance.ForeColor")));
            this.lblSourceConnWarning.Name = "lblSourceConnWarning";
            this.hlpCriteriaInput.SetShowHelp(this.lblSourceConnWarning, ((bool)(resources.GetObject("lblSourceConnWarning.ShowHelp"))));
            // 
            // tableLayoutPanelSchema
            // 
            resources.ApplyResources(this.tableLayoutPanelSchema, "tableLayoutPanelSchema");
            this.tableLayoutPanelSchema.Controls.Add(this.lblSourceSchema, 0, 0);
            this.tableLayoutPanelSchema.Controls.Add(this.cbbEdtSourceSchema, 1, 0);
            this.tableLayoutPanelSchema.Name = "tableLayoutPanelSchema";
            this.hlpCriteriaInput.SetShowHelp(this.tableLayoutPanelSchema, ((bool)(resources.GetObject("tableLayoutPanelSchema.ShowHelp"))));
            // 
            // lblSourceSchema
            // 
            resources.ApplyResources(this.lblSourceSchema, "lblSourceSchema");
            this.lblSourceSchema.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSourceSchema.Appearance.ForeColor")));
            this.lblSourceSchema.Name = "lblSourceSchema";
            this.hlpCriteriaInput.SetShowHelp(this.lblSourceSchema, ((bool)(resources.GetObject("lblSourceSchema.ShowHelp"))));
            // 
            // cbbEdtSourceSchema
            // 
            resources.ApplyResources(this.cbbEdtSourceSchema, "cbbEdtSourceSchema");
            this.cbbEdtSourceSchema.Name = "cbbEdtSourceSchema";
            this.cbbEdtSourceSchema.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("cbbEdtSourceSchema.Properties.Appearance.BackColor")));
            this.cbbEdtSourceSchema.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cbbEdtSourceSchema.Properties.Appearance.Font")));
            this.cbbEdtSourceSchema.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cbbEdtSourceSchema.Properties.Appearance.ForeColor")));
            this.cbbEdtSourceSchema.Properties.Appearance.Options.UseBackColor = true;
            this.cbbEdtSourceSchema.Properties.Appearance.Options.UseFont = true;
            this.cbbEdtSourceSchema.Properties.Appearance.Options.UseForeColor = true;
            this.cbbEdtSourceSchema.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("cbbEdtSourceSchema.Properties.AppearanceDisabled.Font")));
            this.cbbEdtSourceSchema.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("cbbEdtSourceSchema.Properties.AppearanceDisabled.ForeColor")));
            this.cbbEdtSourceSchema.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cbbEdtSourceSchema.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cbbEdtSourceSchema.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cbbEdtSourceSchema.Properties.NullText = resources.GetString("cbbEdtSourceSchema.Properties.NullText");
            this.cbbEdtSourceSchema.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.hlpCriteriaInput.SetShowHelp(this.cbbEdtSourceSchema, ((bool)(resources.GetObject("cbbEdtSourceSchema.ShowHelp"))));
            this.cbbEdtSourceSchema.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cbbEdtSourceSchema_QueryPopUp);
            this.cbbEdtSourceSchema.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cbbEdtSourceSchema_KeyDown);
            // 
            // panelControl5
            // 
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl5.Appearance.BackColor")));
            this.panelControl5.Appearance.Options.UseBackColor = true;
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Name = "panelControl5";
            this.hlpCriteriaInput.SetShowHelp(this.panelControl5, ((bool)(resources.GetObject("panelControl5.ShowHelp"))));
            // 
            // flowLayoutPanelTitle
            // 
            resources.ApplyResources(this.flowLayoutPanelTitle, "flowLayoutPanelTitle");
            this.flowLayoutPanelTitle.Controls.Add(this.lblSourceName);
            this.flowLayoutPanelTitle.Controls.Add(this.lblSourceDesc);
            this.flowLayoutPanelTitle.Controls.Add(this.lblSourceLeftPar);
            this.flowLayoutPanelTitle.Controls.Add(this.hypEdtSource);
            this.flowLayoutPanelTitle.Controls.Add(this.lblSourceRightPar);
            this.flowLayoutPanelTitle.Name = "flowLayoutPanelTitle";
            this.hlpCriteriaInput.SetShowHelp(this.flowLayoutPanelTitle, ((bool)(resources.GetObject("flowLayoutPanelTitle.ShowHelp"))));
            // 
            // lblSourceName
            // 
            this.lblSourceName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblSourceName.Appearance.Font")));
            this.lblSourceName.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSourceName.Appearance.ForeColor")));
            resources.ApplyResources(this.lblSourceName, "lblSourceName");
            this.lblSourceName.Name = "lblSourceName";
            this.hlpCriteriaInput.SetShowHelp(this.lblSourceName, ((bool)(resources.GetObject("lblSourceName.ShowHelp"))));
            // 
            // lblSourceDesc
            // 
            this.lblSourceDesc.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblSourceDesc.Appearance.Font")));
            this.lblSourceDesc.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSourceDesc.Appearance.ForeColor")));
            resources.ApplyResources(this.lblSourceDesc, "lblSourceDesc");
            this.lblSourceDesc.Name = "lblSourceDesc";
            this.hlpCriteriaInput.SetShowHelp(this.lblSourceDesc, ((bool)(resources.GetObject("lblSourceDesc.ShowHelp"))));
            // 
            // lblSourceLeftPar
            // 
            this.lblSourceLeftPar.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSourceLeftPar.Appearance.ForeColor")));
            resources.ApplyResources(this.lblSourceLeftPar, "lblSourceLeftPar");
            this.lblSourceLeftPar.Name = "lblSourceLeftPar";
            this.hlpCriteriaInput.SetShowHelp(this.lblSourceLeftPar, ((bool)(resources.GetObject("lblSourceLeftPar.ShowHelp"))));
            // 
            // hypEdtSource
            // 
            resources.ApplyResources(this.hypEdtSource, "hypEdtSource");
            this.hypEdtSource.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hypEdtSource.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
            this.hypEdtSource.Name = "hypEdtSource";
            this.hypEdtSource.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypEdtSource.Properties.Appearance.BackColor")));
            this.hypEdtSource.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypEdtSource.Properties.Appearance.Font")));
            this.hypEdtSource.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypEdtSource.Properties.Appearance.ForeColor")));
            this.hypEdtSource.Properties.Appearance.Options.UseBackColor = true;
            this.hypEdtSource.Properties.Appearance.Options.UseFont = true;
            this.hypEdtSource.Properties.Appearance.Options.UseForeColor = true;
            this.hypEdtSource.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("hypEdtSource.Properties.AppearanceDisabled.Font")));
            this.hypEdtSource.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypEdtSource.Properties.AppearanceDisabled.ForeColor")));
            this.hypEdtSource.Properties.AppearanceDisabled.Options.UseFont = true;
            this.hypEdtSource.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.hypEdtSource.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hypEdtSource.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.hlpCriteriaInput.SetShowHelp(this.hypEdtSource, ((bool)(resources.GetObject("hypEdtSource.ShowHelp"))));
            this.hypEdtSource.UseParentColorIfTransparent = true;
            this.hypEdtSource.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypEdtSource_OpenLink);
            this.hypEdtSource.KeyDown += new System.Windows.Forms.KeyEventHandler(this.hypEdtSource_KeyDown);
            // 
            // lblSourceRightPar
            // 
            this.lblSourceRightPar.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSourceRightPar.Appearance.ForeColor")));
            resources.ApplyResources(this.lblSourceRightPar, "lblSourceRightPar");
            this.lblSourceRightPar.Name = "lblSourceRightPar";
            this.hlpCriteriaInput.SetShowHelp(this.lblSourceRightPar, ((bool)(resources.GetObject("lblSourceRightPar.ShowHelp"))));
            // 
            // pnlTop
            // 
            this.pnlTop.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlTop.Appearance.BackColor")));
            this.pnlTop.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("pnlTop.Appearance.BackColor2")));
            this.pnlTop.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTop.Controls.Add(this.rchEdt);
            this.pnlTop.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.pnlTop.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlTop.LookAndFeel.UseWindowsXPTheme = true;
            this.pnlTop.Name = "pnlTop";
            this.hlpCriteriaInput.SetShowHelp(this.pnlTop, ((bool)(resources.GetObject("pnlTop.ShowHelp"))));
            // 
            // rchEdt
            // 
            resources.ApplyResources(this.rchEdt, "rchEdt");
            this.rchEdt.AutoSizeMode = ZenmeMex.Common.RichEditAutoSizeMode.Vertical;
            this.rchEdt.BackColor = System.Drawing.Color.FromArgb(255, 255, 210);
            this.rchEdt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchEdt.Cursor = System.Windows.Forms.Cursors.Default;
            this.rchEdt.LinkFontSize = 17;
            this.rchEdt.Name = "rchEdt";
            this.rchEdt.ReadOnly = true;
            this.rchEdt.RowHeightMargin = 4;
            this.hlpCriteriaInput.SetShowHelp(this.rchEdt, ((bool)(resources.GetObject("rchEdt.ShowHelp"))));
            this.rchEdt.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rchEdt_LinkClicked);
            this.rchEdt.TextChanged += new System.EventHandler(this.rchEdt_TextChanged);
            this.rchEdt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rchEdt_KeyDown);
            // 
            // pnlInput
            // 
            resources.ApplyResources(this.pnlInput, "pnlInput");
            this.pnlInput.BackColor = System.Drawing.Color.Transparent;
            this.pnlInput.Controls.Add(this.flpConnectForSource, 0, 2);
            this.pnlInput.Controls.Add(this.flowLayoutPanelWorkloadName, 0, 1);
            this.pnlInput.Controls.Add(this.flowLayoutPanelTitle, 0, 0);
            this.pnlInput.Name = "pnlInput";
            this.hlpCriteriaInput.SetShowHelp(this.pnlInput, ((bool)(resources.GetObject("pnlInput.ShowHelp"))));
            // 
            // flowLayoutPanelWorkloadName
            // 
            resources.ApplyResources(this.flowLayoutPanelWorkloadName, "flowLayoutPanelWorkloadName");
            this.flowLayoutPanelWorkloadName.Controls.Add(this.labelControlWorkloadName);
            this.flowLayoutPanelWorkloadName.Controls.Add(this.textEditWorkloadName);
            this.flowLayoutPanelWorkloadName.Name = "flowLayoutPanelWorkloadName";
            this.hlpCriteriaInput.SetShowHelp(this.flowLayoutPanelWorkloadName, ((bool)(resources.GetObject("flowLayoutPanelWorkloadName.ShowHelp"))));
            // 
            // labelControlWorkloadName
            // 
            resources.ApplyResources(this.labelControlWorkloadName, "labelControlWorkloadName");
            this.labelControlWorkloadName.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControlWorkloadName.Appearance.ForeColor")));
            this.labelControlWorkloadName.Name = "labelControlWorkloadName";
            this.hlpCriteriaInput.SetShowHelp(this.labelControlWorkloadName, ((bool)(resources.GetObject("labelControlWorkloadName.ShowHelp"))));
            // 
            // textEditWorkloadName
            // 
            resources.ApplyResources(this.textEditWorkloadName, "textEditWorkloadName");
            this.textEditWorkloadName.Name = "textEditWorkloadName";
            this.hlpCriteriaInput.SetShowHelp(this.textEditWorkloadName, ((bool)(resources.GetObject("textEditWorkloadName.ShowHelp"))));
            this.textEditWorkloadName.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.textEditWorkloadName_InvalidValue);
            this.textEditWorkloadName.Validating += new System.ComponentModel.CancelEventHandler(this.textEditWorkloadName_Validating);
            this.textEditWorkloadName.Validated += new System.EventHandler(this.textEditWorkloadName_Validated);
            // 
            // pnlFooter
            // 
            resources.ApplyResources(this.pnlFooter, "pnlFooter");
            this.pnlFooter.BackColor = System.Drawing.Color.Transparent;
            this.pnlFooter.Controls.Add(this.flpFooter, 0, 0);
            this.pnlFooter.Name = "pnlFooter";
            this.hlpCriteriaInput.SetShowHelp(this.pnlFooter, ((bool)(resources.GetObject("pnlFooter.ShowHelp"))));
            // 
            // flpFooter
            // 
            resources.ApplyResources(this.flpFooter, "flpFooter");
            this.flpFooter.Controls.Add(this.btnCancel);
            this.flpFooter.Controls.Add(this.btnCollect);
            this.flpFooter.Controls.Add(this.btnViewSQL);
            this.flpFooter.Name = "flpFooter";
            this.hlpCriteriaInput.SetShowHelp(this.flpFooter, ((bool)(resources.GetObject("flpFooter.ShowHelp"))));
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.hlpCriteriaInput.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCollect
            // 
            resources.ApplyResources(this.btnCollect, "btnCollect");
            this.btnCollect.Name = "btnCollect";
            this.hlpCriteriaInput.SetShowHelp(this.btnCollect, ((bool)(resources.GetObject("btnCollect.ShowHelp"))));
            this.btnCollect.Click += new System.EventHandler(this.btnCollect_Click);
            // 
            // btnViewSQL
            // 
            resources.ApplyResources(this.btnViewSQL, "btnViewSQL");
            this.btnViewSQL.Name = "btnViewSQL";
            this.hlpCriteriaInput.SetShowHelp(this.btnViewSQL, ((bool)(resources.GetObject("btnViewSQL.ShowHelp"))));
            this.btnViewSQL.Click += new System.EventHandler(this.btnViewSQL_Click);
            // 
            // pnlCriteria
            // 
            this.pnlCriteria.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlCriteria.Appearance.BackColor")));
            this.pnlCriteria.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.pnlCriteria, "pnlCriteria");
            this.pnlCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlCriteria.Controls.Add(this.groupControlInput);
            this.pnlCriteria.Name = "pnlCriteria";
            this.hlpCriteriaInput.SetShowHelp(this.pnlCriteria, ((bool)(resources.GetObject("pnlCriteria.ShowHelp"))));
            // 
            // pnlAWRSettingDisplay
            // 
            this.pnlAWRSettingDisplay.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlAWRSettingDisplay.Appearance.BackColor")));
            this.pnlAWRSettingDisplay.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.pnlAWRSettingDisplay, "pnlAWRSettingDisplay");
            this.pnlAWRSettingDisplay.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlAWRSettingDisplay.Controls.Add(this.ucAWRSettingDisplay1);
            this.pnlAWRSettingDisplay.Name = "pnlAWRSettingDisplay";
            this.hlpCriteriaInput.SetShowHelp(this.pnlAWRSettingDisplay, ((bool)(resources.GetObject("pnlAWRSettingDisplay.ShowHelp"))));
            // 
            // ucAWRSettingDisplay1
            // 
            this.ucAWRSettingDisplay1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAWRSettingDisplay1.Appearance.BackColor")));
            this.ucAWRSettingDisplay1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAWRSettingDisplay1, "ucAWRSettingDisplay1");
            this.ucAWRSettingDisplay1.Name = "ucAWRSettingDisplay1";
            this.hlpCriteriaInput.SetShowHelp(this.ucAWRSettingDisplay1, ((bool)(resources.GetObject("ucAWRSettingDisplay1.ShowHelp"))));
            this.ucAWRSettingDisplay1.TabStop = false;
            // 
            // tlpCriteriaInput
            // 
            resources.ApplyResources(this.tlpCriteriaInput, "tlpCriteriaInput");
            this.tlpCriteriaInput.Controls.Add(this.pnlFooter, 0, 4);
            this.tlpCriteriaInput.Controls.Add(this.pnlCriteria, 0, 3);
            this.tlpCriteriaInput.Controls.Add(this.pnlAWRSettingDisplay, 0, 2);
            this.tlpCriteriaInput.Controls.Add(this.pnlInput, 0, 1);
            this.tlpCriteriaInput.Controls.Add(this.pnlTop, 0, 0);
            this.tlpCriteriaInput.Name = "tlpCriteriaInput";
            this.hlpCriteriaInput.SetShowHelp(this.tlpCriteriaInput, ((bool)(resources.GetObject("tlpCriteriaInput.ShowHelp"))));
            // 
            // toolTipController1
            // 
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // ucCriteriaInputMidUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpCriteriaInput);
            this.Name = "ucCriteriaInputMidUI";
            this.hlpCriteriaInput.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.groupControlInput)).EndInit();
            this.groupControlInput.ResumeLayout(false);
            this.groupControlInput.PerformLayout();
            this.flpConnectForSource.ResumeLayout(false);
            this.flpConnectForSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hypChangeConnection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypConnect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSourceConn)).EndInit();
            this.tableLayoutPanelSchema.ResumeLayout(false);
            this.tableLayoutPanelSchema.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbbEdtSourceSchema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.flowLayoutPanelTitle.ResumeLayout(false);
            this.flowLayoutPanelTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hypEdtSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlInput.ResumeLayout(false);
            this.pnlInput.PerformLayout();
            this.flowLayoutPanelWorkloadName.ResumeLayout(false);
            this.flowLayoutPanelWorkloadName.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditWorkloadName.Properties)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.flpFooter.ResumeLayout(false);
            this.flpFooter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCriteria)).EndInit();
            this.pnlCriteria.ResumeLayout(false);
            this.pnlCriteria.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlAWRSettingDisplay)).EndInit();
            this.pnlAWRSettingDisplay.ResumeLayout(false);
            this.pnlAWRSettingDisplay.PerformLayout();
            this.tlpCriteriaInput.ResumeLayout(false);
            this.tlpCriteriaInput.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Container disposed in Dispose; it holds the tooltip controllers, the hyperlink edits and
        /// the footer flow panel created with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl groupControlInput;
        private DevExpress.Utils.ToolTipController toolTipController1;
        /// <summary>
        /// Caption and action follow DecideCollectButtonMode; EndisableCore sets whether it is
        /// enabled.
        /// </summary>
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnCollect;
        private DevExpress.XtraEditors.LabelControl lblSourceName;
        private DevExpress.XtraEditors.LabelControl lblSourceDesc;
        private DevExpress.XtraEditors.PanelControl pnlTop;
        /// <summary>
        /// Read-only rich text in the yellow panel, written by YellowPanelReason and carrying the
        /// reset link.
        /// </summary>
        private ZenmeMex.Common.DevExpressRichTextEdit rchEdt;
        /// <summary>
        /// Source parsing schema; GrabInputValues reads it and a passed privilege check sets it to
        /// the session schema.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbbEdtSourceSchema;
        private DevExpress.XtraEditors.LabelControl lblSourceSchema;
        private DevExpress.XtraEditors.LabelControl lblSourceConnection;
        /// <summary>
        /// Holds the chosen profile string in lkpConnection. It is shown only for PA; for other
        /// sources EndisableCore sets it from the set's validation connection.
        /// </summary>
        private ZenmeMex.Oracle.Common.ucChooseConnection ucChooseConnectionSource;
        private ZenmeMex.Common.DevExpressHyperLinkEdit hypEdtSource;
        private DevExpress.XtraEditors.LabelControl lblSourceRightPar;
        private DevExpress.XtraEditors.LabelControl lblSourceLeftPar;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnViewSQL;
        private System.Windows.Forms.FlowLayoutPanel flpConnectForSource;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSchema;
        private System.Windows.Forms.TableLayoutPanel pnlInput;
        private System.Windows.Forms.TableLayoutPanel pnlFooter;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelTitle;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelWorkloadName;
        private DevExpress.XtraEditors.LabelControl labelControlWorkloadName;
        private DevExpress.XtraEditors.TextEdit textEditWorkloadName;
        private DevExpress.XtraEditors.PanelControl pnlCriteria;
        private DevExpress.XtraEditors.LabelControl lblSourceConnWarning;
        private System.Windows.Forms.HelpProvider hlpCriteriaInput;
        /// <summary>
        /// Connect link; EndisableCore shows it for a profile that failed or was never checked.
        /// </summary>
        private ZenmeMex.Common.DevExpressHyperLinkEdit hypConnect;
        private System.Windows.Forms.PictureBox pictureBoxSourceConn;
        /// <summary>
        /// Timeslot chart used by AWR and PA, with the SQL count chart for AWR.
        /// </summary>
        private ZenmeMex.SQLWorkload.ucWorkloadChartTimeslot ucCriteriaTimeChart1;
        private ZenmeMex.Oracle.SQLWorkload.ucCriteriaSGA ucCriteriaSGA1;
        private ZenmeMex.Oracle.SQLWorkload.ucCriteriaAWR ucCriteriaAWR1;
        private ZenmeMex.SQLSvr.SQLWorkload.ucCriteriaPA ucCriteriaPA1;
        private DevExpress.XtraEditors.PanelControl pnlAWRSettingDisplay;
        private ZenmeMex.SQLSvr.SQLWorkload.ucAWRSettingDisplay ucAWRSettingDisplay1;
        /// <summary>
        /// Item chart used by SGA, drawn at the level held in FSGAValue.
        /// </summary>
        private ZenmeMex.SQLWorkload.ucWorkloadChartItem ucCriteriaItemChart1;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnCancel;
        /// <summary>
        /// Read-only connection text shown in place of the chooser for sources other than PA.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl lblSourceConnectionValue;
        private ZenmeMex.Common.DevExpressHyperLinkEdit hypChangeConnection;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        /// <summary>
        /// Shows the connection text as a hint when the mouse moves over lblSourceConnectionValue.
        /// </summary>
        private DevExpress.Utils.ToolTipController toolTipController2;
        /// <summary>
        /// Outer table whose row 3 is shared: SwitchSource puts pnlCriteria or ucManualInput1 there
        /// and moves the other to row 5.
        /// </summary>
        private ZenmeMex.Common.BaseTableLayoutPanel tlpCriteriaInput;
        private ZenmeMex.Common.VSFlowLayoutPanel flpFooter;

    }
}
