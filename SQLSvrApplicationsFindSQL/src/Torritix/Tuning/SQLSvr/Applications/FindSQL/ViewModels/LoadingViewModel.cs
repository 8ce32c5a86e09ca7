/*
 * Holds one bindable loading message for an ILoadingView; MEF creates a fresh instance for each
 * import because of the NonShared policy, and the view reads LoadingText through binding.
 */
using System.ComponentModel.Composition;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;


namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels
{
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    class LoadingViewModel : System.Waf.Applications.ViewModel<ILoadingView>
    {
        #region Properties
        private const string C_Prop_LoadingText = "LoadingText";

        private string FLoadingText;
        public string LoadingText
        {
            get { return FLoadingText; }
            set 
            { 
                // Notifies only on a real change, so assigning the same text twice raises no
                // second event.
                if(FLoadingText != value)
                {
                    FLoadingText = value;
                    RaisePropertyChanged(C_Prop_LoadingText);
                }
            }
        }

        #endregion

        [ImportingConstructor]
        public LoadingViewModel(ILoadingView aView)
            : base(aView)
        {
        }
    }
}
