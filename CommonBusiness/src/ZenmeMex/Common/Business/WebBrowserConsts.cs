/*
 * Holds text for the built-in web browser: link history XML names, offline and version values,
 * local home page file names per product and language, and web links for help, support and
 * community pages.
 */
using System;

namespace ZenmeMex.Common.Business
{
	// TuningPlan.BuildPlanModule

	// This is the constant declaration for BuildPlanModule.
	public static class WebBrowserConsts
	{
		public const string Link = "Link";
		public const string Links = "Links";
		public const string OffLine = "offLine";
		public const string Application = "application";
		/// <summary>
		/// The version value held as text; Version holds the attribute name it pairs with.
		/// </summary>
		public const string _10 = "1.0";
		public const string Version = "version";
		public const string Items = "Items";
		public const string NoInternetAccessDisplayingLocalHomePage = "No internet access - displaying local home page";
		public const string WwwQuestCom = "www.vendor.example";
		/// <summary>
		/// Capitalized True, which matches what bool.ToString() returns, unlike
		/// DisposableAssemblyLoaderConst.True, which is lower case.
		/// </summary>
		public const string True = "True";
		public const string UnableWriteToLoadLinkHistory = "Unable write to load link history ";
		public const string QSOzOS_HomePageHtm = "QSOzOS_HomePage.htm";
		public const string QSOSS_HomePageHtm = "QSOSS_HomePage.htm";
		public const string QSOO_HomePageHtm = "QSOO_HomePage.htm";
		/// <summary>
		/// The localized home page name has spaces around a hyphen and ends with the zh-CHS culture
		/// name.
		/// </summary>
		public const string QSOO_HomePageHtm_zhCHS = "QSOO_HomePage - zh-CHS.htm";
		public const string Support_QSOO = "https://support.vendor.example/sql-optimizer-for-oracle/";
        /// <summary>
        /// Several constants here share one value under different names, so editing one leaves the
        /// others pointing at the old link.
        /// </summary>
        public const string ToadWorldSOO = "https://community.vendor.example/products/sql-optimizer";
        public const string ToadWorldSODB2 = "https://blog.vendor.example/tag/sql-optimizer-for-DB2";

		public const string HttpWwwToadworldComProductsToadForIbmDb2DefaultAspx =
			"https://community.vendor.example/products/db2-client/default.aspx";

		public const string HttpSqloptimizeroracleInsideQuestComPageloaderJspaSbinPageNameOracle_tutorialsHtmSbinPageTitleTutorials =
			"https://community.vendor.example/products/oracle-client/w/soo/429.tutorials-sql-optimizer-for-oracle";

		public const string HttpSqloptimizeroracleInsideQuestComHelpJspa = "https://community.vendor.example/products/sql-optimizer";

		public const string HttpWwwToadworldComProductsSqlOptimizerForIbmDb2DefaultAspx =
			"https://blog.vendor.example/tag/sql-optimizer-for-DB2";

		public const string HttpSqloptimizersqlserverInsideQuestComIndexJspa = "https://blog.vendor.example/tag/sql-optimizer-for-sql-server";
		public const string HttpSqloptimizeroracleInsideQuestComIndexJspa = "https://community.vendor.example/products/sql-optimizer";
		public const string LinksHistoryXml = "linksHistory.xml";
		public const string HttpToadworldCom = "https://community.vendor.example";

		/// <summary>
		/// A name ending in .url, the Windows internet shortcut extension.
		/// </summary>
		public const string QSOzOS_ReleaseNotes = "Quest SQL Optimizer for DB2 zOS -- Release Notes.url";
	}
}
