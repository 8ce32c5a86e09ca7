/*
 * Represents one database by name and loads its schema names and user names on first request
 * through a TDBAccessHelper. Each loader asks the helper for a connection to that database, reads
 * the first column of a query that the helper's SQLText builds from the bracketed name, and keeps
 * each distinct value. The helper must be set before Schames or Users is first read; after that
 * the cached lists are returned without further queries. Clone copies whichever lists are already
 * loaded.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;

namespace Torritix.Tuning.SQLSvr.Business.Common
{
    public class TDatabase
    {

        private string FName;
        private List<string> FSchames;
        private List<string> FUsers;

        private TDBAccessHelper FHelper;
        private DBVersions FSQLSvrPrimaryVersion;

        private List<string> GetSchemas(string aDBName)
        {
            List<string> schemas = new List<string>();
            // The connection is closed in the finally block unless the helper reports a shared
            // connection, in which case it is left open.
            SqlConnection conn = FHelper.RequestConnection(aDBName);
            try
            {
                using (SqlDataReader reader = FHelper.ExecuteReader(conn, FHelper.SQLText.GetSchemanamesSQL(TDBAccessHelper.BracketString(aDBName)), null))
                {
                    while (reader.Read())
                    {
                        // Duplicates are skipped with a linear Contains check; a NULL in the first
                        // column makes GetString throw.
                        if (!schemas.Contains(reader.GetString(0)))
                        {
                            schemas.Add(reader.GetString(0));
                        }

                    }
                }
            }
            finally
            {
                if (!FHelper.SharedConnection)
                {
                    conn.Close();
                }
            }
            return schemas;
        }

        private List<string> GetUsers(string aDBName)
        {
            List<string> schemas = new List<string>();
            SqlConnection conn = FHelper.RequestConnection(aDBName);
            try
            {
                using (SqlDataReader reader = FHelper.ExecuteReader(conn, FHelper.SQLText.GetUsersSQL(TDBAccessHelper.BracketString(aDBName)), null))
                {
                    while (reader.Read())
                    {                        
                        // Besides duplicates, rows equal to "guest" are skipped; the comparison is
                        // case-sensitive, so "GUEST" is kept.
                        if (!schemas.Contains(reader.GetString(0)) && reader.GetString(0) != DBAccessConsts.GUEST_SCHEMA)
                        {
                            schemas.Add(reader.GetString(0));
                        }

                    }
                }
            }
            finally
            {
                if (!FHelper.SharedConnection)
                {
                    conn.Close();
                }
            }
            return schemas;
        }

        public TDatabase(TDBAccessHelper aHelper, DBVersions aVersion, string aName)
        {
            this.Name = aName;
            this.FSQLSvrPrimaryVersion = aVersion;
            this.FHelper = aHelper;
        }

        public string Name
        {
            get { return FName; }
            internal set { FName = value; }
        }

        internal List<string> Schames
        {
            get
            {
                // An empty result is still a non-null list, so a database with no schemas is
                // queried only once.
                if (FSchames == null)
                {
                    FSchames = GetSchemas(this.Name);
                }

                return FSchames;
            }
        }

        internal List<string> Users
        {
            get
            {
                if (FUsers == null)
                {
                    FUsers = GetUsers(this.Name);
                }

                return FUsers;
            }
        }

        internal TDatabase Clone()
        {
            // The copy gets no helper, each loaded list is copied into a new List so later changes
            // to one do not reach the other, and lists not yet loaded stay null in the copy.
            TDatabase result = new TDatabase(null, FSQLSvrPrimaryVersion, this.Name);
            if (this.FUsers != null)
            {
                result.FUsers = new List<string>();
                result.FUsers.AddRange(this.FUsers);
            }

            if (this.FSchames != null)
            {
                result.FSchames = new List<string>();
                result.FSchames.AddRange(this.FSchames);
            }

            return result;
        }
    }
}
