/*
 * Font style names. Display2 and DC_DISPLAY1 differ only in case, so a case-sensitive comparison
 * treats them as different.
 */
namespace ZenmeMex.Common
{
    public static  class FontsConsts
    {
        public const string Italic = "Italic";
        public const string Bold = "Bold";
        public const string Display2   = "Display";
        public const string BoldItalic = "BoldItalic";
        public const string DC_DISPLAY1 = "DISPLAY";
    }
}
