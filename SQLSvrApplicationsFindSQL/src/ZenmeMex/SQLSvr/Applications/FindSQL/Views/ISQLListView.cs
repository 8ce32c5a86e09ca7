/*
 * List view contract combining ILayoutView with IView, plus RefreshRowData, which takes an untyped
 * data object.
 */
using System.Waf.Applications;
using ZenmeMex.Common.Foundation;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
	public interface ISQLListView : ZenmeMex.Common.Applications.Views.ILayoutView, IView
	{
		void RefreshRowData(object aData);
	}
}
