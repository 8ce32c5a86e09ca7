namespace ZenmeMex.SQLWorkload
{
    partial class ucWorkloadChartTimeslot
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraCharts.ChartControl chartStat;
        private DevExpress.XtraEditors.PanelControl pnlChartOption;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private DevExpress.XtraEditors.CheckEdit checkEditShowTotal;
        private DevExpress.XtraEditors.CheckEdit checkEditLog;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private ZenmeMex.Common.BasePanel xtraScrollableControl1;
        private DevExpress.XtraCharts.ChartControl chartSQLCount;
        private DevExpress.XtraEditors.LabelControl lblStatistics;
        private DevExpress.XtraEditors.LabelControl lblDisplay;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblDataTime;
        private DevExpress.XtraEditors.DateEdit dtEdtPA;
        private ZenmeMex.Common.SimpleLine slVertical;
        private DevExpress.XtraEditors.LabelControl lblTotalTimelots;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressComboBoxEdit cmbDate;
        private ZenmeMex.Common.DevExpressHyperLinkEdit hypShowGrid;
        private DevExpress.XtraEditors.PanelControl pnlColorSummary;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel colorEditPanelSummaryTotal;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel colorEditPanelSummaryWorkload;
        private DevExpress.XtraEditors.PanelControl pnlColorStat;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl lblLegend2;
        private DevExpress.XtraEditors.LabelControl lblLegend1;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel colorEditPanelTotal;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel colorEditPanelWorkload;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucWorkloadChartTimeslot));
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.ConstantLine constantLine1 = new DevExpress.XtraCharts.ConstantLine();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView1 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView1 = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView2 = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle1 = new DevExpress.XtraCharts.ChartTitle();
            DevExpress.XtraCharts.XYDiagram xyDiagram2 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.ConstantLine constantLine2 = new DevExpress.XtraCharts.ConstantLine();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView2 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView3 = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
            chartStat = new DevExpress.XtraCharts.ChartControl();
            pnlChartOption = new DevExpress.XtraEditors.PanelControl();
            flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            lblStatistics = new DevExpress.XtraEditors.LabelControl();
            checkEditShowTotal = new DevExpress.XtraEditors.CheckEdit();
            checkEditLog = new DevExpress.XtraEditors.CheckEdit();
            lblDisplay = new DevExpress.XtraEditors.LabelControl();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            lblDataTime = new DevExpress.XtraEditors.LabelControl();
            dtEdtPA = new DevExpress.XtraEditors.DateEdit();
            cmbDate = new ZenmeMex.Common.DevExpressCtrls.DevExpressComboBoxEdit();
            slVertical = new ZenmeMex.Common.SimpleLine();
            lblTotalTimelots = new DevExpress.XtraEditors.LabelControl();
            hypShowGrid = new ZenmeMex.Common.DevExpressHyperLinkEdit(components);
            toolTipController1 = new DevExpress.Utils.ToolTipController(components);
            xtraScrollableControl1 = new ZenmeMex.Common.BasePanel();
            pnlColorSummary = new DevExpress.XtraEditors.PanelControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            colorEditPanelSummaryTotal = new ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel();
            colorEditPanelSummaryWorkload = new ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel();
            chartSQLCount = new DevExpress.XtraCharts.ChartControl();
            pnlColorStat = new DevExpress.XtraEditors.PanelControl();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            lblLegend2 = new DevExpress.XtraEditors.LabelControl();
            lblLegend1 = new DevExpress.XtraEditors.LabelControl();
            colorEditPanelTotal = new ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel();
            colorEditPanelWorkload = new ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel();
            ((System.ComponentModel.ISupportInitialize)(popupCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chartStat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlChartOption)).BeginInit();
            pnlChartOption.SuspendLayout();
            flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowTotal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditLog.Properties)).BeginInit();
            flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dtEdtPA.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dtEdtPA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(hypShowGrid.Properties)).BeginInit();
            xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(pnlColorSummary)).BeginInit();
            pnlColorSummary.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chartSQLCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pnlColorStat)).BeginInit();
            pnlColorStat.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            SuspendLayout();
            // 
            // popupCtrl
            // 
            popupCtrl.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("popupCtrl.Appearance.BackColor");
            popupCtrl.Appearance.Options.UseBackColor = true;
            // 
            // chartStat
            // 
            chartStat.AppearanceNameSerializable = "Terracotta Pie";
            chartStat.BorderOptions.Visibility = DevExpress.Utils.DefaultBoolean.False;
            chartStat.CacheToMemory = true;
            chartStat.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            chartStat.Cursor = System.Windows.Forms.Cursors.Default;
            constantLine1.AxisValueSerializable = "0";
            constantLine1.Name = "Constant Line 1";
            constantLine1.ShowInLegend = false;
            constantLine1.Title.Visible = false;
            xyDiagram1.AxisX.ConstantLines.AddRange(new DevExpress.XtraCharts.ConstantLine[] { constantLine1 });
            xyDiagram1.AxisX.DateTimeScaleOptions.AutoGrid = false;
            xyDiagram1.AxisX.DateTimeScaleOptions.GridAlignment = DevExpress.XtraCharts.DateTimeGridAlignment.Minute;
            xyDiagram1.AxisX.DateTimeScaleOptions.MeasureUnit = DevExpress.XtraCharts.DateTimeMeasureUnit.Minute;
            xyDiagram1.AxisX.Label.Font = (System.Drawing.Font)resources.GetObject("resource.Font");
            xyDiagram1.AxisX.Label.ResolveOverlappingOptions.AllowHide = (bool)resources.GetObject("resource.AllowHide");
            xyDiagram1.AxisX.Label.ResolveOverlappingOptions.AllowRotate = (bool)resources.GetObject("resource.AllowRotate");
            xyDiagram1.AxisX.Label.ResolveOverlappingOptions.AllowStagger = (bool)resources.GetObject("resource.AllowStagger");
            xyDiagram1.AxisX.Label.TextPattern = "{A:t}";
            xyDiagram1.AxisX.Tickmarks.MinorVisible = false;
            xyDiagram1.AxisX.Title.Alignment = System.Drawing.StringAlignment.Far;
            xyDiagram1.AxisX.Title.Font = (System.Drawing.Font)resources.GetObject("resource.Font1");
            xyDiagram1.AxisX.Title.Text = resources.GetString("resource.Text");
            xyDiagram1.AxisX.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.Label.Font = (System.Drawing.Font)resources.GetObject("resource.Font2");
            xyDiagram1.AxisY.Tickmarks.MinorVisible = false;
            xyDiagram1.AxisY.Title.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.False;
            xyDiagram1.AxisY.Title.Font = (System.Drawing.Font)resources.GetObject("resource.Font3");
            xyDiagram1.AxisY.Title.Text = resources.GetString("resource.Text1");
            xyDiagram1.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.Margins.Bottom = 1;
            xyDiagram1.Margins.Left = 2;
            xyDiagram1.Margins.Right = 2;
            xyDiagram1.Margins.Top = 1;
            xyDiagram1.PaneDistance = 2;
            chartStat.Diagram = xyDiagram1;
            resources.ApplyResources(chartStat, "chartStat");
            chartStat.Legend.AlignmentHorizontal = (DevExpress.XtraCharts.LegendAlignmentHorizontal)resources.GetObject("chartStat.Legend.AlignmentHorizontal");
            chartStat.Legend.AlignmentVertical = (DevExpress.XtraCharts.LegendAlignmentVertical)resources.GetObject("chartStat.Legend.AlignmentVertical");
            chartStat.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            chartStat.Legend.EquallySpacedItems = false;
            chartStat.Legend.Font = (System.Drawing.Font)resources.GetObject("chartStat.Legend.Font");
            chartStat.Legend.Margins.Bottom = 2;
            chartStat.Legend.Margins.Left = 2;
            chartStat.Legend.Margins.Right = 2;
            chartStat.Legend.Margins.Top = 2;
            chartStat.Legend.MarkerSize = new System.Drawing.Size(20, 10);
            chartStat.Legend.Name = "Default Legend";
            chartStat.Name = "chartStat";
            chartStat.Padding.Bottom = 1;
            chartStat.Padding.Left = 1;
            chartStat.Padding.Top = 3;
            chartStat.PaletteName = "Apex";
            chartStat.RuntimeHitTesting = true;
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(series1, "series1");
            series1.ShowInLegend = false;
            sideBySideBarSeriesView1.Color = System.Drawing.Color.FromArgb(192, 192, 192);
            sideBySideBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series1.View = sideBySideBarSeriesView1;
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(series2, "series2");
            series2.ShowInLegend = false;
            stackedBarSeriesView1.Color = System.Drawing.Color.FromArgb(128, 160, 216);
            stackedBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series2.View = stackedBarSeriesView1;
            series3.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series3.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(series3, "series3");
            stackedBarSeriesView2.Border.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            stackedBarSeriesView2.Border.Thickness = 2;
            stackedBarSeriesView2.Color = System.Drawing.Color.FromArgb(128, 160, 216);
            stackedBarSeriesView2.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series3.View = stackedBarSeriesView2;
            chartStat.SeriesSerializable = new DevExpress.XtraCharts.Series[] { series1, series2, series3 };
            chartStat.TabStop = false;
            chartTitle1.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(chartTitle1, "chartTitle1");
            chartTitle1.Indent = 1;
            chartTitle1.TextColor = System.Drawing.Color.FromArgb(1, 1, 1);
            chartTitle1.Visibility = DevExpress.Utils.DefaultBoolean.True;
            chartTitle1.WordWrap = true;
            chartStat.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] { chartTitle1 });
            chartStat.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.False;
            chartStat.CustomDrawAxisLabel += new DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler(chart_CustomDrawAxisLabel);
            chartStat.SizeChanged += new System.EventHandler(chart_SizeChanged);
            chartStat.MouseHover += new System.EventHandler(chartStat_MouseHover);
            chartStat.MouseMove += new System.Windows.Forms.MouseEventHandler(chart_MouseMove);
            // 
            // pnlChartOption
            // 
            pnlChartOption.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("pnlChartOption.Appearance.BackColor");
            pnlChartOption.Appearance.Options.UseBackColor = true;
            pnlChartOption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlChartOption.Controls.Add(flowLayoutPanel2);
            pnlChartOption.Controls.Add(flowLayoutPanel1);
            resources.ApplyResources(pnlChartOption, "pnlChartOption");
            pnlChartOption.Name = "pnlChartOption";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(flowLayoutPanel2, "flowLayoutPanel2");
            flowLayoutPanel2.Controls.Add(lblDisplay);
            flowLayoutPanel2.Controls.Add(checkEditLog);
            flowLayoutPanel2.Controls.Add(checkEditShowTotal);
            flowLayoutPanel2.Controls.Add(lblStatistics);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // lblStatistics
            // 
            resources.ApplyResources(lblStatistics, "lblStatistics");
            lblStatistics.Name = "lblStatistics";
            // 
            // checkEditShowTotal
            // 
            resources.ApplyResources(checkEditShowTotal, "checkEditShowTotal");
            checkEditShowTotal.Name = "checkEditShowTotal";
            checkEditShowTotal.Properties.AutoWidth = true;
            checkEditShowTotal.Properties.Caption = resources.GetString("checkEditShowTotal.Properties.Caption");
            // 
            // checkEditLog
            // 
            resources.ApplyResources(checkEditLog, "checkEditLog");
            checkEditLog.Name = "checkEditLog";
            checkEditLog.Properties.AutoWidth = true;
            checkEditLog.Properties.Caption = resources.GetString("checkEditLog.Properties.Caption");
            checkEditLog.CheckedChanged += new System.EventHandler(checkEditLog_CheckedChanged);
            // 
            // lblDisplay
            // 
            resources.ApplyResources(lblDisplay, "lblDisplay");
            lblDisplay.Name = "lblDisplay";
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.Controls.Add(lblDataTime);
            flowLayoutPanel1.Controls.Add(dtEdtPA);
            flowLayoutPanel1.Controls.Add(cmbDate);
            flowLayoutPanel1.Controls.Add(slVertical);
            flowLayoutPanel1.Controls.Add(lblTotalTimelots);
            flowLayoutPanel1.Controls.Add(hypShowGrid);
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblDataTime
            // 
            resources.ApplyResources(lblDataTime, "lblDataTime");
            lblDataTime.Name = "lblDataTime";
            // 
            // dtEdtPA
            // 
            resources.ApplyResources(dtEdtPA, "dtEdtPA");
            dtEdtPA.Name = "dtEdtPA";
            dtEdtPA.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            dtEdtPA.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("dtEdtPA.Properties.Appearance.BackColor");
            dtEdtPA.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("dtEdtPA.Properties.Appearance.Font");
            dtEdtPA.Properties.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("dtEdtPA.Properties.Appearance.ForeColor");
            dtEdtPA.Properties.Appearance.Options.UseBackColor = true;
            dtEdtPA.Properties.Appearance.Options.UseFont = true;
            dtEdtPA.Properties.Appearance.Options.UseForeColor = true;
            dtEdtPA.Properties.AppearanceDisabled.Font = (System.Drawing.Font)resources.GetObject("dtEdtPA.Properties.AppearanceDisabled.Font");
            dtEdtPA.Properties.AppearanceDisabled.ForeColor = (System.Drawing.Color)resources.GetObject("dtEdtPA.Properties.AppearanceDisabled.ForeColor");
            dtEdtPA.Properties.AppearanceDisabled.Options.UseFont = true;
            dtEdtPA.Properties.AppearanceDisabled.Options.UseForeColor = true;
            dtEdtPA.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            dtEdtPA.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            dtEdtPA.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            dtEdtPA.Properties.DisplayFormat.FormatString = "D";
            dtEdtPA.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            dtEdtPA.Properties.NullText = resources.GetString("dtEdtPA.Properties.NullText");
            dtEdtPA.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            dtEdtPA.EditValueChanged += new System.EventHandler(dtEdtPA_EditValueChanged);
            dtEdtPA.MouseEnter += new System.EventHandler(control_MouseEnter);
            dtEdtPA.MouseLeave += new System.EventHandler(control_MouseLeave);
            // 
            // cmbDate
            // 
            resources.ApplyResources(cmbDate, "cmbDate");
            cmbDate.Cursor = System.Windows.Forms.Cursors.Hand;
            cmbDate.Name = "cmbDate";
            cmbDate.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("cmbDate.Properties.Appearance.BackColor");
            cmbDate.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("cmbDate.Properties.Appearance.Font");
            cmbDate.Properties.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("cmbDate.Properties.Appearance.ForeColor");
            cmbDate.Properties.Appearance.Options.UseBackColor = true;
            cmbDate.Properties.Appearance.Options.UseFont = true;
            cmbDate.Properties.Appearance.Options.UseForeColor = true;
            cmbDate.Properties.AppearanceDisabled.Font = (System.Drawing.Font)resources.GetObject("cmbDate.Properties.AppearanceDisabled.Font");
            cmbDate.Properties.AppearanceDisabled.ForeColor = (System.Drawing.Color)resources.GetObject("cmbDate.Properties.AppearanceDisabled.ForeColor");
            cmbDate.Properties.AppearanceDisabled.Options.UseFont = true;
            cmbDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            cmbDate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            cmbDate.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            cmbDate.Properties.NullText = resources.GetString("cmbDate.Properties.NullText");
            cmbDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            cmbDate.EditValueChanged += new System.EventHandler(cmbDate_EditValueChanged);
            cmbDate.MouseEnter += new System.EventHandler(control_MouseEnter);
            cmbDate.MouseLeave += new System.EventHandler(control_MouseLeave);
            // 
            // slVertical
            // 
            resources.ApplyResources(slVertical, "slVertical");
            slVertical.Name = "slVertical";
            slVertical.Style = ZenmeMex.Common.LineStyle.Vertical;
            // 
            // lblTotalTimelots
            // 
            resources.ApplyResources(lblTotalTimelots, "lblTotalTimelots");
            lblTotalTimelots.Name = "lblTotalTimelots";
            // 
            // hypShowGrid
            // 
            resources.ApplyResources(hypShowGrid, "hypShowGrid");
            hypShowGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            hypShowGrid.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
            hypShowGrid.Name = "hypShowGrid";
            hypShowGrid.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("hypShowGrid.Properties.Appearance.BackColor");
            hypShowGrid.Properties.Appearance.Font = (System.Drawing.Font)resources.GetObject("hypShowGrid.Properties.Appearance.Font");
            hypShowGrid.Properties.Appearance.ForeColor = (System.Drawing.Color)resources.GetObject("hypShowGrid.Properties.Appearance.ForeColor");
            hypShowGrid.Properties.Appearance.Options.UseBackColor = true;
            hypShowGrid.Properties.Appearance.Options.UseFont = true;
            hypShowGrid.Properties.Appearance.Options.UseForeColor = true;
            hypShowGrid.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            hypShowGrid.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            hypShowGrid.UseParentColorIfTransparent = true;
            hypShowGrid.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(hypShowSnapshotGrid_OpenLink);
            // 
            // toolTipController1
            // 
            toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // xtraScrollableControl1
            // 
            resources.ApplyResources(xtraScrollableControl1, "xtraScrollableControl1");
            xtraScrollableControl1.BackColor = System.Drawing.Color.Transparent;
            xtraScrollableControl1.Controls.Add(chartStat);
            xtraScrollableControl1.Controls.Add(pnlColorSummary);
            xtraScrollableControl1.Controls.Add(chartSQLCount);
            xtraScrollableControl1.Controls.Add(pnlColorStat);
            xtraScrollableControl1.Name = "xtraScrollableControl1";
            xtraScrollableControl1.SizeChanged += new System.EventHandler(xtraScrollableControl1_SizeChanged);
            // 
            // pnlColorSummary
            // 
            pnlColorSummary.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("pnlColorSummary.Appearance.BackColor");
            pnlColorSummary.Appearance.Options.UseBackColor = true;
            pnlColorSummary.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlColorSummary.Controls.Add(tableLayoutPanel1);
            resources.ApplyResources(pnlColorSummary, "pnlColorSummary");
            pnlColorSummary.Name = "pnlColorSummary";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel1.Controls.Add(labelControl1, 3, 0);
            tableLayoutPanel1.Controls.Add(labelControl2, 1, 0);
            tableLayoutPanel1.Controls.Add(colorEditPanelSummaryTotal, 0, 0);
            tableLayoutPanel1.Controls.Add(colorEditPanelSummaryWorkload, 2, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelControl1
            // 
            labelControl1.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl1.Appearance.BackColor");
            resources.ApplyResources(labelControl1, "labelControl1");
            labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            labelControl2.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("labelControl2.Appearance.BackColor");
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Name = "labelControl2";
            // 
            // colorEditPanelSummaryTotal
            // 
            colorEditPanelSummaryTotal.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("colorEditPanelSummaryTotal.Appearance.BackColor");
            colorEditPanelSummaryTotal.Appearance.Options.UseBackColor = true;
            colorEditPanelSummaryTotal.Color = System.Drawing.Color.Silver;
            resources.ApplyResources(colorEditPanelSummaryTotal, "colorEditPanelSummaryTotal");
            colorEditPanelSummaryTotal.Name = "colorEditPanelSummaryTotal";
            // 
            // colorEditPanelSummaryWorkload
            // 
            colorEditPanelSummaryWorkload.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("colorEditPanelSummaryWorkload.Appearance.BackColor");
            colorEditPanelSummaryWorkload.Appearance.Options.UseBackColor = true;
            colorEditPanelSummaryWorkload.Color = System.Drawing.Color.Silver;
            resources.ApplyResources(colorEditPanelSummaryWorkload, "colorEditPanelSummaryWorkload");
            colorEditPanelSummaryWorkload.Name = "colorEditPanelSummaryWorkload";
            // 
            // chartSQLCount
            // 
            chartSQLCount.AppearanceNameSerializable = "Terracotta Pie";
            chartSQLCount.BorderOptions.Visibility = DevExpress.Utils.DefaultBoolean.False;
            chartSQLCount.CacheToMemory = true;
            chartSQLCount.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            chartSQLCount.Cursor = System.Windows.Forms.Cursors.Default;
            constantLine2.AxisValueSerializable = "0";
            constantLine2.Name = "Constant Line 1";
            constantLine2.ShowInLegend = false;
            constantLine2.Title.Visible = false;
            xyDiagram2.AxisX.ConstantLines.AddRange(new DevExpress.XtraCharts.ConstantLine[] { constantLine2 });
            xyDiagram2.AxisX.DateTimeScaleOptions.AutoGrid = false;
            xyDiagram2.AxisX.DateTimeScaleOptions.GridAlignment = DevExpress.XtraCharts.DateTimeGridAlignment.Minute;
            xyDiagram2.AxisX.DateTimeScaleOptions.MeasureUnit = DevExpress.XtraCharts.DateTimeMeasureUnit.Minute;
            xyDiagram2.AxisX.Label.Font = (System.Drawing.Font)resources.GetObject("resource.Font4");
            xyDiagram2.AxisX.Label.ResolveOverlappingOptions.AllowHide = (bool)resources.GetObject("resource.AllowHide1");
            xyDiagram2.AxisX.Label.ResolveOverlappingOptions.AllowRotate = (bool)resources.GetObject("resource.AllowRotate1");
            xyDiagram2.AxisX.Label.ResolveOverlappingOptions.AllowStagger = (bool)resources.GetObject("resource.AllowStagger1");
            xyDiagram2.AxisX.Label.TextPattern = "{A:t}";
            xyDiagram2.AxisX.Tickmarks.MinorVisible = false;
            xyDiagram2.AxisX.Title.Alignment = System.Drawing.StringAlignment.Far;
            xyDiagram2.AxisX.Title.Font = (System.Drawing.Font)resources.GetObject("resource.Font5");
            xyDiagram2.AxisX.Title.Text = resources.GetString("resource.Text2");
            xyDiagram2.AxisX.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram2.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram2.AxisY.Label.Font = (System.Drawing.Font)resources.GetObject("resource.Font6");
            xyDiagram2.AxisY.Tickmarks.MinorVisible = false;
            xyDiagram2.AxisY.Title.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.False;
            xyDiagram2.AxisY.Title.Font = (System.Drawing.Font)resources.GetObject("resource.Font7");
            xyDiagram2.AxisY.Title.Text = resources.GetString("resource.Text3");
            xyDiagram2.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram2.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram2.Margins.Bottom = 1;
            xyDiagram2.Margins.Left = 2;
            xyDiagram2.Margins.Right = 2;
            xyDiagram2.Margins.Top = 1;
            xyDiagram2.PaneDistance = 2;
            chartSQLCount.Diagram = xyDiagram2;
            resources.ApplyResources(chartSQLCount, "chartSQLCount");
            chartSQLCount.Legend.AlignmentHorizontal = (DevExpress.XtraCharts.LegendAlignmentHorizontal)resources.GetObject("chartSQLCount.Legend.AlignmentHorizontal");
            chartSQLCount.Legend.AlignmentVertical = (DevExpress.XtraCharts.LegendAlignmentVertical)resources.GetObject("chartSQLCount.Legend.AlignmentVertical");
            chartSQLCount.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            chartSQLCount.Legend.EquallySpacedItems = false;
            chartSQLCount.Legend.Font = (System.Drawing.Font)resources.GetObject("chartSQLCount.Legend.Font");
            chartSQLCount.Legend.Margins.Bottom = 2;
            chartSQLCount.Legend.Margins.Left = 2;
            chartSQLCount.Legend.Margins.Right = 2;
            chartSQLCount.Legend.Margins.Top = 2;
            chartSQLCount.Legend.MarkerSize = new System.Drawing.Size(20, 10);
            chartSQLCount.Legend.Name = "Default Legend";
            chartSQLCount.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            chartSQLCount.Name = "chartSQLCount";
            chartSQLCount.Padding.Bottom = 0;
            chartSQLCount.Padding.Left = 1;
            chartSQLCount.Padding.Right = 17;
            chartSQLCount.Padding.Top = 3;
            chartSQLCount.PaletteName = "Apex";
            chartSQLCount.RuntimeHitTesting = true;
            series4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series4.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(series4, "series4");
            sideBySideBarSeriesView2.Color = System.Drawing.Color.FromArgb(192, 192, 192);
            sideBySideBarSeriesView2.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series4.View = sideBySideBarSeriesView2;
            series5.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series5.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(series5, "series5");
            stackedBarSeriesView3.Color = System.Drawing.Color.FromArgb(139, 216, 129);
            stackedBarSeriesView3.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series5.View = stackedBarSeriesView3;
            chartSQLCount.SeriesSerializable = new DevExpress.XtraCharts.Series[] { series4, series5 };
            chartSQLCount.TabStop = false;
            chartTitle2.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(chartTitle2, "chartTitle2");
            chartTitle2.Indent = 1;
            chartTitle2.TextColor = System.Drawing.Color.FromArgb(1, 1, 1);
            chartTitle2.Visibility = DevExpress.Utils.DefaultBoolean.True;
            chartTitle2.WordWrap = true;
            chartSQLCount.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] { chartTitle2 });
            chartSQLCount.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.False;
            chartSQLCount.CustomDrawAxisLabel += new DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler(chart_CustomDrawAxisLabel);
            chartSQLCount.SizeChanged += new System.EventHandler(chart_SizeChanged);
            chartSQLCount.MouseMove += new System.Windows.Forms.MouseEventHandler(chart_MouseMove);
            // 
            // pnlColorStat
            // 
            pnlColorStat.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("pnlColorStat.Appearance.BackColor");
            pnlColorStat.Appearance.Options.UseBackColor = true;
            pnlColorStat.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pnlColorStat.Controls.Add(tableLayoutPanel3);
            resources.ApplyResources(pnlColorStat, "pnlColorStat");
            pnlColorStat.Name = "pnlColorStat";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel3.Controls.Add(lblLegend2, 3, 0);
            tableLayoutPanel3.Controls.Add(lblLegend1, 1, 0);
            tableLayoutPanel3.Controls.Add(colorEditPanelTotal, 0, 0);
            tableLayoutPanel3.Controls.Add(colorEditPanelWorkload, 2, 0);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lblLegend2
            // 
            lblLegend2.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lblLegend2.Appearance.BackColor");
            resources.ApplyResources(lblLegend2, "lblLegend2");
            lblLegend2.Name = "lblLegend2";
            // 
            // lblLegend1
            // 
            lblLegend1.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("lblLegend1.Appearance.BackColor");
            resources.ApplyResources(lblLegend1, "lblLegend1");
            lblLegend1.Name = "lblLegend1";
            // 
            // colorEditPanelTotal
            // 
            colorEditPanelTotal.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("colorEditPanelTotal.Appearance.BackColor");
            colorEditPanelTotal.Appearance.Options.UseBackColor = true;
            colorEditPanelTotal.Color = System.Drawing.Color.Silver;
            resources.ApplyResources(colorEditPanelTotal, "colorEditPanelTotal");
            colorEditPanelTotal.Name = "colorEditPanelTotal";
            // 
            // colorEditPanelWorkload
            // 
            colorEditPanelWorkload.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("colorEditPanelWorkload.Appearance.BackColor");
            colorEditPanelWorkload.Appearance.Options.UseBackColor = true;
            colorEditPanelWorkload.Color = System.Drawing.Color.Silver;
            resources.ApplyResources(colorEditPanelWorkload, "colorEditPanelWorkload");
            colorEditPanelWorkload.Name = "colorEditPanelWorkload";
            // 
            // ucWorkloadChartTimeslot
            // 
            Appearance.BackColor = (System.Drawing.Color)resources.GetObject("ucWorkloadChartTimeslot.Appearance.BackColor");
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            Controls.Add(xtraScrollableControl1);
            Controls.Add(pnlChartOption);
            Name = "ucWorkloadChartTimeslot";
            Controls.SetChildIndex(popupCtrl, 0);
            Controls.SetChildIndex(pnlChartOption, 0);
            Controls.SetChildIndex(xtraScrollableControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(popupCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chartStat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlChartOption)).EndInit();
            pnlChartOption.ResumeLayout(false);
            pnlChartOption.PerformLayout();
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(checkEditShowTotal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(checkEditLog.Properties)).EndInit();
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dtEdtPA.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dtEdtPA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(hypShowGrid.Properties)).EndInit();
            xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(pnlColorSummary)).EndInit();
            pnlColorSummary.ResumeLayout(false);
            pnlColorSummary.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chartSQLCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pnlColorStat)).EndInit();
            pnlColorStat.ResumeLayout(false);
            pnlColorStat.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
