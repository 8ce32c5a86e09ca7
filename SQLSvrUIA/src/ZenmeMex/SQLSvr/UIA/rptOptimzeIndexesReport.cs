/*
 * Builds a DevExpress printable report of index recommendations for a SQL workload. The designer
 * fields describe its bands: a header, a summary, and several sections that each pair a header
 * band with repeated detail rows. The constructor lays out the controls, applies the shared custom
 * fonts, and keeps the set and generation passed in. It also wires three events to handlers on the
 * calling workload report control, so that control supplies the SQL details, per-SQL index lists
 * and index scripts. ClearAll later drops the set and generation references.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using DevExpress.XtraReports.UI;

namespace ZenmeMex.SQLSvr.UIA
{
    public partial class rptOptimzeIndexesReport : ZenmeMex.Common.DevExpressCtrls.DevExpressXtraReport
    {
        /// <summary>
        /// Designer-generated components; InitializeComponent creates and places this field and all
        /// the control fields below, so the constructor must call it before touching any of them.
        /// </summary>
        IContainer components;
        XRPictureBox xrPictureBox1;
        XRPictureBox picSQLOptimizer;
        /// <summary>
        /// Nothing shown assigns FGoal or FStat, so they stay null unless other members of this
        /// partial class set them.
        /// </summary>
        ZenmeMex.SQLWorkload.Goal FGoal;
        ZenmeMex.SQLWorkload.GoalStat FStat;
        DetailBand dtlSummary;
        TopMarginBand TopMargin;
        BottomMarginBand BottomMargin;
        ReportHeaderBand ReportHeader;
        XRControlStyle xrControlStyle1;
        XRLabel lblQuest;
        XRLabel lblSQLOptimizer;
        XRLabel lblDate;
        XRLabel lblForSQLServer;
        XRLabel lblDateValue;
        XRLabel lblReportTitle;
        GroupHeaderBand ghWorkloadSummary;
        XRLabel lblGroupInfo;
        XRLabel lblSetName;
        XRLabel lblWorkloadName;
        XRLabel lblIndexAdviseTime;
        XRLabel lblTotalNumberOfSQLUsingRecommendedIndexesContent;
        XRLabel lblNumberOfIndexRecommendedContent;
        XRLabel lblLatestIndexAdviseStartTimeContent;
        XRLabel lblDurationSinceLastBestSoFarContent;
        XRLabel lblCumulatedSearchTimeContent;
        XRLabel lblTotalNumberOfSQLUsingRecommendedIndexes;
        XRLabel lblNumberOfIndexRecommended;
        XRLabel lblIndexConfigurationSummary;
        XRLabel lblDurationSinceLastBestSoFar;
        XRLabel lblLatestIndexAdviseStartTime;
        XRLabel lblCumulatedSearchTime;
        XRLabel lblSQLWorkloadNameContent;
        /// <summary>
        /// Each DetailReportBand below pairs a ReportHeaderBand with a DetailBand, so that
        /// section's header prints once above its repeated detail rows.
        /// </summary>
        DetailReportBand dtlRecommendedIndex;
        DetailBand dtlRecommendedIndexList;
        ReportHeaderBand dtlRecommendedIndexHeader;
        XRLabel lblRecommenedIndexes;
        DetailReportBand dtlWorkloadInformation;
        DetailBand dtlWorkloadInformationDetails;
        ReportHeaderBand dtlWorkloadInformationHeader;
        XRLabel lblWorkloadInfoHeader;
        DetailReportBand dtlRecommendedIndexScript;
        DetailBand dtlRecommendedIndexScriptDetails;
        ReportHeaderBand dtlRecommendedIndexScriptsHeader;
        XRLabel lblRecommendedIndexScripts;
        FormattingRule formattingRule1;
        DetailReportBand dtlImpactSQL;
        DetailBand lblImpactedSQLDetails_ImpactSQLDetails;
        ReportHeaderBand dtlImpactSQLHeader;
        XRLabel lblImpactedSQL_HeaderContent;
        XRRichText lblScriptText;
        XRTable xrTable2;
        XRTableRow xrTableRow3;
        XRTableCell lblRecommendedIndex_IndexName;
        XRTableCell lblRecommendedIndex_IndexNameContent;
        XRTableRow xrTableRow4;
        XRTableCell lblRecommendedIndex_TableName;
        XRTableCell lblRecommendedIndex_TableNameContent;
        XRTableRow xrTableRow5;
        XRTableCell lblRecommendedIndex_IndexColumns;
        XRTableCell lblRecommendedIndex_IndexColumnsContent;
        XRTableRow xrTableRow6;
        XRTableCell lblRecommendedIndex_NumberofSQLAffected;
        XRTableCell lblRecommendedIndex_NumberofSQLAffectedContent;
        XRTableRow xrTableRow8;
        XRTableCell lblRecommendedIndex_IndexSchema;
        XRTableCell lblRecommendedIndex_IndexSchemaContent;
        XRTableRow xrTableRow9;
        XRTableCell lblRecommendedIndex_IndexType;
        XRTableCell lblRecommendedIndex_IndexTypeContent;
        XRTableRow xrTableRow10;
        XRTableCell lblRecommendedIndex_DropScript;
        XRTableCell lblRecommendedIndex_DropScriptContent;
        XRLabel lblRecommendedIndexDetailsHeader;
        XRLabel lblImpactedSQLDetails_Header;
        XRTable xrTable1;
        XRTableRow xrTableRow1;
        XRTableCell lblImpactedSQLDetails_Name;
        XRTableCell lblImpactedSQLDetails_NameContent;
        XRTableRow xrTableRow20;
        XRTableCell lblImpactedSQLDetails_SQLType;
        XRTableCell lblImpactedSQLDetails_SQLTypeContent;
        XRTableRow xrTableRow23;
        XRTableCell lblImpactedSQLDetails_NumOfExec;
        XRTableCell lblImpactedSQLDetails_NumOfExecContent;
        XRTableRow xrTableRow22;
        XRTableCell lblImpactedSQLDetails_NumOfRecommendedIndexes;
        XRTableCell lblImpactedSQLDetails_NumOfRecommendedIndexesContent;
        XRTableRow xrTableRow19;
        XRTableCell lblImpactedSQLDetails_EstimatedChangesOnCost;
        XRTableCell lblImpactedSQLDetails_EstimatedChangesOnCostContent;
        XRTableRow xrTableRow18;
        XRTableCell lblImpactedSQLDetails_EstimatedChangesOnIO;
        XRTableCell lblImpactedSQLDetails_EstimatedChangesOnIOContent;
        XRTableRow xrTableRow17;
        XRTableCell lblImpactedSQLDetails_EstimatedChangesOnCPU;
        XRTableCell lblImpactedSQLDetails_EstimatedChangesOnCPUContent;
        XRRichText lblImpactedSQLDetails_SQLTextContent;
        XRLabel lblImpactedSQLDetails_SQLText;
        XRLabel lblImpactedSQLDetails_OriginalPlan;
        XRLabel lblImpactedSQLDetails_RecommendedPlan;
        XRPanel panOrgPlan;
        private XRPanel panNewPlan;
        XRLabel lblImpactedSQLDetails_EstimatedChangesOnCostContent1;
        XRLabel lblImpactedSQLDetails_EstimatedChangesOnIOContent1;
        XRLabel lblImpactedSQLDetails_EstimatedChangesOnCPUContent1;
        private XRLabel xrLabel10;
        private XRLabel xrLabel9;
        private XRLabel xrLabel8;
        private XRLabel xrLabel13;
        private XRLabel xrLabel12;
        private XRLabel xrLabel11;
        private XRLabel xrLabel4;
        private XRLabel xrLabel2;
        private XRLabel xrLabel1;
        private XRLabel xrLabel7;
        private XRLabel xrLabel6;
        private XRLabel xrLabel5;
        private ZenmeMex.Common.DevExpressReportProgressBar pbImpactedSQLDetails_ChangesOnCost;
        private ZenmeMex.Common.DevExpressReportProgressBar pbImpactedSQLDetails_ChangesOnIO;
        private ZenmeMex.Common.DevExpressReportProgressBar pbImpactedSQLDetails_ChangesOnCPU;
        private XRLabel lblSQLProjection;
        private DetailReportBand dtlOtherStat;
        private DetailBand dtlOtherStatDetail;
        private XRTable xrTable3;
        private XRTableRow xrTableRow34;
        private XRTableCell celStatColumnName;
        private XRTableCell celStatValue;
        private ReportHeaderBand dtlOtherStatHeader;
        private XRLabel lblOtherStat;
        private ReportFooterBand dtlOtherStatFooter;
        private DetailReportBand dtlSQLTextAndPlan;
        private DetailBand dtlSQLTextAndPlanDetail;
        private ReportHeaderBand dtlSQLTextAndPlanHeader;
        private XRPanel pnlBlankStat;
        private DetailReportBand dtlProjection;
        private DetailBand dtlProjectionDetail;
        private ReportHeaderBand dtlProjectionHeader;
        private DetailReportBand dtlSQLRecommendIndex;
        private DetailBand dtlSQLRecommendIndexDetail;
        private ReportHeaderBand dtlSQLRecommendIndexHeader;
        private XRTable xrTable4;
        private XRTableRow xrTableRow11;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private XRLabel lblSQLRecommnedIndex;
        private XRTable xrTable5;
        private XRTableRow xrTableRow12;
        private XRTableCell celSQLIndexName;
        private XRTableCell celSQLIndexTable;
        private XRTableCell celSQLIndexColumn;
        private XRTableCell celSQLIndexType;
        private XRPanel xrPanel1;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressReportChart devExpressReportChartSummary;
        private XRPanel xrPanel2;
        private XRLabel lblImprovementFoundSoFar;
        private XRLabel xrLabel3;
        private XRLabel lblWorkloadCriteriaSnapshot;
        private XRLabel lblWorkloadCriteriaDate;
        private XRLabel lblWrokloadCriteriaSource;
        private XRLabel xrLabel16;
        private XRLabel xrLabel15;
        private XRLabel xrLabel14;
        private XRTableRow xrTableRow13;
        private XRTableCell lblImpactedSQLDetails_SQLTextPreview;
        private XRTableCell lblImpactedSQLDetails_SQLTextPreviewContent;
        private XRTable tblSQLProjectionPreExecution;
        private XRTableRow xrTableRow21;
        private XRTableCell xrTableCell5;
        private XRTableRow xrTableRow25;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell13;
        private XRTableRow xrTableRow26;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell17;
        private XRTableRow xrTableRow27;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTable tblSQLProjectionTotal;
        private XRTableRow xrTableRow2;
        private XRTableCell celProjectionTotal;
        private XRTableRow xrTableRow14;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell26;
        private XRTableRow xrTableRow15;
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell31;
        private XRTableRow xrTableRow16;
        private XRTableCell xrTableCell33;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell35;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell24;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell41;
        private XRTableCell xrTableCell38;
        private XRTableCell xrTableCell42;
        private XRTableCell xrTableCell39;
        private XRTableCell xrTableCell43;
        private XRTableCell xrTableCell27;
        private XRTableCell xrTableCell32;
        private XRTableCell xrTableCell37;
        private XRLabel lblIOImprovement;
        private XRLabel lblCPUImprovement;
        private XRLabel lblCostImproments;


        /// <summary>
        /// Raised to ask the owning workload report control for data; the constructor attaches a
        /// handler from that control to each event, so the data comes from the control rather than
        /// from this class.
        /// </summary>
        public event delegate_GetSQLDetails OnGetSQLDetails;
        /// <summary>
        /// Shares the delegate_GetSQLDetails signature with OnGetSQLDetails but is wired to a
        /// different handler on the same control.
        /// </summary>
        public event delegate_GetSQLDetails OnLoadSQLRecommandedIndexList;
        public event delegate_GetAllIndexScript OnGetAllIndexScript;

        /// <summary>
        /// Starts as an empty string rather than null, so its length or content can be read before
        /// any script is stored.
        /// </summary>
        private string IndexScript = string.Empty;
		/// <summary>
		/// Set and generation handed in by the constructor; ClearAll resets both to null.
		/// </summary>
		private Set CurrentSet;
        private Gen CurrentGen;
        /// <summary>
        /// Both counters default to 0 until assigned.
        /// </summary>
        private int IndexListItemCount;
        private int ImpactedSQLCount;
        /// <summary>
        /// Field initializers run before the constructor body, so the timestamp records when this
        /// report object was created, not when a script is later produced. DateTime.Now.ToString()
        /// uses the current culture's format. The three "\n" give two comment lines and then a
        /// blank line, so script text appended after it starts on its own line.
        /// </summary>
        private string C_ScriptIntroduction = "-- Quest SQL Optimizer for SQL Server - Optimize Indexes" + "\n" + "-- Index Script Recommendation on " + DateTime.Now.ToString() + "\n" + "\n";

        /// <summary>
        /// The order matters: InitializeComponent must run first because every later step sets
        /// properties on designer-created controls. The report then applies fonts, stores state and
        /// wires events. aUIAWorkloadReportInstant must be non-null, because its methods are bound
        /// to the events.
        /// </summary>
        public rptOptimzeIndexesReport(Set aSet, Gen aCurrentGen, ucUIAWorkloadReport aUIAWorkloadReportInstant)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Custom font.
            ZenmeMex.Common.DevExpressCtrls.DevExpressXtraReport.ReportUIComponent_NoCustomFontNeeded.Add("lblSQLOptimizer");
            // ReportUIComponent_NoCustomFontNeeded is reached through the type name, so it is
            // shared by all report instances, and these names are added again each time a report
            // is constructed. They are registered before the subscribe and UseCustomFont calls
            // below.
            ZenmeMex.Common.DevExpressCtrls.DevExpressXtraReport.ReportUIComponent_NoCustomFontNeeded.Add("lblQuest");
            ZenmeMex.Common.DevExpressCtrls.DevExpressXtraReport.ReportUIComponent_NoCustomFontNeeded.Add("lblForSQLServer");
            ZenmeMex.Common.DevExpressCtrls.DevExpressXtraReport.ReportUIComponent_NoCustomFontNeeded.Add("xrPictureBox1");
            ZenmeMex.Common.DevExpressCtrls.DevExpressXtraReport.ReportUIComponent_NoCustomFontNeeded.Add("lblReportTitle");
            ZenmeMex.Common.DevExpressCtrls.DevExpressXtraReport.ReportUIComponent_NoCustomFontNeeded.Add("lblDate");
            ZenmeMex.Common.DevExpressCtrls.DevExpressXtraReport.ReportUIComponent_NoCustomFontNeeded.Add("lblDateValue");
            // Passes this report to the font utility under the Report category, so the utility
            // holds a reference to this instance.
            ZenmeMex.Common.CustomFontUtil.Subscribe(ZenmeMex.Common.Business.CustomFontUserType.Report, this);
            // Applies the font currently stored for the Report category to this report at
            // construction time.
            UseCustomFont(ZenmeMex.Common.Business.CustomFontUserType.Report, ZenmeMex.Common.CustomFontUtil.GetFont(ZenmeMex.Common.Business.CustomFontUserType.Report));

            // copy data from parent page
            CurrentSet = aSet;
            // These are the same objects the caller passed in; only the references are stored
            // here.
            CurrentGen = aCurrentGen;
            // Each delegate holds a reference to aUIAWorkloadReportInstant as its target, so that
            // control stays reachable for as long as this report keeps these events wired.
            OnGetSQLDetails += new delegate_GetSQLDetails(aUIAWorkloadReportInstant.ucPrintControl_GetSQLDetails);
			OnLoadSQLRecommandedIndexList += new delegate_GetSQLDetails(aUIAWorkloadReportInstant.ucPrintControl_LoadSQLRecommandedIndexList);
            // Uses a separate delegate type, delegate_GetAllIndexScript, unlike the two events
            // above.
            OnGetAllIndexScript += new delegate_GetAllIndexScript(aUIAWorkloadReportInstant.ucPrintControl_OnGetAllIndexScript);

            // Rename report.
            this.Name = "Optimize Indexes Report";

            // Custom font.
            Font CustomFont = ZenmeMex.Common.CustomFontUtil.GetFont(ZenmeMex.Common.Business.CustomFontUserType.SQLTextEditor);
            // Fetched from the DataGrid font category, separately from the SQL text editor font
            // above.
            Font CustomFontSpecial = ZenmeMex.Common.CustomFontUtil.GetFont(ZenmeMex.Common.Business.CustomFontUserType.DataGrid);
            // When no SQL text editor font is configured, the two rich text controls keep the font
            // set by InitializeComponent.
            if (CustomFont != null)
            {
                // The SQL text content and the index script text both take the SQL text editor
                // font, so SQL prints the same way in both places.
                this.lblImpactedSQLDetails_SQLTextContent.Font = CustomFont;
                this.lblScriptText.Font = CustomFont;
            }
        }
        /// <summary>
        /// Releases only the set and generation references; the event handlers wired in the
        /// constructor stay attached.
        /// </summary>
        public void ClearAll()
        {
            // After this call, any code that reads CurrentSet or CurrentGen gets null.
            CurrentSet = null;
            CurrentGen = null;
        }
    }
}
