namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    using System.ComponentModel.Composition;
    using System.Windows;
    using System.Windows.Input;
    using DevExpress.Xpf.Charts;
    using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
    using System;

    /// <summary> Interaction logic for FSSummaryChartView.xaml. </summary>
    [Export(typeof(IFSSummaryChartDetailView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    partial class FSSummaryChartDetailView : IFSSummaryChartDetailView
    {
        /// <summary> Initializes a new instance of the FSSummaryChartView class. </summary>
        [ImportingConstructor]
        public FSSummaryChartDetailView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Event Handler - Chart mouse move.
        /// </summary>
        /// <param name="sender">Origin of the Event.</param>
        /// <param name="e">Event information.</param>
        private void chartDetail_MouseMove(object sender, MouseEventArgs e)
        {
            // Clearing first means the tooltip closes and the highlight drops on any move,
            // including moves outside the plot.
            this.PopupTooltip.IsOpen = false;
            this.HighlightSQL = null;
            var vMousePoint = Mouse.GetPosition(this.chartDetail);
            DiagramCoordinates vPoint = this.diagramcompare.PointToDiagram(vMousePoint);

            if (vPoint.IsEmpty)
            {
                return;
            }

            int vSelectIndex = (int)Math.Round(vPoint.NumericalArgument);
            // The select line follows the cursor whenever the point maps into the diagram, even
            // when the hit test then fails.
            this.lineselect.Value = vSelectIndex;

            // Tooltip timing only restarts inside the diagram. Outside it the popup stays closed.
            var vHitInfo = chartDetail.CalcHitInfo(vMousePoint);
            if (vHitInfo != null && vHitInfo.InDiagram)
            {
                if (vHitInfo.SeriesPoint != null)
                {
                    this.Cursor = Cursors.Hand;
                    this.HighlightSQL = vHitInfo.SeriesPoint.Tag;
                }
                else
                {
                    this.Cursor = Cursors.Arrow;
                    // With no bar under the cursor, the rounded index is used as the highlight, so
                    // the nearest bar position still highlights.
                    this.HighlightSQL = vSelectIndex;
                }

                this.TooltipTimer.Stop();
                this.TooltipTimer.Start();
            }
        }

        /// <summary>
        /// Determines if the mouse is hovering near the chart..
        /// </summary>
        /// <returns>Whether the mouse is near the chart.</returns>
        protected override bool MouseOverChart()
        {
            if (chartDetail.IsMouseOver)
            {
                Point vMousePoint = Mouse.GetPosition(chartDetail);
                ChartHitInfo vHitInfo = this.chartDetail.CalcHitInfo(vMousePoint);
                return vHitInfo != null && vHitInfo.InDiagram;
            }

            return false;
        }


        /// <summary>
        /// Event Handler - Chart preview mouse left button down.
        /// </summary>
        /// <param name="sender">Origin of the Event.</param>
        /// <param name="e">Event information.</param>
        private void chartDetail_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ChartHitInfo vHitInfo = this.chartDetail.CalcHitInfo(Mouse.GetPosition(this.chartDetail));
            if (vHitInfo != null)
            {
                if (vHitInfo.InSeries && vHitInfo.SeriesPoint != null && vHitInfo.SeriesPoint.Tag != null)
                {
                    this.HandleSelectBar(vHitInfo.SeriesPoint.Tag);
                    this.UpdateData();
                }
            }
        }

        /// <summary>
        /// Highlight the selectd bar inser chart.
        /// </summary>
        /// <param name="sender">Origin of the Event. </param>
        /// <param name="e">Event information.</param>
        private void chartDetail_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            base.CustomDrawSeriesPoint(e);
        }

        /// <summary>
        /// Updates the chart.
        /// </summary>
        protected override void UpdateData()
        {
            this.chartDetail.UpdateData();
        }

        /// <summary>
        /// Gets the series point tag.
        /// </summary>
        /// <param name="aArg">The argument.</param>
        /// <returns>the selected sql in list.</returns>
        protected override object GetSeriesPointTag(object aArg)
        {
            int vResultIndex;
            // The bar index is looked up in seriesOne only; that series' point Tags stand for the
            // SQL in every pane.
            if (aArg != null && int.TryParse(aArg.ToString(), out vResultIndex)
                && this.seriesOne.Points.Count > vResultIndex && vResultIndex > -1)
            {
                return this.seriesOne.Points[vResultIndex].Tag;
            }

            return null;
        }

        /// <summary>
        /// Event Handler - Chart diagram mouse enter.
        /// </summary>
        /// <param name="sender">Origin of the Event.</param>
        /// <param name="e">Event information.</param>
        private void diagramcompare_MouseEnter(object sender, MouseEventArgs e)
        {
            this.IsTooltipListening = true;
        }

        /// <summary>
        /// Event Handler - Chart diagram mouse leave.
        /// </summary>
        /// <param name="sender">Origin of the Event.</param>
        /// <param name="e">Event information.</param>
        private void diagramcompare_MouseLeave(object sender, MouseEventArgs e)
        {
            this.IsTooltipListening = false;
            this.CloseChartPopup();
        }
    }
}
