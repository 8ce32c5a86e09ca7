/*
 * Builds the breadcrumb trail for the search screens. Each View method wraps one level (a server,
 * a source type on a server, or a search) in a BreadcrumbItemHost and also returns that level's
 * siblings, with the current item's host reused inside the sibling list. The combined ViewSearch
 * calls these from the innermost level outward and gives each level's sibling list, sorted, to the
 * next outer host as its sub-items. It stops at the requested starting level. Sorting uses a
 * private comparer that orders by numeric ID when one parses and otherwise by name.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZenmeMex.Common.Applications.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;

namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    internal static class BreadcrumbUtils
    {
        /// <summary>
        /// Returns a new collection sorted by each host's Item and leaves the input as it is; LINQ
        /// OrderBy is stable, so hosts that compare equal keep their input order, and a null input
        /// makes OrderBy throw.
        /// </summary>
        public static ObservableCollection<BreadcrumbItemHost> OrderByBreadcrumnSubItemList(ObservableCollection<BreadcrumbItemHost> aBreadcrumnSubItemLis )
        {
            ObservableCollection<BreadcrumbItemHost> orderedList = new ObservableCollection<BreadcrumbItemHost>( aBreadcrumnSubItemLis.OrderBy(host => host.Item, new BreadcrumbInfoCompare()));

            return orderedList;
        }

        private class BreadcrumbInfoCompare : IComparer<IBreadcrumbInfo>
        {
            /// <summary>
            /// Two SimpleBreadcrumbItems where at least one has a non-empty ID compare as integers
            /// if either ID parses, otherwise by name; every other pair compares by BreadcrumbName
            /// with the default string comparer.
            /// </summary>
            public int Compare(IBreadcrumbInfo x, IBreadcrumbInfo y)
            {
                int result = 0;
                if (x is SimpleBreadcrumbItem && y is SimpleBreadcrumbItem)
                {
                    SimpleBreadcrumbItem sbx = (SimpleBreadcrumbItem)x;
                    SimpleBreadcrumbItem sby = (SimpleBreadcrumbItem)y;
                    if (!string.IsNullOrEmpty(sbx.ID) || !string.IsNullOrEmpty(sby.ID))// if search, beside Instanqce Total, it will not be null
                    {
                        int sx = -99999;
                        int sy = -99999;
                        // The two parse results are ORed, so one parsable ID is enough for a
                        // numeric comparison; int.TryParse sets a failed value to 0, so IDs "12"
                        // and "abc" compare as 12 against 0 and give a positive result.
                        bool bConvert = int.TryParse(sbx.ID, out sx);
                        bConvert |= int.TryParse(sby.ID, out sy);
                        if (bConvert)// valid ID
                        {
                            result = Comparer<int>.Default.Compare(sx, sy);
                        }
                        else// chart
                        {
                            result = Comparer<string>.Default.Compare(x.BreadcrumbName, y.BreadcrumbName);
                        }

                    }
                    else// count per instance, the ID is null
                    {
                        result = Comparer<string>.Default.Compare(x.BreadcrumbName, y.BreadcrumbName);
                    }

                }
                else
                {
                    // Any pair where one or both items are not SimpleBreadcrumbItem sorts by name.
                    result = Comparer<string>.Default.Compare(x.BreadcrumbName, y.BreadcrumbName);
                }
                return result;
            }
        }
        private const string C_AllSearches= "{0} Searches";
        /// <summary>
        /// The host list follows the order of aSubServerList and is not sorted here. The entry
        /// equal to aCurrentServer under == is the same aHost object, so the returned host is also
        /// a list member; if no entry matches, aHost is not in the list.
        /// </summary>
        public static void ViewAllSearchesOfAServer(IEnumerable<GroupDataModel> aSubServerList, GroupDataModel aCurrentServer,
                                                    out BreadcrumbItemHost aHost, out ObservableCollection<BreadcrumbItemHost> aParentChildList)
        {
            aHost = new BreadcrumbItemHost(aCurrentServer, BreadcrumbItemType.AllSearchesOfAServer.ToString());
            aParentChildList = new ObservableCollection<BreadcrumbItemHost>();
            foreach (GroupDataModel model in aSubServerList)
            {
                if (model == aCurrentServer)
                {
                    aParentChildList.Add(aHost);
                }
                else
                {
                    aParentChildList.Add(new BreadcrumbItemHost(model, BreadcrumbItemType.AllSearchesOfAServer.ToString()));
                }
            }
        }

        /// <summary>
        /// Builds a "{0} Searches" host for aSourceType plus one sibling per value of
        /// FindSQLUtil.AllSourceType(), all on the same server; each host's Tag holds its
        /// SourceType, so a chosen sibling maps back to its source type.
        /// </summary>
        public static void ViewAllSearchesOfASourceOfAServer(GroupDataModel aCurrentServer, SourceType aSourceType,
                                                    out BreadcrumbItemHost aHost, out ObservableCollection<BreadcrumbItemHost> aParentChildList)
        {
            aHost = new BreadcrumbItemHost(new SimpleBreadcrumbItem(string.Format(C_AllSearches, FindSQLString.SourceTypeToDisplayName(aSourceType)), aCurrentServer, null), BreadcrumbItemType.AllSearchesOfASourceAServer.ToString());
            aHost.Tag = aSourceType;

            aParentChildList = new ObservableCollection<BreadcrumbItemHost>();
            BreadcrumbItemHost host;
            foreach (SourceType type in FindSQLUtil.AllSourceType())
            {
                host = null;
                if (type == aSourceType)
                {
                    host = aHost;
                }
                else
                {
                    host = new BreadcrumbItemHost(new SimpleBreadcrumbItem(string.Format(C_AllSearches, FindSQLString.SourceTypeToDisplayName(type)), aCurrentServer, null), BreadcrumbItemType.AllSearchesOfASourceAServer.ToString());
                    host.Tag = type;
                }

                aParentChildList.Add(host);
            }
        }

        /// <summary>
        /// Works like ViewAllSearchesOfAServer one level down: a Summary host for aCurrentSearch,
        /// and a host per search in aSubSearchList with aHost reused for the current one.
        /// </summary>
        public static void ViewSearch(IEnumerable<SetDataModel> aSubSearchList, SetDataModel aCurrentSearch,
                                                    out BreadcrumbItemHost aHost, out ObservableCollection<BreadcrumbItemHost> aParentChildList)
        {
            aHost = new BreadcrumbItemHost(aCurrentSearch, BreadcrumbItemType.Summary.ToString());
            aParentChildList = new ObservableCollection<BreadcrumbItemHost>();
            foreach (SetDataModel model in aSubSearchList)
            {
                if (model == aCurrentSearch)
                {
                    aParentChildList.Add(aHost);
                }
                else
                {
                    aParentChildList.Add(new BreadcrumbItemHost(model, BreadcrumbItemType.Summary.ToString()));
                }
            }
        }

        /// <summary>
        /// Returns aHost outermost first, and aParentChildList holding the outermost level's
        /// siblings; example: beginning at Summary gives one host and the filtered sibling
        /// searches, beginning at AllSearchesOfAServer gives [server, source, search]; any other
        /// begin type throws InvalidOperationException.
        /// </summary>
        public static void ViewSearch(BreadcrumbItemType aBeginBreadcrumbType, IEnumerable<GroupDataModel> aSubServerList, GroupDataModel aCurrentServer,
                                      IEnumerable<SetDataModel> aSubSearchList, SetDataModel aCurrentSearch,
                                                    out BreadcrumbItemHost[] aHost, out ObservableCollection<BreadcrumbItemHost> aParentChildList)
        {
            BreadcrumbItemType[] supportedType = new BreadcrumbItemType[] {BreadcrumbItemType.AllSearchesOfAServer,
                                                                           BreadcrumbItemType.AllSearchesOfASourceAServer,                                                                           
                                                                           BreadcrumbItemType.Summary};

            if (!supportedType.Contains(aBeginBreadcrumbType))
            {
                throw new System.InvalidOperationException("ViewSearch function didnot support this begin BreadcrumbType.");
            }
            aHost = null;
            aParentChildList = null;

            List<BreadcrumbItemHost> li = new List<BreadcrumbItemHost>();
            BreadcrumbItemHost host = null;
            ObservableCollection<BreadcrumbItemHost> list = null;
            // Walks supportedType backward (Summary, source, server) so each level can take the
            // previous iteration's sibling list as its children.
            for (int i = supportedType.Length - 1; i >= 0 ; i-- )
            {
                switch (supportedType[i])
                {
                    case BreadcrumbItemType.AllSearchesOfAServer:
                        list = new ObservableCollection<BreadcrumbItemHost>();
                        ViewAllSearchesOfAServer(aSubServerList, aCurrentServer, out host, out list);
                        // aParentChildList still holds the inner level's sibling list from the
                        // last iteration; it is reassigned to this level's list only after the
                        // switch.
                        host.BreadcrumbSubItemList = OrderByBreadcrumnSubItemList(aParentChildList);
                        break;
                    case BreadcrumbItemType.AllSearchesOfASourceAServer:
                        list = new ObservableCollection<BreadcrumbItemHost>();
                        ViewAllSearchesOfASourceOfAServer(aCurrentServer,aCurrentSearch.SSourceType, out host, out list);
                        host.BreadcrumbSubItemList = OrderByBreadcrumnSubItemList(aParentChildList);
                        break;
                    case BreadcrumbItemType.Summary:
                        list = new ObservableCollection<BreadcrumbItemHost>();
                        IEnumerable<SetDataModel> subList = aSubSearchList as IEnumerable<SetDataModel>;
                        // Siblings are limited to searches with the current search's source type
                        // and connection profile; this level always runs first, so aCurrentSearch
                        // and aSubSearchList must be non-null on every call.
                        subList = subList.Where(setDM => (setDM.SSourceType == aCurrentSearch.SSourceType && setDM.ConnectionProfile == aCurrentSearch.ConnectionProfile));
                        ViewSearch(subList, aCurrentSearch, out host, out list);
                        break;
                    case BreadcrumbItemType.Home:
                    case BreadcrumbItemType.AllServers:
                    case BreadcrumbItemType.AllSearches:
                    default:
                        break;
                }
                // Inserting at index 0 turns the inside-out walk into an outermost-first array.
                li.Insert(0, host);
                aParentChildList = list;
                // aSubServerList is read only when the chain begins at AllSearchesOfAServer.
                if (aBeginBreadcrumbType == supportedType[i])
                {
                    break;
                }
            }
            aHost = li.ToArray();
        }
        
    }
}
