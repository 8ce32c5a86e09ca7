namespace ZenmeMex.SQLSvr.Common.SQLClassification
{
    public partial class ucSCRuleDescBrowser
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Designer body

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            this.wbDesc = new System.Windows.Forms.WebBrowser();
            this.cboPopupList = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblTemp = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.cboPopupList.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // wbDesc
            // 
            this.wbDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbDesc.IsWebBrowserContextMenuEnabled = false;
            this.wbDesc.Location = new System.Drawing.Point(0, 0);
            this.wbDesc.Margin = new System.Windows.Forms.Padding(0);
            this.wbDesc.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbDesc.Name = "wbDesc";
            this.wbDesc.ScrollBarsEnabled = false;
            this.wbDesc.Size = new System.Drawing.Size(322, 185);
            this.wbDesc.TabIndex = 2;
            this.wbDesc.WebBrowserShortcutsEnabled = false;
            // 
            // cboPopupList
            // 
            this.cboPopupList.EditValue = "Including";
            this.cboPopupList.Location = new System.Drawing.Point(19, 28);
            this.cboPopupList.Name = "cboPopupList";
            this.cboPopupList.Properties.AutoHeight = false;
            this.cboPopupList.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.cboPopupList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, false, false, DevExpress.Utils.HorzAlignment.Center, ((System.Drawing.Image)(null)))});
            this.cboPopupList.Properties.DisplayFormat.FormatString = "N00";
            this.cboPopupList.Properties.Items.AddRange(new object[] {
            "Excluding",
            "Including"});
            this.cboPopupList.Size = new System.Drawing.Size(100, 0);
            this.cboPopupList.TabIndex = 4;
            this.cboPopupList.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.cboPopupList_QueryCloseUp);
            this.cboPopupList.SelectedIndexChanged += new System.EventHandler(this.cboPopupList_SelectedIndexChanged);
            // 
            // lblTemp
            // 
            this.lblTemp.AutoSize = true;
            this.lblTemp.Location = new System.Drawing.Point(77, 70);
            this.lblTemp.Name = "lblTemp";
            this.lblTemp.Size = new System.Drawing.Size(35, 13);
            this.lblTemp.TabIndex = 5;
            this.lblTemp.Text = "label1";
            // 
            // ucSCRuleDescBrowser
            // 
            this.Controls.Add(this.cboPopupList);
            this.Controls.Add(this.wbDesc);
            this.Controls.Add(this.lblTemp);
            this.Name = "ucSCRuleDescBrowser";
            this.Size = new System.Drawing.Size(322, 185);
            ((System.ComponentModel.ISupportInitialize)(this.cboPopupList.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion

        #endregion

        private System.Windows.Forms.WebBrowser wbDesc;
        private DevExpress.XtraEditors.ComboBoxEdit cboPopupList;
        private System.Windows.Forms.Label lblTemp;
    }
}
