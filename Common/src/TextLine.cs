// Written for the build: no copy came with the source. One line (or word) of a TDiffList, as
// SQLHighlightUtils compares them: equal when the text is equal.
using System;

namespace ZenmeMex.Common
{
    internal class TextLine : IComparable
    {
        public string Line;

        public TextLine(string aLine)
        {
            Line = aLine ?? string.Empty;
        }

        public int CompareTo(object obj)
        {
            return string.CompareOrdinal(Line, ((TextLine)obj).Line);
        }
    }
}
