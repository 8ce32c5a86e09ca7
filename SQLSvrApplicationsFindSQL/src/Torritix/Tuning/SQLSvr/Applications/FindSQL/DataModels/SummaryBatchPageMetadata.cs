/*
 * Supplies the batch page's names, title and sort order to the shared summary page base. It also
 * fills that base's two consumption messages with batch-page text whenever the source metadata is
 * replaced.
 */
using rcString = ZenmeMex.SQLSvr.Applications.FindSQL.rcString;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    using ZenmeMex.SQLSvr.Domain.FindSQL;

    /// <summary>
    /// Batch page, placed between the SQL and object pages by PageOrder 20.
    /// </summary>
    internal class SummaryBatchPageMetadata : SummaryPageMetadataBase
    {
        #region Mehods

        /// <summary>
        /// Runs from the base ExtraSourceMetadata setter after SQLComeFromFormatString is updated
        /// and before the ExtraSourceMetadata change is raised.
        /// </summary>
        protected override void OnExtraSourceMetadataChanged()
        {
            // The messages come from the current source for the batch page; with no source, both
            // are emptied.
            if (ExtraSourceMetadata != null)
            {
                // Passing BatchPage selects the batch entries of the source's per-page switch.
                ResouceConsumption_Total = ExtraSourceMetadata.GetResouceConsumptionTotalMessage(SummaryPage.BatchPage);
                ResouceConsumption_Average = ExtraSourceMetadata.GetResouceConsumptionAverageMessage(SummaryPage.BatchPage);
            }
            else
            {
                ResouceConsumption_Total = string.Empty;
                ResouceConsumption_Average = string.Empty;
            }
        }
        #endregion

        #region Properties

        public override string PageNameOdd
        {
            get
            {
                return rcString.Summary_PageLabel_Batch;
            }
        }

        /// <summary>
        /// Used by GetPageName and PageNameByCollectedSQLCount when the count is above one.
        /// </summary>
        public override string PageNamePlural
        {
            get
            {
                return rcString.Summary_PageLabel_Batchs;
            }
        }

        public override string PageTitle
        {
            get
            {
                // Fixed English text, not taken from rcString like the page names.
                return "Top Batches";
            }
        }

        public override int PageOrder
        {
            get
            {
                return 20;
            }
        }
        #endregion
    }
}
