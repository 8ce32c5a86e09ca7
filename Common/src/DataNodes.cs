/*
 * Holds the children of one DataNode as a BindingList and also feeds a DevExpress TreeList in
 * virtual mode. Inserting an item stamps it with this list as OwnerNodes and with this list's
 * Parent as its parent node, then raises OnInsertItem. The tree control asks for child lists and
 * cell values through the IVirtualTreeListData methods, which forward to protected virtual
 * handlers that map column field names to the node's Name, Type or Data.
 */
using System.ComponentModel;
using System;
using DevExpress.XtraTreeList;

namespace ZenmeMex.Common
{
    /// <summary>
    /// 專案清單
    /// </summary>
    public class DataNodes<TType, TData> : BindingList<DataNode<TType, TData>>, TreeList.IVirtualTreeListData
    {
        /// <summary>
        /// 新增節點的委託
        /// </summary>
        public delegate void delegate_InsertItem(DataNode<TType, TData> item);
        /// <summary>
        /// Set by the owning DataNode's constructors; for a list created on its own it stays null,
        /// and inserted items then get a null Parent.
        /// </summary>
        DataNode<TType, TData> FParent;

        /// <summary>
        /// 新增項目的處理
        /// </summary>
        public event delegate_InsertItem OnInsertItem;

        /// <summary>
        /// 取得或設定本Nodes所歸屬的父類節點
        /// </summary>
        [Browsable(false)]
        public DataNode<TType, TData> Parent
        {
            get { return FParent; }
            set { FParent = value; }
        }

        /// <summary>
        /// 增加專案節點
        /// </summary>
        protected override void InsertItem(int index, DataNode<TType, TData> item)
        {
            // Both links are set before base.InsertItem, so ListChanged handlers raised by the
            // base already see a fully linked node.
            item.OwnerNodes = this;
            item.Parent = this.Parent;

            base.InsertItem(index, item);

            // Raised after the item is in the list, so a handler can already find it by index.
            if (OnInsertItem != null)
                OnInsertItem(item);
        }

        #region IVirtualTreeListData 介面實現

        //	使用虛擬樹，必須從業務物件派生自IVirtualTreeListData子介面實現方法

        /// <summary>
        /// 虛方法，獲取指定的子節點物件
        /// </summary>
        protected virtual void OnVirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            DataNode<TType, TData> lDataNode;

            // Every child list is itself a DataNodes, so for the next level the tree calls back
            // into this same interface.
            lDataNode = info.Node as DataNode<TType, TData>;

            // 在樹結構的管理時，靠此節點暴露的業務物件，遞迴的向下獲取下級資料
            info.Children = lDataNode.Nodes;
        }

        void TreeList.IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
        {
            OnVirtualTreeGetChildNodes(info);
        }

        /// <summary>
        /// 虛方法，獲取節點的屬性值
        /// </summary>
        protected virtual void OnVirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            DataNode<TType, TData> lDataNode;
            String lFieldName;

            lDataNode = info.Node as DataNode<TType, TData>;
            lFieldName = info.Column.FieldName;

            // A column whose FieldName matches none of the three constants leaves CellData
            // untouched.
            switch (lFieldName)
            {
                case DataNode<TType, TData>.C_PropertyName_Name:
                    info.CellData = lDataNode.Name;
                    break;
                case DataNode<TType, TData>.C_PropertyName_Type:
                    info.CellData = lDataNode.Type;
                    break;
                case DataNode<TType, TData>.C_PropertyName_Data:
                    info.CellData = lDataNode.Data;
                    break;
            }
        }

        /// <summary>
        /// 介面實現，獲取節點的屬性值
        /// </summary>
        void TreeList.IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
        {
            OnVirtualTreeGetCellValue(info);
        }

        /// <summary>
        /// 介面實現，設定節點的屬性值
        /// </summary>
        void TreeList.IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
        {
            OnVirtualTreeSetCellValue(info);
        }

        /// <summary>
        /// 虛方法，設定節點的屬性值
        /// </summary>
        protected virtual void OnVirtualTreeSetCellValue(DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo info)
        {
            DataNode<TType, TData> lDataNode;
            String lFieldName;

            lDataNode = info.Node as DataNode<TType, TData>;
            lFieldName = info.Column.FieldName;

            switch (lFieldName)
            {
                case DataNode<TType, TData>.C_PropertyName_Name:
                    // Name is cast directly, while Type and Data pass through the node's Convert
                    // methods, which turn a wrongly typed value into the default, e.g. text
                    // entered in an int Type column becomes 0; each assignment goes through a
                    // setter, so the owning list is notified when the value changes.
                    lDataNode.Name = (String)info.NewCellData;
                    break;
                case DataNode<TType, TData>.C_PropertyName_Type:
                    lDataNode.Type = lDataNode.ConvertToType(info.NewCellData);
                    break;
                case DataNode<TType, TData>.C_PropertyName_Data:
                    lDataNode.Data = lDataNode.ConvertToData(info.NewCellData);
                    break;
            }
        }

        #endregion
    }
}
