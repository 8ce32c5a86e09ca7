/*
 * Holds culture names, language names and resource keys for choosing a display language.
 */
namespace ZenmeMex.Common.Business
{
    public static class LanguageSeleConsts
    {
		public const string CultureName = "CultureName";
		public const string LanguageName_Foreign = "LanguageName_Foreign";
		public const string LanguageName_CurrentUICulture = "LanguageName_CurrentUICulture";

		public const string ZhCN = "zh-CN";
		/// <summary>
		/// zh-CHS is the older .NET neutral culture name for Simplified Chinese, while zh-CN names
		/// the specific China culture; both forms are kept.
		/// </summary>
		public const string ZhCHS = "zh-CHS";
		public const string EnUS = "en-US";
        public const string KoKR = "ko-KR";

		public const string All = "All";
		public const string SimplifiedChinese = "SimplifiedChinese";
        public const string Korean = "Korean";
		public const string Japanese = "Japanese";
		public const string English = "English";

		public const string ResKey_ChineseSimplified = "ChineseSimplified";
	}
}
