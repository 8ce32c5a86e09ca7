// Written for the build: no copy came with the source (written from Analyze Impact's callers). One step of a
// breadcrumb bar (ucBreadCrumb): its caption, the data it leads to and the items its drop-down lists.
using System.Collections.Generic;

namespace ZenmeMex.Common
{
    public class BreadCrumbItem
    {
        public string Caption;
        public object Data;
        public BreadCrumbItemCollection ChildList;
        public bool AllowShowDorpDown;
        public string ItemTypeText;
        /// <summary>The bar's button that shows this item; null while the item is not on a bar.</summary>
        public BreadCrumbButton OwnerButton;

        public BreadCrumbItem(string aCaption, object aData, BreadCrumbItemCollection aChildList = null, bool aAllowShowDorpDown = false)
        {
            Caption = aCaption;
            Data = aData;
            ChildList = aChildList;
            AllowShowDorpDown = aAllowShowDorpDown;
        }
    }

    public class BreadCrumbItemCollection : List<BreadCrumbItem>
    {
        public BreadCrumbItem LastItem
        {
            get { return Count == 0 ? null : this[Count - 1]; }
        }

        /// <summary>A new collection holding the same items.</summary>
        public BreadCrumbItemCollection Clone()
        {
            BreadCrumbItemCollection copy = new BreadCrumbItemCollection();
            copy.AddRange(this);
            return copy;
        }
    }
}
