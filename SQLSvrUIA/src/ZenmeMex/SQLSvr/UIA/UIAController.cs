namespace ZenmeMex.SQLSvr.UIA
{
    using ZenmeMex.Common;
    using ZenmeMex.Common.Business;
    using ZenmeMex.Common.Business.DebugLog;
    using ZenmeMex.Common.DebugLog;
    using ZenmeMex.SQLSvr.Business.Common;
    using ZenmeMex.SQLSvr.Business.Common.Integration;
    using ZenmeMex.SQLSvr.Common;
    using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
    using ZenmeMex.SQLSvr.SQLWorkload;
    using ZenmeMex.SQLWorkload;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The UIA Controller Class
    /// </summary>
    internal class UIAController : TWinBaseController
    {
        private const int NumDispatcherQueue = 1;

        private TSQLTuningBaseCOMWrapper[] UIAEngineObject;
        private UIAEngine CurrentUIAEngine;
        private PerSetDQueues FPerSetDQueues;
        private static UIAController FInstance;

        #region Constructor

        private UIAController(ZenmeMex.Common.Business.TExecuteInUI aExecuteInUI)
            : base(ZenmeMex.Common.Business.TMessageLocation.TUIEngine_UIA_SQLSvr, aExecuteInUI, NumDispatcherQueue)
        {
            // The profile check delegate is set before PerSetDQueues is created, so the delegate
            // is in place before any dispatcher queue is added.
            this.SetDispatcherProfileCheckDelegate(TConnectionManager.CheckConnProfile);
            // PerSetDQueues receives AddDispatcherQueue so it can add queues as new sets appear,
            // on top of the NumDispatcherQueue queue the base class starts with.
            FPerSetDQueues = new PerSetDQueues(this.AddDispatcherQueue);
        }

        #endregion

        #region IControllerProcessor Members

        /// <summary>
        /// Singleton instance method
        /// </summary>
        /// <returns>Returns the instance of Singleton</returns>
        internal static UIAController GetInstance(ZenmeMex.Common.Business.TExecuteInUI tExecuteInUI)
        {
            // The constructor runs only on the first call; later calls return the existing
            // instance and ignore the tExecuteInUI they pass.
            FInstance = (FInstance == null) ? new UIAController(tExecuteInUI) : FInstance;
            return FInstance;
        }

        /// <summary>
        /// Choose the proper dispatcher queue, by which we guarantee that for one
        /// particular session all commands are ran sequentially
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aContext"></param>
        /// <returns></returns>
        public override int ProcessGetDispatcherQueue(object aCommand, object aContext)
        {
            // Only a UIACommand that comes with a UniqueID context gets a per-set queue; anything
            // else, including a UIACommand without an ID, shares the common queue. This keeps each
            // set's commands running in order.
            if (TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand))
            {
                UniqueID id = aContext as UniqueID;
                UIACommand cmd = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                if (id != null)
                {
                    return FPerSetDQueues.ChooseDQueue(id.ID, cmd);
                }
            }
            // every thing else goes to the "common" queue
            return PerSetDQueues.CommonDQueueIdx;
        }

        /// <summary>
        /// This UIA engine has only one SQSever Controller instance, 
        /// so commands are always dispatched to first one
        /// 
        /// Having only one engine limit us in the UIA engine. Cause:
        /// 1 C# socket server only allows one thread execution, this cause significant performance degradation 
        /// in some commands like index search and collect. we need have dirty read solution to overcome this problem.
        /// 2 Many stored procedures content temp table. We can't use connection pool because when we refer same table 
        /// we need same connection to locate the temp table.
        /// 3 we use dirty solution , pass back a flat to let UI stop reading socket, prepare another UI engine and 
        /// continue the flow in another thread when key command complete Linkup , index search, collect sql. 
        /// </summary>
        public override int ProcessGetEngineQueue(object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList)
        {
            // Index 0 is always returned because ProcessCreateActualCOM builds an engine list
            // holding exactly one engine.
            return 0;
        }

        /// <summary> 
        /// Creates the COM objects for specific user session.
        /// The reason to create only one engine object is that 
        /// it is especially used in SQL Tuning beta only where only a particular schema 
        /// will be scanned in the target database. The schema will be specified in the 
        /// SQLTuning.ini file where it will contain :- <c> DefaultSchemaName </c> that will have the name 
        /// of the schema to be scanned.
        /// </summary> 
        /// <returns>- Array of the SQLTuningQV COM Wrapper Objects</returns>
        public override TSQLTuningBaseCOMWrapper[] ProcessCreateActualCOM( )
        {
            // logically only one engine object, since OAT engine is used in UIA
            // only used in a case only a particular schema "DBA_DBOPTIM " is scanned in the target database 
            // Will be changed once OAT is designed more generic. 
            CurrentUIAEngine = new UIAEngine();
            // The array is also kept in a field, so later engine calls such as DetachEngine go to
            // this same engine object.
            UIAEngineObject = new TSQLTuningBaseCOMWrapper[] { CurrentUIAEngine };
            return UIAEngineObject;
        }

        /// <summary>
        /// Convert command, message to a formal XML for engine processing
        /// </summary>
        /// <param name="aCommand">Command</param>
        /// <param name="aMessage">Message object</param>
        /// <param name="aGetXMLType">Data type for message</param>
        /// <returns>Formatted XML with command, this XML will pass to engine</returns>
        public override string ProcessGetXML(object aCommand, object aMessage, TGetXMLType aGetXMLType)
        {
            string strCmd = "";
            if (TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand))
            {
                UIACommand command = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                switch (command)
                {
                    case UIACommand.ModifyCollectCriteria:
                    case UIACommand.ModifySetName:
                    case UIACommand.DeleteSet:
                    // default shares this branch, so every command not listed below is sent
                    // wrapped in one Set, but only when aGetXMLType is ToBeRun; otherwise an empty
                    // string is returned.
                    default:
                        if (aGetXMLType == TGetXMLType.Normal)
                        {
                            // The cast throws InvalidCastException if aMessage is not a Set, and
                            // the exception reaches the caller.
                            strCmd = AttachtoXMLCommand(command, "<Sets>" + UIAXML.Write((Set)aMessage) + "</Sets>");
                        }
                        break;
                    // These graph and workload commands are built for every aGetXMLType, not only
                    // for ToBeRun.
                    case UIACommand.GetDayWorkload:
                    case UIACommand.UIAGetSQLPrilferGraph:
                    case UIACommand.GetAWRSummary:
                    case UIACommand.GetSGAGraph:
                    case UIACommand.GetSOSSEGraph:
                        strCmd = AttachtoXMLCommand(command, "<Sets>" + UIAXML.Write((Set)aMessage) + "</Sets>");
                        break;
                    case UIACommand.LoadSetList:
                        if (aGetXMLType == TGetXMLType.Normal)
                        {
                            // in Beta the clean flag is passed in
                            bool clean = false;
                            // Any message that is not a bool, null included, counts as false and
                            // sends "Normal".
                            if (aMessage is bool)
                            {
                                clean = (bool)aMessage;
                            }
                            strCmd = AttachtoXMLCommand(command, "<Sets><Set><Values>" +
                                (clean ? "Clean" : "Normal") + "</Values></Set></Sets>");
                        }
                        break;
                }
            }
            return strCmd;
        }

        /// <summary>
        /// Get Pre-Process Command
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aPreCommand"></param>
        /// <param name="aPreMessage"></param>
        public override void ProcessGetPreProcInfo(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage)
        {
            aPreCommand = null;
            aPreMessage = null;
            if (TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand))
            {
                UIACommand command = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
            }
        }

        /// <summary>
        /// Handle Pre-Process Return Content
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        /// <param name="aMsgRtn"></param>
        public override void ProcessHandlePrePrcess(object aCommand, object aMessage, object aMsgRtn)
        {
        }

        /// <summary>
        /// Process UI request.
        /// Exception may be thrown by GetXML - action procedure
        /// </summary>
        /// <param name="aCommand">Command</param>
        /// <param name="aMessage">Message object, may be null</param>
        /// <remarks>
        /// according to the instruction in TWinBaseController.ProcessUIRequest, this site only execute in 
        /// a distinct task thread instead of current calling stack in UI message thread. so extensive time 
        /// consuming task can be processed in this method. the returned value will not cause deadlock.
        /// </remarks>
        public override object ProcessUIRequest(object aCommand, object aMessage)
        {
            if (TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand))
            {
                string strCmdToBeProcess = "";
                UIACommand command = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                // The as cast leaves c null for commands whose message is not a Set; the default
                // branch and the ModifyCollectCriteria and ModifySetName updates below rely on it
                // being a Set.
                Set c = aMessage as Set;
                switch (command)
                {
                    case UIACommand.DeleteSet:
                        {
                            // DeleteSet carries a list of sets, so several sets can be deleted in
                            // one request.
                            List<Set> Lc = aMessage as List<Set>;
                            strCmdToBeProcess = UIAXML.Write(Lc);
                        }
                        break;
                    case UIACommand.LoadSetList:
                        {
                            // in Alpha, aMessage is the Clean flag
                            bool clean = false;
                            if (aMessage is bool)
                            {
                                clean = (bool)aMessage;
                            }
                            strCmdToBeProcess = "<Sets><Set><Values>" + (clean ? "Clean" : "Normal") + "</Values></Set></Sets>";
                        }
                        break;
                    case UIACommand.GetCriteriaValueList:
                        strCmdToBeProcess = "<Sets><Set id =\"" + ((CriteriaValueList)aMessage).SetID + "\">" + SQLWorkloadSQLServerCommon.Write((CriteriaValueList)aMessage) + "</Set></Sets>";
                        break;
                    case UIACommand.GetCriteriaKeyValueList:
                        strCmdToBeProcess = "<Sets><Set>" + SQLWorkloadSQLServerCommon.Write((CriteriaValueList)aMessage) + "</Set></Sets>";
                        break;
                    case UIACommand.GetPlanCacheDBStatistic:
                        strCmdToBeProcess = "<Sets><Set id =\"" + ((SGAGraphArgument)aMessage).SetID + "\">" + SQLWorkloadSQLServerCommon.Write((SGAGraphArgument)aMessage) + "</Set></Sets>";
                        break;
                    case UIACommand.IgnoreSQLs:
                        {
                            IgnoreSQLs cmd = (IgnoreSQLs)aMessage;
                            strCmdToBeProcess = "<Sets>" + UIAXML.Write(cmd) + "</Sets>";
                            break;
                        }
                    // UIReady carries no body; AttachtoXMLCommand still wraps the empty string in
                    // a Command element.
                    case UIACommand.UIReady:
                        strCmdToBeProcess = string.Empty;
                        break;
                    default:
                        strCmdToBeProcess = "<Sets>" + UIAXML.Write(c) + "</Sets>";
                        break;
                }
                // Every reply is checked for an engine error before any result is read; a single
                // error reply discards all the other replies and returns null.
                List<string> XMLs = ExecuteInEngine(command, aMessage, AttachtoXMLCommand(command, strCmdToBeProcess));
                foreach (string strXML in XMLs)
                {
                    UIAEngineError e = IsErrorMessage(strXML);
                    if (e != null)
                    {
                        // Only these four commands warn the user about an engine error; for every
                        // other command the error is dropped silently and the caller just gets
                        // null.
                        switch (command)
                        {
                            // to be user visible
                            case UIACommand.GetCriteriaValueList:
                            case UIACommand.GetCriteriaKeyValueList:
                            case UIACommand.GetPlanCacheDBStatistic:
                            case UIACommand.GetFileGroupList:
                                TLogMessage.HandleException(LogCategory.Warning, e);
                                break;
                        }
                        return null;
                    }
                }
                // ModifyCollectCriteria and ModifySetName only push the set sent from the screen
                // back to the screens, and the switch then falls out to return null. Every command
                // without its own case, including DeleteSet and Linkup, is parsed as one Set per
                // reply.
                switch (command)
                {
                    case UIACommand.ModifyCollectCriteria:
                        UpdateSetState(c);
                        break;
                    case UIACommand.ModifySetName:
                        UpdateSetName(c);
                        break;

                    case UIACommand.DeleteSet:
                    case UIACommand.Linkup:
                    default:
                        {

                            // Each parsed set is pushed to the screens as it is read, so the
                            // screens are updated before the list is returned. A reply that does
                            // not parse into a Set is skipped rather than added as null.
                            List<Set> Ls = new List<Set>();
                            foreach (string strXML in XMLs)
                            {
                                Set cc = null;
                                UIAXML.Read(strXML, out cc);
                                if (cc != null)
                                {
                                    Ls.Add(cc);
                                    UpdateSetID(cc);
                                    UpdateSetName(cc);
                                    UpdateSetState(cc);
                                    UpdateSetRunMode(cc);
                                    UpdateSetConnectionProfile(cc);
                                    UpdateSQLCounters(cc);
                                    UpdateSearchTime(cc);
                                    UpdateErrorMessage(cc);
                                    UpdateCollectionCriteria(cc); 
                                    UpdateProfileSummary(cc); 
                                }
                            }

                            return Ls;
                        }

                    case UIACommand.GetCriteriaValueList:
                        {
                            // in UIA, it is one set one request, in Alpha, XMLs only 1 elements
                            CriteriaValueList result;
                            // Only XMLs[0] is read because these requests cover one set, so the
                            // engine sends one reply. An empty reply list would throw here.
                            UIAXML.ReadValues(XMLs[0], out result);
                            return result;
                        }
                    case UIACommand.GetPlanCacheDBStatistic:
                        {
                            // in UIA, it is one set one request, in Alpha, XMLs only 1 elements
                            List<SnapshotStat> result;
                            UIAXML.ReadDBStatistic(XMLs[0], out result);
                            return result;
                        }
                    case UIACommand.GetCriteriaKeyValueList:
                        {
                            // in UIA, it is one set one request, in Alpha, XMLs only 1 elements
                            CriteriaValueList result;
                            SQLWorkloadSQLServerCommon.ReadKeyValues(XMLs[0], out result);
                            return result;
                        }
                    // "special" UIR response, we piggy back all the startup data through this.
                    case UIACommand.UIReady:
                        {
                            int result;
                            UIAXML.ReadUIReady(XMLs[0], out result);
                            return result;
                        }

                    // "special" UIR response, done in order to facilitate SQL rewrite, which only handle one 
                    // SQL at a time
                    case UIACommand.GetDDL:
                        {
                            string result;
                            SQLWorkloadSQLServerCommon.ReadDDL(XMLs[0], out result);
                            return result;
                        }

                    case UIACommand.GetFileGroupList:
                        {
                            List<string> result;
                            SQLWorkloadSQLServerCommon.ReadTablespaces(XMLs[0], out result);
                            return result;
                        }
                    case UIACommand.LoadSetList:
                        {
                            List<Set> sLs = new List<Set>();
                            foreach (string strXML in XMLs)
                            {
                                List<Set> cc = null;
                                UIAXML.Read(strXML, out cc);
                                if (cc != null)
                                {
                                    sLs.AddRange(cc);
                                }
                            }
                            // Only the set IDs are pushed to the screens for a loaded set list;
                            // the other set fields reach the screens through the returned list.
                            foreach (Set s in sLs)
                            {
                                UpdateSetID(s);
                            }
                            return sLs;
                        }
                }
            }
            return null;
        }

        /// <summary>
        /// process UI request in dispatcher's thread
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        /// <returns></returns>
        public override object ProcessUIRequest_Dispatcher(object aCommand, object aMessage)
        {
            if (TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand))
            {
                UIACommand command = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                Set c = null;
                // For WorkflowToSQLLab the message is a workflow object, not a Set, so c stays
                // null.
                if (command != UIACommand.WorkflowToSQLLab)
                    c = aMessage as Set;
                switch (command)
                {
                    case UIACommand.StartCollect:
                    case UIACommand.Scan:
                        // The connection profile is pushed to the screens before dispatch, so they
                        // show it while the command runs.
                        UpdateSetConnectionProfile(c);
                        ExecuteInDispatcher(new string[] { "" }, new object[] { aCommand }, new object[]{ aMessage }, false);
                        break;

                    case UIACommand.GetFileGroupList:
                    case UIACommand.GetDDL:
                        // the executor is passed back as list
                        ExecuteInDispatcher(new string[] { c.ConnectionProfile }, new object[] { aCommand }, new object[] { aMessage }, false);
                        break;
                    // the socket from which we receive	the command never sends back a UI Ready command, causing
                    // that the whole dispatcher queue to wait
                    // the other side disconnects after the Pause is sent back, but .....
                    case UIACommand.Pause:
                        AbortAndReturn(aCommand, aMessage);
                        break;
                    case UIACommand.OpenLab:
                        ExecuteInControllerImmediately(TMessageLocation.ControllerContainer, WorkflowControllerCommandType.LaunchLab, null);
                        break;
                    case UIACommand.WorkflowToSQLLab:
                        // Usage statistics are recorded before the workflow starts. A WFSSQLToLab
                        // message goes to the SQL Lab workflow, and any other message goes to the
                        // plan control workflow.
                        ProcessUsageStatisticsCollection(aCommand, aMessage); 
                        if (aMessage is WFSSQLToLab)
                           ExecuteInControllerImmediately(TMessageLocation.TUIEngine_SQLTuning_Workflow, WorkflowControllerCommandType.StartWorkflowFromUIAToSQLTuningLab, aMessage);
                        else 
                           ExecuteInControllerImmediately(TMessageLocation.TUIEngine_SQLTuning_Workflow, WorkflowControllerCommandType.StartWorkflowToPlanControl, aMessage);
                        break;
                    case UIACommand.StartIndex:
                    case UIACommand.SchedulerStartIndex:
                        UpdateSetConnectionProfile(c);
                        ExecuteInDispatcher(new string[] { "" }, new object[] { aCommand }, new object[] { aMessage }, false);
                        break;
                    case UIACommand.GetSGAGraph:
                    case UIACommand.GetSOSSEGraph:
                        ExecuteInDispatcher(new string[] { c.ConnectionProfile }, new object[] { aCommand }, new object[] { aMessage }, false);
                        break;
                    // Every other dispatched command (opening a trace, the profiler graph and summary, resume, ...)
                    // goes to the engine as it is.
                    default:
                        ExecuteInDispatcher(new string[] { "" }, new object[] { aCommand }, new object[] { aMessage }, false);
                        break;
                }
            }

            return null;
        }

        public override object ProcessUIRequest_DispatcherLinkup(object aCommand, object aMessage)
        {
            if (TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand))
            {
                UIACommand command = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                switch (command)
                {
                    case UIACommand.Linkup:
                        // The message must be an object array holding parallel lists: callers at
                        // 0, actions at 1 and set XML at 2; an index is assumed to match across
                        // all three lists.
                        if (aMessage != null && aMessage is object[])
                        {

                            List<object> LstRequests = new List<object>();
                            List<string> LstCallers = (List<string>)(((object[])aMessage)[0]);
                            List<UIACommand> LstActions = (List<UIACommand>)(((object[])aMessage)[1]);
                            List<string> LstConProfile = (List<string>)(((object[])aMessage)[2]);
                            // one command per dispatcher, set to null if it is not searching, 
                            // this parallel will work when to be extended to multiple sessions
                            List<Set> LstSets = new List<Set>();
                            for (int i = 0; i < LstActions.Count; i++)
                            {
                                UIACommand Action = LstActions[i];
                                UIAControl ctrls = UIAControl.None;
                                switch (Action)
                                {
                                    case UIACommand.StartIndex:
                                    case UIACommand.SchedulerStartIndex:
                                        ctrls = UIAControl.Process;
                                        Set s;
                                        // For index and collect actions the entry at index 2 holds
                                        // the set XML, which is parsed into a Set; other actions
                                        // add null so the three arrays stay the same length.
                                        UIAXML.Read(LstConProfile[i], out s);
                                        LstSets.Add(s); break;
                                    case UIACommand.StartCollect:
                                        ctrls = UIAControl.Collect;
                                        Set s2;
                                        UIAXML.Read(LstConProfile[i], out s2);
                                        LstSets.Add(s2); break;
                                    default:
                                        LstSets.Add(null); break;
                                }
                                // Each request keeps the action together with the screen it
                                // belongs to, so replies come back to the right control.
                                LstRequests.Add(new TCommandWithCallerID(Action, ctrls)); // keeping the caller
                            }
                            // An empty task string is given for each request, one per linked
                            // action.
                            this.ExecuteInDispatcherLinkUp(TTask.EmptyArray(LstRequests.Count, 1), LstRequests.ToArray(),
                                LstSets.ToArray(), LstCallers.ToArray(), true);
                        }
                        break;
                }
            }
            return null;
        }

        /// <summary>
        /// Process Controller live request
        /// </summary>
        /// <param name="aCommand">Command</param>
        /// <param name="aMessage">Message object, may be null</param>
        /// <returns></returns>
        public override object ProcessControllerRequest(object aCommand, object aMessage)
        {
            WorkflowControllerCommandType command = (WorkflowControllerCommandType)aCommand;
            switch (command)
            {
                case WorkflowControllerCommandType.WorkflowUnderlyingControlQuit:
                    // inlcude mid-window: index parameters, index matrix, index parameters; Desc: result
                    // "true" => Do Not Quit, "false" -> Quit
                    return !(bool)this.ExecuteInUI(new TCommandWithCallerID( ControllerAction.PromptQuit, UIAControl.Tab), null);

                case WorkflowControllerCommandType.SendToUIAEngine:
                    // The message itself is the XML sent to the engine and must be a string.
                    this.ExecuteInEngine(command, aMessage, (string)aMessage);
                    break;

                case WorkflowControllerCommandType.GetWorkflowStatusByJob:
                case WorkflowControllerCommandType.WorkflowToUIAFromSQLInspector:
                case WorkflowControllerCommandType.WorkflowToUIAFromSQLOptimizer:
                case WorkflowControllerCommandType.WorkflowToUIAFromIntegration:
                case WorkflowControllerCommandType.WorkflowToUIAFromScheduler:
                    WFSJobToUIA wfsJobToUIA;
                    // A QAITRequest is turned into the job struct here; any other message is cast
                    // to WFSJobToUIA directly, which throws if it is neither type.
                    if (aMessage is QAITRequest)
                    {
                        QAITRequest request = (QAITRequest)aMessage;
                        wfsJobToUIA.StatsXML = (string)request.RequestData;
                        wfsJobToUIA.ConProfile = TConnectionManager.BuildConnectProfileString(request.ConnProfile);
                        wfsJobToUIA.ParsingDatabase = request.ConnProfile.CurrentDatabase;     
                        wfsJobToUIA.ParsingUser = request.ConnProfile.CurrentSchema;
                        wfsJobToUIA.SourceModule = request.CallFrom;
                    }
                    else
                        wfsJobToUIA = (WFSJobToUIA)aMessage;
                    // The workflow moves to its next job before the new set is opened on the
                    // screens. The four screen calls then go in order, and only the last two
                    // receive the job data.
                    this.ExecuteInControllerImmediately(ZenmeMex.Common.Business.TMessageLocation.ControllerContainer, WorkflowControllerCommandType.MoveToNextJob, null); 
                    this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.NewSetForWorkflow, UIAControl.Tab), null);
                    this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.NewSetForWorkflow, UIAControl.ChooseSource), null);
                    this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.NewSetForWorkflow, UIAControl.CollectCriteria), wfsJobToUIA);
                    this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.NewSetForWorkflow, UIAControl.ManualInput), wfsJobToUIA); 
                    break;

                case WorkflowControllerCommandType.CloseAll:
                    this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.CloseAllOpenedSet, UIAControl.MainMid), null);
                    // The busy check runs after the middle window closes its sets but before the
                    // description screen closes its own. The engine is detached only when another
                    // session was active.
                    bool busy = (bool)this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.CheckIfAnyOtherActiveSession, UIAControl.Desc), null);
                    this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.CloseAllOpenedSet, UIAControl.Desc), null);
                    if (busy)
                        CurrentUIAEngine.DetachEngine();

                    break;

                case WorkflowControllerCommandType.WorkflowUnderlyingControlIsAllowMonitor:
                    return new WFSProgramTerminate
                    {
                        MessageFrom = ZenmeMex.Common.Business.TMessageLocation.TUIEngine_UIA_SQLSvr,
                        Message = "",
                        // include Index Parameters, Index Matrix , Desc Tab content
                        // "true" => Can be detached from workflow, "false" -> can NOT be detached from workflow
                        AllowedToTerminate = (bool)ExecuteInUI(new TCommandWithCallerID(ControllerAction.CheckIfAllowDistachUI, UIAControl.Tab), null)
                    };

                case WorkflowControllerCommandType.WorkflowToUIAMonitorSQLSvr:
                    this.ExecuteInControllerImmediately(ZenmeMex.Common.Business.TMessageLocation.ControllerContainer,
                        WorkflowControllerCommandType.MoveToNextJob, null);

                    break;
            }
            return null;
        }

        private ReturnType GetMessageType(string aMessageReturn, out Exception outError)
        {
            outError = null;
            // A progress message that contains an engine error is reported as an exception, not as
            // content. Message types that are not listed are returned as Silence and ignored.
            switch (TXMLOperator.getMessageType(aMessageReturn))
            {
                case TMessageType.Content:
                    UIAEngineError e = IsErrorMessage(aMessageReturn);
                    if (e == null)
                        return ReturnType.Content;
                    else
                    {
                        outError = e;
                        return ReturnType.Exception;
                    }
                case TMessageType.Warning:
                    return ReturnType.UserAlert;
                case TMessageType.Engine_Error:
                    return ReturnType.UserAlertFailure;
                case TMessageType.Complete:
                    return ReturnType.Complete;
                default:
                    return ReturnType.Silence;
            }
        }

        public override string ProcessEngineRequest(object aCommand, object aMessageSent, string aMessageReturn)
        {
            string strXMLRtn = "";
            if (TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand))
            {
                UIACommand command = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                // The cast throws if the command is a UIACommand that is not wrapped in a
                // TCommandWithCallerID.
                object control = ((TCommandWithCallerID)aCommand).UserControlID;
                Exception error;
                ReturnType type = GetMessageType(aMessageReturn, out error);

                switch (type)
                {
                    case ReturnType.Content:
                        switch (command)
                        {
                            case UIACommand.ModifyCollectCriteria:
                            case UIACommand.ModifySetName:
                            case UIACommand.DeleteSet:
                            // default shares this branch, so any command without its own case is
                            // read as progress for a single set.
                            default:
                                SingleSetProgress(command, type, control, aMessageSent, aMessageReturn);
                                break;
                            case UIACommand.GetDayWorkload:
                            case UIACommand.UIAGetSQLPrilferGraph:
                            case UIACommand.GetAWRSummary:
                            case UIACommand.GetSGAGraph:
                            case UIACommand.GetSOSSEGraph:
                                GetDayWorkloadReturnContent(command, type, control, aMessageSent, aMessageReturn);
                                break;
                            case UIACommand.LoadSetList:
                                LoadSetListReturnContent(command, type, control, aMessageSent, aMessageReturn);
                                break;
                        }
                        break;
                    case ReturnType.Exception:
                        // On an engine error the affected set is brought into focus before the
                        // error is reported to the screen.
                        this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.FocusSet, UIAControl.Tab), aMessageSent);
                        NonContentProgressUsualCase(command, type, control, aMessageSent);
                        break;
					case ReturnType.UserAlert:
					case ReturnType.UserAlertFailure:
			        case ReturnType.Complete:
                        NonContentProgressUsualCase(command, type, control, aMessageSent);
                        break;
					default:
                        // do nothing
                        break;
                }
            }
            else // it is at the beginning, command is not transferred to engine
            {
                // a special tweak, should only happen at the very beginning
                int statusid = -1;
                UIAXML.ReadStatusId(aMessageReturn, out statusid);
                // A status id of -2 in a reply with no UIACommand marks the engine's first
                // message; the screens then prepare themselves and link up with the engine. If
                // ReadStatusId leaves the value at -1 or reads any other value, nothing happens.
                if (statusid == -2)
                {
                    // the UI then request the setlist from the engine
                    this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.PrepareUIAndLinkUpEngine, UIAControl.Desc), aMessageReturn);
                }
            }
            return strXMLRtn;
        }

        private void NonContentProgressUsualCase(UIACommand aUIAction, ReturnType type, object controlID, object aMessageSent)
        {
            this.ExecuteInUI(CommandReturnHeader(aUIAction, type, controlID, aMessageSent), aMessageSent);
        }

        private void SingleSetProgress(UIACommand aCommand, ReturnType type, object aControlID, object aMessageSent, string aMessageReturn)
        {
            Set s;
            UIAXML.Read(aMessageReturn, out s);
            if (s != null)
            {
                UpdateSetID(s);
                UpdateSetName(s);
                UpdateSetState(s);
                UpdateSetRunMode(s);
                UpdateSetConnectionProfile(s);
                UpdateSQLCounters(s);
                UpdateSearchTime(s);
                UpdateErrorMessage(s);

                // actionName is read but not used below.
                UIAction actionName = s.UIAction;
                switch (aCommand)
                {
                    case UIACommand.StartCollect:
                    case UIACommand.Resume:
                    case UIACommand.StartIndex:
                    case UIACommand.StartSchedule:
                    case UIACommand.SchedulerStartIndex:
                        // for most of the command, we don't have to feedback to UI, UI do
                        // it internally, because UI gets control back while command is running
                        UIAMainContent(aCommand, type, aControlID, aMessageSent, s);
                        break;
                    default:
                        // the non-content progress usual case response, we received a feedback from engine,
                        // and copy it back to UI for main window content
                        this.ExecuteInUI(CommandReturnHeader(aCommand, type, aControlID, aMessageSent), s);
                        break;
                }
            }
        }

        private void UpdateSetName(Set aSet)
        {
            if (aSet.Name != null)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetName, UIAControl.Tab), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetName, UIAControl.CollectCriteria), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetName, UIAControl.Desc), aSet);
            }
        }

        private void UpdateSetState(Set aSet)
        {
            // Each update is sent only when its field holds a value, so a partial reply does not
            // clear values the screens already show.
            if (aSet.State != SetState.None)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, UIAControl.Tab), aSet);   
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, UIAControl.CollectCriteria), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, UIAControl.Collect), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, UIAControl.Process), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, UIAControl.SetList), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, UIAControl.Desc), aSet);
            }
        }
        private void UpdateSetRunMode(Set aSet)
        {
            if (aSet.RunMode != RunMode.None)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetRunMode, UIAControl.Desc), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetRunMode, UIAControl.Collect), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetRunMode, UIAControl.Process), aSet);
            }
        }
        private void UpdateSetID(Set aSet)
        {
            // Both null and empty IDs are skipped.
            if (!string.IsNullOrEmpty(aSet.ID))
            {
                 this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetID, UIAControl.Desc), aSet.ID);              
            }
        }

        private void UpdateSetConnectionProfile(Set aSet)
        {
            if (aSet.ConnectionProfile != null)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateConnectionProfile, UIAControl.MainMid), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateConnectionProfile, UIAControl.SetList), aSet);
            }
        }

        private void UpdateSQLCounters(Set aSet)
        {
            if (aSet.SQLCounters != null)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSQLCounters, UIAControl.Process), aSet);
            }
        }

        private void UpdateProfileSummary(Set aSet)
        {
            // Both checks are needed, because the summary lives inside CollectCriteria, which can
            // itself be null.
            if ((aSet.CollectCriteria != null) && (aSet.CollectCriteria.ProfilerSummary != null))
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSQLProfileSummary, UIAControl.CollectCriteria), aSet);
            }
        }

        private void UpdateCollectionCriteria(Set aSet)
        {
            if (aSet.CollectCriteria != null)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateCollectionCriteria, UIAControl.CollectCriteria), aSet);
            }
        }
        private void UpdateSearchTime(Set aSet)
        {
            if (aSet.SearchDuration != null)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSearchTime, UIAControl.Desc), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSearchTime, UIAControl.Process), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSearchTime, UIAControl.SetList), aSet);
            }
        }

        private void UpdateErrorMessage(Set aSet)
        {
            if (aSet.ErrorMessage != null)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateErrorMessage, UIAControl.Process), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateErrorMessage, UIAControl.CollectCriteria), aSet);
            }
        }

        public override object ProcessBroadcastRequest(object aCommand, object aMessage)
        {
            return null;
        }

        public override void ProcessOnProgressHandle(object aCommand, object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction)
        {
        }

        public override void ProcessOnCompleteHandle(ref object aCommand, ref object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction)
        {
            aCommand  = null;
            aMessage = null;
            // aCommand is set to null just above, so only the reset of both ref arguments takes
            // effect here; the dispatcher receives null for both whatever the command was.
            if (TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand))
            {
                UIACommand command = (UIACommand)((TCommandWithCallerID)aCommand).ActionCommand;
                switch (command)
                {
                    case UIACommand.Pause:
                        aCommand = null;
                        aMessage = null;
                        return; // this dispatcher is aborted, next command will not be executed, return right now

                    default:
                        aCommand = null;
                        aMessage = null; 
                        break;
                }
            }
        }

        public override void ProcessAbortRequest(object aCommand, object aMessage, object aDispatcherList)
        {
            if (TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand))
            {
                UIACommand command = (UIACommand)((TCommandWithCallerID)aCommand).ActionCommand;
                List<ADispatcher> ld = (List<ADispatcher>)aDispatcherList;
                Set s = (Set)aMessage;


                switch (command)
                {
                    case UIACommand.Pause:
                        Set s1 = s; // return self
                        // Every dispatcher whose context is a Set with the same ID as the paused
                        // set is switched to Pause; dispatchers with a non-Set or null context are
                        // left alone.
                        foreach (ADispatcher d in ld)
                        {
                            Set s2 = d.Context as Set;
                            if (s2 != null)
                            {
                                // since the connection mgr might return a copy of the context passed in, check for id's, not object ref equal
                                if (s1.ID == s2.ID)
                                    // as for the sql Engine,  it does not matter whether it is displaying progress or
                                    // producing result, we go to the same processing work flow all the time
                                    d.Action = TActionInDispatcher.Pausing;
                            }
                        }
                        break;
                }
            }
        }

        public override void ProcessPauseRequest(object aCommand, object aMessage, object aDispatcherList)
        {
        }

        public override void ProcessUpdateActiveTab(string aXML)
        {
        }

        public override void ProcessAbortHandle(object aDispatcherList)
        {
        }
        #endregion

        #region Private Methods

        private UIAEngineError IsErrorMessage(string aXML)
        {
            return UIAEngineError.GetError(aXML);
        }

        /// <summary>
        /// Set up XML with command
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aXML"></param>
        /// <returns></returns>
        private string AttachtoXMLCommand(object aCommand, string aXML)
        {
            string strCmd = "";
            if (TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand))
            {
                UIACommand command = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                // A command that is not a UIACommand gives an empty string, and the given body is
                // then dropped.
                strCmd = "<Command Name=\"" + UIAString.From(command) + "\" Type=\"SQLServer\">" + aXML + "</Command>";
            }
            return strCmd;
        }

        private TCommandWithCallerID CommandReturnHeader(UIACommand aCommand, ReturnType aType, object aControlID, object aMessageSent)
        {
            return new TCommandWithCallerID(new CommandReturn(aCommand, aType, aMessageSent), aControlID);
        }

        private void LoadSetListReturnContent(UIACommand aCommand, ReturnType type, object aControlID, object aMessageSent, string aMessageReturn)
        {
            List<Set> c;
            UIAXML.Read(aMessageReturn, out c);
            // This throws if the reply does not parse into a list, because c would be null.
            foreach (Set s in c)
            {
                UpdateSetID(s);
            }
           
            this.ExecuteInUI(CommandReturnHeader(aCommand, type, aControlID, aMessageSent), c);
        }

        private void GetDayWorkloadReturnContent(UIACommand aCommand, ReturnType type, object aControlID, object aMessageSent, string aMessageReturn)
        {
            List<SnapshotStat> l;
            SQLWorkloadXML.ReadSnapshots(aMessageReturn, out l);
            // the non-content progress usual case response, we received a feedback from engine,
            // and copy it back to UI for main window content
            this.ExecuteInUI(CommandReturnHeader(aCommand, type, aControlID, aMessageSent), l);
        }


        private void UIAMainContent(UIACommand aCommand, ReturnType type, object aControlID, object aMessageSent, Set aSet)
        {
            // aControlID is ignored; the reply always goes to both the collect and the process
            // screens.
            this.ExecuteInUI(CommandReturnHeader(aCommand, type, UIAControl.Collect, aMessageSent), aSet);
            this.ExecuteInUI(CommandReturnHeader(aCommand, type, UIAControl.Process, aMessageSent), aSet);
        }
        #endregion

        /// <summary>
        /// Here is the place you can implement your own usage statistics collection
        /// 
        /// Before Alpha6/Beta1 SQL Tuning:
        ///  - ScanCode_DBObject, ScanCode_File, ScanCode_Clipboard, Collect, Reuse OptimizeIndexes Main Window, and Index
        /// 
        /// As of Alpha6/Beta1 SQL Tuning:
        ///  - Workflowed as Optimize Indexes, collect started, call home logged
        ///  - Workflow to Plan Control: Session Attribute like Optimize Indexes, but SQL Replace action from SQLTuning.ini
        ///  - Workflow to SQL Rewrite: Session Attribute like Optimize Indexes, but SQL Rewrite action from SQLTuning.ini
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        public override void ProcessUsageStatisticsCollection(object aCommand, object aMessage)
        {
            if (TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand))
            {
                UIACommand command = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                Set setMessage = aMessage as Set;
                switch (command)
                {
                     // Scan Codes or Collect SQLs for Optimize Indexes
                    case UIACommand.Scan:
                        // Scan expects a Set that has ScanCriteria; any other message throws here.
                        ScanCriteria sc = setMessage.ScanCriteria;
                        switch (sc.Type)
                        {
                            case ScanType.Clipboard: 
                                UsageStatistics_OptimizeIndexes_ScanCode_Clipboard();
                                break;
                            case ScanType.File: 
                                UsageStatistics_OptimizeIndexes_ScanCode_File();
                                break;
                            case ScanType.DBObject: 
                                UsageStatistics_OptimizeIndexes_ScanCode_DBObject();
                                break;
                        }
                        break;
                     case UIACommand.ResetCollect:
                        UsageStatistics_OptimizeIndexes_ReuseOptimizeIndexesSession();
                        break;
                     case UIACommand.ResetResult:
                        break;
                     case UIACommand.StartCollect:
                        UsageStatistics_OptimizeIndexes_StartCollectSQL();
                        break;
                    // normal processing
                     case UIACommand.WorkflowToSQLLab:
                        // A null message records nothing; otherwise the choice of statistic
                        // follows the same rule as the workflow launch.
                        if (aMessage == null)
                            break;
                        if (aMessage is WFSSQLToLab)
                            UsageStatistics_Workflow_OptimizeIndexes_To_SQLRewrite();
                        else
                            UsageStatistics_Workflow_OptimizeIndexes_To_PlanControl();
                        break;
                    case UIACommand.SetSchedule:
                        // start scheduler or stop scheduler
                        UsageStatistics_OptimizeIndexes_Main_StartSchedule();
                        UsageStatistics_MajorUse_OptimizeIndexes();
                        break;
                    case UIACommand.StartSchedule:
                        UsageStatistics_OptimizeIndexes_SchedulerUpRunning();
                        break;
                    case UIACommand.StartIndex:
                        UsageStatistics_OptimizeIndexes_Main_StartIndexSearching();
                        UsageStatistics_MajorUse_OptimizeIndexes();
                        break;
                    case UIACommand.SchedulerStartIndex:
                        break;
                }
            }
        }

        void UsageStatistics_OptimizeIndexes_StartCollectSQL() { }
        void UsageStatistics_OptimizeIndexes_ScanCode_Clipboard() { }
        void UsageStatistics_OptimizeIndexes_ScanCode_DBObject() { }
        void UsageStatistics_OptimizeIndexes_ScanCode_File() { }
        void UsageStatistics_Workflow_OptimizeIndexes_To_PlanControl() { }
        void UsageStatistics_Workflow_OptimizeIndexes_To_SQLRewrite() { }
        void UsageStatistics_MajorUse_OptimizeIndexes() { }
        void UsageStatistics_OptimizeIndexes_ReuseOptimizeIndexesSession() { }
        void UsageStatistics_OptimizeIndexes_Main_StartSchedule() { }
        void UsageStatistics_OptimizeIndexes_Main_StartIndexSearching() { }
        void UsageStatistics_OptimizeIndexes_SchedulerUpRunning() { }

    }
}
