/*
 * Holds the breadcrumb bar's state: a root item, the current item and the trail collection. Each
 * raises PropertyChanged only when it is replaced by a different instance.
 */
using System.ComponentModel.Composition;
using System.Collections.ObjectModel; 
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
using System.Waf.Applications;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    public class NavigateBarViewModel : ViewModel<INavigateBarView>
    {
        private const string C_Prop_Root = "Root";

        private BreadcrumbItemHost FRoot;

        public BreadcrumbItemHost Root
        {
            get { return FRoot; }
            set
            {
                if (FRoot != value)
                {
                    FRoot = value;
                    RaisePropertyChanged(C_Prop_Root);
                }
            }
        }

        /// <summary>
        /// Public, unlike the other name constants, so code outside this class can match
        /// "CurrentItem" in PropertyChanged handlers without repeating the string.
        /// </summary>
        public const string C_Prop_CurrentItem = "CurrentItem";

        private BreadcrumbItemHost FCurrentItem;

        public BreadcrumbItemHost CurrentItem
        {
            get { return FCurrentItem; }
            set
            {
                if (FCurrentItem != value)
                {
                    FCurrentItem = value;
                    RaisePropertyChanged(C_Prop_CurrentItem);
                }
            }
        }

        private const string C_Prop_TrailList = "TrailList";

        private ObservableCollection<BreadcrumbItemHost> FTrailList;

        /// <summary>
        /// Replacing the whole collection raises the TrailList notice; adding or removing items in
        /// the same collection is reported by the ObservableCollection's own events instead.
        /// </summary>
        public ObservableCollection<BreadcrumbItemHost> TrailList
        {
            get { return FTrailList; }
            set
            {
                if (FTrailList != value)
                {
                    FTrailList = value;
                    RaisePropertyChanged(C_Prop_TrailList);
                }
            }
        }
        /// <summary>
        /// MEF passes in the view, which is only handed to the base class.
        /// </summary>
        [ImportingConstructor]
        public NavigateBarViewModel(INavigateBarView aBreadCrumbView) : base(aBreadCrumbView) { }
    }
}
