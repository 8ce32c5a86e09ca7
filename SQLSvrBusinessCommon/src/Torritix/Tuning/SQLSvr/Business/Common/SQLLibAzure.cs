/*
 * Builds T-SQL text for SQL Azure connections. Each override returns a statement string, and the
 * caller binds the @a, @b and @c parameters it names. Some overloads first splice a type-code list
 * or a "not" keyword in through String.Format. TDBAccessHelper.SQLText hands out this class when
 * the server version is SQLAzure. Many methods ignore the database-name argument, so they query
 * whatever database the connection was opened in. Features the class does not cover throw instead
 * of returning SQL.
 */
using System;
using System.Linq;
using System.Text;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.SQLSvr.Common.Preferences;
using Torritix.Tuning.SQLSvr.Common.Preferences.DAL;
using Torritix.Tuning.Common;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
    /// <summary>
    /// Anything not overridden here is inherited unchanged from SQLLib2K5.
    /// </summary>
    public class SQLLibAzure : SQLLib2K5
    {
        public SQLLibAzure() : base() { }
        public SQLLibAzure(DBVersions aServerVersion) : base(aServerVersion) { }
     
        public override string GetObjectsInTypeSQL(String aDBName, String aTypeIn)
        {
            string sqlstr = "SELECT s.name as schemaname, o.name, o.type FROM [sys].[all_objects] AS o JOIN [sys].[schemas] AS s ON o.schema_id = s.schema_id WHERE o.type in ({0}) ORDER BY o.name";

            return String.Format(sqlstr, aTypeIn);
        }
        public override String GetObjectsInTypeSQL(String aDBName, String aTypeIn, String aSchemaname)
        {
            // The type codes take @0 and up, so the schema uses the letter name @a to avoid a
            // clash.
            string sqlstr = "SELECT s.name as schemaname, o.name, o.type FROM [sys].[all_objects] AS o JOIN [sys].[schemas] AS s ON o.schema_id = s.schema_id WHERE o.type in ({0}) AND s.name =@a ORDER BY o.name";
            return String.Format(sqlstr, aTypeIn);
        }
        public override String GetObjectsInTypeSQL(String aDBName, String aTypeIn, String aSchemaname, String aExclude, String aNameLike)
        {
            // {1} receives "not" or an empty string. With "not" this reads "o.name not like @b".
            // The schema (@a) and the name pattern (@b) are bound by the caller, not inserted into
            // the text.
            string sqlstr = "SELECT s.name as schemaname, o.name, o.type FROM [sys].[all_objects] AS o JOIN [sys].[schemas] AS s ON o.schema_id = s.schema_id WHERE o.type in ({0}) AND s.name =@a and o.name {1} like @b ORDER BY o.name";
            return String.Format(sqlstr, aTypeIn, aExclude);
        }
        public override String GetObjectsByTypeSQL(String aDBName, String aType)
        {
            // aType is not inserted; the single type code is bound as @a.
            string sqlstr = "SELECT s.name schemaname,o.name,o.type FROM [sys].[all_objects] AS o JOIN [sys].[schemas] AS s ON o.schema_id = s.schema_id WHERE o.type = @a ORDER BY o.name";

            return sqlstr;
        }
        public override String GetObjectsByTypeSQL(String aDBName, String aType, String aSchemaname)
        {
            string sqlstr = "SELECT s.name schemaname,o.name,o.type FROM [sys].[all_objects] AS o JOIN [sys].[schemas] AS s ON o.schema_id = s.schema_id WHERE o.type = @a AND s.name = @b ORDER BY o.name";
            return sqlstr;
        }
        public override String GetObjectsByTypeSQL(String aDBName, String aType, String aSchemaname, String aExclude, String aNameLike)
        {
            // @a is the type, @b the schema and @c the LIKE pattern. {0} is "not" or empty, which
            // selects exclusion or inclusion.
            string sqlstr = "SELECT s.name schemaname,o.name,o.type FROM [sys].[all_objects] AS o JOIN [sys].[schemas] AS s ON o.schema_id = s.schema_id WHERE o.type = @a AND s.name = @b and o.name {0} like @c ORDER BY o.name";
            return String.Format(sqlstr, aExclude);
        }


        public override string GetSQLTypes
        {
            get
            {
                // Only built-in types are listed, minus the excluded ids. GetTypes reads the
                // columns by position, so system_type_id becomes its dbType and user_type_id its
                // Category.
                String sqlstr = "select name,system_type_id,user_type_id from sys.types where is_user_defined = 0 and system_type_id not in (34, 35, 99, 240) order by name";
                return sqlstr;
            }
        }

        public override string GetAllDataSQL(DataCondition aSelectDataCondition)
        {
        StringBuilder sqlstr = new StringBuilder();
        // The format pattern is picked by whether a schema is given. The check is repeated below
        // to pass the matching number of arguments.
        if (string.IsNullOrEmpty(aSelectDataCondition.SchemaName))
            {
                sqlstr.Append("select {0} from {1}");
            }else
            {
                sqlstr.Append("select {0} from {1}.{2}");
            }
            if (!string.IsNullOrEmpty( aSelectDataCondition.WhereClause))
            {
                // Braces in the clause are doubled so the later String.Format keeps them literal;
                // for example, '{x}' survives as '{x}'.
                sqlstr.Append(" where " + aSelectDataCondition.WhereClause.Replace("{", "{{").Replace("}", "}}"));
            }
            if (!string.IsNullOrEmpty(aSelectDataCondition.OrderByClause))
            {
                sqlstr.Append(" order By "+ aSelectDataCondition.OrderByClause.Replace("{", "{{").Replace("}", "}}"));
            }
            if (string.IsNullOrEmpty(aSelectDataCondition.SchemaName))
            {

                // Table and schema are bracketed, but ColumnName is inserted as given. For
                // example, column "*", schema "dbo" and table "T" give "select * from [dbo].[T]".
                return string.Format(sqlstr.ToString(), aSelectDataCondition.ColumnName, TDBAccessHelper.BracketString(aSelectDataCondition.TableName));
            }
            else
            {
                return string.Format(sqlstr.ToString(), aSelectDataCondition.ColumnName, TDBAccessHelper.BracketString(aSelectDataCondition.SchemaName), TDBAccessHelper.BracketString(aSelectDataCondition.TableName));
            }
    }

         //query columnstype
        public override string GetColumnsInfoSQL(string DBName, string schemaName, string tableName) {
            string sqlstr = string.Empty;

            // ToLower throws on a null DBName. For tempdb, "WHERE 1 = 2" returns no rows but keeps
            // the result's column shape. ExecuteSQLStatement_Select_SQLAzureTempTable turns that
            // shape into name and type rows.
            if (DBName.ToLower().Equals("tempdb"))
            {
                sqlstr = "SELECT * FROM {0}.{1}.{2} WHERE 1 = 2";
            }
            else
            {
                // This text has no placeholders, so the Format arguments below have no effect. The
                // table is found through OBJECT_ID of the three-part name bound as @a.
                sqlstr =
            "SELECT sCol.name AS [COLUMN_NAME], sType.name AS [TYPE_NAME]\n" +
            "FROM sys.all_columns AS sCol\n" +
            "INNER JOIN sys.types AS sType ON sType.user_type_id = sCol.user_type_id\n" +
            "WHERE sCol.object_id = OBJECT_ID(@a)";
            }

            return String.Format(sqlstr, DBName,schemaName,tableName);
        }


   
        public override string GetIndexesSQL(string aDBName, string aSchemaName, string aTableName) {
            // @a is the table name given to OBJECT_ID. The name arguments are ignored.
            string sqlstr = "  SELECT i.name,                              \r\n" +
                            "   i.index_id,                                \r\n" +
                            "   i.is_unique,                               \r\n" +
                            "   i.is_hypothetical,                         \r\n" +
                            "   i.type                                     \r\n" +
                            "  FROM sys.indexes AS i                       \r\n" +
                            "   WHERE i.object_id = OBJECT_ID(@a)          \r\n" +
                            "   ORDER BY i.index_id                        \r\n";
                            return sqlstr;
        }
//获取单个表的所有的统计信息
        public override string GetAllStatistic(string DBName, string schemaName, string tableName)
        {
            // @a is the object name; @results = 'ALL' asks sp_helpstats for every statistic.
            string stst ="EXEC sys.sp_helpstats @objname = @a,@results = 'ALL'";
            return stst;
        }

        public override string GetStatsBaseInfor(string aDBName, string aSchemaname, string aTableName) {
            // aDBName is placed in front of sys.stats. The object name must be bound as @b, not
            // @a.
            String sqlstr = "SELECT *, STATS_DATE(object_id, stats_id) AS Last_Updated FROM {0}.sys.stats WHERE object_id = OBJECT_ID(@b)";
            return string.Format(sqlstr, aDBName);
        }

        public override string GetTableStatisticSQL(string DBName, string schemaName, string tableName)
        {
            // The names are inserted as given. GetTableExistIndexes passes bracketed names, which
            // gives for example "EXEC sys.sp_statistics [T],[dbo]".
            String sqlstr = "EXEC sys.sp_statistics {0},{1}";
            return string.Format(sqlstr, tableName, schemaName);
        }
        public override string GetTableAndColumnAndIndexBaseInfoSQL(string DBName, string schemaName, string tableName)
        {
            // GetTableHelpInfo binds @a to the bracketed three-part name and, on Azure, opens the
            // connection in the target database.
            return @"EXEC sys.sp_help @a"; 
        }

        /// 这个函数的不支持azure
        public override string GetTableConfigInfoSQL(string dbName, string schemaName, string tableName)
        {
            // This always throws, so any caller reaching it on Azure must catch the exception.
            throw new Exception("DBCC command 'SHOWCONTIG' is not supported in this version of SQL Server.");
        }

        public override string GetIndexStatisticSQL(string DBName, string schemaName, string tableName, string indexName)
        {
            // @a is the table and @b the index. WITH STAT_HEADER limits the output to the header
            // result set.
            string sqlstr = "DBCC SHOW_STATISTICS (@a, @b) WITH STAT_HEADER";
            return sqlstr;
        }
        public override string GetIndexDetailStatisticSQL(string DBName, string schemaName, string tableName, string indexName) {
            // Without an option, every result set of SHOW_STATISTICS is returned.
            string sqlstr = "DBCC SHOW_STATISTICS (@a,@b)";
            return sqlstr;
        }
        public override string GetFileGroupSQL(string DBName) {
            // File-group lookups always throw here, as does the default-file-group lookup below.
            throw new Exception("SQL Azure doesn't support file groups......");
        }
        public override string GetDefaultFileGroupSQL(string DBName) {
            throw new Exception("SQL Azure doesn't support file groups......");
        }
        public override string GetObjectID(string DBName, string schemaName, string tableName) {
            // object_id returns NULL when @a names no object.
            string sqlstr = "select object_id(@a)";
            return sqlstr;
        }
        public override string GetViewTextSQL(string dBName, string schemaName, string viewName) {
            // @a is the object name. sp_helptext returns the definition as rows of text.
            string sqlstr = "EXEC sp_helptext  @objname=@a";
            return sqlstr;
        }

        public override string GetDependentObjectsSQL(string aDBName, string aSchema, string aTable) {
            // View and user-table codes get labels, and other codes pass through raw. Dependencies
            // are matched to sys.objects by table name only.
            StringBuilder sqlstr = new StringBuilder("SELECT V_DEPNEDS.TABLE_SCHEMA+'.'+V_DEPNEDS.TABLE_NAME as name,");
            sqlstr.Append(" (CASE ");
            sqlstr.Append(" WHEN objs.type ='V' THEN 'VIEW'");
            sqlstr.Append(" WHEN objs.type ='U' THEN 'user table'");
            sqlstr.Append(" ELSE objs.type ");
            sqlstr.Append(" END  ) as 'type',");
            sqlstr.Append(" V_DEPNEDS.TABLE_CATALOG as dataBaseName");
            sqlstr.Append(" FROM sys.objects objs ");
            sqlstr.Append(" INNER JOIN");
            sqlstr.Append(" (SELECT TABLE_NAME,TABLE_SCHEMA,TABLE_CATALOG ");
            sqlstr.Append(" FROM INFORMATION_SCHEMA.VIEW_TABLE_USAGE iv");
            // {0} becomes the view's catalog with single quotes doubled, e.g. O'Db gives N'O''Db'.
            // @a is the view schema and @b the view name.
            sqlstr.Append(" WHERE VIEW_CATALOG=N'{0}' and VIEW_SCHEMA=@a and VIEW_NAME=@b");
            sqlstr.Append(" ) V_DEPNEDS");
            sqlstr.Append(" on objs.name =V_DEPNEDS.TABLE_NAME");
            return String.Format(sqlstr.ToString(), aDBName == null ? null : aDBName.Replace("'", "''"));
        
        }
        public override string GetQuestPARepositorySQL(string aColumnName, string aDBName)
        {
            // aColumnName is inserted as given; aDBName is unused.
            return String.Format("SELECT DISTINCT {0} FROM QUEST_INSTANCE_DIM ORDER BY 1", aColumnName);
        }
        public override string GetQuestPARepositorySQLUserList(String aDBName)
        {
            return "SELECT DISTINCT OS_USER_FULL_NAME FROM QUEST_OS_USER_DIM ORDER BY 1";
        }
        public override string GetQuestPARepositorySQLProgramList(String aDBName)
        {
            String sqlstr =
                "SELECT DISTINCT PROGRAM_NAME FROM QUEST_PROGRAM_DIM ORDER BY 1";

            return sqlstr;
        }

        public override string GetQuestPARepositoryCountSQL(string aDBName, string aNameIn) {
            // aNameIn must already be a quoted, comma-separated list, since it becomes the IN list
            // as is.
            string sqlstr = "select count(*) from sys.objects where name in ({0})";
            return String.Format(sqlstr, aNameIn);
        }

        public override string GetQuestPAMinAndMaxDateTime(string aDBName) {
            // One row: the earliest START_TIME and the latest END_TIME.
            return "select min(START_TIME) MIN_TIME, max(END_TIME) MAX_TIME from QUEST_TIME_DIM";
        }
        

        public override string GetTraceTablesNameSQL(string aDBName, string aType, string aSchemaname) {
            // The schema and column are fixed in the text, and the Format arguments below have no
            // placeholders to fill. A table yields one row for each TextData column it has.
            string sqlstr = "SELECT o.name FROM sys.objects AS o INNER JOIN sys.schemas AS s ON o.schema_id = s.schema_id\n"
   + "   INNER JOIN sys.columns AS c ON o.object_id = c.object_id\n"
   + "   WHERE (o.type = 'U') AND\n"
   + "  (c.name = 'TextData') AND\n"
   + "(s.name = 'dbo') ORDER BY o.name";

            return String.Format(sqlstr, aType, aSchemaname);
        }
        public override string GetUserTablesNameSQL(string aDBName, string aType, string aSchemaname) {
             // @a is the object type and @b the schema name.
             string sqlstr = "SELECT o.name FROM sys.objects AS o INNER JOIN sys.schemas AS u ON o.schema_id=u.schema_id WHERE o.type = @a and u.name = @b ORDER BY o.name";
            return sqlstr;
        }
    }
}
