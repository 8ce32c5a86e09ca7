namespace ZenmeMex.Oracle.AnalyzeImpact
{
    partial class ucAIMAdviseScriptDetailsMidUI
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAIMAdviseScriptDetailsMidUI));
            this.pnlBaselineDB = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.grpDBConnection = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.lnkConnect = new ZenmeMex.Common.DevExpressHyperLinkEdit(this.components);
            this.picConn = new System.Windows.Forms.PictureBox();
            this.lblConnWarning = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ucChooseConnectionBaseline = new ZenmeMex.Oracle.Common.ucChooseConnection();
            this.lblSchema = new DevExpress.XtraEditors.LabelControl();
            this.lblConnectionBaseline = new DevExpress.XtraEditors.LabelControl();
            this.cConnectionObjBaselineSchema = new ZenmeMex.Common.cConnectionObjectEditor();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ucScriptPanelPre = new ZenmeMex.Oracle.AnalyzeImpact.ucScriptPanel();
            this.ucScriptPanelPost = new ZenmeMex.Oracle.AnalyzeImpact.ucScriptPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBaselineDB)).BeginInit();
            this.pnlBaselineDB.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDBConnection)).BeginInit();
            this.grpDBConnection.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkConnect.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cConnectionObjBaselineSchema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBaselineDB
            // 
            this.pnlBaselineDB.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlBaselineDB.Appearance.BackColor")));
            this.pnlBaselineDB.Appearance.Options.UseBackColor = true;
            this.pnlBaselineDB.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBaselineDB.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.pnlBaselineDB, "pnlBaselineDB");
            this.pnlBaselineDB.Name = "pnlBaselineDB";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.panelControl3, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.panelControl6, 0, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // panelControl3
            // 
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.grpDBConnection);
            this.panelControl3.Name = "panelControl3";
            // 
            // grpDBConnection
            // 
            resources.ApplyResources(this.grpDBConnection, "grpDBConnection");
            this.grpDBConnection.Controls.Add(this.tableLayoutPanel7);
            this.grpDBConnection.Name = "grpDBConnection";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.flowLayoutPanel2, 3, 0);
            this.tableLayoutPanel7.Controls.Add(this.panelControl1, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.lblSchema, 0, 1);
            this.tableLayoutPanel7.Controls.Add(this.lblConnectionBaseline, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.cConnectionObjBaselineSchema, 1, 1);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // flowLayoutPanel2
            // 
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Controls.Add(this.lnkConnect);
            this.flowLayoutPanel2.Controls.Add(this.picConn);
            this.flowLayoutPanel2.Controls.Add(this.lblConnWarning);
            this.flowLayoutPanel2.Controls.Add(this.tableLayoutPanel1);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // lnkConnect
            // 
            resources.ApplyResources(this.lnkConnect, "lnkConnect");
            this.lnkConnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkConnect.FontLineStyle = ZenmeMex.Common.TFontLineStyle.None;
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
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.ucChooseConnectionBaseline);
            this.panelControl1.Name = "panelControl1";
            // 
            // ucChooseConnectionBaseline
            // 
            this.ucChooseConnectionBaseline.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucChooseConnectionBaseline.Appearance.BackColor")));
            this.ucChooseConnectionBaseline.Appearance.Options.UseBackColor = true;
            this.ucChooseConnectionBaseline.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.ucChooseConnectionBaseline, "ucChooseConnectionBaseline");
            this.ucChooseConnectionBaseline.Name = "ucChooseConnectionBaseline";
            this.ucChooseConnectionBaseline.OnSelectedGroupChanged += new ZenmeMex.Oracle.Common.ucChooseConnection.SelectedGroupEventHandler(this.ucChooseConnectionBaseline_OnSelectedGroupChanged);
            // 
            // lblSchema
            // 
            resources.ApplyResources(this.lblSchema, "lblSchema");
            this.lblSchema.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblSchema.Name = "lblSchema";
            // 
            // lblConnectionBaseline
            // 
            resources.ApplyResources(this.lblConnectionBaseline, "lblConnectionBaseline");
            this.lblConnectionBaseline.Name = "lblConnectionBaseline";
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
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.Name = "panelControl6";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.ucScriptPanelPre, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.ucScriptPanelPost, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ucScriptPanelPre
            // 
            resources.ApplyResources(this.ucScriptPanelPre, "ucScriptPanelPre");
            this.ucScriptPanelPre.Name = "ucScriptPanelPre";
            this.ucScriptPanelPre.ReadOnly = false;
            this.ucScriptPanelPre.ShowGroupCaption = true;
            // 
            // ucScriptPanelPost
            // 
            resources.ApplyResources(this.ucScriptPanelPost, "ucScriptPanelPost");
            this.ucScriptPanelPost.Name = "ucScriptPanelPost";
            this.ucScriptPanelPost.ReadOnly = false;
            this.ucScriptPanelPost.ShowGroupCaption = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // ucAIMAdviseScriptDetailsMidUI
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAIMAdviseScriptDetailsMidUI.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlBaselineDB);
            this.Name = "ucAIMAdviseScriptDetailsMidUI";
            this.Load += new System.EventHandler(this.ucAIMAdviseScriptDetailsMidUI_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBaselineDB)).EndInit();
            this.pnlBaselineDB.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.panelControl3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpDBConnection)).EndInit();
            this.grpDBConnection.ResumeLayout(false);
            this.grpDBConnection.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lnkConnect.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picConn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cConnectionObjBaselineSchema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl pnlBaselineDB;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private DevExpress.XtraEditors.LabelControl lblConnectionBaseline;
        private ZenmeMex.Common.cConnectionObjectEditor cConnectionObjBaselineSchema;
        private ZenmeMex.Oracle.Common.ucChooseConnection ucChooseConnectionBaseline;
        private DevExpress.XtraEditors.LabelControl lblSchema;
        private ZenmeMex.Common.DevExpressHyperLinkEdit lnkConnect;
        private ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl grpDBConnection;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.PictureBox picConn;
        private DevExpress.XtraEditors.LabelControl lblConnWarning;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private ucScriptPanel ucScriptPanelPost;
        private ucScriptPanel ucScriptPanelPre;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

    }
}
