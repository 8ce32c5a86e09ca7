/*
 * Shared constants for the common business layer: registry key and value names, version digits as
 * strings, product titles and full names in production, beta and trial forms, folder and file
 * names, date, time and number format pieces, and status XML markers. ApplicationType lists those
 * same three editions. Because these are const fields, the compiler copies each value into every
 * assembly that uses it. Changing a value therefore requires rebuilding all callers.
 */
using System;

namespace ZenmeMex.Common.Business
{
    /// <summary>
    /// Ordinals follow declaration order: atProduction is 0, atTrial 1 and atBeta 2. Reordering
    /// changes what any stored integer maps to.
    /// </summary>
    public enum ApplicationType
    {
        atProduction,
        atTrial,
        atBeta
    }
    public static class BaseCommonConsts
    {
        // .NET Framework registry lookup
        public const string Version = "Version";
        public const string RegKey_Installed = "1";
        public const string Install = "Install";
        public const string _1033 = "1033";
        public const string Full = "Full";
        public const string V4 = "v4";
        public const string NDP = "NDP";
        public const string NETFrameworkSetup = "NET Framework Setup";
        public const string Microsoft = "Microsoft";
        public const string Software = "Software";

        /// <summary>
        /// These version parts are strings, so they compare as text; in ordinal order "10" sorts
        /// before "2".
        /// </summary>
        public const string MinorVersion_2 = "2";
        public const string MinorVersion_0 = "0";
        public const string MinorVersion_9 = "9";
        public const string MinorVersion_8 = "8";
        public const string MinorVersion_7 = "7";
        public const string MinorVersion_6 = "6";
        public const string MinorVersion_5 = "5";
        public const string MinorVersion_4 = "4";
        public const string MinorVersion_3 = "3";
        public const string MinorVersion_1 = "1";
        public const string MinorVersion_10 = "10";
        public const string MajorVersion_7 = "7";
        public const string MajorVersion_9 = "9";
        public const string MajorVersion_8 = "8";
        public const string MajorVersion_6 = "6";
        public const string MajorVersion_5 = "5";
        public const string MajorVersion_4 = "4";
        public const string MajorVersion_3 = "3";
        public const string MajorVersion_2 = "2";
        public const string MajorVersion_1 = "1";
        public const string MajorVersion_10 = "10";
        public const string ProductMinor2Versio_0 = "0";
        public const string ProductMinor2Versio_9 = "9";
        public const string ProductMinor2Versio_8 = "8";
        public const string ProductMinor2Versio_7 = "7";
        public const string ProductMinor2Versio_6 = "6";
        public const string ProductMinor2Versio_5 = "5";
        public const string ProductMinor2Versio_4 = "4";
        public const string ProductMinor2Versio_3 = "3";
        public const string ProductMinor2Versio_2 = "2";
        public const string ProductMinor2Versio_1 = "1";

        public const string Prod = "prod";
        public const string ProdQuestCorp = "prod.corp.example";
        public const string Questadm = "svcadmin";

        // product display names
        public const string Display_Name_QuestSQLOptimizerForDB2ZOS = "SQL Optimizer for IBM DB2 z/OS";
        public const string Display_Name_QuestSQLOptimizerForDB2ZOSBeta = "SQL Optimizer for IBM DB2 z/OS Beta";
        public const string Display_Name_QuestSQLOptimizerForDB2ZOSTrial = "SQL Optimizer for IBM DB2 z/OS Trial";
        public const string Display_Name_QuestSQLOptimizerForSQLServer = "SQL Optimizer for SQL Server";
        public const string Display_Name_QuestSQLOptimizerForSQLServerBeta = "SQL Optimizer for SQL Server Beta";
        public const string Display_Name_QuestSQLOptimizerForSQLServerTrial = "SQL Optimizer for SQL Server Trial";
        public const string Display_Name_QuestSQLOptimizerForOracle = "SQL Optimizer for Oracle";
        public const string Display_Name_QuestSQLOptimizerForOracleBeta = "SQL Optimizer for Oracle Beta";
        public const string Display_Name_QuestSQLOptimizerForOracleTrial = "SQL Optimizer for Oracle Trial";

        public const string QuestSQLOptimizerForDB2ZOS = "Quest SQL Optimizer for DB2 zOS";
        public const string QuestSQLOptimizerForDB2ZOSBeta = "Quest SQL Optimizer for DB2 zOS Beta";
        public const string QuestSQLOptimizerForDB2ZOSTrial = "Quest SQL Optimizer for DB2 zOS Trial";
        public const string QuestSQLOptimizerForSQLServer = "Quest SQL Optimizer for SQL Server";
        public const string QuestSQLOptimizerForSQLServerBeta = "Quest SQL Optimizer for SQL Server Beta";
        public const string QuestSQLOptimizerForSQLServerTrial = "Quest SQL Optimizer for SQL Server Trial";
        public const string QuestSQLOptimizerForOracle = "Quest SQL Optimizer for Oracle";
        public const string QuestSQLOptimizerForOracleBeta = "Quest SQL Optimizer for Oracle Beta";
        public const string QuestSQLOptimizerForOracleTrial = "Quest SQL Optimizer for Oracle Trial";

        public const string SBSDat = @"SBS.dat";
        public const string TimeSeparator = @":";
        /// <summary>
        /// d gives the day without a leading zero, MM a two-digit month, and h a 12-hour hour with
        /// no AM/PM marker. In .NET formatting, '/' and ':' take the format provider's separators,
        /// which DateSeparator and TimeSeparator pin when a provider is set to them.
        /// </summary>
        public const string FullDateTimePattern = @"d/MM/yyyy h:mm:ss";
        public const string DateSeparator = @"/";
        public const string NumberDecimalSeparator = @".";
        /// <summary>
        /// Each folder segment ends in a backslash, so a file name can be appended without adding a
        /// separator.
        /// </summary>
        public const string Layout = @"Layout\";
        public const string Logfiles = @"logfiles\";
        public const string HTML = @"HTML\";
        public const string HomePage = @"Home Page\";
        public const string QuestInternetAdd = @"www.vendor.example";
        public const string InternetAddError = @"No internet access - displaying local home page";
        public const string Documentation = @"Documentation\";

        public const string CopyDataThrread = "CopyData.Thread";

        /// <summary>
        /// StatusNodeStart has no closing '&gt;', so it also matches an opening tag that carries
        /// attributes. StatusNodeEnd lacks "&lt;/", so it matches the tail of "&lt;/Status&gt;".
        /// </summary>
        public const string StatusNodeStart = "<Status";
        public const string StatusNodeEnd = "Status>";

        public const string CustomGridLog = "CustomGridLog";

        // QSODataAccess
        public const string FolderName = "Quest Software";

        public const string ObjectEqualityKey_GetTypeToStringAndToString = "_";

        /// <summary>
        /// HH is the 24-hour hour, and no seconds are included.
        /// </summary>
        public const string YyyyMMDdHHMm = "yyyy/MM/dd HH:mm";

        /// <summary>
        /// These hold the same text as the last three product name constants above.
        /// </summary>
        public const string Datafile_FolderName_Production = "Quest SQL Optimizer for Oracle";
        public const string Datafile_FolderName_Beta = "Quest SQL Optimizer for Oracle Beta";
        public const string Datafile_FolderName_Trial = "Quest SQL Optimizer for Oracle Trial";

        public const String ProductVersion = "{0}.{1}.{2}.{3}";
    }
}
