// Stand-in for Actipro SyntaxEditor (not served by any registry): the span indicator layers of a document.
using System.Collections.ObjectModel;

namespace ActiproSoftware.SyntaxEditor
{
    public class SpanIndicatorLayerCollection : Collection<SpanIndicatorLayer>
    {
        private readonly Document FDocument;

        internal SpanIndicatorLayerCollection(Document document) { FDocument = document; }

        protected override void InsertItem(int index, SpanIndicatorLayer item)
        {
            item.Document = FDocument;
            base.InsertItem(index, item);
            FDocument.OnIndicatorsChanged();
        }

        protected override void ClearItems() { base.ClearItems(); FDocument.OnIndicatorsChanged(); }
    }
}
