/*
 * Exercises the SQL Server connection manager without a real server. A static constructor sends
 * the application data folder to a fresh temp folder, writes the version file and picks a loopback
 * port that is closed again, so connection attempts to it fail quickly. The tests cover building
 * and parsing profile strings, turning profiles into SqlConnectionStringBuilder settings, sorting
 * version strings into DBVersions and categories, saving and reloading profiles and parameters,
 * and how sessions, privileges and licences fail. All tests share the static TConnectionManager
 * state, so a profile or parameter saved by one test stays visible to the others.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

/// <summary>
/// The SQL Server connection layer without a server: profile strings, connection strings, version categories,
/// the profile and parameter stores, the licence, and how sessions to a server that isn't there fail.
/// </summary>
public class ConnectionPoolWrapperTests
{
    /// <summary>
    /// The parameter store keys entries by enum member name, so these names give the tests entries
    /// of their own.
    /// </summary>
    enum TestKey { PoolWrapperTestFlag, PoolWrapperTestNumber }

    /// <summary>
    /// Uses the "host,port" form, in which a SQL Server data source carries its port after a comma.
    /// </summary>
    static readonly string DeadServer;

    static ConnectionPoolWrapperTests()
    {
        // The application data folder (CONNPOOL.INI) goes to a folder of the run's own; the product version
        // file sits beside the program.
        string home = Path.Combine(Path.GetTempPath(), "cpw-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(home);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
        Environment.SetEnvironmentVariable("APPDATA", home);
        File.WriteAllText(TBaseCommon.GetSideBySideVersionFilename(), "test");
        TBaseCommon.DatabaseType = TDatabaseType.SQL_Server;

        // A loopback port that was just free and is closed again.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        DeadServer = "127.0.0.1," + port;
        // A short connect timeout keeps each failing attempt brief, which the 30-second bound in
        // the dead-server test depends on.
        TConnectionManager.ConnectTimeout = 2;
    }

    [Fact]
    public void Profile_strings_are_built_and_read_back()
    {
        ConnectionProfile profile = new ConnectionProfile { LoginName = "sa", ServerName = "HOST\\SQL1", ConnectToDatabase = "Sales", AuthMode = SQLSvrAuthMode.SQLAuth };
        string text = TConnectionManager.BuildConnectProfileString(profile);

        // A SQL login with a database reads login,database@server followed by the auth mode in
        // parentheses. Both reverse readers drop the prefix, the database and the mode.
        Assert.Equal("ConnectionProfile_sa,Sales@HOST\\SQL1(SQLNative)", text);
        Assert.Equal("sa@HOST\\SQL1", TConnectionManager.ReverseConnectionString(text));
        Assert.Equal("HOST\\SQL1", TConnectionManager.ReverseConnectionServerNameString(text));

        // A user holding '@' keeps it: the server starts after the last '@'.
        string windows = TConnectionManager.BuildConnectProfileString(new ConnectionProfile { LoginName = "a@b", ServerName = "srv" });
        Assert.Equal("ConnectionProfile_a@b@srv(WindowsAuth)", windows);
        Assert.Equal("srv", TConnectionManager.ReverseConnectionServerNameString(windows));
        Assert.Equal("a@b@srv", TConnectionManager.ReverseConnectionString(windows));

        // Text that is no profile string comes back as it is.
        Assert.Equal("just text", TConnectionManager.ReverseConnectionString("just text"));
        // A mode other than the known ones is not parsed, so the whole string comes back.
        Assert.Equal("ConnectionProfile_sa@srv(Kerberos)", TConnectionManager.ReverseConnectionServerNameString("ConnectionProfile_sa@srv(Kerberos)"));
        // A null input yields an empty string rather than throwing.
        Assert.Equal("", TConnectionManager.ReverseConnectionString(null));
    }

    [Fact]
    public void Connection_strings_follow_the_auth_mode_and_the_login_database()
    {
        SqlConnectionStringBuilder sql = TConnectionManager.BuildConnectionString("ConnectionProfile_sa,Sales@HOST,1433(SQLNative)", null, "pw");
        // The comma and port stay part of the data source.
        Assert.Equal("HOST,1433", sql.DataSource);
        Assert.False(sql.IntegratedSecurity);
        Assert.Equal("sa", sql.UserID);
        Assert.Equal("pw", sql.Password);
        Assert.Equal("Sales", sql.InitialCatalog);
        // A database passed explicitly overrides the one stored in the profile.
        Assert.Equal("tempdb", TConnectionManager.BuildConnectionString("ConnectionProfile_sa,Sales@HOST(SQLNative)", "tempdb", "pw").InitialCatalog);

        // The auth suffix is matched regardless of case. Windows authentication leaves the user,
        // the password and even the profile's database empty.
        SqlConnectionStringBuilder windows = TConnectionManager.BuildConnectionString("ConnectionProfile_DOM\\me@HOST(windowsauth)", null, "ignored");
        Assert.True(windows.IntegratedSecurity);
        Assert.Equal("", windows.UserID);
        Assert.Equal("", windows.Password);
        Assert.Equal("", windows.InitialCatalog);

        // A bare server name is not a profile string and throws ConnException.
        Assert.Throws<ConnException>(() => TConnectionManager.BuildConnectionString("HOST", null, null));
    }

    [Fact]
    public void Server_versions_fall_into_their_categories()
    {
        Assert.Equal(DBVersions.SQL2000, TConnectionManager.DecodeVersion("8.00.2039", 3));
        Assert.Equal(DBVersions.SQL2005, TConnectionManager.DecodeVersion("9.00.2047.00", 2));
        Assert.Equal(DBVersions.SQL2005, TConnectionManager.DecodeVersion("9.00.5000.00", 2));
        Assert.Equal(DBVersions.SQL2008, TConnectionManager.DecodeVersion("10.0.1600.22", 3));
        Assert.Equal(DBVersions.SQL2008R2, TConnectionManager.DecodeVersion("10.50.1600.1", 3));
        Assert.Equal(DBVersions.SQL2008R2, TConnectionManager.DecodeVersion("10.50.2500.0", 3));
        Assert.Equal(DBVersions.SQL2017, TConnectionManager.DecodeVersion("14.0.1000.169", 3));
        // A version string past 14 also falls into SQL2017.
        Assert.Equal(DBVersions.SQL2017, TConnectionManager.DecodeVersion("16.0.1000.6", 3));
        Assert.Equal(DBVersions.SQL7, TConnectionManager.DecodeVersion("7.00.623", 3));
        // The same kind of string falls into SQLAzure here only because of the second argument.
        Assert.Equal(DBVersions.SQLAzure, TConnectionManager.DecodeVersion("12.0.2000.8", 5));
        Assert.Equal(DBVersions.Unknown, TConnectionManager.DecodeVersion("", 3));
        // Azure sits between 2008 R2 and 2012 in the enum order, which matters wherever versions
        // are compared with < or >.
        Assert.True(DBVersions.SQLAzure > DBVersions.SQL2008R2 && DBVersions.SQLAzure < DBVersions.SQL2012);

        // A service-pack version matches its base category, but a base version does not match a
        // service-pack category.
        Assert.True(ConnectionProfile.MatchVersionCategory(DBVersions.SQL2005SP2, DBVersionCategories.SQL2005));
        Assert.False(ConnectionProfile.MatchVersionCategory(DBVersions.SQL2005, DBVersionCategories.SQL2005SP2));
        Assert.True(ConnectionProfile.MatchVersionCategory(DBVersions.SQL2008R2SP1, DBVersionCategories.SQL2008R2));
        Assert.True(ConnectionProfile.MatchVersionCategory(DBVersions.SQL2000, DBVersionCategories.PreSQL2005));
        Assert.False(ConnectionProfile.MatchVersionCategory(DBVersions.SQL2005, DBVersionCategories.PreSQL2005));
        // Azure counts as 2005-or-later but not as the engine-only category. It matches a combined
        // flag value as soon as the Azure bit is present.
        Assert.True(ConnectionProfile.MatchVersionCategory(DBVersions.SQLAzure, DBVersionCategories.SQL2005Above));
        Assert.False(ConnectionProfile.MatchVersionCategory(DBVersions.SQLAzure, DBVersionCategories.SQLServerEngineOnly));
        Assert.True(ConnectionProfile.MatchVersionCategory(DBVersions.SQLAzure, DBVersionCategories.SQL2000 | DBVersionCategories.Azure));
        Assert.True(ConnectionProfile.MatchVersionCategory(DBVersions.SQL2017, DBVersionCategories.All));
        // Unknown matches no category, not even All.
        Assert.False(ConnectionProfile.MatchVersionCategory(DBVersions.Unknown, DBVersionCategories.All));
        // The array overload matches when any one of its categories matches.
        Assert.True(ConnectionProfile.MatchVersionCategory(DBVersions.SQL2014, new[] { DBVersionCategories.SQL2000, DBVersionCategories.SQL2014 }));
        Assert.False(ConnectionProfile.MatchVersionCategory(DBVersions.SQL2016, new[] { DBVersionCategories.SQL2000, DBVersionCategories.SQL2014 }));
        // 017's plan-cache page reports the plan cache unsupported for these two categories, which no version the layer reads falls in.
        foreach (DBVersions version in Enum.GetValues(typeof(DBVersions)))
            Assert.False(ConnectionProfile.MatchVersionCategory(version, DBVersionCategories.SQL2005SP1 | DBVersionCategories.SQL2019));
    }

    [Fact]
    public void A_server_that_is_not_there_fails_every_request_for_its_profile()
    {
        string profile = "ConnectionProfile_sa@" + DeadServer + "(SQLNative)";
        DateTime start = DateTime.UtcNow;

        // The failure is wrapped in ConnException, with the SqlException from the refused
        // connection as the inner exception.
        ConnException failed = Assert.Throws<ConnException>(() => TConnectionManager.RequestSQLSvrSession(profile, "master"));
        Assert.IsType<SqlException>(failed.InnerException);
        Assert.False(failed.CancelledCheckProfile);
        Assert.False(TConnectionManager.IsConnected(profile));
        Assert.False(TConnectionManager.CheckConnProfile(profile));
        // For the single failing profile, the status check returns 1.
        Assert.Equal(1, TConnectionManager.CheckConnProfileWithStatus(new System.Collections.Generic.List<string> { profile }));

        string message;
        ConnectionPrivilege? privilege;
        Assert.False(TConnectionManager.GetPrivilege(profile, out message, out privilege));
        Assert.False(privilege.HasValue);
        Assert.NotEqual("", message);
        // No privilege value is reported as "Not connected".
        Assert.Equal("Not connected", TConnectionManager.CheckPrivilege(privilege));

        ConnectionProfile info = new ConnectionProfile { ProfileString = profile };
        // The call returns -1, yet the login, server and auth mode are still read from the profile
        // string and an error message is filled in.
        Assert.Equal(-1, TConnectionManager.RequestLoginInfo(ref info));
        Assert.Equal("sa", info.LoginName);
        Assert.Equal(DeadServer, info.ServerName);
        Assert.Equal(SQLSvrAuthMode.SQLAuth, info.AuthMode);
        Assert.NotEqual("", info.ErrorMessage);
        Assert.Equal(DBVersions.Unknown, info.DBVersion);

        ConnectionProfile[] tried = { new ConnectionProfile { ProfileString = profile, Pin = "pw" } };
        DataTable table = null;
        Assert.Equal(-1, TConnectionManager.CheckAndGetProfile(ref tried, ref table));
        Assert.NotEqual("", tried[0].ErrorMessage);
        // All of the attempts above must finish within 30 seconds, which only holds while the port
        // refuses quickly.
        Assert.True(DateTime.UtcNow - start < TimeSpan.FromSeconds(30));

        ConnException notAProfile = Assert.Throws<ConnException>(() => TConnectionManager.RequestSQLSvrSession("HOST"));
        // A string that is not a profile fails before any connection is tried, so there is no
        // inner exception.
        Assert.Null(notAProfile.InnerException);
        Assert.Throws<ConnException>(() => TConnectionManager.FindConnectionByHandle(424242));
    }

    [Fact]
    public void Saved_profiles_keep_their_password_only_when_asked_to()
    {
        ConnectionProfile kept = new ConnectionProfile { ProfileString = "ConnectionProfile_kept,Sales@srv1(SQLNative)", Pin = "secret", SavePin = true };
        ConnectionProfile once = new ConnectionProfile { ProfileString = "ConnectionProfile_once@srv2(SQLNative)", Pin = "typed", SavePin = false };
        DataTable table = null;
        TConnectionManager.ModifyConnection(ref kept, ref table);
        TConnectionManager.ModifyConnection(ref once, ref table);
        // Before a reload, the password typed for an unsaved profile is still held in memory.
        Assert.Equal("typed", TConnectionManager.GetPassword(once.ProfileString));

        // Reloading reads from CONNPOOL.INI. The saved password comes back, the unsaved one
        // becomes empty, and the file must not contain the password as plain text.
        TConnectionManager.ReloadConnectionProfile();
        Assert.Equal("secret", TConnectionManager.GetPassword(kept.ProfileString));
        Assert.Equal("", TConnectionManager.GetPassword(once.ProfileString));
        Assert.DoesNotContain("secret", File.ReadAllText(TBaseCommon.GetApplicationData() + "CONNPOOL.INI"));

        TConnectionManager.RetrieveConnectionProfile(ref table);
        // The filter quotes the profile string, which works only because these profile strings
        // contain no apostrophe.
        DataRow row = table.Select("ProfileString = '" + kept.ProfileString + "'")[0];
        Assert.Equal("srv1", row["Server"]);
        Assert.Equal("kept", row["User"]);
        Assert.Equal("Sales", row["ConnectToDatabase"]);
        Assert.Equal(SQLSvrAuthMode.SQLAuth.ToString(), row["Authentication"]);
        // LookupDisplay is the login and the server joined by '@', without the database.
        Assert.Equal("kept@srv1", row["LookupDisplay"]);
        Assert.Equal(true, row["SavePassword"]);
        Assert.Equal(false, table.Select("ProfileString = '" + once.ProfileString + "'")[0]["SavePassword"]);
    }

    [Fact]
    public void A_profile_without_a_login_is_read_back_as_typed()
    {
        ConnectionProfile profile = new ConnectionProfile { ServerName = "srv3", ConnectToDatabase = "Depot", AuthMode = SQLSvrAuthMode.SQLAuth };
        profile.ProfileString = TConnectionManager.BuildConnectProfileString(profile);
        DataTable table = null;
        TConnectionManager.ModifyConnection(ref profile, ref table);
        TConnectionManager.ReloadConnectionProfile();

        TConnectionManager.RetrieveConnectionProfile(ref table);
        DataRow row = table.Select("ProfileString = '" + profile.ProfileString + "'")[0];
        Assert.Equal("", row["User"]);
        Assert.Equal("Depot", row["ConnectToDatabase"]);
        // With no login the display still keeps the '@', giving "@srv3".
        Assert.Equal("@srv3", row["LookupDisplay"]);
    }

    [Fact]
    public void Parameters_are_kept_in_the_registry_and_read_again_after_reinit()
    {
        TConnectionManager.SetParameterValue(TestKey.PoolWrapperTestFlag, "T");
        TConnectionManager.SetParameterValue(TestKey.PoolWrapperTestNumber, "42");
        // ReinitParam makes the getters below read the values back from the registry instead of
        // memory.
        TConnectionManager.ReinitParam();

        Assert.True(TConnectionManager.GetBolParameterValue(TestKey.PoolWrapperTestFlag));
        Assert.Equal(42, TConnectionManager.GetIntParameterValue(TestKey.PoolWrapperTestNumber));
        TConnectionManager.SetParameterValue(TestKey.PoolWrapperTestNumber, "not a number");
        // A value that is not a number is read as 0 rather than throwing.
        Assert.Equal(0, TConnectionManager.GetIntParameterValue(TestKey.PoolWrapperTestNumber));
    }

    // The keys of the workload charts' bar colours, as 013's TParaComm names them (the store keys by name).
    enum ChartColorKey { SSCommonChartSeriesColorStatisticsScope, SSCommonChartSeriesColorStatisticsTotal }

    [Fact]
    public void A_first_run_draws_the_workload_chart_bars_in_opaque_colours()
    {
        // 004's charts take their bar colours from the store; a colour never stored read as 0 is clear and hid the bars.
        foreach (ChartColorKey key in Enum.GetValues(typeof(ChartColorKey)))
            Assert.Equal(255, System.Drawing.Color.FromArgb(TConnectionManager.GetIntParameterValue(key)).A);
    }

    [Fact]
    public void A_licence_key_is_refused_and_none_is_in_force()
    {
        // The key is refused, so no licence file comes into force.
        Assert.False(TConnectionManager.SetLicense("AAAA-BBBB-CCCC", "Site", "Commercial"));
        LicenseInfo info;
        TConnectionManager.GetLicenseInfo(out info);
        // With no licence file, the reported version is NoLicenseFile and the licence counts as
        // expired.
        Assert.Equal(ProductVersion.NoLicenseFile, info.Version);
        Assert.True(info.Expired);
    }
}
