/*
 * Two tests go on from the ordered job run: each collects a new indexing set through
 * CollectNewSet, analyses it, and waits until the set is analysed, its detail page shows and the
 * controller has no job in processing. The first then opens the summary's Go Log link and reads
 * the rows of the log grid in display order. The second opens the No Change link and follows that
 * list's single row to the statement's page. Both use the helpers and the UI thread set up by
 * AnalyzeImpactJobTests' static constructor.
 */
using System.Linq;
using System.Reflection;
using Xunit;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.AnalyzeImpact;
using ZenmeMex.SQLWorkload;

/// <summary>Analyze Impact: an analysed set's Go Log lists its analysis's log; its No Change link lists the statements left out of the impact.</summary>
public partial class AnalyzeImpactJobTests
{
    /// <summary>
    /// Its name sorts after J9w and before J9z, so AIMJobOrder runs it between them.
    /// </summary>
    [Fact]
    public void J9x_Go_Log_of_an_analysed_set_lists_its_connection_analysis_and_end()
    {
        ucAIMSQLCollectMidUI vCollect = CollectNewSet("SELECT ename FROM emp WHERE job = 'ANALYST'");
        Until(() => Field<System.Windows.Forms.Control>(vCollect, "btnAnalyze").Enabled);
        Click(vCollect, "btnAnalyze_Click");
        ucAIMImpactDetailMidUI vDetail = Page<ucAIMImpactDetailMidUI>("FAIMImpactDetailMidUI");
        // As in J5, waiting on the busy flag as well as the state lets the analysis's last replies
        // reach the pages before the log link is used.
        PropertyInfo vBusy = typeof(BaseController).GetProperty("IsAnyJobInProcessing_BaseController", BindingFlags.Instance | BindingFlags.NonPublic);
        Until(() => vDetail.Visible && Current.State == SetState.AIAnalyzed && !(bool)vBusy.GetValue(AIMController.GetInstance(null)));
        OnUI(() => Call(Field<ucAIMImpactDetailsSummary>(vDetail, "ucAIMImpactDetailsSummary1"), "hypViewLog_OpenLink", null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null)));
        ucAIMImpactProgressMidUI vLog = Page<ucAIMImpactProgressMidUI>("FImpactProgressMidUI");
        Until(() => vLog.Visible);
        // Its grid lists the connection to the validation database, the statement analysed and the end, each done.
        var vGrid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(vLog, "gridViewLog");
        // Until already runs its condition on the UI thread, so this inner OnUI calls its function
        // directly there.
        Until(() => OnUI(() => vGrid.DataRowCount) == 3);
        // The rows are taken in grid order, so the type sequence below is checked in the order the
        // log shows them.
        AnalyzeLog[] vRows = OnUI(() => Enumerable.Range(0, vGrid.DataRowCount).Select(r => (AnalyzeLog)vGrid.GetRow(r)).ToArray());
        Assert.Equal(new[] { AnalyzeLogType.Connect, AnalyzeLogType.Message, AnalyzeLogType.Message }, vRows.Select(l => l.Type).ToArray());
        Assert.All(vRows, l => Assert.Equal(AnalyzeLogStatus.Done, l.Status));
        // The second row is the analysis message; with one statement collected its header starts
        // with a count of 1.
        Assert.StartsWith("1 SQL analyzed", vRows[1].MessageHeader);
    }

    [Fact]
    public void J9z_No_Change_lists_the_analysed_statement_that_the_index_leaves_unchanged()
    {
        // Two statements in one paste; the index CollectNewSet adds is on JOB, so only the first
        // one filters on it.
        ucAIMSQLCollectMidUI vCollect = CollectNewSet("SELECT ename FROM emp WHERE job = 'CLERK'; SELECT ename FROM emp WHERE deptno = 10");
        Until(() => Field<System.Windows.Forms.Control>(vCollect, "btnAnalyze").Enabled);
        Click(vCollect, "btnAnalyze_Click");
        ucAIMImpactDetailMidUI vDetail = Page<ucAIMImpactDetailMidUI>("FAIMImpactDetailMidUI");
        PropertyInfo vBusy = typeof(BaseController).GetProperty("IsAnyJobInProcessing_BaseController", BindingFlags.Instance | BindingFlags.NonPublic);
        Until(() => vDetail.Visible && Current.State == SetState.AIAnalyzed && !(bool)vBusy.GetValue(AIMController.GetInstance(null)));
        // The No Change link sits on the summary info control nested in the summary page.
        OnUI(() => Call(Field<ucImpactSummaryInfo>(Field<ucAIMImpactDetailsSummary>(vDetail, "ucAIMImpactDetailsSummary1"), "ucImpactSummaryInfo1"), "hypNoChange_OpenLink", null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null)));
        var vGrid = OnUI(() => Field<ZenmeMex.Oracle.SQLWorkload.ucImpactedSQLGrid>(Field<ucAIMImpactDetailListOfSQLMidUI>(vDetail, "ucAIMImpactDetailListOfSQLMidUICostOnly"), "ucImpactedSQLGrid1"));
        // The statement on DEPTNO, which the index on JOB leaves as it was, is the list's one row.
        Until(() => vGrid.Visible && vGrid.GridView.RowCount == 1 && ((ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL)vGrid.GetRow(0)).SQLText.Contains("deptno"));
        // Its page shows its one plan, as a statement the analysis did not affect.
        OnUI(() => { vGrid.GridView.FocusedRowHandle = 0; Call(Field<ucAIMImpactDetailListOfSQLMidUI>(vDetail, "ucAIMImpactDetailListOfSQLMidUICostOnly"), "NaviageToSQLDetail", 0, vGrid.GrdColSQLName); });
        ucAIMImpactDetailSQLMidUI vSQLPage = OnUI(() => Field<ucAIMImpactDetailSQLMidUI>(vDetail, "ucAIMImpactDetailSQLMidUI1"));
        // Only Panel1 visible means the page shows the single plan and not a second one to
        // compare.
        Until(() => vSQLPage.Visible && Field<DevExpress.XtraEditors.SplitContainerControl>(vSQLPage, "splitContainerControl1").PanelVisibility == DevExpress.XtraEditors.SplitPanelVisibility.Panel1);
    }
}
