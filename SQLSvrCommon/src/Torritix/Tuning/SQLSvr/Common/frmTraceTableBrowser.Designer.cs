namespace ZenmeMex.SQLSvr.Common
{
    partial class frmTraceTableBrowser
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            ZenmeMex.SQLSvr.ConnectionPoolWrapper.TConnectionManager.OnConnected -= TConnectionManager_OnConnected;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTraceTableBrowser));
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.chkShowAllTable = new DevExpress.XtraEditors.CheckEdit();
            this.dataSet1 = new System.Data.DataSet();
            this.tblTrace = new System.Data.DataTable();
            this.colTraceName = new System.Data.DataColumn();
            this.DBTable = new System.Data.DataTable();
            this.colDB = new System.Data.DataColumn();
            this.colDB_Disp = new System.Data.DataColumn();
            this.SchemaTable = new System.Data.DataTable();
            this.colSchema = new System.Data.DataColumn();
            this.colSchema_Disp = new System.Data.DataColumn();
            this.lkpDatabase = new ZenmeMex.Common.DevExpressLookUpEdit();
            this.lkpSchema = new ZenmeMex.Common.DevExpressLookUpEdit();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.lblSchema = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblConnnection = new DevExpress.XtraEditors.LabelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.ucChooseConnectionSource = new ucChooseConnection();
            this.pictureBoxSourceConn = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlShowAllTable = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.lstTraceTable = new ZenmeMex.Common.DevExpressTreeList(this.components);
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.chkShowAllTable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTrace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DBTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SchemaTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpDatabase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpSchema.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSourceConn)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlShowAllTable)).BeginInit();
            this.pnlShowAllTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstTraceTable)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // chkShowAllTable
            // 
            resources.ApplyResources(this.chkShowAllTable, "chkShowAllTable");
            this.chkShowAllTable.Name = "chkShowAllTable";
            this.chkShowAllTable.Properties.Appearance.Options.UseFont = true;
            this.chkShowAllTable.Properties.Caption = resources.GetString("chkShowAllTable.Properties.Caption");
            this.chkShowAllTable.CheckedChanged += new System.EventHandler(this.chkShowAllTable_CheckedChanged);
            this.chkShowAllTable.Click += new System.EventHandler(this.chkShowAllTable_Click);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.tblTrace,
            this.DBTable,
            this.SchemaTable});
            // 
            // tblTrace
            // 
            this.tblTrace.Columns.AddRange(new System.Data.DataColumn[] {
            this.colTraceName});
            this.tblTrace.TableName = "tblTrace";
            // 
            // colTraceName
            // 
            this.colTraceName.ColumnName = "colTraceName";
            // 
            // DBTable
            // 
            this.DBTable.Columns.AddRange(new System.Data.DataColumn[] {
            this.colDB,
            this.colDB_Disp});
            this.DBTable.TableName = "DBTable";
            // 
            // colDB
            // 
            this.colDB.ColumnName = "colDB";
            // 
            // colDB_Disp
            // 
            this.colDB_Disp.ColumnName = "colDB_Disp";
            // 
            // SchemaTable
            // 
            this.SchemaTable.Columns.AddRange(new System.Data.DataColumn[] {
            this.colSchema,
            this.colSchema_Disp});
            this.SchemaTable.TableName = "SchemaTable";
            // 
            // colSchema
            // 
            this.colSchema.ColumnName = "colSchema";
            // 
            // colSchema_Disp
            // 
            this.colSchema_Disp.ColumnName = "colSchema_Disp";
            // 
            // lkpDatabase
            // 
            resources.ApplyResources(this.lkpDatabase, "lkpDatabase");
            this.lkpDatabase.Name = "lkpDatabase";
            this.lkpDatabase.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lkpDatabase.Properties.Appearance.ForeColor")));
            this.lkpDatabase.Properties.Appearance.Options.UseForeColor = true;
            this.lkpDatabase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpDatabase.Properties.Buttons"))))});
            this.lkpDatabase.Properties.NullText = resources.GetString("lkpDatabase.Properties.NullText");
            this.lkpDatabase.Properties.ShowHeader = false;
            this.lkpDatabase.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lookUpEdit1_QueryPopUp);
            this.lkpDatabase.EditValueChanged += new System.EventHandler(this.lkpDatabase_EditValueChanged);
            // 
            // lkpSchema
            // 
            resources.ApplyResources(this.lkpSchema, "lkpSchema");
            this.lkpSchema.Name = "lkpSchema";
            this.lkpSchema.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lkpSchema.Properties.Appearance.ForeColor")));
            this.lkpSchema.Properties.Appearance.Options.UseForeColor = true;
            this.lkpSchema.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpSchema.Properties.Buttons"))))});
            this.lkpSchema.Properties.NullText = resources.GetString("lkpSchema.Properties.NullText");
            this.lkpSchema.Properties.ShowHeader = false;
            this.lkpSchema.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lkpSchema_QueryPopUp);
            this.lkpSchema.EditValueChanged += new System.EventHandler(this.lkpSchema_EditValueChanged);
            // 
            // lblDatabase
            // 
            resources.ApplyResources(this.lblDatabase, "lblDatabase");
            this.lblDatabase.Name = "lblDatabase";
            // 
            // lblSchema
            // 
            resources.ApplyResources(this.lblSchema, "lblSchema");
            this.lblSchema.Name = "lblSchema";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblConnnection, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblDatabase, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lkpSchema, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblSchema, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lkpDatabase, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelControl3, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblConnnection
            // 
            resources.ApplyResources(this.lblConnnection, "lblConnnection");
            this.lblConnnection.Name = "lblConnnection";
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl3.Appearance.BackColor")));
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.ucChooseConnectionSource);
            this.panelControl3.Controls.Add(this.pictureBoxSourceConn);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // ucChooseConnectionSource
            // 
            this.ucChooseConnectionSource.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucChooseConnectionSource.Appearance.BackColor")));
            this.ucChooseConnectionSource.Appearance.Options.UseBackColor = true;
            this.ucChooseConnectionSource.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.ucChooseConnectionSource, "ucChooseConnectionSource");
            this.ucChooseConnectionSource.Name = "ucChooseConnectionSource";
            // 
            // pictureBoxSourceConn
            // 
            resources.ApplyResources(this.pictureBoxSourceConn, "pictureBoxSourceConn");
            this.pictureBoxSourceConn.Image = ((System.Drawing.Image)(rcCommon.qso_warning_16));
            this.pictureBoxSourceConn.Name = "pictureBoxSourceConn";
            this.pictureBoxSourceConn.TabStop = false;
            this.pictureBoxSourceConn.MouseLeave += new System.EventHandler(this.pictureBoxSourceConn_MouseLeave);
            this.pictureBoxSourceConn.MouseHover += new System.EventHandler(this.pictureBoxSourceConn_MouseHover);
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.btnOK, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnCancel, 2, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // pnlShowAllTable
            // 
            this.pnlShowAllTable.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlShowAllTable.Controls.Add(this.chkShowAllTable);
            resources.ApplyResources(this.pnlShowAllTable, "pnlShowAllTable");
            this.pnlShowAllTable.Name = "pnlShowAllTable";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.lstTraceTable);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // lstTraceTable
            // 
            this.lstTraceTable.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.lstTraceTable.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.Empty.BackColor")));
            this.lstTraceTable.Appearance.Empty.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.EvenRow.BackColor")));
            this.lstTraceTable.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.EvenRow.ForeColor")));
            this.lstTraceTable.Appearance.EvenRow.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.EvenRow.Options.UseForeColor = true;
            this.lstTraceTable.Appearance.FixedLine.Options.UseFont = true;
            this.lstTraceTable.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.FocusedCell.BackColor")));
            this.lstTraceTable.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.FocusedCell.ForeColor")));
            this.lstTraceTable.Appearance.FocusedCell.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.FocusedCell.Options.UseForeColor = true;
            this.lstTraceTable.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.FocusedRow.BackColor")));
            this.lstTraceTable.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.FocusedRow.ForeColor")));
            this.lstTraceTable.Appearance.FocusedRow.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.FocusedRow.Options.UseForeColor = true;
            this.lstTraceTable.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.FooterPanel.BackColor")));
            this.lstTraceTable.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.FooterPanel.BackColor2")));
            this.lstTraceTable.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.FooterPanel.BorderColor")));
            this.lstTraceTable.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.FooterPanel.ForeColor")));
            this.lstTraceTable.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lstTraceTable.Appearance.FooterPanel.GradientMode")));
            this.lstTraceTable.Appearance.FooterPanel.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.lstTraceTable.Appearance.FooterPanel.Options.UseForeColor = true;
            this.lstTraceTable.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.GroupButton.BackColor")));
            this.lstTraceTable.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.GroupButton.BorderColor")));
            this.lstTraceTable.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.GroupButton.ForeColor")));
            this.lstTraceTable.Appearance.GroupButton.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.GroupButton.Options.UseBorderColor = true;
            this.lstTraceTable.Appearance.GroupButton.Options.UseForeColor = true;
            this.lstTraceTable.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.GroupFooter.BackColor")));
            this.lstTraceTable.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.GroupFooter.BorderColor")));
            this.lstTraceTable.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.GroupFooter.ForeColor")));
            this.lstTraceTable.Appearance.GroupFooter.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.lstTraceTable.Appearance.GroupFooter.Options.UseForeColor = true;
            this.lstTraceTable.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.HeaderPanel.BackColor")));
            this.lstTraceTable.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.HeaderPanel.BackColor2")));
            this.lstTraceTable.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.HeaderPanel.BorderColor")));
            this.lstTraceTable.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.HeaderPanel.ForeColor")));
            this.lstTraceTable.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("lstTraceTable.Appearance.HeaderPanel.GradientMode")));
            this.lstTraceTable.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.lstTraceTable.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.lstTraceTable.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.HideSelectionRow.BackColor")));
            this.lstTraceTable.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.HideSelectionRow.ForeColor")));
            this.lstTraceTable.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.lstTraceTable.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.HorzLine.BackColor")));
            this.lstTraceTable.Appearance.HorzLine.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.OddRow.BackColor")));
            this.lstTraceTable.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.OddRow.ForeColor")));
            this.lstTraceTable.Appearance.OddRow.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.OddRow.Options.UseForeColor = true;
            this.lstTraceTable.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.Preview.BackColor")));
            this.lstTraceTable.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.Preview.ForeColor")));
            this.lstTraceTable.Appearance.Preview.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.Preview.Options.UseForeColor = true;
            this.lstTraceTable.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.Row.BackColor")));
            this.lstTraceTable.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.Row.ForeColor")));
            this.lstTraceTable.Appearance.Row.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.Row.Options.UseForeColor = true;
            this.lstTraceTable.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.SelectedRow.BackColor")));
            this.lstTraceTable.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.SelectedRow.ForeColor")));
            this.lstTraceTable.Appearance.SelectedRow.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.SelectedRow.Options.UseForeColor = true;
            this.lstTraceTable.Appearance.TreeLine.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.TreeLine.BackColor")));
            this.lstTraceTable.Appearance.TreeLine.Options.UseBackColor = true;
            this.lstTraceTable.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("lstTraceTable.Appearance.VertLine.BackColor")));
            this.lstTraceTable.Appearance.VertLine.Options.UseBackColor = true;
            this.lstTraceTable.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            resources.ApplyResources(this.lstTraceTable, "lstTraceTable");
            this.lstTraceTable.Name = "lstTraceTable";
            this.lstTraceTable.OptionsSelection.MultiSelect = true;
            this.lstTraceTable.OptionsView.EnableAppearanceEvenRow = true;
            this.lstTraceTable.OptionsView.EnableAppearanceOddRow = true;
            this.lstTraceTable.OptionsView.ShowColumns = false;
            this.lstTraceTable.OptionsView.ShowIndicator = false;
            this.lstTraceTable.OptionsView.ShowRoot = false;
            this.lstTraceTable.PopupMenu = null;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.AppearanceCell.Options.UseFont = true;
            this.treeListColumn1.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeListColumn1.OptionsColumn.AllowFocus = false;
            this.treeListColumn1.OptionsColumn.ReadOnly = true;
            // 
            // toolTipController1
            // 
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // frmTraceTableBrowser
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panelControl2);
            this.Controls.Add(this.pnlShowAllTable);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmTraceTableBrowser";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.chkShowAllTable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblTrace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DBTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SchemaTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpDatabase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpSchema.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSourceConn)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlShowAllTable)).EndInit();
            this.pnlShowAllTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstTraceTable)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.CheckEdit chkShowAllTable;
        private System.Data.DataSet dataSet1;
        private ZenmeMex.Common.DevExpressLookUpEdit lkpDatabase;
        private ZenmeMex.Common.DevExpressLookUpEdit lkpSchema;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.Label lblSchema;
        private System.Data.DataTable tblTrace;
        private System.Data.DataTable DBTable;
        private System.Data.DataColumn colDB;
        private System.Data.DataColumn colDB_Disp;
        private System.Data.DataTable SchemaTable;
        private System.Data.DataColumn colSchema;
        private System.Data.DataColumn colSchema_Disp;
        private System.Data.DataColumn colTraceName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblConnnection;
        private ucChooseConnection ucChooseConnectionSource;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.PanelControl pnlShowAllTable;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private ZenmeMex.Common.DevExpressTreeList lstTraceTable;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private System.Windows.Forms.PictureBox pictureBoxSourceConn;
        private DevExpress.Utils.ToolTipController toolTipController1;
    }
}
