/*
 * Bindable state of a summary page. Through INotifyPropertyChanged it can tell views when loading,
 * chart mode, chart visibility, range settings or the detail view change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces {
    /// <summary>
    /// This interface is used to represent a collection of datamodels which will be  while view is loading or for diaplaying.
    /// </summary>
    public interface ISummaryPageService : INotifyPropertyChanged {
        Boolean IsLoading { get; set; }

        SourceType Source { get; set; }

        StatInfoDataModel AggregationMode { get; set; }

        /// <summary>
        /// There are four separate visibility flags, one for each compared chart slot, and each can
        /// be set on its own.
        /// </summary>
        Boolean ComparedChartOneVisible { get; set; }

        Boolean ComparedChartTwoVisible { get; set; }

        Boolean ComparedChartThreeVisible { get; set; }

        Boolean ComparedChartFourVisible { get; set; }

        List<StatInfo> CompareStatList { get; set; }

        Int32 ChartViewMinHeight { get; set; }

        Boolean ChartOptionCustomRangeEnable { get; set; }

        Double AxisRangeMaxValue { get; set; }

        SummaryView SummayView { get; set; }

        /// <summary>
        /// These flags are read-only, unlike SummayView, which is settable and has exactly two
        /// values, SummaryChart and ComparedChart.
        /// </summary>
        Boolean IsComparedChart { get; }

        Boolean IsSummaryChart { get; }

        Object DetailView { get; set; }

        SummaryPageMetadataBase PageMetadata { get; }
    }
}
