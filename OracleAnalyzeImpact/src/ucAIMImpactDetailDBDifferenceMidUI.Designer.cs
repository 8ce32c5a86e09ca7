namespace ZenmeMex.Oracle.AnalyzeImpact
{
  partial class ucAIMImpactDetailDBDifferenceMidUI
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAIMImpactDetailDBDifferenceMidUI));
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.flpCategory = new ZenmeMex.Common.VSFlowLayoutPanel(this.components);
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.imageComboBoxEdit1 = new DevExpress.XtraEditors.ImageComboBoxEdit();
      this.picWarn = new System.Windows.Forms.PictureBox();
      this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
      this.tlpDBDifferenceDetails = new ZenmeMex.Common.BaseTableLayoutPanel();
      this.gridControl1 = new ZenmeMex.Common.DevExpressGridControl();
      this.advBandedGridView1 = new ZenmeMex.Common.DevExpressAdvBandedGridView();
      this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
      this.bandedGridColumnItem = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
      this.gridBandBefore = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
      this.gridBandAfter = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
      this.tabControl = new ZenmeMex.Common.DevExpressTabControl();
      this.pageDatabase = new DevExpress.XtraTab.XtraTabPage();
      this.pageInstance = new DevExpress.XtraTab.XtraTabPage();
      this.pageSession = new DevExpress.XtraTab.XtraTabPage();
      this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.tlpDBDifference = new ZenmeMex.Common.BaseTableLayoutPanel();
      this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
      this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      this.flpCategory.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picWarn)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
      this.panelControl2.SuspendLayout();
      this.tlpDBDifferenceDetails.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tlpDBDifference.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
      this.SuspendLayout();
      // 
      // panelControl1
      // 
      this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
      this.panelControl1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl1.Controls.Add(this.flpCategory);
      this.panelControl1.Name = "panelControl1";
      // 
      // flpCategory
      // 
      resources.ApplyResources(this.flpCategory, "flpCategory");
      this.flpCategory.Controls.Add(this.labelControl1);
      this.flpCategory.Controls.Add(this.imageComboBoxEdit1);
      this.flpCategory.Controls.Add(this.picWarn);
      this.flpCategory.Name = "flpCategory";
      // 
      // labelControl1
      // 
      resources.ApplyResources(this.labelControl1, "labelControl1");
      this.labelControl1.Name = "labelControl1";
      // 
      // imageComboBoxEdit1
      // 
      resources.ApplyResources(this.imageComboBoxEdit1, "imageComboBoxEdit1");
      this.imageComboBoxEdit1.Name = "imageComboBoxEdit1";
      this.imageComboBoxEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("imageComboBoxEdit1.Properties.Buttons"))))});
      this.imageComboBoxEdit1.SelectedValueChanged += new System.EventHandler(this.imageComboBoxEdit1_SelectedValueChanged);
      // 
      // picWarn
      // 
      this.picWarn.Image = global::ZenmeMex.Oracle.AnalyzeImpact.Properties.Resources.qso_warning_16;
      resources.ApplyResources(this.picWarn, "picWarn");
      this.picWarn.Name = "picWarn";
      this.picWarn.TabStop = false;
      // 
      // panelControl2
      // 
      this.panelControl2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl2.Appearance.BackColor")));
      this.panelControl2.Appearance.Options.UseBackColor = true;
      this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl2.Controls.Add(this.tlpDBDifferenceDetails);
      resources.ApplyResources(this.panelControl2, "panelControl2");
      this.panelControl2.Name = "panelControl2";
      // 
      // tlpDBDifferenceDetails
      // 
      resources.ApplyResources(this.tlpDBDifferenceDetails, "tlpDBDifferenceDetails");
      this.tlpDBDifferenceDetails.Controls.Add(this.gridControl1, 0, 1);
      this.tlpDBDifferenceDetails.Controls.Add(this.tabControl, 0, 0);
      this.tlpDBDifferenceDetails.Name = "tlpDBDifferenceDetails";
      // 
      // gridControl1
      // 
      resources.ApplyResources(this.gridControl1, "gridControl1");
      this.gridControl1.MainView = this.advBandedGridView1;
      this.gridControl1.Name = "gridControl1";
      this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.advBandedGridView1});
      // 
      // advBandedGridView1
      // 
      this.advBandedGridView1.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.gridBand1,
            this.gridBandBefore,
            this.gridBandAfter});
      this.advBandedGridView1.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.bandedGridColumnItem});
      this.advBandedGridView1.GridControl = this.gridControl1;
      this.advBandedGridView1.Name = "advBandedGridView1";
      this.advBandedGridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.advBandedGridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.advBandedGridView1_CustomDrawCell);
      this.advBandedGridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.advBandedGridView1_PopupMenuShowing);
      this.advBandedGridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.advBandedGridView1_CustomColumnDisplayText);
      // 
      // gridBand1
      // 
      this.gridBand1.Columns.Add(this.bandedGridColumnItem);
      resources.ApplyResources(this.gridBand1, "gridBand1");
      // 
      // bandedGridColumnItem
      // 
      resources.ApplyResources(this.bandedGridColumnItem, "bandedGridColumnItem");
      this.bandedGridColumnItem.Name = "bandedGridColumnItem";
      this.bandedGridColumnItem.OptionsColumn.AllowEdit = false;
      this.bandedGridColumnItem.OptionsColumn.ReadOnly = true;
      // 
      // gridBandBefore
      // 
      this.gridBandBefore.AppearanceHeader.Options.UseTextOptions = true;
      this.gridBandBefore.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      resources.ApplyResources(this.gridBandBefore, "gridBandBefore");
      // 
      // gridBandAfter
      // 
      this.gridBandAfter.AppearanceHeader.Options.UseTextOptions = true;
      this.gridBandAfter.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      resources.ApplyResources(this.gridBandAfter, "gridBandAfter");
      // 
      // tabControl
      // 
      resources.ApplyResources(this.tabControl, "tabControl");
      this.tabControl.Name = "tabControl";
      this.tabControl.SelectedTabPage = this.pageDatabase;
      this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.pageDatabase,
            this.pageInstance,
            this.pageSession});
      this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
      // 
      // pageDatabase
      // 
      this.pageDatabase.Name = "pageDatabase";
      resources.ApplyResources(this.pageDatabase, "pageDatabase");
      // 
      // pageInstance
      // 
      this.pageInstance.Name = "pageInstance";
      resources.ApplyResources(this.pageInstance, "pageInstance");
      // 
      // pageSession
      // 
      this.pageSession.Name = "pageSession";
      resources.ApplyResources(this.pageSession, "pageSession");
      // 
      // toolTipController1
      // 
      this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
      // 
      // tlpDBDifference
      // 
      resources.ApplyResources(this.tlpDBDifference, "tlpDBDifference");
      this.tlpDBDifference.Controls.Add(this.panelControl2, 0, 1);
      this.tlpDBDifference.Controls.Add(this.panelControl1, 0, 0);
      this.tlpDBDifference.Name = "tlpDBDifference";
      // 
      // barManager1
      // 
      this.barManager1.DockControls.Add(this.barDockControlTop);
      this.barManager1.DockControls.Add(this.barDockControlBottom);
      this.barManager1.DockControls.Add(this.barDockControlLeft);
      this.barManager1.DockControls.Add(this.barDockControlRight);
      this.barManager1.Form = this;
      this.barManager1.MaxItemId = 0;
      // 
      // popupMenu1
      // 
      this.popupMenu1.Manager = this.barManager1;
      this.popupMenu1.Name = "popupMenu1";
      // 
      // ucAIMImpactDetailDBDifferenceMidUI
      // 
      this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAIMImpactDetailDBDifferenceMidUI.Appearance.BackColor")));
      this.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tlpDBDifference);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Name = "ucAIMImpactDetailDBDifferenceMidUI";
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      this.panelControl1.PerformLayout();
      this.flpCategory.ResumeLayout(false);
      this.flpCategory.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.imageComboBoxEdit1.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.picWarn)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
      this.panelControl2.ResumeLayout(false);
      this.tlpDBDifferenceDetails.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.advBandedGridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tlpDBDifference.ResumeLayout(false);
      this.tlpDBDifference.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.PanelControl panelControl2;
    private ZenmeMex.Common.DevExpressTabControl tabControl;
    private DevExpress.XtraTab.XtraTabPage pageDatabase;
    private DevExpress.XtraTab.XtraTabPage pageInstance;
    private DevExpress.XtraTab.XtraTabPage pageSession;
    private DevExpress.XtraEditors.ImageComboBoxEdit imageComboBoxEdit1;
    private ZenmeMex.Common.DevExpressGridControl gridControl1;
    private ZenmeMex.Common.DevExpressAdvBandedGridView advBandedGridView1;
    private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn bandedGridColumnItem;
    private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBand1;
    private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandBefore;
    private DevExpress.XtraGrid.Views.BandedGrid.GridBand gridBandAfter;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private System.Windows.Forms.PictureBox picWarn;
    private DevExpress.Utils.ToolTipController toolTipController1;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.PopupMenu popupMenu1;
    private ZenmeMex.Common.VSFlowLayoutPanel flpCategory;
    private ZenmeMex.Common.BaseTableLayoutPanel tlpDBDifference;
    private ZenmeMex.Common.BaseTableLayoutPanel tlpDBDifferenceDetails;
  }
}
