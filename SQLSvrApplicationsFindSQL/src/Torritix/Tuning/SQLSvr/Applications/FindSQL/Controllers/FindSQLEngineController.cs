/*
 * Connects the FindSQL screens to a FindSQL engine obtained from a MEF composition container,
 * inside the shared EngineController framework. ProcessCreateActualCOM creates the engine, and
 * Dispose hands it back to the container. ProcessUIRequest runs data commands against the engine
 * straight away and feeds each XML reply back into the command object, while
 * ProcessUIRequest_Dispatcher either hands work to other tools' controllers or queues it to run
 * through dispatchers. ProcessEngineRequest and ProcessAbortRequest handle replies and aborts for
 * queued commands. ProcessUsageStatisticsCollection maps command kinds to per-feature usage
 * counters.
 */
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Controllers
{
    #region

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Linq;

    using Torritix.Tuning.Common.Applications.Controllers;
    using Torritix.Tuning.Common.Business;
    using Torritix.Tuning.SQLSvr.Business.Common;
    using Torritix.Tuning.SQLSvr.Domain.FindSQL;
    using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;

    #endregion

    /// <summary>
    /// NonShared means the container builds a new controller for each import, so each one holds its
    /// own engine export in FScanEng.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)][Export]
    internal class FindSQLEngineController : EngineController
    {
        #region Constructors and Destructors

        /// <summary>
        /// MEF calls this constructor and passes in the container, which is also used later to get
        /// and release the engine; the location ML_FindSQL and the fixed numeric arguments go
        /// unchanged to EngineController.
        /// </summary>
        [ImportingConstructor]
        public FindSQLEngineController(System.ComponentModel.Composition.Hosting.CompositionContainer aContainer)
            : base(aContainer, TMessageLocation.ML_FindSQL, 3, new[] { 1, 1, 1 })
        {
        }

        #endregion

        #region Fields

        /// <summary>
        /// Set only by ProcessCreateActualCOM and cleared by Dispose; it stays null until the
        /// engine has been created.
        /// </summary>
        private System.Lazy<TFindSQLEngine> FScanEng;

        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            // Dispose may run before any engine was created, so the release is skipped while the
            // field is null.
            if (this.FScanEng != null)
            {
                // The export goes back to the container that produced it, so the container can
                // dispose of the engine instance.
                this.CompositionContainer.ReleaseExport(this.FScanEng);
            }

            // A second Dispose call finds the field null and does not release the export again.
            this.FScanEng = null;
            base.Dispose(disposing);
        }

        public override TSQLTuningBaseCOMWrapper[] ProcessCreateActualCOM()
        {
            // A new export is fetched on every call; reading Value on the next line forces the
            // engine to be built.
            this.FScanEng = this.CompositionContainer.GetExport<TFindSQLEngine>();
            // The framework receives a one-element engine list whose only entry is this FindSQL
            // engine.
            return new TSQLTuningBaseCOMWrapper[] { this.FScanEng.Value };
        }

        public override object ProcessUIRequest(object aCommand, object aMessage)
        {
            object returnResult = null;

            if (aCommand is FindSQLCommandStructure)
            {
                var wpfCmd = aCommand as FindSQLCommandStructure;
                List<string> aReturnXMLStrs = null;

                switch (wpfCmd.Command)
                {
                    // Nothing is done here and the method returns null.
                    case FindSQLCommand.ToBeDestroied:
                        {
                            break;
                        }
                    case FindSQLCommand.AbortSearch:
                        {
                            // The base class handles the abort; the usage counter for an aborted
                            // search is recorded after it.
                            base.AbortAndReturn(wpfCmd, aMessage);
                            ProcessUsageStatisticsCollection(wpfCmd, aMessage);
                            break;
                        }
                    case FindSQLCommand.LoadServer:
                    case FindSQLCommand.NewServer:
                    case FindSQLCommand.RefreshServer:
                    case FindSQLCommand.NewSearch:
                    case FindSQLCommand.DeleteServer:
                    case FindSQLCommand.DeleteSearch:
                    case FindSQLCommand.RenameSearch:
                    case FindSQLCommand.StartCollectSearch:
                    case FindSQLCommand.LoadSetSummary:
                    case FindSQLCommand.LoadBatchList:
                    case FindSQLCommand.LoadObjectList:
                    case FindSQLCommand.LoadServerSetList:
                    case FindSQLCommand.SaveSearch:
                    case FindSQLCommand.ExportSearch:
                    case FindSQLCommand.ImportSearch:
                    case FindSQLCommand.LoadSQLText:
                        {
                            // These commands run synchronously. The request XML is built from the
                            // command's own data, and the engine may return several XML strings.
                            aReturnXMLStrs = this.ExecuteInEngine(wpfCmd, wpfCmd.CommandData, wpfCmd.GetXML(wpfCmd.Command, wpfCmd.CommandData));
                            // Each reply is classified and passed back to the command separately
                            // and in order, so EngineRequest can treat progress, data and error
                            // messages differently.
                            for (int i = 0; i < aReturnXMLStrs.Count; i++)
                            {
                                TMessageType aMsgType = TXMLMessageType.Intance.getMessageType(aReturnXMLStrs[i]);
                                wpfCmd.EngineRequest(wpfCmd, new[] { aReturnXMLStrs[i] }, aMsgType);
                            }

                            // The command object builds up what the UI gets back while
                            // EngineRequest runs; other FindSQL commands not listed above return
                            // null.
                            returnResult = wpfCmd.SendBackData;
                            break;
                        }
                }
            }
            else if (aCommand is WorkflowControllerCommandType)
            {
                var cmd = (WorkflowControllerCommandType)aCommand;
                switch (cmd)
                {
                    case WorkflowControllerCommandType.Refresh:
                        {
                            // Only Refresh is handled. aMessage must be a string, because it is
                            // cast for use as the request text, and the engine's reply is
                            // discarded.
                            this.ExecuteInEngine(cmd, aMessage, (string)aMessage);
                            break;
                        }
                }
            }

            return returnResult;
        }

        public override object ProcessUIRequest_Dispatcher(object aCommand, object aMessage)
        {
            if (aCommand is FindSQLCommandStructure)
            {
                var wpfCmd = aCommand as FindSQLCommandStructure;

                FindSQLCommand aCmd = wpfCmd.Command;
                switch (aCmd)
                {
                    // OptimizeIndexes does no work here and routes by payload type. A lab payload
                    // goes to the OptimizeIndexes controller and a plan-control payload goes to
                    // PlanControl; any other payload only records usage, and
                    // ProcessUsageStatisticsCollection has no counter for this command.
                    case FindSQLCommand.OptimizeIndexes:
                        ProcessUsageStatisticsCollection(aCommand, aMessage);
                        if (wpfCmd.CommandData is WFSSQLToLab)
                        {
                            this.ExecuteInControllerImmediately(
                                TMessageLocation.ML_OptimizeIndexes, WorkflowControllerCommandType.LaunchSQLToLab, wpfCmd.CommandData);
                        }
                        else if (wpfCmd.CommandData is WFSSQLTOPlanControl)
                        {
                            this.ExecuteInControllerImmediately(
                                TMessageLocation.ML_PlanControl, WorkflowControllerCommandType.LaunchSQLToPlanControl, wpfCmd.CommandData);
                        }

                        break;
                    // A UI-analysis job payload is passed to the UIAnalysis controller; its usage
                    // is counted under the workflow-to-OptimizeIndexes counter.
                    case FindSQLCommand.ConfigUIAnalysis:
                        ProcessUsageStatisticsCollection(aCommand, aMessage);
                        if (wpfCmd.CommandData is WFSJobToUIA)
                        {
                            this.ExecuteInControllerImmediately(
                                TMessageLocation.ML_UIAnalysis, WorkflowControllerCommandType.LaunchSQLToUIA, wpfCmd.CommandData);
                        }

                        break;
                    default:
                        {
                            // Without connections, a single empty connection name is used, so the
                            // command is still queued once. Two connections give two entries, and
                            // the same command and message are passed for each.
                            string[] connectionList = wpfCmd.Connections != null ? wpfCmd.Connections.ToArray() : new[] { string.Empty };
                            this.ExecuteInDispatcher(connectionList, new object[] { aCommand }, new[] { aMessage });
                            break;
                        }
                }
            }

            // Every path returns null, because results from queued commands come back later
            // through ProcessEngineRequest.
            return null;
        }

        public override string ProcessEngineRequest(object aCommand, object aMessageSend, string aMessageReturn)
        {
            if (aCommand is FindSQLCommandStructure)
            {
                var wpfCmd = aCommand as FindSQLCommandStructure;
                // A reply from a queued command is classified the same way as the synchronous
                // replies in ProcessUIRequest, so both paths pass through EngineRequest.
                TMessageType aMsgType = TXMLMessageType.Intance.getMessageType(aMessageReturn);

                wpfCmd.EngineRequest(wpfCmd, new[] { aMessageReturn }, aMsgType);
            }

            // The reply is consumed here, so the engine receives an empty string whatever the
            // command is.
            return string.Empty;
        }

        public override string ProcessGetXML(object aCommand, object aMessage, TGetXMLType aGetXMLType)
        {
            if (aCommand is FindSQLCommandStructure)
            {
                var wpfCmd = aCommand as FindSQLCommandStructure;
                // aMessage and aGetXMLType play no part; the XML comes only from the command's
                // type and data.
                return wpfCmd.GetXML(wpfCmd.Command, wpfCmd.CommandData);
            }

            return string.Empty;
        }

        public override void ProcessAbortRequest(object aCommand, object aMessage, object aDispatcherList)
        {
            if (aCommand is FindSQLCommandStructure)
            {
                var wpfCmd = aCommand as FindSQLCommandStructure;
                // The dispatcher list must be a List<ADispatcher>, or this cast throws.
                var aDispatcherQueues = (List<ADispatcher>)aDispatcherList;
                FindSQLCommand aCmd = wpfCmd.Command;
                switch (aCmd)
                {
                    // Only AbortSearch marks queued work; other commands leave every dispatcher
                    // unchanged.
                    case FindSQLCommand.AbortSearch:
                        foreach (ADispatcher aDispatcher in aDispatcherQueues)
                        {
                            var aMessageSet = aMessage as ObservableCollection<Set>;
                            var aDispatcherMessageSet = aDispatcher.Context as ObservableCollection<Set>;
                            // Queued work is matched to the aborted search by set count and the
                            // first set's ID. For example, an abort for 2 sets whose first ID is 7
                            // marks a dispatcher whose context holds 2 sets starting with ID 7,
                            // but not one holding 3 sets. Empty collections and non-set contexts
                            // never match.
                            if (aMessageSet != null && aDispatcherMessageSet != null && aMessageSet.Count == aDispatcherMessageSet.Count && aMessageSet.Count > 0 && aMessageSet[0].ID == aDispatcherMessageSet[0].ID)
                            {
                                // The entry is only flagged here; the dispatcher framework acts on
                                // TAID_Delete later.
                                aDispatcher.Action = TActionInDispatcher.TAID_Delete;
                            }
                        }

                        break;
                }
            }
        }

        public override void ProcessPauseRequest(object aCommand, object aMessage, object aDispatcherList)
        {
        }

        public override void ProcessAbortHandle(object aDispatcherList)
        {
        }

        /// <summary>
        /// Returns 0 for every command and context.
        /// </summary>
        public override int ProcessGetDispatcherQueue(object aCommand, object aContext)
        {
            return 0;
        }

        /// <summary>
        /// Returns 0 whatever the engine list holds.
        /// </summary>
        public override int ProcessGetEngineQueue(object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList)
        {
            return 0;
        }

        public override void ProcessGetPreProcInfo(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage)
        {
            // Both outputs are null on every call, so callers get no preceding command or message
            // from this controller.
            aPreCommand = null;
            aPreMessage = null;
        }

        public override void ProcessHandlePrePrcess(object aCommand, object aMessage, object aMsgRtn)
        {
        }

        public override void ProcessOnCompleteHandle(ref object aCommand, ref object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction)
        {
            // Through ref, the caller's command and message references are cleared after
            // completion, whatever the returned XML and dispatcher action are.
            aCommand = null;
            aMessage = null;
        }

        public override void ProcessOnProgressHandle(object aCommand, object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction)
        {
        }

        public override void ProcessUsageStatisticsCollection(object aCommand, object aMessage)
        {
            if (aCommand is FindSQLCommandStructure)
            {
                var cmd = aCommand as FindSQLCommandStructure;

                ObservableCollection<Set> sets = null;

                // A Group message leaves sets null, so a NewSearch started from a group records no
                // search counter.
                if (aMessage is Group)
                {
                }
                else if (aMessage is ObservableCollection<Set>)
                {
                    sets = (ObservableCollection<Set>)aMessage;
                }

                switch (cmd.Command)
                {
                    case FindSQLCommand.LoadServer:
                        UsageStatistics_MajorUse_FindSQL();
                        UsageStatistics_FindSQL_ViewAllServers();
                        break;
                    case FindSQLCommand.NewServer:
                        UsageStatistics_FindSQL_NewServer();
                        break;
                    case FindSQLCommand.NewSearch:
                        {
                            // Only a set collection carries the source type, so a NewSearch
                            // without one records nothing.
                            if (sets == null)
                            {
                                break;
                            }

                            // Only the first set decides which counter is recorded for the search.
                            if (sets[0].SSourceType == SourceType.PlanCache)
                            {
                                UsageStatistics_FindSQL_NewPlanCacheSearch();
                            }
                            else
                            {
                                if (sets[0].Criteria == null)
                                {
                                    break;
                                }

                                // Searches that are not plan-cache searches are treated as
                                // profiler searches, and their criteria are expected to be
                                // SQLProfilerCriteria.
                                var crit = sets[0].Criteria as SQLProfilerCriteria;
                                bool bIncludeTrace = false, bIncludeTable = false;
                                // A search can mix sources. For one trace file and two trace
                                // tables, both flags end up true and each counter is recorded
                                // once, whatever the number of sources.
                                foreach (TraceSource source in crit.TraceSources)
                                {
                                    if (source.SourceType == TraceSourceType.TraceFile)
                                    {
                                        bIncludeTrace = true;
                                    }
                                    else if (source.SourceType == TraceSourceType.TraceTable)
                                    {
                                        bIncludeTable = true;
                                    }
                                }

                                if (bIncludeTrace)
                                {
                                    UsageStatistics_FindSQL_NewSQLTraceFileSearch();
                                }

                                if (bIncludeTable)
                                {
                                    UsageStatistics_FindSQL_NewSQLTraceTableSearch();
                                }
                            }
                            break;
                        }
                    case FindSQLCommand.DeleteServer:
                        UsageStatistics_FindSQL_DeleteServer();
                        break;
                    case FindSQLCommand.DeleteSearch:
                        UsageStatistics_FindSQL_DeleteSearch();
                        break;
                    case FindSQLCommand.RenameSearch:
                        UsageStatistics_FindSQL_RenameSearch();
                        break;
                    // LoadSearch and the View*Detail commands have no case in ProcessUIRequest, so
                    // they are counted only when another caller passes them here.
                    case FindSQLCommand.LoadSearch:
                        UsageStatistics_FindSQL_OpenSearch();
                        break;
                    case FindSQLCommand.StartCollectSearch:
                        UsageStatistics_FindSQL_StartCollectSearch();
                        break;
                    case FindSQLCommand.ViewSQLDetail:
                        UsageStatistics_FindSQL_ViewSQLDetail();
                        break;
                    case FindSQLCommand.ViewBatchDetail:
                        UsageStatistics_FindSQL_ViewBatchDetail();
                        break;
                    case FindSQLCommand.ViewObjectDetail:
                        UsageStatistics_FindSQL_ViewObjectDetail();
                        break;
                    case FindSQLCommand.AbortSearch:
                        UsageStatistics_FindSQL_AbortedCollectSearch();
                        break;
                    case FindSQLCommand.ConfigUIAnalysis:
                        UsageStatistics_Workflow_FindSQL_To_OptimizeIndexes();
                        break;
                    case FindSQLCommand.LoadServerSetList:
                        UsageStatistics_FindSQL_LoadServerSetList();
                        break;
                    // Command kinds without a case here, such as LoadBatchList or ExportSearch,
                    // record no usage.
                    case FindSQLCommand.LoadSQLList:
                        UsageStatistics_FindSQL_LoadSQLList();
                        break;
                    case FindSQLCommand.LoadSQLClassificaiton:
                        UsageStatistics_FindSQL_LoadSQLClassificaiton();
                        break;
                }
            }
        }

        private void UsageStatistics_FindSQL_LoadSQLList() { }

        private void UsageStatistics_FindSQL_LoadSQLClassificaiton() { }

        private void UsageStatistics_FindSQL_LoadServerSetList() { }

        private void UsageStatistics_FindSQL_ViewObjectDetail() { }

        private void UsageStatistics_FindSQL_ViewBatchDetail() { }

        private void UsageStatistics_FindSQL_ViewSQLDetail() { }

        private void UsageStatistics_FindSQL_AbortedCollectSearch() { }

        private void UsageStatistics_Workflow_FindSQL_To_OptimizeIndexes() { }

        private void UsageStatistics_MajorUse_FindSQL() { }

        private void UsageStatistics_FindSQL_NewSQLTraceTableSearch() { }

        private void UsageStatistics_FindSQL_NewSQLTraceFileSearch() { }

        private void UsageStatistics_FindSQL_NewPlanCacheSearch() { }
        private void UsageStatistics_FindSQL_StartCollectSearch() { }

        private void UsageStatistics_FindSQL_OpenSearch() { }

        private void UsageStatistics_FindSQL_ViewAllServers() { }

        private void UsageStatistics_FindSQL_RenameSearch() { }

        private void UsageStatistics_FindSQL_DeleteSearch() { }

        private void UsageStatistics_FindSQL_DeleteServer() { }

        private void UsageStatistics_FindSQL_NewServer() { }
        #endregion
    }
}
