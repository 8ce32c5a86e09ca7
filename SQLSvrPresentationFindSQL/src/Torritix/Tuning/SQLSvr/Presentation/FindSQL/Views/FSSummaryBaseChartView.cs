/*
 * Provides a WPF base control for summary bar charts that binds its dependency properties to paths
 * on the inherited DataContext, colors selected bars, keeps a shared selection collection in step
 * with bar clicks and shows a delayed tooltip popup. The constructor first builds the popup and a
 * disabled 100 ms timer, then sets the bindings. A subclass enables the timer through
 * TooltipTimer, and each tick opens the popup at most once before switching the timer off.
 * Subclasses supply mouse hit testing, tag lookup and refreshes by overriding the empty virtual
 * hooks. BaseSQLSelectionService must be assigned before bars are drawn or clicked, because both
 * paths read it.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

using DevExpress.Xpf.Charts;

using ZenmeMex.SQLSvr.Applications.FindSQL;
using ZenmeMex.SQLSvr.Applications.FindSQL.DataModels;
using ZenmeMex.SQLSvr.Applications.FindSQL.Interfaces;
using ZenmeMex.SQLSvr.Domain.FindSQL;
using ZenmeMex.SQLSvr.Domain.FindSQL.Models;

namespace ZenmeMex.SQLSvr.Presentation.FindSQL.Views
{
    public class FSSummaryBaseChartView: UserControl
    {
        /// <summary>
        /// Defaults to true and is bound two-way to SQLListViewModel.IsMultiSelected, so toggling
        /// multi-select on either side makes the view run UpdateData and switches how
        /// CustomDrawSeriesPoint decides which bars are selected.
        /// </summary>
        public static readonly DependencyProperty IsMultiSelectProperty =
            DependencyProperty.Register("IsMultiSelect",
            typeof(bool), typeof(FSSummaryBaseChartView),
            new UIPropertyMetadata(true, OnSelectedObjChanged));

        /// <summary>
        /// Shared change callback for IsMultiSelect; it ignores objects that are not this view type
        /// and otherwise asks the view to rebuild its data.
        /// </summary>
        private static void OnSelectedObjChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != e.OldValue)
            {
                if (d is FSSummaryBaseChartView)
                    (d as FSSummaryBaseChartView).UpdateData();
            }
        }

        public static readonly DependencyProperty DisplayStatNameProperty = 
            DependencyProperty.Register("DisplayStatName", typeof(string), typeof(FSSummaryBaseChartView),  new PropertyMetadata(null));

        public static readonly DependencyProperty CurrentDisplayTypeProperty = 
            DependencyProperty.Register("CurrentDisplayType", typeof(string), typeof(FSSummaryBaseChartView), new PropertyMetadata(null));

        public static readonly DependencyProperty CurrentDisplayTypePluralProperty =
            DependencyProperty.Register("CurrentDisplayTypePlural", typeof(string), typeof(FSSummaryBaseChartView), new PropertyMetadata(null));

        /// <summary>
        /// Starts at SourceType.None until the binding supplies a value; GetStatValueType passes it
        /// along when looking up a stat's value type.
        /// </summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(SourceType), typeof(FSSummaryBaseChartView), new PropertyMetadata(SourceType.None, null));

        /// <summary>
        /// Each new aggregation mode fires CurrentStatPropertyChanged, which lets subclasses
        /// refresh the Y axis label through UpdateAxisYLabel.
        /// </summary>
        public static readonly DependencyProperty CurrentStatProperty = 
            DependencyProperty.Register("CurrentStat", typeof(StatInfoDataModel), typeof(FSSummaryBaseChartView), new PropertyMetadata(null, CurrentStatPropertyChanged));

        /// <summary>
        /// Highlight color for bars that count as selected; CustomDrawSeriesPoint applies it in
        /// place of the series brush.
        /// </summary>
        private readonly System.Windows.Media.Color FSelectedColor = System.Windows.Media.Color.FromRgb(255, 201, 14);

        /// <summary>
        /// Defaults to 0; every change is handed to MaxValueChanged as a double so subclasses can
        /// rescale the chart.
        /// </summary>
        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(double), typeof(FSSummaryBaseChartView), new PropertyMetadata((double)0, MaxValue_PropertyChanged));

        #region Variables
        /// <summary>
        /// Object under the mouse that the tooltip timer reads; it may be a ChartTooltipDataModel,
        /// a BaseSQL, or some other object that GetSeriesPointTag maps to a tag.
        /// </summary>
        private object FHighlightSQL = null;

        private DispatcherTimer FTooltipTimer = null;
        private Popup FPopupTooltip = null;

        /// <summary>
        /// Gate for opening the popup; the tick checks it both before and after building the
        /// tooltip content.
        /// </summary>
        private bool FIsTooltipListening = false;

        private IBaseSQLSelectionService FBaseSQLSelectionService = null;
        #endregion

        #region Protected Properties

        protected object HighlightSQL
        {
            get { return FHighlightSQL; }
            set
            {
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

        #endregion

        #region Constructor/Destructor

        public FSSummaryBaseChartView()
        {
            // Creates the popup and timer before any binding is set, so both exist when bound
            // values start arriving.
            InitializeComponent();

            // Every binding path is resolved against the inherited DataContext, so these
            // properties stay at their defaults until a context that exposes these members is
            // present.
            SetBinding(IsMultiSelectProperty, new Binding("SQLListViewModel.IsMultiSelected")
            {
                Mode = BindingMode.TwoWay,
                UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
            });

            SetBinding(DisplayStatNameProperty, new Binding("SummaryPageService.AggregationMode.DisplayName")
            {
                Mode = BindingMode.OneWay
            });

            SetBinding(CurrentDisplayTypeProperty, new Binding("SummaryPageService.PageMetadata.PageNameOdd")
            {
                Mode = BindingMode.OneWay
            });

            SetBinding(CurrentDisplayTypePluralProperty, new Binding("SummaryPageService.PageMetadata.PageNamePlural")
            {
                Mode = BindingMode.OneWay
            });

            SetBinding(SourceProperty, new Binding("SummaryPageService.Source")
            {
                Mode = BindingMode.OneWay
            });

            SetBinding(CurrentStatProperty, new Binding("SummaryPageService.AggregationMode")
            {
                Mode = BindingMode.OneWay
            });

            // Binds to a MaxValue member of the DataContext itself rather than one under
            // SummaryPageService.
            SetBinding(MaxValueProperty, new Binding("MaxValue")
            {
                Mode = BindingMode.OneWay
            });
        }

        /// <summary>
        /// Detaches the tick handler from the timer when the finalizer runs.
        /// </summary>
        ~FSSummaryBaseChartView()
        {
            if (FTooltipTimer != null)
                FTooltipTimer.Tick -= new EventHandler(FTooltipTimer_Tick);
        }
        #endregion

        #region Selection Service
        public virtual IBaseSQLSelectionService BaseSQLSelectionService
        {
            get
            {
                return FBaseSQLSelectionService;
            }

            set
            {
                if (FBaseSQLSelectionService != value)
                {
                    FBaseSQLSelectionService = value;
                }
            }
        }
        #endregion Selection Service

        #region Public Properties
        public bool IsMultiSelect 
        {
            get
            {
                return (bool)GetValue(IsMultiSelectProperty);
            }
            set
            {
                SetValue(IsMultiSelectProperty, value);
            }
        }

        public string DisplayStatName
        {
            get
            {
                return (string)GetValue(DisplayStatNameProperty);
            }
            set
            {
                SetValue(DisplayStatNameProperty, value);
            }
        }

        public string CurrentDisplayType
        {
            get
            {
                return (string)GetValue(CurrentDisplayTypeProperty);
            }
            set
            {
                SetValue(CurrentDisplayTypeProperty, value);
            }
        }

        public string CurrentDisplayTypePlural
        {
            get
            {
                return (string)GetValue(CurrentDisplayTypePluralProperty);
            }
            set
            {
                SetValue(CurrentDisplayTypePluralProperty, value);
            }
        }

        public SourceType Source
        {
            get
            {
                return (SourceType)GetValue(SourceProperty);
            }
            set
            {
                SetValue(SourceProperty, value);
            }
        }

        public StatInfoDataModel CurrentStat
        {
            get
            {
                return (StatInfoDataModel)GetValue(CurrentStatProperty);
            }
            set
            {
                SetValue(CurrentStatProperty, value);
            }
        }

        public double MaxValue
        {
            get
            {
                return (double)GetValue(MaxValueProperty);
            }
            set
            {
                SetValue(MaxValueProperty, value);
            }
        }
        #endregion
        #region Private Methods/Function
        /// <summary>
        /// Loads the summary resource dictionary from its pack URI, styles the popup with
        /// ChartPopupStyle, and hosts a ContentControl templated by ChartPopupContentTemplate; that
        /// content shows whatever the tick puts into the popup's DataContext. The timer waits 100
        /// ms and starts disabled.
        /// </summary>
        private void InitializeComponent()
        {
            FPopupTooltip = new Popup();
            // apply the style
            ResourceDictionary Rd = new ResourceDictionary();
            Rd.Source = new Uri(@"pack://application:,,,/ZenmeMex.SQLSvr.Presentation.FindSQL;component/Resources/FSSummaryResourceDictionary.xaml");
            FPopupTooltip.Style = (Style)Rd[@"ChartPopupStyle"];

            ContentControl CC = new ContentControl();
            CC.Template = (ControlTemplate)Rd[@"ChartPopupContentTemplate"];
            FPopupTooltip.Child = CC;

            FTooltipTimer = new DispatcherTimer();
            FTooltipTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            FTooltipTimer.Tick += new EventHandler(FTooltipTimer_Tick);
            FTooltipTimer.IsEnabled = false;
        }

        /// <summary>
        /// Popup the tooltip
        /// </summary>
        private void FTooltipTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // IsTooltipListening is there to evaluate HitTest, which triggers the MouseEnter event, which 
                // reset the IsOpened back to TRUE, causing tooltip flashes in some unknown circumstances. 
                if (IsTooltipListening && MouseOverChart() && FHighlightSQL != null)
                {
                    // Chooses the tooltip content by the highlighted object's type: a ready
                    // ChartTooltipDataModel is used as is, a BaseSQL is wrapped by
                    // BuildTooltipObject, and any other object, such as a chart element, is first
                    // mapped to its tag by the subclass.
                    if (FHighlightSQL is ChartTooltipDataModel)
                    {
                        PopupTooltip.DataContext = FHighlightSQL;
                    }
                    else if (FHighlightSQL is BaseSQL)
                    {
                        PopupTooltip.DataContext = BuildTooltipObject(FHighlightSQL);
                    }
                    else
                    {
                        PopupTooltip.DataContext = BuildTooltipObject(GetSeriesPointTag(FHighlightSQL));
                    }

                    // BuildTooltipObject returns null for anything that is not a BaseSQL, and in
                    // that case the popup stays closed.
                    if (IsTooltipListening && PopupTooltip.DataContext != null)
                    {
                        PopupTooltip.IsOpen = true;
                    }
                }
            }
            finally
            {
                // Turning the timer off in finally gives one open attempt per enable, even when
                // building the content throws.
                FTooltipTimer.IsEnabled = false;
            }
        }

        /// <summary>
        /// Resolves how a stat's value is typed for the current Source by delegating to
        /// FindSQLCommon.
        /// </summary>
        protected StatValueType GetStatValueType(string aStatName)
        {
            StatValueType valueType = StatValueType.None;
            valueType = FindSQLCommon.GetStatValueType(aStatName, Source);
            return valueType;
        }

        protected void CloseChartPopup()
        {
            if (PopupTooltip.IsOpen)
            {
                PopupTooltip.IsOpen = false;
            }
        }

        /// <summary>
        /// Returning false here means the base tick never opens the popup; a subclass must override
        /// this with a real hit test.
        /// </summary>
        protected virtual bool MouseOverChart()
        {
            return false;
        }

        protected virtual object GetSeriesPointTag(object aArg)
        {
            return null;
        }

        protected virtual void UpdateData()
        {
        }

        /// <summary>
        /// Called from a chart's custom draw event. In single-select mode a bar is selected when
        /// its tag equals FocusBaseSQL, and in multi-select mode when the tag is in
        /// BaseSQLSelection. Any other bar on a BarSideBySideSeries2D is reset to its series brush
        /// color, and bars of other series types keep their draw options.
        /// </summary>
        protected void CustomDrawSeriesPoint(CustomDrawSeriesPointEventArgs e)
        {
            if ((!IsMultiSelect && (e.SeriesPoint.Tag).Equals(BaseSQLSelectionService.FocusBaseSQL)) ||
                (IsMultiSelect && ((ObservableCollection<object>)BaseSQLSelectionService.BaseSQLSelection != null) &&
                 ((ObservableCollection<object>)BaseSQLSelectionService.BaseSQLSelection).Contains(e.SeriesPoint.Tag)))
            {
                e.DrawOptions.Color = FSelectedColor;
            }
            else
            {
                var series = e.Series as BarSideBySideSeries2D;
                if (series != null)
                {
                    e.DrawOptions.Color = series.Brush.Color;
                }
            }
        }

        /// <summary>
        /// Returns null unless the tag is a BaseSQL. The type label is plural only when TopN is
        /// above 1, so TopN 5 uses CurrentDisplayTypePlural while TopN 1 or 0 uses
        /// CurrentDisplayType. SQLName is set only for DBObject instances.
        /// </summary>
        protected ChartTooltipDataModel BuildTooltipObject(object aTag)
        {
            ChartTooltipDataModel result = null;
            var sql = aTag as BaseSQL;
            if (sql != null)
            {
                result = new ChartTooltipDataModel();
                result.TopNBaseSQLType = sql.TopN > 1 ? CurrentDisplayTypePlural : CurrentDisplayType;

                result.CurrentStat = DisplayStatName;

                var o = sql as DBObject;
                if (o != null)
                {
                    result.SQLName = o.DisplayObjectName;
                }
                result.SQL = sql;
            }

            return result;
        }

        /// <summary>
        /// Treats either Shift or either Ctrl key as the multi-select modifier.
        /// </summary>
        protected bool IsMultiCtrlKeyPressed()
        {
            if (Keyboard.IsKeyDown(Key.LeftShift) ||
                        Keyboard.IsKeyDown(Key.RightShift) ||
                        Keyboard.IsKeyDown((Key.LeftCtrl)) ||
                        Keyboard.IsKeyDown((Key.RightCtrl)))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Builds the new selection in a scratch collection. With a modifier pressed, clicking a
        /// bar toggles it, but the last remaining item is never removed: from {A,B} clicking A
        /// gives {B}, from {A} it stays {A}, and clicking C adds it to give {A,B,C}. Without a
        /// modifier the result is just the clicked item.
        /// </summary>
        protected void HandleSelectBar(object aSelectedObj)
        {
            ObservableCollection<object> newCollection = new ObservableCollection<object>();

            if (IsMultiCtrlKeyPressed())
            {
                if ((ObservableCollection<object>)BaseSQLSelectionService.BaseSQLSelection != null)
                {
                    foreach (object obj in (ObservableCollection<object>)BaseSQLSelectionService.BaseSQLSelection)
                    {
                        newCollection.Add(obj);
                    }

                    if (newCollection.Contains(aSelectedObj))
                    {
                        if (newCollection.Count > 1)
                        {
                            newCollection.Remove(aSelectedObj);
                        }
                    }
                    else
                    {
                        newCollection.Add(aSelectedObj);
                    }
                }
            }
            else
            {
                newCollection.Add(aSelectedObj);
            }

            ((ObservableCollection<object>)BaseSQLSelectionService.BaseSQLSelection).Clear();

            // Refills the existing shared collection rather than replacing it, so anything
            // watching that instance sees the Clear and Add notifications.
            foreach (object obj in newCollection)
            {
                ((ObservableCollection<object>)BaseSQLSelectionService.BaseSQLSelection).Add(obj);
            }

            // Focus moves only on a plain click that leaves one item selected; a modified click
            // keeps the previous focus even when the result holds one item.
            if (newCollection.Count == 1 && !IsMultiCtrlKeyPressed())
            {
                BaseSQLSelectionService.FocusBaseSQL = aSelectedObj;
            }
        }

        protected virtual void UpdateAxisYLabel()
        {
        }

        /// <summary>
        /// Static change callback for CurrentStat; it runs only the Y axis label hook, with no data
        /// refresh.
        /// </summary>
        private static void CurrentStatPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FSSummaryBaseChartView)
                (d as FSSummaryBaseChartView).UpdateAxisYLabel();
        }

        /// <summary>
        /// Converts the new value through its string form, so a MaxValue of 12.5 reaches
        /// MaxValueChanged as 12.5, and a value that fails to parse is dropped without calling the
        /// hook.
        /// </summary>
        private static void MaxValue_PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FSSummaryBaseChartView)
            {
                double v;
                if (double.TryParse(e.NewValue.ToString(), out v))
                    (d as FSSummaryBaseChartView).MaxValueChanged(v);
            }
        }

        protected virtual void MaxValueChanged(double aNewValue)
        {
        }
        #endregion

    }
}
