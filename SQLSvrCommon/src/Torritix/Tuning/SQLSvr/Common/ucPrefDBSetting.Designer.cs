namespace ZenmeMex.SQLSvr.Common
{
    partial class ucPrefDBSetting
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region

        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.ComboBoxEdit cmbQuotedIdOption;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.ComboBoxEdit cmbAnsiNullOption;
        private System.Windows.Forms.HelpProvider hpDBSetting;
        private DevExpress.XtraEditors.LabelControl lblSetAnsiNullDfltOn;
        private DevExpress.XtraEditors.LabelControl lblSetAnsiDefaults;
        private DevExpress.XtraEditors.LabelControl lblSetAnsiWarnings;
        private DevExpress.XtraEditors.ComboBoxEdit cbbSetAnsiPadding;
        private DevExpress.XtraEditors.LabelControl lblSetAnsiPadding;
        private DevExpress.XtraEditors.ComboBoxEdit cbbSetAnsiDefaults;
        private DevExpress.XtraEditors.ComboBoxEdit cbbSetAnsiWarnings;
        private DevExpress.XtraEditors.LabelControl lblSetCursorCloseOnCommit;
        private DevExpress.XtraEditors.LabelControl lblSetImplicitTran;
        private DevExpress.XtraEditors.ComboBoxEdit cbbSetCursorCloseOnCommit;
        private DevExpress.XtraEditors.ComboBoxEdit cbbSetImplicitTran;
        private DevExpress.XtraEditors.ComboBoxEdit cbbSetAnsiNullDeftOn;
        private DevExpress.XtraEditors.SimpleButton btnResetToDefault;
        #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPrefDBSetting));
            this.cmbQuotedIdOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbAnsiNullOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.hpDBSetting = new System.Windows.Forms.HelpProvider();
            this.cbbSetAnsiPadding = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblSetAnsiWarnings = new DevExpress.XtraEditors.LabelControl();
            this.lblSetAnsiDefaults = new DevExpress.XtraEditors.LabelControl();
            this.lblSetAnsiNullDfltOn = new DevExpress.XtraEditors.LabelControl();
            this.lblSetImplicitTran = new DevExpress.XtraEditors.LabelControl();
            this.lblSetCursorCloseOnCommit = new DevExpress.XtraEditors.LabelControl();
            this.cbbSetAnsiWarnings = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbbSetAnsiDefaults = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbbSetAnsiNullDeftOn = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbbSetImplicitTran = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbbSetCursorCloseOnCommit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblSetAnsiPadding = new DevExpress.XtraEditors.LabelControl();
            this.btnResetToDefault = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
            this.grpContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbQuotedIdOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAnsiNullOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetAnsiPadding.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetAnsiWarnings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetAnsiDefaults.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetAnsiNullDeftOn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetImplicitTran.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetCursorCloseOnCommit.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpContent
            // 
            this.grpContent.Controls.Add(this.tableLayoutPanel1);
            this.grpContent.Controls.Add(this.btnResetToDefault);
            resources.ApplyResources(this.grpContent, "grpContent");
            // 
            // pnlSpace
            // 
            this.pnlSpace.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pnlSpace.Appearance.Font")));
            this.pnlSpace.Appearance.Options.UseFont = true;
            // 
            // cmbQuotedIdOption
            // 
            resources.ApplyResources(this.cmbQuotedIdOption, "cmbQuotedIdOption");
            this.cmbQuotedIdOption.Name = "cmbQuotedIdOption";
            this.cmbQuotedIdOption.Properties.Appearance.Options.UseFont = true;
            this.cmbQuotedIdOption.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("cmbQuotedIdOption.Properties.AppearanceDisabled.Font")));
            this.cmbQuotedIdOption.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cmbQuotedIdOption.Properties.AppearanceDropDown.Font = ((System.Drawing.Font)(resources.GetObject("cmbQuotedIdOption.Properties.AppearanceDropDown.Font")));
            this.cmbQuotedIdOption.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cmbQuotedIdOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbQuotedIdOption.Properties.Buttons"))))});
            this.cmbQuotedIdOption.Properties.Items.AddRange(new object[] {
            resources.GetString("cmbQuotedIdOption.Properties.Items"),
            resources.GetString("cmbQuotedIdOption.Properties.Items1"),
            resources.GetString("cmbQuotedIdOption.Properties.Items2")});
            this.cmbQuotedIdOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmbAnsiNullOption
            // 
            resources.ApplyResources(this.cmbAnsiNullOption, "cmbAnsiNullOption");
            this.cmbAnsiNullOption.Name = "cmbAnsiNullOption";
            this.cmbAnsiNullOption.Properties.Appearance.Options.UseFont = true;
            this.cmbAnsiNullOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbAnsiNullOption.Properties.Buttons"))))});
            this.cmbAnsiNullOption.Properties.Items.AddRange(new object[] {
            resources.GetString("cmbAnsiNullOption.Properties.Items"),
            resources.GetString("cmbAnsiNullOption.Properties.Items1"),
            resources.GetString("cmbAnsiNullOption.Properties.Items2")});
            this.cmbAnsiNullOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbbSetAnsiPadding
            // 
            resources.ApplyResources(this.cbbSetAnsiPadding, "cbbSetAnsiPadding");
            this.cbbSetAnsiPadding.Name = "cbbSetAnsiPadding";
            this.cbbSetAnsiPadding.Properties.Appearance.Options.UseFont = true;
            this.cbbSetAnsiPadding.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("cbbSetAnsiPadding.Properties.AppearanceDisabled.Font")));
            this.cbbSetAnsiPadding.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cbbSetAnsiPadding.Properties.AppearanceDropDown.Font = ((System.Drawing.Font)(resources.GetObject("cbbSetAnsiPadding.Properties.AppearanceDropDown.Font")));
            this.cbbSetAnsiPadding.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cbbSetAnsiPadding.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbbSetAnsiPadding.Properties.Buttons"))))});
            this.cbbSetAnsiPadding.Properties.Items.AddRange(new object[] {
            resources.GetString("cbbSetAnsiPadding.Properties.Items"),
            resources.GetString("cbbSetAnsiPadding.Properties.Items1"),
            resources.GetString("cbbSetAnsiPadding.Properties.Items2")});
            this.cbbSetAnsiPadding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.hpDBSetting.SetShowHelp(this.cbbSetAnsiPadding, ((bool)(resources.GetObject("cbbSetAnsiPadding.ShowHelp"))));
            // 
            // lblSetAnsiWarnings
            // 
            resources.ApplyResources(this.lblSetAnsiWarnings, "lblSetAnsiWarnings");
            this.lblSetAnsiWarnings.Name = "lblSetAnsiWarnings";
            this.hpDBSetting.SetShowHelp(this.lblSetAnsiWarnings, ((bool)(resources.GetObject("lblSetAnsiWarnings.ShowHelp"))));
            // 
            // lblSetAnsiDefaults
            // 
            resources.ApplyResources(this.lblSetAnsiDefaults, "lblSetAnsiDefaults");
            this.lblSetAnsiDefaults.Name = "lblSetAnsiDefaults";
            this.hpDBSetting.SetShowHelp(this.lblSetAnsiDefaults, ((bool)(resources.GetObject("lblSetAnsiDefaults.ShowHelp"))));
            // 
            // lblSetAnsiNullDfltOn
            // 
            resources.ApplyResources(this.lblSetAnsiNullDfltOn, "lblSetAnsiNullDfltOn");
            this.lblSetAnsiNullDfltOn.Name = "lblSetAnsiNullDfltOn";
            this.hpDBSetting.SetShowHelp(this.lblSetAnsiNullDfltOn, ((bool)(resources.GetObject("lblSetAnsiNullDfltOn.ShowHelp"))));
            // 
            // lblSetImplicitTran
            // 
            resources.ApplyResources(this.lblSetImplicitTran, "lblSetImplicitTran");
            this.lblSetImplicitTran.Name = "lblSetImplicitTran";
            this.hpDBSetting.SetShowHelp(this.lblSetImplicitTran, ((bool)(resources.GetObject("lblSetImplicitTran.ShowHelp"))));
            // 
            // lblSetCursorCloseOnCommit
            // 
            resources.ApplyResources(this.lblSetCursorCloseOnCommit, "lblSetCursorCloseOnCommit");
            this.lblSetCursorCloseOnCommit.Name = "lblSetCursorCloseOnCommit";
            this.hpDBSetting.SetShowHelp(this.lblSetCursorCloseOnCommit, ((bool)(resources.GetObject("lblSetCursorCloseOnCommit.ShowHelp"))));
            // 
            // cbbSetAnsiWarnings
            // 
            resources.ApplyResources(this.cbbSetAnsiWarnings, "cbbSetAnsiWarnings");
            this.cbbSetAnsiWarnings.Name = "cbbSetAnsiWarnings";
            this.cbbSetAnsiWarnings.Properties.Appearance.Options.UseFont = true;
            this.cbbSetAnsiWarnings.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("cbbSetAnsiWarnings.Properties.AppearanceDisabled.Font")));
            this.cbbSetAnsiWarnings.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cbbSetAnsiWarnings.Properties.AppearanceDropDown.Font = ((System.Drawing.Font)(resources.GetObject("cbbSetAnsiWarnings.Properties.AppearanceDropDown.Font")));
            this.cbbSetAnsiWarnings.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cbbSetAnsiWarnings.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbbSetAnsiWarnings.Properties.Buttons"))))});
            this.cbbSetAnsiWarnings.Properties.Items.AddRange(new object[] {
            resources.GetString("cbbSetAnsiWarnings.Properties.Items"),
            resources.GetString("cbbSetAnsiWarnings.Properties.Items1"),
            resources.GetString("cbbSetAnsiWarnings.Properties.Items2")});
            this.cbbSetAnsiWarnings.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.hpDBSetting.SetShowHelp(this.cbbSetAnsiWarnings, ((bool)(resources.GetObject("cbbSetAnsiWarnings.ShowHelp"))));
            // 
            // cbbSetAnsiDefaults
            // 
            resources.ApplyResources(this.cbbSetAnsiDefaults, "cbbSetAnsiDefaults");
            this.cbbSetAnsiDefaults.Name = "cbbSetAnsiDefaults";
            this.cbbSetAnsiDefaults.Properties.Appearance.Options.UseFont = true;
            this.cbbSetAnsiDefaults.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("cbbSetAnsiDefaults.Properties.AppearanceDisabled.Font")));
            this.cbbSetAnsiDefaults.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cbbSetAnsiDefaults.Properties.AppearanceDropDown.Font = ((System.Drawing.Font)(resources.GetObject("cbbSetAnsiDefaults.Properties.AppearanceDropDown.Font")));
            this.cbbSetAnsiDefaults.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cbbSetAnsiDefaults.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbbSetAnsiDefaults.Properties.Buttons"))))});
            this.cbbSetAnsiDefaults.Properties.Items.AddRange(new object[] {
            resources.GetString("cbbSetAnsiDefaults.Properties.Items"),
            resources.GetString("cbbSetAnsiDefaults.Properties.Items1")});
            this.cbbSetAnsiDefaults.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.hpDBSetting.SetShowHelp(this.cbbSetAnsiDefaults, ((bool)(resources.GetObject("cbbSetAnsiDefaults.ShowHelp"))));
            // 
            // cbbSetAnsiNullDeftOn
            // 
            resources.ApplyResources(this.cbbSetAnsiNullDeftOn, "cbbSetAnsiNullDeftOn");
            this.cbbSetAnsiNullDeftOn.Name = "cbbSetAnsiNullDeftOn";
            this.cbbSetAnsiNullDeftOn.Properties.Appearance.Options.UseFont = true;
            this.cbbSetAnsiNullDeftOn.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("cbbSetAnsiNullDeftOn.Properties.AppearanceDisabled.Font")));
            this.cbbSetAnsiNullDeftOn.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cbbSetAnsiNullDeftOn.Properties.AppearanceDropDown.Font = ((System.Drawing.Font)(resources.GetObject("cbbSetAnsiNullDeftOn.Properties.AppearanceDropDown.Font")));
            this.cbbSetAnsiNullDeftOn.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cbbSetAnsiNullDeftOn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbbSetAnsiNullDeftOn.Properties.Buttons"))))});
            this.cbbSetAnsiNullDeftOn.Properties.Items.AddRange(new object[] {
            resources.GetString("cbbSetAnsiNullDeftOn.Properties.Items"),
            resources.GetString("cbbSetAnsiNullDeftOn.Properties.Items1"),
            resources.GetString("cbbSetAnsiNullDeftOn.Properties.Items2")});
            this.cbbSetAnsiNullDeftOn.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.hpDBSetting.SetShowHelp(this.cbbSetAnsiNullDeftOn, ((bool)(resources.GetObject("cbbSetAnsiNullDeftOn.ShowHelp"))));
            // 
            // cbbSetImplicitTran
            // 
            resources.ApplyResources(this.cbbSetImplicitTran, "cbbSetImplicitTran");
            this.cbbSetImplicitTran.Name = "cbbSetImplicitTran";
            this.cbbSetImplicitTran.Properties.Appearance.Options.UseFont = true;
            this.cbbSetImplicitTran.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("cbbSetImplicitTran.Properties.AppearanceDisabled.Font")));
            this.cbbSetImplicitTran.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cbbSetImplicitTran.Properties.AppearanceDropDown.Font = ((System.Drawing.Font)(resources.GetObject("cbbSetImplicitTran.Properties.AppearanceDropDown.Font")));
            this.cbbSetImplicitTran.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cbbSetImplicitTran.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbbSetImplicitTran.Properties.Buttons"))))});
            this.cbbSetImplicitTran.Properties.Items.AddRange(new object[] {
            resources.GetString("cbbSetImplicitTran.Properties.Items"),
            resources.GetString("cbbSetImplicitTran.Properties.Items1")});
            this.cbbSetImplicitTran.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.hpDBSetting.SetShowHelp(this.cbbSetImplicitTran, ((bool)(resources.GetObject("cbbSetImplicitTran.ShowHelp"))));
            // 
            // cbbSetCursorCloseOnCommit
            // 
            resources.ApplyResources(this.cbbSetCursorCloseOnCommit, "cbbSetCursorCloseOnCommit");
            this.cbbSetCursorCloseOnCommit.Name = "cbbSetCursorCloseOnCommit";
            this.cbbSetCursorCloseOnCommit.Properties.Appearance.Options.UseFont = true;
            this.cbbSetCursorCloseOnCommit.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("cbbSetCursorCloseOnCommit.Properties.AppearanceDisabled.Font")));
            this.cbbSetCursorCloseOnCommit.Properties.AppearanceDisabled.Options.UseFont = true;
            this.cbbSetCursorCloseOnCommit.Properties.AppearanceDropDown.Font = ((System.Drawing.Font)(resources.GetObject("cbbSetCursorCloseOnCommit.Properties.AppearanceDropDown.Font")));
            this.cbbSetCursorCloseOnCommit.Properties.AppearanceDropDown.Options.UseFont = true;
            this.cbbSetCursorCloseOnCommit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbbSetCursorCloseOnCommit.Properties.Buttons"))))});
            this.cbbSetCursorCloseOnCommit.Properties.Items.AddRange(new object[] {
            resources.GetString("cbbSetCursorCloseOnCommit.Properties.Items"),
            resources.GetString("cbbSetCursorCloseOnCommit.Properties.Items1"),
            resources.GetString("cbbSetCursorCloseOnCommit.Properties.Items2")});
            this.cbbSetCursorCloseOnCommit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.hpDBSetting.SetShowHelp(this.cbbSetCursorCloseOnCommit, ((bool)(resources.GetObject("cbbSetCursorCloseOnCommit.ShowHelp"))));
            // 
            // lblSetAnsiPadding
            // 
            resources.ApplyResources(this.lblSetAnsiPadding, "lblSetAnsiPadding");
            this.lblSetAnsiPadding.Name = "lblSetAnsiPadding";
            // 
            // btnResetToDefault
            // 
            resources.ApplyResources(this.btnResetToDefault, "btnResetToDefault");
            this.btnResetToDefault.Name = "btnResetToDefault";
            this.btnResetToDefault.Click += new System.EventHandler(this.btnResetToDefault_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmbAnsiNullOption, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbbSetAnsiDefaults, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbbSetImplicitTran, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblSetAnsiDefaults, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.cbbSetCursorCloseOnCommit, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblSetImplicitTran, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cmbQuotedIdOption, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbbSetAnsiNullDeftOn, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblSetCursorCloseOnCommit, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblSetAnsiPadding, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbbSetAnsiPadding, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbbSetAnsiWarnings, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblSetAnsiWarnings, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblSetAnsiNullDfltOn, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ucPrefDBSetting
            // 
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucPrefDBSetting.Appearance.Font")));
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.Name = "ucPrefDBSetting";
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
            this.grpContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbQuotedIdOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbAnsiNullOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetAnsiPadding.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetAnsiWarnings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetAnsiDefaults.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetAnsiNullDeftOn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetImplicitTran.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbbSetCursorCloseOnCommit.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
