namespace ZenmeMex.SQLSvr.Common
{
	partial class ucPrefCommOptions
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.SimpleButton btnRestoreMsgPref;
		private System.Windows.Forms.Label labRestoreMsgPref;
		private DevExpress.XtraEditors.SimpleButton btnRestore;
		private System.Windows.Forms.Label labRestore;
		private DevExpress.XtraEditors.GroupControl grcLaunching;
		private DevExpress.XtraEditors.SimpleButton btnSetLaunchProduct;
		private System.Windows.Forms.HelpProvider hpOptions;
		private DevExpress.XtraEditors.LabelControl lblSelect;
		private DevExpress.XtraEditors.CheckEdit radPlanControl;
		private DevExpress.XtraEditors.CheckEdit radRewrite;
		private DevExpress.XtraEditors.CheckEdit radDefault;
		private DevExpress.XtraEditors.LabelControl lblSelectModule;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			this.btnRestoreMsgPref = new DevExpress.XtraEditors.SimpleButton();
			this.labRestoreMsgPref = new System.Windows.Forms.Label();
			this.btnRestore = new DevExpress.XtraEditors.SimpleButton();
			this.labRestore = new System.Windows.Forms.Label();
			this.grcLaunching = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.lblSelectModule = new DevExpress.XtraEditors.LabelControl();
			this.btnSetLaunchProduct = new DevExpress.XtraEditors.SimpleButton();
			this.lblSelect = new DevExpress.XtraEditors.LabelControl();
			this.radDefault = new DevExpress.XtraEditors.CheckEdit();
			this.radPlanControl = new DevExpress.XtraEditors.CheckEdit();
			this.radRewrite = new DevExpress.XtraEditors.CheckEdit();
			this.hpOptions = new System.Windows.Forms.HelpProvider();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
			this.grpContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grcLaunching)).BeginInit();
			this.grcLaunching.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radDefault.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radPlanControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radRewrite.Properties)).BeginInit();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpContent
			// 
			this.grpContent.AppearanceCaption.Options.UseTextOptions = true;
			this.grpContent.AppearanceCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.grpContent.Controls.Add(this.tableLayoutPanel1);
			this.grpContent.Dock = System.Windows.Forms.DockStyle.Top;
			this.grpContent.Padding = new System.Windows.Forms.Padding(0);
			this.grpContent.Size = new System.Drawing.Size(468, 188);
			this.grpContent.Text = "General Options";
			// 
			// pnlSpace
			// 
			this.pnlSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 89F);
			this.pnlSpace.Appearance.Options.UseFont = true;
			// 
			// btnRestoreMsgPref
			// 
			this.btnRestoreMsgPref.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRestoreMsgPref.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRestoreMsgPref.Appearance.Options.UseFont = true;
			this.btnRestoreMsgPref.Location = new System.Drawing.Point(380, 37);
			this.btnRestoreMsgPref.Name = "btnRestoreMsgPref";
			this.btnRestoreMsgPref.Size = new System.Drawing.Size(75, 22);
			this.btnRestoreMsgPref.TabIndex = 13;
			this.btnRestoreMsgPref.Text = "R&eset";
			this.btnRestoreMsgPref.ToolTip = "Reset to show all notification messages";
			this.btnRestoreMsgPref.Click += new System.EventHandler(this.btnRestoreMsgPref_Click);
			// 
			// labRestoreMsgPref
			// 
			this.labRestoreMsgPref.AutoSize = true;
			this.labRestoreMsgPref.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labRestoreMsgPref.Location = new System.Drawing.Point(7, 40);
			this.labRestoreMsgPref.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
			this.labRestoreMsgPref.Name = "labRestoreMsgPref";
			this.labRestoreMsgPref.Size = new System.Drawing.Size(152, 13);
			this.labRestoreMsgPref.TabIndex = 12;
			this.labRestoreMsgPref.Text = "Show all notification messages";
			// 
			// btnRestore
			// 
			this.btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRestore.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRestore.Appearance.Options.UseFont = true;
			this.btnRestore.Location = new System.Drawing.Point(380, 9);
			this.btnRestore.Name = "btnRestore";
			this.btnRestore.Size = new System.Drawing.Size(75, 22);
			this.btnRestore.TabIndex = 1;
			this.btnRestore.Text = "&Restore...";
			this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
			// 
			// labRestore
			// 
			this.labRestore.AutoSize = true;
			this.labRestore.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labRestore.Location = new System.Drawing.Point(7, 12);
			this.labRestore.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
			this.labRestore.Name = "labRestore";
			this.labRestore.Size = new System.Drawing.Size(83, 13);
			this.labRestore.TabIndex = 11;
			this.labRestore.Text = "Restore layouts";
			// 
			// grcLaunching
			// 
			this.grcLaunching.Controls.Add(this.tableLayoutPanel2);
			this.grcLaunching.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.grcLaunching.Location = new System.Drawing.Point(0, 194);
			this.grcLaunching.Name = "grcLaunching";
			this.grcLaunching.Size = new System.Drawing.Size(468, 238);
			this.grcLaunching.TabIndex = 15;
			this.grcLaunching.Text = "Launching from Other Applications";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.Controls.Add(this.lblSelectModule, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnSetLaunchProduct, 1, 4);
			this.tableLayoutPanel2.Controls.Add(this.lblSelect, 0, 4);
			this.tableLayoutPanel2.Controls.Add(this.radDefault, 0, 3);
			this.tableLayoutPanel2.Controls.Add(this.radPlanControl, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.radRewrite, 0, 1);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 21);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(7, 6, 6, 6);
			this.tableLayoutPanel2.RowCount = 6;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(464, 215);
			this.tableLayoutPanel2.TabIndex = 36;
			// 
			// lblSelectModule
			// 
			this.lblSelectModule.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.tableLayoutPanel2.SetColumnSpan(this.lblSelectModule, 2);
			this.lblSelectModule.Location = new System.Drawing.Point(10, 9);
			this.lblSelectModule.Name = "lblSelectModule";
			this.lblSelectModule.Size = new System.Drawing.Size(394, 13);
			this.lblSelectModule.TabIndex = 31;
			this.lblSelectModule.Text = "Select the optimizer module to optimize the SQL which sent from other applications";
			// 
			// btnSetLaunchProduct
			// 
			this.btnSetLaunchProduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSetLaunchProduct.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSetLaunchProduct.Appearance.Options.UseFont = true;
			this.btnSetLaunchProduct.Location = new System.Drawing.Point(380, 109);
			this.btnSetLaunchProduct.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
			this.btnSetLaunchProduct.Name = "btnSetLaunchProduct";
			this.btnSetLaunchProduct.Size = new System.Drawing.Size(75, 23);
			this.btnSetLaunchProduct.TabIndex = 10;
			this.btnSetLaunchProduct.Text = "S&elect...";
			this.btnSetLaunchProduct.Click += new System.EventHandler(this.btnSetLaunchProduct_Click);
			// 
			// lblSelect
			// 
			this.lblSelect.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSelect.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lblSelect.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblSelect.Location = new System.Drawing.Point(10, 109);
			this.lblSelect.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
			this.lblSelect.Name = "lblSelect";
			this.lblSelect.Size = new System.Drawing.Size(364, 26);
			this.lblSelect.TabIndex = 29;
			this.lblSelect.Text = "Select the copy of SQL Optimizer you want to launch from other applications (when multiple copies of SQL Optimizer are installed)";
			// 
			// radDefault
			// 
			this.radDefault.EditValue = true;
			this.radDefault.Location = new System.Drawing.Point(16, 78);
			this.radDefault.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
			this.radDefault.Name = "radDefault";
			this.radDefault.Properties.Caption = "A&sk me every time";
			this.radDefault.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.radDefault.Properties.RadioGroupIndex = 1;
			this.radDefault.Size = new System.Drawing.Size(152, 19);
			this.radDefault.TabIndex = 35;
			this.radDefault.CheckedChanged += new System.EventHandler(this.radRewrite_CheckedChanged);
			// 
			// radPlanControl
			// 
			this.radPlanControl.Location = new System.Drawing.Point(16, 53);
			this.radPlanControl.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
			this.radPlanControl.Name = "radPlanControl";
			this.radPlanControl.Properties.Caption = "Optimize SQL by &Plan Control";
			this.radPlanControl.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.radPlanControl.Properties.RadioGroupIndex = 1;
			this.radPlanControl.Size = new System.Drawing.Size(207, 19);
			this.radPlanControl.TabIndex = 34;
			this.radPlanControl.TabStop = false;
			this.radPlanControl.CheckedChanged += new System.EventHandler(this.radRewrite_CheckedChanged);
			// 
			// radRewrite
			// 
			this.radRewrite.Location = new System.Drawing.Point(16, 28);
			this.radRewrite.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
			this.radRewrite.Name = "radRewrite";
			this.radRewrite.Properties.Caption = "&Optimize SQL by SQL Rewrite";
			this.radRewrite.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this.radRewrite.Properties.RadioGroupIndex = 1;
			this.radRewrite.Size = new System.Drawing.Size(191, 19);
			this.radRewrite.TabIndex = 33;
			this.radRewrite.TabStop = false;
			this.radRewrite.CheckedChanged += new System.EventHandler(this.radRewrite_CheckedChanged);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.labRestore, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnRestoreMsgPref, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.labRestoreMsgPref, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.btnRestore, 1, 0);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 21);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(4, 6, 6, 6);
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(464, 165);
			this.tableLayoutPanel1.TabIndex = 14;
			// 
			// ucPrefCommOptions
			// 
			this.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
			this.Appearance.Options.UseFont = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.grcLaunching);
			this.Name = "ucPrefCommOptions";
			this.Controls.SetChildIndex(this.grpContent, 0);
			this.Controls.SetChildIndex(this.pnlSpace, 0);
			this.Controls.SetChildIndex(this.grcLaunching, 0);
			((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
			this.grpContent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grcLaunching)).EndInit();
			this.grcLaunching.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radDefault.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radPlanControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radRewrite.Properties)).EndInit();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
