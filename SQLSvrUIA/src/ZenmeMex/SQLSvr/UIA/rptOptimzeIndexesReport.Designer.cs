// Written from the report's slices (rptOptimzeIndexesReport*.cs): no version held its layout. The plainest layout of the
// controls and bands they fill: title, workload summary, recommended indexes, impacted SQL (with each statement's
// indexes, projections, other statistics, text and plans) and the index script; each band's BeforePrint wired to the
// slice that fills it.
using System.Drawing;
using DevExpress.XtraCharts;
using DevExpress.XtraReports.UI;

namespace ZenmeMex.SQLSvr.UIA
{
    public partial class rptOptimzeIndexesReport
    {
        static XRLabel L(string aName, string aText, float x, float y, float w = 200) { return new XRLabel { Name = aName, Text = aText, BoundsF = new RectangleF(x, y, w, 20) }; }
        static XRTableCell C(string aName, string aText = "") { return new XRTableCell { Name = aName, Text = aText }; }
        static XRTableRow R(params XRTableCell[] aCells) { XRTableRow r = new XRTableRow(); r.Cells.AddRange(aCells); return r; }
        static XRTable T(float y, params XRTableRow[] aRows) { XRTable t = new XRTable { BoundsF = new RectangleF(0, y, 650, 20 * aRows.Length) }; t.Rows.AddRange(aRows); return t; }
        static T B<T>(T aBand, float aHeight, params XRControl[] aControls) where T : Band { aBand.HeightF = aHeight; aBand.Controls.AddRange(aControls); return aBand; }
        static DetailReportBand D(int aLevel, params Band[] aBands) { DetailReportBand d = new DetailReportBand { Level = aLevel }; d.Bands.AddRange(aBands); return d; }
        static DevExpress.XtraReports.UI.XRPanel P(float y) { return new XRPanel { BoundsF = new RectangleF(0, y, 650, 20) }; }
        static ZenmeMex.Common.DevExpressReportProgressBar Bar(float y) { return new ZenmeMex.Common.DevExpressReportProgressBar { BoundsF = new RectangleF(460, y, 190, 20) }; }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            // Title.
            lblQuest = L("lblQuest", "Quest", 0, 0); lblSQLOptimizer = L("lblSQLOptimizer", "SQL Optimizer", 0, 20);
            lblForSQLServer = L("lblForSQLServer", "for SQL Server", 200, 20);
            lblReportTitle = L("lblReportTitle", "Optimize Indexes Report", 0, 40, 300);
            lblSetName = L("lblSetName", "", 300, 40, 350); lblSetName.BeforePrint += lblSetName_BeforePrint;
            lblDate = L("lblDate", "Date", 0, 60, 100); lblDateValue = L("lblDateValue", "", 100, 60, 300); lblDateValue.BeforePrint += lblDateValue_BeforePrint;
            ReportHeader = B(new ReportHeaderBand(), 80, lblQuest, lblSQLOptimizer, lblForSQLServer, lblReportTitle, lblSetName, lblDate, lblDateValue);
            // Workload summary.
            lblGroupInfo = L("lblGroupInfo", "Workload Summary", 0, 0, 650);
            ghWorkloadSummary = B(new GroupHeaderBand(), 20, lblGroupInfo);
            lblWorkloadName = L("lblWorkloadName", "Optimize Indexes Name", 0, 0); lblSQLWorkloadNameContent = L("lblSQLWorkloadNameContent", "", 250, 0, 400);
            xrLabel14 = L("xrLabel14", "Workload Source", 0, 20); lblWrokloadCriteriaSource = L("lblWrokloadCriteriaSource", "", 250, 20, 400);
            xrLabel15 = L("xrLabel15", "Workload Date", 0, 40); lblWorkloadCriteriaDate = L("lblWorkloadCriteriaDate", "", 250, 40, 400);
            xrLabel16 = L("xrLabel16", "Snapshots", 0, 60); lblWorkloadCriteriaSnapshot = L("lblWorkloadCriteriaSnapshot", "", 250, 60, 400);
            lblIndexAdviseTime = L("lblIndexAdviseTime", "Index Advise Time", 0, 80);
            lblCumulatedSearchTime = L("lblCumulatedSearchTime", "Cumulated Search Time", 0, 100); lblCumulatedSearchTimeContent = L("lblCumulatedSearchTimeContent", "", 250, 100, 400);
            lblDurationSinceLastBestSoFar = L("lblDurationSinceLastBestSoFar", "Duration Since Last Best So Far", 0, 120); lblDurationSinceLastBestSoFarContent = L("lblDurationSinceLastBestSoFarContent", "", 250, 120, 400);
            lblLatestIndexAdviseStartTime = L("lblLatestIndexAdviseStartTime", "Latest Index Advise Start Time", 0, 140); lblLatestIndexAdviseStartTimeContent = L("lblLatestIndexAdviseStartTimeContent", "", 250, 140, 400);
            lblIndexConfigurationSummary = L("lblIndexConfigurationSummary", "Index Configuration Summary", 0, 160);
            lblNumberOfIndexRecommended = L("lblNumberOfIndexRecommended", "Number of Indexes Recommended", 0, 180); lblNumberOfIndexRecommendedContent = L("lblNumberOfIndexRecommendedContent", "", 250, 180, 400);
            lblTotalNumberOfSQLUsingRecommendedIndexes = L("lblTotalNumberOfSQLUsingRecommendedIndexes", "Total Number of SQL Using Recommended Indexes", 0, 200); lblTotalNumberOfSQLUsingRecommendedIndexesContent = L("lblTotalNumberOfSQLUsingRecommendedIndexesContent", "", 250, 200, 400);
            lblImprovementFoundSoFar = L("lblImprovementFoundSoFar", "Improvement Found So Far", 0, 220);
            lblCostImproments = L("lblCostImproments", "", 250, 220, 130); lblIOImprovement = L("lblIOImprovement", "", 380, 220, 130); lblCPUImprovement = L("lblCPUImprovement", "", 510, 220, 140);
            devExpressReportChartSummary = new ZenmeMex.Common.DevExpressCtrls.DevExpressReportChart { Name = "devExpressReportChartSummary", BoundsF = new RectangleF(0, 240, 650, 200) };
            for (int i = 0; i < 4; i++) devExpressReportChartSummary.Series.Add(new Series("Series" + i, ViewType.Bar));
            devExpressReportChartSummary.BeforePrint += devExpressReportChart1_BeforePrint;
            devExpressReportChartSummary.CustomDrawAxisLabel += devExpressReportChart1_CustomDrawAxisLabel;
            dtlSummary = B(new DetailBand(), 440, lblWorkloadName, lblSQLWorkloadNameContent, xrLabel14, lblWrokloadCriteriaSource, xrLabel15, lblWorkloadCriteriaDate, xrLabel16, lblWorkloadCriteriaSnapshot,
                lblIndexAdviseTime, lblCumulatedSearchTime, lblCumulatedSearchTimeContent, lblDurationSinceLastBestSoFar, lblDurationSinceLastBestSoFarContent, lblLatestIndexAdviseStartTime, lblLatestIndexAdviseStartTimeContent,
                lblIndexConfigurationSummary, lblNumberOfIndexRecommended, lblNumberOfIndexRecommendedContent, lblTotalNumberOfSQLUsingRecommendedIndexes, lblTotalNumberOfSQLUsingRecommendedIndexesContent,
                lblImprovementFoundSoFar, lblCostImproments, lblIOImprovement, lblCPUImprovement, devExpressReportChartSummary);
            dtlSummary.BeforePrint += dtlSummary_BeforePrint;
            // Recommended indexes: one table a row of CurrentGen.Indexes.
            lblRecommenedIndexes = L("lblRecommenedIndexes", "Recommended Indexes", 0, 0, 650); lblRecommenedIndexes.BeforePrint += lblRecommenedIndexes_BeforePrint;
            dtlRecommendedIndexHeader = B(new ReportHeaderBand(), 20, lblRecommenedIndexes);
            lblRecommendedIndexDetailsHeader = L("lblRecommendedIndexDetailsHeader", "", 0, 0, 650);
            xrTable2 = T(20,
                xrTableRow3 = R(lblRecommendedIndex_IndexName = C("lblRecommendedIndex_IndexName", "Index Name"), lblRecommendedIndex_IndexNameContent = C("lblRecommendedIndex_IndexNameContent")),
                xrTableRow4 = R(lblRecommendedIndex_TableName = C("lblRecommendedIndex_TableName", "Table Name"), lblRecommendedIndex_TableNameContent = C("lblRecommendedIndex_TableNameContent")),
                xrTableRow5 = R(lblRecommendedIndex_IndexColumns = C("lblRecommendedIndex_IndexColumns", "Index Columns"), lblRecommendedIndex_IndexColumnsContent = C("lblRecommendedIndex_IndexColumnsContent")),
                xrTableRow6 = R(lblRecommendedIndex_NumberofSQLAffected = C("lblRecommendedIndex_NumberofSQLAffected", "Number of SQL Affected"), lblRecommendedIndex_NumberofSQLAffectedContent = C("lblRecommendedIndex_NumberofSQLAffectedContent")),
                xrTableRow8 = R(lblRecommendedIndex_IndexSchema = C("lblRecommendedIndex_IndexSchema", "Index Schema"), lblRecommendedIndex_IndexSchemaContent = C("lblRecommendedIndex_IndexSchemaContent")),
                xrTableRow9 = R(lblRecommendedIndex_IndexType = C("lblRecommendedIndex_IndexType", "Index Type"), lblRecommendedIndex_IndexTypeContent = C("lblRecommendedIndex_IndexTypeContent")),
                xrTableRow10 = R(lblRecommendedIndex_DropScript = C("lblRecommendedIndex_DropScript", "Drop Script"), lblRecommendedIndex_DropScriptContent = C("lblRecommendedIndex_DropScriptContent")));
            dtlRecommendedIndexList = B(new DetailBand(), 160, lblRecommendedIndexDetailsHeader, xrTable2);
            dtlRecommendedIndexList.BeforePrint += dtlRecommendedIndexList_BeforePrint;
            dtlRecommendedIndex = D(0, dtlRecommendedIndexHeader, dtlRecommendedIndexList);
            // Impacted SQL: one statement a row of CurrentGen.SQLs, then its own bands.
            lblImpactedSQL_HeaderContent = L("lblImpactedSQL_HeaderContent", "", 0, 0, 650); lblImpactedSQL_HeaderContent.BeforePrint += lblImpactedSQL_HeaderContent_BeforePrint;
            dtlImpactSQLHeader = B(new ReportHeaderBand(), 20, lblImpactedSQL_HeaderContent);
            lblImpactedSQLDetails_Header = L("lblImpactedSQLDetails_Header", "", 0, 0, 650);
            xrTable1 = T(20,
                xrTableRow1 = R(lblImpactedSQLDetails_Name = C("lblImpactedSQLDetails_Name", "Name"), lblImpactedSQLDetails_NameContent = C("lblImpactedSQLDetails_NameContent")),
                xrTableRow20 = R(lblImpactedSQLDetails_SQLType = C("lblImpactedSQLDetails_SQLType", "SQL Type"), lblImpactedSQLDetails_SQLTypeContent = C("lblImpactedSQLDetails_SQLTypeContent")),
                xrTableRow23 = R(lblImpactedSQLDetails_NumOfExec = C("lblImpactedSQLDetails_NumOfExec", "Number of Executions"), lblImpactedSQLDetails_NumOfExecContent = C("lblImpactedSQLDetails_NumOfExecContent")),
                xrTableRow22 = R(lblImpactedSQLDetails_NumOfRecommendedIndexes = C("lblImpactedSQLDetails_NumOfRecommendedIndexes", "Number of Recommended Indexes"), lblImpactedSQLDetails_NumOfRecommendedIndexesContent = C("lblImpactedSQLDetails_NumOfRecommendedIndexesContent")),
                xrTableRow13 = R(lblImpactedSQLDetails_SQLTextPreview = C("lblImpactedSQLDetails_SQLTextPreview", "SQL Text"), lblImpactedSQLDetails_SQLTextPreviewContent = C("lblImpactedSQLDetails_SQLTextPreviewContent")));
            // Estimated changes: caption cells (values and bars beside them).
            xrTable1.Rows.AddRange(new[] { xrTableRow19 = R(lblImpactedSQLDetails_EstimatedChangesOnCost = C("lblImpactedSQLDetails_EstimatedChangesOnCost", "Estimated Changes on Cost")),
                xrTableRow18 = R(lblImpactedSQLDetails_EstimatedChangesOnIO = C("lblImpactedSQLDetails_EstimatedChangesOnIO", "Estimated Changes on IO Cost")),
                xrTableRow17 = R(lblImpactedSQLDetails_EstimatedChangesOnCPU = C("lblImpactedSQLDetails_EstimatedChangesOnCPU", "Estimated Changes on CPU Cost")) });
            xrTable1.HeightF = 160;
            lblImpactedSQLDetails_EstimatedChangesOnCostContent1 = L("lblImpactedSQLDetails_EstimatedChangesOnCostContent1", "", 250, 120);
            lblImpactedSQLDetails_EstimatedChangesOnIOContent1 = L("lblImpactedSQLDetails_EstimatedChangesOnIOContent1", "", 250, 140);
            lblImpactedSQLDetails_EstimatedChangesOnCPUContent1 = L("lblImpactedSQLDetails_EstimatedChangesOnCPUContent1", "", 250, 160);
            pbImpactedSQLDetails_ChangesOnCost = Bar(120); pbImpactedSQLDetails_ChangesOnIO = Bar(140); pbImpactedSQLDetails_ChangesOnCPU = Bar(160);
            lblImpactedSQLDetails_ImpactSQLDetails = B(new DetailBand(), 180, lblImpactedSQLDetails_Header, xrTable1, lblImpactedSQLDetails_EstimatedChangesOnCostContent1, pbImpactedSQLDetails_ChangesOnCost,
                lblImpactedSQLDetails_EstimatedChangesOnIOContent1, pbImpactedSQLDetails_ChangesOnIO, lblImpactedSQLDetails_EstimatedChangesOnCPUContent1, pbImpactedSQLDetails_ChangesOnCPU);
            lblImpactedSQLDetails_ImpactSQLDetails.BeforePrint += lblImpactedSQLDetails_ImpactSQLDetails_BeforePrint;
            //   the statement's recommended indexes
            lblSQLRecommnedIndex = L("lblSQLRecommnedIndex", "Recommended Indexes", 0, 0, 650);
            xrTable4 = T(20, xrTableRow11 = R(xrTableCell1 = C("xrTableCell1", "Index Name"), xrTableCell2 = C("xrTableCell2", "Table"), xrTableCell3 = C("xrTableCell3", "Columns"), xrTableCell4 = C("xrTableCell4", "Type")));
            dtlSQLRecommendIndexHeader = B(new ReportHeaderBand(), 40, lblSQLRecommnedIndex, xrTable4);
            xrTable5 = T(0, xrTableRow12 = R(celSQLIndexName = C("celSQLIndexName"), celSQLIndexTable = C("celSQLIndexTable"), celSQLIndexColumn = C("celSQLIndexColumn"), celSQLIndexType = C("celSQLIndexType")));
            dtlSQLRecommendIndexDetail = B(new DetailBand(), 20, xrTable5);
            dtlSQLRecommendIndexDetail.BeforePrint += dtlSQLRecommendIndexDetail_BeforePrint;
            dtlSQLRecommendIndex = D(0, dtlSQLRecommendIndexHeader, dtlSQLRecommendIndexDetail);
            //   its projections (a label column, then up to six statistics; the last two only for stored procedures)
            lblSQLProjection = L("lblSQLProjection", "SQL Projection", 0, 0, 650);
            dtlProjectionHeader = B(new ReportHeaderBand(), 20, lblSQLProjection);
            tblSQLProjectionTotal = T(0, xrTableRow2 = R(celProjectionTotal = C("celProjectionTotal")),
                xrTableRow14 = R(xrTableCell8 = C("xrTableCell8", "Statistic"), C(""), C(""), C(""), C(""), xrTableCell22 = C("xrTableCell22"), xrTableCell25 = C("xrTableCell25")),
                xrTableRow15 = R(xrTableCell28 = C("xrTableCell28", "Original"), C(""), C(""), C(""), C(""), xrTableCell23 = C("xrTableCell23"), xrTableCell38 = C("xrTableCell38")),
                xrTableRow16 = R(xrTableCell33 = C("xrTableCell33", "Projected"), C(""), C(""), C(""), C(""), xrTableCell24 = C("xrTableCell24"), xrTableCell39 = C("xrTableCell39")));
            tblSQLProjectionPreExecution = T(80, xrTableRow21 = R(xrTableCell5 = C("xrTableCell5", "Per Execution")),
                xrTableRow25 = R(xrTableCell7 = C("xrTableCell7", "Statistic"), C(""), C(""), C(""), C(""), xrTableCell27 = C("xrTableCell27"), xrTableCell41 = C("xrTableCell41")),
                xrTableRow26 = R(xrTableCell14 = C("xrTableCell14", "Original"), C(""), C(""), C(""), C(""), xrTableCell32 = C("xrTableCell32"), xrTableCell42 = C("xrTableCell42")),
                xrTableRow27 = R(xrTableCell18 = C("xrTableCell18", "Projected"), C(""), C(""), C(""), C(""), xrTableCell37 = C("xrTableCell37"), xrTableCell43 = C("xrTableCell43")));
            dtlProjectionDetail = B(new DetailBand(), 160, tblSQLProjectionTotal, tblSQLProjectionPreExecution);
            dtlProjection = D(1, dtlProjectionHeader, dtlProjectionDetail);
            //   its other statistics
            lblOtherStat = L("lblOtherStat", "Other Statistics", 0, 0, 650);
            dtlOtherStatHeader = B(new ReportHeaderBand(), 20, lblOtherStat);
            xrTable3 = T(0, xrTableRow34 = R(celStatColumnName = C("celStatColumnName"), celStatValue = C("celStatValue")));
            dtlOtherStatDetail = B(new DetailBand(), 20, xrTable3);
            dtlOtherStatDetail.BeforePrint += dtlOtherStatDetail_BeforePrint;
            dtlOtherStat = D(2, dtlOtherStatHeader, dtlOtherStatDetail);
            //   its text and plans
            lblImpactedSQLDetails_SQLText = L("lblImpactedSQLDetails_SQLText", "SQL Text", 0, 0, 650);
            lblImpactedSQLDetails_SQLTextContent = new XRRichText { Name = "lblImpactedSQLDetails_SQLTextContent", BoundsF = new RectangleF(0, 20, 650, 60) };
            lblImpactedSQLDetails_OriginalPlan = L("lblImpactedSQLDetails_OriginalPlan", "Original Plan", 0, 80, 650); panOrgPlan = P(100);
            lblImpactedSQLDetails_RecommendedPlan = L("lblImpactedSQLDetails_RecommendedPlan", "Recommended Plan", 0, 120, 650); panNewPlan = P(140);
            dtlSQLTextAndPlanHeader = B(new ReportHeaderBand(), 0);
            dtlSQLTextAndPlanDetail = B(new DetailBand(), 160, lblImpactedSQLDetails_SQLText, lblImpactedSQLDetails_SQLTextContent, lblImpactedSQLDetails_OriginalPlan, panOrgPlan, lblImpactedSQLDetails_RecommendedPlan, panNewPlan);
            dtlSQLTextAndPlan = D(3, dtlSQLTextAndPlanHeader, dtlSQLTextAndPlanDetail);
            dtlImpactSQL = D(1, dtlImpactSQLHeader, lblImpactedSQLDetails_ImpactSQLDetails, dtlSQLRecommendIndex, dtlProjection, dtlOtherStat, dtlSQLTextAndPlan);
            // Index script.
            lblRecommendedIndexScripts = L("lblRecommendedIndexScripts", "Recommended Index Scripts", 0, 0, 650);
            dtlRecommendedIndexScriptsHeader = B(new ReportHeaderBand(), 20, lblRecommendedIndexScripts);
            lblScriptText = new XRRichText { Name = "lblScriptText", BoundsF = new RectangleF(0, 0, 650, 100) };
            dtlRecommendedIndexScriptDetails = B(new DetailBand(), 100, lblScriptText);
            dtlRecommendedIndexScript = D(2, dtlRecommendedIndexScriptsHeader, dtlRecommendedIndexScriptDetails);
            dtlRecommendedIndexScript.BeforePrint += dtlRecommendedIndexScript_BeforePrint;

            Bands.AddRange(new Band[] { ReportHeader, ghWorkloadSummary, dtlSummary, dtlRecommendedIndex, dtlImpactSQL, dtlRecommendedIndexScript });
            BeforePrint += rptOptimzeIndexesReport_BeforePrint;
        }
    }
}
