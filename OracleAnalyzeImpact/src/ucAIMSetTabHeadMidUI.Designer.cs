namespace ZenmeMex.Oracle.AnalyzeImpact
{
    partial class ucAIMSetTabHeadMidUI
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAIMSetTabHeadMidUI));
            this.ucTabControl = new ZenmeMex.Common.TabComponent.ucThirdPageTabControl();
            this.hlpAIMSetTabHeader = new System.Windows.Forms.HelpProvider();
            this.SuspendLayout();
            // 
            // ucTabControl
            // 
            resources.ApplyResources(this.ucTabControl, "ucTabControl");
            this.ucTabControl.Name = "ucTabControl";
            this.ucTabControl.SessionBackColor = System.Drawing.Color.FromArgb(126, 163, 218);
            this.hlpAIMSetTabHeader.SetShowHelp(this.ucTabControl, (bool)resources.GetObject("ucTabControl.ShowHelp"));
            this.ucTabControl.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.ucTabControl_SelectedPageChanging);
            this.ucTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.ucTabControl_SelectedPageChanged);
            this.ucTabControl.CloseButtonClick += new System.EventHandler(this.ucTabControl_CloseButtonClick);
            this.ucTabControl.HomeButtonClick += new System.EventHandler(this.ucTabControl_HomeButtonClick);
            this.ucTabControl.SessionNameChanged += new System.EventHandler(this.ucTabControl_SessionNameChanged);
            this.ucTabControl.SessionNameChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ucTabControl_SessionNameChanging);
            // 
            // ucAIMSetTabHeadMidUI
            // 
            this.Appearance.BackColor = (System.Drawing.Color)resources.GetObject("ucAIMSetTabHeadMidUI.Appearance.BackColor");
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucTabControl);
            this.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.LookAndFeel.UseDefaultLookAndFeel = false;
            this.Name = "ucAIMSetTabHeadMidUI";
            this.hlpAIMSetTabHeader.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ZenmeMex.Common.TabComponent.ucThirdPageTabControl ucTabControl;
        private System.Windows.Forms.HelpProvider hlpAIMSetTabHeader;
    }
}
