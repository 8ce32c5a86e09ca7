using System;
using System.Collections;
using System.Windows.Forms;
using System.Collections.Generic;

using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;

using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLSvr.TraceReader;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;


namespace ZenmeMex.SQLSvr.UIA
{
    public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        #region Private Method
        /// <summary>
        /// Sends the SQL Profiler timeslot graph request for the filtered criteria, the total
        /// criteria, or both, depending on aType. Each request goes through the controller
        /// dispatcher, which draws the chart from the result.
        /// </summary>
        private void RefreshSQLProfileTimeslotChart(ChartDataMatchType aType)
        {
            Set modelCriteria = CriteriaForDayWorkloadFilteredChart();

            // Nothing is requested while the filtered criteria still carry DEFAULT_DATETIME, so
            // the chart stays as RefreshChart left it, which is cleared.
            if (modelCriteria.CollectCriteria.Date != TSqlsvrCommon.DEFAULT_DATETIME)
            {
                Set totalCriteria = CriteriaForDayWorkloadTotalChart();
                switch (aType)
                {
                    case ChartDataMatchType.Total:
                        if (ucCriteriaTimeChart1.CanShowTotal)
                        {
                            ExecuteInController_Dispatcher(UIACommand.UIAGetSQLPrilferGraph, totalCriteria);
                        }
                        break;
                    case ChartDataMatchType.Filtered:
                        ExecuteInController_Dispatcher(UIACommand.UIAGetSQLPrilferGraph, modelCriteria); break;
                    case ChartDataMatchType.DataInitalized:
                        ExecuteInController_Dispatcher(UIACommand.UIAGetSQLPrilferGraph, modelCriteria);
                        // On first load the filtered graph is always requested. The total graph is
                        // requested as well only when the chart can show totals and the two
                        // criteria differ for workload purposes. When they are equal, the one
                        // filtered query already covers both.
                        if (ucCriteriaTimeChart1.CanShowTotal && !CollectCriteria.IsEqualForWorkload(totalCriteria, modelCriteria))
                        {
                            ExecuteInController_Dispatcher(UIACommand.UIAGetSQLPrilferGraph, totalCriteria);
                        }
                        break;
                    default: break;
                }
            }
        }
        /// <summary>
        /// The mode must be stored before the refresh, because RefreshSGAChart reads FSGAValue to
        /// pick its query. The SQL count chart is not refreshed here.
        /// </summary>
        private void SetSGAChartMode(SGAValue mode)
        {
            FSGAValue = mode;
            RefreshChart(ChartDataMatchType.DataInitalized, false);
        }
        private void RefreshSGAChart()
        {
            Set modelCriteria = CriteriaForDayWorkloadFilteredChart();
            // Only the plan-cache modes Database and User produce a graph. Any other mode leaves the SGA chart empty.
            switch (FSGAValue)
            {
                case SGAValue.Database:
                case SGAValue.User:
                    ExecuteInController_Dispatcher(UIACommand.GetSGAGraph, modelCriteria);
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Sends the SoSSE graph request only once the SoSSE criteria control reports all fields
        /// ready; otherwise the chart stays cleared.
        /// </summary>
        private void RefreshSoSSEChart()
        {
            if (ucCriteriaSoSSE.IsSoSSEAllReady)
            {
                Set modelCriteria = CriteriaForDayWorkloadFilteredChart();
                ExecuteInController_Dispatcher(UIACommand.GetSOSSEGraph, modelCriteria);
            }
        }

        /// <summary>
        /// Unlike the other refreshes, this uses the full grabbed input values rather than the
        /// filtered day criteria, and it asks for the AWR summary.
        /// </summary>
        private void RefreshSQLCountChart()
        {
            Set modelInput = GrabInputValues();
            ExecuteInController_Dispatcher(UIACommand.GetAWRSummary, modelInput);
        }

        /// <summary>
        /// Clears the charts and then asks for the graphs that fit the current source. With no
        /// current set there is nothing to chart, so it returns before touching the charts.
        /// </summary>
        private void RefreshChart(ChartDataMatchType aType, bool aRefreshAWRSQLCountChart)
        {
            if (CurrentSet == null)
            { return; }

           
            // Proceeds only while the set is still in a setup stage, or when the reset link is
            // visible and a Total refresh is asked for. For example, a set past setup with
            // FIsResetVisible true and aType Filtered returns here and keeps its charts.
            if (!UIAState.IsSetupStage(CurrentSet.State) && !(FIsResetVisible && aType == ChartDataMatchType.Total) )
            { return; }

            string currentProfile = GetSourceConnectionProfile();

            // Clearing happens before any branch, so every exit below, including the profiler
            // return and the branches with unmet conditions, leaves empty charts rather than stale
            // ones.
            ucCriteriaTimeChart1.ClearChart(aType,aRefreshAWRSQLCountChart);
            ucCriteriaItemChart1.ClearChart(aType);
            ucCriteriaItemChart1.ClearData();
            // With a connected source profile, the PA, plan-cache and SoSSE sources query the live
            // connection. SQL Profiler returns here, because its charts are drawn only in the else
            // branch below.
            if (! string.IsNullOrEmpty(currentProfile) && IsConnected(currentProfile))
            {
                switch (FSource)
                {
                    case CollectSource.SSSQLProfiler:
                        return;
                    case CollectSource.SSPA:
                        if (ucCriteriaPA1.IsPAAllReady && HasSourceDate())
                        {
                            // Needs both the PA criteria to be complete and a source date; without
                            // either the timeslot chart stays cleared.
                            RefreshTimeslotChart(aType);
                        }
                        break;
                    case CollectSource.SSPlanCache:
                        RefreshSGAChart();
                        break;
                    case CollectSource.SSSoSSE:
                        if (ucCriteriaSoSSE.IsSoSSEAllReady)
                        {
                            RefreshSoSSEChart();
                        }
                        break;
                }
            }
            else
            {
                // The profiler charts are refreshed only when the source profile is empty or not
                // connected, all profiler fields are ready and a source date exists. The SQL count
                // chart is refreshed first, and only when the caller asks for it.
                if (FSource == CollectSource.SSSQLProfiler
                    && ucCriteriaSQLProfiler.IsAllFieldReady
                    &&HasSourceDate())
                {
                    if (aRefreshAWRSQLCountChart)
                    {
                        RefreshSQLCountChart();
                    }
                    RefreshSQLProfileTimeslotChart(aType);
                }
            }
        }

        /// <summary>
        /// Checks whether the PA repository exists in the parsing database and, if it does, whether
        /// its version matches. The result is stored in ValidPA.
        /// </summary>
        private void CheckForPARep()
        {
            using (TScanDBAccessHelper dba = new TScanDBAccessHelper(GetSourceConnectionProfile()))
            {
                bool validPA = false;
                try
                {
                    // Falls back to the connection's current database when no parsing database has
                    // been chosen.
                    string currentParsingDatabase = string.IsNullOrEmpty(FCurrentParsingDatabase) ?
                       dba.CurrentDatabase : FCurrentParsingDatabase;
                    validPA = dba.QuestPARepositoryExists(currentParsingDatabase);
                    if (validPA)
                    {
                        // The version check runs only for an existing repository, so
                        // ValidPAVersion gets an entry for this key only in that case.
                        CheckForPARepVersion(dba);
                    }
                }
                catch (System.Exception ex)
                {
                    // Any failure is shown to the user and recorded as an invalid repository
                    // instead of propagating.
                    ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
                    validPA = false;
                }
                if (validPA)
                {
                    // The key is the upper-cased profile string followed by the source database
                    // name, which is not upper-cased. For example, profile "abc" and database
                    // "Sales" give "ABCSales". An existing repository counts as valid only if the
                    // helper also reports a current schema.
                    ValidPA[dba.ProfileString.ToUpper() + GetSourceDatabaseNameForSource()] =
                        string.IsNullOrEmpty(dba.CurrentSchema) ? false : validPA;
                }
                else
                {
                    ValidPA[dba.ProfileString.ToUpper() + GetSourceDatabaseNameForSource()] = false;
                }
            }
        }

        /// <summary>
        /// Uses the same pattern and key as CheckForPARep, but records whether the repository
        /// version matches in ValidPAVersion. Errors are shown and stored as false.
        /// </summary>
        private void CheckForPARepVersion(TScanDBAccessHelper dba)
        {
            bool validPA = false;
            try
            {
                string currentParsingDatabase = string.IsNullOrEmpty(FCurrentParsingDatabase) ?
                       dba.CurrentDatabase : FCurrentParsingDatabase;
                validPA = dba.QuestPARepositoryVersionIsMatch(currentParsingDatabase);
            }
            catch (System.Exception ex)
            {
                ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
                validPA = false;
            }
            if (validPA)
            {
                ValidPAVersion[dba.ProfileString.ToUpper() + GetSourceDatabaseNameForSource()] =
                    string.IsNullOrEmpty(dba.CurrentSchema) ? false : validPA;
            }
            else
            {
                ValidPAVersion[dba.ProfileString.ToUpper() + GetSourceDatabaseNameForSource()] = false;
            }
        }

        /// <summary>
        /// Stores the SoSSE version found in the parsing database under the profile-and-database
        /// key. The value is -1 when the probe throws, so later reads see a value below any
        /// positive minimum.
        /// </summary>
        private void CheckForSoSSE()
        {
            using (TScanDBAccessHelper dba = new TScanDBAccessHelper(GetSourceConnectionProfile()))
            {
                int validSoSSE = -1;
                try
                {
                    string currentParsingDatabase = string.IsNullOrEmpty(FCurrentParsingDatabase) ?
                        dba.CurrentDatabase : FCurrentParsingDatabase;
                    validSoSSE = dba.QuestSoSSEExists(currentParsingDatabase);
                }
                catch (System.Exception ex)
                {
                    ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
                    validSoSSE = -1;
                }
                ValidSoSSE[dba.ProfileString.ToUpper() + GetSourceDatabaseNameForSource()] = validSoSSE;
            }
        }

        /// <summary>
        /// Probes only when the cache is completely empty. Once any entry exists, a new profile and
        /// database pair reads as false here until CheckForPARep runs for it.
        /// </summary>
        private bool IsPAValidated()
        {
            bool validPA = false;
            // A null profile becomes "" so ToUpper cannot throw. The lookup key matches the stored
            // one only when this profile string equals the helper's ProfileString.
            string currentProfile = GetSourceConnectionProfile() ?? "";
            if (ValidPA.Count == 0)
            {
                CheckForPARep();
            }
            // TryGetValue leaves false for a missing key, so an unprobed pair counts as not
            // validated.
            ValidPA.TryGetValue(currentProfile.ToUpper() + GetSourceDatabaseNameForSource(), out validPA);
            return validPA;
        }

        /// <summary>
        /// Reads only and never probes. It returns false until CheckForPARep has found a repository
        /// and stored a matching version for this key.
        /// </summary>
        private bool IsPAVersionIsMatch()
        {
            bool matchPA = false;
            string currentProfile = GetSourceConnectionProfile() ?? "";
            ValidPAVersion.TryGetValue(currentProfile.ToUpper() + GetSourceDatabaseNameForSource(), out matchPA);
            return matchPA;
        }

        private bool IsSoSSValidated()
        {
            // Passes only when the stored version reaches C_SOSSE_MinimumVersion.
            if (GetCurrentSOSSEVersion() >= C_SOSSE_MinimumVersion)
            {
                return true;
            }
            return false;
        }

        private int GetCurrentSOSSEVersion()
        {
            int sosseVersion = -1;
            string currentProfile = GetSourceConnectionProfile() ?? "";
            // On a miss, TryGetValue overwrites the -1 initializer with 0, so an unprobed key
            // returns 0 and a failed probe returns -1.
            ValidSoSSE.TryGetValue(currentProfile.ToUpper() + GetSourceDatabaseNameForSource(), out sosseVersion);
            return sosseVersion;
        }

        /// <summary>
        /// Plan cache counts as unavailable when the server matches the SQL2005 version category,
        /// and available for every other version. Errors count as unavailable.
        /// </summary>
        private void CheckForPlanCacheRep()
        {
            using (TScanDBAccessHelper dba = new TScanDBAccessHelper(GetSourceConnectionProfile()))
            {
                bool validPlanCache = false;
                try
                {
                    if (ConnectionProfile.MatchVersionCategory(dba.SQLSvrVersion, DBVersionCategories.SQL2005))
                    {
                        validPlanCache = false;
                    }
                    else
                    {
                        validPlanCache = true;
                    }
                }
                catch (System.Exception ex)
                {
                    ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
                    validPlanCache = false;
                }
                // Keyed by the upper-cased profile alone, with no database part, because
                // plan-cache support depends only on the server.
                ValidPlanCache[dba.ProfileString.ToUpper()] =
                  validPlanCache;

                // Re-enables the page controls from the fresh result while the helper is still
                // open.
                Endisable();
            }
        }

        /// <summary>
        /// Reads only; a profile never checked by CheckForPlanCacheRep reads as false.
        /// </summary>
        private bool IsPlanCacheValided()
        {
            bool validPlanCache = false;
            string currentProfile = GetSourceConnectionProfile() ?? "";
            ValidPlanCache.TryGetValue(currentProfile.ToUpper(), out validPlanCache);

            return validPlanCache;
        }
        #endregion

        #region Private Event
        private enum CollectButtonMode { Start = 0, View };

        /// <summary>
        /// Start is chosen in any setup stage and in the two error-reset states, so a set whose
        /// reset failed can be collected again. Any other state, or no current set, shows View.
        /// </summary>
        private CollectButtonMode DecideCollectButtonMode()
        {
            if (CurrentSet != null)
            {
                if (UIAState.IsSetupStage(CurrentSet.State) || CurrentSet.State == SetState.SCErrorResetCollect
                    || CurrentSet.State == SetState.SCErrorResetResult)
                { return CollectButtonMode.Start; }
            }
            return CollectButtonMode.View;
        }

        private bool CheckIfPrivilegeRunUIA(ConnectionPrivilege? reqPrivilege)
        {
            // No privilege information means the connection cannot run the analysis. Any one of
            // sysadmin, database owner or DDL admin is enough.
            if (reqPrivilege == null) { return false; }
            if (reqPrivilege.Value.ServerRolePriv.IsSysAdmin || reqPrivilege.Value.DatabaseRolePriv.IsDBOwner
                || reqPrivilege.Value.DatabaseRolePriv.IsDBDDLAdmin)
            {
                return true;
            }
            return false;
        }

        private void btnCollect_Click(object sender, EventArgs e)
        {
            switch (DecideCollectButtonMode())
            {
                case CollectButtonMode.Start:
                    // Start mode implies CurrentSet is not null, so its ID is safe to use. If
                    // another set is active, collection stops here and only the controls are
                    // refreshed.
                    Set candidate = CheckOtherActiveSet(CurrentSet.ID);
                    if (candidate != null)
                    { break; }
                    Set modelInput = GrabInputValues();// collect the criteria from user input
                    // For the SQL Profiler source, the trace browser's profile replaces the one
                    // grabbed from input; every other source keeps the input profile.
                    string connProf = FSource == CollectSource.SSSQLProfiler && SQLProBrowserData != null ? SQLProBrowserData.ConnProfile: modelInput.SourceConnectionProfile;
                    string srcParsingUser = string.Empty;
                    modelInput.SourceConnectionProfile = connProf;
                    if (FSource == CollectSource.SSSQLProfiler)
                    {
                        modelInput.SourceDatabase = SQLProBrowserData != null ? SQLProBrowserData.Database:"";
                        modelInput.SourceParsingUser = SQLProBrowserData != null ? SQLProBrowserData.Schema : "";
                        // The trace is read from a table only when browser data exists and marks a
                        // trace table; otherwise the trace file location is used.
                        modelInput.CollectCriteria.ProfilerSummary.TraceType = SQLProBrowserData != null && SQLProBrowserData.IsTraceTable ? TraceType.Table : TraceType.File;
                        modelInput.CollectCriteria.ProfilerSummary.TraceObjName = SQLProBrowserData != null && SQLProBrowserData.IsTraceTable ? SQLProBrowserData.TraceTable : GetProfileLocation();
                        modelInput.CollectCriteria.ProfilerSummary.TraceObjOwner = SQLProBrowserData != null ? SQLProBrowserData.Schema : "";
                    }

                    //Load saved database & user before.
                    string DBParsing = string.Empty;
                    // A database and user saved earlier for this set pre-fill the dialog. Index 0
                    // holds the parsing user and index 1 the database.
                    if (DBAndUserFromOtherModule.ContainsKey(CurrentSet.ID) )
                    {
                        srcParsingUser = DBAndUserFromOtherModule[CurrentSet.ID][0];
                        DBParsing = DBAndUserFromOtherModule[CurrentSet.ID][1];
                    }
                    
           
                    using (frmSelectConnection frmConnect = new frmSelectConnection(connProf, srcParsingUser, DBParsing, TBaseCommon.ProductModule.SQLWorkload))
                    {
                        frmConnect.InitHelp(TMessageLocation.sqlworkload);

                        // Runs when the dialog validates a target connection and rejects it by
                        // setting Validation to false with a message.
                        frmConnect.ValidateConnection += new ValidateConnectionEventHandler(delegate(object senderConn, ValidateConnectionEventArgs eConn)
                        {
                            //Don't support to analyze the database on SQL2000 or SQLAzure instance AND don't privilege run UIA.
                            TDBAccessHelper dbaccHelper = null;
                            string tmpProf = eConn.ConnProfile.ProfileString;
                            dbaccHelper = new TDBAccessHelper(tmpProf); ;

                            // Instances in the SQL2000 category are rejected. The
                            // SQLServerEngineOnly test only picks which of the two messages is
                            // shown.
                            if (ConnectionProfile.MatchVersionCategory(dbaccHelper.SQLSvrVersion, DBVersionCategories.SQL2000))
                            {
                                if (ConnectionProfile.MatchVersionCategory(dbaccHelper.SQLSvrVersion, DBVersionCategories.SQLServerEngineOnly))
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
                            else
                            {
                                ConnectionPrivilege? connPrivilege;
                                string strError = "";
                                // Only connPrivilege is consulted; a null result fails the
                                // privilege check below.
                                TConnectionManager.GetPrivilege(tmpProf, out strError, out connPrivilege);
                                if (CheckIfPrivilegeRunUIA(connPrivilege) == false)
                                {
                                    eConn.Validation = false;
                                    eConn.Message = rcUIA.UIANotPrivilege;
                                }
                            }
                        });

                        if (frmConnect.ShowDialog() == DialogResult.OK)
                        {
                            // The saved pair is dropped once a connection is accepted, so later
                            // clicks start from the dialog defaults.
                            if (DBAndUserFromOtherModule.ContainsKey(CurrentSet.ID))
                            {
                                DBAndUserFromOtherModule.Remove(CurrentSet.ID);
                            }
                            modelInput.ConnectionProfile = frmConnect.ConnectionProfiler;
                            // A blank parsing user or database in the dialog falls back to the
                            // target connection's current user or database.
                            using (TScanDBAccessHelper conn = new TScanDBAccessHelper(modelInput.ConnectionProfile)) 
                            {
                                modelInput.ParsingUser = !string.IsNullOrEmpty(frmConnect.Parsinguser)
                                    ? frmConnect.Parsinguser : conn.CurrentUser;
                                modelInput.Database = !string.IsNullOrEmpty(frmConnect.DatabaseName)
                                    ? frmConnect.DatabaseName : conn.CurrentDatabase;
                            }
                            // Only the SQL Profiler and PA sources attach the total snapshot IDs;
                            // the other sources collect without them.
                            switch (FSource)
                            {
                                case CollectSource.SSSQLProfiler:
                                    modelInput.CollectCriteria.SnapIDs = GetTotalSnapshots();
                                    break;
                                case CollectSource.SSPA:
                                    modelInput.CollectCriteria.SnapIDs = GetTotalSnapshots();
                                    break;
                                case CollectSource.AWRSQLCount:
                                    break;
                                case CollectSource.SSPlanCache:
                                    break;
                                case CollectSource.SSSoSSE:
                                    break;
                            }
                            // The criteria are saved in the SetupCriteria state before they are
                            // handed to the collect step.
                            SaveCollectCriteria(modelInput, SetState.SetupCriteria);
                            this.Dotfuscator_Collect_Click(modelInput);
                        }
                    }
                    break;
                case CollectButtonMode.View:
                    Navigate(UIAControl.Process);
                    break;
            }
            // Runs after both modes, including the early break for another active set, so the
            // buttons always reflect the latest state.
            Endisable();
        }

        private void btnViewSQL_Click(object sender, EventArgs e)
        {
            Navigate(UIAControl.Collect);
        }
        private void rchEdt_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Only links raised with QLinkClickedEventArgs carry a link ID; other link clicks are
            // ignored.
            QLinkClickedEventArgs qLink = e as QLinkClickedEventArgs;
            if (qLink != null)
            {
                switch (qLink.LinkID)
                {
                    case Z_LinkID_ResetCollect:
                        if (ShowMessage.Warning(UIAString.Z_WarnResetToModifyCriteria, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            if (UIAState.IsProcessWorking(CurrentSet.State))
                            {
                                // If a collect or advise check is running for this set, the reset
                                // cannot run now. A new chain queue holding only ResetCollect
                                // replaces any queued commands, the set is paused, and the reset
                                // is left to whoever drains the queue.
                                if (ConcurrentHit(CurrentSet.ID, Processing.CheckCollect) || ConcurrentHit(CurrentSet.ID, Processing.CheckAdvise))
                                {
                                    CurrentSet.UIPersist.ChainCommand = new Queue<UIACommand>();
                                    CurrentSet.UIPersist.ChainCommand.Enqueue(UIACommand.ResetCollect);
                                    DispatchPause(CurrentSet);
                                    return;
                                }
                            }
                            // With no conflicting work, including after confirmation while
                            // processing is idle, the reset runs at once.
                            ResetCollect(CurrentSet);
                        }
                        break;
                    case Z_LinkID_ResetResult:
                        if (ShowMessage.Warning(rcUIA.Warn_ResetResult, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            if (UIAState.IsProcessWorking(CurrentSet.State))
                            {
                                // Same deferral as the collect reset, but ResetResult is queued.
                                if (ConcurrentHit(CurrentSet.ID, Processing.CheckCollect) || ConcurrentHit(CurrentSet.ID, Processing.CheckAdvise))
                                {
                                    CurrentSet.UIPersist.ChainCommand = new Queue<UIACommand>();
                                    CurrentSet.UIPersist.ChainCommand.Enqueue(UIACommand.ResetResult);
                                    DispatchPause(CurrentSet);
                                    return;
                                }
                            }
                            ResetResult(CurrentSet);
                        }
                        break;
                    default: break;
                }
            }
        }
        #endregion

        public override void LoadPageContent()
        {
            // Loads only when the page is flagged for loading and a set exists: it clears,
            // populates from the set, then updates enabled states. The base call runs in every
            // case.
            if (NeedLoad && CurrentSet != null)
            {
                Clear();
                if (CurrentSet != null)
                { Populate(CurrentSet); Endisable(); }
            }
            base.LoadPageContent();
        }

        private void dropdown_EditValueChanged(ChartDataMatchType arg)
        {
            // Only changes made by the user refresh the chart, after emptying the date list.
            // Changes made in code skip the refresh but still update the controls and clear the
            // cached total snapshots.
            if (UserChanging)
            {
                ucCriteriaTimeChart1.PopulateDateCombox(new List<string>(), null);
                RefreshChart(arg, false);
            }
            Endisable();
            FTotalSnapshots.Clear();
        }

        private void ucCriteriaSoSSE_OnDropDownEditValueChanged(ChartDataMatchType arg)
        {
            if (UserChanging)
            {
                // Same rule as the dropdown handler: only user changes refresh, but the cached
                // snapshots are kept here.
                RefreshChart(arg, false);
            }
            Endisable();
        }

        /// <summary>
        /// Grab last validate result
        /// </summary>
        private bool TryGetStoredDBValues(string connprof, string DB, string arg, string instance, string db, string user, string Arg1, string Arg2, out object rtn)
        {
            // Reading creates an empty inner dictionary for an unseen profile as a side effect.
            if (!DBValues.ContainsKey(connprof))
            {
                DBValues[connprof] = new Dictionary<string, object>();
            }
            // The inner key joins the strings without separators in the order arg, DB, instance,
            // db, user, Arg1, Arg2. StoreDBValues builds it in the same order, so a stored value
            // is found only when every part matches.
            return DBValues[connprof].TryGetValue(arg + DB + instance + db + user + Arg1 + Arg2, out rtn); ;
        }

        /// <summary>
        ///  Save last validate result.
        /// </summary>
        private void StoreDBValues(string connprof, string DB, string arg, string instance, string db, string user, string Arg1, string Arg2, object sl)
        {
            // Creates the profile's dictionary on demand, then stores or overwrites the value
            // under the key built the same way as in TryGetStoredDBValues.
            if (!DBValues.ContainsKey(connprof))
            {
                DBValues[connprof] = new Dictionary<string, object>();
            }

            DBValues[connprof][arg + DB + instance + db + user + Arg1 + Arg2] = sl;
        }


        private void StoreSelectSnaphotsPA(Dictionary<string,Dictionary<string, List<SnapshotStat>>> operaterDictaryPA, string connprof, string arg, string db, string user, string program, string ClintInfo, string dt, List<SnapshotStat> aSnapshot)
        {
             // The outer key joins profile, arg, database, user, program and client info without
             // separators. The inner key is the date string.
             string item = connprof + arg + db + user + program + ClintInfo;
             if (!operaterDictaryPA.ContainsKey(item))
             {
                 operaterDictaryPA[item] = new Dictionary<string, List<SnapshotStat>>();
             }
             // This overload replaces the whole list of snapshots for the date.
             operaterDictaryPA[item][dt] = aSnapshot; 
        }

        /// <summary>
        /// With IsHandleSelectSnap true, the list follows the snapshot's Selected flag: a selected
        /// one is added if absent and an unselected one is removed if present. With it false, the
        /// snapshot is added only if absent.
        /// </summary>
        private void StoreSelectSnaphotsPA(Dictionary<string,Dictionary<string, List<SnapshotStat>>> operaterDictaryPA, string connprof, string arg, string db, string user, string program, string ClintInfo, string dt, SnapshotStat aSnapshot, bool IsHandleSelectSnap)
        {
            string item = connprof + arg + db + user + program + ClintInfo;
            if (!operaterDictaryPA.ContainsKey(item))
            {
                operaterDictaryPA[item] = new Dictionary<string, List<SnapshotStat>>();
            }

            if (!operaterDictaryPA[item].ContainsKey(dt))
            {
                operaterDictaryPA[item][dt] =new List<SnapshotStat>();
            }

            // Contains uses SnapshotStat's equality, so a snapshot already in the list is never
            // added twice.
            if (operaterDictaryPA[item][dt].Contains(aSnapshot))
            {
                if (IsHandleSelectSnap)
                {
                    if (!aSnapshot.Selected)
                    {
                        operaterDictaryPA[item][dt].Remove(aSnapshot);
                    }
                }
            }
            else
            {
                if (IsHandleSelectSnap)
                {
                    if (aSnapshot.Selected)
                    {
                        operaterDictaryPA[item][dt].Add(aSnapshot);
                    }
                }
                else
                {
                    operaterDictaryPA[item][dt].Add(aSnapshot);
                }
            }
        }

        private bool TryGetStoredDateSelectSnaphotsPA(Dictionary<string,Dictionary<string, List<SnapshotStat>>> operaterDictaryPA, string connprof, string arg, string db, string user, string program, string ClintInfo, string dt, out List<SnapshotStat> aSnapshot)
        {
            // Lookup has the side effect of creating an empty entry for an unseen key. It returns
            // false when nothing is stored for the date.
            string item = connprof + arg + db + user + program + ClintInfo;
            if (!operaterDictaryPA.ContainsKey(item))
            {
                operaterDictaryPA[item] = new Dictionary<string, List<SnapshotStat>>();
            }
            return operaterDictaryPA[item].TryGetValue(dt, out aSnapshot); ;
        }

        private bool TryGetStoreAllSelectSnaphotsPA(Dictionary<string,Dictionary<string, List<SnapshotStat>>> operaterDictaryPA, string connprof, string arg, string db, string user, string program, string ClintInfo, out Dictionary<string, List<SnapshotStat>> totalSelect)
        {
            // The entry is created before the lookup, so this always returns true. totalSelect may
            // be an empty dictionary, which callers must check.
            string item = connprof + arg + db + user + program + ClintInfo;
            if (!operaterDictaryPA.ContainsKey(item))
            {
                operaterDictaryPA[item] = new Dictionary<string, List<SnapshotStat>>();
            }
            return operaterDictaryPA.TryGetValue(item,out totalSelect);
        }


        private void StoreSQLProfSelectSnaphots(Dictionary<string,Dictionary<string, List<SnapshotStat>>> operaterDictarySQLPro, string traceObjName, string arg, string db, string user, string application, string dt, List<SnapshotStat> aSnapshot)
        {
            // The profiler cache keys on trace object name, arg, database, user and application,
            // with no client info. The inner key is the date string, and the whole list for the
            // date is replaced.
            string item = traceObjName + arg + db + user + application;
            if (!operaterDictarySQLPro.ContainsKey(item))
            {
                operaterDictarySQLPro[item] = new Dictionary<string, List<SnapshotStat>>();
            }

            operaterDictarySQLPro[item][dt] = aSnapshot;
        }

        /// <summary>
        /// Same add/remove rules as the PA toggle overload: with IsHandleSelectSnap true the
        /// Selected flag decides, and otherwise the snapshot is only added when absent.
        /// </summary>
        private void StoreSQLProfSelectSnaphots(Dictionary<string,Dictionary<string, List<SnapshotStat>>> operaterDictarySQLPro, string traceObjName, string arg, string db, string user, string application, string dt, SnapshotStat aSnapshot, bool IsHandleSelectSnap)
        {
            string item = traceObjName + arg + db + user + application;
            if (!operaterDictarySQLPro.ContainsKey(item))
            {
                operaterDictarySQLPro[item] = new Dictionary<string, List<SnapshotStat>>();
            }

            if (!operaterDictarySQLPro[item].ContainsKey(dt))
            {
                operaterDictarySQLPro[item][dt] = new List<SnapshotStat>();
            }

            if (operaterDictarySQLPro[item][dt].Contains(aSnapshot))
            {
                if (IsHandleSelectSnap)
                {
                    if (!aSnapshot.Selected)
                    {
                        operaterDictarySQLPro[item][dt].Remove(aSnapshot);
                    }
                }
            }
            else
            {
                if (IsHandleSelectSnap)
                {
                    if (aSnapshot.Selected)
                    {
                        operaterDictarySQLPro[item][dt].Add(aSnapshot);
                    }
                }
                else
                {
                    operaterDictarySQLPro[item][dt].Add(aSnapshot);
                }
            }
        }

        private bool TryGetStoredDateSQLProfSelectSnaphots(Dictionary<string,Dictionary<string, List<SnapshotStat>>> operaterDictarySQLPro, string traceObjName, string arg, string db, string user, string application, string dt, out List<SnapshotStat> aSnapshot)
        {
            // Creates an empty entry for an unseen key, then returns false when no list is stored
            // for the date.
            string item = traceObjName + arg + db + user + application;
            if (!operaterDictarySQLPro.ContainsKey(item))
            {
                operaterDictarySQLPro[item] = new Dictionary<string, List<SnapshotStat>>();
            }

            return operaterDictarySQLPro[item].TryGetValue(dt, out aSnapshot); 
        }

        private bool TryGetStoreAllSQLProfiSelectSnaphots(Dictionary<string,Dictionary<string, List<SnapshotStat>>> operaterDictarySQLPro, string traceObjName, string arg, string db, string user, string application, out Dictionary<string, List<SnapshotStat>> totalSelect)
        {
            // Always returns true because the entry is ensured first; an empty dictionary means
            // nothing has been selected for this trace and filter combination.
            string item = traceObjName + arg + db + user + application;
            if (!operaterDictarySQLPro.ContainsKey(item))
            {
                operaterDictarySQLPro[item] = new Dictionary<string, List<SnapshotStat>>();
            }

            return operaterDictarySQLPro.TryGetValue(item, out totalSelect); 
        }
    }
}
