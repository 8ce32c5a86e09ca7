// Stand-in for DevExpress.XtraGrid.Views.Grid.Customization.CustomizationForm (DevExpress, not served): a small form
// listing the view's hidden columns; double-clicking one shows it again.
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.Customization
{
    public class CustomizationForm : Form
    {
        public CustomizationForm(GridView view)
        {
            Text = "Customization";
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            var list = new ListBox { Dock = DockStyle.Fill };
            foreach (GridColumn c in view.Columns.Where(c => !c.Visible && c.OptionsColumn.ShowInCustomizationForm)) list.Items.Add(c);
            list.DoubleClick += (s, e) =>
            {
                if (list.SelectedItem is GridColumn c) { c.Visible = true; list.Items.Remove(c); }
            };
            Controls.Add(list);
        }
    }
}
