// Stand-in for DevExpress.XtraGrid.Columns.GridColumnCollection (DevExpress, not served): the columns of a view, by
// index, field name or name.
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView FView;

        public GridColumnCollection(ColumnView view) { FView = view; }

        public ColumnView View { get { return FView; } }

        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName); } }

        public GridColumn ColumnByFieldName(string fieldName) { return this.FirstOrDefault(c => c.FieldName == fieldName); }
        public GridColumn ColumnByName(string name) { return this.FirstOrDefault(c => c.Name == name); }

        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }

        public GridColumn AddField(string fieldName)
        {
            GridColumn c = FView.CreateColumn();
            c.FieldName = fieldName;
            c.Name = "col" + fieldName;
            Add(c);
            return c;
        }

        public GridColumn AddVisible(string fieldName, string caption)
        {
            GridColumn c = AddField(fieldName);
            c.Caption = caption;
            c.Visible = true;
            return c;
        }

        public GridColumn AddVisible(string fieldName) { return AddVisible(fieldName, fieldName); }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            FView.OnColumnAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            GridColumn c = this[index];
            base.RemoveItem(index);
            FView.OnColumnRemoved(c);
        }

        protected override void ClearItems()
        {
            foreach (GridColumn c in this.ToList()) FView.OnColumnRemoved(c);
            base.ClearItems();
        }
    }
}
