/*
 * Pie chart cell that owns the list of slices and turns slice hover changes into the cell's
 * HighlightedObject. Assigning DisplayChartPercentList moves a weak PropertyChanged subscription
 * from the old list to the new one. The handler then rescans the slices whenever an IsMouseOver
 * notification arrives.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    using System.ComponentModel;

    using ZenmeMex.Common.Foundation.Collections;
    using ZenmeMex.SQLSvr.Domain.FindSQL;

    //圓餅圖單元格的數據模型
    public class DashboardPieChartCellDataModel : DashboardCellBaseDataModel
    {
        #region Constants

        //圓餅圖單元格的數據集合
        private const string C_Prop_DisplayChartPercentList = "DisplayChartPercentList";

        #endregion

        #region Properties

        public override DashboardCellType CellType
        {
            get
            {
                return DashboardCellType.PieChart;
            }
        }

        public ObservableCollectionEx<DashboardChartPercentageDataModel> DisplayChartPercentList
        {
            get
            {
                return FDisplayChartPercentList;
            }
            set
            {
                if (FDisplayChartPercentList != value)
                {
                    // Unsubscribing first means a replaced list can no longer change this cell's
                    // highlight.
                    if (FDisplayChartPercentList != null)
                    {
                        RemoveWeakEventListener(FDisplayChartPercentList, FDisplayChartPercentList_PropertyChanged);
                    }

                    FDisplayChartPercentList = value;

                    if (FDisplayChartPercentList != null)
                    {
                        AddWeakEventListener(FDisplayChartPercentList, FDisplayChartPercentList_PropertyChanged);
                    }

                    RaisePropertyChanged(C_Prop_DisplayChartPercentList);
                }
            }
        }

        /// <summary>
        /// Example with slices A and B, where A is highlighted and its IsMouseOver turns false: A
        /// matches the highlight and clears it, and B is not hovered, so HighlightedObject ends
        /// null. If B had been hovered, the loop would set it and stop there.
        /// </summary>
        private void FDisplayChartPercentList_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            //傳遞鼠標掠過事件
            if (e.PropertyName == "IsMouseOver")
            {
                if (FDisplayChartPercentList != null)
                {
                    foreach (DashboardChartPercentageDataModel item in FDisplayChartPercentList)
                    {
                        // Clearing before the hover test lets an item that is still hovered be set
                        // again just below, while one that is not drops out.
                        if (HighlightedObject != null && HighlightedObject.Equals(item))
                        {
                            HighlightedObject = null;
                        }

                        if (item.IsMouseOver)
                        {
                            HighlightedObject = item;
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region Fields

        private ObservableCollectionEx<DashboardChartPercentageDataModel> FDisplayChartPercentList = null;

        #endregion

        #region constructors

        public DashboardPieChartCellDataModel()
        {
        }
        #endregion
    }
}
