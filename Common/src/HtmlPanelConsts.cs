/*
 * Holds the size units, page and tab node names, a handler name and blank-page values for the HTML
 * panel.
 */
namespace ZenmeMex.Common
{
    public static class HtmlPanelConsts
    {
        public const string Pt = "pt";
        public const string _825pt = "8.25pt";

        public const string PageTitle  = "PageTitle";
        public const string Enabled    = "Enabled";
        public const string Selected   = "Selected";
        public const string PageId     = "PageId";
        public const string Tab        = "Tab";
        public const string TabWidth   = "TabWidth";
        public const string PageTabs   = "PageTabs";

        /// <summary>
        /// These are spelled the way bool.ToString returns them, so they match the text of a bool
        /// value.
        /// </summary>
        public const string XMLNode_False = "False";
        public const string XMLNode_True  = "True";

        public const string HandleBlur = "handleBlur";
        public const string ErrorPage = "ErrorPage";

        public const string htmlLocationEnd = @"\";

        public const string Blank = "blank";
        /// <summary>
        /// about:blank is the standard URL of an empty page, while Blank is a plain word.
        /// </summary>
        public const string AboutBlank = "about:blank";
    }
}
