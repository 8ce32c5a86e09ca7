/*
 * Adds the Find SQL module to the host as a tab and forwards tab and application lifecycle events
 * to one FindSQLMainController resolved from the MEF container. When the tab is selected, the tab
 * service calls back into SeletedModule. That handler initializes the main controller only on the
 * first selection and runs it on every selection. It then hands the module's status bar
 * notification service to the shell. CanClosing returns false, and shows a warning, as soon as the
 * main service disallows the Running action for any server in the search service.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Waf.Applications;
using Torritix.Tuning.Common.Applications;
using Torritix.Tuning.Common.Applications.Interfaces;
using Torritix.Tuning.Common.Applications.Tab;
using Torritix.Tuning.Common.Business.StatusBar;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Controllers;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Services;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Controllers
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IModuleController))]
    public class ModuleController : Controller, IModuleController
    {
        private const string C_FindSQLTooltip = "Find SQL";
        private readonly CompositionContainer FContainer;
        private readonly FindSQLMainController FFindSQLController;

        [ImportingConstructor]
        public ModuleController(CompositionContainer aContainer)
        {
            FContainer = aContainer;
            // The main controller is resolved once here, so Initialize, Run, Shutdown and Closing
            // below all reach this same instance.
            FFindSQLController = FContainer.GetExportedValue<FindSQLMainController>();
        }

        public void Initialize()
        {
            ITabService lTabService = FContainer.GetExportedValue<ITabService>();
            // The selection and deselection handlers are passed as callbacks, and the same
            // constant serves as both header text and tooltip.
            lTabService.AddTabItem(C_FindSQLTooltip, SeletedModule, UnSeletedModule, 25, LabModules.FindSQL, true, C_FindSQLTooltip);
        }

        private void SeletedModule(bool aIsFirstTime, object aTag)
        {
            // Initialize runs only on the first selection so later tab switches do not set the
            // controller up again, while Run still gets the flag every time.
            if (aIsFirstTime)
            {
                FFindSQLController.Initialize();
            }

            FFindSQLController.Run(aIsFirstTime);
            // Attached on every selection, after Run, so the shell's status bar follows this
            // module whenever its tab becomes active.
            AttachStatusBar();
        }

        private void AttachStatusBar()
        {

            IShellService lShellService = FContainer.GetExportedValue<IShellService>();
            IFindSQLMainService lFindSQLMainService = FContainer.GetExportedValue<IFindSQLMainService>();
            lShellService.ActivateStatusBarNotificationService(lFindSQLMainService.StatusBarNotificationService);
        }

        private void UnSeletedModule()
        {

        }

        public void Run()
        {
        }

        public void Shutdown()
        {
            FFindSQLController.Shutdown();
        }

        public void Closing()
        {
            FFindSQLController.Closing();
        }

        public bool CanClosing()
        {
            bool lCanClosing = true;

            ISearchService lSearchService = FContainer.GetExportedValue<ISearchService>();
            // An empty server list leaves lCanClosing true, and the loop stops at the first server
            // whose Running action is not allowed.
            foreach (Domain.FindSQL.Models.Group lServer in lSearchService.Servers)
            {
                if (!FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(Processing.Running, lServer.ConnecitonProfile))
                {
                    lCanClosing = false;
                    break;
                }
            }

            if (!lCanClosing)
            {
                IShellService lShellService = FContainer.GetExportedValue<IShellService>();
                // The warning is shown with the shell view as owner, and nothing is closed.
                FContainer.GetExport<IShowMessageService>().Value.ShowWarning(lShellService.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentCloseApplication);
            }
            return lCanClosing;
        }
    }
}
