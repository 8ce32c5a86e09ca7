// Stand-in for DevExpress.XtraGrid.Views.Grid.Drawing.GridPainter (DevExpress, not served): draws a grid view: the
// column headers (with a sort arrow), then each shown row in the row appearances (even/odd, selected, focused) with
// its indicator (after RowStyle), cells (after RowCellStyle and CustomDrawCell) and grid lines.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    public class GridPainter : BaseViewPainter
    {
        private readonly HeaderObjectPainter FHeaderPainter = new HeaderObjectPainter();

        public GridPainter(GridView gridView) : base(gridView) { }

        public new GridView View { get { return (GridView)base.View; } }

        /// <summary>
        /// In this stub only the column headers and data rows are painted, whereas DevExpress also
        /// draws the group panel, group rows, footers and filter panel when they are shown.
        /// </summary>
        public override void Draw(ViewDrawArgs e)
        {
            var ge = (GridViewDrawArgs)e;
            GridViewInfo vi = ge.ViewInfo;
            Color empty = View.Appearance.Empty.BackColor.IsEmpty ? View.GridControl.BackColor : View.Appearance.Empty.BackColor;
            using (var b = new SolidBrush(empty)) e.Graphics.FillRectangle(b, vi.ViewRects.Bounds);
            DrawColumnPanel(ge);
            DrawRows(ge);
        }

        protected virtual void DrawColumnPanel(GridViewDrawArgs e)
        {
            Rectangle panel = e.ViewInfo.ViewRects.ColumnPanel;
            if (panel.Height <= 0) return;
            AppearanceObject a = Merge(SystemColors.Control, SystemColors.ControlText, View.Appearance.HeaderPanel);
            a.FillRectangle(e.Cache, panel);
            foreach (GridColumnInfoArgs c in e.ViewInfo.ColumnsInfo)
            {
                c.Cache = e.Cache;
                c.Appearance = Merge(a.BackColor, a.ForeColor, c.Column.AppearanceHeader);
                c.Caption = c.Column.OptionsColumn.ShowCaption ? c.Column.GetCaption() : string.Empty;
                c.SortOrder = c.Column.SortOrder;
                var ce = new ColumnHeaderCustomDrawEventArgs(e.Cache, c.Column, FHeaderPainter, c);
                View.RaiseCustomDrawColumnHeader(ce);
                if (!ce.Handled) FHeaderPainter.DrawObject(c);
            }
        }

        protected virtual void DrawRows(GridViewDrawArgs e)
        {
            foreach (GridRowInfo r in e.ViewInfo.RowsInfo) DrawRow(e, r);
        }

        private void DrawRow(GridViewDrawArgs e, GridRowInfo r)
        {
            GridView v = View;
            bool focused = r.RowHandle == v.FocusedRowHandle, selected = v.IsRowSelected(r.RowHandle);
            AppearanceObject row = Merge(SystemColors.Window, SystemColors.WindowText, v.Appearance.Row);
            if (v.OptionsView.EnableAppearanceEvenRow && r.VisibleIndex % 2 == 0) Overlay(row, v.Appearance.EvenRow);
            if (v.OptionsView.EnableAppearanceOddRow && r.VisibleIndex % 2 == 1) Overlay(row, v.Appearance.OddRow);
            if (selected && v.OptionsSelection.MultiSelect)
                Overlay(row, v.IsFocusedView ? Merge(SystemColors.Highlight, SystemColors.HighlightText, v.Appearance.SelectedRow) : Merge(SystemColors.Control, SystemColors.ControlText, v.Appearance.HideSelectionRow));
            if (focused && v.OptionsSelection.EnableAppearanceFocusedRow)
                Overlay(row, v.IsFocusedView ? Merge(SystemColors.Highlight, SystemColors.HighlightText, v.Appearance.FocusedRow) : Merge(SystemColors.Control, SystemColors.ControlText, v.Appearance.HideSelectionRow));
            v.RaiseRowStyle(new RowStyleEventArgs(r.RowHandle, row));
            row.FillRectangle(e.Cache, r.Bounds);
            if (r.IndicatorRect.Width > 0)
            {
                e.Graphics.FillRectangle(SystemBrushes.Control, r.IndicatorRect);
                ControlPaint.DrawBorder3D(e.Graphics, r.IndicatorRect, Border3DStyle.Etched, Border3DSide.Right | Border3DSide.Bottom);
                if (focused)
                {
                    int x = r.IndicatorRect.X + r.IndicatorRect.Width / 2 - 2, y = r.IndicatorRect.Y + r.IndicatorRect.Height / 2;
                    e.Graphics.FillPolygon(Brushes.Black, new[] { new Point(x, y - 4), new Point(x, y + 4), new Point(x + 4, y) });
                }
            }
            Region clip = e.Graphics.Clip;
            e.Graphics.SetClip(new Rectangle(r.IndicatorRect.Right, r.Bounds.Y, r.Bounds.Right - r.IndicatorRect.Right, r.Bounds.Height));
            foreach (GridCellInfo c in ((GridDataRowInfo)r).Cells) DrawCell(e, r, c, row, focused);
            Rectangle preview = ((GridDataRowInfo)r).PreviewBounds;
            if (!preview.IsEmpty)
            {
                var p = new AppearanceObject();
                p.Assign(row);
                Overlay(p, v.Appearance.Preview);
                var pe = new RowObjectCustomDrawEventArgs(e.Cache, preview, p, r.RowHandle, r);
                // The preview area shows only what a CustomDrawRowPreview handler paints, since no
                // preview text is written here, while DevExpress draws the row's preview text
                // itself unless a handler marks the event handled.
                v.RaiseCustomDrawRowPreview(pe);
                if (v.OptionsView.ShowPreviewLines)
                    using (var pen = new Pen(v.Appearance.HorzLine.BackColor.IsEmpty ? SystemColors.ControlLight : v.Appearance.HorzLine.BackColor))
                        e.Graphics.DrawLine(pen, preview.Left, preview.Bottom - 1, preview.Right - 1, preview.Bottom - 1);
            }
            e.Graphics.Clip = clip;
        }

        private void DrawCell(GridViewDrawArgs e, GridRowInfo r, GridCellInfo c, AppearanceObject row, bool focusedRow)
        {
            GridView v = View;
            var a = new AppearanceObject();
            a.Assign(row);
            Overlay(a, c.Column.AppearanceCell);
            if (v.HasFormatConditions)
                foreach (StyleFormatCondition f in v.FormatConditions)
                    if (f.Applies(v, r.RowHandle, c.Column)) Overlay(a, f.Appearance);
            if (focusedRow && c.Column == v.FocusedColumn && v.OptionsSelection.EnableAppearanceFocusedCell && v.IsFocusedView)
                Overlay(a, v.Appearance.FocusedCell);
            v.RaiseRowCellStyle(new RowCellStyleEventArgs(r.RowHandle, c.Column, a));
            object value = v.GetRowCellValue(r.RowHandle, c.Column);
            var d = new RowCellCustomDrawEventArgs(e.Cache, c.Bounds, a, r.RowHandle, c.Column, value, v.GetRowCellDisplayText(r.RowHandle, c.Column));
            v.RaiseCustomDrawCell(d);
            if (!d.Handled)
            {
                if (!a.BackColor.Equals(row.BackColor)) a.FillRectangle(e.Cache, c.Bounds);
                if (c.Column.ColumnEdit is RepositoryItemCheckEdit || (c.Column.ColumnEdit == null && value is bool))
                {
                    bool on = value is bool bv ? bv : value != null && !(value is System.DBNull) && Equals(value, (c.Column.ColumnEdit as RepositoryItemCheckEdit)?.ValueChecked);
                    int s = System.Math.Min(13, c.Bounds.Height - 2);
                    ControlPaint.DrawCheckBox(e.Graphics, c.Bounds.X + (c.Bounds.Width - s) / 2, c.Bounds.Y + (c.Bounds.Height - s) / 2, s, s, on ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
                }
                else if (c.Column.ColumnEdit is RepositoryItemPictureEdit)
                {
                    // A picture edit's cell draws the image its value holds (an Image, or the bytes of one), centred.
                    Image img = value as Image ?? (value is byte[] bytes && bytes.Length > 0 ? Image.FromStream(new System.IO.MemoryStream(bytes)) : null);
                    if (img != null) e.Graphics.DrawImage(img, c.Bounds.X + (c.Bounds.Width - img.Width) / 2, c.Bounds.Y + (c.Bounds.Height - img.Height) / 2, img.Width, img.Height);
                    if (img != value) img?.Dispose();
                }
                else a.DrawString(e.Cache, d.DisplayText, Rectangle.Inflate(c.Bounds, -2, 0));
            }
            bool vert = v.OptionsView.ShowVerticalLines != DefaultBoolean.False, horz = v.OptionsView.ShowHorizontalLines != DefaultBoolean.False;
            using (var pen = new Pen(v.Appearance.VertLine.BackColor.IsEmpty ? SystemColors.ControlLight : v.Appearance.VertLine.BackColor))
            {
                if (vert) e.Graphics.DrawLine(pen, c.Bounds.Right - 1, c.Bounds.Top, c.Bounds.Right - 1, c.Bounds.Bottom - 1);
                if (horz) e.Graphics.DrawLine(pen, c.Bounds.Left, c.Bounds.Bottom - 1, c.Bounds.Right - 1, c.Bounds.Bottom - 1);
            }
        }

        /// <summary>An appearance with the default colours, overlaid by the values set in a.</summary>
        private static AppearanceObject Merge(Color back, Color fore, AppearanceObject a)
        {
            var r = new AppearanceObject { BackColor = back, ForeColor = fore };
            Overlay(r, a);
            return r;
        }

        private static void Overlay(AppearanceObject target, AppearanceObject a)
        {
            if (a.Options.UseBackColor && !a.BackColor.IsEmpty) { target.BackColor = a.BackColor; target.BackColor2 = a.BackColor2; target.GradientMode = a.GradientMode; }
            if (a.Options.UseForeColor && !a.ForeColor.IsEmpty) target.ForeColor = a.ForeColor;
            if (a.Options.UseFont && a.Font != null) target.Font = a.Font;
            if (a.TextOptions.HAlignment != HorzAlignment.Default) target.TextOptions.HAlignment = a.TextOptions.HAlignment;
            if (a.TextOptions.VAlignment != VertAlignment.Default) target.TextOptions.VAlignment = a.TextOptions.VAlignment;
            if (a.TextOptions.WordWrap != WordWrap.Default) target.TextOptions.WordWrap = a.TextOptions.WordWrap;
            if (a.TextOptions.Trimming != Trimming.Default) target.TextOptions.Trimming = a.TextOptions.Trimming;
        }
    }
}
