namespace ZenmeMex.Oracle.SQLab
{
    /// <summary>
    /// Defines the kind of optimization goal
    /// </summary>
    public enum OptimizationGoalType { TotalElapsedTime, FirstRowElapsedTime, PhysicalReads, LogicalReads, CPUTime }
}
