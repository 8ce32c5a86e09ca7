/*
 * Declares the status bar service. It hands out keyed marquee progress and data-information
 * notifiers, suspends or resumes progress by key, and clears messages.
 */
using System;
using System.Collections.Generic;

namespace Torritix.Tuning.Common.Business.StatusBar
{
	public interface IStatusBarNotificationService
	{
		event Action<StatusNotificationCategory, String> NotificationReceived;
		IProgressNotification RequestMarqueeProgress(IProgressKey aKey);
		void SuspendProgress(IProgressKey aKey);
		/// <summary>
		/// Takes a comparer so keys can match by a rule other than their own equality.
		/// </summary>
		void SuspendProgress(IProgressKey aKey, IEqualityComparer<IProgressKey> aKeyComparer);
		void ResumeProgress(IProgressKey aKey);
		void ResumeProgress(IProgressKey aKey, IEqualityComparer<IProgressKey> aKeyComparer);
		IDataInformationNotification RequestCurrentDataInformation();
		void SuspendAllAndClearMessage();
		void SendClearMessage();
		void LoadLaterStatusBarMessage();
	}
}
