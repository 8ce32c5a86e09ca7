// Stand-in for System.Waf's weak event listeners (WeakEventHelper, and the AddWeakEventListener /
// RemoveWeakEventListener of Controller and DataModel): the source holds only a relay that reaches the handler
// through a WeakReference; this helper holds the handler, so the listener lives as long as its owner and a
// long-lived source does not keep the owner alive. A relay whose handler is gone unhooks itself.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace System.Waf.Applications
{
    public sealed class WeakEventHelper
    {
        private readonly List<Entry> FEntries = new List<Entry>();

        public void AddWeakEventListener(INotifyPropertyChanged source, PropertyChangedEventHandler handler)
        {
            var weak = new WeakReference(handler);
            PropertyChangedEventHandler relay = null;
            relay = (s, e) =>
            {
                if (weak.Target is PropertyChangedEventHandler h) h(s, e);
                else source.PropertyChanged -= relay;
            };
            source.PropertyChanged += relay;
            FEntries.Add(new Entry(source, handler, () => source.PropertyChanged -= relay));
        }

        public void AddWeakEventListener(INotifyCollectionChanged source, NotifyCollectionChangedEventHandler handler)
        {
            var weak = new WeakReference(handler);
            NotifyCollectionChangedEventHandler relay = null;
            relay = (s, e) =>
            {
                if (weak.Target is NotifyCollectionChangedEventHandler h) h(s, e);
                else source.CollectionChanged -= relay;
            };
            source.CollectionChanged += relay;
            FEntries.Add(new Entry(source, handler, () => source.CollectionChanged -= relay));
        }

        public void RemoveWeakEventListener(INotifyPropertyChanged source, PropertyChangedEventHandler handler)
        {
            Remove(source, handler);
        }

        public void RemoveWeakEventListener(INotifyCollectionChanged source, NotifyCollectionChangedEventHandler handler)
        {
            Remove(source, handler);
        }

        /// <summary>Unhooks every listener added here.</summary>
        public void Clear()
        {
            foreach (var entry in FEntries) entry.Detach();
            FEntries.Clear();
        }

        private void Remove(object source, Delegate handler)
        {
            int index = FEntries.FindLastIndex(e => ReferenceEquals(e.Source, source) && Equals(e.Handler, handler));
            if (index < 0) return;
            FEntries[index].Detach();
            FEntries.RemoveAt(index);
        }

        private sealed class Entry
        {
            public readonly object Source;
            public readonly Delegate Handler;
            public readonly Action Detach;

            public Entry(object source, Delegate handler, Action detach)
            {
                Source = source;
                Handler = handler;
                Detach = detach;
            }
        }
    }
}
