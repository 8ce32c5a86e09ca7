// Written for the build: no copy came with the source. Font helpers that the callers use as
// extension methods (Font.ToBold(false), Font.ToSize(10), FontExtension.ToBold(font, false)).
using System.Drawing;

namespace ZenmeMex.Common
{
    public static class FontExtension
    {
        /// <summary>A copy of the font with the given style; aDisposeSource also disposes the font it came from.</summary>
        public static Font ToStyle(this Font aFont, FontStyle aStyle, bool aDisposeSource = false)
        {
            Font result = new Font(aFont, aStyle);
            if (aDisposeSource) aFont.Dispose();
            return result;
        }

        public static Font ToBold(this Font aFont, bool aDisposeSource = false)
        {
            return aFont.ToStyle(aFont.Style | FontStyle.Bold, aDisposeSource);
        }

        public static Font ToItalic(this Font aFont, bool aDisposeSource = false)
        {
            return aFont.ToStyle(aFont.Style | FontStyle.Italic, aDisposeSource);
        }

        public static Font ToUnderline(this Font aFont, bool aDisposeSource = false)
        {
            return aFont.ToStyle(aFont.Style | FontStyle.Underline, aDisposeSource);
        }

        public static Font ToRegular(this Font aFont, bool aDisposeSource = false)
        {
            return aFont.ToStyle(FontStyle.Regular, aDisposeSource);
        }

        /// <summary>The same family and style at another size, in the font's own unit.</summary>
        public static Font ToSize(this Font aFont, double aSize)
        {
            return new Font(aFont.FontFamily, (float)aSize, aFont.Style, aFont.Unit);
        }
    }
}
