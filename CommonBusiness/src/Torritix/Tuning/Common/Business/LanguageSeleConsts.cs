namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// Everybody must use "en-US" if you want to change language, 
    /// else will trigger exception on Load .resx file.
    /// </summary>
    public static class LanguageSeleConsts
    {
        /// <summary>
        /// Key names for stored language settings, not culture names.
        /// </summary>
        public const string CultureName = "CultureName";
        public const string LanguageName_Foreign = "LanguageName_Foreign";
        public const string LanguageName_CurrentUICulture = "LanguageName_CurrentUICulture";

        /// <summary>
        /// Culture names in the standard form used by CultureInfo; zh-CHS is the older neutral
        /// Chinese name.
        /// </summary>
        public const string ZhCN = "zh-CN";
        public const string ZhCHS = "zh-CHS";
        public const string EnUS = "en-US";
        public const string KoKR = "ko-KR";
        public const string JaJP = "ja-JP";
        /// <summary>
        /// Not a culture name; CultureInfo would reject it.
        /// </summary>
        public const string All = "All";

        public const string SimplifiedChinese = "SimplifiedChinese";
        public const string Korean = "Korean";
        public const string Japanese = "Japanese";
        public const string English = "English";

        public const string ResKey_ChineseSimplified = "ChineseSimplified";

    }
}
