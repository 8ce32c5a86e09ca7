/*
 * Shared static helpers for the UI layer: ratio maths that never divides by zero, hit testing and
 * bar drawing for DevExpress grids, line-break counting, schedule checks on a Set and loading of
 * scanner options. The helpers are independent, except that the Rate overloads funnel into one and
 * ScheduleEnded relies on HasScheduleSetting.
 */
using System;
using System.Collections.Generic;
using ZenmeMex.Common;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;
using System.Xml;

namespace ZenmeMex.SQLSvr.UIA
{
    public static class UIAUtil
    {
        public static int ChartYMax = 100, ChartYMin = 0;
        public static TimeSpan OneDay = new TimeSpan(1, 0, 0, 0), OneHour = new TimeSpan(0, 1, 0, 0), HalfHour = new TimeSpan(0, 0, 30, 0);
        public static StringFormat CustomDrawCellDrawStringFormat;

        /// <summary>
        /// Cell text drawn with this format is vertically centred, kept on one line and cut with an
        /// ellipsis when it is too wide.
        /// </summary>
        static UIAUtil()
        {
            CustomDrawCellDrawStringFormat = new StringFormat();
            CustomDrawCellDrawStringFormat.LineAlignment = StringAlignment.Center;
            CustomDrawCellDrawStringFormat.FormatFlags = StringFormatFlags.NoWrap;
            CustomDrawCellDrawStringFormat.Trimming = StringTrimming.EllipsisCharacter;
        }
        
        /// <summary>
        /// The denominator comes first. A zero denominator yields positive infinity for a zero or
        /// positive numerator, so 0/0 gives PositiveInfinity rather than NaN, and negative infinity
        /// otherwise.
        /// </summary>
        public static double Rate(double denominator, double numerator)
        {
            if (denominator != 0)
                return numerator / denominator;
            if (numerator >= 0.0)
                return double.PositiveInfinity;
            else
                return double.NegativeInfinity;
        }

        public static double Rate(System.Collections.Generic.Dictionary<TSQLStatementType, int> before, System.Collections.Generic.Dictionary<TSQLStatementType, int> after, TSQLStatementType type)
        {
            // Divides after by before; for example, 4 before and 2 after give 0.5. A type missing
            // from either dictionary throws KeyNotFoundException.
            return Rate(before[type], after[type]);
        }

        public static double Rate(GoalStat before, GoalStat after, Goal goal)
        {
            return Rate(before.GetValue(goal), after.GetValue(goal));
        }

        public static int Add(IEnumerable<int> longs)
        {
            // An empty sequence sums to 0.
            int totalSize = 0;
            foreach (int size in longs)
            {
                totalSize += size;
            }

            return totalSize;
        }
        
        public static bool IsValidTimeSpan(System.TimeSpan ts)
        {
            // Ticks equal to long.MinValue, that is TimeSpan.MinValue, serve as the invalid
            // marker.
            return (ts.Ticks != long.MinValue);
        }

        public static T[] SingleArray<T>(T t)
        {
            return new T[] { t };
        }

        public static GridHitInfo HitInfo(GridView gv, Point mousePosition)
        {
            // The point is in screen coordinates and is converted to the grid control's client
            // area before the hit test.
            return gv.CalcHitInfo(gv.GridControl.PointToClient(mousePosition));
        }

        public static void ImplementSQLStatisticCompareBar(DevExpressGridControl aGrid, 
            RowCellCustomDrawEventArgs e, double aPercent, bool aIsFocusedRow)
        {
            double value = aPercent;
            DevExpress.Utils.AppearanceObject appearance = e.Appearance;
            DevExpress.Utils.Drawing.GraphicsCache cache = e.Cache;
            string strLongest = "+999.99%";
            SizeF size = appearance.CalcTextSize(cache, strLongest, e.Bounds.Width);
            // Text width is measured on the widest expected label, so every cell reserves the same
            // space for text.
            int mWidth = Convert.ToInt32(Math.Round(size.Width, MidpointRounding.AwayFromZero));
            System.Drawing.Brush fromBrush;
            System.Drawing.Brush toBrush;
            System.Drawing.Pen pen;
            {
                if (aPercent < 0)
                {
                    fromBrush = SQLWorkloadDraw.BrushRed;
                    pen = SQLWorkloadDraw.PenRedBorder;
                }
                else
                {
                    fromBrush = SQLWorkloadDraw.BrushGreen;
                    pen = SQLWorkloadDraw.PenGreenBorder;
                }
            }
            // Colour is fixed before clamping, and the bar fraction is then the magnitude capped
            // at 1. For example, -2.5 draws a full red bar and 0.3 draws a green bar 0.3 long,
            // while the label still shows the original value.
            if (aPercent > 1.0)
                aPercent = 1.0;
            if (aPercent < 0)
                aPercent = Math.Min(1.0, Math.Abs(aPercent));
            toBrush = SQLWorkloadDraw.BrushBlack;
            aGrid.DrawImprovedBar(e, GridBarDisplayStyle.GradientWithLine, SQLWorkloadDraw.BrushTransparent, fromBrush, toBrush, pen,
                SQLWorkloadString.PercentString(value), mWidth,
                aPercent);
        }

        public static int CountLinebreak(string s)
        {
            int count = 0;
            int i = 0;
            while (i != -1)
            {
                // Only the two-character CRLF pair counts; a lone "\n" is ignored. Stepping one
                // past each match avoids finding it again, so "a\r\nb\r\n" gives 2.
                i = s.IndexOf("\r\n", i);
                if (i != -1)
                {
                    count++;
                    i++;
                }
            }
            return count;
        }

        /// <summary>
        /// True when an old item is shown and the new ID is absent or differs; with no old item
        /// there is nothing to clean.
        /// </summary>
        public static bool CanCleanOld(UniqueID oldU, UniqueID newU)
        {
            //oldU shown in Gui
            return oldU != null && (newU == null || oldU.ID != newU.ID);
        }

        public static bool ScheduleEnded(Set set)
        {
            if (set != null && HasScheduleSetting(set))
            {
                WindowsSchedule s = set.Schedule;
                switch (s.Mode)
                {
                    case WindowsScheduleMode.SqlProfilerOverride:
                        // One-off mode ends at the start date plus the start time of day plus the
                        // duration; for example, a 22:00 start lasting 3 hours ends at 01:00 the
                        // next day.
                        return s.StartDate + s.StartTime.TimeOfDay + s.Duration < DateTime.Now;
                    case WindowsScheduleMode.Daily:
                    case WindowsScheduleMode.Weekly:
                    case WindowsScheduleMode.Monthly:
                        // Recurring modes end only when an end date is enabled. Otherwise, like
                        // any other mode, they return false.
                        if (s.EnableEndDate)
                            return s.EndDate + s.StartTime.TimeOfDay + s.Duration < DateTime.Now;
                        break;
                }
            }
            return false;
        }

        public static bool HasScheduleSetting(Set set)
        {
            return set != null && set.Schedule != null && !set.Schedule.Blank && set.Schedule.Enable;
        }

        public static bool IsFormShowing(Form f)
        {
            // Compares each form in Application.OpenForms by reference with f.
            foreach (Form ff in Application.OpenForms)
            {
                if (ff == f)
                    return true;
            }
            return false;
        }

        public static ScanOptions LoadDefaultOptions()
        {
            ScanOptions options = null;
            string text = TParaUIA.Instance.UIAScanOptions;
            // A stored XML option string takes precedence; the individual scanner parameters are
            // used only when it is null or empty.
            if (!String.IsNullOrEmpty(text))
            {
                using (System.IO.StringReader sr = new System.IO.StringReader(text))
                {
                    using (System.Xml.XmlReader r = XmlReader.Create(sr, TSQLSvrCommonXml.ReaderSettings))
                    {
                        SQLWorkloadSQLServerCommon.Read(r, out options);
                    }
                }
            }
            else
            {
                options = new ScanOptions();
                options.SkipComment = TParaUIA.Instance.Scanner_SkipComment;
                options.SkipTables = TParaUIA.Instance.Scanner_SkipTables;
                options.MatchKeyWord = TParaUIA.Instance.Scanner_MatchKeyWord;
                options.NumOfSkipChar = TParaUIA.Instance.Scanner_NumOfSkipChar;
                options.ContinChar = TParaUIA.Instance.Scanner_ContinChar;
            }
            return options;
        }
    }
}
