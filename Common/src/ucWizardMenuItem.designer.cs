using ZenmeMex.Common.Properties;
namespace ZenmeMex.Common
{
    public partial class ucWizardMenuItem : BaseXtraUserControl
    {
        #region Member Variables
        #region Controls
        public System.Windows.Forms.Label imgWizardItemStatus;
        public System.Windows.Forms.LinkLabel lblMenuItemDisplayName;
        #endregion Controls
        #region Forms
        #endregion Forms
        #region Other
        private BaseTableLayoutPanel baseTableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl pnlForParentAutoSize;
        private System.ComponentModel.Container components;
        #endregion Other
        #endregion Member Variables

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.imgWizardItemStatus = new System.Windows.Forms.Label();
            this.lblMenuItemDisplayName = new System.Windows.Forms.LinkLabel();
            this.baseTableLayoutPanel1 = new BaseTableLayoutPanel();
            this.pnlForParentAutoSize = new DevExpress.XtraEditors.PanelControl();
            this.baseTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlForParentAutoSize)).BeginInit();
            this.SuspendLayout();
            // 
            // imgWizardItemStatus
            // 
            this.imgWizardItemStatus.BackColor = System.Drawing.Color.LightGray;
            this.imgWizardItemStatus.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.imgWizardItemStatus.Location = new System.Drawing.Point(3, 0);
            this.imgWizardItemStatus.Name = "imgWizardItemStatus";
            this.imgWizardItemStatus.Size = new System.Drawing.Size(18, 18);
            this.imgWizardItemStatus.TabIndex = 0;
            this.imgWizardItemStatus.Click += new System.EventHandler(this.imgWizardItemStatus_Click);
            this.imgWizardItemStatus.MouseLeave += new System.EventHandler(this.imgWizardItemStatus_MouseLeave);
            this.imgWizardItemStatus.MouseHover += new System.EventHandler(this.imgWizardItemStatus_MouseHover);
            this.imgWizardItemStatus.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.lbl_PreviewKeyDown);
            // 
            // lblMenuItemDisplayName
            // 
            this.lblMenuItemDisplayName.ActiveLinkColor = System.Drawing.Color.Black;
            this.lblMenuItemDisplayName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMenuItemDisplayName.AutoSize = true;
            this.lblMenuItemDisplayName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMenuItemDisplayName.LinkColor = System.Drawing.Color.Black;
            this.lblMenuItemDisplayName.Location = new System.Drawing.Point(27, 0);
            this.lblMenuItemDisplayName.Name = "lblMenuItemDisplayName";
            this.lblMenuItemDisplayName.Size = new System.Drawing.Size(20, 16);
            this.lblMenuItemDisplayName.TabIndex = 1;
            this.lblMenuItemDisplayName.Click += new System.EventHandler(this.lblMenuItemDisplayName_Click);
            this.lblMenuItemDisplayName.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.lbl_PreviewKeyDown);
            // 
            // baseTableLayoutPanel1
            // 
            this.baseTableLayoutPanel1.AutoSize = true;
            this.baseTableLayoutPanel1.ColumnCount = 2;
            this.baseTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.baseTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.baseTableLayoutPanel1.Controls.Add(this.lblMenuItemDisplayName, 1, 0);
            this.baseTableLayoutPanel1.Controls.Add(this.imgWizardItemStatus, 0, 0);
            this.baseTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.baseTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.baseTableLayoutPanel1.Name = "baseTableLayoutPanel1";
            this.baseTableLayoutPanel1.RowCount = 1;
            this.baseTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.baseTableLayoutPanel1.Size = new System.Drawing.Size(50, 18);
            this.baseTableLayoutPanel1.TabIndex = 2;
            // 
            // pnlForParentAutoSize
            // 
            this.pnlForParentAutoSize.AutoSize = true;
            this.pnlForParentAutoSize.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlForParentAutoSize.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlForParentAutoSize.Location = new System.Drawing.Point(0, 18);
            this.pnlForParentAutoSize.Name = "pnlForParentAutoSize";
            this.pnlForParentAutoSize.Size = new System.Drawing.Size(50, 0);
            this.pnlForParentAutoSize.TabIndex = 3;
            // 
            // ucWizardMenuItem
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Times New Roman", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImage = Properties.Resources.Transparent_Image;            
            this.Controls.Add(this.pnlForParentAutoSize);
            this.Controls.Add(this.baseTableLayoutPanel1);
            this.MinimumSize = new System.Drawing.Size(50, 0);
            this.Name = "ucWizardMenuItem";
            this.Size = new System.Drawing.Size(50, 18);
            this.baseTableLayoutPanel1.ResumeLayout(false);
            this.baseTableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlForParentAutoSize)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
