/*
 * Drives the detail pane beside a SQL list. When the focused row changes, it fills the plan,
 * statistics, classification and SQL text views, either from data already cached on the row or by
 * sending an engine command. The command's Start/Content/Complete replies are handled on the UI
 * thread and merged into the current set's SQL, batch or object collections. A newer load flags
 * the previous command out of date, so late replies are dropped. For statements inside a batch or
 * object, the editor can show the enclosing text with the statement highlighted, and percentage
 * view choices are written back into the set's settings.
 */
using ZenmeMex.Common.Applications;
using ZenmeMex.Common.Applications.DataModels;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.Integration;
using ZenmeMex.Common.Business.StatusBar;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.Preferences;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Waf.Applications;
using System.Windows;
using System.Collections.ObjectModel;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
    /// <summary>
    /// SQL Detail controller.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    class FSDetailController : BaseSQLResultController
    {
        #region Constant

        /// <summary>
        /// Names of the three far-aligned toolbar items built in InitSQLTextEditor: the
        /// parent-detail hyperlink, the SQL-only toggle and the context-script toggle.
        /// </summary>
        private const String C_LinkViewDetail_Name = "linkDetail";
        private const String C_ViewSQL_Name = "viewSQL";
        private const String C_ViewObjSQL_Name = "viewObjSQL";

        #endregion

        #region Field

        /// <summary>
        /// The container serves three purposes: lazy view model exports in the constructor,
        /// on-demand lookups of the cursor, main and statistics-util services, and the export
        /// releases done in Shutdown.
        /// </summary>
        private readonly CompositionContainer FContainer;

        /// <summary>
        /// FSyncSvr decides whether an engine callback is already on the UI thread and posts work
        /// to it when not; FEngineSvr executes every command built in this controller.
        /// </summary>
        private readonly Lazy<ISynchronizationService> FSyncSvr;
        private readonly Lazy<IEngineControllerService> FEngineSvr;

        /// <summary>
        /// Filled by MEF after the constructor has returned, so it is only read later, when
        /// SendLoadDetailEngineCommand asks its status bar service for a marquee progress.
        /// </summary>
        [Import(typeof(IFindSQLMainService))]
        private IFindSQLMainService FMainService;

        /// <summary>
        /// Host page given to Run. Wherever the parent type matters it is cast to
        /// IMainDetailPageInterface; if the page does not implement that interface the
        /// null-conditional yields null, and neither the Batch nor the Object branch runs.
        /// </summary>
        private IDetailPageInterface FMainDetailPage;

        /// <summary>
        /// Lazy detail view models. FSQLListViewModel is not supplied by the constructor but by
        /// Initialize, so every method touching the list needs Initialize first; Shutdown releases
        /// all of them and sets the fields to null.
        /// </summary>
        private Lazy<FSDetailViewModel> FFSDetailViewModel;
        private Lazy<SQLListViewModel> FSQLListViewModel;
        private Lazy<SQLDetailsSQLTextEditorViewModel> FSQLTextEditorViewModel;
        private Lazy<SQLDetailsExplainPlanViewModel> FExplainPlanViewModel;
        private Lazy<SQLDetailsStatisticsViewModel> FStatisticsViewModel;
        private Lazy<SQLDetailsSQLInformationViewModel> FSQLInformationViewModel;

        /// <summary>
        /// Send-to-optimize commands shared by the editor toolbar and its popup menu; both handlers
        /// send whatever text the editor currently shows.
        /// </summary>
        private readonly DelegateCommand FSendSQLToOptimizePlanControlCommand;
        private readonly DelegateCommand FSendSQLToOptimizeRewriteCommand;

        /// <summary>
        /// Item lists handed to the editor view model by InitSQLTextEditor. They are never cleared,
        /// so every call to InitSQLTextEditor appends another full set of items.
        /// </summary>
        private readonly ObservableCollection<BaseUIDataModel> FSendToOptimzieDataModelList;
        private readonly ObservableCollection<BaseUIDataModel> FSendToOptimziePopupDataModelList;

        private readonly DelegateCommand FShowSQLOnlyCommand;
        private readonly DelegateCommand FShowSQLContextScriptCommand;
        private readonly DelegateCommand FViewDBObjectDetailCommand;
        /// <summary>
        /// The two check buttons work as a pair: ShowSQLOnlyCommand and ShowSQLContextScriptCommand
        /// always set one true and the other false. They stay null until InitSQLTextEditor runs.
        /// </summary>
        private BarCheckButtonDataModel FViewSQLTextOnly;
        private BarCheckButtonDataModel FViewObjContextOnly;
        private BarHyperLinkDataModel FViewParentDetailLink;

        /// <summary>
        /// Column-name provider for the current source type, resolved in Run. Its ObjectColumn,
        /// DatabaseColumn, offset columns and percentage captions are keys into the SQL
        /// dictionaries used throughout; it is null before Run.
        /// </summary>
        private IFindSQLBaseStatUtil FStatisticsUtil;

        private readonly SQLDetailDataModel FSQLDetailDataModel;
        /// <summary>
        /// Batch or object whose SQLs fill the detail grid, set by Run. It is null when the
        /// three-argument Run is used, which makes UpdatePercentageColumnViewStyle skip the
        /// detail-grid calculation.
        /// </summary>
        private BatchSQL FCurrentDisplayObject;

        /// <summary>
        /// Most recent load request. SendLoadDetailEngineCommand flags the old one IsOutOfDate
        /// before replacing it, so DoEngineRequestHandle discards replies that arrive for a row no
        /// longer selected.
        /// </summary>
        private FindSQLCommandStructure FLoadDetailCommand;

        #endregion

        #region Protected Property
        /// <summary>
        /// Protected Property StatisticsUtil
        /// </summary>
        protected IFindSQLBaseStatUtil StatisticsUtil
        {
            // Returns FStatisticsUtil unchanged, so callers see null until Run has resolved the
            // util for the current set's source type.
            get
            {
                return this.FStatisticsUtil;
            }
        }
        #endregion

        #region Ctor

        /// <summary>
        /// Resolves the sync and engine services and four detail view models as lazy exports, so
        /// none of them is created until its Value is first read. It also builds the commands and
        /// empty toolbar lists; the SQL list view model is still missing until Initialize.
        /// </summary>
        [ImportingConstructor]
        public FSDetailController(CompositionContainer aContainer, Lazy<FSDetailViewModel> aFSDetailViewModel)
        {
            this.FContainer = aContainer;
            this.FSyncSvr = this.FContainer.GetExport<ISynchronizationService>();
            this.FEngineSvr = this.FContainer.GetExport<IEngineControllerService>();

            FFSDetailViewModel = aFSDetailViewModel;
            
            FExplainPlanViewModel = this.FContainer.GetExport<SQLDetailsExplainPlanViewModel>();
            FSQLInformationViewModel = this.FContainer.GetExport<SQLDetailsSQLInformationViewModel>();
            FStatisticsViewModel = this.FContainer.GetExport<SQLDetailsStatisticsViewModel>();
            FSQLTextEditorViewModel = this.FContainer.GetExport<SQLDetailsSQLTextEditorViewModel>();

            // The optimize commands wrap parameter-taking actions, while the three toggle and link
            // commands below wrap parameterless ones.
            this.FSendSQLToOptimizePlanControlCommand = new DelegateCommand(
               new Action<Object>(this.SendSQLToOptimizePlanControlCommandHandle)
               );

            this.FSendSQLToOptimizeRewriteCommand = new DelegateCommand(
                new Action<Object>(this.SendSQLToOptimizeRewriteCommandCommandHandle)
               );

            this.FSendToOptimzieDataModelList = new ObservableCollection<BaseUIDataModel>();
            this.FSendToOptimziePopupDataModelList = new ObservableCollection<BaseUIDataModel>();

            this.FViewDBObjectDetailCommand = new DelegateCommand(new Action(this.ViewParentDetailCommandHandle));
            this.FShowSQLOnlyCommand = new DelegateCommand(new Action(this.ShowSQLOnlyCommand));
            this.FShowSQLContextScriptCommand = new DelegateCommand(new Action(this.ShowSQLContextScriptCommand));

            this.FSQLDetailDataModel = new SQLDetailDataModel();
        }

        #endregion

        #region Method

        #region UI

        /// <summary>
        /// The cursor service is looked up on every call rather than cached. Callers pair this with
        /// HideWaitCursor: engine Start messages with Complete messages, and DoHighlightAction
        /// through its finally block.
        /// </summary>
        private void ShowWaitCursor()
        {
            ISynchroniseCursorService wService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            wService.ShowWaitCursor(true);
        }

        private void HideWaitCursor()
        {
            ISynchroniseCursorService wService = FContainer.GetExportedValue<ISynchroniseCursorService>();
            wService.HideWaitCursor();
        }

        /// <summary>
        /// Builds a one-item breadcrumb for the batch or object that contains the current statement
        /// and gives it to the main service, which opens that parent in the breadcrumb trail.
        /// </summary>
        private void ViewParentDetailCommandHandle()
        {
            // SQLType is only SQLInBatch or SQLInObject when UpdateCurrentSQLType found a
            // WorkloadSQL, so as long as the type is current, the cast on the next line yields an
            // object.
            if (FFSDetailViewModel.Value.SQLDetail.SQLType != SQLDetailType.SQLInBatch
               && FFSDetailViewModel.Value.SQLDetail.SQLType != SQLDetailType.SQLInObject)
            {
                throw new Exception("Only SQL in batch or object can view parent detail.");
            }

            WorkloadSQL wWorkLoad = FFSDetailViewModel.Value.SQLDetail.CurrentSQL as WorkloadSQL;
            ObservableCollection<BreadcrumbItemHost> wBreadcrumbList = new ObservableCollection<BreadcrumbItemHost>();

            SimpleBreadcrumbItem wSimpleBreadcrumbItem = null;
            BreadcrumbItemType wBreadcrumbItemType = BreadcrumbItemType.None;
            // The grid type picks the target page. The summary and detail grids go to the Batch or
            // Object summary page; the classification grid stays on the ClassificationGrid page. A
            // batch caption comes from RefBatchDisplayName, while an object caption is read from
            // SQLInfoList under ObjectColumn.
            switch (FSQLListViewModel.Value.SQLGridType)
            {
                case SQLGridType.SummaryGrid://Normal summary grid
                case SQLGridType.DetailGrid://Normal detail grid
                    switch (FFSDetailViewModel.Value.SQLDetail.SQLType)
                    {
                        case SQLDetailType.SQLInBatch:
                            wSimpleBreadcrumbItem = new SimpleBreadcrumbItem(
                                wWorkLoad.RefBatchDisplayName.DisplayName,
                                wWorkLoad.RefBatchID,
                                this.CurrentSet,
                                SummaryPage.Batch);
                            wBreadcrumbItemType = BreadcrumbItemType.Batch;
                            break;
                        case SQLDetailType.SQLInObject:
                            String wDBObjectName = wWorkLoad.SQLInfoList[this.StatisticsUtil.ObjectColumn];
                            wSimpleBreadcrumbItem = new SimpleBreadcrumbItem(
                                wDBObjectName,
                                wWorkLoad.RefObjectID,
                                this.CurrentSet,
                                SummaryPage.Object);
                            wBreadcrumbItemType = BreadcrumbItemType.DBObject;
                            break;
                        default:
                            break;
                    }
                    break;
                case SQLGridType.SQLClassificationGrid://Classification grid
                    switch (FFSDetailViewModel.Value.SQLDetail.SQLType)
                    {
                        case SQLDetailType.SQLInBatch:
                            wSimpleBreadcrumbItem = new SimpleBreadcrumbItem(
                                wWorkLoad.RefBatchDisplayName.DisplayName,
                                wWorkLoad.RefBatchID,
                                this.CurrentSet,
                                SummaryPage.ClassificationGrid);
                            wBreadcrumbItemType = BreadcrumbItemType.Batch;
                            break;
                        case SQLDetailType.SQLInObject:
                            String wDBObjectName = wWorkLoad.SQLInfoList[this.StatisticsUtil.ObjectColumn];
                            wSimpleBreadcrumbItem = new SimpleBreadcrumbItem(
                                wDBObjectName,
                                wWorkLoad.RefObjectID,
                                this.CurrentSet,
                                SummaryPage.ClassificationGrid);
                            wBreadcrumbItemType = BreadcrumbItemType.DBObject;
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }

            // The host's type text is the enum name, for example "Batch" or "DBObject".
            wBreadcrumbList.Add(new BreadcrumbItemHost(wSimpleBreadcrumbItem, wBreadcrumbItemType.ToString()));

            // The main service is fetched from the container here rather than taken from the
            // imported field, and the single item is passed both as the item to add and inside the
            // full list.
            IFindSQLMainService wService = FContainer.GetExportedValue<IFindSQLMainService>();
            wService.AddBreadcrumbItem(wBreadcrumbList[0], false,wBreadcrumbList);

        }

        /// <summary>
        /// Switches the editor to the enclosing batch or object text with the statement
        /// highlighted. Setting IsChecked on the context toggle raises OnViewObjSQLPropertyChanged,
        /// which persists this choice as a parameter.
        /// </summary>
        private void ShowSQLContextScriptCommand()
        {
            this.FViewObjContextOnly.IsChecked = true;
            this.FViewSQLTextOnly.IsChecked = false;


            WorkloadSQL wSQL = this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL as WorkloadSQL;
            // Batch or object rows are not WorkloadSQL: the toggles are flipped, but the editor
            // text is left as it is.
            if (wSQL == null) return;

            String wContextSQLText = null;
            // Cached parent text is taken from the batch when the statement is in one, otherwise
            // from the object.
            if (wSQL.IsSQLInBatch)
            {
                wContextSQLText = wSQL.RefBatchSQLText;
            }
            else if (wSQL.IsSQLInObject)
            {
                wContextSQLText = wSQL.RefDBObjectSQLText;
            }

            String wOriginSQLText = this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL.SQLText;

            // With nothing cached, the parent text is fetched through LoadParantQueryText. That
            // command's Content reply writes the text into the current WorkloadSQL and hands it
            // back; a null return leaves the editor unchanged.
            if (String.IsNullOrEmpty(wContextSQLText) && String.IsNullOrEmpty(wContextSQLText))
            {
                WorkloadSQL wLoadedDetailSQL = null;
                switch (this.FFSDetailViewModel.Value.SQLDetail.SQLType)
                {
                    case SQLDetailType.SQLInBatch:
                        wLoadedDetailSQL = this.LoadParantQueryText(wSQL.RefBatchID, SQLDetailType.Batch);
                        break;
                    case SQLDetailType.SQLInObject:
                        wLoadedDetailSQL = this.LoadParantQueryText(wSQL.RefObjectID, SQLDetailType.Object);
                        break;
                    default:
                        break;
                }
                if (wLoadedDetailSQL != null)
                {
                    DoHighlightAction(wLoadedDetailSQL);
                }
            }
            else
            {
                DoHighlightAction(wSQL);
            }
        }


        /// <summary>
        /// BeginDoHighlightAction clears the flag so the SQLText and HighlightBy assignments that
        /// follow are made while it is false. EndDoHighlightAction then sets it true and back to
        /// false, so every Begin/End pair produces exactly one false-to-true change, and the next
        /// pair can do the same.
        /// </summary>
        private void BeginDoHighlightAction()
        {
            this.FSQLTextEditorViewModel.Value.DoHighlightAction = false;
        }

        private void EndDoHighlightAction()
        {
            this.FSQLTextEditorViewModel.Value.DoHighlightAction = true;//Force Update
            this.FSQLTextEditorViewModel.Value.DoHighlightAction = false;
        }
        /// <summary>
        /// Acts only for SQLInBatch and SQLInObject. The parameter supplies only the enclosing
        /// batch or object text; the highlighted text and offsets always come from CurrentSQL. The
        /// finally block ends the highlight pulse and hides the cursor even if offset parsing
        /// throws.
        /// </summary>
        private void DoHighlightAction(WorkloadSQL aHighlightSQL)
        {
            if (this.FFSDetailViewModel.Value.SQLDetail.SQLType == SQLDetailType.SQLInBatch
                || this.FFSDetailViewModel.Value.SQLDetail.SQLType == SQLDetailType.SQLInObject)
            {
                try
                {
                    this.ShowWaitCursor();
                    this.BeginDoHighlightAction();
                    if (aHighlightSQL.IsSQLInBatch)
                    {
                        this.FSQLTextEditorViewModel.Value.SQLText = aHighlightSQL.RefBatchSQLText;
                    }
                    else if (aHighlightSQL.IsSQLInObject)
                    {
                        this.FSQLTextEditorViewModel.Value.SQLText = aHighlightSQL.RefDBObjectSQLText;
                    }

                    this.FSQLTextEditorViewModel.Value.HighlightBySQLText = this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL.SQLText;
                    // The highlight range comes from the statement's stored start and end offsets;
                    // see GetSQLTextHighlightPoint.
                    this.FSQLTextEditorViewModel.Value.HighlightByPoint = this.GetSQLTextHighlightPoint(this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL);
                }
                finally
                {
                    this.EndDoHighlightAction();
                    this.HideWaitCursor();
                }
            }
        }

        /// <summary>
        /// Returns the editor to the statement's own text with no highlight. If there is no current
        /// SQL, the point and highlight text are still cleared, but the text is left as it is.
        /// </summary>
        private void ClearHighlightStyle()
        {
            try
            {
                this.BeginDoHighlightAction();
                this.FSQLTextEditorViewModel.Value.HighlightByPoint = SQLDetailsSQLTextEditorViewModel.C_EmptyPoint;
                this.FSQLTextEditorViewModel.Value.HighlightBySQLText = String.Empty;

                var wSQL = this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL;
                if (wSQL != null)
                {
                    this.FSQLTextEditorViewModel.Value.SQLText = wSQL.SQLText;
                }

            }
            finally
            {
                this.EndDoHighlightAction();
            }
        }


        /// <summary>
        /// The reverse of ShowSQLContextScriptCommand: it flips the toggle pair and drops the
        /// enclosing text and highlight.
        /// </summary>
        private void ShowSQLOnlyCommand()
        {
            this.FViewObjContextOnly.IsChecked = false;
            this.FViewSQLTextOnly.IsChecked = true;
            this.ClearHighlightStyle();
        }

        /// <summary>
        /// Reacts only to a non-null SelectedPercentageView on the SQL list. It first recomputes
        /// the percentages for the new view, then saves the chosen mode so UpdateGridSetting can
        /// restore it later.
        /// </summary>
        private void SQLListViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            if (e.PropertyName == "SelectedPercentageView")
            {
                if (this.FSQLListViewModel.Value.SelectedPercentageView != null)
                {
                    this.UpdatePercentageColumnViewStyle();
                    Set wSet;
                    #region Update the grid filter
                    // Chart pages store the mode per SummaryPage in SetChartOptionDictionary,
                    // whose indexer needs that page's entry, and send the whole set. The
                    // classification page stores it in ClassificationFilterSettings and sends a
                    // trimmed set.
                    switch (FFSDetailViewModel.Value.SQLPage)
                    {
                        case SummaryPage.Batch:
                        case SummaryPage.Object:
                        case SummaryPage.SQL:
                        case SummaryPage.StatisticGrid:
                            switch (this.FSQLListViewModel.Value.SQLGridType)
                            {
                                case SQLGridType.SummaryGrid:
                                    this.CurrentSet.Set.SetChartOptionDictionary[FFSDetailViewModel.Value.SQLPage].SummaryGridDisplayMode = this.FSQLListViewModel.Value.SelectedPercentageView.ViewType;
                                    break;
                                case SQLGridType.DetailGrid:
                                    this.CurrentSet.Set.SetChartOptionDictionary[FFSDetailViewModel.Value.SQLPage].DetailGridDisplayMode = this.FSQLListViewModel.Value.SelectedPercentageView.ViewType;
                                    break;
                                default:
                                    break;
                            }
                            this.ModifyChartSetting(new ObservableCollection<Set>() { this.CurrentSet.Set });
                            break;
                        case SummaryPage.ClassificationGrid:
                            switch (this.FSQLListViewModel.Value.SQLGridType)
                            {
                                case SQLGridType.SQLClassificationGrid:
                                    this.CurrentSet.Set.ClassificationFilterSettings.ClassificationGridDisplayMode = this.FSQLListViewModel.Value.SelectedPercentageView.ViewType;
                                    break;
                                case SQLGridType.DetailGrid:
                                    // Under the classification page, a detail grid lists the SQLs
                                    // of one batch or one object, so the mode is stored under the
                                    // batch or object key according to the parent type.
                                    if ((FMainDetailPage as IMainDetailPageInterface)?.ParentSQLType == SQLDetailType.Batch)
                                    {
                                        this.CurrentSet.Set.ClassificationFilterSettings.DetailBatchGridDisplayMode = this.FSQLListViewModel.Value.SelectedPercentageView.ViewType;
                                    }
                                    else if ((FMainDetailPage as IMainDetailPageInterface)?.ParentSQLType == SQLDetailType.Object)
                                    {
                                        this.CurrentSet.Set.ClassificationFilterSettings.DetailObjectGridDisplayMode = this.FSQLListViewModel.Value.SelectedPercentageView.ViewType;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            // The trimmed set carries only the ID and the classification settings,
                            // so ModifyClassificationSetting serializes nothing else.
                            wSet = new Set();
                            wSet.ID = this.CurrentSet.Set.ID;
                            wSet.ClassificationFilterSettings = this.CurrentSet.Set.ClassificationFilterSettings;
                            this.ModifyClassificationSetting(new ObservableCollection<Set>() { wSet });
                            break;
                    }
                    #endregion
                }
            }
        }

        /// <summary>
        /// Builds the editor toolbar in this order: the optimize toolbar model, the SQL-only
        /// toggle, the context toggle and the parent link. It also builds the popup menu and hands
        /// both lists to the editor. This must run before Run, because later code reads the toggles
        /// and link without null checks.
        /// </summary>
        private void InitSQLTextEditor()
        {
            SendToOptimizeToolBarDataModel wSendToOptimizeToolBarDataModel = new SendToOptimizeToolBarDataModel(this.FSendSQLToOptimizeRewriteCommand, this.FSendSQLToOptimizePlanControlCommand);
            this.FSendToOptimzieDataModelList.Add(wSendToOptimizeToolBarDataModel);

            FViewSQLTextOnly = new BarCheckButtonDataModel()
            {
                Name = C_ViewSQL_Name,
                IsShowCaption = false,
                DisplayName = rcString.Detail_ShowSQLOnlyHints,
                Hints = rcString.Detail_ShowSQLOnlyHints,
                CommandAction = this.FShowSQLOnlyCommand,
                Glyph = ToolBarGlyphType.ShowSQLOnly,
                LargeGlyph = ToolBarGlyphType.ShowSQLOnly,
                IsAlignmentFar = true,
            };

            FViewObjContextOnly = new BarCheckButtonDataModel()
            {
                Name = C_ViewObjSQL_Name,
                IsShowCaption = false,
                DisplayName = rcString.Detail_ShowSQLContextHints,
                Hints = rcString.Detail_ShowSQLContextHints,
                CommandAction = this.FShowSQLContextScriptCommand,
                Glyph = ToolBarGlyphType.ShowSQLContext,
                LargeGlyph = ToolBarGlyphType.ShowSQLContext,
                IsAlignmentFar = true,
            };

            // The link starts with the batch caption; UpdateSQLTextEditorToolBar swaps it to the
            // object caption for statements inside an object.
            this.FViewParentDetailLink = new BarHyperLinkDataModel()
            {
                Name = C_LinkViewDetail_Name,
                DisplayName = rcString.Detail_LinkViewBatchDetail,
                CommandAction = this.FViewDBObjectDetailCommand,
                IsAlignmentFar = true
            };

            FSendToOptimzieDataModelList.Add(this.FViewSQLTextOnly);
            FSendToOptimzieDataModelList.Add(this.FViewObjContextOnly);
            FSendToOptimzieDataModelList.Add(this.FViewParentDetailLink);


            //POPUP
            SendToOptimzePopupMenuDataModel wSendToOptimzePopupMenuDataModel = new SendToOptimzePopupMenuDataModel(this.FSendSQLToOptimizeRewriteCommand, this.FSendSQLToOptimizePlanControlCommand);
            this.FSendToOptimziePopupDataModelList.Add(wSendToOptimzePopupMenuDataModel);

            this.FSQLTextEditorViewModel.Value.SendToOptimizeDataModelList = this.FSendToOptimzieDataModelList;
            this.FSQLTextEditorViewModel.Value.SendToOptimizePopupDataModelList = this.FSendToOptimziePopupDataModelList;

            // Only the context toggle is observed. Since the pair is always set together, its
            // IsChecked alone tells which mode is active.
            this.AddWeakEventListener(this.FViewObjContextOnly, new PropertyChangedEventHandler(OnViewObjSQLPropertyChanged));
           
        }

        /// <summary>
        /// Persists the context choice as "T" or "F", under the detail key when the list is a
        /// detail grid and the summary key otherwise; Run reads the same keys back with
        /// GetBolParameterValue. The editor toolbar is force-enabled only while context mode is on
        /// and a row is focused.
        /// </summary>
        private void OnViewObjSQLPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsChecked")
            {
                String wViewObj = FViewObjContextOnly.IsChecked ? "T" : "F";
                FSQLTextEditorViewModel.Value.IsForceEnableSQLTextToolBar = FViewObjContextOnly.IsChecked && FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL != null;
                if (FSQLListViewModel.Value.SQLGridType == SQLGridType.DetailGrid)
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.SSFSDetailShowContextScript, wViewObj);
                }
                else
                {
                    TConnectionManager.SetParameterValue(TParaBase.SSParameterKey.SSFSSummaryShowContextScript, wViewObj);
                }
            }
        }

        /// <summary>
        /// For each SQL, recomputes every actual stat as a percentage of the current set's totals;
        /// the stats are changed in place.
        /// </summary>
        private void CalcPecentageInServer(IEnumerable<WorkloadSQL> aSQls)
        {
            foreach (BaseSQL wSQL in aSQls)
            {
                if (!CollectionUtils.HasElement(wSQL.SQLActaulStatList))
                {
                    return;
                }
                foreach (StatInfo wSQLActualStat in wSQL.SQLActaulStatList.Values)
                {
                    FindSQLCommon.CalculatePercentageInServer(wSQLActualStat, this.CurrentSet.Set);
                }
            }
        }
        /// <summary>
        /// The object counterpart of CalcPecentageInServer: each stat becomes a percentage of
        /// FCurrentDisplayObject, the batch or object whose SQLs are listed, instead of the whole
        /// set.
        /// </summary>
        private void CalcPecentageInObj(IEnumerable<WorkloadSQL> aSQls)
        {
            foreach (BaseSQL wSQL in aSQls)
            {
                if (!CollectionUtils.HasElement(wSQL.SQLActaulStatList))
                {
                    return;
                }
                foreach (StatInfo wSQLActualStat in wSQL.SQLActaulStatList.Values)
                {
                    FindSQLCommon.CalculatePercentageInObj(wSQLActualStat, FCurrentDisplayObject);
                }
            }
        }



        /// <summary>
        /// True once the editor holds any text, meaning a detail from cache or engine has been
        /// shown since the last ClearData.
        /// </summary>
        public Boolean HasLoadCurrowRowDetailBefore()
        {
            return !String.IsNullOrEmpty(FSQLTextEditorViewModel.Value.SQLText);
        }


        /// <summary>
        /// Recomputes the list's percentage values for the selected view, then refreshes the column
        /// style. It needs SelectedPercentageView to be non-null, and it does nothing in a detail
        /// grid when no display object was passed to Run.
        /// </summary>
        public void UpdatePercentageColumnViewStyle()
        {
            if (this.FSQLListViewModel.Value.SQLGridType == SQLGridType.DetailGrid)
            {
                if (FCurrentDisplayObject == null)
                {
                    return;
                }

                // Server and SQLClassification measure against the set; Batch, Object, Report and
                // StatTop measure against the display object. Any other view type, such as All,
                // computes nothing here, but the style is still refreshed at the end.
                switch (this.FSQLListViewModel.Value.SelectedPercentageView.ViewType)
                {
                    case PercentageViewType.Server:
                    case PercentageViewType.SQLClassification:
                        foreach (StatInfo wSQLActualStat in FCurrentDisplayObject.SQLActaulStatList.Values)
                        {
                            FindSQLCommon.CalculatePercentageInServer(wSQLActualStat, this.CurrentSet.Set);
                        }
                        break;
                    case PercentageViewType.Batch:
                    case PercentageViewType.Object:
                    case PercentageViewType.Report:
                    case PercentageViewType.StatTop:
                        foreach (StatInfo wSQLActualStat in FCurrentDisplayObject.SQLActaulStatList.Values)
                        {
                            FindSQLCommon.CalculatePercentageInObj(wSQLActualStat, FCurrentDisplayObject);
                        }
                        break;
                }

                // After the object's own row, its child SQLs are recomputed with the same choice
                // of base.
                if (FCurrentDisplayObject.SQLsList != null)
                {
                    switch (this.FSQLListViewModel.Value.SelectedPercentageView.ViewType)
                    {
                        case PercentageViewType.Server:
                        case PercentageViewType.SQLClassification:
                            this.CalcPecentageInServer(FCurrentDisplayObject.SQLsList);
                            break;
                        case PercentageViewType.Batch:
                        case PercentageViewType.Object:
                        case PercentageViewType.Report:
                        case PercentageViewType.StatTop:
                            this.CalcPecentageInObj(FCurrentDisplayObject.SQLsList);
                            break;
                    }
                }

            }
            else if (this.FSQLListViewModel.Value.SQLGridType == SQLGridType.SQLClassificationGrid)
            {
                // A classification grid always recomputes every stat of every listed row against
                // the server, whatever view is selected.
                foreach (BaseSQL wSQL in this.FSQLListViewModel.Value.SQLList)
                {
                    FindSQLCommon.CalculateAllStatPercentageInServer(wSQL, this.CurrentSet.Set);
                }
            }
            // Runs for every grid type, including those that skipped the calculation above.
            FindSQLCommon.UpdatePercentageColumnViewStyle(this.FSQLListViewModel.Value);
        }

        /// <summary>
        /// The statistics-grid counterpart of SQLListViewModel_PropertyChanged. It refreshes the
        /// style first, then stores the mode under StatisticGridDisplayMode in the chart options or
        /// the classification settings.
        /// </summary>
        private void FStatisticsViewMode_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedPercentageView")
            {
                    FindSQLCommon.UpdatePercentageColumnViewStyle(FStatisticsViewModel.Value);
                    #region Update the grid filter
                    switch (FFSDetailViewModel.Value.SQLPage)
                    {
                        case SummaryPage.Batch:
                        case SummaryPage.Object:
                        case SummaryPage.SQL:
                        case SummaryPage.StatisticGrid:
                            this.CurrentSet.Set.SetChartOptionDictionary[FFSDetailViewModel.Value.SQLPage].StatisticGridDisplayMode = this.FStatisticsViewModel.Value.SelectedPercentageView.ViewType;
                            this.ModifyChartSetting(new ObservableCollection<Set>() { this.CurrentSet.Set });
                            break;
                        case SummaryPage.ClassificationGrid:
                            this.CurrentSet.Set.ClassificationFilterSettings.StatisticGridDisplayMode = this.FStatisticsViewModel.Value.SelectedPercentageView.ViewType;
                            Set wSet = new Set();
                            wSet.ID = this.CurrentSet.Set.ID;
                            wSet.ClassificationFilterSettings = this.CurrentSet.Set.ClassificationFilterSettings;
                            this.ModifyClassificationSetting(new ObservableCollection<Set>() { wSet });
                            break;
                    }
                    #endregion
            }
        }

        /// <summary>
        /// Both setting commands are sent only for a non-empty list, and GetXMLHandle serializes it
        /// through the collection branch. Their replies reach DoEngineRequestHandle, which has no
        /// case for these commands, so nothing is done with them.
        /// </summary>
        private void ModifyClassificationSetting(ObservableCollection<Set> aSetList)
        {
            if (aSetList != null && aSetList.Count > 0)
            {
                FindSQLCommandStructure wData = new FindSQLCommandStructure()
                {
                    Command = FindSQLCommand.ModifyClassificationSetting,
                    CommandData = aSetList,
                    IsDispatcher = false,
                    GetXML = this.GetXMLHandle,
                    EngineRequest = this.EngineRequestHandle
                };
                FEngineSvr.Value.ExecuteCommnad.Invoke(wData);
            }
        }
        private void ModifyChartSetting(ObservableCollection<Set> aSetList)
        {
            if (aSetList != null && aSetList.Count > 0)
            {
                FindSQLCommandStructure wData = new FindSQLCommandStructure()
                {
                    Command = FindSQLCommand.ModifyChartSetting,
                    CommandData = aSetList,
                    IsDispatcher = false,
                    GetXML = this.GetXMLHandle,
                    EngineRequest = this.EngineRequestHandle
                };
                FEngineSvr.Value.ExecuteCommnad.Invoke(wData);
            }
        }

        /// <summary>
        /// Restores the selected percentage views from the stored settings. Both property listeners
        /// are detached first, so these assignments do not echo back as Modify commands; the
        /// finally block reattaches them even on the early return or an exception. First throws if
        /// no list entry matches the stored mode.
        /// </summary>
        public void UpdateGridSetting()
        {
            this.RemoveWeakEventListener(this.FSQLListViewModel.Value, new PropertyChangedEventHandler(SQLListViewModel_PropertyChanged));
            this.RemoveWeakEventListener(this.FStatisticsViewModel.Value, new PropertyChangedEventHandler(FStatisticsViewMode_PropertyChanged));
            try
            {
                switch (FFSDetailViewModel.Value.SQLPage)
                {
                    case SummaryPage.Batch:
                    case SummaryPage.Object:
                    case SummaryPage.SQL:
                    case SummaryPage.StatisticGrid:
                        if (FSQLListViewModel.Value.SQLGridType == SQLGridType.DetailGrid)
                        {
                            // Example: if the page's DetailGridDisplayMode is Object, the list
                            // entry whose ViewType is Object becomes selected.
                            FSQLListViewModel.Value.SelectedPercentageView = FSQLListViewModel.Value.PercentageViewList.First(p => p.ViewType == this.CurrentSet.Set.SetChartOptionDictionary[FFSDetailViewModel.Value.SQLPage].DetailGridDisplayMode);
                        }
                        if (FSQLListViewModel.Value.SQLGridType == SQLGridType.SummaryGrid)
                        {
                            FSQLListViewModel.Value.SelectedPercentageView = FSQLListViewModel.Value.PercentageViewList.First(p => p.ViewType == this.CurrentSet.Set.SetChartOptionDictionary[FFSDetailViewModel.Value.SQLPage].SummaryGridDisplayMode);
                        }
                        // The statistics view is set only while its workspace is visible.
                        // BuildStatisGridPercentViewList offers only All, SQLClassification and
                        // Server, so the stored StatisticGridDisplayMode must be one of these.
                        if (FStatisticsViewModel.Value.Workspace.IsVisible)
                        {
                            FStatisticsViewModel.Value.SelectedPercentageView = FStatisticsViewModel.Value.PercentageViewList.First(p => p.ViewType == this.CurrentSet.Set.SetChartOptionDictionary[FFSDetailViewModel.Value.SQLPage].StatisticGridDisplayMode);
                        }
                        break;
                    case SummaryPage.ClassificationGrid:
                        // Without classification settings nothing is selected; the finally block
                        // still reattaches the listeners.
                        if (this.CurrentSet.Set.ClassificationFilterSettings == null)
                        {
                            return;
                        }
                        if (FSQLListViewModel.Value.SQLGridType == SQLGridType.DetailGrid)
                        {
                            if ((this.FMainDetailPage as IMainDetailPageInterface)?.ParentSQLType == SQLDetailType.Batch)
                            {
                                this.FSQLListViewModel.Value.SelectedPercentageView = this.FSQLListViewModel.Value.PercentageViewList.First(p => p.ViewType == this.CurrentSet.Set.ClassificationFilterSettings.DetailBatchGridDisplayMode);
                                // Besides picking the batch or object mode, this also records the
                                // parent kind on the detail view model.
                                FFSDetailViewModel.Value.SQLDetailType = SQLDetailType.Batch;
                            }
                            else if ((this.FMainDetailPage as IMainDetailPageInterface)?.ParentSQLType == SQLDetailType.Object)
                            {
                                this.FSQLListViewModel.Value.SelectedPercentageView = this.FSQLListViewModel.Value.PercentageViewList.First(p => p.ViewType == this.CurrentSet.Set.ClassificationFilterSettings.DetailObjectGridDisplayMode);
                                FFSDetailViewModel.Value.SQLDetailType = SQLDetailType.Object;
                            }
                        }
                        if (FSQLListViewModel.Value.SQLGridType == SQLGridType.SQLClassificationGrid)
                        {
                            this.FSQLListViewModel.Value.SelectedPercentageView = this.FSQLListViewModel.Value.PercentageViewList.First(p => p.ViewType == this.CurrentSet.Set.ClassificationFilterSettings.ClassificationGridDisplayMode);
                        }
                        if (FStatisticsViewModel.Value.Workspace.IsVisible)
                        {
                            FStatisticsViewModel.Value.SelectedPercentageView = FStatisticsViewModel.Value.PercentageViewList.First(p => p.ViewType == this.CurrentSet.Set.ClassificationFilterSettings.StatisticGridDisplayMode);
                        }
                        break;
                }
            }
            finally
            {
                this.AddWeakEventListener(this.FSQLListViewModel.Value, new PropertyChangedEventHandler(SQLListViewModel_PropertyChanged));
                this.AddWeakEventListener(this.FStatisticsViewModel.Value, new PropertyChangedEventHandler(FStatisticsViewMode_PropertyChanged));
            }
        }

        /// <summary>
        /// Load current row statistics
        /// </summary>
        /// <param name="aSQL"></param>
        /// <returns>The value represent SQL's detail has been loaded before.</returns>
        private Boolean IsLoadBeforedAndUpdated(Object aSQL)
        {
            // A WorkloadSQL counts as loaded when its ParsedExplainPlan is non-empty, a batch or
            // object when its SQLText is non-empty. On a hit, the views are refreshed from the row
            // itself, and true tells SendLoadDetailEngineCommand to skip the engine. Any other
            // input returns false.
            Boolean wIsLoadBeforedAndUpdated = false;
            if (aSQL is WorkloadSQL)
            {
                WorkloadSQL wWorkLoad = aSQL as WorkloadSQL;
                if (!String.IsNullOrEmpty(wWorkLoad.ParsedExplainPlan))
                {
                    this.UpdateCurrentSQLType();
                    this.FExplainPlanViewModel.Value.Xml = wWorkLoad.ParsedExplainPlan;
                    this.FExplainPlanViewModel.Value.ExecutionPlanXML = wWorkLoad.XMLPlan;

                    this.BindingDisplayStatistics(wWorkLoad);

                    Dictionary<HtmlPageID, String> wSQLInformationDataList = new Dictionary<HtmlPageID, String>();
                    wSQLInformationDataList.Add(HtmlPageID.Classification, HtmlSQLInfoHelp.ToClassification(wWorkLoad.Classification));

                    this.FSQLInformationViewModel.Value.SQLInformation = wSQLInformationDataList;

                    // On the Batch and Object pages every listed statement sits inside a parent,
                    // so it is shown highlighted in context; elsewhere the editor shows the
                    // statement's own text without highlight.
                    if (FFSDetailViewModel.Value.SQLPage == SummaryPage.Batch
                        || FFSDetailViewModel.Value.SQLPage == SummaryPage.Object)
                    {
                        this.DoHighlightAction(wWorkLoad);
                    }
                    else
                    {
                        this.FSQLTextEditorViewModel.Value.HighlightByPoint = SQLDetailsSQLTextEditorViewModel.C_EmptyPoint;
                        this.FSQLTextEditorViewModel.Value.HighlightBySQLText = String.Empty;
                        this.FSQLTextEditorViewModel.Value.SQLText = wWorkLoad.SQLText;
                    }
                    wIsLoadBeforedAndUpdated = true;
                }
            }
            else if (aSQL is DBObject || aSQL is BatchSQL)
            {
                // For a batch or object, the statistics are rebuilt from CurrentSQL rather than
                // from the argument, and the grid setting is reapplied.
                BatchSQL wWorkLoad = aSQL as BatchSQL;
                if (!String.IsNullOrEmpty(wWorkLoad.SQLText))
                {
                    this.UpdateCurrentSQLType();
                    this.ClearHighlightStyle();
                    this.BindingDisplayStatistics(this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL);
                    this.UpdateGridSetting();
                    wIsLoadBeforedAndUpdated = true;
                }
            }
            return wIsLoadBeforedAndUpdated;
        }

        /// <summary>
        /// Reapplies the editor mode for whichever toggle is checked. If neither is checked, which
        /// is the case until Run sets them, nothing changes.
        /// </summary>
        private void UpdateHighlightByRegeditKey()
        {
            if (this.FViewObjContextOnly.IsChecked)
            {
                this.ShowSQLContextScriptCommand();
            }
            else if (this.FViewSQLTextOnly.IsChecked)
            {
                this.ShowSQLOnlyCommand();
            }
        }

        /// <summary>
        /// With no object, the focused list row is loaded and CurrentSQL is first synced to it.
        /// With an object, CurrentSQL is loaded as it stands; Run's earlier UpdateCurrentSQL has
        /// already set it from the focus, which defaults to that object.
        /// </summary>
        public void LoadCurrentRowDetail(BatchSQL aCurrentObj = null)
        {
            BaseSQL wSQL = (aCurrentObj == null) ? FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as BaseSQL : FFSDetailViewModel.Value.SQLDetail.CurrentSQL;
            if (aCurrentObj == null)
            {
                this.UpdateCurrentSQL();
            }
            this.SendLoadDetailEngineCommand(this.FFSDetailViewModel.Value.SQLDetail.SQLType, wSQL);
        }


        /// <summary>
        /// A null SQL does nothing, and a cached row is shown without any engine call. Otherwise a
        /// request is sent holding only the set ID and the row ID, and its replies arrive through
        /// EngineRequestHandle.
        /// </summary>
        private void SendLoadDetailEngineCommand(SQLDetailType aType, Object aSQL)
        {
            if (aSQL == null)
            {
                return;
            }
            if (this.IsLoadBeforedAndUpdated(aSQL))
            {
                this.UpdateHighlightByRegeditKey();
                return;
            }

            BaseSQL wBaseSQL = aSQL as BaseSQL;

            Set wSet = new Set();
            wSet.ID = this.CurrentSet.Set.ID;
            // Flagging the old request before replacing it is what lets DoEngineRequestHandle drop
            // late replies for a row the user has already left.
            if (FLoadDetailCommand != null) FLoadDetailCommand.IsOutOfDate = true;
            this.FLoadDetailCommand = new FindSQLCommandStructure()
            {
                CommandData = wSet,
                IsDispatcher = true,
                GetXML = this.GetXMLHandle,
                CommandProgress = this.FMainService.StatusBarNotificationService.RequestMarqueeProgress(ProgressKey.Parse("LoadDetail")),
                EngineRequest = this.EngineRequestHandle
            };


            // Statements, whether standalone or inside a batch or object, use GetPlanDetail;
            // batches use GetPlanDetailBatch; objects use GetPlanDetailObject. Each places a stub
            // holding only the ID in the matching collection.
            switch (aType)
            {
                case SQLDetailType.SQL:
                case SQLDetailType.SQLInBatch:
                case SQLDetailType.SQLInObject:
                    wSet.SQLs.Add(new WorkloadSQL() { ID = wBaseSQL.ID });
                    FLoadDetailCommand.Command = FindSQLCommand.GetPlanDetail;
                    break;
                case SQLDetailType.Batch:
                    wSet.Batchs.Add(new BatchSQL() { ID = wBaseSQL.ID });
                    FLoadDetailCommand.Command = FindSQLCommand.GetPlanDetailBatch;
                    break;
                case SQLDetailType.Object:
                    wSet.DBObjs.Add(new DBObject() { ID = wBaseSQL.ID });
                    FLoadDetailCommand.Command = FindSQLCommand.GetPlanDetailObject;
                    break;
            }

            this.FEngineSvr.Value.ExecuteCommnad(FLoadDetailCommand);
        }

        /// <summary>
        /// Every engine callback passes through EngineRequestSync, which decides the thread the
        /// reply is handled on.
        /// </summary>
        private void EngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, String[] aReturnMessage, TMessageType aType)
        {
            EngineRequestSync(aCommandData, aReturnMessage, aType);
        }

        /// <summary>
        /// Serializes a Set or a collection of sets with FindSQLXML, and anything else with
        /// ToString. The result is then wrapped together with the command by AttachtoXMLCommand.
        /// </summary>
        private String GetXMLHandle(FindSQLCommand aCommand, object aCommandData)
        {
            String wReturn = String.Empty;

            String wCommandData = String.Empty;
            if (aCommandData is Set)
            {
                wCommandData = FindSQLXML.Write(aCommandData as Set);
            }
            else if (aCommandData is ObservableCollection<Set>)
            {
                wCommandData = FindSQLXML.Write(aCommandData as ObservableCollection<Set>);
            }
            else
            {
                wCommandData = aCommandData.ToString();
            }

            wReturn = FindSQLUtil.AttachtoXMLCommand(aCommand, wCommandData);
            return wReturn;
        }

        /// <summary>
        /// On the UI thread the reply is handled immediately. From any other thread it is queued
        /// with BeginInvoke, so its effects, SendBackData included, appear only after the caller
        /// has moved on.
        /// </summary>
        private void EngineRequestSync(IWPFCommandData<FindSQLCommand> aCommandData, String[] aReturnMessage, TMessageType aType)
        {
            if (this.FSyncSvr.Value.CheckAccess())
            {
                this.DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
            }
            else
            {
                FSyncSvr.Value.BeginInvoke(new Action(() =>
                {
                    this.DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
                }));
            }
        }

        /// <summary>
        /// Finds the reply's SQL in the set's top-level SQL list with IndexOf and merges the reply
        /// into the cached instance with Update. A reply with no match is not cached.
        /// </summary>
        private void UpdateCurrentSetSQLDetails(WorkloadSQL sql)
        {
            Int32 wIndex = -1;
            wIndex = this.CurrentSet.SQLs.IndexOf(sql);
            if (wIndex != -1)
            {
                this.CurrentSet.SQLs[wIndex].Update(sql);
                sql = this.CurrentSet.SQLs[wIndex];
            }
        }

        private void UpdateCurrentSetBatchDetails(WorkloadSQL sql)
        {
            Int32 wIndex = -1;
            BatchSQL wBatchCurSQL;
            // Finds the parent batch by RefBatchID; SingleOrDefault throws if two batches share
            // that ID. With no parent batch, nothing is merged.
            wBatchCurSQL = this.CurrentSet.Batchs.SingleOrDefault(
                delegate(BatchSQL batch) { return batch.ID == sql.RefBatchID; });
            if (wBatchCurSQL == null)
            {
                return;
            }
            wIndex = wBatchCurSQL.SQLsList.IndexOf(sql);
            if (wIndex != -1)
            {
                wBatchCurSQL.SQLsList[wIndex].Update(sql);
                sql = wBatchCurSQL.SQLsList[wIndex];
            }
        }
        /// <summary>
        /// The object counterpart of UpdateCurrentSetBatchDetails, keyed by RefObjectID.
        /// </summary>
        private void UpdateCurrentSetObjectDetails(WorkloadSQL sql)
        {
            Int32 wIndex = -1;
            DBObject wObjectCurSQL;
            wObjectCurSQL = this.CurrentSet.DBObjs.SingleOrDefault(
                delegate(DBObject obj) { return obj.ID == sql.RefObjectID; });
            if (wObjectCurSQL == null)
            {
                return;
            }
            wIndex = wObjectCurSQL.SQLsList.IndexOf(sql);
            if (wIndex != -1)
            {
                wObjectCurSQL.SQLsList[wIndex].Update(sql);
                sql = wObjectCurSQL.SQLsList[wIndex];
            }
        }
        /// <summary>
        /// Handles one engine reply. Each message is parsed into a Set, then dispatched by command
        /// and message type. Start shows the wait cursor and progress; Content merges data and
        /// refreshes views; Complete ends the progress and restores the cursor.
        /// </summary>
        private void DoEngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, String[] aReturnMessage, TMessageType aType)
        {
            FindSQLCommandStructure wCommandData = aCommandData as FindSQLCommandStructure;
            // Replies for a superseded load request end here, before anything is parsed.
            if (wCommandData.IsOutOfDate) return;
            #region Do data handle

            Int32 index = -1;
            foreach (String wMsg in aReturnMessage)
            {
                index = -1;
                Set wSet = null;
                TMessageType wType = aType;
                // The parsed set may be null; every Content branch checks it and its collection
                // before use.
                FindSQLXML.Read(wMsg, out wSet);

                switch (aCommandData.Command)
                {
                    case FindSQLCommand.StartByMenu:
                        break;
                    case FindSQLCommand.GetPlanDetail://
                        switch (wType)
                        {
                            case TMessageType.Start:
                                this.ShowWaitCursor();
                                aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                                break;
                            case TMessageType.Content:
                                if (wSet == null || !CollectionUtils.HasElement(wSet.SQLs))
                                {
                                    break;
                                }

                                // Only the first SQL of the reply is used.
                                WorkloadSQL wCurSQL = wSet.SQLs[0];
                                // Which cache receives the data depends on the page: top-level
                                // SQLs for the SQL and statistic pages, batch or object children
                                // for the Batch and Object pages, and, on the classification page,
                                // the detail grid's parent kind.
                                switch (this.FFSDetailViewModel.Value.SQLPage)
                                {
                                    case SummaryPage.StatisticGrid:
                                    case SummaryPage.SQL:
                                        UpdateCurrentSetSQLDetails(wCurSQL);
                                        break;
                                    case SummaryPage.Batch:
                                        UpdateCurrentSetBatchDetails(wCurSQL);
                                        break;
                                    case SummaryPage.Object:
                                        UpdateCurrentSetObjectDetails(wCurSQL);
                                        break;
                                    case SummaryPage.ClassificationGrid:
                                        if (FSQLListViewModel.Value.SQLGridType == SQLGridType.DetailGrid)
                                        {
                                            if ((FMainDetailPage as IMainDetailPageInterface)?.ParentSQLType == SQLDetailType.Batch)
                                            {
                                                UpdateCurrentSetBatchDetails(wCurSQL);
                                            }
                                            else if ((FMainDetailPage as IMainDetailPageInterface)?.ParentSQLType == SQLDetailType.Object)
                                            {
                                                UpdateCurrentSetObjectDetails(wCurSQL);
                                            }
                                        }
                                        else
                                        {
                                            UpdateCurrentSetSQLDetails(wCurSQL);
                                        }
                                        break;
                                }

                                // The type is recomputed first, because the plan, statistics and
                                // information views are filled only for statements inside a batch
                                // or object.
                                this.UpdateCurrentSQLType();
                                switch (this.FFSDetailViewModel.Value.SQLDetail.SQLType)
                                {
                                    case SQLDetailType.SQL:
                                        break;
                                    case SQLDetailType.SQLInBatch:
                                    case SQLDetailType.SQLInObject:
                                        this.FExplainPlanViewModel.Value.Xml = wCurSQL.ParsedExplainPlan;
                                        this.FExplainPlanViewModel.Value.ExecutionPlanXML = wCurSQL.XMLPlan;
                                        this.BindingDisplayStatistics(wCurSQL);
                                        Dictionary<HtmlPageID, String> wSQLInformationDataList = new Dictionary<HtmlPageID, String>();
                                        wSQLInformationDataList.Add(HtmlPageID.Classification, HtmlSQLInfoHelp.ToClassification(wCurSQL.Classification));

                                        this.FSQLInformationViewModel.Value.SQLInformation = wSQLInformationDataList;
                                        break;
                                }
                                // On the Batch and Object pages, parent text missing from the
                                // reply is fetched and copied onto it before highlighting. Both
                                // reference fields are copied, whichever kind the statement is in.
                                if (this.FFSDetailViewModel.Value.SQLPage == SummaryPage.Batch
                                    || this.FFSDetailViewModel.Value.SQLPage == SummaryPage.Object)
                                {
                                    WorkloadSQL wNewHighlightSQL = null;
                                    if (this.FFSDetailViewModel.Value.SQLDetail.SQLType == SQLDetailType.SQLInBatch && String.IsNullOrEmpty(wCurSQL.RefBatchSQLText))
                                    {
                                        wNewHighlightSQL = this.LoadParantQueryText(wCurSQL.RefBatchID, SQLDetailType.Batch);
                                    }
                                    else if (this.FFSDetailViewModel.Value.SQLDetail.SQLType == SQLDetailType.SQLInObject && String.IsNullOrEmpty(wCurSQL.RefDBObjectSQLText))
                                    {
                                        wNewHighlightSQL = this.LoadParantQueryText(wCurSQL.RefObjectID, SQLDetailType.Object);
                                    }

                                    if (wNewHighlightSQL != null)
                                    {
                                        wCurSQL.RefBatchSQLText = wNewHighlightSQL.RefBatchSQLText;
                                        wCurSQL.RefDBObjectSQLText = wNewHighlightSQL.RefDBObjectSQLText;
                                    }

                                    DoHighlightAction(wCurSQL);
                                }
                                else
                                {
                                    this.FSQLTextEditorViewModel.Value.HighlightByPoint = SQLDetailsSQLTextEditorViewModel.C_EmptyPoint;
                                    this.FSQLTextEditorViewModel.Value.HighlightBySQLText = String.Empty;
                                    this.FSQLTextEditorViewModel.Value.SQLText = wCurSQL.SQLText;
                                }
                                break;
                            case TMessageType.Complete:
                                // On completion, the stored grid views are restored, the toolbar
                                // is fitted to the final type, the saved editor mode is reapplied
                                // and the cursor from Start is hidden.
                                aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                                this.UpdateGridSetting();
                                UpdateCurrentSQLType();
                                ShowHideUI(this.FFSDetailViewModel.Value.SQLDetail.SQLType);
                                this.UpdateHighlightByRegeditKey();
                                this.HideWaitCursor();
                                break;
                            default:
                                break;
                        }
                        break;
                    // Batch replies only merge the batch into the set and reset the editor.
                    // Statistics wait for Complete, where they are bound only if the current row
                    // is still a batch.
                    case FindSQLCommand.GetPlanDetailBatch:
                        switch (wType)
                        {
                            case TMessageType.Start:
                                aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                                this.ShowWaitCursor();
                                break;
                            case TMessageType.Content:
                                if (wSet == null || !CollectionUtils.HasElement(wSet.Batchs))
                                {
                                    break;
                                }
                                // update batch text
                                BatchSQL wBatchCurSQL = wSet.Batchs[0];
                                index = this.CurrentSet.Batchs.IndexOf(wBatchCurSQL);
                                if (index != -1)
                                {
                                    this.CurrentSet.Batchs[index].Update(wBatchCurSQL);
                                    wBatchCurSQL = this.CurrentSet.Batchs[index];
                                }
                                UpdateCurrentSQLType();
                                this.ClearHighlightStyle();
                                break;
                            case TMessageType.Complete:
                                aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                                if (this.FFSDetailViewModel.Value.SQLDetail.SQLType == SQLDetailType.Batch)
                                {
                                    BindingDisplayStatistics(this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL);
                                    this.UpdateGridSetting();
                                }
                                UpdateHighlightByRegeditKey();
                                this.HideWaitCursor();
                                break;
                            default:
                                break;
                        }
                        break;
                    // Same flow as the batch branch, for objects keyed through DBObjs.
                    case FindSQLCommand.GetPlanDetailObject:
                        switch (wType)
                        {
                            case TMessageType.Start:
                                aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                                this.ShowWaitCursor();
                                break;
                            case TMessageType.Content:
                                if (wSet == null || !CollectionUtils.HasElement(wSet.DBObjs))
                                {
                                    break;
                                }

                                DBObject wObjectCurSQL = wSet.DBObjs[0];
                                index = this.CurrentSet.DBObjs.IndexOf(wObjectCurSQL);
                                if (index != -1)
                                {
                                    this.CurrentSet.DBObjs[index].Update(wObjectCurSQL);
                                    wObjectCurSQL = this.CurrentSet.DBObjs[index];
                                }
                                UpdateCurrentSQLType();
                                this.ClearHighlightStyle();
                                break;
                            case TMessageType.Complete:
                                aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                                if (this.FFSDetailViewModel.Value.SQLDetail.SQLType == SQLDetailType.Object)
                                {
                                    BindingDisplayStatistics(this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL);
                                    this.UpdateGridSetting();
                                }
                                UpdateHighlightByRegeditKey();
                                this.HideWaitCursor();
                                break;
                            default:
                                break;
                        }
                        break;
                    // Reply to LoadParantQueryText. The batch text is stored on the current
                    // WorkloadSQL only when that statement is in a batch, and SendBackData returns
                    // it to the caller.
                    case FindSQLCommand.GetQueryTextContentBatch:
                        switch (wType)
                        {
                            case TMessageType.Start:
                                this.ShowWaitCursor();
                                break;
                            case TMessageType.Content:
                                if (wSet == null || !CollectionUtils.HasElement(wSet.Batchs))
                                {
                                    break;
                                }
                                if (!(this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL is WorkloadSQL)) break;
                                WorkloadSQL wWorkLoadCurSQL = this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL as WorkloadSQL;
                                if (!wWorkLoadCurSQL.IsSQLInBatch) break;
                                wWorkLoadCurSQL.RefBatchSQLText = wSet.Batchs[0].SQLText;
                                aCommandData.SendBackData = wWorkLoadCurSQL;
                                break;
                            case TMessageType.Complete:
                                HideWaitCursor();
                                break;
                            default:
                                break;
                        }
                        break;
                    // The object counterpart of the batch branch: it fills RefDBObjectSQLText when
                    // the current statement is in an object.
                    case FindSQLCommand.GetQueryTextContentObject:
                        switch (wType)
                        {
                            case TMessageType.Start:
                                this.ShowWaitCursor();
                                break;
                            case TMessageType.Content:
                                if (wSet == null || !CollectionUtils.HasElement(wSet.DBObjs))
                                {
                                    break;
                                }
                                if (!(this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL is WorkloadSQL)) break;
                                WorkloadSQL wWorkloadCurSQL = this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL as WorkloadSQL;
                                if(!wWorkloadCurSQL.IsSQLInObject) break;
                                wWorkloadCurSQL.RefDBObjectSQLText = wSet.DBObjs[0].SQLText;
                                aCommandData.SendBackData = wWorkloadCurSQL;
                                break;
                            case TMessageType.Complete:
                                HideWaitCursor();
                                break;
                            default:
                                break;
                        }
                        break;

                    default:
                        break;
                }
            }
            #endregion
        }

        /// <summary>
        /// Statistics columns are built once, from the first SQL bound while none exist. The rows
        /// are rebuilt on every call using the set's source type, then the percentage style and
        /// saved layout are applied.
        /// </summary>
        private void BindingDisplayStatistics(BaseSQL aSQL)
        {
            if(FStatisticsViewModel.Value.SQLGridColumns == null)
            {
                ObservableCollection<ColumnDataModel> wStatisticsColumns = new ObservableCollection<ColumnDataModel>();
                FindSQLCommon.CreateStatisticsColumnList(aSQL, this.FStatisticsUtil, out wStatisticsColumns);
                FStatisticsViewModel.Value.SQLGridColumns = wStatisticsColumns;
            }

            ObservableCollection<DummySQL> wStatisticDataSource; 
            FindSQLCommon.CreateStatisticsDataList(aSQL, FStatisticsUtil, CurrentSet.SSourceType, out wStatisticDataSource, this.CurrentSet.Set);
            FStatisticsViewModel.Value.SQLList = wStatisticDataSource;

            FindSQLCommon.UpdatePercentageColumnViewStyle(this.FStatisticsViewModel.Value);
            FStatisticsViewModel.Value.LoadLayout();
        }


        /// <summary>
        /// Turns the stored offsets into an editor range. Example: start offset "11" gives X = 10;
        /// with an end column holding "40", Y = 40; without an end column and a 25-character
        /// statement, Y = 10 + 25 = 35. Double.Parse throws FormatException on non-numeric text.
        /// </summary>
        private Point GetSQLTextHighlightPoint(BaseSQL aSQL)
        {
            Point wPoint;

            wPoint = new Point();
            wPoint.X = Double.Parse(aSQL.SQLKeyList[this.FStatisticsUtil.StartOffsetColumn]) - 1;
            if (!String.IsNullOrWhiteSpace(this.FStatisticsUtil.EndOffsetColumn))
            {
                wPoint.Y = Double.Parse(aSQL.SQLKeyList[this.FStatisticsUtil.EndOffsetColumn]);
            }
            else
            {
                wPoint.Y = wPoint.X + aSQL.SQLText.Length;
            }

            return wPoint;
        }

        /// <summary>
        /// The toolbar is the only UI fitted to the SQL type.
        /// </summary>
        private void ShowHideUI(SQLDetailType aType)
        {
            this.UpdateSQLTextEditorToolBar(aType);
        }

        /// <summary>
        /// A standalone statement keeps the toolbar but hides the toggles and link. A statement
        /// inside a batch or object shows the toggles and a caption for its parent kind. Batches
        /// and objects hide the toolbar entirely.
        /// </summary>
        private void UpdateSQLTextEditorToolBar(SQLDetailType aType)
        {
            switch (aType)
            {
                case SQLDetailType.SQL:
                    this.FSQLTextEditorViewModel.Value.ShowToolBar = true;
                    this.FViewParentDetailLink.IsVisible = false;
                    FViewSQLTextOnly.IsVisible = false;
                    FViewObjContextOnly.IsVisible = false;
                    break;
                case SQLDetailType.SQLInBatch:
                    FSQLTextEditorViewModel.Value.ShowToolBar = true;
                    // The parent link appears only where the parent is not already open: the SQL
                    // summary grid on the SQL page, or the classification grid on the
                    // classification page.
                    if ((this.FSQLListViewModel.Value.SQLGridType == SQLGridType.SummaryGrid && FFSDetailViewModel.Value.SQLPage == SummaryPage.SQL)
                        || (this.FSQLListViewModel.Value.SQLGridType == SQLGridType.SQLClassificationGrid && FFSDetailViewModel.Value.SQLPage == SummaryPage.ClassificationGrid))
                    {
                        this.FViewParentDetailLink.IsVisible = true;
                    }
                    else
                    {
                        this.FViewParentDetailLink.IsVisible = false;
                    }
                    FViewSQLTextOnly.IsVisible = true;
                    FViewObjContextOnly.IsVisible = true;
                    FViewParentDetailLink.DisplayName = rcString.Detail_LinkViewBatchDetail;
                    break;
                case SQLDetailType.SQLInObject:
                    FSQLTextEditorViewModel.Value.ShowToolBar = true;
                    if ((this.FSQLListViewModel.Value.SQLGridType == SQLGridType.SummaryGrid && FFSDetailViewModel.Value.SQLPage == SummaryPage.SQL)
                        || (this.FSQLListViewModel.Value.SQLGridType == SQLGridType.SQLClassificationGrid && FFSDetailViewModel.Value.SQLPage == SummaryPage.ClassificationGrid))
                    {
                        this.FViewParentDetailLink.IsVisible = true;
                    }
                    else
                    {
                        this.FViewParentDetailLink.IsVisible = false;
                    }
                    FViewSQLTextOnly.IsVisible = true;
                    FViewObjContextOnly.IsVisible = true;
                    FViewParentDetailLink.DisplayName = rcString.Detail_LinkViewDBObjectDetail;
                    break;
                default:
                    this.FSQLTextEditorViewModel.Value.ShowToolBar = false;
                    FViewParentDetailLink.IsVisible = false;
                    FViewSQLTextOnly.IsVisible = false;
                    FViewObjContextOnly.IsVisible = false;
                    break;
            }
        }

        /// <summary>
        /// Replaces the statistics grid's choices with All, SQLClassification and Server, captioned
        /// by FStatisticsUtil, so it must run after Run resolves that util. The listener is
        /// detached meanwhile, so the list swap stores nothing.
        /// </summary>
        private void BuildStatisGridPercentViewList()
        {
            this.RemoveWeakEventListener(this.FStatisticsViewModel.Value, new PropertyChangedEventHandler(FStatisticsViewMode_PropertyChanged));
            try
            {
                this.FStatisticsViewModel.Value.PercentageViewList = new ObservableCollection<PercentageViewDataModel>();
                this.FStatisticsViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.All],PercentageViewType.All));
                this.FStatisticsViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.SQLClassification],PercentageViewType.SQLClassification));
                this.FStatisticsViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.Server],PercentageViewType.Server));
            }
            finally
            {
                this.AddWeakEventListener(this.FStatisticsViewModel.Value, new PropertyChangedEventHandler(FStatisticsViewMode_PropertyChanged));
            }

            // Once the list exists, the stored view is selected from it.
            this.UpdateGridSetting();
        }

        /// <summary>
        /// Returns true only when the focused row is a different object from CurrentSQL. In that
        /// case it copies the row, its ID and its type, and fits the toolbar. When nothing is
        /// focused, CurrentSQL is kept but the toolbar's force-enable is cleared. It does nothing
        /// until Run has set SQLListView.
        /// </summary>
        private Boolean UpdateCurrentSQL()
        {
            Boolean wUpated = false;
            if (this.FFSDetailViewModel.Value.SQLListView != null)
            {
                if (this.FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL != null)
                {
                    if (FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL != FFSDetailViewModel.Value.SQLDetail.CurrentSQL)
                    {
                        this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL = this.FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as BaseSQL;
                        wUpated = true;
                        this.FFSDetailViewModel.Value.SQLDetail.SQLID = this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL.ID;
                        UpdateCurrentSQLType();
                        ShowHideUI(FFSDetailViewModel.Value.SQLDetail.SQLType);
                        this.FSQLTextEditorViewModel.Value.IsForceEnableSQLTextToolBar = this.FViewObjContextOnly.IsChecked;
                    }
                }
                else
                {
                    this.FSQLTextEditorViewModel.Value.IsForceEnableSQLTextToolBar = false;
                }
            }
            return wUpated;
        }

        /// <summary>
        /// Derives the type from CurrentSQL's runtime class, defaulting to SQL, and returns true
        /// only when the stored type changed. The IsValueCreated check keeps it from creating the
        /// detail view model.
        /// </summary>
        private Boolean UpdateCurrentSQLType()
        {
            SQLDetailType wCurrentType = SQLDetailType.SQL;
            if (this.FFSDetailViewModel != null && this.FFSDetailViewModel.IsValueCreated
                && this.FFSDetailViewModel.Value.SQLDetail != null && this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL != null)
            {
                if (this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL is WorkloadSQL)
                {
                    WorkloadSQL wSQL = this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL as WorkloadSQL;
                    wCurrentType = SQLDetailType.SQL;
                    if (wSQL.IsSQLInBatch)
                    {
                        wCurrentType = SQLDetailType.SQLInBatch;
                    }
                    else if (wSQL.IsSQLInObject)
                    {
                        wCurrentType = SQLDetailType.SQLInObject;
                    }
                }
                else if (this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL is DBObject)
                {
                    wCurrentType = SQLDetailType.Object;
                }
                else if (this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL is BatchSQL)
                {
                    wCurrentType = SQLDetailType.Batch;
                }
                if (this.FFSDetailViewModel.Value.SQLDetail.SQLType != wCurrentType)
                {
                    this.FFSDetailViewModel.Value.SQLDetail.SQLType = wCurrentType;
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Attaches the four child views to the detail view model once. Initialize clears
        /// IsUILoaded, so a fresh Initialize lets this run again.
        /// </summary>
        private void InitializeDetailViews()
        {
            if (this.FFSDetailViewModel.Value.IsUILoaded) return;

            this.FFSDetailViewModel.Value.PlanView = this.FExplainPlanViewModel.Value.View;
            this.FFSDetailViewModel.Value.InformationView = this.FSQLInformationViewModel.Value.View;
            this.FFSDetailViewModel.Value.StatisticsView = this.FStatisticsViewModel.Value.View;
            this.FFSDetailViewModel.Value.SQLTextView = this.FSQLTextEditorViewModel.Value.View;

            this.FFSDetailViewModel.Value.IsUILoaded = true;
        }

        /// <summary>
        /// Sends the editor's current text to the SQL lab. That text is the enclosing batch or
        /// object when context mode is on, otherwise the statement. The connection profile and
        /// schema come from the set.
        /// </summary>
        private void SendSQLToOptimizeRewriteCommandCommandHandle(Object aSQLText)
        {

            WFSSQLToLab wData = new WFSSQLToLab();
            wData.ConnectionProfile = this.CurrentSet.Set.SourceConnectioonProfile;
            BaseSQL wSQL = this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL;
            if(wSQL != null)
            {
                // The database name is looked up in SQLInfoList first, then in SQLKeyList; if
                // neither has the column, no database is set.
                if(wSQL.SQLInfoList.ContainsKey(this.StatisticsUtil.DatabaseColumn))
                {
                    wData.SetDatabase = wSQL.SQLInfoList[this.StatisticsUtil.DatabaseColumn];
                }
                else if (wSQL.SQLKeyList.ContainsKey(this.StatisticsUtil.DatabaseColumn))
                {
                    wData.SetDatabase = wSQL.SQLKeyList[this.StatisticsUtil.DatabaseColumn];
                }
            }
            wData.SetSchema = this.CurrentSet.Set.SourceSchema;
            wData.SQLText = this.FSQLTextEditorViewModel.Value.SQLText;

            IntegrationService.Instance.Integrate(WorkflowControllerCommandType.OptimizeSQLinSQLLabFromFindSQL, wData);
        }

        /// <summary>
        /// Same payload as the rewrite handler, sent under the plan-control workflow command.
        /// </summary>
        private void SendSQLToOptimizePlanControlCommandHandle(Object aSQLText)
        {

            WFSSQLTOPlanControl wData = new WFSSQLTOPlanControl();
            wData.ConnectionProfile = this.CurrentSet.Set.SourceConnectioonProfile;
            BaseSQL wSQL = this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL;
            if (wSQL != null)
            {
                if (wSQL.SQLInfoList.ContainsKey(this.StatisticsUtil.DatabaseColumn))
                {
                    wData.SetDatabase = wSQL.SQLInfoList[this.StatisticsUtil.DatabaseColumn];
                }
                else if (wSQL.SQLKeyList.ContainsKey(this.StatisticsUtil.DatabaseColumn))
                {
                    wData.SetDatabase = wSQL.SQLKeyList[this.StatisticsUtil.DatabaseColumn];
                }
            }
            wData.SetSchema = this.CurrentSet.Set.SourceSchema;
            wData.SQLText = this.FSQLTextEditorViewModel.Value.SQLText;

            IntegrationService.Instance.Integrate(WorkflowControllerCommandType.OptimizeSQLinSQLLabPlanControlFromFindSQL, wData);
        }

        #endregion

        #region Protected

        /// <summary>
        /// Empties every detail view and CurrentSQL. SQLType is left as it is, and
        /// UpdateCurrentSQLType does nothing while CurrentSQL is null.
        /// </summary>
        public void ClearData()
        {
            this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL = null;
            this.FExplainPlanViewModel.Value.Xml = String.Empty;
            this.FExplainPlanViewModel.Value.ExecutionPlanXML = String.Empty;
            this.FSQLTextEditorViewModel.Value.SQLText = String.Empty;
            FSQLTextEditorViewModel.Value.HighlightByPoint = SQLDetailsSQLTextEditorViewModel.C_EmptyPoint;

            this.FStatisticsViewModel.Value.SQLList = null;
            this.FSQLInformationViewModel.Value.SQLInformation = null;

            this.FSQLTextEditorViewModel.Value.IsForceEnableSQLTextToolBar = false;
        }

        /// <summary>
        /// Saves the previous set's layouts, picks layout names from the page, grid type and parent
        /// kind, loads them when the set really changed, and then clears the views.
        /// </summary>
        protected override void OnCurrentSetChanged()
        {
            base.OnCurrentSetChanged();
            if (this.PreviousSet != null)
            {
                this.FFSDetailViewModel.Value.SaveLayout();
                this.FStatisticsViewModel.Value.SaveLayout();
            }

            switch (this.FFSDetailViewModel.Value.SQLPage)
            {
                case SummaryPage.Batch:
                case SummaryPage.Object:
                case SummaryPage.SQL:
                case SummaryPage.StatisticGrid:
                    switch (this.FSQLListViewModel.Value.SQLGridType)
                    {
                        case SQLGridType.SummaryGrid:
                            // The layout tables are indexed first by source type, then by layout
                            // kind; the entries are cast to String.
                            this.FStatisticsViewModel.Value.CustomLayoutName = (String)SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.ResourcesConsumption_SQLDetail_Statistics];
                            this.FFSDetailViewModel.Value.CustomLayoutName = (String)FSDetailViewModel.LayoutFiles[CurrentSet.Set.SSourceType][DockWindowLayoutFileType.ResourcesConsumption_SQL_SQLDetail_DockWindow];
                            break;
                        case SQLGridType.DetailGrid:
                            this.FStatisticsViewModel.Value.CustomLayoutName = (String)SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.ResourcesConsumption_SQLDetail_Statistics];
                            if ((this.FMainDetailPage as IMainDetailPageInterface)?.ParentSQLType == SQLDetailType.Batch)
                            {
                                FFSDetailViewModel.Value.CustomLayoutName = (String)FSDetailViewModel.LayoutFiles[CurrentSet.Set.SSourceType][DockWindowLayoutFileType.ResourcesConsumption_Batch_SQLDetail_DockWindow];
                            }
                            else if ((this.FMainDetailPage as IMainDetailPageInterface)?.ParentSQLType == SQLDetailType.Object)
                            {
                                FFSDetailViewModel.Value.CustomLayoutName = (String)FSDetailViewModel.LayoutFiles[CurrentSet.Set.SSourceType][DockWindowLayoutFileType.ResourcesConsumption_Object_SQLDetail_DockWindow];
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case SummaryPage.ClassificationGrid:
                    switch (this.FSQLListViewModel.Value.SQLGridType)
                    {
                        case SQLGridType.DetailGrid:
                            this.FStatisticsViewModel.Value.CustomLayoutName = (String)SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.Classification_SQLDetail_Statistics];
                            if ((this.FMainDetailPage as IMainDetailPageInterface)?.ParentSQLType == SQLDetailType.Batch)
                            {
                                FFSDetailViewModel.Value.CustomLayoutName = (String)FSDetailViewModel.LayoutFiles[CurrentSet.Set.SSourceType][DockWindowLayoutFileType.Classification_Batch_SQLDetail_DockWindow];
                            }
                            else if ((this.FMainDetailPage as IMainDetailPageInterface)?.ParentSQLType == SQLDetailType.Object)
                            {
                                FFSDetailViewModel.Value.CustomLayoutName = (String)FSDetailViewModel.LayoutFiles[CurrentSet.Set.SSourceType][DockWindowLayoutFileType.Classification_Object_SQLDetail_DockWindow];
                            }
                            break;
                        case SQLGridType.SQLClassificationGrid:
                            this.FStatisticsViewModel.Value.CustomLayoutName = (String)SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.Classification_SQLDetail_Statistics];
                            FFSDetailViewModel.Value.CustomLayoutName = (String)FSDetailViewModel.LayoutFiles[CurrentSet.Set.SSourceType][DockWindowLayoutFileType.Classification_SQL_SQLDetail_DockWindow];
                            break;
                        default:
                            break;
                    }
                    break;
            }
            if (CurrentSet != PreviousSet)
            {
                this.FFSDetailViewModel.Value.LoadLayout();
                this.FStatisticsViewModel.Value.LoadLayout();
            }
            // Clearing afterwards means the next load cannot show rows from the previous set.
            this.ClearData();
        }


        /// <summary>
        /// Must be called once before Run. It supplies the list view model, builds the toolbar,
        /// resets the UI-loaded flag, installs an empty detail model and sets the statistics grid
        /// type, empty highlight and help topic.
        /// </summary>
        public void Initialize(Lazy<SQLListViewModel> aSQLListViewModel)
        {
            this.FSQLListViewModel = aSQLListViewModel;

            this.InitSQLTextEditor();

            this.FFSDetailViewModel.Value.IsUILoaded = false;

            FFSDetailViewModel.Value.SQLDetail = new SQLDetailDataModel();

            this.FStatisticsViewModel.Value.SQLGridType = SQLGridType.StatisticGrid;
            this.FSQLTextEditorViewModel.Value.HighlightByPoint = SQLDetailsSQLTextEditorViewModel.C_EmptyPoint;

            this.FExplainPlanViewModel.Value.HelpTopic = "Find_SQL_About_Execution_Plan";
        }

        /// <summary>
        /// Show SQl List Detail
        /// </summary>
        /// <param name="aCurrentSet"></param>
        /// <param name="aSQLPage">SQL Page</param>
        /// <param name="aDetailService">Detail page hosting the SQL detail view</param>
        /// <param name="aCurrentObj">Current batch or object</param>
        public void Run(SetDataModel aCurrentSet, SummaryPage aSQLPage, IDetailPageInterface aDetailService, BatchSQL aCurrentObj)
        {
            // The page, host and display object are assigned before CurrentSet;
            // OnCurrentSetChanged reads the page and host when choosing layouts.
            this.FFSDetailViewModel.Value.SQLPage = aSQLPage;
            this.FMainDetailPage = aDetailService;
            this.FCurrentDisplayObject = aCurrentObj;

            this.CurrentSet = aCurrentSet;
            this.FFSDetailViewModel.Value.SQLListView = this.FSQLListViewModel.Value.View;
            this.FFSDetailViewModel.Value.SQLGridType = this.FSQLListViewModel.Value.SQLGridType;

            // The statistics util is chosen by the set's source type and must be in place before
            // BuildStatisGridPercentViewList reads its captions.
            this.FStatisticsUtil = this.FContainer.GetExportedValue<FindSQLBaseStatUtilProxy>(CurrentSet.SourceType).StatisticsUtil;
            this.BuildStatisGridPercentViewList();

            aDetailService.SetContentView(this.FFSDetailViewModel.Value.View);
            //Add Event Listener
            this.RemoveWeakEventListener(this.FSQLListViewModel.Value, new PropertyChangedEventHandler(SQLListViewModel_PropertyChanged));
            // Removing before adding keeps repeated Run calls from subscribing the same handler
            // twice.
            this.AddWeakEventListener(this.FSQLListViewModel.Value, new PropertyChangedEventHandler(SQLListViewModel_PropertyChanged));

            this.RemoveWeakEventListener(this.FSQLListViewModel.Value.BaseSQLSelectionService, new PropertyChangedEventHandler(BaseSQLSelectionService_PropertyChanged));
            this.AddWeakEventListener(this.FSQLListViewModel.Value.BaseSQLSelectionService, new PropertyChangedEventHandler(BaseSQLSelectionService_PropertyChanged));

            // With no focused row, the display object becomes the focus, so the detail opens on
            // the batch or object itself.
            if (this.FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL == null)
            {
                this.FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL = aCurrentObj;
            }

            //Load SQL Detail(execuatable plan, execution plan, statistic information)
            UpdateCurrentSQL();
            // The load may finish immediately from cache, or later through engine replies.
            LoadCurrentRowDetail(aCurrentObj);

            // Restores the saved editor mode: the detail key for detail grids, the summary key for
            // the others. Setting the context toggle triggers OnViewObjSQLPropertyChanged, which
            // writes the same value back.
            switch (FSQLListViewModel.Value.SQLGridType)
            {
                case SQLGridType.DetailGrid:
                    this.UpdatePercentageColumnViewStyle();
                    if (TConnectionManager.GetBolParameterValue(TParaBase.SSParameterKey.SSFSDetailShowContextScript))
                    {
                        FViewObjContextOnly.IsChecked = true;
                        FViewSQLTextOnly.IsChecked = false;
                    }
                    else
                    {
                        FViewObjContextOnly.IsChecked = false;
                        FViewSQLTextOnly.IsChecked = true;
                    }
                    break;
                case SQLGridType.SummaryGrid:
                case SQLGridType.StatisticGrid:
                case SQLGridType.SQLClassificationGrid:
                    if (TConnectionManager.GetBolParameterValue(TParaBase.SSParameterKey.SSFSSummaryShowContextScript))
                    {
                        FViewObjContextOnly.IsChecked = true;
                        FViewSQLTextOnly.IsChecked = false;
                    }
                    else
                    {
                        FViewObjContextOnly.IsChecked = false;
                        FViewSQLTextOnly.IsChecked = true;
                    }
                    break;
                default:
                    break;
            }

            // Attaching the child views is posted to the UI thread, so it runs after Run returns.
            FSyncSvr.Value.BeginInvoke(new Action(this.InitializeDetailViews));
        }

        /// <summary>
        /// Each focus change syncs CurrentSQL and loads its detail between BeginPageUpdate and
        /// EndPageUpdate. The finally block ends the page update even if loading throws.
        /// </summary>
        private void BaseSQLSelectionService_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FocusBaseSQL")
            {
                this.FFSDetailViewModel.Value.BeginPageUpdate();
                try
                {
                    this.UpdateCurrentSQL();
                    SendLoadDetailEngineCommand(FFSDetailViewModel.Value.SQLDetail.SQLType, this.FFSDetailViewModel.Value.SQLDetail.CurrentSQL);
                }
                finally
                {
                    this.FFSDetailViewModel.Value.EndPageUpdate();
                }
            }
        }

        /// <summary>
        /// Show SQl List Detail
        /// </summary>
        /// <param name="aCurrentSet"></param>
        /// <param name="aSQLPage">SQL Page</param>
        /// <param name="aDetailService">Detail page hosting the SQL detail view</param>
        public void Run(SetDataModel aCurrentSet, SummaryPage aSQLPage, IDetailPageInterface aDetailService)
        {
            // Without a display object, the detail grid's percentage calculation is skipped.
            this.Run(aCurrentSet, aSQLPage, aDetailService, null);
        }

        /// <summary>
        /// Fetches the enclosing batch or object text for a statement; an empty ID returns null at
        /// once.
        /// </summary>
        private WorkloadSQL LoadParantQueryText(String aSQLID, SQLDetailType aType)
        {
            ObservableCollection<Set> wDetailSets = new ObservableCollection<Set>();
            if (!String.IsNullOrEmpty(aSQLID))
            {
                Set wSet = new Set();
                wSet.ID = this.CurrentSet.Set.ID;
                FindSQLCommandStructure wData = new FindSQLCommandStructure()
                {
                    CommandData = wDetailSets,
                    IsDispatcher = false,
                    GetXML = this.GetXMLHandle,
                    EngineRequest = this.EngineRequestHandle
                };

                switch (aType)
                {
                    case SQLDetailType.Batch:
                        wData.Command = FindSQLCommand.GetQueryTextContentBatch;
                        wSet.Batchs.Add(new BatchSQL() { ID = aSQLID });
                        break;
                    case SQLDetailType.Object:
                        wData.Command = FindSQLCommand.GetQueryTextContentObject;
                        wSet.DBObjs.Add(new DBObject() { ID = aSQLID });
                        break;
                }
                wDetailSets.Add(wSet);
                FEngineSvr.Value.ExecuteCommnad(wData);
                // The result is read as soon as ExecuteCommnad returns. It is non-null only if the
                // Content reply was already handled by then; a reply queued through BeginInvoke
                // leaves it null.
                return (WorkloadSQL)wData.SendBackData;
            }
            return null;
        }

        /// <summary>
        /// Shutdown
        /// </summary>
        public void Shutdown()
        {
            // Detaches listeners and releases every view model export through the container,
            // setting each field to null. After this, any method reading a view model's Value
            // fails.
            if (this.FSQLListViewModel != null)
            {
                this.RemoveWeakEventListener(this.FSQLListViewModel.Value, new PropertyChangedEventHandler(SQLListViewModel_PropertyChanged));
            }
            this.RemoveWeakEventListener(this.FStatisticsViewModel.Value, new PropertyChangedEventHandler(FStatisticsViewMode_PropertyChanged));

            this.FFSDetailViewModel.Value.SQLListView = null;

            FContainer.ReleaseExport<SQLDetailsExplainPlanViewModel>(this.FExplainPlanViewModel);
            FExplainPlanViewModel = null;

            FContainer.ReleaseExport<SQLDetailsSQLTextEditorViewModel>(this.FSQLTextEditorViewModel);
            FSQLTextEditorViewModel = null;

            if (FSQLListViewModel != null)
            {
                FContainer.ReleaseExport<SQLListViewModel>(this.FSQLListViewModel);
                this.FSQLListViewModel = null;
            }

            FContainer.ReleaseExport<SQLDetailsStatisticsViewModel>(this.FStatisticsViewModel);
            this.FStatisticsViewModel = null;

            FContainer.ReleaseExport<SQLDetailsSQLInformationViewModel>(this.FSQLInformationViewModel);
            FSQLInformationViewModel = null;

            FContainer.ReleaseExport<FSDetailViewModel>(this.FFSDetailViewModel);
            FFSDetailViewModel = null;
        }
        /// <summary>
        /// Detaches the list's property handler and the list view from the detail model; the
        /// selection listener is left attached.
        /// </summary>
        public void DisconnectSQLListView()
        {
            if (this.FSQLListViewModel != null)
            {
                this.RemoveWeakEventListener(this.FSQLListViewModel.Value, new PropertyChangedEventHandler(SQLListViewModel_PropertyChanged));
            }
            this.FFSDetailViewModel.Value.SQLListView = null;
        }

        /// <summary>
        /// DisconnectSQLSelectionService and ConnectSQLSelectionService detach and reattach focus
        /// tracking; both do nothing before Initialize or when the list has no selection service.
        /// </summary>
        public void DisconnectSQLSelectionService()
        {
            if (this.FSQLListViewModel != null && this.FSQLListViewModel.Value.BaseSQLSelectionService != null)
            {
                this.RemoveWeakEventListener(this.FSQLListViewModel.Value.BaseSQLSelectionService, new PropertyChangedEventHandler(BaseSQLSelectionService_PropertyChanged));
            }
        }
        public void ConnectSQLSelectionService()
        {
            if (this.FSQLListViewModel != null && this.FSQLListViewModel.Value.BaseSQLSelectionService != null)
            {
                this.AddWeakEventListener(this.FSQLListViewModel.Value.BaseSQLSelectionService, new PropertyChangedEventHandler(BaseSQLSelectionService_PropertyChanged));
            }
        }
        #endregion

        #endregion
    }
}
