/*
 * Holds the state for the summary chart detail view: the page service, an untyped slot for a list
 * view model and the set of top SQL statements. MEF injects the view and gives each import a new
 * instance. Each setter raises PropertyChanged only when a different object is assigned.
 */
using System.ComponentModel.Composition;
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    internal class FSSummaryChartDetailViewModel : ViewModel<IFSSummaryChartDetailView>
    {
        [ImportingConstructor]
        public FSSummaryChartDetailViewModel(IFSSummaryChartDetailView aView)
            : base(aView)
        {
        }

        public ISummaryPageService SummaryPageService
        {
            get { return FSummaryPageService; }
            set
            {
                if (!ReferenceEquals(FSummaryPageService, value))
                {
                    FSummaryPageService = value;
                    RaisePropertyChanged(C_Prop_SummaryPageService);
                }
            }
        }

        public object SQLListViewModel
        {
            get { return FSQLListViewModel; }
            set
            {
                // The property is typed as object, so any value can be stored here and no type
                // check is made when it is set.
                if (!ReferenceEquals(FSQLListViewModel, value))
                {
                    FSQLListViewModel = value;
                    RaisePropertyChanged(C_Prop_SQLListViewModel);
                }
            }
        }

        public BaseSQLs TopSQLs
        {
            get { return FTopSQLs; }
            set
            {
                if (!ReferenceEquals(FTopSQLs, value))
                {
                    FTopSQLs = value;
                    RaisePropertyChanged(C_Prop_FTopSQLs);
                }
            }
        }

        private const string C_Prop_SummaryPageService = "SummaryPageService";

        private const string C_Prop_SQLListViewModel = "SQLListViewModel";

        /// <summary>
        /// The value is the property name TopSQLs, not the field name, because bindings listen for
        /// the property name.
        /// </summary>
        private const string C_Prop_FTopSQLs = "TopSQLs";

        private ISummaryPageService FSummaryPageService;

        private object FSQLListViewModel;

        private BaseSQLs FTopSQLs;
    }
}
