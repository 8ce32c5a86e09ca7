/*
 * SQL Profiler search page. It is exported under the contract name SQLProfiler as a
 * SearchPageBaseViewModel, inherits all set and command state, and fixes only the source type and
 * help topic.
 */
using System.ComponentModel.Composition;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels
{
    [Export("SQLProfiler", typeof(SearchPageBaseViewModel)), PartCreationPolicy(CreationPolicy.NonShared)]
    class SearchPageSQLProfilerViewModel:SearchPageBaseViewModel
    {
        [ImportingConstructor]
        public SearchPageSQLProfilerViewModel(ISearchPageBaseView aView)
            : base(aView)
        {
        }

        public override SourceType SourceType
        {
            // Maps this page to SourceType.SQLTrace, not to a value named after the profiler.
            get { return SourceType.SQLTrace; }
        }

        public override string HelpTopic
        {
            get { return "Start_finding_SQL_from_SQL_Trace"; }
        }
    }
}
