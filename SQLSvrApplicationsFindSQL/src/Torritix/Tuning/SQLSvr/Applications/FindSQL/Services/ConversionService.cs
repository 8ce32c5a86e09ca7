/*
 * Runs conversion of an outdated search set through a FindSQLConverterController taken from the
 * MEF container. The export is shared, so this one instance holds at most one live controller.
 * Starting a new conversion closes and releases the previous controller, and the controller's
 * OnClosed event triggers the same release. Null selections and sets not marked outdated are
 * ignored.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Services {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition;
	using System.ComponentModel.Composition.Hosting;
	using ZenmeMex.Common.Applications;
	using ZenmeMex.Common.Applications.Interfaces;
	using ZenmeMex.SQLSvr.Applications.FindSQL;
	using ZenmeMex.SQLSvr.Applications.FindSQL.Controllers;
	using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
	using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
	using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;
	using ZenmeMex.SQLSvr.Domain.FindSQL;

	[PartCreationPolicy(CreationPolicy.Shared)]
	[Export(typeof(IConversionService))]
	class ConversionService : System.Waf.Applications.DataModel, IConversionService {
		private Lazy<FindSQLConverterController> FConverterController;
		private readonly CompositionContainer FContainer;

		[ImportingConstructor]
		public ConversionService(CompositionContainer aContainer) {
			FContainer = aContainer;
		}

		/// <summary>
		/// Unsubscribes before releasing, so the released controller no longer calls back, then
		/// returns the export to the container and clears the field.
		/// </summary>
		private void CloseConversionView() {
			if (FConverterController != null && FConverterController.IsValueCreated) {
				FConverterController.Value.OnClosed -= CloseConversionView;
			}
			FContainer.ReleaseExport(FConverterController);
			FConverterController = null;
		}

		#region IConversionService Members

		public void Convert(SetDataModel aSelectItem, IEnumerable<SetDataModel> aSubSearchList, Action<SetDataModel, IEnumerable<SetDataModel>> aCallbackActionOnComplete) {
			if (aSelectItem == null) {
				return;
			}

			// Only a set whose OutDated is true is converted; otherwise nothing runs and the
			// callback is never handed on.
			if (aSelectItem.Set.OutDated == true) {
				if (FConverterController != null && FConverterController.IsValueCreated) {
					CloseConversionView();
				}

				// A lazy export; the controller is created on first access to Value.
				FConverterController = FContainer.GetExport<FindSQLConverterController>();
				// Subscribed before Run so that a close during the run releases this controller.
				FConverterController.Value.OnClosed += CloseConversionView;

				// Each new controller is initialized before it runs; the completion callback is
				// passed to the controller, not invoked here.
				FConverterController.Value.Initialize();
				FConverterController.Value.Run(aSelectItem, aSubSearchList, aCallbackActionOnComplete);
			}
		}

		#endregion IConversionService Members
	}
}
