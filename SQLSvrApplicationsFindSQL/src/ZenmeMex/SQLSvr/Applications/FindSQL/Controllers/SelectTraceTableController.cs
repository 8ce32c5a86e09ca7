/*
 * Shows a modal dialog for choosing trace tables and keeps the confirmed choice in
 * SelectedTraceTable. Each Run gets its own view model from the container and shows the dialog
 * over the shell view. The selection is copied only when the dialog returns true, and the view
 * model export is released in a finally block.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Waf.Applications;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
using ZenmeMex.SQLSvr.Domain.Common;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    class SelectTraceTableController:Controller
    {
        private readonly CompositionContainer FContainer;
        
        [ImportingConstructor]
        public SelectTraceTableController(CompositionContainer aContainer)
        {
            FContainer = aContainer;
        }
        private ObservableCollection<TraceTableProperty> FSelectedTraceTable;

        public ObservableCollection<TraceTableProperty> SelectedTraceTable
        {
            get { return FSelectedTraceTable; }
            set { FSelectedTraceTable = value; }
        }
        public void Initialize()
        {
            
        }

        /// <summary>
        /// Returns true when the dialog is accepted; on cancel, SelectedTraceTable keeps the value
        /// it had before.
        /// </summary>
        public bool Run()
        {
            bool result = false;
            var viewModel = FContainer.GetExport<SelectTraceTableViewModel>();
            try
            {
                var shellService = FContainer.GetExportedValue<IShellService>();
                if (viewModel.Value.SelectTraceTableView.ShowDialog(shellService.ShellView))
                {
                    SelectedTraceTable = viewModel.Value.SelectTraceTableName;
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            finally
            {
                // The export is released even if showing the dialog throws, so each call's view
                // model is let go when Run returns.
                FContainer.ReleaseExport(viewModel);
            }
            return result;
        }

        public void Shutdown()
        {
           
        }
    }

}
