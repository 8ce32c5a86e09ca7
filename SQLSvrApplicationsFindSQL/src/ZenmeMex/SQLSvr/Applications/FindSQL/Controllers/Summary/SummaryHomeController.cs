using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Waf.Applications;

using ZenmeMex.Common.Applications;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Applications.Tab;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

using System.Linq;
using System;


namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers.Summary
{
    /// <summary>
    /// NonShared, so each import gets its own controller with its own list of page controllers.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    class SummaryHomeController : BaseSQLResultController
    {
        private readonly CompositionContainer FContainer;


        private readonly Lazy<IEngineControllerService> FEngSvr;
        private readonly Lazy<ISynchronizationService> FSyncSvr;
        private readonly Lazy<IShellService> FShellSvr;

        /// <summary>
        /// For setting this datacontext of the view.
        /// </summary>
        private Lazy<FindSQLSummaryViewModel> FSummaryViewModel;

        /// <summary>
        /// Will Expose as an export but SHARED.
        /// </summary>
        private Lazy<SummaryHomeService> FSummaryService;


        private List<Lazy<ISummaryPageController>> FSummaryPageControllerList;


        #region Construction/init/destruction-------------------------

        [ImportingConstructor]
        public SummaryHomeController(CompositionContainer aContainer, Lazy<FindSQLSummaryViewModel> aFindSQLSummaryViewModel, Lazy<SQLListViewModel> aSQLListViewModel)
        {
            FContainer = aContainer;
            FSummaryViewModel = aFindSQLSummaryViewModel;

            // GetExport returns a Lazy handle; the service is not built until Value is first read.
            FSyncSvr = FContainer.GetExport<ISynchronizationService>();//Cant get exported value for shared.
            FEngSvr = FContainer.GetExport<IEngineControllerService>();
            FShellSvr = FContainer.GetExport<IShellService>();
            FSummaryService = FContainer.GetExport<SummaryHomeService>();



            FSummaryPageControllerList = new List<Lazy<ISummaryPageController>>();
            string[] Names = Enum.GetNames(typeof(Domain.FindSQL.SummaryPage));

            
            // Imports the page controller exported under each SummaryPage name except Invalid; the
            // other pages (TopSQL, TopBatch and TopDBObject have controllers) take none.
            foreach (string name in Names)
            {
                if (name != Domain.FindSQL.SummaryPage.Invalid.ToString())
                    FSummaryPageControllerList.AddRange(FContainer.GetExports<ISummaryPageController>(name));
            }
        }



        private void InitEachController()
        {
            foreach (Lazy<ISummaryPageController> item in FSummaryPageControllerList)
            {
                // Reading Value creates each page controller here, not in the constructor.
                item.Value.Initialize();
            }
        }


        #endregion


        #region ISummaryHomeController implementation
        /// <summary>
        /// Initialize this Summary controller
        /// </summary>
        public void Initialize()
        {
            //1, set the view model
            FSummaryViewModel.Value.SummaryService = FSummaryService.Value;

            //2, Each controller will have a reference of the service
            //all the service uses the same ExportLifeTimeContextResolver which is shared among the entire application level.
            //So we don't need to initialize for each service.
            InitEachController();
        }



        /// <summary>
        /// Main entry for summary report
        /// </summary>
        public void Run(SetDataModel aCurrentSet)
        {
            IFindSQLMainService MainSvr = FContainer.GetExportedValue<IFindSQLMainService>();

            // The view must be set before tabs are chosen, so the summary screen shows even when
            // the set has not changed.
            MainSvr.ContentView = FSummaryViewModel.Value.View;
                      
            // Read before a set change clears it, so the earlier tab is restored afterwards. A new
            // set therefore still returns to the cached tab unless none was selected.
            ITabItem CachedTabItem = FSummaryService.Value.SelectedTabItem; // for persistence

            if (FSummaryService.Value.CurrentSet != aCurrentSet) // if the data collections (the set) changed, go back to the 1st tab.
            {
                // The set is changed.//Update the summary service.
                FSummaryService.Value.CurrentSet = aCurrentSet;
                FSummaryService.Value.SelectedTabItem = null;
                
                    // Runs only when the set changes, so pages hidden or shown for one source type
                    // stay that way while the same set is reopened.
                    ShowHidePagesBySourceType();
            }



            if (CachedTabItem == null)
            {
                // FirstOrDefault gives null when there are no tabs, leaving nothing selected.
                FSummaryService.Value.SelectedTabItem = FSummaryService.Value.TabItems.FirstOrDefault();
            } 
            else 
            {
                FSummaryService.Value.SelectedTabItem = CachedTabItem;
            }
        }



        private void ShowHidePagesBySourceType()
        {
            // Based on source type, may display/hide some tab pages (in this case may not fetch certain data).
            SummaryPage[] pages;

            SourceType sQLSource = FSummaryService.Value.CurrentSet.Set.SSourceType;

            switch (sQLSource)
            {
                case SourceType.PlanCache:
                case SourceType.SQLProfiler:
                    pages = new SummaryPage[] { SummaryPage.Summary, SummaryPage.ResourceDetails, SummaryPage.CustomizedCharts};
                    break;
                default:
                    // Any other source type throws, so a new SourceType needs its page list added
                    // here.
                    throw new System.NotImplementedException("Connot know how to prepare pages for this source type [" 
                        + FSummaryService.Value.CurrentSet.Set.SSourceType + "]");
            }


            foreach (Lazy<ISummaryPageController> item in FSummaryPageControllerList)
            {
                // Pages not in the list are hidden, so their data need not be fetched.
                if (pages.Contains(item.Value.SQLPage))
                {
                    item.Value.ShowPageInTab();
                }
                else
                {
                    item.Value.HidePageInTab();
                }
            }
        }



        /// <summary>
        /// Shutdown finssql summary feature stuff, but the already constructed summary 
        /// view is reusable//cached.
        /// </summary>
        public void Shutdown()
        {
            if (FSummaryPageControllerList != null)
            {
                foreach (Lazy<ISummaryPageController> item in FSummaryPageControllerList)
                {
                    // Releasing lets the container dispose the NonShared page controllers.
                    FContainer.ReleaseExport<ISummaryPageController>(item);
                }
            }
            FContainer.ReleaseExport<FindSQLSummaryViewModel>(FSummaryViewModel);

            // After this, Initialize or Run would fail on a null field, so this instance is not
            // meant to be used again.
            FSummaryViewModel = null;
        }
        #endregion
    }
}
