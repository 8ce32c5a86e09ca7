/*
 * Lists the kinds of inspector a debug log entry can use.
 */
namespace ZenmeMex.Common.Business.DebugLog
{
    public enum CodeSiteInspectorType
    {
        StockText,
        StockProperties,
        StockTable,
        Custom
    }
}
