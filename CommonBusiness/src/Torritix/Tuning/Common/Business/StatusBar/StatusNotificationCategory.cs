/*
 * Progress and data-information categories plus Clear, for status bar events.
 */
namespace Torritix.Tuning.Common.Business.StatusBar
{
	public enum StatusNotificationCategory
	{
		ProgressMessage,
		StartProgres,
		CompletedProgress,
		TotalDataInformation,
		SelectedDataInformation,
		Clear
	}
}
