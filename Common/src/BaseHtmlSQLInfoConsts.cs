/*
 * Folder, extension and category names for the HTML SQL info pages. Only Temp ends in a backslash,
 * and Png includes its leading dot.
 */
namespace ZenmeMex.Common
{
    public static class BaseHtmlSQLInfoConsts
    {
        public const string Temp      = @"Temp\";
        public const string Resources = @"Resources";
        public const string Icons     = @"Icons";
        public const string Png       = @".png";
        public const string Invalid   = @"Invalid";
        public const string Problematic = @"Problematic";
        public const string Complex   = @"Complex";
        public const string Simple    = @"Simple";
    }
}
