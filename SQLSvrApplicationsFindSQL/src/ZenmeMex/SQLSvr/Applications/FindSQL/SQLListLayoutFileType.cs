/*
 * Enumerates summary and SQL detail list pages, one value per layout file type.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
	public enum SQLListLayoutFileType
	{
		SummarySQLPage,
		SummaryBatchPage,
		SummaryObjectPage,
		SQLDetailBatchPage,
		SQLDetailObjectPage,
		SQLDetailStatisticsPage
	}
}
