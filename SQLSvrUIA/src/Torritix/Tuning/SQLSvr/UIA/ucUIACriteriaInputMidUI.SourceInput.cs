/*
 * Part of a user control that builds a workload-collection form whose visible inputs depend on the
 * chosen collection source. SwitchSource stores the source in FSource and shows, hides and lays
 * out the matching criteria panels and charts. GrabInputValues later reads FSource and copies only
 * that source's inputs into a CollectCriteria attached to a Set taken from CurrentSet.
 * ReturnGetSGAGraph is a command callback that fills the item chart when statistics arrive,
 * ignoring replies for a set that is no longer current. YellowPanelReason turns CurrentSet's state
 * into a rich-text status message with a reset link, and the connection helpers check the chosen
 * source connection against OKConnection.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.MessageBox;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.SQLWorkload;
using Torritix.Tuning.SQLWorkload;
using Torritix.Tuning.SQLWorkload.Preferences;
using DevExpress.XtraEditors;

#endregion

namespace Torritix.Tuning.SQLSvr.UIA
{
    public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        #region UI Operations

        /// <summary>
        /// Populate graph data
        /// </summary>
        /// <param name="aResult"></param>
        /// <param name="aObject"></param>
        void ReturnGetSGAGraph(CommandReturn aResult, Object aObject)
        {
            // check the ID changed
            var s = aResult.Argument as Set;
            // A reply whose Set ID is not the current one is dropped, so a late answer to an
            // earlier request cannot overwrite the chart of the set now shown.
            if (!IsCurrentSetID(s.ID))
                return;

            // check error messages
            switch (aResult.Type)
            {
                // Working arrives before the data: the title flag is raised and a loading title is
                // shown while the request runs.
                case ReturnType.Working:
                    // first time, populate income message, clear the chart
                    HandleChartTitileMessage = true;
                    ucCriteriaItemChart1.SetChartMainTitle("Loading statistics...");
                    Endisable();
                    break;

                // On Error the title flag is cleared and the chart title shows the empty state;
                // Endisable refreshes the enabled state of the controls.
                case ReturnType.Error:
                    HandleChartTitileMessage = false;
                    ucCriteriaItemChart1.SetChartTitleLoaded(ChartDataMatchType.Empty);
                    Endisable();
                    break;

                // Input and system errors only refresh the enabled state; the chart title is left
                // as it was.
                case ReturnType.InputError:
                case ReturnType.SystemError:
                    Endisable();
                    break;

                case ReturnType.Successful:
                    // If the payload is not a List of SnapshotStat, the Successful case does
                    // nothing, not even the Endisable call.
                    var lSnaps = aObject as List<SnapshotStat>;
                    if (lSnaps != null)
                    {
                        // Sort
                        var lSortedSnapStats = SortSnapsForChartItem(lSnaps);
                        // The sorted list is trimmed by the chart base class and then used three
                        // ways: plotted with the SGA title, stored as the query data, and given a
                        // selection.
                        ucWorkloadChartBase.TrimEmptySnap(lSortedSnapStats);

                        // Populate data
                        ucCriteriaItemChart1.PopulateWorkloadChart(ChartDataType.SGAAnalysis, lSortedSnapStats, SGAChartTitle());
                        ucCriteriaItemChart1.SetDataFromQuery(lSortedSnapStats);
                        // The selection comes from the plan-cache panel's value for FSGAValue and
                        // is applied after the chart has been given its data.
                        ucCriteriaItemChart1.SetSelectedData(ucCriteriaPlanCache.GetValue(FSGAValue));

                        // Enable the screen
                        Endisable();
                    }

                    break;

                default:
                    break;
            }
        }
        #endregion

        #region Input

        /// <summary>
        /// Collect the fields into Set entity
        /// </summary>
        /// <returns></returns>
        private Set GrabInputValues()
        {
            // The criteria object is new on each call; lSet starts from CurrentSet.IDCopy() and
            // receives the criteria at the end.
            var lCriteria = new CollectCriteria();
            var lSet = CurrentSet.IDCopy();

            // Source connection profile and database are read from the chooser for every source,
            // including Manual and None.
            lCriteria.Source = FSource;
            lSet.SourceConnectionProfile = GetSourceConnectionProfile();
            lSet.SourceDatabase = GetSourceDatabaseName();
            
            // With no target connection profile, target profile, database and parsing user all
            // default to the source ones; e.g. an empty ConnectionProfile with source profile "A"
            // ends as "A".
            if (string.IsNullOrEmpty(lSet.ConnectionProfile))
            {
                lSet.ConnectionProfile = lSet.SourceConnectionProfile;
                lSet.Database = lSet.SourceDatabase;
                lSet.ParsingUser = lSet.SourceParsingUser;
            }

            // Only the branch for FSource fills the criteria, so SwitchSource must have set
            // FSource to the source the user is working with; other panels' values are ignored.
            switch (FSource)
            {
                case CollectSource.ProfilerXML:
                    ucCriteriaSQLProfiler.GrabInputValues(lCriteria);

                    // A null date editor value stands for no date and yields
                    // DateTime.MinValue.Date; otherwise the date part of the combo's value is
                    // used.
                    lCriteria.Date = this.ucCriteriaTimeChart1.ComboBoxDateEdit.EditValue == null ? DateTime.MinValue.Date : this.ucCriteriaTimeChart1.ComboDateTime.Date;
                    lCriteria.SnapIDs = this.ucCriteriaTimeChart1.GetData();
                    // The profiler summary carries the trace location plus the SQL summary rows
                    // shown in the time chart.
                    lCriteria.ProfilerSummary.TraceObjName = GetProfileLocation();
                    lCriteria.ProfilerSummary.AddRange(this.ucCriteriaTimeChart1.GetSQLSummaryData());
                    break;
                case CollectSource.Repository:
                    ucCriteriaPA1.GrabInputValues(lCriteria);

                    lCriteria.Date = ucCriteriaTimeChart1.ComboBoxDateEdit.EditValue == null ? DateTime.MinValue.Date : ucCriteriaTimeChart1.ComboDateTime.Date;
                    lCriteria.SnapIDs = ucCriteriaTimeChart1.GetData();
                    break;
                case CollectSource.PlanCache:
                    ucCriteriaPlanCache.GrabInputValues(lCriteria);

                    // Plan cache builds a fresh SQLAreaStats from the item chart's data, tagged
                    // with the panel's database and user and the current FSGAValue.
                    lCriteria.SQLAreaStats = new SQLAreaStats();
                    lCriteria.SQLAreaStats.AddRange(ucCriteriaItemChart1.GetData());
                    lCriteria.SQLAreaStats.Database = ucCriteriaPlanCache.Database;
                    lCriteria.SQLAreaStats.User = ucCriteriaPlanCache.User;

                    lCriteria.SQLAreaStats.SGAValue = FSGAValue;
                    break;
                case CollectSource.SQLServer:
                    ucCriteriaSoSSE.GrabInputValues(lCriteria);
                    // For SQLServer the snapshot IDs come from the item chart, not the time chart
                    // used by the profiler and repository branches.
                    lCriteria.SnapIDs = ucCriteriaItemChart1.GetData();
                    break;
                case CollectSource.Manual:
                    lCriteria.ScanOptions = ucManualInput1.ScanOption;

                    lCriteria.ScannedSQLs = new ScannedSQLs();
                    // Use the connection's current user as parsing user if not specified.
                    string parsingUser = lSet.SourceParsingUser;
                    // The database is asked for its current user only when the source profile is
                    // connected and no parsing user was given; the helper is disposed by the using
                    // block.
                    if (IsConnected(lSet.SourceConnectionProfile) && string.IsNullOrEmpty(lSet.SourceParsingUser))
                    {
                        using (TDBAccessHelper dbAccess = new TDBAccessHelper(lSet.SourceConnectionProfile))
                        {
                            parsingUser = dbAccess.CurrentUser;
                        }
                    }
                    foreach (var lSQL in this.ucManualInput1.ScannedSQLs)
                    {
                        // Only a null PathOrOwner is replaced by the parsing user; an empty string
                        // is kept as it is.
                        lSQL.PathOrOwner = lSQL.PathOrOwner ?? parsingUser; 
                        // IDs follow the running count, so three scanned SQLs get "0", "1" and "2"
                        // in input order.
                        lSQL.ID = lCriteria.ScannedSQLs.Count.ToString();
                        lCriteria.ScannedSQLs.Add(lSQL);
                    }
                    break;
                // None and unknown sources leave the criteria with only Source set.
                case CollectSource.None:
                default:
                    break;
            }

            lSet.CollectCriteria = lCriteria;

            return lSet;
        }
        #endregion

        #region ToUI
        /// <summary>
        /// Only Repository and SQLServer show the database panel and user list, both giving the
        /// list width 253 and the NoLabel display; every other source hides both.
        /// </summary>
        void SetDatabaseVisible(CollectSource source)
        {
            switch (source)
            {
                case CollectSource.Manual:
                    this.pnlDatabase.Visible = false;
                    this.ucDbaseUserList.Visible = false;
                    break;
                case CollectSource.Repository:
                    this.ucDbaseUserList.Width = 253;
                    this.pnlDatabase.Visible = true;
                    this.ucDbaseUserList.Visible = true;
                    this.ucDbaseUserList.EditorDisplay = ucDBSchemaList.EditorDisplayMode.NoLabel;
                    break;
                case CollectSource.ProfilerXML:
                    this.pnlDatabase.Visible = false;
                    this.ucDbaseUserList.Visible = false;
                    break;
                case CollectSource.PlanCache:
                    this.pnlDatabase.Visible = false;
                    this.ucDbaseUserList.Visible = false;
                    break;
                case CollectSource.SQLServer:
                    this.ucDbaseUserList.Width = 253;
                    this.pnlDatabase.Visible = true;
                    this.ucDbaseUserList.Visible = true;
                    this.ucDbaseUserList.EditorDisplay = ucDBSchemaList.EditorDisplayMode.NoLabel;
                    break;
                default:
                    this.pnlDatabase.Visible = false;
                    this.ucDbaseUserList.Visible = false;
                    break;
            }
        }

        void SwitchSource(CollectSource source)
        {
            // Layout is suspended for the many visibility changes below and resumed once at the
            // end, before help is assigned.
            SuspendLayout();
            // FSource is stored first because every visibility expression below, and later
            // GrabInputValues and HasSourceConnection, read it.
            FSource = source;
            // show different controls
            pnlAWRSettingDisplay.Visible = FSource == CollectSource.ProfilerXML;
            ucCriteriaSQLProfiler.Enabled = ucCriteriaSQLProfiler.Visible =
                FSource == CollectSource.ProfilerXML;
            ucCriteriaPA1.Enabled = ucCriteriaPA1.Visible = FSource == CollectSource.Repository;
            ucCriteriaPlanCache.Enabled = ucCriteriaPlanCache.Visible = FSource == CollectSource.PlanCache;
            ucCriteriaSoSSE.Enabled = ucCriteriaSoSSE.Visible = FSource == CollectSource.SQLServer;

            // Manual hides the whole input group and criteria panel and shows the manual input
            // control in their place.
            groupControlInput.Enabled = groupControlInput.Visible = FSource != CollectSource.Manual;
            ucManualInput1.Enabled = ucManualInput1.Visible = FSource == CollectSource.Manual;
            pnlCriteria.Visible = FSource != CollectSource.Manual;

            ucCriteriaTimeChart1.DatabaseType = TDatabaseType.SQLSERVER;
            switch (source)
            {
                // Profiler: the time chart is cleared with the extra true flag and shown, the
                // connection chooser is hidden, and both file links appear.
                case CollectSource.ProfilerXML: // ie. SQL Profile
                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();

                    ucCriteriaTimeChart1.CharOptionDock = DockStyle.Top;
                    ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.AllEmpty, true);
                    ucCriteriaTimeChart1.Visible = true;
                    ucCriteriaTimeChart1.BringToFront();
                    ucCriteriaTimeChart1.ShowChart(true);
                    ucCriteriaItemChart1.Visible = false;

                    lblSourceConnection.Visible = false;
                    ucChooseConnectionSource.Visible = false;

                    hyperLinkOpenTable.Visible = true;
                    hyperLinkOpenfile.Visible = true;

                    // The open-file link is enabled only when the tools are installed; the warning
                    // icon shows when they are missing or do not match, e.g. installed but
                    // mismatched gives an enabled link with a warning.
                    this.hyperLinkOpenfile.Enabled = IsInstallSQLServerTools;

                    this.picTraceFileWarn.Visible = !IsInstallSQLServerTools || !IsInstallSQLServerToolsMatch;

                    ucCriteriaTimeChart1.PopulateDateCombox(true, null);

                    // Sources showing the time chart reserve a scroll margin width of 450, the
                    // others 250, each scaled by DPI with QAutoScaleFactor.
                    AutoScrollMargin = DPI.Scale(new Size(450, 0), QAutoScaleFactor);
                    break;
                // Repository uses the same time-chart layout as the profiler but calls
                // ShowChart(false), shows the connection chooser and hides the file links.
                case CollectSource.Repository: // ie. Foglight PA
                    this.picTraceFileWarn.Visible = false;

                    ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();

                    ucCriteriaTimeChart1.CharOptionDock = DockStyle.Top;
                    ucCriteriaTimeChart1.ClearChart(ChartDataMatchType.AllEmpty);
                    ucCriteriaTimeChart1.Visible = true;
                    ucCriteriaTimeChart1.BringToFront();
                    ucCriteriaTimeChart1.ShowChart(false);
                    ucCriteriaItemChart1.Visible = false;

                    lblSourceConnection.Visible = true;
                    ucChooseConnectionSource.Visible = true;

                    hyperLinkOpenTable.Visible = false;
                    hyperLinkOpenfile.Visible = false;

                    ucCriteriaTimeChart1.PopulateDateCombox(true, null);
                    AutoScrollMargin = DPI.Scale(new Size(450, 0), QAutoScaleFactor);
                    break;
                // Plan cache and SQLServer share one layout: the item chart replaces the time
                // chart and the connection chooser is shown.
                case CollectSource.PlanCache: // Plan Cache
                    this.picTraceFileWarn.Visible = false;

                    ucCriteriaItemChart1.CharOptionDock = DockStyle.Top;
                    ucCriteriaItemChart1.ClearChart(ChartDataMatchType.AllEmpty);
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
                case CollectSource.SQLServer:
                    this.picTraceFileWarn.Visible = false;

                    ucCriteriaItemChart1.CharOptionDock = DockStyle.Top;
                    ucCriteriaItemChart1.ClearChart(ChartDataMatchType.AllEmpty);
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
                // Manual leaves both charts' visibility untouched here; the manual input control
                // is brought to the front instead.
                case CollectSource.Manual:// Manual input
                    this.picTraceFileWarn.Visible = false;

                    lblSourceConnection.Visible = true;
                    ucChooseConnectionSource.Visible = true;

                    hyperLinkOpenTable.Visible = false;
                    hyperLinkOpenfile.Visible = false;

                    ucManualInput1.BringToFront();

                    AutoScrollMargin = DPI.Scale(new Size(250, 0), QAutoScaleFactor);
                    break;
                default:
                    this.picTraceFileWarn.Visible = false;

                    ucCriteriaTimeChart1.Visible = false;
                    ucCriteriaItemChart1.Visible = false;

                    lblSourceConnection.Visible = true;
                    ucChooseConnectionSource.Visible = true;

                    hyperLinkOpenTable.Visible = false;
                    hyperLinkOpenfile.Visible = false;
                    // Default also resets the location label to C_ProfileSource, the same value
                    // HasSourceConnection treats as no profile chosen.
                    lblLoaction.Text = C_ProfileSource;

                    AutoScrollMargin = DPI.Scale(new Size(250, 0), QAutoScaleFactor);
                    break;
            }

            SetDatabaseVisible(source);

            // SQLServer shows the full display text of the source; every other source shows the
            // short one.
            if (FSource == CollectSource.SQLServer)
            {
                lblSourceName.Text = source.ToDisplayText();
            }
            else
            {
                lblSourceName.Text = source.ToDisplayTextShort();
            }

            // None and unknown sources leave lblSourceDesc as it was, and only Repository sets its
            // own connection label and tooltip.
            switch (source)
            {
                case CollectSource.Manual:
                    lblSourceDesc.Text = Z_ScanDesc;
                    break;
                case CollectSource.ProfilerXML:
                    lblSourceDesc.Text = Z_SourceDesc + source.ToDisplayTextShort();
                    break;
                case CollectSource.Repository:
                    lblSourceConnection.Text = "Select the performance repository connection:";
                    lblSourceConnection.ToolTip = "Choose/define a database connection with access to the Foglight Performance Analysis repository containing the SQL workload you wish to define.";
                    lblSourceDesc.Text = Z_SourceDesc + source.ToDisplayTextShort() + ".";
                    break;
                case CollectSource.PlanCache:
                    lblSourceDesc.Text = Z_SourceDesc + source.ToDisplayTextShort() + ".";
                    break;
                case CollectSource.SQLServer:
                    lblSourceDesc.Text = Z_SourceDesc + source.ToDisplayTextShort() + ".";
                    break;
            }

            // Every source but Repository gets the generic label and an empty tooltip, so
            // switching away from Repository undoes its texts.
            if (source != CollectSource.Repository)
            {
                lblSourceConnection.Text = "Select the database of the source:";
                lblSourceConnection.ToolTip = "";
            }

            // The horizontal offset between the connection chooser and the name box is added to
            // the name box's current left margin; e.g. chooser at X 120 and name box at X 100 adds
            // 20.
            int lMargin = ucChooseConnectionSource.Location.X - textEditWorkloadName.Location.X;
            textEditWorkloadName.Margin = new Padding(textEditWorkloadName.Margin.Left + lMargin, 3, 3, 3);

            ResumeLayout();
            // Help is assigned after layout resumes, using the FSource stored above.
            AssignHelp(FSource);
        }
        #endregion 

        #region Set State Helpers
        void YellowPanelReason()
        {
            string lErrorMessage, lAbortMessage, lAbortedMessage, lStoppedMessage;
            // DecideState reduces state, run mode, schedule setting and error flag to a StateCase,
            // and StateMessage fills four candidate messages for that case.
            StateCase lCase = DecideState(CurrentSet.State, CurrentSet.RunMode, UIAUtil.HasScheduleSetting(CurrentSet),
                                          CurrentSet.HasError());

            UIAString.StateMessage(CurrentSet, lCase, "", out lErrorMessage, out lAbortMessage, out lAbortedMessage,
                                   out lStoppedMessage);

            // Cases not listed keep the empty string, so their message adds nothing.
            string lShowString = "";
            switch (lCase)
            {
                case StateCase.StartRunning:
                case StateCase.ScheduleRunning:
                case StateCase.Ending:
                    lShowString = lErrorMessage;
                    break;
                case StateCase.AbortedMustReset:
                case StateCase.StoppedCanStart:
                case StateCase.StoppedCanSchedule:
                case StateCase.ScheduleSleeping:
                case StateCase.EndBySchedule:
                    lShowString = lStoppedMessage;
                    break;
                case StateCase.Error:
                case StateCase.ErrorStillScheduling:
                    lShowString = lAbortedMessage;
                    break;
            }

            // Trim is used only for the check; non-blank text gets a trailing period, while a
            // blank message stays as it is.
            if (!string.IsNullOrEmpty(lShowString.Trim()))
                lShowString = lShowString.EnsureEndsWith(".");

            // The raw SetState decides the final content: only aborted and pausing states keep the
            // message chosen above, and the others replace it with fixed reset texts.
            switch (CurrentSet.State)
            {
                case SetState.SCAbortedSQL:
                    // Aborted appends Z_Abort, wraps the text in the plain RTF prefix and suffix,
                    // and offers the reset-workload link that carries the reset-collect ID.
                    lShowString = UIAString.Z_RTF_Plain_Pre + lShowString + Z_Abort + UIAString.Z_RTF_Plain_Post;
                    // The editor is rewritten only when the wrapped text differs from the last one
                    // shown; prevYellowContent must therefore always store the wrapped string.
                    if (prevYellowContent != lShowString)
                    {
                        this.rchEdt.RtfFormatWithLink(lShowString,
                                                      new RichEditLink(Z_LinkText_ResetWorkload, Z_LinkID_ResetCollect));
                        prevYellowContent = lShowString;
                    }

                    break;
                // Pausing states show the wrapped message as plain RTF without any link.
                case SetState.SCAbortingSQL:
                case SetState.SCPausingPlan:
                case SetState.TLPausingTable:
                case SetState.ICPausingIndexCandidates:
                case SetState.GAPausingIndexes:
                    lShowString = UIAString.Z_RTF_Plain_Pre + lShowString + UIAString.Z_RTF_Plain_Post;
                    if (prevYellowContent != lShowString)
                    {
                        this.rchEdt.Rtf = lShowString;
                        prevYellowContent = lShowString;
                    }
                    break;
                // Filling, restarted, filled and scheduled states all show the fixed
                // process-started text with the reset-workload link.
                case SetState.SCErrorFillingSQL:
                case SetState.SCFillingSQL:
                case SetState.SCRestarted:
                case SetState.SCAllFilled:
                case SetState.SCFillingPlan:
                case SetState.SCPausedPlan:
                case SetState.SCErrorFillingPlan:
                case SetState.SCScheduled:
                case SetState.SCErrorFillingPlanStillScheduling:
                    lShowString = Z_Reset_ProcessStarted;
                    lShowString = UIAString.Z_RTF_Plain_Pre + lShowString + UIAString.Z_RTF_Plain_Post;
                    if (prevYellowContent != lShowString)
                    {
                        this.rchEdt.RtfFormatWithLink(lShowString,
                                                      new RichEditLink(Z_LinkText_ResetWorkload, Z_LinkID_ResetCollect));
                        prevYellowContent = lShowString;
                    }
                    break;
                // A failed collect reset offers the reset-again link with the collect ID.
                case SetState.SCErrorResetCollect:
                    lShowString = Z_Reset_ResetCollectError;
                    lShowString = UIAString.Z_RTF_Plain_Pre + lShowString + UIAString.Z_RTF_Plain_Post;
                    if (prevYellowContent != lShowString)
                    {
                        this.rchEdt.RtfFormatWithLink(lShowString, new RichEditLink(Z_LinkText_ResetAgain, Z_LinkID_ResetCollect));
                        prevYellowContent = lShowString;
                    }
                    break;
                // A failed result reset offers the reset-again link with the result ID instead.
                case SetState.SCErrorResetResult:
                    lShowString = Z_Reset_ResetResultError;
                    lShowString = UIAString.Z_RTF_Plain_Pre + lShowString + UIAString.Z_RTF_Plain_Post;
                    if (prevYellowContent != lShowString)
                    {
                        this.rchEdt.RtfFormatWithLink(lShowString, new RichEditLink(Z_LinkText_ResetAgain, Z_LinkID_ResetResult));
                        prevYellowContent = lShowString;
                    }
                    break;
                // Other states choose the error text when DecideState reported an error case, and
                // the process-started text otherwise, both with the reset-workload link.
                default:
                    if (lCase == StateCase.Error || lCase == StateCase.ErrorStillScheduling)
                    {
                        lShowString = Z_Reset_NormalError;   
                    }
                    else
                    {
                        lShowString = Z_Reset_ProcessStarted;
                    }
                    lShowString = UIAString.Z_RTF_Plain_Pre + lShowString + UIAString.Z_RTF_Plain_Post;
                    if (prevYellowContent != lShowString)
                    {
                        this.rchEdt.RtfFormatWithLink(lShowString,
                                                      new RichEditLink(Z_LinkText_ResetWorkload, Z_LinkID_ResetCollect));
                        prevYellowContent = lShowString;
                    }
                    break;
            }
        }
        #endregion

        #region UIController Events

        /// <summary>Determines whether this instance has source connection.</summary>
        /// <returns>
        ///   <c>true</c> if this instance has source connection; otherwise, <c>false</c>.
        /// </returns>
        private bool HasSourceConnection()
        {
            // For the profiler a source exists when the profile location is non-empty and not the
            // C_ProfileSource placeholder.
            if (FSource == CollectSource.ProfilerXML)
            {
                return !string.IsNullOrEmpty(GetProfileLocation()) && GetProfileLocation() != C_ProfileSource;
            }

            // Other sources look the profile name up in OKConnection for FSource; an empty name or
            // one not found gives false.
            var s = GetSourceConnectionProfile();
            bool hasConn = false;
            if (!string.IsNullOrEmpty(s))
                OKConnection[FSource].TryGetValue(s, out hasConn);

            return hasConn;
        }

        /// <summary>
        /// Only Repository and ProfilerXML have a date, and only when the editor shows a real
        /// choice rather than the placeholder text and holds a value; all other sources give false.
        /// </summary>
        private bool HasSourceDate()
        {
            switch (FSource)
            {
                case CollectSource.Repository:
                case CollectSource.ProfilerXML:
                    return ucCriteriaTimeChart1.ComboBoxDateEdit.Text != "<Please select>" &&
                        ucCriteriaTimeChart1.ComboBoxDateEdit.EditValue != null;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Determines whether this instance is connected.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </returns>
        private bool IsConnected()
        {
            // An empty source profile counts as not connected without calling the profile
            // overload.
            return !string.IsNullOrEmpty(GetSourceConnectionProfile()) && IsConnected(GetSourceConnectionProfile());
        }

        /// <summary>
        /// The user list gets no password popup, this instance's IsConnected as its connection
        /// check, and a new access helper bound to the profile chosen at call time, which it keeps
        /// until this runs again.
        /// </summary>
        private void ResetUcDbaseUserList()
        {
            ucDbaseUserList.NeedToPopCheckPasswordWindow = false;
            ucDbaseUserList.CheckConnectionWindow = IsConnected;
            var lAccessor = new TScanDBAccessHelper(GetSourceConnectionProfile());
            ucDbaseUserList.DBAccessHelper = lAccessor;
        }
        #endregion
    }
}
