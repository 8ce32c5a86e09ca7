/*
 * A breadcrumb entry that carries a display name, an ID and, optionally, the server group and
 * search set used to load its data. The name and sub-item list raise change notifications only
 * when their value really changes. Equality is by ID against any IUniqueID, otherwise by name
 * against any IBreadcrumbInfo, otherwise the base comparison applies.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.Common.Foundation;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    [DebuggerDisplay( "SimpleBreadcrumbItem: {BreadcrumbName}" )]
    public class SimpleBreadcrumbItem : System.Waf.Applications.DataModel, IBreadcrumbInfo, INotifyPropertyChanged, IUniqueID
    {
		#region Fields
		private string FBreadcrumbName;
        /// <summary>
        /// The sub-item list is untyped and compared by reference in its setter, so assigning a new
        /// list with the same contents still raises a notification.
        /// </summary>
        private System.Collections.IList FBreadcrumbSubItemList;
		#endregion Fields


        #region Properties
		public string BreadcrumbName
		{
			get
			{
				return FBreadcrumbName;
			}
			set
			{
				if( FBreadcrumbName != value )
				{
					FBreadcrumbName = value;
					RaisePropertyChanged( "BreadcrumbName" );
				}
			}
		}

        #region public IList BreadcrumbSubItemList
        public System.Collections.IList BreadcrumbSubItemList
        {
            get
            {
                return FBreadcrumbSubItemList;
            }
            set
            {
                if (FBreadcrumbSubItemList != value)
                {
                    FBreadcrumbSubItemList = value;
                    RaisePropertyChanged("BreadcrumbSubItemList");
                }
            }
        }
        #endregion
        #endregion Properties

        #region Constructors
        /// <summary>
        /// The ID defaults to the name, so an item built from a name alone can still be compared.
        /// The overloads that take an ID overwrite it afterwards.
        /// </summary>
        public SimpleBreadcrumbItem(string aName)
		{
			BreadcrumbName = aName;
            ID = aName;
		}

        public SimpleBreadcrumbItem(string aName, GroupDataModel aCurrentServer, SetDataModel aCurrentSearch)
            : this(aName)
        {
            CurrentServer = aCurrentServer;
            CurrentSearch = aCurrentSearch;
        }

        public SimpleBreadcrumbItem(string aName, string aID)
            : this(aName)
        {
            ID = aID;
        }

        public SimpleBreadcrumbItem(string aName, string aID, GroupDataModel aCurrentServer, SetDataModel aCurrentSearch)
            : this(aName, aID )
        {
            CurrentServer = aCurrentServer;
            CurrentSearch = aCurrentSearch;
        }

        #endregion Constructors

        #region IUniqueID Members

        public string ID { get; set; }

        #endregion

        #region public GroupDataModel CurrentServer
        /// <summary>
        /// current server to load issues
        /// </summary>
        public GroupDataModel CurrentServer { get; set; }
        #endregion

        #region public SetDataModel CurrentSearch
        /// <summary>
        /// current search to provide issues data
        /// </summary>
        public SetDataModel CurrentSearch { get; set; }
        #endregion

        #region Override Methods
        /// <summary>
        /// Because this class is itself an IUniqueID, two breadcrumb items are always compared by
        /// ID and never by name. Items with equal names but IDs "1" and "2" are unequal. A null or
        /// empty ID never matches, not even when an item is compared with itself.
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;

            if (obj is IUniqueID)
            {
                IUniqueID original = (IUniqueID)obj;
                if (original.ID == this.ID && !string.IsNullOrEmpty(original.ID))
                {
                    result = true;
                }
            }
            else if (obj is IBreadcrumbInfo)
            {
                IBreadcrumbInfo iBC = (IBreadcrumbInfo)obj;
                if (iBC.BreadcrumbName == this.BreadcrumbName && !string.IsNullOrEmpty(iBC.BreadcrumbName))
                {
                    result = true;
                }
            }
            else
            {
                result = base.Equals(obj);
            }
            return result;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
