using System;
using System.ComponentModel;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using ZenmeMex.Common;
using ZenmeMex.SQLWorkload;
using ZenmeMex.SQLSvr.TraceReader;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

namespace ZenmeMex.SQLSvr.SQLWorkload
{
    public class ucAWRSettingDisplay : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblTopNSQLLabel;
        private DevExpress.XtraEditors.LabelControl lblTopNSQLValue;
        private DevExpress.XtraEditors.LabelControl lblRetentionValue;
        private DevExpress.Utils.ToolTipController toolTipController1;
        private DevExpress.XtraEditors.LabelControl lblNoWRControl;

        public ucAWRSettingDisplay()
        {
            InitializeComponent();
            Clear();
        }

        public void PerformQueryAndDisplayResult(ConnectionPrivilege priv, string aValidAWRConnection)
        {
            Clear();

            if (priv.DatabaseRolePriv.IsDBDDLAdmin)
            {
                Cursor currentCursorState = Cursor.Current;
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    using (TDBAccessHelper db = new TDBAccessHelper(aValidAWRConnection))
                    {
                        int day = 0;
                        int hour = 0;
                        int min = 0;
                        int sec = 0;

                        string topnsql = "";
                        DataTable resultTable = new DataTable();
                        DataRow dr;
                        bool showTopNSQL = false;

                        lblTopNSQLLabel.Visible = lblTopNSQLValue.Visible = showTopNSQL;

                        if (resultTable.Rows.Count > 0)
                        {
                            dr = resultTable.Rows[0];

                            if (showTopNSQL)
                            {
                                topnsql = (string)dr["TOPNSQL"];
                                lblTopNSQLValue.Text = (topnsql ?? "").Trim();
                            }

                            int.TryParse((string)dr["DAY"], out day);
                            int.TryParse((string)dr["HOUR"], out hour);
                            int.TryParse((string)dr["MINUTE"], out min);
                            int.TryParse((string)dr["SECOND"], out sec);

                            labelControl1.Visible = lblRetentionValue.Visible = true;
                            lblRetentionValue.Text = SQLWorkloadString.TimeSpanToDayHourMinSec(new TimeSpan(day, hour, min, sec));
                            lblNoWRControl.Visible = false;
                        }
                        else
                            Invalid();
                    }
                }
                finally
                {
                    Cursor.Current = currentCursorState;
                }
            }
            else
                Invalid();
        }

        /// <summary>The shown top-N and retention texts (Analyze Impact keeps them with its criteria).</summary>
        public void GetData(out string aTopNSQL, out string aRetention)
        {
            aTopNSQL = lblTopNSQLValue.Text;
            aRetention = lblRetentionValue.Text;
        }

        public void SetData(string aTopNSQL, string aRetention)
        {
            lblTopNSQLValue.Text = aTopNSQL ?? " n/a";
            lblRetentionValue.Text = aRetention ?? " n/a";
        }

        public void Clear()
        {
            lblRetentionValue.Text = lblTopNSQLValue.Text = " n/a";
        }

        private void Invalid()
        {
            labelControl1.Visible = lblRetentionValue.Visible = false;
            lblTopNSQLLabel.Visible = lblTopNSQLValue.Visible = false;

            lblNoWRControl.Visible = true;
            Clear();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAWRSettingDisplay));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblTopNSQLLabel = new DevExpress.XtraEditors.LabelControl();
            this.lblTopNSQLValue = new DevExpress.XtraEditors.LabelControl();
            this.lblRetentionValue = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            this.lblNoWRControl = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(0, 0);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(78, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "AWR Retention:";
            // 
            // lblTopNSQLLabel
            // 
            this.lblTopNSQLLabel.Location = new System.Drawing.Point(0, 21);
            this.lblTopNSQLLabel.Name = "lblTopNSQLLabel";
            this.lblTopNSQLLabel.Size = new System.Drawing.Size(54, 13);
            this.lblTopNSQLLabel.TabIndex = 1;
            this.lblTopNSQLLabel.Text = "Top N SQL:";
            // 
            // lblTopNSQLValue
            // 
            this.lblTopNSQLValue.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblTopNSQLValue.Location = new System.Drawing.Point(58, 21);
            this.lblTopNSQLValue.Name = "lblTopNSQLValue";
            this.lblTopNSQLValue.Size = new System.Drawing.Size(31, 13);
            this.lblTopNSQLValue.TabIndex = 3;
            this.lblTopNSQLValue.Text = "VALUE";
            this.lblTopNSQLValue.ToolTip = resources.GetString("lblTopNSQLValue.ToolTip");
            // 
            // lblRetentionValue
            // 
            this.lblRetentionValue.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblRetentionValue.Location = new System.Drawing.Point(82, 0);
            this.lblRetentionValue.Name = "lblRetentionValue";
            this.lblRetentionValue.Size = new System.Drawing.Size(31, 13);
            this.lblRetentionValue.TabIndex = 2;
            this.lblRetentionValue.Text = "VALUE";
            // 
            // toolTipController1
            // 
            this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // lblNoWRControl
            // 
            this.lblNoWRControl.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.lblNoWRControl.Location = new System.Drawing.Point(0, 0);
            this.lblNoWRControl.Name = "lblNoWRControl";
            this.lblNoWRControl.Size = new System.Drawing.Size(423, 13);
            this.lblNoWRControl.TabIndex = 4;
            this.lblNoWRControl.Text = "Unable to display AWR control information as DBA_HIST_WR_CONTROL is not available.";
            this.lblNoWRControl.Visible = false;
            // 
            // ucAWRSettingDisplay
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.lblTopNSQLValue);
            this.Controls.Add(this.lblRetentionValue);
            this.Controls.Add(this.lblTopNSQLLabel);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lblNoWRControl);
            this.Name = "ucAWRSettingDisplay";
            this.Size = new System.Drawing.Size(426, 37);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
