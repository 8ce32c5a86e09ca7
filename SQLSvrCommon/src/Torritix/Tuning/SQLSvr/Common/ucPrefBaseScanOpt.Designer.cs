namespace ZenmeMex.SQLSvr.Common {
  using System;
  using System.Collections.Generic;
  using ZenmeMex.Common;
  using ZenmeMex.Preferences;
  using ZenmeMex.SQLSvr.Business.Common;

  public class ucPrefBaseScanOpt : ucPrefBase {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucPrefBaseScanOpt));
      this.chkSkipComment = new DevExpress.XtraEditors.CheckEdit();
      this.chkMatchKeyWord = new DevExpress.XtraEditors.CheckEdit();
      this.labCharSkipped = new DevExpress.XtraEditors.LabelControl();
      this.speNumOfSkipChar = new DevExpress.XtraEditors.SpinEdit();
      this.chkSkipTables = new DevExpress.XtraEditors.CheckEdit();
      this.chkCreateTempTable = new DevExpress.XtraEditors.CheckEdit();
      this.chkDataInclude = new DevExpress.XtraEditors.CheckEdit();
      this.chkOverrideTempTable = new DevExpress.XtraEditors.CheckEdit();
      this.chkOverrideUserTempTable = new DevExpress.XtraEditors.CheckEdit();
      this.cmbContinChar = new DevExpress.XtraEditors.ComboBoxEdit();
      this.lblContinChar = new DevExpress.XtraEditors.LabelControl();
      this.chkScanJob = new DevExpress.XtraEditors.CheckEdit();
      this.hpSQLScanOption = new System.Windows.Forms.HelpProvider();
      this.pnlContentForFixTabBug = new System.Windows.Forms.Panel();
      this.tlpContent = new System.Windows.Forms.TableLayoutPanel();
      this.tlpSkipCharOptions = new System.Windows.Forms.TableLayoutPanel();
      this.tlpTempTableOptions = new System.Windows.Forms.TableLayoutPanel();
      this.tlpNumOfCharOptions = new System.Windows.Forms.TableLayoutPanel();
      ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
      this.grpContent.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSkipComment.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkMatchKeyWord.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.speNumOfSkipChar.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSkipTables.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkCreateTempTable.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDataInclude.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkOverrideTempTable.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkOverrideUserTempTable.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbContinChar.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkScanJob.Properties)).BeginInit();
      this.pnlContentForFixTabBug.SuspendLayout();
      this.tlpContent.SuspendLayout();
      this.tlpSkipCharOptions.SuspendLayout();
      this.tlpTempTableOptions.SuspendLayout();
      this.tlpNumOfCharOptions.SuspendLayout();
      this.SuspendLayout();
      // 
      // grpContent
      // 
      resources.ApplyResources(this.grpContent, "grpContent");
      this.grpContent.Controls.Add(this.pnlContentForFixTabBug);
      // 
      // pnlSpace
      // 
      this.pnlSpace.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("pnlSpace.Appearance.Font")));
      this.pnlSpace.Appearance.Options.UseFont = true;
      resources.ApplyResources(this.pnlSpace, "pnlSpace");
      // 
      // chkSkipComment
      // 
      resources.ApplyResources(this.chkSkipComment, "chkSkipComment");
      this.chkSkipComment.Name = "chkSkipComment";
      this.chkSkipComment.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("chkSkipComment.Properties.AppearanceDisabled.Font")));
      this.chkSkipComment.Properties.AppearanceDisabled.Options.UseFont = true;
      this.chkSkipComment.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("chkSkipComment.Properties.AppearanceFocused.Font")));
      this.chkSkipComment.Properties.AppearanceFocused.Options.UseFont = true;
      this.chkSkipComment.Properties.AutoWidth = true;
      this.chkSkipComment.Properties.Caption = resources.GetString("chkSkipComment.Properties.Caption");
      // 
      // chkMatchKeyWord
      // 
      resources.ApplyResources(this.chkMatchKeyWord, "chkMatchKeyWord");
      this.chkMatchKeyWord.Name = "chkMatchKeyWord";
      this.chkMatchKeyWord.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("chkMatchKeyWord.Properties.AppearanceDisabled.Font")));
      this.chkMatchKeyWord.Properties.AppearanceDisabled.Options.UseFont = true;
      this.chkMatchKeyWord.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("chkMatchKeyWord.Properties.AppearanceFocused.Font")));
      this.chkMatchKeyWord.Properties.AppearanceFocused.Options.UseFont = true;
      this.chkMatchKeyWord.Properties.AutoWidth = true;
      this.chkMatchKeyWord.Properties.Caption = resources.GetString("chkMatchKeyWord.Properties.Caption");
      // 
      // labCharSkipped
      // 
      resources.ApplyResources(this.labCharSkipped, "labCharSkipped");
      this.labCharSkipped.Name = "labCharSkipped";
      // 
      // speNumOfSkipChar
      // 
      resources.ApplyResources(this.speNumOfSkipChar, "speNumOfSkipChar");
      this.speNumOfSkipChar.Name = "speNumOfSkipChar";
      this.speNumOfSkipChar.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("speNumOfSkipChar.Properties.AppearanceDisabled.Font")));
      this.speNumOfSkipChar.Properties.AppearanceDisabled.Options.UseFont = true;
      this.speNumOfSkipChar.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("speNumOfSkipChar.Properties.AppearanceFocused.Font")));
      this.speNumOfSkipChar.Properties.AppearanceFocused.Options.UseFont = true;
      this.speNumOfSkipChar.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.speNumOfSkipChar.Properties.IsFloatValue = false;
      this.speNumOfSkipChar.Properties.Mask.EditMask = resources.GetString("speNumOfSkipChar.Properties.Mask.EditMask");
      this.speNumOfSkipChar.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("speNumOfSkipChar.Properties.Mask.UseMaskAsDisplayFormat")));
      this.speNumOfSkipChar.Properties.MaxValue = new decimal(new int[] {
            9,
            0,
            0,
            0});
      // 
      // chkSkipTables
      // 
      resources.ApplyResources(this.chkSkipTables, "chkSkipTables");
      this.chkSkipTables.Name = "chkSkipTables";
      this.chkSkipTables.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("chkSkipTables.Properties.AppearanceDisabled.Font")));
      this.chkSkipTables.Properties.AppearanceDisabled.Options.UseFont = true;
      this.chkSkipTables.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("chkSkipTables.Properties.AppearanceFocused.Font")));
      this.chkSkipTables.Properties.AppearanceFocused.Options.UseFont = true;
      this.chkSkipTables.Properties.AutoWidth = true;
      this.chkSkipTables.Properties.Caption = resources.GetString("chkSkipTables.Properties.Caption");
      // 
      // chkCreateTempTable
      // 
      resources.ApplyResources(this.chkCreateTempTable, "chkCreateTempTable");
      this.chkCreateTempTable.Name = "chkCreateTempTable";
      this.chkCreateTempTable.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("chkCreateTempTable.Properties.AppearanceDisabled.Font")));
      this.chkCreateTempTable.Properties.AppearanceDisabled.Options.UseFont = true;
      this.chkCreateTempTable.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("chkCreateTempTable.Properties.AppearanceFocused.Font")));
      this.chkCreateTempTable.Properties.AppearanceFocused.Options.UseFont = true;
      this.chkCreateTempTable.Properties.AutoWidth = true;
      this.chkCreateTempTable.Properties.Caption = resources.GetString("chkCreateTempTable.Properties.Caption");
      this.chkCreateTempTable.CheckedChanged += new System.EventHandler(this.chkCreateTempTable_CheckedChanged);
      // 
      // chkDataInclude
      // 
      resources.ApplyResources(this.chkDataInclude, "chkDataInclude");
      this.chkDataInclude.Name = "chkDataInclude";
      this.chkDataInclude.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("chkDataInclude.Properties.AppearanceDisabled.Font")));
      this.chkDataInclude.Properties.AppearanceDisabled.Options.UseFont = true;
      this.chkDataInclude.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("chkDataInclude.Properties.AppearanceFocused.Font")));
      this.chkDataInclude.Properties.AppearanceFocused.Options.UseFont = true;
      this.chkDataInclude.Properties.AutoWidth = true;
      this.chkDataInclude.Properties.Caption = resources.GetString("chkDataInclude.Properties.Caption");
      // 
      // chkOverrideTempTable
      // 
      resources.ApplyResources(this.chkOverrideTempTable, "chkOverrideTempTable");
      this.chkOverrideTempTable.Name = "chkOverrideTempTable";
      this.chkOverrideTempTable.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("chkOverrideTempTable.Properties.AppearanceDisabled.Font")));
      this.chkOverrideTempTable.Properties.AppearanceDisabled.Options.UseFont = true;
      this.chkOverrideTempTable.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("chkOverrideTempTable.Properties.AppearanceFocused.Font")));
      this.chkOverrideTempTable.Properties.AppearanceFocused.Options.UseFont = true;
      this.chkOverrideTempTable.Properties.AutoWidth = true;
      this.chkOverrideTempTable.Properties.Caption = resources.GetString("chkOverrideTempTable.Properties.Caption");
      // 
      // chkOverrideUserTempTable
      // 
      resources.ApplyResources(this.chkOverrideUserTempTable, "chkOverrideUserTempTable");
      this.chkOverrideUserTempTable.Name = "chkOverrideUserTempTable";
      this.chkOverrideUserTempTable.Properties.AppearanceDisabled.Font = ((System.Drawing.Font)(resources.GetObject("chkOverrideUserTempTable.Properties.AppearanceDisabled.Font")));
      this.chkOverrideUserTempTable.Properties.AppearanceDisabled.Options.UseFont = true;
      this.chkOverrideUserTempTable.Properties.AppearanceFocused.Font = ((System.Drawing.Font)(resources.GetObject("chkOverrideUserTempTable.Properties.AppearanceFocused.Font")));
      this.chkOverrideUserTempTable.Properties.AppearanceFocused.Options.UseFont = true;
      this.chkOverrideUserTempTable.Properties.AutoWidth = true;
      this.chkOverrideUserTempTable.Properties.Caption = resources.GetString("chkOverrideUserTempTable.Properties.Caption");
      // 
      // cmbContinChar
      // 
      resources.ApplyResources(this.cmbContinChar, "cmbContinChar");
      this.cmbContinChar.Name = "cmbContinChar";
      this.cmbContinChar.Properties.Appearance.Options.UseFont = true;
      this.cmbContinChar.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbContinChar.Properties.Buttons"))))});
      this.cmbContinChar.Properties.Items.AddRange(new object[] {
            resources.GetString("cmbContinChar.Properties.Items"),
            resources.GetString("cmbContinChar.Properties.Items1"),
            resources.GetString("cmbContinChar.Properties.Items2")});
      this.cmbContinChar.Properties.MaxLength = 1;
      // 
      // lblContinChar
      // 
      resources.ApplyResources(this.lblContinChar, "lblContinChar");
      this.lblContinChar.Name = "lblContinChar";
      // 
      // chkScanJob
      // 
      resources.ApplyResources(this.chkScanJob, "chkScanJob");
      this.chkScanJob.Name = "chkScanJob";
      this.chkScanJob.Properties.Appearance.Options.UseFont = true;
      this.chkScanJob.Properties.AutoWidth = true;
      this.chkScanJob.Properties.Caption = resources.GetString("chkScanJob.Properties.Caption");
      // 
      // pnlContentForFixTabBug
      // 
      resources.ApplyResources(this.pnlContentForFixTabBug, "pnlContentForFixTabBug");
      this.pnlContentForFixTabBug.Controls.Add(this.tlpContent);
      this.pnlContentForFixTabBug.Name = "pnlContentForFixTabBug";
      // 
      // tlpContent
      // 
      resources.ApplyResources(this.tlpContent, "tlpContent");
      this.tlpContent.Controls.Add(this.tlpSkipCharOptions, 0, 6);
      this.tlpContent.Controls.Add(this.tlpTempTableOptions, 0, 4);
      this.tlpContent.Controls.Add(this.tlpNumOfCharOptions, 0, 5);
      this.tlpContent.Controls.Add(this.chkScanJob, 0, 0);
      this.tlpContent.Controls.Add(this.chkSkipComment, 0, 1);
      this.tlpContent.Controls.Add(this.chkSkipTables, 0, 2);
      this.tlpContent.Controls.Add(this.chkMatchKeyWord, 0, 3);
      this.tlpContent.Name = "tlpContent";
      // 
      // tlpSkipCharOptions
      // 
      resources.ApplyResources(this.tlpSkipCharOptions, "tlpSkipCharOptions");
      this.tlpSkipCharOptions.Controls.Add(this.cmbContinChar, 2, 0);
      this.tlpSkipCharOptions.Controls.Add(this.lblContinChar, 0, 0);
      this.tlpSkipCharOptions.Name = "tlpSkipCharOptions";
      // 
      // tlpTempTableOptions
      // 
      resources.ApplyResources(this.tlpTempTableOptions, "tlpTempTableOptions");
      this.tlpTempTableOptions.Controls.Add(this.chkCreateTempTable, 0, 0);
      this.tlpTempTableOptions.Controls.Add(this.chkDataInclude, 0, 1);
      this.tlpTempTableOptions.Controls.Add(this.chkOverrideTempTable, 0, 2);
      this.tlpTempTableOptions.Controls.Add(this.chkOverrideUserTempTable, 0, 3);
      this.tlpTempTableOptions.Name = "tlpTempTableOptions";
      // 
      // tlpNumOfCharOptions
      // 
      resources.ApplyResources(this.tlpNumOfCharOptions, "tlpNumOfCharOptions");
      this.tlpNumOfCharOptions.Controls.Add(this.labCharSkipped, 0, 0);
      this.tlpNumOfCharOptions.Controls.Add(this.speNumOfSkipChar, 0, 1);
      this.tlpNumOfCharOptions.Name = "tlpNumOfCharOptions";
      // 
      // ucPrefBaseScanOpt
      // 
      this.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("ucPrefBaseScanOpt.Appearance.Font")));
      this.Appearance.Options.UseFont = true;
      resources.ApplyResources(this, "$this");
      this.Name = "ucPrefBaseScanOpt";
      this.Load += new System.EventHandler(this.ucPrefBaseScanOpt_Load);
      ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
      this.grpContent.ResumeLayout(false);
      this.grpContent.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSkipComment.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkMatchKeyWord.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.speNumOfSkipChar.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkSkipTables.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkCreateTempTable.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDataInclude.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkOverrideTempTable.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkOverrideUserTempTable.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cmbContinChar.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkScanJob.Properties)).EndInit();
      this.pnlContentForFixTabBug.ResumeLayout(false);
      this.pnlContentForFixTabBug.PerformLayout();
      this.tlpContent.ResumeLayout(false);
      this.tlpContent.PerformLayout();
      this.tlpSkipCharOptions.ResumeLayout(false);
      this.tlpSkipCharOptions.PerformLayout();
      this.tlpTempTableOptions.ResumeLayout(false);
      this.tlpTempTableOptions.PerformLayout();
      this.tlpNumOfCharOptions.ResumeLayout(false);
      this.tlpNumOfCharOptions.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private System.Windows.Forms.TableLayoutPanel tlpSkipCharOptions;
    private System.Windows.Forms.TableLayoutPanel tlpNumOfCharOptions;
    protected DevExpress.XtraEditors.CheckEdit chkSkipComment;
    protected DevExpress.XtraEditors.CheckEdit chkMatchKeyWord;
    protected DevExpress.XtraEditors.CheckEdit chkSkipTables;
    protected DevExpress.XtraEditors.CheckEdit chkScanJob;
    protected DevExpress.XtraEditors.CheckEdit chkOverrideTempTable;
    protected DevExpress.XtraEditors.CheckEdit chkDataInclude;
    protected DevExpress.XtraEditors.CheckEdit chkCreateTempTable;
    protected DevExpress.XtraEditors.CheckEdit chkOverrideUserTempTable;
    protected System.Windows.Forms.TableLayoutPanel tlpTempTableOptions;

    protected DevExpress.XtraEditors.SpinEdit speNumOfSkipChar;
    protected DevExpress.XtraEditors.ComboBoxEdit cmbContinChar;
    protected DevExpress.XtraEditors.LabelControl labCharSkipped;
    protected DevExpress.XtraEditors.LabelControl lblContinChar;

    private System.Windows.Forms.HelpProvider hpSQLScanOption;
    private System.Windows.Forms.Panel pnlContentForFixTabBug;
    private System.Windows.Forms.TableLayoutPanel tlpContent;

    #region 抽象维护
    protected string SkipCharacterEditorValue {
      get {
        if (cmbContinChar.SelectedIndex == 0) {
          return String.Empty;
        } else {
          return cmbContinChar.Text;
        }
      }
      set {
        cmbContinChar.Text = (value == String.Empty ? "<Do not skip>" : value);
      }
    }

    public Int32 NumOfSkipCharEditorValue {
      get {
        System.Decimal skipCount = new Decimal( 0 );
        skipCount = speNumOfSkipChar.Value;
        if( speNumOfSkipChar.Value < speNumOfSkipChar.Properties.MinValue ) {
          skipCount = speNumOfSkipChar.Properties.MinValue;
        } else if( speNumOfSkipChar.Value > speNumOfSkipChar.Properties.MaxValue ) {
          skipCount = speNumOfSkipChar.Properties.MaxValue;
        }
        return Convert.ToInt32( skipCount );
      }
    }

    public ucPrefBaseScanOpt() {
      InitializeComponent();
      InitUI();
    }

    private void initHelp() {
      hpSQLScanOption.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
      THelpFile.AssignHelpTopic( hpSQLScanOption, this, HelpTopics.Pref_Scan_SQL_Options );
    }

    protected virtual void InitUI() {
    }

    public override Boolean LoadSetting(out String aErrMsg) {
      throw new Exception( "LoadSetting should be implement by child." );
    }

    public override Boolean SaveSetting(out String aErrMsg) {
      throw new Exception( "SaveSetting should be implement by child." );
    }

    #endregion

    #region 事件维护

    private void ucPrefBaseScanOpt_Load(object sender, EventArgs e) {
      if ( !DesignMode ) {
        initHelp();
      }
    }

    private void chkCreateTempTable_CheckedChanged( object sender, EventArgs e ) {
      chkDataInclude.Enabled = chkCreateTempTable.Checked;
      chkOverrideTempTable.Enabled = chkCreateTempTable.Checked;
      chkOverrideUserTempTable.Enabled = chkCreateTempTable.Checked;
    }
    #endregion
  }

  #region Class ProductVersionsInfo
  /// <summary>
  /// Gets the old scan product versions details from the registry.
  /// </summary>
  public class ProductVersionsInfo {
    #region Private variables.
    private List<ProductInfoRec> FProductInfo = new List<ProductInfoRec>();
    #endregion
    #region Public variables.
    public ProductInfoRec CurrentProductInfo = default( ProductInfoRec );
    /// <summary>
    /// Read product related details from registry.
    /// </summary>
    public Int32 ReadOldProductRegistry() {
      FProductInfo.Clear();
      ReadOldVersionParameter( TParaComm.Instance.RegHKLMQuestSQLOptimizerRoot, TProductEdition.Production );
      ReadOldVersionParameter( TParaComm.Instance.RegHKLMQuestSQLOptimizerTrialRoot, TProductEdition.Trial );
      ReadOldVersionParameter( TParaComm.Instance.RegHKLMQuestSQLOptimizerBetaRoot, TProductEdition.Beta );
      ReadOldVersionParameter( TParaComm.Instance.RegHKLMQuestSQLOptimizerToadRoot, TProductEdition.Production );
      return FProductInfo.Count;
    }
    /// <summary>
    /// Populate product registry details to the open form.
    /// </summary>
    public List<ProductInfoRec> ProductVersionInfo {
      get { return FProductInfo; }
      set { FProductInfo = value; }
    }
    #endregion
    #region Private methods

    /// <summary>
    /// Extract the registry details of the installed product
    /// </summary>
    private void ReadOldVersionParameter(Microsoft.Win32.RegistryKey Reg, TProductEdition aEdition) {
      String TmpBuild;
      ZenmeMex.Common.Business.ApplicationType TorritixBuild;
      TMigrationSupportedVersion eTmpBuild;
      TProductEdition peTorritixEdition;
      TmpBuild = TCommon.GetTinyProductVersion();
      eTmpBuild = TParaComm.GetProductVersionEnum( TmpBuild );
      TorritixBuild = TCommon.GetApplicationType();
      peTorritixEdition = TParaComm.GetProductEditionEnum( TorritixBuild );
      if( Reg != null ) {
        String regName;
        int p;

        Microsoft.Win32.RegistryKey subReg;

        ProductInfoRec ProdInfo;
        ProdInfo = new ProductInfoRec();
        ProdInfo.strProductID = String.Empty;
        ProdInfo.strProductName = String.Empty;
        ProdInfo.strInstallPath = String.Empty;
        ProdInfo.strVersion = String.Empty;
        ProdInfo.strBuildNumber = String.Empty;
        p = Reg.Name.LastIndexOf( "\\" ) + 1;
        regName = Reg.Name.Substring( p, Reg.Name.Length - p );
        TMigrationSupportedVersion eSubFinalBuild;
        foreach( String subKeyName in Reg.GetSubKeyNames() ) {
          subReg = Reg.OpenSubKey( subKeyName );
          if( subReg.Name == Reg.Name + "\\Current Version" ) {
            ProdInfo.strVersion = TParaBase.GetKeyStringValue( subReg, "Version" );
          } else {
            ProdInfo.strVersion = TParaBase.GetKeyStringValue( subReg, "Product Version" );
          }
          eSubFinalBuild = TParaComm.GetProductVersionEnum( ProdInfo.strVersion );
          //检测的版本是监测为4.1份的话!直接读出
          if( eSubFinalBuild == TMigrationSupportedVersion.QSO_41GAR ||
              eSubFinalBuild == TMigrationSupportedVersion.QSO_42GAR_Sub6 || eSubFinalBuild == TMigrationSupportedVersion.QSO_42GAR_Sub7 ||
              eSubFinalBuild == TMigrationSupportedVersion.QSO_42GAR || eSubFinalBuild == TMigrationSupportedVersion.QSO_42GAR_Sub9 ) {
            ProdInfo.strProductID = regName + "\\" + subKeyName;
            ProdInfo.strProductName = TParaBase.GetKeyStringValue( subReg, "Name" );
            ProdInfo.peEdition = aEdition;
            ProdInfo.strInstallPath = TParaBase.GetKeyStringValue( Reg, "Application Path" );
            ProdInfo.strBuildNumber = TParaBase.GetKeyStringValue( subReg, "Build Number" );
            FProductInfo.Add( ProdInfo );
          } else { //检测的版本不是4.1份的话!需要进行相应的比较
            if( ! ProdInfo.strVersion.Equals( String.Empty ) ) {
              ProdInfo.strProductID = regName + "\\" + subKeyName;
              ProdInfo.strProductName = TParaBase.GetKeyStringValue( subReg, "Product" );
              ProdInfo.peEdition = aEdition;
              ProdInfo.strInstallPath = TParaBase.GetKeyStringValue( subReg, "Application Path" );
              ProdInfo.strBuildNumber = TParaBase.GetKeyStringValue( subReg, "Build Number" );
              if( ( eTmpBuild > eSubFinalBuild ) ||
                  ( eTmpBuild == eSubFinalBuild && ProdInfo.peEdition != peTorritixEdition ) ) {
                switch( ProdInfo.peEdition ) {
                  case TProductEdition.Beta:
                    TParaBase.GetLocatedRegKey( "Quest SQL Optimizer for SQL Server Beta" );
                    break;
                  case TProductEdition.Trial:
                    TParaBase.GetLocatedRegKey( "Quest SQL Optimizer for SQL Server Trial" );
                    break;
                  case TProductEdition.Production:
                    TParaBase.GetLocatedRegKey( "Quest SQL Optimizer for SQL Server" );
                    break;
                }
                FProductInfo.Add( ProdInfo );
                #region 将Dell版本读取到CurrentProductInfo中
              } else if( eTmpBuild == eSubFinalBuild && ProdInfo.peEdition == peTorritixEdition ) {
                CurrentProductInfo.strUpgradedFromVersion = TParaBase.GetKeyStringValue( subReg, "Last Upgraded Version" );
                CurrentProductInfo.strProductID = regName + "\\" + subKeyName;
                CurrentProductInfo.strProductName = TParaBase.GetKeyStringValue( subReg, "Product" );
                CurrentProductInfo.peEdition = aEdition;
                CurrentProductInfo.strInstallPath = TParaBase.GetKeyStringValue( subReg, "Application Path" );
                CurrentProductInfo.strBuildNumber = TParaBase.GetKeyStringValue( subReg, "Build Number" );
                CurrentProductInfo.strVersion = TParaBase.GetKeyStringValue( subReg, "Product Version" );
              }
              #endregion
            }
          }
        }
      }
    }
    #endregion
  }
  #endregion
}
