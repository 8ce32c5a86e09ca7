/*
 * Adapts the connection manager's Oracle profile store to the TConnectionLayer login contract.
 * Each profile is exchanged as a string array ordered as in Fields: data source, user, password.
 * Save and Connect report failure through an error message rather than an exception, and an empty
 * message means success.
 */
using System.Collections.Generic;
using ZenmeMex.Main;
using ZenmeMex.Oracle.ConnectionPoolWrapper;

namespace ZenmeMex.Oracle.Main
{
    /// <summary>The connection manager's login over the Oracle connection layer.</summary>
    public class TOracleConnectionLayer : TConnectionLayer
    {
        public override string[] Fields
        {
            // Read and Save depend on this order: index 0 is the data source, 1 the user and 2 the
            // password.
            get { return new[] { "Data source", "User", "Password" }; }
        }

        public override List<string> Profiles()
        {
            return TConnectionManager.GetProfiles();
        }

        public override string Display(string aProfile)
        {
            return TConnectionManager.ReverseConnectionString(aProfile);
        }

        public override string[] Read(string aProfile)
        {
            string vUser, vSource;
            TConnectionManager.TryParse(aProfile, out vUser, out vSource);
            // The array is built in Fields order, so vSource comes first even though TryParse
            // gives the user first.
            return new[] { vSource, vUser, TConnectionManager.GetPassword(aProfile) };
        }

        public override string Save(string[] aValues, out string aError)
        {
            // SavePin is always true, so a saved profile always keeps its password.
            ConnectionProfile vProfile = new ConnectionProfile { DataSource = aValues[0], UserName = aValues[1], Pin = aValues[2], SavePin = true };
            // The profile string is built before ModifyConnection so that the method returns the
            // same string it stored.
            vProfile.ProfileString = TConnectionManager.BuildConnectProfileString(vProfile);
            try
            {
                TConnectionManager.ModifyConnection(vProfile);
            }
            catch (ConnException e)
            {
                // Only ConnException is turned into a message with a null result; any other
                // exception reaches the caller.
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
                // The session is opened only to prove the login works and is closed at once.
                TConnectionManager.RequestOracleSession(aProfile).Dispose();
                return "";
            }
            catch (ConnException e)
            {
                return e.Message;
            }
        }
    }
}
