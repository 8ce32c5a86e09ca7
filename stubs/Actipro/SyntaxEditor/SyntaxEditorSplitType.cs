// Stand-in for Actipro SyntaxEditor (not served by any registry): how an editor may split into views.
namespace ActiproSoftware.SyntaxEditor
{
    public enum SyntaxEditorSplitType { None, DualHorizontal, DualVertical, FourWay }
}
