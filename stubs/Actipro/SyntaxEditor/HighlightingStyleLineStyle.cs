// Stand-in for Actipro SyntaxEditor (not served by any registry): the underline style of a highlighting style.
namespace ActiproSoftware.SyntaxEditor
{
    public enum HighlightingStyleLineStyle { None, Solid }
}
