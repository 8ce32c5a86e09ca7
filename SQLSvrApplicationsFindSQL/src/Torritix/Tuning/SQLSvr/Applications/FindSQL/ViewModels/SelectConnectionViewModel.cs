/*
 * Lets the user choose a connection. The view, also given to the base class, is kept in a readonly
 * field exposed as SelectConnView, and the chosen profile name is held as a string.
 */
using System.ComponentModel.Composition;
using Torritix.Tuning.SQLSvr.Applications.Common.Views;
using System.Waf.Applications;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SelectConnectionViewModel : ViewModel<ISelectConnectionView>
    {
        #region Prop
        private readonly ISelectConnectionView FSelectConnView;
        public ISelectConnectionView SelectConnView
        {
            get
            {
                return FSelectConnView;
            }
        }

        private const string C_Prop_SelectedProfile = "SelectedProfile";
        private string FSelectedProfile;
        public string SelectedProfile
        {
            get
            {
                return FSelectedProfile;
            }
            set
            {
                // String != compares contents, so assigning an equal profile name held in a
                // different string instance raises no notification.
                if (FSelectedProfile != value)
                {
                    FSelectedProfile = value;
                    RaisePropertyChanged(C_Prop_SelectedProfile);
                }
            }
        }
        #endregion

        [ImportingConstructor]
        public SelectConnectionViewModel(ISelectConnectionView aView)
            : base(aView)
        {
            // Set once here; the readonly field can't be replaced afterwards.
            FSelectConnView = aView;
        }
    }
}
