/*
 * Draws a bar chart with one bar group per timeslot, comparing the original and projected value of
 * each workload factor. Bars are coloured by whether the projection is lower, higher or equal, and
 * a hover popup lists the reduction for each factor. Data comes in through the
 * PopulateTimeslotChangeChart overloads: the seven-argument one sets the view style and, for
 * SQL_Server, resets the checkboxes; the six-argument one stores the goal; the five-argument one
 * joins projections to timeslots by ID, fills FData and adds two points per ProjectionStat.
 * Selection lives in the Selected flag of each ProjectionStats in FData, is drawn through
 * RefreshData and CustomDrawSeriesPoint, and is summarised by Endisable. Series are found by a
 * name prefix plus an index whose meaning depends on the database type and IsDebugBanlanceCost, so
 * GetSeries and FromSeries must stay mirror images.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.DevExpressCtrls;
using ZenmeMex.MessageBox;

namespace ZenmeMex.SQLWorkload
{
    public partial class ucWorkloadChartTimeslotProjection : ucWorkloadChartBase
    {

        /// <summary>
        /// Raised by cmbDate_EditValueChanged with the parsed date, but only for user changes:
        /// changes made inside PopulateReviewDate are suppressed through FDuringSystemChangedDate.
        /// </summary>
        public event delegate_DateChanged OnReviewDateChanged;

        /// <summary>
        /// Optional goal supplier handed to SQLWorkloadUtil.GoalList, both when no goal is set in
        /// InitGoalControlReference and in ToProjectionStats. It is hidden from the designer so it
        /// is never serialized.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Func<IEnumerable<Goal>> CustomGoalList { get; set; }

        /// <summary>
        /// Extra pixels added to the measured caption width when each series checkbox is resized in
        /// PopulateTimeslotChangeChart.
        /// </summary>
        private int marginCheckBox = 15;
        /// <summary>
        /// Reset to false before each population and set by AddData(ProjectionStats, …) as soon as
        /// any stat has type PhysicalIO. Only the SQL_Server ActualStat label remapping reads it.
        /// </summary>
        private bool FIsReallyHasPhysicalIO;
        /// <summary>
        /// Date passed to the x-axis label and stretch helpers. It starts as today and is replaced
        /// on every successful populate.
        /// </summary>
        private DateTime FDate = DateTime.Today;
        /// <summary>
        /// Timeslots currently charted, in snapshot order. The Selected flag on each item is the
        /// control's whole selection state.
        /// </summary>
        private List<ProjectionStats> FData = new List<ProjectionStats>();
        /// <summary>
        /// PlanStat or ActualStat. Only the seven-argument populate overload sets it, so the other
        /// overloads reuse whatever the last such call left, or the enum default.
        /// </summary>
        private ViewStyle FCurrentViewStyle;
        /// <summary>
        /// True only while PopulateReviewDate refills cmbDate, so that filling the combo does not
        /// look like a user picking a date.
        /// </summary>
        private bool FDuringSystemChangedDate;
        /// <summary>
        /// Last value given to SelectionCheckboxesChanged.
        /// </summary>
        private bool FShowAll;
        /// <summary>
        /// Percent mode of the last populate. Only the Oracle branch of hypShowAllSQL_OpenLink
        /// passes it on to the detail form.
        /// </summary>
        private bool FIsPercent = false;
        /// <summary>
        /// Goal that decides the order of the popup label slots and which popup rows are drawn
        /// bold. Goal.None switches InitGoalControlReference to the full goal list.
        /// </summary>
        private Goal FGoal;

        /// <summary>
        /// Maps each ProjectionType to the caption and value labels it fills in the popup.
        /// InitGoalControlReference rebuilds it on every populate, and a type with no entry is left
        /// out of the popup.
        /// </summary>
        private GoalUIController<ProjectionType> FGoalUIController = new GoalUIController<ProjectionType>();

        protected override ChartControl FChart
        {
            get
            {
                return chartStat;
            }
        }

        protected override ToolTipController toolTipController
        {
            get
            {
                return toolTipController1;
            }
        }

        protected override ucWorkloadChartBase.TWorkloadChartType WorkloadChartType
        {
            get
            {
                return ucWorkloadChartBase.TWorkloadChartType.ProjectionChart;
            }
        }

        /// <summary>
        /// Wires the chart events that are not hooked up in the designer and registers the four
        /// colour panels with the base class. Outside design mode it builds the series checkboxes
        /// and loads the stored colours. For both Oracle and SQL_Server it hides the review-date
        /// controls; only PopulateReviewDate can show them again.
        /// </summary>
        public ucWorkloadChartTimeslotProjection()
        {
            InitializeComponent();

            chartStat.CustomPaint += new CustomPaintEventHandler(chart_CustomPaint);
            chartStat.CustomDrawSeriesPoint += new CustomDrawSeriesPointEventHandler(chart_CustomDrawSeriesPoint);
            chartStat.QueryCursor += new QueryCursorEventHandler(chart_QueryCursor);
            chartStat.MouseDown += new MouseEventHandler(chartSelectable_MouseDown);
            chartStat.MouseLeave += new EventHandler(chart_MouseLeave);
            Subscribe(colorEditPanelOriginal);
            Subscribe(colorEditPanelReduced);
            Subscribe(colorEditPanelIncreased);
            Subscribe(colorEditPanelSame);

            // Runs the local override, which only rescales the popup form size.
            CustomScaleControl(this.QAutoScaleFactor, BoundsSpecified.Size);

            if (!DesignMode)
            {
                DefineCheckEdit();
                FData = new List<ProjectionStats>();
                // These base flags enable total series display and chart clicking. CanClickChart
                // later drives the hand cursor and the visibility of the selection link.
                FHasConn = true;
                FCanShowTotal = true;
                FCanClickChart = true;
                LoadColorsFromReg();

                switch (TCommon.DatabaseType)
                {
                    case TDatabaseType.Oracle:
                        lblReviewDate.Visible = false;
                        cmbDate.Visible = false;
                        break;
                    case TDatabaseType.SQL_Server:
                        lblReviewDate.Visible = false;
                        cmbDate.Visible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Only the popup form size is scaled, through DPI.Scale with aFactor; aSpecified is not
        /// consulted. The null check lets the method run even when the designer fields have not
        /// been created yet.
        /// </summary>
        protected override void CustomScaleControl(SizeF aFactor, BoundsSpecified aSpecified)
        {
            if (popupCtrlGenInfo != null)
            {
                popupCtrlGenInfo.PopupFormSize = DPI.Scale(popupCtrlGenInfo.PopupFormSize, aFactor);
            }
        }

        /// <summary>
        /// Creates one series checkbox per factor in flowLayoutPanelCheckboxes; the order of the
        /// NewSeriesCheckEdit calls is the order shown on screen. Oracle gets Time and CPU checked,
        /// with IO and Cost unchecked. SQL_Server adds Balance first, and only in balance-debug
        /// mode, followed by CPU, logical IO, physical IO and Cost.
        /// </summary>
        private void DefineCheckEdit()
        {
            CriteriaGraphDataCheckEditArg arg;
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.Oracle:
                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanelCheckboxes;
                    arg.Caption = rcSQLWorkload.WrklodChtPrj_Time;
                    arg.Checked = true;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.Time);
                    NewSeriesCheckEdit(arg);

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanelCheckboxes;
                    arg.Caption = rcSQLWorkload.WrklodChtPrj_CPU;
                    arg.Checked = true;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.CPU);
                    NewSeriesCheckEdit(arg);

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanelCheckboxes;
                    arg.Caption = rcSQLWorkload.WrklodChtPrj_IO;
                    arg.Checked = false;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.IO);
                    NewSeriesCheckEdit(arg);

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanelCheckboxes;
                    arg.Caption = rcSQLWorkload.WrklodChtPrj_COst;
                    arg.Checked = false;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.Cost);
                    NewSeriesCheckEdit(arg);
                    break;
                case TDatabaseType.SQL_Server:
                    if (SQLWorkloadUtil.IsDebugBanlanceCost())
                    {
                        arg = new CriteriaGraphDataCheckEditArg();
                        arg.Parent = flowLayoutPanelCheckboxes;
                        arg.Caption = rcSQLWorkload.WrklodChtPrj_Balance;
                        arg.Checked = true;
                        arg.CriteriaGraphDatas.Add(CriteriaGraphData.Balance);
                        NewSeriesCheckEdit(arg);
                    }

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanelCheckboxes;
                    arg.Caption = rcSQLWorkload.WrklodChtPrj_CPU;
                    arg.Checked = true;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.CPU);
                    NewSeriesCheckEdit(arg);

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanelCheckboxes;
                    arg.Caption = rcSQLWorkload.WrklodChtPrj_LogicalIO;
                    // In balance-debug mode only Balance and CPU start checked; otherwise CPU and
                    // both IO checkboxes start checked.
                    arg.Checked = !SQLWorkloadUtil.IsDebugBanlanceCost();
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.IO);
                    NewSeriesCheckEdit(arg);

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanelCheckboxes;
                    arg.Caption = rcSQLWorkload.WrklodChtPrj_PhysicalIO;
                    arg.Checked = !SQLWorkloadUtil.IsDebugBanlanceCost();
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.PhysicalIO);
                    NewSeriesCheckEdit(arg);

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanelCheckboxes;
                    arg.Caption = rcSQLWorkload.WrklodChtPrj_COst;
                    arg.Checked = false;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.Cost);
                    NewSeriesCheckEdit(arg);
                    break;
            }
            // Must come after every checkbox is added, because the whole panel is handed over to
            // the base class's popup handling in one step.
            TransformChartOptionToPopup(flowLayoutPanelCheckboxes);
        }

        /// <summary>
        /// Draws each bar from its tag, which holds the whole timeslot as a ProjectionStats.
        /// Selected timeslots get the border of SelectionAppearanceSeries and unselected ones get
        /// no border. Scope bars, which hold projected values, are coloured by comparing them with
        /// the original value. Total bars, which hold original values, always use ColorOriginal.
        /// Points without a ProjectionStats tag keep their default look.
        /// </summary>
        protected void chart_CustomDrawSeriesPoint(Object sender, CustomDrawSeriesPointEventArgs e)
        {
            var ps = e.SeriesPoint.Tag as ProjectionStats;
            var bdo = e.SeriesDrawOptions as BarDrawOptions;
            if (ps != null)
            {
                if (ps.Selected)
                {
                    RectangularBorder border = null;
                    // The border is copied from whichever bar view type the selection series uses.
                    // If the view is neither type, the bar's border is left as it is.
                    if (SelectionAppearanceSeries.View is BarSeriesView)
                    {
                        border = ((BarSeriesView)SelectionAppearanceSeries.View).Border;
                    }
                    else if (SelectionAppearanceSeries.View is StackedBarSeriesView)
                    {
                        border = ((StackedBarSeriesView)SelectionAppearanceSeries.View).Border;
                    }
                    if (border != null)
                    {
                        bdo.Border.Color = border.Color;
                        bdo.Border.Thickness = border.Thickness;
                        bdo.Border.Visible = true;
                    }
                }
                else
                {
                    bdo.Border.Visible = false;
                }
                bool better;
                CriteriaGraphData criteriaGraphData;
                // Decodes the series name back to its CriteriaGraphData, so that the matching stat
                // can be picked out of the timeslot.
                FromSeries(e.Series, out better, out criteriaGraphData);
                ProjectionStat dataDetail = null;
                // Takes the first stat whose ProjectionType maps to this series. If none matches,
                // dataDetail stays null and the colour is not touched.
                foreach (ProjectionStat item in ps)
                {
                    if (SQLWorkloadUtil.ToCriteriaGraphData(item.ProjectionType) == criteriaGraphData)
                    {
                        dataDetail = item;
                        break;
                    }
                }
                if (dataDetail != null)
                {
                    if (IsSeries(ChartDataType.Scope, e.Series))
                    {
                        // For example, Original 100 and Project 80 draw in ColorBetter, Project
                        // 120 in ColorWorse, and Project 100 in ColorSame.
                        if (dataDetail.Original > dataDetail.Project)
                        {
                            bdo.Color = ColorBetter;
                        }
                        else if (dataDetail.Original < dataDetail.Project)
                        {
                            bdo.Color = ColorWorse;
                        }
                        else
                        {
                            bdo.Color = ColorSame;
                        }
                    }
                    else
                    {
                        bdo.Color = ColorOriginal;
                    }
                }
            }
        }

        /// <summary>
        /// Formats the axis labels at run time only. Y labels go through ShortNumberString. X
        /// labels show the timeslot time and turn ColorSelect when the timeslot at that x value is
        /// selected.
        /// </summary>
        private void chart_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                if (e.Item.Axis is AxisYBase)
                {
                    e.Item.Text = SQLWorkloadString.ShortNumberString((Double)e.Item.AxisValue);
                    if (e.Item.Text == "0")
                    {
                        // The zero label is left-padded with spaces to nine characters, giving it
                        // roughly the width of the longer short-number labels.
                        e.Item.Text = e.Item.Text.PadLeft(9, ' ');
                    }
                }
                else if (e.Item.Axis is AxisXBase)
                {
                    var x = (DateTime)e.Item.AxisValue;
                    e.Item.Text = ToXAxisLabel(x);
                    // The lookup compares formatted label text, not exact DateTime values (see
                    // FindDataByXArgument).
                    var ps = FindDataByXArgument(x);
                    if (sender == chartStat)
                    {
                        e.Item.TextColor = (ps != null && ps.Selected) ? ColorSelect : ColorNormal;
                    }
                }
            }
        }

        /// <summary>
        /// Closes the info popup when the pointer is not over a timeslot that has stats. It shows
        /// the hand cursor only over chartStat data when clicking is allowed, and lets the base
        /// class move the cursor line.
        /// </summary>
        private void chart_MouseMove(object sender, MouseEventArgs e)
        {
            ChartHitInfo chi;
            ChartControl chart = sender as ChartControl;
            var ps = FindDataByHitInfo(chart, e.Location, out chi) as ProjectionStats;
            if (ps == null || ps.Count == 0)
            {
                popupCtrlGenInfo.ClosePopupByOwnerEdit();
            }
            SetHandCursor(chart == chartStat && ps != null ? CanClickChart : false);
            SetConstantLineToPoint(e, chi);
        }

        /// <summary>
        /// Opens the popup for the timeslot under the pointer unless the pointer is over a chart
        /// title; a null result closes it inside ProjectionsTooltip.
        /// </summary>
        private void chartStat_MouseHover(object sender, EventArgs e)
        {
            ChartHitInfo chi;
            ChartControl chart = sender as ChartControl;
            var ps = FindDataByHitInfo(chart, chartStat.PointToClient(Control.MousePosition), out chi) as ProjectionStats;
            if (chi.ChartTitle == null)
            {
                ProjectionsTooltip(ps);
            }
            // WinForms raises MouseHover only once per entry into a control, so hover tracking is
            // reset here to let the popup follow the pointer on the next pause.
            TWin32APIResetMouseHover.ResetMouseHover(chartStat);
        }

        /// <summary>
        /// With data, it clears all nine labels so that slots with no matching stat show blank,
        /// fills the time range, then fills one row per stat that has a slot in FGoalUIController.
        /// The popup opens 5 px right of and below the pointer, in xtraScrollableControl1
        /// coordinates. With null it closes the popup.
        /// </summary>
        protected void ProjectionsTooltip(ProjectionStats pss)
        {
            if (pss != null)
            {
                lblName.Text = lblValueReduceA.Text = lblValueReduceB.Text = lblValueReduceC.Text = lblValueReducePrimary.Text =
                    lblCaptionReduceA.Text = lblCaptionReduceB.Text = lblCaptionReduceC.Text = lblCaptionReducePrimary.Text = string.Empty;
                lblName.Text = SQLWorkloadString.ToTimeIntervalString(pss.Start.ToLongTimeString(), pss.End.ToLongTimeString());
                foreach (ProjectionStat ps in pss)
                {
                    UpdateValueLabel(ps);
                }

                Point p = xtraScrollableControl1.PointToClient(Control.MousePosition);
                int offset = 5;
                p.Offset(offset, offset);

                // When the popup would pass the chart's right edge, its x becomes FChart.Right
                // minus the popup width; for example, a right edge at 600 and a width of 200 give
                // x = 400.
                if (p.X + popupCtrl.Size.Width > FChart.Right)
                {
                    p = new Point(FChart.Right - popupCtrlGenInfo.Size.Width, p.Y);

                }
                popupCtrlGenInfo.Show(p);
            }
            else
            {
                popupCtrlGenInfo.ClosePopupByOwnerEdit();
            }
        }

        /// <summary>
        /// Fills one caption/value row for a stat that has a label slot; stats without a slot are
        /// skipped. The value is the reduction 1 − Project/Original. For example, Original 100 and
        /// Project 75 give 0.25, formatted by PercentString and coloured like the chart bars.
        /// Original 0 gives 0, which avoids dividing by zero.
        /// </summary>
        private void UpdateValueLabel(ProjectionStat ps)
        {
            if (FGoalUIController.UIList.ContainsKey(ps.ProjectionType))
            {
                LabelControl lc = GetPopupGoalLabelLabel(ps.ProjectionType);
                LabelControl lc2 = GetPopupGoalValueOriLabel(ps.ProjectionType);
                lc.Text = string.Format("{0}:", ps.DisplayName);
                double reduce = ps.Original != 0 ? 1 - (ps.Project / ps.Original) : 0;
                lc2.Text = SQLWorkloadString.PercentString(reduce);
                if (ps.Original > ps.Project)
                {
                    lc2.ForeColor = ColorBetter;
                }
                else if (ps.Original < ps.Project)
                {
                    lc2.ForeColor = ColorWorse;
                }
                else
                {
                    lc2.ForeColor = ColorSame;
                }

                // && binds tighter than ||. A row counts as the goal when its Factor equals FGoal,
                // or when FGoal is Balance and the row is IO or CPU.
                bool isSelectedGoal = ps.Factor == FGoal || FGoal == Goal.Balance && (ps.Factor == Goal.IO || ps.Factor == Goal.CPU);
                bool isHighLightLabel = isSelectedGoal;
                // For SQL_Server the goal rows are drawn bold only in the plan view; in the
                // ActualStat view every row stays regular.
                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                {
                    isHighLightLabel = (isSelectedGoal && FCurrentViewStyle != ViewStyle.ActualStat);
                }

                if (isHighLightLabel)
                {
                    lc.Font = lc.Font.ToBold(false);
                    lc2.Font = lc2.Font.ToBold(false);
                }
                else
                {
                    lc.Font = lc.Font.ToRegular(false);
                    lc2.Font = lc2.Font.ToRegular(false);
                }
            }
        }

        /// <summary>
        /// Re-stretches the x axis and label rotation to the new chart width, and for chartStat
        /// also readjusts the y scroll height.
        /// </summary>
        private void chart_SizeChanged(object sender, EventArgs e)
        {
            ChartControl chart = sender as ChartControl;
            FitXAxis(chart);
        }

        /// <summary>
        /// Shows the grid and raises OnSelectionChanged with null arguments. Handled stops the
        /// hyperlink editor's default link opening.
        /// </summary>
        private void hypShowSnapshotGrid_OpenLink(object sender, OpenLinkEventArgs e)
        {
            ShowGrid(true, false);
            if (OnSelectionChanged != null)
            {
                OnSelectionChanged(null, null);
            }

            e.Handled = true;
        }

        /// <summary>
        /// Switches the y axis between linear and base-10 logarithmic scale, then refreshes the
        /// enabled state of the options.
        /// </summary>
        private void checkEditLog_CheckedChanged(object sender, EventArgs e)
        {
            YAxisScale(chartStat, 10, checkEditLog.Checked);
            Endisable();
        }

        private void spinEditLog_EditValueChanged(object sender, EventArgs e)
        {
            YAxisScale(chartStat, 10, checkEditLog.Checked);
        }

        /// <summary>
        /// Linear scan that compares the formatted x label of each timeslot start with the label of
        /// aX. Any time that formats the same matches, and the first match wins. Returns null when
        /// nothing matches.
        /// </summary>
        private ProjectionStats FindDataByXArgument(DateTime aX)
        {
            foreach (ProjectionStats ps in FData)
            {
                if (ToXAxisLabel(ps.Start) == ToXAxisLabel(aX))
                {
                    return ps;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the point nearest to aX on series s, but only within the bar width of a total
        /// series. An index of −1, meaning nothing in range, yields null.
        /// </summary>
        private ProjectionStats FindNearestDataByXArgument(Series s, DateTime aX)
        {
            int i = SearchNearestPointOnXAxisWithinBarRange(s.Points, aX, ((SideBySideBarSeriesView)GetOneOfTheTotalSeries().View).BarWidth);
            return i != -1 ? s.Points[i].Tag as ProjectionStats : null;
        }

        /// <summary>
        /// Resolves a chart location to a timeslot in three ways: the bar hit directly, an x-axis
        /// label, or the nearest point to the diagram x coordinate. hitInfo is always set, even
        /// when null is returned.
        /// </summary>
        protected override object FindDataByHitInfo(ChartControl aChart, Point p, out ChartHitInfo hitInfo)
        {
            hitInfo = aChart.CalcHitInfo(p, true);
            if (hitInfo.InSeries && hitInfo.SeriesPoint != null)
            {
                return hitInfo.SeriesPoint.Tag as ProjectionStats;
            }
            else if (hitInfo.InAxis && hitInfo.Axis is AxisXBase && hitInfo.AxisLabelItem != null)
            {
                return FindDataByXArgument((DateTime)hitInfo.AxisLabelItem.AxisValue);
            }
            else
            {
                // PointToDiagram returns empty coordinates outside the diagram area, and then null
                // is returned.
                var coord = ((XYDiagram)aChart.Diagram).PointToDiagram(p);
                if (!coord.IsEmpty)
                {
                    return FindNearestDataByXArgument(GetOneOfTheSeries(aChart), coord.DateTimeArgument);
                }
            }
            return null;
        }

        private DateTime ToXArgument(SnapshotStat snap)
        {
            return snap.Start;
        }

        private DateTime ToXArgument(ProjectionStats stat)
        {
            return stat.Start;
        }

        /// <summary>
        /// Toggles the clicked timeslot, copies the new flag to every FData entry with the same
        /// TimeslotID, and redraws the chart. The cached FSelectedData is not reset here.
        /// </summary>
        protected override void DataSelectionFromChart(object aObj)
        {
            var ps = aObj as ProjectionStats;
            ps.Selected = !ps.Selected;
            foreach (ProjectionStats current in FData)
            {
                if (current.TimeslotID == ps.TimeslotID)
                {
                    current.Selected = ps.Selected;
                }
            }

            DataSelectionToChart();
        }

        /// <summary>
        /// Drops the cached selection and all data, resets the x labels to FDate, and empties every
        /// series. Each y-axis title becomes a single space, the cursor line is hidden and the
        /// popup value rows are blanked; lblName is left as it is.
        /// </summary>
        public void ClearChart()
        {
            FSelectedData = null;

            ClearData();
            ResetXTimeLabels(Diagram(FChart).AxisX, FDate);

            foreach (Series s in FChart.Series)
            {
                ClearPoint(s);
                ((AxisY)View(s).AxisY).Title.Text = " ";
            }
            SetConstantLine(null);

            DataSelectionToChart();
            FitXAxis(chartStat);
            lblCaptionReducePrimary.Text = lblCaptionReduceA.Text = lblCaptionReduceB.Text = lblCaptionReduceC.Text =
            lblValueReducePrimary.Text = lblValueReduceA.Text = lblValueReduceB.Text = lblValueReduceC.Text = string.Empty;
        }


        /// <summary>
        /// see if string[i] has shortcut, if not, make one...
        /// s: Text for the checkbox
        /// i: Iteration
        /// </summary>
        Dictionary<char, string> DictShortcut = new Dictionary<char, string>();
        /// <summary>
        /// Inserts an ampersand before the first character of s that is not yet a key in
        /// DictShortcut, and records it. For example, "CPU" becomes "&amp;CPU" and claims 'C', then
        /// "Cost" becomes "C&amp;ost". Keys are compared case-sensitively. When every character is
        /// already taken, s is returned unchanged.
        /// </summary>
        private string Shortcutize(string s)
        {
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (!DictShortcut.ContainsKey(c))
                {
                    s = s.Insert(i, "&");
                    DictShortcut[c] = s;
                    break;
                }
            }

            return s;
        }

        /// <summary>
        /// Main population path. Without both inputs it changes no data and only redraws the
        /// selection and refreshes the enabled state. Otherwise it rebuilds the popup slots and
        /// colours, applies checkbox visibility, joins projections to timeslots, rebuilds the x
        /// labels, and refills every series between BeginUpdate and EndUpdate.
        /// </summary>
        public void PopulateTimeslotChangeChart(TimeslotedProjections projs, List<SnapshotStat> aTimeslotInfo, DateTime date, bool showCost, bool isPercent)
        {
            if (projs != null && aTimeslotInfo != null)
            {
                FIsPercent = isPercent;

                DBInitControl();

                InitGoalControlReference();

                LoadColorsFromReg();

                CheckEdit cgdce = GetSeriesCheckEdit(CriteriaGraphData.Cost);
                // Hiding the Cost checkbox also unchecks it, so it comes back unchecked the next
                // time showCost is true.
                cgdce.Visible = showCost;
                if (showCost)
                {
                    ShowSeries(CriteriaGraphData.Cost, cgdce.Checked);
                }
                else
                {
                    cgdce.Checked = false;
                }

                // The Balance checkbox is shown only in balance-debug mode and only for the plan
                // view; otherwise the Balance series is simply hidden.
                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                {
                    var checkEdit = GetSeriesCheckEdit(CriteriaGraphData.Balance);
                    if (SQLWorkloadUtil.IsDebugBanlanceCost())
                    {
                        checkEdit.Text = SQLWorkloadString.ToDisplayText(Goal.Balance);
                        checkEdit.Visible = FCurrentViewStyle == ViewStyle.PlanStat;
                        if (checkEdit.Visible)
                        {
                            ShowSeries(CriteriaGraphData.Balance, checkEdit.Checked);
                        }
                        else
                        {
                            checkEdit.Checked = false;
                        }
                    }
                    else
                    {
                        ShowSeries(CriteriaGraphData.Balance, false);
                    }
                }

                FDate = date;
                FData = new List<ProjectionStats>();
                // The old x labels go before the new ones are built from the snapshots below.
                ClearXLabel(Diagram(FChart).AxisX);

                List<DateTime> ls = new List<DateTime>();
                // Both branches do the same join. Each snapshot whose ID has projection data adds
                // that ProjectionStats to FData, with the snapshot's Start and End written onto
                // it. Every snapshot gets an x label, even one without projection data.
                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                {
                    foreach (SnapshotStat snap in aTimeslotInfo)
                    {
                        ProjectionStats projss;
                        if (projs.DictTimeslot.TryGetValue(snap.ID, out projss))
                        {
                            FData.Add(projss);
                            projss.Start = snap.Start;
                            projss.End = snap.End;
                        }
                        DateTime x = ToXArgument(snap);
                        ls.Add(x);
                    }
                }
                else
                {
                    foreach (SnapshotStat snap in aTimeslotInfo)
                    {
                        ProjectionStats projss;
                        if (projs.DictTimeslot.TryGetValue(snap.ID, out projss))
                        {
                            FData.Add(projss);
                            projss.Start = snap.Start;
                            projss.End = snap.End;
                        }
                        DateTime x = ToXArgument(snap);
                        ls.Add(x);
                    }

                }
                AddXTimeLabels(Diagram(FChart).AxisX, FDate, ls);
                // Point updates are batched until the matching EndUpdate loop. Every series is
                // emptied inside the batch.
                foreach (Series s in FChart.Series)
                {
                    s.Points.BeginUpdate();
                    ClearPoint(s);
                }

                // For SQL_Server the PhysicalIO checkbox and series start hidden and unchecked.
                // They are shown again below only when the first timeslot has a PhysicalIO stat.
                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                {
                    var checkEdit = GetSeriesCheckEdit(CriteriaGraphData.PhysicalIO);
                    checkEdit.Visible = false;
                    checkEdit.Checked = false;
                    ShowSeries(CriteriaGraphData.PhysicalIO, false);
                }

                if (TCommon.HasElement(FData))
                {
                    //------------------------------------------------------------------------
                    // Doing Checkbox Shortcut...
                    //------------------------------------------------------------------------
                    DictShortcut.Clear();
                    // Checkbox captions and shortcuts come only from the stats of the first
                    // timeslot. DictShortcut is cleared just above, so shortcuts never depend on
                    // an earlier population.
                    foreach (ProjectionStat item in FData[0])
                    {
                        CriteriaGraphData criteriaGraphData = SQLWorkloadUtil.ToCriteriaGraphData(item.ProjectionType);
                        CheckEdit checkEdit = GetSeriesCheckEdit(criteriaGraphData);
                        if (checkEdit != null)
                        {
                            string txt = Shortcutize(item.DisplayName);
                            checkEdit.Text = txt;
                            // The width is 15 px plus the measured caption width, so the box fits
                            // the text including its ampersand.
                            checkEdit.Width = (int)(marginCheckBox + TCommon.MeasureString(txt, checkEdit.Font).Width);
                            if (TCommon.DatabaseType == TDatabaseType.SQL_Server && criteriaGraphData == CriteriaGraphData.PhysicalIO)
                            {
                                checkEdit.Visible = true;
                                ShowSeries(CriteriaGraphData.PhysicalIO, checkEdit.Checked);
                            }
                        }
                    }
                }

                // Reset before the loop, because AddData sets it whenever a PhysicalIO stat is
                // added.
                FIsReallyHasPhysicalIO = false;
                foreach (ProjectionStats ps in FData)
                {
                    DateTime x = ToXArgument(ps);
                    AddData(ps, x, isPercent);
                }


                // In the SQL_Server ActualStat view without any PhysicalIO data, Cost takes over
                // the label slot given to PhysicalIO. For example, with a goal the order CPU, IO,
                // PhysicalIO, Cost fills Primary, A, B and C, and Cost then uses B.
                if (TCommon.DatabaseType == TDatabaseType.SQL_Server
                    && FCurrentViewStyle == ViewStyle.ActualStat
                    && !FIsReallyHasPhysicalIO)
                {
                    FGoalUIController.UIList[ProjectionType.Cost] = FGoalUIController.UIList[ProjectionType.PhysicalIO];
                }

                foreach (var item in FChart.Series)
                {
                    ((Series)item).Points.EndUpdate();
                }

                // Ends the batched updates before applying total visibility and refitting the x
                // axis.
                ShowHideTotal();

                FitXAxis(chartStat);
            }
            // Runs even when the inputs were null, so the chart and the option states always
            // reflect FData.
            DataSelectionToChart();
            Endisable();
        }

        /// <summary>
        /// Sets the view style. For SQL_Server it also resets the options to linear scale, with CPU
        /// and IO checked, Cost unchecked, and all three enabled. It then delegates to the goal
        /// overload.
        /// </summary>
        public void PopulateTimeslotChangeChart(Goal aGoal, TimeslotedProjections projs, List<SnapshotStat> aTimeslotInfo, DateTime date, bool showCost, bool isPercent, bool aIsPlanStatistic)
        {
            FIsPercent = isPercent;
            FCurrentViewStyle = aIsPlanStatistic ? ViewStyle.PlanStat : ViewStyle.ActualStat;

            if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
            {

                // If this changes the value, checkEditLog_CheckedChanged runs at once and rescales
                // the y axis.
                checkEditLog.Checked = false;

                var cge = GetSeriesCheckEdit(CriteriaGraphData.CPU);
                if (cge != null)
                {
                    cge.Checked = true;
                    cge.Enabled = true;
                }

                cge = GetSeriesCheckEdit(CriteriaGraphData.IO);
                if (cge != null)
                {
                    cge.Checked = true;
                    cge.Enabled = true;
                }

                cge = GetSeriesCheckEdit(CriteriaGraphData.Cost);
                if (cge != null)
                {
                    cge.Checked = false;
                    cge.Enabled = true;
                }
            }

            PopulateTimeslotChangeChart(aGoal, projs, aTimeslotInfo, date, showCost, isPercent);
        }

        /// <summary>
        /// Stores the goal and percent mode, then runs the main population.
        /// </summary>
        public void PopulateTimeslotChangeChart(Goal aGoal, TimeslotedProjections projs, List<SnapshotStat> aTimeslotInfo, DateTime date, bool showCost, bool isPercent)
        {
            FGoal = aGoal;
            FIsPercent = isPercent;
            PopulateTimeslotChangeChart(projs, aTimeslotInfo, date, showCost, isPercent);
        }

        #region Series handling

        /// <summary>
        /// better is true only for the Total series, which holds the original values.
        /// </summary>
        protected void FromSeries(Series ser, out bool better, out CriteriaGraphData cgd)
        {
            ChartDataType type;
            FromSeries(ser, out type, out cgd);
            better = type == ChartDataType.Total;
        }
        /// <summary>
        /// true selects the Total series, which receives original values; false selects the Scope
        /// series, which receives projected values.
        /// </summary>
        protected Series GetSeries(bool better, CriteriaGraphData goal)
        {
            return better ? GetSeries(ChartDataType.Total, goal) : GetSeries(ChartDataType.Scope, goal);
        }


        /// <summary>
        /// Moves the cursor line to the timeslot nearest the pointer's x coordinate while the
        /// pointer is in the diagram. Outside the diagram the line is left where it is.
        /// </summary>
        protected override void SetConstantLineToPoint(MouseEventArgs e, ChartHitInfo hitInfo)
        {
            if (hitInfo.InDiagram)
            {
                DiagramCoordinates coord = ((XYDiagram)hitInfo.Diagram).PointToDiagram(e.Location);
                SetConstantLine(FindNearestDataByXArgument(GetOneOfTheSeries(chartStat), coord.DateTimeArgument));
            }
        }
        /// <summary>
        /// Null hides the line; otherwise the line is placed at the timeslot start.
        /// </summary>
        private void SetConstantLine(ProjectionStats o)
        {
            if (o != null)
            {
                LineCursor.AxisValue = ToXArgument(o);
                LineCursor.Visible = true;
            }
            else
            {
                LineCursor.Visible = false;
            }
        }

        /// <summary>
        /// RefreshData makes the chart redraw, so CustomDrawSeriesPoint and the axis label handler
        /// read the current Selected flags again.
        /// </summary>
        protected override void DataSelectionToChart()
        {
            FChart.RefreshData();
        }
        #endregion

        /// <summary>
        /// The selection link shows the count only when some but not all timeslots are selected.
        /// For example, 3 of 10 shows "3", while 0 or 10 shows All. The log-scale option is enabled
        /// only when real scope points exist, and the selection link is visible only when the chart
        /// is clickable.
        /// </summary>
        public override void Endisable()
        {
            if (!DesignMode)
            {
                int cnt = SelectedCount();
                bool isSome = cnt > 0 && cnt != FData.Count;

                hypSQLSelection.Text = isSome ? cnt.ToString() : rcSQLWorkload.All;

                bool en = lblStatistics.Enabled = checkEditLog.Enabled = HasRealChartScopePoint();
                lblDisplay.Enabled = en;

                en = hypSQLSelection.Visible = lblSQLSelection.Visible = CanClickChart;

                EnsureAtLeastOneChecked();
            }
        }

        /// <summary>
        /// Enables every visible series checkbox. When exactly one of them is checked, that one is
        /// disabled so that the last visible series cannot be unchecked. With none checked, nothing
        /// is disabled.
        /// </summary>
        private void EnsureAtLeastOneChecked()
        {
            List<CheckEdit> l = new List<CheckEdit>();
            CheckEdit ce = null;
            foreach (var kvp in DictCheckEditList())
            {
                ce = kvp.Value;
                if (ce != null && ce.Visible)
                {
                    l.Add(ce);
                }
            }

            int checkedCount = 0;
            CheckEdit lastChecked = null;
            foreach (CheckEdit item in l)
            {
                item.Enabled = true;
                if (item.Checked)
                {
                    checkedCount++;
                    lastChecked = item;
                }
            }

            if (lastChecked != null)
            {
                lastChecked.Enabled = checkedCount > 1;
            }
        }

        #region Proj specific...
        /// <summary>
        /// Reapplies the stored visibility of the optional series, then the total-series flag.
        /// </summary>
        public void ShowChart(bool forAWR)
        {
            ShowSeries(CriteriaGraphData.Cost, this.FChartShowOptionalSeries[CriteriaGraphData.Cost]);
            ShowSeries(CriteriaGraphData.NumSQL, this.FChartShowOptionalSeries[CriteriaGraphData.NumSQL]);
            ShowSeries(CriteriaGraphData.NumSelect, this.FChartShowOptionalSeries[CriteriaGraphData.NumSelect]);
            ShowSeries(CriteriaGraphData.NumInsert, this.FChartShowOptionalSeries[CriteriaGraphData.NumInsert]);
            ShowSeries(CriteriaGraphData.NumUpdate, this.FChartShowOptionalSeries[CriteriaGraphData.NumUpdate]);
            ShowSeries(CriteriaGraphData.NumDelete, this.FChartShowOptionalSeries[CriteriaGraphData.NumDelete]);
            ShowSeries(CriteriaGraphData.NumMerge, this.FChartShowOptionalSeries[CriteriaGraphData.NumMerge]);

            ToggleShowTotal(this.FCanShowTotal);
        }
        /// <summary>
        /// Returns a new list, but the ProjectionStats items in it are the same objects as in
        /// FData, so changing their flags changes the chart state.
        /// </summary>
        public List<ProjectionStats> GetData()
        {
            return new List<ProjectionStats>(FData);
        }
        #endregion

        private void xtraScrollableControl1_SizeChanged(object sender, EventArgs e)
        {
            AdjustYScrollHeight();
        }

        /// <summary>
        /// The y scroll height is bounded by the scrollable host, not by the chart itself.
        /// </summary>
        protected override int GetStatChartAllowedHeight()
        {
            return xtraScrollableControl1.Height;
        }


        /// <summary>
        /// Only chartStat has series to measure; any other chart yields null.
        /// </summary>
        protected override Series GetOneOfTheSeries(ChartControl chart)
        {
            if (chart == chartStat)
            {
                return GetOneOfTheTotalSeries();
            }
            return null;
        }

        /// <summary>
        /// Order matters: the x axis is stretched before the labels are rotated to fit the new
        /// spacing.
        /// </summary>
        private void FitXAxis(ChartControl chart)
        {
            StretchXAxis(chart, GetOneOfTheSeries(chart), FDate);
            RotateXLabel(chart, GetOneOfTheSeries(chart));
            if (chart == chartStat)
            {
                AdjustYScrollHeight();
            }
        }

        /// <summary>
        /// Each stat adds two points at the same x: the original value to the Total series and the
        /// projected value to the Scope series. Both points are tagged with the whole timeslot.
        /// </summary>
        protected void AddData(ProjectionStats stats, object arg, bool isPercent)
        {
            foreach (ProjectionStat stat in stats)
            {
                if (stat.ProjectionType == ProjectionType.PhysicalIO)
                {
                    FIsReallyHasPhysicalIO = true;
                }
                AddData(stat, arg, stat.Original, true, stats, isPercent);
                AddData(stat, arg, stat.Project, false, stats, isPercent);
            }
        }

        /// <summary>
        /// A stat whose type maps to no series, for example Time on SQL_Server, is skipped without
        /// error.
        /// </summary>
        protected void AddData(ProjectionStat stat, object arg, double value, bool better, object tag, bool isPercent)
        {
            Series ser = GetSeries(better, SQLWorkloadUtil.ToCriteriaGraphData(stat.ProjectionType));
            if (ser != null)
            {
                AddData(ser, value, arg, tag, stat.DisplayName, isPercent);
            }
        }

        /// <summary>
        /// Linear search by TimeslotID. Returns the first match, or null when aSnaps has no match.
        /// </summary>
        protected ProjectionStats FindData(List<ProjectionStats> aSnaps, string aID)
        {
            foreach (ProjectionStats ps in aSnaps)
            {
                if (ps.TimeslotID == aID)
                {
                    return ps;
                }
            }
            return null;
        }
        #region selection...
        /// <summary>
        /// Sets every FData flag from whether its TimeslotID appears in Selection. It neither
        /// redraws the chart nor clears the cached FSelectedData.
        /// </summary>
        public void SetSelectedData(List<ProjectionStats> Selection)
        {
            foreach (ProjectionStats current in FData)
            {
                ProjectionStats snapshotDetail = FindData(Selection, current.TimeslotID);
                current.Selected = (snapshotDetail != null);
            }
        }
        public List<ProjectionStats> GetSelectedData()
        {
            List<ProjectionStats> list = new List<ProjectionStats>();
            foreach (ProjectionStats current in FData)
            {
                if (current.Selected)
                {
                    list.Add(current);
                }
            }
            return list;
        }
        /// <summary>
        /// Cached until FSelectedData is set to null, as ClearChart and SelectionCheckboxesChanged
        /// do.
        /// </summary>
        public List<ProjectionStats> SelectedData()
        {
            this.FSelectedData = this.FSelectedData ?? this.GetSelectedData();
            return this.FSelectedData as List<ProjectionStats>;
        }
        protected bool HasData()
        {
            return FData.Count > 0;
        }
        public bool HasSelectedData()
        {
            foreach (ProjectionStats current in FData)
            {
                if (current.Selected)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion
        #region popup for internal....
        /// <summary>
        /// The UIList indexer is used directly, so callers check UIList.ContainsKey first, as
        /// UpdateValueLabel does.
        /// </summary>
        private LabelControl GetPopupGoalLabelLabel(ProjectionType aGoal)
        {
            LabelControl lbl = null;
            if (FGoalUIController != null)
            {
                lbl = FGoalUIController.UIList[aGoal].DataCaption;
            }
            return lbl;
        }
        private LabelControl GetPopupGoalValueOriLabel(ProjectionType aGoal)
        {
            LabelControl lbl = null;
            if (FGoalUIController != null)
            {
                lbl = FGoalUIController.UIList[aGoal].DataValue;
            }
            return lbl;
        }
        #endregion

        /// <summary>
        /// Showing all clears every flag, which Endisable then reports as All. Otherwise only the
        /// first timeslot is set to selected and the other flags are kept. It then redraws, drops
        /// the cached selection, notifies listeners and refreshes the enabled state.
        /// </summary>
        public void SelectionCheckboxesChanged(bool aShowAll)
        {
            FShowAll = aShowAll;
            if (FShowAll)
            {
                foreach (ProjectionStats current in FData)
                {
                    current.Selected = false;
                }
            }
            else if (TCommon.HasElement(FData))
            {
                FData[0].Selected = true;
            }

            DataSelectionToChart();
            FSelectedData = null;

            if (OnSelectionChanged != null)
            {
                OnSelectionChanged(null, null);
            }
            Endisable();
        }

        public int SelectedCount()
        {
            int cnt = 0;
            foreach (ProjectionStats current in FData)
            {
                if (current.Selected)
                {
                    cnt++;
                }
            }
            return cnt;
        }

        /// <summary>
        /// For example, 2 of 5 selected gives true, while 0 or 5 gives false.
        /// </summary>
        public bool IsOnlySomeSelected()
        {
            int cnt = SelectedCount();
            return cnt > 0 && cnt != FData.Count;
        }

        /// <summary>
        /// Builds one ProjectionStats per timeslot key, with one ProjectionStat per goal except
        /// Goal.None. Original is fixed at 100 and Project is the timeslot value times 100, so a
        /// value of 0.8 gives Project 80, shown as a 20% reduction. Null input gives an empty
        /// result.
        /// </summary>
        public static TimeslotedProjections ToProjectionStats(TimeslotedStats timeslotedStats, Func<IEnumerable<Goal>> CustomGoalList = null)
        {
            TimeslotedProjections projs = new TimeslotedProjections();
            if (timeslotedStats != null)
            {
                foreach (var item in timeslotedStats.DictTimeslot)
                {
                    ProjectionStats projStats = new ProjectionStats();
                    projStats.TimeslotID = item.Key;
                    foreach (Goal goal in SQLWorkloadUtil.GoalList(CustomGoalList))
                    {
                        if (goal != Goal.None)
                        {
                            ProjectionStat projStat = new ProjectionStat();
                            projStat.ProjectionName = SQLWorkloadString.ToDisplayText(goal);
                            projStat.ProjectionType = GoalToProjectionType(goal);
                            projStat.Factor = goal;
                            projStat.Original = 100;
                            projStat.Project = item.Value.GetValue(goal) * 100;
                            projStats.Add(projStat);
                        }
                    }
                    projs.DictTimeslot.Add(item.Key, projStats);
                }
            }
            return projs;
        }


        /// <summary>
        /// Goals outside the five listed map to ProjectionType.None.
        /// </summary>
        public static ProjectionType GoalToProjectionType(Goal goal)
        {
            switch (goal)
            {
                case Goal.Cost:
                    return ProjectionType.Cost;
                case Goal.CPU:
                    return ProjectionType.CPU;
                case Goal.IO:
                    return ProjectionType.IO;
                case Goal.Time:
                    return ProjectionType.Time;
                case Goal.Balance:
                    return ProjectionType.Balance;
            }
            return ProjectionType.None;
        }

        public int GetXScrollWidth()
        {
            return flowLayoutPanelCheckboxes.Width;
        }

        /// <summary>
        /// Total bars get 1.5 times the width and Scope bars 0.5 times, so the projected bar sits
        /// inside the original bar. For example, w = 14 gives 21 and 7.
        /// </summary>
        protected override void SetBarWidth(ChartControl c, double w)
        {
            double awayFactor = 0.5;
            double barWidthTotal = w * (1 + awayFactor);
            double barWidthChart = w * (1 - awayFactor);
            foreach (Series s in c.Series)
            {
                if (IsSeries(ChartDataType.Total, s))
                {
                    ((BarSeriesView)s.View).BarWidth = barWidthTotal;
                }
                else if (IsSeries(ChartDataType.Scope, s))
                {
                    ((StackedBarSeriesView)s.View).BarWidth = barWidthChart;
                }
            }
        }

        #region ColorType

        protected override CriteriaChartType ToCriteriaChartType(ChartControl aArg)
        {
            if (aArg == this.chartStat)
            {
                return CriteriaChartType.Projection;
            }
            return CriteriaChartType.None;
        }
        /// <summary>
        /// Maps each of the four colour panels to its colour slot; any other panel yields None.
        /// </summary>
        protected override CriteriaChartColorType GetColorType(DevExpressColorEditPanel cep)
        {
            if (cep == colorEditPanelOriginal)
            {
                return CriteriaChartColorType.ProjectionOriginal;
            }
            else if (cep == colorEditPanelReduced)
            {
                return CriteriaChartColorType.ProjectionBetter;
            }
            else if (cep == colorEditPanelIncreased)
            {
                return CriteriaChartColorType.ProjectionWorse;
            }
            else if (cep == colorEditPanelSame)
            {
                return CriteriaChartColorType.ProjectionSame;
            }
            return CriteriaChartColorType.None;
        }

        /// <summary>
        /// Updates the panel swatch and the shared static colour together, then redraws so that
        /// CustomDrawSeriesPoint uses the new colour.
        /// </summary>
        protected override void UpdateColor(ColorArg aArg)
        {
            switch (aArg.ChartColorType)
            {
                case CriteriaChartColorType.ProjectionOriginal:
                    colorEditPanelOriginal.Color = ColorOriginal = aArg.Color;
                    chartStat.RefreshData();
                    break;
                case CriteriaChartColorType.ProjectionBetter:
                    colorEditPanelReduced.Color = ColorBetter = aArg.Color;
                    chartStat.RefreshData();
                    break;
                case CriteriaChartColorType.ProjectionWorse:
                    colorEditPanelIncreased.Color = ColorWorse = aArg.Color;
                    chartStat.RefreshData();
                    break;
                case CriteriaChartColorType.ProjectionSame:
                    colorEditPanelSame.Color = ColorSame = aArg.Color;
                    chartStat.RefreshData();
                    break;
            }
        }

        /// <summary>
        /// Keeps each panel swatch and its static colour field the same by assigning both from one
        /// stored value.
        /// </summary>
        private void LoadColorsFromReg()
        {
            colorEditPanelOriginal.Color = ColorOriginal = ucWorkloadChartBase.LoadColorFromReg(CriteriaChartColorType.ProjectionOriginal);
            colorEditPanelReduced.Color = ColorBetter = ucWorkloadChartBase.LoadColorFromReg(CriteriaChartColorType.ProjectionBetter);
            colorEditPanelIncreased.Color = ColorWorse = ucWorkloadChartBase.LoadColorFromReg(CriteriaChartColorType.ProjectionWorse);
            colorEditPanelSame.Color = ColorSame = ucWorkloadChartBase.LoadColorFromReg(CriteriaChartColorType.ProjectionSame);
        }
        #endregion

        #region series defination

        /// <summary>
        /// These colours are static, so a change made through one instance reaches every instance
        /// on its next redraw.
        /// </summary>
        public static Color ColorBetter = SQLWorkloadDraw.Better, ColorWorse = SQLWorkloadDraw.Worse;

        public static Color ColorOriginal = SQLWorkloadDraw.Original, ColorSame = SQLWorkloadDraw.Same;

        /// <summary>
        /// Used as the base bar width before any fitting.
        /// </summary>
        protected override int GetDefaultBarWidth()
        {
            return 14;
        }

        protected override void AddSeriesPair(int i)
        {
            AddOverlapSeriesPair(chartStat, i, ScaleType.DateTime);
        }
        #endregion


        #region keep status

        /// <summary>
        /// Copies each selection flag from source to target by TimeslotID. Timeslots found only in
        /// source are ignored, and timeslots found only in target keep their flag.
        /// </summary>
        public static void KeepSelection(TimeslotedProjections source, TimeslotedProjections target)
        {
            if (source != null && target != null)
            {
                foreach (ProjectionStats ps in source.DictTimeslot.Values)
                {
                    ProjectionStats psTarget;
                    if (target.DictTimeslot.TryGetValue(ps.TimeslotID, out psTarget))
                    {
                        psTarget.Selected = ps.Selected;
                    }
                }
            }
        }
        #endregion

        #region review date related
        /// <summary>
        /// Shows or hides the date picker. With a source list it refills the items and sets the
        /// current value, with the guard flag raised so that no OnReviewDateChanged event fires.
        /// </summary>
        public void PopulateReviewDate(bool aShow, List<string> aSource, string aCurrentDateStr)
        {
            lblReviewDate.Visible = aShow;
            cmbDate.Visible = aShow;
            if (aSource != null)
            {
                FDuringSystemChangedDate = true;
                cmbDate.Properties.Items.Clear();
                cmbDate.Properties.Items.AddRange(aSource.ToArray());
                cmbDate.EditValue = aCurrentDateStr;
                FDuringSystemChangedDate = false;
            }
        }
        #endregion

        /// <summary>
        /// The detail form reports its focused timeslot, and the cursor line follows it.
        /// </summary>
        protected void frm_FocusChanged(ProjectionStats snap)
        {
            SetConstantLine(snap);
        }

        /// <summary>
        /// Opens the detail form modally over FData. Only Oracle passes the percent mode; other
        /// database types always pass false. Both handlers are detached after the dialog closes,
        /// and Handled stops the default link opening.
        /// </summary>
        private void hypShowAllSQL_OpenLink(object sender, OpenLinkEventArgs e)
        {
            using (frmTimeslotProjectionStat f = new frmTimeslotProjectionStat())
            {
                f.SnapFocusChanged += new frmTimeslotProjectionStat.SnapFocusChangedHandler(frm_FocusChanged);
                f.SelectionChanged += new EventHandler(frm_SelectionChanged);
                if (TCommon.DatabaseType == TDatabaseType.Oracle)
                {
                    f.Init(FData, true, FChartShowOptionalSeries, FIsPercent);
                }
                else
                {

                    f.Init(FData, true, FChartShowOptionalSeries, false);
                }

                f.Icon = TCommon.GetProductIcon();
                f.ShowDialog(this);
                // Detaching with a new delegate works because delegate removal compares the target
                // and the method.
                f.SelectionChanged -= frm_SelectionChanged;
                f.SnapFocusChanged -= new frmTimeslotProjectionStat.SnapFocusChangedHandler(frm_FocusChanged);
            }
            e.Handled = true;
        }

        /// <summary>
        /// For SQL_Server, label slot C is shown only in balance-debug mode or in the ActualStat
        /// view.
        /// </summary>
        private void DBInitControl()
        {
            TDatabaseType dbt = TCommon.DatabaseType;
            switch (dbt)
            {
                case TDatabaseType.Oracle:
                    break;
                case TDatabaseType.SQL_Server:
                    lblCaptionReduceC.Visible = lblValueReduceC.Visible = SQLWorkloadUtil.IsDebugBanlanceCost() || FCurrentViewStyle == ViewStyle.ActualStat;
                    break;
            }
        }

        /// <summary>
        /// Gives each ProjectionType the next free caption/value pair, in the order Primary, A, B,
        /// C. The index is the current UIList count, so more than four entries would run past the
        /// arrays. With a goal, SQL_Server uses a fixed list, Oracle puts the goal first and then
        /// the other goals, and without a goal the configured goal list is used.
        /// </summary>
        private void InitGoalControlReference()
        {
            GoalUIItem gi = null;
            LabelControl[] c = new LabelControl[] { lblCaptionReducePrimary, lblCaptionReduceA, lblCaptionReduceB, lblCaptionReduceC };
            LabelControl[] d = new LabelControl[] { lblValueReducePrimary, lblValueReduceA, lblValueReduceB, lblValueReduceC };
            FGoalUIController.UIList.Clear();
            if (FGoal != Goal.None)
            {
                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                {
                    List<ProjectionType> pts = new List<ProjectionType>();
                    // The balance order is Balance, CPU, IO, Cost. Otherwise the order is CPU, IO,
                    // then PhysicalIO in the ActualStat view only, then Cost.
                    if (SQLWorkloadUtil.IsDebugBanlanceCost() && FCurrentViewStyle == ViewStyle.PlanStat)
                    {
                        pts.Add(ProjectionType.Balance);
                        pts.Add(ProjectionType.CPU);
                        pts.Add(ProjectionType.IO);
                        pts.Add(ProjectionType.Cost);
                    }
                    else
                    {
                        pts.Add(ProjectionType.CPU);
                        pts.Add(ProjectionType.IO);
                        if (FCurrentViewStyle == ViewStyle.ActualStat)
                        {
                            pts.Add(ProjectionType.PhysicalIO);
                        }
                        pts.Add(ProjectionType.Cost);
                    }


                    foreach (ProjectionType item in pts)
                    {
                        gi = new GoalUIItem();
                        gi.DataCaption = c[FGoalUIController.UIList.Count];
                        gi.DataValue = d[FGoalUIController.UIList.Count];
                        FGoalUIController.UIList.Add(item, gi);
                    }
                }
                else
                {

                    gi = new GoalUIItem();
                    gi.DataCaption = c[FGoalUIController.UIList.Count];
                    gi.DataValue = d[FGoalUIController.UIList.Count];
                    FGoalUIController.UIList.Add(GoalToProjectionType(FGoal), gi);
                    // On the non-SQL_Server path with a goal, the goal takes the Primary slot, and
                    // the remaining slots follow the order returned by OtherGoal.
                    foreach (Goal goal in SQLWorkloadUtil.OtherGoal(FGoal))
                    {
                        gi = new GoalUIItem();
                        gi.DataCaption = c[FGoalUIController.UIList.Count];
                        gi.DataValue = d[FGoalUIController.UIList.Count];
                        FGoalUIController.UIList.Add(GoalToProjectionType(goal), gi);
                    }
                }
            }
            else
            {
                foreach (Goal goal in SQLWorkloadUtil.GoalList(CustomGoalList))
                {
                    // On Oracle in the ActualStat view, Cost is held back here and added after the
                    // loop, so it always takes the last slot.
                    if (!(TCommon.DatabaseType == TDatabaseType.Oracle
                          && FCurrentViewStyle == ViewStyle.ActualStat
                          && goal == Goal.Cost
                        ))
                    {

                        gi = new GoalUIItem();
                        gi.DataCaption = c[FGoalUIController.UIList.Count];
                        gi.DataValue = d[FGoalUIController.UIList.Count];
                        FGoalUIController.UIList.Add(GoalToProjectionType(goal), gi);
                    }
                }

                if (TCommon.DatabaseType == TDatabaseType.Oracle && FCurrentViewStyle == ViewStyle.ActualStat)
                {
                    gi = new GoalUIItem();
                    gi.DataCaption = c[FGoalUIController.UIList.Count];
                    gi.DataValue = d[FGoalUIController.UIList.Count];
                    FGoalUIController.UIList.Add(GoalToProjectionType(Goal.Cost), gi);
                }
            }

            // Applies the same slot-C visibility rule as DBInitControl once the slots are rebuilt.
            CheckForQSOSSBalanceCostVisible();
        }

        private void CheckForQSOSSBalanceCostVisible()
        {
            if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
            {
                lblCaptionReduceC.Visible = lblValueReduceC.Visible = SQLWorkloadUtil.IsDebugBanlanceCost() || FCurrentViewStyle == ViewStyle.ActualStat;
            }
        }

        /// <summary>
        /// Fires only for user edits whose value parses as a DateTime and only when a listener
        /// exists. Values that do not parse are ignored.
        /// </summary>
        private void cmbDate_EditValueChanged(object sender, EventArgs e)
        {
            DateTime dt;
            if (!FDuringSystemChangedDate && OnReviewDateChanged != null && cmbDate.EditValue != null
                && DateTime.TryParse(cmbDate.EditValue.ToString(), out dt))
            {
                OnReviewDateChanged(dt);
            }
        }

        /// <summary>
        /// Maps a factor to a series named prefix plus index. The index table differs between
        /// SQL_Server in balance-debug mode, SQL_Server otherwise, and other database types. For
        /// example, IO on SQL_Server outside balance-debug mode is index 1. Factors missing from
        /// the table return null. This table must stay the exact inverse of FromSeries.
        /// </summary>
        protected override Series GetSeries(ChartDataType type, CriteriaGraphData goal)
        {
            string prefix = GetSeriesNamePrefix(type);
            if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
            {
                if (SQLWorkloadUtil.IsDebugBanlanceCost())
                {
                    switch (goal)
                    {
                        case CriteriaGraphData.Balance:
                            return FChart.GetSeriesByName(prefix + "0");
                        case CriteriaGraphData.CPU:
                            return FChart.GetSeriesByName(prefix + "1");
                        case CriteriaGraphData.IO:
                            return FChart.GetSeriesByName(prefix + "2");
                        case CriteriaGraphData.PhysicalIO:
                            return FChart.GetSeriesByName(prefix + "3");
                        case CriteriaGraphData.Cost:
                            return FChart.GetSeriesByName(prefix + "4");
                    }
                }
                else
                {
                    switch (goal)
                    {
                        case CriteriaGraphData.CPU:
                            return FChart.GetSeriesByName(prefix + "0");
                        case CriteriaGraphData.IO:
                            return FChart.GetSeriesByName(prefix + "1");
                        case CriteriaGraphData.PhysicalIO:
                            return FChart.GetSeriesByName(prefix + "2");
                        case CriteriaGraphData.Cost:
                            return FChart.GetSeriesByName(prefix + "3");
                        case CriteriaGraphData.Balance:
                            return FChart.GetSeriesByName(prefix + "4");
                    }
                }

            }
            else
            {
                switch (goal)
                {
                    case CriteriaGraphData.Time:
                        return FChart.GetSeriesByName(prefix + "0");
                    case CriteriaGraphData.CPU:
                        return FChart.GetSeriesByName(prefix + "1");
                    case CriteriaGraphData.IO:
                        return FChart.GetSeriesByName(prefix + "2");
                    case CriteriaGraphData.Cost:
                        return FChart.GetSeriesByName(prefix + "3");
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the type from the name prefix, parses the digits after it, and maps the index
        /// through the same tables as GetSeries. A name without a number, or an unmapped index,
        /// leaves cgd as None.
        /// </summary>
        protected override void FromSeries(Series ser, out ChartDataType type, out CriteriaGraphData cgd)
        {
            cgd = CriteriaGraphData.None;
            type = FromSeriesPrefix(ser.Name);
            string suffix = GetSeriesNamePrefix(type);
            int i;
            if (int.TryParse(ser.Name.Substring(suffix.Length), out i))
            {
                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                {
                    if (SQLWorkloadUtil.IsDebugBanlanceCost())
                    {
                        switch (i)
                        {
                            case 0:
                                cgd = CriteriaGraphData.Balance;
                                break;
                            case 1:
                                cgd = CriteriaGraphData.CPU;
                                break;
                            case 2:
                                cgd = CriteriaGraphData.IO;
                                break;
                            case 3:
                                cgd = CriteriaGraphData.PhysicalIO;
                                break;
                            case 4:
                                cgd = CriteriaGraphData.Cost;
                                break;
                        }
                    }
                    else
                    {
                        switch (i)
                        {
                            case 0:
                                cgd = CriteriaGraphData.CPU;
                                break;
                            case 1:
                                cgd = CriteriaGraphData.IO;
                                break;
                            case 2:
                                cgd = CriteriaGraphData.PhysicalIO;
                                break;
                            case 3:
                                cgd = CriteriaGraphData.Cost;
                                break;
                            case 4:
                                cgd = CriteriaGraphData.Balance;
                                break;
                        }
                    }
                }
                else
                {
                    switch (i)
                    {
                        case 0:
                            cgd = CriteriaGraphData.Time;
                            break;
                        case 1:
                            cgd = CriteriaGraphData.CPU;
                            break;
                        case 2:
                            cgd = CriteriaGraphData.IO;
                            break;
                        case 3:
                            cgd = CriteriaGraphData.Cost;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Shows or hides the series and keeps its checkbox visible.
        /// </summary>
        public override void ShowSeries(CriteriaGraphData goal, bool bShow)
        {
            ShowSeries(goal, bShow, true);
        }

        /// <summary>
        /// The base class shows or hides the series. The checkbox handler is detached while Checked
        /// is set, so syncing the box does not run SeriesCheckEdit_CheckedChanged and toggle the
        /// series again.
        /// </summary>
        public void ShowSeries(CriteriaGraphData goal, bool bShow, bool bShowCheckEdit)
        {
            base.ShowSeries(goal, bShow);
            CheckEdit edit;
            if (FDictCheckEdit.TryGetValue(goal, out edit))
            {
                edit.CheckedChanged -= new EventHandler(SeriesCheckEdit_CheckedChanged);
                edit.Checked = bShow;
                edit.CheckedChanged += new EventHandler(SeriesCheckEdit_CheckedChanged);
                edit.Visible = bShowCheckEdit;
            }
        }
    }
}
