/*
 * Query text for SQL Server 2008, built on the SQLLib2K5 class. It replaces the type list query
 * and both dependency queries; the dependency queries read sys.dm_sql_referenced_entities in a
 * database named by the caller. The methods only return SQL strings. The caller runs them and
 * binds @a to the name of the object whose references are wanted.
 */
namespace ZenmeMex.SQLSvr.Business.Common {
    using ZenmeMex.Common.Business.DebugLog;
    using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

    public class SQLLib2K8 : SQLLib2K5 {
        
        #region 构造函数
        
        public SQLLib2K8(){ }
        
        /// <summary>
        /// The server version is only passed on to the base constructor.
        /// </summary>
        public SQLLib2K8(ZenmeMex.SQLSvr.ConnectionPoolWrapper.DBVersions aServerVersion) : 
                base(aServerVersion){ }
        
        #endregion
        
        #region 重写父类方法或属性
        
        /// <summary>
        /// 获得数据库定义的数据类型的查询SQL语句
        /// </summary>
        /// <value>数据类型查询SQL语句</value>
        public override string GetSQLTypes{
            get{
                // Lists built-in types only, sorted by name, with four system type ids left out.
                string lSQL ="select name,system_type_id,user_type_id " + 
                    "from sys.types where is_user_defined = 0 and " + 
                    "system_type_id not in (34, 35, 99, 240) order by name";
                return lSQL;
            }
        }
        
        /// <summary>
        /// 获得对象的依赖
        /// 2008新增
        /// </summary>
        /// <returns>取得对象依赖SQL，注意aDBName为空时返回结果可能不正确
        public override string GetDependentObjectsSQL(string aDBName, string aObject)
        {
            
            // When a reference carries no database or schema name, db_name() and schema_name()
            // fill them in. The minor name filter keeps references to whole entities and drops
            // per-column rows.
            string lPatternSQL = " select " + 
				" case  when (referenced_database_name is null)" + 
                " then db_name()  else  referenced_database_name  end  as DataBaseName, " + 
				" case  when (referenced_schema_name is null)" + 
                " then schema_name()  else  referenced_schema_name  end   as ref_schemaname, "	+ 				
		        " referenced_entity_name, " + 
				" referenced_server_name, " + 
                " referenced_id " +
		        " from {0}.sys.dm_sql_referenced_entities(@a, 'OBJECT') " + 
                " where referenced_minor_name is null ";
            // aDBName is spliced into the text as written. For example, "Sales" gives "from
            // Sales.sys.dm_sql_referenced_entities(@a, 'OBJECT')".
            return(string.Format(lPatternSQL.ToString(), aDBName));
        }

        /// <summary>
        /// 获得对象的依赖
        /// 2008新增
        /// </summary>
        /// <returns>取得对象依赖SQL，注意aDBName为空时返回结果可能不正确
        public override string GetDependentObjectsSQL(string aDBName, string aSchema, string aTable)
        {
            // The text is the same as in the two-argument overload. The object is named only
            // through the bound @a, not through the schema or table arguments.
            string lPatternSQL = " select " +
                " case  when (referenced_database_name is null)" +
                " then db_name()  else  referenced_database_name  end  as DataBaseName, " +
                " case  when (referenced_schema_name is null)" +
                " then schema_name()  else  referenced_schema_name  end   as ref_schemaname, " +
                " referenced_entity_name, " +
                " referenced_server_name, " +
                " referenced_id " +
                " from {0}.sys.dm_sql_referenced_entities(@a, 'OBJECT') " +
                " where referenced_minor_name is null ";
            return (string.Format(lPatternSQL, aDBName));
        }

        #endregion
    }
}
