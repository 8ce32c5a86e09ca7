using System.Linq.Expressions;
using System.Waf.Applications;
using System.Windows;
using System.Collections.ObjectModel;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using System.ComponentModel.Composition;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    /// <summary>
    /// This is ViewModel class to work with ISearchHomeView
    /// The responsibility of this class is to bridge between ISearchHomeView the it's content xaml(Mostly definition) to business layer. 
    /// It supports two way binding so that UI part and business can work parallely.
    /// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
    internal class SearchHomeViewModel : ViewModel<ISearchHomeView>
    {
		#region Variables

		/// <summary>
		/// Items are typed as object, so the home view gets whatever page instances the owner puts
		/// in.
		/// </summary>
		private ObservableCollection<object> FSearchPages;

		#endregion Variables


        #region Public Methods

        /// <summary>
        /// Constructor
        /// </summary>
        [ImportingConstructor]
        public SearchHomeViewModel(ISearchHomeView aView) : base(aView)
        {
        }

        #endregion Public Methods

        #region Property Implementation

        /// <summary>
        /// Only a change of the collection instance is announced here. Item changes rely on
        /// ObservableCollection's own events.
        /// </summary>
        public ObservableCollection<object> SearchPages
        {
            get
            {
                return FSearchPages;
            }
            set
            {
                if(FSearchPages != value)
                {
                    FSearchPages = value;
                    // A string literal is used here, so renaming the property without changing it
                    // silently breaks the binding.
                    RaisePropertyChanged("SearchPages");
                }
            }
        }
        #endregion Property Implementation
    }
}
