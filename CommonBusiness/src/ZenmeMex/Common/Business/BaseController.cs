using System;
using System.Collections.Generic;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.Common.Business
{
    /// <summary>
    /// base controller
    /// </summary>
    public abstract class BaseController : IDisposable
    {
        /// <summary>
        /// The location this controller serves; engine replies are queued to it.
        /// </summary>
        private TMessageLocation localModule;

        /// <summary>
        /// The message queue is used for the communications between engine and controller.
        /// </summary>
        private TMessageQueue selfMessageQueue;

        private Dispatcher thisDispatcher;

        /// <summary>
        /// This delegate method is invoked only when DataBase access is needed.
        /// </summary>
        private TExecuteInUI FthisExecuteInUI;

        bool disposed;

        /// <summary>
        /// Called once, during initialization, after the engine wrappers are created.
        /// </summary>
        protected abstract Dispatcher CreateDispatcher();

        #region --> properties
        /// <summary>
        /// Get or set the location message send to
        /// </summary>
        public TMessageLocation MessageLocation
        {
            get { return localModule; }
            set { localModule = value; }
        }
        #endregion

        #region --> Constructor

        /// <summary>
        /// The constructor is used to create a coordinator that manages dispatcher queue,
        /// create and manage controller, UI, engine and databae server, coordinate all messages
        /// among different partners
        /// </summary>
        /// <param name="aBaseModule"> Which partner is this coordinator</param>
        /// <param name="thisExecuteInUI">banding method for sending messages to UI</param>
        /// <param name="NumOfDispatcherQueue">Number of dispatcher queue requested</param>
        public void InitializeBaseController(TMessageLocation aBaseModule,
            TExecuteInUI thisExecuteInUI,
            int NumOfDispatcherQueue, int[] aNumberOfThreadCountInQueue)
        {
            // Initialization runs once. The guard tests the UI delegate, so a call that passed a
            // null delegate does not block a later call.
            if (FthisExecuteInUI!=null) 
            {
                throw new InvalidOperationException(rcCommonBusiness.ControllerAlreadyInitialize);
            }
            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("BaseController contrcutor : {0}", aBaseModule.ToString()));
            FthisExecuteInUI = thisExecuteInUI;

            localModule = aBaseModule;       

            // Messages from engines reach ProcessEngineRequest and messages from other controllers
            // reach ProcessControllerRequest, both through selfMessageQueue.
            TMessageFlushOut1 measureFromEngine1 = new TMessageFlushOut1(this.ProcessEngineRequest);
            TMessageFlushOut2 measureFromControllerBackground = new TMessageFlushOut2(this.ProcessControllerRequest);
            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("Create Message Queue for {0}", localModule.ToString()));
            selfMessageQueue = new TMessageQueue(localModule, measureFromEngine1, measureFromControllerBackground);

            // The queue is built before the dispatcher is started, because the dispatcher's
            // receive callbacks insert into selfMessageQueue.
            InitDispatcher(aBaseModule, NumOfDispatcherQueue, aNumberOfThreadCountInQueue);
        }

        /// <summary>
        /// Initialization of dispatcher
        /// </summary>
        private void InitDispatcher(TMessageLocation aBaseModule,int NumOfDispatcherQueue, int[] aNumberOfThreadCountInQueue)
        {
            // This runs from the base constructor, before a subclass constructor body has run.
            // ProcessCreateActualCOM and CreateDispatcher must not depend on fields that
            // constructor sets.
            TBaseLogMessage.EnterMethod(LogCategory.BaseController, "Start mapping Engine DLL.");
            TSQLTuningBaseCOMWrapper[] engineList = null;
            // create COM wrap from concrete sub-class (i.e. ProcessController)
            try
            {
                engineList = ProcessCreateActualCOM();
                // An empty or null engine list is only logged, not treated as an error.
                if (engineList == null || engineList.Length < 1)
                    TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("No engine return at {0}", this.GetType().ToString()));
                else
                    TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("{0} engine created at {1}", engineList.Length, this.GetType().ToString()));
            }
            finally
            {
                // The finally closes the EnterMethod log entry even when ProcessCreateActualCOM
                // throws; the exception still propagates.
                TBaseLogMessage.ExitMethod(LogCategory.BaseController, "End mapping Engine DLL.");
            }
          
            // Create Dispatcher controller

            thisDispatcher = CreateDispatcher();
            if (thisDispatcher == null)
                TBaseLogMessage.SendException(LogCategory.BaseController, new Exception("Fail to create dispatcher."));


            // The dispatcher always receives an array, empty when no engines were created.
            engineList = engineList ?? new TSQLTuningBaseCOMWrapper[0];

            // init Dispatcher Controller
            thisDispatcher.InitDispatcher(TCommonTypeChange.MessageLocationToDatabaseType(aBaseModule), 
                engineList,
                // message receive function
                new TReceiveMessageFromEng(this.ReceiveMsgWithoutWait), 
                // message receive function
                new TReceiveMessageFromEng(this.ReceiveMsgAndWait),
                // update activep page function
                new TProcessUpdateActivePage(this.ProcessUpdateActiveTab),
                // process DLL fisnish function
                new TOnCompleteHandle(this.ProcessOnCompleteHandle),
                // process DLL progress notify
                new TOnProgressHandle(this.ProcessOnProgressHandle),
                // get dispatcher queue entry
                new TGetXML(this.ProcessGetXML),
                // log data collection function
                new TUsageStatisticsCollection(this.ProcessUsageStatisticsCollection),
                // pre-process query to extract literal if any
                new TGetPreXML(this.ProcessGetPreProcInfo),
                // post-process query to add literal if any
                new THandlePreXML(this.ProcessHandlePrePrcess),
                // abort command sent from command pannel
                new TProcessAbortRequest(this.ProcessAbortRequest),
                // pause command sent from command pannel
                new TProcessPauseRequest(this.ProcessPauseRequest),
                // abort handling proecess
                new TProcessAbortHandle(this.ProcessAbortHandle),
                // start a Dispatcher queue
                new TGetDispatcherQueue(this.ProcessGetDispatcherQueue),
                // start an engine queue
                new TGetEngineQueue(this.ProcessGetEngineQueue),

                // collect context and build bach context
                new TBuildBatchContextToOne(this.ProcessBuildBatchContextToOneContext),
                NumOfDispatcherQueue,
                aNumberOfThreadCountInQueue
               ) ;
        }

        /// <summary>
        /// The constructor is used to create a coordinator that manages dispatcher queue,
        /// create and manage controller, UI, engine and databae server, coordinate all messages
        /// among different partners
        /// </summary>
        /// <param name="aBaseModule"> Which partner is this coordinator</param>
        /// <param name="thisExecuteInUI">banding method for sending messages to UI</param>
        /// <param name="NumOfDispatcherQueue">Number of dispatcher queue requested</param>
        public BaseController(TMessageLocation aBaseModule, 
            TExecuteInUI thisExecuteInUI,
            int NumOfDispatcherQueue )
        {
            // An empty per-queue thread count array is passed when the caller gives none.
            InitializeBaseController(aBaseModule,  thisExecuteInUI,  NumOfDispatcherQueue, new int[]{});
        }

        /// <summary>
        /// The constructor is used to create a coordinator that manages dispatcher queue,
        /// create and manage controller, UI, engine and databae server, coordinate all messages
        /// among different partners
        /// </summary>
        /// <param name="aBaseModule"> Which partner is this coordinator</param>
        /// <param name="thisExecuteInUI">banding method for sending messages to UI</param>
        /// <param name="NumOfDispatcherQueue">Number of dispatcher queue requested</param>
        /// <param name="aNumberOfThreadCountInQueue">number of threads for each queue</param>
        public BaseController(TMessageLocation aBaseModule, 
            TExecuteInUI thisExecuteInUI,
            int NumOfDispatcherQueue,
            int[] aNumberOfThreadCountInQueue
            )
        {
            InitializeBaseController(aBaseModule, thisExecuteInUI, NumOfDispatcherQueue, aNumberOfThreadCountInQueue);
        }

        /// <summary>
        /// Leaves the controller uninitialized until InitializeBaseController is called. Until then
        /// the dispatcher helpers only log and return, while queue and UI sends need the
        /// initialized state.
        /// </summary>
        public BaseController()
        {
        }
        #endregion

        #region Public Dispose methods
        /// <summary>
        /// The method sohuld be called for each parnter at its program termination
        /// </summary>
        public void Dispose()
        {
            // Call the private Dispose(bool) helper and indicate
            // that we are explicitly disposing
            this.Dispose(true);

            // Tell the garbage collector not to call the finalizer
            // when all objects are disposed
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The method is used to process termination
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Make sure the Dispose process executes only once per object.
            if (!this.disposed)
            {
                // Perform Dispose actions on managed resources. (Those contained object inside)
                if (disposing)
                {
                    // Set call interface to nothing
                    if (selfMessageQueue != null)
                    {
                        // Only an explicit Dispose touches the queue. The finalizer path skips it
                        // because managed objects may already be finalized by then.
                        selfMessageQueue.Dispose();  // dispose message queue object
                        selfMessageQueue = null;
                    }
                    // After disposal the dispatcher-based helpers find no dispatcher and only log
                    // and return.
                    this.FthisExecuteInUI = null;
                    this.thisDispatcher = null;
                }

                // Perform Dispose actions on unmanaged resources. 
                //   (i.e. while .NET is providing noting right now)
            }

            // Set on every call, so a later Dispose does nothing more.
            this.disposed = true;
        }


        /// <summary>
        /// Virutal finalizer. In practice this is rarely used by component writers. 
        /// However, it does allow a class to ensure that unmanaged resources are 
        /// disposed when the GC collects the object. This is an important safeguard 
        /// for components that make use of Windows resources.
        /// </summary>
        ~BaseController()
        {
            // Call the private Dispose(bool) helper and indicate
            // that we are implicitly disposing
            this.Dispose(false);
        }
        #endregion

        #region protected send/receive/dispatcher
        /// <summary>
        /// this method is a virtual method called by the BaseController if there is a chance to combine many context
        /// into one so that the whole method should only be invocked once instead of many times.
        /// </summary>
        protected virtual object ProcessBuildBatchContextToOneContext(object aCommand, List<object> aContextes)
        {
            // By default there is no mixing contexts into one context 
            return aContextes;
        }


        /// <summary>
        /// This method is used to send message to dispatcher queue, then dispatcher or database/engine
        /// </summary>
        /// <param name="aCommand">Context</param>
        /// <param name="aContext">Context</param>
        /// <param name="aExecImmediately">Excution immediatly or put in queues</param>
        protected void ExecuteInDispatcherLinkUp(string[][] aConnectionProfile, object[] aCommand, object[] aContext,
            string[] aRefID, bool aExecImmediately)
        {
            // Without a dispatcher the work is dropped after logging, and the caller gets no
            // error.
            if (thisDispatcher == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }

            TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");
            thisDispatcher.AddWorkToDispatcherLinkUp(aConnectionProfile, aCommand,aContext, aRefID,aExecImmediately);
        }

        protected void ExecuteInDispatcher(string[] aConnectionProfile, object[] aCommand, object[] aContext, bool aExecImmediately)
        {
            if (thisDispatcher==null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }

            TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");
            // This overload requests no pre-process step, with a batch size of 0.
            thisDispatcher.AddWorkToDispatcher(aConnectionProfile, aCommand, aContext, aExecImmediately, false, 0);
        }

        protected void ExecuteInDispatcher(string[] aConnectionProfile, object[] aCommand, object[] aContext, bool aExecImmediately,
            bool aHasPreProcess, int aPreProcessBatchSize)
        {
            if (thisDispatcher == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }

            TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");
            thisDispatcher.AddWorkToDispatcher(aConnectionProfile, aCommand, aContext, aExecImmediately, aHasPreProcess, aPreProcessBatchSize);
        }

        protected void ExecuteInDispatcher(string[][] aConnectionProfile, object[] aCommand, object[] aContext, bool aExecImmediately)
        {
            if (thisDispatcher == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }

            TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");
            thisDispatcher.AddWorkToDispatcher(aConnectionProfile, aCommand, aContext, aExecImmediately, false, 0);
        }

        protected void ExecuteInDispatcher(string[][] aConnectionProfile, object[] aCommand, object[] aContext, bool aExecImmediately,
            bool aHasPreProcess, int aPreProcessBatchSize)
        {
            if (thisDispatcher == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return;
            }

            TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher ");
            thisDispatcher.AddWorkToDispatcher(aConnectionProfile, aCommand, aContext, aExecImmediately, aHasPreProcess, aPreProcessBatchSize);
        }

        /// <summary>
        /// Returns false both when no dispatcher exists and when the connection check fails.
        /// </summary>
        protected bool TestAllConnectionDone(string[] aConnectionProfile)
        {
            if (thisDispatcher == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "TestAllConnectionDone fale - no dispatcher created.");
                return false;
            }

            TBaseLogMessage.SendLog(LogCategory.BaseController, "TestAllConnectionDone ");
            return thisDispatcher.IsAllConnectionFine(aConnectionProfile);
        }

        /// <summary>
        /// Send Message to Engine but not in dispatcher
        /// </summary>
        protected List<string> ExecuteInEngine(object aCommand, object bMessage, string aMessage)
        {
            if (thisDispatcher == null)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                // Returns null with no dispatcher. The profile-checking overload instead returns a
                // one-item error list.
                return null;
            }

            // aMessage must not be null, since ToString is called on it.
            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInEngine : {0}", aMessage.ToString()));
            return thisDispatcher.Execute(aCommand, bMessage, aMessage);
        }

        /// <summary>
        /// Send message to engine after profile checking
        /// </summary>
        protected List<string> ExecuteInEngine(string aConnectionProfile,object aCommand,  object bMessage, string aMessage)
        {
            // A failed connection test returns a one-element list holding a Dispatcher element,
            // not null, so callers read it like an engine reply.
            if (this.TestAllConnectionDone(new string[] { aConnectionProfile }) == false)
            {
                TBaseLogMessage.SendLog(LogCategory.BaseController, "ExecuteInDispatcher fale - no dispatcher created.");
                return new List<string>(){"<Dispatcher>Connection test with error</Dispatcher>"};
            }
            return this.ExecuteInEngine(aCommand,bMessage, aMessage);
        }

        /// <summary>
        ///  send message to other partner; can not call from dispatcher threads
        /// </summary>
        /// <param name="aMsgSendTo">location to send to</param>
        /// <param name="aCommand">command radix</param>
        /// <param name="aMessage">message</param>
        protected void ExecuteInController(TMessageLocation aMsgSendTo, object aCommand, object aMessage)
        {
            // The log text holds only the non-null parts; for example, a location L and command C
            // with a null message give ": L: C".
            string szMsg = "";
            if (aMsgSendTo != TMessageLocation.None)
                szMsg += ": " + aMsgSendTo.ToString();
            if (aCommand != null)
                szMsg += ": " + aCommand.ToString();
            if (aMessage != null)
                szMsg += ": " + aMessage.ToString();
            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInEngine : {0}",szMsg ));
            
            // An empty reply string and false queue the message without waiting.
            this.selfMessageQueue.InsertMessageToQueue(aMsgSendTo, "", aCommand, aMessage,false);
        }


        /// <summary>
        /// send message to other partner; can not block the calling thread
        /// </summary>
        /// <param name="aMsgSendTo">location to send to</param>
        /// <param name="aCommand">command radix</param>
        /// <param name="aMessage">message</param>
        protected object ExecuteInControllerOnWait(TMessageLocation aMsgSendTo, object aCommand, object aMessage)
        {
            string szMsg = "";
            if (aMsgSendTo != TMessageLocation.None)
                szMsg += ": " + aMsgSendTo.ToString();
            if (aCommand != null)
                szMsg += ": " + aCommand.ToString();
            if (aMessage != null)
                szMsg += ": " + aMessage.ToString();
            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInControllerOnWait : {0}", szMsg));

            // True waits for delivery. The reply is then read from MessageReturn after the insert
            // returns.
            this.selfMessageQueue.InsertMessageToQueue(aMsgSendTo, "", aCommand, aMessage, true);
            return this.selfMessageQueue.MessageReturn;
        }

        /// <summary>
        /// send message to other partner; can not call from dispatcher threads
        /// </summary>
        /// <param name="aMsgSendTo">location to send to</param>
        /// <param name="aCommand">command radix</param>
        /// <param name="aMessage">message</param>
        protected object ExecuteInControllerImmediately(TMessageLocation aMsgSendTo, object aCommand, object aMessage)
        {
            string szMsg = "";
            if (aMsgSendTo != TMessageLocation.None)
                szMsg += ": " + aMsgSendTo.ToString();
            if (aCommand != null)
                szMsg += ": " + aCommand.ToString();
            if (aMessage != null)
                szMsg += ": " + aMessage.ToString();
            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInControllerImmediately : {0}", szMsg));

            // Skips the queue and returns the receiver's result directly.
            return this.selfMessageQueue.SendMessageImmediately(aMsgSendTo, aCommand, aMessage);
        }

        /// <summary>
        /// Send message to controller
        /// </summary>

        protected void ExecuteInBroadcast(object aCommand, object aMessage)
        {
            string szMsg = "";
            if (aCommand != null)
                szMsg += ": " + aCommand.ToString();
            if (aMessage != null)
                szMsg += ": " + aMessage.ToString();
            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInBroadcast : {0}", szMsg));

            // Queued to the Broadcast location, without waiting.
            this.selfMessageQueue.InsertMessageToQueue(TMessageLocation.Broadcast, "", aCommand, aMessage, false);
        }

        /// <summary>
        /// Send broadcast  message without blocking
        /// </summary>
        protected object[] ExecuteInBroadcastOnWait(object aCommand, object aMessage)
        {
            string szMsg = "";
            if (aCommand != null)
                szMsg += ": " + aCommand.ToString();
            if (aMessage != null)
                szMsg += ": " + aMessage.ToString();
            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInBroadcastOnWait : {0}", szMsg));

            this.selfMessageQueue.InsertMessageToQueue(TMessageLocation.Broadcast, "", aCommand, aMessage, true);
            // A broadcast can collect several replies, so they are read from MessagesReturn as an
            // array.
            return this.selfMessageQueue.MessagesReturn;
        }

        protected object[] ExecuteInBroadcastImmediately(object aCommand, object aMessage)
        {
            // Nothing is logged, and no separator is added, when both command and message are
            // null.
            if (aCommand != null || aMessage != null)
            {
                string szMsg = "";
                if (aCommand != null)
                    szMsg += ": " + aCommand.ToString();
                if (aMessage != null)
                    szMsg += ": " + aMessage.ToString();
                TBaseLogMessage.AddSeperator();
                TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInBroadcastImmediately : {0}", szMsg));
            }

            return this.selfMessageQueue.BroadcastMsgImmediately(aCommand, aMessage);
        }

        /// <summary>
        /// send data to UI 
        /// Note: this method can not be invoked from engine nor dispatcher threads; otherwise, it is dead lock due to
        /// multiple threading.
        /// </summary>
        protected object ExecuteInUI(object aCommand, object aMessage)
        {
            // The UI delegate is called directly, not queued, so the caller waits for its result.
            string szMsg = "";
            if (aCommand != null)
                szMsg += ": " + aCommand.ToString();
            if (aMessage != null)
                szMsg += ": " + aMessage.ToString();
            TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("ExecuteInUI : {0}", szMsg));

            // invoke UI execution
            return FthisExecuteInUI(aCommand,aMessage);
        }


        /// <summary>
        /// Each abort and pause helper does nothing when no dispatcher exists.
        /// </summary>
        protected void AbortAndReturnMultiple(object aCommand, object aMessage)
        {
            if (thisDispatcher != null)
                thisDispatcher.AbortRequestReturnWithNonDisp(aCommand, aMessage);
        }
        protected void AbortAndReturn(object aCommand, object aMessage)
        {
            if (thisDispatcher != null)
                thisDispatcher.AbortRequestReturn(aCommand, aMessage);
        }

        protected void PauseAndReturn(object aCommand, object aMessage)
        {
            if (thisDispatcher != null)
                thisDispatcher.PauseRequestReturn(aCommand, aMessage);
        }

        protected void AbortWithoutReturn(object aCommand, object aMessage)
        {
            if (thisDispatcher != null)
                thisDispatcher.AbortNoReturn(aCommand, aMessage);
        }

        protected void SetDispatcherProfileCheckDelegate(TDispatcherOraProfileCheckDelegate aProcessOraProfileCheck)
        {
            if (thisDispatcher != null)
                thisDispatcher.ProcessOraProfileCheck = aProcessOraProfileCheck;
        }

        /// <summary>
        /// MessageSend could be null sometimes
        /// </summary>
        public void ReceiveMsgWithoutWait(object aCommand, object aMessageSend, string aMessageReturn)
        {
            // aMessageSend may be null, and then the reply string is logged instead.
            if (aMessageSend == null)
                TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("Receive : {0}", aMessageReturn));
            else
                TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("Receive : {0}", aMessageSend.ToString ()));

            // Engine replies are queued to this controller's own location, so dispatcher threads
            // return without waiting.
            this.selfMessageQueue.InsertMessageToQueue(localModule, aMessageReturn, aCommand, aMessageSend, false);
        }

        public void ReceiveMsgAndWait(object aCommand, object aMessageSend, string aMessageReturn)
        {
            if (aMessageSend == null)
                TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("Receive : {0}", aMessageReturn));
            else
                TBaseLogMessage.SendLog(LogCategory.BaseController, string.Format("Receive : {0}", aMessageSend.ToString()));

            // Delivers on the calling dispatcher thread and waits for the handler to finish.
            this.selfMessageQueue.SendMessageImmediately(localModule, aCommand, aMessageSend, aMessageReturn);
        }

        /// <summary>
        /// test if dispatcher has any jobs
        /// </summary>
        protected bool IsAnyJobInProcessing_BaseController
        {
            // Reports no jobs when no dispatcher exists.
            get
            {
                if (thisDispatcher == null)
                    return false;
                return thisDispatcher.AnyJobWaitInDispatcherList();
            }
        }

        /// <summary>
        /// test if dispatcher has any abort jobs
        /// </summary>
        protected bool IsAnyAbortInProcessing_BaseController
        {
            get
            {
                if (thisDispatcher == null)
                    return false;
                return thisDispatcher.AnyAbortWaitInDispatcherList();
            }

        }

        protected bool IsModuleOpened_BaseController(TMessageLocation aMessageLoc)
        {
            // Requires an initialized controller, because the queue is created in
            // InitializeBaseController.
            return this.selfMessageQueue.IsModuleOpened_MessageQueue(aMessageLoc);
        }

        protected string GetStatusIDFor(object aCommand, object aContext, TMatchCommandAndContext aMatchingMethod)
        {
            // The queue number from ProcessGetDispatcherQueue chooses which queue is searched.
            // This needs a dispatcher, since there is no null check here.
            return this.thisDispatcher.GetStatusIDFor(ProcessGetDispatcherQueue(aCommand, aContext), aCommand, aContext, aMatchingMethod);
        }

        /// <summary>
        /// search dispatcher queues with statusID then return the queue
        /// </summary>
        protected ADispatcher SearchReturnedDispatcherByXML(string aXML)
        {
            // The status ID is taken from the XML by Dispatcher.GetStatusID before searching.
            return this.thisDispatcher.SearchReturnedDispatcherByStatusID(Dispatcher.GetStatusID(aXML));
        }
        /// <summary>
        /// search pause dispatcher queues with statusID then return the queue
        /// </summary>
        protected TPauseDispatcher SearchPauseDispatcherQueueByXML(string aXML)
        {
            return this.thisDispatcher.SearchPauseDispatcherQueueByStatusID(Dispatcher.GetStatusID(aXML));
        }
        /// <summary>
        /// search abort dispatcher queues with statusID then return the queue
        /// </summary>
        protected TAbortDispatcher SearchAbortDispatcherQueueByXML(string aXML)
        {
            return this.thisDispatcher.SearchAbortDispatcherQueueByStatusID(Dispatcher.GetStatusID(aXML));
        }

        /// <summary>
        /// dynamically add Dispatcher queue on the way.
        /// </summary>
        protected int AddDispatcherQueue()
        {
            return this.thisDispatcher.AddDispatcherQueue();
        }

        /// <summary>
        /// This method need to be overriden if the process need to handle usage statistics
        /// </summary>
        public virtual void ProcessUsageStatisticsCollection(object aCommand, object aMessage)
        {
        }

        #endregion Protected Methods - Dispatcher send/recieve
        #region abstract methods

        /// <summary>
        /// Called during base initialization, before a subclass constructor body has run.
        /// </summary>
        public abstract TSQLTuningBaseCOMWrapper[] ProcessCreateActualCOM();
        public abstract string ProcessGetXML(object aCommand, object aMessage, TGetXMLType aGetXMLType);

        public abstract void ProcessOnCompleteHandle(ref object aCommand, ref object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction);
        public abstract void ProcessOnProgressHandle(object aCommand, object aMessage, string aXMLReturn, TActionInDispatcher DispatcherAction);
        public abstract void ProcessAbortRequest(object aCommand, object aMessage, object aDispatcherList);
        public abstract void ProcessPauseRequest(object aCommand, object aMessage, object aDispatcherList);
        public abstract void ProcessAbortHandle(object aDispatcherList);
        /// <summary>
        /// The same queue number is used both for dispatching work and by GetStatusIDFor, so a
        /// command and context must always map to the same value.
        /// </summary>
        public abstract int ProcessGetDispatcherQueue(object aCommand, object aContext);
        public abstract int ProcessGetEngineQueue(object aCommand, TSQLTuningBaseCOMWrapper[] aEngineList);

        public abstract string ProcessEngineRequest(object aCommand, object aMessageSend, string aMessageReturn);
        public abstract object ProcessControllerRequest(object aCommand, object aMessage);
        public abstract object ProcessUIRequest(object aCommand, object aMessage);
        public abstract object ProcessUIRequest_Dispatcher(object aCommand, object aMessage);
        public abstract object ProcessUIRequest_DispatcherLinkup(object aCommand, object aMessage);
        public abstract object ProcessBroadcastRequest(object aCommand, object aMessage);
        public abstract void ProcessUpdateActiveTab(string aXML);

        /// <summary>
        /// Works together with ProcessHandlePrePrcess: the pre-command built here is later handled
        /// with its reply.
        /// </summary>
        public abstract void ProcessGetPreProcInfo(object aCommand, object aMessage, out object aPreCommand, out object aPreMessage);
        public abstract void ProcessHandlePrePrcess(object aCommand, object aMessage, object aMsgRtn);
        #endregion abstract methods
    }
}
