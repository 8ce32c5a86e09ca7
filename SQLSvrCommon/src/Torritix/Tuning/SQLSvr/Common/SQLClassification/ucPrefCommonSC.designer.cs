using DevExpress.XtraEditors.Repository;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;

namespace ZenmeMex.SQLSvr.Common.SQLClassification
{
    partial class ucPrefCommonSC
    {
        /// <summary> 
        /// 必需的設計器變數。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ZenmeMex.Common.DevExpressTreeList trvRuleList;
        private DevExpress.XtraEditors.SimpleButton btnDel;
        private DevExpress.XtraEditors.SimpleButton btnNew;
        private DevExpress.XtraEditors.GroupControl grpDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colRuleName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colClassification;
        private ImageList imageList;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ricboClassification;
        private ucSCRuleDescBrowser ucDescBrowser;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colRuleEnabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit richkRuleEnabled;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit riedtRuleName;
        private SimpleButton btnRestore;
        private GroupControl grpRules;
        private HelpProvider hpSC;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所必須的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPrefCommonSC));
            this.trvRuleList = new ZenmeMex.Common.DevExpressTreeList(this.components);
            this.colRuleEnabled = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.richkRuleEnabled = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colRuleName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riedtRuleName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colClassification = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ricboClassification = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.btnNew = new DevExpress.XtraEditors.SimpleButton();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.btnDel = new DevExpress.XtraEditors.SimpleButton();
            this.grpDesc = new DevExpress.XtraEditors.GroupControl();
            this.ucDescBrowser = new ZenmeMex.SQLSvr.Common.SQLClassification.ucSCRuleDescBrowser();
            this.btnRestore = new DevExpress.XtraEditors.SimpleButton();
            this.grpRules = new DevExpress.XtraEditors.GroupControl();
            this.hpSC = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
            this.grpContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvRuleList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.richkRuleEnabled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riedtRuleName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricboClassification)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDesc)).BeginInit();
            this.grpDesc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpRules)).BeginInit();
            this.grpRules.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpContent
            // 
            this.grpContent.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.grpContent.Appearance.Options.UseFont = true;
            this.grpContent.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8F);
            this.grpContent.AppearanceCaption.Options.UseFont = true;
            this.grpContent.AppearanceCaption.Options.UseTextOptions = true;
            this.grpContent.AppearanceCaption.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.grpContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grpContent.Controls.Add(this.grpRules);
            this.grpContent.Controls.Add(this.grpDesc);
            this.grpContent.Size = new System.Drawing.Size(529, 531);
            this.grpContent.Text = "SQL Classification";
            // 
            // pnlSpace
            // 
            this.pnlSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.pnlSpace.Appearance.Options.UseFont = true;
            this.pnlSpace.Location = new System.Drawing.Point(0, 531);
            this.pnlSpace.Size = new System.Drawing.Size(529, 0);
            // 
            // trvRuleList
            // 
            this.trvRuleList.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(231, 242, 254);
            this.trvRuleList.Appearance.EvenRow.Options.UseBackColor = true;
            this.trvRuleList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.trvRuleList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colRuleEnabled,
            this.colRuleName,
            this.colClassification});
            this.trvRuleList.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.trvRuleList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.trvRuleList.Location = new System.Drawing.Point(2, 52);
            this.trvRuleList.Name = "trvRuleList";
            this.trvRuleList.OptionsView.EnableAppearanceEvenRow = true;
            this.trvRuleList.OptionsView.ShowIndicator = false;
            this.trvRuleList.OptionsView.ShowRoot = false;
            this.trvRuleList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ricboClassification,
            this.richkRuleEnabled,
            this.riedtRuleName});
            this.trvRuleList.Size = new System.Drawing.Size(525, 224);
            this.trvRuleList.TabIndex = 3;
            this.trvRuleList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.trvRuleList_FocusedNodeChanged);
            // 
            // colRuleEnabled
            // 
            this.colRuleEnabled.Caption = "Enabled";
            this.colRuleEnabled.ColumnEdit = this.richkRuleEnabled;
            this.colRuleEnabled.FieldName = "Enabled";
            this.colRuleEnabled.Name = "colRuleEnabled";
            this.colRuleEnabled.Visible = true;
            this.colRuleEnabled.VisibleIndex = 0;
            this.colRuleEnabled.Width = 30;
            // 
            // richkRuleEnabled
            // 
            this.richkRuleEnabled.AutoHeight = false;
            this.richkRuleEnabled.Name = "richkRuleEnabled";
            this.richkRuleEnabled.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.richkRuleEnabled_EditValueChanging);
            // 
            // colRuleName
            // 
            this.colRuleName.Caption = "Rule Name";
            this.colRuleName.ColumnEdit = this.riedtRuleName;
            this.colRuleName.FieldName = "RuleName";
            this.colRuleName.Name = "colRuleName";
            this.colRuleName.Visible = true;
            this.colRuleName.VisibleIndex = 1;
            this.colRuleName.Width = 350;
            // 
            // riedtRuleName
            // 
            this.riedtRuleName.AutoHeight = false;
            this.riedtRuleName.Name = "riedtRuleName";
            this.riedtRuleName.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.riedtRuleName_EditValueChanging);
            // 
            // colClassification
            // 
            this.colClassification.Caption = "Classification";
            this.colClassification.ColumnEdit = this.ricboClassification;
            this.colClassification.FieldName = "Classification";
            this.colClassification.Name = "colClassification";
            this.colClassification.SortOrder = System.Windows.Forms.SortOrder.Descending;
            this.colClassification.Visible = true;
            this.colClassification.VisibleIndex = 2;
            this.colClassification.Width = 50;
            // 
            // ricboClassification
            // 
            this.ricboClassification.AutoHeight = false;
            this.ricboClassification.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ricboClassification.Items.AddRange(new object[] {
            "Complex",
            "Problematic"});
            this.ricboClassification.Name = "ricboClassification";
            this.ricboClassification.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.ricboClassification.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ricboClassification_EditValueChanging);
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNew.Appearance.Options.UseFont = true;
            this.btnNew.ImageIndex = 0;
            this.btnNew.ImageList = this.imageList;
            this.btnNew.Location = new System.Drawing.Point(250, 24);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(75, 23);
            this.btnNew.TabIndex = 0;
            this.btnNew.Text = "&New Rule";
            this.btnNew.ToolTip = "New Rule";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "Add new Rule.png");
            this.imageList.Images.SetKeyName(1, "qso_delete.png");
            this.imageList.Images.SetKeyName(2, "RestoreDefault.png");
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDel.Appearance.Options.UseFont = true;
            this.btnDel.ImageIndex = 1;
            this.btnDel.ImageList = this.imageList;
            this.btnDel.Location = new System.Drawing.Point(331, 24);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 1;
            this.btnDel.Text = "&Remove";
            this.btnDel.ToolTip = "Delete the selected rule";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // grpDesc
            // 
            this.grpDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDesc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpDesc.Appearance.Options.UseFont = true;
            this.grpDesc.Controls.Add(this.ucDescBrowser);
            this.grpDesc.Location = new System.Drawing.Point(0, 284);
            this.grpDesc.Name = "grpDesc";
            this.grpDesc.Size = new System.Drawing.Size(529, 247);
            this.grpDesc.TabIndex = 1;
            this.grpDesc.Text = "Rule Description";
            // 
            // ucDescBrowser
            // 
            this.ucDescBrowser.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucDescBrowser.Appearance.Options.UseFont = true;
            this.ucDescBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucDescBrowser.Location = new System.Drawing.Point(2, 21);
            this.ucDescBrowser.Name = "ucDescBrowser";
            this.ucDescBrowser.Size = new System.Drawing.Size(525, 224);
            this.ucDescBrowser.TabIndex = 4;
            // 
            // btnRestore
            // 
            this.btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestore.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRestore.Appearance.Options.UseFont = true;
            this.btnRestore.ImageIndex = 2;
            this.btnRestore.ImageList = this.imageList;
            this.btnRestore.Location = new System.Drawing.Point(412, 24);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(112, 23);
            this.btnRestore.TabIndex = 2;
            this.btnRestore.Text = "Restore &Default";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // grpRules
            // 
            this.grpRules.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpRules.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpRules.Appearance.Options.UseFont = true;
            this.grpRules.Controls.Add(this.trvRuleList);
            this.grpRules.Controls.Add(this.btnRestore);
            this.grpRules.Controls.Add(this.btnNew);
            this.grpRules.Controls.Add(this.btnDel);
            this.grpRules.Location = new System.Drawing.Point(0, 0);
            this.grpRules.Name = "grpRules";
            this.grpRules.Size = new System.Drawing.Size(529, 278);
            this.grpRules.TabIndex = 0;
            this.grpRules.Text = "SQL Classification Rules";
            // 
            // ucPrefCommonSC
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ucPrefCommonSC";
            this.Size = new System.Drawing.Size(529, 531);
            this.Load += new System.EventHandler(this.ucPrefCommonSC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
            this.grpContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trvRuleList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.richkRuleEnabled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riedtRuleName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ricboClassification)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDesc)).EndInit();
            this.grpDesc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpRules)).EndInit();
            this.grpRules.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
