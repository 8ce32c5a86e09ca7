/*
 * A DevExpress chart control that draws one bar position per SnapshotStat on a qualitative X axis,
 * using each snapshot's ID as both the point argument and the axis label. The list that lookups
 * read is supplied by SetDataFromQuery, while PopulateWorkloadChart only fills series points and
 * labels, so the two calls must carry snapshots with the same IDs for highlighting and hit-testing
 * to line up. Mouse events resolve a position to a snapshot by series point, X label or diagram
 * coordinate. The result drives clicking to select, the hover tooltip and the vertical line
 * cursor. StretchXAxis re-derives bar width and visible range whenever label font, data or chart
 * width changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors.Controls;
using System.Text;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using DevExpress.XtraEditors;
using DevExpressCtrls = ZenmeMex.Common.DevExpressCtrls;

namespace ZenmeMex.SQLWorkload
{
    public class ucWorkloadChartItem : ucWorkloadChartBase, IUseCustomFont
	{
        #region Private fields.
        /// <summary>
        /// Labels longer than this many characters are cut to the first 30 and wrapped by the
        /// TrimXAxisLableStr format. Both drawing and StretchXAxis's width measurement use this
        /// limit, so the measured widths match the drawn text.
        /// </summary>
        private int trimLimit = 30;//Trim the X axis label
        /// <summary>
        /// Width at which StretchXAxis last ran. It starts at 0, so the first SizeChanged with a
        /// real width always stretches the axis.
        /// </summary>
        private int chartWidth = 0;
        /// <summary>The snapshots the item chart draws: the base's list, which HasData and the selection read.</summary>
        private List<SnapshotStat> FDrawChartInPriority { get { return r; } set { r = value; } }
	#endregion Private fields.
        #region Protected fieds.
        /// <summary>
        /// The base class reaches the chart, tooltip controller and chart type only through these
        /// overrides.
        /// </summary>
        protected override ChartControl FChart
        {
            get { return this.ChartControl1; }
        }
        protected override DevExpress.Utils.ToolTipController toolTipController
        {
            get { return this.toolTipController1; }
        }
        protected override TWorkloadChartType WorkloadChartType
        {
            get { return TWorkloadChartType.ItemChart; }
        }
        #endregion Protected fieds.

        #region Methods.
        /// <summary>
        /// InitializeComponent has to run first: every handler wired below and DefineCheckEdit use
        /// controls that it creates.
        /// </summary>
        public ucWorkloadChartItem()
        {
            ///InitializeComponent must before using devex control.
            this.InitializeComponent();
            //init chart 
            this.ChartControl1.CustomDrawSeriesPoint += new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(this.chart_CustomDrawSeriesPoint);
            this.ChartControl1.QueryCursor += new QueryCursorEventHandler(this.chart_QueryCursor);
            // Clicks go to chartSelectable_MouseDown. DataSelectionFromChart is the override that
            // applies a clicked snapshot to the selection.
            this.ChartControl1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.chartSelectable_MouseDown);
            this.ChartControl1.MouseLeave += new EventHandler(this.chart_MouseLeave);           

            //register ChartColorChange handler
            this.Subscribe(colorEditPanelWorkload);
            this.Subscribe(colorEditPanelTotal);
            this.DefineCheckEdit();          
            this.checkEditShowTotal.CheckedChanged += new System.EventHandler(this.checkEditShowTotal_CheckedChanged);

            // Starting with an empty list lets FindDataByXArgument, SetSelectedData and
            // DataSelectionFromChart loop safely before any data has been set.
            this.FDrawChartInPriority = new List<SnapshotStat>();
            this.LoadColorsFromReg();

            // The matching Unsubscribe runs at the start of Dispose, so font changes stop reaching
            // this control once it is torn down.
            CustomFontUtil.Subscribe(CustomFontUserType.PerfCenter, this); 
        }

        protected override void Dispose(bool disposing)
        {
            CustomFontUtil.Unsubscribe(this);
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Override UserControl.UseCustomFont().
        /// font change override
        /// </summary>
        public override void UseCustomFont(CustomFontUserType type, Font font)
        {
            ((XYDiagram)this.FChart.Diagram).AxisX.Label.Font = font;

            foreach (ChartTitle chartTitle in this.FChart.Titles)
            {
                chartTitle.Font = font;
            }

            // Label widths are measured in the axis label font, so bar width and visible range
            // must be recomputed after the font changes.
            StretchXAxis();
        }
        /// <summary>
        /// Builds the series check boxes, all unchecked, for the current database type. Oracle gets
        /// Cost and NumSQL. SQL Server gets physical reads, logical writes and NumSQL. Any other
        /// type gets none here. Endisable and ShowChart look these boxes up again by the same
        /// CriteriaGraphData keys.
        /// </summary>
        private void DefineCheckEdit()
        {
            CriteriaGraphDataCheckEditArg arg;
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.Oracle:
                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = this.flowLayoutPanel2;
                    arg.Caption = rcSQLWorkload.WrklodCrtItm_Cost;
                    arg.Checked = false;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.Cost);
                    NewSeriesCheckEdit(arg);

                    arg = new CriteriaGraphDataCheckEditArg();
                    arg.Parent = this.flowLayoutPanel2;
                    arg.Caption = rcSQLWorkload.WrklodCrtItm_NumberOfSQL;
                    arg.Checked = false;
                    arg.CriteriaGraphDatas.Add(CriteriaGraphData.NumSQL);
                    NewSeriesCheckEdit(arg); 
                    break;
                case TDatabaseType.SQL_Server:
                        arg = new CriteriaGraphDataCheckEditArg();
                        arg.Parent = this.flowLayoutPanel2;
                        arg.Caption = rcSQLWorkload.WrklodCrtItm_Total_phYsical_reads;
                        arg.Checked = false;
                        arg.CriteriaGraphDatas.Add(CriteriaGraphData.Total_Physical_Reads);
                        NewSeriesCheckEdit(arg);

                        arg = new CriteriaGraphDataCheckEditArg();
                        arg.Parent = this.flowLayoutPanel2;
                        arg.Caption = rcSQLWorkload.WrklodCrtItm_Total_loGical_writes;
                        arg.Checked = false;
                        arg.CriteriaGraphDatas.Add(CriteriaGraphData.Total_Logical_Writes);
                        NewSeriesCheckEdit(arg);


                        arg = new CriteriaGraphDataCheckEditArg();
                        arg.Parent = this.flowLayoutPanel2;
                        arg.Caption = rcSQLWorkload.WrklodCrtItm_NumberOfSQL; 
                        arg.Checked = false;
                        arg.CriteriaGraphDatas.Add(CriteriaGraphData.NumSQL);
                        NewSeriesCheckEdit(arg);
                        
                    break;
            }
        }
        /// <summary>
        /// A label of 30 characters or fewer comes back unchanged. A 45-character label becomes its
        /// first 30 characters passed through the resource format string.
        /// </summary>
        private string TrimXAxisLabel(string s)
        {
            if (s.Length > trimLimit)
            {
                s = string.Format(rcSQLWorkload.TrimXAxisLableStr, s.Substring(0, trimLimit));
            }

            return s;
        }
        /// <summary>
        /// Write-only: it only sets the Dock of the option panel that holds the check boxes and the
        /// grid link.
        /// </summary>
        [Browsable(true),
         Category("Quest"),
         Description("Gets or sets a value indicate how to display the char option."),
         DefaultValue(DockStyle.Bottom)
        ]
        public DockStyle CharOptionDock
        {
            set { this.pnlChartOption.Dock = value; }
        }

        [Category("Quest"),
        Description("Gets char option panel")]
        public PanelControl CharOptionPanel
        {
            get { return this.pnlChartOption; }
        }
        #endregion Methods.
        #region Event handler.

        /// <summary>
        /// In the designer the labels are left as the chart draws them.
        /// </summary>
        private void chart_CustomDrawAxisLabel(object sender, CustomDrawAxisLabelEventArgs e)
		{
            if (!this.DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                if (e.Item.Axis is AxisYBase)
                {
                    // Y values are shortened by ShortNumberString. A label that comes out as
                    // exactly "0" is left-padded with spaces to nine characters.
                    e.Item.Text = SQLWorkloadString.ShortNumberString((double)e.Item.AxisValue);
                    if (e.Item.Text == "0")
                    {
                        e.Item.Text = e.Item.Text.PadLeft(9, ' ');
                    }
                }
                else if (e.Item.Axis is AxisXBase)
                {
                    // A missing axis value becomes an empty string. The untrimmed label is used
                    // for the snapshot lookup, and only the displayed text is trimmed. The label
                    // of a selected snapshot is drawn in ColorSelect, every other label in
                    // ColorNormal.
                    string aAxisValueString = e.Item.AxisValue == null ? string.Empty : e.Item.AxisValue.ToString();
                    string label = this.CustomAxisValueString(aAxisValueString);
                    e.Item.Text = TrimXAxisLabel(label);
                    SnapshotStat snap = this.FindDataByXArgument(label);
                    e.Item.TextColor = (snap != null && snap.Selected) ? ColorSelect : ColorNormal;
                }
            }
		}

        /// <summary>
        /// Hook for derived charts to rewrite X label text. The returned string is also the key
        /// FindDataByXArgument compares against snapshot IDs, so a rewrite that changes the text
        /// breaks label highlighting unless ToXArgument agrees.
        /// </summary>
        protected virtual string CustomAxisValueString(string aAxisValue)
        {
            return aAxisValue;
        }

		/// <summary>
		/// Off any snapshot that has statistics, the popup and hint are closed. The hand cursor
		/// shows only over such a snapshot and only when CanClickChart allows clicks. The line
		/// cursor is moved on every move.
		/// </summary>
		private void chart_MouseMove(object sender, MouseEventArgs e)
		{
            ChartHitInfo hitInfo;
            ChartControl chart = sender as ChartControl;
            SnapshotStat snap = this.FindDataByHitInfo(chart, e.Location, out hitInfo) as SnapshotStat;
            if (snap == null || snap.Stat == null)
            {
                this.popupCtrl.ClosePopupByOwnerEdit();
                this.toolTipController.HideHint();
            }

            this.SetHandCursor(snap != null && snap.Stat != null ? CanClickChart : false);
            this.SetConstantLineToPoint(e, hitInfo);
		}

		private void ChartControl1_MouseHover(object sender, EventArgs e)
		{
            ChartHitInfo hitInfo;
            ChartControl chart = sender as ChartControl;
            // The hover event carries no position, so the current screen mouse position is
            // converted to chart coordinates. Hovering over a chart title shows no snapshot
            // tooltip.
            SnapshotStat snap = this.FindDataByHitInfo(chart, chart.PointToClient(Control.MousePosition), out hitInfo) as SnapshotStat;
            if (hitInfo.ChartTitle == null)
            {
                this.SnapTooltip(snap, true);
            }            

            //Ignore the MouseHover when mouse is hover the tooltip
            TWin32APIResetMouseHover.ResetMouseHover(chart);
		}

        /// <summary>
        /// Show ucWorkloadChartFormGrid when user clicks the hyper link.
        /// </summary>
		private void hypShowSnapshotGrid_OpenLink(object sender, OpenLinkEventArgs e)
		{
            // After showing the grid, OnSelectionChanged is raised with null sender and args.
            // Setting Handled stops the hyperlink from doing its own default open.
            this.ShowGrid(false, false);
            if (OnSelectionChanged != null)
            {
                OnSelectionChanged(null, null);
            }
			e.Handled = true;
		}

		private void checkEditLog_CheckedChanged(object sender, EventArgs e)
		{
            // Switches the Y axis between logarithmic (base 10) and linear scale, then refreshes
            // which option controls are enabled.
            ucWorkloadChartBase.YAxisScale(this.FChart, 10, this.checkEditLog.Checked);
            this.Endisable();
		}
        #endregion Event handler.

        /// <summary>
        /// Linear scan returning the first snapshot whose ID equals the argument by ordinal
        /// comparison. It returns null when the list is null or nothing matches, so duplicate IDs
        /// resolve to the earliest one.
        /// </summary>
        private SnapshotStat FindDataByXArgument(string aX)
        {
            if (this.FDrawChartInPriority != null)            
            {
                foreach (SnapshotStat snap in this.FDrawChartInPriority)
                {
                    if (string.Equals(ToXArgument(snap), aX))
                        return snap;
                }
            }
            return null;
        }

        /// <summary>
        /// Find snapshot stat go with the point.
        /// </summary>
        protected override object FindDataByHitInfo(ChartControl aChart, Point p, out ChartHitInfo hitInfo)
        {
            // Precedence: a series point returns its Tag; otherwise an X axis label maps back
            // through its value; otherwise any point inside the diagram maps through the
            // qualitative argument under it, so the whole column above a label counts as that
            // snapshot.
            hitInfo = aChart.CalcHitInfo(p, true);
            if (hitInfo.InSeries && hitInfo.SeriesPoint != null)
            {
                return hitInfo.SeriesPoint.Tag as SnapshotStat;
            }
            else if (hitInfo.InAxis && hitInfo.Axis is AxisXBase && hitInfo.AxisLabelItem != null)
            {
                // The X axis is qualitative, so label values are strings here.
                return FindDataByXArgument((string)hitInfo.AxisLabelItem.AxisValue);
            }
            else
            {
                DiagramCoordinates diagramCoord = ((XYDiagram)aChart.Diagram).PointToDiagram(p);
                if (!diagramCoord.IsEmpty)
                {
                    return FindDataByXArgument(diagramCoord.QualitativeArgument);
                }
            }            
            return null;
        }

        /// <summary>
        /// The ID is the single key linking series points, X labels, the line cursor and selection
        /// lookups; all of them must use this method.
        /// </summary>
        private string ToXArgument(SnapshotStat snap)
        {
            return snap.ID;
        }

        /// <summary>
        /// Set System specific SQL data selected.
        /// </summary>
        public virtual void SetSelectedData(String value)
        {
            //Aggregate chart we need this action when refresh.
            foreach (SnapshotStat snap in this.FDrawChartInPriority)
            {
                // Selects exactly the snapshots whose ID equals the value and clears the rest, so
                // a value that matches nothing clears the whole selection.
                snap.Selected = (snap.ID == value);
            }
        }

        /// <summary>
        /// Redraw chart with data selected
        /// </summary>
        protected override void DataSelectionToChart()
        {
            // Redrawing fires CustomDrawAxisLabel again, which is what recolours selected labels.
            this.FChart.RefreshData();            
        }
        /// <summary>
        /// Set item selected when user click.
        /// </summary>
        protected override void DataSelectionFromChart(object aObj)
        {
            // Clicking toggles the clicked snapshot and clears all others. At most one stays
            // selected, and clicking the selected one again leaves none selected.
            SnapshotStat snap = aObj as SnapshotStat;
            foreach (SnapshotStat s in this.FDrawChartInPriority)
            {
                if (s.ID == snap.ID)
                {
                    s.Selected = !s.Selected;
                }
                else
                {
                    s.Selected = false;
                }
            }
            this.DataSelectionToChart();
        }

		public void ClearData()
		{
            // Assigns a fresh list rather than clearing the old one, so a list handed in through
            // SetDataFromQuery is left as it was. The base's criteria data, which HasData and the
            // selection read, is cleared with it.
            base.ClearData();
            this.FDrawChartInPriority = new List<SnapshotStat>();
		}

		/// <summary>
		/// Both clears X labels and all series points, blanks every Y title to a single space and
		/// hides the line cursor. Total clears only the total series and keeps the labels. Criteria
		/// clears labels and scope series, then re-fits the axis and scroll height. Every case ends
		/// with a redraw.
		/// </summary>
		public void ClearChart(ChartDataMatchType type)
		{
			switch (type)
			{
				case ChartDataMatchType.Both:
                    ClearXLabel(Diagram(this.FChart).AxisX);
                    foreach (Series s in this.FChart.Series)
                    {
                        this.ClearPoint(s);
                        XYDiagramSeriesViewBase view = View(s);
                        view.AxisY.Title.Text = " ";
                    }
                    // A null argument matches no snapshot that has an ID, so the line cursor is
                    // hidden.
                    this.ConstantLineToPoint(null);
					break;
				case ChartDataMatchType.Total:
                    foreach (Series s in this.YieldSeries(FChart, ChartDataType.Total))
                    {
                        this.ClearPoint(s);
                    }
					break;
				case ChartDataMatchType.Criteria:
                    ClearXLabel(Diagram(this.FChart).AxisX);
                    foreach (Series s in this.YieldSeries(FChart, ChartDataType.Scope))
                    {
                        this.ClearPoint(s);
                    }
					this.StretchXAxis();
                    this.AdjustYScrollHeight();
					break;
			}
            this.DataSelectionToChart();
		}
        
        /// <summary>
        /// Example: if the widest slot comes out under 50 px, barPosition is 50. The bar width is
        /// then 15/50 = 0.3 of a slot. On a 600 px chart, barCount = (600 - 52) / 52 ≈ 10.5, so the
        /// visible range runs from -0.5 to about 10.5. Wider labels give wider slots, fewer visible
        /// bars and thinner relative bars. Points past the range lie outside the visible area, and
        /// the designer enables X scrolling on the pane.
        /// </summary>
        private void StretchXAxis()
        {
            // calculate proper scale for X axis.
            List<double> sizes = new List<double>();
            int extraMargin = 5;
            foreach (CustomAxisLabel axisLabel in Diagram(this.FChart).AxisX.CustomLabels)
            {
                string text = axisLabel.AxisValue as string;
                text = TrimXAxisLabel(text);
                // Each slot is the trimmed label's drawn width in the axis font plus a 5 px
                // margin.
                sizes.Add(TCommon.MeasureString(text, Diagram(this.FChart).AxisX.Label.Font).Width + extraMargin);
            }
            double barPosition = Math.Max(50, GetWidestAdjacentWidth(sizes));
            double barCount = GuessDiagramPixelWidth(this.FChart, barPosition + 2) / (barPosition + 2);
            // try to fill the visible area
            this.SetBarWidth(this.FChart, 15/barPosition);
            Diagram(this.FChart).AxisX.Range.SetInternalMinMaxValues(-0.5, barCount);
        }

        /// <summary>
        /// Estimates the plot width as the chart width minus one label slot.
        /// </summary>
        public static double GuessDiagramPixelWidth(ChartControl chart, double longestLabel)
        {
            return chart.Width - longestLabel;
        }

        /// <summary>
        /// Stretch chart for best view depnds on chart size when UserControl size changed.
        /// </summary>
        private void chart_SizeChanged(object sender, EventArgs e)
        {
            // Only a width change re-stretches the axis. A height-only change just readjusts the Y
            // scroll height.
            if (this.chartWidth != this.FChart.Width)
            {
                this.chartWidth = this.FChart.Width;
                StretchXAxis();
            }
            AdjustYScrollHeight();
        }
        #region Public Method
        /// <summary>
        /// Fills the series of the given type with one point per snapshot and adds X labels in the
        /// same order. When snaps is null, nothing but the redraw happens. This method does not
        /// replace the lookup list, so labels highlight and respond to clicks only for IDs also
        /// passed to SetDataFromQuery.
        /// </summary>
        public void PopulateWorkloadChart(ChartDataType type, List<SnapshotStat> snaps, string title)
        {
            if (snaps != null)
            {
                this.LoadColorsFromReg();
                //must clear X Label before add new X label
                ClearXLabel(Diagram(this.FChart).AxisX);

                foreach (Series series in this.YieldSeries(FChart, type))
                {
                    // Points are batched between BeginUpdate and EndUpdate so the chart redraws
                    // once per series rather than once per point.
                    series.Points.BeginUpdate();
                    this.ClearPoint(series);
                }

                List<string> xLabelValue = new List<string>();
                for (int i = 0; i < snaps.Count; i++)
                {
                    SnapshotStat snap = snaps[i];
                    string argumentValue = ToXArgument(snap);
                    xLabelValue.Add(argumentValue);
                    AddData(type, snap, argumentValue, false);
                }

                foreach (Series series in this.YieldSeries(FChart, type))
                {
                    series.Points.EndUpdate();
                }

                // write the segments for X labels
                xLabelValue.ForEach(x =>
                                    {
                                        AddXLabel(Diagram(this.FChart).AxisX, x);
                                    }
                                   );

                this.SetChartMainTitle(title, true);
                this.StretchXAxis();

                this.ShowHideTotal();
                this.AdjustYScrollHeight();
            }
            this.DataSelectionToChart();
        }
        
        protected override void SetConstantLineToPoint(MouseEventArgs e, ChartHitInfo hitInfo)
        {
            // Outside the diagram the line cursor stays where it was.
            if (hitInfo.InDiagram)
            {
                DiagramCoordinates diagramCoord = ((XYDiagram)Diagram(this.FChart)).PointToDiagram(e.Location);
                this.ConstantLineToPoint(diagramCoord.QualitativeArgument);
            }
        }

        private void ConstantLineToPoint(String dt)
        {
            this.SetConstantLine(this.FindDataByXArgument(dt));
        }

        protected void SetConstantLine(SnapshotStat o)
        {
            if (o != null)
            {
                // The line cursor is placed on the snapshot's ID, which is the qualitative
                // argument of its bar.
                this.LineCursor.AxisValue = ToXArgument(o);
                this.LineCursor.Visible = true;
            }
            else
                this.LineCursor.Visible = false;

        }

        /// <summary>
        /// Focus moving to a snapshot in another view moves this chart's line cursor to it. A null
        /// snapshot hides it.
        /// </summary>
        protected override void frm_FocusChanged(SnapshotStat snap)
        {
            this.SetConstantLine(snap);
        }

        public void RefreshData()
        {
            this.ChartControl1.RefreshData();
        }

        public void SetChartMainTitle(String title, bool? aShowSelectSubtitle)
        {
            // Index 0 is the main title and index 1 the subtitle, matching the order
            // InitializeComponent adds them. A null aShowSelectSubtitle leaves the subtitle's
            // visibility unchanged.
            if (this.FChart.Titles.Count > 0)
                this.FChart.Titles[0].Text = title;

            if (this.FChart.Titles.Count > 1 && aShowSelectSubtitle.HasValue)
                this.FChart.Titles[1].Visible = aShowSelectSubtitle.GetValueOrDefault();
        }

        /// <summary>
        /// Enable / disable check edit when it can show no data.
        /// </summary>
        public override void Endisable()
        {
            if (!this.DesignMode)
            {
                // The chained assignments run right to left, so each control in a chain ends up
                // with the HasRealChartScopePoint result. The controls set afterwards copy
                // checkEditShowTotal.Enabled, so every option control ends up with that same
                // value.
                this.hypShowSnapshotGrid.Enabled = this.HasRealChartScopePoint();
                switch (TCommon.DatabaseType)
                {
                    case TDatabaseType.SQL_Server:
                        this.GetSeriesCheckEdit(CriteriaGraphData.NumSQL).Enabled 
                            = this.checkEditShowTotal.Enabled
                            = this.GetSeriesCheckEdit(CriteriaGraphData.Total_Logical_Writes).Enabled
                            = this.HasRealChartScopePoint();
                        this.GetSeriesCheckEdit(CriteriaGraphData.Total_Physical_Reads).Enabled 
                            = this.checkEditShowTotal.Enabled;

                        this.checkEditLog.Enabled
                            = this.checkEditShowTotal.Enabled;
                        
                        this.lblStatistics.Enabled = this.checkEditShowTotal.Enabled;
                        this.lblDisplay.Enabled = this.checkEditShowTotal.Enabled;
                        break;
                    default:
                        this.GetSeriesCheckEdit(CriteriaGraphData.NumSQL).Enabled 
                            = this.checkEditShowTotal.Enabled
                            = this.GetSeriesCheckEdit(CriteriaGraphData.Cost).Enabled
                            = this.HasRealChartScopePoint();

                        this.checkEditLog.Enabled
                            = this.checkEditShowTotal.Enabled;
                        this.lblStatistics.Enabled = this.checkEditShowTotal.Enabled;
                        this.lblDisplay.Enabled = this.checkEditShowTotal.Enabled;
                        break;
                }
            }
        }
        /// <summary>
        /// Set "No Statistics Available" when can not get any data.
        /// Only used in Resource Item Chart.
        /// </summary>
        /// <param name="chartDataType"></param>
        public void SetChartTitleLoaded(ChartDataMatchType chartDataType)
        {
            // Only Total or Criteria loads can replace the title with the no-statistics text and
            // hide the subtitle. A Both load never changes it here.
            if (chartDataType != ChartDataMatchType.Both)
            {
                if (!this.HasRealChartScopePoint())
                {
                    this.SetChartMainTitle(rcSQLWorkload.NoStatisticsAvailable, false);
                }
            }
        }

        /// <summary>
        /// show/not show the option when Parse is 9i
        /// </summary>
        /// <param name="after9"></param>
        public void ShowChart(Boolean after9)
        {
            switch (TCommon.DatabaseType)
            {
                case TDatabaseType.Oracle:
                    // On Oracle the Cost box and series appear only when after9 is true. The
                    // series then follows the stored option in FChartShowOptionalSeries, not the
                    // box. Other database types ignore after9.
                    this.GetSeriesCheckEdit(CriteriaGraphData.Cost).Visible = after9;
                    this.ShowSeries(CriteriaGraphData.Cost, after9 ? this.FChartShowOptionalSeries[CriteriaGraphData.Cost] : false);
                break;
                default:
                    CheckEdit physicalReads = this.GetSeriesCheckEdit(CriteriaGraphData.Total_Physical_Reads);
                    CheckEdit logicalWrites = this.GetSeriesCheckEdit(CriteriaGraphData.Total_Logical_Writes);
                    CheckEdit numSql = this.GetSeriesCheckEdit(CriteriaGraphData.NumSQL);

                    this.RemoveSQLTypeCriteriaGrapData();
                                       
                    // Outside Oracle each series' visibility follows its check box's current
                    // state.
                    this.ShowSeries(CriteriaGraphData.Total_Physical_Reads, physicalReads.Checked);
                    this.ShowSeries(CriteriaGraphData.Total_Logical_Writes, logicalWrites.Checked);
                    this.ShowSeries(CriteriaGraphData.NumSQL, numSql.Checked);
                    break;
            }
            // The total series is re-applied from FCanShowTotal after the per-series changes.
            this.ToggleShowTotal(FCanShowTotal);
        }

        #endregion
        #region Get Methods
        public List<SnapshotStat> GetData()
        {
            // Returns a new list, so callers can reorder or trim it freely. SnapshotStat is a
            // reference type, though, so its elements are the same objects and changes to Selected
            // on them are seen here.
            return new List<SnapshotStat>(FDrawChartInPriority);
        }
        public virtual System.String GetSelection()
        {
            List<SnapshotStat> selectedData = this.GetSelectedData();
            // Returns an ID only when exactly one snapshot is selected. Returns null for none or
            // several.
            return selectedData.Count == 1 ? selectedData[0].ID : null;
        }
        #endregion Get Methods


        private void xtraScrollableControl1_SizeChanged(object sender, EventArgs e)
        {
            this.AdjustYScrollHeight();
        }

        protected override int GetStatChartAllowedHeight()
        {
            // The scroll panel's height is the space the statistics chart is allowed to fill.
            return this.xtraScrollableControl1.Height;
        }
        /// <summary>
        /// Update data and reset statInfo.NonEmptyPointsOfCurSeries.
        /// </summary>
        /// <param name="aSnaps"></param>
        public void SetDataFromQuery(List<SnapshotStat> aSnaps)
        {           
            // When data already exists, the current selection is captured before the list is
            // swapped and re-applied to the new one, so selected IDs survive a re-query. The
            // incoming list is kept by reference, not copied.
            if (this.HasData())
            {
                var selection = this.GetSelectedData();
                this.FDrawChartInPriority = aSnaps;
                this.SetSelectedData(selection);
            }
            else
            {
                this.FDrawChartInPriority = aSnaps;
            }            
            this.DataSelectionToChart();
        }

        protected override CriteriaChartType ToCriteriaChartType(ChartControl aArg)
        {
            // Only ChartControl1 maps to a criteria chart type. Any other control gets None.
            if (aArg == this.ChartControl1)
            {
                return CriteriaChartType.Statistics;
            }
            return CriteriaChartType.None;
        }

        protected override CriteriaChartColorType GetColorType(DevExpressCtrls.DevExpressColorEditPanel cep)
        {
            if (cep == this.colorEditPanelWorkload)
                return CriteriaChartColorType.StatisticsScope;
            if (cep == this.colorEditPanelTotal)
                return CriteriaChartColorType.StatisticsTotal;
            return CriteriaChartColorType.None;
        }

        protected override void UpdateColor(ColorArg aArg)
        {
            // Each case stores the colour both in its panel and in the base's colour property,
            // then redraws so custom drawing uses it. Other colour types are ignored.
            switch (aArg.ChartColorType)
            {
                case CriteriaChartColorType.StatisticsTotal:
                    colorEditPanelTotal.Color = ColorTotal = aArg.Color;
                    this.ChartControl1.RefreshData();
                    break;
                case CriteriaChartColorType.StatisticsScope:
                    colorEditPanelWorkload.Color = ColorScope = aArg.Color;
                    this.ChartControl1.RefreshData();
                    break;
            }
        }

        private void LoadColorsFromReg()
        {
            // Sets up the workload chart item colors.
            colorEditPanelWorkload.Color = ColorScope = LoadColorFromReg(CriteriaChartColorType.StatisticsScope);
            colorEditPanelTotal.Color = ColorTotal = LoadColorFromReg(CriteriaChartColorType.StatisticsTotal);
        }

        /// <summary>
        /// New series pairs use the qualitative scale so their arguments line up with the ID-based
        /// X axis of the designer series.
        /// </summary>
        protected override void AddSeriesPair(int i)
        {
            AddOverlapSeriesPair(FChart, i, ScaleType.Qualitative);
        }

        /// <summary>
        /// Empty hook; derived controls override it.
        /// </summary>
        protected virtual void chkSharedSQL_CheckedChanged(bool aChecked)
        {
        }

		private void lblSharedSQLIcon_MouseHover(object sender, EventArgs e)
		{
			this.toolTipController1.ShowHint(rcSQLWorkload.SQLStatementsCanBeSharedAmongDifferentUsers);
		}

		private void lblSharedSQLIcon_MouseLeave(object sender, EventArgs e)
		{
			this.toolTipController1.HideHint();
        }

        #region Private Field
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Designer-created controls. ChartControl1 holds one side-by-side bar series, two stacked
        /// bar series and two titles.
        /// </summary>
        private DevExpress.XtraCharts.ChartControl ChartControl1;
        private DevExpress.XtraEditors.PanelControl pnlChartOption;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private DevExpress.XtraEditors.CheckEdit checkEditLog;
        private DevExpressHyperLinkEdit hypShowSnapshotGrid;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.CheckEdit checkEditShowTotal;
        private ZenmeMex.Common.BasePanel xtraScrollableControl1;
        private LabelControl lblStatistics;
        private LabelControl lblDisplay;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private PanelControl pnlColor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private LabelControl lblLegend2;
        private LabelControl lblLegend1;
        private DevExpressCtrls.DevExpressColorEditPanel colorEditPanelTotal;
        private DevExpressCtrls.DevExpressColorEditPanel colorEditPanelWorkload;

        #endregion
        #region Private Methods
        /// <summary>
        /// Builds the chart, option panel, colour legend and scroll panel. It adds one constant
        /// line to the X axis, gives every series a qualitative argument scale, and adds the main
        /// title before the subtitle. It wires the CustomDrawAxisLabel, SizeChanged, MouseHover and
        /// MouseMove handlers; the constructor adds the rest.
        /// </summary>
        private void InitializeComponent()
        {            
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucWorkloadChartItem));
            DevExpress.XtraCharts.XYDiagram xyDiagram3 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.ConstantLine constantLine1 = new DevExpress.XtraCharts.ConstantLine();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView1 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView1 = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView2 = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
            this.ChartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.pnlChartOption = new DevExpress.XtraEditors.PanelControl();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStatistics = new DevExpress.XtraEditors.LabelControl();
            this.checkEditShowTotal = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditLog = new DevExpress.XtraEditors.CheckEdit();
            this.lblDisplay = new DevExpress.XtraEditors.LabelControl();
            this.hypShowSnapshotGrid = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.xtraScrollableControl1 = new ZenmeMex.Common.BasePanel();
            this.pnlColor = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblLegend2 = new DevExpress.XtraEditors.LabelControl();
            this.lblLegend1 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditPanelTotal = new ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel();
            this.colorEditPanelWorkload = new ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChartOption)).BeginInit();
            this.pnlChartOption.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypShowSnapshotGrid.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlColor)).BeginInit();
            this.pnlColor.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // popupCtrl
            // 
            this.popupCtrl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("popupCtrl.Appearance.BackColor")));
            this.popupCtrl.Appearance.Options.UseBackColor = true;
            // 
            // ChartControl1
            // 
            this.ChartControl1.AppearanceNameSerializable = "Terracotta Pie";
            this.ChartControl1.BorderOptions.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.ChartControl1.CacheToMemory = true;
            this.ChartControl1.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            this.ChartControl1.Cursor = System.Windows.Forms.Cursors.Default;
            constantLine1.AxisValueSerializable = "0";
            constantLine1.Name = "Constant Line 1";
            constantLine1.ShowInLegend = false;
            constantLine1.Title.Visible = false;
            xyDiagram3.AxisX.ConstantLines.AddRange(new DevExpress.XtraCharts.ConstantLine[] {
            constantLine1});
            xyDiagram3.AxisX.DateTimeScaleOptions.AutoGrid = false;
            xyDiagram3.AxisX.DateTimeScaleOptions.GridAlignment = DevExpress.XtraCharts.DateTimeGridAlignment.Minute;
            xyDiagram3.AxisX.DateTimeScaleOptions.MeasureUnit = DevExpress.XtraCharts.DateTimeMeasureUnit.Minute;
            xyDiagram3.AxisX.Label.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
            xyDiagram3.AxisX.Label.ResolveOverlappingOptions.AllowHide = ((bool)(resources.GetObject("resource.AllowHide")));
            xyDiagram3.AxisX.Label.ResolveOverlappingOptions.AllowRotate = ((bool)(resources.GetObject("resource.AllowRotate")));
            xyDiagram3.AxisX.Label.ResolveOverlappingOptions.AllowStagger = ((bool)(resources.GetObject("resource.AllowStagger")));
            xyDiagram3.AxisX.Label.TextPattern = "{A}";
            xyDiagram3.AxisX.Tickmarks.MinorVisible = false;
            xyDiagram3.AxisX.Title.Alignment = System.Drawing.StringAlignment.Far;
            xyDiagram3.AxisX.Title.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font1")));
            xyDiagram3.AxisX.Title.Text = resources.GetString("resource.Text");
            xyDiagram3.AxisX.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram3.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram3.AxisY.Label.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font2")));
            xyDiagram3.AxisY.Tickmarks.MinorVisible = false;
            xyDiagram3.AxisY.Title.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.False;
            xyDiagram3.AxisY.Title.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font3")));
            xyDiagram3.AxisY.Title.Text = resources.GetString("resource.Text1");
            xyDiagram3.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram3.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram3.DefaultPane.EnableAxisXScrolling = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram3.Margins.Bottom = 1;
            xyDiagram3.Margins.Left = 2;
            xyDiagram3.Margins.Right = 2;
            xyDiagram3.Margins.Top = 1;
            xyDiagram3.PaneDistance = 2;
            this.ChartControl1.Diagram = xyDiagram3;
            resources.ApplyResources(this.ChartControl1, "ChartControl1");
            this.ChartControl1.Legend.AlignmentHorizontal = ((DevExpress.XtraCharts.LegendAlignmentHorizontal)(resources.GetObject("ChartControl1.Legend.AlignmentHorizontal")));
            this.ChartControl1.Legend.AlignmentVertical = ((DevExpress.XtraCharts.LegendAlignmentVertical)(resources.GetObject("ChartControl1.Legend.AlignmentVertical")));
            this.ChartControl1.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.ChartControl1.Legend.EquallySpacedItems = false;
            this.ChartControl1.Legend.Font = ((System.Drawing.Font)(resources.GetObject("ChartControl1.Legend.Font")));
            this.ChartControl1.Legend.Margins.Bottom = 1;
            this.ChartControl1.Legend.Margins.Left = 1;
            this.ChartControl1.Legend.Margins.Right = 1;
            this.ChartControl1.Legend.Margins.Top = 1;
            this.ChartControl1.Legend.MarkerSize = new System.Drawing.Size(20, 10);
            this.ChartControl1.Legend.Name = "Default Legend";
            this.ChartControl1.Name = "ChartControl1";
            this.ChartControl1.Padding.Bottom = 3;
            this.ChartControl1.Padding.Left = 3;
            this.ChartControl1.Padding.Right = 3;
            this.ChartControl1.Padding.Top = 3;
            this.ChartControl1.PaletteName = "Workload";
            this.ChartControl1.PaletteRepository.Add("Workload", new DevExpress.XtraCharts.Palette("Workload", DevExpress.XtraCharts.PaletteScaleMode.Repeat, new DevExpress.XtraCharts.PaletteEntry[] {
            new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.Silver, System.Drawing.Color.Silver),
            new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.Silver, System.Drawing.Color.Silver),
            new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.Silver, System.Drawing.Color.Silver),
            new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.Silver, System.Drawing.Color.Silver),
            new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(216))))), System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(216)))))),
            new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(216))))), System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(216)))))),
            new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(216))))), System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(216)))))),
            new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(216))))), System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(216)))))),
            new DevExpress.XtraCharts.PaletteEntry(System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(216))))), System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(216))))))}));
            this.ChartControl1.RuntimeHitTesting = true;
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(series1, "series1");
            series1.ShowInLegend = false;
            sideBySideBarSeriesView1.BarWidth = 0.1;
            sideBySideBarSeriesView1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            sideBySideBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series1.View = sideBySideBarSeriesView1;
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
            series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(series2, "series2");
            series2.ShowInLegend = false;
            stackedBarSeriesView1.BarWidth = 0.1;
            stackedBarSeriesView1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(216)))));
            stackedBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series2.View = stackedBarSeriesView1;
            series3.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
            series3.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(series3, "series3");
            stackedBarSeriesView2.BarWidth = 0.1;
            stackedBarSeriesView2.Border.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            stackedBarSeriesView2.Border.Thickness = 2;
            stackedBarSeriesView2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(216)))));
            stackedBarSeriesView2.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series3.View = stackedBarSeriesView2;
            this.ChartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
        series1,
        series2,
        series3};
            this.ChartControl1.TabStop = false;
            chartTitle1.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(chartTitle1, "chartTitle1");
            chartTitle1.Indent = 1;
            chartTitle1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            chartTitle1.Visibility = DevExpress.Utils.DefaultBoolean.True;
            chartTitle1.WordWrap = true;
            resources.ApplyResources(chartTitle2, "chartTitle2");
            chartTitle2.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.False;
            chartTitle2.Indent = 0;
            this.ChartControl1.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle1,
            chartTitle2});
            this.ChartControl1.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.False;
            this.ChartControl1.CustomDrawAxisLabel += new DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler(this.chart_CustomDrawAxisLabel);
            this.ChartControl1.SizeChanged += new System.EventHandler(this.chart_SizeChanged);
            this.ChartControl1.MouseHover += new System.EventHandler(this.ChartControl1_MouseHover);
            this.ChartControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart_MouseMove);
            // 
            // pnlChartOption
            // 
            this.pnlChartOption.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlChartOption.Appearance.BackColor")));
            this.pnlChartOption.Appearance.Options.UseBackColor = true;
            this.pnlChartOption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlChartOption.Controls.Add(this.flowLayoutPanel2);
            this.pnlChartOption.Controls.Add(this.hypShowSnapshotGrid);
            resources.ApplyResources(this.pnlChartOption, "pnlChartOption");
            this.pnlChartOption.Name = "pnlChartOption";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.lblDisplay);
            this.flowLayoutPanel2.Controls.Add(this.checkEditLog);
            this.flowLayoutPanel2.Controls.Add(this.checkEditShowTotal);
            this.flowLayoutPanel2.Controls.Add(this.lblStatistics);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // lblStatistics
            // 
            resources.ApplyResources(this.lblStatistics, "lblStatistics");
            this.lblStatistics.Name = "lblStatistics";
            // 
            // checkEditShowTotal
            // 
            resources.ApplyResources(this.checkEditShowTotal, "checkEditShowTotal");
            this.checkEditShowTotal.Name = "checkEditShowTotal";
            this.checkEditShowTotal.Properties.AutoWidth = true;
            this.checkEditShowTotal.Properties.Caption = resources.GetString("checkEditShowTotal.Properties.Caption");
            // 
            // checkEditLog
            // 
            resources.ApplyResources(this.checkEditLog, "checkEditLog");
            this.checkEditLog.Name = "checkEditLog";
            this.checkEditLog.Properties.AutoWidth = true;
            this.checkEditLog.Properties.Caption = resources.GetString("checkEditLog.Properties.Caption");
            this.checkEditLog.CheckedChanged += new System.EventHandler(this.checkEditLog_CheckedChanged);
            // 
            // lblDisplay
            // 
            resources.ApplyResources(this.lblDisplay, "lblDisplay");
            this.lblDisplay.Name = "lblDisplay";
            // 
            // hypShowSnapshotGrid
            // 
            resources.ApplyResources(this.hypShowSnapshotGrid, "hypShowSnapshotGrid");
            this.hypShowSnapshotGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hypShowSnapshotGrid.Name = "hypShowSnapshotGrid";
            this.hypShowSnapshotGrid.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypShowSnapshotGrid.Properties.Appearance.BackColor")));
            this.hypShowSnapshotGrid.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypShowSnapshotGrid.Properties.Appearance.Font")));
            this.hypShowSnapshotGrid.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypShowSnapshotGrid.Properties.Appearance.ForeColor")));
            this.hypShowSnapshotGrid.Properties.Appearance.Options.UseBackColor = true;
            this.hypShowSnapshotGrid.Properties.Appearance.Options.UseFont = true;
            this.hypShowSnapshotGrid.Properties.Appearance.Options.UseForeColor = true;
            this.hypShowSnapshotGrid.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("hypShowSnapshotGrid.Properties.AppearanceDisabled.Font")));
            this.hypShowSnapshotGrid.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypShowSnapshotGrid.Properties.AppearanceDisabled.ForeColor")));
            this.hypShowSnapshotGrid.Properties.AppearanceDisabled.Options.UseFont = true;
            this.hypShowSnapshotGrid.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.hypShowSnapshotGrid.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hypShowSnapshotGrid.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.hypShowSnapshotGrid.UseParentColorIfTransparent = true;
            this.hypShowSnapshotGrid.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypShowSnapshotGrid_OpenLink);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(0, "qso_Information.png");
            // 
            // toolTipController1
            // 
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // xtraScrollableControl1
            // 
            resources.ApplyResources(this.xtraScrollableControl1, "xtraScrollableControl1");
            this.xtraScrollableControl1.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControl1.Controls.Add(this.ChartControl1);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.SizeChanged += new System.EventHandler(this.xtraScrollableControl1_SizeChanged);
            // 
            // pnlColor
            // 
            this.pnlColor.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlColor.Appearance.BackColor")));
            this.pnlColor.Appearance.Options.UseBackColor = true;
            this.pnlColor.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlColor.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.pnlColor, "pnlColor");
            this.pnlColor.Name = "pnlColor";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.Controls.Add(this.lblLegend2, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblLegend1, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.colorEditPanelTotal, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.colorEditPanelWorkload, 2, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lblLegend2
            // 
            this.lblLegend2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblLegend2.Appearance.BackColor")));
            resources.ApplyResources(this.lblLegend2, "lblLegend2");
            this.lblLegend2.Name = "lblLegend2";
            // 
            // lblLegend1
            // 
            this.lblLegend1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblLegend1.Appearance.BackColor")));
            resources.ApplyResources(this.lblLegend1, "lblLegend1");
            this.lblLegend1.Name = "lblLegend1";
            // 
            // colorEditPanelTotal
            // 
            this.colorEditPanelTotal.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("colorEditPanelTotal.Appearance.BackColor")));
            this.colorEditPanelTotal.Appearance.Options.UseBackColor = true;
            this.colorEditPanelTotal.Color = System.Drawing.Color.Silver;
            resources.ApplyResources(this.colorEditPanelTotal, "colorEditPanelTotal");
            this.colorEditPanelTotal.Name = "colorEditPanelTotal";
            // 
            // colorEditPanelWorkload
            // 
            this.colorEditPanelWorkload.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("colorEditPanelWorkload.Appearance.BackColor")));
            this.colorEditPanelWorkload.Appearance.Options.UseBackColor = true;
            this.colorEditPanelWorkload.Color = System.Drawing.Color.Silver;
            resources.ApplyResources(this.colorEditPanelWorkload, "colorEditPanelWorkload");
            this.colorEditPanelWorkload.Name = "colorEditPanelWorkload";
            // 
            // ucWorkloadChartItem
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucWorkloadChartItem.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.pnlColor);
            this.Controls.Add(this.pnlChartOption);
            this.Name = "ucWorkloadChartItem";
            this.Controls.SetChildIndex(this.popupCtrl, 0);
            this.Controls.SetChildIndex(this.pnlChartOption, 0);
            this.Controls.SetChildIndex(this.pnlColor, 0);
            this.Controls.SetChildIndex(this.xtraScrollableControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChartControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChartOption)).EndInit();
            this.pnlChartOption.ResumeLayout(false);
            this.pnlChartOption.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hypShowSnapshotGrid.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            this.xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlColor)).EndInit();
            this.pnlColor.ResumeLayout(false);
            this.pnlColor.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }                
        #endregion Private Methods        
    }
}
