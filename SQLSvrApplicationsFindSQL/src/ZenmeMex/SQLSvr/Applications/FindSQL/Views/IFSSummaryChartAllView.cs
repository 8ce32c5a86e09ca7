/*
 * View contract exposing a BeginInitChart and EndInitChart pair for chart initialization.
 */
using System.Waf.Applications;
using ZenmeMex.Common.Foundation;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
	public interface IFSSummaryChartAllView : IView
	{
		void BeginInitChart();

		void EndInitChart();
	}
}
