/*
 * Inspector kinds: stock text, properties and table forms, or Custom.
 */
namespace Torritix.Tuning.Common.Business.DebugLog
{
	public enum CodeSiteInspectorType
	{
		StockText,
		StockProperties,
		StockTable,
		Custom		
	}
}
