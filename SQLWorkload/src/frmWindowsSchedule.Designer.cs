namespace ZenmeMex.SQLWorkload
{
	partial class frmWindowsSchedule
	{
		
			private global::System.ComponentModel.IContainer components = null;





		
			protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码

		
			private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(global::ZenmeMex.SQLWorkload.frmWindowsSchedule));
			this.btnRemove = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.btnOK = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.btnCancel = new ZenmeMex.Common.DevExpressCtrls.DevExpressSimpleButton();
			this.groupControl15 = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
			this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
			this.baseTableLayoutPanel1 = new ZenmeMex.Common.BaseTableLayoutPanel();
			this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
			this.ucEndTimeOrDuration1 = new global::ZenmeMex.SQLWorkload.ucEndTimeOrDuration();
			this.timeEditStart = new DevExpress.XtraEditors.TimeEdit();
			this.groupControl16 = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
			this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
			this.baseTableLayoutPanel2 = new ZenmeMex.Common.BaseTableLayoutPanel();
			this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
			this.dateEditEnd = new DevExpress.XtraEditors.DateEdit();
			this.dateEditStart = new DevExpress.XtraEditors.DateEdit();
			this.checkEditEndDate = new DevExpress.XtraEditors.CheckEdit();
			this.xtraTabControl2 = new DevExpress.XtraTab.XtraTabControl();
			this.tabDaily = new DevExpress.XtraTab.XtraTabPage();
			this.vsFlowLayoutPanel2 = new ZenmeMex.Common.VSFlowLayoutPanel(this.components);
			this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
			this.spinEditEveryNDay = new DevExpress.XtraEditors.SpinEdit();
			this.tabWeekly = new DevExpress.XtraTab.XtraTabPage();
			this.baseTableLayoutPanel3 = new ZenmeMex.Common.BaseTableLayoutPanel();
			this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
			this.checkedComboBoxEditWeekDaysOfWeek = new DevExpress.XtraEditors.CheckedComboBoxEdit();
			this.spinEditEveryNWeek = new DevExpress.XtraEditors.SpinEdit();
			this.labelControl24 = new DevExpress.XtraEditors.LabelControl();
			this.tabMonthly = new DevExpress.XtraTab.XtraTabPage();
			this.baseTableLayoutPanel4 = new ZenmeMex.Common.BaseTableLayoutPanel();
			this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
			this.checkedComboBoxEditMonthDays = new DevExpress.XtraEditors.CheckedComboBoxEdit();
			this.comboBoxEditMonthDayOfWeek = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditMonthWeek = new DevExpress.XtraEditors.ComboBoxEdit();
			this.checkedComboBoxEditMonths = new DevExpress.XtraEditors.CheckedComboBoxEdit();
			this.labelControl28 = new DevExpress.XtraEditors.LabelControl();
			this.radioGroupMonth = new ZenmeMex.Common.DevExpressCtrls.DevExpressRadioGroup();
			this.tabOnce = new DevExpress.XtraTab.XtraTabPage();
			this.groupControl1 = new ZenmeMex.Common.DevExpressCtrls.DevExpressGroupControl();
			this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.radioGroupMode = new ZenmeMex.Common.DevExpressCtrls.DevExpressRadioGroup();
			this.hlpSchedule = new System.Windows.Forms.HelpProvider();
			this.vsFlowLayoutPanel1 = new ZenmeMex.Common.VSFlowLayoutPanel(this.components);
			this.baseTableLayoutPanel5 = new ZenmeMex.Common.BaseTableLayoutPanel();
			((System.ComponentModel.ISupportInitialize)(this.groupControl15)).BeginInit();
			this.groupControl15.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
			this.panelControl3.SuspendLayout();
			this.baseTableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timeEditStart.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl16)).BeginInit();
			this.groupControl16.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
			this.panelControl4.SuspendLayout();
			this.baseTableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEditEnd.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditEnd.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties.VistaTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditEndDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).BeginInit();
			this.xtraTabControl2.SuspendLayout();
			this.tabDaily.SuspendLayout();
			this.vsFlowLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinEditEveryNDay.Properties)).BeginInit();
			this.tabWeekly.SuspendLayout();
			this.baseTableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditWeekDaysOfWeek.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditEveryNWeek.Properties)).BeginInit();
			this.tabMonthly.SuspendLayout();
			this.baseTableLayoutPanel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditMonthDays.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMonthDayOfWeek.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMonthWeek.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditMonths.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupMonth.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
			this.groupControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
			this.panelControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupMode.Properties)).BeginInit();
			this.vsFlowLayoutPanel1.SuspendLayout();
			this.baseTableLayoutPanel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.AutosizeGroupID = "frmWindowsSchedule";
			this.btnRemove.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnRemove.Name = "btnRemove";
			this.hlpSchedule.SetShowHelp(this.btnRemove, ((bool)(resources.GetObject("btnRemove.ShowHelp"))));
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.AutosizeGroupID = "frmWindowsSchedule";
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnOK.Name = "btnOK";
			this.hlpSchedule.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.AutosizeGroupID = "frmWindowsSchedule";
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.hlpSchedule.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
			// 
			// groupControl15
			// 
			resources.ApplyResources(this.groupControl15, "groupControl15");
			this.groupControl15.Controls.Add(this.panelControl3);
			this.groupControl15.LookAndFeel.SkinName = "Lilian";
			this.groupControl15.LookAndFeel.UseDefaultLookAndFeel = false;
			this.groupControl15.Name = "groupControl15";
			this.hlpSchedule.SetShowHelp(this.groupControl15, ((bool)(resources.GetObject("groupControl15.ShowHelp"))));
			// 
			// panelControl3
			// 
			this.panelControl3.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl3.Appearance.BackColor")));
			this.panelControl3.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.panelControl3, "panelControl3");
			this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl3.Controls.Add(this.baseTableLayoutPanel1);
			this.panelControl3.Name = "panelControl3";
			this.hlpSchedule.SetShowHelp(this.panelControl3, ((bool)(resources.GetObject("panelControl3.ShowHelp"))));
			// 
			// baseTableLayoutPanel1
			// 
			resources.ApplyResources(this.baseTableLayoutPanel1, "baseTableLayoutPanel1");
			this.baseTableLayoutPanel1.Controls.Add(this.labelControl15, 0, 0);
			this.baseTableLayoutPanel1.Controls.Add(this.ucEndTimeOrDuration1, 0, 1);
			this.baseTableLayoutPanel1.Controls.Add(this.timeEditStart, 1, 0);
			this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
			this.hlpSchedule.SetShowHelp(this.baseTableLayoutPanel1, ((bool)(resources.GetObject("baseTableLayoutPanel1.ShowHelp"))));
			// 
			// labelControl15
			// 
			resources.ApplyResources(this.labelControl15, "labelControl15");
			this.labelControl15.Name = "labelControl15";
			this.hlpSchedule.SetShowHelp(this.labelControl15, ((bool)(resources.GetObject("labelControl15.ShowHelp"))));
			// 
			// ucEndTimeOrDuration1
			// 
			this.ucEndTimeOrDuration1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucEndTimeOrDuration1.Appearance.BackColor")));
			this.ucEndTimeOrDuration1.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.ucEndTimeOrDuration1, "ucEndTimeOrDuration1");
			this.baseTableLayoutPanel1.SetColumnSpan(this.ucEndTimeOrDuration1, 2);
			this.ucEndTimeOrDuration1.Duration = System.TimeSpan.Parse("00:01:00");
			this.ucEndTimeOrDuration1.Name = "ucEndTimeOrDuration1";
			this.hlpSchedule.SetShowHelp(this.ucEndTimeOrDuration1, ((bool)(resources.GetObject("ucEndTimeOrDuration1.ShowHelp"))));
			// 
			// timeEditStart
			// 
			resources.ApplyResources(this.timeEditStart, "timeEditStart");
			this.timeEditStart.Name = "timeEditStart";
			this.timeEditStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.timeEditStart.Properties.Mask.EditMask = resources.GetString("timeEditStart.Properties.Mask.EditMask");
			this.hlpSchedule.SetShowHelp(this.timeEditStart, ((bool)(resources.GetObject("timeEditStart.ShowHelp"))));
			// 
			// groupControl16
			// 
			resources.ApplyResources(this.groupControl16, "groupControl16");
			this.groupControl16.Controls.Add(this.panelControl4);
			this.groupControl16.LookAndFeel.SkinName = "Lilian";
			this.groupControl16.LookAndFeel.UseDefaultLookAndFeel = false;
			this.groupControl16.Name = "groupControl16";
			this.hlpSchedule.SetShowHelp(this.groupControl16, ((bool)(resources.GetObject("groupControl16.ShowHelp"))));
			// 
			// panelControl4
			// 
			this.panelControl4.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl4.Appearance.BackColor")));
			this.panelControl4.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.panelControl4, "panelControl4");
			this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl4.Controls.Add(this.baseTableLayoutPanel2);
			this.panelControl4.Name = "panelControl4";
			this.hlpSchedule.SetShowHelp(this.panelControl4, ((bool)(resources.GetObject("panelControl4.ShowHelp"))));
			// 
			// baseTableLayoutPanel2
			// 
			resources.ApplyResources(this.baseTableLayoutPanel2, "baseTableLayoutPanel2");
			this.baseTableLayoutPanel2.Controls.Add(this.labelControl16, 0, 0);
			this.baseTableLayoutPanel2.Controls.Add(this.dateEditEnd, 1, 1);
			this.baseTableLayoutPanel2.Controls.Add(this.dateEditStart, 1, 0);
			this.baseTableLayoutPanel2.Controls.Add(this.checkEditEndDate, 0, 1);
			this.baseTableLayoutPanel2.Name = "baseTableLayoutPanel2";
			this.hlpSchedule.SetShowHelp(this.baseTableLayoutPanel2, ((bool)(resources.GetObject("baseTableLayoutPanel2.ShowHelp"))));
			// 
			// labelControl16
			// 
			resources.ApplyResources(this.labelControl16, "labelControl16");
			this.labelControl16.Name = "labelControl16";
			this.hlpSchedule.SetShowHelp(this.labelControl16, ((bool)(resources.GetObject("labelControl16.ShowHelp"))));
			// 
			// dateEditEnd
			// 
			resources.ApplyResources(this.dateEditEnd, "dateEditEnd");
			this.dateEditEnd.Name = "dateEditEnd";
			this.dateEditEnd.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditEnd.Properties.Buttons"))))});
			this.dateEditEnd.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.hlpSchedule.SetShowHelp(this.dateEditEnd, ((bool)(resources.GetObject("dateEditEnd.ShowHelp"))));
			// 
			// dateEditStart
			// 
			resources.ApplyResources(this.dateEditStart, "dateEditStart");
			this.dateEditStart.Name = "dateEditStart";
			this.dateEditStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEditStart.Properties.Buttons"))))});
			this.dateEditStart.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.hlpSchedule.SetShowHelp(this.dateEditStart, ((bool)(resources.GetObject("dateEditStart.ShowHelp"))));
			// 
			// checkEditEndDate
			// 
			resources.ApplyResources(this.checkEditEndDate, "checkEditEndDate");
			this.checkEditEndDate.Name = "checkEditEndDate";
			this.checkEditEndDate.Properties.AutoWidth = true;
			this.checkEditEndDate.Properties.Caption = resources.GetString("checkEditEndDate.Properties.Caption");
			this.hlpSchedule.SetShowHelp(this.checkEditEndDate, ((bool)(resources.GetObject("checkEditEndDate.ShowHelp"))));
			this.checkEditEndDate.CheckedChanged += new System.EventHandler(this.checkEditEndDate_CheckedChanged);
			// 
			// xtraTabControl2
			// 
			this.xtraTabControl2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("xtraTabControl2.Appearance.BackColor")));
			this.xtraTabControl2.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.xtraTabControl2, "xtraTabControl2");
			this.xtraTabControl2.Name = "xtraTabControl2";
			this.xtraTabControl2.SelectedTabPage = this.tabDaily;
			this.hlpSchedule.SetShowHelp(this.xtraTabControl2, ((bool)(resources.GetObject("xtraTabControl2.ShowHelp"))));
			this.xtraTabControl2.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabDaily,
            this.tabWeekly,
            this.tabMonthly,
            this.tabOnce});
			this.xtraTabControl2.TabStop = false;
			// 
			// tabDaily
			// 
			this.tabDaily.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabDaily.Appearance.PageClient.BackColor")));
			this.tabDaily.Appearance.PageClient.Options.UseBackColor = true;
			this.tabDaily.Controls.Add(this.vsFlowLayoutPanel2);
			this.tabDaily.Name = "tabDaily";
			this.hlpSchedule.SetShowHelp(this.tabDaily, ((bool)(resources.GetObject("tabDaily.ShowHelp"))));
			resources.ApplyResources(this.tabDaily, "tabDaily");
			// 
			// vsFlowLayoutPanel2
			// 
			resources.ApplyResources(this.vsFlowLayoutPanel2, "vsFlowLayoutPanel2");
			this.vsFlowLayoutPanel2.Controls.Add(this.labelControl20);
			this.vsFlowLayoutPanel2.Controls.Add(this.spinEditEveryNDay);
			this.vsFlowLayoutPanel2.Name = "vsFlowLayoutPanel2";
			this.hlpSchedule.SetShowHelp(this.vsFlowLayoutPanel2, ((bool)(resources.GetObject("vsFlowLayoutPanel2.ShowHelp"))));
			// 
			// labelControl20
			// 
			resources.ApplyResources(this.labelControl20, "labelControl20");
			// 
			// labelControl20
			// 
			this.labelControl20.Name = "labelControl20";
			this.hlpSchedule.SetShowHelp(this.labelControl20, ((bool)(resources.GetObject("labelControl20.ShowHelp"))));
			// 
			// spinEditEveryNDay
			// 
			resources.ApplyResources(this.spinEditEveryNDay, "spinEditEveryNDay");
			this.spinEditEveryNDay.Name = "spinEditEveryNDay";
			this.spinEditEveryNDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditEveryNDay.Properties.IsFloatValue = false;
			this.spinEditEveryNDay.Properties.Mask.EditMask = resources.GetString("spinEditEveryNDay.Properties.Mask.EditMask");
			this.spinEditEveryNDay.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditEveryNDay.Properties.Mask.UseMaskAsDisplayFormat")));
			this.spinEditEveryNDay.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.spinEditEveryNDay.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.hlpSchedule.SetShowHelp(this.spinEditEveryNDay, ((bool)(resources.GetObject("spinEditEveryNDay.ShowHelp"))));
			// 
			// tabWeekly
			// 
			this.tabWeekly.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabWeekly.Appearance.PageClient.BackColor")));
			this.tabWeekly.Appearance.PageClient.Options.UseBackColor = true;
			this.tabWeekly.Controls.Add(this.baseTableLayoutPanel3);
			this.tabWeekly.Name = "tabWeekly";
			this.hlpSchedule.SetShowHelp(this.tabWeekly, ((bool)(resources.GetObject("tabWeekly.ShowHelp"))));
			resources.ApplyResources(this.tabWeekly, "tabWeekly");
			// 
			// baseTableLayoutPanel3
			// 
			resources.ApplyResources(this.baseTableLayoutPanel3, "baseTableLayoutPanel3");
			this.baseTableLayoutPanel3.Controls.Add(this.labelControl25, 0, 0);
			this.baseTableLayoutPanel3.Controls.Add(this.checkedComboBoxEditWeekDaysOfWeek, 1, 1);
			this.baseTableLayoutPanel3.Controls.Add(this.spinEditEveryNWeek, 1, 0);
			this.baseTableLayoutPanel3.Controls.Add(this.labelControl24, 0, 1);
			this.baseTableLayoutPanel3.Name = "baseTableLayoutPanel3";
			this.hlpSchedule.SetShowHelp(this.baseTableLayoutPanel3, ((bool)(resources.GetObject("baseTableLayoutPanel3.ShowHelp"))));
			// 
			// labelControl25
			// 
			resources.ApplyResources(this.labelControl25, "labelControl25");
			// 
			// labelControl25
			// 
			this.labelControl25.Name = "labelControl25";
			this.hlpSchedule.SetShowHelp(this.labelControl25, ((bool)(resources.GetObject("labelControl25.ShowHelp"))));
			// 
			// checkedComboBoxEditWeekDaysOfWeek
			// 
			resources.ApplyResources(this.checkedComboBoxEditWeekDaysOfWeek, "checkedComboBoxEditWeekDaysOfWeek");
			this.checkedComboBoxEditWeekDaysOfWeek.Name = "checkedComboBoxEditWeekDaysOfWeek";
			this.checkedComboBoxEditWeekDaysOfWeek.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("checkedComboBoxEditWeekDaysOfWeek.Properties.Buttons"))))});
			this.checkedComboBoxEditWeekDaysOfWeek.Properties.PopupFormMinSize = new System.Drawing.Size(250, 0);
			this.hlpSchedule.SetShowHelp(this.checkedComboBoxEditWeekDaysOfWeek, ((bool)(resources.GetObject("checkedComboBoxEditWeekDaysOfWeek.ShowHelp"))));
			// 
			// spinEditEveryNWeek
			// 
			resources.ApplyResources(this.spinEditEveryNWeek, "spinEditEveryNWeek");
			this.spinEditEveryNWeek.Name = "spinEditEveryNWeek";
			this.spinEditEveryNWeek.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditEveryNWeek.Properties.IsFloatValue = false;
			this.spinEditEveryNWeek.Properties.Mask.EditMask = resources.GetString("spinEditEveryNWeek.Properties.Mask.EditMask");
			this.spinEditEveryNWeek.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditEveryNWeek.Properties.Mask.UseMaskAsDisplayFormat")));
			this.spinEditEveryNWeek.Properties.MaxValue = new decimal(new int[] {
            9999,
            0,
            0,
            0});
			this.spinEditEveryNWeek.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.hlpSchedule.SetShowHelp(this.spinEditEveryNWeek, ((bool)(resources.GetObject("spinEditEveryNWeek.ShowHelp"))));
			// 
			// labelControl24
			// 
			resources.ApplyResources(this.labelControl24, "labelControl24");
			// 
			// labelControl24
			// 
			this.labelControl24.Name = "labelControl24";
			this.hlpSchedule.SetShowHelp(this.labelControl24, ((bool)(resources.GetObject("labelControl24.ShowHelp"))));
			// 
			// tabMonthly
			// 
			this.tabMonthly.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabMonthly.Appearance.PageClient.BackColor")));
			this.tabMonthly.Appearance.PageClient.Options.UseBackColor = true;
			this.tabMonthly.Controls.Add(this.baseTableLayoutPanel4);
			this.tabMonthly.Name = "tabMonthly";
			this.hlpSchedule.SetShowHelp(this.tabMonthly, ((bool)(resources.GetObject("tabMonthly.ShowHelp"))));
			resources.ApplyResources(this.tabMonthly, "tabMonthly");
			// 
			// baseTableLayoutPanel4
			// 
			resources.ApplyResources(this.baseTableLayoutPanel4, "baseTableLayoutPanel4");
			this.baseTableLayoutPanel4.Controls.Add(this.labelControl33, 0, 3);
			this.baseTableLayoutPanel4.Controls.Add(this.checkedComboBoxEditMonthDays, 1, 1);
			this.baseTableLayoutPanel4.Controls.Add(this.comboBoxEditMonthDayOfWeek, 1, 3);
			this.baseTableLayoutPanel4.Controls.Add(this.comboBoxEditMonthWeek, 1, 2);
			this.baseTableLayoutPanel4.Controls.Add(this.checkedComboBoxEditMonths, 1, 0);
			this.baseTableLayoutPanel4.Controls.Add(this.labelControl28, 0, 0);
			this.baseTableLayoutPanel4.Controls.Add(this.radioGroupMonth, 0, 1);
			this.baseTableLayoutPanel4.Name = "baseTableLayoutPanel4";
			this.hlpSchedule.SetShowHelp(this.baseTableLayoutPanel4, ((bool)(resources.GetObject("baseTableLayoutPanel4.ShowHelp"))));
			// 
			// labelControl33
			// 
			resources.ApplyResources(this.labelControl33, "labelControl33");
			// 
			// labelControl33
			// 
			this.labelControl33.Name = "labelControl33";
			this.hlpSchedule.SetShowHelp(this.labelControl33, ((bool)(resources.GetObject("labelControl33.ShowHelp"))));
			// 
			// checkedComboBoxEditMonthDays
			// 
			resources.ApplyResources(this.checkedComboBoxEditMonthDays, "checkedComboBoxEditMonthDays");
			this.checkedComboBoxEditMonthDays.Name = "checkedComboBoxEditMonthDays";
			this.checkedComboBoxEditMonthDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("checkedComboBoxEditMonthDays.Properties.Buttons"))))});
			this.checkedComboBoxEditMonthDays.Properties.PopupFormMinSize = new System.Drawing.Size(250, 0);
			this.hlpSchedule.SetShowHelp(this.checkedComboBoxEditMonthDays, ((bool)(resources.GetObject("checkedComboBoxEditMonthDays.ShowHelp"))));
			// 
			// comboBoxEditMonthDayOfWeek
			// 
			resources.ApplyResources(this.comboBoxEditMonthDayOfWeek, "comboBoxEditMonthDayOfWeek");
			this.comboBoxEditMonthDayOfWeek.Name = "comboBoxEditMonthDayOfWeek";
			this.comboBoxEditMonthDayOfWeek.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditMonthDayOfWeek.Properties.Buttons"))))});
			this.comboBoxEditMonthDayOfWeek.Properties.PopupFormMinSize = new System.Drawing.Size(250, 0);
			this.comboBoxEditMonthDayOfWeek.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.hlpSchedule.SetShowHelp(this.comboBoxEditMonthDayOfWeek, ((bool)(resources.GetObject("comboBoxEditMonthDayOfWeek.ShowHelp"))));
			// 
			// comboBoxEditMonthWeek
			// 
			resources.ApplyResources(this.comboBoxEditMonthWeek, "comboBoxEditMonthWeek");
			this.comboBoxEditMonthWeek.Name = "comboBoxEditMonthWeek";
			this.comboBoxEditMonthWeek.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditMonthWeek.Properties.Buttons"))))});
			this.comboBoxEditMonthWeek.Properties.Items.AddRange(new object[] {
            resources.GetString("comboBoxEditMonthWeek.Properties.Items"),
            resources.GetString("comboBoxEditMonthWeek.Properties.Items1"),
            resources.GetString("comboBoxEditMonthWeek.Properties.Items2"),
            resources.GetString("comboBoxEditMonthWeek.Properties.Items3"),
            resources.GetString("comboBoxEditMonthWeek.Properties.Items4")});
			this.comboBoxEditMonthWeek.Properties.PopupFormMinSize = new System.Drawing.Size(250, 0);
			this.comboBoxEditMonthWeek.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.hlpSchedule.SetShowHelp(this.comboBoxEditMonthWeek, ((bool)(resources.GetObject("comboBoxEditMonthWeek.ShowHelp"))));
			// 
			// checkedComboBoxEditMonths
			// 
			resources.ApplyResources(this.checkedComboBoxEditMonths, "checkedComboBoxEditMonths");
			this.checkedComboBoxEditMonths.Name = "checkedComboBoxEditMonths";
			this.checkedComboBoxEditMonths.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("checkedComboBoxEditMonths.Properties.Buttons"))))});
			this.checkedComboBoxEditMonths.Properties.PopupFormMinSize = new System.Drawing.Size(250, 0);
			this.hlpSchedule.SetShowHelp(this.checkedComboBoxEditMonths, ((bool)(resources.GetObject("checkedComboBoxEditMonths.ShowHelp"))));
			// 
			// labelControl28
			// 
			resources.ApplyResources(this.labelControl28, "labelControl28");
			// 
			// labelControl28
			// 
			this.labelControl28.Name = "labelControl28";
			this.hlpSchedule.SetShowHelp(this.labelControl28, ((bool)(resources.GetObject("labelControl28.ShowHelp"))));
			// 
			// radioGroupMonth
			// 
			resources.ApplyResources(this.radioGroupMonth, "radioGroupMonth");
			this.radioGroupMonth.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.radioGroupMonth.Name = "radioGroupMonth";
			this.radioGroupMonth.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupMonth.Properties.Appearance.BackColor")));
			this.radioGroupMonth.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupMonth.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupMonth.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupMonth.Properties.Items"))), resources.GetString("radioGroupMonth.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((object)(resources.GetObject("radioGroupMonth.Properties.Items2"))), resources.GetString("radioGroupMonth.Properties.Items3"))});
			this.baseTableLayoutPanel4.SetRowSpan(this.radioGroupMonth, 2);
			this.hlpSchedule.SetShowHelp(this.radioGroupMonth, ((bool)(resources.GetObject("radioGroupMonth.ShowHelp"))));
			this.radioGroupMonth.Spacing = new System.Drawing.Point(6, 12);
			this.radioGroupMonth.SelectedIndexChanged += new System.EventHandler(this.radioGroupMonth_SelectedIndexChanged);
			// 
			// tabOnce
			// 
			this.tabOnce.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabOnce.Appearance.PageClient.BackColor")));
			this.tabOnce.Appearance.PageClient.Options.UseBackColor = true;
			this.tabOnce.Name = "tabOnce";
			this.hlpSchedule.SetShowHelp(this.tabOnce, ((bool)(resources.GetObject("tabOnce.ShowHelp"))));
			resources.ApplyResources(this.tabOnce, "tabOnce");
			// 
			// groupControl1
			// 
			resources.ApplyResources(this.groupControl1, "groupControl1");
			this.groupControl1.Controls.Add(this.panelControl2);
			this.groupControl1.LookAndFeel.SkinName = "Lilian";
			this.groupControl1.LookAndFeel.UseDefaultLookAndFeel = false;
			this.groupControl1.Name = "groupControl1";
			this.hlpSchedule.SetShowHelp(this.groupControl1, ((bool)(resources.GetObject("groupControl1.ShowHelp"))));
			// 
			// panelControl2
			// 
			this.panelControl2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl2.Appearance.BackColor")));
			this.panelControl2.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.panelControl2, "panelControl2");
			this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl2.Controls.Add(this.xtraTabControl2);
			this.panelControl2.Controls.Add(this.labelControl1);
			this.panelControl2.Controls.Add(this.radioGroupMode);
			this.panelControl2.Name = "panelControl2";
			this.hlpSchedule.SetShowHelp(this.panelControl2, ((bool)(resources.GetObject("panelControl2.ShowHelp"))));
			// 
			// labelControl1
			// 
			resources.ApplyResources(this.labelControl1, "labelControl1");
			this.labelControl1.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
			this.labelControl1.LineVisible = true;
			this.labelControl1.Name = "labelControl1";
			this.hlpSchedule.SetShowHelp(this.labelControl1, ((bool)(resources.GetObject("labelControl1.ShowHelp"))));
			// 
			// radioGroupMode
			// 
			resources.ApplyResources(this.radioGroupMode, "radioGroupMode");
			this.radioGroupMode.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.radioGroupMode.Name = "radioGroupMode";
			this.radioGroupMode.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radioGroupMode.Properties.Appearance.BackColor")));
			this.radioGroupMode.Properties.Appearance.Options.UseBackColor = true;
			this.radioGroupMode.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.radioGroupMode.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupMode.Properties.Items"), resources.GetString("radioGroupMode.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupMode.Properties.Items2"), resources.GetString("radioGroupMode.Properties.Items3")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupMode.Properties.Items4"), resources.GetString("radioGroupMode.Properties.Items5")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetObject("radioGroupMode.Properties.Items6"), resources.GetString("radioGroupMode.Properties.Items7"))});
			this.hlpSchedule.SetShowHelp(this.radioGroupMode, ((bool)(resources.GetObject("radioGroupMode.ShowHelp"))));
			this.radioGroupMode.Spacing = new System.Drawing.Point(6, 46);
			this.radioGroupMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxEditMode_SelectedIndexChanged);
			// 
			// vsFlowLayoutPanel1
			// 
			resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
			this.vsFlowLayoutPanel1.Controls.Add(this.btnCancel);
			this.vsFlowLayoutPanel1.Controls.Add(this.btnRemove);
			this.vsFlowLayoutPanel1.Controls.Add(this.btnOK);
			this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
			this.hlpSchedule.SetShowHelp(this.vsFlowLayoutPanel1, ((bool)(resources.GetObject("vsFlowLayoutPanel1.ShowHelp"))));
			// 
			// baseTableLayoutPanel5
			// 
			resources.ApplyResources(this.baseTableLayoutPanel5, "baseTableLayoutPanel5");
			this.baseTableLayoutPanel5.Controls.Add(this.vsFlowLayoutPanel1, 0, 3);
			this.baseTableLayoutPanel5.Controls.Add(this.groupControl16, 0, 2);
			this.baseTableLayoutPanel5.Controls.Add(this.groupControl1, 0, 1);
			this.baseTableLayoutPanel5.Controls.Add(this.groupControl15, 0, 0);
			this.baseTableLayoutPanel5.Name = "baseTableLayoutPanel5";
			// 
			// frmWindowsSchedule
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("frmWindowsSchedule.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.baseTableLayoutPanel5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWindowsSchedule";
			this.hlpSchedule.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.frmWindowsSchedule_Load);
			((System.ComponentModel.ISupportInitialize)(this.groupControl15)).EndInit();
			this.groupControl15.ResumeLayout(false);
			this.groupControl15.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
			this.panelControl3.ResumeLayout(false);
			this.panelControl3.PerformLayout();
			this.baseTableLayoutPanel1.ResumeLayout(false);
			this.baseTableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.timeEditStart.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl16)).EndInit();
			this.groupControl16.ResumeLayout(false);
			this.groupControl16.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
			this.panelControl4.ResumeLayout(false);
			this.panelControl4.PerformLayout();
			this.baseTableLayoutPanel2.ResumeLayout(false);
			this.baseTableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dateEditEnd.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditEnd.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties.VistaTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEditStart.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditEndDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl2)).EndInit();
			this.xtraTabControl2.ResumeLayout(false);
			this.tabDaily.ResumeLayout(false);
			this.tabDaily.PerformLayout();
			this.vsFlowLayoutPanel2.ResumeLayout(false);
			this.vsFlowLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.spinEditEveryNDay.Properties)).EndInit();
			this.tabWeekly.ResumeLayout(false);
			this.tabWeekly.PerformLayout();
			this.baseTableLayoutPanel3.ResumeLayout(false);
			this.baseTableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditWeekDaysOfWeek.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditEveryNWeek.Properties)).EndInit();
			this.tabMonthly.ResumeLayout(false);
			this.tabMonthly.PerformLayout();
			this.baseTableLayoutPanel4.ResumeLayout(false);
			this.baseTableLayoutPanel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditMonthDays.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMonthDayOfWeek.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMonthWeek.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditMonths.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupMonth.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
			this.groupControl1.ResumeLayout(false);
			this.groupControl1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
			this.panelControl2.ResumeLayout(false);
			this.panelControl2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupMode.Properties)).EndInit();
			this.vsFlowLayoutPanel1.ResumeLayout(false);
			this.vsFlowLayoutPanel1.PerformLayout();
			this.baseTableLayoutPanel5.ResumeLayout(false);
			this.baseTableLayoutPanel5.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private DevExpress.XtraEditors.LabelControl labelControl15;
		private DevExpress.XtraEditors.LabelControl labelControl20;
		private DevExpress.XtraEditors.SpinEdit spinEditEveryNDay;
		private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditWeekDaysOfWeek;
		private DevExpress.XtraEditors.SpinEdit spinEditEveryNWeek;
		private DevExpress.XtraEditors.LabelControl labelControl24;
		private DevExpress.XtraEditors.LabelControl labelControl25;
		private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditMonths;
		private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditMonthDays;
		private DevExpress.XtraEditors.LabelControl labelControl28;
		private DevExpress.XtraEditors.LabelControl labelControl33;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditMonthDayOfWeek;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditMonthWeek;
		private DevExpress.XtraEditors.DateEdit dateEditStart;

		private DevExpress.XtraEditors.CheckEdit checkEditEndDate;

		private DevExpress.XtraEditors.DateEdit dateEditEnd;

		private DevExpress.XtraEditors.LabelControl labelControl16;

		private DevExpress.XtraEditors.TimeEdit timeEditStart;

		private System.Windows.Forms.HelpProvider hlpSchedule;
		private Common.DevExpressCtrls.DevExpressGroupControl groupControl15;
		private Common.DevExpressCtrls.DevExpressGroupControl groupControl16;
		private Common.DevExpressCtrls.DevExpressGroupControl groupControl1;
		private DevExpress.XtraEditors.PanelControl panelControl3;
		private DevExpress.XtraEditors.PanelControl panelControl4;
		private DevExpress.XtraEditors.PanelControl panelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private Common.DevExpressCtrls.DevExpressRadioGroup radioGroupMode;
		private ucEndTimeOrDuration ucEndTimeOrDuration1;
		private Common.DevExpressCtrls.DevExpressSimpleButton btnRemove;
		private Common.DevExpressCtrls.DevExpressSimpleButton btnOK;
		private Common.DevExpressCtrls.DevExpressSimpleButton btnCancel;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl2;
		private DevExpress.XtraTab.XtraTabPage tabDaily;
		private DevExpress.XtraTab.XtraTabPage tabWeekly;
		private DevExpress.XtraTab.XtraTabPage tabMonthly;
		private DevExpress.XtraTab.XtraTabPage tabOnce;
		private Common.DevExpressCtrls.DevExpressRadioGroup radioGroupMonth;
		private Common.BaseTableLayoutPanel baseTableLayoutPanel1;
		private Common.BaseTableLayoutPanel baseTableLayoutPanel2;
		private Common.VSFlowLayoutPanel vsFlowLayoutPanel1;
		private Common.VSFlowLayoutPanel vsFlowLayoutPanel2;
		private Common.BaseTableLayoutPanel baseTableLayoutPanel3;
		private Common.BaseTableLayoutPanel baseTableLayoutPanel4;
		private Common.BaseTableLayoutPanel baseTableLayoutPanel5;
	}
}
