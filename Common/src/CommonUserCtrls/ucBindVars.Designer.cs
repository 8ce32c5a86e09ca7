namespace ZenmeMex.Common.CommonUserCtrls
{
    partial class ucBindVars
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucBindVars));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
            this.grdInputBindVariable = new ZenmeMex.Common.DevExpressGridControl();
            this.grdViewInputBindVar = new ZenmeMex.Common.DevExpressGridView();
            this.colcolVarName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colcolDataType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repLookUpEditor_DataType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colcolIsNull = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_IsNull = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colcolVarValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTextEdit_Value = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colcolOwnerName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colcolVarID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colcolPreviousVarValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colcolParentID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colcolParentName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.dockManager1 = new ActiproSoftware.UIStudio.Dock.DockManager(this.components);
            this.tlwBrowserData = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.baseTableLayoutPanel2 = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.grdBrowsedData = new ZenmeMex.Common.DevExpressGridControl();
            this.grdViewBrowsedData = new ZenmeMex.Common.DevExpressGridView();
            this.grpBrowseData = new DevExpress.XtraEditors.GroupControl();
            this.baseTableLayoutPanel1 = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.edtOrderBy = new DevExpress.XtraEditors.MemoExEdit();
            this.lblOrderBy = new DevExpress.XtraEditors.LabelControl();
            this.edtWhere = new DevExpress.XtraEditors.MemoExEdit();
            this.lblWhere = new DevExpress.XtraEditors.LabelControl();
            this.lkpDB = new ZenmeMex.Common.DevExpressLookUpEdit();
            this.selectColumns = new ZenmeMex.Common.DevExpressPopupContainerEdit();
            this.pupColumns = new ZenmeMex.Common.DevExpressPopupContainerControl(this.components);
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.btnColumnAdd = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.btnColumnRemove = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.popupContainerAddCustomColumn = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupContainerControlAddCustomColumn = new DevExpress.XtraEditors.PopupContainerControl();
            this.PanelControlAddCustomColumn = new DevExpress.XtraEditors.PanelControl();
            this.vsFlowLayoutPanelAddCustomColumnEditorButtons = new ZenmeMex.Common.VSFlowLayoutPanel(this.components);
            this.btnAddCustomColumnCancel = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.btnAddCustomColumnModify = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.btnAddCustomColumnAdd = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.lblColumnAvailable = new DevExpress.XtraEditors.LabelControl();
            this.panelControl8 = new DevExpress.XtraEditors.PanelControl();
            this.lblColumnSelected = new DevExpress.XtraEditors.LabelControl();
            this.panelControl9 = new DevExpress.XtraEditors.PanelControl();
            this.grdControlColumnAvailable = new ZenmeMex.Common.DevExpressGridControl();
            this.grdViewColumnAvailable = new ZenmeMex.Common.DevExpressGridView();
            this.grdColumnColumnAvailable = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl10 = new DevExpress.XtraEditors.PanelControl();
            this.grdControlColumnSelected = new ZenmeMex.Common.DevExpressGridControl();
            this.grdViewColumnSelected = new ZenmeMex.Common.DevExpressGridView();
            this.grdColumnColumnSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonForCustomColumn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemTextForNonCustomColumn = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.lblFrom = new DevExpress.XtraEditors.LabelControl();
            this.lblSelect = new DevExpress.XtraEditors.LabelControl();
            this.btnRefresh = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.grpSelectedVarsInfo = new DevExpress.XtraEditors.GroupControl();
            this.tabLayoutSelectedBindVar = new System.Windows.Forms.TableLayoutPanel();
            this.lblVariableNameText = new DevExpress.XtraEditors.LabelControl();
            this.lblSQLText = new DevExpress.XtraEditors.LabelControl();
            this.lblSQLNameText = new DevExpress.XtraEditors.LabelControl();
            this.lblJobName = new DevExpress.XtraEditors.LabelControl();
            this.lblJobNameText = new DevExpress.XtraEditors.LabelControl();
            this.lblVar = new DevExpress.XtraEditors.LabelControl();
            this.toolWindowContainer2 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.tlwBindVars = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.panBindVarForm = new DevExpress.XtraEditors.PanelControl();
            this.chkPopulateSameValue = new DevExpress.XtraEditors.CheckEdit();
            this.toolWindowContainer3 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.tlwSqlText = new ActiproSoftware.UIStudio.Dock.ToolWindow();
            this.sqlEditor_SqlText = new ZenmeMex.Common.SQLTextEditorCtrl();
            this.radShowSQLText = new ZenmeMex.Common.DevExpressCtrls.DevExpressRadioGroup();
            this.toolWindowContainer1 = new ActiproSoftware.UIStudio.Dock.ToolWindowContainer();
            this.dockContainerContainer1 = new ActiproSoftware.UIStudio.Dock.DockContainerContainer();
            this.barEmpty = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.emptyPopup = new DevExpress.XtraBars.PopupMenu(this.components);
            this.gridViewAvailableColumn = new ZenmeMex.Common.DevExpressGridView();
            this.colAvailableColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableColumnDataType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.autoHideTabStripPanel1 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            this.autoHideContainer1 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            this.autoHideTabStripPanel2 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            this.autoHideContainer2 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            this.autoHideTabStripPanel3 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            this.autoHideContainer3 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            this.autoHideTabStripPanel4 = new ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel();
            this.autoHideContainer4 = new ActiproSoftware.UIStudio.Dock.AutoHideContainer();
            ((System.ComponentModel.ISupportInitialize)(this.grdInputBindVariable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewInputBindVar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repLookUpEditor_DataType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsNull)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Value)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).BeginInit();
            this.tlwBrowserData.SuspendLayout();
            this.baseTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBrowsedData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewBrowsedData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBrowseData)).BeginInit();
            this.grpBrowseData.SuspendLayout();
            this.baseTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtOrderBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtWhere.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpDB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectColumns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pupColumns)).BeginInit();
            this.pupColumns.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerAddCustomColumn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControlAddCustomColumn)).BeginInit();
            this.popupContainerControlAddCustomColumn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelControlAddCustomColumn)).BeginInit();
            this.vsFlowLayoutPanelAddCustomColumnEditorButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).BeginInit();
            this.panelControl9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdControlColumnAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewColumnAvailable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).BeginInit();
            this.panelControl10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdControlColumnSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewColumnSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonForCustomColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextForNonCustomColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectedVarsInfo)).BeginInit();
            this.grpSelectedVarsInfo.SuspendLayout();
            this.tabLayoutSelectedBindVar.SuspendLayout();
            this.toolWindowContainer2.SuspendLayout();
            this.tlwBindVars.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panBindVarForm)).BeginInit();
            this.panBindVarForm.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkPopulateSameValue.Properties)).BeginInit();
            this.toolWindowContainer3.SuspendLayout();
            this.tlwSqlText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radShowSQLText.Properties)).BeginInit();
            this.toolWindowContainer1.SuspendLayout();
            this.dockContainerContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barEmpty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyPopup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAvailableColumn)).BeginInit();
            this.SuspendLayout();
            // 
            // grdInputBindVariable
            // 
            resources.ApplyResources(this.grdInputBindVariable, "grdInputBindVariable");
            this.grdInputBindVariable.MainView = this.grdViewInputBindVar;
            this.grdInputBindVariable.Name = "grdInputBindVariable";
            this.grdInputBindVariable.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit_IsNull,
            this.repositoryItemTextEdit_Value,
            this.repLookUpEditor_DataType});
            this.grdInputBindVariable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewInputBindVar});
            this.grdInputBindVariable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdInputBindVariable_MouseDown);
            // 
            // grdViewInputBindVar
            // 
            this.grdViewInputBindVar.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.ColumnFilterButton.BackColor")));
            this.grdViewInputBindVar.Appearance.ColumnFilterButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.ColumnFilterButton.BackColor2")));
            this.grdViewInputBindVar.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.ColumnFilterButton.BorderColor")));
            this.grdViewInputBindVar.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.ColumnFilterButton.ForeColor")));
            this.grdViewInputBindVar.Appearance.ColumnFilterButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewInputBindVar.Appearance.ColumnFilterButton.GradientMode")));
            this.grdViewInputBindVar.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.grdViewInputBindVar.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.ColumnFilterButtonActive.BackColor")));
            this.grdViewInputBindVar.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.grdViewInputBindVar.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.grdViewInputBindVar.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.grdViewInputBindVar.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewInputBindVar.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.grdViewInputBindVar.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.grdViewInputBindVar.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.Empty.BackColor")));
            this.grdViewInputBindVar.Appearance.Empty.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.EvenRow.BackColor")));
            this.grdViewInputBindVar.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.EvenRow.ForeColor")));
            this.grdViewInputBindVar.Appearance.EvenRow.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.EvenRow.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FilterCloseButton.BackColor")));
            this.grdViewInputBindVar.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FilterCloseButton.BackColor2")));
            this.grdViewInputBindVar.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FilterCloseButton.BorderColor")));
            this.grdViewInputBindVar.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FilterCloseButton.ForeColor")));
            this.grdViewInputBindVar.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewInputBindVar.Appearance.FilterCloseButton.GradientMode")));
            this.grdViewInputBindVar.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.grdViewInputBindVar.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FilterPanel.BackColor")));
            this.grdViewInputBindVar.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FilterPanel.ForeColor")));
            this.grdViewInputBindVar.Appearance.FilterPanel.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.FilterPanel.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FixedLine.BackColor")));
            this.grdViewInputBindVar.Appearance.FixedLine.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FocusedCell.BackColor")));
            this.grdViewInputBindVar.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FocusedCell.ForeColor")));
            this.grdViewInputBindVar.Appearance.FocusedCell.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.FocusedCell.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FocusedRow.BackColor")));
            this.grdViewInputBindVar.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FocusedRow.ForeColor")));
            this.grdViewInputBindVar.Appearance.FocusedRow.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.FocusedRow.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FooterPanel.BackColor")));
            this.grdViewInputBindVar.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FooterPanel.BackColor2")));
            this.grdViewInputBindVar.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FooterPanel.BorderColor")));
            this.grdViewInputBindVar.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.FooterPanel.ForeColor")));
            this.grdViewInputBindVar.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewInputBindVar.Appearance.FooterPanel.GradientMode")));
            this.grdViewInputBindVar.Appearance.FooterPanel.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.grdViewInputBindVar.Appearance.FooterPanel.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.GroupButton.BackColor")));
            this.grdViewInputBindVar.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.GroupButton.BorderColor")));
            this.grdViewInputBindVar.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.GroupButton.ForeColor")));
            this.grdViewInputBindVar.Appearance.GroupButton.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.GroupButton.Options.UseBorderColor = true;
            this.grdViewInputBindVar.Appearance.GroupButton.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.GroupFooter.BackColor")));
            this.grdViewInputBindVar.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.GroupFooter.BorderColor")));
            this.grdViewInputBindVar.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.GroupFooter.ForeColor")));
            this.grdViewInputBindVar.Appearance.GroupFooter.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.grdViewInputBindVar.Appearance.GroupFooter.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.GroupPanel.BackColor")));
            this.grdViewInputBindVar.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.GroupPanel.ForeColor")));
            this.grdViewInputBindVar.Appearance.GroupPanel.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.GroupPanel.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.GroupRow.BackColor")));
            this.grdViewInputBindVar.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.GroupRow.BorderColor")));
            this.grdViewInputBindVar.Appearance.GroupRow.Font = ((System.Drawing.Font)(resources.GetObject("grdViewInputBindVar.Appearance.GroupRow.Font")));
            this.grdViewInputBindVar.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.GroupRow.ForeColor")));
            this.grdViewInputBindVar.Appearance.GroupRow.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.GroupRow.Options.UseBorderColor = true;
            this.grdViewInputBindVar.Appearance.GroupRow.Options.UseFont = true;
            this.grdViewInputBindVar.Appearance.GroupRow.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.HeaderPanel.BackColor")));
            this.grdViewInputBindVar.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.HeaderPanel.BackColor2")));
            this.grdViewInputBindVar.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.HeaderPanel.BorderColor")));
            this.grdViewInputBindVar.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.HeaderPanel.ForeColor")));
            this.grdViewInputBindVar.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewInputBindVar.Appearance.HeaderPanel.GradientMode")));
            this.grdViewInputBindVar.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.grdViewInputBindVar.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.HideSelectionRow.BackColor")));
            this.grdViewInputBindVar.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.HideSelectionRow.ForeColor")));
            this.grdViewInputBindVar.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.HorzLine.BackColor")));
            this.grdViewInputBindVar.Appearance.HorzLine.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.OddRow.BackColor")));
            this.grdViewInputBindVar.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.OddRow.ForeColor")));
            this.grdViewInputBindVar.Appearance.OddRow.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.OddRow.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.Preview.BackColor")));
            this.grdViewInputBindVar.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.Preview.ForeColor")));
            this.grdViewInputBindVar.Appearance.Preview.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.Preview.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.Row.BackColor")));
            this.grdViewInputBindVar.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.Row.ForeColor")));
            this.grdViewInputBindVar.Appearance.Row.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.Row.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.RowSeparator.BackColor")));
            this.grdViewInputBindVar.Appearance.RowSeparator.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.SelectedRow.BackColor")));
            this.grdViewInputBindVar.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.SelectedRow.ForeColor")));
            this.grdViewInputBindVar.Appearance.SelectedRow.Options.UseBackColor = true;
            this.grdViewInputBindVar.Appearance.SelectedRow.Options.UseForeColor = true;
            this.grdViewInputBindVar.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewInputBindVar.Appearance.VertLine.BackColor")));
            this.grdViewInputBindVar.Appearance.VertLine.Options.UseBackColor = true;
            this.grdViewInputBindVar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grdViewInputBindVar.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colcolVarName,
            this.colcolDataType,
            this.colcolIsNull,
            this.colcolVarValue,
            this.colcolOwnerName,
            this.colcolVarID,
            this.colcolPreviousVarValue,
            this.colcolParentID,
            this.colcolParentName});
            this.grdViewInputBindVar.GridControl = this.grdInputBindVariable;
            this.grdViewInputBindVar.GroupCount = 1;
            this.grdViewInputBindVar.Name = "grdViewInputBindVar";
            this.grdViewInputBindVar.OptionsBehavior.AutoExpandAllGroups = true;
            this.grdViewInputBindVar.OptionsView.ColumnAutoWidth = true;
            this.grdViewInputBindVar.OptionsView.EnableAppearanceEvenRow = true;
            this.grdViewInputBindVar.OptionsView.EnableAppearanceOddRow = true;
            this.grdViewInputBindVar.OptionsView.ShowIndicator = false;
            this.grdViewInputBindVar.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colcolOwnerName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.grdViewInputBindVar.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.grdViewInputBindVar_CustomDrawCell);
            this.grdViewInputBindVar.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.grdViewInputBindVar_CustomDrawGroupRow);
            this.grdViewInputBindVar.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grdViewInputBindVar_PopupMenuShowing);
            this.grdViewInputBindVar.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.grdViewInputBindVar_ShowingEditor);
            this.grdViewInputBindVar.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grdViewInputBindVar_FocusedRowChanged);
            this.grdViewInputBindVar.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.grdViewInputBindVar_CellValueChanged);
            this.grdViewInputBindVar.BeforeLeaveRow += new DevExpress.XtraGrid.Views.Base.RowAllowEventHandler(this.grdViewInputBindVar_BeforeLeaveRow);
            this.grdViewInputBindVar.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.grdViewInputBindVar_CustomColumnDisplayText);
            this.grdViewInputBindVar.DataSourceChanged += new System.EventHandler(this.grdViewInputBindVar_DataSourceChanged);
            // 
            // colcolVarName
            // 
            this.colcolVarName.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.colcolVarName, "colcolVarName");
            this.colcolVarName.Name = "colcolVarName";
            this.colcolVarName.OptionsColumn.AllowEdit = false;
            this.colcolVarName.OptionsColumn.ReadOnly = true;
            // 
            // colcolDataType
            // 
            this.colcolDataType.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.colcolDataType, "colcolDataType");
            this.colcolDataType.ColumnEdit = this.repLookUpEditor_DataType;
            this.colcolDataType.Name = "colcolDataType";
            // 
            // repLookUpEditor_DataType
            // 
            resources.ApplyResources(this.repLookUpEditor_DataType, "repLookUpEditor_DataType");
            this.repLookUpEditor_DataType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repLookUpEditor_DataType.Buttons"))))});
            this.repLookUpEditor_DataType.Name = "repLookUpEditor_DataType";
            this.repLookUpEditor_DataType.ShowHeader = false;
            this.repLookUpEditor_DataType.ShowLines = false;
            this.repLookUpEditor_DataType.EditValueChanged += new System.EventHandler(this.repLookUpEditor_DataType_EditValueChanged);
            // 
            // colcolIsNull
            // 
            this.colcolIsNull.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.colcolIsNull, "colcolIsNull");
            this.colcolIsNull.ColumnEdit = this.repositoryItemCheckEdit_IsNull;
            this.colcolIsNull.Name = "colcolIsNull";
            // 
            // repositoryItemCheckEdit_IsNull
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit_IsNull, "repositoryItemCheckEdit_IsNull");
            this.repositoryItemCheckEdit_IsNull.Name = "repositoryItemCheckEdit_IsNull";
            this.repositoryItemCheckEdit_IsNull.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEdit_IsNull_EditValueChanged);
            // 
            // colcolVarValue
            // 
            this.colcolVarValue.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.colcolVarValue, "colcolVarValue");
            this.colcolVarValue.ColumnEdit = this.repositoryItemTextEdit_Value;
            this.colcolVarValue.Name = "colcolVarValue";
            this.colcolVarValue.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // repositoryItemTextEdit_Value
            // 
            resources.ApplyResources(this.repositoryItemTextEdit_Value, "repositoryItemTextEdit_Value");
            this.repositoryItemTextEdit_Value.Name = "repositoryItemTextEdit_Value";
            // 
            // colcolOwnerName
            // 
            resources.ApplyResources(this.colcolOwnerName, "colcolOwnerName");
            this.colcolOwnerName.Name = "colcolOwnerName";
            this.colcolOwnerName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colcolOwnerName.OptionsColumn.ReadOnly = true;
            this.colcolOwnerName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colcolVarID
            // 
            resources.ApplyResources(this.colcolVarID, "colcolVarID");
            this.colcolVarID.Name = "colcolVarID";
            this.colcolVarID.OptionsColumn.AllowEdit = false;
            this.colcolVarID.OptionsColumn.ReadOnly = true;
            this.colcolVarID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colcolPreviousVarValue
            // 
            resources.ApplyResources(this.colcolPreviousVarValue, "colcolPreviousVarValue");
            this.colcolPreviousVarValue.Name = "colcolPreviousVarValue";
            this.colcolPreviousVarValue.OptionsColumn.AllowEdit = false;
            this.colcolPreviousVarValue.OptionsColumn.ReadOnly = true;
            this.colcolPreviousVarValue.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colcolParentID
            // 
            resources.ApplyResources(this.colcolParentID, "colcolParentID");
            this.colcolParentID.Name = "colcolParentID";
            this.colcolParentID.OptionsColumn.AllowEdit = false;
            this.colcolParentID.OptionsColumn.ReadOnly = true;
            this.colcolParentID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colcolParentName
            // 
            resources.ApplyResources(this.colcolParentName, "colcolParentName");
            this.colcolParentName.Name = "colcolParentName";
            this.colcolParentName.OptionsColumn.AllowEdit = false;
            this.colcolParentName.OptionsColumn.ReadOnly = true;
            this.colcolParentName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // dockManager1
            // 
            this.dockManager1.DocumentMdiStyle = ActiproSoftware.UIStudio.Dock.DocumentMdiStyle.Tabs;
            this.dockManager1.HostContainerControl = this;
            this.dockManager1.ToolWindowsCanClose = false;
            this.dockManager1.ToolWindowsCanFloat = false;
            // 
            // tlwBrowserData
            // 
            this.tlwBrowserData.Controls.Add(this.baseTableLayoutPanel2);
            resources.ApplyResources(this.tlwBrowserData, "tlwBrowserData");
            this.tlwBrowserData.DockedSize = new System.Drawing.Size(314, 565);
            this.tlwBrowserData.DockManager = this.dockManager1;
            this.tlwBrowserData.Key = "tlwBrowserData";
            this.tlwBrowserData.Name = "tlwBrowserData";
            // 
            // baseTableLayoutPanel2
            // 
            resources.ApplyResources(this.baseTableLayoutPanel2, "baseTableLayoutPanel2");
            this.baseTableLayoutPanel2.Controls.Add(this.grdBrowsedData, 0, 2);
            this.baseTableLayoutPanel2.Controls.Add(this.grpBrowseData, 0, 1);
            this.baseTableLayoutPanel2.Controls.Add(this.grpSelectedVarsInfo, 0, 0);
            this.baseTableLayoutPanel2.Name = "baseTableLayoutPanel2";
            // 
            // grdBrowsedData
            // 
            resources.ApplyResources(this.grdBrowsedData, "grdBrowsedData");
            this.grdBrowsedData.MainView = this.grdViewBrowsedData;
            this.grdBrowsedData.Name = "grdBrowsedData";
            this.grdBrowsedData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewBrowsedData});
            this.grdBrowsedData.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdBrowsedData_MouseDown);
            // 
            // grdViewBrowsedData
            // 
            this.grdViewBrowsedData.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.ColumnFilterButton.BackColor")));
            this.grdViewBrowsedData.Appearance.ColumnFilterButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.ColumnFilterButton.BackColor2")));
            this.grdViewBrowsedData.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.ColumnFilterButton.BorderColor")));
            this.grdViewBrowsedData.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.ColumnFilterButton.ForeColor")));
            this.grdViewBrowsedData.Appearance.ColumnFilterButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewBrowsedData.Appearance.ColumnFilterButton.GradientMode")));
            this.grdViewBrowsedData.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.grdViewBrowsedData.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.ColumnFilterButtonActive.BackColor")));
            this.grdViewBrowsedData.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.grdViewBrowsedData.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.grdViewBrowsedData.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.grdViewBrowsedData.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewBrowsedData.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.grdViewBrowsedData.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.grdViewBrowsedData.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.grdViewBrowsedData.Appearance.DetailTip.Options.UseFont = true;
            this.grdViewBrowsedData.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.Empty.BackColor")));
            this.grdViewBrowsedData.Appearance.Empty.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.EvenRow.BackColor")));
            this.grdViewBrowsedData.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.EvenRow.ForeColor")));
            this.grdViewBrowsedData.Appearance.EvenRow.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.EvenRow.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FilterCloseButton.BackColor")));
            this.grdViewBrowsedData.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FilterCloseButton.BackColor2")));
            this.grdViewBrowsedData.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FilterCloseButton.BorderColor")));
            this.grdViewBrowsedData.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FilterCloseButton.ForeColor")));
            this.grdViewBrowsedData.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewBrowsedData.Appearance.FilterCloseButton.GradientMode")));
            this.grdViewBrowsedData.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.grdViewBrowsedData.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FilterPanel.BackColor")));
            this.grdViewBrowsedData.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FilterPanel.ForeColor")));
            this.grdViewBrowsedData.Appearance.FilterPanel.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.FilterPanel.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FixedLine.BackColor")));
            this.grdViewBrowsedData.Appearance.FixedLine.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FocusedCell.BackColor")));
            this.grdViewBrowsedData.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FocusedCell.ForeColor")));
            this.grdViewBrowsedData.Appearance.FocusedCell.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.FocusedCell.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FocusedRow.BackColor")));
            this.grdViewBrowsedData.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FocusedRow.ForeColor")));
            this.grdViewBrowsedData.Appearance.FocusedRow.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.FocusedRow.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FooterPanel.BackColor")));
            this.grdViewBrowsedData.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FooterPanel.BackColor2")));
            this.grdViewBrowsedData.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FooterPanel.BorderColor")));
            this.grdViewBrowsedData.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.FooterPanel.ForeColor")));
            this.grdViewBrowsedData.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewBrowsedData.Appearance.FooterPanel.GradientMode")));
            this.grdViewBrowsedData.Appearance.FooterPanel.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.grdViewBrowsedData.Appearance.FooterPanel.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.GroupButton.BackColor")));
            this.grdViewBrowsedData.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.GroupButton.BorderColor")));
            this.grdViewBrowsedData.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.GroupButton.ForeColor")));
            this.grdViewBrowsedData.Appearance.GroupButton.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.GroupButton.Options.UseBorderColor = true;
            this.grdViewBrowsedData.Appearance.GroupButton.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.GroupFooter.BackColor")));
            this.grdViewBrowsedData.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.GroupFooter.BorderColor")));
            this.grdViewBrowsedData.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.GroupFooter.ForeColor")));
            this.grdViewBrowsedData.Appearance.GroupFooter.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.grdViewBrowsedData.Appearance.GroupFooter.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.GroupPanel.BackColor")));
            this.grdViewBrowsedData.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.GroupPanel.ForeColor")));
            this.grdViewBrowsedData.Appearance.GroupPanel.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.GroupPanel.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.GroupRow.BackColor")));
            this.grdViewBrowsedData.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.GroupRow.BorderColor")));
            this.grdViewBrowsedData.Appearance.GroupRow.Font = ((System.Drawing.Font)(resources.GetObject("grdViewBrowsedData.Appearance.GroupRow.Font")));
            this.grdViewBrowsedData.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.GroupRow.ForeColor")));
            this.grdViewBrowsedData.Appearance.GroupRow.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.GroupRow.Options.UseBorderColor = true;
            this.grdViewBrowsedData.Appearance.GroupRow.Options.UseFont = true;
            this.grdViewBrowsedData.Appearance.GroupRow.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.HeaderPanel.BackColor")));
            this.grdViewBrowsedData.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.HeaderPanel.BackColor2")));
            this.grdViewBrowsedData.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.HeaderPanel.BorderColor")));
            this.grdViewBrowsedData.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.HeaderPanel.ForeColor")));
            this.grdViewBrowsedData.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewBrowsedData.Appearance.HeaderPanel.GradientMode")));
            this.grdViewBrowsedData.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.grdViewBrowsedData.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.HideSelectionRow.BackColor")));
            this.grdViewBrowsedData.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.HideSelectionRow.ForeColor")));
            this.grdViewBrowsedData.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.HorzLine.BackColor")));
            this.grdViewBrowsedData.Appearance.HorzLine.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.OddRow.BackColor")));
            this.grdViewBrowsedData.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.OddRow.ForeColor")));
            this.grdViewBrowsedData.Appearance.OddRow.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.OddRow.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.Preview.BackColor")));
            this.grdViewBrowsedData.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.Preview.ForeColor")));
            this.grdViewBrowsedData.Appearance.Preview.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.Preview.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.Row.BackColor")));
            this.grdViewBrowsedData.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.Row.ForeColor")));
            this.grdViewBrowsedData.Appearance.Row.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.Row.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.RowSeparator.BackColor")));
            this.grdViewBrowsedData.Appearance.RowSeparator.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.SelectedRow.BackColor")));
            this.grdViewBrowsedData.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.SelectedRow.ForeColor")));
            this.grdViewBrowsedData.Appearance.SelectedRow.Options.UseBackColor = true;
            this.grdViewBrowsedData.Appearance.SelectedRow.Options.UseForeColor = true;
            this.grdViewBrowsedData.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewBrowsedData.Appearance.VertLine.BackColor")));
            this.grdViewBrowsedData.Appearance.VertLine.Options.UseBackColor = true;
            this.grdViewBrowsedData.GridControl = this.grdBrowsedData;
            this.grdViewBrowsedData.Name = "grdViewBrowsedData";
            this.grdViewBrowsedData.OptionsBehavior.AutoExpandAllGroups = true;
            this.grdViewBrowsedData.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.grdViewBrowsedData.OptionsBehavior.Editable = false;
            this.grdViewBrowsedData.OptionsCustomization.AllowGroup = false;
            this.grdViewBrowsedData.OptionsMenu.EnableGroupPanelMenu = false;
            this.grdViewBrowsedData.OptionsView.EnableAppearanceEvenRow = true;
            this.grdViewBrowsedData.OptionsView.EnableAppearanceOddRow = true;
            this.grdViewBrowsedData.OptionsView.ShowIndicator = false;
            this.grdViewBrowsedData.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.grdViewBrowsedData_RowCellClick);
            this.grdViewBrowsedData.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.grdViewBrowsedData_CustomDrawCell);
            this.grdViewBrowsedData.TopRowChanged += new System.EventHandler(this.grdViewBrowsedData_TopRowChanged);
            this.grdViewBrowsedData.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grdViewBrowsedData_PopupMenuShowing);
            this.grdViewBrowsedData.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.grdViewBrowsedData_CustomColumnDisplayText);
            this.grdViewBrowsedData.DataSourceChanged += new System.EventHandler(this.grdViewBrowsedData_DataSourceChanged);
            // 
            // grpBrowseData
            // 
            this.grpBrowseData.Appearance.Options.UseFont = true;
            this.grpBrowseData.AppearanceCaption.Options.UseFont = true;
            this.grpBrowseData.AppearanceCaption.Options.UseTextOptions = true;
            this.grpBrowseData.AppearanceCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.grpBrowseData, "grpBrowseData");
            this.grpBrowseData.Controls.Add(this.baseTableLayoutPanel1);
            this.grpBrowseData.Controls.Add(this.pupColumns);
            this.grpBrowseData.Controls.Add(this.popupContainerControlAddCustomColumn);
            this.grpBrowseData.Name = "grpBrowseData";
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.edtOrderBy, 1, 3);
            this.baseTableLayoutPanel1.Controls.Add(this.lblOrderBy, 0, 3);
            this.baseTableLayoutPanel1.Controls.Add(this.edtWhere, 1, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.lblWhere, 0, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.lkpDB, 1, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.selectColumns, 1, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.lblFrom, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.lblSelect, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.btnRefresh, 1, 4);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // edtOrderBy
            // 
            resources.ApplyResources(this.edtOrderBy, "edtOrderBy");
            this.edtOrderBy.Name = "edtOrderBy";
            this.edtOrderBy.Properties.Appearance.Options.UseFont = true;
            this.edtOrderBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtOrderBy.Properties.Buttons"))))});
            this.edtOrderBy.Properties.ShowIcon = false;
            // 
            // lblOrderBy
            // 
            resources.ApplyResources(this.lblOrderBy, "lblOrderBy");
            this.lblOrderBy.Name = "lblOrderBy";
            // 
            // edtWhere
            // 
            resources.ApplyResources(this.edtWhere, "edtWhere");
            this.edtWhere.Name = "edtWhere";
            this.edtWhere.Properties.Appearance.Options.UseFont = true;
            this.edtWhere.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("edtWhere.Properties.Buttons"))))});
            this.edtWhere.Properties.ShowIcon = false;
            // 
            // lblWhere
            // 
            resources.ApplyResources(this.lblWhere, "lblWhere");
            this.lblWhere.Name = "lblWhere";
            // 
            // lkpDB
            // 
            resources.ApplyResources(this.lkpDB, "lkpDB");
            this.lkpDB.Name = "lkpDB";
            this.lkpDB.Properties.Appearance.Options.UseFont = true;
            this.lkpDB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpDB.Properties.Buttons"))), resources.GetString("lkpDB.Properties.Buttons1"), ((int)(resources.GetObject("lkpDB.Properties.Buttons2"))), ((bool)(resources.GetObject("lkpDB.Properties.Buttons3"))), ((bool)(resources.GetObject("lkpDB.Properties.Buttons4"))), ((bool)(resources.GetObject("lkpDB.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("lkpDB.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("lkpDB.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("lkpDB.Properties.Buttons8"), resources.GetObject("lkpDB.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("lkpDB.Properties.Buttons10"))), ((bool)(resources.GetObject("lkpDB.Properties.Buttons11")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpDB.Properties.Buttons12"))), resources.GetString("lkpDB.Properties.Buttons13"), ((int)(resources.GetObject("lkpDB.Properties.Buttons14"))), ((bool)(resources.GetObject("lkpDB.Properties.Buttons15"))), ((bool)(resources.GetObject("lkpDB.Properties.Buttons16"))), ((bool)(resources.GetObject("lkpDB.Properties.Buttons17"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("lkpDB.Properties.Buttons18"))), ((System.Drawing.Image)(resources.GetObject("lkpDB.Properties.Buttons19"))), new DevExpress.Utils.KeyShortcut((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.OemPeriod)), serializableAppearanceObject2, resources.GetString("lkpDB.Properties.Buttons20"), resources.GetObject("lkpDB.Properties.Buttons21"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("lkpDB.Properties.Buttons22"))), ((bool)(resources.GetObject("lkpDB.Properties.Buttons23"))))});
            this.lkpDB.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.lkpDB_ButtonClick);
            this.lkpDB.EditValueChanged += new System.EventHandler(this.lkpDB_EditValueChanged);
            // 
            // selectColumns
            // 
            this.selectColumns.CustomPopupFormButtonStyle = ZenmeMex.Common.PopupFormButtonStyle.OkCancelButton;
            resources.ApplyResources(this.selectColumns, "selectColumns");
            this.selectColumns.Name = "selectColumns";
            this.selectColumns.Properties.Appearance.Options.UseFont = true;
            this.selectColumns.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("selectColumns.Properties.Buttons"))))});
            this.selectColumns.Properties.NullText = resources.GetString("selectColumns.Properties.NullText");
            this.selectColumns.Properties.PopupControl = this.pupColumns;
            this.selectColumns.Properties.PopupFormMinSize = new System.Drawing.Size(300, 200);
            this.selectColumns.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.selectColumns_QueryPopUp);
            this.selectColumns.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.selectColumns_Closed);
            this.selectColumns.EditValueChanged += new System.EventHandler(this.selectColumns_EditValueChanged);
            // 
            // pupColumns
            // 
            this.pupColumns.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.pupColumns, "pupColumns");
            this.pupColumns.Name = "pupColumns";
            this.pupColumns.PopupFormMinSize = new System.Drawing.Size(320, 180);
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.panelControl6, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.panelControl7, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.panelControl8, 2, 0);
            this.tableLayoutPanel5.Controls.Add(this.panelControl9, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.panelControl10, 2, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // panelControl6
            // 
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.btnColumnAdd);
            this.panelControl6.Controls.Add(this.btnColumnRemove);
            this.panelControl6.Controls.Add(this.popupContainerAddCustomColumn);
            this.panelControl6.Name = "panelControl6";
            // 
            // btnColumnAdd
            // 
            resources.ApplyResources(this.btnColumnAdd, "btnColumnAdd");
            this.btnColumnAdd.ImageIndex = 5;
            this.btnColumnAdd.ImageList = this.imageCollection1;
            this.btnColumnAdd.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnColumnAdd.Name = "btnColumnAdd";
            this.btnColumnAdd.Click += new System.EventHandler(this.btnColumnAdd_Click);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.Images.SetKeyName(15, "Link.png");
            this.imageCollection1.Images.SetKeyName(16, "qso_Grid.png");
            this.imageCollection1.Images.SetKeyName(17, "qso_Card.png");
            this.imageCollection1.Images.SetKeyName(18, "qso_InUse.png");
            this.imageCollection1.Images.SetKeyName(19, "qso_NoUse.png");
            // 
            // btnColumnRemove
            // 
            resources.ApplyResources(this.btnColumnRemove, "btnColumnRemove");
            this.btnColumnRemove.ImageIndex = 1;
            this.btnColumnRemove.ImageList = this.imageCollection1;
            this.btnColumnRemove.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnColumnRemove.Name = "btnColumnRemove";
            this.btnColumnRemove.Click += new System.EventHandler(this.btnColumnRemove_Click);
            // 
            // popupContainerAddCustomColumn
            // 
            resources.ApplyResources(this.popupContainerAddCustomColumn, "popupContainerAddCustomColumn");
            this.popupContainerAddCustomColumn.Name = "popupContainerAddCustomColumn";
            this.popupContainerAddCustomColumn.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("popupContainerAddCustomColumn.Properties.Appearance.BackColor")));
            this.popupContainerAddCustomColumn.Properties.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("popupContainerAddCustomColumn.Properties.Appearance.BackColor2")));
            this.popupContainerAddCustomColumn.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("popupContainerAddCustomColumn.Properties.Appearance.Image")));
            this.popupContainerAddCustomColumn.Properties.Appearance.Options.UseBackColor = true;
            this.popupContainerAddCustomColumn.Properties.Appearance.Options.UseImage = true;
            this.popupContainerAddCustomColumn.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popupContainerAddCustomColumn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("popupContainerAddCustomColumn.Properties.Buttons"))), resources.GetString("popupContainerAddCustomColumn.Properties.Buttons1"), ((int)(resources.GetObject("popupContainerAddCustomColumn.Properties.Buttons2"))), ((bool)(resources.GetObject("popupContainerAddCustomColumn.Properties.Buttons3"))), ((bool)(resources.GetObject("popupContainerAddCustomColumn.Properties.Buttons4"))), ((bool)(resources.GetObject("popupContainerAddCustomColumn.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("popupContainerAddCustomColumn.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("popupContainerAddCustomColumn.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space), serializableAppearanceObject3, resources.GetString("popupContainerAddCustomColumn.Properties.Buttons8"), resources.GetObject("popupContainerAddCustomColumn.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("popupContainerAddCustomColumn.Properties.Buttons10"))), ((bool)(resources.GetObject("popupContainerAddCustomColumn.Properties.Buttons11"))))});
            this.popupContainerAddCustomColumn.Properties.CloseOnOuterMouseClick = false;
            this.popupContainerAddCustomColumn.Properties.PopupControl = this.popupContainerControlAddCustomColumn;
            this.popupContainerAddCustomColumn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.popupContainerAddCustomColumn.KeyDown += new System.Windows.Forms.KeyEventHandler(this.popupContainerAddCustomColumn_KeyDown);
            this.popupContainerAddCustomColumn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.popupContainerAddCustomColumn_MouseDown);
            // 
            // popupContainerControlAddCustomColumn
            // 
            resources.ApplyResources(this.popupContainerControlAddCustomColumn, "popupContainerControlAddCustomColumn");
            this.popupContainerControlAddCustomColumn.Controls.Add(this.PanelControlAddCustomColumn);
            this.popupContainerControlAddCustomColumn.Controls.Add(this.vsFlowLayoutPanelAddCustomColumnEditorButtons);
            this.popupContainerControlAddCustomColumn.Name = "popupContainerControlAddCustomColumn";
            // 
            // PanelControlAddCustomColumn
            // 
            resources.ApplyResources(this.PanelControlAddCustomColumn, "PanelControlAddCustomColumn");
            this.PanelControlAddCustomColumn.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.PanelControlAddCustomColumn.Name = "PanelControlAddCustomColumn";
            // 
            // vsFlowLayoutPanelAddCustomColumnEditorButtons
            // 
            resources.ApplyResources(this.vsFlowLayoutPanelAddCustomColumnEditorButtons, "vsFlowLayoutPanelAddCustomColumnEditorButtons");
            this.vsFlowLayoutPanelAddCustomColumnEditorButtons.Controls.Add(this.btnAddCustomColumnCancel);
            this.vsFlowLayoutPanelAddCustomColumnEditorButtons.Controls.Add(this.btnAddCustomColumnModify);
            this.vsFlowLayoutPanelAddCustomColumnEditorButtons.Controls.Add(this.btnAddCustomColumnAdd);
            this.vsFlowLayoutPanelAddCustomColumnEditorButtons.Name = "vsFlowLayoutPanelAddCustomColumnEditorButtons";
            // 
            // btnAddCustomColumnCancel
            // 
            resources.ApplyResources(this.btnAddCustomColumnCancel, "btnAddCustomColumnCancel");
            this.btnAddCustomColumnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAddCustomColumnCancel.Name = "btnAddCustomColumnCancel";
            // 
            // btnAddCustomColumnModify
            // 
            resources.ApplyResources(this.btnAddCustomColumnModify, "btnAddCustomColumnModify");
            this.btnAddCustomColumnModify.Name = "btnAddCustomColumnModify";
            this.btnAddCustomColumnModify.Click += new System.EventHandler(this.btnAddCustomColumnModify_Click);
            // 
            // btnAddCustomColumnAdd
            // 
            resources.ApplyResources(this.btnAddCustomColumnAdd, "btnAddCustomColumnAdd");
            this.btnAddCustomColumnAdd.Name = "btnAddCustomColumnAdd";
            this.btnAddCustomColumnAdd.Click += new System.EventHandler(this.btnAddCustomColumnAdd_Click);
            // 
            // panelControl7
            // 
            resources.ApplyResources(this.panelControl7, "panelControl7");
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.lblColumnAvailable);
            this.panelControl7.Name = "panelControl7";
            // 
            // lblColumnAvailable
            // 
            resources.ApplyResources(this.lblColumnAvailable, "lblColumnAvailable");
            this.lblColumnAvailable.Name = "lblColumnAvailable";
            // 
            // panelControl8
            // 
            resources.ApplyResources(this.panelControl8, "panelControl8");
            this.panelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl8.Controls.Add(this.lblColumnSelected);
            this.panelControl8.Name = "panelControl8";
            // 
            // lblColumnSelected
            // 
            resources.ApplyResources(this.lblColumnSelected, "lblColumnSelected");
            this.lblColumnSelected.Name = "lblColumnSelected";
            // 
            // panelControl9
            // 
            resources.ApplyResources(this.panelControl9, "panelControl9");
            this.panelControl9.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl9.Controls.Add(this.grdControlColumnAvailable);
            this.panelControl9.Name = "panelControl9";
            // 
            // grdControlColumnAvailable
            // 
            resources.ApplyResources(this.grdControlColumnAvailable, "grdControlColumnAvailable");
            this.grdControlColumnAvailable.MainView = this.grdViewColumnAvailable;
            this.grdControlColumnAvailable.Name = "grdControlColumnAvailable";
            this.grdControlColumnAvailable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewColumnAvailable});
            // 
            // grdViewColumnAvailable
            // 
            this.grdViewColumnAvailable.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdColumnColumnAvailable});
            this.grdViewColumnAvailable.GridControl = this.grdControlColumnAvailable;
            this.grdViewColumnAvailable.Name = "grdViewColumnAvailable";
            this.grdViewColumnAvailable.OptionsMenu.EnableColumnMenu = false;
            this.grdViewColumnAvailable.OptionsMenu.EnableFooterMenu = false;
            this.grdViewColumnAvailable.OptionsMenu.EnableGroupPanelMenu = false;
            this.grdViewColumnAvailable.OptionsSelection.InvertSelection = true;
            this.grdViewColumnAvailable.OptionsSelection.MultiSelect = true;
            this.grdViewColumnAvailable.OptionsView.ColumnAutoWidth = true;
            this.grdViewColumnAvailable.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.grdViewColumnAvailable.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.grdViewColumnAvailable.OptionsView.ShowColumnHeaders = false;
            this.grdViewColumnAvailable.OptionsView.ShowDetailButtons = false;
            this.grdViewColumnAvailable.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grdViewColumnAvailable.OptionsView.ShowIndicator = false;
            this.grdViewColumnAvailable.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grdViewColumnAvailable.RowHeight = 16;
            this.grdViewColumnAvailable.DoubleClick += new System.EventHandler(this.grdViewColumnAvailable_DoubleClick);
            // 
            // grdColumnColumnAvailable
            // 
            resources.ApplyResources(this.grdColumnColumnAvailable, "grdColumnColumnAvailable");
            this.grdColumnColumnAvailable.FieldName = "COLUMN_NAME";
            this.grdColumnColumnAvailable.Name = "grdColumnColumnAvailable";
            this.grdColumnColumnAvailable.OptionsColumn.AllowEdit = false;
            // 
            // panelControl10
            // 
            resources.ApplyResources(this.panelControl10, "panelControl10");
            this.panelControl10.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl10.Controls.Add(this.grdControlColumnSelected);
            this.panelControl10.Name = "panelControl10";
            // 
            // grdControlColumnSelected
            // 
            resources.ApplyResources(this.grdControlColumnSelected, "grdControlColumnSelected");
            this.grdControlColumnSelected.MainView = this.grdViewColumnSelected;
            this.grdControlColumnSelected.Name = "grdControlColumnSelected";
            this.grdControlColumnSelected.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonForCustomColumn,
            this.repositoryItemTextForNonCustomColumn});
            this.grdControlColumnSelected.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewColumnSelected});
            // 
            // grdViewColumnSelected
            // 
            this.grdViewColumnSelected.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdColumnColumnSelected});
            this.grdViewColumnSelected.GridControl = this.grdControlColumnSelected;
            this.grdViewColumnSelected.Name = "grdViewColumnSelected";
            this.grdViewColumnSelected.OptionsMenu.EnableColumnMenu = false;
            this.grdViewColumnSelected.OptionsMenu.EnableFooterMenu = false;
            this.grdViewColumnSelected.OptionsMenu.EnableGroupPanelMenu = false;
            this.grdViewColumnSelected.OptionsSelection.InvertSelection = true;
            this.grdViewColumnSelected.OptionsSelection.MultiSelect = true;
            this.grdViewColumnSelected.OptionsView.ColumnAutoWidth = true;
            this.grdViewColumnSelected.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.grdViewColumnSelected.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.grdViewColumnSelected.OptionsView.ShowColumnHeaders = false;
            this.grdViewColumnSelected.OptionsView.ShowDetailButtons = false;
            this.grdViewColumnSelected.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grdViewColumnSelected.OptionsView.ShowIndicator = false;
            this.grdViewColumnSelected.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grdViewColumnSelected.RowHeight = 16;
            this.grdViewColumnSelected.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.grdViewColumnSelected_CustomRowCellEdit);
            this.grdViewColumnSelected.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.grdViewColumnSelected_ShowingEditor);
            this.grdViewColumnSelected.DoubleClick += new System.EventHandler(this.grdViewColumnSelected_DoubleClick);
            // 
            // grdColumnColumnSelected
            // 
            resources.ApplyResources(this.grdColumnColumnSelected, "grdColumnColumnSelected");
            this.grdColumnColumnSelected.ColumnEdit = this.repositoryItemButtonForCustomColumn;
            this.grdColumnColumnSelected.FieldName = "COLUMN_NAME";
            this.grdColumnColumnSelected.Name = "grdColumnColumnSelected";
            // 
            // repositoryItemButtonForCustomColumn
            // 
            this.repositoryItemButtonForCustomColumn.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemButtonForCustomColumn.Appearance.BackColor")));
            this.repositoryItemButtonForCustomColumn.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("repositoryItemButtonForCustomColumn.Appearance.ForeColor")));
            this.repositoryItemButtonForCustomColumn.Appearance.Options.UseBackColor = true;
            this.repositoryItemButtonForCustomColumn.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.repositoryItemButtonForCustomColumn, "repositoryItemButtonForCustomColumn");
            this.repositoryItemButtonForCustomColumn.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonForCustomColumn.Name = "repositoryItemButtonForCustomColumn";
            this.repositoryItemButtonForCustomColumn.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonForCustomColumn.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonForCustomColumn_ButtonClick);
            this.repositoryItemButtonForCustomColumn.DoubleClick += new System.EventHandler(this.repositoryItemButtonForCustomColumn_DoubleClick);
            // 
            // repositoryItemTextForNonCustomColumn
            // 
            resources.ApplyResources(this.repositoryItemTextForNonCustomColumn, "repositoryItemTextForNonCustomColumn");
            this.repositoryItemTextForNonCustomColumn.Name = "repositoryItemTextForNonCustomColumn";
            // 
            // lblFrom
            // 
            resources.ApplyResources(this.lblFrom, "lblFrom");
            this.lblFrom.Name = "lblFrom";
            // 
            // lblSelect
            // 
            resources.ApplyResources(this.lblSelect, "lblSelect");
            this.lblSelect.Name = "lblSelect";
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Appearance.Options.UseFont = true;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // grpSelectedVarsInfo
            // 
            this.grpSelectedVarsInfo.AppearanceCaption.Options.UseTextOptions = true;
            this.grpSelectedVarsInfo.AppearanceCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            resources.ApplyResources(this.grpSelectedVarsInfo, "grpSelectedVarsInfo");
            this.grpSelectedVarsInfo.Controls.Add(this.tabLayoutSelectedBindVar);
            this.grpSelectedVarsInfo.Name = "grpSelectedVarsInfo";
            // 
            // tabLayoutSelectedBindVar
            // 
            resources.ApplyResources(this.tabLayoutSelectedBindVar, "tabLayoutSelectedBindVar");
            this.tabLayoutSelectedBindVar.Controls.Add(this.lblVariableNameText, 1, 2);
            this.tabLayoutSelectedBindVar.Controls.Add(this.lblSQLText, 0, 1);
            this.tabLayoutSelectedBindVar.Controls.Add(this.lblSQLNameText, 1, 1);
            this.tabLayoutSelectedBindVar.Controls.Add(this.lblJobName, 0, 0);
            this.tabLayoutSelectedBindVar.Controls.Add(this.lblJobNameText, 1, 0);
            this.tabLayoutSelectedBindVar.Controls.Add(this.lblVar, 0, 2);
            this.tabLayoutSelectedBindVar.Name = "tabLayoutSelectedBindVar";
            // 
            // lblVariableNameText
            // 
            resources.ApplyResources(this.lblVariableNameText, "lblVariableNameText");
            this.lblVariableNameText.Name = "lblVariableNameText";
            // 
            // lblSQLText
            // 
            resources.ApplyResources(this.lblSQLText, "lblSQLText");
            this.lblSQLText.Name = "lblSQLText";
            // 
            // lblSQLNameText
            // 
            resources.ApplyResources(this.lblSQLNameText, "lblSQLNameText");
            this.lblSQLNameText.Name = "lblSQLNameText";
            // 
            // lblJobName
            // 
            resources.ApplyResources(this.lblJobName, "lblJobName");
            this.lblJobName.Name = "lblJobName";
            // 
            // lblJobNameText
            // 
            resources.ApplyResources(this.lblJobNameText, "lblJobNameText");
            this.lblJobNameText.Name = "lblJobNameText";
            // 
            // lblVar
            // 
            resources.ApplyResources(this.lblVar, "lblVar");
            this.lblVar.Name = "lblVar";
            // 
            // toolWindowContainer2
            // 
            this.toolWindowContainer2.Controls.Add(this.tlwBrowserData);
            resources.ApplyResources(this.toolWindowContainer2, "toolWindowContainer2");
            this.toolWindowContainer2.DockManager = this.dockManager1;
            this.toolWindowContainer2.Name = "toolWindowContainer2";
            // 
            // tlwBindVars
            // 
            resources.ApplyResources(this.tlwBindVars, "tlwBindVars");
            this.tlwBindVars.Controls.Add(this.panBindVarForm);
            this.tlwBindVars.Controls.Add(this.chkPopulateSameValue);
            this.tlwBindVars.DockedSize = new System.Drawing.Size(381, 165);
            this.tlwBindVars.DockManager = this.dockManager1;
            this.tlwBindVars.Key = "tlwBindVars";
            this.tlwBindVars.Name = "tlwBindVars";
            // 
            // panBindVarForm
            // 
            resources.ApplyResources(this.panBindVarForm, "panBindVarForm");
            this.panBindVarForm.Controls.Add(this.grdInputBindVariable);
            this.panBindVarForm.Name = "panBindVarForm";
            // 
            // chkPopulateSameValue
            // 
            resources.ApplyResources(this.chkPopulateSameValue, "chkPopulateSameValue");
            this.chkPopulateSameValue.Name = "chkPopulateSameValue";
            this.chkPopulateSameValue.Properties.Appearance.Options.UseTextOptions = true;
            this.chkPopulateSameValue.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.chkPopulateSameValue.Properties.Caption = resources.GetString("chkPopulateSameValue.Properties.Caption");
            this.chkPopulateSameValue.CheckedChanged += new System.EventHandler(this.chkPopulateSameValue_CheckedChanged);
            // 
            // toolWindowContainer3
            // 
            this.toolWindowContainer3.Controls.Add(this.tlwBindVars);
            this.toolWindowContainer3.DockManager = this.dockManager1;
            resources.ApplyResources(this.toolWindowContainer3, "toolWindowContainer3");
            this.toolWindowContainer3.Name = "toolWindowContainer3";
            // 
            // tlwSqlText
            // 
            this.tlwSqlText.Controls.Add(this.sqlEditor_SqlText);
            this.tlwSqlText.Controls.Add(this.radShowSQLText);
            resources.ApplyResources(this.tlwSqlText, "tlwSqlText");
            this.tlwSqlText.DockedSize = new System.Drawing.Size(381, 396);
            this.tlwSqlText.DockManager = this.dockManager1;
            this.tlwSqlText.Key = "tlwSqlText";
            this.tlwSqlText.Name = "tlwSqlText";
            // 
            // sqlEditor_SqlText
            // 
            resources.ApplyResources(this.sqlEditor_SqlText, "sqlEditor_SqlText");
            this.sqlEditor_SqlText.Modified = false;
            this.sqlEditor_SqlText.Name = "sqlEditor_SqlText";
            this.sqlEditor_SqlText.ReadOnly = true;
            this.sqlEditor_SqlText.ShowOpenInSQLInspectorMenuItem = false;
            this.sqlEditor_SqlText.ShowOptimizeBatchMenuItem = false;
            this.sqlEditor_SqlText.ShowOptimizeGroupMenuItem = false;
            this.sqlEditor_SqlText.ShowOptimizeInQueueBtn = false;
            this.sqlEditor_SqlText.ShowOptimizeInSQLabBtn = false;
            this.sqlEditor_SqlText.ShowSavetoRepositoryBtn = false;
            this.sqlEditor_SqlText.ShowToolBar = false;
            this.sqlEditor_SqlText.SQLText = "";
            // 
            // radShowSQLText
            // 
            resources.ApplyResources(this.radShowSQLText, "radShowSQLText");
            this.radShowSQLText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.radShowSQLText.Name = "radShowSQLText";
            this.radShowSQLText.Properties.Appearance.Options.UseFont = true;
            this.radShowSQLText.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.radShowSQLText.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radShowSQLText.Properties.Items"))), resources.GetString("radShowSQLText.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radShowSQLText.Properties.Items2"))), resources.GetString("radShowSQLText.Properties.Items3"))});
            this.radShowSQLText.Spacing = new System.Drawing.Point(86, 12);
            this.radShowSQLText.EditValueChanged += new System.EventHandler(this.radShowSQLText_EditValueChanged);
            // 
            // toolWindowContainer1
            // 
            this.toolWindowContainer1.Controls.Add(this.tlwSqlText);
            this.toolWindowContainer1.DockManager = this.dockManager1;
            resources.ApplyResources(this.toolWindowContainer1, "toolWindowContainer1");
            this.toolWindowContainer1.Name = "toolWindowContainer1";
            // 
            // dockContainerContainer1
            // 
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer3);
            this.dockContainerContainer1.Controls.Add(this.toolWindowContainer1);
            resources.ApplyResources(this.dockContainerContainer1, "dockContainerContainer1");
            this.dockContainerContainer1.DockManager = this.dockManager1;
            this.dockContainerContainer1.Name = "dockContainerContainer1";
            this.dockContainerContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.dockContainerContainer1.SelectedToolWindow = null;
            // 
            // barEmpty
            // 
            this.barEmpty.DockControls.Add(this.barDockControlTop);
            this.barEmpty.DockControls.Add(this.barDockControlBottom);
            this.barEmpty.DockControls.Add(this.barDockControlLeft);
            this.barEmpty.DockControls.Add(this.barDockControlRight);
            this.barEmpty.Form = this;
            this.barEmpty.MaxItemId = 0;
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
            // emptyPopup
            // 
            this.emptyPopup.Manager = this.barEmpty;
            this.emptyPopup.Name = "emptyPopup";
            // 
            // gridViewAvailableColumn
            // 
            this.gridViewAvailableColumn.ActiveFilterEnabled = false;
            this.gridViewAvailableColumn.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Style3D;
            this.gridViewAvailableColumn.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAvailableColumn,
            this.colAvailableColumnDataType});
            this.gridViewAvailableColumn.Name = "gridViewAvailableColumn";
            this.gridViewAvailableColumn.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewAvailableColumn.OptionsSelection.MultiSelect = true;
            this.gridViewAvailableColumn.OptionsView.ShowDetailButtons = false;
            this.gridViewAvailableColumn.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAvailableColumn.OptionsView.ShowIndicator = false;
            this.gridViewAvailableColumn.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colAvailableColumn
            // 
            resources.ApplyResources(this.colAvailableColumn, "colAvailableColumn");
            this.colAvailableColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colAvailableColumn.FieldName = "AvailableColumn";
            this.colAvailableColumn.Name = "colAvailableColumn";
            this.colAvailableColumn.OptionsColumn.AllowEdit = false;
            this.colAvailableColumn.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colAvailableColumn.OptionsColumn.AllowIncrementalSearch = false;
            this.colAvailableColumn.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colAvailableColumn.OptionsColumn.AllowMove = false;
            this.colAvailableColumn.OptionsColumn.ReadOnly = true;
            this.colAvailableColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.colAvailableColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.colAvailableColumn.UnboundType = DevExpress.Data.UnboundColumnType.String;
            // 
            // colAvailableColumnDataType
            // 
            resources.ApplyResources(this.colAvailableColumnDataType, "colAvailableColumnDataType");
            this.colAvailableColumnDataType.FieldName = "AvailableColumn_DataType";
            this.colAvailableColumnDataType.Name = "colAvailableColumnDataType";
            this.colAvailableColumnDataType.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // autoHideTabStripPanel1
            // 
            this.autoHideTabStripPanel1.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel1, "autoHideTabStripPanel1");
            this.autoHideTabStripPanel1.DockManager = this.dockManager1;
            this.autoHideTabStripPanel1.Name = "autoHideTabStripPanel1";
            // 
            // autoHideContainer1
            // 
            this.autoHideContainer1.AutoHideTabStripPanel = this.autoHideTabStripPanel1;
            this.autoHideContainer1.DockManager = this.dockManager1;
            resources.ApplyResources(this.autoHideContainer1, "autoHideContainer1");
            this.autoHideContainer1.Name = "autoHideContainer1";
            // 
            // autoHideTabStripPanel2
            // 
            this.autoHideTabStripPanel2.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel2, "autoHideTabStripPanel2");
            this.autoHideTabStripPanel2.DockManager = this.dockManager1;
            this.autoHideTabStripPanel2.Name = "autoHideTabStripPanel2";
            // 
            // autoHideContainer2
            // 
            this.autoHideContainer2.AutoHideTabStripPanel = this.autoHideTabStripPanel2;
            this.autoHideContainer2.DockManager = this.dockManager1;
            resources.ApplyResources(this.autoHideContainer2, "autoHideContainer2");
            this.autoHideContainer2.Name = "autoHideContainer2";
            // 
            // autoHideTabStripPanel3
            // 
            this.autoHideTabStripPanel3.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel3, "autoHideTabStripPanel3");
            this.autoHideTabStripPanel3.DockManager = this.dockManager1;
            this.autoHideTabStripPanel3.Name = "autoHideTabStripPanel3";
            // 
            // autoHideContainer3
            // 
            this.autoHideContainer3.AutoHideTabStripPanel = this.autoHideTabStripPanel3;
            this.autoHideContainer3.DockManager = this.dockManager1;
            resources.ApplyResources(this.autoHideContainer3, "autoHideContainer3");
            this.autoHideContainer3.Name = "autoHideContainer3";
            // 
            // autoHideTabStripPanel4
            // 
            this.autoHideTabStripPanel4.AllowDrop = true;
            resources.ApplyResources(this.autoHideTabStripPanel4, "autoHideTabStripPanel4");
            this.autoHideTabStripPanel4.DockManager = this.dockManager1;
            this.autoHideTabStripPanel4.Name = "autoHideTabStripPanel4";
            // 
            // autoHideContainer4
            // 
            this.autoHideContainer4.AutoHideTabStripPanel = this.autoHideTabStripPanel4;
            this.autoHideContainer4.DockManager = this.dockManager1;
            resources.ApplyResources(this.autoHideContainer4, "autoHideContainer4");
            this.autoHideContainer4.Name = "autoHideContainer4";
            // 
            // ucBindVars
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolWindowContainer2);
            this.Controls.Add(this.autoHideContainer1);
            this.Controls.Add(this.autoHideContainer2);
            this.Controls.Add(this.dockContainerContainer1);
            this.Controls.Add(this.autoHideContainer3);
            this.Controls.Add(this.autoHideContainer4);
            this.Controls.Add(this.autoHideTabStripPanel2);
            this.Controls.Add(this.autoHideTabStripPanel4);
            this.Controls.Add(this.autoHideTabStripPanel3);
            this.Controls.Add(this.autoHideTabStripPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucBindVars";
            this.Load += new System.EventHandler(this.ucBindVars_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdInputBindVariable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewInputBindVar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repLookUpEditor_DataType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_IsNull)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Value)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.tlwBrowserData.ResumeLayout(false);
            this.baseTableLayoutPanel2.ResumeLayout(false);
            this.baseTableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdBrowsedData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewBrowsedData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpBrowseData)).EndInit();
            this.grpBrowseData.ResumeLayout(false);
            this.grpBrowseData.PerformLayout();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtOrderBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtWhere.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpDB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectColumns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pupColumns)).EndInit();
            this.pupColumns.ResumeLayout(false);
            this.pupColumns.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerAddCustomColumn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControlAddCustomColumn)).EndInit();
            this.popupContainerControlAddCustomColumn.ResumeLayout(false);
            this.popupContainerControlAddCustomColumn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PanelControlAddCustomColumn)).EndInit();
            this.vsFlowLayoutPanelAddCustomColumnEditorButtons.ResumeLayout(false);
            this.vsFlowLayoutPanelAddCustomColumnEditorButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl9)).EndInit();
            this.panelControl9.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdControlColumnAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewColumnAvailable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl10)).EndInit();
            this.panelControl10.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdControlColumnSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewColumnSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonForCustomColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextForNonCustomColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectedVarsInfo)).EndInit();
            this.grpSelectedVarsInfo.ResumeLayout(false);
            this.grpSelectedVarsInfo.PerformLayout();
            this.tabLayoutSelectedBindVar.ResumeLayout(false);
            this.tabLayoutSelectedBindVar.PerformLayout();
            this.toolWindowContainer2.ResumeLayout(false);
            this.tlwBindVars.ResumeLayout(false);
            this.tlwBindVars.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panBindVarForm)).EndInit();
            this.panBindVarForm.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkPopulateSameValue.Properties)).EndInit();
            this.toolWindowContainer3.ResumeLayout(false);
            this.tlwSqlText.ResumeLayout(false);
            this.tlwSqlText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radShowSQLText.Properties)).EndInit();
            this.toolWindowContainer1.ResumeLayout(false);
            this.dockContainerContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barEmpty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptyPopup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAvailableColumn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // Fields the designer creates (declared for the build).
        private System.ComponentModel.IContainer components;
        private ZenmeMex.Common.DevExpressGridControl grdInputBindVariable;
        private ZenmeMex.Common.DevExpressGridView grdViewInputBindVar;
        private DevExpress.XtraGrid.Columns.GridColumn colcolVarName;
        private DevExpress.XtraGrid.Columns.GridColumn colcolDataType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repLookUpEditor_DataType;
        private DevExpress.XtraGrid.Columns.GridColumn colcolIsNull;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_IsNull;
        private DevExpress.XtraGrid.Columns.GridColumn colcolVarValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Value;
        private DevExpress.XtraGrid.Columns.GridColumn colcolOwnerName;
        private DevExpress.XtraGrid.Columns.GridColumn colcolVarID;
        private DevExpress.XtraGrid.Columns.GridColumn colcolPreviousVarValue;
        private DevExpress.XtraGrid.Columns.GridColumn colcolParentID;
        private DevExpress.XtraGrid.Columns.GridColumn colcolParentName;
        private ActiproSoftware.UIStudio.Dock.DockManager dockManager1;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwBrowserData;
        private ZenmeMex.Common.BaseTableLayoutPanel baseTableLayoutPanel2;
        private ZenmeMex.Common.DevExpressGridControl grdBrowsedData;
        private ZenmeMex.Common.DevExpressGridView grdViewBrowsedData;
        private DevExpress.XtraEditors.GroupControl grpBrowseData;
        private ZenmeMex.Common.BaseTableLayoutPanel baseTableLayoutPanel1;
        private DevExpress.XtraEditors.MemoExEdit edtOrderBy;
        private DevExpress.XtraEditors.LabelControl lblOrderBy;
        private DevExpress.XtraEditors.MemoExEdit edtWhere;
        private DevExpress.XtraEditors.LabelControl lblWhere;
        private ZenmeMex.Common.DevExpressLookUpEdit lkpDB;
        private ZenmeMex.Common.DevExpressPopupContainerEdit selectColumns;
        private ZenmeMex.Common.DevExpressPopupContainerControl pupColumns;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnColumnAdd;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnColumnRemove;
        private DevExpress.XtraEditors.PopupContainerEdit popupContainerAddCustomColumn;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControlAddCustomColumn;
        private DevExpress.XtraEditors.PanelControl PanelControlAddCustomColumn;
        private ZenmeMex.Common.VSFlowLayoutPanel vsFlowLayoutPanelAddCustomColumnEditorButtons;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnAddCustomColumnCancel;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnAddCustomColumnModify;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnAddCustomColumnAdd;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.LabelControl lblColumnAvailable;
        private DevExpress.XtraEditors.PanelControl panelControl8;
        private DevExpress.XtraEditors.LabelControl lblColumnSelected;
        private DevExpress.XtraEditors.PanelControl panelControl9;
        private ZenmeMex.Common.DevExpressGridControl grdControlColumnAvailable;
        private ZenmeMex.Common.DevExpressGridView grdViewColumnAvailable;
        private DevExpress.XtraGrid.Columns.GridColumn grdColumnColumnAvailable;
        private DevExpress.XtraEditors.PanelControl panelControl10;
        private ZenmeMex.Common.DevExpressGridControl grdControlColumnSelected;
        private ZenmeMex.Common.DevExpressGridView grdViewColumnSelected;
        private DevExpress.XtraGrid.Columns.GridColumn grdColumnColumnSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonForCustomColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextForNonCustomColumn;
        private DevExpress.XtraEditors.LabelControl lblFrom;
        private DevExpress.XtraEditors.LabelControl lblSelect;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnRefresh;
        private DevExpress.XtraEditors.GroupControl grpSelectedVarsInfo;
        private System.Windows.Forms.TableLayoutPanel tabLayoutSelectedBindVar;
        private DevExpress.XtraEditors.LabelControl lblVariableNameText;
        private DevExpress.XtraEditors.LabelControl lblSQLText;
        private DevExpress.XtraEditors.LabelControl lblSQLNameText;
        private DevExpress.XtraEditors.LabelControl lblJobName;
        private DevExpress.XtraEditors.LabelControl lblJobNameText;
        private DevExpress.XtraEditors.LabelControl lblVar;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer2;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwBindVars;
        private DevExpress.XtraEditors.PanelControl panBindVarForm;
        private DevExpress.XtraEditors.CheckEdit chkPopulateSameValue;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer3;
        private ActiproSoftware.UIStudio.Dock.ToolWindow tlwSqlText;
        private ZenmeMex.Common.SQLTextEditorCtrl sqlEditor_SqlText;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressRadioGroup radShowSQLText;
        private ActiproSoftware.UIStudio.Dock.ToolWindowContainer toolWindowContainer1;
        private ActiproSoftware.UIStudio.Dock.DockContainerContainer dockContainerContainer1;
        private DevExpress.XtraBars.BarManager barEmpty;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu emptyPopup;
        private ZenmeMex.Common.DevExpressGridView gridViewAvailableColumn;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableColumn;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableColumnDataType;
        private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel1;
        private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer1;
        private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel2;
        private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer2;
        private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel3;
        private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer3;
        private ActiproSoftware.UIStudio.Dock.AutoHideTabStripPanel autoHideTabStripPanel4;
        private ActiproSoftware.UIStudio.Dock.AutoHideContainer autoHideContainer4;
    }
}
