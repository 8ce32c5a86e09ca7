/*
 * Drives the source-input part of a workload criteria page: it switches the page between
 * collection sources, reads the chosen source's inputs into a copy of the current set, and reacts
 * to asynchronous results for the statistics chart. SwitchSource stores the source in FSource and
 * shows only the criteria control, chart and links that belong to it. GrabInputValues later reads
 * from whichever controls FSource selects, so it depends on SwitchSource having run first.
 * HasSourceConnection and HasSourceDate check whether the current source has enough input.
 * YellowPanelReason writes a state message into the rich edit box and keeps the last text in
 * prevYellowContent so unchanged text is not written again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.UIA
{
    public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        /// <summary>
        /// Handles each progress or content result of a chart query for a set. Results whose set is
        /// not the current one, by IsCurrentSetID, are dropped, so replies for a set that is no
        /// longer shown leave the page untouched. Most branches end with Endisable so control
        /// states follow the query's progress.
        /// </summary>
        private void ReturnGetSGAGraph(CommandReturn aResult, object aObject)
        {
            Set lSet = aResult.Argument as Set;
            if (IsCurrentSetID(lSet.ID))
            {
                switch (aResult.Type)
                {
                    case ReturnType.Processing:
                        // The flag is raised while loading and cleared on failure; the chart title
                        // shows a loading message until content or failure arrives.
                        HandleChartTitileMessage = true;
                        ucCriteriaItemChart1.SetChartMainTitle("Loading statistics...", null);
                        Endisable();
                        break;
                    case ReturnType.Failed:
                        HandleChartTitileMessage = false;
                        ucCriteriaItemChart1.SetChartTitleLoaded(ChartDataMatchType.CriteriaNotMatch);
                        Endisable();
                        break;
                    // Stopped and Aborting only refresh control states and leave the chart title
                    // and data as they are.
                    case ReturnType.Stopped:
                    case ReturnType.Aborting:
                        Endisable();
                        break;
                    case ReturnType.Content:
                        List<SnapshotStat> lSQLs = aObject as List<SnapshotStat>;

                        // A Content result whose payload is not a list of SnapshotStat leaves the
                        // chart as it was and skips Endisable.
                        if (lSQLs != null)
                        {
                            // Order matters here: the snapshots are sorted and given to
                            // TrimEmptySnap before drawing, and the same ldata list is then passed
                            // both to PopulateWorkloadChart and to SetDataFromQuery.
                            List<SnapshotStat> ldata = SortSnapsForChartItem(lSQLs); 
                            ucWorkloadChartBase.TrimEmptySnap(ldata);
                            ucCriteriaItemChart1.PopulateWorkloadChart(ChartDataType.Scope, ldata, SGAChartTitle());
                            ucCriteriaItemChart1.SetDataFromQuery(ldata);
                            // The selection is restored after the data is loaded; its value is
                            // FSGAValue passed through ucCriteriaPlanCache.GetValue, the same
                            // field GrabInputValues stores for the plan-cache source.
                            ucCriteriaItemChart1.SetSelectedData(ucCriteriaPlanCache.GetValue(FSGAValue));
                            Endisable();
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// Builds a new Set from an ID copy of CurrentSet, fills the source connection and
        /// database, then builds a CollectCriteria from the controls that belong to FSource and
        /// attaches it. CurrentSet itself is not written; only the returned Set carries the values.
        /// </summary>
        private Set GrabInputValues()
        {

            CollectCriteria lCollectCriteria = new CollectCriteria();
            Set lSet = CurrentSet.IDCopy();

            lCollectCriteria.Source = FSource;
            //Source database pair
            lSet.SourceConnectionProfile = GetSourceConnectionProfile();
            lSet.SourceDatabase = GetSourceDatabaseName();

            //If profile is empty then auto populated as same.
            if (string.IsNullOrEmpty(lSet.ConnectionProfile))
            {
                // Only an empty target profile is filled: for example, an empty ConnectionProfile
                // with source profile "A" makes both "A", and the database and parsing user are
                // copied the same way. A target that is already set stays untouched.
                lSet.ConnectionProfile = lSet.SourceConnectionProfile;
                lSet.Database = lSet.SourceDatabase;
                lSet.ParsingUser = lSet.SourceParsingUser;
            }

            // A source with no case here returns criteria carrying only Source.
            switch (FSource)
            {
                case CollectSource.SSSQLProfiler:
                    // Each source's criteria control first fills the shared fields through the
                    // base type; the page-level charts then add snapshot, date or statistics data
                    // on top.
                    ucCriteriaSQLProfiler.GrabInputValues((BaseCollectCriteria)lCollectCriteria);

                    //Snapshot IDs
                    if (ucCriteriaTimeChart1.ComboBoxDateEdit.EditValue == null)
                        lCollectCriteria.Date = DateTime.MinValue.Date;
                    else
                        lCollectCriteria.Date = ucCriteriaTimeChart1.ComboDateTime.Date;
                    // The date set above falls back to DateTime.MinValue.Date when the date box
                    // has no value, otherwise it is the date part of the combo's value; snapshot
                    // IDs always come from the time chart for this source.
                    lCollectCriteria.SnapIDs = ucCriteriaTimeChart1.GetData();

                    //Profile trace name
                    lCollectCriteria.ProfilerSummary.TraceObjName = GetProfileLocation();
                    // The trace location comes from GetProfileLocation and the summary rows of the
                    // time chart are appended to ProfilerSummary.
                    lCollectCriteria.ProfilerSummary.AddRange(ucCriteriaTimeChart1.GetSQLSummaryData());

                    break;
                case CollectSource.SSPA:
                    // Same date and snapshot steps as the profiler source, but no trace data is
                    // added.
                    ucCriteriaPA1.GrabInputValues((BaseCollectCriteria)lCollectCriteria);

                    //Snapshot IDs
                    if (ucCriteriaTimeChart1.ComboBoxDateEdit.EditValue == null)
                        lCollectCriteria.Date = DateTime.MinValue.Date;
                    else
                        lCollectCriteria.Date = ucCriteriaTimeChart1.ComboDateTime.Date;
                    lCollectCriteria.SnapIDs = ucCriteriaTimeChart1.GetData();

                    break;
                case CollectSource.SSPlanCache:
                    ucCriteriaPlanCache.GrabInputValues((BaseCollectCriteria)lCollectCriteria);
                    // A fresh SQLAreaStats is built from the item chart's data plus the plan-cache
                    // control's database and user, and FSGAValue.
                    lCollectCriteria.SQLAreaStats = new SQLAreaStats();
                    lCollectCriteria.SQLAreaStats.AddRange(ucCriteriaItemChart1.GetData());
                    lCollectCriteria.SQLAreaStats.Database = ucCriteriaPlanCache.Database;
                    lCollectCriteria.SQLAreaStats.User = ucCriteriaPlanCache.User;
                    lCollectCriteria.SQLAreaStats.SGAValue = this.FSGAValue;
                    break;
                case CollectSource.SSSoSSE:
                    ucCriteriaSoSSE.GrabInputValues((BaseCollectCriteria)lCollectCriteria);
                    // This source takes snapshot IDs from the item chart, not from the time chart.
                    lCollectCriteria.SnapIDs = ucCriteriaItemChart1.GetData();
                    break;
                case CollectSource.Manual:
                    lCollectCriteria.ScanOptions = ucManualInput1.ScanOption;
                    lCollectCriteria.ScannedSQLs = new ScannedSQLs();
                    // The parsing user is the source parsing user; if that is empty and the source
                    // profile is connected, the current user of a helper opened on that profile is
                    // used, and the using block disposes the helper. When not connected it stays
                    // as it was.
                    string lParsingUser = lSet.SourceParsingUser;
                    if (IsConnected(lSet.SourceConnectionProfile) && String.IsNullOrEmpty(lSet.SourceParsingUser))
                        using (TDBAccessHelper lDBA = new TDBAccessHelper(lSet.SourceConnectionProfile))
                            lParsingUser = lDBA.CurrentUser;

                    foreach (ScannedSQL lFile in ucManualInput1.ScannedSQLs)
                    {
                        // The loop writes onto the items of ucManualInput1.ScannedSQLs: a null
                        // PathOrOwner gets lParsingUser, and ID is the count before adding, so IDs
                        // run "0", "1", "2" in list order.
                        lFile.PathOrOwner = lFile.PathOrOwner ?? lParsingUser;
                        lFile.ID = lCollectCriteria.ScannedSQLs.Count.ToString();
                        lCollectCriteria.ScannedSQLs.Add(lFile);
                    }

                    break;
            }

            lSet.CollectCriteria = lCollectCriteria;

            return lSet;
        }

        /// <summary>
        /// Only SSPA and SSSoSSE show the database panel and the user list, at width 253 in user
        /// display mode; every other source, default included, hides both.
        /// </summary>
        private void SetDatabaseVisible(CollectSource source)
        {
            switch (source)
            {
                case CollectSource.Manual:
                    pnlDatabase.Visible = false;
                    ucDbaseUserList.Visible = false;
                    break;
                case CollectSource.SSPA:
                    ucDbaseUserList.Width = 253;
                    pnlDatabase.Visible = true;
                    ucDbaseUserList.Visible = true;          
                    ucDbaseUserList.EditorDisplay = ucDBSchemaList.EditorDisplayMode.User;
                    break;
                case CollectSource.SSSQLProfiler:
                    pnlDatabase.Visible = false;
                    ucDbaseUserList.Visible = false;
                    break;
                case CollectSource.SSPlanCache:
                    pnlDatabase.Visible = false;
                    ucDbaseUserList.Visible = false;
                    break;
                case CollectSource.SSSoSSE:
                    ucDbaseUserList.Width = 253;
                    pnlDatabase.Visible = true;
                    ucDbaseUserList.Visible = true;
                    ucDbaseUserList.EditorDisplay = ucDBSchemaList.EditorDisplayMode.User;
                    break;
                default:
                    pnlDatabase.Visible = false;
                    ucDbaseUserList.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Layout is suspended across the many visibility changes and resumed before AssignHelp.
        /// FSource is set first because every check below reads it. Each criteria control is
        /// enabled and visible only for its own source, and Manual shows ucManualInput1 while
        /// hiding the input group and the criteria panel.
        /// </summary>
        private void SwitchSource(CollectSource source)
        {
            SuspendLayout();

            FSource = source;

            pnlAWRSettingDisplay.Visible = FSource == CollectSource.SSSQLProfiler;

            ucCriteriaSQLProfiler.Enabled = ucCriteriaSQLProfiler.Visible = FSource == CollectSource.SSSQLProfiler;
            ucCriteriaPA1.Enabled = ucCriteriaPA1.Visible = FSource == CollectSource.SSPA;
            ucCriteriaPlanCache.Enabled = ucCriteriaPlanCache.Visible = FSource == CollectSource.SSPlanCache;
            ucCriteriaSoSSE.Enabled = ucCriteriaSoSSE.Visible = FSource == CollectSource.SSSoSSE;

            groupControlInput.Enabled = groupControlInput.Visible = FSource != CollectSource.Manual;
            ucManualInput1.Enabled = ucManualInput1.Visible = FSource == CollectSource.Manual;
            pnlCriteria.Visible = FSource != CollectSource.Manual;

            // The time chart's database type is set for every source before the per-source steps.
            ucCriteriaTimeChart1.DatabaseType = TDatabaseType.OracleWorkload;
            switch (source)
            {
                // For the profiler the connection picker is hidden and the table and file links
                // are shown. The file link is enabled only when IsInstallSQLServerTools is true,
                // and the warning picture shows when the tools are absent or do not match:
                // installed but not matching gives an enabled link plus the warning.
                case CollectSource.SSSQLProfiler:
                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                    ucCriteriaTimeChart1.CharOptionDock = DockStyle.Top;
                    // ClearChart and ShowChart get true for the profiler and false for SSPA.
                    ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.ClearAll, true);
                    ucCriteriaTimeChart1.Visible = true;
                    ucCriteriaTimeChart1.BringToFront();
                    ucCriteriaTimeChart1.ShowChart(true);
                    ucCriteriaItemChart1.Visible = false;

                    lblSourceConnection.Visible = false;
                    ucChooseConnectionSource.Visible = false;
                    hyperLinkOpenTable.Visible = true;
                    hyperLinkOpenfile.Visible = true;
                    this.hyperLinkOpenfile.Enabled = this.IsInstallSQLServerTools;
                    this.picTraceFileWarn.Visible = !this.IsInstallSQLServerTools || !this.IsInstallSQLServerToolsMatch;
                    ucCriteriaTimeChart1.PopulateDateCombox(true);
                    // Sources that use the time chart get a scroll margin width of 450, the others
                    // 250, each scaled by DPI.Scale with QAutoScaleFactor.
                    AutoScrollMargin = DPI.Scale(new Size(450, 0), QAutoScaleFactor);
                    break;
                case CollectSource.SSPA:
                    this.picTraceFileWarn.Visible = false;
                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                    ucCriteriaTimeChart1.CharOptionDock = DockStyle.Top;
                    ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.ClearAll, false);
                    ucCriteriaTimeChart1.Visible = true;
                    ucCriteriaTimeChart1.BringToFront();
                    ucCriteriaTimeChart1.ShowChart(false);
                    ucCriteriaItemChart1.Visible = false;
                    lblSourceConnection.Visible = true;
                    ucChooseConnectionSource.Visible = true;
                    hyperLinkOpenTable.Visible = false;
                    hyperLinkOpenfile.Visible = false;
                    ucCriteriaTimeChart1.PopulateDateCombox(true);
                    AutoScrollMargin = DPI.Scale(new Size(450, 0), QAutoScaleFactor);
                    break;
                // Plan cache and SoSSE use the item chart and hide the time chart.
                case CollectSource.SSPlanCache:
                    this.picTraceFileWarn.Visible = false;
                    ucCriteriaItemChart1.CharOptionDock = DockStyle.Top;
                    ucCriteriaItemChart1.ClearChart(ChartDataMatchType.ClearAll);
                    ucCriteriaItemChart1.Visible = true;
                    ucCriteriaItemChart1.BringToFront();
                    ucCriteriaItemChart1.ShowChart(true);
                    ucCriteriaTimeChart1.Visible = false;
                    lblSourceConnection.Visible = true;
                    ucChooseConnectionSource.Visible = true;
                    hyperLinkOpenTable.Visible = false;
                    hyperLinkOpenfile.Visible = false;
                    AutoScrollMargin = DPI.Scale(new Size(250, 0), QAutoScaleFactor);
                    break;
                case CollectSource.SSSoSSE:
                    this.picTraceFileWarn.Visible = false;
                    ucCriteriaItemChart1.CharOptionDock = DockStyle.Top;
                    ucCriteriaItemChart1.ClearChart(ChartDataMatchType.ClearAll);
                    ucCriteriaItemChart1.Visible = true;
                    ucCriteriaItemChart1.BringToFront();
                    ucCriteriaItemChart1.ShowChart(true);
                    ucCriteriaTimeChart1.Visible = false;
                    lblSourceConnection.Visible = true;
                    ucChooseConnectionSource.Visible = true;
                    hyperLinkOpenTable.Visible = false;
                    hyperLinkOpenfile.Visible = false;
                    AutoScrollMargin = DPI.Scale(new Size(250, 0), QAutoScaleFactor);
                    break;
                // Manual brings its input control to the front; the criteria panel and input group
                // were already hidden above.
                case CollectSource.Manual:
                    this.picTraceFileWarn.Visible = false;
                    lblSourceConnection.Visible = true;
                    ucChooseConnectionSource.Visible = true;
                    hyperLinkOpenTable.Visible = false;
                    hyperLinkOpenfile.Visible = false;
                    ucManualInput1.BringToFront();
                    AutoScrollMargin = DPI.Scale(new Size(250, 0), QAutoScaleFactor);
                    break;
                // An unlisted source hides both charts and resets lblLoaction to C_ProfileSource.
                default:
                    this.picTraceFileWarn.Visible = false;
                    ucCriteriaTimeChart1.Visible = false;
                    ucCriteriaItemChart1.Visible = false;
                    lblSourceConnection.Visible = true;
                    ucChooseConnectionSource.Visible = true;
                    hyperLinkOpenTable.Visible = false;
                    hyperLinkOpenfile.Visible = false;
                    lblLoaction.Text = C_ProfileSource;
                    AutoScrollMargin = DPI.Scale(new Size(250, 0), QAutoScaleFactor);
                    break;
            }
            SetDatabaseVisible(source);
            // SoSSE gets the full display text, every other source the short one.
            if (FSource == CollectSource.SSSoSSE)
                lblSourceName.Text = FSource.ToDisplayText();
            else
                lblSourceName.Text = FSource.ToDisplayTextShort();

            // SSPA, plan cache and SoSSE end the description with a period, the profiler without
            // one, Manual uses the scan text, and an unlisted source leaves the label unchanged.
            switch (source)
            {
                case CollectSource.SSPA:
                case CollectSource.SSPlanCache:
                case CollectSource.SSSoSSE:
                    lblSourceDesc.Text = Z_SourceDesc + FSource.ToDisplayTextShort() + ".";
                    break;
                case CollectSource.SSSQLProfiler:
                    lblSourceDesc.Text = Z_SourceDesc + FSource.ToDisplayTextShort();
                    break;
                case CollectSource.Manual:
                    lblSourceDesc.Text = Z_ScanDesc;
                    break;
            }

            if (source == CollectSource.SSPA)
            {
                lblSourceConnection.Text = "Select the performance repository connection:";
                lblSourceConnection.ToolTip = "Choose/define a database connection with access to the Foglight Performance Analysis repository containing the SQL workload you wish to define.";
            }
            else
            {
                lblSourceConnection.Text = "Select the database of the source:";
                lblSourceConnection.ToolTip = "";

            }
            //Do alignment (SQL Profiler hides the connection box: the name box keeps its place)
            int lDis = FSource == CollectSource.SSSQLProfiler ? 0 : ucChooseConnectionSource.Location.X - textEditWorkloadName.Location.X;
            // lDis is the horizontal gap between the connection chooser and the name box and is
            // added to the name box's left margin: a chooser at X 150 and a name box at X 100 add
            // 50, while top, right and bottom become 3.
            textEditWorkloadName.Margin = new Padding(textEditWorkloadName.Margin.Left + lDis, 3, 3, 3);

            ResumeLayout();

            // Help is assigned after layout resumes, for the new source.
            AssignHelp(FSource);
        }

        
        /// <summary>
        /// Derives a StateCase from the current set's state, run mode, schedule setting and error
        /// flag, and asks UIAString.StateMessage for four candidate texts. One is picked by case,
        /// then wrapped in RTF by set state, with a reset link for most states. The box is written
        /// only when the wrapped text differs from prevYellowContent, so repeated calls with an
        /// unchanged state do not reset it.
        /// </summary>
        private void YellowPanelReason()
        {
            String lCannot, lWaiting, lScheduleSleeping, lRunning;
            StateCase lStateCase = DecideState(CurrentSet.State, CurrentSet.RunMode, CurrentSet.HasScheduleSetting(), CurrentSet.HasError());
            UIAString.StateMessage(CurrentSet, lStateCase, "", out lCannot, out lWaiting, out lScheduleSleeping, out lRunning);
            String lTxt = "";
            // Cases not listed leave lTxt empty.
            switch (lStateCase)
            {
                case StateCase.StartRunning:
                case StateCase.ScheduleRunning:
                case StateCase.Ending:
                    lTxt = lCannot;
                    break;
                case StateCase.AbortedMustReset:
                case StateCase.StoppedCanStart:
                case StateCase.StoppedCanSchedule:
                case StateCase.ScheduleSleeping:
                case StateCase.EndBySchedule:
                    lTxt = lScheduleSleeping;
                    break;
                case StateCase.Error:
                case StateCase.ErrorStillScheduling:
                    lTxt = lRunning;
                    break;
            }

            // Only non-blank text gets a trailing period; blank text stays as it is.
            if (!String.IsNullOrEmpty(lTxt.Trim()))
                lTxt = UIAString.EnsureEndsWith(lTxt, ".");

            // Only the aborted and pausing states keep the state-case text; the other states
            // replace it with fixed reset messages.
            switch (CurrentSet.State)
            {
                case SetState.SCAbortedSQL:
                    // The aborted state appends Z_Abort and offers the reset-collect link.
                    lTxt = UIAString.Z_RTF_Plain_Pre + lTxt + Z_Abort + UIAString.Z_RTF_Plain_Post;
                    if (prevYellowContent != lTxt)
                    {
                        rchEdt.RtfFormatWithLink(lTxt, new RichEditLink(Z_LinkText_ResetWorkload, Z_LinkID_ResetCollect));
                        prevYellowContent = lTxt;
                    }
                    break;
                case SetState.SCAbortingSQL:
                case SetState.SCPausingPlan:
                case SetState.TLPausingTable:
                case SetState.ICPausingIndexCandidates:
                case SetState.GAPausingIndexes:
                    // Pausing states get plain RTF assigned straight to Rtf, with no link.
                    lTxt = UIAString.Z_RTF_Plain_Pre + lTxt + UIAString.Z_RTF_Plain_Post;
                    if (prevYellowContent != lTxt)
                    {
                        rchEdt.Rtf = lTxt;
                        prevYellowContent = lTxt;
                    }
                    break;
                case SetState.SCErrorFillingSQL:
                case SetState.SCFillingSQL:
                case SetState.SCRestarted:
                case SetState.SCAllFilled:
                case SetState.SCFillingPlan:
                case SetState.SCPausedPlan:
                case SetState.SCErrorFillingPlan:
                case SetState.SCScheduled:
                case SetState.SCErrorFillingPlanStillScheduling:
                    // Filling, restarted, filled and scheduled states show the process-started
                    // text with the reset-workload link.
                    lTxt = Z_Reset_ProcessStarted;

                    lTxt = UIAString.Z_RTF_Plain_Pre + lTxt + UIAString.Z_RTF_Plain_Post;

                    if (prevYellowContent != lTxt)
                    {
                        rchEdt.RtfFormatWithLink(lTxt, new RichEditLink(Z_LinkText_ResetWorkload, Z_LinkID_ResetCollect));
                        prevYellowContent = lTxt;
                    }
                    break;
                case SetState.SCErrorResetCollect:
                    // Both reset-error states use the reset-again link text; they differ in the
                    // link ID, collect versus result.
                    lTxt = Z_Reset_ResetCollectError;
                    lTxt = UIAString.Z_RTF_Plain_Pre + lTxt + UIAString.Z_RTF_Plain_Post;
                    if (prevYellowContent != lTxt)
                    {
                        rchEdt.RtfFormatWithLink(lTxt, new RichEditLink(Z_LinkText_ResetAgain, Z_LinkID_ResetCollect));
                        prevYellowContent = lTxt;
                    }
                    break;
                case SetState.SCErrorResetResult:
                    lTxt = Z_Reset_ResetResultError;
                    lTxt = UIAString.Z_RTF_Plain_Pre + lTxt + UIAString.Z_RTF_Plain_Post;
                    if (prevYellowContent != lTxt)
                    {
                        rchEdt.RtfFormatWithLink(lTxt, new RichEditLink(Z_LinkText_ResetAgain, Z_LinkID_ResetResult));
                        prevYellowContent = lTxt;
                    }
                    break;
                default:
                    // Any other state shows the normal error text for the error cases and the
                    // process-started text otherwise, both with the reset-collect link.
                    if (lStateCase == StateCase.Error
                        || lStateCase == StateCase.ErrorStillScheduling)
                    {
                        lTxt = Z_Reset_NormalError;
                    }
                    else
                    {
                        lTxt = Z_Reset_ProcessStarted;
                    }
                    lTxt = UIAString.Z_RTF_Plain_Pre + lTxt + UIAString.Z_RTF_Plain_Post;
                    if (prevYellowContent != lTxt)
                    {
                        rchEdt.RtfFormatWithLink(lTxt, new RichEditLink(Z_LinkText_ResetWorkload, Z_LinkID_ResetCollect));
                        prevYellowContent = lTxt;
                    }
                    break;

            }
        }

        /// <summary>
        /// For the profiler the source counts as set when the profile location is non-empty and
        /// differs from C_ProfileSource, the text the default source case puts in lblLoaction. For
        /// other sources the profile is looked up in OKConnection for FSource; an empty or absent
        /// profile gives false.
        /// </summary>
        private bool HasSourceConnection()
        {
            if (FSource == CollectSource.SSSQLProfiler)
                return string.IsNullOrEmpty(GetProfileLocation()) == false && GetProfileLocation() != C_ProfileSource; 

            String lProf = GetSourceConnectionProfile();
            Boolean lConnected = false;
            if (!String.IsNullOrEmpty(lProf))
                OKConnection[FSource].TryGetValue(lProf, out lConnected);

            return lConnected;
        }


        /// <summary>
        /// Only SSPA and the profiler use a date: the combo text must differ from "&lt;Please
        /// select&gt;" and its value must be non-null. Every other source returns false.
        /// </summary>
        private bool HasSourceDate()
        {
            switch (FSource)
            {
                case CollectSource.SSPA:
                case CollectSource.SSSQLProfiler:
                    return ucCriteriaTimeChart1.ComboBoxDateEdit.Text != @"<Please select>" &&  ucCriteriaTimeChart1.ComboBoxDateEdit.EditValue != null;
                 default:
                    return false;
            }

        }

        /// <summary>
        /// An empty source profile gives false without calling the profile overload.
        /// </summary>
        private bool IsConnected()
        {
            return !String.IsNullOrEmpty(GetSourceConnectionProfile()) && IsConnected(GetSourceConnectionProfile());
        }

        /// <summary>
        /// Gives the user list this page's parameterless IsConnected as its connection check, turns
        /// off its password prompt, and hands it a new scan helper built from the source profile at
        /// the time of the call, so a later profile change needs another call.
        /// </summary>
        private void ResetUcDbaseUserList()
        {
            ucDbaseUserList.NeedToPopCheckPasswordWindow = false;
            ucDbaseUserList.CheckConnectionWindow = this.IsConnected;

            TScanDBAccessHelper DbaseHelper = new TScanDBAccessHelper(GetSourceConnectionProfile());
            ucDbaseUserList.DBAccessHelper = DbaseHelper;
        }
    }   
}
