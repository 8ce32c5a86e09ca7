// Stand-in for Actipro SyntaxEditor (not served by any registry): indicators marking whole lines, by name.
using System.Collections.ObjectModel;

namespace ActiproSoftware.SyntaxEditor
{
    public class LineIndicatorCollection : Collection<SpanIndicator>
    {
        /// <summary>Index of the indicator named key, or -1.</summary>
        public int IndexOf(string key)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].Name == key) return i;
            return -1;
        }
    }
}
