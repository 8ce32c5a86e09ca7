/*
 * Holds the shared colors, brushes, pens and fonts used to paint SQL workload grids, plus static
 * helpers called from grid custom-draw and mouse handlers. Header check-box drawing and
 * hit-testing are passed straight to DevExpressGridControl, while cell borders and link-style
 * navigation cells are painted here. Every member is static, so all grids share the same drawing
 * objects.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;

namespace ZenmeMex.SQLWorkload
{
	public class SQLWorkloadDraw
	{
		public static Color Original = Color.FromKnownColor(KnownColor.Silver);
		public static Color Same = Color.FromKnownColor(KnownColor.Gray);
		public static Color Before = Color.White;
		public static Color After = Color.FromArgb(184, 188, 184);

		public const string Z_CustomColorSeparator = ",";

		public static Color Better = Color.FromArgb(0xff, 99, 182, 108);
		public static Color Worse = Color.FromArgb(0xff, 204, 119, 119);

		/// <summary>
		/// Darkened shades of Better and Worse, used by the bar border pens below.
		/// </summary>
		public static Color DarkBetter = ControlPaint.Dark(Better);
		public static Color DarkWorse = ControlPaint.Dark(Worse);

		public static Color Transparent = Color.Transparent;
		public static Brush BrushBetter = new SolidBrush(Better);
		public static Brush BrushWorse = new SolidBrush(Worse);

		public static Brush BrushWhite = Brushes.White;
		public static Brush BrushBlack = Brushes.Black;

		static Pen borderPen = new Pen(Color.DarkBlue);
		public static Brush BrushTransparent = new SolidBrush(Transparent);

		public static Brush ColorOfOriginalBar = new SolidBrush(TCommon.Color_Original);
		public static Pen PenBetterBorder = new Pen(DarkBetter);
		public static Pen PenWorseBorder = new Pen(DarkWorse);

		/// <summary>
		/// Read once when the class is first initialized, so a later reassignment of the TCommon
		/// fonts does not reach these fields.
		/// </summary>
		public static Font FontBold = TCommon.DefaultFontBold;
		public static Font FontNormal = TCommon.DefaultFont;
		public static Font FontUnderlined = TCommon.DefaultFontUnderline;

		/// <summary>
		/// Aliases of Better and Worse; the green and red brushes and pens below use their own ARGB
		/// values instead.
		/// </summary>
		public static Color Green = Better;
		public static Color Red = Worse;

		public static Color GreenBorder = DarkBetter;
		public static Color RedBorder = DarkWorse;

		public static Brush BrushGreen = new SolidBrush(Color.FromArgb(0xff, 134, 198, 141));
		public static Brush BrushRed = new SolidBrush(Color.FromArgb(0xff, 216, 178, 178));

		public static Pen PenGreenBorder = new Pen(Color.FromArgb(255, 99, 182, 108));
		public static Pen PenRedBorder = new Pen(Color.FromArgb(255, 204, 153, 153));


		/// <summary>
		/// Registers a new check-box editor in the grid's repository and returns it for use with
		/// DrawGridColumnHeaderCheckBox.
		/// </summary>
		public static RepositoryItemCheckEdit InitGridColumnHeaderCheckBox(GridControl gc)
		{
			return (RepositoryItemCheckEdit)gc.RepositoryItems.Add("CheckEdit");
		}

		public static void DrawGridColumnHeaderCheckBox(bool aDraw, Graphics g, RepositoryItemCheckEdit edit, ColumnHeaderCustomDrawEventArgs e, bool Checked)
		{
			DevExpressGridControl.DrawGridColumnHeaderCheckBox(aDraw, g, edit, e, Checked);
		}



		public static bool IsHitColumnHeader(GridColumn gc, MouseEventArgs e)
		{
			return DevExpressGridControl.IsHitColumnHeader(gc, e);
		}



		public static void DrawCellBorder(RowCellCustomDrawEventArgs e)
		{
			Rectangle r = e.Bounds;

			// DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one first and then
			// inflating by -1 keeps the outline one pixel inside the cell; bounds (0,0,100,20)
			// become (1,1,97,17), covering pixels 1 to 98 across.
			r.Width -= 1;
			r.Height -= 1;
			r.Inflate(-1, -1);

			e.Graphics.DrawRectangle(borderPen, r);
		}

		public static void DrawNavigateColumn(DevExpressGridView gv, RowCellCustomDrawEventArgs e)
		{
			// A user-configured underlined grid font wins; the static default is used only when
			// none is returned.
			var font = CustomFontUtil.GetUnderlinedFont(CustomFontUserType.DataGrid, gv);
			if (font != null) {
				e.Appearance.Font = font;
			} else {
				e.Appearance.Font = FontUnderlined;
			}

			// On a non-white background the system highlight text color keeps the text readable;
			// on white the link is drawn blue.
			if (e.Appearance.BackColor != Color.White) {
				e.Appearance.ForeColor = SystemColors.HighlightText;
			} else {
				e.Appearance.ForeColor = Color.Blue;
			}
		}
	}

}
