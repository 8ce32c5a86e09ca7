// Stand-in for DevExpress.XtraBars.Localization.BarLocalizer (DevExpress, not served): the bars' texts.
using DevExpress.Utils.Localization;

namespace DevExpress.XtraBars.Localization
{
    public class BarLocalizer : XtraLocalizer<BarString>
    {
        private static BarLocalizer FActive = new BarLocalizer();

        public static BarLocalizer Active { get { return FActive; } set { FActive = value ?? new BarLocalizer(); } }
    }
}
