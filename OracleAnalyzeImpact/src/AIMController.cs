/*
 * Routes Analyze Impact commands between the UI controls and a single engine, in two ways.
 * Requests in ProcessUIRequest are wrapped in a Command XML element, run at once through
 * ExecuteInEngine, checked for error replies and parsed into Sets, criteria lists, DDL or
 * tablespace lists for the caller. Requests in ProcessUIRequest_Dispatcher are queued to a
 * dispatcher; each reply then comes back through ProcessEngineRequest, which classifies it with
 * GetMessageType, parses it and sends the result to one or more UI controls through ExecuteInUI
 * with a CommandReturnHeader. GetInstance holds one shared controller, ProcessCreateActualCOM
 * creates its engine, and FPerSetDQueues picks a dispatcher queue from each set's ID. Selected
 * commands also send usage feature events.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLWorkload;
using ZenmeMex.Common.Business.CollectUserStatistics;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.DebugLog;
using ZenmeMex.MessageBox;
using ZenmeMex.Oracle.ConnectionPoolWrapper;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    /// <summary>
    /// Controller.
    /// </summary>
    internal class AIMController : TWinBaseController
    {
        /// <summary>
        /// Assigned by ProcessCreateActualCOM and also held as the only element of EngineObject.
        /// </summary>
        AIMEngine CurrentAIMEngine = null;
        /// <summary>
        /// Always built with exactly one element, so the 0 returned by ProcessGetEngineQueue always
        /// selects CurrentAIMEngine.
        /// </summary>
        private TSQLTuningBaseCOMWrapper[] EngineObject;

        // More number of Dispatcher Queue will exist if we analyze using given Engine.
        //   Not like SearchSQL, because that uses Given SQL Engine.
        //   However, this Engine cannot.
        const int NumDispatcherQueue    = 1;
        /// <summary>
        /// Maps a set ID and command to a dispatcher queue index; it is given AddDispatcherQueue so
        /// it can open queues beyond the single one passed to the base class.
        /// </summary>
        private PerSetDQueues FPerSetDQueues;

        /// <summary>
        /// Shared by every caller of GetInstance; once created it is never replaced.
        /// </summary>
        private static AIMController FInstance = null;
        public static AIMController GetInstance(TExecuteInUI tExecuteInUI)
        {
            // Only the first call creates the controller; later calls return that same object, and
            // the TExecuteInUI they pass is not used.
            FInstance = FInstance ?? new AIMController(tExecuteInUI);
            return FInstance;
        }



        /// <summary>
        /// The base class starts with NumDispatcherQueue (one) queue, which serves as the common
        /// queue; per-set queues are added later through FPerSetDQueues.
        /// </summary>
        private AIMController(TExecuteInUI aExecuteInUI)
            : base(TMessageLocation.AIM, aExecuteInUI, NumDispatcherQueue)
        {
            // Registers the connection-profile check the base class runs for dispatched work.
            SetDispatcherProfileCheckDelegate(TConnectionManager.FormCheckProfile);

            // The AddDispatcherQueue method group is passed as a delegate, so FPerSetDQueues can
            // add queues to this controller whenever it needs a new one.
            FPerSetDQueues = new PerSetDQueues(AddDispatcherQueue);
        }




        #region Requests
        // Indicate which Dispatcher Queue this message uses.
        public override int ProcessGetDispatcherQueue(object aCommand,
                                                      object aContext)
        {
            // Fallback: commands that are not AIM commands, or that have no UniqueID context, all
            // share the common queue.
            int rtnQueue = PerSetDQueues.CommonDQueueIdx;

            if (TOracleCommonUtil.IsCommand<AIMCommand>(aCommand))
            {
                AIMCommand aimCommand = TOracleCommonUtil.ExtractCommand<AIMCommand>(aCommand);
                // A context that is not a UniqueID gives null here, and the command stays on the
                // common queue.
                UniqueID uniqueID = aContext as UniqueID;
                if (uniqueID != null)
                {
                    // Messages for the same set ID can be kept on one queue, while other sets use
                    // other queues; the command is passed too, so the choice can also depend on
                    // it.
                    rtnQueue = this.FPerSetDQueues.ChooseDQueue(uniqueID.ID, aimCommand);
                }
            }

            return rtnQueue;
        }

        // If we use more than one Dispatcher Queue, we have to choose which Engine this message uses.
        public override int ProcessGetEngineQueue(object aCommand,
                                                  TSQLTuningBaseCOMWrapper[] aEngineList)
        {
            // Only one engine exists (see ProcessCreateActualCOM), so index 0 is the only valid
            // answer.
            return 0;
        }
        
        // Create Actual COM to Dispatch Messages
        public override TSQLTuningBaseCOMWrapper[] ProcessCreateActualCOM()
        {
            // Each call makes a new engine and replaces both CurrentAIMEngine and EngineObject.
            this.CurrentAIMEngine = new AIMEngine();
            this.EngineObject = new TSQLTuningBaseCOMWrapper[1] { CurrentAIMEngine };
            return this.EngineObject;
        }
        /// <summary>
        /// Builds the XML request a dispatcher sends for a queued command; the result looks like
        /// &lt;Command Name="..." Type="Oracle"&gt;&lt;Sets&gt;...&lt;/Sets&gt;&lt;/Command&gt;.
        /// </summary>
        public override String ProcessGetXML(object aCommand,
                                             object aMessage,
                                             TGetXMLType aGetXMLType)
        {
            string strRtn = "";
            // Commands that are not AIM commands get an empty string.
            if (TOracleCommonUtil.IsCommand<AIMCommand>(aCommand))
            {
                AIMCommand aimCommand = TOracleCommonUtil.ExtractCommand<AIMCommand>(aCommand);
                switch (aimCommand)
                {
                default:
                    {
                        // For commands not listed below, XML is built only for the Normal type;
                        // any other TGetXMLType leaves the result empty.
                        if (aGetXMLType == TGetXMLType.Normal)
                        {
                            // The message must be a Set; any other type makes the cast throw.
                            strRtn = AttachtoXMLCommand(aimCommand, string.Format("<Sets>{0}</Sets>", AIMXML.Write((Set)aMessage)));
                        }
                        break;
                    }
                // Unlike the default case, this is built whatever the TGetXMLType is.
                case AIMCommand.GetDayWorkload:
                    {
                        strRtn = AttachtoXMLCommand(aimCommand, string.Format("<Sets>{0}</Sets>", AIMXML.Write((Set)aMessage)));
                        break;
                    }
                case AIMCommand.GetSGAGraph:
                    {
                        // The SGA graph argument gets its own <Set> element inside <Sets>, because
                        // Write gives only the inner content.
                        strRtn = AttachtoXMLCommand(aimCommand, string.Format("<Sets>{0}</Sets>", string.Format("<Set>{0}</Set>", SQLWorkloadSQLServerCommon.Write((SGAGraphArgument)aMessage))));
                        break;
                    }
                case AIMCommand.GetAWRSummary:
                    {
                        // The AWR summary request carries a CriteriaValueList, wrapped in
                        // <Sets><Set> the same way as the SGA graph.
                        strRtn = AttachtoXMLCommand(aimCommand, string.Format("<Sets>{0}</Sets>", string.Format("<Set>{0}</Set>", SQLWorkloadSQLServerCommon.Write((CriteriaValueList)aMessage))));
                        break;
                    }
                case AIMCommand.LoadSetList:
                    {
                        // Only start when we need to load Set List.
                        if (aGetXMLType == TGetXMLType.Normal)
                        {
                            // aMessage indicates Clean/Normal
                            Boolean bClean = false;
                            // A null or non-Boolean message is taken as Normal.
                            if (aMessage is Boolean)
                            {
                                bClean = (Boolean)aMessage;
                            }

                            // Example: a message of true gives
                            // <Sets><Set><Values>Clean</Values></Set></Sets>, and false gives the
                            // same with Normal; AttachtoXMLCommand then wraps it in the Command
                            // element.
                            strRtn = AttachtoXMLCommand(aimCommand, string.Format("<Sets>{0}</Sets>", string.Format("<Set>{0}</Set>", string.Format("<Values>{0}</Values>", bClean ? "Clean" : "Normal"))));
                        }
                        break;
                    }
                }
            }

            // Empty when the command is not an AIM command, or when its case built nothing for
            // this TGetXMLType.
            return strRtn;
        }

        // Unused any more, however, I hesitate to delete these methods.
        public override void ProcessGetPreProcInfo(object aCommand,
                                                   object aMessage,
                                                   out object aPreCommand,
                                                   out object aPreMessage)
        {
            // Out parameters must be assigned; both stay null, so no pre-processing command is
            // produced for any AIM command.
            aPreCommand = null;
            aPreMessage = null;
          
            if (TOracleCommonUtil.IsCommand<AIMCommand>(aCommand))
            {
                AIMCommand aimCommand = TOracleCommonUtil.ExtractCommand<AIMCommand>(aCommand);
            }
        }
        /// <summary>
        /// No pre-processing is done, so this handler is empty.
        /// </summary>
        public override void ProcessHandlePrePrcess(object aCommand,
                                                    object aMessage,
                                                    object aMsgRtn)
        {

        }
        #endregion
        #region Non-Dispatch Execution
        // Return null if error.
        public override object ProcessUIRequest(object aCommand,
                                                object aMessage)
        {
        //01. Non-Dispatch: NewSet, DeleteSet, LoadSetList
        //02. Usual Case: Others
        if (TOracleCommonUtil.IsCommand<AIMCommand>(aCommand))
        {
            // Runs a request at once in the engine and returns its parsed result. The first switch
            // builds the request body for the command, the engine call returns one or more XML
            // replies, any error reply ends the call with null, and the second switch turns the
            // replies into the value returned.
            string commandRequest = "";

                AIMCommand command = TOracleCommonUtil.ExtractCommand<AIMCommand>(aCommand);
            // Null when the message is not a Set, for example the List<Set> of DeleteSet or the
            // Boolean of LoadSetList.
            Set set = aMessage as Set;
            switch (command)
            {
            case AIMCommand.DeleteSet:
                {
                        // DeleteSet carries a list of sets; its written XML is used as it is, with
                        // no extra <Sets> wrapper as the other cases have.
                        commandRequest = AIMXML.Write(aMessage as List<Set>);
                    break;
                }
            case AIMCommand.GetCriteriaKeyValueList:
            case AIMCommand.GetCriteriaValueList:
                    {
                    // Both criteria requests carry a CriteriaValueList, placed in a single <Set>
                    // inside <Sets>.
                    commandRequest = string.Format("<Sets>{0}</Sets>", string.Format("<Set>{0}</Set>", SQLWorkloadSQLServerCommon.Write((CriteriaValueList)aMessage)));
                    break;
                }
            case AIMCommand.IgnoreSQLs:
                {
                        // The message must be an IgnoreSQLs object, or the cast throws.
                        commandRequest = string.Format("<Sets>{0}</Sets>", AIMXML.Write((IgnoreSQLs)aMessage));
                    break;
                }
            case AIMCommand.LoadSetList:
                {
                        // Same Clean/Normal rule as in ProcessGetXML: anything but a Boolean true
                        // means Normal.
                        Boolean bClean = false;
                        if (aMessage is Boolean)
                        {
                            bClean = (Boolean)aMessage;
                        }

                        commandRequest = string.Format("<Sets>{0}</Sets>", string.Format("<Set>{0}</Set>", string.Format("<Values>{0}</Values>", bClean ? "Clean" : "Normal")));

                    break;
                }
default:
        {
            // Every other command sends its single Set; if the message was not a Set, a null is
            // written.
            commandRequest = string.Format("<Sets>{0}</Sets>", AIMXML.Write(set));
        break;
        }
        }

        // The request is the body from above inside the Command element; the engine can return
        // several XML strings, and each is logged before any is checked.
        List<string> xmlMsg = ExecuteInEngine(command, aMessage, AttachtoXMLCommand(command, commandRequest));

        foreach (string oneMsg in xmlMsg)
            {
                TLogMessage.SendLog(LogCategory.AIM, "AIMController Non-Dispatch returns: " + oneMsg);
            }


        //
        // For Usual Cases, we need to handle errors in specific case.
        // Because Some Errors need throw Exception, and some error messages needs to be Logged.
        // At last, No Matter what to do, Return every time when we get Errors.
        //
        foreach (string returnMessage in xmlMsg)
            {
                // A reply that loads as a non-dispatch error becomes an Exception; any other reply
                // gives null.
                Exception ex = IsErrorMessage(returnMessage);

                if (ex != null)
                {
                // Only NewSet errors reach the user in a message box; errors of the criteria and
                // tablespace requests go to the exception handler; errors of other commands are
                // not reported here.
                switch (command)
                {
                    case AIMCommand.NewSet:
                    {
                            TLogMessage.SendError(LogCategory.AIM, ex.Message);

                            ShowMessage.Error(ex.Message, MessageBoxButtons.OK);
                        break;
                    }
                    case AIMCommand.GetCriteriaValueList:
                    case AIMCommand.GetCriteriaKeyValueList:
                    case AIMCommand.GetTablespaceList:
                    {
                        TLogMessage.HandleException(LogCategory.AIM, ex);
                        break;
                    }
                }

                // The first error reply ends the call with null, so later replies are not checked
                // and no UI update is made.
                return null;
            }
        }

        // Reached only when no reply was an error; here the replies are turned into the return
        // value or into UI updates.
        switch (command)
        {
            case AIMCommand.ModifySetName:
            {
                    // Uses the Set that was sent, not a parsed reply; after this the method
                    // reaches its final return of null.
                    UpdateSetName(set);
                break;
            }
            case AIMCommand.ModifyCollectCriteria:
            {
                // Like ModifySetName, this sends the sent Set's state to the screens and then
                // returns null.
                UpdateSetState(set);
                break;
            }
            case AIMCommand.GetCriteriaValueList:
            case AIMCommand.NewIndex:
                {
                    CriteriaValueList values;
                    // Only the first reply is parsed; NewIndex replies are read as a
                    // CriteriaValueList as well.
                    AIMXML.ReadValues(xmlMsg[0], out values);
                    return values;
            }
            case AIMCommand.GetCriteriaKeyValueList:
            {
                    CriteriaValueList values = null;
                    // Key/value criteria use their own reader; again only the first reply is used.
                    SQLWorkloadSQLServerCommon.ReadKeyValues(xmlMsg[0], out values);
                    return values;
                }
            case AIMCommand.GetDDL:
            {
                string ddl;
                    // The DDL text is read from the first reply only.
                    SQLWorkloadSQLServerCommon.ReadDDL(xmlMsg[0], out ddl);
                return ddl;
            }
            case AIMCommand.GetTablespaceList:
            {
                List<string> tablespaces;
                    // The tablespace names are read from the first reply only.
                    SQLWorkloadSQLServerCommon.ReadTablespaces(xmlMsg[0], out tablespaces);
                return tablespaces;
            }
            case AIMCommand.GetOutlineCategory:
            {
                 // The outline category is read from the first reply only.
                 return AIMXML.ReadOutlinesCategory(xmlMsg[0]);
                }
                case AIMCommand.LoadSetList:
                {
                    // Sets from all replies are merged into one list; a reply that reads as null
                    // adds nothing, so the list can be empty.
                    List<Set> setRtn = new List<Set>();
                    foreach (string returnMessage in xmlMsg)
                {
                        List<Set> oneRtn;
                        AIMXML.Read(returnMessage, out oneRtn);

                        if (oneRtn != null)
                        {
                            setRtn.AddRange(oneRtn);
                        }
                    }

                    foreach (Set eachSet in setRtn)
                    {
                        // For a set list only the IDs are sent to the UI, not names or states.
                        UpdateSetID(eachSet);
                    }
                    return setRtn;
                }
                default:
                {
                    // Each reply is read as one Set; replies that read as null are skipped, and
                    // each Set found is sent to every screen that shows a part of it.
                    List<Set> setsRtn = new List<Set>();
                    foreach (string returnMessage in xmlMsg)
                    {
                        Set oneSet;
                        AIMXML.Read(returnMessage, out oneSet);

                        if (oneSet != null)
                        {
                            setsRtn.Add(oneSet);
                            UpdateSetID(oneSet);
                            UpdateSetName(oneSet);
                            UpdateSetState(oneSet);
                            UpdateSetConnectionProfile(oneSet);
                            UpdateSQLCounters(oneSet);
                            UpdateErrorMessage(oneSet);
                            UpdateValidatePlanStatus(oneSet);
                        }
                    }
                    return setsRtn;
                }
        }
        }

            // Reached for commands that are not AIM commands, and after ModifySetName or
            // ModifyCollectCriteria.
            return null;
        }
        #endregion

        #region Dispatch Execution
        /// <summary>
        /// Sends a command to be carried out later by a dispatcher. It always returns null; the
        /// results come back one reply at a time through ProcessEngineRequest.
        /// </summary>
        public override object ProcessUIRequest_Dispatcher(object aCommand,
                                                           object aMessage)
        {
            if (TOracleCommonUtil.IsCommand<AIMCommand>(aCommand))
            {
                AIMCommand command = TOracleCommonUtil.ExtractCommand<AIMCommand>(aCommand);
                Set set = aMessage as Set;

                switch (command)
                {
                    case AIMCommand.Scan:
                    case AIMCommand.StartCollect:
                    case AIMCommand.Analyze:
                        {
                            // The sent set's connection profile is pushed to the screens before
                            // the work is queued.
                            UpdateSetConnectionProfile(set);
                            // One empty name, one command and one message are queued;
                            // ProcessGetDispatcherQueue then picks the queue from the UniqueID
                            // context and ProcessGetXML builds the request.
                            ExecuteInDispatcher(new string[] { "" }, new object[] { aCommand }, new object[] { aMessage }, false);
                            break;
                        }
                    case AIMCommand.Abort:
                    {
                        // ProcessAbortRequest marks as Aborting every dispatcher whose context Set
                        // has the ID of the Set sent with Abort.
                        AbortAndReturn(aCommand,
                                       aMessage);
                        break;
                    }
                    case AIMCommand.WorkflowToSQLLab:
                    {
                            // The usage event is recorded first, from the WFSSQLToLab mode of the
                            // message.
                            ProcessUsageStatisticsCollection(aCommand, aMessage);

                        // Hands the message to another controller at once instead of queuing it
                        // here.
                        ExecuteInControllerImmediately(TMessageLocation.TCCW, WorkflowControllerCommandType.RerunTCC, aMessage);
                        break;
                    }
                    case AIMCommand.WorkflowToQueue:
                    {
                        // The usage event for the queue hand-over is recorded first, then the
                        // message goes to the Queue controller.
                        ProcessUsageStatisticsCollection(aCommand, aMessage);

                        ExecuteInControllerImmediately(TMessageLocation.Queue, WorkflowControllerCommandType.AnalyzeImpact, aMessage);
                        break;
                    }
                    case AIMCommand.WorkflowToInspector:
                    {
                        // No usage event is sent for this hand-over.
                        ExecuteInControllerImmediately(TMessageLocation.Inspector, WorkflowControllerCommandType.RerunInspector, aMessage);
                        break;
                    }
                    default:
                    {
                        // Engine: Common COM / Dispatcher: Set
                            ExecuteInDispatcher(new string[] { "" }, new object[] { aCommand }, new object[] { aMessage }, false);
                        break;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// No linked-up dispatch is done for AIM commands, so this always returns null.
        /// </summary>
        public override object ProcessUIRequest_DispatcherLinkup(object aCommand,
                                                                 object aMessage)
        {
            return null;
        }
        #endregion


        #region ProcessEngineRequest



        /// <summary>
        /// Turns the type of an engine reply into a ReturnType. A Content reply that loads as a
        /// non-dispatch error becomes ProgressError, with the error given in outError; any type not
        /// listed becomes Unknown.
        /// </summary>
        private ReturnType GetMessageType(string aMessageReturn,
                                          out Exception outError)
        {
            outError = null;
            switch (TXMLOperator.getMessageType(aMessageReturn))
            {
                case TMessageType.Content:
                    {
                        outError = IsErrorMessage(aMessageReturn);
                        if (outError == null)
                        {
                            return ReturnType.ProgressContent;
                        }
                        else
                        {
                            return ReturnType.ProgressError;
                        }
                    }
                case TMessageType.Engine_Error:
                    {
                        return ReturnType.Error;
                    }
                case TMessageType.Dispatcher_Wait:
                    {
                        return ReturnType.ProgressNotTimely;
                    }
                case TMessageType.Complete:
                    {
                        return ReturnType.Complete;
                    }
            }

            // ProcessEngineRequest has no case for Unknown, so such replies are only logged.
            return ReturnType.Unknown;
        }

        /// <summary>
        /// Handles one dispatcher reply: it logs the reply, works out its ReturnType and sends the
        /// result to the UI. The returned string is always empty.
        /// </summary>
        public override String ProcessEngineRequest(object aCommand,
                                                    object aMessageSent,
                                                    string aMessageReturn)
        {
            string strRtn = "";

            TLogMessage.SendLog(LogCategory.AIM, "AIMController Dispatch returns: " + aMessageReturn);

            if (TOracleCommonUtil.IsCommand<AIMCommand>(aCommand))
            {
                AIMCommand simCommand = TOracleCommonUtil.ExtractCommand<AIMCommand>(aCommand);
                // The caller's control ID tells the UI which control gets the reply.
                Object objUserControlID = ((TCommandWithCallerID)aCommand).UserControlID;

                Exception errorMessage;
                ReturnType nType = GetMessageType(aMessageReturn, out errorMessage);

                switch (nType)
                {

                    case ReturnType.ProgressContent:
                        {
                            // Content replies are parsed by command: workload, AWR and SGA replies
                            // as snapshot lists, set lists as lists of Sets, and everything else
                            // as a single Set.
                            switch (simCommand)
                            {
                                case AIMCommand.GetAWRSummary:
                                case AIMCommand.GetDayWorkload:
                                case AIMCommand.GetSGAGraph:
                                    {
                                        GetDayWorkloadReturnContent(simCommand,
                                                                    nType,
                                                                    objUserControlID,
                                                                    aMessageSent,
                                                                    aMessageReturn);

                                        break;
                                    }
                                case AIMCommand.LoadSetList:
                                    {
                                    LoadSetListReturnContent(simCommand,
                                                                 nType,
                                                                 objUserControlID,
                                                                 aMessageSent,
                                                                 aMessageReturn);
                                        break;
                                    }
                                default:
                                    {
                                        SingleSetProgress(simCommand,
                                                          nType,
                                                          objUserControlID,
                                                          aMessageSent,
                                                          aMessageReturn);
                                        break;
                                    }
                            }
                            break;
                        }
                    case ReturnType.ProgressError:
                        {
                            // The failing set's tab gets focus first, so the error header below is
                            // shown on the set that caused it.
                            ExecuteInUI(new TCommandWithCallerID(ControllerAction.FocusSet, AIMControl.Tab), 
                                        aMessageSent);
                            NonContentProgressUsualCase(simCommand,
                                                        nType,
                                                        objUserControlID,
                                                        aMessageSent);
                            break;
                        }
                    case ReturnType.Error:
                    case ReturnType.ProgressNotTimely:
                    case ReturnType.Complete:
                        {
                            // These replies carry no content to parse, so only the command header
                            // goes back, with the sent message as payload.
                            NonContentProgressUsualCase(simCommand,
                                                        nType,
                                                        objUserControlID,
                                                        aMessageSent);
                            break;
                        }
                }
            }

            return strRtn;
        }


        
        /// <summary>
        /// Sends the header for a reply that has no content; the payload is the message that was
        /// sent, so the UI can tell which set it belongs to.
        /// </summary>
        private void NonContentProgressUsualCase(AIMCommand action,
                                                 ReturnType type,
                                                 object controlID,
                                                 object aMessageSent)
        {
            ExecuteInUI(CommandReturnHeader(action,
                                            type,
                                            controlID,
                                            aMessageSent),
                        aMessageSent);
        }

        /// <summary>
        /// Reads a progress reply as one Set, sends each field that is present to the screens that
        /// show it, and then sends the reply itself. If the reply does not read as a Set, nothing
        /// is sent.
        /// </summary>
        private void SingleSetProgress(AIMCommand aCommand,
                                       ReturnType type,
                                       object aControlID,
                                       object aMessageSent,
                                       string aMessageReturn)
        {
            Set setRtn;
            AIMXML.Read(aMessageReturn, out setRtn);

            if (setRtn != null)
            {
                UpdateSetID(setRtn);
                UpdateSetName(setRtn);
                UpdateSetState(setRtn);
                UpdateSetConnectionProfile(setRtn);
                UpdateSQLCounters(setRtn);
                UpdateErrorMessage(setRtn);
                UpdateValidatePlanStatus(setRtn);

                switch (aCommand)
                {
                    // The main long-running steps report to the Collect, Process and ProgressLog
                    // controls at once; any other command reports only to the control that asked.
                    case AIMCommand.StartCollect:
                    case AIMCommand.Resume:
                    case AIMCommand.Analyze:
                    case AIMCommand.ValidateSQL:
                    {
                        AIMMainContent(aCommand,
                                        type,
                                        aControlID,
                                        aMessageSent,
                                        setRtn);
                        break;
                    }
                    default:
                    {
                        ExecuteInUI(CommandReturnHeader(aCommand,
                                                        type,
                                                        aControlID,
                                                        aMessageSent),
                                    setRtn);
                        break;
                    }
                }
            }
        }
        #endregion

        #region ProcessUIRequest
        /// <summary>
        /// A null name means the reply did not carry one, and the screens keep the name they show;
        /// otherwise it goes to the Tab and Process controls.
        /// </summary>
        private void UpdateSetName(Set aSet)
        {
            if (aSet.Name != null)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetName, AIMControl.Tab), 
                                 aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetName, AIMControl.Process), 
                                 aSet);
            }
        }
        /// <summary>
        /// A state change goes to six controls, in this order: Tab, CollectCriteria, Collect,
        /// Process, SetList and Desc.
        /// </summary>
        private void UpdateSetState(Set aSet)
        {
            // None is "no state in this reply", so the screens keep their current state.
            if (aSet.State != SetState.None)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, AIMControl.Tab), aSet);

                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, AIMControl.CollectCriteria), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, AIMControl.Collect), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, AIMControl.Process), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, AIMControl.SetList), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetState, AIMControl.Desc), aSet);
            }
        }

        /// <summary>
        /// Only the ID string is sent, not the Set, and only to Desc; a null or empty ID sends
        /// nothing.
        /// </summary>
        private void UpdateSetID(Set aSet)
        {
            if (!string.IsNullOrEmpty(aSet.ID))
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSetID, AIMControl.Desc), aSet.ID);
            }
        }

        /// <summary>
        /// A null profile means no change; otherwise the MainMid and SetList controls are updated.
        /// </summary>
        private void UpdateSetConnectionProfile(Set aSet)
        {
            if (aSet.ConnectionProfile != null)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateConnectionProfile, AIMControl.MainMid), aSet);
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateConnectionProfile, AIMControl.SetList), aSet);
            }
        }
        
        /// <summary>
        /// Counters go only to the Collect control, and only when the reply has them.
        /// </summary>
        private void UpdateSQLCounters(Set aSet)
        {
            if (aSet.SQLCounters != null)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateSQLCounters, AIMControl.Collect), aSet);
            }
        }

        /// <summary>
        /// An error message in a Set goes to the Collect control; null means there is nothing to
        /// show.
        /// </summary>
        private void UpdateErrorMessage(Set aSet)
        {
            if (aSet.ErrorMessage != null)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateErrorMessage, AIMControl.Collect), aSet);
            }
        }

        /// <summary>
        /// Idle_Done is treated as nothing to report; every other status is sent to the Collect
        /// control.
        /// </summary>
        private void UpdateValidatePlanStatus(Set aSet)
        {
            if (aSet.ValidatePlanStatus != ValidatePlanStatus.Idle_Done)
            {
                this.ExecuteInUI(new TCommandWithCallerID(ControllerAction.UpdateValidatePlanStatus, AIMControl.Collect), aSet);
            }
        }
        #endregion

        #region ProcessBroadcast
        // Broadcasts are Handled by Engine Dispatcher, not Controller
        // Because if Command was Aborted, Broadcast Doesn't need to be called.
        public override object ProcessBroadcastRequest(object aCommand,
                                                       object aMessage)
        {
            return null;
        }
        #endregion

        // No other module sends AIM a controller request; such a message is not answered.
        public override object ProcessControllerRequest(object aCommand, object aMessage)
        {
            return null;
        }

        #region ProcessHandle OnProgress/OnComplete/Abort/Pause
        public override void ProcessOnProgressHandle(object aCommand,
                                                     object aMessage,
                                                     string aXMLReturn,
                                                     TActionInDispatcher DispatcherAction)
        {
        }
        public override void ProcessOnCompleteHandle(ref object aCommand,
                                                     ref object aMessage,
                                                     string aXMLReturn,
                                                     TActionInDispatcher DispatcherAction)
        {
            // Both ref arguments are cleared for the caller.
            aCommand = null;
            aMessage = null;

            if (TOracleCommonUtil.IsCommand<AIMCommand>(aCommand))
            {
                AIMCommand mainMessage = (AIMCommand)((TCommandWithCallerID)(aCommand)).ActionCommand;

                aCommand = null;
            aMessage = null;
            }
        }
        /// <summary>
        /// Sets every dispatcher whose context is a Set with the same ID as the message's Set to
        /// Aborting. Dispatchers whose context is not a Set are skipped, and commands other than
        /// Abort do nothing. The dispatcher list must be a List&lt;ADispatcher&gt; and the message
        /// a Set, or the casts throw.
        /// </summary>
        public override void ProcessAbortRequest(object aCommand,
                                                 object aMessage,
                                                 object aDispatcherList)
        {
            if (TOracleCommonUtil.IsCommand<AIMCommand>(aCommand))
            {
                AIMCommand mainMessage = (AIMCommand)((TCommandWithCallerID)(aCommand)).ActionCommand;
                List<ADispatcher> aimDispatcherList = (List<ADispatcher>)aDispatcherList;
                Set aimMessage = (Set)aMessage;

                switch (mainMessage)
                {
                    case AIMCommand.Abort:
                    {
                        foreach (ADispatcher aimDispatcher in aimDispatcherList)
                        {
                            Set userMessage = aimDispatcher.Context as Set;
                            if (userMessage != null)
                            {
                                if (aimMessage.ID == userMessage.ID)
                                {
                                    aimDispatcher.Action = TActionInDispatcher.Aborting;
                                }
                            }
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Pausing is not handled for AIM commands.
        /// </summary>
        public override void ProcessPauseRequest(object aCommand,
                                                 object aMessage,
                                                 object aDispatcherList)
        { 
        }
        #endregion
        #region ProcessUpdate XML/Abort
        /// <summary>
        /// Tab changes need no work in this controller.
        /// </summary>
        public override void ProcessUpdateActiveTab(string aXML)
        {
        }

        public override void ProcessAbortHandle(object aDispatcherList)
        {
        }
        #endregion
        /// <summary>
        /// Tries to load the reply as a non-dispatch error; if it loads, that error object itself
        /// is returned as the Exception, and otherwise null means the reply is not an error.
        /// </summary>
        private Exception IsErrorMessage(string aXML)
        {
            TNonDispatchCOMError nonDispatchError = new TNonDispatchCOMError();
            if (nonDispatchError.loadXML(aXML))
            {
                return nonDispatchError;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Wraps a body in the Command element named from the AIM command; for any command that is
        /// not an AIM command the result is an empty string.
        /// </summary>
        private string AttachtoXMLCommand(object aCommand,
                                          string aXML)
        {
            string strRtn = "";
            if (TOracleCommonUtil.IsCommand<AIMCommand>(aCommand))
            {
                AIMCommand aimCommand = TOracleCommonUtil.ExtractCommand<AIMCommand>(aCommand);
                // Example: a body B gives <Command Name="N" Type="Oracle">B</Command>, where N is
                // the name AIMString.From gives for the command. The body is not escaped here.
                strRtn = string.Format("<Command Name=\"{0}\" Type=\"Oracle\">{1}</Command>", AIMString.From(aimCommand), aXML);
            }

            return strRtn;
        }

        //
        // Return Message helper.
        //


        /// <summary>
        /// controlID, aMessageSent => will be used differently.
        /// </summary>
        private TCommandWithCallerID CommandReturnHeader(AIMCommand aCommand,
                                                         ReturnType aType,
                                                         object aControlID,
                                                         object aMessageSent)
        {
            // The header carries the command, the reply type and the sent message; the control ID
            // chooses which UI control gets it.
            return new TCommandWithCallerID(new CommandReturn(aCommand,
                                                              aType,
                                                              aMessageSent),
                                            aControlID);
        }
        /// <summary>
        /// Reads a set-list reply, sends each set's ID to the Desc control, and then sends the
        /// whole list to the control that asked.
        /// </summary>
        private void LoadSetListReturnContent(AIMCommand aCommand,
                                              ReturnType type,
                                              object aControlID,
                                              object aMessageSent,
                                              string aMessageReturn)
        {
            List<Set> setRtn;
            AIMXML.Read(aMessageReturn, out setRtn);
            foreach (Set eachSet in setRtn)
            {
                UpdateSetID(eachSet);
            }

            ExecuteInUI(CommandReturnHeader(aCommand,
                                            type,
                                            aControlID,
                                            aMessageSent),
                        setRtn);
        }
        /// <summary>
        /// Used for workload, AWR summary and SGA graph replies alike; each is read as a list of
        /// snapshot statistics and sent to the control that asked.
        /// </summary>
        private void GetDayWorkloadReturnContent(AIMCommand aCommand,
                                                 ReturnType type,
                                                 object aControlID,
                                                 object aMessageSent,
                                                 string aMessageReturn)
        {
            List<SnapshotStat> dayWorkloads;
            SQLWorkloadXML.ReadSnapshots(aMessageReturn, out dayWorkloads);

            ExecuteInUI(CommandReturnHeader(aCommand,
                                            type,
                                            aControlID,
                                            aMessageSent),
                        dayWorkloads);
        }

        /// <summary>
        /// aControlID is not used here; the same header and Set go to the Collect, Process and
        /// ProgressLog controls, in that order.
        /// </summary>
        private void AIMMainContent(AIMCommand aCommand,
                                    ReturnType type,
                                    object aControlID,
                                    object aMessageSent,
                                    Set aSet)
        {
            ExecuteInUI(CommandReturnHeader(aCommand,
                                            type,
                                            AIMControl.Collect,
                                            aMessageSent),
                        aSet);
            ExecuteInUI(CommandReturnHeader(aCommand,
                                            type,
                                            AIMControl.Process,
                                            aMessageSent),
                        aSet);
            ExecuteInUI(CommandReturnHeader(aCommand, 
                                            type, 
                                            AIMControl.ProgressLog,
                                            aMessageSent),
                        aSet);
        }

        #region Usage Statistics

        /// <summary>
        /// Sends one or two usage feature events for selected AIM commands, chosen by the command
        /// and, for some, by a field of its message. Commands that are not listed, or enum values
        /// that are not listed, send nothing.
        /// </summary>
        public override void ProcessUsageStatisticsCollection(object aCommand, object aMessage)
        {
            if (TOracleCommonUtil.IsCommand<AIMCommand>(aCommand))
            {
                AIMCommand command = TOracleCommonUtil.ExtractCommand<AIMCommand>(aCommand);
                switch (command)
                {
                    case AIMCommand.ResetCollect:
                    {
                            UsageStatistics_AnalyzeImpact_ReuseAnalyzeImpactSession_CollectedSQLAgain();
                        break;
                    }
                    case AIMCommand.ResetAnalyze:
                    {
                        UsageStatistics_AnalyzeImpact_ReuseAnalyzeImpactSession_KeepSQL();
                        break;
                    }
                    case AIMCommand.ValidateSQL:
                    {
                            UsageStatistics_AnalyzeImpact_ResumeValidateSQL();
                        break;
                    }
                    case AIMCommand.ModifyCollectCriteria:
                        {
                            Set userData = aMessage as Set;
                            // A message that is not a Set, or that has no collect criteria,
                            // records no source event.
                            if (userData != null && userData.CollectCriteria != null)
                        {
                                switch (userData.CollectCriteria.Source)
                            {
                                case CollectSource.AWR:
                                    {
                                            UsageStatistics_AnalyzeImpact_ChooseSource_AWR();
                                        break;
                                    }
                                    case CollectSource.PA:
                                    {
                                            UsageStatistics_AnalyzeImpact_ChooseSource_PA();
                                        break;
                                    }
                                    case CollectSource.SQLArea:
                                    {
                                            UsageStatistics_AnalyzeImpact_ChooseSource_SQLArea();
                                        break;
                                    }
                                    case CollectSource.Manual:
                                    {
                                            UsageStatistics_AnalyzeImpact_ChooseSource_ScanCode();
                                            break;
                                        }
                                }
                            }

                        break;
                    }
                    case AIMCommand.NewSet:
                        {
                            // The event depends on the analysis type chosen for the new set.
                            Set userData = aMessage as Set;
                            if (userData != null)
                            {
                                switch (userData.AnalyzeType)
                            {
                                case AnalyzeType.DatabaseVersion:
                                    {
                                            UsageStatistics_AnalyzeImpact_Create_DatbaseVersion();
                                        break;
                                    }
                                case AnalyzeType.Indexing:
                                    {
                                            UsageStatistics_AnalyzeImpact_Create_Indexing();
                                        break;
                                    }
                                case AnalyzeType.ParametersChanges:
                                    {
                                            UsageStatistics_AnalyzeImpact_Create_ParametersChanges();
                                        break;
                                    }
                                    case AnalyzeType.Custom:
                                    {
                                            UsageStatistics_AnalyzeImpact_Create_Custom();
                                            break;
                                        }
                                }
                            }

                        break;
                    }
                    case AIMCommand.Analyze:
                    {
                            // Analyze records two events: the main Analyze use and the major-use
                            // count.
                            UsageStatistics_AnalyzeImpact_Main_Analyze();
                            UsageStatistics_MajorUse_AnalyzeImpact();
                        break;
                    }
                    case AIMCommand.WorkflowToSQLLab:
                        {
                            // Only a WFSSQLToLab message carries the lab mode; any other message
                            // sends no event.
                            if (aMessage is WFSSQLToLab)
                            {
                                switch (((WFSSQLToLab)aMessage).Mode)
                                {
                                    case LabMode.SQLRewrite:
                                        {
                                            UsageStatistics_Workflow_AnalyzeImpact_to_SQLRewrite();
                                            break;
                                        }
                                    case LabMode.PlanControl:
                                        {
                                            UsageStatistics_Workflow_AnalyzeImpact_to_PlanControl();
                                            break;
                                        }
                                }
                            }
                        break;
                    }
                    case AIMCommand.WorkflowToQueue:
                    {
                        UsageStatistics_Workflow_AnalyzeImpact_to_BatchOptimize();
                        break;
                    }
                    case AIMCommand.Scan:
                        {
                            // The event depends on where the scanned code came from: clipboard,
                            // file or database object.
                            Set userData = aMessage as Set;
                            if (userData != null)
                        {
                                switch (userData.ScanCriteria.Type)
                            {
                                case ScanType.Clipboard:
                                    {
                                        UsageStatistics_AnalyzeImpact_ScanCode_Clipboard();
                                        break;
                                    }
                                case ScanType.File:
                                    {
                                        UsageStatistics_AnalyzeImpact_ScanCode_File();
                                        break;
                                    }
                                case ScanType.DBObject:
                                    {
                                        UsageStatistics_AnalyzeImpact_ScanCode_DBObject();
                                        break;
                                    }
                                }
                            }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Each helper below sends one feature event in the AnalyzeImpact category with its own
        /// fixed label.
        /// </summary>
        private void UsageStatistics_AnalyzeImpact_ReuseAnalyzeImpactSession_CollectedSQLAgain()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact ReuseAnalyzeImpactSession CollectedSQLAgain");
        }

        private void UsageStatistics_AnalyzeImpact_ReuseAnalyzeImpactSession_KeepSQL()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact ReuseAnalyzeImpactSession KeepSQL");
        }

        private void UsageStatistics_AnalyzeImpact_ResumeValidateSQL()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact ResumeValidateSQL");
        }

        private void UsageStatistics_AnalyzeImpact_ChooseSource_AWR()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact ChooseSource AWR");
        }

        private void UsageStatistics_AnalyzeImpact_ChooseSource_ScanCode()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact ChooseSource ScanCode");
        }

        private void UsageStatistics_AnalyzeImpact_ChooseSource_PA()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact ChooseSource PI");
        }

        private void UsageStatistics_AnalyzeImpact_ChooseSource_SQLArea()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact ChooseSource SQLArea");
        }

        private void UsageStatistics_AnalyzeImpact_Create_DatbaseVersion()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact Create DatbaseVersion");
        }

        private void UsageStatistics_AnalyzeImpact_Create_Indexing()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact Create Indexing");
        }

        private void UsageStatistics_AnalyzeImpact_Create_ParametersChanges()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact Create ParametersChanges");
        }

        private void UsageStatistics_AnalyzeImpact_Create_Custom()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact Create Custom");
        }

        private void UsageStatistics_MajorUse_AnalyzeImpact()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "MajorUse AnalyzeImpact");
        }

        private void UsageStatistics_AnalyzeImpact_Main_Analyze()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Main AnalyzeImpact Analyze");
        }

        private void UsageStatistics_Workflow_AnalyzeImpact_to_SQLRewrite()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Workflow AnalyzeImpact to SQLRewrite");
        }

        private void UsageStatistics_Workflow_AnalyzeImpact_to_PlanControl()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Workflow AnalyzeImpact to PlanControl");
        }

        private void UsageStatistics_Workflow_AnalyzeImpact_to_BatchOptimize()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "Workflow AnalyzeImpact to BatchOptimize");
        }

        private void UsageStatistics_AnalyzeImpact_ScanCode_Clipboard()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact ScanCode Clipboard");
        }

        private void UsageStatistics_AnalyzeImpact_ScanCode_DBObject()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact ScanCode DBObject");
        }

        private void UsageStatistics_AnalyzeImpact_ScanCode_File()
        {
            UserStatisticsCollector.Instance.SendFeatureEvent("AnalyzeImpact", "AnalyzeImpact ScanCode File");
        }

        #endregion
    }
}
