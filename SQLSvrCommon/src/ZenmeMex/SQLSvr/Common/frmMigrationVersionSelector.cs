/*
 * Drives a three-page dialog that picks a previously installed edition and version of the product
 * and migrates its registry settings, module data files and connection profiles into the running
 * version. AddProductToList sorts the records, fills the list box and selects a default. Next
 * stores the chosen record in FSelectedProduct and shows the check-box page, which UpdateUIEnable
 * keeps in step with that record's version. Confirming runs PerformMigration, which opens the
 * source registry key, gets the entries to carry over from TMigrateRegistry and applies them in
 * MigrateRegistryValues as the Is...Needed properties allow. AutoMigrateFromUpgratedVeresion and
 * ImportConnectionProfile run parts of this path without the pages.
 */
#region "Imports"

using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Security.Principal;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using Microsoft.Win32;
using System.Diagnostics;
using ZenmeMex.Common;
using ZenmeMex.SQLSvr.Common;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using System.Windows.Forms;

#endregion

namespace ZenmeMex.SQLSvr.Common
{
    public partial class frmMigrationVersionSelector : BaseXtraForm
    {
        /// <summary>
        /// Install paths of the listed products, added in list order but only for records whose
        /// path is non-empty; it is read at the list box's selected index.
        /// </summary>
        private ArrayList aryInstallFolder;
        /// <summary>
        /// Index chosen in the list box, recorded when Next or OK is clicked with a selection; it
        /// stays -1 until then.
        /// </summary>
        public int intSelectedIndex;
        /// <summary>
        /// Product ID that AddProductToList makes the default selection; to preselect a product,
        /// set it before that call, since the constructor's "-1" matches only a record carrying
        /// that ID.
        /// </summary>
        public string strRegValue;
        /// <summary>
        /// Records in CalProductValue order, stored by AddProductToList; null until that call, and
        /// one list box item is added for each record.
        /// </summary>
        private List<ProductInfoRec> FProductInfo;
        /// <summary>
        /// Source record for migration; it starts as a fresh record and is replaced from
        /// FProductInfo by the button handlers or built by AutoMigrateFromUpgratedVeresion.
        /// </summary>
        private ProductInfoRec FSelectedProduct  = new ProductInfoRec();

        /// <summary>
        /// Returns the sorted list stored by AddProductToList, or null before it runs.
        /// </summary>
        public List<ProductInfoRec> ProductInfo
        {
            get
            {
                return FProductInfo;
            }
        }

        /// <summary>
        /// Read by the Is...Needed-gated migration path and by the button handlers to decide
        /// whether migration runs.
        /// </summary>
        public ProductInfoRec SelectedProduct
        {
            get
            {
                return this.FSelectedProduct;
            }
            set
            {
                this.FSelectedProduct = value;
            }
        }
        
        /// <summary>
        /// The three pages are sibling panels docked to fill the form, so the one brought to the
        /// front is the one shown; the product selection page comes first.
        /// </summary>
        public frmMigrationVersionSelector()
        {
            InitializeComponent();
            panSelect.BringToFront();
            this.aryInstallFolder = new ArrayList();
            this.intSelectedIndex = -1;
            // Sentinel ID for the default selection in AddProductToList; PerformMigration's local
            // of the same name does not change it.
            this.strRegValue = "-1";

            this.Icon = TCommon.GetProductIcon();
            // The title is built from the running version, the same string PerformMigration and
            // GetTargetApplicationData use for the target.
            this.Text = TCommon.SQLOPTIMIZER + " " + TCommon.GetTinyProductVersion() + " - Initial Setup";
        }

        //sorting the prod info.

        private List<ProductInfoRec> PerformSorting(List<ProductInfoRec> aProdInfo)
        {
            // Orders the records by ascending CalProductValue: the values are computed and sorted,
            // then each record is written at the position of its value in the sorted list. The
            // full-size copy made here keeps the indexed writes below in range, and aProdInfo
            // itself is left as it was.
            List<ProductInfoRec> sortedProdInfo = new List<ProductInfoRec>(aProdInfo.Count);
            List<Int32> productValues = new List<Int32>(aProdInfo.Count);
            
            // Create a list of product values retieved using CalProductValue. Also initialize the new sorted list
            
            for (int i = 0; i < aProdInfo.Count; i++)
            {
                productValues.Add(-1);
                sortedProdInfo.Add(aProdInfo[i]);

            }
            // Populate a list of integers of the results from CalProductValue for an individual ProductInfoRec
            for (int i = 0; i < aProdInfo.Count; i++)
            {
                productValues[i] = CalProductValue(aProdInfo[i]);
            }
            // Ascending sort; because CalProductValue multiplies the version enum by -5, records
            // with higher version enum values get smaller keys and come first.
            productValues.Sort();

            // Sorted list of Prod Info from sorted values from CalProductValue.
            foreach (ProductInfoRec prodInfo in aProdInfo)
            {
                // IndexOf gives the first position holding this record's value. Example: values
                // -9, -14 and -4 sort to -14, -9, -4, so the record valued -9 is written at index
                // 1.
                int index = productValues.IndexOf(CalProductValue(prodInfo));
                if (index >= 0)
                {
                    sortedProdInfo[index]  = prodInfo;
                }                
            }
            return sortedProdInfo;
        }

        /// <summary>
        /// Recomputed from FProductInfo on each read; see GetLastLatestVersionInfo.
        /// </summary>
        public ProductInfoRec LastLatestProductVersionInfo
        {
            get
            {
                return GetLastLatestVersionInfo();
            }
        }

        /// <summary>
        /// Returns the record with the smallest CalProductValue, keeping the first one seen on a
        /// tie because only a strictly smaller value replaces it. With a null or empty FProductInfo
        /// the fresh record made here is returned, so callers test its fields, as
        /// ImportConnectionProfile does with strVersion.
        /// </summary>
        private ProductInfoRec GetLastLatestVersionInfo()
        {        
            ProductInfoRec lastLatestVersionInfo;
            lastLatestVersionInfo = new ProductInfoRec();
            int UpdateVersion = -1;
            int CurrentVersion = -1;
            
            if (FProductInfo != null)
            {
                foreach (ProductInfoRec ProdInfo in FProductInfo)
                {
                    CurrentVersion = CalProductValue(ProdInfo);

                    // -1 marks that no candidate has been taken yet, so the first record becomes
                    // the starting candidate.
                    if (UpdateVersion == -1)
                    {
                        UpdateVersion = CurrentVersion;
                        lastLatestVersionInfo = ProdInfo;
                    }

                    if (CurrentVersion < UpdateVersion)
                    {
                        UpdateVersion = CurrentVersion;
                        lastLatestVersionInfo = ProdInfo;
                    }
                    
                }
            }
            return lastLatestVersionInfo;
        }

        /// <summary>
        /// Ranking key used for sorting and for picking the latest record: the version enum times
        /// -5, plus the edition enum, plus one when the product ID contains the substring tested
        /// below. Example: a version enum of 3 and an edition of 1 give 3 * -5 + 1 = -14, and a
        /// matching ID makes it -13.
        /// </summary>
        private int CalProductValue(ProductInfoRec aProduct)
        {
            Int32 value = ((Int32) TParaComm.GetProductVersionEnum(aProduct.strVersion)) * -5 + (Int32) aProduct.peEdition;
            
            // A null or empty ID is excluded before IndexOf is called, so such records get no
            // increment.
            if (!String.IsNullOrEmpty(aProduct.strProductID) && aProduct.strProductID.IndexOf("Toad") >= 0)
                value++;           

            return value;
        }       
        /// <summary>
        /// Sorts the records, stores them as FProductInfo, adds one display line per record to the
        /// list box and selects a default item. The install-path list is cleared here but the list
        /// box items are not, so a second call appends to the items already shown.
        /// </summary>
        public void AddProductToList(List<ProductInfoRec> aProdInfo)
        {
            aProdInfo = PerformSorting(aProdInfo);
            FProductInfo = aProdInfo;
            string strProdLine = string.Empty;
            int intDefault = -1;

            this.aryInstallFolder.Clear();

            TMigrationSupportedVersion versionInt;
            
            foreach (ProductInfoRec Product in aProdInfo)
            {
                // The display line depends on the source version: the combined 6.5/6.6 entry gets
                // a fixed version label, the listed versions show their own version string, and
                // any other version falls to the edition switch, where Beta also shows the build
                // number.
                versionInt = TParaComm.GetProductVersionEnum(Product.strVersion);
                switch (versionInt)
                {
                    case TMigrationSupportedVersion.QSOSS65Or66:
                        strProdLine = Product.strProductName + " (Version 6.6 or 6.5)";
                        break;
                    case TMigrationSupportedVersion.QSOSS650:
                    case TMigrationSupportedVersion.QSOSS651:
                    case TMigrationSupportedVersion.QSOSS660:
                    case TMigrationSupportedVersion.QSOSS661:
                    case TMigrationSupportedVersion.QSOSS700:
                    case TMigrationSupportedVersion.QSOSS710:
                    case TMigrationSupportedVersion.QSOSS750:
                    case TMigrationSupportedVersion.QSOSS800:
                    case TMigrationSupportedVersion.QSOSS850:
                    case TMigrationSupportedVersion.QSOSS900:
                    case TMigrationSupportedVersion.QSOSS950:
                        strProdLine = Product.strProductName + " (Version " + Product.strVersion + ")";
                        break;
                    default:
                        switch (Product.peEdition)
                        {
                            case TProductEdition.Production:
                            case TProductEdition.Trial:
                                strProdLine = Product.strProductName + " (Version " + Product.strVersion + ")";
                                break;
                            case TProductEdition.Beta:
                                strProdLine = Product.strProductName + " (Version " + Product.strVersion + " Build " + Product.strBuildNumber + ")";
                                break;
                        }
                        break;
                }

                // One item per record, so when the list started empty its indexes match
                // FProductInfo's, which the button handlers rely on.
                this.lbInstalledProduct.Items.Add(strProdLine);

                if (!string.IsNullOrEmpty(Product.strInstallPath))
                {
                    this.aryInstallFolder.Add(Product.strInstallPath);
                }
                // Check to see which ID is marked as default.
                if (string.IsNullOrEmpty(Product.strProductID))
                {
                    // Each record can overwrite the default: an empty ID selects the first item
                    // and a matching ID selects the item just added, so the last record that is
                    // empty-ID or matching decides.
                    intDefault = 0;
                }
                else
                {
                    if (Product.strProductID.Equals(this.strRegValue))
                    {
                        intDefault = this.lbInstalledProduct.Items.Count - 1;
                    }
                }
            }

            // Select the default and set the current install path. 
            if (this.lbInstalledProduct.Items.Count > 0)
            {
                // With no default found, the first item, which has the smallest CalProductValue,
                // is selected.
                if (intDefault >= 0)
                {
                    lbInstalledProduct.SelectedIndex = intDefault;
                }
                else
                {
                    lbInstalledProduct.SelectedIndex = 0;
                }
                // Same folder display as lbInstalledProduct_SelectedIndexChanged; the labels are
                // hidden when no paths were collected or the path is blank.
                if ((this.aryInstallFolder.Count > 0) && (lbInstalledProduct.SelectedIndex >= 0))
                {
                    this.labFolderPath.Text = (string)this.aryInstallFolder[lbInstalledProduct.SelectedIndex];
                    this.labFolder.Visible = (this.labFolderPath.Text.Trim() != string.Empty);
                    this.labFolderPath.Visible = (this.labFolderPath.Text.Trim() != string.Empty);
                }
                else
                {
                    this.labFolder.Visible = false;
                    this.labFolderPath.Visible = false;
                }
            }
        }

        /// <summary>
        /// Migrates without showing the pages: it builds a record holding only the version and
        /// edition, runs PerformMigration, then refreshes instance state and reloads connection
        /// profiles. The ID and name stay unset, and the Is...Needed properties still read the
        /// check boxes, so settings and module-file steps run only if those boxes are checked,
        /// while option files, SQL classification rules and the old connection file conversion are
        /// not gated by them.
        /// </summary>
        public void AutoMigrateFromUpgratedVeresion(string UpgradedVersion, TProductEdition aEdition) 
        {
            ProductInfoRec selectedProduct = new ProductInfoRec();
            selectedProduct.strVersion = UpgradedVersion;
            FSelectedProduct = selectedProduct;
            FSelectedProduct.peEdition = aEdition;
            
            PerformMigration();

            TParaComm.RefreshInstanceIfMigration();
            TBaseLogMessage.SendLog(LogCategory.Debug, "Migraiton Debug: After RefreshInstanceIfMigration()");
            TConnectionManager.ReloadConnectionProfile();
            TBaseLogMessage.SendLog(LogCategory.Debug, "Migraiton Debug: After ReloadConnectionProfile()");


        }
        
        /// <summary>
        /// Handles the first page's button. A valid selection replaces FSelectedProduct with the
        /// matching FProductInfo record unless the current record's ID is the empty string. If
        /// copying is chosen and the record has a non-empty ID, the second page is prepared and
        /// shown; otherwise the form closes without migrating.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            if (this.lbInstalledProduct.SelectedIndex >= 0)
            {
                this.intSelectedIndex = this.lbInstalledProduct.SelectedIndex;

                if (this.FSelectedProduct.strProductID != string.Empty)
                {
                    this.FSelectedProduct = FProductInfo[this.lbInstalledProduct.SelectedIndex];
                }
            }

            if (IsMigrationNeeded && this.SelectedProduct.strProductID != string.Empty)
            {
                // The designer text's $VERSION_NAME token is replaced with the chosen product's
                // name and version.
                this.lblIntroduction.Text = "Select the user files and settings that you would like to migrate from $VERSION_NAME:".Replace("$VERSION_NAME", this.SelectedProduct.strProductName + " " + this.SelectedProduct.strVersion);
                // Runs after FSelectedProduct is set, because UpdateUIEnable enables the module
                // boxes from that record's version.
                UpdateUIEnable();
                panSelect.SendToBack();
                panSelectMigrateType.BringToFront();
            }
            else
            {
                this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Shows the progress page, maps the source version string to an enum and a registry subkey
        /// name, locates the edition's registry root, reads the source values and migrates them by
        /// version group: below 7.0 through the old-version reader and the CONN.INI conversion, 7.0
        /// and later through a full tree read and the SQL classification copy. Nothing is migrated
        /// when the source key cannot be opened.
        /// </summary>
        private void PerformMigration()
        {
            #region Declressoin

            TBaseLogMessage.SendLog(LogCategory.Debug, "Migration Debug: Begin migration");
            this.panProgress.BringToFront();
            // This local hides the public strRegValue field, which is left untouched; it starts as
            // the raw version string and may be shortened below to name the source subkey.
            string strRegValue = string.Empty;

            

            //FromEngineVersion
            TMigrationSupportedVersion aMigrationSupportedVersion;

            // Short and three-part forms of one release map to the same enum, so "8.5" and "8.5.0"
            // both give QSOSS850; any unlisted string becomes QSOSSX00 and keeps its raw text as
            // the subkey name.
            switch( this.SelectedProduct.strVersion)
            {
                case "6.5.0":
                    strRegValue = this.SelectedProduct.strVersion;
                    aMigrationSupportedVersion = TMigrationSupportedVersion.QSOSS650;
                    break;
                case "6.5.1":
                    strRegValue = this.SelectedProduct.strVersion ;
                    aMigrationSupportedVersion = TMigrationSupportedVersion.QSOSS651;
                    break;
                case "6.5":
                case "6.6":

                    strRegValue = this.SelectedProduct.strVersion;
                    aMigrationSupportedVersion = TMigrationSupportedVersion.QSOSS65Or66;
                    break;
                case "6.6.0":
                    strRegValue = this.SelectedProduct.strVersion;
                    aMigrationSupportedVersion = TMigrationSupportedVersion.QSOSS660;
                    break;
                case "6.6.1":
                    strRegValue = this.SelectedProduct.strVersion ;
                    aMigrationSupportedVersion = TMigrationSupportedVersion.QSOSS661;
                    break;
                case "7.0":
                case "7.0.0":
                    strRegValue = this.SelectedProduct.strVersion;
                    aMigrationSupportedVersion = TMigrationSupportedVersion.QSOSS700;
                    break;
                case "7.1":
                case "7.1.0":
                    strRegValue = this.SelectedProduct.strVersion;
                    aMigrationSupportedVersion = TMigrationSupportedVersion.QSOSS710;
                    break;
                case "7.5":
                case "7.5.0":
                    strRegValue = this.SelectedProduct.strVersion;
                    aMigrationSupportedVersion = TMigrationSupportedVersion.QSOSS750;
                    break;
                case "8.0":
                case "8.0.0":
                    strRegValue = this.SelectedProduct.strVersion;
                    aMigrationSupportedVersion = TMigrationSupportedVersion.QSOSS800;
                    break;
                case "8.5":
                case "8.5.0":
                    strRegValue = this.SelectedProduct.strVersion;
                    aMigrationSupportedVersion = TMigrationSupportedVersion.QSOSS850;
                    break;
                case "9.0":
                case "9.0.0":
                    strRegValue = this.SelectedProduct.strVersion;
                    aMigrationSupportedVersion = TMigrationSupportedVersion.QSOSS900;
                    break;
                case "9.5":
                case "9.5.0":
                    strRegValue = this.SelectedProduct.strVersion;
                    aMigrationSupportedVersion = TMigrationSupportedVersion.QSOSS950;
                    break;
                default:
                    strRegValue = this.SelectedProduct.strVersion;
                    aMigrationSupportedVersion = TMigrationSupportedVersion.QSOSSX00;
                    break;
            }       

            // Enum of the running version, passed to RegistryMigration as the target of the
            // conversion.
            TMigrationSupportedVersion aCurrentEngineVersion = TParaComm.GetProductVersionEnum(TCommon.GetTinyProductVersion());

            Microsoft.Win32.RegistryKey aSourceVersionKey = null;
            List<TMigrateRegistry.ListOfRegValue> aSourceRegistryList = new List<TMigrateRegistry.ListOfRegValue>();
            // Stays atProduction when the edition is none of the three handled below, and then no
            // registry root lookup is made either.
            ApplicationType aEdition = ApplicationType.atProduction;

            #endregion Declressoin

            // GetLocatedRegKey is called with the edition's root name before the located root key
            // is read in the next switch.
            switch (this.SelectedProduct.peEdition)
            {
                case TProductEdition.Beta:
                    TBaseLogMessage.SendLog(LogCategory.Debug, "Migration Debug: Enter function GetLocatedRegKey()");
                    TParaBase.GetLocatedRegKey("Quest SQL Optimizer for SQL Server Beta");
                    TBaseLogMessage.SendLog(LogCategory.Debug, "Migration Debug: Exit function GetLocatedRegKey()");
                    aEdition = ApplicationType.atBeta;
                    break;
                case TProductEdition.Production:
                    TParaBase.GetLocatedRegKey("Quest SQL Optimizer for SQL Server");
                    aEdition = ApplicationType.atProduction;
                    break;
                case TProductEdition.Trial:
                    TParaBase.GetLocatedRegKey("Quest SQL Optimizer for SQL Server Trial");
                    aEdition = ApplicationType.atTrial;
                    break;               
            }
            
            TBaseLogMessage.SendLog(LogCategory.Debug, this.SelectedProduct.peEdition.ToString());
            
            // Versions below 7.0 keep their values under a fixed subkey path; 7.0 to 9.5 use a
            // subkey named by the version; unlisted versions use the raw version string.
            switch (aMigrationSupportedVersion)
            {
                case TMigrationSupportedVersion.QSOSS650:
                case TMigrationSupportedVersion.QSOSS651:
                case TMigrationSupportedVersion.QSOSS65Or66:
                case TMigrationSupportedVersion.QSOSS660:
                case TMigrationSupportedVersion.QSOSS661:
                    aSourceVersionKey = ZenmeMex.Preferences.TParaBase.LocatedRegHKCUQuestSQLOptimizer.OpenSubKey("Current Version\\Preferences");
                    break;
                case TMigrationSupportedVersion.QSOSS700:
                case TMigrationSupportedVersion.QSOSS710:
                case TMigrationSupportedVersion.QSOSS750:
                case TMigrationSupportedVersion.QSOSS800:
                case TMigrationSupportedVersion.QSOSS850:
                case TMigrationSupportedVersion.QSOSS900:
                case TMigrationSupportedVersion.QSOSS950:
                    // Drops a third part except for 9.5: "8.5.0" has its last dot at 3 and its
                    // first at 1, so it becomes "8.5", while "8.5" has a single dot and is
                    // unchanged; "9.5.0" keeps all three parts.
                    int indexofDot = strRegValue.LastIndexOf('.');
                    if (aMigrationSupportedVersion != TMigrationSupportedVersion.QSOSS950 && indexofDot > strRegValue.IndexOf('.'))
                        strRegValue = strRegValue.Substring(0, indexofDot);
                
                    TBaseLogMessage.SendLog(LogCategory.Debug, strRegValue);
                    TBaseLogMessage.SendLog(LogCategory.Debug, ZenmeMex.Preferences.TParaBase.LocatedRegHKCUQuestSQLOptimizer.Name);

                    aSourceVersionKey = Tuning.Preferences.TParaBase.LocatedRegHKCUQuestSQLOptimizer.OpenSubKey(strRegValue);
                    if (aSourceVersionKey == null)
                    {
                        TBaseLogMessage.SendLog(LogCategory.Debug, "TARGETROOTKEY IS NULL");
                    }
                    break;
                default:
                    aSourceVersionKey = ZenmeMex.Preferences.TParaBase.LocatedRegHKCUQuestSQLOptimizer.OpenSubKey(strRegValue);
                    break;
            }

            if (aSourceVersionKey != null)
            {
                // Below 7.0 only selected values are gathered by the old-version reader; later
                // versions read the whole key tree into the same list.
                if (aMigrationSupportedVersion == TMigrationSupportedVersion.QSOSS661
                    || aMigrationSupportedVersion == TMigrationSupportedVersion.QSOSS650
                    || aMigrationSupportedVersion == TMigrationSupportedVersion.QSOSS651
                    || aMigrationSupportedVersion == TMigrationSupportedVersion.QSOSS65Or66
                    || aMigrationSupportedVersion == TMigrationSupportedVersion.QSOSS660)
                {
                    TMigrateRegistry aMigrateRegistry = new TMigrateRegistry();
                    aMigrateRegistry.MigrateSomeRegistryValuesFromOldVersionBelow700(aMigrationSupportedVersion, aSourceVersionKey, ref aSourceRegistryList);
                }
                else
                {
                    TReadRegistry.ReadRegistryTree(aSourceVersionKey, ref aSourceRegistryList);
                }
                if (null != aSourceRegistryList)
                {
                    
                    ZenmeMex.SQLSvr.Business.Common.TMigrateRegistry.RegInfo regInfo = new ZenmeMex.SQLSvr.Business.Common.TMigrateRegistry.RegInfo();
                    regInfo.RegValueList = aSourceRegistryList;
                    regInfo.RegVersion = aMigrationSupportedVersion;

                    ZenmeMex.SQLSvr.Business.Common.TMigrateRegistry TMR = new ZenmeMex.SQLSvr.Business.Common.TMigrateRegistry();
                    String strCurrentEngineVer = TCommon.GetTinyProductVersion();
                    TMigrateRegistry.RegInfo DestRegValueList = new TMigrateRegistry.RegInfo();
                    String strTargetRootPath = String.Empty;
                    // Folder passed to MigrateRegistryValues as SourceAppDataPath: 6.6.1 uses the
                    // unversioned edition folder, 7.0 to 9.0 add a fixed version folder, 9.5 adds
                    // the running version string rather than the source's, and every other
                    // version, including 6.5.x and 6.6.0, passes strRegValue to
                    // GetTargetApplicationData. That method returns an empty string when the
                    // folder is missing.
                    switch (aMigrationSupportedVersion)
                    {
                        case TMigrationSupportedVersion.QSOSS661:
                            strTargetRootPath = GetTargetApplicationData(string.Empty, aEdition);
                            break;
                        case TMigrationSupportedVersion.QSOSS700:
                            strTargetRootPath = GetTargetApplicationData(string.Empty, aEdition) + "7.0\\";
                            break;
                        case TMigrationSupportedVersion.QSOSS710:
                            strTargetRootPath = GetTargetApplicationData(string.Empty, aEdition) + "7.1\\";
                            break;
                        case TMigrationSupportedVersion.QSOSS750:
                            strTargetRootPath = GetTargetApplicationData(string.Empty, aEdition) + "7.5\\";
                            break;
                        case TMigrationSupportedVersion.QSOSS800:
                            strTargetRootPath = GetTargetApplicationData(string.Empty, aEdition) + "8.0\\";
                            break;
                        case TMigrationSupportedVersion.QSOSS850:
                            strTargetRootPath = GetTargetApplicationData(string.Empty, aEdition) + "8.5\\";
                            break;
                        case TMigrationSupportedVersion.QSOSS900:
                            strTargetRootPath = GetTargetApplicationData(string.Empty, aEdition) + "9.0\\";
                            break;
                        case TMigrationSupportedVersion.QSOSS950:
                            strTargetRootPath = GetTargetApplicationData(string.Empty, aEdition) + strCurrentEngineVer + "\\";
                            break;
                        default:
                            strTargetRootPath = GetTargetApplicationData(strRegValue, aEdition);
                            break;
                            
                    }
                    // Both groups let RegistryMigration build the destination list and apply it
                    // only when it holds entries; they differ in the follow-up step.
                    if (aMigrationSupportedVersion == TMigrationSupportedVersion.QSOSS661
                    || aMigrationSupportedVersion == TMigrationSupportedVersion.QSOSS650
                    || aMigrationSupportedVersion == TMigrationSupportedVersion.QSOSS651
                    || aMigrationSupportedVersion == TMigrationSupportedVersion.QSOSS65Or66
                    || aMigrationSupportedVersion == TMigrationSupportedVersion.QSOSS660)
                    {
                    
                        DestRegValueList = TMR.RegistryMigration(regInfo, aCurrentEngineVersion, strTargetRootPath);
                    
                        if (null != DestRegValueList && DestRegValueList.RegValueList.Count > 0)
                        {
                            MigrateRegistryValues(DestRegValueList, aSourceVersionKey, aMigrationSupportedVersion, strTargetRootPath);
                        }
                        // Runs whenever the source key was found, even if RegistryMigration
                        // returned no entries.
                        MigrateCONNFromOldVersionsBefore700();

                    }
                    else if (aMigrationSupportedVersion >= TMigrationSupportedVersion.QSOSS700)
                    {
                        // Reached by 7.0 and later, and by QSOSSX00 only if its enum value
                        // compares at or above QSOSS700.
                        DestRegValueList = TMR.RegistryMigration(regInfo, aCurrentEngineVersion, strTargetRootPath);

                        if (null != DestRegValueList && DestRegValueList.RegValueList.Count > 0)
                        {
                            MigrateRegistryValues(DestRegValueList, aSourceVersionKey, aMigrationSupportedVersion, strTargetRootPath);
                        }

                        TBaseLogMessage.SendLog(LogCategory.Debug, "Migration Debug: It's OK after copying the CONNPOOL.INI");

                        // Copies the SQL classification rules keyed by the selected record's
                        // edition and version; see MigrateSQLClassification.
                        MigrateSQLClassification (this.SelectedProduct );

                        TBaseLogMessage.SendLog(LogCategory.Debug, "Migration Debug: It's OK after Migrating SQL Classification");
                    }
                }
            }
            TBaseLogMessage.SendLog(LogCategory.Debug, "Migration Debug: End migration");
        }

        /// <summary>
        /// Applies each destination entry by its migration type: registry values and subtrees,
        /// module data folders, layout and plan files, and option files. Every kind except option
        /// files is gated by an Is...Needed property, so unchecked boxes skip their entries.
        /// strSource holds the key path of the last registry entry processed and is rebuilt for
        /// each registry entry.
        /// </summary>
        private void MigrateRegistryValues(TMigrateRegistry.RegInfo aTargetRegistryInfo, RegistryKey SourceRegKey, TMigrationSupportedVersion aFromMigrateVersion, string SourceAppDataPath)
        {
            StringBuilder strSource = new StringBuilder();

            foreach (TMigrateRegistry.ListOfRegValue aRegistryValue in aTargetRegistryInfo.RegValueList)
            {
                switch (aRegistryValue.MigrationType)
                {
                    case TMigrateRegistry.TMigrationType.MigrateOrdinaryRegistry:
                        
                        // aRegistryKey holds key path parts followed by the value name, so at
                        // least two parts are needed. The parts are joined with no separator, so
                        // they carry their own backslashes, and Registry.SetValue needs the joined
                        // path to begin with a root key name such as HKEY_CURRENT_USER.
                        if (this.IsMigrateSettingsNeeded && aRegistryValue.aRegistryKey.Length >= 2)
                        {
                            this.lblMainProgress.Text = "Progress - Migrating User Settings...";
                            this.lblFrom.Text = "Registry:";
                            this.lblTo.Text = "";
                            this.lblFromPath.Text = strSource.ToString() + aRegistryValue.aRegistryKey[aRegistryValue.aRegistryKey.Length - 1];
                            this.lblToPath.Text = "";
                            // DoEvents lets the progress labels repaint before the write, since
                            // the migration runs inside the caller's handler.
                            Application.DoEvents();

                            if (strSource.ToString() != String.Empty)
                            {
                                strSource.Remove(0, strSource.Length);
                            }
                            for (int i = 0; i < aRegistryValue.aRegistryKey.Length - 1; i++)
                            {
                                strSource.Append(aRegistryValue.aRegistryKey[i]);
                            }

                            // A null source value leaves the destination as it was.
                            if (aRegistryValue.aRegistryValue != null)
                            {
                                Registry.SetValue(strSource.ToString(), aRegistryValue.aRegistryKey[aRegistryValue.aRegistryKey.Length - 1], aRegistryValue.aRegistryValue);
                            }

                        }
                        break;

                    // The entry's value names a subkey of the source key whose whole tree is
                    // copied, value by value, under the destination path rebuilt from the entry's
                    // key parts.
                    case TMigrateRegistry.TMigrationType.MigrateSubRegristry:
                        if (this.IsMigrateSettingsNeeded)
                        {
                            this.lblMainProgress.Text = "Progress - Migrating User Settings...";
                            this.lblFrom.Text = "Registry:";
                            this.lblTo.Text = "";
                            this.lblFromPath.Text = strSource.ToString() + aRegistryValue.aRegistryKey[aRegistryValue.aRegistryKey.Length - 1];
                            this.lblToPath.Text = "";
                            Application.DoEvents();
                            if (strSource.ToString() != String.Empty)
                            {
                                strSource.Remove(0, strSource.Length);
                            }
                            for (int i = 0; i < aRegistryValue.aRegistryKey.Length - 1; i++)
                            {
                                strSource.Append(aRegistryValue.aRegistryKey[i]);
                            }

                            
                            // Opened writable; when the subkey is absent nothing is copied for
                            // this entry.
                            RegistryKey subRegKey = SourceRegKey.OpenSubKey(aRegistryValue.aRegistryValue.ToString(), true);

                            if (subRegKey != null)
                            {
                                List<TMigrateRegistry.ListOfRegValue> aSourceRegList = new List<TMigrateRegistry.ListOfRegValue>();


                                TReadRegistry.ReadRegistryTree(subRegKey, ref aSourceRegList);


                                foreach (TMigrateRegistry.ListOfRegValue aRegValue in aSourceRegList)
                                {
                                    if (aRegValue.aRegistryKey.Length > 0)
                                    {
                                        RegistryKey currentKey = subRegKey;
                                        RegistryKey currentDestKey = Registry.CurrentUser;
                                        // Builds the destination under HKEY_CURRENT_USER:
                                        // TrimStart drops leading characters found in the root's
                                        // name, then the path is split on backslashes and empty
                                        // pieces are skipped. Example:
                                        // "HKEY_CURRENT_USER\Software\App\" trims to
                                        // "\Software\App\", splits into "", "Software", "App", ""
                                        // and creates Software, then App.
                                        string[] lststrKeyEntries = strSource.ToString().TrimStart(Registry.CurrentUser.ToString().ToCharArray()).Split(new char[] { '\\' });
                                        foreach (string strEntry in lststrKeyEntries)
                                        {
                                            if (strEntry != string.Empty)
                                            {
                                                currentDestKey = currentDestKey.CreateSubKey(strEntry);
                                            }
                                        }
                                        // Walks the value's intermediate key names in step,
                                        // opening them in the source subkey and creating them
                                        // under the destination, so nested values land at the same
                                        // relative path.
                                        for (int i = 0; i < aRegValue.aRegistryKey.Length - 1; i++)
                                        {
                                            currentKey = currentKey.OpenSubKey(aRegValue.aRegistryKey[i].ToString());
                                            currentDestKey = currentDestKey.CreateSubKey(aRegValue.aRegistryKey[i]);
                                        }

                                        // Copies the value only when the source path resolved to a
                                        // key and the value exists there.
                                        if ((currentKey !=null) && (currentKey.GetValue(aRegValue.aRegistryKey[aRegValue.aRegistryKey.Length - 1]) != null))
                                        {
                                            Registry.SetValue(currentDestKey.ToString(), aRegValue.aRegistryKey[aRegValue.aRegistryKey.Length - 1], currentKey.GetValue(aRegValue.aRegistryKey[aRegValue.aRegistryKey.Length - 1]));
                                        }

                                    }
                                }

                            } 


                        }

                        break;

                    // Module data folders are copied only when their boxes are checked and the
                    // recorded folder path is non-empty and exists; each module's target folder
                    // comes from TParaComm.Instance.
                    case TMigrateRegistry.TMigrationType.MigrateSQLlabFiles:

                        if (this.IsMigrateOptimizeSQLFilesNeeded && aRegistryValue.aRegistryValue != string.Empty && Directory.Exists(aRegistryValue.aRegistryValue))
                        {
                            CopyDataDirectory.CopyDataFiles(aRegistryValue.aRegistryValue, TParaComm.Instance.SQLabDataDirectory, ZenmeMex.Common.Business.TBaseCommon.ProductModule.SQLab, this);
                        }
                        break;

                    case TMigrateRegistry.TMigrationType.MigrateScannerFiles:
                        
                        if (this.IsMigrateScanSQLFilesNeeded && aRegistryValue.aRegistryValue != string.Empty && Directory.Exists(aRegistryValue.aRegistryValue) )
                        {
                            CopyDataDirectory.CopyDataFiles(aRegistryValue.aRegistryValue, TParaComm.Instance.ScanDataDirectory, ZenmeMex.Common.Business.TBaseCommon.ProductModule.Scanner, this);
                        }
                        break;

                    case TMigrateRegistry.TMigrationType.MigrateUIAFiles:

                        if (this.IsMigrateUIAFilesNeeded && aRegistryValue.aRegistryValue != string.Empty && Directory.Exists(aRegistryValue.aRegistryValue))
                        {
                            CopyDataDirectory.CopyDataFiles(aRegistryValue.aRegistryValue, TParaComm.Instance.UIADataDirectory, ZenmeMex.Common.Business.TBaseCommon.ProductModule.UIA, this);
                        }
                        break;
                    case TMigrateRegistry.TMigrationType.MigrateFindSQLFiles:

                        if (this.IsMigrateFindSQLFilesNeeded && aRegistryValue.aRegistryValue != string.Empty && Directory.Exists(aRegistryValue.aRegistryValue))
                        {
                            CopyDataDirectory.CopyDataFiles(aRegistryValue.aRegistryValue, TParaComm.Instance.FindSQLDataDirectory, ZenmeMex.Common.Business.TBaseCommon.ProductModule.FindSQL, this);
                        }
                        break;

                    // Layout entries need settings migration and a 7.0 or later source; all parts
                    // joined form the source file path, the last part is the file name, and the
                    // copy happens only when LayoutIsValid is set.
                    case TMigrateRegistry.TMigrationType.MigrateLayout:
                        if (this.IsMigrateSettingsNeeded && aFromMigrateVersion >= TMigrationSupportedVersion.QSOSS700 && aRegistryValue.aRegistryKey.Length > 0)
                        {
                            string strSourceFile = string.Empty;
                            for (int index = 0; index < aRegistryValue.aRegistryKey.Length; index++)
                            {
                                strSourceFile += aRegistryValue.aRegistryKey[index];
                            }
                            if (aRegistryValue.LayoutIsValid)
                            {
                                CopyDataDirectory.CopyFile(strSourceFile, SaveLoadLayout.GetLayoutDirectory(), aRegistryValue.aRegistryKey[aRegistryValue.aRegistryKey.Length - 1].ToString(), this);
                            }
                        }
                       
                        break;

                    // Option files are copied whatever the check boxes say: the file name is the
                    // last key part, read from SourceAppDataPath and written to the application
                    // path read from the registry.
                    case TMigrateRegistry.TMigrationType.MigrateOptionFile:
                        
                        string strSourceFileName = SourceAppDataPath + aRegistryValue.aRegistryKey[aRegistryValue.aRegistryKey.Length-1].ToString();

                        CopyDataDirectory.CopyFile(strSourceFileName, TCommon.GetApplicationPathFromRegedit(), aRegistryValue.aRegistryKey[aRegistryValue.aRegistryKey.Length - 1].ToString(), this);

                        break;

                    // Handled like layout entries, with the same LayoutIsValid flag deciding the
                    // copy, but written to the plan XML directory.
                    case TMigrateRegistry.TMigrationType.MigrateExplanPlanXMLFile:
                        if (this.IsMigrateSettingsNeeded && aFromMigrateVersion >= TMigrationSupportedVersion.QSOSS700)
                        {
                            string strSourceFile = string.Empty;
                            for (int index = 0; index < aRegistryValue.aRegistryKey.Length; index++)
                            {
                                strSourceFile += aRegistryValue.aRegistryKey[index];
                            }
                            if (aRegistryValue.LayoutIsValid)
                            {
                                CopyDataDirectory.CopyFile(strSourceFile, TCommon.GetExplanPlanXMLDirectory(), aRegistryValue.aRegistryKey[aRegistryValue.aRegistryKey.Length - 1].ToString(), this);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Copies the connection pool file from the latest installed product into the running
        /// version's folder, trying the versioned edition folder first and the unversioned one
        /// second; sources below 7.0 are converted from CONN.INI instead. An empty strVersion on
        /// the latest record, as when FProductInfo is null or empty, ends the method at once.
        /// </summary>
        public void ImportConnectionProfile()
        {
            ProductInfoRec aLastLatestVersionInfo = this.LastLatestProductVersionInfo;

            if (String.IsNullOrEmpty(aLastLatestVersionInfo.strVersion))
                return;
            
            string strCONNPOOLSourcePath;
            string strCONNPOOLDestPath;
            string strData = Environment.GetEnvironmentVariable("APPDATA");

            // Sources below 7.0 keep connections in CONN.INI, which
            // MigrateCONNFromOldVersionsBefore700 converts, so no copy follows.
            switch (TParaComm.GetProductVersionEnum(aLastLatestVersionInfo.strVersion))
            {
                case TMigrationSupportedVersion.QSOSS650:
                case TMigrationSupportedVersion.QSOSS651:
                case TMigrationSupportedVersion.QSOSS65Or66:
                case TMigrationSupportedVersion.QSOSS660:
                case TMigrationSupportedVersion.QSOSS661:
                    MigrateCONNFromOldVersionsBefore700();
                    return;
            }
                
            string strVersion = "\\" + aLastLatestVersionInfo.strVersion.ToString();

            // Destination is the product folder under APPDATA, with the running version as a
            // subfolder when that version string is non-empty.
            if (TBaseCommon.GetTinyProductVersion().Equals(string.Empty))
            {
                strCONNPOOLDestPath = strData + "\\Quest Software\\" + TBaseCommon.SQLOPTIMIZER + "\\CONNPOOL.INI";
            }
            else
            {
                strCONNPOOLDestPath = strData + "\\Quest Software\\" + TBaseCommon.SQLOPTIMIZER + "\\" + TBaseCommon.GetTinyProductVersion() + "\\CONNPOOL.INI";
            }

            // Each edition tries its folder's version subfolder and then the folder itself; the
            // first file that exists decides, and a failed copy is not followed by the fallback.
            // Example: Trial 9.0 tries the Trial folder's 9.0 subfolder, then the Trial folder.
            // Any edition other than these three copies nothing.
            switch  (aLastLatestVersionInfo.peEdition)
            {
                case TProductEdition.Production:
                    //PROD

                    strCONNPOOLSourcePath = strData + "\\Quest Software\\Quest SQL Optimizer for SQL Server" + strVersion + "\\CONNPOOL.INI";

                    if (File.Exists(strCONNPOOLSourcePath))
                    {
                        try
                        {
                            // File.Copy without overwrite throws when the destination already
                            // exists; the empty catch swallows that and any other error, so an
                            // existing profile is kept.
                            File.Copy(strCONNPOOLSourcePath, strCONNPOOLDestPath);
                        }
                        catch { }
                        return;

                    }
                    
                    strCONNPOOLSourcePath = strData + "\\Quest Software\\Quest SQL Optimizer for SQL Server" + "\\CONNPOOL.INI";
                    
                    if (File.Exists(strCONNPOOLSourcePath))
                    {
                        try
                        {
                            File.Copy(strCONNPOOLSourcePath, strCONNPOOLDestPath);
                        }
                        catch { }
                        
                        return;
                    }
                    break;

                case TProductEdition.Trial:

                    //TRIAL
                    strCONNPOOLSourcePath = strData + "\\Quest Software\\Quest SQL Optimizer for SQL Server Trial" + strVersion + "\\CONNPOOL.INI";

                    if (File.Exists(strCONNPOOLSourcePath))
                    {
                        try
                        {
                            File.Copy(strCONNPOOLSourcePath, strCONNPOOLDestPath);
                        }
                        catch { }
                        return;
                    }

                    strCONNPOOLSourcePath = strData + "\\Quest Software\\Quest SQL Optimizer for SQL Server Trial" + "\\CONNPOOL.INI";

                    if (File.Exists(strCONNPOOLSourcePath))
                    {
                        try
                        {
                            File.Copy(strCONNPOOLSourcePath, strCONNPOOLDestPath);
                        }
                        catch { }
                        return;
                    }
                    break;

                case TProductEdition.Beta:
                    //BETA
                    strCONNPOOLSourcePath = strData + "\\Quest Software\\Quest SQL Optimizer for SQL Server Beta" + strVersion + "\\CONNPOOL.INI";

                    if (File.Exists(strCONNPOOLSourcePath))
                    {
                        try
                        {
                            File.Copy(strCONNPOOLSourcePath, strCONNPOOLDestPath);
                        }
                        catch { }
                        return;

                    }


                    strCONNPOOLSourcePath = strData + "\\Quest Software\\Quest SQL Optimizer for SQL Server Beta" + "\\CONNPOOL.INI";

                    if (File.Exists(strCONNPOOLSourcePath))
                    {
                        try
                        {
                            File.Copy(strCONNPOOLSourcePath, strCONNPOOLDestPath);
                        }
                        catch { }
                        
                    }
                    break;
                
            }
        }

        #region event handler
        /// <summary>
        /// Shows the install path for the selected item and hides both labels for a blank path, no
        /// selection or an empty path list.
        /// </summary>
        private void lbInstalledProduct_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if ((this.aryInstallFolder.Count > 0) && (lbInstalledProduct.SelectedIndex >= 0))
            {
                this.labFolderPath.Text = (string)this.aryInstallFolder[lbInstalledProduct.SelectedIndex];
                this.labFolder.Visible = (this.labFolderPath.Text.Trim() != string.Empty);
                this.labFolderPath.Visible = (this.labFolderPath.Text.Trim() != string.Empty);
            }
            else
            {
                this.labFolder.Visible = false;
                this.labFolderPath.Visible = false;
            }
        }

        /// <summary>
        /// Fired by the copy radio option; both radio handlers refresh the pages through
        /// UpdateUIEnable.
        /// </summary>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUIEnable();
        }

        private void radNotCopyFile_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUIEnable();
        }
        /// <summary>
        /// Keeps both pages consistent with the radio choice and the source version. Copying
        /// enables the product list and labels and names the first button Next, otherwise OK. The
        /// module boxes offered grow with the version: none below 7.0, Optimize SQL and Scan SQL
        /// for 7.0 to 8.0, plus Optimize Indexes for 8.5, plus Find SQL otherwise, each enabled
        /// only while the user-files box is checked.
        /// </summary>
        private void UpdateUIEnable()
        {
            labFolder.Enabled = radCopyFile.Checked;
            labFolderPath.Enabled = radCopyFile.Checked;
            lbInstalledProduct.Enabled = radCopyFile.Checked;
            labDefault.Enabled = radCopyFile.Checked;
            btnOk.Text = radCopyFile.Checked ? "&Next >" : "OK";

            // Reads FSelectedProduct, so the version branch reflects the record taken when a
            // button last picked one.
            TMigrationSupportedVersion aMigrationSupportedVersion = TParaComm.GetProductVersionEnum(this.FSelectedProduct.strVersion);
            switch (aMigrationSupportedVersion)
            {
                case TMigrationSupportedVersion.QSOSS650:
                case TMigrationSupportedVersion.QSOSS651:
                case TMigrationSupportedVersion.QSOSS65Or66:
                case TMigrationSupportedVersion.QSOSS660:
                case TMigrationSupportedVersion.QSOSS661:
                    // Below 7.0 every file box is disabled and cleared, and OK's enabled state is
                    // left as it was. Clearing a checked box raises its CheckedChanged, which
                    // calls back into this method before the assignment chain finishes.
                    this.chkFindSQL.Enabled =  this.chkFiles.Enabled = this.chkUIA.Enabled = this.chkSQLLab.Enabled = this.chkScanner.Enabled = false;
                    this.chkFindSQL.Checked = this.chkFiles.Checked = this.chkUIA.Checked = this.chkSQLLab.Checked = this.chkScanner.Checked = false;
                    break;
                case TMigrationSupportedVersion.QSOSS700:
                case TMigrationSupportedVersion.QSOSS710:
                case TMigrationSupportedVersion.QSOSS750:
                case TMigrationSupportedVersion.QSOSS800:
                    this.chkFiles.Enabled = true;
                    this.chkSQLLab.Enabled = this.chkScanner.Enabled = chkFiles.Checked;
                    this.chkUIA.Enabled = false; this.chkUIA.Checked = false;
                    // OK needs settings, or user files with at least one offered module. Example:
                    // settings clear, files and Scan SQL checked gives true; files checked with no
                    // module gives false.
                    this.btnConfirmMigrate.Enabled = this.chkSettings.Checked || (this.chkFiles.Checked && (this.chkScanner.Checked || this.chkSQLLab.Checked));
                    this.chkFindSQL.Enabled = false; this.chkFindSQL.Checked = false;
                    break;
                case TMigrationSupportedVersion.QSOSS850:
                    this.chkFiles.Enabled = true;
                    this.chkUIA.Enabled = this.chkSQLLab.Enabled = this.chkScanner.Enabled = chkFiles.Checked;
                    this.btnConfirmMigrate.Enabled = this.chkSettings.Checked || (this.chkFiles.Checked && (this.chkScanner.Checked || this.chkSQLLab.Checked || this.chkUIA.Checked));
                    this.chkFindSQL.Enabled = false; this.chkFindSQL.Checked = false;
                    break;
                default:
                    this.chkFiles.Enabled = true;
                    // Reached by 9.0, 9.5 and any other value the enum lookup returns outside the
                    // listed cases.
                    this.chkScanner.Enabled = this.chkSQLLab.Enabled = this.chkUIA.Enabled = this.chkFindSQL.Enabled  = chkFiles.Checked;
                    this.btnConfirmMigrate.Enabled = this.chkSettings.Checked || (this.chkFiles.Checked && (this.chkScanner.Checked || this.chkSQLLab.Checked || this.chkUIA.Checked || this.chkFindSQL.Checked));
                    break;

            }
        }

        /// <summary>
        /// True when the copy option is selected; with the other option both buttons close the form
        /// without migrating.
        /// </summary>
        public bool IsMigrationNeeded
        {
            get
            {
                return this.radCopyFile.Checked;
            }
        }

        public bool IsMigrateSettingsNeeded
        {
            get
            {
                return this.chkSettings.Checked;
            }
        }

        /// <summary>
        /// Each module flag needs both the parent user-files box and the module's own box, so
        /// clearing the parent turns every module off even though the disabled child boxes keep
        /// their checks.
        /// </summary>
        public bool IsMigrateOptimizeSQLFilesNeeded
        {
            get
            {
                return this.chkFiles.Checked && this.chkSQLLab.Checked;
            }
        }
        public bool IsMigrateUIAFilesNeeded
        {
            get
            {
                return this.chkFiles.Checked && this.chkUIA.Checked;
            }
        }
        public bool IsMigrateScanSQLFilesNeeded
        {
            get
            {
                return this.chkFiles.Checked && this.chkScanner.Checked;
            }
        }
        public bool IsMigrateFindSQLFilesNeeded
        {
            get
            {
                return this.chkFiles.Checked && this.chkFindSQL.Checked;
            }
        }

        /// <summary>
        /// Builds the edition's folder under APPDATA, with " Beta" or " Trial" added to the product
        /// folder name, and appends aVersionNumber as a subfolder unless it is blank or the running
        /// version string is empty. The path ends with a backslash, and an empty string is returned
        /// when the folder does not exist. Example: atTrial with "9.0" gives the Trial folder's
        /// "9.0\" subfolder if present.
        /// </summary>
        private string GetTargetApplicationData(string aVersionNumber, ApplicationType aEdition)
        {
            string aDestRootPathCompleteName = "Quest SQL Optimizer for SQL Server";
            string strDestRootPath;
            string strSRootPath;
            switch(aEdition)
            {
                case ApplicationType.atBeta:
                    aDestRootPathCompleteName += " Beta";
                    break;
                case ApplicationType.atTrial:
                    aDestRootPathCompleteName += " Trial";
                    break;
            }
            strSRootPath = System.Environment.GetEnvironmentVariable("APPDATA");
            // Callers pass string.Empty for the unversioned edition folder, as PerformMigration
            // does for most versions.
            if (TCommon.GetTinyProductVersion().Equals(string.Empty) || aVersionNumber.Trim().ToString() == string.Empty )
            {
                strDestRootPath = strSRootPath + @"\Quest Software\" + aDestRootPathCompleteName + @"\";
            }
            else
            {
                strDestRootPath = strSRootPath + @"\Quest Software\" + aDestRootPathCompleteName + @"\" + aVersionNumber + @"\";
            }

            if (! Directory.Exists(strDestRootPath))
            {
                return String.Empty;
            }
            return strDestRootPath;
        }
        

        /// <summary>
        /// Copies the SQL classification rule values from the source product's preferences key to
        /// the running product's, with edition suffixes from AppEditionToString and version subkeys
        /// from the source record and the running version.
        /// </summary>
        private void MigrateSQLClassification(ProductInfoRec FromProduct)
        {
            string FromAppName = AppEditionToString(FromProduct.peEdition);
            // The target edition comes from the running application type, not from the source
            // record.
            string ToAppName = AppEditionToString(TParaComm.GetProductEditionEnum(TCommon.GetApplicationType()));
            // The source version must have at least two dot-separated parts. Sources older than
            // 9.5 use only major and minor, so "8.5.0" becomes "8.5"; 9.5 and later use the full
            // version, as their data keys do.
            string[] FromVerSplit = FromProduct.strVersion.Split(new Char [] {'.'});

            //Major,Minor, no QSOSS version.
            string FromQSOVer = FromVerSplit[0] + "." + FromVerSplit[1];
            if (TParaComm.GetProductVersionEnum(FromProduct.strVersion) >= TMigrationSupportedVersion.QSOSS950)
                FromQSOVer = FromProduct.strVersion;
            string ToQSOVer = TCommon.GetTinyProductVersion();

            // Example: a Trial 8.5.0 source opens the product key with " Trial" appended, then
            // "8.5\Preferences\General\SQL Classification\Rules".
            string FromSQLClassRegPath = String.Format(@"Software\Quest Software\Quest SQL Optimizer for SQL Server{0}\{1}\Preferences\General\SQL Classification\Rules", FromAppName, FromQSOVer  );
            String ToSQLClassRegPath = String.Format(@"Software\Quest Software\Quest SQL Optimizer for SQL Server{0}\{1}\Preferences\General\SQL Classification\Rules", ToAppName , ToQSOVer);

            // A missing source key returns before the target is touched, so existing target rules
            // survive.
            RegistryKey FromSQLClassKey = Registry.CurrentUser.OpenSubKey(FromSQLClassRegPath);
            if (FromSQLClassKey == null)
            {
                return;
            }

            // The target rules key is deleted and recreated once the source is found. Any
            // existing rules are cleared even when the source has none, leaving an empty key.
            Registry.CurrentUser.DeleteSubKey(ToSQLClassRegPath,false );
            RegistryKey ToSQLClassKey = Registry.CurrentUser.CreateSubKey(ToSQLClassRegPath);
            
            string[] ValueNames = FromSQLClassKey.GetValueNames();
            if (ValueNames.Length == 0)
            {
                return;
            }
            
            // NOTE: We assume that all the rules are string and not a binary.
            for (int i = 0; i < ValueNames.Length; i++)
            {
                string buf = (string)(FromSQLClassKey.GetValue(ValueNames[i]));
                ToSQLClassKey.SetValue(ValueNames[i], buf, RegistryValueKind.String);
            }
            TBaseLogMessage.SendLog(LogCategory.Debug, "Migration Debug: It's OK during migrating SQL Classification");
        }

        /// <summary>
        /// Gives the suffix appended to the product's registry and folder names: " Beta" or "
        /// Trial" with a leading space, and an empty string for Production or any other value, so
        /// the base name is used.
        /// </summary>
        private string AppEditionToString(TProductEdition aEdition)
        {
            switch (aEdition)
            {
                case TProductEdition.Beta:
                    return @" Beta";
                case TProductEdition.Trial:
                    return @" Trial";
                case TProductEdition.Production:
                default:
                    return "";

            }
        }
        #endregion


    
        
        
        /// <summary>
        /// Migrate the CONN.INI to CONNPOOL.INI from old versions before version 7.0 into latest engine version.
        /// </summary>
        public void MigrateCONNFromOldVersionsBefore700()
        {
            // Reads CONN.INI from the production edition's unversioned folder and appends
            // converted entries to CONNPOOL.INI in the running version's folder; a missing
            // CONN.INI ends the method with nothing written.
            string strAppDataPath = Environment.GetEnvironmentVariable("AppData");
            string strOldConnPoolIni = strAppDataPath + @"\Quest Software\Quest SQL Optimizer for SQL Server\CONN.INI";
            if (!File.Exists(strOldConnPoolIni))
            {
                return;
            }

            string strRootPath = GetTargetApplicationData(TCommon.GetTinyProductVersion(), TCommon.GetApplicationType());

            string strNewConnPoolIni = strRootPath + @"CONNPOOL.INI";
            // Opened in append mode with Unicode encoding, so a second run adds the same entries
            // again after the existing ones.
            using (StreamWriter writer = new StreamWriter(strNewConnPoolIni, true, Encoding.Unicode))
            {
                using (StreamReader srOldConnIni = new StreamReader(strOldConnPoolIni))
                {
                    string strLine;
                    string strLineTemp;
                    string strUserName;
                    string strDatabaseName;

                    while ((strLine = srOldConnIni.ReadLine()) != null)
                    {
                        // Only section headers qualify: longer than 20 characters with
                        // "Connection" at positions 1 to 10, as in "[Connection0000001_sa@SRV1]".
                        // Every other line is skipped; the fields below are written new from the
                        // header alone.
                        if (strLine.Length > 20 && strLine.Substring(1, 10) == "Connection")
                        {
                            // An '@' at position 18 means no user name before the server and is
                            // treated as Windows authentication; otherwise position 18 is a
                            // separator and the user name starts at 19.
                            if (strLine[18] == '@')
                            {
                                //integrated login.
                                strLineTemp = strLine;
                                strUserName = WindowsIdentity.GetCurrent().Name;
                                strDatabaseName = strLine.Substring(19, strLine.LastIndexOf(']') - 19);
                                // Inserting at the last ']' first keeps index 18 valid for the
                                // second insert, because 18 lies before that bracket. Example:
                                // "[Connection0000001@SRV1]" gives server "SRV1" and becomes
                                // "[Connection0000001_<current Windows user>@SRV1(WindowsAuth)]".
                                strLineTemp = strLineTemp.Insert(strLine.LastIndexOf(']'), "(WindowsAuth)");
                                strLineTemp = strLineTemp.Insert(18, "_" + strUserName);
                                writer.WriteLine(strLineTemp);
                                // Passwords are not carried over; each entry gets an empty
                                // password with saving turned off.
                                writer.WriteLine("Password=");
                                writer.WriteLine("Save Password=FALSE");
                                writer.WriteLine("User Name=" + strUserName);
                                writer.WriteLine("Database Server=" + strDatabaseName);
                                writer.WriteLine("Authentication=WindowsAuth");
                                // WriteLine("\n") writes the newline plus the writer's own line
                                // terminator, leaving blank lines between entries.
                                writer.WriteLine("\n");
                            }
                            else
                            {
                                //SQL Native
                                strLineTemp = strLine;
                                // Example: "[Connection0000001_sa@SRV1]" gives user "sa" from 19
                                // up to the last '@', server "SRV1" between that '@' and the last
                                // ']', and the header "[Connection0000001_sa@SRV1(SQLNative)]".
                                strUserName = strLineTemp.Substring(19, strLine.LastIndexOf('@') - 19);
                                strDatabaseName = strLineTemp.Substring(strLine.LastIndexOf('@') + 1, strLine.LastIndexOf(']') - strLine.LastIndexOf('@') - 1);
                                strLineTemp = strLineTemp.Insert(strLine.LastIndexOf(']'), "(SQLNative)");

                                writer.WriteLine(strLineTemp);
                                writer.WriteLine("Password=");
                                writer.WriteLine("Save Password=FALSE");
                                writer.WriteLine("User Name=" + strUserName);
                                writer.WriteLine("Database Server=" + strDatabaseName);
                                writer.WriteLine("Authentication=SQLNative");
                                writer.WriteLine("\n");
                            }
                        }
                    }
                }
                writer.Close();
            }
        }

        /// <summary>
        /// Returns to the product page; choices on both pages are kept.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.panSelectMigrateType.SendToBack();
            this.panSelect.BringToFront();
        }

        /// <summary>
        /// Handles OK on the second page: picks the record as btnOk_Click does, then, when copying
        /// is chosen and the record has an ID, disables the first page, runs PerformMigration,
        /// flags TConnectionManager as migrated and reloads state. The designer sets this button's
        /// DialogResult to OK, so the form closes with OK whether or not migration ran.
        /// </summary>
        private void btnConfirmMigrate_Click(object sender, EventArgs e)
        {
            if (this.lbInstalledProduct.SelectedIndex >= 0)
            {
                this.intSelectedIndex = this.lbInstalledProduct.SelectedIndex;

                if (this.FSelectedProduct.strProductID != string.Empty)
                {
                    this.FSelectedProduct = FProductInfo[this.lbInstalledProduct.SelectedIndex];
                }
            }

            if (IsMigrationNeeded && this.SelectedProduct.strProductID != string.Empty)
            {
                this.lbInstalledProduct.Enabled = false;
                this.labDefault.Enabled = false;
                this.labFolder.Enabled = false;
                this.labFolderPath.Enabled = false;
                this.grpMigration.Enabled = false;
                this.btnOk.Enabled = false;
                this.PerformMigration();
                TConnectionManager.HasBeenMigrated = true;
                TParaComm.RefreshInstanceIfMigration();
                TConnectionManager.ReloadConnectionProfile();
            }
            this.Close();
        }

        /// <summary>
        /// Every check box handler calls UpdateUIEnable, so OK and the dependent boxes follow each
        /// change.
        /// </summary>
        private void chkSettings_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUIEnable();
        }

        private void chkFiles_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUIEnable();
        }

        private void chkSQLLab_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUIEnable();
        }

        private void chkUIA_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUIEnable();
        }

        private void chkScanner_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUIEnable();
        }
        private void chkFindSQL_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUIEnable();
        }
    }
}
