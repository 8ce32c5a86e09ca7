/*
 * Relays total and selected data-information strings to NotificationReceived subscribers, tagging
 * each with its category. Null strings are dropped before any event is raised. IsOutdate is a
 * plain flag that the status bar service sets when a newer instance replaces this one.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ZenmeMex.Common.Business.StatusBar
{
    internal class DataInformationNotification : IDataInformationNotification
    {
        public event Action<IDataInformationNotification, DataInformationNotificationCategory, string> NotificationReceived;
        /// <summary>
        /// With no handler attached the message is simply lost.
        /// </summary>
        protected void DoNotificationReceived(DataInformationNotificationCategory aCategory, string aMessage)
        {
            if (NotificationReceived != null)
                NotificationReceived(this, aCategory, aMessage);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "")]
        public void SendTotalDataInformation(string aDataInformation)
        {
            if (aDataInformation != null)
                DoNotificationReceived(DataInformationNotificationCategory.TotalDataInformation, aDataInformation);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "")]
        public void SendSelectedDataInformation(string aDataInformation)
        {
            if (aDataInformation != null)
                DoNotificationReceived(DataInformationNotificationCategory.SelectedDataInformation, aDataInformation);
        }


        /// <summary>
        /// Has no effect on sending. An outdated instance still raises events, but the service
        /// detaches its own handler when it marks the instance outdated.
        /// </summary>
        public bool IsOutdate
        {
            get;
            set;
        }
    }
}
