/*
 * Holds the view state of one summary page (loading flag, data source, aggregation mode, chart
 * visibility, axis range, current view and detail view) as properties that a data-bound view can
 * observe. Each setter stores the value and raises a change notification only when the value
 * actually differs, so assigning the current value again is silent. SummayView also drives the
 * read-only IsComparedChart and IsSummaryChart flags. Because the setter raises their
 * notifications too, bindings to those flags refresh whenever the view mode switches.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Services
{
    /// <summary>
    /// With the NonShared creation policy, MEF builds a new instance for each import. Two pages
    /// that import this service therefore never see each other's state.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    public class SummaryPageService : DataModel, ISummaryPageService
    {
        /// <summary>
        /// Each constant is the name passed to RaisePropertyChanged and must match its property
        /// name exactly, or bound controls will not refresh. The public ones let outside code
        /// compare against the names in PropertyChanged events.
        /// </summary>
        private const string C_Prop_IsLoading = "IsLoading";
        private const string C_Prop_Source = "Source";
        public const string C_Prop_AggregationMode = "AggregationMode";
        private const string C_Prop_ComparedChartOneVisible = "ComparedChartOneVisible";
        private const string C_Prop_ComparedChartTwoVisible = "ComparedChartTwoVisible";
        private const string C_Prop_ComparedChartThreeVisible = "ComparedChartThreeVisible";
        private const string C_Prop_ComparedChartFourVisible = "ComparedChartFourVisible";
        private const string C_Prop_ComparedChartVisibilityList = "ComparedChartVisibilityList";
        private const string C_Prop_CompareStatList = "CompareStatList";
        public const string C_Prop_ChartOptionCustomRangeEnable = "ChartOptionCustomRangeEnable";
        public const string C_Prop_AxisRangeMaxValue = "AxisRangeMaxValue";
        private const string C_Prop_ChartViewMinHeight = "ChartViewMinHeight";
        /// <summary>
        /// The constant keeps the property's spelling "SummayView". Renaming the property without
        /// this string would silently stop its notifications.
        /// </summary>
        private const string C_Prop_SummayView = "SummayView";
        private const string C_Prop_IsComparedChart = "IsComparedChart";
        private const string C_Prop_IsSummaryChart = "IsSummaryChart";
        private const string C_Prop_IsDetailPage = "IsDetailPage";
        private const string C_Prop_DetailView = "DetailView";

        /// <summary>
        /// Starts as true, so the page reports loading until some caller sets it to false. Setting
        /// it to true before that raises nothing.
        /// </summary>
        private bool FIsLoading = true;
        private SourceType FSource;
        private StatInfoDataModel FAggregationMode;
        private bool FComparedChartOneVisible;
        private bool FComparedChartTwoVisible;
        private bool FComparedChartThreeVisible;
        private bool FComparedChartFourVisible;
        private ObservableCollection<bool> FComparedChartVisibilityList;
        private List<StatInfo> FCompareStatList;
        private bool FChartOptionCustomRangeEnable;
        /// <summary>
        /// Initial axis maximum used until a value is assigned. Assigning this same value later
        /// does not raise a notification.
        /// </summary>
        private double FAxisRangeMaxValue = 9.5;
        private int FChartViewMinHeight;

        private SummaryView FSummayView;
        private SummaryPageMetadataBase FPageMetadata;
        private bool FIsDetailPage;
        private Object FDetailView;

        [ImportingConstructor]
        public SummaryPageService() { }

        public bool IsLoading
        {
            get { return FIsLoading; }
            set
            {
                // The guard suppresses redundant notifications. Setting false while the value is
                // already false leaves listeners untouched.
                if (FIsLoading != value)
                {
                    FIsLoading = value;
                    RaisePropertyChanged(C_Prop_IsLoading);
                }
            }
        }

        public SourceType Source
        {
            get { return FSource; }
            set
            {
                if (FSource != value)
                {
                    FSource = value;
                    RaisePropertyChanged(C_Prop_Source);
                }
            }
        }

        public StatInfoDataModel AggregationMode
        {
            get { return FAggregationMode; }
            set
            {
                if (FAggregationMode != value)
                {
                    FAggregationMode = value;
                    RaisePropertyChanged(C_Prop_AggregationMode);
                }
            }
        }

        public bool ComparedChartOneVisible
        {
            get {return FComparedChartOneVisible;}
            set
            {
                if (FComparedChartOneVisible != value)
                {
                    FComparedChartOneVisible = value;
                    RaisePropertyChanged(C_Prop_ComparedChartOneVisible);
                }
            }
        }

        public bool ComparedChartTwoVisible
        {
            get { return FComparedChartTwoVisible; }
            set
            {
                if (FComparedChartTwoVisible != value)
                {
                    FComparedChartTwoVisible = value;
                    RaisePropertyChanged(C_Prop_ComparedChartTwoVisible);
                }
            }
        }

        public bool ComparedChartThreeVisible
        {
            get { return FComparedChartThreeVisible; }
            set
            {
                if (FComparedChartThreeVisible != value)
                {
                    FComparedChartThreeVisible = value;
                    RaisePropertyChanged(C_Prop_ComparedChartThreeVisible);
                }
            }
        }

        public bool ComparedChartFourVisible
        {
            get { return FComparedChartFourVisible; }
            set
            {
                if (FComparedChartFourVisible != value)
                {
                    FComparedChartFourVisible = value;
                    RaisePropertyChanged(C_Prop_ComparedChartFourVisible);
                }
            }
        }

        /// <summary>
        /// Only replacing the whole collection raises this property's notification. Adds and
        /// removes inside the collection are reported by the ObservableCollection's own
        /// CollectionChanged event instead.
        /// </summary>
        public ObservableCollection<bool> ComparedChartVisibilityList
        {
            get { return FComparedChartVisibilityList; }
            set
            {
                if (FComparedChartVisibilityList != value)
                {
                    FComparedChartVisibilityList = value;
                    RaisePropertyChanged(C_Prop_ComparedChartVisibilityList);
                }
            }
        }

        /// <summary>
        /// A List raises no events of its own, so changing the list in place is invisible to
        /// bindings. Observers learn of new content only when a different list instance is
        /// assigned.
        /// </summary>
        public List<StatInfo> CompareStatList
        {
            get { return FCompareStatList; }
            set
            {
                if (FCompareStatList != value)
                {
                    FCompareStatList = value;
                    RaisePropertyChanged(C_Prop_CompareStatList);
                }
            }
        }

        public bool ChartOptionCustomRangeEnable
        {
            get { return FChartOptionCustomRangeEnable; }
            set
            {
                if (FChartOptionCustomRangeEnable != value)
                {
                    FChartOptionCustomRangeEnable = value;
                    RaisePropertyChanged(C_Prop_ChartOptionCustomRangeEnable);
                }
            }
        }

        public double AxisRangeMaxValue
        {
            get { return FAxisRangeMaxValue; }
            set
            {
                // The comparison is an exact double comparison. Going from 9.5 to 9.5 raises
                // nothing, while going from 9.5 to 9.50001 raises a notification.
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
            set
            {
                if (FChartViewMinHeight != value)
                {
                    FChartViewMinHeight = value;
                    RaisePropertyChanged(C_Prop_ChartViewMinHeight);
                }
            }
        }



        public SummaryView SummayView
        {
            get { return FSummayView; }
            set
            {
                // Besides its own notification, the setter raises the two derived flags because
                // they are computed from FSummayView and have no setters of their own. Example:
                // switching from SummaryChart to ComparedChart makes IsSummaryChart go from true
                // to false and IsComparedChart from false to true, and both bindings are told.
                if (FSummayView != value)
                {
                    FSummayView = value;
                    RaisePropertyChanged(C_Prop_SummayView);
                    RaisePropertyChanged(C_Prop_IsComparedChart);
                    RaisePropertyChanged(C_Prop_IsSummaryChart);
                }
            }
        }

        /// <summary>
        /// Computed on every read from FSummayView. Its change notification comes only from the
        /// SummayView setter.
        /// </summary>
        public  bool IsComparedChart
        {
            get { return (FSummayView == SummaryView.ComparedChart); }
        }

        public bool IsSummaryChart
        {
            get { return (FSummayView == SummaryView.SummaryChart); }
        }

        public SummaryPageMetadataBase PageMetadata
        {
            get { return FPageMetadata; }
            set
            {
                if(FPageMetadata!=value)
                {
                    FPageMetadata = value;
                    // Unlike the other setters, this one names the property through a lambda
                    // expression instead of a string constant, so no C_Prop_ constant exists for
                    // it.
                    RaisePropertyChanged(()=>PageMetadata);
                }
            }
        }

        public bool IsDetailPage
        {
            get
            {
              return FIsDetailPage;

            }
            set
            {
                if(FIsDetailPage!=value)
                {
                    FIsDetailPage = value;
                    RaisePropertyChanged(C_Prop_IsDetailPage);
                }
            }
        }

        /// <summary>
        /// Typed as Object, so the inequality test is reference comparison. Assigning a different
        /// but equal-looking object still raises a notification.
        /// </summary>
        public Object DetailView
        {
            get { return FDetailView; }
            set
            {
                if(FDetailView!=value)
                {
                    FDetailView = value;
                    RaisePropertyChanged(C_Prop_DetailView);
                }
            }
        }

    }
}
