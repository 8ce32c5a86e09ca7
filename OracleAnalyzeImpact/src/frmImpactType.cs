/*
 * Dialog for choosing one of four analysis kinds from a radio group. OK and Cancel close it
 * through their DialogResult values, and only the OK click handler stores the choice in
 * AnalyzeType.
 */
using ZenmeMex.Common;
using System;

namespace ZenmeMex.Oracle.AnalyzeImpact
{
	public class frmImpactType : BaseXtraForm
	{
		/// <summary>
		/// Keeps its prior value after Cancel or when no radio item is selected.
		/// </summary>
		public AnalyzeType AnalyzeType;

		private System.ComponentModel.IContainer components;

		private DevExpress.XtraEditors.LabelControl labelControl1;

		private ZenmeMex.Common.DevExpressCtrls.DevExpressRadioGroup radioGroup1;

		private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnCancel;

		private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnOK;

		private ZenmeMex.Common.VSFlowLayoutPanel vsFlowLayoutPanel1;

		private DevExpress.XtraEditors.PanelControl panelControl1;

		private ZenmeMex.Common.BaseTableLayoutPanel tlpImpactType;

		public frmImpactType()
		{
			InitializeComponent();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// Indexes follow the order the items are added in InitializeComponent, so both must
			// change together.
			switch (this.radioGroup1.SelectedIndex)
			{
			case 0:
				this.AnalyzeType = AnalyzeType.Indexing;
				break;
			case 1:
				this.AnalyzeType = AnalyzeType.ParametersChanges;
				break;
			case 2:
				this.AnalyzeType = AnalyzeType.DatabaseVersion;
				break;
			case 3:
				this.AnalyzeType = AnalyzeType.Custom;
				break;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImpactType));
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.radioGroup1 = new ZenmeMex.Common.DevExpressCtrls.DevExpressRadioGroup();
			this.btnCancel = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.btnOK = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.vsFlowLayoutPanel1 = new ZenmeMex.Common.VSFlowLayoutPanel(this.components);
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.tlpImpactType = new ZenmeMex.Common.BaseTableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).BeginInit();
			this.vsFlowLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.tlpImpactType.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			resources.ApplyResources(this.radioGroup1, "radioGroup1");
			this.radioGroup1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.radioGroup1.Name = "radioGroup1";
			this.radioGroup1.Properties.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("radioGroup1.Properties.Appearance.BackColor");
			this.radioGroup1.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroup1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroup1.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroup1.Properties.Items"), resources.GetString("radioGroup1.Properties.Items1")), new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroup1.Properties.Items2"), resources.GetString("radioGroup1.Properties.Items3")), new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroup1.Properties.Items4"), resources.GetString("radioGroup1.Properties.Items5")), new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroup1.Properties.Items6"), resources.GetString("radioGroup1.Properties.Items7")) });
			this.radioGroup1.Spacing = new System.Drawing.Point(5, 5);
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Appearance.Options.UseFont = true;
			this.btnCancel.AutosizeGroupID = "0";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Appearance.Options.UseFont = true;
			this.btnOK.AutosizeGroupID = "0";
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(btnOK_Click);
			resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
			this.vsFlowLayoutPanel1.Controls.Add(this.btnCancel);
			this.vsFlowLayoutPanel1.Controls.Add(this.btnOK);
			this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.radioGroup1);
			this.panelControl1.Name = "panelControl1";
			resources.ApplyResources(this.tlpImpactType, "tlpImpactType");
			this.tlpImpactType.Controls.Add(this.vsFlowLayoutPanel1, 0, 2);
			this.tlpImpactType.Controls.Add(this.panelControl1, 0, 1);
			this.tlpImpactType.Controls.Add(this.labelControl1, 0, 0);
			this.tlpImpactType.Name = "tlpImpactType";
			base.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.CancelButton = this.btnCancel;
			base.Controls.Add(this.tlpImpactType);
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "frmImpactType";
			base.ShowInTaskbar = false;
			base.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			((System.ComponentModel.ISupportInitialize)(this.radioGroup1.Properties)).EndInit();
			this.vsFlowLayoutPanel1.ResumeLayout(false);
			this.vsFlowLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.panelControl1.PerformLayout();
			this.tlpImpactType.ResumeLayout(false);
			this.tlpImpactType.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
