/*
 * Holds three log-category words, each equal to its constant name without "C_".
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public static class AnalyzeLogCategoryConsts
    {
        public const string C_Pre = "Pre";

        public const string C_Analyze = "Analyze";

        public const string C_Post = "Post";
    }
}
