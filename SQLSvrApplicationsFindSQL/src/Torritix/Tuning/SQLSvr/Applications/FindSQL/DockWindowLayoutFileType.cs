/*
 * Six dock window layout kinds, one for each pairing of resource consumption or classification
 * with SQL, object or batch detail.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    public enum DockWindowLayoutFileType
    {
        ResourcesConsumption_SQL_SQLDetail_DockWindow,
        ResourcesConsumption_Object_SQLDetail_DockWindow,
        ResourcesConsumption_Batch_SQLDetail_DockWindow,
        Classification_SQL_SQLDetail_DockWindow,
        Classification_Object_SQLDetail_DockWindow,
        Classification_Batch_SQLDetail_DockWindow

    }
}
