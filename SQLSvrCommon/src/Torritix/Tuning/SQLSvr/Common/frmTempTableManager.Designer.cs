namespace ZenmeMex.SQLSvr.Common
{
    partial class frmTempTableManager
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTempTableManager));
            this.lblTempTableReadonly = new DevExpress.XtraEditors.LabelControl();
            this.imageListMain = new System.Windows.Forms.ImageList(this.components);
            this.lblTempTableInfo = new DevExpress.XtraEditors.LabelControl();
            this.hlpTempTable = new System.Windows.Forms.HelpProvider();
            this.lkpJobName = new ZenmeMex.Common.DevExpressLookUpEdit();
            this.lblJobName = new DevExpress.XtraEditors.LabelControl();
            this.pnlJobList = new System.Windows.Forms.TableLayoutPanel();
            this.ucTempTableManageUI = new ZenmeMex.SQLSvr.Common.ucTempTableManageUI();
            ((System.ComponentModel.ISupportInitialize)(this.lkpJobName.Properties)).BeginInit();
            this.pnlJobList.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTempTableReadonly
            // 
            this.lblTempTableReadonly.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTempTableReadonly.Appearance.ImageIndex = 1;
            this.lblTempTableReadonly.Appearance.ImageList = this.imageListMain;
            resources.ApplyResources(this.lblTempTableReadonly, "lblTempTableReadonly");
            this.lblTempTableReadonly.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.lblTempTableReadonly.Name = "lblTempTableReadonly";
            this.hlpTempTable.SetShowHelp(this.lblTempTableReadonly, ((bool)(resources.GetObject("lblTempTableReadonly.ShowHelp"))));
            // 
            // imageListMain
            // 
            this.imageListMain.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMain.ImageStream")));
            this.imageListMain.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListMain.Images.SetKeyName(0, "qso_Information.png");
            this.imageListMain.Images.SetKeyName(1, "qso_warning_16.png");
            // 
            // lblTempTableInfo
            // 
            this.lblTempTableInfo.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblTempTableInfo.Appearance.ImageIndex = 0;
            this.lblTempTableInfo.Appearance.ImageList = this.imageListMain;
            resources.ApplyResources(this.lblTempTableInfo, "lblTempTableInfo");
            this.lblTempTableInfo.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
            this.lblTempTableInfo.Name = "lblTempTableInfo";
            this.hlpTempTable.SetShowHelp(this.lblTempTableInfo, ((bool)(resources.GetObject("lblTempTableInfo.ShowHelp"))));
            // 
            // lkpJobName
            // 
            resources.ApplyResources(this.lkpJobName, "lkpJobName");
            this.lkpJobName.Name = "lkpJobName";
            this.lkpJobName.Properties.Appearance.Options.UseFont = true;
            this.lkpJobName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkpJobName.Properties.Buttons"))))});
            this.lkpJobName.Properties.NullText = resources.GetString("lkpJobName.Properties.NullText");
            this.hlpTempTable.SetShowHelp(this.lkpJobName, ((bool)(resources.GetObject("lkpJobName.ShowHelp"))));
            this.lkpJobName.EditValueChanged += new System.EventHandler(this.lkpJobName_EditValueChanged);
            this.lkpJobName.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lkpJobName_EditValueChanging);
            // 
            // lblJobName
            // 
            resources.ApplyResources(this.lblJobName, "lblJobName");
            this.lblJobName.Name = "lblJobName";
            this.hlpTempTable.SetShowHelp(this.lblJobName, ((bool)(resources.GetObject("lblJobName.ShowHelp"))));
            // 
            // pnlJobList
            // 
            resources.ApplyResources(this.pnlJobList, "pnlJobList");
            this.pnlJobList.Controls.Add(this.lkpJobName, 1, 0);
            this.pnlJobList.Controls.Add(this.lblJobName, 0, 0);
            this.pnlJobList.Name = "pnlJobList";
            this.hlpTempTable.SetShowHelp(this.pnlJobList, ((bool)(resources.GetObject("pnlJobList.ShowHelp"))));
            // 
            // ucTempTableManageUI
            // 
            resources.ApplyResources(this.ucTempTableManageUI, "ucTempTableManageUI");
            this.ucTempTableManageUI.Name = "ucTempTableManageUI";
            this.hlpTempTable.SetShowHelp(this.ucTempTableManageUI, ((bool)(resources.GetObject("ucTempTableManageUI.ShowHelp"))));
            // 
            // frmTempTableManager
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("frmTempTableManager.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucTempTableManageUI);
            this.Controls.Add(this.pnlJobList);
            this.Controls.Add(this.lblTempTableReadonly);
            this.Controls.Add(this.lblTempTableInfo);
            this.Name = "frmTempTableManager";
            this.hlpTempTable.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmTempTableManager_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTempTableManager_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.lkpJobName.Properties)).EndInit();
            this.pnlJobList.ResumeLayout(false);
            this.pnlJobList.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private ZenmeMex.Common.DevExpressLookUpEdit lkpJobName;
        private DevExpress.XtraEditors.LabelControl lblTempTableInfo;
        private ucTempTableManageUI ucTempTableManageUI;
        private System.Windows.Forms.ImageList imageListMain;
        private System.Windows.Forms.HelpProvider hlpTempTable;
        private DevExpress.XtraEditors.LabelControl lblTempTableReadonly;
        private DevExpress.XtraEditors.LabelControl lblJobName;
        private System.Windows.Forms.TableLayoutPanel pnlJobList;
    }
}
