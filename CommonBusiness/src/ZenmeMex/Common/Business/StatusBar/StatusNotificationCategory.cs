/*
 * Lists the kinds of messages the status bar can receive, including a clear.
 */
namespace ZenmeMex.Common.Business.StatusBar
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
