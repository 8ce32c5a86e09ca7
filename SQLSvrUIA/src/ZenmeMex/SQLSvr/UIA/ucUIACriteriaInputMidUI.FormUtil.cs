/*
 * Connects the criteria screen to its source connection, checks permissions, and applies results
 * and messages from the rest of the module to the screen. ExecuteInUIFromUserControl is the entry
 * point and branches on the kind of action it receives. CommandReturn results go to the Return*
 * handlers, which follow each command through its Begin, Complete/End and Content phases to set
 * chart titles and fill charts. ControllerAction messages copy fields into CurrentSet when the
 * message is about the current set, and UIToUI messages save criteria, switch source, reset, or
 * answer queries. Several paths share FSource, CurrentSet, the snapshot-selection lists and
 * HandleChartTitileMessage, and most of them finish with Endisable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.Preferences;
using DevExpress.XtraPrinting;
using ZenmeMex.SQLSvr.TraceReader;

namespace ZenmeMex.SQLSvr.UIA
{
	public partial class ucUIACriteriaInputMidUI
	{
		/// <summary>
		/// Returns true only when UserChanging is set, a profile is chosen and CheckConnection
		/// succeeds; otherwise it returns false. The cache clear, Endisable and chart refresh at
		/// the end run in every case, even with an empty profile.
		/// </summary>
		bool UseConnection()
		{
			string profile = GetSourceConnectionProfile();
			bool result = false;
			if ( UserChanging && !string.IsNullOrEmpty( profile ) )
			{
				// A profile that is not connected yet shows the "Connecting..." state first. A
				// profile that is already connected is only rechecked, in the else branch.
				result = IsConnected( profile ) ;
				if ( !result )
				{
					pictureBoxSourceConn.Visible = false;
					lblSourceConnWarning.Visible = true;
					IsCheckConnectionOfSelfConnectionEdit = true;
                    lblSourceConnWarning.Text = "Connecting...";
					// The hyperlink is always the opposite of the warning label. Here the label is
					// shown, so the link is hidden while the connection is tried.
					hypConnect.Visible = !lblSourceConnWarning.Visible;
					// Refresh repaints the control at once, so the "Connecting..." text shows
					// before CheckConnection blocks the UI thread.
					Refresh();
					// The outcome is stored in UseConnectionAction as well as returned.
					// IsCheckConnectionOfSelfConnectionEdit is true only for the length of this
					// check.
					result = (UseConnectionAction = CheckConnection( profile ));
					IsCheckConnectionOfSelfConnectionEdit = false;


					lblSourceConnWarning.Visible = false;
					pictureBoxSourceConn.Visible = false;
					// The label was just hidden, so this puts the connect link back whether or not
					// the check succeeded.
					hypConnect.Visible = !lblSourceConnWarning.Visible;
                    if (result)
                    {
                        // Connection details are loaded only after a new connection succeeds, not
                        // on the already-connected path.
                        ucChooseConnectionSource.GetConnectionInfo(); 
                    }

				}
				else
				{
					result = (UseConnectionAction) = CheckConnection( profile );
				}
				// Runs on both paths, even when the check fails.
				CheckPrivilegeUpdateSchemaUpdateChart(profile);
			}
            ClearCachedDBValues(profile);
			Endisable();
			RefleshBothChar(GetSourceConnectionProfile());
			return result;
		}

		/// <summary>
		/// Returns true only when privileges come back for a non-empty profile and, for the
		/// plan-cache and SoSSE sources, the server grants the view-server-state privilege. On
		/// every failure UIAPriv keeps the default ConnectionPrivilege set on the first line.
		/// </summary>
		private bool CheckPrivilege( string connprof, out ConnectionPrivilege UIAPriv )
		{
			UIAPriv = new ConnectionPrivilege();
			bool result = true;
			string msg ;
			if ( !string.IsNullOrEmpty( connprof ) )
			{
				ConnectionPrivilege? connPriv = null;
				try
				{
					// Privileges come back through the nullable out value. A missing value is
					// treated as a failure below, as is an exception.
					TConnectionManager.GetPrivilege( connprof, out msg, out connPriv );

				}
				catch ( Exception ex )
				{
					result = false;
					// Clearing connPriv after an exception sends control to the else branch, so
					// result stays false.
					connPriv = null;
					msg = ex.Message;
				}
				if ( connPriv.HasValue )
				{
					UIAPriv = connPriv.Value;
					// Each successful lookup replaces the cached privileges for this profile, so
					// later readers of LatestPriv see the newest values.
					LatestPriv[ connprof ] = UIAPriv;
                    bool Success = true; 
                    // Only the plan-cache and SoSSE sources need an extra server-level privilege.
                    // Any other source returns true as soon as privileges are read.
                    if (FSource == CollectSource.SSPlanCache)
                    {
                        // The check and the warning change happen only when IsPlanCacheValided
                        // reports true. Otherwise result stays true and the warning is left as it
                        // is.
                        if (IsPlanCacheValided())
                        {
                            Success = UIAPriv.ServerRolePriv.HasPriv_ViewServerState;
                            if (Success)
                            {
                                pictureBoxSourceConn.Visible = lblSourceConnWarning.Visible = false;
                            }
                            else
                            {
                                result = false;
                                // The connection picture and the warning are shown together, and
                                // the label text is replaced with the no-permission message.
                                pictureBoxSourceConn.Visible = lblSourceConnWarning.Visible = true;
                                lblSourceConnWarning.Text = Z_NoPermission;
                            }
                        }
                    }
                    else if (FSource == CollectSource.SSSoSSE)
                    {
                        // Same rule as the plan-cache branch, gated by IsSoSSValidated instead.
                        if (IsSoSSValidated())
                        {
                            Success = UIAPriv.ServerRolePriv.HasPriv_ViewServerState;
                            if (Success)
                            {
                                pictureBoxSourceConn.Visible = lblSourceConnWarning.Visible = false;
                            }
                            else
                            {
                                result = false;
                                pictureBoxSourceConn.Visible = lblSourceConnWarning.Visible = true;
                                lblSourceConnWarning.Text = Z_NoPermission;
                            }
                        }                        
                    }
				}
				else
				{
					result = false;
				}
			}
			else
			{
				result = false;
			}

			return result;
		}

		/// <summary>
		/// Returns null for every action except GetConnectionForScan, which returns the profile,
		/// and GetDatabaseForScan, which returns the database name. aSet is null whenever aObject
		/// is not a Set.
		/// </summary>
		public override object ExecuteInUIFromUserControl( object aAction, object aObject )
		{
			object result = null;
			Set aSet = aObject as Set;

			if ( aAction is CommandReturn )
			{
				CommandReturn tmpResult = aAction as CommandReturn;
                UIACommand command = tmpResult.Command;
				switch ( command )
				{
                    // Both commands share one handler, so the day-workload chart logic below
                    // serves both.
                    case UIACommand.GetDayWorkload:
                    case UIACommand.UIAGetSQLPrilferGraph :
						ReturnGetDayWorkload(tmpResult,aObject);
						break ;
					case UIACommand.GetSGAGraph :
						ReturnGetSGAGraph( tmpResult, aObject ) ;
						break ;
					case UIACommand.GetSOSSEGraph:
						ReturnGetSOSSEGraph(tmpResult, aObject);
						break;
					case UIACommand.GetAWRSummary:
						ReturnGetAWRSummary(tmpResult, aObject);
						break;
					case UIACommand.OpenSQLProfilerTraceObj:
						ReturnOpenTraceFile(tmpResult, aObject);
						break;
				}
				// Called after every CommandReturn, including commands this switch does not
				// handle.
				CurrentPageEndisable();
			}
            else if (aAction is ControllerAction)
            {
                ControllerAction command = (ControllerAction)aAction;
                switch (command)
                {
                    // These controller actions are accepted but change nothing here.
                    case ControllerAction.UpdateSetRunMode:
                    case ControllerAction.UpdateConnectionProfile:
                    case ControllerAction.CloseAllOpenedSet:
						break;
                    case ControllerAction.UpdateSetID :
						break;
					case ControllerAction.UpdateSetState :
						// State changes for any set other than the current one are ignored.
						if(!IsCurrent(aSet))
						{
							break;
						}
						CurrentSet.State = aSet.State;
						Endisable();
						break;
					case ControllerAction.NewSetForWorkflow :
						// A direct cast, so an argument of any other type throws
						// InvalidCastException here.
						WFSJobToUIA arg = (WFSJobToUIA)aObject;
						// The list holds the parsing database at index 0 and the parsing user at
						// index 1.
						List<string> value = new List<string>(2);
						value.Add(arg.ParsingDatabase);
						value.Add(arg.ParsingUser);
						// Stored per current set ID, and a later workflow for the same set
						// replaces the earlier pair.
						if (!DBAndUserFromOtherModule.ContainsKey(CurrentSet.ID))
						{
							DBAndUserFromOtherModule.Add(CurrentSet.ID, value);
						}
						else
						{
							DBAndUserFromOtherModule[CurrentSet.ID] = value;
						}
						// The lookup value, chart flags and UseConnection are applied only when
						// the workflow's profile passes this connection check.
						if (CommonMidLvl<ucUIABaseUI, UIAControl, UIACommand, UIToUI, Processing>.CheckConnection(arg.ConProfile))
						{
							try
							{
								// The changing handler is detached while the lookup value is set
								// in code, so this change does not fire it. The finally block
								// reattaches it even if EnsureMatch or the assignment throws.
								ucChooseConnectionSource.lkpConnection.EditValueChanging -= ucChooseConnectionSource_OnSelectedGroupChanging; 
								ucChooseConnectionSource.lkpConnection.EditValue = ucChooseConnectionSource.EnsureMatch(arg.ConProfile);
							}
							finally
							{
								ucChooseConnectionSource.lkpConnection.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(ucChooseConnectionSource_OnSelectedGroupChanging);
							}
							
							// Both charts learn the connection state before UseConnection
							// refreshes them.
							ucCriteriaTimeChart1.SetHasConnection(HasSourceConnection());
							ucCriteriaItemChart1.SetHasConnection(HasSourceConnection());
							UseConnection();				
						}
						Endisable();
						break;
					case ControllerAction.UpdateSetName :
						// Empty names are ignored, so the text box never gets cleared by this
						// message.
						if( aSet == null ||string.IsNullOrEmpty(aSet.Name)|| !IsCurrent(aSet) )
						{
							break;
						}
						textEditWorkloadName.Text = aSet.Name;
						break;
                    // Copies the collect criteria, the same as UpdateCollectionCriteria below.
                    case ControllerAction.UpdateSQLProfileSummary :
						if( aSet == null ||!IsCurrent(aSet) )
						{
							break;
						}
						CurrentSet.CollectCriteria = aSet.CollectCriteria;
						break;
					case ControllerAction.UpdateErrorMessage :
						if( aSet == null ||!IsCurrent(aSet) )
						{
							break;
						}
						CurrentSet.ErrorMessage = aSet.ErrorMessage;
						break;
					case ControllerAction.UpdateCollectionCriteria :
						if( aSet == null ||!IsCurrent(aSet) )
						{
							break;
						}
						CurrentSet.CollectCriteria = aSet.CollectCriteria;
						break;
				}

			}
			else if ( aAction is UIToUI )
			{
				UIToUI command = ( UIToUI ) aAction ;
                switch (command)
				{
					case UIToUI.PreserveCollectCriteria:
						// Nothing is saved without a current set or when no source is chosen.
						if ( CurrentSet == null || FSource == CollectSource.None)
						{
							break;
						}
						Set current = GrabInputValues();
						// Snapshot IDs come from the merged snapshot list for the PA and Profiler
						// sources, and from the item chart for SoSSE. Other sources keep whatever
						// GrabInputValues put in SnapIDs.
						if ( FSource == CollectSource.SSPA || FSource == CollectSource.SSSQLProfiler)
						{
							current.CollectCriteria.SnapIDs = GetTotalSnapshots();
						}
						else if ( FSource == CollectSource.SSSoSSE)
						{
							current.CollectCriteria.SnapIDs = ucCriteriaItemChart1.GetData();
						}						
						SaveCollectCriteria( current, CurrentSet.State );
						break ;
					case UIToUI.CollectCriteriaStartingSource :
						// The old inputs and all three snapshot-selection lists are cleared before
						// the switch, so no selection carries over to the new source.
						Clear();

						PASelectSnaphots.Clear();
						SQLProfileSelectSnaphots.Clear();
						FTotalSnapshots.Clear();
						ucCriteriaTimeChart1.Date.EditValue = null ;
						// Unboxing cast, so aObject must be a boxed CollectSource.
						SwitchSource( ( CollectSource ) aObject );
						SourceSpecificDefaultName();
                        RefreshChart(ChartDataMatchType.Empty, true);
						Endisable();
						break;
					case UIToUI.GetConnectionForScan:
						result = GetSourceConnectionProfile();
						break;
					case UIToUI.ResetCollect:
             
                        // Only the PA and Profiler sources keep snapshot selections, so only they
                        // clear the lists and rebuild the date combo with an empty selection.
                        switch (FSource)
                        {
                            case CollectSource.SSPA:
                                PASelectSnaphots.Clear();
                                FTotalSnapshots.Clear();
                                ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                                ucCriteriaTimeChart1.PopulateDateCombox(true, null, string.Empty);                               
                                break;
                            case CollectSource.SSSQLProfiler:
                                FTotalSnapshots.Clear();
                                SQLProfileSelectSnaphots.Clear();
                                ucCriteriaTimeChart1.UpdateListSnapshotsLinkText();
                                ucCriteriaTimeChart1.PopulateDateCombox(true, null, string.Empty);                                
                                break;
                        }
                        // Every source except the Profiler tries to reconnect. The Profiler only
                        // gets an empty chart.
                        if (FSource != CollectSource.SSSQLProfiler)
                        {
                            //reconnect
                            if (IsConnectedAlready(GetSourceConnectionProfile()))
                            {
                                // UseConnection still reconnects only when UserChanging is set.
                                UseConnection();
                            }
                            else
                            {
                                // When the profile is not already connected, the user is asked
                                // first, and a No leaves the screen disconnected.
                                if (ShowMessage.Confirmation(string.Format("The SQL Workload has been cleared. {0}Reconnect to {1}?", Environment.NewLine, ReverseConnectionString(GetSourceConnectionProfile())), "Connection", "", System.Windows.Forms.MessageBoxButtons.YesNo) == DialogResult.Yes)
                                {
                                    UseConnection();
                                }
                            }
                        }
                        else
                        {
                            RefreshChart(ChartDataMatchType.Empty, true);                            
                        }
                        // SoSSE popups and chart are rebuilt after the reconnect attempt, so they
                        // use whatever cached values remain after UseConnection cleared them.
                        if (FSource == CollectSource.SSSoSSE)
                        {
                            ResetCollectSOSSE();
                        }
                        Endisable();
						break;
					case UIToUI.GetDatabaseForScan:
						// Other sources return this displayed name unchanged, even when it is
						// empty.
						string db = GetSourceDatabaseName() ;
						switch( FSource )
						{
							case CollectSource.SSPA:
								// The helper is disposed as the using block ends. A ConnHandle of
								// -1 keeps the displayed value, so a blank selection stays blank.
								using ( TScanDBAccessHelper dbah = new TScanDBAccessHelper( GetSourceConnectionProfile() ) )
								{
									if ( dbah.ConnHandle != -1 )
									{
										//if not display database use user database
										db = string.IsNullOrEmpty( db ) ? dbah.CurrentDatabase : db;
									}
								}
								break ;
							case CollectSource.SSSoSSE:
								using ( TScanDBAccessHelper dbah = new TScanDBAccessHelper( GetSourceConnectionProfile() ) )
								{
									if ( dbah.ConnHandle != -1 )
									{
										//if not display database use user database
										db = string.IsNullOrEmpty( db ) ? dbah.CurrentDatabase : db;
									}
								}
								break ;
						}
						result = db;                
						break ;
				}

			}
			return result ;
		}

        /// <summary>
        /// Shows the wait cursor while the instance and snapshot-time popups are filled from the
        /// values stored under the two given keys and the chart is redrawn. The finally block
        /// restores the default cursor even if filling throws.
        /// </summary>
        private void ResetCollectSOSSE()
        {
            Cursor = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                List<string> instanceList = GetDBValuesSOSSEArgument("SOSSEInstance");
                ucCriteriaSoSSE.FillInstancePopup(instanceList);                
                
                List<string> snapshotTimeList = GetDBValuesSOSSEArgument("SOSSESnapshotTime");
                ucCriteriaSoSSE.FillSnapshotTimePopup(snapshotTimeList);

                RefreshSoSSEChart();
            }
            finally
            {
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Asks the base class for the default workload name of the current source, shows it,
        /// focuses the box and saves it at once. This makes a new source start with a saved name.
        /// </summary>
        private void SourceSpecificDefaultName()
		{
			object defaultSetName = BaseExecuteUIToUI(UIToUI.GetDefaultWorkloadName, UIAControl.Desc, FSource ) ;
			textEditWorkloadName.Text = defaultSetName.ToString();
			textEditWorkloadName.Focus();
			SaveSetName();
		}

        #region "Mege Snaphots Provite Method"
        /// <summary>
        /// Marks each item in currentList as selected when it Equals any item in beforeSelectList,
        /// so earlier selections show again on freshly queried data. It never clears Selected. For
        /// example, with current [A,B,C] and before [B], B becomes selected and A and C keep their
        /// flags.
        /// </summary>
        private void MergeSnaphotsSelectProperty(List<SnapshotStat> currentList, List<SnapshotStat> beforeSelectList)
        {
            foreach (SnapshotStat stateCurrent in currentList)
            {
                foreach (SnapshotStat stateBeforSelect in beforeSelectList)
                {

                    // The break stops at the first match, since one match is enough to mark the
                    // item.
                    if (stateCurrent.Equals(stateBeforSelect))
                    {
                        stateCurrent.Selected = true;
                        break;
                    }
                }
            }
        }

        #endregion

        #region "Delegate CommandReturn Provite Method"

        /// <summary>
        /// Handles both the day-workload and the Profiler graph commands. Results for a set that is
        /// not current are ignored. Begin sets loading titles, Complete sets the loaded title, and
        /// Content merges stored selections and fills the charts.
        /// </summary>
        private void ReturnGetDayWorkload(CommandReturn aResult, object aObject)
        {
               Set theSet = aResult.Argument as Set;
               DateTime date = theSet.CollectCriteria.Date;               
               if ( IsCurrent( theSet ) )
               {
                    switch ( aResult.Type )
                    { 
                        case ReturnType.Begin:
                            // The flag stays set from Begin until Complete. Error and Abort leave
                            // it unchanged.
                            HandleChartTitileMessage = true;
                            ucCriteriaTimeChart1.SetStatChartMainTitle("Loading workload on " + date.ToLongDateString() + "...");                 
                            ucCriteriaTimeChart1.SetSQLCountChartMainTitle("Loading workload on " + date.ToLongDateString() + "...");
                            Endisable();
                            break;
                        case ReturnType.Complete:
                            HandleChartTitileMessage = false;
                            ChartDataMatchType CriteriaMatchStatus = IsCriteriaMatchCurrent(theSet);
                            ucCriteriaTimeChart1.SetStatChartTitleLoaded(date, CriteriaMatchStatus);
                            Endisable();
                            break;
                        case ReturnType.Error:
                        case ReturnType.Abort:
                            Endisable();
                            break;
                        case ReturnType.Content:
                            List<SnapshotStat> QueryStat = aObject as List<SnapshotStat>;
                            // The match status decides both whether the selection is stored and
                            // which chart is filled.
                            CriteriaMatchStatus = IsCriteriaMatchCurrent(theSet);
                            if (QueryStat != null)
                            {
                                // Store  "select snaphost store" 
                                switch (FSource)
                                {
                                    case CollectSource.SSPA:                                       
                                        CollectCriteria paCriteria = new CollectCriteria();
                                        ucCriteriaPA1.GrabInputValues(paCriteria);
                                        List<SnapshotStat> currnetSelect;
                                        // Saved PA selections are looked up by connection profile,
                                        // the "PASnaphots" key, the database, user, program and
                                        // client-info filters, and the chart date, so a change to
                                        // any filter finds a different stored list.
                                        this.TryGetStoredDateSelectSnaphotsPA(PASelectSnaphots, GetSourceConnectionProfile(), "PASnaphots",
                                        paCriteria.PADBValue, paCriteria.DBUserValue, paCriteria.ProgramValue, paCriteria.PAClientInfoValue, ucCriteriaTimeChart1.ComboDateTime.ToShortDateString(), out currnetSelect);

                                        //Mege Snapshot List
                                        if (currnetSelect != null)
                                        {
                                            // Snapshots the user picked earlier for the same
                                            // filters come back selected in the new query result.
                                            MergeSnaphotsSelectProperty(QueryStat, currnetSelect);
                                        }

                                        // Only an AfterCriteria result is stored as the new
                                        // selection. Other statuses only read the stored list.
                                        if (CriteriaMatchStatus == ChartDataMatchType.AfterCriteria)
                                        {
                                            //Store New Selected Snaphots
                                            StoreSelectSnaphotsPA(FTotalSnapshots, GetSourceConnectionProfile(), 
                                                "PASnaphots", paCriteria.PADBValue, paCriteria.DBUserValue, paCriteria.ProgramValue, paCriteria.PAClientInfoValue, 
                                                ucCriteriaTimeChart1.ComboDateTime.ToShortDateString(), QueryStat);
                                        }
                                        break;
                                    case CollectSource.SSSQLProfiler:
                                        CollectCriteria profilerCriteria = new CollectCriteria();
                                        ucCriteriaSQLProfiler.GrabInputValues(profilerCriteria);
                                        List<SnapshotStat> currnetSelectForProf;
                                        // Profiler selections are keyed by the trace location
                                        // instead of a connection profile, with the database,
                                        // user, application name and date as the other parts of
                                        // the key.
                                        TryGetStoredDateSQLProfSelectSnaphots(SQLProfileSelectSnaphots, GetProfileLocation(), "SQLProSnaphots",
                                        profilerCriteria.ProfilerSummary.Database, profilerCriteria.ProfilerSummary.User, profilerCriteria.ProfilerSummary.ApplicationName,
                                        ucCriteriaTimeChart1.ComboDateTime.ToShortDateString(), out currnetSelectForProf);

                                        //Mege Snapshot List
                                        if (currnetSelectForProf != null)
                                        {
                                            MergeSnaphotsSelectProperty(QueryStat, currnetSelectForProf);
                                        }

                                        if (CriteriaMatchStatus == ChartDataMatchType.AfterCriteria)
                                        {
                                            //Store New Selected Snaphots
                                            StoreSQLProfSelectSnaphots(FTotalSnapshots, GetProfileLocation(), "SQLProSnaphots",
                                            profilerCriteria.ProfilerSummary.Database, profilerCriteria.ProfilerSummary.User, profilerCriteria.ProfilerSummary.ApplicationName,
                                            ucCriteriaTimeChart1.ComboDateTime.ToShortDateString(), QueryStat); 
                                        }
                                        break;
                                    case CollectSource.SSSoSSE:
                                        break;
                                    case CollectSource.SSPlanCache:
                                        break;
                                    case CollectSource.ServerStat:
                                        break;
                                    default:
                                        break;
                                }

                                // Empty fills both charts with the full result. AfterCollect fills
                                // only the stat chart, with the snapshots already in the merged
                                // snapshot list. AfterCriteria fills only the SQL chart.
                                switch (CriteriaMatchStatus)
                                { 
                                    case ChartDataMatchType.Empty:
                                        ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.Stat, QueryStat, TimeslotChartTitle(date));
                                        ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.Sql, QueryStat, TimeslotChartTitle(date));
                                        break;
                                    case ChartDataMatchType.AfterCollect:
                                        List<SnapshotStat> DisplayData = new List<SnapshotStat>();
                                        List<SnapshotStat> CurrentSnapshots = GetTotalSnapshots();
                                        foreach (SnapshotStat state in QueryStat)
                                        {
                                            // Contains uses the snapshot's Equals. For example,
                                            // from a query of [A,B,C] with [B,C] already
                                            // collected, only B and C are drawn.
                                            if (CurrentSnapshots.Contains(state))
                                            {
                                                DisplayData.Add(state);
                                            }
                                        }
                                        ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.Stat, DisplayData, TimeslotChartTitle(date));
                                        break;
                                    case ChartDataMatchType.AfterCriteria:
                                        ucCriteriaTimeChart1.PopulateWorkloadChart(ChartDataType.Sql, QueryStat, TimeslotChartTitle(date));
                                        break;
                                    default:
                                        break;
                           

                                }
                                // Endisable runs only when the content was a snapshot list.
                                Endisable();
                            }
                            break;
                    }
                }
        }

        /// <summary>
        /// Follows a trace-file or trace-table open for the current set and keeps the
        /// SQLProfilerRead concurrency entry in step with it. The entry is added on Begin and
        /// removed on Complete, Exception or Abort. Only Complete also removes Pause and loads
        /// database info from the engine.
        /// </summary>
        private void ReturnOpenTraceFile(CommandReturn aResult, object aObject)
        { 
            Set theSet = aResult.Argument as Set;           
            if ( IsCurrent( theSet ) )
            {
                 switch ( aResult.Type )
                 { 
                        case ReturnType.Begin:
                           
                            // The abort panel is shown only while the read runs. Each ending case
                            // hides it again.
                            pnlAbort.Visible = true;
                            HandleChartTitileMessage = true;
                            ConcurrentAdd( theSet.ID, Processing.SQLProfilerRead ) ;
                            ucCriteriaTimeChart1.SetSQLCountChartMainTitle("Opening trace file or table on " + DateTime.Today.ToLongDateString() + "...");
                            ucCriteriaTimeChart1.SetStatChartMainTitle("Opening trace file or table on " + DateTime.Today.ToLongDateString() + "...");
                            Endisable();
                            break;
                        case ReturnType.Complete:
                            pnlAbort.Visible = false;
                            HandleChartTitileMessage = false;
                            ucCriteriaSQLProfiler.GetProfileDatabaseInfoFromEngine();
                            ConcurrentRemove( theSet.ID, Processing.SQLProfilerRead ) ;
                            ConcurrentRemove( theSet.ID, Processing.Pause ) ;
                            ucCriteriaTimeChart1.SetSQLCountChartMainTitle("Select database,login name,datetime to display SQL Profiler information");
                            ucCriteriaTimeChart1.SetStatChartMainTitle("Select database,login name,datetime to display SQL Profiler information");
                            Endisable();
                            break;
                          // This handler reacts to Exception rather than Error. Here
                          // HandleChartTitileMessage stays as Begin left it.
                          case ReturnType.Exception:
                        case ReturnType.Abort:
                            pnlAbort.Visible = false;
                            ConcurrentRemove( theSet.ID, Processing.SQLProfilerRead ) ;
                            Endisable();
                            break ;
                          case ReturnType.Content:
                            if(aObject is Set)
                            {
                                Endisable();
                            }
                            break;
                    }
            }
        }

        /// <summary>
        /// Fills only the SQL count chart. Content is applied only when the chart's current date
        /// still equals the date the summary was requested for, so a late result for another date
        /// is dropped.
        /// </summary>
        private void ReturnGetAWRSummary(CommandReturn aResult, object aObject)
        { 
             Set theSet = aResult.Argument as Set;            
                           
             if ( IsCurrent( theSet ) )
             {
                    switch ( aResult.Type )
                    { 
                       case ReturnType.Begin:
                            HandleChartTitileMessage = true;
                            ucCriteriaTimeChart1.SetSQLCountChartMainTitle("Loading summary on " + theSet.CollectCriteria.Date.ToLongDateString()+ "...");
                            Endisable();
                            break;
                        case ReturnType.Complete:
                            HandleChartTitileMessage = false;
                            ucCriteriaTimeChart1.SetSQLCountChartTitleLoaded(theSet.CollectCriteria.Date);
                            Endisable();
                            break;
                        case ReturnType.Error:
                        case ReturnType.Abort:
                            Endisable();
                            break;
                        case ReturnType.Content:
                            List<SnapshotStat> QueryStat = aObject as List<SnapshotStat>;
                            if ( QueryStat != null && GetCurrentDate() == theSet.CollectCriteria.Date)
                            {
                                ucCriteriaTimeChart1.PopulateSQLCountChart( QueryStat ) ;
                                Endisable();
                            }
                            break;
                    }
                }
        }

        /// <summary>
        /// Returns a new list with the snapshot whose ID matches the fixed string moved to the end,
        /// keeping the order of the rest. For example, [X, S, Y] becomes [X, Y, S]. If several
        /// items share that ID, only the last one is kept.
        /// </summary>
        private List<SnapshotStat> SortSnapsForChartItem(List<SnapshotStat> aList)
        {
            List<SnapshotStat> result = new List<SnapshotStat>();

            SnapshotStat stat = null;
            foreach (SnapshotStat stat2 in aList)
            {
                if (stat2.ID != "Shared_SQL_QUEST_SQL_OPTIMIZE_FOR_SQL_SERVER")
                {
                    result.Add(stat2);
                }
                else
                {
                    stat = stat2;
                }
            }
            if (stat != null)
            {
                result.Add(stat);
            }
            return result;
        }

     
        /// <summary>
        /// Unlike the other handlers, this one checks the set by ID and ends on ReturnType.End
        /// rather than Complete. The Content step sorts and trims the data before filling the item
        /// chart, then restores the selection.
        /// </summary>
        private void ReturnGetSOSSEGraph(CommandReturn aResult, object aObject)
        { 
             Set theSet = aResult.Argument as Set;			
			if ( IsCurrentSetID( theSet.ID ) )
             {
                    switch ( aResult.Type )
                    { 
                       case ReturnType.Begin:
                            HandleChartTitileMessage = true;
                            ucCriteriaItemChart1.SetChartMainTitle("Loading Spotlight Statistic Repository statistics....", null);                 
                            Endisable();
                            break;
                        case ReturnType.End:
                            HandleChartTitileMessage = false;
                           
                            ucCriteriaItemChart1.SetChartTitleLoaded(ChartDataMatchType.AfterCriteria);
                            Endisable();
                            break;
                        case ReturnType.Error:
                        case ReturnType.Abort:
                            Endisable();
                            break;
                        case ReturnType.Content:

							List<SnapshotStat> status = aObject as List<SnapshotStat>;
                            if (status != null)
                            {
                                List<SnapshotStat> sortedStatus = SortSnapsForChartItem(status);

                                // The list is trimmed in place after sorting, and the trimmed list
                                // feeds both the chart and its stored data.
                                ZenmeMex.SQLWorkload.ucWorkloadChartBase.TrimEmptySnap(sortedStatus);
                                ucCriteriaItemChart1.PopulateWorkloadChart(ChartDataType.Sql, sortedStatus, SGAChartTitle());
                                ucCriteriaItemChart1.SetDataFromQuery(sortedStatus);
                                // Everything is cleared before the stored plan-cache value is
                                // selected, so only that value stays selected.
                                ucCriteriaItemChart1.UnSelectedAllSnapsSS();
                                ucCriteriaItemChart1.SetSelectedData(ucCriteriaPlanCache.GetValue(FSGAValue));
                                Endisable();
                            }							
                            break;
                    }
                }
        }
		#endregion

	}
}
