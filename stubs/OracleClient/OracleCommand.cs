// Stand-in for the Oracle database server and its client, which can't be had here: System.Data.OracleClient's
// OracleCommand. The SQL runs on the connection's SQLite file as it is (":name" bind variables are SQLite's too);
// "CREATE USER name IDENTIFIED BY password" adds a user; DBMS_APPLICATION_INFO.SET_MODULE/SET_ACTION set the session's
// module and action (the module starts as the client program); "WHERE ROWNUM < n" at the end becomes SQLite's LIMIT; the
// statements run are kept in V$SQLAREA and AWR snapshots taken (see Workload); DBMS_METADATA.GET_DDL (see Metadata). Numbers come back as decimal, as Oracle
// NUMBERs do.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    public sealed class OracleCommand : IDisposable
    {
        private static readonly Regex CreateUser = new Regex(@"^\s*CREATE\s+USER\s+""?([A-Za-z][\w$#]*)""?\s+IDENTIFIED\s+BY\s+""?([^""\s;]+)""?\s*;?\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex AppInfo = new Regex(@"^\s*BEGIN\s+DBMS_APPLICATION_INFO\.SET_(MODULE|ACTION)\s*\(\s*(?:'([^']*)'|NULL)\s*(?:,\s*(?:'([^']*)'|NULL)\s*)?\)\s*;\s*END\s*;?\s*$", RegexOptions.IgnoreCase);

        private readonly OracleConnection FConnection;

        public OracleCommand(string aCommandText, OracleConnection aConnection)
        {
            CommandText = aCommandText;
            FConnection = aConnection;
        }

        public string CommandText { get; set; }

        public List<OracleParameter> Parameters { get; } = new List<OracleParameter>();

        public object ExecuteScalar()
        {
            return Run(command => ToOracle(command.ExecuteScalar()), v => 1);
        }

        public int ExecuteNonQuery()
        {
            Match info = AppInfo.Match(CommandText ?? "");
            if (info.Success)
            {
                bool module = info.Groups[1].Value.ToUpperInvariant() == "MODULE";
                if (module)
                    Connection.Module = info.Groups[2].Success ? info.Groups[2].Value : null;
                Group action = info.Groups[module ? 3 : 2];
                Connection.Action = action.Success ? action.Value : null;
                return 0;
            }
            Match user = CreateUser.Match(CommandText ?? "");
            if (!user.Success)
                return Run(command => command.ExecuteNonQuery(), n => n);
            OracleConnection.AddUser(Connection.Sqlite, user.Groups[1].Value, user.Groups[2].Value);
            return 0;
        }

        private OracleConnection Connection
        {
            get
            {
                if (FConnection == null || FConnection.State != ConnectionState.Open)
                    throw new InvalidOperationException("The connection is not open.");
                return FConnection;
            }
        }

        /// <summary>Runs the SQL with the parameters bound and SYS_CONTEXT answering for this session.</summary>
        internal T Run<T>(Func<SqliteCommand, T> aWork, Func<T, int> aRows)
        {
            string sql = Regex.Replace(CommandText ?? "", @"\bWHERE\s+ROWNUM\s*<\s*(\d+)\s*$", m => "LIMIT " + (int.Parse(m.Groups[1].Value) - 1), RegexOptions.IgnoreCase);
            string run = Workload.Rewrite(Connection.Sqlite, Metadata.Rewrite(Connection.Sqlite, sql, Parameters));
            using (SqliteCommand command = new SqliteCommand(run, Connection.Sqlite))
            {
                foreach (OracleParameter parameter in Parameters.Where(p => Regex.IsMatch(run, ":" + p.ParameterName.TrimStart(':') + @"\b")))
                    command.Parameters.Add(new SqliteParameter(parameter.ParameterName.StartsWith(":") ? parameter.ParameterName : ":" + parameter.ParameterName, parameter.Value ?? DBNull.Value));
                string before = SysContextFunction.SessionUser;
                SysContextFunction.SessionUser = FConnection.User;
                try
                {
                    Stopwatch watch = Stopwatch.StartNew();
                    T result = aWork(command);
                    Workload.Record(FConnection, sql, aRows(result), watch);
                    return result;
                }
                catch (SqliteException e)
                {
                    throw new OracleException(e.Message, e);
                }
                finally
                {
                    SysContextFunction.SessionUser = before;
                }
            }
        }

        /// <summary>A value as Oracle gives it: numbers as decimal.</summary>
        internal static object ToOracle(object aValue)
        {
            return aValue is long || aValue is int || aValue is short || aValue is byte || aValue is double || aValue is float ? Convert.ToDecimal(aValue) : aValue;
        }

        public void Dispose()
        {
        }
    }
}
