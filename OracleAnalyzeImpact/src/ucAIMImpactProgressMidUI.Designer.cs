namespace ZenmeMex.Oracle.AnalyzeImpact
{
    partial class ucAIMImpactProgressMidUI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAIMImpactProgressMidUI));
            this.groupControlProgress = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
            this.baseTableLayoutPanel1 = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.baseTableLayoutPanel2 = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.flpAnalyzeStartAt = new ZenmeMex.Common.VSFlowLayoutPanel();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.lblStartTime = new DevExpress.XtraEditors.LabelControl();
            this.flpTimeUsed = new ZenmeMex.Common.VSFlowLayoutPanel();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.lblElapsedTime = new DevExpress.XtraEditors.LabelControl();
            this.btnReanalyze = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.pnlOngoing = new DevExpress.XtraEditors.PanelControl();
            this.tlpOngoing = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.btnAbort = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.flpEndNotes = new ZenmeMex.Common.VSFlowLayoutPanel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblEstimateEndTime = new DevExpress.XtraEditors.LabelControl();
            this.flpLatestNotes = new ZenmeMex.Common.VSFlowLayoutPanel();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.lblLatestMessage = new DevExpress.XtraEditors.LabelControl();
            this.pnlEnd = new DevExpress.XtraEditors.PanelControl();
            this.tlpProgressSummary = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.rchEdtRollback = new ZenmeMex.Common.DevExpressRichTextEdit();
            this.rchEdtEnd = new ZenmeMex.Common.DevExpressRichTextEdit();
            this.lblEndTitle = new DevExpress.XtraEditors.LabelControl();
            this.picEdtEnd = new DevExpress.XtraEditors.PictureEdit();
            this.devExpressPopupContainerControl1 = new ZenmeMex.Common.DevExpressPopupContainerControl();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.groupControlLog = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
            this.gridControlLog = new ZenmeMex.Common.DevExpressGridControl();
            this.gridViewLog = new ZenmeMex.Common.DevExpressGridView();
            this.gridColumnCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEditType = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.gridColumnMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEditStatus = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.pnlSpace = new DevExpress.XtraEditors.PanelControl();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.popGrid = new DevExpress.XtraBars.PopupMenu();
            this.tlpProgress = new ZenmeMex.Common.BaseTableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProgress)).BeginInit();
            this.groupControlProgress.SuspendLayout();
            this.baseTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            this.baseTableLayoutPanel2.SuspendLayout();
            this.flpAnalyzeStartAt.SuspendLayout();
            this.flpTimeUsed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOngoing)).BeginInit();
            this.pnlOngoing.SuspendLayout();
            this.tlpOngoing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            this.flpEndNotes.SuspendLayout();
            this.flpLatestNotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlEnd)).BeginInit();
            this.pnlEnd.SuspendLayout();
            this.tlpProgressSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEdtEnd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devExpressPopupContainerControl1)).BeginInit();
            this.devExpressPopupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLog)).BeginInit();
            this.groupControlLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEditType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEditStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popGrid)).BeginInit();
            this.tlpProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupControlProgress
            // 
            this.groupControlProgress.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupControlProgress.Appearance.BackColor")));
            this.groupControlProgress.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.groupControlProgress, "groupControlProgress");
            this.groupControlProgress.Controls.Add(this.baseTableLayoutPanel1);
            this.groupControlProgress.Name = "groupControlProgress";
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(254, 254, 254);
            this.baseTableLayoutPanel1.Controls.Add(this.panelControl4, 0, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.pnlOngoing, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.pnlEnd, 0, 0);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // panelControl4
            // 
            this.panelControl4.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl4.Appearance.BackColor")));
            this.panelControl4.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.baseTableLayoutPanel2);
            this.panelControl4.Name = "panelControl4";
            // 
            // baseTableLayoutPanel2
            // 
            resources.ApplyResources(this.baseTableLayoutPanel2, "baseTableLayoutPanel2");
            this.baseTableLayoutPanel2.BackColor = System.Drawing.Color.FromArgb(254, 254, 254);
            this.baseTableLayoutPanel2.Controls.Add(this.flpAnalyzeStartAt, 0, 0);
            this.baseTableLayoutPanel2.Controls.Add(this.flpTimeUsed, 0, 1);
            this.baseTableLayoutPanel2.Controls.Add(this.btnReanalyze, 1, 1);
            this.baseTableLayoutPanel2.Name = "baseTableLayoutPanel2";
            // 
            // flpAnalyzeStartAt
            // 
            resources.ApplyResources(this.flpAnalyzeStartAt, "flpAnalyzeStartAt");
            this.flpAnalyzeStartAt.BackColor = System.Drawing.Color.Transparent;
            this.flpAnalyzeStartAt.Controls.Add(this.labelControl5);
            this.flpAnalyzeStartAt.Controls.Add(this.lblStartTime);
            this.flpAnalyzeStartAt.Name = "flpAnalyzeStartAt";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // lblStartTime
            // 
            resources.ApplyResources(this.lblStartTime, "lblStartTime");
            this.lblStartTime.Name = "lblStartTime";
            // 
            // flpTimeUsed
            // 
            resources.ApplyResources(this.flpTimeUsed, "flpTimeUsed");
            this.flpTimeUsed.Controls.Add(this.labelControl7);
            this.flpTimeUsed.Controls.Add(this.lblElapsedTime);
            this.flpTimeUsed.Name = "flpTimeUsed";
            // 
            // labelControl7
            // 
            resources.ApplyResources(this.labelControl7, "labelControl7");
            this.labelControl7.Name = "labelControl7";
            // 
            // lblElapsedTime
            // 
            resources.ApplyResources(this.lblElapsedTime, "lblElapsedTime");
            this.lblElapsedTime.Name = "lblElapsedTime";
            // 
            // btnReanalyze
            // 
            resources.ApplyResources(this.btnReanalyze, "btnReanalyze");
            this.btnReanalyze.Name = "btnReanalyze";
            this.btnReanalyze.Click += new System.EventHandler(this.btnReanalyze_Click);
            // 
            // pnlOngoing
            // 
            this.pnlOngoing.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlOngoing.Appearance.BackColor")));
            this.pnlOngoing.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.pnlOngoing, "pnlOngoing");
            this.pnlOngoing.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlOngoing.Controls.Add(this.tlpOngoing);
            this.pnlOngoing.Name = "pnlOngoing";
            // 
            // tlpOngoing
            // 
            resources.ApplyResources(this.tlpOngoing, "tlpOngoing");
            this.tlpOngoing.BackColor = System.Drawing.Color.FromArgb(254, 254, 254);
            this.tlpOngoing.Controls.Add(this.progressBarControl1, 0, 1);
            this.tlpOngoing.Controls.Add(this.btnAbort, 1, 1);
            this.tlpOngoing.Controls.Add(this.flpEndNotes, 0, 2);
            this.tlpOngoing.Controls.Add(this.flpLatestNotes, 0, 0);
            this.tlpOngoing.Name = "tlpOngoing";
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.LookAndFeel.SkinName = "Black";
            this.progressBarControl1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            // 
            // btnAbort
            // 
            resources.ApplyResources(this.btnAbort, "btnAbort");
            this.btnAbort.Image = Properties.Resources.qso_Abort;
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // flpEndNotes
            // 
            resources.ApplyResources(this.flpEndNotes, "flpEndNotes");
            this.flpEndNotes.BackColor = System.Drawing.Color.Transparent;
            this.tlpOngoing.SetColumnSpan(this.flpEndNotes, 2);
            this.flpEndNotes.Controls.Add(this.labelControl2);
            this.flpEndNotes.Controls.Add(this.lblEstimateEndTime);
            this.flpEndNotes.Name = "flpEndNotes";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // lblEstimateEndTime
            // 
            resources.ApplyResources(this.lblEstimateEndTime, "lblEstimateEndTime");
            this.lblEstimateEndTime.Name = "lblEstimateEndTime";
            // 
            // flpLatestNotes
            // 
            resources.ApplyResources(this.flpLatestNotes, "flpLatestNotes");
            this.tlpOngoing.SetColumnSpan(this.flpLatestNotes, 2);
            this.flpLatestNotes.Controls.Add(this.labelControl8);
            this.flpLatestNotes.Controls.Add(this.lblLatestMessage);
            this.flpLatestNotes.Name = "flpLatestNotes";
            // 
            // labelControl8
            // 
            resources.ApplyResources(this.labelControl8, "labelControl8");
            this.labelControl8.Name = "labelControl8";
            // 
            // lblLatestMessage
            // 
            resources.ApplyResources(this.lblLatestMessage, "lblLatestMessage");
            this.lblLatestMessage.Name = "lblLatestMessage";
            // 
            // pnlEnd
            // 
            this.pnlEnd.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlEnd.Appearance.BackColor")));
            this.pnlEnd.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.pnlEnd, "pnlEnd");
            this.pnlEnd.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlEnd.Controls.Add(this.tlpProgressSummary);
            this.pnlEnd.Name = "pnlEnd";
            // 
            // tlpProgressSummary
            // 
            resources.ApplyResources(this.tlpProgressSummary, "tlpProgressSummary");
            this.tlpProgressSummary.BackColor = System.Drawing.Color.FromArgb(254, 254, 254);
            this.tlpProgressSummary.Controls.Add(this.rchEdtRollback, 1, 2);
            this.tlpProgressSummary.Controls.Add(this.rchEdtEnd, 1, 1);
            this.tlpProgressSummary.Controls.Add(this.lblEndTitle, 1, 0);
            this.tlpProgressSummary.Controls.Add(this.picEdtEnd, 0, 0);
            this.tlpProgressSummary.Name = "tlpProgressSummary";
            // 
            // rchEdtRollback
            // 
            resources.ApplyResources(this.rchEdtRollback, "rchEdtRollback");
            this.rchEdtRollback.AutoSizeMode = ZenmeMex.Common.RichEditAutoSizeMode.Vertical;
            this.rchEdtRollback.BackColor = System.Drawing.Color.FromArgb(254, 254, 254);
            this.rchEdtRollback.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchEdtRollback.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.rchEdtRollback.LinkFontSize = 17;
            this.rchEdtRollback.Name = "rchEdtRollback";
            this.rchEdtRollback.ReadOnly = true;
            this.rchEdtRollback.RowHeightMargin = 4;
            this.rchEdtRollback.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rchEdtRollback_LinkClicked);
            // 
            // rchEdtEnd
            // 
            resources.ApplyResources(this.rchEdtEnd, "rchEdtEnd");
            this.rchEdtEnd.AutoSizeMode = ZenmeMex.Common.RichEditAutoSizeMode.Vertical;
            this.rchEdtEnd.BackColor = System.Drawing.Color.FromArgb(254, 254, 254);
            this.rchEdtEnd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchEdtEnd.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.rchEdtEnd.LinkFontSize = 17;
            this.rchEdtEnd.Name = "rchEdtEnd";
            this.rchEdtEnd.ReadOnly = true;
            this.rchEdtEnd.RowHeightMargin = 4;
            this.rchEdtEnd.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rchEdtEnd_LinkClicked);
            // 
            // lblEndTitle
            // 
            this.lblEndTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblEndTitle.Appearance.Font")));
            this.lblEndTitle.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblEndTitle.Appearance.ForeColor")));
            resources.ApplyResources(this.lblEndTitle, "lblEndTitle");
            this.lblEndTitle.Name = "lblEndTitle";
            // 
            // picEdtEnd
            // 
            this.picEdtEnd.EditValue = Properties.Resources.qso_Completed48;
            resources.ApplyResources(this.picEdtEnd, "picEdtEnd");
            this.picEdtEnd.Name = "picEdtEnd";
            this.picEdtEnd.Properties.AllowFocused = false;
            this.picEdtEnd.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picEdtEnd.Properties.ReadOnly = true;
            this.picEdtEnd.Properties.ShowMenu = false;
            this.picEdtEnd.Properties.ZoomAccelerationFactor = 1D;
            this.tlpProgressSummary.SetRowSpan(this.picEdtEnd, 3);
            // 
            // devExpressPopupContainerControl1
            // 
            this.devExpressPopupContainerControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("devExpressPopupContainerControl1.Appearance.BackColor")));
            this.devExpressPopupContainerControl1.Appearance.Options.UseBackColor = true;
            this.devExpressPopupContainerControl1.Controls.Add(this.richTextBox1);
            resources.ApplyResources(this.devExpressPopupContainerControl1, "devExpressPopupContainerControl1");
            this.devExpressPopupContainerControl1.Name = "devExpressPopupContainerControl1";
            this.devExpressPopupContainerControl1.PopupFormMinSize = new System.Drawing.Size(250, 250);
            this.devExpressPopupContainerControl1.PopupFormSize = new System.Drawing.Size(250, 250);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = System.Drawing.Color.AliceBlue;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.richTextBox1, "richTextBox1");
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            // 
            // groupControlLog
            // 
            this.groupControlLog.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupControlLog.Appearance.BackColor")));
            this.groupControlLog.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.groupControlLog, "groupControlLog");
            this.groupControlLog.Controls.Add(this.gridControlLog);
            this.groupControlLog.Name = "groupControlLog";
            // 
            // gridControlLog
            // 
            resources.ApplyResources(this.gridControlLog, "gridControlLog");
            this.gridControlLog.MainView = this.gridViewLog;
            this.gridControlLog.Name = "gridControlLog";
            this.gridControlLog.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEditStatus,
            this.repositoryItemPictureEditType});
            this.gridControlLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLog});
            // 
            // gridViewLog
            // 
            this.gridViewLog.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridViewLog.Appearance.GroupRow.BackColor")));
            this.gridViewLog.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridViewLog.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnCategory,
            this.gridColumnTime,
            this.gridColumnType,
            this.gridColumnMessage,
            this.gridColumnStatus});
            this.gridViewLog.GridControl = this.gridControlLog;
            this.gridViewLog.GroupCount = 1;
            this.gridViewLog.Name = "gridViewLog";
            this.gridViewLog.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewLog.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewLog.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridViewLog.OptionsSelection.UseIndicatorForSelection = false;
            this.gridViewLog.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.NeverAnimate;
            this.gridViewLog.OptionsView.ColumnAutoWidth = true;
            this.gridViewLog.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewLog.OptionsView.ShowIndicator = false;
            this.gridViewLog.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewLog.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnCategory, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridViewLog.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridViewLog_PopupMenuShowing);
            this.gridViewLog.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewLog_CustomUnboundColumnData);
            this.gridViewLog.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridViewLog_CustomColumnDisplayText);
            this.gridViewLog.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridViewLog_KeyUp);
            this.gridViewLog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridViewLog_MouseUp);
            this.gridViewLog.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridViewLog_MouseMove);
            // 
            // gridColumnCategory
            // 
            resources.ApplyResources(this.gridColumnCategory, "gridColumnCategory");
            this.gridColumnCategory.FieldName = "Category";
            this.gridColumnCategory.Name = "gridColumnCategory";
            this.gridColumnCategory.OptionsColumn.AllowEdit = false;
            this.gridColumnCategory.OptionsColumn.ReadOnly = true;
            this.gridColumnCategory.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // gridColumnTime
            // 
            resources.ApplyResources(this.gridColumnTime, "gridColumnTime");
            this.gridColumnTime.FieldName = "Time";
            this.gridColumnTime.Name = "gridColumnTime";
            this.gridColumnTime.OptionsColumn.AllowEdit = false;
            this.gridColumnTime.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnType
            // 
            resources.ApplyResources(this.gridColumnType, "gridColumnType");
            this.gridColumnType.ColumnEdit = this.repositoryItemPictureEditType;
            this.gridColumnType.FieldName = "UNBOUNDType";
            this.gridColumnType.MaxWidth = 20;
            this.gridColumnType.Name = "gridColumnType";
            this.gridColumnType.OptionsColumn.AllowEdit = false;
            this.gridColumnType.OptionsColumn.FixedWidth = true;
            this.gridColumnType.OptionsColumn.ReadOnly = true;
            this.gridColumnType.OptionsFilter.AllowFilter = false;
            this.gridColumnType.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemPictureEditType
            // 
            this.repositoryItemPictureEditType.Name = "repositoryItemPictureEditType";
            this.repositoryItemPictureEditType.ZoomAccelerationFactor = 1D;
            // 
            // gridColumnMessage
            // 
            resources.ApplyResources(this.gridColumnMessage, "gridColumnMessage");
            this.gridColumnMessage.FieldName = "MessageHeader";
            this.gridColumnMessage.Name = "gridColumnMessage";
            this.gridColumnMessage.OptionsColumn.AllowEdit = false;
            this.gridColumnMessage.OptionsColumn.ReadOnly = true;
            // 
            // gridColumnStatus
            // 
            resources.ApplyResources(this.gridColumnStatus, "gridColumnStatus");
            this.gridColumnStatus.ColumnEdit = this.repositoryItemPictureEditStatus;
            this.gridColumnStatus.FieldName = "UNBOUNDStatus";
            this.gridColumnStatus.MaxWidth = 20;
            this.gridColumnStatus.Name = "gridColumnStatus";
            this.gridColumnStatus.OptionsColumn.AllowEdit = false;
            this.gridColumnStatus.OptionsColumn.FixedWidth = true;
            this.gridColumnStatus.OptionsColumn.ReadOnly = true;
            this.gridColumnStatus.OptionsFilter.AllowFilter = false;
            this.gridColumnStatus.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemPictureEditStatus
            // 
            this.repositoryItemPictureEditStatus.Name = "repositoryItemPictureEditStatus";
            this.repositoryItemPictureEditStatus.ZoomAccelerationFactor = 1D;
            // 
            // pnlSpace
            // 
            this.pnlSpace.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlSpace.Appearance.BackColor")));
            this.pnlSpace.Appearance.Options.UseBackColor = true;
            this.pnlSpace.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.pnlSpace, "pnlSpace");
            this.pnlSpace.Name = "pnlSpace";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // popGrid
            // 
            this.popGrid.Name = "popGrid";
            // 
            // tlpProgress
            // 
            resources.ApplyResources(this.tlpProgress, "tlpProgress");
            this.tlpProgress.Controls.Add(this.groupControlLog, 0, 2);
            this.tlpProgress.Controls.Add(this.pnlSpace, 0, 1);
            this.tlpProgress.Controls.Add(this.groupControlProgress, 0, 0);
            this.tlpProgress.Name = "tlpProgress";
            // 
            // ucAIMImpactProgressMidUI
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAIMImpactProgressMidUI.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.devExpressPopupContainerControl1);
            this.Controls.Add(this.tlpProgress);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucAIMImpactProgressMidUI";
            ((System.ComponentModel.ISupportInitialize)(this.groupControlProgress)).EndInit();
            this.groupControlProgress.ResumeLayout(false);
            this.groupControlProgress.PerformLayout();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            this.baseTableLayoutPanel2.ResumeLayout(false);
            this.baseTableLayoutPanel2.PerformLayout();
            this.flpAnalyzeStartAt.ResumeLayout(false);
            this.flpAnalyzeStartAt.PerformLayout();
            this.flpTimeUsed.ResumeLayout(false);
            this.flpTimeUsed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlOngoing)).EndInit();
            this.pnlOngoing.ResumeLayout(false);
            this.pnlOngoing.PerformLayout();
            this.tlpOngoing.ResumeLayout(false);
            this.tlpOngoing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            this.flpEndNotes.ResumeLayout(false);
            this.flpEndNotes.PerformLayout();
            this.flpLatestNotes.ResumeLayout(false);
            this.flpLatestNotes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlEnd)).EndInit();
            this.pnlEnd.ResumeLayout(false);
            this.pnlEnd.PerformLayout();
            this.tlpProgressSummary.ResumeLayout(false);
            this.tlpProgressSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picEdtEnd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devExpressPopupContainerControl1)).EndInit();
            this.devExpressPopupContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControlLog)).EndInit();
            this.groupControlLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEditType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEditStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popGrid)).EndInit();
            this.tlpProgress.ResumeLayout(false);
            this.tlpProgress.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl groupControlProgress;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnAbort;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl groupControlLog;
        private ZenmeMex.Common.DevExpressGridControl gridControlLog;
        private ZenmeMex.Common.DevExpressGridView gridViewLog;
        private DevExpress.XtraEditors.LabelControl lblElapsedTime;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl lblStartTime;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl lblEstimateEndTime;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.PanelControl pnlSpace;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCategory;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTime;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnMessage;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnStatus;
        private DevExpress.XtraEditors.LabelControl lblLatestMessage;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEditStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEditType;
        private ZenmeMex.Common.DevExpressPopupContainerControl devExpressPopupContainerControl1;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private DevExpress.XtraEditors.PanelControl pnlOngoing;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl pnlEnd;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnReanalyze;
        private DevExpress.XtraEditors.LabelControl lblEndTitle;
        private DevExpress.XtraEditors.PictureEdit picEdtEnd;
        private ZenmeMex.Common.DevExpressRichTextEdit rchEdtEnd;
        private ZenmeMex.Common.DevExpressRichTextEdit rchEdtRollback;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.PopupMenu popGrid;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private ZenmeMex.Common.BaseTableLayoutPanel baseTableLayoutPanel1;
        private ZenmeMex.Common.BaseTableLayoutPanel tlpProgress;
        private ZenmeMex.Common.BaseTableLayoutPanel tlpProgressSummary;
        private ZenmeMex.Common.BaseTableLayoutPanel tlpOngoing;
        private ZenmeMex.Common.BaseTableLayoutPanel baseTableLayoutPanel2;
        private ZenmeMex.Common.VSFlowLayoutPanel flpEndNotes;
        private ZenmeMex.Common.VSFlowLayoutPanel flpLatestNotes;
        private ZenmeMex.Common.VSFlowLayoutPanel flpAnalyzeStartAt;
        private ZenmeMex.Common.VSFlowLayoutPanel flpTimeUsed;
    }
}
