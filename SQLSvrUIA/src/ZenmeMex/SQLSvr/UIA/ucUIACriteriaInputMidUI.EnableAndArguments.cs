/*
 * Refreshes which controls on the criteria input page are shown and enabled, from the set's stage,
 * any running collect or advise check, and the chosen collect source. It also fills the criteria
 * combo boxes by asking the controller for value lists, caching each answer under a key made from
 * the connection and the selections made so far. It also builds the total and filtered Set
 * criteria for the day-workload chart and sends the matching chart requests. Endisable is re-run
 * after changes such as DateChanged, so control state follows the current inputs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid;

namespace ZenmeMex.SQLSvr.UIA
{
	public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
	{
		#region Endisable

		/// <summary>
		/// Does its work only when the user is changing values, a current set exists and this is
		/// the current page; otherwise only ResumeLayout runs.
		/// </summary>
		public override void Endisable()
		{
			if (this.UserChanging && this.CurrentSet != null && this.IsCurrentPage())
			{
				// Suspends layout so the many visibility changes below are laid out once, at the
				// ResumeLayout at the end.
				this.SuspendLayout();

				//Endisable PageLevel for Setup
				bool isSetUp, isNoQueryProcessing;
				bool hasValidSourceDate = this.HasSourceDate();

				isSetUp = UIAState.IsSetupStage(this.CurrentSet.State);
				// True only when neither a CheckCollect nor a CheckAdvise is running for this set
				// ID; together with isSetUp it gates almost every input below.
				isNoQueryProcessing = !ConcurrentHit(this.CurrentSet.ID, Processing.CheckCollect) && !ConcurrentHit(this.CurrentSet.ID, Processing.CheckAdvise);

				// In the setup stage the yellow panel and reset are hidden; in any other stage
				// both show only when rchEdt holds text after YellowPanelReason runs.
				if (isSetUp)
				{
					// should be hide all
					this.pnlTop.Visible = false;
					this.FIsResetVisible = false;
				}
				else
				{
					this.YellowPanelReason();
					this.pnlTop.Visible = ((!isSetUp || !isNoQueryProcessing) && !string.IsNullOrEmpty(this.rchEdt.Text)); //when type in select db no need show yellow
					this.FIsResetVisible = ((!isSetUp || !isNoQueryProcessing) && !string.IsNullOrEmpty(this.rchEdt.Text)); //when type in select db no need show reset
				}
				// The form "isSetUp ? isNoQueryProcessing : false" equals isSetUp &&
				// isNoQueryProcessing: the input is editable only during setup with no check
				// running.
				this.hypEdtSource.Enabled = (isSetUp ? isNoQueryProcessing : false);
				// View SQL is hidden during setup and in the SCErrorResetCollect state.
				this.btnViewSQL.Visible = (!UIAState.IsSetupStage(CurrentSet.State) && this.CurrentSet.State != SetState.SCErrorResetCollect);

				string aConnProfile = GetSourceConnectionProfile();
				bool HasConnectionToSource = this.HasSourceConnection();
				this.lblSourceConnection.Enabled = this.ucChooseConnectionSource.Enabled = (isSetUp ? isNoQueryProcessing : false);

				bool canSourceAllow = false;
				bool canProfileLocationChk = false;
				lblIcon.Visible = (FSource == CollectSource.SSSQLProfiler);
				// Each source branch computes canSourceAllow, passes it to that source's criteria
				// control and chart, then sets btnCollect.Enabled by DecideCollectButtonMode:
				// Start needs the source's own readiness checks, View always enables, and any
				// other mode leaves the button as it was.
				switch (FSource)
				{
					case CollectSource.SSSQLProfiler:
						hyperLinkOpenTable.Enabled = (isSetUp ? isNoQueryProcessing : false);
						// Opening a trace file also needs the SQL Server tools to be installed.
						hyperLinkOpenfile.Enabled = (isSetUp && isNoQueryProcessing != false && IsInstallSQLServerTools);
						picTraceFileWarn.Visible = !IsInstallSQLServerTools || !IsInstallSQLServerToolsMatch;// If didn't find SQL profiler tools, will be show warning icon
						// The profile location may only count as valid in the setup stage while
						// the set carries no error message.
						if(UIAState.IsSetupStage(this.CurrentSet.State) && string.IsNullOrEmpty(this.CurrentSet.ErrorMessage))
						{
							canProfileLocationChk = true;
						}
						// Example: setup stage, no check running, no error and a location of "T"
						// that is not C_ProfileSource gives true; an empty location gives false.
						canSourceAllow = (isSetUp && isNoQueryProcessing && GetProfileLocation() != C_ProfileSource && !String.IsNullOrEmpty(GetProfileLocation()) && canProfileLocationChk);
						this.ucCriteriaSQLProfiler.Allow = canSourceAllow;
						this.ucCriteriaTimeChart1.ComboBoxDateEdit.Enabled = canSourceAllow && this.ucCriteriaSQLProfiler.IsAllFieldReady;
						this.ucCriteriaTimeChart1.CanClickChart = (canSourceAllow && hasValidSourceDate);

						CollectButtonMode sqlModeProfiler = DecideCollectButtonMode();
						switch (sqlModeProfiler)
						{
							case CollectButtonMode.Start:
								// Start also needs a valid source date and at least one snapshot
								// selected for the profiler.
								this.btnCollect.Enabled =
									canSourceAllow && hasValidSourceDate &&
									this.GetSQLProfSelectSnaphots().Count > 0;
								break;
							case CollectButtonMode.View:
								this.btnCollect.Enabled = true;
								break;
							default:
								break;
						}
						break;
					case CollectSource.SSPA:
						{
							bool pastate = HasConnectionToSource && IsPAValidated() && IsPAVersionIsMatch();
							// Picks one warning in order: PA not found first, then version
							// mismatch. Only the picture is made visible here; the label is shown
							// later from the picture's state.
							if (HasConnectionToSource) {
								if (!IsPAValidated())
								{
									this.lblSourceConnWarning.Text = this.Z_NOPAFound;
									this.pictureBoxSourceConn.Visible = true;
								}
								else if (!IsPAVersionIsMatch())
								{
									this.lblSourceConnWarning.Text = this.Z_NOPAVesionMatch;
									this.pictureBoxSourceConn.Visible = true;
								}
								else
								{
                                    this.pictureBoxSourceConn.Visible = false;
									this.lblSourceConnWarning.Visible = false;
								}
							}
							else
							{
								this.pictureBoxSourceConn.Visible = false;
								this.lblSourceConnWarning.Visible = false;
							}

							// Date and chart clicks also need the PA criteria control to report
							// all fields ready.
							canSourceAllow = (isSetUp && isNoQueryProcessing && pastate);
							this.ucCriteriaPA1.Allow = canSourceAllow;
							this.ucCriteriaTimeChart1.ComboBoxDateEdit.Enabled = canSourceAllow && this.ucCriteriaPA1.IsPAAllReady;
							this.ucCriteriaTimeChart1.CanClickChart = (canSourceAllow && this.ucCriteriaPA1.IsPAAllReady) && hasValidSourceDate;

							CollectButtonMode modePAColect = DecideCollectButtonMode();
							switch (modePAColect)
							{
								case CollectButtonMode.Start:
									this.btnCollect.Enabled =
										canSourceAllow && this.ucCriteriaPA1.IsPAAllReady && hasValidSourceDate &&
										this.GetSelectSnaphotsPA().Count > 0;
									break;
								case CollectButtonMode.View:
									this.btnCollect.Enabled = true;
									break;
								default:
									break;
							}
						}
						break;
					case CollectSource.SSPlanCache:
						{
							ConnectionPrivilege privilege = default(ConnectionPrivilege);
							// The && chain stops at the first failure, so privilege, connection
							// and plan cache checks run only during setup with no check running.
							canSourceAllow = (isSetUp && isNoQueryProcessing);
							canSourceAllow = canSourceAllow && CheckPrivilege(aConnProfile, out privilege);
							canSourceAllow = canSourceAllow && IsConnectedAlready(aConnProfile);
							canSourceAllow = canSourceAllow && IsPlanCacheValided();
							// Plan cache hides the connection warning; the SQL 2000 check below
							// can still show it again.
							this.pictureBoxSourceConn.Visible = false;
							this.ucCriteriaPlanCache.Allow = canSourceAllow;
							this.ucCriteriaItemChart1.CanClickChart = canSourceAllow;

							CollectButtonMode modePlanCacheCollect = DecideCollectButtonMode();
							switch (modePlanCacheCollect)
							{
								case CollectButtonMode.Start:
                                    // Start also needs a database chosen in the plan cache control
                                    // and data selected on the item chart.
                                    this.btnCollect.Enabled = canSourceAllow && this.ucCriteriaPlanCache.HasDatabase() && this.ucCriteriaItemChart1.HasSelectedData();
									break;
								case CollectButtonMode.View:
									this.btnCollect.Enabled = true;
									break;
								default:
									break;
							}
							break;
						}
					case CollectSource.SSSoSSE:
						{
							bool canAllowSOSSE = HasConnectionToSource && IsSoSSValidated();
							if (HasConnectionToSource) {
								// A version of -1 is treated as the database not being found; any
								// value below C_SOSSE_MinimumVersion is reported as unsupported.
								if (this.GetCurrentSOSSEVersion() == -1)
								{
									this.lblSourceConnWarning.Text = this.Z_SOSSE_DBNoFound;
									this.pictureBoxSourceConn.Visible = true;
								}
								else if (this.GetCurrentSOSSEVersion() < C_SOSSE_MinimumVersion)
								{
									this.lblSourceConnWarning.Text = this.Z_SOSSE_VersionNotSupport;
									this.pictureBoxSourceConn.Visible = true;
								}
								else
								{
									this.pictureBoxSourceConn.Visible = false;
									this.lblSourceConnWarning.Visible = false;
								}
							}
							else
							{
								this.pictureBoxSourceConn.Visible = false;
								this.lblSourceConnWarning.Visible = false;
							}

							canSourceAllow = (isSetUp && isNoQueryProcessing && canAllowSOSSE);
							this.ucCriteriaSoSSE.Allow = canSourceAllow;
							this.ucCriteriaItemChart1.CanClickChart = canSourceAllow;

							CollectButtonMode modeSoSSECollect = DecideCollectButtonMode();
							switch (modeSoSSECollect)
							{
								case CollectButtonMode.Start:
									this.btnCollect.Enabled = canSourceAllow && this.ucCriteriaSoSSE.IsSoSSEAllReady && this.ucCriteriaItemChart1.HasSelectedData();
									break;
								case CollectButtonMode.View:
									this.btnCollect.Enabled = true;
									break;
								default:
									break;
							}
							break;
						}
					case CollectSource.Manual:
						// Manual input is editable only during setup with no check running and a
						// connection to the source.
						canSourceAllow = isSetUp && isNoQueryProcessing && HasConnectionToSource;
						ucManualInput1.SetEnable(canSourceAllow);
						this.pictureBoxSourceConn.Visible = false;
						CollectButtonMode modeManualCollect = DecideCollectButtonMode();
						switch (modeManualCollect)
						{
							case CollectButtonMode.Start:
								this.btnCollect.Enabled = canSourceAllow && ucManualInput1.CanCollect();
								break;
							case CollectButtonMode.View:
								this.btnCollect.Enabled = true;
								break;
							default:
								break;
						}
						break;
					default:
						break;
				}

				// Runs only when no other connection warning is showing and the profile is already
				// connected. It reads the server version, and for the SQL 2000 category it shows
				// the warning, worded for SQL Azure when the privilege result says so.
				if (!string.IsNullOrEmpty(aConnProfile) && !pictureBoxSourceConn.Visible && IsConnectedAlready(aConnProfile))
				{
					//check SQL 2000
					TDBAccessHelper aDB = null;
					aDB = new TDBAccessHelper(aConnProfile);
					if(ConnectionProfile.MatchVersionCategory(aDB.SQLSvrVersion, new DBVersionCategories[] { DBVersionCategories.SQL2000 }))
					{
						this.pictureBoxSourceConn.Visible = true;
						ConnectionPrivilege privilege = default(ConnectionPrivilege);
						this.CheckPrivilege(aConnProfile, out privilege);

						if(privilege.PrivRunResult.IsSQLAzure)
							this.lblSourceConnWarning.Text = rcUIA.UIA_NotSupportedSQLAzure;
						else
							this.lblSourceConnWarning.Text = rcUIA.UIA_NotSupported2000;
					}
				}

				// The branches above hide the label only together with the picture, so this shows
				// the label whenever a warning picture is visible.
				if(this.pictureBoxSourceConn.Visible)
				{
					this.lblSourceConnWarning.Visible = true;
				}

				// To show message on chart.
				ucCriteriaTimeChart1.Endisable();
				ucCriteriaItemChart1.Endisable();

				// The button caption follows the mode; any other mode keeps the current caption.
				switch (DecideCollectButtonMode())
				{
					case CollectButtonMode.Start:
						this.btnCollect.Text = "&Configure Search Process";
						break;
					case CollectButtonMode.View:
						this.btnCollect.Text = "&View Search Process";
						break;
					default:
						break;
				}



				// OKConnection caches, per source and profile, whether the version is supported.
				// With a cached true the link is hidden; with false or no entry it shows only
				// while not connected. With no profile it is hidden.
				if (!string.IsNullOrEmpty(aConnProfile))
				{
					bool isVersionSupport = false;
					if (this.OKConnection[this.FSource].TryGetValue(aConnProfile, out isVersionSupport))
					{
						this.hypConnect.Visible = !isVersionSupport && !IsConnected(aConnProfile);
					}
					else
					{
						this.hypConnect.Visible = !IsConnected(aConnProfile);
					}
				}
				else
				{
					this.hypConnect.Visible = false;
				}
                // Refresh Connection Information.
                this.UpdataDBAndUser();

				this.RefreshProgressBar(this.CurrentSet);

				this.flpConnectForSource.Refresh();    // by design: force to refresh flow layout when resize windows.

				// canSourceAllow holds the value from whichever source branch ran; for an
				// unhandled source it stays false.
				SetChartTitleInstruction(canSourceAllow, IsConnected(this.GetSourceConnectionProfile()));
			}

			this.ResumeLayout();
		}

		#endregion

		#region Try get PA combo values from cache

		/// <summary>
		/// Each argument filters by the combos before it: CollectedData by instance, SnapshotTime
		/// adds the collected date, Database adds the snapshot time. The cache and controller are
		/// used only with a non-empty profile that passes CheckConnection; otherwise an empty list
		/// is returned.
		/// </summary>
		private List<string> GetDBValuesSOSSEArgument(string aArg)
		{
			CriteriaValueList aReq = new CriteriaValueList();
			aReq.SetID = this.CurrentSet.ID;

			//Set parameter for retrieve cmbo value
			aReq.ConnectionProfile = GetSourceConnectionProfile();
			aReq.DataBase = GetSourceDatabaseNameForSource();

			switch(aArg)
			{
				case "SOSSECollectedData":
					aReq.SOSSEInstance = this.ucCriteriaSoSSE.GetInstanceValue;
					break;
				case "SOSSESnapshotTime":
					aReq.SOSSEInstance = this.ucCriteriaSoSSE.GetInstanceValue;
					aReq.SOSSECollectedDate = this.ucCriteriaSoSSE.GetCollectedDateValue;
					break;
				case "SOSSEDatabase":
					aReq.SOSSEInstance = this.ucCriteriaSoSSE.GetInstanceValue;
					aReq.SOSSECollectedDate = this.ucCriteriaSoSSE.GetCollectedDateValue;
					aReq.SOSSESnapshotTime = this.ucCriteriaSoSSE.GetSnapshotOATimeValue;
					break;
				default:
					break;
			}

			if (!string.IsNullOrEmpty(aReq.ConnectionProfile) && CheckConnection(aReq.ConnectionProfile))
			{
				object aData;
				// Date and time enter the cache key as short string forms, so two snapshot times
				// with the same short form share one cache entry.
				if (this.TryGetStoredDBValues(aReq.ConnectionProfile, aReq.DataBase, aArg, aReq.SOSSEInstance, aReq.SOSSECollectedDate.ToShortDateString(), aReq.SOSSESnapshotTime.ToShortTimeString(), null, null, out aData))
				{
					// The "as" cast yields null if the cached object is not a List<string>.
					return aData as List<string>;
				}

				aReq.Argument = aArg;

				// The wait cursor covers the synchronous controller call and is reset right after
				// it.
				this.Cursor = Cursors.WaitCursor;

				CriteriaValueList aRsp = this.ExecuteInController(UIACommand.GetCriteriaValueList, aReq) as CriteriaValueList;

				this.Cursor = Cursors.Default;

				if (aRsp != null)
				{
					// Only non-null responses are cached, so a failed request returns an empty
					// list and is asked again on the next call.
					this.StoreDBValues(aReq.ConnectionProfile, aReq.DataBase, aArg, aReq.SOSSEInstance, aReq.SOSSECollectedDate.ToShortDateString(), aReq.SOSSESnapshotTime.ToShortTimeString(), null, null, aRsp.Values);

					return aRsp.Values;
				}
			}

			return new List<string>();
		}

		/// <summary>
		/// TraceObjName joins profile, database, schema and trace table from the browser data, or
		/// uses the location label text, and serves as the main cache key. Example: "P", "D",
		/// "dbo", "T" gives "PDdboT".
		/// </summary>
		private List<string> GetDBValuesArgument(string aArg)
		{
			CriteriaValueList aReq = new CriteriaValueList();
			aReq.SetID = this.CurrentSet.ID;
			aReq.TraceObjName = (this.SQLProBrowserData != null) ? this.SQLProBrowserData.ConnProfile + this.SQLProBrowserData.Database +  this.SQLProBrowserData.Schema + this.SQLProBrowserData.TraceTable: this.lblLoaction.Text;

			if (this.SQLProBrowserData != null)
			{
				aReq.DataBase = this.SQLProBrowserData.Database;
				aReq.ConnectionProfile = this.SQLProBrowserData.ConnProfile;
				aReq.Schema = this.SQLProBrowserData.Schema;
			}

			if (this.FSource == CollectSource.SSSQLProfiler)
			{
				// The profiler combos cascade: the database list is unfiltered, users are filtered
				// by database, applications by database and user, and date-times by all three,
				// with "<All>" when no application is chosen.
				switch (aArg)
				{
					case "SQLProDB":
						break;
					case "SQLProUser":
						aReq.SQLProDB = this.ucCriteriaSQLProfiler.Database;
						break;
					case "SQLApplication":
						aReq.SQLProDB = this.ucCriteriaSQLProfiler.Database;  
						aReq.SQLProUser = this.ucCriteriaSQLProfiler.User;
						break;
					case "SQLProDateTimeList":
						aReq.SQLProDB = this.ucCriteriaSQLProfiler.Database;
						aReq.SQLProUser = this.ucCriteriaSQLProfiler.User;
						aReq.SQLProAppName = (!string.IsNullOrEmpty(this.ucCriteriaSQLProfiler.AppName) ? this.ucCriteriaSQLProfiler.AppName : "<All>");

						break;
					default:
						break;
				}
			}
			
			if (!string.IsNullOrEmpty(aReq.TraceObjName))
			{
				object aData;
				if (this.TryGetStoredDBValues(aReq.TraceObjName, aReq.SQLProAppName, aArg, aReq.Instance, aReq.SQLProDB, aReq.SQLProUser, null, null, out aData))
				{
					return aData as List<string>;
				}

				aReq.Argument = aArg;

				this.Cursor = Cursors.WaitCursor;

				CriteriaValueList aRsp = this.ExecuteInController(UIACommand.GetCriteriaValueList, aReq) as CriteriaValueList;

				this.Cursor = Cursors.Default;

				if (aRsp != null)
				{
					// Removes null, empty or whitespace-only entries before caching. The loop runs
					// backward so RemoveAt does not shift entries not yet visited; for example
					// ["a", " ", ""] becomes ["a"].
					if (aArg == "SQLProDB" || aArg == "SQLProUser" || aArg == "SQLApplication" || aArg == "SQLProDateTimeList")
					{
						bool hasValue = false;
						string lookfor_str = String.Empty;
						for (int i = aRsp.Values.Count - 1; i >= 0; i--)
						{
							hasValue = false;
							lookfor_str = aRsp.Values[i];
							foreach (Char c in lookfor_str)
							{
								if (!Char.IsWhiteSpace(c))
								{
									hasValue = true;
									break;
								}
							}
							if (String.IsNullOrEmpty(lookfor_str) || !hasValue)
							{
								aRsp.Values.RemoveAt(i);
							}
						}
					}
					this.StoreDBValues(aReq.TraceObjName, aReq.SQLProAppName, aArg, aReq.Instance, aReq.SQLProDB, aReq.SQLProUser, null, null, aRsp.Values);

					return aRsp.Values;
				}
			}

			return new List<string>();
		}

		/// <summary>
		/// PA combos cascade by keys: PADB needs the instance, PADBUser adds the database, client
		/// and program add the user, and PALaterDateTime adds program and client keys. Both plan
		/// cache arguments use that control's database and user. The cache is checked before
		/// CheckConnection, so cached values return even without a connection.
		/// </summary>
		private List<KeyValueString> GetDBKeyValuesArgument(string aArg)
		{
			CriteriaValueList aReq = new CriteriaValueList();
			aReq.SetID = this.CurrentSet.ID;

			//Set parameter for retrieve cmbo value
			aReq.ConnectionProfile = GetSourceConnectionProfile();
			aReq.DataBase = GetSourceDatabaseNameForSource();

			switch (aArg)
			{
				case "PADB":
					aReq.Instance = ucCriteriaPA1.GetInstanceKey;
					
					break;
				case "PADBUser":
					aReq.Instance = ucCriteriaPA1.GetInstanceKey;
					aReq.PADB = ucCriteriaPA1.GetPADBKey;
					
					break;
				case "PAClientInfo":
				case "PAProgram":
					aReq.Instance = ucCriteriaPA1.GetInstanceKey;
					aReq.PADB = ucCriteriaPA1.GetPADBKey;
					aReq.PAUser = ucCriteriaPA1.GetPAUserKey;
					
					break;
				case "PALaterDateTime":
					aReq.Instance = ucCriteriaPA1.GetInstanceKey;
					aReq.PADB = ucCriteriaPA1.GetPADBKey;
					aReq.PAUser = ucCriteriaPA1.GetPAUserKey;
					aReq.PAProgramKey = ucCriteriaPA1.GetPAProgramKey;
					aReq.PAClientKey = ucCriteriaPA1.GetPAClientKey;

					break;
				case "PlanCacheDB":
				case "PlanCacheDBUser":
					aReq.PADB = this.ucCriteriaPlanCache.Database;
					aReq.PAUser = this.ucCriteriaPlanCache.User;
					break;
				default:
					break;
			}

			if (!string.IsNullOrEmpty(aReq.ConnectionProfile))
			{
				object aData;
				if (this.TryGetStoredDBValues(aReq.ConnectionProfile, aReq.DataBase, aArg, aReq.Instance, aReq.PADB, aReq.PAUser, aReq.PAProgramKey, aReq.PAClientKey, out aData))
				{
					return aData as List<KeyValueString>;
				}

				if (CheckConnection(aReq.ConnectionProfile))
				{
					aReq.Argument = aArg;
					// The database is replaced just before the request, so the entry stored below
					// is keyed by this value rather than the one used in the cache lookup above;
					// the two can differ.
					aReq.DataBase = GetSourceDatabaseNameWithoutCheckHasSourceConnection();
					this.Cursor = Cursors.WaitCursor;

					CriteriaValueList aRsp = this.ExecuteInController(UIACommand.GetCriteriaKeyValueList, aReq) as CriteriaValueList;

					this.Cursor = Cursors.Default;

					if (aRsp != null)
					{
						this.StoreDBValues(aReq.ConnectionProfile, aReq.DataBase, aArg, aReq.Instance, aReq.PADB, aReq.PAUser, aReq.PAProgramKey, aReq.PAClientKey, aRsp.KeyValues);

						return aRsp.KeyValues;
					}
				}
			}

			return new List<KeyValueString>();
		}

		/// <summary>
		/// Yields null when the lookup has no value; an EditValue that is not a string makes the
		/// cast throw.
		/// </summary>
		private string GetSourceConnectionProfile()
		{
			return (string)this.ucChooseConnectionSource.lkpConnection.EditValue;
		}

		/// <summary>
		/// Only the profiler source has a location; other sources get an empty string, which fails
		/// the location test in Endisable.
		/// </summary>
		private string GetProfileLocation()
		{
			if(this.FSource == CollectSource.SSSQLProfiler)
				return this.lblLoaction.Text;
			else
				return string.Empty;
		}

		/// <summary>
		/// Returns FCurrentParsingDatabase only when a source connection exists and either the
		/// database/user list is visible or the set's criteria source is PA; otherwise null.
		/// </summary>
		private string GetSourceDatabaseName()
		{
			if (this.HasSourceConnection())
			{
				if (this.ucDbaseUserList.Visible || (CurrentSet != null && CurrentSet.CollectCriteria != null && CollectSource.SSPA == CurrentSet.CollectCriteria.Source))
				{
					return this.FCurrentParsingDatabase;
				}
			}

			return null;
		}

		/// <summary>
		/// Same rule as GetSourceDatabaseName but without requiring a source connection.
		/// </summary>
		private string GetSourceDatabaseNameWithoutCheckHasSourceConnection()
		{
			if (this.ucDbaseUserList.Visible || (CurrentSet != null && CurrentSet.CollectCriteria != null && CollectSource.SSPA == CurrentSet.CollectCriteria.Source))
			{
				return this.FCurrentParsingDatabase;
			}

			return null;
		}

		/// <summary>
		/// For PA and SOSSE a scan helper is opened and disposed on return. A ConnHandle of -1
		/// falls back to FCurrentParsingDatabase; otherwise that field wins unless it is empty, in
		/// which case the helper's current database is used. Other sources get null.
		/// </summary>
		private string GetSourceDatabaseNameForSource()
		{
			switch (this.FSource)
			{
				case CollectSource.SSPA:
					using (TScanDBAccessHelper aScanHelper = new TScanDBAccessHelper(GetSourceConnectionProfile()))
					{
						if (aScanHelper.ConnHandle != -1)
						{
							return string.IsNullOrEmpty(FCurrentParsingDatabase) ? aScanHelper.CurrentDatabase : FCurrentParsingDatabase;
						}
						else
						{
							return FCurrentParsingDatabase;
						}
					}
				case CollectSource.SSSoSSE:
					using (TScanDBAccessHelper aScanHelper = new TScanDBAccessHelper(GetSourceConnectionProfile()))
					{
						if (aScanHelper.ConnHandle != -1)
						{
							return string.IsNullOrEmpty(FCurrentParsingDatabase) ? aScanHelper.CurrentDatabase : FCurrentParsingDatabase;
						}
						else
						{
							return FCurrentParsingDatabase;
						}
					}
				case CollectSource.Manual:
				default:
					break;
			}

			return null;
		}

#region Temp Arguemnt
		/// <summary>
		/// Maps each source to its snapshot ID argument name; an unknown source gives an empty
		/// string.
		/// </summary>
		private string GetDBValuesArgumentSnapID(CollectSource aSource)
		{
			switch (aSource)
			{
				case CollectSource.SSSQLProfiler:
					return "AWRSnapID";
				case CollectSource.SSPA:
					return "PASnapID";
				case CollectSource.SSPlanCache:
					return "SQLAreaSnapID";
				case CollectSource.SSSoSSE:
					return "SOSSESQLAreaSnapID";
				default:
					return "";
			}
		}

		#endregion

		#endregion

		/// <summary>
		/// Pushes the date to the time chart, reloads the chart only for user changes, then re-runs
		/// Endisable so the controls follow the new date.
		/// </summary>
		private void DateChanged()
		{
			this.ucCriteriaTimeChart1.SetDate(GetCurrentDate());
			if (UserChanging) RefreshChart(ChartDataMatchType.AllMatch, true);
			Endisable();
		}

		/// <summary>
		/// Sources other than profiler and PA keep DEFAULT_DATETIME, which makes
		/// RefreshTimeslotChart skip its requests.
		/// </summary>
		private DateTime GetCurrentDate()
		{
			DateTime aResult = TSqlsvrCommon.DEFAULT_DATETIME;

			if (this.FSource == CollectSource.SSSQLProfiler || this.FSource == CollectSource.SSPA)
			{
				aResult = DateTime.Today;   
				aResult = this.ucCriteriaTimeChart1.ComboDateTime; 
			}

			return aResult;
			
		}

		/// <summary>
		/// Compares a set with both chart criteria and gives one of four results: both match, total
		/// only, filter only, or neither.
		/// </summary>
		private ChartDataMatchType IsCriteriaMatchCurrent(Set aSet)
		{
			Set aFilterSet = this.CriteriaForDayWorkloadFilteredChart();
			Set aTotalSet = this.CriteriaForDayWorkloadTotalChart();

			bool isMatchTotal = CollectCriteria.IsEqualForWorkload(aTotalSet, aSet);
			bool isMatchFilter = CollectCriteria.IsEqualForWorkload(aFilterSet, aSet);

			if (isMatchTotal && isMatchFilter)
				return ChartDataMatchType.AllMatch;

			if (isMatchTotal)
				return ChartDataMatchType.TotalMatchOnly;

			if (isMatchFilter)
				return ChartDataMatchType.FilterMatchOnly;
			
			return ChartDataMatchType.NotMatch;
		}

		/// <summary>
		/// Snapshot IDs are cleared, and the source connection, database and parsing user are
		/// copied into the main fields so the filtered request and comparison use the source.
		/// </summary>
		private Set CriteriaForDayWorkloadFilteredChart()
		{
			Set aFilterSet = this.GrabInputValues();
			aFilterSet.CollectCriteria.SnapIDs = null;
			aFilterSet.ConnectionProfile = aFilterSet.SourceConnectionProfile;
			aFilterSet.Database = aFilterSet.SourceDatabase;
			aFilterSet.ParsingUser = aFilterSet.SourceParsingUser;
			return aFilterSet;
		}

		/// <summary>
		/// Builds a set holding only the source, the combo date and the control's total inputs. For
		/// PA it also copies the source profile (null becomes ""), database and current user into
		/// both field pairs; other sources set only the source.
		/// </summary>
		private Set CriteriaForDayWorkloadTotalChart()
		{
			// by Design reset snapshot IDs, to show total worload
			CollectCriteria aCriteria = new CollectCriteria();

			Set aTotalSet = this.CurrentSet.IDCopy();
			aTotalSet.CollectCriteria = aCriteria;

			aCriteria.Source = this.FSource;

			switch (this.FSource)
			{
				case CollectSource.SSSQLProfiler:
					aCriteria.Date = this.ucCriteriaTimeChart1.ComboDateTime;
					this.ucCriteriaSQLProfiler.GrabInputTotal(aCriteria);
					break;
				case CollectSource.SSPA:
					aCriteria.Date = this.ucCriteriaTimeChart1.ComboDateTime;
					ucCriteriaPA1.GrabInputTotal(aCriteria);
					aTotalSet.ConnectionProfile = aTotalSet.SourceConnectionProfile = GetSourceConnectionProfile() ?? "";
					aTotalSet.Database = aTotalSet.SourceDatabase = GetSourceDatabaseName();
					aTotalSet.ParsingUser = aTotalSet.SourceParsingUser = CurrentUser;
					break;
			}

			aTotalSet.CollectCriteria.SnapIDs = null;
			return aTotalSet;
		}

		/// <summary>
		/// Requests are sent only when the filtered criteria carry a real date. FilterMatchOnly
		/// requests the filtered chart; TotalMatchOnly requests the total when it can be shown;
		/// AllMatch requests the total only if it differs from the filter, so no duplicate is sent,
		/// then the filter. NotMatch sends nothing.
		/// </summary>
		private void RefreshTimeslotChart(ChartDataMatchType aType)
		{
			Set aFilterSet = this.CriteriaForDayWorkloadFilteredChart();

			if (aFilterSet.CollectCriteria.Date != TSqlsvrCommon.DEFAULT_DATETIME)
			{

				Set aTotalSet = this.CriteriaForDayWorkloadTotalChart();

				switch (aType)
				{
					case ChartDataMatchType.FilterMatchOnly:
						base.ExecuteInController_Dispatcher(UIACommand.GetDayWorkload, aFilterSet);
						break;
					case ChartDataMatchType.TotalMatchOnly:
						if (this.ucCriteriaTimeChart1.CanShowTotal)
						{
							base.ExecuteInController_Dispatcher(UIACommand.GetDayWorkload, aTotalSet);
						}
						break;
					case ChartDataMatchType.AllMatch:
						if (this.ucCriteriaTimeChart1.CanShowTotal)
						{
							if (!CollectCriteria.IsEqualForWorkload(aTotalSet, aFilterSet))
							{
								base.ExecuteInController_Dispatcher(UIACommand.GetDayWorkload, aTotalSet);
							}
						}
						base.ExecuteInController_Dispatcher(UIACommand.GetDayWorkload, aFilterSet);
						break;
					default:
						break;
				}
			}
		}
	}
}
