/*
 * Supplies the SQL text for SQL Server 2005 and later by overriding the SQLLib base, one method or
 * property per query. Each member only returns a query string for the caller to run. Database
 * names and type lists are inserted into the text with String.Format. Object, schema, user and
 * server names are left as named parameters (@a, @b, @c, @sv) that the caller must bind. SQLLib2K8
 * and SQLLib2k12 derive from this class and override only what differs.
 */
using System;
using System.Linq;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.Common;

namespace ZenmeMex.SQLSvr.Business.Common
{
    /// <summary>
    /// Queries read the sys catalog views. Where a database name is given it prefixes the view as
    /// {0}.sys, so the query reads that database whatever the current one is.
    /// </summary>
    public class SQLLib2K5 : SQLLib
    {
        public SQLLib2K5() : base() { }
        public SQLLib2K5(DBVersions aServerVersion) : base(aServerVersion) { }

        public override String SetUser(String aUser)
        {
            return String.Format("EXECUTE AS USER = @a");
        }

        public override String GetAnsiNulls(String aDatabase)
        {
            string sqlstr =
                "select is_ansi_nulls_on\n" +
                "from sys.databases\n" +
                "where name = @a";
            return sqlstr;
        }

        public override String GetAnsiPadding(String aDatabase)
        {
            string sqlstr =
                "select is_ansi_padding_on\n" +
                "from sys.databases\n" +
                "where name =@a";

            return sqlstr;
        }

        public override String GetQuotedIdentifier(String aDatabase)
        {
            string sqlstr =
                "select is_quoted_identifier_on\n" +
                "from sys.databases\n" +
                "where name = @a";

            return sqlstr;
        }

        /// <summary>
        /// The database name prefixes the view, and the filter keeps only principals of type S or
        /// U.
        /// </summary>
        public override String GetUsersSQL(String aDBName)
        {
            return String.Format("select * from {0}.sys.database_principals where type = 'S' or type = 'U'", aDBName);
        }

        /// <summary>
        /// aTypeIn is inserted verbatim inside IN (...), so it must already be a comma-separated
        /// list of quoted type codes, for example 'U','V'.
        /// </summary>
        public override String GetObjectsInTypeSQL(String aDBName, String aTypeIn)
        {
            string sqlstr = "SELECT s.name as schemaname, o.name, o.type FROM {0}.[sys].[all_objects] AS o JOIN {0}.[sys].[schemas] AS s ON o.schema_id = s.schema_id WHERE o.type in ({1}) ORDER BY o.name";

            return String.Format(sqlstr, aDBName, aTypeIn);
        }
        public override String GetObjectsInTypeSQL(String aDBName, String aTypeIn, String aSchemaname)
        {
            string sqlstr = "SELECT s.name as schemaname, o.name, o.type FROM {0}.[sys].[all_objects] AS o JOIN {0}.[sys].[schemas] AS s ON o.schema_id = s.schema_id WHERE o.type in ({1}) AND s.name =@a ORDER BY o.name";
            return String.Format(sqlstr, aDBName, aTypeIn);
        }
        public override String GetObjectsInTypeSQL(String aDBName, String aTypeIn, String aSchemaname, String aExclude, String aNameLike)
        {
            string sqlstr = "SELECT s.name as schemaname, o.name, o.type FROM {0}.[sys].[all_objects] AS o JOIN {0}.[sys].[schemas] AS s ON o.schema_id = s.schema_id WHERE o.type in ({1}) AND s.name =@a and o.name {2} like @b ORDER BY o.name";
            return String.Format(sqlstr, aDBName, aTypeIn, aExclude);
        }

        public override String GetObjectsByTypeSQL(String aDBName, String aType)
        {
            string sqlstr = "SELECT s.name schemaname,o.name,o.type FROM {0}.[sys].[all_objects] AS o JOIN {0}.[sys].[schemas] AS s ON o.schema_id = s.schema_id WHERE o.type= @a ORDER BY o.name";

            return String.Format(sqlstr, aDBName);
        }
        public override String GetObjectsByTypeSQL(String aDBName, String aType, String aSchemaname)
        {
            string sqlstr = "SELECT s.name schemaname,o.name,o.type FROM {0}.[sys].[all_objects] AS o JOIN {0}.[sys].[schemas] AS s ON o.schema_id = s.schema_id WHERE o.type=@a AND s.name =@b ORDER BY o.name";
            return String.Format(sqlstr, aDBName);
        }
        public override String GetObjectsByTypeSQL(String aDBName, String aType, String aSchemaname, String aExclude, String aNameLike)
        {
            string sqlstr = "SELECT s.name schemaname,o.name,o.type FROM {0}.[sys].[all_objects] AS o JOIN {0}.[sys].[schemas] AS s ON o.schema_id = s.schema_id WHERE o.type = @a AND s.name = @b and o.name {1} like @c ORDER BY o.name";
            return String.Format(sqlstr, aDBName, aExclude);
        }
        public override String GetSchemanamesSQL(String aDBName)
        {
            string sqlstr = "select name from {0}.[sys].[schemas] order by name";
            return String.Format(sqlstr, aDBName);
        }
        /// <summary>
        /// Counts the objects in the database whose names appear in aNameIn, which, like aTypeIn,
        /// must be a ready-made list of quoted names.
        /// </summary>
        public override String GetQuestPARepositoryCountSQL(String aDBName, String aNameIn)
        {
            string sqlstr = "select count(*) from {0}.sys.all_objects where name in ({1})";
            return String.Format(sqlstr, aDBName, aNameIn);
        }
        public override String GetUserTablesNameSQL(String aDBName, String aType, String aSchemaname)
        {
            string sqlstr = "SELECT o.name FROM {0}.[sys].[all_objects] AS o JOIN {0}.[sys].[schemas] AS s ON o.schema_id = s.schema_id WHERE o.type = @a AND s.name = @b ORDER BY o.name";
            return String.Format(sqlstr, aDBName);
        }
        public override String GetTraceTablesNameSQL(String aDBName, String aType, String aSchemaname)
        {
            string sqlstr = "SELECT o.name FROM {0}.sys.all_objects AS o INNER JOIN {0}.sys.schemas AS s ON o.schema_id = s.schema_id INNER JOIN {0}.sys.syscolumns AS c ON o.object_id = c.id WHERE (o.type = @a) AND (c.name = 'TextData') AND (s.name = @b) ORDER BY o.name";
            return String.Format(sqlstr, aDBName);
        }


        /// <summary>
        /// Takes no parameters and returns the session's current database, default schema and user
        /// as one row.
        /// </summary>
        public override string CurrentDBSchameUserSQL
        {
            get
            {
               string sqlstr ="select db_name(), schema_name(),user_name()";
                return sqlstr ;
            }
        }
        public override string DatabasesSQL
        {
            get
            {
                string sqlstr = "select name from sys.databases order by name";
                return sqlstr;
            }
        }
        public override string GetStatsBaseInfor(string aDBName, string aSchemaname, string aTableName) {
            String sqlstr = "SELECT *, STATS_DATE(object_id, stats_id) AS Last_Updated FROM {0}.sys.stats WHERE object_id = OBJECT_ID(@b)";
            return string.Format(sqlstr, aDBName);
        }


        /// <summary>
        /// Lists built-in types, leaving out system type ids 34, 35 and 99; SQLLib2K8 replaces this
        /// query with one that also leaves out 240.
        /// </summary>
        public override string GetSQLTypes
        {
            get
            {
                String sqlstr = "select name,system_type_id,user_type_id from sys.types where is_user_defined = 0 and system_type_id not in (34, 35, 99) order by name";
                return sqlstr;
            }
        }

        public override string GetAllStatistic(string DBName, string schemaName, string tableName)
        {
            string stst = "EXEC {0}..sp_helpstats @objname = @a,@results = 'ALL'";
            string sqlstr = string.Format(stst, DBName);
            return sqlstr;
        }
 

        public override string GetFileGroupSQL(string DBName) {
            string sql= "select name from {0}.sys.filegroups";
            return string.Format(sql, DBName);
        }
        /// <summary>
        /// Returns only the filegroup flagged as default.
        /// </summary>
        public override string GetDefaultFileGroupSQL(string DBName) {
            string sql = "select name from {0}.sys.filegroups where is_default = 1";
            return string.Format(sql, DBName);
        }


        /// <summary>
        /// Starts from the base mapping and changes only SystemTable, which becomes the single code
        /// IT; every other type comes back exactly as the base built it.
        /// </summary>
        public override ObjectTypeStringInfo ObjectTypeToString(TObjectType aType)
        {
            ObjectTypeStringInfo info = base.ObjectTypeToString(aType);
            switch (aType)
            {
                case TObjectType.SystemTable:
                    info.IsMultipleString = false;
                    info.TypeString = "IT";
                    break;
            }
            return info;
        }


        //query columnstype
        public override string GetColumnsInfoSQL(string DBName,string schemaName,string tableName)
        {
            // Joins columns to types on user_type_id, so each column reports the name of its own
            // type. The table name bound to @a is resolved by OBJECT_ID.
            string sqlstr =
            "SELECT sCol.name AS [COLUMN_NAME],sType.name AS [TYPE_NAME]\n"+
            "FROM {0}.sys.all_columns AS sCol\n"+
            "INNER JOIN {0}.sys.types AS sType ON sType.user_type_id = sCol.user_type_id\n"+
            "WHERE sCol.object_id = OBJECT_ID(@a)";

            return string.Format(sqlstr, DBName);
        }

      

        public override string GetIndexColumnsInfoOfAnTable(string aDBName, string aSchema, string aTableName)
        {
            string sqlstr =
                "SELECT c.name AS colname, i.name AS indexname, ic.index_column_id\n" +
                "FROM {0}.sys.indexes AS i\n" +
                "INNER JOIN {0}.sys.index_columns AS ic On(ic.object_id = i.object_id AND ic.index_id = i.index_id AND i.name IS NOT NULL)\n" +
                "INNER JOIN {0}.sys.columns AS c on(c.object_id = ic.object_id AND c.column_id = ic.column_id)\n" +
                "WHERE i.object_id IN (select t.object_id from {0}.sys.tables AS t\n" +
                "INNER JOIN {0}.sys.schemas AS s ON s.schema_id = t.schema_id\n" +
                "where t.name = @a AND s.name = @b)\n";
            return string.Format(sqlstr, TDBAccessHelper.BracketString(aDBName));
        }

        //Get specified Index by given index name.
        public override string GetSpecifiedIndexByName(string DBName,string schemaName,string anIndexName)
        {
            // Index names are unique only within a table, so several rows can come back when
            // tables share an index name.
            string sqlstr = "select * from {0}.sys.indexes where name = @a";
            return string.Format(sqlstr, DBName);
        }

        /// <summary>
        /// OBJECT_ID yields NULL for an unknown name, so the guard skips DBCC and a missing table
        /// returns no result set instead of an error. TABLERESULTS returns rows rather than
        /// messages, and FAST limits the scan.
        /// </summary>
        public override string GetTableConfigInfoSQL(string aDbName,string aSchema,string aTabName)
        {
            string sql = "DECLARE @object_id int\n" +
                         "SET @object_id = OBJECT_ID(@a)\n" +
                         "IF @object_id > 0\n" +
                         "BEGIN\n" +
                         "DBCC SHOWCONTIG (@a) WITH TABLERESULTS,FAST\n" +
                         "END";
            return sql;
        }


        public override string GetLinkedServerInfoSQL()
        {
            return "select name as Name, product as Platform, provider as Provider, data_source as \"Data Source\",\n" +
                   "location as Location, provider_string as \"Provider String\"\n" +
                   "from sys.servers\n" +
                   "where name = @sv";
        }
    }
}
