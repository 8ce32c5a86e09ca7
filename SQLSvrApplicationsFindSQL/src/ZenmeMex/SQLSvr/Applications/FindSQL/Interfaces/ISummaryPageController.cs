/*
 * Contract exposing a SummaryPage, an Initialize call, and methods to hide or show that page in
 * its tab.
 */
using ZenmeMex.SQLSvr.Domain.Common.Models;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
	internal interface ISummaryPageController
	{
		void Initialize();

		SummaryPage SQLPage { get; }

		void HidePageInTab();

		void ShowPageInTab();
	}
}
