// Stand-in for DevExpress.XtraEditors.Controls.EditorButtonCollection (DevExpress, not served): the buttons of an
// editor; a change rebuilds the editor's buttons. The buttons a designer adds while the editor initializes replace the
// default one.
using System;
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButtonCollection : Collection<EditorButton>
    {
        internal event EventHandler Changed;

        /// <summary>The button the editor starts with; a designer's AddRange during initialization replaces it.</summary>
        internal EditorButton Default;
        internal bool Initializing;

        public void AddRange(EditorButton[] buttons)
        {
            if (Initializing && Default != null && Remove(Default)) Default = null;
            foreach (EditorButton b in buttons) Add(b);
        }

        protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); Renumber(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Renumber(); }
        protected override void ClearItems() { base.ClearItems(); Renumber(); }

        private void Renumber()
        {
            for (int i = 0; i < Count; i++) this[i].Index = i;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
