/*
 * Models one node of a tree that carries a name, a type value and a data value, and links both to
 * its own child list and to the list that holds it. Each node builds its own DataNodes child list
 * and sets itself as that list's Parent, so items later inserted there point back to it. Property
 * setters skip unchanged values and otherwise call OnChanged, which asks the owning list to reset
 * this item so bound views refresh. Equality compares Name and Type only, never Data.
 */
using System;
using System.ComponentModel;

namespace ZenmeMex.Common
{
    /// <summary>
    /// 樹型基礎類(物建支撐類)
    /// </summary>
    public class DataNode<TType, TData>
    {
        private string FName;
        private TData FData;
        private TType FType;
        /// <summary>
        /// Set by DataNodes.InsertItem; it stays null for a node not yet added to any list, and
        /// OnChanged then does nothing.
        /// </summary>
        private DataNodes<TType, TData> FOwnerNodes;        //節點本身的父節點清單
        private DataNodes<TType, TData> FNodes;             //本物件的子清單節點
        private DataNode<TType, TData> FParent;             //本物件自身的父物件
        /// <summary>
        /// Stored on its own and not derived from the count of FNodes, so it must be kept in step
        /// by whoever fills the child list.
        /// </summary>
        private Boolean FHasChildren;                       //是否有子類      

        //以下常量定義，供XTreeView的 ColumnTitle 對齊呼叫用
        public const string C_PropertyName_Name = "Name";
        public const string C_PropertyName_Type = "Type";
        public const string C_PropertyName_Data = "Data";

        /// <summary>
        /// 取得本物件的父節點清單物件
        /// </summary>
        [Browsable(false)]
        public DataNodes<TType, TData> OwnerNodes
        {
            get { return FOwnerNodes; }
            set { FOwnerNodes = value; }
        }
        /// <summary>
        /// 取得或設定本物件的Item子物件清單
        /// </summary>
        [Browsable(false)]
        public DataNodes<TType, TData> Nodes
        {
            get { return FNodes; }
        }
        /// <summary>
        /// 取得上一層父物件
        /// </summary>
        [Browsable(false)]
        public DataNode<TType, TData> Parent
        {
            get { return FParent; }
            set { FParent = value; }
        }
        /// <summary>
        /// 取得或設定本物件的顯示名稱
        /// </summary>
        public string Name { get { return FName; } set { if (FName == value) return; FName = value; OnChanged(); } }
        /// <summary>
        /// 取得或設定本物件攜帶的資料
        /// </summary>
        public TData Data { get { return FData; } set { if (Data != null) if (Data.Equals(value)) return; FData = value; OnChanged(); } }
        /// <summary>
        /// 取得或設定本物件的通用物件型別資訊
        /// </summary>
        public TType Type { get { return FType; } set { if (Type != null) if (Type.Equals(value)) return; FType = value; OnChanged(); } }
        /// <summary>
        /// 取得或設定本Node是否有子
        /// </summary>
        public Boolean HasChildren { get { return FHasChildren; } set { if (FHasChildren == value) return; FHasChildren = value; OnChanged(); } }

        #region 建構函式
        /// <summary>
        /// 預設建構函式
        /// </summary>
        public DataNode() : base()
        {
            FOwnerNodes = null;
            FName = "";
            FData = default(TData);
            FType = default(TType);
            // CreateNodesObject is virtual, so a subclass can supply its own list type; it runs
            // here, before any derived constructor body has set its fields.
            FNodes = CreateNodesObject();
            // Linking the list back to this node makes DataNodes.InsertItem give every child added
            // later this node as Parent.
            FNodes.Parent = this;
        }

        /// <summary>
        /// 帶值的建構函式，供自身建立實體時被呼叫
        /// </summary>
        public DataNode(String aName, TType aType, TData aData)
            : this()
        {
            // Fields are written directly rather than through the setters, so no OnChanged
            // notification fires during construction.
            FName = aName;
            FData = aData;
            FType = aType;
        }

        /// <summary>
        /// 帶值的建構函式，以指定的子節點清單建立節點
        /// </summary>
        public DataNode(DataNodes<TType, TData> aNodes, String aName, TType aType, TData aData)
            : this(aName, aType, aData)
        {
            // Replaces the list built by the default constructor and links the given list back to
            // this node, so items inserted into it get this node as Parent.
            FNodes = aNodes;
            // A null list is kept as given, which leaves Nodes null for this node.
            if (FNodes != null)
                FNodes.Parent = this;
        }

        /// <summary>
        /// 建立一個子Nodes清單時呼叫的虛方法
        /// </summary>
        protected virtual DataNodes<TType, TData> CreateNodesObject()
        {
            return new DataNodes<TType, TData>();
        }
        #endregion

        /// <summary>
        /// 判斷參數物件是否為TType預設值，true表示參數物件是TType預設值
        /// </summary>
        private Boolean IsDefaultType(TType aType)
        {
            TType lDefaultObj;

            lDefaultObj = default(TType);

            // For a reference TType the default is null, so this returns false for every argument,
            // null included; only value types can match, e.g. with TType int an argument of 0
            // returns true.
            if ((lDefaultObj != null) && (lDefaultObj.Equals(aType)))
                return true;

            return false;
        }

        /// <summary>
        /// 轉換成TType物件，引數物件不是TType時傳回預設值
        /// </summary>
        public virtual TType ConvertToType(Object aObj)
        {
            TType lType;
            lType = default(TType);
            // The is test already fails on null, so a null or wrongly typed argument yields the
            // default; with TType int, passing the string "5" gives 0.
            if ((aObj is TType) && (aObj != null))
                lType = (TType)aObj;

            return lType;
        }

        /// <summary>
        /// 轉換成TData物件，引數物件不是TData時傳回預設值
        /// </summary>
        public virtual TData ConvertToData(Object aObj)
        {
            TData lData;
            lData = default(TData);
            // Same rule as ConvertToType: with TData string, passing an int 5 gives null.
            if ((aObj is TData) && (aObj != null))
                lData = (TData)aObj;

            return lData;
        }

        /// <summary>
        /// 參數改變，需要觸發一次正在觀察物件的改變
        /// </summary>
        private void OnChanged()
        {
            // A node that is in no list has nobody to notify.
            if (OwnerNodes == null)
                return;

            int lIndex;
            // IndexOf relies on the overridden Equals, so it finds the first item with the same
            // Name and Type, which need not be this very instance; ResetItem then raises an
            // item-changed notification for that index.
            lIndex = OwnerNodes.IndexOf(this);
            OwnerNodes.ResetItem(lIndex);
        }

        /// <summary>
        /// 節點是否相等的判斷，用在初始化樹結構專案列表時判斷
        /// </summary>
        public override bool Equals(object obj)
        {
            Boolean lRtn;
            lRtn = false;
            // A match needs an equal Name and a Type equal by object.Equals, which also covers
            // null Types, e.g. nodes ("A", 1, x) and ("A", 1, y) are equal whatever their Data or
            // place in the tree.
            if (obj is DataNode<TType, TData>)
            {
                DataNode<TType, TData> lDataNode;
                lDataNode = obj as DataNode<TType, TData>;
                if (lDataNode != null)
                    if (lDataNode.Name == this.Name)
                        if (object.Equals(lDataNode.Type, this.Type))
                            lRtn = true;
            }
            return lRtn;
        }
        /// <summary>
        /// 如果一個物件判斷是否相等，一個物件產生一個歸一化的編碼，C#要求這2個函式必須成對覆蓋
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// 獲得物件顯示的字串，方便Trace觀察
        /// </summary>
        public override string ToString()
        {
            // An unnamed node shows as an empty string.
            return Name;
        }
    }
}
