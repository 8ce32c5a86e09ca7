/*
 * Extends the SQL Server 2005 query set for 2008, changing only the built-in type list and adding
 * dependency queries. Both dependency overloads return the same text. It asks
 * sys.dm_sql_referenced_entities for everything referenced by the object bound to @a, with the
 * target database name formatted in front.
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
    public class SQLLib2K8 : SQLLib2K5
    {
        public SQLLib2K8() : base() { }
        public SQLLib2K8(DBVersions aServerVersion) : base(aServerVersion) { }

        /// <summary>
        /// The same query as the base, with system type id 240 also left out.
        /// </summary>
        public override string GetSQLTypes
        {
            get
            {
                String sqlstr =
                    @"select name,system_type_id,user_type_id from sys.types where is_user_defined = 0 and system_type_id not in (34, 35, 99, 240) order by name";
                return sqlstr;
            }
        }

        /// <summary>
        /// Missing database or schema names in a reference are filled from db_name() and
        /// schema_name(), so every row is fully qualified. Requiring a NULL referenced_minor_name
        /// keeps whole-object references and drops column-level rows.
        /// </summary>
        public override string GetDependentObjectsSQL(string aDBName, string aObject) {
            StringBuilder sqlstr = new StringBuilder();
            sqlstr.Append(@" select  case  when (referenced_database_name is null) then db_name()  else  referenced_database_name  end  as DataBaseName,");
            sqlstr.Append(@" case  when (referenced_schema_name is null) then schema_name()  else  referenced_schema_name  end   as ref_schemaname, ");
            sqlstr.Append(@" referenced_entity_name, ");
            sqlstr.Append(@" referenced_server_name, ");
            sqlstr.Append(@" referenced_id ");
            sqlstr.Append(@" from {0}.sys.dm_sql_referenced_entities(@a, 'OBJECT') ");
            sqlstr.Append(@" where referenced_minor_name is null ");
            return string.Format(sqlstr.ToString(), aDBName);
        }
        public override string GetDependentObjectsSQL(string aDBName, string aSchema, string aTable) {
            StringBuilder sqlstr = new StringBuilder();
            sqlstr.Append(@" select  case  when (referenced_database_name is null) then db_name()  else  referenced_database_name  end  as DataBaseName,");
            sqlstr.Append(@" case  when (referenced_schema_name is null) then schema_name()  else  referenced_schema_name  end   as ref_schemaname, ");
            sqlstr.Append(@" referenced_entity_name, ");
            sqlstr.Append(@" referenced_server_name, ");
            sqlstr.Append(@" referenced_id ");
            sqlstr.Append(@" from {0}.sys.dm_sql_referenced_entities(@a, 'OBJECT') ");
            sqlstr.Append(@" where referenced_minor_name is null ");
            return string.Format(sqlstr.ToString(), aDBName);

        }
    }
}
