/*
 * Help file names, search URL templates, captions, query argument names and icon names for the
 * help and search tabs. Templates that contain {0} take the search text through String.Format. Two
 * others carry a keyword token in their Query value instead, and one tag page has no slot at all.
 * URL_Category and URL_Group begin with '&', so they add further parameters to a URL whose query
 * has already started.
 */
namespace ZenmeMex.Common.Business
{
    public static class CommonTabCtrlConsts
    {
        /// <summary>
        /// Compiled HTML Help (.chm) file names, one per product prefix.
        /// </summary>
        public const string QSODB2ZOS_HelpChm = @"QSODB2ZOS_Help.chm";

        public const string HttpWwwToadworldComToadWorldSearchDefaultAspxTwRelTrueRefNameTDMQuerySEARCHKEYWOARDFORTOADWORLD = @"https://www.community.example/ToadWorldSearch/Default.aspx?TwRel=True &RefName=TDM&Query=SEARCHKEYWOARDFORTOADWORLD";
        public const string QSOSS_HelpChm = @"QSOSS_Help.chm";
        public const string Http1210687124SearchQ0SearchoptionSqloptimizersqlserverSiteSqloptimizersqlserverClientSqloptimizersqlserverProxystylesheetSqloptimizersqlserverOutputXml_no_dtdFilter0X22Y21 = @"https://203.0.113.10/search?q={0}&searchoption=sqloptimizersqlserver&site=sqloptimizersqlserver&client=sqloptimizersqlserver&proxystylesheet=sqloptimizersqlserver&output=xml_no_dtd&filter=0&x=22&y=21";
        public const string QSOO_HelpChm = @"QSOO_Help.chm";

        public const string HttpWwwToadworldComKnowledgeXpertSearchDefaultAspxTwRelTrueRefNameTDMQuerySEARCHKEYWOARDFORKNOWLEDGEXPERT = @"https://www.community.example/KnowledgeXpertSearch/Default.aspx?TwRel=True &RefName=TDM&Query=SEARCHKEYWOARDFORKNOWLEDGEXPERT";
        public const string Http1210687124SearchQ0SearchoptionSqloptimizeroracleSiteSqloptimizeroracleClientSqloptimizeroracleProxystylesheetSqloptimizeroracleOutputXml_no_dtdFilter0X22Y21 = @"https://203.0.113.10/search?q={0}&searchoption=sqloptimizeroracle&site=sqloptimizeroracle&client=sqloptimizeroracle&proxystylesheet=sqloptimizeroracle&output=xml_no_dtd&filter=0&x=22&y=21";
        public const string HttpWwwGoogleComSearchHlEnSourceHpQ0BtnGGoogleSearchRlz1R2ADFA_enHK359AqFAqiG10Oq = @"https://www.google.com/search?hl=en&source=hp&q={0}&btnG=Google+Search&rlz=1R2ADFA_enHK359&aq=f&aqi=g10&oq=)";
        /// <summary>
        /// Begins with a dot, so appending it to a name such as App yields App.Resources.
        /// </summary>
        public const string Resources = @".Resources";

        /// <summary>
        /// Each value equals the token embedded in one of the two templates that lack {0}.
        /// Replacing the token there with the search text completes the query.
        /// </summary>
        public const string SEARCHKEYWOARDFORTOADWORLD = "SEARCHKEYWOARDFORTOADWORLD";
        public const string SEARCHKEYWOARDFORKNOWLEDGEXPERT = "SEARCHKEYWOARDFORKNOWLEDGEXPERT";

        public const string C_Google = "Google";
        public const string C_KnowledgeXpert = "Knowledge Xpert";
        public const string C_ToadWorld = "Toad World";
        public const string C_SQLOptimizer = "SQL Optimizer Community";
        public const string C_Help = "Help";

        public const string URL_Category = "&category=";
        public const string URL_Group = "&group=";

        public const string URL_HttpWwwToadworldComSearchDefaultAspxQ0 =
            @"https://www.community.example/search/default.aspx?q={0}";

        public const string URL_HttpWwwToadworldComSearchBlogs = @"https://blog.community.example/hs-search-results?term={0}";

        public const string URL_HttpsSupportSoftwareQuestComSqlOptimizerForOracleKbK0 =
            @"https://support.vendor.example/sql-optimizer-for-oracle/kb?k={0}";

        public const string URL_HttpWWWToadworldComBlogSS = @"https://blog.community.example/tag/sql-optimizer-for-sql-server";
        public const string URL_Google = @"https://www.google.com/search?hl=en&q={0}";
    
        /// <summary>
        /// Query argument values are lowercase and some are singular, such as "user" against the
        /// caption "Users". They cannot be derived from the caption constants by changing case.
        /// </summary>
        public const string URL_Argument_User = @"user";
        public const string URL_Argument_Status = @"status";
        public const string URL_Argument_Content = @"content";
        public const string URL_Argument_Comment = @"comment";
        public const string URL_Argument_Group = @"group";
        public const string URL_Argument_Forum = @"forum";
        public const string URL_Argument_File = @"file";
        public const string URL_Argument_Wiki = @"wiki";
        public const string URL_Argument_Blog = @"blog";
        public const string URL_Argument_Ideas = @"ideas";
        public const string URL_Argument_Challenges = @"challenges";

        /// <summary>
        /// Icon names pair with the caption defined on the line after each of them.
        /// </summary>
        public const string C_HelpDocument_Icon = @"qso_ToadWorldSearch_Documentations";
        public const string C_HelpDocument = @"Help Documentation";
        
        public const string C_HelpKnowledgeBase = @"Knowledge Base";
        public const string C_HelpKnowledgeBase_QSOSS =
            @"https://support.vendor.example/sql-optimizer-for-sql-server/kb?k={0}";

        public const string C_ToadWorld_Group_SS = @"12";

        public const string C_ToadWorld_Icon = @"qso_ToadWorldSearch_ToadWorld";
        public const string C_ToadForums = @"Forums";
        public const string C_ToadBlogs = @"Blogs";
        public const string C_ToadIdeas = @"Ideas";
        public const string C_ToadWikis = @"Wikis";
        public const string C_ToadMedia = @"Media";
        public const string C_ToadComments = @"Comments";
        public const string C_ToadContent = @"Content";
        public const string C_ToadTopics = @"Topics";
        public const string C_ToadUsers = @"Users";
        public const string C_ToadGroups = @"Groups";
        public const string C_ToadStatuses = @"Statuses";

        public const string C_SearchWeb_Icon = @"qso_ToadWorldSearch_SearchWeb";
        public const string C_SearchWeb = @"Search Web";

        public const int C_ToadGroupNumber = 11;
    }
}
