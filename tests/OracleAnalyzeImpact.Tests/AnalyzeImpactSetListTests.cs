using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.AnalyzeImpact;
using ZenmeMex.SQLSvr.Common;

/// <summary>
/// Analyze Impact's jobs that go on from the ones before: an analysis that drops a table's index and adds another, and
/// the Open Analysis list of the analyses the engine holds.
/// </summary>
public partial class AnalyzeImpactJobTests
{
    static string DroppingSetID;

    [Fact]
    public void J9a_An_index_dropped_and_one_added_are_both_in_the_result_the_dropped_one_with_its_statement_and_DROP_INDEX()
    {
        Click(Page<object>("ucAIMSessionTab"), "ucTabControl_HomeButtonClick");
        // A user's click first takes the focus to the button (the criteria page's name box, focused in the test before, is
        // validated for its own set), then runs its handler.
        ucAIMHomeMidUI vHome = Page<ucAIMHomeMidUI>("ucAIMDesc");
        OnUI(() => Field<Control>(vHome, "btnIdxImpact").Focus());
        Click(vHome, "btnIdxImpact_Click");
        ucAIMAdviseMidUI vAdvise = Page<ucAIMAdviseMidUI>("FAIMAdviseMidUI");
        var vIndexPage = OnUI(() => Field<ucAIMAdviseIdxDetailsMidUI>(vAdvise, "ucAIMAdviseIdxDetailsMidUI1"));
        OnUI(() =>
        {
            var vChooser = Field<ZenmeMex.Oracle.Common.ucChooseConnection>(vIndexPage, "FConnection");
            vChooser.lkpConnection.EditValue = vChooser.EnsureMatch(Validation);
            Field<DataGridView>(vIndexPage, "FGrid").Rows.Add("Drop", "SCOTT", "EMP", "EMP_SAL_IX", "SAL");
            Field<DataGridView>(vIndexPage, "FGrid").Rows.Add("Add", "SCOTT", "EMP", "EMP_JOB_IX", "JOB");
        });
        Until(() => Current.AvailableIndex != null && Current.AvailableIndex.Count == 2 && Field<Control>(vAdvise, "btnSQL").Enabled);
        DroppingSetID = Current.ID;
        Click(vAdvise, "btnSQL_Click");
        Until(() => Page<ucAIMChooseSource>("ucAIMChooseSourcePage").Visible);
        OnUI(() => Page<ucAIMChooseSource>("ucAIMChooseSourcePage").Controls.Find("btnManual", true).OfType<Button>().Single().PerformClick());
        ucCriteriaInputMidUI vCriteria = Page<ucCriteriaInputMidUI>("FCriteriaInputMidUI");
        ucManualInputMidUI vManual = OnUI(() => Field<ucManualInputMidUI>(vCriteria, "ucManualInput1"));
        Until(() => vCriteria.Visible && vManual.Visible);
        OnUI(() => Clipboard.SetText("SELECT ename FROM emp WHERE sal > 1000;\nSELECT ename FROM emp WHERE job = 'CLERK';"));
        ScanThrough(() => Call(vManual, "ucManualInputUI1_OnClickPasteFromClipboard", null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null)));
        Until(() => Field<Control>(vCriteria, "btnCollect").Enabled);
        Click(vCriteria, "btnCollect_Click");
        ucAIMSQLCollectMidUI vCollect = Page<ucAIMSQLCollectMidUI>("FAIMSQLCollectMidUI");
        Until(() => vCollect.Visible && Current.State == SetState.SCPlanFilled && Field<Control>(vCollect, "btnAnalyze").Enabled);
        Click(vCollect, "btnAnalyze_Click");
        ucAIMImpactDetailMidUI vDetail = Page<ucAIMImpactDetailMidUI>("FAIMImpactDetailMidUI");
        PropertyInfo vBusy = typeof(BaseController).GetProperty("IsAnyJobInProcessing_BaseController", BindingFlags.Instance | BindingFlags.NonPublic);
        Until(() => Current.State == SetState.AIAnalyzed && !(bool)vBusy.GetValue(AIMController.GetInstance(null)));
        if (!OnUI(() => vDetail.Visible))
            Click(vCollect, "btnAnalyze_Click");
        Until(() => vDetail.Visible && Current.Impacts != null && Current.Impacts.Count > 0 && Current.Impacts[0].Indexes != null);
        // Both indexes are listed on the summary; the dropped one with the statement that filters on its column, scripted
        // as Oracle drops it; the workload's statistics are answered for the summary's chart.
        Impact vImpact = Current.Impacts[0];
        var vIndexes = ((IEnumerable<ZenmeMex.Oracle.SQLWorkload.RecommendedIndex>)vImpact.Indexes).ToDictionary(i => i.Name);
        Assert.Equal(new[] { "EMP_JOB_IX", "EMP_SAL_IX" }, vIndexes.Keys.OrderBy(k => k).ToArray());
        Assert.Equal(TIndexStatus.Dropped, vIndexes["EMP_SAL_IX"].IndexObject.IndexStatus);
        Assert.Equal("DROP INDEX SCOTT.EMP_SAL_IX;", vIndexes["EMP_SAL_IX"].IndexScript);
        Assert.StartsWith("CREATE INDEX SCOTT.EMP_JOB_IX", vIndexes["EMP_JOB_IX"].IndexScript);
        Assert.Equal(new[] { Current.SQLs.Single(q => q.SQLText.Contains("sal >")).ID }, vIndexes["EMP_SAL_IX"].SQLIDs.ToArray());
        ucAIMImpactDetailsSummary vSummary = OnUI(() => Field<ucAIMImpactDetailsSummary>(vDetail, "ucAIMImpactDetailsSummary1"));
        Until(() => Field<ZenmeMex.Oracle.Common.ucVirtualIndex>(vSummary, "ucVirtualIndex1").CurrentGridView.RowCount == 2);
        Assert.NotNull(vImpact.Stat);
    }

    [Fact]
    public void J9b_Open_Analysis_lists_the_analyses_and_Open_opens_the_chosen_one_whole()
    {
        object vTab = Page<object>("ucAIMSessionTab");
        List<string> vOpened = OnUI(() => ((BindingList<Set>)((ucAIMSetTabHeadMidUI)vTab).SetList).Select(s => s.ID).ToList());
        Click(vTab, "ucTabControl_HomeButtonClick");
        ucAIMHomeMidUI vHome = Page<ucAIMHomeMidUI>("ucAIMDesc");
        HeadButton vOpen = OnUI(() => Field<ucRecentBrowser>(vHome, "ucRecentSession").HeadButtons.Cast<HeadButton>().Single(b => b.Index == 1));
        frmOpenSessions vDialog = Modal<frmOpenSessions>(() => Call(vHome, "ucRecentSession_ButtonClick", null, new ButtonClickedEventArgs(vOpen)));
        // The engine's analyses reach the list: every one opened in this run is there.
        List<Set> vListed = OnUI(() => Field<List<Set>>(vDialog.AIMSetList, "FSetList"));
        // (The list's end, which focuses its first row, is in before the user picks a row.)
        PropertyInfo vBusy = typeof(BaseController).GetProperty("IsAnyJobInProcessing_BaseController", BindingFlags.Instance | BindingFlags.NonPublic);
        Until(() => vOpened.All(id => vListed.Any(s => s.ID == id)) && !(bool)vBusy.GetValue(AIMController.GetInstance(null)));
        OnUI(() =>
        {
            var vGrid = Field<DevExpress.XtraGrid.Views.Grid.GridView>(vDialog.AIMSetList, "gridView1");
            vGrid.FocusedRowHandle = Enumerable.Range(0, vGrid.RowCount).Single(r => ((Set)vGrid.GetRow(r)).ID == DroppingSetID);
            Call(vDialog.AIMSetList, "btnOpen_ItemClick", null, null);
        });
        // The result opens on the whole set (its criteria, its validation connection) and the window is usable again.
        Until(() => !vDialog.Visible && Current != null && Current.ID == DroppingSetID && Page<ucAIMImpactDetailMidUI>("FAIMImpactDetailMidUI").Visible);
        Assert.NotNull(Current.CollectCriteria);
        Assert.Equal(Validation, Current.ValidateSQLConnProfile);
        Assert.True(OnUI(() => Form.Enabled));
    }

    [Fact]
    public void J9c_A_statement_removed_on_the_collect_page_leaves_its_grid_and_counts_at_once()
    {
        ucAIMSQLCollectMidUI vCollect = Page<ucAIMSQLCollectMidUI>("FAIMSQLCollectMidUI");
        OnUI(() => Call(vCollect, "Navigate", AIMControl.Collect));
        var vGrid = OnUI(() => Field<DevExpress.XtraGrid.Views.Grid.GridView>(vCollect, "gridViewSQL"));
        PropertyInfo vBusy = typeof(BaseController).GetProperty("IsAnyJobInProcessing_BaseController", BindingFlags.Instance | BindingFlags.NonPublic);
        // (The loads of the set J9b opened have ended, their replies in, before the user picks a row.)
        Until(() => vCollect.Visible && vGrid.RowCount == 2 && !(bool)vBusy.GetValue(AIMController.GetInstance(null)));
        // The user picks J9a's statement on JOB, clicks Remove SQL and answers Yes.
        OnUI(() => vGrid.FocusedRowHandle = Enumerable.Range(0, 2).Single(r => ((ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL)vGrid.GetRow(r)).SQLText.Contains("job")));
        var vBox = Modal<ZenmeMex.MessageBox.frmMessageDialog>(() => Call(vCollect, "lnkRemoveSQL_OpenLink", null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null)));
        OnUI(() => ((IButtonControl)vBox.AcceptButton).PerformClick());
        Until(() => vGrid.RowCount == 1 && Current.SQLCounters.UsedSQL == 1);
        Assert.Contains("sal >", OnUI(() => ((ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL)vGrid.GetRow(0)).SQLText));
    }

    [Fact]
    public void J9d_SQL_added_on_the_collect_page_joins_its_grid_with_its_plan_and_the_counts_follow()
    {
        Click(Page<object>("ucAIMSessionTab"), "ucTabControl_HomeButtonClick");
        ucAIMHomeMidUI vHome = Page<ucAIMHomeMidUI>("ucAIMDesc");
        // A new analysis starts once no other is busy (e.g. loading in the Open Analysis list).
        Until(() => Call(vHome, "CheckOtherActiveSet", "-1") == null);
        OnUI(() => Field<Control>(vHome, "btnIdxImpact").Focus());
        Click(vHome, "btnIdxImpact_Click");
        ucAIMAdviseMidUI vAdvise = Page<ucAIMAdviseMidUI>("FAIMAdviseMidUI");
        var vIndexPage = OnUI(() => Field<ucAIMAdviseIdxDetailsMidUI>(vAdvise, "ucAIMAdviseIdxDetailsMidUI1"));
        OnUI(() =>
        {
            var vChooser = Field<ZenmeMex.Oracle.Common.ucChooseConnection>(vIndexPage, "FConnection");
            vChooser.lkpConnection.EditValue = vChooser.EnsureMatch(Validation);
            Field<DataGridView>(vIndexPage, "FGrid").Rows.Add("Add", "SCOTT", "EMP", "EMP_JOB_IX", "JOB");
        });
        Until(() => Current.AvailableIndex != null && Current.AvailableIndex.Count == 1 && Field<Control>(vAdvise, "btnSQL").Enabled);
        Click(vAdvise, "btnSQL_Click");
        Until(() => Page<ucAIMChooseSource>("ucAIMChooseSourcePage").Visible);
        OnUI(() => Page<ucAIMChooseSource>("ucAIMChooseSourcePage").Controls.Find("btnManual", true).OfType<Button>().Single().PerformClick());
        ucCriteriaInputMidUI vCriteria = Page<ucCriteriaInputMidUI>("FCriteriaInputMidUI");
        ucManualInputMidUI vManual = OnUI(() => Field<ucManualInputMidUI>(vCriteria, "ucManualInput1"));
        ucAIMSQLCollectMidUI vCollect = Page<ucAIMSQLCollectMidUI>("FAIMSQLCollectMidUI");
        var vGrid = OnUI(() => Field<DevExpress.XtraGrid.Views.Grid.GridView>(vCollect, "gridViewSQL"));
        PropertyInfo vBusy = typeof(BaseController).GetProperty("IsAnyJobInProcessing_BaseController", BindingFlags.Instance | BindingFlags.NonPublic);
        // A first collection of one statement, then the collect page's Add SQL with another.
        foreach (string vSQL in new[] { "SELECT ename FROM emp WHERE job = 'CLERK'", "UPDATE emp SET sal = 900 WHERE empno = 7369" })
        {
            if (vSQL.StartsWith("UPDATE"))
                OnUI(() => Call(vCollect, "lnkAddSQL_OpenLink", null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null)));
            Until(() => vCriteria.Visible && vManual.Visible);
            OnUI(() => Clipboard.SetText(vSQL));
            ScanThrough(() => Call(vManual, "ucManualInputUI1_OnClickPasteFromClipboard", null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null)));
            Until(() => Field<Control>(vCriteria, "btnCollect").Enabled);
            Click(vCriteria, "btnCollect_Click");
            Until(() => vCollect.Visible && Current.State == SetState.SCPlanFilled && Enumerable.Range(0, vGrid.RowCount).Any(r => ((ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL)vGrid.GetRow(r)).SQLTextShort == vSQL)
                && !(bool)Call(vCollect, "ConcurrentHit", Current.ID, Processing.CheckCollect) && !(bool)vBusy.GetValue(AIMController.GetInstance(null)));  // the collection has ended, its last replies in
        }
        // The added statement joins the first in the grid and shows its text and plan, the counts are the grid's, and each used statement's box under Include is ticked.
        Until(() => vGrid.RowCount == 2 && Current.SQLCounters.UsedSQL == 2);
        OnUI(() => vGrid.FocusedRowHandle = Enumerable.Range(0, vGrid.RowCount).Single(r => ((ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL)vGrid.GetRow(r)).SQLTextShort.StartsWith("UPDATE")));
        Until(() => Field<SQLTextEditorCtrl>(vCollect, "sqlTextEditorCtrl1").syeSQLText.Text.StartsWith("UPDATE") && Field<ucExplainPlan>(vCollect, "ucExplainPlan1_ParsedPlan").Xml.Contains("UPDATE STATEMENT"));
        var vInclude = OnUI(() => vGrid.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Single(c => c.Caption == "Include"));
        Assert.All(OnUI(() => Enumerable.Range(0, vGrid.RowCount).Select(r => vGrid.GetRowCellValue(r, vInclude)).ToList()), v => Assert.Equal(true, v));
    }

    [Fact]
    public void J9e_A_collected_statement_not_ignored_by_the_user_opens_its_Include_box_for_a_click()
    {
        ucAIMSQLCollectMidUI vCollect = Page<ucAIMSQLCollectMidUI>("FAIMSQLCollectMidUI");
        var vGrid = OnUI(() => Field<DevExpress.XtraGrid.Views.Grid.GridView>(vCollect, "gridViewSQL"));
        Until(() => vCollect.Visible && vGrid.RowCount == 2);
        // The engine reports each statement not ignored by the user: it reads as in use, and its box under Include opens.
        Assert.All(Current.SQLs.Cast<ZenmeMex.SQLSvr.SQLWorkload.WorkloadSQL>(), q => Assert.Equal(ZenmeMex.SQLWorkload.UserIgnore.InUse, q.UserIgnore));
        Assert.IsType<DevExpress.XtraEditors.CheckEdit>(OnUI(() =>
        {
            vGrid.FocusedColumn = vGrid.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Single(c => c.Caption == "Include");
            vGrid.ShowEditor();
            Control vEditor = vGrid.ActiveEditor;
            vGrid.HideEditor();
            return vEditor;
        }));
    }

    [Fact]
    public void J9f_The_index_page_keeps_every_index_of_its_analysis_when_its_grid_is_made_after_it_was_filled()
    {
        // J9d's analysis (one index added) on its index page, as the set strip's first tab shows it.
        DataGridView vGrid = OnUI(() => Field<DataGridView>(Field<ucAIMAdviseIdxDetailsMidUI>(Page<ucAIMAdviseMidUI>("FAIMAdviseMidUI"), "ucAIMAdviseIdxDetailsMidUI1"), "FGrid"));
        OnUI(() => Call(Page<ucAIMSQLCollectMidUI>("FAIMSQLCollectMidUI"), "Navigate", AIMControl.Process));
        Until(() => vGrid.Visible && vGrid.Rows.Count == 2);
        // Its handle made again, as when the page is first shown after being filled: Mono removes and re-adds the new row.
        OnUI(() => Call(vGrid, "RecreateHandle"));
        Assert.Equal(new[] { "EMP_JOB_IX" }, Current.AvailableIndex.Select(i => i.Name).ToArray());
    }

    [Fact]
    public void J9g_An_analysis_opened_from_Recent_after_another_shows_its_own_criteria()
    {
        // J9d's analysis is open; the user goes Home, opens J9a's from Recent and views its criteria.
        Click(Page<object>("ucAIMSessionTab"), "ucTabControl_HomeButtonClick");
        ucAIMHomeMidUI vHome = Page<ucAIMHomeMidUI>("ucAIMDesc");
        OnUI(() => Call(vHome, "ucRecentSession_RecentItemClicked", null, new RecentItemClickedEventArgs(Field<List<Set>>(vHome, "FRecentSetList").Single(s => s.ID == DroppingSetID))));
        ucAIMSQLCollectMidUI vCollect = Page<ucAIMSQLCollectMidUI>("FAIMSQLCollectMidUI");
        OnUI(() => Call(vCollect, "Navigate", AIMControl.Collect));
        Click(vCollect, "btnCriteria_Click");
        ucCriteriaInputMidUI vCriteria = Page<ucCriteriaInputMidUI>("FCriteriaInputMidUI");
        Until(() => vCriteria.Visible);
        Assert.Equal(Current.Name, OnUI(() => Field<Control>(vCriteria, "textEditWorkloadName").Text));
        Assert.Contains(OnUI(() => Field<ucManualInputMidUI>(vCriteria, "ucManualInput1").ScannedSQLs.ToList()), q => q.SQLText.Contains("sal > 1000"));
    }

    [Fact]
    public void J9h_Add_SQL_of_an_SGA_set_collects_another_schemas_statements_and_the_set_keeps_its_own_criteria()
    {
        // The SGA holds a statement of SCOTT's and one of HR's.
        foreach (var vRun in new[] { new[] { "SCOTT", "tiger", "CREATE USER HR IDENTIFIED BY hr", "SELECT ENAME FROM EMP WHERE DEPTNO = 10" }, new[] { "HR", "hr", "CREATE TABLE JOBS(JOB_ID INTEGER PRIMARY KEY, MIN_SAL INTEGER)", "SELECT JOB_ID FROM JOBS WHERE MIN_SAL > 10" } })
            using (var vDB = new System.Data.OracleClient.OracleConnection("Data Source=standin;User ID=" + vRun[0] + ";Password=" + vRun[1]))
            {
                vDB.Open();
                foreach (string vSQL in vRun.Skip(2)) new System.Data.OracleClient.OracleCommand(vSQL, vDB).ExecuteNonQuery();
            }
        Click(Page<object>("ucAIMSessionTab"), "ucTabControl_HomeButtonClick");
        ucAIMHomeMidUI vHome = Page<ucAIMHomeMidUI>("ucAIMDesc");
        // A new analysis starts once no other is busy (e.g. loading in the Open Analysis list).
        Until(() => Call(vHome, "CheckOtherActiveSet", "-1") == null);
        OnUI(() => Field<Control>(vHome, "btnIdxImpact").Focus());
        Click(vHome, "btnIdxImpact_Click");
        ucAIMAdviseMidUI vAdvise = Page<ucAIMAdviseMidUI>("FAIMAdviseMidUI");
        OnUI(() =>
        {
            var vIndexPage = Field<ucAIMAdviseIdxDetailsMidUI>(vAdvise, "ucAIMAdviseIdxDetailsMidUI1");
            var vChooser = Field<ZenmeMex.Oracle.Common.ucChooseConnection>(vIndexPage, "FConnection");
            vChooser.lkpConnection.EditValue = vChooser.EnsureMatch(Validation);
            Field<DataGridView>(vIndexPage, "FGrid").Rows.Add("Add", "SCOTT", "EMP", "EMP_JOB_IX", "JOB");
        });
        Until(() => Current.AvailableIndex != null && Current.AvailableIndex.Count == 1 && Field<Control>(vAdvise, "btnSQL").Enabled);
        Click(vAdvise, "btnSQL_Click");
        Until(() => Page<ucAIMChooseSource>("ucAIMChooseSourcePage").Visible);
        OnUI(() => Page<ucAIMChooseSource>("ucAIMChooseSourcePage").Controls.Find("btnSGA", true).OfType<Button>().Single().PerformClick());
        ucCriteriaInputMidUI vCriteria = Page<ucCriteriaInputMidUI>("FCriteriaInputMidUI");
        ucAIMSQLCollectMidUI vCollect = Page<ucAIMSQLCollectMidUI>("FAIMSQLCollectMidUI");
        var vChart = OnUI(() => Field<ZenmeMex.SQLWorkload.ucWorkloadChartItem>(vCriteria, "ucCriteriaItemChart1"));
        var vGrid = OnUI(() => Field<DevExpress.XtraGrid.Views.Grid.GridView>(vCollect, "gridViewSQL"));
        PropertyInfo vBusy = typeof(BaseController).GetProperty("IsAnyJobInProcessing_BaseController", BindingFlags.Instance | BindingFlags.NonPublic);
        // SCOTT's bar picked and collected; then Add SQL from the collect page, HR's bar picked and collected.
        int vOwn = 0;
        foreach (string vSchema in new[] { "SCOTT", "HR" })
        {
            if (vSchema == "HR")
                OnUI(() => Call(vCollect, "lnkAddSQL_OpenLink", null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null)));
            Until(() => vCriteria.Visible && vChart.HasData());
            OnUI(() => { vChart.SetSelectedData(vSchema); Call(vCriteria, "ucCriteriaItemChart1_OnSelectionChanged", null, System.EventArgs.Empty); });
            Until(() => Field<Control>(vCriteria, "btnCollect").Enabled);
            Click(vCriteria, "btnCollect_Click");
            Until(() => vCollect.Visible && Current.State == SetState.SCPlanFilled && Current.SQLs != null && Current.SQLs.Any(q => q.SQLText.Contains(vSchema == "HR" ? "JOBS" : "EMP"))
                && !(bool)Call(vCollect, "ConcurrentHit", Current.ID, Processing.CheckCollect) && !(bool)vBusy.GetValue(AIMController.GetInstance(null)));  // the collection has ended, its last replies in
            vOwn = vOwn == 0 ? Current.SQLs.Count : vOwn;
        }
        // HR's statement joins the grid and the counts; the set's criteria stay its own (SCOTT's).
        Until(() => vGrid.RowCount == vOwn + 1 && Current.SQLCounters.UsedSQL == vOwn + 1);
        Assert.Equal("SCOTT", Current.CollectCriteria.SQLSchema);
    }
}
