/*
 * Shared MEF export holding the summary page currently shown in detail, and raising a change
 * notification whenever a different page is assigned.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Services {
	using System.ComponentModel.Composition;
	using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
	using ZenmeMex.SQLSvr.Domain.FindSQL;

	[Export(typeof(IFSDetailService))]
	[PartCreationPolicy(CreationPolicy.Shared)]
	class FSDetailService : System.Waf.Applications.DataModel, IFSDetailService {
		/// <summary>
		/// Must match the property name, since listeners match the notification on this string.
		/// </summary>
		private const string C_Prop_SQLPage = "SQLPage"; 
		private SummaryPage FSQLPage;

		[ImportingConstructor]
		public FSDetailService() {
		}

		public SummaryPage SQLPage {
			get { return FSQLPage; }
			set {
				if (FSQLPage != value) {
					FSQLPage = value;
					RaisePropertyChanged(C_Prop_SQLPage);
				}
			}
		}
	}
}
