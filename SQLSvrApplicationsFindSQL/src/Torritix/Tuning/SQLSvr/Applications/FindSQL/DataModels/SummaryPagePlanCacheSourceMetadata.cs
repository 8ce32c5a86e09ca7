/*
 * Supplies plan-cache wording for summary pages and is exported to MEF under the contract name
 * "PlanCache" as an ISummaryPageExtraSourceMetadata. It gives the origin word "server" and a
 * format string built from it. It also picks the total and average resource consumption messages
 * from resource strings for the SQL, batch and object pages.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    using System.ComponentModel.Composition;
    using ZenmeMex.Common.Business;
    using ZenmeMex.Common.Foundation;
    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
    using rcString = ZenmeMex.SQLSvr.Applications.FindSQL.rcString;

    /// <summary>
    /// Importers select this implementation by this contract name.
    /// </summary>
    [Export("PlanCache", typeof(ISummaryPageExtraSourceMetadata))]
    internal class SummaryPagePlanCacheSourceMetadata : ISummaryPageExtraSourceMetadata
    {
        #region Properties

        public string SQLComeFrom
        {
            get;
            set;
        }

        public string SQLComeFromFormatString
        {
            get;
            set;
        }
        #endregion

        #region Constructors

        public SummaryPagePlanCacheSourceMetadata()
        {
            SQLComeFrom = "server";
            // The format is composed once here, giving "{0} in server"; later changes to
            // SQLComeFrom do not update it.
            SQLComeFromFormatString = "{0} in " + SQLComeFrom;
        }
        #endregion

        #region Mehods

        public string GetResouceConsumptionTotalMessage(SummaryPage aPage)
        {
            string outString = string.Empty;

            // Any SummaryPage value other than the three listed falls through and returns an empty
            // string.
            switch (aPage)
            {
                case SummaryPage.SQLPage:
                    outString = rcString.StatPanel_PlanCache_SQLPage_ResouceConsumption_Total;
                    break;
                case SummaryPage.BatchPage:
                    outString = rcString.StatPanel_PlanCache_BatchPage_ResouceConsumption_Total;
                    break;
                case SummaryPage.ObjectPage:
                    outString = rcString.StatPanel_PlanCache_ObjectPage_ResouceConsumption_Total;
                    break;
            }

            return outString;
        }

        public string GetResouceConsumptionAverageMessage(SummaryPage aPage)
        {
            // Same mapping as the total message, with the average resource strings and the same
            // empty-string fallback.
            string outString = string.Empty;

            switch (aPage)
            {
                case SummaryPage.SQLPage:
                    outString = rcString.StatPanel_PlanCache_SQLPage_ResouceConsumption_Average;
                    break;
                case SummaryPage.BatchPage:
                    outString = rcString.StatPanel_PlanCache_BatchPage_ResouceConsumption_Average;
                    break;
                case SummaryPage.ObjectPage:
                    outString = rcString.StatPanel_PlanCache_ObjectPage_ResouceConsumption_Average;
                    break;
            }

            return outString;
        }
        #endregion
    }
}
