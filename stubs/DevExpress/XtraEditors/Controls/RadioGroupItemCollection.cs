// Stand-in for DevExpress.XtraEditors.Controls.RadioGroupItemCollection (DevExpress, not served); a change rebuilds
// the group's buttons.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class RadioGroupItemCollection : Collection<RadioGroupItem>
    {
        internal event EventHandler Changed;
        public event System.ComponentModel.CollectionChangeEventHandler CollectionChanged;

        private void OnChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
            CollectionChanged?.Invoke(this, new System.ComponentModel.CollectionChangeEventArgs(System.ComponentModel.CollectionChangeAction.Refresh, null));
        }

        public void AddRange(RadioGroupItem[] items) { foreach (RadioGroupItem i in items) Add(i); }

        /// <summary>Index of the first item whose Value equals value; -1 when none.</summary>
        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < Count; i++) if (Equals(this[i].Value, value)) return i;
            return -1;
        }

        protected override void InsertItem(int index, RadioGroupItem item) { base.InsertItem(index, item); OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); OnChanged(); }
    }
}
