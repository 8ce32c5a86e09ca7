/*
 * Names one saved grid layout for each pairing of data source, page and grid.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// One saved grid layout per source, page and grid.
    /// </summary>
    public enum SQLListLayoutFileType
    {
        ResourcesConsumption_Summary_SQL,
        ResourcesConsumption_Summary_Batch,
        ResourcesConsumption_Summary_Object,
        ResourcesConsumption_SQLDetail_Batch,
        ResourcesConsumption_SQLDetail_Object,
        ResourcesConsumption_SQLDetail_Statistics,
        /// <summary>
        /// Unlike resource consumption, classification has only an SQL summary layout, with no
        /// Batch or Object summary entries.
        /// </summary>
        Classification_Summary_SQL,
        Classification_SQLDetail_Batch,
        Classification_SQLDetail_Object,
        Classification_SQLDetail_Statistics
    }
}
