using System;
using System.Windows.Forms;

namespace ZenmeMex.Common
{
	public class VPAT
	{
		/// <summary>Handle scroll keys for a control that is derived from ScrollableControl.</summary>
		/// <param name="sc">The scrollable control.</param>
		/// <param name="keyData">The keys that were pressed.</param>
		/// <returns>True if key processing has been handled a scroll was done, otherwise false.</returns>
		public static bool HandleKeyScroll(ScrollableControl sc, Keys keyData)
		{
			int vert, hori;
			GetScrollDirection(keyData, out vert, out hori);
			bool vertChanged = ManualScroll(sc.VerticalScroll, vert);
			bool horiChanged = ManualScroll(sc.HorizontalScroll, hori);
			return (vertChanged || horiChanged);
		}

		private static void GetScrollDirection(Keys keyData, out int vert, out int hori)
		{
			vert = 0;
			hori = 0;
			// The combined Keys values are exact matches, so a key with any extra modifier sets no
			// direction.
			if (keyData == (Keys.RButton | Keys.MButton | Keys.Space | Keys.Control)) { vert = -1; }
			if (keyData == (Keys.Back | Keys.Space | Keys.Control)) { vert = 1; }
			if (keyData == (Keys.LButton | Keys.MButton | Keys.Space | Keys.Control)) { hori = -1; }
			if (keyData == (Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Control)) { hori = 1; }
		}

		private static bool ManualScroll(ScrollProperties sp, int direction)
		{
			// Disabled or hidden scrollbars are left alone so the key is reported as unhandled and
			// can be processed elsewhere.
			if (direction != 0 && sp.Enabled && sp.Visible) {
				// Change the value of the property, with bounds checks.
				// Note use of 1+Maximum-LargeChange due to control MaxDiff (Max+1)-LargeChange.
				int oldValue = sp.Value;
				// The upper bound is (Maximum + 1) - LargeChange because that is the highest Value
				// the scrollbar can show; e.g. Maximum 99 and LargeChange 10 give 90.
				int newValue = TCommon.Bound(oldValue + sp.SmallChange * direction, sp.Minimum, (1 + sp.Maximum) - sp.LargeChange);
				// To get the scrollbar to actually move, you have to call the property twice.
				// You also have to handle all the cases of scrolling up, down, left and right before returning.
				sp.Value = newValue;
				// The second assignment is what makes the scrollbar move on screen.
				sp.Value = newValue;
				return (oldValue != newValue);
			}

			return (false);
		}

		/// <summary>Handle scroll keys for a DevExpress TreeList.</summary>
		/// <param name="tree">The TreeList.</param>
		/// <param name="keyData">The keys that were pressed.</param>
		/// <returns>True if key processing has been handled a scroll was done, otherwise false.</returns>
		public static bool HandleKeyScroll(DevExpress.XtraTreeList.TreeList tree, Keys keyData)
		{
			int vert, hori;
			GetScrollDirection(keyData, out vert, out hori);
			bool vertChanged = false;
			if (vert != 0 && tree.Enabled && tree.Visible) {
				int oldValue = tree.TopVisibleNodeIndex;
				// Scrolls one node per key press, clamped so the top row stays a real visible
				// node; with 5 visible nodes the range is 0..4.
				int newValue = TCommon.Bound(oldValue + vert, 0, tree.VisibleNodesCount - 1);
				tree.TopVisibleNodeIndex = newValue;
				vertChanged = oldValue != newValue;
			}
			bool horiChanged = false;
			if (hori != 0 && tree.Enabled && tree.Visible) {
				// It's not clear whether we need to deal with LargeChange here, I suppose we could use 
				// VisibleWidth rather than hard-coded +/-10.
				int oldValue = tree.LeftCoord;
				// Horizontal scroll moves 10 units per key press and is bounded only below by
				// zero.
				int newValue = TCommon.Bound(oldValue + 10 * hori, 0, Int32.MaxValue);
				tree.LeftCoord = newValue;
				horiChanged = oldValue != newValue;
			}

			return (vertChanged || horiChanged);
		}
	}
}
