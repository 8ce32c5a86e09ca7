/*
 * A named breadcrumb entry with an ID, a tag and an optional sub-item list. The constructors
 * attach context references in different combinations: server group, search set, dashboard row and
 * cell. Every constructor chains to the name-only one, so ID defaults to the name and is replaced
 * when an explicit ID is passed. Equality is by ID against any IUniqueID, or by name against other
 * breadcrumb info. The hash code stays the base one.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels {
	using System.Diagnostics;
	using ZenmeMex.Common.Applications;
	using ZenmeMex.Common.Applications.Interfaces;
	using ZenmeMex.Common.Foundation;

	/// <summary>
	/// This class is for use with breadcrumbs.
	/// </summary>
	[DebuggerDisplay("SimpleBreadcrumbItem: {BreadcrumbName}")]
	public class SimpleBreadcrumbItem : System.Waf.Applications.DataModel, IBreadcrumbInfo, IUniqueID {
		private string FBreadcrumbName;
		private System.Collections.IList FBreadcrumbSubItemList;

		public string BreadcrumbName {
			get { return FBreadcrumbName; }
			set {
				if (FBreadcrumbName != value) {
					FBreadcrumbName = value;
					RaisePropertyChanged("BreadcrumbName");
				}
			}
		}

		public object Tag { get; set; }

		public System.Collections.IList BreadcrumbSubItemList {
			get { return FBreadcrumbSubItemList; }
			set {
				if (!ReferenceEquals(FBreadcrumbSubItemList, value)) {
					FBreadcrumbSubItemList = value;
					RaisePropertyChanged("BreadcrumbSubItemList");
				}
			}
		}

		public SimpleBreadcrumbItem(string aName) {
			// Set through the property, so a BreadcrumbName notification is raised even during
			// construction.
			BreadcrumbName = aName;

			// Example: ("Top SQL") gives ID "Top SQL"; ("Top SQL", "7") first sets ID to "Top
			// SQL", then the chained constructor replaces it with "7".
			ID = aName;
		}

		public SimpleBreadcrumbItem(string aName, GroupDataModel aCurrentServer, SetDataModel aCurrentSearch)
			: this(aName) {
			CurrentServer = aCurrentServer;
			CurrentSearch = aCurrentSearch;
		}

		public SimpleBreadcrumbItem(string aName, SetDataModel aCurrentSearch, DashboardRowDataModel aRowDataModel, DashboardCellBaseDataModel aCellDatamodel = null)
			: this(aName) {
			CurrentSearch = aCurrentSearch;
			CurrentDashboardRowDataModel = aRowDataModel;
			CurrentDashCellDataModel = aCellDatamodel;
		}

		public SimpleBreadcrumbItem(string aName, string aID)
			: this(aName) {
			ID = aID;
		}

		public SimpleBreadcrumbItem(string aName, string aID, GroupDataModel aCurrentServer, SetDataModel aCurrentSearch)
			: this(aName, aID) {
			CurrentServer = aCurrentServer;
			CurrentSearch = aCurrentSearch;
		}

		public SimpleBreadcrumbItem(string aName, string aID, SetDataModel aCurrentSearch)
			: this(aName, aID) {
			CurrentSearch = aCurrentSearch;
		}

        public SimpleBreadcrumbItem(string aName, string aID, SetDataModel aCurrentSearch, object aTag)
            : this(aName, aID)
        {
            CurrentSearch = aCurrentSearch;
            Tag = aTag;
        }

		public string ID { get; set; }
		public GroupDataModel CurrentServer { get; set; }
		public SetDataModel CurrentSearch { get; set; }
		public DashboardRowDataModel CurrentDashboardRowDataModel { get; set; }
		public DashboardCellBaseDataModel CurrentDashCellDataModel { get; set; }

		public override bool Equals(object obj) {
			bool lBool = false;

            // The ID test comes first, so an object that is both IUniqueID and IBreadcrumbInfo is
            // compared by ID only: two items both named "A" with IDs "1" and "2" are unequal.
            if (obj is IUniqueID) {
				IUniqueID lUniqueID = (IUniqueID)obj;
				// An empty or null ID never produces a match, whatever the other side holds.
				if ((lUniqueID.ID == ID) && (!string.IsNullOrEmpty(lUniqueID.ID))) {
					lBool = true;
				}
			} else if (obj is IBreadcrumbInfo) {
                IBreadcrumbInfo lBCInfo = (IBreadcrumbInfo)obj;
				// Likewise a null or empty name never matches here.
				if ((lBCInfo.BreadcrumbName == BreadcrumbName) && (!string.IsNullOrEmpty(lBCInfo.BreadcrumbName))) {
					lBool = true;
				}
			} else {
				// Objects of any other type fall back to base equality.
				lBool = base.Equals(obj);
			}

			return lBool;
		}

		public override int GetHashCode() {
			return base.GetHashCode();
		}
	}
}
