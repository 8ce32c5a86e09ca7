/*
 * Supplies the database object page's names, title and sort order to the shared summary page base.
 * It also refills the base's consumption messages with object-page text whenever the source
 * metadata changes.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using rcString = ZenmeMex.SQLSvr.Applications.FindSQL.rcString;

    /// <summary>
    /// Database object page; it comes last among these pages, as PageOrder is 30.
    /// </summary>
    internal class SummaryObjectPageMetadata : SummaryPageMetadataBase
    {
        #region Mehods

        /// <summary>
        /// Runs from the base ExtraSourceMetadata setter, so the messages follow each source swap,
        /// including a switch to null.
        /// </summary>
        protected override void OnExtraSourceMetadataChanged()
        {
            // The messages come from the current source for the object page; with no source, both
            // are emptied.
            if (ExtraSourceMetadata != null)
            {
                // ObjectPage selects the object-page entries of the source's per-page switch.
                ResouceConsumption_Total = ExtraSourceMetadata.GetResouceConsumptionTotalMessage(SummaryPage.ObjectPage);
                ResouceConsumption_Average = ExtraSourceMetadata.GetResouceConsumptionAverageMessage(SummaryPage.ObjectPage);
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
                return rcString.Summary_PageLabel_DBObject;
            }
        }

        public override string PageNamePlural
        {
            get
            {
                // Returned by GetPageName for a TopN above one, and by PageNameByCollectedSQLCount
                // for counts above one.
                return rcString.Summary_PageLabel_DBObjects;
            }
        }

        public override string PageTitle
        {
            get
            {
                // Literal title, unlike the page names, which come from rcString resources.
                return "Top Database Objects";
            }
        }

        public override int PageOrder
        {
            get
            {
                return 30;
            }
        }
        #endregion
    }
}
