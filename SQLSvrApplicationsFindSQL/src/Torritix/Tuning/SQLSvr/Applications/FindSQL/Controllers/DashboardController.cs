/*
 * Drives the FindSQL dashboard for one search set at a time. It builds two groups of rows:
 * resource consumption, with TopSQL, TopBatch and TopDBObject rows, and SQL classification, with
 * one pie-chart row. It loads the set's dashboard data through the engine, turns it into chart
 * cells, and opens summary or classification pages when something is clicked. Run switches
 * FCurrentSet, saves the previous set's expand options and sends a LoadDashboard command. Engine
 * replies come back through EngineRequestHandle, move onto the UI thread, and on completion fill
 * cells, expand states and last-view summaries. Initialize must run first, because Run, Clear and
 * the merge steps walk the row lists it creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Runtime.Remoting;
using ZenmeMex.Common.Applications;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.StatusBar;
using ZenmeMex.Common.Foundation.Collections;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
    /// <summary>
    /// NonShared makes MEF create a new controller for each import, so each holder of an instance
    /// has its own FCurrentSet and its own two groups.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    internal class DashboardController : System.Waf.Applications.Controller
    {
        #region Private fields

        /// <summary>
        /// The container resolves services at the moment they are needed; most services here are
        /// looked up per call rather than kept in fields.
        /// </summary>
        private readonly CompositionContainer FContainer;
        /// <summary>
        /// Holds the searches list, which is searched by set ID to find the stored dashboard
        /// summary and is updated in place when LoadDashboard content arrives.
        /// </summary>
        private readonly ISearchService FSearchService;
        
        /// <summary>
        /// Resolved as a Lazy export in the constructor; EngineRequestSync uses it to decide
        /// whether engine replies must be marshalled before they touch view data.
        /// </summary>
        private Lazy<ISynchronizationService> FISynchronizationService;
        private readonly Lazy<IShowMessageService> FShowMessageSerive;

        /// <summary>
        /// The view model is created on first use of Value; InitResourceConsumptionDataModel hands
        /// it both groups, and Run shows its View in the main content area.
        /// </summary>
        private readonly Lazy<DashboardViewModel> FDashboardViewModel;

        /// <summary>
        /// Holds three rows keyed TopSQL, TopBatch and TopDBObject, created once and refilled after
        /// every completed load; clicks on the group, its rows and its cells go to GotoSummaryProc.
        /// </summary>
        private DashboardGroupDataModel FResourceConsumptionGroup;
        /// <summary>
        /// Holds one OverallClassification row whose single cell is a pie chart; clicks go to
        /// GotoClassification, which builds its breadcrumb from the first row of this group.
        /// </summary>
        private DashboardGroupDataModel FSQLClassificationGroup;

        private Lazy<FindSQLConverterController> FConverterController;
        /// <summary>
        /// Filled by a MEF property import after construction, so it is still unset inside the
        /// constructor; Run uses its status bar service for load progress.
        /// </summary>
        [Import(typeof(IFindSQLMainService))]
        private IFindSQLMainService FMainService;
        /// <summary>
        /// The constructor creates both commands once and shares them among the groups, rows and
        /// cells they are attached to; each command passes the clicked object to its handler as the
        /// parameter.
        /// </summary>
        private readonly System.Waf.Applications.DelegateCommand FGotoSummaryCommand;
        private readonly System.Waf.Applications.DelegateCommand FGotoClassificationCommand;
        /// <summary>
        /// The set whose dashboard is shown. CheckCurrentSetExists resets it to null when its
        /// search has been removed, and Run replaces it only when it is handed a different set.
        /// </summary>
        private SetDataModel FCurrentSet;

        #endregion

        #region Public Field



        #endregion

        #region Constructor
        /// <summary>
        /// MEF supplies the container, the search service and the lazy view model; the
        /// synchronization and message services are taken as Lazy exports, so they resolve only on
        /// first use.
        /// </summary>
        [ImportingConstructor]
        public DashboardController(CompositionContainer aContainer, ISearchService aSearchService, Lazy<DashboardViewModel> aDashboardViewModel)
        {
            FContainer = aContainer;
            FSearchService = aSearchService;
            FDashboardViewModel = aDashboardViewModel;
            FGotoSummaryCommand = new System.Waf.Applications.DelegateCommand(GotoSummaryProc);
            FGotoClassificationCommand = new System.Waf.Applications.DelegateCommand(GotoClassification);
            FISynchronizationService = aContainer.GetExport<ISynchronizationService>();
            FShowMessageSerive = aContainer.GetExport<IShowMessageService>();
        }

        /// <summary>
        /// Both cursor helpers fetch the cursor service on every call; callers pair them in
        /// try/finally so the wait cursor is hidden on every exit, early returns included.
        /// </summary>
        private void ShowWaitCursor()
        {
            ISynchroniseCursorService synchroniseCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            synchroniseCursorService.ShowWaitCursor(true);
        }

        private void HideWaitCursor()
        {
            ISynchroniseCursorService synchroniseCursorService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            synchroniseCursorService.HideWaitCursor();
        }

        /// <summary>
        /// Handles clicks on the classification group, its row, the pie cell or a single pie slice,
        /// and opens the classification page for FCurrentSet with a breadcrumb trail.
        /// </summary>
        private void GotoClassification(object aData)
        {
            DashboardChartPercentageDataModel aDashboardChartPercentageDataModel = null;
            // A slice click carries that classification's SQL count in Percentage, so a slice with
            // 0 statements (for example Invalid when none were invalid) opens nothing; group and
            // row arguments pass straight through.
            if (aData is DashboardChartPercentageDataModel)
            {
                aDashboardChartPercentageDataModel = aData as DashboardChartPercentageDataModel;
                if (aDashboardChartPercentageDataModel.Percentage <= 0)
                {
                    return;
                }
            }
            else if ((aData is DashboardPieChartCellDataModel)
                && !((DashboardPieChartCellDataModel)aData).IsMouseOver)
            {
                // Reached when the pie cell itself fires the command while the pointer is not over
                // it; such clicks are dropped.
                return;
            }

            try
            {
                // The wait cursor is shown before the checks, so the finally block also hides it
                // when a check returns early.
                ShowWaitCursor();
                // With no current set this check passes; otherwise the main service decides by the
                // DashboardClassificationLoaded key and the set ID, the same pair that
                // ConcurrentAdd registers below.
                if (!CanLoadSQLClassificationUI(FCurrentSet))
                {
                    return;
                }
                // A second gate from the shared FindSQL helpers; when it fails, nothing is opened
                // and the cursor is restored.
                if (FindSQLCommon.CheckWetherAllowOpenSearch(FCurrentSet, FContainer))
                {
                    IFindSQLMainService mainServeice = FContainer.GetExportedValue<IFindSQLMainService>();
                    
                    DashboardRowDataModel aChartDataModel = null;
                    BreadcrumbItemHost aBreadcrumbItemHost = null;
                    // The target breadcrumb always uses the first classification row, whatever was
                    // clicked; the clicked slice travels with it, and is null when the row, group
                    // or pie cell was clicked.
                    aChartDataModel = this.FSQLClassificationGroup.RowSources[0];
                    aBreadcrumbItemHost = new BreadcrumbItemHost(new SimpleBreadcrumbItem(
                aChartDataModel.Header
                , FCurrentSet
                , aChartDataModel
                , aDashboardChartPercentageDataModel)
                , SummaryPage.OverallClassification.ToString());

                    ObservableCollection<BreadcrumbItemHost> aBreadcrumbHostList = new ObservableCollection<BreadcrumbItemHost>();
                    // Only rows that already have cells, that is rows filled by
                    // MergeResourceConsumptionDataModel, are offered as sibling breadcrumbs.
                    foreach (DashboardRowDataModel dashboardChart in this.FSQLClassificationGroup.RowSources)
                    {
                        if (dashboardChart.CellSources.Count > 0)
                        {
                            aBreadcrumbHostList.Add(new BreadcrumbItemHost(new SimpleBreadcrumbItem(
                                        dashboardChart.Header
                                        , FCurrentSet
                                        , dashboardChart)
                                        , SummaryPage.OverallClassification.ToString()));
                        }
                    }
                    
                    if (aChartDataModel != null)
                    {
                        // The processing mark is added only after every check has passed and just
                        // before navigation, under the set ID and the key
                        // CanLoadSQLClassificationUI tests.
                        FindSQLMainService findSQLMainService = FContainer.GetExportedValue<FindSQLMainService>();
                        findSQLMainService.ConcurrentAdd(FCurrentSet.Set.ID, Processing.DashboardClassificationLoaded);

                        mainServeice.AddBreadcrumbItem(aBreadcrumbItemHost,false, aBreadcrumbHostList);
                    }
                }
            }
            finally
            {
                HideWaitCursor();
            }
        }

        #endregion

        #region Public methods
        
        /// <summary>
        /// Must be called before Run: it creates the row lists that Run, Clear, the merge step and
        /// the click handlers iterate.
        /// </summary>
        public void Initialize()
        {
            InitResourceConsumptionDataModel();
        }
        /// <summary>
        /// Builds both groups with empty cell lists and static headers and descriptions. Later
        /// loads only refill cells, descriptions and flags; they never add or remove rows.
        /// </summary>
        public void InitResourceConsumptionDataModel()
        {
            this.FResourceConsumptionGroup = new DashboardGroupDataModel();
            this.FResourceConsumptionGroup.RowSources = new ObservableCollection<DashboardRowDataModel>();
            this.FResourceConsumptionGroup.GroupKey = DashboardGroupType.TopSQLGroup;
            this.FResourceConsumptionGroup.ClickCommand = this.FGotoSummaryCommand;

            DashboardRowDataModel dashboardChart = new DashboardRowDataModel();
            dashboardChart.RowKey = SummaryPage.TopSQL;
            dashboardChart.CellSources = new ObservableCollectionEx<DashboardCellBaseDataModel>();
            dashboardChart.Header = rcString.Dashboard_SQLHeader;
            dashboardChart.Description = rcString.Dashboard_SQLDesc;
            dashboardChart.ClickCommand = this.FGotoSummaryCommand;
            this.FResourceConsumptionGroup.RowSources.Add(dashboardChart);

            dashboardChart = new DashboardRowDataModel();
            dashboardChart.RowKey = SummaryPage.TopBatch;
            dashboardChart.CellSources = new ObservableCollectionEx<DashboardCellBaseDataModel>();
            dashboardChart.Header = rcString.Dashboard_BatchHeader;
            dashboardChart.Description = rcString.Dashboard_BatchDesc;
            dashboardChart.ClickCommand = this.FGotoSummaryCommand;
            this.FResourceConsumptionGroup.RowSources.Add(dashboardChart);

            dashboardChart = new DashboardRowDataModel();
            dashboardChart.RowKey = SummaryPage.TopDBObject;
            dashboardChart.CellSources = new ObservableCollectionEx<DashboardCellBaseDataModel>();
            dashboardChart.Header = rcString.Dashboard_ObjHeader;
            dashboardChart.Description = rcString.Dashboard_DBObjDesc;
            dashboardChart.ClickCommand = this.FGotoSummaryCommand;
            this.FResourceConsumptionGroup.RowSources.Add(dashboardChart);
            // The controller and the view model share one group instance, so later edits to rows
            // and cells reach the object the view model holds without reassigning it.
            this.FDashboardViewModel.Value.ResourceConsumptionDataModel = this.FResourceConsumptionGroup;


            this.FSQLClassificationGroup = new DashboardGroupDataModel();
            this.FSQLClassificationGroup.RowSources = new ObservableCollection<DashboardRowDataModel>();
            this.FSQLClassificationGroup.GroupKey = DashboardGroupType.SQLClassificationGroup;

            this.FSQLClassificationGroup.ClickCommand = this.FGotoClassificationCommand; 

            dashboardChart = new DashboardRowDataModel();
            dashboardChart.RowKey = SummaryPage.OverallClassification;
            dashboardChart.CellSources = new ObservableCollectionEx<DashboardCellBaseDataModel>();
            dashboardChart.Header = rcString.Dashboard_SQLbyClassificationHearder;
            dashboardChart.Description = rcString.Dashboard_SQLbyClassificationDesc;
            // Only the classification row starts expanded here; the resource rows get their state
            // from UpdateResourceConsumptionGroupOption after a load.
            dashboardChart.IsExpanded = true;
            dashboardChart.ClickCommand = this.FGotoClassificationCommand;
            this.FSQLClassificationGroup.RowSources.Add(dashboardChart);

            this.FDashboardViewModel.Value.SQLClassificationDataModel = this.FSQLClassificationGroup;
        }
        /// <summary>
        /// Applies the saved expand state of both groups and of the resource rows from the stored
        /// dashboard summary, falling back to expanded wherever no entry exists.
        /// </summary>
        private void UpdateResourceConsumptionGroupOption()
        {
            // A search deleted while its dashboard loaded is no longer listed: nothing to apply.
            Set aSet = FSearchService.Searches.SingleOrDefault(set => set.ID == FCurrentSet.Set.ID);
            // A set without a stored dashboard summary leaves every expand flag as it is.
            if (aSet != null && aSet.DashboardSearchSummary != null
                && CollectionUtils.HasElement(FResourceConsumptionGroup.RowSources))
            {

                if (aSet.DashboardSearchSummary.DashboardGroupOptionDict.ContainsKey(FResourceConsumptionGroup.GroupKey))
                {
                    FResourceConsumptionGroup.IsExpanded = aSet.DashboardSearchSummary.DashboardGroupOptionDict[FResourceConsumptionGroup.GroupKey].IsGroupExpand;
                }
                else
                {
                    FResourceConsumptionGroup.IsExpanded = true;
                }

                //load Row expand options from DashboardSearchSummary
                SummaryPage aSummaryPage;
                foreach (DashboardRowDataModel aChart in FResourceConsumptionGroup.RowSources)
                {
                    // RowKey holds the SummaryPage assigned in InitResourceConsumptionDataModel,
                    // so the cast recovers TopSQL, TopBatch or TopDBObject.
                    aSummaryPage = (SummaryPage)aChart.RowKey;

                    // Rows are looked up by the enum name, for example "TopBatch", which is the
                    // key SaveDashboardSetting writes through RowKey.ToString(); a missing group
                    // or row entry leaves the row expanded.
                    if (aSet.DashboardSearchSummary.DashboardGroupOptionDict.ContainsKey(FResourceConsumptionGroup.GroupKey)
                        && aSet.DashboardSearchSummary.DashboardGroupOptionDict[FResourceConsumptionGroup.GroupKey].RowOptionSettingDict.ContainsKey(aSummaryPage.ToString()))
                    {
                        aChart.IsExpanded = aSet.DashboardSearchSummary.DashboardGroupOptionDict[FResourceConsumptionGroup.GroupKey].RowOptionSettingDict[aSummaryPage.ToString()].IsRowExpand;
                    }
                    else
                    {
                        aChart.IsExpanded = true; //default expanded
                    }

                }
                
                // The classification group keeps only a group-level flag; its row has no saved
                // state.
                if (aSet.DashboardSearchSummary.DashboardGroupOptionDict.ContainsKey(FDashboardViewModel.Value.SQLClassificationDataModel.GroupKey))
                {
                    FDashboardViewModel.Value.SQLClassificationDataModel.IsExpanded = aSet.DashboardSearchSummary.DashboardGroupOptionDict[FDashboardViewModel.Value.SQLClassificationDataModel.GroupKey].IsGroupExpand;
                }
                else
                {
                    FDashboardViewModel.Value.SQLClassificationDataModel.IsExpanded = true;
                }
            }
        }
        /// <summary>
        /// Rebuilds every chart cell and row description from the stored summary of FCurrentSet's
        /// search. It runs on LoadDashboard completion, before expand states and last-view settings
        /// are applied.
        /// </summary>
        private void MergeResourceConsumptionDataModel()
        {
            Set aSet = FSearchService.Searches.SingleOrDefault(set => set.ID == FCurrentSet.Set.ID);
            if (aSet  != null && aSet.DashboardSearchSummary != null
                && CollectionUtils.HasElement(FResourceConsumptionGroup.RowSources))
            {
                // The statistics helper is a MEF export whose contract name is the source type
                // string, so each source type gets its own goal list; without a helper no cells
                // are built.
                IFindSQLBaseStatUtil aStatUti= FContainer.GetExportedValue<FindSQLBaseStatUtilProxy>(aSet.SSourceType.ToString()).StatisticsUtil;

                if (aStatUti == null)
                {
                    return;
                }
                StatInfo currSelectedGoalStat = null;
                // Only a plan-cache search limited to the top N SQL by one statistic pins a
                // selected goal; every other search leaves it null and shows all goals.
                if (FCurrentSet.SSourceType == SourceType.PlanCache && FCurrentSet.Set.Criteria != null)
                {
                    PlanCacheCriteria aCriteria = FCurrentSet.Set.Criteria as PlanCacheCriteria;
                    if (aCriteria != null && aCriteria.NumberOfSQLFilter == CriteriaNumberOfSQLFilter.TopNSQL)
                    {
                        currSelectedGoalStat = aStatUti.GetStat(aCriteria.RetrieveRowsBy);
                    }
                }
                SummaryPage aSummaryPage;
                foreach (DashboardRowDataModel aChart in this.FResourceConsumptionGroup.RowSources)
                {
                    aSummaryPage = (SummaryPage)aChart.RowKey;
                    if (!CollectionUtils.HasElement(aChart.CellSources))
                    {
                        aChart.CellSources = new ObservableCollectionEx<DashboardCellBaseDataModel>();
                    }
                    else
                    {
                        // An existing cell list is cleared in place, so the row keeps the same
                        // collection object; a row whose list has no elements gets a new list.
                        aChart.CellSources.Clear();
                    }

                    // A row with no recommendation entry keeps its empty cell list and its
                    // previous description, and so is left out of the sibling breadcrumbs in
                    // GotoSummaryProc.
                    if (aSet.DashboardSearchSummary.RecommendPointDict.ContainsKey(aSummaryPage))
                    {
                        // An average goal yields a single cell marked Avg, built from the first
                        // recommend point stored under that stat name; no stored points means no
                        // cell.
                        if (currSelectedGoalStat != null && aStatUti.IsAverageStat(currSelectedGoalStat))
                        {
                            ObservableCollection<RecommendPointItem> aPoints = aSet.DashboardSearchSummary.RecommendPointDict[aSummaryPage].ContainsKey(currSelectedGoalStat.StatName)
                                ? aSet.DashboardSearchSummary.RecommendPointDict[aSummaryPage][currSelectedGoalStat.StatName]
                                : null;
                            RecommendPointItem recommendPointItem = null;
                            if (aPoints != null && aPoints.Count > 0)
                            {
                                recommendPointItem = aPoints[0];                                
                            }
                            if(recommendPointItem != null)
                            aChart.CellSources.Add(new DashboardStatChartCellDataModel
                            {
                                DisplayStatName = currSelectedGoalStat.DisplayName,
                                ShortName = currSelectedGoalStat.DisplayShortName,
                                StatName = currSelectedGoalStat.StatName,
                                StatType = StatisticType.Avg,
                                CellKey = aChart.RowKey,
                                TotalPercent = recommendPointItem.TotalPercent,
                                TotalSQL = recommendPointItem.TotalSQL,
                                ClickCommand = aChart.ClickCommand
                            });
                        }
                        else
                        {
                            // Otherwise one cell is added per goal, in TotalGoalList order, from
                            // each goal's first recommend point; a pinned total goal lets only
                            // that goal through, so at most one cell results.
                            foreach (StatInfo aGoal in aStatUti.TotalGoalList)
                            {
                                if (aSet.DashboardSearchSummary.RecommendPointDict[aSummaryPage].ContainsKey(aGoal.StatName))
                                {
                                    if (currSelectedGoalStat == null || aGoal.StatName.Equals(currSelectedGoalStat.StatName))
                                    {
                                        ObservableCollection<RecommendPointItem> aPoints = aSet.DashboardSearchSummary.RecommendPointDict[aSummaryPage][aGoal.StatName];
                                        RecommendPointItem recommendPointItem = null;
                                        if (aPoints != null && aPoints.Count > 0)
                                        {
                                            recommendPointItem = aPoints[0];
                                        }
                                        if (recommendPointItem != null)
                                        aChart.CellSources.Add(new DashboardStatChartCellDataModel
                                        {
                                            DisplayStatName = aGoal.DisplayName,
                                            ShortName = aGoal.DisplayShortName,
                                            StatName = aGoal.StatName,
                                            CellKey = aChart.RowKey,
                                            TotalPercent = recommendPointItem.TotalPercent,
                                            TotalSQL = recommendPointItem.TotalSQL,
                                            ClickCommand = aChart.ClickCommand
                                        });
                                    }
                                }
                            }
                        }
                        // The base text repeats the row's static description; the count line after
                        // a blank line depends on the source type, and other source types leave
                        // the description unchanged.
                        string aTemp = rcString.Dashboard_SQLDesc;
                        switch (aSummaryPage)
                        {
                            case SummaryPage.TopSQL: aTemp = rcString.Dashboard_SQLDesc; break;
                            case SummaryPage.TopBatch: aTemp = rcString.Dashboard_BatchDesc; break;
                            case SummaryPage.TopDBObject: aTemp = rcString.Dashboard_DBObjDesc; break;
                            default: break;
                        }

                        // Example: a plan-cache TopBatch row with 25 in
                        // TotalCountInServerDictionary gets the batch text, a blank line, then
                        // Dashboard_NumOfSvr formatted with 25 and EnumToStr(25); with no entry, 0
                        // is used in both places.
                        if (CollectionUtils.HasElement(aSet.TotalCountInServerDictionary)
                           && aSet.TotalCountInServerDictionary.ContainsKey(aSummaryPage))
                        {
                            int aCount = aSet.TotalCountInServerDictionary[aSummaryPage];
                            switch (aSet.SSourceType)
                            {
                                case SourceType.PlanCache:
                                    aChart.Description = aTemp + Environment.NewLine + Environment.NewLine + String.Format(rcString.Dashboard_NumOfSvr, aCount, aSummaryPage.EnumToStr(aCount));
                                    break;
                                case SourceType.SQLProfiler:
                                    aChart.Description = aTemp + Environment.NewLine + Environment.NewLine + String.Format(rcString.Dashboard_TracedQuery, aCount,aSummaryPage.EnumToStr(aCount));
                                    break;
                            }
                        }
                        else
                        {
                            switch (aSet.SSourceType)
                            {
                                case SourceType.PlanCache:
                                    aChart.Description = aTemp + Environment.NewLine + Environment.NewLine + String.Format(rcString.Dashboard_NumOfSvr, 0, aSummaryPage.EnumToStr(0));
                                    break;
                                case SourceType.SQLProfiler:
                                    aChart.Description = aTemp + Environment.NewLine + Environment.NewLine + String.Format(rcString.Dashboard_TracedQuery, 0, aSummaryPage.EnumToStr(0));
                                    break;
                            }
                        }
                    }
                }

                // Each classification row gets a fresh cell list rather than a cleared one, plus a
                // description that ends with the total SQL count.
                foreach (DashboardRowDataModel aChart in this.FSQLClassificationGroup.RowSources)
                {
                    aChart.Description = rcString.Dashboard_SQLbyClassificationDesc + Environment.NewLine + Environment.NewLine + string.Format(rcString.Dashboard_SQLClassificationTotalSQL, FCurrentSet.Set.DashBoardClassificationSummary.NumOfTotalSQL);
                    aChart.CellSources = new ObservableCollectionEx<DashboardCellBaseDataModel>();
                    // The first history entry seeds the last-view text; UpdateLastViewSettings
                    // runs after this on completion and may replace it with the current filter.
                    if (CollectionUtils.HasElement(FCurrentSet.Set.DashBoardClassificationSummary.HistorySettings))
                    {
                        ClassificationFilterSettings settings = FCurrentSet.Set.DashBoardClassificationSummary.HistorySettings[0];
                        aChart.LastViewObject = FindSQLCommon.GetClassificationFilterString(settings.FilterType, settings.ClassificationSummary, settings.RuleSummary);
                    }
                    // The slice values are the SQL counts per classification taken straight from
                    // the summary, in the fixed order Problematic, Complex, Simple, Invalid; each
                    // slice carries the classification command, so slice clicks reach
                    // GotoClassification.
                    var xq = new ObservableCollectionEx<DashboardChartPercentageDataModel>();
                    CollectionUtils.AddRange(xq, new[] { new DashboardChartPercentageDataModel
                    {
                        Argument = "Problematic", 
                        Percentage = FCurrentSet.Set.DashBoardClassificationSummary.DictSQLCountByClassification[TClassificationType.Problematic],
                        ClickCommand = this.FGotoClassificationCommand
                    },
                    new DashboardChartPercentageDataModel
                    {
                        Argument = "Complex",
                        Percentage = FCurrentSet.Set.DashBoardClassificationSummary.DictSQLCountByClassification[TClassificationType.Complex],
                        ClickCommand = this.FGotoClassificationCommand
                    },
                        new DashboardChartPercentageDataModel
                        {
                            Argument = "Simple",
                            Percentage = FCurrentSet.Set.DashBoardClassificationSummary.DictSQLCountByClassification[TClassificationType.Simple],
                            ClickCommand = this.FGotoClassificationCommand
                        },
                        new DashboardChartPercentageDataModel
                        {
                            Argument = "Invalid",
                            Percentage = FCurrentSet.Set.DashBoardClassificationSummary.DictSQLCountByClassification[TClassificationType.Invalid],
                            ClickCommand = this.FGotoClassificationCommand
                        } });
                    // The row ends with exactly one cell, the pie chart holding the four slices.
                    aChart.CellSources.Add(new DashboardPieChartCellDataModel { DisplayChartPercentList = xq
                        , ClickCommand = this.FGotoClassificationCommand
                    });
                }
            }
        }        
        /// <summary>
        /// Drops FCurrentSet when the search service no longer knows its set, so later steps treat
        /// the dashboard as having no set; returns whether a set remains.
        /// </summary>
        private bool CheckCurrentSetExists()
        {
            if (FCurrentSet != null)
            {
                ISearchService searchService = this.FContainer.GetExportedValue<ISearchService>();
                if (!searchService.IsSearchExist(this.FCurrentSet.Set))
                {
                    this.FCurrentSet = null;
                }
            }
            return FCurrentSet != null;
        }

        /// <summary>
        /// Shows the dashboard for aSet and starts loading its data when it is not the set already
        /// shown.
        /// </summary>
        public void Run(SetDataModel aSet)
        {
            if (aSet != null)
            {
                // Only the two known source types change the help topic; any other type keeps the
                // previous one.
                if (aSet.SSourceType == SourceType.PlanCache)
                {
                    FDashboardViewModel.Value.HelpTopic = "FindSQL_Search_Results";
                }
                else if (aSet.SSourceType == SourceType.SQLProfiler)
                {
                    FDashboardViewModel.Value.HelpTopic = "FindSQL_Search_Results_SQL_Trace";
                }
            }

            // Out-of-date sets are converted first. The conversion callback calls Run again with
            // the converted set, and this call stops so nothing is shown or loaded for the old
            // set.
            if (aSet != null && aSet.Set.OutDated == true)
            {
                IConversionService convertService = FContainer.GetExportedValue<IConversionService>();
                convertService.Convert(aSet,null,(set, childset)=>{
                        Run(set);
                    });
                return;
            }
            
            IFindSQLMainService aService = this.FContainer.GetExportedValue<IFindSQLMainService>();
            aService.ContentView = this.FDashboardViewModel.Value.View;


            // Runs before Clear and before the comparison below: a set removed from the search
            // list becomes null here, so passing it again starts a reload, and no options are
            // saved for it.
            CheckCurrentSetExists();
            // Empties last-view and highlight objects on every row; UpdateLastViewSettings at the
            // end of Run fills them again.
            Clear();

            // The key is built from the set ID, for example "LoadDashboard" followed by 42 for set
            // 42, so a set that is shown again passes the same key to ResumeProgress.
            IProgressKey progressService = ProgressKey.Parse("LoadDashboard" + aSet.Set.ID);
            FMainService.StatusBarNotificationService.ResumeProgress(progressService);

            // The previous set's expand options are saved before FCurrentSet changes, because
            // SaveDashboardSetting reads FCurrentSet; running the same set again sends no new
            // load.
            if(FCurrentSet != aSet)
            {
                SaveDashboardSetting();
                FCurrentSet = aSet;

                // The command data is a new Set carrying only the ID; GetXMLHandle serialises it,
                // and the replies are handled by EngineRequestHandle.
                ObservableCollection<Set> aSetConditions = new ObservableCollection<Set>();
                Set set = new Set();
                set.ID = aSet.Set.ID;
                aSetConditions.Add(set);

                FindSQLCommandStructure aCommandStructure = new FindSQLCommandStructure
                {
                    Command = FindSQLCommand.LoadDashboard,
                    CommandData = aSetConditions,
                    IsDispatcher = true,
                    GetXML = GetXMLHandle,
                    CommandProgress = FMainService.StatusBarNotificationService.RequestMarqueeProgress(progressService)
                };

                // The reply handler is attached before ExecuteCommnad is called, so it is in place
                // when the command starts.
                aCommandStructure.EngineRequest = EngineRequestHandle;

                IEngineControllerService aEngineControllerService = FContainer.GetExportedValue<IEngineControllerService>();
                aEngineControllerService.ExecuteCommnad(aCommandStructure);
            }
            // Applies the last-view data already on the set: for the same set this restores what
            // Clear removed, and for a new set it runs again when the load completes.
            UpdateLastViewSettings();
        }
        /// <summary>
        /// The second loop walks the view model's classification rows, which belong to the same
        /// group instance as FSQLClassificationGroup.
        /// </summary>
        private void Clear()
        {
            foreach (DashboardRowDataModel dashboardCell in this.FResourceConsumptionGroup.RowSources)
            {
                dashboardCell.LastViewObject = null;
                dashboardCell.HighlightedObject = null;
            }

            foreach (DashboardRowDataModel dashboardCell in this.FDashboardViewModel.Value.SQLClassificationDataModel.RowSources)
            {
                dashboardCell.LastViewObject = null;
                dashboardCell.HighlightedObject = null;
            }
        }
        /// <summary>
        /// Builds the last-view summary shown on each row from the set's saved chart options and
        /// classification filter; with no set or no chart option dictionary, nothing changes.
        /// </summary>
        public void UpdateLastViewSettings()
        {
            if (FCurrentSet == null || FCurrentSet.Set == null || FCurrentSet.Set.SetChartOptionDictionary == null)
            {
                return;
            }
            SummaryPage aSummaryPage;
            DashboardLastChartSettingDataModel dashboardLastChartSettingDataModel;
            foreach (DashboardRowDataModel dashboardChart in this.FResourceConsumptionGroup.RowSources)
            {
                aSummaryPage = (SummaryPage) dashboardChart.RowKey;
                // The row is keyed by its page's contract (TopSQL...); the page keeps its chart settings under its SQLPage.
                aSummaryPage = aSummaryPage == SummaryPage.TopSQL ? SummaryPage.SQL : aSummaryPage == SummaryPage.TopBatch ? SummaryPage.Batch : SummaryPage.Object;
                // Rows whose page has no saved options, or whose saved consumption is negative,
                // get no summary and keep their current last-view object, which is null after
                // Clear.
                if (FCurrentSet.Set.SetChartOptionDictionary.ContainsKey(aSummaryPage) 
                    && FCurrentSet.Set.SetChartOptionDictionary[aSummaryPage].ChartCurrentConsumption >= 0 )
                {
                    dashboardLastChartSettingDataModel = new DashboardLastChartSettingDataModel();
                    // The statistics helper is fetched per row by the set's source type to turn
                    // the stored goal name into a column group short name and a display name.
                    IFindSQLBaseStatUtil baseUtil = this.FContainer.GetExportedValue<FindSQLBaseStatUtilProxy>(FCurrentSet.SourceType.ToString()).StatisticsUtil;
                    dashboardLastChartSettingDataModel.CellKey = dashboardChart.RowKey;
                    dashboardLastChartSettingDataModel.ShortName = baseUtil.ColumnInfo.GetColumnGroupName(FCurrentSet.Set.SetChartOptionDictionary[aSummaryPage].DisplayGoalName);
                    // The stat type comes from the goal name prefix, ignoring case: a name
                    // starting with "Avg" or "avg" gives Avg, and anything else gives Total.
                    dashboardLastChartSettingDataModel.StatType = FCurrentSet.Set.SetChartOptionDictionary[aSummaryPage].DisplayGoalName.ToLower().StartsWith("avg") ? StatisticType.Avg : StatisticType.Total;
                    dashboardLastChartSettingDataModel.DisplayStatName = baseUtil.ColumnInfo.GetColumnDisplayName(FCurrentSet.Set.SetChartOptionDictionary[aSummaryPage].DisplayGoalName);
                    dashboardLastChartSettingDataModel.TotalPercent = (float)FCurrentSet.Set.SetChartOptionDictionary[aSummaryPage].ChartCurrentConsumption;
                    dashboardLastChartSettingDataModel.ConsumptionType = FCurrentSet.Set.SetChartOptionDictionary[aSummaryPage].ChartOptionTopNSettingMode;

                    // Only the field that matches the saved top-N mode is filled; in
                    // TopNPercentage mode, for example, TotalSQL and ConsumptionPercentage keep
                    // their defaults, and other modes fill none of the three.
                    switch (dashboardLastChartSettingDataModel.ConsumptionType)
                    {
                        case ChartTopNSettingMode.TopN:
                            dashboardLastChartSettingDataModel.TotalSQL = FCurrentSet.Set.SetChartOptionDictionary[aSummaryPage].ChartOptionTopNValue;
                            break;
                        case ChartTopNSettingMode.TopNPercentage:
                            dashboardLastChartSettingDataModel.TopNPercentage = FCurrentSet.Set.SetChartOptionDictionary[aSummaryPage].ChartOptionTopNPercentageValue;
                            break;
                        case ChartTopNSettingMode.TopNConsumption:
                            dashboardLastChartSettingDataModel.ConsumptionPercentage = FCurrentSet.Set.SetChartOptionDictionary[aSummaryPage].ChartOptionTopNConsumption;
                            break;
                    }
                    dashboardChart.LastViewObject = dashboardLastChartSettingDataModel;
                }
            }
            foreach (DashboardRowDataModel dashboardChart in this.FSQLClassificationGroup.RowSources)
            {
                // A current filter on the set wins over the stored history. When history exists,
                // it is replaced by the current filter; when history is empty, the filter is shown
                // but not added.
                if (FCurrentSet.Set.ClassificationFilterSettings != null)
                {
                    if(FCurrentSet.Set.DashBoardClassificationSummary != null
                        && CollectionUtils.HasElement(FCurrentSet.Set.DashBoardClassificationSummary.HistorySettings))
                    {
                        //clear historySetting list and only save the last filter condition
                        FCurrentSet.Set.DashBoardClassificationSummary.HistorySettings.Clear();
                        FCurrentSet.Set.DashBoardClassificationSummary.HistorySettings.Add(FCurrentSet.Set.ClassificationFilterSettings);
                    }
                    dashboardChart.LastViewObject = FindSQLCommon.GetClassificationFilterString(
                        FCurrentSet.Set.ClassificationFilterSettings.FilterType
                        , FCurrentSet.Set.ClassificationSummary
                        , FCurrentSet.Set.RuleSummary);
                }
                else if( FCurrentSet.Set.DashBoardClassificationSummary != null
                    && CollectionUtils.HasElement(FCurrentSet.Set.DashBoardClassificationSummary.HistorySettings) )
                {
                    // With no current filter, the first history entry supplies the text.
                    ClassificationFilterSettings aClassificationFilterSetting = FCurrentSet.Set.DashBoardClassificationSummary.HistorySettings[0];
                    dashboardChart.LastViewObject = FindSQLCommon.GetClassificationFilterString(
                        aClassificationFilterSetting.FilterType, aClassificationFilterSetting.ClassificationSummary, aClassificationFilterSetting.RuleSummary);
                } 
            }
        }

        /// <summary>
        /// Sends the current expand state of both groups and of the resource rows for FCurrentSet
        /// to the engine; Run calls it before switching sets, and it does nothing once the set is
        /// gone.
        /// </summary>
        public void SaveDashboardSetting()
        {
            if (this.CheckCurrentSetExists())
            {
                ObservableCollection<Set> aSetConditions = new ObservableCollection<Set>();
                // The condition carries only the ID and the options, so the update command sends
                // nothing else from the set.
                Set aSetCondition = new Set();
                aSetCondition.ID = this.FCurrentSet.Set.ID;
                if (!aSetCondition.DashboardSearchSummary.DashboardGroupOptionDict.ContainsKey(FResourceConsumptionGroup.GroupKey))
                {
                    aSetCondition.DashboardSearchSummary.DashboardGroupOptionDict.Add(FResourceConsumptionGroup.GroupKey, null);
                }
                //Add Resource Consumption group dashboard setting
                DashboardGroupOptionSetting aDashboardGroupOptionSetting = new DashboardGroupOptionSetting();
                aDashboardGroupOptionSetting.IsGroupExpand = FDashboardViewModel.Value.ResourceConsumptionDataModel.IsExpanded;
                
                DashboardRowOptionSetting aDashboardRowOptionSetting;
                // Row options are keyed by RowKey.ToString(), for example "TopSQL", the same key
                // UpdateResourceConsumptionGroupOption reads back.
                foreach (DashboardRowDataModel aChart in FResourceConsumptionGroup.RowSources)
                {
                    aDashboardRowOptionSetting = new DashboardRowOptionSetting();
                    if (!aDashboardGroupOptionSetting.RowOptionSettingDict.ContainsKey(aChart.RowKey.ToString()))
                    {
                        aDashboardGroupOptionSetting.RowOptionSettingDict.Add(aChart.RowKey.ToString(), aDashboardRowOptionSetting);
                    }
                    aDashboardRowOptionSetting.IsRowExpand = aChart.IsExpanded;
                    
                }
                aSetCondition.DashboardSearchSummary.DashboardGroupOptionDict[FResourceConsumptionGroup.GroupKey] = aDashboardGroupOptionSetting;

                //Add SQL Classification dashboard setting
                DashboardGroupOptionSetting aDashboardGroupOptionSettingClassificationRow = new DashboardGroupOptionSetting();
                // The classification group saves only its group flag and no row entries.
                aDashboardGroupOptionSettingClassificationRow.IsGroupExpand = FDashboardViewModel.Value.SQLClassificationDataModel.IsExpanded;                
                aSetCondition.DashboardSearchSummary.DashboardGroupOptionDict[FDashboardViewModel.Value.SQLClassificationDataModel.GroupKey] = aDashboardGroupOptionSettingClassificationRow;

                aSetConditions.Add(aSetCondition);

                // Sent without the dispatcher flag and without progress. Replies go through the
                // same handler, which acts only on LoadDashboard, so for this command only an
                // error reaches the user.
                FindSQLCommandStructure aCommandStructure = new FindSQLCommandStructure
                {
                    Command = FindSQLCommand.UpdateDashboardOption,
                    CommandData = aSetConditions,
                    IsDispatcher = false,
                    GetXML = GetXMLHandle
                };
                aCommandStructure.EngineRequest = EngineRequestHandle;

                IEngineControllerService aEngineControllerService = FContainer.GetExportedValue<IEngineControllerService>();
                aEngineControllerService.ExecuteCommnad(aCommandStructure);
            } 
        }
        #endregion

        #region Private method
        /// <summary>
        /// Runs on the synchronization service's thread through EngineRequestSync. An error in the
        /// reply is shown through the message service over the shell; otherwise LoadDashboard
        /// replies are handled by message type.
        /// </summary>
        private void DoEngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType) 
        {            
            string aErrMsg = string.Empty;
            if (!FindSQLUtil.HasError(aCommandData.Command, aReturnMessage, out aErrMsg))
            {
                // The switch runs once per reply string, so Start and Complete repeat their
                // progress and rebuild steps for each element, and Content parses each one.
                for (int i = 0; i < aReturnMessage.Length; i++)
                {
                    ObservableCollection<Set> settings = null;
                    switch (aCommandData.Command)
                    {
                        case FindSQLCommand.LoadDashboard:
                            switch (aType)
                            {
                                case TMessageType.Start:
                                    // Start shows a working message on the marquee progress that
                                    // Run requested.
                                    aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                                    break;
                                case TMessageType.Content:

                                    // Only the first parsed set is used. It is merged into the
                                    // matching search, and its chart options and classification
                                    // summary are copied onto FCurrentSet when the IDs agree and
                                    // the parts are present.
                                    FindSQLXML.Read(aReturnMessage[i],out settings);
                                    if (settings != null)
                                    {
                                        //Update FSearchService Sets which object id is same
                                        int index = FSearchService.Searches.IndexOf(settings[0]);
                                        if(index >= 0)
                                            FSearchService.Searches[index].Merge(settings[0]);
                                        // Chart options are copied only when they are non-empty,
                                        // so an empty dictionary in the reply keeps the options
                                        // already on FCurrentSet.
                                        if (FCurrentSet.Set.ID == settings[0].ID
                                            && CollectionUtils.HasElement(settings[0].SetChartOptionDictionary))
                                        {
                                            FCurrentSet.Set.SetChartOptionDictionary = settings[0].SetChartOptionDictionary;
                                        }
                                        if (FCurrentSet.Set.ID == settings[0].ID
                                            && settings[0].DashBoardClassificationSummary != null)
                                        {
                                            FCurrentSet.Set.DashBoardClassificationSummary = settings[0].DashBoardClassificationSummary;
                                        }
                                    }
                                    break;
                                // The order matters: cells and the history-based last-view text
                                // are built first, then expand states, then
                                // UpdateLastViewSettings, whose current-filter text replaces the
                                // history text; progress is completed last.
                                case TMessageType.Complete:
                                    MergeResourceConsumptionDataModel();
                                    UpdateResourceConsumptionGroupOption();
                                    UpdateLastViewSettings();
                                    aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                                    break;
                            }

                            break;
                    }
                }
            }
            else
            {
                IShellService aShellService = FContainer.GetExportedValue<IShellService>();
                FShowMessageSerive.Value.ShowError(aShellService, aErrMsg);
            }
        }

        /// <summary>
        /// Engine replies may arrive on another thread; when the synchronization service reports no
        /// access, the handler is run through its Invoke so view data changes on its thread.
        /// </summary>
        private void EngineRequestSync(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            if (FISynchronizationService.Value.CheckAccess())
            {
                DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
            }
            else
            {
                FISynchronizationService.Value.Invoke(new Action(() => DoEngineRequestHandle(aCommandData, aReturnMessage, aType)));
            }
        }
        /// <summary>
        /// Attached to every command as its EngineRequest; it only forwards to EngineRequestSync.
        /// </summary>
        private void EngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            EngineRequestSync(aCommandData, aReturnMessage, aType);
        }
       
        /// <summary>
        /// Builds the command text: Set collections are written with FindSQLXML, any other data
        /// with ToString, and the result is then attached to the command.
        /// </summary>
        private string GetXMLHandle(FindSQLCommand aCommand, object aCommandData)
        {            
            string aRslt = string.Empty;
            string aData = string.Empty;
            if (aCommandData is ObservableCollection<Set>)
            {
                // For example, the one-element list built by Run or SaveDashboardSetting is
                // written with only the ID and, for updates, the dashboard options set.
                aData = FindSQLXML.Write((ObservableCollection<Set>)aCommandData);
            }
            else
            {
                aData = aCommandData.ToString();
            }
            aRslt = FindSQLUtil.AttachtoXMLCommand(aCommand, aData);
            return aRslt;
        }

        /// <summary>
        /// Releases the lazily created view model export back to the container.
        /// </summary>
        public void Shutdown()
        {
            FContainer.ReleaseExport<DashboardViewModel>(FDashboardViewModel);
        }

        /// <summary>
        /// Both checks pass when no set is given; otherwise the main service decides by the
        /// processing key and the set ID.
        /// </summary>
        private bool CanLoadSummaryUI(object arg)
        {
            SetDataModel selectedSet = arg as SetDataModel;
            return selectedSet == null || FContainer.GetExportedValue<Services.FindSQLMainService>()
                .IsActionAllowed(Processing.DashboardLoaded, selectedSet.Set.ID);
        }
        private bool CanLoadSQLClassificationUI(object arg)
        {
            SetDataModel selectedSet = arg as SetDataModel;
            return selectedSet == null || FContainer.GetExportedValue<Services.FindSQLMainService>()
                .IsActionAllowed(Processing.DashboardClassificationLoaded, selectedSet.Set.ID);
        }

        /// <summary>
        /// Opens the summary page for the clicked resource row or stat cell of FCurrentSet and
        /// builds its breadcrumb trail.
        /// </summary>
        public void GotoSummaryProc(object aData)
        {
            try
            {
                ShowWaitCursor();
                // Same gating as GotoClassification: the wait cursor is shown first, so the
                // finally block also hides it on the early returns.
                if (!CanLoadSummaryUI(FCurrentSet))
                {
                    return;
                }
                if (FindSQLCommon.CheckWetherAllowOpenSearch(FCurrentSet, FContainer))
                {
                    IFindSQLMainService mainServeice = FContainer.GetExportedValue<IFindSQLMainService>();

                    DashboardRowDataModel aChartDataModel = null;
                    DashboardStatChartCellDataModel aDashboardStatChartCellDataModel = null;
                    BreadcrumbItemHost aBreadcrumbItemHost = null;
                    // A row click uses the row itself. A cell click finds its row by matching
                    // CellKey to RowKey, which the merge set to the same value, so Single matches
                    // one of the three distinct keys.
                    if (aData is DashboardRowDataModel)
                    {
                        aChartDataModel = aData as DashboardRowDataModel;
                    }
                    else if (aData is DashboardStatChartCellDataModel)
                    {
                        aDashboardStatChartCellDataModel = aData as DashboardStatChartCellDataModel;
                        aChartDataModel = this.FResourceConsumptionGroup.RowSources.Single(r => r.RowKey.Equals(aDashboardStatChartCellDataModel.CellKey));
                    }
                    // The breadcrumb key is the row's page name, for example "TopBatch"; the
                    // clicked cell, or null for a row click, goes along with it.
                    aBreadcrumbItemHost = new BreadcrumbItemHost(new SimpleBreadcrumbItem(
                        aChartDataModel.Header
                        , FCurrentSet
                        , aChartDataModel
                        , aDashboardStatChartCellDataModel)
                        , aChartDataModel.RowKey.ToString());

                    ObservableCollection<BreadcrumbItemHost> aBreadcrumbHostList = new ObservableCollection<BreadcrumbItemHost>();
                    // Siblings are only the rows that have cells, so rows that got no data in the
                    // merge are not offered.
                    foreach (DashboardRowDataModel dashboardChart in this.FResourceConsumptionGroup.RowSources)
                    {
                        if (dashboardChart.CellSources.Count > 0)
                        {
                            aBreadcrumbHostList.Add(new BreadcrumbItemHost(new SimpleBreadcrumbItem(
                                        dashboardChart.Header
                                        , FCurrentSet
                                        , dashboardChart)
                                        , dashboardChart.RowKey.ToString()));
                        }
                    }

                    if (aChartDataModel != null)
                    {
                        FindSQLMainService findSQLMainService = FContainer.GetExportedValue<FindSQLMainService>();
                        // Marks DashboardLoaded for the set just before navigation; this is the
                        // key CanLoadSummaryUI tests.
                        findSQLMainService.ConcurrentAdd(FCurrentSet.Set.ID, Processing.DashboardLoaded);
                        
                        mainServeice.AddBreadcrumbItem(aBreadcrumbItemHost,false, aBreadcrumbHostList);
                    }
                }
            } 
            finally
            {
                HideWaitCursor();
            }
        }

        #endregion

        
    }
}
