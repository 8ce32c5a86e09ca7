/*
 * Re-raises each contained item's PropertyChanged as the collection's own PropertyChanged, with
 * the collection as sender and the item's property name unchanged. OnCollectionChanged detaches
 * removed items and attaches added ones before raising the base event.
 */
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace ZenmeMex.Common.Foundation.Collections
{
    public class ObservableCollectionEx<T> : ObservableCollection<T> where T : INotifyPropertyChanged
    {
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            Unsubscribe(e.OldItems);
            Subscribe(e.NewItems);
            base.OnCollectionChanged(e);
        }

        /// <summary>
        /// A Reset notification carries no old items, so handlers must be detached here, before the
        /// base clear empties the list.
        /// </summary>
        protected override void ClearItems()
        {
            foreach (T element in this)
                element.PropertyChanged -= ContainedElementChanged;
            base.ClearItems();
        }

        private void Subscribe(IList iList)
        {
            if (iList != null)
                foreach (T element in iList)
                    element.PropertyChanged += ContainedElementChanged;
        }

        private void Unsubscribe(IList iList)
        {
            if (iList != null)
                foreach (T element in iList)
                    element.PropertyChanged -= ContainedElementChanged;
        }

        private void ContainedElementChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e);
        }
    }
}
