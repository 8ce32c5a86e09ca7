using System;
using System.Collections.Generic;
using System.Collections;

using Torritix.Tuning.Common.Business.DebugLog;


namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// Routes work for one module: engine tasks go to its dispatcher, controller and broadcast
    /// messages go to its message queue, and UI calls go to the delegate given at initialization.
    /// </summary>
    public abstract class BaseController : IDisposable
    {
        #region Field
        private TMessageLocation localModule;
        private TMessageQueue selfMessageQueue;

        private Dispatcher thisDispatcher;

        //UI-Businessaccess is encapsulated and managed by our framework
        //for OHD project, we do not want to expose entire COMemory space to UI
        //in order to control the information granularity as much as we can
        //so, for OHD, every UI-Business execution/XML output communication is
        //required to go through one UI Access Layer, the execution function call
        //from GUI will map to the routine in business layer
        private TExecuteInUI FthisExecuteInUI;
        #endregion

        #region Abstract Function as Callback Delegate
        protected abstract Dispatcher CreateDispatcher();
        /// <summary>
        /// [TCreateActualCOM]
        /// </summary>
        public abstract TSQLTuningBaseCOMWrapper[] ProcessCreateActualCOM();

        /// <summary>
        /// [TGetXML]
        /// Get XML output.
        /// Acorrding to different aGetXMLType, to derive different XML output. 
        /// </summary>
        //GetXML: rcGetXML.C_TRequestType_Analysis,  TGetXMLType.Analysis
        //GetXML: rcGetXML.C_TRequestType_Graph, TGetXMLType.Graph
        //GetXML: rcGetXML.C_TRequestType_Recommendation, TGetXMLType.Recommendation
        public abstract string ProcessGetXML(object aCommand, object aMessage, TGetXMLType aGetXMLType);

        /// <summary>
        /// Dispatcher use this to handle On Complete Event
        /// </summary>
        /// <param name="aXMLReturn"></param>
        /// <param name="DispatcherAction"></param>
        public abstract void ProcessOnCompleteHandle(ref object aCommand, ref object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction);
        /// <summary>
        /// Dispatcher use this to handle On Progress Event
        /// </summary>
        /// <param name="aXMLReturn"></param>
        /// <param name="DispatcherAction"></param>
        public abstract void ProcessOnProgressHandle(object aCommand, object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction);

        /// <summary>
        /// Use is Base Controller:
        /// ProcessAbortHandle
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        /// <param name="aDispatcherList"></param>
        public abstract void ProcessAbortRequest(object aCommand, object aMessage, object aDispatcherList);

        /// <summary>
        /// Use is Base Controller:
        /// ProcessPauseHandle
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        /// <param name="aDispatcherList"></param>
        public abstract void ProcessPauseRequest(object aCommand, object aMessage, object aDispatcherList);

        /// <summary>
        /// Must use AddOneContextToDispatcherList at this call-back delegate.
        /// </summary>
        /// <param name="aDispatcherList"></param>
        public abstract void ProcessAbortHandle(object aDispatcherList);

        /// <summary>
        /// Get the number of dispatcher queue associated to the input Command-Context-Matching Function.
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aContext"></param>
        public abstract int ProcessGetDispatcherQueue(object aCommand, object aContext);

        /// <summary>
        /// Get the number of engines in each dispatcher queue.
        /// Until throw idle engine identification, outside define the next engine is belong to which dispatcher case.
        /// </summary>
        /// <param name="aEngineList"></param>
        public abstract int ProcessGetEngineQueue(object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList);

        /// <summary>
        /// [TReceiveMessageFromEng_WithoutWait]
        /// [TReceiveMessageFromEng_AndWait]
        /// </summary>
        /// <param name="aMessageSend"></param>
        /// <param name="aMessageReturn"></param>
        public abstract string ProcessEngineRequest(object aCommand, object aMessageSend, string aMessageReturn);
        public abstract object ProcessControllerRequest(object aCommand, object aMessage);

        /// <summary>
        /// [TExecuteInUI]
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        public abstract object ProcessUIRequest(object aCommand, object aMessage);

        /// <summary>
        /// [TExecuteInUI_Dispatcher]
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        public abstract object ProcessUIRequest_Dispatcher(object aCommand, object aMessage);

        /// <summary>
        /// [TExecuteInUI_DispatcherLinkup]
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        public abstract object ProcessUIRequest_DispatcherLinkup(object aCommand, object aMessage);

        public abstract object ProcessBroadcastRequest(object aCommand, object aMessage);
        public abstract void ProcessUpdateActiveTab(string aXML);

        /// <summary>
        /// Designed for implementing the preprocess (subquery expansion) detection-definition
        /// functions before the dispatcher's operation - main process.
        /// 
        /// The outer workflow from the thread-wraper - WorkingElement will always check if the 
        /// unit has preprocess case to concern. If so, then fire the ProcessGetPreChecking routine
        /// defined in the controller module to check if the unit has preprocess really for execution.
        /// 
        /// Overqueue-ed or other apperation exception will cause the dispatcher connection re-oriented.
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        /// <param name="aPreCommand"></param>
        /// <param name="aPreMessage"></param>
        public abstract void ProcessGetPreProcInfo(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage);
        /// <summary>
        /// Designed for implementing the preprocess (subquery expansion) handling
        /// functions before the dispatcher's operation - main process.
        /// 
        /// ProcessHandlePrePrcess (aFirst_Command, aFirst_Message, aSecond_Message)
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aMessage"></param>
        /// <param name="aMsgRtn"></param>
        public abstract void ProcessHandlePrePrcess(object aCommand, object aMessage, object aMsgRtn);

        #endregion

        #region Field
        private bool disposed = false;
        #endregion

        public BaseController(TMessageLocation aBaseModule, TExecuteInUI thisExecuteInUI, int NumOfDispatcherQueue)
        {
            // An empty thread-count array is passed when the caller gives no per-queue thread
            // counts.
            this.InitializeBaseController(aBaseModule, thisExecuteInUI, NumOfDispatcherQueue, new int[0]);
        }

        public BaseController(TMessageLocation aBaseModule, TExecuteInUI thisExecuteInUI, int NumOfDispatcherQueue, int[] aNumberOfThreadCountInQueue)
        {
            this.InitializeBaseController(aBaseModule, thisExecuteInUI, NumOfDispatcherQueue, aNumberOfThreadCountInQueue);
        }

        /// <summary>
        /// This leaves the controller uninitialized; InitializeBaseController must run before any
        /// Execute method, because the queue and UI delegate are still null.
        /// </summary>
        public BaseController()
        {
        }

        public TMessageLocation MessageLocation
        {
            get
            {
                return this.localModule;
            }
            set
            {
                this.localModule = value;
            }
        }

        /// <summary>
        /// May run only once: the stored UI delegate serves as the initialized flag, so passing a
        /// null delegate allows a second call.
        /// </summary>
        public void InitializeBaseController(TMessageLocation aBaseModule, TExecuteInUI thisExecuteInUI, int NumOfDispatcherQueue, int[] aNumberOfThreadCountInQueue)
        {
            if (FthisExecuteInUI != null)
            {
                throw new InvalidOperationException(rcCommonBusiness.ControllerAlreadyInitialize);
            }

            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("BaseController contrcutor : {0}", aBaseModule.ToString()));
            FthisExecuteInUI = thisExecuteInUI;
            this.localModule = aBaseModule;

            //Initialize Message Queue
            TMessageFlushOut1 FlushOut_1 = new TMessageFlushOut1(this.ProcessEngineRequest);
            TMessageFlushOut2 FlushOut_2 = new TMessageFlushOut2(this.ProcessControllerRequest);

            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("Create Message Queue for {0}", aBaseModule.ToString()));
            this.selfMessageQueue = new TMessageQueue(this.localModule, FlushOut_1, FlushOut_2);

            //Initialize Dispatchers
            this.InitDispatcher(aBaseModule, NumOfDispatcherQueue, aNumberOfThreadCountInQueue);
        }
        private void InitDispatcher(TMessageLocation aBaseModule, int NumOfDispatcherQueue, int[] aNumberOfThreadCountInQueue)
        {
            TBaseLogMessage.EnterMethod(LogCategory.BaseController, "Start mapping Engine DLL.");
            TSQLTuningBaseCOMWrapper[] lTSQLTuningBaseCOMWrapper = null;

            try
            {
                // An empty or null engine list is only logged; the dispatcher is still created
                // with zero engines.
                lTSQLTuningBaseCOMWrapper = this.ProcessCreateActualCOM();
                if (lTSQLTuningBaseCOMWrapper == null || lTSQLTuningBaseCOMWrapper.Length == 0)
                {
                    TBaseLogMessage.SendLog(LogCategory.BaseController, String.Format("No engine return at {0}", this.GetType().ToString()));
                }
                else
                {
                    TBaseLogMessage.SendLog(LogCategory.BaseController, String.Format("{0} engine created at {1}", lTSQLTuningBaseCOMWrapper.Length, this.GetType().ToString()));
                }
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.BaseController, "End mapping Engine DLL.");
            }

            /* Initialize an dispatcher which belong to this module */
            thisDispatcher = this.CreateDispatcher();

            /* Exception isn't be solved here.... */
            if (thisDispatcher == null)
            {
                TBaseLogMessage.SendException(LogCategory.BaseController, new Exception("Fail to create dispatcher."));
            }

            // Null is turned into an empty array so the dispatcher never gets a null engine list.
            lTSQLTuningBaseCOMWrapper = (lTSQLTuningBaseCOMWrapper == null) ? new TSQLTuningBaseCOMWrapper[0] : lTSQLTuningBaseCOMWrapper;

            this.thisDispatcher.InitDispatcher(
                TCommonTypeChange.MessageLocationToDatabaseType(aBaseModule),

                lTSQLTuningBaseCOMWrapper,
                new TReceiveMessageFromEng(this.ReceiveMsgWithoutWait),
                new TReceiveMessageFromEng(this.ReceiveMsgAndWait),
                new TProcessUpdateActivePage(this.ProcessUpdateActiveTab),
                new TOnCompleteHandle(this.ProcessOnCompleteHandle),
                new TOnProgressHandle(this.ProcessOnProgressHandle),
                new TGetXML(this.ProcessGetXML),
				new TUsageStatisticsCollection(ProcessUsageStatisticsCollection),
                new TGetPreXML(this.ProcessGetPreProcInfo),
                new THandlePreXML(this.ProcessHandlePrePrcess),
                new TProcessAbortRequest(this.ProcessAbortRequest),
                new TProcessPauseRequest(this.ProcessPauseRequest),
                new TProcessAbortHandle(this.ProcessAbortHandle),
                new TGetDispatcherQueue(this.ProcessGetDispatcherQueue),
                new TGetEngineQueue(this.ProcessGetEngineQueue),
                new TBuildBatchContextToOne(this.ProcessBuildBatchContextToOneContext),
                NumOfDispatcherQueue,
                aNumberOfThreadCountInQueue
                );

        }
        #region Support of IDispose
        // Dispose() calls Dispose(true)
		public void Dispose()
		{
		    this.Dispose(true);
		    // Take yourself off the Finalization queue
		    // to prevent finalization code for this object
		    // from executing a second time. 
		    GC.SuppressFinalize(this);
		}
		
        /// <summary>
        /// Every class of derived objects should provide an internal Dispose
        /// function to do the resource-releasing-behavior if necessary.
        /// </summary>
        /// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
		    // Check to see if Dispose has already been called.
		    if(!this.disposed)
		    {
		        // If disposing equals true, dispose all managed 
		        // and unmanaged resources.
		        if(disposing)
		        {
                    // Only managed resources are released; a finalizer call with disposing false
                    // just marks the object disposed.
                    if (selfMessageQueue != null)
                    {
                        selfMessageQueue.Dispose();
                        selfMessageQueue = null;
                    }
                    FthisExecuteInUI = null;

                    // After dispose every dispatcher helper that checks for null becomes a no-op,
                    // but the Search, GetStatusID and AddDispatcherQueue helpers would throw.
                    this.thisDispatcher = null;
		        }
                
                // Note disposing has been done.
                disposed = true;
                
            }
		}

        /// <summary>
        /// By default the batch is not merged; the list of contexts is returned as is.
        /// </summary>
        protected virtual object ProcessBuildBatchContextToOneContext(Object aCommand, List<object> aContextes)
        {
            return aContextes;
        }

        // Use C# destructor syntax for finalization code.
		// This destructor will run only if the Dispose method 
		// does not get called.
        // It gives your base class the opportunity to finalize.
        // Do not provide destructors in types derived from this class.
		~BaseController()      
		{      
		    // Do not re-create Dispose clean-up code here.
		    // Calling Dispose(false) is optimal in terms of
		    // readability and maintainability.
		    Dispose(false);
		}
        #endregion

        #region Functions for Dispatcher
        protected void ExecuteInDispatcherLinkUp(string[][] aConnectionProfile, object[] aCommand, object[] aContext, string[] aRefID, bool aExecImmediately)
        {
            // Without a dispatcher the work is dropped silently apart from the log entry.
            if (this.thisDispatcher == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }
            TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");
            thisDispatcher.AddWorkToDispatcherLinkUp(aConnectionProfile, aCommand, aContext, aRefID, aExecImmediately);
        }

        protected void ExecuteInDispatcher(string[] aConnectionProfile, object[] aCommand, object[] aContext, bool aExecImmediately)
        {
            if (this.thisDispatcher == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }
            TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");
            // This overload runs no preprocess, passing a batch size of 0.
            thisDispatcher.AddWorkToDispatcher(aConnectionProfile, aCommand, aContext, aExecImmediately, false, 0);
        }

        protected void ExecuteInDispatcher(string[] aConnectionProfile, object[] aCommand, object[] aContext, bool aExecImmediately, bool aHasPreProcess, int aPreProcessBatchSize)
        {
            if (this.thisDispatcher == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }
            TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");
            thisDispatcher.AddWorkToDispatcher(aConnectionProfile, aCommand, aContext, aExecImmediately, aHasPreProcess, aPreProcessBatchSize);
        }

        protected void ExecuteInDispatcher(string[][] aConnectionProfile, object[] aCommand, object[] aContext, bool aExecImmediately)
        {
            if (this.thisDispatcher == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }
            TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");
            thisDispatcher.AddWorkToDispatcher(aConnectionProfile, aCommand, aContext, aExecImmediately, false, 0);
        }

        protected void ExecuteInDispatcher(string[][] aConnectionProfile, object[] aCommand, object[] aContext, bool aExecImmediately, bool aHasPreProcess, int aPreProcessBatchSize)
        {
            if (this.thisDispatcher == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }
            TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");
            thisDispatcher.AddWorkToDispatcher(aConnectionProfile, aCommand, aContext, aExecImmediately, aHasPreProcess, aPreProcessBatchSize);
        }

        protected bool TestAllConnectionDone(string[] aConnectionProfile)
        {
            if (this.thisDispatcher == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "TestAllConnectionDone fale - no dispatcher created.");
                //Dispatchers are not available...
                return false;
            }
            TBaseLogMessage.SendLog(LogCategory.BaseController, "TestAllConnectionDone ");
            // Returns false rather than throwing when no dispatcher exists, so callers treat that
            // case like a failed connection.
            return thisDispatcher.IsAllConnectionFine(aConnectionProfile);
        }


        #endregion

        /* Internal Help - Function Ogranization
         * 
         * 1. Engine Task Exectuion - Dispatcher relevant
         * 
         * 2. Message Exchange
         * - Between module Controller & Executer - data division - Message Queue 
         * - Among modules - Message Queue
         * - External FlushOut Method,     Controller-Executer Controller-CallerAndReceiverOfThisMethod
         * 
         * */

        #region Message-Queue Exchange Reletaed!
        
        protected List<string> ExecuteInEngine(object aCommand, object bMessage, string aMessage)
        {
            if (this.thisDispatcher == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                // Returns null here, while the profile overload returns a one-item error list;
                // callers must handle both.
                return null;
            }
            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInEngine : {0}", aMessage.ToString()));

            return thisDispatcher.Execute(aCommand, bMessage, aMessage );
        }

        protected List<string> ExecuteInEngine(string aConnectionProfile, object aCommand, object bMessage, string aMessage)
        {
            // Connections are tested first; on failure a single XML-like error entry is returned
            // and the engine is not called.
            bool lSuccessful = this.TestAllConnectionDone(new string[] { aConnectionProfile });
            if (!lSuccessful)
            {
                //Dispatchers are not available...
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                List<string> lListToUsePassBack = new List<string>(0);
                lListToUsePassBack.Add(String.Format("<Dispatcher>{0}</Dispatcher>", "Connection test with error"));
                return lListToUsePassBack;
            }
            return (this.ExecuteInEngine(aCommand, bMessage, aMessage));
        }

        protected void ExecuteInController(TMessageLocation aMsgSendTo, Object aCommand, Object aMessage)
        {
            string lString = "";
            if (aMsgSendTo != TMessageLocation.Null)
            {
                lString += ": " + aMsgSendTo.ToString();
            }
            if (aCommand != null)
            {
                lString += ": " + aCommand.ToString();
            }
            if (aMessage != null)
            {
                lString += ": " + aMessage.ToString();
            }

            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInEngine : {0}", lString));

            // Queued without waiting; an empty string means no engine return text.
            selfMessageQueue.InsertMessageToQueue(aMsgSendTo, "", aCommand, aMessage, false);
        }

        protected Object ExecuteInControllerOnWait(TMessageLocation aMsgSendTo, Object aCommand, Object aMessage)
        {
            string lString = "";
            if (aMsgSendTo != TMessageLocation.Null)
            {
                lString += ": " + aMsgSendTo.ToString();
            }
            if (aCommand != null)
            {
                lString += ": " + aCommand.ToString();
            }
            if (aMessage != null)
            {
                lString += ": " + aMessage.ToString();
            }

            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInControllerOnWait : {0}", lString));

            // Waits, then reads the queue's shared MessageReturn, so the result may belong to
            // another call if waits overlap.
            selfMessageQueue.InsertMessageToQueue(aMsgSendTo, "", aCommand, aMessage, true);
            return selfMessageQueue.MessageReturn;
        }

        protected Object ExecuteInControllerImmediately(TMessageLocation aMsgSendTo, Object aCommand, Object aMessage)
        {
            string lString = "";
            if (aMsgSendTo != TMessageLocation.Null)
            {
                lString += ": " + aMsgSendTo.ToString();
            }
            if (aCommand != null)
            {
                lString += ": " + aCommand.ToString();
            }
            if (aMessage != null)
            {
                lString += ": " + aMessage.ToString();
            }

            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInControllerImmediately : {0}", lString));

            // Skips the queue and delivers at once.
            return selfMessageQueue.SendMessageImmediately(aMsgSendTo, aCommand, aMessage);
        }

        protected void ExecuteInBroadcast(Object aCommand, Object aMessage)
        {
            string lString = "";
            if (aCommand != null)
            {
                lString += ": " + aCommand.ToString();
            }
            if (aMessage != null)
            {
                lString += ": " + aMessage.ToString();
            }

            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInBroadcast : {0}", lString));

            selfMessageQueue.InsertMessageToQueue(TMessageLocation.Broadcast, "", aCommand, aMessage, false);
        }

        // ExecuteInBroadcastOnWait
        protected Object[] ExecuteInBroadcastOnWait(Object aCommand, Object aMessage)
        {
            string lString = "";
            if (aCommand != null)
            {
                lString += ": " + aCommand.ToString();
            }
            if (aMessage != null)
            {
                lString += ": " + aMessage.ToString();
            }

            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInBroadcastOnWait : {0}", lString));

            // Waits for all modules, then returns the queue's collected replies.
            selfMessageQueue.InsertMessageToQueue(TMessageLocation.Broadcast, "", aCommand, aMessage, true);
            return selfMessageQueue.MessagesReturn;
        }

        //ExecuteInBroadcastImmediately
        protected Object[] ExecuteInBroadcastImmediately(Object aCommand, Object aMessage)
        {
            // The separator and log entry are written only when there is something to show.
            if (aCommand != null || aMessage != null)
            {
                string lString = "";
                if (aCommand != null)
                {
                    lString += ": " + aCommand.ToString();
                }
                if (aMessage != null)
                {
                    lString += ": " + aMessage.ToString();
                }

                TBaseLogMessage.AddSeperator();
                TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInBroadcastImmediately : {0}", lString));

            }
            return selfMessageQueue.BroadcastMsgImmediately(aCommand, aMessage);
        }

        protected Object ExecuteInUI(Object aCommand, Object aMessage)
        {
            string lString = "";

            if (aCommand != null)
            {
                lString += ": " + aCommand.ToString();
            }
            if (aMessage != null)
            {
                lString += ": " + aMessage.ToString();
            }

            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInUI : {0}", lString));

            // Throws if the controller was never initialized or was disposed, because the UI
            // delegate is then null.
            return FthisExecuteInUI( aCommand, aMessage);
        }

        //Delegate call-backs
        public void ReceiveMsgWithoutWait(object aCommand, object aMessageSend, string aMessageReturn)
        {
            // Logs the returned text when there is no sent message, otherwise the sent message.
            if ( aMessageSend == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("Receive : {0}", aMessageReturn));
            }
            else
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("Receive : {0}", aMessageSend.ToString()));
            }
            // Engine replies are queued to this module itself, so they are handled later through
            // the flush-out handlers.
            selfMessageQueue.InsertMessageToQueue(localModule, aMessageReturn, aCommand, aMessageSend, false);
        }
        public void ReceiveMsgAndWait(object aCommand, object aMessageSend, string aMessageReturn)
        {
            if ( aMessageSend == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("Receive : {0}", aMessageReturn));
            }
            else
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("Receive : {0}", aMessageSend.ToString()));
            }
            // The synchronous engine path delivers at once instead of queuing.
            selfMessageQueue.SendMessageImmediately(localModule,  aCommand, aMessageSend, aMessageReturn);
        }
        #endregion

        #region Non Exchange Relationships - Dispatcher, DB, [MsgQueue]
        protected void AbortAndReturnMultiple(Object aCommand, Object aMessage)
        {
            if (thisDispatcher != null)
            {
                thisDispatcher.AbortRequestReturnWithNonDisp(aCommand, aMessage);
            }
        }

        protected void AbortAndReturn(Object aCommand, Object aMessage)
        {
            if (thisDispatcher != null)
            {
                thisDispatcher.AbortRequestReturn(aCommand, aMessage);
            }
        }

        protected void PauseAndReturn(object aCommand, object aMessage)
        {
            if (thisDispatcher != null)
            {
                thisDispatcher.PauseRequestReturn(aCommand, aMessage);
            }
        }

        protected void AbortWithoutReturn(Object aCommand, Object aMessage)
        {
            if (thisDispatcher != null)
            {
                thisDispatcher.AbortNoReturn(aCommand, aMessage);
            }
        }

        protected void SetDispatcherProfileCheckDelegate(TDispatcherOraProfileCheckDelegate aProcessOraProfileCheck)
        {
            if (thisDispatcher != null)
            {
                // Ignored if no dispatcher exists yet.
                thisDispatcher.ProcessOraProfileCheck = aProcessOraProfileCheck;
            }
        }

        #endregion


        #region Exchange Common Information
        //TEST-Moudle functions

        protected bool IsAnyJobInProcessing_BaseController
        {
            get
            {
                if (thisDispatcher == null)
                {
                    return (false);
                }

                return (thisDispatcher.AnyJobWaitInDispatcherList());
            }
        }

        //TEST-Dispatcher Functions
        protected bool IsAnyAbortInProcessing_BaseController
        {
            get
            {
                if (thisDispatcher == null)
                {
                    return (false);
                }

                return (thisDispatcher.AnyAbortWaitInDispatcherList());
            }
        }

        //TEST-Message Exchange Functions
        protected bool IsModuleOpened_BaseController(TMessageLocation aMessageLoc)
        {
            return (selfMessageQueue.IsModuleOpened_MessageQueue(aMessageLoc));
        }
        #endregion

        #region Supporting-Routine
        protected string GetStatusIDFor(object aCommand, object aContext, TMatchCommandAndContext aMatchingMethod)
        {
            // The dispatcher queue index comes from the subclass mapping for this command and
            // context.
            return thisDispatcher.GetStatusIDFor(ProcessGetDispatcherQueue(aCommand, aContext), aCommand, aContext, aMatchingMethod);
        }
        protected ADispatcher SearchReturnedDispatcherByXML(string aXML)
        {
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
        protected int AddDispatcherQueue()
        {
            return thisDispatcher.AddDispatcherQueue();
        }

        /// <summary>
        /// Does nothing by default; subclasses override it to collect usage data.
        /// </summary>
        public virtual void ProcessUsageStatisticsCollection( object aCommand, object aMessage)
        {
            //Nothing .. for derieved classes..
        }

        #endregion

    }
}
