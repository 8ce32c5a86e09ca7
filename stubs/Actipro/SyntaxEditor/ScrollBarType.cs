// Stand-in for Actipro SyntaxEditor (not served by any registry): which scroll bars an editor shows.
namespace ActiproSoftware.SyntaxEditor
{
    public enum ScrollBarType { None, Horizontal, Vertical, Both }
}
