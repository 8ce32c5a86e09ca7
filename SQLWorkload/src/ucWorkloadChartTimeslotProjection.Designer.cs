namespace ZenmeMex.SQLWorkload
{
    partial class ucWorkloadChartTimeslotProjection
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucWorkloadChartTimeslotProjection));
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.ConstantLine constantLine1 = new DevExpress.XtraCharts.ConstantLine();
            DevExpress.XtraCharts.Series series4 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView1 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.Series series5 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.StackedBarSeriesView stackedBarSeriesView1 = new DevExpress.XtraCharts.StackedBarSeriesView();
            DevExpress.XtraCharts.Series series6 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView2 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.ChartTitle chartTitle2 = new DevExpress.XtraCharts.ChartTitle();
            this.chartStat = new DevExpress.XtraCharts.ChartControl();
            this.pnlChartOption = new DevExpress.XtraEditors.PanelControl();
            this.flowLayoutPanelCheckboxes = new System.Windows.Forms.FlowLayoutPanel();
            this.lblStatistics = new DevExpress.XtraEditors.LabelControl();
            this.checkEditLog = new DevExpress.XtraEditors.CheckEdit();
            this.lblDisplay = new DevExpress.XtraEditors.LabelControl();
            this.flowLayoutPanelSQLSelection = new System.Windows.Forms.FlowLayoutPanel();
            this.lblSQLSelection = new DevExpress.XtraEditors.LabelControl();
            this.hypSQLSelection = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
            this.lblReviewDate = new DevExpress.XtraEditors.LabelControl();
            this.cmbDate = new ZenmeMex.Common.DevExpressCtrls.DevExpressComboBoxEdit();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.xtraScrollableControl1 = new ZenmeMex.Common.BasePanel();
            this.popupCtrlGenInfo = new ZenmeMex.Common.DevExpressPopupContainerControl(this.components);
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblName = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lblCaptionReducePrimary = new DevExpress.XtraEditors.LabelControl();
            this.lblValueReducePrimary = new DevExpress.XtraEditors.LabelControl();
            this.lblCaptionReduceA = new DevExpress.XtraEditors.LabelControl();
            this.lblValueReduceA = new DevExpress.XtraEditors.LabelControl();
            this.lblCaptionReduceB = new DevExpress.XtraEditors.LabelControl();
            this.lblValueReduceB = new DevExpress.XtraEditors.LabelControl();
            this.lblCaptionReduceC = new DevExpress.XtraEditors.LabelControl();
            this.lblValueReduceC = new DevExpress.XtraEditors.LabelControl();
            this.pnlColor = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblLegend3 = new DevExpress.XtraEditors.LabelControl();
            this.lblLegend2 = new DevExpress.XtraEditors.LabelControl();
            this.lblLegend1 = new DevExpress.XtraEditors.LabelControl();
            this.lblLegend4 = new DevExpress.XtraEditors.LabelControl();
            this.colorEditPanelOriginal = new ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel();
            this.colorEditPanelReduced = new ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel();
            this.colorEditPanelIncreased = new ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel();
            this.colorEditPanelSame = new ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartStat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChartOption)).BeginInit();
            this.pnlChartOption.SuspendLayout();
            this.flowLayoutPanelCheckboxes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLog.Properties)).BeginInit();
            this.flowLayoutPanelSQLSelection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hypSQLSelection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDate.Properties)).BeginInit();
            this.xtraScrollableControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrlGenInfo)).BeginInit();
            this.popupCtrlGenInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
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
            // chartStat
            // 
            this.chartStat.AppearanceNameSerializable = "Terracotta Pie";
            this.chartStat.BorderOptions.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartStat.CacheToMemory = true;
            this.chartStat.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            this.chartStat.Cursor = System.Windows.Forms.Cursors.Default;
            constantLine1.AxisValueSerializable = "0";
            constantLine1.Name = "Constant Line 1";
            constantLine1.ShowInLegend = false;
            constantLine1.Title.Visible = false;
            xyDiagram1.AxisX.ConstantLines.AddRange(new DevExpress.XtraCharts.ConstantLine[] {
            constantLine1});
            xyDiagram1.AxisX.DateTimeScaleOptions.AutoGrid = false;
            xyDiagram1.AxisX.DateTimeScaleOptions.GridAlignment = DevExpress.XtraCharts.DateTimeGridAlignment.Minute;
            xyDiagram1.AxisX.DateTimeScaleOptions.MeasureUnit = DevExpress.XtraCharts.DateTimeMeasureUnit.Minute;
            xyDiagram1.AxisX.Label.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
            xyDiagram1.AxisX.Label.ResolveOverlappingOptions.AllowHide = ((bool)(resources.GetObject("resource.AllowHide")));
            xyDiagram1.AxisX.Label.ResolveOverlappingOptions.AllowRotate = ((bool)(resources.GetObject("resource.AllowRotate")));
            xyDiagram1.AxisX.Label.ResolveOverlappingOptions.AllowStagger = ((bool)(resources.GetObject("resource.AllowStagger")));
            xyDiagram1.AxisX.Label.TextPattern = "{A:t}";
            xyDiagram1.AxisX.Tickmarks.MinorVisible = false;
            xyDiagram1.AxisX.Title.Alignment = System.Drawing.StringAlignment.Far;
            xyDiagram1.AxisX.Title.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font1")));
            xyDiagram1.AxisX.Title.Text = resources.GetString("resource.Text");
            xyDiagram1.AxisX.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.Label.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font2")));
            xyDiagram1.AxisY.Tickmarks.MinorVisible = false;
            xyDiagram1.AxisY.Title.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.False;
            xyDiagram1.AxisY.Title.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font3")));
            xyDiagram1.AxisY.Title.Text = resources.GetString("resource.Text1");
            xyDiagram1.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.Margins.Bottom = 1;
            xyDiagram1.Margins.Left = 2;
            xyDiagram1.Margins.Right = 2;
            xyDiagram1.Margins.Top = 1;
            xyDiagram1.PaneDistance = 2;
            this.chartStat.Diagram = xyDiagram1;
            resources.ApplyResources(this.chartStat, "chartStat");
            this.chartStat.Legend.AlignmentHorizontal = ((DevExpress.XtraCharts.LegendAlignmentHorizontal)(resources.GetObject("chartStat.Legend.AlignmentHorizontal")));
            this.chartStat.Legend.AlignmentVertical = ((DevExpress.XtraCharts.LegendAlignmentVertical)(resources.GetObject("chartStat.Legend.AlignmentVertical")));
            this.chartStat.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.chartStat.Legend.EquallySpacedItems = false;
            this.chartStat.Legend.Font = ((System.Drawing.Font)(resources.GetObject("chartStat.Legend.Font")));
            this.chartStat.Legend.Margins.Bottom = 2;
            this.chartStat.Legend.Margins.Left = 2;
            this.chartStat.Legend.Margins.Right = 2;
            this.chartStat.Legend.Margins.Top = 2;
            this.chartStat.Legend.MarkerSize = new System.Drawing.Size(20, 10);
            this.chartStat.Legend.Name = "Default Legend";
            this.chartStat.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartStat.Name = "chartStat";
            this.chartStat.Padding.Bottom = 1;
            this.chartStat.Padding.Left = 9;
            this.chartStat.Padding.Right = 9;
            this.chartStat.Padding.Top = 3;
            this.chartStat.PaletteName = "Apex";
            this.chartStat.RuntimeHitTesting = true;
            series4.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series4.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(series4, "series4");
            series4.ShowInLegend = false;
            sideBySideBarSeriesView1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            sideBySideBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series4.View = sideBySideBarSeriesView1;
            series5.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series5.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(series5, "series5");
            series5.ShowInLegend = false;
            stackedBarSeriesView1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(160)))), ((int)(((byte)(216)))));
            stackedBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series5.View = stackedBarSeriesView1;
            series6.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.DateTime;
            series6.LabelsVisibility = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(series6, "series6");
            sideBySideBarSeriesView2.Border.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            sideBySideBarSeriesView2.Color = System.Drawing.Color.Silver;
            sideBySideBarSeriesView2.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series6.View = sideBySideBarSeriesView2;
            this.chartStat.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series4,
            series5,
            series6};
            this.chartStat.SideBySideBarDistanceFixed = 0;
            this.chartStat.SideBySideEqualBarWidth = false;
            this.chartStat.TabStop = false;
            chartTitle2.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.False;
            resources.ApplyResources(chartTitle2, "chartTitle2");
            chartTitle2.Indent = 1;
            chartTitle2.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
            chartTitle2.WordWrap = true;
            this.chartStat.Titles.AddRange(new DevExpress.XtraCharts.ChartTitle[] {
            chartTitle2});
            this.chartStat.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.False;
            this.chartStat.CustomDrawAxisLabel += new DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler(this.chart_CustomDrawAxisLabel);
            this.chartStat.SizeChanged += new System.EventHandler(this.chart_SizeChanged);
            this.chartStat.MouseHover += new System.EventHandler(this.chartStat_MouseHover);
            this.chartStat.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chart_MouseMove);
            // 
            // pnlChartOption
            // 
            this.pnlChartOption.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlChartOption.Appearance.BackColor")));
            this.pnlChartOption.Appearance.Options.UseBackColor = true;
            this.pnlChartOption.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlChartOption.Controls.Add(this.flowLayoutPanelCheckboxes);
            this.pnlChartOption.Controls.Add(this.flowLayoutPanelSQLSelection);
            resources.ApplyResources(this.pnlChartOption, "pnlChartOption");
            this.pnlChartOption.Name = "pnlChartOption";
            // 
            // flowLayoutPanelCheckboxes
            // 
            resources.ApplyResources(this.flowLayoutPanelCheckboxes, "flowLayoutPanelCheckboxes");
            this.flowLayoutPanelCheckboxes.Controls.Add(this.lblDisplay);
            this.flowLayoutPanelCheckboxes.Controls.Add(this.checkEditLog);
            this.flowLayoutPanelCheckboxes.Controls.Add(this.lblStatistics);
            this.flowLayoutPanelCheckboxes.Name = "flowLayoutPanelCheckboxes";
            // 
            // lblStatistics
            // 
            resources.ApplyResources(this.lblStatistics, "lblStatistics");
            this.lblStatistics.Name = "lblStatistics";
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
            // flowLayoutPanelSQLSelection
            // 
            this.flowLayoutPanelSQLSelection.Controls.Add(this.lblSQLSelection);
            this.flowLayoutPanelSQLSelection.Controls.Add(this.hypSQLSelection);
            this.flowLayoutPanelSQLSelection.Controls.Add(this.lblReviewDate);
            this.flowLayoutPanelSQLSelection.Controls.Add(this.cmbDate);
            resources.ApplyResources(this.flowLayoutPanelSQLSelection, "flowLayoutPanelSQLSelection");
            this.flowLayoutPanelSQLSelection.Name = "flowLayoutPanelSQLSelection";
            // 
            // lblSQLSelection
            // 
            resources.ApplyResources(this.lblSQLSelection, "lblSQLSelection");
            this.lblSQLSelection.Name = "lblSQLSelection";
            // 
            // hypSQLSelection
            // 
            resources.ApplyResources(this.hypSQLSelection, "hypSQLSelection");
            this.hypSQLSelection.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hypSQLSelection.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
            this.hypSQLSelection.Name = "hypSQLSelection";
            this.hypSQLSelection.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hypSQLSelection.Properties.Appearance.BackColor")));
            this.hypSQLSelection.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypSQLSelection.Properties.Appearance.Font")));
            this.hypSQLSelection.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypSQLSelection.Properties.Appearance.ForeColor")));
            this.hypSQLSelection.Properties.Appearance.Options.UseBackColor = true;
            this.hypSQLSelection.Properties.Appearance.Options.UseFont = true;
            this.hypSQLSelection.Properties.Appearance.Options.UseForeColor = true;
            this.hypSQLSelection.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hypSQLSelection.Properties.LinkColor = System.Drawing.Color.Blue;
            this.hypSQLSelection.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.hypSQLSelection.UseParentColorIfTransparent = true;
            this.hypSQLSelection.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypShowAllSQL_OpenLink);
            // 
            // lblReviewDate
            // 
            resources.ApplyResources(this.lblReviewDate, "lblReviewDate");
            this.lblReviewDate.Name = "lblReviewDate";
            // 
            // cmbDate
            // 
            resources.ApplyResources(this.cmbDate, "cmbDate");
            this.cmbDate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmbDate.Name = "cmbDate";
            this.cmbDate.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("cmbDate.Properties.Appearance.BackColor")));
            this.cmbDate.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cmbDate.Properties.Appearance.Font")));
            this.cmbDate.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cmbDate.Properties.Appearance.ForeColor")));
            this.cmbDate.Properties.Appearance.Options.UseBackColor = true;
            this.cmbDate.Properties.Appearance.Options.UseFont = true;
            this.cmbDate.Properties.Appearance.Options.UseForeColor = true;
            this.cmbDate.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("cmbDate.Properties.AppearanceDisabled.Font")));
            this.cmbDate.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("cmbDate.Properties.AppearanceDisabled.ForeColor")));
            this.cmbDate.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cmbDate.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cmbDate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cmbDate.Properties.NullText = resources.GetString("cmbDate.Properties.NullText");
            this.cmbDate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbDate.EditValueChanged += new System.EventHandler(this.cmbDate_EditValueChanged);
            // 
            // toolTipController1
            // 
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // xtraScrollableControl1
            // 
            resources.ApplyResources(this.xtraScrollableControl1, "xtraScrollableControl1");
            this.xtraScrollableControl1.BackColor = System.Drawing.Color.Transparent;
            this.xtraScrollableControl1.Controls.Add(this.popupCtrlGenInfo);
            this.xtraScrollableControl1.Controls.Add(this.chartStat);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.SizeChanged += new System.EventHandler(this.xtraScrollableControl1_SizeChanged);
            // 
            // popupCtrlGenInfo
            // 
            this.popupCtrlGenInfo.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("popupCtrlGenInfo.Appearance.BackColor")));
            this.popupCtrlGenInfo.Appearance.Options.UseBackColor = true;
            this.popupCtrlGenInfo.AutoSetPopupFormMinWidth = false;
            this.popupCtrlGenInfo.Controls.Add(this.panelControl2);
            resources.ApplyResources(this.popupCtrlGenInfo, "popupCtrlGenInfo");
            this.popupCtrlGenInfo.Name = "popupCtrlGenInfo";
            this.popupCtrlGenInfo.PopupFormMinSize = new System.Drawing.Size(200, 140);
            this.popupCtrlGenInfo.PopupFormSize = new System.Drawing.Size(200, 140);
            this.popupCtrlGenInfo.PopupSizeable = false;
            this.popupCtrlGenInfo.ShowPopupCloseButton = false;
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Controls.Add(this.lblName);
            this.panelControl2.Controls.Add(this.labelControl12);
            this.panelControl2.Controls.Add(this.lblCaptionReducePrimary);
            this.panelControl2.Controls.Add(this.lblValueReducePrimary);
            this.panelControl2.Controls.Add(this.lblCaptionReduceA);
            this.panelControl2.Controls.Add(this.lblValueReduceA);
            this.panelControl2.Controls.Add(this.lblCaptionReduceB);
            this.panelControl2.Controls.Add(this.lblValueReduceB);
            this.panelControl2.Controls.Add(this.lblCaptionReduceC);
            this.panelControl2.Controls.Add(this.lblValueReduceC);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // lblName
            // 
            this.lblName.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblName.Appearance.ForeColor")));
            resources.ApplyResources(this.lblName, "lblName");
            this.lblName.Name = "lblName";
            // 
            // labelControl12
            // 
            resources.ApplyResources(this.labelControl12, "labelControl12");
            this.labelControl12.Name = "labelControl12";
            // 
            // lblCaptionReducePrimary
            // 
            this.lblCaptionReducePrimary.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblCaptionReducePrimary.Appearance.Font")));
            resources.ApplyResources(this.lblCaptionReducePrimary, "lblCaptionReducePrimary");
            this.lblCaptionReducePrimary.Name = "lblCaptionReducePrimary";
            // 
            // lblValueReducePrimary
            // 
            this.lblValueReducePrimary.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblValueReducePrimary.Appearance.Font")));
            this.lblValueReducePrimary.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblValueReducePrimary, "lblValueReducePrimary");
            this.lblValueReducePrimary.Name = "lblValueReducePrimary";
            // 
            // lblCaptionReduceA
            // 
            resources.ApplyResources(this.lblCaptionReduceA, "lblCaptionReduceA");
            this.lblCaptionReduceA.Name = "lblCaptionReduceA";
            // 
            // lblValueReduceA
            // 
            this.lblValueReduceA.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblValueReduceA, "lblValueReduceA");
            this.lblValueReduceA.Name = "lblValueReduceA";
            // 
            // lblCaptionReduceB
            // 
            resources.ApplyResources(this.lblCaptionReduceB, "lblCaptionReduceB");
            this.lblCaptionReduceB.Name = "lblCaptionReduceB";
            // 
            // lblValueReduceB
            // 
            this.lblValueReduceB.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblValueReduceB, "lblValueReduceB");
            this.lblValueReduceB.Name = "lblValueReduceB";
            // 
            // lblCaptionReduceC
            // 
            resources.ApplyResources(this.lblCaptionReduceC, "lblCaptionReduceC");
            this.lblCaptionReduceC.Name = "lblCaptionReduceC";
            // 
            // lblValueReduceC
            // 
            this.lblValueReduceC.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.lblValueReduceC, "lblValueReduceC");
            this.lblValueReduceC.Name = "lblValueReduceC";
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
            this.tableLayoutPanel3.Controls.Add(this.lblLegend3, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblLegend2, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblLegend1, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblLegend4, 7, 0);
            this.tableLayoutPanel3.Controls.Add(this.colorEditPanelOriginal, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.colorEditPanelReduced, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.colorEditPanelIncreased, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.colorEditPanelSame, 6, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lblLegend3
            // 
            this.lblLegend3.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblLegend3.Appearance.BackColor")));
            resources.ApplyResources(this.lblLegend3, "lblLegend3");
            this.lblLegend3.Name = "lblLegend3";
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
            // lblLegend4
            // 
            this.lblLegend4.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblLegend4.Appearance.BackColor")));
            resources.ApplyResources(this.lblLegend4, "lblLegend4");
            this.lblLegend4.Name = "lblLegend4";
            // 
            // colorEditPanelOriginal
            // 
            this.colorEditPanelOriginal.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("colorEditPanelOriginal.Appearance.BackColor")));
            this.colorEditPanelOriginal.Appearance.Options.UseBackColor = true;
            this.colorEditPanelOriginal.Color = System.Drawing.Color.Silver;
            resources.ApplyResources(this.colorEditPanelOriginal, "colorEditPanelOriginal");
            this.colorEditPanelOriginal.Name = "colorEditPanelOriginal";
            // 
            // colorEditPanelReduced
            // 
            this.colorEditPanelReduced.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("colorEditPanelReduced.Appearance.BackColor")));
            this.colorEditPanelReduced.Appearance.Options.UseBackColor = true;
            this.colorEditPanelReduced.Color = System.Drawing.Color.Silver;
            resources.ApplyResources(this.colorEditPanelReduced, "colorEditPanelReduced");
            this.colorEditPanelReduced.Name = "colorEditPanelReduced";
            // 
            // colorEditPanelIncreased
            // 
            this.colorEditPanelIncreased.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("colorEditPanelIncreased.Appearance.BackColor")));
            this.colorEditPanelIncreased.Appearance.Options.UseBackColor = true;
            this.colorEditPanelIncreased.Color = System.Drawing.Color.Silver;
            resources.ApplyResources(this.colorEditPanelIncreased, "colorEditPanelIncreased");
            this.colorEditPanelIncreased.Name = "colorEditPanelIncreased";
            // 
            // colorEditPanelSame
            // 
            this.colorEditPanelSame.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("colorEditPanelSame.Appearance.BackColor")));
            this.colorEditPanelSame.Appearance.Options.UseBackColor = true;
            this.colorEditPanelSame.Color = System.Drawing.Color.Silver;
            resources.ApplyResources(this.colorEditPanelSame, "colorEditPanelSame");
            this.colorEditPanelSame.Name = "colorEditPanelSame";
            // 
            // ucWorkloadChartTimeslotProjection
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucWorkloadChartTimeslotProjection.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraScrollableControl1);
            this.Controls.Add(this.pnlChartOption);
            this.Controls.Add(this.pnlColor);
            this.Name = "ucWorkloadChartTimeslotProjection";
            this.Controls.SetChildIndex(this.pnlColor, 0);
            this.Controls.SetChildIndex(this.popupCtrl, 0);
            this.Controls.SetChildIndex(this.pnlChartOption, 0);
            this.Controls.SetChildIndex(this.xtraScrollableControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(stackedBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartStat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlChartOption)).EndInit();
            this.pnlChartOption.ResumeLayout(false);
            this.pnlChartOption.PerformLayout();
            this.flowLayoutPanelCheckboxes.ResumeLayout(false);
            this.flowLayoutPanelCheckboxes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLog.Properties)).EndInit();
            this.flowLayoutPanelSQLSelection.ResumeLayout(false);
            this.flowLayoutPanelSQLSelection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hypSQLSelection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbDate.Properties)).EndInit();
            this.xtraScrollableControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrlGenInfo)).EndInit();
            this.popupCtrlGenInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlColor)).EndInit();
            this.pnlColor.ResumeLayout(false);
            this.pnlColor.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraCharts.ChartControl chartStat;
        private DevExpress.XtraEditors.PanelControl pnlChartOption;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelCheckboxes;
        private DevExpress.XtraEditors.CheckEdit checkEditLog;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private ZenmeMex.Common.BasePanel xtraScrollableControl1;
        private ZenmeMex.Common.DevExpressPopupContainerControl popupCtrlGenInfo;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl lblName;
        private DevExpress.XtraEditors.LabelControl lblCaptionReduceC;
        private DevExpress.XtraEditors.LabelControl lblValueReduceC;
        private DevExpress.XtraEditors.LabelControl lblCaptionReduceA;
        private DevExpress.XtraEditors.LabelControl lblValueReduceA;
        private DevExpress.XtraEditors.LabelControl lblValueReduceB;
        private DevExpress.XtraEditors.LabelControl lblCaptionReduceB;
        private DevExpress.XtraEditors.LabelControl lblValueReducePrimary;
        private DevExpress.XtraEditors.LabelControl lblCaptionReducePrimary;
        private DevExpress.XtraEditors.LabelControl lblDisplay;
        private DevExpress.XtraEditors.LabelControl lblStatistics;
        private ZenmeMex.Common.DevExpressHyperLinkEdit hypSQLSelection;
        private DevExpress.XtraEditors.LabelControl lblSQLSelection;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelSQLSelection;
        private DevExpress.XtraEditors.LabelControl lblReviewDate;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressComboBoxEdit cmbDate;
        private DevExpress.XtraEditors.PanelControl pnlColor;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl lblLegend3;
        private DevExpress.XtraEditors.LabelControl lblLegend2;
        private DevExpress.XtraEditors.LabelControl lblLegend1;
        private DevExpress.XtraEditors.LabelControl lblLegend4;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel colorEditPanelOriginal;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel colorEditPanelReduced;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel colorEditPanelIncreased;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressColorEditPanel colorEditPanelSame;
    }
}
