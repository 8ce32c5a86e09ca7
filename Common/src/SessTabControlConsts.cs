/*
 * Tab-control strings. Tab ends in a space, so appending 2 yields "Tab 2".
 */
namespace ZenmeMex.Common
{
    public static class SessTabControlConsts
    {
        public const string Bounds = "Bounds";

        public const string Tab = "Tab ";
        
        public const string TabPage1 = "TabPage 1";
    }
}
