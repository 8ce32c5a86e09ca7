namespace ZenmeMex.SQLSvr.Common
{
    partial class ucDBSchemaList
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucDBSchemaList));
            this.lueDatabases = new ZenmeMex.Common.DevExpressLookUpEdit();
            this.lueUsers = new ZenmeMex.Common.DevExpressLookUpEdit();
            this.dsData = new System.Data.DataSet();
            this.tblDatabases = new System.Data.DataTable();
            this.colDBName = new System.Data.DataColumn();
            this.DBNameDisplay = new System.Data.DataColumn();
            this.tblUsers = new System.Data.DataTable();
            this.colUserName = new System.Data.DataColumn();
            this.UserNameDisplay = new System.Data.DataColumn();
            this.lblDatabases = new DevExpress.XtraEditors.LabelControl();
            this.lblUsers = new DevExpress.XtraEditors.LabelControl();
            this.tlpDBSchemaList = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.lueDatabases.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueUsers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblDatabases)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblUsers)).BeginInit();
            this.tlpDBSchemaList.SuspendLayout();
            this.SuspendLayout();
            // 
            // lueDatabases
            // 
            resources.ApplyResources(this.lueDatabases, "lueDatabases");
            this.lueDatabases.Name = "lueDatabases";
            this.lueDatabases.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lueDatabases.Properties.Appearance.Font")));
            this.lueDatabases.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lueDatabases.Properties.Appearance.ForeColor")));
            this.lueDatabases.Properties.Appearance.Options.UseFont = true;
            this.lueDatabases.Properties.Appearance.Options.UseForeColor = true;
            this.lueDatabases.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("lueDatabases.Properties.AppearanceDisabled.Font")));
            this.lueDatabases.Properties.AppearanceDisabled.Options.UseFont = true;
            this.lueDatabases.Properties.AppearanceDropDown.Font = ((System.Drawing.Font)(resources.GetObject("lueDatabases.Properties.AppearanceDropDown.Font")));
            this.lueDatabases.Properties.AppearanceDropDown.Options.UseFont = true;
            this.lueDatabases.Properties.AppearanceDropDownHeader.Font = ((System.Drawing.Font)(resources.GetObject("lueDatabases.Properties.AppearanceDropDownHeader.Font")));
            this.lueDatabases.Properties.AppearanceDropDownHeader.Options.UseFont = true;
            this.lueDatabases.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("lueDatabases.Properties.AppearanceFocused.Font")));
            this.lueDatabases.Properties.AppearanceFocused.Options.UseFont = true;
            this.lueDatabases.Properties.AppearanceReadOnly.Font = ((System.Drawing.Font)(resources.GetObject("lueDatabases.Properties.AppearanceReadOnly.Font")));
            this.lueDatabases.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.lueDatabases.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lueDatabases.Properties.Buttons"))))});
            this.lueDatabases.Properties.ShowHeader = false;
            this.lueDatabases.EditValueChanged += new System.EventHandler(this.lueDatabases_EditValueChanged);
            this.lueDatabases.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lueDatabases_QueryPopUp);
            // 
            // lueUsers
            // 
            resources.ApplyResources(this.lueUsers, "lueUsers");
            this.lueUsers.Name = "lueUsers";
            this.lueUsers.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lueUsers.Properties.Appearance.Font")));
            this.lueUsers.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lueUsers.Properties.Appearance.ForeColor")));
            this.lueUsers.Properties.Appearance.Options.UseFont = true;
            this.lueUsers.Properties.Appearance.Options.UseForeColor = true;
            this.lueUsers.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("lueUsers.Properties.AppearanceDisabled.Font")));
            this.lueUsers.Properties.AppearanceDisabled.Options.UseFont = true;
            this.lueUsers.Properties.AppearanceDropDown.Font = ((System.Drawing.Font)(resources.GetObject("lueUsers.Properties.AppearanceDropDown.Font")));
            this.lueUsers.Properties.AppearanceDropDown.Options.UseFont = true;
            this.lueUsers.Properties.AppearanceDropDownHeader.Font = ((System.Drawing.Font)(resources.GetObject("lueUsers.Properties.AppearanceDropDownHeader.Font")));
            this.lueUsers.Properties.AppearanceDropDownHeader.Options.UseFont = true;
            this.lueUsers.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("lueUsers.Properties.AppearanceFocused.Font")));
            this.lueUsers.Properties.AppearanceFocused.Options.UseFont = true;
            this.lueUsers.Properties.AppearanceReadOnly.Font = ((System.Drawing.Font)(resources.GetObject("lueUsers.Properties.AppearanceReadOnly.Font")));
            this.lueUsers.Properties.AppearanceReadOnly.Options.UseFont = true;
            this.lueUsers.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lueUsers.Properties.Buttons"))))});
            this.lueUsers.Properties.ShowHeader = false;
            this.lueUsers.EditValueChanged += new System.EventHandler(this.lueUsers_EditValueChanged);
            this.lueUsers.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lueUsers_QueryPopUp);
            // 
            // dsData
            // 
            this.dsData.DataSetName = "NewDataSet";
            this.dsData.Tables.AddRange(new System.Data.DataTable[] {
            this.tblDatabases,
            this.tblUsers});
            // 
            // tblDatabases
            // 
            this.tblDatabases.Columns.AddRange(new System.Data.DataColumn[] {
            this.colDBName,
            this.DBNameDisplay});
            this.tblDatabases.TableName = "Databases";
            // 
            // colDBName
            // 
            this.colDBName.AllowDBNull = false;
            this.colDBName.ColumnName = "DBName";
            // 
            // DBNameDisplay
            // 
            this.DBNameDisplay.Caption = "DBNameDisplay";
            this.DBNameDisplay.ColumnName = "DBNameDisplay";
            // 
            // tblUsers
            // 
            this.tblUsers.Columns.AddRange(new System.Data.DataColumn[] {
            this.colUserName,
            this.UserNameDisplay});
            this.tblUsers.TableName = "Users";
            // 
            // colUserName
            // 
            this.colUserName.ColumnName = "UserName";
            // 
            // UserNameDisplay
            // 
            this.UserNameDisplay.Caption = "UserNameDisplay";
            this.UserNameDisplay.ColumnName = "UserNameDisplay";
            // 
            // lblDatabases
            // 
            resources.ApplyResources(this.lblDatabases, "lblDatabases");
            this.lblDatabases.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblDatabases.Appearance.Font")));
            this.lblDatabases.Name = "lblDatabases";
            // 
            // lblUsers
            // 
            resources.ApplyResources(this.lblUsers, "lblUsers");
            this.lblUsers.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblUsers.Appearance.Font")));
            this.lblUsers.Name = "lblUsers";
            // 
            // tlpDBSchemaList
            // 
            resources.ApplyResources(this.tlpDBSchemaList, "tlpDBSchemaList");
            this.tlpDBSchemaList.Controls.Add(this.lueDatabases, 1, 0);
            this.tlpDBSchemaList.Controls.Add(this.lblDatabases, 0, 0);
            this.tlpDBSchemaList.Controls.Add(this.lueUsers, 1, 2);
            this.tlpDBSchemaList.Controls.Add(this.lblUsers, 0, 2);
            this.tlpDBSchemaList.Name = "tlpDBSchemaList";
            // 
            // ucDBSchemaList
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDBSchemaList.Appearance.BackColor")));
            this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucDBSchemaList.Appearance.Font")));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tlpDBSchemaList);
            this.Name = "ucDBSchemaList";
            this.Load += new System.EventHandler(this.ucDBSchemaList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lueDatabases.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lueUsers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblDatabases)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblUsers)).EndInit();
            this.tlpDBSchemaList.ResumeLayout(false);
            this.tlpDBSchemaList.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Data.DataSet dsData;
        private System.Data.DataTable tblDatabases;
        private System.Data.DataTable tblUsers;
        private System.Data.DataColumn colDBName;
        private System.Data.DataColumn colUserName;
        private System.Data.DataColumn DBNameDisplay;
        private System.Data.DataColumn UserNameDisplay;
        private ZenmeMex.Common.DevExpressLookUpEdit lueDatabases;
        private ZenmeMex.Common.DevExpressLookUpEdit lueUsers;
        private DevExpress.XtraEditors.LabelControl lblDatabases;
        private DevExpress.XtraEditors.LabelControl lblUsers;
        private System.Windows.Forms.TableLayoutPanel tlpDBSchemaList;
    }
}
