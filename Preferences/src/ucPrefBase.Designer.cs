namespace ZenmeMex.Preferences
{
	partial class ucPrefBase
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
			this.grpContent = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
			this.pnlSpace = new DevExpress.XtraEditors.PanelControl();
			((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
			this.SuspendLayout();
			// 
			// grpContent
			// 
			this.grpContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpContent.Location = new System.Drawing.Point(0, 0);
			this.grpContent.Name = "grpContent";
			this.grpContent.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
			this.grpContent.Size = new System.Drawing.Size(468, 432);
			this.grpContent.TabIndex = 0;
			this.grpContent.Text = "grpContent";
			// 
			// pnlSpace
			// 
			this.pnlSpace.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlSpace.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlSpace.Location = new System.Drawing.Point(0, 432);
			this.pnlSpace.Name = "pnlSpace";
			this.pnlSpace.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
			this.pnlSpace.Size = new System.Drawing.Size(468, 0);
			this.pnlSpace.TabIndex = 11;
			// 
			// ucPrefBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlSpace);
			this.Controls.Add(this.grpContent);
			this.Name = "ucPrefBase";
			this.Size = new System.Drawing.Size(468, 432);
			((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
			this.ResumeLayout(false);
		}

		public ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl grpContent;
		public DevExpress.XtraEditors.PanelControl pnlSpace;
	}
}
