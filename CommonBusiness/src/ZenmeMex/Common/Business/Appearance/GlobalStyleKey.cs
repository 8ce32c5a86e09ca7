/*
 * Names of shared styles, returned as fixed strings so every lookup of a style uses the same key
 * text.
 */
namespace ZenmeMex.Common.Business.Appearance
{
    public static class GlobalStyleKey
    {
        public static string WindowBaseStyleKey { get { return "WindowBaseStyle"; } }
        public static string SyntaxEditorStyleKey { get { return "SyntaxEditorStyle"; } }
        public static string BaseContextMenuStyleKey { get { return "BaseContextMenuStyle"; } }
    }
}
