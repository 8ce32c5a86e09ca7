// Stand-in for System.Waf.Applications.SynchronizingCollection<T, TOriginal>: an observable list of T made from a
// source list of TOriginal by a factory, kept in step with the source (add, remove, replace, move, reset) while the
// source reports its changes. The source holds it weakly only, so a long-lived source doesn't keep it alive.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace System.Waf.Applications
{
    public class SynchronizingCollection<T, TOriginal> : ObservableCollection<T>
    {
        private readonly IEnumerable<TOriginal> FOriginal;
        private readonly Func<TOriginal, T> FFactory;
        private readonly WeakEventHelper FWeakEvents = new WeakEventHelper();

        public SynchronizingCollection(IEnumerable<TOriginal> originalCollection, Func<TOriginal, T> factory)
        {
            FOriginal = originalCollection ?? throw new ArgumentNullException(nameof(originalCollection));
            FFactory = factory ?? throw new ArgumentNullException(nameof(factory));
            foreach (var item in FOriginal) Add(FFactory(item));
            if (FOriginal is INotifyCollectionChanged notifying)
                FWeakEvents.AddWeakEventListener(notifying, OriginalCollectionChanged);
        }

        private void OriginalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0:
                    for (int i = 0; i < e.NewItems.Count; i++)
                        Insert(e.NewStartingIndex + i, FFactory((TOriginal)e.NewItems[i]));
                    break;
                case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0:
                    for (int i = 0; i < e.OldItems.Count; i++) RemoveAt(e.OldStartingIndex);
                    break;
                case NotifyCollectionChangedAction.Replace when e.NewStartingIndex >= 0:
                    for (int i = 0; i < e.NewItems.Count; i++)
                        this[e.NewStartingIndex + i] = FFactory((TOriginal)e.NewItems[i]);
                    break;
                case NotifyCollectionChangedAction.Move when e.OldStartingIndex >= 0 && e.NewItems.Count == 1:
                    Move(e.OldStartingIndex, e.NewStartingIndex);
                    break;
                default:
                    // Reset, or a change without positions: rebuild from the source.
                    ClearItems();
                    foreach (var item in FOriginal.ToList()) Add(FFactory(item));
                    break;
            }
        }
    }
}
