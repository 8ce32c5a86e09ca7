using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Waf.Applications;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.Common.Business.Integration;
using ZenmeMex.Common.Business;
using System.Collections.ObjectModel;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.Common.Applications.Services;


namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
	/// <summary>
	/// The FindSQL module main controller
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	class FindSQLMainController : Controller ,IIntegration
	{
		#region Constant strings
			/// <summary>
			/// the string of home
			/// </summary>
			public const string C_Home = "Home";
			/// <summary>
			/// the string of Top SQL
			/// </summary>
			public const string C_TopSQL = "Top SQL Statement";
			/// <summary>
			/// the string of batches
			/// </summary>
			public const string C_TopBatch = "Top Batches";
			/// <summary>
			/// the string of other DB Objects
			/// </summary>
			public const string C_TopDB = "Top Database Objects";
		#endregion

		#region Members
		
		/// <summary>
		/// The composition container.
		/// </summary>
		private readonly CompositionContainer FContainer;

		/// <summary>
		/// shell service used to show the whole window
		/// </summary>
		private Lazy<IShellService> FShellService;
		/// <summary>
		/// The engine controller service.
		/// </summary>
		Lazy<IEngineControllerService> FEngineControllerService;

		/// <summary>
		/// The synchronization service
		/// </summary>
		private Lazy<ISynchronizationService> FISynchronizationService;

		/// <summary>
		/// The engine controller.
		/// </summary>
		Lazy<FindSQLEngineController> FEngineController;

		/// <summary>
		/// The FindSQLMainViewModel
		/// Mainly this ViewModel provide a Navigation UI to switch services.
		/// </summary>
		[Import(typeof(FindSQLMainViewModel))]
		private Lazy<FindSQLMainViewModel> FFindSQLMainViewModel;

		/// <summary>
		/// The navigate bar controller.
		/// </summary>
		private Lazy<NavigateBarController> FNavigateBarController;

		/// <summary>
		/// The home controller.
		/// </summary>
		private Lazy<HomeController> FHomeController;

		/// <summary>
		/// summaryPageControllerDict
		/// </summary>
		private Dictionary<SummaryPage, Lazy<ISummaryPageController>> FSummaryPageControllerDict;

		/// <summary>
		/// The SQL detail main controller dictionary.
		/// </summary>
		private Dictionary<SummaryPage, Lazy<SQLDetailMainController>> FSQLDetailMainControllerDict;

		/// <summary>
		/// The SQL classification controller.
		/// </summary>
		private Lazy<SQLClassificationController> FSQLClassificationController;

		/// <summary>
		/// The search home controller.
		/// </summary>
        private Lazy<SearchHomeController> FSearchHomeController;

		/// <summary>
		/// The dashboard controller.
		/// </summary>
		private Lazy<DashboardController> FDashboardController;

		/// <summary>
		/// the group collection
		/// </summary>
		ObservableCollection<Group> FGroups;
		
		/// <summary>
		/// The total set collection.
		/// </summary>
		ObservableCollection<Set> FTotalSetCollection;
		#endregion
	
		#region Propertys and Fields

		/// <summary>
		/// The currently selected breadcrumb item
		/// </summary>
		BreadcrumbItemHost FCurrentBreadcrumbItem;
		#endregion

		#region Constructor
	    /// <summary>
		/// Initializes a new instance of the <see cref="FindSQLMainController" /> class.
		/// </summary>
		/// <param name="aContainer">The container.</param>
		/// <param name="aShellService">The shell service.</param>
		[ImportingConstructor]
		public FindSQLMainController(CompositionContainer aContainer, Lazy<IShellService> aShellService)
		{
			FContainer = aContainer;
			FShellService = aShellService;

			FEngineControllerService = FContainer.GetExport<IEngineControllerService>();
			FEngineController = FContainer.GetExport<FindSQLEngineController>();
			FNavigateBarController = FContainer.GetExport<NavigateBarController>();
			FISynchronizationService = FISynchronizationService = aContainer.GetExport<ISynchronizationService>();
			FDashboardController = FContainer.GetExport<DashboardController>();
			FSQLClassificationController = FContainer.GetExport<SQLClassificationController>();
			FHomeController = FContainer.GetExport<HomeController>();
			FSearchHomeController = FContainer.GetExport<SearchHomeController>();
			FTotalSetCollection = new ObservableCollection<Set>();
			FGroups = new ObservableCollection<Group>();

			// Create the summary page controllers
			FSummaryPageControllerDict = new Dictionary<SummaryPage, Lazy<ISummaryPageController>>();
            // A page controller is exported under the SummaryPage name of its page (TopSQL, TopBatch,
            // TopDBObject); each one found is kept under its page, none and SQLClassification aside.
            SummaryPage summaryPage;
			foreach (string summaryPageString in Enum.GetNames(typeof (SummaryPage)))
			{
				Enum.TryParse<SummaryPage>(summaryPageString, out summaryPage);

				switch (summaryPage)
				{
					case SummaryPage.none:
						// none is not a page and SQLClassification has its own controller, so
						// neither gets a summary page controller.
						continue;
					case SummaryPage.SQLClassification:
						continue;
				}

				foreach (Lazy<ISummaryPageController> pageController in FContainer.GetExports<ISummaryPageController>(summaryPageString))
					FSummaryPageControllerDict.Add(summaryPage, pageController);
			}

			// Create the SQL Detail Main Controllers
			FSQLDetailMainControllerDict = new Dictionary<SummaryPage, Lazy<SQLDetailMainController>>();
			foreach (string dbObjectString in Enum.GetNames(typeof (SummaryPage)))
			{
                SummaryPage dbObject;
				Enum.TryParse<SummaryPage>(dbObjectString, out  dbObject);
				// Every page except none and TopSQL gets its own non-shared detail controller
				// instance, keyed by page, so each detail view keeps its own state.
				if (dbObject != SummaryPage.none && dbObject != SummaryPage.TopSQL)
				{
					FSQLDetailMainControllerDict.Add(dbObject, FContainer.GetExport<SQLDetailMainController>());
				}
			}

			//Register for Cross Tool Communication
			IntegrationService.Instance.RegisterIntergration(this);
		}

		#endregion

		#region Initialize
		/// <summary>
		/// initialize MVC structure of module
		/// </summary>
		public void Initialize()
		{
			FindSQLMainService mainService = FContainer.GetExportedValue<FindSQLMainService>();
			FFindSQLMainViewModel.Value.MainService = mainService;

			EngineControllerService engineControllerService = FContainer.GetExportedValue<EngineControllerService>();
			engineControllerService.ExecuteCommnad = ExecuteCommandHandle;

			// Initialize the Navigate Bar
			FNavigateBarController.Value.Initialize();
			// The selection handler is attached after the navigate bar is initialized and before
			// the root item is set.
			FNavigateBarController.Value.RaiseSelectedItemChanged = BreadCrumbSelectedItemChanged;

			// Initialize the Home
			FHomeController.Value.Initialize();

			// Initialize the Search Home
			FSearchHomeController.Value.Initialize();

			// services
			mainService.AddBreadcrumbItem = AddBreadcrumbItem;
			mainService.AddRangeBreadcrumbItem = AddBreadcrumbItem;
			mainService.CurrentBreadcrumbItem = CurrentBreadcrumbItem;
			mainService.RemoveBreadcrumbItem = RemoveBreadcrumbItem;
			mainService.RefreshBreadcrumb = RefreshBreadcrumb;

			// Add Root
			FNavigateBarController.Value.SetRootBreadCrumbItem(new BreadcrumbItemHost(new SimpleBreadcrumbItem(C_Home), BreadcrumbItemType.Home.ToString()));
			
		}

		#endregion Initialize

		#region Process UI Command:Execute the FindSQL Command
		/// <summary>
		/// Execute the command
		/// </summary>
		/// <param name="aCommand">the command</param>
		/// <returns></returns>
		private object ExecuteCommandHandle(FindSQLCommandStructure aCommand)
		{
			// Dispatcher commands go through the engine's dispatcher entry point; all others are
			// handled by the plain UI request path.
			if (aCommand.IsDispatcher)
				return FEngineController.Value.ProcessUIRequest_Dispatcher(aCommand, aCommand.CommandData);
			else
				return FEngineController.Value.ProcessUIRequest(aCommand, aCommand.CommandData);
		}
		#endregion Process UI Command:Execute the FindSQL Command

		#region Run
		/// <summary>
		/// Run MVC
		/// </summary>
		/// <param name="aIsFirstTime"> True if the module is run for the first time </param>
		public void Run(bool aIsFirstTime)
		{
			// The content view is set on every run, but the home and navigate bar controllers run
			// only the first time, so returning to the module keeps the page the user was on.
			FShellService.Value.ContentView = FFindSQLMainViewModel.Value.View;

			if(aIsFirstTime)
			{
				FHomeController.Value.Run();
				FNavigateBarController.Value.Run();
			}
		}
		#endregion

		#region Closing and Shutdown

		/// <summary>
		/// This action is called when the parent tool is close by the user
		/// </summary>
		public void Closing()
		{
			// Dashboard settings are always saved, which creates the dashboard controller if it
			// was never opened.
			FDashboardController.Value.SaveDashboardSetting();
			foreach (SummaryPage type in FSummaryPageControllerDict.Keys)
			{				
				// Only controllers that were actually created save their chart settings; touching
				// Value here would build and load pages the user never opened.
				if (FSummaryPageControllerDict[type].IsValueCreated)
				{
					FSummaryPageControllerDict[type].Value.SaveChartSetting();
				}
			}
		}

		/// <summary>
		/// Shutdowns this module
		/// </summary>
		public void Shutdown()
		{
			// Each controller is shut down before its export is released, and the field is set to
			// null so that later use fails rather than touching a released part.
			FContainer.ReleaseExport(FFindSQLMainViewModel);
			FFindSQLMainViewModel = null;

			FNavigateBarController.Value.Shutdown();
			FContainer.ReleaseExport(FNavigateBarController);
			FNavigateBarController = null;

			FHomeController.Value.Shutdown();
			FContainer.ReleaseExport(FHomeController);
			FHomeController = null;

			FSearchHomeController.Value.Shutdown();
			FContainer.ReleaseExport(FSearchHomeController);
			FSearchHomeController = null;

			// Shutdown calls Value on every lazy entry, so detail and summary controllers that
			// were never used are created here only to be shut down and released.
			foreach (SummaryPage dashboard in FSQLDetailMainControllerDict.Keys)
			{
				FSQLDetailMainControllerDict[dashboard].Value.Shutdown();
				FContainer.ReleaseExport(FSQLDetailMainControllerDict[dashboard]);
			}

			FDashboardController.Value.Shutdown();
			FContainer.ReleaseExport(FDashboardController);
			FDashboardController = null;

			FSQLClassificationController.Value.Shutdown();
			FContainer.ReleaseExport(FSQLClassificationController);
			FSQLClassificationController = null;
	
			foreach (SummaryPage type in FSummaryPageControllerDict.Keys)
			{
				FSummaryPageControllerDict[type].Value.Shutdown();
				FContainer.ReleaseExport(FSummaryPageControllerDict[type]);
			}

			// The engine controller goes last, after every page controller that may send it
			// commands has been shut down.
			FEngineController.Value.Dispose();
			FContainer.ReleaseExport(FEngineController);
			FEngineController = null;
		}
		#endregion

		#region Manage Breadcrumb
		/// <summary>
		/// Currents the breadcrumb item.
		/// </summary>
		/// <returns></returns>
		private BreadcrumbItemHost CurrentBreadcrumbItem()
		{
			return FCurrentBreadcrumbItem;
		}

		/// <summary>
		/// Add Breadcrumbs
		/// </summary>
		/// <param name="aItem">the breadcrumb item</param>
		/// <param name="aReplaceCurrent">Whether replace the current breadcrumb</param>
		/// <param name="aListForParent">the breadcrumb list to be added</param>
		private void AddBreadcrumbItem(BreadcrumbItemHost aItem, Boolean aReplaceCurrent, ObservableCollection<BreadcrumbItemHost> aListForParent)
		{
			AddBreadcrumbItem(new BreadcrumbItemHost[] { aItem }, aReplaceCurrent, aListForParent);
		}

		/// <summary>
		/// Add Breadcrumbs
		/// </summary>
		/// <param name="aItems">the breadcrumb item</param>
		/// <param name="aReplaceCurrent">Whether replace the current breadcrumb</param>
		/// <param name="aListForParent">the breadcrumb list to be added</param>
		private void AddBreadcrumbItem(BreadcrumbItemHost[] aItems, Boolean aReplaceCurrent, ObservableCollection<BreadcrumbItemHost> aListForParent)
		{
			// Batching is used only for more than one item, so the navigate bar can apply a
			// multi-item add as a single update.
			Boolean Across = false;

			if (aItems.Length > 1)
			{
				Across = true;
			}

			if (Across)
			{
				FNavigateBarController.Value.BeginAddItem();
			}

			for (int index = 0; index < aItems.Length; index++)
			{
				BreadcrumbItemHost each = aItems[index];
				// Only the first item is placed relative to the parent list, as a replacement or
				// an addition; the rest are appended after it in order.
				if (index == 0)
				{
					if (aReplaceCurrent)
					{
						FNavigateBarController.Value.ReplaceBreadCrumbItem(each, aListForParent);
					}
					else
					{
						FNavigateBarController.Value.AddBreadCrumbItem(each, aListForParent);
					}
				}
				else
				{
					FNavigateBarController.Value.AddBreadCrumbItem(each);
				}
			}

			if (Across)
			{
				FNavigateBarController.Value.EndAddItem();
			}
		}

		/// <summary>
		/// Remove Breadcrumbs
		/// </summary>
		/// <param name="aItem">the breadcrumb item</param>
		private void RemoveBreadcrumbItem(BreadcrumbItemHost aItem)
		{
			Boolean @delete = false;

			// The item is first looked for among the sub-item lists of the trail entries, and only
			// the first list that contains it is changed.
			foreach (BreadcrumbItemHost item in FNavigateBarController.Value.NavigateBarViewModelInstance.TrailList)
			{
				if (item.BreadcrumbSubItemList != null)
				{
					int index = item.BreadcrumbSubItemList.IndexOf(aItem);
					if (index >= 0)
					{
						BreadcrumbItemHost thisItem = item.BreadcrumbSubItemList[index] as BreadcrumbItemHost;

						// The model behind the entry is flagged Deleted so that other views
						// holding the same group or set can tell it is gone.
						if (thisItem.Item is GroupDataModel)
						{
							GroupDataModel group = (GroupDataModel)thisItem.Item;
							group.Deleted = true;
						}
						else if(thisItem.Item is SetDataModel)
						{
							SetDataModel set = (SetDataModel)thisItem.Item;
							set.Deleted = true;
						}

						item.BreadcrumbSubItemList.Remove(aItem);
						@delete = true;
						break;
					}
				}
			}

			{
				// The item is then also looked for in the trail itself, so an entry can be removed
				// from both places in one call.
				int index = FNavigateBarController.Value.NavigateBarViewModelInstance.TrailList.IndexOf(aItem);

				{
					if (index >= 0)
					{
						BreadcrumbItemHost thisItem = FNavigateBarController.Value.NavigateBarViewModelInstance.TrailList[index];

						if (thisItem.Item is GroupDataModel)
						{
							GroupDataModel group = (GroupDataModel)thisItem.Item;
							group.Deleted = true;
						}
						else if (thisItem.Item is SetDataModel)
						{
							SetDataModel set = (SetDataModel)thisItem.Item;
							set.Deleted = true;
						}

						FNavigateBarController.Value.NavigateBarViewModelInstance.TrailList.Remove(aItem);
						@delete = true;
					}

					// The navigate bar is refreshed only when something was actually removed.
					if (@delete)
					{
						RefreshBreadcrumb();
					}
				}
			}

		}

		/// <summary>
		/// refresh breadcrumb data collection
		/// </summary>
		private void RefreshBreadcrumb()
		{
			FNavigateBarController.Value.Refresh();
		}


		#endregion Manage Breadcrumb

		#region Show/Hide WaitCursor service

		/// <summary>
		/// Shows the wait cursor.
		/// </summary>
		private void ShowWaitCursor()
		{
			ISynchroniseCursorService service = FContainer.GetExportedValue<ISynchroniseCursorService>();
			service.ShowWaitCursor(true);
		}

		/// <summary>
		/// Hides the wait cursor.
		/// </summary>
		private void HideWaitCursor()
		{
			ISynchroniseCursorService service = FContainer.GetExportedValue<ISynchroniseCursorService>();
			service.HideWaitCursor();
		}
		#endregion Show/Hide WaitCursor service

		#region Breadcrumb select change event Implement

		/// <summary>
		/// Break crumb select item change
		/// </summary>
		/// <param name="aTag">The A tag.</param>
		private void BreadCrumbSelectedItemChanged(object aTag)
		{
			
			try
			{
				BreadcrumbItemHost breadcrumbItem = aTag as BreadcrumbItemHost;

				if (breadcrumbItem != null)
				{
					// The wait cursor is shown only for a real breadcrumb item, but the finally
					// block hides it on every call, including a null or non-breadcrumb tag.
					ShowWaitCursor();
					FFindSQLMainViewModel.Value.MainService.StatusBarNotificationService.SuspendAllAndClearMessage();

					// The current item is recorded before the page runs, so a page that asks the
					// main service for the current breadcrumb during Run gets this item.
					FCurrentBreadcrumbItem = breadcrumbItem;
					SimpleBreadcrumbItem simpleBreadcrumbItem = null;
					BreadcrumbItemType type = FindSQLCommon.StringToBreadcrumbItemType(breadcrumbItem.BreadcrumbType);

					switch (type)
					{
						case BreadcrumbItemType.Home:
							FHomeController.Value.Run();
							break;
						case BreadcrumbItemType.AllServers:
							FHomeController.Value.RunToServersPage();
							break;
						case BreadcrumbItemType.AllSearches:
							FHomeController.Value.RunToSearchesPage();
							break;
						case BreadcrumbItemType.AllSearchesOfAServer:
							FSearchHomeController.Value.Run(((GroupDataModel)breadcrumbItem.Item).Group);
							break;
						case BreadcrumbItemType.AllSearchesOfASourceAServer:
							SourceType sourceType1;
							// The item's Tag must hold a SourceType name; a name that does not
							// parse leaves the default source type.
							Enum.TryParse<SourceType>(breadcrumbItem.Tag.ToString(), out sourceType1);
							simpleBreadcrumbItem = (SimpleBreadcrumbItem)breadcrumbItem.Item;
							FSearchHomeController.Value.Run(simpleBreadcrumbItem.CurrentServer.Group, sourceType1);
							break;

						case BreadcrumbItemType.Dashboard:
							// The dashboard controller is initialized only on first use, so a
							// dashboard that was never opened costs nothing until it is selected.
							if (!FDashboardController.IsValueCreated)
							{
								FDashboardController.Value.Initialize();
							}

							FDashboardController.Value.Run((SetDataModel)breadcrumbItem.Item);
							break;

						case BreadcrumbItemType.TopSQL:
						case BreadcrumbItemType.TopBatch:
						case BreadcrumbItemType.TopDBObject:
							SimpleBreadcrumbItem item = breadcrumbItem.Item as SimpleBreadcrumbItem;
                            SummaryPage theDashboard;
							// The trail type name is parsed as a SummaryPage, so TopSQL, TopBatch
							// and TopDBObject must keep the same names in both enums; a name with
							// no match leaves theDashboard at its default value and the lookup
							// below then fails with KeyNotFoundException.
							Enum.TryParse<SummaryPage>(type.ToString(), out theDashboard);

							// Summary page controllers are created and initialized lazily, the
							// first time their page is selected.
							if (!FSummaryPageControllerDict[theDashboard].IsValueCreated)
							{
								FSummaryPageControllerDict[theDashboard].Value.Initialize();
							}

							FSummaryPageControllerDict[theDashboard].Value.Run(item.CurrentSearch, item.CurrentDashCellDataModel);
							// The dashboard cell is cleared after one use so that coming back to
							// this trail item later runs the summary page without the drill-down
							// cell that first opened it.
							item.CurrentDashCellDataModel = null;
							break;
                        case BreadcrumbItemType.SQLClassification:
                            SimpleBreadcrumbItem currentSQLClassBreadcrumbItem = breadcrumbItem.Item as SimpleBreadcrumbItem;
                            if (!FSQLClassificationController.IsValueCreated)
							{
                                FSQLClassificationController.Value.Initialize(currentSQLClassBreadcrumbItem.CurrentSearch.SSourceType);
							}
                            FSQLClassificationController.Value.Run(currentSQLClassBreadcrumbItem.CurrentSearch, currentSQLClassBreadcrumbItem.CurrentDashCellDataModel as DashboardChartPercentageDataModel);
							// Cleared after one use for the same reason as the summary pages: a
							// later visit to this trail item should not reapply the chart
							// selection that opened it.
							currentSQLClassBreadcrumbItem.CurrentDashCellDataModel = null;

                            break;
						case BreadcrumbItemType.Batch:
							simpleBreadcrumbItem = (SimpleBreadcrumbItem)breadcrumbItem.Item;
                            SummaryPage theSQLDetailDashboard;
							// The item's Tag must hold the name of a SummaryPage other than none
							// or TopSQL, because only those keys exist in the detail controller
							// dictionary.
							Enum.TryParse<SummaryPage>(simpleBreadcrumbItem.Tag.ToString(), out theSQLDetailDashboard);

							if (!FSQLDetailMainControllerDict[theSQLDetailDashboard].IsValueCreated)
							{
								FSQLDetailMainControllerDict[theSQLDetailDashboard].Value.Initialize();
							}

							FSQLDetailMainControllerDict[theSQLDetailDashboard].Value.Run(simpleBreadcrumbItem.CurrentSearch, simpleBreadcrumbItem.ID, theSQLDetailDashboard, type);
							break;
						case BreadcrumbItemType.DBObject:
							simpleBreadcrumbItem = (SimpleBreadcrumbItem)breadcrumbItem.Item;
							SummaryPage theSQLDetailDashboard2;
							Enum.TryParse<SummaryPage>(simpleBreadcrumbItem.Tag.ToString(), out theSQLDetailDashboard2);

							if (!FSQLDetailMainControllerDict[theSQLDetailDashboard2].IsValueCreated)
							{
								FSQLDetailMainControllerDict[theSQLDetailDashboard2].Value.Initialize();
							}

							FSQLDetailMainControllerDict[theSQLDetailDashboard2].Value.Run(simpleBreadcrumbItem.CurrentSearch, simpleBreadcrumbItem.ID, theSQLDetailDashboard2, type);
							break;
					}
				}


			}
			finally
			{
				HideWaitCursor();
			}
		}

		#endregion Breadcrumb select change event Implement

		#region IIntegration Interface implementation
		/// <summary>
		/// Determines whether [is supported command] [the specified ACommand].
		/// </summary>
		/// <param name="aCommand">The A command.</param>
		/// <returns><c>true</c> if [is supported command] [the specified ACommand]; otherwise, <c>false</c>.</returns>
		public bool IsSupportedCommand(object aCommand)
		{
			// LoadCapture is the only cross-tool command this module accepts.
			if (aCommand is WorkflowControllerCommandType)
			{
				var command = (WorkflowControllerCommandType)aCommand;
				if (command == WorkflowControllerCommandType.LoadCapture)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Integrates the process.
		/// </summary>
		/// <param name="aCommand">The A command.</param>
		/// <param name="aMessage">The A message.</param>
		/// <returns></returns>
		public object IntegrateProcess(object aCommand, object aMessage)
		{
			if (aCommand is WorkflowControllerCommandType)
			{
				var command = (WorkflowControllerCommandType)aCommand;
				if (command == WorkflowControllerCommandType.LoadCapture)
					FEngineController.Value.ProcessUIRequest(command, aMessage);
			}

			// The caller always gets null; the load result is not returned to it.
			return null;
		}
		#endregion IIntegration Interface implementation
	}
}
