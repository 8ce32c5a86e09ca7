/*
 * Supplies trace-based wording for summary pages, exported to MEF under the contract name
 * "SQLProfiler" as an ISummaryPageExtraSourceMetadata. It sets the origin word "trace" and a
 * format string. It maps the SQL, batch and object pages to their total and average resource
 * consumption messages from resource strings.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    using System.ComponentModel.Composition;

    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using rcString = ZenmeMex.SQLSvr.Applications.FindSQL.rcString;

    /// <summary>
    /// The contract name is how importers tell this source apart from the plan-cache one.
    /// </summary>
    [Export("SQLProfiler", typeof(ISummaryPageExtraSourceMetadata))]
    internal class SummaryPageSQLProfilerSourceMetadata : ISummaryPageExtraSourceMetadata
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

        public SummaryPageSQLProfilerSourceMetadata()
        {
            SQLComeFrom = "trace";
            // This format is a literal with the {0} placeholder, not composed from SQLComeFrom, so
            // the two can be changed independently.
            SQLComeFromFormatString = "traced {0}";
        }
        #endregion

        #region Mehods

        public string GetResouceConsumptionTotalMessage(SummaryPage aPage)
        {
            string outString = string.Empty;

            // Pages outside the three cases leave outString empty.
            switch (aPage)
            {
                case SummaryPage.SQLPage:
                    outString = rcString.StatPanel_SQLProfiler_SQLPage_ResouceConsumption_Total;
                    break;
                case SummaryPage.BatchPage:
                    outString = rcString.StatPanel_SQLProfiler_BatchPage_ResouceConsumption_Total;
                    break;
                case SummaryPage.ObjectPage:
                    outString = rcString.StatPanel_SQLProfiler_ObjectPage_ResouceConsumption_Total;
                    break;
            }

            return outString;
        }

        public string GetResouceConsumptionAverageMessage(SummaryPage aPage)
        {
            // Mirrors the total lookup with the average strings; unmatched pages return an empty
            // string.
            string outString = string.Empty;

            switch (aPage)
            {
                case SummaryPage.SQLPage:
                    outString = rcString.StatPanel_SQLProfiler_SQLPage_ResouceConsumption_Average;
                    break;
                case SummaryPage.BatchPage:
                    outString = rcString.StatPanel_SQLProfiler_BatchPage_ResouceConsumption_Average;
                    break;
                case SummaryPage.ObjectPage:
                    outString = rcString.StatPanel_SQLProfiler_ObjectPage_ResouceConsumption_Average;
                    break;
            }

            return outString;
        }
        #endregion
    }
}
