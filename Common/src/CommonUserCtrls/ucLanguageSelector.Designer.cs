namespace ZenmeMex.Common.CommonUserCtrls
{
    partial class ucLanguageSelector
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
            this.lkpLanguage = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpLanguage.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lkpLanguage
            // 
            this.lkpLanguage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lkpLanguage.Location = new System.Drawing.Point(0, 0);
            this.lkpLanguage.Name = "lkpLanguage";
            this.lkpLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpLanguage.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LanguageName_Foreign", "Language Name", 20, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("LanguageName_CurrentUICulture", "Language Name (CurrentUICulture)"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CultureName", "Language Culture", 20, DevExpress.Utils.FormatType.None, "", false, DevExpress.Utils.HorzAlignment.Default)});
            this.lkpLanguage.Properties.NullText = "English (United States)";
            this.lkpLanguage.Size = new System.Drawing.Size(211, 20);
            this.lkpLanguage.TabIndex = 37;
            // 
            // ucLanguageSelector
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.lkpLanguage);
            this.Name = "ucLanguageSelector";
            this.Size = new System.Drawing.Size(211, 20);
            ((System.ComponentModel.ISupportInitialize)(this.lkpLanguage.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        public DevExpress.XtraEditors.LookUpEdit lkpLanguage;
    }
}
