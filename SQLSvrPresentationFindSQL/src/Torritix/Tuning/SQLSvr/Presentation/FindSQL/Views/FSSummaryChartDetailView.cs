/*
 * Shows a DevExpress chart that compares statements and lets the user hover over it and click on
 * it. The base class handles tooltips, highlighting and custom drawing of points. The view binds
 * its CompareStatList to SummaryPageService.CompareStatList on its DataContext. Moving the mouse
 * maps the pointer to a rounded argument index, moves the selection line, sets HighlightSQL and
 * restarts the tooltip timer. Clicking a tagged point passes its Tag to HandleSelectBar and
 * redraws the chart. Changes to the base SQL selection collection also trigger a redraw.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Applications.FindSQL.Views;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;
using DevExpress.Xpf.Charts;
using System.ComponentModel.Composition;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    [Export(typeof(IFSSummaryChartDetailView))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal partial class FSSummaryChartDetailView : FSSummaryBaseChartView, IFSSummaryChartDetailView
    {
        /// <summary>
        /// The default value is null, and the callback runs each time the value changes.
        /// </summary>
        public static readonly DependencyProperty CompareStatListProperty =
          DependencyProperty.Register("CompareStatList", typeof(List<StatInfo>), typeof(FSSummaryChartDetailView),
          new PropertyMetadata(null, new PropertyChangedCallback(CompareStatList_PropertyChaged)));
        public List<StatInfo> CompareStatList
        {
            get { return (List<StatInfo>)GetValue(CompareStatListProperty); }
            set { SetValue(CompareStatListProperty, value); }
        }

        [ImportingConstructor]
        public FSSummaryChartDetailView()
        {
            this.InitializeComponent();

            Binding lBinding;
            // The path is resolved against the view's DataContext, and OneWay means the view never
            // writes the list back to the service.
            lBinding = new Binding("SummaryPageService.CompareStatList");
            lBinding.Mode = BindingMode.OneWay;
            this.SetBinding(FSSummaryChartDetailView.CompareStatListProperty, lBinding);

        }

        private void chartDetail_MouseMove(object sender, MouseEventArgs e)
        {
            // Every move first hides the popup and clears the highlight, so empty diagram
            // coordinates leave nothing highlighted.
            PopupTooltip.IsOpen = false;
            this.HighlightSQL = null;

            //find statement by x axis value
            Point lPoint = Mouse.GetPosition(this.chartDetail);
            DiagramCoordinates lDiagramCoorHit = this.diagramcompare.PointToDiagram(lPoint);
            if (lDiagramCoorHit.IsEmpty)
            { return; }

            // The argument is rounded to the nearest index, so 3.4 gives 3 and 3.6 gives 4, and
            // the selection line snaps there even when no point is hit.
            int lStatIndex = (int)Math.Round(lDiagramCoorHit.NumericalArgument);
            this.lineselect.Value = lStatIndex;
            //find hit info
            ChartHitInfo lHitInfo = this.chartDetail.CalcHitInfo(lPoint);
            if (lHitInfo != null && lHitInfo.InDiagram)
            {
                // Over a point, the point's Tag is highlighted; elsewhere in the diagram, the
                // index itself is used.
                if (lHitInfo.SeriesPoint != null)
                {
                    this.Cursor = Cursors.Hand;
                    this.HighlightSQL = lHitInfo.SeriesPoint.Tag;
                }
                else
                {
                    this.Cursor = Cursors.Arrow;
                    this.HighlightSQL = lStatIndex;
                }

                // Stopping before starting restarts the delay, so the tooltip appears only after
                // the pointer rests.
                TooltipTimer.Stop();
                TooltipTimer.Start();
            }
        }

        /// <summary>
        /// True only while the mouse is over the chart and the hit test falls inside the diagram.
        /// </summary>
        protected override bool MouseOverChart()
        {
            if (this.chartDetail.IsMouseOver)
            {
                Point lPoint = Mouse.GetPosition(this.chartDetail);
                ChartHitInfo lHitInfo = this.chartDetail.CalcHitInfo(lPoint);
                return lHitInfo != null && lHitInfo.InDiagram; ;
            }

            return false;
        }

        private void chartDetail_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Point lPoint = Mouse.GetPosition(this.chartDetail);
            ChartHitInfo lHitInfo = this.chartDetail.CalcHitInfo(lPoint);
            // Only points that carry a non-null Tag select a bar, and other clicks pass through
            // unhandled.
            if (lHitInfo != null && lHitInfo.InSeries && lHitInfo.SeriesPoint != null && lHitInfo.SeriesPoint.Tag != null)
            {
                this.HandleSelectBar(lHitInfo.SeriesPoint.Tag);
                // Redraws so that custom-drawn points reflect the new selection.
                UpdateData();
            }
        }


        private void chartDetail_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            CustomDrawSeriesPoint(e);
        }

        protected override void UpdateData()
        {
            this.chartDetail.UpdateData();
        }

        protected override object GetSeriesPointTag(object aArg)
        {
            int lPostion;
            // The argument is parsed from ToString and must lie in 0..Count-1: with 5 points, "2"
            // returns Points[2].Tag, while "5", "-1" or a non-number returns null.
            if (aArg != null && int.TryParse(aArg.ToString(), out lPostion) && this.seriesOne.Points.Count > lPostion && lPostion >-1)
            {
                return this.seriesOne.Points[lPostion].Tag;
            }

            return null;
        }



        private void diagramcompare_MouseEnter(object sender, MouseEventArgs e)
        {
            IsTooltipListening = true;
        }

        private void diagramcompare_MouseLeave(object sender, MouseEventArgs e)
        {
            this.IsTooltipListening = false;
            this.CloseChartPopup();
        }


        IBaseSQLSelectionService _FBaseSQLSelectionService;
        public override IBaseSQLSelectionService BaseSQLSelectionService
        {
            get { return _FBaseSQLSelectionService; }
            set
            {
                // Assigning the same instance does nothing, and a swap moves the CollectionChanged
                // handler from the old service to the new one, so the old service no longer causes
                // redraws.
                if (_FBaseSQLSelectionService != value)
                {
                    if (_FBaseSQLSelectionService != null)
                    {
                        _FBaseSQLSelectionService.BaseSQLSelection.CollectionChanged -= new NotifyCollectionChangedEventHandler(BaseSQLSelection_CollectionChanged);
                    }
                    _FBaseSQLSelectionService = value;
                    if (_FBaseSQLSelectionService != null)
                    {
                        _FBaseSQLSelectionService.BaseSQLSelection.CollectionChanged += new NotifyCollectionChangedEventHandler(BaseSQLSelection_CollectionChanged);
                    }
                }
            }
        }

        private void BaseSQLSelection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateData();
        }

        /// <summary>
        /// The static callback forwards to the instance, and the cast skips any other
        /// DependencyObject.
        /// </summary>
        private static void CompareStatList_PropertyChaged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            FSSummaryChartDetailView lVIew = d as FSSummaryChartDetailView;
            if (lVIew != null)
            {
                lVIew.UpdateCompareAxisYLabel();
            }
        }

        protected void UpdateCompareAxisYLabel()
        {
        }
    }
}
