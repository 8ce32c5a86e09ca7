/*
 * Lists analyze types numbered in declaration order from None as 0, so Custom is 4 and Mult_SGA is
 * 11.
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public enum AnalyzeType
    {
        None,

        Indexing,

        DatabaseVersion,

        ParametersChanges,
        
        Custom,
        All,
        Advisor,
        MockImplementation,
        Single_SQL,
        Mult_AWR,
        Mult_PA,
        Mult_SGA,
    }
}
