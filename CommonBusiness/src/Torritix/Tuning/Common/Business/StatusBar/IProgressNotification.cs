/*
 * Adds suspend and resume, a key and a category-tagged event to command progress.
 */
using System;

namespace Torritix.Tuning.Common.Business.StatusBar
{
	public interface IProgressNotification:ICommandProgress
	{
		bool IsSuspend { get; }
		IProgressKey Key { get; }
		event Action<IProgressNotification, ProgressNotificationCategory,string> NotificationReceived;
		void SuspendProgress();
		void ResumeProgress();
	}
}
