/*
 * Queues jobs for one or more execution engines and routes their progress and completion XML to a
 * controller through caller-supplied delegates. AddWorkToDispatcher hands each batch to a
 * background TAddWorkQueue thread. That thread may run a preprocess, moves valid jobs into the
 * DispatcherQueues entry chosen by GetDispatcherQueue, and reports Wait or Invalid.
 * ExecuteJobFromDispatcherQueue starts queued jobs while a queue has spare capacity and files each
 * one under the status id the engine returns. OnProgress and OnComplete match engine XML to jobs
 * by that id. Abort and pause methods send engine commands for selected running jobs and drop or
 * convert selected pending ones.
 */
using System;
using System.Collections.Generic;
using ZenmeMex.Common;
using System.Threading;
using System.Xml;
using System.IO;
using System.Windows.Forms;

using ZenmeMex.Common.DebugLog;


namespace ZenmeMex.Common
{
    /// <summary>
    /// Holds DispatcherQueues, the engine wrappers and the delegates passed to the constructor.
    /// Queue choice, engine choice, XML building, batch merging and abort or pause selection are
    /// all left to those delegates, so this class mainly moves jobs between lists and forwards
    /// messages.
    /// </summary>
    public class Dispatcher
    {
        // ThreadWithBoolean will start a method in a thread. When this method stop,
        // the boolean stop will be set to true. User can check the object property to know when this thread stop.
        public class ThreadWithABooleanToStop
        {
            /// <summary>
            /// Runs IncomingMethodWithBoolean, which wraps the caller's method; it is created in
            /// the constructor but only started by Start.
            /// </summary>
            private Thread TheThread;
            private ParameterizedThreadStart IncomingMethod;
            /// <summary>
            /// Set to true only after IncomingMethod returns normally; if that method throws, the
            /// flag stays false.
            /// </summary>
            private bool FStop ;
            // to indicate that the thread can be use for processing again.
            
            public bool Stop
            {
                get
                {
                    // Read without a lock; the only write sets it to true on the worker thread and
                    // nothing resets it, so once true it stays true.
                    return FStop;
                }
            }
            
            // to indicate that whether the thread is running.
            public bool IsAlive
            {
                get
                {
                    // False both before Start is called and after the wrapped method has finished
                    // or thrown.
                    return TheThread.IsAlive;
                }
            }



            public ThreadWithABooleanToStop(ParameterizedThreadStart aMethod)
            {
                // The caller's method is kept so the wrapper can call it and then flag completion.
                IncomingMethod = aMethod;
                // The thread targets the wrapper rather than aMethod directly, which lets FStop be
                // set on the same thread right after the method returns. Start may be called only
                // once, since Thread.Start throws ThreadStateException on a thread that has
                // already been started.
                TheThread = new Thread(IncomingMethodWithBoolean);
            }

            // start thread with a object as parameter,
            public void Start(object aObject)
            {
                // aObject reaches IncomingMethodWithBoolean as aData and is forwarded unchanged to
                // the caller's method.
                TheThread.Start(aObject);
            }       
         
            private void IncomingMethodWithBoolean(Object aData)
            {
                IncomingMethod(aData);
                // Runs on the worker thread after the method returns, so Stop turning true means
                // the work itself is done.
                FStop = true;
            }
               
        }

        // a class to store execution step
        private class TAddWorkQueue : IDisposable
        {
            //constructor
            public TAddWorkQueue(Dispatcher aParentDispatcher)
            {
                // The adder starts unpaused and with no thread; the thread is only created by
                // SetCommandList.
                FStop = false;
                FAddWordThread = null;
                FParentDispatcher = aParentDispatcher;
                // Created non-signalled so that, once StopAddWorkThread has reset it and raised
                // FStop, the adder thread blocks in DispatchMessage until ResumeAddWorkThread
                // signals it.
                FStopMutex = new ManualResetEvent(false);               
            }
            // destructor
            ~TAddWorkQueue()
            {
                // The finalizer path passes false, which skips the waiting and thread handling and
                // only drops the list and parent references.
                Dispose(false);
            }

            // dispatch all message in the execution step to the execution engine
            void DispatchMessage()
            {                 

                // Runs on the adder thread started by SetCommandList. ExecutionQueue is the same
                // list object as FDispatcherCommandList, so jobs the abort methods strip out
                // through DispatcherCommandList vanish here too, and the removals made below are
                // visible to them.
                List<ADispatcher> ExecutionQueue = FDispatcherCommandList;
                // JobLimit is how many head entries one pass handles: one without preprocess,
                // PreProcessBatchSize with it. For example, 10 jobs with a batch size of 3 are
                // handled in passes of 3, 3, 3 and 1.
                int JobLimit = 1;

                if (HasPreprocess)
                {
                    JobLimit = PreProcessBatchSize;
                }                

                
                // Each pass consumes up to JobLimit entries from the head, so the loop ends once
                // the list is drained, either here or by an abort method.
                while (ExecutionQueue.Count > 0)
                {
                    // FStop is checked once per pass, so a stop request takes effect only between
                    // batches, never in the middle of one.
                    if (FStop)
                    {
                        // Blocks until ResumeAddWorkThread sets the event. StopAddWorkThread
                        // resets the event before raising FStop, so a thread that sees FStop true
                        // cannot pass through an old signal.
                        FStopMutex.WaitOne();
                    }

                    // Checked again because an abort may have emptied the list while this thread
                    // was blocked on the event.
                    if (ExecutionQueue.Count > 0)
                    {
                        // While this is true, StopAddWorkThread keeps spinning; the finally block
                        // below clears it whatever happens inside the batch.
                        FIsRunningCommand = true;
                        try
                        {
                            ADispatcher jobInQueue = null;

                            #region Create common batch context
                            // Clamps the batch to what remains: a limit of 3 with 2 entries left
                            // handles 2. The reduced limit carries over to later passes, where the
                            // list can only be shorter.
                            if (ExecutionQueue.Count < JobLimit)
                            {
                                JobLimit = ExecutionQueue.Count;
                            }

                            // CommonBatchList stays null without preprocess; both preprocess
                            // branches rely on it being created in the block below.
                            List<object> CommonBatchList = null;
                            object command = null;
                            if (HasPreprocess)
                            {
                                CommonBatchList = new List<object>();
                                // The first pass only reads the head entries, collecting the
                                // contexts of connection-checked Executing or LinkUp jobs for the
                                // merged preprocess context; the entries themselves are removed by
                                // the second pass.
                                for (int i = 0; i < JobLimit; i++)
                                {
                                    jobInQueue = ExecutionQueue[i];
                                    // Jobs that failed the connection check are left out of the
                                    // merged context but are still visited and removed in the
                                    // second pass.
                                    if (jobInQueue.ConnectCheckedOK)
                                    {
                                        if (jobInQueue.Action == TActionInDispatcher.Executing || jobInQueue.Action == TActionInDispatcher.LinkUp)
                                        {
                                            CommonBatchList.Add(jobInQueue.Context);
                                        }
                                    }
                                }
                                //if for loop generate list, then start the preprocess
                                if (CommonBatchList.Count > 0)
                                {
                                    // The command comes from the last entry scanned in the loop
                                    // above, and the whole batch is merged and preprocessed under
                                    // that single command.
                                    command = jobInQueue.Command;
                                    // BuildBatchContextToOneContext folds the gathered contexts
                                    // into one object. ExecutePreProcess then runs the resulting
                                    // preprocess synchronously through Execute before any job in
                                    // this batch is queued.
                                    object CommonContext = FParentDispatcher.BuildBatchContextToOneContext(command, CommonBatchList);
                                    FParentDispatcher.ExecutePreProcess(command, CommonContext);
                                    // Setting FIsWorking here lets AddWorkToDispatcher return once
                                    // the preprocess has run, before the batch's jobs are queued.
                                    FIsWorking = true; // a flag to indicate the thread is successfully proceeding a job.
                                }

                                // Emptied so the second pass can reuse the list to gather the
                                // contexts of the jobs it actually queues.
                                CommonBatchList.Clear();
                            }
                            #endregion                                                     

                            // Always takes index 0 and removes it at the end of the iteration, so
                            // it visits the same JobLimit head entries the first pass scanned, in
                            // the same order.
                            for (int i = 0; i < JobLimit; i++)
                            {
                                jobInQueue = ExecutionQueue[0];
                                if (jobInQueue.ConnectCheckedOK)
                                {
                                    if (jobInQueue.Action == TActionInDispatcher.Executing || jobInQueue.Action == TActionInDispatcher.LinkUp)
                                    {                                        
                                        // A new ADispatcher is built instead of queuing jobInQueue
                                        // itself, so the command-list entry and the queued job are
                                        // separate objects. StatusID and ConnectCheckedOK are not
                                        // copied onto it.
                                        ADispatcher NewworkInQueue = new ADispatcher();
                                        NewworkInQueue.ConnectionProfile = jobInQueue.ConnectionProfile;
                                        NewworkInQueue.Command = jobInQueue.Command;
                                        NewworkInQueue.Context = jobInQueue.Context;
                                        NewworkInQueue.Action = jobInQueue.Action;
                                        NewworkInQueue.ExecImmediately = jobInQueue.ExecImmediately;

                                        // GetDispatcherQueue must return a valid index into
                                        // DispatcherQueues, otherwise the indexer below throws.
                                        int index = FParentDispatcher.GetDispatcherQueue(NewworkInQueue.Command, NewworkInQueue.Context);
                                        // Locked because ExecuteJobFromDispatcherQueue, the engine
                                        // callbacks and the abort methods read and change these
                                        // lists from other threads.
                                        lock (FParentDispatcher.DispatcherQueues)
                                        {
                                            FParentDispatcher.DispatcherQueues[index].ADispatcherQueue.Add(NewworkInQueue);
                                        }

                                        if (!HasPreprocess)// just a temporary solution
                                        {
                                            // Without preprocess, each queued job gets its own
                                            // Wait message, and this thread blocks until the
                                            // controller's handler returns.
                                            FParentDispatcher.ReceiveMsgAndWait(jobInQueue.Command, jobInQueue.Context, Dispatcher.XML_Wait);
                                            FIsWorking = true; // a flag to indicate the thread is successfully proceeding a job.
                                        }
                                        else // It may not be the best method, the issue is, if 10 command, with preprocess of 3, then the 2nd batch of the preprocess will not send a XML_Wait, because XML_Wait is send in this place, but this place is a batch level run.
                                        {                                            
                                            // With preprocess, contexts are gathered here and a
                                            // single Wait is sent for the merged context after the
                                            // loop.
                                            CommonBatchList.Add(jobInQueue.Context);
                                        }
                                    }
                                }
                                else
                                {
                                    // A job whose connection failed the check is never queued; the
                                    // controller receives Invalid for it instead, and it is still
                                    // removed from the list below.
                                    FParentDispatcher.ReceiveMsgAndWait(jobInQueue.Command, jobInQueue.Context, Dispatcher.XML_Invalid);
                                    FIsWorking = true;
                                }

                                // Every visited entry is removed, whether it was queued or
                                // rejected, which is what brings the next entry to index 0.
                                ExecutionQueue.RemoveAt(0);                                
                            }

                            if (HasPreprocess)
                            {
                                // Merges only the contexts queued in this pass, under the same
                                // command the preprocess used.
                                object CommonContext = FParentDispatcher.BuildBatchContextToOneContext(command, CommonBatchList);
                                // recheck to make sure at lease 1 working, or the flag send false  
                                if (CommonBatchList.Count > 0)
                                {
                                    // The Wait is skipped when no job in the batch was queued, but
                                    // FIsWorking is set either way so AddWorkToDispatcher is
                                    // released.
                                    FParentDispatcher.ReceiveMsgAndWait(command, CommonContext, Dispatcher.XML_Wait);
                                }
                                FIsWorking = true; 
                            }
                        }
                        finally
                        {
                            // Cleared even if a delegate throws, so a StopAddWorkThread call
                            // spinning on this flag can finish.
                            FIsRunningCommand = false;
                        }
                
                        // After the first pass that sets FIsWorking, the thread parks in 200 ms
                        // sleeps until AddWorkToDispatcher calls EndWaitForWorking. FIsWorking is
                        // never cleared, so later passes skip the park once the counter is back at
                        // zero and take the 500 ms branch.
                        if (FIsWorking && IsWaitForWorking)// a flag to indicate the thread is successfully proceeding a job.
                        {
                            while (IsWaitForWorking)
                            {
                                Thread.Sleep(200);
                            }
                        }
                        else
                        {
                            // Passes that do not park pause 500 ms before the next batch.
                            Thread.Sleep(500);
                        }

                        // Artificial Dealy is added to purely make sure that this code run one by one, 
                        // and will not interfere with getting and generate nodes
                    }
                }

                // The list is drained (or was empty), so the caller waiting on IsWorking may continue.
                FIsWorking = true;

                // Give a final chance to make sure any queue that just added to DispatcherList get a chance to process.
                FParentDispatcher.ExecuteJobFromDispatcherQueue();
            }


            //a procedure to pause the add to dispatcher queue, used while doing abort
            public void StopAddWorkThread()
            {
                // The reset comes before FStop so the adder, on seeing the flag, finds the event
                // already closed.
                FStopMutex.Reset();
                FStop = true;
                // Waits for any batch in progress to finish; the batch is not interrupted.
                // Application.DoEvents lets the calling thread keep processing its window messages
                // during the busy wait.
                while (FIsRunningCommand)
                {
                    Application.DoEvents();
                }
            }

            // a procedure to resume process, used at finally part in abort process
            public void ResumeAddWorkThread()
            {
                // The flag is cleared before the event is set, so the released adder and any later
                // pass both see the queue as running.
                FStop = false;
                FStopMutex.Set();
            }


            //a procedure to set the execution step.
            public void SetCommandList(List<ADispatcher> aCommandList)
            {
                // Only the first call is accepted: it stores the list and starts the background
                // adder. A second call throws.
                if (FDispatcherCommandList == null)
                {
                    FDispatcherCommandList = aCommandList;
                    FAddWordThread = new System.Threading.Thread(DispatchMessage);
                    // The thread name includes the creation time as hh:mm:ss.fff, so adder threads
                    // created at different times show different names.
                    FAddWordThread.Name = $"TAddWorkQueue.Thread {System.DateTime.Now.ToString("hh:mm:ss.fff")}";
                    // A background thread does not keep the process alive once the foreground
                    // threads have ended.
                    FAddWordThread.IsBackground = true;
                    FAddWordThread.Start();
                }
                else
                {
                    throw new Exception("FDispatcherCommandList already has value, cannot reset the command list. Error at SetCommandList function.");
                }
            }

            // to indicate that the thread has already started, you should not put more job into the thread when this function return true.
            public bool IsWorking
            {
                get
                {
                    return FIsWorking;
                }
            }    
                  

           

            // To indicate that the AddWorkThread has been stoped. Procedure StopAddWorkThread should cause this procedure return true.
            public bool Stopped
            {
                get
                {
                    return FStop;
                }
            }

            //to get the thread state
            public ThreadState ThreadState
            {
                get
                {
                    // Reports Unstarted until SetCommandList creates the thread; RemoveUnworkQueue
                    // treats only Stopped adders as finished.
                    ThreadState ts = ThreadState.Unstarted;
                    if (FAddWordThread != null)
                    {
                        ts = FAddWordThread.ThreadState;
                    }
                    return ts;
                }
            }

            public bool HasPreprocess
            {
                get { return FHasPreProcess; }
                set { FHasPreProcess = value; }
            }         

            public int PreProcessBatchSize
            {
                get { return FPreProcessBatchSize; }
                set { FPreProcessBatchSize = value; }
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
                    bool ret = false;
                    // True while at least one BeginWaitForWorking call has no matching
                    // EndWaitForWorking.
                    if (FWaitForWorking > 0)
                    {
                        ret = true;
                    }
                    return ret;
                }
            }           

            public void BeginWaitForWorking()
            {
                // Each Begin must be paired with one EndWaitForWorking. AddWorkToDispatcher calls
                // this before SetCommandList, so the counter is already raised when the adder
                // thread starts.
                FWaitForWorking = FWaitForWorking + 1;
            }

            public void EndWaitForWorking()
            {
                // Ending without a pending Begin throws rather than letting the counter go
                // negative.
                if (FWaitForWorking == 0)
                {
                    throw new Exception("Use EndWaitForWorking after calling BeginWaitForWorking function.");
                }
                FWaitForWorking--;
            }

            protected virtual void Dispose(bool disposing)
            {
                // Guarded so repeated calls do nothing after the first.
                if (!FDisposed)
                {
                    // If disposing equals true, dispose all managed 
                    // and unmanaged resources.
                    if (disposing)
                        {
                        // Dispose managed resources.
                        // deal with mutex first
                        int count;
                        // With disposing true, blocks in 100 ms steps until the adder has emptied
                        // its command list, so disposing a queue that still holds work waits for
                        // that work.
                        do
                        {
                            lock (FDispatcherCommandList)
                            {
                                count = FDispatcherCommandList.Count;
                            }
                            Thread.Sleep(100);
                        }
                        while (count > 0);

                        if (FStopMutex != null)
                        {
                            FStopMutex.Close();                            
                            FStopMutex = null;
                        }

                        // make sure it stops.
                        if (FAddWordThread != null)
                        {
                            // An adder thread still running at this point is aborted; one that has
                            // already finished is left alone.
                            if (FAddWordThread.ThreadState != ThreadState.Stopped)
                            {
                                FAddWordThread.Abort();
                            }
                            FAddWordThread = null;
                        }
                    }
                    // Call the appropriate methods to clean up 
                    // unmanaged resources here.
                    // If disposing is false, 
                    // only the following code is executed.
                    FDispatcherCommandList = null;
                    // Runs on both the Dispose and the finalizer paths, dropping the references to
                    // the list and the parent dispatcher.
                    FParentDispatcher = null;
                    
                    // Note disposing has been done.
                    FDisposed = true;
                }
            }

            #region Interface Implement Zone

            public void Dispose()
            {
                // SuppressFinalize keeps the finalizer from running Dispose(false) again after an
                // explicit Dispose.
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion

            #region Private Move Zone

            bool FDisposed = false;
            /// <summary>
            /// Volatile because abort code on another thread writes it while the adder thread reads
            /// it.
            /// </summary>
            volatile bool FStop;
            List<ADispatcher> FDispatcherCommandList;
            Thread FAddWordThread;
            Dispatcher FParentDispatcher;
            /// <summary>
            /// Manual-reset event that holds the adder while it is paused; see StopAddWorkThread
            /// and ResumeAddWorkThread.
            /// </summary>
            ManualResetEvent FStopMutex;
            bool FHasPreProcess;
            int FPreProcessBatchSize;
            /// <summary>
            /// Set once the first job or batch is handed to the dispatcher, or when the list
            /// drains; never reset.
            /// </summary>
            volatile bool FIsWorking = false;
            volatile bool FIsRunningCommand = false;
            /// <summary>
            /// Counter raised by BeginWaitForWorking and lowered by EndWaitForWorking.
            /// </summary>
            volatile int FWaitForWorking = 0;

            #endregion
        }

        /// <summary>
        /// Groups one queue's four job lists. The lists are not locked here; the Dispatcher locks
        /// the DispatcherQueues list object around many of their uses.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("Dispatcher: Queue: {ADispatcherQueue.Count},  Return: {ADispatcherWaitForReturn.Count},  Abort: {ADispatcherWaitForAbort.Count},  Pause: {ADispatcherWaitForPause.Count},  ")]
        internal class TDispatcherQueue
        {
            /// <summary>
            /// aNoOfThread is the queue's capacity: IsThreadIdle reports idle only while fewer
            /// in-flight jobs than this are counted.
            /// </summary>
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

            internal ADispatcher FindDispatcherQueueByStatusID(string aStatusID)
            {
                ADispatcher RetDispatcher = null;
                // Linear scan that keeps going after a hit, so when several jobs share a status id
                // the last one wins; null when none match.
                for (int i = 0; i < ADispatcherQueue.Count; i++)
                {
                    if (ADispatcherQueue[i].StatusID == aStatusID)
                    {
                        RetDispatcher = ADispatcherQueue[i];
                    }
                }
                return RetDispatcher;
            }

            internal ADispatcher FindDispatcherWaitForReturnByStatusID(string aStatusID)
            {
                ADispatcher RetDispatcher = null;
                // Same last-match scan over the running list.
                for (int i = 0; i < ADispatcherWaitForReturn.Count; i++)
                {
                    if (ADispatcherWaitForReturn[i].StatusID == aStatusID)
                    {
                        RetDispatcher = ADispatcherWaitForReturn[i];
                    }
                }
                return RetDispatcher;
            }


            internal TAbortDispatcher FindDispatcherWaitForAbortByStatusID(string aStatusID)
            {
                TAbortDispatcher RetDispatcher = null;
                // Same last-match scan over the abort list, by status id.
                for (int i = 0; i < ADispatcherWaitForAbort.Count; i++)
                {
                    if (ADispatcherWaitForAbort[i].StatusID == aStatusID)
                    {
                        RetDispatcher = ADispatcherWaitForAbort[i];
                    }
                }
                return RetDispatcher;
            }


            internal TPauseDispatcher FindDispatcherWaitForPauseByStatusID(string aStatusID)
            {
                TPauseDispatcher RetDispatcher = null;
                for (int i = 0; i < ADispatcherWaitForPause.Count; i++)
                {
                    if (ADispatcherWaitForPause[i].StatusID == aStatusID)
                    {
                        RetDispatcher = ADispatcherWaitForPause[i];
                    }
                }
                return RetDispatcher;
            }

            internal TAbortDispatcher FindDispatcherWaitForAbortByAbortID(int aAbortID)
            {
                TAbortDispatcher RetDispatcher = null;
                // Matches by AbortingID, so it finds any remaining job from one abort round;
                // IsAbortFinish treats a null result as the round being done.
                for (int i = 0; i < ADispatcherWaitForAbort.Count; i++)
                {
                    if (ADispatcherWaitForAbort[i].AbortingID == aAbortID)
                    {
                        RetDispatcher = ADispatcherWaitForAbort[i];
                    }
                }
                return RetDispatcher;
            }

            internal TPauseDispatcher FindDispatcherWaitForPauseByPauseID(int aPauseID)
            {
                TPauseDispatcher RetDispatcher = null;
                // Matches by PauseID for IsPauseFinish, mirroring the abort lookup.
                for (int i = 0; i < ADispatcherWaitForPause.Count; i++)
                {
                    if (ADispatcherWaitForPause[i].PauseID == aPauseID)
                    {
                        RetDispatcher = ADispatcherWaitForPause[i];
                    }
                }
                return RetDispatcher;
            }

            internal void DeleteDispatcherFromQueue(ADispatcher aDeletedDispatcher)
            {
                // Null is ignored. An item that is not in the list makes IndexOf return -1 and
                // RemoveAt throw ArgumentOutOfRangeException.
                if (aDeletedDispatcher != null)
                {
                    ADispatcherQueue.RemoveAt(ADispatcherQueue.IndexOf(aDeletedDispatcher));
                    return;
                }
            }

            internal void DeleteDispatcherFromWaitForReturn(ADispatcher aDeletedDispatcher)
            {
                // Same rule as DeleteDispatcherFromQueue, for the running list.
                if (aDeletedDispatcher != null)
                {
                    ADispatcherWaitForReturn.RemoveAt(ADispatcherWaitForReturn.IndexOf(aDeletedDispatcher));
                    return;
                }
            }

            internal void DeleteDispatcherFromWaitForAbort(TAbortDispatcher aDeletedDispatcher)
            {
                if (aDeletedDispatcher != null)
                {
                    ADispatcherWaitForAbort.RemoveAt(ADispatcherWaitForAbort.IndexOf(aDeletedDispatcher));
                    return;
                }
            }



            internal bool IsThreadIdle()
            {
                // Counts in-flight work: running jobs not marked ExecImmediately, plus abort and
                // pause entries with NeedToWait. With a capacity of 2, one normal and one
                // immediate running job count as 1, so the queue is still idle; two normal jobs
                // count as 2 and the queue is busy.
                int NoOfThreadActive = 0;
                for (int i = 0; i <= ADispatcherWaitForReturn.Count - 1; i++)
                {
                    if (!ADispatcherWaitForReturn[i].ExecImmediately)
                    {
                        NoOfThreadActive++;
                    }
                }

                for (int i = 0; i <= ADispatcherWaitForAbort.Count - 1; i++)
                {
                    if (ADispatcherWaitForAbort[i].NeedToWait)
                    {
                        NoOfThreadActive++;
                    }
                }

                for (int i = 0; i <= ADispatcherWaitForPause.Count - 1; i++)
                {
                    if (ADispatcherWaitForPause[i].NeedToWait)
                    {
                        NoOfThreadActive++;
                    }
                }

                return NoOfThreadActive < FNumberOfThreadCount;
            }

            internal int MoveDispatcherToProcess(int aDispatcherID)
            {
                // Returns -1 for an out-of-range position and leaves the lists untouched.
                if (aDispatcherID < 0 || aDispatcherID >= ADispatcherQueue.Count)
                {
                    return -1;
                }

                // Moves the pending job to the end of the running list and returns its new index,
                // which the caller uses to set the engine status id.
                ADispatcher Dispatcher = ADispatcherQueue[aDispatcherID];
                ADispatcherQueue.RemoveAt(aDispatcherID);
                ADispatcherWaitForReturn.Add(Dispatcher);
                return ADispatcherWaitForReturn.Count - 1;
            }

            /// <summary>
            /// Starts at 1, but the constructor overwrites it with aNoOfThread.
            /// </summary>
            internal int FNumberOfThreadCount = 1;


            /// <summary>
            /// Jobs waiting to start; ExecuteJobFromDispatcherQueue takes them from here.
            /// </summary>
            internal List<ADispatcher> ADispatcherQueue = new List<ADispatcher>();
            /// <summary>
            /// Jobs sent to an engine and waiting for completion, found by the engine's status id.
            /// </summary>
            internal List<ADispatcher> ADispatcherWaitForReturn = new List<ADispatcher>();
            /// <summary>
            /// Running jobs moved aside by an abort round, waiting for their completion message.
            /// </summary>
            internal List<TAbortDispatcher> ADispatcherWaitForAbort = new List<TAbortDispatcher>();
            /// <summary>
            /// Running jobs moved aside by a pause request, waiting for their completion message.
            /// </summary>
            internal List<TPauseDispatcher> ADispatcherWaitForPause = new List<TPauseDispatcher>();

            internal bool IsAnyJobInDispatcher()
            {
                // Pause entries are not counted, so a queue holding only paused jobs reports no
                // work.
                return (ADispatcherQueue.Count != 0) || (ADispatcherWaitForReturn.Count != 0) || (ADispatcherWaitForAbort.Count != 0);
            }

            internal bool IsAnyAbortInDispatcher()
            {
                return !(ADispatcherWaitForAbort.Count == 0);
            }
        }


        // store a list of queue list, inside each list it contain a list of execution step
        private class TAddWorkQueueList : IDisposable
        {
            bool disposed = false;
            ManualResetEvent FManualResetEvent;
            volatile bool FStop;// don't need to protect by mutex, because true/false always assignment

            /// <summary>
            /// Adder queues in creation order; AddWorkToDispatcher pushes one per call and
            /// RemoveUnworkQueue prunes finished ones.
            /// </summary>
            private List<TAddWorkQueue> FQueueList = new List<TAddWorkQueue>();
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

            public void StopAddWorkThread()
            {
                // Stops the adders one after another. Each StopAddWorkThread call waits for that
                // adder's current batch, so this returns only after each listed adder has finished
                // its batch in progress.
                FManualResetEvent.Reset();
                FStop = true;
                if (FQueueList.Count > 0)
                {
                    foreach (TAddWorkQueue AddWorkQueue in FQueueList)
                    {
                        AddWorkQueue.StopAddWorkThread();
                    }
                }
            }

            public void ResumeAddWorkThread()
            {
                if (FQueueList.Count > 0)
                {
                    foreach (TAddWorkQueue AddWorkQueue in FQueueList)
                    {
                        // Only adders that report Stopped are resumed, so an adder pushed after
                        // the stop is left as it is.
                        if (AddWorkQueue.Stopped)
                        {
                            AddWorkQueue.ResumeAddWorkThread();
                        }
                    }
                }
                // The list-level flag is cleared after the adders are resumed, which re-enables
                // RemoveUnworkQueue.
                FStop = false;
                FManualResetEvent.Set();
            }

            public void PushAddWorkQueue(TAddWorkQueue aAddWorkQueue)
            {
                // Appends without locking FQueueList.
                FQueueList.Add(aAddWorkQueue);
            }

            public void RemoveUnworkQueue()
            {
                // Does nothing while stopped, so adders are not disposed during an abort. The
                // do-while is entered only with at least one item, so index 0 is valid on the
                // first pass.
                if (!FStop && (FQueueList.Count > 0))
                {
                    int i = 0;
                    do
                    {
                        TAddWorkQueue AddWorkQueue = FQueueList[i];
                        // An adder's thread ends after its list drains, so a Stopped state means
                        // it has no more work; Unstarted adders are kept.
                        if (AddWorkQueue.ThreadState == ThreadState.Stopped)
                        {
                            // The index is not advanced after a removal because the next adder
                            // slides into position i.
                            FQueueList.Remove(AddWorkQueue);
                            AddWorkQueue.Dispose();
                            AddWorkQueue = null;
                        }
                        else
                        {
                            i++;
                        }
                    }
                    while (i < FQueueList.Count);
                }
            }


            protected virtual void Dispose(bool disposing)
            {
                if (!disposed)
                {
                    // If disposing equals true, dispose all managed 
                    // and unmanaged resources.            
                    if (disposing)
                        {
                        // Dispose managed resources.

                        // Can dispose
                        // do loop to see if count is 0, needs to be redisigned to be more efficient.
                        int count;
                        // Polls every 100 ms until every adder has finished and been pruned.
                        // RemoveUnworkQueue skips pruning while FStop is true, so this keeps
                        // waiting until the list is resumed.
                        do
                        {
                            RemoveUnworkQueue();
                            lock (FQueueList)
                            {
                                count = FQueueList.Count;
                            }
                            Thread.Sleep(100);
                        }
                        while (count > 0);


                        if (FManualResetEvent != null)
                        {
                            FManualResetEvent.Close();                            
                            FManualResetEvent = null;
                        }
                    }
                    // Call the appropriate methods to clean up 
                    // unmanaged resources here.
                    // If disposing is false, 
                    // only the following code is executed.
                    FQueueList = null;
                }
                // Set outside the check, so the object is marked disposed on every call.
                disposed = true;// Note disposing has been done.
                
            }


            #region IDisposable Members

            public void Dispose()
            {
                // Call the virtual Dispose method.
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion
        }
                                                                       
        // a class to dispatch all async msg in order,normally used for dispatching command from each individual finishing message to the controlling unit
        internal class TDispatchEventQueue:IDisposable
        {
            private bool disposed = false;
            internal volatile bool bStop; // volatile variable: only need volatile when we will write bStop to a variable value,   we ONLY set this variable = true, so no need to put a mutex.
            internal volatile bool bDone; // volatile variable: because DispatchMessage edit this variable while other thread will get the value of this variable, this is the reason we need to place volatile. Volatile only imply a variable value will be updated only on each iteration of checking the value instead of on each cycle that the software run.
            /// <summary>
            /// Guards SynEventQueue between Push callers and the dispatch thread.
            /// </summary>
            internal Mutex QueueMutex;
            /// <summary>
            /// Holds TXmlMessage items in arrival order; the dispatch thread delivers them one at a
            /// time.
            /// </summary>
            internal System.Collections.Queue SynEventQueue;
            /// <summary>
            /// Created lazily by the first Push and kept for the object's lifetime.
            /// </summary>
            internal Thread DispatchThread;
            internal OnEventHandler OnProgressHandler;
            internal OnEventHandler OnCompleteHandler;



            /// <summary>
            /// No thread is started here; the first Push starts it.
            /// </summary>
            internal TDispatchEventQueue(OnEventHandler aProgressEvent, OnEventHandler aCompleteEvent)
            {
                OnProgressHandler = aProgressEvent;
                OnCompleteHandler = aCompleteEvent;
                this.bDone = this.bStop = false;
                QueueMutex = new Mutex();
                SynEventQueue = new System.Collections.Queue();
                DispatchThread = null;
            }

            //destructor
            ~TDispatchEventQueue()
            {
                // The finalizer waits in 100 ms steps until the queue is empty before closing the
                // mutex.
                if (QueueMutex != null)
                {
                    int iRecords = 0;
                    do
                    {
                        QueueMutex.WaitOne();
                        try
                        {
                            iRecords = SynEventQueue.Count;
                        }
                        finally
                        {
                            QueueMutex.ReleaseMutex();
                        }
                        Thread.Sleep(100);
                    }
                    while (iRecords > 0);

                    QueueMutex.Close();
                    QueueMutex = null;
                }
                // The thread reference is dropped only when the dispatch loop has finished.
                if (DispatchThread != null && bDone)
                {
                    DispatchThread = null;
                }
                SynEventQueue = null;
                
                // Dispose(false) skips the managed cleanup, so only the disposed flag changes
                // here.
                Dispose(false);
            }


            // a procedure to wait for the dispatch thread complete before it stop, it wait for bDone to be true
            internal void StopDispatchQueue()
            {
                // The loop notices bStop at its next check, so at most one more message is
                // delivered; messages still queued after that stay undelivered.
                bStop = true;
                if (DispatchThread != null)
                {
                    // Waits for the loop to set bDone, processing window messages and sleeping 100
                    // ms between checks, then joins the thread.
                    while (!bDone)
                    {
                        Application.DoEvents();
                        Thread.Sleep(100);
                    }
                    DispatchThread.Join();
                }
            }


            internal void DispatchMessage()
            {         

                // Runs on DispatchThread until bStop is set, taking at most one message per
                // iteration.
                while (bStop == false)
                {
                    // Defaults to mtNone so that an iteration with nothing queued dispatches
                    // nothing.
                    TXmlMessage msgXml = new TXmlMessage();
                    msgXml.MsgType = TMsgType.mtNone;
                    msgXml.Xml = string.Empty;
                    bool bFound = false;

                    // Only the dequeue happens under the mutex; the handler is called after the
                    // release, so Push callers are not blocked while a message is handled.
                    QueueMutex.WaitOne();
                    try
                    {
                        if (SynEventQueue.Count > 0)
                        {
                            msgXml = (TXmlMessage)SynEventQueue.Dequeue();
                            bFound = true;
                        }
                                           
                    }
                    finally
                    {
                        QueueMutex.ReleaseMutex();
                    }

                    if (bFound)
                    {
                        // Only progress and complete types reach a handler; any other type is
                        // dequeued and dropped.
                        if (msgXml.MsgType == TMsgType.mtProgress)
                        {
                            OnProgressHandler(msgXml.Xml);
                        }
                        else if (msgXml.MsgType == TMsgType.mtComplete)
                        {
                            OnCompleteHandler(msgXml.Xml);
                        }
                    }

                    if (SynEventQueue.Count > 0)
                    {
                        Application.DoEvents();
                    }

                    // The 10 ms pause runs on every iteration, including ones that delivered a
                    // message.
                    Thread.Sleep(10);
                }
                // Set on the dispatch thread after the loop exits, which is what StopDispatchQueue
                // waits for.
                bDone = true;
            }

            // a procedure to push a command to the dispatch queue, then the dispatch queue will send the message to engine
            internal void Push(TXmlMessage aXmlMsg)
            {
                // Push is the only place the dispatch thread is created.
                QueueMutex.WaitOne();
                try
                {
                    SynEventQueue.Enqueue(aXmlMsg);

                    // The check runs under the mutex, so concurrent Push calls cannot start two
                    // threads.
                    if (DispatchThread == null)
                    {
                        DispatchThread = new Thread(DispatchMessage);
                        DispatchThread.Name = "TDispatchEventQueue.Thread";
                        DispatchThread.Start();
                        // Spins until the new thread is alive, so the thread is running before the
                        // mutex is released.
                        do
                        {
                        }
                        while (DispatchThread.IsAlive != true);
                    }
                }
                finally
                {
                    QueueMutex.ReleaseMutex();
                }
            }
        

            protected virtual void Dispose(bool disposing)
            {
                // Only the first call does the cleanup; later calls just mark the object disposed
                // again.
                if (!this.disposed)// You cannot call Dispose multiple times.
                {
                    // If disposing equals true, dispose all managed 
                    // and unmanaged resources.
                    if (disposing)
                    {
                        // Dispose managed resources.
                        if (QueueMutex != null)
                        {
                            // do loop to see if count is 0, needs to be redisigned to be more efficient.
                            int iRecords;
                            // Waits until the dispatch thread has delivered every queued message
                            // before closing the mutex.
                            do
                            {
                                QueueMutex.WaitOne();
                                try
                                {
                                    iRecords = SynEventQueue.Count;
                                }
                                finally
                                {
                                    QueueMutex.ReleaseMutex();
                                }
                                System.Threading.Thread.Sleep(100);
                            }
                            while (iRecords > 0);

                            // Can close
                            QueueMutex.Close();                            
                            QueueMutex = null;
                        }



                        // The handlers and the queue are dropped after the mutex is closed.
                        SynEventQueue = null;
                        DispatchThread = null;
                        OnProgressHandler = null;
                        OnCompleteHandler = null;
                    }
                }
                disposed = true;// Note disposing has been done.
            }


            #region IDisposable Members

            public void Dispose()
            {
                // Call the virtual Dispose method.
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            #endregion
        }

        #region Mutex (that need to be move)
        /// <summary>
        /// Static, so abort calls are serialised across every Dispatcher instance, not just this
        /// one; PauseRequestReturn does not take it.
        /// </summary>
        static Mutex mut = new Mutex();
        #endregion Mutex

        #region Variable Declaration



        //String that is working in Status node
        private const String StartOfStatusNode = "<Status id=\"";

        /// <summary>
        /// Fixed XML bodies passed to the controller delegates in place of engine output. They
        /// signal queueing, rejection, failure, or the end of an abort or pause round.
        /// </summary>
        public const string XML_Invalid = "<Dispatcher>Invalid</Dispatcher>";
        public const string XML_Error_UnableToExecute = "<Error>Unable To Execute COM Server</Error>";
        /// <summary>
        /// Sent once a job or merged batch has been queued and is waiting for an engine.
        /// </summary>
        public const string XML_Wait = "<Dispatcher>Wait</Dispatcher>";
        /// <summary>
        /// Sent with the abort command and context when an abort round has no running jobs left.
        /// </summary>
        public const string XML_Abort = "<Abort>Complete</Abort>";
        /// <summary>
        /// Sent with the pause command and context when a pause request has no running jobs left.
        /// </summary>
        public const string XML_Pause = "<Pause>Complete</Pause>";
        /// <summary>
        /// Returned by Execute when the result file cannot be opened or read.
        /// </summary>
        public const string XML_Error_NoReturn = "<Error>No XML return from engine.</Error>";


        //List that have dispatcher queues
        List<TDispatcherQueue> DispatcherQueues = new List<TDispatcherQueue>();


        /// <summary>
        /// Optional check for connection strings; when null, CheckConnectionBeforeAddToDispatcher
        /// accepts every distinct non-empty string.
        /// </summary>
        public TDispatcherOraProfileCheckDelegate ProcessOraProfileCheck;

        //delegate that send and wait for message between dispatcher and controller
        TReceiveMessageFromEng ReceiveMsgAndWait;

        //delegate that send message between dispatcher and controller without waiting
        TReceiveMessageFromEng ReceiveMsgWithoutWait;

        //delegate that send message to update active page, at the first of each message passes from engine to controller
        TProcessUpdateActivePage ProcessUpdateActiveTab;

        //delegate that process each complete message passed from engine to controller
        TOnCompleteHandle OnCompleteHandle;

        // delegate that process each line of XML data waits for processing.
        TOnProgressHandle OnProgressHandle;

        // delegate that process an object and convert it to XML data which is waiting for processing
        TGetXML ObjectToXML;

        // delegate that process information and store statistical usage
        TUsageStatisticsCollection UsageStatisticsCollection;

        //delegate that process an object and convert it to preprocess XML data
        TGetPreXML ObjectToPreXML;

        //delegate that process the resulting XML from preprocess command
        THandlePreXML ObjectToHandlePreXML;

        //delegate to store type of database, it will only known when the object is constructed, this delegate will send to all deleegates store in constructor
        TDatabaseType DatabaseType;

        //List that store all database handles
        TSQLTuningBaseCOMWrapper[] SQLTuningBaseCOMWrapper;

        //check if there is any abort return needed in dispatcher queue list
        TProcessAbortRequest CheckAbortRequest;

        //check if there is any Pause return needed in dispatcher queue list
        TProcessPauseRequest CheckPauseRequest;

        // check if there is any abortnoreturn in the abort queue, if yes process abortnoreturn
        TProcessAbortHandle DoAbortHanleRequest;


        // the delegate for find dispatcher queue
        TGetDispatcherQueue GetDispatcherQueue;

        // the delegate for find which execution engine to send to work on
        TGetEngineQueue GetEngineQueue;

        // the delegate for merging a number of context to a common context, currently, the first command with the number of context is passed
        TBuildBatchContextToOne BuildBatchContextToOneContext;

        // boolean to indicate whether the dispatcher is aborting.
        bool FAborting = false;
        /// <summary>
        /// Like FAborting, makes ExecuteJobFromDispatcherQueue and ExecuteJob do nothing;
        /// PauseRequestReturn sets it for the length of the request.
        /// </summary>
        bool FPausing = false;

        // a list to store status are processing abortnoreturn/pause, do this because we normally (use command result list) we need to remove the StatusID from the list and we don't  want to touch the list.
        List<string> FListAbortPauseStatusID = new List<string>(0);


        /// <summary>
        /// Default capacity for queues the constructor gives no explicit count and for queues added
        /// by AddDispatcherQueue.
        /// </summary>
        int NumberOfThreadCount = 1;

        // a unique number to indicate process id for logging purpose, whenever a new abort/pause, it generate a number
        int FAbortID = 1;
        /// <summary>
        /// Pause ids, like abort ids, start at 1 and increase by one per request.
        /// </summary>
        int FPauseID = 1;

        #region Variable to handle return of execute linkup
        // a list to backup all queues.
        List<List<String>> FReturnFromExecute = new List<List<string>>(0);
        // a list to store status id which is waiting for return from  the engine
        List<string> FWaitForStatusID = new List<string>(0);
        // a auto reset event that wait for the return of executing result
        List<AutoResetEvent> arEvent = new List<AutoResetEvent>(0);
        #endregion Variable to handle return of execute linkup


        /// <summary>
        /// Holds every TAddWorkQueue created by AddWorkToDispatcher, so the abort methods can pause
        /// the adders and filter their pending command lists.
        /// </summary>
        TAddWorkQueueList FAddWorkThreadList = new TAddWorkQueueList();                                                                           

        #endregion Variable Declaration

        /// <summary>
        /// Signature of the handlers that TDispatchEventQueue calls with a message's XML.
        /// </summary>
        internal delegate void OnEventHandler(string aXml);

        public Dispatcher(TDatabaseType DatabaseType,
                //support n database engine
                TSQLTuningBaseCOMWrapper[] SQLTuningBaseCOMWrapper,
                //can have 2 msg interface and simplify it to only one interface
                TReceiveMessageFromEng ReceiveMsgWithoutWait,
                TReceiveMessageFromEng ReceiveMsgAndWait,
                TProcessUpdateActivePage ProcessUpdateActiveTab,
                TOnCompleteHandle OnCompleteHandle,
                TOnProgressHandle OnProgressHandle,
                TGetXML ObjectToXML,
                TUsageStatisticsCollection UsageStatisticsCollection,
                TGetPreXML ObjectToPreXML,
                THandlePreXML ObjectToHandlePreXML,
                TProcessAbortRequest CheckAbortRequest,
                TProcessPauseRequest CheckPauseRequest,
                TProcessAbortHandle DoAbortHanleRequest
            , TGetDispatcherQueue aGetDispatcherQueue
            , TGetEngineQueue aGetEngineQueue
            // New delegate to handle context combination
            , TBuildBatchContextToOne aBuildBatchContextToOneContext
            , int aNumberOfDispatcherQueue
            , int[] aNumberOfThreadCountInQueue
            )
        {
            // Stores every delegate, builds aNumberOfDispatcherQueue queues and hooks every engine
            // wrapper's events. aNumberOfThreadCountInQueue must not be null, though it may be
            // shorter than the queue count.
            TLogMessage.SendLog(LogCategory.Dispatcher, "Dispatcher contructor with Pause Handle");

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
            this.GetDispatcherQueue = aGetDispatcherQueue;
            this.GetEngineQueue = aGetEngineQueue;
            this.BuildBatchContextToOneContext = aBuildBatchContextToOneContext;

            // added for ringfencing 
            for (int i = 0; i <= aNumberOfDispatcherQueue - 1; i++)
            {
                // Queue i takes its capacity from the array when the array has an entry for it,
                // otherwise NumberOfThreadCount. For 3 queues and {2, 4}, the capacities are 2, 4
                // and 1.
                if (i<aNumberOfThreadCountInQueue.GetLength(0))   
                {                 
                    DispatcherQueues.Add(new TDispatcherQueue(aNumberOfThreadCountInQueue[i]));
                }
                else
                {                    
                    DispatcherQueues.Add(new TDispatcherQueue(NumberOfThreadCount));                    
                }
            }

            // set event handle
            for (int i = 0; i <= this.SQLTuningBaseCOMWrapper.Length - 1; i++)
            {
                // The COM events go straight to OnComplete and OnProgress. The dispatch callbacks
                // go to OnSplitComplete and OnSplitProgress, which filter control messages before
                // calling the same methods.
                this.SQLTuningBaseCOMWrapper[i].OnComplete += new COMEventHandler(OnComplete);
                this.SQLTuningBaseCOMWrapper[i].OnProgress += new COMEventHandler(OnProgress); 

                this.SQLTuningBaseCOMWrapper[i].OnDispatchProgress = OnSplitProgress;
                this.SQLTuningBaseCOMWrapper[i].OnDispatchComplete = OnSplitComplete;     
            }
        }

        // a procedure for get the status id from XML data
        internal static string GetStatusID(string XML)
        {
            // Recognises only XML that starts exactly with the Status opening tag and its id
            // attribute; anything else yields an empty string.
            if (!XML.StartsWith(Dispatcher.StartOfStatusNode))
            {
                //no status no
                return "";
            }

            // get status id from <status id="?"
            int iStart = Dispatcher.StartOfStatusNode.Length;
            // The id ends at the next double quote after the prefix, so input beginning <Status
            // id="42" gives 42.
            int iEnd = XML.IndexOf('"', iStart);

            // A missing closing quote also yields an empty string.
            if (iEnd < 0)
            {
                return "";
            }
            else
            {
                return XML.Substring(iStart, iEnd - iStart);
            }

        }

        #region Private move Zone

        // given a dispatcher queue's id, find out it is idle or busy.
        private bool IsThreadIdle(int aQueueID)
        {
            // bug fixes: due to ESCM id can be free that cause out of range, so use this one to prevent error
            if (aQueueID < 0 || aQueueID >= DispatcherQueues.Count)
            {
                // Out-of-range ids report busy rather than throwing.
                return false;
            }

            return DispatcherQueues[aQueueID].IsThreadIdle();
        }

        //a procedure that return a error message to user if connection is invalid

        private List<string> CheckConnectionBeforeAddToDispatcher(string[][] connectionList)
        {
            // Returns the connection strings callers should treat as valid. It gathers the
            // distinct non-empty strings. Then it either adds an empty string, for a single
            // profile that starts with one, or hands the whole set to ProcessOraProfileCheck,
            // which accepts or rejects it as a unit.
            TLogMessage.SendLog(LogCategory.Dispatcher, "Check connection before add to dispatcher queue.");

            List<string> ValidConnectionList = new List<string>(); // store all valid connection, the procedure below will remove invalid connection from the list
            int i, j;

            for (i = 0; i < connectionList.Length; i++)
            {
                for (j = 0; j < connectionList[i].Length; j++)
                {
                    // Null and empty entries are skipped, and IndexOf keeps each string once, so
                    // {{A}, {A, B}} gives [A, B].
                    if (connectionList[i][j] != null && connectionList[i][j] != "")
                    {
                        if (ValidConnectionList.IndexOf(connectionList[i][j]) < 0)// remove duplicate string
                        {
                            ValidConnectionList.Add(connectionList[i][j]);
                        }
                    }
                }
            }

            // A single profile whose first entry is empty gets the empty string added, and the
            // profile check is not called.
            if (connectionList.Length == 1 && connectionList[0][0] == "")
            {
                ValidConnectionList.Add("");
            }
            else
            {
                // Add delegate here, if the return connection string is not enought, delegate will add the string back to ValidConnectionList
                    var SList = ValidConnectionList.ToArray();
                    // All or nothing: when the check returns false the list is left empty, so
                    // every profile with a non-empty entry is later marked invalid.
                    if (ProcessOraProfileCheck != null)
                    {
                        ValidConnectionList.Clear();
                        if (ProcessOraProfileCheck(SList))
                        {
                            ValidConnectionList.AddRange(SList);
                        }
                    }
            }
            
            return ValidConnectionList;
        }        

        private ADispatcher PopReturnedDispatcherByStatusID(string aStatusID)
        {
            // Searches the queues in index order and removes the match from the first queue that
            // has one; callers hold the DispatcherQueues lock.
            ADispatcher Found = null;

            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                Found = DispatcherQueues[i].FindDispatcherWaitForReturnByStatusID(aStatusID);
                if (Found != null)
                {
                    int iIndex = DispatcherQueues[i].ADispatcherWaitForReturn.IndexOf(Found);
                    DispatcherQueues[i].ADispatcherWaitForReturn[iIndex] = null;
                    DispatcherQueues[i].ADispatcherWaitForReturn.RemoveAt(iIndex);
                    return Found;
                }
            }
            return null;
        }

        // search only, the found dispatcher stays in the wait queue
        internal ADispatcher SearchReturnedDispatcherByStatusID(string aStatusID)
        {
            // Returns the first queue's match; within a queue it is the last match, because the
            // find method scans the whole list.
            ADispatcher Found = null;

            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                Found = DispatcherQueues[i].FindDispatcherWaitForReturnByStatusID(aStatusID);
                if (Found != null)
                {                    
                    return Found;
                }
            }
            return null;
        }

        private ADispatcher SearchDispatcherQueueByStatusID(string aStatusID)
        {
            // Normally there should be only 1 return, no need to process
            ADispatcher Found = null;

            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                Found = DispatcherQueues[i].FindDispatcherQueueByStatusID(aStatusID);
                if (Found != null)
                {
                    return Found;
                }
            }
            return null;
        }

		// search only, the found dispatcher stays in the pause queue
        internal TPauseDispatcher SearchPauseDispatcherQueueByStatusID(string aStatusID)
        {
            TPauseDispatcher Found = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                Found = DispatcherQueues[i].FindDispatcherWaitForPauseByStatusID(aStatusID);
                if (Found != null)
                {                    
                    return Found;
                }
            }
            return null;
        }

		// search only, the found dispatcher stays in the abort queue
        internal TAbortDispatcher SearchAbortDispatcherQueueByStatusID(string aStatusID)
        {
            TAbortDispatcher Found = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                Found = DispatcherQueues[i].FindDispatcherWaitForAbortByStatusID(aStatusID);
                if (Found != null)
                {                    
                    return Found;
                }
            }
            return null;
        }

        private TAbortDispatcher PopAbortDispatcherByStatusID(string aStatusID)
        {
            // Removes the match from the abort list so that IsAbortFinish can later see whether
            // others from the same round remain.
            TAbortDispatcher Found = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                Found = DispatcherQueues[i].FindDispatcherWaitForAbortByStatusID(aStatusID);
                if (Found != null)
                {
                    int iIndex = DispatcherQueues[i].ADispatcherWaitForAbort.IndexOf(Found);
                    DispatcherQueues[i].ADispatcherWaitForAbort[iIndex] = null;
                    DispatcherQueues[i].ADispatcherWaitForAbort.RemoveAt(iIndex);
                    return Found;
                }
            }
            return null;
        }

        private TPauseDispatcher PopPauseDispatcherByStatusID(string aStatusID)
        {            
            // Same as PopAbortDispatcherByStatusID, for the pause list.
            TPauseDispatcher Found = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                Found = DispatcherQueues[i].FindDispatcherWaitForPauseByStatusID(aStatusID);
                if (Found != null)
                {
                    int iIndex = DispatcherQueues[i].ADispatcherWaitForPause.IndexOf(Found);
                    DispatcherQueues[i].ADispatcherWaitForPause[iIndex] = null;
                    DispatcherQueues[i].ADispatcherWaitForPause.RemoveAt(iIndex);
                    return Found;
                }
            }
            return null;
        }

        private int NewUniqueAbortID()
        {
            // Post-increment hands out 1, 2, 3 and so on; the abort methods call it while holding
            // mut.
            return FAbortID++;
        }

        private int NewUiquePauseID()
        {
            // Returns the current value and then advances it, like NewUniqueAbortID.
            return FPauseID++;
        }

        // check is abort complete
        private bool IsAbortFinish(int aAbortID)
        {
            // True when no queue's abort list still holds an entry with this id: either every job
            // of the round has completed, or none was running when the round began.
            TAbortDispatcher Found = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                Found = DispatcherQueues[i].FindDispatcherWaitForAbortByAbortID(aAbortID);
                if (Found != null)
                {
                    return false;
                }
            }
            return true;
        }

        private bool IsPauseFinish(int aPauseID)
        {
            // Pause counterpart of IsAbortFinish.
            TPauseDispatcher Found = null;
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                Found = DispatcherQueues[i].FindDispatcherWaitForPauseByPauseID(aPauseID);
                if (Found != null)
                {
                    return false;
                }
            }
            return true;
        }
		private string GetAbortXML(string aRequestId)
        {
            // Builds <Command Name="Abort" Type="..."><RequestId>id</RequestId></Command>, with
            // Type from DatabaseTypeToStr. GetLinkUpXML and GetPauseXML build the same shape with
            // Name set to Linkup and Pause.
            System.Xml.XmlDocument lDoc = new XmlDocument();
            System.Xml.XmlNode lCommand = lDoc.CreateNode(XmlNodeType.Element, "Command", null);
            System.Xml.XmlAttribute lCommandName = lDoc.CreateAttribute("Name");

            lCommandName.Value = "Abort";
            lCommand.Attributes.Append(lCommandName);

            System.Xml.XmlAttribute lCommandType = lDoc.CreateAttribute("Type");
            lCommandType.Value = TCommonTypeChange.DatabaseTypeToStr(DatabaseType);
            lCommand.Attributes.Append(lCommandType);


            System.Xml.XmlNode lRequestId = lDoc.CreateNode(XmlNodeType.Element, "RequestId", null);
            lRequestId.InnerText = aRequestId;
            lCommand.AppendChild(lRequestId);

            lDoc.AppendChild(lCommand);
            return lDoc.InnerXml;
        }
		
		private string GetLinkUpXML(string aRequestId)
        {
            // For a LinkUp job, the RequestId is the caller's reference id held in StatusID.
            System.Xml.XmlDocument lDoc = new XmlDocument();
            System.Xml.XmlNode lCommand = lDoc.CreateNode(XmlNodeType.Element, "Command", null);
            System.Xml.XmlAttribute lCommandName = lDoc.CreateAttribute("Name");

            lCommandName.Value = "Linkup";
            lCommand.Attributes.Append(lCommandName);

            System.Xml.XmlAttribute lCommandType = lDoc.CreateAttribute("Type");
            lCommandType.Value = TCommonTypeChange.DatabaseTypeToStr(DatabaseType);
            lCommand.Attributes.Append(lCommandType);


            System.Xml.XmlNode lRequestId = lDoc.CreateNode(XmlNodeType.Element, "RequestId", null);
            lRequestId.InnerText = aRequestId;
            lCommand.AppendChild(lRequestId);

            lDoc.AppendChild(lCommand);
            return lDoc.InnerXml;
        }

        private string GetPauseXML(string aRequestId)
        {
            System.Xml.XmlDocument lDoc = new XmlDocument();
            System.Xml.XmlNode lCommand = lDoc.CreateNode(XmlNodeType.Element, "Command", null);
            System.Xml.XmlAttribute lCommandName = lDoc.CreateAttribute("Name");

            lCommandName.Value = "Pause";
            lCommand.Attributes.Append(lCommandName);

            System.Xml.XmlAttribute lCommandType = lDoc.CreateAttribute("Type");
            lCommandType.Value = TCommonTypeChange.DatabaseTypeToStr(DatabaseType);
            lCommand.Attributes.Append(lCommandType);


            System.Xml.XmlNode lRequestId = lDoc.CreateNode(XmlNodeType.Element, "RequestId", null);
            lRequestId.InnerText = aRequestId;
            lCommand.AppendChild(lRequestId);

            lDoc.AppendChild(lCommand);
            return lDoc.InnerXml;
        }



        //
        // procedure to check to tail then execute job 
        //
        private void ExecuteJobFromDispatcherQueue()
        {
            // Starts pending jobs in every queue. It does nothing while an abort or pause is
            // running. Otherwise it holds the DispatcherQueues lock for the whole pass, including
            // the engine Execute calls and the error message sent to the controller.
            TLogMessage.SendLog(LogCategory.Dispatcher, "Execute Job from dispatcher queue.");
            if (!FAborting && !FPausing)
            {
                int i;
                string aStr = "";

                lock (DispatcherQueues)
                {
                    int index;
                    for (index = 0; index <= DispatcherQueues.Count - 1; index++)
                    {
                        if (DispatcherQueues.Count != 0 && DispatcherQueues[index].ADispatcherQueue.Count != 0)
                        {
                            i = 0;
                            // A job starts when it is at the head of an idle queue or asks to run
                            // immediately. i advances only past skipped jobs. With capacity 2,
                            // nothing running and three normal jobs: the head starts (1 counted,
                            // still idle), the next becomes the head and starts (2 counted, busy),
                            // and the third waits for a completion.
                            while (i <= DispatcherQueues[index].ADispatcherQueue.Count - 1)
                            {
                                // Only execute when nothing was executing OR the job wan to exec immediately, this way we can achieve all threads are busy, and keep executing the ADHOC along with progress
                                if ((DispatcherQueues[index].IsThreadIdle() && i == 0) || DispatcherQueues[index].ADispatcherQueue[i].ExecImmediately)
                                {
                                    // A LinkUp job sends Linkup XML built from the caller's
                                    // reference id held in StatusID.
                                    if (DispatcherQueues[index].ADispatcherQueue[i].Action == TActionInDispatcher.LinkUp) // add linkup
                                    {
                                        aStr = GetLinkUpXML(DispatcherQueues[index].ADispatcherQueue[i].StatusID);
                                        // Switched to Executing and StatusID cleared, so the job
                                        // is treated as a normal running job and is found later by
                                        // the engine's id.
                                        DispatcherQueues[index].ADispatcherQueue[i].Action = TActionInDispatcher.Executing;
                                        DispatcherQueues[index].ADispatcherQueue[i].StatusID = "";
                                    }
                                    else
                                    {
                                        // Other jobs are turned into Normal XML by ObjectToXML,
                                        // and the usage delegate is told about the command.
                                        aStr = ObjectToXML(DispatcherQueues[index].ADispatcherQueue[i].Command, DispatcherQueues[index].ADispatcherQueue[i].Context, TGetXMLType.Normal);
                                        UsageStatisticsCollection(DispatcherQueues[index].ADispatcherQueue[i].Command, DispatcherQueues[index].ADispatcherQueue[i].Context);
                                    }

                                    //engine index base on something passed to engine selection delegate(object aCommand, TSQLTuningBaseCOMWrapper[] aSQLTuningBaseCOMWrapper)
                                    int suc = SQLTuningBaseCOMWrapper[GetEngineQueue(DispatcherQueues[index].ADispatcherQueue[i].Command, SQLTuningBaseCOMWrapper)].Execute(aStr);

                                    // The engine's Execute result doubles as the status id; this
                                    // one value is treated as a failure to execute.
                                    if (suc == -1879048193)
                                    {
                                        // The failure is reported without waiting and the job is
                                        // dropped; i is not advanced because the next job takes
                                        // its place.
                                        ReceiveMsgWithoutWait(DispatcherQueues[index].ADispatcherQueue[i].Command,
                                            DispatcherQueues[index].ADispatcherQueue[i].Context,
                                            Dispatcher.XML_Error_UnableToExecute);

                                        DispatcherQueues[index].ADispatcherQueue[i].Command = null;
                                        DispatcherQueues[index].ADispatcherQueue[i].Context = null;
                                        DispatcherQueues[index].ADispatcherQueue.RemoveAt(i);
                                    }
                                    else
                                    {
                                        // On success the job moves to the running list and is
                                        // filed under the returned number as a string, which is
                                        // how the engine callbacks find it.
                                        int index1 = DispatcherQueues[index].MoveDispatcherToProcess(i);

                                        // added support for more than 32768 status id, so status id start to become a string instead of int
                                        DispatcherQueues[index].ADispatcherWaitForReturn[index1].StatusID = suc.ToString();

                                        TLogMessage.SendLog(LogCategory.Dispatcher, "Execute job from dispatcher queue : " + aStr);
                                    }
                                }
                                else
                                {
                                    // Jobs that cannot start now stay queued for a later call.
                                    i++;
                                }
                            }
                        }
                    }
                }
            }
        }

        //
        // procedure execute from dispatcher queue
        //
        private void ExecuteJob(object aJob)
        {
            // Restarts a job whose completion handler supplied a new command. Unlike
            // ExecuteJobFromDispatcherQueue, it does not check queue capacity. It reuses the same
            // ADispatcher object that OnComplete has just removed from the running list.
            TLogMessage.SendLog(LogCategory.Dispatcher, "Execute Job from onCompletedHandler.");
            if (!FAborting && !FPausing)
            {
                ADispatcher Job = (ADispatcher)aJob;

                // Only Executing jobs are restarted; any other action is ignored.
                if (Job.Action == TActionInDispatcher.Executing)
                {
                    // The queue is chosen again from the new command and context, so the follow-up
                    // can land in a different queue.
                    int queueIndex = GetDispatcherQueue(Job.Command, Job.Context);
                    String jobXml = ObjectToXML(Job.Command, Job.Context, TGetXMLType.Normal);

                    // specify engine context to get return from the engine which had received data previously
                    int statusID = SQLTuningBaseCOMWrapper[GetEngineQueue(Job.Command, SQLTuningBaseCOMWrapper)].Execute(jobXml);

                    // On failure the controller gets the error and the job is not queued again.
                    if (statusID == -1879048193)
                    {
                        // Send error XML message
                        ReceiveMsgWithoutWait(Job.Command, 
                            Job.Context, 
                            Dispatcher.XML_Error_UnableToExecute);
                        return;
                    }

                    // The job is filed in the running list under the new engine id, so its next
                    // completion finds it.
                    lock (DispatcherQueues)
                    {
                        DispatcherQueues[queueIndex].ADispatcherWaitForReturn.Add(Job);
                        int index2 = DispatcherQueues[queueIndex].ADispatcherWaitForReturn.Count - 1;
                        DispatcherQueues[queueIndex].ADispatcherWaitForReturn[index2].StatusID = statusID.ToString();// added support for more than 32768 statusid, so statusid start becoming string instaed of int                        
                    }
                }
            }
        }

        private void ExecutePreProcess(object aCommand, object aMessage)
        {
            object CallingCommand = null;
            object CallingCommandContext = null;
            object ReturnCommand = null;
            string strPre = "";

            // ObjectToPreXML derives the preprocess command and context from the batch; nothing
            // runs unless both are non-null and the resulting XML is non-empty.
            ObjectToPreXML(aCommand, aMessage, out CallingCommand, out CallingCommandContext);
            if ((CallingCommand != null) && (CallingCommandContext != null))
            {
                strPre = ObjectToXML(CallingCommand, CallingCommandContext, TGetXMLType.Normal);
                if (!string.IsNullOrEmpty(strPre))
                {
                    TLogMessage.SendLog(LogCategory.Dispatcher, "Execute Preprocess XML : " + strPre);

                    // Execute runs synchronously and returns the engine's Status elements.
                    // ReturnCommand is always null here and only reaches the usage-statistics
                    // delegate.
                    ObjectToHandlePreXML(CallingCommand, CallingCommandContext, Execute(CallingCommand, ReturnCommand, strPre));
                }
            }
        }

        #endregion Private move Zone


        #region public move zone 
        // a procedure to add node with linkup type to the dispatcher
        public void AddWorkToDispatcherLinkUp(
            string[][] aConnectionProfile,
            object[] aCommand,
            object[] aContext,
            string[] aRefID,
            bool aExecImmediately
            )
        {
            // Queues LinkUp jobs, one per connection profile; aCommand, aContext and aRefID must
            // have at least as many entries as aConnectionProfile.
            TLogMessage.SendLog(LogCategory.Dispatcher, "AddWorkToDispatcherLinkUp.");

            int index;

            // filter out bad connection string, and return back the connection string that is valid/filter duplicate as well
            var ValidConnectionList = CheckConnectionBeforeAddToDispatcher(aConnectionProfile);

            for (int i = 0; i < aConnectionProfile.Length; i++)
            {
                // bError starts true and is set false when a non-empty entry is missing from the
                // valid list, so true here means the profile passed and the job is queued.
                bool bError = true;

                for (int j = 0; j < aConnectionProfile[i].Length; j++)
                {

                    if (ValidConnectionList.IndexOf(aConnectionProfile[i][j]) < 0
                        && aConnectionProfile[i][j] != ""
                        && aConnectionProfile[i][j] != null)
                    {
                        bError = false;
                    }

                }

                if (bError)
                {
                    TLogMessage.SendLog(LogCategory.Dispatcher, "Add link up job to dispatcher queue : " + aCommand[i].ToString());

                    ADispatcher NewJob = new ADispatcher();
                    NewJob.ConnectionProfile = aConnectionProfile[i];
                    NewJob.Command = aCommand[i];
                    NewJob.Context = aContext[i];
                    NewJob.Action = TActionInDispatcher.LinkUp;
                    NewJob.ExecImmediately = aExecImmediately;
                    NewJob.StatusID = aRefID[i]; // used to track each message sent to UI

                    // The job goes straight into a dispatcher queue; no adder thread is involved.
                    index = GetDispatcherQueue(NewJob.Command, NewJob.Context);

                    lock (DispatcherQueues)
                    {
                        DispatcherQueues[index].ADispatcherQueue.Add(NewJob);
                    }

                    TLogMessage.SendLog(LogCategory.Dispatcher, "Start to send Wait to controller...");
                    // The Wait is sent synchronously for each job before the next profile is
                    // examined.
                    ReceiveMsgAndWait(NewJob.Command, NewJob.Context, Dispatcher.XML_Wait);
                    TLogMessage.SendLog(LogCategory.Dispatcher, "End to send Wait to controller.");                    
                }
                else
                {
                    // A profile with a rejected connection is answered with Invalid and never
                    // queued.
                    ReceiveMsgAndWait(aCommand[i], aContext[i], Dispatcher.XML_Invalid);
                }
            }

            // Tries to start the newly queued jobs at once.
            ExecuteJobFromDispatcherQueue();
        }
        // a procedure to add node into the dispatcher
        public void AddWorkToDispatcher(
            string[] aConnectionProfile,
            object[] aCommand,
            object[] aContext,
            bool aExecImmediately,
            bool aHasPreProcess,
            int aPreProcessBatchSize
            )
        {
            // Wraps each connection string in its own one-entry profile and forwards to the
            // jagged-array overload.
            string[][] newConnectionProfile = new string[aConnectionProfile.Length][];
            for (int i = 0; i < aConnectionProfile.Length; i++)
            {
                newConnectionProfile[i] = new string[1];
                newConnectionProfile[i][0] = aConnectionProfile[i];
            }
            AddWorkToDispatcher(newConnectionProfile, aCommand, aContext, aExecImmediately, aHasPreProcess, aPreProcessBatchSize);
        }
        public void AddWorkToDispatcher(
            string[][] aConnectionProfile,
            object[] aCommand,
            object[] aContext,
            bool aExecImmediately,
            bool aHasPreProcess,
            int aPreProcessBatchSize
            )
        {
            // Builds the job list, hands it to a new adder thread, and returns once the adder has
            // handed over its first job or batch.
            TLogMessage.SendLog(LogCategory.Dispatcher, "AddWorkToDispatcher.");

            // The batch size is checked only when preprocess is requested; without preprocess the
            // adder ignores it.
            if (aHasPreProcess == true && aPreProcessBatchSize <= 0)
            {
                throw new Exception("aPreProcessBatchSize must be greater than 0.");
            }

            var ValidConnectionList = CheckConnectionBeforeAddToDispatcher(aConnectionProfile);
            bool bExcuteConnectionIsOK;
            List<ADispatcher> CommandList = new List<ADispatcher>();

            for (int i = 0; i < aConnectionProfile.Length; i++)
            {
                bExcuteConnectionIsOK = true;
                // A profile fails when any non-empty entry is absent from the valid list. The job
                // is still created, marked with ConnectCheckedOK false, so the adder can answer it
                // with Invalid in order.
                for (int j = 0; j < aConnectionProfile[i].Length; j++)
                {
                    if (ValidConnectionList.IndexOf(aConnectionProfile[i][j]) < 0
                        && aConnectionProfile[i][j] != ""
                        && aConnectionProfile[i][j] != null)
                    {
                        bExcuteConnectionIsOK = false;
                    }
                }
                ADispatcher NewJob = new ADispatcher();
                NewJob.ConnectionProfile = aConnectionProfile[i];
                NewJob.Command = aCommand[i];
                NewJob.Context = aContext[i];
                NewJob.Action = TActionInDispatcher.Executing;
                NewJob.ExecImmediately = aExecImmediately;
                NewJob.ConnectCheckedOK = bExcuteConnectionIsOK;
                CommandList.Add(NewJob);
            }

            // remove a queue that is not working, and push a work to the work queue
            FAddWorkThreadList.RemoveUnworkQueue();

            // The preprocess settings must be set before SetCommandList starts the thread that
            // reads them.
            TAddWorkQueue AddWorkQueue = new TAddWorkQueue(this);
            AddWorkQueue.HasPreprocess = aHasPreProcess;
            AddWorkQueue.PreProcessBatchSize = aPreProcessBatchSize;

            FAddWorkThreadList.PushAddWorkQueue(AddWorkQueue);
            // After push the queue need to wait for it to be set completely, e.g.: FIsWorking could be checked for this propose.
            AddWorkQueue.BeginWaitForWorking();
            try
            {
                // Starts the adder thread. Because the counter was raised first, the adder parks
                // after its first hand-over until EndWaitForWorking runs.
                AddWorkQueue.SetCommandList(CommandList);
                // Processes window messages while waiting. An empty job list still ends the wait,
                // because the adder sets IsWorking after its loop even when there was nothing to
                // do.
                while (AddWorkQueue.IsWorking == false)// wait until AddWorkQueue is working
                {
                    Application.DoEvents();
                }
            }
            finally
            {
                // Releases the parked adder even if the wait threw.
                AddWorkQueue.EndWaitForWorking();
            }           
        }

        public bool IsAllConnectionFine(string[] aConnectionProfile)
        {
            // Applies the same validity rule as AddWorkToDispatcher without queuing anything. An
            // empty array returns true, and so does a single empty string, since the check then
            // returns a list holding the empty string.
            string[][] newConnectionProfile = new string[aConnectionProfile.Length][];
            for (int i = 0; i < aConnectionProfile.Length; i++)
            {
                newConnectionProfile[i] = new string[1];
                newConnectionProfile[i][0] = aConnectionProfile[i];
            }

            var ValidConnectionList = CheckConnectionBeforeAddToDispatcher(newConnectionProfile);
            for (int i = 0; i < newConnectionProfile.Length; i++)
            {
                for (int j = 0; j < newConnectionProfile[i].Length; j++)
                {
                    if (ValidConnectionList.IndexOf(newConnectionProfile[i][j]) < 0
                        && newConnectionProfile[i][j] != String.Empty
                        && newConnectionProfile[i][j] != null)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        // procedure hooked to engine for dispatching progress event in order, right the way to pass all of the message until the waiting status changed to xxx
        public void OnSplitProgress(string aXml)
        {
            // Entry point for the engine's dispatch progress callback. It filters exception and
            // control messages, then hands job messages to OnProgress on the calling thread.
            TLogMessage.SendLog(LogCategory.Dispatcher, "OnProgress : " + aXml);

            // Messages that TErrHandler.HandleExceptionXML recognises go no further.
            if (TErrHandler.HandleExceptionXML(aXml))
            {
                return;
            }

            TErrHandler.HandleErrorXML(aXml, ProcessUpdateActiveTab);

            // Reserved ids -1 and -2 are forwarded with a null command and context instead of
            // being matched to a job.
            string StatusID = GetStatusID(aXml);

            // -1 is linkup control message, pass it through.
            if (StatusID == "-1")
            {
                ReceiveMsgAndWait(null, null, aXml);
                return; // linkup done
            }

            // -2 is engine independent messages e.g.: ESCM which needs to pass progress into client. 
            if (StatusID == "-2")
            {
                TLogMessage.SendLog(LogCategory.Dispatcher, "-2 progress received, passing it through.");
                ReceiveMsgAndWait(null, null, aXml);
                return;
            }    

            TLogMessage.SendLog(LogCategory.Dispatcher, "Put dispatch progress message to queue.");
            TXmlMessage msgXml = new TXmlMessage(TMsgType.mtProgress, aXml);
            OnProgress(aXml);
        }


        // procedure hooked to engine for dispatching progress event in order, right the way to pass all of the message until the waiting status changed to xxx
        public void OnProgress(string message)
        {
            // Looks the job up in the running, abort and pause lists, in that order, without
            // removing it. The message goes to the controller, then to OnProgressHandle with the
            // action of the list where the job was found.
            string StatusID = Dispatcher.GetStatusID(message);// operate repetitively on the same string

            bool DispatchedSucceed = false;// flag to know if it dispatched successfully

            int retryCount = 0;
            // Gives up after 10 misses, each followed by a 1 s sleep, so an unmatched message
            // holds the calling thread for about 10 seconds and is then dropped.
            while (DispatchedSucceed == false && retryCount < 10)
            {
                DispatchedSucceed = true; // default to true, then if not found, will be set to false

                ADispatcher ReturnDispatcher = null;
                TAbortDispatcher AbortDispatcher = null;
                TPauseDispatcher PauseDispatcher = null;


                // Each search takes the lock separately; the delegates are called outside it.
                lock (DispatcherQueues)
                {
                    ReturnDispatcher = SearchReturnedDispatcherByStatusID(StatusID);
                }

                if (ReturnDispatcher != null)
                {
                    // The controller receives the raw message first, then OnProgressHandle gets it
                    // with the Executing action.
                    ReceiveMsgAndWait(ReturnDispatcher.Command, ReturnDispatcher.Context, message);
                    OnProgressHandle(ReturnDispatcher.Command, ReturnDispatcher.Context, message, TActionInDispatcher.Executing);
                }
                else
                {
                    lock (DispatcherQueues)
                    {
                        AbortDispatcher = SearchAbortDispatcherQueueByStatusID(StatusID);
                    }

                    if (AbortDispatcher != null)
                    {
                        ReceiveMsgAndWait(AbortDispatcher.Command, AbortDispatcher.Context, message);
                        OnProgressHandle(AbortDispatcher.Command, AbortDispatcher.Context, message, TActionInDispatcher.Aborting);
                    }
                    else
                    {
                        lock (DispatcherQueues)
                        {
                            PauseDispatcher = SearchPauseDispatcherQueueByStatusID(StatusID);
                        }

                        if (PauseDispatcher != null)
                        {
                            ReceiveMsgAndWait(PauseDispatcher.Command, PauseDispatcher.Context, message);
                            OnProgressHandle(PauseDispatcher.Command, PauseDispatcher.Context, message, TActionInDispatcher.Pausing);
                        }
                        else
                        {//retry
                            Thread.Sleep(1000); // unable to dispatch probably because the StatusID have not been updated yet
                            DispatchedSucceed = false;
                            retryCount = retryCount + 1;
                        }
                    }
                }
            }
        }

        // A procedure hooked to engine for dispatching complete event in order, right the way to pass all of the message until the waiting status changed to xxx
        public void OnSplitComplete(string aXml)
        {
            // Same control-id handling as OnSplitProgress, but with no exception or error
            // screening, before calling OnComplete.
            TLogMessage.SendLog(LogCategory.Dispatcher, "OnComplete : " + aXml);

            string StatusID = GetStatusID(aXml);

            // -1 is linkup control message, pass it through.
            if (StatusID == "-1")
            {
                ReceiveMsgAndWait(null, null, aXml);
                return; // linkup done, quit from here.
            }

            // -2 is engine independent messages e.g.: ESCM which needs to pass progress into client. 
            if (StatusID == "-2")
            {
                TLogMessage.SendLog(LogCategory.Dispatcher, "Engine Linkup command recevied, but progress event already constructed before switching of request ID.");
                TLogMessage.SendLog(LogCategory.Dispatcher, "-2 complete received, passing it through.");
                ReceiveMsgAndWait(null, null, aXml);
                return;
            }

            TLogMessage.SendLog(LogCategory.Dispatcher, "Put dispatch complete message to queue.");
            TXmlMessage msgXml = new TXmlMessage(TMsgType.mtComplete, aXml);
            OnComplete(aXml);
        }

        // the onComplete procedure that hook to the engine , all the complete event of the engine will call this procedure
        public void OnComplete(string message)
        {
            // Removes the job from whichever list holds it and finishes it, searching running,
            // abort, pause, then the ids of this dispatcher's own abort and pause commands.
            // Afterwards, whether or not the message matched, it tries to start queued jobs, since
            // a slot may have freed.
            string StatusID = Dispatcher.GetStatusID(message);

            bool DispatchedSucceed = false;// flag indicate that if any of the dispatcher have dispatched the message.
            

            int retryCount = 0;
            // Same retry rule as OnProgress: up to 10 attempts, 1 s apart.
            while (DispatchedSucceed == false && retryCount < 10)
            {
                DispatchedSucceed = true; // default set to true, then if not found any status id, set to false and loop again.

                ADispatcher ReturnDispatcher = null;
                TAbortDispatcher AbortDispatcher = null;
                int AbortID;
                TPauseDispatcher PauseDispatcher;
                int PauseID;

                // try to pop a dispatcher from wait queue
                lock (DispatcherQueues)
                {
                    // A pop, unlike the search in OnProgress, so the job stops counting towards
                    // queue capacity.
                    ReturnDispatcher = PopReturnedDispatcherByStatusID(StatusID);
                }

                // the message is come from wait queue, not from last message that does not return anything.
                if (ReturnDispatcher != null)
                {
                    TLogMessage.SendLog(LogCategory.Dispatcher, "Dispatcher found from wait queue : " + message);

                    ReceiveMsgAndWait(ReturnDispatcher.Command, ReturnDispatcher.Context, message);
                    // OnCompleteHandle receives Command and Context by reference; leaving Command
                    // non-null means there is a follow-up command to run for the same job.
                    OnCompleteHandle(ref ReturnDispatcher.Command, ref ReturnDispatcher.Context, message, TActionInDispatcher.Executing);

                    if (ReturnDispatcher.Command != null)
                    {
                        TLogMessage.SendLog(LogCategory.Dispatcher, "OnCompleteHandle find an other command to execute.");
                        // The follow-up starts at once through ExecuteJob, reusing this job
                        // object.
                        ExecuteJob(ReturnDispatcher);
                    }
                }
                else
                {
                    lock (DispatcherQueues)
                    {
                        AbortDispatcher = PopAbortDispatcherByStatusID(StatusID);
                    }

                    if (AbortDispatcher != null)
                    {
                        TLogMessage.SendLog(LogCategory.Dispatcher, "Dispatcher found from abort queue : " + message);
                        ReceiveMsgAndWait(AbortDispatcher.Command, AbortDispatcher.Context, message);
                        // The job's own completion is handled with the Aborting action.
                        OnCompleteHandle(ref AbortDispatcher.Command, ref AbortDispatcher.Context, message, TActionInDispatcher.Aborting);

                        // The abort round id links every job that one abort call moved aside.
                        AbortID = AbortDispatcher.AbortingID;

                        // no more work
                        if (IsAbortFinish(AbortID))
                        {
                            // When this was the last job of the round, the originator of the abort
                            // receives XML_Abort, and that completion is handled with the
                            // Executing action.
                            ReceiveMsgAndWait(AbortDispatcher.AbortCommand, AbortDispatcher.AbortContext, XML_Abort);
                            OnCompleteHandle(ref AbortDispatcher.AbortCommand, ref AbortDispatcher.AbortContext, XML_Abort, TActionInDispatcher.Executing);
                        }
                    }
                    else
                    {
                        lock (DispatcherQueues)
                        {
                            PauseDispatcher = PopPauseDispatcherByStatusID(StatusID);
                        }                        

                        if (PauseDispatcher != null)
                        {
                            TLogMessage.SendLog(LogCategory.Dispatcher, "Dispatcher found from pause queue : " + message);                            
                            // Unlike running and abort completions, the job's own message is not
                            // sent to ReceiveMsgAndWait; only OnCompleteHandle sees it.
                            OnCompleteHandle(ref PauseDispatcher.Command, ref PauseDispatcher.Context, message, TActionInDispatcher.Pausing);
                            PauseID = PauseDispatcher.PauseID;

                            // no more work
                            if (IsPauseFinish(PauseID))
                            {
                                // Last job of the pause request: the pause originator receives
                                // XML_Pause.
                                ReceiveMsgAndWait(PauseDispatcher.PauseCommand, PauseDispatcher.PauseContext, XML_Pause);
                                OnCompleteHandle(ref PauseDispatcher.PauseCommand, ref PauseDispatcher.PauseContext, XML_Pause, TActionInDispatcher.Executing);
                            }
                        }
                        else if (FListAbortPauseStatusID.IndexOf(StatusID) != -1)
                        {
                            // Completion of an abort or pause command sent by this dispatcher:
                            // consumed once and not forwarded.
                            FListAbortPauseStatusID.Remove(StatusID);
                        }
                        else
                        {//retry
                            Thread.Sleep(1000); //unable to dispatch probably because the StatusID have not been updated yet
                            DispatchedSucceed = false;
                            retryCount = retryCount + 1;
                        }
                    }
                }
            }

            TLogMessage.SendLog(LogCategory.Dispatcher, "OnComplete - Finished.");

            ExecuteJobFromDispatcherQueue();
        }

        // a procedure for managed XML to execute into execution engine
        public List<string> Execute(Object aCommand, Object bMessage, string aMessage)
        {
            // Runs one XML command synchronously through the engine's non-dispatch path and
            // returns the Status elements it wrote. Calls are serialised by locking
            // FWaitForStatusID.
            lock (FWaitForStatusID)//lock execution requests      
            {
                string strWaitingDataQueue = "";
                int strSql;
                List<string> RetMsg;

                // bMessage is only passed to the usage-statistics delegate.
                UsageStatisticsCollection(aCommand, bMessage);
                strSql = SQLTuningBaseCOMWrapper[GetEngineQueue(aCommand, SQLTuningBaseCOMWrapper)].ExecuteNonDispatch(aMessage);

                // The same failure value as in dispatching; the caller receives a one-item list
                // holding the error XML.
                if (strSql == -1879048193)
                {
                    RetMsg = new List<string>(0);
                    RetMsg.Add(Dispatcher.XML_Error_UnableToExecute);
                    return RetMsg;
                }

                // The returned number names the result file in the temp folder: 123 gives
                // qso123.tmp there.
                strWaitingDataQueue = System.IO.Path.GetTempPath() + "qso" + strSql + ".tmp";// the file holding the result data

                RetMsg = new List<string>(0);
                string bs = string.Empty;
                try
                {
                    using (XmlReader r = XmlReader.Create(strWaitingDataQueue))
                    {
                        // Nothing is returned unless the file has an XMLList node; after that,
                        // every Status element read is collected.
                        if (TXMLOperator.gotoNode(r, "XMLList") == true)
                        {
                            while (r.Read()) // read nodes repeatedly until it read the other node besides status
                            {
                                // ReadOuterXml moves the reader past the element, so this inner
                                // loop consumes consecutive Status siblings without calling Read.
                                while (r.NodeType == XmlNodeType.Element && r.Name == "Status")
                                {
                                    bs = r.ReadOuterXml();// each r.read will cause caller util move to next element position
                                    // Status elements that HandleExceptionXML recognises are left
                                    // out of the result.
                                    if (TErrHandler.HandleExceptionXML(bs) == false)
                                    {
                                        RetMsg.Add(bs);
                                    }
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // Any failure to open or read the file yields a single no-return error, and
                    // the file is left in place.
                    RetMsg.Add(Dispatcher.XML_Error_NoReturn);
                    return RetMsg;
                }

                // The file is deleted only after a successful read.
                File.Delete(strWaitingDataQueue);
                // Tries to start queued jobs; this does nothing while an abort or pause is in
                // progress.
                ExecuteJobFromDispatcherQueue();
                return RetMsg;
            }
        }

        // A procedure for execution XML string with return, and with dispatcher holding non-dispatched commands
        // The reason of not put the context and command into dispatcher is complicate, 
        // The dispatcher can pause the job, but cannot pause the non dispatcher string executed.
        // the dispacther stop adding execution job, ans clear all waiting execution job currently in dispatcher.
        public void AbortRequestReturnWithNonDisp(object aCommand, object aMessage)
        {
            // Aborts selected work. Running jobs get an abort command and wait in the abort list;
            // selected pending jobs are passed to DoAbortHanleRequest. Order: take mut, set
            // FAborting, pause every adder, draw a new abort id, process each queue, filter the
            // adder command lists, then report completion if nothing is left running.
            TLogMessage.SendLog(LogCategory.Dispatcher, "AbortRequestReturn - Start...");
            TAbortDispatcher Dispatcher = null; // object to add abortreturn

            mut.WaitOne();
                        
            // Blocks ExecuteJobFromDispatcherQueue and ExecuteJob until the finally block.
            FAborting = true;

            //stop working of all add to queue.
            FAddWorkThreadList.StopAddWorkThread();

            // generate the abortid
            int AbortID = NewUniqueAbortID();

            try
            {
                for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
                {
                    int j = 0;

                    // CheckAbortRequest sees the running list first. Afterwards, any entry whose
                    // Action is neither Executing nor LinkUp is treated as selected for abort.
                    lock (DispatcherQueues)
                    {
                    // check if any need to abortreturn
                    CheckAbortRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherWaitForReturn);
                    #region Process abort return  - done with the prebulk part
                    while (j < DispatcherQueues[i].ADispatcherWaitForReturn.Count)
                    {
						// to add to abortreturn - no need to abort returnable, so only # need abortreturn
						if (DispatcherQueues[i].ADispatcherWaitForReturn[j].Action != TActionInDispatcher.Executing && DispatcherQueues[i].ADispatcherWaitForReturn[j].Action != TActionInDispatcher.LinkUp)
                        {
                            // The abort command names the job's status id. The id the engine
                            // returns for the abort command itself is remembered so OnComplete can
                            // consume that reply.
                            int suc = SQLTuningBaseCOMWrapper[GetEngineQueue(DispatcherQueues[i].ADispatcherWaitForReturn[j].Command, SQLTuningBaseCOMWrapper)].Execute(GetAbortXML(DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID));
                            FListAbortPauseStatusID.Add(suc.ToString());
                            Dispatcher = new TAbortDispatcher();
                            
                            Dispatcher.Command = DispatcherQueues[i].ADispatcherWaitForReturn[j].Command;
                            Dispatcher.ConnectionProfile = DispatcherQueues[i].ADispatcherWaitForReturn[j].ConnectionProfile;
                            Dispatcher.Context = DispatcherQueues[i].ADispatcherWaitForReturn[j].Context;
                            Dispatcher.StatusID = DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID;
                            
                            // The abort entry records which abort command and context to answer
                            // when the round finishes.
                            Dispatcher.AbortCommand = aCommand;
                            Dispatcher.AbortContext = aMessage;

                            Dispatcher.AbortingID = AbortID;

                            // NeedToWait makes the entry count towards queue capacity in
                            // IsThreadIdle until its completion arrives.
                            Dispatcher.NeedToWait = true;

                            DispatcherQueues[i].ADispatcherWaitForAbort.Add(Dispatcher);
                            // j is not advanced after a removal because the next entry takes this
                            // position.
                            DispatcherQueues[i].ADispatcherWaitForReturn.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    } 
                    #endregion


                    }

                    ADispatcher CommandAbortQueue = null;
                    List<ADispatcher> DispatcherAbortList = new List<ADispatcher>(0);
                    // The pending list is handled after the lock is released; selected jobs are
                    // removed and collected for DoAbortHanleRequest rather than sent to the
                    // engine.
                    CheckAbortRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherQueue);

                    j = 0;

                    #region Process abort execute, the any request that have not yet been execute fo abort reason
                    while (j < DispatcherQueues[i].ADispatcherQueue.Count)
                    {
                        // execute directly if not yet execute
                        if (DispatcherQueues[i].ADispatcherQueue[j].Action != TActionInDispatcher.Executing && DispatcherQueues[i].ADispatcherQueue[j].Action != TActionInDispatcher.LinkUp)
                        {
                            CommandAbortQueue = DispatcherQueues[i].ADispatcherQueue[j];
                            DispatcherQueues[i].ADispatcherQueue[j] = null;
                            DispatcherAbortList.Add(CommandAbortQueue);
                            DispatcherQueues[i].ADispatcherQueue.RemoveAt(j);                            
                        }
                        else                        {
                            j++;
                        }
                    } 
                    #endregion

                    // Called once per queue, with an empty list when nothing was selected.
                    DoAbortHanleRequest(DispatcherAbortList);// execute the abortnoreturn job

                }
                
                // restart working for add to queue
		        // REset handler to false - so we can continue submitting new request as before.
                int i1 = 0;
                FAddWorkThreadList.RemoveUnworkQueue();// remove unwork queue before process the queue
                // Each adder's pending command list is filtered with the same selection rule; the
                // adders are paused, so their lists stay unchanged meanwhile.
                for(;i1<FAddWorkThreadList.QueueList.Count ;i1++)
                {
                    TAddWorkQueue AddThreadObject = FAddWorkThreadList.QueueList[i1];
                    List<ADispatcher> CommandList = AddThreadObject.DispatcherCommandList;
					// remove non-executable AND non-linkub request from headin to command list
                    CheckAbortRequest(aCommand, aMessage, CommandList);
                    int j1 = 0;
                    while (j1 < CommandList.Count)
                    {
                        if (CommandList[j1].Action != TActionInDispatcher.Executing && CommandList[j1].Action != TActionInDispatcher.LinkUp)
                        {
                            CommandList.RemoveAt(j1);
                        }
                        else
                        {
                            j1++;
                        }
                    }
                }

                // If no job from this round is still running, the abort completes at once;
                // otherwise OnComplete sends XML_Abort when the last one finishes.
                if (IsAbortFinish(AbortID))
                {
                    object aKillCommand = new object();
                    object aKillMessage = new object();
                    aKillCommand = aCommand;
                    aKillMessage = aMessage;
                    ReceiveMsgAndWait(aKillCommand, aKillMessage, XML_Abort);
                    OnCompleteHandle(ref aKillCommand, ref aKillMessage, XML_Abort, TActionInDispatcher.Aborting);
                    
                }
            }
            finally
            {
                // The adders resume and dispatching restarts whether or not the body threw; mut is
                // released before queued jobs are started.
                FAddWorkThreadList.ResumeAddWorkThread();
                FAborting = false;
                mut.ReleaseMutex();
                ExecuteJobFromDispatcherQueue();

                TLogMessage.SendLog(LogCategory.Dispatcher, "AbortRequestReturn - Completed...");
            }
        }

        /// <summary>
        /// Same flow as AbortRequestReturnWithNonDisp, except that selected pending jobs are
        /// converted to abort XML and run synchronously through Execute instead of going to
        /// DoAbortHanleRequest.
        /// </summary>
        public void AbortRequestReturn(object aCommand, object aMessage)
        {
            TLogMessage.SendLog(LogCategory.Dispatcher, "AbortRequestReturn - Start...");
            TAbortDispatcher Dispatcher = null;
            List<string> ExecuteReturnList = new List<string>(0);
            object FObjectToExecute = null;

            mut.WaitOne();

            FAborting = true;

            FAddWorkThreadList.StopAddWorkThread();

            //generate the abortid
            int AbortID = NewUniqueAbortID();
            try
            {
                for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
                {
                    int j = 0;
                    lock (DispatcherQueues)
                    {
                    // check abortreturn request
                    CheckAbortRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherWaitForReturn);
                    while (j < DispatcherQueues[i].ADispatcherWaitForReturn.Count)
                    {
                        // to add to abortreturn
                        if (DispatcherQueues[i].ADispatcherWaitForReturn[j].Action != TActionInDispatcher.Executing && DispatcherQueues[i].ADispatcherWaitForReturn[j].Action != TActionInDispatcher.LinkUp)
                        {
                            int suc = SQLTuningBaseCOMWrapper[GetEngineQueue(DispatcherQueues[i].ADispatcherWaitForReturn[j].Command,SQLTuningBaseCOMWrapper)].Execute(
                                GetAbortXML(DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID));
                            FListAbortPauseStatusID.Add(suc.ToString());
                            Dispatcher = new TAbortDispatcher();

                            Dispatcher.Command = DispatcherQueues[i].ADispatcherWaitForReturn[j].Command;
                            Dispatcher.ConnectionProfile = DispatcherQueues[i].ADispatcherWaitForReturn[j].ConnectionProfile;
                            Dispatcher.Context = DispatcherQueues[i].ADispatcherWaitForReturn[j].Context;
                            Dispatcher.StatusID = DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID;

                            Dispatcher.AbortCommand = aCommand;
                            Dispatcher.AbortContext = aMessage;

                            Dispatcher.AbortingID = AbortID;

                            Dispatcher.NeedToWait = true;

                            DispatcherQueues[i].ADispatcherWaitForAbort.Add(Dispatcher);
                            DispatcherQueues[i].ADispatcherWaitForReturn.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }
                    }

                    CheckAbortRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherQueue);

                    #region Process the queues that have not been execute for the Abort QUEUE or Pause QUEUES.

                    ADispatcher Job = null;

                    j = 0; // process abortexecute, which will clear all of the unexecute which the abortreturn executed in previous abort procedure
                    while (j < (DispatcherQueues[i].ADispatcherQueue.Count))
                    {
                        if (DispatcherQueues[i].ADispatcherQueue[j].Action != TActionInDispatcher.Executing && DispatcherQueues[i].ADispatcherQueue[j].Action != TActionInDispatcher.LinkUp)
                        {
                            // The job is removed first, then its Abort XML is built; an empty or
                            // null result drops the job without telling the controller.
                            Job = DispatcherQueues[i].ADispatcherQueue[j];

                            string aStr;

                            DispatcherQueues[i].ADispatcherQueue.RemoveAt(j);
                            aStr = ObjectToXML(Job.Command, Job.Context, TGetXMLType.Abort);
                            if (aStr != "" && aStr != null)
                            {
                                TLogMessage.SendLog(LogCategory.Dispatcher, "Abort command : " + aStr);
                                // Execute runs while FAborting is set, so its closing
                                // ExecuteJobFromDispatcherQueue call starts nothing. Each returned
                                // Status element goes to that job's controller.
                                ExecuteReturnList = Execute(Job.Command, FObjectToExecute, aStr);
                                foreach (string aStr1 in ExecuteReturnList)
                                {
                                    TLogMessage.SendLog(LogCategory.Dispatcher, "Abort Result : " + aStr1);
                                    ReceiveMsgAndWait(Job.Command, Job.Context, aStr1);
                                }
                            }
                        } 
                        else
                        {
                            j++;
                        }
                    }
                    #endregion Process the queues that have not been execute for the Abort QUEUE or Pause queues.
                }

                // reset handler to false - so we can continue submitting new request as before.
                int i1=0;
                FAddWorkThreadList.RemoveUnworkQueue();// remove unwork queue before process the queue
                for (;i1<FAddWorkThreadList.QueueList.Count;i1++)
                {
                    TAddWorkQueue AddThreadObject = FAddWorkThreadList.QueueList[i1];
                    List<ADispatcher> CommandList = AddThreadObject.DispatcherCommandList;
                    CheckAbortRequest(aCommand, aMessage, CommandList);
                    int j1 = 0;
                    while (j1 < CommandList.Count)
                    {
                        if (CommandList[j1].Action != TActionInDispatcher.Executing && CommandList[j1].Action != TActionInDispatcher.LinkUp)
                        {
                            CommandList.RemoveAt(j1);
                        }
                        else
                        {
                            j1++;
                        }
                    }
                }

                // Same completion rule as in AbortRequestReturnWithNonDisp.
                if (IsAbortFinish(AbortID))
                {
                    object aKillCommand = new object();
                    object aKillMessage = new object();
                    aKillCommand = aCommand;
                    aKillMessage = aMessage;
                    ReceiveMsgAndWait(aKillCommand, aKillMessage, XML_Abort);
                    OnCompleteHandle(ref aKillCommand, ref aKillMessage, XML_Abort, TActionInDispatcher.Aborting);
                }
            }
            finally
            {
                FAddWorkThreadList.ResumeAddWorkThread();
                FAborting = false;
                mut.ReleaseMutex();
                ExecuteJobFromDispatcherQueue();
                TLogMessage.SendLog(LogCategory.Dispatcher, "AbortRequestReturn - Completed...");
            }
        }

        /// <summary>
        /// Aborts without waiting for results. Selected running jobs get an abort command and are
        /// removed outright, with no abort id and no abort-list entry. Selected pending jobs are
        /// simply removed. No XML_Abort is sent.
        /// </summary>
        public void AbortNoReturn(object aCommand, object aMessage)
        {
            mut.WaitOne();
            FAborting = true;
            FAddWorkThreadList.StopAddWorkThread();

            try
            {         
                #region Process Dispatcher QUEUE (wait that have not been execute for the return and execute).
                for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
                {
                    int j = 0;
                    lock (DispatcherQueues)
                    {
                    CheckAbortRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherWaitForReturn);
                    while (j < DispatcherQueues[i].ADispatcherWaitForReturn.Count)
                    {
                        if (DispatcherQueues[i].ADispatcherWaitForReturn[j].Action != TActionInDispatcher.Executing && DispatcherQueues[i].ADispatcherWaitForReturn[j].Action != TActionInDispatcher.LinkUp)
                        {   
                            // The engine's return value is not used here.
                            SQLTuningBaseCOMWrapper[GetEngineQueue(DispatcherQueues[i].ADispatcherWaitForReturn[j].Command,SQLTuningBaseCOMWrapper)].Execute(GetAbortXML(
                                DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID));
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
                        if (DispatcherQueues[i].ADispatcherQueue[j].Action != TActionInDispatcher.Executing && DispatcherQueues[i].ADispatcherQueue[j].Action != TActionInDispatcher.LinkUp)
                        {
                            // Selected pending jobs are discarded without any message.
                            DispatcherQueues[i].ADispatcherQueue.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }

                } 
                #endregion Process Dispatcher Queue (wait that have not been execute for the return and execute).



                // reset handler to false - so we can continue submitting new request as before.
                int i1 = 0;
                FAddWorkThreadList.RemoveUnworkQueue();// remove unwork queue before process the queue
                for(;i1<FAddWorkThreadList.QueueList.Count ;i1++)
                {
                    TAddWorkQueue AddThreadObject = FAddWorkThreadList.QueueList[i1];
                    List<ADispatcher> CommandList = AddThreadObject.DispatcherCommandList;
                    CheckAbortRequest(aCommand, aMessage, CommandList);
                    int j1 = 0;
                    while (j1 < CommandList.Count)
                    {
                        if (CommandList[j1].Action != TActionInDispatcher.Executing && CommandList[j1].Action != TActionInDispatcher.LinkUp)
                        {
                            CommandList.RemoveAt(j1);
                        }
                        else
                        {
                            j1++;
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

                TLogMessage.SendLog(LogCategory.Dispatcher, "AbortNoReturn - Completed...");
            }
        }

        // to check the dispatcher queue is empty or not
        public bool AnyJobWaitInDispatcherList()
        {            
            // True while any queue has pending, running or aborting entries; paused entries do not
            // count.
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                if (DispatcherQueues[i].IsAnyJobInDispatcher())
                {
                    return true;
                }
            }
            return false;
        }

        // to check the dispatcher abort queue is empty or not
        public bool AnyAbortWaitInDispatcherList()
        {
            // True while any queue still waits for an aborted job to complete.
            for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
            {
                if (DispatcherQueues[i].IsAnyAbortInDispatcher())
                {
                    return true;
                }
            }
            return false;
        }

        public void PauseRequestReturn(object aCommand, object aMessage)
        {
            // Pauses jobs whose Action CheckPauseRequest set to Pausing. Unlike the abort methods,
            // it neither takes mut nor pauses the adder threads; FPausing alone keeps new jobs
            // from starting.
            TLogMessage.SendLog(LogCategory.Dispatcher, "PauseRequestReturn - Start...");
            FPausing = true;

            int PauseID = NewUiquePauseID();
            TPauseDispatcher Dispatcher = null;
            List<string> ExecuteReturnList = new List<string>(0);
            object FObjectToExecute = null;

            try
            {

                for (int i = 0; i <= DispatcherQueues.Count - 1; i++)
                {
                    int suc;
                    String DispatcherStatusId;

                    // Running jobs marked Pausing get a pause command, their reply id is
                    // remembered for OnComplete, and they move to the pause list tagged with this
                    // PauseID.
                    lock (DispatcherQueues)
                    {
                        //if return part of pause request
                        CheckPauseRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherWaitForReturn);
                        int j = 0;
                        while (j < DispatcherQueues[i].ADispatcherWaitForReturn.Count)
                        {
						    // Reminding to pause returnable request
                            if (DispatcherQueues[i].ADispatcherWaitForReturn[j].Action == TActionInDispatcher.Pausing)
                            {						
							    // going to pause the request
                                suc = SQLTuningBaseCOMWrapper[GetEngineQueue(DispatcherQueues[i].ADispatcherWaitForReturn[j].Command, SQLTuningBaseCOMWrapper)].Execute(GetPauseXML(DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID));
                                FListAbortPauseStatusID.Add(suc.ToString());
								
								// sockoff the request into wait request and move 
                                Dispatcher = new TPauseDispatcher();
                                Dispatcher.Command = DispatcherQueues[i].ADispatcherWaitForReturn[j].Command;
                                Dispatcher.ConnectionProfile = DispatcherQueues[i].ADispatcherWaitForReturn[j].ConnectionProfile;
                                Dispatcher.Context = DispatcherQueues[i].ADispatcherWaitForReturn[j].Context;
                                Dispatcher.StatusID = DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID;
                                Dispatcher.PauseCommand = aCommand;
                                Dispatcher.PauseContext = aMessage;
                                Dispatcher.PauseID = PauseID;
                                // NeedToWait keeps the paused job counted towards capacity until
                                // its completion arrives.
                                Dispatcher.NeedToWait = true;

                                DispatcherStatusId = DispatcherQueues[i].ADispatcherWaitForReturn[j].StatusID;

                                if (DispatcherStatusId == Dispatcher.StatusID)
                                {
                                    DispatcherQueues[i].ADispatcherWaitForPause.Add(Dispatcher);
                                    // j stays put after a removal, since the next entry shifts
                                    // into place.
                                    DispatcherQueues[i].ADispatcherWaitForReturn.RemoveAt(j);

                                    TLogMessage.SendLog(LogCategory.Dispatcher, "Move Node from Wait to abort queue (" + Dispatcher.StatusID.ToString() + ")");
                                }
                                else
                                {
                                    TLogMessage.SendLog(LogCategory.Dispatcher, "The DispatcherWaitForReturn node has been removed (" + Dispatcher.StatusID.ToString() + ")");
                                }
                            }
                            else
                            {
                                j++;
                            }
                        }
                    }

					// refresh list for queue execution to see if have any work can be pause
                    CheckPauseRequest(aCommand, aMessage, DispatcherQueues[i].ADispatcherQueue);

                    //if execute part of pause requset, can be pause RIGHT NOW
                    int j1 = 0;
                    while (j1 < DispatcherQueues[i].ADispatcherQueue.Count)
                    {
                        // Pending jobs marked Pausing are removed and converted to Pause XML. When
                        // that XML is non-empty it runs synchronously and each result goes to the
                        // job's controller; an empty XML drops the job silently.
                        if (DispatcherQueues[i].ADispatcherQueue[j1].Action == TActionInDispatcher.Pausing)
                        {
                            object CommandPauseQueue;
                            object Context;
                            string Command;

                            CommandPauseQueue = DispatcherQueues[i].ADispatcherQueue[j1].Command;
                            Context = DispatcherQueues[i].ADispatcherQueue[j1].Context;

                            DispatcherQueues[i].ADispatcherQueue.RemoveAt(j1);

                            Command = ObjectToXML(CommandPauseQueue, Context, TGetXMLType.Pause);
                            if (Command != "" && Command != null)
                            {
                                TLogMessage.SendLog(LogCategory.Dispatcher, "Pause command : " + Command);
                                ExecuteReturnList = Execute(CommandPauseQueue, FObjectToExecute, Command);                                
                                foreach (string msg in ExecuteReturnList)
                                {
                                    TLogMessage.SendLog(LogCategory.Dispatcher, "Pause Result : " + msg);
                                    ReceiveMsgAndWait(CommandPauseQueue, Context, msg);
                                }
                            }
                        }
                        else
                        {
                            j1++;
                        }
                    }
                }

                // With no running job paused, XML_Pause is sent at once; otherwise OnComplete
                // sends it after the last paused job completes.
                if (IsPauseFinish(PauseID))
                {
                    object aPauseCommand = new object();
                    object aPauseContext = new object();
                    aPauseCommand = aCommand;
                    aPauseContext = aMessage;
                    ReceiveMsgAndWait(aPauseCommand, aPauseContext, XML_Pause);
                    OnCompleteHandle(ref aPauseCommand, ref aPauseContext, XML_Pause, TActionInDispatcher.Pausing);
                }
            }
            finally
            {
                // FPausing is cleared before queued jobs are started again.
                FPausing = false;
                ExecuteJobFromDispatcherQueue();

                TLogMessage.SendLog(LogCategory.Dispatcher, "PauseRequestReturn - Completed...");
            }
        }

        // find the status id of the job waiting for return that matches the given command and context
		internal string GetStatusIDFor(int QueueIndex, object aCommand, object aContext, TMatchCommandAndContext aMatchingMethod)
        {
            // Returns the StatusID of the first running job in the given queue that the matching
            // delegate accepts, or an empty string. QueueIndex must be valid, and the list is read
            // without locking.
            foreach (var Pair in DispatcherQueues[QueueIndex].ADispatcherWaitForReturn)
            {
                if (aMatchingMethod(aCommand, Pair.Command, aContext, Pair.Context))
                {
                    return Pair.StatusID;
                }
            }
            return String.Empty;
        }

		// add a new dispatcher queue and return its index
        internal int AddDispatcherQueue()
        {
            int theLastIndex;

            // New queues get the default capacity NumberOfThreadCount; the index is read under the
            // same lock as the Add, so it refers to this queue.
            lock (DispatcherQueues)
            {
                DispatcherQueues.Add(new Dispatcher.TDispatcherQueue(NumberOfThreadCount));
                theLastIndex = DispatcherQueues.Count - 1;
            }
            return theLastIndex;
        }
        #endregion public move zone
    }
}
