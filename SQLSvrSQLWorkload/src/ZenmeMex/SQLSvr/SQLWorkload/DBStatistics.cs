namespace ZenmeMex.SQLSvr.SQLWorkload
{
    /// <summary>
    /// DBTotal Statistic.
    /// </summary>
    public enum DBStatistics
    { 
        /// <summary>
        /// CPU
        /// </summary>
        TotalWorkerTime,

        /// <summary>
        /// Logical Reads
        /// </summary>
        TotalLogicalReads,

        /// <summary>
        /// elapsed time
        /// </summary>
        TotalElapsedTime,

        /// <summary>
        /// Physical Read
        /// </summary>
        TotalPhysicalRead,

        /// <summary>
        /// Logical Writes
        /// </summary>
        TotalLogicalWriters,
    }
}
