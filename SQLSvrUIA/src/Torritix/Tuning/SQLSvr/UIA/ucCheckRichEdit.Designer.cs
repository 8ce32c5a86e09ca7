namespace Torritix.Tuning.SQLSvr.UIA
{
    partial class ucCheckRichEdit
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
            this.devExpressRichTextEdit1 = new Torritix.Tuning.Common.DevExpressRichTextEdit();
            this.pnlRichEdit = new DevExpress.XtraEditors.PanelControl();
            this.pnlCheckEdit = new DevExpress.XtraEditors.PanelControl();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRichEdit)).BeginInit();
            this.pnlRichEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCheckEdit)).BeginInit();
            this.pnlCheckEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // devExpressRichTextEdit1
            // 
            this.devExpressRichTextEdit1.AllowFocus = false;
            this.devExpressRichTextEdit1.BackColor = System.Drawing.Color.White;
            this.devExpressRichTextEdit1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.devExpressRichTextEdit1.Cursor = System.Windows.Forms.Cursors.Default;
            this.devExpressRichTextEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devExpressRichTextEdit1.Location = new System.Drawing.Point(0, 3);
            this.devExpressRichTextEdit1.Name = "devExpressRichTextEdit1";
            this.devExpressRichTextEdit1.ReadOnly = true;
            this.devExpressRichTextEdit1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.devExpressRichTextEdit1.Size = new System.Drawing.Size(131, 147);
            this.devExpressRichTextEdit1.TabIndex = 1;
            this.devExpressRichTextEdit1.TabStop = false;
            this.devExpressRichTextEdit1.Text = "";
            this.devExpressRichTextEdit1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AnyMouseMove);
            this.devExpressRichTextEdit1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.devExpressRichTextEdit1_MouseDown);
            this.devExpressRichTextEdit1.MouseLeave += new System.EventHandler(this.AnyMouseLeave);
            this.devExpressRichTextEdit1.Click += new System.EventHandler(this.devExpressRichTextEdit1_Click);
            // 
            // pnlRichEdit
            // 
            this.pnlRichEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlRichEdit.Controls.Add(this.devExpressRichTextEdit1);
            this.pnlRichEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRichEdit.Location = new System.Drawing.Point(19, 0);
            this.pnlRichEdit.Name = "pnlRichEdit";
            this.pnlRichEdit.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.pnlRichEdit.Size = new System.Drawing.Size(131, 150);
            this.pnlRichEdit.TabIndex = 1;
            // 
            // pnlCheckEdit
            // 
            this.pnlCheckEdit.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlCheckEdit.Controls.Add(this.checkEdit1);
            this.pnlCheckEdit.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCheckEdit.Location = new System.Drawing.Point(0, 0);
            this.pnlCheckEdit.Name = "pnlCheckEdit";
            this.pnlCheckEdit.Size = new System.Drawing.Size(19, 150);
            this.pnlCheckEdit.TabIndex = 0;
            // 
            // checkEdit1
            // 
            this.checkEdit1.Location = new System.Drawing.Point(0, 4);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "";
            this.checkEdit1.Size = new System.Drawing.Size(19, 19);
            this.checkEdit1.TabIndex = 0;
            // 
            // ucCheckRichEdit
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlRichEdit);
            this.Controls.Add(this.pnlCheckEdit);
            this.Name = "ucCheckRichEdit";
            this.MouseLeave += new System.EventHandler(this.AnyMouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AnyMouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.pnlRichEdit)).EndInit();
            this.pnlRichEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlCheckEdit)).EndInit();
            this.pnlCheckEdit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Torritix.Tuning.Common.DevExpressRichTextEdit devExpressRichTextEdit1;
        private DevExpress.XtraEditors.PanelControl pnlRichEdit;
        private DevExpress.XtraEditors.PanelControl pnlCheckEdit;
        private DevExpress.XtraEditors.CheckEdit checkEdit1;
    }
}
