/*
 * Runs the SQL collection page of the impact analysis. It shows a grid of collected statements,
 * with extra statistic columns that depend on the collect source. For the focused statement it
 * shows the parsed plan, the SQL text, an info page and a sorted name/value statistics tree.
 * Controller messages enter through ExecuteInUIFromUserControl and are routed by command and
 * return type to the Return* handlers, which merge the reply into CurrentSet, remove the
 * concurrency entries added by ConcurrentAdd and then call Endisable to refresh buttons, status
 * text and progress. User actions go through the private Action dispatcher to the controller.
 * FCurrentSQLID links the focused row to the detail panes; nulling it and re-running the focus
 * handler forces a fresh detail fetch.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Xml;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Common.Business.CollectUserStatistics;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

namespace ZenmeMex.Oracle.AnalyzeImpact {
    public partial class ucAIMSQLCollectMidUI : AIMPageMidLvl {
        /// <summary>
        /// These three names go into the Tag of each runtime column and also into its Name.
        /// gridViewSQL_CustomUnboundColumnData compares the Tag with them to choose which of the
        /// row's three lists supplies the cell value.
        /// </summary>
        private const string C_SQLStat_ActualStatList = "ActualStatList";
        private const string C_SQLStat_SQLInfoList = "SQLInfoList";
        private const string C_SQLStat_SQLKeyList = "SQLKeyList";

        /// <summary>
        /// Holds the runtime statistic columns. A count of zero means they have not been built yet.
        /// CreateAllExtraColumns builds them only while the list is empty, and ClearAllExtraColumns
        /// removes, disposes and empties them so that the next statement list can build them again.
        /// </summary>
        private List<GridColumn> FExtraColumns;

        private const string Z_LinkID_Reset = "ID_Restart";

        #region Images
        /// <summary>
        /// Indexes into imageCollectionMain, whose slot 0 the designer names as the abort image.
        /// EndisableCore puts C_Image_Abort on the abort button.
        /// </summary>
        private const int C_Image_Abort = 0;
        private const int C_Image_Pause = 1;
        private const int C_Image_Resume = 2;
        #endregion

        /// <summary>
        /// ID of the statement whose details fill the panes. The constructor sets it to empty,
        /// while Clear, RefreshForSQLsChange, GetCurrentRowSQL and LoadCurrentSQLDetail set it to
        /// null. ReturnSQLList treats only null as having no current statement.
        /// </summary>
        private string FCurrentSQLID;
        private string prevYellowContent = string.Empty;

        //Multiversion layout files
        private const string Z_Layout_Grid_PA = "AIMCollectGrid_PA_Layout.xml";
        /// <summary>
        /// Each collect source has two files, a grid layout and a multiversion layout.
        /// SaveMultiversionLayout and LoadMultiversionLayout always use them as a pair, and
        /// ResetLayout deletes all eight.
        /// </summary>
        private const string Z_Layout_Grid_PA_Multiversion = "AIMCollectGrid_PA_Multiversion.xml";
        private const string Z_Layout_Grid_AWR = "AIMCollectGrid_AWR_Layout.xml";
        private const string Z_Layout_Grid_AWR_Multiversion = "AIMCollectGrid_AWR_Multiversion.xml";
        private const string Z_Layout_Grid_SQLArea = "AIMCollectGrid_SQLArea_Layout.xml";
        private const string Z_Layout_Grid_SQLArea_Multiversion = "AIMCollectGrid_SQLArea_Multiversion.xml";
        private const string Z_Layout_Grid_Manual = "AIMCollectGrid_Manual_Layout.xml";
        private const string Z_Layout_Grid_Manual_Multiversion = "AIMCollectGrid_Manual_Multiversion.xml";

        /// <summary>
        /// These four layouts do not depend on the collect source. SaveLayout writes them,
        /// LoadLayout restores them and ResetLayout deletes them or resets them to their defaults.
        /// </summary>
        private const string Z_Layout_Dock = "AIMCollectDock.xml";
        private const string Z_Layout_Tree = "AIMCollectTree.xml";
        private const string Z_Layout_Plan = "AIMCollectPlan.xml";
        private const string Z_Layout_TextEditorBar = "AIMCollectTextEditorBar.xml";

        /// <summary>
        /// Both plan-control events open the Oracle help topic whose ID the plan control passes in.
        /// </summary>
        private void ucExplainPlan_ShowPlanHelp(int TopicId) {
            TOracleCommon.ShowOracleHelpTopic(this, TopicId);
        }

        private void ucExplainPlan_ShowPlanStep(int TopicId) {
            TOracleCommon.ShowOracleHelpTopic(this, TopicId);
        }


        /// <summary>
        /// InitializeComponent must run before anything below, because every control touched here
        /// is created there. The runtime setup is skipped in the designer, so there FExtraColumns
        /// stays null and no events or fonts are wired.
        /// </summary>
        public ucAIMSQLCollectMidUI() {
            FCurrentSQLID = string.Empty;
            prevYellowContent = string.Empty;

            InitializeComponent();

            if (!DesignMode) {
                ucHtmlSQLInfo1.ForSQLWorkload = true;

                // The plan control is initialised for Oracle and the UI language before its step
                // and help events are subscribed.
                ucExplainPlan1_ParsedPlan.Init(TDatabaseType.Oracle, TParaComm.Instance.LanguageName);
                ucExplainPlan1_ParsedPlan.ShowPlanStep += new ucExplainPlan.ShowPlanStepHandler(ucExplainPlan_ShowPlanStep);
                ucExplainPlan1_ParsedPlan.ShowPlanHelp += new ucExplainPlan.ShowPlanHelpHandler(ucExplainPlan_ShowPlanHelp);

                // The Mark As captions are the display texts of the same two UserIgnore values
                // that SetUserIgnore applies when these items are clicked.
                this.btnSetSQLInUse.Caption = AIMString.ToDisplayText(UserIgnore.InUse);
                this.btnSetSQLIgnore.Caption = AIMString.ToDisplayText(UserIgnore.IgnoreByUser);

                // Attaches the shared popup actions, so the grid's menu and the statistics tree's
                // menu offer the common commands beside this page's own items.
                TCommonPopupActions.GridView.AttachMenu(barManager1, popupMenu1, gridViewSQL);
                TCommonPopupActions.TreeList.AttachMenu(barManagerSQLStatistics, popupMenuSQLStatistics, trlSQLStatistics);

                sqlTextEditorCtrl1.AttachCommonPopup(true);
                sqlTextEditorCtrl1.ShowOptimizeWithDefault = true;

                // Starts empty, which tells CreateAllExtraColumns that the statistic columns still
                // have to be built from the first statement that arrives.
                FExtraColumns = new List<GridColumn>();

                InitHelp();

                // Both the grid and the statistics tree follow the user's main custom font.
                CustomFontUtil.Subscribe(CustomFontUserType.Main, gridViewSQL);
                CustomFontUtil.Subscribe(CustomFontUserType.Main, trlSQLStatistics);
            }
        }

        #region Data

        /// <summary>
        /// The help file is set first, then the page topic is assigned to this control and, through
        /// the cascade call, to its children.
        /// </summary>
        private void InitHelp() {
            this.hlpAIMSQLCollectMidUI.HelpNamespace = TOracleCommon.GetOracleHelpFile();
            THelpFile.AssignHelpTopicCascade(hlpAIMSQLCollectMidUI, this, HelpTopics.ROGOPT_AIM_SQLCOLLECT);
        }

        #region Controller

        /// <summary>
        /// Matches a statement against FCurrentSQLID by ID. When FCurrentSQLID is null, only a
        /// statement whose ID is also null matches.
        /// </summary>
        public bool IsCurrent(WorkloadSQL aSQL) {
            return FCurrentSQLID == aSQL.ID;
        }

        /// <summary>
        /// Single entry point for messages to this page. A CommandReturn is a controller reply,
        /// routed by its command to a Return* handler. A ControllerAction pushes one field into
        /// CurrentSet, and only when IsCurrent accepts the set. A UIToUI comes from another page
        /// and is passed to Action or Abort. aObject is used as a Set, so any other type becomes
        /// null. The result is always null.
        /// </summary>
        public override object ExecuteInUIFromUserControl(object aAction, object aObject) {
            object ret = null;
            Set set = aObject as Set;

            if (aAction is CommandReturn) {
                CommandReturn commandReturn = (CommandReturn)aAction;
                switch (commandReturn.Command) {
                    case AIMCommand.ValidateSQL:
                        ReturnValidateSet(commandReturn, set);
                        break;
                    case AIMCommand.LoadSet:
                        ReturnLoadSet(commandReturn, set);
                        break;
                    case AIMCommand.StartCollect:
                    // An Analyze reply shares the collect handling, but only StartCollect releases
                    // the Analyze marker; both move on to results.
                    case AIMCommand.Analyze:
                        ReturnCollect(commandReturn, set);
                        break;
                    case AIMCommand.StopValidateSQL:
                        ReturnStopValidateSQL(commandReturn, set);
                        break;
                    case AIMCommand.CollectMoreSQL:
                        ReturnCollectMoreSQL(commandReturn, set);
                        break;
                    case AIMCommand.ResetCollect:
                        ReturnResetCollect(commandReturn, set);
                        break;
                }
            } else if (aAction is ControllerAction) {
                switch ((ControllerAction)aAction) {
                    // Each push copies exactly one field. Set state and error messages also
                    // refresh the buttons, counters redraw the summary, and the validate-plan
                    // status refreshes nothing.
                    case ControllerAction.UpdateSetState:
                        if (IsCurrent(set)) {
                            CurrentSet.State = set.State;
                            Endisable();
                        }
                        break;
                    case ControllerAction.UpdateValidatePlanStatus:
                        if (IsCurrent(set)) {
                            CurrentSet.ValidatePlanStatus = set.ValidatePlanStatus;
                        }
                        break;
                    case ControllerAction.UpdateErrorMessage:
                        if (IsCurrent(set)) {
                            CurrentSet.ErrorMessage = set.ErrorMessage;
                            Endisable();
                        }
                        break;
                    case ControllerAction.UpdateSQLCounters:
                        if (IsCurrent(set)) {
                            CurrentSet.SQLCounters = set.SQLCounters;
                            ConciseInvoke.Call(this.ucAIMSQLSummaryMidUI1.DisplaySQLWorkload);
                        }
                        break;
                }
            } else if (aAction is UIToUI) {
                switch ((UIToUI)aAction) {
                    case UIToUI.Collect:
                        Action(Actions.Collect, aObject);
                        break;
                    case UIToUI.CollectMoreSQL:
                        Action(Actions.CollectMoreSQL, aObject);
                        break;
                    case UIToUI.ResetCollect:
                        Action(Actions.ResetCollect, aObject);
                        break;
                    case UIToUI.ValidateSQL:
                        Action(Actions.ValidateSQL, aObject);
                        break;
                    case UIToUI.AbortCollectSQL:
                        // Requests from other pages pass checkConcurrent as false, so Abort adds
                        // no concurrency entries and sends the stop command directly. A null set
                        // is ignored.
                        if (set != null) Abort(AbortMode.Abort, set, false);
                        break;
                    case UIToUI.AbortValidateSQL:
                        if (set != null) Abort(AbortMode.AbortValidate, set, false);
                        break;
                }
            }

            return ret;
        }
        /// <summary>
        /// Details are drawn only if the reply's first statement is still the focused one. For
        /// example, if the user focuses row 5 and then row 7 before the reply for 5 arrives,
        /// FCurrentSQLID is 7 and that reply is dropped.
        /// </summary>
        private void ReturnSQLDetail(Set aSet) {
            if (IsCurrent(aSet) &&
                TCommon.HasElement(aSet.SQLs) &&
                IsCurrent(aSet.SQLs[0])) {
                DisplaySQLDetail(aSet.SQLs[0]);
            }
        }

        /// <summary>
        /// Takes the plan, DBMS_XPLAN text, SQL text and classification from the detail reply. The
        /// statistics tree, however, is built from the copy held in CurrentSet.SQLs under the same
        /// ID, which holds the merged statistics.
        /// </summary>
        private void DisplaySQLDetail(WorkloadSQL loadSQL) {
            ucExplainPlan1_ParsedPlan.Xml = loadSQL.ParsedExplainPlan;
            ucExplainPlan1_ParsedPlan.ActualDBMSXPlan = loadSQL.ParsedDBMSXPlan;
            // load SQL的時候 如果沒有actual plan不會叫visit產生parsed plan 4 actual plan 所以這裡要手動叫一次
			if (string.IsNullOrEmpty(loadSQL.ParsedDBMSXPlan)) {
                ucExplainPlan1_ParsedPlan.RefreshPlanPanel();
            }
            sqlTextEditorCtrl1.syeSQLText.Text = loadSQL.SQLText;

            WorkloadSQL tmpSQL = CurrentSet.SQLs[loadSQL.ID];
            // With a classification the info page lists conversions and the text before
            // conversion. Without one, a blank page keyed by the ID is shown. Statement IDs must
            // be numeric strings here, because int.Parse turns the ID into the page number.
            if (loadSQL.Classification != null) {
                ucHtmlSQLInfo1.UpdateAndGenerateHtml(HTMLFilePrefix.AIM, HTMLInfo.SQLInfoToXMLs(HTMLFilePrefix.AIM, int.Parse(loadSQL.ID), loadSQL.Classification, loadSQL.Conversions, loadSQL.SQLTextBeforeConversion, null));
            } else {
                ucHtmlSQLInfo1.UpdateAndGenerateHtml(HTMLFilePrefix.AIM, HTMLInfo.BlankSQLInformation(HTMLFilePrefix.AIM, loadSQL.ID));
            }

            trlSQLStatistics.ClearNodes();

            WorkloadSQL actualSQL = CurrentSet.SQLs[loadSQL.ID];
            PopuplateTree(actualSQL);
        }

        /// <summary>
        /// Builds the statistics tree as flat rows with no parent. Keys, then info values, then
        /// totals are turned into display name and formatted value, and five rows named after the
        /// grid captions are added. The whole list is then sorted by name. Nothing is shown for a
        /// statement whose ActualStatList is null, even though its key and info lists are not read
        /// in that case.
        /// </summary>
        private void PopuplateTree(WorkloadSQL actualSQL) {
            trlSQLStatistics.ClearNodes();
            if (actualSQL.ActualStatList != null) {
                List<KeyValuePair<string, object>> statRow = new List<KeyValuePair<string, object>>();
                string sValue;

                foreach (KeyValuePair<string, string> stat in actualSQL.SQLKeyList) {
                    sValue = stat.Value.ToString();
                    TWorkloadGridCommon.HandleExtraColumnDisplayText(CurrentSet.CollectCriteria.Source, stat.Key, ref sValue);
                    statRow.Add(new KeyValuePair<string, object>(TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(CurrentSet.CollectCriteria.Source, stat.Key), sValue));
                }
                foreach (KeyValuePair<string, string> stat in actualSQL.SQLInfoList) {
                    sValue = stat.Value.ToString();
                    // An info value equal to TOracleCommon.DEFAULT_NUMBER is shown blank instead
                    // of as that number.
                    if (sValue == TOracleCommon.DEFAULT_NUMBER.ToString()) {
                        sValue = string.Empty;
                    }
                    TWorkloadGridCommon.HandleExtraColumnDisplayText(CurrentSet.CollectCriteria.Source, stat.Key, ref sValue);
                    statRow.Add(new KeyValuePair<string, object>(TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(CurrentSet.CollectCriteria.Source, stat.Key), sValue));
                }
                foreach (KeyValuePair<string, double> stat in actualSQL.ActualStatList.Total) {
                    sValue = stat.Value.ToString();
                    // A negative total is shown blank and skips source formatting; for example, -1
                    // becomes an empty cell. The grid's CustomDrawCell blanks negative numbers in
                    // the same way.
                    if (stat.Value < 0) {
                        sValue = string.Empty;
                    } else {
                        TWorkloadGridCommon.HandleExtraColumnDisplayText(CurrentSet.CollectCriteria.Source, stat.Key, ref sValue);
                    }
                    statRow.Add(new KeyValuePair<string, object>(TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(CurrentSet.CollectCriteria.Source, stat.Key), sValue));
                }
                // These rows use the grid column captions as their names, so the tree and the grid
                // label the same fact with the same words.
                statRow.Add(new KeyValuePair<string, object>(grdColSQLName.Caption, actualSQL.Name));
                statRow.Add(new KeyValuePair<string, object>(grdColSQLType.Caption, actualSQL.SQLType.ToDisplayText()));
                statRow.Add(new KeyValuePair<string, object>(grdColSQLStatus.Caption, AIMString.ToSQLState(actualSQL.OriginalSQLStatus)));
                statRow.Add(new KeyValuePair<string, object>(grdColNumOfExe.Caption, DisplayFormat.ToDisplay(actualSQL.NumOfExecutionTotal)));
                statRow.Add(new KeyValuePair<string, object>(grdColNote.Caption, GetSQLIgnoreText(actualSQL)));

                // The default string comparer orders the rows by display name with
                // culture-sensitive comparison. Equal names can end up in either order, because
                // List.Sort is not stable.
                statRow.Sort(delegate(KeyValuePair<string, object> A, KeyValuePair<string, object> B) {
                    return Comparer<string>.Default.Compare(A.Key, B.Key);
                });

                foreach (KeyValuePair<string, object> row in statRow) {
                    trlSQLStatistics.AppendNode(new object[] { row.Key, row.Value }, null);
                }
            }
        }

        /// <summary>
        /// On Success, merges only the parts the reply carries: status, list, progress and
        /// counters. On Handled, removes both validate entries and refreshes the current page. On
        /// ConcurrentAbort, zeroes the counters and clears the summary. On Error or Unhandled,
        /// removes the entries without any refresh.
        /// </summary>
        private void ReturnValidateSet(CommandReturn aResult, Set aSet) {
            switch (aResult.Type) {
                case ReturnType.Success:
                    if (IsCurrent(aSet)) {
                        bool needEndisable = false;

                        // ValidatePlanStatus.None means that the reply carries no status, so the
                        // current one is kept.
                        if (aSet.ValidatePlanStatus != ValidatePlanStatus.None) {
                            CurrentSet.ValidatePlanStatus = aSet.ValidatePlanStatus;
                        }

                        // The buttons are refreshed only when the list or the progress changed.
                        // Counters alone redraw only the summary pane.
                        if (aSet.SQLs != null) {
                            ReturnSQLList(aSet);
                            needEndisable = true;
                        }

                        if (aSet.Progress != null) {
                            CurrentSet.Progress = aSet.Progress;
                            needEndisable = true;
                        }

                        if (aSet.SQLCounters != null) {
                            CurrentSet.SQLCounters = aSet.SQLCounters;
                            ConciseInvoke.Call(this.ucAIMSQLSummaryMidUI1.DisplaySQLWorkload);
                        }

                        if (needEndisable) Endisable();
                    }
                    break;
                case ReturnType.Handled:
                    ConcurrentRemove(aSet.ID, Processing.AbortValidateSQL);
                    ConcurrentRemove(aSet.ID, Processing.ValidateSQL);
                    CurrentPageEndisable();
                    break;
                case ReturnType.ConcurrentAbort:
                    ClearSQLCounter();
                    ucAIMSQLSummaryMidUI1.Clear();
                    break;
                case ReturnType.Error:
                case ReturnType.Unhandled:
                    ConcurrentRemove(aSet.ID, Processing.AbortValidateSQL);
                    ConcurrentRemove(aSet.ID, Processing.ValidateSQL);
                    break;
            }
        }

        /// <summary>
        /// On Success, the reply's counters are taken and then their UsedSQL and IgnoredSQL are
        /// zeroed. EndisableCore therefore sees UsedSQL as 0 and enables Analyze only in
        /// SCPausedPlan. Unlike the other handlers, Handled only refreshes the page and removes no
        /// entries.
        /// </summary>
        private void ReturnStopValidateSQL(CommandReturn aResult, Set aSet) {
            switch (aResult.Type) {
                case ReturnType.Success:
                    if (IsCurrent(aSet)) {
                        bool needEndisable = false;
                        if (aSet.ValidatePlanStatus != ValidatePlanStatus.None) {
                            CurrentSet.ValidatePlanStatus = aSet.ValidatePlanStatus;
                        }

                        if (aSet.SQLCounters != null) {
                            CurrentSet.SQLCounters = aSet.SQLCounters;
                            ClearSQLCounter();
                            ucAIMSQLSummaryMidUI1.Clear();
                            needEndisable = true;
                        }

                        if (aSet.SQLs != null) {
                            ReturnSQLList(aSet);
                            needEndisable = true;
                        }

                        if (needEndisable) Endisable();
                    }
                    break;
                case ReturnType.Handled:
                    CurrentPageEndisable();
                    break;
                case ReturnType.ConcurrentAbort:
                case ReturnType.Error:
                case ReturnType.Unhandled:
                    break;
            }
        }

        /// <summary>
        /// Success only merges the statement list of the current set. Handled, Error and Unhandled
        /// remove the ValidateSQL and AbortValidateSQL entries, and only Handled also refreshes the
        /// page.
        /// </summary>
        private void ReturnAbortValidateSet(CommandReturn aResult, Set aSet) {
            switch (aResult.Type) {
                case ReturnType.Success:
                    if (IsCurrent(aSet)) {
                        ReturnSQLList(aSet);
                    }
                    break;
                case ReturnType.Handled:
                    ConcurrentRemove(aSet.ID, Processing.ValidateSQL);
                    ConcurrentRemove(aSet.ID, Processing.AbortValidateSQL);
                    CurrentPageEndisable();
                    break;
                case ReturnType.ConcurrentAbort:
                    break;
                case ReturnType.Error:
                case ReturnType.Unhandled:
                    ConcurrentRemove(aSet.ID, Processing.ValidateSQL);
                    ConcurrentRemove(aSet.ID, Processing.AbortValidateSQL);
                    break;
            }
        }

        private void ReturnLoadSet(CommandReturn aResult, Set aSet) {
            // The load's end frees the set even when another set or Home is shown by then, as
            // the collect's end does.
            if (aResult.Type == ReturnType.Handled && aSet != null)
                ConcurrentRemove(aSet.ID, Processing.LoadSet);
            // Apart from the LoadSet entry removed above, a load reply changes the page only while
            // its set is the current one.
            if (IsCurrent(aSet)) {
                switch (aResult.Type) {
                    case ReturnType.Success:
                        if (IsCurrent(aSet)) {
                            if (aSet.ValidatePlanStatus != ValidatePlanStatus.None) {
                                CurrentSet.ValidatePlanStatus = aSet.ValidatePlanStatus;
                            }
                            ReturnSQLList(aSet);
                            Endisable();
                        }
                        break;
                    case ReturnType.Handled:
                        // When the panes are missing the SQL text or the plan, the focused row's
                        // details are fetched.
                        if (!HasDetail()) {
                            LoadCurrentSQLDetail();
                        }

                        // Casting to object makes this a plain reference test for null, bypassing
                        // any == operator the collection type defines.
                        if ((object)CurrentSet.SQLs != null) {
                            // The list is passed by ref and may be replaced with values typed for
                            // the collect source. The grid is refreshed afterwards so its cells
                            // use the fixed types.
                            TWorkloadGridCommon.FixWorkloadSQLsDataType(ref CurrentSet.SQLs, CurrentSet.CollectCriteria.Source);
                            gridControlSQL.RefreshDataSource();
                        }
                        Endisable();
                        break;
                    case ReturnType.ConcurrentAbort:
                    case ReturnType.Error:
                    case ReturnType.Unhandled:
                        break;
                }
            }
        }

        /// <summary>
        /// Only Success does anything. Add SQL's reply can move the page to the filling state and
        /// merge statements, progress, counters and the criteria, all into CurrentSet.
        /// </summary>
        private void ReturnCollectMoreSQL(CommandReturn aResult, Set aSet) {
            switch (aResult.Type) {
                case ReturnType.Success:
                    bool needEndisable = false;

                    // Entering SCFillingSQL sends the UI to the page for that state before the
                    // list is merged.
                    if (aSet.State == SetState.SCFillingSQL) {
                        Navigate(aSet.State);
                        needEndisable = true;
                    }

                    if (aSet.SQLs != null) {
                        ReturnSQLList(aSet);
                        needEndisable = true;
                    }

                    if (aSet.Progress != null) {
                        CurrentSet.Progress = aSet.Progress;
                        needEndisable = true;
                    }

                    if (aSet.SQLCounters != null) {
                        CurrentSet.SQLCounters = aSet.SQLCounters;
                        ConciseInvoke.Call(this.ucAIMSQLSummaryMidUI1.DisplaySQLWorkload);
                    }

                    // The engine keeps the set's own criteria, Add SQL's statements joined to them.
                    if (aSet.CollectCriteria != null) CurrentSet.CollectCriteria = aSet.CollectCriteria;

                    if (needEndisable) Endisable();

                    break;
                case ReturnType.Handled:
                case ReturnType.ConcurrentAbort:
                case ReturnType.Error:
                case ReturnType.Unhandled:
                    break;
            }
        }

        /// <summary>
        /// Handled ends a collect or an Analyze reply. It removes the Abort, Collect,
        /// AbortValidateSQL and ValidateSQL entries, and for StartCollect also the Analyze entry.
        /// For the current set with a structure impact, the detail page then gets the first impact
        /// and opens. For any other set, the Tab control is told that the analysis finished.
        /// </summary>
        private void ReturnCollect(CommandReturn aResult, Set aSet) {
            switch (aResult.Type) {
                case ReturnType.Handled:
                    ConcurrentRemove(aSet.ID, Processing.Abort);
                    ConcurrentRemove(aSet.ID, Processing.Collect);
                    ConcurrentRemove(aSet.ID, Processing.AbortValidateSQL);
                    ConcurrentRemove(aSet.ID, Processing.ValidateSQL);
                    if (aResult.Command == AIMCommand.StartCollect) {
                        ConcurrentRemove(aSet.ID, Processing.Analyze);

                        if (IsCurrent(aSet)) {
                            if (CurrentSet.HasStructureImpact()) {
                                // The impact is handed over before navigating, so the detail page
                                // already holds it when it is shown.
                                BaseExecuteUIToUI(UIToUI.SetImpact, AIMControl.ImpactDetail, CurrentSet.Impacts[0]);
                                Navigate(AIMControl.ImpactDetail);
                            }
                        } else {
                            BaseExecuteUIToUI(UIToUI.FinishAnalyze, AIMControl.Tab, aSet);
                        }
                    } else if (aResult.Command == AIMCommand.Analyze && IsCurrent(aSet) && IsCurrentPage() && CurrentSet.State == SetState.AIAnalyzed) {
                        // An analysis started here by Analyze (its progress not shown) moves on to its result when it ends.
                        Navigate(AIMControl.ImpactDetail);
                    }

                    HandleChainCommand();

                    CurrentPageEndisable();
                    break;
                // A failed collect removes the same entries as a finished one, but navigates
                // nowhere.
                case ReturnType.Error:
                case ReturnType.Unhandled:
                    ConcurrentRemove(aSet.ID, Processing.Abort);
                    ConcurrentRemove(aSet.ID, Processing.Collect);
                    ConcurrentRemove(aSet.ID, Processing.AbortValidateSQL);
                    ConcurrentRemove(aSet.ID, Processing.ValidateSQL);
                    if (aResult.Command == AIMCommand.StartCollect) {
                        ConcurrentRemove(aSet.ID, Processing.Analyze);
                    }
                    CurrentPageEndisable();
                    break;
                case ReturnType.Success:
                    if (IsCurrent(aSet)) {
                        if (SQLWorkloadUtil.GetElementCount(aSet.SQLs) > 0) {
                            int preCount = SQLWorkloadUtil.GetElementCount(CurrentSet.SQLs);
                        }

                        // needEndisable records whether any part that affects the buttons arrived.
                        // Counters alone only redraw the summary.
                        bool needEndisable = false;

                        if (aSet.State == SetState.SCFillingSQL) {
                            Navigate(aSet.State);
                            needEndisable = true;
                        }

                        if (aSet.SQLs != null) {
                            ReturnSQLList(aSet);
                            needEndisable = true;
                        }
                        if (aSet.Progress != null) {
                            CurrentSet.Progress = aSet.Progress;
                            needEndisable = true;
                        }
                        // RunMode.None and a null AskRevalidate both mean that the reply does not
                        // carry that field, so the current value is kept.
                        if (aSet.RunMode != RunMode.None) {
                            CurrentSet.RunMode = aSet.RunMode;
                            needEndisable = true;
                        }
                        if (aSet.AskRevalidate != null) {
                            CurrentSet.AskRevalidate = aSet.AskRevalidate;
                            needEndisable = true;
                        }

                        if (aSet.SQLCounters != null) {
                            CurrentSet.SQLCounters = aSet.SQLCounters;
                            ConciseInvoke.Call(this.ucAIMSQLSummaryMidUI1.DisplaySQLWorkload);
                        }

                        if (needEndisable) Endisable();
                    }
                    break;
            }
        }

        /// <summary>
        /// Only Success is handled. The list is dropped and the UI moves to the page for the set's
        /// state.
        /// </summary>
        private void ReturnResetCollect(CommandReturn aResult, Set aSet) {
            switch (aResult.Type) {
                case ReturnType.Success:
                    if (IsCurrent(aSet)) {
                        CurrentSet.SQLs = null;
                        Endisable();
                        Navigate(CurrentSet.State);
                    }
                    break;
            }
        }
        /// <summary>
        /// Merges a reply's statements into CurrentSet.SQLs with StoreByUIAction, creating the
        /// collection when it is missing, and builds the extra columns from the first statement if
        /// they are not built yet. On the current page it refreshes the grid and then decides
        /// whether to reload the detail panes.
        /// </summary>
        private void ReturnSQLList(Set aSet) {
            if (aSet.SQLs != null) {
                // A reply with an empty but non-null list still leaves CurrentSet.SQLs non-null.
                // Nothing else happens in that case.
                CurrentSet.SQLs = CurrentSet.SQLs ?? new WorkloadSQLs();
                if (TCommon.HasElement(aSet.SQLs)) {
                    CreateAllExtraColumns(aSet.SQLs);
                    CurrentSet.SQLs.StoreByUIAction(aSet.SQLs);

                    if (IsCurrentPage()) {
                        RefreshForSQLsChange();
                        if (FCurrentSQLID == null) {
                            LoadCurrentSQLDetail();
                        } else {
                            WorkloadSQL ws;
                            if (aSet.SQLs.TryGetValue(FCurrentSQLID, out ws)) {
                                // The tree is rebuilt from the merged copy in CurrentSet, not from
                                // the partial statement in the reply.
                                PopuplateTree(CurrentSet.SQLs[ws.ID]);
                                // Once the focused statement has a plan, was revalidated or
                                // failed, and its panes are still empty, its details are fetched
                                // once and the method returns.
                                if (ws.OriginalSQLStatus == SQLState.HasPlan ||
                                    ws.OriginalSQLStatus == SQLState.Revalidated ||
                                    ws.OriginalSQLStatus == SQLState.Error) {
                                    if (!HasDetail()) {
                                        LoadCurrentSQLDetail();
                                        return;
                                    }
                                }
                                // A statement marked UIAction.Add is always reloaded.
                                // LoadCurrentSQLDetail nulls FCurrentSQLID, so the focus handler
                                // fetches again even when the same row stays focused.
                                if (ws.UIAction == UIAction.Add) {
                                    LoadCurrentSQLDetail();
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// grid 有換就要清的內容
        /// </summary>
        private void ClearAllExtraColumns() {
            // The layout is saved before the columns go, so the widths and order of the dynamic
            // columns are kept for this source. Columns are removed from the view before they are
            // disposed.
            if (this.FExtraColumns.Count > 0) {
                SaveMultiversionLayout();

                foreach (GridColumn aCol in this.FExtraColumns) {
                    this.gridViewSQL.Columns.Remove(aCol);
                }
                foreach (GridColumn aCol in this.FExtraColumns) {
                    aCol.Dispose();
                }
                this.FExtraColumns.Clear();
            }
        }

        /// <summary>
        /// Columns are built only from the first statement's keys, so every statement is expected
        /// to carry the same keys. The saved layout for the source is loaded right after, so it can
        /// place the new columns.
        /// </summary>
        private void CreateAllExtraColumns(WorkloadSQLs aSQLs) {
            if (TCommon.HasElement(aSQLs)) {
                WorkloadSQL aSQL = aSQLs[0];

                //Create Extra columns
                if (FExtraColumns.Count == 0 && CurrentSet.CollectCriteria != null) {
                    CreateAllExtraColumns(aSQL, CurrentSet.CollectCriteria.Source);
                    LoadMultiversionLayout();
                }
            }
        }
        /// <summary>
        /// Columns are added in the order totals, info, keys. Each column's type is the unbound
        /// type mapped from the type registered for that key and source. A null list adds no
        /// columns.
        /// </summary>
        private void CreateAllExtraColumns(WorkloadSQL aSQL, CollectSource aSource) {
            if (FExtraColumns.Count == 0) {
                if (aSQL.ActualStatList != null) {
                    foreach (KeyValuePair<string, double> stat in aSQL.ActualStatList.Total) {
                        DevExpress.Data.UnboundColumnType colType = TWorkloadGridCommon.GetCorrespondingUnboundedType(TWorkloadGridCommon.SQLStatColumnName.Instance.GetColType(aSource, stat.Key));
                        CreateExtraColumn(C_SQLStat_ActualStatList, stat.Key, colType, aSource);
                    }
                }

                if (aSQL.SQLInfoList != null) {
                    foreach (KeyValuePair<string, string> stat in aSQL.SQLInfoList) {
                        DevExpress.Data.UnboundColumnType colType = TWorkloadGridCommon.GetCorrespondingUnboundedType(TWorkloadGridCommon.SQLStatColumnName.Instance.GetColType(aSource, stat.Key));
                        CreateExtraColumn(C_SQLStat_SQLInfoList, stat.Key, colType, aSource);
                    }
                }
                if (aSQL.SQLKeyList != null) {
                    foreach (KeyValuePair<string, string> stat in aSQL.SQLKeyList) {
                        DevExpress.Data.UnboundColumnType colType = TWorkloadGridCommon.GetCorrespondingUnboundedType(TWorkloadGridCommon.SQLStatColumnName.Instance.GetColType(aSource, stat.Key));
                        CreateExtraColumn(C_SQLStat_SQLKeyList, stat.Key, colType, aSource);
                    }
                }
            }
        }

        /// <summary>
        /// Builds a read-only unbound column. With the list ActualStatList and the key X, the Name
        /// and FieldName are both Unbound_ActualStatListX, so the column never binds to a row
        /// property. UnboundExpression keeps the raw key and Tag keeps the list name; both are read
        /// back in CustomUnboundColumnData.
        /// </summary>
        private void CreateExtraColumn(string aSourceList, string aFieldName, DevExpress.Data.UnboundColumnType aColType, CollectSource aSource) {
            GridColumn aGridColumn = new GridColumn();
            aGridColumn.Name = "Unbound_" + aSourceList + aFieldName;
            aGridColumn.FieldName = aGridColumn.Name;
            aGridColumn.Caption = TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(aSource, aFieldName);
            aGridColumn.UnboundExpression = aFieldName;
            aGridColumn.UnboundType = aColType;
            aGridColumn.Tag = aSourceList;
            aGridColumn.OptionsColumn.AllowEdit = false;
            aGridColumn.OptionsColumn.ReadOnly = true;

            // Applies the display format that matches the column's unbound type, such as numeric
            // or date formatting.
            TWorkloadGridCommon.SetColumnDisplayStringAccordingToUnboundedType(aColType, ref aGridColumn);

            this.gridViewSQL.Columns.Add(aGridColumn);
            this.FExtraColumns.Add(aGridColumn);
        }

        #endregion

        #region Action

        private enum Actions { None, GetSQLDetails, Collect, CollectMoreSQL, ResetCollect,
            OptimizeSQLInSQLab, OptimizeSQLInSQLabBaseline, OptimizeSQLInQueue, OpenSQLInInspector, ValidateSQL, RemoveSQL}
        /// <summary>
        /// Runs a user action against the controller. aSet is an ID-only copy of CurrentSet, used
        /// as the request for remove and detail calls. set is arg as a Set, so it is null when arg
        /// is a string, a LabMode or null. Every path ends with Endisable and returns null.
        /// </summary>
        private object Action(Actions action, object arg) {
            Set set = arg as Set;
            Set aSet = CurrentSet.IDCopy();

            switch (action) {
                case Actions.RemoveSQL:
                    // Removal needs the validate check to pass and the user to confirm. The
                    // selected rows become ID-only statements in the request.
                    if (ConcurrentNoHit_ShowError(CurrentSet.ID, Processing.CheckValidateSQL)
                            && ShowMessage.Question(rcAIM.DeleteSQL, rcAIM.Confirm, "", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                        aSet.SQLs = new WorkloadSQLs();
                        foreach (string ID in YieldSQLIDsByScope(TActionScope.Selected)) {
                            aSet.SQLs.Add(new WorkloadSQL(ID));
                        }
                        // The rows whose statements the engine's answer no longer holds leave the grid.
                        List<Set> removed = ExecuteInController(AIMCommand.RemoveSQL, aSet) as List<Set>;
                        // A local row is dropped only if the reply's set no longer holds its ID.
                        // For example, if 3 and 8 are selected and the reply still lists 8, only 3
                        // leaves the grid.
                        if (TCommon.HasElement(removed) && IsCurrent(removed[0]) && removed[0].SQLs != null) {
                            foreach (WorkloadSQL sql in aSet.SQLs) {
                                if (!removed[0].SQLs.ContainsKey(sql.ID)) CurrentSet.SQLs.Remove(sql);
                            }
                            RefreshForSQLsChange();
                            LoadCurrentSQLDetail();
                        }
                    }
                    break;

                case Actions.ValidateSQL:
                    if (set != null) {
                        ExecuteInController_Dispatcher(AIMCommand.ValidateSQL, set);
                    }
                    break;

                // Here arg is a statement ID. A one-statement request is sent synchronously, and
                // the first returned set goes to ReturnSQLDetail.
                case Actions.GetSQLDetails:
                    aSet.SQLs = new WorkloadSQLs();
                    WorkloadSQL tmpSQL = new WorkloadSQL();
                    tmpSQL.ID = arg as string;
                    aSet.SQLs.Add(tmpSQL);

                    List<Set> sets = ExecuteInController(AIMCommand.GetSQLDetails, aSet) as List<Set>;
                    if (TCommon.HasElement(sets)) {
                        ReturnSQLDetail(sets[0]);
                    }
                    break;
                case Actions.Collect:
                    // set must not be null here. After the check passes, the ValidateSQL entry is
                    // added, to be removed later by the collect or validate replies.
                    if (IsActionAllowedCheckConnection(set.ID, Processing.Collect, set.SourceConnectionProfile, set.ConnectionProfile)) {
                        ConcurrentAdd(CurrentSet.ID, Processing.ValidateSQL);
                        // The page is recorded as the SQL tab's current page, creating UIPersist
                        // and its dictionary on first use.
                        CurrentSet.UIPersist = CurrentSet.UIPersist ?? new UIPersist();
                        CurrentSet.UIPersist.CurrentPage = CurrentSet.UIPersist.CurrentPage ?? new Dictionary<AIMTab, AIMPageMidLvl>();
                        CurrentSet.UIPersist.CurrentPage[AIMTab.SQL] = this;
                        // A new collect may return other statistics, so the old extra columns are
                        // removed first and rebuilt from the new list.
                        ClearAllExtraColumns();
                        set.ConnectionProfile = CurrentSet.ConnectionProfile;
                        ExecuteInController_Dispatcher(AIMCommand.StartCollect, set);
                    }
                    break;
                case Actions.CollectMoreSQL:
                    ExecuteInController_Dispatcher(AIMCommand.CollectMoreSQL, set);
                    break;
                case Actions.ResetCollect:
                    // Reset is refused while a collect or an analysis check hits. For the current
                    // set it keeps the returned state unless that is None, stops the run mode,
                    // drops counters, statements and impacts, clears the panes and tells the
                    // criteria page, which receives the original arg.
                    if (!ConcurrentHit(set.ID, Processing.CheckCollect) && !ConcurrentHit(set.ID, Processing.CheckAnalyze)) {
                        foreach (Set returnSet in ExecuteInController(AIMCommand.ResetCollect, set.IDCopy()) as List<Set>) {
                            if (IsCurrent(returnSet)) {
                                if (returnSet.State != SetState.None) {
                                    CurrentSet.State = returnSet.State;
                                }
                                CurrentSet.ErrorMessage = null;
                                CurrentSet.RunMode = RunMode.Stopped;
                                CurrentSet.SQLCounters = null;
                                CurrentSet.SQLs = null;
                                CurrentSet.Impacts = null;
                                Clear();
                                Endisable();
                                Navigate(CurrentSet.State);
                                BaseExecuteUIToUI(UIToUI.ResetCollect, AIMControl.CollectCriteria, arg);
                            }
                        }
                    }
                    break;
                case Actions.OptimizeSQLInSQLab:
                case Actions.OptimizeSQLInSQLabBaseline:
                    // arg is the LabMode picked by the toolbar button. The workflow carries the
                    // validation connection, the parsing schema and the editor control.
                    ExecuteInController_Dispatcher(AIMCommand.WorkflowToSQLLab, TOracleCommon.ConstructWFSSQLToLab(this.CurrentSet.ValidateSQLConnProfile, this.CurrentSet.ValidateSQLParsingSchema, sqlTextEditorCtrl1, (LabMode)arg));
                    break;
                case Actions.OptimizeSQLInQueue:
                    ExecuteInController_Dispatcher(AIMCommand.WorkflowToQueue, TOracleCommon.ConstructWFSSQLinQueue(this.CurrentSet.ValidateSQLConnProfile, this.CurrentSet.ValidateSQLParsingSchema, sqlTextEditorCtrl1, TBaseCommon.ProductModule.AnalyzeImpact));
                    break;
            }

            Endisable();
            return null;
        }
        #endregion

        #endregion

        /// <summary>
        /// Binding changes only when CurrentSet.SQLs is a different instance. Rebinding nulls
        /// FCurrentSQLID, because the old focus belonged to the other list. The refresh and the
        /// count text then run through ConciseInvoke.
        /// </summary>
        public void RefreshForSQLsChange() {
            if (this.gridControlSQL.DataSource != CurrentSet.SQLs) {
                FCurrentSQLID = null;
                gridControlSQL.DataSource = CurrentSet.SQLs;
            }
            ConciseInvoke.Call(RefreshForSQLsChangeCore);
        }

        private void RefreshForSQLsChangeCore() {
            gridControlSQL.RefreshDataSource();
            RefreshCountText();
        }

        #region Main Button Panel
        /// <summary>
        /// Registers this page as Collect and the embedded summary as CollectSQLSummary, both with
        /// the same base control.
        /// </summary>
        public void LinkBaseUserControl(ucAIMBaseUI ucBaseUI) {
            RegisterBaseUserControl(ucBaseUI, AIMControl.Collect);
            this.ucAIMSQLSummaryMidUI1.RegisterBaseUserControl(ucBaseUI, AIMControl.CollectSQLSummary);
        }
        #endregion

        #region Event Handle

        #region Grid
        /// <summary>
        /// True only for a data row whose statement ID equals FCurrentSQLID.
        /// </summary>
        private bool IsCurrentRowSQL(int handle) {
            WorkloadSQL ws = gridViewSQL.GetRow(handle) as WorkloadSQL;
            return ws != null && FCurrentSQLID == ws.ID;
        }

        /// <summary>
        /// Scans all rows for FCurrentSQLID. If no row has it, the ID is nulled so a stale value
        /// does not survive. The method is also passed as the current-row callback to GetRows and
        /// GetRowHandles.
        /// </summary>
        private WorkloadSQL GetCurrentRowSQL() {
            if (FCurrentSQLID == null)
                return null;

            foreach (WorkloadSQL sql in gridViewSQL.GetRows<WorkloadSQL>(TActionScope.All, GetCurrentRowSQL)) {
                if (FCurrentSQLID == sql.ID)
                    return sql;
            }
            FCurrentSQLID = null;
            return null;
        }

        private void gridViewSQL_MouseDown(object sender, MouseEventArgs e) {
            // Passes the page's popup menu to the shared multi-select mouse handling.
            GridMultiSelectBehavior.InterceptMouseDown(sender, e, gridViewSQL, popupMenu1);
        }

        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e) {
            Endisable();
        }

        /// <summary>
        /// Group and other non-data rows are ignored. Details are fetched only on the current page,
        /// and only when the row's ID differs from FCurrentSQLID.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            if (gridViewSQL.IsDataRow(e.FocusedRowHandle)) {
                WorkloadSQL newSQL = gridViewSQL.GetRow(e.FocusedRowHandle) as WorkloadSQL;

                if (IsCurrentPage() && this.FCurrentSQLID != newSQL.ID) {
                    this.FCurrentSQLID = newSQL.ID;
                    Action(Actions.GetSQLDetails, this.FCurrentSQLID);
                }
            }
        }

        /// <summary>
        /// Nulls the current ID and replays a focus change on the same row handle, so the handler
        /// sees the row as new and fetches its details. If the focus is not on a data row, nothing
        /// loads and the ID stays null.
        /// </summary>
        private void LoadCurrentSQLDetail() {
            FCurrentSQLID = null;
            gridView1_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gridViewSQL.FocusedRowHandle, gridViewSQL.FocusedRowHandle));
        }
        #endregion

        private void btnAbortPauseResume_Click(object sender, EventArgs e) {
            // checkConcurrent is true here, so a second click while an abort is pending adds no
            // new entries and sends nothing.
            Abort(DecideAbortPauseResumeMode(CurrentSet), CurrentSet, true);
        }

        /// <summary>
        /// The count is 0 when there is no set or no list; otherwise it is the number of statements
        /// in CurrentSet.SQLs.
        /// </summary>
        protected override string CountText() {
            int sqlCount = 0;
            if (CurrentSet != null && CurrentSet.SQLs != null) {
                sqlCount = CurrentSet.SQLs.Count;
            }
            return string.Format(rcAIM.CountSQL, sqlCount.ToString());
        }
        private void gridViewSQL_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e) {
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;
            if (info == null) return;
            // Group rows whose value text is NoPlan get the not-validated text, with an image
            // placeholder in it. Other groups keep their value text.
            info.GroupText = (info.GroupValueText == "NoPlan" ? string.Format(rcAIM.SQLStatus_NotValidated, "[#image]") : info.GroupValueText);
        }

        /// <summary>
        /// Statements excluded by the system as NotOracleSQL or NotDML are light gray. InUse rows
        /// are white when selected and black otherwise, and IgnoreByUser rows are light gray. Null
        /// cells, negative ints or doubles and DEFAULT_DATETIME are shown blank; for example, -1
        /// executions shows nothing. Other dates are formatted and SQL states are localized and
        /// left-aligned.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            WorkloadSQL sql = gridViewSQL.GetRow(e.RowHandle) as WorkloadSQL;
            if (sql != null) {
                UserIgnore ignore = sql.UserIgnore;
                SystemIgnore system = sql.SystemIgnore;
                Color fColor = Color.Black;

                if (system == SystemIgnore.NotOracleSQL || system == SystemIgnore.NotDML) {
                    fColor = Color.LightGray;
                } else {
                    switch (ignore) {
                        case UserIgnore.InUse: fColor = (gridViewSQL.IsRowSelected(e.RowHandle) ? Color.White : Color.Black); break;
                        case UserIgnore.IgnoreByUser: fColor = Color.LightGray; break;
                    }
                }

                e.Appearance.ForeColor = fColor;

                if (e.CellValue == null || (((e.CellValue is int) || (e.CellValue is double)) && DisplayFormat.ParseDouble(e.CellValue.ToString()) < 0) || (e.CellValue is DateTime && ((DateTime)e.CellValue) == TOracleCommon.DEFAULT_DATETIME)) {
                    e.DisplayText = "";
                } else if (e.CellValue is DateTime) {
                    e.DisplayText = DisplayFormat.ToDisplay((DateTime)e.CellValue);
                } else if (e.CellValue is SQLState) {
                    e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    e.DisplayText = AIMString.ToSQLState((SQLState)e.CellValue);
                }
            }
        }
        #endregion

        private void btnCriteria_Click(object sender, EventArgs e) {
            // Both modes open the criteria page. The mode only changes the button caption in
            // EndisableCore.
            switch (DecideCriteriaButtonMode()) {
                case CriteriaButtonMode.View:
                    Navigate(AIMControl.CollectCriteria);
                    break;
                case CriteriaButtonMode.EditDirectly:
                    Navigate(AIMControl.CollectCriteria);
                    break;
            }
        }

        private void btnRefresh_Click(object sender, EventArgs e) {
            // The page is loaded again from the engine's set, as when the analysis is opened.
            CurrentSet.SQLs = null;
            // With the list nulled, LoadPageContent has no statements to reuse, so it asks the
            // controller to load them again.
            InvalidateContent();
            LoadPageContent();
        }

        #region Special Operation - Method

        private enum AbortMode { None, AbortValidate, Abort }
        /// <summary>
        /// While SQL is being collected or aborted, the choice is Abort. While plans are filling or
        /// pausing, it is Abort when RunMode is Started and AbortValidate otherwise. Any other
        /// state returns None, and EndisableCore then hides the button.
        /// </summary>
        private AbortMode DecideAbortPauseResumeMode(Set aSet) {
            switch (aSet.State) {
                case SetState.SCAbortingSQL:
                case SetState.SCCollectingSQL:
                    return AbortMode.Abort;

                case SetState.SCFillingPlan:
                case SetState.SCPausingPlan:
                    if (CurrentSet.RunMode == RunMode.Started) {
                        return AbortMode.Abort;
                    } else {
                        return AbortMode.AbortValidate;
                    }
            }
            return AbortMode.None;
        }

        private enum CriteriaButtonMode { None, View, EditDirectly, EditWithPrompt }
        /// <summary>
        /// Only an aborted or failed SQL collect allows direct editing; every other state returns
        /// View.
        /// </summary>
        private CriteriaButtonMode DecideCriteriaButtonMode() {
            switch (CurrentSet.State) {
                case SetState.SCErrorFillingSQL:
                case SetState.SCAbortedSQL:
                    return CriteriaButtonMode.EditDirectly;
            }
            return CriteriaButtonMode.View;
        }

        #endregion

        #region Special Operation - UI

        /// <summary>
        /// Every refresh request goes through ConciseInvoke, and EndisableCore does the work.
        /// </summary>
        public override void Endisable() {
            ConciseInvoke.Call(EndisableCore);
        }

        private void EndisableCore() {
            // Nothing is refreshed unless there is a set and this page is the current one.
            if (CurrentSet != null && IsCurrentPage()) {
                #region Endisable button panel
                // A hit on either abort check means an abort is already pending. The button then
                // stays visible but disabled, and the marquee takes the button's place and size
                // with the pending-abort text.
                bool abortNotRequest = ConcurrentHit(CurrentSet.ID, Processing.CheckAbort) ||
                    ConcurrentHit(CurrentSet.ID, Processing.CheckAbortValidateSQL);
                marqueeAbortPause1.Visible = false;
                if (abortNotRequest) {
                    marqueeAbortPause1.Location = this.btnAbortPauseResume.Location;
                    marqueeAbortPause1.Size = this.btnAbortPauseResume.Size;

                    switch (CurrentSet.State) {
                        case SetState.SCAbortingSQL: marqueeAbortPause1.Visible = false; marqueeAbortPause1.Text = rcAIM.AbortingSQLCollection; break;
                        case SetState.SCPausingPlan: marqueeAbortPause1.Visible = false; marqueeAbortPause1.Text = rcAIM.PausingSQLValidation; break;
                        default: marqueeAbortPause1.Text = ""; break;
                    }
                } else {
                    marqueeAbortPause1.Text = "";
                }

                // The Abort caption and image are shown only in the two abort modes.
                switch (DecideAbortPauseResumeMode(CurrentSet)) {
                    case AbortMode.AbortValidate:
                    case AbortMode.Abort:
                        btnAbortPauseResume.Visible = true;
                        btnAbortPauseResume.Enabled = !abortNotRequest;
                        btnAbortPauseResume.Text = rcAIM.Abort;
                        btnAbortPauseResume.ImageIndex = C_Image_Abort;
                        break;
                    default:
                        btnAbortPauseResume.Visible = false;
                        break;
                }

                switch (DecideCriteriaButtonMode()) {
                    case CriteriaButtonMode.View: btnCriteria.Text = rcAIM.View_ViewCriteria; break;
                    case CriteriaButtonMode.EditWithPrompt:
                    case CriteriaButtonMode.EditDirectly:
                        btnCriteria.Text = rcAIM.EditWithPrompt_EditCriteria; break;
                }

                // Endisable Button
                bool isCollectValidateAutoStarting = AIMState.IsCollectStageCanStartProcess(CurrentSet.State) && CurrentSet.RunMode == RunMode.Started;
                // A failed or aborted collect asks the user to collect again. When both flags
                // hold, the error text is assigned last and is the one shown.
                bool isCollectValidateSQLError     = CurrentSet.State == SetState.SCAbortedSQL || CurrentSet.State == SetState.SCErrorFillingSQL;
                lblButtonStatus.Visible = (isCollectValidateAutoStarting || isCollectValidateSQLError);
                if(isCollectValidateAutoStarting){
                    lblButtonStatus.Text = rcAIM.AnalysisWillBeStartedAfterSQLValidation;
                }
                if(isCollectValidateSQLError){
                    lblButtonStatus.Text = rcAIM.CollectSQLAgainToPerformImpactAnalysis;
                }
				// With UsedSQL above 0, Analyze is enabled in the impact stage, or in a collect
				// stage that can start while RunMode is not Started. For example, 12 used
				// statements with RunMode Started leaves it disabled. With no counters or no used
				// statements, it is enabled only in SCPausedPlan.
				if (CurrentSet.SQLCounters != null && CurrentSet.SQLCounters.UsedSQL > 0) {
                    bool canClickValidatedBtn =
                            AIMState.IsCollectStageCanStartProcess(CurrentSet.State) && CurrentSet.RunMode != RunMode.Started
                        ||  AIMState.IsImpactStage(CurrentSet.State);
                    btnAnalyze.Enabled = canClickValidatedBtn;
                }else
                {
                    btnAnalyze.Enabled = (CurrentSet.State == SetState.SCPausedPlan);
                } 
                // In the impact stage the same button views the result; otherwise it finishes the
                // run.
                btnAnalyze.Text = ( AIMState.IsImpactStage(CurrentSet.State) ? rcAIM.ViewImpactAnalysisResult : rcAIM.FinishRunImpactAnalysis );
               
                EndisableMarkAsButton();
                #endregion

                StatusMessage();
                RefreshProgressBar(CurrentSet);
            }
        }

        private void EndisableMarkAsButton(){
            // Mark As is enabled exactly when IsAnySQLCanModifiedByUser allows it.
            barSubItemMarkAs.Enabled = IsAnySQLCanModifiedByUser();
        }

        /// <summary>
        /// Returns true when there is no set or for stages not named below. The impact stage and
        /// collect errors return false. In the collected stage with a list, it returns true only if
        /// at least one statement is not excluded as NotOracleSQL or NotDML.
        /// </summary>
        private bool IsAnySQLCanModifiedByUser(){
            bool canBeModified = true;
            if( CurrentSet != null ){
                if( AIMState.IsImpactStage(CurrentSet.State) || AIMState.IsCollectStageError(CurrentSet.State) ){
                    canBeModified = false;
                }else if( AIMState.IsCollectedStage(CurrentSet.State) && CurrentSet.SQLs != null ){
                    bool found = false;
                    foreach( WorkloadSQL sql in CurrentSet.SQLs ){
                        if( sql.SystemIgnore != SystemIgnore.NotOracleSQL && sql.SystemIgnore != SystemIgnore.NotDML){
                            found = true;
                            break;
                        }
                    }
                    canBeModified = found;
                }
            }
            return canBeModified;
        }

        private void StatusMessage() {
            string text = "";
            if (CurrentSet != null) {
                // The status text is empty when there is no set.
                text = AIMString.ToStatusMessage(CurrentSet, CurrentSet.State, CurrentSet.Progress);
            }

            SetStatusText(TStatusBarID.AnalyzeImpact, CurrentSet, text);
        }

        /// <summary>
        /// Unbinds the grid and removes the extra columns, which saves their layout first. It then
        /// nulls the current ID and blanks the plan, text, tree and info panes. The summary is
        /// redrawn last.
        /// </summary>
        private void Clear() {
            gridControlSQL.DataSource = null;
            gridControlSQL.RefreshDataSource();

            ClearAllExtraColumns();
            FCurrentSQLID = null;

            ucExplainPlan1_ParsedPlan.Clear();
            ucExplainPlan1_ParsedPlan.ClearDBMSXPlan();
            sqlTextEditorCtrl1.SQLText = "";
            trlSQLStatistics.ClearNodes();

            // SQLInfo blank
            ucHtmlSQLInfo1.UpdateAndGenerateHtml(HTMLFilePrefix.AIM, HTMLInfo.BlankSQLInformation(HTMLFilePrefix.AIM, null));

            this.ucAIMSQLSummaryMidUI1.DisplaySQLWorkload();
        }

        public override void LoadPageContent() {
            // Only when NeedLoad is set and there is a set. An in-memory list is bound, gets its
            // columns and loads the focused detail. Otherwise a LoadSet request is sent with the
            // LoadSet entry added, and ReturnLoadSet removes it on Handled. The base call always
            // runs.
            if (NeedLoad && CurrentSet != null) {
                Clear();
                if (TCommon.HasElement(CurrentSet.SQLs)) {
                    //For Multiverion layout and grid view
                    RefreshForSQLsChange();
                    CreateAllExtraColumns(CurrentSet.SQLs);
                    LoadCurrentSQLDetail();
                } else {
                    //Get SQL List Info
                    Set aSet = CurrentSet.IDCopy();
                    // The request asks for the statement list and also for the recent sorting date
                    // to be updated.
                    aSet.Datatypes = new List<Datatype>(new Datatype[] { Datatype.UpdateRecentSortingDate, Datatype.LoadSQLs });
                    ConcurrentAdd(aSet.ID, Processing.LoadSet);
                    ExecuteInController_Dispatcher(AIMCommand.LoadSet, aSet);
                }
                this.ucAIMSQLSummaryMidUI1.DisplaySQLWorkload();
            }
            base.LoadPageContent();
        }

        private void gridView1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e) {
            WorkloadSQL sql = gridViewSQL.GetRow(gridViewSQL.FocusedRowHandle) as WorkloadSQL;

            // Only the include column is checked. Editing is cancelled when no statement is
            // modifiable, when the row is excluded by the system, or when its UserIgnore is
            // neither InUse nor IgnoreByUser.
            if (sql != null && gridViewSQL.FocusedColumn == grdColIgnore) {
                if (IsAnySQLCanModifiedByUser()) {
                    UserIgnore ignore = sql.UserIgnore;
                    SystemIgnore system = sql.SystemIgnore;

                    switch (ignore) {
                        case UserIgnore.InUse:
                        case UserIgnore.IgnoreByUser: e.Cancel = (system == SystemIgnore.NotOracleSQL || system == SystemIgnore.NotDML); break;
                        default: e.Cancel = true; break;
                    }
                } else {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// The request holds the grid's own row objects, not copies, and is sent synchronously.
        /// After the call, each row's UserIgnore is set to the requested value and one usage event
        /// is sent per statement; five selected rows send five events. The rows and the current row
        /// are then refreshed.
        /// </summary>
        private void SetUserIgnore(UserIgnore ignore, IEnumerable<int> rowHandles) {
            IgnoreSQLs ignoreData = new IgnoreSQLs();
            ignoreData.Ignore = ignore;
            ignoreData.Set = CurrentSet.IDCopy();
            ignoreData.Set.SQLs = new WorkloadSQLs();
            foreach (int rowHandle in rowHandles) {
                WorkloadSQL sql = gridViewSQL.GetRow(rowHandle) as WorkloadSQL;
                ignoreData.Set.SQLs.Add(sql);
            }

            ExecuteInController(AIMCommand.IgnoreSQLs, ignoreData);

            foreach (WorkloadSQL sql in ignoreData.Set.SQLs ) {
                switch( ignore ){
                    case UserIgnore.InUse:
                        UsageStatistics_AnalyzeImpact_UserMarkSQL_InUse();
                        break;
                    case UserIgnore.IgnoreByUser:
                        UsageStatistics_AnalyzeImpact_UserMarkSQL_Ignored();
                        break;
                    default:
                        break;
                }

                sql.UserIgnore = ignoreData.Ignore;
            }

            foreach (int rowHandle in rowHandles) {
                gridViewSQL.RefreshRow(rowHandle);
            }

            gridViewSQL.UpdateCurrentRow();

            Endisable();
        }

        private void btnSetSQLInUse_ItemClick(object sender, ItemClickEventArgs e) {
            // Selected rows are used, with GetCurrentRowSQL as the callback for the current row.
            SetUserIgnore(UserIgnore.InUse, gridViewSQL.GetRowHandles<WorkloadSQL>(TActionScope.Selected, GetCurrentRowSQL));
        }

        private void btnSetSQLIgnore_ItemClick(object sender, ItemClickEventArgs e) {
            SetUserIgnore(UserIgnore.IgnoreByUser, gridViewSQL.GetRowHandles<WorkloadSQL>(TActionScope.Selected, GetCurrentRowSQL));
        }

        private void gridView1_ShowGridMenu(object sender, GridMenuEventArgs e) {
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, popupMenu1, MousePosition, false, false);
        }

        private void HandleChainCommand() {
        }

        /// <summary>
        /// Both the SQL text and the plan XML must be non-empty for the panes to count as filled.
        /// </summary>
        private bool HasDetail() {
            return (!string.IsNullOrEmpty(sqlTextEditorCtrl1.SQLText) && !string.IsNullOrEmpty(ucExplainPlan1_ParsedPlan.Xml));
        }

        #endregion

        #region Save & Load Layout
        public void SaveLayout() {
            SaveLoadLayout.SaveDockManager(dockManager1, Z_Layout_Dock);
            SaveLoadLayout.SaveTreeList(trlSQLStatistics, Z_Layout_Tree);
            ucExplainPlan1_ParsedPlan.SavePlanUserPreference(Z_Layout_Plan, null);
            // The grid is saved through SaveMultiversionLayout, so it goes to the file pair of the
            // current collect source.
            SaveMultiversionLayout();

            SaveLoadLayout.SaveBarManager(sqlTextEditorCtrl1.DevBarManager, Z_Layout_TextEditorBar);
        }

        public void LoadLayout() {
			// The plan preference is loaded first. The other loads pass TOracleCommon.rsLayoutsRM
			// along with the file name.
			ucExplainPlan1_ParsedPlan.LoadPlanUserPreference(Z_Layout_Plan);
            SaveLoadLayout.LoadDockManager(TOracleCommon.rsLayoutsRM, dockManager1, Z_Layout_Dock);
            SaveLoadLayout.LoadTreeList(TOracleCommon.rsLayoutsRM, trlSQLStatistics, Z_Layout_Tree);
            LoadMultiversionLayout();

            SaveLoadLayout.LoadBarManager(TOracleCommon.rsLayoutsRM, sqlTextEditorCtrl1.DevBarManager, Z_Layout_TextEditorBar);
        }

        /// <summary>
        /// 回復設定
        /// </summary>
        public static void ResetLayout() {
            // 回復 ucExplainPlan1 的版型
            ucExplainPlan.ResetDefaultLayout(Z_Layout_Plan);

            // 刪除已儲存的版型
            SaveLoadLayout.DeleteLayout(Z_Layout_Dock);
            SaveLoadLayout.DeleteLayout(Z_Layout_Tree);
            // The grid file pairs of all four sources are deleted, whatever source is current. The
            // method is static and touches no control.
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_AWR);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_AWR_Multiversion);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_PA);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_PA_Multiversion);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_SQLArea);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_SQLArea_Multiversion);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_Manual);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_Manual_Multiversion);
            SaveLoadLayout.DeleteLayout(Z_Layout_TextEditorBar);
        }

        /// <summary>
        /// 儲存版面配置設定
        /// </summary>
        public void SaveMultiversionLayout()
        {
            // Without a set or criteria nothing is saved. A source other than the four listed also
            // saves nothing.
            if (CurrentSet == null || CurrentSet.CollectCriteria == null) return;
            switch (CurrentSet.CollectCriteria.Source)
            {
                case CollectSource.Manual:
                    SaveLoadLayout.SaveGridViewAndMultiversionLayout(gridViewSQL, Z_Layout_Grid_Manual, Z_Layout_Grid_Manual_Multiversion);
                    break;
                case CollectSource.AWR:
                    SaveLoadLayout.SaveGridViewAndMultiversionLayout(gridViewSQL, Z_Layout_Grid_AWR, Z_Layout_Grid_AWR_Multiversion);
                    break;
                case CollectSource.SQLArea:
                    SaveLoadLayout.SaveGridViewAndMultiversionLayout(gridViewSQL, Z_Layout_Grid_SQLArea, Z_Layout_Grid_SQLArea_Multiversion);
                    break;
                case CollectSource.PA:
                    SaveLoadLayout.SaveGridViewAndMultiversionLayout(gridViewSQL, Z_Layout_Grid_PA, Z_Layout_Grid_PA_Multiversion);
                    break;
            }
        }
        /// <summary>
        /// 後製動態欄位配置設定
        /// </summary>
        public void LoadMultiversionLayout()
        {
            // Loads the file pair for the current source. The custom sort modes are set after the
            // load, so gridViewSQL_CustomColumnSort keeps ordering these two columns whatever the
            // loaded layout holds.
            if (CurrentSet != null && CurrentSet.CollectCriteria != null) {
                switch (CurrentSet.CollectCriteria.Source) {
                    case CollectSource.Manual:
                        SaveLoadLayout.LoadGridViewAndMultiversionLayout(TOracleCommon.rsLayoutsRM, gridViewSQL, Z_Layout_Grid_Manual, Z_Layout_Grid_Manual_Multiversion);
                        break;
                    case CollectSource.AWR:
                        SaveLoadLayout.LoadGridViewAndMultiversionLayout(TOracleCommon.rsLayoutsRM, gridViewSQL, Z_Layout_Grid_AWR, Z_Layout_Grid_AWR_Multiversion);
                        break;
                    case CollectSource.SQLArea:
                        SaveLoadLayout.LoadGridViewAndMultiversionLayout(TOracleCommon.rsLayoutsRM, gridViewSQL, Z_Layout_Grid_SQLArea, Z_Layout_Grid_SQLArea_Multiversion);
                        break;
                    case CollectSource.PA:
                        SaveLoadLayout.LoadGridViewAndMultiversionLayout(TOracleCommon.rsLayoutsRM, gridViewSQL, Z_Layout_Grid_PA, Z_Layout_Grid_PA_Multiversion);
                        break;
                }
            }
            grdColSQLName.SortMode = ColumnSortMode.Custom;
            grdColIgnore.SortMode = ColumnSortMode.Custom;
        }
        #endregion

        protected override void OnFirstLoad() {
            base.OnFirstLoad();
            // Subscribes once, on first load, to set changes announced by AIMMidLvl.
            AIMMidLvl.OnSetChanging += new CurrentSetChangeEventHandler( ucAIMCollect_OnSetChanging );
        }

        private void ucAIMCollect_OnSetChanging(object sender, CurrentSetChangeEventArgs e) {
            // Switching to no set empties the whole page.
            if (e.NewSet == null) Clear();
        }

        protected override void CurrentSetChanged(CurrentSetChangeEventArgs aChangeInfo) {
            base.CurrentSetChanged(aChangeInfo);
            if (aChangeInfo.NewSet != null) {
                // A new set may have another collect source, so that source's grid layout is
                // loaded.
                LoadMultiversionLayout();
            }
        }

        private void marqueeAbortPause1_EditValueChanged(object sender, EventArgs e) {
        }

        /// <summary>
        /// For runtime columns the Tag picks the list and UnboundExpression gives the key, so each
        /// row's list must hold the key the column was built from. The include and note columns are
        /// computed from the row's ignore flags.
        /// </summary>
        private void gridViewSQL_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e) {
            WorkloadSQL sql = e.Row as WorkloadSQL;

            if (sql != null) {
                if (e.Column.Tag != null) {
                    if (e.Column.Tag.ToString().Equals(C_SQLStat_ActualStatList)) {
                        e.Value = sql.ActualStatList.Total[e.Column.UnboundExpression];
                    } else if (e.Column.Tag.ToString().Equals(C_SQLStat_SQLInfoList)) {
                        e.Value = sql.SQLInfoList[e.Column.UnboundExpression];
                    } else if (e.Column.Tag.ToString().Equals(C_SQLStat_SQLKeyList)) {
                        e.Value = sql.SQLKeyList[e.Column.UnboundExpression];
                    }
                }
                if (e.Column == grdColIgnore) {
                    e.Value = GetSQLIncludeValue(sql);
                } else if (e.Column == grdColNote) {
                    e.Value = GetSQLIgnoreText(sql);
                }
            }
        }

        private void sqlTextEditorCtrl1_OnClickOptimizeInSQLabBtn() {
            // The lab mode travels as the action argument and is cast back in Action.
            Action(Actions.OptimizeSQLInSQLab, LabMode.Standard);
        }

        private void sqlTextEditorCtrl1_OnClickOptimizeInSQLabBaselineBtn() {
            Action(Actions.OptimizeSQLInSQLabBaseline, LabMode.Baseline);
        }

        private void sqlTextEditorCtrl1_OnClickOptimizeInOptimizationQueueBtn() {
            // CurrentSet is passed, but the queue workflow is built from CurrentSet's validation
            // settings inside Action.
            Action(Actions.OptimizeSQLInQueue, this.CurrentSet);
        }

        /// <summary>
        /// A system exclusion (NotOracleSQL or NotDML) takes precedence over the user's mark in the
        /// note text.
        /// </summary>
        private string GetSQLIgnoreText(WorkloadSQL aSQL) {
            UserIgnore ign = aSQL.UserIgnore;
            SystemIgnore systemIgn = aSQL.SystemIgnore;

            string returnText = "";

            if (systemIgn == SystemIgnore.NotOracleSQL || systemIgn == SystemIgnore.NotDML) {
                returnText = AIMString.ToDisplayText(systemIgn);
            } else {
                returnText = AIMString.ToDisplayText(ign);
            }

            return returnText;
        }

        /// <summary>
        /// Returns false for statements excluded by the system and for IgnoreByUser. InUse and any
        /// other UserIgnore value give true.
        /// </summary>
        private bool GetSQLIncludeValue(WorkloadSQL aSQL) {
            bool includeValue = true;

            UserIgnore ign = aSQL.UserIgnore;
            SystemIgnore systemIgn = aSQL.SystemIgnore;

            if (systemIgn == SystemIgnore.NotOracleSQL || systemIgn == SystemIgnore.NotDML) {
                includeValue = false;
            } else {
                if (ign == UserIgnore.InUse) {
                    includeValue = true;
                } else if (ign == UserIgnore.IgnoreByUser) {
                    includeValue = false;
                }
            }

            return includeValue;
        }

        /// <summary>
        /// One usage event is sent per statement marked InUse by SetUserIgnore.
        /// </summary>
        private void UsageStatistics_AnalyzeImpact_UserMarkSQL_InUse()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact UserMarkSQL InUse");
        }

        private void UsageStatistics_AnalyzeImpact_UserMarkSQL_Ignored()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact UserMarkSQL Ignored");
        }

        /// <summary>
        /// The check box works on the current row only: checked marks it InUse, unchecked marks it
        /// IgnoreByUser.
        /// </summary>
        private void repositoryItemCheckEdit_Ignore_CheckedChanged(object sender, EventArgs e) {
            CheckEdit ceNewCheckState = sender as CheckEdit;
            if (ceNewCheckState.Checked) {
                SetUserIgnore(UserIgnore.InUse, gridViewSQL.GetRowHandles<WorkloadSQL>(TActionScope.Current, GetCurrentRowSQL));
            } else {
                SetUserIgnore(UserIgnore.IgnoreByUser, gridViewSQL.GetRowHandles<WorkloadSQL>(TActionScope.Current, GetCurrentRowSQL));
            }
        }

        private void rchEdt_LinkClicked(object sender, LinkClickedEventArgs e) {
        }

        /// <summary>
        /// With checkConcurrent set, AbortValidate needs its AbortValidateSQL entry to be added,
        /// and Abort needs both the Abort and AbortValidateSQL entries. If adding Abort fails,
        /// &amp;&amp; skips the second add and nothing is sent. The command carries an ID-only copy
        /// of the set.
        /// </summary>
        private void Abort(AbortMode aMode, Set aSet, bool checkConcurrent) {
            if (aSet == null) return;
            Set set = aSet;
            switch (aMode) {
                case AbortMode.AbortValidate:
                    if (!checkConcurrent || ConcurrentAdd(set.ID, Processing.AbortValidateSQL)) {
                        ExecuteInController_Dispatcher(AIMCommand.StopValidateSQL, set.IDCopy());
                    }
                    break;
                case AbortMode.Abort:
                    if (!checkConcurrent ||
                        (ConcurrentAdd(set.ID, Processing.Abort) && ConcurrentAdd(set.ID, Processing.AbortValidateSQL))) {
                        ExecuteInController_Dispatcher(AIMCommand.Abort, set.IDCopy());
                    }
                    break;
            }
            Endisable();
        }

        /// <summary>
        /// Zeroes the used and ignored counts in place and keeps the counters object.
        /// </summary>
        private void ClearSQLCounter() {
            if (CurrentSet != null && CurrentSet.SQLCounters != null) {
                CurrentSet.SQLCounters.IgnoredSQL = 0;
                CurrentSet.SQLCounters.UsedSQL = 0;
            }
        }

        /// <summary>
        /// The row indexes point into CurrentSet.SQLs, so the grid must be bound to that list.
        /// Names sort by numeric ID, so ID 9 comes before ID 10, unlike text order. In the include
        /// column, ignored rows sort after included ones. For example, ID 2 ignored and ID 5
        /// included gives 5 first, and ties fall back to ID order.
        /// </summary>
        private void gridViewSQL_CustomColumnSort(object sender, CustomColumnSortEventArgs e) {
            WorkloadSQL sql1 = this.CurrentSet.SQLs[e.ListSourceRowIndex1];
            WorkloadSQL sql2 = this.CurrentSet.SQLs[e.ListSourceRowIndex2];

            if (e.Column == grdColSQLName) {
                e.Handled = true;
                e.Result = Math.Sign(Int32.Parse(sql1.ID) - Int32.Parse(sql2.ID));
            } else if (e.Column == grdColIgnore) {
                e.Handled = true;
                bool Sql1_Ignore = IsIgnore(sql1);
                bool Sql2_Ignore = IsIgnore(sql2);

                // XOR
                if (Sql1_Ignore ^ Sql2_Ignore) {
                    if (Sql1_Ignore) e.Result = 1;
                    if (Sql2_Ignore) e.Result = -1;
                } else {
                    e.Result = Math.Sign(Int32.Parse(sql1.ID) - Int32.Parse(sql2.ID));
                }
            }
        }

        /// <summary>
        /// True exactly where GetSQLIncludeValue is false: system-excluded statements, or
        /// statements marked IgnoreByUser.
        /// </summary>
        private bool IsIgnore(WorkloadSQL sql) {
            SystemIgnore sysIgn = sql.SystemIgnore;

            if (sysIgn == SystemIgnore.NotOracleSQL || sysIgn == SystemIgnore.NotDML) {
                return true;
            }

            switch (sql.UserIgnore) {
                case UserIgnore.InUse: return false;
                case UserIgnore.IgnoreByUser: return true;
            }

            return false;
        }

        private void lnkAddSQL_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
            // The page opens first, then the collect source is sent so the criteria page can
            // prepare Add SQL for it.
            Navigate(AIMControl.CollectCriteria);
            if ((CurrentSet != null) && (CurrentSet.CollectCriteria != null)) {
                BaseExecuteUIToUI(UIToUI.PrepareAddSQL, AIMControl.CollectCriteria, CurrentSet.CollectCriteria.Source);
            }
            e.Handled = true;
        }

        private void lnkRemoveSQL_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e) {
            Action(Actions.RemoveSQL, null);
            e.Handled = true;
        }

        private void btnRemoveSQL_ItemClick(object sender, ItemClickEventArgs e) {
            Action(Actions.RemoveSQL, null);
        }

        private void btnAnalyze_Click(object sender, EventArgs e) {
            // Without statements, the user only sees a message. Once analyzed, a first impact
            // summarized as NoImpact opens the progress log and anything else opens the impact
            // detail. Other impact stages open the log, and any earlier stage restarts the
            // analysis.
            if (!TCommon.HasElement(this.CurrentSet.SQLs)) {
                ShowMessage.Information(rcAIM.NoSQLToWorkOnRestartWithADifferentCriteriaToCollectAgain, rcAIM.NoSQLCollected, MessageBoxButtons.OK);
                return;
            }

            if (CurrentSet.State == SetState.AIAnalyzed) {
                if (TCommon.HasElement(this.CurrentSet.Impacts) && 
                    this.CurrentSet.Impacts[0].Summary != null && 
                    this.CurrentSet.Impacts[0].Summary.Outcome() == ImpactSummaryOutcome.NoImpact) {
                    this.Navigate(AIMControl.ProgressLog);
                } else {
                    this.Navigate(AIMControl.ImpactDetail);
                }
            } else if (AIMState.IsImpactStage(CurrentSet.State)) {
                this.Navigate(AIMControl.ProgressLog);
            } else {
                RestartAnalyze(CurrentSet, false, false, false);
            }
        }

        /// <summary>
        /// Rows come from the grid in the given scope, with GetCurrentRowSQL deciding the current
        /// row. The ID and list forms build on this sequence.
        /// </summary>
        public IEnumerable<WorkloadSQL> YieldSQLByScope(TActionScope aScope) {
            return gridViewSQL.GetRows<WorkloadSQL>(aScope, GetCurrentRowSQL);
        }
        public IEnumerable<string> YieldSQLIDsByScope(TActionScope aScope) {
            foreach (WorkloadSQL sql in this.YieldSQLByScope(aScope)) {
                yield return sql.ID;
            }
        }
        public List<WorkloadSQL> GetSQLByScope(TActionScope aScope) {
            return new List<WorkloadSQL>(YieldSQLByScope(aScope));
        }

        private void trlSQLStatistics_MouseDown(object sender, MouseEventArgs e) {
            TCommonPopupActions.TreeList.ShowPopupMenu(sender, e, popupMenuSQLStatistics, MousePosition);
        }

        private void trlSQLStatistics_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e) {

        }

        private void rchEdt_KeyDown(object sender, KeyEventArgs e) {
            // Tab moves the focus out of the read-only rich edit to the next control.
            if (e.KeyData == Keys.Tab) {
                this.rchEdt.SelectNextControl(rchEdt, true, true, true, true);
            }
        }

        private void lblButtonStatus_Click(object sender, EventArgs e) {

        }

        /// <summary>
        /// SQL types use their display text. For columns whose field name ends with Type of Source,
        /// the scan type text is used. When that mapping returns the input unchanged, the
        /// scannable-object type text replaces it, unless that text is blank.
        /// </summary>
        private void gridViewSQL_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
            if (e.Value != null) {
                if (e.Column == grdColSQLType) {
                    if (e.Value is TSQLStatementType) {
                        e.DisplayText = ((TSQLStatementType)e.Value).ToDisplayText();
                    }
                } else if (e.Column.FieldName.EndsWith("Type of Source")) {
                    string fieldStringValue = e.Value as string;
                    string displayText = SQLWorkloadString.ToScanTypeDisplayText(fieldStringValue);
                    if (fieldStringValue == displayText) {
                        //当同一种SQL解析出不同的ScanObject Type时，也分别设置为各自定义的样式
                        string displayTextStr = TOracleCommonString.ToDisplayText(TOracleCommonString.ToTScannableObjectTypes(fieldStringValue));
                        if (!string.IsNullOrWhiteSpace(displayTextStr))
                            displayText = displayTextStr;
                    }
                    e.DisplayText = displayText;
                }
            }
        }
    }
}
