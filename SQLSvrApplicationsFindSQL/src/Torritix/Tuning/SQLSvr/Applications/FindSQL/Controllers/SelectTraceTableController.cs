/*
 * Shows a modal dialog for choosing a trace table and keeps the chosen value. Run gets a fresh
 * view model export and shows its view as a dialog owned by the shell view. When the dialog is
 * accepted, Run copies SelectTraceTableName into SelectedTraceTable and returns true. The export
 * is released in a finally block, so it is freed even when showing the dialog throws. Initialize
 * and Shutdown do nothing.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Collections.ObjectModel;
using System.Waf.Applications;
using Torritix.Tuning.Common.Applications.Interfaces;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels;
using Torritix.Tuning.SQLSvr.Domain.Common;
using Torritix.Tuning.Common.Applications.Services;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Services;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Controllers
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    class SelectTraceTableController : Controller
    {
        private readonly CompositionContainer FContainer = null;
        

        [ImportingConstructor]
        public SelectTraceTableController(CompositionContainer aContainer)
        {
            FContainer = aContainer;
        }

        public void Initialize()
        {

        }

        public Boolean Run()
        {
            Boolean lboolRValue = false;
            // The view model is non-shared per call, so each Run works with a new dialog.
            var lSelectTraceTableView = FContainer.GetExport<SelectTraceTableViewModel>();
           
            try
            {
                var lShellService = FContainer.GetExportedValue<IShellService>();
                // When the dialog is not accepted, SelectedTraceTable keeps whatever an earlier
                // accepted run stored.
                if (lSelectTraceTableView.Value.SelectTraceTableView.ShowDialog(lShellService.ShellView))
                {
                    SelectedTraceTable = lSelectTraceTableView.Value.SelectTraceTableName;
                    lboolRValue = true;
                }
                else
                {
                    lboolRValue = false;
                }
            }
            finally
            {
                FContainer.ReleaseExport(lSelectTraceTableView);
            }

            return lboolRValue;
        }


        /// <summary>
        /// Null until a dialog is first accepted, and never cleared by a cancelled run.
        /// </summary>
        private ObservableCollection<TraceTableProperty> FSelectedTraceTable = null;
        public ObservableCollection<TraceTableProperty> SelectedTraceTable
        {
            get
            {
                return FSelectedTraceTable;
            }
            set
            {
                FSelectedTraceTable = value;
            }
        }

        public void Shutdown()
        {

        }
    }
}
