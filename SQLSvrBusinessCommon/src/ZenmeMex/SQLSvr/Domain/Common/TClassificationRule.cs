namespace ZenmeMex.SQLSvr.Domain.Common
{
    /// <summary>
    /// The classification rule a criteria XML names (written from TClassificationCriteria, which reads and writes it).
    /// </summary>
    public enum TClassificationRule
    {
        None,
        NoOfProblematicTable,
        NoOfComplexTable,
        NoOfSimpleTable,
        NoOfPlan,
        TableRow,
        TableSize,
        TableInit,
        TableNoSize,
        FullIndexScan,
        NestedLoopRow,
        NestedLoopSize,
        NestedLoopInit,
        NestedNoSize
    }
}
