// Written from 012's callers (Find SQL's own domain): only the members they use.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>The searches of a server loaded so far, and which sources were asked for (Local: all of them).</summary>
    public class GroupLoadedInfo
    {
        /// <summary>
        /// Every search, once each; AddSearch refuses one that Contains already finds.
        /// </summary>
        private readonly ObservableCollection<Set> FSearches = new ObservableCollection<Set>();
        /// <summary>
        /// Local here stands for every source, so once Local is marked, IsLoaded is true for any
        /// type.
        /// </summary>
        private readonly HashSet<SourceType> FLoaded = new HashSet<SourceType>();
        /// <summary>
        /// Per-type lists are created only when GetSearches(type) is first called, by filtering
        /// FSearches, and Add/RemoveSearch then keep them in step.
        /// </summary>
        private readonly Dictionary<SourceType, ObservableCollection<Set>> FByType = new Dictionary<SourceType, ObservableCollection<Set>>();
        /// <summary>
        /// Every view handed out, paired with its type, so MarkLoaded can refresh each view's
        /// AllItemLoaded flag.
        /// </summary>
        private readonly List<KeyValuePair<SourceType, ReadOnlySearchList>> FViews = new List<KeyValuePair<SourceType, ReadOnlySearchList>>();

        public bool IsAllLoaded => FLoaded.Contains(SourceType.Local);
        public bool IsLoaded(SourceType aType) => IsAllLoaded || FLoaded.Contains(aType);

        public void MarkLoaded(SourceType aType)
        {
            FLoaded.Add(aType);
            // For example, after MarkLoaded(Local), every view reports true, whatever type it was
            // made for.
            foreach (var v in FViews) v.Value.AllItemLoaded = IsLoaded(v.Key);
        }

        public void AddSearch(Set aSet)
        {
            if (FSearches.Contains(aSet)) return;
            FSearches.Add(aSet);
            if (FByType.TryGetValue(aSet.SSourceType, out var l)) l.Add(aSet);
        }

        public void RemoveSearch(Set aSet)
        {
            FSearches.Remove(aSet);
            if (FByType.TryGetValue(aSet.SSourceType, out var l)) l.Remove(aSet);
        }

        /// <summary>All the server's searches (Local: every source).</summary>
        public ReadOnlySearchList GetSearches() => View(SourceType.Local, FSearches);

        public ReadOnlySearchList GetSearches(SourceType aType)
        {
            if (!FByType.TryGetValue(aType, out var l))
                FByType[aType] = l = new ObservableCollection<Set>(FSearches.Where(s => s.SSourceType == aType));
            return View(aType, l);
        }

        private ReadOnlySearchList View(SourceType aType, ObservableCollection<Set> aList)
        {
            // Each call makes and registers a new view over the shared list, so views of one type
            // all see the same items.
            var lView = new ReadOnlySearchList(aList) { AllItemLoaded = IsLoaded(aType) };
            FViews.Add(new KeyValuePair<SourceType, ReadOnlySearchList>(aType, lView));
            return lView;
        }
    }
}
