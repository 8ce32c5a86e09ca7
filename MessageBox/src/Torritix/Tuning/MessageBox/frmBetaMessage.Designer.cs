using Torritix.Tuning.MessageBox;

namespace Torritix.Tuning.MessageBox
{
    partial class frmBetaMessage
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblBetaMessage = new DevExpress.XtraEditors.LabelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.baseTableLayoutPanel1 = new Torritix.Tuning.MessageBox.MsgBoxTableLayoutPanel();
            this.hlProductWeb = new DevExpress.XtraEditors.HyperLinkEdit();
            this.baseTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hlProductWeb.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblBetaMessage
            // 
            this.lblBetaMessage.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblBetaMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblBetaMessage.Location = new System.Drawing.Point(3, 3);
            this.lblBetaMessage.Name = "lblBetaMessage";
            this.lblBetaMessage.Size = new System.Drawing.Size(448, 26);
            this.lblBetaMessage.TabIndex = 0;
            this.lblBetaMessage.Text = "SQL Optimizer version 7.1 not found. Please install the latest commercial version" +
                " of SQL Optimizer before attempting to run the Beta. \r\n";
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.Right | System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOk.Appearance.Options.UseFont = true;
            this.btnOk.Location = new System.Drawing.Point(376, 59);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // baseTableLayoutPanel1
            // 
            this.baseTableLayoutPanel1.AutoSize = true;
            this.baseTableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.baseTableLayoutPanel1.ColumnCount = 1;
            this.baseTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.baseTableLayoutPanel1.Controls.Add(this.lblBetaMessage, 0, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.btnOk, 0, 2);
            this.baseTableLayoutPanel1.Controls.Add(this.hlProductWeb, 0, 1);
            this.baseTableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            this.baseTableLayoutPanel1.RowCount = 3;
            this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.baseTableLayoutPanel1.Size = new System.Drawing.Size(454, 85);
            this.baseTableLayoutPanel1.TabIndex = 2;
            // 
            // hlProductWeb
            // 
            this.hlProductWeb.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.hlProductWeb.AutoSize = true;
            this.hlProductWeb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hlProductWeb.EditValue = "http://www.product.example/products/sql-optimizer-for-oracle/default.aspx";
            this.hlProductWeb.Location = new System.Drawing.Point(3, 35);
            this.hlProductWeb.Name = "hlProductWeb";
            this.hlProductWeb.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline);
            this.hlProductWeb.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.hlProductWeb.Properties.Appearance.Options.UseFont = true;
            this.hlProductWeb.Properties.Appearance.Options.UseForeColor = true;
            this.hlProductWeb.Properties.Appearance.Options.UseTextOptions = true;
            this.hlProductWeb.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.hlProductWeb.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hlProductWeb.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.hlProductWeb.Size = new System.Drawing.Size(365, 18);
            this.hlProductWeb.TabIndex = 1;
            // 
            // frmBetaMessage
            // 
            this.AcceptButton = this.btnOk;
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(475, 115);
            this.Controls.Add(this.baseTableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmBetaMessage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Torritix SQL Optimizer for SQL Server";
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.hlProductWeb.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblBetaMessage;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private MsgBoxTableLayoutPanel baseTableLayoutPanel1;
        private DevExpress.XtraEditors.HyperLinkEdit hlProductWeb;
    }
}
