using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Waf.Applications;
using ZenmeMex.Common.Applications.Interfaces;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
	/// <summary>
	/// A wrapper for business objects that allows for display of the items by name only, while usually containing more information about the instance it represents
	/// </summary>
	[DebuggerDisplay("BreadcrumbItemHost: {BreadcrumbName}, Type: {BreadcrumbType}")]
	public class BreadcrumbItemHost : DataModel, IDeletableBreadcrumbItem
	{
		/// <summary>
		/// Constant naming the Deleted property for event firing
		/// </summary>
		private const string C_Prop_Deleted = "Deleted";

		/// <summary>
		/// The item that this object represents
		/// </summary>
		private readonly IBreadcrumbInfo FItem;

		/// <summary>
		/// The List of children of the breadcrumb item.
		/// </summary>
		private IList FBreadcrumbSubItemList;

		/// <summary>
		/// For artificial duplication, in the case where a logically identical item needs to be displayed in two places, this will be stored to distinguish them.
		/// </summary>
		private object FTag;

		/// <summary>
		/// Gets the item represented by this breadcrumb bar item.
		/// </summary>
		public IBreadcrumbInfo Item
		{
			get { return FItem; }
		}

		#region IBreadcrumbItem Members
		/// <summary>
		/// Gets a value indicating whether the item contained in this object has been deleted
		/// </summary>
		public bool Deleted
		{
			// Items that are not IDeletableBreadcrumbInfo always report false.
			get { return (Item is IDeletableBreadcrumbInfo) && ((IDeletableBreadcrumbInfo)Item).Deleted; }
		}

		/// <summary>
		/// Gets the name of the breadcrumb that will be displayed.  
		/// </summary>
		public string BreadcrumbName
		{
			get { return Item.BreadcrumbName; }
		}

		/// <summary>
		/// Gets the subitem list.
		/// </summary>
		public IList BreadcrumbSubItemList
		{
			get { return FBreadcrumbSubItemList; }
			set
			{
				// Comparison is by reference, so assigning the same list again raises no change
				// notification.
				if (FBreadcrumbSubItemList != value)
				{
					FBreadcrumbSubItemList = value;
					RaisePropertyChanged("BreadcrumbSubItemList");
				}
			}
		}

		/// <summary>
		/// Gets the Breadcrumb type name.
		/// </summary>
		public string BreadcrumbType { get; private set; }
		#endregion

		#region IDeletableBreadcrumbInfo Members
		/// <summary>
		/// Gets or sets an item-pertinent value.
		/// </summary>
		public object Tag
		{
			get { return FTag; }
			set { FTag = value; }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="BreadcrumbItemHost"/> class.
		/// Wraps a breadcrumb item.  
		/// </summary>
		/// <param name="aItem">The breadcrumb item to be wrapped.  Can be IDeletableBreadcrumbInfo in which case IDeletableBreadcrumbItem will also be supported</param>
		/// <param name="aBreadcrumbType">The breadcrumb type name.</param>
		public BreadcrumbItemHost(IBreadcrumbInfo aItem, string aBreadcrumbType)
			: this(aItem, aBreadcrumbType, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BreadcrumbItemHost"/> class.
		/// Wraps a breadcrumb item.  
		/// </summary>
		/// <param name="aItem">The breadcrumb item to be wrapped</param>
		/// <param name="aBreadcrumbType">The breadcrumb type name.</param>
		/// <param name="aChildList">The child list for this breadcrumb item.</param>
		public BreadcrumbItemHost(IBreadcrumbInfo aItem, string aBreadcrumbType, ObservableCollection<BreadcrumbItemHost> aChildList)
		{
			FItem = aItem;
			BreadcrumbSubItemList = aChildList;
			BreadcrumbType = aBreadcrumbType;
			// The wrapped item must implement INotifyPropertyChanged, or this cast throws. A weak
			// listener lets the item raise events without keeping this host alive.
			AddWeakEventListener((INotifyPropertyChanged)FItem, Item_PropertyChanged);
		}
		#endregion

		#region Event Handling
		/// <summary>
		/// Handles the PropertyChanged event of the item node.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void Item_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "BreadcrumbName")
			{
				// The name is read live from the item, so forwarding the item's event is enough to
				// refresh the display.
				RaisePropertyChanged("BreadcrumbName");
			}
			else if (e.PropertyName == C_Prop_Deleted)
			{
				RaisePropertyChanged(C_Prop_Deleted);
				// Once the item reports itself deleted, the host stops listening, so later renames
				// of a deleted item no longer reach the breadcrumb. This cast assumes only
				// IDeletableBreadcrumbInfo items raise Deleted.
				if (((IDeletableBreadcrumbInfo)FItem).Deleted)
					RemoveWeakEventListener((INotifyPropertyChanged)FItem, Item_PropertyChanged);
			}
		}
		#endregion

		/// <summary>
		/// Compares this <see cref="BreadcrumbItemHost"/> component with another for equality based upon the contained <see cref="IBreadcrumbInfo"/> item.
		/// </summary>
		/// <param name="obj">The object to compare</param>
		/// <returns>True if the object is a <see cref="BreadcrumbItemHost"/> and the contained <see cref="IBreadcrumbInfo"/> items are equal</returns>
		public override bool Equals(object obj)
		{
			if (obj is BreadcrumbItemHost)
			{
				var secondItem = (BreadcrumbItemHost)obj;
				// Two hosts wrapping equal items count as equal even when their tags differ;
				// otherwise equality falls back to the base comparison.
				if (Item.Equals(secondItem.Item))
					return true;
			}
			return base.Equals(obj);
		}

		/// <summary>
		/// Gets the hash code.
		/// </summary>
		/// <returns>The hashcode of the object</returns>
		public override int GetHashCode()
		{
			return FItem != null ? FItem.GetHashCode() : base.GetHashCode();
		}

		/// <summary>
		/// Recreates the BC item exactly.
		/// </summary>
		/// <returns>The recreated breadcrumb item</returns>
		public IBreadcrumbItem RebuildBreadcrumbItem()
		{
			// The copy wraps the same item instance and registers its own listener on it.
			var bcih = new BreadcrumbItemHost(Item, BreadcrumbType);
			bcih.Tag = Tag;
			// The copy always gets a fresh collection, even when this host has none, so a rebuilt
			// item never has a null child list.
			bcih.BreadcrumbSubItemList = new ObservableCollection<BreadcrumbItemHost>();
			if (BreadcrumbSubItemList != null)
			{
				foreach (var o in BreadcrumbSubItemList)
				{
					// Every child must be a BreadcrumbItemHost, or this cast throws.
					var thischild = (BreadcrumbItemHost)o;
					// Children are rebuilt recursively, so the whole subtree is copied rather than
					// shared.
					bcih.BreadcrumbSubItemList.Add(thischild.RebuildBreadcrumbItem());
				}
			}
			return bcih;
		}

		/// <summary>
		/// Refreshes this item.
		/// </summary>
		public void Refresh()
		{
			// Forces bound views to re-read the name from the item.
			RaisePropertyChanged("BreadcrumbName");
		}

		// Moved from the other version's copy of this class: whether the sub-items are shown sorted.
		bool FOrderBreadcrumbSubItemList = true;
		public bool OrderBreadcrumbSubItemList {
			get { return FOrderBreadcrumbSubItemList; }
			set {
				if (FOrderBreadcrumbSubItemList != value) {
					FOrderBreadcrumbSubItemList = value;
				}
			}
		}
	}
}
