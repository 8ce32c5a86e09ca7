/*
 * Supplies bound data for a summary chart covering all collected SQL: the current statistic, the
 * full SQL list, the top and bottom SQL sets, recommendation points, an axis maximum and a nested
 * SQL list view model. Setters store the value and raise a named change only when it differs.
 * TopNGreenLineValue links the chart to SummaryPageService: reading it derives a zero-based index
 * from the TopSQLs count, and setting it writes the matching one-based count into the service's
 * page metadata. Chart initialisation is passed on to the view through BeginInitChart and
 * EndInitChart.
 */
using System.ComponentModel.Composition;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using System.Collections;
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using System.Collections.Generic;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.Common.Foundation.Utils;


namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class FSSummaryChartAllViewModel : ViewModel<IFSSummaryChartAllView>
    {
        #region Fields

        /// <summary>
        /// Each constant must match its property's name exactly, because RaisePropertyChanged hands
        /// the string to bindings; a mismatch leaves the view showing stale values with no error.
        /// </summary>
        private const string C_Prop_CurrentStat = "CurrentStat";
        private const string C_Prop_CollectedAllSQLList = "CollectedAllSQLList";
        private const string C_Prop_TopSQLs = "TopSQLs";
        private const string C_Prop_BottomSQLs = "BottomSQLs";
        private const string C_Prop_TopNGreenLineValue = "TopNGreenLineValue";
        private StatInfoDataModel FCurrentStat;
        /// <summary>
        /// contain current displaying sqls list
        /// </summary>
        private List<BaseSQL> FCollectedAllSQLList;
        private BaseSQLs FTopSQLs;
        private BaseSQLs FBottomSQLs;
        /// <summary>
        /// Holds the last value that was set, but the getter overwrites it whenever TopSQLs has
        /// items.
        /// </summary>
        private int FTopNGreenLineValue;
        /// <summary>
        /// Public, unlike most of the name constants, so code outside the class can use these names
        /// when listening for changes.
        /// </summary>
        public const string C_Prop_RecommendPoints = "RecommendPoints"; private IEnumerable FRecommendPoints;
        public const string C_Prop_SummaryPageService = "SummaryPageService";
        private const string C_Prop_SQLListViewModel = "SQLListViewModel";
        private const string C_Prop_MaxValue = "MaxValue";

        private ISummaryPageService FSummaryPageService;
        private object FSQLListViewModel;
        private double FMaxValue;

        #endregion

        #region Binding Properties

        /// <summary>
        /// binding with "CurrentStat" in XAML
        /// </summary>
        public StatInfoDataModel CurrentStat
        {
            get { return this.FCurrentStat; }
            set
            {
                if (FCurrentStat != value)
                {
                    FCurrentStat = value;
                    this.RaisePropertyChanged(C_Prop_CurrentStat);
                }
            }
        }

        /// <summary>
        /// binding with "CollectedAllSQLList" in XAML
        /// all statistics sql list
        /// </summary>
        public List<BaseSQL> CollectedAllSQLList
        {
            get { return this.FCollectedAllSQLList; }
            set
            {
                if (FCollectedAllSQLList != value)
                {
                    FCollectedAllSQLList = value;
                    this.RaisePropertyChanged(C_Prop_CollectedAllSQLList);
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
                    this.RaisePropertyChanged(C_Prop_TopSQLs);
                }
            }
        }
        /// <summary>
        /// binding with "BottomSQLs" in XAML
        /// </summary>
        public BaseSQLs BottomSQLs
        {
            get { return this.FBottomSQLs; }
            set
            {
                if (FBottomSQLs != value)
                {
                    FBottomSQLs = value;
                    this.RaisePropertyChanged(C_Prop_BottomSQLs);
                }
            }
        }
        /// <summary>
        /// binding with "TopNGreenLineValue" in XAML
        ///  get the displayed top n sqls 
        /// </summary>
        public int TopNGreenLineValue
        {
            get
            {
                // When TopSQLs has items, the stored value is replaced by the index of the last
                // top item: with 10 top SQLs the getter returns 9, whatever was last set.
                // Otherwise it returns the stored value.
                if (CollectionUtils.HasElement(this.TopSQLs))
                {
                    this.FTopNGreenLineValue = TopSQLs.Count - 1;
                }
                return this.FTopNGreenLineValue;
            }
            set
            {
                // After the notification, the value reaches the page metadata only when it is a
                // valid index into CollectedAllSQLList: with 20 collected SQLs, 4 sets TopN to 5,
                // while 20 or -1 leave TopN unchanged even though the field still takes the value.
                if (FTopNGreenLineValue != value)
                {
                    this.FTopNGreenLineValue = value;
                    this.RaisePropertyChanged(C_Prop_TopNGreenLineValue);
                    if (CollectionUtils.HasElement(this.CollectedAllSQLList))
                    {
                        int maxTrackCount = this.CollectedAllSQLList.Count;
                        if (maxTrackCount > value && value >= 0)
                        {
                            // SummaryPageService must already be assigned here; if it is null
                            // while the list has items and the value is in range, this line throws
                            // a NullReferenceException.
                            this.SummaryPageService.PageMetadata.TopN = value + 1;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refresh the Green Line Position
        /// </summary>
        public void RefreshGreenLinePosition()
        {
            // Raises the change without touching the field, so bindings read the getter again and
            // it recomputes the position from the current TopSQLs count. The TopSQLs setter raises
            // only its own name, so this call is what moves the line after the top set changes.
            this.RaisePropertyChanged(C_Prop_TopNGreenLineValue);
        }

        public IEnumerable RecommendPoints
        {
            get { return this.FRecommendPoints; }
            set
            {
                if (FRecommendPoints != value)
                {
                    FRecommendPoints = value;
                    this.RaisePropertyChanged(C_Prop_RecommendPoints);
                }
            }
        }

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
        /// convert to "Max" property of chart's primary axes.
        /// </summary>
        public double MaxValue
        {
            get
            {
                return this.FMaxValue;
            }
            set
            {
                // The != check treats NaN as unequal to itself, so assigning NaN raises a
                // notification every time.
                if (FMaxValue != value)
                {
                    FMaxValue = value;
                    this.RaisePropertyChanged(C_Prop_MaxValue);
                }
            }
        }
        #endregion

        #region Interface Implement
        /// <summary>
        /// Call View's UI method BeginInitChart()
        /// </summary>
        public void BeginInitChart()
        {
            // The view model keeps no chart state; both calls go straight to the view through
            // ViewCore.
            ViewCore.BeginInitChart();
        }

        /// <summary>
        /// Call View's UI method EndInitChart()
        /// </summary>
        public void EndInitChart()
        {
            ViewCore.EndInitChart();
        }
        #endregion

        #region ctor
        /// <summary>
        /// MEF passes the view in, and the NonShared export gives each import its own instance, so
        /// chart settings are not shared between consumers.
        /// </summary>
        [ImportingConstructor]
        public FSSummaryChartAllViewModel(IFSSummaryChartAllView aView)
            : base(aView)
        {
        }
        #endregion
    }

}
