/*
 * Keeps a dictionary from each item's ID to the item in step with the observable list, so items
 * can be found by ID as well as by position. OnCollectionChanged raises the base event first and
 * updates the dictionary afterwards, so a CollectionChanged handler that looks an item up by ID
 * still sees the state from before the change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace ZenmeMex.Common.Foundation.Collections
{
    public class ObservableCollectionAndDictionary<T> : ObservableCollection<T> where T : IUniqueID
    {
        private readonly Dictionary<string, T> FDictionaryList = new Dictionary<string, T>();

        public bool ContainsKey(string aID)
        {
            return FDictionaryList.ContainsKey(aID);
        }
        /// <summary>
        /// Throws KeyNotFoundException for an unknown ID; call ContainsKey first when the ID may be
        /// absent.
        /// </summary>
        public T this[string aID]
        {
            get
            {
                return FDictionaryList[aID];
            }
        }

        /// <summary>
        /// base.ClearItems raises a Reset, and the Reset handling below already rebuilds the
        /// dictionary from the now-empty list.
        /// </summary>
        protected override void ClearItems()
        {
            base.ClearItems();
            FDictionaryList.Clear();
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnCollectionChanged(e);

            var oldItems = e.OldItems;
            var newItems = e.NewItems;

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // The indexer overwrites, so a second item with an existing ID silently
                    // replaces the first entry, and removing either item later drops that ID
                    // entirely.
                    foreach (T aResultsData in newItems)
                        FDictionaryList[aResultsData.ID] = aResultsData;
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (T aResultsData in oldItems)
                        FDictionaryList.Remove(aResultsData.ID);
                    break;
                case NotifyCollectionChangedAction.Replace:
                    foreach (T aResultsData in oldItems)
                        FDictionaryList.Remove(aResultsData.ID);
                    foreach (T aResultsData in newItems)
                        FDictionaryList[aResultsData.ID] = aResultsData;
                    break;
                case NotifyCollectionChangedAction.Move:
                    break;
                // A Reset carries no item lists, so the dictionary is rebuilt from Items.
                case NotifyCollectionChangedAction.Reset:
                    FDictionaryList.Clear();
                    foreach (T aResultsData in Items)
                        FDictionaryList[aResultsData.ID] = aResultsData;
                    break;
            }
        }
    }
}
