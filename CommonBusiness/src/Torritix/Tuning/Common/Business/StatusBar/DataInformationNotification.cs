/*
 * Raises NotificationReceived to pass text about the data to listeners, tagged as total or
 * selected information; each Send method drops null text and otherwise forwards it with its
 * category. IsOutdate is only stored here.
 */
using System;

namespace Torritix.Tuning.Common.Business.StatusBar
{
    internal class DataInformationNotification : IDataInformationNotification
    {
        #region Implementation of IDataInformationNotification

        public event Action<IDataInformationNotification, DataInformationNotificationCategory, String> NotificationReceived;

        protected void DoNotificationReceived(DataInformationNotificationCategory aCategory, String aMessage)
        {
            // Copying the event to a local first means a handler removed between the null check
            // and the call cannot cause a null invocation.
            Action<IDataInformationNotification, DataInformationNotificationCategory, String> handler = this.NotificationReceived;
            if (handler != null) handler(this, aCategory, aMessage);
        }

        public void SendTotalDataInformation(String aDataInformation)
        {
            if (aDataInformation != null)
                this.DoNotificationReceived(DataInformationNotificationCategory.TotalDataInformation, aDataInformation);
        }

        public void SendSelectedDataInformation(String aDataInformation)
        {
            if (aDataInformation != null)
                this.DoNotificationReceived(DataInformationNotificationCategory.SelectedDataInformation, aDataInformation);
        }

        public Boolean IsOutdate { get; set; }

        #endregion
    }
}
