/*
 * Declares the column layout of a SQL Profiler workload in the same form as the plan-cache layout.
 * It defines column-name constants, four group labels and two second-group labels, and an
 * InitColumnList override that hands one SQLWorkLoadColumnDefinition per registered column to the
 * caller's callback. Descriptive columns come first, with several hidden, followed by four
 * measures that each have a Total and an Average column. One shared instance is exposed through
 * DefaultInstance.
 */
namespace ZenmeMex.SQLSvr.Business.Common.SQLWorkload
{
    public sealed class SQLProfilerSQLWorkLoadColumnInfo : BaseSQLWorkLoadColumnInfo
    {
        #region Common Implementation

        #region Column Name

        /// <summary>
        /// The values are the column keys used as definition Names; most of them are PascalCase
        /// words without spaces.
        /// </summary>
        public const string C_ColumnName_TextData = "TextData";

        public const string C_ColumnName_ObjectID = "ObjectID";

        public const string C_ColumnName_ObjectName = "ObjectName";

        public const string C_ColumnName_ObjectType = "ObjectType";

        public const string C_ColumnName_ApplicationName = "ApplicationName";

        public const string C_ColumnName_DatabaseName = "DatabaseName";

        public const string C_ColumnName_LoginName = "LoginName";

        public const string C_ColumnName_DatabaseID = "DatabaseID";

        public const string C_ColumnName_IsSystem = "IsSystem";

        public const string C_ColumnName_LineNumber = "LineNumber";

        /// <summary>
        /// The constant name is spelled OffSet, but the registered key is the value "Offset".
        /// </summary>
        public const string C_ColumnName_OffSet = "Offset";

        public const string C_ColumnName_RowCounts = "RowCounts";

        public const string C_ColumnName_SessionLoginName = "SessionLoginName";

        public const string C_ColumnName_EventClass = "EventClass";

        public const string C_ColumnName_SPID = "SPID";

        public const string C_ColumnName_Error = "Error";

        public const string C_ColumnName_SourceDatabaseID = "SourceDatabaseID";

        public const string C_ColumnName_StartTime = "StartTime";

        public const string C_ColumnName_EndTime = "EndTime";

        public const string C_ColumnName_ParentHashID = "ParentHashID";

        public const string C_ColumnName_SourceFile = "SourceFile";

        public const string C_ColumnName_HostName = "HostName";

        public const string C_ColumnName_ServerName = "ServerName";

        public const string C_ColumnName_EventSequence = "EventSequence";

        public const string C_ColumnName_NTDomainName = "NTDomainName";

        public const string C_ColumnName_NTUserName = "NTUserName";

        public const string C_ColumnName_CPU = "CPU";

        /// <summary>
        /// This value contains a space. The Avg columns also pass their name constant as the
        /// display name, so the key and the shown text are the same string.
        /// </summary>
        public const string C_ColumnName_AvgCPU = "Avg CPU";

        public const string C_ColumnName_Writes = "Writes";

        /// <summary>
        /// Used as it stands by InitColumnList; its value "Avg Writes" is both the key and the
        /// display text.
        /// </summary>
        public const string C_COlumnName_AvgWrites = "Avg Writes";

        public const string C_ColumnName_Reads = "Reads";

        public const string C_ColumnName_AvgReads = "Avg Reads";

        public const string C_ColumnName_Duration = "Duration";

        public const string C_ColumnName_AvgDuration = "Avg Duration";

        public const string C_ColumnName_Execution = "Execution";

        public const string C_ColumnName_StatementType = "StatementType";
        #endregion Column Name

        #region Display Name

        #region Column Group
        /// <summary>
        /// The group values repeat the text of the column names CPU, Writes, Reads and Duration,
        /// but they are used only as GroupName labels. C_ColumnGroup_LogicalWrites, for example,
        /// holds "Writes".
        /// </summary>
        public const string C_ColumnGroup_CPU = "CPU";

        public const string C_ColumnGroup_LogicalWrites = "Writes";

        public const string C_ColumnGroup_LogicalReads = "Reads";

        public const string C_ColumnGroup_Duration = "Duration";


        #endregion
        #region Second Column Group

        /// <summary>
        /// Only two second groups exist here, so each measure has a Total and an Average column.
        /// The strings match the plan-cache Total and Average labels.
        /// </summary>
        public const string C_SecondColumnGroup_Total = "Total";

        public const string C_SecondColumnGroup_Avg = "Average";
        #endregion
        #endregion
        /// <summary>
        /// Makes one callback call per registered column in the order written; the order differs
        /// from the constant declarations, with SessionLoginName coming before DatabaseName. Hidden
        /// columns use the (name, false) overload, and the last eight calls form four Total/Average
        /// pairs.
        /// </summary>
        protected override void InitColumnList(System.Action<SQLWorkLoadColumnDefinition> aInputColumnInfoAction)
        {
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_TextData, "Text"));

            // 隐藏掉的字段
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_ObjectID, false));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_ObjectName, "Object Name"));

            // 隐藏掉的字段
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_ObjectType, false));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_ApplicationName, "Application Name"));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_SessionLoginName, "Session Login Name"));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_DatabaseName, "Database Name"));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_LoginName, "Login Name"));

            // 隐藏掉的字段
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_DatabaseID, false));

            // 隐藏掉的字段
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_SourceDatabaseID, false));

            // No type argument is given, so IsSystem is string-typed.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_IsSystem, "Is System"));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_LineNumber, "Line Number"));

            // Hidden without the marker comment, like EventSequence below; it gets DisplayName
            // "Offset" and Useable false.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_OffSet,  false));

            // RowCounts is the only int column before the measure pairs apart from Execution.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_RowCounts, "Row Counts", typeof(int)));

            // Passing the constant as the display name gives the same result as the
            // single-argument overload: DisplayName "SPID", string type, usable.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_SPID, C_ColumnName_SPID));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_Error, C_ColumnName_Error));

            // No type argument is given, so StartTime and EndTime are string-typed here.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_StartTime, C_ColumnName_StartTime));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_EndTime, C_ColumnName_EndTime));

            // Name and display text are both "Execution", with typeof(int).
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_Execution, C_ColumnName_Execution, typeof(int)));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_SourceFile, "Source File"));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_ParentHashID, "Parent Hash ID"));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_HostName, "Host Name"));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_ServerName, "Server Name"));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_NTDomainName, "NT Domain Name"));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_NTUserName, "NT User Name"));

            // Hidden: this definition has DisplayName "EventSequence" and Useable false.
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_EventSequence, false));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_StatementType, "Statement Type"));

            // **********************************************
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_CPU, "Total CPU", typeof(int), C_ColumnGroup_CPU, C_SecondColumnGroup_Total));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_AvgCPU, C_ColumnName_AvgCPU, typeof(int), C_ColumnGroup_CPU, C_SecondColumnGroup_Avg));

            // **********************************************
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_Writes, "Total Writes", typeof(int), C_ColumnGroup_LogicalWrites, C_SecondColumnGroup_Total));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_COlumnName_AvgWrites, C_COlumnName_AvgWrites, typeof(int), C_ColumnGroup_LogicalWrites, C_SecondColumnGroup_Avg));

            // **********************************************
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_Reads, "Total Reads", typeof(int), C_ColumnGroup_LogicalReads, C_SecondColumnGroup_Total));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_AvgReads, C_ColumnName_AvgReads, typeof(int), C_ColumnGroup_LogicalReads, C_SecondColumnGroup_Avg));

            // **********************************************
            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_Duration, "Total Duration", typeof(int), C_ColumnGroup_Duration, C_SecondColumnGroup_Total));

            aInputColumnInfoAction(new SQLWorkLoadColumnDefinition(C_ColumnName_AvgDuration, C_ColumnName_AvgDuration, typeof(int), C_ColumnGroup_Duration, C_SecondColumnGroup_Avg));
        }
        #endregion


        #region Singleton Implementation

        /// <summary>
        /// Built once by the static initializer; DefaultInstance hands out this same object on
        /// every read.
        /// </summary>
        private static readonly SQLProfilerSQLWorkLoadColumnInfo FDefaultInstance = new SQLProfilerSQLWorkLoadColumnInfo();

        public static SQLProfilerSQLWorkLoadColumnInfo DefaultInstance
        {
            get
            {
                return FDefaultInstance;
            }
        }
        #endregion
    }
}
