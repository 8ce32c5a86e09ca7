/*
 * String constants for statistic names, chart labels and format patterns, with no behavior of
 * their own. Because each member is a const, callers in other assemblies keep the value compiled
 * in and only see a change once they are rebuilt. Several groups spell one statistic in more than
 * one way. The prefixed groups near the end reuse names of CollectSource members.
 */
using System;

namespace ZenmeMex.SQLWorkload
{
    public static class ClassConsts
    {
        public const string TimeslotedBaseTotal = "Total";

        /// <summary>
        /// Reads, PHYSICAL_IO_READS, Total physical reads and total_physical_reads differ in
        /// wording, case and spacing, so an exact, case-sensitive string comparison treats each as
        /// a separate name.
        /// </summary>
        public const string ProjStatReads = "Reads";
        public const string ProjStatLOGICAL_READS = "LOGICAL_READS";
        public const string ProjStatPHYSICAL_IO_READS = "PHYSICAL_IO_READS";
        public const string ProjStatTotalPhysicalReads = "Total physical reads";
        public const string ProjStatTotal_physical_reads = "total_physical_reads";

        public const string ProjStatDuration = "Duration";
        public const string ProjStatTotalElapsedTime = "Total elapsed time";
        public const string ProjStatTotal_elapsed_time = "total_elapsed_time";

        public const string ProjStatCPU = "CPU";
        public const string ProjStatTotalWorkerTime = "Total worker time";
        public const string ProjStatTotal_worker_time = "total_worker_time";

        /// <summary>
        /// SEProjStatSSION_LOGICAL_READS holds SESSION_LOGICAL_READS; any comparison sees that
        /// value, not the member name.
        /// </summary>
        public const string SEProjStatSSION_LOGICAL_READS = "SESSION_LOGICAL_READS";
        public const string ProjStatBUFFER_GETS = "BUFFER_GETS";
        public const string ProjStatBUFFER_GETS_DELTA = "BUFFER_GETS_DELTA";
        public const string ProjStatCPU_USED = "CPU_USED";
        public const string ProjStatCPU_TIME = "CPU_TIME";
        public const string ProjStatCPU_TIME_DELTA = "CPU_TIME_DELTA";
        public const string ProjStatELAPSED_TIME = "ELAPSED_TIME";
        public const string ProjStatELAPSED_TIME_DELTA = "ELAPSED_TIME_DELTA";

        /// <summary>
        /// Same value as UtilConsts.CustomColorSeparator.
        /// </summary>
        public const string CommaSepater = ",";
        /// <summary>
        /// These are format patterns. string.Format(NumQ, 5) gives "(5)", StatColName with 2 gives
        /// "StatColumn2", labelName with 2 gives "label2", and ValueLabelSeparator with "CPU" gives
        /// "CPU:".
        /// </summary>
        public const string NumQ = "({0})";
        public const string StatColName = "StatColumn{0}";
        public const string labelName = "label{0}";
        public const string ValueLabelSeparator = "{0}:";

        public const string AWR_BUFFER_GETS_DELTA = "Buffer Gets Delta";
        /// <summary>
        /// AWR_COST, PA_COST and SQLArea_COST are all "Cost", and the SQL Server groups below all
        /// use "COST", so the value alone can't tell which source it belongs to.
        /// </summary>
        public const string AWR_COST = "Cost";
        public const string AWR_CPU_TIME_DELTA = "CPU Time Delta";
        public const string AWR_DIRECT_WRITES_DELTA = "Direct Writes Delta";
        public const string AWR_DISK_READS_DELTA = "Disk Reads Delta";
        public const string AWR_ELAPSED_TIME_DELTA = "Elapsed Time Delta";

        public const string PA_COST = "Cost";
        public const string PA_CPU_USED = "CPU Used";
        public const string PA_ELAPSED_TIME = "Elapsed Time";
        public const string PA_SESSION_LOGICAL_READS = "Session Logical Reads";

        public const string SQLArea_BUFFER_GETS = "Buffer Gets";
        public const string SQLArea_COST = "Cost";
        public const string SQLArea_CPU_TIME = "CPU Time";
        public const string SQLArea_ELAPSED_TIME = "Elapsed Time";

        public const string SSPA_COST = "COST";
        /// <summary>
        /// SSPA_CPU_USED and SSPA_LOGICAL_READS hold the same text as ProjStatCPU_USED and
        /// ProjStatLOGICAL_READS above.
        /// </summary>
        public const string SSPA_CPU_USED = "CPU_USED";
        public const string SSPA_ELAPSED_TIME = "ELAPSED_TIME";
        public const string SSPA_LOGICAL_READS = "LOGICAL_READS";
        public const string SSPA_PHYSICAL_IO_READS = "PHYSICAL_IO_READS";
        public const string SSPA_PHYSICAL_IO_WRITES = "PHYSICAL_IO_WRITES";

        public const string SSPlanCache_COST = "COST";
        public const string SSPlanCache_TOTAL_ELAPSED_TIME = "TOTAL_ELAPSED_TIME";
        public const string SSPlanCache_TOTAL_LOGICAL_READS = "TOTAL_LOGICAL_READS";
        public const string SSPlanCache_TOTAL_LOGICAL_WRITES = "TOTAL_LOGICAL_WRITES";
        public const string SSPlanCache_TOTAL_PHYSICAL_READS = "TOTAL_PHYSICAL_READS";
        public const string SSPlanCache_TOTAL_WORKER_TIME = "TOTAL_WORKER_TIME";

        /// <summary>
        /// SSSoSSE repeats the SSPlanCache values one for one.
        /// </summary>
        public const string SSSoSSE_COST = "COST";
        public const string SSSoSSE_TOTAL_ELAPSED_TIME = "TOTAL_ELAPSED_TIME";
        public const string SSSoSSE_TOTAL_LOGICAL_READS = "TOTAL_LOGICAL_READS";
        public const string SSSoSSE_TOTAL_LOGICAL_WRITES = "TOTAL_LOGICAL_WRITES";
        public const string SSSoSSE_TOTAL_PHYSICAL_READS = "TOTAL_PHYSICAL_READS";
        public const string SSSoSSE_TOTAL_WORKER_TIME = "TOTAL_WORKER_TIME";

        public const string SSSQLProfiler_COST = "COST";
        public const string SSSQLProfiler_CPU = "CPU";
        public const string SSSQLProfiler_DISK_READS_DELTA = "DISK_READS_DELTA";
    }
}
