// Stand-in for Actipro SyntaxEditor (not served by any registry): the line ends written when text is exported.
namespace ActiproSoftware.SyntaxEditor
{
    public enum LineTerminator { CarriageReturnLineFeed, Newline, Platform }
}
