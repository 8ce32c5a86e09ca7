/*
 * Empty IView marker that types the view of PlanCacheCollectCriteriaViewModel.
 */
using System.Waf.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Views
{
	internal interface IPlanCacheCriteriaWindow : IView
	{ 
		
	}
}
