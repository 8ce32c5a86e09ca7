/*
 * Runs SQL Server queries for the list of databases and per-database row counts, and lets another
 * thread stop them through Abort. The query methods borrow a connection, read through
 * ExecuteReader, and keep the live connection, command and reader in fields. Abort can then cancel
 * the command, close the reader and close a non-shared connection. Abort and connection requests
 * take the same static lock, so Abort never acts on a connection that is only half assigned. Once
 * the aborting flag is set it is never cleared in this class, and from then on every method
 * returns empty results.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using System.Threading;
using ZenmeMex.Common.Business.DebugLog;

using ZenmeMex.SQLSvr.Business.Common;



namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    public class SessionCriteriaDBHelper : TDBAccessHelper
    {
        /// <summary>
        /// The lock is static, so it serializes connection requests and aborts across all instances
        /// of the helper, not just within one.
        /// </summary>
        static readonly object C_RequestConnLocker = new object();
        private SqlCommand FCurrentCommand;
        private SqlConnection FCurrentConnection;
        private SqlDataReader FCurrentDataReader;
        private bool FIsAborting;
        public bool IsAborting { get { return FIsAborting; } }

        public SessionCriteriaDBHelper(string aProfileString)
            : base(aProfileString)
        {
        }

        /// <summary>
        /// destructor to close the connection if the object is being disposed without calling Abort().
        /// you should not create a destructor if there are no unmanaged resources,but we will not see
        /// this as a problem because if Abort() is called in User interface,the connection will be closed 
        /// and worker thread will be terminated.
        /// </summary>
        ~SessionCriteriaDBHelper()
        {
            // Runs on the finalizer thread and takes the same static lock as live instances. A
            // slow cancel here can briefly block other helpers from requesting connections.
            Abort();
        }

        public void Abort()
        {
            // Only the first call does any work, and later calls return at once. The flag stays
            // set, so this instance cannot run queries again.
            if (!FIsAborting)
                FIsAborting = true;
            else
                return;
            bool tmpLocked = false; ;
            try
            {
                Monitor.Enter(C_RequestConnLocker,ref tmpLocked);
                if (FCurrentCommand != null)
                    FCurrentCommand.Cancel();
                if (FCurrentDataReader != null)
                    FCurrentDataReader.Close();
                //if current connection is shared,it should not be closed.
                if (FCurrentConnection != null && !SharedConnection)
                    FCurrentConnection.Close();
            }
            finally
            {
                if(tmpLocked)
                    Monitor.Exit(C_RequestConnLocker);
            }
        }

        /// <summary>
        /// Returns null instead of a reader whenever the aborting flag is seen, which callers must
        /// check before reading. The flag is tested before the command is built, before the
        /// connection is opened and just before execution, to narrow the window in which a new
        /// query starts after Abort.
        /// </summary>
        public override SqlDataReader ExecuteReader(SqlConnection aConnection, string aCmdText,List<SqlParameter> aCommandParameters)
        {
            SqlDataReader tmpReader = null;
            try
            {
                if (FIsAborting)
                    return tmpReader;
                TBaseLogMessage.SendLog(LogCategory.FindSQL,"Execute in TDBAccessHelper.ExecuteReader, the SQL: \r\n" +
                   aCmdText + "\r\n the parameters: \r\n" +
                   (aCommandParameters==null?"":aCommandParameters.ToString()));
                FCurrentCommand = new SqlCommand();
                try
                {
                    // A timeout of 0 lets the query run without limit. Cancel from Abort is then
                    // the only way to stop it early.
                    FCurrentCommand.CommandTimeout = 0;
                    if (FIsAborting)
                        return tmpReader;
                    if (aConnection.State != ConnectionState.Open)
                        aConnection.Open();
                    FCurrentCommand.Connection = aConnection;
                    FCurrentCommand.CommandText = aCmdText;
                    FCurrentCommand.CommandType = CommandType.Text;
                    if (aCommandParameters != null && aCommandParameters.Count>0)
                                        FCurrentCommand.Parameters.AddRange(aCommandParameters.ToArray());
                    if (FIsAborting)
                        return tmpReader;
                    tmpReader = FCurrentCommand.ExecuteReader();
                    // Clearing detaches the caller's SqlParameter objects. A SqlParameter can
                    // belong to only one command at a time, so this lets the same objects be
                    // reused in a later call.
                    FCurrentCommand.Parameters.Clear();
                    return tmpReader;
                }
                finally
                {
                    // After this method returns, the command field is null. A later Abort
                    // therefore stops reading by closing the reader and through the flag, not by
                    // cancelling the command.
                    FCurrentCommand = null;
                }
            }
            catch (Exception e)
            {
                // Callers receive a plain Exception that carries only the message text. The
                // original exception type and stack trace do not reach them.
                throw new Exception(e.Message);
            }
        }

        public override List<string> GetDatabases()
        {
            List<string> tmpDatabaseList=new List<string>();
            // Once FDatabases is filled, by either query method, names come from that list with no
            // query. For example, after RetrieveRowCountByDB loads three databases, this returns
            // those three names straight away.
            if (FDatabases != null)
            {
                foreach (TDatabase tmpDatabase in FDatabases)
                {
                    tmpDatabaseList.Add(tmpDatabase.Name);
                }
                return tmpDatabaseList;
            }
            if (FIsAborting)            
                return tmpDatabaseList;

            bool tmpLocked = false;
            try
            {
                Monitor.Enter(C_RequestConnLocker,ref tmpLocked);
                FCurrentConnection = RequestConnection();
            }
            finally
            {
                if(tmpLocked)
                    Monitor.Exit(C_RequestConnLocker);
            }

            try
            {
                FCurrentDataReader = ExecuteReader(FCurrentConnection, SQLText.DatabasesSQL, null);
                // A null reader means ExecuteReader saw the aborting flag. The empty list is
                // returned, and the outer finally still releases the connection.
                if ((FCurrentDataReader == null) || FIsAborting)
                    return tmpDatabaseList;
                try
                {
                    FDatabases = new List<TDatabase>();
                    while (!FIsAborting && FCurrentDataReader.Read())
                    {
                        tmpLocked = false;
                        try
                        {
                            Monitor.Enter(FDatabases, ref tmpLocked);
                            FDatabases.Add(new TDatabase(this, SQLSvrVersion, FCurrentDataReader.GetString(0)));
                        }
                        finally
                        {
                            if (tmpLocked)
                                Monitor.Exit(FDatabases);
                        }
                        tmpDatabaseList.Add(FCurrentDataReader.GetString(0));
                    }
                }
                finally
                {
                    // The reader is nulled after closing so that a later Abort does not try to
                    // close a reader that is already disposed.
                    FCurrentDataReader.Close();
                    FCurrentDataReader.Dispose();
                    FCurrentDataReader = null;
                }
            }
            finally
            {
                //if the connection is not shared,close it
                if (!SharedConnection)
                    FCurrentConnection.Close();
                // Nulling the field keeps Abort from closing a connection this call has already
                // handed back.
                FCurrentConnection = null;
            }
            return tmpDatabaseList;
        }

        /// <summary>
        /// Maps each database name from the first column to the integer in the second column. It
        /// also rebuilds FDatabases, which changes what GetDatabases returns from then on.
        /// </summary>
        public Dictionary<string, int> RetrieveRowCountByDB()
        {
            Dictionary<string, int> tmpDatabaseList = new Dictionary<string, int>();
            if (FIsAborting)
                return tmpDatabaseList;

            bool tmpLocked = false;
            try
            {
                Monitor.Enter(C_RequestConnLocker, ref tmpLocked);
                FCurrentConnection = RequestConnection();
            }
            finally
            {
                if (tmpLocked)
                    Monitor.Exit(C_RequestConnLocker);
            }
            
            try
            {
                FCurrentDataReader = ExecuteReader(FCurrentConnection, SQLText.RetrieveRowCountByDB, null);
                if ((FCurrentDataReader == null) || FIsAborting)
                    return tmpDatabaseList;
                try
                {
                    FDatabases = new List<TDatabase>();
                    while (!FIsAborting && FCurrentDataReader.Read())
                    {
                        tmpLocked = false;
                        try
                        {
                            Monitor.Enter(FDatabases, ref tmpLocked);
                            FDatabases.Add(new TDatabase(this, SQLSvrVersion, FCurrentDataReader.GetString(0)));
                        }
                        finally
                        {
                            if (tmpLocked)
                                Monitor.Exit(FDatabases);
                        }
                        // The indexer overwrites, so a name that appears twice keeps the count
                        // from its last row while FDatabases receives both entries. GetInt32
                        // requires the second column to be a 32-bit integer and throws
                        // InvalidCastException for any other type.
                        tmpDatabaseList[FCurrentDataReader.GetString(0)] = FCurrentDataReader.GetInt32(1);
                    }
                }
                finally
                {
                    FCurrentDataReader.Close();
                    FCurrentDataReader.Dispose();
                    FCurrentDataReader = null;
                }
            }
            finally
            {
                //if the connection is not shared,close it
                if (!SharedConnection)
                    FCurrentConnection.Close();
                FCurrentConnection = null;
            }
            return tmpDatabaseList;
        }
    }
}
