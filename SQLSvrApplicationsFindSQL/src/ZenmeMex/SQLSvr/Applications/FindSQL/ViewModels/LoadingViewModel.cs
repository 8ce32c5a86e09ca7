using System.Linq.Expressions;
using System.Waf.Applications;
using System.ComponentModel.Composition;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    /// <summary>
    /// This is ViewModel class to work with ILoadingView
    /// The responsibility of this class is to bridge between ILoadingView the it's content xaml(Mostly definition) to business layer. 
    /// It supports two way binding so that UI part and business can work parallely.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    internal class LoadingViewModel : ViewModel<ILoadingView>
    {
        #region Constants
        /// <summary>
        /// This must match the LoadingText property name, or the loading text binding stops
        /// refreshing.
        /// </summary>
        private const string C_Prop_LoadingText = "LoadingText";

        #endregion Constants


        #region Variables

		private string FLoadingText;

        #endregion Variables

        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        [ImportingConstructor]
        public LoadingViewModel(ILoadingView aView) : base(aView)
        {
        }

        #endregion Public Methods

        /// <summary>
        /// Text to show in the loading area of the view.
        /// </summary>
        public string LoadingText
        {
        	// The text is held here only. Whoever shows the view sets it, and each change notifies
        	// the binding.
        	get { return FLoadingText; }
        	set
        	{
        		// Setting the same text again raises nothing, so the view does not redraw for
        		// repeated identical messages.
        		if(FLoadingText != value)
        		{
        			FLoadingText = value;
        			RaisePropertyChanged(C_Prop_LoadingText);
        		}
        	}
        }


        #region Property Implementation


        #endregion Property Implementation

        #region Private Methods

        #endregion Private Methods
    }
}
