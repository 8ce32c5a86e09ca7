/*
 * Plugs the Find SQL feature into the tabbed shell as one module. Initialize adds a tab whose
 * selection callback starts the FindSQLMainController. The controller is initialized only on the
 * first selection and run on every selection. The module vetoes closing, with a warning, while any
 * searched server group does not allow the CancelAll command.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Waf.Applications;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Tab;
using ZenmeMex.SQLSvr.Applications.FindSQL.Controllers;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL {
    [Export(typeof(IModuleController))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class ModuleController : Controller, IModuleController {
        private const string C_FindSQLTooltip = "Find SQL";
        private readonly CompositionContainer FContainer;
        private readonly ITabService FModuleTabService;
        private readonly ISearchService FSearchService;
        private readonly FindSQLMainController FFindSQLController;

        [ImportingConstructor]
        public ModuleController(CompositionContainer aContainer, ITabService aModuleTabService) {
            FContainer = aContainer;
            FModuleTabService = aModuleTabService;
            // Both dependencies are fetched from the container when the module is constructed, not
            // when it is first selected.
            FFindSQLController = FContainer.GetExportedValue<FindSQLMainController>();
            FSearchService = FContainer.GetExportedValue<ISearchService>();
        }

        public void Initialize() {
            FModuleTabService.AddTabItem(C_FindSQLTooltip, SeletedModule, UnSeletedModule,
                25, LabModules.FindSQL, true, false, C_FindSQLTooltip);
        }

        /// <summary>
        /// The flag from the tab service ensures the main controller's Initialize runs once before
        /// its first Run.
        /// </summary>
        private void SeletedModule(bool aIsFirstTime) {
            if (aIsFirstTime) {
                FFindSQLController.Initialize();
            }
            FFindSQLController.Run(aIsFirstTime);
        }

        private void UnSeletedModule() {
        }

        public void Run() {
        }

        public void Shutdown() {
            FFindSQLController.Shutdown();
        }

        public void Closing() {
        }

        /// <summary>
        /// Checks groups in order and stops at the first one whose connection profile does not
        /// allow CancelAll; with no servers, closing is allowed.
        /// </summary>
        public bool CanClosing() {
            bool i_CanClose = true;
            foreach (Group i_Group in FSearchService.Servers) {
                if (!FContainer.GetExportedValue<FindSQLMainService>().IsActionAllowed(FindSQLCommand.CancelAll, i_Group.ConnecitonProfile)) {
                    i_CanClose = false;
                    break;
                }
            }
            // The warning is shown over the shell view only when closing is refused.
            if (!i_CanClose) {
                IShellService i_ShellService = FContainer.GetExportedValue<IShellService>();
                FContainer.GetExport<IShowMessageService>().Value.ShowWarning(i_ShellService.ShellView, rcString.CheckConcurrentError_Head, rcString.ConcurrentCloseApplication);
            }
            return i_CanClose;
        }
    }
}
