// Stand-in for Actipro SyntaxEditor (not served by any registry): where long lines are wrapped.
namespace ActiproSoftware.SyntaxEditor
{
    public enum WordWrapType
    {
        None,
        ByCharacter,
        Token,
        Word,
    }
}
