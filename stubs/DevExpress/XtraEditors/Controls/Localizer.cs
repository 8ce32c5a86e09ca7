// Stand-in for DevExpress.XtraEditors.Controls.Localizer (DevExpress, not served): the editors' texts.
using DevExpress.Utils.Localization;

namespace DevExpress.XtraEditors.Controls
{
    public class Localizer : XtraLocalizer<StringId>
    {
        private static Localizer FActive = new Localizer();

        public static Localizer Active { get { return FActive; } set { FActive = value ?? new Localizer(); } }
    }
}
