namespace ZenmeMex.Oracle.AnalyzeImpact
{
    partial class ucAIMMainMidUI
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.HelpProvider hlpAIMMainMidUI;
        private DevExpress.XtraEditors.PanelControl pnlMainMid;
        private ucAIMHomeMidUI ucAIMDesc;
        private ucAIMChooseSource ucAIMChooseSourcePage;
        private ucAIMSetTabHeadMidUI ucAIMSessionTab;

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
            this.pnlMainMid = new DevExpress.XtraEditors.PanelControl();
            this.ucAIMChooseSourcePage = new ucAIMChooseSource();
            this.ucAIMSessionTab = new ucAIMSetTabHeadMidUI();
            this.ucAIMDesc = new ucAIMHomeMidUI();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMainMid)).BeginInit();
            this.pnlMainMid.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMainMid
            // 
            this.pnlMainMid.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlMainMid.Appearance.Options.UseBackColor = true;
            this.pnlMainMid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMainMid.Controls.Add(this.ucAIMChooseSourcePage);
            this.pnlMainMid.Controls.Add(this.ucAIMSessionTab);
            this.pnlMainMid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMainMid.Location = new System.Drawing.Point(0, 0);
            this.pnlMainMid.Name = "pnlMainMid";
            this.pnlMainMid.Size = new System.Drawing.Size(1004, 644);
            this.pnlMainMid.TabIndex = 1;
            // 
            // ucAIMChooseSourcePage
            // 
            this.ucAIMChooseSourcePage.Appearance.BackColor = System.Drawing.Color.White;
            this.ucAIMChooseSourcePage.Appearance.BackColor2 = System.Drawing.Color.FromArgb(229, 236, 255);
            this.ucAIMChooseSourcePage.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.ucAIMChooseSourcePage.Appearance.Options.UseBackColor = true;
            this.ucAIMChooseSourcePage.AutoScroll = true;
            this.ucAIMChooseSourcePage.AutoScrollMinSize = new System.Drawing.Size(740, 0);
            this.ucAIMChooseSourcePage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucAIMChooseSourcePage.Location = new System.Drawing.Point(0, 24);
            this.ucAIMChooseSourcePage.Margin = new System.Windows.Forms.Padding(0);
            this.ucAIMChooseSourcePage.Name = "ucAIMChooseSourcePage";
            this.ucAIMChooseSourcePage.Size = new System.Drawing.Size(1004, 620);
            this.ucAIMChooseSourcePage.TabIndex = 3;
            // 
            // ucAIMSessionTab
            // 
            this.ucAIMSessionTab.Appearance.BackColor = System.Drawing.Color.FromArgb(126, 163, 218);
            this.ucAIMSessionTab.Appearance.Options.UseBackColor = true;
            this.ucAIMSessionTab.AutoSize = true;
            this.ucAIMSessionTab.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ucAIMSessionTab.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucAIMSessionTab.Location = new System.Drawing.Point(0, 0);
            this.ucAIMSessionTab.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.ucAIMSessionTab.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucAIMSessionTab.Margin = new System.Windows.Forms.Padding(0);
            this.ucAIMSessionTab.Name = "ucAIMSessionTab";
            this.ucAIMSessionTab.Size = new System.Drawing.Size(1004, 24);
            this.ucAIMSessionTab.TabIndex = 2;
            // 
            // ucAIMDesc
            // 
            this.ucAIMDesc.Appearance.BackColor = System.Drawing.Color.FromArgb(185, 210, 241);
            this.ucAIMDesc.Appearance.Options.UseBackColor = true;
            this.ucAIMDesc.AutoScroll = true;
            this.ucAIMDesc.AutoScrollMinSize = new System.Drawing.Size(801, 644);
            this.ucAIMDesc.AutoSize = true;
            this.ucAIMDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucAIMDesc.Location = new System.Drawing.Point(0, 0);
            this.ucAIMDesc.Name = "ucAIMDesc";
            this.ucAIMDesc.Size = new System.Drawing.Size(1004, 644);
            this.ucAIMDesc.TabIndex = 0;
            this.ucAIMDesc.TabStop = false;
            // 
            // ucAIMMainMidUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.Controls.Add(this.pnlMainMid);
            this.Controls.Add(this.ucAIMDesc);
            this.Name = "ucAIMMainMidUI";
            this.Size = new System.Drawing.Size(1004, 644);
            this.Load += new System.EventHandler(this.ucAIMMainMidUI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlMainMid)).EndInit();
            this.pnlMainMid.ResumeLayout(false);
            this.pnlMainMid.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
