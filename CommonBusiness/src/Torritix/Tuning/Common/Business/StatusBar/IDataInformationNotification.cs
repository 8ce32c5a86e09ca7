/*
 * Declares a sender of total or selected data text, an event carrying sender, category and text,
 * and a staleness flag.
 */
using System;

namespace Torritix.Tuning.Common.Business.StatusBar
{
	public interface IDataInformationNotification
	{
		event Action<IDataInformationNotification, DataInformationNotificationCategory, String> NotificationReceived;
		Boolean IsOutdate { get; }
		void SendTotalDataInformation(String aDataInformation);
		void SendSelectedDataInformation(String aDataInformation);
	}
}
