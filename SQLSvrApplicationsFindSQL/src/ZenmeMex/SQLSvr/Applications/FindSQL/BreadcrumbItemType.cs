using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
	/// <summary>
	/// Breadcrumb item type.
	/// </summary>
	public enum BreadcrumbItemType
	{ 
		/// <summary>
		/// None
		/// </summary>
		None,
		/// <summary>
		/// Home page.
		/// </summary>
		Home,
		/// <summary>
		/// "All Server" page.
		/// </summary>
		AllServers,
		/// <summary>
		/// "All Seaches" page.
		/// </summary>
		AllSearches,
		/// <summary>
		/// "All searches of source + a server" page.
		/// </summary>
		AllSearchesOfASourceAServer,
		/// <summary>
		/// "All searches of a server" page.
		/// </summary>
		AllSearchesOfAServer,
		/// <summary>
		/// Search summary page.
		/// </summary>
		Summary,
		/// <summary>
		/// SQL detail page.
		/// </summary>
		SQL,
		/// <summary>
		/// SQL in batch detail page.
		/// </summary>
		SQLInBatch,
		/// <summary>
		/// SQL in other object detail page.
		/// </summary>
		SQLInObject,
		/// <summary>
		/// Batch detail page.
		/// </summary>
		Batch,
		/// <summary>
		/// DBObject detail page.
		/// </summary>
		DBObject
	}
}
