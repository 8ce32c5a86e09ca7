// Stand-in for Microsoft SQL Server, which can't be had here: SQL Server's built-in functions the program's statements
// call, registered on the SQLite connections, each answering for the session whose statement runs on this thread:
// SERVERPROPERTY, @@ variables (GLOBAL_VARIABLE), DB_NAME, SCHEMA_NAME, USER_NAME, IS_SRVROLEMEMBER, HAS_PERMS_BY_NAME,
// IS_MEMBER, DATALENGTH.
using System;
using Mono.Data.Sqlite;

namespace SQLServerStandIn
{
    internal static class TFunctions
    {
        public const string ProductVersion = "15.0.2000.5";

        static TFunctions()
        {
            foreach (Type type in typeof(TFunctions).GetNestedTypes(System.Reflection.BindingFlags.NonPublic))
                SqliteFunction.RegisterFunction(type);
        }

        /// <summary>Registers the functions (on connections opened after it).</summary>
        public static void Register() { }

        private static TSession S { get { return TSession.Current; } }

        [SqliteFunction(Name = "SERVERPROPERTY", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class ServerProperty : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                // Fixed answers here, where SQL Server reports the values of its own installation.
                switch (Convert.ToString(args[0]).ToLowerInvariant())
                {
                    case "productversion": return ProductVersion;
                    case "productlevel": return "RTM";
                    case "edition": return "Developer Edition (64-bit)";
                    case "engineedition": return 3L;
                    case "servername": case "machinename": return TSession.ServerName;
                    case "collation": return "Latin1_General_CI_AS";
                    default: return DBNull.Value;
                }
            }
        }

        [SqliteFunction(Name = "GLOBAL_VARIABLE", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class GlobalVariable : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                switch (Convert.ToString(args[0]).ToUpperInvariant())
                {
                    case "VERSION":
                        return "Microsoft SQL Server 2019 (RTM) - " + ProductVersion + " (X64) \n\tDeveloper Edition (64-bit) on " +
                            Environment.OSVersion + " (SQL Server stand-in over SQLite)\n";
                    case "LANGUAGE": return "us_english";
                    case "SERVERNAME": return TSession.ServerName;
                    case "SPID": return (long)S.Spid;
                    default: return DBNull.Value;
                }
            }
        }

        [SqliteFunction(Name = "DB_NAME", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class DbName : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args.Length == 0) return S.Database;
                return args[0] == null || args[0] is DBNull ? DBNull.Value : (object)TCatalog.DatabaseName(Convert.ToInt64(args[0])) ?? DBNull.Value;
            }
        }

        [SqliteFunction(Name = "SCHEMA_NAME", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class SchemaName : SqliteFunction
        {
            /// <summary>
            /// Any schema id argument is ignored and only guest or dbo comes back, where SQL Server
            /// names the schema with that id.
            /// </summary>
            public override object Invoke(object[] args) { return S.CurrentUser.Equals("guest", StringComparison.OrdinalIgnoreCase) ? "guest" : "dbo"; }
        }

        [SqliteFunction(Name = "USER_NAME", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class UserName : SqliteFunction
        {
            /// <summary>
            /// Any user id argument is ignored, where SQL Server names the user with that id.
            /// </summary>
            public override object Invoke(object[] args) { return S.CurrentUser; }
        }

        /// <summary>1 when the login is in the server role (sysadmin, public); 0 for the other fixed roles; NULL for a name that is none.</summary>
        [SqliteFunction(Name = "IS_SRVROLEMEMBER", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class IsSrvRoleMember : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                // A login name given as second argument is ignored; the session's own login is the
                // one tested.
                string role = Convert.ToString(args[0]).ToLowerInvariant();
                if (role == "sysadmin") return S.Login.IsSysAdmin ? 1L : 0L;
                if (role == "public") return 1L;
                return Array.IndexOf(new[] { "serveradmin", "securityadmin", "processadmin", "setupadmin", "bulkadmin", "diskadmin", "dbcreator" }, role) >= 0
                    ? (object)(S.Login.IsSysAdmin ? 1L : 0L) : DBNull.Value;
            }
        }

        /// <summary>HAS_PERMS_BY_NAME(NULL, NULL, permission) on the server: a sysadmin has all; VIEW SERVER STATE when granted.</summary>
        [SqliteFunction(Name = "HAS_PERMS_BY_NAME", Arguments = -1, FuncType = FunctionType.Scalar)]
        private sealed class HasPermsByName : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                // Only the last argument is read; the securable and its class are not checked.
                string permission = Convert.ToString(args[args.Length - 1]).ToUpperInvariant();
                return S.Login.IsSysAdmin || permission == "VIEW SERVER STATE" && S.Login.ViewServerState ? 1L : 0L;
            }
        }

        /// <summary>1 when the current user is in the database role (dbo is in db_owner; everyone in public).</summary>
        [SqliteFunction(Name = "IS_MEMBER", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class IsMember : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                string role = Convert.ToString(args[0]);
                if (role.Equals("public", StringComparison.OrdinalIgnoreCase)) return 1L;
                foreach (string held in (S.CurrentRoles ?? "").Split(' '))
                    if (held.Equals(role, StringComparison.OrdinalIgnoreCase))
                        return 1L;
                return 0L;
            }
        }

        [SqliteFunction(Name = "DATALENGTH", Arguments = 1, FuncType = FunctionType.Scalar)]
        private sealed class DataLength : SqliteFunction
        {
            public override object Invoke(object[] args)
            {
                if (args[0] == null || args[0] is DBNull) return DBNull.Value;
                byte[] data = args[0] as byte[];
                // Any non-binary value counts two bytes per character of its text, where SQL
                // Server counts by type, e.g. 4 for an int.
                return data != null ? data.LongLength : Convert.ToString(args[0]).Length * 2L;
            }
        }
    }
}
