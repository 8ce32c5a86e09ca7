/*
 * Base WPF user control for summary bar charts. It mirrors the SQL list's selection and shows a
 * hover tooltip popup. The constructor binds the focused item, the selected items and the
 * multi-select flag two-way to SQLListViewModel, and binds the display strings one-way to
 * SummaryPageService, so the DataContext must expose both. Any change to the three selection
 * properties redraws through the virtual UpdateData. The tooltip runs when HighlightSQL and
 * IsTooltipListening are set and TooltipTimer is enabled: the next tick builds the popup content,
 * opens the popup and stops the timer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using DevExpress.Xpf.Charts;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    public class FSSummaryBaseChartView : UserControl
    {
        /// <summary>
        /// Holds the single focused item, which is used for colouring when multi-select is off; a
        /// change triggers UpdateData.
        /// </summary>
        public static readonly DependencyProperty FocusedBarProperty = DependencyProperty.Register(
            "FocusedBar", typeof (object), typeof (FSSummaryBaseChartView),
            new UIPropertyMetadata(null, OnSelectedObjChanged));

        public static readonly DependencyProperty SelectedBarsProperty = DependencyProperty.Register(
            "SelectedBars", typeof (IList), typeof (FSSummaryBaseChartView),
            new UIPropertyMetadata(null, OnSelectedObjChanged));

        /// <summary>
        /// Defaults to true, so until the binding supplies a value CustomDrawSeriesPoint colours
        /// bars by SelectedBars rather than FocusedBar.
        /// </summary>
        public static readonly DependencyProperty IsMultiSelectProperty = DependencyProperty.Register("IsMultiSelect",
            typeof (bool), typeof (FSSummaryBaseChartView), new UIPropertyMetadata(true, OnSelectedObjChanged));

        public static readonly DependencyProperty DisplayStatNameProperty = DependencyProperty.Register(
            "DisplayStatName", typeof (string), typeof (FSSummaryBaseChartView), new PropertyMetadata(null));

        public static readonly DependencyProperty CurrentDisplayTypeProperty = DependencyProperty.Register(
            "CurrentDisplayType", typeof (string), typeof (FSSummaryBaseChartView), new PropertyMetadata(null));

        public static readonly DependencyProperty CurrentDisplayTypePluralProperty = DependencyProperty.Register(
            "CurrentDisplayTypePlural", typeof (string), typeof (FSSummaryBaseChartView), new PropertyMetadata(null));

        /// <summary>
        /// Fill colour that CustomDrawSeriesPoint gives to selected or focused bars.
        /// </summary>
        private readonly Color FSelectedColor = Color.FromRgb(255, 201, 14);
        /// <summary>
        /// Item waiting for a tooltip: a ready ChartTooltipDataModel, a BaseSQL, or a chart object
        /// that GetSeriesPointTag must translate.
        /// </summary>
        private object FHighlightSQL;

        private Popup FPopupTooltip;
        private DispatcherTimer FTooltipTimer;
        /// <summary>
        /// Gate read by the tick handler; clearing it before the tick fires stops the popup from
        /// opening.
        /// </summary>
        private bool FIsTooltipListening;

        public FSSummaryBaseChartView()
        {
            InitializeComponent();
            // These bindings name no Source, so they resolve against the inherited DataContext and
            // yield nothing until one is set.
            SetBinding(FocusedBarProperty,
                       new Binding("SQLListViewModel.SelectedSQL")
                       {
                           Mode = BindingMode.TwoWay,
                           UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                       });
            SetBinding(SelectedBarsProperty,
                       new Binding("SQLListViewModel.SelectedSQLs")
                       {
                           Mode = BindingMode.TwoWay,
                           UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                       });
            SetBinding(IsMultiSelectProperty,
                       new Binding("SQLListViewModel.IsMultiSelected")
                       {
                           Mode = BindingMode.TwoWay,
                           UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
                       });
            
            SetBinding(DisplayStatNameProperty,
                       new Binding("SummaryPageService.AggregationMode.DisplayName") {Mode = BindingMode.OneWay});

            SetBinding(CurrentDisplayTypeProperty,
                       new Binding("SummaryPageService.PageMetadata.PageNameOdd")
                       {Mode = BindingMode.OneWay});

            SetBinding(CurrentDisplayTypePluralProperty,
                       new Binding("SummaryPageService.PageMetadata.PageNamePlural")
                       {Mode = BindingMode.OneWay});


        }

        /// <summary>
        /// Removes the tick handler from the timer when the control is finalized.
        /// </summary>
        ~FSSummaryBaseChartView()
        {
            if (FTooltipTimer != null)
            {
                FTooltipTimer.Tick -= FTooltipTimer_Tick;
            }
        }

        /// <summary>
        /// Loads the popup style and content template from the assembly's resource dictionary. The
        /// timer is created disabled, so nothing runs until TooltipTimer is enabled.
        /// </summary>
        private void InitializeComponent()
        {
            FPopupTooltip = new Popup();
            var resourceDictionary = new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/ZenmeMex.SQLSvr.Presentation.FindSQL;component/Resources/FSSummaryResourceDictionary.xaml")
            };
            FPopupTooltip.Style = (Style)resourceDictionary["ChartPopupStyle"];
            var cc = new ContentControl
            {
                Template = (ControlTemplate)resourceDictionary["ChartPopupContentTemplate"]
            };
            FPopupTooltip.Child = cc;

            // create timer used to create the popup display
            FTooltipTimer = new DispatcherTimer();
            FTooltipTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            FTooltipTimer.Tick += FTooltipTimer_Tick;
            FTooltipTimer.IsEnabled = false;
        }

        protected object HighlightSQL
        {
            get { return FHighlightSQL; }
            set
            {
                // Only stores the value; it neither restarts the timer nor closes an open popup.
                if (FHighlightSQL != value)
                {
                    FHighlightSQL = value;
                }
            }
        }

        protected DispatcherTimer TooltipTimer
        {
            get { return FTooltipTimer; }
        }

        protected Popup PopupTooltip
        {
            get { return FPopupTooltip; }
        }

        protected bool IsTooltipListening
        {
            get { return FIsTooltipListening; }
            set
            {
                if (FIsTooltipListening != value)
                {
                    FIsTooltipListening = value;
                }
            }
        }
        public object FocusedBar
        {
            get { return GetValue(FocusedBarProperty); }
            set { SetValue(FocusedBarProperty, value); }
        }

        public IList SelectedBars
        {
            get { return (IList) GetValue(SelectedBarsProperty); }
            set { SetValue(SelectedBarsProperty, value); }
        }

        public bool IsMultiSelect
        {
            get { return (bool) GetValue(IsMultiSelectProperty); }
            set { SetValue(IsMultiSelectProperty, value); }
        }

        /// <summary>
        /// Each change of focus, selection list or multi-select mode causes a full redraw of a
        /// chart view through UpdateData.
        /// </summary>
        private static void OnSelectedObjChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != e.OldValue)
            {
                var chartView = d as FSSummaryBaseChartView;
                if (chartView != null)
                {
                    chartView.UpdateData();
                }
            }
        }
	    
	    public string DisplayStatName
        {
            get { return (string) GetValue(DisplayStatNameProperty); }
            set { SetValue(DisplayStatNameProperty, value); }
        }

        public string CurrentDisplayType
        {
            get { return (string)GetValue(CurrentDisplayTypeProperty); }
            set { SetValue(CurrentDisplayTypeProperty, value); }
        }

        public string CurrentDisplayTypePlural
        {
            get { return (string)GetValue(CurrentDisplayTypePluralProperty); }
            set { SetValue(CurrentDisplayTypePluralProperty, value); }
        }

        private void FTooltipTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // Opens nothing unless listening is on, the pointer is over the chart and there is
                // an item to describe.
                if (FIsTooltipListening && MouseOverChart() && FHighlightSQL != null)
                {
                    // A ChartTooltipDataModel is used as-is and a BaseSQL is wrapped. Anything
                    // else goes through GetSeriesPointTag first; that returns null here, so
                    // BuildTooltipObject yields null.
                    if (FHighlightSQL is ChartTooltipDataModel)
                    {
                        PopupTooltip.DataContext = FHighlightSQL;
                    }
                    else if (FHighlightSQL
                             is BaseSQL)
                    {
                        PopupTooltip.DataContext =
                            BuildTooltipObject(FHighlightSQL);
                    }
                    else
                    {
                        PopupTooltip.DataContext = BuildTooltipObject(GetSeriesPointTag(FHighlightSQL));
                    }

                    // A null DataContext, for example from a tag that is not a BaseSQL, leaves the
                    // popup closed.
                    if (FIsTooltipListening && PopupTooltip.DataContext != null)
                    {
                        // display the popup
                        PopupTooltip.IsOpen = true;
                    }
                }
            }
            finally
            {
                // Runs even if building the content throws, so each enable of the timer yields at
                // most one tick.
                FTooltipTimer.IsEnabled = false;
            }
        }

        protected void CloseChartPopup()
        {
            if (PopupTooltip.IsOpen)
            {
                PopupTooltip.IsOpen = false;
            }
        }

        #region Event Handlers

        /// <summary>
        /// Returns false here, so the popup never opens without an override.
        /// </summary>
        protected virtual bool MouseOverChart()
        {
            return false;
        }

        #endregion Event Handlers

        protected virtual object GetSeriesPointTag(object aArg)
        {
            return null;
        }

        protected virtual void UpdateData()
        {
        }

        protected void CustomDrawSeriesPoint(CustomDrawSeriesPointEventArgs e)
        {
            // In single mode a point matches when its Tag equals FocusedBar. In multi mode it
            // matches through the list's Contains. Example: with multi-select on and SelectedBars
            // [A, B], a point tagged B is drawn in FSelectedColor.
            if ((!IsMultiSelect && e.SeriesPoint.Tag.Equals(FocusedBar)) ||
                (IsMultiSelect && SelectedBars != null && SelectedBars.Contains(e.SeriesPoint.Tag)))
            {
                e.DrawOptions.Color = FSelectedColor;
            }
            else
            {
                // Unselected points of a BarSideBySideSeries2D get their series brush colour back,
                // which clears an earlier highlight. Other series types keep their default draw
                // colour.
                var lBarSeries = e.Series as BarSideBySideSeries2D;
                if (lBarSeries != null)
                {
                    e.DrawOptions.Color = lBarSeries.Brush.Color;
                }
            }
        }

        protected ChartTooltipDataModel BuildTooltipObject(object aTag)
        {
            ChartTooltipDataModel lDataModel = null;
            var lBaseSQL = aTag as BaseSQL;
            if (lBaseSQL != null)
            {
                lDataModel = new ChartTooltipDataModel();
                // A TopN above 1 picks the plural page name: TopN 5 gives the plural name, while 1
                // or 0 gives the singular one.
                lDataModel.TopNBaseSQLType = lBaseSQL.TopN > 1 ? CurrentDisplayTypePlural : CurrentDisplayType;
                lDataModel.CurrentStat = DisplayStatName;
                // SQLName is filled only when the BaseSQL is also a DBObject.
                var lItem = lBaseSQL as DBObject;
                if (lItem != null)
                {
                    lDataModel.SQLName = lItem.DisplayObjectName;
                }
                lDataModel.SQL = lBaseSQL;
			}
            // Null for anything that is not a BaseSQL.
            return lDataModel;
        }

        protected bool IsMultiCtrlKeyPressed()
        {
            // Shift and Ctrl on either side count equally as the multi-select modifier.
            return (Keyboard.IsKeyDown(Key.LeftShift)
                    || Keyboard.IsKeyDown(Key.RightShift)
                    || Keyboard.IsKeyDown(Key.LeftCtrl)
                    || Keyboard.IsKeyDown(Key.RightCtrl));
        }

        /// <summary>
        /// Builds a new list instead of changing the current one, so the assignment gives
        /// SelectedBars a new reference that flows back through the two-way binding.
        /// </summary>
        protected void HandleSelectBar(object aSelectedObj)
        {
            var lNewSelectedBars = new List<object>();

            // With a modifier held, a click toggles the item. Example: with [A, B] selected,
            // clicking B gives [A] and clicking C gives [A, B, C]. Clicking A when only [A] is
            // selected leaves [A], so the selection never empties this way.
            if (IsMultiCtrlKeyPressed())
            {
                // If SelectedBars is null while a modifier is held, the list stays empty and the
                // clicked item is not added.
                if (SelectedBars != null)
                {
                    foreach (var selectedBar in SelectedBars)
                    {
                        lNewSelectedBars.Add(selectedBar);
                    }
                    if (lNewSelectedBars.Contains(aSelectedObj))
                    {
                        if (lNewSelectedBars.Count > 1)
                        {
                            lNewSelectedBars.Remove(aSelectedObj);
                        }
                    }
                    else
                    {
                        lNewSelectedBars.Add(aSelectedObj);
                    }
                }
            }
            else
            {
                lNewSelectedBars.Add(aSelectedObj);
            }

            // Pushes the selection to SQLListViewModel.SelectedSQLs and triggers UpdateData.
            SelectedBars = lNewSelectedBars;

            // Reads the keyboard again. Only a plain click moves the focus, so a modifier-click
            // that shrinks the selection to one item keeps the previous FocusedBar.
            if (lNewSelectedBars.Count == 1 && !IsMultiCtrlKeyPressed())
            {
                FocusedBar = aSelectedObj;
            }
        }
    }
}
