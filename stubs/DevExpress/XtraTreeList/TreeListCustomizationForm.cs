// Stand-in for DevExpress.XtraTreeList.TreeListCustomizationForm (DevExpress, not served): a small form listing the
// tree's hidden columns; double-clicking one shows it again.
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    public class TreeListCustomizationForm : Form
    {
        public TreeListCustomizationForm(TreeList tree)
        {
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            var list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Caption" };
            foreach (TreeListColumn c in tree.Columns.Where(c => !c.Visible && c.OptionsColumn.ShowInCustomizationForm)) list.Items.Add(c);
            list.DoubleClick += (s, e) => { if (list.SelectedItem is TreeListColumn c) { c.Visible = true; list.Items.Remove(c); } };
            Controls.Add(list);
        }
    }
}
