/*
 * Extends the tree list's focused-node event data with the business objects bound to the old and
 * new nodes, so a handler gets them without looking them up.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ZenmeMex.Common
{
    /// <summary>
    /// 取得Curr and Old Node的立即事件引數物件
    /// </summary>
    public class FocusedTreeNodeChangedEventArgs : FocusedNodeChangedEventArgs
    {
        private object FNodeObject;
        private object FOldNodeObject;

        /// <summary>
        /// 取得舊有的節點綁定的業務邏輯物件
        /// </summary>
        public object OldNodeObject
        {
            get { return FOldNodeObject; }
        }
        /// <summary>
        /// 取得節點綁定的業務邏輯物件
        /// </summary>
        public object NodeObject
        {
            get { return FNodeObject; }
        }

        /// <summary>
        /// The TreeListNode pair goes to the base class; the two objects are stored as given, with
        /// no check on them.
        /// </summary>
        public FocusedTreeNodeChangedEventArgs(TreeListNode oldNode, object oldObj, TreeListNode node, object obj)
            : base(oldNode, node)
        {
            FNodeObject = obj;
            FOldNodeObject = oldObj;
        }
    }

}
