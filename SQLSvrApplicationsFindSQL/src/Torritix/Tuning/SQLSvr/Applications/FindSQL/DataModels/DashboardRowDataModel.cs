/*
 * Wraps a DashboardRowModel for a dashboard row. IsExpanded and RowKey pass through to the wrapped
 * Row, while Header, Description and LastViewObject are plain notifying values, and CellSources
 * holds the row's cells. A weak PropertyChanged subscription on the cell collection lets the row
 * recompute HighlightedObject. It takes either the first hovered cell or the first cell that
 * itself reports a highlighted object, such as a hovered pie slice. Every setter raises only on an
 * actual change, compared by reference for object-typed values.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    using System;
    using System.ComponentModel;

    using ZenmeMex.Common.Foundation.Collections;
    using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

    //Row的數據模型
    public class DashboardRowDataModel : ClickItemDataModel
    {
        #region Constants

        private const string C_Prop_HighlightedObject = "HighlightedObject";
        private const string C_Prop_LastViewObject = "LastViewObject";
        private const string C_Prop_Header = "Header";
        private const string C_Prop_Description = "Description";
        private const string C_Prop_IsExpanded = "IsExpanded";
        private const string C_Prop_RowKey = "RowKey";
        private const string C_Prop_Row = "Row";
        #endregion

        #region Constructors

        /// <summary>
        /// An empty row model keeps the pass-through getters from reading a null Row.
        /// </summary>
        public DashboardRowDataModel()
        {
            Row = new DashboardRowModel();
        }

        public DashboardRowDataModel(DashboardRowModel aRow)
        {
            // Null is refused because IsExpanded and RowKey dereference Row.
            if (aRow == null)
            {
                throw new ArgumentNullException("aRow");
            }

            Row = aRow;
        }
        #endregion

        #region Properties

        //這一行的數據
        public ObservableCollectionEx<DashboardCellBaseDataModel> CellSources
        {
            get
            {
                return FCellSources;
            }
            set
            {
                if (FCellSources != value)
                {
                    // The old collection is detached before replacement so only the current cells
                    // drive the highlight.
                    if (FCellSources != null)
                    {
                        RemoveWeakEventListener(FCellSources, FCellSources_PropertyChanged);
                    }

                    FCellSources = value;
                    if (FCellSources != null)
                    {
                        AddWeakEventListener(FCellSources, FCellSources_PropertyChanged);
                    }

                    RaisePropertyChanged(() => CellSources);
                }
            }
        }

        /// <summary>
        /// Both branches reset HighlightedObject to null and take the first match in collection
        /// order. With two hovered cells the earlier one wins, and with none the highlight stays
        /// null.
        /// </summary>
        private void FCellSources_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsMouseOver")
            {
                //由於其他的標記已不可用，所以此處需要遍歷所有的記錄
                if (FCellSources != null)
                {
                    HighlightedObject = null;
                    foreach (DashboardCellBaseDataModel item in FCellSources)
                    {
                        if (item.IsMouseOver)
                        {
                            HighlightedObject = item;
                            break;
                        }
                    }
                }
            }
            else if (e.PropertyName == C_Prop_HighlightedObject)
            {
                HighlightedObject = null;
                foreach (DashboardCellBaseDataModel item in FCellSources)
                {
                    if (item.HighlightedObject != null)
                    {
                        HighlightedObject = item.HighlightedObject;
                        break;
                    }
                }
            }
        }

        //鼠標在這一行上掠過時將會改變這個值
        public object HighlightedObject
        {
            get
            {
                return FHighlightedObject;
            }
            set
            {
                // This compares object references, so assigning the same instance again raises
                // nothing, but an equal boxed value is a new instance and raises again.
                if (FHighlightedObject != value)
                {
                    FHighlightedObject = value;
                    RaisePropertyChanged(C_Prop_HighlightedObject);
                }
            }
        }

        //最後一次建諠在這個行上的對象
        public object LastViewObject
        {
            get
            {
                return FLastViewObject;
            }
            set
            {
                // This class never assigns LastViewObject itself; it only stores and announces it.
                if (FLastViewObject != value)
                {
                    FLastViewObject = value;
                    RaisePropertyChanged(C_Prop_LastViewObject);
                }
            }
        }

        //行標題
        public string Header
        {
            get
            {
                return FHeader;
            }
            set
            {
                if (FHeader != value)
                {
                    FHeader = value;
                    RaisePropertyChanged(C_Prop_Header);
                }
            }
        }

        //行描述
        public string Description
        {
            get
            {
                return FDescription;
            }
            set
            {
                if (FDescription != value)
                {
                    FDescription = value;
                    RaisePropertyChanged(C_Prop_Description);
                }
            }
        }

        //判定行是否展開
        public bool IsExpanded
        {
            get
            {
                return Row.IsExpanded;
            }
            set
            {
                if (Row.IsExpanded != value)
                {
                    Row.IsExpanded = value;
                    RaisePropertyChanged(C_Prop_IsExpanded);
                }
            }
        }

        //行的key與標題有一定的區別
        public object RowKey
        {
            get
            {
                return Row.RowKey;
            }
            set
            {
                // Both sides are object, so != compares references. Boxing the same number twice,
                // say 5 and 5, counts as a change and is written and raised.
                if (Row.RowKey != value)
                {
                    Row.RowKey = value;
                    RaisePropertyChanged(C_Prop_RowKey);
                }
            }
        }

        public DashboardRowModel Row
        {
            get
            {
                return FRow;
            }
            set
            {
                // Swapping Row leaves CellSources, Header and Description as they are; it only
                // re-announces the two properties that read through Row.
                if (FRow != value)
                {
                    FRow = value;
                    RaisePropertyChanged(C_Prop_Row);
                    RaisePropertyChanged(C_Prop_IsExpanded);
                    RaisePropertyChanged(C_Prop_RowKey);
                }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Null until assigned, so the row has no cells and no highlight handling until CellSources
        /// is set.
        /// </summary>
        private ObservableCollectionEx<DashboardCellBaseDataModel> FCellSources = null;
        private object FHighlightedObject = null;
        private object FLastViewObject = null;
        private string FHeader = null;
        private string FDescription = null;
        private DashboardRowModel FRow = null;

        #endregion
    }
}
