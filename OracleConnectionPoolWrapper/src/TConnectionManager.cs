using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.Oracle.ConnectionPoolWrapper
{
    /// <summary>
    /// The program's Oracle connection layer (written from its callers, on the model of the SQL Server one). A profile
    /// string has the form "user@datasource" (a TNS alias or an EZConnect "host:port/service"); saved profiles live in
    /// CONNPOOL_ORA.INI in the application data folder (the password kept with DPAPI). Sessions are OracleConnections
    /// opened for a profile; parameters are kept in the registry's Preferences key.
    /// </summary>
    public static class TConnectionManager
    {
        public delegate void void_ConnectionProfile(ConnectionProfile aProfile);

        /// <summary>Raised the first time a session for a profile opens in this run.</summary>
        public static event void_ConnectionProfile OnConnected;

        /// <summary>Raised when a profile check finds a profile that does not connect, its ErrorMessage the reason: the
        /// callers of CheckConnProfile leave telling the user to the connection manager.</summary>
        public static event void_ConnectionProfile OnConnectFailed;

        private const string C_IniFile = "CONNPOOL_ORA.INI";

        private sealed class Stored
        {
            public bool Saved, SavePin, Connected;
            public string Pin = "", Schema = "";
        }

        private static readonly object FLock = new object();
        private static Dictionary<string, Stored> FProfiles;
        private static readonly Dictionary<string, string> FParameters = new Dictionary<string, string>();

        #region Profile strings

        /// <summary>Splits "user@datasource"; false when the text is not a profile string.</summary>
        public static bool TryParse(string aProfile, out string aUser, out string aDataSource)
        {
            aUser = aDataSource = "";
            int at = aProfile == null ? -1 : aProfile.LastIndexOf('@');
            if (at <= 0 || at == aProfile.Length - 1)
                return false;
            aUser = aProfile.Substring(0, at);
            aDataSource = aProfile.Substring(at + 1);
            return true;
        }

        public static string BuildConnectProfileString(ConnectionProfile aProfile)
        {
            return aProfile.UserName + "@" + aProfile.DataSource;
        }

        /// <summary>"USER@datasource" as shown to the user; any other text comes back as it is.</summary>
        public static string ReverseConnectionString(string aProfile)
        {
            string user, source;
            return TryParse(aProfile, out user, out source) ? user.ToUpperInvariant() + "@" + source : aProfile ?? "";
        }

        #endregion

        #region Profile store

        private static string IniPath
        {
            get { return TBaseCommon.GetApplicationData() + C_IniFile; }
        }

        private static Dictionary<string, Stored> Profiles
        {
            get
            {
                if (FProfiles == null)
                {
                    FProfiles = new Dictionary<string, Stored>(StringComparer.OrdinalIgnoreCase);
                    if (File.Exists(IniPath))
                    {
                        Stored current = null;
                        foreach (string raw in File.ReadAllLines(IniPath))
                        {
                            string line = raw.Trim();
                            int eq = line.IndexOf('=');
                            if (line.StartsWith("[") && line.EndsWith("]"))
                                FProfiles[line.Substring(1, line.Length - 2)] = current = new Stored { Saved = true };
                            else if (current != null && eq > 0 && line.StartsWith("Password="))
                                current.Pin = Unprotect(line.Substring(eq + 1));
                            else if (current != null && eq > 0 && line.StartsWith("Save Password="))
                                current.SavePin = line.Substring(eq + 1).Equals("TRUE", StringComparison.OrdinalIgnoreCase);
                        }
                    }
                }
                return FProfiles;
            }
        }

        private static void SaveProfiles()
        {
            StringBuilder ini = new StringBuilder();
            string user, source;
            // What is no profile string can't be listed or connected, so it is not written.
            foreach (KeyValuePair<string, Stored> entry in Profiles.Where(p => p.Value.Saved && TryParse(p.Key, out user, out source)))
                ini.AppendLine("[" + entry.Key + "]")
                   .AppendLine("Password=" + (entry.Value.SavePin ? Protect(entry.Value.Pin) : ""))
                   .AppendLine("Save Password=" + (entry.Value.SavePin ? "TRUE" : "FALSE"))
                   .AppendLine();
            File.WriteAllText(IniPath, ini.ToString(), Encoding.Unicode);
        }

        private static string Protect(string aText)
        {
            return string.IsNullOrEmpty(aText) ? "" :
                Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(aText), null, DataProtectionScope.CurrentUser));
        }

        private static string Unprotect(string aText)
        {
            try
            {
                return string.IsNullOrEmpty(aText) ? "" :
                    Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(aText), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.ConnectionManager, ex);
                return "";
            }
        }

        private static Stored Entry(string aProfile)
        {
            Stored stored;
            if (!Profiles.TryGetValue(aProfile, out stored))
                Profiles[aProfile] = stored = new Stored();
            return stored;
        }

        /// <summary>The saved profile strings.</summary>
        public static List<string> GetProfiles()
        {
            lock (FLock)
                return Profiles.Where(p => p.Value.Saved).Select(p => p.Key).ToList();
        }

        /// <summary>
        /// Saves the profile with its password (written to the file only when SavePin); a profile string without a user
        /// or a data source is refused with a ConnException.
        /// </summary>
        public static void ModifyConnection(ConnectionProfile aProfile)
        {
            string user, source;
            if (!TryParse(aProfile.ProfileString, out user, out source))
                throw new ConnException("The profile needs a user and a data source, so it is not saved.");
            lock (FLock)
            {
                Stored stored = Entry(aProfile.ProfileString);
                stored.Saved = true;
                stored.Pin = aProfile.Pin ?? "";
                stored.SavePin = aProfile.SavePin;
                SaveProfiles();
            }
        }

        /// <summary>Drops a saved profile.</summary>
        public static void RemoveConnection(string aProfile)
        {
            lock (FLock)
            {
                Profiles.Remove(aProfile);
                SaveProfiles();
            }
        }

        /// <summary>The password in force for the profile; "" when none.</summary>
        public static string GetPassword(string aProfile)
        {
            lock (FLock)
            {
                Stored stored;
                return aProfile != null && Profiles.TryGetValue(aProfile, out stored) ? stored.Pin : "";
            }
        }

        #endregion

        #region Sessions

        /// <summary>An open session for the profile; throws ConnException when it cannot be opened.</summary>
        public static OracleConnection RequestOracleSession(string aProfile)
        {
            string user, source;
            if (!TryParse(aProfile, out user, out source))
                throw new ConnException("Not a connection profile: " + aProfile);
            OracleConnectionStringBuilder builder = new OracleConnectionStringBuilder { DataSource = source, UserID = user, Password = GetPassword(aProfile) };
            OracleConnection connection = new OracleConnection(builder.ConnectionString);
            try
            {
                connection.Open();
            }
            catch (Exception ex)
            {
                connection.Dispose();
                lock (FLock)
                    Entry(aProfile).Connected = false;
                TBaseLogMessage.SendException(LogCategory.ConnectionManager, ex);
                throw new ConnException(ex.Message, ex);
            }
            bool first;
            lock (FLock)
            {
                Stored stored = Entry(aProfile);
                first = !stored.Connected;
                stored.Connected = true;
            }
            if (first && OnConnected != null)
                OnConnected(new ConnectionProfile { ProfileString = aProfile, UserName = user, DataSource = source });
            return connection;
        }

        public static bool IsConnected(string aProfile)
        {
            lock (FLock)
            {
                Stored stored;
                return aProfile != null && Profiles.TryGetValue(aProfile, out stored) && stored.Connected;
            }
        }

        /// <summary>True when every profile is connected or a session opens for it.</summary>
        public static bool CheckConnProfile(params string[] aProfiles)
        {
            foreach (string profile in aProfiles)
            {
                if (IsConnected(profile))
                    continue;
                try
                {
                    RequestOracleSession(profile).Dispose();
                }
                catch (ConnException ex)
                {
                    if (OnConnectFailed != null)
                        OnConnectFailed(new ConnectionProfile { ProfileString = profile, ErrorMessage = ex.Message });
                    return false;
                }
            }
            return true;
        }

        /// <summary>0 when every profile connects, 1 when one does not.</summary>
        public static int IsConnectionProfileValid(string[] aList, TBaseCommon.ProductModule aCaller)
        {
            return CheckConnProfile(aList) ? 0 : 1;
        }

        /// <summary>The dispatcher's check before a command that needs connections (TDispatcherOraProfileCheckDelegate).</summary>
        public static bool FormCheckProfile(string[] aList)
        {
            return CheckConnProfile(aList);
        }

        /// <summary>The session's current schema; the profile's user (upper case) when no session opens.</summary>
        public static string GetCurrentSchema(string aProfile)
        {
            string user, source;
            if (!TryParse(aProfile, out user, out source))
                return "";
            try
            {
                using (OracleConnection connection = RequestOracleSession(aProfile))
                using (OracleCommand command = new OracleCommand("SELECT SYS_CONTEXT('USERENV', 'CURRENT_SCHEMA') FROM DUAL", connection))
                    return Convert.ToString(command.ExecuteScalar());
            }
            catch (ConnException)
            {
                return user.ToUpperInvariant();
            }
        }

        #endregion

        #region Parameters

        private static RegistryKey FParameterKey;

        private static RegistryKey ParameterKey()
        {
            if (FParameterKey == null)
            {
                string version = TBaseCommon.GetTinyProductVersion();
                FParameterKey = Registry.CurrentUser.CreateSubKey(@"Software\Quest Software\" + TBaseCommon.SQLOPTIMIZER + (version == "" ? "" : @"\" + version) + @"\Preferences");
            }
            return FParameterKey;
        }

        public static void SetParameterValue(Enum aKey, string aValue)
        {
            lock (FParameters)
            {
                ParameterKey().SetValue(aKey.ToString(), aValue ?? "");
                FParameters[aKey.ToString()] = aValue ?? "";
            }
        }

        public static string GetStrParameterValue(Enum aKey)
        {
            lock (FParameters)
            {
                string value;
                if (!FParameters.TryGetValue(aKey.ToString(), out value))
                    FParameters[aKey.ToString()] = value = Convert.ToString(ParameterKey().GetValue(aKey.ToString(), ""));
                return value;
            }
        }

        public static int GetIntParameterValue(Enum aKey)
        {
            int value;
            return int.TryParse(GetStrParameterValue(aKey), out value) ? value : 0;
        }

        public static bool GetBolParameterValue(Enum aKey)
        {
            return GetStrParameterValue(aKey) == "T";
        }

        #endregion
    }
}
