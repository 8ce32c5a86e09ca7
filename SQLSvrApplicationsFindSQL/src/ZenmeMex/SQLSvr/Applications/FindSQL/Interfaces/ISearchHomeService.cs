/*
 * Contract for adding a search page view, passed as an untyped object.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{

	internal interface ISearchHomeService
	{
		void AddSearchPageView(object aPage);
	}
}
