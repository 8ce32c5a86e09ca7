/*
 * Builds SQL Server statement text as strings and never runs it. Database, schema or object names
 * are placed into the text with String.Format, while most lookup values are left as @-named
 * placeholders (@a, @b, @c, @sv, @nm, @sc, @db) for the caller to bind before running. Nearly all
 * members are virtual, so a subclass can return different text. ServerVersion is only stored and
 * exposed here. ObjectTypeToString produces the type-code lists that the GetObjectsInTypeSQL
 * overloads put into their IN clause. ValidationDataType decides for each SQL type whether a value
 * goes into CONVERT bare or as a quoted literal.
 */
using System;
using System.Data;
using System.Text;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace ZenmeMex.SQLSvr.Business.Common {
    public class SQLLib
    {
        /// <summary>
        /// Backing field for ServerVersion; with the parameterless constructor it keeps the default
        /// value of DBVersions.
        /// </summary>
        DBVersions FServerVersion;

        public SQLLib()
        {
        }

        public SQLLib(DBVersions aServerVersion)
        {
            ServerVersion = aServerVersion;
        }

        /// <summary>
        /// Plain get/set over FServerVersion with no checks or side effects.
        /// </summary>
        public DBVersions ServerVersion
        {
            get { return FServerVersion; }
            set { FServerVersion = value; }
        }

        #region New Mothed for Quest PA

        /// <summary>
        /// Both arguments are inserted as raw text. The column name becomes the select list and the
        /// database name prefixes "..", so the table resolves in the default schema of that
        /// database. ORDER BY 1 sorts by the single selected column.
        /// </summary>
        public virtual String GetQuestPARepositorySQL(String aColumnName, String aDBName)
        {
            String sql = "SELECT DISTINCT {0} FROM {1}..QUEST_INSTANCE_DIM ORDER BY 1";
            return String.Format(sql, aColumnName, aDBName);
        }

        /// <summary>
        /// Same pattern as GetQuestPARepositorySQL, with a fixed column and table; only the
        /// database name is formatted in.
        /// </summary>
        public virtual String GetQuestPARepositorySQLUserList(String aDBName)
        {
            String sql = "SELECT DISTINCT OS_USER_FULL_NAME FROM {0}..QUEST_OS_USER_DIM ORDER BY 1";
            return String.Format(sql, aDBName);
        }

        /// <summary>
        /// Same pattern with the program dimension table; returns one distinct, sorted program name
        /// per row.
        /// </summary>
        public virtual String GetQuestPARepositorySQLProgramList(String aDBName)
        {
            String sql = "SELECT DISTINCT PROGRAM_NAME FROM {0}..QUEST_PROGRAM_DIM ORDER BY 1";
            return String.Format(sql, aDBName);
        }
        #endregion New Methos

        #region New method for check Quest
        /// <summary>
        /// aNameIn goes into the IN list as given, so it must already be a quoted, comma-separated
        /// list: "'A','B'" gives name in ('A','B'). The single count is how many of those names
        /// exist in that database's sysobjects.
        /// </summary>
        public virtual String GetQuestPARepositoryCountSQL(String aDBName, String aNameIn)
        {
            String sql = "select count(*) from {0}..sysobjects where name in ({1})";
            return String.Format(sql, aDBName, aNameIn);
        }

        /// <summary>
        /// There is no database prefix, so the query runs against the connection's current
        /// database. It counts how many of the five listed columns exist on that one table, so a
        /// result of 5 means all of them are present.
        /// </summary>
        public virtual String GetQuestPARepositoryNeedColumnCount()
        {
            String sql = "SELECT COUNT(*) FROM sys.tables AS tbl INNER JOIN sys.all_columns "+
                " AS clmns ON clmns.object_id=tbl.object_id WHERE tbl.name=N'QUEST_SC_MSSQL_SQL_STAT_FACT' "+
                "and clmns.name in('ELAPSED_TIME','PHYSICAL_IO_WRITES','PHYSICAL_IO_READS','LOGICAL_READS','CPU_USED');";
            return sql;
        }

        /// <summary>
        /// A single batch that first checks sys.objects in the current database. If the procedure
        /// is found, its return value becomes the result. If it is not found, the result is -1.
        /// Either way, exactly one value is selected.
        /// </summary>
        public virtual String GetQSoSSEVersion()
        {
            String sql = " declare @sp_exists int "+
   " select @sp_exists=0 "+
   " select @sp_exists=1 from sys.objects where name ='spotlight_ssr_version' "+
   " declare @ssr_version integer "+
   " if @sp_exists = 1 "+
   " exec @ssr_version = spotlight_ssr_version "+ 
   " else "+
   " select @ssr_version = -1 "+
   " select @ssr_version ";

            return sql;
        }

        #endregion

        /// <summary>
        /// Returns one row with the earliest START_TIME and the latest END_TIME. On an empty table
        /// both columns come back NULL.
        /// </summary>
        public virtual String GetQuestPAMinAndMaxDateTime(String aDBName)
        {
            String tSQL = "select min(START_TIME) MIN_TIME, max(END_TIME) MAX_TIME from {0}..QUEST_TIME_DIM";
            return String.Format(tSQL, aDBName);
        }

        #region Commont Mothed

        public virtual String GetTraceTablesNameSQL(String aDBName, String aType, String aSchemaname)
        {
            String SQL = "SELECT o.name FROM {0}..sysobjects AS o INNER JOIN {0}..sysusers AS u ON o.uid = u.uid  "+
                " INNER JOIN {0}..syscolumns AS c ON o.id = c.id WHERE (o.type = @a) AND (c.name = 'TextData') AND (u.name = @b) ORDER BY o.name";

            return String.Format(SQL, aDBName);
        }

        public virtual String GetUserTablesNameSQL(String aDBName, String aType, String aSchemaname)
        {
            String SQL = "SELECT o.name FROM {0}..[sysobjects] AS o INNER JOIN {0}..[sysusers] AS u ON o.uid=u.uid WHERE o.type = @a and u.name = @b ORDER BY o.name";

            return String.Format(SQL, aDBName);
        }

        /// <summary>
        /// aTypeIn is pasted into IN (...) unchanged, so it needs quotes. ObjectTypeToString
        /// returns quoted lists only when IsMultipleString is true. A single code such as U comes
        /// back bare and must be quoted as 'U' before it is passed here.
        /// </summary>
        public virtual String GetObjectsInTypeSQL(String aDBName, String aTypeIn)
        {
            String SQL = "SELECT u.name AS schemaname,o.name, o.type FROM {0}..[sysobjects] AS o INNER JOIN {0}..[sysusers] AS u ON o.uid = u.uid WHERE o.type in ({1}) ORDER BY o.name";
            return String.Format(SQL, aDBName, aTypeIn);
        }

        public virtual String GetObjectsInTypeSQL(String aDBName, String aTypeIn, String aSchemaname)
        {
            String SQL = "SELECT u.name AS schemaname,o.name, o.type FROM {0}..[sysobjects] AS o INNER JOIN {0}..[sysusers] AS u ON o.uid = u.uid WHERE o.type in ({1}) and u.name = @a ORDER BY o.name";
            return String.Format(SQL, aDBName, aTypeIn);
        }

        public virtual String GetObjectsInTypeSQL(String aDBName, String aTypeIn, String aSchemaname, String aExclude, String aNameLike)
        {
            String SQL = "SELECT u.name AS schemaname,o.name, o.type FROM {0}..[sysobjects] AS o INNER JOIN {0}..[sysusers] AS u ON o.uid = u.uid WHERE o.type in ({1}) and u.name=@a and o.name {2} like @b ORDER BY o.name";
            return String.Format(SQL, aDBName, aTypeIn, aExclude);
        }

        public virtual String GetObjectsByTypeSQL(String aDBName, String aType)
        {
            String tSQL = "SELECT u.name AS schemaname,o.name,o.type ,o.uid FROM {0}..[sysobjects] AS o INNER JOIN {0}..[sysusers] AS u ON o.uid = u.uid WHERE o.type= @a ORDER BY o.name";

            return String.Format(tSQL, aDBName);
        }

        public virtual String GetObjectsByTypeSQL(String aDBName, String aType, String aSchemaname)
        {
            String tSQL = "SELECT u.name AS schemaname,o.name,o.type,o.uid FROM {0}..[sysobjects] AS o INNER JOIN {0}..[sysusers] AS u ON o.uid = u.uid WHERE o.type = @a and u.name = @b ORDER BY o.name";
            return String.Format(tSQL, aDBName);
        }

        public virtual String GetObjectsByTypeSQL(String aDBName, String aType, String aSchemaname, String aExclude, String aNameLike)
        {
            String tSQL = "SELECT u.name AS schemaname,o.name,o.type ,o.uid FROM {0}..[sysobjects] AS o INNER JOIN {0}..[sysusers] AS u ON o.uid = u.uid WHERE o.type = @a and u.name = @b and o.name {1} like @c ORDER BY o.name";
            return String.Format(tSQL, aDBName, aExclude);
        }

        public virtual String GetObjectTypeByObjID(String aDBName, String aObjId)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("SELECT ");
            sbSql.Append(" (case");
            sbSql.Append("    when ob.type='V' THEN 'VIEW'");
            // The leading tab and spaces in each fragment keep the appended WHEN branches apart
            // once joined.
            sbSql.Append("\twhen ob.type='U' THEN 'user table'");
            sbSql.Append("\twhen ob.type='FN' THEN 'scalar function'");
            sbSql.Append("\twhen ob.type='TF' THEN 'table function'");
            sbSql.Append("\twhen ob.type='TR' THEN 'trigger'");
            sbSql.Append("\twhen ob.type='P' THEN 'stored procedure'");
            sbSql.Append("\twhen ob.type='RF' THEN 'stored procedure'");
            sbSql.Append("\tELSE ob.type");
            sbSql.Append("  END)");
            sbSql.Append("  as 'type'");

            sbSql.Append(" FROM {0}.sys.objects  ob");
            sbSql.Append(" WHERE ob.object_id=@a");

            return String.Format(sbSql.ToString(), aDBName);

        }

        /// <summary>
        /// Schema names come from the same sp_helpuser call as the user list.
        /// </summary>
        public virtual String GetSchemanamesSQL(String aDBName)
        {
            return GetUsersSQL(aDBName);
        }

        /// <summary>
        /// The text has no EXEC keyword. T-SQL accepts a procedure call without EXEC only as the
        /// first statement of a batch, so this must be sent alone or first.
        /// </summary>
        public virtual String GetUsersSQL(String aDBName)
        {
            return String.Format("{0}..sp_helpuser", aDBName);
        }

        /// <summary>
        /// Produces one of two shapes. Without a schema it is "select cols from table", resolved in
        /// the current database, and DBName is not used. With a schema it is "select cols from
        /// db.schema.table". The column text is inserted unchanged, so "*" or a comma list both
        /// work.
        /// </summary>
        public virtual String GetAllDataSQL(DataCondition aSelectDataCondition)
        {
            //Below code is equal to this two SQL
            //SELECT * from [xxx].[yyy].[zzz].[aaa]
            //select * from [zzz].[aaa]
            StringBuilder tSQL = new StringBuilder();
            // The placeholder layout is chosen here and must match the argument order used in the
            // matching return below.
            if (String.IsNullOrEmpty(aSelectDataCondition.SchemaName))
            {
                tSQL.Append("select {0} from {1}");
            }
            else
            {
                tSQL.Append("select {1} from {0}.{2}.{3}");
            }
            if (!String.IsNullOrEmpty(aSelectDataCondition.WhereClause))
            {
                // Braces are doubled so String.Format prints them literally: a clause "x = '{a}'"
                // is appended as "x = '{{a}}'" and comes out as "x = '{a}'". Without this, a brace
                // in the clause would be read as a format item and would throw or be replaced.
                tSQL.Append(" where " + aSelectDataCondition.WhereClause.Replace("{", "{{").Replace("}", "}}"));
            }
            if (!String.IsNullOrEmpty(aSelectDataCondition.OrderByClause))
            {
                tSQL.Append(" order By " + aSelectDataCondition.OrderByClause.Replace("{", "{{").Replace("}", "}}"));
            }
            // Repeats the schema test so each template gets its own argument list: two values for
            // the short shape, four for the qualified one.
            if (String.IsNullOrEmpty(aSelectDataCondition.SchemaName))
            {
                return string.Format(tSQL.ToString(), aSelectDataCondition.ColumnName, TDBAccessHelper.BracketString(aSelectDataCondition.TableName));
            }

            return String.Format(tSQL.ToString(), TDBAccessHelper.BracketString(aSelectDataCondition.DBName), aSelectDataCondition.ColumnName, TDBAccessHelper.BracketString(aSelectDataCondition.SchemaName), TDBAccessHelper.BracketString(aSelectDataCondition.TableName));
        }

        public virtual string GetColumnsInfoSQL(string DBName, string schemaName, string tableName)
        {
            String aTmpSql = @"SELECT sCol.name AS [COLUMN_NAME],sType.name AS [TYPE_NAME]
from {0}.dbo.syscolumns AS sCol
INNER JOIN dbo.systypes AS sType ON sType.xusertype=sCol.xusertype
where sCol.id = OBJECT_ID(@a)";
            return String.Format(aTmpSql, DBName);
        }

        /// <summary>
        /// The database name goes through QuotationAndBracketString before it is inserted.
        /// Hypothetical indexes are not filtered out; the is_hypothetical flag is returned instead.
        /// Rows are ordered by index_id.
        /// </summary>
        public virtual String GetIndexesSQL(String aDBName, String aSchemaName, String aTableName)
        {
            String tSQL = @"  SELECT i.name,                             
  i.index_id,                                
  i.is_unique,                               
  i.is_hypothetical,                         
  i.type                                     
 FROM {0}.sys.indexes AS i                   
  WHERE i.object_id = OBJECT_ID(@a)          
  ORDER BY i.index_id                        
";
            return String.Format(tSQL, TDBAccessHelper.QuotationAndBracketString(aDBName));
        }

        public virtual String GetExistVirtualIndexSQL(String aDBName, String aSchemaName)
        {
            string tSQL = @"select idx.name as 'INDEX_NAME', idx.index_id as 'INDEX_ID', obj.name as 'TABLE_NAME',
STATS_DATE(idx.object_id, idx.index_id) as 'CREATE_TIME'
from {0}.sys.indexes as idx
join {0}.sys.all_objects as obj on obj.object_id = idx.object_id
where SCHEMA_NAME(obj.schema_id) = @a
and idx.name is not null
and idx.is_hypothetical = 1";
            return String.Format(tSQL, aDBName);            
        }

        /// <summary>
        /// The drop is wrapped in sp_executesql with USE so it runs inside the target database,
        /// using schema.table.index naming. Each name goes through QuotationString before it is
        /// placed inside the N'...' literal.
        /// </summary>
        public virtual string DropVirtualIndexSQL(string aDBName, string aSchemaName, string aTableName, string aIndex)
        {
            string tSQL = @"EXEC sp_executesql N'use {0}
drop index {1}.{2}.{3}'";
            return String.Format(tSQL, TDBAccessHelper.QuotationString(aDBName), TDBAccessHelper.QuotationString(aSchemaName), TDBAccessHelper.QuotationString(aTableName), TDBAccessHelper.QuotationString(aIndex));
        }

        public virtual string CheckForVirtualIndex(string aDBName, string aSchemaName, string aTableName, string aIndex)
        {
            string tSQL = @"select * from {0}.sys.indexes idx
join {0}.sys.all_objects as obj on obj.object_id = idx.object_id
where idx.name = @a
and SCHEMA_NAME(obj.schema_id) = @b
and obj.name = @c";
            return String.Format(tSQL, aDBName);
        }

        public virtual String GetIndexColumnsInfoOfAnTable(String aDBName, String aSchema, String tableName)
        {
            String tSQL = @"SELECT sCol.name AS ColumnName, sIndex.name AS IndexName, sKey.keyno AS KeyNo
FROM {0}..sysobjects AS sObj
INNER JOIN {0}..sysusers AS sUser ON sObj.uid = sUser.uid
INNER JOIN {0}..sysindexes AS sIndex ON (1 != INDEXPROPERTY(sIndex.id, sIndex.name, N'IsStatistics') AND 1 != INDEXPROPERTY(sIndex.id, sIndex.name, N'IsHypothetical')) AND (sIndex.id=sObj.id)
INNER JOIN {0}..sysindexkeys AS sKey ON (sKey.id = sObj.id AND sKey.indid = sIndex.indid)
INNER JOIN {0}..syscolumns AS sCol ON (sCol.id = sObj.id and sCol.colid = sKey.colid)
WHERE (sObj.type='U' OR sObj.type='S') AND (sObj.name = @a and sUser.name = @b)";
            return String.Format(tSQL, TDBAccessHelper.BracketString(aDBName));
        }

        public virtual string GetVirtualIndexColumnsInfoBySchema(string aDBName, string aSchema)
        {
            string tSQL = @"select col.name as 'COLUMN_NAME',icol.index_id as 'INDEX_ID', obj.name as 'Table_Name'
from {0}.sys.index_columns as icol
join {0}.sys.all_columns as col on col.object_id = icol.object_id
join {0}.sys.all_objects as obj on obj.object_id = icol.object_id
where SCHEMA_NAME(obj.schema_id) = @a
and col.column_id = icol.column_id";
            return String.Format(tSQL, aDBName);
        } 

        public virtual String GetSpecifiedIndexByName(String DBName, String schemaName, String anIndexName)
        {
            return String.Format("select * from {0}..sysindexes where name = @a", DBName);
        }

        public virtual String GetAllStatistic(String DBName, String schemaName, String tableName)
        {
            return String.Format("EXEC {0}..sp_helpstats @objname = @a,@results = 'ALL'", DBName);
        }

        public virtual String GetStatsBaseInfor(String aDBName, String aSchemaname, String aTableName)
        {
            return String.Format("exec sp_executesql N'use {0} SELECT id,name,indid, INDEXPROPERTY (id, name , ''IsStatistics'' ) as IsStatistics, INDEXPROPERTY (id, name , ''IsAutoStatistics'' ) as IsAutoStatistics, STATS_DATE(id, indid) AS Last_Updated FROM {0}..sysindexes WHERE id = OBJECT_ID(@a) and OBJECTPROPERTY(id, ''IsUserTable'') = 1 and INDEXPROPERTY (id, name , ''IsStatistics'' ) is not null and name is not null', N'@a nvarchar(4000)', @a = N'{1}.{2}'", aDBName, aSchemaname, aTableName);
        }

        /// <summary>
        /// Format slots are reordered: {2} is the database, {0} the table and {1} the schema.
        /// ("Sales","dbo","Orders") gives "EXEC Sales..sp_statistics Orders,dbo".
        /// </summary>
        public virtual string GetTableStatisticSQL(String DBName, String schemaName, String tableName)
        {
            return String.Format("EXEC {2}..sp_statistics {0},{1}", tableName, schemaName, DBName);
        }

        public virtual string GetTableAndColumnAndIndexBaseInfoSQL(String DBName, String schemaName, String tableName)
        {
            return String.Format("EXEC {0}..sp_help @a", DBName);
        }

        public virtual string GetLinkedServerObjectColumnInfoSQL(bool bolMissSchema, bool bolMissDatabase)
        {
            if (bolMissDatabase)
            {
                if (bolMissSchema)
                {
                    return "EXEC sp_columns_ex @sv, @nm";
                }
                return "EXEC sp_columns_ex @sv, @nm, @sc";
            }
            else
            {
                return "EXEC sp_columns_ex @sv, @nm, @sc, @db";
            }
        }

        /// <summary>
        /// Same flag-to-argument mapping as GetLinkedServerObjectColumnInfoSQL, applied to
        /// sp_indexes.
        /// </summary>
        public virtual string GetLinkedServerObjectIndexesInfoSQL(bool bolMissSchema, bool bolMissDatabase)
        {
            if (bolMissDatabase)
            {
                if (bolMissSchema)
                {
                    return "EXEC sp_indexes @sv, @nm";
                }
                return "EXEC sp_indexes @sv, @nm, @sc";                
            }
            else
            {
                return "EXEC sp_indexes @sv, @nm, @sc, @db";                
            }            
        }

        /// <summary>
        /// Same flag-to-argument mapping again, applied to sp_tables_ex.
        /// </summary>
        public virtual string GetLinkedServerObjectHelpInfoSQL(bool bolMissSchema, bool bolMissDatabase)
        {
            if (bolMissDatabase)
            {
                if (bolMissSchema)
                {
                    return "EXEC sp_tables_ex @sv, @nm";
                }
                return "EXEC sp_tables_ex @sv, @nm, @sc";
            }
            else
            {
                return "EXEC sp_tables_ex @sv, @nm, @sc, @db";
            }            
        }

        public virtual string GetLinkedServerInfoSQL()
        {
            return @"select srvname as Name, srvproduct as Platform, providername as Provider, datasource as ""Data Source"",
location as Location, providerstring as ""Provider String""
from master..sysservers
where srvname = @sv";
        }

        /// <summary>
        /// The filter 1 &lt;&gt; 1 is never true, so no rows come back, but the result still
        /// carries the column names and types of whatever the synonym points to.
        /// </summary>
        public String GetSynonymObjectColumnInfoSQL(String aDBName, String aSchemaName, String aSynonymName)
        {
            return String.Format("select * from {0}.{1}.{2} where 1 <> 1", aDBName, aSchemaName, aSynonymName);
        }

        /// <summary>
        /// aDbName fills two slots: the USE target and the first part of the object name. For
        /// (Sales, dbo, Orders) the value is N'Sales.dbo.Orders'. TABLERESULTS returns the output
        /// as a result set, and FAST limits the scan.
        /// </summary>
        public virtual String GetTableConfigInfoSQL(String aDbName, String aSchema, String aTabName)
        {
            String tSQL = "EXEC sp_executesql N'USE {0} DBCC SHOWCONTIG (@a_spexec) WITH TABLERESULTS,FAST', N'@a_spexec nvarchar(4000)', @a_spexec = N'{1}.{2}.{3}'";
            return String.Format(tSQL, aDbName, aDbName, aSchema, aTabName);
        }

        public virtual String GetIndexStatisticSQL(String DBName, String schemaName, String tableName, String indexName)
        {
            return "DBCC SHOW_STATISTICS (@a, @b) WITH STAT_HEADER";
        }

        /// <summary>
        /// Without an option, DBCC SHOW_STATISTICS returns the header, density vector and histogram
        /// as separate result sets.
        /// </summary>
        public virtual String GetIndexDetailStatisticSQL(String DBName, String schemaName, String tableName, String indexName)
        {
            return "DBCC SHOW_STATISTICS (@a, @b)";
        }

        public virtual String GetFileGroupSQL(String DBName)
        {
            String tsql = "select groupname AS [name] from {0}..sysfilegroups";

            return String.Format(tsql, DBName);
        }

        /// <summary>
        /// Uses the same [name] alias as GetFileGroupSQL and keeps only rows whose status is 16.
        /// </summary>
        public virtual String GetDefaultFileGroupSQL(String DBName)
        {
            String tsql = "select groupname AS [name] from {0}..sysfilegroups where status = 16";
            return String.Format(tsql, DBName);
        }

        public virtual String GetObjectID(String DBName, String schemaName, String tableName)
        {
            return String.Format("select object_id(@a)");
        }

        /// <summary>
        /// sp_helptext returns the object's definition split over several rows.
        /// </summary>
        public virtual String GetViewTextSQL(String dBName, String schemaName, String viewName)
        {
            return string.Format("EXEC {0}..sp_helptext  @objname=@a", dBName);
        }

        public virtual string GetDependentObjectsSQL(string aDBName, string aSchema, string aTable)
        {
            return string.Format("EXEC {0}..sp_depends @a", aDBName);
        }

        public virtual string GetDependentObjectsSQL(string aDBName, string aObject)
        {
            return string.Format("EXEC {0}..sp_depends @a", aDBName);
        }
        public virtual String DatabasesSQL
        {
            get
            {
                return "select db.name from master..sysdatabases AS db order by name";
            }
        }

        /// <summary>
        /// Returns three columns: the current database name, then user_name() twice.
        /// </summary>
        public virtual String CurrentDBSchameUserSQL
        {
            get
            {
                return "select db_name(), user_name(), user_name()";
            }
        }

        public virtual String SetUser(String aUser)
        {
            return "setuser @a";
        }

        /// <summary>
        /// There is no database prefix, so it reads systypes of the current database. Only rows
        /// where xtype equals xusertype are kept, with three xtype values left out.
        /// </summary>
        public virtual string GetSQLTypes
        {
            get
            {
                String sql = "select name,xtype,xusertype from systypes where xtype = xusertype and xtype not in (34, 35, 99) order by name";
                return sql;
            }
        }

        public virtual String GetAnsiNulls(String aDatabase)
        {
            return "exec sp_dboption @a, 'ANSI nulls'";
        }

        public virtual String GetAnsiPadding(String aDatabase)
        {
            return "exec sp_dboption @a, 'ANSI padding'";
        }

        /// <summary>
        /// Matches query_text exactly, so any spacing difference from the stored text gives no row.
        /// </summary>
        public virtual String GetSingleSQLPlanGuideName(String aQueryText)
        {
            String sql = "select name,is_disabled from sys.plan_guides where scope_type = 2 and query_text = @a";
            return sql;
        }

        public virtual String GetBatchPlanGuideName(String aQueryText, String aScopeBatch)
        {
            String sql = "select name,is_disabled from sys.plan_guides where scope_type = 2 and query_text = @a and scope_batch = @b";
            return sql;
        }

        public virtual String GetDropPlanGuide(String aPlanGuideName)
        {
            String sql = "exec sp_control_plan_guide N'DROP', @a";
            return sql;
        }

        public virtual String GetObjectPlanGuideName(String aObjectName, String aQueryText)
        {
            String sql = "select name,is_disabled from sys.plan_guides where scope_type = 1 and scope_object_id = object_id(@a) and replace(replace(replace(replace(query_text,' ',''),char(13),''),char(10),''),char(9),'') = replace(replace(replace(replace(@b,' ',''),char(13),''),char(10),''),char(9),'') ";
            return sql;
        }

        public virtual String GetQuotedIdentifier(String aDatabase)
        {
            return "exec sp_dboption @a, 'quoted identifier'";
        }

        /// <summary>
        /// Returns a SET statement whose effect lasts for the session it is run in.
        /// </summary>
        public virtual String SetAnsiNulls(Boolean aValue)
        {
            if (!aValue)
            {
                return "set ansi_nulls off";
            }
            else
            {
                return "set ansi_nulls on";
            }
        }

        public virtual String SetQuotedIdentifier(Boolean aValue)
        {
            if (!aValue)
            {
                return "set quoted_identifier off";
            }
            else
            {
                return "set quoted_identifier on";
            }
        }

        /// <summary>
        /// Unlike most methods, the value is embedded as an N'...' literal with quotes doubled:
        /// O'Neil becomes N'O''Neil'. null is treated as empty. Like GetUsersSQL, it has no EXEC,
        /// so it must start the batch.
        /// </summary>
        public virtual String GetDatabaseCompatibilityLevelSQL(String strDatabase)
        {
            return String.Format("sp_helpdb N'{0}'", (strDatabase ?? String.Empty).Replace("'", "''"));
        }

        /// <summary>
        /// aType is lower-cased only to pick a case and is written into CONVERT as given, so it
        /// must not be null. Numeric types accept digits, sign, point, exponent and $ bare, so
        /// ("int", "12") gives CONVERT(int,12) while "12a" is quoted. binary and varbinary get an
        /// 8000 length. nvarchar gets an N prefix, and everything else is quoted.
        /// </summary>
        public virtual String ValidationDataType(String aType, Object aValue)
        {
            String sql = String.Empty;
            String textValue = Convert.ToString(aValue);
            String quotedValue = textValue.Replace("'", "''");
            switch (aType.ToLower())
            {
                case "bit":
                case "bigint":
                case "int":
                case "smallint":
                case "tinyint":
                case "decimal":
                case "numeric":
                case "float":
                case "real":
                case "money":
                case "smallmoney":
                    sql = String.Format("select CONVERT({0},{1})", aType, ToLiteral(textValue, quotedValue, "0123456789.+-eE$"));
                    break;
                case "timestamp":
                    sql = String.Format("select CONVERT({0},{1})", aType, ToLiteral(textValue, quotedValue, "0123456789abcdefABCDEFxX.+-$"));
                    break;
                case "binary":
                case "varbinary":
                    sql = String.Format("select CONVERT({0}(8000),{1})", aType, ToLiteral(textValue, quotedValue, "0123456789abcdefABCDEFxX.+-$"));
                    break;
                case "datetime":
                case "smalldatetime":
                case "date":
                case "time":
                case "datetime2":
                case "datetimeoffest":
                case "char":
                case "nchar":
                case "varchar":
                case "xml":
                case "sql_variant":
                case "uniqueidentifier":
                case "geometry":
                case "geography":
                case "hierarchyid":
                case "sysname":
                    sql = String.Format("select CONVERT({0},'{1}')", aType, quotedValue);
                    break;
                case "nvarchar":
                    sql = String.Format("select CONVERT({0},N'{1}')", aType, quotedValue);
                    break;
                default:
                    sql = String.Format("select CONVERT({0},'{1}')", aType, quotedValue);
                    break;
            }
            return sql;
        }

        /// <summary>
        /// Returns the raw text only when every non-whitespace character is in aAllowedChars;
        /// otherwise it returns the escaped text wrapped in single quotes. For example, "1e5" stays
        /// bare under the numeric set, but "abc" becomes 'abc'.
        /// </summary>
        private static String ToLiteral(String aText, String aQuotedText, String aAllowedChars)
        {
            foreach (char c in aText)
            {
                if (!Char.IsWhiteSpace(c) && aAllowedChars.IndexOf(c) < 0)
                {
                    return "'" + aQuotedText + "'";
                }
            }
            return aText;
        }

        public virtual String BeginTransaction
        {
            get
            {
                return "BEGIN TRANSACTION";
            }
        }

        public virtual String RollbackTransaction
        {
            get
            {
                return "ROLLBACK TRANSACTION";
            }
        }

        public virtual String CommitTransaction
        {
            get
            {
                return "COMMIT TRANSACTION";
            }
        }

        /// <summary>
        /// Types not listed keep the info exactly as constructed here. Only StoredProcedure and
        /// AllObjectTypes set IsMultipleString and return quoted, comma-separated codes ready for
        /// an IN clause. Every other case returns one bare code.
        /// </summary>
        public virtual ObjectTypeStringInfo ObjectTypeToString(TObjectType aType)
        {
            ObjectTypeStringInfo info = new ObjectTypeStringInfo(false, String.Empty);
            switch (aType)
            {
                case TObjectType.CLRAggregateFunction:
                    info.TypeString = "AF";
                    break;
                case TObjectType.CheckConstraint:
                    info.TypeString = "C";
                    break;
                case TObjectType.Default:
                    info.TypeString = "D";
                    break;
                case TObjectType.ForeignKeyConstraint:
                    info.TypeString = "F";
                    break;
                case TObjectType.PrimaryKeyConstraint:
                    info.TypeString = "PK";
                    break;
                // Stored procedures also include the RF code, matching GetObjectTypeByObjID, which
                // names RF a stored procedure.
                case TObjectType.StoredProcedure:
                    info.IsMultipleString = true;
                    info.TypeString = "'P', 'RF'";
                    break;
                case TObjectType.CLRStoredProcedure:
                    info.TypeString = "PC";
                    break;
                case TObjectType.ScalarFunction:
                    info.TypeString = "FN";
                    break;
                case TObjectType.CLRScalarFunction:
                    info.TypeString = "FS";
                    break;
                case TObjectType.CLRTableFunction:
                    info.TypeString = "FT";
                    break;
                case TObjectType.Rule:
                    info.TypeString = "R";
                    break;
                case TObjectType.ReplicationFilterStoredProcedure:
                    info.TypeString = "RF";
                    break;
                case TObjectType.Synonym:
                    info.TypeString = "SN";
                    break;
                case TObjectType.ServiceQueue:
                    info.TypeString = "SQ";
                    break;
                case TObjectType.CLRTrigger:
                    info.TypeString = "TA";
                    break;
                case TObjectType.Trigger:
                    info.TypeString = "TR";
                    break;
                case TObjectType.TableFunction:
                    info.TypeString = "TF";
                    break;
                case TObjectType.UserTable:
                    info.TypeString = "U";
                    break;
                case TObjectType.UniqueConstraint:
                    info.TypeString = "UQ";
                    break;
                case TObjectType.View:
                    info.TypeString = "V";
                    break;
                case TObjectType.ExtendedStoredProcedure:
                    info.TypeString = "X";
                    break;
                case TObjectType.InLinedTableFunction:
                    info.TypeString = "IF";
                    break;
                case TObjectType.SystemTable:
                    info.TypeString = "S";
                    break;
                // Seven codes covering functions, procedures, triggers and views; user tables are
                // not in the list.
                case TObjectType.AllObjectTypes:
                    info.TypeString = "'IF', 'P', 'RF', 'FN', 'TF', 'TR', 'V'";
                    info.IsMultipleString = true;
                    break;
            }
            return info;
        }

        /// <summary>
        /// Counts cached query-stats rows per database. The name comes from the SQL text's dbid,
        /// falling back to the plan's dbid attribute. Filtering on attribute = 'dbid' keeps one
        /// attribute row per plan, and rows where both lookups give NULL are dropped before
        /// grouping.
        /// </summary>
        public virtual string RetrieveRowCountByDB
        {
            get
            {
                return "select dbname,\n" +
                       "count(dbname) row_count\n" +
                       "from\n" +
                       "(\n" +
                       "SELECT COALESCE(DB_NAME(qt.dbid), DB_NAME(CAST(pa_dbid.value as int))) AS dbname       \n" +
                       "FROM sys.dm_exec_query_stats AS qs                                                 \n" +
                       "CROSS APPLY sys.dm_exec_sql_text (qs.sql_handle) AS qt                         \n" +
                       "CROSS APPLY sys.dm_exec_query_plan(qs.plan_handle) AS qp                       \n" +
                       "OUTER APPLY sys.dm_exec_plan_attributes(qs.plan_handle) pa_dbid            \n" +
                       "WHERE text IS NOT NULL                                                             \n" +
                       "and qp.query_plan is not null                                                      \n" +
                       "and pa_dbid.attribute = 'dbid'                                                     \n" +
                       ") as a                                                                                         \n" +
                       "where dbname is not null                                                                       \n" +
                       "group by dbname";
            }
        }

        /// <summary>
        /// The only static member; it returns one row with the session language, the product
        /// version and the full version string.
        /// </summary>
        public static string LangVersionSQL
        {
            get
            {
                String sql = "select @@LANGUAGE,SERVERPROPERTY('productversion'), @@VERSION";
                return sql;
            }
        }
        
        #endregion Commont Mothed 

    }
}
