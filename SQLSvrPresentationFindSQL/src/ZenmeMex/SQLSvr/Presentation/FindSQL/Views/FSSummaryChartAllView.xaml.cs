namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Waf.Applications;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    using DevExpress.Xpf.Charts;
    using ZenmeMex.Common.Foundation.Utils;
    using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
    using ZenmeMex.SQLSvr.Applications.FindSQL.ViewModels.Summary;
    using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
    using System.Windows.Data;
    using System.Windows.Media.TextFormatting;

    /// <summary> Interaction logic for FSSummaryChartView.xaml. </summary>
    [Export(typeof(IFSSummaryChartAllView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    partial class FSSummaryChartAllView : IFSSummaryChartAllView
    {
        #region fields

        /// <summary> 
        /// Summary: the constant values of X axis which are the read logic. </summary>
        public static readonly DependencyProperty RecommendedGrayLinesProperty = DependencyProperty.Register("RecommendedGrayLines", typeof(IList), typeof(FSSummaryChartAllView), new UIPropertyMetadata(new PropertyChangedCallback(RecommendLinesPropChanged)));

        /// <summary> Gets or sets the x axis maximum value. </summary>
        /// <value> The x axis maximum value. </value>
        public static readonly DependencyProperty AxisXMaxValueProperty = DependencyProperty.Register("AxisXMaxValue", typeof(double), typeof(FSSummaryChartAllView), new UIPropertyMetadata(new PropertyChangedCallback(AxisXMaxValuePropChanged)));

        /// <summary> Gets or sets the AllowAxisXScrollbar
        /// Set to true to allow Axis XScroll </summary>
        /// <value> true to allow axis XScroll. </value>
        public static readonly DependencyProperty AllowAxisXScrollbarProperty = DependencyProperty.Register("AllowAxisXScrollbar", typeof(bool), typeof(FSSummaryChartAllView), new UIPropertyMetadata(new PropertyChangedCallback(AllowAxisXScrollbarPropChanged)));

        /// <summary>
        /// Gets or sets the SQL count.
        /// </summary>
        /// <value>
        /// The SQL count.
        /// </value>
        public static readonly DependencyProperty SQLCountProperty = DependencyProperty.Register("SQLCount", typeof(int), typeof(FSSummaryChartAllView), new UIPropertyMetadata(new PropertyChangedCallback(SQLCountPropChanged)));

        /// <summary> constant values of X axis </summary>
        private const int C_Max_RecommendConstantLine = 7;

        /// <summary> default constant value. </summary>
        private const int C_Default_ConstantValue = -1;

        /// <summary> Default the axis x minimum value. </summary>
        private const double C_Default_AxisXMinValueInternal = -0.5;

        /// <summary> number of chart initialization. </summary>
        private int FInitChartCount = 0;

        /// <summary> List of RechommendedPoins. </summary>
        private List<ConstantLine> FRecommendLines;

        /// <summary> The View-Model for this page. </summary>
        private FSSummaryChartAllViewModel FViewModel;

        /// <summary> Sets the mouse dragging GreenLine. </summary>
        private bool FIsDragGreenLine;

        #endregion

        #region properties

        /// <summary> Gets or sets the recommended gray lines. </summary>
        /// <value> The recommended gray lines. </value>
        public IList RecommendedGrayLines
        {
            // Holds the list bound from RecommendPoints; only RecommendSQLDataModel items in it
            // become grey lines, and anything else is skipped.
            get { return (IList)this.GetValue(RecommendedGrayLinesProperty); }
            set { this.SetValue(RecommendedGrayLinesProperty, value); }
        }

        /// <summary> Gets or sets the x axis maximum value. </summary>
        /// <value> The x axis maximum value. </value>
        public double AxisXMaxValue
        {
            get { return (double)this.GetValue(AxisXMaxValueProperty); }
            set { this.SetValue(AxisXMaxValueProperty, value); }
        }

        /// <summary> Gets or sets a value indicating whether the x axis can be scrolled. </summary>
        /// <value> true to allow axis XScroll. </value>
        public bool AllowAxisXScrollbar
        {
            get { return (bool)this.GetValue(AllowAxisXScrollbarProperty); }
            set { this.SetValue(AllowAxisXScrollbarProperty, value); }
        }

        /// <summary> Gets or sets the SQL count. </summary>
        /// <value> The SQL count. </value>
        public int SQLCount
        {
            // The collected SQL count. It caps the visible X range and sets the maximum of the
            // scroll range.
            get { return (int)this.GetValue(SQLCountProperty); }
            set { this.SetValue(SQLCountProperty, value); }
        }

        #endregion

        /// <summary> Initializes a new instance of the FSSummaryChartView class. </summary>
        [ImportingConstructor]
        public FSSummaryChartAllView()
        {
            this.InitializeComponent();
            // The line pool must exist before the RecommendedGrayLines binding below is set,
            // because its change callback writes into FRecommendLines.
            this.BuildConstantLines(); // recommend lines initial
            this.SetBinding(RecommendedGrayLinesProperty, new Binding("RecommendPoints"));

            // These bindings have no source, so they resolve against the DataContext, which is
            // expected to expose SummaryPageService.
            this.SetBinding(AxisXMaxValueProperty, new Binding("SummaryPageService.AxisRangeMaxValue") { Mode = BindingMode.OneWay });
            this.SetBinding(AllowAxisXScrollbarProperty, new Binding("SummaryPageService.ChartOptionCustomRangeEnable") { Mode = BindingMode.OneWay });
            this.SetBinding(SQLCountProperty, new Binding("SummaryPageService.PageMetadata.CollectedSQLCount") { Mode = BindingMode.OneWay });
        }

        /// <summary>
        /// Builds the constant lines.
        /// </summary>
        private void BuildConstantLines()
        {
            this.BeginInitChart();
            try
            {
                // All recommend lines share this one LineStyle instance, so a thickness change on
                // one shows on every grey line.
                var vLineStyle = new LineStyle(2);
                this.FRecommendLines = new List<ConstantLine>();
                // The pool has a fixed size of seven lines, created once. Lines are reused by
                // setting Value to null rather than added or removed.
                for (var vIndex = 0; vIndex < FSSummaryChartAllView.C_Max_RecommendConstantLine; vIndex++)
                {
                    this.FRecommendLines.Add(new ConstantLine 
                    { 
                        Value = null,
                        LineStyle = vLineStyle,
                        Brush = Brushes.LightGray
                    });
                }
                // The collection is cleared first so that the lineTop declared in XAML is not
                // listed twice. It is then re-added last, after the grey lines.
                this.ChartAllAxisX.ConstantLinesBehind.Clear();
                this.ChartAllAxisX.ConstantLinesBehind.AddRange(this.FRecommendLines);
                this.ChartAllAxisX.ConstantLinesBehind.Add(this.lineTop);
            }
            finally
            {
                this.EndInitChart();
            }
        }

        /// <summary>
        /// New RecommendSQLDataModel BuildTitle.
        /// </summary>
        /// <param name="aRecommendSQL">Recommend SQL.</param>
        /// <returns>ConstantLineTitle. </returns>
        private static ConstantLineTitle BuildTitle(RecommendSQLDataModel aRecommendSQL)
        {
            ConstantLineTitle vResult = new ConstantLineTitle();
            // Gives, for example, "10 Select consumed 45.00 %". The "p" format multiplies by 100,
            // so TopNConsumedPercent is expected to be a fraction such as 0.45.
            vResult.Content = aRecommendSQL.TopN + " " + aRecommendSQL.TopNBaseSQLType + " consumed " + aRecommendSQL.TopNConsumedPercent.ToString("p");
            vResult.Alignment = DevExpress.Xpf.Charts.ConstantLineTitleAlignment.Far;
            vResult.ShowBelowLine = true;
            vResult.Foreground = Brushes.Gray;
            return vResult;
        }

        /// <summary>
        /// Highlight the constantline.
        /// </summary>
        /// <param name="aHightlightConstantLine">the constantline contains this recommendsql. </param>
        private void HighlightConstantLine(ConstantLine aHightlightConstantLine)
        {
            // Walks every behind line, lineTop included. A null argument, when no line is hit,
            // resets them all to thickness 2.
            foreach (var vLine in this.ChartAllAxisX.ConstantLinesBehind)
            {
                if (vLine.Equals(aHightlightConstantLine))
                {
                    vLine.LineStyle.Thickness = 3;
                }
                else
                {
                    vLine.LineStyle.Thickness = 2;
                }
            }
        }

        /// <summary> Recommend lines property changed. </summary>
        /// <param name="d">Depends on this.</param>
        /// <param name="e">The FSBuildChart to process.</param>
        private static void RecommendLinesPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FSSummaryChartAllView vFSBuildChart = (d as FSSummaryChartAllView);
            if (vFSBuildChart != null)
            {
                vFSBuildChart.ModifyConstantLine(e.NewValue);
            }
        }


        /// <summary>
        /// Gets the series point tag.
        /// </summary>
        /// <param name="aArg">The argument.</param>
        /// <returns> the selected sql in list . </returns>
        protected override object GetSeriesPointTag(object aArg)
        {
            object vResult = null;
            int vIndex;
            if (CollectionUtils.HasElement(this.FViewModel.CollectedAllSQLList) 
                && aArg != null 
                && int.TryParse(aArg.ToString(), out vIndex) 
                && this.FViewModel.CollectedAllSQLList.Count > vIndex 
                && vIndex > -1)
            {
                vResult = this.FViewModel.CollectedAllSQLList[vIndex];
            }
            return vResult;
        }

        /// <summary>
        /// Updates the data. </summary>
        protected override void UpdateData()
        {
            if (FViewModel != null)
            {
                FViewModel.RefreshGreenLinePosition();
            }
        }

        /// <summary>
        /// Begins the initialize chart.
        /// </summary>
        public void BeginInitChart()
        {
            // The calls nest as a counter: only the outermost Begin/End pair reaches the chart's
            // BeginInit/EndInit, so updates run in a single batch.
            if (this.FInitChartCount == 0)
            {
                this.chartAllSQLs.BeginInit();
            }
            this.FInitChartCount += 1;
        }

        /// <summary>
        /// Ends the initialize chart.
        /// </summary>
        /// <exception cref="System.Exception"> if EndInit is not called first. </exception>
        public void EndInitChart()
        {
            // A surplus EndInitChart drives the count below zero and throws. The chart's EndInit
            // is not called twice in that case.
            this.FInitChartCount -= 1;
            if (this.FInitChartCount == 0)
            {
                this.chartAllSQLs.EndInit();
            }
            else if (this.FInitChartCount < 0)
            {
                throw new Exception("Must be called BeginInit before EndInit");
            }
        }

        /// <summary>
        /// Modifies the constant line.
        /// </summary>
        /// <param name="aPointList">The point list.</param>
        public void ModifyConstantLine(object aPointList)
        {
            this.BeginInitChart();
            try
            {
                var vList = aPointList as IList;
                int vIndex = 0;
                if (vList != null)
                {
                    // vIndex counts only items that were accepted. If more than seven models
                    // arrive, FRecommendLines[7] throws ArgumentOutOfRangeException.
                    foreach (var vItem in vList)
                    {
                        var vItemDataModel = vItem as RecommendSQLDataModel;
                        if (vItemDataModel != null)
                        {
                            ConstantLineTitle vTitle = BuildTitle(vItemDataModel);
                            this.FRecommendLines[vIndex].Value = vItemDataModel.Index;
                            this.FRecommendLines[vIndex].Title = vTitle;
                            this.FRecommendLines[vIndex].Tag = vItemDataModel;
                            vIndex++;
                        }
                    }
                }

                // Lines after the last used one are blanked. A null or empty list therefore hides
                // every grey line.
                for (int i = vIndex; i < this.FRecommendLines.Count; i++)
                {
                    this.FRecommendLines[i].Value = null;
                    this.FRecommendLines[i].Title = null;
                    this.FRecommendLines[i].Tag = null;
                }
            }
            finally
            {
                this.EndInitChart();
            }
        }

        /// <summary>
        /// Updates the x axis scroll range.
        /// </summary>
        /// <param name="aScrollMin">A scroll minimum.</param>
        /// <param name="range">The SQL count to show at chart.</param>
        public void UpdateAxisXScrollRange(double aScrollMin, double range)
        {
            // Example: with SQLCount 100 and range 30, a scroll minimum of 80 gives max 110, which
            // is clamped to 100, so min becomes 70. The window keeps its width and stays at the
            // right edge. The lower bound is never below -0.5, the left edge of the bar at index
            // 0.
            double val = aScrollMin;
            double max = val + range;
            this.xRange.MaxValueInternal = max > this.SQLCount ? this.SQLCount : max;
            // This uses the unclamped max to decide whether the window must be pulled back to end
            // at SQLCount.
            double min = max > this.SQLCount ? this.SQLCount - range : val;
            this.xRange.MinValueInternal = min < FSSummaryChartAllView.C_Default_AxisXMinValueInternal ? FSSummaryChartAllView.C_Default_AxisXMinValueInternal : min;
        }

        /// <summary>
        /// Event Handler - SummaryChartViwe load.
        /// </summary>
        /// <param name="sender">Origin of the event.</param>
        /// <param name="e">Routed event information.</param>
        private void SummaryChartView_Loaded(object sender, RoutedEventArgs e)
        {
            // The view model is fetched only once the view has loaded. Before that FViewModel is
            // null, and UpdateData and GetSeriesPointTag depend on it.
            FViewModel = (this as IView).GetViewModel() as FSSummaryChartAllViewModel;
        }

        /// <summary>
        /// Sets the maximum range from 0 to PageMetadata.CollectedSQLCount.
        /// </summary>
        /// <param name="d">Depends on this.</param>
        /// <param name="e">The SummaryChart to process.</param>
        private static void SQLCountPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FSSummaryChartAllView vSummaryChart = (d as FSSummaryChartAllView);
            if (vSummaryChart != null && e.NewValue != null)
            {
                // The scroll range is set to auto and the visible range is reset to the left edge
                // before the new maximum is applied. The chart then scrolls from -0.5 to the new
                // count.
                vSummaryChart.xScrollRange.SetAuto();
                vSummaryChart.xRange.MinValueInternal = FSSummaryChartAllView.C_Default_AxisXMinValueInternal;
                vSummaryChart.UpdateAxisXScrollRange(FSSummaryChartAllView.C_Default_AxisXMinValueInternal, vSummaryChart.AxisXMaxValue);
                // Parsing through ToString keeps the int value from the property. With an int,
                // NewValue is never null, so the null check never fails.
                vSummaryChart.xScrollRange.MaxValueInternal = double.Parse(e.NewValue.ToString());
            }
        }

        /// <summary>
        /// Update vissibile range and mouse scolling range.
        /// Axis-x should be cover all collected sql.
        /// </summary>
        /// <param name="d">Depends on this. </param>
        /// <param name="e">The FSBuildChart to process. </param>
        private static void AxisXMaxValuePropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FSSummaryChartAllView vSummaryChart = (d as FSSummaryChartAllView);
            if (vSummaryChart != null && e.NewValue != null)
            {
                double vNewDoubleValue = double.Parse(e.NewValue.ToString());
                // Keeps the current left edge and only changes the window width. The width is
                // clamped again against SQLCount.
                vSummaryChart.UpdateAxisXScrollRange(vSummaryChart.xRange.ActualMinValueInternal, vNewDoubleValue);
            }
        }

        /// <summary>
        /// Update Axis-X Visible Range.
        /// initial the range if user didn't need to scroll X axis.
        /// </summary>
        /// <param name="d">Depends on this. </param>
        /// <param name="e">The FSBuildChart to process. </param>
        private static void AllowAxisXScrollbarPropChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FSSummaryChartAllView vSummaryChart = (d as FSSummaryChartAllView);

            // Only a change to false resets the range, by moving the left edge back to -0.5. A
            // change to true leaves the range alone.
            if (vSummaryChart != null && !((bool)e.NewValue))
            {
                //user click view all
                vSummaryChart.xRange.MinValueInternal = FSSummaryChartAllView.C_Default_AxisXMinValueInternal;
            }
        }

        /// <summary>
        /// Event Handler - SummaryChart mouse move.
        /// </summary>
        /// <param name="sender">Origin of the Event.</param>
        /// <param name="e">Event information.</param>
        private void chart_MouseMove(object sender, MouseEventArgs e)
        {
            // Highlight and popup are cleared on every move. Each branch below sets them again
            // only when something is under the cursor.
            this.HighlightSQL = null;
            this.PopupTooltip.IsOpen = false;
            var vMousePoint = e.GetPosition(this.chartAllSQLs);

            var vHitInfo = this.chartAllSQLs.CalcHitInfo(vMousePoint);
            if (vHitInfo == null || !vHitInfo.InDiagram)
            {
                return;
            }

            var vDiagramPoint = this.diagramAll.PointToDiagram(vMousePoint);
            if (vDiagramPoint.IsEmpty)
            {
                return;
            }

            // The argument is rounded to the nearest bar index. The value may be out of range, and
            // GetSeriesPointTag guards against that.
            int vSelectIndex = (int)Math.Round(vDiagramPoint.NumericalArgument);
            if (!this.FIsDragGreenLine)
            {
                this.Cursor = Cursors.Arrow;
                this.HighlightSQL = vSelectIndex;

                // Constant lines are checked before series points, so a line drawn over a bar wins
                // the hover.
                if (vHitInfo.InConstantLine)
                {
                    if (vHitInfo.ConstantLine.Equals(this.lineTop))
                    {
                        this.Cursor = Cursors.SizeWE;
                        this.SetSelectConstantLine(C_Default_ConstantValue);
                    }
                    else if (vHitInfo.ConstantLine.Tag is RecommendSQLDataModel)
                    {
                        HighlightSQL = vHitInfo.ConstantLine.Tag as RecommendSQLDataModel;
                        this.Cursor = Cursors.Hand;
                        this.SetSelectConstantLine(C_Default_ConstantValue);
                    }
                }
                else if (vHitInfo.SeriesPoint != null)
                {
                    this.Cursor = Cursors.Hand;
                    this.SetSelectConstantLine(vSelectIndex);
                    HighlightSQL = vHitInfo.SeriesPoint.Tag;
                }
                else
                {
                    this.SetSelectConstantLine(vSelectIndex);
                }

                // Runs for every hover. When no line is hit, the argument is null and every line
                // goes back to thickness 2.
                this.HighlightConstantLine(vHitInfo.ConstantLine);
            }
            else
            {
                // The crosshair argument line follows the mouse while the green line is dragged.
                // Its value is committed only on button up.
                if (e.LeftButton == MouseButtonState.Pressed && !vDiagramPoint.IsEmpty)
                {
                    this.chartCrosshairOption.ShowCrosshairLabels = false;
                    this.chartCrosshairOption.ShowArgumentLine = true;
                    this.HighlightSQL = vSelectIndex;
                }
                this.Cursor = Cursors.SizeWE;
            }

            // Restarting the timer gives the tooltip a delay: it opens only after the mouse has
            // stopped moving.
            this.TooltipTimer.Stop();
            this.TooltipTimer.Start();
        }



        /// <summary>
        /// Determines if the mouse is hovering near the chart..
        /// </summary>
        /// <returns>Whether the mouse is near the chart.</returns>
        protected override bool MouseOverChart()
        {
            if (this.chartAllSQLs.IsMouseOver)
            {
                Point vMousePoint = Mouse.GetPosition(this.chartAllSQLs);
                ChartHitInfo vHitInfo = this.chartAllSQLs.CalcHitInfo(vMousePoint);
                // The mouse counts as over the chart only when it is inside the plot area, not on
                // axes or legend.
                return vHitInfo != null && vHitInfo.InDiagram;
            }

            return false;
        }

        /// <summary> Sets the select constantLine. </summary>
        /// <param name="aValue">The color index.</param>
        private void SetSelectConstantLine(object aValue)
        {
        }

        /// <summary>
        /// Event Handler - Diagram mouse enters.
        /// </summary>
        /// <param name="sender">Origin of the Event.</param>
        /// <param name="e">Event information.</param>
        private void diagramAll_MouseEnter(object sender, MouseEventArgs e)
        {
            this.IsTooltipListening = true;
        }

        /// <summary>
        /// Event Handler - Diagram mouse leaves.
        /// </summary>
        /// <param name="sender">Origin of the Event.</param>
        /// <param name="e">Event information.</param>
        private void diagramAll_MouseLeave(object sender, MouseEventArgs e)
        {
            this.IsTooltipListening = false;
            this.CloseChartPopup();
            // Leaving the diagram cancels the drag, so releasing the button outside never moves
            // lineTop.
            this.FIsDragGreenLine = false;
            this.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Handles the CustomDrawSeriesPoint event of the chartAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CustomDrawSeriesPointEventArgs"/> instance containing the event data.</param>
        private void chartAll_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            base.CustomDrawSeriesPoint(e);
        }


        /// <summary>
        /// Event Handler - Chart left button down.
        /// </summary>
        /// <param name="sender">Origin of the Event.</param>
        /// <param name="e">Event information.</param>
        private void chartAll_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var vHitInfo = this.chartAllSQLs.CalcHitInfo(Mouse.GetPosition(this.chartAllSQLs));
            if (vHitInfo != null)
            {
                // Clicking a bar takes priority over starting a drag, even where a line crosses
                // the bar.
                if (vHitInfo.InSeries && vHitInfo.SeriesPoint != null && vHitInfo.SeriesPoint.Tag != null)
                {
                    this.HandleSelectBar(vHitInfo.SeriesPoint.Tag);
                    this.UpdateData();
                }
                else if (vHitInfo.InConstantLine)
                {
                    // A drag starts only on lineTop. Clicking a grey line instead moves lineTop
                    // straight to that recommendation's index.
                    this.FIsDragGreenLine = (vHitInfo.ConstantLine == this.lineTop);
                    if (vHitInfo.ConstantLine.Tag is ZenmeMex.SQLSvr.Applications.FindSQL.DataModels.RecommendSQLDataModel)
                    {
                        this.lineTop.Value = vHitInfo.ConstantLine.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Event Handler - Chart left button up.
        /// </summary>
        /// <param name="sender">Origin of the Event.</param>
        /// <param name="e">Event information.</param>
        private void chartAll_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (this.FIsDragGreenLine)
            {
                var vPoint = this.diagramAll.PointToDiagram(e.GetPosition(this.chartAllSQLs));
                // Snaps to the nearest bar index. The value can fall outside 0..SQLCount when the
                // mouse is released past the data.
                int vValue = (int)Math.Round(vPoint.NumericalArgument);
                this.lineTop.Value = vValue;
            }

            this.FIsDragGreenLine = false;
        }



        private void miSelectToHere_Click(object sender, RoutedEventArgs e)
        {
            // -1 marks that the last right-click was not on a point in the diagram, so the menu
            // item does nothing.
            if (FRightClickBarIndex != -1)
            {
                lineTop.Value = FRightClickBarIndex;
            }
        }

        private int FRightClickBarIndex = -1;
        private void diagramAll_PreviewMouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            var vPoint = this.diagramAll.PointToDiagram(e.GetPosition(this.chartAllSQLs));
            // DiagramCoordinates is a class, so a null check applies. IsEmpty is true when the
            // click falls outside the plot area.
            if ((vPoint != null) && (!vPoint.IsEmpty))
            {
                int vBarPosition = (int)Math.Round(vPoint.NumericalArgument);
                FRightClickBarIndex = vBarPosition;

                this.miSelectToHere.IsEnabled = true;
            }
            else
            {
                this.miSelectToHere.IsEnabled = false;
                FRightClickBarIndex = -1;
            }
        }
    }
}
