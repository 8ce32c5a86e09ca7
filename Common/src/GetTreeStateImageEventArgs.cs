/*
 * Adds the object bound to a tree node to the state-image event data, so a handler can choose the
 * node's state image from that object.
 */
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;

namespace ZenmeMex.Common
{
    /// <summary>
    /// 取得Image Check的立即事件引數物件
    /// </summary>
    public class GetTreeStateImageEventArgs : GetStateImageEventArgs
    {
        private object FNodeObject;

        /// <summary>
        /// 取得節點綁定的物件。也就是節點的外觀顯示資料
        /// </summary>
        public object NodeObject
        {
            get { return FNodeObject; }
        }

        public GetTreeStateImageEventArgs(object obj, TreeListNode node, int nodeImageIndex)
            : base(node, nodeImageIndex)
        {
            FNodeObject = obj;
        }
    }
}
