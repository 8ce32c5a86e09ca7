/*
 * Backs the resource-consumption summary page. It holds the docking titles for the chart and grid
 * areas, the summary page service, the chart header, chart, statistics and SQL list contents, the
 * command for opening details, a help topic and the custom layout name. Everything is set from
 * outside: the class only stores values and raises change notification for the view. MEF gives
 * each import its own instance, so two summary pages never share state.
 */
using System.ComponentModel.Composition;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;
using System.Windows.Input;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;


namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels.Summary
{
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    public class FSSummaryPageViewModel : System.Waf.Applications.ViewModel<IFSSummaryPageView>
    {
        /// <summary>
        /// Public layout key strings for the SQL, batch and object variants of the summary page; no
        /// member of this class reads them.
        /// </summary>
        public const string C_Layout_Dock_SQL = "FindSQL_AllSource_ResourcesConsumption_Summary_SQL_PageViewDock";
        public const string C_Layout_Dock_Batch = "FindSQL_AllSource_ResourcesConsumption_Summary_Batch_PageViewDock";
        public const string C_Layout_Dock_Object = "FindSQL_AllSource_ResourcesConsumption_Summary_Object_PageViewDock";

        #region Properties
        /// <summary>
        /// Each constant equals its property name; renaming a property without renaming its
        /// constant would silently stop the view from refreshing.
        /// </summary>
        private const string C_Prop_ChartDockingTitle = "ChartDockingTitle";
        private const string C_Prop_GridDockingTitle = "GridDockingTitle";
        private const string C_Prop_SummaryPageService = "SummaryPageService";
        private const string C_Prop_ChartHeaderView = "ChartHeaderView";
        private const string C_Prop_ChartView = "ChartView";
        private const string C_Prop_StatView = "StatView";
        private const string C_Prop_SQLListViewModel = "SQLListViewModel";
        private const string C_Prop_ViewDetailCommand = "ViewDetailCommand";
        private const string C_Prop_HelpTopic = "HelpTopic";
        private const string C_Prop_CustomLayoutName = "CustomLayoutName";

        private string FChartDockingTitle;
        public string ChartDockingTitle
        {
            get { return FChartDockingTitle; }
            set
            {
                if (FChartDockingTitle != value)
                {
                    FChartDockingTitle = value;
                    RaisePropertyChanged(C_Prop_ChartDockingTitle);
                }
            }
        }


        private string FGridDockingTitle;
        public string GridDockingTitle
        {
            get { return FGridDockingTitle; }
            set
            {
                if (FGridDockingTitle != value)
                {
                    FGridDockingTitle = value;
                    RaisePropertyChanged(C_Prop_GridDockingTitle);
                }
            }
        }


        /// <summary>
        /// Reference to the service behind the page; it is stored as given, and nothing here calls
        /// into it.
        /// </summary>
        private ISummaryPageService FSummaryPageService;
        public ISummaryPageService SummaryPageService
        {
            get { return FSummaryPageService; }
            set
            {
                if (FSummaryPageService != value)
                {
                    FSummaryPageService = value;
                    RaisePropertyChanged(C_Prop_SummaryPageService);
                }
            }
        }

        /// <summary>
        /// Typed as object so that any view or view model can be placed in the chart header area;
        /// the view decides how to render it.
        /// </summary>
        private object FChartHeaderView;
        public object ChartHeaderView
        {
            get { return FChartHeaderView; }
            set
            {
                if (FChartHeaderView != value)
                {
                    FChartHeaderView = value;
                    RaisePropertyChanged(C_Prop_ChartHeaderView);
                }
            }
        }

        /// <summary>
        /// Same pattern for the chart area: the content is opaque here and is replaced only by
        /// assigning a different instance.
        /// </summary>
        private object FChartView;
        public object ChartView
        {
            get { return FChartView; }
            set
            {
                if (FChartView != value)
                {
                    FChartView = value;
                    RaisePropertyChanged(C_Prop_ChartView);
                }
            }
        }

        /// <summary>
        /// Holds the statistics area content; any object is accepted and shown as given.
        /// </summary>
        private object FStatView;
        public object StatView
        {
            get { return FStatView; }
            set
            {
                if (FStatView != value)
                {
                    FStatView = value;
                    RaisePropertyChanged(C_Prop_StatView);
                }
            }
        }

        /// <summary>
        /// Typed as object despite its name, so nothing at compile time ties it to a particular
        /// view model.
        /// </summary>
        private object FSQLListViewModel;
        public object SQLListViewModel
        {
            get { return FSQLListViewModel; }
            set
            {
                if (FSQLListViewModel != value)
                {
                    FSQLListViewModel = value;
                    RaisePropertyChanged(C_Prop_SQLListViewModel);
                }
            }
        }

        /// <summary>
        /// Assigned by the caller; the page never executes it itself, the bound control does.
        /// </summary>
        private ICommand FViewDetailCommand;
        public ICommand ViewDetailCommand
        {
            get { return FViewDetailCommand; }
            set
            {
                if (FViewDetailCommand != value)
                {
                    FViewDetailCommand = value;
                    RaisePropertyChanged(C_Prop_ViewDetailCommand);
                }
            }
        }

        private string FHelpTopic;
        public string HelpTopic
        {
            get { return FHelpTopic; }
            set
            {
                // String comparison is by value, so setting an equal topic again raises no event.
                if (FHelpTopic != value)
                {
                    FHelpTopic = value;
                    RaisePropertyChanged(C_Prop_HelpTopic);
                }
            }
        }

        private string FCustomLayoutName;
        public string CustomLayoutName
        {
            get { return FCustomLayoutName; }
            set
            {
                // Same rule here, so reapplying the current layout name does not notify the view.
                if (FCustomLayoutName != value)
                {
                    FCustomLayoutName = value;
                    RaisePropertyChanged(C_Prop_CustomLayoutName);
                }
            }
        }
        #endregion

        /// <summary>
        /// Only passes the view to the base class; every property starts null until it is assigned.
        /// </summary>
        [ImportingConstructor]
        public FSSummaryPageViewModel(IFSSummaryPageView aView)
            : base(aView)
        {
        }




    }
}
