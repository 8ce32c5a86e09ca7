// Written from 012's callers (Find SQL's own domain): only the members they use.
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ZenmeMex.SQLSvr.Domain.FindSQL.Models
{
    /// <summary>A read-only view of searches that tells (and notifies) when all of them have been loaded.</summary>
    public class ReadOnlySearchList : ReadOnlyObservableCollection<Set>
    {
        private bool FAllItemLoaded;

        public ReadOnlySearchList(ObservableCollection<Set> aList) : base(aList)
        {
        }

        public bool AllItemLoaded
        {
            get { return FAllItemLoaded; }
            set
            {
                if (FAllItemLoaded == value) return;
                FAllItemLoaded = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(AllItemLoaded)));
            }
        }
    }
}
