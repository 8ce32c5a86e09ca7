namespace ZenmeMex.SQLWorkload
{
  partial class ucSQLCollectInfo
  {
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSQLCollectInfo));
      this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
      this.tableLayoutStatementType = new System.Windows.Forms.TableLayoutPanel();
      this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
      this.lblConnectionAndUser = new DevExpress.XtraEditors.LabelControl();
      this.rchEdtSQLCount = new ZenmeMex.Common.DevExpressRichTextEdit();
      this.toolTipController1 = new DevExpress.Utils.ToolTipController();
      this.pnlStatementType = new DevExpress.XtraEditors.PanelControl();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.hypSource = new ZenmeMex.Common.DevExpressHyperLinkEdit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlStatementType)).BeginInit();
      this.pnlStatementType.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hypSource.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // labelControl14
      // 
      this.labelControl14.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("labelControl14.Appearance.Font")));
      this.labelControl14.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl14.Appearance.ForeColor")));
      resources.ApplyResources(this.labelControl14, "labelControl14");
      this.tableLayoutPanel1.SetColumnSpan(this.labelControl14, 2);
      this.labelControl14.Name = "labelControl14";
      // 
      // tableLayoutStatementType
      // 
      resources.ApplyResources(this.tableLayoutStatementType, "tableLayoutStatementType");
      this.tableLayoutStatementType.Name = "tableLayoutStatementType";
      // 
      // labelControl13
      // 
      resources.ApplyResources(this.labelControl13, "labelControl13");
      this.labelControl13.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl13.Appearance.ForeColor")));
      this.labelControl13.Name = "labelControl13";
      // 
      // lblConnectionAndUser
      // 
      this.lblConnectionAndUser.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblConnectionAndUser.Appearance.BackColor")));
      this.lblConnectionAndUser.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblConnectionAndUser.Appearance.ForeColor")));
      resources.ApplyResources(this.lblConnectionAndUser, "lblConnectionAndUser");
      this.tableLayoutPanel1.SetColumnSpan(this.lblConnectionAndUser, 2);
      this.lblConnectionAndUser.Name = "lblConnectionAndUser";
      // 
      // rchEdtSQLCount
      // 
      resources.ApplyResources(this.rchEdtSQLCount, "rchEdtSQLCount");
      this.rchEdtSQLCount.BackColor = System.Drawing.Color.White;
      this.rchEdtSQLCount.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.tableLayoutPanel1.SetColumnSpan(this.rchEdtSQLCount, 2);
      this.rchEdtSQLCount.Cursor = System.Windows.Forms.Cursors.Default;
      this.rchEdtSQLCount.LinkFontSize = 17;
      this.rchEdtSQLCount.Name = "rchEdtSQLCount";
      this.rchEdtSQLCount.ReadOnly = true;
      this.rchEdtSQLCount.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rchEdtSQLCount_LinkClicked);
      this.rchEdtSQLCount.MouseLeave += new System.EventHandler(this.rchEdtSQLCount_MouseLeave);
      this.rchEdtSQLCount.MouseHover += new System.EventHandler(this.rchEdtSQLCount_MouseHover);
      // 
      // toolTipController1
      // 
      this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      // 
      // pnlStatementType
      // 
      resources.ApplyResources(this.pnlStatementType, "pnlStatementType");
      this.pnlStatementType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.tableLayoutPanel1.SetColumnSpan(this.pnlStatementType, 2);
      this.pnlStatementType.Controls.Add(this.tableLayoutStatementType);
      this.pnlStatementType.Name = "pnlStatementType";
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.labelControl14, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.rchEdtSQLCount, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.hypSource, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.pnlStatementType, 0, 4);
      this.tableLayoutPanel1.Controls.Add(this.labelControl13, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.lblConnectionAndUser, 0, 2);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // hypSource
      // 
      resources.ApplyResources(this.hypSource, "hypSource");
      this.hypSource.Cursor = System.Windows.Forms.Cursors.Hand;
      this.hypSource.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
      this.hypSource.Name = "hypSource";
      this.hypSource.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("hypSource.Properties.Appearance.Font")));
      this.hypSource.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hypSource.Properties.Appearance.ForeColor")));
      this.hypSource.Properties.Appearance.Options.UseFont = true;
      this.hypSource.Properties.Appearance.Options.UseForeColor = true;
      this.hypSource.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.hypSource.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
      this.hypSource.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypCollectCriteria_OpenLink);
      // 
      // ucSQLCollectInfo
      // 
      this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSQLCollectInfo.Appearance.BackColor")));
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.MinimumSize = new System.Drawing.Size(202, 111);
      this.Name = "ucSQLCollectInfo";
      ((System.ComponentModel.ISupportInitialize)(this.pnlStatementType)).EndInit();
      this.pnlStatementType.ResumeLayout(false);
      this.pnlStatementType.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.hypSource.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private DevExpress.XtraEditors.LabelControl labelControl14;
    private System.Windows.Forms.TableLayoutPanel tableLayoutStatementType;
    private DevExpress.XtraEditors.LabelControl labelControl13;
    private DevExpress.XtraEditors.LabelControl lblConnectionAndUser;
    private ZenmeMex.Common.DevExpressRichTextEdit rchEdtSQLCount;
    private DevExpress.Utils.ToolTipController toolTipController1;
    private DevExpress.XtraEditors.PanelControl pnlStatementType;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private ZenmeMex.Common.DevExpressHyperLinkEdit hypSource;
  }
}
