/*
 * Holds the bindable state of the summary page: docking titles, the shared summary page service,
 * object slots for the chart header, chart, statistics and SQL list content, a help topic, a
 * custom layout name and a view-detail command. Each setter stores its value and raises a change
 * notification only when the value differs, and nothing is computed from one property into
 * another. Unlike the other summary view models shown here, the class is public, and its dock-name
 * constants are public so that other code can use the same names.
 */
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using System.Waf.Applications;
using System.Windows;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary
{
	/// <summary>
	/// This is ViewModel class to work with IFSSummaryPageView
	/// The responsibility of this class is to bridge between IFSSummaryPageView the it's content xaml(Mostly definition) to business layer. 
	/// It supports two way binding so that UI part and business can work parallely.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[Export]
	public class FSSummaryPageViewModel: ViewModel<IFSSummaryPageView>
	{
		#region Constants
        /// <summary>
        /// Three public dock names, one each for the SQL, batch and object variants. This class
        /// does not choose between them itself.
        /// </summary>
        public const string C_Layout_Dock_SQL = "FindSQLSummaryPageViewSQLDock";
		public const string C_Layout_Dock_Batch = "FindSQLSummaryPageViewBatchDock";
		public const string C_Layout_Dock_Object = "FindSQLSummaryPageViewObjectDock";
        /// <summary>
        /// Notification names that must match their property names exactly, or bound views miss the
        /// change.
        /// </summary>
        private const string C_Prop_ChartDockingTitle = "ChartDockingTitle";
		private const string C_Prop_GridDockingTitle = "GridDockingTitle";
		private const string C_Prop_SummaryPageService = "SummaryPageService";
        private const string C_Prop_ChartHeaderView = "ChartHeaderView";
        private const string C_Prop_ChartView = "ChartView";
        private const string C_Prop_StatView = "StatView";
		private const string C_Prop_SQLListViewModel = "SQLListViewModel";
		private const string C_Prop_CollectedSQLListView = "CollectedSQLListView";
		private const string C_Prop_HelpTopic = "HelpTopic";
		private const string C_Prop_CustomLayoutName = "CustomLayoutName";

        #endregion Constants


		#region Variables

        /// <summary>
        /// All fields start as null, so views bound to these slots show nothing until content is
        /// assigned.
        /// </summary>
        private string FChartDockingTitle;
		private string FGridDockingTitle;
		/// <summary>
		/// Null until assigned. The class only stores it and does not call it.
		/// </summary>
		private ISummaryPageService FSummaryPageService;
        /// <summary>
        /// Typed as object so that any view or view model can be placed here. object comparison is
        /// by reference, so a new instance raises a notification even when its content is equal.
        /// </summary>
        private object FChartHeaderView;
        private object FChartView;
        private object FStatView;
		private object FSQLListViewModel;
		private object FCollectedSQLListView;
		private string FHelpTopic;
        private string FCustomLayoutName;

		#endregion Variables

		#region Property Implementation

        /// <summary>
        /// Strings compare by value, so assigning an equal title raises nothing.
        /// </summary>
        public string ChartDockingTitle
		{
      get
			{
                return FChartDockingTitle;
			}
			set
			{
                if (FChartDockingTitle != value)
				{
                    FChartDockingTitle = value;
                    RaisePropertyChanged(C_Prop_ChartDockingTitle);
				}
			}
		}
		public string GridDockingTitle
		{
			get
			{
				return FGridDockingTitle;
			}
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
		/// Interface comparison is by reference. Only assigning a different service instance raises
		/// "SummaryPageService".
		/// </summary>
		public ISummaryPageService SummaryPageService
		{
			get
			{
				return FSummaryPageService;
			}
	        set
	        {
		        if (FSummaryPageService != value)
		        {
			        FSummaryPageService = value;
			        RaisePropertyChanged(C_Prop_SummaryPageService);
		        }
	        }
        }

        
        public object ChartHeaderView
        {
            get
            {
                return FChartHeaderView;
            }
            set
            {
                if (FChartHeaderView != value)
                {
                    FChartHeaderView = value;
                    RaisePropertyChanged(C_Prop_ChartHeaderView);
                }
            }
        }

        public object ChartView
        {
            get
            {
                return FChartView;
            }
            set
            {
                if (FChartView != value)
                {
                    FChartView = value;
                    RaisePropertyChanged(C_Prop_ChartView);
                }
            }
        }

        public object StatView
        {
            get
            {
                return FStatView;
            }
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
		/// Despite its name this slot is typed as object like the view slots, and it compares by
		/// reference.
		/// </summary>
		public object SQLListViewModel
		{
			get
			{
				return FSQLListViewModel;
			}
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
		/// Another object slot for list content, announced as "CollectedSQLListView".
		/// </summary>
		public object CollectedSQLListView
		{
			get
			{
				return FCollectedSQLListView;
			}
			set
			{
				if (FCollectedSQLListView != value)
				{
					FCollectedSQLListView = value;
					RaisePropertyChanged(C_Prop_CollectedSQLListView);
				}
			}
		}
		public string HelpTopic
		{
			get
			{
				return FHelpTopic;
			}
			set
			{
				if (FHelpTopic != value)
				{
					FHelpTopic = value;
					RaisePropertyChanged(C_Prop_HelpTopic);
				}
			}
		}

		/// <summary>
		/// The name is stored and announced only; this class does not load or apply any layout.
		/// </summary>
		public string CustomLayoutName
		{
			get
			{
				return FCustomLayoutName;
			}
			set
			{
				if (FCustomLayoutName != value)
				{
					FCustomLayoutName = value;
					RaisePropertyChanged(C_Prop_CustomLayoutName);
				}
			}
		}

		#endregion Property Implementation

		#region Public Methods

		/// <summary>
		/// Constructor
		/// </summary>
		[ImportingConstructor]
		public FSSummaryPageViewModel(IFSSummaryPageView aView) : base(aView)
		{
		}

		#endregion Public Methods


	 

        // Moved from the other version's copy of this view model: the command its callers set.
        private const string C_Prop_ViewDetailCommand = "ViewDetailCommand";
        /// <summary>
        /// Null until a caller assigns a command.
        /// </summary>
        private System.Windows.Input.ICommand FViewDetailCommand;
        public System.Windows.Input.ICommand ViewDetailCommand
        {
            get { return FViewDetailCommand; }
            set
            {
                // Commands compare by reference, so reassigning the same instance raises nothing.
                if (FViewDetailCommand != value)
                {
                    FViewDetailCommand = value;
                    RaisePropertyChanged(C_Prop_ViewDetailCommand);
                }
            }
        }
	}
}
