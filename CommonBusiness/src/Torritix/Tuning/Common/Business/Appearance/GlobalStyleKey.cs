/*
 * Supplies fixed string keys naming three shared styles; each property returns the same literal on
 * every call.
 */
namespace Torritix.Tuning.Common.Business.Appearance
{
    public static class GlobalStyleKey
    {
        public static string WindowBaseStyleKey
        {
            get { return "WindowBaseStyle"; }
        }
        public static string SyntaxEditorStyleKey
        {
            get { return "SyntaxEditorStyle"; }
        }
        public static string BaseContextMenuStyleKey
        {
            get { return "BaseContextMenuStyle"; }
        }
    }
}
