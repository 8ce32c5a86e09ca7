using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using ZenmeMex.Common.Applications;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;


namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
/// <summary>
    /// Backs the "engine" UI, which is the top-right of the application.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    internal class FindSQLEngineController : EngineController
    {
        #region FIELDS

        private Lazy<TFindSQLEngine> FScanEng;

        #endregion

        #region CTORs and DTOR

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="aContainer">The composition container.</param>
        [ImportingConstructor]

        public FindSQLEngineController(CompositionContainer aContainer)
            : base(aContainer, TMessageLocation.SQLsvr_FindSQL, 3, new Int32[] { 1, 1, 1 })
        {
            /* Intentionally left blank. */
        }

        protected override void Dispose(Boolean disposing)
        {
            // Releasing the export lets the container dispose of the engine instance it created
            // for this controller. The field is then cleared, so a second Dispose call does not
            // release it again.
            if (FScanEng != null)
            {
                CompositionContainer.ReleaseExport<TFindSQLEngine>(FScanEng);
            }

            FScanEng = null;

            base.Dispose(disposing);
        }
        #endregion

        #region METHODs

        /// <summary>
        /// Processes the creation of any object needed in the real MATH engine.
        /// Generic creation of active engine object
        /// </summary>
        /// <returns></returns>
        public override TSQLTuningBaseCOMWrapper[] ProcessCreateActualCOM()
        {

            // Each call asks the container for a new export and overwrites the field, so only the
            // latest engine is released on Dispose.
            FScanEng = CompositionContainer.GetExport<TFindSQLEngine>();

            return new TSQLTuningBaseCOMWrapper[] { FScanEng.Value };

        }

        /// <summary>
        /// Override this function to execute a command in here if the controller wants to
        /// handle it in the controller directly.
        /// </summary>
        /// <param name="aCommand">TWPFCommandStructure</param>
        /// <param name="aMessage">Current message, use for invoke engine function</param>
        /// <returns></returns>
        public override Object ProcessUIRequest(Object aCommand, Object aMessage)
        {
            Object stmp = null;
            // Commands of any other type, and FindSQL commands not listed below, are ignored here
            // and return null.
            if (aCommand is FindSQLCommandStructure)
            {
                FindSQLCommandStructure cmdData = aCommand as FindSQLCommandStructure;
                List<String> lstResult = null;

                switch (((WPFCommandStructure<FindSQLCommand>)cmdData).Command)
                {
                    case FindSQLCommand.ViewAllServers:
                    case FindSQLCommand.NewServer:
                    case FindSQLCommand.EditServer:
                    case FindSQLCommand.NewSearch:
                    case FindSQLCommand.DeleteServer:
                    case FindSQLCommand.DeleteSearch:
                    case FindSQLCommand.RenameSearch:
                    case FindSQLCommand.StartCollectSearch:
                    case FindSQLCommand.LoadTopSQLStatements:
                    case FindSQLCommand.LoadTopBatches:
                    case FindSQLCommand.LoadServerSetList:
                    case FindSQLCommand.LoadTopDatabaseObjects:
                    case FindSQLCommand.ModifySetting:
                    case FindSQLCommand.ModifyChartSetting:
                    case FindSQLCommand.ModifySetChartOption:
                    case FindSQLCommand.ModifyClassificationSetting:
                    case FindSQLCommand.FINDSQL_MODIFY_CLASSIFICATION_SETTING:
                    case FindSQLCommand.UpdateDashboardOption:
                    case FindSQLCommand.TraceFileStop:
                    case FindSQLCommand.HandleCriteria:
                        {
                            // The engine can answer with several XML messages. Each one is sent
                            // back to the command on its own, tagged with the message type read
                            // from that string, so their order and types are kept.
                            lstResult = ExecuteInEngine(cmdData, cmdData.CommandData, cmdData.GetXML(cmdData.Command, cmdData.CommandData));
                           
                            //send back result/IM Info back
                            for (Int32 i = 0; i < lstResult.Count; i++)
                            {
                                TMessageType nMsgType = TXMLMessageType.Intance.getMessageType(lstResult[i]);
                                cmdData.EngineRequest(cmdData, new String[] { lstResult[i] }, nMsgType);
                            }

                            // This is read only after every engine reply has been passed to
                            // EngineRequest, so it holds whatever those calls left in
                            // SendBackData.
                            stmp = ((WPFCommandStructure<FindSQLCommand>)cmdData).SendBackData;
                            break;
                        }
                    case FindSQLCommand.AbortedCollectSearch:
                        {
                            // The running collection is aborted before usage statistics are
                            // recorded for the abort.
                            AbortAndReturn(cmdData, aMessage);
                            ProcessUsageStatisticsCollection(cmdData, aMessage);
                            break;
                        }
                }
            }
            return stmp;
        }

        /// <summary>
        /// Override this function to execute a command in dispatcher.
        /// </summary>
        /// <param name="aCommand">TWPFCommandStructure</param>
        /// <param name="aMessage">Current message, use for invoke engine function</param>
        /// <returns></returns>
        public override Object ProcessUIRequest_Dispatcher(Object aCommand, Object aMessage)
        {
            if (aCommand is FindSQLCommandStructure)
            {
                FindSQLCommandStructure cmdData = aCommand as FindSQLCommandStructure;

                switch (((WPFCommandStructure<FindSQLCommand>)cmdData).Command)
                {
                    case FindSQLCommand.Execute:
                        {
                            ProcessUsageStatisticsCollection(aCommand, aMessage);

                            // Execute never reaches the engine. The payload type picks the
                            // workflow that gets the data: the lab workflow or the plan-control
                            // workflow. Any other payload only records statistics and falls
                            // through to return null.
                            if (((WPFCommandStructure<FindSQLCommand>)cmdData).CommandData is WFSSQLToLab)
                            {
                                ExecuteInControllerImmediately(TMessageLocation.TUIEngine_SQLTuning_Workflow, WorkflowControllerCommandType.OptimizeSQLinSQLLabFromFindSQL, ((WPFCommandStructure<FindSQLCommand>)cmdData).CommandData);
                                return null;
                            }
                            if (((WPFCommandStructure<FindSQLCommand>)cmdData).CommandData is WFSSQLTOPlanControl)
                            {
                                ExecuteInControllerImmediately(TMessageLocation.TUIEngine_SQLTuning_Workflow, WorkflowControllerCommandType.OptimizeSQLinSQLLabPlanControlFromFindSQL, ((WPFCommandStructure<FindSQLCommand>)cmdData).CommandData);
                                return null;
                            }
                            break;
                        }
                    case FindSQLCommand.RollbackExecute:
                        {
                            ProcessUsageStatisticsCollection(aCommand, aMessage);
                            // Rollback is forwarded to the workflow controller only for a
                            // WFSJobToUIA payload. Statistics are recorded either way.
                            if (((WPFCommandStructure<FindSQLCommand>)cmdData).CommandData is WFSJobToUIA)
                            {
                                ExecuteInControllerImmediately(TMessageLocation.TUIEngine_SQLTuning_Workflow, WorkflowControllerCommandType.RollbackFindSQLWorkflow, ((WPFCommandStructure<FindSQLCommand>)cmdData).CommandData);
                            }
                            break;
                        }
                    // Every other FindSQL command runs as a dispatcher task instead of on the
                    // calling thread.
                    default:
                        {
                            string[] requestTarget;
                            if (cmdData.Connections != null)
                            {
                                // Otherwise one target per connection, so the same command and
                                // message are dispatched once for each connection.
                                requestTarget = cmdData.Connections.ToArray();
                            }
                            else
                            {
                                // With no connections, a single empty target is still passed, so
                                // the dispatcher always receives exactly one task instead of none.
                                requestTarget = new string[] { "" };
                            }
                            //da as dispatcher task
                            ExecuteInDispatcher(requestTarget, new Object[] { aCommand }, new Object[] { aMessage }, true);
                            break;
                        }
                }
            }

            return null;
        }

        /// <summary>
        /// send usage statistics collection flag to usage statistics controller in order to update usage statistics data
        /// when left panel tree item is selected and corresponding operation is accountable, message hold
        /// usage statistics data to be updated
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        public override void ProcessUsageStatisticsCollection(Object aCommand, Object aMessage)
        {
            if (aCommand is FindSQLCommandStructure)
            {
                FindSQLCommandStructure cmdData = aCommand as FindSQLCommandStructure;
                ObservableCollection<Set> searchSets = null;

                // A Group message leaves searchSets null, so a NewSearch sent with a Group records
                // no search-type statistic.
                if (aMessage is Group)
                {
                    //ignore
                }
                else if (aMessage is ObservableCollection<Set>)
                {
                    searchSets = (ObservableCollection<Set>)aMessage;
                }
                switch (((WPFCommandStructure<FindSQLCommand>)cmdData).Command)
                {
                    // These commands are handled but record nothing, so adding a statistic for
                    // them means moving them out of this group.
                    case FindSQLCommand.None:
                    case FindSQLCommand.EditServer:
                    case FindSQLCommand.ViewSQLPlan:
                    case FindSQLCommand.Execute:
                    case FindSQLCommand.LoadTopSQLStatements:
                    case FindSQLCommand.LoadTopBatches:
                    case FindSQLCommand.LoadTopDatabaseObjects:
                        // do nothing
                        break;
                    // Viewing all servers counts as a major use of FindSQL as well as its own
                    // action.
                    case FindSQLCommand.ViewAllServers:
                        UsageStatistics_MajorUse_FindSQL();
                        UsageStatistics_FindSQL_ViewAllServers();
                        break;
                    case FindSQLCommand.NewServer:
                        UsageStatistics_FindSQL_NewServer();
                        break;
                    case FindSQLCommand.NewSearch:
                        if (searchSets != null)
                        {
                            // Only the first set decides which search type is counted.
                            if (searchSets[0].SSourceType == SourceType.PlanCache)
                            {
                                UsageStatistics_FindSQL_NewPlanCacheSearch();
                            }
                            else if (searchSets[0].Criteria != null)
                            {
                                // A profiler search can read both trace files and trace tables.
                                // Each source kind found is counted once, however many sources of
                                // that kind exist.
                                var criteria = searchSets[0].Criteria as SQLProfilerCriteria;
                                bool bTraceFileSource = false;
                                bool bTACETableSource = false;
                                foreach (var source in criteria.TraceSources)
                                {
                                    if (source.SourceType == TraceSourceType.FilePath)
                                    {
                                        bTraceFileSource = true;
                                    }
                                    else if (source.SourceType == TraceSourceType.TraceTable)
                                    {
                                        bTACETableSource = true;
                                    }
                                }

                                // Both statistics are recorded when the search mixes file and
                                // table sources.
                                if (bTraceFileSource)
                                {
                                    UsageStatistics_FindSQL_NewSQLTraceFileSearch();
                                }
                                if (bTACETableSource)
                                {
                                    UsageStatistics_FindSQL_NewSQLTraceTableSearch();
                                }
                            }
                        }
                        break;
                    case FindSQLCommand.DeleteServer:
                        UsageStatistics_FindSQL_DeleteServer();
                        break;
                    case FindSQLCommand.DeleteSearch:
                        UsageStatistics_FindSQL_DeleteSearch();
                        break;
                    case FindSQLCommand.RenameSearch:
                        UsageStatistics_FindSQL_RenameSearch();
                        break;
                    case FindSQLCommand.OpenSearch:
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
                    case FindSQLCommand.AbortedCollectSearch:
                        UsageStatistics_FindSQL_AbortedCollectSearch();
                        break;
                    // A rollback is counted as the FindSQL-to-optimize-indexes workflow, not as a
                    // FindSQL action.
                    case FindSQLCommand.RollbackExecute:
                        UsageStatistics_Workflow_FindSQL_To_OptimizeIndexes();
                        break;
                    case FindSQLCommand.LoadServerSetList:
                        UsageStatistics_FindSQL_LoadServerSetList();
                        break;
                    case FindSQLCommand.ViewTopSQLStatements:
                        UsageStatistics_FindSQL_ViewTopSQLStatements();
                        break;
                    case FindSQLCommand.ViewTopBatches:
                        UsageStatistics_FindSQL_ViewTopBatches();
                        break;
                    case FindSQLCommand.ViewTopDatabaseObjects:
                        UsageStatistics_FindSQL_ViewTopDatabaseObjects();
                        break;
                    default:
                        break;
                }
            }
        }


        #region usage statistics
        private void UsageStatistics_FindSQL_LoadServerSetList()
        {

        }

        private void UsageStatistics_FindSQL_ViewTopDatabaseObjects()
        {

        }

        private void UsageStatistics_FindSQL_ViewTopBatches()
        {

        }

        private void UsageStatistics_FindSQL_ViewTopSQLStatements()
        {

        }
        private void UsageStatistics_FindSQL_ViewObjectDetail()
        {

        }

        private void UsageStatistics_FindSQL_ViewBatchDetail()
        {

        }

        private void UsageStatistics_FindSQL_ViewSQLDetail()
        {

        }

        /// <summary>
        /// update the usage statistics data if a search collection is aborted.
        /// </summary>
        private void UsageStatistics_FindSQL_AbortedCollectSearch()
        {

        }

        private void UsageStatistics_Workflow_FindSQL_To_OptimizeIndexes()
        {

        }

        /// <summary>
        /// update the  statistics data if FindSQL menu item is clicked.
        /// </summary>
        private void UsageStatistics_MajorUse_FindSQL()
        {

        }
        /// <summary>
        /// update the  statistics data if New SQL Trace Table search is applied.
        /// </summary>
        private void UsageStatistics_FindSQL_NewSQLTraceTableSearch()
        {

        }

        /// <summary>
        /// update the  statistics data if New SQL Trace File search is applied.
        /// </summary>
        private void UsageStatistics_FindSQL_NewSQLTraceFileSearch()
        {

        }

        /// <summary>
        /// update the  statistics data if New Plan Cache search is applied.
        /// </summary>
        private void UsageStatistics_FindSQL_NewPlanCacheSearch()
        {

        }

        private void UsageStatistics_FindSQL_StartCollectSearch()
        {

        }

        /// <summary>
        /// update the  statistics data if open a search.
        /// </summary>
        private void UsageStatistics_FindSQL_OpenSearch()
        {

        }

        /// <summary>
        /// update the  statistics data if open Servers
        /// </summary>
        private void UsageStatistics_FindSQL_ViewAllServers()
        {

        }

        /// <summary>
        /// update the  statistics data if search is renamed.
        /// </summary>
        private void UsageStatistics_FindSQL_RenameSearch()
        {

        }

        /// <summary>
        /// update the  statistics data if search is deleted.
        /// </summary>
        private void UsageStatistics_FindSQL_DeleteSearch()
        {

        }

        /// <summary>
        /// update the  statistics data if Server is deleted.
        /// </summary>
        private void UsageStatistics_FindSQL_DeleteServer()
        {

        }

        /// <summary>
        /// update the  statistics data if new server is added.
        /// </summary>
        private void UsageStatistics_FindSQL_NewServer()
        {

        }
        #endregion

        /// <summary>
        /// Handles a single engine reply the same way ProcessUIRequest handles each reply in its
        /// list, using the message type read from the XML.
        /// </summary>
        public override String ProcessEngineRequest(object aCommand, object aMessageSend, String aMessageReturn)
        {
            if (aCommand is FindSQLCommandStructure)
            {
                FindSQLCommandStructure cmdData = aCommand as FindSQLCommandStructure;
                TMessageType type = TXMLMessageType.Intance.getMessageType(aMessageReturn);
                cmdData.EngineRequest(cmdData, new String[] { aMessageReturn }, type);
            }

            // The return value is always an empty string, whatever the command.
            return "";
        }

        /// <summary>
        /// Builds the request XML from the command and its data, in the same way as the direct
        /// engine call in ProcessUIRequest.
        /// </summary>
        public override String ProcessGetXML(object aCommand, object aMessage, TGetXMLType aGetXMLType)
        {
            if (aCommand is FindSQLCommandStructure)
            {
                FindSQLCommandStructure cmdData = aCommand as FindSQLCommandStructure;
                return cmdData.GetXML(cmdData.Command, cmdData.CommandData);
            }

            // A command of another type yields empty XML.
            return String.Empty;
        }

        /// <summary>
        /// aDispatcherList is cast straight to a list of dispatchers. Only AbortedCollectSearch
        /// acts on it, and any other command leaves every task as it is.
        /// </summary>
        public override void ProcessAbortRequest(Object aCommand, Object aMessage, Object aDispatcherList)
        {
            if (aCommand is FindSQLCommandStructure)
            {
                FindSQLCommandStructure cmdData = aCommand as FindSQLCommandStructure;
                List<ADispatcher> lstDispatch = (List<ADispatcher>)aDispatcherList;

                switch (((WPFCommandStructure<FindSQLCommand>)cmdData).Command)
                {
                    case FindSQLCommand.AbortedCollectSearch:
                        foreach (ADispatcher task in lstDispatch)
                        {
                            var msg = aMessage as ObservableCollection<Set>;
                            var dispatchMsg = task.Context as ObservableCollection<Set>;

                            // A dispatcher task is taken to belong to the aborted search only when
                            // both messages are set collections of the same non-zero size whose
                            // first set has the same ID. Tasks with any other context, or an empty
                            // collection, keep running. Matching tasks are marked to stop rather
                            // than removed from the list.
                            if (msg != null && dispatchMsg != null && msg.Count == dispatchMsg.Count && msg.Count > 0
                                && msg[0].ID == dispatchMsg[0].ID)
                            {
                                task.Action = TActionInDispatcher.Aborting;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }


        /// <summary>
        /// Called if the user requests pausing in the UI.
        /// </summary>
        /// <param name="aCommand">The command that was originally given.</param>
        /// <param name="aMessage">The message that was invoked during the command.</param>
        /// <param name="aDispatcherList">The dispatcher list</param>
        public override void ProcessPauseRequest(Object aCommand, Object aMessage, Object aDispatcherList)
        { ; }

        /// <summary>
        /// Handles resumption of paused messages.
        /// </summary>
        /// <param name="aDispatcherList">The dispatcher list</param>
        public override void ProcessAbortHandle(Object aDispatcherList)
        { ; }

        /// <summary>
        /// Called when the dispatcher needs to know the queue count.
        /// The function allows the controller add some filtering if want the dispatcher schedule in different behavior.
        /// </summary>
        /// <param name="aCommand">The command that was originally given.</param>
        /// <param name="aContext">The value of ADispatcherTask.Context</param>
        /// <returns>the queue number</returns>
        public override Int32 ProcessGetDispatcherQueue(Object aCommand, Object aContext)
        {
            // Every FindSQL task goes to dispatcher queue 0, so no command is scheduled apart from
            // the others.
            return 0;
        }

        /// <summary>
        /// Called when the dispatcher needs to know the queue count.
        /// The function allows the controller add some filtering if want the dispatcher schedule in different behavior.
        /// </summary>
        /// <param name="aCommand">The command that was originally given.</param>
        /// <param name="aEngineList">Engine list</param>
        /// <returns>the queue number for real engine.</returns>
        public override Int32 ProcessGetEngineQueue(Object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList)
        {
            // Likewise every request uses engine queue 0.
            return 0;
        }

        /// <summary>
        /// This function allows for an engine controller to do some checking/work before the real dispatch is done.
        /// This allow the ability to assign the right target to the right dispatcher's pool.
        /// For example, in scaning, before real dispatch sometimes need to add addition functions, then we set the dispatch route in here.
        /// </summary>
        /// <param name="aCommand">The command that was originally given.</param>
        /// <param name="aMessage">The message that was invoked during the command.</param>
        /// <param name="aPreCommand">the function is execute before the real command, set the execute command here.</param>
        /// <param name="aPreMessage">the function is execute before the real command, set the execute message here</param>
        public override void ProcessGetPreProcInfo(Object aCommand, Object aMessage, out Object aPreCommand, out Object aPreMessage)
        {
            // No pre-process step exists for FindSQL, so both outputs are always null.
            aPreCommand = null;
            aPreMessage = null;
        }

        /// <summary>
        /// This function allows for an engine controller to do some checking/work after the 
        /// pre process is done. aCommand and aMessage is the pre process information
        /// </summary>
        /// <param name="aCommand">The command that was originally given, default same as TGetPreProcInfo->aCommand.</param>
        /// <param name="aMessage">The message that was invoked during the command, default same as TGetPreProcInfo->aMessage.</param>
        /// <param name="aMsgRtn">The messafe that has been invoke by the pre process command.</param>
        public override void ProcessHandlePrePrcess(Object aCommand, Object aMessage, Object aMsgRtn)
        {

        }

        /// <summary>
        /// Called when the command is complete, this function allows the controller customize the loop method
        /// in dispatcher (the UI dispatcher), if the return value is true, then EngineController could reschedule
        /// the command (loop back) cost by internal code.
        /// </summary>
        /// <param name="aCommand">The command that was originally given.</param>
        /// <param name="aMessage">The message that was invoked during the command.</param>
        /// <param name="aXMLReturn">XML that return from engine</param>
        /// <param name="DispatcherAction">IN: the dispatch action to be process;OUT: the dispatch action could be overwrited in this function</param>
        public override void ProcessOnCompleteHandle(ref Object aCommand, ref Object aMessage, String aXMLReturn, TActionInDispatcher DispatcherAction)
        {
            // Both references are cleared on every completion, whatever the dispatcher action or
            // returned XML.
            aCommand = null;
            aMessage = null;
        }

        /// <summary>
        /// Allows the controller to do the state checking at real time, the function will execute periodically in the engine.
        /// </summary>
        /// <param name="aCommand">The command that was originally given.</param>
        /// <param name="aMessage">The message that was invoked during the command.</param>
        /// <param name="aXMLReturn">XML that return from engine</param>
        /// <param name="DispatcherAction">IN: the dispatch action to be process;OUT: the dispatch action could be overwrited in this function</param>
        public override void ProcessOnProgressHandle(Object aCommand, Object aMessage, String aXMLReturn, TActionInDispatcher DispatcherAction)
        {

        }
        #endregion
    }
}
