/*
 * Builds a DevExpress report of impact analysis results, and this part of the class holds its
 * state fields, the references to its bands and cells, the chart accessors and the constructor.
 * The constructor applies the report culture, creates the controls, applies fonts, stores the set
 * and impact, and subscribes four events to handlers on the supplied ucAIMReport. Through those
 * events the report asks its host to fill a DataTable or a script string by reference. It also
 * sets the chart colours, label precision and page margins. The chart accessors index series 0 to
 * 3, so the chart must define at least four series before the constructor touches them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.SQLWorkload;
using ZenmeMex.Oracle.Common;
using ZenmeMex.SQLSvr.SQLWorkload;
using ZenmeMex.Common.DevExpressCtrls;
using ZenmeMex.Preferences;
using DevExpress.XtraReports.UI;
using DevExpress.XtraCharts;
using Image = System.Drawing.Image;
using System.Data;
using System.Drawing;
using ZenmeMex.Common.Business;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
   public partial class rptAnalyzeImpactReport : OraReport
   {
      private Goal FGoal;
      private GoalStat FStat;
      private Set CurrentSet;
      private Impact CurrentImpact;
      private DBDifferenceDetail CurrrentDBDifferenceDetail;
      /// <summary>
      /// Starts as an empty string rather than null, so string operations on it before any script
      /// arrives do not throw.
      /// </summary>
      private string IndexScript = string.Empty;
      /// <summary>
      /// Field initializers run before the constructor body, so this reads the preference once,
      /// when the report is created.
      /// </summary>
      private TPlanImageMode ImgMode = TParaAIM.Instance.AIMWorkloadReport_ImageModeSelectedValue.Value;

      /// <summary>
      /// These counters start at zero through default field initialization.
      /// </summary>
      private int IndexListItemCount;
      private int ImpactedSQLCount;
      private int InvalidSQLCount;
      private int ParameterListItemCount;
      private int DBDiffListCount;
      private int DBDetailsCategoryCount;

      private int DBDetailsItemCount;

      /// <summary>
      /// DateTime.Today carries only the local date, with the time set to midnight.
      /// </summary>
      private DateTime FDate = DateTime.Today;
      private List<ProjectionStats> FData;
      private Dictionary<string, SnapshotStat> FTimeslotInfo;
      private bool FCanShowTotal = true;
      /// <summary>
      /// Starts at 3, while the series accessors below reach indexes 0 through 3 of chartSummary.
      /// </summary>
      private int FNumOfSeries = 3;

      /// <summary>
      /// ToSize derives 7-point copies of the shared default fonts, bold for the selected style and
      /// regular for the normal one; like every initializer, these exist before InitializeComponent
      /// runs.
      /// </summary>
      private Font FontSelect = TCommon.DefaultFontBold.ToSize(7.0F);
      private Font FontNormal = TCommon.DefaultFont.ToSize(7.0F);

      /// <summary>
      /// Container for designer components; Dispose releases it only on the disposing path and only
      /// when it is not null.
      /// </summary>
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// The fields from here on are band, table, cell and label references that
      /// InitializeComponent creates, so none of them is usable until the constructor has called
      /// it.
      /// </summary>
      private DetailBand dtlSummary;
      private TopMarginBand TopMarginBrand;
      private BottomMarginBand BottomMarginBrand;
      private ReportHeaderBand ReportHeader;
      private XRControlStyle xrControlStyle1;
      private FormattingRule formattingRule1;
      private XRLabel xrLabel11;
      private XRLabel lblDateValue;
      private XRLabel lblForOracle;
      private XRPictureBox xrPictureBox3;
      private XRLabel lblSQLOptimizer;
      private GroupHeaderBand ghImpactSummary;
      private XRLabel lblGroupInfo;
      private XRLabel lblImpectedSQL;
      private XRLabel lblAnalyzedSQL;
      private XRLabel lblSessionName;
      private XRLabel xrLabel5;
      private XRLabel xrLabel1;
      private XRLabel xrLabel4;
      private XRLabel lblCompletedOn;
      private XRLabel xrLabel2;
      /// <summary>
      /// Source of the four series accessors and of the AxisY property, which all read from this
      /// chart's Series collection and Diagram.
      /// </summary>
      private DevExpressReportChart chartSummary;
      /// <summary>
      /// Each DetailReportBand pairs a detail band with its own report header band, declared next
      /// to it, so a section prints its title once above its repeated rows.
      /// </summary>
      private DetailReportBand dtlImpactSQL;
      private DetailBand dtlImpactSQLDetail;
      private XRLabel lblImpactedSQLDetails_Header;
      private ReportHeaderBand dtlImpactSQLHeader;
      private XRLabel lblImpactedSQL_HeaderContent;
      private DetailReportBand dtlIndexes;
      private DetailBand dtlIndexesDetail;
      private ReportHeaderBand dtlIndexesHeader;
      private XRLabel lblRecommenedIndexes;
      private XRTable xrTable2;
      private XRTableRow xrTableRow3;
      private XRTableCell lblRecommendedIndex_IndexName;
      private XRTableCell lblRecommendedIndex_IndexNameContent;
      private XRTableRow xrTableRow4;
      private XRTableCell lblRecommendedIndex_TableName;
      private XRTableCell lblRecommendedIndex_TableNameContent;
      private XRTableRow xrTableRow5;
      private XRTableCell lblRecommendedIndex_IndexColumns;
      private XRTableCell lblRecommendedIndex_IndexColumnsContent;
      private XRTableRow xrTableRow6;
      private XRTableCell lblRecommendedIndex_NumberofSQLAffected;
      private XRTableCell lblRecommendedIndex_NumberofSQLAffectedContent;
      private XRTableRow xrTableRow7;
      private XRTableCell lblRecommendedIndex_Tablespace;
      private XRTableCell lblRecommendedIndex_TablespaceContent;
      private XRTableRow xrTableRow8;
      private XRTableCell lblRecommendedIndex_IndexSchema;
      private XRTableCell lblRecommendedIndex_IndexSchemaContent;
      private XRTableRow xrTableRow9;
      private XRTableCell lblRecommendedIndex_IndexType;
      private XRTableCell lblRecommendedIndex_IndexTypeContent;
      private XRTableRow xrTableRow10;
      private XRTableCell lblRecommendedIndex_DropScript;
      private XRTableCell lblRecommendedIndex_DropScriptContent;
      private XRLabel lblRecommendedIndexDetailsHeader;
      private DetailReportBand dtlParameter;
      private DetailBand dtlParameterDetail;
      private ReportHeaderBand dtlParameterHeader;
      private XRLabel xrLabel3;
      private XRTable xrTable3;
      private XRTableRow xrTableRow2;
      private XRTableCell lblParaNameValue;
      private DetailReportBand dtlDB;
      private DetailBand dtlDBDetail;
      private ReportHeaderBand dtlDBHeader;
      private XRLabel xrLabel6;
      private XRChart xrChart1;
      private DetailReportBand dtlProjectWorkload;
      private DetailBand dtlProjectWorkloadDetail;
      private ReportHeaderBand dtlProjectWorkloadHeader;
      private XRLabel xrLabel7;
      private DetailReportBand dtlSQLText;
      private DetailBand dtlSQLTextAndPlanDetail;
      private ReportHeaderBand dtlSQLTextAndPlanHeader;
      private XRLabel lblImpactedSQLDetails_SQLText;
      private XRPanel xrPanel2;
      private XRLabel xrLabel13;
      private XRPanel pnlIdxScript;
      private XRLabel lblCostDiffValue;
      private XRLabel lblCostDiff;
      private XRTable xrTable4;
      private XRTableRow xrTableRow14;
      private XRTableCell lblDBCategoryContent;
      private DetailReportBand dtlDBDetails;
      private DetailBand dtlDBDetailsDetail;
      private ReportHeaderBand dtlDBDetailsHeader;
      private XRLabel xrLabel14;
      private DetailReportBand dtlDBDifference;
      private DetailBand dtlDBDifferenceDetail;
      private GroupHeaderBand dtlDBDifferenceHeader;
      private GroupFooterBand dtlDBDifferenceFooter;
      private XRLabel lblDBDifferenceHeader;
      private ReportHeaderBand ReportHeader1;
      private XRTable xrTable5;
      private XRTableRow xrTableRow16;
      private XRTableCell lblDBDifferenceName;
      private XRTableCell lblDBDifferenceValueAfter;
      private XRTableCell lblDBDifferenceValueBefore;
      private XRTable xrTable6;
      private XRTableRow xrTableRow21;
      private XRTableCell xrTableCell1;
      private XRTableCell lblDBBandBefore;
      private XRTableCell lblDBBandAfter;
      private XRTable tblDBContentHeader;
      private XRTableRow xrTableRow27;
      private XRTableCell colDifferenceHeader;
      private XRTableCell lblDBTableHeaderBefore;
      private XRTableCell lblDBTableHeaderAfter;
      private XRTable colDifferenceHeader2;
      private XRTableRow xrTableRow25;
      private XRTableCell xrTableCell2;
      private XRTableCell lblDBTableHeaderBefore21;
      private XRTableCell lblDBTableHeaderBefore22;
      private XRTableCell lblDBTableHeaderAfter21;
      private XRTableCell lblDBTableHeaderAfter22;
      private DetailReportBand dtlDBDifference2;
      private DetailBand dtlDBDifferenceDetail2;
      private XRTable xrTable8;
      private XRTableRow xrTableRow28;
      private XRTableCell lblDBDifferenceName2;
      private XRTableCell lblDBDifferenceValueBefore21;
      private XRTableCell lblDBDifferenceValueAfter21;
      private ReportHeaderBand dtlDBDifferenceReportHeader2;
      private XRLabel lblDBDifferenceHeader2;
      private GroupHeaderBand dtlDBDifferenceGroupHeader2;
      private XRTable xrTable7;
      private XRTableRow xrTableRow26;
      private XRTableCell xrTableCell7;
      private XRTableCell lblDBBandBefore2;
      private XRTableCell lblDBBandAfter2;
      private GroupFooterBand GroupFooter1;
      private XRTableCell lblDBDifferenceValueBefore22;
      private XRTableCell lblDBDifferenceValueAfter22;
      private GroupHeaderBand GroupHeader1;
      private XRTable xrTable9;
      private XRTableRow xrTableRow29;
      private XRTableCell xrTableCell3;
      private XRTableCell xrTableCell8;
      private XRTableCell lblDBDifferenceContent;
      private GroupHeaderBand GroupHeader2;
      private XRTable xrTable10;
      private XRTableRow xrTableRow15;
      private XRTableCell xrTableCell4;
      private XRTableCell xrTableCell5;
      private XRTableCell xrTableCell12;
      private XRTableCell lblParaCompareFromValue;
      private XRTableCell lblParaCompareWithValue;
      private DetailReportBand dtlRecommendIndex;
      private DetailBand dtlRecommendIndexDetail;
      private DetailReportBand dtlOtherStatistic;
      private DetailBand dtlOtherStatisticDetail;
      private ReportHeaderBand dtlRecommendIndexHeader;
      private ReportHeaderBand dtlOtherStatisticHeader;
      private XRTable xrTable11;
      private XRTableRow xrTableRow11;
      private XRTableCell xrTableCell6;
      private XRTableCell xrTableCell9;
      private XRTableCell xrTableCell10;
      private XRTableCell xrTableCell11;
      private XRLabel lblSQLRecommnedIndex;
      private XRTable xrTable12;
      private XRTableRow xrTableRow12;
      private XRTableCell celSQLIndexName;
      private XRTableCell celSQLIndexTable;
      private XRTableCell celSQLIndexColumn;
      private XRTableCell celSQLIndexType;
      private XRLabel lblOtherStat;
      private XRTable xrTable13;
      private XRTableRow xrTableRow34;
      private XRTableCell celStatColumnName;
      private XRTableCell celStatValue;
      private ReportFooterBand ReportFooter;
      private ReportFooterBand ReportFooter1;
      private XRPanel xrPanel3;
      private XRLabel lblInvalidValue;
      private XRLabel lblInvalid;
      private DetailReportBand dtlInvalidSQL;
      private DetailBand dtlInvalidSQLDetail;
      private ReportHeaderBand dtlInvalidSQLReportHeader;
      private XRLabel lblInvalidSQLTitle;
      private XRLabel xrLabel15;
      private XRTable xrTableInvalidSQL;
      private XRTableRow xrTableRow30;
      private XRTableCell xrTableCell13;
      private XRTableCell lblInvalidSQL_SQLName;
      private XRTableRow xrTableRow31;
      private XRTableCell xrTableCell15;
      private XRTableCell lblInvalidSQL_SQLType;
      private XRTableRow xrTableRow35;
      private XRTableCell xrTableCell21111;
      private XRTableCell lblInvalidSQL_IdxInvolved;
      private XRLabel xrLabel21;
      private XRLabel xrLabel16;
      private XRPanel xrPanel5;
      private XRPanel xrPanel4;
      private XRLabel lblScriptText;
      private XRLabel lblImpactedSQLDetails_SQLTextContent;
      private XRLabel lblInvalidSQLText;
      private XRLabel lblInvalidSQLError;
      private XRLabel lbValidSQLShown;
      private DetailReportBand dtlScript;
      private DetailBand dtlScriptDetail;
      private ReportHeaderBand dtlScriptHeader;
      private XRLabel xrLabel12;
      private XRLabel xrLabelCustomScriptValue;
      private XRLabel xrLabelCustomScriptLabel;
      private XRLabel xrLabelCustomScriptRemarkLabel;
      private XRLabel xrLabelCustomScriptRemarkValue;
      private DetailReportBand dtlImpactSQLSummary;
      private DetailBand dtlImpactSQLSummaryDetails;
      private ReportHeaderBand dtlImpactSQLSummaryHeader;
      private XRTable xrTableSQL;
      private XRTableRow xrTableRow20;
      private XRTableCell lblImpactedSQLDetails_SQLType;
      private XRTableCell lblImpactedSQLDetails_SQLTypeContent;
      private XRTableRow xrTableRow13;
      private XRTableCell lblImpactedSQLDetails_SQLTextPreview;
      private XRTableCell lblImpactedSQLDetails_SQLTextPreviewContent;
      private XRTableRow xrTableRow23;
      private XRTableCell lblImpactedSQLDetails_NumOfExec;
      private XRTableCell lblImpactedSQLDetails_NumOfExecContent;
      private XRTableRow xrTableRow22;
      private XRTableCell lblImpactedSQLDetails_NumOfRecommendedIndexes;
      private XRTableCell lblImpactedSQLDetails_NumOfRecommendedIndexesContent;
      private XRTableRow xrTableRow19;
      private XRTableCell lblImpactedSQLDetails_EstimatedChangesOnCost;
      private XRTableCell lblImpactedSQLDetails_EstimatedChangesOnCostContent;
      /// <summary>
      /// Progress bars sit beside the paired value labels in the estimated-change rows for cost,
      /// IO, CPU and elapsed time.
      /// </summary>
      private DevExpressReportProgressBar pbImpactedSQLDetails_ChangesOnCost;
      private XRLabel lblImpactedSQLDetails_EstimatedChangesOnCostContent1;
      private XRTableRow xrTableRow18;
      private XRTableCell lblImpactedSQLDetails_EstimatedChangesOnIO;
      private XRTableCell lblImpactedSQLDetails_EstimatedChangesOnIOContent;
      private XRLabel lblImpactedSQLDetails_EstimatedChangesOnIOContent1;
      private DevExpressReportProgressBar pbImpactedSQLDetails_ChangesOnIO;
      private XRTableRow xrTableRow17;
      private XRTableCell lblImpactedSQLDetails_EstimatedChangesOnCPU;
      private XRTableCell lblImpactedSQLDetails_EstimatedChangesOnCPUContent;
      private XRLabel lblImpactedSQLDetails_EstimatedChangesOnCPUContent1;
      private DevExpressReportProgressBar pbImpactedSQLDetails_ChangesOnCPU;
      private XRTableRow xrTableRow24;
      private XRTableCell lblImpactedSQLDetails_EstimatedChangesOnElapsedTime;
      private XRTableCell lblImpactedSQLDetails_EstimatedChangesOnElapsedTimeContent;
      private XRLabel lblImpactedSQLDetails_EstimatedChangesOnElapsedTimeContent1;
      private DevExpressReportProgressBar pbImpactedSQLDetails_ChangesOnElapsedTime;
      private DetailReportBand dtlPlan;
      private DetailBand dtlPlanDetails;
      private ReportHeaderBand dtlPlanHeader;
      private XRPanel pnlRecommendIdxPlan;
      private XRLabel lblImpactedSQLDetails_RecommendedPlan;
      private XRPanel panNewPlan;
      private XRLabel lblNewPlanText;
      private XRPanel xrPanel1;
      private XRPanel panOrgPlan;
      private XRLabel lblOrgPlanText;
      private XRLabel lblImpactedSQLDetails_OriginalPlan;
      private XRLabel lblNoChange;
      private XRLabel lblNoChangeValue;
      private XRLabel lblBecomeNoCost;
      private XRLabel lblBecomeNoCostValue;
      private XRLabel lblBecomeHasCostValue;
      private XRLabel lblBecomeHasCost;
      private XRLabel lblNewPlanNotes;
      private XRLabel lblOrgPlanNote;

      /// <summary>
      /// Unsubscribe runs on every call, whether disposing is true or false, and before the base
      /// disposal, so the font utility drops its hold on this report before the report's resources
      /// are released.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         CustomFontUtil.Unsubscribe(this);
         // The container is disposed only on the explicit disposing path; on the finalizer path
         // other managed objects may already be finalized.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         // Calling the base last lets it finish its own cleanup after this class has released what
         // it owns.
         base.Dispose(disposing);
      }

      #region Properties
      /// <summary>
      /// Indexes the chart's series collection by position, so the chart must already contain the
      /// series at this index when the property is read.
      /// </summary>
      private DevExpress.XtraCharts.Series SeriesPrimary
      {
         get { return chartSummary.Series[0]; }
      }
      /// <summary>
      /// Same positional lookup as the primary series, at index 1.
      /// </summary>
      private DevExpress.XtraCharts.Series SeriesSecondary1
      {
         get { return chartSummary.Series[1]; }
      }
      /// <summary>
      /// Positional lookup at index 2.
      /// </summary>
      private DevExpress.XtraCharts.Series SeriesSecondary2
      {
         get { return chartSummary.Series[2]; }
      }
      /// <summary>
      /// Positional lookup at index 3, the highest index any accessor reaches.
      /// </summary>
      private DevExpress.XtraCharts.Series SeriesSecondary3
      {
         get { return chartSummary.Series[3]; }
      }

      /// <summary>
      /// The explicit cast throws InvalidCastException if the chart's diagram is not an XYDiagram,
      /// for example a diagram type used by pie series.
      /// </summary>
      private DevExpress.XtraCharts.XYDiagram Diagram(DevExpressReportChart cc)
      {
         return (DevExpress.XtraCharts.XYDiagram)cc.Diagram;
      }

      /// <summary>
      /// The property shares its name with the AxisY type; it always goes through the chartSummary
      /// diagram, so it carries the same cast requirement.
      /// </summary>
      private AxisY AxisY
      {
         get { return Diagram(chartSummary).AxisY; }
      }

      /// <summary>
      /// The three arguments are stored or used right away; a null aAIMReportInstant throws a
      /// NullReferenceException at the first event subscription.
      /// </summary>
      public rptAnalyzeImpactReport(Set aSet, Impact aCurrentImpact, ucAIMReport aAIMReportInstant)
         : base()
      {
         // Set before InitializeComponent so any lookups made while the controls are built already
         // use the report's UI culture rather than the thread's.
         rcCommon_TempForReport.Culture = this.ReportCurrentUICulture;
         InitializeComponent();
         // Must follow InitializeComponent, because it works on controls that only exist once that
         // call has created them.
         SetComponentFont();
         CurrentSet = aSet;
         CurrentImpact = aCurrentImpact;

         // Each subscription points the report at a handler on the host control, so the host stays
         // reachable from this report while the delegates are attached. Every new report adds its
         // own subscriptions, and the host instance serves them all.
         OnGetSQLDetails += aAIMReportInstant.ucPrintControl_GetSQLDetails;
         OnLoadSQLRecommandedIndexList += aAIMReportInstant.ucPrintControl_LoadSQLRecommandedIndexList;
         OnGetAllIndexScript += aAIMReportInstant.ucPrintControl_OnGetAllIndexScript;
         OnLoadImpactDBDifference += aAIMReportInstant.ucPrintControl_LoadImpactDBDifference;
         // A fixed display name, assigned after InitializeComponent so that it overrides whatever
         // name the designer code sets.
         this.Name = "Analyze Impact Report";
         // Color.FromArgb(int) reads the stored preference as a packed 32-bit ARGB value, alpha
         // included, so a stored value with zero in its top byte gives a fully transparent colour.
         ColorBetter = Color.FromArgb(TParaComm.Instance.ChartSeriesColorProjectionBetter);
         ColorWorse = Color.FromArgb(TParaComm.Instance.ChartSeriesColorProjectionWorse);
         ColorNormal = Color.FromArgb(TParaComm.Instance.ChartSeriesColorProjectionOriginal);

         // The chained assignment evaluates the right-most value once and passes it leftward, so
         // all four series labels get the same precision. It comes from the thread's
         // CurrentCulture, not from the report culture set earlier; under en-US
         // NumberDecimalDigits is 2, so a value of 12.345 shows as 12.35. Reading SeriesSecondary3
         // requires a fourth series.
         this.SeriesPrimary.Label.PointOptions.ValueNumericOptions.Precision
            = this.SeriesSecondary1.Label.PointOptions.ValueNumericOptions.Precision
            = this.SeriesSecondary2.Label.PointOptions.ValueNumericOptions.Precision
            = this.SeriesSecondary3.Label.PointOptions.ValueNumericOptions.Precision
            = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalDigits;

         // Margins take left, right, top and bottom in that order, in the report's measurement
         // unit; in the default unit, hundredths of an inch, this gives 0.65 inch at each side, 1
         // inch at the top and 0.48 inch at the bottom.
         this.Margins = new System.Drawing.Printing.Margins(65, 65, 100, 48);

      }
      #endregion

      /// <summary>
      /// Because the DataTable is passed by reference, a handler can swap in a new table rather
      /// than fill the one passed in. With several subscribers, each handler sees the table left by
      /// the one before it, and the caller keeps the last one. OnGetSQLDetails and
      /// OnLoadSQLRecommandedIndexList share this one signature.
      /// </summary>
      public delegate void delegate_GetSQLDetails(ref DataTable aSQLDetails);
      public event delegate_GetSQLDetails OnGetSQLDetails;
      public event delegate_GetSQLDetails OnLoadSQLRecommandedIndexList;

      /// <summary>
      /// Passing the string by reference lets the handler return a whole new script string to the
      /// caller's variable, since strings cannot be changed in place.
      /// </summary>
      public delegate void delegate_GetAllIndexScript(ref string AIndexScript);
      public event delegate_GetAllIndexScript OnGetAllIndexScript;

      /// <summary>
      /// Same by-reference pattern as delegate_GetSQLDetails, kept as a separate type for the
      /// database difference table; whichever handler runs last decides the table the caller ends
      /// up with.
      /// </summary>
      public delegate void delegate_LoadImpactDBDifference(ref DataTable aDBDifference);
      public event delegate_LoadImpactDBDifference OnLoadImpactDBDifference;
   }
}
