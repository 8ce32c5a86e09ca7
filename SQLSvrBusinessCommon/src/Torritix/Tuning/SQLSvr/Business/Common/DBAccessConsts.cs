/*
 * Holds the string constants shared by the SQL Server business code: name strings grouped by
 * prefix, format strings for filter and sort text, statistic flag values, the master database
 * name, a guest schema name and a quoted list of table names. Every member but ColumnArray is
 * const, so its value is compiled into each caller and a change needs those callers rebuilt.
 * Several constants share a value, such as IND_STAT_Rows and CONFIG_STAT_Rows, so a value alone
 * does not tell which group it came from.
 */
using System;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
    public class DBAccessConsts
    {
        /// <summary>
        /// Neither const nor readonly, so any code can replace the array or change one of its ten
        /// entries at run time, and every user sees the change.
        /// </summary>
        public static string[] ColumnArray = { "Column_name", "Type", "Computed", "Length", "Prec", "Scale", "Nullable", "TrimTrailingBlanks", "FixedLenNullInSource", "Collation" };
        /// <summary>
        /// Values in this group keep spaces and mixed case, e.g. "Rows Sampled" and "Average Key
        /// length", unlike the all-capital STAT_ group below.
        /// </summary>
        public const string IND_STAT_Name = "Name";
        public const string IND_STAT_Updated = "Updated";
        public const string IND_STAT_Rows = "Rows";
        public const string IND_STAT_Rows_Sampled = "Rows Sampled";
        public const string IND_STAT_Steps = "Steps";
        public const string IND_STAT_Density = "Density";
        public const string IND_STAT_Average_Key_length = "Average Key length";
        public const string IND_STAT_String_Index = "String Index";

        public const string CONFIG_STAT_ExtentFragmentation = "ExtentFragmentation";
        public const string CONFIG_STAT_LogicalFragmentation = "LogicalFragmentation";
        public const string CONFIG_STAT_ActualCount = "ActualCount";
        public const string CONFIG_STAT_BestCount = "BestCount";
        public const string CONFIG_STAT_ScanDensity = "ScanDensity";
        public const string CONFIG_STAT_AveragePageDensity = "AveragePageDensity";
        public const string CONFIG_STAT_AverageFreeBytes = "AverageFreeBytes";
        public const string CONFIG_STAT_ExtentSwitches = "ExtentSwitches";
        public const string CONFIG_STAT_Extents = "Extents";
        public const string CONFIG_STAT_ForwardedRecords = "ForwardedRecords";
        public const string CONFIG_STAT_AverageRecordSize = "AverageRecordSize";
        public const string CONFIG_STAT_MaximumRecordSize = "MaximumRecordSize";
        public const string CONFIG_STAT_MinimumRecordSize = "MinimumRecordSize";
        public const string CONFIG_STAT_Rows = "Rows";
        public const string CONFIG_STAT_Pages = "Pages";
        public const string CONFIG_STAT_Level = "Level";
        public const string CONFIG_STAT_IndexId = "IndexId";
        public const string CONFIG_STAT_IndexName = "IndexName";
        public const string CONFIG_STAT_ObjectId = "ObjectId";
        public const string CONFIG_STAT_ObjectName = "ObjectName";

        public const string STAT_TABLE_QUALIFIER = "TABLE_QUALIFIER";
		public const string STAT_TABLE_OWNER = "TABLE_OWNER";
		public const string STAT_NON_UNIQUE = "NON_UNIQUE";
		public const string STAT_INDEX_QUALIFIER = "INDEX_QUALIFIER";
		public const string STAT_INDEX_NAME = "INDEX_NAME";
		public const string STAT_TYPE = "TYPE";
		public const string STAT_SEQ_IN_INDEX = "SEQ_IN_INDEX";
		public const string STAT_COLUMN_NAME = "COLUMN_NAME"; 
		public const string STAT_TYPE_NAME = "TYPE_NAME";
		public const string STAT_COLLATION = "COLLATION";
		public const string STAT_CARDINALITY = "CARDINALITY";
		public const string STAT_PAGES = "PAGES";
		public const string STAT_FILTER_CONDITION = "FILTER_CONDITION";

		/// <summary>
		/// DEPENDS_name and STATISTIC_name both hold "name"; DEPENDS_DBName is the only mixed-case
		/// value in this group.
		/// </summary>
		public const string DEPENDS_name = "name";
		public const string DEPENDS_schemaname = "ref_schemaname";
		public const string DEPENDS_entityname = "referenced_entity_name";
		public const string DEPENDS_type = "type";
		public const string DEPENDS_updated = "updated";
		public const string DEPENDS_selected = "selected";
		public const string DEPENDS_column = "column";
		public const string DEPENDS_DBName = "dataBaseName";

		/// <summary>
		/// HELP_Table_Owner repeats the value of STAT_TABLE_OWNER, and HELP_Type repeats the "Type"
		/// entry of ColumnArray.
		/// </summary>
		public const string HELP_index_name = "index_name";
		public const string HELP_index_description = "index_description";
		public const string HELP_index_kes = "index_keys";
		public const string HELP_Created_datetime = "Created_datetime";
		public const string HELP_Owner = "Owner";
		public const string HELP_Type = "Type";
		public const string HELP_Name = "Name";
		public const string HELP_Table_Name = "TABLE_NAME";
		public const string HELP_Table_Schema = "TABLE_SCHEM";
		public const string HELP_Table_Owner = "TABLE_OWNER";	
		public const string HELP_Remote_Table = "remote table";
		public const string HELP_Remote_View = "remote_view";
		public const string HELP_Synonym = "synonym";
		public const string HELP_SS_DATA_TYPE = "SS_DATA_TYPE";

		/// <summary>
		/// Passed to string.Format with "Pages" and "IsStatistics", this gives "Pages is not null
		/// and IsStatistics = 1"; the arguments go in as given, with no quoting or brackets.
		/// </summary>
		public const string INDSTAT_FILTER_STR = "{0} is not null and {1} = 1";
		/// <summary>
		/// With one name, e.g. "Level", string.Format gives "Level is not null".
		/// </summary>
		public const string INDCONFIG_FILTER_STR = "{0} is not null";
		/// <summary>
		/// Joins two values with one space: "Rows" and "DESC" give "Rows DESC".
		/// </summary>
		public const string ORDER_STR = "{0} {1}";

		public const string STATISTIC_NAME = "statistics_name";
		public const string STATISTIC_AUTO_CREATED = "auto_created";
		public const string STATISTIC_USER_CREATED = "user_created";
		public const string STATISTIC_NO_RECOMPUTE = "no_recompute";
		public const string STATISTIC_FROM_INDEX_CREATION = "From Index Creation";
		public const string STATISTIC_LAST_UPDATED = "Last_Updated";
		public const string STATISTIC_ISSTATISTIC = "IsStatistics";
		public const string STATISTIC_ISAUTOSTATISTIC = "IsAutoStatistics";
		public const string STATISTIC_name = "name";
		/// <summary>
		/// The flag values are mixed-case "Yes" and "No", while TRUE below is all capitals.
		/// </summary>
		public const string STATISTIC_YES = "Yes";
		public const string STATISTIC_NO = "No";

        /// <summary>
        /// GetUsers in TDatabase drops any user equal to this value, using a case-sensitive !=
        /// comparison.
        /// </summary>
        public const string GUEST_SCHEMA = "guest";

		/// <summary>
        /// The master database name
        /// </summary>
        public const string DBNAME_MASTER = "master";

		public const string COLUMMN_PA_INSTANCE_NAME = "INSTANCE_NAME";
		public const string COLUMMN_PA_HOST = "HOST";

        /// <summary>
        /// Seven single-quoted names joined by commas, with no spaces and no surrounding
        /// parentheses, the shape of the item list inside an SQL IN clause; a new name needs its
        /// own quotes and a separating comma.
        /// </summary>
        public const string COLUMMN_PA_ALL = "'QUEST_SC_MSSQL_SQL_STAT_FACT'," +
                    "'QUEST_TIME_DIM'," +
                    "'QUEST_CTRL_PYRAMID_LEVELS'," +
                    "'QUEST_INSTANCE_DIM'," +
                    "'QUEST_PROGRAM_DIM'," +
                    "'QUEST_OS_USER_DIM'," +
                    "'QUEST_SC_SQL_SYNTAX_DIM'";

        public const string C_NOCOLUMN_NAME = "(No column name)";

        public const string TRUE = "TRUE";
    }
}
