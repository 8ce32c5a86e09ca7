/*
 * Holds the bindable state behind the summary chart title and raises a change notification for
 * each property only when its value actually differs. Most properties keep their value in a
 * private backing field and raise a change under a string-constant name. AggregationMode and the
 * four compare-bar toggles instead read and write ISummaryPageService, so SummaryPageService must
 * be assigned before the screen binds or code touches them. Each MEF import gets a fresh instance
 * wired to its own view, and nothing here links one property to another, so radio, chart-option
 * and top-N values stay consistent only if callers set them together.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using System.Windows.Input;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary
{
    /// <summary>
    /// Bindable state for the chart title: top-N figures, the view radios, zoom and detail links,
    /// and the compare-bar toggles.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    internal class FSSummaryChartTitleViewModel : ViewModel<IFSSummaryChartTitleView>
    {
        #region Fields
        /// <summary>
        /// Each notify name is handed to RaisePropertyChanged as a plain string, and the binding
        /// looks the property up by that text, so a constant whose value drifts from its property
        /// name makes the screen stop updating without any error.
        /// </summary>
        private const string C_Prop_TopNTrackCount = "TopNTrackCount";
        private const string C_Prop_TopNConsumedPercentMinValue = "TopNConsumedPercentMinValue";
        /// <summary>
        /// Both defaults are zero and both are public, so outside code can reset the range without
        /// a literal.
        /// </summary>
        public const double C_Default_TopNConsumedPercentMinValue = 0d;
        private const string C_Prop_TopNConsumedPercentMaxValue = "TopNConsumedPercentMaxValue";
        public const double C_Default_TopNConsumedPercentMaxValue = 0d;
        private const string C_Prop_TopNHeaderString = "TopNHeaderString";
        private const string C_Prop_TopNMidString = "TopNMidString";
        /// <summary>
        /// The public constants from here down let outside code refer to these notify names, for
        /// example when listening to PropertyChanged, without repeating the literal; the private
        /// ones are used only inside this class.
        /// </summary>
        public const string C_Prop_TopN = "TopN";
        public const string C_Prop_TopNPercentage = "TopNPercentage";
        public const string C_Prop_TopNConsumption = "TopNConsumption";
        public const string C_Prop_RadioTwoCheck = "RadioTwoCheck";
        public const string C_Prop_RadioThreeCheck = "RadioThreeCheck";
        public const string C_Prop_RadioFourCheck = "RadioFourCheck";
        public const string C_Prop_AggregationMode = "AggregationMode";
        /// <summary>
        /// The value is "TopStats", which matches the property, even though the constant's name is
        /// singular.
        /// </summary>
        private const string C_Prop_TopStat = "TopStats";
        private const string C_Prop_TopNLinkHints = "TopNLinkHints";
        private const string C_Prop_ChartTitleSummaryStatLinkHints = "ChartTitleSummaryStatLinkHints";
        public const string C_Prop_ChartOptionAllCheck = "ChartOptionAllCheck";
        public const string C_Prop_ChartOptionCustomRangeCheck = "ChartOptionCustomRangeCheck";
        public const string C_Prop_ChartOptionSpinEditValue = "ChartOptionSpinEditValue";
        private const string C_Prop_ZoomOutCommand = "ZoomOutCommand";
        private const string C_Prop_ZoomInCommand = "ZoomInCommand";
        /// <summary>
        /// The values are the property names SummaryZoomOutHints and SummaryZoomInHints, not the
        /// constant names, and they must stay that way for binding.
        /// </summary>
        private const string C_Prop_ChartZoomOutHints = "SummaryZoomOutHints";
        private const string C_Prop_ChartZoomInHints = "SummaryZoomInHints";
        private const string C_Prop_ViewDetailChartCommand = "ViewDetailChartCommand";
        private const string C_Prop_ViewDetailChartLinkHints = "ViewDetailChartLinkHints";
        private const string C_Prop_DetailChartOptionHints = "DetailChartOptionHints";
        private const string C_Prop_ViewSummaryChartCommand = "ViewSummaryChartCommand";
        private const string C_Prop_ViewSummaryChartLinkHints = "ViewSummaryChartLinkHints";
        private const string C_Prop_SummaryChartOptionHints = "SummaryChartOptionHints";
        /// <summary>
        /// Spelled C_Pro_ unlike its siblings; it is public, so renaming it breaks any callers.
        /// </summary>
        public const string C_Pro_BarOneCheck = "BarOneCheck";
        public const string C_Prop_BarTwoCheck = "BarTwoCheck";
        public const string C_Prop_BarThreeCheck = "BarThreeCheck";
        public const string C_Prop_BarFourCheck = "BarFourCheck";
        /// <summary>
        /// Composite format; {0} receives the count, so 3 gives "3 more statistics".
        /// </summary>
        private const string C_UI_CompareStatisticText = "{0} more statistics";
        private const string C_Prop_CompareStatisticText = "CompareStatisticText";
        /// <summary>
        /// Kept private here, so outside code watching for this name has to use the literal.
        /// </summary>
        private const string C_Prop_SummaryPageService = "SummaryPageService";
        private const string C_Prop_ChartTitleLoadingText = "ChartTitleLoadingText";
        private const string C_Prop_IsChartHeader = "IsChartHeader";

        /// <summary>
        /// Fields without an initializer start at the type default: zero for the numbers, false for
        /// the flags, and null for the strings, the collection, the commands and the service.
        /// </summary>
        private int FTopNTrackCount;
        private double FTopNConsumedPercentMinValue;
        private double FTopNConsumedPercentMaxValue;
        private string FTopNHeaderString;
        private string FTopNMidString;
        /// <summary>
        /// A plain stored count; setting TopN on this class writes only this field and does not
        /// reach the service's page metadata.
        /// </summary>
        private int FTopN;
        private double FTopNPercentage;
        private double FTopNConsumption;
        /// <summary>
        /// Three independent flags with no first radio among them; setting one does not clear the
        /// others, so any one-of-three behaviour has to come from the bound view or from the caller
        /// setting all three.
        /// </summary>
        private bool FRadioTwoCheck;
        private bool FRadioThreeCheck;
        private bool FRadioFourCheck;
        /// <summary>
        /// Stays null until a collection is assigned, so a bound list shows nothing before then.
        /// </summary>
        private ObservableCollection<StatInfoDataModel> FTopStats;
        private string FTopNLinkHints;
        private string FChartTitleSummaryStatLinkHints;
        /// <summary>
        /// Starts with the "all" option selected, and the custom range off.
        /// </summary>
        private bool FChartOptionAllCheck = true;
        private bool FChartOptionCustomRangeCheck;
        /// <summary>
        /// The custom-range spinner starts at 100; no bounds are enforced here.
        /// </summary>
        private int FChartOptionSpinEditValue = 100;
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
        /// Formatted once when the instance is created, so before any update it reads "0 more
        /// statistics".
        /// </summary>
        private string FCompareStatisticText = string.Format(C_UI_CompareStatisticText, 0);
        private ISummaryPageService FSummaryPageService;
        private string FChartTitleLoadingText;
        private bool FIsChartHeader;
        #endregion

        #region Binding Properties
        /// <summary>
        /// Every plain property below follows the same shape: compare with the field, store, then
        /// raise. Writing the current value again raises nothing, so a binding that needs a forced
        /// refresh gets none from a repeated assignment.
        /// </summary>
        public int TopNTrackCount
        {
            get
            {
                return this.FTopNTrackCount;
            }
            set
            {
                if (FTopNTrackCount != value)
                {
                    FTopNTrackCount = value;
                    this.RaisePropertyChanged(C_Prop_TopNTrackCount);
                }
            }
        }
        /// <summary>
        /// Minimum and maximum are stored separately, and nothing here keeps the minimum at or
        /// below the maximum; setting min to 40 while max is still 0 leaves the pair inverted until
        /// the maximum is written as well.
        /// </summary>
        public double TopNConsumedPercentMinValue
        {
            get
            {
                return this.FTopNConsumedPercentMinValue;
            }
            set
            {
                if (FTopNConsumedPercentMinValue != value)
                {
                    this.FTopNConsumedPercentMinValue = value;
                    this.RaisePropertyChanged(C_Prop_TopNConsumedPercentMinValue);
                }
            }
        }
        public double TopNConsumedPercentMaxValue
        {
            get
            {
                return this.FTopNConsumedPercentMaxValue;
            }
            set
            {
                if (FTopNConsumedPercentMaxValue != value)
                {
                    this.FTopNConsumedPercentMaxValue = value;
                    this.RaisePropertyChanged(C_Prop_TopNConsumedPercentMaxValue);
                }
            }
        }
        /// <summary>
        /// Null until assigned; comparing null with an empty string counts as a change, so moving
        /// between the two raises the notification.
        /// </summary>
        public string TopNHeaderString
        {
            get
            {
                return this.FTopNHeaderString;
            }
            set
            {
                if (FTopNHeaderString != value)
                {
                    FTopNHeaderString = value;
                    this.RaisePropertyChanged(C_Prop_TopNHeaderString);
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
                if (FTopNMidString != value)
                {
                    FTopNMidString = value;
                    this.RaisePropertyChanged(C_Prop_TopNMidString);
                }
            }
        }
        public int TopN
        {
            get { return this.FTopN; }
            set
            {
                if (FTopN != value)
                {
                    FTopN = value;
                    this.RaisePropertyChanged(C_Prop_TopN);
                }
            }
        }
        /// <summary>
        /// Stored exactly as given, with no rounding and no range check, so the caller decides
        /// whether 25 percent arrives as 25 or 0.25.
        /// </summary>
        public double TopNPercentage
        {
            get
            {
                return this.FTopNPercentage;
            }
            set
            {
                if (FTopNPercentage != value)
                {
                    FTopNPercentage = value;
                    this.RaisePropertyChanged(C_Prop_TopNPercentage);
                }
            }
        }
        public double TopNConsumption
        {
            get { return this.FTopNConsumption; }
            set
            {
                if (FTopNConsumption != value)
                {
                    FTopNConsumption = value;
                    this.RaisePropertyChanged(C_Prop_TopNConsumption);
                }
            }
        }
        /// <summary>
        /// Changing this flag raises only RadioTwoCheck; the other two radios are not notified,
        /// even if the view treats them as a group.
        /// </summary>
        public bool RadioTwoCheck
        {
            get { return this.FRadioTwoCheck; }
            set
            {
                if (FRadioTwoCheck != value)
                {
                    FRadioTwoCheck = value;
                    this.RaisePropertyChanged(C_Prop_RadioTwoCheck);
                }
            }
        }
        public bool RadioThreeCheck
        {
            get { return this.FRadioThreeCheck; }
            set
            {
                if (FRadioThreeCheck != value)
                {
                    FRadioThreeCheck = value;
                    this.RaisePropertyChanged(C_Prop_RadioThreeCheck);
                }
            }
        }
        public bool RadioFourCheck
        {
            get { return this.FRadioFourCheck; }
            set
            {
                if (FRadioFourCheck != value)
                {
                    FRadioFourCheck = value;
                    this.RaisePropertyChanged(C_Prop_RadioFourCheck);
                }
            }
        }
        public StatInfoDataModel AggregationMode
        {
            // Stored in the service, not in this class, so every view model sharing the service
            // sees the same mode. The getter throws if SummaryPageService is null.
            get { return this.SummaryPageService.AggregationMode; }
            // The setter reads the service before it writes, so a null service also throws here;
            // an equal value leaves the service untouched and raises nothing.
            set
            {
                if (this.SummaryPageService.AggregationMode != value)
                {
                    this.SummaryPageService.AggregationMode = value;
                    // Raised only on this view model; others bound to the same service value are
                    // not notified from here.
                    this.RaisePropertyChanged(C_Prop_AggregationMode);
                }
            }
        }

        /// <summary>
        /// Only replacing the whole collection raises TopStats, under the constant C_Prop_TopStat;
        /// adding or removing items relies on the collection's own events.
        /// </summary>
        public ObservableCollection<StatInfoDataModel> TopStats
        {
            get { return this.FTopStats; }
            set
            {
                if (FTopStats != value)
                {
                    FTopStats = value;
                    this.RaisePropertyChanged(C_Prop_TopStat);
                }
            }
        }
        public string TopNLinkHints
        {
            get { return this.FTopNLinkHints; }
            set
            {
                if (FTopNLinkHints != value)
                {
                    FTopNLinkHints = value;
                    this.RaisePropertyChanged(C_Prop_TopNLinkHints);
                }
            }
        }
        public string ChartTitleSummaryStatLinkHints
        {
            get { return this.FChartTitleSummaryStatLinkHints; }
            set
            {
                if (FChartTitleSummaryStatLinkHints != value)
                {
                    FChartTitleSummaryStatLinkHints = value;
                    this.RaisePropertyChanged(C_Prop_ChartTitleSummaryStatLinkHints);
                }
            }
        }

        /// <summary>
        /// Independent of ChartOptionCustomRangeCheck: setting one does not clear the other, so
        /// both flags can be true at once unless the view or caller keeps them apart.
        /// </summary>
        public bool ChartOptionAllCheck
        {
            get { return this.FChartOptionAllCheck; }
            set
            {
                if (FChartOptionAllCheck != value)
                {
                    FChartOptionAllCheck = value;
                    this.RaisePropertyChanged(C_Prop_ChartOptionAllCheck);
                }
            }
        }
        public bool ChartOptionCustomRangeCheck
        {
            get { return this.FChartOptionCustomRangeCheck; }
            set
            {
                if (FChartOptionCustomRangeCheck != value)
                {
                    FChartOptionCustomRangeCheck = value;
                    this.RaisePropertyChanged(C_Prop_ChartOptionCustomRangeCheck);
                }
            }
        }

        /// <summary>
        /// Any int is stored, including zero or a negative number; limits, if any, come from the
        /// spin control bound to it.
        /// </summary>
        public int ChartOptionSpinEditValue
        {
            get { return this.FChartOptionSpinEditValue; }
            set
            {
                if (FChartOptionSpinEditValue != value)
                {
                    FChartOptionSpinEditValue = value;
                    this.RaisePropertyChanged(C_Prop_ChartOptionSpinEditValue);
                }
            }
        }
        /// <summary>
        /// Commands are assigned from outside and are null until then, so a control bound to a null
        /// command has nothing to run.
        /// </summary>
        public ICommand ZoomOutCommand
        {
            get { return this.FZoomOutCommand; }
            set
            {
                if (FZoomOutCommand != value)
                {
                    FZoomOutCommand = value;
                    this.RaisePropertyChanged(C_Prop_ZoomOutCommand);
                }
            }
        }
        public ICommand ZoomInCommand
        {
            get { return this.FZoomInCommand; }
            set
            {
                if (FZoomInCommand != value)
                {
                    FZoomInCommand = value;
                    this.RaisePropertyChanged(C_Prop_ZoomInCommand);
                }
            }
        }
        /// <summary>
        /// Raised under C_Prop_ChartZoomOutHints, whose text is this property's own name; renaming
        /// the property means changing that constant's value as well.
        /// </summary>
        public string SummaryZoomOutHints
        {
            get { return this.FSummaryZoomOutHints; }
            set
            {
                if (FSummaryZoomOutHints != value)
                {
                    FSummaryZoomOutHints = value;
                    this.RaisePropertyChanged(C_Prop_ChartZoomOutHints);
                }
            }
        }
        public string SummaryZoomInHints
        {
            get { return this.FSummaryZoomInHints; }
            set
            {
                if (FSummaryZoomInHints != value)
                {
                    FSummaryZoomInHints = value;
                    this.RaisePropertyChanged(C_Prop_ChartZoomInHints);
                }
            }
        }
        /// <summary>
        /// Each chart link has a command plus two hint strings; all three are stored on their own,
        /// so swapping the command does not refresh either hint.
        /// </summary>
        public ICommand ViewDetailChartCommand
        {
            get { return this.FViewDetailChartCommand; }
            set
            {
                if (FViewDetailChartCommand != value)
                {
                    FViewDetailChartCommand = value;
                    this.RaisePropertyChanged(C_Prop_ViewDetailChartCommand);
                }
            }
        }
        public string ViewDetailChartLinkHints
        {
            get { return this.FViewDetailChartLinkHints; }
            set
            {
                if (FViewDetailChartLinkHints != value)
                {
                    FViewDetailChartLinkHints = value;
                    this.RaisePropertyChanged(C_Prop_ViewDetailChartLinkHints);
                }
            }
        }
        public string DetailChartOptionHints
        {
            get { return this.FDetailChartOptionHints; }
            set
            {
                if (FDetailChartOptionHints != value)
                {
                    FDetailChartOptionHints = value;
                    this.RaisePropertyChanged(C_Prop_DetailChartOptionHints);
                }
            }
        }
        /// <summary>
        /// Same pattern as the detail-chart link: one command and two hints set separately.
        /// </summary>
        public ICommand ViewSummaryChartCommand
        {
            get { return this.FViewSummaryChartCommand; }
            set
            {
                if (FViewSummaryChartCommand != value)
                {
                    FViewSummaryChartCommand = value;
                    this.RaisePropertyChanged(C_Prop_ViewSummaryChartCommand);
                }
            }
        }
        public string ViewSummaryChartLinkHints
        {
            get { return this.FViewSummaryChartLinkHints; }
            set
            {
                if (FViewSummaryChartLinkHints != value)
                {
                    FViewSummaryChartLinkHints = value;
                    this.RaisePropertyChanged(C_Prop_ViewSummaryChartLinkHints);
                }
            }
        }
        public string SummaryChartOptionHints
        {
            get { return this.FSummaryChartOptionHints; }
            set
            {
                if (FSummaryChartOptionHints != value)
                {
                    FSummaryChartOptionHints = value;
                    this.RaisePropertyChanged(C_Prop_SummaryChartOptionHints);
                }
            }
        }

        #region Compare Bars

        /// <summary>
        /// Each of the four bars maps to one visibility flag on the service; the view model keeps
        /// no copy, so two view models sharing a service show the same bar state.
        /// </summary>
        public bool BarOneCheck
        {
            get
            {
                // The bar visibility is kept in the service and read again on each binding pass;
                // changes made directly on the service do not raise BarOneCheck.
                return this.SummaryPageService.ComparedChartOneVisible;
            }
            set
            {
                // The service must be set before the screen binds these bars, or reading or
                // writing them throws.
                if (this.SummaryPageService.ComparedChartOneVisible != value)
                {
                    this.SummaryPageService.ComparedChartOneVisible = value;
                    this.RaisePropertyChanged(C_Pro_BarOneCheck);
                }
            }
        }
        /// <summary>
        /// Same pass-through as BarOneCheck, against the second flag, and raised under
        /// C_Prop_BarTwoCheck.
        /// </summary>
        public bool BarTwoCheck
        {
            get
            {
                return this.SummaryPageService.ComparedChartTwoVisible;
            }
            set
            {
                if (this.SummaryPageService.ComparedChartTwoVisible != value)
                {
                    this.SummaryPageService.ComparedChartTwoVisible = value;
                    this.RaisePropertyChanged(C_Prop_BarTwoCheck);
                }
            }
        }
        /// <summary>
        /// Third bar flag, with the same need for the service to be set before any read or write.
        /// </summary>
        public bool BarThreeCheck
        {
            get
            {
                return this.SummaryPageService.ComparedChartThreeVisible;
            }
            set
            {
                if (this.SummaryPageService.ComparedChartThreeVisible != value)
                {
                    this.SummaryPageService.ComparedChartThreeVisible = value;
                    this.RaisePropertyChanged(C_Prop_BarThreeCheck);
                }
            }
        }
        /// <summary>
        /// Fourth bar flag; like the others, it only raises here when the service value really
        /// changes through this setter.
        /// </summary>
        public bool BarFourCheck
        {
            get
            {
                return this.SummaryPageService.ComparedChartFourVisible;
            }
            set
            {
                if (this.SummaryPageService.ComparedChartFourVisible != value)
                {
                    this.SummaryPageService.ComparedChartFourVisible = value;
                    this.RaisePropertyChanged(C_Prop_BarFourCheck);
                }
            }
        }
        /// <summary>
        /// The setter stores whatever text it gets; the private format is applied only to the
        /// initial value, so a caller that wants "3 more statistics" must build that whole string
        /// itself.
        /// </summary>
        public string CompareStatisticText
        {
            get
            {
                return this.FCompareStatisticText;
            }
            set
            {
                // Ordinal string comparison, so unchanged text raises nothing.
                if (FCompareStatisticText != value)
                {
                    FCompareStatisticText = value;
                    this.RaisePropertyChanged(C_Prop_CompareStatisticText);
                }
            }
        }
        #endregion

        /// <summary>
        /// Plain stored reference; assign it before binding, since the getters of AggregationMode
        /// and all four bars dereference it without a null check.
        /// </summary>
        public ISummaryPageService SummaryPageService
        {
            get { return this.FSummaryPageService; }
            set
            {
                // Replacing the service changes what the AggregationMode and bar properties
                // return, but only SummaryPageService itself is raised; those properties are not
                // refreshed.
                if (FSummaryPageService != value)
                {
                    FSummaryPageService = value;
                    this.RaisePropertyChanged(C_Prop_SummaryPageService);
                }
            }
        }

        /// <summary>
        /// Text shown while the chart title loads; it is null until set, and nothing here clears it
        /// once loading ends.
        /// </summary>
        public string ChartTitleLoadingText
        {
            get { return this.FChartTitleLoadingText; }
            set
            {
                if (FChartTitleLoadingText != value)
                {
                    FChartTitleLoadingText = value;
                    this.RaisePropertyChanged(C_Prop_ChartTitleLoadingText);
                }
            }
        }
        /// <summary>
        /// Starts false; like the other flags, it changes only when a caller sets it.
        /// </summary>
        public bool IsChartHeader
        {
            get
            {
                return this.FIsChartHeader;
            }
            set
            {
                if (FIsChartHeader != value)
                {
                    FIsChartHeader = value;
                    this.RaisePropertyChanged(C_Prop_IsChartHeader);
                }
            }
        }
        #endregion

        #region ctor
        /// <summary>
        /// MEF supplies the view through this constructor, and the base class keeps it as ViewCore;
        /// nothing else is set up here, so the service and commands arrive later as property
        /// assignments.
        /// </summary>
        [ImportingConstructor]
        public FSSummaryChartTitleViewModel(IFSSummaryChartTitleView aView)
            : base(aView)
        {
        }
        #endregion
    }
}
