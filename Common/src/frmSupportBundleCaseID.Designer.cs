namespace ZenmeMex.Common
{
    partial class frmSupportBundleCaseID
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSupportBundleCaseID));
            this.btnEmail = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.btnCancel = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEdit1 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.hyperLinkEdit2 = new DevExpress.XtraEditors.HyperLinkEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.textEditCase = new DevExpress.XtraEditors.TextEdit();
            this.textEditSR = new DevExpress.XtraEditors.TextEdit();
            this.baseTableLayoutPanel1 = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.chkCaseID = new DevExpress.XtraEditors.CheckEdit();
            this.chkSRID = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCase.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSR.Properties)).BeginInit();
            this.baseTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCaseID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSRID.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnEmail
            // 
            resources.ApplyResources(this.btnEmail, "btnEmail");
            this.btnEmail.AutosizeGroupID = "frmSupportBundleCaseID";
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Click += new System.EventHandler(this.btnEmail_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.AutosizeGroupID = "frmSupportBundleCaseID";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.baseTableLayoutPanel1.SetColumnSpan(this.labelControl1, 4);
            this.labelControl1.Name = "labelControl1";
            // 
            // hyperLinkEdit1
            // 
            resources.ApplyResources(this.hyperLinkEdit1, "hyperLinkEdit1");
            this.baseTableLayoutPanel1.SetColumnSpan(this.hyperLinkEdit1, 4);
            this.hyperLinkEdit1.Name = "hyperLinkEdit1";
            this.hyperLinkEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit1.Properties.Appearance.BackColor")));
            this.hyperLinkEdit1.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit1.Properties.Appearance.ForeColor")));
            this.hyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit1.Properties.Appearance.Options.UseForeColor = true;
            this.hyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit1.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.baseTableLayoutPanel1.SetColumnSpan(this.labelControl2, 4);
            this.labelControl2.Name = "labelControl2";
            // 
            // hyperLinkEdit2
            // 
            resources.ApplyResources(this.hyperLinkEdit2, "hyperLinkEdit2");
            this.baseTableLayoutPanel1.SetColumnSpan(this.hyperLinkEdit2, 4);
            this.hyperLinkEdit2.Name = "hyperLinkEdit2";
            this.hyperLinkEdit2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit2.Properties.Appearance.BackColor")));
            this.hyperLinkEdit2.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("hyperLinkEdit2.Properties.Appearance.ForeColor")));
            this.hyperLinkEdit2.Properties.Appearance.Options.UseBackColor = true;
            this.hyperLinkEdit2.Properties.Appearance.Options.UseForeColor = true;
            this.hyperLinkEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hyperLinkEdit2.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.baseTableLayoutPanel1.SetColumnSpan(this.labelControl3, 4);
            this.labelControl3.Name = "labelControl3";
            // 
            // labelControl4
            // 
            resources.ApplyResources(this.labelControl4, "labelControl4");
            this.labelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.baseTableLayoutPanel1.SetColumnSpan(this.labelControl4, 4);
            this.labelControl4.Name = "labelControl4";
            // 
            // textEditCase
            // 
            resources.ApplyResources(this.textEditCase, "textEditCase");
            this.baseTableLayoutPanel1.SetColumnSpan(this.textEditCase, 3);
            this.textEditCase.Name = "textEditCase";
            // 
            // textEditSR
            // 
            resources.ApplyResources(this.textEditSR, "textEditSR");
            this.baseTableLayoutPanel1.SetColumnSpan(this.textEditSR, 3);
            this.textEditSR.Name = "textEditSR";
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.btnCancel, 3, 8);
            this.baseTableLayoutPanel1.Controls.Add(this.labelControl3, 0, 4);
            this.baseTableLayoutPanel1.Controls.Add(this.labelControl4, 0, 5);
            this.baseTableLayoutPanel1.Controls.Add(this.hyperLinkEdit2, 0, 3);
            this.baseTableLayoutPanel1.Controls.Add(this.textEditSR, 1, 7);
            this.baseTableLayoutPanel1.Controls.Add(this.labelControl2, 0, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.btnEmail, 2, 8);
            this.baseTableLayoutPanel1.Controls.Add(this.hyperLinkEdit1, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.textEditCase, 1, 6);
            this.baseTableLayoutPanel1.Controls.Add(this.labelControl1, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.chkCaseID, 0, 6);
            this.baseTableLayoutPanel1.Controls.Add(this.chkSRID, 0, 7);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // chkCaseID
            // 
            resources.ApplyResources(this.chkCaseID, "chkCaseID");
            this.chkCaseID.Name = "chkCaseID";
            this.chkCaseID.Properties.Appearance.Options.UseTextOptions = true;
            this.chkCaseID.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.chkCaseID.Properties.Caption = resources.GetString("chkCaseID.Properties.Caption");
            this.chkCaseID.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkCaseID.Properties.RadioGroupIndex = 0;
            this.chkCaseID.TabStop = false;
            this.chkCaseID.CheckedChanged += new System.EventHandler(this.chkCaseID_CheckedChanged);
            // 
            // chkSRID
            // 
            resources.ApplyResources(this.chkSRID, "chkSRID");
            this.chkSRID.Name = "chkSRID";
            this.chkSRID.Properties.Appearance.Options.UseTextOptions = true;
            this.chkSRID.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.chkSRID.Properties.Caption = resources.GetString("chkSRID.Properties.Caption");
            this.chkSRID.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.chkSRID.Properties.RadioGroupIndex = 0;
            this.chkSRID.TabStop = false;
            this.chkSRID.CheckedChanged += new System.EventHandler(this.chkSRID_CheckedChanged);
            // 
            // frmSupportBundleCaseID
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.baseTableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmSupportBundleCaseID";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hyperLinkEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCase.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSR.Properties)).EndInit();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkCaseID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSRID.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnEmail;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnCancel;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.HyperLinkEdit hyperLinkEdit2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit textEditCase;
        private DevExpress.XtraEditors.TextEdit textEditSR;
        private BaseTableLayoutPanel baseTableLayoutPanel1;
        private DevExpress.XtraEditors.CheckEdit chkCaseID;
        private DevExpress.XtraEditors.CheckEdit chkSRID;
    }
}
