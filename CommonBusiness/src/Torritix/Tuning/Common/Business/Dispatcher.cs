/*
  Common Tuning Platform - Dispatcher Component

  This class defines the main procedure for GUI frontend interaction of executing the commands as asynchronous.
  It provides the interface for a specific implementation to access the backend engine.
*/
using System;
using System.Collections.Generic;
using System.Xml;
using System.Threading;
using System.Collections;

using Torritix.Tuning.Common.Foundation;
using Torritix.Tuning.Common.Business.DispatcherComponent;
using Torritix.Tuning.Common.Business.DebugLog;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// Class Tdispatcher
    /// </summary>
    public abstract class Dispatcher
    {
        /// <summary>
        /// Mutex held while an abort request is processed
        /// </summary>
        private static Mutex mut = new Mutex();

        /// <summary>
        /// GetStatusID only recognises messages that begin with exactly this text. Leading
        /// whitespace or any attribute placed before id makes the lookup return an empty string.
        /// </summary>
        private const string StartOfStatusNode = "<Status id=\"";

        /// <summary>
        /// These are the fixed replies handed to the front-end callbacks. Wait is sent when a job
        /// is queued and Invalid when its connection profile fails the check. Abort and Pause go
        /// out once every job of a request has finished, UnableToExecute when the engine refuses a
        /// launch, and NoReturn when Execute cannot read the engine's result file.
        /// </summary>
        public const string XML_Invalid = "<Dispatcher>Invalid</Dispatcher>";
        public const string XML_Error_UnableToExecute = "<Error>Unable To Execute COM Server</Error>";
        public const string XML_Wait = "<Dispatcher>Wait</Dispatcher>";
        public const string XML_Abort = "<Abort>Complete</Abort>";
        public const string XML_Pause = "<Pause>Complete</Pause>";
        public const string XML_Error_NoReturn = "<Error>No XML return from engine.</Error>";

        /// <summary>
        /// Called to check the connection profiles before adding jobs to the dispatcher
        /// </summary>
        public TDispatcherOraProfileCheckDelegate ProcessOraProfileCheck;

        /// <summary>
        /// Interfaces for the clients that register callbacks to receive the method invocation events
        /// </summary>
        internal delegate void OnEventHandler(string aXml);

        /// <summary>
        /// Both receive delegates take the same arguments. Within this class the without-wait one
        /// is called only when an engine refuses to launch a job; every other message to the front
        /// end, including the fixed replies above, goes through ReceiveMsgAndWait.
        /// </summary>
        private TReceiveMessageFromEng ReceiveMsgAndWait;
        private TReceiveMessageFromEng ReceiveMsgWithoutWait;
        /// <summary>
        /// Within this class this callback is used only as the argument to HandleErrorAndException,
        /// so a derived class can update the active page when it handles an error message itself.
        /// </summary>
        private TProcessUpdateActivePage ProcessUpdateActiveTab;
        /// <summary>
        /// OnCompleteHandle takes the command and context by ref. After a running job completes,
        /// OnComplete treats a non-null Command left behind by the callback as a follow-up command
        /// and hands it to ExecuteJob.
        /// </summary>
        private TOnCompleteHandle OnCompleteHandle;
        /// <summary>
        /// OnProgressHandle is told through its last argument which list the message matched:
        /// Executing for running jobs, Aborting for jobs waiting on an abort, Pausing for jobs
        /// waiting on a pause.
        /// </summary>
        private TOnProgressHandle OnProgressHandle;

        /// <summary>
        /// ObjectToXML is called with TGetXMLType.Normal to build the command a job launches. The
        /// abort and pause paths call it with Abort or Pause for jobs that never started, and an
        /// empty or null result means nothing is sent for that job.
        /// </summary>
        private TGetXML ObjectToXML;
        /// <summary>
        /// Usage statistics are recorded before each normal launch from the pending queue and
        /// before each synchronous Execute. Link-up launches and follow-up launches made by
        /// ExecuteJob skip this call.
        /// </summary>
        private TUsageStatisticsCollection UsageStatisticsCollection;
        /// <summary>
        /// The PreXML pair drives ExecutePreProcess: the first derives a pre-process command and
        /// context from a batch, and the second receives the Status nodes that command returned.
        /// </summary>
        private TGetPreXML ObjectToPreXML;
        private THandlePreXML ObjectToHandlePreXML;

        /// <summary>
        /// The database type is used here only to fill the Type attribute of the Abort, Linkup and
        /// Pause commands built below.
        /// </summary>
        private TDatabaseType DatabaseType;
        /// <summary>
        /// Every engine call picks its engine with GetEngineQueue, which returns an index into this
        /// array, so that delegate must return a valid index for every command it is given.
        /// </summary>
        private TSQLTuningBaseCOMWrapper[] SQLTuningBaseCOMWrapper;

        /// <summary>
        /// The check delegates mark entries in the list they are given. The scans that follow act
        /// only on entries whose Action was changed: abort takes anything that is neither Executing
        /// nor LinkUp, and pause takes only entries set to Pausing.
        /// </summary>
        private TProcessAbortRequest CheckAbortRequest;
        private TProcessPauseRequest CheckPauseRequest;
        /// <summary>
        /// DoAbortHanleRequest receives the pending jobs removed by AbortRequestReturnWithNonDisp,
        /// from the dispatcher queues and from the add-work workers, so the caller can release what
        /// belongs to them.
        /// </summary>
        private TProcessAbortHandle DoAbortHanleRequest;
        /// <summary>
        /// GetDispatcherQueue maps a command and context to an index in DispatcherQueues. Every job
        /// is added to, and re-inserted into, the queue at that index, so the result must be in
        /// range.
        /// </summary>
        private TGetDispatcherQueue GetDispatcherQueue;
        private TGetEngineQueue GetEngineQueue;
        /// <summary>
        /// TAddWorkQueue uses this delegate to merge the contexts of one batch into a single
        /// context. That merged context feeds the pre-process run and the single Wait message sent
        /// for the batch.
        /// </summary>
        private TBuildBatchContextToOne BuildBatchContextToOneContext;

        /// <summary>
        /// While either flag is set, ExecuteJobFromDispatcherQueue and ExecuteJob launch nothing.
        /// Each abort or pause method clears its flag in a finally block and then pumps the queue
        /// once, so jobs held back in the meantime start afterwards.
        /// </summary>
        private bool FAborting;
        private bool FPausing;

        /// <summary>
        /// Keep the UI responsive while waiting
        /// </summary>
        protected abstract void ApplicationDoEvent();

        /// <summary>
        /// Invoke a method asynchronously on the main thread
        /// </summary>
        /// <param name="method">Method to invoke</param>
        /// <param name="args">Arguments</param>
        protected abstract void BeginInvoke(Delegate method, params object[] args);

        /// <summary>
        /// This is the default job capacity for a queue that InitDispatcher has no explicit count
        /// for, and for every queue created by AddDispatcherQueue.
        /// </summary>
        private int NumberOfThreadCount = 1;

        /// <summary>
        /// Every abort or pause request draws the next number from these counters, starting at 1.
        /// Each wait entry the request creates carries that number, which lets IsAbortFinish and
        /// IsPauseFinish tell when the request's last job has completed.
        /// </summary>
        private int FAbortID = 1;
        private int FPauseID = 1;
        /// <summary>
        /// This list holds the engine status IDs of the abort and pause commands themselves. When
        /// their completion messages match no job list, OnComplete finds the ID here and removes
        /// it, instead of retrying for up to ten seconds.
        /// </summary>
        private List<string> FListAbortPauseStatusID = new List<string>(0);
        /// <summary>
        /// This list of queues is also the lock object used by every method that changes or
        /// searches the pending and running lists.
        /// </summary>
        private List<TDispatcherQueue> DispatcherQueues = new List<TDispatcherQueue>(0);
        private List<List<string>> FReturnFromExecute = new List<List<string>>(0);
        /// <summary>
        /// Execute locks this list, so synchronous engine calls run one at a time even when the
        /// caller, an add-work worker and an abort request all call it.
        /// </summary>
        private List<string> FWaitForStatusID = new List<string>(0);
        private List<AutoResetEvent> arEvent = new List<AutoResetEvent>(0);

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="DatabaseType">Database type</param>
        /// <param name="SQLTuningBaseCOMWrapper">The engine(interface) to be loaded</param>
        /// <param name="ReceiveMsgWithoutWait">Message return from backend without sending wait to controller</param>
        /// <param name="ReceiveMsgAndWait">Message return from backend and automatically sending wait to the controller</param>
        /// <param name="ProcessUpdateActiveTab">Send Wait</param>
        /// <param name="OnCompleteHandle">Process the command after one job is complete</param>
        /// <param name="OnProgressHandle">Process the command and meansage from backend</param>
        /// <param name="ObjectToXML">Called for frontend getting XML (command)</param>
        /// <param name="UsageStatisticsCollection">Called to execute the event before executing a command</param>
        /// <param name="ObjectToPreXML">Called to execute the line-up predefined preprocess</param>
        /// <param name="ObjectToHandlePreXML">Called to execute the line up process-handler</param>
        /// <param name="CheckAbortRequest">Check if the abort command has been sent to the wait return queue and pass the command back if is has been found in the list of requested commands</param>
        /// <param name="CheckPauseRequest">Check if the pause command has been sent to the wait return queue and pass the command back if is has been found in the list of requested commands</param>
        /// <param name="DoAbortHanleRequest">Handle the abort request (to free the memory on side calling function)</param>
        /// <param name="aGetDispatcherQueue">aGetDispatcherQueue</param>
        /// <param name="aGetEngineQueue">aGetEngineQueue</param>
        /// <param name="aBuildBatchContextToOneContext">aBuildBatchContextToOneContext</param>
        /// <param name="aNumberOfDispatcherQueue">aNumberOfDispatcherQueue</param>
        /// <param name="aNumberOfThreadCountInQueue">aNumberOfThreadCountInQueue</param>
        public Dispatcher(TDatabaseType DatabaseType, TSQLTuningBaseCOMWrapper[] SQLTuningBaseCOMWrapper,
                          TReceiveMessageFromEng ReceiveMsgWithoutWait, TReceiveMessageFromEng ReceiveMsgAndWait,
                          TProcessUpdateActivePage ProcessUpdateActiveTab, TOnCompleteHandle OnCompleteHandle, 
                          TOnProgressHandle OnProgressHandle, TGetXML ObjectToXML, TUsageStatisticsCollection UsageStatisticsCollection, 
                          TGetPreXML ObjectToPreXML, THandlePreXML ObjectToHandlePreXML,
                          TProcessAbortRequest CheckAbortRequest, TProcessPauseRequest CheckPauseRequest, 
                          TProcessAbortHandle DoAbortHanleRequest, TGetDispatcherQueue aGetDispatcherQueue,
                          TGetEngineQueue aGetEngineQueue, TBuildBatchContextToOne aBuildBatchContextToOneContext, 
                          int aNumberOfDispatcherQueue, int[] aNumberOfThreadCountInQueue)
        {
            // The parameterless constructor below leaves every callback and queue unset. An
            // instance built that way needs InitDispatcher before any other member is used.
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Dispatcher contructor with Pause Handle");
            InitDispatcher(DatabaseType, SQLTuningBaseCOMWrapper, ReceiveMsgWithoutWait, ReceiveMsgAndWait,
                           ProcessUpdateActiveTab, OnCompleteHandle, OnProgressHandle, ObjectToXML, UsageStatisticsCollection,
                           ObjectToPreXML, ObjectToHandlePreXML, CheckAbortRequest, CheckPauseRequest, DoAbortHanleRequest,
                           aGetDispatcherQueue, aGetEngineQueue, aBuildBatchContextToOneContext, aNumberOfDispatcherQueue,
                           aNumberOfThreadCountInQueue);
        }

        /// <summary>
        /// Constructor without result parameters
        /// </summary>
        public Dispatcher()
        {
        }

        /// <summary>
        /// Initialize the dispatcher
        /// </summary>
        /// <param name="DatabaseType">Database type</param>
        /// <param name="SQLTuningBaseCOMWrapper">The engine(interface) to be loaded</param>
        /// <param name="ReceiveMsgWithoutWait">Message return from backend without sending wait to controller</param>
        /// <param name="ReceiveMsgAndWait">Message return from backend and automatically sending wait to the controller</param>
        /// <param name="ProcessUpdateActiveTab">Send Wait</param>
        /// <param name="OnCompleteHandle">Process the command after one job is complete</param>
        /// <param name="OnProgressHandle">Process the command and meansage from backend</param>
        /// <param name="ObjectToXML">Called for frontend getting XML (command)</param>
        /// <param name="UsageStatisticsCollection">Called to execute the event before executing a command</param>
        /// <param name="ObjectToPreXML">Called to execute the line-up predefined preprocess</param>
        /// <param name="ObjectToHandlePreXML">Called to execute the line up process-handler</param>
        /// <param name="CheckAbortRequest">Check if the abort command has been sent to the wait return queue and pass the command back if is has been found in the list of requested commands</param>
        /// <param name="CheckPauseRequest">Check if the pause command has been sent to the wait return queue and pass the command back if is has been found in the list of requested commands</param>
        /// <param name="DoAbortHanleRequest">Handle the abort request (to free the memory on side calling function)</param>
        /// <param name="aGetDispatcherQueue">aGetDispatcherQueue</param>
        /// <param name="aGetEngineQueue">aGetEngineQueue</param>
        /// <param name="aBuildBatchContextToOneContext">aBuildBatchContextToOneContext</param>
        /// <param name="aNumberOfDispatcherQueue">aNumberOfDispatcherQueue</param>
        /// <param name="aNumberOfThreadCountInQueue">aNumberOfThreadCountInQueue</param>
        public void InitDispatcher(TDatabaseType DatabaseType, TSQLTuningBaseCOMWrapper[] SQLTuningBaseCOMWrapper, 
                                   TReceiveMessageFromEng ReceiveMsgWithoutWait, TReceiveMessageFromEng ReceiveMsgAndWait,
                                   TProcessUpdateActivePage ProcessUpdateActiveTab, TOnCompleteHandle OnCompleteHandle, TOnProgressHandle OnProgressHandle, 
                                   TGetXML ObjectToXML, TUsageStatisticsCollection UsageStatisticsCollection, TGetPreXML ObjectToPreXML, THandlePreXML ObjectToHandlePreXML,
                                   TProcessAbortRequest CheckAbortRequest, TProcessPauseRequest CheckPauseRequest, TProcessAbortHandle DoAbortHanleRequest,
                                   TGetDispatcherQueue aGetDispatcherQueue, TGetEngineQueue aGetEngineQueue, TBuildBatchContextToOne aBuildBatchContextToOneContext,
                                   int aNumberOfDispatcherQueue, int[] aNumberOfThreadCountInQueue)
        {
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "InitDispatcher with Pause Handle");
            // The delegates are stored as given and, apart from ProcessOraProfileCheck, are later
            // invoked without a null check, so callers must supply every one of them.
            this.DatabaseType = DatabaseType;
            this.SQLTuningBaseCOMWrapper = SQLTuningBaseCOMWrapper;
            this.ReceiveMsgWithoutWait = ReceiveMsgWithoutWait;
            this.ReceiveMsgAndWait = ReceiveMsgAndWait;
            this.ProcessUpdateActiveTab = ProcessUpdateActiveTab;
            this.OnCompleteHandle = OnCompleteHandle;
            this.OnProgressHandle = OnProgressHandle;
            this.ObjectToXML = ObjectToXML;
            this.UsageStatisticsCollection = UsageStatisticsCollection;
            this.ObjectToPreXML = ObjectToPreXML;
            this.ObjectToHandlePreXML = ObjectToHandlePreXML;
            this.CheckAbortRequest = CheckAbortRequest;
            this.CheckPauseRequest = CheckPauseRequest;
            this.DoAbortHanleRequest = DoAbortHanleRequest;
            GetDispatcherQueue = aGetDispatcherQueue;
            GetEngineQueue = aGetEngineQueue;
            BuildBatchContextToOneContext = aBuildBatchContextToOneContext;

            // One queue is created per requested count, taking its capacity from the matching
            // array entry or falling back to 1. Example: three queues with counts {2} give
            // capacities 2, 1 and 1. A count of zero or less creates no queue, and the count array
            // must not be null.
            for (int i = 0; i <= aNumberOfDispatcherQueue - 1; i++)
            {
                if (i < aNumberOfThreadCountInQueue.GetLength(0))
                    DispatcherQueues.Add(new TDispatcherQueue(aNumberOfThreadCountInQueue[i]));
                else
                    DispatcherQueues.Add(new TDispatcherQueue(NumberOfThreadCount));
            }

            // Each engine reports to this dispatcher. OnComplete and OnProgress are added to
            // multicast events, while the two dispatch handlers are assigned and replace any
            // handler set earlier. The split handlers filter the special -1 and -2 IDs before
            // calling the same two methods.
            for (int i = 0; i <= this.SQLTuningBaseCOMWrapper.Length - 1; i++)
            {
                this.SQLTuningBaseCOMWrapper[i].OnComplete += new COMEventHandler(OnComplete);
                this.SQLTuningBaseCOMWrapper[i].OnProgress += new COMEventHandler(OnProgress);
                this.SQLTuningBaseCOMWrapper[i].OnDispatchProgress = new EngineEventHandler(OnSplitProgress);
                this.SQLTuningBaseCOMWrapper[i].OnDispatchComplete = new EngineEventHandler(OnSplitComplete);
            }
        }

        /// <summary>
        /// Get a specific message's status ID
        /// </summary>
        /// <param name="XML">XML message</param>
        /// <returns>Specific message's status ID</returns>
        public static string GetStatusID(string XML)
        {
            // <Status id="{0}" loop="Medium">
            // <Status id="{0}">
            if (!XML.StartsWith(StartOfStatusNode)) return "";

            // The ID starts right after the prefix and ends at the next double quote. Example: for
            // <Status id="42" loop="Medium"> the start is 12 and the quote is found at 14, giving
            // "42". A missing closing quote or a different opening gives an empty string, and a
            // null message throws.
            int StatusIDBegin = StartOfStatusNode.Length;
            int StatusIDEnd = XML.IndexOf('"', StatusIDBegin);
            if (StatusIDEnd < 0) return "";
            return XML.Substring(StatusIDBegin, StatusIDEnd - StatusIDBegin);
        }

        /// <summary>
        /// To indicate if any dispatcher queues are idle
        /// </summary>
        /// <param name="aQueueID">First dispatcher queue ID</param>
        /// <returns>To indicate if any dispatcher queues are idle</returns>
        private bool IsThreadIdle(int aQueueID)
        {
            // An index outside the list reports the queue as busy rather than throwing.
            if (aQueueID < 0 || aQueueID >= DispatcherQueues.Count) return false;
            TDispatcherQueue lDispatcherQueue = DispatcherQueues[aQueueID];
            return lDispatcherQueue.IsThreadIdle();
        }

        /// <summary>
        /// Check connection before adding the job to dispatcher queue
        /// </summary>
        /// <param name="connectionList">Connection list</param>
        /// <returns>list of connected profile</returns>
        private List<string> CheckConnectionBeforeAddToDispatcher(string[][] connectionList)
        {
            // The connection names of all jobs are merged into one list so the profile check runs
            // once per call. The returned list is then used to mark each job connected or not.
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Check connection before add to dispatcher queue.");

            // Null and empty names are skipped and each name is kept once. Example:
            // [["A","B"],["A",""]] becomes ["A","B"].
            List<string> lConnections = new List<string>(0);

            // Streamlining List (and becoming more inefficient, by removing duplicates)
            for (int i = 0; i < connectionList.Length; i++)
            {
                for (int j = 0; j < connectionList[i].Length; j++)
                {
                    if (connectionList[i][j] != null && connectionList[i][j] != "" && lConnections.IndexOf(connectionList[i][j]) < 0)
                        lConnections.Add(connectionList[i][j]);
                }
            }

            // A single job whose first profile entry is empty skips the profile check, and an
            // empty name is added so that job counts as connected. Any other names in that row
            // stay in the list unchecked.
            if (connectionList.Length == 1 && connectionList[0][0] == "")
                lConnections.Add("");
            else
            {
                string[] lConnectionStrings = lConnections.ToArray();

                // With no check registered, the merged list is returned as it is. With one
                // registered, the result is all or nothing: true keeps every name, while false
                // empties the list and makes every job with a non-empty profile invalid.
                if (ProcessOraProfileCheck != null)
                {
                    lConnections.Clear();

                    // true:current / each loaded connections are matched
                    // false:discard
                    if (ProcessOraProfileCheck(lConnectionStrings))
                        lConnections.AddRange(lConnectionStrings);
                }
            }
                        
            return lConnections;
        }

        /// <summary>
        /// Pop a dispatcher from the wait return queues by a specific status ID
        /// </summary>
        /// <param name="aStatusID">Status ID</param>
        /// <returns>A dispatcher that matches the status ID from the wait return queues</returns>
        private ADispatcher PopReturnedDispatcherByStatusID(string aStatusID)
        {
            // Queues are searched in order and the first queue holding the ID gives up its entry.
            // Within a queue the Find method returns the last entry with that ID, and IndexOf
            // locates that same object for removal. Callers hold the DispatcherQueues lock.
            ADispatcher lDispatcher = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                lDispatcher = DispatcherQueues[i].FindDispatcherWaitForReturnByStatusID(aStatusID);
                if (lDispatcher != null)
                {
                    int lIndex = DispatcherQueues[i].ADispatcherWaitForReturn.IndexOf(lDispatcher);
                    DispatcherQueues[i].ADispatcherWaitForReturn[lIndex] = null; // v16.24 Utilizing light GC
                    DispatcherQueues[i].ADispatcherWaitForReturn.RemoveAt(lIndex);
                    return lDispatcher;
                }
            }
            return null;
        }

        /// <summary>
        /// Search the returned dispatcher by status ID from wait return queues without pop it out
        /// </summary>
        /// <param name="aStatusID">Status ID</param>
        /// <returns>Returned dispatcher</returns>
        internal ADispatcher SearchReturnedDispatcherByStatusID(string aStatusID)
        {
            // Unlike the pop variant, the job stays in its running list, so progress messages can
            // match it repeatedly until its completion removes it.
            ADispatcher lDispatcher = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                lDispatcher = DispatcherQueues[i].FindDispatcherWaitForReturnByStatusID(aStatusID);
                if (lDispatcher != null)
                {
                    return lDispatcher;
                }
            }
            return null;
        }

        /// <summary>
        /// Search a dispatcher queues by a specific status ID
        /// </summary>
        /// <param name="aStatusID">Status ID</param>
        /// <returns> dispatcher queues by a specific status ID</returns>
        private ADispatcher SearchDispatcherQueueByStatusID(string aStatusID)
        {
            // This searches the pending lists, where a job's StatusID is empty unless it is a
            // link-up job still carrying its reference ID.
            ADispatcher lDispatcher = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                lDispatcher = DispatcherQueues[i].FindDispatcherQueueByStatusID(aStatusID);
                if (lDispatcher != null)
                {
                    return lDispatcher;
                }
            }
            return null;
        }

        /// <summary>
        /// Search paused dispatcher queues by a status ID
        /// </summary>
        /// <param name="aStatusID">Status ID</param>
        /// <returns>Paused dispatcher queues</returns>
        internal TPauseDispatcher SearchPauseDispatcherQueueByStatusID(string aStatusID)
        {
            // Entries stay in the pause wait lists, so every progress message of a paused job can
            // find them until its completion pops them.
            TPauseDispatcher lDispatcher = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                lDispatcher = DispatcherQueues[i].FindDispatcherWaitForPauseByStatusID(aStatusID);
                if (lDispatcher != null)
                {
                    return lDispatcher;
                }
            }
            return null;
        }

        /// <summary>
        /// Search an abort dispatcher queues by a specific status ID
        /// </summary>
        /// <param name="aStatusID">Status ID</param>
        /// <returns>An abort dispatcher queue that matches the status ID</returns>
        internal TAbortDispatcher SearchAbortDispatcherQueueByStatusID(string aStatusID)
        {
            // This finds abort wait entries by the engine status ID of the job being aborted, not
            // by the abort ID of the request.
            TAbortDispatcher lDispatcher = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                lDispatcher = DispatcherQueues[i].FindDispatcherWaitForAbortByStatusID(aStatusID);
                if (lDispatcher != null)
                {
                    return lDispatcher;
                }
            }
            return null;
        }

        /// <summary>
        /// Pop an abort dispatcher from the wait for abort queues by status ID
        /// </summary>
        /// <param name="aStatusID">Status ID</param>
        /// <returns>A dispatcher that matches the status ID from the wait abort queues</returns>
        private TAbortDispatcher PopAbortDispatcherByStatusID(string aStatusID)
        {
            // Removes the matching abort wait entry so IsAbortFinish can reach true once the
            // request's last entry is gone.
            TAbortDispatcher lDispatcher = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                lDispatcher = DispatcherQueues[i].FindDispatcherWaitForAbortByStatusID(aStatusID);
                if (lDispatcher != null)
                {
                    int lIndex = DispatcherQueues[i].ADispatcherWaitForAbort.IndexOf(lDispatcher);
                    DispatcherQueues[i].ADispatcherWaitForAbort[lIndex] = null; // v16.24 Utilizing light GC
                    DispatcherQueues[i].ADispatcherWaitForAbort.RemoveAt(lIndex);
                    return lDispatcher;
                }
            }
            return null;
        }

        /// <summary>
        /// Pop a pause dispatcher from the wait for pause queues by status ID
        /// </summary>
        /// <param name="aStatusID">Status ID</param>
        /// <returns>A pause dispatcher that matches the status ID from the wait pause queues</returns>
        private TPauseDispatcher PopPauseDispatcherByStatusID(string aStatusID)
        {
            // Removing the entry is what eventually lets IsPauseFinish return true for the pause
            // request that created it.
            TPauseDispatcher lDispatcher = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                lDispatcher = DispatcherQueues[i].FindDispatcherWaitForPauseByStatusID(aStatusID);
                if (lDispatcher != null)
                {
                    int lIndex = DispatcherQueues[i].ADispatcherWaitForPause.IndexOf(lDispatcher);
                    DispatcherQueues[i].ADispatcherWaitForPause[lIndex] = null; // v16.24 Utilizing light GC
                    DispatcherQueues[i].ADispatcherWaitForPause.RemoveAt(lIndex);
                    return lDispatcher;
                }
            }
            return null;
        }

        /// <summary>
        /// Get Abort ID and increase it by one
        /// </summary>
        /// <returns>Abort ID</returns>
        private int NewUniqueAbortID()
        {
            // The post-increment returns the current value and then bumps it, so the first abort
            // gets ID 1 and the next gets 2. In C#'s default unchecked context the counter wraps
            // to a negative value after int.MaxValue requests.
            return FAbortID++;
        }

        /// <summary>
        /// Works like NewUniqueAbortID, but for pause requests, and draws on its own counter.
        /// </summary>
        private int NewUiquePauseID()
        {
            return FPauseID++;
        }

        /// <summary>
        /// Check if the abort action had been completed on all jobs in the queue
        /// </summary>
        /// <param name="aAbortID">Abort ID</param>
        /// <returns>If the abort action had been completed on all jobs in the queue</returns>
        private bool IsAbortFinish(int aAbortID)
        {
            // Returns true once no queue holds an abort wait entry tagged with this request's ID.
            // Example: abort 3 moves two running jobs into the wait lists; after the first
            // completion one remains and the result is false, after the second it is true.
            TAbortDispatcher lDispatcher = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                lDispatcher = DispatcherQueues[i].FindDispatcherWaitForAbortByAbortID(aAbortID);
                if (lDispatcher != null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Check if the pause action had been completed on all jobs in the queue
        /// </summary>
        /// <param name="aPauseID">Pause ID</param>
        /// <returns>If the pause action had been completed on all jobs in the queue</returns>
        private bool IsPauseFinish(int aPauseID)
        {
            // Works like IsAbortFinish but looks at the pause wait lists and the PauseID tag.
            TPauseDispatcher lDispatcher = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                lDispatcher = DispatcherQueues[i].FindDispatcherWaitForPauseByPauseID(aPauseID);
                if (lDispatcher != null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Prepare Abort XML
        /// </summary>
        /// <param name="aRequestId">Request ID</param>
        /// <returns>Abort XML</returns>
        private string GetAbortXML(string aRequestId)
        {
            // Builds <Command Name="Abort" Type="..."><RequestId>id</RequestId></Command>, where
            // the request ID is the engine status ID of the running job to stop. InnerXml of a
            // document with no declaration node yields just this element.
            XmlDocument xml = new XmlDocument();
            XmlNode command = xml.CreateNode(XmlNodeType.Element, "Command", null);
            XmlAttribute cmdName = xml.CreateAttribute("Name");
            cmdName.Value = "Abort";
            command.Attributes.Append(cmdName);
            cmdName = xml.CreateAttribute("Type");
            cmdName.Value = TCommonTypeChange.DatabaseTypeToStr(DatabaseType);
            command.Attributes.Append(cmdName);
            XmlNode phase = xml.CreateNode(XmlNodeType.Element, "RequestId", null);
            phase.InnerText = aRequestId;
            command.AppendChild(phase);
            xml.AppendChild(command);
            return xml.InnerXml;
        }

        private string GetLinkUpXML(string aRequestId)
        {
            // Has the same shape as the abort command, with Name set to Linkup. The RequestId is
            // the reference ID the caller passed to AddWorkToDispatcherLinkUp, not an engine
            // status ID.
            XmlDocument xml = new XmlDocument();
            XmlNode command = xml.CreateNode(XmlNodeType.Element, "Command", null);
            XmlAttribute cmdName = xml.CreateAttribute("Name");
            cmdName.Value = "Linkup";
            command.Attributes.Append(cmdName);
            cmdName = xml.CreateAttribute("Type");
            cmdName.Value = TCommonTypeChange.DatabaseTypeToStr(DatabaseType);
            command.Attributes.Append(cmdName);
            XmlNode phase = xml.CreateNode(XmlNodeType.Element, "RequestId", null);
            phase.InnerText = aRequestId;
            command.AppendChild(phase);
            xml.AppendChild(command);
            return xml.InnerXml;
        }

        /// <summary>
        /// Prepare pause XML
        /// </summary>
        /// <param name="aRequestId">Request ID</param>
        /// <returns>Pause XML</returns>
        private string GetPauseXML(string aRequestId)
        {
            // The pause command mirrors the abort command. RequestId is the engine status ID of
            // the running job to pause.
            XmlDocument xml = new XmlDocument();
            XmlNode command = xml.CreateNode(XmlNodeType.Element, "Command", null);
            XmlAttribute cmdName = xml.CreateAttribute("Name");
            cmdName.Value = "Pause";
            command.Attributes.Append(cmdName);
            cmdName = xml.CreateAttribute("Type");
            cmdName.Value = TCommonTypeChange.DatabaseTypeToStr(DatabaseType);
            command.Attributes.Append(cmdName);
            XmlNode phase = xml.CreateNode(XmlNodeType.Element, "RequestId", null);
            phase.InnerText = aRequestId;
            command.AppendChild(phase);
            xml.AppendChild(command);
            return xml.InnerXml;
        }

        /// <summary>
        /// Execute any jobs available in the dispatcher queues
        /// </summary>
        private void ExecuteJobFromDispatcherQueue()
        {
            // This pump moves pending jobs to the engine, under the DispatcherQueues lock, while
            // no abort or pause is in progress. Add, complete and abort paths all call it, so any
            // of them may launch waiting jobs.
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Execute Job from dispatcher queue.");

            // No queue amount limit
            if (!FAborting && !FPausing)
            {
                lock (DispatcherQueues)
                {
                    for (int j = 0; j <= DispatcherQueues.Count - 1; j++)
                    {
                        // The count check on the list of queues is always true inside this loop;
                        // the real skip is for a queue whose pending list is empty.
                        if (DispatcherQueues.Count != 0 && DispatcherQueues[j].ADispatcherQueue.Count != 0)
                        {
                            int i = 0;
                            // The index is advanced only when a job is left waiting. A launched or
                            // rejected job is removed, which shifts the next job into the same
                            // index.
                            while (i <= DispatcherQueues[j].ADispatcherQueue.Count - 1)
                            {
                                // A job starts if it is at the head of the queue while the queue
                                // is below capacity, or if it is marked ExecImmediately. Example:
                                // capacity 1, nothing running, queue [A, B immediate, C]: A
                                // starts, filling the slot; B starts anyway; C stays until a slot
                                // frees.
                                if ((DispatcherQueues[j].IsThreadIdle() && i == 0) ||
                                    DispatcherQueues[j].ADispatcherQueue[i].ExecImmediately)
                                {
                                    string lXML;
                                    // A link-up job's StatusID holds its reference ID until now.
                                    // It becomes the RequestId of the Linkup command, then the job
                                    // switches to Executing with its ID cleared, ready to take the
                                    // engine's new status ID below.
                                    if (DispatcherQueues[j].ADispatcherQueue[i].Action == TActionInDispatcher.LinkUp)
                                    {
                                        lXML = GetLinkUpXML(DispatcherQueues[j].ADispatcherQueue[i].StatusID);
                                        DispatcherQueues[j].ADispatcherQueue[i].Action = TActionInDispatcher.Executing;
                                        DispatcherQueues[j].ADispatcherQueue[i].StatusID = "";
                                    }
                                    else
                                    {
                                        // The command XML is built and the statistics callback
                                        // runs before the launch, so a job the engine refuses is
                                        // still counted.
                                        lXML = ObjectToXML(DispatcherQueues[j].ADispatcherQueue[i].Command, DispatcherQueues[j].ADispatcherQueue[i].Context, TGetXMLType.Normal);
                                        UsageStatisticsCollection(DispatcherQueues[j].ADispatcherQueue[i].Command, DispatcherQueues[j].ADispatcherQueue[i].Context);
                                    }
                                    // Execute returns the engine's numeric status ID for this run.
                                    // That ID, in string form, is what later progress and complete
                                    // messages carry in their Status id attribute.
                                    int lStatusID = SQLTuningBaseCOMWrapper[GetEngineQueue(DispatcherQueues[j].ADispatcherQueue[i].Command, SQLTuningBaseCOMWrapper)].Execute(lXML);
                                    // The code treats this return value as a failed launch. The
                                    // job is reported without a Wait message and removed from the
                                    // pending list; the index stays put, so the job that moves
                                    // into this slot is considered next.
                                    if(lStatusID == -1879048193)
                                    {
                                        ReceiveMsgWithoutWait(DispatcherQueues[j].ADispatcherQueue[i].Command, DispatcherQueues[j].ADispatcherQueue[i].Context, XML_Error_UnableToExecute);
                                        // v16.24 Utilizing light GC
                                        DispatcherQueues[j].ADispatcherQueue[i].Command = null;
                                        DispatcherQueues[j].ADispatcherQueue[i].Context = null;
                                        DispatcherQueues[j].ADispatcherQueue.RemoveAt(i);
                                    }
                                    else
                                    {
                                        // The job is appended to the running list and its status
                                        // ID stored. Both steps happen under the lock that
                                        // OnComplete and OnProgress take for their lookups, so
                                        // those lookups never see this job without its ID.
                                        int lIndex = DispatcherQueues[j].MoveDispatcherToProcess(i);
                                        DispatcherQueues[j].ADispatcherWaitForReturn[lIndex].StatusID = lStatusID.ToString();
                                        TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Execute job from dispatcher queue : {0}", lXML));
                                    }
                                }
                                else
                                {
                                    i++;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Execute the job 
        /// </summary>
        /// <param name="aJob">Is called back by the event on the onComplete callback and execute any job in the queue</param>
        private void ExecuteJob(object aJob)
        {
            // OnComplete calls this when OnCompleteHandle has left a follow-up command in a
            // finished job. The same job object is launched at once, bypassing the pending queue
            // and the capacity check. While an abort or pause is running, or when the job is no
            // longer Executing, nothing is launched.
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Execute Job from onCompletedHandler.");
            if (!FAborting && !FPausing)
            {
                ADispatcher lDispatcher = (ADispatcher)aJob;
                if (lDispatcher.Action == TActionInDispatcher.Executing)
                {
                    // The queue is recomputed from the follow-up command and context, so the
                    // follow-up may land in a different queue from the job that just finished.
                    int lQueueID = GetDispatcherQueue(lDispatcher.Command, lDispatcher.Context);
                    string lXML = ObjectToXML(lDispatcher.Command, lDispatcher.Context, TGetXMLType.Normal);
                    int lStatusID = SQLTuningBaseCOMWrapper[GetEngineQueue(lDispatcher.Command, SQLTuningBaseCOMWrapper)].Execute(lXML);
                    // A refused launch is reported without a Wait message, and the job is not
                    // re-added to any list.
                    if (lStatusID == -1879048193)
                    {
                        ReceiveMsgWithoutWait(lDispatcher.Command, lDispatcher.Context, XML_Error_UnableToExecute);
                        return;
                    }
                    // The launch happens before this lock is taken, so a fast completion may be
                    // looked up before the insert. OnComplete's retry loop, up to ten tries one
                    // second apart, gives the entry time to appear.
                    lock (DispatcherQueues)
                    {
                        DispatcherQueues[lQueueID].ADispatcherWaitForReturn.Insert(0, lDispatcher);
                        // Insert(0) puts the job at the front, so index 0 is the entry just
                        // inserted and receives the new status ID.
                        int lIndex = 0;
                        DispatcherQueues[lQueueID].ADispatcherWaitForReturn[lIndex].StatusID = lStatusID.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Execute a specific preprocess
        /// </summary>
        /// <param name="aCommand">Command</param>
        /// <param name="aMessage">Handled message</param>
        private void ExecutePreProcess(object aCommand, object aMessage)
        {
            // The pre-process step runs on the calling add-work worker thread, before the batch's
            // jobs are queued. It runs only when ObjectToPreXML yields both a command and a
            // context and their XML is not empty; the result list from the synchronous Execute
            // call goes to ObjectToHandlePreXML.
            object lPreprocessCommand = null;
            object lPreprocessCommandContext = null;
            object lHelper = null;
            ObjectToPreXML(aCommand, aMessage, out lPreprocessCommand, out lPreprocessCommandContext);
            if (lPreprocessCommand != null && lPreprocessCommandContext != null)
            {
                string lXML = ObjectToXML(lPreprocessCommand, lPreprocessCommandContext, TGetXMLType.Normal);
                if (!string.IsNullOrEmpty(lXML))
                {
                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Execute Preprocess XML : {0}", lXML));
                    // The helper passed as Execute's second argument is null here, so the usage
                    // statistics callback receives the pre-process command with a null context.
                    List<string> lresult = Execute(lPreprocessCommand, lHelper, lXML);
                    ObjectToHandlePreXML(lPreprocessCommand, lPreprocessCommandContext, lresult);
                }
            }
        }

        /// <summary>
        /// Add specific job to a specific queue
        /// </summary>
        /// <param name="aConnectionProfile">Profile of connection</param>
        /// <param name="aCommand">Command</param>
        /// <param name="aContext">Context</param>
        /// <param name="aRefID"></param>
        /// <param name="aExecImmediately"></param>
        public void AddWorkToDispatcherLinkUp(string[][] aConnectionProfile, object[] aCommand, object[] aContext, string[] aRefID, bool aExecImmediately)
        {
            // Link-up jobs are queued on the caller's thread, not through an add-work worker. Row
            // i of the profiles pairs with aCommand[i], aContext[i] and aRefID[i], so those arrays
            // must be at least as long as the profile array.
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AddWorkToDispatcherLinkUp.");
            int lQueueID;
            List<string> lConnections = CheckConnectionBeforeAddToDispatcher(aConnectionProfile);
            for (int i = 0; i < aConnectionProfile.Length; i++)
            {
                bool lConnected = true;
                // A row is accepted only when every non-empty name in it passed the check.
                // Example: with ["A"] accepted, row ["A",""] is valid, while row ["B"] gets an
                // Invalid reply and is not queued.
                for (int j = 0; j < aConnectionProfile[i].Length; j++)
                {
                    if (lConnections.IndexOf(aConnectionProfile[i][j]) < 0 &&
                        aConnectionProfile[i][j] != "" && aConnectionProfile[i][j] != null)
                        lConnected = false;
                }
                if (lConnected)
                {
                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Add link up job to dispatcher queue : {0}", aCommand[i].ToString()));
                    ADispatcher lDispatcher = new ADispatcher();
                    lDispatcher.ConnectionProfile = aConnectionProfile[i];
                    lDispatcher.Command = aCommand[i];
                    lDispatcher.Context = aContext[i];
                    lDispatcher.Action = TActionInDispatcher.LinkUp;
                    lDispatcher.ExecImmediately = aExecImmediately;
                    // The reference ID is kept in StatusID while the job is pending.
                    // ExecuteJobFromDispatcherQueue puts it into the Linkup command and then
                    // replaces it with the engine's ID.
                    lDispatcher.StatusID = aRefID[i];
                    lQueueID = GetDispatcherQueue(lDispatcher.Command, lDispatcher.Context);

                    // The lock is needed because add-work worker threads and engine callbacks
                    // change the same pending lists.
                    lock (this.DispatcherQueues)
                    {
                        DispatcherQueues[lQueueID].ADispatcherQueue.Add(lDispatcher);
                    }

                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Start to send Wait to controller...");
                    ReceiveMsgAndWait(lDispatcher.Command, lDispatcher.Context, XML_Wait);
                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, "End to send Wait to controller.");
                }
                else
                    ReceiveMsgAndWait(aCommand[i], aContext[i], XML_Invalid);
            }
            // The queue is pumped once, after all rows are queued, so jobs added by this call can
            // start straight away.
            ExecuteJobFromDispatcherQueue();
        }
        
        /// <summary>
        /// Add specific job to a specific queue
        /// </summary>
        /// <param name="aConnectionProfile">Profile of connection</param>
        /// <param name="aCommand">Command</param>
        /// <param name="aContext">Context</param>
        /// <param name="aExecImmediately">If the command is urgent and neet to be exec immediately</param>
        public void AddWorkToDispatcher(string[] aConnectionProfile, object[] aCommand, object[] aContext, bool aExecImmediately, bool aHasPreProcess, int aPreProcessBatchSize)
        {
            // Each single connection name becomes a one-element row, so ["A","B"] is treated as
            // [["A"],["B"]]: one job per name.
            string[][] lProfile = new string[aConnectionProfile.Length][];
            for (int i = 0; i < aConnectionProfile.Length; i++)
            {
                lProfile[i] = new string[1];
                lProfile[i][0] = aConnectionProfile[i];
            }
            AddWorkToDispatcher(lProfile, aCommand, aContext, aExecImmediately, aHasPreProcess, aPreProcessBatchSize);
        }

        /// <summary>
        /// This holds every background add-work worker started by AddWorkToDispatcher. Abort
        /// requests stop them, strip their unqueued commands and resume them.
        /// </summary>
        private TAddWorkQueueList FAddWorkThreadList = new TAddWorkQueueList();

        /// <summary>
        /// Add specific job to a specific queue
        /// </summary>
        /// <param name="aConnectionProfile">Profile of connection</param>
        /// <param name="aCommand">Command</param>
        /// <param name="aContext">Context</param>
        /// <param name="aExecImmediately">If the command is urgent and neet to be exec immediately</param>
        public void AddWorkToDispatcher(string[][] aConnectionProfile, object[] aCommand, object[] aContext, bool aExecImmediately, bool aHasPreProcess, int aPreProcessBatchSize)
        {
            // Jobs are not queued here. They are built with their connection result and handed to
            // a new background worker, and the caller only waits until the worker has taken its
            // first batch.
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AddWorkToDispatcher.");
            // With pre-processing on, the batch size is the number of jobs merged per pre-process
            // run, so a size of zero or less is rejected before any work starts.
            if (aHasPreProcess && aPreProcessBatchSize <= 0)
            {
                throw new Exception(rcCommonBusiness.APreProcessBatchSizeMustBeGreaterThan0);
            }
            List<string> lConnections = CheckConnectionBeforeAddToDispatcher(aConnectionProfile);
            bool lConnected;
            List<ADispatcher> lDispatcherCommandList = new List<ADispatcher>();
            for (int i = 0; i < aConnectionProfile.Length; i++)
            {
                // conection profiles are already removed from the queues having invalid connection profields associated
                // with them
                lConnected = true;
                for (int j = 0; j < aConnectionProfile[i].Length; j++)
                {
                    if (lConnections.IndexOf(aConnectionProfile[i][j]) < 0 &&
                        aConnectionProfile[i][j] != "" && aConnectionProfile[i][j] != null)
                        // make this command invalid
                        lConnected = false;
                }

                // A job whose connection failed is still built but flagged through
                // ConnectCheckedOK. The worker later sends it an Invalid reply instead of queuing
                // it.
                ADispatcher lDispatcher = new ADispatcher();
                lDispatcher.ConnectionProfile = aConnectionProfile[i];
                lDispatcher.Command = aCommand[i];
                lDispatcher.Context = aContext[i];
                lDispatcher.Action = TActionInDispatcher.Executing;
                lDispatcher.ExecImmediately = aExecImmediately;
                lDispatcher.ConnectCheckedOK = lConnected;
                lDispatcherCommandList.Add(lDispatcher);
            }

            // Finished workers are pruned before a new one is added. This does nothing while an
            // abort has the list stopped.
            FAddWorkThreadList.RemoveUnworkQueue();
            // The caller's UI culture is passed on so that messages the worker produces use the
            // same culture as the calling thread.
            TAddWorkQueue lAddWorkThread = new TAddWorkQueue(this, Thread.CurrentThread.CurrentUICulture);
            lAddWorkThread.HasPreprocess = aHasPreProcess;
            lAddWorkThread.PreProcessBatchSize = aPreProcessBatchSize;

            // The worker is registered before its thread starts, so an abort arriving now can
            // already stop it and strip its command list.
            FAddWorkThreadList.PushAddWorkQueue(lAddWorkThread);
            // BeginWaitForWorking raises a counter before the thread exists. Once the worker has
            // handled its first batch it sees the counter above zero and sleeps until
            // EndWaitForWorking in the finally block drops it again.
            lAddWorkThread.BeginWaitForWorking();
            try
            {
                lAddWorkThread.SetCommandList(lDispatcherCommandList);
                // The caller pumps UI events until the worker reports that its first batch is
                // queued or pre-processed. With an empty command list the worker sets that flag as
                // soon as it ends, so this loop still exits.
                while (!lAddWorkThread.IsWorking)
                {
                    ApplicationDoEvent();
                }
            }
            finally
            {
                lAddWorkThread.EndWaitForWorking();
            }
        }


        /// <summary>
        /// Indicate if all connections are fine
        /// </summary>
        /// <param name="aConnectionProfile">Profile of connection</param>
        /// <returns>If all connections are fine</returns>
        public bool IsAllConnectionFine(string[] aConnectionProfile)
        {
            // Runs the same check as AddWorkToDispatcher without queuing anything. Example: if the
            // profile check rejects ["A","B"], the list comes back empty and the first non-empty
            // name gives false. Empty or null names are ignored, so ["", null] gives true.
            string[][] lProfile = new string[aConnectionProfile.Length][];
            for (int i = 0; i < aConnectionProfile.Length; i++)
            {
                lProfile[i] = new string[1];
                lProfile[i][0] = aConnectionProfile[i];
            }
            List<string> lConnections = CheckConnectionBeforeAddToDispatcher(lProfile);
            for (int i = 0; i < lProfile.Length; i++)
            {
                for (int j = 0; j < lProfile[i].Length; j++)
                {
                    if (lConnections.IndexOf(lProfile[i][j]) < 0 &&
                        lProfile[i][j] != string.Empty && lProfile[i][j] != null)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// To be overridden by the derived class
        /// </summary>
        /// <param name="aXml">XML message</param>
        /// <param name="aProcessUpdateActivePage">Update the active page</param>
        /// <returns>To indicate this exception has been handled in the derived method</returns>
        protected virtual bool HandleErrorAndException(string aXml, TProcessUpdateActivePage aProcessUpdateActivePage)
        {
            // A derived class returns true to consume a message. Within this class only
            // OnSplitProgress consults it, and a consumed message is not routed to any job.
            return false;
        }

        /// <summary>
        /// Handle OnProgress event and pass the XML on
        /// </summary>
        /// <param name="aXml">XML message</param>
        public void OnSplitProgress(string aXml)
        {
            // This method is assigned as each engine's dispatch-progress handler. Messages that
            // pass the error hook and carry a normal status ID end up in OnProgress.
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("OnProgress : {0}", aXml));

            if(HandleErrorAndException(aXml, ProcessUpdateActiveTab))
            {
                return;
            }

            string lStatusID = GetStatusID(aXml);
            // IDs -1 and -2 are not matched against any job list. The message goes straight to the
            // front end with a null command and context.
            if (lStatusID == "-1")
            {
                ReceiveMsgAndWait(null, null, aXml);
                return;
            }
            else if (lStatusID == "-2")
            {
                // Received a status ID that is not yet handled on dispatcher end, bypass the progress message to UI end.
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "-2 progress received, passing it through.");
                ReceiveMsgAndWait(null, null, aXml);
                return;
            }

            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Put dispatch progress message to queue.");
            new TXmlMessage(TMsgType.mtProgress, aXml);
            OnProgress(aXml);
        }

        /// <summary>
        /// Handle OnProgress event
        /// </summary>
        /// <param name="message">result message</param>
        public void OnProgress(string message)
        {
            // A message is matched against the running, abort wait and pause wait lists, in that
            // order, and matched entries stay where they are. A message that matches nothing is
            // retried ten times, one second apart, blocking the calling thread for about ten
            // seconds before it is dropped.
            string lStatusID = GetStatusID(message);
            bool lFound = false;
            int i = 0;
            while (!lFound && i < 10)
            {
                lFound = true;

                ADispatcher lDispatcher = null;
                lock (DispatcherQueues)
                {
                    // Each lookup takes the lock on its own, and the callbacks below run after it
                    // is released, so a callback can itself call back into the dispatcher.
                    lDispatcher = SearchReturnedDispatcherByStatusID(lStatusID);
                }

                if (lDispatcher != null)
                {
                    ReceiveMsgAndWait(lDispatcher.Command, lDispatcher.Context, message);
                    OnProgressHandle(lDispatcher.Command, lDispatcher.Context, message, TActionInDispatcher.Executing);
                } // END - if (lDispatcher != null)
                else
                {
                    TAbortDispatcher lAbortDispatcher = null;
                    lock (DispatcherQueues)
                    {
                        lAbortDispatcher = SearchAbortDispatcherQueueByStatusID(lStatusID);
                    }

                    if (lAbortDispatcher != null)
                    {
                        ReceiveMsgAndWait(lAbortDispatcher.Command, lAbortDispatcher.Context, message);
                        OnProgressHandle(lAbortDispatcher.Command, lAbortDispatcher.Context, message, TActionInDispatcher.Aborting);
                    } // END - if (lAbortDispatcher != null)
                    else
                    {
                        TPauseDispatcher lPauseDispatcher = null;
                        lock (DispatcherQueues)
                        {
                            lPauseDispatcher = SearchPauseDispatcherQueueByStatusID(lStatusID);
                        }

                        if (lPauseDispatcher != null)
                        {
                            ReceiveMsgAndWait(lPauseDispatcher.Command, lPauseDispatcher.Context, message);
                            OnProgressHandle(lPauseDispatcher.Command, lPauseDispatcher.Context, message, TActionInDispatcher.Pausing);
                        } // END - if (lPauseDispatcher != null)
                        else
                        {
                            Thread.Sleep(1000);
                            lFound = false;
                            i++;
                        }
                    } // END - else (includes if (lPauseDispatcher != null))
                } // END - else (includes if (lAbortDispatcher != null))
            }
        }
        
        /// <summary>
        /// Handle OnComplete event and pass the XML on
        /// </summary>
        /// <param name="aXml">XML message</param>
        public void OnSplitComplete(string aXml)
        {
            // This is the dispatch-complete counterpart of OnSplitProgress. It has no error hook;
            // apart from IDs -1 and -2, every message goes to OnComplete.
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("OnComplete : {0}", aXml));

            string lStatusID = GetStatusID(aXml);

            if (lStatusID == "-1")
            {
                ReceiveMsgAndWait(null, null, aXml);
                return;
            }

            if (lStatusID == "-2")
            {
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Engine Linkup command recevied, but progress event already constructed before switching of request ID.");
                // Received a status ID that is not yet handled on dispatcher end, bypass the progress message to UI end.
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "-2 progress received, passing it through.");
                ReceiveMsgAndWait(null, null, aXml);
                return;
            }
                        
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Put dispatch complete message to queue.");
            new TXmlMessage(TMsgType.mtComplete, aXml);
            OnComplete(aXml);
        }

        /// <summary>
        /// Handle OnComplete event and execute any job in onComplete callback if found
        /// </summary>
        /// <param name="message">XML message</param>
        public void OnComplete(string message)
        {
            // Completion lookups pop the matched entry, so each job completes once. The order is
            // running jobs, abort waits, pause waits, then status IDs of abort or pause commands.
            // Unmatched messages retry ten times one second apart, and the queue is pumped at the
            // end either way.
            string lStatusID = GetStatusID(message);
            bool lFound = false;
            int i = 0;
            while (!lFound && i < 10)
            {
                lFound = true;

                ADispatcher lDispatcher = null;
                lock (DispatcherQueues)
                {
                    lDispatcher = PopReturnedDispatcherByStatusID(lStatusID);
                }

                // For a running job, the message is forwarded before OnCompleteHandle runs. The
                // callback may swap in a follow-up command through its ref arguments, and a
                // non-null Command then launches at once through ExecuteJob.
                if (lDispatcher != null)
                {
                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Dispatcher found from wait queue : {0}", message));

                    ReceiveMsgAndWait(lDispatcher.Command, lDispatcher.Context, message);
                    OnCompleteHandle(ref lDispatcher.Command, ref lDispatcher.Context, message, TActionInDispatcher.Executing);
                    if (lDispatcher.Command != null)
                    {
                        TBaseLogMessage.SendLog(LogCategory.Dispatcher, "OnCompleteHandle find an other command to execute.");
                        ExecuteJob(lDispatcher);
                    }
                } // END - if (lDispatcher != null)
                else
                {
                    TAbortDispatcher lAbortDispatcher = null;
                    lock (DispatcherQueues)
                    {
                        lAbortDispatcher = PopAbortDispatcherByStatusID(lStatusID);
                    }
                    
                    // The aborted job's own message is passed on with action Aborting. When it was
                    // the last entry of its abort request, the requester's command and context
                    // then receive the Abort reply, passed to OnCompleteHandle with action
                    // Executing.
                    if (lAbortDispatcher != null)
                    {
                        TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Dispatcher found from abort queue : {0}", message));

                        ReceiveMsgAndWait(lAbortDispatcher.Command, lAbortDispatcher.Context, message);
                        OnCompleteHandle(ref lAbortDispatcher.Command, ref lAbortDispatcher.Context, message, TActionInDispatcher.Aborting);
                        int lAbortID = lAbortDispatcher.AbortingID;
                        if (IsAbortFinish(lAbortID))
                        {
                            ReceiveMsgAndWait(lAbortDispatcher.AbortCommand, lAbortDispatcher.AbortContext, XML_Abort);
                            OnCompleteHandle(ref lAbortDispatcher.AbortCommand, ref lAbortDispatcher.AbortContext, XML_Abort, TActionInDispatcher.Executing);
                        }
                    } // END - if (lAbortDispatcher != null)
                    else
                    {
                        TPauseDispatcher lPauseDispatcher = null;
                        lock (DispatcherQueues)
                        {
                            lPauseDispatcher = PopPauseDispatcherByStatusID(lStatusID);
                        }

                        // Unlike the other two branches, the engine's message for a paused job
                        // goes only to OnCompleteHandle and is not forwarded through
                        // ReceiveMsgAndWait. The Pause reply follows once the last job of the
                        // request is done.
                        if (lPauseDispatcher != null)
                        {
                            TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Dispatcher found from pause queue : {0}", message));

                            OnCompleteHandle(ref lPauseDispatcher.Command, ref lPauseDispatcher.Context, message, TActionInDispatcher.Pausing);
                            int lPauseID = lPauseDispatcher.PauseID;
                            if (IsPauseFinish(lPauseID))
                            {
                                ReceiveMsgAndWait(lPauseDispatcher.PauseCommand, lPauseDispatcher.PauseContext, XML_Pause);
                                OnCompleteHandle(ref lPauseDispatcher.PauseCommand, ref lPauseDispatcher.PauseContext, XML_Pause, TActionInDispatcher.Executing);
                            }
                        } // END - if (lPauseDispatcher != null)
                        else if (FListAbortPauseStatusID.IndexOf(lStatusID) != -1) // v15.18 Recent defect in the abort and pause CP
                        {
                            // The ID belongs to an abort or pause command rather than a job.
                            // Removing it ends the lookup here, so that command's completion does
                            // not trigger the one-second retries.
                            FListAbortPauseStatusID.Remove(lStatusID);
                        }
                        else
                        {
                            // Setting lFound back to false repeats the lookup. After ten misses
                            // the loop ends and the message is dropped.
                            Thread.Sleep(1000);
                            lFound = false;
                            i++;
                        }
                    } // END - else (includes if (lPauseDispatcher != null))
                } // END - else (includes if (lAbortDispatcher != null))
            }
            
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "OnComplete - Finished.");
            // A completion may have freed a slot or ended an abort wait, so the pending queues are
            // pumped before returning.
            ExecuteJobFromDispatcherQueue();
        }

        /// <summary>
        /// Handle the receive exception XML
        /// </summary>
        /// <param name="aXML">XML receive from backend</param>
        /// <returns></returns>
        protected virtual bool HandleExceptionXML(string aXML)
        {
            // A derived class returns true for a Status node it has handled itself. Execute then
            // leaves that node out of its result list.
            return false;
        }

        /// <summary>
        /// Execute a command without dispatching and collect the returned status nodes.
        /// </summary>
        /// <param name="aCommand">Command</param>
        /// <param name="bMessage">handled message</param>
        /// <param name="aMessage">XML to execute</param>
        public List<string> Execute(object aCommand, object bMessage, string aMessage)
        {
            // The engine is run synchronously here; no job enters a queue. The engine's results
            // are read back from a temp file named after the returned status ID, and the Status
            // nodes found there are returned as strings.
            List<string> lResult;
            lock (FWaitForStatusID)
            {
                UsageStatisticsCollection(aCommand, bMessage);
                int lStatusID = SQLTuningBaseCOMWrapper[GetEngineQueue(aCommand, SQLTuningBaseCOMWrapper)].ExecuteNonDispatch(aMessage);
                // A refused launch returns a one-element list holding the UnableToExecute reply,
                // and no file is read.
                if (lStatusID == -1879048193)
                {
                    lResult = new List<string>(0);
                    lResult.Add(XML_Error_UnableToExecute);
                    return lResult;
                }
                // GetTempPath ends with a directory separator, so status ID 57 gives the file
                // qso57.tmp in the temp folder.
                string temp_file_path = System.IO.Path.GetTempPath() + "qso" + lStatusID.ToString() + ".tmp";
                lResult = new List<string>(0);
                string lTestString = string.Empty;
                try
                {
                    System.Xml.XmlReader lReader = System.Xml.XmlReader.Create(temp_file_path);
                    try
                    {

                        if (TBaseXMLOperator.gotoNode(lReader, "XMLList"))
                        {
                            // The loop reads on until the end of the document. ReadOuterXml
                            // already moves past each Status element it returns, so Read is called
                            // only for other nodes; calling it after ReadOuterXml as well would
                            // skip the node that follows.
                            bool lHasNode = lReader.Read();
                            while (lHasNode)
                            {
                                if ((lReader.NodeType == System.Xml.XmlNodeType.Element) &&
                                    (lReader.Name == "Status"))
                                {
                                    lTestString = lReader.ReadOuterXml();
                                    if (!HandleExceptionXML(lTestString)) lResult.Add(lTestString);
                                }
                                else
                                {
                                    lHasNode = lReader.Read();
                                }
                            }
                        }

                    }
                    finally
                    {
                        lReader.Close();
                    }
                }
                catch (Exception)
                {
                    lResult.Add(XML_Error_NoReturn);
                    return lResult;
                }
                // The file is deleted only after a successful read, so each status ID's file is
                // consumed once.
                System.IO.File.Delete(temp_file_path);

                // This pump is a no-op when Execute runs inside an abort or pause, because those
                // flags are still set then.
                ExecuteJobFromDispatcherQueue();
            }
            return lResult;
        }

        /// <summary>
        /// Abort the executing thread and return
        /// </summary>
        /// <param name="aCommand">Command</param>
        /// <param name="aMessage">Message</param>
        public void AbortRequestReturnWithNonDisp(object aCommand, object aMessage)
        {
            // Running jobs marked by CheckAbortRequest get an engine Abort command and move to the
            // abort wait lists. Marked pending jobs are not sent anything; they are collected and
            // handed to DoAbortHanleRequest. The static mutex makes abort requests wait for each
            // other, even across dispatcher instances.
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AbortRequestReturn - Start...");

            int lStatusID;
            TAbortDispatcher lWaitAbortDispatch = null;
            List<string> lresultList = new List<string>(0);

            // Hoding to wait the current execute job complete
            mut.WaitOne();

            // Setting the flag stops all launching. StopAddWorkThread then blocks until each
            // add-work worker finishes the batch it is in, so their command lists can be edited
            // below without the workers touching them.
            FAborting = true;
            FAddWorkThreadList.StopAddWorkThread();
            int lAbortID = NewUniqueAbortID();
            try
            {
                for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
                {
                    #region Abort Flow: WaitForReturn queue processing

                    int j = 0;
                    lock (DispatcherQueues)
                    {
                    // After the callback marks entries, every running job that is neither
                    // Executing nor LinkUp is aborted. The index advances only past kept entries,
                    // because RemoveAt shifts the next entry into place.
                    CheckAbortRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherWaitForReturn);
                    while (j < DispatcherQueues[i].ADispatcherWaitForReturn.Count)
                    {
                        if (DispatcherQueues[i].ADispatcherWaitForReturn[j].Action != TActionInDispatcher.Executing &&
                            DispatcherQueues[i].ADispatcherWaitForReturn[j].Action != TActionInDispatcher.LinkUp)
                        {
                            // Execute Abort in a thread
                            lStatusID = SQLTuningBaseCOMWrapper[GetEngineQueue(DispatcherQueues[i].ADispatcherWaitForReturn[j].Command, SQLTuningBaseCOMWrapper)].Execute(GetAbortXML(DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID));
                            // The abort command's own status ID is recorded so that its
                            // completion, which matches no job, is consumed by OnComplete without
                            // retries.
                            FListAbortPauseStatusID.Add(lStatusID.ToString());						    // v15.18

                            lWaitAbortDispatch = new TAbortDispatcher();
                            lWaitAbortDispatch.Command = DispatcherQueues[i].ADispatcherWaitForReturn[j].Command;
                            lWaitAbortDispatch.ConnectionProfile = DispatcherQueues[i].ADispatcherWaitForReturn[j].ConnectionProfile;
                            lWaitAbortDispatch.Context = DispatcherQueues[i].ADispatcherWaitForReturn[j].Context;
                            lWaitAbortDispatch.StatusID = DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID;
                            lWaitAbortDispatch.AbortCommand = aCommand;
                            lWaitAbortDispatch.AbortContext = aMessage;
                            lWaitAbortDispatch.AbortingID = lAbortID;
                            // The new wait entry carries the requester's command and context for
                            // the final Abort reply, plus this request's abort ID. NeedToWait
                            // keeps it counted against queue capacity until the engine reports
                            // completion.
                            lWaitAbortDispatch.NeedToWait = true;
                            DispatcherQueues[i].ADispatcherWaitForAbort.Add(lWaitAbortDispatch);
                            DispatcherQueues[i].ADispatcherWaitForReturn.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }
                    }

                    #endregion

                    #region Abort Flow: DispatcherQueues queue processing

                    ADispatcher lReturnedDispatch = null;
                    List<ADispatcher> lactualAbortedDispatch = new List<ADispatcher>(0);
                    CheckAbortRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherQueue);
                    j = 0;
                    while (j < DispatcherQueues[i].ADispatcherQueue.Count)
                    {
                        if (DispatcherQueues[i].ADispatcherQueue[j].Action != TActionInDispatcher.Executing &&
                            DispatcherQueues[i].ADispatcherQueue[j].Action != TActionInDispatcher.LinkUp)
                        {
                            // Pending jobs never started, so no engine command is needed. Each
                            // marked one is taken out of the queue and collected for
                            // DoAbortHanleRequest.
                            lReturnedDispatch = DispatcherQueues[i].ADispatcherQueue[j];
                            DispatcherQueues[i].ADispatcherQueue[j] = null; // v16.24 Utilizing light GC
                            lactualAbortedDispatch.Add(lReturnedDispatch);
                            DispatcherQueues[i].ADispatcherQueue.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }

                    // Calling the delegate method to remove protected commands from the Dispatcher.
                    DoAbortHanleRequest(lactualAbortedDispatch);
                    #endregion
                }

                //Abort Flow: Clear all dispatch command waiting for initializing.
                int lIndexOfItem = 0;
                // StopAddWorkThread has set the list's stop flag, so this call leaves the list
                // unchanged and every worker is scanned below.
                FAddWorkThreadList.RemoveUnworkQueue();
                List<ADispatcher> lactualAbortedDispatch1 = new List<ADispatcher>(0);
                // The stopped workers' unqueued commands are marked the same way. Marked ones are
                // removed and collected so they never reach a dispatcher queue.
                for (; lIndexOfItem < FAddWorkThreadList.QueueList.Count; lIndexOfItem++)
                {
                    TAddWorkQueue lAddWorkQueueItem = FAddWorkThreadList.QueueList[lIndexOfItem];
                    List<ADispatcher> lAddWorkDispatchList = lAddWorkQueueItem.DispatcherCommandList;

                    CheckAbortRequest(aCommand, aMessage, lAddWorkDispatchList);

                    int j = 0;
                    while (j < lAddWorkDispatchList.Count)
                    {
                        if (lAddWorkDispatchList[j].Action != TActionInDispatcher.Executing &&
                            lAddWorkDispatchList[j].Action != TActionInDispatcher.LinkUp)
                        {
                            lactualAbortedDispatch1.Add(lAddWorkDispatchList[j]);
                            lAddWorkDispatchList.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }
                }

                // The callback is called only when at least one unqueued command was removed.
                if (lactualAbortedDispatch1.Count > 0)
                {
                    // Calling the delegate method to remove protected commands from the Dispatcher Queues[i].ADispatcherQueue.
                    DoAbortHanleRequest(lactualAbortedDispatch1);
                }

                // If no running job was moved into the abort wait lists, nothing is left to wait
                // for, and the Abort reply is sent at once with action Aborting. Otherwise
                // OnComplete sends it when the last wait entry completes.
                if (IsAbortFinish(lAbortID))
                {
                    // OnCompleteHandle takes ref arguments, so the request's command and context
                    // are copied into locals first. The callback can then change the locals
                    // without touching this method's parameters.
                    object lAbortCommand = new object();
                    object lAbortContext = new object();

                    lAbortCommand = aCommand;
                    lAbortContext = aMessage;

                    ReceiveMsgAndWait(lAbortCommand, lAbortContext, XML_Abort);
                    OnCompleteHandle(ref lAbortCommand, ref lAbortContext, XML_Abort, TActionInDispatcher.Aborting);
                }
            }
            finally
            {
                // Workers resume and the flag clears before the mutex is released. The final pump
                // then launches whatever remained pending, since FAborting is already false.
                FAddWorkThreadList.ResumeAddWorkThread();
                FAborting = false;
                mut.ReleaseMutex();
                ExecuteJobFromDispatcherQueue();
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AbortRequestReturn - Completed...");
            }
        }

        /// <summary>
        /// Abort the executing thread and return
        /// </summary>
        /// <param name="aCommand">Command</param>
        /// <param name="aMessage">Message</param>
        public void AbortRequestReturn(object aCommand, object aMessage)
        {
            // Running jobs are handled as in AbortRequestReturnWithNonDisp. Each marked pending
            // job is instead turned into an Abort-type command, run synchronously through Execute,
            // and its result nodes are forwarded; a job whose abort XML is empty is simply
            // dropped.
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AbortRequestReturn - Start...");
            
            int lStatusID;
            TAbortDispatcher lWaitAbortDispatch = null;
            List<string> lresultList = new List<string>(0);
            object lAbortCommand, lAbortContext;
            object lHelperPosition = null;

            // Hoding to wait the current execute job complete
            mut.WaitOne();
            
            FAborting = true;
            FAddWorkThreadList.StopAddWorkThread();
            // Each call gets a new abort ID, so wait entries from an earlier abort request that is
            // still open do not delay this request's final reply.
            int lAbortID = NewUniqueAbortID();

            try
            {

                // abort all the currently executing threads.
                for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
                {
                    #region Abort Flow: WaitForReturn queue processing

                    int j = 0;
                    lock (DispatcherQueues)
                    {
                    CheckAbortRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherWaitForReturn);
                    while (j < DispatcherQueues[i].ADispatcherWaitForReturn.Count)
                    {
                        if (DispatcherQueues[i].ADispatcherWaitForReturn[j].Action != TActionInDispatcher.Executing &&
                            DispatcherQueues[i].ADispatcherWaitForReturn[j].Action != TActionInDispatcher.LinkUp)
                        {
                            // Execute Abort in a thread
                            lStatusID = SQLTuningBaseCOMWrapper[GetEngineQueue(DispatcherQueues[i].ADispatcherWaitForReturn[j].Command, SQLTuningBaseCOMWrapper)].Execute(GetAbortXML(DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID));
                            FListAbortPauseStatusID.Add(lStatusID.ToString());						    // v15.18

                            lWaitAbortDispatch = new TAbortDispatcher();
                            lWaitAbortDispatch.Command = DispatcherQueues[i].ADispatcherWaitForReturn[j].Command;
                            lWaitAbortDispatch.ConnectionProfile = DispatcherQueues[i].ADispatcherWaitForReturn[j].ConnectionProfile;
                            lWaitAbortDispatch.Context = DispatcherQueues[i].ADispatcherWaitForReturn[j].Context;
                            lWaitAbortDispatch.StatusID = DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID;
                            lWaitAbortDispatch.AbortCommand = aCommand;
                            lWaitAbortDispatch.AbortContext = aMessage;
                            lWaitAbortDispatch.AbortingID = lAbortID;
                            lWaitAbortDispatch.NeedToWait = true;
                            DispatcherQueues[i].ADispatcherWaitForAbort.Add(lWaitAbortDispatch);
                            DispatcherQueues[i].ADispatcherWaitForReturn.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }
                    }

                    #endregion
                    
                    #region Abort Flow: DispatcherQueues queue processing 

                    CheckAbortRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherQueue);
                    j = 0;
                    while (j < DispatcherQueues[i].ADispatcherQueue.Count)
                    {
                        if (DispatcherQueues[i].ADispatcherQueue[j].Action != TActionInDispatcher.Executing &&
                            DispatcherQueues[i].ADispatcherQueue[j].Action != TActionInDispatcher.LinkUp)
                        {
                            // received commands those are not in executing state is removed from the dispatcher queues
                            lAbortCommand = DispatcherQueues[i].ADispatcherQueue[j].Command;
                            lAbortContext = DispatcherQueues[i].ADispatcherQueue[j].Context;
                            // The job is removed from the queue before its abort command runs.
                            // Execute can pump the queue, although that pump launches nothing
                            // while FAborting is set.
                            DispatcherQueues[i].ADispatcherQueue.RemoveAt(j);

                            string lAbortXML = ObjectToXML(lAbortCommand, lAbortContext, TGetXMLType.Abort);
                            if (lAbortXML != "" && lAbortXML != null)
                            {
                                TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Abort command : {0}", lAbortXML));
                                // Execute may return the UnableToExecute or NoReturn reply instead
                                // of Status nodes, and those are forwarded to the job's callback
                                // the same way.
                                lresultList = Execute(lAbortCommand, lHelperPosition, lAbortXML);

                                foreach (string lresult in lresultList)
                                {
                                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Abort Result : {0}", lresult));
                                    ReceiveMsgAndWait(lAbortCommand, lAbortContext, lresult);
                                }
                            }
                        }
                        else
                        {
                            j++;
                        }
                    }

                    #endregion
                }

                int lIndexOfItem = 0;
                FAddWorkThreadList.RemoveUnworkQueue();
                for (; lIndexOfItem < FAddWorkThreadList.QueueList.Count; lIndexOfItem++)
                {
                    TAddWorkQueue lAddWorkQueueItem = FAddWorkThreadList.QueueList[lIndexOfItem];
                    List<ADispatcher> lAddWorkDispatchList = lAddWorkQueueItem.DispatcherCommandList;

                    CheckAbortRequest(aCommand, aMessage, lAddWorkDispatchList);

                    int j = 0;
                    while (j < lAddWorkDispatchList.Count)
                    {
                        if (lAddWorkDispatchList[j].Action != TActionInDispatcher.Executing &&
                            lAddWorkDispatchList[j].Action != TActionInDispatcher.LinkUp)
                        {
                            // Marked unqueued commands are simply dropped here, with no callback
                            // and no engine call.
                            lAddWorkDispatchList.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }
                }

                // As in the other abort method, an immediate Abort reply is sent only when no
                // running job has to report back first.
                if (IsAbortFinish(lAbortID))
                {
                    lAbortCommand = new object();
                    lAbortContext = new object();

                    lAbortCommand = aCommand;
                    lAbortContext = aMessage;

                    ReceiveMsgAndWait(lAbortCommand, lAbortContext, XML_Abort);
                    OnCompleteHandle(ref lAbortCommand, ref lAbortContext, XML_Abort, TActionInDispatcher.Aborting);
                }
            }
            finally
            {
                FAddWorkThreadList.ResumeAddWorkThread();
                FAborting = false;
                mut.ReleaseMutex();
                ExecuteJobFromDispatcherQueue();
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AbortRequestReturn - Completed...");
            }
        }

        /// <summary>
        /// Abort the executing thread and don't return
        /// </summary>
        /// <param name="aCommand">Command</param>
        /// <param name="aMessage">Message</param>
        public void AbortNoReturn(object aCommand, object aMessage)
        {
            // This abort stops marked running jobs and drops them from every list at once. No
            // abort ID or wait entry is kept, so no Abort reply or OnCompleteHandle call follows
            // for these jobs.
            mut.WaitOne();
            FAborting = true;
            FAddWorkThreadList.StopAddWorkThread();
            try
            {
                for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
                {
                    int j = 0;
                    lock (DispatcherQueues)
                    {
                    CheckAbortRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherWaitForReturn);
                    while (j < DispatcherQueues[i].ADispatcherWaitForReturn.Count)
                    {
                        if (DispatcherQueues[i].ADispatcherWaitForReturn[j].Action != TActionInDispatcher.Executing &&
                            DispatcherQueues[i].ADispatcherWaitForReturn[j].Action != TActionInDispatcher.LinkUp)
                        {
                            // The abort command's status ID is not recorded, unlike in the two
                            // returning abort methods.
                            SQLTuningBaseCOMWrapper[GetEngineQueue(DispatcherQueues[i].ADispatcherWaitForReturn[j].Command, SQLTuningBaseCOMWrapper)].Execute(GetAbortXML(DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID));
                            DispatcherQueues[i].ADispatcherWaitForReturn.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }
                    }

                    CheckAbortRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherQueue);
                    j = 0;
                    while (j < DispatcherQueues[i].ADispatcherQueue.Count)
                    {
                        if (DispatcherQueues[i].ADispatcherQueue[j].Action != TActionInDispatcher.Executing &&
                            DispatcherQueues[i].ADispatcherQueue[j].Action != TActionInDispatcher.LinkUp)
                        {
                            // Marked pending jobs are discarded with no callback and no engine
                            // command.
                            DispatcherQueues[i].ADispatcherQueue.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }
                }

                int lIndexOfItem = 0;
                FAddWorkThreadList.RemoveUnworkQueue();
                for (; lIndexOfItem < FAddWorkThreadList.QueueList.Count; lIndexOfItem++)
                {
                    TAddWorkQueue lAddWorkQueueItem = FAddWorkThreadList.QueueList[lIndexOfItem];
                    List<ADispatcher> lAddWorkDispatchList = lAddWorkQueueItem.DispatcherCommandList;

                    CheckAbortRequest(aCommand, aMessage, lAddWorkDispatchList);

                    int j = 0;
                    while (j < lAddWorkDispatchList.Count)
                    {
                        if (lAddWorkDispatchList[j].Action != TActionInDispatcher.Executing &&
                            lAddWorkDispatchList[j].Action != TActionInDispatcher.LinkUp)
                        {
                            lAddWorkDispatchList.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }
                }
            }
            finally
            {
                FAddWorkThreadList.ResumeAddWorkThread();
                FAborting = false;
                mut.ReleaseMutex();
                ExecuteJobFromDispatcherQueue();
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AbortNoReturn - Completed...");
            }
        }

        /// <summary>
        /// Indicating if any jobs are waiting in the dispatcher queue
        /// </summary>
        /// <returns>To indicate if any jobs are waiting in the dispatcher queue</returns>
        public bool AnyJobWaitInDispatcherList()
        {
            // A job counts if it is pending, running or waiting on an abort. Jobs waiting on a
            // pause are not counted.
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                if (DispatcherQueues[i].IsAnyJobInDispatcher()) return true;
            }
            return false;
        }

        /// <summary>
        /// Indicating if any abort jobs are waiting in the dispatcher queue
        /// </summary>
        /// <returns>To indicate if any jobs are waiting in the dispatcher queue</returns>
        public bool AnyAbortWaitInDispatcherList()
        {
            // True while any abort request still has a job whose completion has not arrived.
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                if (DispatcherQueues[i].IsAnyAbortInDispatcher()) return true;
            }
            return false;
        }

        /// <summary>
        /// Pause the executed thread and return
        /// </summary>
        /// <param name="aCommand">Command</param>
        /// <param name="aMessage">Message</param>
        public void PauseRequestReturn(object aCommand, object aMessage)
        {
            // Pause does not take the abort mutex or stop the add-work workers; only the FPausing
            // flag holds back launches. Marked running jobs receive an engine Pause command and
            // move to the pause wait lists. Marked pending jobs run a Pause-type command
            // synchronously.
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "PauseRequestReturn - Start...");

            FPausing = true;

            int lStatusID;
            int lPauseID = NewUiquePauseID();
            TPauseDispatcher lWaitPauseDispatch = null;
            List<string> lresultList = new List<string>(0);
            object lPauseCommand, lPauseContext;
            object lHelperPosition = null;

            try
            {
                for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
                {
                    int j;
                    lock (DispatcherQueues)
                    {
                        CheckPauseRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherWaitForReturn);
                        j = 0;
                        while (j < DispatcherQueues[i].ADispatcherWaitForReturn.Count)
                        {
                            // Only entries the check callback set to Pausing are handled; all
                            // other running jobs keep running.
                            if (DispatcherQueues[i].ADispatcherWaitForReturn[j].Action == TActionInDispatcher.Pausing)
                            {
                                // Execute Pause in a thread
                                lStatusID = SQLTuningBaseCOMWrapper[GetEngineQueue(DispatcherQueues[i].ADispatcherWaitForReturn[j].Command, SQLTuningBaseCOMWrapper)].Execute(GetPauseXML(DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID));
                                // The pause command's own status ID is recorded so its completion
                                // is consumed by OnComplete instead of being retried.
                                FListAbortPauseStatusID.Add(lStatusID.ToString());						// v15.18

                                lWaitPauseDispatch = new TPauseDispatcher();
                                lWaitPauseDispatch.Command = DispatcherQueues[i].ADispatcherWaitForReturn[j].Command;
                                lWaitPauseDispatch.ConnectionProfile = DispatcherQueues[i].ADispatcherWaitForReturn[j].ConnectionProfile;
                                lWaitPauseDispatch.Context = DispatcherQueues[i].ADispatcherWaitForReturn[j].Context;
                                lWaitPauseDispatch.StatusID = DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID;
                                lWaitPauseDispatch.PauseCommand = aCommand;
                                lWaitPauseDispatch.PauseContext = aMessage;
                                lWaitPauseDispatch.PauseID = lPauseID;
                                lWaitPauseDispatch.NeedToWait = true;

                                // BEGIN - 28-MAY-2010
                                // State was changed, so dispatcher is no longer available in the queue
                                // Need proper checking to ensure that we are operating on the same dispatcher
                                if (DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID == lWaitPauseDispatch.StatusID)
                                {                                  
                                    // The moved entry stays counted against queue capacity through
                                    // NeedToWait until OnComplete pops it.
                                    DispatcherQueues[i].ADispatcherWaitForPause.Add(lWaitPauseDispatch);
                                    DispatcherQueues[i].ADispatcherWaitForReturn.RemoveAt(j);
                                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Move Node from Wait to abort queue ({0})", lWaitPauseDispatch.StatusID.ToString()));
                                }
                                else
                                {
                                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("The DispatcherWaitForReturn node has been removed ({0})", lWaitPauseDispatch.StatusID.ToString()));
                                }
                                // END - 28-MAY-2010
                            }
                            else
                            {
                                j++;
                            }
                        }
                    }

                    // The queued part is scanned under the lock, like the running part above;
                    // the paused jobs are handed to the engine after it is released.
                    List<ADispatcher> lPausedDispatch = new List<ADispatcher>(0);
                    lock (DispatcherQueues)
                    {
                    CheckPauseRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherQueue);
                    j = 0;
                    while (j < DispatcherQueues[i].ADispatcherQueue.Count)
                    {
                        if (DispatcherQueues[i].ADispatcherQueue[j].Action == TActionInDispatcher.Pausing)
                        {
                            // Marked pending jobs are only collected here; the engine calls for
                            // them happen after the lock is released.
                            lPausedDispatch.Add(DispatcherQueues[i].ADispatcherQueue[j]);
                            DispatcherQueues[i].ADispatcherQueue.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }
                    }
                    foreach (ADispatcher lPausedJob in lPausedDispatch)
                    {
                        lPauseCommand = lPausedJob.Command;
                        lPauseContext = lPausedJob.Context;

                        // A pending job whose pause XML comes back empty is still dropped from the
                        // queue, but receives no message.
                        string lPauseXML = ObjectToXML(lPauseCommand, lPauseContext, TGetXMLType.Pause);
                        if (lPauseXML != "" && lPauseXML != null)
                        {
                            TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Pause command : {0}", lPauseXML));
                            lresultList = Execute(lPauseCommand, lHelperPosition, lPauseXML);

                            foreach (string lresult in lresultList)
                            {
                                TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Pause Result : {0}", lresult));
                                ReceiveMsgAndWait(lPauseCommand, lPauseContext, lresult);
                            }
                        }
                    }
                }
                // With no running job paused, the Pause reply is sent at once with action Pausing.
                // Otherwise OnComplete sends it, with action Executing, after the last paused job
                // completes.
                if (IsPauseFinish(lPauseID))
                {
                    object lAbortCommand = new object();
                    object lAbortContext = new object();

                    lAbortCommand = aCommand;
                    lAbortContext = aMessage;

                    ReceiveMsgAndWait(lAbortCommand, lAbortContext, XML_Pause);
                    OnCompleteHandle(ref lAbortCommand, ref lAbortContext, XML_Pause, TActionInDispatcher.Pausing);
                }
            } 
            finally
            {
                // Clearing the flag before pumping lets jobs that stayed pending start again.
                FPausing = false;
                ExecuteJobFromDispatcherQueue();
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "PauseRequestReturn - Completed...");
            }
        }

        /// <summary>
        /// Retrieve status ID from queue by matching the command string and the context string.
        /// </summary>
        /// <param name="QueueIndex">Index of the needed queue</param>
        /// <param name="aCommand">Command</param>
        /// <param name="aContext">Context</param>
        /// <param name="aMatchingMethod">TMatchCommandAndContext</param>
        /// <returns></returns>
        internal string GetStatusIDFor(int QueueIndex, object aCommand, object aContext, TMatchCommandAndContext aMatchingMethod)
        {
            // Returns the status ID of the first running job in the given queue that the caller's
            // predicate matches, or an empty string. An invalid queue index makes the list indexer
            // throw.
            foreach (ADispatcher currentDispatcher in DispatcherQueues[QueueIndex].ADispatcherWaitForReturn)
            {
                if (aMatchingMethod(aCommand,currentDispatcher.Command, aContext, currentDispatcher.Context) == true)
                {
                    return currentDispatcher.StatusID;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The new queue gets the default capacity of 1. Its index, for example 2 when two queues
        /// exist, is what GetDispatcherQueue must return to route jobs into it.
        /// </summary>
        internal int AddDispatcherQueue()
        {
            int lIndex;
            // The lock keeps the append and the index read together, so the returned index belongs
            // to the queue this call created.
            lock (DispatcherQueues)
            {
                DispatcherQueues.Add(new TDispatcherQueue(NumberOfThreadCount));
                lIndex = DispatcherQueues.Count - 1;
            }
            return lIndex;
        }

        /// <summary>
        /// Dispatcher/Queue class implementation
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Dispatcher: Queue: {ADispatcherQueue.Count},  Return: {ADispatcherWaitForReturn.Count},  Abort: {ADispatcherWaitForAbort.Count},  Pause: {ADispatcherWaitForPause.Count},  ")]
        internal class TDispatcherQueue
        {
            /// <summary>
            /// This is the capacity checked by IsThreadIdle: the number of counted running and
            /// waiting jobs the queue allows before its head job has to wait.
            /// </summary>
            internal int FNumberOfThreadCount = 1;
            /// <summary>
            /// A job moves from the pending list to the running list when launched. An abort or
            /// pause request can move it from running into the matching wait list, and it leaves
            /// its list when its completion message is matched.
            /// </summary>
            internal List<ADispatcher> ADispatcherQueue = new List<ADispatcher>(0);
            internal List<ADispatcher> ADispatcherWaitForReturn = new List<ADispatcher>(0);
            internal List<TAbortDispatcher> ADispatcherWaitForAbort = new List<TAbortDispatcher>(0);
            internal List<TPauseDispatcher> ADispatcherWaitForPause = new List<TPauseDispatcher>();

            internal TDispatcherQueue(int aNoOfThread)
            {
                FNumberOfThreadCount = aNoOfThread;
            }

            internal int NumberOfThreadCount
            {
                get
                {
                    return FNumberOfThreadCount;
                }
            }

            /// <summary>
            /// Pause wait entries are not included in this check.
            /// </summary>
            internal bool IsAnyJobInDispatcher()
            {
                return ADispatcherQueue.Count != 0 ||
                        ADispatcherWaitForReturn.Count != 0 ||
                        ADispatcherWaitForAbort.Count != 0;
            }

            internal bool IsAnyAbortInDispatcher()
            {
                return ADispatcherWaitForAbort.Count != 0;
            }

            /// <summary>
            /// The loop runs to the end, so when several entries share an ID, the last one is
            /// returned. Null means no match. The other Find methods below behave the same way.
            /// </summary>
            internal ADispatcher FindDispatcherQueueByStatusID(string aStatusID)
            {
                ADispatcher lDispatcher = null;
                for (int i = 0; i < ADispatcherQueue.Count; i++)
                {
                    if (ADispatcherQueue[i].StatusID == aStatusID)
                    {
                        lDispatcher = ADispatcherQueue[i];
                    }
                }
                return lDispatcher;
            }

            internal ADispatcher FindDispatcherWaitForReturnByStatusID(string aStatusID)
            {
                ADispatcher lDispatcher = null;
                for (int i = 0; i < ADispatcherWaitForReturn.Count; i++)
                {
                    if (ADispatcherWaitForReturn[i].StatusID == aStatusID)
                    {
                        lDispatcher = ADispatcherWaitForReturn[i];
                    }
                }
                return lDispatcher;
            }

            internal TAbortDispatcher FindDispatcherWaitForAbortByStatusID(string aStatusID)
            {
                TAbortDispatcher lDispatcher = null;
                for (int i = 0; i < ADispatcherWaitForAbort.Count; i++)
                {
                    if (ADispatcherWaitForAbort[i].StatusID == aStatusID)
                    {
                        lDispatcher = ADispatcherWaitForAbort[i];
                    }
                }
                return lDispatcher;
            }

            internal TPauseDispatcher FindDispatcherWaitForPauseByStatusID(string aStatusID)
            {
                TPauseDispatcher lDispatcher = null;
                for (int i = 0; i < ADispatcherWaitForPause.Count; i++)
                {
                    if (ADispatcherWaitForPause[i].StatusID == aStatusID)
                    {
                        lDispatcher = ADispatcherWaitForPause[i];
                    }
                }
                return lDispatcher;
            }

            internal TAbortDispatcher FindDispatcherWaitForAbortByAbortID(int aAbortID)
            {
                TAbortDispatcher lDispatcher = null;
                for (int i = 0; i < ADispatcherWaitForAbort.Count; i++)
                {
                    if (ADispatcherWaitForAbort[i].AbortingID == aAbortID)
                    {
                        lDispatcher = ADispatcherWaitForAbort[i];
                    }
                }
                return lDispatcher;
            }

            internal TPauseDispatcher FindDispatcherWaitForPauseByPauseID(int aPauseID)
            {
                TPauseDispatcher lDispatcher = null;
                for (int i = 0; i < ADispatcherWaitForPause.Count; i++)
                {
                    if (ADispatcherWaitForPause[i].PauseID == aPauseID)
                    {
                        lDispatcher = ADispatcherWaitForPause[i];
                    }
                }
                return lDispatcher;
            }

            /// <summary>
            /// A null argument is ignored. An object not in the list makes IndexOf return -1, and
            /// RemoveAt then throws ArgumentOutOfRangeException. The same holds for the two Delete
            /// methods below.
            /// </summary>
            internal void DeleteDispatcherFromQueue(ADispatcher aDeletedDispatcher)
            {
                if (aDeletedDispatcher == null) return;
                ADispatcherQueue.RemoveAt(ADispatcherQueue.IndexOf(aDeletedDispatcher));
            }

            internal void DeleteDispatcherFromWaitForReturn(ADispatcher aDeletedDispatcher)
            {
                if (aDeletedDispatcher == null) return;
                ADispatcherWaitForReturn.RemoveAt(ADispatcherWaitForReturn.IndexOf(aDeletedDispatcher));
            }

            internal void DeleteDispatcherFromWaitForAbort(TAbortDispatcher aDeletedDispatcher)
            {
                if (aDeletedDispatcher == null) return;
                ADispatcherWaitForAbort.RemoveAt(ADispatcherWaitForAbort.IndexOf(aDeletedDispatcher));
            }

            /// <summary>
            /// Counts running jobs not marked ExecImmediately, plus abort and pause wait entries
            /// with NeedToWait. Example: capacity 2, running [A normal, B immediate], abort wait [C
            /// waiting] gives 2, so the queue is not idle.
            /// </summary>
            internal bool IsThreadIdle()
            {
                int lExecJobCount = 0;
                for (int i = 0; i <= ADispatcherWaitForReturn.Count - 1; i++)
                {
                    if (!ADispatcherWaitForReturn[i].ExecImmediately) lExecJobCount++;
                }

                for (int i = 0; i <= ADispatcherWaitForAbort.Count - 1; i++)
                {
                    if (ADispatcherWaitForAbort[i].NeedToWait) lExecJobCount++;
                }

                for (int i = 0; i <= ADispatcherWaitForPause.Count - 1; i++)
                {
                    if (ADispatcherWaitForPause[i].NeedToWait) lExecJobCount++;
                }

                return lExecJobCount < FNumberOfThreadCount;
            }

            /// <summary>
            /// An out-of-range index returns -1 and moves nothing. Otherwise the job is appended to
            /// the running list, so the returned index is always its last position.
            /// </summary>
            internal int MoveDispatcherToProcess(int aDispatcherID)
            {
                if (aDispatcherID < 0 || aDispatcherID >= ADispatcherQueue.Count) return -1;
                ADispatcher lADispatcher = ADispatcherQueue[aDispatcherID];
                ADispatcherQueue.RemoveAt(aDispatcherID);
                ADispatcherWaitForReturn.Add(lADispatcher);
                return ADispatcherWaitForReturn.Count - 1;
            }
        }

        /// <summary>
        /// Application.DoEvent invocation through a callback
        /// </summary>
        internal delegate void delegate_AppDoEvent();

        /// <summary>
        /// Start a backgrond thread that will dequeue and call the OnEventHandler methods
        /// </summary>
        internal class TDispatchEventQueue : IDisposable
        {
            
            /// <summary>
            /// A Mutex-guarded queue of TXmlMessage values feeds one worker thread. Push starts
            /// that thread on the first message, and it hands each message to the progress or
            /// complete handler by its type.
            /// </summary>
            private bool disposed = false;

            /// <summary>
            /// Stop processing queue entries
            /// </summary>
            internal volatile bool bStop;

            /// <summary>
            /// Background thread has stopped running, all entries dispatched
            /// </summary>
            internal volatile bool bDone;

            /// <summary>
            /// Synchronization object, protects access to queue
            /// </summary>
            internal Mutex QueueMutex;

            /// <summary>
            /// Event message queue
            /// </summary>
            internal Queue SynEventQueue;

            /// <summary>
            /// Background thread that reads queue and calls handler
            /// </summary>
            internal Thread DispatchThread;

            /// <summary>
            /// Progress message delivery callback
            /// </summary>
            internal OnEventHandler OnProgressHandler;

            /// <summary>
            /// Complete message delivery callback
            /// </summary>
            internal OnEventHandler OnCompleteHandler;

            /// <summary>
            /// DoEvent callback to keep the UI and note update synchronized with queue processing
            /// </summary>
            internal delegate_AppDoEvent ApplicationDoEvent;

            /// <summary>
            /// Constructor - Pass in progress and complete handlers
            /// </summary>
            /// <param name="aProgressEvent">Progress message callback delegate</param>
            /// <param name="aCompleteEvent">Complete message callback delegate</param>
            /// <param name="aAppDoEvent">Synchronization callback delegate</param>
            internal TDispatchEventQueue(OnEventHandler aProgressEvent, OnEventHandler aCompleteEvent, delegate_AppDoEvent aAppDoEvent)
            {
                ApplicationDoEvent = aAppDoEvent;
                OnProgressHandler = aProgressEvent;
                OnCompleteHandler = aCompleteEvent;
                // Both locals refer to this object, so the chained assignment sets bStop and bDone
                // to false.
                TDispatchEventQueue lDispatchEventQueue = this;
                TDispatchEventQueue lDispatchEventQueue2 = this;
                lDispatchEventQueue.bStop = lDispatchEventQueue2.bDone = false;
                QueueMutex = new Mutex();
                SynEventQueue = new Queue();
                // The worker thread is not created here; the first Push starts it.
                DispatchThread = null;
            }

            ~TDispatchEventQueue()
            {
                // Empty the queue
                 if (QueueMutex != null)
                 {
                     // The finalizer polls the queue every 100 ms until it is empty, and only then
                     // closes the mutex.
                     int n = 0;
                     do
                     {
                         QueueMutex.WaitOne();
                         try
                         {
                             n = SynEventQueue.Count;
                         }
                         finally
                         {
                             QueueMutex.ReleaseMutex();
                         }
                         Thread.Sleep(100);
                     }
                     while (n > 0);
                     QueueMutex.Close();	// Release Windows resource
                     QueueMutex = null;		// Release Windows resource
                 }
               if ((DispatchThread != null) && (bDone))
                    DispatchThread = null;
                 SynEventQueue = null;
                 // With disposing false, Dispose only marks the object disposed; everything else
                 // was already released above.
                 Dispose(false);
            }

            #region IDisposable Members
            /// <summary>
            /// Dispose() calls Dispose(true)
            /// </summary>
            public void Dispose()
            {
                // SuppressFinalize stops the finalizer's queue-drain loop from running a second
                // time after an explicit Dispose.
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion
            /// <summary>
            /// Wait for the queue processing thread to empty and die
            /// </summary>
            internal void StopDispatchQueue()
            {
                // The worker checks bStop before each dequeue, so messages still queued at that
                // point are not delivered. The caller pumps UI events every 100 ms until the
                // worker sets bDone, then joins it.
                bStop = true;
                if (DispatchThread != null)
                {
                    while (!bDone)
                    {
                        ApplicationDoEvent();
                        Thread.Sleep(100);
                    }
                    DispatchThread.Join();
                }
            }

            /// <summary>
            /// If messages are present in the delegate queue, call the delegate and remove the message from the queue
            /// </summary>
            internal void DispatchMessage()	// Make this the Thread body
            {
                while (!bStop)
                {
                    TXmlMessage lTXmlMessage;
                    bool lHaveMsg = false;
                    lTXmlMessage.MsgType = TMsgType.mtNone;
                    lTXmlMessage.Xml = string.Empty;
                    // Only the dequeue happens under the mutex. The handler runs after release, so
                    // a slow handler does not block Push.
                    QueueMutex.WaitOne();	// synchronize queue modifications with other threads - the main loop
                    try
                    {
                        if (SynEventQueue.Count > 0)
                        {
                            lTXmlMessage = (TXmlMessage)SynEventQueue.Dequeue();	// Legitimate - belongs here with synchronized access to the queue
                            lHaveMsg = true;
                        }
                    }
                    finally
                    {
                        QueueMutex.ReleaseMutex();  // End of synchronized access
                    }
                    if (lHaveMsg)
                    {
                        // A message of type mtNone, like the default one built above, is ignored.
                        if (lTXmlMessage.MsgType == TMsgType.mtProgress)
                            OnProgressHandler(lTXmlMessage.Xml);
                        else if (lTXmlMessage.MsgType == TMsgType.mtComplete)
                            OnCompleteHandler(lTXmlMessage.Xml);
                    }
                    if (SynEventQueue.Count > 0)
                    {
                        // UI events are pumped only while a backlog remains.
                        ApplicationDoEvent();
                    }

                    // The 10 ms sleep after every iteration caps delivery at about 100 messages
                    // per second.
                    Thread.Sleep(10);
                }
                bDone = true;
            }

            /// <summary>
            /// Enqueue a message and start background processing thread if not already alive
            /// </summary>
            internal void Push(TXmlMessage aXmlMsg)
            {
                // The enqueue and the thread start happen under one mutex, so two concurrent first
                // pushes cannot both start a worker.
                QueueMutex.WaitOne();		// Synchronize queue modifications with other threads
                try
                {
                    SynEventQueue.Enqueue(aXmlMsg);

                    // Start processing queue
                    if (DispatchThread == null)
                    {
                        // The worker gets the pushing thread's UI culture. The spin until IsAlive
                        // holds the mutex, so the worker's first WaitOne blocks until this Push
                        // has finished.
                        DispatchThread = new Thread(new ThreadStart(DispatchMessage));
                        DispatchThread.Name = "TDispatchEventQueue.Thread";
                        // Pass culture info to thread.
                        DispatchThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                        DispatchThread.Start();
                        while (!DispatchThread.IsAlive) ;			// See that it is started before releasing our Mutex
                    }

                }
                finally
                {
                    QueueMutex.ReleaseMutex();	// End of synchronized access
                }
            }

            #region High Level Dispose Method
            
            protected virtual void Dispose(bool disposing)
            {
                if (!this.disposed)
                {
                    if (disposing)
                    {
                        // Empty the queue
                        if (QueueMutex != null)
                        {
                            // Dispose(true) drains the queue the same way the finalizer does, then
                            // drops the thread and both handlers.
                            int n = 0;
                            do
                            {
                                QueueMutex.WaitOne();
                                try
                                {
                                    n = SynEventQueue.Count;
                                }
                                finally
                                {
                                    QueueMutex.ReleaseMutex();
                                }
                                Thread.Sleep(100);
                            }
                            while (n > 0);
                            QueueMutex.Close();	// Release Windows resource
                            QueueMutex = null;		// Release Windows resource
                        }
                        SynEventQueue = null;
                        DispatchThread = null;
                        
                        OnProgressHandler = null;
                        OnCompleteHandler = null;
                    }
                }
                // The flag is set whether or not disposing was true, so a later call does nothing.
                disposed = true;
            }
            #endregion
        }

        /// <summary>
        /// Thread wrapper that records when the wrapped method has finished
        /// </summary>
        public class ThreadWithABooleanToStop
        {
            /// <summary>
            /// The wrapper runs the given method on its own thread and raises Stop when that method
            /// returns.
            /// </summary>
            private Thread TheThread;
            private ParameterizedThreadStart IncomingMethod;
            private bool FStop;

            public bool Stop
            {
                get
                {
                    return FStop;
                }
            }

            public bool IsAlive
            {
                get
                {
                    return TheThread.IsAlive;
                }
            }

            /// <summary>
            /// The thread takes the UI culture of the thread that builds the wrapper, not the one
            /// that calls Start.
            /// </summary>
            public ThreadWithABooleanToStop(ParameterizedThreadStart aMethod)
            {
                IncomingMethod = aMethod;
                TheThread = new Thread(IncomingMethodWithBoolean);
                TheThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            }


            public void Start(object aObject)
            {
                TheThread.Start(aObject);
            }
            /// <summary>
            /// FStop is set only after a normal return. If the wrapped method throws, Stop stays
            /// false.
            /// </summary>
            private void IncomingMethodWithBoolean(object aData)
            {
                IncomingMethod(aData);
                FStop = true;
            }

        }
        /// <summary>
        /// Add work queue
        /// </summary>
        private class TAddWorkQueue : IDisposable
        {
            private bool FDisposed = false;
            /// <summary>
            /// FStop and the FStopMutex gate work together. StopAddWorkThread resets the gate and
            /// sets the flag, so the worker blocks at the top of its next batch;
            /// ResumeAddWorkThread clears the flag and opens the gate.
            /// </summary>
            private volatile bool FStop = false;
            private List<ADispatcher> FDispatcherCommandList = null;
            private Thread FAddWordThread = null;
            private Dispatcher FParentDispatcher;
            private ManualResetEvent FStopMutex;
            private bool FHasPreProcess = false;
            private int FPreProcessBatchSize = 0;
            /// <summary>
            /// FIsWorking is set once the first batch has been queued, pre-processed or answered.
            /// AddWorkToDispatcher waits for it before returning.
            /// </summary>
            private volatile bool FIsWorking = false;
            /// <summary>
            /// FIsRunningCommand is true while a batch is in progress. StopAddWorkThread spins on
            /// it, so a stop never splits a batch.
            /// </summary>
            private volatile bool FIsRunningCommand = false;
            /// <summary>
            /// This counter is raised by BeginWaitForWorking and lowered by EndWaitForWorking.
            /// While it is above zero the worker pauses after its first batch.
            /// </summary>
            private volatile int FWaitForWorking = 0;
            private System.Globalization.CultureInfo CurrentSystemUICulture;
            

            public bool IsWorking
            {
                get
                {
                    return FIsWorking;
                }
            }

            public bool Stopped
            {
                get
                {
                    return FStop;
                }
            }

            /// <summary>
            /// Reports Unstarted until SetCommandList creates the thread. RemoveUnworkQueue
            /// disposes only workers whose thread reports Stopped.
            /// </summary>
            public System.Threading.ThreadState ThreadState
            {
                get
                {
                    System.Threading.ThreadState lResult = System.Threading.ThreadState.Unstarted;
                    if (FAddWordThread != null)
                    {
                        lResult = FAddWordThread.ThreadState;
                    }
                    return lResult;
                }
            }

            public bool HasPreprocess
            {
                get
                {
                    return FHasPreProcess;
                }
                set
                {
                    FHasPreProcess = value;                    
                }
            }

            public int PreProcessBatchSize
            {
                get
                {
                    return FPreProcessBatchSize;
                }
                set
                {
                    FPreProcessBatchSize = value; 
                }
            }

            public List<ADispatcher> DispatcherCommandList
            {
                get
                {
                    return FDispatcherCommandList;
                }
            }

            private bool IsWaitForWorking
            {
                get
                {
                    bool lResult = false;
                    if (FWaitForWorking > 0)
                        lResult = true;
                    return lResult;
                }
            }

            /// <summary>
            /// The gate starts closed, but FStop is false, so the worker never waits on it until a
            /// stop is requested.
            /// </summary>
            public TAddWorkQueue(Dispatcher aParentDispatcher, System.Globalization.CultureInfo aCultureInfo)
            {
                CurrentSystemUICulture = aCultureInfo;
                FStop = false;
                FAddWordThread = null;
                FParentDispatcher = aParentDispatcher;
                FStopMutex = new ManualResetEvent(false);
            }

            /// <summary>
            /// The finalizer passes false, so only the command list and parent references are
            /// dropped.
            /// </summary>
            ~TAddWorkQueue()
            {
                Dispose(false);
            }

            /// <summary>
            /// Add work queue
            /// </summary>
            private void DispatchMessage()
            {
                // Commands are taken in batches from the head of the list: one per batch without
                // pre-processing, PreProcessBatchSize with it. The last batch shrinks to what is
                // left; example: 7 commands with a batch size of 3 run as 3, 3 and 1.
                System.Threading.Thread.CurrentThread.CurrentUICulture = CurrentSystemUICulture;
                List<ADispatcher> lCommandList = FDispatcherCommandList;
                int lForLength = 1;

                if (HasPreprocess)
                    lForLength = PreProcessBatchSize;

                while (lCommandList.Count > 0)
                {
                    // A stopped worker blocks on the gate here, between batches, while an abort
                    // edits its command list.
                    if (FStop)
                        FStopMutex.WaitOne();
                    if (lCommandList.Count > 0)
                    {
                        FIsRunningCommand = true;
                        try
                        {

                            ADispatcher lTempADispatcher = null;
                            // Shrinking the batch size keeps the indexed loops below inside the
                            // list.
                            if (lCommandList.Count < lForLength)
                            {
                                lForLength = lCommandList.Count;
                            }


                            #region Preprocessing
                            List<Object> lContextList = null;
                            Object lDispatcherCommand = null;
                            if (HasPreprocess)
                            {

                                lContextList = new List<Object>();
                                // Contexts are gathered from the valid Executing and LinkUp
                                // commands of the batch. The command passed on is the one from the
                                // last entry examined, which may itself have been skipped.
                                for (int i = 0; i < lForLength; i++)
                                {
                                    lTempADispatcher = lCommandList[i];
                                    if (lTempADispatcher.ConnectCheckedOK)
                                    {
                                        if ((lTempADispatcher.Action == TActionInDispatcher.Executing) ||
                                            (lTempADispatcher.Action == TActionInDispatcher.LinkUp))
                                        {
                                            lContextList.Add(lTempADispatcher.Context);
                                        }
                                    }
                                }
                                if (lContextList.Count > 0)
                                {
                                    lDispatcherCommand = lTempADispatcher.Command;
                                    Object lBatchContext = FParentDispatcher.BuildBatchContextToOneContext(lDispatcherCommand, lContextList);
                                    // Pre-processing runs synchronously on this thread before any
                                    // job of the batch is queued.
                                    FParentDispatcher.ExecutePreProcess(lDispatcherCommand, lBatchContext); // Passing batch context.

                                    FIsWorking = true;
                                }
                                // The list is emptied so it can gather the contexts of the queued
                                // jobs for the batch's Wait message.
                                lContextList.Clear();
                            }
                            #endregion
                            
                            for (int j = 0; j < lForLength; j++)
                            {
                                if (lCommandList.Count > 0)
                                {
                                    // Jobs are always taken from index 0 and removed at the end of
                                    // each pass, so the batch consumes the head of the list.
                                    lTempADispatcher = lCommandList[0];
                                    ADispatcher lCurrentDispatcher = lTempADispatcher;
                                    if (lTempADispatcher.ConnectCheckedOK)
                                    {
                                        if ((lTempADispatcher.Action == TActionInDispatcher.Executing) ||
                                            (lTempADispatcher.Action == TActionInDispatcher.LinkUp))
                                        {
                                            // A fresh job is queued carrying the profile, command,
                                            // context, action and urgency. StatusID is not copied,
                                            // so a queued link-up job has no reference ID for its
                                            // Linkup command.
                                            ADispatcher lADispatcher = new ADispatcher();
                                            lADispatcher.ConnectionProfile = lTempADispatcher.ConnectionProfile;
                                            lADispatcher.Command = lTempADispatcher.Command;
                                            lADispatcher.Context = lTempADispatcher.Context;
                                            lADispatcher.Action = lTempADispatcher.Action;
                                            lADispatcher.ExecImmediately = lTempADispatcher.ExecImmediately;
                                            Int32 lIndex = FParentDispatcher.GetDispatcherQueue(lADispatcher.Command, lADispatcher.Context);

                                            lock (FParentDispatcher.DispatcherQueues)
                                            {
                                                // This loop does not launch anything. Jobs start on
                                                // the next ExecuteJobFromDispatcherQueue call, which
                                                // this worker makes itself only after the whole list
                                                // is drained.
                                                FParentDispatcher.DispatcherQueues[lIndex].ADispatcherQueue.Add(lADispatcher);
                                            }

                                            if (HasPreprocess == false)
                                            {
                                                // Should invoke send wait in main thread, use begin invoke to do it
                                                Dispatcher holdTheDispatcherObjectInsideDelegate = FParentDispatcher;
                                                // The Wait reply is posted to the main thread. The
                                                // parent is copied into a local first because
                                                // Dispose sets the field to null; the lambda would
                                                // otherwise read that field when it runs.
                                                // lCurrentDispatcher is declared inside the loop, so
                                                // each posted call sees its own job.
                                                FParentDispatcher.BeginInvoke(new System.Action(() => holdTheDispatcherObjectInsideDelegate.ReceiveMsgAndWait(lCurrentDispatcher.Command, lCurrentDispatcher.Context, XML_Wait)));

                                                FIsWorking = true;
                                            }
                                            else
                                            {
                                                // With pre-processing on, no per-job Wait is sent;
                                                // the contexts are collected for one Wait message
                                                // per batch.
                                                lContextList.Add(lTempADispatcher.Context);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Dispatcher holdTheDispatcherObjectInsideDelegate = FParentDispatcher;
                                        // A job that failed the connection check gets an Invalid
                                        // reply and is never queued. A job that passed but was
                                        // marked by an abort or pause is dropped without any
                                        // message.
                                        FParentDispatcher.BeginInvoke(new System.Action(() => holdTheDispatcherObjectInsideDelegate.ReceiveMsgAndWait(lCurrentDispatcher.Command, lCurrentDispatcher.Context, XML_Invalid)));

                                        FIsWorking = true;
                                    }
                                    // Removal happens for every examined job, valid or not, so the
                                    // list shrinks by exactly one per pass.
                                    lCommandList.RemoveAt(0);
                                }
                            }

                            if (HasPreprocess)
                            {

                                if (lContextList.Count > 0)
                                {
                                    Object lBatchContext = FParentDispatcher.BuildBatchContextToOneContext(lDispatcherCommand, lContextList);

                                    Dispatcher holdTheDispatcherObjectInsideDelegate = FParentDispatcher;
                                    // One Wait message covers the whole batch and uses the merged
                                    // context, rather than one per job.
                                    FParentDispatcher.BeginInvoke(new System.Action(() => holdTheDispatcherObjectInsideDelegate.ReceiveMsgAndWait(lDispatcherCommand, lBatchContext, XML_Wait)));
                                }
                                FIsWorking = true;

                            }
                        }
                        finally
                        {
                            FIsRunningCommand = false;
                        }

                        // After a batch that set FIsWorking, the worker sleeps in 200 ms steps for
                        // as long as the caller is still waiting; otherwise it pauses 500 ms
                        // before the next batch. Example: five single commands pause about 2 s in
                        // total after the first.
                        if (FIsWorking && IsWaitForWorking)
                        {
                            while (IsWaitForWorking)
                            {
                                Thread.Sleep(200);
                            }
                        }
                        else
                        {
                            Thread.Sleep(500);
                        }


                    } // END - if (lCommandList.Count > 0)
                }
                ////Post processing for default.
                FIsWorking = true;
                // FIsWorking is set on exit as well, so a caller whose list was empty still stops
                // waiting. The final pump launches the jobs this worker queued.
                FParentDispatcher.ExecuteJobFromDispatcherQueue();
            }

            /// <summary>
            /// Resetting the gate before raising the flag means the worker blocks as soon as it
            /// next checks FStop. The caller pumps UI events until the current batch is done.
            /// </summary>
            public void StopAddWorkThread()
            {
                FStopMutex.Reset();
                FStop = true;
                while (FIsRunningCommand)
                {
                    FParentDispatcher.ApplicationDoEvent();
                }

            }

            /// <summary>
            /// Clearing the flag before opening the gate means a worker released by Set does not
            /// find FStop still true.
            /// </summary>
            public void ResumeAddWorkThread()
            {
                FStop = false;
                FStopMutex.Set();
            } 

            /// <summary>
            /// A worker processes one command list only; a second call throws. The thread is a
            /// background thread, so it does not keep the process alive, and it takes the caller's
            /// UI culture.
            /// </summary>
            public void SetCommandList(List<ADispatcher> aCommandList)
            {
                if (FDispatcherCommandList == null)
                {
                    FDispatcherCommandList = aCommandList;
                    FAddWordThread = new Thread(new ThreadStart(DispatchMessage));
                    FAddWordThread.Name = "TAddWorkQueue.Thread " + DateTime.Now.ToString("hh:mm:ss.fff");
                    FAddWordThread.IsBackground = true;
                    FAddWordThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                    FAddWordThread.Start();
                }
                else
                {
                    throw new Exception(rcCommonBusiness.FDispatcherCommandListAlreadyHasValueCannotResetTheCommandListErrorAtSetCommandListFunction);
                }
            }

            #region IDisposable Members

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Calls must be paired; EndWaitForWorking throws when the counter is already zero.
            /// </summary>
            public void BeginWaitForWorking()
            {
                FWaitForWorking++;
            }

            public void EndWaitForWorking()
            {
                if (FWaitForWorking == 0)
                    throw new Exception(rcCommonBusiness.UseEndWaitForWorkingAfterCallingBeginWaitForWorkingFunction);
                    
                FWaitForWorking--;
            }

            #endregion
            /// <summary>
            /// Dispose(true) waits, polling every 100 ms, until the command list is empty. It then
            /// closes the gate and aborts the thread if it has not stopped. If SetCommandList was
            /// never called, locking the null list throws ArgumentNullException.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!FDisposed)
                {
                    if (disposing)
                    {
                        int lnCount = 0;
                        do
                        {
                            lock (FDispatcherCommandList)
                            {
                                lnCount = FDispatcherCommandList.Count;
                            }

                            Thread.Sleep(100);
                        }
                        while (lnCount > 0);

                        if (FStopMutex != null)
                        {
                            FStopMutex.Close();
                            FStopMutex = null;
                        }
                        if (FAddWordThread != null)
                        {
                            if (FAddWordThread.ThreadState != System.Threading.ThreadState.Stopped)
                                FAddWordThread.Abort();
                            FAddWordThread = null;
                        }
                    }
                    FDispatcherCommandList = null;
                    FParentDispatcher = null;

                }
                FDisposed = true;
            }
        }

        // BEGIN - V16.22 - PERFORMANCE ISSUE
        // Make the add work to list a gloabal one
        // Have created a class for the same 
        private class TAddWorkQueueList : IDisposable
        {

            /// <summary>
            /// The list is shared by AddWorkToDispatcher and the abort methods. Its stop flag
            /// blocks pruning while an abort is editing the workers' command lists.
            /// </summary>
            private bool disposed = false;
            private List<TAddWorkQueue> FQueueList = new List<TAddWorkQueue>();
            private ManualResetEvent FManualResetEvent;
            private volatile bool FStop;

            public List<TAddWorkQueue> QueueList
            {
                get
                {
                    return FQueueList;
                }
            }

            public bool Stopped
            {
                get
                {
                    return FStop;
                }
            }

            public TAddWorkQueueList()
            {
                FStop = false;
                FManualResetEvent = new ManualResetEvent(false);
            }

            ~TAddWorkQueueList()
            {
                Dispose(false);
            }

            /// <summary>
            /// The flag is set before the workers are stopped. Each StopAddWorkThread call blocks
            /// until that worker's current batch ends.
            /// </summary>
            public void StopAddWorkThread()
            {
                FManualResetEvent.Reset();
                FStop = true;
                if (FQueueList.Count > 0)
                {
                    foreach (TAddWorkQueue lAddWordQueueItem in FQueueList)
                    {
                        lAddWordQueueItem.StopAddWorkThread();

                    }

                }

            }

            /// <summary>
            /// Only workers that were stopped are resumed, so a worker added during the abort is
            /// not touched. The list's flag is cleared afterwards.
            /// </summary>
            public void ResumeAddWorkThread()
            {
                if (FQueueList.Count > 0)
                {
                    foreach (TAddWorkQueue lAddWordQueueItem in FQueueList)
                    {
                        if (lAddWordQueueItem.Stopped)
                        {
                            lAddWordQueueItem.ResumeAddWorkThread();
                        }
                    }

                }

                FStop = false;
                FManualResetEvent.Set();
            }

            public void PushAddWorkQueue(TAddWorkQueue aAddWorkQueue)
            {
                FQueueList.Add(aAddWorkQueue);
            }

            /// <summary>
            /// Pruning runs only when the list is not stopped. The index advances only past kept
            /// workers, because Remove shifts the next worker into place. A finished worker's
            /// command list is already empty, so its Dispose returns without waiting.
            /// </summary>
            public void RemoveUnworkQueue()
            {
                if ((!FStop) && (FQueueList.Count > 0))
                {
                    int lIndexOfItem = 0;
                    do
                    {
                        TAddWorkQueue lAddWordQueueItem = FQueueList[lIndexOfItem];
                        if (lAddWordQueueItem.ThreadState == System.Threading.ThreadState.Stopped)
                        {
                            FQueueList.Remove(lAddWordQueueItem);
                            // v16.24 Utilizing light GC
                            lAddWordQueueItem.Dispose();
                            lAddWordQueueItem = null;
                        }
                        else
                        {
                            lIndexOfItem++;
                        }
                    }
                    while (lIndexOfItem < FQueueList.Count);
                }
            }
            #region HIGH LEVEL DISPOSE METHOD

            /// <summary>
            /// Dispose keeps pruning finished workers every 100 ms until none remain. It therefore
            /// waits for every worker's thread to end before closing the event.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!this.disposed)
                {
                    if (disposing)
                    {
                        int lnCount = 0;
                        do
                        {
                            RemoveUnworkQueue();
                            lock (FQueueList)
                            {
                                lnCount = FQueueList.Count;
                            }

                            Thread.Sleep(100);
                        }
                        while (lnCount > 0);
                        if (FManualResetEvent != null)
                        {
                            FManualResetEvent.Close();
                            FManualResetEvent = null;
                        }
                    }

                    FQueueList = null;
                }
                this.disposed = true;
            }

            #endregion

            #region IDisposable Members

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion
        }
        // END - V16.22 - PERFORMANCE ISSUE
    }
}
