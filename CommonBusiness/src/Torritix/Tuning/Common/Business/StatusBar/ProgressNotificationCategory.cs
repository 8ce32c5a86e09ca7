/*
 * Progress event kinds, named after the start, message, complete and dispose calls of
 * ICommandProgress.
 */
namespace Torritix.Tuning.Common.Business.StatusBar
{
	public enum ProgressNotificationCategory
	{
		ProgressMessage,
		StartProgres,
		CompletedProgress,
		DisposeProgress
	}
}
