// Stand-in for DevExpress.XtraGrid.GridLevelNodeCollection (DevExpress, not served): the child levels of a level.
using System.Collections.ObjectModel;

namespace DevExpress.XtraGrid
{
    public class GridLevelNodeCollection : Collection<GridLevelNode>
    {
        private readonly GridLevelNode FOwner;

        internal GridLevelNodeCollection(GridLevelNode owner) { FOwner = owner; }

        public void AddRange(GridLevelNode[] nodes) { foreach (GridLevelNode n in nodes) Add(n); }

        protected override void InsertItem(int index, GridLevelNode item) { item.Parent = FOwner; base.InsertItem(index, item); }
    }
}
