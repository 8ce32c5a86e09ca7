namespace ZenmeMex.SQLSvr.SQLWorkload
{
    partial class ucCriteriaPlanCache
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucCriteriaPlanCache));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.picShowStatistics = new DevExpress.XtraEditors.PictureEdit();
            this.PopupStatistics = new ZenmeMex.Common.DevExpressPopupContainerControl(this.components);
            this.ucDBStatistics1 = new ucDBStatistics();
            this.lblSQLProfileDatabase = new DevExpress.XtraEditors.LabelControl();
            this.comboUser = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.comboSQLProfDatabase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.flowLayoutPanelAWR = new System.Windows.Forms.FlowLayoutPanel();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picShowStatistics.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PopupStatistics)).BeginInit();
            this.PopupStatistics.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSQLProfDatabase.Properties)).BeginInit();
            this.flowLayoutPanelAWR.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.panelControl1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblSQLProfileDatabase, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboUser, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl1, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.comboSQLProfDatabase, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(19, 3);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(19, 3, 3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(481, 30);
            this.tableLayoutPanel1.TabIndex = 63;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.picShowStatistics);
            this.panelControl1.Controls.Add(this.PopupStatistics);
            this.panelControl1.Location = new System.Drawing.Point(234, 3);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(22, 24);
            this.panelControl1.TabIndex = 65;
            // 
            // picShowStatistics
            // 
            this.picShowStatistics.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picShowStatistics.EditValue = resources.GetObject("picShowStatistics.EditValue");
            this.picShowStatistics.Location = new System.Drawing.Point(0, 0);
            this.picShowStatistics.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.picShowStatistics.Name = "picShowStatistics";
            this.picShowStatistics.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.picShowStatistics.Properties.Appearance.Options.UseBackColor = true;
            this.picShowStatistics.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.picShowStatistics.Size = new System.Drawing.Size(22, 24);
            this.picShowStatistics.TabIndex = 64;
            this.picShowStatistics.Visible = false;
            this.picShowStatistics.MouseLeave += new System.EventHandler(this.picShowStatistics_MouseLeave);
            this.picShowStatistics.MouseHover += new System.EventHandler(this.picShowStatistics_MouseHover);
            this.picShowStatistics.Click += new System.EventHandler(this.picShowStatistics_Click);
            // 
            // PopupStatistics
            // 
            this.PopupStatistics.CloseOnLostFocus = false;
            this.PopupStatistics.CloseOnOuterMouseClick = false;
            this.PopupStatistics.Controls.Add(this.ucDBStatistics1);
            this.PopupStatistics.CustomPopupFormButtonStyle = ZenmeMex.Common.PopupFormButtonStyle.OkCancelButton;
            this.PopupStatistics.Location = new System.Drawing.Point(13, 11);
            this.PopupStatistics.MinimumSize = new System.Drawing.Size(200, 120);
            this.PopupStatistics.Name = "PopupStatistics";
            this.PopupStatistics.OkButtonDisableWhenPopup = false;
            this.PopupStatistics.ShowPopupCloseButton = false;
            this.PopupStatistics.Size = new System.Drawing.Size(200, 120);
            this.PopupStatistics.TabIndex = 68;
            this.PopupStatistics.EmptyEditClosed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.PopupStatistics_EmptyEditClosed);
            // 
            // ucDBStatistics1
            // 
            this.ucDBStatistics1.AutoScroll = true;
            this.ucDBStatistics1.AutoScrollMargin = new System.Drawing.Size(250, 0);
            this.ucDBStatistics1.AutoScrollMinSize = new System.Drawing.Size(221, 201);
            this.ucDBStatistics1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDBStatistics1.Location = new System.Drawing.Point(0, 0);
            this.ucDBStatistics1.MinimumSize = new System.Drawing.Size(221, 201);
            this.ucDBStatistics1.Name = "ucDBStatistics1";
            this.ucDBStatistics1.Size = new System.Drawing.Size(221, 201);
            this.ucDBStatistics1.TabIndex = 0;
            // 
            // lblSQLProfileDatabase
            // 
            this.lblSQLProfileDatabase.Appearance.ForeColor = System.Drawing.Color.FromArgb(1, 1, 1);
            this.lblSQLProfileDatabase.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblSQLProfileDatabase.Location = new System.Drawing.Point(3, 3);
            this.lblSQLProfileDatabase.Name = "lblSQLProfileDatabase";
            this.lblSQLProfileDatabase.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.lblSQLProfileDatabase.Size = new System.Drawing.Size(50, 16);
            this.lblSQLProfileDatabase.TabIndex = 60;
            this.lblSQLProfileDatabase.Text = "Database:";
            // 
            // comboUser
            // 
            this.comboUser.EditValue = "<Please select>";
            this.comboUser.Location = new System.Drawing.Point(309, 3);
            this.comboUser.Name = "comboUser";
            this.comboUser.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboUser.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboUser.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboUser.Properties.Appearance.Options.UseBackColor = true;
            this.comboUser.Properties.Appearance.Options.UseFont = true;
            this.comboUser.Properties.Appearance.Options.UseForeColor = true;
            this.comboUser.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboUser.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboUser.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboUser.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboUser.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboUser.Properties.CycleOnDblClick = false;
            this.comboUser.Properties.NullText = "<Please select>";
            this.comboUser.Properties.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.comboUser.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboUser.Size = new System.Drawing.Size(169, 18);
            this.comboUser.TabIndex = 63;
            this.comboUser.Visible = false;
            this.comboUser.EditValueChanged += new System.EventHandler(this.comboUser_EditValueChanged);
            this.comboUser.MouseMove += new System.Windows.Forms.MouseEventHandler(this.comboSQLProfDatabase_MouseMove);
            this.comboUser.MouseLeave += new System.EventHandler(this.comboSQLProfDatabase_MouseLeave);
            this.comboUser.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboUser_QueryPopUp);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(262, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.labelControl1.Size = new System.Drawing.Size(41, 16);
            this.labelControl1.TabIndex = 62;
            this.labelControl1.Text = "Schema:";
            this.labelControl1.Visible = false;
            // 
            // comboSQLProfDatabase
            // 
            this.comboSQLProfDatabase.Cursor = System.Windows.Forms.Cursors.Hand;
            this.comboSQLProfDatabase.EditValue = "<Please select>";
            this.comboSQLProfDatabase.Location = new System.Drawing.Point(59, 3);
            this.comboSQLProfDatabase.Name = "comboSQLProfDatabase";
            this.comboSQLProfDatabase.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.comboSQLProfDatabase.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSQLProfDatabase.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.comboSQLProfDatabase.Properties.Appearance.Options.UseBackColor = true;
            this.comboSQLProfDatabase.Properties.Appearance.Options.UseFont = true;
            this.comboSQLProfDatabase.Properties.Appearance.Options.UseForeColor = true;
            this.comboSQLProfDatabase.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboSQLProfDatabase.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
            this.comboSQLProfDatabase.Properties.AppearanceDisabled.Options.UseFont = true;
            this.comboSQLProfDatabase.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.comboSQLProfDatabase.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.comboSQLProfDatabase.Properties.NullText = "<Please select>";
            this.comboSQLProfDatabase.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboSQLProfDatabase.Size = new System.Drawing.Size(169, 18);
            this.comboSQLProfDatabase.TabIndex = 61;
            this.comboSQLProfDatabase.EditValueChanged += new System.EventHandler(this.comboSQLProfDatabase_EditValueChanged_1);
            this.comboSQLProfDatabase.MouseMove += new System.Windows.Forms.MouseEventHandler(this.comboSQLProfDatabase_MouseMove);
            this.comboSQLProfDatabase.MouseLeave += new System.EventHandler(this.comboSQLProfDatabase_MouseLeave);
            this.comboSQLProfDatabase.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboSQLProfDatabase_QueryPopUp);
            // 
            // flowLayoutPanelAWR
            // 
            this.flowLayoutPanelAWR.AutoSize = true;
            this.flowLayoutPanelAWR.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanelAWR.Location = new System.Drawing.Point(2, 4);
            this.flowLayoutPanelAWR.Margin = new System.Windows.Forms.Padding(9, 0, 3, 0);
            this.flowLayoutPanelAWR.Name = "flowLayoutPanelAWR";
            this.flowLayoutPanelAWR.Size = new System.Drawing.Size(657, 36);
            this.flowLayoutPanelAWR.TabIndex = 64;
            // 
            // toolTipController1
            // 
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // ucCriteriaPlanCache
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.flowLayoutPanelAWR);
            this.Name = "ucCriteriaPlanCache";
            this.Padding = new System.Windows.Forms.Padding(6, 6, 0, 5);
            this.Size = new System.Drawing.Size(662, 45);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picShowStatistics.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PopupStatistics)).EndInit();
            this.PopupStatistics.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboSQLProfDatabase.Properties)).EndInit();
            this.flowLayoutPanelAWR.ResumeLayout(false);
            this.flowLayoutPanelAWR.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblSQLProfileDatabase;
        private DevExpress.XtraEditors.ComboBoxEdit comboUser;
        private DevExpress.XtraEditors.ComboBoxEdit comboSQLProfDatabase;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelAWR;
        private DevExpress.XtraEditors.PictureEdit picShowStatistics;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private ZenmeMex.Common.DevExpressPopupContainerControl PopupStatistics;
        private ucDBStatistics ucDBStatistics1;
    }
}
