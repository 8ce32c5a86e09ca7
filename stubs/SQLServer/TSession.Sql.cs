// Stand-in for Microsoft SQL Server, which can't be had here: the statements of a session. SET, USE, EXECUTE AS USER,
// REVERT and the few statements that make databases, logins, users and role members are done here; every other statement
// is translated from T-SQL into SQLite's dialect (catalog views sys.x as the views sys_x, APPLY as joins, TOP as LIMIT,
// [names], N'', ISNULL, SUBSTRING, (max)) and run on the database's file. A SELECT, INSERT, UPDATE or DELETE run in a
// user database goes into the plan cache with its time, rows and SQLite's query plan as a showplan. After SET SHOWPLAN_XML ON
// a statement is not run: its estimated plan is the one row of its result, until SET SHOWPLAN_XML OFF.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SQLServerStandIn
{
    internal sealed partial class TSession
    {
        private const RegexOptions I = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private const string C_Name = @"\[?(\w+)\]?";
        /// <summary>The user the session runs as after EXECUTE AS USER (null: its own) and that user's database roles.</summary>
        private string FAsUser, FAsRoles;
        /// <summary>SET SHOWPLAN_XML ON: statements answer their estimated plan instead of running.</summary>
        private bool FShowPlan;

        public string CurrentUser { get { return FAsUser ?? User; } }
        public string CurrentRoles { get { return FAsUser != null ? FAsRoles : Roles; } }

        /// <summary>Runs each statement of the batch, writing its results; stops at the first error (false).</summary>
        private bool RunBatch(string aText, Dictionary<string, object> aParameters, TTdsWriter aReply, bool aInProc)
        {
            // Statements are told apart only by semicolons, so T-SQL statements written one after
            // another without them run as one statement.
            List<string> statements = Split(aText);
            int doneToken = aInProc ? 0xFF : 0xFD;
            if (statements.Count == 0)
                aReply.Done(doneToken, 0, 0);
            for (int i = 0; i < statements.Count; i++)
            {
                int more = aInProc || i + 1 < statements.Count ? TTdsWriter.DoneMore : 0;
                try
                {
                    long rows = Execute(statements[i], aParameters ?? new Dictionary<string, object>(), aReply);
                    aReply.Done(doneToken, more | (rows >= 0 ? TTdsWriter.DoneCount : 0), Math.Max(rows, 0));
                }
                catch (Exception e)
                {
                    TSqlError error = e as TSqlError;
                    // A failure that is not a TSqlError is reported as error 102 whatever its
                    // cause.
                    aReply.Error(error != null ? error.Number : 102, 16, error != null ? error.Message :
                        "The SQL Server stand-in cannot answer the statement \"" + statements[i] + "\": " + e.Message, ServerName);
                    aReply.Done(doneToken, (aInProc ? TTdsWriter.DoneMore : 0) | TTdsWriter.DoneError, 0);
                    // The batch always stops at the first error, where SQL Server carries on after
                    // many statement-level errors.
                    return false;
                }
            }
            return true;
        }

        /// <summary>The statements of a batch, split at semicolons outside quotes, brackets and comments.</summary>
        private static List<string> Split(string aText)
        {
            List<string> statements = new List<string>();
            StringBuilder current = new StringBuilder();
            char quote = '\0';
            for (int i = 0; i < aText.Length; i++)
            {
                char c = aText[i];
                if (quote == '\0' && c == '-' && i + 1 < aText.Length && aText[i + 1] == '-')
                {
                    while (i < aText.Length && aText[i] != '\n') i++;
                    current.Append('\n');
                    continue;
                }
                if (quote != '\0')
                {
                    if (c == quote) quote = '\0';
                }
                else if (c == '\'' || c == '"') quote = c;
                else if (c == '[') quote = ']';
                else if (c == ';')
                {
                    statements.Add(current.ToString());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            statements.Add(current.ToString());
            return statements.Select(s => s.Trim()).Where(s => s != "").ToList();
        }

        /// <summary>Runs one statement; the rows it changed, or -1 when it changes none.</summary>
        private long Execute(string aStatement, Dictionary<string, object> aParameters, TTdsWriter aReply)
        {
            Match m;
            if ((m = Regex.Match(aStatement, @"^set\s+showplan_xml\s+(on|off)$", I)).Success)
                FShowPlan = m.Groups[1].Value.Equals("on", StringComparison.OrdinalIgnoreCase);
            // Every other SET statement is accepted and has no effect.
            if (Regex.IsMatch(aStatement, @"^set\s", I))
                return -1;
            if ((m = Regex.Match(aStatement, @"^use\s+" + C_Name + "$", I)).Success)
            {
                string old = Database;
                UseDatabase(m.Groups[1].Value);
                aReply.EnvChange(1, Database, old);
                return -1;
            }
            if (FShowPlan)
                return Query(aStatement, aParameters, aReply);
            if ((m = Regex.Match(aStatement, @"^exec(?:ute)?\s+as\s+user\s*=\s*(?:(@\w+)|N?'([^']*)')$", I)).Success)
            {
                string user = m.Groups[1].Success ? Convert.ToString(Value(aParameters, m.Groups[1].Value)) : m.Groups[2].Value;
                string roles = null;
                if (user.Equals("dbo", StringComparison.OrdinalIgnoreCase))
                    roles = "db_owner";
                else if (user.Equals("guest", StringComparison.OrdinalIgnoreCase) && Database.Equals("master", StringComparison.OrdinalIgnoreCase))
                    roles = "";
                else
                    using (SqliteConnection server = TCatalog.OpenServer())
                        roles = (string)TCatalog.Scalar(server, "SELECT roles FROM users WHERE db = @d AND name = @n", "@d", Database, "@n", user);
                // Only a sysadmin, a db_owner or the user itself may impersonate; IMPERSONATE
                // grants, which SQL Server honours, are not looked at.
                if (roles == null || !(Login.IsSysAdmin || CurrentRoles.Contains("db_owner") || user.Equals(CurrentUser, StringComparison.OrdinalIgnoreCase)))
                    throw new TSqlError(15517, "Cannot execute as the database principal because the principal \"" + user +
                        "\" does not exist, this type of principal cannot be impersonated, or you do not have permission.");
                FAsUser = user;
                FAsRoles = roles;
                return -1;
            }
            if (Regex.IsMatch(aStatement, @"^revert$", I))
            {
                // One REVERT drops the impersonation entirely, where SQL Server stacks EXECUTE AS
                // contexts and REVERT leaves only the latest.
                FAsUser = null;
                return -1;
            }
            if (Administer(aStatement))
                return -1;
            return Query(aStatement, aParameters, aReply);
        }

        private static object Value(Dictionary<string, object> aParameters, string aName)
        {
            object value;
            if (!aParameters.TryGetValue(aName, out value))
                throw new TSqlError(137, "Must declare the scalar variable \"" + aName + "\".");
            return value;
        }

        private void UseDatabase(string aName)
        {
            string name = TCatalog.DatabaseName(aName), roles;
            if (name == null)
                throw new TSqlError(911, "Database '" + aName + "' does not exist. Make sure that the name is entered correctly.");
            string user = TCatalog.UserOf(Login, name, out roles);
            if (user == null)
                throw new TSqlError(916, "The server principal \"" + Login.Name + "\" is not able to access the database \"" + name + "\" under the current security context.");
            Database = name;
            User = user;
            Roles = roles;
            FAsUser = null;
        }

        /// <summary>CREATE DATABASE / LOGIN / USER, ALTER SERVER ROLE / ROLE ... ADD MEMBER, GRANT VIEW SERVER STATE; false for any other statement.</summary>
        private bool Administer(string aStatement)
        {
            Match m;
            string sql = null;
            object[] values = null;
            bool serverLevel = true;
            if ((m = Regex.Match(aStatement, @"^create\s+database\s+" + C_Name + "$", I)).Success)
            {
                if (TCatalog.DatabaseName(m.Groups[1].Value) != null)
                    throw new TSqlError(1801, "Database '" + m.Groups[1].Value + "' already exists. Choose a different database name.");
                sql = "INSERT INTO databases(database_id, name) VALUES((SELECT MAX(MAX(database_id), 4) + 1 FROM databases), @n)";
                values = new object[] { "@n", m.Groups[1].Value };
            }
            else if ((m = Regex.Match(aStatement, @"^create\s+login\s+" + C_Name + @"\s+with\s+password\s*=\s*N?'((?:[^']|'')*)'(?:\s*,\s*default_database\s*=\s*" + C_Name + ")?$", I)).Success)
            {
                sql = "INSERT INTO logins(name, password, default_db) VALUES(@n, @p, @d)";
                values = new object[] { "@n", m.Groups[1].Value, "@p", m.Groups[2].Value.Replace("''", "'"), "@d", m.Groups[3].Success ? m.Groups[3].Value : "master" };
            }
            else if ((m = Regex.Match(aStatement, @"^alter\s+server\s+role\s+\[?sysadmin\]?\s+add\s+member\s+" + C_Name + "$", I)).Success)
            {
                sql = "UPDATE logins SET sysadmin = 1 WHERE name = @n";
                values = new object[] { "@n", m.Groups[1].Value };
            }
            else if ((m = Regex.Match(aStatement, @"^grant\s+view\s+server\s+state\s+to\s+" + C_Name + "$", I)).Success)
            {
                sql = "UPDATE logins SET view_server_state = 1 WHERE name = @n";
                values = new object[] { "@n", m.Groups[1].Value };
            }
            else if ((m = Regex.Match(aStatement, @"^create\s+user\s+" + C_Name + @"(?:\s+(?:for|from)\s+login\s+" + C_Name + ")?$", I)).Success)
            {
                serverLevel = false;
                sql = "INSERT INTO users(db, name, login) VALUES(@d, @n, @l)";
                values = new object[] { "@d", Database, "@n", m.Groups[1].Value, "@l", m.Groups[2].Success ? m.Groups[2].Value : m.Groups[1].Value };
            }
            else if ((m = Regex.Match(aStatement, @"^alter\s+role\s+" + C_Name + @"\s+add\s+member\s+" + C_Name + "$", I)).Success)
            {
                serverLevel = false;
                // Any role name is accepted without checking that the role exists.
                sql = "UPDATE users SET roles = trim(roles || ' ' || @r) WHERE db = @d AND name = @n";
                values = new object[] { "@r", m.Groups[1].Value, "@d", Database, "@n", m.Groups[2].Value };
            }
            else
                return false;
            // Server-level statements need sysadmin here; permissions such as ALTER ANY LOGIN or
            // the dbcreator role, which allow them in SQL Server, are not checked.
            if (!(Login.IsSysAdmin || !serverLevel && CurrentRoles.Contains("db_owner")))
                throw new TSqlError(15247, "User does not have permission to perform this action.");
            using (SqliteConnection server = TCatalog.OpenServer())
            using (SqliteCommand command = new SqliteCommand(sql, server))
            {
                for (int i = 0; i < values.Length; i += 2)
                    command.Parameters.Add(new SqliteParameter((string)values[i], values[i + 1]));
                try
                {
                    if (command.ExecuteNonQuery() == 0)
                        throw new TSqlError(15151, "Cannot add the principal, because it does not exist or you do not have permission.");
                }
                catch (SqliteException e)
                {
                    // Any SQLite failure here is reported as an existing principal, whatever its
                    // cause.
                    throw new TSqlError(15025, "The server principal or user already exists (" + e.Message.Trim() + ").");
                }
            }
            if (Regex.IsMatch(aStatement, "^create\\s+database", I))
                using (SqliteConnection file = new SqliteConnection("Data Source=" + TCatalog.DatabaseFile(m.Groups[1].Value)))
                    file.Open();
            return true;
        }

        /// <summary>T-SQL in SQLite's dialect; aDatabase becomes the database a three-part name names.</summary>
        internal static string Translate(string aSql, ref string aDatabase)
        {
            // CROSS and OUTER APPLY are translated only onto dm_ functions called with one
            // qualified column; other APPLY forms reach SQLite unchanged.
            string sql = Regex.Replace(aSql, @"\b(CROSS|OUTER)\s+APPLY\s+(?:\[?sys\]?\.)?\[?(dm_\w+)\]?\s*\(\s*(\w+)\.(\w+)\s*\)\s*(?:AS\s+)?(\w+)",
                m => (m.Groups[1].Value.ToUpperInvariant() == "CROSS" ? "JOIN" : "LEFT JOIN") + " sys_" + m.Groups[2].Value + " AS " +
                     m.Groups[5].Value + " ON " + m.Groups[5].Value + "." + m.Groups[4].Value + " = " + m.Groups[3].Value + "." + m.Groups[4].Value, I);
            string database = null;
            sql = Unquoted(sql, @"\[?(\w+)\]?\s*\.\s*(?:(\[?sys\]?\s*\.)|\[?dbo\]?\s*\.|\.)", m =>
            {
                // Only the first database named in three-part names is used, so one statement
                // cannot read from two databases.
                database = database ?? m.Groups[1].Value;
                return m.Groups[2].Success ? "sys." : "";
            });
            if (database != null)
                aDatabase = TCatalog.DatabaseName(database) ?? throw new TSqlError(911, "Database '" + database + "' does not exist. Make sure that the name is entered correctly.");
            sql = Regex.Replace(sql, @"\[?\bsys\]?\s*\.\s*\[?(\w+)\]?", "sys_$1", I);
            sql = Unquoted(sql, @"\[?\bdbo\]?\s*\.", m => "");
            sql = Regex.Replace(sql, @"\[([^\]]*)\]", "\"$1\"");
            sql = Regex.Replace(sql, @"\bN'", "'");
            sql = Regex.Replace(sql, @"\bISNULL\s*\(", "ifnull(", I);
            sql = Regex.Replace(sql, @"\bSUBSTRING\s*\(", "substr(", I);
            sql = Regex.Replace(sql, @"\bLEN\s*\(", "length(", I);
            sql = Regex.Replace(sql, @"\bGETDATE\s*\(\s*\)", "datetime('now', 'localtime')", I);
            sql = Regex.Replace(sql, @"\bCOUNT_BIG\s*\(", "count(", I);
            sql = Regex.Replace(sql, @"\bWITH\s*\(\s*NOLOCK\s*\)", "", I);
            sql = Regex.Replace(sql, @"@@(\w+)", "GLOBAL_VARIABLE('$1')");
            sql = Regex.Replace(sql, @"\(\s*max\s*\)", "", I);
            // TOP is translated only at the start of the statement, and PERCENT or WITH TIES are
            // not understood.
            Match top = Regex.Match(sql, @"^\s*SELECT\s+(DISTINCT\s+)?TOP\s*(?:\(\s*(@?\w+)\s*\)|(@?\w+))\s+", I);
            if (top.Success)
                sql = "SELECT " + top.Groups[1].Value + sql.Substring(top.Length) + " LIMIT " + (top.Groups[2].Success ? top.Groups[2].Value : top.Groups[3].Value);
            return sql;
        }

        /// <summary>aSql with aPattern's matches outside its string literals replaced.</summary>
        private static string Unquoted(string aSql, string aPattern, MatchEvaluator aReplace) =>
            Regex.Replace(aSql, @"(?<literal>'(?:[^']|'')*')|" + aPattern, m => m.Groups["literal"].Success ? m.Value : aReplace(m), I);

        /// <summary>A query or change run on SQLite; a result goes to the reply.</summary>
        private long Query(string aStatement, Dictionary<string, object> aParameters, TTdsWriter aReply)
        {
            string database = Database;
            string sql = Translate(aStatement, ref database);
            // Only these statements enter the plan cache, where SQL Server also caches plans of
            // statements run in master and of catalog queries.
            bool cached = Regex.IsMatch(aStatement, @"^\s*\(?\s*(SELECT|INSERT|UPDATE|DELETE|WITH)\b", I) &&
                !Regex.IsMatch(aStatement, @"\bsys\s*\]?\s*\.|@@|\b(SERVERPROPERTY|IS_SRVROLEMEMBER|HAS_PERMS_BY_NAME|IS_MEMBER|DB_NAME|SCHEMA_NAME|USER_NAME)\s*\(", I) &&
                !database.Equals("master", StringComparison.OrdinalIgnoreCase);
            string roles;
            if (database != Database && TCatalog.UserOf(Login, database, out roles) == null)
                throw new TSqlError(916, "The server principal \"" + Login.Name + "\" is not able to access the database \"" + database + "\" under the current security context.");
            if (Regex.IsMatch(sql, @"\bsys_dm_exec_", I) && !(Login.IsSysAdmin || Login.ViewServerState))
                throw new TSqlError(300, "VIEW SERVER STATE permission was denied on object 'server', database 'master'.");
            // DDL needs sysadmin, db_owner or db_ddladmin here; granted CREATE or ALTER
            // permissions are not checked.
            if (Regex.IsMatch(aStatement, @"^\s*(CREATE|ALTER|DROP)\b", I) && !(Login.IsSysAdmin || CurrentRoles.Contains("db_owner") || CurrentRoles.Contains("db_ddladmin")))
                throw new TSqlError(262, "CREATE/ALTER/DROP permission denied in database '" + database + "'.");
            TResult result = new TResult();
            if (FShowPlan)
            {
                result.Names.Add("Microsoft SQL Server 2005 XML Showplan");
                result.Types.Add(TColumnType.NVarChar);
                using (SqliteConnection connection = TCatalog.OpenDatabase(database))
                    result.Rows.Add(new object[] { Plan(connection, sql, aStatement, aParameters) });
                aReply.Result(result);
                return 1;
            }
            long changed;
            Stopwatch watch = Stopwatch.StartNew();
            using (SqliteConnection connection = TCatalog.OpenDatabase(database))
            {
                using (SqliteCommand command = Command(connection, sql, aParameters))
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                        result.Names.Add(reader.GetName(i));
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        for (int i = 0; i < row.Length; i++)
                            row[i] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                        result.Rows.Add(row);
                    }
                    for (int i = 0; i < reader.FieldCount; i++)
                        result.Types.Add(ColumnType(result, i, reader.GetDataTypeName(i)));
                }
                changed = result.Names.Count > 0 ? -1 : Convert.ToInt64(TCatalog.Scalar(connection, "SELECT changes()"));
                watch.Stop();
                if (cached)
                    TCatalog.Record(TCatalog.DatabaseId(database), aStatement, Plan(connection, sql, aStatement, aParameters),
                        Math.Max(1, watch.Elapsed.Ticks / 10), result.Rows.Count + Math.Max(changed, 0), Math.Max(changed, 0));
            }
            if (result.Names.Count > 0)
            {
                aReply.Result(result);
                return result.Rows.Count;
            }
            return changed;
        }

        private SqliteCommand Command(SqliteConnection aConnection, string aSql, Dictionary<string, object> aParameters)
        {
            SqliteCommand command = new SqliteCommand(aSql, aConnection);
            foreach (KeyValuePair<string, object> parameter in aParameters)
                if (aSql.IndexOf(parameter.Key, StringComparison.OrdinalIgnoreCase) >= 0)
                    command.Parameters.Add(new SqliteParameter(parameter.Key, parameter.Value ?? DBNull.Value));
            return command;
        }

        /// <summary>A column's type from its values (text: NVARCHAR; whole numbers: INT, BIGINT, or BIT for the is_* flags), else its declared type.</summary>
        private static TColumnType ColumnType(TResult aResult, int aColumn, string aDeclared)
        {
            List<object> values = aResult.Rows.Select(r => r[aColumn]).Where(v => v != null).ToList();
            if (values.Count == 0)
                return Regex.IsMatch(aDeclared ?? "", "INT", RegexOptions.IgnoreCase) ? TColumnType.Int : TColumnType.NVarChar;
            if (values.All(v => v is DateTime)) return TColumnType.DateTime;
            if (values.All(v => v is byte[])) return TColumnType.Binary;
            if (values.All(v => v is long || v is int || v is bool))
            {
                if (aResult.Names[aColumn].StartsWith("is_", StringComparison.OrdinalIgnoreCase) && values.All(v => Convert.ToInt64(v) == 0 || Convert.ToInt64(v) == 1))
                    return TColumnType.Bit;
                return values.All(v => Convert.ToInt64(v) >= int.MinValue && Convert.ToInt64(v) <= int.MaxValue) ? TColumnType.Int : TColumnType.BigInt;
            }
            if (values.All(v => v is long || v is int || v is double || v is decimal || v is float)) return TColumnType.Float;
            return TColumnType.NVarChar;
        }

        /// <summary>SQLite's query plan of the statement as a showplan: one RelOp per step, nested as SQLite nests them.</summary>
        private string Plan(SqliteConnection aConnection, string aSql, string aStatement, Dictionary<string, object> aParameters)
        {
            List<long[]> links = new List<long[]>();
            List<string> details = new List<string>();
            using (SqliteCommand command = Command(aConnection, "EXPLAIN QUERY PLAN " + aSql, aParameters))
            using (SqliteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                {
                    links.Add(new[] { reader.GetInt64(0), reader.GetInt64(1) });
                    details.Add(reader.GetString(3));
                }
            // The step names the alias where the statement gives one: the table is the one written before it.
            List<string> tables = new List<string>();
            using (SqliteCommand command = new SqliteCommand("SELECT name FROM sqlite_master WHERE type IN ('table', 'view')", aConnection))
            using (SqliteDataReader reader = command.ExecuteReader())
                while (reader.Read())
                    tables.Add(reader.GetString(0));
            Func<string, string> tableOf = alias => tables.FirstOrDefault(t => t.Equals(alias, StringComparison.OrdinalIgnoreCase)) ??
                Regex.Matches(aSql, @"\b(\w+)""?\s+(?:AS\s+)?""?" + alias + @"\b", I).Cast<Match>()
                    .Select(a => tables.FirstOrDefault(t => t.Equals(a.Groups[1].Value, StringComparison.OrdinalIgnoreCase))).FirstOrDefault(t => t != null) ?? alias;
            int node = 0;
            Func<long, string> children = null;
            children = parent => string.Concat(Enumerable.Range(0, links.Count).Where(i => links[i][1] == parent).Select(i =>
            {
                string detail = details[i];
                Match table = Regex.Match(detail, @"^(?:SCAN|SEARCH)\s+(?!\d+ CONSTANT)(\w+)");
                string name = table.Success ? tableOf(table.Groups[1].Value) : null;
                string op = detail.StartsWith("SEARCH") ? (detail.Contains("PRIMARY KEY") ? "Clustered Index Seek" : "Index Seek")
                    : detail.StartsWith("SCAN") ? (detail.Contains("INDEX") ? "Index Scan" : "Table Scan") : detail.StartsWith("USE TEMP B-TREE") ? "Sort" : "Compute Scalar";
                return "<RelOp NodeId=\"" + node++ + "\" PhysicalOp=\"" + op + "\" LogicalOp=\"" + op + "\" Description=\"" + SecurityElement.Escape(detail) + "\">" +
                    (table.Success ? "<Object Database=\"[" + Database + "]\" Schema=\"[dbo]\" Table=\"[" + name + "]\"" +
                        (name != table.Groups[1].Value ? " Alias=\"[" + table.Groups[1].Value + "]\"" : "") + " />" : "") +
                    children(links[i][0]) + "</RelOp>";
            }));
            string steps = children(0);
            // The showplan has no costs, row estimates or most attributes SQL Server writes, and
            // its Build is fixed.
            return "<ShowPlanXML xmlns=\"http://schemas.microsoft.com/sqlserver/2004/07/showplan\" Version=\"1.5\" Build=\"15.0.2000.5\"><BatchSequence><Batch><Statements>" +
                "<StmtSimple StatementText=\"" + SecurityElement.Escape(aStatement) + "\" StatementType=\"" + Regex.Match(aStatement.TrimStart('(', ' '), @"^\w+").Value.ToUpperInvariant() +
                "\"><QueryPlan>" + (links.Count(l => l[1] == 0) > 1 ? "<RelOp NodeId=\"" + node++ + "\" PhysicalOp=\"Nested Loops\" LogicalOp=\"Inner Join\">" + steps + "</RelOp>" : steps) +
                "</QueryPlan></StmtSimple></Statements></Batch></BatchSequence></ShowPlanXML>";
        }
    }
}
