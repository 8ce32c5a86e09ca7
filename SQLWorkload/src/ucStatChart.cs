/*
 * Renders before/after workload statistics as a bar chart with up to four title/value label rows
 * above it, for either a GoalStat (plan statistics) or a ProjectionStats collection. Each public
 * Update/SetGoal entry point stores its data in FStat, rebuilds FValueNames (the axis-argument
 * names), resets the chart, adds points through Assign, then sets the Y range with YRange and
 * toggles controls with Endisable. Bar colors and labels are computed at paint time in the
 * CustomDraw handlers from each point's Tag and the current SummaryChartMode. The three colors are
 * static and shared by every instance in Instances; the color editors persist them through static
 * events and broadcast each change. Much of the behavior branches on TCommon.DatabaseType (SQL
 * Server versus PostgreSQL).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraCharts;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.MessageBox;

namespace ZenmeMex.SQLWorkload
{
    public partial class ucStatChart : BaseXtraUserControl
    {
        /// <summary>
        /// Shared by all instances: the color for bars whose value went down. It starts from
        /// SQLWorkloadDraw.Better and is overwritten by UpdateColor and, on PostgreSQL, by
        /// LoadColorsFromReg.
        /// </summary>
        public static Color ColorBetter = SQLWorkloadDraw.Better;

        /// <summary>
        /// Shared color for bars whose value went up. CustomDrawSeriesPoint and CustomDrawSeries
        /// read it at paint time, so a change takes effect on the next redraw.
        /// </summary>
        public static Color ColorWorse = SQLWorkloadDraw.Worse;

        /// <summary>
        /// Shared color for the "before" bars. CustomDrawSeriesPoint applies it to every
        /// SeriesBefore point.
        /// </summary>
        public static Color ColorOriginal = Color.FromKnownColor(KnownColor.Silver);

        /// <summary>
        /// Persistence hooks for the host. With no subscriber, saving does nothing, a color load
        /// returns Color.White and a palette load returns an empty array (see the wrappers further
        /// down).
        /// </summary>
        public static event SaveColorToRegHandler OnSaveColorToReg;
        public static event LoadColorFromRegHandler OnLoadColorFromReg;
        public static event SaveCustomColorToRegHandler OnSaveCustomColorToReg;
        public static event LoadCustomColorFromRegHandler OnLoadCustomColorFromReg;

        /// <summary>
        /// Each instance built outside design mode adds itself here in the constructor.
        /// HandleColorChange walks this list to push a color change to every registered chart.
        /// </summary>
        protected static List<ucStatChart> Instances = new List<ucStatChart>();

        /// <summary>
        /// These accessors index the designer's series array, so the order series1, series2,
        /// series3 must be kept. series1 is the silver series bound to the hidden "Secondary AxisX
        /// 1", so its bars are laid out on their own X axis rather than side by side with the other
        /// two.
        /// </summary>
        private Series SeriesBefore { get { return chartControl1.Series[0]; } }
        private Series SeriesAfter { get { return chartControl1.Series[1]; } }
        private Series SeriesWorse { get { return chartControl1.Series[2]; } }

        /// <summary>
        /// Static font cache keyed by name, size and style. SetFont returns the same Font object
        /// for the same key, so its reference comparison can skip reassigning a label's font.
        /// Entries are never removed here.
        /// </summary>
        private static Dictionary<string, Font> FDictFont = new Dictionary<string, Font>();

        /// <summary>
        /// Set only by UpdateSummaryProjection. The hover popup uses it to choose between the
        /// projection's own name and an actual-stat field name.
        /// </summary>
        private CollectSource FSource;
        /// <summary>
        /// Maps each bar's key (a Goal on the GoalStat path, a ProjectionStat on the projection
        /// path) to its X-axis argument text. NeedBoldLabel and YAxisNameToGoal look up keys by
        /// comparing that text.
        /// </summary>
        private Dictionary<Object, String> FValueNames = new Dictionary<object, string>();
        /// <summary>
        /// The cast yields null if the chart's diagram is not an XYDiagram. Every caller
        /// dereferences the result, so the designer's XYDiagram must stay in place.
        /// </summary>
        private static XYDiagram Diagram(ChartControl cc)
        {
            return cc.Diagram as XYDiagram;
        }
        private AxisY AxisY
        {
            get { return Diagram(chartControl1).AxisY; }
        }

        public event EventHandler OnChartModeChanged;

        /// <summary>
        /// Optional goal source passed to the SQLWorkloadUtil ordering helpers, which decide which
        /// goals get bars and in what order. It is hidden from the designer and from serialization
        /// because it is a delegate.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<IEnumerable<Goal>> CustomGoalList { get; set; }

        [Description("Chart Padding")]
        [Browsable(true)]
        public System.Windows.Forms.Padding ChartPadding
        {
            // Returns a new Padding built from the chart's four padding sides, so changing the
            // returned value does not affect the chart.
            get { return new System.Windows.Forms.Padding(chartControl1.Padding.Left, chartControl1.Padding.Top, chartControl1.Padding.Right, chartControl1.Padding.Bottom); }
            set
            {
                // The setter copies each side onto the chart's own padding object one at a time.
                chartControl1.Padding.Left = value.Left;
                chartControl1.Padding.Top = value.Top;
                chartControl1.Padding.Right = value.Right;
                chartControl1.Padding.Bottom = value.Bottom;
            }
        }

        [Description("Top Panel Min Height")]
        [Browsable(true)]
        public int TopPanelMinHeight
        {
            // Only the height of the top label panel's minimum size is exposed. The setter keeps
            // the existing minimum width.
            get { return tableLayoutPanel4.MinimumSize.Height; }
            set
            {
                tableLayoutPanel4.MinimumSize = new System.Drawing.Size(tableLayoutPanel4.MinimumSize.Width, value);
            }
        }

        /// <summary>
        /// Backing value that is honored only outside SQL Server. The getter ignores it on SQL
        /// Server.
        /// </summary>
        private SummaryChartMode FSummaryChartMode;
        public SummaryChartMode SummaryChartMode
        {
            get
            {
                // On SQL Server the mode is always ActualValue, whatever was stored, so
                // percent-mode code paths never run there.
                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                    return SummaryChartMode.ActualValue;
                else
                    return FSummaryChartMode;
            }
            // Setting the mode redraws from FStat as a GoalStat. If FStat holds ProjectionStats,
            // the cast gives null and UpdateSummary only resets, which leaves the chart empty
            // until the next projection update.
            set
            {
                FSummaryChartMode = value;
                UpdateSummary(FStat as GoalStat, PlanStatValueNames());
                Endisable();
            }
        }

        /// <summary>
        /// Holds one GoalUIItem per goal. InitGoalControlReference clears and rebuilds it on each
        /// data update.
        /// </summary>
        GoalUIController<Goal> FGoalUIController = new GoalUIController<Goal>();
        /// <summary>
        /// Holds either a GoalStat or a ProjectionStats collection, so readers recover the type
        /// with an "as" cast and must handle null.
        /// </summary>
        private object FStat = null;
        /// <summary>
        /// The selected optimization goal. Goal.None marks a plain, non-improvement chart (see
        /// IsImprovementChart), which changes labels, bar order, bolding and Y-range clipping.
        /// </summary>
        private Goal FGoal;

        /// <summary>
        /// Set only by the overloads that take a bool. On SQL Server the ActualStat value switches
        /// off bold labels and bold axis text.
        /// </summary>
        private ViewStyle FCurrentViewStyle;


        /// <summary>
        /// Replaces FValueNames with a fresh map from every goal in SQLWorkloadUtil.GoalList(null)
        /// to its display text. Any ProjectionStat keys from an earlier projection update are
        /// dropped.
        /// </summary>
        private Dictionary<object, string> PlanStatValueNames()
        {
            FValueNames = new Dictionary<object, string>();
            foreach (Goal goal in SQLWorkloadUtil.GoalList(null))
            {
                FValueNames[goal] = SQLWorkloadString.ToDisplayText(goal);
            }
            return FValueNames;
        }

        /// <summary>
        /// Control construction. The design-mode guard keeps runtime registration and label setup
        /// out of the Visual Studio designer.
        /// </summary>
        public ucStatChart()
        {
            InitializeComponent();

            #region Initialized to design mode, otherwise break visual studio

            if (!DesignMode)
            {
                chartControl1.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;

                // Registering here lets HandleColorChange reach this control later.
                Instances.Add(this);

                InitImprovementLabelVisible();

                Visible = true;

                SetChartLabelDisplay();

                BringToFront();

                // FGoal still has its default value at this point, so the fonts are set for that
                // value until SetGoal or an update runs.
                InitImprovementLabelFont(FGoal);

                InitImpromentLableLocation();

                // Ends in a blank state: no points, value labels reset, regular fonts and the Y
                // range at 0..Z_MaxY.
                Clear();
            }

            #endregion
        }

        /// <summary>
        /// Changing the goal redraws the current FStat as a GoalStat. If FStat holds
        /// ProjectionStats, the cast yields null and the chart is only reset, so projection callers
        /// must call UpdateSummaryProjection again after SetGoal.
        /// </summary>
        public void SetGoal(Goal aGoal)
        {
            FGoal = aGoal;

            DBInitControl();

            InitGoalControlReference();

            UpdateSummary(FStat as GoalStat, PlanStatValueNames());

            Endisable();
        }

        /// <summary>
        /// A null statistic is ignored and the previously shown content stays. Unlike the
        /// projection and plan-stat updates, this method does not call Clear first.
        /// </summary>
        public void UpdateSummary(GoalStat aStat)
        {
            if (aStat != null)
            {
                FStat = aStat;

                DBInitControl();

                InitGoalControlReference();

                UpdateSummary(FStat as GoalStat, PlanStatValueNames());

                Endisable();

                InitImpromentLableLocation();
            }
        }

        /// <summary>
        /// Is Projection Stats
        /// </summary>
        /// <param name="impact"></param>
        /// <param name="aIsActaulStatistics"></param>
        public void UpdateSummaryProjection(IHasPlanStatProjectionStat impact, bool aIsActaulStatistics)
        {
            // Records whether actual or planned statistics are shown, which NeedBoldLabel and the
            // label bolding consult, then delegates.
            FCurrentViewStyle = aIsActaulStatistics ? ViewStyle.ActualStat : ViewStyle.PlanStat;
            UpdateSummaryProjection(impact);
        }

        public void UpdateSummaryProjection(IHasPlanStatProjectionStat impact, CollectSource source = CollectSource.None)
        {

            // Clear runs before the null check, so a null impact or null ProjectionStats leaves an
            // empty chart instead of stale bars.
            Clear();
            if ((impact != null) && (impact.ProjectionStats != null))
            {
                // SQL Server charts the projection totals. Other databases chart the combined
                // cost-and-projection collection.
                ProjectionStats prjStats = (TCommon.DatabaseType == TDatabaseType.SQL_Server) ? impact.ProjectionStats.Total : impact.CostAndProjection;
                FStat = prjStats;
                FSource = source;
                DBInitControl();
                InitGoalControlReference();
                // The bar names come from each ProjectionStat's DisplayName, keyed by the item
                // itself, replacing the goal-keyed map.
                FValueNames = new Dictionary<object, string>();
                foreach (ProjectionStat item in prjStats)
                {
                    FValueNames[item] = item.DisplayName;
                }
                UpdateSummary(FStat as ProjectionStats, FValueNames);
                Endisable();
            }

            // Runs after UpdateSummary, which set the header to Title_EstImp, so on a plain chart
            // this replaces it with the projection-specific title. It also runs when impact was
            // null.
            if (IsImprovementChart() == false)
            {
                lblImproveLabel.Visible = true;
                lblImproveLabel.Text = rcSQLWorkload.Title_EstImp_AS;
                TCommon.ManualAutosize(lblImproveLabel);
            }
        }

        public void UpdateSummaryPlanStat(IHasPlanStatProjectionStat impact, bool aIsActualStatistics)
        {
            // Same pattern as the projection overload: the view style must be stored before
            // delegating, because the label bolding reads it.
            FCurrentViewStyle = aIsActualStatistics ? ViewStyle.ActualStat : ViewStyle.PlanStat;

            UpdateSummaryPlanStat(impact);
        }

        public void UpdateSummaryPlanStat(IHasPlanStatProjectionStat impact)
        {
            // Clears first, so a missing impact or missing Stat yields an empty chart. Only the
            // Total of the plan statistics is charted.
            Clear();
            if ((impact != null) && (impact.Stat != null))
            {
                FStat = impact.Stat.Total;
                DBInitControl();
                InitGoalControlReference();
                UpdateSummary(FStat as GoalStat, PlanStatValueNames());
                Endisable();
            }

            // Overrides the generic estimated-improvement title set inside UpdateSummary with the
            // plan-stat title on a plain chart.
            if (IsImprovementChart() == false)
            {
                lblImproveLabel.Visible = true;
                lblImproveLabel.Text = rcSQLWorkload.Title_EstImp_PS;
                TCommon.ManualAutosize(lblImproveLabel);
            }
        }

        /// <summary>
        /// Adds one bar position for a goal. In ActualValue mode with actual values, SeriesBefore
        /// gets the original figure and SeriesAfter the new one as two separate points. Otherwise a
        /// single reduction percentage point is shared by both series, and CustomDrawSeriesPoint
        /// decides which series shows the label.
        /// </summary>
        private void Assign(string aValueName, GoalStat stat, Goal goal, bool isPrimary, ref double aMaxChange, ref double aMinChange)
        {
            double diff = 0;
            // diff stays 0 on this branch, so actual-value bars never move the caller's min/max
            // change.
            if (SummaryChartMode == SummaryChartMode.ActualValue && stat.HasActualValue)
            {
                var p = new SeriesPoint(aValueName, stat.GetOriginal(goal));
                p.Tag = stat;
                SeriesBefore.Points.Add(p);
                p = new SeriesPoint(aValueName, stat.GetFigure(goal));
                p.Tag = stat;
                SeriesAfter.Points.Add(p);
            }
            else
            {
                // Cost uses 1 - stat.Cost as its reduction; every other goal asks the stat. For
                // example, a Cost value of 0.8 gives a diff of 0.2.
                diff = goal == Goal.Cost ? 1 - stat.Cost : stat.GetReduceValue(goal);

                // On an improvement chart the reduction is floored at -1. A diff of -2.5 becomes
                // -1, which keeps very large increases from dominating the Y range.
                if (IsImprovementChart())
                    diff = Math.Max(diff, -1);
                // The same SeriesPoint object is added to both series, so GetMinMax sees its value
                // twice. That does not change the min or max.
                var p = new SeriesPoint(aValueName, SQLWorkloadString.ToPercent(diff));
                p.Tag = stat;
                SeriesBefore.Points.Add(p);
                SeriesAfter.Points.Add(p);
            }
            // Positive diffs can only raise aMaxChange and negative ones can only lower
            // aMinChange. Both start at 0 in the caller, so diffs of 0.3, -0.2 and 0.1 leave max
            // 0.3 and min -0.2.
            if (diff >= 0 && diff > aMaxChange)
            {
                aMaxChange = diff;
            }
            else if (diff < 0 && diff < aMinChange)
            {
                aMinChange = diff;
            }
        }

        /// <summary>
        /// Projection counterpart of the GoalStat Assign. Original and Project become the two
        /// actual-value bars. Unlike the GoalStat version, ActualValue mode does not require
        /// HasActualValue here.
        /// </summary>
        private void Assign(string aValueName, ProjectionStat stat, bool isPrimary, ref double aMaxChange, ref double aMinChange)
        {
            double diff = 0;
            if (SummaryChartMode == SummaryChartMode.ActualValue)
            {
                var p = new SeriesPoint(aValueName, stat.Original);
                p.Tag = stat;
                SeriesBefore.Points.Add(p);
                p = new SeriesPoint(aValueName, stat.Project);
                p.Tag = stat;
                SeriesAfter.Points.Add(p);
            }
            else
            {
                // The reduction comes straight from the projection item. The -1 floor on
                // improvement charts matches the GoalStat overload.
                diff = stat.GetReduceValue();
                if (IsImprovementChart())
                    diff = Math.Max(diff, -1);
                var p = new SeriesPoint(aValueName, SQLWorkloadString.ToPercent(diff));
                p.Tag = stat;
                SeriesBefore.Points.Add(p);
                SeriesAfter.Points.Add(p);
            }
            if (diff >= 0 && diff > aMaxChange)
            {
                aMaxChange = diff;
            }
            else if (diff < 0 && diff < aMinChange)
            {
                aMinChange = diff;
            }
        }

        /// <summary>
        /// Fills one label row with a title and a formatted percentage. The value turns
        /// Better-colored only when strictly positive, so 0 shows in the Worse color. It uses the
        /// SQLWorkloadDraw colors, not the user-editable static colors.
        /// </summary>
        private void SetLabelPairValue(int i, string aTitle, double aValue)
        {
            LabelControl lTitle, lValue;
            Control lLeft;
            GetLabelSet(i, out lTitle, out lValue, out lLeft);
            lTitle.Text = aTitle;
            lValue.Text = SQLWorkloadString.PercentString(aValue);

            // Both labels are resized after the text changes so the table layout can reflow the
            // row.
            TCommon.ManualAutosize(lTitle);
            TCommon.ManualAutosize(lValue);

            lValue.ForeColor = aValue > 0 ? SQLWorkloadDraw.Better : SQLWorkloadDraw.Worse;
        }

        /// <summary>
        /// Swaps a label's font style through the cache. The key is the font name, size and style
        /// concatenated as text, so every label sharing a font and style shares one Font object.
        /// </summary>
        private void SetFont(LabelControl aLabel, Font aFont, FontStyle aFontStyle)
        {
            String lKey = aFont.Name + aFont.Size + aFontStyle;
            Font lFont;
            if (!FDictFont.TryGetValue(lKey, out lFont))
            {
                FDictFont[lKey] = lFont = new Font(aFont, aFontStyle);
            }
            // This is a reference comparison, so a label already holding the cached instance is
            // left untouched and no font-change work is triggered.
            if (aLabel.Font != lFont)
            {
                aLabel.Font = lFont;
            }
        }

        /// <summary>
        /// Applies a style to both labels of a row while keeping each label's current font name and
        /// size. For rows outside 1..4, GetLabelSet returns nulls and the first SetFont call
        /// throws.
        /// </summary>
        private void SetLabelPairFont(
          int i,
          FontStyle aFontStyle)
        {
            LabelControl lTitle, lValue;
            Control lLeft;
            GetLabelSet(i, out lTitle, out lValue, out lLeft);

            SetFont(lTitle, lTitle.Font, aFontStyle);
            SetFont(lValue, lValue.Font, aFontStyle);

            TCommon.ManualAutosize(lTitle);
            TCommon.ManualAutosize(lValue);
        }

        /// <summary>
        /// The left cell stays visible whenever either label in the row is. Row 1's left cell is
        /// lblImproveLabel itself, so hiding both labels of row 1 also hides the header label.
        /// </summary>
        private void SetLabelPairVisible(int i, bool aTitle, bool aValue)
        {
            LabelControl lTitle, lValue;
            Control lLeft;
            GetLabelSet(i, out lTitle, out lValue, out lLeft);

            lTitle.Visible = aTitle;
            lValue.Visible = aValue;

            lLeft.Visible = aTitle || aValue;
        }

        /// <summary>
        /// Rebuilds the GoalStat chart. It resets, applies colors, fills the header rows according
        /// to chart type and database, adds the bars in goal order, then fixes the X margins and
        /// the Y range. A null planStat leaves only the reset state.
        /// </summary>
        private void UpdateSummary(GoalStat planStat, Dictionary<object, string> aValueNames)
        {
            Reset();

            if (planStat != null)
            {
                // On PostgreSQL this pulls persisted colors into the static fields first. The next
                // three lines then sync the editors to the static colors on every database.
                LoadColorsFromReg();
                edt_ColorEdit_Orginal.Color = ColorOriginal;
                edt_ColorEdit_Reduced.Color = ColorBetter;
                edt_ColorEdit_Increased.Color = ColorWorse;

                double maxChange = 0, minChange = 0;

                // Suspending the top panel batches the many label text, visibility and size
                // changes into one layout pass, which ResumeLayout performs below.
                tableLayoutPanel4.SuspendLayout();

                if (IsImprovementChart())
                {
                    TCommon.ManualAutosize(lblImproveLabel);

                    InitImprovementLabelVisible();

                    SetImprovementLabelFontColor(SQLWorkloadDraw.Better);
                    InitImprovementLabelFont(FGoal);

                    lblImproveLabel.Visible = true;
                    lblImproveLabel.Text = rcSQLWorkload.Improvementsofar;
                    // On SQL Server rows 1 to 3 always show the Cost, IO and CPU reductions,
                    // whatever the goal. Other databases show only the value of row 1, for the
                    // selected goal.
                    if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                    {
                        SetLabelPairValue(1, rcSQLWorkload.StatCht_Cost, planStat.GetReduceValue(Goal.Cost));
                        SetLabelPairValue(2, rcSQLWorkload.StatCht_IOCost, planStat.GetReduceValue(Goal.IO));
                        SetLabelPairValue(3, rcSQLWorkload.StatCht_CPUCost, planStat.GetReduceValue(Goal.CPU));
                    }
                    else
                    {
                        SetLabelPairVisible(1, false, true);
                        lblValueOne.Text = SQLWorkloadString.PercentString(planStat.GetReduceValue(FGoal));
                        TCommon.ManualAutosize(lblValueOne);
                    }
                }
                else
                {
                    TCommon.ManualAutosize(lblImproveLabel);
                    // Keeps each title's current visibility but hides every value, so a plain
                    // chart shows no improvement numbers.
                    SetLabelPairVisible(1, lblTitleOne.Visible, false);
                    SetLabelPairVisible(2, lblTitleTwo.Visible, false);
                    SetLabelPairVisible(3, lblTitleThree.Visible, false);
                    SetLabelPairVisible(4, lblTitleFour.Visible, false);

                    lblImproveLabel.Visible = true;
                    lblImproveLabel.Text = rcSQLWorkload.Title_EstImp;
                }

                tableLayoutPanel4.ResumeLayout();

                // On SQL Server every ordered goal that has a display name gets a bar. Goals
                // missing from aValueNames are skipped.
                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                {
                    foreach (Goal goal in SQLWorkloadUtil.OrderedGoalList(CustomGoalList))
                    {
                        if (aValueNames.ContainsKey(goal))
                        {
                            Assign(aValueNames[goal], planStat, goal, false, ref maxChange, ref minChange);
                        }
                    }
                }
                else
                {
                    // Outside SQL Server the selected goal's bar is added first so it leads on the
                    // X axis. The loop below then skips that goal to avoid a duplicate. On a plain
                    // chart FGoal is Goal.None and the loop adds every named goal.
                    if (IsImprovementChart())
                    {
                        Assign(aValueNames[FGoal], planStat, FGoal, false, ref maxChange, ref minChange);
                    }

                    foreach (Goal goal in SQLWorkloadUtil.OrderedGoalList(CustomGoalList))
                    {
                        if (FGoal != goal)
                        {
                            if (aValueNames.ContainsKey(goal))
                            {
                                Assign(aValueNames[goal], planStat, goal, false, ref maxChange, ref minChange);
                            }
                        }
                    }
                }

                ForceWiderXMargin();
                // When any reduction is negative, bars extend below zero. The bottom axis line is
                // then made transparent and the designer's black constant line at Y = 0 marks the
                // baseline. In ActualValue mode diff is always 0, so the axis stays black.
                var lDisplayXline = minChange < 0 ? Color.Transparent : Color.Black;
                Diagram(chartControl1).AxisX.Color = lDisplayXline;

                // Must run after all points exist, because GetMinMax scans them.
                YRange();

            }
        }

        /// <summary>
        /// Projection counterpart of the GoalStat UpdateSummary. It has the same reset, color,
        /// header and bar steps, but header rows and bars come from ProjectionStat items, and SQL
        /// Server charts at most Z_Max_Stat of them in collection order.
        /// </summary>
        private void UpdateSummary(ProjectionStats projStats, Dictionary<object, string> aValueNames)
        {
            Reset();

            if (projStats != null)
            {
                // Unlike the GoalStat path, this path does not push the static colors into the
                // editors afterwards, so on SQL Server the editors keep whatever they held before.
                LoadColorsFromReg();

                double maxChange = 0, minChange = 0;

                tableLayoutPanel4.SuspendLayout();

                if (IsImprovementChart())
                {
                    lblImproveLabel.Text = rcSQLWorkload.Improvementsofar;
                    TCommon.ManualAutosize(lblImproveLabel);

                    InitImprovementLabelVisible();

                    SetImprovementLabelFontColor(SQLWorkloadDraw.Better);
                    InitImprovementLabelFont(FGoal);

                    if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                    {
                        // Rows are numbered from 1 in collection order. Items past the fourth get
                        // no row because GetLabelSet only knows rows 1 to 4.
                        int labelRow = 0;
                        foreach (ProjectionStat item in projStats)
                        {
                            labelRow++;
                            if (labelRow <= Z_Max_Stat)
                            {
                                var lValue = item.GetReduceValue();
                                // A row is bold when its factor is the goal. For the Balance goal,
                                // both the IO and CPU rows are bold.
                                var lLabelBold = item.Factor == FGoal || (FGoal == Goal.Balance && (item.Factor == Goal.IO || item.Factor == Goal.CPU));
                                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                                {
                                    // Showing actual statistics cancels the bolding, matching
                                    // NeedBoldLabel.
                                    lLabelBold = lLabelBold && FCurrentViewStyle != ViewStyle.ActualStat;
                                }
                                SetLabelPairFont(labelRow, lLabelBold ? FontStyle.Bold : FontStyle.Regular);
                                SetLabelPairValue(labelRow, item.DisplayName, lValue);
                                SetLabelPairVisible(labelRow, true, true);
                            }
                        }
                    }
                    else
                    {
                        // Outside SQL Server, only row 1's value is shown, filled from the item
                        // whose factor matches the goal. If several items match, the last one
                        // wins.
                        foreach (ProjectionStat item in projStats)
                        {
                            if (item.Factor == FGoal)
                            {
                                SetLabelPairVisible(1, false, true);

                                LabelControl lTitle, lValue;
                                Control lLeft;
                                GetLabelSet(1, out lTitle, out lValue, out lLeft);

                                lValue.Text = SQLWorkloadString.PercentString(item.GetReduceValue());

                                TCommon.ManualAutosize(lValue);
                            }
                        }
                    }
                }
                else
                {
                    lblImproveLabel.Visible = true;
                    lblImproveLabel.Text = rcSQLWorkload.Title_EstImp;
                    TCommon.ManualAutosize(lblImproveLabel);

                    SetLabelPairVisible(1, lblTitleOne.Visible, false);
                    SetLabelPairVisible(2, lblTitleTwo.Visible, false);
                    SetLabelPairVisible(3, lblTitleThree.Visible, false);
                    SetLabelPairVisible(4, lblTitleFour.Visible, false);
                }

                tableLayoutPanel4.ResumeLayout();

                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                {
                    // barCount only advances for items that have a display name, so the first four
                    // named items get bars and any later ones are dropped.
                    int barCount = 0;
                    foreach (ProjectionStat item in projStats)
                    {
                        if (aValueNames.ContainsKey(item))
                        {
                            barCount++;
                            if (barCount <= Z_Max_Stat)
                            {
                                Assign(aValueNames[item], item, false, ref maxChange, ref minChange);
                            }
                        }
                    }
                }
                else
                {
                    if (IsImprovementChart())
                    {
                        // Improvement charts put the selected goal's items first. The nested loop
                        // below then adds the other goals' items in goal order rather than
                        // collection order.
                        foreach (ProjectionStat item in projStats)
                        {
                            if (item.Factor == FGoal)
                            {
                                if (aValueNames.ContainsKey(item))
                                {
                                    Assign(aValueNames[item], item, false, ref maxChange, ref minChange);
                                }
                            }
                        }
                    }

                    // Goal is the outer loop, so bars follow the OrderedGoalList order. An item
                    // whose factor is not in that list gets no bar.
                    foreach (Goal goal in SQLWorkloadUtil.OrderedGoalList(CustomGoalList))
                    {
                        foreach (ProjectionStat item in projStats)
                        {
                            if (FGoal != goal)
                            {
                                if (item.Factor == goal)
                                {
                                    if (aValueNames.ContainsKey(item))
                                    {
                                        Assign(aValueNames[item], item, false, ref maxChange, ref minChange);
                                    }
                                }
                            }
                        }
                    }
                }

                // Same finishing steps as the GoalStat path: widen the X range, hide the bottom
                // axis line when something went negative, then fit Y.
                ForceWiderXMargin();
                var lDisplayXline = minChange < 0 ? Color.Transparent : Color.Black;
                Diagram(chartControl1).AxisX.Color = lDisplayXline;

                YRange();
            }
        }

        /// <summary>
        /// Maps row 1..4 to its title, value and left-cell controls. Row 1's left cell is
        /// lblImproveLabel, not a spacer. Any other row number leaves all three outputs null.
        /// </summary>
        private void GetLabelSet(
          int aRow,
          out LabelControl outLabelTitle,
          out LabelControl outLabelValue,
          out Control outLabelLeft)
        {
            outLabelTitle = null;
            outLabelValue = null;
            outLabelLeft = null;
            switch (aRow)
            {
                case 1:
                    outLabelTitle = lblTitleOne;
                    outLabelValue = lblValueOne;
                    outLabelLeft = lblImproveLabel;
                    break;
                case 2:
                    outLabelTitle = lblTitleTwo;
                    outLabelValue = lblValueTwo;
                    outLabelLeft = lblSpaceTwo;
                    break;
                case 3:
                    outLabelTitle = lblTitleThree;
                    outLabelValue = lblValueThree;
                    outLabelLeft = lblSpaceThree;
                    break;
                case 4:
                    outLabelTitle = lblTitleFour;
                    outLabelValue = lblValueFour;
                    outLabelLeft = lblSpaceFour;
                    break;
            }
        }

        /// <summary>
        /// Toggling automatic Y adjustment only changes the upper bound YRange picks, so the range
        /// is recomputed without rebuilding the points.
        /// </summary>
        private void checkEditAutoY_CheckedChanged(object sender, EventArgs e)
        {
            YRange();
        }

        /// <summary>
        /// YRangeChartSizeAdjust depends on the chart height, so a resize recomputes the range.
        /// </summary>
        private void chartControl1_SizeChanged(object sender, EventArgs e)
        {
            YRange();
        }

        /// <summary>
        /// Upper bound used when automatic Y adjustment is off and by Reset. Z_MinY is not read in
        /// the code shown here.
        /// </summary>
        private const Double Z_MaxY = 109d;
        private const Double Z_MinY = -109d;
        /// <summary>
        /// In percent mode on an improvement chart, the lower end of the Y range is clipped here. A
        /// value exactly equal to this also gets the "&lt; -99.99%" label.
        /// </summary>
        private const Double Z_NegativeYClipPercent = -100;
        /// <summary>
        /// Most label rows and SQL Server projection bars shown at once, matching the four label
        /// rows GetLabelSet supports.
        /// </summary>
        private const int Z_Max_Stat = 4;
        /// <summary>
        /// Fits the Y axis to the drawn points. The lower bound is 0 when nothing is negative.
        /// Otherwise it is the minimum (at least lMinExtent below zero) minus a padding. The upper
        /// bound is the maximum (at least lMinExtent) plus padding, 0 if everything is negative, or
        /// the fixed Z_MaxY when auto adjustment is off. With no points the range is left
        /// untouched.
        /// </summary>
        private void YRange()
        {
            AxisRange lRange = Diagram(chartControl1).AxisY.Range;

            lRange.Auto = false;

            Double lMin = 0, lMax = 0;
            if (GetMinMax(out lMin, out lMax))
            {
                try
                {
                    bool lUseAutoYAdjust;
                    // Actual-value charts and plain charts always auto-fit. Improvement charts in
                    // percent mode follow the checkbox and clip the low end at -100.
                    if (SummaryChartMode == SummaryChartMode.ActualValue || !IsImprovementChart())
                    {
                        lUseAutoYAdjust = true;
                    }
                    else
                    {
                        if (lMin < 0)
                        {
                            lMin = Math.Max(lMin, Z_NegativeYClipPercent);
                        }
                        lUseAutoYAdjust = checkEditAutoY.Checked;
                    }

                    // Padding example with a 400-pixel-high chart (factor 1.2) and values 30 and
                    // -20: the signs differ, so the padding is |30 - (-20)| * 0.2 = 10, and the
                    // auto range becomes -30..40. Math.Sign(0) is 0, so a minimum of exactly 0
                    // with a positive maximum also takes the difference branch.
                    var lChartExtend = (Math.Sign(lMax) == Math.Sign(lMin) ? Math.Max(Math.Abs(lMin), Math.Abs(lMax)) : Math.Abs(lMax - lMin)) * (YRangeChartSizeAdjust() - 1);
                    // Percent mode guarantees at least 3 units on each side of zero so tiny
                    // changes still show, for example values 1 and 2 give an upper bound of at
                    // least 3 plus padding. Actual-value mode uses Double.Epsilon, which
                    // effectively has no floor.
                    var lMinExtent = SummaryChartMode == SummaryChartMode.ActualValue ? Double.Epsilon : 3d;

                    lRange.SetMinMaxValues(
                        lMin >= 0 ? 0 : Math.Min(lMin, -lMinExtent) - lChartExtend,
                        lUseAutoYAdjust ? (
                        lMax >= 0 ? Math.Max(lMax, lMinExtent) + lChartExtend : 0
                        ) : Z_MaxY);
                }
                catch (ArgumentException) { }
            }
        }

        /// <summary>
        /// Scales the padding by chart height: 1.2 at 400 pixels, plus 0.1 for every 100 pixels
        /// shorter. The result is clamped to 1.1..1.3, so a 250-pixel chart (1.35) gets 1.3 and a
        /// 600-pixel chart gets 1.1.
        /// </summary>
        private double YRangeChartSizeAdjust()
        {
            double lAdjust = 1.2;
            lAdjust += (400 - chartControl1.Height) / 1000.0;
            lAdjust = Math.Min(1.3, Math.Max(1.1, lAdjust));
            return lAdjust;
        }

        /// <summary>
        /// Scans the first value of every point in visible series. It returns false when no visible
        /// point has a value, and YRange then leaves the range unchanged.
        /// </summary>
        private bool GetMinMax(out Double min, out Double max)
        {
            min = Double.MaxValue;
            max = Double.MinValue;

            foreach (Series series in chartControl1.Series)
            {
                if (series.Visible)
                {
                    foreach (SeriesPoint pt in series.Points)
                    {
                        if (pt.Values.Length != 0)
                        {
                            var lVal = pt.Values[0];//only the first valuetypes checked
                            if (lVal > max)
                            {
                                max = lVal;
                            }
                            if (lVal < min)
                            {
                                min = lVal;
                            }
                        }
                    }
                }
            }

            return (min != Double.MaxValue) && (max != Double.MinValue);
        }

        /// <summary>
        /// Only SQL Server changes anything here: it retitles the Y axis. Other databases keep the
        /// designer's title.
        /// </summary>
        private void DBInitControl()
        {
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.PostgreSQL:
                    break;
                case TDatabaseType.SQL_Server:
                    AxisY.Title.Text = rcSQLWorkload.Workload;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the goal-to-UI map. Improvement charts add the selected goal first and then
        /// SQLWorkloadUtil.OtherGoal; plain charts add the ordered goal list.
        /// </summary>
        private void InitGoalControlReference()
        {
            FGoalUIController.UIList.Clear();
            GoalUIItem item = null;
            if (IsImprovementChart())
            {
                item = new GoalUIItem();
                FGoalUIController.UIList.Add(FGoal, item);
                foreach (Goal goal in SQLWorkloadUtil.OtherGoal(FGoal, CustomGoalList))
                {
                    item = new GoalUIItem();
                    FGoalUIController.UIList.Add(goal, item);
                }
            }
            else
            {
                foreach (Goal goal in SQLWorkloadUtil.OrderedGoalList(CustomGoalList))
                {
                    item = new GoalUIItem();
                    FGoalUIController.UIList.Add(goal, item);
                }
            }

        }

        /// <summary>
        /// Tilts the X labels by -30 degrees. Antialiasing is switched on only for angles that are
        /// not multiples of 90, which is the case here.
        /// </summary>
        private void SetChartLabelDisplay()
        {
            XYDiagram semiXY = (XYDiagram)chartControl1.Diagram;
            semiXY.AxisX.Label.Angle = -30;
            semiXY.AxisX.Label.EnableAntialiasing = semiXY.AxisX.Label.Angle % 90 != 0 ? DefaultBoolean.True : DefaultBoolean.False;
        }

        /// <summary>
        /// Returns the control to its empty state: no statistic, no names, no points, zeroed value
        /// labels, regular fonts and no right padding on the value labels. FGoal, FSource and the
        /// view style are kept.
        /// </summary>
        public void Clear()
        {
            tableLayoutPanel4.SuspendLayout();
            FStat = null;
            FValueNames.Clear();
            Reset();
            Endisable();

            ClearLabelPair(1);
            ClearLabelPair(2);
            ClearLabelPair(3);
            ClearLabelPair(4);

            tableLayoutPanel4.ResumeLayout();
        }

        /// <summary>
        /// Resets one row's font to regular and zeroes only the right padding of its value label.
        /// The other padding sides are kept.
        /// </summary>
        private void ClearLabelPair(int i)
        {
            SetLabelPairFont(i, FontStyle.Regular);
            LabelControl lTitle, lValue;
            Control lLeft;
            GetLabelSet(i, out lTitle, out lValue, out lLeft);
            lValue.Padding = new System.Windows.Forms.Padding(lValue.Padding.Left, lValue.Padding.Top, 0, lValue.Padding.Bottom);
        }

        /// <summary>
        /// Colors the four value labels at once. Reset uses black; improvement charts use the
        /// Better color, which SetLabelPairValue may then override per row.
        /// </summary>
        private void SetImprovementLabelFontColor(Color aColor)
        {
            lblValueOne.ForeColor = aColor;
            lblValueTwo.ForeColor = aColor;
            lblValueThree.ForeColor = aColor;
            lblValueFour.ForeColor = aColor;
        }

        /// <summary>
        /// On SQL Server each title label gets a minimum width of 53 logical pixels, scaled by
        /// QAutoScaleFactor through DPI.Scale, so the columns line up. Other databases drop that
        /// minimum and the panel margin. The layout suspend sits in try/finally so it is always
        /// resumed.
        /// </summary>
        private void InitImpromentLableLocation()
        {
            try
            {
                tableLayoutPanel4.SuspendLayout();

                Size s;
                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                {
                    var l1 = lblTitleOne;
                    var l2 = lblTitleTwo;
                    var l3 = lblTitleThree;
                    var l4 = lblTitleFour;

                    l3.MinimumSize = l4.MinimumSize = s = DPI.Scale(new Size(53, 0), QAutoScaleFactor);
                    l2.MinimumSize = s;
                    l1.MinimumSize = s;
                }
                else
                {
                    tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
                    var l1 = lblTitleOne;
                    var l2 = lblTitleTwo;
                    var l3 = lblTitleThree;
                    var l4 = lblTitleFour;

                    l3.MinimumSize = l4.MinimumSize = s = new Size(0, 0);
                    l2.MinimumSize = s;
                    l1.MinimumSize = s;
                }
            }
            finally
            {
                tableLayoutPanel4.ResumeLayout();
            }
        }

        /// <summary>
        /// SQL Server starts with three full rows. Other databases show only row 1's value. Row 4
        /// starts hidden in both cases.
        /// </summary>
        private void InitImprovementLabelVisible()
        {
            if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
            {
                SetLabelPairVisible(1, true, true);
                SetLabelPairVisible(2, true, true);
                SetLabelPairVisible(3, true, true);
            }
            else
            {
                SetLabelPairVisible(1, false, true);
                SetLabelPairVisible(2, false, false);
                SetLabelPairVisible(3, false, false);
            }
            SetLabelPairVisible(4, false, false);
        }

        /// <summary>
        /// Sets bold rows for SQL Server only; other databases keep their current fonts. Rows
        /// follow the GoalStat path's Cost, IO, CPU order, so Cost bolds row 1 and Balance bolds
        /// the IO and CPU rows. Actual-stat views and plain charts stay regular.
        /// </summary>
        private void InitImprovementLabelFont(Goal aGoal)
        {
            if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
            {
                if (IsImprovementChart())
                {
                    if (FCurrentViewStyle == ViewStyle.ActualStat)
                    {
                        SetLabelPairFont(1, FontStyle.Regular);
                        SetLabelPairFont(2, FontStyle.Regular);
                        SetLabelPairFont(3, FontStyle.Regular);
                        SetLabelPairFont(4, FontStyle.Regular);
                    }
                    else
                    {
                        try
                        {
                            tableLayoutPanel4.SuspendLayout();
                            switch (aGoal)
                            {
                                case Goal.Cost:
                                    SetLabelPairFont(1, FontStyle.Bold);
                                    SetLabelPairFont(2, FontStyle.Regular);
                                    SetLabelPairFont(3, FontStyle.Regular);
                                    SetLabelPairFont(4, FontStyle.Regular);
                                    break;
                                case Goal.Balance:
                                    SetLabelPairFont(1, FontStyle.Regular);
                                    SetLabelPairFont(2, FontStyle.Bold);
                                    SetLabelPairFont(3, FontStyle.Bold);
                                    SetLabelPairFont(4, FontStyle.Regular);
                                    break;
                                case Goal.CPU:
                                    SetLabelPairFont(1, FontStyle.Regular);
                                    SetLabelPairFont(2, FontStyle.Regular);
                                    SetLabelPairFont(3, FontStyle.Bold);
                                    SetLabelPairFont(4, FontStyle.Regular);
                                    break;
                                case Goal.IO:
                                    SetLabelPairFont(1, FontStyle.Regular);
                                    SetLabelPairFont(2, FontStyle.Bold);
                                    SetLabelPairFont(3, FontStyle.Regular);
                                    SetLabelPairFont(4, FontStyle.Bold);
                                    break;
                                default:
                                    SetLabelPairFont(1, FontStyle.Regular);
                                    SetLabelPairFont(2, FontStyle.Regular);
                                    SetLabelPairFont(3, FontStyle.Regular);
                                    SetLabelPairFont(4, FontStyle.Regular);
                                    break;
                            }
                        }
                        finally
                        {
                            tableLayoutPanel4.ResumeLayout();
                        }
                    }
                }
                else
                {
                    SetLabelPairFont(1, FontStyle.Regular);
                    SetLabelPairFont(2, FontStyle.Regular);
                    SetLabelPairFont(3, FontStyle.Regular);
                    SetLabelPairFont(4, FontStyle.Regular);
                }
            }
        }

        /// <summary>
        /// Clears every series' points and restores the neutral label state: black value text
        /// showing a 0 percentage and a Y range of 0..Z_MaxY. Both UpdateSummary overloads call it
        /// before adding new points, so points never pile up.
        /// </summary>
        private void Reset()
        {
            SetImprovementLabelFontColor(Color.Black);

            tableLayoutPanel4.SuspendLayout();

            lblValueOne.Text = lblValueTwo.Text = lblValueThree.Text = lblValueFour.Text = SQLWorkloadString.PercentString(0);

            TCommon.ManualAutosize(lblValueOne);
            TCommon.ManualAutosize(lblValueTwo);
            TCommon.ManualAutosize(lblValueThree);
            TCommon.ManualAutosize(lblValueFour);

            tableLayoutPanel4.ResumeLayout();

            foreach (Series series in chartControl1.Series)
            {
                series.Points.Clear();
            }
            AxisY.Range.SetMinMaxValues(0, Z_MaxY);
        }

        /// <summary>
        /// Propagates the background color to the chart and its legend so the control looks
        /// seamless.
        /// </summary>
        public override System.Drawing.Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                chartControl1.BackColor = value;
                chartControl1.Legend.BackColor = value;
            }
        }

        /// <summary>
        /// Y-axis labels are shortened through ShortNumberString. On improvement charts, the X-axis
        /// label of the goal's bar is drawn bold. For Balance, the IO and CPU labels are both bold
        /// unless the debug balance-cost switch is on.
        /// </summary>
        private void chartControl1_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {
            AxisBase axis = e.Item.Axis;

            if (axis is AxisY)
            {
                e.Item.Text = SQLWorkloadString.ShortNumberString((double)e.Item.AxisValue);
            }
            else if (axis is AxisX)
            {
                //if it is for Improvement Chart, highlight goal change labels.
                if (IsImprovementChart())
                {
                    String lArg = e.Item.AxisValue is null ? String.Empty : e.Item.AxisValue.ToString();
                    if (FGoal == Goal.Balance && !SQLWorkloadUtil.IsDebugBanlanceCost())
                    {
                        if (NeedBoldLabel(Goal.IO, lArg))
                        {
                            e.Item.Font = e.Item.Font.ToBold();
                        }
                        if (NeedBoldLabel(Goal.CPU, lArg))
                        {
                            e.Item.Font = e.Item.Font.ToBold();
                        }
                    }
                    else if (NeedBoldLabel(FGoal, lArg))
                    {
                        e.Item.Font = e.Item.Font.ToBold();
                    }
                }
            }
        }

        /// <summary>
        /// Finds a bar's axis text in two ways: by a Goal key (GoalStat path) or by scanning
        /// ProjectionStat keys for a matching factor (projection path). It never bolds in the SQL
        /// Server actual-stat view.
        /// </summary>
        private bool NeedBoldLabel(Goal goal, string s)
        {
            if (TCommon.DatabaseType == TDatabaseType.SQL_Server && FCurrentViewStyle == ViewStyle.ActualStat)
            {
                return false;
            }

            String lName;
            if (FValueNames.TryGetValue(goal, out lName) && lName == s)
            {
                return true;
            }
            else
            {
                foreach (var nv in FValueNames)
                {
                    ProjectionStat p = nv.Key as ProjectionStat;
                    if ((p != null) && (p.Factor == goal) && nv.Value == s)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Decides each bar's color and label while it is drawn. In ActualValue mode the before bar
        /// carries the "Reduced" text when the value dropped, and the after bar is colored Better
        /// or Worse and carries the "Increased" text otherwise. In percent mode a shared point of
        /// 25 is labeled by SeriesBefore and drawn Better by SeriesAfter, while a point of -10 is
        /// labeled by SeriesAfter and drawn Worse.
        /// </summary>
        private void chartControl1_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            Double lVal = e.SeriesPoint.Values[0];
            if (e.Series == SeriesBefore)
            {
                e.SeriesDrawOptions.Color = ColorOriginal;
                if (SummaryChartMode == SummaryChartMode.ActualValue)
                {
                    // The goal is recovered from the bar's argument text through FValueNames. A
                    // name that is not found gives Goal.None.
                    if (e.SeriesPoint.Tag is GoalStat s)
                    {
                        e.LabelText =
                            lVal > s.GetFigure(YAxisNameToGoal(e.SeriesPoint.Argument)) ?
                            SQLWorkloadString.PercentString(s.GetReduceValue(YAxisNameToGoal(e.SeriesPoint.Argument))) + "\n" + rcSQLWorkload.StatChartReduced :
                            "";
                    }
                    else if (e.SeriesPoint.Tag is ProjectionStat p)
                    {
                        e.LabelText =
                            lVal > p.Project ?
                            SQLWorkloadString.PercentString(p.GetReduceValue()) + "\n" + rcSQLWorkload.StatChartReduced :
                            "";
                    }
                }
                else
                {
                    e.LabelText =
                        lVal > 0 ? e.SeriesPoint.Values[0].ToDisplay() + "%\n" : string.Empty;
                }
            }
            else if (e.Series == SeriesAfter)
            {
                if (SummaryChartMode == SummaryChartMode.ActualValue)
                {
                    if (e.SeriesPoint.Tag is GoalStat s)
                    {
                        var lOriginal = s.GetOriginal(YAxisNameToGoal(e.SeriesPoint.Argument));
                        // An equal before and after value counts as worse: the bar gets ColorWorse
                        // and an increase label.
                        e.SeriesDrawOptions.Color = (lOriginal > lVal) ? ColorBetter : ColorWorse;
                        e.LabelText = (lOriginal > lVal) ? "" : SQLWorkloadString.PercentString(-s.GetReduceValue(YAxisNameToGoal(e.SeriesPoint.Argument))).ToString() + "\n" + rcSQLWorkload.StatChartIncreased;
                    }
                    else if (e.SeriesPoint.Tag is ProjectionStat p)
                    {
                        Double lOriginal = p.Original;
                        e.SeriesDrawOptions.Color = (lOriginal > lVal) ? ColorBetter : ColorWorse;
                        e.LabelText = (lOriginal > lVal) ? "" : SQLWorkloadString.PercentString(-p.GetReduceValue()).ToString() + "\n" + rcSQLWorkload.StatChartIncreased;
                    }
                }
                else
                {
                    e.SeriesDrawOptions.Color = (lVal > 0) ? ColorBetter : ColorWorse;
                    if (lVal > 0)
                    {
                        e.LabelText = string.Empty;
                    }
                    else
                    {
                        e.LabelText = e.SeriesPoint.Values[0].ToDisplay() + "%\n";
                    }
                }
            }

            // In percent mode a value sitting exactly at the -100 clip, as produced by the -1
            // floor in Assign, is relabeled "< -99.99%" because the true change may be larger.
            if (SummaryChartMode != SummaryChartMode.ActualValue && e.LabelText != String.Empty && lVal == Z_NegativeYClipPercent)
            {
                e.LabelText = "< -99.99%";
            }
        }

        /// <summary>
        /// Legend swatches are colored by matching the legend text against the resource strings.
        /// Any other legend entry gets black text. The label text colors of the before and after
        /// series are set on every draw.
        /// </summary>
        private void chartControl1_CustomDrawSeries(object sender, CustomDrawSeriesEventArgs e)
        {
            if (e.LegendText == rcSQLWorkload.StatChartReduced)
            {
                e.LegendDrawOptions.Color = ColorBetter;
            }
            else if (e.LegendText == rcSQLWorkload.StatChartIncreased)
            {
                e.LegendDrawOptions.Color = ColorWorse;
            }
            else if (e.LegendText == rcSQLWorkload.StatChartOriginal)
            {
                e.LegendDrawOptions.Color = ColorOriginal;
            }
            else
            {
                e.LegendTextColor = Color.Black;
            }

            if (e.Series == SeriesBefore)
            {
                e.Series.Label.TextColor = ColorBetter;
            }
            else if (e.Series == SeriesAfter)
            {
                e.Series.Label.TextColor = ColorWorse;
            }
        }

        /// <summary>
        /// Reverse lookup from axis text to a Goal, considering only Goal keys. On the projection
        /// path FValueNames holds ProjectionStat keys, so this returns Goal.None there.
        /// </summary>
        private Goal YAxisNameToGoal(string name)
        {
            foreach (KeyValuePair<Object, string> nv in FValueNames)
            {
                if (nv.Key is Goal)
                {
                    if (nv.Value == name)
                    {
                        return (Goal)nv.Key;
                    }
                }
            }
            return Goal.None;
        }

        private bool HasPoint()
        {
            foreach (Series ser in chartControl1.Series)
            {
                if (ser.Points.Count > 0 && ser.Points[0].Values.Length > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The auto-Y checkbox only matters for improvement charts in percent mode, where YRange
        /// reads it. The after series is drawn narrower (0.2) in ActualValue mode and wider (0.4)
        /// in percent mode, where it shares points with the before series.
        /// </summary>
        private void Endisable()
        {
            checkEditAutoY.Visible = SummaryChartMode != SummaryChartMode.ActualValue && IsImprovementChart();

            if (SummaryChartMode == SummaryChartMode.ActualValue)
            {
                (SeriesAfter.View as SideBySideBarSeriesView).BarWidth = 0.2;
            }
            else
            {
                SeriesBefore.ShowInLegend = false;
                (SeriesAfter.View as SideBySideBarSeriesView).BarWidth = 0.4;
            }
        }

        /// <summary>
        /// Goal.None is the plain-chart marker. Any other goal turns on improvement behavior.
        /// </summary>
        private bool IsImprovementChart()
        {
            return FGoal != Goal.None;
        }

        /// <summary>
        /// Hit-tests the cursor and, over a bar, shows a popup with the before and after figures
        /// for that point's statistic. GoalStat points need HasActualValue. The popup form is sized
        /// to the content plus 10 pixels and placed 2 pixels from the cursor.
        /// </summary>
        private void chartControl1_MouseHover(object sender, EventArgs e)
        {
            var lPt = chartControl1.PointToClient(Control.MousePosition);
            var lHitInf = chartControl1.CalcHitInfo(lPt, true);

            bool lShow = false;
            if (lHitInf.InSeries && lHitInf.SeriesPoint != null)
            {
                if (lHitInf.SeriesPoint.Tag is GoalStat s && s.HasActualValue)
                {
                    var g = YAxisNameToGoal(lHitInf.SeriesPoint.Argument);
                    ucPopupLabels2.Populate(PopupContent(FValueNames[g], s.GetOriginal(g), s.GetFigure(g)));
                    popupCtrl.PopupFormSize = new System.Drawing.Size(ucPopupLabels2.Size.Width + 10, ucPopupLabels2.Size.Height + 10);
                    var lPos = Control.MousePosition;
                    lPos.Offset(2, 2);
                    popupCtrl.Show(this.PointToClient(lPos));
                    lShow = true;
                }
                else if (lHitInf.SeriesPoint.Tag is ProjectionStat p)
                {
                    // With no collect source, the projection's own name is used. Otherwise the
                    // name is built from the source and the projection type.
                    var lDisplayName = FSource == CollectSource.None ?
                        p.ProjectionName : SQLWorkloadString.ActualStatFieldName(FSource, SQLWorkloadUtil.ToCriteriaGraphData(p.ProjectionType));
                    ucPopupLabels2.Populate(PopupContent(lDisplayName, p.Original, p.Project));
                    popupCtrl.PopupFormSize = new System.Drawing.Size(ucPopupLabels2.Size.Width + 10, ucPopupLabels2.Size.Height + 10);
                    var lPos = Control.MousePosition;
                    lPos.Offset(2, 2);
                    popupCtrl.Show(this.PointToClient(lPos));
                    lShow = true;
                }
            }
            // Closes any open popup when the hover is not over a chartable point.
            if (!lShow)
            {
                popupCtrl.ClosePopupByOwnerEdit();
            }

            // Resets the hover tracking so MouseHover can fire again while the pointer stays on
            // the chart.
            TWin32APIResetMouseHover.ResetMouseHover(chartControl1);
        }

        /// <summary>
        /// Builds the popup layout: the name with a separator on its own line, then an indented,
        /// aligned block with the Before and After rows.
        /// </summary>
        private List<PopupLabelsEntry> PopupContent(string name, double before, double after)
        {
            return new List<PopupLabelsEntry> { 
                new PopupLabelsEntry(PopupLabelsEntryType.BeginAlign),
                new PopupLabelsEntry(PopupLabelsEntryType.Label, name + rcSQLWorkload.PopUpNameSepater),
                new PopupLabelsEntry(PopupLabelsEntryType.NewLine),
                new PopupLabelsEntry(PopupLabelsEntryType.ScopeNewLine, 1),
                new PopupLabelsEntry(PopupLabelsEntryType.Label, rcSQLWorkload.Before),
                new PopupLabelsEntry(PopupLabelsEntryType.Value, before.ToDisplay()),
                new PopupLabelsEntry(PopupLabelsEntryType.NewLine),
                new PopupLabelsEntry(PopupLabelsEntryType.Label, rcSQLWorkload.After),
                new PopupLabelsEntry(PopupLabelsEntryType.Value, after.ToDisplay()),
                new PopupLabelsEntry(PopupLabelsEntryType.NewLine),
                new PopupLabelsEntry(PopupLabelsEntryType.EndAlign)};
        }

        /// <summary>
        /// PostgreSQL only. Shows the hand cursor while the pointer is over a legend series, and
        /// closes the popup when the pointer is on neither a point nor a legend item.
        /// </summary>
        private void chartControl1_MouseMove(object sender, MouseEventArgs e)
        {
            //Hand裡標狀顯示。
            if (TCommon.DatabaseType == TDatabaseType.PostgreSQL)
            {
                var lShow = false;
                var lPt = chartControl1.PointToClient(Control.MousePosition);
                var lHitInf = chartControl1.CalcHitInfo(lPt, true);

                if (!lHitInf.InSeries || lHitInf.SeriesPoint == null)
                {
                    if (lHitInf.InLegend && lHitInf.Series != null)
                    {
                        lShow = true;
                    }
                    else
                    {
                        popupCtrl.ClosePopupByOwnerEdit();
                    }
                }

                SetHandCursor(lShow);
            }
        }

        /// <summary>
        /// Leaving the chart always closes the popup and restores the default cursor.
        /// </summary>
        private void chartControl1_MouseLeave(object sender, EventArgs e)
        {
            popupCtrl.ClosePopupByOwnerEdit();
            SetHandCursor(false);
        }

        /// <summary>
        /// Pushes a color change to every registered chart, on PostgreSQL only. Other databases
        /// ignore the broadcast.
        /// </summary>
        public static void HandleColorChange(ColorArg aArg)
        {
            if (TCommon.DatabaseType == TDatabaseType.PostgreSQL)
            {
                foreach (ucStatChart chart in Instances)
                {
                    chart.UpdateColor(aArg);
                }
            }
        }

        /// <summary>
        /// Maps a series to its color type by comparing its legend text with the resource strings.
        /// Null or unmatched series give None.
        /// </summary>
        private CriteriaChartColorType LegendToCriteriaChartColorType(Series series)
        {
            if (series != null)
            {
                if (series.LegendText == rcSQLWorkload.StatChartReduced)
                {
                    return CriteriaChartColorType.ProjectionBetter;
                }
                else if (series.LegendText == rcSQLWorkload.StatChartIncreased)
                {
                    return CriteriaChartColorType.ProjectionWorse;
                }
                else if (series.LegendText == rcSQLWorkload.StatChartOriginal)
                {
                    return CriteriaChartColorType.ProjectionOriginal;
                }
            }
            return CriteriaChartColorType.None;
        }

        protected static void SaveColorToReg(CriteriaChartColorType type, Color color)
        {
            if (OnSaveColorToReg != null)
            {
                OnSaveColorToReg(type, color);
            }
        }

        /// <summary>
        /// Defaults to white when no handler is attached, so PostgreSQL charts without a host
        /// subscriber load white colors.
        /// </summary>
        protected static Color LoadColorFromReg(CriteriaChartColorType type)
        {
            Color lColor = Color.White;
            if (OnLoadColorFromReg != null)
            {
                lColor = OnLoadColorFromReg(type);
            }
            return lColor;
        }

        protected static void SaveCustomColorToReg(CriteriaChartColorType type, String colors)
        {
            if (OnSaveCustomColorToReg != null)
            {
                OnSaveCustomColorToReg(type, colors);
            }
        }

        /// <summary>
        /// Defaults to an empty array when no handler is attached.
        /// </summary>
        protected static String[] LoadCustomColorFromReg(CriteriaChartColorType type)
        {
            String[] lColors = new string[0];
            if (OnLoadCustomColorFromReg != null)
            {
                lColors = OnLoadCustomColorFromReg(type);
            }
            return lColors;
        }

        /// <summary>
        /// Applies a broadcast color to the matching editor, the static field and the matching
        /// series view, then refreshes the chart data so the CustomDraw handlers repaint with it.
        /// Other color types are ignored.
        /// </summary>
        protected void UpdateColor(ColorArg aArg)
        {
            switch (aArg.ChartColorType)
            {
                case CriteriaChartColorType.ProjectionOriginal:
                    edt_ColorEdit_Orginal.Color = ColorOriginal = aArg.Color;
                    SeriesBefore.View.Color = aArg.Color;
                    chartControl1.RefreshData();
                    break;
                case CriteriaChartColorType.ProjectionBetter:
                    edt_ColorEdit_Reduced.Color = ColorBetter = aArg.Color;
                    SeriesAfter.View.Color = aArg.Color;
                    chartControl1.RefreshData();
                    break;
                case CriteriaChartColorType.ProjectionWorse:
                    edt_ColorEdit_Increased.Color = ColorWorse = aArg.Color;
                    SeriesWorse.View.Color = aArg.Color;
                    chartControl1.RefreshData();
                    break;
            }
        }

        /// <summary>
        /// PostgreSQL only. Overwrites all three static colors and the editors with the persisted
        /// values, or with white when nothing is subscribed.
        /// </summary>
        private void LoadColorsFromReg()
        {
            if (TCommon.DatabaseType == TDatabaseType.PostgreSQL)
            {
                edt_ColorEdit_Orginal.Color = ColorOriginal = (Color)LoadColorFromReg(CriteriaChartColorType.ProjectionOriginal);
                edt_ColorEdit_Reduced.Color = ColorBetter = (Color)LoadColorFromReg(CriteriaChartColorType.ProjectionBetter);
                edt_ColorEdit_Increased.Color = ColorWorse = (Color)LoadColorFromReg(CriteriaChartColorType.ProjectionWorse);
            }
        }

        /// <summary>
        /// Changes the cursor only when it differs, so repeated mouse moves do not reassign it.
        /// </summary>
        private void SetHandCursor(bool aShow)
        {
            if (aShow)
            {
                if (Cursor != Cursors.Hand)
                {
                    Cursor = Cursors.Hand;
                }
            }
            else
            {
                if (Cursor == Cursors.Hand)
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// A user color pick: its type is derived from the series legend text, it is persisted, and
        /// it is broadcast both to every stat chart and to ucWorkloadChartBase charts.
        /// </summary>
        private void edt_ColorEdit_Increased_ColorChanged(object sender, EventArgs e)
        {
            ColorArg lColorArg = new ColorArg();
            lColorArg.ChartColorType = LegendToCriteriaChartColorType(SeriesWorse);
            this.SeriesBefore.View.Color = this.edt_ColorEdit_Increased.Color;
            lColorArg.Color = this.edt_ColorEdit_Increased.Color;
            SaveColorToReg(lColorArg.ChartColorType, lColorArg.Color);
            HandleColorChange(lColorArg);
            ucWorkloadChartBase.HandleColorChange(lColorArg);
        }

        /// <summary>
        /// Same flow as the Increased handler, with the type taken from SeriesAfter's legend text.
        /// </summary>
        private void edt_ColorEdit_Reduced_ColorChanged(object sender, EventArgs e)
        {
            ColorArg lColorArg = new ColorArg();
            lColorArg.ChartColorType = LegendToCriteriaChartColorType(SeriesAfter);
            this.SeriesBefore.View.Color = this.edt_ColorEdit_Reduced.Color;
            lColorArg.Color = this.edt_ColorEdit_Reduced.Color;
            SaveColorToReg(lColorArg.ChartColorType, lColorArg.Color);
            HandleColorChange(lColorArg);
            ucWorkloadChartBase.HandleColorChange(lColorArg);
        }

        /// <summary>
        /// Same flow, with the type taken from SeriesBefore's legend text.
        /// </summary>
        private void edt_ColorEdit_Orginal_ColorChanged(object sender, EventArgs e)
        {
            ColorArg lColorArg = new ColorArg();
            lColorArg.ChartColorType = LegendToCriteriaChartColorType(SeriesBefore);
            this.SeriesBefore.View.Color = this.edt_ColorEdit_Orginal.Color;
            lColorArg.Color = this.edt_ColorEdit_Orginal.Color;
            SaveColorToReg(lColorArg.ChartColorType, lColorArg.Color);
            HandleColorChange(lColorArg);
            ucWorkloadChartBase.HandleColorChange(lColorArg);
        }

        /// <summary>
        /// Fills the editor's custom palette from the persisted list before the dropdown opens,
        /// parsing each entry as a signed ARGB integer. The persisted list must have at least one
        /// entry per palette slot.
        /// </summary>
        private void edt_ColorEdit_Orginal_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (TCommon.DatabaseType == TDatabaseType.PostgreSQL)
            {
                String[] lColors = LoadCustomColorFromReg(CriteriaChartColorType.ProjectionOriginal);
                for (int iIdx = 0; iIdx < edt_ColorEdit_Orginal.Properties.CustomColors.Length; iIdx++)
                {
                    edt_ColorEdit_Orginal.Properties.CustomColors[iIdx] = Color.FromArgb(Convert.ToInt32(lColors[iIdx]));
                }
            }
        }

        private void edt_ColorEdit_Reduced_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (TCommon.DatabaseType == TDatabaseType.PostgreSQL)
            {
                String[] lColors = LoadCustomColorFromReg(CriteriaChartColorType.ProjectionBetter);
                for (int iIdx = 0; iIdx < edt_ColorEdit_Reduced.Properties.CustomColors.Length; iIdx++)
                {
                    edt_ColorEdit_Reduced.Properties.CustomColors[iIdx] = Color.FromArgb(Convert.ToInt32(lColors[iIdx]));
                }
            }
        }

        private void edt_ColorEdit_Increased_QueryPopUp(object sender, CancelEventArgs e)
        {
            if (TCommon.DatabaseType == TDatabaseType.PostgreSQL)
            {
                String[] lColors = LoadCustomColorFromReg(CriteriaChartColorType.ProjectionWorse);
                for (int iIdx = 0; iIdx < edt_ColorEdit_Increased.Properties.CustomColors.Length; iIdx++)
                {
                    edt_ColorEdit_Increased.Properties.CustomColors[iIdx] = Color.FromArgb(Convert.ToInt32(lColors[iIdx]));
                }
            }
        }

        /// <summary>
        /// Saves the custom palette on close-up as comma-separated ARGB integers, with no trailing
        /// comma. Palette values 1, 2 and 3 become "1,2,3".
        /// </summary>
        private void edt_ColorEdit_Increased_QueryCloseUp(object sender, CancelEventArgs e)
        {
            String lColors = "";
            for (int iIdx = 0; iIdx < edt_ColorEdit_Increased.Properties.CustomColors.Length; iIdx++)
            {
                lColors += edt_ColorEdit_Increased.Properties.CustomColors[iIdx].ToArgb();
                if (iIdx < edt_ColorEdit_Increased.Properties.CustomColors.Length - 1)
                {
                    lColors += ",";
                }
            }

            SaveCustomColorToReg(LegendToCriteriaChartColorType(SeriesWorse), lColors);
        }

        private void edt_ColorEdit_Reduced_QueryCloseUp(object sender, CancelEventArgs e)
        {
            String lColors = "";
            for (int iIdx = 0; iIdx < edt_ColorEdit_Reduced.Properties.CustomColors.Length; iIdx++)
            {
                lColors += edt_ColorEdit_Reduced.Properties.CustomColors[iIdx].ToArgb();
                if (iIdx < edt_ColorEdit_Reduced.Properties.CustomColors.Length - 1)
                {
                    lColors += ",";
                }
            }

            SaveCustomColorToReg(LegendToCriteriaChartColorType(SeriesAfter), lColors);
        }

        private void edt_ColorEdit_Orginal_QueryCloseUp(object sender, CancelEventArgs e)
        {
            String lColors = "";
            for (int iIdx = 0; iIdx < edt_ColorEdit_Orginal.Properties.CustomColors.Length; iIdx++)
            {
                lColors += edt_ColorEdit_Orginal.Properties.CustomColors[iIdx].ToArgb();
                if (iIdx < edt_ColorEdit_Orginal.Properties.CustomColors.Length - 1)
                {

                    lColors += ",";
                }
            }
            SaveCustomColorToReg(LegendToCriteriaChartColorType(SeriesBefore), lColors);
        }

        /// <summary>
        /// A 3D border on the swatch panel shows which color editor has focus. The Refresh, Update
        /// and PerformLayout calls repaint it immediately.
        /// </summary>
        private void edt_ColorEdit_Reduced_Enter(object sender, System.EventArgs e)
        {
            pnlColorEditReduced.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            pnlColorEditReduced.Refresh();
            pnlColorEditReduced.Update();
            pnlColorEditReduced.PerformLayout();
        }

        private void edt_ColorEdit_Reduced_Leave(object sender, System.EventArgs e)
        {
            pnlColorEditReduced.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlColorEditReduced.Refresh();
            pnlColorEditReduced.Update();
            pnlColorEditReduced.PerformLayout();
        }

        private void edt_ColorEdit_Increased_Enter(object sender, System.EventArgs e)
        {
            pnlColorEditIncreased.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            pnlColorEditIncreased.Refresh();
            pnlColorEditIncreased.Update();
            pnlColorEditIncreased.PerformLayout();
        }

        private void edt_ColorEdit_Increased_Leave(object sender, System.EventArgs e)
        {
            pnlColorEditIncreased.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlColorEditIncreased.Refresh();
            pnlColorEditIncreased.Update();
            pnlColorEditIncreased.PerformLayout();
        }

        private void edt_ColorEdit_Orginal_Enter(object sender, System.EventArgs e)
        {
            pnlColorEditOriginal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            pnlColorEditOriginal.Refresh();
            pnlColorEditOriginal.Update();
            pnlColorEditOriginal.PerformLayout();
        }

        private void edt_ColorEdit_Orginal_Leave(object sender, System.EventArgs e)
        {
            pnlColorEditOriginal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlColorEditOriginal.Refresh();
            pnlColorEditOriginal.Update();
            pnlColorEditOriginal.PerformLayout();
        }

        /// <summary>
        /// Starts all three swatch panels without a border by reusing the Leave handlers.
        /// </summary>
        private void ucStatChart_Load(object sender, EventArgs e)
        {
            edt_ColorEdit_Orginal_Leave(sender, e);
            edt_ColorEdit_Reduced_Leave(sender, e);
            edt_ColorEdit_Increased_Leave(sender, e);
        }

        private void edt_ColorEdit_Reduced_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            CancelColorChangeIfTransparentSelected(e);
        }

        private void edt_ColorEdit_Increased_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            CancelColorChangeIfTransparentSelected(e);
        }

        private void edt_ColorEdit_Orginal_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            CancelColorChangeIfTransparentSelected(e);
        }

        /// <summary>
        /// Cancels the edit when the new color's Name is "0", so that value is never applied and no
        /// ColorChanged follows. NewValue must be a Color for the cast.
        /// </summary>
        private void CancelColorChangeIfTransparentSelected(DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (((Color)e.NewValue).Name == "0") // Transparent
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Ensure there is room for graph bars on left and right.
        /// </summary>
        private void ForceWiderXMargin()
        {
            // Widens both X axes by one slot on each side so edge bars are not clipped. Three
            // points give an internal range of -1..3. The secondary axis carries SeriesBefore, so
            // it needs the same range.
            int lMax = 0;
            foreach (Series ser in chartControl1.Series)
            {
                lMax = Math.Max(lMax, ser.Points.Count);
            }
            ForceWiderXMargin(Diagram(chartControl1).AxisX, lMax);
            ForceWiderXMargin(Diagram(chartControl1).SecondaryAxesX[0], lMax);
        }

        private void ForceWiderXMargin(AxisXBase x, int itemCount)
        {
            var lExt = 1;
            x.Range.SetInternalMinMaxValues(-lExt, itemCount - 1 + lExt);
        }
    }

}
