namespace ZenmeMex.SQLSvr.UIA {
    partial class ucUIACollect {
        /// <summary> 
        /// Required designer variable.
        /// </summary>

        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager(this.components);
            this.toolWindow1 = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.sqlTextEditorCtrl1 = new ZenmeMex.SQLSvr.Common.SQLTextEditorCtrlQSOSS();
            this.tlwParsedExplainPlan = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.ucExplainPlan1_ParsedPlan = new ZenmeMex.SQLSvr.Common.CommonCtrls.ucExplainPlanSS();
            this.toolWindow3 = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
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
            this.repositoryItemComboBox_Ignore = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.toolWindowContainer1 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindow4 = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.trlSQLStatistics = new ZenmeMex.Common.DevExpressTreeList(this.components);
            this.colStatisticsName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colStatisticsValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pnlFooter = new DevExpress.XtraEditors.PanelControl();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnRestart = new DevExpress.XtraEditors.SimpleButton();
            this.btnProcess = new DevExpress.XtraEditors.SimpleButton();
            this.btnCriteria = new DevExpress.XtraEditors.SimpleButton();
            this.marqueeAbortPause1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.btnSetSQLInUse = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetSQLIgnore = new DevExpress.XtraBars.BarButtonItem();
            this.btnAbortPauseResume = new DevExpress.XtraEditors.SimpleButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.hlpUIASQLCollectMidUI = new System.Windows.Forms.HelpProvider();
            this.toolWindowContainer3 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.toolWindowContainer2 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.toolWindow1.SuspendLayout();
            this.tlwParsedExplainPlan.SuspendLayout();
            this.toolWindow3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSQL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Ignore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Ignore)).BeginInit();
            this.toolWindowContainer1.SuspendLayout();
            this.toolWindow4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trlSQLStatistics)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFooter)).BeginInit();
            this.pnlFooter.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeAbortPause1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            this.toolWindowContainer2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockManager1
            // 
            this.dockManager1.DocumentMdiStyle = ActiproSoftware.UIStudio.Dock.DocumentMdiStyle.TabbedMdi;
            this.dockManager1.HostContainerControl = this;
            // 
            // toolWindow1
            // 
            this.toolWindow1.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.toolWindow1.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.toolWindow1.Controls.Add(this.sqlTextEditorCtrl1);
            this.toolWindow1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindow1.DockedSize = new System.Drawing.Size(951, 133);
            this.toolWindow1.DockManager = this.dockManager1;
            this.toolWindow1.Key = "SQLText";
            this.toolWindow1.Location = new System.Drawing.Point(0, 20);
            this.toolWindow1.Name = "toolWindow1";
            this.toolWindow1.Size = new System.Drawing.Size(947, 113);
            this.toolWindow1.TabIndex = 0;
            this.toolWindow1.Text = "SQL Text";
            // 
            // sqlTextEditorCtrl1
            // 
            this.sqlTextEditorCtrl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sqlTextEditorCtrl1.Location = new System.Drawing.Point(0, 0);
            this.sqlTextEditorCtrl1.Modified = false;
            this.sqlTextEditorCtrl1.Name = "sqlTextEditorCtrl1";
            this.sqlTextEditorCtrl1.ReadOnly = true;
            this.sqlTextEditorCtrl1.ShowMenuBar = true;
            this.sqlTextEditorCtrl1.ShowOpenInSQLInspectorMenuItem = false;
            this.sqlTextEditorCtrl1.ShowOptimizeBatchMenuItem = false;
            this.sqlTextEditorCtrl1.ShowOptimizeGroupMenuItem = true;
            this.sqlTextEditorCtrl1.ShowOptimizeInQueueBtn = false;
            this.sqlTextEditorCtrl1.ShowOptimizeInSQLabBtn = true;
            this.sqlTextEditorCtrl1.ShowSavetoRepositoryBtn = false;
            this.sqlTextEditorCtrl1.ShowToolBar = true;
            this.sqlTextEditorCtrl1.Size = new System.Drawing.Size(947, 113);
            this.sqlTextEditorCtrl1.SQLText = "";
            this.sqlTextEditorCtrl1.TabIndex = 0;
            this.sqlTextEditorCtrl1.OnClickOptimizeInSQLabBtn += new ZenmeMex.Common.WizardCommonBtnEventHandler(this.sqlTextEditorCtrl1_OnClickOptimizeInSQLabBtn);
            this.sqlTextEditorCtrl1.OnClickOptimizeInSQLabBaselineBtn += new ZenmeMex.Common.WizardCommonBtnEventHandler(this.sqlTextEditorCtrl1_OnClickOptimizeInSQLabBaselineBtn);
            // 
            // tlwParsedExplainPlan
            // 
            this.tlwParsedExplainPlan.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwParsedExplainPlan.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.tlwParsedExplainPlan.Controls.Add(this.ucExplainPlan1_ParsedPlan);
            this.tlwParsedExplainPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlwParsedExplainPlan.DockedSize = new System.Drawing.Size(908, 212);
            this.tlwParsedExplainPlan.DockManager = this.dockManager1;
            this.tlwParsedExplainPlan.Key = "Plan";
            this.tlwParsedExplainPlan.Location = new System.Drawing.Point(0, 0);
            this.tlwParsedExplainPlan.Name = "tlwParsedExplainPlan";
            this.tlwParsedExplainPlan.Size = new System.Drawing.Size(951, 168);
            this.tlwParsedExplainPlan.TabIndex = 0;
            this.tlwParsedExplainPlan.Text = "Parsed Execution Plan";
            // 
            // ucExplainPlan1_ParsedPlan
            // 
            this.ucExplainPlan1_ParsedPlan.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(249)))), ((int)(((byte)(251)))));
            this.ucExplainPlan1_ParsedPlan.Appearance.Options.UseBackColor = true;
            this.ucExplainPlan1_ParsedPlan.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucExplainPlan1_ParsedPlan.Location = new System.Drawing.Point(0, 0);
            this.ucExplainPlan1_ParsedPlan.Name = "ucExplainPlan1_ParsedPlan";
            this.ucExplainPlan1_ParsedPlan.PlanInformationPanelVisible = false;
            this.ucExplainPlan1_ParsedPlan.Size = new System.Drawing.Size(951, 168);
            this.ucExplainPlan1_ParsedPlan.TabIndex = 0;
            // 
            // toolWindow3
            // 
            this.toolWindow3.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.toolWindow3.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.toolWindow3.Controls.Add(this.panelControl1);
            this.toolWindow3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindow3.DockedSize = new System.Drawing.Size(947, 144);
            this.toolWindow3.DockManager = this.dockManager1;
            this.toolWindow3.Key = "Grid";
            this.toolWindow3.Location = new System.Drawing.Point(0, 20);
            this.toolWindow3.Name = "toolWindow3";
            this.toolWindow3.Size = new System.Drawing.Size(951, 124);
            this.toolWindow3.TabIndex = 0;
            this.toolWindow3.Text = "SQL Workload";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.gridControlSQL);
            this.panelControl1.Controls.Add(this.pnlTop);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(951, 124);
            this.panelControl1.TabIndex = 1;
            // 
            // gridControlSQL
            // 
            this.gridControlSQL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlSQL.Location = new System.Drawing.Point(2, 22);
            this.gridControlSQL.MainView = this.gridViewSQL;
            this.gridControlSQL.Name = "gridControlSQL";
            this.gridControlSQL.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.repositoryItemCheckEdit_Ignore});
            this.gridControlSQL.Size = new System.Drawing.Size(947, 100);
            this.gridControlSQL.TabIndex = 0;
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
            this.gridViewSQL.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewSQL.GridControl = this.gridControlSQL;
            this.gridViewSQL.Name = "gridViewSQL";
            this.gridViewSQL.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewSQL.OptionsSelection.MultiSelect = true;
            this.gridViewSQL.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridViewSQL.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView1_ShowGridMenu);
            this.gridViewSQL.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridViewSQL.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridView1_ShowingEditor);
            this.gridViewSQL.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            this.gridViewSQL.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridViewSQL_CustomColumnSort);
            this.gridViewSQL.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewSQL_CustomUnboundColumnData);
            this.gridViewSQL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewSQL_MouseDown);
            // 
            // grdColSQLName
            // 
            this.grdColSQLName.Caption = "SQL Name";
            this.grdColSQLName.FieldName = "Name";
            this.grdColSQLName.Name = "grdColSQLName";
            this.grdColSQLName.OptionsColumn.AllowEdit = false;
            this.grdColSQLName.OptionsColumn.ReadOnly = true;
            this.grdColSQLName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.grdColSQLName.Visible = true;
            this.grdColSQLName.VisibleIndex = 1;
            // 
            // grdColSQLType
            // 
            this.grdColSQLType.Caption = "SQL Type";
            this.grdColSQLType.FieldName = "SQLType";
            this.grdColSQLType.Name = "grdColSQLType";
            this.grdColSQLType.OptionsColumn.AllowEdit = false;
            this.grdColSQLType.OptionsColumn.ReadOnly = true;
            this.grdColSQLType.Visible = true;
            this.grdColSQLType.VisibleIndex = 2;
            // 
            // grdColShortSQLText
            // 
            this.grdColShortSQLText.AppearanceCell.Options.UseTextOptions = true;
            this.grdColShortSQLText.AppearanceCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.grdColShortSQLText.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.grdColShortSQLText.Caption = "SQL Text";
            this.grdColShortSQLText.ColumnEdit = this.repositoryItemMemoEdit1;
            this.grdColShortSQLText.FieldName = "OneLineSQLTextShort";
            this.grdColShortSQLText.Name = "grdColShortSQLText";
            this.grdColShortSQLText.OptionsColumn.AllowEdit = false;
            this.grdColShortSQLText.OptionsColumn.ReadOnly = true;
            this.grdColShortSQLText.Visible = true;
            this.grdColShortSQLText.VisibleIndex = 3;
            this.grdColShortSQLText.Width = 234;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // grdColNumOfExe
            // 
            this.grdColNumOfExe.Caption = "Number of Executions";
            this.grdColNumOfExe.FieldName = "NumOfExecutionTotal";
            this.grdColNumOfExe.Name = "grdColNumOfExe";
            this.grdColNumOfExe.OptionsColumn.AllowEdit = false;
            this.grdColNumOfExe.OptionsColumn.ReadOnly = true;
            this.grdColNumOfExe.Visible = true;
            this.grdColNumOfExe.VisibleIndex = 4;
            this.grdColNumOfExe.Width = 125;
            // 
            // grdColIgnore
            // 
            this.grdColIgnore.Caption = "Include";
            this.grdColIgnore.ColumnEdit = this.repositoryItemCheckEdit_Ignore;
            this.grdColIgnore.FieldName = "grdColIgnore";
            this.grdColIgnore.Name = "grdColIgnore";
            this.grdColIgnore.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.grdColIgnore.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.grdColIgnore.Visible = true;
            this.grdColIgnore.VisibleIndex = 0;
            // 
            // repositoryItemCheckEdit_Ignore
            // 
            this.repositoryItemCheckEdit_Ignore.AutoHeight = false;
            this.repositoryItemCheckEdit_Ignore.Name = "repositoryItemCheckEdit_Ignore";
            this.repositoryItemCheckEdit_Ignore.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit_Ignore_CheckedChanged);
            // 
            // grdColSQLStatus
            // 
            this.grdColSQLStatus.Caption = "SQL Status";
            this.grdColSQLStatus.FieldName = "OriginalSQLStatus";
            this.grdColSQLStatus.Name = "grdColSQLStatus";
            this.grdColSQLStatus.OptionsColumn.AllowEdit = false;
            this.grdColSQLStatus.OptionsColumn.ReadOnly = true;
            this.grdColSQLStatus.Visible = true;
            this.grdColSQLStatus.VisibleIndex = 5;
            // 
            // grdColNote
            // 
            this.grdColNote.Caption = "Note";
            this.grdColNote.FieldName = "grdColNote";
            this.grdColNote.Name = "grdColNote";
            this.grdColNote.OptionsColumn.AllowEdit = false;
            this.grdColNote.OptionsColumn.ReadOnly = true;
            this.grdColNote.UnboundType = DevExpress.Data.UnboundColumnType.String;
            this.grdColNote.Visible = true;
            this.grdColNote.VisibleIndex = 6;
            this.grdColNote.Width = 136;
            // 
            // pnlTop
            // 
            this.pnlTop.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 210);
            this.pnlTop.Appearance.BackColor2 = System.Drawing.Color.FromArgb(255, 255, 210);
            this.pnlTop.Appearance.Options.UseBackColor = true;
            this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTop.Controls.Add(this.rchEdt);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(2, 2);
            this.pnlTop.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.pnlTop.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pnlTop.LookAndFeel.UseWindowsXPTheme = true;
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.pnlTop.Size = new System.Drawing.Size(947, 20);
            this.pnlTop.TabIndex = 63;
            // 
            // rchEdt
            // 
            this.rchEdt.AllowFocus = false;
            this.rchEdt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchEdt.Cursor = System.Windows.Forms.Cursors.Default;
            this.rchEdt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rchEdt.LinkFontSize = 17;
            this.rchEdt.Location = new System.Drawing.Point(3, 3);
            this.rchEdt.Name = "rchEdt";
            this.rchEdt.ReadOnly = true;
            this.rchEdt.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.rchEdt.Size = new System.Drawing.Size(944, 17);
            this.rchEdt.TabIndex = 1;
            this.rchEdt.Text = "Start";
            this.rchEdt.Transparent = true;
            this.rchEdt.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rchEdt_LinkClicked);
            // 
            // repositoryItemComboBox_Ignore
            // 
            this.repositoryItemComboBox_Ignore.AutoHeight = false;
            this.repositoryItemComboBox_Ignore.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox_Ignore.Name = "repositoryItemComboBox_Ignore";
            this.repositoryItemComboBox_Ignore.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // toolWindowContainer1
            // 
            this.toolWindowContainer1.Controls.Add(this.toolWindow1);
            this.toolWindowContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindowContainer1.DockManager = this.dockManager1;
            this.toolWindowContainer1.Location = new System.Drawing.Point(0, 364);
            this.toolWindowContainer1.Name = "toolWindowContainer1";
            this.toolWindowContainer1.Size = new System.Drawing.Size(951, 133);
            this.toolWindowContainer1.TabIndex = 9;
            // 
            // toolWindow4
            // 
            this.toolWindow4.CanClose = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.toolWindow4.CanFloat = ActiproSoftware.ComponentModel.DefaultableBoolean.False;
            this.toolWindow4.Controls.Add(this.trlSQLStatistics);
            this.toolWindow4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolWindow4.DockedSize = new System.Drawing.Size(908, 212);
            this.toolWindow4.DockManager = this.dockManager1;
            this.toolWindow4.Key = "Statistics";
            this.toolWindow4.Location = new System.Drawing.Point(0, 0);
            this.toolWindow4.Name = "toolWindow4";
            this.toolWindow4.Size = new System.Drawing.Size(951, 168);
            this.toolWindow4.TabIndex = 0;
            this.toolWindow4.Text = "SQL Statistics";
            // 
            // trlSQLStatistics
            // 
            this.trlSQLStatistics.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.trlSQLStatistics.Appearance.Empty.Options.UseBackColor = true;
            this.trlSQLStatistics.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.trlSQLStatistics.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.trlSQLStatistics.Appearance.FocusedCell.Options.UseBackColor = true;
            this.trlSQLStatistics.Appearance.FocusedCell.Options.UseForeColor = true;
            this.trlSQLStatistics.Appearance.FooterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.trlSQLStatistics.Appearance.FooterPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(171)))), ((int)(((byte)(228)))));
            this.trlSQLStatistics.Appearance.FooterPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.trlSQLStatistics.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.trlSQLStatistics.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.trlSQLStatistics.Appearance.FooterPanel.Options.UseBackColor = true;
            this.trlSQLStatistics.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.trlSQLStatistics.Appearance.FooterPanel.Options.UseForeColor = true;
            this.trlSQLStatistics.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.trlSQLStatistics.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.trlSQLStatistics.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.trlSQLStatistics.Appearance.GroupButton.Options.UseBackColor = true;
            this.trlSQLStatistics.Appearance.GroupButton.Options.UseBorderColor = true;
            this.trlSQLStatistics.Appearance.GroupButton.Options.UseForeColor = true;
            this.trlSQLStatistics.Appearance.GroupFooter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.trlSQLStatistics.Appearance.GroupFooter.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.trlSQLStatistics.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.trlSQLStatistics.Appearance.GroupFooter.Options.UseBackColor = true;
            this.trlSQLStatistics.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.trlSQLStatistics.Appearance.GroupFooter.Options.UseForeColor = true;
            this.trlSQLStatistics.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.trlSQLStatistics.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(171)))), ((int)(((byte)(228)))));
            this.trlSQLStatistics.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.trlSQLStatistics.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.trlSQLStatistics.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.trlSQLStatistics.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.trlSQLStatistics.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.trlSQLStatistics.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.trlSQLStatistics.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(127)))), ((int)(((byte)(196)))));
            this.trlSQLStatistics.Appearance.HorzLine.Options.UseBackColor = true;
            this.trlSQLStatistics.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.trlSQLStatistics.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.trlSQLStatistics.Appearance.OddRow.Options.UseBackColor = true;
            this.trlSQLStatistics.Appearance.OddRow.Options.UseForeColor = true;
            this.trlSQLStatistics.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(252)))), ((int)(((byte)(255)))));
            this.trlSQLStatistics.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(129)))), ((int)(((byte)(185)))));
            this.trlSQLStatistics.Appearance.Preview.Options.UseBackColor = true;
            this.trlSQLStatistics.Appearance.Preview.Options.UseForeColor = true;
            this.trlSQLStatistics.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.trlSQLStatistics.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.trlSQLStatistics.Appearance.Row.Options.UseBackColor = true;
            this.trlSQLStatistics.Appearance.Row.Options.UseForeColor = true;
            this.trlSQLStatistics.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(126)))), ((int)(((byte)(217)))));
            this.trlSQLStatistics.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.trlSQLStatistics.Appearance.SelectedRow.Options.UseBackColor = true;
            this.trlSQLStatistics.Appearance.SelectedRow.Options.UseForeColor = true;
            this.trlSQLStatistics.Appearance.TreeLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.trlSQLStatistics.Appearance.TreeLine.Options.UseBackColor = true;
            this.trlSQLStatistics.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(127)))), ((int)(((byte)(196)))));
            this.trlSQLStatistics.Appearance.VertLine.Options.UseBackColor = true;
            this.trlSQLStatistics.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colStatisticsName,
            this.colStatisticsValue});
            this.trlSQLStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trlSQLStatistics.Location = new System.Drawing.Point(0, 0);
            this.trlSQLStatistics.Name = "trlSQLStatistics";
            this.trlSQLStatistics.OptionsBehavior.Editable = false;
            this.trlSQLStatistics.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.trlSQLStatistics.OptionsView.AutoWidth = false;
            this.trlSQLStatistics.OptionsView.EnableAppearanceEvenRow = true;
            this.trlSQLStatistics.OptionsView.EnableAppearanceOddRow = true;
            this.trlSQLStatistics.OptionsView.ShowIndicator = false;
            this.trlSQLStatistics.OptionsView.ShowRoot = false;
            this.trlSQLStatistics.Size = new System.Drawing.Size(951, 168);
            this.trlSQLStatistics.TabIndex = 0;
            // 
            // colStatisticsName
            // 
            this.colStatisticsName.Caption = "Statistics Name";
            this.colStatisticsName.FieldName = "Statistics Name";
            this.colStatisticsName.Name = "colStatisticsName";
            this.colStatisticsName.Visible = true;
            this.colStatisticsName.VisibleIndex = 0;
            this.colStatisticsName.Width = 120;
            // 
            // colStatisticsValue
            // 
            this.colStatisticsValue.AppearanceCell.Options.UseTextOptions = true;
            this.colStatisticsValue.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colStatisticsValue.Caption = "Value";
            this.colStatisticsValue.FieldName = "Value";
            this.colStatisticsValue.Name = "colStatisticsValue";
            this.colStatisticsValue.Visible = true;
            this.colStatisticsValue.VisibleIndex = 1;
            this.colStatisticsValue.Width = 160;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 0);
            this.barDockControlBottom.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 0);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Location = new System.Drawing.Point(0, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 0);
            // 
            // pnlFooter
            // 
            this.pnlFooter.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.pnlFooter.Appearance.Options.UseBackColor = true;
            this.pnlFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlFooter.Controls.Add(this.flowLayoutPanel1);
            this.pnlFooter.Controls.Add(this.marqueeAbortPause1);
            this.pnlFooter.Controls.Add(this.btnAbortPauseResume);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlFooter.Location = new System.Drawing.Point(0, 497);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(951, 32);
            this.pnlFooter.TabIndex = 58;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnRestart);
            this.flowLayoutPanel1.Controls.Add(this.btnProcess);
            this.flowLayoutPanel1.Controls.Add(this.btnCriteria);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(551, 0);
            this.flowLayoutPanel1.MinimumSize = new System.Drawing.Size(400, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(400, 32);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // btnRestart
            // 
            this.btnRestart.Location = new System.Drawing.Point(254, 6);
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Size = new System.Drawing.Size(140, 20);
            this.btnRestart.TabIndex = 10;
            this.btnRestart.Text = "&Configure Search Process";
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            // 
            // btnProcess
            // 
            this.btnProcess.Location = new System.Drawing.Point(168, 6);
            this.btnProcess.Name = "btnProcess";
            this.btnProcess.Size = new System.Drawing.Size(80, 20);
            this.btnProcess.TabIndex = 7;
            this.btnProcess.Text = "View &Process";
            this.btnProcess.Click += new System.EventHandler(this.btnProcess_Click);
            // 
            // btnCriteria
            // 
            this.btnCriteria.Location = new System.Drawing.Point(82, 6);
            this.btnCriteria.Name = "btnCriteria";
            this.btnCriteria.Size = new System.Drawing.Size(80, 20);
            this.btnCriteria.TabIndex = 6;
            this.btnCriteria.Text = "&View Criteria";
            this.btnCriteria.Click += new System.EventHandler(this.btnCriteria_Click);
            // 
            // marqueeAbortPause1
            // 
            this.marqueeAbortPause1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.marqueeAbortPause1.EditValue = 0;
            this.marqueeAbortPause1.Location = new System.Drawing.Point(96, 10);
            this.marqueeAbortPause1.MenuManager = this.barManager1;
            this.marqueeAbortPause1.Name = "marqueeAbortPause1";
            this.marqueeAbortPause1.Properties.LookAndFeel.SkinName = "Caramel";
            this.marqueeAbortPause1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.marqueeAbortPause1.Properties.ShowTitle = true;
            this.marqueeAbortPause1.Size = new System.Drawing.Size(100, 15);
            this.marqueeAbortPause1.TabIndex = 9;
            this.marqueeAbortPause1.EditValueChanged += new System.EventHandler(this.marqueeAbortPause1_EditValueChanged);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl4);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItem1,
            this.btnSetSQLInUse,
            this.btnSetSQLIgnore});
            this.barManager1.MaxItemId = 3;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(951, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 529);
            this.barDockControl2.Size = new System.Drawing.Size(951, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 529);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(951, 0);
            this.barDockControl4.Size = new System.Drawing.Size(0, 529);
            // 
            // barSubItem1
            // 
            this.barSubItem1.Caption = "Mark as";
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSetSQLInUse),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSetSQLIgnore)});
            this.barSubItem1.Name = "barSubItem1";
            // 
            // btnSetSQLInUse
            // 
            this.btnSetSQLInUse.Caption = "InUse";
            this.btnSetSQLInUse.Id = 1;
            this.btnSetSQLInUse.Name = "btnSetSQLInUse";
            this.btnSetSQLInUse.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetSQLInUse_ItemClick);
            // 
            // btnSetSQLIgnore
            // 
            this.btnSetSQLIgnore.Caption = "Ignore";
            this.btnSetSQLIgnore.Id = 2;
            this.btnSetSQLIgnore.Name = "btnSetSQLIgnore";
            this.btnSetSQLIgnore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetSQLIgnore_ItemClick);
            // 
            // btnAbortPauseResume
            // 
            this.btnAbortPauseResume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAbortPauseResume.Image = global::ZenmeMex.SQLSvr.UIA.Properties.Resources.qso_Abort;
            this.btnAbortPauseResume.Location = new System.Drawing.Point(6, 6);
            this.btnAbortPauseResume.Name = "btnAbortPauseResume";
            this.btnAbortPauseResume.Size = new System.Drawing.Size(84, 20);
            this.btnAbortPauseResume.TabIndex = 8;
            this.btnAbortPauseResume.Text = "&Abort";
            this.btnAbortPauseResume.Click += new System.EventHandler(this.btnAbortPauseResume_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // toolWindowContainer3
            // 
            this.toolWindowContainer3.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolWindowContainer3.DockManager = this.dockManager1;
            this.toolWindowContainer3.Location = new System.Drawing.Point(0, 148);
            this.toolWindowContainer3.Name = "toolWindowContainer3";
            this.toolWindowContainer3.Size = new System.Drawing.Size(951, 216);
            this.toolWindowContainer3.TabIndex = 63;
            this.toolWindowContainer3.Controls.Add(this.tlwParsedExplainPlan);
            this.toolWindowContainer3.Controls.Add(this.toolWindow4);
            // 
            // toolWindowContainer2
            // 
            this.toolWindowContainer2.Controls.Add(this.toolWindow3);
            this.toolWindowContainer2.Dock = System.Windows.Forms.DockStyle.Top;
            this.toolWindowContainer2.DockManager = this.dockManager1;
            this.toolWindowContainer2.Location = new System.Drawing.Point(0, 0);
            this.toolWindowContainer2.Name = "toolWindowContainer2";
            this.toolWindowContainer2.Size = new System.Drawing.Size(951, 148);
            this.toolWindowContainer2.TabIndex = 64;
            // 
            // ucUIACollect
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolWindowContainer1);
            this.Controls.Add(this.toolWindowContainer3);
            this.Controls.Add(this.toolWindowContainer2);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl4);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "ucUIACollect";
            this.Size = new System.Drawing.Size(951, 529);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.toolWindow1.ResumeLayout(false);
            this.tlwParsedExplainPlan.ResumeLayout(false);
            this.toolWindow3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSQL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_Ignore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
            this.pnlTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Ignore)).EndInit();
            this.toolWindowContainer1.ResumeLayout(false);
            this.toolWindow4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trlSQLStatistics)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlFooter)).EndInit();
            this.pnlFooter.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.marqueeAbortPause1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            this.toolWindowContainer2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ActiproSoftware.UIStudio.Dock.DockManager dockManager1;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow1;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwParsedExplainPlan;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow3;
        private ZenmeMex.Common.DevExpressGridControl gridControlSQL;
        private ZenmeMex.Common.DevExpressGridView gridViewSQL;
        private DevExpress.XtraGrid.Columns.GridColumn grdColSQLName;
        private DevExpress.XtraGrid.Columns.GridColumn grdColSQLType;
        private DevExpress.XtraGrid.Columns.GridColumn grdColShortSQLText;
        private DevExpress.XtraGrid.Columns.GridColumn grdColNumOfExe;
        private DevExpress.XtraGrid.Columns.GridColumn grdColIgnore;
        private DevExpress.XtraGrid.Columns.GridColumn grdColSQLStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_Ignore;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private Common.SQLTextEditorCtrlQSOSS sqlTextEditorCtrl1;
        private Common.CommonCtrls.ucExplainPlanSS ucExplainPlan1_ParsedPlan;
        private ZenmeMex.Common.DevExpressTreeList trlSQLStatistics;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colStatisticsName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colStatisticsValue;
        private ActiproSoftware.UIStudio.Dock.ToolWindow toolWindow4;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl pnlFooter;
        private DevExpress.XtraEditors.SimpleButton btnCriteria;
        private DevExpress.XtraEditors.SimpleButton btnProcess;
        private DevExpress.XtraEditors.SimpleButton btnAbortPauseResume;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem btnSetSQLInUse;
        private DevExpress.XtraBars.BarButtonItem btnSetSQLIgnore;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraEditors.MarqueeProgressBarControl marqueeAbortPause1;
        private DevExpress.XtraEditors.PanelControl pnlTop;
        private ZenmeMex.Common.DevExpressRichTextEdit rchEdt;
        private DevExpress.XtraEditors.SimpleButton btnRestart;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_Ignore;
        private DevExpress.XtraGrid.Columns.GridColumn grdColNote;
        private System.Windows.Forms.HelpProvider hlpUIASQLCollectMidUI;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer3;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer2;
    }
}
