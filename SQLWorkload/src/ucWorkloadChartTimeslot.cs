/*
 * Runs a user control that shows one day as two time-slot bar charts: a statistics chart, filled
 * with scope and total snapshot lists, and a SQL count chart, filled with summary snapshots.
 * Callers set the day with SetDate, clear with ClearChart, and fill with PopulateWorkloadChart and
 * PopulateSQLCountChart. Each fill rebuilds the points and X time labels, fits the axis, and puts
 * back the selection it captured before the rebuild. Mouse handlers turn cursor positions into
 * snapshots through FindDataByHitInfo; that result drives tooltips, the hand cursor, the vertical
 * line cursor and selection toggling. Endisable enables the options only while the statistics
 * chart holds real scope points.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.DevExpressCtrls;

#endregion

namespace ZenmeMex.SQLWorkload
{
    public partial class ucWorkloadChartTimeslot : ucWorkloadChartBase
    {
        #region Private Variables

        /// <summary>
        /// Because these colors are static, every instance of this control shares them. A color
        /// change made through UpdateColor in one instance recolors SQL count bars in every other
        /// instance the next time it redraws.
        /// </summary>
        private static Color ColorSQLSummaryScope = Color.FromArgb(139, 216, 129);
        private static Color ColorSQLSummaryTotal = Color.FromKnownColor(KnownColor.Silver);
        /// <summary>
        /// Summary snapshots shown on the SQL count chart. PopulateSQLCountChart replaces this
        /// list. Axis-label lookups and title tooltips search it whenever the sender is not
        /// chartStat.
        /// </summary>
        protected List<SnapshotStat> FSQLSummaryData;
        /// <summary>
        /// The day the charts cover. It sets the X range, the time labels and the stretch done in
        /// FitXAxis. It starts as today, and SetDate changes it.
        /// </summary>
        private DateTime FDate = DateTime.Today;
        /// <summary>
        /// Set while code fills cmbDate, so that cmbDate_EditValueChanged does not report those
        /// programmatic changes as a user picking a review date.
        /// </summary>
        private bool FDuringSystemChangedDate;

        #endregion

        /// <summary>
        /// Base-class chart operations such as RefreshData, Diagram(FChart) and YieldSeries(FChart,
        /// ...) act on the statistics chart through this property, never on chartSQLCount.
        /// </summary>
        protected override ChartControl FChart => chartStat;

        protected override ToolTipController toolTipController => toolTipController1;

        #region Constructors

        public ucWorkloadChartTimeslot()
        {
            // The designer controls must exist before any handler is attached. Every later step
            // reads or writes them.
            InitializeComponent();
            chartStat.CustomPaint += chart_CustomPaint;
            chartStat.CustomDrawSeriesPoint += chart_CustomDrawSeriesPoint;
            chartStat.QueryCursor += chart_QueryCursor;
            // Only the statistics chart gets the selectable mouse-down handler and the cursor
            // query. Clicks on the SQL count chart go to the non-selectable handler instead.
            chartStat.MouseDown += chartSelectable_MouseDown;
            chartStat.MouseLeave += chart_MouseLeave;

            chartSQLCount.CustomPaint += chart_CustomPaint;
            chartSQLCount.CustomDrawSeriesPoint += chartSQLCount_CustomDrawSeriesPoint;
            chartSQLCount.MouseDown += chartNonSelectable_MouseDown;
            chartSQLCount.MouseLeave += chart_MouseLeave;

            // Each of the four color panels is routed through Subscribe. GetColorType later maps
            // the panel back to its color slot, and UpdateColor applies the change.
            Subscribe(colorEditPanelWorkload);
            Subscribe(colorEditPanelTotal);
            Subscribe(colorEditPanelSummaryWorkload);
            Subscribe(colorEditPanelSummaryTotal);

            // The series check edits depend on TCommon.DatabaseType at construction time. A later
            // change of database type does not rebuild them.
            DefineCheckEdit();

            checkEditShowTotal.CheckedChanged += checkEditShowTotal_CheckedChanged;

            // The three lists start empty rather than null. Lookups, counts and the GetData copies
            // therefore work before any populate call.
            r = new List<SnapshotStat>();
            FTotalData = new List<SnapshotStat>();
            FSQLSummaryData = new List<SnapshotStat>();

            // Colors are loaded again at the start of each populate call, so these first loads
            // only set the panels and shared colors before any data arrives.
            LoadStatisticsColorsFromReg();
            LoadSQLSummaryColorsFromReg();

            UpdateListSnapshotsLinkText();

            // The grid-link tooltip handler is attached only for Oracle. For other databases
            // GetViewGridToolTip is never consulted.
            if (TCommon.DatabaseType == TDatabaseType.Oracle)
            {
                hypShowGrid.MouseMove += hypShowSnapshotGrid_MouseMove;
            }
        }
        #endregion

        #region UI

        /// <summary>
        /// Subclasses can override this to change the grid link caption.
        /// UpdateListSnapshotsLinkText has to be called again for a new caption to appear.
        /// </summary>
        protected virtual string GetListSnapshotLinkText()
        {
            return rcSQLWorkload.ListSnapshotData;
        }

        public void UpdateListSnapshotsLinkText()
        {
            hypShowGrid.Text = GetListSnapshotLinkText();
        }

        /// <summary>
        /// Creates four unchecked check edits in flowLayoutPanel2, each bound to one
        /// CriteriaGraphData. SQL Server gets Cost, DiskReads, DirectWrites and NumSQL; Oracle gets
        /// Writes, Physical_Io_Reads, Physical_Io_Writes and NumSQL. Any other database type gets
        /// none. GetSeriesCheckEdit, used in Endisable and ShowChart, looks these edits up by the
        /// same keys.
        /// </summary>
        private void DefineCheckEdit()
        {
            CriteriaGraphDataCheckEditArg arg;
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.SQL_Server:
                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanel2;
                    arg.Caption = rcSQLWorkload.WrklodChtTmslot_Cost;
                    arg.Checked = false;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.Cost);
                    NewSeriesCheckEdit(arg);

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanel2;
                    arg.Caption = rcSQLWorkload.WrklodChtTmslot_DiskReads;
                    arg.Checked = false;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.DiskReads);
                    NewSeriesCheckEdit(arg);

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanel2;
                    arg.Caption = rcSQLWorkload.WrklodChtTmslot_DIrectWrites;
                    arg.Checked = false;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.DirectWrites);
                    NewSeriesCheckEdit(arg);

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanel2;
                    arg.Caption = rcSQLWorkload.WrklodChtTmslot_NumberOfSQL;
                    arg.Checked = false;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.NumSQL);
                    NewSeriesCheckEdit(arg);
                    break;
                case TDatabaseType.Oracle:
                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanel2;
                    arg.Caption = rcSQLWorkload.WrklodChtTmslot_Writes;
                    arg.Checked = false;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.Writes);
                    NewSeriesCheckEdit(arg);

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanel2;
                    arg.Caption = rcSQLWorkload.WrklodChtTmslot_PHYSICAL_IO_READS;
                    arg.Checked = false;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.Physical_Io_Reads);
                    NewSeriesCheckEdit(arg);

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanel2;
                    arg.Caption = rcSQLWorkload.WrklodChtTmslot_PHYSICAL_IO_WRITES;
                    arg.Checked = false;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.Physical_Io_Writes);
                    NewSeriesCheckEdit(arg);

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = flowLayoutPanel2;
                    arg.Caption = rcSQLWorkload.WrklodChtTmslot_NumberOfSQL;
                    arg.Checked = false;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.NumSQL);
                    NewSeriesCheckEdit(arg);
                    break;
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// Only the day and the stored data change here. The chart points and labels stay as they
        /// are until ClearChart or a populate call uses FDate.
        /// </summary>
        public void SetDate(DateTime aDate)
        {
            FDate = aDate;
            ClearData();
        }

        #endregion

        #region Date Logics

        private void chart_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
        {
            // Returning early in the designer keeps the text and color rewriting from running
            // against design-time data.
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                if (e.Item.Axis is AxisYBase)
                {
                    // Y labels are shortened by SQLWorkloadString.ShortNumberString. The result is
                    // compared as text with "0" so that the padding below applies only to the zero
                    // tick.
                    e.Item.Text = SQLWorkloadString.ShortNumberString((double)e.Item.AxisValue);
                    if (e.Item.Text == "0")
                    {
                        //because of many 0 cost and direct-writes and reads, y label are shown shirtinken, so make y-axis leftside to be fixed
                        e.Item.Text = e.Item.Text.PadLeft(9, ' ');
                    }
                }
                else if (e.Item.Axis is AxisXBase)
                {
                    // X labels are rebuilt with ToXAxisLabel. The same text is used by
                    // FindDataByXArgument to match a label back to a snapshot.
                    DateTime date = (DateTime)e.Item.AxisValue;
                    e.Item.Text = ToXAxisLabel(date);

                    // The statistics chart searches r, and any other sender searches
                    // FSQLSummaryData. Only the statistics chart then colors the label:
                    // ColorSelect when the matched snapshot is selected, ColorNormal otherwise,
                    // including when nothing matches.
                    var snap = FindDataByXArgument(sender == chartStat ? r : FSQLSummaryData, date);
                    if (sender == chartStat)
                    {
                        e.Item.TextColor = snap != null && snap.Selected ? ColorSelect : ColorNormal;
                    }
                }
            }
        }

        [Browsable(true), Category("Quest"),
         Description("Gets or sets a value indicate how to display the char option."),
         DefaultValue(DockStyle.Bottom)]
        public DockStyle CharOptionDock
        {
            // Setter only: it docks the options panel at runtime and gives no way to read the
            // current dock.
            set => pnlChartOption.Dock = value;
        }

        [Browsable(true), Category("Quest"),
         Description("Gets or sets a value indicate how to visible UI."),
         DefaultValue(TDatabaseType.SQL_Server)]
        public TDatabaseType DatabaseType
        {
            set
            {
                // Oracle shows the date label and the vertical separator. Every other type hides
                // both. All types hide dtEdtPA and cmbDate here, and PopulateDateCombox decides
                // later which of the two is visible.
                switch (value)
                {
                    case TDatabaseType.Oracle:
                        lblDataTime.Visible = true;
                        dtEdtPA.Visible = false;
                        slVertical.Visible = true;
                        cmbDate.Visible = false;
                        pnlChartOption.Refresh();
                        break;

                    default:
                        lblDataTime.Visible = false;
                        dtEdtPA.Visible = false;
                        slVertical.Visible = false;
                        cmbDate.Visible = false;
                        pnlChartOption.Refresh();
                        break;
                }
            }
        }

        public DateEdit Date => dtEdtPA;

        [Browsable(false)] public ComboBoxEdit ComboBoxDateEdit => cmbDate;

        [Browsable(false)]
        public DateTime ComboDateTime
        {
            get
            {
                // Falls back to today when the combo is empty. If the text is present but TryParse
                // fails, the out parameter is reset, and the getter returns DateTime.MinValue
                // instead of today.
                var date = DateTime.Today;
                if (cmbDate.EditValue != null)
                {
                    DateTime.TryParse(cmbDate.EditValue.ToString(), out date);
                }
                return date;
            }
        }

        #endregion

        #region Event Handlers

        private void chart_MouseMove(object sender, MouseEventArgs e)
        {
            ChartHitInfo hitInfo;
            var chart = sender as ChartControl;

            // FindDataByHitInfo always fills hitInfo, so the checks below are valid even when no
            // snapshot is found.
            var snap = FindDataByHitInfo(chart, e.Location, out hitInfo) as SnapshotStat;
            // Over the chart title the tooltip lists every selected snapshot, one per line, as the
            // long date plus its long start time. When nothing is selected, no hint is shown.
            if (hitInfo.ChartTitle != null)
            {
                var list = new List<string>();
                var snapList = sender == chartStat ? r : FSQLSummaryData;
                foreach (var o in snapList)
                {
                    if (o.Selected)
                    {
                        list.Add(o.Start.ToLongDateString() + " " + o.StartTimeTextLong);
                    }
                }
                if (list.Count > 0)
                {
                    toolTipController.ShowHint(SQLWorkloadString.ConcatElement(list, "\n"), Control.MousePosition);
                }
            }
            else
            {
                // Leaving the data area closes the popup and the hint. A snapshot without Stat
                // counts as no data.
                if (snap == null || snap.Stat == null)
                {
                    popupCtrl.ClosePopupByOwnerEdit();
                    toolTipController.HideHint();
                }
                // The hand cursor appears only on the statistics chart, only over a snapshot with
                // Stat, and only while CanClickChart is true. This mirrors where clicks can
                // select.
                SetHandCursor((chart == chartStat && snap != null && snap.Stat != null) && CanClickChart);
            }
            // Runs for both charts on every move, including over the title. SetConstantLineToPoint
            // itself ignores points outside the diagram.
            SetConstantLineToPoint(e, hitInfo);
        }

        private void chartStat_MouseHover(object sender, EventArgs e)
        {
            ChartHitInfo hitInfo;
            var chart = sender as ChartControl;
            // The mouse position is converted with chartStat's coordinates. This handler is only
            // wired to chartStat, so the two charts agree.
            var snap = FindDataByHitInfo(chart, chartStat.PointToClient(Control.MousePosition), out hitInfo) as SnapshotStat;
            if (hitInfo.ChartTitle == null)
            {
                SnapTooltip(snap, chart == chartStat);
            }
            // WinForms raises MouseHover once per stay in a control. The reset call is made after
            // each hover so the next pause over another bar can produce a new tooltip.
            TWin32APIResetMouseHover.ResetMouseHover(chartStat);
        }

        private void chart_SizeChanged(object sender, EventArgs e)
        {
            var chart = sender as ChartControl;
            // Refits on every resize, because StretchXAxis and RotateXLabel depend on the chart's
            // current width.
            FitXAxis(chart);
        }

        private void hypShowSnapshotGrid_OpenLink(object sender, OpenLinkEventArgs e)
        {
            toolTipController.HideHint();
            // FShowSQLCount is passed so the grid can also take the SQL count data into account.
            // OnSelectionChanged is then raised with null arguments.
            ShowGrid(true, FShowSQLCount);
            if (OnSelectionChanged != null) OnSelectionChanged(null, null);
            // Setting Handled stops the hyperlink editor from running its default open-link action
            // on the link text.
            e.Handled = true;
        }

        private void checkEditLog_CheckedChanged(object sender, EventArgs e)
        {
            // Both charts switch between log base 10 and linear Y scaling together. Endisable then
            // reapplies the enabled states.
            YAxisScale(chartSQLCount, 10, checkEditLog.Checked);
            YAxisScale(chartStat, 10, checkEditLog.Checked);
            Endisable();
        }

        /// <summary>
        /// Applies the same base-10 scaling as checkEditLog_CheckedChanged, without the Endisable
        /// call.
        /// </summary>
        private void spinEditLog_EditValueChanged(object sender, EventArgs e)
        {
            YAxisScale(chartSQLCount, 10, checkEditLog.Checked);
            YAxisScale(chartStat, 10, checkEditLog.Checked);
        }

        #endregion

        #region utility

        /// <summary>
        /// Matches by formatted label rather than by exact time, so any snapshot whose start
        /// formats to the same label as aX matches. The first such snapshot in list order wins. A
        /// null list or no match returns null.
        /// </summary>
        private SnapshotStat FindDataByXArgument(List<SnapshotStat> aSnaps, DateTime aX)
        {
            if (aSnaps != null)
            {
                foreach (var snap in aSnaps)
                {
                    var snapLabel = ToXAxisLabel(ToXArgument(snap));
                    var targetLabel = ToXAxisLabel(aX);
                    if (string.Equals(snapLabel, targetLabel)) return snap;
                }
            }
            return null;
        }

        private SnapshotStat FindNearestDataByXArgument(Series s, DateTime aX)
        {
            // The search accepts a point only if it lies within one bar width of aX. The width is
            // always taken from a scope series of the statistics chart. An index of -1 means no
            // bar is close enough.
            var i = SearchNearestPointOnXAxisWithinBarRange(s.Points, aX,
                (GetOneOfTheScopeSeries().View as BarSeriesView).BarWidth);
            if (i != -1) return s.Points[i].Tag as SnapshotStat;

            return null;
        }

        #endregion

        #region overrides

        protected override object FindDataByHitInfo(ChartControl aChart, Point p, out ChartHitInfo hitInfo)
        {
            // The hit is resolved in order: the series point under the cursor, then an X-axis
            // label, then the nearest bar to the diagram coordinate. The first that applies
            // decides the result.
            hitInfo = aChart.CalcHitInfo(p, true);
            if (hitInfo.InSeries && hitInfo.SeriesPoint != null)
            {
                // Points carry their SnapshotStat in Tag, so a direct hit needs no search.
                return hitInfo.SeriesPoint.Tag as SnapshotStat;
            }
            if (hitInfo.InAxis && hitInfo.Axis is AxisXBase && hitInfo.AxisLabelItem != null)
            {
                return FindDataByXArgument(aChart == chartStat ? r : FSQLSummaryData, (DateTime)hitInfo.AxisLabelItem.AxisValue);
            }

            // PointToDiagram gives an empty coordinate outside the diagram area, and in that case
            // the method returns null.
            var dc = ((XYDiagram2D)aChart.Diagram).PointToDiagram(p);
            if (!dc.IsEmpty)
            {
                return FindNearestDataByXArgument(GetOneOfTheSeries(aChart), dc.DateTimeArgument);
            }

            return null;
        }

        /// <summary>
        /// The snapshot's start time is the X value for every point, label and constant line in
        /// this control.
        /// </summary>
        private DateTime ToXArgument(SnapshotStat snap)
        {
            return snap.Start;
        }

        protected override void DataSelectionFromChart(object aObj)
        {
            // Toggles the clicked snapshot and copies the new state to every entry in r with the
            // same ID. Duplicates of one snapshot therefore always end up in the same state, even
            // if they differed before.
            var snap = aObj as SnapshotStat;

            snap.Selected = !snap.Selected;
            foreach (var o in r)
            {
                if (o.ID == snap.ID)
                {
                    o.Selected = snap.Selected;
                }
            }
            DataSelectionToChart();
        }

        public void ClearChart(ChartDataMatchType type, bool aClearAWRSQLCountChartToo)
        {
            // Every case below rebuilds the time labels and range from FDate, not from the data
            // being cleared.
            var date = FDate;

            switch (type)
            {
                // Both clears every series on the statistics chart, blanks each series' Y axis
                // title, hides the line cursor and drops the stored data.
                case ChartDataMatchType.Both:
                    ResetXTimeLabels(Diagram(FChart).AxisX, date);
                    foreach (Series series in FChart.Series)
                    {
                        ClearPoint(series);
                        ((XYDiagramSeriesViewBase)View(series)).AxisY.Title.Text = " ";
                    }
                    SetConstantLine(null);
                    ClearData();
                    break;

                // Total clears only the total series and keeps the labels and range.
                case ChartDataMatchType.Total:
                    foreach (var series in YieldSeries(FChart, ChartDataType.Total))
                    {
                        ClearPoint(series);
                    }
                    break;

                // Criteria clears only the scope series and pins the X range to the day bounds
                // given by RangeBegin and RangeEnd for FDate.
                case ChartDataMatchType.Criteria:
                    ResetXTimeLabels(Diagram(FChart).AxisX, date);
                    foreach (var series in YieldSeries(FChart, ChartDataType.Scope))
                    {
                        ClearPoint(series);
                    }
                    Diagram(FChart).AxisX.Range.SetMinMaxValues(RangeBegin(date.Date), RangeEnd(date.Date));
                    break;
            }

            // Refreshing and refitting after every case keeps the title count and axis in step
            // with what remains.
            DataSelectionToChart();
            FitXAxis(chartStat);

            // The SQL count chart is cleared only on request, and only fully: labels, points, Y
            // titles, then a refit.
            if (aClearAWRSQLCountChartToo)
            {
                ResetXTimeLabels(Diagram(chartSQLCount).AxisX, date);
                foreach (Series series in chartSQLCount.Series)
                {
                    ClearPoint(series);
                    ((XYDiagramSeriesViewBase)View(series)).AxisY.Title.Text = " ";
                }
                FitXAxis(chartSQLCount);
            }
        }

        public void PopulateWorkloadChart(ChartDataType type, List<SnapshotStat> aSnaps, string title)
        {
            if (aSnaps != null)
            {
                // Colors are reloaded on each fill, so colors saved elsewhere since the last load
                // take effect.
                LoadStatisticsColorsFromReg();

                // The selection is captured before points are cleared and restored after the
                // rebuild, so refreshing data keeps the user's picks, with those the new data
                // carry (a day's picks that the page kept and marked on it).
                var l = GetSelectedData();

                if (type == ChartDataType.Scope)
                    r = aSnaps;
                else
                    FTotalData = aSnaps;
                l.AddRange(GetSelectedData());

                // The X labels come from the new data alone. Labels from the other data type are
                // not merged in.
                ClearXLabel(Diagram(FChart).AxisX);
                foreach (var series in YieldSeries(FChart, type))
                {
                    // Each BeginUpdate here is matched by EndUpdate after the loop, so the points
                    // are added as one batch.
                    series.Points.BeginUpdate();
                    ClearPoint(series);
                }

                List<SnapshotStat> ls = null;
                if (type == ChartDataType.Total) ls = aSnaps;
                else if (type == ChartDataType.Scope) ls = r;
                var primaryTopSQLs = new List<DateTime>();
                for (var i = 0; i < ls.Count; i++)
                {
                    var snap = ls[i];
                    // Each snapshot is stamped with the type it was loaded as before it becomes a
                    // point, so later drawing and lookups can tell scope from total.
                    snap.ChartDataType = type;
                    var x = ToXArgument(snap);
                    primaryTopSQLs.Add(x);
                    AddData(type, snap, x, false);
                }

                // The label times are the starts of the list just added, in list order, placed on
                // the day in FDate.
                AddXTimeLabels(Diagram(FChart).AxisX, FDate, primaryTopSQLs);
                foreach (var series in YieldSeries(FChart, type)) series.Points.EndUpdate();

                // The title is set before the selection is restored. DataSelectionToChart at the
                // end recounts the selection and reapplies the title.
                SetStatChartMainTitle(title);
                ShowHideTotal();
                FitXAxis(chartStat);

                SetSelectedData(l);
            }
            // Runs even when aSnaps is null, so the chart refreshes and the title count matches
            // the current selection.
            DataSelectionToChart();
        }

        protected override void SetConstantLineToPoint(MouseEventArgs e, ChartHitInfo hitInfo)
        {
            // Outside the diagram the line stays where it was. Inside, it jumps to the nearest
            // statistics bar within one bar width, or is hidden when no bar is that close.
            if (hitInfo.InDiagram)
            {
                var dc = ((XYDiagram2D)hitInfo.Diagram).PointToDiagram(e.Location);
                SetConstantLine(FindNearestDataByXArgument(GetOneOfTheSeries(chartStat), dc.DateTimeArgument));
            }
        }

        protected override void frm_FocusChanged(SnapshotStat snap)
        {
            // Lets another view focus a snapshot and have the same vertical line appear. A null
            // snapshot hides it.
            SetConstantLine(snap);
        }

        private void SetConstantLine(SnapshotStat o)
        {
            if (o != null)
            {
                // The line is placed at the snapshot's start, the same X value its bar uses.
                LineCursor.AxisValue = ToXArgument(o);
                LineCursor.Visible = true;
            }
            else
            {
                LineCursor.Visible = false;
            }
        }

        protected override void DataSelectionToChart()
        {
            // After the refresh, the title is rebuilt from its current first line so that the
            // selection count below it stays in sync.
            FChart.RefreshData();
            SetStatChartMainTitle(((MultilineTitle)chartStat.Titles[0]).Lines[0]);
        }

        public void SetStatChartMainTitle(string main)
        {
            // With no real scope points, the title is reduced to the main text with no count line.
            if (HasRealChartScopePoint())
            {
                var count = CountSelectedData();
                if (CanClickChart)
                {
                    // Zero and one both use the singular format. For example, three selected
                    // snapshots choose the plural text with 3. CanClickChart switches between the
                    // first and second text sets.
                    if (count <= 1)
                        ((MultilineTitle)chartStat.Titles[0]).Lines = new[] { main, string.Format(rcSQLWorkload.StatChartMainTitle1_snapshot, count) };
                    else
                        ((MultilineTitle)chartStat.Titles[0]).Lines = new[] { main, string.Format(rcSQLWorkload.StatChartMainTitle1_snapshots, count) };
                }
                else
                {
                    if (count <= 1)
                        ((MultilineTitle)chartStat.Titles[0]).Lines = new[] { main, string.Format(rcSQLWorkload.StatChartMainTitle2_snapshot, count) };
                    else
                        ((MultilineTitle)chartStat.Titles[0]).Lines = new[] { main, string.Format(rcSQLWorkload.StatChartMainTitle2_snapshots, count) };
                }
            }
            else
            {
                // Setting Text replaces both lines, so the main title is left alone.
                chartStat.Titles[0].Text = main;
            }
        }

        public void SetSQLCountChartMainTitle(string title)
        {
            chartSQLCount.Titles[0].Text = title;
        }

        private int CountSelectedData()
        {
            // Counts selected entries in r. Duplicated IDs are counted once per entry.
            var count = 0;
            foreach (var o in r)
            {
                if (o.Selected) count++;
            }
            return count;
        }

        protected virtual bool GetShowSnapshotGridLinkEnable()
        {
            return HasRealChartScopePoint();
        }

        protected virtual bool GetComBoxDateLinkEnable()
        {
            return true;
        }

        public override void Endisable()
        {
            if (DesignMode)
                return;
            // hypShowGrid and every option control share one condition: real scope points on the
            // statistics chart. The log check edit and the four series check edits follow it too.
            hypShowGrid.Enabled = HasRealChartScopePoint();
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.SQL_Server:
                    // SQL Server hides the total time-slot label and leaves cmbDate's enabled
                    // state unchanged.
                    lblTotalTimelots.Visible = false;
                    lblDisplay.Enabled = lblStatistics.Enabled = checkEditLog.Enabled = GetSeriesCheckEdit(CriteriaGraphData.Cost).Enabled = GetSeriesCheckEdit(CriteriaGraphData.DiskReads).Enabled = GetSeriesCheckEdit(CriteriaGraphData.DirectWrites).Enabled = GetSeriesCheckEdit(CriteriaGraphData.NumSQL).Enabled = checkEditShowTotal.Enabled = HasRealChartScopePoint();
                    break;

                default:
                    // Non-SQL-Server types let subclasses decide the grid link and combo enabled
                    // states through the two virtual getters.
                    hypShowGrid.Enabled = GetShowSnapshotGridLinkEnable();
                    cmbDate.Enabled = GetComBoxDateLinkEnable();
                    lblTotalTimelots.Visible = true;
                    lblDisplay.Enabled = lblStatistics.Enabled = checkEditLog.Enabled = GetSeriesCheckEdit(CriteriaGraphData.Writes).Enabled = GetSeriesCheckEdit(CriteriaGraphData.Physical_Io_Reads).Enabled = GetSeriesCheckEdit(CriteriaGraphData.Physical_Io_Writes).Enabled = GetSeriesCheckEdit(CriteriaGraphData.NumSQL).Enabled = checkEditShowTotal.Enabled = HasRealChartScopePoint();
                    break;
            }
        }

        public void PopulateDateCombox(bool aVisible)
        {
            // Shows exactly one of the two date editors: the combo when aVisible is true, the date
            // edit otherwise.
            cmbDate.Visible = aVisible;
            dtEdtPA.Visible = !aVisible;
        }
        public void PopulateDateCombox(List<string> aSource, string aCurrentDateTimeStr)
        {
            // The flag covers clearing the items and setting EditValue, so neither raises
            // OnReviewDateChanged. With a null source the items are cleared and the EditValue is
            // kept.
            FDuringSystemChangedDate = true;
            if (aSource != null)
            {
                cmbDate.Properties.Items.Clear();
                cmbDate.Properties.Items.AddRange(aSource.ToArray());
                cmbDate.EditValue = aCurrentDateTimeStr;
            }
            else cmbDate.Properties.Items.Clear();
            FDuringSystemChangedDate = false;
        }

        public void PopulateDateCombox(bool aVisible, List<string> aSource, string aCurrentDateTimeStr)
        {
            // The inner call clears the flag before returning, so it is already false when this
            // method ends.
            FDuringSystemChangedDate = true;
            PopulateDateCombox(aVisible);
            PopulateDateCombox(aSource, aCurrentDateTimeStr);
            FDuringSystemChangedDate = false;
        }

        public void SetStatChartTitleLoaded(DateTime date, ChartDataMatchType chartDataType)
        {
            // The no-data title is shown only when the load was not Criteria-only and the
            // statistics chart has no real scope points.
            if (chartDataType != ChartDataMatchType.Criteria && !HasRealChartScopePoint())
                SetStatChartMainTitle(string.Format(rcSQLWorkload.NoDataAvailableForWorkloadOn, date.ToLongDateString()));
        }

        public void SetSQLCountChartTitleLoaded(DateTime date)
        {
            // The check looks only at the first SQL count series. Oracle wording says all users,
            // other types say all schemas.
            if (HasRealChartPoint(GetOneOfTheSQLCountSeries()))
                if (TCommon.DatabaseType == TDatabaseType.Oracle)
                    SetSQLCountChartMainTitle(string.Format(rcSQLWorkload.SQLSummaryForAllUserOn, date.ToLongDateString()));
                else
                    SetSQLCountChartMainTitle(string.Format(rcSQLWorkload.SQLSummaryForAllSchemaOn, date.ToLongDateString()));
            else
                SetSQLCountChartMainTitle(string.Format(rcSQLWorkload.NoDataAvailableForSummaryOn, date.ToLongDateString()));
        }

        public void ShowChart(bool forAWR)
        {
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.Oracle:
                    // Oracle always hides the SQL count chart and sets FShowSQLCount to false,
                    // whatever forAWR is. Only the check edits change: Writes is visible for AWR,
                    // and the two physical I/O edits are visible otherwise.
                    FShowSQLCount = chartSQLCount.Visible = false;
                    lblStatistics.Visible = forAWR;
                    var ch = GetSeriesCheckEdit(CriteriaGraphData.Writes);
                    ch.Visible = forAWR;
                    var ch2 = GetSeriesCheckEdit(CriteriaGraphData.Physical_Io_Reads);
                    ch2.Visible = !forAWR;
                    var ch3 = GetSeriesCheckEdit(CriteriaGraphData.Physical_Io_Writes);
                    ch3.Visible = !forAWR;
                    GetSeriesCheckEdit(CriteriaGraphData.NumSQL).Visible = true;

                    // Hides only the first scope series found in the SQL count chart. The loop
                    // stops there.
                    foreach (Series series in chartSQLCount.Series)
                    {
                        if (IsSeries(ChartDataType.Scope, series))
                        {
                            series.Visible = false;
                            break;
                        }
                    }
                    pnlChartOption.Refresh();
                    // NumSQL follows its stored flag in FChartShowOptionalSeries. In each mode the
                    // series whose check edit is hidden are forced off, and the rest follow their
                    // edits.
                    ShowSeries(CriteriaGraphData.NumSQL, FChartShowOptionalSeries[CriteriaGraphData.NumSQL]);
                    if (forAWR)
                    {
                        ShowSeries(CriteriaGraphData.Writes, ch.Checked);
                        ShowSeries(CriteriaGraphData.Physical_Io_Reads, false);
                        ShowSeries(CriteriaGraphData.Physical_Io_Writes, false);
                    }
                    else
                    {
                        ShowSeries(CriteriaGraphData.Writes, false);
                        ShowSeries(CriteriaGraphData.Physical_Io_Reads, ch2.Checked);
                        ShowSeries(CriteriaGraphData.Physical_Io_Writes, ch3.Checked);
                    }
                    break;

                default:

                    // The chained assignment runs right to left and gives forAWR to every control
                    // in it and to FShowSQLCount. The SQL count chart, its color panel and the
                    // four check edits therefore appear or disappear together.
                    FShowSQLCount = lblStatistics.Visible = chartSQLCount.Visible = pnlColorSummary.Visible
                                                                                        = GetSeriesCheckEdit(CriteriaGraphData.Cost)
                                                                                            .Visible = GetSeriesCheckEdit(CriteriaGraphData.DiskReads).Visible = GetSeriesCheckEdit(CriteriaGraphData.DirectWrites).Visible
                                                                                                = GetSeriesCheckEdit(CriteriaGraphData.NumSQL).Visible = forAWR;

                    if (!forAWR)
                    {
                        var ch1 = GetSeriesCheckEdit(CriteriaGraphData.Cost);
                        var chDiskReads = GetSeriesCheckEdit(CriteriaGraphData.DiskReads);
                        var chDirectWrites = GetSeriesCheckEdit(CriteriaGraphData.DirectWrites);
                        // Outside AWR the four edits are also unchecked. The ShowSeries calls
                        // below still follow FChartShowOptionalSeries.
                        ch1.Checked = chDiskReads.Checked = chDirectWrites.Checked = GetSeriesCheckEdit(CriteriaGraphData.NumSQL).Checked = false;
                    }

                    ShowSeries(CriteriaGraphData.Cost, FChartShowOptionalSeries[CriteriaGraphData.Cost]);
                    ShowSeries(CriteriaGraphData.DiskReads, FChartShowOptionalSeries[CriteriaGraphData.DiskReads]);
                    ShowSeries(CriteriaGraphData.DirectWrites, FChartShowOptionalSeries[CriteriaGraphData.DirectWrites]);
                    ShowSeries(CriteriaGraphData.NumSQL, FChartShowOptionalSeries[CriteriaGraphData.NumSQL]);
                    break;
            }

            // Total display is reapplied last, from FCanShowTotal, after all the visibility
            // changes above.
            ToggleShowTotal(FCanShowTotal);
        }

        public List<SnapshotStat> GetData()
        {
            // A new list holding the same SnapshotStat objects. Reordering or changing it does not
            // touch r, but changing an item, for example its Selected flag, changes the chart's
            // snapshot.
            return new List<SnapshotStat>(r);
        }

        public List<SnapshotStat> GetTotalData()
        {
            return new List<SnapshotStat>(FTotalData);
        }

        public List<SnapshotStat> GetSQLSummaryData()
        {
            return new List<SnapshotStat>(FSQLSummaryData);
        }

        private void xtraScrollableControl1_SizeChanged(object sender, EventArgs e)
        {
            // The available height changes with the scroll panel, so the statistics chart is
            // resized to fit.
            AdjustYScrollHeight();
        }

        public void RefreshData()
        {
            chartSQLCount.RefreshData();
            chartStat.RefreshData();
        }

        public void PopulateSQLCountChart(List<SnapshotStat> aSnaps)
        {
            if (aSnaps != null)
            {
                LoadSQLSummaryColorsFromReg();

                // Selection is captured before FSQLSummaryData is replaced and restored after the
                // rebuild, the same way as in PopulateWorkloadChart.
                var l = GetSelectedData();
                FSQLSummaryData = aSnaps;
                ClearXLabel(Diagram(chartSQLCount).AxisX);
                foreach (Series series in chartSQLCount.Series)
                {
                    series.Points.BeginUpdate();
                    ClearPoint(series);
                }

                var primaryTopSQLs = new List<DateTime>();
                for (var i = 0; i < FSQLSummaryData.Count; i++)
                {
                    var snap = FSQLSummaryData[i];
                    // Oracle needs only TotalSQL and fills only "All0". Other types need both
                    // TotalSQL and SingleUseSQL and fill "All0" and "Crit0". A snapshot missing a
                    // key gets neither a point nor a time label.
                    if (TCommon.DatabaseType == TDatabaseType.Oracle)
                    {
                        if (snap.Stat.ContainsKey(CriteriaGraphData.TotalSQL))
                        {
                            var x = ToXArgument(snap);
                            primaryTopSQLs.Add(x);
                            AddData(chartSQLCount.GetSeriesByName("All0"), snap.Stat[CriteriaGraphData.TotalSQL], x, snap, OnGetFieldName(CriteriaGraphData.TotalSQL), false);
                        }
                    }
                    else
                    {
                        if (snap.Stat.ContainsKey(CriteriaGraphData.TotalSQL) && snap.Stat.ContainsKey(CriteriaGraphData.SingleUseSQL))
                        {
                            var x = ToXArgument(snap);
                            primaryTopSQLs.Add(x);
                            AddData(chartSQLCount.GetSeriesByName("All0"), snap.Stat[CriteriaGraphData.TotalSQL], x, snap, OnGetFieldName(CriteriaGraphData.TotalSQL), false);
                            AddData(chartSQLCount.GetSeriesByName("Crit0"), snap.Stat[CriteriaGraphData.SingleUseSQL], x, snap,OnGetFieldName(CriteriaGraphData.SingleUseSQL), false);
                        }
                    }
                }

                // Only snapshots that produced points add times here, so skipped snapshots leave
                // no label.
                AddXTimeLabels(Diagram(chartSQLCount).AxisX, FDate, primaryTopSQLs);
                foreach (Series series in chartSQLCount.Series) series.Points.EndUpdate();

                // The refit comes after EndUpdate so it measures the finished points.
                FitXAxis(chartSQLCount);

                SetSelectedData(l);
                DataSelectionToChart();
            }
        }

        #endregion

        #region data/time

        public void ClearDataTime()
        {
            // The finally block puts both EditValueChanged handlers back even if clearing an
            // editor throws, so later user edits still report.
            try
            {
                BeginUpdateDataTime();
                dtEdtPA.EditValue = null;
                cmbDate.EditValue = null;
            }
            finally
            {
                EndUpdateDataTime();
            }
        }

        #endregion

        #region overriden properties and methods

        protected override int GetStatChartAllowedHeight()
        {
            // When the SQL count chart is shown, its height is taken from the scroll area. For
            // example, 600 minus 200 leaves 400 for the statistics chart; when it is hidden, all
            // 600 remain.
            return xtraScrollableControl1.Height - (FShowSQLCount ? chartSQLCount.Height : 0);
        }

        #endregion

        #region Series utilities

        private Series GetOneOfTheSQLCountSeries()
        {
            // The first series in designer order, which is the side-by-side series, not "Crit0".
            return chartSQLCount.Series[0];
        }

        protected override Series GetOneOfTheSeries(ChartControl chart)
        {
            // Any other chart returns null, and callers such as FitXAxis pass that on.
            if (chart == chartStat) return GetOneOfTheScopeSeries();
            if (chart == chartSQLCount) return GetOneOfTheSQLCountSeries();
            return null;
        }

        #endregion

        #region overriden secondary members

        private static Dictionary<string, SnapshotStat> GetDict(List<SnapshotStat> snaps)
        {
            // When IDs repeat, the later snapshot replaces the earlier one, so the result has one
            // entry per distinct ID.
            var dict = new Dictionary<string, SnapshotStat>(snaps.Count);

            foreach (var snap in snaps) dict[snap.ID] = snap;

            return dict;
        }

        private void FitXAxis(ChartControl chart)
        {
            // Stretch comes before rotation because the rotation is based on the stretched axis.
            // Only the statistics chart then resizes its scroll height.
            StretchXAxis(chart, GetOneOfTheSeries(chart), FDate);
            RotateXLabel(chart, GetOneOfTheSeries(chart));
            if (chart == chartStat) AdjustYScrollHeight();
        }

        protected void chartSQLCount_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            // Bars are recolored at draw time from the shared static colors. Series that are
            // neither scope nor total keep their view color.
            var options = e.SeriesDrawOptions as BarDrawOptions;
            if (IsSeries(ChartDataType.Scope, e.Series))
            {
                options.Color = ColorSQLSummaryScope;
            }
            else if (IsSeries(ChartDataType.Total, e.Series))
            {
                options.Color = ColorSQLSummaryTotal;
            }
        }

        #endregion

        #region color

        protected override CriteriaChartType ToCriteriaChartType(ChartControl aArg)
        {
            // Any chart other than these two maps to None.
            if (aArg == chartStat) return CriteriaChartType.Statistics;
            if (aArg == chartSQLCount) return CriteriaChartType.SQLCount;
            return CriteriaChartType.None;
        }

        protected override CriteriaChartColorType GetColorType(DevExpressColorEditPanel cep)
        {
            // Maps each color panel to its color slot. UpdateColor and the LoadColorFromReg calls
            // use the same four slots.
            if (cep == colorEditPanelWorkload) return CriteriaChartColorType.StatisticsScope;
            if (cep == colorEditPanelTotal) return CriteriaChartColorType.StatisticsTotal;
            if (cep == colorEditPanelSummaryWorkload) return CriteriaChartColorType.SQLSummaryScope;
            if (cep == colorEditPanelSummaryTotal) return CriteriaChartColorType.SQLSummaryTotal;
            return CriteriaChartColorType.None;
        }

        protected override void UpdateColor(ColorArg aArg)
        {
            switch (aArg.ChartColorType)
            {
                case CriteriaChartColorType.StatisticsScope:
                    // The panel and the color field get the same value, and only the chart that
                    // uses that color is redrawn.
                    colorEditPanelWorkload.Color = ColorScope = aArg.Color;
                    chartStat.RefreshData();
                    break;

                case CriteriaChartColorType.StatisticsTotal:
                    colorEditPanelTotal.Color = ColorTotal = aArg.Color;
                    chartStat.RefreshData();
                    break;

                case CriteriaChartColorType.SQLSummaryScope:
                    colorEditPanelSummaryWorkload.Color = ColorSQLSummaryScope = aArg.Color;
                    chartSQLCount.RefreshData();
                    break;

                case CriteriaChartColorType.SQLSummaryTotal:
                    colorEditPanelSummaryTotal.Color = ColorSQLSummaryTotal = aArg.Color;
                    chartSQLCount.RefreshData();
                    break;
            }
        }

        /// <summary>
        /// Returns null unless a subclass overrides it. Null or empty text hides the hint in
        /// hypShowSnapshotGrid_MouseMove.
        /// </summary>
        protected virtual string GetViewGridToolTip() { return null; }

        private void LoadStatisticsColorsFromReg()
        {
            // Loads the statistics scope and total colors into the base color fields and updates
            // their panels to match.
            colorEditPanelWorkload.Color = ColorScope = LoadColorFromReg(CriteriaChartColorType.StatisticsScope);
            colorEditPanelTotal.Color = ColorTotal = LoadColorFromReg(CriteriaChartColorType.StatisticsTotal);
        }

        private void LoadSQLSummaryColorsFromReg()
        {
            // Writes the shared static summary colors, which affects every instance of this
            // control.
            colorEditPanelSummaryWorkload.Color = ColorSQLSummaryScope = LoadColorFromReg(CriteriaChartColorType.SQLSummaryScope);
            colorEditPanelSummaryTotal.Color = ColorSQLSummaryTotal = LoadColorFromReg(CriteriaChartColorType.SQLSummaryTotal);
        }


        #endregion

        protected override void AddSeriesPair(int i)
        {
            // New series pairs go only to the statistics chart, always on a DateTime argument
            // scale to match the designer series.
            AddOverlapSeriesPair(chartStat, i, ScaleType.DateTime);
        }

        public void BeginUpdateDataTime()
        {
            // Removes both date handlers so programmatic value changes raise no events.
            // EndUpdateDataTime must follow exactly once; an extra End would attach each handler a
            // second time, and every change would then be reported twice.
            cmbDate.EditValueChanged -= cmbDate_EditValueChanged;
            dtEdtPA.EditValueChanged -= dtEdtPA_EditValueChanged;
        }

        public void EndUpdateDataTime()
        {
            dtEdtPA.EditValueChanged += dtEdtPA_EditValueChanged;
            cmbDate.EditValueChanged += cmbDate_EditValueChanged;
        }

        private void dtEdtPA_EditValueChanged(object sender, EventArgs e)
        {
            // Subscribers get null sender and args and read the date from the Date property.
            if (OnDateChanged != null)
                OnDateChanged(null, null);
        }

        public event EventHandler OnDateChanged;

        private void hypShowSnapshotGrid_MouseMove(object sender, MouseEventArgs e)
        {
            var tip = GetViewGridToolTip();
            if (!string.IsNullOrEmpty(tip))
                toolTipController.ShowHint(tip, Control.MousePosition);
            else
                toolTipController.HideHint();
        }

        private void cmbDate_EditValueChanged(object sender, EventArgs e)
        {
            // Fires only for user changes, and only when the combo text parses as a date.
            // Unparsable text raises nothing.
            if (!FDuringSystemChangedDate && OnReviewDateChanged != null)
            {
                DateTime date;
                if (cmbDate.EditValue != null && DateTime.TryParse(cmbDate.EditValue.ToString(), out date))
                    OnReviewDateChanged(date);
            }
        }

        public event delegate_DateChanged OnReviewDateChanged;

        private void control_MouseEnter(object sender, EventArgs e)
        {
            // Sets the cursor of the whole user control, not of the editor that raised the event.
            Cursor = Cursors.Hand;
        }

        private void control_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }
    }
}
