/*
 * Backs the chart title area of the summary page with bindable state: top-N figures and strings,
 * radio and chart-option checks, zoom and view-switch commands with their hint texts, a comparison
 * text and a loading text. Most properties are stored values that raise a change notification only
 * when the new value differs. AggregationMode and the four Bar checks keep no field of their own:
 * they read and write the shared ISummaryPageService. SummaryPageService therefore has to be
 * assigned before any of them is touched, and a change made directly on the service is not
 * announced by this class. Each Bar setter writes the service, then calls
 * UpdateCompareStatisticText, then raises its own change.
 */
using System;
using System.Linq.Expressions;
using System.Waf.Applications;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.Preferences;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary
{
	/// <summary>
	/// This is ViewModel class to work with IFSSummaryChartTitleView
	/// The responsibility of this class is to bridge between IFSSummaryChartTitleView the it's content xaml(Mostly definition) to business layer. 
	/// It supports two way binding so that UI part and business can work parallely.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared)]
	[Export]
	internal class FSSummaryChartTitleViewModel : ViewModel<IFSSummaryChartTitleView>
	{
		#region Constants

		/// <summary>
		/// These strings are the names passed to RaisePropertyChanged, and each must match its
		/// property exactly. For example, C_Prop_TopStat holds "TopStats" and
		/// C_Prop_ChartZoomOutHints holds "SummaryZoomOutHints"; these are the real property names
		/// even though the constant names differ.
		/// </summary>
		private const string C_Prop_TopNTrackCount = "TopNTrackCount";
		private const string C_Prop_TopNConsumedPercentMinValue = "TopNConsumedPercentMinValue";
		/// <summary>
		/// A public default of 0.0 for the low end of the consumed-percent range. The backing field
		/// starts at 0.0 as well, since that is the default for a double.
		/// </summary>
		public const double C_Default_TopNConsumedPercentMinValue = (0.0);
		private const string C_Prop_TopNConsumedPercentMaxValue = "TopNConsumedPercentMaxValue";
		/// <summary>
		/// The high end of the range also defaults to 0.0, so before anything is assigned the
		/// minimum and maximum are equal.
		/// </summary>
		public const double C_Default_TopNConsumedPercentMaxValue = (0.0);
		private const string C_Prop_TopNHeaderString = "TopNHeaderString";
		private const string C_Prop_TopNMidString = "TopNMidString";
		/// <summary>
		/// Public so that outside code can compare these names against PropertyChanged arguments
		/// without retyping the strings.
		/// </summary>
		public const string C_Prop_TopN = "TopN";
		public const string C_Prop_TopNPercentage = "TopNPercentage";
		public const string C_Prop_TopNConsumption = "TopNConsumption";
		public const string C_Prop_RadioTwoCheck = "RadioTwoCheck";
		public const string C_Prop_RadioThreeCheck = "RadioThreeCheck";
		public const string C_Prop_RadioFourCheck = "RadioFourCheck";
		public const string C_Prop_AggregationMode = "AggregationMode";
		private const string C_Prop_TopStat = "TopStats";

		private const string C_Prop_TopNLinkHints = "TopNLinkHints";
        private const string C_Prop_ChartTitleSummaryStatLinkHints = "ChartTitleSummaryStatLinkHints";
        public const string C_Prop_ChartOptionAllCheck = "ChartOptionAllCheck";
        public const string C_Prop_ChartOptionCustomRangeCheck = "ChartOptionCustomRangeCheck";
        public const string C_Prop_ChartOptionSpinEditValue = "ChartOptionSpinEditValue";

        private const string C_Prop_ZoomOutCommand = "ZoomOutCommand";
        private const string C_Prop_ZoomInCommand = "ZoomInCommand";
        private const string C_Prop_ChartZoomOutHints = "SummaryZoomOutHints";
        private const string C_Prop_ChartZoomInHints = "SummaryZoomInHints";

        private const string C_Prop_ViewDetailChartCommand = "ViewDetailChartCommand";
        private const string C_Prop_ViewDetailChartLinkHints = "ViewDetailChartLinkHints";
		private const string C_Prop_DetailChartOptionHints = "DetailChartOptionHints";

		private const string C_Prop_ViewSummaryChartCommand = "ViewSummaryChartCommand";
        private const string C_Prop_ViewSummaryChartLinkHints = "ViewSummaryChartLinkHints";
        private const string C_Prop_SummaryChartOptionHints = "SummaryChartOptionHints";
        /// <summary>
        /// Holds "BarOneCheck", the name of the property it announces.
        /// </summary>
        public const string C_Pro_BarOneCheck = "BarOneCheck";
        public const string C_Prop_BarTwoCheck = "BarTwoCheck";
        public const string C_Prop_BarThreeCheck = "BarThreeCheck";
        public const string C_Prop_BarFourCheck = "BarFourCheck";
        /// <summary>
        /// A format with one placeholder for a count. Formatting it with 0 gives "0 more
        /// statistics", which is the starting CompareStatisticText.
        /// </summary>
        private const string C_UI_CompareStatisticText = "{0} more statistics";
        private const string C_Prop_CompareStatisticText = "CompareStatisticText";
        private const string C_Prop_SummaryPageService = "SummaryPageService";
        private const string C_Prop_ChartTitleLoadingText = "ChartTitleLoadingText";

		#endregion Constants


		#region Variables

		/// <summary>
		/// These backing fields start at the language defaults (0, 0.0, false or null) unless an
		/// initializer below says otherwise.
		/// </summary>
		private int FTopNTrackCount;
		private double FTopNConsumedPercentMinValue;
		private double FTopNConsumedPercentMaxValue;
		private string FTopNHeaderString;
		private string FTopNMidString;
		private int FTopN;
		private double FTopNPercentage;
		private double FTopNConsumption;
		private bool FRadioTwoCheck;
		private bool FRadioThreeCheck;
		private bool FRadioFourCheck;
		private ObservableCollection<StatInfoDataModel> FTopStats;

		private string FTopNLinkHints;
		private string FChartTitleSummaryStatLinkHints;
		/// <summary>
		/// Starts checked, so a fresh instance reports the all option as selected while
		/// ChartOptionCustomRangeCheck stays false.
		/// </summary>
		private bool FChartOptionAllCheck = true;
		private bool FChartOptionCustomRangeCheck;
		/// <summary>
		/// Starts at 100 rather than 0. The setter applies no clamping, so any Int32 is accepted.
		/// </summary>
		private Int32 FChartOptionSpinEditValue = 100;
		private ICommand FZoomOutCommand;
		private ICommand FZoomInCommand;
		private string FSummaryZoomOutHints;
		private string FSummaryZoomInHints;
		private ICommand FViewDetailChartCommand;
		private string FViewDetailChartLinkHints;
		private string FDetailChartOptionHints;
		private ICommand FViewSummaryChartCommand;
		private string FViewSummaryChartLinkHints;
        private string FSummaryChartOptionHints;
        /// <summary>
        /// Evaluated once, when the instance is created, and yields "0 more statistics". After that
        /// it changes only through the CompareStatisticText setter.
        /// </summary>
        private string FCompareStatisticText = String.Format(C_UI_CompareStatisticText, (0));
        /// <summary>
        /// Null until assigned. AggregationMode and the Bar checks dereference it, so reading or
        /// writing them earlier throws a NullReferenceException.
        /// </summary>
        private ISummaryPageService FSummaryPageService;
        private string FChartTitleLoadingText;



		#endregion Variables

		#region Public Methods

		/// <summary>
		/// Constructor
		/// </summary>
		[ImportingConstructor]
		public FSSummaryChartTitleViewModel(IFSSummaryChartTitleView aView) : base(aView)
		{
		}

		#endregion Public Methods

		#region Property Implementation

		public int TopNTrackCount
		{
			get
			{
				return FTopNTrackCount;
			}
			set
			{
				// An exact integer comparison, so reassigning the same count raises nothing.
				if(FTopNTrackCount != value)
				{
					FTopNTrackCount = value;
					RaisePropertyChanged(C_Prop_TopNTrackCount);
				}
			}
		}

		public double TopNConsumedPercentMinValue
		{
			get
			{
				return FTopNConsumedPercentMinValue;
			}
			set
			{
				// Double comparison: assigning NaN always raises a notification, because NaN never
				// equals itself, and that includes a stored NaN.
				if(FTopNConsumedPercentMinValue != value)
				{
					FTopNConsumedPercentMinValue = value;
					RaisePropertyChanged(C_Prop_TopNConsumedPercentMinValue);
				}
			}
		}

		public double TopNConsumedPercentMaxValue
		{
			get
			{
				return FTopNConsumedPercentMaxValue;
			}
			set
			{
				if(FTopNConsumedPercentMaxValue != value)
				{
					FTopNConsumedPercentMaxValue = value;
					RaisePropertyChanged(C_Prop_TopNConsumedPercentMaxValue);
				}
			}
		}

		public string TopNHeaderString
		{
			get
			{
				return FTopNHeaderString;
			}
			set
			{
				if(FTopNHeaderString != value)
				{
					FTopNHeaderString = value;
					RaisePropertyChanged(C_Prop_TopNHeaderString);
				}
			}
		}

		public string TopNMidString
		{
			get
			{
				return FTopNMidString;
			}
			set
			{
				if(FTopNMidString != value)
				{
					FTopNMidString = value;
					RaisePropertyChanged(C_Prop_TopNMidString);
				}
			}
		}

		/// <summary>
		/// The setter applies no range check, so zero or a negative count is stored and announced
		/// like any other value.
		/// </summary>
		public int TopN
		{
			get
			{
				return FTopN;
			}
			set
			{
				if(FTopN != value)
				{
					FTopN = value;
					RaisePropertyChanged(C_Prop_TopN);
				}
			}
		}

		public double TopNPercentage
		{
			get
			{
				return FTopNPercentage;
			}
			set
			{
				if(FTopNPercentage != value)
				{
					FTopNPercentage = value;
					RaisePropertyChanged(C_Prop_TopNPercentage);
				}
			}
		}

		public double TopNConsumption
		{
			get
			{
				return FTopNConsumption;
			}
			set
			{
				if(FTopNConsumption != value)
				{
					FTopNConsumption = value;
					RaisePropertyChanged(C_Prop_TopNConsumption);
				}
			}
		}

		/// <summary>
		/// The three radio flags are independent fields. Setting one of them to true does not clear
		/// the others here.
		/// </summary>
		public bool RadioTwoCheck
		{
			get
			{
				return FRadioTwoCheck;
			}
			set
			{
				if(FRadioTwoCheck != value)
				{
					FRadioTwoCheck = value;
					RaisePropertyChanged(C_Prop_RadioTwoCheck);
				}
			}
		}

		public bool RadioThreeCheck
		{
			get
			{
				return FRadioThreeCheck;
			}
			set
			{
				if(FRadioThreeCheck != value)
				{
					FRadioThreeCheck = value;
					RaisePropertyChanged(C_Prop_RadioThreeCheck);
				}
			}
		}

		public bool RadioFourCheck
		{
			get
			{
				return FRadioFourCheck;
			}
			set
			{
				if(FRadioFourCheck != value)
				{
					FRadioFourCheck = value;
					RaisePropertyChanged(C_Prop_RadioFourCheck);
				}
			}
		}

        /// <summary>
        /// Has no field here; the value lives in the shared service, so every holder of the same
        /// service sees the same mode.
        /// </summary>
        public StatInfoDataModel AggregationMode
		{
			get
            {
                return SummaryPageService.AggregationMode;
			}
			set
			{
                // The service is written and the change announced only when the != operator treats
                // the value as different.
                if (SummaryPageService.AggregationMode != value)
				{
                    SummaryPageService.AggregationMode = value;
                    RaisePropertyChanged(C_Prop_AggregationMode);
				}
			}
		}


        /// <summary>
        /// Replacing the collection raises "TopStats". Adding or removing items inside the same
        /// collection is reported by the ObservableCollection itself, not by this setter.
        /// </summary>
        public ObservableCollection<StatInfoDataModel> TopStats
        {
            get
            {
                return FTopStats;
            }
            set
            {
                if (FTopStats != value)
                {
                    FTopStats = value;
                    RaisePropertyChanged(C_Prop_TopStat);
                }
            }
        }

		public string TopNLinkHints
		{
			get
			{
				return FTopNLinkHints;
			}
			set
			{
				if(FTopNLinkHints != value)
				{
					FTopNLinkHints = value;
					RaisePropertyChanged(C_Prop_TopNLinkHints);
				}
			}
		}

        public string ChartTitleSummaryStatLinkHints
		{
			get
			{
                return FChartTitleSummaryStatLinkHints;
			}
			set
			{
                if (FChartTitleSummaryStatLinkHints != value)
				{
                    FChartTitleSummaryStatLinkHints = value;
                    RaisePropertyChanged(C_Prop_ChartTitleSummaryStatLinkHints);
				}
			}
		}

		/// <summary>
		/// The all option and the custom-range option are separate flags. Changing one does not
		/// update the other here.
		/// </summary>
		public bool ChartOptionAllCheck
		{
			get
			{
				return FChartOptionAllCheck;
			}
			set
			{
				if(FChartOptionAllCheck != value)
				{
					FChartOptionAllCheck = value;
					RaisePropertyChanged(C_Prop_ChartOptionAllCheck);
				}
			}
		}

		public bool ChartOptionCustomRangeCheck
		{
			get
			{
				return FChartOptionCustomRangeCheck;
			}
			set
			{
				if(FChartOptionCustomRangeCheck != value)
				{
					FChartOptionCustomRangeCheck = value;
					RaisePropertyChanged(C_Prop_ChartOptionCustomRangeCheck);
				}
			}
		}

		/// <summary>
		/// Read together with ChartOptionCustomRangeCheck; no link between the two is enforced in
		/// this class.
		/// </summary>
		public Int32 ChartOptionSpinEditValue
		{
			get
			{
				return FChartOptionSpinEditValue;
			}
			set
			{
				if(FChartOptionSpinEditValue != value)
				{
					FChartOptionSpinEditValue = value;
					RaisePropertyChanged(C_Prop_ChartOptionSpinEditValue);
				}
			}
		}

		/// <summary>
		/// Commands compare by reference, so only a different instance is stored and announced.
		/// </summary>
		public ICommand ZoomOutCommand
		{
			get
			{
				return FZoomOutCommand;
			}
			set
			{
				if(FZoomOutCommand != value)
				{
					FZoomOutCommand = value;
					RaisePropertyChanged(C_Prop_ZoomOutCommand);
				}
			}
		}

        public ICommand ZoomInCommand
        {
            get
            {
                return FZoomInCommand;
            }
            set
            {
                if (FZoomInCommand != value)
                {
                    FZoomInCommand = value;
                    RaisePropertyChanged(C_Prop_ZoomInCommand);
                }
            }
        }

		/// <summary>
		/// Announced under "SummaryZoomOutHints" through C_Prop_ChartZoomOutHints, which matches
		/// this property's name.
		/// </summary>
		public string SummaryZoomOutHints
		{
			get
			{
                return FSummaryZoomOutHints;
			}
			set
			{
                if (FSummaryZoomOutHints != value)
				{
                    FSummaryZoomOutHints = value;
                    RaisePropertyChanged(C_Prop_ChartZoomOutHints);
				}
			}
		}

		/// <summary>
		/// Announced under "SummaryZoomInHints" through C_Prop_ChartZoomInHints, which matches this
		/// property's name.
		/// </summary>
		public string SummaryZoomInHints
		{
			get
			{
                return FSummaryZoomInHints;
			}
			set
			{
                if (FSummaryZoomInHints != value)
				{
                    FSummaryZoomInHints = value;
                    RaisePropertyChanged(C_Prop_ChartZoomInHints);
				}
			}
		}

		public ICommand ViewDetailChartCommand
		{
			get
			{
				return FViewDetailChartCommand;
			}
			set
			{
				if(FViewDetailChartCommand != value)
				{
					FViewDetailChartCommand = value;
					RaisePropertyChanged(C_Prop_ViewDetailChartCommand);
				}
			}
		}

		public string ViewDetailChartLinkHints
		{
			get
			{
				return FViewDetailChartLinkHints;
			}
			set
			{
				if(FViewDetailChartLinkHints != value)
				{
					FViewDetailChartLinkHints = value;
					RaisePropertyChanged(C_Prop_ViewDetailChartLinkHints);
				}
			}
		}

		public string DetailChartOptionHints
		{
			get
			{
				return FDetailChartOptionHints;
			}
			set
			{
				if(FDetailChartOptionHints != value)
				{
					FDetailChartOptionHints = value;
					RaisePropertyChanged(C_Prop_DetailChartOptionHints);
				}
			}
		}

		public ICommand ViewSummaryChartCommand
		{
			get
			{
				return FViewSummaryChartCommand;
			}
			set
			{
				if(FViewSummaryChartCommand != value)
				{
					FViewSummaryChartCommand = value;
					RaisePropertyChanged(C_Prop_ViewSummaryChartCommand);
				}
			}
		}

		public string ViewSummaryChartLinkHints
		{
			get
			{
				return FViewSummaryChartLinkHints;
			}
			set
			{
				if(FViewSummaryChartLinkHints != value)
				{
					FViewSummaryChartLinkHints = value;
					RaisePropertyChanged(C_Prop_ViewSummaryChartLinkHints);
				}
			}
		}

		public string SummaryChartOptionHints
		{
			get
			{
				return FSummaryChartOptionHints;
			}
			set
			{
				if(FSummaryChartOptionHints != value)
				{
					FSummaryChartOptionHints = value;
					RaisePropertyChanged(C_Prop_SummaryChartOptionHints);
				}
			}
		}
        /// <summary>
        /// Reads the flag from the service on every get, so the value depends on whichever service
        /// is currently assigned.
        /// </summary>
        public bool BarOneCheck
        {
            get
            {
                return SummaryPageService.ComparedChartOneVisible;
            }
            set
            {
                // Writing the service before raising the change ensures that handlers which
                // re-read BarOneCheck already see the new flag.
                if (SummaryPageService.ComparedChartOneVisible != value)
                {
                    SummaryPageService.ComparedChartOneVisible = value;
                    UpdateCompareStatisticText();
                    RaisePropertyChanged(C_Pro_BarOneCheck);
                }
            }
        }
        /// <summary>
        /// Follows the same pattern as BarOneCheck, using the service's second compared-chart flag.
        /// </summary>
        public bool BarTwoCheck
        {
            get
            {
                return SummaryPageService.ComparedChartTwoVisible;
            }
            set
            {
                if (SummaryPageService.ComparedChartTwoVisible != value)
                {
                    SummaryPageService.ComparedChartTwoVisible = value;
                    UpdateCompareStatisticText();
                    RaisePropertyChanged(C_Prop_BarTwoCheck);
                }
            }
        }

        /// <summary>
        /// Follows the same pattern, using the service's third compared-chart flag.
        /// </summary>
        public bool BarThreeCheck
        {
            get
            {
                return SummaryPageService.ComparedChartThreeVisible;
            }
            set
            {
                if (SummaryPageService.ComparedChartThreeVisible != value)
                {
                    SummaryPageService.ComparedChartThreeVisible = value;
                    UpdateCompareStatisticText();
                    RaisePropertyChanged(C_Prop_BarThreeCheck);
                }
            }
        }
        /// <summary>
        /// Follows the same pattern, using the service's fourth compared-chart flag.
        /// </summary>
        public bool BarFourCheck
        {
            get
            {
                return SummaryPageService.ComparedChartFourVisible;
            }
            set
            {
                if (SummaryPageService.ComparedChartFourVisible != value)
                {
                    SummaryPageService.ComparedChartFourVisible = value;
                    UpdateCompareStatisticText();
                    RaisePropertyChanged(C_Prop_BarFourCheck);
                }
            }
        }

        #region UpdateCompareStatisticText
        private void UpdateCompareStatisticText()
        {
        }
        #endregion UpdateCompareStatisticText

        /// <summary>
        /// Starts as "0 more statistics". Assigning an equal string raises nothing, because strings
        /// compare by value.
        /// </summary>
        public string CompareStatisticText
        {
            get
            {
                return FCompareStatisticText;
            }
            set
            {
                if (FCompareStatisticText != value)
                {
                    FCompareStatisticText = value;
                    RaisePropertyChanged(C_Prop_CompareStatisticText);
                }
            }
        }

        /// <summary>
        /// Replacing the service announces only "SummaryPageService". Views bound to
        /// AggregationMode or the Bar checks read the new service's values only when they query
        /// those properties again.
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


        /// <summary>
        /// The setter raises "ChartTitleLoadingText" only when the text differs by value.
        /// </summary>
        public string ChartTitleLoadingText
        {
            get
            {
                return FChartTitleLoadingText;
            }
            set
            {
                if (FChartTitleLoadingText != value)
                {
                    FChartTitleLoadingText = value;
                    RaisePropertyChanged(C_Prop_ChartTitleLoadingText);
                }
            }
        }

		#endregion Property Implementation

		#region Private Methods


		#endregion Private Methods
	}
}
