/*
 * Runs the classification page of the SQL finder: it asks the engine for a set's classification
 * and rule summaries, shows them as a filter, and fills a grid with the statements that match the
 * selected classifications or rules. Run resets the page and asks for the summaries, unless the
 * set already carries filter settings. Engine replies come in through EngineRequestHandle, are
 * moved onto the UI thread, and are handled by command and message type. When the summary load
 * completes, the filter lists are merged and their selection is restored from the saved settings
 * or from a clicked dashboard chart slice, and then the matching statements are loaded into the
 * grid. Closing the filter popup after changing the selection saves it with a modify command and
 * rebuilds the grid. Initialize must run before Run, because it binds the lists, commands,
 * statistics helper and listeners that the later steps use.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Waf.Foundation;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.Integration;
using ZenmeMex.Common.Foundation.Collections;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.Common.Business.StatusBar;
using System.Waf.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
    /// <summary>
    /// Exported as non-shared, so each import gets its own controller and every field below holds
    /// the state of one page instance only.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    class SQLClassificationController : BaseSQLResultController, IDetailPageInterface
    {
        /************/
        /** Import **/
        /************/

        #region Import

        [Import(typeof (IFindSQLMainService))]
        IFindSQLMainService FMainService;

        #endregion

        /*************/
        /** Members **/
        /*************/

        #region Members

        private readonly CompositionContainer FContainer;
        /// <summary>
        /// Lazily resolved filter view model; Shutdown releases the export and sets this field to
        /// null, so any later access to Value fails.
        /// </summary>
        private Lazy<SQLClassificationViewModel> FSQLClassificationViewModel;
        /// <summary>
        /// Detail controller that shows the focused grid row; this class clears it, starts it in
        /// Run, and disconnects and reconnects its selection service while the grid list is
        /// rebuilt.
        /// </summary>
        FSDetailController FSQLDetailController;
        private Lazy<SQLListViewModel> FSQLListViewModel;
        /// <summary>
        /// Grid source bound as SQLList in Initialize; it is refilled on each filter change and
        /// searched by ID when a statement's text reply arrives.
        /// </summary>
        readonly ObservableRangeCollection<BaseSQL> FSQLListForGrid;
        /// <summary>
        /// Resolved in Initialize for the page's source type; SendToUIA needs its DatabaseColumn,
        /// so it is null and unusable before Initialize.
        /// </summary>
        IFindSQLBaseStatUtil FStatisticsUtil;

        /// <summary>
        /// Bound to the view's toggle between the classification and rule filter pages.
        /// </summary>
        private readonly DelegateCommand FViewTypeChangeCommand;
        /// <summary>
        /// Bound to the grid's send-to-UIA button; it acts only on the focused row.
        /// </summary>
        private readonly DelegateCommand FSendToUIACommand;

        /// <summary>
        /// Filter lists bound once in Initialize; Run clears them rather than replacing them, so
        /// the bindings stay valid across runs.
        /// </summary>
        private ObservableCollection<ClassificationSummary> FClassificationSummaryList;
        private ObservableCollection<RuleSummary> FRuleSummaryList;

        //Dashboard
        private DashboardChartPercentageDataModel FClickChartPieDataModel;

        /// <summary>
        /// Used by the Text column's lookup editor to fetch full statement text on demand.
        /// </summary>
        private readonly DelegateCommand FViewQueryTextDetailCommand;

        /// <summary>
        /// False while the grid shows only the default columns built from the dummy SQL; it becomes
        /// true once the first loaded statement has shaped the layout, and goes back to false when
        /// the source type changes.
        /// </summary>
        private bool FIsGirdStatColumnBuilded;
        /// <summary>
        /// Most recent detail-load command; it is marked out of date when a newer load replaces it.
        /// </summary>
        private FindSQLCommandStructure FCurrentLoadSQLListCommand;
        /// <summary>
        /// Engine and UI-thread services are resolved lazily from the container and used for every
        /// command and reply.
        /// </summary>
        private readonly Lazy<IEngineControllerService> FEngineSvr;
        private readonly Lazy<ISynchronizationService> FSyncSvr;
        /// <summary>
        /// Source type recorded by the last Run; OnCurrentSetChanged compares it with the new set's
        /// source type.
        /// </summary>
        private SourceType FCurrentSourceType;

        #endregion

        /*****************/
        /** Constructor **/
        /*****************/

        #region Constructor

        [ImportingConstructor]
        public SQLClassificationController(CompositionContainer aContainer, FSDetailController aController, Lazy<SQLClassificationViewModel> aClassificationViewModel)
        {
            // Stores the imported collaborators and creates the lists and commands up front, so
            // the readonly command fields exist before Initialize binds them to the views.
            FContainer = aContainer;
            FSQLClassificationViewModel = aClassificationViewModel;
            FSQLDetailController = aController;

            //Initialize View Models
            FSQLListViewModel = FContainer.GetExport<SQLListViewModel>();
            //Initialize List
            FSQLListForGrid = new ObservableRangeCollection<BaseSQL>();

            //Get Services
            FSyncSvr = FContainer.GetExport<ISynchronizationService>();
            // The engine service runs every command below; each command's reply comes back through
            // EngineRequestHandle.
            FEngineSvr = FContainer.GetExport<IEngineControllerService>();

            //Classification List
            FClassificationSummaryList = new ObservableCollection<ClassificationSummary>();
            FRuleSummaryList = new ObservableCollection<RuleSummary>();

            // Each command is wired to a handler in this class: text detail, filter page toggle,
            // and send to UIA.
            FViewQueryTextDetailCommand = new DelegateCommand(ViewQueryTextDetailCommandHandle);
            FViewTypeChangeCommand = new DelegateCommand(ViewSQLTypeChange);
            FSendToUIACommand = new DelegateCommand(SendToUIA);
        }
        #endregion

        /*************/
        /** Methods **/
        /*************/

        #region Methods

        private void SendToUIA()
        {
            // Does nothing without a focused row; the focused item is passed on through an as-cast
            // to WorkloadSQL, so other BaseSQL types arrive as null.
            if (FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL != null)
            {
                // A one-item workload list, so the XML written below describes only the focused
                // statement.
                WorkloadSQLs FSelectSQLsToUIA  =  new WorkloadSQLs();
                FSelectSQLsToUIA.Add(FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL as WorkloadSQL);


                var AWFSJobToUIA = new WFSJobToUIA();
                AWFSJobToUIA.StatsXML = FindSQLXML.Write(FSelectSQLsToUIA);
                // Connection profile and parsing user come from the current set, not from the
                // statement.
                AWFSJobToUIA.ConProfile = CurrentSet.Set.SourceConnectioonProfile;


                // Finds the focused statement again in the set's list by ID to read its database
                // value; if it is not found, the parsing database is an empty string.
                WorkloadSQL aFocusSQL = CurrentSet.SQLs.FirstOrDefault(s => s.ID == FSelectSQLsToUIA[0].ID);
                if (aFocusSQL != null)
                {
                    // The database column key depends on the source type, which is why
                    // FStatisticsUtil must be resolved first.
                    AWFSJobToUIA.ParsingDatabase = aFocusSQL.SQLInfoList[FStatisticsUtil.DatabaseColumn];
                }
                else
                {
                    AWFSJobToUIA.ParsingDatabase = string.Empty;
                }
                AWFSJobToUIA.ParsingUser = CurrentSet.Set.SourceSchema;
                AWFSJobToUIA.SourceModule = TBaseCommon.ProductModule.FindSQL;


                // Hands the job to the shared integration service as a SendToUIA workflow command.
                IntegrationService.Instance.Integrate(WorkflowControllerCommandType.SendToUIA, AWFSJobToUIA);
            }
        }

        /// <summary>
        /// Handles the Text column's view-detail request. It stops when the argument is null or
        /// when the statement already has its text. Otherwise it sends a fetch whose reply fills
        /// SQLText on the grid row.
        /// </summary>
        private void ViewQueryTextDetailCommandHandle(object aData)
        {
            if (aData is null)
                return;
            var aSQL = aData as BaseSQL;
            if (!string.IsNullOrEmpty(aSQL.SQLText))
                return;

            // The request set carries only the set ID and one ID-only stub statement, so the
            // engine gets just the key it needs.
            var aLoadSet = new Set() { ID = CurrentSet.Set.ID };
            var LSets = new ObservableCollection<Set>();

            FindSQLCommandStructure Command = new FindSQLCommandStructure()
            {
                CommandData = LSets,
                IsDispatcher = true,
                GetXML = GetXMLHandle,
                EngineRequest = EngineRequestHandle
            };

            // Only WorkloadSQL rows set the command and the stub statement; other types send the
            // request with neither.
            if (aData is WorkloadSQL)
            {
                Command.Command = FindSQLCommand.FINDSQL_GET_WORKLOAD_SQL_TEXT;
                aLoadSet.SQLs.Add(new WorkloadSQL() { ID = aSQL.ID });
            }

            LSets.Add(aLoadSet);

            // The reply (FINDSQL_GET_WORKLOAD_SQL_TEXT Complete) writes the text into the grid
            // statement with the returned ID.
            FEngineSvr.Value.ExecuteCommnad(Command);
        }

        /// <summary>
        /// Flips between the classification and rule filter pages; any other filter type is left as
        /// it is.
        /// </summary>
        private void ViewSQLTypeChange()
        {
            switch (FSQLClassificationViewModel.Value.FilterPageType)
            {
                case TFilterType.ClassificationType:
                    FSQLClassificationViewModel.Value.FilterPageType = TFilterType.RuleType;
                    break;
                case TFilterType.RuleType:
                    FSQLClassificationViewModel.Value.FilterPageType = TFilterType.ClassificationType;
                    break;
            }
        }

        /// <summary>
        /// A new source type brings a different statistics column set, so the built-columns flag is
        /// reset to force default columns and a later rebuild.
        /// </summary>
        protected override void OnCurrentSetChanged()
        {
            base.OnCurrentSetChanged();
            if (CurrentSet.Set.SSourceType != FCurrentSourceType)
            {
                FIsGirdStatColumnBuilded = false;
            }
            // Layout name is looked up by the set's source type and the classification-summary
            // layout kind, and cast to string.
            FSQLListViewModel.Value.CustomLayoutName = (string)SQLListViewModel.LayoutFiles[CurrentSet.Set.SSourceType][SQLListLayoutFileType.Classification_Summary_SQL];
        }
       
        /// <summary>
        /// Order matters: the set and the clicked chart slice (null when not opened from a chart)
        /// are stored first, the old data is cleared, and then the summary load starts. Its
        /// completion decides the filter selection.
        /// </summary>
        public void Run(SetDataModel aSetDataModel, DashboardChartPercentageDataModel aClickCell)
        {
            CurrentSet = aSetDataModel;
            FClickChartPieDataModel = aClickCell;
            FCurrentSourceType = CurrentSet.Set.SSourceType;
            // Only the contents are cleared, because Initialize bound these same instances to the
            // view model.
            FClassificationSummaryList.Clear();
            FRuleSummaryList.Clear();
            // ClearData also restores the default columns when the flag says the layout is not
            // built.
            ClearData();
            SendCmdLoadClassification();
            FSQLDetailController.Run(CurrentSet, SummaryPage.Classification, this);
        }

        /// <summary>
        /// Shows the filtered count against the set's total; for example, two selected
        /// classifications listing 30 and 12 statements put 42 beside NumOfTotalSQL.
        /// </summary>
        void UpdateFilterHeaderValue()
        {
            var aSQLCount = CurrentSet.Set.DashBoardClassificationSummary.NumOfTotalSQL;
            var aFilteredSQLCount = GetFilterSQLListByFilterCondition().Count;
            FSQLClassificationViewModel.Value.FilterHeaderValue = string.Format(rcString.str_FilterHeaderValue, aFilteredSQLCount.ToString(), aSQLCount.ToString());
        }

        /// <summary>
        /// Clears the focus, the grid and the detail pane; the default columns are rebuilt only
        /// while no statement-based layout is in place.
        /// </summary>
        private void ClearData()
        {
            FSQLListViewModel.Value.BaseSQLSelectionService.FocusBaseSQL = null;
            FSQLListForGrid.Clear();
            if (FIsGirdStatColumnBuilded == false)
            {
                //init Grid default statistics columns
                InitializeDefaultColumns(CurrentSet.Set.SSourceType);
            }
            FSQLDetailController.ClearData();
        }

        /// <summary>
        /// When the set already carries filter settings, the completion path runs at once from the
        /// data stored on the set, and no engine call is made.
        /// </summary>
        private void SendCmdLoadClassification()
        {
            if (CurrentSet.Set.ClassificationFilterSettings != null)
            {
                ReturnLoadSQLClassificaitonComplete();
                return;
            }
            // The request set holds only the ID; the reply merges summaries into CurrentSet.Set.
            var loadSetWithClassificationSummaryData = new Set() { ID = CurrentSet.Set.ID };
            FindSQLCommandStructure Command = new FindSQLCommandStructure()
            {
                CommandData = loadSetWithClassificationSummaryData,
                IsDispatcher = true,
                GetXML = GetXMLHandle,
                Command = FindSQLCommand.FINDSQL_GET_SET_CLASSIFICATION_SUMMARY,
                CommandProgress = FMainService.StatusBarNotificationService.RequestMarqueeProgress(ProgressKey.Parse("LoadClassification" + loadSetWithClassificationSummaryData.ID.ToString())),
                EngineRequest = EngineRequestHandle
            };

            FEngineSvr.Value.ExecuteCommnad(Command);
        }

        /// <summary>
        /// The dummy SQL yields the SQL column plus the statistics columns, without the
        /// per-statement columns.
        /// </summary>
        void InitializeDefaultColumns(SourceType aSourceType)
        {
            FSQLListViewModel.Value.SQLGridColumns = BuildGridColumns(FindSQLCommon.DummySQLForGenerateColumn, aSourceType);
        }
        
       #region Create Statistics Columns

       /// <summary>
       /// Always starts with the SQL column. Batch, Object, Text and Classification Type are added
       /// only for a real statement, and then the statistics columns come from FindSQLCommon for
       /// that statement and source type.
       /// </summary>
       ObservableCollection<ColumnDataModel> BuildGridColumns(BaseSQL aSQL, SourceType aType)
        {
            var aColumns = new ObservableCollection<ColumnDataModel>();
            aColumns.Add(new ColumnDataModel()
            {
                Header = "SQL",
                FieldName = "SQLNameObj"
            });

            // Compared by reference with the shared dummy instance.
            if (aSQL != FindSQLCommon.DummySQLForGenerateColumn)//Dummy SQL, do not generate BatchName and ObjectNmae
            {
                aColumns.Add(new ColumnDataModel()
                {
                    Header = "Batch",
                    FieldName = "RefBatchDisplayName"
                });
                aColumns.Add(new ColumnDataModel()
                {
                    Header = "Object",
                    FieldName = "RefObjectName"
                });

                // The Text column is a lookup editor whose view-detail button runs
                // ViewQueryTextDetailCommandHandle with the row.
                aColumns.Add(new LookUpEditColumnDataModel()
                {
                    Header = "Text",
                    FieldName = "SQLTextShort",
                    ViewDetailCommand = FViewQueryTextDetailCommand
                });

                aColumns.Add(new ClassificationTypeColumnDataModel()
                {
                    Header = "Classification Type",
                    FieldName = "ClassificationType"
                });
            }

            // The statistics columns follow the fixed ones, so the fixed columns always come
            // first.
            aColumns.AddRange(FindSQLCommon.CreateColumnForBaseSQL(aSQL, SQLDetailType.SQL, aType));
            return aColumns;
        }
        #endregion
        #region IDetailPageInterface
        /// <summary>
        /// Binds the lists, commands and grid options to the view models and resolves the
        /// source-specific statistics helper. It must run before Run, SendToUIA and the popup
        /// handling, which all read what it sets up.
        /// </summary>
        public void Initialize(SourceType aSourceType)
        {
            FSQLClassificationViewModel.Value.ClassificationSummaryList = FClassificationSummaryList;
            FSQLClassificationViewModel.Value.RuleSummaryList = FRuleSummaryList;
            FSQLListViewModel.Value.SQLGridType = SQLGridType.SQLClassificationGrid;
            FSQLListViewModel.Value.ShowRootIndent = false;
            // SendToUIA and ClearData read and reset the focused row through this selection
            // service.
            FSQLListViewModel.Value.BaseSQLSelectionService = FContainer.GetExportedValue<IBaseSQLSelectionService>();
            FSQLListViewModel.Value.IsMultiSelected = false;
            FSQLListViewModel.Value.ExpandedButtonMenuVisibility = false;
            FSQLListViewModel.Value.SentToUIAVisibility = true;
            FSQLListViewModel.Value.SentToUIACommand = FSendToUIACommand;
            FSQLClassificationViewModel.Value.ViewTypeChangedCommand = FViewTypeChangeCommand;
            FSQLListViewModel.Value.SQLList = FSQLListForGrid;
            // The statistics helper is resolved by a contract name equal to the source type's
            // string form.
            FStatisticsUtil = FContainer.GetExportedValue<FindSQLBaseStatUtilProxy>(aSourceType.ToString()).StatisticsUtil;

            // Three percentage views (database, user, total time) take their captions from the
            // helper, and none is selected at first.
            FSQLListViewModel.Value.PercentageViewList = new ObservableCollection<PercentageViewDataModel>();
            FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel(FStatisticsUtil.PercentageCaptionList[PercentageViewType.Database], PercentageViewType.Database));
            FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel(FStatisticsUtil.PercentageCaptionList[PercentageViewType.User], PercentageViewType.User));
            FSQLListViewModel.Value.PercentageViewList.Add(new PercentageViewDataModel(FStatisticsUtil.PercentageCaptionList[PercentageViewType.SQLTotalTime], PercentageViewType.SQLTotalTime));

            FSQLListViewModel.Value.SelectedPercentageView = null;

            // A weak listener for popup close and select-all changes; UpdateSelectAllProperty
            // detaches and reattaches it around its own writes.
            AddWeakEventListener(FSQLClassificationViewModel.Value, SQLClassificationViewModelPropertyChanged);
            InitializeDefaultColumns(aSourceType);
            FSQLDetailController.Initialize(FSQLListViewModel);
        }
        /// <summary>
        /// A non-empty SQLTextShort marks a row whose detail was already loaded, so it is left out
        /// of the next load request.
        /// </summary>
        protected bool IsLoadDetailBefore(BaseSQL aSQL)
        {
            return string.IsNullOrEmpty(aSQL.SQLTextShort) == false;
        }
        #endregion
        /// <summary>
        /// Builds the union of the statement lists of the selected items on the current filter page
        /// only; selections on the other page are ignored. With the rule page active and two rules
        /// selected, both rules' RefSQLList entries are appended in list order.
        /// </summary>
        private WorkloadSQLs GetFilterSQLListByFilterCondition()
        {
            var filterSQLList = new WorkloadSQLs();

            switch (FSQLClassificationViewModel.Value.FilterPageType)
            {
                case TFilterType.ClassificationType:
                    foreach (var item in FSQLClassificationViewModel.Value.ClassificationSummaryList)
                    {
                        if (item.IsSelected == true)
                        {
                            // SingleOrDefault finds the set's summary entry for this
                            // classification; a second entry with the same type would throw.
                            var refClassificaiton = CurrentSet.Set.ClassificationSummary.SingleOrDefault(sqlType => sqlType.ClassificationType == item.ClassificationType);
                            if (refClassificaiton.RefSQLList != null && refClassificaiton.RefSQLList.Count > 0)
                            {
                                filterSQLList.AddRange(refClassificaiton.RefSQLList);
                            }
                        }
                    }
                    break;
                case TFilterType.RuleType:
                    foreach (var item in FSQLClassificationViewModel.Value.RuleSummaryList)
                    {
                        if (item.IsSelected == true)
                        {
                            var aRuleSummary = CurrentSet.Set.RuleSummary.SingleOrDefault(ruleItem => ruleItem.RuleID == item.RuleID);
                            if (aRuleSummary.RefSQLList != null && aRuleSummary.RefSQLList.Count > 0)
                            {
                                filterSQLList.AddRange(aRuleSummary.RefSQLList);
                            }
                        }
                    }
                    break;
            }
            return filterSQLList;
        }
        /// <summary>
        /// Rebuilds the grid from the filter. The selection service stays disconnected while the
        /// grid is cleared and refilled, and the finally block reconnects it even if a step throws.
        /// </summary>
        private void SendCommandLoadSetObjListByFilter()
        {
            try
            {
                FSQLDetailController.DisconnectSQLSelectionService();
                FSQLListForGrid.Clear();
                FSQLDetailController.ClearData();
                var aFilterSQLList = GetFilterSQLListByFilterCondition();
                if (aFilterSQLList.Count > 0)
                {
                    //Append new SQLs
                    int aSQLIndex;
                    // Filtered statements missing from the set's own list are appended first, so
                    // the next loop can walk the set's list.
                    foreach (var item in aFilterSQLList)
                    {
                        aSQLIndex = CurrentSet.Set.SQLs.IndexOf(item);
                        if (aSQLIndex < 0)
                        {
                            CurrentSet.Set.SQLs.Add(item);
                        }
                    }

                    // The grid keeps the set's order, not the filter's: if the set holds A, B, C
                    // and the filter yields C, A, the grid shows A then C.
                    foreach (var aSQL in CurrentSet.Set.SQLs)
                    {
                        if (aFilterSQLList.Contains(aSQL) == true)
                        {
                            FSQLListForGrid.Add(aSQL);
                        }
                    }
                    // An empty filter leaves the grid empty and sends no load.
                    SendCommandLoadSetObjList(FSQLListForGrid);
                }
            }
            finally
            {
                FSQLDetailController.ConnectSQLSelectionService();
            }
        }

       

        /// <summary>
        /// Requests detail only for rows that are not loaded yet; when every row is loaded, it
        /// builds the layout and refreshes the detail pane from local data.
        /// </summary>
        private void SendCommandLoadSetObjList(ObservableCollection<BaseSQL> aLoadSQLList)
        {
            if (aLoadSQLList is null || aLoadSQLList.Count <= 0)
                return;
            if (CurrentSet != null)
            {
                var aSet = new Set
                {
                    ID = CurrentSet.Set.ID
                };

                var bNeedLoadData = false;
                foreach (var aLoadSQL in aLoadSQLList)
                {
                    // Rows with short text already present are skipped, so a repeated filter does
                    // not reload them.
                    if (IsLoadDetailBefore(aLoadSQL))
                        continue;

                    // Each row that needs loading is added to, or merged into, the request set's
                    // list.
                    UpdateSQLSource(aLoadSQL, aSet);
                    bNeedLoadData = true;
                }

                if (bNeedLoadData)
                {
                    // The previous load is flagged IsOutOfDate before the field is replaced by the
                    // new command.
                    if (FCurrentLoadSQLListCommand != null)
                    {
                        FCurrentLoadSQLListCommand.IsOutOfDate = true;
                    }

                    var aLoadSetWithClassificationSummaryData = new ObservableCollection<Set>();
                    aLoadSetWithClassificationSummaryData.Add(aSet);
                    FCurrentLoadSQLListCommand = new FindSQLCommandStructure()
                    {
                        Command = FindSQLCommand.LOAD_FOCUS_SET_OBJ_LIST,
                        CommandData = aLoadSetWithClassificationSummaryData,
                        IsDispatcher = true,
                        GetXML = GetXMLHandle,
                        CommandProgress = FMainService.StatusBarNotificationService.RequestMarqueeProgress(ProgressKey.Parse("LoadMostExpensiveSQLList" + CurrentSet.Set.ID.ToString())),
                        EngineRequest = EngineRequestHandle
                    };

                    FEngineSvr.Value.ExecuteCommnad(FCurrentLoadSQLListCommand);
                }
                else
                {
                    // With nothing to load, the layout is built from the set's first statement if
                    // only default columns exist; the list is non-empty here because the caller
                    // added the filtered statements to it.
                    if (FIsGirdStatColumnBuilded == false)
                    {
                        //Rebuild column;
                        BuildGridLayout(CurrentSet.Set.SQLs[0]);
                    }
                    //Read from whole SQL list
                    FSQLDetailController.LoadCurrentRowDetail();
                }
            }
        }

        /// <summary>
        /// Adds the statement to the request set, or updates the equal entry found by IndexOf; the
        /// cast means only WorkloadSQL items are accepted.
        /// </summary>
        void UpdateSQLSource(BaseSQL aNewSQL, Set aCurrentSetSource)
        {
            var aWorkLoadSQL = (WorkloadSQL)aNewSQL;
            var aSQLIndex = aCurrentSetSource.SQLs.IndexOf(aWorkLoadSQL);
            if (aSQLIndex == -1)
            {
                aCurrentSetSource.SQLs.Add(aWorkLoadSQL);
            }
            else
            {
                aCurrentSetSource.SQLs[aSQLIndex].Update(aWorkLoadSQL);
            }
        }

        #endregion

        /*****************/
        /** Event Handle **/
        /*****************/

        #region Event Handler

        void EngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            // Every reply goes through the UI-thread check before it touches view state.
            EngineRequestSync(aCommandData, aReturnMessage, aType);
        }

        /// <summary>
        /// Serializes the command data (one set, a list of sets, or anything else through ToString)
        /// and wraps the body with the command through AttachtoXMLCommand.
        /// </summary>
        string GetXMLHandle(FindSQLCommand aCommand, object aCommandData)
        {
            string aXML = string.Empty;
            string aXMLBodyContent = string.Empty;
            if (aCommandData is Set)
            {
                aXMLBodyContent = FindSQLXML.Write((Set)aCommandData);
            }
            else if (aCommandData is ObservableCollection<Set>)
            {
                aXMLBodyContent = FindSQLXML.Write((ObservableCollection<Set>)aCommandData);
            }
            else
            {
                aXMLBodyContent = aCommandData.ToString();
            }
            aXML = FindSQLUtil.AttachtoXMLCommand(aCommand, aXMLBodyContent);
            return aXML;
        }

        /// <summary>
        /// Handles each returned message by command and phase (Start, Content, Complete). A Content
        /// message for a different set returns from the whole method, so later messages in the same
        /// batch are dropped.
        /// </summary>
        void DoEngineRequestHandle(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage, TMessageType aType)
        {
            foreach (var aMessage in aReturnMessage)
            {
                Set aSet = null;
                var aCurrentType = aType;
                // Each message is parsed into its own set before the switch; the text reply
                // handling reads aSet.SQLs from it.
                FindSQLXML.Read(aMessage, out aSet);

                switch (aCommandData.Command)
                {
                    case FindSQLCommand.LOAD_FOCUS_SET_OBJ_LIST:
                        switch (aCurrentType)
                        {
                            case TMessageType.Start:
                                aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                                // Start shows progress and a wait cursor, and Complete hides the
                                // cursor again.
                                LoadObjListReturnWait();
                                break;
                            case TMessageType.Content:
                                if (aSet is null || aSet.ID != CurrentSet.Set.ID)
                                    return;
                                // Only content for the page's current set updates statements;
                                // replies for a set that is no longer shown are ignored.
                                UpdateWorkLoadObjDetailInfos(aSet);
                                break;
                            case TMessageType.Complete:
                                LoadObjListReturnComplete(aCommandData as FindSQLCommandStructure);
                                aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                                break;
                        }
                        break;
                    case FindSQLCommand.FINDSQL_GET_SET_CLASSIFICATION_SUMMARY:
                        switch (aCurrentType)
                        {
                            case TMessageType.Start:
                                aCommandData.CommandProgress.SendStartProgress(ProgressConstants.GetOperationMessage_Working(aCommandData.Command));
                                break;
                            case TMessageType.Content:
                                // Replies for another set are discarded, which protects the
                                // current set from an earlier Run's late messages.
                                if (aSet is null || aSet.ID != CurrentSet.Set.ID)
                                    return;
                                if (aSet.ClassificationSummary != null)
                                {
                                    // Summaries are merged into the existing set rather than
                                    // replacing it, so content arriving in several messages adds
                                    // up.
                                    CurrentSet.Set.MergeClassificationSummary(aSet);
                                }
                                if (aSet.RuleSummary != null)
                                {
                                    CurrentSet.Set.MergeRuleSummary(aSet);
                                }
                                if (aSet.ClassificationFilterSettings != null)
                                {
                                    // The first settings received are adopted as they are; later
                                    // ones are merged into them.
                                    if (CurrentSet.Set.ClassificationFilterSettings is null)
                                    {
                                        CurrentSet.Set.ClassificationFilterSettings = aSet.ClassificationFilterSettings;
                                    }
                                    else
                                    {
                                        CurrentSet.Set.ClassificationFilterSettings.Merge(aSet.ClassificationFilterSettings);
                                    }
                                }
                                break;
                            case TMessageType.Complete:
                                aCommandData.CommandProgress.SendCompletedProgress(ProgressConstants.GetOperationMessage_Completed(aCommandData.Command));
                                // Clears the set's LoadClassificationList processing entry; the
                                // completion method removes it again, which the cached path in
                                // SendCmdLoadClassification also depends on.
                                FContainer.GetExportedValue<FindSQLMainService>().ConcurrentRemove(CurrentSet.Set.ID, Processing.LoadClassificationList);
                                ReturnLoadSQLClassificaitonComplete();
                                break;
                        }
                        break;
                    // Only Complete matters for the text fetch; the other phases are ignored.
                    case FindSQLCommand.FINDSQL_GET_WORKLOAD_SQL_TEXT:
                        switch (aCurrentType)
                        {
                            case TMessageType.Start:
                                break;
                            case TMessageType.Content:
                                break;
                            case TMessageType.Complete:

                                // Assumes the reply holds at least one statement. The text goes
                                // to the grid statement with the same ID, if it is still there.
                                var aSQL = FSQLListForGrid.FirstOrDefault(s => s.ID == aSet.SQLs[0].ID);
                                // The row may be gone if the filter changed while the fetch was
                                // running; then the text is dropped.
                                if (aSQL != null)
                                    aSQL.SQLText = aSet.SQLs[0].SQLText;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Turns the loaded summaries into filter state: it merges the summaries and saved
        /// selections into the bound lists, sorts the rules, sets the select-all state, applies the
        /// saved or chart-driven selection, updates the filter text and header, and then loads the
        /// grid.
        /// </summary>
        void ReturnLoadSQLClassificaitonComplete()
        {
            FContainer.GetExportedValue<FindSQLMainService>().ConcurrentRemove(CurrentSet.Set.ID, Processing.LoadClassificationList);
            FindSQLUtil.MergeClassificationSummary(FClassificationSummaryList, CurrentSet.Set.ClassificationSummary);
            FindSQLUtil.MergeClassificationSetting(FClassificationSummaryList, CurrentSet.Set.ClassificationFilterSettings);
            // Listeners are detached before the merge and sort and attached again afterwards, so
            // the merge's IsSelected changes do not each recompute select-all, and items the merge
            // added also get a listener.
            RemoveRuleSummryPropertyChanged(FRuleSummaryList);
            FindSQLUtil.MergeRuleSummary(FRuleSummaryList, CurrentSet.Set.RuleSummary);
            FindSQLUtil.MergeRuleSummarySetting(FRuleSummaryList, CurrentSet.Set.ClassificationFilterSettings);
            FindSQLUtil.SortedRuleSummary(FRuleSummaryList);
            AddRuleSummryPropertyChanged(FRuleSummaryList);
            // The select-all state is derived once after the merge.
            UpdateSelectAllProperty();
            // Without a chart click, the saved settings decide the page and selection; with a
            // click, the saved selection is overwritten.
            if (FClickChartPieDataModel is null)
            {
                UpdateUIValueByClassificationSettings();
            }
            else
            {

                // A chart click always switches to the classification page and selects only the
                // classification whose name equals the slice argument, ignoring case; every other
                // classification is unselected.
                FSQLClassificationViewModel.Value.FilterPageType = TFilterType.ClassificationType;
                foreach (var item in FSQLClassificationViewModel.Value.ClassificationSummaryList)
                {
                    if ((item.ClassificationType.ToString().ToUpper()) == FClickChartPieDataModel.Argument.ToUpper())
                    {
                        item.IsSelected = true;
                        // Records the active chart slice for usage statistics on each match.
                        FindSQLCustomUsageStatistics.CurrentActiveChartPercentage = FClickChartPieDataModel;
                        UsageStatistics_Custom_FindSQL_ViewSQL_ByClassificationType();

                    }
                    else
                    {
                        item.IsSelected = false;
                    }
                }

                // The chart-driven selection is written into the set's settings and sent with
                // FINDSQL_MODIFY_CLASSIFICATION_SETTING, so it becomes the saved filter.
                SetUIValueToClassificaitonSettings();
                var aLoadSet = new Set() { ID = CurrentSet.Set.ID };
                aLoadSet.ClassificationFilterSettings = CurrentSet.Set.ClassificationFilterSettings;
                ModifyClassificationSetting(new ObservableCollection<Set>() { aLoadSet });
            }

            // The filter text and header are updated before the grid load, from the selection that
            // has just been set.
            UpdateFilterString();
            UpdateFilterHeaderValue();
           
            // Fills the grid from the final selection and starts loading details for rows that
            // have none.
            SendCommandLoadSetObjListByFilter();
        }

        /// <summary>
        /// Adds a weak IsSelected listener to each rule so the select-all box follows individual
        /// ticks.
        /// </summary>
        void AddRuleSummryPropertyChanged(ObservableCollection<RuleSummary> aRuleSummaryList)
        {
            foreach (var item in aRuleSummaryList)
            {
                AddWeakEventListener(item, RuleSummaryPropertyChanged);
            }
        }

        /// <summary>
        /// Detaches the same per-rule listeners before the list is merged.
        /// </summary>
        void RemoveRuleSummryPropertyChanged(ObservableCollection<RuleSummary> aRuleSummaryList)
        {
            foreach (var item in aRuleSummaryList)
            {
                RemoveWeakEventListener(item, RuleSummaryPropertyChanged);
            }
        }

        /// <summary>
        /// Works out the three-state select-all value. Only rules with SQLCount above zero count
        /// toward the total, while every selected rule counts. With three non-empty rules: three
        /// selected gives true, one gives null, and none gives false.
        /// </summary>
        void UpdateSelectAllProperty()
        {
            // The view model listener is detached so this write does not run the select-all
            // handler and re-tick every rule.
            RemoveWeakEventListener(FSQLClassificationViewModel.Value, SQLClassificationViewModelPropertyChanged);

            int allRuleSummaryCount = 0;
            int selectedRuleSummaryCount = 0;

            foreach (var item in FSQLClassificationViewModel.Value.RuleSummaryList)
            {
                if (item.SQLCount > 0)
                {
                    allRuleSummaryCount++;
                }

                if (item.IsSelected )
                {
                    selectedRuleSummaryCount++;
                }
            }

            // When both counts are zero, for example when no rule has statements, the first branch
            // applies and the result is true.
            if (selectedRuleSummaryCount == allRuleSummaryCount)
            {
                FSQLClassificationViewModel.Value.IsAllRuleSummarySelected = true;
            }
            else if (selectedRuleSummaryCount > 0)
            {
                FSQLClassificationViewModel.Value.IsAllRuleSummarySelected = null;
            }
            else if (selectedRuleSummaryCount == 0)
            {
                FSQLClassificationViewModel.Value.IsAllRuleSummarySelected = false;
            }
            AddWeakEventListener(FSQLClassificationViewModel.Value, SQLClassificationViewModelPropertyChanged);
        }

        /// <summary>
        /// Only IsSelected changes on a rule trigger the select-all recomputation.
        /// </summary>
        void RuleSummaryPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsSelected")
            {
                UpdateSelectAllProperty();
            }
        }

        /// <summary>
        /// Builds the filter summary text from the current page type and both lists.
        /// </summary>
        void UpdateFilterString()
        {
            FSQLClassificationViewModel.Value.FilterStringValue = FindSQLCommon.GetClassificationFilterString(FSQLClassificationViewModel.Value.FilterPageType, FSQLClassificationViewModel.Value.ClassificationSummaryList, FSQLClassificationViewModel.Value.RuleSummaryList);
        }
        /// <summary>
        /// Sends the settings only for a non-empty set list; the reply is handled by
        /// DoEngineRequestHandle, which has no branch for this command.
        /// </summary>
        void ModifyClassificationSetting(ObservableCollection<Set> aSetList)
        {
            if (aSetList != null && aSetList.Count > 0)
            {
                FindSQLCommandStructure Command = new FindSQLCommandStructure()
                {
                    Command = FindSQLCommand.FINDSQL_MODIFY_CLASSIFICATION_SETTING,
                    CommandData = aSetList,
                    IsDispatcher = false,
                    GetXML = GetXMLHandle,
                    EngineRequest = EngineRequestHandle
                };

                FEngineSvr.Value.ExecuteCommnad(Command);
            }
        }

        /// <summary>
        /// Copies the UI selection into the set's saved settings, matching entries through IndexOf;
        /// UI items with no saved counterpart are skipped.
        /// </summary>
        void SetUIValueToClassificaitonSettings()
        {
            // The page type is stored with the selection, so the next Run restores the same page.
            CurrentSet.Set.ClassificationFilterSettings.FilterType = FSQLClassificationViewModel.Value.FilterPageType;
            
            foreach (var item in FSQLClassificationViewModel.Value.ClassificationSummaryList)
            {
                var index = CurrentSet.Set.ClassificationFilterSettings.ClassificationSummary.IndexOf(item);
                if (index >= 0)
                {
                    CurrentSet.Set.ClassificationFilterSettings.ClassificationSummary[index].IsSelected = item.IsSelected;
                }
            }

            foreach (var item in FSQLClassificationViewModel.Value.RuleSummaryList)
            {
                var index = CurrentSet.Set.ClassificationFilterSettings.RuleSummary.IndexOf(item);
                if (index >= 0)
                {
                    CurrentSet.Set.ClassificationFilterSettings.RuleSummary[index].IsSelected = item.IsSelected;
                }
            }
        }

        /// <summary>
        /// The reverse of SetUIValueToClassificaitonSettings: the page type and each matching
        /// item's IsSelected flag are copied from the saved settings into the bound lists.
        /// </summary>
        void UpdateUIValueByClassificationSettings()
        {
            FSQLClassificationViewModel.Value.FilterPageType = CurrentSet.Set.ClassificationFilterSettings.FilterType;

            foreach (var item in CurrentSet.Set.ClassificationFilterSettings.ClassificationSummary)
            {
                var index = FSQLClassificationViewModel.Value.ClassificationSummaryList.IndexOf(item);
                if (index >= 0)
                {
                    FSQLClassificationViewModel.Value.ClassificationSummaryList[index].IsSelected = item.IsSelected;
                }
            }

            foreach (var item in CurrentSet.Set.ClassificationFilterSettings.RuleSummary)
            {
                var index = FSQLClassificationViewModel.Value.RuleSummaryList.IndexOf(item);
                if (index >= 0)
                {
                    FSQLClassificationViewModel.Value.RuleSummaryList[index].IsSelected = item.IsSelected;
                }

            }
            
        }

        /// <summary>
        /// Applies the filter when the popup closes, and only if the selection or page differs from
        /// the saved settings. It then saves, persists and reloads in that order, and the header is
        /// updated last.
        /// </summary>
        void SQLClassificationViewModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsFilterPopupOpen")
            {
                if (!FSQLClassificationViewModel.Value.IsFilterPopupOpen)
                {
                    if (IsFilterCondictionChanged() is false)
                        return;
                    //Sync PopupType
                    CurrentSet.Set.ClassificationFilterSettings.FilterType = FSQLClassificationViewModel.Value.FilterPageType;
                    UpdateFilterString();
                    SetUIValueToClassificaitonSettings();
                    var aLoadSet = new Set() { ID = CurrentSet.Set.ID };
                    aLoadSet.ClassificationFilterSettings = CurrentSet.Set.ClassificationFilterSettings;
                    ModifyClassificationSetting(new ObservableCollection<Set>() { aLoadSet });
                    SendCommandLoadSetObjListByFilter();
                    UpdateFilterHeaderValue();
                }
            }
            else if (e.PropertyName == "IsAllRuleSummarySelected")
            {
                // Changes apply only to rules that have statements. A null (partial) value changes
                // nothing, and each item change fires the rule listener, which recomputes
                // select-all.
                var aSelectAllRuleSummary = FSQLClassificationViewModel.Value.IsAllRuleSummarySelected;
                foreach (var item in FRuleSummaryList)
                {
                    if (item.SQLCount > 0)
                    {
                        if (aSelectAllRuleSummary == true)
                        {
                            item.IsSelected = true;
                        }
                        else if (aSelectAllRuleSummary == false)
                        {
                            item.IsSelected = false;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Reports a change when the page type differs from the saved one; otherwise only the
        /// current page's list is compared with the saved flags. Items with no saved counterpart
        /// never count as changed.
        /// </summary>
        bool IsFilterCondictionChanged()
        {
            bool aFilterCondictionChange = false;

            if (CurrentSet.Set.ClassificationFilterSettings.FilterType != FSQLClassificationViewModel.Value.FilterPageType)
            {
                aFilterCondictionChange = true;
                return aFilterCondictionChange;
            }
            switch (FSQLClassificationViewModel.Value.FilterPageType)
            {
                case TFilterType.ClassificationType:
                    foreach (var item in FSQLClassificationViewModel.Value.ClassificationSummaryList)
                    {
                        var index = CurrentSet.Set.ClassificationFilterSettings.ClassificationSummary.IndexOf(item);
                        if (index >= 0 && CurrentSet.Set.ClassificationFilterSettings.ClassificationSummary[index].IsSelected != item.IsSelected)
                        {
                            aFilterCondictionChange = true;
                            return aFilterCondictionChange;
                        }
                    }
                    break;
                case TFilterType.RuleType:
                    foreach (var item in FSQLClassificationViewModel.Value.RuleSummaryList)
                    {
                        var index = CurrentSet.Set.ClassificationFilterSettings.RuleSummary.IndexOf(item);
                        if (index >= 0 && CurrentSet.Set.ClassificationFilterSettings.RuleSummary[index].IsSelected != item.IsSelected)
                        {
                            aFilterCondictionChange = true;
                            return aFilterCondictionChange;
                        }
                    }
                    break;
            }
            return aFilterCondictionChange;
        }
        /// <summary>
        /// Builds the columns from a real statement, so its statistics and the per-statement
        /// columns appear, and then applies the saved grid layout.
        /// </summary>
        void BuildGridLayout(BaseSQL aSQL)
        {
            FSQLListViewModel.Value.SQLGridColumns = BuildGridColumns(aSQL,CurrentSet.Set.SSourceType);
            FSQLListViewModel.Value.LoadLayout();
        }

        /// <summary>
        /// Merges each returned statement into the page's set by ID. The first batch that arrives
        /// while only default columns exist builds the layout from its first statement. Each batch
        /// refreshes the grid settings and the percentage styling.
        /// </summary>
        void UpdateWorkLoadObjDetailInfos(Set aSet)
        {
            if (CollectionUtils.HasElement(aSet.SQLs))
            {
                // The caller has already checked the set ID, so this condition holds whenever it
                // is reached from the reply handler.
                if (aSet.ID == CurrentSet.Set.ID)
                {
                    foreach (var item in aSet.SQLs)
                    {
                        var aSQL = CollectionUtils.Single(CurrentSet.SQLs, item.ID);
                        aSQL.Update(item);
                    }
                }
                // The flag is set before the build, so only one batch rebuilds the columns.
                if (FIsGirdStatColumnBuilded == false)
                {
                    FIsGirdStatColumnBuilded = true;
                    BuildGridLayout(aSet.SQLs[0]);
                }
                FSQLDetailController.UpdateGridSetting();
                FSQLDetailController.UpdatePercentageColumnViewStyle();
                FindSQLCommon.UpdatePercentageColumnViewStyle(FSQLListViewModel.Value);
                // The detail pane is loaded once, from the first batch that arrives before the
                // focused row's detail was loaded.
                if (FSQLDetailController.HasLoadCurrowRowDetailBefore() == false)
                {
                    FSQLDetailController.LoadCurrentRowDetail();//Read from whole SQL list
                }
            }
        }

        /// <summary>
        /// Shows the wait cursor through the shared cursor service; LoadObjListReturnComplete hides
        /// it.
        /// </summary>
        void LoadObjListReturnWait()
        {
            var aCursor = FContainer.GetExportedValue<ISynchroniseCursorService>();
            aCursor.ShowWaitCursor(true);
        }

        /// <summary>
        /// Returns the command's set, or the first set of a list, or null for other data; the list
        /// case expects at least one set.
        /// </summary>
        private Set GetCommandData(FindSQLCommandStructure aCommand)
        {
            Set  aSet = null;
            if (aCommand.CommandData is ObservableCollection<Set>)
            {
                aSet = (aCommand.CommandData as ObservableCollection<Set>)[0];
            }
            else if (aCommand.CommandData is Set)
            {
                aSet = aCommand.CommandData as Set;
            }
            return aSet;
        }
        /// <summary>
        /// Restyles the percentage columns only if the completed load was for the current set; the
        /// wait cursor is hidden in every case.
        /// </summary>
        void LoadObjListReturnComplete(FindSQLCommandStructure aCommand)
        {
            Set aSet = GetCommandData(aCommand);
            if (aSet.ID == CurrentSet.Set.ID)
            {
                FindSQLCommon.UpdatePercentageColumnViewStyle(FSQLListViewModel.Value);
            }
            var aCursor = FContainer.GetExportedValue<ISynchroniseCursorService>();
            aCursor.HideWaitCursor();
        }

        #endregion
        /// <summary>
        /// Engine callbacks may come from another thread. On the UI thread the reply is handled at
        /// once; otherwise it is queued with BeginInvoke and handled later in order on that thread.
        /// </summary>
        private void EngineRequestSync(IWPFCommandData<FindSQLCommand> aCommandData, string[] aReturnMessage,
            TMessageType aType)
        {
            if (FSyncSvr.Value.CheckAccess())
            {
                DoEngineRequestHandle(aCommandData, aReturnMessage, aType);
            }
            else
            {
                FSyncSvr.Value.BeginInvoke(new Action(() => { DoEngineRequestHandle(aCommandData, aReturnMessage, aType); }));
            }
        }


        /// <summary>
        /// Shuts down the detail controller and releases the filter view model export; after this
        /// the controller must not be used.
        /// </summary>
        public void Shutdown()
        {
            FSQLDetailController.Shutdown();
            FContainer.ReleaseExport(FSQLClassificationViewModel);
            FSQLClassificationViewModel = null;
        }
        /// <summary>
        /// Places the supplied view inside the filter view model and shows that view model's view
        /// as the main content.
        /// </summary>
        public void SetContentView(object aView)
        {
            FSQLClassificationViewModel.Value.ContentView = aView;
            FMainService.ContentView = FSQLClassificationViewModel.Value.View;
        }

        #region Methods

        void UsageStatistics_Custom_FindSQL_ViewSQL_ByClassificationType()
        {

        }
        #endregion
    }
}
