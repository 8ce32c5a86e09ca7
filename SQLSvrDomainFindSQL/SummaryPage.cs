// SummaryPage: the values Find SQL's code (012) names; written from its callers.
namespace ZenmeMex.SQLSvr.Domain.FindSQL
{
    /// <summary>
    /// Members take no explicit values, so each is its declaration position from 0 (Batch 0,
    /// Invalid 11, none 28), and inserting or reordering a member renumbers every member after it.
    /// </summary>
    public enum SummaryPage
    {
        Batch,
        BatchPage,
        Classification,
        ClassificationGrid,
        CustomizedCharts,
        DBObject,
        DatabaseObject,
        DetailsBatchPage,
        DetailsObjectPage,
        DetailsPage,
        ExecutionCounts,
        Invalid,
        Object,
        ObjectPage,
        OverallClassification,
        QueryDuration,
        ResourceDetails,
        ResourcesConsumption,
        ResourcesConsumption_Batch,
        SQL,
        SQLClassification,
        SQLPage,
        StatisticGrid,
        Summary,
        SummarySQLPage,
        TopSQL,
        TopBatch,
        TopDBObject,
        /// <summary>
        /// none is the last member, not the zero value, so a default-initialized SummaryPage is
        /// Batch.
        /// </summary>
        none
    }
}
