// Stand-in for Actipro SyntaxEditor (not served by any registry): one lexed piece of a document.
namespace ActiproSoftware.SyntaxEditor
{
    public interface IToken
    {
        string Key { get; }
        int StartOffset { get; }
        int EndOffset { get; }
        int Length { get; }
        HighlightingStyle HighlightingStyle { get; }
    }
}
