// Stand-in for the Oracle database server, which can't be had here: what it keeps of the SQL its clients run.
// V$SQLAREA: one row per statement text (SQL_ID from its text) of each SELECT, INSERT, UPDATE, DELETE or MERGE that
// names none of the stand-in's dictionary objects, with PARSING_SCHEMA_NAME the session user, MODULE and ACTION the
// session's (see OracleCommand), EXECUTIONS, BUFFER_GETS (per run, one per 100 rows of each table it names, at least one), DISK_READS (the
// first run's gets), ROWS_PROCESSED, CPU_TIME and ELAPSED_TIME (microseconds measured), FIRST_LOAD_TIME and
// LAST_ACTIVE_TIME. AWR: "BEGIN DBMS_WORKLOAD_REPOSITORY.CREATE_SNAPSHOT; END;" or
// "SELECT DBMS_WORKLOAD_REPOSITORY.CREATE_SNAPSHOT FROM DUAL" (which answers the snapshot's id) adds a DBA_HIST_SNAPSHOT
// row (its interval from the last snapshot's end), the DBA_HIST_SQLSTAT rows of the statements that ran since (each
// total's delta since the statement's last snapshot), their DBA_HIST_SQLTEXT and a DBA_HIST_SQL_SUMMARY row.
// DBA_TABLESPACES lists the stand-in's tablespaces; DBA_OUTLINES is empty until rows are added. A database made before these existed gets them when opened.
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    internal static class Workload
    {
        internal const string C_Objects = @"
CREATE TABLE IF NOT EXISTS ""V$SQLAREA""(SQL_ID TEXT PRIMARY KEY, SQL_TEXT TEXT, SQL_FULLTEXT TEXT, PARSING_SCHEMA_NAME TEXT, MODULE TEXT, ACTION TEXT,
  COMMAND_TYPE INTEGER, EXECUTIONS INTEGER, BUFFER_GETS INTEGER, DISK_READS INTEGER, ROWS_PROCESSED INTEGER, CPU_TIME INTEGER, ELAPSED_TIME INTEGER,
  FIRST_LOAD_TIME TEXT, LAST_ACTIVE_TIME TEXT);
CREATE TABLE IF NOT EXISTS DBA_HIST_SNAPSHOT(SNAP_ID INTEGER PRIMARY KEY, DBID INTEGER, INSTANCE_NUMBER INTEGER, BEGIN_INTERVAL_TIME TEXT, END_INTERVAL_TIME TEXT);
CREATE TABLE IF NOT EXISTS DBA_HIST_SQLSTAT(SNAP_ID INTEGER, DBID INTEGER, INSTANCE_NUMBER INTEGER, SQL_ID TEXT, PARSING_SCHEMA_NAME TEXT, MODULE TEXT, ACTION TEXT,
  EXECUTIONS_TOTAL INTEGER, EXECUTIONS_DELTA INTEGER, BUFFER_GETS_TOTAL INTEGER, BUFFER_GETS_DELTA INTEGER, DISK_READS_TOTAL INTEGER, DISK_READS_DELTA INTEGER,
  ROWS_PROCESSED_TOTAL INTEGER, ROWS_PROCESSED_DELTA INTEGER, CPU_TIME_TOTAL INTEGER, CPU_TIME_DELTA INTEGER, ELAPSED_TIME_TOTAL INTEGER, ELAPSED_TIME_DELTA INTEGER,
  PRIMARY KEY(SNAP_ID, SQL_ID));
CREATE TABLE IF NOT EXISTS DBA_HIST_SQLTEXT(DBID INTEGER, SQL_ID TEXT PRIMARY KEY, SQL_TEXT TEXT, COMMAND_TYPE INTEGER);
CREATE TABLE IF NOT EXISTS DBA_HIST_SQL_SUMMARY(SNAP_ID INTEGER PRIMARY KEY, DBID INTEGER, INSTANCE_NUMBER INTEGER, TOTAL_SQL INTEGER, SINGLE_USE_SQL INTEGER);
CREATE TABLE IF NOT EXISTS DBA_OUTLINES(NAME TEXT PRIMARY KEY, OWNER TEXT, CATEGORY TEXT, USED TEXT, SQL_TEXT TEXT);
CREATE TABLE IF NOT EXISTS DBA_TABLESPACES(TABLESPACE_NAME TEXT PRIMARY KEY, BLOCK_SIZE INTEGER, STATUS TEXT, CONTENTS TEXT);
INSERT OR IGNORE INTO DBA_TABLESPACES VALUES('SYSTEM', 8192, 'ONLINE', 'PERMANENT'), ('SYSAUX', 8192, 'ONLINE', 'PERMANENT'), ('USERS', 8192, 'ONLINE', 'PERMANENT'),
  ('TEMP', 8192, 'ONLINE', 'TEMPORARY'), ('UNDOTBS1', 8192, 'ONLINE', 'UNDO');";

        private static readonly Regex Snapshot = new Regex(@"^\s*(?:BEGIN\s+DBMS_WORKLOAD_REPOSITORY\.CREATE_SNAPSHOT\s*(?:\(\s*\))?\s*;\s*END\s*;?|SELECT\s+DBMS_WORKLOAD_REPOSITORY\.CREATE_SNAPSHOT\s*(?:\(\s*\))?\s+FROM\s+DUAL)\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex Dictionary = new Regex(@"\b(?:STANDIN_USERS|ALL_\w+|USER_\w+|DBA_\w+|DUAL|PRODUCT_COMPONENT_VERSION|V\$\w+|QUEST_PA_\w+|sqlite_\w+|pragma_\w+)\b", RegexOptions.IgnoreCase);
        private static readonly string[] Commands = { "", "", "INSERT", "SELECT", "", "", "UPDATE", "DELETE" };

        /// <summary>"DBMS_WORKLOAD_REPOSITORY.CREATE_SNAPSHOT": takes a snapshot and gives the SQL that answers its id; else the SQL as it is.</summary>
        internal static string Rewrite(SqliteConnection aSqlite, string aSQL)
        {
            if (!Snapshot.IsMatch(aSQL ?? ""))
                return aSQL;
            return "SELECT " + TakeSnapshot(aSqlite) + " AS CREATE_SNAPSHOT";
        }

        private static long TakeSnapshot(SqliteConnection aSqlite)
        {
            using (SqliteTransaction transaction = aSqlite.BeginTransaction())
            {
                long id = Convert.ToInt64(Scalar(aSqlite, "SELECT COALESCE(MAX(SNAP_ID), 0) + 1 FROM DBA_HIST_SNAPSHOT"));
                string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                Execute(aSqlite, @"INSERT INTO DBA_HIST_SNAPSHOT VALUES(:id, 1, 1, COALESCE((SELECT MAX(END_INTERVAL_TIME) FROM DBA_HIST_SNAPSHOT),
  (SELECT MIN(FIRST_LOAD_TIME) FROM ""V$SQLAREA""), :now), :now)", id, now);
                // Each statement's totals now, less its totals at its last snapshot.
                Execute(aSqlite, @"INSERT INTO DBA_HIST_SQLSTAT SELECT :id, 1, 1, a.SQL_ID, a.PARSING_SCHEMA_NAME, a.MODULE, a.ACTION,
  a.EXECUTIONS, a.EXECUTIONS - COALESCE(p.EXECUTIONS_TOTAL, 0), a.BUFFER_GETS, a.BUFFER_GETS - COALESCE(p.BUFFER_GETS_TOTAL, 0),
  a.DISK_READS, a.DISK_READS - COALESCE(p.DISK_READS_TOTAL, 0), a.ROWS_PROCESSED, a.ROWS_PROCESSED - COALESCE(p.ROWS_PROCESSED_TOTAL, 0),
  a.CPU_TIME, a.CPU_TIME - COALESCE(p.CPU_TIME_TOTAL, 0), a.ELAPSED_TIME, a.ELAPSED_TIME - COALESCE(p.ELAPSED_TIME_TOTAL, 0)
  FROM ""V$SQLAREA"" a LEFT JOIN DBA_HIST_SQLSTAT p ON p.SQL_ID = a.SQL_ID AND p.SNAP_ID = (SELECT MAX(SNAP_ID) FROM DBA_HIST_SQLSTAT WHERE SQL_ID = a.SQL_ID)
  WHERE a.EXECUTIONS > COALESCE(p.EXECUTIONS_TOTAL, 0)", id);
                Execute(aSqlite, @"INSERT OR REPLACE INTO DBA_HIST_SQLTEXT SELECT 1, a.SQL_ID, a.SQL_FULLTEXT, a.COMMAND_TYPE FROM ""V$SQLAREA"" a
  JOIN DBA_HIST_SQLSTAT s ON s.SQL_ID = a.SQL_ID AND s.SNAP_ID = :id", id);
                Execute(aSqlite, @"INSERT INTO DBA_HIST_SQL_SUMMARY SELECT :id, 1, 1, COUNT(*), COALESCE(SUM(EXECUTIONS = 1), 0) FROM ""V$SQLAREA""", id);
                transaction.Commit();
                return id;
            }
        }

        /// <summary>Adds a run of the statement to V$SQLAREA (statements of the dictionary and other kinds are not kept).</summary>
        internal static void Record(OracleConnection aConnection, string aSQL, int aRows, Stopwatch aWatch)
        {
            string verb = Regex.Match(aSQL ?? "", @"^\s*(\w+)").Groups[1].Value.ToUpperInvariant();
            int type = verb == "WITH" ? 3 : verb == "MERGE" ? 189 : Array.IndexOf(Commands, verb);
            if (type <= 0 || Dictionary.IsMatch(aSQL))
                return;
            string text = aSQL.Trim(), id = SqlID(text);
            long gets = 0;
            foreach (string table in Regex.Matches(text, @"\b(?:FROM|JOIN|INTO|UPDATE)\s+""?(\w+)""?", RegexOptions.IgnoreCase).Cast<Match>().Select(m => m.Groups[1].Value.ToUpperInvariant()).Distinct())
                try
                {
                    gets += 1 + Convert.ToInt64(Scalar(aConnection.Sqlite, "SELECT COUNT(*) FROM \"" + table + "\"")) / 100;
                }
                catch (SqliteException)
                {
                }
            long micro = aWatch.ElapsedTicks * 1000000 / Stopwatch.Frequency;
            string now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            Execute(aConnection.Sqlite, @"INSERT OR IGNORE INTO ""V$SQLAREA"" VALUES(:id, SUBSTR(:text, 1, 1000), :text, :user, :module, :action, :type, 0, 0, :gets, 0, 0, 0, :now, :now)", id, text, aConnection.User, aConnection.Module, aConnection.Action, type, gets, now);
            Execute(aConnection.Sqlite, @"UPDATE ""V$SQLAREA"" SET EXECUTIONS = EXECUTIONS + 1, BUFFER_GETS = BUFFER_GETS + :gets, ROWS_PROCESSED = ROWS_PROCESSED + :rows,
  CPU_TIME = CPU_TIME + :micro, ELAPSED_TIME = ELAPSED_TIME + :micro, LAST_ACTIVE_TIME = :now WHERE SQL_ID = :id", gets, Math.Max(aRows, 0), micro, now, id);
        }

        /// <summary>A statement's id as Oracle forms it: the last 64 bits of the MD5 of its text in 13 base-32 digits.</summary>
        private static string SqlID(string aText)
        {
            byte[] hash;
            using (MD5 md5 = MD5.Create())
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(aText + "\0"));
            ulong value = BitConverter.ToUInt64(hash, 8);
            const string digits = "0123456789abcdfghjkmnpqrstuvwxyz";
            char[] id = new char[13];
            for (int i = 12; i >= 0; i--, value >>= 5)
                id[i] = digits[(int)(value & 31)];
            return new string(id);
        }

        private static object Scalar(SqliteConnection aSqlite, string aSQL)
        {
            using (SqliteCommand command = new SqliteCommand(aSQL, aSqlite))
                return command.ExecuteScalar();
        }

        /// <summary>Runs the SQL with its ":name" variables bound, in order of first appearance, to the values.</summary>
        private static void Execute(SqliteConnection aSqlite, string aSQL, params object[] aValues)
        {
            using (SqliteCommand command = new SqliteCommand(aSQL, aSqlite))
            {
                List<string> names = Regex.Matches(aSQL, @":\w+").Cast<Match>().Select(m => m.Value).Distinct().ToList();
                for (int i = 0; i < names.Count; i++)
                    command.Parameters.Add(new SqliteParameter(names[i], aValues[i]));
                command.ExecuteNonQuery();
            }
        }
    }
}
