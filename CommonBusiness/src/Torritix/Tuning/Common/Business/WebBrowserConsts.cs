/*
 * Text constants for the built-in web browser: link-history XML names, local home page files,
 * online page URLs, messages and a release notes shortcut name.
 */
using System;

namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// The common const to WebBrowser Control.
    /// </summary>
    public static class WebBrowserConsts
    {
        public const string Link = "Link";
        public const string Links = "Links";
        /// <summary>
        /// Mixed case; XML names are case-sensitive, so "offLine" and "OffLine" are different
        /// names.
        /// </summary>
        public const string OffLine = "offLine";
        public const string Application = "application";
        public const string _10 = "1.0";
        public const string Version = "version";

        public const string Items = "Items";
        public const string NoInternetAccessDisplayingLocalHomePage = "No internet access - displaying local home page";
        /// <summary>
        /// A bare host name with no scheme.
        /// </summary>
        public const string WwwQuestCom = "www.vendor.example";
        /// <summary>
        /// Equals true.ToString() in .NET, so it can be compared with a formatted bool.
        /// </summary>
        public const string True = "True";
        /// <summary>
        /// Ends with a space so the failure detail can be appended directly.
        /// </summary>
        public const string UnableWriteToLoadLinkHistory = "Unable write to load link history ";
        /// <summary>
        /// Local page file names with no folder part.
        /// </summary>
        public const string QSOzOS_HomePageHtm = "QSOzOS_HomePage.htm";
        public const string QSOSS_HomePageHtm = "QSOSS_HomePage.htm";
        public const string QSOO_HomePageHtm = "QSOO_HomePage.htm";
        public const string HttpWwwToadworldComProductsToadForIbmDb2DefaultAspx = "http://www.community.example/products/toad-for-ibm-db2/default.aspx";
        public const string HttpSqloptimizersqlserverInsideQuestComPageloaderJspaSbinPageNameTutorialsHtm = "http://sqloptimizersqlserver.inside.legacy.example/pageloader.jspa?sbinPageName=tutorials.htm";
        public const string HttpSqloptimizeroracleInsideQuestComPageloaderJspaSbinPageNameOracle_tutorialsHtmSbinPageTitleTutorials = "http://sqloptimizeroracle.inside.legacy.example/pageloader.jspa?sbinPageName=Oracle_tutorials.htm&sbinPageTitle=Tutorials";
        public const string HttpSqloptimizersqlserverInsideQuestComHelpJspa = "http://sqloptimizersqlserver.inside.legacy.example/help.jspa";
        public const string HttpSqloptimizeroracleInsideQuestComHelpJspa = "http://sqloptimizeroracle.inside.legacy.example/help.jspa";
        public const string HttpWwwToadworldComProductsSqlOptimizerForIbmDb2DefaultAspx = "http://www.community.example/products/sql-optimizer-for-ibm-db2/default.aspx";
        public const string HttpSqloptimizersqlserverInsideQuestComIndexJspa = "http://sqloptimizersqlserver.inside.legacy.example/index.jspa";
        public const string HttpSqloptimizeroracleInsideQuestComIndexJspa = "http://www.community.example/products/sql-optimizer-for-oracle/default.aspx";
        /// <summary>
        /// A file name only; the history file's folder is not part of it.
        /// </summary>
        public const string LinksHistoryXml = "linksHistory.xml";
        /// <summary>
        /// Has no trailing slash, so any path appended to it must begin with '/'.
        /// </summary>
        public const string HttpToadworldCom = "http://community.example";
        /// <summary>
        /// The .url extension is the Windows internet shortcut format, so opening the file launches
        /// the link it stores.
        /// </summary>
        public const string QSOzOS_ReleaseNotes = "Torritix SQL Optimizer for IBM DB2 zOS -- Release Notes.url";
    }
}
