// Stand-in for DevExpress.XtraEditors.LookUpEditBase (DevExpress, not served): a popup editor whose value is a row's
// ValueMember and whose text is its DisplayMember.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEditBase : PopupBaseEdit
    {
        public LookUpEditBase() : this(null) { }
        internal LookUpEditBase(RepositoryItem properties) : base(properties) { PropertiesCore.PropertiesChanged += (s, e) => { if (!IsDisposed) ShowValue(); }; }

        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)PropertiesCore; } }
        internal override bool ReadOnlyByStyle { get { return true; } }

        /// <summary>The data source row of the edit value, or null.</summary>
        public object GetSelectedDataRow() { return Properties.GetDataSourceRowByKeyValue(EditValue); }
    }
}
