// ZenmeMex.Common.Applications.DataModels.ToolBarGlyphType (written from its callers in 012): the image a toolbar
// item shows.
namespace ZenmeMex.Common.Applications.DataModels
{
    public enum ToolBarGlyphType
    {
        None,
        ShowSQLOnly,
        ShowSQLContext
    }
}
