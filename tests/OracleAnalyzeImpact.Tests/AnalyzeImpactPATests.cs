/*
 * Exercises the criteria page for a Performance Analysis repository. The first test creates the
 * repository in the database it connects to and fills it with one instance and two one-hour
 * periods, one today and one yesterday. It then walks from Home through Index Impact and the
 * source chooser to the criteria page, picks yesterday and period 12, and checks that only that
 * period's statement is collected. The second test reopens the same set's criteria and expects
 * them to have kept the day and the database BAKEDB.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenmeMex.Oracle.AnalyzeImpact;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;

/// <summary>Analyze Impact from a PA repository (in the validation database) with periods on two days.</summary>
public partial class AnalyzeImpactJobTests
{
    [Fact]
    public void J9i_A_PA_criteria_page_with_another_day_picked_in_the_charts_date_field_collects_that_days_statements()
    {
        // Both day strings end in a space so that a time of day can be appended directly, as in
        // vToday + "06:00:00".
        string vToday = DateTime.Today.ToString("yyyy-MM-dd "), vYesterday = DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd ");
        using (var vDB = new System.Data.OracleClient.OracleConnection("Data Source=standin;User ID=SCOTT;Password=tiger"))
        {
            vDB.Open();
            System.Data.OracleClient.QuestPARepository.Create(vDB);
            // Period 11 runs today from 06:00 to 07:00 and period 12 runs yesterday from 10:00 to
            // 11:00. Each period has one statement, so picking 12 must collect the SAL > 2500
            // query and not the CLERK one. Quotes inside the CLERK literal are doubled for SQL.
            new System.Data.OracleClient.OracleCommand("INSERT INTO QUEST_PA_INSTANCE VALUES(1, 'ORCL', 'dbhost1', 'BAKEDB'); INSERT INTO QUEST_PA_PERIOD VALUES(11, 1, '" + vToday + "06:00:00', '" + vToday + "07:00:00'), " +
                "(12, 1, '" + vYesterday + "10:00:00', '" + vYesterday + "11:00:00'); INSERT INTO QUEST_PA_SQL VALUES(11, 't', 'SELECT ENAME FROM EMP WHERE JOB = ''CLERK''', 'SCOTT', 'sqlplus.exe', NULL, NULL, NULL, 4, 1, 2, 3, 1), " +
                "(12, 'y', 'SELECT ENAME FROM EMP WHERE SAL > 2500', 'SCOTT', 'java.exe', NULL, NULL, NULL, 9, 9, 18, 27, 9)", vDB).ExecuteNonQuery();
        }
        Click(Page<object>("ucAIMSessionTab"), "ucTabControl_HomeButtonClick");
        ucAIMHomeMidUI vHome = Page<ucAIMHomeMidUI>("ucAIMDesc");
        // After Home is pressed, the test goes on only once CheckOtherActiveSet with "-1" returns
        // null.
        Until(() => Call(vHome, "CheckOtherActiveSet", "-1") == null);
        OnUI(() => Field<Control>(vHome, "btnIdxImpact").Focus());
        Click(vHome, "btnIdxImpact_Click");
        ucAIMAdviseMidUI vAdvise = Page<ucAIMAdviseMidUI>("FAIMAdviseMidUI");
        OnUI(() =>
        {
            var vIndexPage = Field<ucAIMAdviseIdxDetailsMidUI>(vAdvise, "ucAIMAdviseIdxDetailsMidUI1");
            var vChooser = Field<ZenmeMex.Oracle.Common.ucChooseConnection>(vIndexPage, "FConnection");
            // The result of EnsureMatch on the Validation connection becomes the lookup's value,
            // so the index page works against that connection.
            vChooser.lkpConnection.EditValue = vChooser.EnsureMatch(Validation);
            // One grid row adds EMP_JOB_IX on SCOTT.EMP(JOB). The next condition requires the
            // set's AvailableIndex to hold exactly that one index before btnSQL is clicked.
            Field<DataGridView>(vIndexPage, "FGrid").Rows.Add("Add", "SCOTT", "EMP", "EMP_JOB_IX", "JOB");
        });
        Until(() => Current.AvailableIndex != null && Current.AvailableIndex.Count == 1 && Field<Control>(vAdvise, "btnSQL").Enabled);
        Click(vAdvise, "btnSQL_Click");
        Until(() => Page<ucAIMChooseSource>("ucAIMChooseSourcePage").Visible);
        // The PA source button is found by name anywhere under the chooser page and clicked with
        // PerformClick. Single throws if there is no match or more than one.
        OnUI(() => Page<ucAIMChooseSource>("ucAIMChooseSourcePage").Controls.Find("btnPA", true).OfType<Button>().Single().PerformClick());
        ucCriteriaInputMidUI vCriteria = Page<ucCriteriaInputMidUI>("FCriteriaInputMidUI");
        var vChart = OnUI(() => Field<ucWorkloadChartTimeslot>(vCriteria, "ucCriteriaTimeChart1"));
        // The user picks the source connection, the instance, the database and the login, then yesterday in the date field shown.
        OnUI(() =>
        {
            var vChooser = Field<ZenmeMex.Oracle.Common.ucChooseConnection>(vCriteria, "ucChooseConnectionSource");
            vChooser.lkpConnection.EditValue = vChooser.EnsureMatch(Validation);
            var vPA = Field<ucCriteriaPA>(vCriteria, "ucCriteriaPA1");
            // Instances are fetched from the engine before the lookup is read. Its data source
            // then holds the one instance inserted above, and Single fails if it holds more.
            vPA.GetInstanceFromEngine();
            var vInstance = Field<DevExpress.XtraEditors.LookUpEdit>(vPA, "lkEditInstance");
            vInstance.EditValue = ((List<PAInstaceArgument>)vInstance.Properties.DataSource).Single();
            // The first item of the database combo and of the database-user combo is picked. J9j
            // later expects the database to read back as BAKEDB.
            foreach (string vCombo in new[] { "comboDatabase", "comboDBUser" })
                Field<DevExpress.XtraEditors.ComboBoxEdit>(vPA, vCombo).EditValue = Field<DevExpress.XtraEditors.ComboBoxEdit>(vPA, vCombo).Properties.Items[0];
            // Setting the chart's date to yesterday makes it chart that day's periods, and the
            // next condition requires HasData before a period is selected.
            vChart.Date.DateTime = DateTime.Today.AddDays(-1);
        });
        Until(() => vChart.HasData());
        // Period 12 is selected by its ID alone, and the page's selection-changed handler is then
        // invoked directly with empty arguments. Collect is expected to become enabled after that.
        OnUI(() => { vChart.SetSelectedData(new List<SnapshotStat> { new SnapshotStat { ID = "12" } }); Call(vCriteria, "ucCriteriaTimeChart1_OnSelectionChanged", null, EventArgs.Empty); });
        Until(() => Field<Control>(vCriteria, "btnCollect").Enabled);
        Click(vCriteria, "btnCollect_Click");
        // The collection counts as finished when the set is in SCPlanFilled, has statements, and
        // ConcurrentHit reports no CheckCollect still running for this set ID.
        Until(() => Current.State == SetState.SCPlanFilled && Current.SQLs != null && Current.SQLs.Count > 0
            && !(bool)Call(Page<ucAIMSQLCollectMidUI>("FAIMSQLCollectMidUI"), "ConcurrentHit", Current.ID, Processing.CheckCollect));  // the collection has ended
        // Only the statement of yesterday's period is collected; today's CLERK query must be
        // absent.
        Assert.Equal(new[] { "SELECT ENAME FROM EMP WHERE SAL > 2500" }, Current.SQLs.Select(q => q.SQLText).ToArray());
    }

    [Fact]
    public void J9j_A_PA_sets_criteria_shown_again_keep_its_day_and_database()
    {
        // J9i's set after its collection; the user views its criteria again.
        ucAIMSQLCollectMidUI vCollect = Page<ucAIMSQLCollectMidUI>("FAIMSQLCollectMidUI");
        // The collect page is navigated to its Collect view before its Criteria handler runs.
        OnUI(() => Call(vCollect, "Navigate", AIMControl.Collect));
        Click(vCollect, "btnCriteria_Click");
        ucCriteriaInputMidUI vCriteria = Page<ucCriteriaInputMidUI>("FCriteriaInputMidUI");
        // The criteria page must show the PA database BAKEDB and yesterday as the chart date, both
        // restored from the criteria saved by the collection.
        Until(() => vCriteria.Visible && Field<ucCriteriaPA>(vCriteria, "ucCriteriaPA1").GetPADBValue == "BAKEDB"
            && Field<ucWorkloadChartTimeslot>(vCriteria, "ucCriteriaTimeChart1").Date.DateTime == DateTime.Today.AddDays(-1));
        // Home again: no set is open while the engine is driven from outside the module (OracleSourceTests, same process).
        Click(Page<object>("ucAIMSessionTab"), "ucTabControl_HomeButtonClick");
    }
}
