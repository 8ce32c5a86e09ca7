// Stand-in for DevExpress.XtraPrinting.Localization.PreviewLocalizer (DevExpress, not served): the print preview's
// texts: each id's name in words (see XtraLocalizer).
using DevExpress.Utils.Localization;

namespace DevExpress.XtraPrinting.Localization
{
    public class PreviewLocalizer : XtraLocalizer<PreviewStringId>
    {
        private static PreviewLocalizer FActive = new PreviewLocalizer();

        public static PreviewLocalizer Active { get { return FActive; } set { FActive = value ?? new PreviewLocalizer(); } }

        /// <summary>A command's name in words without the kind of its id ("MenuItem_Print" gives "Print").</summary>
        public override string GetLocalizedString(PreviewStringId id)
        {
            string text = base.GetLocalizedString(id);
            foreach (string kind in new[] { "Menu Item ", "TB TTip " })
                if (text.StartsWith(kind)) return text.Substring(kind.Length);
            return text;
        }
    }
}
