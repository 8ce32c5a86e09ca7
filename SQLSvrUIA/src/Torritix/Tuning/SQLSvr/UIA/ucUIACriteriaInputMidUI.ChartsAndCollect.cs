/*
 * This half of the class redraws the workload charts, checks the source database for required
 * repositories and privileges, handles the collect button and reset links, and caches lookup
 * values and snapshot selections. RefreshChart is the chart entry point: it clears both charts,
 * then picks a Refresh… helper by FSource, and each helper sends a controller command with
 * criteria built from the inputs. Check… methods store their results in ValidPA, ValidPAVersion,
 * ValidSoSSE and ValidPlanCache. The matching Is… readers only look results up, so a check must
 * have run first; only IsPAValidated starts its own check, and only when ValidPA is empty.
 */
using System;
using Torritix.Tuning.Common;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.Domain.Common;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.SQLSvr.SQLWorkload;
using Torritix.Tuning.SQLWorkload;
using Torritix.Tuning.MessageBox;
using System.Windows.Forms;
using System.Collections.Generic;
using ts = Torritix.Tuning.SQLSvr.Common.TSqlsvrCommon;
using dts = Torritix.Tuning.Common.TCommon;
using xc = Torritix.Tuning.Common.Business.TMessageLocation;
using Torritix.Tuning.SQLSvr.TraceReader;
using System.Linq;
namespace Torritix.Tuning.SQLSvr.UIA
{
  public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        #region overall functions

        /// <summary>
        /// A date equal to DEFAULT_DATETIME means no day is chosen, so nothing is requested. Item
        /// sends only the filtered criteria, and Total sends only the total criteria when the chart
        /// can show totals. Both sends the total first and then the filtered criteria.
        /// </summary>
        private void RefreshTimeslotChart(ChartDataMatchType aType)
        {
            Set criteriaForDayFilter = this.CriteriaForDayWorkloadFilteredChart();
            if (criteriaForDayFilter.CollectCriteria.Date != TSqlsvrCommon.DEFAULT_DATETIME)
            {
                // The total criteria are built only after a day is known, because every branch
                // below needs them or the filtered criteria.
                Set criteriaForDayTotal = this.CriteriaForDayWorkloadTotalChart();
                switch (aType)
                {
                    case ChartDataMatchType.Item:
                        {
                            ExecuteInController_Dispatcher(UIACommand.GetDayWorkload, criteriaForDayFilter);
                            break;
                        }
                    case ChartDataMatchType.Total:
                        {
                            if (this.ucCriteriaTimeChart1.CanShowTotal)
                            {
                                ExecuteInController_Dispatcher(UIACommand.GetDayWorkload, criteriaForDayTotal);
                            }

                            break;
                        }
                    case ChartDataMatchType.Both:
                        {
                            if (this.ucCriteriaTimeChart1.CanShowTotal)
                            {
                                // When IsEqualForWorkload reports the two criteria as equal, the
                                // total request is skipped, so the same workload is not fetched
                                // twice for one day.
                                if (!CollectCriteria.IsEqualForWorkload(criteriaForDayTotal, criteriaForDayFilter))
                                {
                                    ExecuteInController_Dispatcher(UIACommand.GetDayWorkload, criteriaForDayTotal);
                                }
                            }
                            ExecuteInController_Dispatcher(UIACommand.GetDayWorkload, criteriaForDayFilter);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Follows the same rules as RefreshTimeslotChart but sends UIAGetSQLPrilferGraph. In the
        /// Both case it sends the filtered request before the total one, which is the reverse of
        /// the login-history order.
        /// </summary>
        private void RefreshSQLProfileTimeslotChart(ChartDataMatchType aType)
        {
            Set criteriaForDayFilter = this.CriteriaForDayWorkloadFilteredChart();
            if (criteriaForDayFilter.CollectCriteria.Date != TSqlsvrCommon.DEFAULT_DATETIME)
            {
                Set criteriaForDayTotal = this.CriteriaForDayWorkloadTotalChart();
                switch (aType)
                {
                    case ChartDataMatchType.Item:
                        {
                            ExecuteInController_Dispatcher(UIACommand.UIAGetSQLPrilferGraph, criteriaForDayFilter);
                            break;
                        }
                    case ChartDataMatchType.Total:
                        {
                            if (this.ucCriteriaTimeChart1.CanShowTotal)
                            {
                                ExecuteInController_Dispatcher(UIACommand.UIAGetSQLPrilferGraph, criteriaForDayTotal);
                            }
                            break;
                        }
                    case ChartDataMatchType.Both:
                        {
                            ExecuteInController_Dispatcher(UIACommand.UIAGetSQLPrilferGraph, criteriaForDayFilter);
                            if (this.ucCriteriaTimeChart1.CanShowTotal)
                            {
                                if (!CollectCriteria.IsEqualForWorkload(criteriaForDayTotal, criteriaForDayFilter))
                                {
                                    ExecuteInController_Dispatcher(UIACommand.UIAGetSQLPrilferGraph, criteriaForDayTotal);
                                }
                            }
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// The mode must be stored before the refresh, because RefreshSGAChart reads FSGAValue. The
        /// refresh reaches that chart only when FSource is SG_BufferPoolIOTimingControl and
        /// RefreshChart's state test passes.
        /// </summary>
        private void SetSGAChartMode(SGAValue mode)
        {
            FSGAValue = mode;
            RefreshChart(ChartDataMatchType.Both, false);
        }

        private void RefreshSGAChart()
        {
            Set criteriaForDayFilter = this.CriteriaForDayWorkloadFilteredChart();
            // Only OneCol and SixCol send a request; any other SGAValue leaves the chart as
            // RefreshChart cleared it.
            switch (FSGAValue)
            {
                case SGAValue.OneCol:
                case SGAValue.SixCol:
                    {
                        ExecuteInController_Dispatcher(UIACommand.GetSGAGraph, criteriaForDayFilter);
                        break;
                    }
            }
        }

        /// <summary>
        /// RefreshChart checks IsSoSSEAllReady before calling, so this repeated guard matters only
        /// for other callers.
        /// </summary>
        private void RefreshSoSSEChart()
        {
            if (ucCriteriaSoSSE.IsSoSSEAllReady)
            {
                Set criteriaForDayFilter = this.CriteriaForDayWorkloadFilteredChart();
                ExecuteInController_Dispatcher(UIACommand.GetSOSSEGraph, criteriaForDayFilter);
            }
        }

        private void RefreshSQLCountChart()
        {
            // The summary takes its criteria from GrabInputValues rather than from the
            // day-filtered criteria that the timeslot charts use.
            Set criteriaForDayFilter = this.GrabInputValues();
            ExecuteInController_Dispatcher(UIACommand.GetAWRSummary, criteriaForDayFilter);
        }

        /// <summary>
        /// Redraws only during the setup stage, or when the reset link is visible and just the
        /// total series is asked for. In every other state both charts keep their current contents.
        /// </summary>
        private void RefreshChart(ChartDataMatchType aType, bool aRefreshAWRSQLCountChart)
        {
            if (CurrentSet != null)
            {
                if (UIAState.IsSetupStage(CurrentSet.State) || (FIsResetVisible && aType == ChartDataMatchType.Total))
                {
                    string profStr = this.GetSourceConnectionProfile();
                    // Both charts are cleared before the connection is tested. With an empty or
                    // disconnected profile, the charts stay empty unless the SqlProfiler branch
                    // below fills them.
                    ucCriteriaTimeChart1.ClearChart(aType, aRefreshAWRSQLCountChart);
                    ucCriteriaItemChart1.ClearChart(aType);
                    ucCriteriaItemChart1.ClearData();
                    // The connected path draws charts for LoginHistory, SGA and SoSSE;
                    // ActiveSession and SqlProfiler draw nothing here.
                    if (!string.IsNullOrEmpty(profStr) && IsConnected(profStr))
                    {
                        // LoginHistory also needs its criteria control ready and a source date
                        // before the timeslot chart is asked for.
                        switch (this.FSource)
                        {
                            case CollectSource.LoginHistory:
                                if (ucCriteriaPA1.IsPAAllReady && HasSourceDate())
                                {
                                    RefreshTimeslotChart(aType);
                                }
                                break;
                            case CollectSource.SG_BufferPoolIOTimingControl:
                                RefreshSGAChart();
                                break;
                            case CollectSource.SO_SSEngineStatus:
                                if (ucCriteriaSoSSE.IsSoSSEAllReady)
                                {
                                    RefreshSoSSEChart();
                                }
                                break;
                        }
                    }
                    else
                    {
                        // The SqlProfiler charts are requested only on this path, that is, when
                        // the source profile string is empty or IsConnected returns false for it.
                        if (this.FSource == CollectSource.SqlProfiler)
                        {
                            if (ucCriteriaSQLProfiler.IsAllFieldReady && HasSourceDate())
                            {
                                // The count summary is sent before the timeslot request, and only
                                // when the caller asked for it.
                                if (aRefreshAWRSQLCountChart)
                                {
                                    this.RefreshSQLCountChart();
                                }

                                this.RefreshSQLProfileTimeslotChart(aType);
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region is validated functions

        /// <summary>
        /// check for parameter assessment repository
        /// </summary>
        private void CheckForPARep()
        {
            // The access helper is disposed when the check ends; CheckForPARepVersion reuses it
            // inside this block.
            using (TScanDBAccessHelper dba = new TScanDBAccessHelper(this.GetSourceConnectionProfile()))
            {
                bool status = false;

                try
                {
                    // A non-empty FCurrentParsingDatabase takes precedence over the connection's
                    // current database for the lookup.
                    string checkDB = string.IsNullOrEmpty(this.FCurrentParsingDatabase) ? dba.CurrentDatabase : this.FCurrentParsingDatabase;
					
                    status = dba.QuestPARepositoryExists(checkDB);
                    if (status)
                    {
                        // The version check runs only when the repository exists. Otherwise no
                        // ValidPAVersion entry is written here, and IsPAVersionIsMatch then reads
                        // false for a missing key.
                        this.CheckForPARepVersion(dba);
                    }
                }
                catch (Exception e)
                {
                    // Any failure is shown to the user and recorded as "not found" instead of
                    // being rethrown.
                    ShowMessage.Error(e.Message);
                    status = false;
                }

                if (status)
                {
                    // The key is the upper-cased profile string joined to the source database
                    // name; profile "srv1" with database "Sales" gives "SRV1Sales". True is stored
                    // only when the connection reports a non-empty current schema.
                    ValidPA[dba.ProfileString.ToUpper() + this.GetSourceDatabaseNameForSource()] = !string.IsNullOrEmpty(dba.CurrentSchema) ? status : false;
                }
                else
                {
                    ValidPA[dba.ProfileString.ToUpper() + this.GetSourceDatabaseNameForSource()] = false;
                }
            }
        }

        /// <summary>
        /// check for parameter assessment repository version
        /// </summary>
        private void CheckForPARepVersion(TScanDBAccessHelper dba)
        {
            // Uses the caller's helper and does not dispose it; the caller's using block owns it.
            bool status = false;

            try
            {
                string checkDB = string.IsNullOrEmpty(this.FCurrentParsingDatabase) ? dba.CurrentDatabase : this.FCurrentParsingDatabase;
                // The database choice matches CheckForPARep, so both entries describe the same
                // database.
                status = dba.QuestPARepositoryVersionIsMatch(checkDB);
            }
            catch (Exception e)
            {
                ShowMessage.Error(e.Message);
                status = false;
            }

            if (status)
            {
                // Uses the same key and schema rule as CheckForPARep, so the existence entry and
                // the version entry for a connection line up.
                ValidPAVersion[dba.ProfileString.ToUpper() + this.GetSourceDatabaseNameForSource()] = !string.IsNullOrEmpty(dba.CurrentSchema) ? status : false;
            }
            else
            {
                ValidPAVersion[dba.ProfileString.ToUpper() + this.GetSourceDatabaseNameForSource()] = false;
            }
        }

        /// <summary>
        /// Stores the version number that the query returns, or -1 when it throws, under the usual
        /// profile-plus-database key.
        /// </summary>
        private void CheckForSoSSE()
        {
            using (TScanDBAccessHelper dba = new TScanDBAccessHelper(this.GetSourceConnectionProfile()))
            {
                int sosseVersion = -1;

                try
                {
                    string checkDB = string.IsNullOrEmpty(this.FCurrentParsingDatabase) ? dba.CurrentDatabase : this.FCurrentParsingDatabase;
					
                    sosseVersion = dba.QuestSoSSEExists(checkDB);
                }
                catch (Exception e)
                {
                    ShowMessage.Error(e.Message);
                    sosseVersion = -1;
                }

                // The entry is written even after a failure, so later lookups for this key get -1
                // rather than a missing entry.
                ValidSoSSE[dba.ProfileString.ToUpper() + this.GetSourceDatabaseNameForSource()] = sosseVersion;
            }
        }

        /// <summary>
        /// The check runs only when ValidPA holds no entries at all. Once any key exists, a profile
        /// or database not yet checked reads false here until CheckForPARep runs for it.
        /// </summary>
        private bool IsPAValidated()
        {
            bool isExist;
            // A null profile becomes an empty string so that ToUpper can be called; the lookup key
            // then holds only the database name.
            string profStr = this.GetSourceConnectionProfile() ?? "";

            if (ValidPA.Count == 0)
            {
                this.CheckForPARep();
            }

            ValidPA.TryGetValue(profStr.ToUpper() + this.GetSourceDatabaseNameForSource(), out isExist);

            return isExist;
        }

        /// <summary>
        /// Starts no check of its own; it reflects whatever CheckForPARepVersion last stored, and
        /// false when nothing was stored.
        /// </summary>
        private bool IsPAVersionIsMatch()
        {
            bool versionIsMatch;
            string profStr = this.GetSourceConnectionProfile() ?? "";

            ValidPAVersion.TryGetValue(profStr.ToUpper() + this.GetSourceDatabaseNameForSource(), out versionIsMatch);

            return versionIsMatch;
        }

        private bool IsSoSSValidated()
        {
            // A failed check stores -1. Whether that value, or the 0 that a missing key yields,
            // passes depends on C_SOSSE_MinimumVersion.
            if (this.GetCurrentSOSSEVersion() >= C_SOSSE_MinimumVersion)
            {
                return true;
            }

            return false;
        }

        private int GetCurrentSOSSEVersion()
        {
            int currentSOSSEVersion = -1;
            string profStr = this.GetSourceConnectionProfile() ?? "";
            // When the key is missing, TryGetValue writes 0 to the out value, so the -1 set above
            // survives only if it was stored.
            ValidSoSSE.TryGetValue(profStr.ToUpper() + this.GetSourceDatabaseNameForSource(), out currentSOSSEVersion);

            return currentSOSSEVersion;
        }

        /// <summary>
        /// Plan-cache support is false when the server matches the V2008R2 category or the current
        /// database has compatibility level 80, and true otherwise. Any error also counts as false.
        /// </summary>
        private void CheckForPlanCacheRep()
        {
            using (TScanDBAccessHelper dba = new TScanDBAccessHelper(GetSourceConnectionProfile()))
            {
                bool supportPlanCache = false;

                try
                {
                    if (ConnectionProfile.MatchVersionCategory(dba.SQLSvrVersion, DBVersionCategories.V2008R2))
                    {
                        supportPlanCache = false;
                    }
                    else
                    {
                        // Unlike the other checks, this one reads dba.CurrentDatabase and ignores
                        // FCurrentParsingDatabase.
                        if (dba.GetDatabaseCompatibilityLevel(dba.CurrentDatabase) == 80)
                        {
                            supportPlanCache = false;
                        }
                        else
                        {
                            supportPlanCache = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    ShowMessage.Error(ex.Message);
                    supportPlanCache = false;
                }
                // The result is keyed by the upper-cased profile alone, so every database on the
                // same connection shares one answer.
                ValidPlanCache[dba.ProfileString.ToUpper()] = supportPlanCache;

                // Endisable runs after the value is stored, so control states that depend on
                // plan-cache support see the new result.
                Endisable();
            }
        }

        /// <summary>
        /// Reads false for a profile that CheckForPlanCacheRep has not yet checked.
        /// </summary>
        private bool IsPlanCacheValided()
        {
            bool isExist;
            string profStr = this.GetSourceConnectionProfile() ?? "";
            ValidPlanCache.TryGetValue(profStr.ToUpper(), out isExist);

            return isExist;
        }
        #endregion

        /// <summary>
        /// Start is returned only for a non-null set in a setup stage or in either error-reset
        /// state. Everything else, including no set, gives View.
        /// </summary>
        private ucUIACriteriaInputMidUI.CollectButtonMode DecideCollectButtonMode()
        {
            if (CurrentSet != null)
            {
                if (UIAState.IsSetupStage(this.CurrentSet.State) || CurrentSet.State == SetState.SCErrorResetCollect || CurrentSet.State == SetState.SCErrorResetResult)
                {
                    return ucUIACriteriaInputMidUI.CollectButtonMode.Start;
                }
            }
            return ucUIACriteriaInputMidUI.CollectButtonMode.View;
        }

        /// <summary>
        /// A null privilege, for example when the privilege lookup failed, is refused. Any one of
        /// sysadmin, db_owner or db_ddladmin is enough.
        /// </summary>
        private bool CheckIfPrivilegeRunUIA(ConnectionPrivilege? reqPrivilege)
        {
            if (reqPrivilege == null)
            {
                return false;
            }
            if (reqPrivilege.Value.ServerRolePriv.IsSysAdmin || reqPrivilege.Value.DatabaseRolePriv.IsDBOwner || reqPrivilege.Value.DatabaseRolePriv.IsDBDDLAdmin)
            {
                return true;
            }
            return false;
        }

        #region Events
        private void btnCollect_Click(object sender, System.EventArgs e)
        {
            switch (DecideCollectButtonMode())
            {
                case ucUIACriteriaInputMidUI.CollectButtonMode.Start:
                    {
                        // Start is returned only when CurrentSet is non-null, so its ID can be
                        // read here. Another active set blocks the whole start path, and only
                        // Endisable runs below.
                        Set currSet = this.CheckOtherActiveSet(this.CurrentSet.ID);

                        if (currSet == null)
                        {
                            Set criteria = GrabInputValues();
                            // For SqlProfiler with browser data, the browser's connection profile
                            // is used; in every other case the profile comes from the grabbed
                            // criteria.
                            string defaultProfile = FSource == CollectSource.SqlProfiler && this.SQLProBrowserData != null ? this.SQLProBrowserData.ConnProfile : criteria.SourceConnectionProfile;
                            string currentUser = String.Empty, currentDB = String.Empty;
                            criteria.SourceConnectionProfile = defaultProfile;
                            if (FSource == CollectSource.SqlProfiler)
                            {
                                criteria.SourceDatabase = this.SQLProBrowserData != null ? this.SQLProBrowserData.Database : "";
                                criteria.SourceParsingUser = this.SQLProBrowserData != null ? this.SQLProBrowserData.Schema : "";
                                // Without browser data the trace defaults to the FILE type, and
                                // its name comes from GetProfileLocation.
                                criteria.CollectCriteria.ProfilerSummary.TraceType = this.SQLProBrowserData != null && this.SQLProBrowserData.IsTraceTable ? TraceType.TABLE : TraceType.FILE;
                                criteria.CollectCriteria.ProfilerSummary.TraceObjName = this.SQLProBrowserData != null && this.SQLProBrowserData.IsTraceTable ? this.SQLProBrowserData.TraceTable : this.GetProfileLocation();
                                criteria.CollectCriteria.ProfilerSummary.TraceObjOwner = this.SQLProBrowserData != null ? this.SQLProBrowserData.Schema : "";
                            }

                            // A database and user carried over from another module are kept per
                            // set ID: index 0 is the database and index 1 is the user. They only
                            // prefill the dialog.
                            if (DBAndUserFromOtherModule.ContainsKey(this.CurrentSet.ID))
                            {
                                currentDB = DBAndUserFromOtherModule[this.CurrentSet.ID][0];
                                currentUser = DBAndUserFromOtherModule[this.CurrentSet.ID][1];
                                
                            }
                            using (frmSelectConnection frm1 = new frmSelectConnection(defaultProfile, currentDB, currentUser, TBaseCommon.ProductModule.UIAssM))
                            {
                                frm1.InitHelp(xc.Ld_TunerSQLSvr_TroubleshootProcessSetup);
                                // The handler rejects a connection by setting Validation to false
                                // and supplying a message. Returning without changing them leaves
                                // the dialog's own validation result in place.
                                frm1.ValidateConnection += (senderConn, eConn) =>
                                {
                                    TDBAccessHelper dba = null;
                                    string profileString = eConn.ConnProfile.ProfileString;
                                    dba = new TDBAccessHelper(profileString);

                                    // A server in the V7 category is always rejected. A further
                                    // V2005 match selects one message, and anything else in the
                                    // category selects the other.
                                    if (ConnectionProfile.MatchVersionCategory(dba.SQLSvrVersion, new ConnectionPoolWrapper.DBVersionCategories[1] { ConnectionPoolWrapper.DBVersionCategories.V7 }))
                                    {
                                        if (ConnectionProfile.MatchVersionCategory(dba.SQLSvrVersion, new ConnectionPoolWrapper.DBVersionCategories[1] { ConnectionPoolWrapper.DBVersionCategories.V2005 }))
                                        {
                                            eConn.Validation = false;
                                            eConn.Message = rcUIA.UIA_NotSupported2000;
                                        }
                                        else
                                        {
                                            eConn.Validation = false;
                                            eConn.Message = rcUIA.UIA_NotSupportedSQLAzure;
                                        }
                                        return;
                                    }

                                    ConnectionPrivilege? rolePriv;
                                    string errMsg = "";
                                    // The error text is not used. A failed lookup leaves rolePriv
                                    // null, which CheckIfPrivilegeRunUIA refuses.
                                    TConnectionManager.GetPrivilege(profileString, out errMsg, out rolePriv);

                                    if (!CheckIfPrivilegeRunUIA(rolePriv))
                                    {
                                        eConn.Validation = false;
                                        eConn.Message = rcUIA.UIANotPrivilege;
                                    }
                                    return;
                                };

                                if (frm1.ShowDialog() == DialogResult.OK)
                                {
                                    // The carried-over database and user are dropped only after
                                    // OK, so cancelling keeps them for the next attempt.
                                    if (DBAndUserFromOtherModule.ContainsKey(this.CurrentSet.ID))
                                    {
                                        DBAndUserFromOtherModule.Remove(this.CurrentSet.ID);
                                    }

                                    criteria.ConnectionProfile = frm1.ConnectionProfiler;
                                    using (TScanDBAccessHelper dba = new TScanDBAccessHelper(criteria.ConnectionProfile))
                                    {
                                        // Values chosen in the dialog win; empty ones fall back to
                                        // the user and database that the chosen connection
                                        // reports.
                                        criteria.ParsingUser = !string.IsNullOrEmpty(frm1.Parsinguser) ? frm1.Parsinguser : dba.CurrentUser;
                                        criteria.Database = !string.IsNullOrEmpty(frm1.DatabaseName) ? frm1.DatabaseName : dba.CurrentDatabase;
                                    }

                                    // Only SqlProfiler and LoginHistory attach snapshot IDs; the
                                    // other sources start without them.
                                    switch (FSource)
                                    {
                                        case CollectSource.SqlProfiler:
                                            criteria.CollectCriteria.SnapIDs = GetTotalSnapshots();
                                            break;
                                        case CollectSource.LoginHistory:
                                            criteria.CollectCriteria.SnapIDs = GetTotalSnapshots();
                                            break;
                                        case CollectSource.ActiveSession:
                                            break;
                                        case CollectSource.SG_BufferPoolIOTimingControl:
                                            break;
                                        case CollectSource.SO_SSEngineStatus:
                                            break;
                                    }

                                    // The criteria are saved in the SetupCriteria state before
                                    // being handed to the next call.
                                    SaveCollectCriteria(criteria, SetState.SetupCriteria);
                                    Dotfuscator_Collect_Click(criteria);
                                }
                            }
                        }

                        break;
                    }              
                case ucUIACriteriaInputMidUI.CollectButtonMode.View:
                    {
                        // View mode makes no changes and only moves to the process page.
                        Navigate(UIAControl.Process);
                        break;
                    }
            }
            // Runs on every path, including when another active set blocked the start or the
            // dialog was cancelled.
            Endisable();
        }

        private void btnViewSQL_Click(object sender, System.EventArgs e)
        {
            Navigate(UIAControl.Collect);
        }

        private void rchEdt_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            // Only links raised with QLinkClickedEventArgs carry a link ID; any other event args
            // are ignored.
            QLinkClickedEventArgs qe = e as QLinkClickedEventArgs;
            if (qe != null)
            {
                switch (qe.LinkID)
                {
                    case Z_LinkID_ResetCollect:
                        {
                            if (ShowMessage.Warning(UIAString.Z_WarnResetToModifyCriteria, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // While the process is working and a concurrent collect or advise
                                // check hits, the reset cannot run now. It is queued as the only
                                // chained command, a pause is dispatched, and the break skips the
                                // direct reset.
                                if (UIAState.IsProcessWorking(this.CurrentSet.State))
                                {
                                    if (ConcurrentHit(CurrentSet.ID, Processing.CheckCollect) || ConcurrentHit(CurrentSet.ID, Processing.CheckAdvise))
                                    {
                                        // A new queue replaces any chained commands already
                                        // waiting on the set.
                                        this.CurrentSet.UIPersist.ChainCommand = new Queue<UIACommand>();
                                        this.CurrentSet.UIPersist.ChainCommand.Enqueue(UIACommand.ResetCollect);
                                        base.DispatchPause(this.CurrentSet);
                                        break;
                                    }
                                }
                                ResetCollect(CurrentSet);
                            }
                            break;
                        }
                    case Z_LinkID_ResetResult:
                        {
                            if (ShowMessage.Warning(rcUIA.Warn_ResetResult, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            {
                                // Follows the same rules as the collect reset, but queues or runs
                                // ResetResult.
                                if (UIAState.IsProcessWorking(this.CurrentSet.State))
                                {
                                    if (ConcurrentHit(CurrentSet.ID, Processing.CheckCollect) || ConcurrentHit(CurrentSet.ID, Processing.CheckAdvise))
                                    {
                                        this.CurrentSet.UIPersist.ChainCommand = new Queue<UIACommand>();
                                        this.CurrentSet.UIPersist.ChainCommand.Enqueue(UIACommand.ResetResult);
                                        base.DispatchPause(this.CurrentSet);
                                        break;
                                    }
                                }
                                ResetResult(CurrentSet);
                            }
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
        }

        #endregion
    
    
        #region base override functions
        public override void LoadPageContent()
        {
            // Content is reloaded only when NeedLoad is set and a set exists; base.LoadPageContent
            // runs in every case.
            if (this.NeedLoad)
            {
                if (CurrentSet != null)
                {
                    this.Clear();
                    if (CurrentSet != null)
                    {
                        Populate(CurrentSet);
                        Endisable();
                    }
                }
            }
            base.LoadPageContent();
        }
        #endregion
        #region trigger by EditValue has been changed
        private void dropdown_EditValueChanged(ChartDataMatchType arg)
        {
            // Only user edits redraw: the date list is emptied first, then the chart is refreshed
            // without the count summary.
            if (UserChanging)
            {
                this.ucCriteriaTimeChart1.PopulateDateCombox(new List<string>(), null);
                RefreshChart(arg, false);
            }
            Endisable();

            // The cached total snapshots are cleared on every call, including programmatic value
            // changes.
            this.FTotalSnapshots.Clear();
        }

        /// <summary>
        /// The SoSSE variant refreshes the chart without emptying the date list or clearing the
        /// cached snapshots.
        /// </summary>
        private void ucCriteriaSoSSE_OnDropDownEditValueChanged(ChartDataMatchType arg)
        {
            if (UserChanging)
            {
                RefreshChart(arg, false);
            }
            Endisable();
        }

        #endregion
        #region load and store values
        /// <summary>
        /// A lookup also creates an empty inner dictionary for an unseen profile. The inner key
        /// joins the parts with no separator; arg "Users" plus DB "db1" with every other part empty
        /// gives "Usersdb1".
        /// </summary>
        private bool TryGetStoredDBValues(string connprof, string DB, string arg, string instance, string db, string user, string Arg1, string Arg2, out object rtn)
        {
            if (!DBValues.ContainsKey(connprof))
            {
                DBValues[connprof] = new Dictionary<string, object>();
            }
            return DBValues[connprof].TryGetValue(arg + DB + instance + db + user + Arg1 + Arg2, out rtn);

        }

        /// <summary>
        /// Uses the same key layout as TryGetStoredDBValues and overwrites any earlier value for
        /// that key.
        /// </summary>
        private void StoreDBValues(string connprof, string DB, string arg, string instance, string db, string user, string Arg1, string Arg2, object sl)
        {
            if (!DBValues.ContainsKey(connprof))
            {
                DBValues[connprof] = new Dictionary<string, object>();
            }
            DBValues[connprof][arg + DB + instance + db + user + Arg1 + Arg2] = sl;
        }

        /// <summary>
        /// Replaces the whole snapshot list stored for date dt under the key built from profile,
        /// arg, database, user, program and client info.
        /// </summary>
        private void StoreSelectSnaphotsPA(Dictionary<string, Dictionary<string, List<SnapshotStat>>> operaterDictaryPA, string connprof, string arg, string db, string user,
            string program, string ClintInfo, string dt, List<SnapshotStat> aSnapshot)
        {
            string key = connprof + arg + db + user + program + ClintInfo;
            if (!operaterDictaryPA.ContainsKey(key))
            {
                operaterDictaryPA[key] = new Dictionary<string, List<SnapshotStat>>();
            }
            operaterDictaryPA[key][dt] = aSnapshot;
        }

        /// <summary>
        /// With IsHandleSelectSnap set, the stored list follows aSnapshot.Selected: a selected
        /// snapshot is added if absent and an unselected one is removed if present. Without it, the
        /// snapshot is only added when absent and is never removed. Contains and Remove use
        /// SnapshotStat's equality.
        /// </summary>
        private void StoreSelectSnaphotsPA(Dictionary<string, Dictionary<string, List<SnapshotStat>>> operaterDictaryPA, string connprof, string arg, string db, string user,
            string program, string ClintInfo, string dt, SnapshotStat aSnapshot, bool IsHandleSelectSnap)
        {
            string key = connprof + arg + db + user + program + ClintInfo;
            if (!operaterDictaryPA.ContainsKey(key))
            {
                operaterDictaryPA[key] = new Dictionary<string, List<SnapshotStat>>();
            }

            if (!operaterDictaryPA[key].ContainsKey(dt))
            {
                operaterDictaryPA[key][dt] = new List<SnapshotStat>();
            }

            if (operaterDictaryPA[key][dt].Contains(aSnapshot))
            {
                if (IsHandleSelectSnap && !aSnapshot.Selected)
                {
                    operaterDictaryPA[key][dt].Remove(aSnapshot);
                }
            }
            else
            {
                if (IsHandleSelectSnap)
                {
                    if (aSnapshot.Selected)
                    {
                        operaterDictaryPA[key][dt].Add(aSnapshot);
                    }
                }
                else
                {
                    operaterDictaryPA[key][dt].Add(aSnapshot);
                }
            }
        }

        /// <summary>
        /// Creates an empty entry for an unseen key. It returns false only when no list has been
        /// stored for that date.
        /// </summary>
        private bool TryGetStoredDateSelectSnaphotsPA(Dictionary<string, Dictionary<string, List<SnapshotStat>>> operaterDictaryPA, string connprof, string arg, string db, string user,
            string program, string ClintInfo, string dt, out List<SnapshotStat> aSnapshot)
        {
            string key = connprof + arg + db + user + program + ClintInfo;
            if (!operaterDictaryPA.ContainsKey(key))
            {
                operaterDictaryPA[key] = new Dictionary<string, List<SnapshotStat>>();
            }

            return operaterDictaryPA[key].TryGetValue(dt, out aSnapshot);
        }

        /// <summary>
        /// The entry for the key is created just before the lookup, so this always returns true,
        /// possibly with an empty dictionary.
        /// </summary>
        private bool TryGetStoreAllSelectSnaphotsPA(Dictionary<string, Dictionary<string, List<SnapshotStat>>> operaterDictaryPA, string connprof, string arg, string db, string user,
            string program, string ClintInfo, out Dictionary<string, List<SnapshotStat>> totalSelect)
        {
            string key = connprof + arg + db + user + program + ClintInfo;
            if (!operaterDictaryPA.ContainsKey(key))
            {
                operaterDictaryPA[key] = new Dictionary<string, List<SnapshotStat>>();
            }

            return operaterDictaryPA.TryGetValue(key, out totalSelect);
        }

        /// <summary>
        /// The profiler key starts with the trace object name and has no connection profile, so the
        /// same trace read through different connections shares selections.
        /// </summary>
        private void StoreSQLProfSelectSnaphots(Dictionary<string, Dictionary<string, List<SnapshotStat>>> operaterDictarySQLPro, string traceObjName, string arg, string db, string user,
            string application, string dt, List<SnapshotStat> aSnapshot)
        {
            string key = traceObjName + arg + db + user + application;
            if (!operaterDictarySQLPro.ContainsKey(key))
            {
                operaterDictarySQLPro[key] = new Dictionary<string, List<SnapshotStat>>();
            }
            operaterDictarySQLPro[key][dt] = aSnapshot;
        }

        /// <summary>
        /// Follows the same add and remove rules as the StoreSelectSnaphotsPA overload with
        /// IsHandleSelectSnap, applied to profiler keys.
        /// </summary>
        private void StoreSQLProfSelectSnaphots(Dictionary<string, Dictionary<string, List<SnapshotStat>>> operaterDictarySQLPro, string traceObjName, string arg, string db, string user,
            string application, string dt, SnapshotStat aSnapshot, bool IsHandleSelectSnap)
        {
            string key = traceObjName + arg + db + user + application;
            if (!operaterDictarySQLPro.ContainsKey(key))
            {
                operaterDictarySQLPro[key] = new Dictionary<string, List<SnapshotStat>>();
            }

            if (!operaterDictarySQLPro[key].ContainsKey(dt))
            {
                operaterDictarySQLPro[key][dt] = new List<SnapshotStat>();
            }

            if (operaterDictarySQLPro[key][dt].Contains(aSnapshot))
            {
                if (IsHandleSelectSnap && !aSnapshot.Selected)
                {
                    operaterDictarySQLPro[key][dt].Remove(aSnapshot);
                }
            }
            else
            {
                if (IsHandleSelectSnap)
                {
                    if (aSnapshot.Selected)
                    {
                        operaterDictarySQLPro[key][dt].Add(aSnapshot);
                    }
                }
                else
                {
                    operaterDictarySQLPro[key][dt].Add(aSnapshot);
                }
            }
        }

        /// <summary>
        /// Like its login-history counterpart, this creates an empty entry for an unseen key and
        /// returns false when the date has no stored list.
        /// </summary>
        private bool TryGetStoredDateSQLProfSelectSnaphots(Dictionary<string, Dictionary<string, List<SnapshotStat>>> operaterDictarySQLPro, string traceObjName, string arg, string db, string user,
            string application, string dt, out List<SnapshotStat> aSnapshot)
        {
            string key = traceObjName + arg + db + user + application;
            if (!operaterDictarySQLPro.ContainsKey(key))
            {
                operaterDictarySQLPro[key] = new Dictionary<string, List<SnapshotStat>>();
            }

            return operaterDictarySQLPro[key].TryGetValue(dt, out aSnapshot);
        }
        #endregion
    }
}
