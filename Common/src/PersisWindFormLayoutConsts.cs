/*
 * Setting names for a form's window state, height, width, top and left, all sharing the "Form
 * Layout - " prefix.
 */
namespace ZenmeMex.Common
{
    public static  class PersisWindFormLayoutConsts
    {
        public const string FormLayoutWindowState = "Form Layout - WindowState";
        public const string FormLayoutHeight         = "Form Layout - Height";
        public const string FormLayoutWidth          = "Form Layout - Width";
        public const string FormLayoutTop            = "Form Layout - Top";
        public const string FormLayoutLeft           = "Form Layout - Left";
    }
}
