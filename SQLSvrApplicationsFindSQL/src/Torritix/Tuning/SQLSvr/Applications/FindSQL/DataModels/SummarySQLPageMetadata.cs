/*
 * Metadata for the Top SQL Statements summary page, ordered 10. It returns the same label for
 * singular and plural, so the page name is the same whatever TopN or the collected count is. It
 * fills the two consumption messages from the extra source using SQLPage.
 */
using rcString = ZenmeMex.SQLSvr.Applications.FindSQL.rcString;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    using ZenmeMex.SQLSvr.Domain.FindSQL;

    internal class SummarySQLPageMetadata : SummaryPageMetadataBase
    {
        #region Properties

        public override string PageNameOdd
        {
            get
            {
                return rcString.Summary_PageLabel_SQL;
            }
        }

        public override string PageNamePlural
        {
            get
            {
                return rcString.Summary_PageLabel_SQL;
            }
        }

        public override string PageTitle
        {
            get
            {
                return "Top SQL Statements";
            }
        }

        public override int PageOrder
        {
            get
            {
                return 10;
            }
        }
        #endregion

        #region Mehods

        protected override void OnExtraSourceMetadataChanged()
        {
            // With no source, both messages become empty strings, so wording from a previous
            // source is not left showing.
            if (ExtraSourceMetadata != null)
            {
                ResouceConsumption_Total = ExtraSourceMetadata.GetResouceConsumptionTotalMessage(SummaryPage.SQLPage);
                ResouceConsumption_Average = ExtraSourceMetadata.GetResouceConsumptionAverageMessage(SummaryPage.SQLPage);
            }
            else
            {
                ResouceConsumption_Total = string.Empty;
                ResouceConsumption_Average = string.Empty;
            }
        }
        #endregion
    }
}
