// Stand-in for DevExpress.XtraEditors.LookUpEdit (DevExpress, not served): a lookup whose drop-down lists the data
// source's rows (the lookup columns' values, or the display member).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : LookUpEditBase
    {
        public LookUpEdit() : this(null) { }
        internal LookUpEdit(RepositoryItem properties) : base(properties) { }

        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)PropertiesCore; } }
        public override string EditorTypeName { get { return "LookUpEdit"; } }
        protected internal override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }

        /// <summary>Index of the edit value's row in the data source, or -1.</summary>
        public int ItemIndex
        {
            get { IList rows = Properties.Rows; return rows == null ? -1 : rows.IndexOf(GetSelectedDataRow()); }
            set { IList rows = Properties.Rows; EditValue = rows != null && value >= 0 && value < rows.Count ? Properties.Field(rows[value], Properties.ValueMember) : null; }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupListForm(this, () =>
            {
                var items = new List<KeyValuePair<string, object>>();
                IList rows = Properties.Rows;
                if (rows == null) return items;
                List<LookUpColumnInfo> cols = Properties.Columns.Where(c => c.Visible).ToList();
                foreach (object r in rows)
                {
                    // This stub joins the visible columns into one text line with two spaces, so
                    // Caption and Width go unused; DevExpress shows the columns as a grid with
                    // headers.
                    string text = cols.Count == 0 ? Properties.Field(r, Properties.DisplayMember)?.ToString()
                        : string.Join("  ", cols.Select(c => Properties.Field(r, c.FieldName)?.ToString()));
                    items.Add(new KeyValuePair<string, object>(text, Properties.Field(r, Properties.ValueMember)));
                }
                return items;
            });
        }
    }
}
