// Stand-in for the Oracle database server, which can't be had here: DBMS_METADATA.GET_DDL(type, name[, owner]) as
// "SELECT DBMS_METADATA.GET_DDL(...) FROM DUAL" (arguments literals or bind variables): the DDL of a TABLE (column
// types in Oracle's words, then its indexes), INDEX, VIEW or TRIGGER from the database file's own definition; any other
// object is not found (ORA-31603).
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    internal static class Metadata
    {
        private static readonly Regex GetDDL = new Regex(@"^\s*SELECT\s+DBMS_METADATA\.GET_DDL\s*\(\s*(:\w+|'[^']*')\s*,\s*(:\w+|'[^']*')\s*(?:,\s*(:\w+|'[^']*')\s*)?\)\s+FROM\s+DUAL\s*$", RegexOptions.IgnoreCase);

        /// <summary>A GET_DDL query as the SQL that answers its DDL; any other SQL as it is.</summary>
        internal static string Rewrite(SqliteConnection aSqlite, string aSQL, List<OracleParameter> aParameters)
        {
            Match m = GetDDL.Match(aSQL);
            if (!m.Success)
                return aSQL;
            Func<int, string> arg = i =>
            {
                string a = m.Groups[i].Value;
                OracleParameter p = aParameters.FirstOrDefault(x => ":" + x.ParameterName.TrimStart(':') == a);
                // Names are upper-cased before lookup, so 'emp' finds EMP. Real Oracle matches the
                // name argument exactly and would raise ORA-31603.
                return (a.StartsWith("'") ? a.Trim('\'') : Convert.ToString(p?.Value)).ToUpperInvariant();
            };
            return "SELECT '" + DDL(aSqlite, arg(1), arg(2), m.Groups[3].Success ? arg(3) : "").Replace("'", "''") + "' AS DDL";
        }

        private static DataRow Object(SqliteConnection aSqlite, string aType, string aName)
        {
            DataTable table = Rows(aSqlite, "SELECT type, name, sql FROM sqlite_master WHERE UPPER(type) = :t AND UPPER(name) = :n", aType, aName);
            return table.Rows.Count == 0 ? null : table.Rows[0];
        }

        private static DataTable Rows(SqliteConnection aSqlite, string aSQL, params string[] aValues)
        {
            using (SqliteCommand command = new SqliteCommand(aSQL, aSqlite))
            {
                string[] names = Regex.Matches(aSQL, @":\w+").Cast<Match>().Select(x => x.Value).Distinct().ToArray();
                for (int i = 0; i < names.Length; i++)
                    command.Parameters.Add(new SqliteParameter(names[i], aValues[i]));
                DataTable table = new DataTable();
                using (SqliteDataReader reader = command.ExecuteReader())
                    table.Load(reader);
                return table;
            }
        }

        private static string DDL(SqliteConnection aSqlite, string aType, string aName, string aOwner)
        {
            // With no owner given, the DDL has no schema prefix. Real Oracle qualifies it with the
            // current schema.
            string owner = aOwner == "" ? "" : "\"" + aOwner + "\".";
            DataRow row = Object(aSqlite, aType, aName);
            if (row == null)
                throw new OracleException("ORA-31603: object \"" + aName + "\" of type " + aType + " not found in schema \"" + aOwner + "\"");
            string sql = Convert.ToString(row["sql"]);
            switch (aType)
            {
                case "TABLE":
                    {
                        // Each column as Oracle types it (NUMBER, DATE, VARCHAR2), constraints as written.
                        string body = Regex.Match(sql, @"\((.*)\)\s*$", RegexOptions.Singleline).Groups[1].Value;
                        IEnumerable<string> lines = Regex.Split(body, @",(?![^(]*\))").Select(p => p.Trim()).Where(p => p.Length > 0).Select(p =>
                        {
                            Match c = Regex.Match(p, @"^""?(\w+)""?\s+(\w+)(\s*\([^)]*\))?(.*)$", RegexOptions.Singleline);
                            if (!c.Success || Regex.IsMatch(c.Groups[1].Value, "^(PRIMARY|UNIQUE|FOREIGN|CHECK|CONSTRAINT)$", RegexOptions.IgnoreCase))
                                return "  " + p;
                            string type = c.Groups[2].Value.ToUpperInvariant();
                            string oracle = Regex.IsMatch(type, "INT|NUM|DEC|REAL|FLOA|DOUB") ? "NUMBER" + (type.Contains("INT") ? "" : c.Groups[3].Value.Trim())
                                : Regex.IsMatch(type, "DATE|TIME") ? "DATE" : "VARCHAR2" + (c.Groups[3].Success ? c.Groups[3].Value.Trim() : "(4000)");
                            return "  \"" + c.Groups[1].Value.ToUpperInvariant() + "\" " + oracle + Regex.Replace(c.Groups[4].Value, @"\s+", " ").TrimEnd();
                        });
                        string ddl = "CREATE TABLE " + owner + "\"" + aName + "\"\n(\n" + string.Join(",\n", lines) + "\n) TABLESPACE \"USERS\"";
                        // Each index's DDL is appended to the table's. Real GET_DDL for a TABLE
                        // returns only the CREATE TABLE statement.
                        foreach (DataRow index in Rows(aSqlite, "SELECT name FROM sqlite_master WHERE type = 'index' AND UPPER(tbl_name) = :t AND sql IS NOT NULL", aName).Rows)
                            ddl += ";\n\n" + DDL(aSqlite, "INDEX", Convert.ToString(index["name"]).ToUpperInvariant(), aOwner);
                        return ddl;
                    }
                case "INDEX":
                    {
                        Match i = Regex.Match(sql, @"^\s*CREATE\s+(UNIQUE\s+)?INDEX\s+(?:IF\s+NOT\s+EXISTS\s+)?""?\w+""?\s+ON\s+""?(\w+)""?\s*\((.*)\)\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                        return "CREATE " + (i.Groups[1].Success ? "UNIQUE " : "") + "INDEX " + owner + "\"" + aName + "\" ON " + owner + "\"" + i.Groups[2].Value.ToUpperInvariant() + "\" (" +
                            string.Join(", ", i.Groups[3].Value.Split(',').Select(c => Regex.Replace(c.Trim(), @"^""?(\w+)""?", x => "\"" + x.Groups[1].Value.ToUpperInvariant() + "\""))) + ") TABLESPACE \"USERS\"";
                    }
                default:
                    return Regex.Replace(sql, @"^\s*CREATE\s+", "CREATE OR REPLACE ", RegexOptions.IgnoreCase);
            }
        }
    }
}
