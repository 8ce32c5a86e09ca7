/*
 * Provides the shared behaviour of the workload bar charts: subclasses supply the chart control,
 * the tooltip controller and the hooks that turn snapshot lists into points, while this class
 * builds the series, axes, selection, tooltips, options and colours around them. Each series index
 * owns a pair named by prefix and number, a total bar series and a scope bar series, which share
 * one hidden pane and secondary Y axis until ShowSeries reveals them. GetSeries and FromSeries
 * translate between goals and those indexes and must stay inverse to each other. Snapshot data
 * lives in r and FTotalData, selection is the Selected flag on those objects, and the static
 * Instances list and static colour events let colour changes reach every live chart. The X axis
 * uses custom hourly labels merged with data times, and label rotation, bar width and scrolling
 * are recomputed from the narrowest spacing between points or labels.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.Utils.Drawing;
using ZenmeMex.Common.DevExpressCtrls;
using ZenmeMex.MessageBox;
using SQLWorkloadCommon = ZenmeMex.SQLWorkload.SQLWorkloadCommon;
using SQLWorkloadString = ZenmeMex.SQLWorkload.SQLWorkloadString;
using rcSQLWorkload = ZenmeMex.SQLWorkload.Properties.Resources;

namespace ZenmeMex.SQLWorkload
{
    public partial class ucWorkloadChartBase : BaseXtraUserControl
    {
        /// <summary>
        /// Only ItemChart changes anything in this class: it alters the index mapping in GetSeries
        /// and FromSeries for the shared index slots.
        /// </summary>
        protected enum TWorkloadChartType { Normal, ItemChart, ProjectionChart }
        /// <summary>
        /// Base label spacing in pixels before DPI scaling; RotateXLabel turns labels vertical when
        /// the narrowest point or label gap is not wider than the scaled value.
        /// </summary>
        private const int Z_TimeLabelPixelWidth = 28;
        /// <summary>
        /// Series names are built as prefix plus index, for example "All3" and "Crit3"; the two
        /// prefixes do not start with each other, so StartsWith tells them apart.
        /// </summary>
        private const string Z_All = "All";
        private const string Z_Crit = "Crit";

        /// <summary>
        /// Pane background colours that YAxisScale uses to show whether the Y axis is linear or
        /// logarithmic.
        /// </summary>
        private static Color ColorScaleNormal = Color.FromArgb(224, 224, 224);
        private static Color ColorScaleLog = Color.LightYellow;
        /// <summary>
        /// Bar colours forced on scope and total points in chart_CustomDrawSeriesPoint, overriding
        /// the colour set on the series view.
        /// </summary>
        protected static Color ColorScope = Color.FromArgb(128, 160, 216);
        protected static Color ColorTotal = Color.FromKnownColor(KnownColor.Silver);
        protected static Color ColorSelect = Color.FromKnownColor(KnownColor.Blue);
        protected static Color ColorNormal = Color.FromKnownColor(KnownColor.Black);
        protected static Font FontNormal = TCommon.DefaultFont.ToSize(7);

        /// <summary>
        /// Raised by ToggleShowTotal with null sender and arguments when totals are switched on but
        /// the CPU total series has no points yet.
        /// </summary>
        public System.EventHandler OnRefreshChart;
        /// <summary>
        /// Static, so one set of persistence handlers serves every instance; without a handler the
        /// load methods fall back to White or an empty array.
        /// </summary>
        public static event SaveColorToRegHandler OnSaveColorToReg;
        public static event LoadColorFromRegHandler OnLoadColorFromReg;
        public static event SaveCustomColorToRegHandler OnSaveCustomColorToReg;
        public static event LoadCustomColorFromRegHandler OnLoadCustomColorFromReg;
        /// <summary>
        /// Raised with null sender and arguments after a chart click or the grid form changes the
        /// selection.
        /// </summary>
        public System.EventHandler OnSelectionChanged;
        /// <summary>
        /// Supplies the label content that SnapTooltip places in the hover popup.
        /// </summary>
        public OnGetToolTipHandler OnGetToolTip;
        /// <summary>
        /// Turns a goal into the field name used as the Y axis title in AddData; also forwarded to
        /// the grid form in ShowGrid.
        /// </summary>
        public OnGetFieldNameHandler OnGetFieldName;
        public delegate_GetDataType OnGetDataType;
        /// <summary>
        /// Filled by the constructor with the 24 whole hours 0 to 23; AddXTimeLabels merges these
        /// with the data times.
        /// </summary>
        private List<System.TimeSpan> DefaultAxisLabelTimespan = new List<System.TimeSpan>();
        /// <summary>
        /// Chart clicks change the selection only while this is true, as checked in
        /// chart_MouseDown.
        /// </summary>
        protected bool FHasConn = false;
        protected bool FCanShowTotal = false;
        protected bool FCanClickChart = false;
        protected bool FShowSQLCount = false;
        /// <summary>
        /// Number of series pairs that YieldSeries visits, indexes 0 to FNumOfSeries - 1; starting
        /// at 1 means SetMaxNumOfSeries creates pairs from index 1 upward.
        /// </summary>
        protected int FNumOfSeries = 1;
        /// <summary>
        /// Cleared whenever the selection changes through the chart or the grid form.
        /// </summary>
        protected object FSelectedData = null;
        /// <summary>
        /// Visibility flag per goal; every enum value starts false in the constructor, ShowSeries
        /// updates it and ShowGrid passes it to the grid form.
        /// </summary>
        protected Dictionary<CriteriaGraphData, bool> FChartShowOptionalSeries = new Dictionary<CriteriaGraphData, bool>();
        /// <summary>
        /// Goal to options check box; several goals may point at one box, and
        /// SeriesCheckEdit_CheckedChanged toggles every goal mapped to the box that changed.
        /// </summary>
        protected Dictionary<CriteriaGraphData, CheckEdit> FDictCheckEdit = new Dictionary<CriteriaGraphData, CheckEdit>();

        /// <summary>
        /// Scope snapshots shown in the chart; their Selected flags are the selection. The
        /// selection methods enumerate it directly, so ClearData or SetDataFromCriteria must run
        /// first.
        /// </summary>
        protected List<SnapshotStat> r;
        protected List<SnapshotStat> FTotalData;
        /// <summary>
        /// Every constructed control adds itself here so HandleColorChange can reach all of them.
        /// </summary>
        protected static List<ucWorkloadChartBase> Instances = new List<ucWorkloadChartBase>();

        private System.ComponentModel.IContainer components = null;
        protected DevExpressPopupContainerControl popupCtrl;
        private ucPopupLabels ucPopupLabels1;
        private DevExpressPopupContainerControl popupCtrlForOption;

        /// <summary>
        /// Direct cast, so a chart whose diagram is not an XYDiagram raises InvalidCastException
        /// here.
        /// </summary>
        protected static XYDiagram Diagram(ChartControl c)
        {
            return (XYDiagram)c.Diagram;
        }

        /// <summary>
        /// Direct cast; every series passed in, including those SetBarWidth visits, must use a bar
        /// view.
        /// </summary>
        protected static BarSeriesView View(Series s)
        {
            return (BarSeriesView)s.View;
        }

        /// <summary>
        /// The base returns null, so every member that touches FChart needs a subclass override.
        /// </summary>
        protected virtual ChartControl FChart { get { return null; } }

        protected virtual DevExpress.Utils.ToolTipController toolTipController { get { return null; } }

        protected virtual TWorkloadChartType WorkloadChartType { get { return TWorkloadChartType.Normal; } }

        /// <summary>
        /// Assumes the chart's first constant line on the X axis is the cursor line.
        /// </summary>
        protected ConstantLine LineCursor { get { return Diagram(FChart).AxisX.ConstantLines[0]; } }

        /// <summary>
        /// Series used as a style template for selected bars and kept as the last series: new pair
        /// series are inserted in front of it.
        /// </summary>
        protected Series SelectionAppearanceSeries { get { return FChart.GetSeriesByName("Selected"); } }

        public bool CanShowTotal { get { return FCanShowTotal; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanClickChart
        {
            get { return FCanClickChart; }
            // Endisable runs on every set so subclasses can refresh dependent controls.
            set
            {
                FCanClickChart = value;
                Endisable();
            }
        }

        /// <summary>
        /// Registers the instance for colour broadcasts, marks every optional series hidden and
        /// builds the 24 hourly default label times.
        /// </summary>
        public ucWorkloadChartBase()
        {
            InitializeComponent();
            Instances.Add(this);
            foreach(CriteriaGraphData x in TCommon.EnumValues<CriteriaGraphData>())
            {
                FChartShowOptionalSeries[x] = false;
            }
            for (int i=0;i<24;i++)
            {
                DefaultAxisLabelTimespan.Add(new System.TimeSpan(i, 0, 0));
            }
        }

        protected virtual CriteriaChartType ToCriteriaChartType(ChartControl aArg) { return CriteriaChartType.None; }

        /// <summary>
        /// Applies one colour change to every registered instance; colorEditPanel_ColorChanged
        /// calls it after saving the colour.
        /// </summary>
        public static void HandleColorChange(ColorArg aArg)
        {
            foreach(ucWorkloadChartBase item in Instances)
            {
                item.UpdateColor(aArg);
            }
        }

        protected virtual void UpdateColor(ColorArg aArg) { }

        protected static void SaveColorToReg(CriteriaChartColorType type, Color color)
        {
            if (OnSaveColorToReg != null)
            {
                OnSaveColorToReg(type, color);
            }
        }

        /// <summary>
        /// Returns White when no loader is attached.
        /// </summary>
        protected static Color LoadColorFromReg(CriteriaChartColorType type)
        {
            Color rtn = Color.White;
            if (OnLoadColorFromReg != null)
            {
                rtn = OnLoadColorFromReg(type);
            }
            return rtn;
        }

        protected static void SaveCustomColorToReg(CriteriaChartColorType type, string colors)
        {
            if (OnSaveCustomColorToReg != null)
            {
                OnSaveCustomColorToReg(type, colors);
            }
        }

        /// <summary>
        /// Returns an empty array when no loader is attached, which colorEditPanel_QueryPopup
        /// passes straight to the panel.
        /// </summary>
        protected static string[] LoadCustomColorFromReg(CriteriaChartColorType type)
        {
            string[] rtn = new string[0];
            if (OnLoadCustomColorFromReg != null)
            {
                rtn = OnLoadCustomColorFromReg(type);
            }
            return rtn;
        }

        /// <summary>
        /// Also the upper bound that SetClippedBarWidth applies to every computed bar width.
        /// </summary>
        protected virtual int GetDefaultBarWidth() { return 10; }

        protected virtual void AddSeriesPair(int i)
        {

        }

        /// <summary>
        /// Grows by asking the subclass for each missing pair: with FNumOfSeries 1 and value 4 it
        /// calls AddSeriesPair(1), (2) and (3) and ends at 4. A smaller value removes no series; it
        /// only lowers the count, so YieldSeries stops visiting the higher indexes.
        /// </summary>
        public void SetMaxNumOfSeries(int value)
        {
            while (FNumOfSeries < value)
            {
                AddSeriesPair(FNumOfSeries);
                ++FNumOfSeries;
            }
            FNumOfSeries = value;
        }

        /// <summary>
        /// Creates pane "Pane i" and secondary Y axis i, then the total and scope series for index
        /// i on both, so the two series overlap on one pane. The pane starts hidden until
        /// ShowSeries shows it.
        /// </summary>
        protected void AddOverlapSeriesPair(ChartControl chart, int i, ScaleType aScaleType)
        {
            XYDiagram xyDiagram = chart.Diagram as XYDiagram;

            XYDiagramPane pane = new XYDiagramPane("Pane " + i);
            xyDiagram.Panes.Add(pane);

            SecondaryAxisY axisY = new SecondaryAxisY();
            axisY.Alignment = AxisAlignment.Near;
            axisY.GridLines.Visible = true;
            axisY.Label.Font = TCommon.DefaultFont.ToSize(7);
            axisY.Name = "Secondary AxisY " + i;
            axisY.Range.ScrollingRange.SideMarginsEnabled = true;
            axisY.Range.SideMarginsEnabled = true;
            axisY.Tickmarks.MinorVisible = false;
            axisY.Title.Antialiasing = false;
            axisY.Title.Font = TCommon.DefaultFont.ToSize(7);
            // A single space with Visible set keeps a title shown before AddData writes the field
            // name into it; AdjustYScrollHeight measures this title.
            axisY.Title.Text = " ";
            axisY.Title.Visible = true;
            xyDiagram.SecondaryAxesY.Add(axisY);

            pane.EnableAxisXScrolling = DefaultBoolean.True;
            // The total series is added before the scope series, and both are inserted ahead of
            // "Selected", so scope bars draw over total bars.
            AddSideBySideBar(chart, i, Z_All, pane, axisY, aScaleType);
            AddStackedBar(chart, i, Z_Crit, pane, axisY, aScaleType);
            pane.Visible = false;
        }

        /// <summary>
        /// Creates the total series "All" + i on the given pane and axis; its grey colour is
        /// replaced at draw time by ColorTotal.
        /// </summary>
        private void AddSideBySideBar(ChartControl chart, int i, string prefix, XYDiagramPane pane, AxisYBase axisY, ScaleType aScaleType)
        {
            Series ser = new Series(prefix + i, ViewType.SideBySideStackedBar);
            SideBySideBarSeriesView paintView = new SideBySideBarSeriesView();
            paintView.Color = Color.FromArgb(192, 192, 192);
            paintView.FillStyle.FillMode = FillMode.Solid;
            //setup
            ser.ArgumentScaleType = aScaleType;
            ser.ShowInLegend = false;
            ser.View = paintView;
            paintView.Pane = pane;
            paintView.AxisY = axisY;
            //add
            int appearanceIndex = chart.Series.IndexOf(SelectionAppearanceSeries);

            if (appearanceIndex >= 0)
            {
                chart.Series.Insert(appearanceIndex, ser);
            }
            else
            {
                chart.Series.Add(ser);
            }
            // The label cast relies on the side-by-side stacked bar view producing a
            // SideBySideBarSeriesLabel.
            SideBySideBarSeriesLabel label = ser.Label as SideBySideBarSeriesLabel;
            label.LineVisible = true;
            label.Visible = false;
        }

        /// <summary>
        /// The scope series of a pair: stacked bars on the pair's pane and axis, drawn over the total bars; their
        /// colour and border come from chart_CustomDrawSeriesPoint.
        /// </summary>
        private void AddStackedBar(ChartControl chart, int i, string prefix, XYDiagramPane pane, AxisYBase axisY, ScaleType aScaleType)
        {
            Series ser = new Series(prefix + i, ViewType.StackedBar);
            StackedBarSeriesView paintView = new StackedBarSeriesView();
            ser.ArgumentScaleType = aScaleType;
            ser.ShowInLegend = false;
            ser.View = paintView;
            paintView.Pane = pane;
            paintView.AxisY = axisY;
            int appearanceIndex = chart.Series.IndexOf(SelectionAppearanceSeries);
            if (appearanceIndex >= 0)
                chart.Series.Insert(appearanceIndex, ser);
            else
                chart.Series.Add(ser);
            ser.Label.Visible = false;
        }


        /// <summary>
        /// Leaving the chart closes both popups, hides any hint and restores the default cursor.
        /// </summary>
        protected void chart_MouseLeave(object sender, EventArgs e)
        {
            popupCtrl.ClosePopupByOwnerEdit();
            popupCtrlForOption.ClosePopupByOwnerEdit();
            toolTipController.HideHint();
            SetHandCursor(false);
        }

        /// <summary>
        /// Runs per bar while painting. The tag is the SnapshotStat stored by AddData; selected
        /// scope bars copy the border colour and thickness of the "Selected" template, every other
        /// bar has its border hidden. Scope and total bars then get the shared class colours, and
        /// bars of any other series keep their view colour.
        /// </summary>
        protected void chart_CustomDrawSeriesPoint(object sender, CustomDrawSeriesPointEventArgs e)
        {
            SnapshotStat snap = e.SeriesPoint.Tag as SnapshotStat;

            BarDrawOptions barDrawOptions = e.SeriesDrawOptions as BarDrawOptions;
            if (snap != null && snap.Selected
                        && IsSeries(ChartDataType.Scope, e.Series))
            {
                RectangularBorder border = ((StackedBarSeriesView)SelectionAppearanceSeries.View).Border;
                barDrawOptions.Border.Color = border.Color;
                barDrawOptions.Border.Thickness = border.Thickness;
                barDrawOptions.Border.Visible = true;
            }
            else
            {
                barDrawOptions.Border.Visible = false;
            }

            if (IsSeries(ChartDataType.Scope, e.Series))
            {
                barDrawOptions.Color = ColorScope;
            }
            else if (IsSeries(ChartDataType.Total, e.Series))
            {
                barDrawOptions.Color = ColorTotal;
            }
        }

        /// <summary>
        /// Match by name prefix, so "Crit7" is a Scope series and "All7" a Total series.
        /// </summary>
        protected bool IsSeries(ChartDataType chartDataType, Series series)
        {
            string prefix = GetSeriesNamePrefix(chartDataType);
            return series.Name.StartsWith(prefix);
        }

        /// <summary>
        /// Stores a DateTime axis value; FindSmallestDifference and DiagramDateTimePixelDifference
        /// cast label values back to DateTime.
        /// </summary>
        private static void AddXLabel(AxisXBase aAxisX, DateTime dt)
        {
            CustomAxisLabel axisLabel = new CustomAxisLabel();
            axisLabel.AxisValue = dt;
            axisLabel.Name = dt.ToString();
            aAxisX.CustomLabels.Add(axisLabel);
        }

        /// <summary>
        /// Labels from this overload hold a string value, so they cannot sit on an axis that
        /// FindSmallestDifference or StretchXAxis also reads, as their DateTime cast would throw
        /// InvalidCastException.
        /// </summary>
        protected static void AddXLabel(AxisXBase aAxisX, string s)
        {
            CustomAxisLabel axisLabel = new CustomAxisLabel();
            axisLabel.AxisValue = s;
            axisLabel.Name = s;
            aAxisX.CustomLabels.Add(axisLabel);
        }

        /// <summary>
        /// Merges the sorted data times with the hourly defaults, dropping a default that lies
        /// within 29 minutes of a data time or of the previous label. Example for times 01:10 and
        /// 01:50: 00:00 is added, 01:00 is skipped for 01:10, 02:00 is skipped for 01:50, then
        /// 03:00 to 23:00 follow, giving 00:00, 01:10, 01:50, 03:00 and later.
        /// </summary>
        protected void AddXTimeLabels(AxisXBase aAxisX, DateTime day, List<DateTime> aTimes)
        {
            // Defaults are offsets from midnight, so the time of day in the argument is dropped.
            day = day.Date;
            System.TimeSpan threshold = new System.TimeSpan(0, 29, 0);
            int i1 = 0;
            int i2 = 0;
            if (aTimes != null)
            {
                // Sorts the caller's list in place.
                aTimes.Sort();
            }
            bool hasAdd = false;
            DateTime lastTime = DateTime.MinValue;
            while (aTimes != null && i1 < aTimes.Count && i2 < DefaultAxisLabelTimespan.Count)
            {
                DateTime defaultTime = day.Add(DefaultAxisLabelTimespan[i2]);
                // Emit the default alone only when the next data time is at least 29 minutes later
                // and the default is at least 29 minutes after the last label.
                if ((aTimes[i1] - defaultTime >= threshold) && (defaultTime - lastTime >= threshold))
                {
                    // add only default label
                    lastTime = defaultTime;
                    ++i2;
                }
                else
                {
                    // A default that is before, equal to or within 29 minutes of the data time is
                    // consumed as well. A default too close to the last label but far from the
                    // data time stays for the next pass.
                    if (aTimes[i1] - defaultTime < threshold)
                    {
                        //Exactly equal case or too close case and default time need be ignored 
                        ++i2;
                    }
                    lastTime = aTimes[i1];
                    ++i1;
                }
                // Each pass of the merge loop adds exactly one label, the default or the data time
                // chosen above.
                AddXLabel(aAxisX, lastTime);
                hasAdd = true;
            }
            // Data times left after the defaults run out are all added, without the 29 minute
            // spacing check.
            while (aTimes != null && i1 < aTimes.Count)
            {
                AddXLabel(aAxisX, aTimes[i1]);
                ++i1;
                hasAdd = true;
            }
            // Remaining defaults are added only when far enough from the last label; when nothing
            // was added yet, as with null or empty times, all 24 hours are added.
            while (i2 < DefaultAxisLabelTimespan.Count)
            {
                DateTime defaultTime = day.Add(DefaultAxisLabelTimespan[i2]);
                if (!hasAdd || (defaultTime - lastTime >= threshold))
                {
                    lastTime = defaultTime;
                    AddXLabel(aAxisX, lastTime);
                    hasAdd = true;
                }
                ++i2;
            }
        }

        protected static void ClearXLabel(AxisXBase aAxisX)
        {
            aAxisX.CustomLabels.Clear();
        }

        /// <summary>
        /// Batches the update so the axis is rebuilt once with the 24 hourly labels only.
        /// </summary>
        protected void ResetXTimeLabels(AxisXBase aAxisX, DateTime day)
        {
            aAxisX.CustomLabels.BeginUpdate();
            aAxisX.CustomLabels.Clear();
            AddXTimeLabels(aAxisX, day, null);
            aAxisX.CustomLabels.EndUpdate();
        }

        protected void ClearPoint(Series ser)
        {
            ser.Points.Clear();
        }

        /// <summary>
        /// Linear search returning the first snapshot with an equal ID, or null when none matches.
        /// </summary>
        protected SnapshotStat FindData(List<SnapshotStat> aSnaps, string aID)
        {
            foreach (SnapshotStat item in aSnaps)
            {
                if (item.ID == aID)
                {
                    return item;
                }
            }
            return null;
        }

        public void ClearData()
        {
            r = new List<SnapshotStat>();
            FTotalData = new List<SnapshotStat>();
        }

        /// <summary>
        /// Every snapshot in r whose ID appears in Selection becomes selected and every other one
        /// is cleared, so this replaces the selection rather than adding to it. Cost is r.Count
        /// times Selection.Count comparisons.
        /// </summary>
        public void SetSelectedData(List<SnapshotStat> Selection)
        {
            foreach (SnapshotStat snap in r)
            {
                SnapshotStat snapWithSel = FindData(Selection, snap.ID);
                snap.Selected = snapWithSel != null;
            }
        }

        public void UnSelectedAllSnaps()
        {
            foreach (SnapshotStat snap in r)
            {
                if (snap.Selected)
                {
                    snap.Selected = false;
                }
            }
        }

        /// <summary>
        /// Returns a new list holding the same snapshot objects, in the order of r.
        /// </summary>
        public List<SnapshotStat> GetSelectedData()
        {
            List<SnapshotStat> rtn = new List<SnapshotStat>();
            List<SnapshotStat> colSelected = r;
            foreach (SnapshotStat snap in colSelected)
            {
                if (snap.Selected)
                {
                    rtn.Add(snap);
                }
            }
            return rtn;
        }

        public bool HasData()
        {
            return r.Count > 0;
        }

        public bool HasSelectedData()
        {
            foreach (SnapshotStat snap in r)
            {
                if (snap.Selected)
                {
                    return true;
                }
            }
            return false;
        }

        public void SetHasConnection(bool aHasConn)
        {
            FHasConn = aHasConn;
        }

        protected void SetHandCursor(bool aShow)
        {
            if (aShow)
            {
                if (Cursor != Cursors.Hand)
                {
                    Cursor = Cursors.Hand;
                }
            }
            else
            {
                if (Cursor == Cursors.Hand)
                {
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Sets the flag, shows or hides every total series, and when showing, asks the host
        /// through OnRefreshChart to reload if the CPU total series, used as a sample, has no
        /// points.
        /// </summary>
        public void ToggleShowTotal(bool b)
        {
            FCanShowTotal = b;
            ShowHideTotal();
            if(FCanShowTotal)
            {
                if(!HasRealChartTotalPoint())
                {
                    if(OnRefreshChart != null)
                    {
                        OnRefreshChart(null, null);
                    }
                }
            }
        }

        protected void ShowHideTotal()
        {
            foreach (Series s in YieldSeries(FChart, ChartDataType.Total))
            {
                s.Visible = FCanShowTotal;
            }
        }

        /// <summary>
        /// The chained assignment sets the scope pane, the total pane and the stored flag to the
        /// same value; AddOverlapSeriesPair puts both series on one pane. The chart height is then
        /// recalculated for the new number of visible panes.
        /// </summary>
        public virtual void ShowSeries(CriteriaGraphData goal, bool b)
        {
            FChartShowOptionalSeries[goal] = View(GetSeries(ChartDataType.Scope, goal)).Pane.Visible = View(GetSeries(ChartDataType.Total, goal)).Pane.Visible = b;
            AdjustYScrollHeight();
        }

        /// <summary>
        /// Lazily looks each series up by prefix and index, so it reflects the chart at enumeration
        /// time.
        /// </summary>
        protected IEnumerable<Series> YieldSeries(ChartControl aChart, ChartDataType type)
        {
            string prefix = GetSeriesNamePrefix(type);
            for (int i = 0; i < FNumOfSeries; i++)
            {
                yield return aChart.GetSeriesByName(prefix + i);
            }
        }

        /// <summary>
        /// Any type other than Total and Scope falls back to the total prefix.
        /// </summary>
        protected string GetSeriesNamePrefix(ChartDataType type)
        {
            switch (type)
            {
                case ChartDataType.Total:
                    return Z_All;
                case ChartDataType.Scope:
                    return Z_Crit;
                default:
                    return Z_All;
            }
        }

        /// <summary>
        /// Returns None for names with neither prefix, such as "Selected".
        /// </summary>
        protected ChartDataType FromSeriesPrefix(string s)
        {
            if (s.StartsWith(Z_Crit))
            {
                return ChartDataType.Scope;
            }
            else if (s.StartsWith(Z_All))
            {
                return ChartDataType.Total;
            }
            return ChartDataType.None;
        }

        /// <summary>
        /// Maps a goal to its series index. The mapping differs by database type and, for some
        /// goals, by chart type. It must stay consistent with FromSeries. Several goals share an
        /// index: Time and Balance share 0, and Writes, Cost and Total_Physical_Reads share 3. On
        /// SQL Server Writes shares 10 with DirectWrites, and an ItemChart maps NumMerge to 9, the same index as DiskReads.
        /// </summary>
        protected virtual Series GetSeries(ChartDataType type, CriteriaGraphData goal)
        {
            // Beyond the shared indexes listed above, NumSQL uses index 5 on an ItemChart, shared
            // with NumSelect, and 4 otherwise, shared with Total_Logical_Writes.
            string prefix = GetSeriesNamePrefix(type);
            // Balance, Physical_Io_Reads and Physical_Io_Writes have no case in this SQL Server
            // branch, so on SQL Server they reach the assert below and return null.
            if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
            {
                switch (goal)
                {
                    case CriteriaGraphData.Time:

                        return FChart.GetSeriesByName(prefix + "0");
                    case CriteriaGraphData.CPU:

                        return FChart.GetSeriesByName(prefix + "1");
                    case CriteriaGraphData.IO:

                        return FChart.GetSeriesByName(prefix + "2");
                    case CriteriaGraphData.Cost:
                    case CriteriaGraphData.Total_Physical_Reads:
                        return FChart.GetSeriesByName(prefix + "3");
                    case CriteriaGraphData.Total_Logical_Writes:
                        return FChart.GetSeriesByName(prefix + "4");
                    case CriteriaGraphData.NumSQL:
                        return FChart.GetSeriesByName(prefix + (WorkloadChartType == TWorkloadChartType.ItemChart ? "5" : "4"));
                    case CriteriaGraphData.NumSelect:

                        return FChart.GetSeriesByName(prefix + "5");
                    case CriteriaGraphData.NumInsert:
                        return FChart.GetSeriesByName(prefix + "6");
                    case CriteriaGraphData.NumUpdate:
                        return FChart.GetSeriesByName(prefix + "7");
                    case CriteriaGraphData.NumDelete:
                        return FChart.GetSeriesByName(prefix + "8");
                    case CriteriaGraphData.DiskReads:
                        return FChart.GetSeriesByName(prefix + "9");
                    case CriteriaGraphData.DirectWrites:
                    case CriteriaGraphData.Writes:
                        return FChart.GetSeriesByName(prefix + "10");
                    case CriteriaGraphData.NumMerge:
                        return FChart.GetSeriesByName(prefix + (WorkloadChartType == TWorkloadChartType.ItemChart ? "9" : "11"));
                }
            }
            else
            {
                switch (goal)
                {
                    case CriteriaGraphData.Time:

                        return FChart.GetSeriesByName(prefix + "0");
                    case CriteriaGraphData.Balance:

                        return FChart.GetSeriesByName(prefix + "0");
                    case CriteriaGraphData.CPU:

                        return FChart.GetSeriesByName(prefix + "1");
                    case CriteriaGraphData.IO:

                        return FChart.GetSeriesByName(prefix + "2");
                    case CriteriaGraphData.Writes:
                    case CriteriaGraphData.Cost:
                        return FChart.GetSeriesByName(prefix + "3");
                    case CriteriaGraphData.Total_Physical_Reads:
                        return FChart.GetSeriesByName(prefix + "3");
                    case CriteriaGraphData.Total_Logical_Writes:
                        return FChart.GetSeriesByName(prefix + "4");
                    case CriteriaGraphData.NumSQL:
                        return FChart.GetSeriesByName(prefix + (WorkloadChartType == TWorkloadChartType.ItemChart ? "5" : "4"));
                    case CriteriaGraphData.NumSelect:
                        return FChart.GetSeriesByName(prefix + "5");
                    case CriteriaGraphData.NumInsert:
                        return FChart.GetSeriesByName(prefix + "6");
                    case CriteriaGraphData.NumUpdate:
                        return FChart.GetSeriesByName(prefix + "7");
                    case CriteriaGraphData.NumDelete:
                        return FChart.GetSeriesByName(prefix + "8");
                    case CriteriaGraphData.DiskReads:
                    case CriteriaGraphData.Physical_Io_Reads:
                        return FChart.GetSeriesByName(prefix + "9");
                    case CriteriaGraphData.DirectWrites:
                    case CriteriaGraphData.Physical_Io_Writes:
                        return FChart.GetSeriesByName(prefix + "10");
                    case CriteriaGraphData.NumMerge:
                        return FChart.GetSeriesByName(prefix + "11");
                }
            }
            // A goal with no index lands here; in release builds the null result is skipped by
            // AddData.
            Debug.Assert(false);

            return null;
        }

        /// <summary>
        /// Reverses GetSeries from the series name: the prefix gives the type and the trailing
        /// number the goal. For "Selected" the type is None, the default prefix "All" leaves
        /// "ected", parsing fails and the goal stays None. Where several goals share an index only
        /// one comes back, for example index 3 gives Cost on SQL Server, Writes elsewhere and
        /// Total_Physical_Reads on an ItemChart.
        /// </summary>
        protected virtual void FromSeries(Series ser, out ChartDataType type, out CriteriaGraphData cgd)
        {
            cgd = CriteriaGraphData.None;
            type = FromSeriesPrefix(ser.Name);
            string prefix = GetSeriesNamePrefix(type);
            int i;
            // Numbers outside 0 to 11 fall through every case and leave the goal as None.
            if (int.TryParse(ser.Name.Substring(prefix.Length), out i))
            {
                if (TCommon.DatabaseType == TDatabaseType.SQL_Server)
                {
                    switch (i)
                    {
                        case 0:
                            cgd = CriteriaGraphData.Time;
                            break;
                        case 1:
                            cgd = CriteriaGraphData.CPU;
                            break;
                        case 2:
                            cgd = CriteriaGraphData.IO;
                            break;
                        case 3:
                            cgd = WorkloadChartType == TWorkloadChartType.ItemChart ? CriteriaGraphData.Total_Physical_Reads : CriteriaGraphData.Cost;
                            break;
                        case 4:
                            cgd = WorkloadChartType == TWorkloadChartType.ItemChart ? CriteriaGraphData.Total_Logical_Writes : CriteriaGraphData.NumSQL;
                            break;
                        case 5:
                            cgd = WorkloadChartType == TWorkloadChartType.ItemChart ? CriteriaGraphData.NumSQL : CriteriaGraphData.NumSelect;
                            break;
                        case 6:
                            cgd = CriteriaGraphData.NumInsert;
                            break;
                        case 7:
                            cgd = CriteriaGraphData.NumUpdate;
                            break;
                        case 8:
                            cgd = CriteriaGraphData.NumDelete;
                            break;
                        case 9:
                            cgd = CriteriaGraphData.DiskReads;
                            break;
                        case 10:
                            cgd = CriteriaGraphData.DirectWrites;
                            break;
                        case 11:
                            cgd = CriteriaGraphData.NumMerge;
                            break;
                    }
                }
                else
                {
                    switch (i)
                    {
                        case 0:
                            cgd = CriteriaGraphData.Time;
                            break;
                        case 1:
                            cgd = CriteriaGraphData.CPU;
                            break;
                        case 2:
                            cgd = CriteriaGraphData.IO;
                            break;
                        case 3:
                            cgd = WorkloadChartType == TWorkloadChartType.ItemChart ? CriteriaGraphData.Total_Physical_Reads : CriteriaGraphData.Writes;
                            break;
                        case 4:
                            cgd = WorkloadChartType == TWorkloadChartType.ItemChart ? CriteriaGraphData.Total_Logical_Writes : CriteriaGraphData.NumSQL;
                            break;
                        case 5:
                            cgd = WorkloadChartType == TWorkloadChartType.ItemChart ? CriteriaGraphData.NumSQL : CriteriaGraphData.NumSelect;
                            break;
                        case 6:
                            cgd = CriteriaGraphData.NumInsert;
                            break;
                        case 7:
                            cgd = CriteriaGraphData.NumUpdate;
                            break;
                        case 8:
                            cgd = CriteriaGraphData.NumDelete;
                            break;
                        case 9:
                            // On this branch index 9 and 10 map back to the Physical_Io goals, not
                            // to DiskReads or DirectWrites, although GetSeries sends both to the
                            // same index.
                            cgd = CriteriaGraphData.Physical_Io_Reads;
                            break;
                        case 10:
                            cgd = CriteriaGraphData.Physical_Io_Writes;
                            break;
                        case 11:
                            cgd = CriteriaGraphData.NumMerge;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Tints the default pane and every added pane so the scale mode is visible, then applies
        /// the same logarithmic setting and base to the primary and every secondary Y axis.
        /// </summary>
        protected static void YAxisScale(ChartControl chart, int logbase, bool log)
        {
            Color c = log ? ColorScaleLog : ColorScaleNormal;
            ((XYDiagram2D)Diagram(chart)).DefaultPane.BackColor = c;

            foreach (XYDiagramPane pane in ((XYDiagram2D)Diagram(chart)).Panes)
            {
                pane.BackColor = c;
            }

            Diagram(chart).AxisY.Logarithmic = log;
            Diagram(chart).AxisY.LogarithmicBase = logbase;

            foreach (AxisYBase axisY in Diagram(chart).SecondaryAxesY)
            {
                axisY.Logarithmic = log;
                axisY.LogarithmicBase = logbase;
            }
        }

        /// <summary>
        /// Applies to every series in the chart, including the "Selected" template.
        /// </summary>
        protected virtual void SetBarWidth(ChartControl c, double w)
        {
            foreach (Series s in c.Series)
            {
                View(s).BarWidth = w;
            }
        }

        virtual protected int GetHeaderWidth()
        {
            return 20;
        }

        /// <summary>
        /// Sizes the chart for the visible panes. Each visible pane contributes how far its Y axis
        /// title is wider than 20 pixels, between two header widths. Example with titles 50 and 30
        /// pixels wide: list 20, 30, 10, 20, widest adjacent value 25, expected height 2 * (25 + 8)
        /// + 100 = 166. A smaller allowed height docks the chart to the top at 166 pixels, a larger
        /// one fills, and equal heights leave the layout as it is.
        /// </summary>
        protected void AdjustYScrollHeight()
        {
            int ShowOfSeries = 0;
            List<double> ints = new List<double>();
            ints.Add(GetHeaderWidth());
            foreach (Series s in YieldSeries(FChart, ChartDataType.Scope))
            {
                BarSeriesView bv = View(s);
                if (bv != null && bv.Pane != null && bv.Pane.Visible)
                {
                    ++ShowOfSeries;
                    AxisTitle axisTitle = View(s).AxisY.Title;
                    ints.Add(Math.Max(20.0f, TCommon.MeasureString(axisTitle.Text, axisTitle.Font).Width) - 20.0f);
                }
            }
            ints.Add(GetHeaderWidth());

            int maxWidth = GetWidestAdjacentWidth(ints);
            int expected = ShowOfSeries * (maxWidth + 8) + 100;
            if (GetStatChartAllowedHeight() < expected)
            {
                FChart.Dock = DockStyle.Top;
                FChart.Height = expected;
            }
            else if (GetStatChartAllowedHeight() > expected)
            {
                FChart.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// The base returns 0, which is below any expected height, so without an override
        /// AdjustYScrollHeight always docks the chart to the top with a fixed height.
        /// </summary>
        protected virtual int GetStatChartAllowedHeight()
        {
            return 0;
        }

        /// <summary>
        /// Largest of the first value, the last value and the average of each neighbouring pair,
        /// rounded up. For 20, 30, 10, 20 the averages are 25, 20 and 15, so the result is 25; an
        /// empty list gives 0.
        /// </summary>
        protected int GetWidestAdjacentWidth(IList<double> ints)
        {
            if (ints.Count > 0)
            {
                //find out the biggest interval between the padding characters.
                double MaxWidth = 0.0;
                MaxWidth = ints[0];
                for (int i = 0; i <= ints.Count - 2; i++)
                {
                    double x = (ints[i] + ints[i + 1]) / 2.0;
                    if (x > MaxWidth)
                    {
                        MaxWidth = x;
                    }
                }

                double y = ints[ints.Count - 1];
                if (y > MaxWidth)
                {
                    MaxWidth = y;
                }

                return (int)Math.Ceiling(MaxWidth);
            }
            return 0;
        }

        /// <summary>
        /// Null-safe: a missing series counts as having no points.
        /// </summary>
        protected static bool HasRealChartPoint(Series s)
        {
            return s != null && s.Points.Count > 0;
        }
        public bool HasRealChartScopePoint()
        {
            return HasRealChartPoint(GetOneOfTheScopeSeries());
        }
        protected bool HasRealChartTotalPoint()
        {
            return HasRealChartPoint(GetOneOfTheTotalSeries());
        }

        protected bool HasSourceConnection()
        {
            return FHasConn;
        }
        /// <summary>
        /// The CPU series stands in for all total series when checking whether totals are loaded.
        /// </summary>
        protected Series GetOneOfTheTotalSeries()
        {
            return GetSeries(ChartDataType.Total, CriteriaGraphData.CPU);
        }
        protected Series GetOneOfTheScopeSeries()
        {
            return GetSeries(ChartDataType.Scope, CriteriaGraphData.CPU);
        }

        /// <summary>
        /// A null list becomes an empty one. The list is stored by reference, so later Selected
        /// changes act on the caller's snapshot objects; this overload leaves FTotalData as it was.
        /// The subclass then redraws through DataSelectionToChart.
        /// </summary>
        public void SetDataFromCriteria(List<SnapshotStat> aSnaps)
        {
            aSnaps = aSnaps ?? new List<SnapshotStat>();
            r = aSnaps;

            DataSelectionToChart();
        }

        /// <summary>
        /// Same as the single list overload, and also replaces the total data, with null again
        /// becoming an empty list.
        /// </summary>
        public void SetDataFromCriteria(List<SnapshotStat> aSnaps, List<SnapshotStat> aTotalSnaps)
        {
            aSnaps = aSnaps ?? new List<SnapshotStat>();
            aTotalSnaps = aTotalSnaps ?? new List<SnapshotStat>();
            r = aSnaps;
            FTotalData = aTotalSnaps;

            DataSelectionToChart();
        }

        virtual protected void DataSelectionToChart() { }

        virtual protected object FindDataByHitInfo(ChartControl aChart, Point p, out ChartHitInfo hitInfo)
        {
            hitInfo = null;
            return null;
        }

        virtual protected void SetConstantLineToPoint(MouseEventArgs e, ChartHitInfo hitInfo)
        {
        }

        virtual protected void DataSelectionFromChart(object aSnap) { }

        virtual protected void frm_FocusChanged(SnapshotStat snap) { }

        virtual protected void frm_HitSnapSelectColumn(SnapshotStat snap) { }

        /// <summary>
        /// Runs when the grid form reports a selection change: redraws from the snapshot flags,
        /// clears FSelectedData and notifies listeners.
        /// </summary>
        protected void frm_SelectionChanged(object sender, System.EventArgs e)
        {
            DataSelectionToChart();
            FSelectedData = null;
            if (OnSelectionChanged != null)
            {
                OnSelectionChanged(null, null);
            }
        }

        /// <summary>
        /// Shows the popup 5 pixels right of and below the mouse, pulled left when it would pass
        /// the chart's right edge. A null snapshot or one without statistics closes the popup and
        /// hides the hint instead.
        /// </summary>
        protected void SnapTooltip(SnapshotStat snap, bool aFromStat)
        {
            if (snap != null && snap.Stat != null)
            {
                ucPopupLabels1.Populate(OnGetToolTip(snap, aFromStat));
                popupCtrl.PopupFormSize = new Size(ucPopupLabels1.Size.Width + 10, ucPopupLabels1.Size.Height + 10);
                Point p = PointToClient(Control.MousePosition);
                int offset = 5;
                p.Offset(offset, offset);
                if (p.X + popupCtrl.Size.Width > FChart.Right)
                {
                    p = new Point(FChart.Right - popupCtrl.Size.Width, p.Y);
                }
                popupCtrl.Show(p);
            }
            else
            {
                popupCtrl.ClosePopupByOwnerEdit();
                toolTipController.HideHint();
            }
        }

        protected virtual Series GetOneOfTheSeries(ChartControl chart)
        {
            return null;
        }

        protected void chartSelectable_MouseDown(object sender, MouseEventArgs e)
        {
            chart_MouseDown(sender, e, true);
        }

        protected void chartNonSelectable_MouseDown(object sender, MouseEventArgs e)
        {
            chart_MouseDown(sender, e, false);
        }

        /// <summary>
        /// The hit test always runs; the selection changes only when selection is allowed, a
        /// connection exists, clicks are enabled and a data item was hit. With the base
        /// FindDataByHitInfo nothing is ever hit.
        /// </summary>
        protected void chart_MouseDown(object sender, MouseEventArgs e, bool allowSelection)
        {
            ChartControl chart = sender as ChartControl;
            ChartHitInfo hitInfo;
            object snap = FindDataByHitInfo(chart, e.Location, out hitInfo);
            if (allowSelection && HasSourceConnection() && CanClickChart && snap != null)
            {
                DataSelectionFromChart(snap);
                FSelectedData = null;
                if (OnSelectionChanged != null)
                {
                    OnSelectionChanged(null, null);
                }
            }
        }

        protected virtual frmSnapshotStat GetSnapshotStatForm()
        {
            return new frmSnapshotStat();
        }

        protected virtual void UpdateSelecledSnapshots(List<SnapshotStat> aDataSource)
        {
        }

        protected virtual List<SnapshotStat> GetFormSnapshots()
        {
            return r;
        }

        /// <summary>
        /// Opens the snapshot grid as a modal dialog. Handlers are attached before Init and
        /// detached after the dialog closes; detaching with new delegate instances works because
        /// delegates compare equal by target and method. The form's final data source goes to
        /// UpdateSelecledSnapshots before the form is disposed.
        /// </summary>
        protected void ShowGrid(bool forTimeslot, bool aShowSQLCount)
        {
            using (frmSnapshotStat frm = GetSnapshotStatForm())
            {
                frm.OnGetFieldName += OnGetFieldName;
                frm.OnGetDataType += OnGetDataType;
                frm.SnapFocusChanged += new frmSnapshotStat.SnapFocusChangedHandler(frm_FocusChanged);
                frm.SelectionChanged += new System.EventHandler(frm_SelectionChanged);
                frm.OnHitSnapSelectColumn += new frmSnapshotStat.SnapFocusChangedHandler(frm_HitSnapSelectColumn);
                frm.Init(GetFormSnapshots(), forTimeslot, CanClickChart, aShowSQLCount, FChartShowOptionalSeries);
                frm.Icon = TCommon.GetProductIcon();
                frm.ColumnCaption();
                frm.ShowDialog(this);
                frm.SelectionChanged -= new System.EventHandler(frm_SelectionChanged);
                frm.SnapFocusChanged -= new frmSnapshotStat.SnapFocusChangedHandler(frm_FocusChanged);
                frm.OnGetFieldName -= OnGetFieldName;
                frm.OnGetDataType -= OnGetDataType;
                frm.OnHitSnapSelectColumn -= new frmSnapshotStat.SnapFocusChangedHandler(frm_HitSnapSelectColumn);
                UpdateSelecledSnapshots(frm.DataSource);
            }
        }

        /// <summary>
        /// Adds one point per statistic of the snapshot to the series its goal maps to, skipping
        /// goals without a series; the snapshot becomes each point's tag for custom drawing.
        /// </summary>
        protected void AddData(ChartDataType type, SnapshotStat snap, object arg, bool isPercent)
        {
            if (snap.Stat != null)
            {
                foreach (KeyValuePair<CriteriaGraphData, double> item in snap.Stat)
                {
                    Series ser = GetSeries(type, item.Key);
                    if (ser != null)
                    {
                        AddData(ser, item.Value, arg, snap, OnGetFieldName(item.Key), isPercent);
                    }
                }
            }
        }

        /// <summary>
        /// Values equal to DEFAULT_NUMBER are left out, so that series gets no point for the
        /// argument. Each added point also rewrites the series' Y axis title with the field name
        /// and, for percentages, the percent suffix.
        /// </summary>
        protected static void AddData(Series ser, double value, object arg, object tag, string text, bool isPercent)
        {
            if (value != SQLWorkloadCommon.DEFAULT_NUMBER)
            {
                SeriesPoint point = new SeriesPoint(arg, new object[] { value });
                View(ser).AxisY.Title.Text = text + (isPercent ? rcSQLWorkload.WrklodChtBasePercentData : string.Empty);
                point.Tag = tag;
                ser.Points.Add(point);
            }
        }

        /// <summary>
        /// Flips the stored flag instead of reading the sender's checked state.
        /// </summary>
        protected void checkEditShowTotal_CheckedChanged(object sender, EventArgs e)
        {
            ToggleShowTotal(!FCanShowTotal);
        }

        /// <summary>
        /// Removes entries whose ID is null, empty or whitespace, advancing only past kept entries
        /// so runs of blanks are all removed: "a", " ", null, "b" becomes "a", "b".
        /// </summary>
        public static void TrimEmptySnap(List<SnapshotStat> rtn)
        {
            int i = 0;
            while (i < rtn.Count)
            {
                if (string.IsNullOrEmpty((rtn[i].ID ?? "").Trim()))
                {
                    rtn.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Returns null when no check box is registered for the goal.
        /// </summary>
        protected CheckEdit GetSeriesCheckEdit(CriteriaGraphData cgd)
        {
            CheckEdit cg;
            FDictCheckEdit.TryGetValue(cgd, out cg);
            return cg;
        }

        /// <summary>
        /// Creates a check box named and tab-ordered by the parent's current control count, adds it
        /// to the parent and registers it for every goal in the argument, so toggling it toggles
        /// all of them.
        /// </summary>
        protected void NewSeriesCheckEdit(CriteriaGraphDataCheckEditArg arg)
        {
            CheckEdit cb = new CheckEdit();
            cb.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            cb.Checked = arg.Checked;
            cb.Margin = new Padding(0, 1, 0, 1);
            cb.Name = "ce" + arg.Parent.Controls.Count;
            cb.Properties.AutoWidth = true;
            cb.Properties.Caption = arg.Caption;
            cb.Size = cb.CalcBestSize();
            cb.TabIndex = ((arg.Parent.Controls.Count));
            cb.CheckedChanged += new EventHandler(SeriesCheckEdit_CheckedChanged);
            arg.Parent.Controls.Add(cb);
            arg.Parent.Controls.SetChildIndex(cb, arg.Parent.Controls.Count);

            foreach (CriteriaGraphData cg in arg.CriteriaGraphDatas)
            {
                FDictCheckEdit[cg] = cb;
            }
        }

        /// <summary>
        /// Routes the per-statement-type counts to the NumSQL check box so that one box shows or
        /// hides them together; the indexer throws KeyNotFoundException if NumSQL has no box yet.
        /// </summary>
        protected void AddSQLTypeCriteriaGraphData()
        {
            CheckEdit cge = FDictCheckEdit[CriteriaGraphData.NumSQL];
            FDictCheckEdit[CriteriaGraphData.NumDelete] = cge;
            FDictCheckEdit[CriteriaGraphData.NumUpdate] = cge;
            FDictCheckEdit[CriteriaGraphData.NumSelect] = cge;
            FDictCheckEdit[CriteriaGraphData.NumInsert] = cge;
            FDictCheckEdit[CriteriaGraphData.NumMerge] = cge;
        }

        /// <summary>
        /// Points the per-statement-type counts at one new check box that is never added to a
        /// parent, so the NumSQL box no longer toggles them.
        /// </summary>
        protected void RemoveSQLTypeCriteriaGrapData()
        {
            CheckEdit cge = new CheckEdit();
            FDictCheckEdit[CriteriaGraphData.NumDelete] = cge;
            FDictCheckEdit[CriteriaGraphData.NumUpdate] = cge;
            FDictCheckEdit[CriteriaGraphData.NumSelect] = cge;
            FDictCheckEdit[CriteriaGraphData.NumInsert] = cge;
            FDictCheckEdit[CriteriaGraphData.NumMerge] = cge;
        }

        /// <summary>
        /// Inverts the flag of every goal mapped to the changed box rather than copying cb.Checked,
        /// so the two stay in step only while they start in step. Goals that share a pane each call
        /// ShowSeries, and the last call decides that pane's visibility.
        /// </summary>
        protected void SeriesCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            CheckEdit cb = sender as CheckEdit;
            if (cb != null)
            {
                foreach (KeyValuePair<CriteriaGraphData, CheckEdit> item in FDictCheckEdit)
                {
                    if (item.Value == cb)
                    {
                        ShowSeries(item.Key, !FChartShowOptionalSeries[item.Key]);
                    }
                }
                Endisable();
            }
        }

        //called when check box check status change
        public virtual void Endisable()
        {

        }

        /// <summary>
        /// Only the hand cursors the chart would show are overridden: the hand appears only over
        /// data while clicks are allowed, otherwise the default cursor is used.
        /// </summary>
        protected void chart_QueryCursor(object sender, QueryCursorEventArgs e)
        {
            if (e.CursorType == CursorType.HandDrag || e.CursorType == CursorType.Hand)
            {
                ChartControl chart = sender as ChartControl;
                e.Cursor = Cursors.Default;
                ChartHitInfo hitInfo;
                object snap = FindDataByHitInfo(chart, chart.PointToClient(Control.MousePosition), out hitInfo);
                if (CanClickChart && snap != null)
                {
                    Cursor = e.Cursor = Cursors.Hand;
                }
                else
                {
                    if (Cursor == Cursors.Hand)
                    {
                        Cursor = e.Cursor = Cursors.Default;
                    }
                }
            }
        }

        /// <summary>
        /// Fits the popup to its content and opens it to the left of the link, offset by the popup
        /// width less 2 pixels, converting the screen point to this control's coordinates.
        /// </summary>
        private void hypChartOptions_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            popupCtrlForOption.PopupFormSize = popupCtrlForOption.ClientSize;
            Point p = ((DevExpressHyperLinkEdit)sender).PointToScreen(((DevExpressHyperLinkEdit)sender).Location);
            p.Offset(this.popupCtrlForOption.Size.Width * -1 + 2, 2);
            this.popupCtrlForOption.Show(this.PointToClient(p));
            e.Handled = true;
        }

        /// <summary>
        /// Lazy enumeration over the live dictionary, so changing FDictCheckEdit while a caller is
        /// still enumerating raises InvalidOperationException.
        /// </summary>
        protected IEnumerable<KeyValuePair<CriteriaGraphData, CheckEdit>> DictCheckEditList()
        {
            foreach (var item in FDictCheckEdit)
            {
                yield return item;
            }
        }

        /// <summary>
        /// Moves every control of the original panel into a new top-down panel inside the options
        /// popup, then leaves a single hyperlink in the original panel that opens the popup.
        /// </summary>
        protected void TransformChartOptionToPopup(FlowLayoutPanel originalflp)
        {
            FlowLayoutPanel flp = new FlowLayoutPanel();
            flp.AutoSize = true;
            flp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            flp.BackColor = System.Drawing.Color.Transparent;
            flp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            flp.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            flp.Location = new System.Drawing.Point(0, 0);
            flp.Padding = new System.Windows.Forms.Padding(3, 3, 3, 10);

            // Adding a control to the new panel removes it from the old one, which ends the loop;
            // taking the last control each time reverses the order, so A, B, C arrive as C, B, A.
            while (originalflp.Controls.Count > 0)
            {
                Control c = originalflp.Controls[originalflp.Controls.Count - 1];

                CheckEdit checkEdit = c as CheckEdit;
                if (checkEdit != null)
                {
                    checkEdit.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Top;
                    checkEdit.Margin = new System.Windows.Forms.Padding(15, 1, 0, 1);
                }
                flp.Controls.Add(c);
            }
            popupCtrlForOption.Controls.Add(flp);
            // Popup size follows the auto-sized panel plus 5 pixels each way.
            this.popupCtrlForOption.PopupFormSize = new System.Drawing.Size(flp.Size.Width + 5, flp.Size.Height + 5);

            DevExpressHyperLinkEdit hypChartOptions = new DevExpressHyperLinkEdit();
            hypChartOptions.AutoSize = true;
            hypChartOptions.BackColor = System.Drawing.Color.Transparent;
            hypChartOptions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            hypChartOptions.Cursor = Cursors.Hand;
            hypChartOptions.ForeColor = Color.Blue;
            hypChartOptions.FontLineStyle = TFontLineStyle.Underline;
            hypChartOptions.Properties.Appearance.Font = hypChartOptions.Properties.Appearance.Font.ToUnderline(false);
            hypChartOptions.Properties.Appearance.ForeColor = Color.Blue;
            hypChartOptions.Properties.LinkColor = Color.Blue;
            hypChartOptions.Text = rcSQLWorkload.ChartOptions;
            hypChartOptions.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(hypChartOptions_OpenLink);
            originalflp.Controls.Add(hypChartOptions);
        }

        /// <summary>
        /// Wires a colour panel to persist and broadcast colour changes and to save and restore its
        /// custom palette.
        /// </summary>
        protected void Subscribe(DevExpressColorEditPanel cep)
        {
            cep.ColorChanged += new System.EventHandler(colorEditPanel_ColorChanged);
            cep.QueryCloseUp += new System.ComponentModel.CancelEventHandler(colorEditPanel_QueryCloseUp);
            cep.QueryPopUp += new System.ComponentModel.CancelEventHandler(colorEditPanel_QueryPopup);
        }

        protected virtual CriteriaChartColorType GetColorType(DevExpressColorEditPanel cep)
        {
            return CriteriaChartColorType.None;
        }

        /// <summary>
        /// Saves the colour through the static hook, then applies it to every instance of this
        /// class and of ucStatChart.
        /// </summary>
        protected void colorEditPanel_ColorChanged(object sender, EventArgs e)
        {
            DevExpressColorEditPanel cep = sender as DevExpressColorEditPanel;
            ColorArg arg = new ColorArg();
            arg.ChartColorType = GetColorType(cep);
            arg.Color = cep.Color;
            SaveColorToReg(arg.ChartColorType, arg.Color);
            HandleColorChange(arg);
            ucStatChart.HandleColorChange(arg);
        }

        /// <summary>
        /// Custom palette is saved when the colour panel closes and reloaded before it opens, keyed
        /// by the panel's colour type.
        /// </summary>
        protected void colorEditPanel_QueryCloseUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpressColorEditPanel cep = sender as DevExpressColorEditPanel;
            SaveCustomColorToReg(GetColorType(cep), cep.GetCustomColors());
        }

        protected void colorEditPanel_QueryPopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            DevExpressColorEditPanel cep = sender as DevExpressColorEditPanel;
            cep.SetCustomColors(LoadCustomColorFromReg(GetColorType(cep)));
        }

        protected void AddXYDiagramPane(ChartControl aChart, XYDiagramPane aPane)
        {
            (aChart.Diagram as XYDiagram).Panes.Add(aPane);
        }

        /// <summary>
        /// Only panes in the Panes collection are changed; the default pane is not part of it.
        /// </summary>
        protected void SetScolling(ChartControl aChart, DefaultBoolean aValue)
        {
            foreach (XYDiagramPane item in (aChart.Diagram as XYDiagram).Panes)
            {
                item.EnableAxisXScrolling = aValue;
            }
        }

        private static int DiagramDateTimePixelDifference(ChartControl chart, SeriesPoint sp1, SeriesPoint sp2)
        {
            return DiagramDateTimePixelDifference(chart, sp1.DateTimeArgument, sp2.DateTimeArgument);
        }

        private static int DiagramDateTimePixelDifference(ChartControl chart, CustomAxisLabel al1, CustomAxisLabel al2)
        {
            return DiagramDateTimePixelDifference(chart, (DateTime)al1.AxisValue, (DateTime)al2.AxisValue);
        }

        //Return MaxValue iff AxisX is hidden
        private static int DiagramDateTimePixelDifference(ChartControl aChart, DateTime dt1, DateTime dt2)
        {
            try
            {
                Point p2 = Diagram(aChart).DiagramToPoint(dt2, 0).Point;
                Point p1 = Diagram(aChart).DiagramToPoint(dt1, 0).Point;
                // When different times both map to the origin, the diagram has not produced
                // coordinates, so the width is estimated from the chart size instead.
                if ((dt1 != dt2) && (p2 == new Point()) && (p1 == new Point()))
                {
                    return GuessXWidthToPixelWidth(aChart, MinuteDifference(dt1, dt2));
                }
                return p2.X - p1.X;
            }
            catch (ArgumentException ex)
            {
                // in the case, user toggles between screens quicker than chart update,
                // Leverage CLR. ArgumentException: Value does not fall within the expected range.
                // and I cannot figure out a way to avoid error solely by code. So ignore the exception
                Debug.WriteLine(ex.Message);
                return int.MaxValue;
            }
        }

        /// <summary>
        /// Estimates pixels by proportion: a chart 665 pixels wide gives 600 diagram pixels; over a
        /// 1500 minute axis range a 15 minute gap is 600 / 1500 * 15 = 6 pixels.
        /// </summary>
        private static int GuessXWidthToPixelWidth(ChartControl aChart, double minute)
        {
            int pixelWidth = GuessDiagramPixelWidth(aChart);
            double rangeMinute = MinuteDifference((DateTime)Diagram(aChart).AxisX.Range.MinValue, (DateTime)Diagram(aChart).AxisX.Range.MaxValue);
            return (int)(pixelWidth / rangeMinute * minute);
        }

        private static double MinuteDifference(DateTime dt1, DateTime dt2)
        {
            return (dt2 - dt1).TotalMinutes;
        }

        /// <summary>
        /// Lays labels flat when the narrowest gap between neighbouring points or labels, in
        /// pixels, is wider than the scaled minimum, and vertical otherwise. A gap within 1 pixel
        /// of the minimum keeps the current angle, which stops the labels flipping back and forth
        /// on every repaint.
        /// </summary>
        protected void RotateXLabel(ChartControl aChart, Series aOneOfTheSeries)
        {
            //label text center correspond to data axis tick location
            XYDiagram d = Diagram(aChart);
            // Without a sample series the labels are simply laid flat.
            if (aOneOfTheSeries == null)
            {
                d.AxisX.Label.Angle = 0;
                return;
            }
            int angle = 0;
            int minPixel = DPI.Scale(Z_TimeLabelPixelWidth, QAutoScaleFactor, BoundsScale.Width);

            SeriesPointCollection spc = aOneOfTheSeries.Points;
            CustomAxisLabelCollection xlabels = d.AxisX.CustomLabels;
            if ((spc.Count > 1) || (xlabels.Count > 1))
            {
                int spcNearestIndex;
                double spcNearestDeltaValue;
                FindSmallestDifference(spc, out spcNearestIndex, out spcNearestDeltaValue);
                int xlNearestIndex;
                double xlNearestDeltaValue;
                FindSmallestDifference(xlabels, out xlNearestIndex, out xlNearestDeltaValue);
                //Label employes the narrower space between either SeriesPointCollection nor CustomAxisLabelCollection
                int spcDiagramDifference = spcNearestIndex == -1 ? int.MaxValue : DiagramDateTimePixelDifference(aChart, spc[spcNearestIndex - 1], spc[spcNearestIndex]);
                int xlDiagramDifference = xlNearestIndex == -1 ? int.MaxValue : DiagramDateTimePixelDifference(aChart, xlabels[xlNearestIndex - 1], xlabels[xlNearestIndex]);
                int xLabelPixelWidth = Math.Min(spcDiagramDifference, xlDiagramDifference);
                if (xLabelPixelWidth > minPixel)
                {
                    angle = 0;
                }
                else
                {
                    angle = -90;
                }
                if ((d.AxisX.Label.Angle != angle) && (Math.Abs(xLabelPixelWidth - minPixel) > 1))
                {
                    d.AxisX.Label.Angle = angle;
                }
            }
            else
            {
                d.AxisX.Label.Angle = angle;
            }
        }

        protected static string ToXAxisLabel(DateTime dt)
        {
            return SQLWorkloadString.DateTimeToHourMinute(dt);
        }

        /// <summary>
        /// Label rotation is recomputed on every paint so it follows resizing and scrolling;
        /// skipped in the designer.
        /// </summary>
        protected void chart_CustomPaint(object sender, CustomPaintEventArgs e)
        {
            if (this.DesignMode || (LicenseManager.UsageMode == LicenseUsageMode.Designtime))
            {
                return;
            }
            ChartControl chart = sender as ChartControl;
            RotateXLabel(chart, GetOneOfTheSeries(chart));
        }

        //Return -1 iff no point nearby
        protected static int SearchNearestPointOnXAxisWithinBarRange(SeriesPointCollection source, DateTime aTarget, double barWidth)
        {
            // Point and target are compared in whole minutes, so barWidth is taken as minutes:
            // with width 10 the half span is 5, and a click at 10:03 matches a bar at 10:00
            // because 3 is below 5.
            long target = SortScore(aTarget);
            int rtn = SearchNearestPointOnXAxis(source, target);
            if (rtn != -1)
            {
                double halfBarSpan = barWidth / 2.0;
                if (Math.Abs(SortScore(source[rtn]) - target) < halfBarSpan)
                {
                    return rtn;
                }
            }
            return -1;
        }

        protected static long SortScore(SeriesPoint sp)
        {
            return SortScore(sp.DateTimeArgument);
        }

        /// <summary>
        /// Whole minutes elapsed since DateTime.MinValue, truncated.
        /// </summary>
        protected static long SortScore(DateTime dt)
        {
            return SortScore(new System.TimeSpan(dt.Ticks).TotalMinutes);
        }

        protected static long SortScore(double minute)
        {
            return (long)Math.Truncate(minute);
        }

        //Return -1 iff no point nearby
        protected static int SearchNearestPointOnXAxis(SeriesPointCollection source, long aTarget)
        {
            // Binary search over points that must be sorted by time. It returns an exact match, or
            // whichever neighbour around the target is closer. Example with points at minutes s,
            // s+10 and s+20 and target s+13: curr is 1, its score is below the target,
            // SearchLarger sees s+20, and 3 < 7 picks index 1. One point returns 0 and no points
            // return -1.
            int lastScore = 0; //Any
            int rtn = -1;
            if (source.Count > lastScore)
            {
                int min = lastScore;
                int max = source.Count - 1;
                while (true)
                {
                    int curr = ((max - min) / 2) + min;
                    int next = curr + 1;
                    int prev = curr - 1;
                    long currScore = SortScore(source[curr]);
                    if ((currScore == aTarget) || (min >= max))
                    {
                        return curr;
                    }
                    //Current point is not target
                    else if (curr == lastScore)
                    {
                        //Is the first point
                        if (source.Count > (lastScore + 1))
                        {
                            if (SearchLarger(source, aTarget, ref min, curr, next, currScore, ref rtn))
                            {
                                return rtn;
                            }
                        }
                        else
                        {
                            return curr;
                        }
                    }
                    else if (curr == source.Count - 1)
                    {
                        //Already is the last point
                        if (source.Count > (lastScore + 1))
                        {
                            if (SearchSmaller(source, aTarget, ref max, curr, prev, currScore, ref rtn))
                            {
                                return rtn;
                            }
                        }
                        else
                        {
                            return curr;
                        }
                    }
                    //curr clicked on right side of bar
                    else if (currScore < aTarget)
                    {
                        if (SearchLarger(source, aTarget, ref min, curr, next, currScore, ref rtn))
                        {
                            return rtn;
                        }
                    }
                    else if (SearchSmaller(source, aTarget, ref max, curr, prev, currScore, ref rtn))
                    {
                        break;
                    }
                }
                return rtn;
            }
            return -1;
        }

        /// <summary>
        /// When the next point is still below the target the lower bound moves past curr and the
        /// search continues; otherwise the closer of curr and next wins, and an exact tie goes to
        /// next.
        /// </summary>
        protected static bool SearchLarger(SeriesPointCollection source, long aTarget, ref int min, int curr, int next, long score, ref int rtn)
        {
            long nextScore = SortScore(source[next]);
            if (nextScore < aTarget)
            {
                min = next;
                return false;
            }
            else
            {
                rtn = (aTarget - score < nextScore - aTarget) ? curr : next;
                return true;
            }
        }

        /// <summary>
        /// When the previous point is below the target the closer of curr and prev wins, an exact
        /// tie going to prev; otherwise the upper bound moves down and the search continues.
        /// </summary>
        protected static bool SearchSmaller(SeriesPointCollection source, long aTarget, ref int max, int curr, int prev, long score, ref int rtn)
        {
            long prevScore = SortScore(source[prev]);
            if (prevScore < aTarget)
            {
                rtn = (score - aTarget < aTarget - prevScore) ? curr : prev;
                return true;
            }
            else
            {
                max = prev;
                return false;
            }
        }

        /// <summary>
        /// Smallest gap in minutes between consecutive points, measured later minus earlier, with
        /// the later index of the pair; the earliest pair wins ties. Fewer than two points give -1
        /// for both outputs.
        /// </summary>
        protected static void FindSmallestDifference(SeriesPointCollection spc, out int nearestIndex, out double nearestDeltaValue)
        {
            if (spc.Count > 1)
            {
                int i = 1;
                int last = spc.Count - 1;
                int rtn = i;
                double d = double.MaxValue;
                for (int j = i; j <= last; j++)
                {
                    double t = MinuteDifference(spc[j - 1].DateTimeArgument, spc[j].DateTimeArgument);
                    if (t < d)
                    {
                        d = t;
                        rtn = j;
                    }
                }
                nearestIndex = rtn;
                nearestDeltaValue = d;
            }
            else
            {
                nearestIndex = -1;
                nearestDeltaValue = -1;
            }
        }

        /// <summary>
        /// Same scan over axis labels, whose values must be DateTime.
        /// </summary>
        protected static void FindSmallestDifference(CustomAxisLabelCollection spc, out int nearestIndex, out double nearestDeltaValue)
        {
            if (spc.Count > 1)
            {
                int i = 1;
                int last = spc.Count - 1;
                int rtn = i;
                double d = double.MaxValue;
                for (int j = i; j <= last; j++)
                {
                    double t = MinuteDifference((DateTime)spc[j - 1].AxisValue, (DateTime)spc[j].AxisValue);
                    if (t < d)
                    {
                        d = t;
                        rtn = j;
                    }
                }
                nearestIndex = rtn;
                nearestDeltaValue = d;
            }
            else
            {
                nearestIndex = -1;
                nearestDeltaValue = -1;
            }
        }

        // return number of minute per XLabelPixelWidth
        protected static double GuessAxisXRangeDelta(ChartControl aChart, double valueDeltaMinute)
        {
            // Linear in both inputs: a 10 minute gap on a chart 665 pixels wide gives 10 * 600 *
            // 0.0506, about 303.6.
            double tickPerPixel = 0.0506;
            return valueDeltaMinute * GuessDiagramPixelWidth(aChart) * tickPerPixel;
        }

        public static int GuessDiagramPixelWidth(ChartControl chart)
        {
            // A chart narrower than the padding gives a negative width.
            int paddingSum = 65;// = 10 + 1 + 29 + 25 // Is Panel border->Chart+Title+AxisY+SecondaryAxisY
            return chart.Width - paddingSum;
        }

        /// <summary>
        /// Turns off automatic X range, then chooses a view. When the narrowest gap is under 30
        /// minutes the axis scrolls: the bar width becomes the gap less one, clipped to range, and
        /// a window sized by GuessAxisXRangeDelta is placed so bars are visible. Example gap 10
        /// gives bar width 9 and a window of 303 minutes. Otherwise the fixed full-day view is
        /// used.
        /// </summary>
        protected void StretchXAxis(ChartControl aChart, Series aOneOfTheSeries, DateTime date)
        {
            Diagram(aChart).AxisX.Range.Auto = false;
            if (aOneOfTheSeries == null)
            {
                NormalXAxis(aChart, date);
                return;
            }
            SeriesPointCollection spc = aOneOfTheSeries.Points;
            CustomAxisLabelCollection xlabels = Diagram(aChart).AxisX.CustomLabels;
            if ((spc.Count > 1) || (xlabels.Count > 1))
            {
                int spcNearestIndex;
                double spcNearestDeltaValue;
                FindSmallestDifference(spc, out spcNearestIndex, out spcNearestDeltaValue);
                int xlNearestIndex;
                double xlNearestDeltaValue;
                FindSmallestDifference(xlabels, out xlNearestIndex, out xlNearestDeltaValue);
                //Label employes the narrower space between either SeriesPointCollection nor CustomAxisLabelCollection
                double deltaValue = Math.Min(spcNearestIndex == -1 ? double.MaxValue : spcNearestDeltaValue, xlNearestIndex == -1 ? double.MaxValue : xlNearestDeltaValue);
                int xLabelPixelWidth = Math.Max(1, GuessXWidthToPixelWidth(aChart, deltaValue));
                // Both inputs being MaxValue means neither collection had a gap to measure.
                if (deltaValue < 30 && deltaValue != double.MaxValue/*guard*/)
                {
                    DateTime maxTime = RangeEnd(date.Date);
                    DateTime minTime = RangeBegin(date.Date);
                    double range = GuessAxisXRangeDelta(aChart, deltaValue);
                    SetClippedBarWidth(aChart, deltaValue - 1/*bar border width*/);
                    try
                    {
                        Diagram(aChart).EnableAxisXScrolling = true;
                        Diagram(aChart).AxisX.Range.ScrollingRange.SetMinMaxValues(minTime, maxTime);
                        EnsureCanSeeBars(aChart, aOneOfTheSeries, minTime, new TimeSpan(0, (int)range, 0));
                    }
                    catch (ArgumentException ex)
                    {
                        // in the case, user toggles between screens quicker than chart update,
                        // Leverage CLR. ArgumentException
                        // and I cannot figure out a way to avoid error solely by code. So ignore the exception
                        Debug.WriteLine(ex.Message);
                    }
                }
                else
                {
                    NormalXAxis(aChart, date);
                }
            }
            else
            {
                NormalXAxis(aChart, date);
            }
        }

        /// <summary>
        /// Keeps the window at viewMin when any point falls inside it. canSeeAPOint stays true only
        /// when no point does, and then the window moves to start 10 percent of delta before the
        /// earliest point, held back so it ends no later than the scrolling maximum. Example delta
        /// 300 minutes and earliest point 08:00: window 07:30 to 12:30. With no points it starts at
        /// scrolling maximum minus delta.
        /// </summary>
        protected void EnsureCanSeeBars(ChartControl aChart, Series series, DateTime viewMin, TimeSpan delta)
        {
            if (Diagram(aChart).EnableAxisXScrolling)
            {
                AxisX x = Diagram(aChart).AxisX;
                DateTime viewMax = viewMin.Add(delta);
                DateTime closetPointTime = DateTime.MaxValue;
                bool canSeeAPOint = true;
                foreach (SeriesPoint sp in series.Points)
                {
                    if ((viewMin <= sp.DateTimeArgument) && (sp.DateTimeArgument <= viewMax))
                    {
                        canSeeAPOint = false;
                        break;
                    }
                    else if (sp.DateTimeArgument < closetPointTime)
                    {
                        closetPointTime = sp.DateTimeArgument;
                    }
                }
                try
                {
                    if (canSeeAPOint)
                    {
                        DateTime maxValidValue = ((DateTime)x.Range.ScrollingRange.MaxValue).Subtract(delta);
                        TimeSpan padding = new TimeSpan((long)(delta.Ticks * 0.1));
                        DateTime desiredMinValue = new DateTime(Math.Min(closetPointTime.Subtract(padding).Ticks, maxValidValue.Ticks));
                        DateTime desiredMaxValue = desiredMinValue.Add(delta);
                        Diagram(aChart).AxisX.Range.SetMinMaxValues(desiredMinValue, desiredMaxValue);
                    }
                    else
                    {
                        Diagram(aChart).AxisX.Range.SetMinMaxValues(viewMin, viewMax);
                    }
                }
                catch (ArgumentException ex)
                {
                    // in the case, user toggles between screens quicker than chart update,
                    // Leverage CLR. ArgumentException
                    // and I cannot figure out a way to avoid error solely by code. So ignore the exception
                    Debug.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Starts the view 30 minutes before the day; values under the first half hour after
        /// DateTime.MinValue come back unchanged, since AddMinutes(-30) would throw
        /// ArgumentOutOfRangeException there.
        /// </summary>
        static protected DateTime RangeBegin(DateTime day)
        {
            DateTime xEffect = new DateTime(1, 1, 1, 0, 30, 0);
            if (day.CompareTo(xEffect) >= 0)
            {
                return day.AddMinutes(-30);
            }
            return day;
        }

        /// <summary>
        /// Together with RangeBegin this spans 25 hours, from 23:30 the evening before to 00:30
        /// after the day.
        /// </summary>
        static protected DateTime RangeEnd(DateTime day)
        {
            return day.AddDays(1).AddMinutes(30);
        }

        /// <summary>
        /// Fixed, non-scrolling view of the padded day with visible and scrolling ranges equal, and
        /// the default bar width.
        /// </summary>
        protected void NormalXAxis(ChartControl aChart, DateTime date)
        {
            try
            {
                Diagram(aChart).EnableAxisXScrolling = false;
                Diagram(aChart).AxisX.Range.ScrollingRange.SetMinMaxValues(RangeBegin(date.Date), RangeEnd(date.Date));
                Diagram(aChart).AxisX.Range.SetMinMaxValues(RangeBegin(date.Date), RangeEnd(date.Date));
                SetClippedBarWidth(aChart, GetDefaultBarWidth()); //Default 
            }
            catch (ArgumentException ex)
            {
                // in the case, user toggles between screens quicker than chart update,
                // Leverage CLR. ArgumentException
                // and I cannot figure out a way to avoid error solely by code. So ignore the exception
                Debug.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Example: 0.5 becomes 2 and 29 becomes 10 with the base default width; if the default is
        /// below 2, the default wins.
        /// </summary>
        protected void SetClippedBarWidth(ChartControl aChart, double w)
        {
            //barWidth is between min and max
            w = Math.Min((double)GetDefaultBarWidth(),
                Math.Max(2 /*clean border*/, w));
            SetBarWidth(aChart, w);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the hover popup with its label panel and the options popup, which stays empty
        /// until TransformChartOptionToPopup fills it.
        /// </summary>
        private void InitializeComponent()
        {
            this.popupCtrl = new DevExpressPopupContainerControl();
            this.ucPopupLabels1 = new ucPopupLabels();
            this.popupCtrlForOption = new DevExpressPopupContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl)).BeginInit();
            this.popupCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrlForOption)).BeginInit();
            this.SuspendLayout();
            // 
            // popupCtrl
            // 
            this.popupCtrl.Appearance.BackColor = System.Drawing.Color.FromArgb(230, 242, 255);
            this.popupCtrl.Appearance.Options.UseBackColor = true;
            this.popupCtrl.AutoSetPopupFormMinWidth = false;
            this.popupCtrl.AutoSize = true;
            this.popupCtrl.Controls.Add(this.ucPopupLabels1);
            this.popupCtrl.CustomPopupFormBackColor = System.Drawing.Color.FromArgb(230, 242, 255);
            this.popupCtrl.Location = new System.Drawing.Point(226, 202);
            this.popupCtrl.Name = "popupCtrl";
            this.popupCtrl.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.popupCtrl.PopupFormMinSize = new System.Drawing.Size(100, 100);
            this.popupCtrl.PopupFormSize = new System.Drawing.Size(100, 100);
            this.popupCtrl.PopupSizeable = false;
            this.popupCtrl.ShowPopupCloseButton = false;
            this.popupCtrl.Size = new System.Drawing.Size(151, 100);
            this.popupCtrl.TabIndex = 105;
            // 
            // ucPopupLabels1
            // 
            this.ucPopupLabels1.Appearance.BackColor = System.Drawing.Color.FromArgb(230, 242, 255);
            this.ucPopupLabels1.Appearance.Options.UseBackColor = true;
            this.ucPopupLabels1.AutoSize = true;
            this.ucPopupLabels1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucPopupLabels1.Location = new System.Drawing.Point(0, 0);
            this.ucPopupLabels1.Name = "ucPopupLabels1";
            this.ucPopupLabels1.Padding = new System.Windows.Forms.Padding(6, 6, 9, 6);
            this.ucPopupLabels1.Size = new System.Drawing.Size(148, 28);
            this.ucPopupLabels1.TabIndex = 0;
            // 
            // popupCtrlForOption
            // 
            this.popupCtrlForOption.Appearance.BackColor = System.Drawing.Color.FromArgb(230, 242, 255);
            this.popupCtrlForOption.Appearance.Options.UseBackColor = true;
            this.popupCtrlForOption.AutoSetPopupFormMinWidth = false;
            this.popupCtrlForOption.AutoSize = true;
            this.popupCtrlForOption.CustomPopupFormBackColor = System.Drawing.Color.FromArgb(230, 242, 255);
            this.popupCtrlForOption.Location = new System.Drawing.Point(466, 408);
            this.popupCtrlForOption.Name = "popupCtrlForOption";
            this.popupCtrlForOption.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.popupCtrlForOption.PopupFormMinSize = new System.Drawing.Size(100, 100);
            this.popupCtrlForOption.PopupFormSize = new System.Drawing.Size(100, 100);
            this.popupCtrlForOption.PopupSizeable = false;
            this.popupCtrlForOption.ShowPopupCloseButton = false;
            this.popupCtrlForOption.Size = new System.Drawing.Size(100, 100);
            this.popupCtrlForOption.TabIndex = 107;
            // 
            // ucWorkloadChartBase
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupCtrlForOption);
            this.Controls.Add(this.popupCtrl);
            this.Name = "ucWorkloadChartBase";
            this.Size = new System.Drawing.Size(633, 538);
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl)).EndInit();
            this.popupCtrl.ResumeLayout(false);
            this.popupCtrl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrlForOption)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
