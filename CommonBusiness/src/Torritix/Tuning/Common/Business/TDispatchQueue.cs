/*
 * Passes TXmlMessage items from any caller to a TBaseCopyData callback on one background thread.
 * Push enqueues into a synchronized queue and starts the worker on first use. DispatchMessage
 * polls the queue every millisecond and routes progress and complete messages until the stop flag
 * is set, then sets the ended flag. StopDispatchQueue and Dispose wait on these flags, and Detach
 * ends those waits.
 */
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Torritix.Tuning.Common.Business
{
    public class TDispatchQueue : BaseDispose
    {
        /// <summary>
        /// Volatile so each thread sees the flag writes made by the others without locks.
        /// </summary>
        private volatile bool bStop;
        private volatile bool bEnded;
        private volatile bool bDetach;
        private Queue SynEventQueue;
        private TBaseCopyData FCopyData;
        private Thread DispatchThread = null;

        public TDispatchQueue(TBaseCopyData aCopyData)
        {
            bStop = false;
            bEnded = false;
            bDetach = false;
            SynEventQueue = Queue.Synchronized(new Queue());
            FCopyData = aCopyData;
            DispatchThread = null;
        }

        //Use C# destructor syntax for finalization code.
        //This destructor will run only if the Dispose method
        //does not get called.
        //It gives your base class the opportunity to finalize.
        //Do not provide destructors in types derived from this class.
        ~TDispatchQueue()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        protected override void  Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    if (this.SynEventQueue != null)
                    {
                        // Waits, with no time limit, for queued messages to drain, unless the
                        // worker has already ended or the queue was detached.
                        while (this.SynEventQueue.Count > 0 && !bDetach && !bEnded)
                        {
                            Thread.Sleep(1);
                        }
                        this.bStop = true;
                        if (this.DispatchThread != null && this.bStop)
                        {
                            this.DispatchThread = null;
                        }
                        this.SynEventQueue = null;
                    }
                    if (this.FCopyData != null)
                    {
                        this.FCopyData = null;
                    }
                }
                this.disposed = true;
            }
        }
        public void StopDispatchQueue()
        {
            if (this.DispatchThread == null)
            {
                return;
            }
            this.bStop = true;
            // Returns once the worker leaves its loop or Detach is called.
            while (!this.bEnded && !this.bDetach)
            {
                Thread.Sleep(1);
            }
        }

        public void DispatchMessage()
        {
            // The locals keep the loop working after Dispose sets these fields to null.
            Queue queue = this.SynEventQueue;
            TBaseCopyData copyData = this.FCopyData;
            while (!this.bStop)
            {
                if (queue.Count > 0)
                {
                    TXmlMessage objTmp = (TXmlMessage)queue.Dequeue();
                    // Messages of any other type are dequeued and dropped.
                    if (objTmp.MsgType == TMsgType.mtProgress)
                    {
                        copyData.OnProgress(objTmp.Xml);
                    }
                    else if (objTmp.MsgType == TMsgType.mtComplete)
                    {
                        copyData.OnComplete(objTmp.Xml);
                    }
                }
                Thread.Sleep(1);
            }
            this.bEnded = true;
        }

        public void Push(TXmlMessage aXmlMsg)
        {
            this.SynEventQueue.Enqueue(aXmlMsg);
            // Only the first push starts the worker. It takes this thread's UI culture, so the
            // callbacks run under the caller's culture.
            if (this.DispatchThread == null)
            {
                this.DispatchThread = new Thread(new ThreadStart(DispatchMessage));
                this.DispatchThread.Name = "CopyData.Thread";
                this.DispatchThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                this.DispatchThread.Start();
                // Spins until the new thread reports that it is alive.
                do
                {
                } while (!this.DispatchThread.IsAlive);
            }
        }

        internal void Detach()
        {
            this.bDetach = true;
        }
    }
}
