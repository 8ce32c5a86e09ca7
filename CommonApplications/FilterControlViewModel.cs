// ZenmeMex.Common.Applications.FilterControlViewModel (the program's own, written from its callers in 012): the
// filter control's view model: the rows (conditions) it edits, and its view.
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Waf.Foundation;
using ZenmeMex.Common.Applications.DataModels;

namespace ZenmeMex.Common.Applications
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public class FilterControlViewModel : Model
    {
        private ObservableCollection<FilterCriteriaDataModel> FActualFilterCriteriaCollection;

        public object View { get; set; }

        public ObservableCollection<FilterCriteriaDataModel> ActualFilterCriteriaCollection
        {
            get { return FActualFilterCriteriaCollection; }
            set { FActualFilterCriteriaCollection = value; RaisePropertyChanged(nameof(ActualFilterCriteriaCollection)); }
        }
    }
}
