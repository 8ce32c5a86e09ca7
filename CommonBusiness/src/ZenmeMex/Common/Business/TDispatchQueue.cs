/*
 * Delivers XML messages to a TBaseCopyData object on a background thread, in the order they were
 * pushed. Push enqueues into a synchronized queue and starts the worker on the first push. The
 * worker polls every millisecond and calls OnProgress or OnComplete by message type until bStop is
 * set. StopDispatchQueue and Dispose set that flag and busy-wait, and Dispose first waits for the
 * queue to drain unless the worker has ended or Detach was called.
 */
namespace ZenmeMex.Common.Business {
    using System.Collections;
    using System.Threading;
    using ZenmeMex.Common.Foundation;
    using System.Collections.Generic;

    #region TDispatchQueue
    public class TDispatchQueue : BaseDispose {
        private volatile bool bStop = false;
        private volatile bool bEnded = false;
        private volatile bool bDetach = false;
        private Queue SynEventQueue = null;
        private TBaseCopyData FCopyData = null;

        private Thread DispatchThread = null;

        public TDispatchQueue(TBaseCopyData aCopyData) {
            SynEventQueue = Queue.Synchronized(new Queue());
            FCopyData = aCopyData;
            DispatchThread = null;
        }
        ~TDispatchQueue() {
            Dispose(false);
        }

        protected override void Dispose(bool disposing) {
            if (!this.disposed) {
                if (disposing) {
                    if (SynEventQueue != null) {
                        // This lets pending messages reach the copy-data target before the worker
                        // is told to stop. Detach or the end of the worker cuts the wait short.
                        while ((SynEventQueue.Count > 0) && (!bDetach) && (!bEnded)) {
                            Thread.Sleep(1);
                        }

                        bStop = true;
                        if (DispatchThread != null && bStop) {
                            DispatchThread = null;
                        }
                        SynEventQueue = null;
                    }

                    if (FCopyData != null) {
                        // FCopyData is not owned by this instance, so it is only released here, not disposed.
                        FCopyData = null;
                    }
                }

                this.disposed = true;
            }
        }

        public void StopDispatchQueue() {
            if (DispatchThread == null) {
                return;
            } else {
                bStop = true;
            }

            // This returns once the worker leaves its loop, or as soon as Detach is called.
            while (!bEnded && !bDetach) {
                Thread.Sleep(1);
            }
        }

        public void DispatchMessage() {
            // Local copies keep the worker on the same queue and target after Dispose nulls the
            // fields.
            Queue vQueue = SynEventQueue;
            TBaseCopyData vCopyData = FCopyData;
            while (!bStop) {
                if (vQueue.Count > 0) {
                    TXmlMessage TXmlMessageq = (TXmlMessage)vQueue.Dequeue();
                    // Messages of any other type are dequeued and dropped.
                    if (TXmlMessageq.MsgType == TMsgType.mtProgress) {
                        vCopyData.OnProgress(TXmlMessageq.Xml);
                    } else if (TXmlMessageq.MsgType == TMsgType.mtComplete) {
                        vCopyData.OnComplete(TXmlMessageq.Xml);
                    }
                }
                Thread.Sleep(1);
            }
            bEnded = true;
        }

        public void Push(TXmlMessage aXmlMsg) {
            SynEventQueue.Enqueue(aXmlMsg);
            // Only the first Push creates the worker, and that push then spins until the thread is
            // alive.
            if (DispatchThread == null) {
                DispatchThread = new Thread(new ThreadStart(DispatchMessage));
                DispatchThread.Name = "CopyData.Thread";
                DispatchThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                DispatchThread.Start();
                while (!DispatchThread.IsAlive) ;
            }
        }

        /// <summary>
        /// This releases threads blocked in StopDispatchQueue or Dispose without waiting for the
        /// worker to end.
        /// </summary>
        internal void Detach() {
            bDetach = true;
        }
    }
    #endregion TDispatchQueue
}
