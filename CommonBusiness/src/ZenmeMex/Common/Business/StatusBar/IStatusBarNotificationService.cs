using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace ZenmeMex.Common.Business.StatusBar
{
    public interface IStatusBarNotificationService
    {
        /// <summary>
        /// One event carries every category, Clear included, so handlers must branch on the
        /// category.
        /// </summary>
        event Action<StatusNotificationCategory, string> NotificationReceived;

        /// <summary>
        /// Returns a progress tied to aKey. Later suspend and resume calls find that progress by
        /// the same key.
        /// </summary>
        IProgressNotification RequestMarqueeProgress(IProgressKey aKey);
        /// <summary>Suspend the status bar progress indicator. It won't be stopped, but won't be shown either.
        /// Only the progress associate with key will be suspend. </summary>
        /// <param name="aKey">The key that need to be suspend. If the key is not a key of an ongoing progress, this parameter will be ignored.</param>
        void SuspendProgress(IProgressKey aKey);

        /// <summary>Suspend the status bar progress indicator. It won't be stopped, but won't be shown either.
        /// Only the progress associate with key will be suspend. </summary>
        /// <param name="aKey">The key that need to be suspend. If the key is not a key of an ongoing progress, this parameter will be ignored.</param>
        /// <param name="aKeyComparer">Key comparer is </param>
        void SuspendProgress(IProgressKey aKey, IEqualityComparer<IProgressKey> aKeyComparer);

        /// <summary>Resume the status bar progress indicator. If the indicator won't active after this call, nothing will be changed.
        /// Resumption is carried out in a similar stack manner which suspend is by invoking Suspend multiple times. 
        /// For exmaple Suspend (２ times)-> Resume-> Suspend (３ times)-> Resume x 3. </summary>
        void ResumeProgress(IProgressKey aKey);

        /// <summary>Resume the status bar progress indicator. If the indicator won't active after this call, nothing will be changed.
        /// Resumption is carried out in a similar stack manner which suspend is by invoking Suspend multiple times. 
        /// For exmaple Suspend (２ times)-> Resume-> Suspend (３ times)-> Resume x 3. </summary>
        void ResumeProgress(IProgressKey aKey, IEqualityComparer<IProgressKey> aKeyComparer);

        /// <summary>
        /// Returns a notifier for the total and selected data shown on the status bar.
        /// </summary>
        IDataInformationNotification RequestCurrentDataInformation();

        /// <summary>
        /// Suspends every progress and clears the message in one call, unlike the per-key suspend.
        /// </summary>
        void SuspendAllAndClearMessage();
        
        /// <summary>
        /// Clears only the message. Progress state is left as it is.
        /// </summary>
        void SendClearMessage();

        /// <summary>
        /// Loads the status bar values that were kept to be shown later.
        /// </summary>
        void LoadLaterStatusBarMessage();
    }
}
