namespace ZenmeMex.SQLSvr.SQLWorkload
{
    partial class ucPrefWorkloadScanOpt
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
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
            this.SuspendLayout();
            // 
            // grpContent
            // 
            this.grpContent.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.grpContent.Appearance.Options.UseFont = true;
            this.grpContent.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            this.grpContent.AppearanceCaption.Options.UseFont = true;
            this.grpContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grpContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpContent.ShowCaption = false;
            this.grpContent.Size = new System.Drawing.Size(416, 283);
            this.grpContent.SizeChanged += new System.EventHandler(this.grpContent_SizeChanged);
            // 
            // pnlSpace
            // 
            this.pnlSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pnlSpace.Appearance.Options.UseFont = true;
            this.pnlSpace.Location = new System.Drawing.Point(0, 331);
            this.pnlSpace.Size = new System.Drawing.Size(416, 0);
            // 
            // ucPrefWorkloadScanOpt
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScroll = true;
            this.Name = "ucPrefWorkloadScanOpt";
            this.Size = new System.Drawing.Size(416, 331);
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
