/*
 * Tracks one keyed progress with a nesting counter for start and complete calls, a count of
 * holders, and suspend and completed flags, and reports each change through NotificationReceived.
 * Only the first start raises StartProgres, and CompletedProgress is raised only when the counter
 * falls back to zero. A completed or disposed progress throws if started again. DisposeProgress is
 * reported once the holder count drops to zero or below.
 */
using System;
using Torritix.Tuning.Common.Foundation;

namespace Torritix.Tuning.Common.Business.StatusBar {
    internal class ProgressNotification : IProgressNotification, ICommandProgress {
        /// <summary>
        /// Raised by AddReferenceCount for each holder and lowered by DisposeProgress.
        /// </summary>
        private int FInstanceCount = 0;
        /// <summary>
        /// Nesting depth of starts: two starts followed by one completion leave it at 1, so no
        /// completion is reported yet.
        /// </summary>
        private int FProgress = 0;
        private bool FCompleted = false;
        private bool FSuspend = false;
        private readonly IProgressKey FKey;
        private string FLaterMessage;
        private OnetimeMarker<bool> FDisposed = new OnetimeMarker<bool>(false);

        public ProgressNotification(IProgressKey aKey) {
            FKey = aKey;
        }

        #region IProgressNotification Members

        public bool IsProgress {
            get {
                return FProgress != 0;
            }
        }
        public bool IsCompleted {
            get {
                return FCompleted;
            }
        }
        public bool IsSuspend {
            get {
                return FSuspend;
            }
        }
        public IProgressKey Key {
            get {
                return FKey;
            }
        }
        #endregion

        #region private methods
        protected void DoNotificationReceived(ProgressNotificationCategory aCategory, string aMessage) {
            if(NotificationReceived != null) {
                NotificationReceived(this, aCategory, aMessage);
            }
        }
        #endregion

        #region ICommandProgress Members

        public void AddReferenceCount() {
            FInstanceCount++;
        }
        public void SendProgressMessage(string aProgressMessage) {
            // Stored even when null so that ResumeProgress replays exactly the last value, but
            // only non-null messages are reported.
            FLaterMessage = aProgressMessage;
            if(aProgressMessage != null) {
                DoNotificationReceived(ProgressNotificationCategory.ProgressMessage, aProgressMessage);
            }
        }
        public void SendStartProgress(string aProgressMessage) {
            if(FDisposed.Value) {
                throw new InvalidOperationException(string.Format("Progress [{0}] already disposed.", Key.Key));
            }
            if(FCompleted) {
                throw new InvalidOperationException(string.Format("Progress [{0}] is not allow re-start.", Key.Key));
            }
            // Nested starts only deepen the counter, so their message argument is ignored.
            if(FProgress == 0) {
                DoNotificationReceived(ProgressNotificationCategory.StartProgres, null);
                SendProgressMessage(aProgressMessage);
            }
            FProgress++;
        }
        public void SendCompletedProgress(string aProgressMessage) {
            FProgress--;
            if(FProgress == 0) {
                FCompleted = true;
                // The final message goes out before CompletedProgress, so listeners receive the
                // closing text first.
                SendProgressMessage(aProgressMessage);
                DoNotificationReceived(ProgressNotificationCategory.CompletedProgress, null);
            } else if(FProgress < 0) {
                throw new InvalidOperationException(string.Format("Progress [{0}] didnot started.", Key.Key));
            }
        }
        public void SuspendProgress() {
            FSuspend = true;
        }
        public void ResumeProgress() {
            // The flag is cleared before the replay so that a listener checking IsSuspend lets the
            // replayed message through.
            FSuspend = false;
            SendProgressMessage(FLaterMessage);
        }
        public void DisposeProgress() {
            FInstanceCount--;
            if(FInstanceCount <= 0) {
                FDisposed.Value = true;
                DoNotificationReceived(ProgressNotificationCategory.DisposeProgress, null);
            }
        }

        #endregion

        #region IProgressNotification Members

        public event Action<IProgressNotification, ProgressNotificationCategory, string> NotificationReceived;

        #endregion
    }
}
