/*
 * Lists the places a search can be sent.
 */
namespace ZenmeMex.Common.Business
{
    public enum SearchEngine
    {
        // Operation Method 
        HelpDocument, Help, KnowledgeBase, ToadWorld, SearchWeb
    }
}
