/*
 * Holds the string constants behind the tab UI's help and search features: compiled help file
 * names, search URL templates, display labels, URL query fragments and icon resource keys.
 * Templates with a {0} slot receive the search term through composite formatting such as
 * string.Format. Two community templates have no slot and end in a literal keyword token that also
 * exists as a constant here. The class has no behavior, so any change is a change to text that
 * callers format, compare or show.
 */
namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// The common const to tab UI.
    /// </summary>
    public static class CommonTabCtrlConsts
    {
        /// <summary>
        /// Compiled help file names, stored without any folder part.
        /// </summary>
        public const string QSODB2ZOS_HelpChm = "QSODB2ZOS_Help.chm";
        /// <summary>
        /// Has no {0} slot; its Query value is the same text as the matching SEARCHKEYWOARD
        /// constant below, so inserting a term means replacing that token in the string.
        /// </summary>
        public const string HttpWwwToadworldComToadWorldSearchDefaultAspxTwRelTrueRefNameTDMQuerySEARCHKEYWOARDFORTOADWORLD = "http://www.community.example/ToadWorldSearch/Default.aspx?TwRel=True &RefName=TDM&Query=SEARCHKEYWOARDFORTOADWORLD";
        public const string QSOSS_HelpChm = "QSOSS_Help.chm";
        /// <summary>
        /// The {0} in the q parameter takes the search term; formatting inserts it verbatim, so the
        /// term must already be URL-encoded.
        /// </summary>
        public const string Http1210687124SearchQ0SearchoptionSqloptimizersqlserverSiteSqloptimizersqlserverClientSqloptimizersqlserverProxystylesheetSqloptimizersqlserverOutputXml_no_dtdFilter0X22Y21 = "http://203.0.113.10/search?q={0}&searchoption=sqloptimizersqlserver&site=sqloptimizersqlserver&client=sqloptimizersqlserver&proxystylesheet=sqloptimizersqlserver&output=xml_no_dtd&filter=0&x=22&y=21";
        public const string QSOO_HelpChm = "QSOO_Help.chm";
        /// <summary>
        /// Like the template two lines up, it ends in a literal token equal to its SEARCHKEYWOARD
        /// constant instead of a {0} slot.
        /// </summary>
        public const string HttpWwwToadworldComKnowledgeXpertSearchDefaultAspxTwRelTrueRefNameTDMQuerySEARCHKEYWOARDFORKNOWLEDGEXPERT = "http://www.community.example/KnowledgeXpertSearch/Default.aspx?TwRel=True &RefName=TDM&Query=SEARCHKEYWOARDFORKNOWLEDGEXPERT";
        public const string Http1210687124SearchQ0SearchoptionSqloptimizeroracleSiteSqloptimizeroracleClientSqloptimizeroracleProxystylesheetSqloptimizeroracleOutputXml_no_dtdFilter0X22Y21 = "http://203.0.113.10/search?q={0}&searchoption=sqloptimizeroracle&site=sqloptimizeroracle&client=sqloptimizeroracle&proxystylesheet=sqloptimizeroracle&output=xml_no_dtd&filter=0&x=22&y=21";
        public const string HttpWwwGoogleComSearchHlEnSourceHpQ0BtnGGoogleSearchRlz1R2ADFA_enHK359AqFAqiG10Oq = "http://www.google.com/search?hl=en&source=hp&q={0}&btnG=Google+Search&rlz=1R2ADFA_enHK359&aq=f&aqi=g10&oq=)";

        /// <summary>
        /// The leading dot lets it be appended straight to a name, for example "X" + Resources
        /// gives "X.Resources".
        /// </summary>
        public const string Resources = ".Resources";
        public const string SEARCHKEYWOARDFORTOADWORLD = "SEARCHKEYWOARDFORTOADWORLD";
        public const string SEARCHKEYWOARDFORKNOWLEDGEXPERT = "SEARCHKEYWOARDFORKNOWLEDGEXPERT";

        /// <summary>
        /// Display labels for the search choices; default string equality is ordinal, so spaces and
        /// case must match exactly.
        /// </summary>
        public const string C_Google = "Google";
        public const string C_KnowledgeXpert = "Knowledge Xpert";
        public const string C_ToadWorld = "Toad World";
        public const string C_SQLOptimizer = "SQL Optimizer Community";
        public const string C_Help = "Help";

        /// <summary>
        /// Both fragments start with '&amp;', so they are only valid after a URL that already has a
        /// query part.
        /// </summary>
        public const string URL_Category = "&category=";
        public const string URL_Group = "&group=";
        /// <summary>
        /// Here {0} follows '#', so the term lands in the URL fragment, which browsers keep on the
        /// client and do not send to the server.
        /// </summary>
        public const string URL_HttpWwwToadworldComSearchDefaultAspxQ0 = "http://www.community.example/search/default.aspx#q={0}";
        public const string URL_HttpsSupportSoftwareTorritixComSqlOptimizerForOracleKbK0 = "https://support.vendor.example/sql-optimizer-for-oracle/kb?k={0}";
        public const string URL_Google = "http://www.google.com/search?hl=en&q={0}";
        /// <summary>
        /// Lowercase argument values, distinct in case from the capitalized labels further down.
        /// </summary>
        public const string URL_Argument_User = "user";
        public const string URL_Argument_Status = "status";
        public const string URL_Argument_Content = "content";
        public const string URL_Argument_Comment = "comment";
        public const string URL_Argument_Group = "group";
        public const string URL_Argument_Forum = "forum";
        public const string URL_Argument_File = "file";
        public const string URL_Argument_Wiki = "wiki";
        public const string URL_Argument_Blog = "blog";
        public const string URL_Argument_Ideas = "ideas";
        public const string URL_Argument_Challenges = "challenges";

        public const string C_HelpDocument_Icon = "qso_ToadWorldSearch_Documentations";
        public const string C_HelpDocument = "Help Documentation";

        public const string C_HelpKnowledgeBase = "Knowledge Base";
        public const string C_HelpKnowledgeBase_QSOSS = "https://support.vendor.example/sql-optimizer-for-sql-server/kb?k={0}";

        /// <summary>
        /// Kept as text rather than a number, so it can be concatenated into a URL without
        /// conversion.
        /// </summary>
        public const string C_ToadWorld_Group_SS = "33";

        public const string C_ToadWorld_Icon = "qso_ToadWorldSearch_ToadWorld";
        public const string C_ToadForums = "Forums";
        public const string C_ToadBlogs = "Blogs";
        public const string C_ToadIdeas = "Ideas";
        public const string C_ToadWikis = "Wikis";
        public const string C_ToadMedia = "Media";
        public const string C_ToadComments = "Comments";
        public const string C_ToadContent = "Content";
        public const string C_ToadTopics = "Topics";
        public const string C_ToadUsers = "Users";
        public const string C_ToadGroups = "Groups";
        public const string C_ToadStatuses = "Statuses";

        public const string C_SearchWeb_Icon = "qso_ToadWorldSearch_SearchWeb";
        public const string C_SearchWeb = "Search Web";
    }
}
