// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress, not served): the table view of a GridControl:
// column headers over the rows, scrolled by TopRowIndex and LeftCoord, with row and cell click, cell style and custom
// draw events, editor choice per cell and the context menus of rows and headers.
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.Customization;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : ColumnView
    {
        private int FTopRowIndex, FLeftCoord;

        public event RowClickEventHandler RowClick;
        public event RowCellClickEventHandler RowCellClick;
        public event RowCellStyleEventHandler RowCellStyle;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event GridMenuEventHandler ShowGridMenu;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowStyleEventHandler RowStyle;
        public event RowHeightEventHandler CalcRowHeight;
        public event DevExpress.XtraGrid.Views.Base.RowAllowEventHandler GroupRowCollapsing;
        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        public event EventHandler TopRowChanged;
        public event RowObjectCustomDrawEventHandler CustomDrawRowPreview;
        public event RowHeightEventHandler MeasurePreviewHeight;

        public GridView() : this(null) { }

        public GridView(GridControl ownerGrid)
        {
            OptionsMenu = CreateOptionsMenu();
            OptionsDetail = CreateOptionsDetail();
            if (ownerGrid != null) GridControl = ownerGrid;
        }

        protected override ColumnViewOptionsView CreateOptionsView() { return new GridOptionsView(); }
        protected virtual GridOptionsMenu CreateOptionsMenu() { return new GridOptionsMenu(); }
        protected virtual GridOptionsDetail CreateOptionsDetail() { return new GridOptionsDetail(); }
        protected virtual CustomizationForm CreateCustomizationForm() { return new CustomizationForm(this); }

        public new GridOptionsView OptionsView { get { return (GridOptionsView)base.OptionsView; } }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsDetail OptionsDetail { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public GridViewPrintAppearances AppearancePrint { get; } = new GridViewPrintAppearances();
        public int RowHeight { get; set; } = -1;
        public int IndicatorWidth { get; set; } = -1;
        public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public ScrollVisibility HorzScrollVisibility { get; set; } = ScrollVisibility.Auto;
        public int PrevTopRowIndex { get; private set; }
        public int PreviewIndent { get; set; } = -1;
        /// <summary>Blank space left between rows.</summary>
        public int RowSeparatorHeight { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get { return OptionsView.GroupFooterShowMode; } set { OptionsView.GroupFooterShowMode = value; } }
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public StyleFormatConditionCollection FormatConditions { get { return FFormatConditions ?? (FFormatConditions = new StyleFormatConditionCollection(this)); } }
        private StyleFormatConditionCollection FFormatConditions;

        /// <summary>The height of a row's preview section (OptionsView.ShowPreview): one line, or what MeasurePreviewHeight gives.</summary>
        internal int GetPreviewHeight(int rowHandle)
        {
            if (!OptionsView.ShowPreview) return 0;
            // This stub gives one font line plus four pixels whatever the preview text holds,
            // while DevExpress measures the row's preview text.
            var e = new RowHeightEventArgs(rowHandle, (GridControl?.Font ?? Control.DefaultFont).Height + 4);
            MeasurePreviewHeight?.Invoke(this, e);
            return Math.Max(0, e.RowHeight);
        }

        internal bool HasFormatConditions { get { return FFormatConditions != null && FFormatConditions.Count > 0; } }
        internal void RaiseCustomDrawRowPreview(RowObjectCustomDrawEventArgs e) { CustomDrawRowPreview?.Invoke(this, e); }

        protected internal override string ViewName { get { return "GridView"; } }
        internal override BaseInfoRegistrator DefaultRegistrator() { return new GridInfoRegistrator(); }
        protected internal new GridViewInfo ViewInfo { get { return (GridViewInfo)base.ViewInfo; } }

        /// <summary>Visible index of the first row shown.</summary>
        public int TopRowIndex
        {
            get { return FTopRowIndex; }
            set
            {
                value = Math.Max(0, Math.Min(value, Math.Max(0, RowCount - 1)));
                if (value == FTopRowIndex) return;
                PrevTopRowIndex = FTopRowIndex;
                FTopRowIndex = value;
                TopRowChanged?.Invoke(this, EventArgs.Empty);
                LayoutChanged();
            }
        }

        /// <summary>Horizontal scroll offset in pixels.</summary>
        public int LeftCoord
        {
            get { return FLeftCoord; }
            set { FLeftCoord = Math.Max(0, value); LayoutChanged(); }
        }

        public GridHitInfo CalcHitInfo(Point pt) { return ViewInfo.CalcHitInfo(pt); }
        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        /// <summary>
        /// RefreshRow and RefreshRowCell ignore their arguments and repaint the whole view in this
        /// stub, whereas DevExpress refreshes just the given row or cell.
        /// </summary>
        public void RefreshRow(int rowHandle) { Invalidate(); }
        public void RefreshRowCell(int rowHandle, GridColumn column) { Invalidate(); }

        /// <summary>Redraws a column's header (every header when column is null).</summary>
        public void InvalidateColumnHeader(GridColumn column)
        {
            GridColumnInfoArgs c = column == null ? null : ViewInfo.ColumnsInfo.FirstOrDefault(i => i.Column == column);
            if (c == null) Invalidate(); else GridControl?.Invalidate(c.Bounds);
        }
        public void ShowCustomization() { CreateCustomizationForm().Show(GridControl?.FindForm()); }

        public override void MakeRowVisible(int rowHandle)
        {
            if (!IsValidRowHandle(rowHandle) || GridControl == null) return;
            // The rows that fit: rows of one height fill the grid below its header (the last paint may have had fewer rows
            // or none); rows with previews differ in height, so the last paint's count stands for them.
            int visible = Math.Max(1, OptionsView.ShowPreview ? ViewInfo.VisibleRowCount : GridControl.ClientSize.Height / ViewInfo.MinRowHeight - 2);
            if (rowHandle < FTopRowIndex) TopRowIndex = rowHandle;
            else if (rowHandle >= FTopRowIndex + visible) TopRowIndex = rowHandle - visible + 1;
        }

        internal override void OnScroll(bool vertical, int value) { if (vertical) TopRowIndex = value; else LeftCoord = value; }

        internal override ViewDrawArgs CreateDrawArgs(GraphicsCache cache, PaintEventArgs e)
        {
            ViewInfo.Calc(e.Graphics, GridControl.ClientRectangle);
            return new GridViewDrawArgs(cache, ViewInfo, GridControl.ClientRectangle) { PaintArgs = e };
        }

        internal override int GetVisibleWidth(GridColumn column) { return ViewInfo.GetColumnWidth(column); }

        internal override Rectangle GetCellBounds(int rowHandle, GridColumn column)
        {
            MakeRowVisible(rowHandle);
            using (Graphics g = GridControl.CreateGraphics()) ViewInfo.Calc(g, GridControl.ClientRectangle);
            return ViewInfo.GetGridCellInfo(rowHandle, column)?.Bounds ?? Rectangle.Empty;
        }

        protected internal override RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
        {
            if (CustomRowCellEdit == null) return column.ColumnEdit;
            var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit, GetRowCellValue(rowHandle, column));
            CustomRowCellEdit(this, e);
            return e.RepositoryItem;
        }

        internal void RaiseRowCellStyle(RowCellStyleEventArgs e) { RowCellStyle?.Invoke(this, e); }
        internal void RaiseRowStyle(RowStyleEventArgs e) { RowStyle?.Invoke(this, e); }
        /// <summary>Focuses the last shown row.</summary>
        public void MoveLastVisible() { if (RowCount > 0) FocusedRowHandle = RowCount - 1; }
        internal void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e) { CustomDrawCell?.Invoke(this, e); }
        internal void RaiseCustomDrawColumnHeader(ColumnHeaderCustomDrawEventArgs e) { CustomDrawColumnHeader?.Invoke(this, e); }
        internal void RaiseRowClick(RowClickEventArgs e) { RowClick?.Invoke(this, e); }
        internal void RaiseRowCellClick(RowCellClickEventArgs e) { RowCellClick?.Invoke(this, e); }

        /// <summary>Builds the menu for a right click at pt (a header's sort menu, or an empty row menu), lets handlers fill or cancel it, and shows it.</summary>
        internal void ShowContextMenu(GridHitInfo hitInfo, Point pt)
        {
            GridViewMenu menu;
            GridMenuType type;
            if (hitInfo.InColumn && OptionsMenu.EnableColumnMenu)
            {
                var cm = new GridViewColumnMenu(this);
                cm.Init(hitInfo.Column);
                menu = cm; type = GridMenuType.Column;
            }
            else { menu = new GridViewMenu(this); type = GridMenuType.Row; }
            var e = new PopupMenuShowingEventArgs(type, menu, hitInfo, pt, true);
            PopupMenuShowing?.Invoke(this, e);
            if (ShowGridMenu != null)
            {
                var g = new GridMenuEventArgs(type, menu, hitInfo, pt, e.Allow);
                ShowGridMenu(this, g);
                e.Allow = g.Allow;
            }
            if (e.Allow && e.Menu != null && e.Menu.Items.Count > 0) e.Menu.Show(GridControl, pt);
        }
    }
}
