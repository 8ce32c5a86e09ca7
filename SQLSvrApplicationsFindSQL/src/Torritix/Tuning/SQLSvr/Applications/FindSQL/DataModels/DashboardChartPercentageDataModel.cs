/*
 * Holds one slice of a pie chart: a numeric Percentage, the Argument label drawn around the chart,
 * and an IsMouseOver flag. Each setter stores the value and raises PropertyChanged with the
 * matching constant only when the value actually differs, so assigning the same value again raises
 * nothing.
 */
namespace ZenmeMex.SQLSvr.Applications.FindSQL.DataModels
{
    using ZenmeMex.SQLSvr.Domain.FindSQL;

    //玫瑰圖中的數據項
    public class DashboardChartPercentageDataModel : DashboardCellBaseDataModel
    {
        #region Constants

        /// <summary>
        /// These strings must equal the property names. The pie chart cell reacts to the literal
        /// "IsMouseOver", so renaming either side quietly stops hover tracking.
        /// </summary>
        private const string C_Prop_Percentage = "Percentage";
        private const string C_Prop_Argument = "Argument";
        private const string C_Prop_IsMouseOver = "IsMouseOver";

        #endregion

        #region Properties

        //數值
        public double Percentage
        {
            get
            {
                return FPercentage;
            }
            set
            {
                if (FPercentage != value)
                {
                    FPercentage = value;
                    RaisePropertyChanged(C_Prop_Percentage);
                }
            }
        }

        //在圓餅圖的圍繞上顯示的標識
        public string Argument
        {
            get
            {
                return FArgument;
            }
            set
            {
                if (FArgument != value)
                {
                    FArgument = value;
                    RaisePropertyChanged(C_Prop_Argument);
                }
            }
        }

        //單元格的類型
        public override DashboardCellType CellType
        {
            get
            {
                // Fixed at PieChart, the same type the pie chart cell reports.
                return DashboardCellType.PieChart;
            }
        }

        //鼠標在這個項上面(FIsMouseOver為ture)
        public bool IsMouseOver
        {
            get
            {
                return FIsMouseOver;
            }
            set
            {
                if (FIsMouseOver != value)
                {
                    // The pie chart cell scans its slices for this flag once the notification
                    // arrives, so the field has to be set before the event is raised.
                    FIsMouseOver = value;
                    RaisePropertyChanged(C_Prop_IsMouseOver);
                }
            }
        }
        #endregion

        #region Fields

        //數值
        private double FPercentage;

        //在圓餅圖的圍繞上顯示的標識
        private string FArgument;

        //鼠標在這個項上面(FIsMouseOver為ture)
        private bool FIsMouseOver;

        #endregion

        #region Constructors

        public DashboardChartPercentageDataModel()
        {
        }
        #endregion
    }
}
