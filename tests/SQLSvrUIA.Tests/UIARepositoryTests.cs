using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLSvr.UIA;
using ZenmeMex.SQLWorkload;

// The tests share the started program, its saved profiles and one SQL Server stand-in's data: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The Performance Analysis source from a repository on the SQL Server stand-in, through the engine's stand-in.</summary>
public class UIARepositoryTests
{
    /// <summary>The engine's (last) answer, unindented as the engine window sends it, to what the controller writes for aCommand (its body a set, or as given).</summary>
    static string Engine(UIACommand aCommand, object aMessage)
    {
        string vCommand = aMessage is Set ? UIAController.GetInstance(null).ProcessGetXML(new TCommandWithCallerID(aCommand, UIAControl.Collect), aMessage, TGetXMLType.Normal)
            : "<Command Name=\"" + UIAString.From(aCommand) + "\" Type=\"SQLServer\"><Sets><Set>" + (string)aMessage + "</Set></Sets></Command>";
        return UIAEngine.TSets.Run(vCommand).Last().ToString(SaveOptions.DisableFormatting);
    }

    [Fact]
    public void A_PA_repository_is_found_and_the_statements_of_the_hour_picked_are_collected_and_searched_in_their_database()
    {
        Assert.NotNull(UIAStart.Main);
        Environment.SetEnvironmentVariable("SQLSERVER_STANDIN_HOME", Path.Combine(Path.GetTempPath(), "uia-standin-" + Guid.NewGuid().ToString("N")));
        string vServer = "127.0.0.1," + ((System.Net.IPEndPoint)SQLServerStandIn.Program.Start(0, "Sa#Pass1").LocalEndpoint).Port;
        using (var vSa = new System.Data.SqlClient.SqlConnection("Data Source=" + vServer + ";User ID=sa;Password=Sa#Pass1;Pooling=false"))
        {
            vSa.Open();
            foreach (string vSQL in new[] { "CREATE DATABASE Outlet", "USE Outlet", "CREATE TABLE Orders (OrderId INTEGER PRIMARY KEY, CustomerId INT, Amount DECIMAL(10,2), Status INT)",
                "CREATE INDEX IX_Orders_Cust ON Orders (CustomerId)", "CREATE DATABASE PARepo", "CREATE LOGIN repo WITH PASSWORD = 'Repo#Pass1'", "ALTER SERVER ROLE sysadmin ADD MEMBER repo", "USE PARepo",
                "CREATE TABLE RepositoryVersion (Product NVARCHAR(16), Version INT)", "INSERT INTO RepositoryVersion VALUES ('PA', 1)",
                "CREATE TABLE RepositorySQL (InstanceName NVARCHAR(128), ServerName NVARCHAR(128), DatabaseName NVARCHAR(128), LoginName NVARCHAR(128), OSUserName NVARCHAR(128), " +
                "ProgramName NVARCHAR(128), StartTime DATETIME, EndTime DATETIME, SQLText NVARCHAR(4000), Executions INT, CPU FLOAT, Duration FLOAT, Reads FLOAT, Writes FLOAT)",
                "INSERT INTO RepositorySQL VALUES ('SQLPROD', 'HOST1', 'Outlet', 'sales', 'ann', 'OrderApp', '2026-12-10 09:05:00', '2026-12-10 09:06:00', 'SELECT Amount FROM Orders WHERE CustomerId = 4 AND Amount > 10', 12, 30, 90, 12, 0)",
                "INSERT INTO RepositorySQL VALUES ('SQLPROD', 'HOST1', 'Outlet', 'sales', 'ann', 'OrderApp', '2026-12-10 14:10:00', '2026-12-10 14:11:00', 'UPDATE Orders SET Status = 1 WHERE OrderId = 7', 3, 5, 7, 1, 1)",
                "INSERT INTO RepositorySQL VALUES ('SQLPROD', 'HOST1', 'Outlet', 'report', 'bob', 'Reports', '2026-12-10 09:30:00', '2026-12-10 09:31:00', 'SELECT COUNT(*) FROM Orders', 2, 9, 25, 8, 0)",
                "INSERT INTO RepositorySQL VALUES ('SQLPROD', 'HOST1', 'Outlet', 'sales', 'ann', 'OrderApp', '2026-12-09 14:20:00', '2026-12-09 14:21:00', 'SELECT OrderId FROM Orders WHERE Status = 2', 4, 6, 11, 3, 0)" })
                new System.Data.SqlClient.SqlCommand(vSQL, vSa).ExecuteNonQuery();
        }
        ConnectionProfile[] vProfiles = { new ConnectionProfile { ProfileString = "ConnectionProfile_repo,PARepo@" + vServer + "(SQLNative)" } };
        System.Data.DataTable vTable = new System.Data.DataTable();
        TConnectionManager.RequestLoginInfo(ref vProfiles[0]);
        vProfiles[0].Pin = "Repo#Pass1";
        vProfiles[0].SavePin = true;
        Assert.NotEqual(-1, TConnectionManager.CheckAndGetProfile(ref vProfiles, ref vTable));
        TConnectionManager.ModifyConnection(ref vProfiles[0], ref vTable);
        string vProfile = vProfiles[0].ProfileString;

        // The criteria page's checks find the repository and its version; it is no Spotlight repository.
        using (TScanDBAccessHelper vHelper = new TScanDBAccessHelper(vProfile))
        {
            Assert.True(vHelper.QuestPARepositoryExists("PARepo"));
            Assert.True(vHelper.QuestPARepositoryVersionIsMatch("PARepo"));
            Assert.Equal(-1, vHelper.QuestSoSSEExists("PARepo"));
        }
        // The instance list as the PA criteria ask for it: the instance, with its server on a second line.
        CriteriaValueList vInstances;
        SQLWorkloadSQLServerCommon.ReadKeyValues(Engine(UIACommand.GetCriteriaKeyValueList,
            SQLWorkloadSQLServerCommon.Write(new CriteriaValueList { ConnectionProfile = vProfile, DataBase = "PARepo", Argument = "PAInstance" })), out vInstances);
        Assert.Equal("SQLPROD\r\nHOST1", vInstances.KeyValues.Single().Value);

        // The day chart of the instance, database and login chosen has the hours 9 and 14; 9 is picked, as is 14 of the day before, and both are collected.
        Set vNew;
        UIAXML.Read(Engine(UIACommand.NewSet, new Set { Name = "PA" }), out vNew);
        Set vSet = new Set { ID = vNew.ID, SourceConnectionProfile = vProfile, CollectCriteria = new CollectCriteria { Source = CollectSource.SSPA, Date = new DateTime(2026, 12, 10),
            InstanceKey = vInstances.KeyValues[0].Key, PADBKey = "Outlet", DBUserKey = "sales" } };
        List<SnapshotStat> vHours;
        SQLWorkloadXML.ReadSnapshots(Engine(UIACommand.GetDayWorkload, vSet), out vHours);
        Assert.Equal(new[] { "2026121009", "2026121014" }, vHours.Select(h => h.ID).ToArray());
        vHours[0].Selected = true;
        List<SnapshotStat> vDayBefore;
        vSet.CollectCriteria.Date = new DateTime(2026, 12, 9);
        SQLWorkloadXML.ReadSnapshots(Engine(UIACommand.GetDayWorkload, vSet), out vDayBefore);
        vDayBefore.Single().Selected = true;
        vSet.CollectCriteria.SnapIDs = vHours.Concat(vDayBefore).ToList();
        Set vCollected;
        UIAXML.Read(Engine(UIACommand.StartCollect, vSet), out vCollected);
        Assert.Equal(new[] { "SELECT Amount FROM Orders WHERE CustomerId = 4 AND Amount > 10", "SELECT OrderId FROM Orders WHERE Status = 2" }, vCollected.SQLs.Select(q => q.SQLText).OrderBy(t => t).ToArray());

        // The search through the repository's connection leaves out CustomerId, which leads an index in Outlet, where the statements ran.
        XElement vBest = XElement.Parse(Engine(UIACommand.StartIndex, new Set { ID = vNew.ID, ConnectionProfile = vProfile, Database = "PARepo" })).Descendants("BestGen").Single();
        Assert.Equal(new[] { "Orders(Amount)", "Orders(Status)" }, vBest.Descendants("TableObj").Select(t => (string)t.Element("Name") + "(" + string.Join(",", t.Elements("Column").Select(c => (string)c)) + ")").ToArray());
    }
}
