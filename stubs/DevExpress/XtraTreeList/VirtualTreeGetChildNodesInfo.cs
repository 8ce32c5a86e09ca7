// Stand-in for DevExpress.XtraTreeList.VirtualTreeGetChildNodesInfo (DevExpress, not served): asks for a data object's
// children.
using System.Collections;

namespace DevExpress.XtraTreeList
{
    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object node) { Node = node; }

        public object Node { get; private set; }
        public IList Children { get; set; }
    }
}
