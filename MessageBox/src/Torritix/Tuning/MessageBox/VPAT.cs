/*
 * Turns Ctrl+Up, Ctrl+Down, Ctrl+Left and Ctrl+Right into one-step scrolling for WinForms
 * scrollable controls, DevExpress XtraScrollableControl and TreeList. Each public overload decodes
 * the key into a vertical and a horizontal direction and moves each axis within its limits. It
 * returns true when either position changed, which callers such as the table layout panel use to
 * treat the key as handled.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;

namespace Torritix.Tuning.MessageBox
{
    public class VPAT
    {
        /// <summary>
        /// Both axes are tried; since each key sets at most one direction, at most one scroll bar
        /// moves.
        /// </summary>
        public static bool HandleKeyScroll (ScrollableControl sc, Keys keyData)
        {
            int vert, hori;

            GetScrollDirection (keyData, out vert, out hori);

            bool yWasChanged = ManualScroll (sc.VerticalScroll, vert);
            bool xWasChanged = ManualScroll (sc.HorizontalScroll, hori);

            return yWasChanged ? yWasChanged : xWasChanged;
        }

        public static bool HandleKeyScroll (XtraScrollableControl sc, Keys keyData)
        {
            int vert, hori;

            GetScrollDirection (keyData, out vert, out hori);

            bool yWasChanged = ManualScroll (sc.VerticalScroll, vert);
            bool xWasChanged = ManualScroll (sc.HorizontalScroll, hori);

            return yWasChanged ? yWasChanged : xWasChanged;
        }

        /// <summary>
        /// Only exact combinations match, so Ctrl+Shift+Up or a plain arrow leaves both directions
        /// at 0.
        /// </summary>
        private static void GetScrollDirection (Keys keyData, out int vert, out int hori)
        {
            vert = 0;
            hori = 0;
            if ((Keys.Control | Keys.Up) == keyData)
            {
                vert = -1;
            }
            if ((Keys.Control | Keys.Down) == keyData)
            {
                vert = 1;
            }
            if ((Keys.Control | Keys.Left) == keyData)
            {
                hori = -1;
            }
            if ((Keys.Control | Keys.Right) == keyData)
            {
                hori = 1;
            }
        }

        /// <summary>
        /// A zero direction, or a disabled or hidden scroll bar, leaves the value alone and reports
        /// no change.
        /// </summary>
        private static bool ManualScroll (ScrollProperties sp, int direction)
        {
            if (direction != 0)
            {
                if (sp.Enabled && sp.Visible)
                {
                    int old = sp.Value;
                    int val = sp.Value + sp.SmallChange * direction;
                    // The upper limit 1 + Maximum - LargeChange is the highest value reachable by
                    // dragging the scroll bar; e.g. Maximum 100, LargeChange 20, SmallChange 5 and
                    // value 78 give 83, clamped to 81.
                    int adjustedValue = val.Bound (sp.Minimum, 1 + sp.Maximum - sp.LargeChange);
                    sp.Value = adjustedValue;
                    sp.Value = adjustedValue;
                    return old != adjustedValue;
                }
            }
            return false;
        }

        /// <summary>
        /// Same stepping and limits as the WinForms version, applied to DevExpress scroll
        /// properties.
        /// </summary>
        private static bool ManualScroll (XtraScrollProperties sp, int direction)
        {
            if (direction != 0)
            {
                if (sp.Enabled && sp.Visible)
                {
                    int old = sp.Value;
                    int val = sp.Value + sp.SmallChange * direction;
                    int adjustedValue = val.Bound (sp.Minimum, 1 + sp.Maximum - sp.LargeChange);
                    sp.Value = adjustedValue;
                    sp.Value = adjustedValue;
                    return old != adjustedValue;
                }
            }
            return false;
        }

        /// <summary>
        /// Vertical keys move the top visible node by one, kept between 0 and VisibleNodesCount -
        /// 1, so with no visible nodes Ctrl+Down yields -1. Horizontal keys move LeftCoord by 10,
        /// never below 0.
        /// </summary>
        public static bool HandleKeyScroll (TreeList tree, Keys keyData)
        {
            int vert, hori;

            GetScrollDirection (keyData, out vert, out hori);

            bool yWasChanged = false;
            bool xWasChanged = false;
            if (vert != 0)
            {
                if (tree.Enabled && tree.Visible)
                {
                    int old = tree.TopVisibleNodeIndex;
                    int val = old +  vert;
                    int adjustedValue = val.Bound (0, tree.VisibleNodesCount - 1);
                    tree.TopVisibleNodeIndex = adjustedValue;
                    yWasChanged = old != adjustedValue;
                }
            }
            if (hori != 0)
            {
                if (tree.Enabled && tree.Visible)
                {
                    int old = tree.LeftCoord;

                    const int howMuch = 10; 
                    int val = old + howMuch * hori;
                    int adjustedValue = val.Bound(0, (int) Int32.MaxValue);
                    tree.LeftCoord = adjustedValue;
                    xWasChanged = old != adjustedValue;
                }
            }

            return yWasChanged ? yWasChanged : xWasChanged;
        }
    }
}
