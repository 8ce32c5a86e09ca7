/*
 * Declares how data counts reach the status bar. A notification object sends total or selected
 * data text and raises an event carrying itself, the category and the text.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ZenmeMex.Common.Business.StatusBar
{
    public enum DataInformationNotificationCategory
    {
        TotalDataInformation,
        SelectedDataInformation
    }

    public interface IDataInformationNotification
    {
        event Action<IDataInformationNotification, DataInformationNotificationCategory, string> NotificationReceived;

        bool IsOutdate { get; }
        void SendTotalDataInformation(string aDataInformation);
        void SendSelectedDataInformation(string aDataInformation);
    }

    /// <summary>
    /// Visible only within this assembly.
    /// </summary>
    internal interface ILaterStatusBarMessage
    {
        bool ShowProgress { get; }
        string ProgressMessage { get; }
        string SelectedData { get; }
        string TotalData { get; }
    }
}
