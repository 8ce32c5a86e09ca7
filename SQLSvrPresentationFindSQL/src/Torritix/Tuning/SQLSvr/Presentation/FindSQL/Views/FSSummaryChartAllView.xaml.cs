/*
 * Draws every collected SQL statement as a bar in one DevExpress chart, with a pool of gray
 * constant lines for recommended cut-off points and a movable lineTop line that marks the chosen
 * boundary. Bound properties feed the view: RecommendPoints rewrites the gray lines, while the
 * axis width, custom-range switch and collected SQL count reshape the visible X window. Mouse
 * handlers share the FIsDragGreenLine flag and FRightClickBarIndex to highlight, drag and place
 * lineTop. Changes to lineTop's place or to the base SQL selection ask the view model to recompute
 * the line position. FViewModel is only set once the Loaded handler runs, so view-model calls
 * depend on that having happened.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Waf.Applications;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ZenmeMex.Common.Foundation.Utils;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using DevExpress.Xpf.Charts;
using DevExpress.Xpf.Core;

#endregion

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof (IFSSummaryChartAllView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal partial class FSSummaryChartAllView : FSSummaryBaseChartView,
                                                   IFSSummaryChartAllView
    {
        #region Constants

        /// <summary>
        /// Size of the gray line pool; ModifyConstantLine indexes the pool directly, so the bound
        /// list must hold no more recommendation models than this.
        /// </summary>
        private const int C_Max_RecommendConstantLine = 7;
        /// <summary>
        /// Marks "no bar" in FRightClickBarIndex and is what SetSelectConstantLine receives while
        /// the pointer is over a constant line.
        /// </summary>
        private const int C_Default_ConstantValue = -1;
        /// <summary>
        /// Lower X bound used when the window is reset, leaving half a unit of space to the left of
        /// argument 0.
        /// </summary>
        private const double C_Default_AxisXMinValueInternal = -0.5;

        #endregion

        #region Fields

        /// <summary>
        /// Nesting depth of BeginInitChart and EndInitChart; chartAllSQLs.BeginInit and EndInit run
        /// only at the outermost level.
        /// </summary>
        private int FInitChartCount;
        /// <summary>
        /// Rounded bar argument from the last right-click inside the diagram, or -1 when it fell
        /// outside; read by the "select to here" menu item.
        /// </summary>
        private int FRightClickBarIndex = -1;
        /// <summary>
        /// Built once in BuildConstantLines and reused; lines are hidden by setting Value to null
        /// rather than being removed.
        /// </summary>
        private List<ConstantLine> FRecommendLines;
        private FSSummaryChartAllViewModel FViewModel;
        /// <summary>
        /// True from a left press on lineTop until the button is released or the pointer leaves the
        /// diagram; switches chart_MouseMove into drag mode.
        /// </summary>
        private bool FIsDragGreenLine;
        private IBaseSQLSelectionService FBaseSQLSelectionService;

        #endregion

        #region Properties

        /// <summary>
        /// Bound in the constructor to RecommendPoints; each new value rewrites the gray lines
        /// through ModifyConstantLine.
        /// </summary>
        public static readonly DependencyProperty RecommendedGrayLinesProperty =
            DependencyProperty.Register("RecommendedGrayLines", typeof(IList), typeof(FSSummaryChartAllView),
                                        new UIPropertyMetadata(RecommendLinesPropChanged));

        public IList RecommendedGrayLines
        {
            set { SetValue(RecommendedGrayLinesProperty, value); }
            get { return (IList) GetValue(RecommendedGrayLinesProperty); }
        } 

        #endregion

        #region AxisXMaxValue Property

        /// <summary>
        /// Used as the width of the visible X window, not as an absolute maximum:
        /// UpdateAxisXScrollRange receives it as the range.
        /// </summary>
        public static readonly DependencyProperty AxisXMaxValueProperty =
            DependencyProperty.Register("AxisXMaxValue", typeof(double), typeof(FSSummaryChartAllView),
                                        new UIPropertyMetadata(AxisXMaxValuePropChanged));

        public double AxisXMaxValue
        {
            get { return (double)GetValue(AxisXMaxValueProperty); }
            set { SetValue(AxisXMaxValueProperty, value); }
        }

        #endregion

        #region AllowAxisXScrollbar Property

        /// <summary>
        /// Only switching this off acts, snapping the start of the X window back to -0.5.
        /// </summary>
        public static readonly DependencyProperty AllowAxisXScrollbarProperty =
            DependencyProperty.Register("AllowAxisXScrollbar", typeof(bool), typeof(FSSummaryChartAllView),
                                        new UIPropertyMetadata(AllowAxisXScrollbarPropChanged));

        public bool AllowAxisXScrollbar
        {
            get { return (bool)GetValue(AllowAxisXScrollbarProperty); }
            set { SetValue(AllowAxisXScrollbarProperty, value); }
        }

        #endregion

        #region SQLCount Property

        /// <summary>
        /// Caps the right edge of the visible X window and becomes the scroll range maximum when it
        /// changes.
        /// </summary>
        public static readonly DependencyProperty SQLCountProperty =
            DependencyProperty.Register("SQLCount", typeof (int), typeof (FSSummaryChartAllView),
                                        new UIPropertyMetadata(SQLCountPropChanged));

        public int SQLCount
        {
            get { return (int) GetValue(SQLCountProperty); }
            set { SetValue(SQLCountProperty, value); }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first so the chart elements exist for BuildConstantLines;
        /// the bindings resolve against whatever DataContext the view later receives.
        /// </summary>
        [ImportingConstructor]
        public FSSummaryChartAllView()
        {
            InitializeComponent();
            BuildConstantLines();
            SetBinding(RecommendedGrayLinesProperty, new System.Windows.Data.Binding("RecommendPoints"));
            SetBinding(AxisXMaxValueProperty,
                       new System.Windows.Data.Binding("SummaryPageService.AxisRangeMaxValue")
                           {Mode = System.Windows.Data.BindingMode.OneWay});
            SetBinding(AllowAxisXScrollbarProperty,
                       new System.Windows.Data.Binding("SummaryPageService.ChartOptionCustomRangeEnable")
                           {Mode = System.Windows.Data.BindingMode.OneWay});
            SetBinding(SQLCountProperty,
                       new System.Windows.Data.Binding("SummaryPageService.PageMetadata.CollectedSQLCount")
                           {Mode = System.Windows.Data.BindingMode.OneWay});        
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the hidden gray lines with thickness 2 and puts them on the axis ahead of
        /// lineTop, so lineTop stays last among the behind-lines; the batch makes the chart update
        /// once.
        /// </summary>
        private void BuildConstantLines()
        {
            BeginInitChart();
            try
            {
                LineStyle l_LineStyle = new LineStyle(2);
                FRecommendLines = new List<ConstantLine>();
                for (int i = 0; i < C_Max_RecommendConstantLine; i++)
                {
                    FRecommendLines.Add(new ConstantLine
                    {
                       Value = null,
                       LineStyle = l_LineStyle,
                       Brush = Brushes.LightGray
                    });
                }
                // Drops any existing behind-lines so only the pool and lineTop remain.
                ChartAllAxisX.ConstantLinesBehind.Clear();
                ChartAllAxisX.ConstantLinesBehind.AddRange(FRecommendLines);
                ChartAllAxisX.ConstantLinesBehind.Add(lineTop);
            }
            finally 
            {
                EndInitChart();
            }

        }

        /// <summary>
        /// Picks the scale and data members from the current stat's value type: plain stats use a
        /// numerical scale with DisplayStatValue, while microsecond and millisecond stats use a
        /// DateTime scale with the DateTime members. The series named
        /// seriesTopAllBackgroundHighlight takes the max member, all others the display member.
        /// Does nothing while CurrentStat is null; value types outside the switch keep the
        /// numerical defaults.
        /// </summary>
        protected override void UpdateAxisYLabel()
        {
            if (CurrentStat != null)
            {
                ScaleType axisType = ScaleType.Numerical;
                string displayValueDataMember = "DisplayStatValue";
                string maxValueDataMember = "MaxStatValue";
                var valueType = GetStatValueType(CurrentStat.StatName);
                switch (valueType)
                {
                    case StatValueType.None:
                        axisType = ScaleType.Numerical;
                        displayValueDataMember = "DisplayStatValue";
                        maxValueDataMember = "MaxStatValue";
                        break;
                    case StatValueType.MicroSecond:
                    case StatValueType.MiliSecond:
                        axisType = ScaleType.DateTime;
                        displayValueDataMember = "DisplayStatDateTimeValue";
                        maxValueDataMember = "MaxStatDateTimeValue";
                        break;
                }
                // Batched so the diagram redraws once after every series has been changed.
                diagramAll.BeginInit();
                try
                {
                    foreach (Series series in diagramAll.Series)
                    {
                        if (series.ValueScaleType != axisType)
                        {
                            series.ValueScaleType = axisType;
                        }
                        if (series.ValueDataMember != displayValueDataMember)
                        {
                            if (series.Name.Equals("seriesTopAllBackgroundHighlight"))
                            {
                                series.ValueDataMember = maxValueDataMember;
                            }
                            else
                            {
                                series.ValueDataMember = displayValueDataMember;
                            }
                        }
                    }
                }
                finally
                {
                    diagramAll.EndInit();
                }
            }
        }

        /// <summary>
        /// Builds the label shown below a gray line; for example TopN 10 and TopNConsumedPercent
        /// 0.42 give "10", the base SQL type, "consumed" and 42.00 with a percent sign laid out by
        /// the current culture's "p" format.
        /// </summary>
        private static ConstantLineTitle BuildTitle(RecommendSQLDataModel sql)
        {
            ConstantLineTitle l_Title = new ConstantLineTitle
                {
                    Content = string.Format("{0} {1} consumed {2}", sql.TopN, sql.TopNBaseSQLType,
                                            sql.TopNConsumedPercent.ToString("p")),
                    Alignment = ConstantLineTitleAlignment.Far,
                    ShowBelowLine = true,
                    Foreground = Brushes.Gray
                };
            return l_Title;
        }

        /// <summary>
        /// Thickens the matching line to 3 and sets every other line, lineTop included, to 2; a
        /// null argument from a hit outside any constant line resets all of them to 2.
        /// </summary>
        private void HighlightConstantLine(ConstantLine aHightlightConstantLine)
        {
            foreach (ConstantLine constantLine in ChartAllAxisX.ConstantLinesBehind)
            {
                if (constantLine.Equals(aHightlightConstantLine))
                {
                    constantLine.LineStyle.Thickness = 3;
                }
                else
                {
                    constantLine.LineStyle.Thickness = 2;
                }
            }
        }

        /// <summary>
        /// Static callback for RecommendedGrayLines; forwards the new list to the instance that
        /// changed.
        /// </summary>
        private static void RecommendLinesPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FSSummaryChartAllView l_View = d as FSSummaryChartAllView;
            if (l_View != null)
            {
                l_View.ModifyConstantLine(e.NewValue);
            }
        }

        /// <summary>
        /// Parses the argument's text as an index into CollectedAllSQLList and returns that entry,
        /// or null when the list is empty, the argument is null or not an integer, or the index is
        /// out of range. With ten items, "3" returns the fourth and "12" returns null. Reads
        /// FViewModel, which is set in the Loaded handler.
        /// </summary>
        protected override object GetSeriesPointTag(object aArg)
        {
            var l_Rtn = default(object);
            int l_Index;
            if (CollectionUtils.HasElement(FViewModel.CollectedAllSQLList) && aArg != null
                && int.TryParse(aArg.ToString(), out l_Index) && FViewModel.CollectedAllSQLList.Count > l_Index
                && l_Index > -1) {
                l_Rtn = FViewModel.CollectedAllSQLList[l_Index];
            }
            return l_Rtn;
        }

        /// <summary>
        /// Asks the view model to recompute lineTop's position; does nothing before the view has
        /// loaded.
        /// </summary>
        protected override void UpdateData()
        {
            if (FViewModel != null)
            {
                FViewModel.RefreshGreenLinePosition();
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Counting lets batches nest: only the first call starts chart initialization.
        /// </summary>
        public void BeginInitChart()
        {
            if (FInitChartCount == 0)
            {
                chartAllSQLs.BeginInit();
            }
            FInitChartCount++;
        }

        /// <summary>
        /// Each call must follow a matching BeginInitChart; the one that brings the count back to
        /// zero ends chart initialization, and an unmatched call throws.
        /// </summary>
        public void EndInitChart()
        {
            FInitChartCount--;
            if (FInitChartCount == 0)
            {
                chartAllSQLs.EndInit();
            }
            else
            {
                if (FInitChartCount < 0)
                {
                    throw new Exception("Must be called BeginInit before EndInit");
                }
            }
        }

        public void ModifyConstantLine(object aPointList)
        {
            BeginInitChart();
            try
            {
                int l_Index = 0;
                if (aPointList is IList && ((IList)aPointList).Count > 0)
                {
                    foreach (object sqlInfo in (IList)aPointList)
                    {
                        RecommendSQLDataModel l_Data = sqlInfo as RecommendSQLDataModel;
                        if (l_Data != null)
                        {
                            ConstantLineTitle l_Title = BuildTitle(l_Data);
                            FRecommendLines[l_Index].Value = l_Data.Index;
                            FRecommendLines[l_Index].Title = l_Title;
                            FRecommendLines[l_Index].Tag = l_Data;
                            l_Index++;
                        }
                    }
                }
                // Clears the leftover lines so lines from an earlier, longer list do not stay
                // visible.
                for (int i = l_Index; i < FRecommendLines.Count; i++)
                {

                    FRecommendLines[i].Value = null;
                    FRecommendLines[i].Title = null;
                    FRecommendLines[i].Tag = null;
                }
            }
            finally 
            {
                EndInitChart();
            }

        }

        /// <summary>
        /// Sets the visible X window to start at aScrollMin and span range, shifted left when it
        /// would pass SQLCount and never starting below -0.5. With SQLCount 100, range 20 and start
        /// 90, the end 110 is capped to 100 and the start becomes 80; with SQLCount 10 and range 20
        /// from -0.5, the end is 10 and the start -10 is raised to -0.5.
        /// </summary>
        public void UpdateAxisXScrollRange(double aScrollMin, double range)
        {
            double axisXKeyValue = aScrollMin;
            double maxValue = axisXKeyValue + range;
            xRange.MaxValueInternal = maxValue > SQLCount ? SQLCount : maxValue;
            double minValue = maxValue > SQLCount ? SQLCount - range : axisXKeyValue;
            xRange.MinValueInternal = minValue < C_Default_AxisXMinValueInternal ? C_Default_AxisXMinValueInternal : minValue;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Handlers that use FViewModel depend on this having run.
        /// </summary>
        private void SummaryChartView_Loaded(object sender, RoutedEventArgs e)
        {
            FViewModel = ViewHelper.GetViewModel(this) as FSSummaryChartAllViewModel;
        }

        /// <summary>
        /// A new count resets the scroll range to automatic, restarts the window at -0.5 with
        /// AxisXMaxValue as its width, then sets the scroll maximum to the count; SQLCount already
        /// holds the new value inside this callback, so the clamp uses it.
        /// </summary>
        private static void SQLCountPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FSSummaryChartAllView l_View = d as FSSummaryChartAllView;
            if (l_View != null && e.NewValue != null)
            {
                l_View.xScrollRange.SetAuto();
                l_View.xRange.MinValueInternal = C_Default_AxisXMinValueInternal;
                l_View.UpdateAxisXScrollRange(C_Default_AxisXMinValueInternal, l_View.AxisXMaxValue);
                l_View.xScrollRange.MaxValueInternal = double.Parse(e.NewValue.ToString());
            }
        }

        /// <summary>
        /// Keeps the current actual start and applies the new width, so the left edge moves only
        /// when the clamp in UpdateAxisXScrollRange requires it.
        /// </summary>
        private static void AxisXMaxValuePropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FSSummaryChartAllView l_View = d as FSSummaryChartAllView;
            if (l_View != null && e.NewValue != null)
            {
                var newAxisXMax = double.Parse(e.NewValue.ToString());
                l_View.UpdateAxisXScrollRange(l_View.xRange.ActualMinValueInternal, newAxisXMax);
            }
        }

        private static void AllowAxisXScrollbarPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FSSummaryChartAllView l_View = d as FSSummaryChartAllView;
            if (l_View != null && !((bool)e.NewValue))
            {
                l_View.xRange.MinValueInternal = C_Default_AxisXMinValueInternal;
            }
        }

        /// <summary>
        /// Every move clears the highlight and closes the popup before hit-testing again; outside
        /// the diagram it returns before restarting the tooltip timer.
        /// </summary>
        private void chart_MouseMove(object sender, MouseEventArgs e)
        { 
            HighlightSQL = null;
            PopupTooltip.IsOpen = false;
            Point l_CharPoint = e.GetPosition(chartAllSQLs);
            ChartHitInfo l_HitInfo = chartAllSQLs.CalcHitInfo(l_CharPoint);
            if (l_HitInfo == null || !l_HitInfo.InDiagram)
            {
                return;
            }
            DiagramCoordinates l_Point = diagramAll.PointToDiagram(l_CharPoint);
            if (l_Point.IsEmpty)
            {
                return;
            }
            // Math.Round rounds halves to even, so 2.5 picks bar 2 and 3.5 picks bar 4.
            var l_Argument = (int)Math.Round(l_Point.NumericalArgument);
            // Outside a drag, hovering lineTop shows a resize cursor, a gray line highlights its
            // recommendation model, a bar highlights its tag and empty space highlights the
            // argument index.
            if (!FIsDragGreenLine)
            {
                Cursor = Cursors.Arrow;
                HighlightSQL = l_Argument;
                if (l_HitInfo.InConstantLine)
                {
                    if (l_HitInfo.ConstantLine.Equals(lineTop))
                    {
                        Cursor = Cursors.SizeWE;
                        SetSelectConstantLine(C_Default_ConstantValue);
                    }
                    else
                    {
                        if (l_HitInfo.ConstantLine.Tag is RecommendSQLDataModel)
                        {
                            HighlightSQL = l_HitInfo.ConstantLine.Tag as RecommendSQLDataModel;
                            Cursor = Cursors.Hand; 
                            SetSelectConstantLine(C_Default_ConstantValue);
                        }
                    }
                }
                else if (l_HitInfo.SeriesPoint != null)
                {
                    Cursor = Cursors.Hand;
                    SetSelectConstantLine(l_Argument);
                    HighlightSQL = l_HitInfo.SeriesPoint.Tag;
                }
                else
                {
                    SetSelectConstantLine(l_Argument);
                }

                HighlightConstantLine(l_HitInfo.ConstantLine);
            }
            else
            {
                // While dragging with the left button held, shows the argument line without
                // crosshair labels and highlights the index under the pointer.
                if (e.LeftButton == MouseButtonState.Pressed && !l_Point.IsEmpty)
                {
                    chartCrosshairOption.ShowCrosshairLabels = false;
                    chartCrosshairOption.ShowArgumentLine = true;
                    HighlightSQL = l_Argument;
                }               
                Cursor = Cursors.SizeWE;
            }
            // Restarting on every move means the timer fires only after the pointer has stayed
            // still for its interval.
            TooltipTimer.Stop();
            TooltipTimer.Start();
        }

        /// <summary>
        /// True only when the pointer is over chartAllSQLs and inside its diagram area, using the
        /// same hit test as chart_MouseMove.
        /// </summary>
        protected override bool MouseOverChart()
        {
            if (chartAllSQLs.IsMouseOver)
            {
                Point l_CharPoint = Mouse.GetPosition(chartAllSQLs);
                ChartHitInfo l_HitInfo = chartAllSQLs.CalcHitInfo(l_CharPoint);
                return  l_HitInfo != null && l_HitInfo.InDiagram;
            }
            return false;
        }

        private void SetSelectConstantLine(object aValue)
        {
        }

        private void diagramAll_MouseEnter(object sender, MouseEventArgs e)
        {
            IsTooltipListening = true;
        }

        /// <summary>
        /// Leaving the diagram also ends any lineTop drag, so releasing the button outside never
        /// moves the line.
        /// </summary>
        private void diagramAll_MouseLeave(object sender, MouseEventArgs e)
        {
            IsTooltipListening = false;
            CloseChartPopup();
            FIsDragGreenLine = false;
            Cursor = Cursors.Arrow;
        }

        private void chartAll_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            CustomDrawSeriesPoint(e);
        }

        /// <summary>
        /// A click on a bar with a tag selects it and refreshes lineTop's position; a press on
        /// lineTop starts a drag; a click on a gray line moves lineTop straight onto that line's
        /// value.
        /// </summary>
        private void chartAll_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ChartHitInfo l_HitInfo = chartAllSQLs.CalcHitInfo(Mouse.GetPosition(chartAllSQLs));
            if (l_HitInfo != null)
            {
                if (l_HitInfo.InSeries && l_HitInfo.SeriesPoint != null && l_HitInfo.SeriesPoint.Tag != null)
                {
                    HandleSelectBar(l_HitInfo.SeriesPoint.Tag);
                    UpdateData();

                }
                else if (l_HitInfo.InConstantLine)
                {
                    FIsDragGreenLine = l_HitInfo.ConstantLine == lineTop;
                    var l_Data = l_HitInfo.ConstantLine.Tag as RecommendSQLDataModel;
                    if (l_Data != null)
                    {
                        lineTop.Value = l_HitInfo.ConstantLine.Value;
                    }
                }
            }
        }

        /// <summary>
        /// After a drag, lineTop lands on the nearest whole bar index under the pointer; the flag
        /// is cleared on every release.
        /// </summary>
        private void chartAll_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (FIsDragGreenLine)
            {
                DiagramCoordinates l_Point = diagramAll.PointToDiagram(e.GetPosition(chartAllSQLs));
                var l_Argument = (int)Math.Round(l_Point.NumericalArgument);
                lineTop.Value = l_Argument;
            }
            FIsDragGreenLine = false;
        }

        /// <summary>
        /// Moves lineTop to the bar recorded by the last right-click; nothing happens when that
        /// click was outside the diagram.
        /// </summary>
        private void miSelectToHere_Click(object sender, RoutedEventArgs e)
        {
            if (FRightClickBarIndex != C_Default_ConstantValue)
            {
                lineTop.Value = FRightClickBarIndex;
            }
        }

        /// <summary>
        /// Records the rounded argument under the pointer and enables "select to here" only when
        /// the point maps into the diagram; otherwise the index falls back to -1.
        /// </summary>
        private void diagramAll_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            DiagramCoordinates l_Point = diagramAll.PointToDiagram(e.GetPosition(chartAllSQLs));
            if (l_Point != null && !l_Point.IsEmpty)
            {
                var l_Argument = (int) Math.Round(l_Point.NumericalArgument);
                FRightClickBarIndex = l_Argument;
                miSelectToHere.IsEnabled = true;
            }
            else
            {
                miSelectToHere.IsEnabled = false;
                FRightClickBarIndex = C_Default_ConstantValue;
            }
        }
        #endregion

        #region Implement IBaseSQLSelectionView
        /// <summary>
        /// The setter moves the CollectionChanged subscription from the old service to the new one,
        /// so only the current selection triggers UpdateData; assigning the same instance does
        /// nothing and null just unsubscribes.
        /// </summary>
        public override IBaseSQLSelectionService BaseSQLSelectionService
        {
            get
            {
                return FBaseSQLSelectionService;
            }
            set
            {
                if (FBaseSQLSelectionService != value)
                {
                    if (FBaseSQLSelectionService != null)
                    {
                        FBaseSQLSelectionService.BaseSQLSelection.CollectionChanged -= BaseSQLSelection_CollectionChanged;
                    }
                    FBaseSQLSelectionService = value;
                    if (FBaseSQLSelectionService != null)
                    {
                        FBaseSQLSelectionService.BaseSQLSelection.CollectionChanged += BaseSQLSelection_CollectionChanged;
                    }
                }            
            }
        }

        /// <summary>
        /// Any change to the base SQL selection recomputes lineTop's position.
        /// </summary>
        private void BaseSQLSelection_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            UpdateData();
        }
        #endregion
        /// <summary>
        /// A new maximum within 0.1 of zero gives the Y axis a fixed top of 1.0. Otherwise
        /// millisecond stats are divided by 1000 and 5% headroom is added: 2000 becomes 2 and then
        /// 2.1, while a plain 40 becomes 42. Microsecond values are not divided, and nothing
        /// happens while CurrentStat is null.
        /// </summary>
        protected override void MaxValueChanged(double aNewValue)
        {
            if (Math.Abs(aNewValue - 0.0) < 0.1)
            {
                axisRangeY.MaxValueInternal = 1.0;
            }
            else
            {
                if (CurrentStat != null)
                {
                    double l_MaxValue = aNewValue;
                    var l_ValueType = GetStatValueType(CurrentStat.StatName);
                    if (l_ValueType == StatValueType.MiliSecond)
                    {
                        l_MaxValue = aNewValue / 1000.0;
                    }
                    axisRangeY.MaxValueInternal = l_MaxValue + (l_MaxValue / 20.0);
                }
            }
        }
    }
}
