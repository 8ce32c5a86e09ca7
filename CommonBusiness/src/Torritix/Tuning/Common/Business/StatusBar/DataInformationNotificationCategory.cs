/*
 * Tells whether data information covers all data or only the selection.
 */
namespace Torritix.Tuning.Common.Business.StatusBar
{
	public enum DataInformationNotificationCategory
	{
		TotalDataInformation,
		SelectedDataInformation
	}
}
