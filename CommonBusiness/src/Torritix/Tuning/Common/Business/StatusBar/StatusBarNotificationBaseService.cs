/*
 * Gathers status bar state from the current data-information source and from keyed progress
 * objects. Each change is forwarded through NotificationReceived and also saved in a
 * LaterStatusBarMessage, which LoadLaterStatusBarMessage can replay. RequestMarqueeProgress
 * creates or shares one ProgressNotification per key and subscribes to it. The handler folds every
 * progress's start and completion into one shared counter, so overlapping progresses produce a
 * single start and a single completion on the bar. Suspending a progress takes its share out of
 * that counter and mutes its messages until it is resumed, and completion or disposal unsubscribes
 * the progress and removes it from the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torritix.Tuning.Common.Foundation;

namespace Torritix.Tuning.Common.Business.StatusBar {
    public class StatusBarNotificationBaseService : IStatusBarNotificationService {
        private DataInformationNotification FCurrentDataInformationNotification;

        /// <summary>
        /// Static, so every instance of this service shares this lock.
        /// </summary>
        private static readonly object lockHelper = new object();
        private readonly LaterStatusBarMessage FLaterStatusBarMessage = new LaterStatusBarMessage();
        /// <summary>
        /// Looked up with the dictionary's own key equality, which is why the comparer overloads
        /// first map a key to the listed one.
        /// </summary>
        private readonly Dictionary<IProgressKey, ProgressNotification> FProgressNotificationList = new Dictionary<IProgressKey, ProgressNotification>();
        /// <summary>
        /// Counts running progresses that are not suspended, and the bar's indicator stays shown
        /// while it is above zero.
        /// </summary>
        private int FProgress = 0;

        #region IStatusBarNotificationService Members

        protected void DoNotificationReceived(StatusNotificationCategory aCategory, string aMessage) {
            if(NotificationReceived != null) {
                NotificationReceived(aCategory, aMessage);
            }
        }

        #endregion

        #region IStatusBarNotificationService Members

        public void SendClearMessage() {
            FLaterStatusBarMessage.Clear();
            this.DoNotificationReceived(StatusNotificationCategory.Clear, null);
        }
        /// <summary>
        /// Replays the saved state in a fixed order, and StartProgres is sent only if a progress
        /// was showing.
        /// </summary>
        public void LoadLaterStatusBarMessage() {
            this.DoNotificationReceived(StatusNotificationCategory.TotalDataInformation, FLaterStatusBarMessage.TotalData);
            this.DoNotificationReceived(StatusNotificationCategory.SelectedDataInformation, FLaterStatusBarMessage.SelectedData);
            this.DoNotificationReceived(StatusNotificationCategory.ProgressMessage, FLaterStatusBarMessage.ProgressMessage);
            if(FLaterStatusBarMessage.ShowProgress) {
                this.DoNotificationReceived(StatusNotificationCategory.StartProgres, null);
            }
        }
        #region IDataInformationNotificationService мембер

        /// <summary>
        /// The previous source is marked outdated and unsubscribed, so only the newest source
        /// updates the totals and the selection.
        /// </summary>
        public IDataInformationNotification RequestCurrentDataInformation() {
            lock(lockHelper) {
                if (FCurrentDataInformationNotification != null) {
                    FCurrentDataInformationNotification.IsOutdate = true;
                    FCurrentDataInformationNotification.NotificationReceived -= CurrentDataInformationNotification_NotificationReceived;
                }
                FCurrentDataInformationNotification = new DataInformationNotification();
                FCurrentDataInformationNotification.NotificationReceived += CurrentDataInformationNotification_NotificationReceived;
            }
            return FCurrentDataInformationNotification;
        }
        private void CurrentDataInformationNotification_NotificationReceived(IDataInformationNotification aSender, DataInformationNotificationCategory aCategory, string aMessage) {
            switch(aCategory) {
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

        #endregion
        #region IProgressNotificationService мембер
        private bool IsProgress {
            get {
                return 0 != FProgress;
            }
        }
        private void BeginProgress() {
            // Only the step up from zero raises StartProgres. A second overlapping progress just
            // moves the count from 1 to 2.
            if(FProgress == 0) {
                this.FLaterStatusBarMessage.ShowProgress = true;
                DoNotificationReceived(StatusNotificationCategory.StartProgres, null);
            }
            ++FProgress;
        }
        private void EndProgress() {
            --FProgress;
            if(FProgress == 0) {
                this.FLaterStatusBarMessage.ShowProgress = false;
                DoNotificationReceived(StatusNotificationCategory.CompletedProgress, null);
            } else if(FProgress < 0) {
                throw new InvalidOperationException();
            }
        }

		private IEqualityComparer<IProgressKey> DefaultKeyComparer {
			get {
				return FullMatchProgressKeyComparer.DefaultComparer;
			}
		}

        private void Progress_NotificationReceived(IProgressNotification aSender, ProgressNotificationCategory aCategory, string aMessage) {
            switch(aCategory) {
                case ProgressNotificationCategory.ProgressMessage:
                    lock(lockHelper) {
                        // A suspended progress is not shown on the bar, but its message is still
                        // saved below so a later replay includes it.
                        if(!FProgressNotificationList[aSender.Key].IsSuspend) {
                            DoNotificationReceived(StatusNotificationCategory.ProgressMessage, aMessage);
                        }
                    }
                    this.FLaterStatusBarMessage.ProgressMessage = aMessage;
                    break;
                case ProgressNotificationCategory.StartProgres:
                    lock(lockHelper) {
                        if(!FProgressNotificationList[aSender.Key].IsSuspend) {
                            BeginProgress();
                        }
                    }
                    break;
                // The end is counted first, then the progress is dropped from the list, so a later
                // request for the same key creates a fresh object.
                case ProgressNotificationCategory.CompletedProgress:
                    lock(lockHelper) {
                        if(!FProgressNotificationList[aSender.Key].IsSuspend) {
                            EndProgress();
                        }

                    }
                    DisposeProgress(aSender);
                    break;
                case ProgressNotificationCategory.DisposeProgress:
                    // Completion already unsubscribes a progress, so this handler sees disposal
                    // only for a progress that never finished. A running one throws here.
                    if(aSender.IsProgress) {
                        throw new InvalidOperationException("Cannot dispose a working progress. Progress key is " + aSender.Key);
                    }
                    DisposeProgress(aSender);
                    break;

            }
        }
        private void DisposeProgress(IProgressNotification aProgressNotification) {
            // A new delegate for the same method on this instance equals the one added in
            // RequestMarqueeProgress, so the subscription is removed.
            aProgressNotification.NotificationReceived -= new Action<IProgressNotification, ProgressNotificationCategory, string>(Progress_NotificationReceived);
            lock(lockHelper) {
                FProgressNotificationList.Remove(aProgressNotification.Key);
            }
        }
        /// <summary>
        /// Requests for the same key share one object, and each request adds a reference. Two
        /// requests therefore need two DisposeProgress calls before disposal is reported.
        /// </summary>
        public IProgressNotification RequestMarqueeProgress(IProgressKey aKey) {
            ProgressNotification result;
            lock(lockHelper) {
                if(!FProgressNotificationList.ContainsKey(aKey)) {
                    result = new ProgressNotification(aKey);
                    FProgressNotificationList.Add(aKey, result);
                    result.NotificationReceived += new Action<IProgressNotification, ProgressNotificationCategory, string>(Progress_NotificationReceived);
                } else {
                    result = FProgressNotificationList[aKey];
                }
                result.AddReferenceCount();
            }
            return result;
        }
        public void SuspendProgress(IProgressKey aKey) {
			SuspendProgress(aKey, DefaultKeyComparer);
        }
		/// <summary>
		/// The comparer finds the listed key, which the dictionary lookups below then use.
		/// </summary>
		public void SuspendProgress(IProgressKey aKey, IEqualityComparer<IProgressKey> aKeyComparer) {
			lock (lockHelper) {
				if (FProgressNotificationList.Keys.Contains(aKey, aKeyComparer)) {
					// The caller's key is replaced with the matching listed key, because the
					// indexer uses the dictionary's own equality rather than aKeyComparer.
					aKey = FProgressNotificationList.Keys.First(k => aKeyComparer.Equals(k, aKey));
					if (!FProgressNotificationList[aKey].IsSuspend) {
						FProgressNotificationList[aKey].SuspendProgress();
						// A running progress gives up its share of the counter, which hides the
						// indicator if it was the only one.
						if (FProgressNotificationList[aKey].IsProgress) {
							this.EndProgress();
						}
					}
				}
			}
		}
		public void ResumeProgress(IProgressKey aKey) {
			ResumeProgress(aKey, DefaultKeyComparer);
		}
        public void ResumeProgress(IProgressKey aKey, IEqualityComparer<IProgressKey> aKeyComparer) {
            lock(lockHelper) {
                if(FProgressNotificationList.Keys.Contains(aKey,aKeyComparer)) {
                    aKey = FProgressNotificationList.Keys.First(k => aKeyComparer.Equals(k, aKey));
                    if(FProgressNotificationList[aKey].IsSuspend) {
                        // The progress is counted back in before ResumeProgress replays its saved
                        // message.
                        if(FProgressNotificationList[aKey].IsProgress) {
                            this.BeginProgress();
                        }
                        FProgressNotificationList[aKey].ResumeProgress();
                    }
                }
            }
        }
        public void SuspendAllAndClearMessage() {
            lock(lockHelper) {
                // Each key goes through the default-comparer overload, which takes the same lock
                // again on this thread, as a C# lock allows.
                foreach(IProgressKey key in FProgressNotificationList.Keys) {
                    SuspendProgress(key);
                }
            }
            // Also resets the saved state, so a later replay sends empty texts and no
            // StartProgres.
            SendClearMessage();
        }

        #endregion

        #endregion

        #region IStatusBarNotificationService Members

        public event Action<StatusNotificationCategory, string> NotificationReceived;

        #endregion
    }
}
