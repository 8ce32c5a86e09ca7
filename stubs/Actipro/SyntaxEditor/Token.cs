// Stand-in for Actipro SyntaxEditor (not served by any registry): a token made by SyntaxLanguage's lexer.
namespace ActiproSoftware.SyntaxEditor
{
    public class Token : IToken
    {
        public Token(string key, int startOffset, int length, HighlightingStyle style)
        {
            Key = key; StartOffset = startOffset; Length = length; HighlightingStyle = style;
        }

        public string Key { get; private set; }
        public int StartOffset { get; private set; }
        public int Length { get; private set; }
        public int EndOffset { get { return StartOffset + Length; } }
        public HighlightingStyle HighlightingStyle { get; private set; }
    }
}
