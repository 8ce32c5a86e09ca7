/*
 * Wraps a breadcrumb info item with a type string, an optional child list and a free tag. It
 * re-raises the item's name and deleted changes as its own notifications. The constructor listens
 * weakly to the item's PropertyChanged and drops that listener once the item reports itself
 * deleted. RebuildBreadcrumbItem copies the whole host tree recursively, reusing the same items,
 * types and tags. Equality and hash follow the wrapped item.
 */
namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels {
	using System.Collections;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Diagnostics;
	using Torritix.Tuning.Common.Applications;
	using Torritix.Tuning.Common.Applications.Interfaces;

	[DebuggerDisplay("BreadcrumbItemHost: {BreadcrumbName}, Type: {BreadcrumbType}")]
    public class BreadcrumbItemHost : System.Waf.Applications.DataModel, IDeletableBreadcrumbItem {
		private const string C_Prop_Deleted = "Deleted";
		private readonly IBreadcrumbInfo FItem;
		private IList FBreadcrumbSubItemList;
		private object FTag;
		public IBreadcrumbInfo Item { get { return FItem; } }
		/// <summary>
		/// Items that do not implement the deletable interface always report false here.
		/// </summary>
		public bool Deleted { get { return Item is IDeletableBreadcrumbInfo ? ((IDeletableBreadcrumbInfo)Item).Deleted : false; } }
		public string BreadcrumbName { get { return Item.BreadcrumbName; } }

		public IList BreadcrumbSubItemList {
			get { return FBreadcrumbSubItemList; }
			set {
				// Compared by reference, so assigning a different list with the same contents
				// still raises a notification.
				if (!ReferenceEquals(FBreadcrumbSubItemList, value)) {
					FBreadcrumbSubItemList = value;
					RaisePropertyChanged("BreadcrumbSubItemList");
				}
			}
		}
		public string BreadcrumbType { get; private set; }
		bool FOrderBreadcrumbSubItemList = true;
		/// <summary>
		/// Unlike the sub-item list, changing this flag raises no property change notification; it
		/// starts as true.
		/// </summary>
		public bool OrderBreadcrumbSubItemList {
			get { return FOrderBreadcrumbSubItemList; }
			set {
				if (FOrderBreadcrumbSubItemList != value) {
					FOrderBreadcrumbSubItemList = value;
				}
			}
		}

		public object Tag {
			get { return FTag; }
			set { FTag = value; }
		}

		public BreadcrumbItemHost(IBreadcrumbInfo aItem, string aBreadcrumbType)
			: this(aItem, aBreadcrumbType, null) {
		}

		public BreadcrumbItemHost(IBreadcrumbInfo aItem, string aBreadcrumbType, ObservableCollection<BreadcrumbItemHost> aChildList) {
			FItem = aItem;
			// Goes through the property setter, so a null list is accepted and a non-null one
			// raises a notification during construction.
			BreadcrumbSubItemList = aChildList;
			BreadcrumbType = aBreadcrumbType;

			// A weak listener, so the item's event does not by itself keep this host alive.
			AddWeakEventListener(FItem, Item_PropertyChanged);
		}

		void Item_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (e.PropertyName == "BreadcrumbName") {
				RaisePropertyChanged("BreadcrumbName");
			} else if (e.PropertyName == C_Prop_Deleted) {
				RaisePropertyChanged(C_Prop_Deleted);
				// After the item is marked deleted the host stops listening, and later name
				// changes on that item are no longer relayed.
				if (((IDeletableBreadcrumbInfo)FItem).Deleted) {
					RemoveWeakEventListener(FItem, Item_PropertyChanged);
				}
			}
		}

		/// <summary>
		/// Hosts wrapping equal items are equal, falling back to reference equality; the hash comes
		/// from the wrapped item.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj is BreadcrumbItemHost) {
				BreadcrumbItemHost lOBJ = (BreadcrumbItemHost)obj;
				if (Item.Equals(lOBJ.Item)) { return true; }
			}
			return base.Equals(obj);
		}

		public override int GetHashCode() {
			return FItem != null ? FItem.GetHashCode() : base.GetHashCode();
		}

		public IBreadcrumbItem RebuildBreadcrumbItem() {
			BreadcrumbItemHost lBreadcrumbItem = new BreadcrumbItemHost(Item, BreadcrumbType);
			lBreadcrumbItem.Tag = Tag;

			// The copy always gets a fresh collection, so a source with a null sub-item list
			// becomes an empty list rather than null.
			lBreadcrumbItem.BreadcrumbSubItemList = new ObservableCollection<BreadcrumbItemHost>();

			if(BreadcrumbSubItemList != null)
			{
				foreach (object lHostSubItem in BreadcrumbSubItemList) {
					// Each sub-item is cast to a host and rebuilt recursively, so the copy shares
					// items but not host objects at any depth.
					BreadcrumbItemHost lHost = (BreadcrumbItemHost)lHostSubItem;
					lBreadcrumbItem.BreadcrumbSubItemList.Add(lHost.RebuildBreadcrumbItem());
				}
			}
			return lBreadcrumbItem;
		}

		/// <summary>
		/// Re-raises the name notification so bindings re-read the item's current name without any
		/// change on the item itself.
		/// </summary>
		public void Refresh() {
			RaisePropertyChanged("BreadcrumbName");
		}
	}
}
