/*
 * Holds four log-status words, each equal to its constant name without the "C_" prefix.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public static class AnalyzeLogStatusConsts
    {
        public const string C_Doing = "Doing";

        public const string C_Done = "Done";

        public const string C_None = "None";

        public const string C_Fail = "Fail";
    }
}
