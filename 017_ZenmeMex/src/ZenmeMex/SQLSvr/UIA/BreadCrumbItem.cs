// Written from its callers (UIAGenDetailMidLvl); no file held it.
using System.Collections.Generic;

namespace ZenmeMex.SQLSvr.UIA
{
    /// <summary>One step of the result page's breadcrumb: its caption, what it leads to and the items beside it.</summary>
    public class BreadCrumbItem
    {
        public readonly string Caption;
        public readonly BreadcrumbTag Tag;
        public readonly BreadCrumbItemCollection Siblings;
        public readonly bool AllowShowDropDown;

        public BreadCrumbItem(string aCaption, BreadcrumbTag aTag, BreadCrumbItemCollection aSiblings, bool aAllowShowDropDown = false)
        {
            Caption = aCaption;
            Tag = aTag;
            Siblings = aSiblings;
            AllowShowDropDown = aAllowShowDropDown;
        }
    }

    public class BreadCrumbItemCollection : List<BreadCrumbItem>
    {
    }
}
