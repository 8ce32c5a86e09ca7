/*
 * Holds the data bound to a summary chart detail view: the summary page service, a nested SQL list
 * view model and the top SQL set. Each setter stores the value and raises its named change only
 * when the value differs. The class adds no logic beyond that, and MEF creates a separate instance
 * for each import, passing the view to the constructor.
 */
using System.ComponentModel.Composition;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;
using System.Waf.Applications;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Services;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels.Summary
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class FSSummaryChartDetailViewModel : ViewModel<IFSSummaryChartDetailView>
    {
        #region Fields
        private const string C_Prop_SummaryPageService = "SummaryPageService";
        private const string C_Prop_SQLListViewModel = "SQLListViewModel";
        /// <summary>
        /// The constant's name carries an F prefix, but its value must stay the property's name, or
        /// bindings to TopSQLs stop refreshing.
        /// </summary>
        private const string C_Prop_FTopSQLs = "TopSQLs";
        private ISummaryPageService FSummaryPageService;
        private object FSQLListViewModel;
        private BaseSQLs FTopSQLs; 
        #endregion

        #region Binding Properties
        public ISummaryPageService SummaryPageService
        {
            get { return this.FSummaryPageService; }
            set
            {
                if (FSummaryPageService != value)
                {
                    FSummaryPageService = value;
                    this.RaisePropertyChanged(C_Prop_SummaryPageService);
                }
            }
        } 
        /// <summary>
        /// Typed as object, so the setter accepts any instance and compares it by reference.
        /// </summary>
        public object SQLListViewModel
        {
            get
            {
                return this.FSQLListViewModel;
            }
            set
            {
                if (FSQLListViewModel != value)
                {
                    FSQLListViewModel = value;
                    this.RaisePropertyChanged(C_Prop_SQLListViewModel);
                }
            }
        }

        /// <summary>
        /// binding with "TopSQLs" in XAML
        /// </summary>
        public BaseSQLs TopSQLs
        {
            get { return this.FTopSQLs; }
            set
            {
                if (FTopSQLs != value)
                {
                    FTopSQLs = value;
                    this.RaisePropertyChanged(C_Prop_FTopSQLs);
                }
            }
        }
        #endregion

        #region ctor
        [ImportingConstructor]
        public FSSummaryChartDetailViewModel(IFSSummaryChartDetailView aView)
            : base(aView)
        {
        }
        #endregion
    }
}
