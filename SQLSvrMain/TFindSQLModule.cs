// The SQL Server start's composition of Find SQL (012 with its WPF views, 015), which no part held (written from the
// module's callers): one MEF container over ZenmeMex.Common.Applications, the Find SQL applications, the SQL Server
// application common (its message dialog) and the views,
// holding itself, the host's services (TFindSQLHost, 007's status-bar notifications) and the engine host (PRIVILIA, engines loaded in this process);
// the module controller then adds its "Find SQL" tab.
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Reflection;
using ZenmeMex.Common;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.Common.Applications.Tab;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.StatusBar;
using ZenmeMex.Main;
using ZenmeMex.SQLSvr.Applications.Common.Services;

namespace ZenmeMex.SQLSvr.Main
{
    public static class TFindSQLModule
    {
        private const string C_Views = "ZenmeMex.SQLSvr.Presentation.FindSQL";

        /// <summary>The Find SQL views (015); where WPF is missing (Mono) they cannot load and stay out.</summary>
        private static ComposablePartCatalog Views()
        {
            try
            {
                Assembly.Load("PresentationFramework, Version=4.0.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35");
            }
            catch (System.IO.FileNotFoundException)
            {
                return new TypeCatalog();
            }
            return new AssemblyCatalog(Assembly.Load(C_Views));
        }

        public static CompositionContainer Compose(frmMain aForm, params ExportProvider[] aProviders)
        {
            var lCatalog = new AggregateCatalog(new AssemblyCatalog(typeof(ITabService).Assembly),
                new AssemblyCatalog(typeof(ZenmeMex.SQLSvr.Applications.FindSQL.ModuleController).Assembly),
                new AssemblyCatalog(typeof(ZenmeMex.SQLSvr.Applications.Common.ViewModels.frmMessageViewModel).Assembly), Views());
            var lContainer = new CompositionContainer(lCatalog, aProviders);
            lContainer.ComposeExportedValue(lContainer);
            var lHost = new TFindSQLHost(aForm);
            lContainer.ComposeExportedValue<ITabService>(lHost.Tabs);
            lContainer.ComposeExportedValue<IShellService>(lHost);
            lContainer.ComposeExportedValue<ISynchronizationService>(lHost);
            lContainer.ComposeExportedValue<ISynchroniseCursorService>(lHost);
            lContainer.ComposeExportedValue<IShowMessageService>(lHost);
            lContainer.ComposeExportedValue<IDialogService>(lHost);
            lContainer.ComposeExportedValue<IFileDialog>(lHost);
            lContainer.ComposeExportedValue<IStatusBarNotificationService>(new StatusBarNotificationBaseService());
            var lEngines = new TWinPRIVILIA();
            lEngines.InitDirect(0, string.Empty, string.Empty, 0, 0, aForm);
            lContainer.ComposeExportedValue<TBasePRIVILIA>(lEngines);
            lContainer.GetExportedValue<IModuleController>().Initialize();
            return lContainer;
        }
    }
}
