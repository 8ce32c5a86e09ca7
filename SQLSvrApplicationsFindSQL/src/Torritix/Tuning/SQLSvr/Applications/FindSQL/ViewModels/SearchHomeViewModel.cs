/*
 * Gives the search home view a replaceable collection of search pages; MEF creates one instance
 * per import, and the pages themselves come from whoever sets SearchPages.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared), Export]
    class SearchHomeViewModel : ViewModel<ISearchHomeView>
    {
        #region Properties
        private ObservableCollection<object> FSearchPages;
        public ObservableCollection<object> SearchPages
        {
            get { return FSearchPages; }
            set
            {
                // Notifies only when a different collection is assigned; changes inside the same
                // collection reach the view through its own collection events.
                if (FSearchPages != value)
                {
                    FSearchPages = value;
                    RaisePropertyChanged("SearchPages");
                }

            }
        }
        #endregion

        [ImportingConstructor]
        public SearchHomeViewModel(ISearchHomeView aView)
            : base(aView)
        {
        }
    }
}
