/*
 * Observable contract over servers (Group) and searches (Set), with a settable current server. Add
 * methods return a Group or Set, delete and rename report success as bool, and searches can be
 * listed all at once, per server, or per server and SourceType.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
	internal interface ISearchService : INotifyPropertyChanged
	{
		ReadOnlyObservableCollection<Group> Servers { get; }

		ReadOnlySearchList Searches { get; }

		ReadOnlySearchList RecentList { get; }

		Group CurrentServer { get; set; }

		Group AddServer(Group aNewServer);

		bool DeleteServer(Group aServer);

		Set AddSearch(Set aNewSearch);

		bool DeleteSearch(Set aSearch);

		bool DeleteSearch(IEnumerable<Set> aSearches);

		bool RenameSearch(Set aSearch);

		ReadOnlySearchList LoadAllSearches();

		ReadOnlySearchList GetSearchesOfServer(Group aServer);

		ReadOnlySearchList GetSearchesOfServer(Group aServer, SourceType aType);

		bool IsSearchExist(Set aSearch);
	}
}
