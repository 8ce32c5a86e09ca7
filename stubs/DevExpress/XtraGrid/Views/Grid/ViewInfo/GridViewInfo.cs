// Stand-in for DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo (DevExpress, not served): the layout of a grid
// view: the column header panel, the rows area, each column's header bounds and each shown row with its cells. The
// rows shown come from LoadRowsCore (from TopRowIndex down, as many as fit), so a subclass can put other rows first.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridViewInfo : BaseViewInfo
    {
        private readonly Dictionary<GridColumn, int> FWidths = new Dictionary<GridColumn, int>();
        private Font FFont = Control.DefaultFont;

        public GridViewInfo(GridView gridView) : base(gridView) { }

        public new GridView View { get { return (GridView)base.View; } }
        public GridViewRects ViewRects { get; } = new GridViewRects();
        public GraphicsInfo GInfo { get; } = new GraphicsInfo();
        public GridColumnsInfo ColumnsInfo { get; } = new GridColumnsInfo();
        public GridRowInfoCollection RowsInfo { get; private set; } = new GridRowInfoCollection();

        /// <summary>Rows that fit wholly in the rows area.</summary>
        internal int VisibleRowCount { get; private set; }

        public virtual int MinRowHeight { get { return View.RowHeight > 0 ? View.RowHeight : FFont.Height + 6; } }

        public virtual int CalcTotalRowHeight(Graphics graphics, int rowLineHeight, int rowHandle, int rowVisibleIndex, int level, bool forcedRow)
        {
            return MinRowHeight + View.GetPreviewHeight(rowHandle);
        }

        /// <summary>The rows shown from e.TopVisibleRowIndex down until MaxRowsHeight (the rows area) is filled.</summary>
        protected internal virtual GridRowCollection LoadRowsCore(GridRowsLoadInfo e)
        {
            var rows = new GridRowCollection();
            int max = e.MaxRowsHeight < 0 ? ViewRects.Rows.Height : e.MaxRowsHeight;
            e.ResultRowsHeight = 0;
            e.ResultRowCount = 0;
            for (int vi = Math.Max(0, e.TopVisibleRowIndex); vi < View.RowCount && e.ResultRowsHeight < max; vi++)
            {
                int handle = View.GetVisibleRowHandle(vi);
                int h = e.UseMinRowHeight ? MinRowHeight : CalcTotalRowHeight(e.Graphics, 0, handle, vi, 0, false);
                if (!e.CalcOnly) rows.Add(handle, vi, 0, h, View.GetRowKey(handle), false);
                e.ResultRowsHeight += h;
                e.ResultRowCount++;
            }
            e.ResultRows = rows;
            return rows;
        }

        public GridRowInfo GetGridRowInfo(int rowHandle) { return RowsInfo.FindRow(rowHandle); }

        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            return (GetGridRowInfo(rowHandle) as GridDataRowInfo)?.Cells.FirstOrDefault(c => c.Column == column);
        }

        internal int GetColumnWidth(GridColumn column) { int w; return FWidths.TryGetValue(column, out w) ? w : column.Width; }

        internal int IndicatorWidth { get { return View.OptionsView.ShowIndicator ? (View.IndicatorWidth > 0 ? View.IndicatorWidth : 20) : 0; } }

        /// <summary>Lays the view out in bounds (the grid's client area) and sets up the grid's scroll bars.</summary>
        public virtual void Calc(Graphics g, Rectangle bounds)
        {
            GridControl grid = View.GridControl;
            FFont = grid.Font;
            GInfo.AddGraphics(g);
            try
            {
                List<GridColumn> cols = View.VisibleColumns.ToList();
                int headerH = View.OptionsView.ShowColumnHeaders ? FFont.Height + 8 : 0;
                int indicator = IndicatorWidth;
                bool vScroll = View.VertScrollVisibility == ScrollVisibility.Always
                    || (View.VertScrollVisibility == ScrollVisibility.Auto && View.RowCount * MinRowHeight > bounds.Height - headerH);
                if (vScroll) bounds.Width -= grid.VScrollBar.Width;
                FWidths.Clear();
                int avail = Math.Max(0, bounds.Width - indicator), total = cols.Sum(c => c.Width);
                int used = 0;
                for (int i = 0; i < cols.Count; i++)
                {
                    int w = View.OptionsView.ColumnAutoWidth && total > 0
                        ? (i == cols.Count - 1 ? avail - used : Math.Max(cols[i].MinWidth, cols[i].Width * avail / total)) : cols[i].Width;
                    FWidths[cols[i]] = w;
                    used += w;
                }
                bool hScroll = !View.OptionsView.ColumnAutoWidth && used > avail && View.HorzScrollVisibility != ScrollVisibility.Never;
                if (hScroll) bounds.Height -= grid.HScrollBar.Height;
                if (!hScroll && View.LeftCoord != 0) View.LeftCoord = 0;

                ViewRects.Bounds = bounds;
                ViewRects.Client = bounds;
                // The group panel is always left empty here, unlike DevExpress, which gives it
                // room above the column headers when OptionsView.ShowGroupPanel is set.
                ViewRects.GroupPanel = Rectangle.Empty;
                ViewRects.ColumnPanel = new Rectangle(bounds.X, bounds.Y, bounds.Width, headerH);
                ViewRects.Rows = new Rectangle(bounds.X, bounds.Y + headerH, bounds.Width, Math.Max(0, bounds.Height - headerH));

                ColumnsInfo.Clear();
                int x = bounds.X + indicator - View.LeftCoord;
                foreach (GridColumn c in cols)
                {
                    ColumnsInfo.Add(new GridColumnInfoArgs(c, new Rectangle(x, bounds.Y, FWidths[c], headerH)));
                    x += FWidths[c];
                }

                var e = new GridRowsLoadInfo(g, View.TopRowIndex);
                GridRowCollection rows = LoadRowsCore(e) ?? new GridRowCollection();
                RowsInfo = new GridRowInfoCollection();
                int y = ViewRects.Rows.Top, full = 0;
                foreach (GridRow r in rows)
                {
                    int h = r.RowHeight > 0 ? r.RowHeight : MinRowHeight;
                    // The preview section (under the cells) takes what the row has beyond the cells' height.
                    int preview = View.OptionsView.ShowPreview ? Math.Min(View.GetPreviewHeight(r.RowHandle), Math.Max(0, h - MinRowHeight)) : 0;
                    int left = bounds.X + indicator - View.LeftCoord, indent = View.PreviewIndent < 0 ? 0 : View.PreviewIndent;
                    // Every loaded row becomes a data row info with one cell per visible column,
                    // unlike DevExpress, which builds group row infos for group rows.
                    var ri = new GridDataRowInfo(r.RowHandle, r.VisibleIndex)
                    {
                        Bounds = new Rectangle(bounds.X, y, bounds.Width, h),
                        IndicatorRect = new Rectangle(bounds.X, y, indicator, h),
                        DataBounds = new Rectangle(left, y, used, h),
                        PreviewBounds = preview > 0 ? new Rectangle(left + indent, y + h - preview, Math.Max(0, used - indent), preview) : Rectangle.Empty
                    };
                    foreach (GridColumnInfoArgs ci in ColumnsInfo)
                        ri.Cells.Add(new GridCellInfo(ci.Column, r.RowHandle, new Rectangle(ci.Bounds.X, y, ci.Bounds.Width, h - preview)));
                    RowsInfo.Add(ri);
                    if (y + h <= ViewRects.Rows.Bottom) full++;
                    y += h + Math.Max(0, View.RowSeparatorHeight);
                }
                VisibleRowCount = full;
                RowsInfo.VertScrollBarVisible = vScroll;
                SetScrollBar(grid.VScrollBar, vScroll, View.RowCount - 1, Math.Max(1, full), View.TopRowIndex);
                SetScrollBar(grid.HScrollBar, hScroll, used, Math.Max(1, avail), View.LeftCoord);
                IsReady = true;
            }
            finally { GInfo.ReleaseGraphics(); }
        }

        private static void SetScrollBar(ScrollBar bar, bool visible, int max, int page, int value)
        {
            if (bar.Visible != visible) bar.Visible = visible;
            if (!visible) return;
            bar.Maximum = Math.Max(0, max + page - 1);
            bar.LargeChange = page;
            bar.SmallChange = 1;
            bar.Value = Math.Max(0, Math.Min(value, bar.Maximum));
        }

        public GridHitInfo CalcHitInfo(Point pt)
        {
            var hi = new GridHitInfo { HitPoint = pt, View = View };
            if (!IsReady) return hi;
            GridColumnInfoArgs col = ColumnsInfo.FirstOrDefault(c => c.Bounds.Contains(pt));
            if (ViewRects.ColumnPanel.Contains(pt))
            {
                hi.HitTest = col != null ? GridHitTest.Column : GridHitTest.ColumnPanel;
                hi.Column = col?.Column;
                return hi;
            }
            foreach (GridRowInfo r in RowsInfo)
            {
                if (!r.Bounds.Contains(pt)) continue;
                hi.RowHandle = r.RowHandle;
                if (r.IndicatorRect.Contains(pt)) { hi.HitTest = GridHitTest.RowIndicator; return hi; }
                GridCellInfo cell = (r as GridDataRowInfo)?.Cells.FirstOrDefault(c => c.Bounds.Contains(pt));
                hi.Column = cell?.Column;
                hi.HitTest = cell != null ? GridHitTest.RowCell : GridHitTest.Row;
                return hi;
            }
            if (ViewRects.Rows.Contains(pt)) hi.HitTest = GridHitTest.EmptyRow;
            return hi;
        }
    }
}
