using System.Windows.Forms;
using ZenmeMex.Common;
using ZenmeMex.Common.DevExpressCtrls;

namespace ZenmeMex.Preferences
{
    partial class frmBasePreference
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBasePreference));
            this.btnSave = new DevExpressSimpleButton();
            this.btnLoad = new DevExpressSimpleButton();
            this.btnCancel = new DevExpressSimpleButton();
            this.btnOK = new DevExpressSimpleButton();
            this.trvNav = new DevExpressTreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.dataSet1 = new System.Data.DataSet();
            this.pnlContent = new DevExpress.XtraEditors.PanelControl();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.vsFlowLayoutPanel1 = new VSFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.trvNav)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).BeginInit();
            this.tlpMain.SuspendLayout();
            this.vsFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Appearance.Options.UseFont = true;
            this.btnSave.AutosizeGroupID = "frmBasePreference";
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnLoad
            // 
            resources.ApplyResources(this.btnLoad, "btnLoad");
            this.btnLoad.Appearance.Options.UseFont = true;
            this.btnLoad.AutosizeGroupID = "frmBasePreference";
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Appearance.Font")));
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.AutosizeGroupID = "frmBasePreference";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnOK.Appearance.Font")));
            this.btnOK.Appearance.Options.UseFont = true;
            this.btnOK.AutosizeGroupID = "frmBasePreference";
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // trvNav
            // 
            this.trvNav.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.trvNav.CustomizationFormBounds = new System.Drawing.Rectangle(625, 361, 208, 170);
            resources.ApplyResources(this.trvNav, "trvNav");
            this.trvNav.Name = "trvNav";
            this.trvNav.OptionsBehavior.Editable = false;
            this.trvNav.OptionsBehavior.PopulateServiceColumns = true;
            this.trvNav.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.trvNav.OptionsSelection.InvertSelection = true;
            this.trvNav.OptionsView.AutoWidth = false;
            this.trvNav.OptionsView.ShowColumns = false;
            this.trvNav.OptionsView.ShowFocusedFrame = false;
            this.trvNav.OptionsView.ShowHorzLines = false;
            this.trvNav.OptionsView.ShowIndicator = false;
            this.trvNav.OptionsView.ShowVertLines = false;
            this.trvNav.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.trvNav_FocusedNodeChanged);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.AppearanceCell.Font = ((System.Drawing.Font)(resources.GetObject("treeListColumn1.AppearanceCell.Font")));
            this.treeListColumn1.AppearanceCell.Options.UseFont = true;
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "treeListColumn1";
            this.treeListColumn1.Name = "treeListColumn1";
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            // 
            // pnlContent
            // 
            this.pnlContent.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pnlContent.Appearance.Font")));
            this.pnlContent.Appearance.Options.UseFont = true;
            this.pnlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Name = "pnlContent";
            // 
            // tlpMain
            // 
            resources.ApplyResources(this.tlpMain, "tlpMain");
            this.tlpMain.Controls.Add(this.trvNav, 0, 0);
            this.tlpMain.Controls.Add(this.pnlContent, 1, 0);
            this.tlpMain.Name = "tlpMain";
            // 
            // vsFlowLayoutPanel1
            // 
            resources.ApplyResources(this.vsFlowLayoutPanel1, "vsFlowLayoutPanel1");
            this.vsFlowLayoutPanel1.Controls.Add(this.btnCancel);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnOK);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnSave);
            this.vsFlowLayoutPanel1.Controls.Add(this.btnLoad);
            this.vsFlowLayoutPanel1.Name = "vsFlowLayoutPanel1";
            // 
            // frmBasePreference
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.tlpMain);
            this.Controls.Add(this.vsFlowLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "frmBasePreference";
            ((System.ComponentModel.ISupportInitialize)(this.trvNav)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).EndInit();
            this.tlpMain.ResumeLayout(false);
            this.vsFlowLayoutPanel1.ResumeLayout(false);
            this.vsFlowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpressSimpleButton btnCancel;
        private DevExpressSimpleButton btnOK;
        private DevExpressTreeList trvNav;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private System.Data.DataSet dataSet1;
        private DevExpress.XtraEditors.PanelControl pnlContent;
        private DevExpressSimpleButton btnLoad;
        private DevExpressSimpleButton btnSave;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private VSFlowLayoutPanel vsFlowLayoutPanel1;
    }
}
