/*
 * Tracks one named progress with two separate counters. Start and complete calls nest: only the
 * first start raises StartProgres and the message, and only the complete that brings the counter
 * back to zero raises the message and then CompletedProgress. That completion marks the progress
 * as finished for good. A reference count, raised once per request, decides when DisposeProgress
 * raises its event and marks the instance disposed. Suspend only sets a flag, and the listener
 * decides what to hide.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using ZenmeMex.Common.Foundation;

namespace ZenmeMex.Common.Business.StatusBar
{
    internal class ProgressNotification : IProgressNotification, ICommandProgress
    {
        /// <summary>
        /// Counts holders added through AddReferenceCount. FProgress separately counts nested
        /// starts.
        /// </summary>
        private int FInstanceCount = 0;
        private int FProgress = 0;
        private Boolean FCompleted = false;
        private Boolean FSuspend = false;
        private readonly IProgressKey FKey;
        private string FLaterMessage;
        /// <summary>
        /// Set when disposal is raised, and checked by SendStartProgress to refuse starts
        /// afterwards.
        /// </summary>
        private OnetimeMarker<bool> FDisposed = new OnetimeMarker<bool>(false);

        public event Action<IProgressNotification, ProgressNotificationCategory, string> NotificationReceived;
        public ProgressNotification(IProgressKey aKey)
        {
            FKey = aKey;
        }

        public bool IsProgress
        {
            get { return FProgress != 0; }
        }
        public bool IsCompleted
        {
            get { return FCompleted; }
        }
        public bool IsSuspend
        {
            get { return FSuspend; }
        }
        public IProgressKey Key
        {
            get { return FKey; }
        }


        protected void DoNotificationReceived(ProgressNotificationCategory aCategory, string aMessage)
        {
            if (this.NotificationReceived != null)
                this.NotificationReceived(this, aCategory, aMessage);
        }

        public void AddReferenceCount()
        {
            FInstanceCount++;
        }

        /// <summary>
        /// Null is stored as the latest message too, but only non-null messages raise an event. A
        /// resume after a null message therefore resends nothing.
        /// </summary>
        public void SendProgressMessage(string aProgressMessage)
        {
            FLaterMessage = aProgressMessage;
            
            if (aProgressMessage != null)
            {
                DoNotificationReceived(ProgressNotificationCategory.ProgressMessage, aProgressMessage);
            }
        }
        /// <summary>
        /// Example: start, start, complete, complete. The first start raises events and the counter
        /// goes 1, 2. The first complete drops it to 1 silently, and the second reaches 0 and
        /// raises the completion events.
        /// </summary>
        public void SendStartProgress(string aProgressMessage)
        {
            if(FDisposed.Value)
            {
                throw new InvalidOperationException(string.Format("Progress [{0}] already disposed.", this.Key.Key));
            }
            if (FCompleted)
                throw new InvalidOperationException(string.Format("Progress [{0}] is not allow re-start.", Key.Key));

            // The event fires before the increment, so listeners still see IsProgress as false
            // during StartProgres.
            if (FProgress == 0)//需要開始 Progress
            {
                DoNotificationReceived(ProgressNotificationCategory.StartProgres, null);
                SendProgressMessage(aProgressMessage);
            }
            FProgress++;
        }
        public void SendCompletedProgress(string aProgressMessage)
        {
            // Decrements first. Completing more times than started throws, leaving the counter
            // negative.
            FProgress--;
            if (FProgress == 0)//遞減後為0，顯示 Progress 結束
            {
                // Completed is set before the events, and the message is sent before
                // CompletedProgress. The service detaches its handler when it handles
                // CompletedProgress, so a message sent afterwards would not reach it.
                FCompleted = true;
                SendProgressMessage(aProgressMessage);
                DoNotificationReceived(ProgressNotificationCategory.CompletedProgress, null);
            }
            else if (FProgress < 0)
                throw new InvalidOperationException(string.Format("Progress [{0}] didnot started.", Key.Key));
        }
        public void SuspendProgress()
        {
            FSuspend = true;
        }
        /// <summary>
        /// Clears the flag and resends the last stored message so the listener catches up.
        /// </summary>
        public void ResumeProgress()
        {
            FSuspend = false;
            SendProgressMessage(FLaterMessage);
        }
        /// <summary>
        /// Each holder should call this once. The event fires when the count reaches zero, and
        /// again on every further call, since the count keeps going below zero.
        /// </summary>
        public void DisposeProgress()
        {
            FInstanceCount--;
            if (FInstanceCount <= 0)
            {
                FDisposed.Value = true;
                DoNotificationReceived(ProgressNotificationCategory.DisposeProgress, null);
            }
        }

    }
}
