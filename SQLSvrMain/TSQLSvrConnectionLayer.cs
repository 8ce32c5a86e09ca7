/*
 * Connects the generic connection layer to SQL Server by mapping a five-value form (server,
 * authentication, login, password, database) to and from connection profiles that
 * TConnectionManager keeps. Each profile is identified by its profile string. Profiles lists these
 * strings, Read finds a row by one, and Save builds one from the values and returns it. Remove and
 * Connect both take a profile string. Authentication is the only field with fixed choices, and its
 * text is converted to SQLSvrAuthMode by its position in C_AuthModes. Saving and connecting report
 * a ConnException as a message instead of throwing it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZenmeMex.Main;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace ZenmeMex.SQLSvr.Main
{
    /// <summary>The connection manager's login over the SQL Server connection layer.</summary>
    public class TSQLSvrConnectionLayer : TConnectionLayer
    {
        /// <summary>The authentication choices, in the order of SQLSvrAuthMode.</summary>
        private static readonly string[] C_AuthModes = { "Windows Authentication", "SQL Server Authentication" };

        public override string[] Fields
        {
            // This order is the index order of the arrays that Read returns and Save expects.
            get { return new[] { "Server", "Authentication", "Login", "Password", "Database" }; }
        }

        public override string[] Choices(int aField)
        {
            // Index 1 is Authentication, and null marks a free-text field.
            return aField == 1 ? C_AuthModes : null;
        }

        private static IEnumerable<DataRow> Rows()
        {
            DataTable vTable = null;
            // The table is filled by ref and read again on every call, so Profiles and Read see
            // the current stored profiles.
            TConnectionManager.RetrieveConnectionProfile(ref vTable);
            return vTable.Rows.Cast<DataRow>();
        }

        public override List<string> Profiles()
        {
            return Rows().Select(r => (string)r["ProfileString"]).ToList();
        }

        public override string Display(string aProfile)
        {
            return TConnectionManager.ReverseConnectionString(aProfile);
        }

        public override string[] Read(string aProfile)
        {
            // First throws when no row has this profile string.
            DataRow vRow = Rows().First(r => (string)r["ProfileString"] == aProfile);
            // The stored authentication name is parsed to SQLSvrAuthMode, and its int value
            // indexes C_AuthModes, so the enum's values must be 0 and 1 in the array's order. The
            // password comes from GetPassword, not from the row.
            return new[] { (string)vRow["Server"], C_AuthModes[(int)Enum.Parse(typeof(SQLSvrAuthMode), (string)vRow["Authentication"])],
                (string)vRow["User"], TConnectionManager.GetPassword(aProfile), (string)vRow["ConnectToDatabase"] };
        }

        public override string Save(string[] aValues, out string aError)
        {
            // This is the inverse of Read: the position of the authentication text becomes the
            // enum value. SavePin is always true.
            ConnectionProfile vProfile = new ConnectionProfile { ServerName = aValues[0], AuthMode = (SQLSvrAuthMode)Array.IndexOf(C_AuthModes, aValues[1]),
                LoginName = aValues[2], Pin = aValues[3], ConnectToDatabase = aValues[4], SavePin = true };
            vProfile.ProfileString = TConnectionManager.BuildConnectProfileString(vProfile);
            DataTable vTable = null;
            try
            {
                TConnectionManager.ModifyConnection(ref vProfile, ref vTable);
            }
            catch (ConnException e)
            {
                // Only a ConnException becomes a message with a null result, and other exceptions
                // propagate.
                aError = e.Message;
                return null;
            }
            aError = "";
            return vProfile.ProfileString;
        }

        public override void Remove(string aProfile)
        {
            TConnectionManager.RemoveConnection(aProfile);
        }

        public override string Connect(string aProfile)
        {
            try
            {
                // The session is only a test, disposed at once, and an empty string means it
                // succeeded.
                TConnectionManager.RequestSQLSvrSession(aProfile).Dispose();
                return "";
            }
            catch (ConnException e)
            {
                return e.Message;
            }
        }
    }
}
