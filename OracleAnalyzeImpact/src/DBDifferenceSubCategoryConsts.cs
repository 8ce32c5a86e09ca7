/*
 * Holds three subcategory strings that lack the "Param" found in the DBDifferenceSubCategory
 * member names, so ToString on a member never gives one of them.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public static class DBDifferenceSubCategoryConsts
    {
        // one of:"NLSSession", "NLSInstance", "NLSDatabase"
        public const string C_NLSDatabase = "NLSDatabase";

        public const string C_NLSInstance = "NLSInstance";

        public const string C_NLSSession = "NLSSession";
    }
}
