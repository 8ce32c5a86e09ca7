/*
 * Adds the scanner's queries for databases, code objects and tables to the base database helper.
 * The object lookups all call the base GetObjectsByType: per schema as plain names, across every
 * database that GetDatabases returns, or across the six kinds in FScanKinds. GetDependentObjects
 * queries sys.dm_sql_referenced_entities inside the object's own database and hands the SQL to
 * GetObjectList. The two table lookups share TableNames, which adds an optional filter to one
 * schema-bound query and reads the names through a connection from RequestConnection. That
 * connection is closed afterward unless SharedConnection is set.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ZenmeMex.SQLSvr.Business.Common;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// The scanner's database access: TDBAccessHelper plus the queries the scan-job pages and trace-table
    /// browsers run (trace tables, user tables, the code objects a scan job can take). Written from its callers.
    /// </summary>
    public class TScanDBAccessHelper : TDBAccessHelper
    {
        public TScanDBAccessHelper(string aProfileString) : base(aProfileString)
        {
        }

        // The code objects a scan job takes, by the type text the database-object page stores for each kind.
        private static readonly Dictionary<string, TObjectType> FScanKinds = new Dictionary<string, TObjectType>
        {
            { "Inline Function", TObjectType.InLinedTableFunction }, { "Procedure", TObjectType.StoredProcedure },
            { "Scalar Function", TObjectType.ScalarFunction }, { "Table Function", TObjectType.TableFunction },
            { "Trigger", TObjectType.Trigger }, { "View", TObjectType.View },
        };

        /// <summary>
        /// Keeps only each object's Name, in the order GetObjectsByType returns them.
        /// </summary>
        private List<string> Names(string aDBName, string aSchema, TObjectType aType)
        {
            return GetObjectsByType(aDBName, aSchema, aType).ConvertAll(o => o.Name);
        }

        /// <summary>The objects of one kind in every database of the server.</summary>
        private List<TDBObject> AllOnServer(TObjectType aType)
        {
            List<TDBObject> result = new List<TDBObject>();
            // Runs one query per database and appends the results in turn, so a server with no
            // databases gives an empty list.
            foreach (string db in GetDatabases())
                result.AddRange(GetObjectsByType(db, aType));
            return result;
        }

        public List<TDBObject> GetAllInlineFunctions() { return AllOnServer(TObjectType.InLinedTableFunction); }
        public List<TDBObject> GetAllStoredProcedures() { return AllOnServer(TObjectType.StoredProcedure); }
        public List<TDBObject> GetAllScalarFunctions() { return AllOnServer(TObjectType.ScalarFunction); }
        public List<TDBObject> GetAllTableFunctions() { return AllOnServer(TObjectType.TableFunction); }
        public List<TDBObject> GetAllTriggers() { return AllOnServer(TObjectType.Trigger); }
        public List<TDBObject> GetAllViews() { return AllOnServer(TObjectType.View); }

        public List<string> GetInlineFunctionByDBSchema(string aDBName, string aSchema) { return Names(aDBName, aSchema, TObjectType.InLinedTableFunction); }
        public List<string> GetStoredProceduresByDBSchame(string aDBName, string aSchema) { return Names(aDBName, aSchema, TObjectType.StoredProcedure); }
        public List<string> GetScalarFunctionsByDBSchema(string aDBName, string aSchema) { return Names(aDBName, aSchema, TObjectType.ScalarFunction); }
        public List<string> GetTableFunctionsByDBSchema(string aDBName, string aSchema) { return Names(aDBName, aSchema, TObjectType.TableFunction); }
        public List<string> GetTriggersByDBSchema(string aDBName, string aSchema) { return Names(aDBName, aSchema, TObjectType.Trigger); }
        public List<string> GetViewsByDBSchema(string aDBName, string aSchema) { return Names(aDBName, aSchema, TObjectType.View); }

        /// <summary>Every code object of the database that a scan job can take.</summary>
        public List<TDBObject> GetObjects(string aDBName)
        {
            List<TDBObject> result = new List<TDBObject>();
            // Makes one GetObjectsByType call per kind in FScanKinds, so any other object type,
            // such as tables, is never returned.
            foreach (TObjectType kind in FScanKinds.Values)
                result.AddRange(GetObjectsByType(aDBName, kind));
            return result;
        }

        /// <summary>The schema's objects of one kind (its type text), or of every kind for any other text.</summary>
        public List<TDBObject> GetObjects(string aDBName, string aSchema, string aObjectType)
        {
            TObjectType kind;
            // The type text must match a key exactly, since the dictionary uses the default
            // case-sensitive comparer. For example, "View" returns only views, while "view" or any
            // unlisted text falls through and returns all six kinds. A null type text throws from
            // TryGetValue.
            if (FScanKinds.TryGetValue(aObjectType, out kind))
                return GetObjectsByType(aDBName, aSchema, kind);
            List<TDBObject> result = new List<TDBObject>();
            foreach (TObjectType each in FScanKinds.Values)
                result.AddRange(GetObjectsByType(aDBName, aSchema, each));
            return result;
        }

        /// <summary>The objects of the same database that the object refers to.</summary>
        public List<TDBObject> GetDependentObjects(TDBObject aObject)
        {
            string db = BracketString(aObject.Database);
            // Keeping only rows where referenced_minor_name is null drops the column-level rows,
            // so each referenced object appears as a whole object. The join to sys.objects matches
            // referenced_id only against objects of the same database.
            string sql = "select s.name as schemaname, o.name, o.type from " + db + ".sys.dm_sql_referenced_entities(@a, 'OBJECT') r" +
                         " join " + db + ".sys.objects o on o.object_id = r.referenced_id" +
                         " join " + db + ".sys.schemas s on s.schema_id = o.schema_id where r.referenced_minor_name is null";
            // The object is passed as the BracketString forms of its schema and name, joined by a
            // dot, through an nvarchar parameter.
            List<SqlParameter> param = new List<SqlParameter> { CreateSqlParameter("@a", BracketString(aObject.Schema) + "." + BracketString(aObject.Name), SqlDbType.NVarChar) };
            return GetObjectList(aObject.Database, sql, param);
        }

        /// <summary>The schema's tables that hold a SQL Profiler trace (EventClass and TextData columns).</summary>
        public List<string> RetrieveTraceTables(string aDBName, string aSchema)
        {
            string db = BracketString(aDBName);
            // A table is listed only when it has both an EventClass and a TextData column. The
            // text is appended right after the schema filter, so it starts with " and".
            return TableNames(aDBName, aSchema, " and exists (select 1 from " + db + ".sys.columns c where c.object_id = t.object_id and c.name = N'EventClass')" +
                                                " and exists (select 1 from " + db + ".sys.columns c where c.object_id = t.object_id and c.name = N'TextData')");
        }

        /// <summary>All the schema's user tables.</summary>
        public List<string> RetrieveUserTables(string aDBName, string aSchema)
        {
            // An empty condition leaves only the schema filter, so every table in the schema is
            // returned.
            return TableNames(aDBName, aSchema, "");
        }

        private List<string> TableNames(string aDBName, string aSchema, string aCondition)
        {
            string db = BracketString(aDBName);
            // aCondition is pasted into the SQL text, while the schema name is bound as @a. The
            // rows come back sorted by table name.
            string sql = "select t.name from " + db + ".sys.tables t join " + db + ".sys.schemas s on s.schema_id = t.schema_id" +
                         " where s.name = @a" + aCondition + " order by t.name";
            List<string> result = new List<string>();
            SqlConnection conn = RequestConnection();
            try
            {
                // The using block disposes the reader before the finally block runs. Column 0 is
                // t.name.
                using (SqlDataReader reader = ExecuteReader(conn, sql, new List<SqlParameter> { CreateSqlParameter("@a", aSchema, SqlDbType.NVarChar) }))
                    while (reader.Read())
                        result.Add(reader.GetString(0));
            }
            finally
            {
                // A shared connection is left open so later calls can reuse it. A non-shared one
                // is closed even when the query throws.
                if (!SharedConnection)
                    conn.Close();
            }
            return result;
        }
    }
}
