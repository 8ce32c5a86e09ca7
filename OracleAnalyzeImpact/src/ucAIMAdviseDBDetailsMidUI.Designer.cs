namespace ZenmeMex.Oracle.AnalyzeImpact
{
    partial class ucAIMAdviseDBDetailsMidUI
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            ZenmeMex.Oracle.ConnectionPoolWrapper.TConnectionManager.OnConnected -= TConnectionManager_OnConnected;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAIMAdviseDBDetailsMidUI));
            this.pnlBaselineDB = new DevExpress.XtraEditors.PanelControl();
            this.tlpBaselineDB = new System.Windows.Forms.TableLayoutPanel();
            this.groupControl1 = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
            this.pnlCompareDB = new DevExpress.XtraEditors.PanelControl();
            this.tlpBaselineDBConnection = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.lblConnectionCompared = new DevExpress.XtraEditors.LabelControl();
            this.ucChooseConnectionCompared = new ZenmeMex.Oracle.Common.ucChooseConnection();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkConnectCompared = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
            this.picConn = new System.Windows.Forms.PictureBox();
            this.lblConnWarning = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cConnectionObjComparedSchema = new ZenmeMex.Common.cConnectionObjectEditor();
            this.lblSchemaCompared = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
            this.pnlBaseline = new DevExpress.XtraEditors.PanelControl();
            this.tlpComparedDBConnnection = new ZenmeMex.Common.BaseTableLayoutPanel();
            this.lblConnectionBaseline = new DevExpress.XtraEditors.LabelControl();
            this.ucChooseConnectionBaseline = new ZenmeMex.Oracle.Common.ucChooseConnection();
            this.lnkConnect = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
            this.cConnectionObjBaselineSchema = new ZenmeMex.Common.cConnectionObjectEditor();
            this.lblSchema = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBaselineDB)).BeginInit();
            this.pnlBaselineDB.SuspendLayout();
            this.tlpBaselineDB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCompareDB)).BeginInit();
            this.pnlCompareDB.SuspendLayout();
            this.tlpBaselineDBConnection.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkConnectCompared.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cConnectionObjComparedSchema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBaseline)).BeginInit();
            this.pnlBaseline.SuspendLayout();
            this.tlpComparedDBConnnection.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkConnect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cConnectionObjBaselineSchema.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlBaselineDB
            // 
            this.pnlBaselineDB.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlBaselineDB.Appearance.BackColor")));
            this.pnlBaselineDB.Appearance.Options.UseBackColor = true;
            this.pnlBaselineDB.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBaselineDB.Controls.Add(this.tlpBaselineDB);
            resources.ApplyResources(this.pnlBaselineDB, "pnlBaselineDB");
            this.pnlBaselineDB.Name = "pnlBaselineDB";
            // 
            // tlpBaselineDB
            // 
            resources.ApplyResources(this.tlpBaselineDB, "tlpBaselineDB");
            this.tlpBaselineDB.Controls.Add(this.groupControl1, 0, 1);
            this.tlpBaselineDB.Controls.Add(this.groupControl2, 0, 0);
            this.tlpBaselineDB.Name = "tlpBaselineDB";
            // 
            // groupControl1
            // 
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Controls.Add(this.pnlCompareDB);
            this.groupControl1.Name = "groupControl1";
            // 
            // pnlCompareDB
            // 
            resources.ApplyResources(this.pnlCompareDB, "pnlCompareDB");
            this.pnlCompareDB.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlCompareDB.Controls.Add(this.tlpBaselineDBConnection);
            this.pnlCompareDB.Name = "pnlCompareDB";
            // 
            // tlpBaselineDBConnection
            // 
            resources.ApplyResources(this.tlpBaselineDBConnection, "tlpBaselineDBConnection");
            this.tlpBaselineDBConnection.Controls.Add(this.lblConnectionCompared, 0, 0);
            this.tlpBaselineDBConnection.Controls.Add(this.ucChooseConnectionCompared, 1, 0);
            this.tlpBaselineDBConnection.Controls.Add(this.flowLayoutPanel2, 2, 0);
            this.tlpBaselineDBConnection.Controls.Add(this.cConnectionObjComparedSchema, 1, 1);
            this.tlpBaselineDBConnection.Controls.Add(this.lblSchemaCompared, 0, 1);
            this.tlpBaselineDBConnection.Name = "tlpBaselineDBConnection";
            // 
            // lblConnectionCompared
            // 
            resources.ApplyResources(this.lblConnectionCompared, "lblConnectionCompared");
            this.lblConnectionCompared.Name = "lblConnectionCompared";
            // 
            // ucChooseConnectionCompared
            // 
            resources.ApplyResources(this.ucChooseConnectionCompared, "ucChooseConnectionCompared");
            this.ucChooseConnectionCompared.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucChooseConnectionCompared.Appearance.BackColor")));
            this.ucChooseConnectionCompared.Appearance.Options.UseBackColor = true;
            this.ucChooseConnectionCompared.Appearance.Options.UseFont = true;
            this.ucChooseConnectionCompared.Name = "ucChooseConnectionCompared";
            this.ucChooseConnectionCompared.OnSelectedGroupChanged += new ZenmeMex.Oracle.Common.ucChooseConnection.SelectedGroupEventHandler(this.ucChooseConnectionCompared_OnSelectedGroupChanged);
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.lnkConnectCompared);
            this.flowLayoutPanel2.Controls.Add(this.picConn);
            this.flowLayoutPanel2.Controls.Add(this.lblConnWarning);
            this.flowLayoutPanel2.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // lnkConnectCompared
            // 
            resources.ApplyResources(this.lnkConnectCompared, "lnkConnectCompared");
            this.lnkConnectCompared.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkConnectCompared.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
            this.lnkConnectCompared.Name = "lnkConnectCompared";
            this.lnkConnectCompared.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lnkConnectCompared.Properties.Appearance.BackColor")));
            this.lnkConnectCompared.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lnkConnectCompared.Properties.Appearance.Font")));
            this.lnkConnectCompared.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lnkConnectCompared.Properties.Appearance.ForeColor")));
            this.lnkConnectCompared.Properties.Appearance.Options.UseBackColor = true;
            this.lnkConnectCompared.Properties.Appearance.Options.UseFont = true;
            this.lnkConnectCompared.Properties.Appearance.Options.UseForeColor = true;
            this.lnkConnectCompared.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkConnectCompared.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.lnkConnectCompared.UseParentColorIfTransparent = true;
            this.lnkConnectCompared.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lnkConnectCompared_OpenLink);
            // 
            // picConn
            // 
            this.picConn.Image = global::ZenmeMex.Oracle.AnalyzeImpact.Properties.Resources.qso_warning_16;
            resources.ApplyResources(this.picConn, "picConn");
            this.picConn.Name = "picConn";
            this.picConn.TabStop = false;
            // 
            // lblConnWarning
            // 
            resources.ApplyResources(this.lblConnWarning, "lblConnWarning");
            this.lblConnWarning.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblConnWarning.Appearance.ForeColor")));
            this.lblConnWarning.Name = "lblConnWarning";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // cConnectionObjComparedSchema
            // 
            resources.ApplyResources(this.cConnectionObjComparedSchema, "cConnectionObjComparedSchema");
            this.cConnectionObjComparedSchema.Name = "cConnectionObjComparedSchema";
            this.cConnectionObjComparedSchema.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("cConnectionObjComparedSchema.Properties.Appearance.BackColor")));
            this.cConnectionObjComparedSchema.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cConnectionObjComparedSchema.Properties.Appearance.Font")));
            this.cConnectionObjComparedSchema.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cConnectionObjComparedSchema.Properties.Appearance.ForeColor")));
            this.cConnectionObjComparedSchema.Properties.Appearance.Options.UseBackColor = true;
            this.cConnectionObjComparedSchema.Properties.Appearance.Options.UseFont = true;
            this.cConnectionObjComparedSchema.Properties.Appearance.Options.UseForeColor = true;
            this.cConnectionObjComparedSchema.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("cConnectionObjComparedSchema.Properties.AppearanceDisabled.ForeColor")));
            this.cConnectionObjComparedSchema.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cConnectionObjComparedSchema.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cConnectionObjComparedSchema.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.cConnectionObjComparedSchema.Properties.NullText = resources.GetString("cConnectionObjComparedSchema.Properties.NullText");
            this.cConnectionObjComparedSchema.Properties.ShowHeader = false;
            this.cConnectionObjComparedSchema.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cConnectionObjComparedSchema_QueryPopUp);
            this.cConnectionObjComparedSchema.EditValueChanged += new System.EventHandler(this.cConnectionObjComparedSchema_EditValueChanged);
            // 
            // lblSchemaCompared
            // 
            resources.ApplyResources(this.lblSchemaCompared, "lblSchemaCompared");
            this.lblSchemaCompared.Name = "lblSchemaCompared";
            // 
            // groupControl2
            // 
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Controls.Add(this.pnlBaseline);
            this.groupControl2.Name = "groupControl2";
            // 
            // pnlBaseline
            // 
            this.pnlBaseline.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlBaseline.Appearance.BackColor")));
            this.pnlBaseline.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.pnlBaseline, "pnlBaseline");
            this.pnlBaseline.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBaseline.Controls.Add(this.tlpComparedDBConnnection);
            this.pnlBaseline.Name = "pnlBaseline";
            // 
            // tlpComparedDBConnnection
            // 
            resources.ApplyResources(this.tlpComparedDBConnnection, "tlpComparedDBConnnection");
            this.tlpComparedDBConnnection.Controls.Add(this.lblConnectionBaseline, 0, 0);
            this.tlpComparedDBConnnection.Controls.Add(this.ucChooseConnectionBaseline, 1, 0);
            this.tlpComparedDBConnnection.Controls.Add(this.lnkConnect, 2, 0);
            this.tlpComparedDBConnnection.Controls.Add(this.cConnectionObjBaselineSchema, 1, 1);
            this.tlpComparedDBConnnection.Controls.Add(this.lblSchema, 0, 1);
            this.tlpComparedDBConnnection.Name = "tlpComparedDBConnnection";
            // 
            // lblConnectionBaseline
            // 
            resources.ApplyResources(this.lblConnectionBaseline, "lblConnectionBaseline");
            this.lblConnectionBaseline.Name = "lblConnectionBaseline";
            // 
            // ucChooseConnectionBaseline
            // 
            resources.ApplyResources(this.ucChooseConnectionBaseline, "ucChooseConnectionBaseline");
            this.ucChooseConnectionBaseline.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucChooseConnectionBaseline.Appearance.BackColor")));
            this.ucChooseConnectionBaseline.Appearance.Options.UseBackColor = true;
            this.ucChooseConnectionBaseline.Appearance.Options.UseFont = true;
            this.ucChooseConnectionBaseline.Name = "ucChooseConnectionBaseline";
            this.ucChooseConnectionBaseline.OnSelectedGroupChanged += new ZenmeMex.Oracle.Common.ucChooseConnection.SelectedGroupEventHandler(this.ucChooseConnectionBaseline_OnSelectedGroupChanged);
            // 
            // lnkConnect
            // 
            resources.ApplyResources(this.lnkConnect, "lnkConnect");
            this.lnkConnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkConnect.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
            this.lnkConnect.Name = "lnkConnect";
            this.lnkConnect.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lnkConnect.Properties.Appearance.BackColor")));
            this.lnkConnect.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lnkConnect.Properties.Appearance.Font")));
            this.lnkConnect.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lnkConnect.Properties.Appearance.ForeColor")));
            this.lnkConnect.Properties.Appearance.Options.UseBackColor = true;
            this.lnkConnect.Properties.Appearance.Options.UseFont = true;
            this.lnkConnect.Properties.Appearance.Options.UseForeColor = true;
            this.lnkConnect.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lnkConnect.Properties.StartKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.lnkConnect.UseParentColorIfTransparent = true;
            this.lnkConnect.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lnkConnect_OpenLink);
            // 
            // cConnectionObjBaselineSchema
            // 
            resources.ApplyResources(this.cConnectionObjBaselineSchema, "cConnectionObjBaselineSchema");
            this.cConnectionObjBaselineSchema.Name = "cConnectionObjBaselineSchema";
            this.cConnectionObjBaselineSchema.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("cConnectionObjBaselineSchema.Properties.Appearance.BackColor")));
            this.cConnectionObjBaselineSchema.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("cConnectionObjBaselineSchema.Properties.Appearance.Font")));
            this.cConnectionObjBaselineSchema.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("cConnectionObjBaselineSchema.Properties.Appearance.ForeColor")));
            this.cConnectionObjBaselineSchema.Properties.Appearance.Options.UseBackColor = true;
            this.cConnectionObjBaselineSchema.Properties.Appearance.Options.UseFont = true;
            this.cConnectionObjBaselineSchema.Properties.Appearance.Options.UseForeColor = true;
            this.cConnectionObjBaselineSchema.Properties.AppearanceDisabled.ForeColor = ((System.Drawing.Color)(resources.GetObject("cConnectionObjBaselineSchema.Properties.AppearanceDisabled.ForeColor")));
            this.cConnectionObjBaselineSchema.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cConnectionObjBaselineSchema.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cConnectionObjBaselineSchema.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.Space);
            this.cConnectionObjBaselineSchema.Properties.NullText = resources.GetString("cConnectionObjBaselineSchema.Properties.NullText");
            this.cConnectionObjBaselineSchema.Properties.ShowHeader = false;
            this.cConnectionObjBaselineSchema.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.cConnectionObjBaselineSchema_QueryPopUp);
            this.cConnectionObjBaselineSchema.EditValueChanged += new System.EventHandler(this.cConnectionObjBaselineSchema_EditValueChanged);
            this.cConnectionObjBaselineSchema.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.cConnectionObjBaselineSchema_EditValueChanging);
            // 
            // lblSchema
            // 
            resources.ApplyResources(this.lblSchema, "lblSchema");
            this.lblSchema.Name = "lblSchema";
            // 
            // ucAIMAdviseDBDetailsMidUI
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAIMAdviseDBDetailsMidUI.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBaselineDB);
            this.Name = "ucAIMAdviseDBDetailsMidUI";
            this.Load += new System.EventHandler(this.ucAIMAdviseDBDetails_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBaselineDB)).EndInit();
            this.pnlBaselineDB.ResumeLayout(false);
            this.tlpBaselineDB.ResumeLayout(false);
            this.tlpBaselineDB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlCompareDB)).EndInit();
            this.pnlCompareDB.ResumeLayout(false);
            this.pnlCompareDB.PerformLayout();
            this.tlpBaselineDBConnection.ResumeLayout(false);
            this.tlpBaselineDBConnection.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkConnectCompared.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cConnectionObjComparedSchema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBaseline)).EndInit();
            this.pnlBaseline.ResumeLayout(false);
            this.pnlBaseline.PerformLayout();
            this.tlpComparedDBConnnection.ResumeLayout(false);
            this.tlpComparedDBConnnection.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkConnect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cConnectionObjBaselineSchema.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlBaselineDB;
        private System.Windows.Forms.TableLayoutPanel tlpBaselineDB;
        private DevExpress.XtraEditors.PanelControl pnlCompareDB;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl groupControl1;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl groupControl2;
        private DevExpress.XtraEditors.PanelControl pnlBaseline;
        private ZenmeMex.Common.cConnectionObjectEditor cConnectionObjBaselineSchema;
        private DevExpress.XtraEditors.LabelControl lblConnectionBaseline;
        private ZenmeMex.Oracle.Common.ucChooseConnection ucChooseConnectionBaseline;
        private DevExpress.XtraEditors.LabelControl lblSchema;
        private ZenmeMex.Common.DevExpressHyperLinkEdit lnkConnect;
        private ZenmeMex.Common.BaseTableLayoutPanel tlpBaselineDBConnection;
        private DevExpress.XtraEditors.LabelControl lblConnectionCompared;
        private ZenmeMex.Oracle.Common.ucChooseConnection ucChooseConnectionCompared;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private ZenmeMex.Common.DevExpressHyperLinkEdit lnkConnectCompared;
        private System.Windows.Forms.PictureBox picConn;
        private DevExpress.XtraEditors.LabelControl lblConnWarning;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private ZenmeMex.Common.cConnectionObjectEditor cConnectionObjComparedSchema;
        private DevExpress.XtraEditors.LabelControl lblSchemaCompared;
        private ZenmeMex.Common.BaseTableLayoutPanel tlpComparedDBConnnection;
    }
}
