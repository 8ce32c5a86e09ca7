/*
 * Declares per-source summary page text: the SQL origin, its format string, and total and average
 * resource messages for a SummaryPage.
 */
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
	public interface ISummaryPageExtraSourceMetadata
	{
		string SQLComeFrom { get; }

		string SQLComeFromFormatString { get; }

		string GetResouceConsumptionTotalMessage(SummaryPage aPage);

		string GetResouceConsumptionAverageMessage(SummaryPage aPage);
	}
}
