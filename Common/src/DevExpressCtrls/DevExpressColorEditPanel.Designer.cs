namespace ZenmeMex.Common.DevExpressCtrls
{
    partial class DevExpressColorEditPanel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnlColorEdit = new DevExpress.XtraEditors.PanelControl();
            this.colorEdit = new DevExpressColorEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlColorEdit)).BeginInit();
            this.pnlColorEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlColorEdit
            // 
            this.pnlColorEdit.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlColorEdit.Appearance.BorderColor = System.Drawing.Color.Black;
            this.pnlColorEdit.Appearance.Options.UseBackColor = true;
            this.pnlColorEdit.Appearance.Options.UseBorderColor = true;
            this.pnlColorEdit.Controls.Add(this.colorEdit);
            this.pnlColorEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlColorEdit.Location = new System.Drawing.Point(0, 0);
            this.pnlColorEdit.Margin = new System.Windows.Forms.Padding(3, 5, 3, 10);
            this.pnlColorEdit.Name = "pnlColorEdit";
            this.pnlColorEdit.Size = new System.Drawing.Size(17, 10);
            this.pnlColorEdit.TabIndex = 110;
            // 
            // colorEdit
            // 
            this.colorEdit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.colorEdit.DisplayMode = TDisplayMode.Quest;
            this.colorEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorEdit.EditValue = System.Drawing.Color.Silver;
            this.colorEdit.Location = new System.Drawing.Point(2, 2);
            this.colorEdit.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.colorEdit.Name = "colorEdit";
            this.colorEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.colorEdit.Properties.Appearance.BorderColor = System.Drawing.Color.Transparent;
            this.colorEdit.Properties.Appearance.Options.UseBackColor = true;
            this.colorEdit.Properties.Appearance.Options.UseBorderColor = true;
            this.colorEdit.Properties.AppearanceFocused.BackColor = System.Drawing.Color.Black;
            this.colorEdit.Properties.AppearanceFocused.BorderColor = System.Drawing.Color.Black;
            this.colorEdit.Properties.AppearanceFocused.Options.UseBackColor = true;
            this.colorEdit.Properties.AppearanceFocused.Options.UseBorderColor = true;
            this.colorEdit.Properties.AutoHeight = false;
            this.colorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEdit.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.colorEdit.Size = new System.Drawing.Size(13, 6);
            this.colorEdit.TabIndex = 0;
            this.colorEdit.Enter += new System.EventHandler(this.colorEdit_Enter);
            this.colorEdit.Leave += new System.EventHandler(this.colorEdit_Leave);
            // 
            // DevExpressColorEditPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlColorEdit);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 10);
            this.Name = "DevExpressColorEditPanel";
            this.Size = new System.Drawing.Size(17, 10);
            this.Load += new System.EventHandler(this.DevExpressColorEditPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlColorEdit)).EndInit();
            this.pnlColorEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlColorEdit;
        private DevExpressColorEdit colorEdit;
    }
}
