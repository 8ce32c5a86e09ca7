/*
 * Holds culture codes, language display names and setting keys for choosing a language.
 */
namespace ZenmeMex.Common
{
    public static  class LanguageSeleConsts
    {
        public const string CultureName = "CultureName";

        public const string LanguageName_Foreign           = "LanguageName_Foreign";
        public const string LanguageName_CurrentUICulture  = "LanguageName_CurrentUICulture";

        /// <summary>
        /// zh-CHS is the older .NET neutral culture name for Simplified Chinese, next to the
        /// specific zh-CN. Japanese has a display name but no culture code here.
        /// </summary>
        public const string ZhCN = "zh-CN";
        public const string ZhCHS = "zh-CHS";
        public const string EnUS = "en-US";
        public const string KoKR = "ko-KR";
        public const string All        = "All";
        public const string SimplifiedChinese = "SimplifiedChinese";
        public const string Korean = "Korean";
        public const string Japanese = "Japanese";
        public const string English = "English";



        public const string ResKey_ChineseSimplified = "ChineseSimplified";
    }
}
