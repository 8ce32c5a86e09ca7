/*
 * Declares the column layout of a plan-cache SQL workload. It has one string constant per column
 * name, group and second-group labels, and an InitColumnList override that builds a
 * SQLWorkLoadColumnDefinition for each column and passes it to the caller's callback. Identity and
 * text columns come first, then hidden handle and offset columns, then seven measures of five
 * statistics each. The class only fixes each column's name, display text, data type, groups and
 * usable flag; whoever supplies the callback decides what happens to the definitions. One shared
 * instance is exposed through DefaultInstance.
 */
namespace ZenmeMex.SQLSvr.Business.Common.SQLWorkload
{
    /// <summary>
    /// Sealed, so the column list can only change here. It adds nothing but constants, the
    /// InitColumnList override and the shared instance.
    /// </summary>
    public sealed class PlanCacheSQLWorkLoadColumnInfo : BaseSQLWorkLoadColumnInfo
    {
        #region Common Implementation

        #region Column Name

        /// <summary>
        /// Each constant's value is the column key that InitColumnList passes as the definition
        /// Name, and each constant is named C_ColumnName_ plus that value. These are public const,
        /// so other assemblies that read them compile the value in and must be rebuilt if a value
        /// changes.
        /// </summary>
        public const string C_ColumnName_dbid = "dbid";

        public const string C_ColumnName_dbname = "dbname";

        public const string C_ColumnName_schema = "schema";

        public const string C_ColumnName_objectid = "objectid";

        public const string C_ColumnName_objname = "objname";

        /// <summary>
        /// sql_statement is registered as a visible column, while full_text further down is
        /// registered hidden.
        /// </summary>
        public const string C_ColumnName_sql_statement = "sql_statement";

        /// <summary>
        /// Mixed case unlike its neighbours. The value is the same "StatementType" string as
        /// SQLProfilerSQLWorkLoadColumnInfo.C_ColumnName_StatementType, and both display as
        /// "Statement Type".
        /// </summary>
        public const string C_ColumnName_StatementType = "StatementType";

        public const string C_ColumnName_query_plan = "query_plan";

        public const string C_ColumnName_query_hash = "query_hash";

        public const string C_ColumnName_query_plan_hash = "query_plan_hash";

        public const string C_ColumnName_full_text = "full_text";

        public const string C_ColumnName_plan_generation_num = "plan_generation_num";

        /// <summary>
        /// The order of these constants does not set column order; only the order of calls in
        /// InitColumnList does. plan_handle is declared here but registered after execution_count,
        /// next to sql_handle and the two offsets.
        /// </summary>
        public const string C_ColumnName_plan_handle = "plan_handle";

        public const string C_ColumnName_creation_time = "creation_time";

        public const string C_ColumnName_last_execution_time = "last_execution_time";

        public const string C_ColumnName_execution_count = "execution_count";

        public const string C_ColumnName_sql_handle = "sql_handle";

        public const string C_ColumnName_statement_start_offset = "statement_start_offset";

        public const string C_ColumnName_statement_end_offset = "statement_end_offset";

        /// <summary>
        /// From here on, the constants come in blocks of five per measure (total, max, min, avg,
        /// last). Each block matches one C_ColumnGroup_ constant below.
        /// </summary>
        public const string C_ColumnName_total_worker_time = "total_worker_time";

        public const string C_ColumnName_max_worker_time = "max_worker_time";

        public const string C_ColumnName_min_worker_time = "min_worker_time";

        public const string C_ColumnName_avg_worker_time = "avg_worker_time";

        public const string C_ColumnName_last_worker_time = "last_worker_time";

        public const string C_ColumnName_total_physical_reads = "total_physical_reads";

        public const string C_ColumnName_max_physical_reads = "max_physical_reads";

        public const string C_ColumnName_min_physical_reads = "min_physical_reads";

        public const string C_ColumnName_avg_physical_reads = "avg_physical_reads";

        public const string C_ColumnName_last_physical_reads = "last_physical_reads";

        public const string C_ColumnName_total_logical_writes = "total_logical_writes";

        public const string C_ColumnName_max_logical_writes = "max_logical_writes";

        public const string C_ColumnName_min_logical_writes = "min_logical_writes";

        public const string C_ColumnName_avg_logical_writes = "avg_logical_writes";

        public const string C_ColumnName_last_logical_writes = "last_logical_writes";

        public const string C_ColumnName_total_logical_reads = "total_logical_reads";

        public const string C_ColumnName_max_logical_reads = "max_logical_reads";

        public const string C_ColumnName_min_logical_reads = "min_logical_reads";

        public const string C_ColumnName_avg_logical_reads = "avg_logical_reads";

        public const string C_ColumnName_last_logical_reads = "last_logical_reads";

        public const string C_ColumnName_total_elapsed_time = "total_elapsed_time";

        public const string C_ColumnName_max_elapsed_time = "max_elapsed_time";

        public const string C_ColumnName_min_elapsed_time = "min_elapsed_time";

        public const string C_ColumnName_avg_elapsed_time = "avg_elapsed_time";

        public const string C_ColumnName_last_elapsed_time = "last_elapsed_time";

        public const string C_ColumnName_total_rows = "total_rows";

        public const string C_ColumnName_max_rows = "max_rows";

        public const string C_ColumnName_min_rows = "min_rows";

        public const string C_ColumnName_avg_rows = "avg_rows";

        public const string C_ColumnName_last_rows = "last_rows";

        public const string C_ColumnName_total_clr_time = "total_clr_time";

        public const string C_ColumnName_max_clr_time = "max_clr_time";

        public const string C_ColumnName_min_clr_time = "min_clr_time";

        public const string C_ColumnName_avg_clr_time = "avg_clr_time";

        public const string C_ColumnName_last_clr_time = "last_clr_time";

        #endregion


        #region Display Name

        #region Column Group
        /// <summary>
        /// These values are display labels, not column keys. Each is passed as GroupName to all
        /// five columns of one measure, so the seven groups here cover the 35 measure columns.
        /// </summary>
        public const string C_ColumnGroup_WorkerTime = "Worker Time (CPU)";

        public const string C_ColumnGroup_PhysicalReads = "Physical Reads";

        public const string C_ColumnGroup_LogicalWrites = "Logical Writes";

        public const string C_ColumnGroup_LogicalReads = "Logical Reads";

        public const string C_ColumnGroup_ElapsedTime = "Elapsed Time";

        public const string C_ColumnGroup_Rows = "Rows";

        public const string C_ColumnGroup_CLRTime = "CLR Time";
        #endregion

        #region Second Column Group
        /// <summary>
        /// Passed as SecondGroupName, these five labels split each measure group by statistic. For
        /// example, max_physical_reads gets the pair "Physical Reads" / "Maximum".
        /// </summary>
        public const string C_SecondColumnGroup_Total = "Total";

        public const string C_SecondColumnGroup_Max = "Maximum";

        public const string C_SecondColumnGroup_Min = "Minimum";

        public const string C_SecondColumnGroup_Avg = "Average";

        public const string C_SecondColumnGroup_Last = "Last";
        #endregion
        #endregion

        /// <summary>
        /// Makes one callback call per column and keeps nothing itself. The 54 calls register each
        /// of the 54 column-name constants once, in the order written here, which is what the
        /// callback receives. A column left out here gets no definition at all.
        /// </summary>
        protected override void InitColumnList(System.Action<SQLWorkLoadColumnDefinition> aInputColumnInfoAction)
        {
            // 隐藏掉的字段
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_dbid, false));

            // No type is given, so the column defaults to string; only the counters and times
            // below declare int, long or DateTime.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_dbname, "Database Name"));

            // Display text is given, so the definition is usable; with no type argument it gets
            // typeof(string) and empty group names.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_schema, "Schema"));

            // Hidden like dbid, though it lacks the marker comment. The (name, bool) overload
            // makes DisplayName equal to "objectid", DataType string, both groups empty and
            // Useable false.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_objectid, false));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_objname, "Object Name"));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_sql_statement, "SQL Statement"));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_StatementType, "Statement Type"));

            // The plan column has no type argument, so it is string-typed like the other text
            // columns.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_query_plan, "Query Plan"));

            // query_hash stays visible while the next line hides query_plan_hash.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_query_hash, "Query Hash"));
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_query_plan_hash, false));

            // Hidden, so only sql_statement carries statement text among the usable columns.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_full_text, false));

            // typeof(int) is passed alongside the display text through the three-argument
            // overload; groups stay empty and Useable stays true.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_plan_generation_num, "Plan Generation Num", typeof(int)));

            // Both time columns use typeof(System.DateTime); they are the only DateTime columns in
            // this list.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_creation_time, "Creation Time", typeof(System.DateTime)));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_last_execution_time, "Last Execution Time", typeof(System.DateTime)));

            // Displayed as "Execution", the same text the profiler layout uses for its own
            // execution column.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_execution_count, "Execution", typeof(int)));
            

            // 隐藏掉的字段
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_plan_handle, false));

            // 隐藏掉的字段
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_sql_handle, false));

            // 隐藏掉的字段
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_statement_start_offset, false));
            // 隐藏掉的字段
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_statement_end_offset, false));



            // Each measure below follows one pattern: total, max, min, avg, last, all numeric, all
            // with the same group and a matching second group. Keep a new measure to the same five
            // rows and constants.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_total_worker_time, "Total Worker Time (CPU)", typeof(int), C_ColumnGroup_WorkerTime, C_SecondColumnGroup_Total));

            // Traced through the five-argument overload: Name "max_worker_time", DisplayName "Max
            // Worker Time (CPU)", DataType int, GroupName "Worker Time (CPU)", SecondGroupName
            // "Maximum", Useable true.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_max_worker_time, "Max Worker Time (CPU)", typeof(int), C_ColumnGroup_WorkerTime, C_SecondColumnGroup_Max));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_min_worker_time, "Min Worker Time (CPU)", typeof(int), C_ColumnGroup_WorkerTime, C_SecondColumnGroup_Min));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_avg_worker_time, "Avg Worker Time (CPU)", typeof(int), C_ColumnGroup_WorkerTime, C_SecondColumnGroup_Avg));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_last_worker_time, "Last Worker Time (CPU)", typeof(int), C_ColumnGroup_WorkerTime, C_SecondColumnGroup_Last));

            // ***************************
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_total_physical_reads, "Total Physical Reads", typeof(int), C_ColumnGroup_PhysicalReads, C_SecondColumnGroup_Total));

            // Physical reads block: same five statistics and order as worker time, grouped under
            // C_ColumnGroup_PhysicalReads.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_max_physical_reads, "Max Physical Reads", typeof(int), C_ColumnGroup_PhysicalReads, C_SecondColumnGroup_Max));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_min_physical_reads, "Min Physical Reads", typeof(int), C_ColumnGroup_PhysicalReads, C_SecondColumnGroup_Min));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_avg_physical_reads, "Avg Physical Reads", typeof(int), C_ColumnGroup_PhysicalReads, C_SecondColumnGroup_Avg));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_last_physical_reads, "Last Physical Reads", typeof(int), C_ColumnGroup_PhysicalReads, C_SecondColumnGroup_Last));

            // ***************************
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_total_logical_writes, "Total Logical Writes", typeof(int), C_ColumnGroup_LogicalWrites, C_SecondColumnGroup_Total));

            // Logical writes block, grouped under C_ColumnGroup_LogicalWrites with the same five
            // second groups.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_max_logical_writes, "Max Logical Writes", typeof(int), C_ColumnGroup_LogicalWrites, C_SecondColumnGroup_Max));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_min_logical_writes, "Min Logical Writes", typeof(int), C_ColumnGroup_LogicalWrites, C_SecondColumnGroup_Min));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_avg_logical_writes, "Avg Logical Writes", typeof(int), C_ColumnGroup_LogicalWrites, C_SecondColumnGroup_Avg));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_last_logical_writes, "Last Logical Writes", typeof(int), C_ColumnGroup_LogicalWrites, C_SecondColumnGroup_Last));

            // ***************************
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_total_logical_reads, "Total Logical Reads", typeof(int), C_ColumnGroup_LogicalReads, C_SecondColumnGroup_Total));

            // Logical reads block, grouped under C_ColumnGroup_LogicalReads.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_max_logical_reads, "Max Logical Reads", typeof(int), C_ColumnGroup_LogicalReads, C_SecondColumnGroup_Max));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_min_logical_reads, "Min Logical Reads", typeof(int), C_ColumnGroup_LogicalReads, C_SecondColumnGroup_Min));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_avg_logical_reads, "Avg Logical Reads", typeof(int), C_ColumnGroup_LogicalReads, C_SecondColumnGroup_Avg));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_last_logical_reads, "Last Logical Reads", typeof(int), C_ColumnGroup_LogicalReads, C_SecondColumnGroup_Last));

            // ***************************
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_total_elapsed_time, "Total Elapsed Time", typeof(long), C_ColumnGroup_ElapsedTime, C_SecondColumnGroup_Total));

            // The remaining elapsed-time statistics pass typeof(int).
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_max_elapsed_time, "Max Elapsed Time", typeof(int), C_ColumnGroup_ElapsedTime, C_SecondColumnGroup_Max));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_min_elapsed_time, "Min Elapsed Time", typeof(int), C_ColumnGroup_ElapsedTime, C_SecondColumnGroup_Min));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_avg_elapsed_time, "Avg Elapsed Time", typeof(int), C_ColumnGroup_ElapsedTime, C_SecondColumnGroup_Avg));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_last_elapsed_time, "Last Elapsed Time", typeof(int), C_ColumnGroup_ElapsedTime, C_SecondColumnGroup_Last));

            // ***************************
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_total_rows, "Total Rows", typeof(int), C_ColumnGroup_Rows, C_SecondColumnGroup_Total));

            // Rows block: the values are row counts rather than times, but it uses the same
            // five-statistic pattern under C_ColumnGroup_Rows.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_max_rows, "Max Rows", typeof(int), C_ColumnGroup_Rows, C_SecondColumnGroup_Max));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_min_rows, "Min Rows", typeof(int), C_ColumnGroup_Rows, C_SecondColumnGroup_Min));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_avg_rows, "Avg Rows", typeof(int), C_ColumnGroup_Rows, C_SecondColumnGroup_Avg));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_last_rows, "Last Rows", typeof(int), C_ColumnGroup_Rows, C_SecondColumnGroup_Last));

            // ***************************
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_total_clr_time, "Total CLR Time", typeof(int), C_ColumnGroup_CLRTime, C_SecondColumnGroup_Total));

            // CLR time block, the last one registered; it keeps the same total, max, min, avg,
            // last order.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_max_clr_time, "Max CLR Time", typeof(int), C_ColumnGroup_CLRTime, C_SecondColumnGroup_Max));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_min_clr_time, "Min CLR Time", typeof(int), C_ColumnGroup_CLRTime, C_SecondColumnGroup_Min));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_avg_clr_time, "Avg CLR Time", typeof(int), C_ColumnGroup_CLRTime, C_SecondColumnGroup_Avg));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_last_clr_time, "Last CLR Time", typeof(int), C_ColumnGroup_CLRTime, C_SecondColumnGroup_Last));
        }
        #endregion


        #region Singleton Implementation

        /// <summary>
        /// Created once by the static initializer when the type is initialized. The readonly
        /// modifier keeps the field from being pointed at another instance.
        /// </summary>
        private static readonly PlanCacheSQLWorkLoadColumnInfo FDefaultInstance = new PlanCacheSQLWorkLoadColumnInfo();

        /// <summary>
        /// Every read returns the same object held in FDefaultInstance, so callers share one column
        /// layout.
        /// </summary>
        public static PlanCacheSQLWorkLoadColumnInfo DefaultInstance
        {
            get
            {
                return FDefaultInstance;
            }
        }
        #endregion
    }
}
