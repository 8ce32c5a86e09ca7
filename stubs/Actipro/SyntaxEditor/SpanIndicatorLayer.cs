// Stand-in for Actipro SyntaxEditor (not served by any registry): a named layer of span indicators; a document shows
// its layers' spans in their styles, higher display priority on top.
using System.Collections.ObjectModel;

namespace ActiproSoftware.SyntaxEditor
{
    public class SpanIndicatorLayer : Collection<SpanIndicator>
    {
        internal Document Document;

        public SpanIndicatorLayer(string key, int displayPriority) { Key = key; DisplayPriority = displayPriority; }

        public string Key { get; private set; }
        public int DisplayPriority { get; private set; }

        public void Add(SpanIndicator indicator, int startOffset, int length)
        {
            indicator.StartOffset = startOffset;
            indicator.Length = length;
            Add(indicator);
        }

        protected override void InsertItem(int index, SpanIndicator item) { base.InsertItem(index, item); Document?.OnIndicatorsChanged(); }
        protected override void ClearItems() { base.ClearItems(); Document?.OnIndicatorsChanged(); }
    }
}
