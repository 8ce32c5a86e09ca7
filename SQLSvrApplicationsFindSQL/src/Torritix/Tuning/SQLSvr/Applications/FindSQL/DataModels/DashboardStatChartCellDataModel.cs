/*
 * Cell model for a statistic chart. It carries display names, a SQL count, a TotalPercent share
 * and a CellKey, and derives a two-slice pie list from the last two. Setting TotalPercent or
 * CellKey rebuilds DisplayChartPercentList as an Others slice plus a slice labelled with CellKey,
 * as long as CellKey is not null. The two can therefore be set in either order, and the list
 * reflects both once CellKey is present. StatType is also exposed as lowercase text through
 * DisplayStatType.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    using System;
    using System.Collections.Generic;

    using ZenmeMex.SQLSvr.Domain.FindSQL;

    public class DashboardStatChartCellDataModel : DashboardCellBaseDataModel
    {
        #region Constants

        private const string C_Prop_ShortName = "ShortName";
        private const string C_Prop_CellKey = "CellKey";
        private const string C_Prop_DisplayChartPercentList = "DisplayChartPercentList";
        private const string C_Prop_DisplayStatType = "DisplayStatType";
        #endregion

        #region Properties

        public override DashboardCellType CellType
        {
            get
            {
                return DashboardCellType.StatChart;
            }
        }

        public string DisplayStatName
        {
            get
            {
                return FDisplayStatName;
            }
            set
            {
                if (FDisplayStatName != value)
                {
                    FDisplayStatName = value;
                    RaisePropertyChanged(() => DisplayStatName);
                }
            }
        }

        //簡略名字，用在玫瑰圖中心的顯示
        public string ShortName
        {
            get
            {
                return FShortName;
            }
            set
            {
                if (FShortName != value)
                {
                    FShortName = value;
                    RaisePropertyChanged(C_Prop_ShortName);
                }
            }
        }

        /// <summary>
        /// Unlike the other setters, this one raises no notification, so a bound view won't see
        /// later changes.
        /// </summary>
        public string StatName
        {
            get
            {
                return FStatName;
            }
            set
            {
                FStatName = value;
            }
        }

        public int TotalSQL
        {
            get
            {
                return FTotalSQL;
            }
            set
            {
                if (FTotalSQL != value)
                {
                    FTotalSQL = value;
                    RaisePropertyChanged(() => TotalSQL);
                }
            }
        }

        public float TotalPercent
        {
            get
            {
                return FTotalPercent;
            }
            set
            {
                if (FTotalPercent != value)
                {
                    FTotalPercent = value;
                    RaisePropertyChanged(() => TotalPercent);

                    // The rebuild runs after the notification, so listeners see the new
                    // TotalPercent before the new slice list.
                    BuildDisplayPercentList();
                }
            }
        }

        //用在重點顯示圓圈上的顯示內容
        public object CellKey
        {
            get
            {
                return FCellKey;
            }
            set
            {
                // object != compares references, so assigning an equal but separately boxed key
                // still rebuilds the list.
                if (FCellKey != value)
                {
                    FCellKey = value;
                    RaisePropertyChanged(C_Prop_CellKey);

                    BuildDisplayPercentList();
                }
            }
        }

        /// <summary>
        /// A plain List raises no item events. Views only see a new slice set when a new list
        /// instance is assigned, which each rebuild does.
        /// </summary>
        public List<DashboardChartPercentageDataModel> DisplayChartPercentList
        {
            get
            {
                return FDisplayChartPercentList;
            }
            set
            {
                if (FDisplayChartPercentList != value)
                {
                    FDisplayChartPercentList = value;
                    RaisePropertyChanged(C_Prop_DisplayChartPercentList);
                }
            }
        }

        #endregion

        #region Mehods

        private void BuildDisplayPercentList()
        {
            // Without a key there is no label for the second slice, so the current list is left as
            // it was.
            if (CellKey == null)
            {
                return;
            }

            // TotalPercent is treated as a fraction of 1 and rounded to two places. For example,
            // 0.4567 becomes 0.46, giving the key slice 0.46 and Others about 0.54. A value above
            // 1 yields a negative Others share.
            double othersRating = Math.Round((double)FTotalPercent, 2);

            List<DashboardChartPercentageDataModel> tempPercentList = new List<DashboardChartPercentageDataModel>();

            // Others is added first and the keyed slice second, so index 1 is always the slice
            // named by CellKey.
            tempPercentList.AddRange(
                                         new[]
                                         {
                                             new DashboardChartPercentageDataModel()
                                             {
                                                 Argument = "Others",
                                                 Percentage = 1 - othersRating
                                             },
                                             new DashboardChartPercentageDataModel()
                                             {
                                                 Argument = CellKey.ToString(),
                                                 Percentage = othersRating
                                             }
                                         });
            DisplayChartPercentList = tempPercentList;
        }

        #endregion

        #region Fields

        private string FDisplayStatName;
        private string FShortName;
        private string FStatName;
        private int FTotalSQL;
        private float FTotalPercent;
        private object FCellKey;
        private List<DashboardChartPercentageDataModel> FDisplayChartPercentList = null;
        #endregion

        #region Constructors

        public DashboardStatChartCellDataModel()
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// The setter raises DisplayStatType, not StatType, and does so on every assignment, even
        /// of the same value.
        /// </summary>
        public StatisticType StatType
        {
            get
            {
                return FStatType;
            }
            set
            {
                FStatType = value;
                RaisePropertyChanged(C_Prop_DisplayStatType);
            }
        }

        /// <summary>
        /// Gets the display stat type.
        /// </summary>
        public string DisplayStatType
        {
            get
            {
                // Returns the enum member name in lowercase; a value with no named member becomes
                // its number as text.
                return StatType.ToString().ToLower();
            }
        }
        #endregion

        #region Fields

        private StatisticType FStatType;

        #endregion

    }
}
