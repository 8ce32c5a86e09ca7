namespace ZenmeMex.Common.TabComponent
{
    partial class ucSessionTabControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelTop = new DevExpress.XtraEditors.PanelControl();
            this.dockControl = new DevExpress.XtraBars.StandaloneBarDockControl();
            this.tabHeaderControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.Left_Bar = new DevExpress.XtraBars.Bar();
            this.Right_Bar = new DevExpress.XtraBars.Bar();
            this.barForFixWidth = new DevExpress.XtraBars.Bar();
            this.barStaticItemForFixWidth = new DevExpress.XtraBars.BarStaticItem();
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.lblSessionMode = new DevExpress.XtraBars.BarStaticItem();
            this.tabBodyControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabHeaderControl)).BeginInit();
            this.tabHeaderControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabBodyControl)).BeginInit();
            this.tabBodyControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelTop.Appearance.Options.UseBackColor = true;
            this.panelTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTop.Controls.Add(this.dockControl);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(875, 32);
            this.panelTop.TabIndex = 0;
            // 
            // dockControl
            // 
            this.dockControl.CausesValidation = false;
            this.dockControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockControl.Location = new System.Drawing.Point(0, 6);
            this.dockControl.Name = "dockControl";
            this.dockControl.Size = new System.Drawing.Size(875, 26);
            this.dockControl.Text = "standaloneBarDockControl1";
            this.dockControl.Layout += new System.Windows.Forms.LayoutEventHandler(this.dockControl_Layout);
            // 
            // tabHeaderControl
            // 
            this.tabHeaderControl.Location = new System.Drawing.Point(42, 9);
            this.tabHeaderControl.LookAndFeel.SkinName = "SO_Blue";
            this.tabHeaderControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabHeaderControl.MinimumSize = new System.Drawing.Size(65, 0);
            this.tabHeaderControl.Name = "tabHeaderControl";
            this.tabHeaderControl.SelectedTabPage = this.xtraTabPage3;
            this.tabHeaderControl.Size = new System.Drawing.Size(471, 25);
            this.tabHeaderControl.TabIndex = 0;
            this.tabHeaderControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage3,
            this.xtraTabPage4});
            this.tabHeaderControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabHeaderControl_SelectedPageChanged);
            this.tabHeaderControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tabHeaderControl_SelectedPageChanging);
            this.tabHeaderControl.Layout += new System.Windows.Forms.LayoutEventHandler(this.tabHeaderControl_Layout);
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(465, 0);
            this.xtraTabPage3.Text = "xtraTabPage3";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(465, 0);
            this.xtraTabPage4.Text = "xtraTabPage4";
            // 
            // barManager1
            // 
            this.barManager1.AllowQuickCustomization = false;
            this.barManager1.AllowShowToolbarsPopup = false;
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.Left_Bar,
            this.Right_Bar,
            this.barForFixWidth});
            this.barManager1.Controller = this.barAndDockingController;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.DockControls.Add(this.dockControl);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.lblSessionMode,
            this.barStaticItemForFixWidth});
            this.barManager1.MaxItemId = 4;
            // 
            // Left_Bar
            // 
            this.Left_Bar.BarAppearance.Normal.BackColor = System.Drawing.Color.MistyRose;
            this.Left_Bar.BarAppearance.Normal.Options.UseBackColor = true;
            this.Left_Bar.BarName = "Left_Bar";
            this.Left_Bar.DockCol = 0;
            this.Left_Bar.DockRow = 0;
            this.Left_Bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.Left_Bar.FloatSize = new System.Drawing.Size(100, 24);
            this.Left_Bar.OptionsBar.DrawDragBorder = false;
            this.Left_Bar.StandaloneBarDockControl = this.dockControl;
            this.Left_Bar.Text = "LeftBar";
            this.Left_Bar.Visible = false;
            // 
            // Right_Bar
            // 
            this.Right_Bar.BarAppearance.Normal.BackColor = System.Drawing.Color.MistyRose;
            this.Right_Bar.BarAppearance.Normal.Options.UseBackColor = true;
            this.Right_Bar.BarName = "Right_Bar";
            this.Right_Bar.DockCol = 2;
            this.Right_Bar.DockRow = 0;
            this.Right_Bar.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.Right_Bar.Offset = 1000;
            this.Right_Bar.OptionsBar.DrawDragBorder = false;
            this.Right_Bar.StandaloneBarDockControl = this.dockControl;
            this.Right_Bar.Text = "RightBar";
            // 
            // barForFixWidth
            // 
            this.barForFixWidth.BarName = "Bar use for fix the space to let right bar hide item";
            this.barForFixWidth.DockCol = 1;
            this.barForFixWidth.DockRow = 0;
            this.barForFixWidth.DockStyle = DevExpress.XtraBars.BarDockStyle.Standalone;
            this.barForFixWidth.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItemForFixWidth)});
            this.barForFixWidth.OptionsBar.DrawDragBorder = false;
            this.barForFixWidth.StandaloneBarDockControl = this.dockControl;
            this.barForFixWidth.Text = "Bar use for fix the space to let right bar hide item";
            // 
            // barStaticItemForFixWidth
            // 
            this.barStaticItemForFixWidth.AutoSize = DevExpress.XtraBars.BarStaticItemSize.None;
            this.barStaticItemForFixWidth.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.barStaticItemForFixWidth.Id = 3;
            this.barStaticItemForFixWidth.Name = "barStaticItemForFixWidth";
            this.barStaticItemForFixWidth.TextAlignment = System.Drawing.StringAlignment.Near;
            this.barStaticItemForFixWidth.Width = 90;
            // 
            // barAndDockingController
            // 
            this.barAndDockingController.AppearancesBar.BarAppearance.Normal.BackColor = System.Drawing.Color.Transparent;
            this.barAndDockingController.AppearancesBar.BarAppearance.Normal.BorderColor = System.Drawing.Color.Transparent;
            this.barAndDockingController.AppearancesBar.BarAppearance.Normal.Options.UseBackColor = true;
            this.barAndDockingController.AppearancesBar.BarAppearance.Normal.Options.UseBorderColor = true;
            this.barAndDockingController.LookAndFeel.SkinName = "SO_SessionTabs";
            this.barAndDockingController.LookAndFeel.UseDefaultLookAndFeel = false;
            this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(875, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 601);
            this.barDockControlBottom.Size = new System.Drawing.Size(875, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 601);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(875, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 601);
            // 
            // lblSessionMode
            // 
            this.lblSessionMode.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblSessionMode.Caption = "Session Mode";
            this.lblSessionMode.Id = 2;
            this.lblSessionMode.Name = "lblSessionMode";
            this.lblSessionMode.TextAlignment = System.Drawing.StringAlignment.Near;
            this.lblSessionMode.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // tabBodyControl
            // 
            this.tabBodyControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabBodyControl.Location = new System.Drawing.Point(0, 32);
            this.tabBodyControl.LookAndFeel.SkinName = "SO_Blue";
            this.tabBodyControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tabBodyControl.Name = "tabBodyControl";
            this.tabBodyControl.SelectedTabPage = this.xtraTabPage1;
            this.tabBodyControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            this.tabBodyControl.Size = new System.Drawing.Size(875, 569);
            this.tabBodyControl.TabIndex = 4;
            this.tabBodyControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(869, 563);
            this.xtraTabPage1.Text = "xtraTabPage1";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(869, 563);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // ucSessionTabControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabHeaderControl);
            this.Controls.Add(this.tabBodyControl);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucSessionTabControl";
            this.Size = new System.Drawing.Size(875, 601);
            this.Resize += new System.EventHandler(this.ucSessionTabControl_Resize);
            this.ParentChanged += new System.EventHandler(this.ucSessionTabControl_ParentChanged);
            ((System.ComponentModel.ISupportInitialize)(this.panelTop)).EndInit();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabHeaderControl)).EndInit();
            this.tabHeaderControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabBodyControl)).EndInit();
            this.tabBodyControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl panelTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.StandaloneBarDockControl dockControl;
        private DevExpress.XtraBars.Bar Left_Bar;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
        private DevExpress.XtraTab.XtraTabControl tabBodyControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        public DevExpress.XtraBars.BarStaticItem lblSessionMode;
        public DevExpress.XtraTab.XtraTabControl tabHeaderControl;
        public DevExpress.XtraBars.Bar Right_Bar;
        private DevExpress.XtraBars.Bar barForFixWidth;
        private DevExpress.XtraBars.BarStaticItem barStaticItemForFixWidth;
    }
}
