/*
 * Drives the SQL details page for one SQL, an SQL inside a batch or database object, a whole
 * batch, or a database object. Run saves the previous layouts, clears the panes, picks which panes
 * are visible for the detail type, and sends a load command to the engine. Engine replies come
 * back through EngineRequestHandle, are moved onto the UI thread, parsed into a Set and merged
 * into CurrentSet. From there they fill the explain plan, text editor, information, SQL list and
 * statistics view models. An SQL reply for an SQL inside a parent triggers a second request for
 * the parent, and a parent whose child list is not loaded triggers a third,
 * LoadDetailInfoForNMRSQL, before its list grid binds. The percentage view chosen in the list and
 * statistics grids is stored per page in the set's chart options and sent back to the engine;
 * Initialize must run before Run, and Shutdown releases the view model exports.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers {
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Data;
    using System.Linq;
    using System.Waf.Applications;
    using System.Waf.Applications.Services;
    using System.Windows;
    using ZenmeMex.Common.Applications.DataModels;
    using ZenmeMex.Common.Applications.Interfaces;
    using ZenmeMex.Common.Applications.Services;
    using ZenmeMex.Common.Business;
    using ZenmeMex.Common.Business.Integration;
    using ZenmeMex.Common.Foundation.Utils;
    using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
    using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
    using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
    using ZenmeMex.SQLSvr.Business.Common;
    using ZenmeMex.SQLSvr.Domain.Common;
    using ZenmeMex.SQLSvr.Domain.FindSQL;
    using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
    using StatInfo = ZenmeMex.SQLSvr.Domain.FindSQL.Models.StatInfo;

    /// <summary>
    /// MEF builds a new controller instance for each import, so the fields below are never shared
    /// between two details pages.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SQLDetailsController : BaseSQLResultController {
        #region Constructors and Destructor

        /// <summary>
        /// Resolves the services and pane view models from the container as Lazy exports. The
        /// second SQLDetailsSQLTextEditorViewModel export becomes the parent text pane, which shows
        /// a batch or DDL script around the current SQL. Reading Value at the end of the
        /// constructor creates that pane at once and sets its batch mode, hidden toolbar, workspace
        /// name and view-parent link.
        /// </summary>
        [ImportingConstructor]
        public SQLDetailsController(CompositionContainer aContainer) {
            this.FContainer = aContainer;
            this.FSyncSvr = this.FContainer.GetExport<ISynchronizationService>();
            this.FEngineSvr = this.FContainer.GetExport<IEngineControllerService>();
            this.FMainViewModel = this.FContainer.GetExport<SQLDetailsMainViewModel>();
            this.FExplainPlanViewModel = this.FContainer.GetExport<SQLDetailsExplainPlanViewModel>();
            this.FSQLInformationViewModel = this.FContainer.GetExport<SQLDetailsSQLInformationViewModel>();
            this.FSQLTextEditorViewModel = this.FContainer.GetExport<SQLDetailsSQLTextEditorViewModel>();
            this.FSQLListViewModel = this.FContainer.GetExport<SQLListViewModel>();
            this.FStatisticsViewModel = this.FContainer.GetExport<SQLDetailsStatisticsViewModel>();
            this.FSQLBatchViewModel = this.FContainer.GetExport<SQLDetailsSQLTextEditorViewModel>();
            this.FSQLBatchViewModel.Value.ShowForBatchDLL = true;
            this.FSQLBatchViewModel.Value.ShowToolBar = false;
            this.FSQLBatchViewModel.Value.Workspace.Name = "SQLBatchViewModel";
            this.FSQLBatchViewModel.Value.CanViewParentDetail = true;

            // This one data model instance is handed to the main view model; its SQLType and
            // CurrentSQL are read by nearly every handler below.
            this.FSQLDetailDataModel = new SQLDetailDataModel();
            this.FMainViewModel.Value.SQLDetail = this.FSQLDetailDataModel;

            // These commands are attached to the editor panes in Initialize and to the hyperlink
            // column of the SQL list grid in BindingDisplaySQLList.
            this.FViewSQLDetailCmd = new DelegateCommand(this.ViewSQLDetailCommandHandle);
            this.FViewParentDetailCmd = new DelegateCommand(this.ViewParentDetailCommandHandle);
            this.FSendSQLToOptimizePlanControlCommand = new DelegateCommand(this.SendSQLToOptimizePlanControlCommandHandle);
            this.FSendSQLToOptimizeRewriteCommand = new DelegateCommand(this.SendSQLToOptimizeRewriteCommandCommandHandle);

            this.FViewTraceDetailCommand = new DelegateCommand(this.ViewTraceDetailCommandHandle);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Kept so that IFindSQLMainService and the statistics helper can be resolved on demand,
        /// and so that Shutdown can release the exports.
        /// </summary>
        private readonly CompositionContainer FContainer;
        private readonly Lazy<ISynchronizationService> FSyncSvr;

        private readonly Lazy<IEngineControllerService> FEngineSvr;
        
        /// <summary>
        /// These fields are not readonly because Shutdown sets them to null; any handler that
        /// reaches a pane after Shutdown would throw NullReferenceException.
        /// </summary>
        private Lazy<SQLDetailsMainViewModel> FMainViewModel;
        private Lazy<SQLDetailsExplainPlanViewModel> FExplainPlanViewModel;
        private Lazy<SQLDetailsSQLTextEditorViewModel> FSQLTextEditorViewModel;
        private Lazy<SQLListViewModel> FSQLListViewModel;
        private Lazy<SQLDetailsStatisticsViewModel> FStatisticsViewModel;
        private Lazy<SQLDetailsSQLInformationViewModel> FSQLInformationViewModel;
        private Lazy<SQLDetailsSQLTextEditorViewModel> FSQLBatchViewModel;

        /// <summary>
        /// Holds the page type, the requested ID and the SQL or parent currently shown;
        /// SetCurrentSQL is the only place that changes CurrentSQL.
        /// </summary>
        private readonly SQLDetailDataModel FSQLDetailDataModel;

        private readonly DelegateCommand FViewSQLDetailCmd;
        private readonly DelegateCommand FViewParentDetailCmd;
        private readonly DelegateCommand FSendSQLToOptimizePlanControlCommand;
        private readonly DelegateCommand FSendSQLToOptimizeRewriteCommand;

        private readonly DelegateCommand FViewTraceDetailCommand;

        /// <summary>
        /// The child SQLs last bound to the list grid; it is a deferred Where query over
        /// CurrentSet.SQLs, so it is evaluated again each time it is enumerated.
        /// </summary>
        private IEnumerable<WorkloadSQL> FSQLsForGrid;

        /// <summary>
        /// The batch or database object from the latest parent reply. Assigning a DBObject here
        /// means DBObject derives from BatchSQL. It serves as the base for in-batch and in-object
        /// percentages and is matched against the parent ID when an NMRSQL request completes.
        /// </summary>
        private BatchSQL FCurrentDisplayObject;
        /// <summary>
        /// Chosen per source type in Run; supplies the column keys (database, object, offsets) and
        /// the percentage captions. It is null until Run has run once.
        /// </summary>
        private IFindSQLBaseStatUtil FStatisticsUtil;

        /// <summary>
        /// Key into the set's SetChartOptionDictionary, so each detail page type keeps its own grid
        /// display modes.
        /// </summary>
        private SummaryPage FCurrentDisplayPage;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Read by the command handlers and highlight code to look up source-specific column keys
        /// in SQLInfoList and SQLKeyList.
        /// </summary>
        protected IFindSQLBaseStatUtil StatisticsUtil {
            get { return this.FStatisticsUtil; }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Builds a Set that carries only the current set's ID plus one stub entry holding aID, and
        /// sends it with the matching load command. The five SQL-related types all become
        /// LoadDetailInfoForSQL with a WorkloadSQL stub. Batch uses a BatchSQL stub and Object a
        /// DBObject stub. Replies come back through EngineRequestHandle and are handled in
        /// DoEngineRequestHandle under the same command.
        /// </summary>
        private void SendLoadDetailEngineCommand(SQLDetailType aType, string aID) {

            Set set = new Set();
            set.ID = this.CurrentSet.Set.ID;


            // GetXML serializes CommandData when the engine needs the request text. EngineRequest
            // receives every reply message, both Content and Complete.
            FindSQLCommandStructure findSQLCommandStructure = new FindSQLCommandStructure {
                CommandData = set,
                IsDispatcher = true,
                GetXML = this.GetXMLHandle,
                EngineRequest = this.EngineRequestHandle
            };

            switch (aType) {
            case SQLDetailType.SQL:
            case SQLDetailType.SQLInBatch:
            case SQLDetailType.SQLInObject:
            case SQLDetailType.SQLListInBatch:
            case SQLDetailType.SQLListInObject:
                set.SQLs.Add(new WorkloadSQL() { ID = aID });
                findSQLCommandStructure.Command = FindSQLCommand.LoadDetailInfoForSQL;
                break;
            case SQLDetailType.Batch:
                set.Batchs.Add(new BatchSQL() { ID = aID });
                findSQLCommandStructure.Command = FindSQLCommand.LoadDetailInfoForBatch;
                break;
            case SQLDetailType.Object:
                set.DBObjs.Add(new DBObject() { ID = aID });
                findSQLCommandStructure.Command = FindSQLCommand.LoadDetailInfoForDBObject;
                break;
            }

            // Returns before the reply arrives; all results are applied later in
            // DoEngineRequestHandle.
            this.FEngineSvr.Value.ExecuteCommnad(findSQLCommandStructure);
        }

        /// <summary>
        /// Asks the engine for details of every child SQL of a batch or object in one request. It
        /// sends one WorkloadSQL stub per ID in aSQL.SQLsID, plus the parent itself in Batchs. Only
        /// SQLInBatch and SQLInObject are accepted; any other type throws NotImplementedException
        /// before anything is sent. BindingDisplay calls this with those two types.
        /// </summary>
        private void SendLoadSQLListEngineCommand(SQLDetailType aType, BatchSQL aSQL) {

            Set set = new Set();
            set.ID = this.CurrentSet.Set.ID;

            foreach(string id in aSQL.SQLsID) {
                set.SQLs.Add(new WorkloadSQL(id));
            }

            switch (aType) {
            case SQLDetailType.SQLInBatch:
            case SQLDetailType.SQLInObject:
                // The parent must be the first entry of Batchs, because the Complete branch for
                // LoadDetailInfoForNMRSQL reads Batchs[0] to check that the reply still belongs to
                // FCurrentDisplayObject.
                set.Batchs.Add(aSQL);
                break;
            default:
                throw new NotImplementedException();
            }

            // Send command to engine                                   
            FindSQLCommandStructure findSQLCommandStructure = new FindSQLCommandStructure {
                Command = FindSQLCommand.LoadDetailInfoForNMRSQL,
                CommandData = set,
                IsDispatcher = true,
                GetXML = this.GetXMLHandle,
                EngineRequest = this.EngineRequestHandle
            };

            this.FEngineSvr.Value.ExecuteCommnad(findSQLCommandStructure);
        }

        /// <summary>
        /// Saves the current layout of the main, list and statistics panes under their present
        /// layout names. Run calls it first, before ShowHideUI replaces those names for the new
        /// detail type, so the previous page's layout is saved under its own name. A pane with no
        /// layout name yet, as on the first Run, is skipped.
        /// </summary>
        private void StorePreLayout() {
            if (!String.IsNullOrEmpty(this.FMainViewModel.Value.CustomLayoutName)) {
                this.FMainViewModel.Value.SaveLayout();
            }

            if (!String.IsNullOrEmpty(this.FSQLListViewModel.Value.CustomLayoutName)) {
                this.FSQLListViewModel.Value.SaveLayout();
            }

            if (!String.IsNullOrEmpty(this.FStatisticsViewModel.Value.CustomLayoutName)) {
                this.FStatisticsViewModel.Value.SaveLayout();
            }
        }

        /// <summary>
        /// Rebuilds the percentage view options of the list and statistics grids for the detail
        /// type. The property-change listeners are removed first, so that replacing the lists and
        /// reselecting in UpdataGridSetting do not run the handlers. Those handlers would rebind
        /// the grid and send ModifySetChartOption. The finally block attaches the listeners again
        /// even if a caption lookup or the reselection throws.
        /// </summary>
        private void GenarateViewContent(SQLDetailType aType) {

            this.RemoveWeakEventListener(this.FSQLListViewModel.Value, this.SQLListViewModelPropertyChanged);
            this.RemoveWeakEventListener(this.FStatisticsViewModel.Value,  this.FStatisticsViewModePropertyChanged);

            try {
                // A new collection replaces the old one on each call, so options from the previous
                // detail type never remain.
                this.FSQLListViewModel.Value.PercentageViewList = new ObservableCollection<PercentageViewDataModel>();

                switch (aType) {

                // A batch page offers five options: none, total and CPU clock as a share of the
                // whole set, and total and CPU clock as a share of the batch.
                case SQLDetailType.Batch:
                    this.FSQLListViewModel.Value.PercentageViewList.Add(
                        new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.None],
                                                    PercentageViewType.None));

                    this.FSQLListViewModel.Value.PercentageViewList.Add(
                        new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.ClockTotalInBatch],
                                                    PercentageViewType.ClockTotalInBatch));

                    this.FSQLListViewModel.Value.PercentageViewList.Add(
                        new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.ClockTotal],
                                                    PercentageViewType.ClockTotal));

                    this.FSQLListViewModel.Value.PercentageViewList.Add(
                        new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.ClockCPUInBatch],
                                                    PercentageViewType.ClockCPUInBatch));

                    this.FSQLListViewModel.Value.PercentageViewList.Add(
                        new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.ClockCPU],
                                                    PercentageViewType.ClockCPU));
                    break;

                // An object page offers the same five kinds of option, with the in-object variants
                // in place of the in-batch ones.
                case SQLDetailType.Object:
                    this.FSQLListViewModel.Value.PercentageViewList.Add(
                        new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.None],
                                                    PercentageViewType.None));

                    this.FSQLListViewModel.Value.PercentageViewList.Add(
                        new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.ClockTotal],
                                                    PercentageViewType.ClockTotal));

                    this.FSQLListViewModel.Value.PercentageViewList.Add(
                        new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.ClockTotalInObject],
                                                    PercentageViewType.ClockTotalInObject));

                    this.FSQLListViewModel.Value.PercentageViewList.Add(
                        new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.ClockCPU],
                                                    PercentageViewType.ClockCPU));

                    this.FSQLListViewModel.Value.PercentageViewList.Add(
                        new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.ClockCPUInObject],
                                                    PercentageViewType.ClockCPUInObject));
                    break;

                // Every other type gets only the three set-wide options. The list pane is hidden
                // for SQL types anyway, so UpdataGridSetting does not select anything in it.
                default:
                    this.FSQLListViewModel.Value.PercentageViewList.Add(
                        new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.None],
                                                    PercentageViewType.None));

                    this.FSQLListViewModel.Value.PercentageViewList.Add(
                        new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.ClockTotal],
                                                    PercentageViewType.ClockTotal));

                    this.FSQLListViewModel.Value.PercentageViewList.Add(
                        new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.ClockCPU],
                                                    PercentageViewType.ClockCPU));
                    break;
                }


                // The statistics grid always gets the same three set-wide options, whatever the
                // detail type.
                this.FStatisticsViewModel.Value.PercentageViewList = new ObservableCollection<PercentageViewDataModel>();

                this.FStatisticsViewModel.Value.PercentageViewList.Add(
                    new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.None], PercentageViewType.None));

                this.FStatisticsViewModel.Value.PercentageViewList.Add(
                    new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.ClockTotal], PercentageViewType.ClockTotal));

                this.FStatisticsViewModel.Value.PercentageViewList.Add(
                    new PercentageViewDataModel(this.FStatisticsUtil.PercentageCaptionList[PercentageViewType.ClockCPU], PercentageViewType.ClockCPU));




                // Passes false because the listeners are already detached here. It selects in each
                // visible grid the mode stored for FCurrentDisplayPage.
                this.UpdataGridSetting(false);
            }
            finally {
                this.AddWeakEventListener(this.FSQLListViewModel.Value, this.SQLListViewModelPropertyChanged);
                this.AddWeakEventListener(this.FStatisticsViewModel.Value, this.FStatisticsViewModePropertyChanged);
            }
        }

        /// <summary>
        /// Sets, per detail type, which panes are visible, their captions, the editor toolbar and
        /// the layout names. SQL types show the explain plan, editor, statistics and information
        /// panes. SQLInBatch and SQLInObject also show the parent text pane, with ViewParentType
        /// set to Batch or Object. Batch and Object hide the plan and information panes and show
        /// the child SQL list instead. SQLListInBatch and SQLListInObject match no case here; Run
        /// rejects them before reaching this call.
        /// </summary>
        private void ShowHideUI(SQLDetailType aType) {
            switch (aType) {
            case SQLDetailType.SQL:
                this.FExplainPlanViewModel.Value.Workspace.IsVisible = true;
                this.FSQLTextEditorViewModel.Value.Workspace.IsVisible = true;
                this.FSQLTextEditorViewModel.Value.ShowToolBar = true;
                this.FSQLTextEditorViewModel.Value.AllowNoSQLYellowPanel = false;
                this.FStatisticsViewModel.Value.Workspace.IsVisible = true;
                this.FSQLInformationViewModel.Value.Workspace.IsVisible = true;
                this.FSQLListViewModel.Value.Workspace.IsVisible = false;
                this.FSQLBatchViewModel.Value.Workspace.IsVisible = false;
                this.FSQLTextEditorViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_SQLText;
                this.FStatisticsViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_StatisticsInSQL;

                this.FMainViewModel.Value.CustomLayoutName = "FindSQLSQLDetailsMainViewSQLDock";
                break;
            case SQLDetailType.SQLInBatch:
                this.FExplainPlanViewModel.Value.Workspace.IsVisible = true;
                this.FSQLTextEditorViewModel.Value.Workspace.IsVisible = true;
                this.FSQLTextEditorViewModel.Value.ShowToolBar = true;
                this.FSQLTextEditorViewModel.Value.AllowNoSQLYellowPanel = false;
                this.FStatisticsViewModel.Value.Workspace.IsVisible = true;
                this.FSQLInformationViewModel.Value.Workspace.IsVisible = true;
                this.FSQLListViewModel.Value.Workspace.IsVisible = false;
                this.FSQLBatchViewModel.Value.Workspace.IsVisible = true;
                this.FSQLTextEditorViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_SQLText;
                this.FSQLBatchViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_Batch;
                this.FSQLBatchViewModel.Value.ViewParentType = SQLParentType.Batch;
                this.FStatisticsViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_StatisticsInSQL;

                this.FMainViewModel.Value.CustomLayoutName = "FindSQLSQLDetailsMainViewSQLDock";
                break;
            case SQLDetailType.SQLInObject:
                this.FExplainPlanViewModel.Value.Workspace.IsVisible = true;
                this.FSQLTextEditorViewModel.Value.Workspace.IsVisible = true;
                this.FSQLTextEditorViewModel.Value.ShowToolBar = true;
                this.FSQLTextEditorViewModel.Value.AllowNoSQLYellowPanel = false;
                this.FStatisticsViewModel.Value.Workspace.IsVisible = true;
                this.FSQLInformationViewModel.Value.Workspace.IsVisible = true;
                this.FSQLListViewModel.Value.Workspace.IsVisible = false;
                this.FSQLBatchViewModel.Value.Workspace.IsVisible = true;
                this.FSQLTextEditorViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_SQLText;
                this.FSQLBatchViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_DDLScript;
                this.FSQLBatchViewModel.Value.ViewParentType = SQLParentType.Object;
                this.FStatisticsViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_StatisticsInSQL;

                this.FMainViewModel.Value.CustomLayoutName = "FindSQLSQLDetailsMainViewSQLDock";
                break;
            case SQLDetailType.Batch:
                this.FExplainPlanViewModel.Value.Workspace.IsVisible = false;
                this.FSQLTextEditorViewModel.Value.Workspace.IsVisible = true;
                this.FSQLTextEditorViewModel.Value.ShowToolBar = true;
                this.FSQLTextEditorViewModel.Value.AllowNoSQLYellowPanel = false;
                this.FStatisticsViewModel.Value.Workspace.IsVisible = true;
                this.FSQLInformationViewModel.Value.Workspace.IsVisible = false;
                this.FSQLListViewModel.Value.Workspace.IsVisible = true;
                this.FSQLBatchViewModel.Value.Workspace.IsVisible = false;
                this.FSQLTextEditorViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_Batch;
                this.FSQLListViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_SQLListInBatch;
                this.FStatisticsViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_StatisticsInBatch;

                this.FMainViewModel.Value.CustomLayoutName = "FindSQLSQLDetailsMainViewBatchDock";
                // LayoutFiles is indexed first by the set's source type and then by layout kind;
                // the entry is cast to String to become the list pane's layout name.
                this.FSQLListViewModel.Value.CustomLayoutName = (String)SQLListViewModel.LayoutFiles[this.CurrentSet.Set.SSourceType][SQLListLayoutFileType.ResourcesConsumption_SQLDetail_Batch];
                break;
            case SQLDetailType.Object:
                this.FExplainPlanViewModel.Value.Workspace.IsVisible = false;
                this.FSQLTextEditorViewModel.Value.Workspace.IsVisible = true;
                // The object page shows the DDL script in the editor with its toolbar hidden; the
                // batch page keeps the toolbar.
                this.FSQLTextEditorViewModel.Value.ShowToolBar = false;
                this.FSQLTextEditorViewModel.Value.AllowNoSQLYellowPanel = false;
                this.FStatisticsViewModel.Value.Workspace.IsVisible = true;
                this.FSQLInformationViewModel.Value.Workspace.IsVisible = false;
                this.FSQLListViewModel.Value.Workspace.IsVisible = true;
                this.FSQLBatchViewModel.Value.Workspace.IsVisible = false;
                this.FSQLTextEditorViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_DDLScript;
                this.FSQLListViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_SQLListInObject;
                this.FStatisticsViewModel.Value.Workspace.DisplayName = rcString.SQLDetail_StatisticsInObject;


                this.FMainViewModel.Value.CustomLayoutName = "FindSQLSQLDetailsMainViewObjectDock";
                this.FSQLListViewModel.Value.CustomLayoutName = (String)SQLListViewModel.LayoutFiles[this.CurrentSet.Set.SSourceType][SQLListLayoutFileType.ResourcesConsumption_SQLDetail_Object];
                break;
            }

            // The statistics layout name depends only on the source type, so it is set after the
            // switch for every detail type.
            this.FStatisticsViewModel.Value.CustomLayoutName = (String)SQLListViewModel.LayoutFiles[this.CurrentSet.Set.SSourceType][SQLListLayoutFileType.ResourcesConsumption_SQLDetail_Statistics];


            // Must come after FStatisticsUtil is set, because GenarateViewContent reads the
            // percentage captions from it.
            this.GenarateViewContent(aType);
        }

        /// <summary>
        /// Setting the column collections to null makes BindingDisplaySQLList and
        /// BindingDisplayStatistics build their columns again for the next SQL, because they only
        /// create columns when these are null. Run and OnCurrentSetChanged call this method.
        /// </summary>
        private void Clear() {
            this.FSQLListViewModel.Value.SQLGridColumns = null;
            this.FStatisticsViewModel.Value.SQLGridColumns = null;

            this.SimpleClearData();
        }

        /// <summary>
        /// Empties the pane contents but keeps the grid columns. The highlight point is reset to
        /// the editor's C_EmptyPoint constant so that no old text span stays marked.
        /// </summary>
        private void SimpleClearData() {
            this.FExplainPlanViewModel.Value.Xml = string.Empty;
            this.FExplainPlanViewModel.Value.ExecutionPlanXML = string.Empty;
            this.FSQLTextEditorViewModel.Value.SQLText = string.Empty;
            this.FSQLTextEditorViewModel.Value.HighlightByPoint = SQLDetailsSQLTextEditorViewModel.C_EmptyPoint;
            this.FSQLListViewModel.Value.SQLList = null;
            this.FStatisticsViewModel.Value.SQLList = null;
            this.FSQLInformationViewModel.Value.SQLInformation = null;
            this.FSQLBatchViewModel.Value.SQLText = string.Empty;
            this.FSQLBatchViewModel.Value.HighlightByPoint = SQLDetailsSQLTextEditorViewModel.C_EmptyPoint;
        }

        private void ViewTraceDetailCommandHandle() {
        }

        /// <summary>
        /// Runs when a row's hyperlink in the SQL list grid is clicked. It fills a breadcrumb list
        /// with the selected SQL's siblings and opens the selected SQL as the new current
        /// breadcrumb. On a batch page the siblings are the SQLs of CurrentSet with the same
        /// RefBatchID. On an object page they share the RefObjectID, and on an SQL page they are
        /// all of CurrentSet.SQLs. A selection that is not a WorkloadSQL does nothing.
        /// </summary>
        private void ViewSQLDetailCommandHandle() {
            IFindSQLMainService mainSvr = this.FContainer.GetExportedValue<IFindSQLMainService>();


            WorkloadSQL curSQL = this.FSQLListViewModel.Value.SelectedSQL as WorkloadSQL;

            if(curSQL != null) {
                ObservableCollection<BreadcrumbItemHost> breadCrumbItems = new ObservableCollection<BreadcrumbItemHost>();
                BreadcrumbItemType itemType = BreadcrumbItemType.None;
                IEnumerable<WorkloadSQL> queryCollection = null;
                switch (this.FSQLDetailDataModel.SQLType) {
                case SQLDetailType.SQL:
                    itemType = BreadcrumbItemType.SQL;
                    queryCollection = this.CurrentSet.SQLs;
                    break;
                case SQLDetailType.Batch:
                    itemType = BreadcrumbItemType.SQLInBatch;
                    queryCollection = from sql in this.CurrentSet.SQLs
                                      where sql.RefBatchID == curSQL.RefBatchID
                                      select sql;
                    break;
                case SQLDetailType.Object:
                    itemType = BreadcrumbItemType.SQLInObject;
                    queryCollection = from sql in this.CurrentSet.SQLs
                                      where sql.RefObjectID == curSQL.RefObjectID
                                      select sql;
                    break;
                }

                // Clear 回上一層需要被 WorkloadSQL 本身的資訊,並不是 ParentSQL/Batch
                foreach(WorkloadSQL sql in queryCollection) {
                    breadCrumbItems.Add(new BreadcrumbItemHost(new SimpleBreadcrumbItem(sql.SQLName, sql.ID, null, this.CurrentSet),
                                                               itemType.ToString()));
                }

                // The breadcrumb item type is passed as its enum name, for example "SQLInBatch" on
                // a batch page; the main service then takes over navigation.
                mainSvr.AddBreadcrumbItem(new BreadcrumbItemHost(new SimpleBreadcrumbItem(curSQL.SQLName,
                                                                                          curSQL.ID,
                                                                                          null,
                                                                                          this.CurrentSet),
                                                                 itemType.ToString()),
                                          false,
                                          breadCrumbItems);
            }
        }

        /// <summary>
        /// Bound to the parent text pane's view-parent command. It opens the parent batch or
        /// database object of the SQL shown as a breadcrumb. Any page type other than SQLInBatch or
        /// SQLInObject throws.
        /// </summary>
        private void ViewParentDetailCommandHandle() {

            if (this.FSQLDetailDataModel.SQLType != SQLDetailType.SQLInBatch && this.FSQLDetailDataModel.SQLType != SQLDetailType.SQLInObject) {
                throw new Exception("Only SQL in batch or object can view parent detail.");
            }

            // CurrentSQL is set by SetCurrentSQL when the SQL's reply arrives, so the cast expects
            // that reply to have been handled already.
            WorkloadSQL sql = (WorkloadSQL)this.FSQLDetailDataModel.CurrentSQL;
            ObservableCollection<BreadcrumbItemHost> breadCrumbItems = new ObservableCollection<BreadcrumbItemHost>();
            SimpleBreadcrumbItem item = null;
            BreadcrumbItemType itemType = BreadcrumbItemType.None;

            switch(this.FSQLDetailDataModel.SQLType) {
            case SQLDetailType.SQLInBatch:
                // The batch caption comes from RefBatchDisplayName. The object caption is read
                // from SQLInfoList under the source's ObjectColumn key, and the lookup throws
                // KeyNotFoundException when that key is absent.
                item = new SimpleBreadcrumbItem(sql.RefBatchDisplayName.DisplayName,
                                                sql.RefBatchID,
                                                null,
                                                this.CurrentSet);
                itemType = BreadcrumbItemType.Batch;
                break;
            case SQLDetailType.SQLInObject:
                String objName = sql.SQLInfoList[this.StatisticsUtil.ObjectColumn];
                item = new SimpleBreadcrumbItem(objName,
                                                sql.RefObjectID,
                                                null,
                                                this.CurrentSet);
                itemType = BreadcrumbItemType.DBObject;
                break;
            }

            breadCrumbItems.Add(new BreadcrumbItemHost(item,
                                                       itemType.ToString()));

            IFindSQLMainService mainSvr = this.FContainer.GetExportedValue<IFindSQLMainService>();

            // The single parent item is passed both as the current breadcrumb and as the whole
            // list, so the parent has no siblings.
            mainSvr.AddBreadcrumbItem(breadCrumbItems[0],
                                      false,
                                      breadCrumbItems);
        }

        /// <summary>
        /// Sends the current SQL to the plan control workflow. The request carries the set's source
        /// connection profile, schema and text, and the SQL's database when one is known. The
        /// database is taken from SQLInfoList under DatabaseColumn, else from SQLKeyList under the
        /// same key. When neither has it, or CurrentSQL is null, SetDatabase is not assigned.
        /// </summary>
        private void SendSQLToOptimizePlanControlCommandHandle(object aSQLText) {

            WFSSQLTOPlanControl eventData = new WFSSQLTOPlanControl();

            eventData.ConnectionProfile = this.CurrentSet.Set.SourceConnectioonProfile;

            BaseSQL currentSQL = this.FSQLDetailDataModel.CurrentSQL;
            // Input database can be dbobject as well, for example, source is DMVs
            if (currentSQL != null) {

                if (currentSQL.SQLInfoList.ContainsKey(this.StatisticsUtil.DatabaseColumn))
                {
                    eventData.SetDatabase = currentSQL.SQLInfoList[this.StatisticsUtil.DatabaseColumn];
                }
                else
                {
                    if (currentSQL.SQLKeyList.ContainsKey(this.StatisticsUtil.DatabaseColumn))
                    {
                        eventData.SetDatabase = currentSQL.SQLKeyList[this.StatisticsUtil.DatabaseColumn];
                    }
                }
            }

            eventData.SetSchema = this.CurrentSet.Set.SourceSchema;

            // The text always comes from the main editor pane, even when the command is raised
            // from the parent text pane that shares it.
            eventData.SQLText = this.FSQLTextEditorViewModel.Value.SQLText;

            IntegrationService.Instance.Integrate(WorkflowControllerCommandType.SendToLabPlanControl, eventData);

        }

        /// <summary>
        /// Same steps as the plan control handler: profile, database lookup in SQLInfoList and then
        /// SQLKeyList, schema and the main editor's text. Only the data type and the SendToLab
        /// workflow command differ.
        /// </summary>
        private void SendSQLToOptimizeRewriteCommandCommandHandle(object aSQLText) {

            WFSSQLToLab eventData = new WFSSQLToLab();

            eventData.ConnectionProfile = this.CurrentSet.Set.SourceConnectioonProfile;

            BaseSQL currentSQL = this.FSQLDetailDataModel.CurrentSQL;
            // Input database can be dbobject as well, for example, source is DMVs
            if (currentSQL != null) {

                if (currentSQL.SQLInfoList.ContainsKey(this.StatisticsUtil.DatabaseColumn))
                {
                    eventData.SetDatabase = currentSQL.SQLInfoList[this.StatisticsUtil.DatabaseColumn];
                }
                else
                {
                    if (currentSQL.SQLKeyList.ContainsKey(this.StatisticsUtil.DatabaseColumn))
                    {
                        eventData.SetDatabase = currentSQL.SQLKeyList[this.StatisticsUtil.DatabaseColumn];
                    }
                }
            }

            eventData.SetSchema = this.CurrentSet.Set.SourceSchema;

            eventData.SQLText = this.FSQLTextEditorViewModel.Value.SQLText;

            IntegrationService.Instance.Integrate(WorkflowControllerCommandType.SendToLab, eventData);
        }

        /// <summary>
        /// Reacts to two properties of the SQL list pane. When the selected child SQL changes on a
        /// batch or object page, the child's details are requested as SQLListInBatch or
        /// SQLListInObject. The reply then highlights that child inside the parent text in the main
        /// editor. When the percentage view changes, the grid is rebound and the new mode is stored
        /// and sent to the engine.
        /// </summary>
        private void SQLListViewModelPropertyChanged(Object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == "SelectedSQL") {
                WorkloadSQL sql = this.FSQLListViewModel.Value.SelectedSQL as WorkloadSQL;

                if (sql != null) {
                    switch (this.FSQLDetailDataModel.SQLType) {
                    case SQLDetailType.Batch:
                            this.SendLoadDetailEngineCommand(SQLDetailType.SQLListInBatch, sql.ID);
                        break;
                    case SQLDetailType.Object:
                        this.SendLoadDetailEngineCommand(SQLDetailType.SQLListInObject, sql.ID);
                        break;
                    }
                }
            } else if (e.PropertyName == "SelectedPercentageView") {
                // Rebinding recomputes the child percentages for the new view type before the mode
                // is stored; FCurrentDisplayObject may still be null, in which case
                // BindingDisplaySQLList returns without binding.
                this.BindingDisplaySQLList(this.FCurrentDisplayObject, this.FSQLDetailDataModel.SQLType);
                // The mode is stored per page, so a batch page and an object page each remember
                // their own list display mode.
                this.CurrentSet.Set.SetChartOptionDictionary[this.FCurrentDisplayPage].DetailGridDisplayMode = this.FSQLListViewModel.Value.SelectedPercentageView.ViewType;
                this.ModifyChartSetting(new ObservableCollection<Set>() { this.CurrentSet.Set });

                this.UpdataGridSetting(false);
            }
        }

        /// <summary>
        /// Selects in each visible grid the percentage option whose type equals the mode stored for
        /// FCurrentDisplayPage. When isRemoveEvent is true the listeners are detached around the
        /// selection, and the finally block attaches them again. The Complete branches of
        /// DoEngineRequestHandle pass true; callers that already detached the listeners, or the
        /// handlers themselves, pass false.
        /// </summary>
        private void UpdataGridSetting(Boolean isRemoveEvent) {
            try {
                if (isRemoveEvent) {
                    this.RemoveWeakEventListener(this.FSQLListViewModel.Value, this.SQLListViewModelPropertyChanged);
                    this.RemoveWeakEventListener(this.FStatisticsViewModel.Value, this.FStatisticsViewModePropertyChanged);
                }

                
                if (this.FSQLListViewModel.Value.Workspace.IsVisible) {
                    // First throws InvalidOperationException if the stored mode is not in the
                    // list. For example, ClockTotalInBatch stored for the batch page is found
                    // among the five batch options. The hidden list pane is skipped, so SQL pages
                    // never look it up.
                    this.FSQLListViewModel.Value.SelectedPercentageView = this.FSQLListViewModel.Value.PercentageViewList.First(
                        p => p.ViewType == this.CurrentSet.Set.SetChartOptionDictionary[this.FCurrentDisplayPage].DetailGridDisplayMode);
                }

                if (this.FStatisticsViewModel.Value.Workspace.IsVisible) {
                    this.FStatisticsViewModel.Value.SelectedPercentageView = this.FStatisticsViewModel.Value.PercentageViewList.First(
                        p => p.ViewType == this.CurrentSet.Set.SetChartOptionDictionary[this.FCurrentDisplayPage].StatisticGridDisplayMode);
                }
                 
            }
            finally {
                if (isRemoveEvent) {
                    this.AddWeakEventListener(this.FSQLListViewModel.Value, this.SQLListViewModelPropertyChanged);
                    this.AddWeakEventListener(this.FStatisticsViewModel.Value, this.FStatisticsViewModePropertyChanged);
                }
            }
        }

        /// <summary>
        /// Sends the changed chart options of the given sets to the engine; a null or empty list
        /// sends nothing. IsDispatcher is false, and any reply falls to the default case of
        /// DoEngineRequestHandle, which ignores it.
        /// </summary>
        private void ModifyChartSetting(ObservableCollection<Set> aSetList) {
            if (aSetList != null && aSetList.Count > 0) {

                FindSQLCommandStructure findSQLCommandStructure = new FindSQLCommandStructure {
                    Command = FindSQLCommand.ModifySetChartOption,
                    CommandData = aSetList,
                    IsDispatcher = false,
                    GetXML = this.GetXMLHandle,
                    EngineRequest = this.EngineRequestHandle
                };

                this.FEngineSvr.Value.ExecuteCommnad(findSQLCommandStructure);
            }
        }

        /// <summary>
        /// Works out, for each stat entry of each SQL, its share of the whole set. FindSQLCommon
        /// updates the StatInfo objects themselves, so the grid shows the new values without the
        /// list being replaced. Enumerating aSQls here also runs the deferred query from
        /// BindingDisplaySQLList.
        /// </summary>
        private void CalcPecentageInServer(IEnumerable<WorkloadSQL> aSQls) {

            foreach (BaseSQL sql in aSQls) {
                foreach (StatInfo info in sql.SQLActaulStatList.Values) {
                    FindSQLCommon.CalculatePercentageInServer(info, this.CurrentSet.Set);
                }
            }
        }

        /// <summary>
        /// Same as the set-wide calculation, but each share is taken against FCurrentDisplayObject,
        /// the batch or object shown. With no parent yet, nothing is recalculated.
        /// </summary>
        private void CalcPecentageInObj(IEnumerable<WorkloadSQL> aSQls) {

            if(this.FCurrentDisplayObject == null) {
                return;
            }

            foreach (BaseSQL sql in aSQls) {
                foreach (StatInfo info in sql.SQLActaulStatList.Values) {
                    FindSQLCommon.CalculatePercentageInObj(info, this.FCurrentDisplayObject);
                }
            }
        }

        /// <summary>
        /// Serializes the command data for the engine: a single Set or a collection of Sets goes
        /// through FindSQLXML, anything else through ToString. The result is then wrapped by
        /// AttachtoXMLCommand together with the command.
        /// </summary>
        private string GetXMLHandle(FindSQLCommand aCommand, object aCommandData) {
            string xml = string.Empty;
            string data = string.Empty;

            if (aCommandData is Set) {
                data = FindSQLXML.Write((Set)aCommandData);
            } else if (aCommandData is ObservableCollection<Set>){
                data = FindSQLXML.Write((ObservableCollection<Set>)aCommandData);
            } else {
                data = aCommandData.ToString();
            }        

            xml = FindSQLUtil.AttachtoXMLCommand(aCommand, data);
            return xml;
        }


        /// <summary>
        /// Deal with engine data and refresh ui.
        /// </summary>
        /// <param name="aType">Sync: will u dispatche thread when u request all data , Async: will u dispatcher thread whenreturned data is caching.</param>
        /// <param name="aReturnMessage">return xml string from engine</param>
        private void EngineRequestSync(WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType) {

            // CheckAccess is true on the UI thread, where the reply is handled at once. Otherwise
            // BeginInvoke queues the handler on the UI thread and returns without waiting, so view
            // models are only changed from the UI thread.
            if (this.FSyncSvr.Value.CheckAccess()) {
                this.DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
            } else {
                this.FSyncSvr.Value.BeginInvoke(new Action(() => { this.DoEngineRequestHandle(aCommandData, aReturnMessage, aType); }));
            }
        }

        /// <summary>
        /// Handles each reply message in turn: it parses the message into outSet and branches on
        /// the command of the original request. Content messages carry data; a Complete message
        /// ends a request and reselects the stored grid modes. For example, Run(SQLInBatch, id)
        /// gets a LoadDetailInfoForSQL reply that fills the SQL panes and requests the batch. The
        /// LoadDetailInfoForBatch reply then puts the batch text in the parent pane.
        /// </summary>
        private void DoEngineRequestHandle(WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType) {
            int pos;
            Set outSet;
            TMessageType theType;

            foreach (string returnData in aReturnMessage) {
                // Reset per message so that one message's position, parsed set or type does not
                // carry over to the next.
                pos = -1;
                outSet = null;
                theType = aType;
                FindSQLXML.Read(returnData, out outSet);

                switch (aCommandData.Command) {
                case FindSQLCommand.GetBatchLayoutForSQL:
                    // In a foreach, continue inside a switch moves on to the next message, so
                    // layout replies are parsed and then ignored.
                    continue;
                case FindSQLCommand.LoadDetailInfoForSQL:
                    if (theType == TMessageType.Content && outSet != null && CollectionUtils.HasElement(outSet.SQLs)) {
                        WorkloadSQL updateSQL = outSet.SQLs[0];
                        // When the returned SQL matches an entry of CurrentSet.SQLs, that existing
                        // object is updated in place and used from here on, so grids already bound
                        // to it see the new data. With no match (pos -1), the parsed object is
                        // used as is.
                        pos = this.CurrentSet.SQLs.IndexOf(updateSQL);
                        if (pos != -1) {
                            this.CurrentSet.SQLs[pos].Update(updateSQL);
                            updateSQL = this.CurrentSet.SQLs[pos];
                        }

                        // The update type passed here is the page's own type, so the check in
                        // SetCurrentSQL always passes. On a batch or object page, clicking a child
                        // therefore makes that child the CurrentSQL.
                        this.SetCurrentSQL(this.FSQLDetailDataModel.SQLType, updateSQL);

                        // Only SQL pages fill the plan, text, statistics and information panes; on
                        // batch and object pages the child's reply leaves those panes as they are.
                        switch (this.FSQLDetailDataModel.SQLType) {
                        case SQLDetailType.SQLInBatch:
                        case SQLDetailType.SQLInObject:
                        case SQLDetailType.SQL:
                            this.FExplainPlanViewModel.Value.Xml = updateSQL.ParsedExplainPlan;
                            this.FExplainPlanViewModel.Value.ExecutionPlanXML = updateSQL.XMLPlan;
                            this.FSQLTextEditorViewModel.Value.SQLText = updateSQL.SQLText;
                            this.BindingDisplayStatistics(updateSQL);

                            Dictionary<HtmlPageID, String> informationValue = new Dictionary<HtmlPageID, String>();

                            // The information pane receives one HTML page, the recommendation,
                            // built from the SQL's Classification.
                            informationValue.Add(HtmlPageID.Recommendation, HtmlSQLInfoHelp.ToClassification(updateSQL.Classification));

                            this.FSQLInformationViewModel.Value.SQLInformation = informationValue;
                            break;
                        default:
                            break;
                        }

                        // For an SQL inside a parent, the parent is requested next and the SQL's
                        // span is highlighted in the parent text pane. On batch and object pages
                        // the span is highlighted in the main editor, which holds the parent text.
                        // Both branches set the highlight point and the SQL text to highlight.
                        switch (this.FSQLDetailDataModel.SQLType) {
                        case SQLDetailType.SQLInBatch:
                            // The reply to this nested request goes through the
                            // LoadDetailInfoForBatch branch below, which puts the batch text in
                            // the parent pane.
                            this.SendLoadDetailEngineCommand(SQLDetailType.Batch, updateSQL.RefBatchID);
                            this.FSQLBatchViewModel.Value.HighlightByPoint = this.GetSQLTextHighlightPoint(updateSQL);
                            this.FSQLBatchViewModel.Value.HighlightBySQLText = updateSQL.SQLText;
                            break;
                        case SQLDetailType.SQLInObject:
                            this.SendLoadDetailEngineCommand(SQLDetailType.Object, updateSQL.RefObjectID);
                            this.FSQLBatchViewModel.Value.HighlightByPoint = this.GetSQLTextHighlightPoint(updateSQL);
                            this.FSQLBatchViewModel.Value.HighlightBySQLText = updateSQL.SQLText;
                            break;
                        case SQLDetailType.Batch:
                        case SQLDetailType.Object:
                        case SQLDetailType.SQLListInBatch:
                        case SQLDetailType.SQLListInObject:
                            this.FSQLTextEditorViewModel.Value.HighlightByPoint = this.GetSQLTextHighlightPoint(updateSQL);
                            this.FSQLTextEditorViewModel.Value.HighlightBySQLText = updateSQL.SQLText;
                            break;
                        }

                    } else if (theType == TMessageType.Complete) {
                        // On completion the stored percentage modes are reselected with the
                        // listeners detached, so the handlers do not send ModifySetChartOption
                        // again.
                        this.UpdataGridSetting(true);
                    }
                    break;
                // A batch reply updates the matching entry of CurrentSet.Batchs in place, as for
                // SQLs, and records it as FCurrentDisplayObject. This happens on SQLInBatch pages
                // too, where it feeds the in-batch percentages.
                case FindSQLCommand.LoadDetailInfoForBatch:
                    if (theType == TMessageType.Content && outSet != null && CollectionUtils.HasElement(outSet.Batchs)) {
                        BatchSQL updateSQL = outSet.Batchs[0];
                        pos = this.CurrentSet.Batchs.IndexOf(updateSQL);
                        if (pos != -1) {
                            this.CurrentSet.Batchs[pos].Update(updateSQL);
                            updateSQL = this.CurrentSet.Batchs[pos];
                        }

                        // Changes CurrentSQL only on a batch page; on an SQLInBatch page the SQL
                        // stays current.
                        this.SetCurrentSQL(SQLDetailType.Batch, updateSQL);
                        this.FCurrentDisplayObject = updateSQL;


                        switch (this.FSQLDetailDataModel.SQLType) {
                        case SQLDetailType.SQLInBatch:
                            this.FSQLBatchViewModel.Value.SQLText = updateSQL.SQLText;
                            break;
                        case SQLDetailType.Batch:
                            this.FSQLTextEditorViewModel.Value.SQLText = updateSQL.SQLText;

                            // The editor's no-SQL panel is allowed only for SQL Profiler sources,
                            // when the batch has no child SQL IDs.
                            if(this.CurrentSet != null && this.CurrentSet.Set.SSourceType == SourceType.SQLProfiler && !CollectionUtils.HasElement(updateSQL.SQLsID)) {
                                this.FSQLTextEditorViewModel.Value.AllowNoSQLYellowPanel = true;
                            } else {
                                this.FSQLTextEditorViewModel.Value.AllowNoSQLYellowPanel = false;
                            }

                            // SQLInBatch is the type SendLoadSQLListEngineCommand accepts for
                            // batches. On the first reply IsSQLListLoaded is false, so this sends
                            // the child request. The flag is set right after that, so a later
                            // reply for the same batch binds the grids directly.
                            this.BindingDisplay(updateSQL, SQLDetailType.SQLInBatch);
                            updateSQL.IsSQLListLoaded = true;
                            break;
                        default:
                            break;
                        }
                    } else if (theType == TMessageType.Complete) {
                        this.UpdataGridSetting(true);
                    }
                    break;
                // Mirrors the batch branch for database objects: the in-place update in
                // CurrentSet.DBObjs, CurrentSQL only on an object page, the parent pane on
                // SQLInObject pages, and the editor plus child list on object pages.
                case FindSQLCommand.LoadDetailInfoForDBObject:
                    if (theType == TMessageType.Content && outSet != null && CollectionUtils.HasElement(outSet.DBObjs)) {
                        DBObject updateSQL = outSet.DBObjs[0];
                        pos = this.CurrentSet.DBObjs.IndexOf(updateSQL);
                        if (pos != -1) {
                            this.CurrentSet.DBObjs[pos].Update(updateSQL);
                            updateSQL = this.CurrentSet.DBObjs[pos];
                        }

                        this.SetCurrentSQL(SQLDetailType.Object, updateSQL);
                        this.FCurrentDisplayObject = updateSQL;

                        switch (this.FSQLDetailDataModel.SQLType) {
                        case SQLDetailType.SQLInObject:
                            this.FSQLBatchViewModel.Value.SQLText = updateSQL.SQLText;
                            break;
                        case SQLDetailType.Object:
                            this.FSQLTextEditorViewModel.Value.SQLText = updateSQL.SQLText;

                            if (this.CurrentSet != null && this.CurrentSet.Set.SSourceType == SourceType.SQLProfiler && !CollectionUtils.HasElement(updateSQL.SQLsID)) {
                                this.FSQLTextEditorViewModel.Value.AllowNoSQLYellowPanel = true;

                            } else {
                                this.FSQLTextEditorViewModel.Value.AllowNoSQLYellowPanel = false;
                            }

                            this.BindingDisplay(updateSQL, SQLDetailType.SQLInObject);
                            updateSQL.IsSQLListLoaded = true;
                            break;
                        default:
                            break;
                        }
                    } else if (theType == TMessageType.Complete) {
                        this.UpdataGridSetting(true);
                    }

                    break;
                // Content messages merge the returned child SQLs into the current set; a message
                // without SQLs is skipped. Complete rebinds the list and statistics, but only if
                // the parent in the request, Batchs[0], still has the ID of FCurrentDisplayObject.
                // A reply for an earlier parent therefore does not overwrite what is shown now.
                case FindSQLCommand.LoadDetailInfoForNMRSQL:
                    switch (theType) {
                    case TMessageType.Content:
                        FindSQLXML.Read(returnData, out outSet);

                        if (!CollectionUtils.HasElement(outSet.SQLs)) {
                            continue;
                        }

                        this.CurrentSet.Set.Merge(outSet);
                        break;

                    case TMessageType.Complete:
                        var idSQL = ((Set)aCommandData.CommandData).Batchs[0];
                        if (this.FCurrentDisplayObject.ID == idSQL.ID) {
                            switch (this.FSQLDetailDataModel.SQLType) {
                            case SQLDetailType.Batch:
                                // By now IsSQLListLoaded is true, so BindingDisplay binds the
                                // child list and statistics instead of sending another request.
                                this.BindingDisplay(this.FCurrentDisplayObject, SQLDetailType.SQLInBatch);
                                break;
                            case SQLDetailType.Object:
                                this.BindingDisplay(this.FCurrentDisplayObject, SQLDetailType.SQLInObject);
                                break;
                            default:
                                break;
                            }
                        }
                        break;
                    default:
                        break;
                    }
                    break;
                default:
                    break;
                }
            }
        }

        /// <summary>
        /// Replaces CurrentSQL only when the update type equals the page type. For example, a Batch
        /// reply on an SQLInBatch page leaves the SQL as CurrentSQL, while the same reply on a
        /// Batch page makes the batch current.
        /// </summary>
        private void SetCurrentSQL(SQLDetailType aUpdateType, BaseSQL aSQL) {
            if (aUpdateType == this.FSQLDetailDataModel.SQLType) {
                this.FSQLDetailDataModel.CurrentSQL = aSQL;
            }
        }

        /// <summary>
        /// Requests the child SQLs the first time a parent is shown; once its list is loaded, binds
        /// the child list and the parent's statistics straight away.
        /// </summary>
        private void BindingDisplay(BatchSQL aSQL, SQLDetailType aSQLType) {

            if (!aSQL.IsSQLListLoaded) {
                this.SendLoadSQLListEngineCommand(aSQLType, aSQL);
            } else {
                this.BindingDisplaySQLList(aSQL, aSQLType);
                this.BindingDisplayStatistics(aSQL);
            }
        }

        /// <summary>
        /// Binds the child SQLs of a batch or object to the list grid; a null parent does nothing.
        /// The columns are built once after each Clear: a "SQL" hyperlink column that opens a
        /// child's details, followed by columns generated for the parent type and source. The
        /// children are the set's SQLs whose IDs appear in the parent's SQLsID, or none when SQLsID
        /// is null.
        /// </summary>
        private void BindingDisplaySQLList(BatchSQL aSQL, SQLDetailType aSQLType) {

            if (aSQL == null) {
                return;
            }

            if (this.FSQLListViewModel.Value.SQLGridColumns == null) {
                ObservableCollection<ColumnDataModel> columns = new ObservableCollection<ColumnDataModel> {
                        new HyperlinkColumnDataModel() {Header = "SQL", FieldName = "SQLNameObj", ViewDetailCommand = this.FViewSQLDetailCmd}
                    };

                columns.AddRange(FindSQLCommon.CreateColumnForBaseSQL(aSQL, aSQLType, this.CurrentSet.Set.SSourceType));


                this.FSQLListViewModel.Value.SQLGridColumns = columns;
            }

            if (aSQL.SQLsID != null) {
                this.FSQLsForGrid = this.CurrentSet.SQLs.Where(sql => aSQL.SQLsID.Contains(sql.ID));

                // Percentages are recalculated for the selected view: set-wide for ClockCPU and
                // ClockTotal, parent-relative for the four in-batch and in-object types. None
                // recalculates nothing. SelectedPercentageView must already be set, so
                // GenarateViewContent and the reselection have to run before a parent is bound.
                switch (this.FSQLListViewModel.Value.SelectedPercentageView.ViewType) {
                case PercentageViewType.ClockCPU:
                case PercentageViewType.ClockTotal:
                    this.CalcPecentageInServer(this.FSQLsForGrid);
                    break;
                case PercentageViewType.ClockCPUInBatch:
                case PercentageViewType.ClockCPUInObject:
                case PercentageViewType.ClockTotalInBatch:
                case PercentageViewType.ClockTotalInObject:
                    this.CalcPecentageInObj(this.FSQLsForGrid);
                    break;
                }
            } else {
                this.FSQLsForGrid = null;
            }

            this.FSQLListViewModel.Value.SQLList = this.FSQLsForGrid;

            FindSQLCommon.UpdatePercentageColumnViewStyle(this.FSQLListViewModel.Value, PercentageViewType.None);
            FindSQLCommon.UpdatePercentageColumnViewStyle(this.FSQLListViewModel.Value);

            // Loads the list pane's layout saved under the layout name ShowHideUI set for this
            // detail type.
            this.FSQLListViewModel.Value.LoadLayout();
        }

        /// <summary>
        /// Fills the statistics grid for one SQL, batch or object. Its columns are built from the
        /// first item shown after a Clear and then reused. The data rows are rebuilt on each call
        /// from the item, the statistics helper, the source type and the set.
        /// </summary>
        private void BindingDisplayStatistics(BaseSQL aSQL) {
            if (this.FStatisticsViewModel.Value.SQLGridColumns == null) {
                ObservableCollection<ColumnDataModel> columns = new ObservableCollection<ColumnDataModel>();

                FindSQLCommon.CreateStatisticsColumnList(aSQL, this.FStatisticsUtil, out columns);

                this.FStatisticsViewModel.Value.SQLGridColumns = columns;
            }

            ObservableCollection<DummySQL> sqlDataList;

            FindSQLCommon.CreateStatisticsDataList(aSQL, this.FStatisticsUtil, this.CurrentSet.SSourceType, out sqlDataList, this.CurrentSet.Set);

            this.FStatisticsViewModel.Value.SQLList = sqlDataList;

            FindSQLCommon.UpdatePercentageColumnViewStyle(this.FStatisticsViewModel.Value);
            this.FStatisticsViewModel.Value.LoadLayout();
        }

        /**
         *  This method is using to get sql's phychological text position for highlighing.
         *  We dont use SQLTextOffsetStart/SQLTextOffsetStart directly cause its string.Empty when u at SQL detail page.
         */
        private Point GetSQLTextHighlightPoint(BaseSQL aSQL) {
            // The start offset is read from SQLKeyList under StartOffsetColumn and reduced by one.
            // Double.Parse throws when the value is empty or not a number, and the lookup throws
            // when the key is missing.
            Point point = new Point {
                X = Double.Parse(aSQL.SQLKeyList[this.StatisticsUtil.StartOffsetColumn]) - 1
            };

            // With an end offset column the end comes from SQLKeyList. Without one it is the start
            // plus the text length; for example, a start of "11" and a 20-character text give X 10
            // and Y 30.
            if (!String.IsNullOrWhiteSpace(this.StatisticsUtil.EndOffsetColumn)) {
                point.Y = Double.Parse(aSQL.SQLKeyList[this.StatisticsUtil.EndOffsetColumn]);
            } else { // for DMV
                point.Y = point.X + aSQL.SQLText.Length;
            }

            return point;
        }


        /// <summary>
        /// Every command built here names this method as its reply callback; it only forwards to
        /// EngineRequestSync, which moves the work onto the UI thread.
        /// </summary>
        private void EngineRequestHandle(WPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType) {
            this.EngineRequestSync(aCommandData, aReturnMessage, aType);
        }

        /// <summary>
        /// Picks the main view's help topic from the detail type and the set's source type. Sources
        /// other than PerformanceSet and SQLProfiler leave the previous topic in place.
        /// </summary>
        private void AssociateHelpTopicForSQL(SQLDetailType aType) {
            switch (aType) {
            case SQLDetailType.SQL:
            case SQLDetailType.SQLInBatch:
            case SQLDetailType.SQLInObject:
                if (this.CurrentSet.SSourceType == SourceType.PerformanceSet) {
                    this.FMainViewModel.Value.HelpTopic = "SQL_Details_Page";
                } else if (this.CurrentSet.SSourceType == SourceType.SQLProfiler) {
                    this.FMainViewModel.Value.HelpTopic = "SQL_Details_Page_SQLTrace";
                }
                break;
            case SQLDetailType.Batch:
            case SQLDetailType.SQLListInBatch:
                if (this.CurrentSet.SSourceType == SourceType.PerformanceSet) {
                    this.FMainViewModel.Value.HelpTopic = "Batch_Details_Page";
                } else if (this.CurrentSet.SSourceType == SourceType.SQLProfiler) {
                    this.FMainViewModel.Value.HelpTopic = "Batch_Details_Page_SQLTrace";
                }
                break;
            case SQLDetailType.Object:
            case SQLDetailType.SQLListInObject:
                if (this.CurrentSet.SSourceType == SourceType.PerformanceSet) {
                    this.FMainViewModel.Value.HelpTopic = "Database_Object_Details_Page";
                } else if (this.CurrentSet.SSourceType == SourceType.SQLProfiler) {
                    this.FMainViewModel.Value.HelpTopic = "Database_Object_Details_Page_SQLTrace";
                }
                break;
            }
        }

        #endregion Methods

        #region The command handle of controller.
        /// <summary>
        /// Clears pane contents and grid columns when the base controller reports a new current
        /// set. Run also calls Clear itself after choosing the page.
        /// </summary>
        protected override void OnCurrentSetChanged() {
            this.Clear();
        }

        #endregion The user's action handle of controller.

        #region IController Members

        /// <summary>
        /// Adds each pane's view to the main view's list unless it is already there, so repeated
        /// calls add no duplicates. It then gives both text panes the two optimize commands and
        /// gives the parent pane the view-parent command. Finally it attaches the property-change
        /// listeners, which GenarateViewContent and UpdataGridSetting later detach and attach
        /// again.
        /// </summary>
        public void Initialize() {

            // Add UI
            if (!this.FMainViewModel.Value.SQLDetailsViews.Contains(this.FExplainPlanViewModel.Value.View)) {
                this.FMainViewModel.Value.SQLDetailsViews.Add(this.FExplainPlanViewModel.Value.View);
            }

            if (!this.FMainViewModel.Value.SQLDetailsViews.Contains(this.FSQLTextEditorViewModel.Value.View)) {
                this.FMainViewModel.Value.SQLDetailsViews.Add(this.FSQLTextEditorViewModel.Value.View);
            }

            if (!this.FMainViewModel.Value.SQLDetailsViews.Contains(this.FSQLListViewModel.Value.View)) {
                this.FMainViewModel.Value.SQLDetailsViews.Add(this.FSQLListViewModel.Value.View);
            }

            if (!this.FMainViewModel.Value.SQLDetailsViews.Contains(this.FStatisticsViewModel.Value.View)) {
                this.FMainViewModel.Value.SQLDetailsViews.Add(this.FStatisticsViewModel.Value.View);
            }

            if (!this.FMainViewModel.Value.SQLDetailsViews.Contains(this.FSQLInformationViewModel.Value.View)) {
                this.FMainViewModel.Value.SQLDetailsViews.Add(this.FSQLInformationViewModel.Value.View);
            }

            if (!this.FMainViewModel.Value.SQLDetailsViews.Contains(this.FSQLBatchViewModel.Value.View)) {
                this.FMainViewModel.Value.SQLDetailsViews.Add(this.FSQLBatchViewModel.Value.View);
            }

            this.FSQLTextEditorViewModel.Value.SendSQLToOptimizePlanControlCommand = this.FSendSQLToOptimizePlanControlCommand;
            this.FSQLTextEditorViewModel.Value.SendSQLToOptimizeRewriteCommand = this.FSendSQLToOptimizeRewriteCommand;

            this.FSQLBatchViewModel.Value.SendSQLToOptimizePlanControlCommand = this.FSendSQLToOptimizePlanControlCommand;
            this.FSQLBatchViewModel.Value.SendSQLToOptimizeRewriteCommand = this.FSendSQLToOptimizeRewriteCommand;

            this.FSQLBatchViewModel.Value.ViewParentDetailCommand = this.FViewParentDetailCmd;

            this.FExplainPlanViewModel.Value.HelpTopic = "Find_SQL_About_Execution_Plan";

            this.AddWeakEventListener(this.FSQLListViewModel.Value, this.SQLListViewModelPropertyChanged);
            this.AddWeakEventListener(this.FStatisticsViewModel.Value, this.FStatisticsViewModePropertyChanged);
        }

        // aID can be DMVs SQL Hash, SQLText
        public void Run(SetDataModel aCurrentSet, SQLDetailType aType, string aID) {
            // Must come before CurrentSet and the layout names change, so the layouts are saved
            // under the names of the page being left.
            this.StorePreLayout();


            this.CurrentSet = aCurrentSet;

            this.AssociateHelpTopicForSQL(aType);

            // The page key picks which entry of SetChartOptionDictionary stores the grid modes.
            // All three SQL types share DetailsPage. SQLListInBatch, SQLListInObject and any other
            // type throw NotImplementedException, after the layouts are saved and CurrentSet is
            // set.
            switch (aType) {
            case SQLDetailType.SQL:
            case SQLDetailType.SQLInBatch:
            case SQLDetailType.SQLInObject:
                this.FCurrentDisplayPage = SummaryPage.DetailsPage;
                break;
            case SQLDetailType.Batch:
                this.FCurrentDisplayPage = SummaryPage.DetailsBatchPage;
                break;
            case SQLDetailType.Object:
                this.FCurrentDisplayPage = SummaryPage.DetailsObjectPage;
                break;
            default:
                throw new NotImplementedException("Have to review the mapping.");
            }

            this.Clear();



            // SQLType must be set before any reply arrives, because DoEngineRequestHandle and
            // SetCurrentSQL branch on it.
            this.FSQLDetailDataModel.SQLType = aType;
            this.FSQLDetailDataModel.SQLID = aID;

            // The statistics helper is resolved from the container with the set's SourceType. It
            // has to be set before ShowHideUI, whose GenarateViewContent reads its percentage
            // captions.
            this.FStatisticsUtil = this.FContainer.GetExportedValue<FindSQLBaseStatUtilProxy>(this.CurrentSet.SourceType).StatisticsUtil;
            this.ShowHideUI(aType);

            IFindSQLMainService mainSvr = this.FContainer.GetExportedValue<IFindSQLMainService>();

            // The details view is shown before the load request is sent, so the cleared panes are
            // visible while the engine works.
            mainSvr.ContentView = this.FMainViewModel.Value.View;

            this.SendLoadDetailEngineCommand(aType, aID);
        }

        /// <summary>
        /// Releases each pane view model export back to the container and sets its field to null.
        /// The synchronization and engine services are left as they are. Any later use of a pane
        /// field, including by a pending engine reply, finds null.
        /// </summary>
        public void Shutdown() {
            this.FContainer.ReleaseExport(this.FMainViewModel);
            this.FMainViewModel = null;

            this.FContainer.ReleaseExport(this.FExplainPlanViewModel);
            this.FExplainPlanViewModel = null;

            this.FContainer.ReleaseExport(this.FSQLTextEditorViewModel);
            this.FSQLTextEditorViewModel = null;

            this.FContainer.ReleaseExport(this.FSQLListViewModel);
            this.FSQLListViewModel = null;

            this.FContainer.ReleaseExport(this.FStatisticsViewModel);
            this.FStatisticsViewModel = null;

            this.FContainer.ReleaseExport(this.FSQLInformationViewModel);
            this.FSQLInformationViewModel = null;

            this.FContainer.ReleaseExport(this.FSQLBatchViewModel);
            this.FSQLBatchViewModel = null;
        }

        #endregion

        /// <summary>
        /// When the statistics grid's percentage view changes, its column styles are updated right
        /// away. The new mode is then stored as the page's StatisticGridDisplayMode, sent to the
        /// engine and reselected. Unlike the list handler, the statistics rows are not rebuilt
        /// here.
        /// </summary>
        private void FStatisticsViewModePropertyChanged(Object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName == "SelectedPercentageView") {
                FindSQLCommon.UpdatePercentageColumnViewStyle(this.FStatisticsViewModel.Value);

                this.CurrentSet.Set.SetChartOptionDictionary[this.FCurrentDisplayPage].StatisticGridDisplayMode = this.FStatisticsViewModel.Value.SelectedPercentageView.ViewType;
                this.ModifyChartSetting(new ObservableCollection<Set>() { this.CurrentSet.Set });

                this.UpdataGridSetting(false);
            }
        }
    }
}
