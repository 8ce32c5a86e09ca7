/*
 * ObservableCollection that can hold back per-item Remove notifications between BeginDelete and
 * EndDelete. EndDelete then raises a single Reset, so listeners refresh once after a batch of
 * removals; other actions are always raised.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace ZenmeMex.Common.Foundation.Utils
{
    /// <summary>
    /// 提供批次操作Collection時只能刪除一次/全部刪除的功能，提高效率。
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class CommonObservableCollection<T> : ObservableCollection<T>
    {
        /// <summary>
        /// Set by BeginDelete and cleared by EndDelete.
        /// </summary>
        private bool FIsBeginDeleteing;

        public void BeginDelete()
        {
            FIsBeginDeleteing = true;
        }

        public void EndDelete()
        {
            FIsBeginDeleteing = false;

            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // While deleting, Remove events are held back unless the removal left the
                // collection empty. The removal that empties it is still reported.
                if (FIsBeginDeleteing == false || base.Count == 0)
                {
                    base.OnCollectionChanged(e);
                }
            }
            else
            {
                base.OnCollectionChanged(e);
            }
        }
    }
}
