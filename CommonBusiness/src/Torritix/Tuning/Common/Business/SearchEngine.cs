/*
 * Search targets a user can choose, from help documents to the web.
 */
namespace Torritix.Tuning.Common.Business
{
    public enum SearchEngine
    {
        HelpDocument,
        Help,
        KnowledgeBase,
        ToadWorld,
        SearchWeb
    }
}
