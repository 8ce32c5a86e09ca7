// Stand-in for DevExpress.XtraEditors.Container.EditorContainer (DevExpress, not served): a control that edits cells
// with in-place editors made from its repository items.
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Container
{
    public class EditorContainer : Control
    {
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
    }
}
