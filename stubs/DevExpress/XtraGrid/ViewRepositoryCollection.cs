// Stand-in for DevExpress.XtraGrid.ViewRepositoryCollection (DevExpress, not served): the views a grid owns.
using System.Collections.ObjectModel;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        private readonly GridControl FGrid;

        internal ViewRepositoryCollection(GridControl grid) { FGrid = grid; }

        public void AddRange(BaseView[] views) { foreach (BaseView v in views) if (!Contains(v)) Add(v); }

        protected override void InsertItem(int index, BaseView item)
        {
            base.InsertItem(index, item);
            if (item.GridControl == null) item.GridControl = FGrid;
        }
    }
}
