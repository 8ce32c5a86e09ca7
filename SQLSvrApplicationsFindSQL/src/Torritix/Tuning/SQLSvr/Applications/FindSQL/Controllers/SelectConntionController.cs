/*
 * Shows the connection-selection dialog over the shell and keeps the profile the user picked. Run
 * takes a view model export and shows its view modally. It copies SelectedProfile and returns true
 * only when the dialog returns true, and it releases the export in a finally block.
 */
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Controllers
{
    #region Using Directives.

    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System.Diagnostics.CodeAnalysis;
    using System.Waf.Applications;

    using Torritix.Tuning.Common.Applications;
    using Torritix.Tuning.Common.Applications.Interfaces;
    using Torritix.Tuning.Common.Business.DebugLog;
    using Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels;
    using Torritix.Tuning.SQLSvr.Business.Common;

    #endregion

    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SelectConntionController : Controller
    {
        private readonly CompositionContainer FContainer;
        /// <summary>
        /// Holds the last accepted profile. A cancelled Run leaves it unchanged, so callers should
        /// check Run's result before reading it.
        /// </summary>
        private string FSelectedProfile;

        public string SelectedProfile
        {
            get { return FSelectedProfile; }
            set { FSelectedProfile = value; }
        }

        [ImportingConstructor]
        public SelectConntionController(CompositionContainer aContainer)
        {
            FContainer = aContainer;
        }

        public void Initialize()
        {
        }

        public bool Run()
        {
            bool _Result = false;

            var _Wind = FContainer.GetExport<SelectConnectionViewModel>();
            try
            {
                var _ShellSvr = FContainer.GetExportedValue<IShellService>();
                // Blocks until the user closes the view; only a true result copies the view
                // model's chosen profile.
                if (_Wind.Value.SelectConnView.ShowDialog(_ShellSvr.ShellView, LabModules.PerfMinderSQLSvr))
                {
                    SelectedProfile = _Wind.Value.SelectedProfile;
                    _Result = true;
                }
                else
                {
                    _Result = false;
                }
            }
            finally
            {
                // Released even if showing the dialog throws.
                FContainer.ReleaseExport<SelectConnectionViewModel>(_Wind);
            }
            return _Result;
        }

        public void Shutdown()
        {
        }
    }
}
