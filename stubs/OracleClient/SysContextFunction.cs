// Stand-in for the Oracle database server and its client, which can't be had here: Oracle's SQL function
// SYS_CONTEXT(namespace, name), registered on the SQLite connections. 'USERENV' 'CURRENT_SCHEMA' and 'SESSION_USER'
// give the user of the session whose command runs on this thread; any other name gives NULL.
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    [SqliteFunction(Name = "SYS_CONTEXT", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal sealed class SysContextFunction : SqliteFunction
    {
        /// <summary>The user of the session running a command on this thread (set by OracleCommand).</summary>
        [ThreadStatic] internal static string SessionUser;

        public override object Invoke(object[] args)
        {
            string space = Convert.ToString(args[0]).ToUpperInvariant(), name = Convert.ToString(args[1]).ToUpperInvariant();
            return space == "USERENV" && (name == "CURRENT_SCHEMA" || name == "SESSION_USER") && SessionUser != null ? (object)SessionUser : DBNull.Value;
        }
    }
}
