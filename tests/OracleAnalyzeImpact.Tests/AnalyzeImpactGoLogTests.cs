using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZenmeMex.Common.Business;
using ZenmeMex.Oracle.AnalyzeImpact;

/// <summary>Analyze Impact: a new analysis collected after Go Log on another.</summary>
public partial class AnalyzeImpactJobTests
{
    /// <summary>Home, Idx Impact with an index, Manual input of one statement, Collect; returns once the collection has ended
    /// (or, when asked, goes Home in the same step as Collect and returns at once).</summary>
    static ucAIMSQLCollectMidUI CollectNewSet(string aSQL, bool aHomeAtOnce = false)
    {
        Click(Page<object>("ucAIMSessionTab"), "ucTabControl_HomeButtonClick");
        ucAIMHomeMidUI vHome = Page<ucAIMHomeMidUI>("ucAIMDesc");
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
        OnUI(() => Page<ucAIMChooseSource>("ucAIMChooseSourcePage").Controls.Find("btnManual", true).OfType<Button>().Single().PerformClick());
        ucCriteriaInputMidUI vCriteria = Page<ucCriteriaInputMidUI>("FCriteriaInputMidUI");
        ucManualInputMidUI vManual = OnUI(() => Field<ucManualInputMidUI>(vCriteria, "ucManualInput1"));
        Until(() => vCriteria.Visible && vManual.Visible);
        OnUI(() => Clipboard.SetText(aSQL));
        ScanThrough(() => Call(vManual, "ucManualInputUI1_OnClickPasteFromClipboard", null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null)));
        Until(() => Field<Control>(vCriteria, "btnCollect").Enabled);
        if (aHomeAtOnce)
        {
            OnUI(() => { Call(vCriteria, "btnCollect_Click", null, System.EventArgs.Empty); Call(Page<object>("ucAIMSessionTab"), "ucTabControl_HomeButtonClick", null, System.EventArgs.Empty); });
            return null;
        }
        Click(vCriteria, "btnCollect_Click");
        ucAIMSQLCollectMidUI vCollect = Page<ucAIMSQLCollectMidUI>("FAIMSQLCollectMidUI");
        PropertyInfo vBusy = typeof(BaseController).GetProperty("IsAnyJobInProcessing_BaseController", BindingFlags.Instance | BindingFlags.NonPublic);
        Until(() => Current.State == SetState.SCPlanFilled && !(bool)Call(vCollect, "ConcurrentHit", Current.ID, Processing.CheckCollect) && !(bool)vBusy.GetValue(AIMController.GetInstance(null)));
        return vCollect;
    }

    [Fact]
    public void J9l_A_set_left_for_Home_as_its_Collect_is_clicked_is_not_busy_once_its_collect_and_load_have_ended()
    {
        // Its collect page, shown and left at once, had asked for its statements; that load ends with another page shown.
        CollectNewSet("SELECT ename FROM emp WHERE job = 'ANALYST'", true);
        // Then no set is busy, so New on Home and another set's Collect are not refused.
        PropertyInfo vBusy = typeof(BaseController).GetProperty("IsAnyJobInProcessing_BaseController", BindingFlags.Instance | BindingFlags.NonPublic);
        Until(() => !(bool)vBusy.GetValue(AIMController.GetInstance(null)) && Call(Page<ucAIMHomeMidUI>("ucAIMDesc"), "CheckOtherActiveSet", "-1") == null);
    }

    [Fact]
    public void J9w_Collect_on_a_new_set_after_Go_Log_on_another_ends_on_the_collected_page()
    {
        // A set collected and analysed, its result's Go Log clicked: its log shows in the result page's Log tab.
        ucAIMSQLCollectMidUI vCollect = CollectNewSet("SELECT ename FROM emp WHERE job = 'CLERK'");
        Until(() => Field<Control>(vCollect, "btnAnalyze").Enabled);
        Click(vCollect, "btnAnalyze_Click");
        ucAIMImpactDetailMidUI vDetail = Page<ucAIMImpactDetailMidUI>("FAIMImpactDetailMidUI");
        // (Its last replies reach the pages before the user goes on.)
        PropertyInfo vBusy = typeof(BaseController).GetProperty("IsAnyJobInProcessing_BaseController", BindingFlags.Instance | BindingFlags.NonPublic);
        Until(() => vDetail.Visible && Current.State == SetState.AIAnalyzed && !(bool)vBusy.GetValue(AIMController.GetInstance(null)));
        OnUI(() => Call(Field<ucAIMImpactDetailsSummary>(vDetail, "ucAIMImpactDetailsSummary1"), "hypViewLog_OpenLink", null, new DevExpress.XtraEditors.Controls.OpenLinkEventArgs(null)));
        ucAIMImpactProgressMidUI vLog = Page<ucAIMImpactProgressMidUI>("FImpactProgressMidUI");
        Until(() => vDetail.Visible && vLog.Visible);
        // Then a new set's Collect: its collected statements are shown, with Analyze, and the log page is not.
        vCollect = CollectNewSet("SELECT ename FROM emp WHERE job = 'MANAGER'");
        Until(() => vCollect.Visible && Field<Control>(vCollect, "btnAnalyze").Enabled);
        Assert.False(OnUI(() => vLog.Visible));
    }
}
