/*
 * Parses a comma-separated "R,G,B" string into an opaque Color, falling back to black on null
 * input or a wrong part count.
 */
using System;
using System.Drawing;

namespace ZenmeMex.Common
{
    public static class ColorUtils
    {
        public static Color RGBStringToColor(String aRGBString)
        {
            if (aRGBString == null)
                return Color.FromArgb(0, 0, 0);
            else
            {
                String[] color = aRGBString.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                // Empty parts are dropped first, so "255,,0" has two parts and yields black.
                if (color.Length == 3)
                {
                    byte R, G, B;
                    // A part that fails to parse, such as "300", leaves its channel at 0.
                    byte.TryParse(color[0], out R);
                    byte.TryParse(color[1], out G);
                    byte.TryParse(color[2], out B);
                    return Color.FromArgb(R, G, B);
                }
                else
                    return Color.FromArgb(0, 0, 0);
            }
        }
    }
}
