/*
 * Runs the database queries behind a session search and lets another thread stop them part-way.
 * Each query takes a connection from the base helper under a lock shared by all instances and runs
 * through ExecuteReader. It reads rows only while the abort flag is clear, then closes the reader
 * and, unless the connection is shared, the connection. Abort sets that flag and cancels or closes
 * whatever command, reader and connection are current. The flag is never cleared, so after an
 * abort every call returns empty results. Database names read by either query are cached in
 * FDatabases for GetDatabases.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;

using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.Common.Business.DebugLog;


namespace ZenmeMex.SQLSvr.Applications.FindSQL
{
    /// <summary>
    /// Used only by SessionCriteria (searching session for scheduling new task).
    /// It may look at duplicating the code too much, but for the purpose of 
    /// avoiding the impact on other DB calls, let's do it here.
    /// </summary>
    public class SessionCriteriaDBHelper : TDBAccessHelper
    {
        //---------------------------------------------------
        public bool IsAborting
        {
            get { return FIsAborting; }
        }

        public SessionCriteriaDBHelper(string aProfileString)
            : base(aProfileString)
        { }


        /// <summary>
        /// The finalizer calls Abort, so when the instance is collected the current command, the
        /// reader and any non-shared connection are cancelled or closed.
        /// </summary>
        ~SessionCriteriaDBHelper()
        {
            Abort();
        }


        public void Abort()
        {
            // Only the first call does any work. Later calls return at once because the flag is
            // set and never cleared.
            if (FIsAborting)
                return;
            else
                FIsAborting = true;


            /* For critical operation (find a connection), lock before checking the object: */
            lock (SessionCriteriaDBHelper.C_RequestConnLocker)
            {
                // Holding the same static lock that guards RequestConnection keeps a connection
                // from being assigned to FCurrentConnection while it is being closed here. The
                // command is cancelled first so that a blocked ExecuteReader on another thread
                // returns, and then the reader and connection are closed. A shared connection is
                // left open.
                if (FCurrentCommand != null)
                    FCurrentCommand.Cancel();

                if (FCurrentDataReader != null)
                    FCurrentDataReader.Close();

                if (FCurrentConnection != null && !SharedConnection)
                    FCurrentConnection.Close();
            }
        }
        
        #region Overridden methods ---------------
        public override SqlDataReader ExecuteReader(SqlConnection aConnection, string aCmdText, List<SqlParameter> aCommandParameters)
        {
            // The method returns null rather than throwing whenever it sees the abort flag set,
            // and its callers test for null before reading.
            SqlDataReader rSqlReader = null;

            try
            {
                if (FIsAborting) 
                    return rSqlReader;


                TBaseLogMessage.SendLog( LogCategory.FindSQL, 
                    "Execute in TDBAccessHelper.ExecuteReader, the SQL: \r\n" + aCmdText +
                    "\r\n the parameters: \r\n" + (aCommandParameters != null ? aCommandParameters.ToString() : ""));


                FCurrentCommand = new SqlCommand();
                try
                {
                    // A CommandTimeout of 0 lets the query run with no time limit, so Abort is the
                    // only way to stop a long query.
                    FCurrentCommand.CommandTimeout = 0;
                    if (FIsAborting)
                        return rSqlReader;


                    if (aConnection.State != System.Data.ConnectionState.Open)
                        aConnection.Open();



                    FCurrentCommand.Connection = aConnection;
                    FCurrentCommand.CommandText = aCmdText;
                    FCurrentCommand.CommandType = System.Data.CommandType.Text;



                    // Parameters are added only when the list has items; a null or empty list runs
                    // the text as is.
                    if (aCommandParameters != null && aCommandParameters.Count > 0)
                        FCurrentCommand.Parameters.AddRange(aCommandParameters.ToArray());



                    // The flag is checked again just before execution because Abort can run on
                    // another thread at any point after the earlier checks.
                    if (FIsAborting)
                        return rSqlReader;
                    rSqlReader = FCurrentCommand.ExecuteReader();
                    // Clearing detaches the caller's SqlParameter objects from this command. A
                    // SqlParameter can belong to only one parameter collection at a time, so this
                    // lets them be added to another command.
                    FCurrentCommand.Parameters.Clear();
                    return rSqlReader;
                }
                finally
                {
                    // FCurrentCommand is cleared in every case, so Abort can cancel the command
                    // only while ExecuteReader is running. After that, Abort closes the returned
                    // reader through FCurrentDataReader instead.
                    FCurrentCommand = null;
                }
            }
            catch (Exception E)
            {
                // Any failure, including one from opening the connection or from a cancelled
                // command, reaches the caller as a plain Exception carrying only the original
                // message.
                throw new Exception(E.Message);
            }
        }

        #endregion

        #region public functions ---------------
        /// <summary>
        /// Get the database names of one connection
        /// </summary>
        /// <returns></returns>
        public override List<string> GetDatabases()
        {
            List<string> rDatabasesNames = new List<string>();

            // Cached names are returned without a query. RetrieveRowCountByDB also refills
            // FDatabases, so after that call this method returns the names it read.
            if (FDatabases != null)
            {
                foreach (TDatabase grab in FDatabases)
                    rDatabasesNames.Add(grab.Name);


                return rDatabasesNames;
            }

            /* Pull the database lists */
            if (FIsAborting)
                return rDatabasesNames;


            /* For critical operation (find a connection), lock before checking the object: */
            lock (SessionCriteriaDBHelper.C_RequestConnLocker)
            {
                FCurrentConnection = this.RequestConnection();
            }


            try
            {
                FCurrentDataReader = ExecuteReader(FCurrentConnection, SQLText.DatabasesSQL, null);

                if (FCurrentDataReader == null || FIsAborting)
                    return rDatabasesNames;


                try
                {
                    FDatabases = new List<TDatabase>();



                    /* To make sure it is not adding the databases into the list while we read and using in "for ... in ... " loop */
                    while (!FIsAborting && FCurrentDataReader.Read())
                    {
                        lock (FDatabases)
                            FDatabases.Add(new TDatabase(this,
                                                         this.SQLSvrVersion,
                                                         FCurrentDataReader.GetString(0)));
                       
                        rDatabasesNames.Add(FCurrentDataReader.GetString(0));
                    }
                }
                finally
                {
                    // The reader is closed and released even if reading a row fails, and
                    // FCurrentDataReader is set to null so a later Abort does not close it again.
                    FCurrentDataReader.Close();
                    FCurrentDataReader.Dispose();
                    FCurrentDataReader = null;
                }
            }
            finally
            {
                // This runs even on the early return above, so a non-shared connection is closed
                // and the field cleared on every path.
                if (!SharedConnection)
                    FCurrentConnection.Close();
                

                FCurrentConnection = null;
            }


            return rDatabasesNames;
        }


        /// <summary>
        /// Return: A Dictionary which is dbame and rowcount.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, int> RetrieveRowCountByDB()
        {
            // Keys are database names from column 0, and values are row counts from column 1 read
            // as Int32.
            Dictionary<string, int> rDatabasesRowCount = new Dictionary<string, int>();

            if (FIsAborting)
                return rDatabasesRowCount;


            /* For critical operation (find a connection), lock before checking the object: */
            lock (SessionCriteriaDBHelper.C_RequestConnLocker)
            {
                FCurrentConnection = this.RequestConnection();
            }


            try
            {
                FCurrentDataReader = ExecuteReader(FCurrentConnection, SQLText.RetrieveRowCountByDB, null);

                if (FCurrentDataReader == null || FIsAborting)
                    return rDatabasesRowCount;


                try
                {
                    // This replaces the database cache, so GetDatabases afterwards returns the
                    // names from this query without querying again.
                    FDatabases = new List<TDatabase>();

                    while (!FIsAborting && FCurrentDataReader.Read())
                    {
                        lock (FDatabases)
                            FDatabases.Add(new TDatabase(this,
                                                         this.SQLSvrVersion,
                                                         FCurrentDataReader.GetString(0)));

                        // Indexer assignment overwrites duplicates: rows ("A", 5) then ("A", 7)
                        // leave A mapped to 7, while FDatabases gets two entries named A.
                        rDatabasesRowCount[FCurrentDataReader.GetString(0)] = FCurrentDataReader.GetInt32(1);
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
                if (!SharedConnection)
                    FCurrentConnection.Close();


                FCurrentConnection = null;
            }


            return rDatabasesRowCount;
        }


        #endregion


        #region Fields ---------------

        #region Private -------------------
        /// <summary>
        /// The lock is static, so one lock serialises connection requests and Abort across every
        /// instance of this class.
        /// </summary>
        readonly static object C_RequestConnLocker = new object();

        SqlCommand FCurrentCommand;
        SqlConnection FCurrentConnection;
        SqlDataReader FCurrentDataReader;
        bool FIsAborting;
        #endregion
        #endregion
    }
}
