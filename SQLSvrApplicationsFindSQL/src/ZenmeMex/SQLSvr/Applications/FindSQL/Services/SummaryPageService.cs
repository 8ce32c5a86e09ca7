/*
 * Holds the display state of one summary page, such as the loading flag, aggregation mode, which
 * of four comparison charts are visible, axis range and view mode, so a view can bind to it. Each
 * setter stores the value and raises a change notification only when the new value differs, so
 * assigning the same value again raises nothing. SummayView drives two derived read-only flags, so
 * its setter announces all three names. Because of the NonShared policy, MEF creates a separate
 * instance for each import, and pages do not share this state.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using ZenmeMex.SQLSvr.Domain.FindSQL.Factories;
using ZenmeMex.SQLSvr.Domain.FindSQL.DataProvider;
using ZenmeMex.SQLSvr.Domain.FindSQL.Controller;


using DM = ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using System.Waf.Applications;
using System.ComponentModel;


namespace ZenmeMex.SQLSvr.Applications.FindSQL.Services
{
    /// <summary>
    /// NonShared means every import or GetExport request gets its own instance, and the
    /// parameterless importing constructor lets the container build it without needing any other
    /// export.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class SummaryPageService : DataModel, ISummaryPageService, INotifyPropertyChanged
    {
        //------------------------------------------------------------------------
        private const string C_Prop_IsLoading = "IsLoading";
        /// <summary>
        /// These property-name constants are passed to RaisePropertyChanged. The public ones can be
        /// matched by name in change handlers outside this class.
        /// </summary>
        public const string C_Prop_AggregationMode = "AggregationMode";
        private const string C_Prop_ComparedChartOneVisible = "ComparedChartOneVisible";
        private const string C_Prop_ComparedChartTwoVisible = "ComparedChartTwoVisible";
        private const string C_Prop_ComparedChartThreeVisible = "ComparedChartThreeVisible";
        private const string C_Prop_ComparedChartFourVisible = "ComparedChartFourVisible";
        private const string C_Prop_CompareStatList = "CompareStatList";
        public const string C_Prop_ChartOptionCustomRangeEnable = "ChartOptionCustomRangeEnable";
        public const string C_Prop_AxisRangeMaxValue = "AxisRangeMaxValue";
        private const string C_Prop_ChartViewMinHeight = "ChartViewMinHeight";
        /// <summary>
        /// This is spelled like the SummayView property because the notification name must match
        /// the property name exactly for bindings to refresh.
        /// </summary>
        private const string C_Prop_SummayView = "SummayView";
        private const string C_Prop_IsSummaryDetail = "IsSummaryDetail";
        private const string C_Prop_IsSummary = "IsSummary";
        //------------------------------------------------------------------------

        public bool IsLoading 
        {
            // IsLoading starts true (see its field), so a page reports loading until something
            // sets it to false.
            get { return FIsLoading; }
            set {
                // The equality check stops repeated assignments from raising PropertyChanged, and
                // every setter below follows the same pattern.
                if (FIsLoading != value)
                {
                    FIsLoading = value;
                    RaisePropertyChanged(SummaryPageService.C_Prop_IsLoading);
                }
            }
        }

        public DM.StatInfoDataModel AggregationMode
        {
            get { return FAggregationMode; }
            set {
                // This is compared with !=, so unless StatInfoDataModel overloads the operator it
                // is a reference check: assigning a different object with equal contents still
                // notifies.
                if (FAggregationMode != value)
                {
                    FAggregationMode = value;
                    RaisePropertyChanged(C_Prop_AggregationMode);
                }
            }
        }

        
        public bool ComparedChartOneVisible 
        {
            get { return FComparedChartOneVisible; }
            set {
                if (FComparedChartOneVisible != value)
                {
                    FComparedChartOneVisible = value;
                    RaisePropertyChanged(SummaryPageService.C_Prop_ComparedChartOneVisible);
                }
            }
        }

        public bool ComparedChartTwoVisible 
        {
            get { return FComparedChartTwoVisible; }
            set {
                if (FComparedChartTwoVisible != value)
                {
                    FComparedChartTwoVisible = value;
                    RaisePropertyChanged(SummaryPageService.C_Prop_ComparedChartTwoVisible);
                }
            }
        }


        public bool ComparedChartThreeVisible 
        {
            get { return FComparedChartThreeVisible; }
            set {
                if (FComparedChartThreeVisible != value)
                {
                    FComparedChartThreeVisible = value;
                    RaisePropertyChanged(SummaryPageService.C_Prop_ComparedChartThreeVisible);
                }
            }
        }

        public bool ComparedChartFourVisible 
        {
            get { return FComparedChartFourVisible; }
            set {
                if (FComparedChartFourVisible != value)
                {
                    FComparedChartFourVisible = value;
                    RaisePropertyChanged(SummaryPageService.C_Prop_ComparedChartFourVisible);
                }
            }
        }

        public List<StatInfo> CompareStatList 
        {
            get { return FCompareStatList; }
            set {
                // This is a reference comparison. Replacing the list notifies, but adding to or
                // removing from the current list in place raises nothing, so listeners see item
                // changes only when a new list is assigned.
                if (FCompareStatList != value)
                {
                    FCompareStatList = value;
                    RaisePropertyChanged(SummaryPageService.C_Prop_CompareStatList);
                }
            }
        }
        
        public bool ChartOptionCustomRangeEnable 
        {
            get { return FChartOptionCustomRangeEnable; }
            set {
                if (FChartOptionCustomRangeEnable != value)
                {
                    FChartOptionCustomRangeEnable = value;
                    RaisePropertyChanged(SummaryPageService.C_Prop_ChartOptionCustomRangeEnable);
                }
            }
        }
        
        public double AxisRangeMaxValue 
        {
            get { return FAxisRangeMaxValue; }
            set {
                if (FAxisRangeMaxValue != value)
                {
                    FAxisRangeMaxValue = value;
                    RaisePropertyChanged(C_Prop_AxisRangeMaxValue);
                }
            }
        }
        
        public int ChartViewMinHeight 
        {
            get { return FChartViewMinHeight; }
            set {
                if (FChartViewMinHeight != value)
                {
                    FChartViewMinHeight = value;
                    RaisePropertyChanged(SummaryPageService.C_Prop_ChartViewMinHeight);
                }
            }
        }

        /// <summary>
        /// Is Summary or Summary Details View
        /// </summary>
        public SummaryView SummayView
        {
            get { return FSummayView; }
            set
            {
                // IsSummaryDetail and IsSummary are computed from FSummayView and have no setters,
                // so their notifications must be raised here or bound views would keep stale
                // values.
                if (FSummayView != value)
                {
                    FSummayView = value;
                    RaisePropertyChanged(C_Prop_SummayView);
                    RaisePropertyChanged(C_Prop_IsSummaryDetail);
                    RaisePropertyChanged(C_Prop_IsSummary);
                }
            }
        }

        public bool IsSummaryDetail
        {
            // IsSummaryDetail is true only for ViewServerDetails, and IsSummary only for
            // ViewServerInfo, so any other SummaryView value leaves both false.
            get { return FSummayView == SummaryView.ViewServerDetails; }
        }

        public bool IsSummary
        {
            get { return FSummayView == SummaryView.ViewServerInfo; }
        }

        public DM.SummaryPageMetadataBase PageMetadata
        {
            get { return FPageMetadata; }
            set {
                if(FPageMetadata != value)
                {
                    FPageMetadata = value;
                    // The property is named through an expression rather than a C_Prop constant,
                    // so the notification name stays in step if PageMetadata is renamed.
                    RaisePropertyChanged(() => PageMetadata);
                }
            }
        }
        

        private DM.StatInfoDataModel FAggregationMode;
        private bool FComparedChartOneVisible;
        private bool FComparedChartTwoVisible;
        private bool FComparedChartThreeVisible;
        private bool FComparedChartFourVisible;
        private List<StatInfo> FCompareStatList;
        private bool FChartOptionCustomRangeEnable;
        /// <summary>
        /// The float literal 9.5f is widened to double, and 9.5 is exactly representable, so the
        /// field starts at exactly 9.5.
        /// </summary>
        private double FAxisRangeMaxValue = 9.5f;
        private int FChartViewMinHeight;
        private DM.SummaryPageMetadataBase FPageMetadata;

        private SummaryView FSummayView;
        /// <summary>
        /// FIsLoading starts true so IsLoading reads true before any load finishes, while the other
        /// fields take their type defaults (false, 0 or null).
        /// </summary>
        private bool FIsLoading = true;

        /// <summary>
        /// MEF supplies no arguments here, so all state comes from the field initialisers.
        /// </summary>
        [ImportingConstructor]
        public SummaryPageService()
        {

        }
    }
}
