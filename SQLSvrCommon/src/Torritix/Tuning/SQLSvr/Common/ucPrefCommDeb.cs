/*
 * Preferences page that adds no behaviour of its own, only fonts and layout loaded from its own
 * resources onto inherited controls.
 */
using System.Windows.Forms;

namespace ZenmeMex.SQLSvr.Common
{
	public class ucPrefCommDeb : ZenmeMex.Preferences.ucPrefBase
	{
		private System.ComponentModel.IContainer components;

		public ucPrefCommDeb()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			// The designer container is released only on explicit disposal.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPrefCommDeb));
			((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
			this.SuspendLayout();
			// 
			// grpContent
			// 
			resources.ApplyResources(this.grpContent, "grpContent");
			// 
			// pnlSpace
			// 
			this.pnlSpace.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pnlSpace.Appearance.Font")));
			this.pnlSpace.Appearance.Options.UseFont = true;
			// 
			// ucPrefCommDeb
			// 
			this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucPrefCommDeb.Appearance.Font")));
			this.Appearance.Options.UseFont = true;
			resources.ApplyResources(this, "$this");
			this.Name = "ucPrefCommDeb";
			((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
