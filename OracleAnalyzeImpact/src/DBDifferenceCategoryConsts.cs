/*
 * Holds the category strings, each equal to its constant name without "C_" and to the name of the
 * matching DBDifferenceCategory member. Enum.Parse of one of these values gives that member, so
 * changing a value here breaks that match.
 */
using System;
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public static class DBDifferenceCategoryConsts
    {
        // one of:"Database", "Instance", "NLSParameters", "Option", "Parameters", "SGAInfo", "StatLevel", "Version"
        public const string C_Database = "Database";

        public const string C_Instance = "Instance";

        public const string C_NLSParameters = "NLSParameters";

        public const string C_Option = "Option";

        public const string C_Parameters = "Parameters";

        public const string C_SGAInfo = "SGAInfo";

        public const string C_StatLevel = "StatLevel";

        public const string C_Version = "Version";
    }
}
