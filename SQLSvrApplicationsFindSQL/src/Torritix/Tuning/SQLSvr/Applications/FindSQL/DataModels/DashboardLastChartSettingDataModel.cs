/*
 * Extends the stat chart cell with three chart settings: a ChartTopNSettingMode and two double
 * percentages. CellType, CellKey, TotalPercent and the two-slice pie list come unchanged from the
 * base class. The setters here only store their value and raise PropertyChanged under the matching
 * constant when it differs.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    using ZenmeMex.SQLSvr.Domain.FindSQL;

    //最後用於顯示分析報告圖表的配置選項
    public class DashboardLastChartSettingDataModel : DashboardStatChartCellDataModel
    {
        #region Constants

        /// <summary>
        /// Each constant must equal its property's name for bindings to pick up the notification.
        /// </summary>
        private const string C_Prop_ConsumptionType = "ConsumptionType";
        private const string C_Prop_TopNPercentage = "TopNPercentage";
        private const string C_Prop_ConsumptionPercentage = "ConsumptionPercentage";
        #endregion

        #region Properties

        public ChartTopNSettingMode ConsumptionType
        {
            get
            {
                return FConsumptionType;
            }
            set
            {
                if (FConsumptionType != value)
                {
                    FConsumptionType = value;
                    RaisePropertyChanged(C_Prop_ConsumptionType);
                }
            }
        }

        public double TopNPercentage
        {
            get
            {
                return FTopNPercentage;
            }
            set
            {
                if (FTopNPercentage != value)
                {
                    FTopNPercentage = value;
                    RaisePropertyChanged(C_Prop_TopNPercentage);
                }
            }
        }

        public double ConsumptionPercentage
        {
            get
            {
                return FConsumptionPercentage;
            }
            set
            {
                // This is an exact double comparison, so any nonzero difference, however small,
                // counts as a change.
                if (FConsumptionPercentage != value)
                {
                    FConsumptionPercentage = value;
                    RaisePropertyChanged(C_Prop_ConsumptionPercentage);
                }
            }
        }
        #endregion

        #region Fields

        /// <summary>
        /// Until set, the mode holds the enum's zero value and both percentages are 0.0; no
        /// constructor here fills them.
        /// </summary>
        private ChartTopNSettingMode FConsumptionType;
        private double FTopNPercentage;
        private double FConsumptionPercentage;

        #endregion

        #region Constructors

        public DashboardLastChartSettingDataModel()
        {
        }
        #endregion
    }
}
