// HtmlPageID: the values Find SQL's code (012) names; written from its callers.
namespace ZenmeMex.Common.Applications.DataModels
{
    public enum HtmlPageID
    {
        Classification,
        Recommendation
    }
}
