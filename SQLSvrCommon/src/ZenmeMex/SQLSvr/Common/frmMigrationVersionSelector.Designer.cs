namespace ZenmeMex.SQLSvr.Common
{
    partial class frmMigrationVersionSelector
    {
        private System.ComponentModel.IContainer components;
        public DevExpress.XtraEditors.MarqueeProgressBarControl bar;
        private DevExpress.XtraEditors.LabelControl lblTitle;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        public DevExpress.XtraEditors.LabelControl lblMainProgress;
        public DevExpress.XtraEditors.LabelControl lblFrom;
        public DevExpress.XtraEditors.LabelControl lblTo;
        public DevExpress.XtraEditors.LabelControl lblToPath;
        public DevExpress.XtraEditors.LabelControl lblFromPath;
        private DevExpress.XtraEditors.PanelControl panProgress;
        private DevExpress.XtraEditors.PanelControl panSelect;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.GroupControl grpMigration;
        private DevExpress.XtraEditors.CheckEdit radNotCopyFile;
        private DevExpress.XtraEditors.CheckEdit radCopyFile;
        private DevExpress.XtraEditors.LabelControl labFolder;
        private DevExpress.XtraEditors.LabelControl labFolderPath;
        private DevExpress.XtraEditors.ListBoxControl lbInstalledProduct;
        private DevExpress.XtraEditors.LabelControl labDefault;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panSelectMigrateType;
        private DevExpress.XtraEditors.GroupControl grpSelectMigrateType;
        private DevExpress.XtraEditors.CheckEdit chkUIA;
        private DevExpress.XtraEditors.CheckEdit chkSQLLab;
        private DevExpress.XtraEditors.CheckEdit chkScanner;
        private DevExpress.XtraEditors.CheckEdit chkFiles;
        private DevExpress.XtraEditors.LabelControl lblIntroduction;
        private DevExpress.XtraEditors.CheckEdit chkSettings;
        private DevExpress.XtraEditors.PanelControl pnlSelectMigrateType;
        private DevExpress.XtraEditors.SimpleButton btnBack;
        private DevExpress.XtraEditors.SimpleButton btnConfirmMigrate;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraEditors.CheckEdit chkFindSQL;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMigrationVersionSelector));
            this.bar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.lblTitle = new DevExpress.XtraEditors.LabelControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.lblMainProgress = new DevExpress.XtraEditors.LabelControl();
            this.lblFrom = new DevExpress.XtraEditors.LabelControl();
            this.lblTo = new DevExpress.XtraEditors.LabelControl();
            this.lblToPath = new DevExpress.XtraEditors.LabelControl();
            this.lblFromPath = new DevExpress.XtraEditors.LabelControl();
            this.panProgress = new DevExpress.XtraEditors.PanelControl();
            this.panSelect = new DevExpress.XtraEditors.PanelControl();
            this.grpMigration = new DevExpress.XtraEditors.GroupControl();
            this.radNotCopyFile = new DevExpress.XtraEditors.CheckEdit();
            this.radCopyFile = new DevExpress.XtraEditors.CheckEdit();
            this.labFolder = new DevExpress.XtraEditors.LabelControl();
            this.labFolderPath = new DevExpress.XtraEditors.LabelControl();
            this.lbInstalledProduct = new DevExpress.XtraEditors.ListBoxControl();
            this.labDefault = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.panSelectMigrateType = new DevExpress.XtraEditors.PanelControl();
            this.grpSelectMigrateType = new DevExpress.XtraEditors.GroupControl();
            this.chkFindSQL = new DevExpress.XtraEditors.CheckEdit();
            this.chkUIA = new DevExpress.XtraEditors.CheckEdit();
            this.chkSQLLab = new DevExpress.XtraEditors.CheckEdit();
            this.chkScanner = new DevExpress.XtraEditors.CheckEdit();
            this.chkFiles = new DevExpress.XtraEditors.CheckEdit();
            this.lblIntroduction = new DevExpress.XtraEditors.LabelControl();
            this.chkSettings = new DevExpress.XtraEditors.CheckEdit();
            this.pnlSelectMigrateType = new DevExpress.XtraEditors.PanelControl();
            this.btnBack = new DevExpress.XtraEditors.SimpleButton();
            this.btnConfirmMigrate = new DevExpress.XtraEditors.SimpleButton();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel();
            ((System.ComponentModel.ISupportInitialize)(this.bar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panProgress)).BeginInit();
            this.panProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSelect)).BeginInit();
            this.panSelect.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMigration)).BeginInit();
            this.grpMigration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radNotCopyFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCopyFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbInstalledProduct)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSelectMigrateType)).BeginInit();
            this.panSelectMigrateType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectMigrateType)).BeginInit();
            this.grpSelectMigrateType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFindSQL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUIA.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLLab.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScanner.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSettings.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSelectMigrateType)).BeginInit();
            this.pnlSelectMigrateType.SuspendLayout();
            this.SuspendLayout();
            // 
            // bar
            // 
            this.bar.EditValue = "";
            this.bar.Location = new System.Drawing.Point(12, 318);
            this.bar.Name = "bar";
            this.bar.Properties.ShowTitle = true;
            this.bar.Size = new System.Drawing.Size(564, 16);
            this.bar.TabIndex = 10;
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(152, 15);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(274, 23);
            this.lblTitle.TabIndex = 11;
            this.lblTitle.Text = "User Files and Settings Migration";
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = rcRegistryMigration.qso_QSOSSMigration;
            this.pictureEdit1.Location = new System.Drawing.Point(12, 15);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Size = new System.Drawing.Size(129, 127);
            this.pictureEdit1.TabIndex = 12;
            // 
            // lblMainProgress
            // 
            this.lblMainProgress.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMainProgress.Location = new System.Drawing.Point(152, 46);
            this.lblMainProgress.Name = "lblMainProgress";
            this.lblMainProgress.Size = new System.Drawing.Size(50, 16);
            this.lblMainProgress.TabIndex = 13;
            this.lblMainProgress.Text = "Progress";
            // 
            // lblFrom
            // 
            this.lblFrom.Location = new System.Drawing.Point(152, 68);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(28, 13);
            this.lblFrom.TabIndex = 14;
            this.lblFrom.Text = "From:";
            // 
            // lblTo
            // 
            this.lblTo.Location = new System.Drawing.Point(152, 193);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(16, 13);
            this.lblTo.TabIndex = 15;
            this.lblTo.Text = "To:";
            // 
            // lblToPath
            // 
            this.lblToPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblToPath.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblToPath.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblToPath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblToPath.Location = new System.Drawing.Point(168, 212);
            this.lblToPath.Name = "lblToPath";
            this.lblToPath.Size = new System.Drawing.Size(408, 95);
            this.lblToPath.TabIndex = 17;
            // 
            // lblFromPath
            // 
            this.lblFromPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFromPath.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblFromPath.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblFromPath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblFromPath.Location = new System.Drawing.Point(168, 82);
            this.lblFromPath.Name = "lblFromPath";
            this.lblFromPath.Size = new System.Drawing.Size(408, 105);
            this.lblFromPath.TabIndex = 18;
            // 
            // panProgress
            // 
            this.panProgress.Controls.Add(this.lblFromPath);
            this.panProgress.Controls.Add(this.lblToPath);
            this.panProgress.Controls.Add(this.lblTo);
            this.panProgress.Controls.Add(this.lblFrom);
            this.panProgress.Controls.Add(this.lblMainProgress);
            this.panProgress.Controls.Add(this.pictureEdit1);
            this.panProgress.Controls.Add(this.lblTitle);
            this.panProgress.Controls.Add(this.bar);
            this.panProgress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panProgress.Location = new System.Drawing.Point(8, 8);
            this.panProgress.Name = "panProgress";
            this.panProgress.Size = new System.Drawing.Size(586, 344);
            this.panProgress.TabIndex = 12;
            // 
            // panSelect
            // 
            this.panSelect.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panSelect.Controls.Add(this.grpMigration);
            this.panSelect.Controls.Add(this.panelControl1);
            this.panSelect.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panSelect.Location = new System.Drawing.Point(8, 8);
            this.panSelect.Name = "panSelect";
            this.panSelect.Size = new System.Drawing.Size(586, 344);
            this.panSelect.TabIndex = 13;
            // 
            // grpMigration
            // 
            this.grpMigration.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpMigration.Appearance.Options.UseFont = true;
            this.grpMigration.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpMigration.AppearanceCaption.Options.UseFont = true;
            this.grpMigration.Controls.Add(this.radNotCopyFile);
            this.grpMigration.Controls.Add(this.radCopyFile);
            this.grpMigration.Controls.Add(this.labFolder);
            this.grpMigration.Controls.Add(this.labFolderPath);
            this.grpMigration.Controls.Add(this.lbInstalledProduct);
            this.grpMigration.Controls.Add(this.labDefault);
            this.grpMigration.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpMigration.Location = new System.Drawing.Point(0, 0);
            this.grpMigration.LookAndFeel.SkinName = "Caramel";
            this.grpMigration.LookAndFeel.UseDefaultLookAndFeel = false;
            this.grpMigration.Name = "grpMigration";
            this.grpMigration.Size = new System.Drawing.Size(586, 313);
            this.grpMigration.TabIndex = 0;
            this.grpMigration.Text = "Copy User Files and Settings";
            // 
            // radNotCopyFile
            // 
            this.radNotCopyFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.radNotCopyFile.Location = new System.Drawing.Point(17, 268);
            this.radNotCopyFile.Name = "radNotCopyFile";
            this.radNotCopyFile.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radNotCopyFile.Properties.Appearance.Options.UseFont = true;
            this.radNotCopyFile.Properties.Caption = "&Do not copy my user files and settings";
            this.radNotCopyFile.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radNotCopyFile.Properties.LookAndFeel.SkinName = "Caramel";
            this.radNotCopyFile.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.radNotCopyFile.Properties.RadioGroupIndex = 0;
            this.radNotCopyFile.Size = new System.Drawing.Size(551, 19);
            this.radNotCopyFile.TabIndex = 6;
            this.radNotCopyFile.TabStop = false;
            this.radNotCopyFile.CheckedChanged += new System.EventHandler(this.radNotCopyFile_CheckedChanged);
            // 
            // radCopyFile
            // 
            this.radCopyFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.radCopyFile.EditValue = true;
            this.radCopyFile.Location = new System.Drawing.Point(17, 33);
            this.radCopyFile.Name = "radCopyFile";
            this.radCopyFile.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radCopyFile.Properties.Appearance.Options.UseFont = true;
            this.radCopyFile.Properties.Caption = "&Copy previous user files and settings";
            this.radCopyFile.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radCopyFile.Properties.LookAndFeel.SkinName = "Caramel";
            this.radCopyFile.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.radCopyFile.Properties.RadioGroupIndex = 0;
            this.radCopyFile.Size = new System.Drawing.Size(551, 19);
            this.radCopyFile.TabIndex = 1;
            this.radCopyFile.CheckedChanged += new System.EventHandler(this.checkEdit1_CheckedChanged);
            // 
            // labFolder
            // 
            this.labFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labFolder.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labFolder.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labFolder.Location = new System.Drawing.Point(38, 193);
            this.labFolder.LookAndFeel.SkinName = "Caramel";
            this.labFolder.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labFolder.Name = "labFolder";
            this.labFolder.Size = new System.Drawing.Size(78, 13);
            this.labFolder.TabIndex = 4;
            this.labFolder.Text = "Installed Folder:";
            // 
            // labFolderPath
            // 
            this.labFolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labFolderPath.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labFolderPath.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labFolderPath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labFolderPath.Location = new System.Drawing.Point(38, 209);
            this.labFolderPath.LookAndFeel.SkinName = "Caramel";
            this.labFolderPath.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labFolderPath.Name = "labFolderPath";
            this.labFolderPath.Size = new System.Drawing.Size(530, 39);
            this.labFolderPath.TabIndex = 5;
            // 
            // lbInstalledProduct
            // 
            this.lbInstalledProduct.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lbInstalledProduct.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInstalledProduct.Appearance.Options.UseFont = true;
            this.lbInstalledProduct.Location = new System.Drawing.Point(38, 115);
            this.lbInstalledProduct.LookAndFeel.SkinName = "Caramel";
            this.lbInstalledProduct.LookAndFeel.UseDefaultLookAndFeel = false;
            this.lbInstalledProduct.Name = "lbInstalledProduct";
            this.lbInstalledProduct.Size = new System.Drawing.Size(530, 72);
            this.lbInstalledProduct.TabIndex = 3;
            this.lbInstalledProduct.SelectedIndexChanged += new System.EventHandler(this.lbInstalledProduct_SelectedIndexChanged);
            // 
            // labDefault
            // 
            this.labDefault.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labDefault.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labDefault.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labDefault.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labDefault.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labDefault.Location = new System.Drawing.Point(38, 58);
            this.labDefault.LookAndFeel.SkinName = "Caramel";
            this.labDefault.LookAndFeel.UseDefaultLookAndFeel = false;
            this.labDefault.Name = "labDefault";
            this.labDefault.Size = new System.Drawing.Size(530, 53);
            this.labDefault.TabIndex = 2;
            this.labDefault.Text = resources.GetString("labDefault.Text");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.btnOk);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 313);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(586, 31);
            this.panelControl1.TabIndex = 10;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.Appearance.Options.UseFont = true;
            this.btnOk.Location = new System.Drawing.Point(508, 4);
            this.btnOk.LookAndFeel.SkinName = "Caramel";
            this.btnOk.LookAndFeel.UseDefaultLookAndFeel = false;
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 9;
            this.btnOk.Text = "&Next";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panSelectMigrateType
            // 
            this.panSelectMigrateType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panSelectMigrateType.Controls.Add(this.grpSelectMigrateType);
            this.panSelectMigrateType.Controls.Add(this.pnlSelectMigrateType);
            this.panSelectMigrateType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panSelectMigrateType.Location = new System.Drawing.Point(8, 8);
            this.panSelectMigrateType.Name = "panSelectMigrateType";
            this.panSelectMigrateType.Size = new System.Drawing.Size(586, 344);
            this.panSelectMigrateType.TabIndex = 14;
            // 
            // grpSelectMigrateType
            // 
            this.grpSelectMigrateType.Controls.Add(this.chkFindSQL);
            this.grpSelectMigrateType.Controls.Add(this.chkUIA);
            this.grpSelectMigrateType.Controls.Add(this.chkSQLLab);
            this.grpSelectMigrateType.Controls.Add(this.chkScanner);
            this.grpSelectMigrateType.Controls.Add(this.chkFiles);
            this.grpSelectMigrateType.Controls.Add(this.lblIntroduction);
            this.grpSelectMigrateType.Controls.Add(this.chkSettings);
            this.grpSelectMigrateType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpSelectMigrateType.Location = new System.Drawing.Point(0, 0);
            this.grpSelectMigrateType.Name = "grpSelectMigrateType";
            this.grpSelectMigrateType.Size = new System.Drawing.Size(586, 313);
            this.grpSelectMigrateType.TabIndex = 0;
            this.grpSelectMigrateType.Text = "Select User Files and Settings for Migration";
            // 
            // chkFindSQL
            // 
            this.chkFindSQL.Location = new System.Drawing.Point(61, 193);
            this.chkFindSQL.Name = "chkFindSQL";
            this.chkFindSQL.Properties.Caption = "&Find SQL";
            this.chkFindSQL.Size = new System.Drawing.Size(141, 19);
            this.chkFindSQL.TabIndex = 35;
            this.chkFindSQL.CheckedChanged += new System.EventHandler(this.chkFindSQL_CheckedChanged);
            // 
            // chkUIA
            // 
            this.chkUIA.Enabled = false;
            this.chkUIA.Location = new System.Drawing.Point(61, 142);
            this.chkUIA.Name = "chkUIA";
            this.chkUIA.Properties.Caption = "Optimize &Indexes";
            this.chkUIA.Size = new System.Drawing.Size(179, 19);
            this.chkUIA.TabIndex = 34;
            this.chkUIA.CheckedChanged += new System.EventHandler(this.chkUIA_CheckedChanged);
            // 
            // chkSQLLab
            // 
            this.chkSQLLab.Enabled = false;
            this.chkSQLLab.Location = new System.Drawing.Point(61, 117);
            this.chkSQLLab.Name = "chkSQLLab";
            this.chkSQLLab.Properties.Caption = "&Optimize SQL";
            this.chkSQLLab.Size = new System.Drawing.Size(179, 19);
            this.chkSQLLab.TabIndex = 31;
            this.chkSQLLab.CheckedChanged += new System.EventHandler(this.chkSQLLab_CheckedChanged);
            // 
            // chkScanner
            // 
            this.chkScanner.Enabled = false;
            this.chkScanner.Location = new System.Drawing.Point(61, 167);
            this.chkScanner.Name = "chkScanner";
            this.chkScanner.Properties.Caption = "&Scan SQL";
            this.chkScanner.Size = new System.Drawing.Size(208, 19);
            this.chkScanner.TabIndex = 29;
            this.chkScanner.CheckedChanged += new System.EventHandler(this.chkScanner_CheckedChanged);
            // 
            // chkFiles
            // 
            this.chkFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chkFiles.Location = new System.Drawing.Point(36, 89);
            this.chkFiles.Name = "chkFiles";
            this.chkFiles.Properties.Caption = "&User files used in the following modules:";
            this.chkFiles.Size = new System.Drawing.Size(532, 19);
            this.chkFiles.TabIndex = 8;
            this.chkFiles.TabStop = false;
            this.chkFiles.CheckedChanged += new System.EventHandler(this.chkFiles_CheckedChanged);
            // 
            // lblIntroduction
            // 
            this.lblIntroduction.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblIntroduction.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.lblIntroduction.Location = new System.Drawing.Point(12, 25);
            this.lblIntroduction.Name = "lblIntroduction";
            this.lblIntroduction.Size = new System.Drawing.Size(417, 13);
            this.lblIntroduction.TabIndex = 7;
            this.lblIntroduction.Text = "Select the user files and settings that you would like to migrate from $VERSION_NAME:";
            // 
            // chkSettings
            // 
            this.chkSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.chkSettings.Location = new System.Drawing.Point(36, 55);
            this.chkSettings.Name = "chkSettings";
            this.chkSettings.Properties.Caption = "&All settings in Options and layout files";
            this.chkSettings.Size = new System.Drawing.Size(532, 19);
            this.chkSettings.TabIndex = 1;
            this.chkSettings.TabStop = false;
            this.chkSettings.CheckedChanged += new System.EventHandler(this.chkSettings_CheckedChanged);
            // 
            // pnlSelectMigrateType
            // 
            this.pnlSelectMigrateType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSelectMigrateType.Controls.Add(this.btnBack);
            this.pnlSelectMigrateType.Controls.Add(this.btnConfirmMigrate);
            this.pnlSelectMigrateType.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlSelectMigrateType.Location = new System.Drawing.Point(0, 313);
            this.pnlSelectMigrateType.Name = "pnlSelectMigrateType";
            this.pnlSelectMigrateType.Size = new System.Drawing.Size(586, 31);
            this.pnlSelectMigrateType.TabIndex = 10;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Location = new System.Drawing.Point(427, 5);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(75, 23);
            this.btnBack.TabIndex = 10;
            this.btnBack.Text = "< &Back";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // btnConfirmMigrate
            // 
            this.btnConfirmMigrate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfirmMigrate.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnConfirmMigrate.Location = new System.Drawing.Point(508, 4);
            this.btnConfirmMigrate.Name = "btnConfirmMigrate";
            this.btnConfirmMigrate.Size = new System.Drawing.Size(75, 23);
            this.btnConfirmMigrate.TabIndex = 9;
            this.btnConfirmMigrate.Text = "OK";
            this.btnConfirmMigrate.Click += new System.EventHandler(this.btnConfirmMigrate_Click);
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "Seven Classic";
            // 
            // frmMigrationVersionSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 360);
            this.ControlBox = false;
            this.Controls.Add(this.panSelectMigrateType);
            this.Controls.Add(this.panSelect);
            this.Controls.Add(this.panProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMigrationVersionSelector";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SQL Optimizer for SQL Server Migration";
            ((System.ComponentModel.ISupportInitialize)(this.bar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panProgress)).EndInit();
            this.panProgress.ResumeLayout(false);
            this.panProgress.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panSelect)).EndInit();
            this.panSelect.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpMigration)).EndInit();
            this.grpMigration.ResumeLayout(false);
            this.grpMigration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radNotCopyFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radCopyFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbInstalledProduct)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panSelectMigrateType)).EndInit();
            this.panSelectMigrateType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectMigrateType)).EndInit();
            this.grpSelectMigrateType.ResumeLayout(false);
            this.grpSelectMigrateType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkFindSQL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUIA.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSQLLab.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkScanner.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSettings.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSelectMigrateType)).EndInit();
            this.pnlSelectMigrateType.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
