using ZenmeMex.Common.DevExpressCtrls;

namespace ZenmeMex.Common
{
    public partial class ucWizardCommonBtnControl : BaseXtraUserControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucWizardCommonBtnControl));
            this.btnPrevious = new DevExpressSimpleButton();
            this.btnNext = new DevExpressSimpleButton();
            this.btnFinish = new DevExpressSimpleButton();
            this.btnCancel = new DevExpressSimpleButton();
            this.WizardImageList = new System.Windows.Forms.ImageList();
            this.vsFlowLayoutPanel1 = new VSFlowLayoutPanel();
            this.vsFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPrevious
            // 
            resources.ApplyResources(this.btnPrevious, "btnPrevious");
            this.btnPrevious.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnPrevious.Appearance.GradientMode")));
            this.btnPrevious.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnPrevious.Appearance.Image")));
            this.btnPrevious.Appearance.Options.UseFont = true;
            this.btnPrevious.AutosizeGroupID = "ucWizardCommonBtnControl";
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            resources.ApplyResources(this.btnNext, "btnNext");
            this.btnNext.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnNext.Appearance.GradientMode")));
            this.btnNext.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnNext.Appearance.Image")));
            this.btnNext.Appearance.Options.UseFont = true;
            this.btnNext.AutosizeGroupID = "ucWizardCommonBtnControl";
            this.btnNext.Name = "btnNext";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnFinish
            // 
            resources.ApplyResources(this.btnFinish, "btnFinish");
            this.btnFinish.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnFinish.Appearance.GradientMode")));
            this.btnFinish.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnFinish.Appearance.Image")));
            this.btnFinish.Appearance.Options.UseFont = true;
            this.btnFinish.AutosizeGroupID = "ucWizardCommonBtnControl";
            this.btnFinish.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Click += new System.EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("btnCancel.Appearance.GradientMode")));
            this.btnCancel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Appearance.Image")));
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.AutosizeGroupID = "ucWizardCommonBtnControl";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // WizardImageList
            // 
            this.WizardImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("WizardImageList.ImageStream")));
            this.WizardImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.WizardImageList.Images.SetKeyName(0, "BottomImage.JPG");
            // 
            // vsFlowLayoutPanel1
            // 
            resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
            this.vsFlowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.vsFlowLayoutPanel1.Controls.Add(this.btnCancel);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnFinish);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnNext);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnPrevious);
            this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
            // 
            // ucWizardCommonBtnControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.vsFlowLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(0, 32);
            this.Name = "ucWizardCommonBtnControl";
            this.vsFlowLayoutPanel1.ResumeLayout(false);
            this.vsFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Button for previous step
        /// </summary>
        public DevExpressSimpleButton btnPrevious;
        /// <summary>
        /// Button for next step
        /// </summary>
        public DevExpressSimpleButton btnNext;
        /// <summary>
        /// Button for finishing the wizard
        /// </summary>
        public DevExpressSimpleButton btnFinish;
        /// <summary>
        /// Button for cancelling the wizard
        /// </summary>
        public DevExpressSimpleButton btnCancel;
        /// <summary>
        /// Image list for this control
        /// </summary>
        private System.Windows.Forms.ImageList WizardImageList;

		private VSFlowLayoutPanel vsFlowLayoutPanel1;

        private System.ComponentModel.IContainer components;
    }
}
