namespace ZenmeMex.Preferences
{
    partial class frmUserExperience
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUserExperience));
            this.lnkHelp = new ZenmeMex.Common.DevExpressHyperLinkEdit();
            this.helpUserExperienceFeedback = new System.Windows.Forms.HelpProvider();
            this.chkNo = new DevExpress.XtraEditors.CheckEdit();
            this.rchDesc = new ZenmeMex.Common.DevExpressRichTextEdit();
            this.chkYes = new DevExpress.XtraEditors.CheckEdit();
            this.lnkPrivacyPolicy = new ZenmeMex.Common.DevExpressHyperLinkEdit();
            this.lblHelpImprove = new DevExpress.XtraEditors.LabelControl();
            this.baseTableLayoutPanel1 = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.lnkHelp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkPrivacyPolicy.Properties)).BeginInit();
            this.baseTableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lnkHelp
            // 
            resources.ApplyResources(this.lnkHelp, "lnkHelp");
            this.lnkHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkHelp.FontLineStyle = ZenmeMex.Common.TFontLineStyle.AutoUnderline;
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lnkHelp.Properties.Appearance.BackColor")));
            this.lnkHelp.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lnkHelp.Properties.Appearance.Font")));
            this.lnkHelp.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lnkHelp.Properties.Appearance.ForeColor")));
            this.lnkHelp.Properties.Appearance.Options.UseBackColor = true;
            this.lnkHelp.Properties.Appearance.Options.UseFont = true;
            this.lnkHelp.Properties.Appearance.Options.UseForeColor = true;
            this.lnkHelp.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkHelp.Properties.Caption = resources.GetString("lnkHelp.Properties.Caption");
            this.lnkHelp.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.helpUserExperienceFeedback.SetShowHelp(this.lnkHelp, ((bool)(resources.GetObject("lnkHelp.ShowHelp"))));
            this.lnkHelp.UseParentColorIfTransparent = true;
            this.lnkHelp.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lnkHelp_OpenLink);
            // 
            // chkNo
            // 
            resources.ApplyResources(this.chkNo, "chkNo");
            this.chkNo.Name = "chkNo";
            this.chkNo.Properties.Appearance.Options.UseFont = true;
            this.chkNo.Properties.Caption = resources.GetString("chkNo.Properties.Caption");
            this.chkNo.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Radio | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined)));
            this.chkNo.Properties.RadioGroupIndex = 1;
            this.helpUserExperienceFeedback.SetShowHelp(this.chkNo, ((bool)(resources.GetObject("chkNo.ShowHelp"))));
            this.chkNo.TabStop = false;
            this.chkNo.CheckedChanged += new System.EventHandler(this.chkNo_CheckedChanged);
            // 
            // rchDesc
            // 
            resources.ApplyResources(this.rchDesc, "rchDesc");
            this.rchDesc.AutoSizeMode = ZenmeMex.Common.RichEditAutoSizeMode.Vertical;
            this.rchDesc.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rchDesc.LinkFontSize = 17;
            this.rchDesc.Name = "rchDesc";
            this.rchDesc.ReadOnly = true;
            this.rchDesc.RowHeightMargin = 8;
            this.helpUserExperienceFeedback.SetShowHelp(this.rchDesc, ((bool)(resources.GetObject("rchDesc.ShowHelp"))));
            this.rchDesc.Transparent = true;
            this.rchDesc.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rchDesc_LinkClicked);
            // 
            // chkYes
            // 
            resources.ApplyResources(this.chkYes, "chkYes");
            this.chkYes.Name = "chkYes";
            this.chkYes.Properties.Appearance.Options.UseFont = true;
            this.chkYes.Properties.Caption = resources.GetString("chkYes.Properties.Caption");
            this.chkYes.Properties.CheckStyle = ((DevExpress.XtraEditors.Controls.CheckStyles)((DevExpress.XtraEditors.Controls.CheckStyles.Radio | DevExpress.XtraEditors.Controls.CheckStyles.UserDefined)));
            this.chkYes.Properties.RadioGroupIndex = 1;
            this.helpUserExperienceFeedback.SetShowHelp(this.chkYes, ((bool)(resources.GetObject("chkYes.ShowHelp"))));
            this.chkYes.TabStop = false;
            this.chkYes.CheckedChanged += new System.EventHandler(this.chkYes_CheckedChanged);
            // 
            // lnkPrivacyPolicy
            // 
            resources.ApplyResources(this.lnkPrivacyPolicy, "lnkPrivacyPolicy");
            this.lnkPrivacyPolicy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkPrivacyPolicy.FontLineStyle = ZenmeMex.Common.TFontLineStyle.AutoUnderline;
            this.lnkPrivacyPolicy.Name = "lnkPrivacyPolicy";
            this.lnkPrivacyPolicy.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lnkPrivacyPolicy.Properties.Appearance.BackColor")));
            this.lnkPrivacyPolicy.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lnkPrivacyPolicy.Properties.Appearance.Font")));
            this.lnkPrivacyPolicy.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lnkPrivacyPolicy.Properties.Appearance.ForeColor")));
            this.lnkPrivacyPolicy.Properties.Appearance.Options.UseBackColor = true;
            this.lnkPrivacyPolicy.Properties.Appearance.Options.UseFont = true;
            this.lnkPrivacyPolicy.Properties.Appearance.Options.UseForeColor = true;
            this.lnkPrivacyPolicy.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkPrivacyPolicy.Properties.Caption = resources.GetString("lnkPrivacyPolicy.Properties.Caption");
            this.lnkPrivacyPolicy.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.helpUserExperienceFeedback.SetShowHelp(this.lnkPrivacyPolicy, ((bool)(resources.GetObject("lnkPrivacyPolicy.ShowHelp"))));
            this.lnkPrivacyPolicy.UseParentColorIfTransparent = true;
            this.lnkPrivacyPolicy.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lnkPrivacyPolicy_OpenLink);
            // 
            // lblHelpImprove
            // 
            this.lblHelpImprove.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblHelpImprove.Appearance.Font")));
            resources.ApplyResources(this.lblHelpImprove, "lblHelpImprove");
            this.lblHelpImprove.Name = "lblHelpImprove";
            this.helpUserExperienceFeedback.SetShowHelp(this.lblHelpImprove, ((bool)(resources.GetObject("lblHelpImprove.ShowHelp"))));
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.lblHelpImprove, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.lnkPrivacyPolicy, 0, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.chkYes, 0, 3);
            this.baseTableLayoutPanel1.Controls.Add(this.rchDesc, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.chkNo, 0, 4);
            this.baseTableLayoutPanel1.Controls.Add(this.panel1, 0, 5);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            this.helpUserExperienceFeedback.SetShowHelp(this.baseTableLayoutPanel1, ((bool)(resources.GetObject("baseTableLayoutPanel1.ShowHelp"))));
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Name = "panel1";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.helpUserExperienceFeedback.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmUserExperience
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.baseTableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUserExperience";
            this.helpUserExperienceFeedback.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmUserExperience_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmUserExperience_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.lnkHelp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkYes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lnkPrivacyPolicy.Properties)).EndInit();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Common.DevExpressHyperLinkEdit lnkHelp;
        private System.Windows.Forms.HelpProvider helpUserExperienceFeedback;
        private DevExpress.XtraEditors.CheckEdit chkNo;
        private Common.DevExpressRichTextEdit rchDesc;
        private DevExpress.XtraEditors.CheckEdit chkYes;
        private Common.DevExpressHyperLinkEdit lnkPrivacyPolicy;
        private DevExpress.XtraEditors.LabelControl lblHelpImprove;
        private Common.BaseTableLayoutPanel baseTableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private DevExpress.XtraEditors.SimpleButton btnOK;
    }
}
