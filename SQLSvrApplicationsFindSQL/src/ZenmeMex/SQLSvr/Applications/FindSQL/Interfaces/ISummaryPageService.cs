using System.Collections.Generic;
using System.ComponentModel;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces
{
	public interface ISummaryPageService : INotifyPropertyChanged
	{
		/// <summary>
		/// Lets bound views disable input while the summary loads.
		/// </summary>
		bool IsLoading { get; set; }
		/// <summary>
		/// Indicates the aggregation type of DBA GROUP or SERVER(Not Implemented). It is used for
		/// DataHelper to get DBA GROUP current users.
		/// </summary>
		StatInfoDataModel AggregationMode { get; set; }

		/// <summary>
		/// Indicates that the first chart is active in the compared chart view
		/// Only used when ChartView is comparison.
		///  If someone click view, and then hide chart one and switch current view type 
		///  to comparison compared chart data will be inconsistence with summary chart view type.
		///  So update visible state of chart.
		/// </summary>
		bool ComparedChartOneVisible { get; set; }

		/// <summary>
		/// Indicates that the Second chart is Visible in the compared chart view
		/// Only used when ChartView is comparison.
		///  If someone click view, and then hide chart one and switch current view type 
		///  to comparison compared chart data will be inconsistence with summary chart view type.
		///  So update visible state of chart.
		/// </summary>
		bool ComparedChartTwoVisible { get; set; }

		/// <summary>
		/// Indicates that the Third chart is Visible in the compared chart view
		/// Only used when ChartView is comparison.
		///  If someone click view, and then hide chart one and switch current view type 
		///  to comparison compared chart data will be inconsistence with summary chart view type.
		///  So update visible state of chart.
		/// </summary>
		bool ComparedChartThreeVisible { get; set; }

		/// <summary>
		/// Indicates that the Fourth chart is Visible in the compared chart view
		/// Only used when ChartView is comparison.
		///  If someone click view, and then hide chart one and switch current view type 
		///  to comparison compared chart data will be inconsistence with summary chart view type.
		///  So update visible state of chart.
		/// </summary>
		bool ComparedChartFourVisible { get; set; }

		/// <summary>
		/// This property stores compared stat which user hide and unhide in the stat slider
		/// </summary>
		List<StatInfo> CompareStatList { get; set; }

		/// <summary>
		/// Indicates the minimal height of view content.
		/// </summary>
		int ChartViewMinHeight { get; set; }

		/// <summary>
		/// Indicates whether Axis Range Options was enabled in option dialog box.
		/// </summary>
		bool ChartOptionCustomRangeEnable { get; set; }

		/// <summary>
		/// Indicates Axis Range Custom Maximum value in option dialog box.
		/// </summary>
		double AxisRangeMaxValue { get; set; }

		/// <summary>
		/// Current view mode.
		/// </summary>
		SummaryView SummayView { get; set; }

		/// <summary>
		/// Gets a value indicating whether current tab is Summary detail page
		/// </summary>
		bool IsSummaryDetail { get; }

		/// <summary>
		/// Gets a value indicating whether current tab is Summary page
		/// </summary>
		bool IsSummary { get; }

		/// <summary>
		/// Metadata describing the current summary page.
		/// </summary>
		SummaryPageMetadataBase PageMetadata { get; }
	}
}
