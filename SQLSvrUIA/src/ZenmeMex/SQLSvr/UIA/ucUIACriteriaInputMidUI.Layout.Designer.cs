using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using ZenmeMex.MessageBox;
using ActiproSoftware.SyntaxEditor;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Domain.Common;
using ZenmeMex.SQLSvr.TraceReader;
using System;
using ZenmeMex.Common.Business;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.UIA.Properties;
using ZenmeMex.SQLSvr.SQLWorkload;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace ZenmeMex.SQLSvr.UIA
{
    public partial class ucUIACriteriaInputMidUI : UIAPageMidLvl
    {
        private void InitializeComponent()
        {
        this.components = new System.ComponentModel.Container();
        DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
        DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
        DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
				this.groupControlInput = new DevExpress.XtraEditors.GroupControl();
				this.ucCriteriaItemChart1 = new ZenmeMex.SQLSvr.SQLWorkload.ucWorkloadChartItemSS();
				this.ucCriteriaSoSSE = new ZenmeMex.SQLSvr.SQLWorkload.ucCriteriaSoSSE();
				this.ucCriteriaTimeChart1 = new ZenmeMex.SQLSvr.SQLWorkload.ucWorkloadChartTimeslotSS();
				this.ucCriteriaPA1 = new ZenmeMex.SQLSvr.SQLWorkload.ucCriteriaPA();
				this.ucCriteriaSQLProfiler = new ZenmeMex.SQLSvr.SQLWorkload.ucCriteriaSQLProfiler();
				this.ucCriteriaPlanCache = new ZenmeMex.SQLSvr.SQLWorkload.ucCriteriaPlanCache();
				this.ucManualInput1 = new ZenmeMex.SQLSvr.UIA.ucUIAManualInputMidUI();
				this.flpConnectForSource = new System.Windows.Forms.FlowLayoutPanel();
				this.hyperLinkOpenTable = new DevExpress.XtraEditors.HyperLinkEdit();
				this.hyperLinkOpenfile = new DevExpress.XtraEditors.HyperLinkEdit();
				this.picTraceFileWarn = new System.Windows.Forms.PictureBox();
				this.lblSourceConnection = new DevExpress.XtraEditors.LabelControl();
				this.ucChooseConnectionSource = new ZenmeMex.SQLSvr.Common.ucChooseConnection();
				this.pnlDatabase = new DevExpress.XtraEditors.PanelControl();
				this.ucDbaseUserList = new ZenmeMex.SQLSvr.Common.ucDBSchemaList();
				this.hypConnect = new DevExpress.XtraEditors.HyperLinkEdit();
				this.pictureBoxSourceConn = new System.Windows.Forms.PictureBox();
				this.lblSourceConnWarning = new DevExpress.XtraEditors.LabelControl();
				this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
				this.btnViewSQL = new DevExpress.XtraEditors.SimpleButton();
				this.btnCollect = new DevExpress.XtraEditors.SimpleButton();
				this.lblSourceName = new DevExpress.XtraEditors.LabelControl();
				this.flowLayoutPanelTitle = new System.Windows.Forms.FlowLayoutPanel();
				this.lblSourceDesc = new DevExpress.XtraEditors.LabelControl();
				this.lblIcon = new DevExpress.XtraEditors.LabelControl();
				this.toolTipControllerInfo = new DevExpress.Utils.ToolTipController(this.components);
				this.pnlSource = new System.Windows.Forms.Panel();
				this.hypEdtSource = new DevExpress.XtraEditors.HyperLinkEdit();
				this.lblSourceRightPar = new DevExpress.XtraEditors.LabelControl();
				this.lblSourceLeftPar = new DevExpress.XtraEditors.LabelControl();
				this.pnlTop = new DevExpress.XtraEditors.PanelControl();
				this.rchEdt = new ZenmeMex.Common.DevExpressRichTextEdit();
				this.pnlInput = new System.Windows.Forms.TableLayoutPanel();
				this.flowLayoutPanelWorkloadName = new System.Windows.Forms.FlowLayoutPanel();
				this.labelControlWorkloadName = new DevExpress.XtraEditors.LabelControl();
				this.textEditWorkloadName = new DevExpress.XtraEditors.TextEdit();
				this.pnlFooter = new System.Windows.Forms.TableLayoutPanel();
				this.pnlAbort = new DevExpress.XtraEditors.PanelControl();
				this.btnAbort = new DevExpress.XtraEditors.SimpleButton();
				this.pnlCriteria = new DevExpress.XtraEditors.PanelControl();
				this.hlpCriteriaInput = new System.Windows.Forms.HelpProvider();
				this.pnlAWRSettingDisplay = new DevExpress.XtraEditors.PanelControl();
				this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
				this.lblLoaction = new DevExpress.XtraEditors.LabelControl();
				this.labelSource = new DevExpress.XtraEditors.LabelControl();
				((System.ComponentModel.ISupportInitialize)(this.groupControlInput)).BeginInit();
				this.groupControlInput.SuspendLayout();
				this.flpConnectForSource.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.hyperLinkOpenTable.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.hyperLinkOpenfile.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.picTraceFileWarn)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.pnlDatabase)).BeginInit();
				this.pnlDatabase.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.hypConnect.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.pictureBoxSourceConn)).BeginInit();
				this.flowLayoutPanelTitle.SuspendLayout();
				this.pnlSource.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.hypEdtSource.Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.pnlTop)).BeginInit();
				this.pnlTop.SuspendLayout();
				this.pnlInput.SuspendLayout();
				this.flowLayoutPanelWorkloadName.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.textEditWorkloadName.Properties)).BeginInit();
				this.pnlFooter.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.pnlAbort)).BeginInit();
				this.pnlAbort.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.pnlCriteria)).BeginInit();
				this.pnlCriteria.SuspendLayout();
				((System.ComponentModel.ISupportInitialize)(this.pnlAWRSettingDisplay)).BeginInit();
				this.pnlAWRSettingDisplay.SuspendLayout();
				this.tableLayoutPanel1.SuspendLayout();
				this.SuspendLayout();
				// 
				// groupControlInput
				// 
				this.groupControlInput.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(254)))), ((int)(((byte)(254)))));
				this.groupControlInput.Appearance.Options.UseBackColor = true;
				this.groupControlInput.AppearanceCaption.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
				this.groupControlInput.AppearanceCaption.Options.UseForeColor = true;
				this.groupControlInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.groupControlInput.Controls.Add(this.ucCriteriaItemChart1);
				this.groupControlInput.Controls.Add(this.ucCriteriaSoSSE);
				this.groupControlInput.Controls.Add(this.ucCriteriaTimeChart1);
				this.groupControlInput.Controls.Add(this.ucCriteriaPA1);
				this.groupControlInput.Controls.Add(this.ucCriteriaSQLProfiler);
				this.groupControlInput.Controls.Add(this.ucCriteriaPlanCache);
				this.groupControlInput.Dock = System.Windows.Forms.DockStyle.Fill;
				this.groupControlInput.Location = new System.Drawing.Point(33, 0);
				this.groupControlInput.LookAndFeel.SkinName = "Lilian";
				this.groupControlInput.LookAndFeel.UseDefaultLookAndFeel = false;
				this.groupControlInput.Margin = new System.Windows.Forms.Padding(0);
				this.groupControlInput.Name = "groupControlInput";
				this.groupControlInput.Size = new System.Drawing.Size(952, 667);
				this.groupControlInput.TabIndex = 3;
				this.groupControlInput.Text = "SQL filter criteria";
				// 
				// ucCriteriaItemChart1
				// 
				this.ucCriteriaItemChart1.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.ucCriteriaItemChart1.Appearance.Options.UseBackColor = true;
				this.ucCriteriaItemChart1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
				this.ucCriteriaItemChart1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.ucCriteriaItemChart1.Location = new System.Drawing.Point(2, 227);
				this.ucCriteriaItemChart1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
				this.ucCriteriaItemChart1.Name = "ucCriteriaItemChart1";
				this.ucCriteriaItemChart1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
				this.ucCriteriaItemChart1.Size = new System.Drawing.Size(948, 438);
				this.ucCriteriaItemChart1.TabIndex = 10;
				this.ucCriteriaItemChart1.Visible = false;
				// 
				// ucCriteriaSoSSE
				// 
				this.ucCriteriaSoSSE.Allow = false;
				this.ucCriteriaSoSSE.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.ucCriteriaSoSSE.Appearance.Options.UseBackColor = true;
				this.ucCriteriaSoSSE.AutoSize = true;
				this.ucCriteriaSoSSE.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.ucCriteriaSoSSE.Dock = System.Windows.Forms.DockStyle.Top;
				this.ucCriteriaSoSSE.Location = new System.Drawing.Point(2, 168);
				this.ucCriteriaSoSSE.Name = "ucCriteriaSoSSE";
				this.ucCriteriaSoSSE.Size = new System.Drawing.Size(948, 59);
				this.ucCriteriaSoSSE.TabIndex = 11;
				// 
				// ucCriteriaTimeChart1
				// 
				this.ucCriteriaTimeChart1.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.ucCriteriaTimeChart1.Appearance.Options.UseBackColor = true;
				this.ucCriteriaTimeChart1.AutoScroll = true;
				this.ucCriteriaTimeChart1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
				this.ucCriteriaTimeChart1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.ucCriteriaTimeChart1.Location = new System.Drawing.Point(2, 168);
				this.ucCriteriaTimeChart1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
				this.ucCriteriaTimeChart1.Name = "ucCriteriaTimeChart1";
				this.ucCriteriaTimeChart1.Size = new System.Drawing.Size(948, 497);
				this.ucCriteriaTimeChart1.TabIndex = 9;
				// 
				// ucCriteriaPA1
				// 
				this.ucCriteriaPA1.Allow = false;
				this.ucCriteriaPA1.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.ucCriteriaPA1.Appearance.Options.UseBackColor = true;
				this.ucCriteriaPA1.AutoSize = true;
				this.ucCriteriaPA1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.ucCriteriaPA1.Dock = System.Windows.Forms.DockStyle.Top;
				this.ucCriteriaPA1.Location = new System.Drawing.Point(2, 102);
				this.ucCriteriaPA1.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
				this.ucCriteriaPA1.Name = "ucCriteriaPA1";
				this.ucCriteriaPA1.Padding = new System.Windows.Forms.Padding(0,0,0,15);
				this.ucCriteriaPA1.Size = new System.Drawing.Size(948, 66);
				this.ucCriteriaPA1.TabIndex = 9;
				// 
				// ucCriteriaSQLProfiler
				// 
				this.ucCriteriaSQLProfiler.Allow = false;
				this.ucCriteriaSQLProfiler.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.ucCriteriaSQLProfiler.Appearance.Options.UseBackColor = true;
				this.ucCriteriaSQLProfiler.AutoSize = true;
				this.ucCriteriaSQLProfiler.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.ucCriteriaSQLProfiler.Dock = System.Windows.Forms.DockStyle.Top;
				this.ucCriteriaSQLProfiler.Location = new System.Drawing.Point(2, 62);
				this.ucCriteriaSQLProfiler.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
				this.ucCriteriaSQLProfiler.Name = "ucCriteriaSQLProfiler";
				this.ucCriteriaSQLProfiler.Padding = new System.Windows.Forms.Padding(0,0,0,4);
				this.ucCriteriaSQLProfiler.Size = new System.Drawing.Size(948, 40);
				this.ucCriteriaSQLProfiler.TabIndex = 9;
				// 
				// ucCriteriaPlanCache
				// 
				this.ucCriteriaPlanCache.Allow = false;
				this.ucCriteriaPlanCache.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.ucCriteriaPlanCache.Appearance.Options.UseBackColor = true;
				this.ucCriteriaPlanCache.AutoSize = true;
				this.ucCriteriaPlanCache.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.ucCriteriaPlanCache.Database = "";
				this.ucCriteriaPlanCache.Dock = System.Windows.Forms.DockStyle.Top;
				this.ucCriteriaPlanCache.Location = new System.Drawing.Point(2, 22);
				this.ucCriteriaPlanCache.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
				this.ucCriteriaPlanCache.Name = "ucCriteriaPlanCache";
				this.ucCriteriaPlanCache.Padding = new System.Windows.Forms.Padding(6,6,0,6);
				this.ucCriteriaPlanCache.Size = new System.Drawing.Size(948, 40);
				this.ucCriteriaPlanCache.TabIndex = 9;
				this.ucCriteriaPlanCache.User = "";
				// 
				// ucManualInput1
				// 
				this.ucManualInput1.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.ucManualInput1.Appearance.Options.UseBackColor = true;
				this.ucManualInput1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.ucManualInput1.Location = new System.Drawing.Point(0, 142);
				this.ucManualInput1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
				this.ucManualInput1.MinimumSize = new System.Drawing.Size(0, 300);
				this.ucManualInput1.Name = "ucManualInput1";
				this.ucManualInput1.Padding = new System.Windows.Forms.Padding(36, 0, 36, 3);
				this.ucManualInput1.Size = new System.Drawing.Size(1018, 699);
				this.ucManualInput1.TabIndex = 4;
				// 
				// flpConnectForSource
				// 
				this.flpConnectForSource.AutoSize = true;
				this.flpConnectForSource.Controls.Add(this.hyperLinkOpenTable);
				this.flpConnectForSource.Controls.Add(this.hyperLinkOpenfile);
				this.flpConnectForSource.Controls.Add(this.picTraceFileWarn);
				this.flpConnectForSource.Controls.Add(this.lblSourceConnection);
				this.flpConnectForSource.Controls.Add(this.ucChooseConnectionSource);
				this.flpConnectForSource.Controls.Add(this.pnlDatabase);
				this.flpConnectForSource.Controls.Add(this.hypConnect);
				this.flpConnectForSource.Controls.Add(this.pictureBoxSourceConn);
				this.flpConnectForSource.Controls.Add(this.lblSourceConnWarning);
				this.flpConnectForSource.Dock = System.Windows.Forms.DockStyle.Fill;
				this.flpConnectForSource.Location = new System.Drawing.Point(33, 66);
				this.flpConnectForSource.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
				this.flpConnectForSource.Name = "flpConnectForSource";
				this.flpConnectForSource.Size = new System.Drawing.Size(952, 53);
				this.flpConnectForSource.TabIndex = 2;
				// 
				// hyperLinkOpenTable
				// 
				this.hyperLinkOpenTable.EditValue = "Open a trace table";
				this.hyperLinkOpenTable.Location = new System.Drawing.Point(3, 3);
				this.hyperLinkOpenTable.Name = "hyperLinkOpenTable";
				this.hyperLinkOpenTable.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.hyperLinkOpenTable.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
				this.hyperLinkOpenTable.Properties.Appearance.Options.UseBackColor = true;
				this.hyperLinkOpenTable.Properties.Appearance.Options.UseForeColor = true;
				this.hyperLinkOpenTable.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.hyperLinkOpenTable.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
				this.hyperLinkOpenTable.Properties.AppearanceDisabled.Options.UseFont = true;
				this.hyperLinkOpenTable.Properties.AppearanceDisabled.Options.UseForeColor = true;
				this.hyperLinkOpenTable.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
				this.hyperLinkOpenTable.Properties.Image = global::ZenmeMex.SQLSvr.UIA.Properties.Resources.qso_OpenDatabase;
				this.hyperLinkOpenTable.Size = new System.Drawing.Size(125, 22);
				this.hyperLinkOpenTable.TabIndex = 74;
				this.hyperLinkOpenTable.Click += new System.EventHandler(this.hyperLinkOpenTable_Click);
				// 
				// hyperLinkOpenfile
				// 
				this.hyperLinkOpenfile.EditValue = "Open a trace file";
				this.hyperLinkOpenfile.Location = new System.Drawing.Point(133, 3);
				this.hyperLinkOpenfile.Margin = new System.Windows.Forms.Padding(2, 3, 3, 3);
				this.hyperLinkOpenfile.Name = "hyperLinkOpenfile";
				this.hyperLinkOpenfile.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.hyperLinkOpenfile.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
				this.hyperLinkOpenfile.Properties.Appearance.Options.UseBackColor = true;
				this.hyperLinkOpenfile.Properties.Appearance.Options.UseForeColor = true;
				this.hyperLinkOpenfile.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.hyperLinkOpenfile.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
				this.hyperLinkOpenfile.Properties.AppearanceDisabled.Options.UseFont = true;
				this.hyperLinkOpenfile.Properties.AppearanceDisabled.Options.UseForeColor = true;
				this.hyperLinkOpenfile.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
				this.hyperLinkOpenfile.Properties.Image = global::ZenmeMex.SQLSvr.UIA.Properties.Resources.qso_OpenDocument;
				this.hyperLinkOpenfile.Size = new System.Drawing.Size(115, 22);
				this.hyperLinkOpenfile.TabIndex = 73;
				this.hyperLinkOpenfile.Click += new System.EventHandler(this.hyperLinkOpenfile_Click);
				// 
				// picTraceFileWarn
				// 
				this.picTraceFileWarn.Image = global::ZenmeMex.SQLSvr.UIA.Properties.Resources.qso_warning_16;
				this.picTraceFileWarn.Location = new System.Drawing.Point(254, 3);
				this.picTraceFileWarn.Name = "picTraceFileWarn";
				this.picTraceFileWarn.Size = new System.Drawing.Size(18, 18);
				this.picTraceFileWarn.TabIndex = 75;
				this.picTraceFileWarn.TabStop = false;
				this.picTraceFileWarn.Visible = false;
				this.picTraceFileWarn.MouseLeave += new System.EventHandler(this.picTraceFileWarn_MouseLeave);
				this.picTraceFileWarn.MouseHover += new System.EventHandler(this.picTraceFileWarn_MouseHover);
				// 
				// lblSourceConnection
				// 
				this.lblSourceConnection.Anchor = System.Windows.Forms.AnchorStyles.Left;
				this.lblSourceConnection.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
				this.lblSourceConnection.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
				this.lblSourceConnection.Location = new System.Drawing.Point(278, 7);
				this.lblSourceConnection.Name = "lblSourceConnection";
				this.lblSourceConnection.Size = new System.Drawing.Size(170, 13);
				this.lblSourceConnection.TabIndex = 64;
				this.lblSourceConnection.Text = "Select the database of the source: ";
				// 
				// ucChooseConnectionSource
				// 
				this.ucChooseConnectionSource.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.ucChooseConnectionSource.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.ucChooseConnectionSource.Appearance.Options.UseBackColor = true;
				this.ucChooseConnectionSource.Appearance.Options.UseFont = true;
				this.ucChooseConnectionSource.AutoSize = true;
				this.ucChooseConnectionSource.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.ucChooseConnectionSource.Location = new System.Drawing.Point(466, 3);
				this.ucChooseConnectionSource.Margin = new System.Windows.Forms.Padding(15, 3, 3, 3);
				this.ucChooseConnectionSource.MinimumSize = new System.Drawing.Size(257, 16);
				this.ucChooseConnectionSource.Name = "ucChooseConnectionSource";
				this.ucChooseConnectionSource.Size = new System.Drawing.Size(257, 20);
				this.ucChooseConnectionSource.TabIndex = 3;
				// 
				// pnlDatabase
				// 
				this.pnlDatabase.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.pnlDatabase.Appearance.Options.UseBackColor = true;
				this.pnlDatabase.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
				this.pnlDatabase.Controls.Add(this.ucDbaseUserList);
				this.pnlDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
				this.pnlDatabase.Location = new System.Drawing.Point(729, 3);
				this.pnlDatabase.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
				this.pnlDatabase.Name = "pnlDatabase";
				this.pnlDatabase.Size = new System.Drawing.Size(221, 25);
				this.pnlDatabase.TabIndex = 76;
				// 
				// ucDbaseUserList
				// 
				this.ucDbaseUserList.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.ucDbaseUserList.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
				this.ucDbaseUserList.Appearance.Options.UseBackColor = true;
				this.ucDbaseUserList.Appearance.Options.UseFont = true;
				this.ucDbaseUserList.Dock = System.Windows.Forms.DockStyle.Fill;
				this.ucDbaseUserList.Horizontal = true;
				this.ucDbaseUserList.LableUserText = "Set user:";
				this.ucDbaseUserList.Location = new System.Drawing.Point(0, 0);
				this.ucDbaseUserList.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
				this.ucDbaseUserList.MinimumSize = new System.Drawing.Size(0, 21);
				this.ucDbaseUserList.Name = "ucDbaseUserList";
				this.ucDbaseUserList.NeedToPopCheckPasswordWindow = false;
				this.ucDbaseUserList.RowSpace = 6;
				this.ucDbaseUserList.Size = new System.Drawing.Size(221, 25);
				this.ucDbaseUserList.TabIndex = 72;
				// 
				// hypConnect
				// 
				this.hypConnect.EditValue = "Connect";
				this.hypConnect.Location = new System.Drawing.Point(3, 32);
				this.hypConnect.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
				this.hypConnect.Name = "hypConnect";
				this.hypConnect.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.hypConnect.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
				this.hypConnect.Properties.Appearance.Options.UseBackColor = true;
				this.hypConnect.Properties.Appearance.Options.UseForeColor = true;
				this.hypConnect.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.hypConnect.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
				this.hypConnect.Properties.AppearanceDisabled.Options.UseFont = true;
				this.hypConnect.Properties.AppearanceDisabled.Options.UseForeColor = true;
				this.hypConnect.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
				this.hypConnect.Size = new System.Drawing.Size(45, 18);
				this.hypConnect.TabIndex = 70;
				this.hypConnect.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypConnect_OpenLink);
				// 
				// pictureBoxSourceConn
				// 
				this.pictureBoxSourceConn.Image = global::ZenmeMex.SQLSvr.UIA.Properties.Resources.qso_warning_16;
				this.pictureBoxSourceConn.Location = new System.Drawing.Point(54, 31);
				this.pictureBoxSourceConn.Name = "pictureBoxSourceConn";
				this.pictureBoxSourceConn.Size = new System.Drawing.Size(18, 18);
				this.pictureBoxSourceConn.TabIndex = 71;
				this.pictureBoxSourceConn.TabStop = false;
				this.pictureBoxSourceConn.MouseLeave += new System.EventHandler(this.pictureBoxSourceConn_MouseLeave);
				this.pictureBoxSourceConn.MouseHover += new System.EventHandler(this.pictureBoxSourceConn_MouseHover);
				// 
				// lblSourceConnWarning
				// 
				this.lblSourceConnWarning.Anchor = System.Windows.Forms.AnchorStyles.Left;
				this.lblSourceConnWarning.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
				this.lblSourceConnWarning.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
				this.lblSourceConnWarning.Location = new System.Drawing.Point(78, 34);
				this.lblSourceConnWarning.Name = "lblSourceConnWarning";
				this.lblSourceConnWarning.Size = new System.Drawing.Size(40, 13);
				this.lblSourceConnWarning.TabIndex = 69;
				this.lblSourceConnWarning.Text = "Warning";
				// 
				// toolTipController1
				// 
				this.toolTipController1.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
				// 
				// btnViewSQL
				// 
				this.btnViewSQL.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
				this.btnViewSQL.Location = new System.Drawing.Point(729, 6);
				this.btnViewSQL.Name = "btnViewSQL";
				this.btnViewSQL.Size = new System.Drawing.Size(100, 19);
				this.btnViewSQL.TabIndex = 24;
				this.btnViewSQL.Text = "&Review SQL";
				this.btnViewSQL.Click += new System.EventHandler(this.btnViewSQL_Click);
				// 
				// btnCollect
				// 
				this.btnCollect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
				this.btnCollect.Location = new System.Drawing.Point(835, 6);
				this.btnCollect.Name = "btnCollect";
				this.btnCollect.Size = new System.Drawing.Size(150, 19);
				this.btnCollect.TabIndex = 25;
				this.btnCollect.Text = "&Configure Search Process";
				this.btnCollect.Click += new System.EventHandler(this.btnCollect_Click);
				// 
				// lblSourceName
				// 
				this.lblSourceName.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.lblSourceName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
				this.lblSourceName.Location = new System.Drawing.Point(3, 3);
				this.lblSourceName.Name = "lblSourceName";
				this.lblSourceName.Size = new System.Drawing.Size(55, 19);
				this.lblSourceName.TabIndex = 28;
				this.lblSourceName.Text = "Source";
				// 
				// flowLayoutPanelTitle
				// 
				this.flowLayoutPanelTitle.AutoSize = true;
				this.flowLayoutPanelTitle.Controls.Add(this.lblSourceName);
				this.flowLayoutPanelTitle.Controls.Add(this.lblSourceDesc);
				this.flowLayoutPanelTitle.Controls.Add(this.lblIcon);
				this.flowLayoutPanelTitle.Controls.Add(this.pnlSource);
				this.flowLayoutPanelTitle.Location = new System.Drawing.Point(33, 12);
				this.flowLayoutPanelTitle.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
				this.flowLayoutPanelTitle.Name = "flowLayoutPanelTitle";
				this.flowLayoutPanelTitle.Size = new System.Drawing.Size(550, 28);
				this.flowLayoutPanelTitle.TabIndex = 0;
				// 
				// lblSourceDesc
				// 
				this.lblSourceDesc.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.lblSourceDesc.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
				this.lblSourceDesc.Location = new System.Drawing.Point(64, 3);
				this.lblSourceDesc.Name = "lblSourceDesc";
				this.lblSourceDesc.Size = new System.Drawing.Size(356, 19);
				this.lblSourceDesc.TabIndex = 29;
				this.lblSourceDesc.Text = "- Specify the criteria for collecting a SQL Workload";
				// 
				// lblIcon
				// 
				this.lblIcon.Appearance.Font = new System.Drawing.Font("Tahoma", 12F);
				this.lblIcon.Appearance.Image = global::ZenmeMex.SQLSvr.UIA.Properties.Resources.qso_Information;
				this.lblIcon.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
				this.lblIcon.Location = new System.Drawing.Point(423, 3);
				this.lblIcon.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
				this.lblIcon.Name = "lblIcon";
				this.lblIcon.Size = new System.Drawing.Size(26, 20);
				toolTipItem4.Text = "If you want to use your own template, ensure that the following trace events are " +
					"captured:";
				toolTipTitleItem2.Text = "SP:StmtCompleted \r\nSQL:StmtCompleted  \r\n";
				superToolTip2.Items.Add(toolTipItem4);
				superToolTip2.Items.Add(toolTipTitleItem2);
				this.lblIcon.SuperTip = superToolTip2;
				this.lblIcon.TabIndex = 31;
				this.lblIcon.Text = ".";
				this.lblIcon.ToolTipController = this.toolTipControllerInfo;
				// 
				// toolTipControllerInfo
				// 
				this.toolTipControllerInfo.AutoPopDelay = 60000;
				this.toolTipControllerInfo.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
				// 
				// pnlSource
				// 
				this.pnlSource.AutoSize = true;
				this.pnlSource.Controls.Add(this.hypEdtSource);
				this.pnlSource.Controls.Add(this.lblSourceRightPar);
				this.pnlSource.Controls.Add(this.lblSourceLeftPar);
				this.pnlSource.Location = new System.Drawing.Point(455, 3);
				this.pnlSource.Name = "pnlSource";
				this.pnlSource.Size = new System.Drawing.Size(92, 22);
				this.pnlSource.TabIndex = 30;
				// 
				// hypEdtSource
				// 
				this.hypEdtSource.EditValue = "Change Source";
				this.hypEdtSource.Location = new System.Drawing.Point(8, 1);
				this.hypEdtSource.Name = "hypEdtSource";
				this.hypEdtSource.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.hypEdtSource.Properties.Appearance.ForeColor = System.Drawing.Color.Blue;
				this.hypEdtSource.Properties.Appearance.Options.UseBackColor = true;
				this.hypEdtSource.Properties.Appearance.Options.UseForeColor = true;
				this.hypEdtSource.Properties.AppearanceDisabled.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
				this.hypEdtSource.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.Gray;
				this.hypEdtSource.Properties.AppearanceDisabled.Options.UseFont = true;
				this.hypEdtSource.Properties.AppearanceDisabled.Options.UseForeColor = true;
				this.hypEdtSource.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
				this.hypEdtSource.Size = new System.Drawing.Size(77, 18);
				this.hypEdtSource.TabIndex = 1;
				this.hypEdtSource.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.hypEdtSource_OpenLink);
				// 
				// lblSourceRightPar
				// 
				this.lblSourceRightPar.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
				this.lblSourceRightPar.Location = new System.Drawing.Point(85, 3);
				this.lblSourceRightPar.Name = "lblSourceRightPar";
				this.lblSourceRightPar.Size = new System.Drawing.Size(4, 13);
				this.lblSourceRightPar.TabIndex = 68;
				this.lblSourceRightPar.Text = ")";
				// 
				// lblSourceLeftPar
				// 
				this.lblSourceLeftPar.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
				this.lblSourceLeftPar.Location = new System.Drawing.Point(5, 3);
				this.lblSourceLeftPar.Name = "lblSourceLeftPar";
				this.lblSourceLeftPar.Size = new System.Drawing.Size(4, 13);
				this.lblSourceLeftPar.TabIndex = 67;
				this.lblSourceLeftPar.Text = "(";
				// 
				// pnlTop
				// 
				this.pnlTop.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
				this.pnlTop.Appearance.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
				this.pnlTop.Appearance.Options.UseBackColor = true;
				this.pnlTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
				this.pnlTop.Controls.Add(this.rchEdt);
				this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
				this.pnlTop.Location = new System.Drawing.Point(0, 0);
				this.pnlTop.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
				this.pnlTop.LookAndFeel.UseDefaultLookAndFeel = false;
				this.pnlTop.LookAndFeel.UseWindowsXPTheme = true;
				this.pnlTop.Name = "pnlTop";
				this.pnlTop.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
				this.pnlTop.Size = new System.Drawing.Size(1018, 20);
				this.pnlTop.TabIndex = 0;
				// 
				// rchEdt
				// 
				this.rchEdt.AllowFocus = false;
				this.rchEdt.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(210)))));
				this.rchEdt.BorderStyle = System.Windows.Forms.BorderStyle.None;
				this.rchEdt.Cursor = System.Windows.Forms.Cursors.Default;
				this.rchEdt.Dock = System.Windows.Forms.DockStyle.Fill;
				this.rchEdt.Location = new System.Drawing.Point(3, 3);
				this.rchEdt.Name = "rchEdt";
				this.rchEdt.ReadOnly = true;
				this.rchEdt.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
				this.rchEdt.Size = new System.Drawing.Size(1015, 17);
				this.rchEdt.TabIndex = 0;
				this.rchEdt.Text = "Start";
				this.rchEdt.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.rchEdt_LinkClicked);
				// 
				// pnlInput
				// 
				this.pnlInput.AutoSize = true;
				this.pnlInput.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.pnlInput.BackColor = System.Drawing.Color.Transparent;
				this.pnlInput.ColumnCount = 1;
				this.pnlInput.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this.pnlInput.Controls.Add(this.flpConnectForSource, 0, 2);
				this.pnlInput.Controls.Add(this.flowLayoutPanelWorkloadName, 0, 1);
				this.pnlInput.Controls.Add(this.flowLayoutPanelTitle, 0, 0);
				this.pnlInput.Dock = System.Windows.Forms.DockStyle.Top;
				this.pnlInput.Location = new System.Drawing.Point(0, 20);
				this.pnlInput.MinimumSize = new System.Drawing.Size(50, 20);
				this.pnlInput.Name = "pnlInput";
				this.pnlInput.Padding = new System.Windows.Forms.Padding(30, 9, 30, 3);
				this.pnlInput.RowCount = 4;
				this.pnlInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
				this.pnlInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
				this.pnlInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
				this.pnlInput.RowStyles.Add(new System.Windows.Forms.RowStyle());
				this.pnlInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
				this.pnlInput.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
				this.pnlInput.Size = new System.Drawing.Size(1018, 122);
				this.pnlInput.TabIndex = 1;
				// 
				// flowLayoutPanelWorkloadName
				// 
				this.flowLayoutPanelWorkloadName.AutoSize = true;
				this.flowLayoutPanelWorkloadName.Controls.Add(this.labelControlWorkloadName);
				this.flowLayoutPanelWorkloadName.Controls.Add(this.textEditWorkloadName);
				this.flowLayoutPanelWorkloadName.Location = new System.Drawing.Point(33, 40);
				this.flowLayoutPanelWorkloadName.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
				this.flowLayoutPanelWorkloadName.Name = "flowLayoutPanelWorkloadName";
				this.flowLayoutPanelWorkloadName.Size = new System.Drawing.Size(444, 26);
				this.flowLayoutPanelWorkloadName.TabIndex = 1;
				// 
				// labelControlWorkloadName
				// 
				this.labelControlWorkloadName.Anchor = System.Windows.Forms.AnchorStyles.Left;
				this.labelControlWorkloadName.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(1)))), ((int)(((byte)(1)))));
				this.labelControlWorkloadName.Location = new System.Drawing.Point(3, 6);
				this.labelControlWorkloadName.Name = "labelControlWorkloadName";
				this.labelControlWorkloadName.Size = new System.Drawing.Size(175, 13);
				this.labelControlWorkloadName.TabIndex = 65;
				this.labelControlWorkloadName.Text = "Enter a name for this SQL Workload:";
				// 
				// textEditWorkloadName
				// 
				this.textEditWorkloadName.EditValue = "New SQL Workload";
				this.textEditWorkloadName.Location = new System.Drawing.Point(184, 3);
				this.textEditWorkloadName.Name = "textEditWorkloadName";
				this.textEditWorkloadName.Size = new System.Drawing.Size(257, 20);
				this.textEditWorkloadName.TabIndex = 2;
				this.textEditWorkloadName.InvalidValue += new DevExpress.XtraEditors.Controls.InvalidValueExceptionEventHandler(this.textEditWorkloadName_InvalidValue);
				this.textEditWorkloadName.Validating += new System.ComponentModel.CancelEventHandler(this.textEditWorkloadName_Validating);
				this.textEditWorkloadName.Validated += new System.EventHandler(this.textEditWorkloadName_Validated);
				// 
				// pnlFooter
				// 
				this.pnlFooter.AutoSize = true;
				this.pnlFooter.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.pnlFooter.BackColor = System.Drawing.Color.Transparent;
				this.pnlFooter.ColumnCount = 3;
				this.pnlFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this.pnlFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
				this.pnlFooter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
				this.pnlFooter.Controls.Add(this.btnViewSQL, 1, 0);
				this.pnlFooter.Controls.Add(this.btnCollect, 2, 0);
				this.pnlFooter.Controls.Add(this.pnlAbort, 0, 0);
				this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
				this.pnlFooter.Location = new System.Drawing.Point(0, 841);
				this.pnlFooter.Name = "pnlFooter";
				this.pnlFooter.Padding = new System.Windows.Forms.Padding(0, 3, 30, 3);
				this.pnlFooter.RowCount = 1;
				this.pnlFooter.RowStyles.Add(new System.Windows.Forms.RowStyle());
				this.pnlFooter.Size = new System.Drawing.Size(1018, 31);
				this.pnlFooter.TabIndex = 8;
				// 
				// pnlAbort
				// 
				this.pnlAbort.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
				this.pnlAbort.Controls.Add(this.btnAbort);
				this.pnlAbort.Dock = System.Windows.Forms.DockStyle.Fill;
				this.pnlAbort.Location = new System.Drawing.Point(0, 3);
				this.pnlAbort.Margin = new System.Windows.Forms.Padding(0);
				this.pnlAbort.Name = "pnlAbort";
				this.pnlAbort.Size = new System.Drawing.Size(726, 25);
				this.pnlAbort.TabIndex = 26;
				this.pnlAbort.Visible = false;
				// 
				// btnAbort
				// 
				this.btnAbort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
				this.btnAbort.Image = global::ZenmeMex.SQLSvr.UIA.Properties.Resources.qso_Abort;
				this.btnAbort.Location = new System.Drawing.Point(33, 2);
				this.btnAbort.Name = "btnAbort";
				this.btnAbort.Size = new System.Drawing.Size(84, 20);
				this.btnAbort.TabIndex = 9;
				this.btnAbort.Text = "&Abort";
				this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
				// 
				// pnlCriteria
				// 
				this.pnlCriteria.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.pnlCriteria.Appearance.Options.UseBackColor = true;
				this.pnlCriteria.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.pnlCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
				this.pnlCriteria.Controls.Add(this.groupControlInput);
				this.pnlCriteria.Dock = System.Windows.Forms.DockStyle.Fill;
				this.pnlCriteria.Location = new System.Drawing.Point(0, 174);
				this.pnlCriteria.Name = "pnlCriteria";
				this.pnlCriteria.Padding = new System.Windows.Forms.Padding(33, 0, 33, 0);
				this.pnlCriteria.Size = new System.Drawing.Size(1018, 667);
				this.pnlCriteria.TabIndex = 2;
				// 
				// pnlAWRSettingDisplay
				// 
				this.pnlAWRSettingDisplay.Appearance.BackColor = System.Drawing.Color.Transparent;
				this.pnlAWRSettingDisplay.Appearance.Options.UseBackColor = true;
				this.pnlAWRSettingDisplay.AutoSize = true;
				this.pnlAWRSettingDisplay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.pnlAWRSettingDisplay.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
				this.pnlAWRSettingDisplay.Controls.Add(this.tableLayoutPanel1);
				this.pnlAWRSettingDisplay.Controls.Add(this.labelSource);
				this.pnlAWRSettingDisplay.Dock = System.Windows.Forms.DockStyle.Top;
				this.pnlAWRSettingDisplay.Location = new System.Drawing.Point(0, 142);
				this.pnlAWRSettingDisplay.Margin = new System.Windows.Forms.Padding(0);
				this.pnlAWRSettingDisplay.Name = "pnlAWRSettingDisplay";
				this.pnlAWRSettingDisplay.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
				this.pnlAWRSettingDisplay.Size = new System.Drawing.Size(1018, 32);
				this.pnlAWRSettingDisplay.TabIndex = 4;
				this.pnlAWRSettingDisplay.Visible = false;
				// 
				// tableLayoutPanel1
				// 
				this.tableLayoutPanel1.AutoSize = true;
				this.tableLayoutPanel1.ColumnCount = 1;
				this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
				this.tableLayoutPanel1.Controls.Add(this.lblLoaction, 0, 0);
				this.tableLayoutPanel1.Location = new System.Drawing.Point(101, 3);
				this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
				this.tableLayoutPanel1.Name = "tableLayoutPanel1";
				this.tableLayoutPanel1.RowCount = 1;
				this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
				this.tableLayoutPanel1.Size = new System.Drawing.Size(194, 26);
				this.tableLayoutPanel1.TabIndex = 4;
				// 
				// lblLoaction
				// 
				this.lblLoaction.Appearance.ForeColor = System.Drawing.Color.DodgerBlue;
				this.lblLoaction.Location = new System.Drawing.Point(3, 3);
				this.lblLoaction.Name = "lblLoaction";
				this.lblLoaction.Size = new System.Drawing.Size(0, 13);
				this.lblLoaction.TabIndex = 3;
				// 
				// labelSource
				// 
				this.labelSource.Location = new System.Drawing.Point(36, 6);
				this.labelSource.Name = "labelSource";
				this.labelSource.Size = new System.Drawing.Size(59, 13);
				this.labelSource.TabIndex = 2;
				this.labelSource.Text = "SQL Source:";
				// 
				// ucUIACriteriaInputMidUI
				// 
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.AutoScroll = true;
				this.AutoScrollMargin = new System.Drawing.Size(150, 0);
				this.AutoScrollMinSize = new System.Drawing.Size(850, 600);
				this.Controls.Add(this.pnlCriteria);
				this.Controls.Add(this.pnlAWRSettingDisplay);
				this.Controls.Add(this.ucManualInput1);
				this.Controls.Add(this.pnlFooter);
				this.Controls.Add(this.pnlInput);
				this.Controls.Add(this.pnlTop);
				this.Name = "ucUIACriteriaInputMidUI";
				this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 12);
				this.Size = new System.Drawing.Size(1018, 884);
				((System.ComponentModel.ISupportInitialize)(this.groupControlInput)).EndInit();
				this.groupControlInput.ResumeLayout(false);
				this.groupControlInput.PerformLayout();
				this.flpConnectForSource.ResumeLayout(false);
				this.flpConnectForSource.PerformLayout();
				((System.ComponentModel.ISupportInitialize)(this.hyperLinkOpenTable.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.hyperLinkOpenfile.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.picTraceFileWarn)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.pnlDatabase)).EndInit();
				this.pnlDatabase.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.hypConnect.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.pictureBoxSourceConn)).EndInit();
				this.flowLayoutPanelTitle.ResumeLayout(false);
				this.flowLayoutPanelTitle.PerformLayout();
				this.pnlSource.ResumeLayout(false);
				this.pnlSource.PerformLayout();
				((System.ComponentModel.ISupportInitialize)(this.hypEdtSource.Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.pnlTop)).EndInit();
				this.pnlTop.ResumeLayout(false);
				this.pnlInput.ResumeLayout(false);
				this.pnlInput.PerformLayout();
				this.flowLayoutPanelWorkloadName.ResumeLayout(false);
				this.flowLayoutPanelWorkloadName.PerformLayout();
				((System.ComponentModel.ISupportInitialize)(this.textEditWorkloadName.Properties)).EndInit();
				this.pnlFooter.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.pnlAbort)).EndInit();
				this.pnlAbort.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.pnlCriteria)).EndInit();
				this.pnlCriteria.ResumeLayout(false);
				((System.ComponentModel.ISupportInitialize)(this.pnlAWRSettingDisplay)).EndInit();
				this.pnlAWRSettingDisplay.ResumeLayout(false);
				this.pnlAWRSettingDisplay.PerformLayout();
				this.tableLayoutPanel1.ResumeLayout(false);
				this.tableLayoutPanel1.PerformLayout();
				this.ResumeLayout(false);
				this.PerformLayout();
        }
    }
}
