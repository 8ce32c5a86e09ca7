/*
 * Builds and runs the FindSQL screen as a MEF part that gets a fresh instance per import. The
 * constructor pulls the engine, navigation bar and page controllers from the container as lazy
 * exports. Initialize then wires delegates into the engine command service and the main service,
 * so that UI commands reach the engine and breadcrumb edits come back to this class. Picking a
 * breadcrumb routes to the page controller that matches its type. Call Initialize before Run;
 * Shutdown disposes the controllers and releases them through the same container.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using ZenmeMex.SQLSvr.Applications.Common.Interfaces;
using ZenmeMex.SQLSvr.Applications.Common.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.Controllers.Summary;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers {
   [Export]
   [PartCreationPolicy(CreationPolicy.NonShared)]
   internal class FindSQLMainController : System.Waf.Applications.Controller {

      /// <summary>
      /// C_Home is the text of the root breadcrumb that Initialize installs.
      /// </summary>
      public const string C_Home = "Home";
      public const string C_TopSQL = "Top SQL Statement";
      public const string C_TopBatch = "Top Batches";
      public const string C_TopDB = "Top Database Objects";

      #region Private Members

      /// <summary>
      /// Kept so Shutdown can hand each export back to the same container it came from.
      /// </summary>
      private readonly CompositionContainer FContainer;
      private readonly Lazy<IShellService> FShellService;
      private Lazy<IEngineControllerService> FEngineControllerService;
      private Lazy<FindSQLEngineController> FEngineController;
      private Lazy<FindSQLMainViewModel> FFindSQLMainViewModel;
      private Lazy<NavigateBarController> FNavigateBarController;
      private Lazy<HomeController> FHomeController;
      private Lazy<SummaryHomeController> FFindSQLSummaryController;
      private Lazy<SQLDetailsController> FSQLDetailsController;
      private Lazy<SearchHomeController> FSearchHomeController;

      private ObservableCollection<Group> FGroups;
      private ObservableCollection<Set> FTotalSetCollection;
      /// <summary>
      /// Set only by BreadCrumbSelectedItemChanged and read through CurrentBreadcrumbItem, so it
      /// stays null until the first breadcrumb selection.
      /// </summary>
      private BreadcrumbItemHost FCurrentBreadcrumbItem;
      private Lazy<ZenmeMex.Common.Applications.Services.ISynchronizationService> FISynchronizationService;
      /// <summary>
      /// Records each host passed through AddBreadcrumbItem, with no duplicates, so
      /// RemoveBreadcrumbItem can find hosts and the hosts' sub-item lists.
      /// </summary>
      private ObservableCollection<BreadcrumbItemHost> FNavigateBarItemHostList;

      #endregion

      #region Constructor

      [ImportingConstructor]
      public FindSQLMainController(CompositionContainer aContainer, Lazy<FindSQLMainViewModel> aScannerMainViewModel, Lazy<IShellService> aShellService) {
         FContainer = aContainer;
         FFindSQLMainViewModel = aScannerMainViewModel;
         FShellService = aShellService;

         // GetExport returns a Lazy wrapper, so none of these parts is created until its Value is
         // first read.
         FEngineControllerService = FContainer.GetExport<IEngineControllerService>();
         FEngineController = FContainer.GetExport<FindSQLEngineController>();
         FNavigateBarController = FContainer.GetExport<NavigateBarController>();
         FISynchronizationService = FISynchronizationService = aContainer.GetExport<ZenmeMex.Common.Applications.Services.ISynchronizationService>();
         FHomeController = FContainer.GetExport<HomeController>();
         FSearchHomeController = FContainer.GetExport<SearchHomeController>();
         FFindSQLSummaryController = FContainer.GetExport<SummaryHomeController>();
         FSQLDetailsController = FContainer.GetExport<SQLDetailsController>();

         // Created here so the collections are never null, even before Initialize runs.
         FTotalSetCollection = new ObservableCollection<Set>();
         FGroups = new ObservableCollection<Group>();
         FNavigateBarItemHostList = new ObservableCollection<BreadcrumbItemHost>();
      }
      #endregion

      #region Public Methods

      /// <summary>
      /// Must run before Run or any breadcrumb selection, because it installs the callbacks those
      /// paths depend on.
      /// </summary>
      public void Initialize() {
         FFindSQLMainViewModel.Value.MainService = FContainer.GetExportedValue<IFindSQLMainService>();

         EngineControllerService lEngineControllerService = FContainer.GetExportedValue<EngineControllerService>();
         // Every command raised through the engine controller service is forwarded to
         // ExecuteCommandHandle, and its return value goes back to the caller.
         lEngineControllerService.ExecuteCommnad = (lCommand) => {
            return ExecuteCommandHandle(lCommand);
         };

         FNavigateBarController.Value.Initialize();
         // The selection callback is attached after the navigation bar's own Initialize.
         FNavigateBarController.Value.RaiseSelectedItemChanged = BreadCrumbSelectedItemChanged;

         // Reading Value here is what first creates each page controller.
         FHomeController.Value.Initialize();
         FSearchHomeController.Value.Initialize();
         FFindSQLSummaryController.Value.Initialize();
         FSQLDetailsController.Value.Initialize();

         FindSQLMainService lMainService = FContainer.GetExportedValue<FindSQLMainService>();
         // Both delegates are bound to the same method name; the compiler picks the single-item or
         // array overload to match each delegate's signature.
         lMainService.AddBreadcrumbItem = AddBreadcrumbItem;
         lMainService.AddRangeBreadcrumbItem = AddBreadcrumbItem;
         lMainService.CurrentBreadcrumbItem = CurrentBreadcrumbItem;
         lMainService.RemoveBreadcrumbItem = RemoveBreadcrumbItem;
         lMainService.RefreshBreadcrumb = RefreshBreadcrumb;

         // The root host's type string is Home, which BreadCrumbSelectedItemChanged parses back
         // into BreadcrumbItemType.Home so that selecting the root reruns the home page.
         FNavigateBarController.Value.SetRootBreadCrumbItem(new BreadcrumbItemHost(new SimpleBreadcrumbItem(C_Home), BreadcrumbItemType.Home.ToString()));
      }

      /// <summary>
      /// IsDispatcher chooses between the engine's two entry points; either way, the command's
      /// CommandData is passed along with the command.
      /// </summary>
      private object ExecuteCommandHandle(FindSQLCommandStructure aCommand) {
         if (aCommand.IsDispatcher) {
            return FEngineController.Value.ProcessUIRequest_Dispatcher(aCommand, aCommand.CommandData);
         } else {
            return FEngineController.Value.ProcessUIRequest(aCommand, aCommand.CommandData);
         }
      }


      /// <summary>
      /// The shell content is swapped to the main view on every call, but the home page and
      /// navigation bar only start on the first call, so later calls keep whatever page is showing.
      /// </summary>
      public void Run(bool aIsFirstTime) {
         FShellService.Value.ContentView = FFindSQLMainViewModel.Value.View;
         if (aIsFirstTime) {
            FHomeController.Value.Run();
            FNavigateBarController.Value.Run();

         }
      }
      /// <summary>
      /// Each part is shut down or disposed before it is released, and its field is then nulled, so
      /// any later use of these fields throws a NullReferenceException.
      /// </summary>
      public void Shutdown() {
         FEngineController.Value.Dispose();
         FContainer.ReleaseExport(FEngineController);
         FEngineController = null;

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

         FFindSQLSummaryController.Value.Shutdown();
         FContainer.ReleaseExport(FFindSQLSummaryController);
         FFindSQLSummaryController = null;

         FSQLDetailsController.Value.Shutdown();
         FContainer.ReleaseExport(FSQLDetailsController);
         FSQLDetailsController = null;
      }

      #region Toolkit


      /// <summary>
      /// Handed to the main service as a delegate. It returns null until a breadcrumb has been
      /// selected.
      /// </summary>
      private BreadcrumbItemHost CurrentBreadcrumbItem() {
         return FCurrentBreadcrumbItem;
      }

      /// <summary>
      /// add or modify breadcrumb item
      /// </summary>
      /// <param name="aReplaceCurrent">if true , Will use modified current node</param>
      private void AddBreadcrumbItem(BreadcrumbItemHost aItem, bool aReplaceCurrent, ObservableCollection<BreadcrumbItemHost> aListForParent) {
         // Wraps the item in a one-element array. With one element the array overload skips
         // BeginAddItem and EndAddItem.
         AddBreadcrumbItem(new BreadcrumbItemHost[] { aItem }, aReplaceCurrent, aListForParent);
      }

      /// <param name="aReplaceCurrent">if true , Will use modified current node</param>
      private void AddBreadcrumbItem(BreadcrumbItemHost[] aItems, bool aReplaceCurrent, ObservableCollection<BreadcrumbItemHost> aListForParent) {
         bool lIsManyItem = false;

         if (aItems.Length > 1) {
            lIsManyItem = true;
         }
         if (lIsManyItem) {
            FNavigateBarController.Value.BeginAddItem();
         }

         for (int i = 0; i < aItems.Length; i++) {
            BreadcrumbItemHost lItemHost = aItems[i];
            if (i == 0) {
               if (aReplaceCurrent) {
                  FNavigateBarController.Value.ReplaceBreadCrumbItem(lItemHost, aListForParent);
               }
               else {
                  FNavigateBarController.Value.AddBreadCrumbItem(lItemHost, aListForParent);
               }
            }
            else {
               FNavigateBarController.Value.AddBreadCrumbItem(lItemHost);
            }

            // The Contains check keeps a host that is replaced or re-added from being tracked
            // twice.
            if (!FNavigateBarItemHostList.Contains(lItemHost)) {
               FNavigateBarItemHostList.Add(lItemHost);
            }
         }

         if (lIsManyItem) {
            FNavigateBarController.Value.EndAddItem();
         }
      }
      /// <summary>
      /// Works in two passes. The first flags the model of any tracked host's sub-item that equals
      /// aItem as Deleted but leaves it in that sub-list. The second flags aItem's own model and
      /// drops it from the tracking list if it is tracked. Models other than GroupDataModel and
      /// SetDataModel are not flagged, and an item found nowhere changes nothing.
      /// </summary>
      private void RemoveBreadcrumbItem(BreadcrumbItemHost aItem) {            
         foreach(BreadcrumbItemHost lExistItem in FNavigateBarItemHostList){
            if(lExistItem.BreadcrumbSubItemList!=null){
               int lIndex = lExistItem.BreadcrumbSubItemList.IndexOf(aItem);
               if (lIndex >= 0) {
                  BreadcrumbItemHost lSubItem = lExistItem.BreadcrumbSubItemList[lIndex] as BreadcrumbItemHost;
                  if (lSubItem.Item is GroupDataModel) {
                     GroupDataModel lGroupDataModel = (GroupDataModel)lSubItem.Item;
                     lGroupDataModel.Deleted = true;
                  } else if (lSubItem.Item is SetDataModel) {
                     SetDataModel lSetDataModel = (SetDataModel)lSubItem.Item;
                     lSetDataModel.Deleted = true;
                  }
               }
            }
         }

         int lExistIndex = FNavigateBarItemHostList.IndexOf(aItem);
         if (lExistIndex >= 0) {
            BreadcrumbItemHost lExistItem = FNavigateBarItemHostList[lExistIndex];
            if (lExistItem.Item is GroupDataModel) {
               GroupDataModel lGroupDataModel = (GroupDataModel)lExistItem.Item;
               lGroupDataModel.Deleted = true;
            } else if (lExistItem.Item is SetDataModel) {
               SetDataModel lSetDataModel = (SetDataModel)lExistItem.Item;
               lSetDataModel.Deleted = true;
            }
            FNavigateBarItemHostList.RemoveAt(lExistIndex);
         }
      }
      private void RefreshBreadcrumb() {
         FNavigateBarController.Value.Refresh();
      }
      #endregion

      /// <summary>
      /// A tag that is not a BreadcrumbItemHost is ignored, and the current item stays as it was.
      /// </summary>
      private void BreadCrumbSelectedItemChanged(object aTag) {
         BreadcrumbItemHost lItemHost = aTag as BreadcrumbItemHost;
         if (lItemHost != null) {

            // Stored before dispatching, so a page controller that calls CurrentBreadcrumbItem
            // while running already sees the new selection.
            FCurrentBreadcrumbItem = lItemHost;

            SimpleBreadcrumbItem lSimpleBreadcrumbItem = null;

            // Types with no case below only update the current item. Each cast of Item throws
            // InvalidCastException if the host carries a different model than its type implies.
            BreadcrumbItemType lType = FindSQLCommon.StringToBreadcrumbItemType(lItemHost.BreadcrumbType);
            SourceType lSourceType;
            switch (lType) {
               case BreadcrumbItemType.Home:
                  FHomeController.Value.Run();
                  break;
               case BreadcrumbItemType.AllServers:
                  FHomeController.Value.ShowAllServers();
                  break;
               case BreadcrumbItemType.AllSearches:
                  FHomeController.Value.ShowAllSearchesInHomePage();
                  break;
               case BreadcrumbItemType.AllSearchesOfAServer:
                  FSearchHomeController.Value.Run(((GroupDataModel)lItemHost.Item).Group);
                  break;
               case BreadcrumbItemType.AllSearchesOfASourceAServer:
                  lSourceType = 0;
                  // If the tag text does not parse, TryParse leaves lSourceType at the enum's zero
                  // value, and the search page runs with that source.
                  Enum.TryParse<SourceType>(lItemHost.Tag.ToString(), out lSourceType);
                  lSimpleBreadcrumbItem = (SimpleBreadcrumbItem)lItemHost.Item;
                  FSearchHomeController.Value.Run(lSimpleBreadcrumbItem.CurrentServer.Group, lSourceType);

                  break;
               case BreadcrumbItemType.Summary:
                  FFindSQLSummaryController.Value.Run((SetDataModel)lItemHost.Item);
                  break;
               // The five detail cases differ only in the SQLDetailType passed. Each one opens the
               // details page for the item's CurrentSearch and ID.
               case BreadcrumbItemType.SQL:
                  lSimpleBreadcrumbItem = (SimpleBreadcrumbItem)lItemHost.Item;
                  FSQLDetailsController.Value.Run(lSimpleBreadcrumbItem.CurrentSearch, SQLDetailType.SQL, lSimpleBreadcrumbItem.ID);
                  break;
               case BreadcrumbItemType.SQLInBatch:
                  lSimpleBreadcrumbItem = (SimpleBreadcrumbItem)lItemHost.Item;
                  FSQLDetailsController.Value.Run(lSimpleBreadcrumbItem.CurrentSearch, SQLDetailType.SQLInBatch, lSimpleBreadcrumbItem.ID);
                  break;
               case BreadcrumbItemType.SQLInObject:
                  lSimpleBreadcrumbItem = (SimpleBreadcrumbItem)lItemHost.Item;
                  FSQLDetailsController.Value.Run(lSimpleBreadcrumbItem.CurrentSearch, SQLDetailType.SQLInObject, lSimpleBreadcrumbItem.ID);
                  break;
               case BreadcrumbItemType.Batch:
                  lSimpleBreadcrumbItem = (SimpleBreadcrumbItem)lItemHost.Item;
                  FSQLDetailsController.Value.Run(lSimpleBreadcrumbItem.CurrentSearch, SQLDetailType.Batch, lSimpleBreadcrumbItem.ID);
                  break;
               case BreadcrumbItemType.DBObject:
                  lSimpleBreadcrumbItem = (SimpleBreadcrumbItem)lItemHost.Item;
                  FSQLDetailsController.Value.Run(lSimpleBreadcrumbItem.CurrentSearch, SQLDetailType.Object, lSimpleBreadcrumbItem.ID);
                  break;
            }
         }
      }
      #endregion
   }
}
