/*
 * Connects a derived controller's abstract Process* handlers to two collaborators: a MessageQueue
 * that carries messages between controllers, broadcasts and engine replies, and a Dispatcher that
 * runs work on the engine wrappers that ProcessCreateActualCOM returns. Construction wraps the
 * handlers in delegates and hands them to both objects, so after that the queue and the dispatcher
 * call back into the derived class. The dispatcher exists only when the engine list is not null,
 * so the Execute*, Abort* and status helpers guard against a missing dispatcher, while the queue
 * is always created. Engine replies come back through ReceiveMsgWithoutWait or ReceiveMsgAndWait
 * and are routed to this controller's own location.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZenmeMex.Common.DebugLog;

namespace ZenmeMex.Common
{
    /// <summary>
    /// Derived classes implement the abstract handlers and call the protected helpers. Both public
    /// constructors pass their arguments to InitializeBaseController.
    /// </summary>
    public abstract class BaseController  :IDisposable 
    {
        /// <summary>
        /// Location of this controller, and the target used when engine replies are queued back to
        /// itself. It holds the type's default value until InitializeBaseController overwrites it.
        /// </summary>
        private TMessageLocation localModule = new TMessageLocation();
        /// <summary>
        /// Created unconditionally during initialisation and set to null by Dispose(true). The
        /// controller, broadcast, receive and IsModuleOpened helpers use it without a null check.
        /// </summary>
        private MessageQueue selfMessageQueue;
        /// <summary>
        /// Stays null when ProcessCreateActualCOM returns null and is cleared by Dispose(true).
        /// Most helpers test it and then log, return null, return false or do nothing.
        /// </summary>
        private Dispatcher thisDispatcher;
        /// <summary>
        /// UI callback given to the constructor. Only ExecuteInUI invokes it.
        /// </summary>
        private TExecuteInUI FthisExecuteInUI;

        /// <summary>
        /// The setter changes only this field. The receive callbacks read the current value, but
        /// the queue and the dispatcher were built from the constructor's argument.
        /// </summary>
        public TMessageLocation MessageLocation
        {
            get { return localModule; }
            set { localModule = value; }
        }

        /// <summary>
        /// These handlers are not called directly here; InitializeBaseController wraps them in
        /// delegates. ProcessEngineRequest and ProcessControllerRequest go to the MessageQueue, and
        /// the rest go to the Dispatcher.
        /// </summary>
        public abstract string ProcessGetXML(object aCommand, object aMessage, TGetXMLType aGetXMLType);
        public abstract void ProcessOnCompleteHandle(ref object aCommand, ref object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction);
        public abstract void ProcessOnProgressHandle(object aCommand, object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction);
        /// <summary>
        /// Called once from the base constructor, before the derived constructor body runs. An
        /// override therefore cannot rely on state that the derived constructor body sets.
        /// Returning null leaves the controller without a dispatcher.
        /// </summary>
        public abstract TSQLTuningBaseCOMWrapper[] ProcessCreateActualCOM();
        public abstract void ProcessAbortRequest(object aCommand, object aMessage, object aDispatcherList);
        public abstract void ProcessPauseRequest(object aCommand, object aMessage, object aDispatcherList);
        public abstract void ProcessAbortHandle(object aDispatcherList);
        /// <summary>
        /// Besides being handed to the dispatcher, this is also called directly by GetStatusIDFor
        /// to pick the queue index for a command and context.
        /// </summary>
        public abstract int ProcessGetDispatcherQueue(object aCommand, object aContext);
        public abstract int ProcessGetEngineQueue(object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList);
        public abstract string ProcessEngineRequest(object aCommand, object aMessageSend, string aMessageReturn);
        public abstract object ProcessControllerRequest(object aCommand, object aMessage);
        /// <summary>This function will be called when User operation has been issued</summary>
        /// <param name="aCommand">Command</param>
        /// <param name="aMessage">Message</param>
        /// <returns>object - 0=no need for further processing; 1=need process</returns>
        public abstract object ProcessUIRequest(object aCommand, object aMessage);
        /// <summary>This function will be called when Dispatcher operation has been issued</summary>
        /// <param name="aCommand">Command</param>
        /// <param name="aMessage">Message</param>
        /// <returns>object - STValueHashList with STValueHash with keys commandtype, contexttype and xmlreturn</returns>
        public abstract object ProcessUIRequest_Dispatcher(object aCommand, object aMessage);
        /// <summary>This function will be called when a multiple of UILinkup operation has been issued</summary>
        /// <param name="aCommand">Command</param>
        /// <param name="aMessage">Message</param>
        /// <returns>object - STValueHashList with STValueHash with keys commandtype, contexttype and xmlreturn</returns>
        public abstract object ProcessUIRequest_DispatcherLinkup(object aCommand, object aMessage);
        /// <summary>
        /// ProcessBroadcastRequest and the ProcessUIRequest methods above are not referenced
        /// anywhere in this class.
        /// </summary>
        public abstract object ProcessBroadcastRequest(object aCommand, object aMessage);
        public abstract void ProcessUpdateActiveTab(string aXML);
        /// <summary>
        /// Wrapped as TGetPreXML for the dispatcher. Its out values are produced by the derived
        /// class, and ProcessHandlePrePrcess receives the matching pre-process result.
        /// </summary>
        public abstract void ProcessGetPreProcInfo(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage);
        public abstract void ProcessHandlePrePrcess(object aCommand, object aMessage, object aMsgRtn);

        /// <summary>
        /// The order of steps is: store the UI callback and the location, build the message queue,
        /// build the dispatcher delegates, fetch the engines, and create the dispatcher only if
        /// engines exist. Because the queue comes before the engine call, the controller and
        /// broadcast helpers still work when no dispatcher is created.
        /// </summary>
        private void InitializeBaseController(TMessageLocation aBaseModule, TExecuteInUI thisExecuteInUI, int NumOfDispatcherQueue, int[] aNumberOfThreadCountInQueue)
        {
            TLogMessage.SendLog(LogCategory.BaseController, "BaseController contrcutor : " + aBaseModule.ToString());
            
            FthisExecuteInUI = thisExecuteInUI;
            localModule = aBaseModule;
            // creat handle       
            TMessageFlushOut1 Flush1Delg = new TMessageFlushOut1(ProcessEngineRequest);
            TMessageFlushOut2 Flush2Delg = new TMessageFlushOut2(ProcessControllerRequest);

            // create message queue for this module
            TLogMessage.SendLog(LogCategory.BaseController, "Create Message Queue for " + aBaseModule.ToString());
            selfMessageQueue = new MessageQueue(localModule, Flush1Delg, Flush2Delg);

            // create dispatcher
            TReceiveMessageFromEng ReceiveMsgWithoutWaitDelg = new TReceiveMessageFromEng(this.ReceiveMsgWithoutWait);
            TReceiveMessageFromEng ReceiveMsgAndWaitDelg = new TReceiveMessageFromEng(this.ReceiveMsgAndWait);
            TOnCompleteHandle OnCompleteHandleDelg = new TOnCompleteHandle(ProcessOnCompleteHandle);
            TOnProgressHandle OnProgressHandleDelg = new TOnProgressHandle(ProcessOnProgressHandle);
            TGetXML GetXMLDelg = new TGetXML(this.ProcessGetXML);
      // Bound to a virtual method with an empty body, so the dispatcher can call it even when the
      // derived class does not override it.
      TUsageStatisticsCollection UsageStatisticsCollectionDelg = new TUsageStatisticsCollection(ProcessUsageStatisticsCollection);      
            TGetPreXML GetPreProcInfoDelg = new TGetPreXML(this.ProcessGetPreProcInfo);
            THandlePreXML ProcessHandlePrePrcessDelg = new THandlePreXML(this.ProcessHandlePrePrcess);


            TLogMessage.SendLog(LogCategory.BaseController, "Start mapping COM Server.");
            // This is the only place the engine wrappers are requested, and the array is passed
            // straight to the Dispatcher.
            TSQLTuningBaseCOMWrapper[] EngineList = ProcessCreateActualCOM();
            TLogMessage.SendLog(LogCategory.BaseController, "End mapping COM Server.");

            TProcessAbortRequest AbortRequestWithRtnDelg = new TProcessAbortRequest(this.ProcessAbortRequest);
            TProcessPauseRequest PauseRequestDelg = new TProcessPauseRequest(this.ProcessPauseRequest);
            TProcessAbortHandle AbortReturnDelg = new TProcessAbortHandle(this.ProcessAbortHandle);
            TGetDispatcherQueue GetDispatcherQueueDelg = new TGetDispatcherQueue(ProcessGetDispatcherQueue);
            TGetEngineQueue GetEngineQueueDelg = new TGetEngineQueue(ProcessGetEngineQueue);
            TProcessUpdateActivePage ProcessUpdateActivePageDelg = new TProcessUpdateActivePage(ProcessUpdateActiveTab);
            // The default implementation returns the context list unchanged, cast to object.
            TBuildBatchContextToOne Delg = new TBuildBatchContextToOne(ProcessBuildBatchContextToOneContext);
            // A null engine list only produces a log entry. No exception is thrown, so
            // construction completes with thisDispatcher left null.
            if (EngineList == null)
            {
                TLogMessage.SendLog(LogCategory.BaseController, 
                    "Dispatcher unable to create as no COM engine return.");
            }
            else
            {
                TLogMessage.SendLog(LogCategory.BaseController, "Create dispatcher for " + aBaseModule.ToString());
                // The dispatcher's database type is derived from the module location. The queue
                // count and the per-queue thread counts are passed through unchanged; the
                // three-argument constructor supplies an empty array.
                thisDispatcher = new Dispatcher(TCommonTypeChange.MessageLocationToDatabaseType(aBaseModule),
                    EngineList, 
                    ReceiveMsgWithoutWaitDelg, 
                    ReceiveMsgAndWaitDelg,
                    ProcessUpdateActivePageDelg,
                    OnCompleteHandleDelg,
                    OnProgressHandleDelg,
                    GetXMLDelg,
                    UsageStatisticsCollectionDelg,
                    GetPreProcInfoDelg,
                    ProcessHandlePrePrcessDelg,
                    AbortRequestWithRtnDelg,
                    PauseRequestDelg,
                    AbortReturnDelg,
                    GetDispatcherQueueDelg,
                    GetEngineQueueDelg,
                    Delg,
                    NumOfDispatcherQueue,
                    aNumberOfThreadCountInQueue);
            }
        }

        #region "destructor and dispose pattern"
        /// <summary>
        /// Set by every Dispose call, whether or not resources were released.
        /// </summary>
        private bool disposed = false;
        public void Dispose()
        {
	        // Runs the managed cleanup path. Suppressing finalization afterwards stops the
	        // finalizer from calling Dispose(false) later.
	        Dispose(true);
	        // Suppress finalization.
	        GC.SuppressFinalize(this);
        }

        /// <summary>
        /// it is possible to create a method call Dispose(bool disposing) that handles the cleanup code for both
        /// managed and unmanaged resources
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // The managed members are touched only when disposing is true, meaning a call from
                // Dispose() rather than from the finalizer. A second call skips this block because
                // disposed is already true.
                if (disposing)
                {
                    // The queue is disposed, but the dispatcher reference is only dropped. After
                    // this, every queue-based helper and ExecuteInUI would see null.
                    selfMessageQueue.Dispose();
                    selfMessageQueue = null;
                    FthisExecuteInUI = null;
                    thisDispatcher = null;
                }
            }
            disposed = true;
        }

        /// <summary>
        /// Hook used by the dispatcher through TBuildBatchContextToOne. Overrides can return a
        /// combined value in place of the list.
        /// </summary>
        protected virtual object ProcessBuildBatchContextToOneContext(object aCommand, List<object> aContextes)
        {
            return aContextes;
        }

        /// <summary>
        /// BaseController constructor
        /// </summary>
        /// <param name="aBaseModule">Controller instance name</param>
        /// <param name="thisExecuteInUI">Controller function pointer</param>
        /// <param name="NumOfDispatcherQueue">Number of DispatcherQueue</param>
        public BaseController(TMessageLocation aBaseModule, TExecuteInUI thisExecuteInUI, int NumOfDispatcherQueue)
        {
            // Supplies an empty array, not null, for the thread counts, so the dispatcher always
            // receives an array from this overload.
            InitializeBaseController(aBaseModule, thisExecuteInUI, NumOfDispatcherQueue, new int[]{});
        }

        public BaseController(
            TMessageLocation aBaseModule, 
            TExecuteInUI thisExecuteInUI, 
            int NumOfDispatcherQueue,
            int[] aNumberOfThreadCountInQueue)
        {
            // Same initialisation as the three-argument constructor, except that the caller
            // chooses the thread count for each queue.
            InitializeBaseController(aBaseModule, thisExecuteInUI, NumOfDispatcherQueue, aNumberOfThreadCountInQueue);
        }
        /// <summary>
        /// Destructor.
        /// </summary>
        ~BaseController()
        {            
            // Passes false so that the finalizer does not touch the queue or other managed
            // objects, which may already have been finalized.
            Dispose(false);
        }
        #endregion

        /// <summary>
        /// Takes one profile array per entry plus reference IDs. Without a dispatcher the request
        /// is logged and dropped, with nothing returned to the caller.
        /// </summary>
        protected void ExecuteInDispatcherLinkUp(string[][] aConnectionProfile, object[] aCommand, object[] aContext, string[] aRefID, bool aExecImmediately)
        {
            if (thisDispatcher == null)
            {
                TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }
            TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");

            thisDispatcher.AddWorkToDispatcherLinkUp(aConnectionProfile, aCommand, aContext, aRefID, aExecImmediately);
        }

        /// <summary>
        /// Overload with a single profile array. It forwards aHasPreProcess as false and a batch
        /// size of 0, so no pre-processing step is requested.
        /// </summary>
        protected void ExecuteInDispatcher(string [] aConnectionProfile, 
            object[] aCommand, object[] aContext, bool aExecImmediately)
        {
            if (thisDispatcher == null)
            {
                TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }
            TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");

            thisDispatcher.AddWorkToDispatcher(aConnectionProfile, aCommand, aContext, 
                aExecImmediately, false, 0);
        }

        /// <summary>
        /// Same as the overload above, but the caller decides whether pre-processing runs and the
        /// batch size it uses.
        /// </summary>
        protected void ExecuteInDispatcher(string [] aConnectionProfile, 
            object[] aCommand, object[] aContext, bool aExecImmediately, 
            bool aHasPreProcess, int aPreProcessBatchSize)
        {
            if (thisDispatcher == null)
            {
                TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }
            TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");
            thisDispatcher.AddWorkToDispatcher(aConnectionProfile, aCommand, aContext, 
                aExecImmediately, aHasPreProcess, aPreProcessBatchSize);
        }

        /// <summary>
        /// Jagged-profile variant without pre-processing; it also forwards false and 0.
        /// </summary>
        protected void ExecuteInDispatcher(string[][] aConnectionProfile, 
            object[] aCommand, object[] aContext, bool aExecImmediately)
        {
            if (thisDispatcher == null)
            {
                TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }
            TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");

            thisDispatcher.AddWorkToDispatcher(aConnectionProfile, aCommand, aContext, 
                aExecImmediately, false, 0);
        }

        /// <summary>
        /// Jagged-profile variant that forwards the caller's pre-processing flag and batch size.
        /// </summary>
        protected void ExecuteInDispatcher(string[][] aConnectionProfile, 
            object[] aCommand, object[] aContext, bool aExecImmediately, 
            bool aHasPreProcess, int aPreProcessBatchSize)
        {
            if (thisDispatcher == null)
            {
                TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }
            TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");

            thisDispatcher.AddWorkToDispatcher(aConnectionProfile, aCommand, aContext, 
                aExecImmediately, aHasPreProcess, aPreProcessBatchSize);
        }

        /// <summary>
        /// Returns false when no dispatcher exists. Otherwise it returns the dispatcher's verdict
        /// on the listed profiles.
        /// </summary>
        protected bool TestAllConnectionDone(string[] aConnectionProfile)
        {
            if (thisDispatcher == null)
            {
                TLogMessage.SendLog(LogCategory.BaseController, "TestAllConnectionDone fale - no dispatcher created.");
                return false;
            }
            TLogMessage.SendLog(LogCategory.BaseController, "TestAllConnectionDone ");

            return thisDispatcher.IsAllConnectionFine(aConnectionProfile);
        }

        /// <summary>
        /// Synchronous engine call that returns the dispatcher's list of strings, or null when no
        /// dispatcher exists. Callers must handle null.
        /// </summary>
        protected List<string> ExecuteInEngine(object aCommand, object bMessage, string aMessage)
        {
            if (thisDispatcher == null)
            {
                TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInEngine : fale - no dispatcher created.");
                return null;
            }
            TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInEngine : " + aMessage.ToString());
            return thisDispatcher.Execute(aCommand, bMessage, aMessage);
        }

        /// <summary>
        /// ExecuteInEngine, this function should be used by UIXX Procedure.
        /// </summary>
        /// <param name="aConnectionProfile">Connection profile</param>
        /// <param name="aCommand">Object of Request command type</param>
        /// <param name="bMessage">Object of Request Message</param>
        /// <param name="aMessage">XML of Request Message</param>
        /// <returns>List object of String</returns>
        protected List<string> ExecuteInEngine(string aConnectionProfile, object aCommand, object bMessage, string aMessage)
        {
            // Wraps the single profile in a one-element array; for example, profile P becomes a
            // check of {P}.
            if (!TestAllConnectionDone(new string[] {aConnectionProfile}))
            {
                TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInEngine : fale - no connection created.");
                // When the connection test fails, including the case where there is no dispatcher,
                // this returns a one-element list holding an error XML fragment. This differs from
                // the null returned by the other overload.
                return (new List<string> {"<Dispatcher>Connection test with error</Dispatcher>"});
            }

            return this.ExecuteInEngine(aCommand, bMessage, aMessage);
        }

        /// <summary>
        /// ExecuteInController, this function should by callback function.
        /// </summary>
        /// <param name="aCommand">Object of Request command type</param>
        /// <param name="aMessage">Object of Request Message</param>
        protected void ExecuteInController(TMessageLocation aMsgSendTo, object aCommand, object aMessage)
        {
            // Builds a log suffix in which each present part is prefixed by ": ". For example, a
            // non-zero location L, command C and a null message give ": L: C". A location equal to
            // zero is left out of the log but is still used as the target.
            string sMessage = "";
            if (aMsgSendTo != 0)
            {
                    sMessage += ": " + aMsgSendTo.ToString(); 
            }
            if (aCommand != null)
            {
                    sMessage += ": " + aCommand.ToString();
            }
            if (aMessage != null)
            {
                    sMessage += ": " + aMessage.ToString();
            }
            TLogMessage.SendLog(LogCategory.BaseController,  "ExecuteInController : " + sMessage);
            // The return string is empty and the wait flag is false, so the message is only queued
            // and the method returns without a result.
            selfMessageQueue.InsertMessageToQueue(aMsgSendTo, "", aCommand, aMessage, false);
        }
        /// <summary>
        /// ExecuteInControllerOnWait, this function until request has been completed. Used for callback function
        /// </summary>
        /// <param name="aCommand">Object of Request command type</param>
        /// <param name="aMessage">Object of Request Message</param>
        /// <returns>object - STValueHashList with STValueHash with keys commandtype, contexttype and xmlreturn</returns>
        protected object ExecuteInControllerOnWait(TMessageLocation aMsgSendTo, object aCommand, object aMessage)
        {
            string sMessage = "";
            if (aMsgSendTo != 0)
            {
                sMessage += ": " + aMsgSendTo.ToString();
            }
            if (aCommand != null)
            {
                sMessage += ": " + aCommand.ToString();
            }
            if (aMessage != null)
            {
                sMessage += ": " + aMessage.ToString();
            }

            TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInControllerOnWait : " + sMessage);
            // Inserts with wait set to true. The result is then read from the queue's
            // MessageReturn property, not from the insert call itself.
            selfMessageQueue.InsertMessageToQueue(aMsgSendTo, "", aCommand, aMessage, true);
            return selfMessageQueue.MessageReturn;
        }
        /// <summary>
        /// ExecuteInControllerImmediately, this function wil suspending & forwarding the request to the requested controller instance for immediately processing.
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        /// <returns></returns>
        protected object ExecuteInControllerImmediately(TMessageLocation aMsgSendTo, object aCommand, object aMessage)
        {
            string sMessage = "";
            if (aMsgSendTo != 0)
            {
                sMessage += ": " + aMsgSendTo.ToString();
            }
            if (aCommand != null)
            {
                sMessage +=  ": " + aCommand.ToString();
            }
            if (aMessage != null)
            {
                sMessage += ": " + aMessage.ToString();
            }
            TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInControllerImmediately : " + sMessage);
            // Bypasses queuing and returns whatever the queue's immediate send returns.
            return selfMessageQueue.SendMessageImmediately(aMsgSendTo, aCommand, aMessage);
        }
        /// <summary>
        /// ExecuteBroadcast
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        protected void ExecuteInBroadcast(object aCommand, object aMessage)
        {
            string sMessage = "";            
            if (aCommand != null)
            {
                sMessage += ": " + aCommand.ToString();
            }
            if (aMessage != null)
            {
                sMessage += ": " + aMessage.ToString();
            }
            TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInBroadcast : " + sMessage);
            // Uses TMessageLocation.Broadcast as the target, with no return string and no waiting.
            selfMessageQueue.InsertMessageToQueue(TMessageLocation.Broadcast, "", aCommand, aMessage, false);
        }

        protected object[] ExecuteInBroadcastOnWait(object aCommand, object aMessage)
        {
            string sMessage = "";
            if (aCommand != null)
            {
                sMessage += ": " + aCommand.ToString();
            }
            if (aMessage != null)
            {
                sMessage +=  ": " + aMessage.ToString();
            }
            TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInBroadcastOnWait : " + sMessage);
            selfMessageQueue.InsertMessageToQueue(TMessageLocation.Broadcast, "", aCommand, aMessage, true);
            // The waiting broadcast returns an array, read from the queue's MessagesReturn
            // property after the insert.
            return selfMessageQueue.MessagesReturn;
        }
        /// <summary>
        /// ExecuteInBroadcastImmediately
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        protected object[] ExecuteInBroadcastImmediately(object aCommand, object aMessage)
        {
            // trivial case when nothing means that we broadcasing anything user wants and not an infinite loop
            if (aCommand != null || aMessage != null)
            {
                string sMessage = "";
                if (aCommand != null)
                {
                    sMessage += ": " + aCommand.ToString();
                }
                if (aMessage != null)
                {
                    sMessage +=  ": " + aMessage.ToString();
                }
                // A separator and a log entry are written only when at least one argument is
                // present.
                TLogMessage.AddSeperator();
                TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInBroadcastImmediately : " + sMessage);
            }
            // The broadcast is sent even when both arguments are null; only the logging is skipped
            // in that case.
            return selfMessageQueue.BroadcastMsgImmediately(aCommand, aMessage);
        }
        /// <summary>
        /// ExecuteInUI, this function wil suspending & forwarding the request to the UI instance for immediately processing.
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        /// <returns></returns>
        protected object ExecuteInUI(object aCommand, object aMessage)
        {
            string sMessage = "";
            if (aCommand != null)
            {
                    sMessage += ": " + aCommand.ToString();
            }
            if (aMessage != null)
            {
                    sMessage += ": " + aMessage.ToString();
            }
            TLogMessage.SendLog(LogCategory.BaseController, "ExecuteInUI : " + sMessage);
            // The delegate is invoked synchronously, and its result is returned as is. The
            // callback is cleared by Dispose(true).
            return FthisExecuteInUI.Invoke(aCommand, aMessage);
        }
        /// <summary>
        /// AbortAndReturnMultiple, this function used for requesting/waiting for abort all execution.
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        protected void AbortAndReturnMultiple(object aCommand, object aMessage)
        {
            // This and the following abort and pause helpers do nothing when no dispatcher exists,
            // and they return no value either way.
            if (thisDispatcher != null)
            {
                thisDispatcher.AbortRequestReturnWithNonDisp(aCommand, aMessage);
            }
        }
        /// <summary>
        /// AbortAndReturn, this function used for requesting/waiting for abort all execution.
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        protected void AbortAndReturn(object aCommand, object aMessage)
        {
            if (thisDispatcher != null)
            {
                thisDispatcher.AbortRequestReturn(aCommand, aMessage);
            }
        }

        /// <summary>
        /// Forwards a pause request to the dispatcher's PauseRequestReturn.
        /// </summary>
        protected void PauseAndReturn(object aCommand, object aMessage)
        {
            if (thisDispatcher != null)
            {
                thisDispatcher.PauseRequestReturn(aCommand, aMessage);
            }
        }
        /// <summary>
        /// AbortWithoutReturn, this function used for requesting pause/abort execution.
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        protected void AbortWithoutReturn(object aCommand, object aMessage)
        {
            if (thisDispatcher != null)
            {
                thisDispatcher.AbortNoReturn(aCommand, aMessage);
            }
        }
        /// <summary>
        /// Replaces the dispatcher's profile check callback. The call is ignored when no dispatcher
        /// was created.
        /// </summary>
        protected void SetDispatcherProfileCheckDelegate(TDispatcherOraProfileCheckDelegate aProcessOraProfileCheck)
        {
            if (thisDispatcher != null)
            {
                thisDispatcher.ProcessOraProfileCheck = aProcessOraProfileCheck;
            }
        }
        #region SCAdvisor Call Back
        /// <summary>
        /// receive message from engine. Callback function
        /// </summary>
        /// <param name="aMessage"></param>
        public void ReceiveMsgWithoutWait(object aCommand, object aMessageSend, string aMessageReturn)
        {
            // Logs the engine's return string when there is no sent message, and the sent message
            // otherwise. Either way the reply is queued to this controller's own location,
            // together with the return string, without waiting.
            if (aMessageSend == null)
            {
                TLogMessage.SendLog(LogCategory.BaseController, "Receive : " + aMessageReturn);
            }
            else
            {
                TLogMessage.SendLog(LogCategory.BaseController, "Receive : " + aMessageSend.ToString());
            }
            selfMessageQueue.InsertMessageToQueue(localModule, aMessageReturn, aCommand, aMessageSend, false);
        }
        public void ReceiveMsgAndWait(object aCommand, object aMessageSend, string aMessageReturn)
        {
            // Same logging as ReceiveMsgWithoutWait.
            if (aMessageSend == null)
            {
                TLogMessage.SendLog(LogCategory.BaseController, "Receive : " + aMessageReturn);
            }
            else
            {
                TLogMessage.SendLog(LogCategory.BaseController, "Receive : " + aMessageSend.ToString());
            }
            // Uses the overload that also carries the engine's return string. The result of the
            // immediate send is discarded.
            selfMessageQueue.SendMessageImmediately(localModule, aCommand, aMessageSend, aMessageReturn);
        }
        #endregion
                
        
        #region Protected Properties

        /// <summary>
        /// True only when a dispatcher exists and reports jobs waiting in its list.
        /// </summary>
        protected bool IsAnyJobInProcessing_BaseController
        {
            get
            {
                if (thisDispatcher == null) return false;
                return thisDispatcher.AnyJobWaitInDispatcherList();
            }
        }
        /// <summary>
        /// True only when a dispatcher exists and reports aborts waiting in its list.
        /// </summary>
        protected bool IsAnyAbortInProcessing_BaseController
        {
            get
            {
                if (thisDispatcher == null) return false;
                return thisDispatcher.AnyAbortWaitInDispatcherList();
            }
        }

        protected bool IsModuleOpened_BaseController(TMessageLocation aMessageLoc)
        {
            // Asks the message queue whether the given location is open. There is no dispatcher
            // involvement.
            return selfMessageQueue.IsModuleOpened_MessageQueue(aMessageLoc);
        }

        protected string GetStatusIDFor(object aCommand, object aContext, TMatchCommandAndContext aMatchingMethod)
        {
            // The queue index comes first from the derived ProcessGetDispatcherQueue, and the
            // dispatcher then looks up the status ID in that queue. A dispatcher must exist,
            // because there is no null guard here.
            return thisDispatcher.GetStatusIDFor(ProcessGetDispatcherQueue(aCommand, aContext), aCommand, aContext, aMatchingMethod);
        }

        protected ADispatcher SearchReturnedDispatcherByXML(string aXML)
        {
            // Extracts the status ID from the XML with the static Dispatcher.GetStatusID, then
            // searches the returned dispatchers for it. As with the two searches below, a
            // dispatcher must exist.
            return thisDispatcher.SearchReturnedDispatcherByStatusID(Dispatcher.GetStatusID(aXML));
        }

        protected TPauseDispatcher SearchPauseDispatcherQueueByXML(string aXML)
        {
            return thisDispatcher.SearchPauseDispatcherQueueByStatusID(Dispatcher.GetStatusID(aXML));
        }
        protected TAbortDispatcher SearchAbortDispatcherQueueByXML(string aXML)
        {
            return thisDispatcher.SearchAbortDispatcherQueueByStatusID(Dispatcher.GetStatusID(aXML));
        }

        /// <summary>
        /// Returns the int that the dispatcher's AddDispatcherQueue reports. Requires a dispatcher.
        /// </summary>
        protected int AddDispatcherQueue()
        {
            return thisDispatcher.AddDispatcherQueue();
        }

        #endregion

        /// <summary>
        /// The empty default lets the dispatcher's usage-statistics delegate be called safely when
        /// a derived class has nothing to record.
        /// </summary>
        public virtual void ProcessUsageStatisticsCollection(object aCommand, object aMessage)
        {
        }
    }
}
