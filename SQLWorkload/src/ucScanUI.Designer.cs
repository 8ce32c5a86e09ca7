namespace ZenmeMex.SQLWorkload
{
	partial class ucScanUI
	{
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucScanUI));
			this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
			this.groupControl1 = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
			this.gridControl1 = new ZenmeMex.Common.DevExpressGridControl();
			this.gridView1 = new ZenmeMex.Common.DevExpressGridView();
			this.gridColumnSelected = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumnREF = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
			this.gridColumnDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSource = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnLine = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.groupControl2 = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
			this.sqlTextEditorCtrl1 = new ZenmeMex.Common.SQLTextEditorCtrl();
			this.panel1 = new System.Windows.Forms.TableLayoutPanel();
			this.vsFlowLayoutPanel1 = new ZenmeMex.Common.VSFlowLayoutPanel(this.components);
			this.lblStatus = new DevExpress.XtraEditors.LabelControl();
			this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.btnAbort = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.vsFlowLayoutPanel2 = new ZenmeMex.Common.VSFlowLayoutPanel(this.components);
			this.btnBack = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.btnOK = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.btnCancel = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.linkGoBack = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
			this.lblPrompt = new DevExpress.XtraEditors.LabelControl();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.hlpScanMidUI = new System.Windows.Forms.HelpProvider();
			this.splitContainerControl1.SuspendLayout();
			this.groupControl1.SuspendLayout();
			this.groupControl2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.vsFlowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
			this.vsFlowLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.linkGoBack.Properties)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainerControl1
			// 
			resources.ApplyResources(this.splitContainerControl1, "splitContainerControl1");
			this.splitContainerControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.splitContainerControl1.Name = "splitContainerControl1";
			this.splitContainerControl1.Panel1.Controls.Add(this.groupControl1);
			resources.ApplyResources(this.splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
			this.splitContainerControl1.Panel2.Controls.Add(this.groupControl2);
			resources.ApplyResources(this.splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
			this.hlpScanMidUI.SetShowHelp(this.splitContainerControl1, ((bool)(resources.GetObject("splitContainerControl1.ShowHelp"))));
			this.splitContainerControl1.SplitterPosition = 348;
			// 
			// groupControl1
			// 
			this.groupControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupControl1.Appearance.BackColor")));
			this.groupControl1.Appearance.Options.UseBackColor = true;
			this.groupControl1.Controls.Add(this.gridControl1);
			resources.ApplyResources(this.groupControl1, "groupControl1");
			this.groupControl1.LookAndFeel.SkinName = "Lilian";
			this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.groupControl1.Name = "groupControl1";
			this.hlpScanMidUI.SetShowHelp(this.groupControl1, ((bool)(resources.GetObject("groupControl1.ShowHelp"))));
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemCheckEdit1,
			this.repositoryItemSpinEdit1});
			this.hlpScanMidUI.SetShowHelp(this.gridControl1, ((bool)(resources.GetObject("gridControl1.ShowHelp"))));
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			this.gridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyDown);
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.gridColumnSelected,
			this.gridColumnREF,
			this.gridColumnDesc,
			this.gridColumnType,
			this.gridColumnSource,
			this.gridColumnLine,
			this.gridColumnColumn});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseUp;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsView.ColumnAutoWidth = true;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gridView1_CustomDrawColumnHeader);
			this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
			this.gridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView1_ShowGridMenu);
			this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
			this.gridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView1_KeyDown);
			this.gridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseDown);
			this.gridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseUp);
			// 
			// gridColumnSelected
			// 
			resources.ApplyResources(this.gridColumnSelected, "gridColumnSelected");
			this.gridColumnSelected.ColumnEdit = this.repositoryItemCheckEdit1;
			this.gridColumnSelected.FieldName = "Selected";
			this.gridColumnSelected.Name = "gridColumnSelected";
			this.gridColumnSelected.OptionsColumn.AllowSize = false;
			this.gridColumnSelected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this.gridColumnSelected.OptionsColumn.FixedWidth = true;
			this.gridColumnSelected.OptionsColumn.ShowCaption = false;
			this.gridColumnSelected.OptionsFilter.AllowFilter = false;
			this.gridColumnSelected.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit1_EditValueChanged);
			this.repositoryItemCheckEdit1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.repositoryItemCheckEdit1_MouseUp);
			// 
			// gridColumnREF
			// 
			this.gridColumnREF.AppearanceCell.BorderColor = ((System.Drawing.Color)(resources.GetObject("gridColumnREF.AppearanceCell.BorderColor")));
			this.gridColumnREF.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("gridColumnREF.AppearanceCell.Font")));
			this.gridColumnREF.AppearanceCell.Options.UseBorderColor = true;
			this.gridColumnREF.AppearanceCell.Options.UseFont = true;
			this.gridColumnREF.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumnREF.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumnREF.AppearanceHeader.Font = ((System.Drawing.Font)(resources.GetObject("gridColumnREF.AppearanceHeader.Font")));
			this.gridColumnREF.AppearanceHeader.Options.UseFont = true;
			resources.ApplyResources(this.gridColumnREF, "gridColumnREF");
			this.gridColumnREF.ColumnEdit = this.repositoryItemSpinEdit1;
			this.gridColumnREF.FieldName = "REF";
			this.gridColumnREF.Name = "gridColumnREF";
			// 
			// repositoryItemSpinEdit1
			// 
			resources.ApplyResources(this.repositoryItemSpinEdit1, "repositoryItemSpinEdit1");
			this.repositoryItemSpinEdit1.IsFloatValue = false;
			this.repositoryItemSpinEdit1.Mask.EditMask = resources.GetString("repositoryItemSpinEdit1.Mask.EditMask");
			this.repositoryItemSpinEdit1.MaxValue = new decimal(new int[] {
			99999999,
			0,
			0,
			0});
			this.repositoryItemSpinEdit1.MinValue = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
			// 
			// gridColumnDesc
			// 
			this.gridColumnDesc.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnDesc.AppearanceCell.BackColor")));
			this.gridColumnDesc.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.gridColumnDesc, "gridColumnDesc");
			this.gridColumnDesc.FieldName = "Description";
			this.gridColumnDesc.Name = "gridColumnDesc";
			this.gridColumnDesc.OptionsColumn.AllowEdit = false;
			this.gridColumnDesc.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnType
			// 
			this.gridColumnType.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnType.AppearanceCell.BackColor")));
			this.gridColumnType.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.gridColumnType, "gridColumnType");
			this.gridColumnType.FieldName = "TypeString";
			this.gridColumnType.Name = "gridColumnType";
			this.gridColumnType.OptionsColumn.AllowEdit = false;
			this.gridColumnType.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnSource
			// 
			this.gridColumnSource.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnSource.AppearanceCell.BackColor")));
			this.gridColumnSource.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.gridColumnSource, "gridColumnSource");
			this.gridColumnSource.FieldName = "Source";
			this.gridColumnSource.Name = "gridColumnSource";
			this.gridColumnSource.OptionsColumn.AllowEdit = false;
			this.gridColumnSource.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnLine
			// 
			this.gridColumnLine.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnLine.AppearanceCell.BackColor")));
			this.gridColumnLine.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.gridColumnLine, "gridColumnLine");
			this.gridColumnLine.DisplayFormat.FormatString = "N0";
			this.gridColumnLine.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gridColumnLine.FieldName = "Line";
			this.gridColumnLine.Name = "gridColumnLine";
			this.gridColumnLine.OptionsColumn.AllowEdit = false;
			this.gridColumnLine.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnColumn
			// 
			this.gridColumnColumn.AppearanceCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gridColumnColumn.AppearanceCell.BackColor")));
			this.gridColumnColumn.AppearanceCell.Options.UseBackColor = true;
			resources.ApplyResources(this.gridColumnColumn, "gridColumnColumn");
			this.gridColumnColumn.DisplayFormat.FormatString = "N0";
			this.gridColumnColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.gridColumnColumn.FieldName = "Column";
			this.gridColumnColumn.Name = "gridColumnColumn";
			this.gridColumnColumn.OptionsColumn.AllowEdit = false;
			this.gridColumnColumn.OptionsColumn.ReadOnly = true;
			// 
			// groupControl2
			// 
			this.groupControl2.Controls.Add(this.sqlTextEditorCtrl1);
			resources.ApplyResources(this.groupControl2, "groupControl2");
			this.groupControl2.LookAndFeel.SkinName = "Lilian";
			this.groupControl2.LookAndFeel.UseDefaultLookAndFeel = false;
			this.groupControl2.Name = "groupControl2";
			this.hlpScanMidUI.SetShowHelp(this.groupControl2, ((bool)(resources.GetObject("groupControl2.ShowHelp"))));
			// 
			// sqlTextEditorCtrl1
			// 
			resources.ApplyResources(this.sqlTextEditorCtrl1, "sqlTextEditorCtrl1");
			this.sqlTextEditorCtrl1.Modified = false;
			this.sqlTextEditorCtrl1.Name = "sqlTextEditorCtrl1";
			this.sqlTextEditorCtrl1.ReadOnly = true;
			this.hlpScanMidUI.SetShowHelp(this.sqlTextEditorCtrl1, ((bool)(resources.GetObject("sqlTextEditorCtrl1.ShowHelp"))));
			this.sqlTextEditorCtrl1.ShowOpenInSQLInspectorMenuItem = false;
			this.sqlTextEditorCtrl1.ShowOptimizeBatchMenuItem = false;
			this.sqlTextEditorCtrl1.ShowOptimizeGroupMenuItem = false;
			this.sqlTextEditorCtrl1.ShowOptimizeInQueueBtn = false;
			this.sqlTextEditorCtrl1.ShowOptimizeInSQLabBtn = false;
			this.sqlTextEditorCtrl1.ShowSavetoRepositoryBtn = false;
			this.sqlTextEditorCtrl1.ShowToolBar = false;
			this.sqlTextEditorCtrl1.SQLText = "";
			this.sqlTextEditorCtrl1.SyntaxEditor_OnKeyDown += new System.Windows.Forms.KeyEventHandler(this.sqlTextEditorCtrl1_SyntaxEditor_OnKeyDown);
			this.sqlTextEditorCtrl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.sqlTextEditorCtrl1_KeyDown);
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.vsFlowLayoutPanel1, 0, 0);
			this.panel1.Controls.Add(this.vsFlowLayoutPanel2, 2, 0);
			this.panel1.Name = "panel1";
			this.hlpScanMidUI.SetShowHelp(this.panel1, ((bool)(resources.GetObject("panel1.ShowHelp"))));
			// 
			// vsFlowLayoutPanel1
			// 
			resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
			this.vsFlowLayoutPanel1.Controls.Add(this.lblStatus);
			this.vsFlowLayoutPanel1.Controls.Add(this.progressBarControl1);
			this.vsFlowLayoutPanel1.Controls.Add(this.btnAbort);
			this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
			this.hlpScanMidUI.SetShowHelp(this.vsFlowLayoutPanel1, ((bool)(resources.GetObject("vsFlowLayoutPanel1.ShowHelp"))));
			// 
			// lblStatus
			// 
			resources.ApplyResources(this.lblStatus, "lblStatus");
			this.lblStatus.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblStatus.Appearance.ForeColor")));
			this.lblStatus.Name = "lblStatus";
			this.hlpScanMidUI.SetShowHelp(this.lblStatus, ((bool)(resources.GetObject("lblStatus.ShowHelp"))));
			// 
			// progressBarControl1
			// 
			resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
			this.progressBarControl1.MenuManager = this.barManager1;
			this.progressBarControl1.Name = "progressBarControl1";
			this.progressBarControl1.Properties.LookAndFeel.SkinName = "Black";
			this.progressBarControl1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
			this.hlpScanMidUI.SetShowHelp(this.progressBarControl1, ((bool)(resources.GetObject("progressBarControl1.ShowHelp"))));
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
			this.hlpScanMidUI.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.hlpScanMidUI.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.hlpScanMidUI.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.hlpScanMidUI.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
			// 
			// btnAbort
			// 
			resources.ApplyResources(this.btnAbort, "btnAbort");
			this.btnAbort.AutosizeGroupID = "";
			this.btnAbort.Name = "btnAbort";
			this.hlpScanMidUI.SetShowHelp(this.btnAbort, ((bool)(resources.GetObject("btnAbort.ShowHelp"))));
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// vsFlowLayoutPanel2
			// 
			resources.ApplyResources(this.vsFlowLayoutPanel2, "vsFlowLayoutPanel2");
			this.vsFlowLayoutPanel2.Controls.Add(this.btnBack);
			this.vsFlowLayoutPanel2.Controls.Add(this.btnOK);
			this.vsFlowLayoutPanel2.Controls.Add(this.btnCancel);
			this.vsFlowLayoutPanel2.Name = "vsFlowLayoutPanel2";
			this.hlpScanMidUI.SetShowHelp(this.vsFlowLayoutPanel2, ((bool)(resources.GetObject("vsFlowLayoutPanel2.ShowHelp"))));
			// 
			// btnBack
			// 
			resources.ApplyResources(this.btnBack, "btnBack");
			this.btnBack.AutosizeGroupID = "ucScanUI";
			this.btnBack.DialogResult = System.Windows.Forms.DialogResult.Retry;
			this.btnBack.Name = "btnBack";
			this.hlpScanMidUI.SetShowHelp(this.btnBack, ((bool)(resources.GetObject("btnBack.ShowHelp"))));
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.AutosizeGroupID = "ucScanUI";
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.hlpScanMidUI.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.AutosizeGroupID = "ucScanUI";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.hlpScanMidUI.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// linkGoBack
			// 
			resources.ApplyResources(this.linkGoBack, "linkGoBack");
			this.linkGoBack.Cursor = System.Windows.Forms.Cursors.Hand;
			this.linkGoBack.DisplayMode = ZenmeMex.Common.TDisplayMode.HyperLink;
			this.linkGoBack.MenuManager = this.barManager1;
			this.linkGoBack.Name = "linkGoBack";
			this.linkGoBack.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("linkGoBack.Properties.Appearance.BackColor")));
			this.linkGoBack.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("linkGoBack.Properties.Appearance.Font")));
			this.linkGoBack.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("linkGoBack.Properties.Appearance.ForeColor")));
			this.linkGoBack.Properties.Appearance.Options.UseBackColor = true;
			this.linkGoBack.Properties.Appearance.Options.UseFont = true;
			this.linkGoBack.Properties.Appearance.Options.UseForeColor = true;
			this.linkGoBack.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("linkGoBack.Properties.AppearanceDisabled.Font")));
			this.linkGoBack.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("linkGoBack.Properties.AppearanceDisabled.ForeColor")));
			this.linkGoBack.Properties.AppearanceDisabled.Options.UseFont = true;
			this.linkGoBack.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.linkGoBack.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.linkGoBack.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
			this.hlpScanMidUI.SetShowHelp(this.linkGoBack, ((bool)(resources.GetObject("linkGoBack.ShowHelp"))));
			this.linkGoBack.UnderLineForeColor = System.Drawing.Color.Blue;
			// 
			// popupMenu1
			// 
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// lblPrompt
			// 
			resources.ApplyResources(this.lblPrompt, "lblPrompt");
			this.lblPrompt.Name = "lblPrompt";
			this.hlpScanMidUI.SetShowHelp(this.lblPrompt, ((bool)(resources.GetObject("lblPrompt.ShowHelp"))));
			// 
			// panelControl2
			// 
			this.panelControl2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl2.Appearance.BackColor")));
			this.panelControl2.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.lblPrompt);
			this.panelControl2.Name = "panelControl2";
			this.hlpScanMidUI.SetShowHelp(this.panelControl2, ((bool)(resources.GetObject("panelControl2.ShowHelp"))));
			// 
			// ucScanUI
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.splitContainerControl1);
			this.Controls.Add(this.panelControl2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ucScanUI";
			this.hlpScanMidUI.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ucScanUI_KeyDown);
			this.splitContainerControl1.ResumeLayout(false);
			this.groupControl1.ResumeLayout(false);
			this.groupControl2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.vsFlowLayoutPanel1.ResumeLayout(false);
			this.vsFlowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
			this.vsFlowLayoutPanel2.ResumeLayout(false);
			this.vsFlowLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.linkGoBack.Properties)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panelControl2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel panel1;
		public ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnOK;
		public ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnBack;
		public ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnCancel;
		private ZenmeMex.Common.VSFlowLayoutPanel vsFlowLayoutPanel1;
		public DevExpress.XtraEditors.LabelControl lblStatus;
		public ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnAbort;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		public DevExpress.XtraEditors.ProgressBarControl progressBarControl1;
		private DevExpress.XtraEditors.LabelControl lblPrompt;
		private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
		private ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl groupControl1;
		public ZenmeMex.Common.DevExpressGridControl gridControl1;
		public ZenmeMex.Common.DevExpressGridView gridView1;
		public DevExpress.XtraGrid.Columns.GridColumn gridColumnSelected;
		public DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnREF;
		private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnDesc;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnSource;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnLine;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumnColumn;
		private ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl groupControl2;
		public ZenmeMex.Common.SQLTextEditorCtrl sqlTextEditorCtrl1;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private ZenmeMex.Common.DevExpressHyperLinkEdit linkGoBack;
		public System.Windows.Forms.HelpProvider hlpScanMidUI;
		private ZenmeMex.Common.VSFlowLayoutPanel vsFlowLayoutPanel2;
	}
}
