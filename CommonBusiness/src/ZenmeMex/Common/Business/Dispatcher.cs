/*
 * Schedules engine commands from callers onto an array of engine wrappers through job queues, each
 * limited to a number of running jobs. Jobs enter through AddWorkToDispatcher, whose TAddWorkQueue
 * worker thread moves them into the queues in batches, or through AddWorkToDispatcherLinkUp, which
 * queues them directly. ExecuteJobFromDispatcherQueue then sends them to an engine and files them
 * under the engine's status ID. Progress and completion XML is matched on that ID against the
 * return, abort and pause lists and forwarded to caller delegates, and each completion reruns the
 * scheduler. Aborts and pauses set a flag that holds scheduling back.
 */
using ZenmeMex.Common.Foundation;
using ZenmeMex.Common.Business.DebugLog;
using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Xml;
using System.Collections.Generic;

namespace ZenmeMex.Common.Business
{
    /// <summary>
    /// The class is abstract only over ApplicationDoEvent and BeginInvoke, which a subclass binds
    /// to its host's message loop. The callbacks passed to InitDispatcher do the command-specific
    /// work: building XML, picking queues and engines, and deciding which jobs an abort or pause
    /// touches.
    /// </summary>
    public abstract class Dispatcher
    {
        /// <summary>
        /// Default thread limit for a queue. AddDispatcherQueue uses it, and so does InitDispatcher
        /// for any queue beyond the end of aNumberOfThreadCountInQueue.
        /// </summary>
        private int NumberOfThreadCount = 1;

        /// <summary>
        /// Shared by every instance. Each of the three abort methods takes it before touching the
        /// queues and releases it in its finally block, so ReleaseMutex runs on the thread that
        /// acquired it, as a Mutex requires.
        /// </summary>
        private static Mutex mut = new Mutex();
        #region Constructor
        /// <summary>
        /// Raised at the end of every ExecuteJobFromDispatcherQueue call. This includes calls that
        /// started nothing because FAborting or FPausing was set, so a subscriber cannot take it as
        /// proof that the queues changed.
        /// </summary>
        public event EventHandler OnDispatcherQueuesChanged;

        /// <summary>
        /// Pumps the host's pending events. The waiting loops in AddWorkToDispatcher and
        /// TAddWorkQueue.StopAddWorkThread call it repeatedly so that callbacks queued to the host
        /// can run while they wait.
        /// </summary>
        protected abstract void ApplicationDoEvent();
        /// <summary>
        /// Posts a delegate to the host for later execution. The TAddWorkQueue worker uses it to
        /// deliver Wait and Invalid notices off its own thread, and those notices run only while
        /// the host pumps events.
        /// </summary>
        protected abstract void BeginInvoke(Delegate method, params object[] args);

        /// <summary>
        /// Signature of the progress and complete handlers stored by TDispatchEventQueue, each of
        /// which takes the raw engine XML.
        /// </summary>
        internal delegate void OnEventHandler(string aXml);
        /// <summary>
        /// Signature of the event-pump callback that TDispatchEventQueue calls while it waits for
        /// its consumer or still has messages left.
        /// </summary>
        internal delegate void delegate_AppDoEvent();

        #region TDispatcherQueue
        /// <summary>
        /// To store dispatcher Queue
        /// </summary>
        [DebuggerDisplay(@"Dispatcher: Queue: {ADispatcherQueue.Count},  Return: {ADispatcherWaitForReturn.Count},  Abort: {ADispatcherWaitForAbort.Count},  Pause: {ADispatcherWaitForPause.Count},  ")]
        internal class TDispatcherQueue
        {
            /// <summary>
            /// A queue counts as busy while it has queued, running or aborting entries. Entries
            /// that only wait for a pause are not counted, so AnyJobWaitInDispatcherList can report
            /// false while pause confirmations are still pending.
            /// </summary>
            internal bool IsAnyJobInDispatcher() {
                return 
                    ADispatcherQueue.Count != 0
                    || ADispatcherWaitForReturn.Count != 0
                    || ADispatcherWaitForAbort.Count != 0
                    ;
            }

            /// <summary>
            /// Used by AnyAbortWaitInDispatcherList to tell whether any abort confirmation is still
            /// outstanding in this queue.
            /// </summary>
            internal bool IsAnyAbortInDispatcher() {
                return ADispatcherWaitForAbort.Count != 0;
            }

            /// <summary>
            /// Slot limit read by IsThreadIdle. A value of zero makes IsThreadIdle always false, so
            /// only ExecImmediately jobs would start from such a queue.
            /// </summary>
            internal int FNumberOfThreadCount = 1; // define number of thread to working with engine
            /// <summary>
            /// Jobs not yet sent to an engine, in arrival order. ExecuteJobFromDispatcherQueue
            /// takes its jobs from here.
            /// </summary>
            internal List<ADispatcher> ADispatcherQueue = new List<ADispatcher>();
            /// <summary>
            /// Jobs sent to an engine and awaiting completion, matched by the StatusID the engine
            /// returned. OnComplete pops entries from here, which frees their slots.
            /// </summary>
            internal List<ADispatcher> ADispatcherWaitForReturn = new List<ADispatcher>();
            /// <summary>
            /// Running jobs for which an abort command was sent. Each entry carries the AbortingID
            /// of the request that moved it here.
            /// </summary>
            internal List<TAbortDispatcher> ADispatcherWaitForAbort = new List<TAbortDispatcher>();
            /// <summary>
            /// Running jobs for which a pause command was sent. Each entry carries the PauseID of
            /// its request.
            /// </summary>
            internal List<TPauseDispatcher> ADispatcherWaitForPause = new List<TPauseDispatcher>();

            /// <summary>
            /// aNoOfThread is not checked. IsThreadIdle uses the value exactly as given.
            /// </summary>
            internal TDispatcherQueue(int aNoOfThread)
            {
                FNumberOfThreadCount = aNoOfThread;
            } // TDispatcherQueue.TDispatcherQueueK.Create

            internal int NumberOfThreadCount
            {
                get { return FNumberOfThreadCount; }
            }// TDispatcherQueue.NumberOfThreadCount

            /// <summary>
            /// Scans the whole list without stopping at the first hit, so when two entries share a
            /// StatusID the later one is returned. The result is null when none matches. The
            /// sibling Find methods below follow the same pattern.
            /// </summary>
            internal ADispatcher FindDispatcherQueueByStatusID(string aStatusID)
            {
                ADispatcher vDispatcher = null;
                for (int a = 0; a < ADispatcherQueue.Count; a++ )
                {
                    if (ADispatcherQueue[a].StatusID == aStatusID)
                        vDispatcher = ADispatcherQueue[a];
                } // for

                return vDispatcher;
            } // TDispatcherQueue.FindDispatcherQueueByStatusID

            internal ADispatcher FindDispatcherWaitForReturnByStatusID(string aStatusID)
            {
                ADispatcher vDispatch = null;
                for (int a = 0; a < ADispatcherWaitForReturn.Count; a++)
                {
                    if (ADispatcherWaitForReturn[a].StatusID == aStatusID)
                        vDispatch = ADispatcherWaitForReturn[a];
                } // for

                return vDispatch;
            } // TDispatcherQueue.FindDispatcherWaitForReturnByStatusID

            internal TAbortDispatcher FindDispatcherWaitForAbortByStatusID(string aStatusID)
            {
                TAbortDispatcher vDispatch = null;
                for (int a = 0; a < ADispatcherWaitForAbort.Count; a++)
                {
                    if (ADispatcherWaitForAbort[a].StatusID == aStatusID)
                        vDispatch = ADispatcherWaitForAbort[a];
                } // for

                return vDispatch;
            } // TDispatcherQueue.FindDispatcherWaitForAbortByStatusID

            internal TPauseDispatcher FindDispatcherWaitForPauseByStatusID(string aStatusID)
            {
                TPauseDispatcher vDispatch = null;
                for (int a = 0; a < ADispatcherWaitForPause.Count; a++)
                {
                    if (ADispatcherWaitForPause[a].StatusID == aStatusID)
                        vDispatch = ADispatcherWaitForPause[a];
                } // for

                return vDispatch;
            } // TDispatcherQueue.FindDispatcherWaitForPauseByStatusID


            /// <summary>
            /// Looks up by the request-wide AbortingID instead of the engine StatusID.
            /// IsAbortFinish treats a null result as proof that every entry of one abort request
            /// has completed.
            /// </summary>
            internal TAbortDispatcher FindDispatcherWaitForAbortByAbortID(int aAbortID)
            {
                TAbortDispatcher vDispatch = null;
                for (int a = 0; a < ADispatcherWaitForAbort.Count; a++)
                {
                    if (ADispatcherWaitForAbort[a].AbortingID == aAbortID)
                        vDispatch = ADispatcherWaitForAbort[a];
                } // for

                return vDispatch;
            } // TDispatcherQueue.FindDispatcherWaitForAbortByAbortID

            /// <summary>
            /// Pause counterpart of FindDispatcherWaitForAbortByAbortID, used by IsPauseFinish.
            /// </summary>
            internal TPauseDispatcher FindDispatcherWaitForPauseByPauseID(int aPauseID)
            {
                TPauseDispatcher vDispatch = null;
                for (int a = 0; a < ADispatcherWaitForPause.Count; a++)
                {
                    if (ADispatcherWaitForPause[a].PauseID == aPauseID)
                        vDispatch = ADispatcherWaitForPause[a];
                } // for

                return vDispatch;
            } // TDispatcherQueue.FindDispatcherWaitForPauseByPauseID

            internal void DeleteDispatcherFromQueue(ADispatcher aDeletedDispatcher)
            {
                //Used when abort event is occur
                if (aDeletedDispatcher == null) return;
                // The item must be in the list. If IndexOf returns -1, RemoveAt throws.
                ADispatcherQueue.RemoveAt(ADispatcherQueue.IndexOf(aDeletedDispatcher));
            } // TDispatcherQueue.DeleteDispatcherFromQueue

            internal void DeleteDispatcherFromWaitForReturn(ADispatcher aDeletedDispatcher)
            {
                //Used when OnComplete method is occur
                if (aDeletedDispatcher == null) return;
                ADispatcherWaitForReturn.RemoveAt(ADispatcherWaitForReturn.IndexOf(aDeletedDispatcher));
            } // TDispatcherQueue.DeleteDispatcherFromWaitForReturn

            internal void DeleteDispatcherFromWaitForAbort(TAbortDispatcher aDeletedDispatcher)
            {
                if (aDeletedDispatcher == null) return;
                ADispatcherWaitForAbort.RemoveAt(ADispatcherWaitForAbort.IndexOf(aDeletedDispatcher));
            } // TDispatcherQueue.DeleteDispatcherFromWaitForAbort

            internal bool IsThreadIdle()
            {
                int vNumberOfJobs = 0;

                // Jobs flagged ExecImmediately skip the slot limit when they start, so they are
                // left out of the count here too. If they were counted, an immediate job would
                // take a slot from ordinary ones.
                for (int a = 0; a <= this.ADispatcherWaitForReturn.Count - 1; a++)
                {
                    if (!this.ADispatcherWaitForReturn[a].ExecImmediately)
                        vNumberOfJobs += 1;
                } // for
                // Abort and pause entries keep their slot while NeedToWait is true. The abort and
                // pause methods set it to true when they move a running job into those lists.
                for (int a = 0; a <= this.ADispatcherWaitForAbort.Count - 1; a++)
                {
                    if (this.ADispatcherWaitForAbort[a].NeedToWait == true)
                        vNumberOfJobs += 1;
                } // for
                for (int a = 0; a <= this.ADispatcherWaitForPause.Count - 1; a++)
                {
                    if (this.ADispatcherWaitForPause[a].NeedToWait == true)
                        vNumberOfJobs += 1;
                } // for

                // This is a slot check. It counts running jobs that are not ExecImmediately, plus
                // aborts and pauses that are still marked NeedToWait, against the thread count.
                // Example: with 2 threads, one running job and one pending abort give 2, which is
                // not below 2, so the queue is busy.
                return (vNumberOfJobs < this.FNumberOfThreadCount);
            }// TDispatcherQueue.IsThreadAvailable


            /// <summary>
            /// Moves the entry at aDispatcherID from the queued list to the end of the running list
            /// and returns its new index there. An index outside the queued list gives -1. Example:
            /// with 3 running entries, the moved job lands at index 3.
            /// </summary>
            internal int MoveDispatcherToProcess(int aDispatcherID)
            {
                if (aDispatcherID < 0 || aDispatcherID >= this.ADispatcherQueue.Count)
                    return -1;

                ADispatcher vDispatcher = this.ADispatcherQueue[aDispatcherID];
                this.ADispatcherQueue.RemoveAt(aDispatcherID);
                this.ADispatcherWaitForReturn.Add(vDispatcher);

                return this.ADispatcherWaitForReturn.Count - 1;
            } // TDispatcherQueue.MoveDispatcherToProcess
        }

        #endregion

        #endregion  //  Constructor

        #region Members

        /// <summary>
        /// GetStatusID requires this exact prefix at position 0. Leading whitespace or an XML
        /// declaration before the Status element therefore gives an empty ID.
        /// </summary>
        private const string StartOfStatusNode = "<Status id=\"";

        #region Define variables for Message handle function
        //Temporary message handle fucntion.(Notify message to client for starting query on server side.
        public const string XML_Invalid = "<Dispatcher>Invalid</Dispatcher>";
        /// <summary>
        /// These notices are sent to the caller in place of engine output. Wait means a job was
        /// queued, Invalid means its connection check failed, the Abort and Pause texts confirm a
        /// request, and the two Error texts mean the engine could not be started or Execute could
        /// not read a result file.
        /// </summary>
        public const string XML_Error_UnableToExecute = "<Error>Unable To Execute COM Server</Error>";
        public const string XML_Wait = "<Dispatcher>Wait</Dispatcher>";
        public const string XML_Abort = "<Abort>Complete</Abort>";
        public const string XML_Pause = "<Pause>Complete</Pause>";
        public const string XML_Error_NoReturn = "<Error>No XML return from engine.</Error>";
        #endregion

        #region Members
        /// <summary>
        /// Main callback to the caller. Every matched progress and completion message, each Wait,
        /// Invalid, Abort and Pause notice, and the results of synchronous abort and pause commands
        /// go through it.
        /// </summary>
        private TReceiveMessageFromEng ReceiveMsgAndWait;
        /// <summary>
        /// Used only to report XML_Error_UnableToExecute when an engine refuses a dispatched
        /// command.
        /// </summary>
        private TReceiveMessageFromEng ReceiveMsgWithoutWait;
        /// <summary>
        /// Passed to HandleErrorAndException, so a subclass can update the active page when it
        /// consumes an error message.
        /// </summary>
        private TProcessUpdateActivePage ProcessUpdateActiveTab;
        /// <summary>
        /// Called after ReceiveMsgAndWait for each completion, with the Aborting or Pausing action
        /// for parked jobs. It is also called with XML_Abort or XML_Pause when a request is
        /// confirmed.
        /// </summary>
        private TOnCompleteHandle OnCompleteHandle;
        /// <summary>
        /// Called after ReceiveMsgAndWait for each progress message. The action it receives tells
        /// which list the job was found in.
        /// </summary>
        private TOnProgressHandle OnProgressHandle;
        /// <summary>
        /// Builds the engine XML for a command and context. The TGetXMLType argument selects the
        /// normal, abort or pause form, and an empty or null result makes the abort and pause paths
        /// skip the job.
        /// </summary>
        private TGetXML ObjectToXML;
        /// <summary>
        /// Called with the command and context before each queued job is sent and before each
        /// synchronous Execute. ExecuteJob does not call it for follow-up jobs.
        /// </summary>
        TUsageStatisticsCollection UsageStatisticsCollection;
        /// <summary>
        /// Produces an optional preprocess command and context for a batch. ExecutePreProcess
        /// continues only when both outputs are non-null.
        /// </summary>
        private TGetPreXML ObjectToPreXML;
        /// <summary>
        /// Receives the preprocess command, its context and the list of Status results returned by
        /// Execute.
        /// </summary>
        private THandlePreXML ObjectToHandlePreXML;

        //OraQueryCollect
        public TDispatcherOraProfileCheckDelegate ProcessOraProfileCheck;

        /// <summary>
        /// Converted to text for the Type attribute of the Abort, Linkup and Pause commands.
        /// </summary>
        protected TDatabaseType DatabaseType;
        /// <summary>
        /// Engine wrappers. GetEngineQueue returns the index of the wrapper that should run a
        /// command, and abort and pause commands go to the engine chosen for the job they target.
        /// </summary>
        TSQLTuningBaseCOMWrapper[] SQLTuningBaseCOMWrapper;

        /// <summary>
        /// Engine status IDs of the abort and pause commands themselves. Each ID is added when its
        /// command is sent, so OnComplete can consume that command's completion exactly once.
        /// </summary>
        private List<string> FListAbortPauseStatusID = new List<string>();

        /// <summary>
        /// Decides which entries of a list an abort touches. The abort methods then act on the
        /// entries whose Action is neither Executing nor LinkUp.
        /// </summary>
        TProcessAbortRequest CheckAbortRequest;
        /// <summary>
        /// Pause counterpart. Afterwards PauseRequestReturn acts on the entries whose Action is
        /// Pausing.
        /// </summary>
        TProcessPauseRequest CheckPauseRequest;
        /// <summary>
        /// Merges the contexts of a batch into one context. It is used for the preprocess call and
        /// for the single Wait notice of a preprocessed batch.
        /// </summary>
        TBuildBatchContextToOne BuildBatchContextToOneContext;
        /// <summary>
        /// Receives the queued and worker-held jobs that AbortRequestReturnWithNonDisp removed, so
        /// the caller can report them.
        /// </summary>
        TProcessAbortHandle DoAbortHanleRequest;
        /// <summary>
        /// Returns the index into DispatcherQueues for a command and context. The value is used
        /// without a range check.
        /// </summary>
        TGetDispatcherQueue GetDispatcherQueue;
        /// <summary>
        /// Called with the command and the wrapper array. The returned index is used directly on
        /// SQLTuningBaseCOMWrapper.
        /// </summary>
        TGetEngineQueue GetEngineQueue;

        /// <summary>
        /// Set only while the static mutex is held during an abort. ExecuteJobFromDispatcherQueue
        /// and ExecuteJob do nothing while this flag or FPausing is set.
        /// </summary>
        private bool FAborting;
        /// <summary>
        /// Cleared in PauseRequestReturn's finally block, which then runs the scheduler again.
        /// </summary>
        private bool FPausing;

        private List<List<string>> FReturnFromExecute = new List<List<string>>();
        private List<string> FWaitForStatusID = new List<string>();
        private List<AutoResetEvent> arEvent = new List<AutoResetEvent>();
        /// <summary>
        /// Holds every add-work worker started by AddWorkToDispatcher until RemoveUnworkQueue
        /// disposes the ones whose thread has stopped. The abort methods stop, scan and resume
        /// them.
        /// </summary>
        private TAddWorkQueueList FAddWorkThreadList = new TAddWorkQueueList();
        #endregion  //  Members
        #endregion

        #region DispatcherQueue
        /// <summary>
        /// One TDispatcherQueue per queue index. The list object itself is the lock that guards the
        /// lists of every queue.
        /// </summary>
        private List<TDispatcherQueue> DispatcherQueues = new List<TDispatcherQueue>();

        /// <summary>
        /// Appends a queue with the default thread limit and returns its index in DispatcherQueues.
        /// Example: with two queues already present, the new queue gets index 2.
        /// </summary>
        internal int AddDispatcherQueue()
        {
            lock (this.DispatcherQueues)
            {
                this.DispatcherQueues.Add(new TDispatcherQueue(this.NumberOfThreadCount));
                return this.DispatcherQueues.Count - 1;
            } // lock
        } // TDispatcher.AddDispatcherQueue

        /// <summary>
        /// Counts entries, not queues. The queued, aborting, pausing and running entries of every
        /// queue are summed under the lock. Example: one queue with 2 queued jobs and 1 running
        /// job, plus another queue with 1 pausing job, gives 4.
        /// </summary>
        public int CountDispatcherQueues()
        {
            int count = 0;

            lock (this.DispatcherQueues) {
                foreach (TDispatcherQueue queue in this.DispatcherQueues)
                    count +=
                        queue.ADispatcherQueue.Count
                        + queue.ADispatcherWaitForAbort.Count
                        + queue.ADispatcherWaitForPause.Count
                        + queue.ADispatcherWaitForReturn.Count
                        ;
            } // lock(DispatcherQueues)

            return count;
        } // TDispatcher.CountDispatcherQueues
        #endregion DispatcherQueue

        #region Method
        /// <summary>
        /// Leaves the delegates, the engine array and the queue list empty. InitDispatcher supplies
        /// them, and the scheduling and event methods dereference them.
        /// </summary>
        public Dispatcher()
        {
        }

        /// <summary>
        /// Logs, then forwards every argument to InitDispatcher.
        /// </summary>
        public Dispatcher(TDatabaseType DatabaseType, TSQLTuningBaseCOMWrapper[] SQLTuningBaseCOMWrapper,
            TReceiveMessageFromEng ReceiveMsgWithoutWait,
            TReceiveMessageFromEng ReceiveMsgAndWait, TProcessUpdateActivePage ProcessUpdateActiveTab,
            TOnCompleteHandle OnCompleteHandle, TOnProgressHandle OnProgressHandle,
            TGetXML ObjectToXML, TUsageStatisticsCollection UsageStatisticsCollection,
            TGetPreXML ObjectToPreXML, THandlePreXML ObjectToHandlePreXML,
            TProcessAbortRequest CheckAbortRequest,
            TProcessPauseRequest CheckPauseRequest,
            TProcessAbortHandle DoAbortHanleRequest,
            TGetDispatcherQueue aGetDispatcherQueue,
            TGetEngineQueue aGetEngineQueue,
            TBuildBatchContextToOne aBuildBatchContextToOneContext,
            int aNumberOfDispatcherQueue, int[] aNumberOfThreadCountInQueue)
        {
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Dispatcher contructor with Pause Handle");
            //Create dispatcher queue from input value
            InitDispatcher(DatabaseType, SQLTuningBaseCOMWrapper, ReceiveMsgWithoutWait, ReceiveMsgAndWait, ProcessUpdateActiveTab,
                OnCompleteHandle, OnProgressHandle, ObjectToXML, UsageStatisticsCollection, ObjectToPreXML, ObjectToHandlePreXML,
                CheckAbortRequest, CheckPauseRequest, DoAbortHanleRequest, aGetDispatcherQueue, aGetEngineQueue,
                aBuildBatchContextToOneContext
                , aNumberOfDispatcherQueue, aNumberOfThreadCountInQueue
                );
        }
        /// <summary>
        /// Stores the callbacks, creates aNumberOfDispatcherQueue queues and subscribes to each
        /// engine wrapper's events. The queues are appended to DispatcherQueues, so their indexes
        /// start after any queue already present.
        /// </summary>
        public void InitDispatcher(TDatabaseType DatabaseType, TSQLTuningBaseCOMWrapper[] SQLTuningBaseCOMWrapper,
            TReceiveMessageFromEng ReceiveMsgWithoutWait,
            TReceiveMessageFromEng ReceiveMsgAndWait, TProcessUpdateActivePage ProcessUpdateActiveTab,
            TOnCompleteHandle OnCompleteHandle, TOnProgressHandle OnProgressHandle,
            TGetXML ObjectToXML, TUsageStatisticsCollection UsageStatisticsCollection,
            TGetPreXML ObjectToPreXML, THandlePreXML ObjectToHandlePreXML,
            TProcessAbortRequest CheckAbortRequest,
            TProcessPauseRequest CheckPauseRequest,
            TProcessAbortHandle DoAbortHanleRequest,
            TGetDispatcherQueue aGetDispatcherQueue,
            TGetEngineQueue aGetEngineQueue,
            TBuildBatchContextToOne aBuildBatchContextToOneContext,
            int aNumberOfDispatcherQueue, int[] aNumberOfThreadCountInQueue)
        {
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "InitDispatcher with Pause Handle");
            //Create dispatcher queue from input value
            this.DatabaseType = DatabaseType;
            this.SQLTuningBaseCOMWrapper = SQLTuningBaseCOMWrapper;
            this.ReceiveMsgWithoutWait = ReceiveMsgWithoutWait;
            this.ReceiveMsgAndWait = ReceiveMsgAndWait;
            this.ProcessUpdateActiveTab = ProcessUpdateActiveTab;
            this.OnCompleteHandle = OnCompleteHandle;
            this.OnProgressHandle = OnProgressHandle;
            this.ObjectToXML = ObjectToXML;
            this.UsageStatisticsCollection = UsageStatisticsCollection;   //for statistic
            this.ObjectToPreXML = ObjectToPreXML;
            this.ObjectToHandlePreXML = ObjectToHandlePreXML;
            this.CheckAbortRequest = CheckAbortRequest;
            this.CheckPauseRequest = CheckPauseRequest;
            this.DoAbortHanleRequest = DoAbortHanleRequest;
            this.GetDispatcherQueue = aGetDispatcherQueue;
            this.GetEngineQueue = aGetEngineQueue;
            this.BuildBatchContextToOneContext = aBuildBatchContextToOneContext;

            for (int i = 0; i <= aNumberOfDispatcherQueue - 1; i++)
            {
                // Thread counts are assigned by position. Queues beyond the end of the array fall
                // back to the default of 1 thread.
                if (i < aNumberOfThreadCountInQueue.GetLength(0))
                {
                    this.DispatcherQueues.Add(new TDispatcherQueue(aNumberOfThreadCountInQueue[i]));
                }
                else
                {
                    this.DispatcherQueues.Add(new TDispatcherQueue(this.NumberOfThreadCount));
                }
            }// for

            // Each wrapper reports through two routes. Its COM events call OnComplete and
            // OnProgress directly. Its dispatch handlers, which are assigned rather than added,
            // call the split variants; those handle the -1 and -2 IDs first and then fall through
            // to the same methods.
            for (int i = 0; i <= this.SQLTuningBaseCOMWrapper.Length - 1; i++)
            {
                this.SQLTuningBaseCOMWrapper[i].OnComplete += new COMEventHandler(this.OnComplete);
                this.SQLTuningBaseCOMWrapper[i].OnProgress += new COMEventHandler(this.OnProgress);
                this.SQLTuningBaseCOMWrapper[i].OnDispatchProgress = new ZenmeMex.Common.Business.EngineEventHandler(this.OnSplitProgress);
                this.SQLTuningBaseCOMWrapper[i].OnDispatchComplete = new ZenmeMex.Common.Business.EngineEventHandler(this.OnSplitComplete);

            }// for
        } // TDispatcher.InitDispatcher with Pause handle

        public static string GetStatusID(string XML)
        {
            // The XML must begin with exactly the prefix <Status id=". Anything else gives an
            // empty ID. Example: <Status id="17"> gives "17".
            if (!XML.StartsWith(StartOfStatusNode))
                return "";

            // Start looking after the prefix
            int startIndex = StartOfStatusNode.Length;
            // The search for the closing quote starts after the prefix. An empty value such as
            // <Status id=""> therefore yields an empty ID, and a missing closing quote yields an
            // empty ID as well.
            int endIndex = XML.IndexOf('"', startIndex);
            if (endIndex < 0) {
                return "";
            }
            else
                return XML.Substring(startIndex, endIndex - startIndex);

        }
        #region Private Function
        /// <summary>
        /// Range-checked wrapper around TDispatcherQueue.IsThreadIdle. An index outside
        /// DispatcherQueues counts as busy.
        /// </summary>
        private bool IsThreadIdle(int aQueueID)
        {
            if (aQueueID < 0 || aQueueID >= this.DispatcherQueues.Count)
                return false;

            return this.DispatcherQueues[aQueueID].IsThreadIdle();
        }// TDispatcher.IsThreadAvailable

        /// <summary>
        /// Collects every distinct non-empty profile name across all jobs and returns the subset
        /// regarded as valid. Example: [[A,B],[A,""]] gives the names A and B. If the check
        /// delegate rejects that set, the result is empty, and every job naming A or B is later
        /// treated as invalid.
        /// </summary>
        private List<string> CheckConnectionBeforeAddToDispatcher(string[][] connectionList)
        {
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Check connection before add to dispatcher queue.");

            List<string> vResult = new List<string>();
            // The nested loops build the name list in first-seen order, and IndexOf keeps
            // duplicates out.
            for (int i = 0; i < connectionList.Length; i++)
            {
                for (int j = 0; j < connectionList[i].Length; j++)
                {
                    if (connectionList[i][j] != null && connectionList[i][j] != ""
                        && (vResult.IndexOf(connectionList[i][j]) < 0))
                        vResult.Add(connectionList[i][j]);

                }// for j
            }// for i

            // A single job with an empty profile name has nothing to check. The empty string is
            // added so that the validity test accepts it.
            if (connectionList.Length == 1 && "" == connectionList[0][0])
                vResult.Add("");
            else
            {
                // The names are copied to an array before the list is cleared, so the delegate and
                // AddRange still see them.
                var connectionName = vResult.ToArray();

                // When a profile check delegate is set, either every listed name passes or the
                // list comes back empty. Without a delegate, every non-empty name counts as valid.
                if (ProcessOraProfileCheck != null)
                {
                    vResult.Clear();

                    if (ProcessOraProfileCheck(connectionName))
                    {
                        vResult.AddRange(connectionName);
                    }
                }
            }

            return vResult;
        }// TDispatcher.CheckConnectionBeforeAddToDispatcher
        #endregion // Private Function

        #region Pop and Get
        /// <summary>
        /// Searches the queues in index order and removes the first running entry with this
        /// StatusID. It returns null when no queue has one. The caller holds lock(DispatcherQueues)
        /// around the call.
        /// </summary>
        private ADispatcher PopReturnedDispatcherByStatusID(string aStatusID)
        {
            ADispatcher vDispatcher = null;
            for (int i = 0; i <= this.DispatcherQueues.Count - 1; i++)
            {
                vDispatcher = this.DispatcherQueues[i].FindDispatcherWaitForReturnByStatusID(aStatusID);
                if (vDispatcher != null)
                {
                    // The entry leaves the running list here, so it no longer counts toward
                    // IsThreadIdle, and the freed slot is used by the next scheduler run.
                    int j = this.DispatcherQueues[i].ADispatcherWaitForReturn.IndexOf(vDispatcher);
                    this.DispatcherQueues[i].ADispatcherWaitForReturn[j] = null;
                    this.DispatcherQueues[i].ADispatcherWaitForReturn.RemoveAt(j);
                    return vDispatcher;
                } // if
            } // for

            return null;
        }// TDispatcher.PopReturnedDispatcherByStatusID

        /// <summary>
        /// Works like PopReturnedDispatcherByStatusID but leaves the entry in place. OnProgress
        /// uses it because progress does not end a job.
        /// </summary>
        internal ADispatcher SearchReturnedDispatcherByStatusID(string aStatusID)
        {
            ADispatcher vDispatcher = null;
            for (int i = 0; i <= this.DispatcherQueues.Count - 1; i++)
            {
                vDispatcher = this.DispatcherQueues[i].FindDispatcherWaitForReturnByStatusID(aStatusID);
                if (vDispatcher != null)
                    return vDispatcher;
            } // for

            return null;
        } // TDispatcher.SearchReturnedDispatcherByStatusID

        /// <summary>
        /// Finds a job that is still in a queued list by StatusID. In this class only LinkUp jobs
        /// get a StatusID before they are sent, namely the caller's reference ID.
        /// </summary>
        private ADispatcher SearchDispatcherQueueByStatusID(string aStatusID)
        {
            ADispatcher vDispatcher = null;
            for (int i = 0; i <= this.DispatcherQueues.Count - 1; i++)
            {
                vDispatcher = this.DispatcherQueues[i].FindDispatcherQueueByStatusID(aStatusID);
                if (vDispatcher != null)
                    return vDispatcher;
            } // for

            return null;
        } // TDispatcher.SearchDispatcherQueueByStatusID

        /// <summary>
        /// Used by OnProgress to route progress for a job that has already been moved to a pause
        /// list.
        /// </summary>
        internal TPauseDispatcher SearchPauseDispatcherQueueByStatusID(string aStatusID)
        {
            TPauseDispatcher vDispatcher = null;
            for (int i = 0; i <= this.DispatcherQueues.Count - 1; i++)
            {
                vDispatcher = this.DispatcherQueues[i].FindDispatcherWaitForPauseByStatusID(aStatusID);
                if (vDispatcher != null)
                    return vDispatcher;
            } // for

            return null;
        } // TDispatcher.SearchPauseDispatcherQueueByStatusID

        /// <summary>
        /// Used by OnProgress to route progress for a job that has already been moved to an abort
        /// list.
        /// </summary>
        internal TAbortDispatcher SearchAbortDispatcherQueueByStatusID(string aStatusID)
        {
            TAbortDispatcher vDispatcher = null;
            for (int i = 0; i <= this.DispatcherQueues.Count - 1; i++)
            {
                vDispatcher = this.DispatcherQueues[i].FindDispatcherWaitForAbortByStatusID(aStatusID);
                if (vDispatcher != null)
                    return vDispatcher;
            } // for

            return null;
        } // TDispatcher.SearchAbortDispatcherQueueByStatusID

        /// <summary>
        /// Removes the abort entry, so IsAbortFinish can then tell whether any entry of the same
        /// request remains.
        /// </summary>
        private TAbortDispatcher PopAbortDispatcherByStatusID(string aStatusID)
        {
            TAbortDispatcher vDispatcher = null;
            for (int i = 0; i <= this.DispatcherQueues.Count - 1; i++)
            {
                vDispatcher = this.DispatcherQueues[i].FindDispatcherWaitForAbortByStatusID(aStatusID);
                if (vDispatcher != null)
                {
                    int j = this.DispatcherQueues[i].ADispatcherWaitForAbort.IndexOf(vDispatcher);
                    this.DispatcherQueues[i].ADispatcherWaitForAbort[j] = null;
                    this.DispatcherQueues[i].ADispatcherWaitForAbort.RemoveAt(j);
                    return vDispatcher;
                } // if
            } // for

            return null;
        } // TDispatcher.PopAbortDispatcherByStatusID

        /// <summary>
        /// Removes the pause entry, so IsPauseFinish can then tell whether any entry of the same
        /// request remains.
        /// </summary>
        private TPauseDispatcher PopPauseDispatcherByStatusID(string aStatusID)
        {
            TPauseDispatcher vDispatcher = null;
            for (int i = 0; i <= this.DispatcherQueues.Count - 1; i++)
            {
                vDispatcher = this.DispatcherQueues[i].FindDispatcherWaitForPauseByStatusID(aStatusID);
                if (vDispatcher != null)
                {
                    int j = this.DispatcherQueues[i].ADispatcherWaitForPause.IndexOf(vDispatcher);
                    this.DispatcherQueues[i].ADispatcherWaitForPause[j] = null;
                    this.DispatcherQueues[i].ADispatcherWaitForPause.RemoveAt(j);
                    return vDispatcher;
                } // if
            } // for

            return null;
        } // TDispatcher.PopPauseDispatcherByStatusID
        #endregion Pop and Get

        /// <summary>
        /// Both counters start at 1 and only grow. One value ties together all the entries moved by
        /// one abort or pause request.
        /// </summary>
        private int FAbortID = 1;
        private int FPauseID = 1;

        /// <summary>
        /// Called only by AbortRequestReturn and AbortRequestReturnWithNonDisp, after they hold the
        /// static mutex.
        /// </summary>
        private int NewUniqueAbortID()
        {
            return this.FAbortID++;
        } // TDispatcher.NewUniqueAbortID

        /// <summary>
        /// Called only from PauseRequestReturn, which holds no lock at that point.
        /// </summary>
        private int NewUiquePauseID()
        {
            return this.FPauseID++;
        } // TDispatcher.NewUiquePauseID

        /// <summary>
        /// An abort request is finished once no queue holds an abort entry with its ID. When the
        /// request selected no running job, it is finished immediately.
        /// </summary>
        private bool IsAbortFinish(int aAbortID)
        {
            for (int i = 0; i <= this.DispatcherQueues.Count - 1; i++)
            {
                if (this.DispatcherQueues[i].FindDispatcherWaitForAbortByAbortID(aAbortID) != null)
                    return false;
            } // for

            return true;
        } // TDispatcher.IsAbortFinish

        /// <summary>
        /// Applies the same test to a pause request over the pause list of every queue.
        /// </summary>
        private bool IsPauseFinish(int aPauseID)
        {
            for (int i = 0; i <= this.DispatcherQueues.Count - 1; i++)
            {
                if (this.DispatcherQueues[i].FindDispatcherWaitForPauseByPauseID(aPauseID) != null)
                    return false;
            } // for
            return true;
        } // TDispatcher.IsPauseFinish

        #region Implementation: Build Abort, Pause, and LinkUP XML

        /// <summary>
        /// Builds &lt;Command Name="Abort"
        /// Type="..."&gt;&lt;RequestId&gt;id&lt;/RequestId&gt;&lt;/Command&gt;, with Type taken
        /// from DatabaseType and the running job's StatusID as the request ID. The method is
        /// virtual, so a subclass can send a different abort form.
        /// </summary>
        protected virtual String GetAbortXML(string aRequestId)
        {
            var xmlDocument = new SecurityXmlDocument();	// reference prj Common.Foundation

            XmlNode command = xmlDocument.CreateNode(XmlNodeType.Element, "Command", null);
            XmlAttribute Name = xmlDocument.CreateAttribute("Name");
            Name.Value = "Abort";
            command.Attributes.Append(Name);

            XmlAttribute Type = xmlDocument.CreateAttribute("Type");
            Type.Value = TCommonTypeChange.DatabaseTypeToStr(this.DatabaseType);
            command.Attributes.Append(Type);

            XmlNode requestId = xmlDocument.CreateNode(XmlNodeType.Element, "RequestId", null);
            requestId.InnerText = aRequestId;
            command.AppendChild(requestId);

            xmlDocument.AppendChild(command);

            return xmlDocument.InnerXml;
        } // TDispatcher.GetAbortXML

        /// <summary>
        /// Builds the same shape with Name="Linkup". The request ID here is the caller's reference
        /// ID, stored as the job's StatusID before the job is sent.
        /// </summary>
        private String GetLinkUpXML(string aRequestId)
        {
            var xmlDocument = new SecurityXmlDocument();

            XmlNode vCommand = xmlDocument.CreateNode(XmlNodeType.Element, "Command", null);

            XmlAttribute vName = xmlDocument.CreateAttribute("Name");
            vName.Value = "Linkup";
            vCommand.Attributes.Append(vName);

            XmlAttribute vType = xmlDocument.CreateAttribute("Type");
            vType.Value = TCommonTypeChange.DatabaseTypeToStr(this.DatabaseType);
            vCommand.Attributes.Append(vType);

            XmlNode vRequestId = xmlDocument.CreateNode(XmlNodeType.Element, "RequestId", null);
            vRequestId.InnerText = aRequestId;
            vCommand.AppendChild(vRequestId);

            xmlDocument.AppendChild(vCommand);

            return xmlDocument.InnerXml;
        } // TDispatcher.GetLinkUpXML

        /// <summary>
        /// Builds the same shape with Name="Pause". It is sent for running jobs that a pause
        /// request selects.
        /// </summary>
        private String GetPauseXML(string aRequestId)
        {
            var xmlDocument = new SecurityXmlDocument();

            XmlNode vCommand = xmlDocument.CreateNode(XmlNodeType.Element, "Command", null);
            XmlAttribute vName = xmlDocument.CreateAttribute("Name");
            vName.Value = "Pause";
            vCommand.Attributes.Append(vName);

            XmlAttribute vType = xmlDocument.CreateAttribute("Type");
            vType.Value = TCommonTypeChange.DatabaseTypeToStr(this.DatabaseType);
            vCommand.Attributes.Append(vType);

            XmlNode vRequestId = xmlDocument.CreateNode(XmlNodeType.Element, "RequestId", null);
            vRequestId.InnerText = aRequestId;
            vCommand.AppendChild(vRequestId);

            xmlDocument.AppendChild(vCommand);

            return xmlDocument.InnerXml;
        } // TDispatcher.GetPauseXML

        #endregion

        #region ExecuteJobFromDispatcherQueue
        /// <summary>
        /// Walks every queue under lock(DispatcherQueues) and sends each startable job to its
        /// engine. The index advances only past jobs left in place, because a started or failed job
        /// is removed and the next job slides into the same index. The slot check applies only at
        /// index 0, so ordinary jobs start in queue order while ExecImmediately jobs start from any
        /// position. Example with 1 thread and the queue [A, B immediate, C]: A starts, B starts at
        /// index 0 although the slot is taken, and C stays.
        /// </summary>
        private void ExecuteJobFromDispatcherQueue()
        {
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Execute Job from dispatcher queue.");
            // Nothing starts during an abort or pause. The abort and pause methods call this
            // method again after they clear their flag.
            if (!FAborting && !FPausing)
            {
                lock (this.DispatcherQueues)
                {
                    int vNumberOfJob = 0;
                    string vCommand = "";
                    for (int i = 0; i <= this.DispatcherQueues.Count - 1; i++)
                    {
                        if ((0 != this.DispatcherQueues.Count) && (this.DispatcherQueues[i].ADispatcherQueue.Count != 0))
                        {
                            vNumberOfJob = 0;

                            while (vNumberOfJob <= (this.DispatcherQueues[i].ADispatcherQueue.Count - 1))
                            {
                                // 멀티쓰레드 처리를 하지 않아도 첫번째 워크는 바로 실행하고 이후 워크는 큐에 쌓입니다.
                                if ((this.DispatcherQueues[i].IsThreadIdle() && (vNumberOfJob == 0)) 
                                    || this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].ExecImmediately)
                                {
                                    // LinkUp jobs are not serialized through ObjectToXML. The
                                    // engine receives only a Linkup command naming the caller's
                                    // reference ID.
                                    if (this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].Action == TActionInDispatcher.LinkUp)
                                    {
                                        vCommand = this.GetLinkUpXML(this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].StatusID);
                                        this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].Action = TActionInDispatcher.Executing;
                                        // The LinkUp command was already built from the old
                                        // StatusID. Clearing it here stops a completion carrying
                                        // the caller's reference ID from matching this entry
                                        // before the engine's new ID is written back after
                                        // MoveDispatcherToProcess.
                                        this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].StatusID = "";
                                    }
                                    else
                                    {
                                        // Ordinary jobs are serialized in normal form and recorded
                                        // for usage statistics before they are sent.
                                        vCommand = ObjectToXML(this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].Command, this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].Context, TGetXMLType.Normal);
                                        UsageStatisticsCollection(this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].Command, this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].Context);
                                    }

                                    // The engine call happens while the queue lock is held, so
                                    // progress and completion handlers on other threads wait on
                                    // that lock until the job is filed.
                                    int vStatusID = this.SQLTuningBaseCOMWrapper[this.GetEngineQueue(this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].Command, this.SQLTuningBaseCOMWrapper)].Execute(vCommand);

                                    // Execute returns this sentinel when the engine cannot be
                                    // started. The job is reported to the caller with
                                    // XML_Error_UnableToExecute and then dropped, not retried. Its
                                    // references are cleared before removal so nothing keeps the
                                    // command or context alive.
                                    if (vStatusID == (-1879048193))
                                    {
                                        ReceiveMsgWithoutWait(this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].Command, this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].Context, XML_Error_UnableToExecute);
                                        this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].Command = null;
                                        this.DispatcherQueues[i].ADispatcherQueue[vNumberOfJob].Context = null;
                                        this.DispatcherQueues[i].ADispatcherQueue.RemoveAt(vNumberOfJob);
                                    }
                                    else
                                    {
                                        // The returned index is only -1 when vNumberOfJob is out
                                        // of range, which cannot happen here because the while
                                        // condition bounds it. The engine ID becomes the StatusID,
                                        // and later progress and complete messages are matched on
                                        // that ID.
                                        int vDispatcherIndex = this.DispatcherQueues[i].MoveDispatcherToProcess(vNumberOfJob);
                                        if (vDispatcherIndex >= 0)
                                        {
                                            // The ID is written under the same lock as the move. A
                                            // completion looking up this ID therefore either finds
                                            // the entry or retries.
                                            this.DispatcherQueues[i].ADispatcherWaitForReturn[vDispatcherIndex].StatusID = vStatusID.ToString();
                                            TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Execute job from dispatcher queue : {0}", vCommand));
                                        } // if
                                    } // if
                                }
                                else
                                {
                                    vNumberOfJob++;
                                } // if
                            } // while
                        } // if
                    } // for
                } // // lock
            } // if

            if (this.OnDispatcherQueuesChanged != null)
                this.OnDispatcherQueuesChanged(this, new EventArgs());
        }// TDispatcher.ExecuteJobFromDispatcherQueue
        #endregion

        #region ExecuteJob
        /// <summary>
        /// Starts a chained job at once on the completing thread. The command that OnCompleteHandle
        /// left is serialized, sent to its engine, and filed at the front of the running list of
        /// the queue that GetDispatcherQueue picks. During an abort or pause nothing is sent or
        /// kept. An engine failure is reported, but the job is not filed anywhere.
        /// </summary>
        private void ExecuteJob(Object aJob)
        {
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Execute Job from onCompletedHandler.");
            if (FAborting || FPausing) return;

            ADispatcher vDispatcher = (ADispatcher)aJob;
            if ((vDispatcher.Action == TActionInDispatcher.Executing))
            {

                // The queue index is resolved again from the possibly replaced command and
                // context, so the follow-up job may land in a different queue than the original.
                int vDispatcherIndex = this.GetDispatcherQueue(vDispatcher.Command, vDispatcher.Context);

                string vCommand = this.ObjectToXML(vDispatcher.Command, vDispatcher.Context, TGetXMLType.Normal);
                int vStatusID = this.SQLTuningBaseCOMWrapper[this.GetEngineQueue(vDispatcher.Command, this.SQLTuningBaseCOMWrapper)].Execute(vCommand);
                if (vStatusID == (-1879048193))
                {
                    ReceiveMsgWithoutWait(vDispatcher.Command, vDispatcher.Context, XML_Error_UnableToExecute);
                }
                else
                {
                    // The engine was called outside the lock, and only the filing step takes it.
                    lock (this.DispatcherQueues)
                    {
                        // The job is inserted at the front of the list. The StatusID is then
                        // written to the index of that same entry.
                        this.DispatcherQueues[vDispatcherIndex].ADispatcherWaitForReturn.Insert(0, vDispatcher);
                        int xx = this.DispatcherQueues[vDispatcherIndex].ADispatcherWaitForReturn.IndexOf(vDispatcher);

                        this.DispatcherQueues[vDispatcherIndex].ADispatcherWaitForReturn[xx].StatusID = vStatusID.ToString();
                    }
                }// if
            } // if
        }// TDispatcher.ExecuteJob
        #endregion
        #region ExecutePreProcess
        /// <summary>
        /// Runs a batch's preprocess synchronously on the calling worker thread. ObjectToPreXML
        /// derives a command and context from the merged batch context. Both must be non-null and
        /// serialize to non-empty XML, and the Status results of Execute go to
        /// ObjectToHandlePreXML. vQueryDispatcher stays null, so Execute records usage statistics
        /// with a null context.
        /// </summary>
        private void ExecutePreProcess(Object aCommand, Object aMessage)
        {
            Object vPreCommand = null;
            Object vPreContext = null;
            Object vQueryDispatcher = null;
            ObjectToPreXML(aCommand, aMessage, out vPreCommand, out vPreContext);

            if (vPreCommand != null && vPreContext != null)
            {
                string vCommand = ObjectToXML(vPreCommand, vPreContext, TGetXMLType.Normal);
                if (!string.IsNullOrEmpty(vCommand))
                {
                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Execute Preprocess XML : {0}", vCommand));
                    ObjectToHandlePreXML(vPreCommand, vPreContext, this.Execute(vPreCommand, vQueryDispatcher, vCommand));
                }
            }
        }
        #endregion

        /// <summary>
        /// Queues one LinkUp job per row without a worker thread. Each row's profile names are
        /// checked, valid rows go to the queue that GetDispatcherQueue chooses with the caller's
        /// reference ID as StatusID, and each row gets Wait or Invalid at once. aCommand, aContext
        /// and aRefID are read at the same index, so each needs at least as many entries as
        /// aConnectionProfile.
        /// </summary>
        public void AddWorkToDispatcherLinkUp(string[][] aConnectionProfile, Object[] aCommand, Object[] aContext, String[] aRefID, bool aExecImmediately)
        {
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AddWorkToDispatcherLinkUp.");
            //Push new command from server
            int vDispatcherIndex;
            // The names of all rows are validated in one call before any row is queued.
            List<string> vConFineList = this.CheckConnectionBeforeAddToDispatcher(aConnectionProfile);
            for (int i = 0; i < aConnectionProfile.Length; i++)
            {
                bool vConIsFine = true;
                for (int j = 0; j < aConnectionProfile[i].Length; j++)
                {
                    // A job is valid only if every non-empty profile name it uses is in the
                    // validated list. Null and empty names are ignored.
                    if ((vConFineList.IndexOf(aConnectionProfile[i][j]) < 0) & aConnectionProfile[i][j] != "" & aConnectionProfile[i][j] != null)
                        vConIsFine = false;
                }// for j
                if (vConIsFine)
                {
                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Add link up job to dispatcher queue : {0}", aCommand[i].ToString()));
                    ADispatcher vDispatcher = new ADispatcher();
                    vDispatcher.ConnectionProfile = aConnectionProfile[i];
                    vDispatcher.Command = aCommand[i];
                    vDispatcher.Context = aContext[i];
                    vDispatcher.Action = TActionInDispatcher.LinkUp;
                    vDispatcher.ExecImmediately = aExecImmediately;
                    vDispatcher.StatusID = aRefID[i];

                    vDispatcherIndex = GetDispatcherQueue(vDispatcher.Command, vDispatcher.Context);

                    lock (this.DispatcherQueues)
                    {
                        // Only the add takes the lock. The Wait notice below is sent after the
                        // lock is released.
                        this.DispatcherQueues[vDispatcherIndex].ADispatcherQueue.Add(vDispatcher);
                    }

                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Start to send Wait to controller...");
                    // Here ReceiveMsgAndWait runs on the calling thread, unlike the worker path,
                    // which posts its notices through BeginInvoke.
                    ReceiveMsgAndWait(vDispatcher.Command, vDispatcher.Context, XML_Wait);
                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, "End to send Wait to controller.");
                }
                else
                {
                    ReceiveMsgAndWait(aCommand[i], aContext[i], XML_Invalid);
                } // if
            }// for i

            // Execute first available job in the Dispatcher Queue
            ExecuteJobFromDispatcherQueue();
        }// TDispatcher.AddWorkToDispatcherLinkUp

        #region AddWorkToDispatcher
        /// <summary>
        /// Convenience overload. Each job gets a one-name profile row, so aConnectionProfile[i]
        /// belongs to aCommand[i] and aContext[i].
        /// </summary>
        public void AddWorkToDispatcher(string[] aConnectionProfile, Object[] aCommand, Object[] aContext, Boolean aExecImmediately, bool aHasPreProcess, int aPreProcessBatchSize)
        {
            string[][] connectionList = new string[aConnectionProfile.Length][];
            for (int i = 0; i < aConnectionProfile.Length; i++)
            {
                connectionList[i] = new string[1];
                connectionList[i][0] = aConnectionProfile[i];
            }// for i
            AddWorkToDispatcher(connectionList, aCommand, aContext, aExecImmediately, aHasPreProcess, aPreProcessBatchSize);
        }// TDispatcher.AddWorkToDispatcher

        /// <summary>
        /// Validates every row's profile names, records each job's result in ConnectCheckedOK, and
        /// hands the list to a new TAddWorkQueue thread. That thread queues the valid jobs and
        /// reports the invalid ones. The call returns once the worker has done something visible,
        /// not when all jobs are queued. Rows are read by index in aCommand and aContext, so those
        /// arrays need at least as many entries.
        /// </summary>
        public void AddWorkToDispatcher(string[][] aConnectionProfile, Object[] aCommand, Object[] aContext, Boolean aExecImmediately, bool aHasPreProcess, int aPreProcessBatchSize)
        {
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AddWorkToDispatcher.");
            // Preprocessing groups jobs into batches of this size, so the size must be positive.
            if (aHasPreProcess && aPreProcessBatchSize <= 0)
            {
                throw new Exception(rcCommonBusiness.APreProcessBatchSizeMustBeGreaterThan0);
            }

            List<string> vConFineList = this.CheckConnectionBeforeAddToDispatcher(aConnectionProfile);
            bool vConIsFine;

            List<ADispatcher> aCommandList = new List<ADispatcher>();
            for (int i = 0; i < aConnectionProfile.Length; i++)
            {
                vConIsFine = true;

                for (int j = 0; j < aConnectionProfile[i].Length; j++)
                {
                    if ((vConFineList.IndexOf(aConnectionProfile[i][j]) < 0) & aConnectionProfile[i][j] != "" & aConnectionProfile[i][j] != null)
                        vConIsFine = false;
                }

                ADispatcher vDispatcher = new ADispatcher();
                vDispatcher.ConnectionProfile = aConnectionProfile[i];
                vDispatcher.Command = aCommand[i];
                vDispatcher.Context = aContext[i];
                // Every job from this path starts as Executing. Only AddWorkToDispatcherLinkUp
                // creates LinkUp jobs.
                vDispatcher.Action = TActionInDispatcher.Executing;
                vDispatcher.ExecImmediately = aExecImmediately;
                // Invalid jobs still go to the worker, which reports XML_Invalid for them in order
                // with the valid ones.
                vDispatcher.ConnectCheckedOK = vConIsFine;
                aCommandList.Add(vDispatcher);
            }// for i

            // Finished add-work queues are disposed before the new one is added, so the list does
            // not grow without limit.
            FAddWorkThreadList.RemoveUnworkQueue();
            // The caller's UI culture is stored so that the worker thread sets the same culture
            // when it starts.
            TAddWorkQueue vAddWorkQueue = new TAddWorkQueue(this, System.Threading.Thread.CurrentThread.CurrentUICulture);
            vAddWorkQueue.HasPreprocess = aHasPreProcess;
            vAddWorkQueue.PreProcessBatchSize = aPreProcessBatchSize;
            FAddWorkThreadList.PushAddWorkQueue(vAddWorkQueue);
            // The wait count is raised before the thread starts. This makes the worker sleep after
            // its first batch until this caller stops pumping events.
            vAddWorkQueue.BeginWaitForWorking();
            try {
                vAddWorkQueue.SetCommandList(aCommandList);
                // Events are pumped on the calling thread until the worker marks that it has
                // queued or reported something. The callbacks posted through BeginInvoke need this
                // pumping to run.
                while (!vAddWorkQueue.IsWorking) {
                    this.ApplicationDoEvent();
                }
            }
            finally {
                // EndWaitForWorking lowers the counter even when pumping throws, so the worker is
                // not left sleeping in its wait loop.
                vAddWorkQueue.EndWaitForWorking();
            }
        }//TDispatcher.AddWorkToDispatcher
        #endregion
        #region IsConnectionFine
        /// <summary>
        /// This function is used to connection test.
        /// There is no other purpose for it.
        /// </summary>
        public bool IsAllConnectionFine(string[] aConnectionProfile) {
            // Applies the AddWorkToDispatcher rule to single-name rows and returns false as soon
            // as any non-empty, non-null name is missing from the validated list. Example: ["A",
            // ""] with A rejected gives false, and ["", ""] gives true.
            string[][] connectionList = new string[aConnectionProfile.Length][];
            for (int i = 0; i < aConnectionProfile.Length; i++) {
                connectionList[i] = new string[1];
                connectionList[i][0] = aConnectionProfile[i];
            } // for i

            List<string> connectFineList = this.CheckConnectionBeforeAddToDispatcher(connectionList);
            for (int i = 0; i < connectionList.Length; i++)
                for (int j = 0; j < connectionList[i].Length; j++)
                    if (connectFineList.IndexOf(connectionList[i][j]) < 0 && connectionList[i][j] != string.Empty && connectionList[i][j] != null) {
                        return false;
                    }
            return true;
        }
        #endregion

        /// <summary>
        /// Hook for subclasses: returning true consumes a progress message before any StatusID
        /// routing. Only OnSplitProgress consults it, and the base version consumes nothing.
        /// </summary>
        protected virtual bool HandleErrorAndException(string aXml, TProcessUpdateActivePage aProcessUpdateActivePage)
        {
            return false;
        }

        #region Events
        /// <summary>
        /// Entry point for the wrapper's dispatch-progress handler. A subclass may consume the
        /// message first, the IDs -1 and -2 go to the caller unmatched, and any other ID goes to
        /// OnProgress on this same thread.
        /// </summary>
        public void OnSplitProgress(string aXml)
        {
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("OnProgress : {0}", aXml));

            if (HandleErrorAndException(aXml, this.ProcessUpdateActiveTab))
                return;

            // XML that does not start with the Status prefix gives an empty ID. Such a message
            // reaches OnProgress and is looked up under that empty ID.
            string vStatusID = GetStatusID(aXml);

            // A StatusID of -1 or -2 is not tied to a queued job, so the message is passed to the
            // controller with no command or context.
            if (vStatusID == "-1")
            {
                this.ReceiveMsgAndWait(null, null, aXml);
                return;
            }

            if (vStatusID == "-2")
            {
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "-2 progress received, passing it through.");
                this.ReceiveMsgAndWait(null, null, aXml);
                return;
            }

            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Put dispatch progress message to queue.");
            // vMessage is built but never pushed. The progress is handled synchronously by
            // OnProgress.
            TXmlMessage vMessage = new TXmlMessage(TMsgType.mtProgress, aXml);

            OnProgress(aXml);
        }// TDispatcher.OnSplitProgress

        /// <summary>
        /// Routes a progress message by StatusID. It searches running jobs first, then abort
        /// entries, then pause entries, and forwards the message to the caller and to
        /// OnProgressHandle with the matching action. Entries stay in their lists. A message still
        /// unmatched after ten tries is dropped without notice, after blocking the calling thread
        /// for about ten seconds.
        /// </summary>
        public void OnProgress(string message)
        {
            string vStatusID = GetStatusID(message);
            bool vDone = false;
            int vRetryCount = 0;

            // Progress can arrive before the job is moved into a wait list. The lookup is retried
            // up to 10 times with a one-second sleep, and each search takes the lock on its own.
            while ((!vDone) && (vRetryCount < 10))
            {
                vDone = true;
                ADispatcher vDispatcher = null;
                lock (this.DispatcherQueues)
                {
                    vDispatcher = this.SearchReturnedDispatcherByStatusID(vStatusID);
                }
                if (vDispatcher != null)
                {
                    // The caller sees the raw message before OnProgressHandle runs.
                    ReceiveMsgAndWait(vDispatcher.Command, vDispatcher.Context, message);
                    OnProgressHandle(vDispatcher.Command, vDispatcher.Context, message, TActionInDispatcher.Executing);
                }
                else
                {
                    TAbortDispatcher vAbortDispatcher = null;
                    lock (this.DispatcherQueues)
                    {
                        vAbortDispatcher = this.SearchAbortDispatcherQueueByStatusID(vStatusID);
                    }
                    if (vAbortDispatcher != null)
                    {
                        ReceiveMsgAndWait(vAbortDispatcher.Command, vAbortDispatcher.Context, message);
                        // Progress for a job being aborted is still forwarded, with Aborting as
                        // the action.
                        OnProgressHandle(vAbortDispatcher.Command, vAbortDispatcher.Context, message, TActionInDispatcher.Aborting);
                    }
                    else
                    {
                        TPauseDispatcher vPauseDispatcher = null;
                        lock (this.DispatcherQueues)
                        {
                            vPauseDispatcher = this.SearchPauseDispatcherQueueByStatusID(vStatusID);
                        }
                        if (vPauseDispatcher != null)
                        {
                            ReceiveMsgAndWait(vPauseDispatcher.Command, vPauseDispatcher.Context, message);
                            OnProgressHandle(vPauseDispatcher.Command, vPauseDispatcher.Context, message, TActionInDispatcher.Pausing);
                        }
                        else
                        {
                            vDone = false;
                            vRetryCount++;

                            // The sleep happens outside the lock, so the thread that is filing the
                            // job can finish in the meantime.
                            Thread.Sleep( 1000 );
                        }
                    }
                }
            }// while
        }// TDispatcher.OnProgress

        /// <summary>
        /// Entry point for the wrapper's dispatch-complete handler. Unlike OnSplitProgress, it does
        /// not consult HandleErrorAndException. The IDs -1 and -2 go to the caller unmatched, and
        /// every other message goes to OnComplete on this thread.
        /// </summary>
        public void OnSplitComplete(string aXml)
        {
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("OnComplete : {0}", aXml));
            string vStatusID = GetStatusID(aXml);

            if (vStatusID == "-1")
            {
                this.ReceiveMsgAndWait(null, null, aXml);
                return;
            }

            if (vStatusID == "-2")
            {
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Engine Linkup command recevied, but progress event already constructed before switching of request ID.");
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "-2 progress received, passing it through.");
                this.ReceiveMsgAndWait(null, null, aXml);
                return;
            }

            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "Put dispatch complete message to queue.");
            TXmlMessage vMessage = new TXmlMessage(TMsgType.mtComplete, aXml);

            OnComplete(aXml);
        }//TDispatcher.OnSplitComplete

        /// <summary>
        /// Routes a completion by StatusID and removes the matched entry. It tries a running job,
        /// then an abort entry, then a pause entry, and last the IDs of the abort and pause
        /// commands themselves. Removing an entry frees its slot, so the scheduler runs at the end
        /// even when the message matched nothing.
        /// </summary>
        public void OnComplete(String message)
        {

            string vStatusID = GetStatusID(message);

            bool vDone = false;
            int vRetryCount = 0;

            // The completion can arrive before the entry is moved into a wait list. The lookup is
            // retried up to 10 times, one second apart, so the caller may be blocked for about 10
            // seconds. If nothing matches after that, the message is dropped.
            while ((!vDone) && (vRetryCount < 10))
            {
                vDone = true;
                ADispatcher vDispatcher = null;
                lock (this.DispatcherQueues)
                {
                    // Because the entry is popped under the lock, a second completion with the
                    // same ID finds nothing and goes into the retry loop.
                    vDispatcher = this.PopReturnedDispatcherByStatusID(vStatusID);
                }

                if (vDispatcher != null)
                {
                    TBaseLogMessage.SendLog(LogCategory.Dispatcher,string.Format("Dispatcher found from wait queue : {0}", message));
                    // The caller receives the completion before OnCompleteHandle can replace the
                    // job's command.
                    ReceiveMsgAndWait(vDispatcher.Command, vDispatcher.Context, message);
                    // The handler can replace Command to chain a follow-up job. A non-null Command
                    // after this call means that job must be started again. A null Command ends
                    // the chain.
                    OnCompleteHandle(ref vDispatcher.Command, ref vDispatcher.Context, message, TActionInDispatcher.Executing);
                    if (vDispatcher.Command != null)
                    {
                        TBaseLogMessage.SendLog(LogCategory.Dispatcher, "OnCompleteHandle find an other command to execute.");
                        // ExecuteJob runs on this same thread and sends the next command straight
                        // to the engine, outside the slot check.
                        ExecuteJob(vDispatcher);
                    }
                }
                else
                {
                    TAbortDispatcher vAbortDispatcher = null;
                    lock (this.DispatcherQueues)
                    {
                        vAbortDispatcher = this.PopAbortDispatcherByStatusID(vStatusID);
                    }

                    if (vAbortDispatcher != null)
                    {
                        TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Dispatcher found from abort queue : {0}", message));
                        ReceiveMsgAndWait(vAbortDispatcher.Command, vAbortDispatcher.Context, message);
                        // The aborted job's own completion goes to the caller and to
                        // OnCompleteHandle, with the Aborting action, before the request-wide
                        // check.
                        OnCompleteHandle(ref vAbortDispatcher.Command, ref vAbortDispatcher.Context, message, TActionInDispatcher.Aborting);
                        int vAbortingID = vAbortDispatcher.AbortingID;
                        // One abort request can cover jobs in several queues that share an
                        // AbortingID. The caller gets XML_Abort only when the last of those
                        // entries has completed.
                        if (this.IsAbortFinish(vAbortingID))
                        {
                            // The confirmation goes to the requester's AbortCommand and
                            // AbortContext, not to the aborted job's objects.
                            ReceiveMsgAndWait(vAbortDispatcher.AbortCommand, vAbortDispatcher.AbortContext, XML_Abort);
                            OnCompleteHandle(ref vAbortDispatcher.AbortCommand, ref vAbortDispatcher.AbortContext, XML_Abort, TActionInDispatcher.Executing);
                        }
                    }
                    else
                    {
                        TPauseDispatcher vPauseDispatcher = null;
                        lock (this.DispatcherQueues)
                        {
                            vPauseDispatcher = this.PopPauseDispatcherByStatusID(vStatusID);
                        }
                        if (vPauseDispatcher != null)
                        {
                            TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Dispatcher found from pause queue : {0}", message));
                            // Unlike an aborted job, a paused job's completion is not sent through
                            // ReceiveMsgAndWait. Only OnCompleteHandle sees it, with the Pausing
                            // action.
                            OnCompleteHandle(ref vPauseDispatcher.Command, ref vPauseDispatcher.Context, message, TActionInDispatcher.Pausing);
                            int vPauseID = vPauseDispatcher.PauseID;
                            // As with aborts, XML_Pause goes back to the requester only after
                            // every entry carrying this PauseID has been removed.
                            if (this.IsPauseFinish(vPauseID))
                            {
                                ReceiveMsgAndWait(vPauseDispatcher.PauseCommand, vPauseDispatcher.PauseContext, XML_Pause);
                                OnCompleteHandle(ref vPauseDispatcher.PauseCommand, ref vPauseDispatcher.PauseContext, XML_Pause, TActionInDispatcher.Executing);
                            }
                        }
                        else
                        {
                            // These IDs belong to the abort and pause commands themselves. Their
                            // completions have no queue entry, so each one is consumed from this
                            // list once instead of going through the retry loop.
                            if (this.FListAbortPauseStatusID.IndexOf(vStatusID) != -1)
                            {
                                this.FListAbortPauseStatusID.Remove(vStatusID);
                            }
                            else
                            {
                                vDone = false;
                                vRetryCount += 1;
                                Thread.Sleep( 1000 );
                            }
                        }
                    }
                }

            }// while

            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "OnComplete - Finished.");
            ExecuteJobFromDispatcherQueue();
        }// TDispatcher.OnComplete
        #endregion

        /// <summary>
        /// Hook for subclasses: returning true drops that Status element from the list Execute
        /// returns. The base version keeps every element.
        /// </summary>
        protected virtual bool HandleExceptionXML(string aXML) {
            return false;
        }

        #region Execute
        /// <summary>
        /// Runs one command synchronously, outside the queues. The engine writes Status elements
        /// under XMLList into a temp file named from the returned status, and their outer XML is
        /// returned in order. bMessage is only passed to usage statistics. An engine refusal
        /// returns only XML_Error_UnableToExecute. A read failure appends XML_Error_NoReturn to
        /// whatever had been read so far.
        /// </summary>
        public List<string> Execute(Object aCommand, Object bMessage, string aMessage)
        {
            List<string> vResult = new List<string>();

            // Execute calls are serialized on FWaitForStatusID, so only one non-dispatched engine
            // call and temp-file read happen at a time.
            lock (this.FWaitForStatusID)
            {
                UsageStatisticsCollection( aCommand, bMessage);

                int vStatus = this.SQLTuningBaseCOMWrapper[this.GetEngineQueue(aCommand, this.SQLTuningBaseCOMWrapper)].ExecuteNonDispatch(aMessage);

                if (vStatus == (-1879048193))
                {
                    vResult = new List<string>();
                    vResult.Add(Dispatcher.XML_Error_UnableToExecute);
                    return vResult;
                } // if
                else
                {
                    // The engine writes its results to a temp file named from the returned status.
                    // Example: status 42 gives "<temp path>qso42.tmp".
                    string vTempFileName = Path.GetTempPath() + "qso" + vStatus.ToString() + ".tmp";

                    try
                    {
                        // A missing or malformed file shows up as an exception, which the outer
                        // catch turns into XML_Error_NoReturn.
                        using (XmlReader vResultXml = XmlReader.Create(vTempFileName))
                        {
                            try {
                                // When gotoNode returns false, no Status element is read and the
                                // result stays empty, without an error entry.
                                if (TBaseXMLOperator.gotoNode(vResultXml, "XMLList")) {
                                    string vXml = string.Empty;
                                    // Read steps through the remaining nodes, so any non-Status
                                    // nodes between Status elements are skipped.
                                    while (vResultXml.Read()) {
                                        // ReadOuterXml moves the reader to the next sibling, so
                                        // the inner while reads consecutive Status elements
                                        // without calling Read again.
                                        while (vResultXml.NodeType == System.Xml.XmlNodeType.Element && vResultXml.Name == "Status") {
                                            vXml = vResultXml.ReadOuterXml();

                                            if (!this.HandleExceptionXML(vXml)) {
                                                vResult.Add(vXml);
                                            }
                                        }
                                    }
                                }
                            }
                            finally {
                                vResultXml.Close();
                            }
                        } // using
                    }
                    catch {
                        vResult.Add(Dispatcher.XML_Error_NoReturn);
                        return vResult;
                    }
                    // The file is deleted only after a successful read, because the catch path
                    // returns before this point.
                    File.Delete(vTempFileName);

                    // After a synchronous call finishes, queued work gets a chance to start.
                    this.ExecuteJobFromDispatcherQueue();
                }// if
            }// lock
            return vResult;
        } // TDispatcher.Execute
        #endregion

        #region AbortRequestReturn
        /// <summary>
        /// Abort variant that reports queued jobs through DoAbortHanleRequest instead of sending
        /// them to the engine. In each queue, running jobs the abort delegate selects get an Abort
        /// command and move to the abort list under one AbortingID. Selected queued jobs are
        /// removed and handed over as a list. Jobs still held by add-work workers are handled the
        /// same way, and XML_Abort is sent at once only if no running job needed an engine abort.
        /// </summary>
        public void AbortRequestReturnWithNonDisp(Object aCommand, Object aMessage)
        {
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AbortRequestReturn - Start...");
            int vMyDispatcher;
            TAbortDispatcher vAbortingDispatcher = null;
            List<ADispatcher> vDispatcherList;
            List<string> vResult = new List<string>();

            // The static mutex serializes aborts across every Dispatcher instance in the process.
            // The add-work threads are halted first so new jobs cannot enter the queues while they
            // are being scanned.
            mut.WaitOne();
            // The flag is set only after the mutex is held, so two aborts cannot interleave
            // setting and clearing it.
            FAborting = true;
            this.FAddWorkThreadList.StopAddWorkThread();

            int vAbortID = this.NewUniqueAbortID();
            try
            {
                {
                    for (int iQueue = 0; iQueue <= this.DispatcherQueues.Count - 1; iQueue++)
                    {

                        //* handle executing job
                        lock (this.DispatcherQueues)
                        {
                        // Running entries carry Action Executing, so the loop below takes only the
                        // entries whose Action CheckAbortRequest has changed.
                        this.CheckAbortRequest(aCommand, aMessage, DispatcherQueues[iQueue].ADispatcherWaitForReturn);

                        // Job that waitting for return
                        for (vMyDispatcher = 0;
                            vMyDispatcher < this.DispatcherQueues[iQueue].ADispatcherWaitForReturn.Count;
                            )
                        {
                            if ((this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Action != TActionInDispatcher.Executing)
                                && (this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Action != TActionInDispatcher.LinkUp))
                            {
                                // The abort command goes to the engine running the job and names
                                // the job's StatusID. The abort entry copies that StatusID, so the
                                // job's eventual completion is routed to the abort list.
                                int vLinkUpStatus = this.SQLTuningBaseCOMWrapper[this.GetEngineQueue(this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Command, this.SQLTuningBaseCOMWrapper)].Execute(this.GetAbortXML(this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].StatusID));
                                // The abort command's own engine ID is recorded so OnComplete can
                                // recognize its completion.
                                FListAbortPauseStatusID.Add(vLinkUpStatus.ToString());

                                vAbortingDispatcher = new TAbortDispatcher();
                                vAbortingDispatcher.Command = this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Command;
                                vAbortingDispatcher.ConnectionProfile = this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].ConnectionProfile;
                                vAbortingDispatcher.Context = this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Context;
                                vAbortingDispatcher.StatusID = this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].StatusID;

                                vAbortingDispatcher.AbortCommand = aCommand;
                                vAbortingDispatcher.AbortContext = aMessage;
                                vAbortingDispatcher.AbortingID = vAbortID;
                                // NeedToWait keeps the aborting job's slot occupied in
                                // IsThreadIdle until its completion pops the entry.
                                vAbortingDispatcher.NeedToWait = true;

                                this.DispatcherQueues[iQueue].ADispatcherWaitForAbort.Add(vAbortingDispatcher);
                                // An entry is removed only when it matches, so the index moves
                                // forward only in the else branch.
                                this.DispatcherQueues[iQueue].ADispatcherWaitForReturn.RemoveAt(vMyDispatcher);
                            }
                            else
                                vMyDispatcher++;
                        } // for
                        } // lock

                        // handle queued job
                        ADispatcher vMyQueueDispatcher = null;
                        // A fresh list is created per queue, so DoAbortHanleRequest is called once
                        // for every queue, even with an empty list.
                        vDispatcherList = new List<ADispatcher>();
                        this.CheckAbortRequest(aCommand, aMessage, DispatcherQueues[iQueue].ADispatcherQueue);

                        // Job that not start
                        for (vMyDispatcher = 0;
                            vMyDispatcher < this.DispatcherQueues[iQueue].ADispatcherQueue.Count;
                            )
                        {
                            if ((this.DispatcherQueues[iQueue].ADispatcherQueue[vMyDispatcher].Action != TActionInDispatcher.Executing)
                                && (this.DispatcherQueues[iQueue].ADispatcherQueue[vMyDispatcher].Action != TActionInDispatcher.LinkUp))
                            {
                                vMyQueueDispatcher = this.DispatcherQueues[iQueue].ADispatcherQueue[vMyDispatcher];
                                // The slot is nulled before RemoveAt, while the job object itself
                                // is kept in vDispatcherList for the handler.
                                this.DispatcherQueues[iQueue].ADispatcherQueue[vMyDispatcher] = null;
                                vDispatcherList.Add(vMyQueueDispatcher);
                                this.DispatcherQueues[iQueue].ADispatcherQueue.RemoveAt(vMyDispatcher);
                            }
                            else
                                vMyDispatcher++;
                        } // for

                        // doAbortHandle
                        this.DoAbortHanleRequest(vDispatcherList);

                    } //for

                    int i = 0;
                    // Jobs that are still held by add-work threads and have not yet reached a
                    // queue are aborted as well.
                    FAddWorkThreadList.RemoveUnworkQueue();
                    // One list gathers the selected jobs from every worker. It is handed over
                    // once, and only when it is non-empty.
                    vDispatcherList = new List<ADispatcher>();
                    for (; i < FAddWorkThreadList.QueueList.Count; i++)
                    {
                        var localDispatcherList = FAddWorkThreadList.QueueList[i].DispatcherCommandList;
                        this.CheckAbortRequest(aCommand, aMessage, localDispatcherList);
                        int localCnt = 0;
                        while (localCnt < localDispatcherList.Count)
                        {
                            if ((localDispatcherList[localCnt].Action != TActionInDispatcher.Executing)
                                && (localDispatcherList[localCnt].Action != TActionInDispatcher.LinkUp))
                            {
                                vDispatcherList.Add(localDispatcherList[localCnt]);
                                // Removing the jobs from the worker's own command list means the
                                // worker never queues them after it resumes.
                                localDispatcherList.RemoveAt(localCnt);
                                continue;
                            }

                            localCnt++;
                        }
                    } // for

                    if (vDispatcherList.Count > 0)
                    {
                        this.DoAbortHanleRequest(vDispatcherList);
                    }

                    // If no running job needed an abort, the abort is confirmed immediately.
                    // Otherwise OnComplete confirms it once the last pending abort finishes.
                    if (this.IsAbortFinish(vAbortID))
                    {
                        // The requester gets XML_Abort through ReceiveMsgAndWait and then through
                        // OnCompleteHandle with the Aborting action. When the confirmation comes
                        // later from OnComplete, it uses the Executing action instead.
                        Object vCommand = new Object();
                        Object vMessage = new Object();
                        vCommand = aCommand;
                        vMessage = aMessage;
                        ReceiveMsgAndWait(vCommand, vMessage, XML_Abort);
                        this.OnCompleteHandle(ref vCommand, ref vMessage, XML_Abort, TActionInDispatcher.Aborting);
                    }// if
                }
            }
            finally
            {
                this.FAddWorkThreadList.ResumeAddWorkThread();
                FAborting = false;
                mut.ReleaseMutex();
                // ExecuteJobFromDispatcherQueue is called after FAborting has been cleared and the
                // mutex released. If it ran earlier, the flag would make it do nothing.
                ExecuteJobFromDispatcherQueue();
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AbortRequestReturn - Completed...");
            }
        }// TDispatcher.AbortRequestReturnWithNonDisp

        /// <summary>
        /// Abort variant that aborts selected queued jobs by running each one synchronously in
        /// abort form and forwarding every result to the caller. Running jobs are handled as in
        /// AbortRequestReturnWithNonDisp, and selected jobs held by add-work workers are dropped
        /// without any notice.
        /// </summary>
        public void AbortRequestReturn(Object aCommand, Object aMessage)
        {
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AbortRequestReturn - Start...");
            int vMyDispatcher;
            TAbortDispatcher vAbortingDispatcher = null;
            List<string> vResult = new List<string>();
            object vMyDispatcherCommand;
            object vMyDispatcherContext;
            Object vPreCommand = null;

            mut.WaitOne();
            FAborting = true;
            this.FAddWorkThreadList.StopAddWorkThread();

            int vAbortID = this.NewUniqueAbortID();
            try
            {
                {
                    for (int iQueue = 0; iQueue <= this.DispatcherQueues.Count - 1; iQueue++)
                    {

                        //* handle executing job
                        lock (this.DispatcherQueues)
                        {
                        this.CheckAbortRequest(aCommand, aMessage, DispatcherQueues[iQueue].ADispatcherWaitForReturn);

                        // Job that waitting for return
                        for (vMyDispatcher = 0; vMyDispatcher < this.DispatcherQueues[iQueue].ADispatcherWaitForReturn.Count;)
                        {
                            if ((this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Action != TActionInDispatcher.Executing)
                                && (this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Action != TActionInDispatcher.LinkUp))
                            {
                                int vLinkUpStatus = this.SQLTuningBaseCOMWrapper[this.GetEngineQueue(this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Command, this.SQLTuningBaseCOMWrapper)].Execute(this.GetAbortXML(this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].StatusID));
                                FListAbortPauseStatusID.Add(vLinkUpStatus.ToString());

                                vAbortingDispatcher = new TAbortDispatcher();
                                vAbortingDispatcher.Command = this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Command;
                                vAbortingDispatcher.ConnectionProfile = this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].ConnectionProfile;
                                vAbortingDispatcher.Context = this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Context;
                                vAbortingDispatcher.StatusID = this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].StatusID;

                                vAbortingDispatcher.AbortCommand = aCommand;
                                vAbortingDispatcher.AbortContext = aMessage;
                                vAbortingDispatcher.AbortingID = vAbortID;
                                vAbortingDispatcher.NeedToWait = true;

                                this.DispatcherQueues[iQueue].ADispatcherWaitForAbort.Add(vAbortingDispatcher);
                                this.DispatcherQueues[iQueue].ADispatcherWaitForReturn.RemoveAt(vMyDispatcher);
                            }
                            else
                                vMyDispatcher++;
                        }
                        } // lock

                        // handle queued job
                        this.CheckAbortRequest(aCommand, aMessage, DispatcherQueues[iQueue].ADispatcherQueue);

                        for (vMyDispatcher = 0; vMyDispatcher < this.DispatcherQueues[iQueue].ADispatcherQueue.Count;)
                        {
                            if ((this.DispatcherQueues[iQueue].ADispatcherQueue[vMyDispatcher].Action != TActionInDispatcher.Executing)
                                && (this.DispatcherQueues[iQueue].ADispatcherQueue[vMyDispatcher].Action != TActionInDispatcher.LinkUp))
                            {
                                // The command and context are read before the entry is removed,
                                // because the abort form is built from them afterwards.
                                vMyDispatcherCommand = this.DispatcherQueues[iQueue].ADispatcherQueue[vMyDispatcher].Command;
                                vMyDispatcherContext = this.DispatcherQueues[iQueue].ADispatcherQueue[vMyDispatcher].Context;
                                this.DispatcherQueues[iQueue].ADispatcherQueue.RemoveAt(vMyDispatcher);


                                // A queued job that never started is handed to the engine as its
                                // own abort command, built with the Abort XML type. Its results go
                                // straight back to the caller.
                                string vCommand = this.ObjectToXML(vMyDispatcherCommand, vMyDispatcherContext, TGetXMLType.Abort);

                                // When the abort form is empty or null, the job is dropped and
                                // nothing is sent to the engine or the caller.
                                if (vCommand != "" && vCommand != null)
                                {
                                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Abort command : {0}", vCommand));
                                    // Execute is called outside lock(DispatcherQueues). It takes
                                    // FWaitForStatusID and then, through the scheduler, the queue
                                    // lock, so here the two locks are taken in that order.
                                    // vPreCommand is null, so usage statistics get no context.
                                    foreach (string vResultEntry in this.Execute(vMyDispatcherCommand, vPreCommand, vCommand))
                                    {
                                        TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Abort Result : {0}", vResultEntry));
                                        this.ReceiveMsgAndWait(vMyDispatcherCommand, vMyDispatcherContext, vResultEntry);
                                    }// for
                                } // if
                            }
                            else
                                vMyDispatcher++;
                        } // for
                    } // for
                    int i = 0;
                    FAddWorkThreadList.RemoveUnworkQueue();
                    for (; i < FAddWorkThreadList.QueueList.Count; i++)
                    {
                        var localQueue = FAddWorkThreadList.QueueList[i].DispatcherCommandList;
                        this.CheckAbortRequest(aCommand, aMessage, localQueue);
                        int localCnt = 0;
                        while (localCnt < localQueue.Count)
                        {
                            if (localQueue[localCnt].Action != TActionInDispatcher.Executing
                                     && localQueue[localCnt].Action != TActionInDispatcher.LinkUp)
                            {
                                // Unlike in AbortRequestReturnWithNonDisp, these jobs are removed
                                // without being handed to any handler.
                                localQueue.RemoveAt(localCnt);
                                continue;
                            } // if

                            localCnt++;
                        } // while
                    } // for

                    if (this.IsAbortFinish(vAbortID))
                    {
                        Object vCommand = new Object();
                        Object vMessage = new Object();
                        vCommand = aCommand;
                        vMessage = aMessage;
                        ReceiveMsgAndWait(vCommand, vMessage, XML_Abort);
                        this.OnCompleteHandle(ref vCommand, ref vMessage, XML_Abort, TActionInDispatcher.Aborting);
                    }// if
                }
            }
            finally {
                this.FAddWorkThreadList.ResumeAddWorkThread();
                FAborting = false;
                mut.ReleaseMutex();
                ExecuteJobFromDispatcherQueue();
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AbortRequestReturn - Completed...");
            }
        } // TDispatcher.AbortRequestReturn

        #endregion

        #region AbortNoReturn
        /// <summary>
        /// Abort that waits for nothing. Selected running jobs get an engine abort and are dropped
        /// from their lists, and selected queued and worker-held jobs are removed. No abort ID,
        /// abort entry or XML_Abort confirmation is produced.
        /// </summary>
        public void AbortNoReturn(Object aCommand, Object aMessage)
        {
            int vMyDispatcher;

            mut.WaitOne();
            FAborting = true;
            this.FAddWorkThreadList.StopAddWorkThread();
            try {
                {
                    for (int iQueue = 0; iQueue <= this.DispatcherQueues.Count - 1; iQueue++)
                    {
                        // handle executing job
                        lock (this.DispatcherQueues)
                        {
                        this.CheckAbortRequest(aCommand, aMessage, DispatcherQueues[iQueue].ADispatcherWaitForReturn);

                        for (vMyDispatcher = 0;
                             vMyDispatcher < this.DispatcherQueues[iQueue].ADispatcherWaitForReturn.Count;)
                        {
                            if ((this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Action !=
                                 TActionInDispatcher.Executing)
                                && (this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Action !=
                                    TActionInDispatcher.LinkUp))
                            {
                                // The abort is sent without tracking, and the entry is removed
                                // without moving to the abort list, so no completion will be
                                // routed for it.
                                this.SQLTuningBaseCOMWrapper[
                                    this.GetEngineQueue(
                                        this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].
                                            Command, this.SQLTuningBaseCOMWrapper)].Execute(
                                                this.GetAbortXML(
                                                    this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[
                                                        vMyDispatcher].StatusID));
                                this.DispatcherQueues[iQueue].ADispatcherWaitForReturn.RemoveAt(vMyDispatcher);
                            }
                            else
                                vMyDispatcher++;
                        }
                        } // lock

                        // handle queued job
                        this.CheckAbortRequest(aCommand, aMessage, DispatcherQueues[iQueue].ADispatcherQueue);

                        for (vMyDispatcher = 0;
                             vMyDispatcher < this.DispatcherQueues[iQueue].ADispatcherQueue.Count;)
                        {
                            if ((this.DispatcherQueues[iQueue].ADispatcherQueue[vMyDispatcher].Action !=
                                 TActionInDispatcher.Executing)
                                && (this.DispatcherQueues[iQueue].ADispatcherQueue[vMyDispatcher].Action !=
                                    TActionInDispatcher.LinkUp))
                            {
                                // Removed queued jobs get no notice and are not passed to any
                                // handler.
                                this.DispatcherQueues[iQueue].ADispatcherQueue.RemoveAt(vMyDispatcher);
                            }
                            else
                                vMyDispatcher++;
                        }
                    } // for 

                    int i = 0;
                    FAddWorkThreadList.RemoveUnworkQueue();
                    for (i = 0; i < FAddWorkThreadList.QueueList.Count; i++)
                    {
                        var localList = FAddWorkThreadList.QueueList[i].DispatcherCommandList;
                        this.CheckAbortRequest(aCommand, aMessage, localList);

                        int localCnt = 0;
                        while (localCnt < localList.Count)
                        {
                            if (localList[localCnt].Action != TActionInDispatcher.Executing
                                && localList[localCnt].Action !=
                                TActionInDispatcher.LinkUp)
                            {
                                localList.RemoveAt(localCnt);
                                continue;
                            }

                            localCnt++;
                        }
                    } // for
                }
            }
            finally {
                this.FAddWorkThreadList.ResumeAddWorkThread();
                FAborting = false;
                mut.ReleaseMutex();
                ExecuteJobFromDispatcherQueue();
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "AbortNoReturn - Completed...");
            }
        } // TDispatcher.AbortNoReturn
        #endregion

        #region AnyJobWaitInDispatcherList

        /// <summary>
        /// Reads the list counts without lock(DispatcherQueues), so the answer is only a snapshot
        /// taken while other threads may still move entries.
        /// </summary>
        public bool AnyJobWaitInDispatcherList()
        {
            for (int iQueue = 0; iQueue <= this.DispatcherQueues.Count - 1; iQueue++)
                if (this.DispatcherQueues[iQueue].IsAnyJobInDispatcher())
                    return true;

            return false;
        } // TDispatcher.AnyJobWaitInDispatcherList
        #endregion

        #region AnyAbortWaitInDispatcherList

        /// <summary>
        /// Returns true while any abort request still waits for a completion in any queue. It also
        /// reads the lists without the lock.
        /// </summary>
        public bool AnyAbortWaitInDispatcherList()
        {
            for (int iQueue = 0; iQueue <= this.DispatcherQueues.Count - 1; iQueue++)
                if (this.DispatcherQueues[iQueue].IsAnyAbortInDispatcher())
                    return true;

            return false;
        } // TDispatcher.AnyAbortWaitInDispatcherList
        #endregion

        #region PauseRequestReturn
        /// <summary>
        /// Pauses the jobs that CheckPauseRequest marks as Pausing. Running ones get a Pause
        /// command and move to the pause list under one PauseID. Queued ones are collected under
        /// the lock and then run synchronously in pause form, with each result forwarded. Jobs held
        /// by add-work workers are not examined, and XML_Pause is sent at once only if no running
        /// job was moved.
        /// </summary>
        public void PauseRequestReturn(Object aCommand, Object aMessage)
        {
            TBaseLogMessage.SendLog(LogCategory.Dispatcher, "PauseRequestReturn - Start...");
            // FPausing stops new jobs from starting until the finally block runs. Unlike abort,
            // pause does not take the mutex and does not halt the add-work threads.
            this.FPausing = true;
            int vMyDispatcher;
            int vPauseID = this.NewUiquePauseID();
            TPauseDispatcher vPauseDispatcher = null;

            List<string> vResult = new List<string>();

            try {
                string vCommand;
                object vMyDispatcherCommand;

                for (int iQueue = 0; iQueue <= this.DispatcherQueues.Count - 1; iQueue++)
                {
                    lock (this.DispatcherQueues)
                    {
                        // Here the delegate marks the entries to pause, and the loop takes entries
                        // whose Action equals Pausing, the opposite test from the abort methods.
                        this.CheckPauseRequest(aCommand, aMessage, DispatcherQueues[iQueue].ADispatcherWaitForReturn);

                        // Job that waitting for return
                        for (vMyDispatcher = 0; vMyDispatcher < this.DispatcherQueues[iQueue].ADispatcherWaitForReturn.Count;)
                        {
                            if (this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Action == TActionInDispatcher.Pausing)
                            {
                                // The pause command's own engine ID is recorded for OnComplete, as
                                // in the abort methods.
                                int vLinkUpStatus = this.SQLTuningBaseCOMWrapper[this.GetEngineQueue(this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Command, this.SQLTuningBaseCOMWrapper)].Execute(this.GetPauseXML(this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].StatusID));
                                FListAbortPauseStatusID.Add(vLinkUpStatus.ToString());
                                vPauseDispatcher = new TPauseDispatcher();
                                vPauseDispatcher.Command = this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Command;
                                vPauseDispatcher.ConnectionProfile = this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].ConnectionProfile;
                                vPauseDispatcher.Context = this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].Context;
                                vPauseDispatcher.StatusID = this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].StatusID;

                                vPauseDispatcher.PauseCommand = aCommand;
                                vPauseDispatcher.PauseContext = aMessage;
                                vPauseDispatcher.PauseID = vPauseID;
                                // NeedToWait keeps the job's slot occupied until its completion
                                // pops the pause entry.
                                vPauseDispatcher.NeedToWait = true;

                                // This compares the StatusID that was just copied, so the test is
                                // always true at this point.
                                if (this.DispatcherQueues[iQueue].ADispatcherWaitForReturn[vMyDispatcher].StatusID == vPauseDispatcher.StatusID)
                                {
                                    this.DispatcherQueues[iQueue].ADispatcherWaitForPause.Add(vPauseDispatcher);
                                    this.DispatcherQueues[iQueue].ADispatcherWaitForReturn.RemoveAt(vMyDispatcher);
                                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Move Node from Wait to abort queue ({0})", vPauseDispatcher.StatusID.ToString()));
                                }
                                else
                                    TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("The DispatcherWaitForReturn node has been removed ({0})", vPauseDispatcher.StatusID.ToString()));
                            }
                            else
                                vMyDispatcher++;
                        }
                    } // lock

                    // handle queued job: scanned under the lock, handed to the engine after it
                    List<ADispatcher> vPausedList = new List<ADispatcher>();
                    // Entries are removed under the lock, but the engine calls below run after it
                    // is released. Other threads therefore do not wait on the queue lock while the
                    // synchronous commands run.
                    lock (this.DispatcherQueues)
                    {
                    this.CheckPauseRequest(aCommand, aMessage, DispatcherQueues[iQueue].ADispatcherQueue);

                    //Job that not start
                    for (vMyDispatcher = 0; vMyDispatcher < this.DispatcherQueues[iQueue].ADispatcherQueue.Count;)
                    {
                        if (this.DispatcherQueues[iQueue].ADispatcherQueue[vMyDispatcher].Action == TActionInDispatcher.Pausing)
                        {
                            vPausedList.Add(this.DispatcherQueues[iQueue].ADispatcherQueue[vMyDispatcher]);
                            this.DispatcherQueues[iQueue].ADispatcherQueue.RemoveAt(vMyDispatcher);
                        }
                        else
                            vMyDispatcher++;
                    }
                    } // lock

                    foreach (ADispatcher vPaused in vPausedList)
                    {
                        vMyDispatcherCommand = vPaused.Command;
                        object vMyDispatcherContext = vPaused.Context;

                        vCommand = this.ObjectToXML(vMyDispatcherCommand, vMyDispatcherContext, TGetXMLType.Pause);

                        if (vCommand != "" && vCommand != null)
                        {
                            TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Pause command : {0}", vCommand));
                            // Execute runs with a null bMessage, and each Status result reaches
                            // the caller in the order it was read.
                            foreach (string vResultEntry in this.Execute(vMyDispatcherCommand, null, vCommand))
                            {
                                TBaseLogMessage.SendLog(LogCategory.Dispatcher, string.Format("Pause Result : {0}", vResultEntry));
                                this.ReceiveMsgAndWait(vMyDispatcherCommand, vMyDispatcherContext, vResultEntry);
                            }// for
                        } // if
                    }
                }

                // The pause is confirmed here only when no pause entries with this ID remain.
                // Otherwise OnComplete sends XML_Pause later.
                if (this.IsPauseFinish(vPauseID))
                {
                    Object vCommandTemp = new Object();
                    Object vMessage = new Object();
                    vCommandTemp = aCommand;
                    vMessage = aMessage;
                    ReceiveMsgAndWait(vCommandTemp, vMessage, XML_Pause);
                    this.OnCompleteHandle(ref vCommandTemp, ref vMessage, XML_Pause, TActionInDispatcher.Pausing);
                }// if
            }
            finally {
                this.FPausing = false;
                this.ExecuteJobFromDispatcherQueue();
                TBaseLogMessage.SendLog(LogCategory.Dispatcher, "PauseRequestReturn - Completed...");
            }
        } // TDispatcher.PauseRequestReturn
        #endregion

        /// <summary>
        /// Looks only in the running list of queue QueueIndex and returns the StatusID of the first
        /// entry that the matching delegate accepts. No lock is taken, and the index is not
        /// range-checked.
        /// </summary>
        internal string GetStatusIDFor(int QueueIndex, Object aCommand, Object aContext, TMatchCommandAndContext aMatchingMethod) {
            // The search covers only running jobs in one queue. An empty string means no match.
            foreach (var dispatcher in DispatcherQueues[QueueIndex].ADispatcherWaitForReturn) {
                if (aMatchingMethod(aCommand, dispatcher.Command, aContext, dispatcher.Context))
                    return dispatcher.StatusID;
            }

            return string.Empty;
        }
        #endregion  // Method

        #region Support and Debug
        /// <summary>
        /// Runs a ParameterizedThreadStart on its own thread with the creator's UI culture, and
        /// exposes IsAlive and a finished flag.
        /// </summary>
        public class ThreadWithABooleanToStop
        {
            private Thread TheThread;
            private ParameterizedThreadStart IncomingMethod;
            private bool FStop; // this is what we need to signal the thread where to stop

            public bool Stop {
                get { return FStop; }
            }

            public bool IsAlive {
                get { return TheThread.IsAlive; }
            }

            public ThreadWithABooleanToStop(
                ParameterizedThreadStart aMethod) {
                IncomingMethod = aMethod;
                TheThread = new Thread( new ParameterizedThreadStart(IncomingMethodWithBoolean));
                // The culture comes from the thread that creates the wrapper, which need not be
                // the thread that calls Start.
                TheThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            }

            public void Start(object aObject) {
                TheThread.Start(aObject);
            }

            private void IncomingMethodWithBoolean(object aData) {
                IncomingMethod.Invoke(aData);
                // FStop is set only after the wrapped method returns. Stop therefore means the
                // work has finished, not that a stop was requested.
                FStop = true;  // when the method passed in the constructor returns, we will signal the main thread that it's done
            }
        }
        #endregion

        #region TAddWorkQueue
        /// <summary>
        /// Single-consumer message queue. Push enqueues progress or complete XML and starts the
        /// consumer thread on first use, DispatchMessage hands each message to the matching handler
        /// on that thread, and StopDispatchQueue ends the loop and joins the thread. QueueMutex
        /// guards SynEventQueue.
        /// </summary>
        internal class TDispatchEventQueue : IDisposable
        {
            private bool disposed = false;

            #region Variables
            /// <summary>
            /// bStop asks DispatchMessage to leave its loop, and the loop sets bDone when it exits.
            /// Both are volatile because different threads write and read them.
            /// </summary>
            internal volatile bool bStop;
            internal volatile bool bDone;

            /// <summary>
            /// A kernel Mutex is used here, not lock. It is thread-affine, so each WaitOne is
            /// paired with ReleaseMutex in a finally block on the same thread.
            /// </summary>
            internal Mutex QueueMutex;

            /// <summary>
            /// A non-generic Queue holding boxed TXmlMessage values. It is touched only while
            /// QueueMutex is held, except for the count hint in DispatchMessage.
            /// </summary>
            internal Queue SynEventQueue;
            internal Thread DispatchThread;
            #endregion // Variables

            internal OnEventHandler OnProgressHandler;
            internal OnEventHandler OnCompleteHandler;
            internal delegate_AppDoEvent ApplicationDoEvent = null;

            #region Constructor

            /// <summary>
            /// The consumer thread is not created here. Push starts it with the first message.
            /// </summary>
            internal TDispatchEventQueue(
                OnEventHandler aProgressEvent, OnEventHandler aCompleteEvent, delegate_AppDoEvent aAppDoEvent)
            {
                this.ApplicationDoEvent = aAppDoEvent;
                this.OnProgressHandler = aProgressEvent;
                this.OnCompleteHandler = aCompleteEvent;
                bDone = bStop = false;

                QueueMutex = new Mutex();
                SynEventQueue = new Queue();
                DispatchThread = null;
            }

            /// <summary>
            /// The finalizer blocks until the queue is empty, polling every 100 ms.
            /// </summary>
            ~TDispatchEventQueue()
            {
                if (QueueMutex != null)
                {
                    int vNoOfCurrentJob = 0;
                    do
                    {
                        QueueMutex.WaitOne();
                        try
                        {
                            vNoOfCurrentJob = this.SynEventQueue.Count;
                        }
                        finally
                        {
                            QueueMutex.ReleaseMutex();
                        }// lock

                        Thread.Sleep(100);
                    } while (vNoOfCurrentJob > 0);

                    QueueMutex.Close();
                    QueueMutex = null;
                }

                // The thread reference is released only when the consumer has already left its
                // loop.
                if (DispatchThread != null)
                {
                    if (bDone)
                    {
                        DispatchThread = null;
                    }
                }

                SynEventQueue = null;
                Dispose(false);
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion  //  Constructor

            #region Method

            /// <summary>
            /// Messages still in SynEventQueue when DispatchMessage sees bStop are left there and
            /// are never handed to a handler.
            /// </summary>
            internal void StopDispatchQueue()
            {
                this.bStop = true;
                if (this.DispatchThread != null)
                {
                    // The loop waits for the consumer thread to leave its loop, pumping events so
                    // that handlers blocked on the UI can finish.
                    while (!this.bDone)
                    {
                        this.ApplicationDoEvent();
                        Thread.Sleep(100 /* 100 ms */);
                    }

                    // Join comes after the bDone wait, and by then the thread has only its final
                    // return left.
                    DispatchThread.Join();
                }
            }//  TDispatchEventQueue.StopDispatchQueue

            /// <summary>
            /// Consumer loop. Each pass takes at most one message under QueueMutex, calls the
            /// handler after releasing it, and sleeps 10 ms. Handlers therefore never run with the
            /// mutex held, and a slow handler does not block Push.
            /// </summary>
            internal void DispatchMessage()
            {
                while (!bStop)
                {
                    TXmlMessage qMessage;
                    bool qValidMessage = false;

                    // TXmlMessage is a value type here, so a neutral mtNone message with empty XML
                    // is set before the queue is checked. Only a dequeued message is acted on.
                    qMessage.MsgType = TMsgType.mtNone;
                    qMessage.Xml = string.Empty;

                    QueueMutex.WaitOne();
                    try {
                        if (this.SynEventQueue.Count > 0) {
                            qMessage = (TXmlMessage)SynEventQueue.Dequeue();
                            qValidMessage = true;
                        }
                    }
                    finally {
                        QueueMutex.ReleaseMutex();
                    }

                    if (qValidMessage)
                    {
                        // Messages of any other type are dequeued and then ignored.
                        if (qMessage.MsgType == TMsgType.mtProgress)
                            this.OnProgressHandler(qMessage.Xml);
                        else if (qMessage.MsgType == TMsgType.mtComplete)
                            this.OnCompleteHandler(qMessage.Xml);
                    } // if

                    // Count is read here outside the mutex. It serves only as a hint for whether
                    // to pump events.
                    if (this.SynEventQueue.Count > 0)
                        this.ApplicationDoEvent();
                    Thread.Sleep(10);
                }// while

                bDone = true;
            }// TDispatchEventQueue.DispatchMessage

            /// <summary>
            /// Enqueues under QueueMutex. On the first call it also starts the consumer thread with
            /// the caller's UI culture, before the mutex is released.
            /// </summary>
            internal void Push(TXmlMessage aXmlMsg)
            {
                #region ThreadRunning
                QueueMutex.WaitOne();
                try
                {
                    this.SynEventQueue.Enqueue(aXmlMsg);
                    if (this.DispatchThread == null)
                    {
                        // Launch thread only once
                        DispatchThread = new Thread(new ThreadStart(DispatchMessage));
                        DispatchThread.Name = "TDispatchEventQueue.Thread";
                        DispatchThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                        DispatchThread.Start();
                        // Push spins until the thread is alive. Only one consumer thread is ever
                        // created per queue.
                        while (!DispatchThread.IsAlive)
                        {
                        } // wait while
                    }
                }
                finally
                {
                    QueueMutex.ReleaseMutex();
                }
                #endregion //  ThreadRunning
            } // TDispatchEventQueue.Push

            /// <summary>
            /// Managed cleanup polls every 100 ms until SynEventQueue is empty, then closes the
            /// mutex and drops the queue, the thread reference and the handlers. disposed is set on
            /// both the managed path and the finalizer path.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!this.disposed)
                {
                    if (disposing)
                    {
                        if (QueueMutex != null)
                        {
                            int vNoOfCurrentJob = 0;
                            do
                            {
                                QueueMutex.WaitOne();
                                try 
                                {
                                    vNoOfCurrentJob = this.SynEventQueue.Count;
                                }
                                finally {
                                    QueueMutex.ReleaseMutex();
                                } // lock

                                Thread.Sleep(100);
                            } while (vNoOfCurrentJob > 0);

                            QueueMutex.Close();
                            QueueMutex = null;
                        }

                        SynEventQueue = null;
                        DispatchThread = null;
                        OnProgressHandler = null;
                        OnCompleteHandler = null;
                    }
                }

                this.disposed = true;
            }

            #endregion  //  Method
        }//class TDispatchEventQueue

        /// <summary>
        /// Per-call worker for AddWorkToDispatcher. Its thread moves jobs from a private list into
        /// the dispatcher queues in batches and sends Wait or Invalid notices. StopAddWorkThread
        /// can halt it between batches for an abort. The caller's wait loop and the worker
        /// coordinate through FIsWorking and FWaitForWorking.
        /// </summary>
        private class TAddWorkQueue : IDisposable
        {
            private bool FDisposed;
            /// <summary>
            /// Set by StopAddWorkThread and cleared by ResumeAddWorkThread. The worker checks it at
            /// the start of each batch.
            /// </summary>
            private volatile bool FStop;
            private List<ADispatcher> FDispatcherCommandList;
            private Thread FAddWordThread = null;
            private Dispatcher FParentDispatcher;
            /// <summary>
            /// A ManualResetEvent that starts unsignalled. It is reset on stop and set on resume,
            /// and the worker blocks on it while FStop is true.
            /// </summary>
            private ManualResetEvent FStopMutex = null;
            private bool FHasPreProcess = false;
            private int FPreProcessBatchSize;
            /// <summary>
            /// Set once the worker has queued, reported or preprocessed something.
            /// AddWorkToDispatcher pumps events until it becomes true.
            /// </summary>
            private volatile bool FIsWorking;
            /// <summary>
            /// True while a batch is being processed. StopAddWorkThread spins until it becomes
            /// false.
            /// </summary>
            private volatile bool FIsRunningCommand;
            /// <summary>
            /// Number of callers still waiting in AddWorkToDispatcher. While it is positive, the
            /// worker sleeps after any batch that set FIsWorking.
            /// </summary>
            private volatile int FWaitForWorking;
            private System.Globalization.CultureInfo CurrentSystemUICulture;

            public bool IsWorking{ get { return FIsWorking; } }
            public bool Stopped { get { return FStop; } }
            /// <summary>
            /// Reports Unstarted until SetCommandList creates the thread, so RemoveUnworkQueue
            /// keeps such queues.
            /// </summary>
            public System.Threading.ThreadState ThreadState {
                get {
                    System.Threading.ThreadState vThreadState = System.Threading.ThreadState.Unstarted;

                    if (this.FAddWordThread != null){
                        vThreadState = this.FAddWordThread.ThreadState;
                    }

                    return vThreadState;
                } // property
            }

            public bool HasPreprocess {
                get { return FHasPreProcess; }
                set { FHasPreProcess = value; }
            }
            public int PreProcessBatchSize {
                get { return FPreProcessBatchSize; }
                set { FPreProcessBatchSize = value; }
            }
            public List<ADispatcher> DispatcherCommandList { get { return FDispatcherCommandList; } }
            private bool IsWaitForWorking { 
                get { 
                    bool Result = false;
                    if (FWaitForWorking > 0)
                        Result = true;
                    return Result;
                } 
            } // IsWaitForWorking

            /// <summary>
            /// The thread is not created here; SetCommandList starts it.
            /// </summary>
            public TAddWorkQueue(
                Dispatcher aParentDispatcher, System.Globalization.CultureInfo aCultureInfo) 
            {
                CurrentSystemUICulture = aCultureInfo;
                this.FStop = false;
                this.FAddWordThread = null;
                this.FParentDispatcher = aParentDispatcher;
                FStopMutex = new ManualResetEvent(false);
            }

            ~TAddWorkQueue()
            {
                Dispose(false);
            }

            /// <summary>
            /// Calls ExecuteJobFromDispatcherQueue to execute possible job in the queue
            /// </summary>
            private void DispatchMessage()
            {
                Thread.CurrentThread.CurrentUICulture = this.CurrentSystemUICulture;
                // The worker uses the same list object that is exposed as DispatcherCommandList,
                // from which the abort methods remove jobs while the worker is stopped.
                List<ADispatcher> vCommandList = this.FDispatcherCommandList;
                // Without preprocessing each batch holds one job. With preprocessing it holds
                // PreProcessBatchSize jobs.
                int vCommandBatchSize = 1;
                if (this.HasPreprocess == true)
                    vCommandBatchSize = this.PreProcessBatchSize;
                // The loop ends when the list is empty, whether the worker queued the jobs or an
                // abort removed them.
                while (vCommandList.Count>0)
                {
                    // While stopped, the worker waits on the reset event until ResumeAddWorkThread
                    // sets it.
                    if (FStop == true)
                        FStopMutex.WaitOne();

                    // Checked again because an abort may have emptied the list while the worker
                    // was blocked on the event.
                    if (vCommandList.Count > 0)
                    {
                        FIsRunningCommand = true;
                        try
                        {
                            ADispatcher vTempADispatcher = null;
                            // The last batch shrinks to the number of jobs left. Example: batch
                            // size 5 with 3 jobs left processes 3.
                            if (vCommandList.Count < vCommandBatchSize)
                                vCommandBatchSize = vCommandList.Count;
                            
                            List<object> vContextList = null;
                            object vTempDispatchCommand = null;
                            if (this.HasPreprocess == true)
                            {
                                vContextList = new List<object>();
                                // Only jobs that passed the connection check and are Executing or
                                // LinkUp contribute a context to the preprocess.
                                for (int i = 0; i < vCommandBatchSize; i++)
                                {
                                    vTempADispatcher = vCommandList[i];
                                    if (vTempADispatcher.ConnectCheckedOK == true)
                                        if ((vTempADispatcher.Action == TActionInDispatcher.Executing)
                                        || (vTempADispatcher.Action == TActionInDispatcher.LinkUp))
                                        vContextList.Add(vTempADispatcher.Context);
                                }//for i
                                // The preprocess runs before any job of the batch reaches a queue,
                                // and it blocks this worker for the whole synchronous Execute.
                                if (vContextList.Count > 0)
                                {
                                    // The preprocess uses the command of the last job scanned, so
                                    // the jobs in one batch are expected to share a command.
                                    vTempDispatchCommand = vTempADispatcher.Command;
                                    Object vPreContext = FParentDispatcher.BuildBatchContextToOneContext(vTempDispatchCommand, vContextList);
                                    FParentDispatcher.ExecutePreProcess(vTempDispatchCommand, vPreContext);
                                    FIsWorking = true;
                                }
                                // The list is reused below to gather the contexts of the jobs that
                                // this batch actually queues.
                                vContextList.Clear();
                            }//if Preprocess=TRUE
                            
                            for (int i = 0; i < vCommandBatchSize;i++ )
                            {
                                if (vCommandList.Count > 0)
                                {
                                    // The head of the list is always taken and is removed at the
                                    // end of the step, so the batch consumes jobs in order.
                                    vTempADispatcher = vCommandList[0];
                                    if (vTempADispatcher.ConnectCheckedOK == true)
                                    {
                                        if ((vTempADispatcher.Action == TActionInDispatcher.Executing)
                                        || (vTempADispatcher.Action == TActionInDispatcher.LinkUp))
                                        {
                                            // A new entry is queued instead of the worker's own
                                            // object. StatusID and ConnectCheckedOK are not copied
                                            // to it.
                                            ADispatcher vDispatcher = new ADispatcher();
                                            vDispatcher.ConnectionProfile = vTempADispatcher.ConnectionProfile;
                                            vDispatcher.Command = vTempADispatcher.Command;
                                            vDispatcher.Context = vTempADispatcher.Context;
                                            vDispatcher.Action = vTempADispatcher.Action;
                                            vDispatcher.ExecImmediately = vTempADispatcher.ExecImmediately;
                                            int vDispatcherIndex = FParentDispatcher.GetDispatcherQueue(vDispatcher.Command, vDispatcher.Context);

                                            lock (FParentDispatcher.DispatcherQueues)
                                            {
                                                FParentDispatcher.DispatcherQueues[vDispatcherIndex].ADispatcherQueue.Add(vDispatcher);
                                            } // lock

                                            // Without preprocessing, each job gets its own Wait
                                            // notice. With preprocessing, one Wait for the merged
                                            // batch context is sent after the loop.
                                            if (this.HasPreprocess == false)
                                            {
                                                var holdTheDispatcherObjectInsideDelegate = FParentDispatcher;
                                                // The Wait notice is posted through BeginInvoke so
                                                // the callback runs on the caller's side, not on
                                                // this worker thread.
                                                FParentDispatcher.BeginInvoke( (Action) ( () => {
                                                    holdTheDispatcherObjectInsideDelegate.ReceiveMsgAndWait(vTempADispatcher.Command, vTempADispatcher.Context, Dispatcher.XML_Wait);
                                                }));
                                                FIsWorking = true;
                                            }
                                            else
                                            {
                                                vContextList.Add(vTempADispatcher.Context);
                                            }
                                        } // if not
                                    } // if
                                    else
                                    {
                                        // A job that failed the connection check is reported as
                                        // XML_Invalid and dropped. It is copied to a variable
                                        // declared inside this block, so the posted callback
                                        // reports this job and not a later one.
                                        var holdTheDispatcherObjectInsideDelegate = FParentDispatcher;
                                        var vInvalidDispatcher = vTempADispatcher;
                                        FParentDispatcher.BeginInvoke((Action)(() =>
                                        {
                                            holdTheDispatcherObjectInsideDelegate.ReceiveMsgAndWait(vInvalidDispatcher.Command, vInvalidDispatcher.Context, Dispatcher.XML_Invalid);
                                        }));
                                        FIsWorking = true;
                                    } // if else

                                    vCommandList.RemoveAt(0);
                                }//if
                            }//for vCommandBatchSize

                            if (this.HasPreprocess == true)
                            {
                                if (vContextList.Count > 0)
                                {
                                    // The Wait notice carries a merged context built from the
                                    // queued jobs, together with the command of the last job
                                    // scanned for the preprocess.
                                    Object vContext = FParentDispatcher.BuildBatchContextToOneContext(vTempDispatchCommand, vContextList);
                                    var holdTheDispatcherObjectInsideDelegate = FParentDispatcher;
                                    FParentDispatcher.BeginInvoke( (Action) ( () => {
                                        holdTheDispatcherObjectInsideDelegate.ReceiveMsgAndWait(vTempDispatchCommand, vContext, Dispatcher.XML_Wait);
                                    }));
                                }
                                // FIsWorking is set for a preprocessed batch even when nothing was
                                // queued, so AddWorkToDispatcher stops waiting after the first
                                // such batch.
                                FIsWorking = true;
                            }
                        } // try
                        finally {
                            // The flag is cleared even when a callback throws, so a waiting
                            // StopAddWorkThread sees the batch as finished.
                            FIsRunningCommand = false;
                        }

                        // While the caller is still waiting in AddWorkToDispatcher, the worker
                        // pauses after the first visible progress.
                        if (FIsWorking && IsWaitForWorking)
                        {
                            // The worker sleeps in 200 ms steps until every caller has called
                            // EndWaitForWorking.
                            while (IsWaitForWorking)
                            {
                                System.Threading.Thread.Sleep( 200 /* 200 ms */ );
                            }
                        }
                        else
                        {
                            // Otherwise a half-second pause separates batches, which gives
                            // StopAddWorkThread a window between them.
                            System.Threading.Thread.Sleep( 500 /* 0.5s*/ );
                        }
                    } // if
                }// while

                // Once every job has been queued, the worker starts whatever the slots allow.
                FIsWorking = true;
                FParentDispatcher.ExecuteJobFromDispatcherQueue();
            } // TAddWorkQueue.DispatchMessage

            /// <summary>
            /// The event is reset before FStop is set, so a worker that then sees FStop as true
            /// blocks until ResumeAddWorkThread sets the event.
            /// </summary>
            public void StopAddWorkThread()
            {
                //Stop execute insert command to queue
                FStopMutex.Reset();
                FStop = true;
                // StopAddWorkThread busy-waits, pumping events, until the current batch has
                // finished. This keeps the abort from racing a half-added batch.
                while (FIsRunningCommand)
                {
                    FParentDispatcher.ApplicationDoEvent();
                }
            }//TAddWorkQueue.StopAddWorkThread()

            /// <summary>
            /// Clears FStop and then releases any worker that is blocked on the event.
            /// </summary>
            public void ResumeAddWorkThread()
            {
                //Reend execute insert Command to queue
                FStop = false;
                FStopMutex.Set();
            }//TAddWorkQueue.ResumeAddWorkThread()

            /// <summary>
            /// Accepts the list once and starts a background thread on it; a second call throws.
            /// Because it is a background thread, it does not keep the process alive.
            /// </summary>
            public void SetCommandList(List<ADispatcher> aCommandList)
            {
                if (FDispatcherCommandList == null)
                {
                    FDispatcherCommandList = aCommandList;
                    FAddWordThread = new Thread(new ThreadStart(DispatchMessage));
                    // The thread name carries the start time to the millisecond, which tells
                    // workers apart in a debugger.
                    FAddWordThread.Name = "TAddWorkQueue.Thread " + DateTime.Now.ToString("hh:mm:ss.fff");
                    FAddWordThread.IsBackground = true;
                    FAddWordThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                    FAddWordThread.Start();
                }
                else
                    throw new Exception(rcCommonBusiness.FDispatcherCommandListAlreadyHasValueCannotResetTheCommandListErrorAtSetCommandListFunction);
            } // TAddWorkQueue.SetCommandList

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            public void BeginWaitForWorking()
            {
                // Each BeginWaitForWorking must be paired with an EndWaitForWorking. The counter
                // cannot go below zero, and the call throws instead.
                this.FWaitForWorking++;
            }

            public void EndWaitForWorking()
            {
                if (FWaitForWorking == 0)
                    throw new Exception(rcCommonBusiness.UseEndWaitForWorkingAfterCallingBeginWaitForWorkingFunction);
                this.FWaitForWorking--;
            }

            /// <summary>
            /// Managed cleanup polls every 100 ms until the command list is empty, closes the
            /// event, and aborts the thread if it has not reached Stopped. The list and parent
            /// references are dropped on both paths.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
            if (!FDisposed)
            {
                if (disposing)
                {
                    //Wait until add work thread has add all xml to dispatcher queue.
                    int vNoOfCurrentJob = 0;
                    // Dispose blocks until the worker has drained its command list. The thread is
                    // aborted only if it is still alive after that.
                    do
                    {
                        lock (FDispatcherCommandList)
                        {
                            vNoOfCurrentJob = FDispatcherCommandList.Count;
                        }
                        Thread.Sleep(100);
                    } while (vNoOfCurrentJob > 0);
                    if (FStopMutex != null)
                    {
                        FStopMutex.Close();
                        FStopMutex = null;
                    }

                    if (FAddWordThread != null)
                    {
                        if (FAddWordThread.ThreadState != System.Threading.ThreadState.Stopped)
                        {
                            FAddWordThread.Abort();
                        } // if

                        FAddWordThread = null;
                    } // if
                } // if

                FDispatcherCommandList = null;
                FParentDispatcher = null;
            }// if

            FDisposed = true;
            } // TAddWorkQueue.Dispose
        }// class TAddWorkQueue
        #endregion  // class TAddWorkQueue
        #region TAddWorkQueueList
        /// <summary>
        /// Keeps the add-work workers of one Dispatcher so that an abort can halt, scan and resume
        /// all of them. It also disposes workers whose thread has finished.
        /// </summary>
        private class TAddWorkQueueList : IDisposable
        {
            private bool disposed = false;

            #region Constructor

            public TAddWorkQueueList()
            {
                this.FStop = false;
                FManualResetEvent = new ManualResetEvent(false);
            }

            ~TAddWorkQueueList()
            {
                Dispose(false);
            }

            #endregion  //  Constructor

            #region Variables
            private List<TAddWorkQueue> FQueueList = new List<TAddWorkQueue>();
            private ManualResetEvent FManualResetEvent;
            public List<TAddWorkQueue> QueueList { get { return FQueueList; } }
            private volatile bool FStop;
            public bool Stopped { get { return FStop; } }
            #endregion  //  Variables
            #region Method

            /// <summary>
            /// Stops the workers one at a time. Each call returns only after that worker's current
            /// batch is done, so this method returns once every running batch has finished.
            /// </summary>
            public void StopAddWorkThread()
            {
                FManualResetEvent.Reset();
                this.FStop = true;
                if (FQueueList.Count > 0)
                {
                    foreach (TAddWorkQueue vAddWorkQueue in FQueueList)
                    {
                        vAddWorkQueue.StopAddWorkThread();
                    }
                }
            }// TAddWorkQueueList.StopAddWorkThread

            /// <summary>
            /// Resumes only the workers that report Stopped, then clears this list's own flag.
            /// </summary>
            public void ResumeAddWorkThread()
            {
                if (FQueueList.Count > 0)
                {
                    foreach (TAddWorkQueue vAddWorkQueue in FQueueList)
                    {
                        if (vAddWorkQueue.Stopped == true)
                        {
                            vAddWorkQueue.ResumeAddWorkThread();
                        }
                    }
                }
                this.FStop = false;
                FManualResetEvent.Set();
            }//end TAddWorkQueueList.ResumeAddWorkThread


            public void PushAddWorkQueue(TAddWorkQueue aAddWorkQueue)
            {
                FQueueList.Add(aAddWorkQueue);
            }//end TAddWorkQueueList.PushAddWorkQueue

            /// <summary>
            /// Disposes and removes workers whose thread has Stopped, and does nothing while the
            /// list is stopped for an abort. The index advances only past workers that are kept.
            /// Example: [stopped, running, stopped] ends as [running].
            /// </summary>
            public void RemoveUnworkQueue()
            {
                if (this.FStop == false && FQueueList.Count > 0)
                {
                    int vIndex = 0;
                    do
                    {
                        {
                            TAddWorkQueue vWorkQueue = FQueueList[vIndex];
                            // Only queues whose thread has stopped are disposed. Nothing is
                            // removed while the list is in a stopped state.
                            if (vWorkQueue.ThreadState == System.Threading.ThreadState.Stopped)
                            {
                                FQueueList.Remove(vWorkQueue);
                                vWorkQueue.Dispose();
                                vWorkQueue = null;
                            } // if
                            else
                                vIndex++;
                        }
                    } while (vIndex < FQueueList.Count);
                }
            } // TAddWorkQueueList.RemoveUnworkQueue


            /// <summary>
            /// Calls RemoveUnworkQueue every 100 ms until no worker remains, so it waits for every
            /// worker thread to stop before closing the event.
            /// </summary>
            protected virtual void Dispose(bool disposing)
            {
                if (!disposed)
                {
                    if (disposing)
                    {
                        int vNoOfCurrentJob = 0;
                        do
                        {
                            RemoveUnworkQueue();
                            lock (FQueueList)
                            {
                                vNoOfCurrentJob = FQueueList.Count;
                            }
                            Thread.Sleep(100);
                        } while (vNoOfCurrentJob > 0);
                        if (FManualResetEvent != null)
                        {
                            FManualResetEvent.Close();
                            FManualResetEvent = null;
                        }
                    }

                    FQueueList = null;
                }

                this.disposed = true;
            } // end TAddWorkQueueList.Dispose

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion // Method
        }//class TAddWorkQueueList
        #endregion  //  class TAddWorkQueueList
    } // class Dispatcher
} // ZenmeMex.Common.Business
