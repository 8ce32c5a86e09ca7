/*
 * Custom-draw helper for a tree list cell. For the focused node while no editor is open, it fills
 * the background only as wide as the text plus 6 pixels and then draws the text. It returns true
 * when it painted and false otherwise, including when an exception is caught and logged.
 */
using System;
using System.Drawing;
using DevExpress.XtraTreeList;
using ZenmeMex.Common.Business.DebugLog;

namespace ZenmeMex.Common
{
	public static class TDevExpressTreeList
	{
		public static bool SetCellBgAsTextWidth(object sender, CustomDrawNodeCellEventArgs e)
		{
			try
			{
				TreeList treeItems = sender as TreeList;

				//c// Expand cell area to the text width
				if (e.Node != treeItems.FocusedNode || treeItems.ActiveEditor != null)
				{
					//c// Undo expand
					return false;
				}
				using (Brush backgroundBrush = new SolidBrush(e.Appearance.BackColor))
				{
					using (Brush foregroundBrush = new SolidBrush(e.Appearance.ForeColor))
					{
						// Text is measured within the cell width minus 6 pixels of padding. For a
						// 100-pixel cell and 40-pixel text, the fill is 46 pixels wide.
						Size textSize = treeItems.Appearance.FocusedCell.CalcTextSize(e.Cache, e.CellText, e.Bounds.Width - 6).ToSize();

						Rectangle upperRectangle = new Rectangle(
							e.Bounds.X,
							e.Bounds.Y,
							textSize.Width + 6,
							e.Bounds.Height);
						e.Graphics.FillRectangle(backgroundBrush, upperRectangle);
						// The text is drawn across the full cell bounds, not just the filled
						// width.
						e.Graphics.DrawString(e.CellText, e.Appearance.Font, foregroundBrush, e.Bounds, e.Appearance.GetStringFormat());
					}
				}
				return true;
			}
			catch (Exception e0)
			{
				TBaseLogMessage.SendException(LogCategory.Common, e0);
				return false;
			}
		}
	}
}
