using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenmeMex.Preferences;
using ZenmeMex.Common;
using ZenmeMex.Oracle.Common;

namespace ZenmeMex.Oracle.SQLab
{
    partial class ucPrefSQLLabBatchRunSettings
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
            this.rdgCustomOptzBatchRun = new DevExpress.XtraEditors.RadioGroup();
            this.hpOptions = new System.Windows.Forms.HelpProvider();
            this.lblDesc1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
            this.grpContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgCustomOptzBatchRun.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpContent
            // 
            this.grpContent.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.grpContent.Appearance.Options.UseFont = true;
            this.grpContent.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            this.grpContent.AppearanceCaption.Options.UseFont = true;
            this.grpContent.Controls.Add(this.lblDesc1);
            this.grpContent.Controls.Add(this.rdgCustomOptzBatchRun);
            this.grpContent.Text = "Batch Run Settings";
            // 
            // pnlSpace
            // 
            this.pnlSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pnlSpace.Appearance.Options.UseFont = true;
            // 
            // rdgCustomOptzBatchRun
            // 
            this.rdgCustomOptzBatchRun.EditValue = "Predefined";
            this.rdgCustomOptzBatchRun.Location = new System.Drawing.Point(11, 25);
            this.rdgCustomOptzBatchRun.Name = "rdgCustomOptzBatchRun";
            this.rdgCustomOptzBatchRun.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.rdgCustomOptzBatchRun.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdgCustomOptzBatchRun.Properties.Appearance.Options.UseBackColor = true;
            this.rdgCustomOptzBatchRun.Properties.Appearance.Options.UseFont = true;
            this.rdgCustomOptzBatchRun.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.rdgCustomOptzBatchRun.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(C_CUSTOM, "C&ustom Settings"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("Predefined", "Pre&defined Settings")});
            this.rdgCustomOptzBatchRun.Size = new System.Drawing.Size(234, 53);
            this.rdgCustomOptzBatchRun.TabIndex = 3;
            this.rdgCustomOptzBatchRun.SelectedIndexChanged += new System.EventHandler(this.rdgCustomOptzBatchRun_SelectedIndexChanged);
            // 
            // lblDesc1
            // 
            this.lblDesc1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDesc1.Location = new System.Drawing.Point(15, 85);
            this.lblDesc1.Name = "lblDesc1";
            this.lblDesc1.Size = new System.Drawing.Size(404, 56);
            this.lblDesc1.TabIndex = 4;
            this.lblDesc1.Text = "A predefined set of options control the execution of the SQL statements. If you d" +
                "o not want to use these settings, select Custom Settings and change the setting" +
                "s manually.\r\n";
            // 
            // ucPrefSQLLabBatchRunSettings
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ucPrefSQLLabBatchRunSettings";
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
            this.grpContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rdgCustomOptzBatchRun.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.RadioGroup rdgCustomOptzBatchRun;
        private HelpProvider hpOptions;
        private Label lblDesc1;
    }
}
