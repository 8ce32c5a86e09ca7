using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ZenmeMex.Common;

namespace ZenmeMex.SQLWorkload
{
    partial class frmSnapshotStat
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSnapshotStat));
			this.gridControl1 = new ZenmeMex.Common.DevExpressGridControl();
			this.gridView1 = new ZenmeMex.Common.DevExpressGridView();
			this.gridColumnSelect = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnBeginTime = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnEndTime = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnElaspedTime = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCPU = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnIO = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnCost = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDiskReads = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnDirectWrites = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnWrites = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnPhysical_Io_Reads = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnPhysical_Io_Writes = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnTotal_Physical_Reads = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnTotal_Logical_Writes = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnTotalSQL = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnSingleUseSQL = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnNumSQL = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnNumSelect = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnNumInsert = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnNumUpdate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumnNumDelete = new DevExpress.XtraGrid.Columns.GridColumn();
			this.grdColumnNumMerge = new DevExpress.XtraGrid.Columns.GridColumn();
			this.radioItemGroup = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
			this.radioGroupSelected = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
			this.hlpTimeslot = new System.Windows.Forms.HelpProvider();
			this.simpleButton1 = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.vsFlowLayoutPanel1 = new ZenmeMex.Common.VSFlowLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioItemGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupSelected)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			this.vsFlowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.radioItemGroup,
            this.radioGroupSelected});
			this.hlpTimeslot.SetShowHelp(this.gridControl1, ((bool)(resources.GetObject("gridControl1.ShowHelp"))));
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnSelect,
            this.gridColumnName,
            this.gridColumnBeginTime,
            this.gridColumnEndTime,
            this.gridColumnElaspedTime,
            this.gridColumnCPU,
            this.gridColumnIO,
            this.gridColumnCost,
            this.gridColumnDiskReads,
            this.gridColumnDirectWrites,
            this.gridColumnWrites,
            this.gridColumnPhysical_Io_Reads,
            this.gridColumnPhysical_Io_Writes,
            this.gridColumnTotal_Physical_Reads,
            this.gridColumnTotal_Logical_Writes,
            this.gridColumnTotalSQL,
            this.gridColumnSingleUseSQL,
            this.gridColumnNumSQL,
            this.gridColumnNumSelect,
            this.gridColumnNumInsert,
            this.gridColumnNumUpdate,
            this.gridColumnNumDelete,
            this.grdColumnNumMerge});
			this.gridView1.GridControl = this.gridControl1;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsSelection.MultiSelect = true;
			this.gridView1.CustomDrawColumnHeader += new DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventHandler(this.gridView1_CustomDrawColumnHeader);
			this.gridView1.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridView1_ShowGridMenu);
			this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			this.gridView1.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.gridView1_CustomColumnSort);
			this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.gridView1_CustomColumnDisplayText);
			this.gridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.gridView1_MouseUp);
			// 
			// gridColumnSelect
			// 
			resources.ApplyResources(this.gridColumnSelect, "gridColumnSelect");
			this.gridColumnSelect.ColumnEdit = this.repositoryItemCheckEdit1;
			this.gridColumnSelect.FieldName = "Selected";
			this.gridColumnSelect.MaxWidth = 27;
			this.gridColumnSelect.MinWidth = 27;
			this.gridColumnSelect.Name = "gridColumnSelect";
			this.gridColumnSelect.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumnSelect.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemCheckEdit1_KeyDown);
			this.repositoryItemCheckEdit1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.repositoryItemCheckEdit1_MouseDown);
			this.repositoryItemCheckEdit1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.repositoryItemCheckEdit1_MouseUp);
			// 
			// gridColumnName
			// 
			resources.ApplyResources(this.gridColumnName, "gridColumnName");
			this.gridColumnName.FieldName = "ID";
			this.gridColumnName.Name = "gridColumnName";
			this.gridColumnName.OptionsColumn.AllowEdit = false;
			this.gridColumnName.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnBeginTime
			// 
			resources.ApplyResources(this.gridColumnBeginTime, "gridColumnBeginTime");
			this.gridColumnBeginTime.FieldName = "StartTimeTextLong";
			this.gridColumnBeginTime.Name = "gridColumnBeginTime";
			this.gridColumnBeginTime.OptionsColumn.AllowEdit = false;
			this.gridColumnBeginTime.OptionsColumn.ReadOnly = true;
			this.gridColumnBeginTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// gridColumnEndTime
			// 
			resources.ApplyResources(this.gridColumnEndTime, "gridColumnEndTime");
			this.gridColumnEndTime.FieldName = "EndTimeTextLong";
			this.gridColumnEndTime.Name = "gridColumnEndTime";
			this.gridColumnEndTime.OptionsColumn.AllowEdit = false;
			this.gridColumnEndTime.OptionsColumn.ReadOnly = true;
			this.gridColumnEndTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			// 
			// gridColumnElaspedTime
			// 
			resources.ApplyResources(this.gridColumnElaspedTime, "gridColumnElaspedTime");
			this.gridColumnElaspedTime.FieldName = "Time";
			this.gridColumnElaspedTime.Name = "gridColumnElaspedTime";
			this.gridColumnElaspedTime.OptionsColumn.AllowEdit = false;
			this.gridColumnElaspedTime.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnCPU
			// 
			resources.ApplyResources(this.gridColumnCPU, "gridColumnCPU");
			this.gridColumnCPU.FieldName = "CPU";
			this.gridColumnCPU.Name = "gridColumnCPU";
			this.gridColumnCPU.OptionsColumn.AllowEdit = false;
			this.gridColumnCPU.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnIO
			// 
			resources.ApplyResources(this.gridColumnIO, "gridColumnIO");
			this.gridColumnIO.FieldName = "IO";
			this.gridColumnIO.Name = "gridColumnIO";
			this.gridColumnIO.OptionsColumn.AllowEdit = false;
			this.gridColumnIO.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnCost
			// 
			resources.ApplyResources(this.gridColumnCost, "gridColumnCost");
			this.gridColumnCost.FieldName = "Cost";
			this.gridColumnCost.Name = "gridColumnCost";
			this.gridColumnCost.OptionsColumn.AllowEdit = false;
			this.gridColumnCost.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnDiskReads
			// 
			resources.ApplyResources(this.gridColumnDiskReads, "gridColumnDiskReads");
			this.gridColumnDiskReads.FieldName = "DiskReads";
			this.gridColumnDiskReads.Name = "gridColumnDiskReads";
			this.gridColumnDiskReads.OptionsColumn.AllowEdit = false;
			this.gridColumnDiskReads.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnDirectWrites
			// 
			resources.ApplyResources(this.gridColumnDirectWrites, "gridColumnDirectWrites");
			this.gridColumnDirectWrites.FieldName = "DirectWrites";
			this.gridColumnDirectWrites.Name = "gridColumnDirectWrites";
			this.gridColumnDirectWrites.OptionsColumn.AllowEdit = false;
			this.gridColumnDirectWrites.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnWrites
			// 
			resources.ApplyResources(this.gridColumnWrites, "gridColumnWrites");
			this.gridColumnWrites.FieldName = "Writes";
			this.gridColumnWrites.Name = "gridColumnWrites";
			this.gridColumnWrites.OptionsColumn.AllowEdit = false;
			this.gridColumnWrites.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnPhysical_Io_Reads
			// 
			resources.ApplyResources(this.gridColumnPhysical_Io_Reads, "gridColumnPhysical_Io_Reads");
			this.gridColumnPhysical_Io_Reads.FieldName = "Physical_Io_Reads";
			this.gridColumnPhysical_Io_Reads.Name = "gridColumnPhysical_Io_Reads";
			this.gridColumnPhysical_Io_Reads.OptionsColumn.AllowEdit = false;
			this.gridColumnPhysical_Io_Reads.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnPhysical_Io_Writes
			// 
			resources.ApplyResources(this.gridColumnPhysical_Io_Writes, "gridColumnPhysical_Io_Writes");
			this.gridColumnPhysical_Io_Writes.FieldName = "Physical_Io_Writes";
			this.gridColumnPhysical_Io_Writes.Name = "gridColumnPhysical_Io_Writes";
			this.gridColumnPhysical_Io_Writes.OptionsColumn.AllowEdit = false;
			this.gridColumnPhysical_Io_Writes.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnTotal_Physical_Reads
			// 
			resources.ApplyResources(this.gridColumnTotal_Physical_Reads, "gridColumnTotal_Physical_Reads");
			this.gridColumnTotal_Physical_Reads.FieldName = "Total_Physical_Reads";
			this.gridColumnTotal_Physical_Reads.Name = "gridColumnTotal_Physical_Reads";
			this.gridColumnTotal_Physical_Reads.OptionsColumn.AllowEdit = false;
			this.gridColumnTotal_Physical_Reads.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnTotal_Logical_Writes
			// 
			resources.ApplyResources(this.gridColumnTotal_Logical_Writes, "gridColumnTotal_Logical_Writes");
			this.gridColumnTotal_Logical_Writes.FieldName = "Total_Logical_Writes";
			this.gridColumnTotal_Logical_Writes.Name = "gridColumnTotal_Logical_Writes";
			this.gridColumnTotal_Logical_Writes.OptionsColumn.AllowEdit = false;
			this.gridColumnTotal_Logical_Writes.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnTotalSQL
			// 
			resources.ApplyResources(this.gridColumnTotalSQL, "gridColumnTotalSQL");
			this.gridColumnTotalSQL.FieldName = "TotalSQL";
			this.gridColumnTotalSQL.Name = "gridColumnTotalSQL";
			this.gridColumnTotalSQL.OptionsColumn.AllowEdit = false;
			this.gridColumnTotalSQL.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnSingleUseSQL
			// 
			resources.ApplyResources(this.gridColumnSingleUseSQL, "gridColumnSingleUseSQL");
			this.gridColumnSingleUseSQL.FieldName = "SingleUseSQL";
			this.gridColumnSingleUseSQL.Name = "gridColumnSingleUseSQL";
			this.gridColumnSingleUseSQL.OptionsColumn.AllowEdit = false;
			this.gridColumnSingleUseSQL.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnNumSQL
			// 
			resources.ApplyResources(this.gridColumnNumSQL, "gridColumnNumSQL");
			this.gridColumnNumSQL.FieldName = "NumSQL";
			this.gridColumnNumSQL.Name = "gridColumnNumSQL";
			this.gridColumnNumSQL.OptionsColumn.AllowEdit = false;
			this.gridColumnNumSQL.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnNumSelect
			// 
			resources.ApplyResources(this.gridColumnNumSelect, "gridColumnNumSelect");
			this.gridColumnNumSelect.FieldName = "NumSelect";
			this.gridColumnNumSelect.Name = "gridColumnNumSelect";
			this.gridColumnNumSelect.OptionsColumn.AllowEdit = false;
			this.gridColumnNumSelect.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnNumInsert
			// 
			resources.ApplyResources(this.gridColumnNumInsert, "gridColumnNumInsert");
			this.gridColumnNumInsert.FieldName = "NumInsert";
			this.gridColumnNumInsert.Name = "gridColumnNumInsert";
			this.gridColumnNumInsert.OptionsColumn.AllowEdit = false;
			this.gridColumnNumInsert.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnNumUpdate
			// 
			resources.ApplyResources(this.gridColumnNumUpdate, "gridColumnNumUpdate");
			this.gridColumnNumUpdate.FieldName = "NumUpdate";
			this.gridColumnNumUpdate.Name = "gridColumnNumUpdate";
			this.gridColumnNumUpdate.OptionsColumn.AllowEdit = false;
			this.gridColumnNumUpdate.OptionsColumn.ReadOnly = true;
			// 
			// gridColumnNumDelete
			// 
			resources.ApplyResources(this.gridColumnNumDelete, "gridColumnNumDelete");
			this.gridColumnNumDelete.FieldName = "NumDelete";
			this.gridColumnNumDelete.Name = "gridColumnNumDelete";
			this.gridColumnNumDelete.OptionsColumn.AllowEdit = false;
			this.gridColumnNumDelete.OptionsColumn.ReadOnly = true;
			// 
			// grdColumnNumMerge
			// 
			resources.ApplyResources(this.grdColumnNumMerge, "grdColumnNumMerge");
			this.grdColumnNumMerge.FieldName = "NumMerge";
			this.grdColumnNumMerge.Name = "grdColumnNumMerge";
			this.grdColumnNumMerge.OptionsColumn.AllowEdit = false;
			this.grdColumnNumMerge.OptionsColumn.ReadOnly = true;
			// 
			// radioItemGroup
			// 
			resources.ApplyResources(this.radioItemGroup, "radioItemGroup");
			this.radioItemGroup.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem()});
			this.radioItemGroup.Name = "radioItemGroup";
			this.radioItemGroup.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioItemGroup_MouseDown);
			// 
			// radioGroupSelected
			// 
			resources.ApplyResources(this.radioGroupSelected, "radioGroupSelected");
			this.radioGroupSelected.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupSelected.Items"))), resources.GetString("radioGroupSelected.Items1"))});
			this.radioGroupSelected.Name = "radioGroupSelected";
			this.radioGroupSelected.MouseDown += new System.Windows.Forms.MouseEventHandler(this.radioItemGroup_MouseDown);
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
			this.hlpTimeslot.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.hlpTimeslot.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.hlpTimeslot.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.hlpTimeslot.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
			// 
			// popupMenu1
			// 
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// simpleButton1
			// 
			resources.ApplyResources(this.simpleButton1, "simpleButton1");
			this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.simpleButton1.Name = "simpleButton1";
			this.hlpTimeslot.SetShowHelp(this.simpleButton1, ((bool)(resources.GetObject("simpleButton1.ShowHelp"))));
			// 
			// vsFlowLayoutPanel1
			// 
			resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
			this.vsFlowLayoutPanel1.Controls.Add(this.simpleButton1);
			this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
			this.hlpTimeslot.SetShowHelp(this.vsFlowLayoutPanel1, ((bool)(resources.GetObject("vsFlowLayoutPanel1.ShowHelp"))));
			// 
			// frmSnapshotStat
			// 
			this.AcceptButton = this.simpleButton1;
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("frmSnapshotStat.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(this.vsFlowLayoutPanel1);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSnapshotStat";
			this.hlpTimeslot.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioItemGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupSelected)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			this.vsFlowLayoutPanel1.ResumeLayout(false);
			this.vsFlowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

        private DevExpressGridView gridView1;
        protected DevExpress.XtraGrid.Columns.GridColumn gridColumnSelect;
        private DevExpressGridControl gridControl1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnBeginTime;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnElaspedTime;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCPU;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIO;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnCost;
        protected DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEndTime;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private System.Windows.Forms.HelpProvider hlpTimeslot;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDiskReads;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDirectWrites;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTotalSQL;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSingleUseSQL;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNumSQL;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNumSelect;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNumInsert;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNumUpdate;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNumDelete;
        private DevExpress.XtraGrid.Columns.GridColumn grdColumnNumMerge;
        private VSFlowLayoutPanel vsFlowLayoutPanel1;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton simpleButton1;
        protected DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup radioItemGroup;
        protected DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup radioGroupSelected;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnWrites;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPhysical_Io_Reads;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPhysical_Io_Writes;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTotal_Physical_Reads;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnTotal_Logical_Writes;
    }
}
