/*
 * Holds the data behind the summary chart for all collected SQL: the full collected list, the top
 * and bottom sets, the current statistics, recommendation points and a page service, each exposed
 * as a change-notifying property. TopNGreenLineValue ties them together. Its getter derives the
 * line position from the size of TopSQLs, and its setter writes the chosen count back into the
 * page service's metadata. Setting TopSQLs does not notify TopNGreenLineValue, so
 * RefreshGreenLinePosition makes bindings read the position again. BeginInitChart and EndInitChart
 * pass straight through to the view.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using System.Waf.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public class FSSummaryChartAllViewModel : ViewModel<IFSSummaryChartAllView>
    {
        [ImportingConstructor]
        public FSSummaryChartAllViewModel(IFSSummaryChartAllView aView)
            : base(aView)
        {
        }

        public StatInfoDataModel CurrentStat
        {
            get { return FCurrentStat; }
            set
            {
                if (!ReferenceEquals(FCurrentStat, value))
                {
                    FCurrentStat = value;
                    RaisePropertyChanged(C_Prop_CurrentStat);
                }
            }
        }

        public List<BaseSQL> CollectedAllSQLList
        {
            get { return FCollectedAllSQLList; }
            set
            {
                if (!ReferenceEquals(FCollectedAllSQLList, value))
                {
                    FCollectedAllSQLList = value;
                    RaisePropertyChanged(C_Prop_CollectedAllSQLList);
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
                    RaisePropertyChanged(C_Prop_TopSQLs);
                }
            }
        }

        public BaseSQLs BottomSQLs
        {
            get { return FBottomSQLs; }
            set
            {
                if (!ReferenceEquals(FBottomSQLs, value))
                {
                    FBottomSQLs = value;
                    RaisePropertyChanged(C_Prop_BottomSQLs);
                }
            }
        }

        public int TopNGreenLineValue
        {
            get
            {
                // Whenever CollectionUtils.HasElement reports that TopSQLs has elements, the
                // stored value is overwritten with the last index, so ten top statements give 9;
                // otherwise the last stored value is returned.
                if (CollectionUtils.HasElement(TopSQLs))
                {
                    FTopNGreenLineValue = TopSQLs.Count - 1;
                }
                return FTopNGreenLineValue;
            }
            set
            {
                if (FTopNGreenLineValue != value)
                {
                    FTopNGreenLineValue = value;
                    RaisePropertyChanged(C_Prop_TopNGreenLineValue);
                    // The count goes to the page only for a position above zero and below the size
                    // of the collected list. TopN is one more than the position because the
                    // position is a zero-based index: with 50 collected statements, setting 9
                    // makes TopN 10, while 0 or 50 leave TopN unchanged. SummaryPageService must
                    // already be assigned whenever this condition holds.
                    if (CollectionUtils.HasElement(CollectedAllSQLList) && CollectedAllSQLList.Count > value && value > 0)
                    {
                        SummaryPageService.PageMetadata.TopN = value + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Raises the notification without changing anything, so bound controls call the getter
        /// again and get a position derived from a newly assigned TopSQLs.
        /// </summary>
        public void RefreshGreenLinePosition()
        {
            RaisePropertyChanged(C_Prop_TopNGreenLineValue);
        }

        public IEnumerable RecommendPoints
        {
            get
            {
                return FRecommendPoints;
            }
            set
            {
                if (!ReferenceEquals(FRecommendPoints, value))
                {
                    FRecommendPoints = value;
                    RaisePropertyChanged(C_Prop_RecommendPoints);
                }
            }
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
                if (!ReferenceEquals(FSQLListViewModel, value))
                {
                    FSQLListViewModel = value;
                    RaisePropertyChanged(C_Prop_SQLListViewModel);
                }
            }
        }

        /// <summary>
        /// Only delegates to the view; what happens to the chart between this call and EndInitChart
        /// is decided by the view.
        /// </summary>
        public void BeginInitChart()
        {
            ViewCore.BeginInitChart();
        }

        public void EndInitChart()
        {
            ViewCore.EndInitChart();
        }

        private const string C_Prop_CurrentStat = "CurrentStat";

        private const string C_Prop_CollectedAllSQLList = "CollectedAllSQLList";

        private const string C_Prop_TopSQLs = "TopSQLs";

        private const string C_Prop_BottomSQLs = "BottomSQLs";

        private const string C_Prop_TopNGreenLineValue = "TopNGreenLineValue";

        /// <summary>
        /// Unlike the other names, these two constants are public, so code outside this class can
        /// refer to them; each must still equal its property's name.
        /// </summary>
        public const string C_Prop_RecommendPoints = "RecommendPoints";

        public const string C_Prop_SummaryPageService = "SummaryPageService";

        private const string C_Prop_SQLListViewModel = "SQLListViewModel";

        private StatInfoDataModel FCurrentStat;

        private List<BaseSQL> FCollectedAllSQLList;

        private BaseSQLs FTopSQLs;

        private BaseSQLs FBottomSQLs;

        private int FTopNGreenLineValue;

        private IEnumerable FRecommendPoints;

        private ISummaryPageService FSummaryPageService;

        private object FSQLListViewModel;
    }
}
