/*
 * Keeps the breadcrumb trail of the Find SQL navigation bar, held in a lazily created view model
 * whose first trail entry is the root. Adding an item first cuts off every entry after the current
 * item, then appends the item or replaces the last entry, and makes it current. BeginAddItem and
 * EndAddItem bracket a batch with a nesting counter. Trimming happens only at the outermost Begin,
 * and CurrentItem is set once, at the outermost End, to the last entry. Changes of CurrentItem on
 * the view model are forwarded to the RaiseSelectedItemChanged callback. Initialize must run first
 * because it creates TrailList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Waf.Applications;
using Torritix.Tuning.Common.Applications;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Controllers;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Services;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Views;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.ViewModels;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Controllers
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [Export]
    internal class NavigateBarController : Controller
    {
        private readonly CompositionContainer FContainer;
        private readonly Lazy<NavigateBarViewModel> FNavigateBarViewModel;
        /// <summary>
        /// Set by the owner and called with the new current item; while it is null, selection
        /// changes are not reported.
        /// </summary>
        private Action<object> FRaiseSelectedItemChanged;

        internal Action<object> RaiseSelectedItemChanged
        {
            get { return FRaiseSelectedItemChanged; }
            set { FRaiseSelectedItemChanged = value; }
        }

        public NavigateBarViewModel NavigateBarViewModelInstance
        {
            get { return FNavigateBarViewModel.Value; }
        }

        [ImportingConstructor]
        public NavigateBarController(CompositionContainer aContainer, Lazy<NavigateBarViewModel> aNavigateBarViewModel)
        {
            this.FContainer = aContainer;
            this.FNavigateBarViewModel = aNavigateBarViewModel;
        }

        public void Initialize()
        {
            // A weak listener so the view model's event does not keep this controller alive;
            // Shutdown removes it.
            this.AddWeakEventListener(NavigateBarViewModelInstance, NavigateBarPropertyChanged);
            // Assigning a new collection drops any existing trail; the add and root methods assume
            // it is not null.
            NavigateBarViewModelInstance.TrailList = new System.Collections.ObjectModel.ObservableCollection<BreadcrumbItemHost>();
        }

        public void Run()
        {
            IFindSQLMainService lFindSQLMainService = FContainer.GetExportedValue<IFindSQLMainService>();
            lFindSQLMainService.BreadCrumbView = NavigateBarViewModelInstance.View;
        }

        public void Shutdown()
        {
            this.RemoveWeakEventListener(NavigateBarViewModelInstance, NavigateBarPropertyChanged);
            // Releases the view model export obtained through the Lazy import back to the
            // container.
            FContainer.ReleaseExport(FNavigateBarViewModel);
        }

        public void Refresh()
        {
            foreach (BreadcrumbItemHost lItem in NavigateBarViewModelInstance.TrailList)
            {
                lItem.Refresh();
            }
        }

        private bool IsAddingItem
        {
            get { return this.FIsAddingItem != 0; }
        }

        private void NavigateBarPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A null CurrentItem is ignored, so clearing the selection raises nothing.
            if ((e.PropertyName.Equals("CurrentItem")) && (NavigateBarViewModelInstance.CurrentItem != null))
            {
                if (FRaiseSelectedItemChanged != null)
                {
                    FRaiseSelectedItemChanged(NavigateBarViewModelInstance.CurrentItem);
                }
            }
        }

        /// <summary>
        /// Truncates the trail after the current item so a new item continues from where the user
        /// is: with trail Root, A, B, C and current A at index 1, entries are removed until two
        /// remain, giving Root, A. With one entry, or a current item not in the trail, nothing
        /// changes; if the same instance appears twice, the last match counts.
        /// </summary>
        private void RemoveOldTrailWhenAddBreadcrumbItem()
        {
            if (NavigateBarViewModelInstance.TrailList.Count > 1)
            {
                int indexToSelector;
                indexToSelector = -1;

                for (int i = 0; i < NavigateBarViewModelInstance.TrailList.Count; i++)
                {
                    if (ReferenceEquals(NavigateBarViewModelInstance.TrailList[i], NavigateBarViewModelInstance.CurrentItem))
                    {
                        indexToSelector = i;
                    }
                }

                if (indexToSelector != -1)
                {
                    while (NavigateBarViewModelInstance.TrailList.Count > (indexToSelector + 1))
                    {
                        NavigateBarViewModelInstance.TrailList.RemoveAt(indexToSelector + 1);
                    }
                }
            }
        }

        #region SetRootBreadCrumbItem / AddBreadCrumbItem ...

        /// <summary>
        /// Nesting depth of BeginAddItem calls; zero means no batch is open.
        /// </summary>
        int FIsAddingItem = 0;

        public void BeginAddItem()
        {
            // Only the outermost Begin trims, because CurrentItem is not updated inside a batch
            // and trimming again would cut off the items just added.
            if (!IsAddingItem)
            {
                RemoveOldTrailWhenAddBreadcrumbItem();
            }

            FIsAddingItem += 1;
        }

        public void EndAddItem()
        {
            // An unmatched End throws and leaves the counter at zero.
            if (FIsAddingItem == 0)
            {
                throw new InvalidOperationException("Must call BeginAddItem first than EndAddItem function.");
            }

            FIsAddingItem -= 1;
            if (!IsAddingItem)
            {
                // Last throws on an empty trail, so a root or an item must have been added before
                // the outermost End.
                NavigateBarViewModelInstance.CurrentItem = NavigateBarViewModelInstance.TrailList.Last();
            }
        }

        public void SetRootBreadCrumbItem(BreadcrumbItemHost aItem)
        {
            // The root is set only once; later calls are ignored even with a different item.
            if (NavigateBarViewModelInstance.Root != null)
            {
                return;
            }

            NavigateBarViewModelInstance.Root = aItem;
            NavigateBarViewModelInstance.TrailList.Add(aItem);
        }

        /// <summary>
        /// Update the current breadcrumb ,replace it's value
        /// </summary>
        public void ReplaceBreadCrumbItem(BreadcrumbItemHost aItem)
        {
            ReplaceBreadCrumbItem(aItem, null);
        }

        /// <summary>
        /// Update the current breadcrumb ,replace it's value
        /// </summary>
        public void ReplaceBreadCrumbItem(BreadcrumbItemHost aItem, System.Collections.ObjectModel.ObservableCollection<BreadcrumbItemHost> aParentList)
        {
            AddOrUpdateBreadCrumbItem(true, aItem, aParentList);
        }

        public void AddBreadCrumbItem(BreadcrumbItemHost aItem)
        {
            AddBreadCrumbItem(aItem, null);
        }

        public void AddBreadCrumbItem(BreadcrumbItemHost aItem, System.Collections.ObjectModel.ObservableCollection<BreadcrumbItemHost> aParentList)
        {
            AddOrUpdateBreadCrumbItem(false, aItem, aParentList);
        }

        public void AddOrUpdateBreadCrumbItem(bool aIsReplace, BreadcrumbItemHost aItem, System.Collections.ObjectModel.ObservableCollection<BreadcrumbItemHost> aParentSubItemList)
        {
            if (!IsAddingItem)
            {
                RemoveOldTrailWhenAddBreadcrumbItem();
            }

            //Trail List only root item ,so isReplace have to is false because trail list only has root item.
            if (aIsReplace && (NavigateBarViewModelInstance.TrailList.Count <= 1))
            {
                aIsReplace = false;
            }

            //Update current parent sib item list 
            if (aParentSubItemList != null)
            {
                // On a replace the parent is the entry before the last, which is about to be
                // replaced; on an append it is the last entry. With trail Root, A, a replace uses
                // Root and an add uses A.
                object parentObj = null;
                if (aIsReplace)
                {
                    parentObj = NavigateBarViewModelInstance.TrailList[NavigateBarViewModelInstance.TrailList.Count - 2];
                }
                else
                {
                    parentObj = NavigateBarViewModelInstance.TrailList[NavigateBarViewModelInstance.TrailList.Count - 1];
                }

                // IndexOf uses the items' equality, so an item equal to aItem is swapped for the
                // new instance in the same slot.
                int k = aParentSubItemList.IndexOf(aItem);
                if (k != -1)
                {
                    // while aParentSubItemList already has this child ,replace it as new instance
                    aParentSubItemList[k] = aItem;
                }

                BreadcrumbItemHost parentItem = parentObj as BreadcrumbItemHost;
                // The parent's sub item list is reassigned from the utility's result for the given
                // list, not the list itself.
                parentItem.BreadcrumbSubItemList = BreadcrumbUtils.CheckAndOrderByBreadcrumnSubItemList(parentItem, aParentSubItemList);
            }

            if (aIsReplace)
            {
                NavigateBarViewModelInstance.TrailList[NavigateBarViewModelInstance.TrailList.Count - 1] = aItem;
            }
            else
            {
                NavigateBarViewModelInstance.TrailList.Add(aItem);
            }

            // Inside a batch the current item is left for EndAddItem to set.
            if (!IsAddingItem)
            {
                NavigateBarViewModelInstance.CurrentItem = aItem;
            }
            
        }
        #endregion

    }
}
