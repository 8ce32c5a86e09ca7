namespace ZenmeMex.SQLWorkload
{
    partial class ucStatChart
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucStatChart));
            DevExpress.XtraCharts.XYDiagram xyDiagram2 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.ConstantLine constantLine1 = new DevExpress.XtraCharts.ConstantLine();
            DevExpress.XtraCharts.SecondaryAxisX secondaryAxisX1 = new DevExpress.XtraCharts.SecondaryAxisX();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel1 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView1 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.Series series2 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel2 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView2 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            DevExpress.XtraCharts.Series series3 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel3 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.SideBySideBarSeriesView sideBySideBarSeriesView3 = new DevExpress.XtraCharts.SideBySideBarSeriesView();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitleFour = new DevExpress.XtraEditors.LabelControl();
            this.lblTitleThree = new DevExpress.XtraEditors.LabelControl();
            this.lblValueFour = new DevExpress.XtraEditors.LabelControl();
            this.lblValueThree = new DevExpress.XtraEditors.LabelControl();
            this.lblValueTwo = new DevExpress.XtraEditors.LabelControl();
            this.lblValueOne = new DevExpress.XtraEditors.LabelControl();
            this.lblTitleTwo = new DevExpress.XtraEditors.LabelControl();
            this.lblTitleOne = new DevExpress.XtraEditors.LabelControl();
            this.lblImproveLabel = new System.Windows.Forms.Label();
            this.lblSpaceThree = new DevExpress.XtraEditors.LabelControl();
            this.lblSpaceFour = new DevExpress.XtraEditors.LabelControl();
            this.lblSpaceTwo = new DevExpress.XtraEditors.LabelControl();
            this.checkEditAutoY = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.popupCtrl = new ZenmeMex.Common.DevExpressPopupContainerControl(this.components);
            this.ucPopupLabels2 = new ucPopupLabels();
            this.chartControl1 = new DevExpress.XtraCharts.ChartControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlColorEditReduced = new DevExpress.XtraEditors.PanelControl();
            this.edt_ColorEdit_Reduced = new ZenmeMex.Common.DevExpressColorEdit();
            this.pnlColorEditIncreased = new DevExpress.XtraEditors.PanelControl();
            this.edt_ColorEdit_Increased = new ZenmeMex.Common.DevExpressColorEdit();
            this.lblLegendIncreased = new DevExpress.XtraEditors.LabelControl();
            this.lblLegendReduced = new DevExpress.XtraEditors.LabelControl();
            this.pnlColorEditOriginal = new DevExpress.XtraEditors.PanelControl();
            this.edt_ColorEdit_Orginal = new ZenmeMex.Common.DevExpressColorEdit();
            this.lblLegendOriginal = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.baseTableLayoutPanel1 = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoY.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl)).BeginInit();
            this.popupCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisX1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView3)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlColorEditReduced)).BeginInit();
            this.pnlColorEditReduced.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edt_ColorEdit_Reduced.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlColorEditIncreased)).BeginInit();
            this.pnlColorEditIncreased.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edt_ColorEdit_Increased.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlColorEditOriginal)).BeginInit();
            this.pnlColorEditOriginal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edt_ColorEdit_Orginal.Properties)).BeginInit();
            this.tableLayoutPanel8.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.baseTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.lblTitleFour, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.lblTitleThree, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblValueFour, 2, 3);
            this.tableLayoutPanel4.Controls.Add(this.lblValueThree, 2, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblValueTwo, 2, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblValueOne, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblTitleTwo, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblTitleOne, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblImproveLabel, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblSpaceThree, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblSpaceFour, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.lblSpaceTwo, 0, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // lblTitleFour
            // 
            resources.ApplyResources(this.lblTitleFour, "lblTitleFour");
            this.lblTitleFour.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblTitleFour.Appearance.BackColor")));
            this.lblTitleFour.Name = "lblTitleFour";
            // 
            // lblTitleThree
            // 
            resources.ApplyResources(this.lblTitleThree, "lblTitleThree");
            this.lblTitleThree.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblTitleThree.Appearance.BackColor")));
            this.lblTitleThree.Name = "lblTitleThree";
            // 
            // lblValueFour
            // 
            resources.ApplyResources(this.lblValueFour, "lblValueFour");
            this.lblValueFour.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblValueFour.Appearance.BackColor")));
            this.lblValueFour.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblValueFour.Name = "lblValueFour";
            // 
            // lblValueThree
            // 
            resources.ApplyResources(this.lblValueThree, "lblValueThree");
            this.lblValueThree.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblValueThree.Appearance.BackColor")));
            this.lblValueThree.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblValueThree.Name = "lblValueThree";
            // 
            // lblValueTwo
            // 
            resources.ApplyResources(this.lblValueTwo, "lblValueTwo");
            this.lblValueTwo.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblValueTwo.Appearance.BackColor")));
            this.lblValueTwo.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblValueTwo.Name = "lblValueTwo";
            // 
            // lblValueOne
            // 
            resources.ApplyResources(this.lblValueOne, "lblValueOne");
            this.lblValueOne.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblValueOne.Appearance.BackColor")));
            this.lblValueOne.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblValueOne.Name = "lblValueOne";
            // 
            // lblTitleTwo
            // 
            resources.ApplyResources(this.lblTitleTwo, "lblTitleTwo");
            this.lblTitleTwo.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblTitleTwo.Appearance.BackColor")));
            this.lblTitleTwo.Name = "lblTitleTwo";
            // 
            // lblTitleOne
            // 
            resources.ApplyResources(this.lblTitleOne, "lblTitleOne");
            this.lblTitleOne.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblTitleOne.Appearance.BackColor")));
            this.lblTitleOne.Name = "lblTitleOne";
            // 
            // lblImproveLabel
            // 
            resources.ApplyResources(this.lblImproveLabel, "lblImproveLabel");
            this.lblImproveLabel.Name = "lblImproveLabel";
            // 
            // lblSpaceThree
            // 
            resources.ApplyResources(this.lblSpaceThree, "lblSpaceThree");
            this.lblSpaceThree.Name = "lblSpaceThree";
            // 
            // lblSpaceFour
            // 
            resources.ApplyResources(this.lblSpaceFour, "lblSpaceFour");
            this.lblSpaceFour.Name = "lblSpaceFour";
            // 
            // lblSpaceTwo
            // 
            resources.ApplyResources(this.lblSpaceTwo, "lblSpaceTwo");
            this.lblSpaceTwo.Name = "lblSpaceTwo";
            // 
            // checkEditAutoY
            // 
            resources.ApplyResources(this.checkEditAutoY, "checkEditAutoY");
            this.checkEditAutoY.AutoSizeInLayoutControl = true;
            this.checkEditAutoY.Name = "checkEditAutoY";
            this.checkEditAutoY.Properties.AutoWidth = true;
            this.checkEditAutoY.Properties.Caption = resources.GetString("checkEditAutoY.Properties.Caption");
            this.checkEditAutoY.CheckedChanged += new System.EventHandler(this.checkEditAutoY_CheckedChanged);
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl2.Appearance.BackColor")));
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.popupCtrl);
            this.panelControl2.Controls.Add(this.chartControl1);
            this.panelControl2.Name = "panelControl2";
            // 
            // popupCtrl
            // 
            this.popupCtrl.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("popupCtrl.Appearance.BackColor")));
            this.popupCtrl.Appearance.Options.UseBackColor = true;
            this.popupCtrl.AutoSetPopupFormMinWidth = false;
            resources.ApplyResources(this.popupCtrl, "popupCtrl");
            this.popupCtrl.Controls.Add(this.ucPopupLabels2);
            this.popupCtrl.CustomPopupFormBackColor = System.Drawing.Color.FromArgb(230, 242, 255);
            this.popupCtrl.Name = "popupCtrl";
            this.popupCtrl.PopupFormMinSize = new System.Drawing.Size(100, 50);
            this.popupCtrl.PopupFormSize = new System.Drawing.Size(100, 50);
            this.popupCtrl.PopupSizeable = false;
            this.popupCtrl.ShowPopupCloseButton = false;
            // 
            // ucPopupLabels2
            // 
            this.ucPopupLabels2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucPopupLabels2.Appearance.BackColor")));
            this.ucPopupLabels2.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucPopupLabels2, "ucPopupLabels2");
            this.ucPopupLabels2.Name = "ucPopupLabels2";
            this.ucPopupLabels2.TabStop = false;
            // 
            // chartControl1
            // 
            this.chartControl1.AppearanceNameSerializable = "In A Fog";
            this.chartControl1.BorderOptions.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControl1.CrosshairEnabled = DevExpress.Utils.DefaultBoolean.False;
            this.chartControl1.Cursor = System.Windows.Forms.Cursors.Default;
            xyDiagram2.AxisX.Color = System.Drawing.Color.Black;
            xyDiagram2.AxisX.Label.ResolveOverlappingOptions.AllowHide = ((bool)(resources.GetObject("resource.AllowHide")));
            xyDiagram2.AxisX.Label.ResolveOverlappingOptions.AllowRotate = ((bool)(resources.GetObject("resource.AllowRotate")));
            xyDiagram2.AxisX.Label.ResolveOverlappingOptions.AllowStagger = ((bool)(resources.GetObject("resource.AllowStagger")));
            xyDiagram2.AxisX.Tickmarks.MinorVisible = false;
            xyDiagram2.AxisX.Title.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.False;
            xyDiagram2.AxisX.Title.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font")));
            xyDiagram2.AxisX.Title.Text = resources.GetString("resource.Text");
            xyDiagram2.AxisX.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram2.AxisX.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram2.AxisX.VisibleInPanesSerializable = "-1";
            constantLine1.AxisValueSerializable = "0";
            constantLine1.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            constantLine1.Name = "";
            constantLine1.ShowBehind = true;
            constantLine1.ShowInLegend = false;
            constantLine1.Title.Visible = false;
            xyDiagram2.AxisY.ConstantLines.AddRange(new DevExpress.XtraCharts.ConstantLine[] {
            constantLine1});
            xyDiagram2.AxisY.Label.TextPattern = "{V:N0}";
            xyDiagram2.AxisY.Title.EnableAntialiasing = DevExpress.Utils.DefaultBoolean.False;
            xyDiagram2.AxisY.Title.Font = ((System.Drawing.Font)(resources.GetObject("resource.Font1")));
            xyDiagram2.AxisY.Title.Text = resources.GetString("resource.Text1");
            xyDiagram2.AxisY.Title.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram2.AxisY.Visibility = DevExpress.Utils.DefaultBoolean.True;
            xyDiagram2.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram2.AxisY.VisualRange.Auto = false;
            xyDiagram2.AxisY.VisualRange.AutoSideMargins = false;
            xyDiagram2.AxisY.VisualRange.MaxValueSerializable = "100";
            xyDiagram2.AxisY.VisualRange.MinValueSerializable = "0";
            xyDiagram2.AxisY.VisualRange.SideMarginsValue = 0D;
            xyDiagram2.AxisY.WholeRange.Auto = false;
            xyDiagram2.AxisY.WholeRange.AutoSideMargins = false;
            xyDiagram2.AxisY.WholeRange.MaxValueSerializable = "100";
            xyDiagram2.AxisY.WholeRange.MinValueSerializable = "0";
            xyDiagram2.AxisY.WholeRange.SideMarginsValue = 0D;
            xyDiagram2.DefaultPane.BackColor = System.Drawing.Color.White;
            xyDiagram2.DefaultPane.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            xyDiagram2.Margins.Bottom = 3;
            xyDiagram2.Margins.Left = 3;
            xyDiagram2.Margins.Right = 3;
            xyDiagram2.Margins.Top = 3;
            resources.ApplyResources(secondaryAxisX1, "secondaryAxisX1");
            secondaryAxisX1.AxisID = 0;
            secondaryAxisX1.Name = "Secondary AxisX 1";
            secondaryAxisX1.Tickmarks.MinorVisible = false;
            secondaryAxisX1.Visibility = DevExpress.Utils.DefaultBoolean.False;
            secondaryAxisX1.VisibleInPanesSerializable = "-1";
            xyDiagram2.SecondaryAxesX.AddRange(new DevExpress.XtraCharts.SecondaryAxisX[] {
            secondaryAxisX1});
            this.chartControl1.Diagram = xyDiagram2;
            resources.ApplyResources(this.chartControl1, "chartControl1");
            this.chartControl1.EmptyChartText.Text = resources.GetString("chartControl1.EmptyChartText.Text");
            this.chartControl1.Legend.AlignmentHorizontal = ((DevExpress.XtraCharts.LegendAlignmentHorizontal)(resources.GetObject("chartControl1.Legend.AlignmentHorizontal")));
            this.chartControl1.Legend.AlignmentVertical = ((DevExpress.XtraCharts.LegendAlignmentVertical)(resources.GetObject("chartControl1.Legend.AlignmentVertical")));
            this.chartControl1.Legend.Direction = DevExpress.XtraCharts.LegendDirection.LeftToRight;
            this.chartControl1.Legend.EquallySpacedItems = false;
            this.chartControl1.Legend.Visibility = DevExpress.Utils.DefaultBoolean.False;
            this.chartControl1.Name = "chartControl1";
            this.chartControl1.Padding.Bottom = 3;
            this.chartControl1.Padding.Left = 3;
            this.chartControl1.Padding.Right = 3;
            this.chartControl1.Padding.Top = 3;
            this.chartControl1.RuntimeHitTesting = true;
            series1.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
            sideBySideBarSeriesLabel1.Border.Visibility = DevExpress.Utils.DefaultBoolean.False;
            sideBySideBarSeriesLabel1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Empty;
            sideBySideBarSeriesLabel1.LineVisibility = DevExpress.Utils.DefaultBoolean.False;
            sideBySideBarSeriesLabel1.Position = DevExpress.XtraCharts.BarSeriesLabelPosition.Top;
            sideBySideBarSeriesLabel1.ResolveOverlappingMode = DevExpress.XtraCharts.ResolveOverlappingMode.Default;
            sideBySideBarSeriesLabel1.ShowForZeroValues = true;
            sideBySideBarSeriesLabel1.TextColor = System.Drawing.Color.FromArgb(59, 142, 68);
            series1.Label = sideBySideBarSeriesLabel1;
            series1.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(series1, "series1");
            sideBySideBarSeriesView1.AxisXName = "Secondary AxisX 1";
            sideBySideBarSeriesView1.BarWidth = 0.4D;
            sideBySideBarSeriesView1.Color = System.Drawing.Color.Silver;
            sideBySideBarSeriesView1.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series1.View = sideBySideBarSeriesView1;
            series2.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
            sideBySideBarSeriesLabel2.Border.Visibility = DevExpress.Utils.DefaultBoolean.False;
            sideBySideBarSeriesLabel2.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Empty;
            sideBySideBarSeriesLabel2.LineVisibility = DevExpress.Utils.DefaultBoolean.False;
            sideBySideBarSeriesLabel2.Position = DevExpress.XtraCharts.BarSeriesLabelPosition.Top;
            sideBySideBarSeriesLabel2.ResolveOverlappingMode = DevExpress.XtraCharts.ResolveOverlappingMode.Default;
            sideBySideBarSeriesLabel2.ShowForZeroValues = true;
            sideBySideBarSeriesLabel2.TextColor = System.Drawing.Color.FromArgb(164, 113, 113);
            sideBySideBarSeriesLabel2.TextPattern = "{V:N2}";
            series2.Label = sideBySideBarSeriesLabel2;
            series2.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(series2, "series2");
            sideBySideBarSeriesView2.BarWidth = 0.2D;
            sideBySideBarSeriesView2.Color = System.Drawing.Color.FromArgb(134, 198, 141);
            sideBySideBarSeriesView2.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series2.View = sideBySideBarSeriesView2;
            series3.ArgumentScaleType = DevExpress.XtraCharts.ScaleType.Qualitative;
            sideBySideBarSeriesLabel3.Border.Visibility = DevExpress.Utils.DefaultBoolean.False;
            sideBySideBarSeriesLabel3.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Empty;
            sideBySideBarSeriesLabel3.LineVisibility = DevExpress.Utils.DefaultBoolean.False;
            sideBySideBarSeriesLabel3.ResolveOverlappingMode = DevExpress.XtraCharts.ResolveOverlappingMode.Default;
            sideBySideBarSeriesLabel3.ShowForZeroValues = true;
            sideBySideBarSeriesLabel3.TextColor = System.Drawing.Color.Black;
            series3.Label = sideBySideBarSeriesLabel3;
            resources.ApplyResources(series3, "series3");
            sideBySideBarSeriesView3.BarWidth = 0.2D;
            sideBySideBarSeriesView3.Color = System.Drawing.Color.FromArgb(216, 178, 178);
            sideBySideBarSeriesView3.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
            series3.View = sideBySideBarSeriesView3;
            this.chartControl1.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1,
            series2,
            series3};
            this.chartControl1.SideBySideEqualBarWidth = false;
            this.chartControl1.TabStop = false;
            this.chartControl1.ToolTipEnabled = DevExpress.Utils.DefaultBoolean.False;
            this.chartControl1.CustomDrawSeries += new DevExpress.XtraCharts.CustomDrawSeriesEventHandler(this.chartControl1_CustomDrawSeries);
            this.chartControl1.CustomDrawSeriesPoint += new DevExpress.XtraCharts.CustomDrawSeriesPointEventHandler(this.chartControl1_CustomDrawSeriesPoint);
            this.chartControl1.CustomDrawAxisLabel += new DevExpress.XtraCharts.CustomDrawAxisLabelEventHandler(this.chartControl1_CustomDrawAxisLabel);
            this.chartControl1.SizeChanged += new System.EventHandler(this.chartControl1_SizeChanged);
            this.chartControl1.MouseLeave += new System.EventHandler(this.chartControl1_MouseLeave);
            this.chartControl1.MouseHover += new System.EventHandler(this.chartControl1_MouseHover);
            this.chartControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.chartControl1_MouseMove);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.Controls.Add(this.pnlColorEditReduced, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.pnlColorEditIncreased, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblLegendIncreased, 5, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblLegendReduced, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.pnlColorEditOriginal, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblLegendOriginal, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // pnlColorEditReduced
            // 
            this.pnlColorEditReduced.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlColorEditReduced.Appearance.BackColor")));
            this.pnlColorEditReduced.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("pnlColorEditReduced.Appearance.BorderColor")));
            this.pnlColorEditReduced.Appearance.Options.UseBackColor = true;
            this.pnlColorEditReduced.Appearance.Options.UseBorderColor = true;
            this.pnlColorEditReduced.Controls.Add(this.edt_ColorEdit_Reduced);
            resources.ApplyResources(this.pnlColorEditReduced, "pnlColorEditReduced");
            this.pnlColorEditReduced.Name = "pnlColorEditReduced";
            // 
            // edt_ColorEdit_Reduced
            // 
            this.edt_ColorEdit_Reduced.Cursor = System.Windows.Forms.Cursors.Hand;
            this.edt_ColorEdit_Reduced.DisplayMode = ZenmeMex.Common.TDisplayMode.Quest;
            resources.ApplyResources(this.edt_ColorEdit_Reduced, "edt_ColorEdit_Reduced");
            this.edt_ColorEdit_Reduced.Name = "edt_ColorEdit_Reduced";
            this.edt_ColorEdit_Reduced.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("edt_ColorEdit_Reduced.Properties.Appearance.BackColor")));
            this.edt_ColorEdit_Reduced.Properties.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("edt_ColorEdit_Reduced.Properties.Appearance.BorderColor")));
            this.edt_ColorEdit_Reduced.Properties.Appearance.Options.UseBackColor = true;
            this.edt_ColorEdit_Reduced.Properties.Appearance.Options.UseBorderColor = true;
            this.edt_ColorEdit_Reduced.Properties.AppearanceFocused.BackColor = ((System.Drawing.Color)(resources.GetObject("edt_ColorEdit_Reduced.Properties.AppearanceFocused.BackColor")));
            this.edt_ColorEdit_Reduced.Properties.AppearanceFocused.BorderColor = ((System.Drawing.Color)(resources.GetObject("edt_ColorEdit_Reduced.Properties.AppearanceFocused.BorderColor")));
            this.edt_ColorEdit_Reduced.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.edt_ColorEdit_Reduced.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.edt_ColorEdit_Reduced.Properties.AutoHeight = ((bool)(resources.GetObject("edt_ColorEdit_Reduced.Properties.AutoHeight")));
            this.edt_ColorEdit_Reduced.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edt_ColorEdit_Reduced.Properties.Buttons"))))});
            this.edt_ColorEdit_Reduced.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.edt_ColorEdit_Reduced.ColorChanged += new System.EventHandler(this.edt_ColorEdit_Reduced_ColorChanged);
            this.edt_ColorEdit_Reduced.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.edt_ColorEdit_Reduced_QueryCloseUp);
            this.edt_ColorEdit_Reduced.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.edt_ColorEdit_Reduced_QueryPopUp);
            this.edt_ColorEdit_Reduced.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.edt_ColorEdit_Reduced_EditValueChanging);
            this.edt_ColorEdit_Reduced.Enter += new System.EventHandler(this.edt_ColorEdit_Reduced_Enter);
            this.edt_ColorEdit_Reduced.Leave += new System.EventHandler(this.edt_ColorEdit_Reduced_Leave);
            // 
            // pnlColorEditIncreased
            // 
            this.pnlColorEditIncreased.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlColorEditIncreased.Appearance.BackColor")));
            this.pnlColorEditIncreased.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("pnlColorEditIncreased.Appearance.BorderColor")));
            this.pnlColorEditIncreased.Appearance.Options.UseBackColor = true;
            this.pnlColorEditIncreased.Appearance.Options.UseBorderColor = true;
            resources.ApplyResources(this.pnlColorEditIncreased, "pnlColorEditIncreased");
            this.pnlColorEditIncreased.Controls.Add(this.edt_ColorEdit_Increased);
            this.pnlColorEditIncreased.Name = "pnlColorEditIncreased";
            // 
            // edt_ColorEdit_Increased
            // 
            this.edt_ColorEdit_Increased.Cursor = System.Windows.Forms.Cursors.Hand;
            this.edt_ColorEdit_Increased.DisplayMode = ZenmeMex.Common.TDisplayMode.Quest;
            resources.ApplyResources(this.edt_ColorEdit_Increased, "edt_ColorEdit_Increased");
            this.edt_ColorEdit_Increased.Name = "edt_ColorEdit_Increased";
            this.edt_ColorEdit_Increased.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("edt_ColorEdit_Increased.Properties.Appearance.BackColor")));
            this.edt_ColorEdit_Increased.Properties.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("edt_ColorEdit_Increased.Properties.Appearance.BorderColor")));
            this.edt_ColorEdit_Increased.Properties.Appearance.Options.UseBackColor = true;
            this.edt_ColorEdit_Increased.Properties.Appearance.Options.UseBorderColor = true;
            this.edt_ColorEdit_Increased.Properties.AppearanceFocused.BackColor = ((System.Drawing.Color)(resources.GetObject("edt_ColorEdit_Increased.Properties.AppearanceFocused.BackColor")));
            this.edt_ColorEdit_Increased.Properties.AppearanceFocused.BorderColor = ((System.Drawing.Color)(resources.GetObject("edt_ColorEdit_Increased.Properties.AppearanceFocused.BorderColor")));
            this.edt_ColorEdit_Increased.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.edt_ColorEdit_Increased.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.edt_ColorEdit_Increased.Properties.AutoHeight = ((bool)(resources.GetObject("edt_ColorEdit_Increased.Properties.AutoHeight")));
            this.edt_ColorEdit_Increased.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edt_ColorEdit_Increased.Properties.Buttons"))))});
            this.edt_ColorEdit_Increased.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.edt_ColorEdit_Increased.ColorChanged += new System.EventHandler(this.edt_ColorEdit_Increased_ColorChanged);
            this.edt_ColorEdit_Increased.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.edt_ColorEdit_Increased_QueryCloseUp);
            this.edt_ColorEdit_Increased.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.edt_ColorEdit_Increased_QueryPopUp);
            this.edt_ColorEdit_Increased.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.edt_ColorEdit_Increased_EditValueChanging);
            this.edt_ColorEdit_Increased.Enter += new System.EventHandler(this.edt_ColorEdit_Increased_Enter);
            this.edt_ColorEdit_Increased.Leave += new System.EventHandler(this.edt_ColorEdit_Increased_Leave);
            // 
            // lblLegendIncreased
            // 
            resources.ApplyResources(this.lblLegendIncreased, "lblLegendIncreased");
            this.lblLegendIncreased.Name = "lblLegendIncreased";
            // 
            // lblLegendReduced
            // 
            resources.ApplyResources(this.lblLegendReduced, "lblLegendReduced");
            this.lblLegendReduced.Name = "lblLegendReduced";
            // 
            // pnlColorEditOriginal
            // 
            this.pnlColorEditOriginal.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlColorEditOriginal.Appearance.BackColor")));
            this.pnlColorEditOriginal.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("pnlColorEditOriginal.Appearance.BorderColor")));
            this.pnlColorEditOriginal.Appearance.Options.UseBackColor = true;
            this.pnlColorEditOriginal.Appearance.Options.UseBorderColor = true;
            resources.ApplyResources(this.pnlColorEditOriginal, "pnlColorEditOriginal");
            this.pnlColorEditOriginal.Controls.Add(this.edt_ColorEdit_Orginal);
            this.pnlColorEditOriginal.Name = "pnlColorEditOriginal";
            // 
            // edt_ColorEdit_Orginal
            // 
            this.edt_ColorEdit_Orginal.Cursor = System.Windows.Forms.Cursors.Hand;
            this.edt_ColorEdit_Orginal.DisplayMode = ZenmeMex.Common.TDisplayMode.Quest;
            resources.ApplyResources(this.edt_ColorEdit_Orginal, "edt_ColorEdit_Orginal");
            this.edt_ColorEdit_Orginal.Name = "edt_ColorEdit_Orginal";
            this.edt_ColorEdit_Orginal.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("edt_ColorEdit_Orginal.Properties.Appearance.BackColor")));
            this.edt_ColorEdit_Orginal.Properties.Appearance.BorderColor = ((System.Drawing.Color)(resources.GetObject("edt_ColorEdit_Orginal.Properties.Appearance.BorderColor")));
            this.edt_ColorEdit_Orginal.Properties.Appearance.Options.UseBackColor = true;
            this.edt_ColorEdit_Orginal.Properties.Appearance.Options.UseBorderColor = true;
            this.edt_ColorEdit_Orginal.Properties.AppearanceFocused.BackColor = ((System.Drawing.Color)(resources.GetObject("edt_ColorEdit_Orginal.Properties.AppearanceFocused.BackColor")));
            this.edt_ColorEdit_Orginal.Properties.AppearanceFocused.BorderColor = ((System.Drawing.Color)(resources.GetObject("edt_ColorEdit_Orginal.Properties.AppearanceFocused.BorderColor")));
            this.edt_ColorEdit_Orginal.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.edt_ColorEdit_Orginal.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.edt_ColorEdit_Orginal.Properties.AutoHeight = ((bool)(resources.GetObject("edt_ColorEdit_Orginal.Properties.AutoHeight")));
            this.edt_ColorEdit_Orginal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edt_ColorEdit_Orginal.Properties.Buttons"))))});
            this.edt_ColorEdit_Orginal.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.edt_ColorEdit_Orginal.ColorChanged += new System.EventHandler(this.edt_ColorEdit_Orginal_ColorChanged);
            this.edt_ColorEdit_Orginal.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.edt_ColorEdit_Orginal_QueryCloseUp);
            this.edt_ColorEdit_Orginal.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.edt_ColorEdit_Orginal_QueryPopUp);
            this.edt_ColorEdit_Orginal.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.edt_ColorEdit_Orginal_EditValueChanging);
            this.edt_ColorEdit_Orginal.Enter += new System.EventHandler(this.edt_ColorEdit_Orginal_Enter);
            this.edt_ColorEdit_Orginal.Leave += new System.EventHandler(this.edt_ColorEdit_Orginal_Leave);
            // 
            // lblLegendOriginal
            // 
            resources.ApplyResources(this.lblLegendOriginal, "lblLegendOriginal");
            this.lblLegendOriginal.Name = "lblLegendOriginal";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.labelControl5, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.tableLayoutPanel9, 1, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.labelControl6, 1, 0);
            this.tableLayoutPanel9.Controls.Add(this.labelControl7, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.labelControl8, 0, 0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // labelControl8
            // 
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.panelControl2, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.checkEditAutoY, 0, 3);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // ucStatChart
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucStatChart.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.baseTableLayoutPanel1);
            this.Name = "ucStatChart";
            this.Load += new System.EventHandler(this.ucStatChart_Load);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoY.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupCtrl)).EndInit();
            this.popupCtrl.ResumeLayout(false);
            this.popupCtrl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(secondaryAxisX1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl1)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlColorEditReduced)).EndInit();
            this.pnlColorEditReduced.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edt_ColorEdit_Reduced.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlColorEditIncreased)).EndInit();
            this.pnlColorEditIncreased.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edt_ColorEdit_Increased.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlColorEditOriginal)).EndInit();
            this.pnlColorEditOriginal.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edt_ColorEdit_Orginal.Properties)).EndInit();
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DevExpress.XtraCharts.XYDiagram xyDiagram1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraCharts.ChartControl chartControl1;
        private DevExpress.XtraEditors.CheckEdit checkEditAutoY;
        protected ZenmeMex.Common.DevExpressPopupContainerControl popupCtrl;
        private ucPopupLabels ucPopupLabels2;
        private DevExpress.XtraEditors.LabelControl lblValueOne;
        private DevExpress.XtraEditors.LabelControl lblTitleOne;
        private DevExpress.XtraEditors.LabelControl lblValueTwo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl lblTitleTwo;
        private DevExpress.XtraEditors.LabelControl lblValueThree;
        private DevExpress.XtraEditors.LabelControl lblTitleThree;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.LabelControl lblSpaceThree;
        private DevExpress.XtraEditors.LabelControl lblSpaceTwo;
        private System.Windows.Forms.Label lblImproveLabel;
        private DevExpress.XtraEditors.LabelControl lblValueFour;
        private DevExpress.XtraEditors.LabelControl lblTitleFour;
        private DevExpress.XtraEditors.LabelControl lblSpaceFour;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl lblLegendOriginal;
        private ZenmeMex.Common.DevExpressColorEdit edt_ColorEdit_Increased;
        private ZenmeMex.Common.DevExpressColorEdit edt_ColorEdit_Orginal;
        private ZenmeMex.Common.DevExpressColorEdit edt_ColorEdit_Reduced;
        private DevExpress.XtraEditors.LabelControl lblLegendReduced;
        private DevExpress.XtraEditors.LabelControl lblLegendIncreased;
        private DevExpress.XtraEditors.PanelControl pnlColorEditOriginal;
        private DevExpress.XtraEditors.PanelControl pnlColorEditReduced;
        private DevExpress.XtraEditors.PanelControl pnlColorEditIncreased;
        private ZenmeMex.Common.BaseTableLayoutPanel baseTableLayoutPanel1;
    }
}
