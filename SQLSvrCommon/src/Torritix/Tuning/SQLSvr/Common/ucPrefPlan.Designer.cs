namespace ZenmeMex.SQLSvr.Common {
    partial class ucPrefPlan {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPrefPlan));
            this.pnlQExplain = new DevExpress.XtraEditors.PanelControl();
            this.speFullTableScan = new DevExpress.XtraEditors.SpinEdit();
            this.lblTableScanWarning = new DevExpress.XtraEditors.LabelControl();
            this.hpPlan = new System.Windows.Forms.HelpProvider();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.edtPlanComparisonWarningPercentage = new DevExpress.XtraEditors.SpinEdit();
            this.lblPlanComparisonWarning = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
            this.grpContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlQExplain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speFullTableScan.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtPlanComparisonWarningPercentage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpContent
            // 
            this.grpContent.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.grpContent, "grpContent");
            // 
            // pnlSpace
            // 
            this.pnlSpace.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pnlSpace.Appearance.Font")));
            this.pnlSpace.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.pnlSpace, "pnlSpace");
            // 
            // pnlQExplain
            // 
            resources.ApplyResources(this.pnlQExplain, "pnlQExplain");
            this.tableLayoutPanel1.SetColumnSpan(this.pnlQExplain, 2);
            this.pnlQExplain.Name = "pnlQExplain";
            // 
            // speFullTableScan
            // 
            resources.ApplyResources(this.speFullTableScan, "speFullTableScan");
            this.speFullTableScan.Name = "speFullTableScan";
            this.speFullTableScan.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("speFullTableScan.Properties.Appearance.BackColor")));
            this.speFullTableScan.Properties.Appearance.Options.UseBackColor = true;
            this.speFullTableScan.Properties.Appearance.Options.UseFont = true;
            this.speFullTableScan.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.speFullTableScan.Properties.IsFloatValue = false;
            this.speFullTableScan.Properties.Mask.EditMask = resources.GetString("speFullTableScan.Properties.Mask.EditMask");
            this.speFullTableScan.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("speFullTableScan.Properties.Mask.UseMaskAsDisplayFormat")));
            // 
            // lblTableScanWarning
            // 
            resources.ApplyResources(this.lblTableScanWarning, "lblTableScanWarning");
            this.lblTableScanWarning.Name = "lblTableScanWarning";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlQExplain, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblTableScanWarning, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.speFullTableScan, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.edtPlanComparisonWarningPercentage, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblPlanComparisonWarning, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // edtPlanComparisonWarningPercentage
            // 
            resources.ApplyResources(this.edtPlanComparisonWarningPercentage, "edtPlanComparisonWarningPercentage");
            this.edtPlanComparisonWarningPercentage.Name = "edtPlanComparisonWarningPercentage";
            this.edtPlanComparisonWarningPercentage.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("spinEdit1.Properties.Appearance.BackColor")));
            this.edtPlanComparisonWarningPercentage.Properties.Appearance.Options.UseBackColor = true;
            this.edtPlanComparisonWarningPercentage.Properties.Appearance.Options.UseFont = true;
            this.edtPlanComparisonWarningPercentage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.edtPlanComparisonWarningPercentage.Properties.Mask.EditMask = resources.GetString("spinEdit1.Properties.Mask.EditMask");
            // 
            // lblPlanComparisonWarning
            // 
            resources.ApplyResources(this.lblPlanComparisonWarning, "lblPlanComparisonWarning");
            this.lblPlanComparisonWarning.Name = "lblPlanComparisonWarning";
            // 
            // ucPrefPlan
            // 
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucPrefPlan.Appearance.Font")));
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.Name = "ucPrefPlan";
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
            this.grpContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlQExplain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speFullTableScan.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtPlanComparisonWarningPercentage.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlQExplain;
        private DevExpress.XtraEditors.SpinEdit speFullTableScan;
        private DevExpress.XtraEditors.LabelControl lblTableScanWarning;
        private System.Windows.Forms.HelpProvider hpPlan;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.SpinEdit edtPlanComparisonWarningPercentage;
        private DevExpress.XtraEditors.LabelControl lblPlanComparisonWarning;
    }
}
