/*
 * Builds breadcrumb hosts and their sibling lists for three nested levels: the server level, the
 * source-type level and the dashboard level. The public ViewDashboard walks these levels from the
 * dashboard upward, calling the level builders and attaching each lower level's siblings, sorted
 * by BreadcrumbInfoCompare, as the sub-item list of the host above it. Each builder returns the
 * selected host plus a list of its siblings, in which the selected entry is the same object as the
 * host.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using ZenmeMex.Common.Applications.Interfaces;
    using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
    using ZenmeMex.SQLSvr.Domain.FindSQL;

    #endregion

    internal static class BreadcrumbUtils
    {
        /// <summary>
        /// Format string with one placeholder, filled with a source type's display name to label a
        /// source-type breadcrumb.
        /// </summary>
        private const string C_AllSearches = "{0} Searches";

        /// <summary>
        /// This function will check the list for order
        /// </summary>
        /// <param name="aParent"></param>
        /// <param name="aBreadcrumnSubItemList"></param>
        /// <returns></returns>
        public static ObservableCollection<BreadcrumbItemHost> CheckAndOrderByBreadcrumnSubItemList(BreadcrumbItemHost aParent, ObservableCollection<BreadcrumbItemHost> aBreadcrumnSubItemList)
        {
            // Either branch returns a new collection, so the caller never receives the list object
            // it passed in; only the ordering differs.
            if (aParent.OrderBreadcrumbSubItemList)
            {
                return OrderByBreadcrumnSubItemList(aBreadcrumnSubItemList);
            }
            else
            {
                return new ObservableCollection<BreadcrumbItemHost>(aBreadcrumnSubItemList);
            }
        }

        /// <summary>
        /// Sorts two SimpleBreadcrumbItems by numeric ID when at least one ID parses as an integer;
        /// in every other case it sorts by BreadcrumbName using the default string comparer.
        /// </summary>
        private class BreadcrumbInfoCompare : IComparer<IBreadcrumbInfo>
        {
            public int Compare(IBreadcrumbInfo x, IBreadcrumbInfo y)
            {
                int ret = 0;

                // When a SimpleBreadcrumbItem's ID can convert to an integer, we can sort it based on their ID.
                if ((x is SimpleBreadcrumbItem) && (y is SimpleBreadcrumbItem))
                {
                    SimpleBreadcrumbItem xSimpleItem = (SimpleBreadcrumbItem)x;
                    SimpleBreadcrumbItem ySimpleItem = (SimpleBreadcrumbItem)y;

                    // This branch runs when either item has an ID, so Compare(x, y) and
                    // Compare(y, x) take the same branch.
                    if (!string.IsNullOrEmpty(xSimpleItem.ID) || !string.IsNullOrEmpty(ySimpleItem.ID))
                    {
                        int idX = -99999;
                        int idY = -99999;

                        // int.TryParse sets its out value to 0 on failure, so the -99999 start
                        // values never reach the comparison. For example, IDs "12" and "abc"
                        // compare as 12 against 0, which gives a positive result.
                        bool isGetIs = int.TryParse(xSimpleItem.ID, out idX);
                        // The |= makes the numeric branch run when either ID parses, not only when
                        // both do.
                        isGetIs |= int.TryParse(ySimpleItem.ID, out idY);

                        if (isGetIs)
                        {
                            ret = Comparer<int>.Default.Compare(idX, idY);
                        }
                        else
                        {
                            ret = Comparer<string>.Default.Compare(x.BreadcrumbName, y.BreadcrumbName);
                        }
                    }
                    else
                    {
                        ret = Comparer<string>.Default.Compare(x.BreadcrumbName, y.BreadcrumbName);
                    }
                }
                else
                {
                    ret = Comparer<string>.Default.Compare(x.BreadcrumbName, y.BreadcrumbName);
                }

                return ret;
            }
        }

        internal static ObservableCollection<BreadcrumbItemHost> OrderByBreadcrumnSubItemList(ObservableCollection<BreadcrumbItemHost> aBreadcrumnSubItemList)
        {
            // The sort key is each host's Item, compared with BreadcrumbInfoCompare.
            // Enumerable.OrderBy is a stable sort, so items that compare equal keep their input
            // order.
            return new ObservableCollection<BreadcrumbItemHost>(aBreadcrumnSubItemList.OrderBy(host => host.Item, new BreadcrumbInfoCompare()));
        }

        public static void ViewAllSearchesOfAServer(IEnumerable<GroupDataModel> aSubServerList, GroupDataModel aCurrentServer, out BreadcrumbItemHost aHost, out ObservableCollection<BreadcrumbItemHost> aParentChildList)
        {
            // The current server's host is created first so that the matching entry in the sibling
            // list can reuse this same instance.
            aHost = new BreadcrumbItemHost(aCurrentServer, BreadcrumbItemType.AllSearchesOfAServer.ToString());

            aParentChildList = new ObservableCollection<BreadcrumbItemHost>();
            foreach (GroupDataModel server in aSubServerList)
            {
                // Uses the == operator of GroupDataModel to find the current server; every other
                // server gets a fresh host of the same breadcrumb type.
                if (server == aCurrentServer)
                {
                    aParentChildList.Add(aHost);
                }
                else
                {
                    aParentChildList.Add(new BreadcrumbItemHost(server, BreadcrumbItemType.AllSearchesOfAServer.ToString()));
                }
            }
        }

        /// <summary>
        /// It will show all searches of a certain server based on their SourceType.
        /// </summary>
        /// <param name="aCurrentServer"></param>
        /// <param name="aSourceType"></param>
        /// <param name="aHost"></param>
        /// <param name="aParentChildList"></param>
        public static void ViewAllSearchesOfASourceOfAServer(GroupDataModel aCurrentServer, SourceType aSourceType, out BreadcrumbItemHost aHost, out ObservableCollection<BreadcrumbItemHost> aParentChildList)
        {
            // The host breadcrumb should show the SourceType name.
            aHost = new BreadcrumbItemHost(new SimpleBreadcrumbItem(string.Format(C_AllSearches, FindSQLString.SourceTypeToDisplayName(aSourceType)), aCurrentServer, null), BreadcrumbItemType.AllSearchesOfASourceAServer.ToString());
            // Stores the source type on the host, because its item is a SimpleBreadcrumbItem that
            // holds only the formatted label and the server.
            aHost.Tag = aSourceType;

            aParentChildList = new ObservableCollection<BreadcrumbItemHost>();
            BreadcrumbItemHost realHost = null;

            // Adds one sibling per value from FindSQLUtil.AllSourceType, in that order, and all
            // siblings share aCurrentServer. Only the entry equal to aSourceType reuses aHost.
            foreach (var item in FindSQLUtil.AllSourceType())
            {
                realHost = null;
                if (item == aSourceType)
                {
                    realHost = aHost;
                }
                else
                {
                    realHost = new BreadcrumbItemHost(new SimpleBreadcrumbItem(string.Format(C_AllSearches, FindSQLString.SourceTypeToDisplayName(item)), aCurrentServer, null), BreadcrumbItemType.AllSearchesOfASourceAServer.ToString());
                    realHost.Tag = item;
                }

                aParentChildList.Add(realHost);
            }
        }

        public static void ViewDashboard(BreadcrumbItemType aBeginBreadcrumbType, IEnumerable<GroupDataModel> aSubServerList, GroupDataModel aCurrentServer, IEnumerable<SetDataModel> aSubSearchList, SetDataModel aCurrentSearch, out BreadcrumbItemHost[] aHost, out ObservableCollection<BreadcrumbItemHost> aParentChildList)
        {
            // Lists the levels from top to bottom. The loop below walks this array backwards, from
            // Dashboard up to the requested begin level.
            BreadcrumbItemType[] breadcrumbItemTypeLink = { BreadcrumbItemType.AllSearchesOfAServer, BreadcrumbItemType.AllSearchesOfASourceAServer, BreadcrumbItemType.Dashboard };
            // Home, AllServers, AllSearches and any other value outside the chain throw before the
            // out parameters are assigned.
            if (!breadcrumbItemTypeLink.Contains(aBeginBreadcrumbType))
            {
                throw new System.InvalidOperationException("ViewSearch function didnot support this begin BreadcrumbType.");
            }

            aHost = null;
            // aParentChildList is read inside the loop to hold the previous, lower level's
            // siblings, so it starts as null for the first iteration, which is the Dashboard
            // level.
            aParentChildList = null;

            List<BreadcrumbItemHost> tempHosts = new List<BreadcrumbItemHost>();
            BreadcrumbItemHost actualHost = null;
            ObservableCollection<BreadcrumbItemHost> actualParentChildList = null;

            // For example, if aBeginBreadcrumbType is AllSearchesOfASourceAServer, the loop runs
            // for Dashboard and then for the source level and stops. That gives aHost =
            // [sourceHost, dashboardHost], with aParentChildList set to the source-type siblings.
            for (int index = breadcrumbItemTypeLink.Length - 1; index >= 0; index--)
            {
                switch (breadcrumbItemTypeLink[index])
                {
                    case BreadcrumbItemType.AllSearchesOfAServer:
                        actualParentChildList = new ObservableCollection<BreadcrumbItemHost>();
                        ViewAllSearchesOfAServer(aSubServerList, aCurrentServer, out actualHost, out actualParentChildList);
                        // Sets this host's sub-items to the sorted siblings of the level below,
                        // which the previous iteration left in aParentChildList.
                        actualHost.BreadcrumbSubItemList = OrderByBreadcrumnSubItemList(aParentChildList);
                        break;
                    case BreadcrumbItemType.AllSearchesOfASourceAServer:
                        actualParentChildList = new ObservableCollection<BreadcrumbItemHost>();
                        ViewAllSearchesOfASourceOfAServer(aCurrentServer, aCurrentSearch.SSourceType, out actualHost, out actualParentChildList);
                        actualHost.BreadcrumbSubItemList = OrderByBreadcrumnSubItemList(aParentChildList);
                        break;
                    case BreadcrumbItemType.Dashboard:
                        actualParentChildList = new ObservableCollection<BreadcrumbItemHost>();
                        // The dashboard siblings are only the searches whose source type and
                        // connection profile both match the current search.
                        var finalCurrentSearch = aSubSearchList.Where(setDM => { return setDM.SSourceType == aCurrentSearch.SSourceType && setDM.ConnectionProfile == aCurrentSearch.ConnectionProfile; });
                        ViewDashboard(finalCurrentSearch, aCurrentSearch, out actualHost, out actualParentChildList);
                        break;
                    case BreadcrumbItemType.Home:
                    case BreadcrumbItemType.AllServers:
                    case BreadcrumbItemType.AllSearches:
                        // No actual Host, do nothing.
                        break;
                }

                // Inserting at index 0 while walking upward leaves the hosts ordered from the top
                // level down to the dashboard.
                tempHosts.Insert(0, actualHost);
                // After the loop ends, aParentChildList holds the siblings of the topmost level
                // that was built.
                aParentChildList = actualParentChildList;

                if (aBeginBreadcrumbType == breadcrumbItemTypeLink[index])
                {
                    // Break, in case the view Process is covered as View Searches
                    break;
                }
            }

            aHost = tempHosts.ToArray();
        }

        /// <summary>
        /// Builds the dashboard-level host for the current search and a sibling host for each
        /// search in aSubSearchList, in the given order.
        /// </summary>
        private static void ViewDashboard(IEnumerable<SetDataModel> aSubSearchList, SetDataModel aCurrentSearch, out BreadcrumbItemHost aHost, out ObservableCollection<BreadcrumbItemHost> aParentChildList)
        {
            aHost = new BreadcrumbItemHost(aCurrentSearch, BreadcrumbItemType.Dashboard.ToString());

            aParentChildList = new ObservableCollection<BreadcrumbItemHost>();
            foreach (SetDataModel server in aSubSearchList)
            {
                // Uses the == operator of SetDataModel to find the current search, which gets the
                // same instance as aHost. If the current search is not in aSubSearchList, the list
                // contains no entry for the host.
                if (server == aCurrentSearch)
                {
                    aParentChildList.Add(aHost);
                }
                else
                {
                    aParentChildList.Add(new BreadcrumbItemHost(server, BreadcrumbItemType.Dashboard.ToString()));
                }
            }
        }
    }
}
