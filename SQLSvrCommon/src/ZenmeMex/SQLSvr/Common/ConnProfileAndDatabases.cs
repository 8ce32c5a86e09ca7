using System.Collections.Generic;
using System.Windows.Forms;

namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// contains the connection profile and the databases of this connection profile
    /// </summary>
    public struct ConnProfileAndDatabases
    {        
        /// <summary>
        /// One entry for each database reachable through this connection profile, with its users.
        /// </summary>
        public List<DatabaseAndUsers> DatabaseAndUsersList;

        /// <summary>
        /// the ConnProfileString returned by the ConnProfile.ConnectionString
        /// </summary>
        public string ConnProfileString;
        /// <summary>
        /// Display form of the profile string, kept apart from ConnProfileString, which is the raw
        /// value.
        /// </summary>
        public string ConnProfileStringDisplay;
    }
}
