using System;

namespace ZenmeMex.SQLSvr.ConnectionPoolWrapper
{
    /// <summary>
    /// One connection profile: its profile string (see <see cref="TConnectionManager.BuildConnectProfileString"/>),
    /// the login it stands for and, after <see cref="TConnectionManager.RequestLoginInfo"/>, what the server reported.
    /// </summary>
    public class ConnectionProfile
    {
        public string ProfileString = "";
        public SQLSvrAuthMode AuthMode;
        public string LoginName = "";
        public string ServerName = "";
        public string ConnectToDatabase = "";
        public string CurrentDatabase = "";
        public string CurrentSchema = "";
        public string Pin = "";
        public bool SavePin;
        public string LookupDisplay = "";
        public string ErrorMessage = "";
        public string DefLanguage = "";
        public string DBVersionStr = "";
        public string DBVersionNumber = "";
        public DBVersions DBVersion;
        public DBEditions DBEdition;

        public static bool MatchVersionCategory(DBVersions aVersion, DBVersionCategories aCategory)
        {
            return aVersion != DBVersions.Unknown && (aCategory & (DBVersionCategories)(1 << ((int)aVersion - 1))) != 0;
        }

        /// <summary>True when the version is in any of the categories.</summary>
        public static bool MatchVersionCategory(DBVersions aVersion, DBVersionCategories[] aCategories)
        {
            return Array.Exists(aCategories, c => MatchVersionCategory(aVersion, c));
        }
    }
}
