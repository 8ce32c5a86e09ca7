// Stand-in for DevExpress.XtraCharts.Localization.ChartLocalizer (DevExpress, not served): the charts' texts.
using DevExpress.Utils.Localization;

namespace DevExpress.XtraCharts.Localization
{
    public class ChartLocalizer : XtraLocalizer<ChartStringId>
    {
        private static ChartLocalizer FActive = new ChartLocalizer();

        public static ChartLocalizer Active { get { return FActive; } set { FActive = value ?? new ChartLocalizer(); } }
    }
}
