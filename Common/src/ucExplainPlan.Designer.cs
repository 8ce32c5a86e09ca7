namespace ZenmeMex.Common
{
	partial class ucExplainPlan
	{
		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucExplainPlan));
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.TimerAnimate = new System.Windows.Forms.Timer();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.barExplainPlan = new DevExpress.XtraBars.Bar();
			this.btnActualStatComparison = new DevExpress.XtraBars.BarButtonItem();
			this.btnOperatorArgument = new DevExpress.XtraBars.BarButtonItem();
			this.btnOperator = new DevExpress.XtraBars.BarButtonItem();
			this.btnOperatorStatistics = new DevExpress.XtraBars.BarButtonItem();
			this.btnFullView = new DevExpress.XtraBars.BarButtonItem();
			this.btnShowAllPlanData = new DevExpress.XtraBars.BarCheckItem();
			this.barDBMSXPlan = new DevExpress.XtraBars.Bar();
			this.btnDBMSXPlanLastLevel = new DevExpress.XtraBars.BarButtonItem();
			this.popDBMSXPlanLevel = new DevExpress.XtraBars.PopupMenu();
			this.btnBasic = new DevExpress.XtraBars.BarCheckItem();
			this.btnSerial = new DevExpress.XtraBars.BarCheckItem();
			this.btnTypical = new DevExpress.XtraBars.BarCheckItem();
			this.btnAll = new DevExpress.XtraBars.BarCheckItem();
			this.btnAdvanced = new DevExpress.XtraBars.BarCheckItem();
			this.btnDBMSXPlanExpandAll = new DevExpress.XtraBars.BarButtonItem();
			this.btnDBMSXPlanCollapseAll = new DevExpress.XtraBars.BarButtonItem();
			this.barCommon = new DevExpress.XtraBars.Bar();
			this.btnSwitch = new DevExpress.XtraBars.BarButtonItem();
			this.popViewType = new DevExpress.XtraBars.PopupMenu();
			this.chkAsTreePlan = new DevExpress.XtraBars.BarCheckItem();
			this.chkAsDBMSXPlan = new DevExpress.XtraBars.BarCheckItem();
			this.chkAsDBMSXPlanRaw = new DevExpress.XtraBars.BarCheckItem();
			this.chkAsGraphicPlan = new DevExpress.XtraBars.BarCheckItem();
			this.chkAsMsGraphicPlan = new DevExpress.XtraBars.BarCheckItem();
			this.chkAsXMLPlan = new DevExpress.XtraBars.BarCheckItem();
			this.chkAsPlainPlan = new DevExpress.XtraBars.BarCheckItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.pnlContent = new ZenmeMex.Common.BasePanel();
			this.panExplainPlanDetails = new System.Windows.Forms.Panel();
			this.pnlPlanDetails = new System.Windows.Forms.Panel();
			this.pnlPlanNotes = new ZenmeMex.Common.BasePanel();
			this.edtPlanNotes = new ZenmeMex.Common.DevExpressRichTextEdit();
			this.picClosePlanNotes = new DevExpress.XtraEditors.PictureEdit();
			this.pnlDBMSMessage = new ZenmeMex.Common.BasePanel();
			this.lblDBMSMessage = new DevExpress.XtraEditors.LabelControl();
			this.pnlDBMSXPlan = new ZenmeMex.Common.BasePanel();
			this.SynEditDBMSXPlan = new SQLTextEditorCtrl();
			this.htmlDBMSXPlanInfo1 = new ZenmeMex.Common.ucHtmlDBMSXPlanInfo();
			this.btnCopy = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.btnPlanPreference = new DevExpress.XtraBars.BarButtonItem();
			this.btnHelpPlanStep = new DevExpress.XtraBars.BarButtonItem();
			this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
			this.chkAnimatePlan = new DevExpress.XtraBars.BarCheckItem();
			this.btnSave = new DevExpress.XtraBars.BarButtonItem();
			this.btnPrint = new DevExpress.XtraBars.BarButtonItem();
			this.btnUpdateActualPlan = new DevExpress.XtraBars.BarButtonItem();
			this.btnUpdateVirtualPlan = new DevExpress.XtraBars.BarButtonItem();
			this.btnViewInManagePlan = new DevExpress.XtraBars.BarButtonItem();
			this.btnShowPlanStep = new DevExpress.XtraBars.BarCheckItem();
			this.btnUpdateSGAPlan = new DevExpress.XtraBars.BarButtonItem();
			this.btnPlanNotes = new DevExpress.XtraBars.BarCheckItem();
			this.btnSaveAs = new DevExpress.XtraBars.BarSubItem();
			this.btnSaveAsPicture = new DevExpress.XtraBars.BarButtonItem();
			this.btnSaveAsXMLPlan = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItemStyle = new DevExpress.XtraBars.BarSubItem();
			this.btnExecuteAllRecords = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItemDBMSXPLAN = new DevExpress.XtraBars.BarSubItem();
			this.popPlan = new DevExpress.XtraBars.PopupMenu();
			this.edtWarning = new ZenmeMex.Common.DevExpressRichTextEdit();
			this.popupWarningAction = new DevExpress.XtraBars.PopupMenu();
			this.pnlWarning = new ZenmeMex.Common.BasePanel();
			this.pictureEdit2 = new DevExpress.XtraEditors.PictureEdit();
			this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
			this.panExplainPlanTab = new System.Windows.Forms.Panel();
			this.tabExplainPlan = new ZenmeMex.Common.DevExpressTabControl();
			this.tabPageActualPlan = new DevExpress.XtraTab.XtraTabPage();
			this.tabPageSGAPlan = new DevExpress.XtraTab.XtraTabPage();
			this.tabPageVirtualPlan = new DevExpress.XtraTab.XtraTabPage();
			this.panNoPlanMessage = new ZenmeMex.Common.BasePanel();
			this.rchNoPlanMessage = new ZenmeMex.Common.DevExpressRichTextEdit();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
			this.ttcTooltipController = new DevExpress.Utils.ToolTipController();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popDBMSXPlanLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popViewType)).BeginInit();
			this.pnlContent.SuspendLayout();
			this.panExplainPlanDetails.SuspendLayout();
			this.pnlPlanNotes.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picClosePlanNotes.Properties)).BeginInit();
			this.pnlDBMSMessage.SuspendLayout();
			this.pnlDBMSXPlan.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.popPlan)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupWarningAction)).BeginInit();
			this.pnlWarning.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
			this.panExplainPlanTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabExplainPlan)).BeginInit();
			this.tabExplainPlan.SuspendLayout();
			this.panNoPlanMessage.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Fuchsia;
			this.imageList1.Images.SetKeyName(0, "qso_ExecutionPlan.png");
			this.imageList1.Images.SetKeyName(1, "qso_BestAltExecutionPlan.png");
			this.imageList1.Images.SetKeyName(2, "Operation 16.bmp");
			this.imageList1.Images.SetKeyName(3, "Operation with DB Obj 16.bmp");
			this.imageList1.Images.SetKeyName(4, "Operation with Stats 16.bmp");
			this.imageList1.Images.SetKeyName(5, "Tree 16.bmp");
			this.imageList1.Images.SetKeyName(6, "qso_CompareView.png");
			this.imageList1.Images.SetKeyName(7, "qso_Close_Black.png");
			this.imageList1.Images.SetKeyName(8, "qso_Tables.png");
			this.imageList1.Images.SetKeyName(9, "Execute_All_QSOSS.png");
			this.imageList1.Images.SetKeyName(10, "Execute_First_QSOSS.png");
			this.imageList1.Images.SetKeyName(11, "qso_ExecuteOne.PNG");
			this.imageList1.Images.SetKeyName(12, "qso_DBMS_Basic_Small_16.png");
			this.imageList1.Images.SetKeyName(13, "qso_DBMS_Serial_Small_16.png");
			this.imageList1.Images.SetKeyName(14, "qso_DBMS_Typical_Small_16.png");
			this.imageList1.Images.SetKeyName(15, "qso_DBMS_All_Small_16.png");
			this.imageList1.Images.SetKeyName(16, "qso_DBMS_Advanced_Small_16.png");
			this.imageList1.Images.SetKeyName(17, "qso_DBMS_LastMode.png");
			this.imageList1.Images.SetKeyName(18, "qso_ExpandTree.png");
			this.imageList1.Images.SetKeyName(19, "qso_CollapseTree.png");
			this.imageList1.Images.SetKeyName(20, "qso_LastView.png");
			// 
			// TimerAnimate
			// 
			this.TimerAnimate.Interval = 1000;
			this.TimerAnimate.Tick += new System.EventHandler(this.TimerAnimate_Tick);
			// 
			// barManager1
			// 
			this.barManager1.AllowCustomization = false;
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barExplainPlan,
            this.barDBMSXPlan,
            this.barCommon});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this.pnlContent;
			this.barManager1.Images = this.imageList1;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnCopy,
            this.barSubItem1,
            this.btnPlanPreference,
            this.btnHelpPlanStep,
            this.btnHelp,
            this.chkAsTreePlan,
            this.chkAsPlainPlan,
            this.chkAsGraphicPlan,
            this.chkAsMsGraphicPlan,
            this.chkAnimatePlan,
            this.btnSave,
            this.btnPrint,
            this.btnUpdateActualPlan,
            this.btnUpdateVirtualPlan,
            this.btnViewInManagePlan,
            this.btnFullView,
            this.btnOperator,
            this.btnOperatorArgument,
            this.btnOperatorStatistics,
            this.btnShowPlanStep,
            this.btnUpdateSGAPlan,
            this.btnActualStatComparison,
            this.btnPlanNotes,
            this.chkAsXMLPlan,
            this.btnSaveAs,
            this.btnSaveAsPicture,
            this.btnSaveAsXMLPlan,
            this.btnShowAllPlanData,
            this.barSubItemStyle,
            this.btnExecuteAllRecords,
            this.chkAsDBMSXPlan,
            this.btnBasic,
            this.btnSerial,
            this.btnAdvanced,
            this.btnTypical,
            this.btnAll,
            this.barSubItemDBMSXPLAN,
            this.btnDBMSXPlanLastLevel,
            this.btnDBMSXPlanExpandAll,
            this.btnDBMSXPlanCollapseAll,
            this.btnSwitch,
            this.chkAsDBMSXPlanRaw});
			this.barManager1.MaxItemId = 52;
			// 
			// barExplainPlan
			// 
			this.barExplainPlan.BarName = "barExplainPlan";
			this.barExplainPlan.DockCol = 0;
			this.barExplainPlan.DockRow = 0;
			this.barExplainPlan.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
			this.barExplainPlan.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnActualStatComparison),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOperatorArgument, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOperator),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnOperatorStatistics),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFullView),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnShowAllPlanData)});
			this.barExplainPlan.OptionsBar.AllowQuickCustomization = false;
			this.barExplainPlan.OptionsBar.DisableClose = true;
			this.barExplainPlan.OptionsBar.DisableCustomization = true;
			this.barExplainPlan.OptionsBar.DrawBorder = false;
			this.barExplainPlan.OptionsBar.DrawDragBorder = false;
			resources.ApplyResources(this.barExplainPlan, "barExplainPlan");
			// 
			// btnActualStatComparison
			// 
			this.btnActualStatComparison.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			this.btnActualStatComparison.Down = true;
			this.btnActualStatComparison.GroupIndex = 1;
			this.btnActualStatComparison.Id = 27;
			this.btnActualStatComparison.ImageIndex = 6;
			this.btnActualStatComparison.Name = "btnActualStatComparison";
			this.btnActualStatComparison.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btnActualStatComparison.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnActualStatComparison_ItemClick);
			// 
			// btnOperatorArgument
			// 
			this.btnOperatorArgument.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this.btnOperatorArgument, "btnOperatorArgument");
			this.btnOperatorArgument.GroupIndex = 1;
			this.btnOperatorArgument.Id = 23;
			this.btnOperatorArgument.ImageIndex = 3;
			this.btnOperatorArgument.Name = "btnOperatorArgument";
			this.btnOperatorArgument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExplainPlanBar_ItemClick);
			// 
			// btnOperator
			// 
			this.btnOperator.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this.btnOperator, "btnOperator");
			this.btnOperator.GroupIndex = 1;
			this.btnOperator.Id = 22;
			this.btnOperator.ImageIndex = 2;
			this.btnOperator.Name = "btnOperator";
			this.btnOperator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExplainPlanBar_ItemClick);
			// 
			// btnOperatorStatistics
			// 
			this.btnOperatorStatistics.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this.btnOperatorStatistics, "btnOperatorStatistics");
			this.btnOperatorStatistics.GroupIndex = 1;
			this.btnOperatorStatistics.Id = 24;
			this.btnOperatorStatistics.ImageIndex = 4;
			this.btnOperatorStatistics.Name = "btnOperatorStatistics";
			this.btnOperatorStatistics.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExplainPlanBar_ItemClick);
			// 
			// btnFullView
			// 
			this.btnFullView.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
			resources.ApplyResources(this.btnFullView, "btnFullView");
			this.btnFullView.GroupIndex = 1;
			this.btnFullView.Id = 21;
			this.btnFullView.ImageIndex = 5;
			this.btnFullView.Name = "btnFullView";
			this.btnFullView.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExplainPlanBar_ItemClick);
			// 
			// btnShowAllPlanData
			// 
			resources.ApplyResources(this.btnShowAllPlanData, "btnShowAllPlanData");
			this.btnShowAllPlanData.Id = 35;
			this.btnShowAllPlanData.ImageIndex = 8;
			this.btnShowAllPlanData.Name = "btnShowAllPlanData";
			this.btnShowAllPlanData.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btnShowAllPlanData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowAllPlanData_ItemClick);
			// 
			// barDBMSXPlan
			// 
			this.barDBMSXPlan.BarName = "barDBMSXPlan";
			this.barDBMSXPlan.DockCol = 1;
			this.barDBMSXPlan.DockRow = 0;
			this.barDBMSXPlan.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
			this.barDBMSXPlan.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDBMSXPlanLastLevel),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDBMSXPlanExpandAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDBMSXPlanCollapseAll)});
			this.barDBMSXPlan.OptionsBar.AllowQuickCustomization = false;
			this.barDBMSXPlan.OptionsBar.DisableClose = true;
			this.barDBMSXPlan.OptionsBar.DisableCustomization = true;
			this.barDBMSXPlan.OptionsBar.DrawBorder = false;
			this.barDBMSXPlan.OptionsBar.DrawDragBorder = false;
			resources.ApplyResources(this.barDBMSXPlan, "barDBMSXPlan");
			// 
			// btnDBMSXPlanLastLevel
			// 
			this.btnDBMSXPlanLastLevel.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			resources.ApplyResources(this.btnDBMSXPlanLastLevel, "btnDBMSXPlanLastLevel");
			this.btnDBMSXPlanLastLevel.DropDownControl = this.popDBMSXPlanLevel;
			this.btnDBMSXPlanLastLevel.Id = 46;
			this.btnDBMSXPlanLastLevel.ImageIndex = 17;
			this.btnDBMSXPlanLastLevel.Name = "btnDBMSXPlanLastLevel";
			this.btnDBMSXPlanLastLevel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDBMSXPlanLastLevel_ItemClick);
			// 
			// popDBMSXPlanLevel
			// 
			this.popDBMSXPlanLevel.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBasic),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSerial),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnTypical),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAdvanced)});
			this.popDBMSXPlanLevel.Manager = this.barManager1;
			this.popDBMSXPlanLevel.Name = "popDBMSXPlanLevel";
			// 
			// btnBasic
			// 
			resources.ApplyResources(this.btnBasic, "btnBasic");
			this.btnBasic.GroupIndex = 2;
			this.btnBasic.Id = 40;
			this.btnBasic.ImageIndex = 12;
			this.btnBasic.Name = "btnBasic";
			this.btnBasic.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDBMSXPlanBar_ItemClick);
			// 
			// btnSerial
			// 
			resources.ApplyResources(this.btnSerial, "btnSerial");
			this.btnSerial.GroupIndex = 2;
			this.btnSerial.Id = 41;
			this.btnSerial.ImageIndex = 13;
			this.btnSerial.Name = "btnSerial";
			this.btnSerial.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDBMSXPlanBar_ItemClick);
			// 
			// btnTypical
			// 
			resources.ApplyResources(this.btnTypical, "btnTypical");
			this.btnTypical.GroupIndex = 2;
			this.btnTypical.Id = 43;
			this.btnTypical.ImageIndex = 14;
			this.btnTypical.Name = "btnTypical";
			this.btnTypical.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDBMSXPlanBar_ItemClick);
			// 
			// btnAll
			// 
			resources.ApplyResources(this.btnAll, "btnAll");
			this.btnAll.GroupIndex = 2;
			this.btnAll.Id = 44;
			this.btnAll.ImageIndex = 15;
			this.btnAll.Name = "btnAll";
			this.btnAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDBMSXPlanBar_ItemClick);
			// 
			// btnAdvanced
			// 
			resources.ApplyResources(this.btnAdvanced, "btnAdvanced");
			this.btnAdvanced.GroupIndex = 2;
			this.btnAdvanced.Id = 42;
			this.btnAdvanced.ImageIndex = 16;
			this.btnAdvanced.Name = "btnAdvanced";
			this.btnAdvanced.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDBMSXPlanBar_ItemClick);
			// 
			// btnDBMSXPlanExpandAll
			// 
			resources.ApplyResources(this.btnDBMSXPlanExpandAll, "btnDBMSXPlanExpandAll");
			this.btnDBMSXPlanExpandAll.Id = 47;
			this.btnDBMSXPlanExpandAll.ImageIndex = 18;
			this.btnDBMSXPlanExpandAll.Name = "btnDBMSXPlanExpandAll";
			this.btnDBMSXPlanExpandAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDBMSXPlanExpandAll_ItemClick);
			// 
			// btnDBMSXPlanCollapseAll
			// 
			resources.ApplyResources(this.btnDBMSXPlanCollapseAll, "btnDBMSXPlanCollapseAll");
			this.btnDBMSXPlanCollapseAll.Id = 48;
			this.btnDBMSXPlanCollapseAll.ImageIndex = 19;
			this.btnDBMSXPlanCollapseAll.Name = "btnDBMSXPlanCollapseAll";
			this.btnDBMSXPlanCollapseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDBMSXPlanCollapseAll_ItemClick);
			// 
			// barCommon
			// 
			this.barCommon.BarName = "CommonBar";
			this.barCommon.DockCol = 2;
			this.barCommon.DockRow = 0;
			this.barCommon.DockStyle = DevExpress.XtraBars.BarDockStyle.Right;
			this.barCommon.FloatLocation = new System.Drawing.Point(673, 411);
			this.barCommon.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSwitch)});
			this.barCommon.OptionsBar.AllowQuickCustomization = false;
			this.barCommon.OptionsBar.DisableClose = true;
			this.barCommon.OptionsBar.DisableCustomization = true;
			this.barCommon.OptionsBar.DrawBorder = false;
			this.barCommon.OptionsBar.DrawDragBorder = false;
			resources.ApplyResources(this.barCommon, "barCommon");
			// 
			// btnSwitch
			// 
			this.btnSwitch.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
			resources.ApplyResources(this.btnSwitch, "btnSwitch");
			this.btnSwitch.DropDownControl = this.popViewType;
			this.btnSwitch.Id = 50;
			this.btnSwitch.ImageIndex = 20;
			this.btnSwitch.Name = "btnSwitch";
			this.btnSwitch.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSwitch_ItemClick);
			// 
			// popViewType
			// 
			this.popViewType.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsTreePlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsDBMSXPlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsDBMSXPlanRaw),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsGraphicPlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsMsGraphicPlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsXMLPlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsPlainPlan)});
			this.popViewType.Manager = this.barManager1;
			this.popViewType.Name = "popViewType";
			// 
			// chkAsTreePlan
			// 
			this.chkAsTreePlan.BindableChecked = true;
			resources.ApplyResources(this.chkAsTreePlan, "chkAsTreePlan");
			this.chkAsTreePlan.Checked = true;
			this.chkAsTreePlan.Id = 10;
			this.chkAsTreePlan.Name = "chkAsTreePlan";
			this.chkAsTreePlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chkTreePlan_CheckedChanged);
			// 
			// chkAsDBMSXPlan
			// 
			resources.ApplyResources(this.chkAsDBMSXPlan, "chkAsDBMSXPlan");
			this.chkAsDBMSXPlan.Id = 39;
			this.chkAsDBMSXPlan.Name = "chkAsDBMSXPlan";
			this.chkAsDBMSXPlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chkTreePlan_CheckedChanged);
			// 
			// chkAsDBMSXPlanRaw
			// 
			resources.ApplyResources(this.chkAsDBMSXPlanRaw, "chkAsDBMSXPlanRaw");
			this.chkAsDBMSXPlanRaw.Id = 51;
			this.chkAsDBMSXPlanRaw.Name = "chkAsDBMSXPlanRaw";
			this.chkAsDBMSXPlanRaw.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chkTreePlan_CheckedChanged);
			// 
			// chkAsGraphicPlan
			// 
			resources.ApplyResources(this.chkAsGraphicPlan, "chkAsGraphicPlan");
			this.chkAsGraphicPlan.Id = 12;
			this.chkAsGraphicPlan.Name = "chkAsGraphicPlan";
			this.chkAsGraphicPlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chkTreePlan_CheckedChanged);
			// 
			// chkAsMsGraphicPlan
			// 
			resources.ApplyResources(this.chkAsMsGraphicPlan, "chkAsMsGraphicPlan");
			this.chkAsMsGraphicPlan.Id = 13;
			this.chkAsMsGraphicPlan.Name = "chkAsMsGraphicPlan";
			this.chkAsMsGraphicPlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chkTreePlan_CheckedChanged);
			// 
			// chkAsXMLPlan
			// 
			resources.ApplyResources(this.chkAsXMLPlan, "chkAsXMLPlan");
			this.chkAsXMLPlan.Id = 31;
			this.chkAsXMLPlan.Name = "chkAsXMLPlan";
			this.chkAsXMLPlan.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.chkAsXMLPlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chkTreePlan_CheckedChanged);
			// 
			// chkAsPlainPlan
			// 
			resources.ApplyResources(this.chkAsPlainPlan, "chkAsPlainPlan");
			this.chkAsPlainPlan.Id = 11;
			this.chkAsPlainPlan.Name = "chkAsPlainPlan";
			this.chkAsPlainPlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chkTreePlan_CheckedChanged);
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
			this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
			this.barDockControlRight.Appearance.Options.UseImage = true;
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			this.barDockControlRight.SizeChanged += new System.EventHandler(this.barDockControlRight_SizeChanged);
			// 
			// pnlContent
			// 
			this.pnlContent.BackColor = System.Drawing.Color.Transparent;
			this.pnlContent.Controls.Add(this.panExplainPlanDetails);
			this.pnlContent.Controls.Add(this.pnlDBMSMessage);
			this.pnlContent.Controls.Add(this.pnlDBMSXPlan);
			this.pnlContent.Controls.Add(this.barDockControlLeft);
			this.pnlContent.Controls.Add(this.barDockControlRight);
			this.pnlContent.Controls.Add(this.barDockControlBottom);
			this.pnlContent.Controls.Add(this.barDockControlTop);
			resources.ApplyResources(this.pnlContent, "pnlContent");
			this.pnlContent.Name = "pnlContent";
			// 
			// panExplainPlanDetails
			// 
			this.panExplainPlanDetails.Controls.Add(this.pnlPlanDetails);
			this.panExplainPlanDetails.Controls.Add(this.pnlPlanNotes);
			resources.ApplyResources(this.panExplainPlanDetails, "panExplainPlanDetails");
			this.panExplainPlanDetails.Name = "panExplainPlanDetails";
			// 
			// pnlPlanDetails
			// 
			this.pnlPlanDetails.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.pnlPlanDetails, "pnlPlanDetails");
			this.pnlPlanDetails.Name = "pnlPlanDetails";
			// 
			// pnlPlanNotes
			// 
			resources.ApplyResources(this.pnlPlanNotes, "pnlPlanNotes");
			this.pnlPlanNotes.BackColor = System.Drawing.Color.Transparent;
			this.pnlPlanNotes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlPlanNotes.Controls.Add(this.edtPlanNotes);
			this.pnlPlanNotes.Controls.Add(this.picClosePlanNotes);
			this.pnlPlanNotes.Name = "pnlPlanNotes";
			// 
			// edtPlanNotes
			// 
			this.edtPlanNotes.AllowFocus = false;
			resources.ApplyResources(this.edtPlanNotes, "edtPlanNotes");
			this.edtPlanNotes.AutoSizeMode = ZenmeMex.Common.RichEditAutoSizeMode.Vertical;
			this.edtPlanNotes.BackColor = System.Drawing.Color.White;
			this.edtPlanNotes.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.edtPlanNotes.Cursor = System.Windows.Forms.Cursors.Default;
			this.edtPlanNotes.LinkFontSize = 17;
			this.edtPlanNotes.Name = "edtPlanNotes";
			this.edtPlanNotes.ReadOnly = true;
			this.edtPlanNotes.Tag = "";
			this.edtPlanNotes.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.edtPlanNotes_LinkClicked);
			this.edtPlanNotes.MouseEnter += new System.EventHandler(this.edtPlanNotes_MouseEnter);
			this.edtPlanNotes.MouseLeave += new System.EventHandler(this.edtPlanNotes_MouseLeave);
			// 
			// picClosePlanNotes
			// 
			resources.ApplyResources(this.picClosePlanNotes, "picClosePlanNotes");
			this.picClosePlanNotes.EditValue = global::ZenmeMex.Common.Properties.Resources.qso_Close_Black;
			this.picClosePlanNotes.MenuManager = this.barManager1;
			this.picClosePlanNotes.Name = "picClosePlanNotes";
			this.picClosePlanNotes.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("picClosePlanNotes.Properties.Appearance.BackColor")));
			this.picClosePlanNotes.Properties.Appearance.Options.UseBackColor = true;
			this.picClosePlanNotes.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.picClosePlanNotes.Properties.ZoomAccelerationFactor = 1D;
			this.picClosePlanNotes.Click += new System.EventHandler(this.picClosePlanNotes_Click);
			this.picClosePlanNotes.MouseEnter += new System.EventHandler(this.picClosePlanNotes_MouseEnter);
			this.picClosePlanNotes.MouseLeave += new System.EventHandler(this.picClosePlanNotes_MouseLeave);
			// 
			// pnlDBMSMessage
			// 
			resources.ApplyResources(this.pnlDBMSMessage, "pnlDBMSMessage");
			this.pnlDBMSMessage.BackColor = System.Drawing.Color.Transparent;
			this.pnlDBMSMessage.Controls.Add(this.lblDBMSMessage);
			this.pnlDBMSMessage.Name = "pnlDBMSMessage";
			this.barManager1.SetPopupContextMenu(this.pnlDBMSMessage, this.popPlan);
			// 
			// lblDBMSMessage
			// 
			resources.ApplyResources(this.lblDBMSMessage, "lblDBMSMessage");
			this.lblDBMSMessage.Name = "lblDBMSMessage";
			this.barManager1.SetPopupContextMenu(this.lblDBMSMessage, this.popPlan);
			// 
			// pnlDBMSXPlan
			// 
			resources.ApplyResources(this.pnlDBMSXPlan, "pnlDBMSXPlan");
			this.pnlDBMSXPlan.BackColor = System.Drawing.Color.Transparent;
			this.pnlDBMSXPlan.Controls.Add(this.SynEditDBMSXPlan);
			this.pnlDBMSXPlan.Controls.Add(this.htmlDBMSXPlanInfo1);
			this.pnlDBMSXPlan.Name = "pnlDBMSXPlan";
			this.barManager1.SetPopupContextMenu(this.pnlDBMSXPlan, this.popPlan);
			this.pnlDBMSXPlan.VisibleChanged += new System.EventHandler(this.pnlDBMSXPlan_VisibleChanged);
			// 
			// SynEditDBMSXPlan
			// 
			this.SynEditDBMSXPlan.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("SynEditDBMSXPlan.Appearance.BackColor")));
			this.SynEditDBMSXPlan.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this.SynEditDBMSXPlan, "SynEditDBMSXPlan");
			this.SynEditDBMSXPlan.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.SynEditDBMSXPlan.Modified = false;
			this.SynEditDBMSXPlan.Name = "SynEditDBMSXPlan";
			this.SynEditDBMSXPlan.ReadOnly = true;
			this.SynEditDBMSXPlan.ShowOpenInSQLInspectorMenuItem = false;
			this.SynEditDBMSXPlan.ShowOptimizeBatchMenuItem = false;
			this.SynEditDBMSXPlan.ShowOptimizeGroupMenuItem = false;
			this.SynEditDBMSXPlan.ShowOptimizeInQueueBtn = false;
			this.SynEditDBMSXPlan.ShowOptimizeInSQLabBtn = false;
			this.SynEditDBMSXPlan.ShowSavetoRepositoryBtn = false;
			this.SynEditDBMSXPlan.ShowToolBar = false;
			this.SynEditDBMSXPlan.SQLText = "";
			// 
			// htmlDBMSXPlanInfo1
			// 
			this.htmlDBMSXPlanInfo1.ComparePlan = null;
			this.htmlDBMSXPlanInfo1.CurrentViewType = ZenmeMex.Common.PanlViewType.TreeView;
			resources.ApplyResources(this.htmlDBMSXPlanInfo1, "htmlDBMSXPlanInfo1");
			this.htmlDBMSXPlanInfo1.Name = "htmlDBMSXPlanInfo1";
			this.htmlDBMSXPlanInfo1.PlanFormattedViewStyle = ZenmeMex.Common.DBMSXPlanFormattedViewStyle.vsBasic;
			this.htmlDBMSXPlanInfo1.PlanType = ZenmeMex.Common.TPlanType.None;
			// 
			// btnCopy
			// 
			resources.ApplyResources(this.btnCopy, "btnCopy");
			this.btnCopy.Id = 0;
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCopy_ItemClick);
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 1;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsTreePlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsDBMSXPlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsDBMSXPlanRaw),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsGraphicPlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsMsGraphicPlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsXMLPlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAsPlainPlan)});
			this.barSubItem1.Name = "barSubItem1";
			// 
			// btnPlanPreference
			// 
			resources.ApplyResources(this.btnPlanPreference, "btnPlanPreference");
			this.btnPlanPreference.Id = 7;
			this.btnPlanPreference.Name = "btnPlanPreference";
			this.btnPlanPreference.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPlanPreference_ItemClick);
			// 
			// btnHelpPlanStep
			// 
			resources.ApplyResources(this.btnHelpPlanStep, "btnHelpPlanStep");
			this.btnHelpPlanStep.Id = 8;
			this.btnHelpPlanStep.Name = "btnHelpPlanStep";
			this.btnHelpPlanStep.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHelpPlanStep_ItemClick);
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Id = 9;
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHelp_ItemClick);
			// 
			// chkAnimatePlan
			// 
			resources.ApplyResources(this.chkAnimatePlan, "chkAnimatePlan");
			this.chkAnimatePlan.Id = 15;
			this.chkAnimatePlan.Name = "chkAnimatePlan";
			this.chkAnimatePlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.chkAnimatePlan_ItemClick);
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.Id = 16;
			this.btnSave.Name = "btnSave";
			this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
			// 
			// btnPrint
			// 
			resources.ApplyResources(this.btnPrint, "btnPrint");
			this.btnPrint.Id = 17;
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrint_ItemClick);
			// 
			// btnUpdateActualPlan
			// 
			resources.ApplyResources(this.btnUpdateActualPlan, "btnUpdateActualPlan");
			this.btnUpdateActualPlan.Id = 18;
			this.btnUpdateActualPlan.ImageIndex = 0;
			this.btnUpdateActualPlan.Name = "btnUpdateActualPlan";
			this.btnUpdateActualPlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUpdateActualPlan_ItemClick);
			// 
			// btnUpdateVirtualPlan
			// 
			resources.ApplyResources(this.btnUpdateVirtualPlan, "btnUpdateVirtualPlan");
			this.btnUpdateVirtualPlan.Id = 19;
			this.btnUpdateVirtualPlan.ImageIndex = 0;
			this.btnUpdateVirtualPlan.Name = "btnUpdateVirtualPlan";
			this.btnUpdateVirtualPlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUpdateVirtualPlan_ItemClick);
			// 
			// btnViewInManagePlan
			// 
			resources.ApplyResources(this.btnViewInManagePlan, "btnViewInManagePlan");
			this.btnViewInManagePlan.Id = 20;
			this.btnViewInManagePlan.Name = "btnViewInManagePlan";
			this.btnViewInManagePlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnViewInManagePlan_ItemClick);
			// 
			// btnShowPlanStep
			// 
			resources.ApplyResources(this.btnShowPlanStep, "btnShowPlanStep");
			this.btnShowPlanStep.Id = 25;
			this.btnShowPlanStep.Name = "btnShowPlanStep";
			this.btnShowPlanStep.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.btnShowPlanStep_CheckedChanged);
			// 
			// btnUpdateSGAPlan
			// 
			resources.ApplyResources(this.btnUpdateSGAPlan, "btnUpdateSGAPlan");
			this.btnUpdateSGAPlan.Id = 26;
			this.btnUpdateSGAPlan.Name = "btnUpdateSGAPlan";
			this.btnUpdateSGAPlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUpdateSGAPlan_ItemClick);
			// 
			// btnPlanNotes
			// 
			resources.ApplyResources(this.btnPlanNotes, "btnPlanNotes");
			this.btnPlanNotes.Id = 29;
			this.btnPlanNotes.Name = "btnPlanNotes";
			this.btnPlanNotes.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			this.btnPlanNotes.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPlanNotes_CheckedChanged);
			// 
			// btnSaveAs
			// 
			resources.ApplyResources(this.btnSaveAs, "btnSaveAs");
			this.btnSaveAs.Id = 32;
			this.btnSaveAs.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSaveAsPicture),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSaveAsXMLPlan)});
			this.btnSaveAs.Name = "btnSaveAs";
			this.btnSaveAs.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
			// 
			// btnSaveAsPicture
			// 
			resources.ApplyResources(this.btnSaveAsPicture, "btnSaveAsPicture");
			this.btnSaveAsPicture.Id = 33;
			this.btnSaveAsPicture.Name = "btnSaveAsPicture";
			this.btnSaveAsPicture.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
			// 
			// btnSaveAsXMLPlan
			// 
			resources.ApplyResources(this.btnSaveAsXMLPlan, "btnSaveAsXMLPlan");
			this.btnSaveAsXMLPlan.Id = 34;
			this.btnSaveAsXMLPlan.Name = "btnSaveAsXMLPlan";
			this.btnSaveAsXMLPlan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSaveAsXMLPlan_ItemClick);
			// 
			// barSubItemStyle
			// 
			resources.ApplyResources(this.barSubItemStyle, "barSubItemStyle");
			this.barSubItemStyle.Id = 36;
			this.barSubItemStyle.Name = "barSubItemStyle";
			this.barSubItemStyle.GetItemData += new System.EventHandler(this.barSubItemStyle_GetItemData);
			// 
			// btnExecuteAllRecords
			// 
			resources.ApplyResources(this.btnExecuteAllRecords, "btnExecuteAllRecords");
			this.btnExecuteAllRecords.Id = 37;
			this.btnExecuteAllRecords.ImageIndex = 11;
			this.btnExecuteAllRecords.Name = "btnExecuteAllRecords";
			this.btnExecuteAllRecords.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnExecuteAllRecords_ItemClick);
			// 
			// barSubItemDBMSXPLAN
			// 
			resources.ApplyResources(this.barSubItemDBMSXPLAN, "barSubItemDBMSXPLAN");
			this.barSubItemDBMSXPLAN.Id = 45;
			this.barSubItemDBMSXPLAN.Name = "barSubItemDBMSXPLAN";
			this.barSubItemDBMSXPLAN.GetItemData += new System.EventHandler(this.barSubItemDBMSXPLAN_GetItemData);
			// 
			// popPlan
			// 
			this.popPlan.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSave, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSaveAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPrint),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemStyle, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemDBMSXPLAN),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnShowPlanStep),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPlanNotes),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDBMSXPlanExpandAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDBMSXPlanCollapseAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAnimatePlan, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPlanPreference, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHelpPlanStep),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHelp, true)});
			this.popPlan.Manager = this.barManager1;
			this.popPlan.Name = "popPlan";
			this.popPlan.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popPlan_BeforePopup);
			// 
			// edtWarning
			// 
			this.edtWarning.AllowFocus = false;
			resources.ApplyResources(this.edtWarning, "edtWarning");
			this.edtWarning.AutoSizeMode = ZenmeMex.Common.RichEditAutoSizeMode.Vertical;
			this.edtWarning.BackColor = System.Drawing.Color.LightGoldenrodYellow;
			this.edtWarning.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.edtWarning.Cursor = System.Windows.Forms.Cursors.Default;
			this.edtWarning.LinkFontSize = 17;
			this.edtWarning.Name = "edtWarning";
			this.barManager1.SetPopupContextMenu(this.edtWarning, this.popupWarningAction);
			this.edtWarning.ReadOnly = true;
			this.edtWarning.Tag = "";
			this.edtWarning.UseDefaultPopupMenuDisplayLink = false;
			this.edtWarning.Click += new System.EventHandler(this.FExplainPlan_OnWarningPanelClick);
			// 
			// popupWarningAction
			// 
			this.popupWarningAction.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUpdateActualPlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUpdateVirtualPlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnViewInManagePlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUpdateSGAPlan),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnExecuteAllRecords)});
			this.popupWarningAction.Manager = this.barManager1;
			this.popupWarningAction.Name = "popupWarningAction";
			this.popupWarningAction.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupWarningAction_BeforePopup);
			// 
			// pnlWarning
			// 
			resources.ApplyResources(this.pnlWarning, "pnlWarning");
			this.pnlWarning.BackColor = System.Drawing.Color.Transparent;
			this.pnlWarning.Controls.Add(this.edtWarning);
			this.pnlWarning.Controls.Add(this.pictureEdit2);
			this.pnlWarning.Controls.Add(this.pictureEdit1);
			this.pnlWarning.Name = "pnlWarning";
			// 
			// pictureEdit2
			// 
			resources.ApplyResources(this.pictureEdit2, "pictureEdit2");
			this.pictureEdit2.MenuManager = this.barManager1;
			this.pictureEdit2.Name = "pictureEdit2";
			this.pictureEdit2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit2.Properties.Appearance.BackColor")));
			this.pictureEdit2.Properties.Appearance.Options.UseBackColor = true;
			this.pictureEdit2.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pictureEdit2.Properties.ZoomAccelerationFactor = 1D;
			// 
			// pictureEdit1
			// 
			resources.ApplyResources(this.pictureEdit1, "pictureEdit1");
			this.pictureEdit1.MenuManager = this.barManager1;
			this.pictureEdit1.Name = "pictureEdit1";
			this.pictureEdit1.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("pictureEdit1.Properties.Appearance.BackColor")));
			this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
			this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.pictureEdit1.Properties.ZoomAccelerationFactor = 1D;
			// 
			// panExplainPlanTab
			// 
			resources.ApplyResources(this.panExplainPlanTab, "panExplainPlanTab");
			this.panExplainPlanTab.BackColor = System.Drawing.Color.Transparent;
			this.panExplainPlanTab.Controls.Add(this.tabExplainPlan);
			this.panExplainPlanTab.Name = "panExplainPlanTab";
			// 
			// tabExplainPlan
			// 
			this.tabExplainPlan.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("tabExplainPlan.Appearance.BackColor")));
			this.tabExplainPlan.Appearance.Options.UseBackColor = true;
			this.tabExplainPlan.AppearancePage.HeaderActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("tabExplainPlan.AppearancePage.HeaderActive.BorderColor")));
			this.tabExplainPlan.AppearancePage.HeaderActive.Options.UseBorderColor = true;
			resources.ApplyResources(this.tabExplainPlan, "tabExplainPlan");
			this.tabExplainPlan.Images = this.imageList1;
			this.tabExplainPlan.LookAndFeel.SkinName = "SO_SessionTabs";
			this.tabExplainPlan.LookAndFeel.UseDefaultLookAndFeel = false;
			this.tabExplainPlan.Name = "tabExplainPlan";
			this.tabExplainPlan.SelectedTabPage = this.tabPageActualPlan;
			this.tabExplainPlan.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageSGAPlan,
            this.tabPageActualPlan,
            this.tabPageVirtualPlan});
			this.tabExplainPlan.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabExplainPlan_SelectedPageChanged_1);
			this.tabExplainPlan.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tabExplainPlan_SelectedPageChanging);
			// 
			// tabPageActualPlan
			// 
			this.tabPageActualPlan.Name = "tabPageActualPlan";
			resources.ApplyResources(this.tabPageActualPlan, "tabPageActualPlan");
			// 
			// tabPageSGAPlan
			// 
			this.tabPageSGAPlan.Name = "tabPageSGAPlan";
			resources.ApplyResources(this.tabPageSGAPlan, "tabPageSGAPlan");
			// 
			// tabPageVirtualPlan
			// 
			this.tabPageVirtualPlan.Name = "tabPageVirtualPlan";
			this.tabPageVirtualPlan.PageVisible = false;
			resources.ApplyResources(this.tabPageVirtualPlan, "tabPageVirtualPlan");
			// 
			// panNoPlanMessage
			// 
			resources.ApplyResources(this.panNoPlanMessage, "panNoPlanMessage");
			this.panNoPlanMessage.BackColor = System.Drawing.Color.Transparent;
			this.panNoPlanMessage.Controls.Add(this.rchNoPlanMessage);
			this.panNoPlanMessage.Name = "panNoPlanMessage";
			// 
			// rchNoPlanMessage
			// 
			resources.ApplyResources(this.rchNoPlanMessage, "rchNoPlanMessage");
			this.rchNoPlanMessage.AutoSizeMode = ZenmeMex.Common.RichEditAutoSizeMode.Vertical;
			this.rchNoPlanMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rchNoPlanMessage.Cursor = System.Windows.Forms.Cursors.Default;
			this.rchNoPlanMessage.LinkFontSize = 17;
			this.rchNoPlanMessage.Name = "rchNoPlanMessage";
			this.rchNoPlanMessage.ReadOnly = true;
			this.rchNoPlanMessage.Transparent = true;
			this.rchNoPlanMessage.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rchNoPlanMessage_LinkClicked);
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Name = "xtraTabPage1";
			resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
			// 
			// xtraTabPage3
			// 
			this.xtraTabPage3.Name = "xtraTabPage3";
			resources.ApplyResources(this.xtraTabPage3, "xtraTabPage3");
			// 
			// ucExplainPlan
			// 
			this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucExplainPlan.Appearance.BackColor")));
			this.Appearance.Options.UseBackColor = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlContent);
			this.Controls.Add(this.panNoPlanMessage);
			this.Controls.Add(this.pnlWarning);
			this.Controls.Add(this.panExplainPlanTab);
			this.Name = "ucExplainPlan";
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popDBMSXPlanLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popViewType)).EndInit();
			this.pnlContent.ResumeLayout(false);
			this.pnlContent.PerformLayout();
			this.panExplainPlanDetails.ResumeLayout(false);
			this.panExplainPlanDetails.PerformLayout();
			this.pnlPlanNotes.ResumeLayout(false);
			this.pnlPlanNotes.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picClosePlanNotes.Properties)).EndInit();
			this.pnlDBMSMessage.ResumeLayout(false);
			this.pnlDBMSXPlan.ResumeLayout(false);
			this.pnlDBMSXPlan.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.popPlan)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupWarningAction)).EndInit();
			this.pnlWarning.ResumeLayout(false);
			this.pnlWarning.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
			this.panExplainPlanTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabExplainPlan)).EndInit();
			this.tabExplainPlan.ResumeLayout(false);
			this.panNoPlanMessage.ResumeLayout(false);
			this.panNoPlanMessage.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
