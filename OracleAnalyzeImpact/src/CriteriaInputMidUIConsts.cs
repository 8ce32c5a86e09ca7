/*
 * Holds two fixed names, each value equal to its constant name.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public static class CriteriaInputMidUIConsts
    {
        public const string EditCriteria = "EditCriteria";

        public const string ucManualInput1 = "ucManualInput1";
    }
}
