namespace ZenmeMex.SQLSvr.Common
{
    partial class frmServerBrowser
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                if (waitHandle != null)
                {
                    waitHandle.Close();
                    waitHandle = null;
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmServerBrowser));
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.grdServers = new DevExpress.XtraGrid.GridControl();
            this.grdViewServers = new ZenmeMex.Common.DevExpressGridView();
            this.grdcolServerName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolIp = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.lblDomainName = new DevExpress.XtraEditors.LabelControl();
            this.lblIPAddressRange = new DevExpress.XtraEditors.LabelControl();
            this.hplAdvancedServerFilter = new DevExpress.XtraEditors.HyperLinkEdit();
            this.prgSearchingSvr = new DevExpress.XtraEditors.ProgressBarControl();
            this.textNameFilter = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblRowCount = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.lblDesc = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.grdServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewServers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hplAdvancedServerFilter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.prgSearchingSvr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textNameFilter.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Appearance.Options.UseFont = true;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnReflash_Click);
            this.btnRefresh.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnRefresh_MouseUp);
            // 
            // grdServers
            // 
            resources.ApplyResources(this.grdServers, "grdServers");
            this.grdServers.MainView = this.grdViewServers;
            this.grdServers.Name = "grdServers";
            this.grdServers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewServers});
            // 
            // grdViewServers
            // 
            this.grdViewServers.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.ColumnFilterButton.BackColor")));
            this.grdViewServers.Appearance.ColumnFilterButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.ColumnFilterButton.BackColor2")));
            this.grdViewServers.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.ColumnFilterButton.BorderColor")));
            this.grdViewServers.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.ColumnFilterButton.ForeColor")));
            this.grdViewServers.Appearance.ColumnFilterButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewServers.Appearance.ColumnFilterButton.GradientMode")));
            this.grdViewServers.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.grdViewServers.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.grdViewServers.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.grdViewServers.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.ColumnFilterButtonActive.BackColor")));
            this.grdViewServers.Appearance.ColumnFilterButtonActive.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.ColumnFilterButtonActive.BackColor2")));
            this.grdViewServers.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.grdViewServers.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.grdViewServers.Appearance.ColumnFilterButtonActive.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewServers.Appearance.ColumnFilterButtonActive.GradientMode")));
            this.grdViewServers.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.grdViewServers.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.grdViewServers.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.grdViewServers.Appearance.CustomizationFormHint.Options.UseFont = true;
            this.grdViewServers.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.Empty.BackColor")));
            this.grdViewServers.Appearance.Empty.Options.UseBackColor = true;
            this.grdViewServers.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.EvenRow.BackColor")));
            this.grdViewServers.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.EvenRow.ForeColor")));
            this.grdViewServers.Appearance.EvenRow.Options.UseBackColor = true;
            this.grdViewServers.Appearance.EvenRow.Options.UseForeColor = true;
            this.grdViewServers.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FilterCloseButton.BackColor")));
            this.grdViewServers.Appearance.FilterCloseButton.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FilterCloseButton.BackColor2")));
            this.grdViewServers.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FilterCloseButton.BorderColor")));
            this.grdViewServers.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FilterCloseButton.ForeColor")));
            this.grdViewServers.Appearance.FilterCloseButton.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewServers.Appearance.FilterCloseButton.GradientMode")));
            this.grdViewServers.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.grdViewServers.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.grdViewServers.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.grdViewServers.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FilterPanel.BackColor")));
            this.grdViewServers.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FilterPanel.ForeColor")));
            this.grdViewServers.Appearance.FilterPanel.Options.UseBackColor = true;
            this.grdViewServers.Appearance.FilterPanel.Options.UseForeColor = true;
            this.grdViewServers.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FixedLine.BackColor")));
            this.grdViewServers.Appearance.FixedLine.Options.UseBackColor = true;
            this.grdViewServers.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FocusedCell.BackColor")));
            this.grdViewServers.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FocusedCell.ForeColor")));
            this.grdViewServers.Appearance.FocusedCell.Options.UseBackColor = true;
            this.grdViewServers.Appearance.FocusedCell.Options.UseForeColor = true;
            this.grdViewServers.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FocusedRow.BackColor")));
            this.grdViewServers.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FocusedRow.ForeColor")));
            this.grdViewServers.Appearance.FocusedRow.Options.UseBackColor = true;
            this.grdViewServers.Appearance.FocusedRow.Options.UseForeColor = true;
            this.grdViewServers.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FooterPanel.BackColor")));
            this.grdViewServers.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FooterPanel.BackColor2")));
            this.grdViewServers.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FooterPanel.BorderColor")));
            this.grdViewServers.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.FooterPanel.ForeColor")));
            this.grdViewServers.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewServers.Appearance.FooterPanel.GradientMode")));
            this.grdViewServers.Appearance.FooterPanel.Options.UseBackColor = true;
            this.grdViewServers.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.grdViewServers.Appearance.FooterPanel.Options.UseForeColor = true;
            this.grdViewServers.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.GroupButton.BackColor")));
            this.grdViewServers.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.GroupButton.BorderColor")));
            this.grdViewServers.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.GroupButton.ForeColor")));
            this.grdViewServers.Appearance.GroupButton.Options.UseBackColor = true;
            this.grdViewServers.Appearance.GroupButton.Options.UseBorderColor = true;
            this.grdViewServers.Appearance.GroupButton.Options.UseForeColor = true;
            this.grdViewServers.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.GroupFooter.BackColor")));
            this.grdViewServers.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.GroupFooter.BorderColor")));
            this.grdViewServers.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.GroupFooter.ForeColor")));
            this.grdViewServers.Appearance.GroupFooter.Options.UseBackColor = true;
            this.grdViewServers.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.grdViewServers.Appearance.GroupFooter.Options.UseForeColor = true;
            this.grdViewServers.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.GroupPanel.BackColor")));
            this.grdViewServers.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.GroupPanel.ForeColor")));
            this.grdViewServers.Appearance.GroupPanel.Options.UseBackColor = true;
            this.grdViewServers.Appearance.GroupPanel.Options.UseForeColor = true;
            this.grdViewServers.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.GroupRow.BackColor")));
            this.grdViewServers.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.GroupRow.BorderColor")));
            this.grdViewServers.Appearance.GroupRow.Font = ((System.Drawing.Font)(resources.GetObject("grdViewServers.Appearance.GroupRow.Font")));
            this.grdViewServers.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.GroupRow.ForeColor")));
            this.grdViewServers.Appearance.GroupRow.Options.UseBackColor = true;
            this.grdViewServers.Appearance.GroupRow.Options.UseBorderColor = true;
            this.grdViewServers.Appearance.GroupRow.Options.UseFont = true;
            this.grdViewServers.Appearance.GroupRow.Options.UseForeColor = true;
            this.grdViewServers.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.HeaderPanel.BackColor")));
            this.grdViewServers.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.HeaderPanel.BackColor2")));
            this.grdViewServers.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.HeaderPanel.BorderColor")));
            this.grdViewServers.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.HeaderPanel.ForeColor")));
            this.grdViewServers.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("grdViewServers.Appearance.HeaderPanel.GradientMode")));
            this.grdViewServers.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.grdViewServers.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.grdViewServers.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.grdViewServers.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.HideSelectionRow.BackColor")));
            this.grdViewServers.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.HideSelectionRow.ForeColor")));
            this.grdViewServers.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.grdViewServers.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.grdViewServers.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.HorzLine.BackColor")));
            this.grdViewServers.Appearance.HorzLine.Options.UseBackColor = true;
            this.grdViewServers.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.OddRow.BackColor")));
            this.grdViewServers.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.OddRow.ForeColor")));
            this.grdViewServers.Appearance.OddRow.Options.UseBackColor = true;
            this.grdViewServers.Appearance.OddRow.Options.UseForeColor = true;
            this.grdViewServers.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.Preview.BackColor")));
            this.grdViewServers.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.Preview.ForeColor")));
            this.grdViewServers.Appearance.Preview.Options.UseBackColor = true;
            this.grdViewServers.Appearance.Preview.Options.UseForeColor = true;
            this.grdViewServers.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.Row.BackColor")));
            this.grdViewServers.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.Row.ForeColor")));
            this.grdViewServers.Appearance.Row.Options.UseBackColor = true;
            this.grdViewServers.Appearance.Row.Options.UseForeColor = true;
            this.grdViewServers.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.RowSeparator.BackColor")));
            this.grdViewServers.Appearance.RowSeparator.Options.UseBackColor = true;
            this.grdViewServers.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.SelectedRow.BackColor")));
            this.grdViewServers.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.SelectedRow.ForeColor")));
            this.grdViewServers.Appearance.SelectedRow.Options.UseBackColor = true;
            this.grdViewServers.Appearance.SelectedRow.Options.UseForeColor = true;
            this.grdViewServers.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("grdViewServers.Appearance.VertLine.BackColor")));
            this.grdViewServers.Appearance.VertLine.Options.UseBackColor = true;
            this.grdViewServers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdcolServerName,
            this.grdcolVersion,
            this.grdcolIp,
            this.grdcolDescription,
            this.grdcolName});
            this.grdViewServers.GridControl = this.grdServers;
            this.grdViewServers.Name = "grdViewServers";
            this.grdViewServers.OptionsBehavior.Editable = false;
            this.grdViewServers.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grdViewServers.OptionsView.EnableAppearanceEvenRow = true;
            this.grdViewServers.OptionsView.EnableAppearanceOddRow = true;
            this.grdViewServers.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.grdViewServers.OptionsView.ShowGroupPanel = false;
            this.grdViewServers.OptionsView.ShowIndicator = false;
            this.grdViewServers.OptionsView.ShowPreviewLines = false;
            this.grdViewServers.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.grdViewServers_FocusedRowChanged);
            this.grdViewServers.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdViewServers_MouseDown);
            this.grdViewServers.DoubleClick += new System.EventHandler(this.grdViewServers_DoubleClick);
            // 
            // grdcolServerName
            // 
            this.grdcolServerName.AppearanceCell.Options.UseFont = true;
            this.grdcolServerName.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.grdcolServerName, "grdcolServerName");
            this.grdcolServerName.FieldName = "Name";
            this.grdcolServerName.Name = "grdcolServerName";
            this.grdcolServerName.OptionsColumn.AllowFocus = false;
            // 
            // grdcolVersion
            // 
            this.grdcolVersion.AppearanceCell.Options.UseFont = true;
            this.grdcolVersion.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.grdcolVersion, "grdcolVersion");
            this.grdcolVersion.FieldName = "Version";
            this.grdcolVersion.Name = "grdcolVersion";
            this.grdcolVersion.OptionsColumn.AllowFocus = false;
            // 
            // grdcolIp
            // 
            this.grdcolIp.AppearanceCell.Options.UseFont = true;
            this.grdcolIp.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.grdcolIp, "grdcolIp");
            this.grdcolIp.FieldName = "IP";
            this.grdcolIp.Name = "grdcolIp";
            // 
            // grdcolDescription
            // 
            this.grdcolDescription.AppearanceCell.Options.UseFont = true;
            this.grdcolDescription.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.grdcolDescription, "grdcolDescription");
            this.grdcolDescription.FieldName = "Description";
            this.grdcolDescription.Name = "grdcolDescription";
            // 
            // grdcolName
            // 
            this.grdcolName.AppearanceCell.Options.UseFont = true;
            this.grdcolName.AppearanceHeader.Options.UseFont = true;
            resources.ApplyResources(this.grdcolName, "grdcolName");
            this.grdcolName.FieldName = "Name";
            this.grdcolName.Name = "grdcolName";
            // 
            // lblDomainName
            // 
            resources.ApplyResources(this.lblDomainName, "lblDomainName");
            this.lblDomainName.Name = "lblDomainName";
            // 
            // lblIPAddressRange
            // 
            resources.ApplyResources(this.lblIPAddressRange, "lblIPAddressRange");
            this.lblIPAddressRange.Name = "lblIPAddressRange";
            // 
            // hplAdvancedServerFilter
            // 
            resources.ApplyResources(this.hplAdvancedServerFilter, "hplAdvancedServerFilter");
            this.hplAdvancedServerFilter.Name = "hplAdvancedServerFilter";
            this.hplAdvancedServerFilter.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("hplAdvancedServerFilter.Properties.Appearance.BackColor")));
            this.hplAdvancedServerFilter.Properties.Appearance.Options.UseBackColor = true;
            this.hplAdvancedServerFilter.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hplAdvancedServerFilter.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hplAdvancedServerFilter_OpenLink);
            // 
            // prgSearchingSvr
            // 
            resources.ApplyResources(this.prgSearchingSvr, "prgSearchingSvr");
            this.prgSearchingSvr.Name = "prgSearchingSvr";
            // 
            // textNameFilter
            // 
            resources.ApplyResources(this.textNameFilter, "textNameFilter");
            this.textNameFilter.Name = "textNameFilter";
            this.textNameFilter.Properties.Appearance.Options.UseFont = true;
            this.textNameFilter.Properties.NullText = resources.GetString("textNameFilter.Properties.NullText");
            this.textNameFilter.EditValueChanged += new System.EventHandler(this.textNameFilter_EditValueChanged);
            this.textNameFilter.TextChanged += new System.EventHandler(this.textNameFilter_TextChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.textNameFilter, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelControl2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.hplAdvancedServerFilter, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnRefresh, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblRowCount, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblRowCount
            // 
            resources.ApplyResources(this.lblRowCount, "lblRowCount");
            this.lblRowCount.Name = "lblRowCount";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.prgSearchingSvr, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnOK, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnCancel, 4, 0);
            this.tableLayoutPanel3.Controls.Add(this.lblDesc, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // lblDesc
            // 
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.Name = "lblDesc";
            // 
            // frmServerBrowser
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.grdServers);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.lblIPAddressRange);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lblDomainName);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmServerBrowser";
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.frmServerBrowser_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmServerBrowser_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.grdServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewServers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hplAdvancedServerFilter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.prgSearchingSvr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textNameFilter.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private DevExpress.XtraGrid.GridControl grdServers;
        private ZenmeMex.Common.DevExpressGridView grdViewServers;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolServerName;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolVersion;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolIp;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolDescription;
        private DevExpress.XtraEditors.LabelControl lblDomainName;
        private DevExpress.XtraEditors.LabelControl lblIPAddressRange;
        private DevExpress.XtraEditors.HyperLinkEdit hplAdvancedServerFilter;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolName;
        private DevExpress.XtraEditors.ProgressBarControl prgSearchingSvr;
        private DevExpress.XtraEditors.TextEdit textNameFilter;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl lblRowCount;
        private DevExpress.XtraEditors.LabelControl lblDesc;
    }
}
