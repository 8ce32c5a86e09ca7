/*
 * Runs a dashboard pie chart: each slice is coloured from a resource looked up by its data model's
 * Argument, and mouse handlers track which slice is under the pointer. The InSeries flag is set
 * when the pointer enters the ellipse and cleared by Leave, and both hover tracking and clicks
 * depend on it. Hovering sets IsMouseOver on the slice's DashboardChartPercentageDataModel, while
 * LastMouseOveredPoint remembers the previous slice so its flag can be cleared first. A click
 * hands the slice's model to ClickCommand, and a small converter turns a Color into a
 * SolidColorBrush for bindings.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using DevExpress.Xpf.Charts;
using System.Windows.Data;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using DevExpress.Xpf.Core;
using System.Globalization;

namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Views.Dashboard
{
    public partial class DashboardPieChartView : UserControl
    {

        /// <summary>
        /// Command run when a slice is clicked, with the clicked slice's data model as its
        /// parameter.
        /// </summary>
        public static readonly DependencyProperty ClickCommandProperty =
            DependencyProperty.Register("ClickCommand", typeof(ICommand), typeof(DashboardPieChartView));

        public ICommand ClickCommand
        {
            get { return (ICommand)GetValue(ClickCommandProperty); }
            set { SetValue(ClickCommandProperty, value); }
        }

        /// <summary>
        /// The slice the pointer last moved onto; Leave sets it back to null, so the next move
        /// starts a fresh hover.
        /// </summary>
        public static readonly DependencyProperty LastMouseOveredPointProperty =
                DependencyProperty.Register("LastMouseOveredPoint", typeof(SeriesPoint), typeof(DashboardPieChartView), new PropertyMetadata(null));

        public SeriesPoint LastMouseOveredPoint
        {
            get { return (SeriesPoint)GetValue(LastMouseOveredPointProperty); }
            set { SetValue(LastMouseOveredPointProperty, value); }
        }

        /// <summary>
        /// True once the pointer has entered the chart ellipse; Leave sets it false when the
        /// pointer leaves the ellipse or the pie series.
        /// </summary>
        public static readonly DependencyProperty InSeriesProperty =
                DependencyProperty.Register("InSeries", typeof(bool), typeof(DashboardPieChartView), new PropertyMetadata(false));

        public bool InSeries
        {
            get { return (bool)GetValue(InSeriesProperty); }
            set { SetValue(InSeriesProperty, value); }
        }

        public DashboardPieChartView()
        {
            InitializeComponent();

            // A binding with no source resolves against the DataContext, so ClickCommand follows
            // the DataContext's own ClickCommand property one way.
            this.SetBinding(DashboardPieChartView.ClickCommandProperty, new Binding
            {
                Path = new PropertyPath("ClickCommand"),
                Mode = BindingMode.OneWay
            });
        }

        protected void chart_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            if (e.SeriesPoint != null && e.SeriesPoint.Tag != null)
            {
                DashboardChartPercentageDataModel pieChartItem = e.SeriesPoint.Tag as DashboardChartPercentageDataModel;
                if (pieChartItem != null)
                {
                    SolidColorBrush brush = null;
                    // The key is the Argument plus "StatChartBrush", so Argument "Waits" looks up
                    // "WaitsStatChartBrush"; a found resource that is not a SolidColorBrush leaves
                    // the point's default colour.
                    brush = this.FindResource(pieChartItem.Argument + "StatChartBrush") as SolidColorBrush;
                    if (brush != null)
                    {
                        e.DrawOptions.Color = brush.Color;
                    }
                }
            }
        }

        private void chart_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Hit-tests the chart at the click position to find the slice, if any, under the
            // pointer.
            ChartHitInfo info = chart.CalcHitInfo(e.GetPosition(chart));

            // Clicks outside a slice, or while InSeries is false, are ignored.
            if (info == null || info.SeriesPoint == null || !this.InSeries)
            {
                return;
            }

            DashboardChartPercentageDataModel model = info.SeriesPoint.Tag as DashboardChartPercentageDataModel;

            if (model != null)
            {
                this.ClickCommand.Execute(model);
            }
        }

        private void chart_MouseMove(object sender, MouseEventArgs e)
        {
            Point point = e.GetPosition(chart);

            ChartHitInfo info = chart.CalcHitInfo(point);

            // Returning when the hit point equals the remembered one keeps repeated move events
            // over one slice from toggling its model again.
            if (!this.InSeries || info == null || !info.InSeries || info.SeriesPoint == null || info.SeriesPoint == this.LastMouseOveredPoint)
            {
                return;
            }

            // The previous slice's flag is cleared before the new slice's flag is set, so the
            // slice being left no longer reads as hovered.
            if (this.LastMouseOveredPoint != null && this.LastMouseOveredPoint.Tag != null)
            {
                DashboardChartPercentageDataModel model = this.LastMouseOveredPoint.Tag as DashboardChartPercentageDataModel;

                if (model != null)
                {
                    model.IsMouseOver = false;
                }

                PointAnimation(this.LastMouseOveredPoint, 0);
            }

            this.LastMouseOveredPoint = info.SeriesPoint;

            if (this.LastMouseOveredPoint != null && this.LastMouseOveredPoint.Tag != null)
            {
                DashboardChartPercentageDataModel model = this.LastMouseOveredPoint.Tag as DashboardChartPercentageDataModel;

                if (model != null)
                {
                    model.IsMouseOver = true;
                }

                PointAnimation(this.LastMouseOveredPoint, 0.10);
            }
        }

        private void PointAnimation(SeriesPoint aPoint, double aDistance)
        {
            return;
        }

        /// <summary>
        /// Resets hover state: InSeries becomes false, the remembered slice's model loses
        /// IsMouseOver and LastMouseOveredPoint is cleared, so moving back onto the same slice
        /// counts as a new hover.
        /// </summary>
        private void Leave()
        {
            this.InSeries = false;

            if (this.LastMouseOveredPoint != null && this.LastMouseOveredPoint.Tag != null)
            {
                DashboardChartPercentageDataModel model = this.LastMouseOveredPoint.Tag as DashboardChartPercentageDataModel;

                if (model != null)
                {
                    model.IsMouseOver = false;
                }

                PointAnimation(this.LastMouseOveredPoint, 0);

                this.LastMouseOveredPoint = null;
            }
        }

        private void Ellipse_MouseLeave(object sender, MouseEventArgs e)
        {
            Leave();
        }

        private void Ellipse_MouseEnter(object sender, MouseEventArgs e)
        {
            this.InSeries = true;
        }

        private void pieSeries_MouseLeave(object sender, MouseEventArgs e)
        {
            Leave();
        }

        private void model_MouseEnter(object sender, MouseEventArgs e)
        {
        }
    }

    /// <summary>
    /// One-way converter: the value must be a boxed Color, otherwise the unboxing cast throws.
    /// </summary>
    class ColorToBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return new SolidColorBrush((Color)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting a brush back to a colour is not supported, so this converter only suits
            // one-way bindings.
            throw new NotSupportedException();
        }
    }
}
