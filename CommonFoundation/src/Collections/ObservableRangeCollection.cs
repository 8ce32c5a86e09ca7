using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace ZenmeMex.Common.Foundation.Collections
{
    /// <summary>
    /// Bulk operations that raise a single Reset event instead of one event per item.
    /// </summary>
    public class ObservableRangeCollection<T> : ObservableCollection<T>
    {
        public ObservableRangeCollection()
        {
        }

        public ObservableRangeCollection(IEnumerable<T> collection)
            : base(collection)
        {
        }

        /// <summary>
        /// Adds the elements of the specified collection to the end of the ObservableRangeCollection(Of T).
        /// </summary>
        public void AddRange(IEnumerable<T> collection)
        {
            // A null argument throws before any change is made. A failure partway through the loop
            // leaves the added items in place with no event raised.
            if (collection == null)
                throw new ArgumentNullException(rcCommonFoundation.Collection);

            foreach (var i in collection)
                Items.Add(i);

            // A Reset is sent because many UI collection views reject Add events that carry
            // several items.
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Adds the elements of the specified collection to the specific index of ObservableRangeCollection(Of T).
        /// </summary>
        public void AddRange(int index, IEnumerable<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException(rcCommonFoundation.Collection);

            // Items keep their source order. For example, inserting [a, b] at 1 into [x, y] gives
            // [x, a, b, y].
            var i = index;
            foreach (var item in collection)
            {
                Items.Insert(i, item);
                i++;
            }

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Removes the first occurence of each item in the specified collection from ObservableRangeCollection(Of T).
        /// </summary>
        public void RemoveRange(IEnumerable<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException(rcCommonFoundation.Collection);

            // Items that are not present are skipped silently. Each removes at most one match.
            foreach (var i in collection)
                Items.Remove(i);

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Clears the current collection and replaces it with the specified item.
        /// </summary>
       public void Replace(T item)
        {
            ReplaceRange(new T[] { item });
        }

        /// <summary>
        /// Clears the current collection and replaces it with the specified collection.
        /// </summary>
        public void ReplaceRange(IEnumerable<T> collection)
        {
            if (collection == null)
                throw new ArgumentNullException(rcCommonFoundation.Collection);

            // Clears without an event, so subscribers see a single Reset for the whole swap.
            Items.Clear();
            foreach (var i in collection)
                Items.Add(i);

            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
