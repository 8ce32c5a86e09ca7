// Stand-in for DevExpress.XtraGrid.StyleFormatConditionCollection (DevExpress, not served): a grid view's format
// conditions; changing it redraws the view.
using System.Collections.ObjectModel;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class StyleFormatConditionCollection : Collection<StyleFormatCondition>
    {
        private readonly BaseView FView;

        internal StyleFormatConditionCollection(BaseView view) { FView = view; }

        public void AddRange(StyleFormatCondition[] conditions) { foreach (StyleFormatCondition c in conditions) Add(c); }

        protected override void InsertItem(int index, StyleFormatCondition item) { base.InsertItem(index, item); FView.Invalidate(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); FView.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); FView.Invalidate(); }
    }
}
