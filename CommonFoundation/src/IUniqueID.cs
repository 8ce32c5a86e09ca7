/*
 * Exposes a settable string ID, which ObservableCollectionAndDictionary uses as its lookup key.
 */
namespace ZenmeMex.Common.Foundation
{
    public interface IUniqueID
    {
        string ID { get; set; }
    }

}
