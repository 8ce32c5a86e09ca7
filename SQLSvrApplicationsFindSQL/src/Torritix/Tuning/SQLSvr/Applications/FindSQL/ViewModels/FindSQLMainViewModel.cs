/*
 * Pairs the FindSQL main view with a main service. The service arrives through the MainService
 * setter, not the constructor, and PropertyChanged is raised only when a different instance is
 * assigned.
 */
using System.ComponentModel.Composition;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
using System.Waf.Applications;
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels
{
    /// <summary>
    /// NonShared gives each import its own view model.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class FindSQLMainViewModel : ViewModel<IFindSQLMainView>
    {
        #region Prop

        private const string C_Prop_MainServerice = "MainService";

        private IFindSQLMainService FMainServerice;

        public IFindSQLMainService MainService
        {
            get { return FMainServerice; }
            set
            {
                if (FMainServerice != value)
                {
                    FMainServerice = value;
                    RaisePropertyChanged(C_Prop_MainServerice);
                }
            }
        }

        #endregion

        #region ctor
        [ImportingConstructor]
        public FindSQLMainViewModel(IFindSQLMainView aScannerMainView)
            : base(aScannerMainView)
        {
        }
        #endregion

    }
}
