// Stand-in for DevExpress.XtraPrinting.Localization.PreviewLocalizer (DevExpress, not served): the print preview's
// texts.
using DevExpress.Utils.Localization;

namespace DevExpress.XtraPrinting.Localization
{
    public class PreviewLocalizer : XtraLocalizer<PreviewStringId>
    {
        private static PreviewLocalizer FActive = new PreviewLocalizer();

        public static PreviewLocalizer Active { get { return FActive; } set { FActive = value ?? new PreviewLocalizer(); } }
    }
}
