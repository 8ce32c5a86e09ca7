using System;
using System.Collections.Generic;
using System.Data.OracleClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.AnalyzeImpact;
using ZenmeMex.Oracle.SQLWorkload;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;
using Profiles = ZenmeMex.Oracle.ConnectionPoolWrapper.TConnectionManager;

/// <summary>A PA set saved at its criteria stage in an earlier run, with a period of an earlier day picked, opened again, connected and collected.</summary>
public partial class AnalyzeImpactJobTests
{
    [Fact]
    public void J9k_A_set_whose_connections_were_not_opened_in_the_run_keeps_its_picked_period_and_its_collect_ends_with_its_statements()
    {
        // The set's database and a PA repository with a period of an earlier day, their profiles saved; neither is connected in this run.
        string vSource = "rs" + Guid.NewGuid().ToString("N").Substring(0, 8), vRepository = vSource + "pa";
        DateTime vDate = DateTime.Today.AddDays(-2);
        OracleConnection.CreateDatabase(vSource, "SCOTT", "tiger");
        OracleConnection.CreateDatabase(vRepository, "PAREP", "pa");
        using (var vDB = new OracleConnection("Data Source=" + vRepository + ";User ID=PAREP;Password=pa"))
        {
            vDB.Open();
            QuestPARepository.Create(vDB);
            string vDay = vDate.ToString("yyyy-MM-dd ");
            new OracleCommand("INSERT INTO QUEST_PA_INSTANCE VALUES(1, 'ORCL', 'dbhost1', 'ORCL'); INSERT INTO QUEST_PA_PERIOD VALUES(1, 1, '" + vDay + "01:00:00', '" + vDay + "02:00:00'); " +
                "INSERT INTO QUEST_PA_SQL VALUES(1, 'a1', 'SELECT ENAME FROM EMP WHERE DEPTNO = 30', 'SCOTT', 'sqlplus.exe', NULL, NULL, NULL, 40, 120000, 150000, 900, 120)", vDB).ExecuteNonQuery();
        }
        Profiles.ModifyConnection(new ZenmeMex.Oracle.ConnectionPoolWrapper.ConnectionProfile { ProfileString = "SCOTT@" + vSource, UserName = "SCOTT", DataSource = vSource, Pin = "tiger", SavePin = true });
        Profiles.ModifyConnection(new ZenmeMex.Oracle.ConnectionPoolWrapper.ConnectionProfile { ProfileString = "PAREP@" + vRepository, UserName = "PAREP", DataSource = vRepository, Pin = "pa", SavePin = true });
        // The set as the earlier run left it with the engine: its index and connection set, its criteria saved with the period picked.
        Func<string, Set, Set> vEngine = (aCommand, aSet) =>
        {
            Set vReply;
            AIMXML.Read(AIMEngine.TAnalysis.Run("<Command Name=\"" + aCommand + "\" Type=\"Oracle\"><Sets>" + AIMXML.Write(aSet) + "</Sets></Command>", null).ToString(), out vReply);
            return vReply;
        };
        Set vSaved = vEngine("AIMNewSet", new Set { Name = "Reopened", AnalyzeType = AnalyzeType.Indexing }).IDCopy(), vSettings = vSaved.IDCopy();
        vSettings.ValidateSQLConnProfile = "SCOTT@" + vSource;
        vSettings.ValidateSQLParsingSchema = "SCOTT";
        var vIndex = new ZenmeMex.SQLSvr.Common.TIndexObject("EMP_DEPTNO_IX", null, "SCOTT") { IndexStatus = ZenmeMex.SQLSvr.Common.TIndexStatus.Added };
        vIndex.TableObject.Name = "EMP";
        vIndex.TableObject.Columns.Add(new ZenmeMex.SQLSvr.Common.TIndexColumn("DEPTNO", ZenmeMex.SQLSvr.Common.TColumnOrder.Asc));
        vSettings.AvailableIndex = new List<ZenmeMex.SQLSvr.Common.TIndexObject> { vIndex };
        vSaved.State = SetState.SetupCriteria;
        vSaved.SourceConnectionProfile = vSaved.ConnectionProfile = "PAREP@" + vRepository;
        vSaved.CollectCriteria = new CollectCriteria { Source = CollectSource.PA, Date = vDate, InstanceKey = "1", InstanceValue = "ORCL\r\ndbhost1", PADBKey = "ORCL", PADBValue = "ORCL",
            SnapIDs = new List<SnapshotStat> { new SnapshotStat { ID = "1", Start = vDate.AddHours(1), End = vDate.AddHours(2), Selected = true } } };
        vEngine("AIMModifyCollectCrit", vSaved);
        vEngine("AIMAnalyzeSettings", vSettings);
        // The user opens it from Recent (an item is the set as the engine holds it): once the page's requests are answered, its period is still picked; he collects.
        Click(Page<object>("ucAIMSessionTab"), "ucTabControl_HomeButtonClick");
        Set vRecent = vEngine("AIMLoadSet", vSaved.IDCopy());
        OnUI(() => Call(Page<ucAIMHomeMidUI>("ucAIMDesc"), "ucRecentSession_RecentItemClicked", null, new RecentItemClickedEventArgs(vRecent)));
        ucCriteriaInputMidUI vCriteria = Page<ucCriteriaInputMidUI>("FCriteriaInputMidUI");
        var vChart = OnUI(() => Field<ucWorkloadChartTimeslot>(vCriteria, "ucCriteriaTimeChart1"));
        PropertyInfo vBusy = typeof(BaseController).GetProperty("IsAnyJobInProcessing_BaseController", BindingFlags.Instance | BindingFlags.NonPublic);
        Until(() => vCriteria.Visible && vChart.HasData() && !(bool)vBusy.GetValue(AIMController.GetInstance(null)));
        Assert.Equal(new[] { "1" }, OnUI(() => vChart.GetSelectedData().Select(s => s.ID).ToArray()));
        // He clicks Connect: the page's chart is refreshed from the repository (new bars), the period still picked.
        SnapshotStat vShown = OnUI(() => vChart.GetData().Single());
        OnUI(() => Call(vCriteria, "hypConnect_OpenLink", null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null)));
        Until(() => vChart.GetData().Count == 1 && vChart.GetData()[0] != vShown && !(bool)vBusy.GetValue(AIMController.GetInstance(null)));
        Assert.Equal(new[] { "1" }, OnUI(() => vChart.GetSelectedData().Select(s => s.ID).ToArray()));
        // (Collect starts once no other set is busy, as on Home; J9i's set may still be ending its collect.)
        Until(() => Field<Control>(vCriteria, "btnCollect").Enabled && Call(vCriteria, "CheckOtherActiveSet", vSaved.ID) == null);
        try
        {
            Click(vCriteria, "btnCollect_Click");
            // (The collect page's load of the set, sent as it opened, is answered before the user goes on.)
            Until(() => Current.State == SetState.SCPlanFilled && Current.SQLs != null && Current.SQLs.Count > 0
                && !(bool)Call(Page<ucAIMSQLCollectMidUI>("FAIMSQLCollectMidUI"), "ConcurrentHit", Current.ID, Processing.CheckCollect) && !(bool)vBusy.GetValue(AIMController.GetInstance(null)));
        }
        catch (Exception e)
        {
            // A program that no longer answers keeps the test domain from unloading, which would hang the run: it ends here.
            Console.Error.WriteLine("J9k: the collect did not end: " + e.Message);
            Environment.FailFast("J9k: the collect did not end");
        }
        Assert.Equal(new[] { "SELECT ENAME FROM EMP WHERE DEPTNO = 30 40" }, Current.SQLs.Select(q => q.SQLText + " " + q.ActualStatList.Total["Executions"]).ToArray());
    }
}
