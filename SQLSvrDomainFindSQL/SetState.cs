// SetState: the values Find SQL's code (012) names; written from its callers.
namespace ZenmeMex.SQLSvr.Domain.FindSQL
{
    public enum SetState
    {
        None, Searching, Collecting, Detecting, Pausing, Cancelled, Failed, Completed,
        // read by 015's converters: ready to collect, and an abort under way
        Collectioninitialized, CollectionInitializationComplete, CollectionAborting
    }
}
