namespace ZenmeMex.SQLSvr.Common
{
    partial class ucAddJobWizardSourceCodeCtrl
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucAddJobWizardSourceCodeCtrl));
            this.radSourceCodeType = new DevExpress.XtraEditors.RadioGroup();
            this.grdSelectedSourceCodeFiles = new DevExpress.XtraGrid.GridControl();
            this.SourceCodeFileDataSet = new System.Data.DataSet();
            this.tblSourceCodeFile = new System.Data.DataTable();
            this.FileName = new System.Data.DataColumn();
            this.FileType = new System.Data.DataColumn();
            this.Type = new System.Data.DataColumn();
            this.tblParsingUser = new System.Data.DataTable();
            this.ParsingUser = new System.Data.DataColumn();
            this.tblParsingDatabse = new System.Data.DataTable();
            this.ParsingDatabase = new System.Data.DataColumn();
            this.tblSourceCodeFolder = new System.Data.DataTable();
            this.FolderType = new System.Data.DataColumn();
            this.FolderName = new System.Data.DataColumn();
            this.FolderFileType = new System.Data.DataColumn();
            this.ChkSubDir = new System.Data.DataColumn();
            this.grdViewSelectedSourceCodeFiles = new ZenmeMex.Common.DevExpressGridView();
            this.colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFileType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnRemoveFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddFile = new DevExpress.XtraEditors.SimpleButton();
            this.OpenSourceCodeFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SourceCodeImageList = new System.Windows.Forms.ImageList(this.components);
            this.grdSelectedSourceCodeFolders = new DevExpress.XtraGrid.GridControl();
            this.grdViewSelectedSourceCodeFolders = new ZenmeMex.Common.DevExpressGridView();
            this.grdcolType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.grdcolFolderName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolFolderFileType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grdcolChkSubDir = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit_ChkSubDir = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.btnAddFolder = new DevExpress.XtraEditors.SimpleButton();
            this.btnRemoveFolder = new DevExpress.XtraEditors.SimpleButton();
            this.lblAddFile = new DevExpress.XtraEditors.LabelControl();
            this.lblAddFolder = new DevExpress.XtraEditors.LabelControl();
            this.OpenSourceCodeFolderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.grpScanConn = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.ucDBSchemaList1 = new ZenmeMex.SQLSvr.Common.ucDBSchemaList();
            this.lblSelectCaptured = new DevExpress.XtraEditors.LabelControl();
            this.tlpScanConn = new System.Windows.Forms.TableLayoutPanel();
            this.lblConnection = new DevExpress.XtraEditors.LabelControl();
            this.ucChooseConnection = new ZenmeMex.SQLSvr.Common.ucChooseConnection();
            this.pnlSourceCodeJob = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.grpSourceCodeType2 = new DevExpress.XtraEditors.GroupControl();
            this.pnlBody = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.radSourceCodeType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedSourceCodeFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceCodeFileDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSourceCodeFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblParsingUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblParsingDatabse)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSourceCodeFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewSelectedSourceCodeFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedSourceCodeFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewSelectedSourceCodeFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_ChkSubDir)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScanConn)).BeginInit();
            this.grpScanConn.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tlpScanConn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceCodeJob)).BeginInit();
            this.pnlSourceCodeJob.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSourceCodeType2)).BeginInit();
            this.grpSourceCodeType2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBody)).BeginInit();
            this.pnlBody.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // radSourceCodeType
            // 
            resources.ApplyResources(this.radSourceCodeType, "radSourceCodeType");
            this.radSourceCodeType.Name = "radSourceCodeType";
            this.radSourceCodeType.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("radSourceCodeType.Properties.Appearance.BackColor")));
            this.radSourceCodeType.Properties.Appearance.Options.UseBackColor = true;
            this.radSourceCodeType.Properties.Appearance.Options.UseFont = true;
            this.radSourceCodeType.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radSourceCodeType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radSourceCodeType.Properties.Items"), resources.GetString("radSourceCodeType.Properties.Items1")),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(resources.GetString("radSourceCodeType.Properties.Items2"), resources.GetString("radSourceCodeType.Properties.Items3"))});
            // 
            // grdSelectedSourceCodeFiles
            // 
            resources.ApplyResources(this.grdSelectedSourceCodeFiles, "grdSelectedSourceCodeFiles");
            this.grdSelectedSourceCodeFiles.DataSource = this.SourceCodeFileDataSet;
            this.grdSelectedSourceCodeFiles.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.grdSelectedSourceCodeFiles.MainView = this.grdViewSelectedSourceCodeFiles;
            this.grdSelectedSourceCodeFiles.Name = "grdSelectedSourceCodeFiles";
            this.grdSelectedSourceCodeFiles.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit1});
            this.grdSelectedSourceCodeFiles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewSelectedSourceCodeFiles});
            // 
            // SourceCodeFileDataSet
            // 
            this.SourceCodeFileDataSet.DataSetName = "SourceCodeFileDataSet";
            this.SourceCodeFileDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.tblSourceCodeFile,
            this.tblParsingUser,
            this.tblParsingDatabse,
            this.tblSourceCodeFolder});
            // 
            // tblSourceCodeFile
            // 
            this.tblSourceCodeFile.Columns.AddRange(new System.Data.DataColumn[] {
            this.FileName,
            this.FileType,
            this.Type});
            this.tblSourceCodeFile.TableName = "tblSourceCodeFile";
            // 
            // FileName
            // 
            this.FileName.Caption = "File Name";
            this.FileName.ColumnName = C_FileName;
            this.FileName.ReadOnly = true;
            // 
            // FileType
            // 
            this.FileType.Caption = "File Type";
            this.FileType.ColumnName = C_FileType;
            this.FileType.ReadOnly = true;
            // 
            // Type
            // 
            this.Type.ColumnName = C_Type;
            this.Type.DataType = typeof(object);
            this.Type.ReadOnly = true;
            // 
            // tblParsingUser
            // 
            this.tblParsingUser.Columns.AddRange(new System.Data.DataColumn[] {
            this.ParsingUser});
            this.tblParsingUser.TableName = "tblParsingUser";
            // 
            // ParsingUser
            // 
            this.ParsingUser.ColumnName = "ParsingUser";
            this.ParsingUser.ReadOnly = true;
            // 
            // tblParsingDatabse
            // 
            this.tblParsingDatabse.Columns.AddRange(new System.Data.DataColumn[] {
            this.ParsingDatabase});
            this.tblParsingDatabse.TableName = "tblParsingDatabse";
            // 
            // ParsingDatabase
            // 
            this.ParsingDatabase.ColumnName = "ParsingDatabase";
            // 
            // tblSourceCodeFolder
            // 
            this.tblSourceCodeFolder.Columns.AddRange(new System.Data.DataColumn[] {
            this.FolderType,
            this.FolderName,
            this.FolderFileType,
            this.ChkSubDir});
            this.tblSourceCodeFolder.TableName = "tblSourceCodeFolder";
            // 
            // FolderType
            // 
            this.FolderType.Caption = C_Type;
            this.FolderType.ColumnName = C_Type;
            this.FolderType.DataType = typeof(object);
            // 
            // FolderName
            // 
            this.FolderName.ColumnName = C_FolderName;
            // 
            // FolderFileType
            // 
            this.FolderFileType.Caption = "File Type";
            this.FolderFileType.ColumnName = C_FolderFileType;
            // 
            // ChkSubDir
            // 
            this.ChkSubDir.Caption = C_ChkSubDir;
            this.ChkSubDir.ColumnName = C_ChkSubDir;
            this.ChkSubDir.DataType = typeof(bool);
            this.ChkSubDir.DefaultValue = true;
            // 
            // grdViewSelectedSourceCodeFiles
            // 
            this.grdViewSelectedSourceCodeFiles.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grdViewSelectedSourceCodeFiles.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colType,
            this.colFileName,
            this.colFileType});
            this.grdViewSelectedSourceCodeFiles.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.grdViewSelectedSourceCodeFiles.GridControl = this.grdSelectedSourceCodeFiles;
            resources.ApplyResources(this.grdViewSelectedSourceCodeFiles, "grdViewSelectedSourceCodeFiles");
            this.grdViewSelectedSourceCodeFiles.Name = "grdViewSelectedSourceCodeFiles";
            this.grdViewSelectedSourceCodeFiles.OptionsCustomization.AllowFilter = false;
            this.grdViewSelectedSourceCodeFiles.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grdViewSelectedSourceCodeFiles.OptionsView.ShowGroupPanel = false;
            this.grdViewSelectedSourceCodeFiles.OptionsView.ShowHorzLines = false;
            this.grdViewSelectedSourceCodeFiles.OptionsView.ShowIndicator = false;
            this.grdViewSelectedSourceCodeFiles.OptionsView.ShowVertLines = false;
            // 
            // colType
            // 
            this.colType.AppearanceCell.Options.UseFont = true;
            this.colType.FieldName = C_Type;
            this.colType.ColumnEdit = this.repositoryItemPictureEdit1;
            this.colType.Name = "colType";
            this.colType.OptionsColumn.AllowEdit = false;
            this.colType.OptionsColumn.AllowSize = false;
            this.colType.OptionsColumn.FixedWidth = true;
            this.colType.OptionsColumn.ReadOnly = true;
            this.colType.OptionsColumn.ShowCaption = false;
            resources.ApplyResources(this.colType, "colType");
            // 
            // repositoryItemPictureEdit1
            // 
            this.repositoryItemPictureEdit1.Appearance.Options.UseFont = true;
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.Image;
            this.repositoryItemPictureEdit1.ReadOnly = true;
            // 
            // colFileName
            // 
            this.colFileName.AppearanceCell.Options.UseFont = true;
            this.colFileName.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colFileName.FieldName = C_FileName;
            this.colFileName.Name = "colFileName";
            this.colFileName.OptionsColumn.AllowEdit = false;
            this.colFileName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colFileName.OptionsColumn.AllowIncrementalSearch = false;
            this.colFileName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.colFileName.OptionsColumn.AllowMove = false;
            this.colFileName.OptionsColumn.ReadOnly = true;
            this.colFileName.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colFileName, "colFileName");
            // 
            // colFileType
            // 
            this.colFileType.AppearanceCell.Options.UseFont = true;
            this.colFileType.FieldName = C_FileType;
            this.colFileType.Name = "colFileType";
            this.colFileType.OptionsColumn.AllowEdit = false;
            this.colFileType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colFileType.OptionsColumn.AllowIncrementalSearch = false;
            this.colFileType.OptionsColumn.AllowMove = false;
            this.colFileType.OptionsColumn.AllowSize = false;
            this.colFileType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colFileType.OptionsColumn.ReadOnly = true;
            this.colFileType.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.colFileType, "colFileType");
            // 
            // btnRemoveFile
            // 
            resources.ApplyResources(this.btnRemoveFile, "btnRemoveFile");
            this.btnRemoveFile.Appearance.Options.UseFont = true;
            this.btnRemoveFile.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnRemoveFile.Name = "btnRemoveFile";
            this.btnRemoveFile.Click += new System.EventHandler(this.btnRemoveFile_Click);
            // 
            // btnAddFile
            // 
            resources.ApplyResources(this.btnAddFile, "btnAddFile");
            this.btnAddFile.Appearance.Options.UseFont = true;
            this.btnAddFile.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnAddFile.Name = "btnAddFile";
            this.btnAddFile.Click += new System.EventHandler(this.btnAddFile_Click);
            // 
            // OpenSourceCodeFileDialog
            // 
            this.OpenSourceCodeFileDialog.FilterIndex = -1;
            this.OpenSourceCodeFileDialog.Multiselect = true;
            resources.ApplyResources(this.OpenSourceCodeFileDialog, "OpenSourceCodeFileDialog");
            // 
            // SourceCodeImageList
            // 
            this.SourceCodeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SourceCodeImageList.ImageStream")));
            this.SourceCodeImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.SourceCodeImageList.Images.SetKeyName(0, "qso_scanning-file.png");
            this.SourceCodeImageList.Images.SetKeyName(1, "qso_scanning-file.png");
            this.SourceCodeImageList.Images.SetKeyName(2, "qso_scanning-file.png");
            // 
            // grdSelectedSourceCodeFolders
            // 
            resources.ApplyResources(this.grdSelectedSourceCodeFolders, "grdSelectedSourceCodeFolders");
            this.grdSelectedSourceCodeFolders.DataSource = this.SourceCodeFileDataSet;
            this.grdSelectedSourceCodeFolders.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.grdSelectedSourceCodeFolders.MainView = this.grdViewSelectedSourceCodeFolders;
            this.grdSelectedSourceCodeFolders.Name = "grdSelectedSourceCodeFolders";
            this.grdSelectedSourceCodeFolders.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemPictureEdit2,
            this.repositoryItemCheckEdit_ChkSubDir});
            this.grdSelectedSourceCodeFolders.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdViewSelectedSourceCodeFolders});
            // 
            // grdViewSelectedSourceCodeFolders
            // 
            this.grdViewSelectedSourceCodeFolders.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.grdViewSelectedSourceCodeFolders.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.grdcolType,
            this.grdcolFolderName,
            this.grdcolFolderFileType,
            this.grdcolChkSubDir});
            this.grdViewSelectedSourceCodeFolders.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.grdViewSelectedSourceCodeFolders.GridControl = this.grdSelectedSourceCodeFolders;
            this.grdViewSelectedSourceCodeFolders.Name = "grdViewSelectedSourceCodeFolders";
            this.grdViewSelectedSourceCodeFolders.OptionsCustomization.AllowFilter = false;
            this.grdViewSelectedSourceCodeFolders.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grdViewSelectedSourceCodeFolders.OptionsView.ColumnAutoWidth = false;
            this.grdViewSelectedSourceCodeFolders.OptionsView.ShowGroupPanel = false;
            this.grdViewSelectedSourceCodeFolders.OptionsView.ShowHorzLines = false;
            this.grdViewSelectedSourceCodeFolders.OptionsView.ShowIndicator = false;
            this.grdViewSelectedSourceCodeFolders.OptionsView.ShowVertLines = false;
            // 
            // grdcolType
            // 
            this.grdcolType.AppearanceCell.Options.UseFont = true;
            resources.ApplyResources(this.grdcolType, "grdcolType");
            this.grdcolType.ColumnEdit = this.repositoryItemPictureEdit2;
            this.grdcolType.FieldName = C_Type;
            this.grdcolType.Name = "grdcolType";
            this.grdcolType.OptionsColumn.AllowEdit = false;
            this.grdcolType.OptionsColumn.AllowSize = false;
            this.grdcolType.OptionsColumn.FixedWidth = true;
            this.grdcolType.OptionsColumn.ReadOnly = true;
            this.grdcolType.OptionsColumn.ShowCaption = false;
            // 
            // repositoryItemPictureEdit2
            // 
            this.repositoryItemPictureEdit2.Appearance.Options.UseFont = true;
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            this.repositoryItemPictureEdit2.PictureStoreMode = DevExpress.XtraEditors.Controls.PictureStoreMode.Image;
            this.repositoryItemPictureEdit2.ReadOnly = true;
            // 
            // grdcolFolderName
            // 
            this.grdcolFolderName.AppearanceCell.Options.UseFont = true;
            this.grdcolFolderName.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.grdcolFolderName.FieldName = C_FolderName;
            this.grdcolFolderName.Name = "grdcolFolderName";
            this.grdcolFolderName.OptionsColumn.AllowEdit = false;
            this.grdcolFolderName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.grdcolFolderName.OptionsColumn.AllowIncrementalSearch = false;
            this.grdcolFolderName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.grdcolFolderName.OptionsColumn.AllowMove = false;
            this.grdcolFolderName.OptionsColumn.ReadOnly = true;
            this.grdcolFolderName.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.grdcolFolderName, "grdcolFolderName");
            // 
            // grdcolFolderFileType
            // 
            this.grdcolFolderFileType.AppearanceCell.Options.UseFont = true;
            this.grdcolFolderFileType.FieldName = C_FolderFileType;
            this.grdcolFolderFileType.Name = "grdcolFolderFileType";
            this.grdcolFolderFileType.OptionsColumn.AllowEdit = false;
            this.grdcolFolderFileType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.grdcolFolderFileType.OptionsColumn.AllowIncrementalSearch = false;
            this.grdcolFolderFileType.OptionsColumn.AllowMove = false;
            this.grdcolFolderFileType.OptionsColumn.AllowSize = false;
            this.grdcolFolderFileType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.grdcolFolderFileType.OptionsColumn.ReadOnly = true;
            this.grdcolFolderFileType.OptionsColumn.ShowInCustomizationForm = false;
            resources.ApplyResources(this.grdcolFolderFileType, "grdcolFolderFileType");
            // 
            // grdcolChkSubDir
            // 
            this.grdcolChkSubDir.AppearanceCell.Options.UseFont = true;
            this.grdcolChkSubDir.ColumnEdit = this.repositoryItemCheckEdit_ChkSubDir;
            this.grdcolChkSubDir.FieldName = C_ChkSubDir;
            this.grdcolChkSubDir.Name = "grdcolChkSubDir";
            resources.ApplyResources(this.grdcolChkSubDir, "grdcolChkSubDir");
            // 
            // repositoryItemCheckEdit_ChkSubDir
            // 
            this.repositoryItemCheckEdit_ChkSubDir.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.repositoryItemCheckEdit_ChkSubDir, "repositoryItemCheckEdit_ChkSubDir");
            this.repositoryItemCheckEdit_ChkSubDir.Name = "repositoryItemCheckEdit_ChkSubDir";
            // 
            // btnAddFolder
            // 
            resources.ApplyResources(this.btnAddFolder, "btnAddFolder");
            this.btnAddFolder.Appearance.Options.UseFont = true;
            this.btnAddFolder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnAddFolder.Name = "btnAddFolder";
            this.btnAddFolder.Click += new System.EventHandler(this.btnAddFolder_Click);
            // 
            // btnRemoveFolder
            // 
            resources.ApplyResources(this.btnRemoveFolder, "btnRemoveFolder");
            this.btnRemoveFolder.Appearance.Options.UseFont = true;
            this.btnRemoveFolder.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.btnRemoveFolder.Name = "btnRemoveFolder";
            this.btnRemoveFolder.Click += new System.EventHandler(this.btnRemoveFolder_Click);
            // 
            // lblAddFile
            // 
            resources.ApplyResources(this.lblAddFile, "lblAddFile");
            this.lblAddFile.Name = "lblAddFile";
            // 
            // lblAddFolder
            // 
            resources.ApplyResources(this.lblAddFolder, "lblAddFolder");
            this.lblAddFolder.Name = "lblAddFolder";
            // 
            // OpenSourceCodeFolderDialog
            // 
            resources.ApplyResources(this.OpenSourceCodeFolderDialog, "OpenSourceCodeFolderDialog");
            // 
            // grpScanConn
            // 
            this.grpScanConn.Controls.Add(this.tableLayoutPanel4);
            this.grpScanConn.Controls.Add(this.lblSelectCaptured);
            this.grpScanConn.Controls.Add(this.tlpScanConn);
            resources.ApplyResources(this.grpScanConn, "grpScanConn");
            this.grpScanConn.Name = "grpScanConn";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.ucDBSchemaList1, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // ucDBSchemaList1
            // 
            this.ucDBSchemaList1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucDBSchemaList1.Appearance.BackColor")));
            this.ucDBSchemaList1.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucDBSchemaList1.Appearance.Font")));
            this.ucDBSchemaList1.Appearance.Options.UseBackColor = true;
            this.ucDBSchemaList1.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.ucDBSchemaList1, "ucDBSchemaList1");
            this.ucDBSchemaList1.Horizontal = true;
            this.ucDBSchemaList1.Name = "ucDBSchemaList1";
            this.ucDBSchemaList1.RowSpace = 6;
            this.ucDBSchemaList1.SpaceBetweenCaptionAndEditor = 14;
            // 
            // lblSelectCaptured
            // 
            resources.ApplyResources(this.lblSelectCaptured, "lblSelectCaptured");
            this.lblSelectCaptured.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblSelectCaptured.Appearance.ForeColor")));
            this.lblSelectCaptured.Name = "lblSelectCaptured";
            // 
            // tlpScanConn
            // 
            resources.ApplyResources(this.tlpScanConn, "tlpScanConn");
            this.tlpScanConn.Controls.Add(this.lblConnection, 0, 0);
            this.tlpScanConn.Controls.Add(this.ucChooseConnection, 1, 0);
            this.tlpScanConn.Name = "tlpScanConn";
            this.tlpScanConn.SizeChanged += new System.EventHandler(this.tlpScanConn_SizeChanged);
            // 
            // lblConnection
            // 
            resources.ApplyResources(this.lblConnection, "lblConnection");
            this.lblConnection.Name = "lblConnection";
            // 
            // ucChooseConnection
            // 
            this.ucChooseConnection.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucChooseConnection.Appearance.BackColor")));
            this.ucChooseConnection.Appearance.Options.UseBackColor = true;
            this.ucChooseConnection.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.ucChooseConnection, "ucChooseConnection");
            this.ucChooseConnection.MinimumSize = new System.Drawing.Size(300, 20);
            this.ucChooseConnection.Name = "ucChooseConnection";
            this.ucChooseConnection.OnSelectedGroupChanged += new ZenmeMex.SQLSvr.Common.ucChooseConnection.SelectedGroupEventHandler(this.ucChooseConnection_OnSelectedGroupChanged);
            // 
            // pnlSourceCodeJob
            // 
            this.pnlSourceCodeJob.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSourceCodeJob.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(this.pnlSourceCodeJob, "pnlSourceCodeJob");
            this.pnlSourceCodeJob.Name = "pnlSourceCodeJob";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.grpSourceCodeType2, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.pnlBody, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.grpScanConn, 0, 2);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // grpSourceCodeType2
            // 
            this.grpSourceCodeType2.Appearance.Options.UseFont = true;
            this.grpSourceCodeType2.Controls.Add(this.radSourceCodeType);
            resources.ApplyResources(this.grpSourceCodeType2, "grpSourceCodeType2");
            this.grpSourceCodeType2.Name = "grpSourceCodeType2";
            // 
            // pnlBody
            // 
            this.pnlBody.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBody.Controls.Add(this.tableLayoutPanel1);
            this.pnlBody.Controls.Add(this.tableLayoutPanel5);
            resources.ApplyResources(this.pnlBody, "pnlBody");
            this.pnlBody.Name = "pnlBody";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.grdSelectedSourceCodeFolders, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblAddFile, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grdSelectedSourceCodeFiles, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblAddFolder, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel3, 0, 3);
            this.tableLayoutPanel5.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.btnAddFolder, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.btnRemoveFolder, 0, 1);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.btnAddFile, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnRemoveFile, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // ucAddJobWizardSourceCodeCtrl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAddJobWizardSourceCodeCtrl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlSourceCodeJob);
            this.Name = "ucAddJobWizardSourceCodeCtrl";
            this.Load += new System.EventHandler(this.ucAddJobWizardSourceCodeCtrl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.radSourceCodeType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedSourceCodeFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceCodeFileDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSourceCodeFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblParsingUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblParsingDatabse)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tblSourceCodeFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewSelectedSourceCodeFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdSelectedSourceCodeFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdViewSelectedSourceCodeFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_ChkSubDir)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScanConn)).EndInit();
            this.grpScanConn.ResumeLayout(false);
            this.grpScanConn.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tlpScanConn.ResumeLayout(false);
            this.tlpScanConn.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSourceCodeJob)).EndInit();
            this.pnlSourceCodeJob.ResumeLayout(false);
            this.pnlSourceCodeJob.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSourceCodeType2)).EndInit();
            this.grpSourceCodeType2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBody)).EndInit();
            this.pnlBody.ResumeLayout(false);
            this.pnlBody.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #region Private Field

        private DevExpress.XtraEditors.RadioGroup radSourceCodeType;
        private DevExpress.XtraGrid.GridControl grdSelectedSourceCodeFiles;
        private ZenmeMex.Common.DevExpressGridView grdViewSelectedSourceCodeFiles;
        private DevExpress.XtraGrid.Columns.GridColumn colFileName;
        private DevExpress.XtraGrid.Columns.GridColumn colFileType;
        private DevExpress.XtraEditors.SimpleButton btnRemoveFile;
        private DevExpress.XtraEditors.SimpleButton btnAddFile;
        private System.Windows.Forms.OpenFileDialog OpenSourceCodeFileDialog;
        private DevExpress.XtraGrid.Columns.GridColumn colType;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private System.Data.DataSet SourceCodeFileDataSet;
        private System.Data.DataTable tblSourceCodeFile;
        private System.Data.DataColumn FileName;
        private System.Data.DataColumn FileType;
        private System.Data.DataColumn Type;
        private System.Data.DataTable tblParsingUser;
        private System.Data.DataColumn ParsingUser;
        private System.Windows.Forms.ImageList SourceCodeImageList;
        private System.Data.DataTable tblParsingDatabse;
        private System.Data.DataColumn ParsingDatabase;
        private DevExpress.XtraGrid.GridControl grdSelectedSourceCodeFolders;
        private ZenmeMex.Common.DevExpressGridView grdViewSelectedSourceCodeFolders;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolType;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolFolderName;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolFolderFileType;
        private DevExpress.XtraEditors.SimpleButton btnAddFolder;
        private DevExpress.XtraEditors.SimpleButton btnRemoveFolder;
        private DevExpress.XtraEditors.LabelControl lblAddFile;
        private DevExpress.XtraEditors.LabelControl lblAddFolder;
        private DevExpress.XtraGrid.Columns.GridColumn grdcolChkSubDir;
        private System.Data.DataTable tblSourceCodeFolder;
        private System.Data.DataColumn FolderType;
        private System.Data.DataColumn FolderName;
        private System.Data.DataColumn FolderFileType;
        private System.Data.DataColumn ChkSubDir;
        private System.Windows.Forms.FolderBrowserDialog OpenSourceCodeFolderDialog;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit_ChkSubDir;

        private DevExpress.XtraEditors.GroupControl grpScanConn;
        private System.Windows.Forms.TableLayoutPanel tlpScanConn;

        private DevExpress.XtraEditors.PanelControl pnlSourceCodeJob;
        private ucChooseConnection ucChooseConnection;

        private DevExpress.XtraEditors.LabelControl lblConnection;
        private ucDBSchemaList ucDBSchemaList1;

        private DevExpress.XtraEditors.GroupControl grpSourceCodeType2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PanelControl pnlBody;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        public DevExpress.XtraEditors.LabelControl lblSelectCaptured;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        #endregion
        #endregion
    }
}
