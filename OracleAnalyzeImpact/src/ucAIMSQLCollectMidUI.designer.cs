namespace ZenmeMex.Oracle.AnalyzeImpact {
    using System;
    using System.Windows.Forms;
    using ZenmeMex.Common;
    using ZenmeMex.Common.Business;
    using ZenmeMex.SQLWorkload;
    using ZenmeMex.SQLSvr.SQLWorkload;
    using ZenmeMex.Oracle.Common;
    using ZenmeMex.MessageBox;
    using DevExpress.XtraTreeList.Columns;
    using ZenmeMex.Oracle.AnalyzeImpact;

    partial class ucAIMSQLCollectMidUI {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ActiproSoftware.UIStudio.TabStrip.Office2003DocumentWindowTabStripRenderer office2003DocumentWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.Office2003DocumentWindowTabStripRenderer(ActiproSoftware.Drawing.WindowsColorSchemeType.WindowsClassic);
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient1 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient2 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.UIStudio.TabStrip.Office2003ToolWindowTabStripRenderer office2003ToolWindowTabStripRenderer1 = new ActiproSoftware.UIStudio.TabStrip.Office2003ToolWindowTabStripRenderer(ActiproSoftware.Drawing.WindowsColorSchemeType.WindowsClassic);
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient3 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            ActiproSoftware.Drawing.MultiColorLinearGradient multiColorLinearGradient4 = new ActiproSoftware.Drawing.MultiColorLinearGradient();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAIMSQLCollectMidUI));
            this.dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager(this.components);
            this.baseXtraUserControl1 = new ZenmeMex.Common.BaseXtraUserControl();
            this.toolWindowContainer5 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.tlwParsedExplainPlan = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.ucExplainPlan1_ParsedPlan = new ZenmeMex.Common.ucExplainPlan();
            this.toolWindow4 = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.trlSQLStatistics = new ZenmeMex.Common.DevExpressTreeList(this.components);
            this.colStatisticsName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colStatisticsValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.popupMenuSQLStatistics = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManagerSQLStatistics = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            this.imageCollectionMain = new DevExpress.Utils.ImageCollection(this.components);
            this.tlwSQLInfo = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.ucHtmlSQLInfo1 = new ZenmeMex.Oracle.Common.ucHtmlSQLInfo();
            this.toolWindowContainer3 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindow1 = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.sqlTextEditorCtrl1 = new ZenmeMex.Common.SQLTextEditorCtrl();
            this.dockContainerContainer1 = new ActiproSoftware.UIStudio.Dock.DockContainerContainer();
            this.toolWindowContainer1 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindow3 = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.baseTableLayoutPanel1 = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.gridControlSQL = new ZenmeMex.Common.DevExpressGridControl();
            this.gridViewSQL = new ZenmeMex.Common.DevExpressGridView();
            this.grdColSQLName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColSQLType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColShortSQLText = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.grdColNumOfExe = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColIgnore = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_Ignore = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.grdColSQLStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdColNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.pnlTop = new DevExpress.XtraEditors.PanelControl();
            this.rchEdt = new ZenmeMex.Common.DevExpressRichTextEdit();
            this.toolWindowContainer2 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.tlwSQLSummary = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.ucAIMSQLSummaryMidUI1 = new ZenmeMex.Oracle.AnalyzeImpact.ucAIMSQLSummaryMidUI();
            this.repositoryItemComboBox_Ignore = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pnlFooter = new DevExpress.XtraEditors.PanelControl();
            this.tlpButtons = new System.Windows.Forms.TableLayoutPanel();
            this.btnAbortPauseResume = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.marqueeAbortPause1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barSubItemMarkAs = new DevExpress.XtraBars.BarSubItem();
            this.btnSetSQLInUse = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetSQLIgnore = new DevExpress.XtraBars.BarButtonItem();
            this.btnRemoveSQL = new DevExpress.XtraBars.BarButtonItem();
            this.vsFlowLayoutPanel1 = new ZenmeMex.Common.VSFlowLayoutPanel(this.components);
            this.btnAnalyze = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.btnProcess = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.btnCriteria = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.btnRefresh = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.lblButtonStatus = new DevExpress.XtraEditors.LabelControl();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.hlpAIMSQLCollectMidUI = new System.Windows.Forms.HelpProvider();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.vsFlowLayoutPanel_AddRemoveSQL = new ZenmeMex.Common.VSFlowLayoutPanel(this.components);
            this.lnkAddSQL = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
            this.lnkRemoveSQL = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.baseXtraUserControl1.SuspendLayout();
            this.tlwParsedExplainPlan.SuspendLayout();
            this.toolWindow4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trlSQLStatistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuSQLStatistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerSQLStatistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionMain)).BeginInit();
            this.tlwSQLInfo.SuspendLayout();
            this.toolWindowContainer3.SuspendLayout();
            this.toolWindow1.SuspendLayout();
            this.dockContainerContainer1.SuspendLayout();
            this.toolWindowContainer1.SuspendLayout();
            this.toolWindow3.SuspendLayout();
            this.baseTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Ignore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.toolWindowContainer2.SuspendLayout();
            this.tlwSQLSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Ignore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFooter)).BeginInit();
            this.pnlFooter.SuspendLayout();
            this.tlpButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeAbortPause1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.vsFlowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.vsFlowLayoutPanel_AddRemoveSQL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkAddSQL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkRemoveSQL.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dockManager1
            // 
            this.dockManager1.DefaultMdiWindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.dockManager1.DocumentMdiStyle = ActiproSoftware.UIStudio.Dock.DocumentMdiStyle.TabbedMdi;
            this.dockManager1.HostContainerControl = this.baseXtraUserControl1;
            multiColorLinearGradient1.Angle = 90F;
            multiColorLinearGradient1.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(203)))), ((int)(((byte)(136)))));
            multiColorLinearGradient1.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
            new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(225)))), ((int)(((byte)(172))))), 0.5F)};
            multiColorLinearGradient1.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(222)))));
            office2003DocumentWindowTabStripRenderer1.TabStripButtonHotBackgroundFill = multiColorLinearGradient1;
            multiColorLinearGradient2.Angle = 90F;
            multiColorLinearGradient2.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(223)))), ((int)(((byte)(154)))));
            multiColorLinearGradient2.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
            new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(177)))), ((int)(((byte)(109))))), 0.5F)};
            multiColorLinearGradient2.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(128)))), ((int)(((byte)(62)))));
            office2003DocumentWindowTabStripRenderer1.TabStripButtonHotPressedBackgroundFill = multiColorLinearGradient2;
            this.dockManager1.TabbedMdiContainerTabStripRenderer = office2003DocumentWindowTabStripRenderer1;
            multiColorLinearGradient3.Angle = 90F;
            multiColorLinearGradient3.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(203)))), ((int)(((byte)(136)))));
            multiColorLinearGradient3.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
            new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(225)))), ((int)(((byte)(172))))), 0.5F)};
            multiColorLinearGradient3.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(222)))));
            office2003ToolWindowTabStripRenderer1.TabStripButtonHotBackgroundFill = multiColorLinearGradient3;
            multiColorLinearGradient4.Angle = 90F;
            multiColorLinearGradient4.EndColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(223)))), ((int)(((byte)(154)))));
            multiColorLinearGradient4.IntermediateColors = new ActiproSoftware.Drawing.LinearGradientColorPosition[] {
            new ActiproSoftware.Drawing.LinearGradientColorPosition(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(177)))), ((int)(((byte)(109))))), 0.5F)};
            multiColorLinearGradient4.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(128)))), ((int)(((byte)(62)))));
            office2003ToolWindowTabStripRenderer1.TabStripButtonHotPressedBackgroundFill = multiColorLinearGradient4;
            this.dockManager1.ToolWindowContainerTabStripRenderer = office2003ToolWindowTabStripRenderer1;
            // 
            // baseXtraUserControl1
            // 
            this.baseXtraUserControl1.Controls.Add(this.toolWindowContainer5);
            this.baseXtraUserControl1.Controls.Add(this.toolWindowContainer3);
            this.baseXtraUserControl1.Controls.Add(this.dockContainerContainer1);
            resources.ApplyResources(this.baseXtraUserControl1, "baseXtraUserControl1");
            this.baseXtraUserControl1.Name = "baseXtraUserControl1";
            // 
            // toolWindowContainer5
            // 
            resources.ApplyResources(this.toolWindowContainer5, "toolWindowContainer5");
            this.toolWindowContainer5.DockManager = this.dockManager1;
            this.toolWindowContainer5.Name = "toolWindowContainer5";
            this.toolWindowContainer5.Controls.Add(this.tlwParsedExplainPlan);
            this.toolWindowContainer5.Controls.Add(this.toolWindow4);
            this.toolWindowContainer5.Controls.Add(this.tlwSQLInfo);
            // 
            // tlwParsedExplainPlan
            // 
            this.tlwParsedExplainPlan.Controls.Add(this.ucExplainPlan1_ParsedPlan);
            resources.ApplyResources(this.tlwParsedExplainPlan, "tlwParsedExplainPlan");
            this.tlwParsedExplainPlan.DockedSize = new System.Drawing.Size(464, 260);
            this.tlwParsedExplainPlan.DockManager = this.dockManager1;
            this.tlwParsedExplainPlan.Key = "Plan";
            this.tlwParsedExplainPlan.Name = "tlwParsedExplainPlan";
            // 
            // ucExplainPlan1_ParsedPlan
            // 
            this.ucExplainPlan1_ParsedPlan.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucExplainPlan1_ParsedPlan.Appearance.BackColor")));
            this.ucExplainPlan1_ParsedPlan.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucExplainPlan1_ParsedPlan, "ucExplainPlan1_ParsedPlan");
            this.ucExplainPlan1_ParsedPlan.Name = "ucExplainPlan1_ParsedPlan";
            this.ucExplainPlan1_ParsedPlan.ShowAllPlanTablesButton = false;
            this.ucExplainPlan1_ParsedPlan.ShowAllPlanTablesChecked = false;
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.ucExplainPlan1_ParsedPlan, ((bool)(resources.GetObject("ucExplainPlan1_ParsedPlan.ShowHelp"))));
            // 
            // toolWindow4
            // 
            this.toolWindow4.Controls.Add(this.trlSQLStatistics);
            resources.ApplyResources(this.toolWindow4, "toolWindow4");
            this.toolWindow4.DockedSize = new System.Drawing.Size(464, 260);
            this.toolWindow4.DockManager = this.dockManager1;
            this.toolWindow4.Key = "Statistics";
            this.toolWindow4.Name = "toolWindow4";
            // 
            // trlSQLStatistics
            // 
            this.trlSQLStatistics.Appearance.Row.Font = ((System.Drawing.Font)(resources.GetObject("trlSQLStatistics.Appearance.Row.Font")));
            this.trlSQLStatistics.Appearance.Row.Options.UseFont = true;
            this.trlSQLStatistics.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colStatisticsName,
            this.colStatisticsValue});
            resources.ApplyResources(this.trlSQLStatistics, "trlSQLStatistics");
            this.trlSQLStatistics.Name = "trlSQLStatistics";
            this.trlSQLStatistics.OptionsBehavior.Editable = false;
            this.trlSQLStatistics.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.trlSQLStatistics.OptionsView.AutoWidth = false;
            this.trlSQLStatistics.OptionsView.EnableAppearanceEvenRow = true;
            this.trlSQLStatistics.OptionsView.ShowIndicator = false;
            this.trlSQLStatistics.OptionsView.ShowRoot = false;
            this.trlSQLStatistics.PopupMenu = this.popupMenuSQLStatistics;
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.trlSQLStatistics, ((bool)(resources.GetObject("trlSQLStatistics.ShowHelp"))));
            this.trlSQLStatistics.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.trlSQLStatistics_FocusedNodeChanged);
            this.trlSQLStatistics.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trlSQLStatistics_MouseDown);
            // 
            // colStatisticsName
            // 
            resources.ApplyResources(this.colStatisticsName, "colStatisticsName");
            this.colStatisticsName.FieldName = "Statistics Name";
            this.colStatisticsName.Name = "colStatisticsName";
            // 
            // colStatisticsValue
            // 
            this.colStatisticsValue.AppearanceCell.Options.UseTextOptions = true;
            this.colStatisticsValue.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.colStatisticsValue, "colStatisticsValue");
            this.colStatisticsValue.FieldName = "Value";
            this.colStatisticsValue.Name = "colStatisticsValue";
            // 
            // popupMenuSQLStatistics
            // 
            this.popupMenuSQLStatistics.Manager = this.barManagerSQLStatistics;
            this.popupMenuSQLStatistics.Name = "popupMenuSQLStatistics";
            // 
            // barManagerSQLStatistics
            // 
            this.barManagerSQLStatistics.DockControls.Add(this.barDockControl5);
            this.barManagerSQLStatistics.DockControls.Add(this.barDockControl6);
            this.barManagerSQLStatistics.DockControls.Add(this.barDockControl7);
            this.barManagerSQLStatistics.DockControls.Add(this.barDockControl8);
            this.barManagerSQLStatistics.Form = this;
            this.barManagerSQLStatistics.Images = this.imageCollectionMain;
            this.barManagerSQLStatistics.MaxItemId = 4;
            // 
            // barDockControl5
            // 
            this.barDockControl5.CausesValidation = false;
            resources.ApplyResources(this.barDockControl5, "barDockControl5");
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.barDockControl5, ((bool)(resources.GetObject("barDockControl5.ShowHelp"))));
            // 
            // barDockControl6
            // 
            this.barDockControl6.CausesValidation = false;
            resources.ApplyResources(this.barDockControl6, "barDockControl6");
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.barDockControl6, ((bool)(resources.GetObject("barDockControl6.ShowHelp"))));
            // 
            // barDockControl7
            // 
            this.barDockControl7.CausesValidation = false;
            resources.ApplyResources(this.barDockControl7, "barDockControl7");
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.barDockControl7, ((bool)(resources.GetObject("barDockControl7.ShowHelp"))));
            // 
            // barDockControl8
            // 
            this.barDockControl8.CausesValidation = false;
            resources.ApplyResources(this.barDockControl8, "barDockControl8");
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.barDockControl8, ((bool)(resources.GetObject("barDockControl8.ShowHelp"))));
            // 
            // imageCollectionMain
            // 
            this.imageCollectionMain.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollectionMain.ImageStream")));
            this.imageCollectionMain.Images.SetKeyName(0, "qso_Abort.png");
            this.imageCollectionMain.Images.SetKeyName(1, "pause.png");
            this.imageCollectionMain.Images.SetKeyName(2, "resume.png");
            this.imageCollectionMain.Images.SetKeyName(3, "qso_deleteJob.png");
            // 
            // tlwSQLInfo
            // 
            this.tlwSQLInfo.Controls.Add(this.ucHtmlSQLInfo1);
            resources.ApplyResources(this.tlwSQLInfo, "tlwSQLInfo");
            this.tlwSQLInfo.DockedSize = new System.Drawing.Size(464, 260);
            this.tlwSQLInfo.DockManager = this.dockManager1;
            this.tlwSQLInfo.Key = "SQLInfo";
            this.tlwSQLInfo.Name = "tlwSQLInfo";
            // 
            // ucHtmlSQLInfo1
            // 
            resources.ApplyResources(this.ucHtmlSQLInfo1, "ucHtmlSQLInfo1");
            this.ucHtmlSQLInfo1.Name = "ucHtmlSQLInfo1";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.ucHtmlSQLInfo1, ((bool)(resources.GetObject("ucHtmlSQLInfo1.ShowHelp"))));
            // 
            // toolWindowContainer3
            // 
            this.toolWindowContainer3.Controls.Add(this.toolWindow1);
            resources.ApplyResources(this.toolWindowContainer3, "toolWindowContainer3");
            this.toolWindowContainer3.DockManager = this.dockManager1;
            this.toolWindowContainer3.Name = "toolWindowContainer3";
            // 
            // toolWindow1
            // 
            this.toolWindow1.Controls.Add(this.sqlTextEditorCtrl1);
            resources.ApplyResources(this.toolWindow1, "toolWindow1");
            this.toolWindow1.DockedSize = new System.Drawing.Size(532, 200);
            this.toolWindow1.DockManager = this.dockManager1;
            this.toolWindow1.Key = "SQLText";
            this.toolWindow1.Name = "toolWindow1";
            // 
            // sqlTextEditorCtrl1
            // 
            resources.ApplyResources(this.sqlTextEditorCtrl1, "sqlTextEditorCtrl1");
            this.sqlTextEditorCtrl1.Modified = false;
            this.sqlTextEditorCtrl1.Name = "sqlTextEditorCtrl1";
            this.sqlTextEditorCtrl1.ReadOnly = true;
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.sqlTextEditorCtrl1, ((bool)(resources.GetObject("sqlTextEditorCtrl1.ShowHelp"))));
            this.sqlTextEditorCtrl1.ShowOpenInSQLInspectorMenuItem = false;
            this.sqlTextEditorCtrl1.ShowOptimizeBatchMenuItem = true;
            this.sqlTextEditorCtrl1.ShowOptimizeGroupMenuItem = true;
            this.sqlTextEditorCtrl1.ShowOptimizeInQueueBtn = true;
            this.sqlTextEditorCtrl1.ShowOptimizeInSQLabBtn = true;
            this.sqlTextEditorCtrl1.ShowSavetoRepositoryBtn = false;
            this.sqlTextEditorCtrl1.ShowToolBar = true;
            this.sqlTextEditorCtrl1.SQLText = "";
            this.sqlTextEditorCtrl1.OnClickOptimizeInOptimizationQueueBtn += new ZenmeMex.Common.WizardCommonBtnEventHandler(this.sqlTextEditorCtrl1_OnClickOptimizeInOptimizationQueueBtn);
            this.sqlTextEditorCtrl1.OnClickOptimizeInSQLabBtn += new ZenmeMex.Common.WizardCommonBtnEventHandler(this.sqlTextEditorCtrl1_OnClickOptimizeInSQLabBtn);
            this.sqlTextEditorCtrl1.OnClickOptimizeInSQLabBaselineBtn += new ZenmeMex.Common.WizardCommonBtnEventHandler(this.sqlTextEditorCtrl1_OnClickOptimizeInSQLabBaselineBtn);
            // 
            // dockContainerContainer1
            // 
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer1);
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer2);
            resources.ApplyResources(this.dockContainerContainer1, "dockContainerContainer1");
            this.dockContainerContainer1.DockManager = this.dockManager1;
            this.dockContainerContainer1.Name = "dockContainerContainer1";
            this.dockContainerContainer1.SelectedToolWindow = null;
            // 
            // toolWindowContainer1
            // 
            this.toolWindowContainer1.Controls.Add(this.toolWindow3);
            this.toolWindowContainer1.DockManager = this.dockManager1;
            resources.ApplyResources(this.toolWindowContainer1, "toolWindowContainer1");
            this.toolWindowContainer1.Name = "toolWindowContainer1";
            // 
            // toolWindow3
            // 
            this.toolWindow3.Controls.Add(this.baseTableLayoutPanel1);
            resources.ApplyResources(this.toolWindow3, "toolWindow3");
            this.toolWindow3.DockedSize = new System.Drawing.Size(735, 278);
            this.toolWindow3.DockManager = this.dockManager1;
            this.toolWindow3.Key = "Grid";
            this.toolWindow3.Name = "toolWindow3";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.toolWindow3, ((bool)(resources.GetObject("toolWindow3.ShowHelp"))));
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.gridControlSQL, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.pnlTop, 0, 0);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.baseTableLayoutPanel1, ((bool)(resources.GetObject("baseTableLayoutPanel1.ShowHelp"))));
            // 
            // gridControlSQL
            // 
            resources.ApplyResources(this.gridControlSQL, "gridControlSQL");
            this.gridControlSQL.MainView = this.gridViewSQL;
            this.gridControlSQL.Name = "gridControlSQL";
            this.gridControlSQL.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.repositoryItemCheckEdit_Ignore});
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.gridControlSQL, ((bool)(resources.GetObject("gridControlSQL.ShowHelp"))));
            this.gridControlSQL.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSQL});
            // 
            // gridViewSQL
            // 
            this.gridViewSQL.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdColSQLName,
            this.grdColSQLType,
            this.grdColShortSQLText,
            this.grdColNumOfExe,
            this.grdColIgnore,
            this.grdColSQLStatus,
            this.grdColNote});
            this.gridViewSQL.GridControl = this.gridControlSQL;
            this.gridViewSQL.Name = "gridViewSQL";
            this.gridViewSQL.OptionsBehavior.ImmediateUpdateRowPosition = false;
            this.gridViewSQL.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewSQL.OptionsSelection.MultiSelect = true;
            this.gridViewSQL.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridViewSQL.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.gridViewSQL_CustomDrawGroupRow);
            this.gridViewSQL.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView1_ShowGridMenu);
            this.gridViewSQL.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridViewSQL.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView1_ShowingEditor);
            this.gridViewSQL.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridViewSQL.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridViewSQL_CustomColumnSort);
            this.gridViewSQL.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewSQL_CustomUnboundColumnData);
            this.gridViewSQL.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridViewSQL_CustomColumnDisplayText);
            this.gridViewSQL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewSQL_MouseDown);
            // 
            // grdColSQLName
            // 
            resources.ApplyResources(this.grdColSQLName, "grdColSQLName");
            this.grdColSQLName.FieldName = "Name";
            this.grdColSQLName.Name = "grdColSQLName";
            this.grdColSQLName.OptionsColumn.AllowEdit = false;
            this.grdColSQLName.OptionsColumn.ReadOnly = true;
            this.grdColSQLName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // grdColSQLType
            // 
            this.grdColSQLType.AppearanceCell.Options.UseTextOptions = true;
            this.grdColSQLType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.grdColSQLType, "grdColSQLType");
            this.grdColSQLType.FieldName = "SQLType";
            this.grdColSQLType.Name = "grdColSQLType";
            this.grdColSQLType.OptionsColumn.AllowEdit = false;
            this.grdColSQLType.OptionsColumn.ReadOnly = true;
            // 
            // grdColShortSQLText
            // 
            this.grdColShortSQLText.AppearanceCell.Options.UseTextOptions = true;
            this.grdColShortSQLText.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.grdColShortSQLText.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.grdColShortSQLText, "grdColShortSQLText");
            this.grdColShortSQLText.ColumnEdit = this.repositoryItemMemoEdit1;
            this.grdColShortSQLText.FieldName = "OneLineSQLTextShort";
            this.grdColShortSQLText.Name = "grdColShortSQLText";
            this.grdColShortSQLText.OptionsColumn.AllowEdit = false;
            this.grdColShortSQLText.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // grdColNumOfExe
            // 
            resources.ApplyResources(this.grdColNumOfExe, "grdColNumOfExe");
            this.grdColNumOfExe.DisplayFormat.FormatString = "#,##";
            this.grdColNumOfExe.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.grdColNumOfExe.FieldName = "NumOfExecutionTotal";
            this.grdColNumOfExe.Name = "grdColNumOfExe";
            this.grdColNumOfExe.OptionsColumn.AllowEdit = false;
            this.grdColNumOfExe.OptionsColumn.ReadOnly = true;
            // 
            // grdColIgnore
            // 
            resources.ApplyResources(this.grdColIgnore, "grdColIgnore");
            this.grdColIgnore.ColumnEdit = this.repositoryItemCheckEdit_Ignore;
            this.grdColIgnore.FieldName = "grdColIgnore";
            this.grdColIgnore.Name = "grdColIgnore";
            this.grdColIgnore.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.grdColIgnore.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.grdColIgnore.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            // 
            // repositoryItemCheckEdit_Ignore
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_Ignore, "repositoryItemCheckEdit_Ignore");
            this.repositoryItemCheckEdit_Ignore.Name = "repositoryItemCheckEdit_Ignore";
            this.repositoryItemCheckEdit_Ignore.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit_Ignore_CheckedChanged);
            // 
            // grdColSQLStatus
            // 
            resources.ApplyResources(this.grdColSQLStatus, "grdColSQLStatus");
            this.grdColSQLStatus.FieldName = "OriginalSQLStatus";
            this.grdColSQLStatus.Name = "grdColSQLStatus";
            this.grdColSQLStatus.OptionsColumn.AllowEdit = false;
            this.grdColSQLStatus.OptionsColumn.ReadOnly = true;
            // 
            // grdColNote
            // 
            resources.ApplyResources(this.grdColNote, "grdColNote");
            this.grdColNote.FieldName = "grdColNote";
            this.grdColNote.Name = "grdColNote";
            this.grdColNote.OptionsColumn.AllowEdit = false;
            this.grdColNote.OptionsColumn.ReadOnly = true;
            this.grdColNote.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // pnlTop
            // 
            this.pnlTop.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlTop.Appearance.BackColor")));
            this.pnlTop.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("pnlTop.Appearance.BackColor2")));
            this.pnlTop.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTop.Controls.Add(this.rchEdt);
            this.pnlTop.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.pnlTop.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlTop.LookAndFeel.UseWindowsXPTheme = true;
            this.pnlTop.Name = "pnlTop";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.pnlTop, ((bool)(resources.GetObject("pnlTop.ShowHelp"))));
            // 
            // rchEdt
            // 
            resources.ApplyResources(this.rchEdt, "rchEdt");
            this.rchEdt.AutoSizeMode = ZenmeMex.Common.RichEditAutoSizeMode.BothLines;
            this.rchEdt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchEdt.Cursor = System.Windows.Forms.Cursors.Default;
            this.rchEdt.LinkFontSize = 17;
            this.rchEdt.Name = "rchEdt";
            this.rchEdt.ReadOnly = true;
            this.rchEdt.RowHeightMargin = 4;
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.rchEdt, ((bool)(resources.GetObject("rchEdt.ShowHelp"))));
            this.rchEdt.Transparent = true;
            this.rchEdt.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rchEdt_LinkClicked);
            this.rchEdt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rchEdt_KeyDown);
            // 
            // toolWindowContainer2
            // 
            this.toolWindowContainer2.Controls.Add(this.tlwSQLSummary);
            this.toolWindowContainer2.DockManager = this.dockManager1;
            resources.ApplyResources(this.toolWindowContainer2, "toolWindowContainer2");
            this.toolWindowContainer2.Name = "toolWindowContainer2";
            // 
            // tlwSQLSummary
            // 
            this.tlwSQLSummary.Controls.Add(this.ucAIMSQLSummaryMidUI1);
            resources.ApplyResources(this.tlwSQLSummary, "tlwSQLSummary");
            this.tlwSQLSummary.DockedSize = new System.Drawing.Size(261, 278);
            this.tlwSQLSummary.DockManager = this.dockManager1;
            this.tlwSQLSummary.Key = "tlwSQLSummary";
            this.tlwSQLSummary.Name = "tlwSQLSummary";
            // 
            // ucAIMSQLSummaryMidUI1
            // 
            resources.ApplyResources(this.ucAIMSQLSummaryMidUI1, "ucAIMSQLSummaryMidUI1");
            this.ucAIMSQLSummaryMidUI1.Name = "ucAIMSQLSummaryMidUI1";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.ucAIMSQLSummaryMidUI1, ((bool)(resources.GetObject("ucAIMSQLSummaryMidUI1.ShowHelp"))));
            // 
            // repositoryItemComboBox_Ignore
            // 
            resources.ApplyResources(this.repositoryItemComboBox_Ignore, "repositoryItemComboBox_Ignore");
            this.repositoryItemComboBox_Ignore.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox_Ignore.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox_Ignore.Buttons1")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemComboBox_Ignore.Buttons2"))))});
            this.repositoryItemComboBox_Ignore.Name = "repositoryItemComboBox_Ignore";
            this.repositoryItemComboBox_Ignore.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
            // 
            // pnlFooter
            // 
            this.pnlFooter.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlFooter.Appearance.BackColor")));
            this.pnlFooter.Appearance.Options.UseBackColor = true;
            this.pnlFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlFooter.Controls.Add(this.tlpButtons);
            resources.ApplyResources(this.pnlFooter, "pnlFooter");
            this.pnlFooter.Name = "pnlFooter";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.pnlFooter, ((bool)(resources.GetObject("pnlFooter.ShowHelp"))));
            // 
            // tlpButtons
            // 
            resources.ApplyResources(this.tlpButtons, "tlpButtons");
            this.tlpButtons.Controls.Add(this.btnAbortPauseResume, 0, 0);
            this.tlpButtons.Controls.Add(this.marqueeAbortPause1, 1, 0);
            this.tlpButtons.Controls.Add(this.vsFlowLayoutPanel1, 2, 0);
            this.tlpButtons.Name = "tlpButtons";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.tlpButtons, ((bool)(resources.GetObject("tlpButtons.ShowHelp"))));
            // 
            // btnAbortPauseResume
            // 
            resources.ApplyResources(this.btnAbortPauseResume, "btnAbortPauseResume");
            this.btnAbortPauseResume.ImageIndex = 0;
            this.btnAbortPauseResume.ImageList = this.imageCollectionMain;
            this.btnAbortPauseResume.Name = "btnAbortPauseResume";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.btnAbortPauseResume, ((bool)(resources.GetObject("btnAbortPauseResume.ShowHelp"))));
            this.btnAbortPauseResume.Click += new System.EventHandler(this.btnAbortPauseResume_Click);
            // 
            // marqueeAbortPause1
            // 
            resources.ApplyResources(this.marqueeAbortPause1, "marqueeAbortPause1");
            this.marqueeAbortPause1.MenuManager = this.barManager1;
            this.marqueeAbortPause1.Name = "marqueeAbortPause1";
            this.marqueeAbortPause1.Properties.LookAndFeel.SkinName = "Caramel";
            this.marqueeAbortPause1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.marqueeAbortPause1.Properties.ShowTitle = true;
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.marqueeAbortPause1, ((bool)(resources.GetObject("marqueeAbortPause1.ShowHelp"))));
            this.marqueeAbortPause1.EditValueChanged += new System.EventHandler(this.marqueeAbortPause1_EditValueChanged);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollectionMain;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItemMarkAs,
            this.btnSetSQLInUse,
            this.btnSetSQLIgnore,
            this.btnRemoveSQL});
            this.barManager1.MaxItemId = 4;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            resources.ApplyResources(this.barDockControl1, "barDockControl1");
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.barDockControl1, ((bool)(resources.GetObject("barDockControl1.ShowHelp"))));
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            resources.ApplyResources(this.barDockControl2, "barDockControl2");
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.barDockControl2, ((bool)(resources.GetObject("barDockControl2.ShowHelp"))));
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            resources.ApplyResources(this.barDockControl3, "barDockControl3");
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.barDockControl3, ((bool)(resources.GetObject("barDockControl3.ShowHelp"))));
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            resources.ApplyResources(this.barDockControl4, "barDockControl4");
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.barDockControl4, ((bool)(resources.GetObject("barDockControl4.ShowHelp"))));
            // 
            // barSubItemMarkAs
            // 
            resources.ApplyResources(this.barSubItemMarkAs, "barSubItemMarkAs");
            this.barSubItemMarkAs.Id = 0;
            this.barSubItemMarkAs.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSetSQLInUse),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSetSQLIgnore)});
            this.barSubItemMarkAs.Name = "barSubItemMarkAs";
            // 
            // btnSetSQLInUse
            // 
            resources.ApplyResources(this.btnSetSQLInUse, "btnSetSQLInUse");
            this.btnSetSQLInUse.Id = 1;
            this.btnSetSQLInUse.Name = "btnSetSQLInUse";
            this.btnSetSQLInUse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetSQLInUse_ItemClick);
            // 
            // btnSetSQLIgnore
            // 
            resources.ApplyResources(this.btnSetSQLIgnore, "btnSetSQLIgnore");
            this.btnSetSQLIgnore.Id = 2;
            this.btnSetSQLIgnore.Name = "btnSetSQLIgnore";
            this.btnSetSQLIgnore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetSQLIgnore_ItemClick);
            // 
            // btnRemoveSQL
            // 
            resources.ApplyResources(this.btnRemoveSQL, "btnRemoveSQL");
            this.btnRemoveSQL.Id = 3;
            this.btnRemoveSQL.ImageIndex = 3;
            this.btnRemoveSQL.Name = "btnRemoveSQL";
            this.btnRemoveSQL.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnRemoveSQL.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRemoveSQL_ItemClick);
            // 
            // vsFlowLayoutPanel1
            // 
            resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
            this.vsFlowLayoutPanel1.Controls.Add(this.btnAnalyze);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnProcess);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnCriteria);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnRefresh);
            this.vsFlowLayoutPanel1.Controls.Add(this.lblButtonStatus);
            this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.vsFlowLayoutPanel1, ((bool)(resources.GetObject("vsFlowLayoutPanel1.ShowHelp"))));
            // 
            // btnAnalyze
            // 
            resources.ApplyResources(this.btnAnalyze, "btnAnalyze");
            this.btnAnalyze.Name = "btnAnalyze";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.btnAnalyze, ((bool)(resources.GetObject("btnAnalyze.ShowHelp"))));
            this.btnAnalyze.Click += new System.EventHandler(this.btnAnalyze_Click);
            // 
            // btnProcess
            // 
            resources.ApplyResources(this.btnProcess, "btnProcess");
            this.btnProcess.Name = "btnProcess";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.btnProcess, ((bool)(resources.GetObject("btnProcess.ShowHelp"))));
            // 
            // btnCriteria
            // 
            resources.ApplyResources(this.btnCriteria, "btnCriteria");
            this.btnCriteria.Name = "btnCriteria";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.btnCriteria, ((bool)(resources.GetObject("btnCriteria.ShowHelp"))));
            this.btnCriteria.Click += new System.EventHandler(this.btnCriteria_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.btnRefresh, ((bool)(resources.GetObject("btnRefresh.ShowHelp"))));
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // lblButtonStatus
            // 
            resources.ApplyResources(this.lblButtonStatus, "lblButtonStatus");
            this.lblButtonStatus.Name = "lblButtonStatus";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.lblButtonStatus, ((bool)(resources.GetObject("lblButtonStatus.ShowHelp"))));
            this.lblButtonStatus.Click += new System.EventHandler(this.lblButtonStatus_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemMarkAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnRemoveSQL)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.vsFlowLayoutPanel_AddRemoveSQL);
            this.panelControl2.Name = "panelControl2";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.panelControl2, ((bool)(resources.GetObject("panelControl2.ShowHelp"))));
            // 
            // vsFlowLayoutPanel_AddRemoveSQL
            // 
            resources.ApplyResources(this.vsFlowLayoutPanel_AddRemoveSQL, "vsFlowLayoutPanel_AddRemoveSQL");
            this.vsFlowLayoutPanel_AddRemoveSQL.Controls.Add(this.lnkAddSQL);
            this.vsFlowLayoutPanel_AddRemoveSQL.Controls.Add(this.lnkRemoveSQL);
            this.vsFlowLayoutPanel_AddRemoveSQL.Name = "vsFlowLayoutPanel_AddRemoveSQL";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.vsFlowLayoutPanel_AddRemoveSQL, ((bool)(resources.GetObject("vsFlowLayoutPanel_AddRemoveSQL.ShowHelp"))));
            // 
            // lnkAddSQL
            // 
            resources.ApplyResources(this.lnkAddSQL, "lnkAddSQL");
            this.lnkAddSQL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkAddSQL.MenuManager = this.barManager1;
            this.lnkAddSQL.Name = "lnkAddSQL";
            this.lnkAddSQL.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lnkAddSQL.Properties.Appearance.ForeColor")));
            this.lnkAddSQL.Properties.Appearance.Options.UseForeColor = true;
            this.lnkAddSQL.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkAddSQL.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.lnkAddSQL, ((bool)(resources.GetObject("lnkAddSQL.ShowHelp"))));
            this.lnkAddSQL.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lnkAddSQL_OpenLink);
            // 
            // lnkRemoveSQL
            // 
            resources.ApplyResources(this.lnkRemoveSQL, "lnkRemoveSQL");
            this.lnkRemoveSQL.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkRemoveSQL.MenuManager = this.barManager1;
            this.lnkRemoveSQL.Name = "lnkRemoveSQL";
            this.lnkRemoveSQL.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lnkRemoveSQL.Properties.Appearance.ForeColor")));
            this.lnkRemoveSQL.Properties.Appearance.Options.UseForeColor = true;
            this.lnkRemoveSQL.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkRemoveSQL.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this.lnkRemoveSQL, ((bool)(resources.GetObject("lnkRemoveSQL.ShowHelp"))));
            this.lnkRemoveSQL.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lnkRemoveSQL_OpenLink);
            // 
            // ucAIMSQLCollectMidUI
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAIMSQLCollectMidUI.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.baseXtraUserControl1);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.barDockControl7);
            this.Controls.Add(this.barDockControl8);
            this.Controls.Add(this.barDockControl6);
            this.Controls.Add(this.barDockControl5);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "ucAIMSQLCollectMidUI";
            this.hlpAIMSQLCollectMidUI.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.baseXtraUserControl1.ResumeLayout(false);
            this.tlwParsedExplainPlan.ResumeLayout(false);
            this.toolWindow4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trlSQLStatistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuSQLStatistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManagerSQLStatistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollectionMain)).EndInit();
            this.tlwSQLInfo.ResumeLayout(false);
            this.toolWindowContainer3.ResumeLayout(false);
            this.toolWindow1.ResumeLayout(false);
            this.dockContainerContainer1.ResumeLayout(false);
            this.toolWindowContainer1.ResumeLayout(false);
            this.toolWindow3.ResumeLayout(false);
            this.toolWindow3.PerformLayout();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Ignore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.toolWindowContainer2.ResumeLayout(false);
            this.tlwSQLSummary.ResumeLayout(false);
            this.tlwSQLSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Ignore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFooter)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            this.pnlFooter.PerformLayout();
            this.tlpButtons.ResumeLayout(false);
            this.tlpButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeAbortPause1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.vsFlowLayoutPanel1.ResumeLayout(false);
            this.vsFlowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.vsFlowLayoutPanel_AddRemoveSQL.ResumeLayout(false);
            this.vsFlowLayoutPanel_AddRemoveSQL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkAddSQL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkRemoveSQL.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ActiproSoftware.UIStudio.Dock.DockManager dockManager1;
        private DevExpressGridControl gridControlSQL;
        private DevExpressGridView gridViewSQL;
        private DevExpress.XtraGrid.Columns.GridColumn grdColSQLName;
        private DevExpress.XtraGrid.Columns.GridColumn grdColSQLType;
        private DevExpress.XtraGrid.Columns.GridColumn grdColShortSQLText;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn grdColNumOfExe;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIgnore;
        private DevExpress.XtraGrid.Columns.GridColumn grdColSQLStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_Ignore;
        private SQLTextEditorCtrl sqlTextEditorCtrl1;
        private ZenmeMex.Common.ucExplainPlan ucExplainPlan1_ParsedPlan;
        private DevExpressTreeList trlSQLStatistics;
        private TreeListColumn colStatisticsName;
        private TreeListColumn colStatisticsValue;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl pnlFooter;
        private DevExpressCtrls.DevExpressSimpleButton btnAbortPauseResume;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItemMarkAs;
        private DevExpress.XtraBars.BarButtonItem btnSetSQLInUse;
        private DevExpress.XtraBars.BarButtonItem btnSetSQLIgnore;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeAbortPause1;
        private DevExpress.XtraEditors.PanelControl pnlTop;
        private DevExpressRichTextEdit rchEdt;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Ignore;
        private DevExpress.XtraGrid.Columns.GridColumn grdColNote;
        private HelpProvider hlpAIMSQLCollectMidUI;
        private DevExpress.Utils.ImageCollection imageCollectionMain;
        private ucAIMSQLSummaryMidUI ucAIMSQLSummaryMidUI1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpressHyperLinkEdit lnkAddSQL;
        private DevExpressHyperLinkEdit lnkRemoveSQL;
        private DevExpress.XtraBars.BarButtonItem btnRemoveSQL;
        private System.Windows.Forms.TableLayoutPanel tlpButtons;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        private DevExpress.XtraBars.BarManager barManagerSQLStatistics;
        private DevExpress.XtraBars.PopupMenu popupMenuSQLStatistics;
        private ZenmeMex.Oracle.Common.ucHtmlSQLInfo ucHtmlSQLInfo1;
        private BaseTableLayoutPanel baseTableLayoutPanel1;
        private VSFlowLayoutPanel vsFlowLayoutPanel_AddRemoveSQL;
        private VSFlowLayoutPanel vsFlowLayoutPanel1;
        private DevExpressCtrls.DevExpressSimpleButton btnAnalyze;
        private DevExpressCtrls.DevExpressSimpleButton btnProcess;
        private DevExpressCtrls.DevExpressSimpleButton btnCriteria;
        private DevExpressCtrls.DevExpressSimpleButton btnRefresh;
        private DevExpress.XtraEditors.LabelControl lblButtonStatus;
        private BaseXtraUserControl baseXtraUserControl1;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer5;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer3;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow1;
        private ActiproSoftware.UIStudio.Dock.DockContainerContainer dockContainerContainer1;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer1;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow3;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer2;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSQLSummary;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow4;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwParsedExplainPlan;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSQLInfo;
    }
}
