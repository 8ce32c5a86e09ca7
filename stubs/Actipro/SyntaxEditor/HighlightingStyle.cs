// Stand-in for Actipro SyntaxEditor (not served by any registry): the colours and font style a token or span is shown in.
using System.Drawing;
using ActiproSoftware.ComponentModel;

namespace ActiproSoftware.SyntaxEditor
{
    public class HighlightingStyle
    {
        public HighlightingStyle(string key, string name, Color foreColor, Color backColor)
            : this(key, name, foreColor, backColor, DefaultableBoolean.Default, DefaultableBoolean.Default, HighlightingStyleLineStyle.None)
        {
        }

        public HighlightingStyle(string key, string name, Color foreColor, Color backColor,
            DefaultableBoolean bold, DefaultableBoolean italic, HighlightingStyleLineStyle underlineStyle)
        {
            Key = key; Name = name; ForeColor = foreColor; BackColor = backColor;
            Bold = bold; Italic = italic; UnderlineStyle = underlineStyle;
        }

        public string Key { get; set; }
        public string Name { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public DefaultableBoolean Bold { get; set; }
        public DefaultableBoolean Italic { get; set; }
        public HighlightingStyleLineStyle UnderlineStyle { get; set; }
    }
}
