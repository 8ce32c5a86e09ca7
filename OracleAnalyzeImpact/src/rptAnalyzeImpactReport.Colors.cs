/*
 * Supplies shared colors for the impact report, marking better, worse and unchanged results;
 * better and worse come from SQLWorkloadDraw.
 */
using System.Collections.Generic;
using System.Drawing;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraReports.UI;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList.Nodes;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public partial class rptAnalyzeImpactReport : ZenmeMex.Oracle.Common.OraReport
    {
        /// <summary>
        /// Color is a struct, so these are copies taken when the type initializes; later changes to
        /// the source values are not seen here, and reassigning these static fields affects every
        /// report.
        /// </summary>
        public static Color ColorBetter = ZenmeMex.SQLWorkload.SQLWorkloadDraw.Better;
        public static Color ColorWorse = ZenmeMex.SQLWorkload.SQLWorkloadDraw.Worse;
        public static Color ColorNormal = Color.FromKnownColor(KnownColor.Gray);



    }
}
