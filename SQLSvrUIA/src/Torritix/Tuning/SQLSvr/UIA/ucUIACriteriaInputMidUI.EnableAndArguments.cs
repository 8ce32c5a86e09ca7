/*
 * Drives the criteria input page in two ways: it enables, shows and labels its controls for the
 * chosen workload source, and it fetches cascading filter values for its drop-downs. Endisable
 * recomputes every flag from scratch on each call, using the set's stage, whether a collect or
 * advise check is running for the set, the source connection, and checks specific to each source.
 * The value getters fill a CriteriaValueList with the filters chosen before the requested
 * argument. Each getter returns a stored result for that key if there is one, and otherwise runs a
 * controller command and stores the answer. The Set builders at the end copy the current inputs so
 * they can be compared with the criteria behind each chart.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting.Preview;
using Torritix.Tuning.Common;
using Torritix.Tuning.Preferences;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.SQLWorkload;
using Torritix.Tuning.SQLWorkload;
using DevExpress.XtraReports.UI;

using ConnectionPrivilege = Torritix.Tuning.SQLSvr.ConnectionPoolWrapper.ConnectionPrivilege;
using DBVersionCategories = Torritix.Tuning.SQLSvr.ConnectionPoolWrapper.DBVersionCategories;
using TDBAccessHelper = Torritix.Tuning.SQLSvr.Business.Common.TDBAccessHelper;
using TScanDBAccessHelper = Torritix.Tuning.SQLSvr.Common.TScanDBAccessHelper;
using ConnectionProfile = Torritix.Tuning.SQLSvr.ConnectionPoolWrapper.ConnectionProfile;

namespace Torritix.Tuning.SQLSvr.UIA
{
	public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
	{
		#region Overrides of ucUIABaseUI

		/// <summary>
		/// Recomputes enable and visibility for the whole page. It resets each flag on every call
		/// instead of toggling it, so it can be called after any input change; DateChanged is one
		/// such caller.
		/// </summary>
		public override void Endisable()
		{
		    // Nothing is recomputed unless the user is changing input, a set is loaded and this
		    // page is the current page.
		    if (!(UserChanging && CurrentSet != null && IsCurrentPage()))
		    {
		        ResumeLayout();
		        return;
		    }
            
            SuspendLayout();

		    // True only when neither a collect check nor an advise check is running for this set;
		    // most edit controls need it.
		    bool isNotProcessingSetting = !ConcurrentHit(CurrentSet.ID, Processing.CheckCollect) && !ConcurrentHit(CurrentSet.ID, Processing.CheckAdvise);		    
            bool hasSourceDate = HasSourceDate();
            bool setupStage = UIAState.IsSetupStage(CurrentSet.State);
		    if (!setupStage)
		    {
                YellowPanelReason();
                // Inside this branch the first clause is already true, so the top panel and the
                // reset flag depend only on whether rchEdt holds text.
                pnlTop.Visible = (!setupStage || !isNotProcessingSetting) && !string.IsNullOrEmpty(rchEdt.Text);
                FIsResetVisible = (!setupStage || !isNotProcessingSetting) && !string.IsNullOrEmpty(rchEdt.Text);
		    }
		    else
		    {                
                pnlTop.Visible = false;
                FIsResetVisible = false;
		    }
		    
            //Open manual input UI table
			hypEdtSource.Enabled = setupStage && isNotProcessingSetting;

		    //Choose view instruction
		    btnViewSQL.Visible = !(UIAState.IsSetupStage(CurrentSet.State) || CurrentSet.State == SetState.SCErrorResetCollect);

            string collectConnectionProfile = GetSourceConnectionProfile();
            bool hasSourceConnection = this.HasSourceConnection();
			// One chained assignment gives the connection label and the connection chooser the
			// same state.
			lblSourceConnection.Enabled = ucChooseConnectionSource.Enabled = setupStage && isNotProcessingSetting;

            Boolean canChooseWorkloadSrc = false;
		    // The icon appears only for the SQL Profiler source, whatever the other checks give.
		    lblIcon.Visible = (FSource == CollectSource.SQLProfiler);
		    switch (FSource)
		    {
                case CollectSource.SQLProfiler:
			        hyperLinkOpenTable.Enabled = setupStage && isNotProcessingSetting;
			        hyperLinkOpenfile.Enabled = setupStage && isNotProcessingSetting && IsInstallSQLServerTools;
					// The trace file warning shows when the SQL Server tools are missing or do not
					// match; opening a file also needs the tools installed.
					if (!IsInstallSQLServerTools || !IsInstallSQLServerToolsMatch)
						picTraceFileWarn.Visible = true;
					else
						picTraceFileWarn.Visible = false;

			        // The flag starts true only in setup stage with no error message on the set;
			        // the next check can still clear it.
			        if (UIAState.IsSetupStage(CurrentSet.State) && string.IsNullOrEmpty(CurrentSet.ErrorMessage))
			            canChooseWorkloadSrc = true;

                    // Clears the flag while a check is running, or when the location text is empty
                    // or still equals C_ProfileSource; for example, an untouched location blocks
                    // the profiler criteria and chart clicks.
                    if (!setupStage || !isNotProcessingSetting || (GetProfileLocation() == C_ProfileSource) || string.IsNullOrEmpty(GetProfileLocation()))
                    {
                        canChooseWorkloadSrc = false;
                    }

                    ucCriteriaSQLProfiler.Allow = canChooseWorkloadSrc;
                    ucCriteriaTimeChart1.CanClickChart = canChooseWorkloadSrc && hasSourceDate;
			        // In Start mode the button also needs a date with data and at least one
			        // selected snapshot; in View mode it stays enabled so a finished search can be
			        // opened.
			        CollectButtonMode colType = DecideCollectButtonMode();
			        switch (colType)
			        {
			            case CollectButtonMode.Start:
			                btnCollect.Enabled = canChooseWorkloadSrc && hasSourceDate && GetSQLProfSelectSnaphots().Count > 0;
			                break;
			            case CollectButtonMode.View:
			                btnCollect.Enabled = true;
			                break;
			        }
                    
			        break;
                case CollectSource.ProactiveActivity:
			        // A valid Proactive Activity source needs a connection, a validated PA and a
			        // matching PA version.
			        bool isValidPA = hasSourceConnection && IsPAValidated() && IsPAVersionIsMatch();
			        if (hasSourceConnection)
			        {
			            // Only one warning shows: a missing PA takes priority over a version
			            // mismatch.
			            if (!IsPAValidated())
			            {
			                lblSourceConnWarning.Text = Z_NOPAFound;
			                pictureBoxSourceConn.Visible = true;
			            }
			            else if (!IsPAVersionIsMatch())
			            {
			                lblSourceConnWarning.Text = Z_NOPAVesionMatch;
			                pictureBoxSourceConn.Visible = true;
			            }
			            else
			            {
			                pictureBoxSourceConn.Visible = false;
			                lblSourceConnWarning.Visible = false;
			            }                        
			        }
			        else
			        {
			            pictureBoxSourceConn.Visible = false;
			            lblSourceConnWarning.Visible = false;
			        }

			        canChooseWorkloadSrc = (setupStage && isNotProcessingSetting) && isValidPA;

			        ucCriteriaPA1.Allow = canChooseWorkloadSrc;			        
					// The date picker and chart clicks also wait for the PA control to report
					// IsPAAllReady, so the user can't pick dates before every PA filter is loaded.
					ucCriteriaTimeChart1.ComboBoxDateEdit.Enabled = canChooseWorkloadSrc && ucCriteriaPA1.IsPAAllReady; 
					ucCriteriaTimeChart1.CanClickChart = canChooseWorkloadSrc && ucCriteriaPA1.IsPAAllReady && hasSourceDate;
					CollectButtonMode colTypePA = DecideCollectButtonMode();
					switch (colTypePA)
					{
						case CollectButtonMode.Start:
							btnCollect.Enabled = canChooseWorkloadSrc && ucCriteriaPA1.IsPAAllReady && hasSourceDate && GetSelectSnaphotsPA().Count > 0;
							break;
						case CollectButtonMode.View:
							btnCollect.Enabled = true;
							break;
					}

			        break;

                case CollectSource.Statement:
					// Each && stops at the first false, so CheckPrivilege runs only outside
					// processing in setup stage, and the connection and plan cache checks run only
					// after the privilege check passes; the privilege result itself is not used
					// here.
					ConnectionPrivilege privilege = new ConnectionPrivilege();
			        canChooseWorkloadSrc = (setupStage && isNotProcessingSetting);
			        canChooseWorkloadSrc = canChooseWorkloadSrc && CheckPrivilege(collectConnectionProfile, out privilege);			        
                    canChooseWorkloadSrc = canChooseWorkloadSrc && IsConnectedAlready(collectConnectionProfile);
			        canChooseWorkloadSrc = canChooseWorkloadSrc && IsPlanCacheValided();

			        // The icon is hidden here, but the version check after the switch can show it
			        // again.
			        pictureBoxSourceConn.Visible = false;
			        
					ucCriteriaPlanCache.Allow = canChooseWorkloadSrc;
			        ucCriteriaItemChart1.CanClickChart = canChooseWorkloadSrc;
			        CollectButtonMode colTypeSQLArea = DecideCollectButtonMode();
			        switch (colTypeSQLArea)
			        {
			            case CollectButtonMode.Start:
			                btnCollect.Enabled = canChooseWorkloadSrc && ucCriteriaPlanCache.HasDatabase() && ucCriteriaItemChart1.HasSelectedData();
			                break;
			            case CollectButtonMode.View:
			                btnCollect.Enabled = true;
                            break;
			        }
                    
			        break;
                case CollectSource.SOSSETrace:
			        bool isValidSOSSE = hasSourceConnection && IsSoSSValidated();
			        if (hasSourceConnection)
			        {
                        // A value of -1 means the SOSSE database was not found; any value below
                        // C_SOSSE_MinimumVersion is shown as unsupported.
                        int currentSOSSEVersion = GetCurrentSOSSEVersion();
			            if (currentSOSSEVersion == -1)
			            {
			                lblSourceConnWarning.Text = Z_SOSSE_DBNoFound;
			                pictureBoxSourceConn.Visible = true;
			            }
                        else if (currentSOSSEVersion < C_SOSSE_MinimumVersion)
			            {
			                lblSourceConnWarning.Text = Z_SOSSE_VersionNotSupport;
			                pictureBoxSourceConn.Visible = true;
			            }
			            else
			            {
			                pictureBoxSourceConn.Visible = false;
			                lblSourceConnWarning.Visible = false;
			            }                        
			        }
			        else
			        {
			            pictureBoxSourceConn.Visible = false;
			            lblSourceConnWarning.Visible = false;
			        }

			        canChooseWorkloadSrc = (setupStage && isNotProcessingSetting) && isValidSOSSE;
			        ucCriteriaSoSSE.Allow = canChooseWorkloadSrc;			        
			        ucCriteriaItemChart1.CanClickChart = canChooseWorkloadSrc;
			        CollectButtonMode colTypeSoSSE = DecideCollectButtonMode();
			        switch (colTypeSoSSE)
			        {
			            case CollectButtonMode.Start:
			                btnCollect.Enabled = canChooseWorkloadSrc && ucCriteriaSoSSE.IsSoSSEAllReady && ucCriteriaItemChart1.HasSelectedData();
			                break;
			            case CollectButtonMode.View:
			                btnCollect.Enabled = true;
			                break;
			        }
			        break;
                case CollectSource.ManualInput:
			        // Manual input needs only the stage and processing conditions plus a source
			        // connection; the manual input control decides for itself whether it can
			        // collect.
			        canChooseWorkloadSrc = (setupStage && isNotProcessingSetting) && hasSourceConnection;
			        ucManualInput1.SetEnable(canChooseWorkloadSrc);
			        pictureBoxSourceConn.Visible = false;

			        CollectButtonMode colTypeManual = DecideCollectButtonMode();
			        switch (colTypeManual)
			        {
			            case CollectButtonMode.Start:
			                btnCollect.Enabled = canChooseWorkloadSrc && ucManualInput1.CanCollect();
			                break;
			            case CollectButtonMode.View:
			                btnCollect.Enabled = true;
                            break;
			        }
			        break;
		    }         
            
			// The server version check runs only when a profile is selected, no warning icon is
			// showing yet and the connection is open, so the warnings set in the switch take
			// priority over it.
			if (!string.IsNullOrEmpty(collectConnectionProfile) && !pictureBoxSourceConn.Visible && IsConnectedAlready(collectConnectionProfile))
			{
			    TDBAccessHelper dbase = null;
			    dbase = new TDBAccessHelper(collectConnectionProfile);
			    // For a server in this version category the icon is shown, and a fresh privilege
			    // check picks between the Azure message and the 2000 message.
			    if (ConnectionProfile.MatchVersionCategory(dbase.SQLSvrVersion, DBVersionCategories.SQLAzureLatest))
			    {
					pictureBoxSourceConn.Visible = true;
					ConnectionPrivilege privilege = new ConnectionPrivilege();
					CheckPrivilege(collectConnectionProfile, out privilege);
					if (privilege.PrivRunResult.IsSQLAzure)
					{
						lblSourceConnWarning.Text = rcUIA.UIA_NotSupportedSQLAzure;
					}
					else
					{
						lblSourceConnWarning.Text = rcUIA.UIA_NotSupported2000;
					}
			    }
				else if (FSource == CollectSource.Statement && !IsPlanCacheValided())
				{
					pictureBoxSourceConn.Visible = true;
					lblSourceConnWarning.Text = rcUIA.UIA_SomeDBComLevelIs80;
				}
			}
			// The label shows the warning text whenever the icon shows.
			if (pictureBoxSourceConn.Visible)
			{
				// Only showing is forced here; hiding was done in the branches that cleared the
				// icon.
				lblSourceConnWarning.Visible = true;
			}

			// The charts recompute their own state after CanClickChart and Allow are set above, so
			// these calls must follow the switch.
			ucCriteriaTimeChart1.Endisable();
		    ucCriteriaItemChart1.Endisable();

            // The ampersand marks the access key letter in a WinForms button caption.
            switch (DecideCollectButtonMode())
            {
                case CollectButtonMode.Start:
					btnCollect.Text = "&Configure Search Process";
                    break;
                case CollectButtonMode.View:
					btnCollect.Text = "&View Search Process";
                    break;
            }

			// The connect link starts hidden and appears only when a profile is selected and not
			// connected.
			hypConnect.Visible = false;
			if (!string.IsNullOrEmpty(collectConnectionProfile))
			{
				Boolean result = false;
				// OKConnection holds, for each source, a result per profile; a stored true keeps
				// the link hidden even when IsConnected reports false.
				if (OKConnection[FSource].TryGetValue(collectConnectionProfile, out result))
				{
					hypConnect.Visible = !result && !IsConnected(collectConnectionProfile);
				}
				else
				{
					hypConnect.Visible = !IsConnected(collectConnectionProfile);
				}
			}

			
		    UpdataDBAndUser();

		    RefreshProgressBar(CurrentSet);

		    flpConnectForSource.Refresh();

		    // The chart title instruction uses the flag left by the switch for the active source,
		    // or false when no case matched.
		    SetChartTitleInstruction(canChooseWorkloadSrc, IsConnected(GetSourceConnectionProfile()));
		    ResumeLayout();
		}

		/// <summary>
		/// Returns values for one SOSSE drop-down, filtered by the drop-downs before it: collected
		/// data uses the instance, snapshot time adds the collected date, and database adds the
		/// snapshot time.
		/// </summary>
		private List<String> GetDBValuesSOSSEArgument(string aArg)
		{
			var loCriteriaValue = new CriteriaValueList();

			loCriteriaValue.SetID = CurrentSet.ID;
			loCriteriaValue.ConnectionProfile = GetSourceConnectionProfile();
			loCriteriaValue.DataBase = GetSourceDatabaseNameForSource();

			switch (aArg)
			{
				case "SOSSECollectedData":
					loCriteriaValue.SOSSEInstance = ucCriteriaSoSSE.GetInstanceValue;
					break;
				case "SOSSESnapshotTime":
					loCriteriaValue.SOSSEInstance = ucCriteriaSoSSE.GetInstanceValue;
					loCriteriaValue.SOSSECollectedDate = ucCriteriaSoSSE.GetCollectedDateValue;
					break;
				case "SOSSEDatabase":
					loCriteriaValue.SOSSEInstance = ucCriteriaSoSSE.GetInstanceValue;
					loCriteriaValue.SOSSECollectedDate = ucCriteriaSoSSE.GetCollectedDateValue;
					loCriteriaValue.SOSSESnapshotTime = ucCriteriaSoSSE.GetSnapshotOATimeValue;
					break;
			}

			// With no profile or a failed connection check the result is an empty list and no
			// cache lookup takes place.
			if (!string.IsNullOrEmpty(loCriteriaValue.ConnectionProfile) && CheckConnection(loCriteriaValue.ConnectionProfile))
			{
				Object cachedValues;

				// The date and time join the cache key as short date and short time strings in the
				// current culture, so values that differ only below the minute share one entry.
				if (TryGetStoredDBValues(loCriteriaValue.ConnectionProfile,
															loCriteriaValue.DataBase,
															aArg,
															loCriteriaValue.SOSSEInstance,
															loCriteriaValue.SOSSECollectedDate.ToShortDateString(),
															loCriteriaValue.SOSSESnapshotTime.ToShortTimeString(),
															null,
															null,
															out cachedValues))
				{
					// The as cast yields null, not an empty list, if the stored object is of
					// another type.
					return cachedValues as List<string>;
				}

				loCriteriaValue.Argument = aArg;

				// The wait cursor covers only the controller round trip; the default cursor comes
				// back before the result is examined.
				this.Cursor = Cursors.WaitCursor;
				CriteriaValueList values = base.ExecuteInController(UIACommand.GetCriteriaValueList, loCriteriaValue) as CriteriaValueList;
				this.Cursor = Cursors.Default;
				if (values != null)
				{
					StoreDBValues(loCriteriaValue.ConnectionProfile,
															loCriteriaValue.DataBase,
															aArg,
															loCriteriaValue.SOSSEInstance,
															loCriteriaValue.SOSSECollectedDate.ToShortDateString(),
															loCriteriaValue.SOSSESnapshotTime.ToShortTimeString(),
															null,
															null,
															values.Values);
					// The list returned is the one just stored, so the caller and the cache hold
					// the same list object.
					return values.Values;
				}

			}
			return new List<String>();
		}

		/// <summary>
		/// Returns values for one SQL Profiler drop-down. The trace object name forms the cache
		/// key: profile, database, schema and table joined together when browser data is present,
		/// or otherwise the location label text.
		/// </summary>
		private List<String> GetDBValuesArgument(string aArg)
		{
			var loCriteriaValue = new CriteriaValueList();

			loCriteriaValue.SetID = CurrentSet.ID;
			loCriteriaValue.TraceObjName = (SQLProBrowserData != null) ? SQLProBrowserData.ConnProfile + SQLProBrowserData.Database + SQLProBrowserData.Schema + SQLProBrowserData.TraceTable : lblLoaction.Text;
			if (SQLProBrowserData != null)
			{
				loCriteriaValue.DataBase = SQLProBrowserData.Database;
				loCriteriaValue.ConnectionProfile = SQLProBrowserData.ConnProfile;
				loCriteriaValue.Schema = SQLProBrowserData.Schema;
			}
		    switch (FSource)
		    {
                case CollectSource.SQLProfiler:
			    {
					// Cascading filters: the database list needs none, users need the database,
					// applications add the user, and the date/time list adds the application, with
					// an empty name sent as "<All>".
					switch (aArg)
					{
						case "SQLProDB":
							break;
						case "SQLProUser":
							loCriteriaValue.SQLProDB = ucCriteriaSQLProfiler.Database;
							break;
						case "SQLApplication":
							loCriteriaValue.SQLProDB = ucCriteriaSQLProfiler.Database;
							loCriteriaValue.SQLProUser = ucCriteriaSQLProfiler.User;
							break;
						case "SQLProDateTimeList":
							loCriteriaValue.SQLProDB = ucCriteriaSQLProfiler.Database;
							loCriteriaValue.SQLProUser = ucCriteriaSQLProfiler.User;
							loCriteriaValue.SQLProAppName = string.IsNullOrEmpty(ucCriteriaSQLProfiler.AppName) ? "<All>" : ucCriteriaSQLProfiler.AppName;
							break;
					}
			    }
			        break;
                case CollectSource.ProactiveActivity:
			        break;
                case CollectSource.Statement:
			        break;
                case CollectSource.ManualInput:
			        break;
		    }


            // The only guard is a non-empty trace object name; unlike the other getters, no
            // connection check comes before the cache lookup or the controller call.
            if (!string.IsNullOrEmpty(loCriteriaValue.TraceObjName))
			{
			    Object cachedValues;

				// The positional key slots of the cache take trace-specific values here, with the
				// application name in the slot the other getters use for the database.
				if (TryGetStoredDBValues(loCriteriaValue.TraceObjName,
															loCriteriaValue.SQLProAppName,
															aArg,
															loCriteriaValue.Instance,
															loCriteriaValue.SQLProDB,
															loCriteriaValue.SQLProUser,
															null,
															null,
															out cachedValues))
				{
					return cachedValues as List<string>;
				}

				loCriteriaValue.Argument = aArg;

				this.Cursor = Cursors.WaitCursor;
				CriteriaValueList values = base.ExecuteInController(UIACommand.GetCriteriaValueList, loCriteriaValue) as CriteriaValueList;
				this.Cursor = Cursors.Default;
				if (values != null)
				{
					switch (aArg)
					{
						case "SQLProDB":
						case "SQLProUser":
						case "SQLApplication":
						case "SQLProDateTimeList":
							Boolean hasDataLine = false;
							String onLine = String.Empty;

							// Walks backward so that RemoveAt does not shift entries not yet
							// visited; for example ["a", "  ", ""] becomes ["a"].
							for (Int32 i = values.Values.Count - 1; i >= 0; i--)
							{
								hasDataLine = false;
								onLine = values.Values[i];
								foreach (Char character in onLine)
								{
									if (!Char.IsWhiteSpace(character))
									{
										hasDataLine = true;
										break;
									}
								}

								if (String.IsNullOrEmpty(onLine) || !hasDataLine)
								{
									values.Values.RemoveAt(i);
								}
							}
							break;
					}

					// The cleaned list is what gets stored, so later cache hits already have blank
					// lines removed.
					StoreDBValues(loCriteriaValue.TraceObjName,
															loCriteriaValue.SQLProAppName,
															aArg,
															loCriteriaValue.Instance,
															loCriteriaValue.SQLProDB,
															loCriteriaValue.SQLProUser,
															null,
															null,
															values.Values);
					return values.Values;
				}

			}
			return new List<String>();
		}
		/// <summary>
		/// Returns key/value pairs for the PA and plan cache drop-downs. PA filters cascade through
		/// instance, database, user, and then program and client, while the plan cache uses the
		/// PADB and PAUser slots for its database and user.
		/// </summary>
		private List<KeyValueString> GetDBKeyValuesArgument(string aArg)
		{
			var loCriteriaValue = new CriteriaValueList();

			loCriteriaValue.SetID = CurrentSet.ID;
			loCriteriaValue.ConnectionProfile = GetSourceConnectionProfile();
			loCriteriaValue.DataBase = GetSourceDatabaseNameForSource();

			switch (aArg)
			{
				case "PADB":
					loCriteriaValue.Instance = ucCriteriaPA1.GetInstanceKey;
					break;
				case "PADBUser":
					loCriteriaValue.Instance = ucCriteriaPA1.GetInstanceKey;
					loCriteriaValue.PADB = ucCriteriaPA1.GetPADBKey;					
					break;
				case "PAClientInfo":
				case "PAProgram":
					loCriteriaValue.Instance = ucCriteriaPA1.GetInstanceKey;
					loCriteriaValue.PADB = ucCriteriaPA1.GetPADBKey;
					loCriteriaValue.PAUser = ucCriteriaPA1.GetPAUserKey;
					break;
				case "PALaterDateTime":
					loCriteriaValue.Instance = ucCriteriaPA1.GetInstanceKey;
					loCriteriaValue.PADB = ucCriteriaPA1.GetPADBKey;
					loCriteriaValue.PAUser = ucCriteriaPA1.GetPAUserKey;
					loCriteriaValue.PAProgramKey = ucCriteriaPA1.GetPAProgramKey;
					loCriteriaValue.PAClientKey = ucCriteriaPA1.GetPAClientKey;
					break;

				case "PlanCacheDB":
				case "PlanCacheDBUser":
					loCriteriaValue.PADB = ucCriteriaPlanCache.Database;
					loCriteriaValue.PAUser = ucCriteriaPlanCache.User;
					break;
			}

			// The cache is checked before the connection, so values already stored are returned
			// even while the connection is down.
			if (!string.IsNullOrEmpty(loCriteriaValue.ConnectionProfile))
			{
				Object cachedValues;

				if (TryGetStoredDBValues(loCriteriaValue.ConnectionProfile,
															loCriteriaValue.DataBase,
															aArg,
															loCriteriaValue.Instance,
															loCriteriaValue.PADB,
															loCriteriaValue.PAUser,
															loCriteriaValue.PAProgramKey,
															loCriteriaValue.PAClientKey,
															out cachedValues))
				{
					return cachedValues as List<KeyValueString>;
				}

				if (CheckConnection(loCriteriaValue.ConnectionProfile))
				{
					loCriteriaValue.Argument = aArg;
					// The database is taken again, without the source connection check, before the
					// controller call, and the entry is stored under this value.
					loCriteriaValue.DataBase = GetSourceDatabaseNameWithoutCheckHasSourceConnection();

					this.Cursor = Cursors.WaitCursor;
					CriteriaValueList values = base.ExecuteInController(UIACommand.GetCriteriaKeyValueList, loCriteriaValue) as CriteriaValueList;
					this.Cursor = Cursors.Default;
					if (values != null)
					{
						StoreDBValues(loCriteriaValue.ConnectionProfile,
															loCriteriaValue.DataBase,
															aArg,
															loCriteriaValue.Instance,
															loCriteriaValue.PADB,
															loCriteriaValue.PAUser,
															loCriteriaValue.PAProgramKey,
															loCriteriaValue.PAClientKey,
															values.KeyValues);
						return values.KeyValues;
					}
				}
			}
			return new List<KeyValueString>();
		}

		#endregion End of region[Overrides of ucUIABaseUI]

		/// <summary>
		/// The cast gives null when no connection is selected; callers treat null or empty as no
		/// profile.
		/// </summary>
		private string GetSourceConnectionProfile()
		{
			return (String) ucChooseConnectionSource.lkpConnection.EditValue;
		}

		/// <summary>
		/// The location label counts only for SQL Profiler; other sources get an empty string,
		/// which blocks nothing.
		/// </summary>
		private string GetProfileLocation()
		{
			if (FSource == CollectSource.SQLProfiler)
			{
				return lblLoaction.Text;
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns FCurrentParsingDatabase only when a source connection exists and either the user
		/// list is visible or the set's criteria come from Proactive Activity; in every other case
		/// it returns null.
		/// </summary>
		private string GetSourceDatabaseName()
		{
			if (!HasSourceConnection()) return null;

		    if (ucDbaseUserList.Visible || (CurrentSet != null && CurrentSet.CollectCriteria != null && CollectSource.ProactiveActivity == CurrentSet.CollectCriteria.Source))
		    {
		        return FCurrentParsingDatabase;
		    }
		    return null;
		}

		/// <summary>
		/// Uses the same rule as GetSourceDatabaseName but skips the source connection test, so it
		/// can answer while the connection is not yet confirmed.
		/// </summary>
		private string GetSourceDatabaseNameWithoutCheckHasSourceConnection()
		{
			if(ucDbaseUserList.Visible || (CurrentSet != null && CurrentSet.CollectCriteria != null && CollectSource.ProactiveActivity == CurrentSet.CollectCriteria.Source))
			{
				return FCurrentParsingDatabase;
			}
			return null;
		}

		/// <summary>
		/// For PA and SOSSE sources, a database that was not chosen falls back to the connection's
		/// current database, provided the helper got a valid handle (not -1); the other sources get
		/// null.
		/// </summary>
		private string GetSourceDatabaseNameForSource()
		{
			string aDatabase = FCurrentParsingDatabase;

		    switch (FSource)
		    {
                case CollectSource.ProactiveActivity:
					// The using block disposes the helper, and the connection it opened, as soon
					// as the current database has been read.
					using (TScanDBAccessHelper dbse = new TScanDBAccessHelper(this.GetSourceConnectionProfile()))
					{
						if (dbse.ConnHandle != -1)
							aDatabase = string.IsNullOrEmpty(aDatabase) ? dbse.CurrentDatabase : aDatabase;
					}
		        break;
                case CollectSource.SOSSETrace:
					using (TScanDBAccessHelper dbse = new TScanDBAccessHelper(this.GetSourceConnectionProfile()))
					{
						if (dbse.ConnHandle != -1)
							aDatabase = string.IsNullOrEmpty(aDatabase) ? dbse.CurrentDatabase : aDatabase;
					}
		        break;
		        case CollectSource.SQLProfiler:
                case CollectSource.Statement:
                case CollectSource.ManualInput:
		        default:
		           return null;
		    }
		    return aDatabase;
		}

		/// <summary>
		/// Maps a source to the argument name used to request its snapshot IDs; sources without
		/// snapshots get an empty string.
		/// </summary>
		private string GetDBValuesArgumentSnapID(CollectSource aSource)
		{            
			switch (aSource)
			{
				case CollectSource.SQLProfiler:
					return "AWRSnapID";
				case CollectSource.ProactiveActivity:
					return "PASnapID";
				case CollectSource.Statement:
					return "SQLAreaSnapID";
                case CollectSource.SOSSETrace:
					return "SOSSESQLAreaSnapID";
				default:
					return "";
			}
		}

		/// <summary>
		/// Pushes the picked date to the time chart, reloads both chart series only while the user
		/// is making changes, and then recomputes control states.
		/// </summary>
		private void DateChanged()
		{
		    ucCriteriaTimeChart1.SetDate(GetCurrentDate());
		    if (UserChanging)
		    {
		        RefreshChart(ChartDataMatchType.MatchBoth, true);
		    }
		    Endisable();
		}

        /// <summary>
        /// Only SQL Profiler and Proactive Activity work by date; for these it returns the chart's
        /// combo date, and the other sources get the default date time.
        /// </summary>
        private DateTime GetCurrentDate()
		{
			DateTime date = TSqlsvrCommon.DEFAULT_DATETIME;
            if (FSource == CollectSource.SQLProfiler || FSource == CollectSource.ProactiveActivity)
			{
				date = DateTime.Today;
				date = ucCriteriaTimeChart1.ComboDateTime;
			}
			return date;
		}

		/// <summary>
		/// Compares aSet with the criteria each chart would use now, and reports whether it matches
		/// both charts, only the total chart, only the filtered chart, or neither.
		/// </summary>
		private ChartDataMatchType IsCriteriaMatchCurrent(Set aSet)
		{
			Set wlFiltered = CriteriaForDayWorkloadFilteredChart();
			Set wlTotal = CriteriaForDayWorkloadTotalChart();

			Boolean isMatchTotal = CollectCriteria.IsEqualForWorkload(wlTotal, aSet);
			Boolean isMatchFiltered = CollectCriteria.IsEqualForWorkload(wlFiltered, aSet);

		    if (isMatchTotal && isMatchFiltered)
		    {
		        return ChartDataMatchType.MatchBoth;
		    }
            if (isMatchTotal)
            {
                return ChartDataMatchType.MatchTotal;
            }
		    if (isMatchFiltered)
		    {
		        return ChartDataMatchType.MatchFiltered;
		    }
		    return ChartDataMatchType.MatchNeither;
		}

		//Have to emulate what is being collected for the left chart.
		//Values saved are only the ones pertaining to left chart.
		private Set CriteriaForDayWorkloadFilteredChart()
		{
			// Clearing the snapshot IDs keeps snapshot selection out of the comparison, and the
			// source connection, database and user are copied into the main fields that the
			// comparison reads.
			Set set = GrabInputValues();
			set.CollectCriteria.SnapIDs = null;
			set.ConnectionProfile = set.SourceConnectionProfile;
			set.Database = set.SourceDatabase;
			set.ParsingUser = set.SourceParsingUser;
			return set;
		}

		private Set CriteriaForDayWorkloadTotalChart()
		{
			// Builds the total chart criteria from a copy of the current set's identity with new
			// criteria; only SQL Profiler and PA fill in a date and totals, and the other sources
			// carry only the source.
			var collCrit = new CollectCriteria();
			Set set = this.CurrentSet.IDCopy();
			set.CollectCriteria = collCrit;
			collCrit.Source = FSource;
			switch (FSource)
			{
				case CollectSource.SQLProfiler:
					collCrit.Date = ucCriteriaTimeChart1.ComboDateTime;
					this.ucCriteriaSQLProfiler.GrabInputTotal(collCrit);
					break;
				case CollectSource.ProactiveActivity:
					collCrit.Date = ucCriteriaTimeChart1.ComboDateTime;
					this.ucCriteriaPA1.GrabInputTotal(collCrit);
					// A null connection selection becomes an empty string, so the comparison does
					// not see a null profile.
					set.ConnectionProfile = set.SourceConnectionProfile = this.GetSourceConnectionProfile() ?? "";
					set.Database = set.SourceDatabase = this.GetSourceDatabaseName();
					set.ParsingUser = set.SourceParsingUser = this.CurrentUser;
					break;
			}
			// Snapshot IDs are cleared so that, as in the filtered chart criteria, a change of
			// snapshot selection does not stop a match.
			set.CollectCriteria.SnapIDs = null;
			return set;
		}

	}//class
}//namespace
