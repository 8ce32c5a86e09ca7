/*
 * Keeps the breadcrumb trail of the navigation bar: an ordered TrailList whose first entry is the
 * root, plus the CurrentItem the user is on. Initialize must run first, because it creates
 * TrailList and starts listening for CurrentItem changes, which are forwarded to the
 * RaiseSelectedItemChanged callback. Adding or replacing an item first cuts away every entry after
 * CurrentItem, then appends or overwrites the last entry and makes it current. BeginAddItem and
 * EndAddItem bracket a batch of adds, so the cut happens once at the start and CurrentItem is set
 * only once, to the last entry, when the outermost batch ends.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;

using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Services;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Controllers {
	/// <summary>
	/// Built by the MEF container with a new instance per import, so each importer gets its own
	/// trail state.
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.NonShared)]
	internal class NavigateBarController : System.Waf.Applications.Controller {
		private readonly CompositionContainer FContainer;
		private readonly Lazy<NavigateBarViewModel> FNavigateBarViewModel;
		/// <summary>
		/// Nesting depth of BeginAddItem/EndAddItem pairs; zero means no batch is open.
		/// </summary>
		private int FIsAddingItem;
		/// <summary>
		/// Callback that receives the new CurrentItem; when it is null, changes are not forwarded.
		/// </summary>
		internal Action<object> RaiseSelectedItemChanged { set; get; }
		
		internal NavigateBarViewModel NavigateBarViewModelInstance { get { return FNavigateBarViewModel.Value; } }
		
		[ImportingConstructor]
		public NavigateBarController(CompositionContainer aContainer, Lazy<NavigateBarViewModel> aNavigateBarViewModel) {
			FContainer = aContainer;
			FNavigateBarViewModel = aNavigateBarViewModel;
		}
		
		/// <summary>
		/// Creates an empty trail, so any add or replace called before this fails on a null
		/// TrailList.
		/// </summary>
		public void Initialize() {
			AddWeakEventListener(NavigateBarViewModelInstance, NavigateBarPropertyChanged);
			NavigateBarViewModelInstance.TrailList = new ObservableCollection<BreadcrumbItemHost>();
		}

		/// <summary>
		/// Hands the bar's view to the shared FindSQLMainService so that service can show it.
		/// </summary>
		public void Run() {
			FindSQLMainService _MainAppService = FContainer.GetExportedValue<FindSQLMainService>();
			_MainAppService.BreadCrumbView = NavigateBarViewModelInstance.View;
		}
		
		/// <summary>
		/// Detaches the listener before releasing the view model so no change events arrive during
		/// release.
		/// </summary>
		public void Shutdown() {
			RemoveWeakEventListener(NavigateBarViewModelInstance, NavigateBarPropertyChanged);
			FContainer.ReleaseExport(FNavigateBarViewModel);
		}

		public void Refresh() {
			foreach (BreadcrumbItemHost i_Item in NavigateBarViewModelInstance.TrailList){
				i_Item.Refresh();                
			}
		}

        private bool IsAddingItem { get { return (FIsAddingItem > 0); } }

		/// <summary>
		/// Forwards only CurrentItem changes with a non-null item; all other property changes are
		/// ignored.
		/// </summary>
		private void NavigateBarPropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (e.PropertyName.Equals("CurrentItem") && NavigateBarViewModelInstance.CurrentItem != null && RaiseSelectedItemChanged != null) {
				RaiseSelectedItemChanged(NavigateBarViewModelInstance.CurrentItem);
			}
		}

        /// <summary>
        /// Cuts the trail back to CurrentItem, e.g. trail [Root, A, B, C] with CurrentItem A
        /// becomes [Root, A]. With one entry or fewer, or when CurrentItem is not in the trail,
        /// nothing is removed.
        /// </summary>
        private void RemoveOldTrailWhenAddBreadcrumbItem() {
            if ( NavigateBarViewModelInstance.TrailList.Count > 1 ) {
                int i_Idx = -1;
                for (int i = 0; i < NavigateBarViewModelInstance.TrailList.Count; i++) {
                    // Matching is by reference and keeps the last match.
                    if (ReferenceEquals(NavigateBarViewModelInstance.TrailList[i], NavigateBarViewModelInstance.CurrentItem)) {
                        i_Idx = i;
                    }
                }
                if (i_Idx != -1) {                    
                    while ( NavigateBarViewModelInstance.TrailList.Count > i_Idx + 1 ) {
                        NavigateBarViewModelInstance.TrailList.RemoveAt(i_Idx + 1);
                    }
                }
            }
        }

        /// <summary>
        /// Only the outermost Begin cuts the trail; nested calls just deepen the count.
        /// </summary>
        public void BeginAddItem() {
            if (!IsAddingItem) {
                RemoveOldTrailWhenAddBreadcrumbItem();
            }
            FIsAddingItem++;
        }

        /// <summary>
        /// Throws on an unmatched call, leaving the counter unchanged.
        /// </summary>
        public void EndAddItem() {
            if (FIsAddingItem == 0) {
                throw new InvalidOperationException("Must call BeginAddItem first than EndAddItem function.");
            }
            FIsAddingItem--;
            if (!IsAddingItem) {
                // When the outermost batch closes, the last entry becomes current, which triggers
                // the selection callback.
                NavigateBarViewModelInstance.CurrentItem = NavigateBarViewModelInstance.TrailList.Last<BreadcrumbItemHost>();
            }
        }

        public void SetRootBreadCrumbItem(BreadcrumbItemHost aItem) {
            // Later calls are ignored once a root is set, so the trail keeps a single root at
            // index 0.
            if (NavigateBarViewModelInstance.Root == null) { //the root server node could have only one
                NavigateBarViewModelInstance.Root = aItem;
                NavigateBarViewModelInstance.TrailList.Add(aItem);
            }
        }

        /// <summary>
        /// Replace old breadcrumb item
        /// </summary>
        public void ReplaceBreadCrumbItem(BreadcrumbItemHost aItem) {
            ReplaceBreadCrumbItem(aItem, null);
        }

        public void ReplaceBreadCrumbItem(BreadcrumbItemHost aItem, ObservableCollection<BreadcrumbItemHost> aParentList) {
            AddOrUpdateBreadCrumbItem(true, aItem, aParentList);
        }


        /// <summary>
        /// Adding new breadcrumb item
        /// </summary>
        public void AddBreadCrumbItem(BreadcrumbItemHost aItem) {
            AddBreadCrumbItem(aItem, null);
        }

        public void AddBreadCrumbItem(BreadcrumbItemHost aItem, ObservableCollection<BreadcrumbItemHost> aParentList) {
            AddOrUpdateBreadCrumbItem(false, aItem, aParentList);
        }
        
		/// <summary>
        /// adding breadcrumb item, Database is the basic tree node.
        /// </summary>
        public void AddOrUpdateBreadCrumbItem(bool aIsReplace, BreadcrumbItemHost aItem, ObservableCollection<BreadcrumbItemHost> aParentList) {

            //if adding new node, and the curent node is not the newest one. reset the trailist
            if (!IsAddingItem) {
                // Inside a batch the trail was already cut by BeginAddItem, so cutting again would
                // drop items added earlier in the batch.
                RemoveOldTrailWhenAddBreadcrumbItem();
            }

            if (aIsReplace) {
                // A trail holding only the root has nothing that can be replaced, so the item is
                // appended instead.
                if ( NavigateBarViewModelInstance.TrailList.Count <= 1 ) {
                    //there is no old node, so add it.
                    aIsReplace = false;
                }
            }

            // The parent list becomes the sub-item list of the entry in front of the item's slot.
            // For a replace on [Root, A, B], that entry is A at Count-2. For an add, it is the
            // current last entry.
            if (aParentList != null) {
                object i_OldItem = null;
                if (aIsReplace) {
                    i_OldItem = NavigateBarViewModelInstance.TrailList[NavigateBarViewModelInstance.TrailList.Count - 2];
                }
                else {
                    i_OldItem = NavigateBarViewModelInstance.TrailList[NavigateBarViewModelInstance.TrailList.Count - 1];
                }

                //replace the old item
                int i_ItemIndex = aParentList.IndexOf(aItem);
                if (i_ItemIndex != -1) {
                    aParentList[i_ItemIndex] = aItem;
                }
                //update the sub item list
                (i_OldItem as BreadcrumbItemHost).BreadcrumbSubItemList = BreadcrumbUtils.OrderByBreadcrumnSubItemList(aParentList);
            }

            // add breadcrumb item to the control.
            if (aIsReplace) {
                // Replace overwrites the last entry, e.g. [Root, A, B] becomes [Root, A, aItem].
                NavigateBarViewModelInstance.TrailList[NavigateBarViewModelInstance.TrailList.Count - 1] = aItem;
            }
            else {
                NavigateBarViewModelInstance.TrailList.Add(aItem);
            }
            // During a batch CurrentItem is left alone; EndAddItem sets it once the batch is done.
            if (!IsAddingItem) {
                NavigateBarViewModelInstance.CurrentItem = aItem;
            }
        }
    }
}
