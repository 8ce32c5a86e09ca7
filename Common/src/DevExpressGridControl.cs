using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace ZenmeMex.Common
{
    /// <summary>
    /// Grid that draws bars in cells, draws a row separator line, moves rows by swapping an order
    /// column, and exposes cells, columns and rows to test automation.
    /// </summary>
    public class DevExpressGridControl : GridControl
    {
        public const int C_ScrollBarSize = 16;
        private const int C_SpaceSeparate = 5;
        private const int C_LittleSpaceSeparate = 1;

        public DevExpressGridControl()
        {
        }

        #region Pro 

        private int FFixedRowCount;

        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int FixedRowCount
        {
            get { return FFixedRowCount; }
            set { FFixedRowCount = value; }
        }
        private int FIndicatorWidth;
        private Pen FDrawLinePen = new Pen(Brushes.Black);
       

        private int FDrawTargetRowHandle;

        

        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DrawTargetRowHandle
        {
            get { return FDrawTargetRowHandle; }
            set { FDrawTargetRowHandle = value; }
        }

        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IndicatorWidth
        {
            get { return FIndicatorWidth; }
            set { FIndicatorWidth = value; }
        }

        private bool FEnalbeDrawLine;

        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool EnalbeDrawLine
        {
            get { return FEnalbeDrawLine; }
            set { FEnalbeDrawLine = value; }
        }

        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Brush DrawLineBrushes
        {
            get { return FDrawLinePen.Brush; }
            set
            {
                FDrawLinePen.Brush = value;
            }
        }
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float DrawLineWidth
        {
            get { return FDrawLinePen.Width; }
            set
            {
                FDrawLinePen.Width = value;
            }
        }

        #endregion

        #region draw graphic

        /// <summary>
        /// Splits a cell into bar and text areas for the given style and clears the cell's own text
        /// so only the custom drawing shows. The bar is inset 5 pixels top and bottom, so a
        /// 25-pixel cell gives a 15-pixel bar.
        /// </summary>
        private void CalculateDrawBarRectangle(RowCellCustomDrawEventArgs e, GridBarDisplayStyle aBarStyle, int aTextWidth,
            out Rectangle aBarRect, out Rectangle aTextRect)
        {
            e.DisplayText = "";
            aBarRect = e.Bounds;
            aTextRect = e.Bounds;

            // Initial BarRect rectangle
            aBarRect.Y += C_SpaceSeparate;
            aBarRect.Height -= C_SpaceSeparate * 2;

            switch (aBarStyle)
            {
                case GridBarDisplayStyle.Graphic:
                    // Graphic style draws no text, so the text area is empty.
                    aTextRect.Width = 0;
                    aTextRect.Height = 0;
                    aBarRect.X += C_SpaceSeparate;
                    aBarRect.Width -= C_SpaceSeparate * 2;
                    break;
                case GridBarDisplayStyle.TextInGraphic:
                    // The text sits one pixel further in than the bar so it does not touch the
                    // bar's edge.
                    aTextRect.X += C_SpaceSeparate + 1;
                    aTextRect.Width -= (C_SpaceSeparate + 1) * 2;
                    aBarRect.X += C_SpaceSeparate;
                    aBarRect.Width -= C_SpaceSeparate * 2;
                    e.Appearance.GetTextOptions().HAlignment = HorzAlignment.Near;
                    break;

                case GridBarDisplayStyle.TextBeforeGraphic:

                    aTextRect.X += C_SpaceSeparate;
                    aTextRect.Width = aTextWidth;
                    // Text wider than the cell is cut so that a 5-pixel margin and a 1-pixel gap
                    // to the bar remain.
                    if (aTextRect.Right + C_SpaceSeparate > e.Bounds.Right)
                    {
                        aTextRect.Width = e.Bounds.Right - C_SpaceSeparate - C_LittleSpaceSeparate - aTextRect.X;
                    }

                    // The bar starts one pixel after the text and runs to 5 pixels short of the
                    // cell's right edge.
                    aBarRect.X = aTextRect.Right + C_LittleSpaceSeparate;
                    aBarRect.Width = e.Bounds.Right - aBarRect.Left - C_SpaceSeparate;
                    e.Appearance.GetTextOptions().HAlignment = HorzAlignment.Far;

                    break;

                case GridBarDisplayStyle.TextAfterGraphic:

                    // Text is right-aligned in the cell; when it would overflow to the left it
                    // starts at the left margin instead.
                    aTextRect.X = aTextRect.Right - aTextWidth - C_SpaceSeparate;
                    if (aTextRect.Left - C_SpaceSeparate < e.Bounds.Left)
                        aTextRect.X = e.Bounds.Left + C_SpaceSeparate;
                    aTextRect.Width = e.Bounds.Right - aTextRect.X - C_SpaceSeparate;
                    aBarRect.X += C_SpaceSeparate;
                    // The bar fills the space from the left margin up to one pixel before the
                    // text, and can be zero or negative in a narrow cell.
                    aBarRect.Width = aTextRect.Left - aBarRect.X - C_LittleSpaceSeparate;
                    e.Appearance.GetTextOptions().HAlignment = HorzAlignment.Near;
                    break;
            }
        }

        /// <summary>
        /// Draws two half-height bars: the full-width original on top and the compare bar scaled by
        /// aPercent below it. aPercent must lie in 0 to 1, else an exception is thrown.
        /// </summary>
        private void DrawCompareBar(RowCellCustomDrawEventArgs e, GridBarDisplayStyle aBarStyle, Brush aOriginalBarBrush, Brush aCompareBarBrush, 
            string aDisplayText, int aTextWidth, double aPercent)
        {
            if (aCompareBarBrush == null)
            {
                throw new Exception(rcDevExpressCommonControls.ABarBrushCannotBeNull);
            }

            if ((aPercent > 1) || (aPercent < 0))
            {
                throw new Exception(rcDevExpressCommonControls.APercentMustBetween0To1);
            }

            Rectangle barRect, originalbarrect, textRect;
            e.DisplayText = "";

            CalculateDrawBarRectangle(e, aBarStyle, aTextWidth, out barRect, out textRect);

            // Integer division drops an odd pixel, so a 15-pixel bar area gives two 7-pixel bars.
            int compareBarHeight = barRect.Height / 2;

            originalbarrect = barRect;
            originalbarrect.Height = compareBarHeight;
            originalbarrect.Y = barRect.Top;

            // The scaled width is truncated, so 0.5 of a 101-pixel bar gives 50 pixels.
            barRect.Width = (int)(barRect.Width * aPercent);
            barRect.Y = originalbarrect.Bottom;
            barRect.Height = compareBarHeight;

            // If start position larger than display bounds, set width directly to 0.
            if (barRect.Left > e.Bounds.Right)
            {
                barRect.Width = 0;
                originalbarrect.Width = 0;
            }
            
            e.Graphics.FillRectangle(aOriginalBarBrush, originalbarrect);
            e.Graphics.FillRectangle(aCompareBarBrush, barRect);
                       
            e.Appearance.DrawString(e.Cache, aDisplayText, textRect);
        }
        #endregion

        protected override BaseView CreateDefaultView()
        {
            return CreateView("DevExpressGridView");
        }
        protected override void RegisterAvailableViewsCore(DevExpress.XtraGrid.Registrator.InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new DevExpressGridViewInfoRegistrator());
            collection.Add(new DevExpressAdvBandedGridViewInfoRegistrator());
        }

        /// <summary>
        /// Sums visible column widths plus one pixel per column for the grid line, so three
        /// 100-pixel columns give 303.
        /// </summary>
        public int GetVisableColumnWidth(GridView aView)
        {
            int columnsWidth = 0;
            foreach (GridColumn col in aView.VisibleColumns)
            {
                columnsWidth += col.VisibleWidth + 1; 
            }
            return columnsWidth;
        }
        /// <summary>
        /// Method get visable row height.
        /// </summary>
        /// <param name="aView"></param>
        /// <returns></returns>
        public int GetVisableRowHeight(GridView aView)
        {
            int rowsHeight = 0;

            if (aView != null)
            {
                GridViewInfo gridViewInfo = aView.GetViewInfo() as GridViewInfo;
                if (gridViewInfo != null)
                {
                    // Whatever remains of the control's height after the group panel and column
                    // headers counts as row area.
                    rowsHeight = this.Size.Height - (gridViewInfo.ViewRects.GroupPanel.Height + gridViewInfo.ViewRects.ColumnPanel.Height);
                }
            }

            return rowsHeight;
        }
        /// <summary>
        /// This method will return the value indicate if horizontal scroll visible.
        /// </summary>
        /// <param name="aView"></param>
        /// <returns></returns>
        public bool HorzScrollVisible(GridView aView)
        {
            bool result = false;

            if (aView != null)
            {
                // Treats the scroll bar as shown when the columns fill or exceed the view width.
                if (GetVisableColumnWidth(aView) >= aView.ViewRect.Width)
                {
                    result = true;
                }
            }

            return result;
        }
        /// <summary>
        /// This method will return the value indicate if vertical scroll visible, default return false.
        /// </summary>
        /// <param name="aView"></param>
        /// <returns></returns>
        public bool VertScrollVisible(GridView aView)
        {
            bool result = false;

            if (aView != null)
            {
                GridViewInfo gridViewInfo = aView.GetViewInfo() as GridViewInfo;

                if(gridViewInfo != null)
                    result = gridViewInfo.RowsInfo.VertScrollBarVisible;
            }

            return result;
        }

        /// <summary>
        /// This is the method for draw line separator.
        /// </summary>
        /// <param name="aGrid"></param>
        /// <param name="e"></param>
        public void DrawRowLineSeparator(GridControl aGrid, PaintEventArgs e)
        {
            // Assumes MainView is a GridView and has row info; a null row info means the target
            // row is not on screen and nothing is drawn.
            GridView view = MainView as GridView;
            GridViewInfo viewInfo = view.GetViewInfo() as GridViewInfo;
            GridRowInfo rowInfo = viewInfo.GetGridRowInfo(DrawTargetRowHandle);
          
            if (rowInfo == null)
                return;
          
            Point p1, p2;
            int visableWidth = GetVisableColumnWidth(view);

            // The line runs along the bottom pixel of the target row, from after the indicator to
            // the end of the visible columns.
            p1 = new Point(rowInfo.Bounds.Left + IndicatorWidth, rowInfo.Bounds.Bottom - 1);
            p2 = new Point(rowInfo.Bounds.Left + visableWidth, rowInfo.Bounds.Bottom - 1);

            e.Graphics.DrawLine(this.FDrawLinePen, p1, p2);
        }
        /// <summary>
        /// This method will change fixed next row or current row to fixed.
        /// </summary>
        /// <param name="aRowHandle"></param>
        public void ChangeFreezeRow(int aRowHandle, int aChangeTo, string aOrderName)
        {
            GridView view = MainView as GridView;
            this.Focus();

            System.Data.DataRow drfrom, drto;
            object orderfrom, orderto;

            int row = aRowHandle;
            
            if (row <= 0)
                return;
            // Each swap moves the value one row up, so moving row 4 to 1 swaps 4 and 3, then 3 and
            // 2, then 2 and 1.
            for (int i = row; i > aChangeTo; i--)
            {
                drfrom = view.GetDataRow(i);
                drto = view.GetDataRow(i - 1);

                orderfrom = drfrom[aOrderName];
                orderto = drto[aOrderName];

                drfrom[aOrderName] = orderto;
                drto[aOrderName] = orderfrom;
            }
            view.FocusedRowHandle = aChangeTo;
        }

        /// <summary>
        /// This method will draw single bar.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="aBarStyle">bar style</param>
        /// <param name="aSingleBarBrush">single bar brush</param>
        /// <param name="aDisplayText">bar display text</param>
        /// <param name="aPercent">width percent</param>
        public void DrawSingleBar(RowCellCustomDrawEventArgs e, GridBarDisplayStyle aBarStyle, Brush aSingleBarBrush, 
            string aDisplayText, int aTextWidth, double aPercent)
        {
            if (aSingleBarBrush == null)
            {
                throw new Exception(rcDevExpressCommonControls.ABarBrushCannotBeNull);
            }

            if ((aPercent > 1) || (aPercent < 0))
            {
                throw new Exception(rcDevExpressCommonControls.APercentMustBetween0To1);
            }

            Rectangle barRect, textRect;
            CalculateDrawBarRectangle(e, aBarStyle, aTextWidth, out barRect, out textRect);

            // The bar width is scaled after the layout so the text area keeps its place whatever
            // the percent.
            barRect.Width = (int)(barRect.Width * aPercent);
            // If start position larger than display bounds, set width directly to 0.
            if (barRect.Left > e.Bounds.Right)
            {
                barRect.Width = 0;
            }

            e.Graphics.FillRectangle(aSingleBarBrush, barRect);
            e.Appearance.DrawString(e.Cache, aDisplayText, textRect);
        }
        /// <summary>
        /// This method will draw improved bar.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="aBarStyle">bar style</param>
        /// <param name="aOriginalBarBrush"></param>
        /// <param name="aImprovedBarBrush">original bar</param>
        /// <param name="aDisplayText">bar display text </param>
        /// <param name="aPercent">width percent</param>
        public void DrawImprovedBar(RowCellCustomDrawEventArgs e, GridBarDisplayStyle aBarStyle, Brush aOriginalBarBrush, 
            Brush aImprovedBarBrush, Brush aDisplayTextBrush, Pen aImprovedBarPenBorder, string aDisplayText, int aTextWidth, double aPercent)
        {
            if (aImprovedBarBrush == null)
            {
                throw new Exception(rcDevExpressCommonControls.ABarBrushCannotBeNull);
            }

            if ((aPercent > 1) || (aPercent < 0))
            {
                throw new Exception(rcDevExpressCommonControls.APercentMustBetween0To1);
            }

            Rectangle barRect, originalbarrect, textRect;
            e.DisplayText = "";
            CalculateDrawBarRectangle(e, aBarStyle, aTextWidth, out barRect, out textRect);

            originalbarrect = barRect;
            // The original bar keeps full width as the backdrop; only the improved bar is scaled.
            barRect.Width = (int)(barRect.Width * aPercent);

            if (barRect.Left > e.Bounds.Right)
            {
                barRect.Width = 0;
                originalbarrect.Width = 0;
            }

            // Any percent above zero shows at least one pixel, so a tiny improvement stays
            // visible.
            if (barRect.Width == 0 && aPercent > 0)
            {
                barRect.Width = 1; 
            }

            e.Graphics.FillRectangle(aOriginalBarBrush, originalbarrect);
            e.Graphics.FillRectangle(aImprovedBarBrush, barRect);
            // The border is drawn over the fill so the improved bar stands out against the
            // original bar.
            e.Graphics.DrawRectangles(aImprovedBarPenBorder, new Rectangle[] { barRect });
            e.Appearance.DrawString(e.Cache, aDisplayText, textRect, aDisplayTextBrush);

        }

        #region Qa Interface
        [Category("Quest - QA")]
        [Description("Handle QA Automation send action to grid.")]
        public event QA_FireActionEventHandler QA_FireActionEvent;

        /// <summary>
        /// Get display text of cell
        /// </summary>
        /// <param name="aViewName">The view name which this cell in.</param>
        /// <param name="aCol">The index of column</param>
        /// <param name="aRow">The index of row</param>
        /// <returns>the display text of indicate cell</returns>
        public string QA_GetDisplayText(string aViewName, int aCol, int aRow)
        {
            GridView gv = QA_GetViewByName(aViewName) as GridView;

            // An unknown view name or a column index out of range gives null instead of throwing.
            if (gv == null || aCol < 0 || aCol >= gv.Columns.Count)
            {
                return null;
            }

            GridColumn column = gv.Columns[aCol];

            return gv.GetRowCellDisplayText(aRow, column);
        }
        /// <summary>
        /// Get display text of cell
        /// </summary>
        /// <param name="aCol">The index of column</param>
        /// <param name="aRow">The index of row</param>
        /// <returns>the display text of indicate cell</returns>
        public string QA_GetDisplayText(int aCol, int aRow)
        {
            return QA_GetDisplayText(this.MainView.Name, aCol, aRow);
        }
        /// <summary>
        /// Get the column name indicate with aCol
        /// </summary>
        /// <param name="aViewName">The view name which the column in.</param>
        /// <param name="aCol">The index of column</param>
        /// <returns></returns>
        public string QA_GetColumnName(string aViewName, int aCol)
        {
            GridView gv = QA_GetViewByName(aViewName) as GridView;

            if (gv == null || aCol < 0 || aCol >= gv.Columns.Count)
            {
                return null;
            }

            GridColumn column = gv.Columns[aCol];
            return column.Name;
        }
        /// <summary>
        /// Get the column name indicate with aCol
        /// </summary>
        /// <param name="aCol">The index of column</param>
        /// <returns></returns>
        public string QA_GetColumnName(int aCol)
        {
            return QA_GetColumnName(this.MainView.Name, aCol);
        }
        /// <summary>
        /// Get the column count of the indicate view
        /// </summary>
        /// <param name="aViewName">The view name</param>
        /// <returns>the column count of the view</returns>
        public int QA_GetColumnCount(string aViewName)
        {
            GridView gv = QA_GetViewByName(aViewName) as GridView;

            // -1 tells the caller the view name was not found.
            if (gv == null)
                return -1;

            return gv.Columns.Count;
        }
        /// <summary>
        /// Get the column count of the current view
        /// </summary>
        /// <returns>the column count of the current view</returns>
        public int QA_GetColumnCount()
        {
            return this.QA_GetColumnCount(this.MainView.Name);
        }
        /// <summary>
        /// Get the row count of the indicate view.
        /// </summary>
        /// <param name="aViewName"></param>
        /// <returns></returns>
        public int QA_GetRowCount(string aViewName)
        {
            GridView gv = QA_GetViewByName(aViewName) as GridView;

            if (gv == null)
                return -1;
            
            return gv.RowCount;
        }
        /// <summary>
        /// Get the row count of the current view.
        /// </summary>
        /// <returns></returns>
        public int QA_GetRowCount()
        {
            // Unlike the named overload, this uses the main view directly and does not return -1.
            return this.MainView.RowCount;
        }
        /// <summary>
        /// Get the x position of the focused row.
        /// </summary>
        /// <param name="aViewName"></param>
        /// <returns></returns>
        public int QA_GetFocusedRowPositionX(string aViewName)
        {
            Point p = QA_GetFocusedRowPosition(aViewName);

            // Point.Empty is the not-found marker, so a focused row whose top-left is exactly 0,0
            // also reads as -1.
            if (p != Point.Empty)
            {
                return p.X;
            }

            return -1;
        }
        /// <summary>
        /// Get the x position of the focused row.
        /// </summary>
        /// <returns></returns>
        public int QA_GetFocusedRowPositionX()
        {
            return this.QA_GetFocusedRowPositionX(this.MainView.Name);
        }
        /// <summary>
        /// Get the y position of the focused row.
        /// </summary>
        /// <param name="aViewName"></param>
        /// <returns></returns>
        public int QA_GetFocusedRowPositionY(string aViewName)
        {
            Point p = QA_GetFocusedRowPosition(aViewName);

            if (p != Point.Empty)
            {
                return p.Y;
            }

            return -1;
        }
        /// <summary>
        /// Get the y position of the focused row.
        /// </summary>
        /// <returns></returns>
        public int QA_GetFocusedRowPositionY()
        {
            return this.QA_GetFocusedRowPositionY(this.MainView.Name);
        }

        private BaseView QA_GetViewByName(string aViewName)
        {
            // Returns the first view with the name; with duplicate names later ones are never
            // found.
            foreach (BaseView view in this.Views)
            {
                if (view.Name == aViewName)
                {
                    return view;
                }
            }

            return null;
        }
        private Point QA_GetFocusedRowPosition(string aViewName)
        {
            GridView gv = QA_GetViewByName(aViewName) as GridView;

            if (gv == null)
                return Point.Empty;

            GridViewInfo viewInfo = gv.GetViewInfo() as GridViewInfo;

            if (viewInfo == null)
                return Point.Empty;

            // Negative handles, such as group rows, have no row position to report.
            if (gv.FocusedRowHandle < 0)
                return Point.Empty;

            // FindRow only covers rows laid out on screen, so a focused row scrolled out of view
            // gives null.
            GridRowInfo rowInfo = viewInfo.RowsInfo.FindRow(gv.FocusedRowHandle);

            if (rowInfo == null)
                return Point.Empty;

            return rowInfo.Bounds.Location;
        }
        /// <summary>
        /// Fire the Qa custom action of grid to events.
        /// </summary>
        /// <param name="aRowHanle"></param>
        /// <param name="aColumnIndex"></param>
        /// <param name="aAction"></param>
        public void QA_FireAction(int aRowHanle, int aColumnIndex, string aAction)
        {
            if (this.QA_FireActionEvent != null)
            {
                this.QA_FireActionEvent(aRowHanle, aColumnIndex, aAction);
            }
            else
            {
                // With no handler attached the action is not lost silently; the user is told in a
                // message box.
                System.Windows.Forms.MessageBox.Show(rcDevExpressCommonControls.SorryDeveloperDidnotImplementTheQA_FireActionForThisGridPleaseAsTheyToHelpYou);
            }
        }
        #endregion

        /// <summary>
        /// Draws the column's header with a 12x12 check box showing Checked over it, 4 pixels in from the top-left
        /// corner (aDraw false: the grid draws the header as usual).
        /// </summary>
        public static void DrawGridColumnHeaderCheckBox(bool aDraw, Graphics g, DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit edit, ColumnHeaderCustomDrawEventArgs e, bool Checked)
        {
            if (!aDraw)
                return;
            e.Painter.DrawObject(e.Info);
            ControlPaint.DrawCheckBox(g, new Rectangle(e.Bounds.Left + 4, e.Bounds.Top + 4, 12, 12), Checked ? ButtonState.Checked : ButtonState.Normal);
            e.Handled = true;
        }

        /// <summary>
        /// Common gridcontrol mehtods
        /// </summary>
        public static bool IsHitColumnHeader(GridColumn gc, MouseEventArgs e)
        {
            Point point = new Point(e.X, e.Y);
 
            GridView gv = gc.View as GridView;       
            GridHitInfo gh = gv.CalcHitInfo(point);
 
            // CalcHitInfo can report the column for points outside its header too, so the header
            // bounds are checked again below.
            if (gh.Column == gc) //鼠标指向当前列
            {
                return ((GridViewInfo)gv.GetViewInfo()).ColumnsInfo[gh.Column].Bounds.Contains(point);//判断鼠标是否在列头中
            }
 
            return false;
        }
    }

}
