/*
 * Enumerates inspector kinds: three stock layouts and a custom one.
 */
using System.CodeDom;
using System.Windows.Forms;

namespace ZenmeMex.Common.DebugLog
{
    public enum CodeSiteInspectorType
    {
        StockText,

        StockProperties,

        StockTable,

        Custom
    }
}
