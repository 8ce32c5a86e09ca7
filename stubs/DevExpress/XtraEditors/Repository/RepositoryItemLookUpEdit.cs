// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit (DevExpress, not served): lookup settings and
// the columns its drop-down list shows.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ImmediatePopup { get; set; }
        public bool ShowLines { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public int DropDownRows { get; set; } = 7;
        public int SortColumnIndex { get; set; }
        public DevExpress.Utils.AppearanceObject AppearanceDropDownHeader { get; } = new DevExpress.Utils.AppearanceObject();

        /// <summary>Takes up a new DataSource at once: the owning editor shows its value from the new rows.</summary>
        public void ForceInitialize() { RaisePropertiesChanged(); }

        protected internal override Control CreateEditor() { return new LookUpEdit(this); }

        /// <summary>Adds a column for each field of the data source's rows.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            if (Rows != null)
                foreach (PropertyDescriptor p in ListBindingHelper.GetListItemProperties(Rows)) Columns.Add(new LookUpColumnInfo(p.Name, p.DisplayName));
        }
    }
}
