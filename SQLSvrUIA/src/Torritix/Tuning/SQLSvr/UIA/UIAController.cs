/*
 * Connects a set-based SQL Server tuning UI to one background engine through the base controller,
 * with commands that each wrap a UIACommand. ProcessUIRequest runs a command synchronously. It
 * wraps the message in an XML command envelope, runs it in the engine, stops with null at the
 * first error reply, and then either pushes set details to UI panels or returns parsed objects.
 * ProcessUIRequest_Dispatcher and ProcessUIRequest_DispatcherLinkup queue commands on dispatchers
 * instead, and their replies come back through ProcessEngineRequest, which classifies each reply
 * and routes it to panels through ExecuteInUI. One shared instance holds the engine and the
 * per-set queue chooser; CurrentUIAEngine is set only by ProcessCreateActualCOM, so that must run
 * before a WFDisconnect that finds pending sessions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torritix.Tuning.SQLSvr.Common;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Business ;
using Torritix.Tuning.Common.Business.DebugLog ;
using Torritix.Tuning.SQLSvr.SQLWorkload ;
using Torritix.Tuning.SQLWorkload ;
using Torritix.Tuning.Common.DebugLog ;
using Torritix.Tuning.SQLSvr.Business.Common.Integration ;
using System.Windows.Forms;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;

namespace Torritix.Tuning.SQLSvr.UIA
{
    /// <summary>
    /// Lazily created singleton controller for the UIA message location. It is reached through
    /// GetInstance, because the constructor is private.
    /// </summary>
    internal class UIAController : TWinBaseController
    {

        /// <summary>
        /// Number of dispatcher queues the base controller creates at construction. Further per-set
        /// queues are added later through the AddDispatcherQueue delegate given to FPerSetDQueues.
        /// </summary>
        private const int NumDispatcherQueue = 1;
        /// <summary>
        /// Array form of the single engine, returned to the base controller by
        /// ProcessCreateActualCOM. ProcessGetEngineQueue indexes into it with 0.
        /// </summary>
        private TSQLTuningBaseCOMWrapper[] UIAEngineObject;
        /// <summary>
        /// Same engine object as the only element of UIAEngineObject, kept with its concrete type
        /// so WFDisconnect can call DetachEngine on it.
        /// </summary>
        private UIAEngine CurrentUIAEngine;
        /// <summary>
        /// Chooses a dispatcher queue index from a set ID and a command. It can add queues through
        /// the base AddDispatcherQueue delegate.
        /// </summary>
        PerSetDQueues FPerSetDQueues;

        /// <summary>
        /// Shared instance; it stays null until the first GetInstance call.
        /// </summary>
        static UIAController FInstance;
        /// <summary>
        /// The argument is used only by the call that creates the instance. Later calls return the
        /// existing controller and ignore the tExecuteInUI they pass.
        /// </summary>
        internal static UIAController GetInstance(TExecuteInUI tExecuteInUI)
        {
            FInstance = (FInstance == null) ? new UIAController(tExecuteInUI) : FInstance;
            return FInstance;
        }

        private UIAController(TExecuteInUI aExecuteInUI)
            : base(TMessageLocation.UIA, aExecuteInUI, NumDispatcherQueue)
        {
            // Connection profiles given to dispatchers are checked with
            // TConnectionManager.CheckConnProfile.
            SetDispatcherProfileCheckDelegate(TConnectionManager.CheckConnProfile);
            FPerSetDQueues = new PerSetDQueues(AddDispatcherQueue);
        }

        //dispatcher
        public override int ProcessGetDispatcherQueue(object aCommand, object aContext)
        {
            // Only a UIACommand whose context is a UniqueID gets a per-set queue. The set's ID and
            // the command decide which one. Any other command, or a UIACommand with a null or
            // non-UniqueID context, shares the common queue index.
            if ((TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand)))
            {
                UniqueID queueSetID = aContext as UniqueID;
                UIACommand cmd = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                if (queueSetID != null)
                {
                    return FPerSetDQueues.ChooseDQueue(queueSetID.ID, cmd);
                }
                else
                {
                    return PerSetDQueues.CommonDQueueIdx;
                }
            }
            else
            {
                return PerSetDQueues.CommonDQueueIdx;
            }
        }

        /// <summary>
        /// Always 0, because ProcessCreateActualCOM builds exactly one engine.
        /// </summary>
        public override int ProcessGetEngineQueue(object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList)
        {
            return 0;
        }

        public override TSQLTuningBaseCOMWrapper[] ProcessCreateActualCOM()
        {
            // A new engine is created on every call, and both fields are overwritten. The detach
            // at WFDisconnect acts only on the most recent one.
            this.CurrentUIAEngine = new UIAEngine();
            this.UIAEngineObject = new TSQLTuningBaseCOMWrapper[] { this.CurrentUIAEngine };
            return this.UIAEngineObject;
        }

        public override string  ProcessGetXML(object aCommand, object aMessage, TGetXMLType aGetXMLType)
        {
            // Stays empty for commands that are not UIACommand, and for default or LoadSetList
            // commands when aGetXMLType is not MessageObj.
            string xmlString = "";
            if ((TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand)))
            {
                UIACommand cmd = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                switch (cmd)
                { 
                    case UIACommand.ModifyCollectCriteria:
                    case UIACommand.ModifySetName:
                    case UIACommand.DeleteSet:
                    // Any command not listed below lands here together with the three
                    // modify/delete cases. The XML is produced only for MessageObj, and aMessage
                    // must then be a Set, since it is cast directly.
                    default:
                        if (aGetXMLType == TGetXMLType.MessageObj)
                        { 
                            xmlString = AttachtoXMLCommand(cmd, "<Sets>" + UIAXML.Write((Set)aMessage) + "</Sets>");
                        }
                        break;
                    case UIACommand.UIAGetSQLPrilferGraph:
                    case UIACommand.GetDayWorkload:
                    case UIACommand.GetSOSSEGraph:
                    case UIACommand.GetSGAGraph:
                    case UIACommand.GetAWRSummary:
                        // The graph and summary commands build the XML whatever aGetXMLType is,
                        // again casting aMessage to Set.
                        xmlString = AttachtoXMLCommand(cmd, "<Sets>" + UIAXML.Write((Set)aMessage) + "</Sets>");
                        break;

                    case UIACommand.LoadSetList:
                        if (aGetXMLType == TGetXMLType.MessageObj)
                        {
                            // A non-Boolean message, including null, leaves clean false. For
                            // example, a message of true yields
                            // <Sets><Set><Values>Clean</Values></Set></Sets> inside the command
                            // envelope.
                            bool clean = false; // show normal sets
                            if (aMessage is System.Boolean)
                                 clean = (System.Boolean)aMessage; // show clean sets only

                            xmlString  = AttachtoXMLCommand(cmd, "<Sets><Set><Values>" + (clean ?"Clean":"Normal") + "</Values></Set></Sets>");
                        }
                        break;
                }
            }
            return xmlString;
        }

        //this function is called in controller
        public override void ProcessGetPreProcInfo(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage)
        {
            // On every path both outputs stay null, so no pre-processing command is returned.
            aPreCommand = null;
            aPreMessage = null;
            if ((TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand)))
            {
                UIACommand cmd = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
            }
        }

        public override void ProcessHandlePrePrcess(object aCommand, object aMessage, object aMsgRtn)
        { 
        }

        //controller
        public override object ProcessUIRequest(object aCommand, object aMessage)
        {
            // Synchronous path. A matching command is converted to XML, run in the engine, and its
            // replies are checked and interpreted. Any other command returns null without
            // contacting the engine.
            if ((TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand)))
            {
                string xmlString = "";
                UIACommand cmd = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                // Null when the message is not a Set. Commands whose message is a list, a criteria
                // list or a Boolean rely on this rather than a cast.
                Set uiaSet = aMessage as Set;

                switch (cmd)
                {
                    case UIACommand.ModifyCollectCriteria:
                    case UIACommand.ModifySetName:
                    default:
                        // Unlisted commands also take this branch, so a message that is not a Set
                        // reaches UIAXML.Write as null.
                        xmlString = "<Sets>" + UIAXML.Write(uiaSet) + "</Sets>";
                        break;
                    case UIACommand.DeleteSet:
                        {
                            // DeleteSet carries a List<Set>. Its XML is written as is, with no
                            // added <Sets> wrapper here.
                            System.Collections.Generic.List<Set> tmpList = aMessage as System.Collections.Generic.List<Set>;
                            xmlString = UIAXML.Write(tmpList);
                        }
                        break;
                    case UIACommand.GetCriteriaValueList:
                        // The set ID goes into an id attribute so the engine knows which set the
                        // criteria values belong to. The key-value variant below omits it.
                        xmlString = "<Sets><Set id =\"" + ((CriteriaValueList)aMessage).SetID + "\">" 
                                    + SQLWorkloadSQLServerCommon.Write((CriteriaValueList)aMessage) + "</Set></Sets>";
                        break;
                    case UIACommand.GetCriteriaKeyValueList:
                        xmlString = "<Sets><Set>" + SQLWorkloadSQLServerCommon.Write((CriteriaValueList)aMessage) + "</Set></Sets>";
                        break;
                    case UIACommand.IgnoreSQLs:
                        xmlString = "<Sets>" + UIAXML.Write((IgnoreSQLs)aMessage) + "</Sets>";
                        break;
                    case UIACommand.GetPlanCacheDBStatistic:
                        // Plan-cache statistics reuse SGAGraphArgument for the set ID and its
                        // arguments.
                        xmlString = "<Sets><Set id =\"" + ((SGAGraphArgument)aMessage).SetID + "\">"
                                  + SQLWorkloadSQLServerCommon.Write((SGAGraphArgument)aMessage) + "</Set></Sets>";
                        break;

                    case UIACommand.UIReady:
                        // UIReady sends only the empty command envelope.
                        xmlString = String.Empty;
                        break;

                    case UIACommand.LoadSetList:
                        // Same Clean/Normal choice as in ProcessGetXML, but applied here whatever
                        // the XML type.
                        bool clean = false; // show normal sets
                        if (aMessage is System.Boolean)
                            clean = (System.Boolean)aMessage; // show clean sets only
                        xmlString = "<Sets><Set><Values>" + (clean ? "Clean" : "Normal") + "</Values></Set></Sets>";
                        break;
                }
                
                //Execut in engine
                List<string> returnList = ExecuteInEngine(cmd, aMessage, AttachtoXMLCommand(cmd, xmlString));
                
                //judge error
                foreach (string currentXML in returnList)
                {
                    // The first reply that parses as an engine error ends the request with null.
                    // Only the four data-fetch commands below also log it under the UI category;
                    // for every other command the error is dropped silently.
                    UIAEngineError uiaError = IsErrorMessage(currentXML);

                    if (uiaError != null)
                    {
                        switch (cmd)
                        {
                            case UIACommand.GetCriteriaValueList:
                            case UIACommand.GetCriteriaKeyValueList:
                            case UIACommand.GetPlanCacheDBStatistic:
                            case UIACommand.GetFileGroupList:
                                TLogMessage.HandleException(LogCategory.UI, uiaError);
                                break;
                        }
                        return null;
                    }
                }

                // Interprets the replies only after all of them have passed the error check.
                switch (cmd)
                {
                    case UIACommand.ModifySetName:
                        // For a rename, only the name of the Set that was sent is pushed to the
                        // panels. The replies are not read, and the method ends with null.
                        UpdateSetName(uiaSet);
                        break;
                    case UIACommand.ModifyCollectCriteria:
                        // For a criteria change, only the state of the sent Set is pushed, and
                        // null is returned.
                        UpdateSetState(uiaSet);
                        break;
                    case UIACommand.DeleteSet:
                    case UIACommand.Linkup:
                    default:
                        {
                            // Each reply is expected to hold at most one Set. Replies that do not
                            // parse are skipped, so an empty list comes back when none parse.
                            List<Set> setList = new List<Set>();

                            foreach (string retXML in returnList)
                            {
                                Set aSet;
                                UIAXML.Read(retXML, out aSet);

                                if (aSet != null)
                                {
                                    // Every detail group of the parsed set goes to its panels.
                                    // Each Update helper skips its group when that part of the set
                                    // is null or None.
                                    setList.Add(aSet);
                                    UpdateSetID(aSet);
                                    UpdateSetName(aSet);
                                    UpdateSetState(aSet);
                                    UpdateSetRunMode(aSet);
                                    UpdateSetConnectionProfile(aSet);
                                    UpdateSQLCounters(aSet);
                                    UpdateSearchTime(aSet);
                                    UpdateErrorMessage(aSet);
                                    UpdateCollectionCriteria(aSet);
                                    UpdateProfileSummary(aSet);
                                }
                            }

                            return setList;
                       }
                    case UIACommand.GetCriteriaValueList:
                        {
                            CriteriaValueList critList;
                            // Only the first reply is read. An empty reply list would make this
                            // indexer throw ArgumentOutOfRangeException, and the same holds for
                            // the single-reply cases below.
                            UIAXML.ReadValues(returnList[0], out critList);
                            return critList;
                        }
                    case UIACommand.GetPlanCacheDBStatistic:
                        {
                            List<SnapshotStat> plancacheStat;
                            UIAXML.ReadDBStatistic(returnList[0], out plancacheStat);
                            return plancacheStat;
                        }
                    case UIACommand.GetCriteriaKeyValueList:
                        {
                            CriteriaValueList critList;
                            SQLWorkloadSQLServerCommon.ReadKeyValues(returnList[0], out critList);
                            return critList;
                        }
                    case UIACommand.UIReady:
                        {
                            int status;
                            UIAXML.ReadUIReady(returnList[0], out status);
                            // The status is returned boxed as an int.
                            return status;
                        }
                    case UIACommand.GetDDL:
                        {
                            string ddlString;
                            SQLWorkloadSQLServerCommon.ReadDDL(returnList[0], out ddlString);
                            return ddlString;
                        }
                    case UIACommand.GetFileGroupList:
                        {
                            List<string> tablespaces;
                            SQLWorkloadSQLServerCommon.ReadTablespaces(returnList[0], out tablespaces);
                            return tablespaces;
                        }
                    case UIACommand.LoadSetList:
                        {
                            // Unlike the default branch, each reply may hold several sets, and all
                            // of them are concatenated.
                            List<Set> setList =new List<Set>();

                            foreach (string retXML in returnList)
                            {
                                List<Set> tmpSetList;
                                UIAXML.Read(retXML, out tmpSetList);

                                if (tmpSetList != null)
                                    setList.AddRange(tmpSetList);
                            }
                            
                            foreach(Set tmpSet in setList)
                            {
                                // Only the set IDs are pushed to the Desc panel here. The full
                                // sets go back to the caller, which displays them on the UI
                                // thread.
                                UpdateSetID(tmpSet);
                            }

                            //Return to send set in UI Thread
                            return setList;
                        }
                }
                // Reached by ModifySetName and ModifyCollectCriteria, which return no data.
                return null;
            }
            return null;
        }

        /// <summary>
        /// Asynchronous path. Commands are queued on dispatchers and this method always returns
        /// null; engine replies arrive later through ProcessEngineRequest.
        /// </summary>
        public override object ProcessUIRequest_Dispatcher(object aCommand, object aMessage)
        {
            if (TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand))
            {
                UIACommand cmd = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                Set currentSet = null;
                // The WorkflowToSQLLab message is not a Set, so currentSet stays null for it.
                // Every other command here is treated as carrying a Set.
                if (cmd != UIACommand.WorkflowToSQLLab)
                {
                    currentSet = aMessage as Set;
                }

                switch (cmd)
                {
                    case UIACommand.GetSGAGraph:
                    case UIACommand.GetSOSSEGraph:
                        // The two graph commands are dispatched under the set's own connection
                        // profile, so currentSet must not be null. Other dispatched commands pass
                        // an empty profile string.
                        ExecuteInDispatcher(new string[] { currentSet.ConnectionProfile }, new object[] { aCommand }, new object[] { aMessage }, false);
                        break;
                    case UIACommand.WorkflowToSQLLab:
                        // The usage hook runs before forwarding. A WFSSQLToLab message becomes
                        // WFSendSQLToLab in the Main controller, and any other message becomes
                        // WFSendSessToLab.
                        ProcessUsageStatisticsCollection(aCommand, aMessage);
                        if (aMessage is WFSSQLToLab)
                        {
                            ExecuteInControllerImmediately(TMessageLocation.Main,
                                                           WorkflowControllerCommandType.WFSendSQLToLab,
                                                           aMessage);
                        }
                        else
                        {
                            ExecuteInControllerImmediately(TMessageLocation.Main,
                                                       WorkflowControllerCommandType.WFSendSessToLab,
                                                       aMessage);
                        }

                        break;
                    case UIACommand.OpenLab:
                        ExecuteInControllerImmediately(TMessageLocation.Main, WorkflowControllerCommandType.WFOpenLab);
                        break;
                    case UIACommand.Pause:
                        // Pause is not dispatched but aborted. ProcessAbortRequest below holds the
                        // Pause handling that releases the dispatchers of the paused set.
                        AbortAndReturn(aCommand, aMessage);
                        break;
                    case UIACommand.StartCollect:    
                    case UIACommand.Scan:
                        // The set's connection profile is pushed to the MainMid and SetList panels
                        // before the work is queued. UpdateSetConnectionProfile reads from the
                        // set, so currentSet must be a Set here.
                        UpdateSetConnectionProfile(currentSet);
                        ExecuteInDispatcher(new string[] { "" }, new object[] { aCommand }, new object[] { aMessage }, false);
                        break;
                    case UIACommand.StartIndex:
                        UpdateSetConnectionProfile(currentSet);
                        ExecuteInDispatcher(new string[] { "" }, new object[] { aCommand }, new object[] { aMessage }, false);
                        break;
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
                UIACommand cmd = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                switch (cmd)
                {
                    case UIACommand.Linkup:
                        // The message must be an object array of three parallel lists. Index 0
                        // holds previous source control IDs, index 1 the commands, and index 2 the
                        // set XML strings. Index 2 needs at least as many entries as index 1.
                        if ((aMessage != null) && (aMessage is Object[]))
                        {
                            //Start the original data processing routine
                            //Convert the command and setlist into executable format first.
                            List<object> newCommands = new List<object>();
                            List<string> previousSourceControlId = (List<string>)((Object[])aMessage)[0];
                            List<UIACommand> preCommands = (List<UIACommand>)((Object[])aMessage)[1];
                            List<string> preSetList = (List<string>)((Object[])aMessage)[2];
                            List<Set> newSetList = new List<Set>();

                            // Builds one command and one set per position so that newCommands and
                            // newSetList stay aligned. For example, [StartCollect, Pause] gives
                            // sets [parsed set, null] with control IDs [Collect, null].
                            for (int i = 0; i < preCommands.Count; i++)
                            {
                                UIACommand thisCommand = preCommands[i];
                                object thisControlId = null;
                                switch (thisCommand)
                                { 
                                    case UIACommand.StartCollect:
                                        // A collection reply is addressed to the Collect panel,
                                        // while the indexing commands below are addressed to the
                                        // Process panel.
                                        thisControlId = UIAControl.Collect;
                                        Set tmpSet;
                                        UIAXML.Read(preSetList[i], out tmpSet);
                                        newSetList.Add(tmpSet);
                                        break;
                                    case UIACommand.StartIndex:
                                    case UIACommand.SchedulerStartIndex:
                                        thisControlId = UIAControl.Process;
                                        Set tmpSet1;
                                        UIAXML.Read(preSetList[i], out tmpSet1);
                                        newSetList.Add(tmpSet1);
                                        break;
                                    default:
                                        // Other commands keep their slot with a null set and a
                                        // null control ID, so later positions do not shift.
                                        newSetList.Add(null);
                                        break;
                                }

                                newCommands.Add(new TCommandWithCallerID(thisCommand, thisControlId));
                            }


                            // All relinked commands go to a single dispatcher group with an empty
                            // connection profile, together with the previous source control IDs.
                            ExecuteInDispatcherLinkUp(new string[][] { new string[] { "" } }, newCommands.ToArray(), newSetList.ToArray(), previousSourceControlId.ToArray(), true);

                        }
                        break;
                }
            }
            return null;
        }

        //controller
        public override object ProcessControllerRequest(object aCommand, object aMessage)
        {
            // aCommand is unboxed directly, so it must be a boxed WorkflowControllerCommandType;
            // any other type throws InvalidCastException.
            WorkflowControllerCommandType cmd = (WorkflowControllerCommandType)aCommand;
            
            switch (cmd)
            {
                case WorkflowControllerCommandType.WFExit:
                    // Returns the negation of the Tab control's answer to the quit prompt: a true
                    // answer from the UI yields false here.
                    return !(Boolean)ExecuteInUI(new TCommandWithCallerID(
                            ControllerAction.PromptQuit, UIAControl.Tab));
                case WorkflowControllerCommandType.WFLinkup:
                    // The message must be a string. It is passed both as the message and as the
                    // raw XML, without the UIA command envelope, and the engine result is
                    // discarded.
                    ExecuteInEngine(cmd, aMessage, (string)aMessage);
                    break;

                case WorkflowControllerCommandType.WFCheckIfAllowDistach:
                    // Builds the reply object from the Tab control's answer, tagged as coming from
                    // the UIA location, with an empty message text.
                    return new WFSProgramTerminate()
                    {
                        MessageFrom = TMessageLocation.UIA,
                        Message = "",
                        AllowedToTerminate = (Boolean)ExecuteInUI(new TCommandWithCallerID(
                            ControllerAction.CheckIfAllowDistachUI, UIAControl.Tab))
                    };

                case WorkflowControllerCommandType.WFDisconnect:
                    {
                        //Problem : Exit currently active workloadtable still retained in A92_SQLServer_SQLScript.xml file after opening new session.
                        //Resolution : We need to delete all the opened sets opened even though the Haspending condition check is false. 
                        //Earlier, we had the demand that not to close any set which is having Pending. Even if we leave the set as it 
                        //is, it wll be mixed with next imported set. Hence in this fix we are trying to delete open sets for Pendings as well.


                        ExecuteInUI(new TCommandWithCallerID(
                            ControllerAction.CloseAllOpenedSet, UIAControl.MainMid));

                        // The check for other active sessions is asked of the Desc panel between
                        // the two close calls, so its answer reflects the state after MainMid has
                        // closed its sets.
                        bool hasPending = (Boolean)ExecuteInUI(new TCommandWithCallerID(
                            ControllerAction.CheckIfAnyOtherActiveSession, UIAControl.Desc));

                        ExecuteInUI(new TCommandWithCallerID(
                            ControllerAction.CloseAllOpenedSet, UIAControl.Desc));

                        if (hasPending)
                        {
                            /*
                             * We don't want to look at the scan return to determine if the engine should be detached.
                             * That's because we may want it a bit later.  So we simply detach and cancel the scan (if in progress).
                             * If a scan was in progress, it will take awhile to come back so it's vital to have detached the engine
                             * such that the controller won't call ProcessEngineRequest() and re-attach to the engine.  Likewise,
                             * if there is no scan in progress, the engine may only have one outstanding action, in this case it will be AddCriteria().
                             * AddCriteria() operates from the AC, entirely independent of this TAB.  Even though AddCriteria() is technically
                             * being executed by the engine given to an AC, we are free to ignore it. 
                             * In other words, it is OK to detach the engine and cancel the scan when there is one in progress, because:
                             * a) it will take too long to just leave the engine in the background thread
                             * b) there may not be a scan in progress.  And if it is in progress, a later AddCriteria() might use the returned data
                             * */
                            this.CurrentUIAEngine.DetachEngine();
                        }
                    }
                    break;

                case WorkflowControllerCommandType.WFRestart:
                case WorkflowControllerCommandType.WFFireVirtualUX:
                case WorkflowControllerCommandType.WTReturnBack:

                    // Because WFSJobToUIA is assigned field by field before use, it is a struct.
                    // These five assignments must cover every one of its fields, or the later use
                    // of jobConfig will not compile.
                    WFSJobToUIA jobConfig;

                    if (aMessage is Torritix.Tuning.SQLSvr.Business.Common.Integration.QAITRequest)
                    {
                        QAITRequest request = (QAITRequest)aMessage;
                        // The request data must be a string of statistics XML, since it is cast
                        // directly.
                        jobConfig.StatsXML = (string)request.RequestData;
                        // The connection profile object is turned into its string form. The
                        // current database and schema become the parsing database and user.
                        jobConfig.ConProfile = TConnectionManager.BuildConnectProfileString(request.ConnProfile);
                        jobConfig.ParsingDatabase = request.ConnProfile.CurrentDatabase;
                        jobConfig.ParsingUser = request.ConnProfile.CurrentSchema;
                        jobConfig.SourceModule = request.CallFrom;
                    }
                    else
                    {
                        jobConfig = (WFSJobToUIA)aMessage;
                    }

                    // Four panels are prepared for a new set in this order. Only the
                    // CollectCriteria and ManualInput panels receive the job settings.
                    ExecuteInUI(new TCommandWithCallerID(ControllerAction.NewSetForWorkflow, UIAControl.Tab));
                    ExecuteInUI(new TCommandWithCallerID(ControllerAction.NewSetForWorkflow, UIAControl.ChooseSource));
                    ExecuteInUI(new TCommandWithCallerID(ControllerAction.NewSetForWorkflow, UIAControl.CollectCriteria), jobConfig);
                    ExecuteInUI(new TCommandWithCallerID(ControllerAction.NewSetForWorkflow, UIAControl.ManualInput), jobConfig);
                    break;
            }
            return null;
        }

        /// <summary>
        /// Maps the reply's message type to a ReturnType and outputs the engine error when there is
        /// one.
        /// </summary>
        private ReturnType GetMessageType(string aMessageReturn, out Exception outError)
        {
            outError = null;

            switch(TXMLOperator.getMessageType(aMessageReturn))
            {
                case TMessageType.ERROR:
                    // A reply marked ERROR that yields no UIAEngineError counts as Success, and
                    // its content is then processed normally.
                    outError = IsErrorMessage(aMessageReturn);
                    return outError == null ? ReturnType.Success : ReturnType.Error;
                case TMessageType.WARNING:
                    return ReturnType.Warning;
                case TMessageType.FATAL:
                    return ReturnType.Fatal;
                case TMessageType.CANCEL:
                    return ReturnType.Cancel;
                default:
                    // Unrecognised types give None, which ProcessEngineRequest does not route, so
                    // such replies cause no UI update.
                    return ReturnType.None;
            }
        }

        //For engine command execution
        public override string ProcessEngineRequest(object aCommand, object aMessageSent, string aMessageReturn)
        {
            // Returned unchanged, so this method always answers with an empty string.
            string strMsgBack = "";

            if ((TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand)))
            {
                UIACommand cmd = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                // A UIACommand here must arrive as TCommandWithCallerID, because it is cast to
                // read the control ID that the reply goes back to.
                object ControlID = ((TCommandWithCallerID)aCommand).UserControlID;
                Exception processError;
                ReturnType messageType = GetMessageType(aMessageReturn, out processError);

                switch (messageType)
                {
                    case ReturnType.Success:
                        switch (cmd)
                        {
                            case UIACommand.ModifyCollectCriteria:
                            case UIACommand.ModifySetName:
                            case UIACommand.DeleteSet:
                            default:
                                // Commands not listed below, including the start and resume
                                // commands, are treated as returning a single Set.
                                SingleSetProgress(cmd, messageType, ControlID, aMessageSent, aMessageReturn);
                                break;

                            case UIACommand.LoadSetList:
                                LoadSetListReturnContent(cmd, messageType, ControlID, aMessageSent, aMessageReturn);
                                break;
                            case UIACommand.GetDayWorkload:
                            case UIACommand.UIAGetSQLPrilferGraph:
                            case UIACommand.GetAWRSummary:
                            case UIACommand.GetSGAGraph:
                            case UIACommand.GetSOSSEGraph:
                                // All five graph and summary commands return workload snapshots,
                                // so they share one reader.
                                GetDayWorkloadReturnContent(cmd, messageType, ControlID, aMessageSent, aMessageReturn);
                                break;
                        }
                        break;
                    case ReturnType.Error:
                        // On an error the set that was sent is focused in the Tab control first,
                        // and the error outcome is reported afterwards.
                        ExecuteInUI(new TCommandWithCallerID(ControllerAction.FocusSet, UIAControl.Tab), aMessageSent);
                        NonContentProgressUsualCase(cmd, messageType, ControlID, aMessageSent);
                        break;
                    case ReturnType.Warning:
                    case ReturnType.Cancel:
                    case ReturnType.Fatal:
                        NonContentProgressUsualCase(cmd, messageType, ControlID, aMessageSent);
                        break;
                }
            }
            else
            {
                // The initial -1 does not survive, because ReadStatusId assigns the out value.
                int statusId = -1;
                UIAXML.ReadStatusId(aMessageReturn, out statusId);

                // Only a status of -2 acts; the raw reply is then handed to the Desc panel to
                // prepare the UI and link up the engine.
                if (statusId == -2)
                {
                    ExecuteInUI(new TCommandWithCallerID(ControllerAction.PrepareUIAndLinkUpEngine, UIAControl.Desc), aMessageReturn);
                }
            }

            return strMsgBack;
        }

        /// <summary>
        /// Reports only the outcome, with no parsed content; the sent message is passed again as
        /// the payload.
        /// </summary>
        private void NonContentProgressUsualCase(UIACommand aUIAction, ReturnType type, object controlID, object aMessageSent)
        { 
            ExecuteInUI(CommandReturnHeader(aUIAction, type, controlID, aMessageSent), aMessageSent);
        }

        /// <summary>
        /// Parses one Set from the reply. When nothing parses, no update and no command return
        /// reach the UI at all.
        /// </summary>
        private void SingleSetProgress(UIACommand aCommand, ReturnType type, object aControlID, object aMessageSent, string aMessageReturn)
        {
            Set ret;
            UIAXML.Read(aMessageReturn, out ret);

            if (ret != null)
            {
                // Unlike the synchronous default branch, collection criteria and profile summary
                // are not pushed from here.
                UpdateSetID(ret);
                UpdateSetName(ret);
                UpdateSetState(ret);
                UpdateSetRunMode(ret);
                UpdateSetConnectionProfile(ret);
                UpdateSQLCounters(ret);
                UpdateSearchTime(ret);
                UpdateErrorMessage(ret);

                switch (aCommand)
                { 
                    case UIACommand.StartCollect:
                    case UIACommand.Resume:
                    case UIACommand.StartIndex:
                    case UIACommand.StartSchedule:
                    case UIACommand.SchedulerStartIndex:
                        // Start, resume and schedule results go to both the Collect and Process
                        // panels, whichever control sent the command; other commands reply to the
                        // sender's control.
                        UIAMainContent(aCommand, type, aControlID, aMessageSent, ret);
                        break;
                    default:
                        ExecuteInUI(CommandReturnHeader(aCommand, type, aControlID, aMessageSent), ret);
                        break;
                }
            }
        }

        /// <summary>
        /// Each Update helper below reads a member of aSet, so the set must not be null. A helper
        /// does nothing when its guarded member is null or None.
        /// </summary>
        private void UpdateSetName(Set aSet)
        {
            if (aSet.Name != null)
            {
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetName, UIAControl.Tab), aSet);
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetName, UIAControl.CollectCriteria), aSet);
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetName, UIAControl.Desc), aSet); 
            }
        }

        private void UpdateSetState(Set aSet)
        {
            // A state of None is taken as no state change, so no panel is updated.
            if (aSet.State != SetState.None)
            {
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, UIAControl.Tab), aSet);
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, UIAControl.CollectCriteria), aSet);
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, UIAControl.Collect), aSet);
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, UIAControl.Process), aSet);
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, UIAControl.SetList), aSet);
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, UIAControl.Desc), aSet);
            }
        }

        private void UpdateSetRunMode(Set aSet)
        {
            if (aSet.RunMode != RunMode.None)
            {
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetRunMode, UIAControl.Desc), aSet);
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetRunMode, UIAControl.Collect), aSet);
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetRunMode, UIAControl.Process), aSet);
            }
        }

        private void UpdateSetID(Set aSet)
        {
            // Only the ID string is sent, to the Desc panel, and empty IDs are skipped.
            if (!string.IsNullOrEmpty(aSet.ID))
            {
                //Set ID to show on Desc panelgroup
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetID, UIAControl.Desc), aSet.ID);
            }
        }

        private void UpdateSetConnectionProfile(Set aSet)
        {
            if (aSet.ConnectionProfile != null)
            {
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateConnectionProfile, UIAControl.MainMid), aSet);
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateConnectionProfile, UIAControl.SetList), aSet);
            }
        }

        private void UpdateSQLCounters(Set aSet)
        {
            if (aSet.SQLCounters != null)
            {
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSQLCounters, UIAControl.Process), aSet);
            }
        }

        private void UpdateProfileSummary(Set aSet)
        {
            // Needs both the criteria and its profiler summary, because the CollectCriteria panel
            // is updated only when a summary exists.
            if ((aSet.CollectCriteria != null) && (aSet.CollectCriteria.ProfilerSummary != null))
            {
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSQLProfileSummary, UIAControl.CollectCriteria), aSet);               
            }
        }

        private void UpdateCollectionCriteria(Set aSet)
        {
            if(aSet.CollectCriteria != null)
            {
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateCollectionCriteria, UIAControl.CollectCriteria), aSet);               
            }
        }

        private void UpdateSearchTime(Set aSet)
        {
            if (aSet.SearchDuration != null)
            {
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSearchTime, UIAControl.Desc), aSet);
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSearchTime, UIAControl.Process), aSet);
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSearchTime, UIAControl.SetList), aSet);
            }
        }

        private void UpdateErrorMessage(Set aSet)
        {
            if (aSet.ErrorMessage != null)
            {
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateErrorMessage, UIAControl.Process), aSet);
                ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateErrorMessage, UIAControl.CollectCriteria), aSet);
            }
        }

        /// <summary>
        /// No broadcast is handled; the method always returns null.
        /// </summary>
        public override object ProcessBroadcastRequest(object aCommand, object aMessage)
        {
            return null;
        }

        public override void ProcessOnProgressHandle(object aCommand, object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction)
        {
        }

        public override void ProcessOnCompleteHandle(ref object aCommand, ref object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction)
        {
            // just return remain commands/messages
            aCommand = null;
            aMessage = null;

            if ((TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand)))
            {
                UIACommand cmd = (UIACommand)((TCommandWithCallerID)aCommand).ActionCommand;
                switch (cmd)
                {
                    case UIACommand.Pause:                      
                        aCommand = null;
                        aMessage = null;
                        break;
                    default:
                        aCommand = null;
                        aMessage = null; //  return remain commands/messages
                        break;
                }  
            }
		}

        public override void ProcessAbortRequest(object aCommand, object aMessage, object aDispatcherList)
        {

            // Only Pause is acted on. aDispatcherList must be a List<ADispatcher> and aMessage the
            // paused Set, since both are cast directly.
            if ((TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand)))
            {
                UIACommand cmd = (UIACommand)((TCommandWithCallerID)aCommand).ActionCommand;
                List<ADispatcher> dispatcherList = (List<ADispatcher>) aDispatcherList;
                Set currentSet = (Set)aMessage;

                switch (cmd)
                {
                    case UIACommand.Pause:
                        {
                            // Releases each dispatcher whose context is a Set with the paused
                            // set's ID. For paused set A and contexts A, B and none, only the
                            // first is released.
                            foreach (ADispatcher adispatcher in dispatcherList)
                            {
                                Set adispatcherSet = adispatcher.Context as Set;
                                if (adispatcherSet != null) //Some adispatchers don't have context
                                {
                                    if (currentSet.ID == adispatcherSet.ID)
                                    {                               
                                        adispatcher.Action = TActionInDispatcher.Release;                                
                                    }
                                }                             
                            }
                        }
                        break;

                    default:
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

        private UIAEngineError IsErrorMessage(string aXML)
        {
            // Callers treat a null result as meaning the XML holds no engine error.
            return UIAEngineError.GetError(aXML);
        }

        /// <summary>
        /// Wraps a body in a Command element named after the command, with type SQLServer. For
        /// example, &lt;Sets/&gt; becomes &lt;Command Name="…"
        /// Type="SQLServer"&gt;&lt;Sets/&gt;&lt;/Command&gt;. A command that is not a UIACommand
        /// yields an empty string, and the body is lost.
        /// </summary>
        private string AttachtoXMLCommand(object aCommand, string aXML)
        {
            string xmlString = "";
            if ((TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand)))
            {
                UIACommand cmd = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                xmlString = "<Command Name=\"" + UIAString.From(cmd) + "\" Type=\"SQLServer\">" + aXML + "</Command>";
            }
            return xmlString;
        }

        private TCommandWithCallerID CommandReturnHeader(UIACommand aCommand, ReturnType type, object aControlID, object aMessageSent)
        {
            // The UI control receives a CommandReturn carrying the command, the outcome type and
            // the original sent message, addressed to aControlID.
            return new TCommandWithCallerID(new CommandReturn(aCommand, type, aMessageSent), aControlID);
        }

        private void LoadSetListReturnContent(UIACommand aCommand, ReturnType type, object aControlID, object aMessageSent, string aMessageReturn)
        {
            List<Set> setList;
            // The reply must yield a list, since it is iterated without a null check. Only IDs are
            // pushed before the whole list goes to the sender's control.
            UIAXML.Read(aMessageReturn, out setList);
            foreach (Set tmpSet in setList)
            {
                UpdateSetID(tmpSet);
            }
            ExecuteInUI(CommandReturnHeader(aCommand, type, aControlID, aMessageSent), setList);

        }

        private void GetDayWorkloadReturnContent(UIACommand aCommand, ReturnType type, object aControlID, object aMessageSent, string aMessageReturn)
        {
            List<SnapshotStat> DayLoads;
            // Snapshots are read with the shared workload reader rather than UIAXML and passed
            // unchanged to the caller's control.
            SQLWorkloadXML.ReadSnapshots(aMessageReturn, out DayLoads);
            ExecuteInUI(CommandReturnHeader(aCommand, type, aControlID, aMessageSent), DayLoads);
        }

        /// <summary>
        /// aControlID is not used; the same set is always sent to both the Collect panel and the
        /// Process panel.
        /// </summary>
        private void UIAMainContent(UIACommand aCommand, ReturnType type, object aControlID, object aMessageSent, Set aSet)
        {
            ExecuteInUI(CommandReturnHeader(aCommand, type, UIAControl.Collect, aMessageSent), aSet);
            ExecuteInUI(CommandReturnHeader(aCommand, type, UIAControl.Process, aMessageSent), aSet);
        }

        #region TWinBaseController handlers

        public override void ProcessUsageStatisticsCollection(object aCommand, object aMessage)
        {
            // Maps commands to usage hooks. Commands not listed, and scan types other than the
            // three shown, trigger no hook.
            if ((TSQLSvrCommonUtil.IsCommand<UIACommand>(aCommand)))
            {
                UIACommand cmd = TSQLSvrCommonUtil.ExtractCommand<UIACommand>(aCommand);
                Set currentSet = aMessage as Set;
                ScanCriteria sc;

                switch (cmd)
                {
                    case UIACommand.StartCollect:
                        UsageStatistics_OptimizeIndexes_StartCollectSQL();
                        break;
                    case UIACommand.ResetCollect:
                        UsageStatistics_OptimizeIndexes_ReuseOptimizeIndexesSession();
                        break;

                    case UIACommand.Scan:
                        // Scan expects a Set message, since ScanCriteria is read from currentSet
                        // without a null check.
                        sc = currentSet.ScanCriteria;
                        switch (sc.Type)
                        {
                            case ScanType.Code:
                                UsageStatistics_OptimizeIndexes_ScanCode_Clipboard();
                                break;

                            case ScanType.SQLFile:
                                UsageStatistics_OptimizeIndexes_ScanCode_File();
                                break;

                            case ScanType.DBObject:
                                UsageStatistics_OptimizeIndexes_ScanCode_DBObject();
                                break;
                        }
                        break;
                    case UIACommand.WorkflowToSQLLab:
                        // A null message records nothing. A WFSSQLToLab message is counted as the
                        // SQL-rewrite route, and any other message as the plan-control route.
                        if (aMessage != null)
                        {
                            if (aMessage is WFSSQLToLab)
                            {
                                UsageStatistics_Workflow_OptimizeIndexes_To_SQLRewrite();
                            }
                            else
                            {
                                UsageStatistics_Workflow_OptimizeIndexes_To_PlanControl();
                            }
                        }
                        break;
                    case UIACommand.SetSchedule:
                        // Scheduling and starting index search each record their own event plus
                        // the shared major-use event.
                        UsageStatistics_OptimizeIndexes_Main_StartSchedule();
                        UsageStatistics_MajorUse_OptimizeIndexes();
                        break;
                    case UIACommand.StartIndex:
                        UsageStatistics_OptimizeIndexes_Main_StartIndexSearching();
                        UsageStatistics_MajorUse_OptimizeIndexes();
                        break;
                    case UIACommand.StartSchedule:
                        UsageStatistics_OptimizeIndexes_SchedulerUpRunning();
                        break;
                }
            }
        }

        private void UsageStatistics_OptimizeIndexes_StartCollectSQL()
        {
        }

        private void UsageStatistics_OptimizeIndexes_ScanCode_Clipboard()
        {
        }

        private void UsageStatistics_OptimizeIndexes_ScanCode_DBObject()
        {
        }

        private void UsageStatistics_OptimizeIndexes_ScanCode_File()
        {
        }

        private void UsageStatistics_Workflow_OptimizeIndexes_To_PlanControl()
        {
        }

        private void UsageStatistics_Workflow_OptimizeIndexes_To_SQLRewrite()
        {
        }

        private void UsageStatistics_MajorUse_OptimizeIndexes()
        {
        }

        private void UsageStatistics_OptimizeIndexes_ReuseOptimizeIndexesSession()
        {
        }

        private void UsageStatistics_OptimizeIndexes_Main_StartSchedule()
        {
        }

        private void UsageStatistics_OptimizeIndexes_Main_StartIndexSearching()
        {
        }

        private void UsageStatistics_OptimizeIndexes_SchedulerUpRunning()
        {
        }
        #endregion        
    }
}
