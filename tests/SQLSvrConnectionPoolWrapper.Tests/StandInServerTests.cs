using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

/// <summary>
/// The connection dialog's check (014 frmSelectConnection.CheckConnectionProfile: the login info, the login, the
/// profile saved, the server's version; the chooser's privileges) run on the connection layer against the SQL Server
/// stand-in (stubs/SQLServer) that the test starts on loopback, with a database, a sysadmin login and one without rights.
/// </summary>
public class StandInServerTests
{
    static readonly string Server;

    static StandInServerTests()
    {
        // ConnectionPoolWrapperTests' static constructor points the profile store at a folder of the run's own.
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ConnectionPoolWrapperTests).TypeHandle);
        string data = Path.Combine(Path.GetTempPath(), "sqlserver-standin-tests-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("SQLSERVER_STANDIN_HOME", data);
        TcpListener listener = SQLServerStandIn.Program.Start(0, "Sa#Pass1");
        Server = "127.0.0.1," + ((IPEndPoint)listener.LocalEndpoint).Port;
        using (SqlConnection sa = new SqlConnection("Data Source=" + Server + ";User ID=sa;Password=Sa#Pass1;Pooling=false"))
        {
            sa.Open();
            foreach (string sql in new[] { "CREATE DATABASE Sales", "CREATE LOGIN tuner WITH PASSWORD = 'Tune#Pass1'",
                "ALTER SERVER ROLE sysadmin ADD MEMBER tuner", "CREATE LOGIN reader WITH PASSWORD = 'Read#Pass1'", "USE Sales",
                "CREATE TABLE Orders(OrderId INTEGER PRIMARY KEY, CustomerId INT, Amount DECIMAL(10,2))", "CREATE USER reader FOR LOGIN reader" })
                new SqlCommand(sql, sa).ExecuteNonQuery();
        }
    }

    /// <summary>What CheckConnectionProfile does when OK is pressed with the password typed; the check's result.</summary>
    static int CheckConnectionProfile(string aProfile, string aPassword, out ConnectionProfile aChecked)
    {
        ConnectionProfile[] profiles = { new ConnectionProfile { ProfileString = aProfile } };
        DataTable table = new DataTable();
        TConnectionManager.RequestLoginInfo(ref profiles[0]);
        profiles[0].Pin = aPassword;
        profiles[0].SavePin = true;
        aChecked = profiles[0];
        if (TConnectionManager.CheckAndGetProfile(ref profiles, ref table) == -1)
            return -1;
        TConnectionManager.ModifyConnection(ref profiles[0], ref table);
        return TConnectionManager.RequestLoginInfo(ref profiles[0]);
    }

    [Fact]
    public void The_connection_check_passes_for_a_sysadmin_login_and_reads_the_server()
    {
        string profile = "ConnectionProfile_tuner,Sales@" + Server + "(SQLNative)";
        ConnectionProfile checkedProfile;

        Assert.Equal(0, CheckConnectionProfile(profile, "Tune#Pass1", out checkedProfile));
        Assert.Equal("", checkedProfile.ErrorMessage);
        Assert.Contains(" - ", checkedProfile.DBVersionStr);
        Assert.Equal(DBVersions.SQL2017, checkedProfile.DBVersion);
        Assert.Equal("tuner@" + Server, checkedProfile.LookupDisplay);

        string error;
        ConnectionPrivilege? privilege;
        Assert.True(TConnectionManager.GetPrivilege(profile, out error, out privilege));
        Assert.True(privilege.Value.ServerRolePriv.IsSysAdmin && privilege.Value.ServerRolePriv.HasPriv_ViewServerState && privilege.Value.DatabaseRolePriv.IsDBOwner);
        Assert.Equal("Power user", TConnectionManager.CheckPrivilege(privilege));
        // A session for the profile opens in its database, and a pooled one comes back there after another database was used.
        using (SqlConnection session = TConnectionManager.RequestSQLSvrSession(profile))
        {
            Assert.Equal("Sales", session.Database);
            session.ChangeDatabase("master");
        }
        using (SqlConnection session = TConnectionManager.RequestSQLSvrSession(profile))
            Assert.Equal("Sales", new SqlCommand("select db_name()", session).ExecuteScalar());
    }

    [Fact]
    public void A_wrong_password_is_refused_and_a_login_without_rights_is_read_as_limited()
    {
        string profile = "ConnectionProfile_reader@" + Server + "(SQLNative)";
        ConnectionProfile checkedProfile;

        Assert.Equal(-1, CheckConnectionProfile(profile, "wrong", out checkedProfile));
        Assert.Equal("Login failed for user 'reader'.", checkedProfile.ErrorMessage);
        Assert.False(TConnectionManager.IsConnected(profile));

        Assert.Equal(0, CheckConnectionProfile(profile, "Read#Pass1", out checkedProfile));
        string error;
        ConnectionPrivilege? privilege;
        Assert.True(TConnectionManager.GetPrivilege(profile, out error, out privilege));
        Assert.False(privilege.Value.ServerRolePriv.IsSysAdmin || privilege.Value.ServerRolePriv.HasPriv_ViewServerState || privilege.Value.DatabaseRolePriv.IsDBOwner);
        Assert.Equal("Limited user", TConnectionManager.CheckPrivilege(privilege));

        // A login database the login has no user in is refused with the server's error 4060.
        ConnectionException(() => TConnectionManager.RequestSQLSvrSession(profile, "Nowhere").Dispose(), 4060);
    }

    static void ConnectionException(Action aAction, int aNumber)
    {
        ConnException error = Assert.Throws<ConnException>(aAction);
        Assert.Equal(aNumber, ((SqlException)error.InnerException).Number);
    }
}
