namespace ZenmeMex.Common.TabComponent
{
    partial class RenameDialog
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenameDialog));
            this.labelEditBox = new DevExpress.XtraEditors.LabelControl();
            this.buttonCancel = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.buttonOk = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
            this.textEdit = new DevExpress.XtraEditors.TextEdit();
            this.vsFlowLayoutPanel1 = new VSFlowLayoutPanel();
            this.baseTableLayoutPanel1 = new BaseTableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).BeginInit();
            this.vsFlowLayoutPanel1.SuspendLayout();
            this.baseTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelEditBox
            // 
            resources.ApplyResources(this.labelEditBox, "labelEditBox");
            this.labelEditBox.Name = "labelEditBox";
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.AutosizeGroupID = "RenameDialog";
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.AutosizeGroupID = "RenameDialog";
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Name = "buttonOk";
            // 
            // textEdit
            // 
            resources.ApplyResources(this.textEdit, "textEdit");
            this.textEdit.Name = "textEdit";
            this.textEdit.EditValueChanged += new System.EventHandler(this.textEdit_EditValueChanged);
            // 
            // vsFlowLayoutPanel1
            // 
            resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
            this.vsFlowLayoutPanel1.Controls.Add(this.buttonCancel);
            this.vsFlowLayoutPanel1.Controls.Add(this.buttonOk);
            this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
            // 
            // baseTableLayoutPanel1
            // 
            resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
            this.baseTableLayoutPanel1.Controls.Add(this.vsFlowLayoutPanel1, 0, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.textEdit, 0, 1);
            this.baseTableLayoutPanel1.Controls.Add(this.labelEditBox, 0, 0);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            // 
            // RenameDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.baseTableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RenameDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.textEdit.Properties)).EndInit();
            this.vsFlowLayoutPanel1.ResumeLayout(false);
            this.vsFlowLayoutPanel1.PerformLayout();
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelEditBox;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton buttonCancel;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton buttonOk;
        private DevExpress.XtraEditors.TextEdit textEdit;
        private VSFlowLayoutPanel vsFlowLayoutPanel1;
        private BaseTableLayoutPanel baseTableLayoutPanel1;
    }
}
