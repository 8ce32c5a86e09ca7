namespace ZenmeMex.Oracle.AnalyzeImpact
{
  partial class ucAIMAdviseMidUI
  {
    /// <summary>Required designer variable.</summary>
    private System.ComponentModel.IContainer components;

    #region Component Designer generated code

    /// <summary>Required method for Designer support.</summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAIMAdviseMidUI));
      this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
      this.rchEdt = new ZenmeMex.Common.DevExpressRichTextEdit();
      this.pnlAdviseHeader = new DevExpress.XtraEditors.PanelControl();
      this.vsFlowLayoutPanel1 = new ZenmeMex.Common.VSFlowLayoutPanel(this.components);
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.textEditWorkloadName = new DevExpress.XtraEditors.TextEdit();
      this.pnlAdviseContent = new DevExpress.XtraEditors.PanelControl();
      this.pnlAdviseDetail = new DevExpress.XtraEditors.PanelControl();
      this.ucAIMAdviseScriptDetailsMidUI1 = new ucAIMAdviseScriptDetailsMidUI();
      this.ucAIMAdviseDBDetails1 = new ucAIMAdviseDBDetailsMidUI();
      this.ucAIMAdviseIdxDetailsMidUI1 = new ucAIMAdviseIdxDetailsMidUI();
      this.ucAIMAdviseParaDetailsMidUI1 = new ucAIMAdviseParaDetailsMidUI();
      this.pnlAdviseFooter = new DevExpress.XtraEditors.PanelControl();
      this.btnSQL = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
      this.hlpAdvise = new System.Windows.Forms.HelpProvider();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
      this.panelControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlAdviseHeader)).BeginInit();
      this.pnlAdviseHeader.SuspendLayout();
      this.vsFlowLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEditWorkloadName.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlAdviseContent)).BeginInit();
      this.pnlAdviseContent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlAdviseDetail)).BeginInit();
      this.pnlAdviseDetail.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlAdviseFooter)).BeginInit();
      this.pnlAdviseFooter.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolTipController1
      // 
      this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      // 
      // panelControl1
      // 
      this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
      this.panelControl1.Appearance.Options.UseBackColor = true;
      this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl1.Controls.Add(this.tableLayoutPanel1);
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.Name = "panelControl1";
      this.hlpAdvise.SetShowHelp(this.panelControl1, ((bool)(resources.GetObject("panelControl1.ShowHelp"))));
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.panelControl2, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.pnlAdviseHeader, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.pnlAdviseContent, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.pnlAdviseFooter, 0, 3);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.hlpAdvise.SetShowHelp(this.tableLayoutPanel1, ((bool)(resources.GetObject("tableLayoutPanel1.ShowHelp"))));
      // 
      // panelControl2
      // 
      resources.ApplyResources(this.panelControl2, "panelControl2");
      this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl2.Controls.Add(this.rchEdt);
      this.panelControl2.Name = "panelControl2";
      this.hlpAdvise.SetShowHelp(this.panelControl2, ((bool)(resources.GetObject("panelControl2.ShowHelp"))));
      // 
      // rchEdt
      // 
      resources.ApplyResources(this.rchEdt, "rchEdt");
      this.rchEdt.AutoSizeMode = ZenmeMex.Common.RichEditAutoSizeMode.Vertical;
      this.rchEdt.BackColor = System.Drawing.Color.FromArgb(255, 255, 210);
      this.rchEdt.BorderStyle = System.Windows.Forms.BorderStyle.None;
      this.rchEdt.Cursor = System.Windows.Forms.Cursors.Default;
      this.rchEdt.LinkFontSize = 17;
      this.rchEdt.Name = "rchEdt";
      this.rchEdt.ReadOnly = true;
      this.rchEdt.RowHeightMargin = 4;
      this.hlpAdvise.SetShowHelp(this.rchEdt, ((bool)(resources.GetObject("rchEdt.ShowHelp"))));
      this.rchEdt.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rchEdt_LinkClicked);
      this.rchEdt.TextChanged += new System.EventHandler(this.rchEdt_TextChanged);
      this.rchEdt.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rchEdt_KeyDown);
      // 
      // pnlAdviseHeader
      // 
      resources.ApplyResources(this.pnlAdviseHeader, "pnlAdviseHeader");
      this.pnlAdviseHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnlAdviseHeader.Controls.Add(this.vsFlowLayoutPanel1);
      this.pnlAdviseHeader.Name = "pnlAdviseHeader";
      this.hlpAdvise.SetShowHelp(this.pnlAdviseHeader, ((bool)(resources.GetObject("pnlAdviseHeader.ShowHelp"))));
      // 
      // vsFlowLayoutPanel1
      // 
      resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
      this.vsFlowLayoutPanel1.Controls.Add(this.labelControl1);
      this.vsFlowLayoutPanel1.Controls.Add(this.textEditWorkloadName);
      this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
      this.hlpAdvise.SetShowHelp(this.vsFlowLayoutPanel1, ((bool)(resources.GetObject("vsFlowLayoutPanel1.ShowHelp"))));
      // 
      // labelControl1
      // 
      this.labelControl1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl1.Appearance.ForeColor")));
      resources.ApplyResources(this.labelControl1, "labelControl1");
      this.labelControl1.Name = "labelControl1";
      this.hlpAdvise.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
      // 
      // textEditWorkloadName
      // 
      resources.ApplyResources(this.textEditWorkloadName, "textEditWorkloadName");
      this.textEditWorkloadName.Name = "textEditWorkloadName";
      this.hlpAdvise.SetShowHelp(this.textEditWorkloadName, ((bool)(resources.GetObject("textEditWorkloadName.ShowHelp"))));
      this.textEditWorkloadName.Validating += new System.ComponentModel.CancelEventHandler(this.textEditWorkloadName_Validating);
      this.textEditWorkloadName.Validated += new System.EventHandler(this.textEditWorkloadName_Validated);
      // 
      // pnlAdviseContent
      // 
      this.pnlAdviseContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnlAdviseContent.Controls.Add(this.pnlAdviseDetail);
      resources.ApplyResources(this.pnlAdviseContent, "pnlAdviseContent");
      this.pnlAdviseContent.Name = "pnlAdviseContent";
      this.hlpAdvise.SetShowHelp(this.pnlAdviseContent, ((bool)(resources.GetObject("pnlAdviseContent.ShowHelp"))));
      // 
      // pnlAdviseDetail
      // 
      this.pnlAdviseDetail.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pnlAdviseDetail.Appearance.BackColor")));
      this.pnlAdviseDetail.Appearance.Options.UseBackColor = true;
      this.pnlAdviseDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnlAdviseDetail.Controls.Add(this.ucAIMAdviseScriptDetailsMidUI1);
      this.pnlAdviseDetail.Controls.Add(this.ucAIMAdviseDBDetails1);
      this.pnlAdviseDetail.Controls.Add(this.ucAIMAdviseIdxDetailsMidUI1);
      this.pnlAdviseDetail.Controls.Add(this.ucAIMAdviseParaDetailsMidUI1);
      resources.ApplyResources(this.pnlAdviseDetail, "pnlAdviseDetail");
      this.pnlAdviseDetail.Name = "pnlAdviseDetail";
      this.hlpAdvise.SetShowHelp(this.pnlAdviseDetail, ((bool)(resources.GetObject("pnlAdviseDetail.ShowHelp"))));
      // 
      // ucAIMAdviseScriptDetailsMidUI1
      // 
      this.ucAIMAdviseScriptDetailsMidUI1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAIMAdviseScriptDetailsMidUI1.Appearance.BackColor")));
      this.ucAIMAdviseScriptDetailsMidUI1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.ucAIMAdviseScriptDetailsMidUI1, "ucAIMAdviseScriptDetailsMidUI1");
      this.ucAIMAdviseScriptDetailsMidUI1.Name = "ucAIMAdviseScriptDetailsMidUI1";
      this.hlpAdvise.SetShowHelp(this.ucAIMAdviseScriptDetailsMidUI1, ((bool)(resources.GetObject("ucAIMAdviseScriptDetailsMidUI1.ShowHelp"))));
      this.ucAIMAdviseScriptDetailsMidUI1.TabStop = false;
      // 
      // ucAIMAdviseDBDetails1
      // 
      this.ucAIMAdviseDBDetails1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAIMAdviseDBDetails1.Appearance.BackColor")));
      this.ucAIMAdviseDBDetails1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.ucAIMAdviseDBDetails1, "ucAIMAdviseDBDetails1");
      this.ucAIMAdviseDBDetails1.Name = "ucAIMAdviseDBDetails1";
      this.hlpAdvise.SetShowHelp(this.ucAIMAdviseDBDetails1, ((bool)(resources.GetObject("ucAIMAdviseDBDetails1.ShowHelp"))));
      this.ucAIMAdviseDBDetails1.TabStop = false;
      // 
      // ucAIMAdviseIdxDetailsMidUI1
      // 
      resources.ApplyResources(this.ucAIMAdviseIdxDetailsMidUI1, "ucAIMAdviseIdxDetailsMidUI1");
      this.ucAIMAdviseIdxDetailsMidUI1.Name = "ucAIMAdviseIdxDetailsMidUI1";
      this.hlpAdvise.SetShowHelp(this.ucAIMAdviseIdxDetailsMidUI1, ((bool)(resources.GetObject("ucAIMAdviseIdxDetailsMidUI1.ShowHelp"))));
      this.ucAIMAdviseIdxDetailsMidUI1.TabStop = false;
      // 
      // ucAIMAdviseParaDetailsMidUI1
      // 
      this.ucAIMAdviseParaDetailsMidUI1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAIMAdviseParaDetailsMidUI1.Appearance.BackColor")));
      this.ucAIMAdviseParaDetailsMidUI1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.ucAIMAdviseParaDetailsMidUI1, "ucAIMAdviseParaDetailsMidUI1");
      this.ucAIMAdviseParaDetailsMidUI1.Name = "ucAIMAdviseParaDetailsMidUI1";
      this.hlpAdvise.SetShowHelp(this.ucAIMAdviseParaDetailsMidUI1, ((bool)(resources.GetObject("ucAIMAdviseParaDetailsMidUI1.ShowHelp"))));
      this.ucAIMAdviseParaDetailsMidUI1.TabStop = false;
      // 
      // pnlAdviseFooter
      // 
      resources.ApplyResources(this.pnlAdviseFooter, "pnlAdviseFooter");
      this.pnlAdviseFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.pnlAdviseFooter.Controls.Add(this.btnSQL);
      this.pnlAdviseFooter.Name = "pnlAdviseFooter";
      this.hlpAdvise.SetShowHelp(this.pnlAdviseFooter, ((bool)(resources.GetObject("pnlAdviseFooter.ShowHelp"))));
      // 
      // btnSQL
      // 
      resources.ApplyResources(this.btnSQL, "btnSQL");
      this.btnSQL.Name = "btnSQL";
      this.hlpAdvise.SetShowHelp(this.btnSQL, ((bool)(resources.GetObject("btnSQL.ShowHelp"))));
      this.btnSQL.Click += new System.EventHandler(this.btnSQL_Click);
      // 
      // ucAIMAdviseMidUI
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelControl1);
      this.Name = "ucAIMAdviseMidUI";
      this.hlpAdvise.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
      this.Load += new System.EventHandler(this.ucAIMAdviseMidUI_Load);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.panelControl1.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
      this.panelControl2.ResumeLayout(false);
      this.panelControl2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlAdviseHeader)).EndInit();
      this.pnlAdviseHeader.ResumeLayout(false);
      this.pnlAdviseHeader.PerformLayout();
      this.vsFlowLayoutPanel1.ResumeLayout(false);
      this.vsFlowLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.textEditWorkloadName.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pnlAdviseContent)).EndInit();
      this.pnlAdviseContent.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pnlAdviseDetail)).EndInit();
      this.pnlAdviseDetail.ResumeLayout(false);
      this.pnlAdviseDetail.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlAdviseFooter)).EndInit();
      this.pnlAdviseFooter.ResumeLayout(false);
      this.pnlAdviseFooter.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private DevExpress.XtraEditors.PanelControl pnlAdviseDetail;
    private ucAIMAdviseDBDetailsMidUI ucAIMAdviseDBDetails1;
    private ucAIMAdviseParaDetailsMidUI ucAIMAdviseParaDetailsMidUI1;
    private ucAIMAdviseIdxDetailsMidUI ucAIMAdviseIdxDetailsMidUI1;
    private DevExpress.Utils.ToolTipController toolTipController1;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private DevExpress.XtraEditors.PanelControl pnlAdviseHeader;
    private DevExpress.XtraEditors.PanelControl pnlAdviseContent;
    private DevExpress.XtraEditors.PanelControl pnlAdviseFooter;
    private DevExpress.XtraEditors.TextEdit textEditWorkloadName;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton btnSQL;
    private ZenmeMex.Common.DevExpressRichTextEdit rchEdt;
    private System.Windows.Forms.HelpProvider hlpAdvise;
    private DevExpress.XtraEditors.PanelControl panelControl2;
    private ucAIMAdviseScriptDetailsMidUI ucAIMAdviseScriptDetailsMidUI1;
    private ZenmeMex.Common.VSFlowLayoutPanel vsFlowLayoutPanel1;
  }
}
