// Stand-in for Actipro SyntaxEditor (not served by any registry): a mark over a range of a document.
namespace ActiproSoftware.SyntaxEditor
{
    public abstract class SpanIndicator
    {
        protected SpanIndicator(string name) { Name = name; }

        public string Name { get; private set; }
        public int StartOffset { get; internal set; }
        public int Length { get; internal set; }
    }
}
