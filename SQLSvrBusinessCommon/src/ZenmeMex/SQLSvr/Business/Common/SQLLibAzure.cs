/*
 * Builds SQL text for Azure SQL Database by overriding the query methods of SQLLib2K5. Most
 * methods return fixed text with @a, @b or @c placeholders that the caller binds in order. A few
 * splice caller strings in with string.Format: type lists, a like/not keyword, a database or
 * column name, and table names as quoted literals. Most catalog queries name sys views without a
 * database prefix, so they run in the connection's current database. The file group methods and
 * the SHOWCONTIG method throw instead of returning SQL.
 */
namespace ZenmeMex.SQLSvr.Business.Common
{
    using System;
    using System.Text;
    using ZenmeMex.Common.Business.DebugLog;
    using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

    /// <summary>
    /// Azure数据访问库，继承自SQLLib2K5。
    /// </summary>
    public class SQLLibAzure : SQLLib2K5 {
        #region 构造函数

        public SQLLibAzure() { }

        public SQLLibAzure(ZenmeMex.SQLSvr.ConnectionPoolWrapper.DBVersions aServerVersion) : base(aServerVersion) { }

        #endregion
        #region 重写父类方法或属性

        /// <summary>
        /// 获得指定数据库获数据库对象名，按类型返回
        /// </summary>
        /// <param name="aDBName">数据库名</param>
        /// <param name="aTypeIn">如B','V','P'等多个类型通过，隔开 
        /// 这里的类型对应SQLSysObjectType类型(aTypeIn是注入)</param>
        /// <returns>的例子),键为schemaname,name和type</returns>
        public override string GetObjectsInTypeSQL(string aDBName, string aTypeIn) {
            // aTypeIn goes into the IN list as written, so it must already be quoted and
            // comma-separated. For example, "'U','V'" gives "o.type in ('U','V')". Rows are sorted
            // by object name only, so objects with the same name in different schemas sit next to
            // each other.
            string lSQLPattern = "SELECT s.name as schemaname, o.name, o.type " +
                "FROM [sys].[all_objects] AS o " +
                "JOIN [sys].[schemas] AS s ON o.schema_id = s.schema_id " +
                "WHERE o.type in ({0}) " +
                "ORDER BY o.name";
            return (string.Format(lSQLPattern, aTypeIn));
        }

        /// <summary>
        /// 获得指定数据库获数据库对象名，按类型返回
        /// </summary>
        /// <param name="aDBName">数据库名</param>
        /// <param name="aTypeIn">如B','V','P'等多个类型通过，隔开 
        /// 这里的类型对应SQLSysObjectType类型(aTypeIn是注入)</param>
        /// <returns>的例子),键为name和type</returns>

        public override string GetObjectsInTypeSQL(string aDBName, string aTypeIn, string aSchemaname) {
            // Like the two-argument overload, but it also filters on the schema name bound as @a.
            string lSQLPattern = "SELECT s.name as schemaname, o.name, o.type " +
                "FROM [sys].[all_objects] AS o " +
                "JOIN [sys].[schemas] AS s ON o.schema_id = s.schema_id " +
                "WHERE o.type in ({0}) AND s.name =@a " +
                "ORDER BY o.name";
            return (string.Format(lSQLPattern, aTypeIn));
        }

        /// <summary>
        /// 获得指定数据库获数据库对象名，按名字格式和类型返回
        /// </summary>
        /// <param name="aDBName">数据库名</param>
        /// <param name="aTypeIn">如B','V','P'等多个类型通过，隔开 
        /// 这里的类型对应SQLSysObjectType类型</param>
        /// <param name="aExclude">like/not like</param>
        /// <param name="aNameLike">名字通配</param>
        /// <returns>的例子),键为name和type</returns>

        public override string GetObjectsInTypeSQL(string aDBName, string aTypeIn,
            string aSchemaname, string aExclude, string aNameLike) {
            // aExclude goes right before "like". For example, "not" gives "o.name not like @b".
            // The schema is bound as @a and the name pattern as @b.
            string lSQLPattern = "SELECT s.name as schemaname, o.name, o.type " +
                "FROM [sys].[all_objects] AS o " +
                "JOIN [sys].[schemas] AS s ON o.schema_id = s.schema_id " +
                "WHERE o.type in ({0}) AND s.name =@a and o.name {1} like @b " +
                "ORDER BY o.name";
            return (string.Format(lSQLPattern, aTypeIn, aExclude));
        }

        /// <summary>
        /// 获取数据库是对象SQL
        /// </summary>
        /// <param name="DBName">数据库名</param>
        /// <param name="aType">类型</param>
        /// <returns>获取数据库是对象SQL</returns>
        public override string GetObjectsByTypeSQL(string aDBName, string aType) {
            // Here a single type is bound as @a, instead of a list spliced into the text.
            string lSQLPattern = "SELECT s.name schemaname,o.name,o.type FROM" +
                             " [sys].[all_objects] AS o JOIN [sys].[schemas] " +
                            "AS s ON o.schema_id = s.schema_id WHERE o.type = @a ORDER BY o.name";
            return lSQLPattern;
        }

        /// <summary>
        /// 获取数据库是对象SQL
        /// </summary>
        /// <param name="DBName">数据库名</param>
        /// <param name="aType">类型</param>
        /// <returns>获取数据库是对象SQL</returns>
        public override string GetObjectsByTypeSQL(string aDBName, string aType, string aSchemaname) {
            // The type is bound as @a and the schema as @b.
            string lSQLPattern = "SELECT s.name schemaname,o.name,o.type FROM" +
                             " [sys].[all_objects] AS o JOIN [sys].[schemas] " +
                            "AS s ON o.schema_id = s.schema_id WHERE o.type = @a AND s.name = @b " +
                            "ORDER BY o.name";
            return lSQLPattern;
        }

        /// <summary>
        /// 获取数据库是对象SQL
        /// </summary>
        /// <param name="DBName">数据库名</param>
        /// <param name="aType">类型</param>
        /// <returns>获取数据库是对象SQL</returns>
        public override string GetObjectsByTypeSQL(string aDBName, string aType, string aSchemaname, string aExclude,
            string aNameLike) {
            string lSQLPattern = "SELECT s.name schemaname,o.name,o.type FROM" +
                             " [sys].[all_objects] AS o JOIN [sys].[schemas] " +
                            "AS s ON o.schema_id = s.schema_id WHERE o.type = @a AND s.name = @b and o.name {0} like @c " +
                            "ORDER BY o.name";
            // The same splice of aExclude as in the five-argument GetObjectsInTypeSQL. The name
            // pattern is bound as @c.
            return (string.Format(lSQLPattern, aExclude));
        }

        /// <summary>
        /// 获得数据库定义的数据类型的查询SQL语句
        /// </summary>
        /// <value>数据类型查询SQL语句</value>
        public override string GetSQLTypes {
            get {
                // The same built-in type list as the 2008 class.
                string lSQL = "select name,system_type_id,user_type_id " +
                    "from sys.types where is_user_defined = 0 and " +
                    "system_type_id not in (34, 35, 99, 240) order by name";
                return lSQL;
            }
        }

        /// <summary>
        /// 获得数据SQL
        /// </summary>
        /// <returns>拥有返回数据功能的SQL</returns>
        public override string GetAllDataSQL(DataCondition aSelectDataCondition) {
            // The builder holds a format pattern, with {0} for columns, then the table, or the
            // schema and then the table. The schema test is made twice, so the pattern and the
            // Format call always agree on the number of placeholders.
            StringBuilder builder = new StringBuilder();
            if (string.IsNullOrEmpty(aSelectDataCondition.SchemaName)) {
                builder.Append("select {0} from {1}");
            } else {
                builder.Append("select {0} from {1}.{2}");
            }
            if (!string.IsNullOrEmpty(aSelectDataCondition.WhereClause)) {
                // Braces in the clause are doubled so that string.Format keeps them as literal
                // text. Without this, a clause such as "x = '{a}'" would throw a FormatException.
                builder.Append(" where " + aSelectDataCondition.WhereClause.Replace("{", "{{").Replace("}", "}}"));
            }
            if (!string.IsNullOrEmpty(aSelectDataCondition.OrderByClause)) {
                builder.Append(" order By " + aSelectDataCondition.OrderByClause.Replace("{", "{{").Replace("}", "}}"));
            }
            if (string.IsNullOrEmpty(aSelectDataCondition.SchemaName)) {
                // ColumnName is inserted as given, for example "*" or "a, b". The schema and table
                // names go through TDBAccessHelper.BracketString first.
                return string.Format(builder.ToString(), aSelectDataCondition.ColumnName,
                    TDBAccessHelper.BracketString(aSelectDataCondition.TableName));
            }
            return string.Format(builder.ToString(), aSelectDataCondition.ColumnName,
                TDBAccessHelper.BracketString(aSelectDataCondition.SchemaName),
                TDBAccessHelper.BracketString(aSelectDataCondition.TableName));
        }

        /// <summary>
        /// 获取表列信息
        /// 列名,110,11,[text],NULL,NULL,1,1
        /// </summary>
        /// <returns>取得表列信息SQL</returns>
        public override string GetColumnsInfoSQL(string DBName, string schemaName, string tableName) {
            string lSql = string.Empty;
            // DBName must not be null, because ToLower is called on it. For tempdb, a three-part
            // select with "WHERE 1 = 2" returns no rows, only the column shape. Other databases
            // use the catalog query with the object name bound as @a.
            if (DBName.ToLower().Equals("tempdb")) {
                lSql = "SELECT * FROM {0}.{1}.{2} WHERE 1 = 2";
            } else {
                lSql = "SELECT sCol.name AS [COLUMN_NAME], sType.name AS [TYPE_NAME]\n" +
                       "FROM sys.all_columns AS sCol\n" +
                       "INNER JOIN sys.types AS sType ON sType.user_type_id = sCol.user_type_id\n" +
                       "WHERE sCol.object_id = OBJECT_ID(@a)";
            }
            // The catalog query has no placeholders, so the format arguments only affect the
            // tempdb pattern.
            return string.Format(lSql, DBName, schemaName, tableName);
        }

        /// <summary>
        /// 获取索引
        /// </summary>
        /// <param name="aDBName">数据库名</param>
        /// <param name="aObjname">表名</param>
        /// <returns>获取索引HELP索引SQL</returns>
        public override string GetIndexesSQL(string aDBName, string aSchemaName, string aTableName) {
            // Returns every index of the object bound as @a, ordered by index_id.
            string lPatternSQL = "  SELECT i.name,                              \r\n" +
                              "   i.index_id,                                \r\n" +
                              "   i.is_unique,                               \r\n" +
                              "   i.is_hypothetical,                         \r\n" +
                              "   i.type                                     \r\n" +
                              "  FROM sys.indexes AS i                       \r\n" +
                              "   WHERE i.object_id = OBJECT_ID(@a)          \r\n" +
                              "   ORDER BY i.index_id                        \r\n";
            return lPatternSQL;
        }

        /// <summary>
        /// 获取指定表信息
        /// </summary>
        /// <returns>取得所有统计信息的SQL语句</returns>
        public override string GetAllStatistic(string DBName, string schemaName, string tableName) {
            // @a is the object name. @results = 'ALL' lists statistics on indexes as well as on
            // columns.
            string lSQLPattern = "EXEC sys.sp_helpstats @objname = @a," +
                                "@results = 'ALL'";
            return lSQLPattern;
        }

        /// <summary>
        /// 获取统计信息基础信息
        /// </summary>
        /// <returns>取得指定表的统计信息基础信息SQL</returns>
        public override string GetStatsBaseInfor(string aDBName, string aSchemaname, string aTableName) {
            // This pattern binds the object as @b, not @a, and takes the sys.stats view from the
            // database given in aDBName.
            string lPatternSQL = "SELECT *, STATS_DATE(object_id, stats_id) AS Last_Updated " +
                "FROM {0}.sys.stats " +
                "WHERE object_id = OBJECT_ID(@b)";
            return (string.Format(lPatternSQL, aDBName));
        }

        /// <summary>
        /// 得到某表的统计信息
        /// </summary>
        /// <remarks>通过sp_statistics获得。</remarks>
        public override string GetTableStatisticSQL(string DBName, string schemaName, string tableName) {
            string lSQLPattern = "EXEC sys.sp_statistics {0},{1}";
            // sp_statistics takes the table name first and the owner second. The names are passed
            // as quoted literals, not as bound parameters.
            return string.Format(lSQLPattern, ToNameLiteral(tableName), ToNameLiteral(schemaName));
        }

        /// <summary>
        /// Turns a name into an N'...' literal with single quotes doubled, so "O'Brien" becomes
        /// N'O''Brien'. A null name becomes the bare NULL keyword.
        /// </summary>
        private static string ToNameLiteral(string aName) {
            return aName == null ? "NULL" : "N'" + aName.Replace("'", "''") + "'";
        }

        /// <summary>
        /// 获取指定表信息
        /// </summary>
        /// <returns>取得基础信息SQL</returns>
        public override string GetTableAndColumnAndIndexBaseInfoSQL(string DBName, string schemaName, string tableName) {
            // sp_help is given the object name bound as @a.
            string lSQLPattern = "EXEC sys.sp_help @a";
            return (lSQLPattern);
        }

        /// <summary>
        /// 获得表配置信息SQL，该版本不支持showcontig这条语句
        /// </summary>
        /// <returns>取得表配置信息SQL</returns>

        public override string GetTableConfigInfoSQL(string dbName, string schemaName, string tableName) {
            // Always throws, so callers must catch this for Azure.
            throw new Exception("DBCC command 'SHOWCONTIG' is not supported in this " +
                "version of SQL Server.");
        }

        /// <summary>
        /// 获取指定索引统计信息
        /// </summary>
        public override string GetIndexStatisticSQL(string DBName, string schemaName, string tableName, string indexName) {
            // @a is the table and @b the index or statistics name. STAT_HEADER limits the output
            // to the header result set.
            string lSQLPattern = "DBCC SHOW_STATISTICS (@a, @b) WITH STAT_HEADER";
            return (lSQLPattern);
        }

        /// <summary>
        /// 获取指定表信息
        ///！要显式指定库，否则会来自于系统库
        /// </summary>
        /// <returns>取得Index统计信息SQL</returns>
        public override string GetIndexDetailStatisticSQL(string DBName, string schemaName, string tableName, string indexName) {
            // Without an option, SHOW_STATISTICS returns the header, density vector and histogram.
            string lSQLPattern = "DBCC SHOW_STATISTICS (@a,@b)";
            return (lSQLPattern);
        }

        /// <summary>
        /// 获取文件组信息
        /// </summary>
        /// <returns>取得文件组信息SQL</returns>
        public override string GetFileGroupSQL(string DBName) {
            // Always throws. GetDefaultFileGroupSQL behaves the same way.
            throw new Exception("SQL Azure doesn't support file groups......");
        }

        /// <summary>
        /// 获取文件组信息
        /// </summary>
        /// <returns>取得默认文件组信息SQL</returns>
        public override string GetDefaultFileGroupSQL(string DBName) {
            throw new Exception("SQL Azure doesn't support file groups......");
        }

        /// <summary>
        /// 得到对象ID SQL
        /// </summary>
        /// <param name="DBName">数据库名</param>
        /// <param name="aObjectType">类型</param>
        /// <returns>对象ID SQL</returns>
        public override string GetObjectID(string DBName, string schemaName, string tableName) {
            // The object name is bound as @a.
            string lSQLPattern = "select object_id(@a)";
            return lSQLPattern;
        }

        /// <summary>
        /// 获取视图定义
        /// </summary>
        /// <returns>取得视图定义信息SQL</returns>
        public override string GetViewTextSQL(string dBName, string schemaName, string viewName) {
            // The view name is bound as @objname through @a.
            string lSQLPattern = "EXEC sp_helptext  @objname=@a";
            return (lSQLPattern);
        }

        /// <summary>
        /// 取得对象依赖xml格式，主要依赖视图
        /// </summary>
        /// <param name="aDBName">数据库名</param>
        /// <param name="aObjectID">对象名</param>
        /// <returns>SQL语句</returns>      
        public override string GetDependentObjectsSQL(string aDBName, string aSchema, string aTable) {
			// Lists the tables and views that a view uses, read from
			// INFORMATION_SCHEMA.VIEW_TABLE_USAGE. The type comes from sys.objects, matched by
			// name. The CASE turns codes V and U into labels and passes any other code through.
			StringBuilder builder = new StringBuilder("SELECT V_DEPNEDS.TABLE_SCHEMA+'.'+V_DEPNEDS.TABLE_NAME as name,");

			builder.Append(" (CASE ");
					   
			builder.Append(" WHEN objs.type ='V' THEN 'VIEW'");
			builder.Append(" WHEN objs.type ='U' THEN 'user table'");
			builder.Append(" ELSE objs.type "); 
			builder.Append(" END  ) as 'type',");
			builder.Append(" V_DEPNEDS.TABLE_CATALOG as dataBaseName");
            builder.Append(" FROM sys.objects objs ");
            builder.Append(" INNER JOIN");
			builder.Append(" (SELECT TABLE_NAME,TABLE_SCHEMA,TABLE_CATALOG ");
			builder.Append(" FROM INFORMATION_SCHEMA.VIEW_TABLE_USAGE iv");
			// The database goes in as an N'...' literal, while the view schema and name are bound
			// as @a and @b.
			builder.Append(" WHERE VIEW_CATALOG=N'{0}' and VIEW_SCHEMA=@a and VIEW_NAME=@b");
			builder.Append(" ) V_DEPNEDS");
			builder.Append(" on objs.name =V_DEPNEDS.TABLE_NAME");
            // Single quotes in aDBName are doubled before it is spliced in, so O'Hara becomes
            // N'O''Hara'.
            return (string.Format(builder.ToString(), aDBName == null ? null : aDBName.Replace("'", "''")));
        }

        /// <summary>
        /// QuestDiag user list,get distinct replay users name for filter combobox 
        /// </summary>
        /// <param name="aColumnName">Column Name</param>        
        /// <param name="aDBName">dataBaseName</param>
        /// <returns>SQL sentence for get user list</returns>
        public override string GetQuestPARepositorySQL(string aColumnName, string aDBName) {
            // aColumnName is spliced in as written, and ORDER BY 1 sorts by that column.
            return string.Format("SELECT DISTINCT {0} FROM QUEST_INSTANCE_DIM ORDER BY 1", aColumnName);
        }

        /// <summary>
        /// QuestDiag user list,get distinct replay users name for filter combobox 
        /// </summary>
        /// <param name="aDBName">dataBaseName</param>
        /// <returns>SQL sentence for get user list</returns>
        public override string GetQuestPARepositorySQLUserList(string aDBName) {
            return "SELECT DISTINCT OS_USER_FULL_NAME FROM QUEST_OS_USER_DIM ORDER BY 1";
        }

        /// <summary>
        /// QuestDiag program list,get distinct replay program name for filter combobox 
        /// </summary>       
        /// <param name="aDBName">dataBaseName</param>
        /// <returns>SQL sentence for get user list</returns>
        public override string GetQuestPARepositorySQLProgramList(string aDBName) {
            const string lPatternSQL = "SELECT DISTINCT PROGRAM_NAME FROM QUEST_PROGRAM_DIM ORDER BY 1"; 
            // The pattern has no braces, so string.Format returns it unchanged.
            return (string.Format(lPatternSQL));
        }

        /// <summary>
        /// Get table configure information status(if table does not exist, no record return; 
        /// if Optimizer_diag_repository does not exist or the version is not corrected, 
        /// the count is less than 3; else count is 3
        /// </summary>       
        /// <param name="aDBName">dataBaseName</param>
        /// <param name="aRepositoryName">repository Name</param>
        /// <returns>SQL sentense</returns>

        public override string GetQuestPARepositoryCountSQL(string aDBName, string aNameIn) {
            string lPatternSQL = "select count(*) from sys.objects where name in ({0})";
            // aNameIn is spliced in as written, so it must already be a quoted, comma-separated
            // list of object names.
            return (string.Format(lPatternSQL, aNameIn));
        }

        /// <summary>
        /// QuestDiag get min and max datetime
        /// </summary>      
        /// <param name="aDBName">dataBaseName</param>
        /// <returns>SQL sentence for get Min/Max DateTime</returns>
        public override string GetQuestPAMinAndMaxDateTime(string aDBName) {
            // Takes the earliest start time and the latest end time from the time dimension table.
            return "select min(START_TIME) MIN_TIME, max(END_TIME) MAX_TIME from QUEST_TIME_DIM";
        }

        /// <summary>
        /// SQL statement for get table names that employed to save trace file，2008 only support RML file    
        /// </summary>     
        /// <returns>SQL sentence</returns>
        override public string GetTraceTablesNameSQL(string aDBName, string aType, string aSchemaname) {
            // Finds user tables in dbo that have a TextData column. Column names are unique within
            // a table, so the join to sys.columns gives at most one row per table.
            string lPatternSQL = "SELECT o.name FROM sys.objects AS o INNER JOIN sys.schemas AS s ON o.schema_id = s.schema_id\n" +
                 "   INNER JOIN sys.columns AS c ON o.object_id = c.object_id\n" +
                 "   WHERE (o.type = 'U') AND\n" +
                 "  (c.name = 'TextData') AND\n" +
                 "(s.name = 'dbo') ORDER BY o.name";

            return (string.Format(lPatternSQL, aType, aSchemaname));
        }

        /// <summary>
        /// SQL statement for get table names of the given type in the given schema
        /// </summary>     
        /// <returns>SQL sentence</returns>
        public override string GetUserTablesNameSQL(string aDBName, string aType, string aSchemaname) {
            // The object type is bound as @a and the schema name as @b.
            string lPatternSQL = "SELECT o.name FROM sys.objects AS o INNER JOIN sys.schemas AS u ON o.schema_id=u.schema_id " +
                 "WHERE o.type = @a and u.name = @b ORDER BY o.name";
            return lPatternSQL;
        }
        #endregion
    }
}
