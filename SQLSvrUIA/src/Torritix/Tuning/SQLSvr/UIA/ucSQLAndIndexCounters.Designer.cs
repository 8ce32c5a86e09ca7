namespace Torritix.Tuning.SQLSvr.UIA
{
    partial class ucSQLAndIndexCounters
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlForToolTip = new DevExpress.XtraEditors.PanelControl();
            this.popupContainerImproveSQLHints = new Torritix.Tuning.Common.DevExpressPopupContainerControl(this.components);
            this.pnlIndexRecommedHints = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
            this.lblIndexRecommendCount = new DevExpress.XtraEditors.LabelControl();
            this.lblSingleNonClusteredCount = new DevExpress.XtraEditors.LabelControl();
            this.lblCompositeNonClusteredCount = new DevExpress.XtraEditors.LabelControl();
            this.lblSingleClusteredCount = new DevExpress.XtraEditors.LabelControl();
            this.lblCompositeClusteredCount = new DevExpress.XtraEditors.LabelControl();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.pnlImprovedSQLHints = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblImprovedSQLText = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.lblImprovedSelect = new DevExpress.XtraEditors.LabelControl();
            this.lblImprovedInsert = new DevExpress.XtraEditors.LabelControl();
            this.lblImprovedMerge = new DevExpress.XtraEditors.LabelControl();
            this.lblImprovedSQL = new DevExpress.XtraEditors.LabelControl();
            this.lblImprovedDelete = new DevExpress.XtraEditors.LabelControl();
            this.lblImprovedUpdate = new DevExpress.XtraEditors.LabelControl();
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblAllSQLCount = new DevExpress.XtraEditors.LabelControl();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblNumIndex = new DevExpress.XtraEditors.LabelControl();
            this.lblNumSQL = new DevExpress.XtraEditors.LabelControl();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlForToolTip)).BeginInit();
            this.pnlForToolTip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerImproveSQLHints)).BeginInit();
            this.popupContainerImproveSQLHints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlIndexRecommedHints)).BeginInit();
            this.pnlIndexRecommedHints.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlImprovedSQLHints)).BeginInit();
            this.pnlImprovedSQLHints.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlForToolTip
            // 
            this.pnlForToolTip.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlForToolTip.Appearance.Options.UseBackColor = true;
            this.pnlForToolTip.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlForToolTip.Controls.Add(this.popupContainerImproveSQLHints);
            this.pnlForToolTip.Controls.Add(this.labelControl2);
            this.pnlForToolTip.Controls.Add(this.lblNumIndex);
            this.pnlForToolTip.Controls.Add(this.lblNumSQL);
            this.pnlForToolTip.Controls.Add(this.labelControl19);
            this.pnlForToolTip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlForToolTip.Location = new System.Drawing.Point(0, 0);
            this.pnlForToolTip.Name = "pnlForToolTip";
            this.pnlForToolTip.Size = new System.Drawing.Size(574, 195);
            this.pnlForToolTip.TabIndex = 25;
            // 
            // popupContainerImproveSQLHints
            // 
            this.popupContainerImproveSQLHints.Appearance.BackColor = System.Drawing.Color.FromArgb(230, 242, 255);
            this.popupContainerImproveSQLHints.Appearance.Options.UseBackColor = true;
            this.popupContainerImproveSQLHints.Controls.Add(this.pnlIndexRecommedHints);
            this.popupContainerImproveSQLHints.Controls.Add(this.pnlImprovedSQLHints);
            this.popupContainerImproveSQLHints.Location = new System.Drawing.Point(159, 6);
            this.popupContainerImproveSQLHints.Name = "popupContainerImproveSQLHints";
            this.popupContainerImproveSQLHints.Padding = new System.Windows.Forms.Padding(3, 3, 3, 3);
            this.popupContainerImproveSQLHints.PopupSizeable = false;
            this.popupContainerImproveSQLHints.ShowPopupCloseButton = false;
            this.popupContainerImproveSQLHints.Size = new System.Drawing.Size(245, 137);
            this.popupContainerImproveSQLHints.TabIndex = 27;
            // 
            // pnlIndexRecommedHints
            // 
            this.pnlIndexRecommedHints.Appearance.BackColor = System.Drawing.Color.FromArgb(230, 242, 255);
            this.pnlIndexRecommedHints.Appearance.Options.UseBackColor = true;
            this.pnlIndexRecommedHints.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlIndexRecommedHints.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlIndexRecommedHints.Controls.Add(this.tableLayoutPanel4);
            this.pnlIndexRecommedHints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlIndexRecommedHints.Location = new System.Drawing.Point(3, 3);
            this.pnlIndexRecommedHints.Name = "pnlIndexRecommedHints";
            this.pnlIndexRecommedHints.Size = new System.Drawing.Size(239, 131);
            this.pnlIndexRecommedHints.TabIndex = 28;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 153F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.labelControl21, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelControl22, 0, 2);
            this.tableLayoutPanel4.Controls.Add(this.labelControl23, 0, 3);
            this.tableLayoutPanel4.Controls.Add(this.labelControl24, 0, 4);
            this.tableLayoutPanel4.Controls.Add(this.lblIndexRecommendCount, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblSingleNonClusteredCount, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.lblCompositeNonClusteredCount, 1, 2);
            this.tableLayoutPanel4.Controls.Add(this.lblSingleClusteredCount, 1, 3);
            this.tableLayoutPanel4.Controls.Add(this.lblCompositeClusteredCount, 1, 4);
            this.tableLayoutPanel4.Controls.Add(this.labelControl20, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tableLayoutPanel4.RowCount = 5;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(239, 131);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // labelControl21
            // 
            this.labelControl21.Location = new System.Drawing.Point(3, 24);
            this.labelControl21.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(197, 13);
            this.labelControl21.TabIndex = 1;
            this.labelControl21.Text = "  Single-column NONCLUSTERED indexes:";
            // 
            // labelControl22
            // 
            this.labelControl22.Location = new System.Drawing.Point(3, 40);
            this.labelControl22.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(185, 13);
            this.labelControl22.TabIndex = 2;
            this.labelControl22.Text = "  Composite NONCLUSTERED indexes: ";
            // 
            // labelControl23
            // 
            this.labelControl23.Location = new System.Drawing.Point(3, 62);
            this.labelControl23.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Size = new System.Drawing.Size(175, 13);
            this.labelControl23.TabIndex = 3;
            this.labelControl23.Text = "  Single-column CLUSTERED indexes:";
            // 
            // labelControl24
            // 
            this.labelControl24.Location = new System.Drawing.Point(3, 78);
            this.labelControl24.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.labelControl24.Name = "labelControl24";
            this.labelControl24.Size = new System.Drawing.Size(163, 13);
            this.labelControl24.TabIndex = 4;
            this.labelControl24.Text = "  Composite CLUSTERED indexes: ";
            // 
            // lblIndexRecommendCount
            // 
            this.lblIndexRecommendCount.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblIndexRecommendCount.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblIndexRecommendCount.Location = new System.Drawing.Point(206, 4);
            this.lblIndexRecommendCount.Name = "lblIndexRecommendCount";
            this.lblIndexRecommendCount.Size = new System.Drawing.Size(30, 13);
            this.lblIndexRecommendCount.TabIndex = 5;
            this.lblIndexRecommendCount.Text = "10000";
            // 
            // lblSingleNonClusteredCount
            // 
            this.lblSingleNonClusteredCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSingleNonClusteredCount.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblSingleNonClusteredCount.Location = new System.Drawing.Point(206, 24);
            this.lblSingleNonClusteredCount.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblSingleNonClusteredCount.Name = "lblSingleNonClusteredCount";
            this.lblSingleNonClusteredCount.Size = new System.Drawing.Size(30, 13);
            this.lblSingleNonClusteredCount.TabIndex = 6;
            this.lblSingleNonClusteredCount.Text = "10000";
            // 
            // lblCompositeNonClusteredCount
            // 
            this.lblCompositeNonClusteredCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCompositeNonClusteredCount.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblCompositeNonClusteredCount.Location = new System.Drawing.Point(206, 40);
            this.lblCompositeNonClusteredCount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblCompositeNonClusteredCount.Name = "lblCompositeNonClusteredCount";
            this.lblCompositeNonClusteredCount.Size = new System.Drawing.Size(30, 13);
            this.lblCompositeNonClusteredCount.TabIndex = 7;
            this.lblCompositeNonClusteredCount.Text = "10000";
            // 
            // lblSingleClusteredCount
            // 
            this.lblSingleClusteredCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSingleClusteredCount.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblSingleClusteredCount.Location = new System.Drawing.Point(206, 62);
            this.lblSingleClusteredCount.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.lblSingleClusteredCount.Name = "lblSingleClusteredCount";
            this.lblSingleClusteredCount.Size = new System.Drawing.Size(30, 13);
            this.lblSingleClusteredCount.TabIndex = 8;
            this.lblSingleClusteredCount.Text = "10000";
            // 
            // lblCompositeClusteredCount
            // 
            this.lblCompositeClusteredCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCompositeClusteredCount.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblCompositeClusteredCount.Location = new System.Drawing.Point(206, 78);
            this.lblCompositeClusteredCount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblCompositeClusteredCount.Name = "lblCompositeClusteredCount";
            this.lblCompositeClusteredCount.Size = new System.Drawing.Size(30, 13);
            this.lblCompositeClusteredCount.TabIndex = 9;
            this.lblCompositeClusteredCount.Text = "10000";
            // 
            // labelControl20
            // 
            this.labelControl20.Location = new System.Drawing.Point(3, 3);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(122, 13);
            this.labelControl20.TabIndex = 0;
            this.labelControl20.Text = "Indexes recommended:   ";
            // 
            // pnlImprovedSQLHints
            // 
            this.pnlImprovedSQLHints.Appearance.BackColor = System.Drawing.Color.FromArgb(230, 242, 255);
            this.pnlImprovedSQLHints.Appearance.Options.UseBackColor = true;
            this.pnlImprovedSQLHints.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlImprovedSQLHints.Controls.Add(this.tableLayoutPanel3);
            this.pnlImprovedSQLHints.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlImprovedSQLHints.Location = new System.Drawing.Point(3, 3);
            this.pnlImprovedSQLHints.Name = "pnlImprovedSQLHints";
            this.pnlImprovedSQLHints.Size = new System.Drawing.Size(239, 131);
            this.pnlImprovedSQLHints.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.lblImprovedSQLText, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelControl1, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelControl7, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.labelControl9, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.labelControl10, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.labelControl11, 1, 5);
            this.tableLayoutPanel3.Controls.Add(this.lblImprovedSelect, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblImprovedInsert, 2, 2);
            this.tableLayoutPanel3.Controls.Add(this.lblImprovedMerge, 2, 5);
            this.tableLayoutPanel3.Controls.Add(this.lblImprovedSQL, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblImprovedDelete, 2, 4);
            this.tableLayoutPanel3.Controls.Add(this.lblImprovedUpdate, 2, 3);
            this.tableLayoutPanel3.Controls.Add(this.flowLayoutPanel3, 2, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 6;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(239, 131);
            this.tableLayoutPanel3.TabIndex = 0;
            // 
            // lblImprovedSQLText
            // 
            this.lblImprovedSQLText.Location = new System.Drawing.Point(15, 3);
            this.lblImprovedSQLText.Name = "lblImprovedSQLText";
            this.lblImprovedSQLText.Size = new System.Drawing.Size(98, 13);
            this.lblImprovedSQLText.TabIndex = 1;
            this.lblImprovedSQLText.Text = "SQL improved out of";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(15, 24);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(92, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = " Improved SELECT:";
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(15, 40);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(92, 13);
            this.labelControl7.TabIndex = 4;
            this.labelControl7.Text = " Improved INSERT:";
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(15, 56);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(95, 13);
            this.labelControl9.TabIndex = 5;
            this.labelControl9.Text = " Improved UPDATE:";
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(15, 72);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(98, 13);
            this.labelControl10.TabIndex = 6;
            this.labelControl10.Text = " Improved DELETE:  ";
            // 
            // labelControl11
            // 
            this.labelControl11.Location = new System.Drawing.Point(15, 88);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(90, 13);
            this.labelControl11.TabIndex = 7;
            this.labelControl11.Text = " Improved MERGE:";
            // 
            // lblImprovedSelect
            // 
            this.lblImprovedSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblImprovedSelect.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblImprovedSelect.Location = new System.Drawing.Point(206, 24);
            this.lblImprovedSelect.Name = "lblImprovedSelect";
            this.lblImprovedSelect.Size = new System.Drawing.Size(30, 13);
            this.lblImprovedSelect.TabIndex = 8;
            this.lblImprovedSelect.Text = "10000";
            // 
            // lblImprovedInsert
            // 
            this.lblImprovedInsert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblImprovedInsert.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblImprovedInsert.Location = new System.Drawing.Point(230, 40);
            this.lblImprovedInsert.Name = "lblImprovedInsert";
            this.lblImprovedInsert.Size = new System.Drawing.Size(6, 13);
            this.lblImprovedInsert.TabIndex = 9;
            this.lblImprovedInsert.Text = "0";
            // 
            // lblImprovedMerge
            // 
            this.lblImprovedMerge.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblImprovedMerge.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblImprovedMerge.Location = new System.Drawing.Point(230, 88);
            this.lblImprovedMerge.Name = "lblImprovedMerge";
            this.lblImprovedMerge.Size = new System.Drawing.Size(6, 13);
            this.lblImprovedMerge.TabIndex = 12;
            this.lblImprovedMerge.Text = "0";
            // 
            // lblImprovedSQL
            // 
            this.lblImprovedSQL.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblImprovedSQL.Location = new System.Drawing.Point(3, 3);
            this.lblImprovedSQL.Name = "lblImprovedSQL";
            this.lblImprovedSQL.Size = new System.Drawing.Size(6, 13);
            this.lblImprovedSQL.TabIndex = 0;
            this.lblImprovedSQL.Text = "0";
            // 
            // lblImprovedDelete
            // 
            this.lblImprovedDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblImprovedDelete.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblImprovedDelete.Location = new System.Drawing.Point(230, 72);
            this.lblImprovedDelete.Name = "lblImprovedDelete";
            this.lblImprovedDelete.Size = new System.Drawing.Size(6, 13);
            this.lblImprovedDelete.TabIndex = 11;
            this.lblImprovedDelete.Text = "0";
            // 
            // lblImprovedUpdate
            // 
            this.lblImprovedUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblImprovedUpdate.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblImprovedUpdate.Location = new System.Drawing.Point(230, 56);
            this.lblImprovedUpdate.Name = "lblImprovedUpdate";
            this.lblImprovedUpdate.Size = new System.Drawing.Size(6, 13);
            this.lblImprovedUpdate.TabIndex = 10;
            this.lblImprovedUpdate.Text = "0";
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Controls.Add(this.lblAllSQLCount);
            this.flowLayoutPanel3.Controls.Add(this.labelControl25);
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(116, 0);
            this.flowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(123, 21);
            this.flowLayoutPanel3.TabIndex = 13;
            // 
            // lblAllSQLCount
            // 
            this.lblAllSQLCount.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblAllSQLCount.Location = new System.Drawing.Point(3, 3);
            this.lblAllSQLCount.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.lblAllSQLCount.Name = "lblAllSQLCount";
            this.lblAllSQLCount.Size = new System.Drawing.Size(6, 13);
            this.lblAllSQLCount.TabIndex = 14;
            this.lblAllSQLCount.Text = "0";
            // 
            // labelControl25
            // 
            this.labelControl25.Location = new System.Drawing.Point(12, 3);
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Size = new System.Drawing.Size(4, 13);
            this.labelControl25.TabIndex = 15;
            this.labelControl25.Text = ":";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            this.labelControl2.Location = new System.Drawing.Point(7, 24);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(70, 13);
            this.labelControl2.TabIndex = 20;
            this.labelControl2.Text = "SQL improved:";
            this.labelControl2.MouseLeave += new System.EventHandler(this.SQLCounters_MouseLeave);
            this.labelControl2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SQLCounters_MouseMove_SQL);
            // 
            // lblNumIndex
            // 
            this.lblNumIndex.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumIndex.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblNumIndex.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblNumIndex.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblNumIndex.Location = new System.Drawing.Point(132, 5);
            this.lblNumIndex.Name = "lblNumIndex";
            this.lblNumIndex.Size = new System.Drawing.Size(147, 13);
            this.lblNumIndex.TabIndex = 23;
            this.lblNumIndex.Text = "0";
            this.lblNumIndex.MouseLeave += new System.EventHandler(this.SQLCounters_MouseLeave);
            this.lblNumIndex.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SQLCounters_MouseMove_Index);
            // 
            // lblNumSQL
            // 
            this.lblNumSQL.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNumSQL.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblNumSQL.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblNumSQL.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblNumSQL.Location = new System.Drawing.Point(132, 24);
            this.lblNumSQL.Name = "lblNumSQL";
            this.lblNumSQL.Size = new System.Drawing.Size(147, 13);
            this.lblNumSQL.TabIndex = 21;
            this.lblNumSQL.Text = "0";
            this.lblNumSQL.MouseLeave += new System.EventHandler(this.SQLCounters_MouseLeave);
            this.lblNumSQL.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SQLCounters_MouseMove_SQL);
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl19.Appearance.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            this.labelControl19.Location = new System.Drawing.Point(7, 5);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(113, 13);
            this.labelControl19.TabIndex = 22;
            this.labelControl19.Text = "Indexes recommended:";
            this.labelControl19.MouseLeave += new System.EventHandler(this.SQLCounters_MouseLeave);
            this.labelControl19.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SQLCounters_MouseMove_Index);
            // 
            // ucSQLAndIndexCounters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlForToolTip);
            this.Name = "ucSQLAndIndexCounters";
            this.Size = new System.Drawing.Size(574, 195);
            this.MouseLeave += new System.EventHandler(this.SQLCounters_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.pnlForToolTip)).EndInit();
            this.pnlForToolTip.ResumeLayout(false);
            this.pnlForToolTip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerImproveSQLHints)).EndInit();
            this.popupContainerImproveSQLHints.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlIndexRecommedHints)).EndInit();
            this.pnlIndexRecommedHints.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlImprovedSQLHints)).EndInit();
            this.pnlImprovedSQLHints.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.flowLayoutPanel3.ResumeLayout(false);
            this.flowLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl pnlForToolTip;
        private Torritix.Tuning.Common.DevExpressPopupContainerControl popupContainerImproveSQLHints;
        private DevExpress.XtraEditors.PanelControl pnlIndexRecommedHints;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.LabelControl lblIndexRecommendCount;
        private DevExpress.XtraEditors.LabelControl lblSingleNonClusteredCount;
        private DevExpress.XtraEditors.LabelControl lblCompositeNonClusteredCount;
        private DevExpress.XtraEditors.LabelControl lblSingleClusteredCount;
        private DevExpress.XtraEditors.LabelControl lblCompositeClusteredCount;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.PanelControl pnlImprovedSQLHints;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl lblImprovedSQLText;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl lblImprovedSelect;
        private DevExpress.XtraEditors.LabelControl lblImprovedInsert;
        private DevExpress.XtraEditors.LabelControl lblImprovedMerge;
        private DevExpress.XtraEditors.LabelControl lblImprovedSQL;
        private DevExpress.XtraEditors.LabelControl lblImprovedDelete;
        private DevExpress.XtraEditors.LabelControl lblImprovedUpdate;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl lblAllSQLCount;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl lblNumIndex;
        private DevExpress.XtraEditors.LabelControl lblNumSQL;
        private DevExpress.XtraEditors.LabelControl labelControl19;
    }
}
