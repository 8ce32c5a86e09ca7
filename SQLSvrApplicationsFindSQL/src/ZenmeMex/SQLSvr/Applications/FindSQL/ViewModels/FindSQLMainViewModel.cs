/*
 * Backs the FindSQL main view. MEF creates a new instance for each import, built around the
 * injected IFindSQLMainView, and the main service is assigned afterwards through MainService. That
 * setter raises PropertyChanged only when a different reference is set.
 */
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using System;
using System.ComponentModel.Composition;
using System.Waf.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class FindSQLMainViewModel : ViewModel<IFindSQLMainView>
    {
        #region Member Data

        /// <summary>
        /// Its value must stay equal to the property name MainService, despite the field's
        /// spelling, for bindings to see the change.
        /// </summary>
        private const String C_Prop_MainServerice = "MainService";

        private IFindSQLMainService FMainServerice;

        #endregion

        [ImportingConstructor]
        public FindSQLMainViewModel(IFindSQLMainView aScannerMainView) : base(aScannerMainView) { }

        public IFindSQLMainService MainService {
            get { return FMainServerice; }
            set {
                if (FMainServerice != value) {
                    FMainServerice = value;
                    RaisePropertyChanged(C_Prop_MainServerice);
                }
            }
        }
    }
}
