// Stand-in for DevExpress.Xpf.Grid.GridControl: an ItemsControl over its rows with columns and a view; row handles
// are list indexes; unbound column values come through CustomUnboundColumnData; the column layout saves to XML.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;

namespace DevExpress.Xpf.Grid
{
    public class GridControl : ItemsControl
    {
        public const int InvalidRowHandle = int.MinValue;

        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

        public TableView View { get; set; }

        public event EventHandler<GridColumnDataEventArgs> CustomUnboundColumnData;

        private IList Rows { get { return ItemsSource as IList ?? Items; } }

        public int VisibleRowCount { get { return Rows.Count; } }

        /// <summary>
        /// Here a row handle always equals its list index, even when rows are sorted or grouped. In
        /// the real grid the two differ.
        /// </summary>
        public int GetRowHandleByListIndex(int aListIndex)
        {
            return aListIndex >= 0 && aListIndex < Rows.Count ? aListIndex : InvalidRowHandle;
        }

        public bool IsValidRowHandle(int aRowHandle)
        {
            return aRowHandle >= 0 && aRowHandle < Rows.Count;
        }

        public object GetRow(int aRowHandle)
        {
            return IsValidRowHandle(aRowHandle) ? Rows[aRowHandle] : null;
        }

        /// <summary>
        /// Every item is refreshed and aRowHandle is ignored. The real grid refreshes just that
        /// row.
        /// </summary>
        public void RefreshRow(int aRowHandle)
        {
            Items.Refresh();
        }

        public void RefreshData()
        {
            Items.Refresh();
        }

        internal object GetFieldValue(object aRow, string aFieldName)
        {
            var lProperty = aRow == null ? null : aRow.GetType().GetProperty(aFieldName);
            return lProperty == null ? null : lProperty.GetValue(aRow, null);
        }

        /// <summary>The focused row's value in the view's focused column (bound or unbound).</summary>
        public object GetFocusedValue()
        {
            if (View == null || View.FocusedColumn == null || !IsValidRowHandle(View.FocusedRowHandle)) return null;
            var lColumn = View.FocusedColumn;
            var lArgs = new GridColumnDataEventArgs(this, lColumn, View.FocusedRowHandle, true, null);
            var lRow = GetRow(View.FocusedRowHandle);
            if (lRow != null && lRow.GetType().GetProperty(lColumn.FieldName ?? string.Empty) != null) return GetFieldValue(lRow, lColumn.FieldName);
            CustomUnboundColumnData?.Invoke(this, lArgs);
            return lArgs.Value;
        }

        /// <summary>
        /// Only FieldName, Width, Visible and VisibleIndex are saved. The real grid's layout holds
        /// more, such as sorting and grouping.
        /// </summary>
        public void SaveLayoutToXml(string aPath)
        {
            new XElement("Layout", Columns.Select(c => new XElement("Column", new XAttribute("FieldName", c.FieldName ?? string.Empty),
                new XAttribute("Width", c.Width), new XAttribute("Visible", c.Visible), new XAttribute("VisibleIndex", c.VisibleIndex))))
                .Save(aPath);
        }

        public void RestoreLayoutFromXml(Stream aStream)
        {
            foreach (var lSaved in XElement.Load(aStream).Elements("Column"))
            {
                var lColumn = Columns.FirstOrDefault(c => c.FieldName == (string)lSaved.Attribute("FieldName"));
                if (lColumn == null) continue;
                lColumn.Width = (double)lSaved.Attribute("Width");
                lColumn.Visible = (bool)lSaved.Attribute("Visible");
                lColumn.VisibleIndex = (int)lSaved.Attribute("VisibleIndex");
            }
        }
    }
}
