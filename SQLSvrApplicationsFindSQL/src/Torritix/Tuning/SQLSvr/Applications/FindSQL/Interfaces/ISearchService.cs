using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Torritix.Tuning.SQLSvr.Domain.FindSQL.Models;
using Torritix.Tuning.SQLSvr.Domain.FindSQL;

namespace Torritix.Tuning.SQLSvr.Applications.FindSQL.Interfaces
{
    /// <summary>
    /// Keeps servers and searches; PropertyChanged announces changes, for example to CurrentServer.
    /// </summary>
    internal interface ISearchService : INotifyPropertyChanged
    {
        /// <summary>
        /// Read-only, so servers are changed only through AddServer and DeleteServer.
        /// </summary>
        ReadOnlyObservableCollection<Group> Servers { get; }

        /// <summary>
        /// Gets all searches.
        /// </summary>
        /// <value>
        /// The searches.
        /// </value>
        ReadOnlySearchList Searches { get; }

        /// <summary>
        /// Gets the recent searches
        /// </summary>
        ReadOnlySearchList RecentList { get; }

        /// <summary>
        /// Gets or sets the name of the current server.
        /// </summary>
        /// <value>
        /// The name of the current server.
        /// </value>
        Group CurrentServer { get; set; }

        /// <summary>
        /// Adds the server.
        /// </summary>
        /// <param name="aNewServer">The new server.</param>
        Group AddServer(Group aNewServer);

        /// <summary>
        /// The Boolean result reports whether the server was removed.
        /// </summary>
        bool DeleteServer(Group aServer);

        /// <summary>
        /// Adds the search.
        /// </summary>
        /// <param name="aNewSearch">A new search to be added.</param>
        Set AddSearch(Set aNewSearch);

        /// <summary>
        /// Deletes the search.
        /// </summary>
        /// <param name="aSearch">A search.</param>
        bool DeleteSearch(Set aSearch);

        /// <summary>
        /// Deletes the search.
        /// </summary>
        /// <param name="aSearches">The searches.</param>
        /// <returns></returns>
        bool DeleteSearch(IEnumerable<Set> aSearches);

        /// <summary>
        /// Renames the search.
        /// </summary>
        /// <param name="aSearch">A target search which is renamed</param>
        bool RenameSearch(Set aSearch);

        /// <summary>
        /// Loads all searches.
        /// </summary>
        ReadOnlySearchList LoadAllSearches();

        /// <summary>
        /// Gets the searches of server.
        /// </summary>
        /// <param name="aServer">A target server</param>
        /// <returns></returns>
        ReadOnlySearchList GetSearchesOfServer(Group aServer);

        /// <summary>
        /// Gets the searches of server.
        /// </summary>
        /// <param name="aServer">A target server</param>
        /// <param name="aType">The type .</param>
        /// <returns></returns>
        ReadOnlySearchList GetSearchesOfServer(Group aServer, SourceType aType);

        /// <summary>
        /// Determines whether the specfied  search is already existed.
        /// </summary>
        /// <param name="aSearch">a search</param>
        bool IsSearchExist(Set aSearch);
    }
}
