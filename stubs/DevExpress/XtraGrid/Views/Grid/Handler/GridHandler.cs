// Stand-in for DevExpress.XtraGrid.Views.Grid.Handler.GridHandler (DevExpress, not served): a grid view's input: a
// header click sorts, a row click focuses (Ctrl toggles and Shift extends a multi-selection), a click on the focused
// cell opens its editor (a check box cell, focused or not, toggles in its editor), a cell's repository item hears the mouse from an editor of the cell,
// a right click opens the context menu, keys move the focus.
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.Handler
{
    public class GridHandler : BaseViewHandler
    {
        private int FDownRow = GridControl.InvalidRowHandle;
        private GridColumn FDownColumn;
        private object FDownValue;

        public GridHandler(GridView gridView) : base(gridView) { }

        public new GridView View { get { return (GridView)base.View; } }

        protected internal override void OnMouseDown(MouseEventArgs e)
        {
            var de = DXMouseEventArgs.GetMouseArgs(e);
            base.OnMouseDown(de);
            if (de.Handled) return;
            GridView v = View;
            GridHitInfo hi = v.CalcHitInfo(e.Location);
            FDownRow = v.FocusedRowHandle;
            FDownColumn = v.FocusedColumn;
            if (!hi.InRow) return;
            Keys mods = Control.ModifierKeys;
            if (v.OptionsSelection.MultiSelect && (mods & Keys.Control) != 0 && e.Button == MouseButtons.Left)
            {
                if (v.IsRowSelected(hi.RowHandle)) v.UnselectRow(hi.RowHandle); else v.SelectRow(hi.RowHandle);
                v.FocusedRowHandle = hi.RowHandle;
            }
            else if (v.OptionsSelection.MultiSelect && (mods & Keys.Shift) != 0 && e.Button == MouseButtons.Left)
            {
                int from = v.IsValidRowHandle(v.FocusedRowHandle) ? v.FocusedRowHandle : hi.RowHandle;
                v.BeginSelection();
                v.ClearSelection();
                v.SelectRange(from, hi.RowHandle);
                v.FocusedRowHandle = hi.RowHandle;
                v.EndSelection();
            }
            else if (e.Button == MouseButtons.Left || !v.IsRowSelected(hi.RowHandle)) v.FocusedRowHandle = hi.RowHandle;
            if (hi.Column != null && hi.Column.OptionsColumn.AllowFocus) v.FocusedColumn = hi.Column;
            // The cell's editor holds its value from the press on, whatever the mouse-down handlers change.
            FDownValue = hi.InRowCell ? v.GetRowCellValue(hi.RowHandle, hi.Column) : null;
            if (hi.InRowCell) v.RaiseCellMouseEvent(hi.RowHandle, hi.Column, e, true);
        }

        protected internal override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            GridView v = View;
            GridHitInfo hi = v.CalcHitInfo(e.Location);
            if (e.Button == MouseButtons.Right) { v.ShowContextMenu(hi, e.Location); return; }
            if (e.Button != MouseButtons.Left) return;
            if (hi.InColumn && hi.Column.OptionsColumn.AllowSort != DevExpress.Utils.DefaultBoolean.False && v.OptionsCustomization.AllowSort)
            {
                ColumnSortOrder next = hi.Column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
                // Ctrl with a header click is not handled here, while DevExpress uses Ctrl+click
                // to clear sorting by that column.
                if ((Control.ModifierKeys & Keys.Shift) == 0) v.ClearSorting();
                hi.Column.SortOrder = next;
                return;
            }
            if (!hi.InRow) return;
            if (hi.InRowCell)
            {
                v.RaiseCellMouseEvent(hi.RowHandle, hi.Column, e, false);
                v.RaiseRowCellClick(new RowCellClickEventArgs(e, hi.RowHandle, hi.Column, v.GetRowCellValue(hi.RowHandle, hi.Column)));
                bool check = v.GetRowCellRepositoryItem(hi.RowHandle, hi.Column) is RepositoryItemCheckEdit;
                if (check ? hi.RowHandle == v.FocusedRowHandle && hi.Column == v.FocusedColumn : hi.RowHandle == FDownRow && hi.Column == FDownColumn)
                {
                    v.ShowEditor();
                    if (check && v.ActiveEditor is CheckEdit ce)
                    {
                        ce.LoadValue(FDownValue);
                        ce.Toggle();
                        v.CloseEditor();
                        if (v.GridControl.FindForm()?.ContainsFocus == false) v.GridControl.Focus();
                    }
                }
            }
            v.RaiseRowClick(new RowClickEventArgs(e, hi.RowHandle));
        }

        protected internal override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            View.TopRowIndex -= e.Delta / 120 * SystemInformation.MouseWheelScrollLines;
        }

        protected internal override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            GridView v = View;
            int page = System.Math.Max(1, v.ViewInfo.VisibleRowCount - 1);
            switch (e.KeyCode)
            {
                case Keys.Down: v.FocusedRowHandle = v.FocusedRowHandle + 1; break;
                case Keys.Up: v.FocusedRowHandle = System.Math.Max(0, v.FocusedRowHandle - 1); break;
                case Keys.PageDown: v.FocusedRowHandle = v.FocusedRowHandle + page; break;
                case Keys.PageUp: v.FocusedRowHandle = System.Math.Max(0, v.FocusedRowHandle - page); break;
                // Home and End without Ctrl are marked handled but do nothing in this stub, while
                // DevExpress moves the focus to the first or last cell of the focused row.
                case Keys.Home: if (e.Control) v.MoveFirst(); break;
                case Keys.End: if (e.Control) v.MoveLast(); break;
                case Keys.Left:
                case Keys.Right:
                    var cols = v.VisibleColumns.ToList();
                    int i = cols.IndexOf(v.FocusedColumn) + (e.KeyCode == Keys.Left ? -1 : 1);
                    if (i >= 0 && i < cols.Count) v.FocusedColumn = cols[i];
                    break;
                case Keys.F2:
                case Keys.Enter: v.ShowEditor(); break;
                case Keys.A: if (e.Control && v.OptionsSelection.MultiSelect) v.SelectAll(); break;
                case Keys.C:
                    if (!e.Control) return;
                    var sb = new StringBuilder();
                    foreach (int h in v.GetSelectedRows())
                        sb.AppendLine(string.Join("\t", v.VisibleColumns.Select(c => v.GetRowCellDisplayText(h, c))));
                    if (sb.Length > 0) Clipboard.SetText(sb.ToString());
                    break;
                default: return;
            }
            e.Handled = true;
        }
    }
}
