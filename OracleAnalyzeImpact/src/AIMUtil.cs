/*
 * Helpers for the analyze-impact UI: checking whether a form is open, grid hit-testing, drawing a
 * signed percentage bar in a grid cell, mapping AffectedSQLStatus to outcome enums, and building
 * scanner options from stored preferences. The methods share no state except the two public chart
 * bounds, which any caller can change.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ZenmeMex.Oracle.Common;
using ZenmeMex.Common;
using ZenmeMex.MessageBox;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.SQLWorkload;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public static class AIMUtil
    {
        /// <summary>
        /// Public mutable statics with defaults of 100 and 0, shared by every user of this class.
        /// </summary>
        public static int ChartYMax = 100;
        public static int ChartYMin = 0;

        public static bool IsFormShowing(Form f)
        {
            // Open forms are compared by reference, so a form that has been closed is no longer in
            // OpenForms and returns false.
            foreach (Form formopened in Application.OpenForms)
            {
                if (formopened == f)
                {
                    return true;
                }
            }
            return false;
        }

        public static GridHitInfo HitInfo(GridView gv, Point mousePosition)
        {
            // mousePosition must be in screen coordinates. It is converted to the grid control's
            // client coordinates before the hit test.
            return gv.CalcHitInfo(gv.GridControl.PointToClient(mousePosition));
        }

        public static void ImplementSQLStatisticCompareBar(DevExpressGridControl aGrid, RowCellCustomDrawEventArgs e, double aPercent, bool aIsFocusedRow)
        {
            // percent keeps the original signed value for the label text, while aPercent is
            // clamped below to a bar length between 0 and 1.
            double percent = aPercent;

            // The text width is sized to the widest expected label, "+999.99%", so the bar starts
            // at the same offset whatever the value.
            SizeF sizeF = e.Appearance.CalcTextSize(e.Cache, "+999.99%", e.Bounds.Width);
            int width = Convert.ToInt32(Math.Round(sizeF.Width, MidpointRounding.AwayFromZero));

            Brush barColor;
            Pen borderColor;

            // Zero counts as better.
            if (aPercent < 0)
            {
                //worse
                barColor = SQLWorkloadDraw.BrushWorse;
                borderColor = SQLWorkloadDraw.PenWorseBorder;
            }
            else
            {
                //better
                barColor = SQLWorkloadDraw.BrushBetter;
                borderColor = SQLWorkloadDraw.PenBetterBorder;
            }

            //normalize to 100%
            if (aPercent > 1.0)
            {
                aPercent = 1.0;
            }
            // Example: -2.5 gets worse colours, the label comes from -2.5, and the bar length is
            // 1.0. Another: 0.4 gets better colours with a bar length of 0.4.
            if (aPercent < 0)
            {
                aPercent = Math.Min(1, Math.Abs(aPercent));
            }

            Brush brushFont = aIsFocusedRow ? SQLWorkloadDraw.BrushWhite : SQLWorkloadDraw.BrushBlack;
            aGrid.DrawImprovedBar(e, GridBarDisplayStyle.TextBeforeGraphic, SQLWorkloadDraw.BrushTransparent, barColor, brushFont, borderColor, SQLWorkloadString.PercentString(percent), width, aPercent);
        }

        public static ImpactSQLOutcome ToImpactSQLOutcome(this AffectedSQLStatus sqlstatus)
        {
            // Any status other than CostChangeOnly and Invalid maps to Normal.
            switch (sqlstatus)
            {
                case AffectedSQLStatus.CostChangeOnly:
                    return ImpactSQLOutcome.CostOnly;
                case AffectedSQLStatus.Invalid:
                    return ImpactSQLOutcome.Invalid;
                default:
                    return ImpactSQLOutcome.Normal;
            }
        }

        public static ImpactSummaryOutcome ToImpactSummaryOutcome(this AffectedSQLStatus sqlstatus)
        {
            switch (sqlstatus)
            {
                case AffectedSQLStatus.CostChangeOnly:
                case AffectedSQLStatus.Invalid:
                    return ImpactSummaryOutcome.JustCostOnlyOrInvalid;
                default: //including warning
                    return ImpactSummaryOutcome.HasStructureChange;
            }
        }

        public static SQLSvr.SQLWorkload.ScanOptions LoadDefaultOptions()
        {
            SQLSvr.SQLWorkload.ScanOptions options = null;
            string DefaultScanOption = TParaAIM.Instance.AIMScanOptions;
            // A non-empty stored AIMScanOptions string is read as XML. Otherwise the options are
            // built from the separate scanner preferences.
            if (!string.IsNullOrEmpty(DefaultScanOption))
            {
                using(var stringReader = new System.IO.StringReader(DefaultScanOption))
                {
                    using (var reader = System.Xml.XmlReader.Create(stringReader, TOracleCommonXML.ReaderSettings))
                    {
                        // options is whatever Read returns through its out parameter, and it is
                        // returned unchanged.
                        SQLWorkloadSQLServerCommon.Read(reader, out options);
                    }
                }
            }
            else
            {
                options = new SQLSvr.SQLWorkload.ScanOptions();
                //read preference values
                options.SkipComment = TParaAIM.Instance.Scanner_SkipComment;
                options.SkipDual = TParaAIM.Instance.Scanner_SkipDual;
                options.MatchKeyWord = TParaAIM.Instance.Scanner_MatchKeyWord;
                options.NumOfSkipChar = TParaAIM.Instance.Scanner_NumOfSkipChar;
                options.ContinChar = TParaAIM.Instance.Scanner_ContinChar;
            }
            return options;
        }
    }
}
