namespace ZenmeMex.SQLSvr.Common
{
    partial class frmSelectConnection
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectConnection));
            this.grpSelectDatabaseAndUser = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.ucDbaseUserList = new ucDBSchemaList();
            this.lblDesc = new DevExpress.XtraEditors.LabelControl();
            this.BtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.BtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.grpSelectConnection = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.lblConnectionMessageContent = new DevExpress.XtraEditors.LabelControl();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.pceShowDetails = new ZenmeMex.Common.DevExpressPopupContainerEdit();
            this.pccShowDetail = new ZenmeMex.Common.DevExpressPopupContainerControl(this.components);
            this.edtDBMessage = new DevExpress.XtraEditors.MemoEdit();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.TxtPassword = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.chkSavePassword = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblUser = new DevExpress.XtraEditors.LabelControl();
            this.lblUserValue = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSQLAuthentication = new DevExpress.XtraEditors.LabelControl();
            this.lblAuthentication = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ucConnection = new ucChooseConnection();
            this.hlpSelectConnection = new System.Windows.Forms.HelpProvider();
            this.tblBottomTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectDatabaseAndUser)).BeginInit();
            this.grpSelectDatabaseAndUser.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectConnection)).BeginInit();
            this.grpSelectConnection.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pceShowDetails.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccShowDetail)).BeginInit();
            this.pccShowDetail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtDBMessage.Properties)).BeginInit();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TxtPassword.Properties)).BeginInit();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkSavePassword.Properties)).BeginInit();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tblBottomTableLayout.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSelectDatabaseAndUser
            // 
            this.grpSelectDatabaseAndUser.Appearance.Options.UseFont = true;
            this.grpSelectDatabaseAndUser.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.grpSelectDatabaseAndUser, "grpSelectDatabaseAndUser");
            this.grpSelectDatabaseAndUser.Name = "grpSelectDatabaseAndUser";
            this.hlpSelectConnection.SetShowHelp(this.grpSelectDatabaseAndUser, ((bool)(resources.GetObject("grpSelectDatabaseAndUser.ShowHelp"))));
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.ucDbaseUserList, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.lblDesc, 0, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.hlpSelectConnection.SetShowHelp(this.tableLayoutPanel4, ((bool)(resources.GetObject("tableLayoutPanel4.ShowHelp"))));
            // 
            // ucDbaseUserList
            // 
            this.ucDbaseUserList.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDbaseUserList.Appearance.BackColor")));
            this.ucDbaseUserList.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucDbaseUserList.Appearance.Font")));
            this.ucDbaseUserList.Appearance.Options.UseBackColor = true;
            this.ucDbaseUserList.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.ucDbaseUserList, "ucDbaseUserList");
            this.ucDbaseUserList.Horizontal = true;
            this.ucDbaseUserList.Name = "ucDbaseUserList";
            this.ucDbaseUserList.NeedToPopCheckPasswordWindow = false;
            this.ucDbaseUserList.RowSpace = 6;
            this.hlpSelectConnection.SetShowHelp(this.ucDbaseUserList, ((bool)(resources.GetObject("ucDbaseUserList.ShowHelp"))));
            // 
            // lblDesc
            // 
            this.lblDesc.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblDesc.Appearance.ForeColor")));
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.Name = "lblDesc";
            this.hlpSelectConnection.SetShowHelp(this.lblDesc, ((bool)(resources.GetObject("lblDesc.ShowHelp"))));
            // 
            // BtnCancel
            // 
            resources.ApplyResources(this.BtnCancel, "BtnCancel");
            this.BtnCancel.Appearance.Options.UseFont = true;
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Name = "BtnCancel";
            this.hlpSelectConnection.SetShowHelp(this.BtnCancel, ((bool)(resources.GetObject("BtnCancel.ShowHelp"))));
            // 
            // BtnOK
            // 
            resources.ApplyResources(this.BtnOK, "BtnOK");
            this.BtnOK.Appearance.Options.UseFont = true;
            this.BtnOK.Name = "BtnOK";
            this.hlpSelectConnection.SetShowHelp(this.BtnOK, ((bool)(resources.GetObject("BtnOK.ShowHelp"))));
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // grpSelectConnection
            // 
            this.grpSelectConnection.Appearance.Options.UseFont = true;
            this.grpSelectConnection.Controls.Add(this.tableLayoutPanel7);
            this.grpSelectConnection.Controls.Add(this.tableLayoutPanel9);
            this.grpSelectConnection.Controls.Add(this.tableLayoutPanel6);
            this.grpSelectConnection.Controls.Add(this.tableLayoutPanel3);
            resources.ApplyResources(this.grpSelectConnection, "grpSelectConnection");
            this.grpSelectConnection.Name = "grpSelectConnection";
            this.hlpSelectConnection.SetShowHelp(this.grpSelectConnection, ((bool)(resources.GetObject("grpSelectConnection.ShowHelp"))));
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.lblConnectionMessageContent, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.panelControl1, 1, 1);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.hlpSelectConnection.SetShowHelp(this.tableLayoutPanel7, ((bool)(resources.GetObject("tableLayoutPanel7.ShowHelp"))));
            // 
            // lblConnectionMessageContent
            // 
            this.lblConnectionMessageContent.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblConnectionMessageContent.Appearance.ImageIndex = 0;
            this.lblConnectionMessageContent.Appearance.ImageList = this.imageList1;
            this.lblConnectionMessageContent.AutoEllipsis = true;
            resources.ApplyResources(this.lblConnectionMessageContent, "lblConnectionMessageContent");
            this.lblConnectionMessageContent.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblConnectionMessageContent.Name = "lblConnectionMessageContent";
            this.hlpSelectConnection.SetShowHelp(this.lblConnectionMessageContent, ((bool)(resources.GetObject("lblConnectionMessageContent.ShowHelp"))));
            this.lblConnectionMessageContent.TextChanged += new System.EventHandler(this.lblConnectionMessageContent_TextChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "qso_error.png");
            this.imageList1.Images.SetKeyName(1, "qso_warning_16.png");
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.pceShowDetails);
            this.panelControl1.Controls.Add(this.pccShowDetail);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            this.hlpSelectConnection.SetShowHelp(this.panelControl1, ((bool)(resources.GetObject("panelControl1.ShowHelp"))));
            // 
            // pceShowDetails
            // 
            resources.ApplyResources(this.pceShowDetails, "pceShowDetails");
            this.pceShowDetails.Name = "pceShowDetails";
            this.pceShowDetails.Properties.AllowFocused = false;
            this.pceShowDetails.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pceShowDetails.Properties.Appearance.BackColor")));
            this.pceShowDetails.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("pceShowDetails.Properties.Appearance.ForeColor")));
            this.pceShowDetails.Properties.Appearance.Options.UseBackColor = true;
            this.pceShowDetails.Properties.Appearance.Options.UseFont = true;
            this.pceShowDetails.Properties.Appearance.Options.UseForeColor = true;
            this.pceShowDetails.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pceShowDetails.Properties.CloseOnLostFocus = false;
            this.pceShowDetails.Properties.CloseOnOuterMouseClick = false;
            this.pceShowDetails.Properties.PopupControl = this.pccShowDetail;
            this.hlpSelectConnection.SetShowHelp(this.pceShowDetails, ((bool)(resources.GetObject("pceShowDetails.ShowHelp"))));
            this.pceShowDetails.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.pceShowDetails_QueryPopUp);
            this.pceShowDetails.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.pceShowDetails_Closed);
            this.pceShowDetails.MouseEnter += new System.EventHandler(this.pceShowDetails_MouseEnter);
            this.pceShowDetails.MouseLeave += new System.EventHandler(this.pceShowDetails_MouseLeave);
            // 
            // pccShowDetail
            // 
            this.pccShowDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.pccShowDetail.Controls.Add(this.edtDBMessage);
            resources.ApplyResources(this.pccShowDetail, "pccShowDetail");
            this.pccShowDetail.Name = "pccShowDetail";
            this.hlpSelectConnection.SetShowHelp(this.pccShowDetail, ((bool)(resources.GetObject("pccShowDetail.ShowHelp"))));
            // 
            // edtDBMessage
            // 
            resources.ApplyResources(this.edtDBMessage, "edtDBMessage");
            this.edtDBMessage.Name = "edtDBMessage";
            this.edtDBMessage.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("edtDBMessage.Properties.Appearance.BackColor")));
            this.edtDBMessage.Properties.Appearance.Options.UseBackColor = true;
            this.edtDBMessage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.edtDBMessage.Properties.ReadOnly = true;
            this.hlpSelectConnection.SetShowHelp(this.edtDBMessage, ((bool)(resources.GetObject("edtDBMessage.ShowHelp"))));
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel8, 1, 0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.hlpSelectConnection.SetShowHelp(this.tableLayoutPanel9, ((bool)(resources.GetObject("tableLayoutPanel9.ShowHelp"))));
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.lblPassword, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.TxtPassword, 1, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.hlpSelectConnection.SetShowHelp(this.tableLayoutPanel5, ((bool)(resources.GetObject("tableLayoutPanel5.ShowHelp"))));
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            this.hlpSelectConnection.SetShowHelp(this.lblPassword, ((bool)(resources.GetObject("lblPassword.ShowHelp"))));
            // 
            // TxtPassword
            // 
            resources.ApplyResources(this.TxtPassword, "TxtPassword");
            this.TxtPassword.Name = "TxtPassword";
            this.TxtPassword.Properties.Appearance.Options.UseFont = true;
            this.TxtPassword.Properties.PasswordChar = '*';
            this.hlpSelectConnection.SetShowHelp(this.TxtPassword, ((bool)(resources.GetObject("TxtPassword.ShowHelp"))));
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.chkSavePassword, 0, 0);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            this.hlpSelectConnection.SetShowHelp(this.tableLayoutPanel8, ((bool)(resources.GetObject("tableLayoutPanel8.ShowHelp"))));
            // 
            // chkSavePassword
            // 
            resources.ApplyResources(this.chkSavePassword, "chkSavePassword");
            this.chkSavePassword.Name = "chkSavePassword";
            this.chkSavePassword.Properties.Appearance.Options.UseFont = true;
            this.chkSavePassword.Properties.Caption = resources.GetString("chkSavePassword.Properties.Caption");
            this.hlpSelectConnection.SetShowHelp(this.chkSavePassword, ((bool)(resources.GetObject("chkSavePassword.ShowHelp"))));
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.hlpSelectConnection.SetShowHelp(this.tableLayoutPanel6, ((bool)(resources.GetObject("tableLayoutPanel6.ShowHelp"))));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblUser, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblUserValue, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.hlpSelectConnection.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
            // 
            // lblUser
            // 
            resources.ApplyResources(this.lblUser, "lblUser");
            this.lblUser.Name = "lblUser";
            this.hlpSelectConnection.SetShowHelp(this.lblUser, ((bool)(resources.GetObject("lblUser.ShowHelp"))));
            // 
            // lblUserValue
            // 
            resources.ApplyResources(this.lblUserValue, "lblUserValue");
            this.lblUserValue.Name = "lblUserValue";
            this.hlpSelectConnection.SetShowHelp(this.lblUserValue, ((bool)(resources.GetObject("lblUserValue.ShowHelp"))));
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblSQLAuthentication, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblAuthentication, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.hlpSelectConnection.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
            // 
            // lblSQLAuthentication
            // 
            resources.ApplyResources(this.lblSQLAuthentication, "lblSQLAuthentication");
            this.lblSQLAuthentication.Name = "lblSQLAuthentication";
            this.hlpSelectConnection.SetShowHelp(this.lblSQLAuthentication, ((bool)(resources.GetObject("lblSQLAuthentication.ShowHelp"))));
            // 
            // lblAuthentication
            // 
            resources.ApplyResources(this.lblAuthentication, "lblAuthentication");
            this.lblAuthentication.Name = "lblAuthentication";
            this.hlpSelectConnection.SetShowHelp(this.lblAuthentication, ((bool)(resources.GetObject("lblAuthentication.ShowHelp"))));
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.ucConnection, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.hlpSelectConnection.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            this.hlpSelectConnection.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
            // 
            // ucConnection
            // 
            this.ucConnection.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucConnection.Appearance.BackColor")));
            this.ucConnection.Appearance.Options.UseBackColor = true;
            this.ucConnection.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.ucConnection, "ucConnection");
            this.ucConnection.Name = "ucConnection";
            this.hlpSelectConnection.SetShowHelp(this.ucConnection, ((bool)(resources.GetObject("ucConnection.ShowHelp"))));
            this.ucConnection.OnSelectedGroupChanged += new ucChooseConnection.SelectedGroupEventHandler(this.ucConnection_OnSelectedGroupChanged);
            // 
            // tblBottomTableLayout
            // 
            resources.ApplyResources(this.tblBottomTableLayout, "tblBottomTableLayout");
            this.tblBottomTableLayout.Controls.Add(this.BtnOK, 1, 0);
            this.tblBottomTableLayout.Controls.Add(this.BtnCancel, 2, 0);
            this.tblBottomTableLayout.Name = "tblBottomTableLayout";
            this.hlpSelectConnection.SetShowHelp(this.tblBottomTableLayout, ((bool)(resources.GetObject("tblBottomTableLayout.ShowHelp"))));
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.Controls.Add(this.grpSelectConnection, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.grpSelectDatabaseAndUser, 0, 1);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            this.hlpSelectConnection.SetShowHelp(this.tableLayoutPanel10, ((bool)(resources.GetObject("tableLayoutPanel10.ShowHelp"))));
            // 
            // frmSelectConnection
            // 
            this.AcceptButton = this.BtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.Controls.Add(this.tblBottomTableLayout);
            this.Controls.Add(this.tableLayoutPanel10);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectConnection";
            this.hlpSelectConnection.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSelectConnection_Load);
            this.Shown += new System.EventHandler(this.frmSelectConnection_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectDatabaseAndUser)).EndInit();
            this.grpSelectDatabaseAndUser.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectConnection)).EndInit();
            this.grpSelectConnection.ResumeLayout(false);
            this.grpSelectConnection.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pceShowDetails.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pccShowDetail)).EndInit();
            this.pccShowDetail.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtDBMessage.Properties)).EndInit();
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TxtPassword.Properties)).EndInit();
            this.tableLayoutPanel8.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkSavePassword.Properties)).EndInit();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tblBottomTableLayout.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.GroupControl grpSelectDatabaseAndUser;
        private ucDBSchemaList ucDbaseUserList;
        private DevExpress.XtraEditors.LabelControl lblDesc;
        private DevExpress.XtraEditors.SimpleButton BtnCancel;
        private DevExpress.XtraEditors.SimpleButton BtnOK;
        private DevExpress.XtraEditors.GroupControl grpSelectConnection;
        private DevExpress.XtraEditors.LabelControl lblSQLAuthentication;
        private DevExpress.XtraEditors.LabelControl lblUserValue;
        private DevExpress.XtraEditors.LabelControl lblUser;
        private ZenmeMex.Common.DevExpressPopupContainerControl pccShowDetail;
        private DevExpress.XtraEditors.MemoEdit edtDBMessage;
        private DevExpress.XtraEditors.LabelControl lblConnectionMessageContent;
        private ucChooseConnection ucConnection;
        private DevExpress.XtraEditors.CheckEdit chkSavePassword;
        private DevExpress.XtraEditors.TextEdit TxtPassword;
        private DevExpress.XtraEditors.LabelControl lblPassword;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private ZenmeMex.Common.DevExpressPopupContainerEdit pceShowDetails;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.HelpProvider hlpSelectConnection;
        private System.Windows.Forms.TableLayoutPanel tblBottomTableLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl lblAuthentication;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
    }
}
