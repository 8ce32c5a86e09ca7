/*
 * Holds the breadcrumb bar's state for INavigateBarView: a root item, the current item and the
 * trail collection. Each setter stores the value and raises PropertyChanged only for a different
 * reference, and MEF makes a new instance per import. The class and C_Prop_CurrentItem are public,
 * so outside code can filter PropertyChanged for current-item changes by that name.
 */
using System;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using System.Collections.ObjectModel;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.Common.Applications.ViewModels;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels
{
    [Export]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class NavigateBarViewModel : ViewModel<INavigateBarView>
    {
        #region Member data

        private const String C_Prop_Root = "Root";
        /// <summary>
        /// Public so listeners can compare PropertyChangedEventArgs.PropertyName against it instead
        /// of repeating the literal.
        /// </summary>
        public const String C_Prop_CurrentItem = "CurrentItem";
        private const String C_Prop_TrailList = "TrailList";

        /// <summary>
        /// All three start null; the constructor only hands the view to the base.
        /// </summary>
        private BreadcrumbItemHost FRoot;
        private BreadcrumbItemHost FCurrentItem;
        private ObservableCollection<BreadcrumbItemHost> FTrailList;

        #endregion

        #region Properties

        public BreadcrumbItemHost Root {
            get { return FRoot; }
            set { 
                if (FRoot != value)
                {
                    FRoot = value;
                    RaisePropertyChanged(C_Prop_Root);
                }
            }
        }

        public BreadcrumbItemHost CurrentItem {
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

        /// <summary>
        /// Replacing the collection raises TrailList. Adding or removing items on the existing
        /// instance raises only the collection's own change events.
        /// </summary>
        public ObservableCollection<BreadcrumbItemHost> TrailList {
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

        #endregion

        [ImportingConstructor]
        public NavigateBarViewModel(INavigateBarView aBreadCrumbView) : base(aBreadCrumbView) { }
    }
}
