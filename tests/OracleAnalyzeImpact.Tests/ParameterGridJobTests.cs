using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ZenmeMex.Oracle.AnalyzeImpact;

/// <summary>Para Change's parameter grid, after the jobs of AnalyzeImpactJobTests, in the module they started.</summary>
public partial class AnalyzeImpactJobTests
{
    /// <summary>Types a row into the grid's new row cell by cell, as a user does, and leaves the row.</summary>
    static void TypeRow(DataGridView aGrid, params string[] aValues)
    {
        OnUI(() =>
        {
            int vRow = aGrid.NewRowIndex;
            for (int c = 0; c < aValues.Length; c++)
                Edit(aGrid, vRow, c, aValues[c]);
            aGrid.CurrentCell = aGrid[0, aGrid.NewRowIndex];
        });
    }

    static void Edit(DataGridView aGrid, int aRow, int aColumn, string aText)
    {
        aGrid.CurrentCell = aGrid[aColumn, aRow];
        aGrid.BeginEdit(true);
        aGrid.EditingControl.Text = aText;
        aGrid.NotifyCurrentCellDirty(true);
        aGrid.EndEdit();
    }

    [Fact]
    public void J9_A_parameter_grid_typed_sorted_and_edited_keeps_its_rows_and_sends_them_when_the_pages_change()
    {
        Click(Page<object>("ucAIMSessionTab"), "ucTabControl_HomeButtonClick");
        Click(Page<ucAIMHomeMidUI>("ucAIMDesc"), "btnParaChange_Click");
        ucAIMAdviseMidUI vAdvise = Page<ucAIMAdviseMidUI>("FAIMAdviseMidUI");
        var vPage = OnUI(() => Field<ucAIMAdviseParaDetailsMidUI>(vAdvise, "ucAIMAdviseParaDetailsMidUI1"));
        DataGridView vGrid = OnUI(() => Field<DataGridView>(vPage, "FGrid"));
        OnUI(() =>
        {
            var vChooser = Field<ZenmeMex.Oracle.Common.ucChooseConnection>(vPage, "FConnection");
            vChooser.lkpConnection.EditValue = vChooser.EnsureMatch(Validation);
        });
        TypeRow(vGrid, "optimizer_index_cost_adj", "40");
        TypeRow(vGrid, "optimizer_index_caching", "20");
        // Sorted by value, the first row typed is the second; its value is changed.
        OnUI(() => vGrid.Sort(vGrid.Columns["Value"], ListSortDirection.Ascending));
        OnUI(() => Edit(vGrid, 1, 1, "50"));
        // The next pages are shown (Mono rebinds the grids of a page whose binding context changes).
        Until(() => Field<Control>(vAdvise, "btnSQL").Enabled);
        Click(vAdvise, "btnSQL_Click");
        Until(() => Page<ucAIMChooseSource>("ucAIMChooseSourcePage").Visible);
        OnUI(() => Page<ucAIMChooseSource>("ucAIMChooseSourcePage").Controls.Find("btnManual", true).OfType<Button>().Single().PerformClick());
        Until(() => Page<ucCriteriaInputMidUI>("FCriteriaInputMidUI").Visible);
        Assert.Equal(new[] { "optimizer_index_caching=20", "optimizer_index_cost_adj=50" },
            OnUI(() => vGrid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value).ToArray()));
        Assert.Equal(new[] { "optimizer_index_caching=20", "optimizer_index_cost_adj=50" }, Current.SessionParametersNew.Select(p => p.Name + "=" + p.Value).OrderBy(p => p).ToArray());
        Assert.Equal("SCOTT@standin", Current.ValidateSQLConnProfile);
    }
}
