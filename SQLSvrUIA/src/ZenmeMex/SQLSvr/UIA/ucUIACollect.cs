/*
 * Shows the SQL collected for the current Set in a grid, and fills three detail panes (SQL text,
 * parsed plan and a statistics tree) for the focused row. User actions go out through Action,
 * which calls the controller either directly (ExecuteInController) or through a dispatcher
 * (ExecuteInController_Dispatcher). Replies come back through ExecuteInUIFromUserControl and are
 * routed to the Return* methods, which merge the results into CurrentSet. Endisable then rebuilds
 * the buttons, the yellow banner and the status text from CurrentSet.State and RunMode. Extra
 * unbound grid columns are built from the first SQL's statistic lists and filled per row by
 * CustomUnboundColumnData. The grid layout is saved and loaded under file names chosen by the
 * collect source.
 */
using System;
using ZenmeMex.Common.Foundation.Utils;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;
using DevExpress.XtraEditors;
using ZenmeMex.SQLSvr.Common;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;


namespace ZenmeMex.SQLSvr.UIA
{
	public partial class ucUIACollect : UIAPageMidLvl
	{
        /// <summary>
        /// Operations that Action can run. The page's event handlers and ExecuteInUIFromUserControl
        /// map onto these.
        /// </summary>
        private enum Actions
        {
            None,
            GetSQLDetails,
            Collect,
            ResetResult,
            ResetCollect,
            Resume,
            OptimizeSQLInSQLab,
            OptimizeSQLInSQLLabPlanControl
        }
        
        /// <summary>
        /// The role the single Abort/Pause/Resume button takes. DecideAbortPauseResumeMode picks it
        /// from CurrentSet.State and RunMode.
        /// </summary>
        private enum AbortPauseResumeMode
        {
            None,
            Abort,
            Pause,
            Resume
        }
        
        /// <summary>
        /// How the criteria button behaves. View only navigates to the criteria page, EditDirectly
        /// resets the collection at once, and EditWithPrompt asks the user to confirm first.
        /// </summary>
        private enum CriteriaButtonMode
        {
            None,
            View,
            EditDirectly,
            EditWithPrompt
        }

        private const string C_SQLTuningSetCannotModified = "The SQL Tuning Set cannot be modified.";
        /// <summary>
        /// Banner texts passed to rchEdt.RtfFormatWithLink; the escaped {0} is left in the string
        /// for that call. The link IDs below are compared in rchEdt_LinkClicked to decide what a
        /// click does.
        /// </summary>
        private const string Z_Aborted = "SQL collection has been aborted. Click \\{0\\} to reset the Workload.";
        private const string Z_Reset_ProcessStarted = "SQL workload cannot be modified as the index optimization has been started. (\\{0\\})";
        private const string Z_Reset_NormalError = "SQL workload cannot be modified as there was error during the index optimization. (\\{0\\})";
        private const string Z_LinkText_ResetAgain = "Try again";
        private const string Z_LinkText_ResetWorkload = "Restart index optimization";
        private const string Z_LinkID_Reset = "ID_Restart";
        private const string Z_LinkText_EditCriteria = "Edit Criteria";
        private const string Z_LinkID_EditCriteria = "ID_Edit_Criteria";

        /// <summary>
        /// Unbound columns added at run time for per-SQL statistics. ClearAllExtraColumns and
        /// CreateAllExtraColumns use a count of zero to mean "not built yet".
        /// </summary>
        private List<GridColumn> FExtraColumns;
        /// <summary>
        /// ID of the focused grid row's SQL. IsCurrent, GetCurrentRowSQL and ReturnSQLDetail
        /// compare against it to drop replies that no longer match the focus.
        /// </summary>
        private string FCurrentSQLID;
        private string Z_TryAgain;
        private readonly string Z_Reset_ResetResultError;
        /// <summary>
        /// Last RTF text written to rchEdt. Endisable reformats the banner only when the new text
        /// differs, so repeated Endisable calls do not rewrite the rich text.
        /// </summary>
        private string prevYellowContent;

		#region Public methods

		/// <summary>
		/// Fields are set before InitializeComponent. The runtime-only setup (plan control, menu
		/// captions, popup menu, fonts, help) runs only outside the designer.
		/// </summary>
		public ucUIACollect()
		{
			FCurrentSQLID = String.Empty;
            Z_TryAgain = "Press Start/Schedule to try again in Process page or reset the workload in Criteria page. ";
            Z_Reset_ResetResultError = UIAString.ToStateMessage(SetState.SCErrorResetResult) + ". (\\{0\\})";
            prevYellowContent = String.Empty;
			
            InitializeComponent();
            if (!this.DesignMode)
			{
                ucExplainPlan1_ParsedPlan.Init(TDatabaseType.SQL_Server);
                ucExplainPlan1_ParsedPlan.ShowSSPlanHelp += new Action(ucPlan_ShowPlanHelp);
                btnSetSQLInUse.Caption = UIAString.ToDisplayText(UserIgnore.InUse);
                btnSetSQLIgnore.Caption = UIAString.ToDisplayText(UserIgnore.IgnoreByUser);

                // Hooks popupMenu1 to the grid. The "Mark as" InUse/Ignore items then act on the
                // rows chosen there.
                TCommonPopupActions.GridView.AttachMenu(barManager1, popupMenu1, gridViewSQL);

                // Must exist before any extra column is created or cleared, since both paths read
                // FExtraColumns.Count.
                FExtraColumns = new List<GridColumn>();
                InitHelp();
                CustomFontUtil.Subscribe(CustomFontUserType.SQL_SERVER, gridViewSQL);
                CustomFontUtil.Subscribe(CustomFontUserType.SQL_SERVER, trlSQLStatistics);
            }
        }

        #region Help Topics

        private void InitHelp()
        {
            // The help file is set before topics are assigned. The plan control gets its own
            // topic, and the rest of the page falls back to the general collect topic.
            hlpUIASQLCollectMidUI.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile(); ;
            THelpFile.AssignHelpTopic(this.hlpUIASQLCollectMidUI, this.ucExplainPlan1_ParsedPlan, HelpTopics.UIA_SQLAdvise_Collect_dbaQuestPA);
            THelpFile.AssignHelpTopic(this.hlpUIASQLCollectMidUI, this, HelpTopics.UIA_SQLAdvise_Collect);
        }

        #endregion

        /// <summary>
        /// Matches by ID only. A SQL object from a controller reply counts as current when it has
        /// the same ID as the focused row.
        /// </summary>
        public bool IsCurrent(WorkloadSQL aSQL)
        {
            return FCurrentSQLID == aSQL.ID;
        }

		/// <summary>
		/// Single entry point for three kinds of input. CommandReturn carries controller replies,
		/// ControllerAction carries state or run-mode pushes, and UIToUI carries requests from
		/// other pages. Result is always null here.
		/// </summary>
		public override object ExecuteInUIFromUserControl(object aAction, object aObject)
        {
            object Result = null;
            Set aSet = aObject as Set;
            if (aAction is CommandReturn)
            {
                CommandReturn r = aAction as CommandReturn;
                UIACommand command = r.Command;
                switch (command)
                {
                    // GetSQLDetails and IgnoreSQLs are run synchronously through
                    // ExecuteInController and handled at the call site, so their replies need
                    // nothing here.
                    case UIACommand.GetSQLDetails:
                        break;
                    case UIACommand.IgnoreSQLs:
                        break;
                    case UIACommand.LoadSet:
                        ReturnLoadSet(r, aSet);
                        break;
                    // All start-type commands share one handler, which clears concurrency markers
                    // and updates progress.
                    case UIACommand.StartCollect:
                    case UIACommand.Resume:
                    case UIACommand.StartIndex:
                    case UIACommand.StartSchedule:
                    case UIACommand.SchedulerStartIndex:
                        ReturnUIAMain(r, aSet);
                        break;
                    case UIACommand.ResetCollect:
                        ReturnResetCollect(r, aSet);
                        break;
                    case UIACommand.ResetResult:
                        ReturnResetResult(r, aSet);
                        break;
                }
            }
            else if (aAction is ControllerAction)
            {
                ControllerAction Command = (ControllerAction)aAction;
                switch (Command)
                {
                    // Pushes for other Sets are ignored. Only State or RunMode is copied, and
                    // Endisable redraws the controls for the new value.
                    case ControllerAction.UpdateSetState:
                        {
                            if (!IsCurrent(aSet)) break;
                            CurrentSet.State = aSet.State;
                            this.Endisable();
                        }
                        break;
                    case ControllerAction.UpdateSetRunMode:
                        {
                            if (!IsCurrent(aSet)) break;
                            CurrentSet.RunMode = aSet.RunMode;
                            this.Endisable();
                        }
                        break;
                }
            }
            else if (aAction is UIToUI)
            {
                UIToUI Command = (UIToUI)aAction;
                switch (Command)
                {
                    // Requests from other pages reuse Action with the Set passed as the argument.
                    case UIToUI.Collect:
                        Action(Actions.Collect, aObject);
                        break;
                    case UIToUI.ResetCollect:
                        Action(Actions.ResetCollect, aObject);
                        break;
                    case UIToUI.ResetResult:
                        Action(Actions.ResetResult, aObject);
                        break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Shows details only if the reply is for the current Set, holds at least one SQL, and its
        /// first SQL is still the focused one. A late reply after the user moved focus is therefore
        /// dropped.
        /// </summary>
        private void ReturnSQLDetail(Set aSet)
		{
            if (IsCurrent(aSet) && aSet.SQLs.HasElement() && IsCurrent(aSet.SQLs[0]))
			{
                DisplaySQLDetail(aSet.SQLs[0]);
            }
        }

        /// <summary>
        /// Plan and text come from the detail reply. The statistics tree instead uses the copy of
        /// the SQL already stored in CurrentSet.SQLs under the same ID, which holds the statistic
        /// lists.
        /// </summary>
        private void DisplaySQLDetail(WorkloadSQL sql)
        {
            ucExplainPlan1_ParsedPlan.Xml = sql.ParsedExplainPlan;
            sqlTextEditorCtrl1.syeSQLText.Text = sql.SQLText;

            WorkloadSQL actualSQL = CurrentSet.SQLs[sql.ID];
            PopuplateTree(actualSQL);
        }

        /// <summary>
        /// Rebuilds the statistics tree as a flat, name-sorted list of key/value rows. It draws on
        /// the key list, the info list and the stat totals, followed by five values that mirror the
        /// grid columns. Nothing is added when ActualStatList is null.
        /// </summary>
        private void PopuplateTree(WorkloadSQL actualSQL)
        {
            trlSQLStatistics.ClearNodes();

            if (actualSQL.ActualStatList != null)
            {
                List<KeyValuePair<string, string>> statPairList = new List<KeyValuePair<string, string>>();
                foreach (KeyValuePair<string, string> keyPair in actualSQL.SQLKeyList)
                {
                    // Display names depend on the collect source, so the same key may be captioned
                    // differently for different sources.
                    statPairList.Add(new KeyValuePair<string, string>(TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(this.CurrentSet.CollectCriteria.Source, keyPair.Key), keyPair.Value));
                }

                foreach (KeyValuePair<string, string> otherPair in actualSQL.SQLInfoList)
                {
                    statPairList.Add(new KeyValuePair<string, string>(TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(this.CurrentSet.CollectCriteria.Source, otherPair.Key),
                                                                      otherPair.Value));
                }

				foreach (KeyValuePair<string,double> statPair in actualSQL.ActualStatList.Total)
				{
                    // Negative totals are shown as blank, the same rule CustomDrawCell applies to
                    // negative numbers in the grid. For example, -1 becomes an empty value.
                    string value = statPair.Value.ToString();
                    if (statPair.Value < 0)
                        value = string.Empty;

                    statPairList.Add(new KeyValuePair<string, string>(TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(this.CurrentSet.CollectCriteria.Source, statPair.Key),
                                                                       value));
				}

                // These rows reuse the grid column captions as names, so the tree and the grid
                // headers stay consistent when a caption changes.
                statPairList.Add(new KeyValuePair<string, string>(this.grdColSQLName.Caption, actualSQL.Name));
                statPairList.Add(new KeyValuePair<string, string>(this.grdColSQLType.Caption, TSQLSvrCommonString.SQLStatementTypeToString(actualSQL.SQLType)));
                statPairList.Add(new KeyValuePair<string, string>(this.grdColSQLStatus.Caption, UIAString.ToSQLState(actualSQL.OriginalSQLStatus)));
                statPairList.Add(new KeyValuePair<string, string>(this.grdColNumOfExe.Caption, actualSQL.NumOfExecutionTotal.ToString()));
                statPairList.Add(new KeyValuePair<string, string>(this.grdColNote.Caption, this.GetSQLIgnoreText(actualSQL)));

                // Sorts by display name with the default string comparer, so the statistics from
                // all sources are interleaved alphabetically and not grouped by list.
                statPairList.Sort(delegate(KeyValuePair<string, string> A, KeyValuePair<string, string> B)
                                  {
                                      return Comparer<string>.Default.Compare(A.Key, B.Key);
                                  });

                foreach (KeyValuePair<string, string> pair in statPairList)
                {
                    // A null parent appends every pair as a root node. The tree is configured with
                    // ShowRoot false, so it reads as a plain two-column list.
                    trlSQLStatistics.AppendNode(new object[] { pair.Key, pair.Value }, null);
                }
			}
		}

        /// <summary>
        /// Handles replies to StartCollect, Resume, StartIndex, StartSchedule and
        /// SchedulerStartIndex. The same reply path is used for progress updates (Content) and for
        /// the end of the command (Complete or Error).
        /// </summary>
        private void ReturnUIAMain(CommandReturn aResult, Set aSet)
        {
            switch (aResult.Type)
            {
                case ReturnType.Error:
                case ReturnType.Complete:
                    // When the command ends (Complete) or fails, the pause and collect markers are removed so the
                    // buttons enable again. The advise marker is removed only for StartCollect, because only
                    // StartCollect adds it on success.
                    ConcurrentRemove(aSet.ID, Processing.Pause);
                    ConcurrentRemove(aSet.ID, Processing.Collect);
                    if (aResult.Command == UIACommand.StartCollect)
                        ConcurrentRemove(aSet.ID, Processing.Advise);

                    // After the command ends, any ResetCollect or ResetResult queued by
                    // rchEdt_LinkClicked runs now, while the pause marker is already removed.
                    HandleChainCommand();
                    CurrentPageEndisable();

                    break;
                // Lab errors clear the same markers as Error/Complete but skip HandleChainCommand,
                // so a queued reset stays in the queue.
                case ReturnType.Exception_LabNotExist:
                case ReturnType.Exception_LabNotInitialized:
                    ConcurrentRemove(aSet.ID, Processing.Pause);
                    ConcurrentRemove(aSet.ID, Processing.Collect);
                    if (aResult.Command == UIACommand.StartCollect)
                        ConcurrentRemove(aSet.ID, Processing.Advise);

                    CurrentPageEndisable();
                    break;
                // Content replies are partial. Each part that is present (state, run mode, SQL
                // list, progress) is merged into CurrentSet, and the controls are redrawn once at
                // the end only if something changed.
                case ReturnType.Content:
                    {
                        if (!IsCurrent(aSet)) break;
                        bool changed = false;
                        if (aSet.State == SetState.SCFillingSQL)
                        {
                            Navigate(aSet.State);
                            changed = true;
                        }
                        if (aSet.RunMode != RunMode.Stopped)
                        {
                            CurrentSet.RunMode = aSet.RunMode;
                            changed = true;
                        }
                        if (aSet.SQLs != null)
                        {
                            ReturnSQLList(aSet);
                            changed = true;
                        }
                        if (aSet.Progress != null)
                        {
                            CurrentSet.Progress = aSet.Progress;
                            changed = true;
                        }
                        // A value equal to TSqlsvrCommon.DEFAULT_NUMBER means "no update". A new
                        // value is stored but does not by itself set changed, so it takes effect
                        // at the next redraw.
                        if (aSet.UpdatedPlanSQLID != TSqlsvrCommon.DEFAULT_NUMBER)
                        {
                            CurrentSet.UpdatedPlanSQLID = aSet.UpdatedPlanSQLID;
                        }
                        if (aResult.Command == UIACommand.StartCollect)
                        {
                            // The advise marker is added only once collection has reached the
                            // advise stage or a run is started or scheduled. ReturnUIAMain removes
                            // it again when StartCollect ends.
                            if (UIAState.IsAdviseStage(aSet.State) || aSet.RunMode == RunMode.Started || aSet.RunMode == RunMode.Scheduled)
                            {
                                ConcurrentAdd(aSet.ID, Processing.Advise);
                                changed = true;
                            }
                        }
                        if (changed) this.CurrentPageEndisable();
                        break;
                    }
                case ReturnType.Exception:
                    break;
            }
        }

        /// <summary>
        /// On success the SQL list is dropped and the page moves to whatever page fits
        /// CurrentSet.State. Error and Exception leave everything as it was.
        /// </summary>
        private void ReturnResetCollect(CommandReturn aResult, Set aSet)
        {
            switch (aResult.Type)
            {
                case ReturnType.Success:
                    {
                        if (!IsCurrent(aSet)) break;
                        CurrentSet.SQLs = null;
                        Endisable();
                        Navigate(CurrentSet.State);
                        break;
                    }
                case ReturnType.Error:
                case ReturnType.Exception:
                    break;
            }
        }

        /// <summary>
        /// Like ReturnResetCollect but keeps CurrentSet.SQLs, because resetting results does not
        /// discard the collected workload.
        /// </summary>
        private void ReturnResetResult(CommandReturn aResult, Set aSet)
        {
            switch (aResult.Type)
            {
                case ReturnType.Success:
                    {
                        if (!IsCurrent(aSet)) break;
                        Endisable();
                        Navigate(CurrentSet.State);
                        break;
                    }
                case ReturnType.Error:
                case ReturnType.Exception:
                    break;
            }
        }

        /// <summary>
        /// Merges a returned SQL batch into CurrentSet.SQLs, creating the collection if needed. A
        /// non-null but empty batch only ensures the collection exists.
        /// </summary>
        private void ReturnSQLList(Set aSet)
        {
            if (aSet.SQLs != null)
            {
                CurrentSet.SQLs = CurrentSet.SQLs ?? new WorkloadSQLs();

                if (aSet.SQLs.HasElement())
                {
                    // Columns are created from the incoming batch before merging, so they exist by
                    // the time RefreshForSQLsChange rebinds the grid.
                    CreateAllExtraColumns(aSet.SQLs);
                    CurrentSet.SQLs.StoreByUIAction(aSet.SQLs);

                    if (IsCurrentPage())
                    {
                        RefreshForSQLsChange();
                        // Only the first SQL of the batch is checked against the focus. If it is
                        // the focused row, its statistics are refreshed from the merged copy.
                        WorkloadSQL sql = aSet.SQLs[0];
                        if (IsCurrent(sql))
                        {
                            PopuplateTree(CurrentSet.SQLs[sql.ID]);
                            // Details are fetched only for SQL whose status is Valid, and only if
                            // the text and plan panes are not already both filled.
                            if (sql.OriginalSQLStatus == SQLState.Valid)
                            {
                                if (!HasDetail())
                                    LoadCurrentSQLDetail();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves the layout while the extra columns are still present, so the user's arrangement of
        /// them is kept. It then removes and disposes them. Clearing the list lets
        /// CreateAllExtraColumns build them again.
        /// </summary>
        private void ClearAllExtraColumns()
        {
            if (FExtraColumns.Count != 0)
            {
                SaveMultiversionLayout();
                foreach (GridColumn gc in FExtraColumns)
                {
                    gridViewSQL.Columns.Remove(gc);
                }
                foreach (GridColumn gc in FExtraColumns)
                {
                    gc.Dispose();
                }
                FExtraColumns.Clear();
            }
        }

        /// <summary>
        /// Builds columns from the first SQL only, so every row is assumed to expose the same
        /// statistic keys. It needs CollectCriteria because the source decides captions, types and
        /// which layout file is loaded.
        /// </summary>
        private void CreateAllExtraColumns(WorkloadSQLs aSQLs)
        {
            if (aSQLs.HasElement())
            {
                WorkloadSQL sql = aSQLs[0];
                if (FExtraColumns.Count == 0 && this.CurrentSet.CollectCriteria != null)     // The columns have not been created yet	
                {
                    CreateAllExtraColumns(sql, this.CurrentSet.CollectCriteria.Source);
                    // The layout is loaded after the columns are added, so saved settings can
                    // apply to the newly created unbound columns.
                    LoadMultiversionLayout();
                }
            }

        }

        /// <summary>
        /// Makes one column per entry in the stat totals, then the info list, then the key list.
        /// Each column's unbound type comes from the type registered for that key and source.
        /// </summary>
        private void CreateAllExtraColumns(WorkloadSQL aSQL, CollectSource aSource)
        {
            // The columns have not been created yet	
            if (FExtraColumns.Count == 0)
            {

                if (aSQL.ActualStatList != null)
                {
					foreach(KeyValuePair<string,double> statPair in aSQL.ActualStatList.Total)
					{
                        UnboundColumnType ct = TWorkloadGridCommon.GetCorrespondingUnboundedType(TWorkloadGridCommon.SQLStatColumnName.Instance.GetColType(aSource, statPair.Key));
                        CreateExtraColumn(C_SQLStat_ActualStatList, statPair.Key, ct, aSource);
					}
                }
                if (aSQL.SQLInfoList != null)
                {
                    foreach (KeyValuePair<string, string> infoPair in aSQL.SQLInfoList)
                    {
                        UnboundColumnType ct = TWorkloadGridCommon.GetCorrespondingUnboundedType(TWorkloadGridCommon.SQLStatColumnName.Instance.GetColType(aSource, infoPair.Key));
                        CreateExtraColumn(C_SQLStat_SQLInfoList, infoPair.Key, ct, aSource);
                    }
                }

                if (aSQL.SQLKeyList != null)
                {
                    foreach (KeyValuePair<string, string> infoPair in aSQL.SQLKeyList)
                    {
                        UnboundColumnType ct = TWorkloadGridCommon.GetCorrespondingUnboundedType(TWorkloadGridCommon.SQLStatColumnName.Instance.GetColType(aSource, infoPair.Key));
                        CreateExtraColumn(C_SQLStat_SQLKeyList, infoPair.Key, ct, aSource);
                    }
                }
            }
        }

        /// <summary>
        /// Tag values that tell gridViewSQL_CustomUnboundColumnData which dictionary of a
        /// WorkloadSQL to read.
        /// </summary>
        private const string C_SQLStat_ActualStatList = "ActualStatList";
        private const string C_SQLStat_SQLInfoList = "SQLInfoList";
        private const string C_SQLStat_SQLKeyList = "SQLKeyList";

        /// <summary>
        /// The column name, and the field name equal to it, combine the list name and the key. For
        /// example, a stat key Reads becomes "Unbound_ActualStatListReads". This keeps keys that
        /// appear in two lists from colliding.
        /// </summary>
        private void CreateExtraColumn(string aSourceList, string aFieldName, UnboundColumnType aColType, CollectSource aSource)
        {
            GridColumn gridColumn = new GridColumn();
            gridColumn.Name = "Unbound_" + aSourceList + aFieldName;
            gridColumn.FieldName = gridColumn.Name;
            gridColumn.Caption = TWorkloadGridCommon.SQLStatColumnName.Instance.GetDisplayColName(aSource, aFieldName);
            // UnboundExpression holds the raw key. The CustomUnboundColumnData handler reads it
            // back to index the dictionary chosen by Tag.
            gridColumn.UnboundExpression = aFieldName;
            gridColumn.UnboundType = aColType;
            gridColumn.Tag = aSourceList;
            gridColumn.OptionsColumn.AllowEdit = false;
            gridColumn.OptionsColumn.ReadOnly = true;
            gridViewSQL.Columns.Add(gridColumn);
            FExtraColumns.Add(gridColumn);
        }

        /// <summary>
        /// Runs one page operation. actionSet starts as an ID-only copy of CurrentSet, and the
        /// cases that need more data fill it in. Endisable runs after every case so the controls
        /// reflect any change.
        /// </summary>
        private object Action(Actions action, object arg)
        {
            Set aSet = arg as Set;
            Set actionSet = CurrentSet.IDCopy();
            switch (action)
            {
                case Actions.GetSQLDetails:
                    {
                        actionSet.SQLs = new WorkloadSQLs();
                        WorkloadSQL sql = new WorkloadSQL();
                        sql.ID = arg as String;
                        actionSet.SQLs.Add(sql);
                        // Synchronous call. The reply goes to ReturnSQLDetail, which drops it if
                        // focus has moved to another row meanwhile.
                        List<Set> aResult = ExecuteInController(UIACommand.GetSQLDetails, actionSet) as List<Set>;
                        if (aResult.HasElement())
                        {
                            ReturnSQLDetail(aResult[0]);
                        }
                        break;
                    }
                case Actions.Collect:
                    {
                        // The collect runs if the connection check passes for the Collect marker.
                        // It also runs, even when that check fails, for a SQL Profiler source
                        // whose trace type is File.
                        if (IsActionAllowedCheckConnection(aSet.ID, Processing.Collect, aSet.SourceConnectionProfile, aSet.ConnectionProfile) ||
                            (aSet.CollectCriteria != null && aSet.CollectCriteria.Source == CollectSource.SSSQLProfiler && aSet.CollectCriteria.ProfilerSummary != null && aSet.CollectCriteria.ProfilerSummary.TraceType == ZenmeMex.SQLSvr.TraceReader.TraceType.File))
                        {
                            // Records this control as the SQL tab's current page in UIPersist,
                            // creating the containers on first use.
                            CurrentSet.UIPersist = CurrentSet.UIPersist ?? new UIPersist();
                            CurrentSet.UIPersist.CurrentPage = CurrentSet.UIPersist.CurrentPage ?? new Dictionary<UIATab, UIAPageMidLvl>();
                            CurrentSet.UIPersist.CurrentPage[UIATab.SQL] = this;

                            // Extra columns here and on the two gen detail controls are cleared
                            // before the new collection starts, so columns from the previous
                            // workload do not remain.
                            ClearAllExtraColumns();
                            BaseExecuteUIToUI(UIToUI.ClearExtraColumnWhenStartCollectSQL, UIAControl.GenDetailSummary, null);
                            BaseExecuteUIToUI(UIToUI.ClearExtraColumnWhenStartCollectSQL, UIAControl.GenDetailIndex, null);
                            ExecuteInController_Dispatcher(UIACommand.StartCollect, aSet);
                        }
                        break;
                    }
                case Actions.Resume:
                    {
                        if (IsActionAllowedCheckConnection(aSet.ID, Processing.Collect, aSet.SourceConnectionProfile, aSet.ConnectionProfile))
                        {
                            // The ID copy receives the target and source connection, database and
                            // parsing-user values, so the dispatched Resume command carries them.
                            actionSet = aSet.IDCopy();
                            actionSet.ConnectionProfile = aSet.ConnectionProfile;
                            actionSet.Database = aSet.Database;
                            actionSet.ParsingUser = aSet.ParsingUser;
                            actionSet.SourceConnectionProfile = aSet.SourceConnectionProfile;
                            actionSet.SourceParsingUser = aSet.SourceParsingUser;
                            ExecuteInController_Dispatcher(UIACommand.Resume, actionSet);
                        }
                    }
                    break;
                case Actions.ResetCollect:
                    {
                        // Reset is refused while a collect or advise check marker is active for
                        // this Set; nothing happens in that case.
                        if (!ConcurrentHit(aSet.ID, Processing.CheckCollect) &&
                            !ConcurrentHit(aSet.ID, Processing.CheckAdvise))
                        {
                            List<Set> aResult = ExecuteInController(UIACommand.ResetCollect, aSet.IDCopy()) as List<Set>;
                            foreach (Set s in aResult)
                            {
                                if (IsCurrent(s))
                                {
                                    // An SCBlank state in the reply is not copied, so the local
                                    // state keeps its value in that case.
                                    if (s.State != SetState.SCBlank)
                                    {
                                        CurrentSet.State = s.State;
                                    }
                                    // Clears every run-related field on the local copy. It matches
                                    // what ReturnResetCollect does when the reply arrives later,
                                    // so the page does not show stale results in between.
                                    CurrentSet.AdvancedOption = null;
                                    CurrentSet.Best = null;
                                    CurrentSet.ErrorMessage = null;
                                    CurrentSet.Goal = Goal.None;
                                    CurrentSet.RunMode = RunMode.Stopped;
                                    CurrentSet.Schedule = null;
                                    CurrentSet.SearchDuration = null;
                                    CurrentSet.SearchTime = null;
                                    CurrentSet.SQLCounters = null;
                                    CurrentSet.StopCondition = null;
                                    CurrentSet.SQLs = null;
                                    CurrentSet.Gens = null;
                                    CurrentSet.UpdatedPlanSQLID = TSqlsvrCommon.DEFAULT_NUMBER;

                                    Endisable();
                                    Navigate(CurrentSet.State);
                                    // Tells the criteria page and the gen detail page about the
                                    // reset, so their state matches this page.
                                    BaseExecuteUIToUI(UIToUI.ResetCollect, UIAControl.CollectCriteria, arg);
                                    BaseExecuteUIToUI(UIToUI.ClearGen, UIAControl.GenDetail, null);
                                }
                            }
                        }
                        break;
                    }
                // Same as ResetCollect except that CurrentSet.SQLs is kept, so the collected
                // workload survives and only the results are cleared.
                case Actions.ResetResult:
                    {
                        if (!ConcurrentHit(aSet.ID, Processing.CheckCollect) &&
                            !ConcurrentHit(aSet.ID, Processing.CheckAdvise))
                        {
                            List<Set> aResult = ExecuteInController(UIACommand.ResetResult, aSet.IDCopy()) as List<Set>;
                            foreach (Set s in aResult)
                            {
                                if (IsCurrent(s))
                                {
                                    if (s.State != SetState.SCBlank)
                                    {
                                        CurrentSet.State = s.State;
                                    }
                                    CurrentSet.AdvancedOption = null;
                                    CurrentSet.Best = null;
                                    CurrentSet.ErrorMessage = null;
                                    CurrentSet.Goal = Goal.None;
                                    CurrentSet.RunMode = RunMode.Stopped;
                                    CurrentSet.Schedule = null;
                                    CurrentSet.SearchDuration = null;
                                    CurrentSet.SearchTime = null;
                                    CurrentSet.SQLCounters = null;
                                    CurrentSet.StopCondition = null;
                                    CurrentSet.Gens = null;
                                    CurrentSet.UpdatedPlanSQLID = TSqlsvrCommon.DEFAULT_NUMBER;

                                    Endisable();
                                    Navigate(CurrentSet.State);
                                    BaseExecuteUIToUI(UIToUI.ResetResult, UIAControl.CollectCriteria, arg);
                                    BaseExecuteUIToUI(UIToUI.ClearGen, UIAControl.GenDetail, null);
                                }
                            }
                        }
                        break;
                    }
                // Sends the whole editor text with the Set's connection and database to the SQL
                // lab workflow; the schema is left empty.
                case Actions.OptimizeSQLInSQLLabPlanControl:
                    {
                        WFSSQLTOPlanControl wp = new WFSSQLTOPlanControl();
                        wp.ConnectionProfile = this.CurrentSet.ConnectionProfile;
                        wp.SetDatabase = this.CurrentSet.Database;
                        wp.SetSchema = string.Empty;
                        wp.SQLText = sqlTextEditorCtrl1.SQLText;

                        ExecuteInController_Dispatcher(UIACommand.WorkflowToSQLLab, wp);

                        break;
                    }
                case Actions.OptimizeSQLInSQLab:
                    {
                        WFSSQLToLab wp2 = new WFSSQLToLab();
                        wp2.ConnectionProfile = this.CurrentSet.ConnectionProfile;
                        wp2.SetDatabase = this.CurrentSet.Database;
                        wp2.SetSchema = string.Empty;

                        // A non-blank selection is sent instead of the full text, so the user can
                        // optimize one statement out of a batch. A whitespace-only selection
                        // counts as no selection.
                        if(sqlTextEditorCtrl1.SelectedText.Trim() != string.Empty) 
                        {
                            wp2.SQLText = sqlTextEditorCtrl1.SelectedText;
                        }
                        else 
                        {
                            wp2.SQLText = this.sqlTextEditorCtrl1.SQLText;
                        }
                        
                        ExecuteInController_Dispatcher(UIACommand.WorkflowToSQLLab, wp2);                        
                        break;
                    }

            }
            Endisable();
            return null;
        }

        /// <summary>
        /// The data source is reassigned only when the reference changed. RefreshDataSource always
        /// runs, so rows merged into the same collection still appear.
        /// </summary>
        public void RefreshForSQLsChange()
        {
            if (gridControlSQL.DataSource != CurrentSet.SQLs)
                gridControlSQL.DataSource = CurrentSet.SQLs;
            gridControlSQL.RefreshDataSource();            
            RefreshCountText();
        }

        /// <summary>
        /// True when the row at handle holds a WorkloadSQL with the focused ID; non-data rows give
        /// false.
        /// </summary>
        private bool IsCurrentRowSQL(int handle)
        {
            WorkloadSQL sql = gridViewSQL.GetRow(handle) as WorkloadSQL;
            return sql != null && FCurrentSQLID == sql.ID;
        }

        /// <summary>
        /// Finds the focused SQL among the rows in the Current scope. If no row matches,
        /// FCurrentSQLID is reset to null so later calls return early.
        /// </summary>
        private WorkloadSQL GetCurrentRowSQL()
        {
            if (FCurrentSQLID == null)
                return null;
            foreach (WorkloadSQL sql in GridMultiSelectBehavior.GetRows(gridViewSQL, TActionScope.Current, GetCurrentRowSQL))
            {
                if (FCurrentSQLID == sql.ID)
                    return sql;
            }
            FCurrentSQLID = null;
            return null;
        }

        /// <summary>
        /// Routes mouse-down to the shared multi-select behaviour, which coordinates the selection
        /// with popupMenu1.
        /// </summary>
        private void gridViewSQL_MouseDown(object sender, MouseEventArgs e)
        {
            GridMultiSelectBehavior.InterceptMouseDown(sender, e, gridViewSQL, popupMenu1);
        }

        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            Endisable();
        }

        /// <summary>
        /// Group and other non-data rows are skipped. Details are requested only while this page is
        /// shown; when hidden, only the ID is stored, and LoadPageContent loads the details later.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (gridViewSQL.IsDataRow(e.FocusedRowHandle))
            {
                WorkloadSQL sql = gridViewSQL.GetRow(e.FocusedRowHandle) as WorkloadSQL;
                FCurrentSQLID = sql.ID;
                if (IsCurrentPage())
                {
                    Action(Actions.GetSQLDetails, FCurrentSQLID);
                }
            }
        }

        /// <summary>
        /// Replays a focus change on the already focused row, which reloads its details. Both
        /// handles are the same because focus did not actually move.
        /// </summary>
        private void LoadCurrentSQLDetail()
        {
            gridView1_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gridViewSQL.FocusedRowHandle, gridViewSQL.FocusedRowHandle));
        }

        /// <summary>
        /// Both Abort and Pause dispatch a pause request for the Set; Resume goes through Action so
        /// the connection check runs first.
        /// </summary>
        private void btnAbortPauseResume_Click(object sender, EventArgs e)
        {
            switch (this.DecideAbortPauseResumeMode())
            {
                case AbortPauseResumeMode.Abort: DispatchPause(CurrentSet); break;
                case AbortPauseResumeMode.Pause: DispatchPause(CurrentSet); break;
                case AbortPauseResumeMode.Resume: Action(Actions.Resume, CurrentSet); break;
            }
        }

		/// <summary>
		/// Counts the SQL held in CurrentSet, for example "25 SQL", and gives "0 SQL" when there is
		/// no Set or no list.
		/// </summary>
		protected override string CountText()
        {
            int totalSQLs = 0;
            if (CurrentSet != null && CurrentSet.SQLs != null)
            {
                totalSQLs = CurrentSet.SQLs.Count;
            }
            return totalSQLs + " SQL";

        }

        /// <summary>
        /// Colors each row and rewrites display text. Rows that are system-ignored or ignored by
        /// the user are drawn light gray, and sentinel values are shown blank.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            WorkloadSQL sql = gridViewSQL.GetRow(e.RowHandle) as WorkloadSQL;

            if (CurrentSet != null && sql != null)
            {
                // IDs must parse as integers; a non-numeric ID makes int.Parse throw here.
                int sqlid = int.Parse(sql.ID);
                UserIgnore userIgnore = sql.UserIgnore;
                SystemIgnore sysIgnore = sql.SystemIgnore;
                Color fontcolor = System.Drawing.Color.Black;
                bool systemIgnored = false;
                switch (sysIgnore)
                {
                    case SystemIgnore.Duplicate:
                    case SystemIgnore.PAProcessed:
                    case SystemIgnore.SQLProfileProcessed:
                        // A system ignore counts only for SQL up to UpdatedPlanSQLID. With
                        // UpdatedPlanSQLID 10, a Duplicate SQL with ID "7" is grayed, while ID
                        // "12" is drawn by its user flag.
                        systemIgnored = sqlid <= CurrentSet.UpdatedPlanSQLID;
                        break;
                }
                if (systemIgnored)
                {
                    fontcolor = Color.LightGray;
                }
                else
                {
                    switch (userIgnore)
                    {
                        case UserIgnore.InUse:
                            if (gridViewSQL.IsRowSelected(e.RowHandle))
                            {
                                fontcolor = Color.Black;
                            }
                            else
                            {
                                fontcolor = Color.Black;
                            }
                            break;
                        case UserIgnore.IgnoreByUser:
                            fontcolor = Color.LightGray;
                            break;
                    }
                }
                
                e.Appearance.ForeColor = fontcolor;
                // Blanks null cells, negative int or double values, and DateTime cells equal to
                // TSqlsvrCommon.DEFAULT_DATETIME. The && operators bind before ||, so each
                // negative or default test applies only to its own type.
                if (e.CellValue == null || (e.CellValue is int || e.CellValue is Double) && double.Parse(e.CellValue.ToString()) < 0
                    || e.CellValue is DateTime && (DateTime)e.CellValue == TSqlsvrCommon.DEFAULT_DATETIME)
                {

                    e.DisplayText = "";
                }
                else if (e.CellValue is DateTime)
                {
                    e.DisplayText = ((DateTime)e.CellValue).ToString();
                }
                else if (e.CellValue is SQLState)
                {
                    SQLState ss = (SQLState)e.CellValue;
                    e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    // SQL past UpdatedPlanSQLID has a status not yet confirmed. With
                    // UpdatedPlanSQLID 5, a Valid SQL with ID "8" shows "Not Validated (was ...)"
                    // around the usual state text.
                    if (sqlid <= CurrentSet.UpdatedPlanSQLID)
                    {
                        e.DisplayText = UIAString.ToSQLState(ss);
                    }
                    else
                        switch (ss)
                        {
                            case SQLState.Valid:
                            case SQLState.None:
                            case SQLState.HasPlan:
                                e.DisplayText = "Not Validated (was " + UIAString.ToSQLState(ss) + ")";
                                break;
                            default:
                                e.DisplayText = UIAString.ToSQLState(ss);
                                break;
                        }
                }
                else if (e.CellValue is TSQLStatementType)
                {
                    e.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
                    e.DisplayText = TSQLSvrCommonString.SQLStatementTypeToString((TSQLStatementType)e.CellValue);
                }
            }
        }


        /// <summary>
        /// The mode comes from DecideCriteriaButtonMode, the same source Endisable uses for the
        /// button caption, so the caption and the action stay in step.
        /// </summary>
        private void btnCriteria_Click(object sender, EventArgs e)
        {
            switch (this.DecideCriteriaButtonMode())
            {
                case CriteriaButtonMode.View: 
                    Navigate(UIAControl.CollectCriteria); 
                    break;
                case CriteriaButtonMode.EditDirectly: 
                    ResetCollect(CurrentSet); 
                    break;
                case CriteriaButtonMode.EditWithPrompt:
                    if (ZenmeMex.MessageBox.ShowMessage.Warning(UIAString.Z_WarnResetToModifyCriteria, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        ResetCollect(CurrentSet);
                    }
                    break;
            }
        }

        /// <summary>
        /// Restarts on a new target connection with the same criteria. Nothing happens if
        /// CheckOtherActiveSet reports another active Set.
        /// </summary>
        private void btnRestart_Click(object sender, EventArgs e)
        {
            Set aSet = CurrentSet.IDCopy();

            Set pausingSet = CheckOtherActiveSet(aSet.ID);
            if (pausingSet == null)
            {
                using (frmSelectConnection dlg = new frmSelectConnection(CurrentSet.ConnectionProfile, CurrentSet.Database, CurrentSet.ParsingUser, TBaseCommon.ProductModule.SQLT))
                {
                    dlg.InitHelp(TMessageLocation.CriteriaSQLServer);
                    // The dialog's validation rejects any connection whose version matches the
                    // SQL2000 category. It sets Validation to false and picks one of two messages
                    // depending on an additional Azure match.
                    dlg.ValidateConnection += delegate(object senderConn, ValidateConnectionEventArgs eConn)
                       {
                           TDBAccessHelper sqlscanDB = new TDBAccessHelper(eConn.ConnProfile.ProfileString);
                           if (ZenmeMex.SQLSvr.ConnectionPoolWrapper.ConnectionProfile.MatchVersionCategory(sqlscanDB.SQLSvrVersion, ZenmeMex.SQLSvr.ConnectionPoolWrapper.DBVersionCategories.SQL2000))
                           {
                               if (ZenmeMex.SQLSvr.ConnectionPoolWrapper.ConnectionProfile.MatchVersionCategory(sqlscanDB.SQLSvrVersion, ZenmeMex.SQLSvr.ConnectionPoolWrapper.DBVersionCategories.Azure))
                               {
                                   eConn.Validation = false;
                                   eConn.Message = rcUIA.UIA_NotSupported2000;
                               }
                               else
                               {
                                   eConn.Validation = false;
                                   eConn.Message = rcUIA.UIA_NotSupportedSQLAzure;
                               }
                           }
                       };

                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        // The new target connection comes from the dialog; the source connection,
                        // database and parsing user are kept from the current Set.
                        aSet.ConnectionProfile = dlg.ConnectionProfiler;
                        aSet.SourceConnectionProfile = CurrentSet.SourceConnectionProfile;
                        aSet.SourceDatabase = CurrentSet.SourceDatabase;
                        aSet.SourceParsingUser = CurrentSet.SourceParsingUser;

                        using (TScanDBAccessHelper accessHelper = new TScanDBAccessHelper(aSet.ConnectionProfile))
                        {
                            // A blank parsing user or database in the dialog falls back to the
                            // current user and database of the chosen connection.
                            aSet.ParsingUser = !String.IsNullOrEmpty(dlg.Parsinguser) ? dlg.Parsinguser : accessHelper.CurrentUser;
                            aSet.Database = !String.IsNullOrEmpty(dlg.DatabaseName) ? dlg.DatabaseName : accessHelper.CurrentDatabase;
                        }
                            

                        aSet.CollectCriteria = CurrentSet.CollectCriteria;
                        // Criteria are saved with state SCRestarted before Resume is dispatched.
                        // Endisable keys btnRestart and btnProcess visibility on that state.
                        SaveCollectCriteria(aSet, SetState.SCRestarted);
                        Action(Actions.Resume, aSet);
                    }
                }
            }
        }
      
		#endregion Public methods

        #region internal methods

        /// <summary>
        /// Maps state to button role. Collecting SQL (filling or aborting) gives Abort. Filling or
        /// pausing plans gives Pause unless RunMode is Started, in which case the button is hidden.
        /// Paused plans give Resume.
        /// </summary>
        private AbortPauseResumeMode DecideAbortPauseResumeMode()
        {
            switch (this.CurrentSet.State)
            {
                case SetState.SCFillingSQL:
                case SetState.SCAbortingSQL:
                    return AbortPauseResumeMode.Abort;
                case SetState.SCFillingPlan:
                case SetState.SCPausingPlan:
                    if (this.CurrentSet.RunMode == RunMode.Started) return AbortPauseResumeMode.None;
                    return AbortPauseResumeMode.Pause;
                case SetState.SCPausedPlan:
                    return AbortPauseResumeMode.Resume;
                default: // No other state can have Abort button
                    return AbortPauseResumeMode.None;
            }
        }

        /// <summary>
        /// After a collection error or abort, editing is offered, with a prompt if SQL would be
        /// lost. After plans are filled, paused or in error, View is used when SQL exists, and
        /// otherwise an edit with a prompt.
        /// </summary>
        private CriteriaButtonMode DecideCriteriaButtonMode()
        {
            switch (this.CurrentSet.State)
            {
                case SetState.SCErrorFillingSQL:
                case SetState.SCAbortedSQL:
                    if (CurrentSet.SQLs.HasElement()) return CriteriaButtonMode.EditWithPrompt;
                    return CriteriaButtonMode.EditDirectly;
                case SetState.SCAllFilled:
                case SetState.SCPausedPlan:
                case SetState.SCErrorFillingPlan:
                    if (CurrentSet.SQLs.HasElement()) return CriteriaButtonMode.View;
                    return CriteriaButtonMode.EditWithPrompt;
                default:
                    return CriteriaButtonMode.View;
            }
        }
        
        #region Override

        /// <summary>
        /// Recomputes every state-dependent control of this page. It does nothing when there is no
        /// Set or the page is not shown, and layout is suspended while it runs.
        /// </summary>
        public override void Endisable()
        {
            if( this.CurrentSet == null || !IsCurrentPage() ) return;
            this.SuspendLayout();

            // noStart is true when the workload may still be edited: the state allows starting and
            // is neither aborted nor a result-reset error, or it is restarted. RunMode must also
            // be Stopped and no gens may exist.
            bool noStart = ((CurrentSet.State != SetState.SCAbortedSQL && CurrentSet.State != SetState.SCErrorResetResult && UIAState.IsCollectStageCanStartProcess(CurrentSet.State))
                                || CurrentSet.State == SetState.SCRestarted)
                            && CurrentSet.RunMode == RunMode.Stopped
                            && CurrentSet.Gens.HasElement() == false;

            // Include and ignore marking is allowed only while noStart holds; afterwards the
            // include column becomes read-only.
            barSubItem1.Enabled = btnSetSQLIgnore.Enabled = btnSetSQLInUse.Enabled = grdColIgnore.OptionsColumn.AllowEdit = noStart;
            grdColIgnore.OptionsColumn.ReadOnly = !noStart;

            string message, helperText, subText, tipText;
            StateCase sc = DecideState(CurrentSet.State, CurrentSet.RunMode, UIAUtil.HasScheduleSetting(CurrentSet), CurrentSet.HasError());
            UIAString.StateMessage(CurrentSet, sc, Z_TryAgain, out message, out helperText, out subText, out tipText);
            
            string yellowContent = string.Empty;
            #region DevExpress Ext Tool

            // Banner priority is a result-reset error first, then any Set error, then the locked
            // cases. Each case writes its RTF only when the text differs from prevYellowContent.
            if (CurrentSet.State == SetState.SCErrorResetResult)
            {
                yellowContent = UIAString.Z_RTF_Plain_Pre + Z_Reset_ResetResultError + UIAString.Z_RTF_Plain_Post;
                if (prevYellowContent != yellowContent)
                {
                    rchEdt.RtfFormatWithLink(yellowContent, new RichEditLink(Z_LinkText_ResetAgain, Z_LinkID_Reset));
                    prevYellowContent = yellowContent;
                }
                pnlTop.Visible = true;
            }
            else if (CurrentSet.HasError())
            {
                yellowContent = UIAString.Z_RTF_Plain_Pre + Z_Reset_NormalError + UIAString.Z_RTF_Plain_Post;
                if (prevYellowContent != yellowContent)
                {
                    rchEdt.RtfFormatWithLink(yellowContent, new RichEditLink(Z_LinkText_ResetWorkload, Z_LinkID_Reset));
                    prevYellowContent = yellowContent;
                }
                pnlTop.Visible = true;
            }
            else if (!noStart)
            {
                // In the locked branch, if neither inner condition matches, pnlTop.Visible is left
                // as it was.
                if (CurrentSet.State == SetState.SCAbortedSQL)
                {
                    yellowContent = UIAString.Z_RTF_Plain_Pre + Z_Aborted + UIAString.Z_RTF_Plain_Post;
                    if (prevYellowContent != yellowContent)
                    {
                        rchEdt.RtfFormatWithLink(yellowContent, new RichEditLink(Z_LinkText_EditCriteria, Z_LinkID_EditCriteria));
                        prevYellowContent = yellowContent;
                    }
                    pnlTop.Visible = true;
                }
                else if (CurrentSet.RunMode != RunMode.Stopped ||
                         CurrentSet.State != SetState.SCAllFilled &&
                         CurrentSet.State != SetState.SCFillingPlan &&
                         CurrentSet.State != SetState.SCFillingSQL &&
                         CurrentSet.State != SetState.SCPausedPlan &&
                         CurrentSet.State != SetState.SCPausingPlan)
                {
                    yellowContent = UIAString.Z_RTF_Plain_Pre + Z_Reset_ProcessStarted + UIAString.Z_RTF_Plain_Post;
                    if (prevYellowContent != yellowContent)
                    {
                        rchEdt.RtfFormatWithLink(yellowContent, new RichEditLink(Z_LinkText_ResetWorkload, Z_LinkID_Reset));
                        prevYellowContent = yellowContent;
                    }
                    pnlTop.Visible = true;
                }
            }
            else
            {
                pnlTop.Visible = false;
            }
            #endregion

            // Pausing means a pause is in progress for this Set (CheckPause marker hit) while
            // RunMode is already Stopped. While it holds, the Abort and Pause buttons are disabled
            // and the marquee takes the button's bounds.
            bool pausing = ConcurrentHit(CurrentSet.ID, Processing.CheckPause) && CurrentSet.RunMode == RunMode.Stopped;
            marqueeAbortPause1.Visible = false;
            if (pausing)
            {
                marqueeAbortPause1.Location = btnAbortPauseResume.Location;
                marqueeAbortPause1.Size = btnAbortPauseResume.Size;
                switch (CurrentSet.State)
                {
                    case SetState.SCAbortingSQL:
                        marqueeAbortPause1.Visible = false;
                        marqueeAbortPause1.Text = "Aborting SQL collection";
                        break;
                    case SetState.SCPausingPlan:
                        marqueeAbortPause1.Visible = false;
                        marqueeAbortPause1.Text = "Pausing SQL validation";
                        break;
                    default:
                        marqueeAbortPause1.Text = "";
                        break;
                }
            }
            else
            {
                marqueeAbortPause1.Text = "";
            }
            // The button's text, image and enabled state follow DecideAbortPauseResumeMode. Resume
            // stays enabled even while pausing.
            switch (DecideAbortPauseResumeMode())
            {
                case AbortPauseResumeMode.Abort:
                    btnAbortPauseResume.Visible = true;
                    btnAbortPauseResume.Enabled = !pausing;
                    btnAbortPauseResume.Text = "&Abort";
                    this.btnAbortPauseResume.Image = ZenmeMex.SQLSvr.UIA.Properties.Resources.qso_Abort;
                    break;
                case AbortPauseResumeMode.Pause:
                    btnAbortPauseResume.Visible = true;
                    btnAbortPauseResume.Enabled = !pausing;
                    btnAbortPauseResume.Text = "Pa&use";
                    this.btnAbortPauseResume.Image = ZenmeMex.SQLSvr.UIA.Properties.Resources.pause;
                    break;
                case AbortPauseResumeMode.Resume:
                    btnAbortPauseResume.Visible = true;
                    btnAbortPauseResume.Enabled = true;
                    btnAbortPauseResume.Text = "&Resume";
                    this.btnAbortPauseResume.Image = ZenmeMex.SQLSvr.UIA.Properties.Resources.resume;
                    break;
                default:
                    btnAbortPauseResume.Visible = false;
                    break;
            }
            switch (DecideCriteriaButtonMode())
            {
                case CriteriaButtonMode.View:
                    this.btnCriteria.Text = "&View Criteria";
                    break;
                case CriteriaButtonMode.EditDirectly:
                case CriteriaButtonMode.EditWithPrompt:
                    this.btnCriteria.Text = "&Edit Criteria";
                    break;
                default:
                    break;
            }

            // Restarted Sets show the restart button in place of View Process; after a
            // result-reset error both are hidden.
            btnRestart.Visible = (CurrentSet.State == SetState.SCRestarted);
            btnProcess.Visible = (CurrentSet.State != SetState.SCRestarted) && (CurrentSet.State != SetState.SCErrorResetResult);

            this.StatusMessage();
            this.RefreshProgressBar(CurrentSet);

            this.ResumeLayout();
        }

        /// <summary>
        /// Writes the state and progress text to the second status bar slot; an empty text is
        /// passed when there is no Set.
        /// </summary>
        private void StatusMessage()
        {
            string progressText = "";
            if (CurrentSet != null)
            {
                progressText = UIAString.ToStatusMessage(CurrentSet.State, CurrentSet.Progress);
            }          
            SetStatusText(TStatusBarID.Second, CurrentSet, progressText); 
        }



        /// <summary>
        /// Empties the grid, extra columns, focus and detail panes. It runs when the current Set
        /// changes to null.
        /// </summary>
        private void Clear()
        {
            gridControlSQL.DataSource = null;
            gridControlSQL.RefreshDataSource();

            ClearAllExtraColumns();
            FCurrentSQLID = null;
            ucExplainPlan1_ParsedPlan.Clear();
            sqlTextEditorCtrl1.SQLText = "";
            trlSQLStatistics.ClearNodes();
        }

        /// <summary>
        /// Load page content on show
        /// </summary>
        public override void LoadPageContent()
        {
            // If no SQL is loaded, it asks the controller asynchronously for only the SQL data
            // type, marking LoadSet as in progress. Otherwise it rebinds the grid, ensures the
            // columns exist and reloads the focused row's details.
            if (NeedLoad && CurrentSet != null)
            {
                if (!CurrentSet.SQLs.HasElement())
                {
                    Set actionSet = CurrentSet.IDCopy();
                    actionSet.Datatypes = new List<Datatype>();
                    actionSet.Datatypes.Add(Datatype.SQLs);
                    ConcurrentAdd(actionSet.ID, Processing.LoadSet);
                    ExecuteInController_Dispatcher(UIACommand.LoadSet, actionSet);
                }
                else
                {
                    RefreshForSQLsChange();
                    CreateAllExtraColumns(CurrentSet.SQLs);
                    LoadCurrentSQLDetail();
                }
            }
            base.LoadPageContent();
        }

        /// <summary>
        /// Replies for other Sets are ignored. On Error the LoadSet marker is removed and the
        /// details are loaded from what is already present; on Success the returned SQL are merged.
        /// </summary>
        private void ReturnLoadSet(CommandReturn aResult, Set aSet)
        {
            if (IsCurrent(aSet))
            {
                switch (aResult.Type)
                {
                    case ReturnType.Error:
                        {
                            ConcurrentRemove(aSet.ID, Processing.LoadSet);
                            if (!HasDetail())
                                LoadCurrentSQLDetail();
                            Endisable();
                            break;
                        }
                    case ReturnType.Success:
                        {
                            if (IsCurrent(aSet))
                            {
                                ReturnSQLList(aSet);
                                Endisable();
                            }
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Blocks navigation with a notice when collection finished with an empty list; a null list
        /// does not trigger the notice.
        /// </summary>
        private void btnProcess_Click(object sender, EventArgs e)
        {
            if (this.CurrentSet.State == SetState.SCAllFilled && this.CurrentSet.SQLs != null && this.CurrentSet.SQLs.Count == 0)
            {
                ZenmeMex.MessageBox.ShowMessage.Information("No SQL to work on. Restart with a different criteria to collect again.", "No SQL collected", MessageBoxButtons.OK);
                return;
            }

            Navigate(UIAControl.Process);
        }

        /// <summary>
        /// Edits are allowed only in the include column, and only for SQL marked InUse or
        /// IgnoreByUser. For IDs up to UpdatedPlanSQLID, rows with a system ignore are locked too.
        /// </summary>
        private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
        {
            WorkloadSQL sql = gridViewSQL.GetRow(gridViewSQL.FocusedRowHandle) as WorkloadSQL;

            if (sql != null && this.CurrentSet != null)
            {
                int sqlid = int.Parse(sql.ID);
                if (gridViewSQL.FocusedColumn == grdColIgnore)
                {
                    UserIgnore userIgnore = sql.UserIgnore;
                    SystemIgnore sysIgnore = sql.SystemIgnore;
                    switch (userIgnore)
                    {
                        case UserIgnore.InUse:
                        case UserIgnore.IgnoreByUser:
                            if (sqlid <= CurrentSet.UpdatedPlanSQLID)
                            {
                                e.Cancel = (sysIgnore == SystemIgnore.Duplicate || sysIgnore == SystemIgnore.PAProcessed || sysIgnore == SystemIgnore.SQLProfileProcessed);
                                break;
                            }
                            e.Cancel = false;
                            break;
                        default:
                            e.Cancel = true;
                            break;
                    }
                }
            }

        }

        /// <summary>
        /// Sends the rows' WorkloadSQL objects to the controller synchronously, then sets
        /// UserIgnore on those same objects. Those objects are the grid's row objects, so
        /// refreshing the rows shows the new flag.
        /// </summary>
        private void SetUserIgnore(UserIgnore ignore, IEnumerable<int> rowHandles)
        {
            IgnoreSQLs Param = new IgnoreSQLs();
            Param.Ignore = ignore;
            Param.Set = CurrentSet.IDCopy();
            Param.Set.SQLs = new WorkloadSQLs();

            foreach (int i in rowHandles)
            {
                WorkloadSQL sql = gridViewSQL.GetRow(i) as WorkloadSQL;
                Param.Set.SQLs.Add(sql);
            }

            ExecuteInController(UIACommand.IgnoreSQLs, Param);
            foreach (WorkloadSQL sql in Param.Set.SQLs)
            {
                sql.UserIgnore = ignore;
            }

            foreach (int i in rowHandles)
            {
                gridViewSQL.RefreshRow(i);
            }

            gridViewSQL.UpdateCurrentRow();
        }

        /// <summary>
        /// Applies to the selected rows; GetCurrentRowSQL lets the multi-select helper resolve the
        /// focused row.
        /// </summary>
        private void btnSetSQLInUse_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.SetUserIgnore(UserIgnore.InUse, GridMultiSelectBehavior.GetRowHandles(gridViewSQL, TActionScope.Selected, GetCurrentRowSQL));
        }

        private void btnSetSQLIgnore_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.SetUserIgnore(UserIgnore.IgnoreByUser, GridMultiSelectBehavior.GetRowHandles(gridViewSQL, TActionScope.Selected, GetCurrentRowSQL));
        }

        private void gridView1_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            TCommonPopupActions.GridView.ShowGridMenu(sender, e, popupMenu1, MousePosition, false, false);
        }

        #endregion


        /// <summary>
        /// Runs at most one queued reset per call. Only ResetCollect and ResetResult are dequeued;
        /// any other command at the head stays in the queue.
        /// </summary>
        private void HandleChainCommand()
        {
            if (this.CurrentSet != null && CurrentSet.UIPersist != null && 
                CurrentSet.UIPersist.ChainCommand != null && CurrentSet.UIPersist.ChainCommand.Count > 0)
            {
                UIACommand command = CurrentSet.UIPersist.ChainCommand.Peek();
                if (command == UIACommand.ResetCollect)
                {
                    CurrentSet.UIPersist.ChainCommand.Dequeue();
                    Action(Actions.ResetCollect, this.CurrentSet);
                }
                else if (command == UIACommand.ResetResult)
                {
                    CurrentSet.UIPersist.ChainCommand.Dequeue();
                    Action(Actions.ResetResult, this.CurrentSet);
                }
            }
        }

        /// <summary>
        /// Check if it has SQL detail already loaded
        /// </summary>
        /// <returns>true if it has SQL detail already loaded</returns>
        private bool HasDetail()
        {
            // True only when both the SQL text and the plan XML are non-empty; either one empty
            // means the details must be fetched again.
            return !string.IsNullOrEmpty(sqlTextEditorCtrl1.SQLText)
                && !string.IsNullOrEmpty(ucExplainPlan1_ParsedPlan.Xml);
        }
        #endregion

        #region Layout

        #region constants

        /// <summary>
        /// Each collect source has a grid layout file and a multiversion file.
        /// SaveMultiversionLayout and LoadMultiversionLayout choose the pair by
        /// CurrentSet.CollectCriteria.Source.
        /// </summary>
        private const string Z_Layout_Grid_PA = "UIACollectGrid_PA_Layout.xml";
        private const string Z_Layout_Grid_PA_Multiversion = "UIACollectGrid_PA_Multiversion.xml";
        private const string Z_Layout_Grid_SQLProfiler = "UIACollectGrid_SQLProfiler_Layout.xml";
        private const string Z_Layout_Grid_SQLProfiler_Multiversion = "UIACollectGrid_SQLProfiler_Multiversion.xml";
        private const string Z_Layout_Grid_PlanCache = "UIACollectGrid_PlanCache_Layout.xml";
        private const string Z_Layout_Grid_PlanCache_Multiversion = "UIACollectGrid_PlanCache_Multiversion.xml";
        private const string Z_Layout_Grid_Manual = "UIACollectGrid_Manual_Layout.xml";
        private const string Z_Layout_Grid_Manual_Multiversion = "UIACollectGrid_Manual_Multiversion.xml";
        private const string Z_Layout_Grid_SOSSE = "UIACollectGrid_SOSSE_Layout.xml";
        private const string Z_Layout_Grid_SOSSE_Multiversion = "UIACollectGrid_SOSSE_Multiversion.xml";

        private const string Z_Layout_Dock = "UIACollectDock.xml";
        private const string Z_Layout_Tree = "UIACollectTree.xml";
        private const string Z_Layout_Plan = "UIACollectPlan.xml";
        private const string Z_Layout_TextEditorBar = "UIACollectTextEditorBar.xml";

        #endregion constants

        /// <summary>
        /// Saves the dock, tree, plan and grid layouts. The grid part is skipped without a Set or
        /// criteria.
        /// </summary>
        public void SaveLayout()
        {
            SaveLoadLayout.SaveDockManager(this.dockManager1, Z_Layout_Dock);
            SaveLoadLayout.SaveTreeList(this.trlSQLStatistics, Z_Layout_Tree);
            this.ucExplainPlan1_ParsedPlan.SavePlanUserPreference(Z_Layout_Plan);
            SaveMultiversionLayout();
        }

        /// <summary>
        /// Loads the plan preference first, then the dock and tree layouts with
        /// rcLayouts.ResourceManager passed in, then the grid layout for the current source.
        /// </summary>
        public void LoadLayout()
        {
            this.ucExplainPlan1_ParsedPlan.LoadPlanUserPreference(Z_Layout_Plan);

            SaveLoadLayout.LoadDockManager(rcLayouts.ResourceManager, this.dockManager1, Z_Layout_Dock);
            SaveLoadLayout.LoadTreeList(rcLayouts.ResourceManager, this.trlSQLStatistics, Z_Layout_Tree);
            LoadMultiversionLayout();
        }

        /// <summary>
        /// Static so it can run without a control instance. It deletes the saved layout files and
        /// resets the plan layout.
        /// </summary>
        internal static void ResetLayout()
        {
            ucExplainPlan.ResetDefaultLayout(Z_Layout_Plan);
            SaveLoadLayout.DeleteLayout(Z_Layout_Dock);
            SaveLoadLayout.DeleteLayout(Z_Layout_Tree);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_SQLProfiler);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_SQLProfiler_Multiversion);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_PA);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_PA_Multiversion);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_PlanCache);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_PlanCache_Multiversion);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_Manual);
            SaveLoadLayout.DeleteLayout(Z_Layout_Grid_Manual_Multiversion);
            SaveLoadLayout.DeleteLayout(Z_Layout_TextEditorBar);
        }

        /// <summary>
        /// Sources outside the five listed save no grid layout. The sort modes are set back
        /// afterwards so gridViewSQL_CustomColumnSort keeps handling the name and include columns.
        /// </summary>
        public void SaveMultiversionLayout()
        {
            if (this.CurrentSet != null && this.CurrentSet.CollectCriteria != null)
            {
                switch (this.CurrentSet.CollectCriteria.Source)
                {
                    case CollectSource.SSSQLProfiler:

                        SaveLoadLayout.SaveGridViewAndMultiversionLayout(gridViewSQL, Z_Layout_Grid_SQLProfiler, Z_Layout_Grid_SQLProfiler_Multiversion);
                        break;
                    case CollectSource.SSPA:
                        SaveLoadLayout.SaveGridViewAndMultiversionLayout(gridViewSQL, Z_Layout_Grid_PA, Z_Layout_Grid_PA_Multiversion);
                        break;
                    case CollectSource.SSPlanCache:
                        SaveLoadLayout.SaveGridViewAndMultiversionLayout(gridViewSQL, Z_Layout_Grid_PlanCache, Z_Layout_Grid_PlanCache_Multiversion);
                        break;
                    case CollectSource.Manual:
                        SaveLoadLayout.SaveGridViewAndMultiversionLayout(gridViewSQL, Z_Layout_Grid_Manual, Z_Layout_Grid_Manual_Multiversion);
                        break;
                    case CollectSource.UserProfile:
                        SaveLoadLayout.SaveGridViewAndMultiversionLayout(gridViewSQL, Z_Layout_Grid_SOSSE, Z_Layout_Grid_SOSSE_Multiversion);
                        break;
                    default:
                        break;
                }
            }

            this.grdColSQLName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.grdColIgnore.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        }

        /// <summary>
        /// Without a Set or criteria nothing is loaded, so CreateAllExtraColumns and
        /// CurrentSetChanged call this again once a source is known.
        /// </summary>
        public void LoadMultiversionLayout()
        {
            if (this.CurrentSet != null && this.CurrentSet.CollectCriteria != null)
            {
                switch (this.CurrentSet.CollectCriteria.Source)
                {
                    case CollectSource.SSSQLProfiler:
                        SaveLoadLayout.LoadGridViewAndMultiversionLayout(rcLayouts.ResourceManager, gridViewSQL, Z_Layout_Grid_SQLProfiler, Z_Layout_Grid_SQLProfiler_Multiversion);
                        break;
                    case CollectSource.SSPA:
                        SaveLoadLayout.LoadGridViewAndMultiversionLayout(rcLayouts.ResourceManager, gridViewSQL, Z_Layout_Grid_PA, Z_Layout_Grid_PA_Multiversion);
                        break;
                    case CollectSource.SSPlanCache:
                        SaveLoadLayout.LoadGridViewAndMultiversionLayout(rcLayouts.ResourceManager, gridViewSQL, Z_Layout_Grid_PlanCache, Z_Layout_Grid_PlanCache_Multiversion);
                        break;
                    case CollectSource.Manual:
                        SaveLoadLayout.LoadGridViewAndMultiversionLayout(rcLayouts.ResourceManager, gridViewSQL, Z_Layout_Grid_Manual, Z_Layout_Grid_Manual_Multiversion);
                        break;
                    case CollectSource.UserProfile:
                        SaveLoadLayout.LoadGridViewAndMultiversionLayout(rcLayouts.ResourceManager, gridViewSQL, Z_Layout_Grid_SOSSE, Z_Layout_Grid_SOSSE_Multiversion);
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Subscribes once, on first load, to the static set-changing event, so the page clears
        /// itself when the Set becomes null.
        /// </summary>
        protected override void OnFirstLoad()
        {
            base.OnFirstLoad();
            UIAMidLvl.OnSetChanging += new CurrentSetChangeEventHandler(ucUIACollect_OnSetChanging);
        }

        void ucUIACollect_OnSetChanging(object sender, CurrentSetChangeEventArgs e)
        {
            if (e.NewSet == null)
            {
                this.Clear();
            }
        }

        /// <summary>
        /// A new Set may use another source, so the matching grid layout is loaded. A null Set is
        /// handled by ucUIACollect_OnSetChanging.
        /// </summary>
        protected override void CurrentSetChanged(CurrentSetChangeEventArgs aChangeInfo)
        {
            base.CurrentSetChanged(aChangeInfo);
            if (aChangeInfo.NewSet != null) LoadMultiversionLayout();
        }

        private void marqueeAbortPause1_EditValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills unbound cells. Extra columns read the dictionary named by Tag, using the key in
        /// UnboundExpression, while the include and note columns are computed from the ignore
        /// flags.
        /// </summary>
        private void gridViewSQL_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            WorkloadSQL aSQL = gridViewSQL.GetRow(e.RowHandle) as WorkloadSQL;

            if (aSQL != null)
            {
                if (e.Column.Tag != null)
                {
                    string sourceName = e.Column.Tag.ToString();
                    if (sourceName.Equals(C_SQLStat_ActualStatList))
                    {
                        e.Value = aSQL.ActualStatList.Total[e.Column.UnboundExpression];
                    }
                    else if (sourceName.Equals(C_SQLStat_SQLInfoList))
                    {
                        e.Value = aSQL.SQLInfoList[e.Column.UnboundExpression];
                    }
                    else if (sourceName.Equals(C_SQLStat_SQLKeyList))
                    {
                        e.Value = aSQL.SQLKeyList[e.Column.UnboundExpression];
                    }
                }
                if (e.Column == grdColIgnore)
                {
                    e.Value = this.GetSQLIncludeValue(aSQL);
                }
                else if (e.Column == grdColNote)
                {
                    e.Value = this.GetSQLIgnoreText(aSQL);
                }
            }
        }

        /// <summary>
        /// Both editor buttons go through Action so the Set's connection and database travel with
        /// the SQL text.
        /// </summary>
        private void sqlTextEditorCtrl1_OnClickOptimizeInSQLabBtn()
        {
            this.Action(Actions.OptimizeSQLInSQLab, this.CurrentSet);
        }

        private void sqlTextEditorCtrl1_OnClickOptimizeInSQLabBaselineBtn()
        {
            this.Action(Actions.OptimizeSQLInSQLLabPlanControl, this.CurrentSet);
        }

        /// <summary>
        /// The three system-ignore reasons take priority over the user flag, whatever
        /// UpdatedPlanSQLID is; every other row shows its user flag text.
        /// </summary>
        private string GetSQLIgnoreText(WorkloadSQL aSQL)
        {
            UserIgnore userIgnore = aSQL.UserIgnore;
            SystemIgnore sysIgnore = aSQL.SystemIgnore;
            string displayText = "";
            switch (sysIgnore)
            {
                case SystemIgnore.Duplicate:
                case SystemIgnore.PAProcessed:
                case SystemIgnore.SQLProfileProcessed:
                    displayText = SQLWorkloadString.ToDisplayText(sysIgnore);
                    break;
                default:
                    displayText = UIAString.ToDisplayText(userIgnore);
                    break;
            }

            return displayText;
        }

        /// <summary>
        /// Defaults to included. A system ignore on an ID up to UpdatedPlanSQLID excludes the SQL;
        /// otherwise IgnoreByUser excludes it and InUse includes it. With UpdatedPlanSQLID 3, a
        /// Duplicate SQL with ID "2" gives false.
        /// </summary>
        private bool GetSQLIncludeValue(WorkloadSQL aSQL)
        {
            bool value = true;
            if (this.CurrentSet != null && aSQL != null)
            {
                int sqlid = int.Parse(aSQL.ID);
                UserIgnore userIgnore = aSQL.UserIgnore;
                SystemIgnore sysIgnore = aSQL.SystemIgnore;
                bool systemIgnored = false;
                switch (sysIgnore)
                {
                    case SystemIgnore.Duplicate:
                    case SystemIgnore.PAProcessed:
                    case SystemIgnore.SQLProfileProcessed:
                        systemIgnored = sqlid <= CurrentSet.UpdatedPlanSQLID;
                        break;
                }
                if (systemIgnored)
                {
                    value = false;
                }
                else if (userIgnore == UserIgnore.InUse)
                {
                    value = true;
                }
                else if (userIgnore == UserIgnore.IgnoreByUser)
                {
                    value = false;
                }
            }

            return value;
        }

        /// <summary>
        /// Checking the box marks the focused row InUse, and unchecking marks it IgnoreByUser.
        /// </summary>
        private void repositoryItemCheckEdit_Ignore_CheckedChanged(object sender, EventArgs e)
        {
            bool chk = (sender as CheckEdit).Checked;
            if (chk)
            {
                this.SetUserIgnore(UserIgnore.InUse, GridMultiSelectBehavior.GetRowHandles(gridViewSQL, TActionScope.Focused, GetCurrentRowSQL));
            }
            else
            {
                this.SetUserIgnore(UserIgnore.IgnoreByUser, GridMultiSelectBehavior.GetRowHandles(gridViewSQL, TActionScope.Focused, GetCurrentRowSQL));
            }
        }

        /// <summary>
        /// The Reset link asks for confirmation. While a process is working and a collect or advise
        /// check is active, ResetResult is queued and a pause is sent; ReturnUIAMain runs the
        /// queued reset through HandleChainCommand once the command ends.
        /// </summary>
        private void rchEdt_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            QLinkClickedEventArgs le = e as QLinkClickedEventArgs;
            if (le != null)
            {
                if (le.LinkID.Equals(Z_LinkID_Reset))
                {
                    if (MessageBox.ShowMessage.Warning(rcUIA.Warn_ResetResult, MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // ResetResult and gen are asynchronous action
                        if (UIAState.IsProcessWorking(CurrentSet.State))
                        {
                            if (ConcurrentHit(CurrentSet.ID, Processing.CheckCollect) || ConcurrentHit(CurrentSet.ID, Processing.CheckAdvise))
                            {
                                CurrentSet.UIPersist.ChainCommand = new Queue<UIACommand>();
                                CurrentSet.UIPersist.ChainCommand.Enqueue(UIACommand.ResetResult);
                                DispatchPause(CurrentSet);
                                return;
                            }
                        }

                        this.ResetResult(CurrentSet);
                    }
                }
                else if (le.LinkID.Equals(Z_LinkID_EditCriteria))
                {
                    // Reuses the button's click path, so the edit criteria link follows
                    // DecideCriteriaButtonMode exactly like the button.
                    btnCriteria.PerformClick();
                }
            }
        }

        /// <summary>
        /// Sorts the name column by numeric ID, so ID "3" before "10" gives 3 - 10 = -7 and not
        /// string order. The include column puts ignored SQL after included SQL and breaks ties by
        /// ID.
        /// </summary>
        private void gridViewSQL_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            WorkloadSQL a1 = e.RowObject1 as WorkloadSQL;
            WorkloadSQL a2 = e.RowObject2 as WorkloadSQL;

            if (e.Column == grdColSQLName)
            {
                e.Handled = true;
                e.Result = int.Parse(a1.ID) - int.Parse(a2.ID);
            }

            else if (e.Column == grdColIgnore)
            {
                e.Handled = true;

                bool isIgnore1 = this.IsIgnore(a1);
                bool isIgnore2 = this.IsIgnore(a2);

                if (isIgnore1 ^ isIgnore2)
                {
                    if (isIgnore1) e.Result = 1;
                    if (isIgnore2) e.Result = -1;
                }
                else
                {
                    e.Result = int.Parse(a1.ID) - int.Parse(a2.ID);
                }
            }
        }

        /// <summary>
        /// The reverse of GetSQLIncludeValue for sorting. System-ignored rows up to
        /// UpdatedPlanSQLID count as ignored, then the user flag decides, and anything else counts
        /// as not ignored.
        /// </summary>
        private bool IsIgnore(WorkloadSQL sql)
        {
            if (this.CurrentSet != null && sql != null)
            {
                int sqlid = int.Parse(sql.ID);
                switch (sql.SystemIgnore)
                {
                    case SystemIgnore.Duplicate:
                    case SystemIgnore.PAProcessed:
                    case SystemIgnore.SQLProfileProcessed:
                        if (sqlid <= CurrentSet.UpdatedPlanSQLID)
                        {
                            return true;
                        }
                        break;
                }
                switch (sql.UserIgnore)
                {
                    case UserIgnore.InUse:
                        return false;
                    case UserIgnore.IgnoreByUser:
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Opens the fixed SQL help topic this control uses for the plan pane.
        /// </summary>
        private void ucPlan_ShowPlanHelp()
        {
            TSqlsvrCommon.ShowSqlHelpTopic(this, 1153);
        }
	}
}
