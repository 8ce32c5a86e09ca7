// Stand-in for DevExpress.XtraGrid.GridLevelNode (DevExpress, not served): a level of a grid's master-detail tree (the
// relation name whose rows a detail view shows); the stand-in grid keeps the levels but shows the main view only.
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridLevelNode
    {
        public GridLevelNode() { Nodes = new GridLevelNodeCollection(this); }

        public string RelationName { get; set; } = string.Empty;
        public BaseView LevelTemplate { get; set; }
        public GridLevelNode Parent { get; internal set; }
        public GridLevelNodeCollection Nodes { get; private set; }
    }
}
