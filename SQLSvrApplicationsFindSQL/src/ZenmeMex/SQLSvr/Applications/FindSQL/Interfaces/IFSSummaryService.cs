/*
 * Tab service contract exposing the current SetDataModel and a settable, untyped summary page view
 * object.
 */
using ZenmeMex.Common.Applications.Tab;
using ZenmeMex.Common.Foundation;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
	public interface IFSSummaryService : ITabService
	{ 
		SetDataModel CurrentSet { get; }

		object SummaryPageView { get; set; }
	}
}
