/*
 * Shows the connection-selection dialog modally over the shell view and keeps the profile the user
 * picked.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Windows;
using System.Waf.Applications;
using System.Windows.Interop;
using ZenmeMex.Common.Applications.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers
{
	/// <summary>
	/// NonShared, so each import gets its own SelectedProfile.
	/// </summary>
	[PartCreationPolicy(CreationPolicy.NonShared), Export]
	class SelectConntionController : Controller
	{
		#region Private Members

		private readonly CompositionContainer FContainer;
		
		#endregion

		#region Public Properties

		private String FSelectedProfile;
		public String SelectedProfile
		{
			get { return FSelectedProfile; }
			set { FSelectedProfile = value; }
		}

		#endregion

		#region IController Members

		[ImportingConstructor]
		public SelectConntionController(CompositionContainer aContainer)
		{
			FContainer = aContainer;
		}

		public void Initialize() { }

		#endregion

		#region Public functions
		/// <summary>
		/// Returns true and stores SelectedProfile only when ShowDialog returns true; otherwise it
		/// returns false and leaves SelectedProfile unchanged.
		/// </summary>
		public bool Run()
		{
			bool result = false;

			Lazy<SelectConnectionViewModel> res = FContainer.GetExport<SelectConnectionViewModel>();
			try
			{
				IShellService shellService = FContainer.GetExportedValue<IShellService>();
				if (res.Value.SelectConnView.ShowDialog(shellService.ShellView))
				{

					SelectedProfile = res.Value.SelectedProfile;
					result = true;
				}
				else
				{
					result = false;
				}
			}
			finally
			{
				// The view model export is released whatever the dialog result, including when
				// ShowDialog throws.
				FContainer.ReleaseExport(res);
			}
			
			return result;
		}
		#endregion

		#region Shutdown
		public void Shutdown()
		{

		}
		#endregion
	}
}
