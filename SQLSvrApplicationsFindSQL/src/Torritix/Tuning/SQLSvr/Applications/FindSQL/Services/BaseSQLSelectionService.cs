/*
 * Holds the current base SQL selection and the focused base SQL item as change-notifying
 * properties. As a non-shared MEF export, each import receives its own instance.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.Services {
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
    using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
    using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export(typeof(IBaseSQLSelectionService))]
    public class BaseSQLSelectionService : System.Waf.Applications.DataModel, IBaseSQLSelectionService {
		private readonly CompositionContainer FContainer;
		private ObservableCollection<object> FBaseSQLSelection;
		private object FFocusBaseSQL;

        [ImportingConstructor]
        public BaseSQLSelectionService(CompositionContainer aContainer) {
            FContainer = aContainer;
            // Starts with an empty collection, so readers see null only if null is later assigned.
            FBaseSQLSelection = new ObservableCollection<object>();
        }

        public ObservableCollection<object> BaseSQLSelection {
            get { return FBaseSQLSelection; }
            set {
                // Only replacing the collection raises this notification; adding or removing items
                // is reported through the collection's own events.
                if (!ReferenceEquals(FBaseSQLSelection, value)) {
                    FBaseSQLSelection = value;
                    RaisePropertyChanged(() => BaseSQLSelection);
                }
            }
        }

		public object FocusBaseSQL {
			get { return FFocusBaseSQL; }
			set {
				// On object this is a reference comparison, so assigning a second boxed copy of an
				// equal value still raises a notification.
				if (FFocusBaseSQL != value) {
					FFocusBaseSQL = value;
					RaisePropertyChanged(() => FocusBaseSQL);
				}
			}
		}
	}
}
