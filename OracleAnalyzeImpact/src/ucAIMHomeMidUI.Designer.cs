namespace ZenmeMex.Oracle.AnalyzeImpact
{
    partial class ucAIMHomeMidUI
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ZenmeMex.Oracle.AnalyzeImpact.ucAIMHomeMidUI));
			ZenmeMex.Common.RecentHeadButton recentHeadButton1 = new ZenmeMex.Common.RecentHeadButton();
			ZenmeMex.Common.RecentHeadButton recentHeadButton2 = new ZenmeMex.Common.RecentHeadButton();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlDesc = new ZenmeMex.Common.VSPanel();
			this.txtDesc = new ZenmeMex.Common.DevExpressRichTextEdit();
			this.pnlRecent = new ZenmeMex.Common.VSPanel();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.ucRecentSession = new ZenmeMex.Common.ucRecentBrowser();
			this.pnlNewImpact = new DevExpress.XtraEditors.PanelControl();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
			this.btnScript = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
			this.btnCompareDB = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
			this.btnParaChange = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.btnIdxImpact = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.pnlOpenedSession = new ZenmeMex.Common.VSPanel();
			this.ucViewOpenedSession = new ZenmeMex.Common.ucViewSession();
			this.lblHome = new DevExpress.XtraEditors.LabelControl();
			this.imgList24Size = new DevExpress.Utils.ImageCollection(this.components);
			this.btnOtherImpact_DatabaseVersion = new DevExpress.XtraBars.BarButtonItem();
			this.btnOtherImpact_HardwareChanges = new DevExpress.XtraBars.BarButtonItem();
			this.btnOtherImpact_ConfigurationChanges = new DevExpress.XtraBars.BarButtonItem();
			this.btnOtherImpact_DatabaseDistribution = new DevExpress.XtraBars.BarButtonItem();
			this.btnOtherImpact_Parameters = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.popupCtrlGenInfo = new ZenmeMex.Common.DevExpressPopupContainerControl(this.components);
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.hlpAIMHome = new System.Windows.Forms.HelpProvider();
			this.tableLayoutPanel1.SuspendLayout();
			this.pnlDesc.SuspendLayout();
			this.pnlRecent.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlNewImpact)).BeginInit();
			this.pnlNewImpact.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
			this.panelControl4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
			this.panelControl5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
			this.panelControl6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.pnlOpenedSession.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.imgList24Size)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupCtrlGenInfo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.pnlDesc, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.pnlRecent, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panelControl2, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.hlpAIMHome.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
			this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLayoutPanel1_Paint);
			// 
			// pnlDesc
			// 
			resources.ApplyResources(this.pnlDesc, "pnlDesc");
			this.pnlDesc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(168)))), ((int)(((byte)(228)))));
			this.pnlDesc.ContentBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(216)))), ((int)(((byte)(243)))));
			this.pnlDesc.Controls.Add(this.txtDesc);
			this.pnlDesc.Name = "pnlDesc";
			this.hlpAIMHome.SetShowHelp(this.pnlDesc, ((bool)(resources.GetObject("pnlDesc.ShowHelp"))));
			this.pnlDesc.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlDesc_Paint);
			// 
			// txtDesc
			// 
			this.txtDesc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(216)))), ((int)(((byte)(243)))));
			this.txtDesc.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.txtDesc, "txtDesc");
			this.txtDesc.Cursor = System.Windows.Forms.Cursors.Default;
			this.txtDesc.LinkFontSize = 17;
			this.txtDesc.Name = "txtDesc";
			this.txtDesc.ReadOnly = true;
			this.hlpAIMHome.SetShowHelp(this.txtDesc, ((bool)(resources.GetObject("txtDesc.ShowHelp"))));
			this.txtDesc.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.txtDesc_LinkClicked);
			this.txtDesc.TextChanged += new System.EventHandler(this.txtDesc_TextChanged);
			// 
			// pnlRecent
			// 
			resources.ApplyResources(this.pnlRecent, "pnlRecent");
			this.pnlRecent.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(168)))), ((int)(((byte)(228)))));
			this.tableLayoutPanel1.SetColumnSpan(this.pnlRecent, 2);
			this.pnlRecent.ContentBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(224)))), ((int)(((byte)(248)))));
			this.pnlRecent.Controls.Add(this.tableLayoutPanel4);
			this.pnlRecent.Name = "pnlRecent";
			this.hlpAIMHome.SetShowHelp(this.pnlRecent, ((bool)(resources.GetObject("pnlRecent.ShowHelp"))));
			this.pnlRecent.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlRecent_Paint);
			// 
			// tableLayoutPanel4
			// 
			this.tableLayoutPanel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(224)))), ((int)(((byte)(248)))));
			resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
			this.tableLayoutPanel4.Controls.Add(this.ucRecentSession, 0, 1);
			this.tableLayoutPanel4.Controls.Add(this.pnlNewImpact, 0, 0);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.hlpAIMHome.SetShowHelp(this.tableLayoutPanel4, ((bool)(resources.GetObject("tableLayoutPanel4.ShowHelp"))));
			// 
			// ucRecentSession
			// 
			this.ucRecentSession.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(224)))), ((int)(((byte)(248)))));
			this.ucRecentSession.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucRecentSession, "ucRecentSession");
			resources.ApplyResources(recentHeadButton1, "recentHeadButton1");
			recentHeadButton1.Font = new System.Drawing.Font("Tahoma", 9.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			recentHeadButton1.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
			recentHeadButton1.ForeColor = System.Drawing.Color.Blue;
			recentHeadButton1.UnderLineForeColor = System.Drawing.Color.Red;
			recentHeadButton1.Visible = false;
			resources.ApplyResources(recentHeadButton2, "recentHeadButton2");
			recentHeadButton2.Font = new System.Drawing.Font("Tahoma", 8.25F);
			recentHeadButton2.FontLineStyle = ZenmeMex.Common.TFontLineStyle.Underline;
			recentHeadButton2.Image = global::ZenmeMex.Oracle.AnalyzeImpact.Properties.Resources.qso_open;
			recentHeadButton2.UnderLineForeColor = System.Drawing.Color.Blue;
			this.ucRecentSession.HeadButtons.AddRange(new ZenmeMex.Common.RecentHeadButton[] {
            recentHeadButton1,
            recentHeadButton2});
			this.ucRecentSession.Name = "ucRecentSession";
			this.ucRecentSession.RecentCaptionFont = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ucRecentSession.RecentItemFont = new System.Drawing.Font("Tahoma", 8.25F);
			this.hlpAIMHome.SetShowHelp(this.ucRecentSession, ((bool)(resources.GetObject("ucRecentSession.ShowHelp"))));
			this.ucRecentSession.ButtonClick += new ZenmeMex.Common.ButtonClickedEventHandler(this.ucRecentSession_ButtonClick);
			this.ucRecentSession.RecentItemClicked += new ZenmeMex.Common.RecentItemClickedEventHandler(this.ucRecentSession_RecentItemClicked);
			this.ucRecentSession.RecentItemDelete += new ZenmeMex.Common.RecentItemDeleteEventHandler(this.ucRecentSession_RecentItemDelete);
			// 
			// pnlNewImpact
			// 
			this.pnlNewImpact.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.pnlNewImpact.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.pnlNewImpact, "pnlNewImpact");
			this.pnlNewImpact.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pnlNewImpact.Controls.Add(this.tableLayoutPanel3);
			this.pnlNewImpact.Name = "pnlNewImpact";
			this.hlpAIMHome.SetShowHelp(this.pnlNewImpact, ((bool)(resources.GetObject("pnlNewImpact.ShowHelp"))));
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.panelControl4, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.panelControl5, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.panelControl6, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.labelControl1, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.panelControl3, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.labelControl2, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.labelControl3, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this.labelControl4, 1, 3);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.hlpAIMHome.SetShowHelp(this.tableLayoutPanel3, ((bool)(resources.GetObject("tableLayoutPanel3.ShowHelp"))));
			// 
			// panelControl4
			// 
			resources.ApplyResources(this.panelControl4, "panelControl4");
			this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl4.Controls.Add(this.btnScript);
			this.panelControl4.Name = "panelControl4";
			this.hlpAIMHome.SetShowHelp(this.panelControl4, ((bool)(resources.GetObject("panelControl4.ShowHelp"))));
			// 
			// btnScript
			// 
			this.btnScript.AutosizeGroupID = "0";
			resources.ApplyResources(this.btnScript, "btnScript");
			this.btnScript.Name = "btnScript";
			this.hlpAIMHome.SetShowHelp(this.btnScript, ((bool)(resources.GetObject("btnScript.ShowHelp"))));
			this.btnScript.Click += new System.EventHandler(this.btnScript_Click);
			// 
			// panelControl5
			// 
			resources.ApplyResources(this.panelControl5, "panelControl5");
			this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl5.Controls.Add(this.btnCompareDB);
			this.panelControl5.Name = "panelControl5";
			this.hlpAIMHome.SetShowHelp(this.panelControl5, ((bool)(resources.GetObject("panelControl5.ShowHelp"))));
			// 
			// btnCompareDB
			// 
			this.btnCompareDB.AutosizeGroupID = "0";
			resources.ApplyResources(this.btnCompareDB, "btnCompareDB");
			this.btnCompareDB.Name = "btnCompareDB";
			this.hlpAIMHome.SetShowHelp(this.btnCompareDB, ((bool)(resources.GetObject("btnCompareDB.ShowHelp"))));
			this.btnCompareDB.Click += new System.EventHandler(this.btnCompareDB_Click);
			// 
			// panelControl6
			// 
			resources.ApplyResources(this.panelControl6, "panelControl6");
			this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl6.Controls.Add(this.btnParaChange);
			this.panelControl6.Name = "panelControl6";
			this.hlpAIMHome.SetShowHelp(this.panelControl6, ((bool)(resources.GetObject("panelControl6.ShowHelp"))));
			// 
			// btnParaChange
			// 
			this.btnParaChange.AutosizeGroupID = "0";
			resources.ApplyResources(this.btnParaChange, "btnParaChange");
			this.btnParaChange.Name = "btnParaChange";
			this.hlpAIMHome.SetShowHelp(this.btnParaChange, ((bool)(resources.GetObject("btnParaChange.ShowHelp"))));
			this.btnParaChange.Click += new System.EventHandler(this.btnParaChange_Click);
			// 
			// labelControl1
			// 
			this.labelControl1.Appearance.Options.UseTextOptions = true;
			this.labelControl1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.Name = "labelControl1";
			this.hlpAIMHome.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
			// 
			// panelControl3
			// 
			resources.ApplyResources(this.panelControl3, "panelControl3");
			this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl3.Controls.Add(this.btnIdxImpact);
			this.panelControl3.Name = "panelControl3";
			this.btnIdxImpact.Appearance.Options.UseFont = true;
			// 
			// btnIdxImpact
			// 
			this.btnIdxImpact.AutosizeGroupID = "0";
			resources.ApplyResources(this.btnIdxImpact, "btnIdxImpact");
			this.btnIdxImpact.Name = "btnIdxImpact";
			this.hlpAIMHome.SetShowHelp(this.btnIdxImpact, ((bool)(resources.GetObject("btnIdxImpact.ShowHelp"))));
			this.btnIdxImpact.Click += new System.EventHandler(this.btnIdxImpact_Click);
			// 
			// labelControl2
			// 
			this.labelControl2.Appearance.Options.UseTextOptions = true;
			this.labelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.labelControl2, "labelControl2");
			this.labelControl2.Name = "labelControl2";
			this.hlpAIMHome.SetShowHelp(this.labelControl2, ((bool)(resources.GetObject("labelControl2.ShowHelp"))));
			// 
			// labelControl3
			// 
			this.labelControl3.Appearance.Options.UseTextOptions = true;
			this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.labelControl3, "labelControl3");
			this.labelControl3.Name = "labelControl3";
			this.hlpAIMHome.SetShowHelp(this.labelControl3, ((bool)(resources.GetObject("labelControl3.ShowHelp"))));
			// 
			// labelControl4
			// 
			this.labelControl4.Appearance.Options.UseTextOptions = true;
			this.labelControl4.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
			resources.ApplyResources(this.labelControl4, "labelControl4");
			this.labelControl4.Name = "labelControl4";
			this.hlpAIMHome.SetShowHelp(this.labelControl4, ((bool)(resources.GetObject("labelControl4.ShowHelp"))));
			// 
			// panelControl2
			// 
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.tableLayoutPanel1.SetColumnSpan(this.panelControl2, 3);
			this.panelControl2.Controls.Add(this.tableLayoutPanel5);
			this.panelControl2.Name = "panelControl2";
			this.hlpAIMHome.SetShowHelp(this.panelControl2, ((bool)(resources.GetObject("panelControl2.ShowHelp"))));
			// 
			// tableLayoutPanel5
			// 
			resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
			this.tableLayoutPanel5.Controls.Add(this.pnlOpenedSession, 1, 0);
			this.tableLayoutPanel5.Controls.Add(this.lblHome, 0, 0);
			this.tableLayoutPanel5.Name = "tableLayoutPanel5";
			this.hlpAIMHome.SetShowHelp(this.tableLayoutPanel5, ((bool)(resources.GetObject("tableLayoutPanel5.ShowHelp"))));
			// 
			// pnlOpenedSession
			// 
			resources.ApplyResources(this.pnlOpenedSession, "pnlOpenedSession");
			this.pnlOpenedSession.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(119)))), ((int)(((byte)(168)))), ((int)(((byte)(228)))));
			this.pnlOpenedSession.ContentBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(224)))), ((int)(((byte)(248)))));
			this.pnlOpenedSession.Controls.Add(this.ucViewOpenedSession);
			this.pnlOpenedSession.Name = "pnlOpenedSession";
			this.hlpAIMHome.SetShowHelp(this.pnlOpenedSession, ((bool)(resources.GetObject("pnlOpenedSession.ShowHelp"))));
			// 
			// ucViewOpenedSession
			// 
			this.ucViewOpenedSession.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(224)))), ((int)(((byte)(248)))));
			this.ucViewOpenedSession.Appearance.Options.UseBackColor = true;
			this.ucViewOpenedSession.CaptionFont = new System.Drawing.Font("Tahoma", 8.25F);
			this.ucViewOpenedSession.CaptionForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(32)))), ((int)(((byte)(31)))), ((int)(((byte)(53)))));
			resources.ApplyResources(this.ucViewOpenedSession, "ucViewOpenedSession");
			this.ucViewOpenedSession.ItemFont = new System.Drawing.Font("Tahoma", 8.25F);
			this.ucViewOpenedSession.ItemMaxWidth = 0;
			this.ucViewOpenedSession.Name = "ucViewOpenedSession";
			this.ucViewOpenedSession.PopupFormBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(230)))), ((int)(((byte)(245)))));
			this.ucViewOpenedSession.PopupFormContentBackColor = System.Drawing.SystemColors.Control;
			this.hlpAIMHome.SetShowHelp(this.ucViewOpenedSession, ((bool)(resources.GetObject("ucViewOpenedSession.ShowHelp"))));
			this.ucViewOpenedSession.ItemClicked += new ZenmeMex.Common.RecentItemClickedEventHandler(this.ucViewOpenedSession_ItemClicked);
			this.ucViewOpenedSession.ItemCountChanged += new ZenmeMex.Common.ItemCountChangedEventHandler(this.ucViewOpenedSession_ItemCountChanged);
			this.ucViewOpenedSession.ItemClickClose += new ZenmeMex.Common.RecentItemDeleteEventHandler(this.ucViewOpenedSession_ItemClickClose);
			// 
			// lblHome
			// 
			this.lblHome.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblHome.Appearance.Font")));
			this.lblHome.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
			this.lblHome.Appearance.ImageIndex = 0;
			this.lblHome.Appearance.ImageList = this.imgList24Size;
			this.lblHome.Appearance.Options.UseFont = true;
			this.lblHome.Appearance.Options.UseForeColor = true;
			this.lblHome.Appearance.Options.UseImageIndex = true;
			this.lblHome.Appearance.Options.UseImageList = true;
			resources.ApplyResources(this.lblHome, "lblHome");
			this.lblHome.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.lblHome.Name = "lblHome";
			this.hlpAIMHome.SetShowHelp(this.lblHome, ((bool)(resources.GetObject("lblHome.ShowHelp"))));
			// 
			// imgList24Size
			// 
			resources.ApplyResources(this.imgList24Size, "imgList24Size");
			this.imgList24Size.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgList24Size.ImageStream")));
			// 
			// btnOtherImpact_DatabaseVersion
			// 
			resources.ApplyResources(this.btnOtherImpact_DatabaseVersion, "btnOtherImpact_DatabaseVersion");
			this.btnOtherImpact_DatabaseVersion.Id = 0;
			this.btnOtherImpact_DatabaseVersion.Name = "btnOtherImpact_DatabaseVersion";
			// 
			// btnOtherImpact_HardwareChanges
			// 
			resources.ApplyResources(this.btnOtherImpact_HardwareChanges, "btnOtherImpact_HardwareChanges");
			this.btnOtherImpact_HardwareChanges.Id = 1;
			this.btnOtherImpact_HardwareChanges.Name = "btnOtherImpact_HardwareChanges";
			// 
			// btnOtherImpact_ConfigurationChanges
			// 
			resources.ApplyResources(this.btnOtherImpact_ConfigurationChanges, "btnOtherImpact_ConfigurationChanges");
			this.btnOtherImpact_ConfigurationChanges.Id = 2;
			this.btnOtherImpact_ConfigurationChanges.Name = "btnOtherImpact_ConfigurationChanges";
			// 
			// btnOtherImpact_DatabaseDistribution
			// 
			resources.ApplyResources(this.btnOtherImpact_DatabaseDistribution, "btnOtherImpact_DatabaseDistribution");
			this.btnOtherImpact_DatabaseDistribution.Id = 3;
			this.btnOtherImpact_DatabaseDistribution.Name = "btnOtherImpact_DatabaseDistribution";
			// 
			// btnOtherImpact_Parameters
			// 
			resources.ApplyResources(this.btnOtherImpact_Parameters, "btnOtherImpact_Parameters");
			this.btnOtherImpact_Parameters.Id = 4;
			this.btnOtherImpact_Parameters.Name = "btnOtherImpact_Parameters";
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			this.barDockControlTop.Manager = null;
			this.hlpAIMHome.SetShowHelp(this.barDockControlTop, ((bool)(resources.GetObject("barDockControlTop.ShowHelp"))));
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			this.barDockControlBottom.Manager = null;
			this.hlpAIMHome.SetShowHelp(this.barDockControlBottom, ((bool)(resources.GetObject("barDockControlBottom.ShowHelp"))));
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			this.barDockControlLeft.Manager = null;
			this.hlpAIMHome.SetShowHelp(this.barDockControlLeft, ((bool)(resources.GetObject("barDockControlLeft.ShowHelp"))));
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.barDockControlRight.Manager = null;
			this.hlpAIMHome.SetShowHelp(this.barDockControlRight, ((bool)(resources.GetObject("barDockControlRight.ShowHelp"))));
			// 
			// popupCtrlGenInfo
			// 
			this.popupCtrlGenInfo.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(242)))), ((int)(((byte)(255)))));
			this.popupCtrlGenInfo.Appearance.Options.UseBackColor = true;
			this.popupCtrlGenInfo.AutoSetPopupFormMinWidth = false;
			resources.ApplyResources(this.popupCtrlGenInfo, "popupCtrlGenInfo");
			this.popupCtrlGenInfo.Name = "popupCtrlGenInfo";
			this.popupCtrlGenInfo.PopupFormMinSize = new System.Drawing.Size(150, 130);
			this.popupCtrlGenInfo.PopupFormSize = new System.Drawing.Size(150, 130);
			this.popupCtrlGenInfo.PopupSizeable = false;
			this.hlpAIMHome.SetShowHelp(this.popupCtrlGenInfo, ((bool)(resources.GetObject("popupCtrlGenInfo.ShowHelp"))));
			this.popupCtrlGenInfo.ShowPopupCloseButton = false;
			// 
			// panelControl1
			// 
			this.panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			this.hlpAIMHome.SetShowHelp(this.panelControl1, ((bool)(resources.GetObject("panelControl1.ShowHelp"))));
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.hlpAIMHome.SetShowHelp(this.tableLayoutPanel2, ((bool)(resources.GetObject("tableLayoutPanel2.ShowHelp"))));
			// 
			// ucAIMHomeMidUI
			// 
			this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(210)))), ((int)(((byte)(241)))));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.popupCtrlGenInfo);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ucAIMHomeMidUI";
			this.hlpAIMHome.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.Load += new System.EventHandler(this.ucAIMHomeMidUI_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.pnlDesc.ResumeLayout(false);
			this.pnlRecent.ResumeLayout(false);
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnlNewImpact)).EndInit();
			this.pnlNewImpact.ResumeLayout(false);
			this.pnlNewImpact.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			this.panelControl4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
			this.panelControl5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
			this.panelControl6.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panelControl2.PerformLayout();
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.pnlOpenedSession.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.imgList24Size)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupCtrlGenInfo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private ZenmeMex.Common.DevExpressPopupContainerControl popupCtrlGenInfo;
		private DevExpress.Utils.ImageCollection imgList24Size;
		private ZenmeMex.Common.VSPanel pnlRecent;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private ZenmeMex.Common.ucRecentBrowser ucRecentSession;
		private DevExpress.XtraEditors.PanelControl pnlNewImpact;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnIdxImpact;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		#region BarItem & BarManager
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem btnOtherImpact_DatabaseVersion;
		private DevExpress.XtraBars.BarButtonItem btnOtherImpact_HardwareChanges;
		private DevExpress.XtraBars.BarButtonItem btnOtherImpact_ConfigurationChanges;
		private DevExpress.XtraBars.BarButtonItem btnOtherImpact_DatabaseDistribution;
		#endregion
		private ZenmeMex.Common.VSPanel pnlDesc;
		private ZenmeMex.Common.DevExpressRichTextEdit txtDesc;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private ZenmeMex.Common.VSPanel pnlOpenedSession;
		private ZenmeMex.Common.ucViewSession ucViewOpenedSession;
		private DevExpress.XtraEditors.LabelControl lblHome;
		private DevExpress.XtraBars.BarButtonItem btnOtherImpact_Parameters;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnParaChange;
		private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnCompareDB;
		private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnScript;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private System.Windows.Forms.HelpProvider hlpAIMHome;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private DevExpress.XtraEditors.PanelControl panelControl5;
		private DevExpress.XtraEditors.PanelControl panelControl6;
		private DevExpress.XtraEditors.PanelControl panelControl3;
    }
}
