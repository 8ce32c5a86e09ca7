/*
 * Checks moving between a set's pages and Home, deleting a set from Home, and reading the engine's
 * running-commands XML. The first two tests drive the shared module through OnUI and reach its
 * pages with Page by field name. The parsing test calls UIAXML.ReadRunningCommands directly and
 * needs no UI.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.UIA;
using static UIAStart;

/// <summary>
/// Moving between a set's pages and Home, and deleting sets on Home, through the module the SQL Server start opens. In
/// the job tests' collection, as both drive the one module; each test leaves the module on Home.
/// </summary>
[Collection("Test collection for UIAJobTests")]
public class UIAHomeTests
{
    static ucUIAMainMidUI MainMid { get { return Field<ucUIAMainMidUI>(UIA, "ucUIAMainMidUI1"); } }
    /// <summary>
    /// Reads the control that MainMid holds in the field named aField, on the UI thread.
    /// </summary>
    static T Page<T>(string aField) { return OnUI(() => Field<T>(MainMid, aField)); }
    static void Show(UIAControl aPage) { OnUI(() => UIA.ExecuteInUI(new TCommandWithCallerID(UIToUI.ShowUI, UIAControl.MainMid), aPage)); }

    [Fact]
    public void The_set_header_stays_visible_when_a_page_is_shown_and_its_Home_button_goes_back()
    {
        ucUIASetTabHeadMidUI vHead = Page<ucUIASetTabHeadMidUI>("ucUIASetTabMidUI1");
        Show(UIAControl.ChooseSource);
        Assert.True(OnUI(() => vHead.Visible && Page<ucUIAChooseSource>("ucUIAChooseSource1").Visible));
        // Single throws unless the header has exactly one FlowLayoutPanel and exactly one button
        // tagged UIATab.Home, so a duplicate Home button would fail here.
        OnUI(() => { vHead.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<SimpleButton>().Single(b => (UIATab)b.Tag == UIATab.Home).PerformClick(); return 0; });
        Assert.True(OnUI(() => Page<ucUIAHomeMidUI>("ucUIADesc").Visible));
    }

    [Fact]
    public void Delete_on_Home_deletes_the_sets_selected_in_the_engine_and_in_both_lists()
    {
        ucUIAHomeMidUI vHome = Page<ucUIAHomeMidUI>("ucUIADesc");
        ucUIASetTabHeadMidUI vHead = Page<ucUIASetTabHeadMidUI>("ucUIASetTabMidUI1");
        Set vNew = OnUI(() => vHome.NewSet());
        Show(UIAControl.Desc);
        OnUI(() => { vHome.SetList.List.ClearSelected(); vHome.SetList.List.SelectedItem = vHome.SetList.Find(vNew.ID); vHome.btnDelete.PerformClick(); return 0; });
        // The ?? yields null only when neither Home's list nor the header's list still finds the
        // set, so this one assertion covers both lists.
        Assert.Null(OnUI(() => vHome.SetList.Find(vNew.ID) ?? vHead.SetList.Find(vNew.ID)));
        // The engine's set list no longer holds it.
        OnUI(() => { vHome.LoadPageContent(); return 0; });
        Assert.Null(OnUI(() => vHome.SetList.Find(vNew.ID)));
    }

    [Fact]
    public void Every_running_command_the_engine_reports_is_read_with_its_request_type_and_set()
    {
        List<string> vRequests, vCommands, vSets;
        List<UIACommand> vTypes;
        // Three Commands spread over two XML elements: one under RequestId 1 and two under
        // RequestId 2.
        UIAXML.ReadRunningCommands("<Commands><XML RequestId=\"1\"><Command Name=\"" + UIAString.From(UIACommand.StartIndex) + "\"><Set id=\"A\"/></Command></XML>"
            + "<XML RequestId=\"2\"><Command Name=\"" + UIAString.From(UIACommand.Scan) + "\"><Set id=\"B\"/></Command>"
            + "<Command Name=\"" + UIAString.From(UIACommand.GetSOSSEGraph) + "\"><Set id=\"C\"/></Command></XML></Commands>",
            out vRequests, out vTypes, out vCommands, out vSets);
        // Each command gets the RequestId of the XML element around it, so the second element's
        // two commands both yield "2".
        Assert.Equal(new[] { "1", "2", "2" }, vRequests);
        Assert.Equal(new List<UIACommand> { UIACommand.StartIndex, UIACommand.Scan, UIACommand.GetSOSSEGraph }, vTypes);
        Assert.Equal(new[] { "A", "B", "C" }, vSets);
    }
}
