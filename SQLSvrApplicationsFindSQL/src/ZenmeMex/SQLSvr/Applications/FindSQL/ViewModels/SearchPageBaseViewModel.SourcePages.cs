/*
 * Gives each data source its own search page view model: two subclasses of SearchPageBaseViewModel
 * that differ only in the SourceType they return. Each is exported under a contract name equal to
 * its SourceType member name, so an importer can ask MEF for SearchPageBaseViewModel by that name
 * and get a new instance for that source.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    using System.Windows;
    using System.ComponentModel.Composition;

    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using ZenmeMex.SQLSvr.Applications.FindSQL.Views;

    [Export("PlanCache", typeof(SearchPageBaseViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SearchPagePlanCacheViewModel : SearchPageBaseViewModel
    {
        #region Consts
        #endregion

        #region Constructors
        [ImportingConstructor]
        public SearchPagePlanCacheViewModel(ISearchPageBaseView aView) : base(aView) { }
        #endregion

        #region Properties
        public override SourceType SourceType
        {
            // Returns a constant, so the source of an instance never changes.
            get { return SourceType.PlanCache; }
        }
        #endregion
    }

    [Export("SQLProfiler", typeof(SearchPageBaseViewModel))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SearchPageSQLProfilerViewModel : SearchPageBaseViewModel
    {
        #region Consts
        #endregion

        #region Constructors
        [ImportingConstructor]
        public SearchPageSQLProfilerViewModel(ISearchPageBaseView aView) : base(aView) { }
        #endregion

        #region Properties
        public override SourceType SourceType
        {
            get { return SourceType.SQLProfiler; }
        }
        #endregion
    }
}
