/*
 * Converts and formats workload SQL attribute values for grid display, using per-source tables
 * that map each attribute name to a caption and an optional CLR type. SQLStatColumnName is one
 * shared instance whose five case-sensitive dictionaries, one per table-backed CollectSource, are
 * filled once at construction and only read afterwards through GetColType and GetDisplayColName.
 * FixWorkloadSQLsDataType walks every WorkloadSQL and swaps its SQLInfoList and SQLKeyList for
 * copies whose values are normalized by GetColType and CastDataToCorrespondingType, while
 * HandleExtraColumnDisplayText reformats a single cell's text in the same way for display.
 * GetCorrespondingUnboundedType and SetColumnDisplayStringAccordingToUnboundedType turn a CLR type
 * into a DevExpress unbound column type and then into a matching numeric display mask. For a
 * table-backed source, an attribute name that is not registered makes these lookups throw
 * KeyNotFoundException.
 */
using System;
using System.IO;
using DevExpress.XtraGrid.Columns;
using ZenmeMex.SQLWorkload;
using DevExpress.Data;
using DevExpress.Utils;
using System.Collections.Generic;
using ZenmeMex.SQLSvr.TraceReader;
using ZenmeMex.SQLSvr.Common;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
	/// <summary>
	/// Apart from the nested SQLStatColumnName singleton, whose tables every lookup here shares,
	/// the helpers keep no state.
	/// </summary>
	public static class TWorkloadGridCommon
	{
     
		/// <summary>
		/// Maps a CLR type to the DevExpress unbound column type: Int32 becomes Integer, Double
		/// becomes Decimal, and String or any other type, including a null argument, falls back to
		/// String.
		/// </summary>
		public static UnboundColumnType GetCorrespondingUnboundedType(System.Type aType)
		{
			UnboundColumnType type = UnboundColumnType.String;
			// Types are compared exactly, so Int64, Int16, Decimal, Single and nullable types such
			// as int? all match no branch and keep the String default.
			if (aType == typeof(Int32))
				type = UnboundColumnType.Integer;
			else if (aType == typeof(String))
				type = UnboundColumnType.String;
			else if (aType == typeof(Double))
				type = UnboundColumnType.Decimal;
			return type;
		}


        /// <summary>
        /// Rewrites one cell's text in place for display, using the type GetColType reports for the
        /// attribute under the source. Only Int32 and Double change the text; string, and any other
        /// type, leave aReturnText exactly as it came in.
        /// </summary>
        public static void HandleExtraColumnDisplayText( CollectSource aSQLSource, string aAttrName, ref  string aReturnText)
        {
            TWorkloadGridCommon.SQLStatColumnName statColName = TWorkloadGridCommon.SQLStatColumnName.Instance;

            // For the five table-backed sources aAttrName must be registered in Init, or the
            // dictionary indexer throws KeyNotFoundException; the Oracle sources and any other
            // source fall back to string, so their text is never reformatted here.
            System.Type destType = statColName.GetColType(aSQLSource, aAttrName);
            if (destType == typeof(Int32))
            {
                Int64 int64;
                // The text is parsed as Int64, so counts beyond Int32 range still format. The
                // default integer style accepts surrounding whitespace and a leading sign but not
                // group separators, so text that is already formatted, such as "1,234", fails to
                // parse and stays as it is.
                if (Int64.TryParse(aReturnText.ToString(), out int64))
                {
                    // N0 adds the current culture's group separators and no decimals: "1234567"
                    // becomes "1,234,567" under en-US.
                    aReturnText = String.Format("{0:N0}", int64);
                }
            }
            else if (destType == typeof(Double))
            {
                // Unlike the integer branch, Double.Parse throws FormatException on text that is
                // not a number, so the cell must hold a valid double in the current culture. N6
                // keeps six decimals: "0.5" becomes "0.500000" and "1234.5" becomes "1,234.500000"
                // under en-US.
                aReturnText = String.Format("{0:N6}", Double.Parse(aReturnText));
            }
        }    

		/// <summary>
		/// Gives a grid column the numeric mask that matches its unbound type, with the same digits
		/// HandleExtraColumnDisplayText produces for text. Integer gets group separators and no
		/// decimals, and Decimal gets group separators and six decimals, so 1234.5 shows as
		/// 1,234.500000. String, or any other type, leaves the column's DisplayFormat unchanged.
		/// </summary>
		public static void SetColumnDisplayStringAccordingToUnboundedType(UnboundColumnType aColType, ref GridColumn aColumn)
		{
            if (aColType == UnboundColumnType.Integer)
			{
                // The final 0 forces at least one digit, so a zero value shows as 0 rather than as
                // an empty cell.
                aColumn.DisplayFormat.FormatString = "#,##0";
                // FormatType is set alongside the string so the grid reads the mask as a numeric
                // format.
                aColumn.DisplayFormat.FormatType = FormatType.Numeric;
			}         
            else if (aColType == UnboundColumnType.Decimal)
			{
                aColumn.DisplayFormat.FormatString = "#,##0.000000";
                aColumn.DisplayFormat.FormatType = FormatType.Numeric;
			}   
		} 

        /// <summary>
        /// Normalizes the stored values of every WorkloadSQL in the collection according to the
        /// column types registered for aSource. Each item's dictionaries are replaced with rebuilt
        /// copies rather than edited, so the WorkloadSQL objects stay the same while any outside
        /// reference to an old dictionary keeps the old values. If a key is not registered for a
        /// table-backed source, the lookup throws partway through, and items already visited stay
        /// converted.
        /// </summary>
        public static void FixWorkloadSQLsDataType( ref WorkloadSQLs aWorkloadSQLs, CollectSource aSource)
        {
            WorkloadSQLs workloadSQLs = new WorkloadSQLs();
            foreach (WorkloadSQL aWorkloadSQL in aWorkloadSQLs)
            {                
                // The fields are passed by ref so FixSQLList can point them at its new dictionary.
                // This compiles only while SQLInfoList and SQLKeyList are fields rather than
                // properties, and while WorkloadSQL is a class, because the fields of a foreach
                // variable of struct type could not be passed by ref.
                FixSQLList(ref aWorkloadSQL.SQLInfoList, aSource);
                // Key values go through the same conversion as info values, so a key value "007"
                // under an Int32-typed column is stored as "7".
                FixSQLList(ref aWorkloadSQL.SQLKeyList, aSource);
     
            }       
        }

        /// <summary>
        /// Builds a copy of aSQLList with each value normalized for its column type, then points
        /// the caller's variable at the copy. Keys are copied unchanged from a dictionary, where
        /// they are already unique, so Add cannot meet a duplicate. An empty list yields a new
        /// empty dictionary, and a null list throws NullReferenceException at the foreach.
        /// </summary>
        private static void FixSQLList(ref Dictionary<string, string> aSQLList, CollectSource aSource)
        {
            // Writing into a separate dictionary leaves aSQLList untouched until the final
            // assignment, so an exception from GetColType leaves the caller's field as it was. The
            // copy uses the default case-sensitive comparer, whatever comparer aSQLList had.
            Dictionary<string, string> fixSQLList = new Dictionary<string, string>();
            SQLStatColumnName statColName = TWorkloadGridCommon.SQLStatColumnName.Instance;        
            foreach( KeyValuePair<string,string> keyValue in aSQLList)
            {  
                // For a table-backed source the key must be registered, or the indexer throws; for
                // every other source the result is string, which leaves the value unchanged.
                System.Type destType = statColName.GetColType(aSource, keyValue.Key);
                string destStr = CastDataToCorrespondingType(destType, keyValue.Value);
                fixSQLList.Add(keyValue.Key, destStr);
            }
            // Assigning through ref replaces the caller's field; only at this point does the
            // caller see the converted values.
            aSQLList = fixSQLList;
        }


        /// <summary>
        /// Returns aStr in a canonical form for its column type. The text comes back unchanged when
        /// the type is neither Int32 nor double, when it does not parse, or when it is null, since
        /// TryParse simply fails on null. Int32 columns are parsed as Int64, so " +0042 " becomes
        /// "42" and "5000000000" is kept rather than rejected.
        /// </summary>
        private static string CastDataToCorrespondingType(System.Type aType, string aStr)
        {
            string result = aStr;
            if (aType == typeof(Int32))
            {
                Int64 int64;
                if (Int64.TryParse(aStr, out int64))
                {
                    // Int64.ToString drops leading zeros, the plus sign and surrounding whitespace
                    // and adds no separators, so the stored form parses back in the same culture.
                    result = int64.ToString();
                }
            }
            else if (aType == typeof(double))
            {
                Double doubleParse;
                // The default style for double accepts group separators, unlike the integer
                // branch: "1,234.50" becomes "1234.5" under en-US, and "1.50" becomes "1.5".
                if (Double.TryParse(aStr, out doubleParse))
                {
                    result = doubleParse.ToString();
                }            
            }
            return result;
        }


        #region nested class
        /// <summary>
        /// Holds per-source column metadata: for each table-backed collection source, a dictionary
        /// from attribute name to caption and optional CLR type. The tables are filled once by the
        /// private constructor, and no code here writes to them afterwards.
        /// </summary>
        public class SQLStatColumnName
        {
            /// <summary>
            /// Created during type initialization, so Init runs once. A duplicate key in Init would
            /// make Dictionary.Add throw ArgumentException there, and that error would surface as a
            /// TypeInitializationException.
            /// </summary>
            public static readonly SQLStatColumnName Instance = new SQLStatColumnName();

            /// <summary>
            /// Per-attribute metadata: the caption shown for the column and, when set, the CLR type
            /// used for conversion and formatting. The one-argument constructor leaves DataType
            /// null, which GetColType reports as string.
            /// </summary>
            private class SQLStatColumnInfo
            {
                public string DisplayName;
                public System.Type DataType;
                public SQLStatColumnInfo(string aDisplayName)
                {
                    this.DisplayName = aDisplayName;
                }
                public SQLStatColumnInfo(string aDisplayName, System.Type aDataType)
                {
                    this.DisplayName = aDisplayName;
                    this.DataType = aDataType;
                }
            }



            /// <summary>
            /// One table per CollectSource that has its own names: Profiler for SSSQLProfiler,
            /// PlanCache for SSPlanCache, PA for SSPA, Scan for Manual and SOSSE for SSSoSSE. Keys
            /// use the default case-sensitive comparer, so a lookup must match the registered
            /// spelling and case exactly.
            /// </summary>
            private Dictionary<string, SQLStatColumnInfo> FProfilerSQLAndStatArr = new Dictionary<string, SQLStatColumnInfo>();
            private Dictionary<string, SQLStatColumnInfo> FPlanCacheSQLAndStatArr = new Dictionary<string, SQLStatColumnInfo>();
            private Dictionary<string, SQLStatColumnInfo> FPASQLAndStatArr = new Dictionary<string, SQLStatColumnInfo>();
            private Dictionary<string, SQLStatColumnInfo> FScanSQLAndStatArr = new Dictionary<string, SQLStatColumnInfo>();
            private Dictionary<string, SQLStatColumnInfo> FSOSSESQLAndStatArr = new Dictionary<string, SQLStatColumnInfo>();

            /// <summary>
            /// The constructor is private, so Instance is the only object and Init fills each table
            /// once.
            /// </summary>
            private SQLStatColumnName()
            {
                Init();
            }

            /// <summary>
            /// Registers every attribute name that the table-backed sources can look up, together
            /// with its caption. A name added twice to one table throws ArgumentException, and a
            /// name left out makes GetColType and GetDisplayColName throw for that source. To have
            /// a column converted and formatted as a number, register it with the two-argument
            /// constructor and typeof(Int32) or typeof(Double).
            /// </summary>
            private void Init()
            {
                //Profiler
                FProfilerSQLAndStatArr.Add("DatabaseName", new SQLStatColumnInfo("DatabaseName"));
                FProfilerSQLAndStatArr.Add("ApplicationName", new SQLStatColumnInfo("ApplicationName"));
                FProfilerSQLAndStatArr.Add("ClientProcessID", new SQLStatColumnInfo("ClientProcessID"));
                FProfilerSQLAndStatArr.Add("ServerName", new SQLStatColumnInfo("ServerName"));
                FProfilerSQLAndStatArr.Add("SessionLoginName", new SQLStatColumnInfo("SessionLoginName"));
                FProfilerSQLAndStatArr.Add("SPID", new SQLStatColumnInfo("SPID"));
                FProfilerSQLAndStatArr.Add("TextData", new SQLStatColumnInfo("TextData"));
                FProfilerSQLAndStatArr.Add("CPU", new SQLStatColumnInfo("CPU"));
                FProfilerSQLAndStatArr.Add("Duration", new SQLStatColumnInfo("Duration"));
                FProfilerSQLAndStatArr.Add("StartTime", new SQLStatColumnInfo("StartTime"));
                FProfilerSQLAndStatArr.Add("EndTime", new SQLStatColumnInfo("EndTime"));

                FProfilerSQLAndStatArr.Add("HostName", new SQLStatColumnInfo("HostName"));
                FProfilerSQLAndStatArr.Add("GroupID", new SQLStatColumnInfo("GroupID"));
                FProfilerSQLAndStatArr.Add("IsSystem", new SQLStatColumnInfo("IsSystem"));
                FProfilerSQLAndStatArr.Add("LineNumber", new SQLStatColumnInfo("LineNumber"));
                FProfilerSQLAndStatArr.Add("LoginName", new SQLStatColumnInfo("LoginName"));
                FProfilerSQLAndStatArr.Add("LoginSid", new SQLStatColumnInfo("LoginSid"));
                FProfilerSQLAndStatArr.Add("NTDomainName", new SQLStatColumnInfo("NTDomainName"));
                FProfilerSQLAndStatArr.Add("NTUserName", new SQLStatColumnInfo("NTUserName"));
                FProfilerSQLAndStatArr.Add("IntegerData", new SQLStatColumnInfo("IntegerData"));
                FProfilerSQLAndStatArr.Add("IntegerData2", new SQLStatColumnInfo("IntegerData2"));
                FProfilerSQLAndStatArr.Add("NestLevel", new SQLStatColumnInfo("NestLevel"));
                FProfilerSQLAndStatArr.Add("Offset", new SQLStatColumnInfo("Offset"));
                FProfilerSQLAndStatArr.Add("Reads", new SQLStatColumnInfo("Reads"));
                FProfilerSQLAndStatArr.Add("Writes", new SQLStatColumnInfo("Writes"));
                FProfilerSQLAndStatArr.Add("RequestID", new SQLStatColumnInfo("RequestID"));
                FProfilerSQLAndStatArr.Add("RowCounts", new SQLStatColumnInfo("RowCounts"));
                FProfilerSQLAndStatArr.Add("TransactionID", new SQLStatColumnInfo("TransactionID"));
                FProfilerSQLAndStatArr.Add("XactSequence", new SQLStatColumnInfo("XactSequence"));
                FProfilerSQLAndStatArr.Add("ObjectName", new SQLStatColumnInfo("ObjectName"));
                FProfilerSQLAndStatArr.Add("ObjectType", new SQLStatColumnInfo("ObjectType"));

                //PlanCache
                FPlanCacheSQLAndStatArr.Add("dbname", new SQLStatColumnInfo("dbname"));
                // PlanCache keys are lowercase with underscores, and they differ from the SSSoSSE
                // keys for the same measures, for example execution_count here against "Execution
                // count" below, so a name valid for one source is not found under the other.
                FPlanCacheSQLAndStatArr.Add("schema", new SQLStatColumnInfo("schema"));
                FPlanCacheSQLAndStatArr.Add("sql_statement", new SQLStatColumnInfo("sql_statement"));
                FPlanCacheSQLAndStatArr.Add("plan_generation_num", new SQLStatColumnInfo("plan_generation_num"));
                FPlanCacheSQLAndStatArr.Add("last_execution_time", new SQLStatColumnInfo("last_execution_time"));
                FPlanCacheSQLAndStatArr.Add("execution_count", new SQLStatColumnInfo("execution_count"));

                FPlanCacheSQLAndStatArr.Add("total_worker_time", new SQLStatColumnInfo("total_worker_time"));
                FPlanCacheSQLAndStatArr.Add("total_physical_reads", new SQLStatColumnInfo("total_physical_reads"));
                FPlanCacheSQLAndStatArr.Add("total_logical_writes", new SQLStatColumnInfo("total_logical_writes"));
                FPlanCacheSQLAndStatArr.Add("total_logical_reads", new SQLStatColumnInfo("total_logical_reads"));
                FPlanCacheSQLAndStatArr.Add("total_elapsed_time", new SQLStatColumnInfo("total_elapsed_time"));
                FPlanCacheSQLAndStatArr.Add("total_rows", new SQLStatColumnInfo("total_rows"));
                FPlanCacheSQLAndStatArr.Add("total_clr_time", new SQLStatColumnInfo("total_clr_time"));

                FPlanCacheSQLAndStatArr.Add("max_worker_time", new SQLStatColumnInfo("max_worker_time"));
                FPlanCacheSQLAndStatArr.Add("max_physical_reads", new SQLStatColumnInfo("max_physical_reads"));
                FPlanCacheSQLAndStatArr.Add("max_logical_writes", new SQLStatColumnInfo("max_logical_writes"));
                FPlanCacheSQLAndStatArr.Add("max_logical_reads", new SQLStatColumnInfo("max_logical_reads"));
                FPlanCacheSQLAndStatArr.Add("max_elapsed_time", new SQLStatColumnInfo("max_elapsed_time"));
                FPlanCacheSQLAndStatArr.Add("max_rows", new SQLStatColumnInfo("max_rows"));
                FPlanCacheSQLAndStatArr.Add("max_clr_time", new SQLStatColumnInfo("max_clr_time"));

                FPlanCacheSQLAndStatArr.Add("min_physical_reads", new SQLStatColumnInfo("min_physical_reads"));
                FPlanCacheSQLAndStatArr.Add("min_logical_writes", new SQLStatColumnInfo("min_logical_writes"));
                FPlanCacheSQLAndStatArr.Add("min_logical_reads", new SQLStatColumnInfo("min_logical_reads"));
                FPlanCacheSQLAndStatArr.Add("min_elapsed_time", new SQLStatColumnInfo("min_elapsed_time"));
                FPlanCacheSQLAndStatArr.Add("min_rows", new SQLStatColumnInfo("min_rows"));
                FPlanCacheSQLAndStatArr.Add("min_clr_time", new SQLStatColumnInfo("min_clr_time"));

                FPlanCacheSQLAndStatArr.Add("last_worker_time", new SQLStatColumnInfo("last_worker_time"));
                FPlanCacheSQLAndStatArr.Add("last_physical_reads", new SQLStatColumnInfo("last_physical_reads"));
                FPlanCacheSQLAndStatArr.Add("last_logical_writes", new SQLStatColumnInfo("last_logical_writes"));
                FPlanCacheSQLAndStatArr.Add("last_logical_reads", new SQLStatColumnInfo("last_logical_reads"));
                FPlanCacheSQLAndStatArr.Add("last_elapsed_time", new SQLStatColumnInfo("last_elapsed_time"));
                FPlanCacheSQLAndStatArr.Add("last_rows", new SQLStatColumnInfo("last_rows"));
                FPlanCacheSQLAndStatArr.Add("last_clr_time", new SQLStatColumnInfo("last_clr_time"));

                //PA Trace
                FPASQLAndStatArr.Add("TIME_KEY", new SQLStatColumnInfo("TIME_KEY"));              
                // These uppercase keys are read only for CollectSource.SSPA; the Oracle source PA
                // does not use this table and returns attribute names directly in
                // GetDisplayColName.
                FPASQLAndStatArr.Add("INSTANCE_KEY", new SQLStatColumnInfo("INSTANCE_KEY"));
                FPASQLAndStatArr.Add("DB_KEY", new SQLStatColumnInfo("DB_KEY"));
                FPASQLAndStatArr.Add("CLIENT_MACHINE_KEY", new SQLStatColumnInfo("CLIENT_MACHINE_KEY"));
                FPASQLAndStatArr.Add("PROGRAM_KEY", new SQLStatColumnInfo("PROGRAM_KEY"));
                FPASQLAndStatArr.Add("OS_USER_KEY", new SQLStatColumnInfo("OS_USER_KEY"));
                FPASQLAndStatArr.Add("DB_USER_KEY", new SQLStatColumnInfo("DB_USER_KEY"));
                FPASQLAndStatArr.Add("CONTEXT_INFO_KEY", new SQLStatColumnInfo("CONTEXT_INFO_KEY"));

                FPASQLAndStatArr.Add("BATCH_KEY", new SQLStatColumnInfo("BATCH_KEY"));
                FPASQLAndStatArr.Add("SYNTAX_KEY", new SQLStatColumnInfo("SYNTAX_KEY"));
                FPASQLAndStatArr.Add("ERP1_KEY", new SQLStatColumnInfo("ERP1_KEY"));
                FPASQLAndStatArr.Add("ERP2_KEY", new SQLStatColumnInfo("ERP2_KEY"));
                FPASQLAndStatArr.Add("ERP3_KEY", new SQLStatColumnInfo("ERP3_KEY"));
                FPASQLAndStatArr.Add("ERP4_KEY", new SQLStatColumnInfo("ERP4_KEY"));
                FPASQLAndStatArr.Add("ERP5_KEY", new SQLStatColumnInfo("ERP5_KEY"));

                FPASQLAndStatArr.Add("DB_CPU_USAGE", new SQLStatColumnInfo("DB_CPU_USAGE"));
                FPASQLAndStatArr.Add("DEGREE_OF_PARALLELISM", new SQLStatColumnInfo("DEGREE_OF_PARALLELISM"));
                FPASQLAndStatArr.Add("PHYSICAL_IO", new SQLStatColumnInfo("PHYSICAL_IO"));
                FPASQLAndStatArr.Add("NUM_EXECUTIONS", new SQLStatColumnInfo("NUM_EXECUTIONS"));
                FPASQLAndStatArr.Add("ROWS_PROCESSED", new SQLStatColumnInfo("ROWS_PROCESSED"));
                FPASQLAndStatArr.Add("EXECUTIONS_STARTED", new SQLStatColumnInfo("EXECUTIONS_STARTED"));
                FPASQLAndStatArr.Add("EXECUTIONS_ENDED", new SQLStatColumnInfo("EXECUTIONS_ENDED"));
                FPASQLAndStatArr.Add("EXECUTIONS_RUNNING", new SQLStatColumnInfo("EXECUTIONS_RUNNING"));
                FPASQLAndStatArr.Add("CPU_USED", new SQLStatColumnInfo("CPU_USED"));
                FPASQLAndStatArr.Add("WAIT_FOR_CPU", new SQLStatColumnInfo("WAIT_FOR_CPU"));
                FPASQLAndStatArr.Add("WAIT_IO", new SQLStatColumnInfo("WAIT_IO"));
                FPASQLAndStatArr.Add("WAIT_NETWORK", new SQLStatColumnInfo("WAIT_NETWORK"));
                FPASQLAndStatArr.Add("WAIT_LOCK", new SQLStatColumnInfo("WAIT_LOCK"));
                FPASQLAndStatArr.Add("WAIT_LATCH", new SQLStatColumnInfo("WAIT_LATCH"));
                FPASQLAndStatArr.Add("WAIT_PARALLEL_COORDINATION", new SQLStatColumnInfo("WAIT_PARALLEL_COORDINATION"));
                FPASQLAndStatArr.Add("WAIT_CURSOR_SYNCHRONIZATION", new SQLStatColumnInfo("WAIT_CURSOR_SYNCHRONIZATION"));
                FPASQLAndStatArr.Add("WAIT_REMOTE_PROVIDER", new SQLStatColumnInfo("WAIT_REMOTE_PROVIDER"));
                FPASQLAndStatArr.Add("WAIT_LOG", new SQLStatColumnInfo("WAIT_LOG"));
                FPASQLAndStatArr.Add("WAIT_OTHER", new SQLStatColumnInfo("WAIT_OTHER"));
                FPASQLAndStatArr.Add("WAIT_IDLE", new SQLStatColumnInfo("WAIT_IDLE"));
                FPASQLAndStatArr.Add("WAIT_RESERVED_1", new SQLStatColumnInfo("WAIT_RESERVED_1"));
                FPASQLAndStatArr.Add("WAIT_RESERVED_2", new SQLStatColumnInfo("WAIT_RESERVED_2"));
                FPASQLAndStatArr.Add("WAIT_RESERVED_3", new SQLStatColumnInfo("WAIT_RESERVED_3"));
                FPASQLAndStatArr.Add("WAIT_RESERVED_4", new SQLStatColumnInfo("WAIT_RESERVED_4"));
                FPASQLAndStatArr.Add("WAIT_RESERVED_5", new SQLStatColumnInfo("WAIT_RESERVED_5"));
                FPASQLAndStatArr.Add("ACTIVE_TIME", new SQLStatColumnInfo("ACTIVE_TIME"));
                FPASQLAndStatArr.Add("ELAPSED_TIME", new SQLStatColumnInfo("ELAPSED_TIME"));
                FPASQLAndStatArr.Add("N_SAMPLES", new SQLStatColumnInfo("N_SAMPLES"));
                FPASQLAndStatArr.Add("ENDED_DURATION", new SQLStatColumnInfo("ENDED_DURATION"));
                FPASQLAndStatArr.Add("WAIT_CLR", new SQLStatColumnInfo("WAIT_CLR"));
                FPASQLAndStatArr.Add("S_WAIT_IO_BULK_LOAD", new SQLStatColumnInfo("S_WAIT_IO_BULK_LOAD"));
                FPASQLAndStatArr.Add("S_WAIT_IO_DATA_PAGE", new SQLStatColumnInfo("S_WAIT_IO_DATA_PAGE"));
                FPASQLAndStatArr.Add("S_WAIT_IO_COMPLETION", new SQLStatColumnInfo("S_WAIT_IO_COMPLETION"));
                FPASQLAndStatArr.Add("S_WAIT_LATCH_BUFFER", new SQLStatColumnInfo("S_WAIT_LATCH_BUFFER"));
                FPASQLAndStatArr.Add("S_WAIT_LATCH_GENERAL", new SQLStatColumnInfo("S_WAIT_LATCH_GENERAL"));
                FPASQLAndStatArr.Add("S_WAIT_LATCH_SAVEPOINT", new SQLStatColumnInfo("S_WAIT_LATCH_SAVEPOINT"));
                FPASQLAndStatArr.Add("S_WAIT_LOCK_BULK_UPDATE", new SQLStatColumnInfo("S_WAIT_LOCK_BULK_UPDATE"));
                FPASQLAndStatArr.Add("S_WAIT_LOCK_EXCLUSIVE", new SQLStatColumnInfo("S_WAIT_LOCK_EXCLUSIVE"));
                FPASQLAndStatArr.Add("S_WAIT_LOCK_INTENT", new SQLStatColumnInfo("S_WAIT_LOCK_INTENT"));
                FPASQLAndStatArr.Add("S_WAIT_LOCK_SCHEMA", new SQLStatColumnInfo("S_WAIT_LOCK_SCHEMA"));
                FPASQLAndStatArr.Add("S_WAIT_LOCK_SHARED", new SQLStatColumnInfo("S_WAIT_LOCK_SHARED"));
                FPASQLAndStatArr.Add("S_WAIT_LOCK_UPDATE", new SQLStatColumnInfo("S_WAIT_LOCK_UPDATE"));
                FPASQLAndStatArr.Add("S_WAIT_LOG_BUFFER", new SQLStatColumnInfo("S_WAIT_LOG_BUFFER"));
                FPASQLAndStatArr.Add("S_WAIT_LOG_SYNCH", new SQLStatColumnInfo("S_WAIT_LOG_SYNCH"));
                FPASQLAndStatArr.Add("S_WAIT_LOG_WRITE", new SQLStatColumnInfo("S_WAIT_LOG_WRITE"));
                FPASQLAndStatArr.Add("S_WAIT_LOG_OTHER", new SQLStatColumnInfo("S_WAIT_LOG_OTHER"));
                FPASQLAndStatArr.Add("WAIT_MEMORY", new SQLStatColumnInfo("WAIT_MEMORY"));
                FPASQLAndStatArr.Add("S_WAIT_NETWORK_HTTP", new SQLStatColumnInfo("S_WAIT_NETWORK_HTTP"));
                FPASQLAndStatArr.Add("S_WAIT_NETWORK_IPC", new SQLStatColumnInfo("S_WAIT_NETWORK_IPC"));
                FPASQLAndStatArr.Add("S_WAIT_NETWORK_MIRROR", new SQLStatColumnInfo("S_WAIT_NETWORK_MIRROR"));
                FPASQLAndStatArr.Add("S_WAIT_NETWORK_IO", new SQLStatColumnInfo("S_WAIT_NETWORK_IO"));
                FPASQLAndStatArr.Add("S_WAIT_OTHER_BACKUP", new SQLStatColumnInfo("S_WAIT_OTHER_BACKUP"));
                FPASQLAndStatArr.Add("S_WAIT_OTHER_DB_REPLICATE", new SQLStatColumnInfo("S_WAIT_OTHER_DB_REPLICATE"));
                FPASQLAndStatArr.Add("S_WAIT_OTHER_DEFERRED_TASK", new SQLStatColumnInfo("S_WAIT_OTHER_DEFERRED_TASK"));
                FPASQLAndStatArr.Add("S_WAIT_OTHER_EXTERNAL_PROC", new SQLStatColumnInfo("S_WAIT_OTHER_EXTERNAL_PROC"));
                FPASQLAndStatArr.Add("S_WAIT_OTHER_FULLTEXT", new SQLStatColumnInfo("S_WAIT_OTHER_FULLTEXT"));
                FPASQLAndStatArr.Add("S_WAIT_OTHER_HOSTED_COMP", new SQLStatColumnInfo("S_WAIT_OTHER_HOSTED_COMP"));
                FPASQLAndStatArr.Add("S_WAIT_OTHER_MISC", new SQLStatColumnInfo("S_WAIT_OTHER_MISC"));
                FPASQLAndStatArr.Add("S_WAIT_OTHER_SERVICE_BROKER", new SQLStatColumnInfo("S_WAIT_OTHER_SERVICE_BROKER"));
                FPASQLAndStatArr.Add("S_WAIT_OTHER_SYNC_TASK", new SQLStatColumnInfo("S_WAIT_OTHER_SYNC_TASK"));
                FPASQLAndStatArr.Add("S_WAIT_REMOTE_DIST_TRAN", new SQLStatColumnInfo("S_WAIT_REMOTE_DIST_TRAN"));
                FPASQLAndStatArr.Add("S_WAIT_REMOTE_OLEDB", new SQLStatColumnInfo("S_WAIT_REMOTE_OLEDB"));
                FPASQLAndStatArr.Add("PHYSICAL_IO_READS", new SQLStatColumnInfo("PHYSICAL_IO_READS"));
                FPASQLAndStatArr.Add("PHYSICAL_IO_WRITES", new SQLStatColumnInfo("PHYSICAL_IO_WRITES"));
                FPASQLAndStatArr.Add("LOGICAL_READS", new SQLStatColumnInfo("LOGICAL_READS"));
                FPASQLAndStatArr.Add("INSTANCE_NAME", new SQLStatColumnInfo("INSTANCE_NAME"));

                FPASQLAndStatArr.Add("DB_NAME", new SQLStatColumnInfo("DB_NAME"));
                FPASQLAndStatArr.Add("COMMAND_TYPE", new SQLStatColumnInfo("COMMAND_TYPE"));
                FPASQLAndStatArr.Add("COMMAND_TYPE_NAME", new SQLStatColumnInfo("COMMAND_TYPE_NAME"));
                FPASQLAndStatArr.Add("MSSQL_HASH_VALUE", new SQLStatColumnInfo("MSSQL_HASH_VALUE"));
                FPASQLAndStatArr.Add("SQL_TEXT", new SQLStatColumnInfo("SQL_TEXT"));
                FPASQLAndStatArr.Add("DB_USER_GROUP", new SQLStatColumnInfo("DB_USER_GROUP"));
                FPASQLAndStatArr.Add("ORA_USER_ID", new SQLStatColumnInfo("ORA_USER_ID"));
                FPASQLAndStatArr.Add("DB_USERNAME", new SQLStatColumnInfo("DB_USERNAME"));
                FPASQLAndStatArr.Add("DB_USER_FULL_NAME", new SQLStatColumnInfo("DB_USER_FULL_NAME"));
                FPASQLAndStatArr.Add("OS_USER_GROUP", new SQLStatColumnInfo("OS_USERGROUP"));
                FPASQLAndStatArr.Add("OS_USERNAME", new SQLStatColumnInfo("OS_USERNAME"));
                FPASQLAndStatArr.Add("OS_USER_FULL_NAME", new SQLStatColumnInfo("OS_USER_FULL_NAME"));

                FPASQLAndStatArr.Add("PROGRAM_GROUP", new SQLStatColumnInfo("PROGRAM_GROUP"));
                FPASQLAndStatArr.Add("PROGRAM_NAME", new SQLStatColumnInfo("PROGRAM_NAME"));
                FPASQLAndStatArr.Add("DOMAIN", new SQLStatColumnInfo("DOMAIN"));
                FPASQLAndStatArr.Add("MACHINE_NAME", new SQLStatColumnInfo("MACHINE_NAME"));
                FPASQLAndStatArr.Add("IP_ADDRESS", new SQLStatColumnInfo("IP_ADDRESS"));


                //Scan
                FScanSQLAndStatArr.Add ("SQL Name", new SQLStatColumnInfo("SQL Name"));
                // In the Scan table several keys differ from their captions: "Ref" shows as
                // "R.E.F.", and below "PathOwner" shows as "Path/Owner" and "Name" as "Name of
                // File/Object". Callers must therefore look up by key, never by the caption they
                // see.
                FScanSQLAndStatArr.Add ("Ref", new SQLStatColumnInfo("R.E.F."));
                FScanSQLAndStatArr.Add("Type", new SQLStatColumnInfo("Type"));
                FScanSQLAndStatArr.Add("Code Source", new SQLStatColumnInfo("Code Source"));

                // Line and Column are registered without a type, so GetColType returns string for
                // them and their values are neither normalized nor shown with a numeric mask.
                FScanSQLAndStatArr.Add("Line", new SQLStatColumnInfo("Line"));
                FScanSQLAndStatArr.Add("Column", new SQLStatColumnInfo("Column"));

                FScanSQLAndStatArr.Add ("SQL Text", new SQLStatColumnInfo("SQL Text"));
                FScanSQLAndStatArr.Add ("Type of Source", new SQLStatColumnInfo("Type of Source"));

                FScanSQLAndStatArr.Add ("PathOwner", new SQLStatColumnInfo("Path/Owner"));
                FScanSQLAndStatArr.Add ("Name", new SQLStatColumnInfo("Name of File/Object"));


                //SOSSE
                FSOSSESQLAndStatArr.Add("Statement text", new SQLStatColumnInfo("Statement text"));
                // SOSSE keys are the captions themselves, with spaces and only the first letter
                // capitalized, and a lookup has to reproduce that text exactly.
                FSOSSESQLAndStatArr.Add("Plan generation num", new SQLStatColumnInfo("Plan generation num"));
                FSOSSESQLAndStatArr.Add("Execution count", new SQLStatColumnInfo("Execution count"));
                FSOSSESQLAndStatArr.Add("Total worker time", new SQLStatColumnInfo("Total worker time"));
                FSOSSESQLAndStatArr.Add("Total physical reads", new SQLStatColumnInfo("Total physical reads"));
                FSOSSESQLAndStatArr.Add("Total logical writes", new SQLStatColumnInfo("Total logical writes"));
                FSOSSESQLAndStatArr.Add("Total logical reads", new SQLStatColumnInfo("Total logical reads"));
                FSOSSESQLAndStatArr.Add("Total elapsed time", new SQLStatColumnInfo("Total elapsed time"));
                // The Avg entries appear only in this table; the PlanCache table has no average
                // columns.
                FSOSSESQLAndStatArr.Add("Avg clr time", new SQLStatColumnInfo("Avg clr time"));
                FSOSSESQLAndStatArr.Add("Avg elapsed time", new SQLStatColumnInfo("Avg elapsed time"));
                FSOSSESQLAndStatArr.Add("Avg logical reads", new SQLStatColumnInfo("Avg logical reads"));
                FSOSSESQLAndStatArr.Add("Avg logical writes", new SQLStatColumnInfo("Avg logical writes"));
                FSOSSESQLAndStatArr.Add("Avg physical reads", new SQLStatColumnInfo("Avg physical reads"));
                FSOSSESQLAndStatArr.Add("Avg wait time", new SQLStatColumnInfo("Avg wait time"));
                FSOSSESQLAndStatArr.Add("Avg worker time", new SQLStatColumnInfo("Avg worker time"));
                FSOSSESQLAndStatArr.Add("Last clr time", new SQLStatColumnInfo("Last clr time"));
                FSOSSESQLAndStatArr.Add("Last elapsed time", new SQLStatColumnInfo("Last elapsed time"));
                FSOSSESQLAndStatArr.Add("Last execution time", new SQLStatColumnInfo("Last execution time"));
                FSOSSESQLAndStatArr.Add("Last logical reads", new SQLStatColumnInfo("Last logical reads"));
                FSOSSESQLAndStatArr.Add("Last logical writes", new SQLStatColumnInfo("Last logical writes"));
                FSOSSESQLAndStatArr.Add("Last physical reads", new SQLStatColumnInfo("Last physical reads"));
                FSOSSESQLAndStatArr.Add("Last wait time", new SQLStatColumnInfo("Last wait time"));
                FSOSSESQLAndStatArr.Add("Last worker time", new SQLStatColumnInfo("Last worker time"));
                FSOSSESQLAndStatArr.Add("Min clr time", new SQLStatColumnInfo("Min clr time"));
                FSOSSESQLAndStatArr.Add("Min elapsed time", new SQLStatColumnInfo("Min elapsed time"));
                FSOSSESQLAndStatArr.Add("Min logical reads", new SQLStatColumnInfo("Min logical reads"));
                FSOSSESQLAndStatArr.Add("Min logical writes", new SQLStatColumnInfo("Min logical writes"));
                FSOSSESQLAndStatArr.Add("Min physical reads", new SQLStatColumnInfo("Min physical reads"));
                FSOSSESQLAndStatArr.Add("Min wait time", new SQLStatColumnInfo("Min wait time"));
                FSOSSESQLAndStatArr.Add("Min worker time", new SQLStatColumnInfo("Min worker time"));
                FSOSSESQLAndStatArr.Add("Max clr time", new SQLStatColumnInfo("Max clr time"));
                FSOSSESQLAndStatArr.Add("Max elapsed time", new SQLStatColumnInfo("Max elapsed time"));
                FSOSSESQLAndStatArr.Add("Max logical reads", new SQLStatColumnInfo("Max logical reads"));
                FSOSSESQLAndStatArr.Add("Max logical writes", new SQLStatColumnInfo("Max logical writes"));
                FSOSSESQLAndStatArr.Add("Max physical reads", new SQLStatColumnInfo("Max physical reads"));
                FSOSSESQLAndStatArr.Add("Max wait time", new SQLStatColumnInfo("Max wait time"));
                FSOSSESQLAndStatArr.Add("Max worker time", new SQLStatColumnInfo("Max worker time"));

            }

       
            /// <summary>
            /// Returns the caption for an attribute of the given source. The source values handled
            /// here are Profiler, PerformanceAnalysis, PlanCache, SQLScan and
            /// SQLServer2005ExecutionStatistics, and the Oracle sources, whose names are their captions;
            /// any other source returns an empty string.
            /// </summary>
            public string GetDisplayColName(CollectSource aSQLSource, string aAttrName)
            {
                // An empty caption comes back only for a source that is neither table-backed nor
                // one of the Oracle sources. For the five table-backed sources, an unregistered
                // aAttrName throws KeyNotFoundException rather than returning empty.
                string displayColName = string.Empty;
                switch (aSQLSource)
                {
                    case CollectSource.SSSQLProfiler:
                        displayColName = this.FProfilerSQLAndStatArr[aAttrName].DisplayName;
                        break;
                    case CollectSource.SSPA:
                        displayColName = this.FPASQLAndStatArr[aAttrName].DisplayName;
                        break;
                    case CollectSource.SSPlanCache:
                        displayColName = this.FPlanCacheSQLAndStatArr[aAttrName].DisplayName;
                        break;              
                    case CollectSource.Manual:
                          // CollectSource.Manual reads the Scan table, so its captions include the
                          // renamed entries such as "R.E.F.".
                          displayColName =this.FScanSQLAndStatArr[aAttrName].DisplayName;
                     
                        break;
                    case CollectSource.SSSoSSE:
                        displayColName = this.FSOSSESQLAndStatArr[aAttrName].DisplayName;
                        break;
                    case CollectSource.SGA:
                    case CollectSource.SQLArea:
                    case CollectSource.AWR:
                    case CollectSource.PA:
                        // The Oracle sources' statistics come named by their captions (ClassConsts).
                        displayColName = aAttrName;
                        break;
                    default:
                        break;

                }
                return displayColName;
            }

            /// <summary>
            /// Returns the CLR type registered for the attribute under the source, or string when
            /// the source has no table or the entry has no DataType. HandleExtraColumnDisplayText
            /// and CastDataToCorrespondingType act only on Int32 and Double, so they treat any
            /// other registered type like string.
            /// </summary>
            public System.Type GetColType(CollectSource aSQLSource, string aAttrName)
            {
                // string is the fallback that callers read as leaving the text unchanged.
                System.Type colType = typeof(string);
                switch (aSQLSource)
                {
                    case CollectSource.SSSQLProfiler:
                        // The indexer requires aAttrName to be registered; for a registered entry,
                        // a null DataType keeps the string fallback.
                        if ((this.FProfilerSQLAndStatArr[aAttrName] != null) && (this.FProfilerSQLAndStatArr[aAttrName].DataType != null))
                        {
                            colType = this.FProfilerSQLAndStatArr[aAttrName].DataType;
                        }
                        break;
                    case CollectSource.SSPA:
                        if ((this.FPASQLAndStatArr[aAttrName] != null) && (this.FPASQLAndStatArr[aAttrName].DataType != null))
                        {
                            colType = this.FPASQLAndStatArr[aAttrName].DataType;
                        }
                        break;
                    case CollectSource.SSPlanCache:
                        if ((this.FPlanCacheSQLAndStatArr[aAttrName] != null) && (this.FPlanCacheSQLAndStatArr[aAttrName].DataType != null))
                        {
                            colType = this.FPlanCacheSQLAndStatArr[aAttrName].DataType;
                        }
                        break;
                    case CollectSource.Manual:
                        // Manual maps to the Scan table here as it does in GetDisplayColName, so
                        // when a source gets a new table both switches must be changed together.
                        if ((this.FScanSQLAndStatArr[aAttrName] != null) && (this.FScanSQLAndStatArr[aAttrName].DataType != null))
                        {
                            colType = this.FScanSQLAndStatArr[aAttrName].DataType;
                        }
                        break;
                    case CollectSource.SSSoSSE:
                        if ((this.FSOSSESQLAndStatArr[aAttrName] != null) && (this.FSOSSESQLAndStatArr[aAttrName].DataType != null))
                        {
                            colType = this.FSOSSESQLAndStatArr[aAttrName].DataType;
                        }
                        break;
                    // SGA, SQLArea, AWR, PA and any other unlisted source land here and report
                    // string, so none of their values are converted or given a numeric format.
                    default:
                        break;
                }
                return colType;

            }
        }
        #endregion
    }

}
