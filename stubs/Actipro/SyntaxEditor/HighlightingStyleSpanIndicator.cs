// Stand-in for Actipro SyntaxEditor (not served by any registry): a span shown in its own highlighting style.
namespace ActiproSoftware.SyntaxEditor
{
    public class HighlightingStyleSpanIndicator : SpanIndicator
    {
        public HighlightingStyleSpanIndicator(string name, HighlightingStyle highlightingStyle) : base(name)
        {
            HighlightingStyle = highlightingStyle;
        }

        public HighlightingStyle HighlightingStyle { get; private set; }
    }
}
