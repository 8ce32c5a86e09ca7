/*
 * Holds the profile chosen in the connection dialog and keeps a typed handle on the dialog view.
 * MEF injects the view into the constructor, which passes it to the WAF base and also stores it in
 * a readonly field exposed by SelectConnView. SelectedProfile raises PropertyChanged only when its
 * text changes.
 */
using ZenmeMex.SQLSvr.Applications.Common.Views;
using System;
using System.ComponentModel.Composition;
using System.Waf.Applications;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    /// <summary>
    /// ViewModel of SQL server connection dialog.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SelectConnectionViewModel : ViewModel<ISelectConnectionView>
    {
        
        #region Properties

        /// <summary>
        /// Returns the same instance given to the constructor; it cannot be replaced after
        /// construction.
        /// </summary>
        public ISelectConnectionView SelectConnView { get { return this.FSelectConnView; } }
        /// <summary>
        /// Starts null. String comparison is by value, so assigning equal text again raises
        /// nothing.
        /// </summary>
        public String SelectedProfile { 
            get{ return this.FSelectedProfile; } 
            set
            {
                if (this.FSelectedProfile != value)
                {
                    this.FSelectedProfile = value;
                    this.RaisePropertyChanged(C_Prop_SelectedProfile);
                }   
            } 
        }

        #endregion

        #region Member data

        private const String C_Prop_SelectedProfile = "SelectedProfile";

        private readonly ISelectConnectionView FSelectConnView;
        private String FSelectedProfile;

        #endregion

        #region Constructor

        [ImportingConstructor]
        public SelectConnectionViewModel(ISelectConnectionView aView)
            :base(aView)
        {
            this.FSelectConnView = aView;
        }

        #endregion
    }
}
