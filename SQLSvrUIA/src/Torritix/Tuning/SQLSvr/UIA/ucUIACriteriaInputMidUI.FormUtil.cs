/*
 * Runs the criteria input page for a workload collection: it checks the chosen source connection
 * and its privileges, and it routes messages from the controller and sibling controls to the
 * current Set and its charts. ExecuteInUIFromUserControl is the single entry point and dispatches
 * on the runtime type of the action: a CommandReturn, a ControllerAction or a UIToUI request. Each
 * command-return handler ignores results for sets other than the current one. It sets a loading
 * title on Starting, fills charts on Partial and sets a loaded title on Succeeded. Most paths end
 * with Endisable to recompute control state. The handlers share state through CurrentSet, FSource,
 * HandleChartTitileMessage and the snapshot selection lists PASelectSnaphots,
 * SQLProfileSelectSnaphots and FTotalSnapshots.
 */
using System;
using System.Collections.Generic;

namespace Torritix.Tuning.SQLSvr.UIA
{
	using Torritix.Tuning.Common;
	using Torritix.Tuning.SQLSvr.Common;
	using Torritix.Tuning.MessageBox;
	using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
	using Torritix.Tuning.SQLSvr.SQLWorkload;
	using Torritix.Tuning.SQLWorkload;
	using Torritix.Tuning.SQLSvr.Business.Common;
	
	public partial class ucUIACriteriaInputMidUI: UIAPageMidLvl
	{
		#region Handler
		/// <summary>
		/// Returns whether the source connection is usable, and also stores that result in
		/// UseConnectionAction. Connection work only happens while the user is changing the value
		/// and a profile is chosen. In every case, cached database values are then cleared, enabled
		/// state is recomputed and both charts are refreshed.
		/// </summary>
		private bool UseConnection()
		{
			string loc_connProfValue = GetSourceConnectionProfile();
			bool Result = false;
			// When this gate fails, Result stays false, but the cleanup steps after the block
			// still run.
			if (this.UserChanging && !string.IsNullOrEmpty(loc_connProfValue))
			{
				Result = IsConnected(loc_connProfValue);
				if (!Result)
				{
					pictureBoxSourceConn.Visible = false;
					lblSourceConnWarning.Visible = true;
					// This flag is true only while the check below runs and is lowered right after
					// it.
					this.IsCheckConnectionOfSelfConnectionEdit = true;
					lblSourceConnWarning.Text = "Connecting...";
					// The connect link is shown exactly when the warning label is hidden.
					hypConnect.Visible = !lblSourceConnWarning.Visible;
					// Repaints now so that "Connecting..." is visible before the synchronous
					// CheckConnection call blocks the UI thread.
					this.Refresh();
					UseConnectionAction = Result = CheckConnection(loc_connProfValue);
					this.IsCheckConnectionOfSelfConnectionEdit = false;
					lblSourceConnWarning.Visible = false;
					pictureBoxSourceConn.Visible = false;
					hypConnect.Visible = !lblSourceConnWarning.Visible;
					if (Result)
					{
						// Only after a successful new connection does the chooser reload its
						// connection information.
						ucChooseConnectionSource.GetConnectionInfo();
					}
				}
				else
				{
					// Even an existing connection is re-checked, so UseConnectionAction reflects
					// the current state.
					UseConnectionAction = Result = CheckConnection(loc_connProfValue);
				}
				// Runs on both paths, whether or not the check succeeded.
				CheckPrivilegeUpdateSchemaUpdateChart(loc_connProfValue);
			}
			ClearCachedDBValues(loc_connProfValue);
			Endisable();
			// Re-reads the profile instead of reusing the local value, so the charts follow
			// whatever the chooser now holds.
			RefleshBothChar(this.GetSourceConnectionProfile());
			return Result;
		}

		/// <summary>
		/// Returns true only for a non-empty profile whose privileges could be read. For PlanCache
		/// and Spotlight sources whose criteria validate, it also requires the ViewServerState
		/// privilege. UIAPriv stays a default ConnectionPrivilege whenever no privilege is read.
		/// </summary>
		private bool CheckPrivilege(string connprof, out ConnectionPrivilege UIAPriv)
		{
			UIAPriv = new ConnectionPrivilege();
			bool Result = true;
			if (!string.IsNullOrEmpty(connprof))
			{
				string errMsg;
				ConnectionPrivilege? priv;

				try
				{
					// An exception here is caught and turned into a false result with no
					// privilege.
					TConnectionManager.GetPrivilege(connprof, out errMsg, out priv);
				}
				catch(Exception exp)
				{
					Result = false;
					priv = null;
					errMsg = exp.Message;
				}
				if (priv.HasValue)
				{
					UIAPriv = priv.Value;
					// Caches the latest privilege per profile, overwriting any earlier entry.
					LatestPriv[connprof] = UIAPriv;
					bool Priv = true;
					switch (this.FSource)
					{
						case CollectSource.PlanCache:
							// When the plan cache criteria are not valid, the check is skipped, so
							// Result stays true and the warning icon and label are left as they
							// were.
							if (!this.IsPlanCacheValided())
								break;
							Priv = UIAPriv.ServerRolePriv.HasPriv_ViewServerState;
							if (Priv)
							{
								pictureBoxSourceConn.Visible = lblSourceConnWarning.Visible = false;
							}
							else
							{
								Result = false;
								pictureBoxSourceConn.Visible = lblSourceConnWarning.Visible = true;
								// Shows the warning icon and label together with the no-permission
								// text, and the method returns false.
								lblSourceConnWarning.Text = Z_NoPermission;
							}
							break;
						case CollectSource.SpotlightStatisticRepository:
							// Same rule as the plan cache branch, gated on the Spotlight
							// validation instead.
							if (!this.IsSoSSValidated())
								break;
							Priv = UIAPriv.ServerRolePriv.HasPriv_ViewServerState;
							if (Priv)
							{
								pictureBoxSourceConn.Visible = lblSourceConnWarning.Visible = false;
							}
							else
							{
								Result = false;
								pictureBoxSourceConn.Visible = lblSourceConnWarning.Visible = true;
								lblSourceConnWarning.Text = Z_NoPermission;
							}
							break;
					}
				}
				else
				{
					Result = false;
				}
			}
			else
			{
				Result = false;
			}
			return Result;
		}

		/// <summary>
		/// Result stays null except for GetConnectionForScan and GetDatabaseForScan, which return
		/// strings. Set1 is null whenever aObject is not a Set.
		/// </summary>
		public override object ExecuteInUIFromUserControl(object aAction, object aObject)
		{
			object Result = null;
			Set Set1 = aObject as Set;
			if (aAction is CommandReturn)
			{
				CommandReturn CR = aAction as CommandReturn;
				UIACommand RetUICommand = CR.Command;
				switch (RetUICommand)
				{
					// Both commands share the day-workload handler.
					case UIACommand.GetDayWorkload:
					case UIACommand.UIAGetSQLPrilferGraph:
						this.ReturnGetDayWorkload(CR, aObject);
						break;
					case UIACommand.GetSGAGraph:
						this.ReturnGetSGAGraph(CR, aObject);
						break;
					case UIACommand.GetSOSSEGraph:
						this.ReturnGetSOSSEGraph(CR, aObject);
						break;
					case UIACommand.GetAWRSummary:
						this.ReturnGetAWRSummary(CR, aObject);
						break;
					case UIACommand.OpenSQLProfilerTraceObj:
						this.ReturnOpenTraceFile(CR, aObject);
						break;
				}
				// Runs after every command return, including commands that no case here handles.
				this.CurrentPageEndisable();
			}
			else if (aAction is ControllerAction)
			{
				ControllerAction UIControllerAction = (ControllerAction)aAction;
				switch (UIControllerAction)
				{
					// These four actions need no work on this page.
					case ControllerAction.UpdateSetRunMode:
						break;
					case ControllerAction.UpdateConnectionProfile:
						break;
					case ControllerAction.CloseAllOpenedSet:
						break;
					case ControllerAction.UpdateSetID:
						break;
					case ControllerAction.UpdateSetState:
						// Only state changes for the current set are copied in.
						if (!IsCurrent(Set1))
							break;
						CurrentSet.State = Set1.State;
						Endisable();
						break;
					case ControllerAction.NewSetForWorkflow:
						// The direct cast throws if aObject is another type.
						WFSJobToUIA jobConP = (WFSJobToUIA)aObject;
						// Holds the parsing database and then the parsing user, in that order,
						// keyed by the current set ID. A repeat call replaces the earlier entry.
						List<string> tempDBAndUserList = new List<string>(2);
						tempDBAndUserList.Add(jobConP.ParsingDatabase);
						tempDBAndUserList.Add(jobConP.ParsingUser);
						if (!this.DBAndUserFromOtherModule.ContainsKey(CurrentSet.ID))
						{
							this.DBAndUserFromOtherModule.Add(CurrentSet.ID, tempDBAndUserList);
						}
						else
							this.DBAndUserFromOtherModule[CurrentSet.ID] = tempDBAndUserList;
                        if (CheckConnection(jobConP.ConProfile))
                        {
                            try
                            {
                                // Detaches the changing handler so that setting EditValue in code
                                // does not run the user-change path. The finally block reattaches
                                // it even if EnsureMatch throws.
                                ucChooseConnectionSource.lkpConnection.EditValueChanging -= new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ucChooseConnectionSource_OnSelectedGroupChanging);
                                ucChooseConnectionSource.lkpConnection.EditValue = ucChooseConnectionSource.EnsureMatch(jobConP.ConProfile);
                            }
                            finally
                            {
                                ucChooseConnectionSource.lkpConnection.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ucChooseConnectionSource_OnSelectedGroupChanging);
                            }
                            // Both charts learn the connection state before UseConnection
                            // refreshes them.
                            ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
                            ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
                            UseConnection();
                        }
                        // Runs whether or not the workflow connection check succeeded.
                        Endisable();
						break;
					case ControllerAction.UpdateSetName:
						if (Set1 == null || string.IsNullOrEmpty(Set1.Name) || !IsCurrent(Set1))
							break;
						textEditWorkloadName.Text = Set1.Name;
						break;
					case ControllerAction.UpdateSQLProfileSummary:
						if (Set1 == null || !IsCurrent(Set1))
							break;
						CurrentSet.CollectCriteria = Set1.CollectCriteria;
						break;
					case ControllerAction.UpdateErrorMessage:
						if (Set1 == null || !IsCurrent(Set1))
							break;
						CurrentSet.ErrorMessage = Set1.ErrorMessage;
						break;
					case ControllerAction.UpdateCollectionCriteria:
						if (Set1 == null || !IsCurrent(Set1))
							break;
						CurrentSet.CollectCriteria = Set1.CollectCriteria;
						break;
				}
			}
			else if (aAction is UIToUI)
			{
				UIToUI UCAction = (UIToUI)aAction;
				switch (UCAction)
				{
					case UIToUI.PreserveCollectCriteria:
						// Nothing is saved without a current set or with an invalid source.
						if (CurrentSet == null || FSource == CollectSource.Invalid)
							break;
						Set current = GrabInputValues();

						// always show a total number selected snapshot

						if (FSource == CollectSource.PerformanceAdvisor || FSource == CollectSource.File)
						{
							// PerformanceAdvisor and File take the snapshot IDs from the running
							// totals, and Spotlight takes them from the item chart. Other sources
							// keep what GrabInputValues filled in.
							current.CollectCriteria.SnapIDs = GetTotalSnapshots();
						}
						else if (FSource == CollectSource.SpotlightStatisticRepository)
						{
							current.CollectCriteria.SnapIDs = ucCriteriaItemChart1.GetData();
						}
						SaveCollectCriteria(current, CurrentSet.State);
						break;
					case UIToUI.CollectCriteriaStartingSource:
						// Clears every selection list and the date before switching, so the
						// previous source's snapshots don't carry over. The default name and the
						// chart refresh must follow SwitchSource, because both read the new
						// FSource.
						Clear();
						PASelectSnaphots.Clear();
						SQLProfileSelectSnaphots.Clear();
						FTotalSnapshots.Clear();
						ucCriteriaTimeChart1.Date.EditValue = null;
						// aObject must be a boxed CollectSource here.
						SwitchSource((CollectSource)(aObject));
						this.SourceSpecificDefaultName();
						RefreshChart(ChartDataMatchType.All, true);
						Endisable();
						break;
					case UIToUI.GetConnectionForScan:
                        Result = GetSourceConnectionProfile();
						break;
					case UIToUI.ResetCollect:						
						// Only the PerformanceAdvisor and File sources hold snapshot selections to
						// drop. Each of them also resets the snapshot link text and repopulates
						// the date combo.
						switch (FSource)
						{
							case CollectSource.PerformanceAdvisor:
								PASelectSnaphots.Clear();
								FTotalSnapshots.Clear();
								ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();

								ucCriteriaTimeChart1.PopulateDateCombox(true, null, string.Empty);

								break;
							case CollectSource.File:
								FTotalSnapshots.Clear();
								SQLProfileSelectSnaphots.Clear();
								ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();

								ucCriteriaTimeChart1.PopulateDateCombox(true, null, string.Empty);

								break;
						}
						// For non-File sources, an already connected profile is reused without
						// asking. Otherwise the user is asked with Yes/No, and No leaves the page
						// disconnected. File sources only redraw the chart.
						if (FSource != CollectSource.File)
						{
							if (IsConnectedAlready(GetSourceConnectionProfile()))
							{
								UseConnection();
							}
							else if (ShowMessage.Confirmation("The SQL Workload has been cleared. " + System.Environment.NewLine + "Reconnect to " + ReverseConnectionString(GetSourceConnectionProfile()) + "?", "Connection", "", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
							{
								UseConnection();
							}
						}
						else
						{
							RefreshChart(ChartDataMatchType.All, true);
						}
						if (FSource == CollectSource.SpotlightStatisticRepository)
						{
							// Spotlight additionally refills its instance and snapshot-time
							// popups.
							this.ResetCollectSOSSE();
						}
						Endisable();
						break;
					case UIToUI.GetDatabaseForScan:
                        // Starts from the chosen database name. For PerformanceAdvisor and
                        // Spotlight, an empty choice falls back to the connection's current
                        // database. Other sources return the chosen name unchanged, even if it is
                        // empty.
                        string dbNameSelected = GetSourceDatabaseName();
						switch (FSource)
						{
							case CollectSource.PerformanceAdvisor:
                                
                                using (TScanDBAccessHelper dbAccessHelper = new TScanDBAccessHelper(GetSourceConnectionProfile()))
                                {
									// When ConnHandle is -1, the chosen name is kept as it is.
									if (dbAccessHelper.ConnHandle != -1)
										dbNameSelected = string.IsNullOrEmpty(dbNameSelected) ?  dbAccessHelper.CurrentDatabase : dbNameSelected;
								}
								break;
							case CollectSource.SpotlightStatisticRepository:
                                using (TScanDBAccessHelper dbAccessHelper = new TScanDBAccessHelper(GetSourceConnectionProfile()))
                                {
									if (dbAccessHelper.ConnHandle != -1)
										dbNameSelected = string.IsNullOrEmpty(dbNameSelected) ?  dbAccessHelper.CurrentDatabase : dbNameSelected;
								}
								break;
						}

                        Result = dbNameSelected;
						break;
				}
			}
			return Result;
		}
		#endregion
		#region UserControl

        /// <summary>
        /// Shows the wait cursor while loading. The finally block restores the default cursor even
        /// if a lookup throws. The instance popup is filled first, then the snapshot-time popup,
        /// then the chart is redrawn.
        /// </summary>
        private void ResetCollectSOSSE()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                List<string> sosInstanceList = GetDBValuesSOSSEArgument("SOSSEInstance");
                this.ucCriteriaSoSSE.FillInstancePopup(sosInstanceList);

                List<string> relatedDataList = GetDBValuesSOSSEArgument("SOSSESnapshotTime");
                this.ucCriteriaSoSSE.FillSnapshotTimePopup(relatedDataList);

                this.RefreshSoSSEChart();
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

		private void SourceSpecificDefaultName()
		{
			// Asks the base page for a default workload name for the current FSource.
			object tempDefName = base.BaseExecuteUIToUI(UIToUI.GetDefaultWorkloadName, UIAControl.Desc, FSource);
			textEditWorkloadName.Text = tempDefName.ToString();
			textEditWorkloadName.Focus();
            // Saves the new name right away instead of waiting for user edits.
            this.SaveSetName();
		}

        //make sure that the df2's snaphots Select stats is df1's snapshots Select stats
        private void MergeSnaphotsSelectProperty(List<SnapshotStat> currentList,List<SnapshotStat> beforeSelectList)
        {
            // Only ever sets Selected to true and never clears it. It stops at the first equal
            // entry, using SnapshotStat.Equals. For example, with current [A,B,C] and earlier [B],
            // only B is marked, and A and C keep their prior flags.
            foreach (SnapshotStat statCu in currentList)
            {
                foreach (SnapshotStat statBSelect in beforeSelectList)
                {
                    if (statCu.Equals(statBSelect))
                    {
                        statCu.Selected = true;
                        break;
                    }
                }
            }
        }

		/// <summary>
		/// Handles a day-workload or graph command return for the current set. The date comes from
		/// the set's criteria and is used in every title.
		/// </summary>
		private void ReturnGetDayWorkload(CommandReturn aResult, object aObject)
		{
			Set theSet = aResult.Argument as Set;
			DateTime CAGetDay = theSet.CollectCriteria.Date;
			if (IsCurrent(theSet))
			{
				switch (aResult.Type)
				{
					case ReturnType.Starting:
						// While this flag is true, the loading title stays in place until
						// Succeeded clears it.
						HandleChartTitileMessage = true;

						ucCriteriaTimeChart1.SetStatChartMainTitle("Loading workload on " + CAGetDay.ToLongDateString() + "...");
						ucCriteriaTimeChart1.SetSQLCountChartMainTitle("Loading workload on " + CAGetDay.ToLongDateString() + "...");
						Endisable();
						break;
					case ReturnType.Succeeded:
						HandleChartTitileMessage = false;
                        ChartDataMatchType matchType = IsCriteriaMatchCurrent(theSet);
						ucCriteriaTimeChart1.SetStatChartTitleLoaded(CAGetDay, matchType);
						Endisable();
						break;
					case ReturnType.Succeeded_NoResult:
					case ReturnType.Failed:
						Endisable();
						break;

					case ReturnType.Partial:
						// A Partial return carries the snapshot batch in aObject. A non-List value
						// is ignored entirely, including the Endisable call.
						List<SnapshotStat> CASnapshots = aObject as List<SnapshotStat>;

                        matchType = IsCriteriaMatchCurrent(theSet);

						if (CASnapshots != null)
						{
							switch (FSource)
							{
								case CollectSource.PerformanceAdvisor:
								{
                                    CollectCriteria uiacri = new CollectCriteria();
                                    ucCriteriaPA1.GrabInputValues(uiacri);
                                    List<SnapshotStat> tempStats;
                                    // Looks up the earlier selection for this profile, filter
                                    // values and combo date. Merging it first makes restored
                                    // selections appear in the chart.
                                    TryGetStoredDateSelectSnaphotsPA(PASelectSnaphots, GetSourceConnectionProfile(), "PASnaphots", uiacri.PADBValue, uiacri.DBUserValue, uiacri.ProgramValue, uiacri.PAClientInfoValue,ucCriteriaTimeChart1.ComboDateTime.ToShortDateString(), out tempStats);
                                    if(tempStats!=null)
                                    {
                                        MergeSnaphotsSelectProperty(CASnapshots,tempStats);
                                    }
                                    // The batch is stored only when the new data extends the
                                    // current criteria.
                                    if (matchType == ChartDataMatchType.Incremental)
                                    {
                                        StoreSelectSnaphotsPA(FTotalSnapshots, GetSourceConnectionProfile(), "PASnaphots", uiacri.PADBValue, uiacri.DBUserValue, uiacri.ProgramValue, uiacri.PAClientInfoValue, ucCriteriaTimeChart1.ComboDateTime.ToShortDateString(), CASnapshots);
                                    }
									break;
								}
								case CollectSource.File:
								{
                                    CollectCriteria uiacri = new CollectCriteria();
                                    ucCriteriaSQLProfiler.GrabInputValues(uiacri);
                                    List<SnapshotStat> tempStats;
                                    // File sources key their stored selection on the profile
                                    // location rather than on a connection profile.
                                    TryGetStoredDateSQLProfSelectSnaphots(SQLProfileSelectSnaphots, GetProfileLocation(), "SQLProSnaphots", uiacri.ProfilerSummary.Database, uiacri.ProfilerSummary.User, uiacri.ProfilerSummary.ApplicationName, ucCriteriaTimeChart1.ComboDateTime.ToShortDateString(), out tempStats);
                                    if (tempStats != null)
                                    {
                                        MergeSnaphotsSelectProperty(CASnapshots, tempStats);
                                    }
                                    if (matchType == ChartDataMatchType.Incremental)
                                    {
                                        StoreSQLProfSelectSnaphots(FTotalSnapshots, GetProfileLocation(), "SQLProSnaphots", uiacri.ProfilerSummary.Database, uiacri.ProfilerSummary.User, uiacri.ProfilerSummary.ApplicationName, ucCriteriaTimeChart1.ComboDateTime.ToShortDateString(), CASnapshots);
                                    }
									break;
								}
                                case CollectSource.PlanCache:
									break;
                                case CollectSource.SpotlightStatisticRepository:
                                    break;              
							}
							// All fills both the CPU and IO charts. New fills only the CPU chart,
							// with entries that are also in the totals: for example, batch [A,B,C]
							// with totals [B,D] gives [B]. Incremental fills only the IO chart.
							// Unknown draws nothing.
							switch (matchType)
							{
								case ChartDataMatchType.All:
									ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.CPU, CASnapshots, TimeslotChartTitle(CAGetDay));
                                    ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.IO, CASnapshots, TimeslotChartTitle(CAGetDay));
									break;
                                case ChartDataMatchType.New:
                                    List<SnapshotStat> newList = new List<SnapshotStat>();
                                    List<SnapshotStat> selectedList = GetTotalSnapshots();
                                    foreach (SnapshotStat stat in CASnapshots)
                                    {
                                        if (selectedList.Contains(stat))
                                        {
                                            newList.Add(stat);
                                        }
                                    }
                                    ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.CPU, newList, TimeslotChartTitle(CAGetDay));
									break;
								case ChartDataMatchType.Incremental:
                                    ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.IO, CASnapshots, TimeslotChartTitle(CAGetDay));
									break;
								case ChartDataMatchType.Unknown:
									break;
							}
						    Endisable();
						}
						break;
				}
			}
		}

		/// <summary>
		/// Tracks a trace-file or trace-table read for the current set. Starting shows the abort
		/// panel and registers SQLProfilerRead. Each ending type hides the panel and removes
		/// SQLProfilerRead.
		/// </summary>
		private void ReturnOpenTraceFile(CommandReturn aResult, object aObject)
		{
			Set theSet = aResult.Argument as Set;
			if (IsCurrent(theSet))
			{
				switch (aResult.Type)
				{
					case ReturnType.Starting:
						pnlAbort.Visible = true;
						HandleChartTitileMessage = true;
						// Each ending case removes this entry again. Succeeded also removes Pause.
						ConcurrentAdd(theSet.ID, Processing.SQLProfilerRead);

						ucCriteriaTimeChart1.SetSQLCountChartMainTitle("Opening trace file or table on " + System.DateTime.Today.ToLongDateString() + "...");
						ucCriteriaTimeChart1.SetStatChartMainTitle("Opening trace file or table on " + System.DateTime.Today.ToLongDateString() + "...");

						Endisable();
						break;
					case ReturnType.Succeeded:
						pnlAbort.Visible = false;
						HandleChartTitileMessage = false;
						// Loads the database list from the read trace so the user can pick the
						// filters named in the titles below.
						ucCriteriaSQLProfiler.GetProfileDatabaseInfoFromEngine();
						ConcurrentRemove(theSet.ID, Processing.SQLProfilerRead);
						ConcurrentRemove(theSet.ID, Processing.Pause);                        
						ucCriteriaTimeChart1.SetSQLCountChartMainTitle("Select database,login name,datetime to display SQL Profiler information");
						ucCriteriaTimeChart1.SetStatChartMainTitle("Select database,login name,datetime to display SQL Profiler information");                        
						Endisable();
						break;
					case ReturnType.Succeeded_NoResult:
					case ReturnType.Failed:
						pnlAbort.Visible = false;
						ConcurrentRemove(theSet.ID, Processing.SQLProfilerRead);
						Endisable();
						break;
					case ReturnType.Partial:
						// Partial returns only refresh control state, and only when they carry a
						// Set.
						if (aObject is Set)
						{
							Endisable();
						}
						break;
				}
			}
		}
		/// <summary>
		/// Drives only the SQL count chart, using the date in the set's collection criteria.
		/// </summary>
		private void ReturnGetAWRSummary(CommandReturn aResult, object aObject)
		{
			Set theSet = aResult.Argument as Set;

			if (IsCurrent(theSet))
			{
				switch (aResult.Type)
				{
					case ReturnType.Starting:
						HandleChartTitileMessage = true;
						ucCriteriaTimeChart1.SetSQLCountChartMainTitle("Loading summary on " + theSet.CollectCriteria.Date.ToLongDateString() + "...");
						Endisable();
						break;
					case ReturnType.Succeeded:
						HandleChartTitileMessage = false;
						ucCriteriaTimeChart1.SetSQLCountChartTitleLoaded(theSet.CollectCriteria.Date);
						Endisable();
						break;
					case ReturnType.Succeeded_NoResult:
					case ReturnType.Failed:
						Endisable();
						break;
					case ReturnType.Partial:
						List<SnapshotStat> list = aObject as List<SnapshotStat>;

						if (list != null)
						{
							if (list != null)
							{
								// Drops a batch that arrives after the user has moved to another
								// date.
								if (GetCurrentDate() == theSet.CollectCriteria.Date)
								{
									ucCriteriaTimeChart1.PopulateSQLCountChart(list);
									Endisable();
								}
							}
						}
						break;
				}
			}
		}
        /// <summary>
        /// Returns a new list in the original order, with the entry of that special ID moved to the
        /// end. If several entries share that ID, only the last one is kept. For example, [X,S,Y]
        /// gives [X,Y,S].
        /// </summary>
        private List<SnapshotStat> SortSnapsForChartItem(List<SnapshotStat> aList)
        {
            List<SnapshotStat> newList = new List<SnapshotStat>();
            SnapshotStat specialStat = null;
            foreach (SnapshotStat stat in aList)
            {
                if (stat.ID != "Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER")
                {
                    newList.Add(stat);
                }
                else
                {
                    specialStat = stat;
                }
            }
            if (specialStat != null)
                newList.Add(specialStat);
            return newList;
        }
        /// <summary>
        /// Handles Spotlight graph returns, matching on the set ID rather than the whole Set.
        /// </summary>
        private void ReturnGetSOSSEGraph(CommandReturn aResult, object aObject)
        {
            Set aSet = aResult.Argument as Set;

            if (IsCurrentSetID(aSet.ID))
            {
                switch (aResult.Type)
                {
                    case ReturnType.Starting:
                        HandleChartTitileMessage = true;
                        this.ucCriteriaItemChart1.SetChartMainTitle("Loading Spotlight Statistic Repository statistics....", null);
                        Endisable();
                        break;
                    case ReturnType.Succeeded:
                        HandleChartTitileMessage = false;
                        // The loaded title always uses the Incremental match type.
                        this.ucCriteriaItemChart1.SetChartTitleLoaded(ChartDataMatchType.Incremental);
                        Endisable();
                        break;
                    case ReturnType.Succeeded_NoResult:
                    case ReturnType.Failed:
                        Endisable();
                        break;
                    case ReturnType.Partial:
                        List<SnapshotStat> list = aObject as List<SnapshotStat>;

                        if (list != null)
                        {
                            // move the special shared SQL entry to the end
                            List<SnapshotStat> tempList = SortSnapsForChartItem(list);
                            // The empty-snapshot trim is applied to the sorted copy before it is
                            // charted.
                            Torritix.Tuning.SQLWorkload.ucWorkloadChartBase.TrimEmptySnap(tempList);
                            this.ucCriteriaItemChart1.PopulateWorkloadChart(ChartDataType.IO, tempList, SGAChartTitle());
                            this.ucCriteriaItemChart1.SetDataFromQuery(tempList);
                            // Clears every selection before re-selecting the entries that match
                            // the plan cache value, so no stale selection is left.
                            ucCriteriaItemChart1.UnSelectedAllSnapsSS();
                            this.ucCriteriaItemChart1.SetSelectedData(ucCriteriaPlanCache.GetValue(FSGAValue));
                            Endisable();

                        }
                        break;
                }
            }
        }
		#endregion
		}
}
