/*
 * WPF user control whose chart colors each point by its data: a point tagged with a percentage
 * data model takes the color of the brush resource named after the model's Argument.
 */
using System.Windows;
using System.Windows.Controls;
using Torritix.Tuning.SQLSvr.Applications.FindSQL.DataModels;
using DevExpress.Xpf.Charts;


namespace Torritix.Tuning.SQLSvr.Presentation.FindSQL.Views.Dashboard
{
	using System.Windows.Controls;
	using System.Windows.Media;

	public partial class DashboardStatChartView : UserControl
	{

		#region Constructors

		public DashboardStatChartView()
		{
			this.InitializeComponent();
		}

		#endregion



		#region Protected Functions


		protected void chart_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
		{
			if (e.SeriesPoint != null && e.SeriesPoint.Tag != null)
			{
				DashboardChartPercentageDataModel dataModel = e.SeriesPoint.Tag as DashboardChartPercentageDataModel;

				if (dataModel != null)
				{
					SolidColorBrush colorBrush = null;

					// The key joins Argument with "StatChartBrush"; an Argument of "Reads" looks
					// up "ReadsStatChartBrush".
					colorBrush = this.FindResource(dataModel.Argument + "StatChartBrush") as SolidColorBrush;

					// A resource that isn't a SolidColorBrush gives null here, so the point keeps
					// its default color.
					if (colorBrush != null)
					{
						e.DrawOptions.Color = colorBrush.Color;
					}
				}
			}
		}

		#endregion
	}
}
