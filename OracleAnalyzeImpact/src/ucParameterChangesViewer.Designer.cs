namespace ZenmeMex.Oracle.AnalyzeImpact
{
    partial class ucParameterChangesViewer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdParaChanged = new ZenmeMex.Common.DevExpressGridControl();
            this.grdViewParaChanged = new ZenmeMex.Common.DevExpressAdvBandedGridView();
            this.grdBandMain = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.grdColParaName = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.grdColIndentOfOriginal = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.grdColOriginal = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.grdColIndentOfSeparate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.grdColSeparate = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.grdColIndentOfChanged = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.grdColChanged = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.devExpressGridView1 = new ZenmeMex.Common.DevExpressGridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.pumParamChange = new DevExpress.XtraBars.PopupMenu();
            ((System.ComponentModel.ISupportInitialize)(this.grdParaChanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewParaChanged)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devExpressGridView1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pumParamChange)).BeginInit();
            this.SuspendLayout();
            // 
            // grdParaChanged
            // 
            this.grdParaChanged.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdParaChanged.Location = new System.Drawing.Point(6, 6);
            this.grdParaChanged.MainView = this.grdViewParaChanged;
            this.grdParaChanged.Name = "grdParaChanged";
            this.grdParaChanged.Size = new System.Drawing.Size(533, 359);
            this.grdParaChanged.TabIndex = 0;
            this.grdParaChanged.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewParaChanged,
            this.devExpressGridView1});
            // 
            // grdViewParaChanged
            // 
            this.grdViewParaChanged.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.grdBandMain});
            this.grdViewParaChanged.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grdViewParaChanged.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.grdColParaName,
            this.grdColIndentOfOriginal,
            this.grdColOriginal,
            this.grdColIndentOfSeparate,
            this.grdColSeparate,
            this.grdColIndentOfChanged,
            this.grdColChanged});
            this.grdViewParaChanged.EnableDrawFixedRowLine = false;
            this.grdViewParaChanged.GridControl = this.grdParaChanged;
            this.grdViewParaChanged.Name = "grdViewParaChanged";
            this.grdViewParaChanged.OptionsView.ColumnAutoWidth = true;
            this.grdViewParaChanged.OptionsView.ShowBands = false;
            this.grdViewParaChanged.OptionsView.ShowColumnHeaders = false;
            this.grdViewParaChanged.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            this.grdViewParaChanged.OptionsView.ShowIndicator = false;
            this.grdViewParaChanged.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.grdViewParaChanged.RowHeight = 16;
            this.grdViewParaChanged.RowSeparatorHeight = 3;
            this.grdViewParaChanged.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.grdViewParaChanged_CustomDrawCell);
            this.grdViewParaChanged.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.grdViewParaChanged_PopupMenuShowing);
            // 
            // grdBandMain
            // 
            this.grdBandMain.Caption = "grdBandMain";
            this.grdBandMain.Columns.Add(this.grdColParaName);
            this.grdBandMain.Columns.Add(this.grdColIndentOfOriginal);
            this.grdBandMain.Columns.Add(this.grdColOriginal);
            this.grdBandMain.Columns.Add(this.grdColIndentOfSeparate);
            this.grdBandMain.Columns.Add(this.grdColSeparate);
            this.grdBandMain.Columns.Add(this.grdColIndentOfChanged);
            this.grdBandMain.Columns.Add(this.grdColChanged);
            this.grdBandMain.MinWidth = 20;
            this.grdBandMain.Name = "grdBandMain";
            this.grdBandMain.Width = 543;
            // 
            // grdColParaName
            // 
            this.grdColParaName.Caption = "Parameter Name";
            this.grdColParaName.FieldName = "Name";
            this.grdColParaName.Name = "grdColParaName";
            this.grdColParaName.OptionsColumn.AllowEdit = false;
            this.grdColParaName.OptionsColumn.AllowFocus = false;
            this.grdColParaName.Visible = true;
            this.grdColParaName.Width = 543;
            // 
            // grdColIndentOfOriginal
            // 
            this.grdColIndentOfOriginal.Caption = "Indent Of Original";
            this.grdColIndentOfOriginal.MinWidth = 12;
            this.grdColIndentOfOriginal.Name = "grdColIndentOfOriginal";
            this.grdColIndentOfOriginal.OptionsColumn.AllowEdit = false;
            this.grdColIndentOfOriginal.OptionsColumn.AllowFocus = false;
            this.grdColIndentOfOriginal.OptionsColumn.FixedWidth = true;
            this.grdColIndentOfOriginal.RowIndex = 1;
            this.grdColIndentOfOriginal.Visible = true;
            this.grdColIndentOfOriginal.Width = 12;
            // 
            // grdColOriginal
            // 
            this.grdColOriginal.Caption = "Original Value";
            this.grdColOriginal.FieldName = "ValueOriginal";
            this.grdColOriginal.Name = "grdColOriginal";
            this.grdColOriginal.OptionsColumn.AllowEdit = false;
            this.grdColOriginal.OptionsColumn.AllowFocus = false;
            this.grdColOriginal.RowIndex = 1;
            this.grdColOriginal.Visible = true;
            this.grdColOriginal.Width = 531;
            // 
            // grdColIndentOfSeparate
            // 
            this.grdColIndentOfSeparate.Caption = "Indent Of Separate";
            this.grdColIndentOfSeparate.MinWidth = 18;
            this.grdColIndentOfSeparate.Name = "grdColIndentOfSeparate";
            this.grdColIndentOfSeparate.OptionsColumn.AllowEdit = false;
            this.grdColIndentOfSeparate.OptionsColumn.AllowFocus = false;
            this.grdColIndentOfSeparate.OptionsColumn.FixedWidth = true;
            this.grdColIndentOfSeparate.RowIndex = 2;
            this.grdColIndentOfSeparate.Visible = true;
            this.grdColIndentOfSeparate.Width = 18;
            // 
            // grdColSeparate
            // 
            this.grdColSeparate.Caption = "Separate";
            this.grdColSeparate.Name = "grdColSeparate";
            this.grdColSeparate.OptionsColumn.AllowEdit = false;
            this.grdColSeparate.OptionsColumn.AllowFocus = false;
            this.grdColSeparate.RowIndex = 2;
            this.grdColSeparate.Visible = true;
            this.grdColSeparate.Width = 525;
            // 
            // grdColIndentOfChanged
            // 
            this.grdColIndentOfChanged.Caption = "Indent Of Changed";
            this.grdColIndentOfChanged.MinWidth = 12;
            this.grdColIndentOfChanged.Name = "grdColIndentOfChanged";
            this.grdColIndentOfChanged.OptionsColumn.AllowEdit = false;
            this.grdColIndentOfChanged.OptionsColumn.AllowFocus = false;
            this.grdColIndentOfChanged.OptionsColumn.FixedWidth = true;
            this.grdColIndentOfChanged.RowIndex = 3;
            this.grdColIndentOfChanged.Visible = true;
            this.grdColIndentOfChanged.Width = 12;
            // 
            // grdColChanged
            // 
            this.grdColChanged.AppearanceCell.ForeColor = System.Drawing.Color.DodgerBlue;
            this.grdColChanged.AppearanceCell.Options.UseForeColor = true;
            this.grdColChanged.Caption = "Changed Value";
            this.grdColChanged.FieldName = "ValueChanged";
            this.grdColChanged.Name = "grdColChanged";
            this.grdColChanged.OptionsColumn.AllowEdit = false;
            this.grdColChanged.OptionsColumn.AllowFocus = false;
            this.grdColChanged.RowIndex = 3;
            this.grdColChanged.Visible = true;
            this.grdColChanged.Width = 531;
            // 
            // devExpressGridView1
            // 
            this.devExpressGridView1.GridControl = this.grdParaChanged;
            this.devExpressGridView1.Name = "devExpressGridView1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.White;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.grdParaChanged, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(545, 371);
            this.tableLayoutPanel1.TabIndex = 1;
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
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(545, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 371);
            this.barDockControlBottom.Size = new System.Drawing.Size(545, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 371);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(545, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 371);
            // 
            // pumParamChange
            // 
            this.pumParamChange.Manager = this.barManager1;
            this.pumParamChange.Name = "pumParamChange";
            // 
            // ucParameterChangesViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucParameterChangesViewer";
            this.Size = new System.Drawing.Size(545, 371);
            this.Load += new System.EventHandler(this.ucParameterChangesViewer_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdParaChanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewParaChanged)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devExpressGridView1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pumParamChange)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private ZenmeMex.Common.DevExpressGridControl grdParaChanged;
		private ZenmeMex.Common.DevExpressAdvBandedGridView grdViewParaChanged;
		private DevExpress.XtraGrid.Views.BandedGrid.GridBand grdBandMain;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn grdColParaName;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn grdColIndentOfOriginal;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn grdColOriginal;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn grdColIndentOfSeparate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn grdColSeparate;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn grdColIndentOfChanged;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn grdColChanged;
		private ZenmeMex.Common.DevExpressGridView devExpressGridView1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu pumParamChange;
    }
}
