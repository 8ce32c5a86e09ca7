/*
 * Hub between status bar producers and one listener of NotificationReceived. It hands out one
 * shared, reference-counted progress notification per key and a single current data-information
 * notification. It listens to their events and republishes them as StatusNotificationCategory
 * events. A service-wide counter shows the bar when the first active, unsuspended progress starts
 * and hides it when the last one ends. The latest values are cached in LaterStatusBarMessage so
 * LoadLaterStatusBarMessage can replay them, and a static lock guards the progress dictionary and
 * the current-data swap.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZenmeMex.Common.Foundation;

namespace ZenmeMex.Common.Business.StatusBar
{
    /// <summary>
    /// TStatusBarNotificationBaseService 只負責將 StatusBar 的訊息發送出來，
    /// 並不對 StatusBar 做任何處理。
    /// </summary>
    public class StatusBarNotificationBaseService : IStatusBarNotificationService
    {
        readonly LaterStatusBarMessage FLaterStatusBarMessage = new LaterStatusBarMessage();
        /// <summary>
        /// An entry is added on the first request for a key and removed when that progress
        /// completes or is disposed.
        /// </summary>
        readonly Dictionary<IProgressKey, ProgressNotification> FProgressNotificationList = new Dictionary<IProgressKey, ProgressNotification>();
        DataInformationNotification FCurrentDataInformationNotification = null;
        public event Action<StatusNotificationCategory, string> NotificationReceived;
        /// <summary>
        /// Counts active, unsuspended progresses, one per key, since each ProgressNotification
        /// raises StartProgres once. For example, two started keys give 2, and suspending one of
        /// them drops it to 1.
        /// </summary>
        private int FProgress = 0;

        public StatusBarNotificationBaseService()
        {
        }

        protected void DoNotificationReceived(StatusNotificationCategory aCategory, string aMessage)
        {
            if (this.NotificationReceived != null)
                this.NotificationReceived(aCategory, aMessage);
        }

        /// <summary>
        /// The cache is cleared first, so a later replay sends empty values.
        /// </summary>
        public void SendClearMessage()
        {
            FLaterStatusBarMessage.Clear();
            DoNotificationReceived(StatusNotificationCategory.Clear, null);
        }
        /// <summary>
        /// Replays all three strings even when they are empty or null. StartProgres is replayed
        /// only if ShowProgress is set, and nothing is sent to hide the bar otherwise.
        /// </summary>
        public void LoadLaterStatusBarMessage()
        {
            DoNotificationReceived(StatusNotificationCategory.TotalDataInformation, FLaterStatusBarMessage.TotalData);
            DoNotificationReceived(StatusNotificationCategory.SelectedDataInformation, FLaterStatusBarMessage.SelectedData);
            DoNotificationReceived(StatusNotificationCategory.ProgressMessage, FLaterStatusBarMessage.ProgressMessage);
            if (FLaterStatusBarMessage.ShowProgress)
            {
                DoNotificationReceived(StatusNotificationCategory.StartProgres, null);
            }
        }

        /// <summary>
        /// Static, so one lock is shared by every instance of this service, although each instance
        /// has its own dictionary.
        /// </summary>
        private static readonly object lockHelper = new object();
        /// <summary>
        /// The previous instance is marked outdated and unhooked, so its later sends no longer
        /// reach the status bar. Only the newest instance feeds TotalData and SelectedData.
        /// </summary>
        public IDataInformationNotification RequestCurrentDataInformation()
        {
            lock (lockHelper)
            {
                if (FCurrentDataInformationNotification != null)
                {
                    FCurrentDataInformationNotification.IsOutdate = true;
                    FCurrentDataInformationNotification.NotificationReceived -= CurrentDataInformationNotification_NotificationReceived;
                }
                FCurrentDataInformationNotification = new DataInformationNotification();
                FCurrentDataInformationNotification.NotificationReceived += CurrentDataInformationNotification_NotificationReceived;
            }

            return FCurrentDataInformationNotification;
        }

        /// <summary>
        /// Caches each value before publishing it so replays match. Other categories are ignored.
        /// </summary>
        void CurrentDataInformationNotification_NotificationReceived(IDataInformationNotification aSender, DataInformationNotificationCategory aCategory, string aMessage)
        {
            switch (aCategory)
            {
                case DataInformationNotificationCategory.TotalDataInformation:
                    FLaterStatusBarMessage.TotalData = aMessage;
                    DoNotificationReceived(StatusNotificationCategory.TotalDataInformation, aMessage);
                    break;
                case DataInformationNotificationCategory.SelectedDataInformation:
                    FLaterStatusBarMessage.SelectedData = aMessage;
                    DoNotificationReceived(StatusNotificationCategory.SelectedDataInformation, aMessage);
                    break;
            }
        }

        private bool IsProgress
        {
            get { return FProgress != 0; }
        }
        private void BeginProgress()
        {
            if (FProgress == 0)//開始 ProgressBar show
            {
                FLaterStatusBarMessage.ShowProgress = true;
                DoNotificationReceived(StatusNotificationCategory.StartProgres, null);
            }
            FProgress++;
        }
        private void EndProgress()
        {
            // Going below zero throws, and the counter is left at -1.
            FProgress--;
            if (FProgress == 0) //遞減後為0， ProgressBar Hide
            {
                FLaterStatusBarMessage.ShowProgress = false;
                DoNotificationReceived(StatusNotificationCategory.CompletedProgress, null);
            }
            else if (FProgress < 0)
                throw new InvalidOperationException();
        }


        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Validated")]
        void Progress_NotificationReceived(IProgressNotification aSender, ProgressNotificationCategory aCategory, string aMessage)
        {
            // For a suspended sender, messages, starts and completions are not published. The
            // indexer throws if the sender's key was already removed from the list.
            switch (aCategory)
            {
                case ProgressNotificationCategory.ProgressMessage:
                    lock (lockHelper)
                    {
                        if (!FProgressNotificationList[aSender.Key].IsSuspend)
                        {
                            DoNotificationReceived(StatusNotificationCategory.ProgressMessage, aMessage);
                        }
                    }
                    // Cached even while suspended, so a replay shows the latest message.
                    FLaterStatusBarMessage.ProgressMessage = aMessage;
                    break;
                case ProgressNotificationCategory.StartProgres:
                    lock (lockHelper)
                    {
                        if (!FProgressNotificationList[aSender.Key].IsSuspend)
                        {
                            BeginProgress();
                        }
                    }
                    break;
                case ProgressNotificationCategory.CompletedProgress:
                    lock (lockHelper)
                    {
                        if (!FProgressNotificationList[aSender.Key].IsSuspend)
                        {
                            EndProgress();
                        }
                    }
                    // Completion always removes the entry and unhooks it, even if other holders
                    // still reference it. A later request with the same key creates a new
                    // instance.
                    DisposeProgress(aSender);
                    break;
                case ProgressNotificationCategory.DisposeProgress:
                    // Disposal while the sender still counts as running throws before anything is
                    // removed.
                    if (aSender.IsProgress)
                        throw new InvalidOperationException("Cannot dispose a working progress. Progress key is " + aSender.Key);
                    DisposeProgress(aSender);
                    break;
            }
        }

        private void DisposeProgress(IProgressNotification aProgressNotification)
        {
            // Unhooks first, so no further events arrive while the entry is being removed.
            aProgressNotification.NotificationReceived -= Progress_NotificationReceived;
            lock (lockHelper)
            {
                FProgressNotificationList.Remove(aProgressNotification.Key);
            }
        }

        /// <summary>
        /// Requests for equal keys, judged by the dictionary's default equality such as
        /// ProgressKey's Key text, get the same instance. Each request adds one reference, so each
        /// caller must call DisposeProgress once.
        /// </summary>
        public IProgressNotification RequestMarqueeProgress(IProgressKey aKey)
        {
            ProgressNotification vProgressNotification;
            lock (lockHelper)
            {
                if (!FProgressNotificationList.ContainsKey(aKey))
                {
                    vProgressNotification = new ProgressNotification(aKey);
                    FProgressNotificationList.Add(aKey, vProgressNotification);
                    vProgressNotification.NotificationReceived += Progress_NotificationReceived;
                }
                else
                    vProgressNotification = FProgressNotificationList[aKey];

                vProgressNotification.AddReferenceCount();
            }

            return vProgressNotification;
        }

        IEqualityComparer<IProgressKey> DefaultKeyComparer
        {
            get { return FullMatchProgressKeyComparer.DefaultComparer; }
        }
        public void SuspendProgress(IProgressKey aKey)
        {
            SuspendProgress(aKey, DefaultKeyComparer);
        }

        /// <summary>
        /// An unknown key is ignored. An already suspended progress is left alone, so the service
        /// counter is never decremented twice for one key.
        /// </summary>
        public void SuspendProgress(IProgressKey aKey, IEqualityComparer<IProgressKey> aKeyComparer)
        {
            lock (lockHelper)
            {
                if (FProgressNotificationList.Keys.Contains(aKey, aKeyComparer))
                {
                    // Replaces aKey with the stored key, because the dictionary indexer uses its
                    // own equality rather than aKeyComparer.
                    aKey = FProgressNotificationList.Keys.First(k => aKeyComparer.Equals(k, aKey));
                    if (!FProgressNotificationList[aKey].IsSuspend)
                    {
                        FProgressNotificationList[aKey].SuspendProgress();
                        // A running progress leaves the service counter when suspended, which
                        // hides the bar if it was the last one.
                        if(FProgressNotificationList[aKey].IsProgress)
                            EndProgress();
                    }
                }
            }
        }
        public void ResumeProgress(IProgressKey aKey)
        {
            ResumeProgress(aKey, DefaultKeyComparer);
        }

        public void ResumeProgress(IProgressKey aKey, IEqualityComparer<IProgressKey> aKeyComparer)
        {
            lock (lockHelper)
            {
                if (FProgressNotificationList.Keys.Contains(aKey, aKeyComparer))
                {
                    aKey = FProgressNotificationList.Keys.First(k => aKeyComparer.Equals(k, aKey));
                    if (FProgressNotificationList[aKey].IsSuspend == true)
                    {
                        // Re-enters the counter before the progress resends its message, so the
                        // bar is shown again before the message arrives.
                        if (FProgressNotificationList[aKey].IsProgress)
                            BeginProgress();
                        FProgressNotificationList[aKey].ResumeProgress();
                    }
                }
            }
        }

        public void SuspendAllAndClearMessage()
        {
            lock (lockHelper)
            {
                // SuspendProgress takes the same lock again, which Monitor allows on one thread.
                // It does not add or remove entries while this loop enumerates the keys.
                foreach (var item in FProgressNotificationList.Keys)
                {
                    this.SuspendProgress(item);
                }
            }
            // Clearing happens after every progress is suspended, so no suspended progress
            // republishes a message over the cleared bar.
            this.SendClearMessage();
        }
    }
}
