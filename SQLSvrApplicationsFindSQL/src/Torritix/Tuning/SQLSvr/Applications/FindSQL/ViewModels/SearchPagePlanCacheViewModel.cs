/*
 * Plan cache search page. It is exported under the contract name PlanCache as a
 * SearchPageBaseViewModel, fixes the source type and help topic, and inherits all other state.
 */
using System.ComponentModel.Composition;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels
{
    [Export("PlanCache", typeof(SearchPageBaseViewModel)), PartCreationPolicy(CreationPolicy.NonShared)]
    class SearchPagePlanCacheViewModel : SearchPageBaseViewModel
    {
        [ImportingConstructor]
        public SearchPagePlanCacheViewModel(ISearchPageBaseView aView)
            : base(aView)
        {
        }

        public override SourceType SourceType
        {
            get { return SourceType.PlanCache; }
        }

        public override string HelpTopic
        {
            // A constant topic key, returned unchanged on every read.
            get { return "Create_Find_SQL_Session"; }
        }
    }
}
