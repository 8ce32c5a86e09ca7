namespace ZenmeMex.SQLSvr.TraceReader
{
    /// <summary>
    /// Where a SQL Profiler capture was read from: trace files or a trace table (None when unset).
    /// Written from its callers (SQLProfilerSummary.TraceType, SQLWorkloadSQLServerCommon.StringToTraceType).
    /// </summary>
    public enum TraceType
    {
        None,
        File,
        Table
    }
}
