/*
 * Represents one database reached through a TDBAccessHelper and lazily loads its schema and user
 * name lists. Each list is fetched on first property access and then cached in a field. The fetch
 * requests a connection, runs SQL text from the helper with the bracketed database name, and
 * collects distinct first-column values. Clone copies the name, the version and any lists already
 * loaded, but no helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;

using ZenmeMex.Preferences;
using ZenmeMex.Common.Foundation;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace ZenmeMex.SQLSvr.Business.Common
{
    public class TDatabase
    {
        #region properties
        public string Name
        {
            get { return FName; }
            internal set { FName = value; }
        }

        /// <summary>
        /// Queries the server only while FSchames is null; later reads return the same cached list
        /// instance, so changes made by callers persist in the cache.
        /// </summary>
        internal List<string> Schames
        {
            get 
            {
                if (FSchames == null)
                {
                    FSchames = GetSchemas(Name);
                }
                return FSchames;
            }
        }

        /// <summary>
        /// Loaded the same way as Schames, once, via GetUsers.
        /// </summary>
        internal List<string> Users
        {
            get 
            {
                if (FUsers == null)
                {
                    FUsers = GetUsers(Name);
                }
                return FUsers;
            }
        }
        #endregion

        #region private methods

        /// <summary>
        /// Returns the list of all available schemas by specified database 
        /// </summary>
        /// <param name="aDBName">The database name(string) to get schemas from.</param>
        /// <returns> The list of schemas(List<string>).</returns>
        private List<string> GetSchemas(string aDBName)
        {
            List<string> result = new List<string>();

            SqlConnection conn = FHelper.RequestConnection(aDBName);
            try
            {
                // The reader is disposed when this block ends, before the connection is considered
                // for closing in finally.
                using (SqlDataReader sdr = FHelper.ExecuteReader(conn, 
                    FHelper.SQLText.GetSchemanamesSQL(TDBAccessHelper.BracketString(aDBName)),null))
                {
                    while (sdr.Read())
                    {
                        // Only the first column is read; a repeated name is skipped, so the list
                        // keeps first-seen order without duplicates.
                        if(!result.Contains(sdr.GetString(0)))
                        {
                            result.Add(sdr.GetString(0));
                        }
                    }
                }
            }
            finally
            {
                // The connection is closed only when the helper does not share it; a shared
                // connection stays open after the query, even if the query failed.
                if (!FHelper.SharedConnection)
                {
                    conn.Close();
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the users list by specified database
        /// </summary>
        /// <param name="aDBName">The database name(string) to get users from.</param>
        /// <returns> The list of users(List<string>).</returns>
        private List<string> GetUsers(string aDBName)
        {
            List<string> result = new List<string>();

            SqlConnection conn = FHelper.RequestConnection(aDBName);
            try
            {
                using (SqlDataReader sdr = FHelper.ExecuteReader(conn, 
                    FHelper.SQLText.GetUsersSQL(TDBAccessHelper.BracketString(aDBName)),null))
                {
                    while (sdr.Read())
                    {
                        // Besides removing duplicates, this leaves out the user named guest, e.g.
                        // rows dbo, guest, dbo yield just dbo.
                        if(!result.Contains(sdr.GetString(0)) && sdr.GetString(0) != "guest")
                        {
                            result.Add(sdr.GetString(0));
                        }
                    }
                }
            }
            finally
            {
                if(!FHelper.SharedConnection)
                {
                    conn.Close();
                }
            }

            return result;
        }
        #endregion

        #region constructors
        /// <summary>
        ///  Basic constructor
        /// </summary>
        /// <param name="aHelper">The DBAccessHelper obj</param>
        /// <param name="aVersion">The SQL server version</param>
        /// <param name="aName">The database name</param>
        public TDatabase(TDBAccessHelper aHelper, DBVersions aVersion, string aName)
        {
            Name = aName;
            // Kept so Clone can pass it on; nothing else shown reads it.
            FSQLSvrPrimaryVersion = aVersion;
            FHelper = aHelper;
        }
        #endregion

        internal TDatabase Clone()
        {
            // The clone gets a null helper, so only lists loaded in the original before cloning
            // are available in it.
            TDatabase result = new TDatabase(null, FSQLSvrPrimaryVersion, Name);
            if (FUsers != null)
            {
                // Fresh lists are built so that adding to or removing from one object's list does
                // not change the other's.
                result.FUsers = new List<string>();
                result.FUsers.AddRange(this.FUsers);
            }

            if (FSchames != null)
            {
                result.FSchames = new List<string>();
                result.FSchames.AddRange(this.FSchames);
            }

            return result;
        }

        #region private fields & properties
        private string FName;
        private List<string> FSchames;
        private List<string> FUsers;
        private TDBAccessHelper FHelper;
        private DBVersions FSQLSvrPrimaryVersion;
        #endregion

    }/*class TDatabase*/
}/*namespace ZenmeMex.SQLSvr.Business.Common*/
