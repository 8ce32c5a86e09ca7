/*
 * Runs a wizard-style dialog that lets the user pick a previously installed edition and version of
 * the product, then copies its registry settings, layout files, module data folders and connection
 * entries into the locations used by the running version. Three panels fill the same client area
 * and are switched by z-order: the product list, the migration-type checkboxes and a progress
 * page. AddProductToList is expected to run first; it sorts the candidates so that higher version
 * enums come first, and it keeps FProductInfo and aryInstallFolder index-aligned with the list box
 * rows. The confirm button, or AutoMigrateFromUpgratedVeresion without the dialog, drives
 * PerformMigration. PerformMigration reads the source registry tree into a flat list, converts it
 * and hands each entry to MigrateRegistryValues, which acts on the entry's migration type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.DirectoryServices;
using System.Security.Principal;
using Microsoft.Win32;
using Torritix.Tuning.Common;
using Torritix.Tuning.Preferences;
using Torritix.Tuning.SQLSvr.Business.Common;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Business.DebugLog;

namespace Torritix.Tuning.SQLSvr.Common
{
	public partial class frmMigrationVersionSelector : BaseXtraForm
	{
        /// <summary>
        /// Install folder for each list box row, stored at the same index as the row and as
        /// FProductInfo. An entry is string.Empty when the record has no install path, so each row
        /// still has an entry.
        /// </summary>
        ArrayList aryInstallFolder;
		/// <summary>
		/// Index of the list box row the user confirmed; it stays -1 until btnOk_Click or
		/// btnConfirmMigrate_Click records a selection.
		/// </summary>
		public int intSelectedIndex;
		/// <summary>
		/// Product ID that AddProductToList preselects in the list box. Set it before calling
		/// AddProductToList; the constructor's "-1" matches nothing unless a record's ID is that
		/// exact text.
		/// </summary>
		public string strRegValue;
        /// <summary>
        /// Candidate products in sorted order, stored by AddProductToList. It is null until then,
        /// which GetLastLatestVersionInfo checks for.
        /// </summary>
        private List<ProductInfoRec> FProductInfo;

        /// <summary>
        /// Returns the stored list itself, so any change a caller makes alters what the button
        /// handlers index into.
        /// </summary>
        public List<ProductInfoRec> ProductInfo
        {
            get
            { 
                return FProductInfo;
            }
        }

        /// <summary>
        /// Product chosen as the migration source. It starts as an empty record. The button
        /// handlers replace it with the FProductInfo entry at the selected row, and
        /// AutoMigrateFromUpgratedVeresion replaces it with a record that holds only a version and
        /// an edition.
        /// </summary>
        private ProductInfoRec FSelectedProduct = new ProductInfoRec();

        /// <summary>
        /// PerformMigration, UpdateUIEnable, MigrateSQLClassification and the button handlers all
        /// read the source version and edition through this value.
        /// </summary>
        public ProductInfoRec SelectedProduct
        {
            get
            {
                return FSelectedProduct;
            }
            set
            { 
                FSelectedProduct = value;
            }
        }

        public frmMigrationVersionSelector()
        {
            InitializeComponent();
            // The three pages are docked Fill on top of one another. The designer adds
            // panSelectMigrateType first, which leaves it on top, so panSelect is raised here to
            // make the product list the first page shown.
            panSelect.BringToFront();
            aryInstallFolder = new ArrayList();

            // Both defaults mean no selection: -1 as a row index, and "-1" as a product ID that
            // AddProductToList compares with each record.
            intSelectedIndex = -1;
            strRegValue = "-1";
            this.Icon = TCommon.GetProductIcon();
            // Replaces the designer caption with the product name and the current short version.
            this.Text = TCommon.DELLSQLOPTIMIZER + " " + TCommon.GetTinyProductVersion() + " - Initial Setup";
        }

        /// <summary>
        /// Returns a new list ordered by ascending CalProductValue, so the highest version enum
        /// comes first. Result is first filled with the input so that it has the right length for
        /// indexed writes. Each product is then written at the position its value takes in the
        /// sorted value list. Example: values -48, -58 and -53 sort to -58, -53, -48, so the second
        /// input goes to slot 0, the third to slot 1 and the first to slot 2.
        /// </summary>
        private List<ProductInfoRec> PerformSorting(List<ProductInfoRec> aProdInfo)
        {
            List<ProductInfoRec> Result = new List<ProductInfoRec>(aProdInfo.Count);
            List<int> lValue = new List<int>(aProdInfo.Count);

            for (int j = 0; j < aProdInfo.Count; ++j)
            {
                lValue.Add(-1);
                Result.Add(aProdInfo[j]);
            }

            for (int j = 0; j < aProdInfo.Count; ++j)
            {
                // Values are computed once here for sorting; the placement loop below computes
                // each product's value again to look up its sorted position.
                lValue[j] = CalProductValue(aProdInfo[j]);
            }
            lValue.Sort();

            foreach(ProductInfoRec prodInfo in aProdInfo)
            {
                int j = lValue.IndexOf(CalProductValue(prodInfo));
                if (j >= 0)
                {
                    Result[j] = prodInfo;
                }

            }

            return Result;
        }

        /// <summary>
        /// Recomputed on every read by scanning FProductInfo; an empty record comes back when no
        /// list has been loaded.
        /// </summary>
        public ProductInfoRec LastLatestProductVersionInfo
        {
            get
            {
                return GetLastLatestVersionInfo();
            }
        }

        /// <summary>
        /// Picks the product with the lowest CalProductValue, which is the one with the highest
        /// version enum. The first product seeds lastValue and aProdInfo. Only a strictly lower
        /// value replaces the choice, so among equal values the earliest product in the list is
        /// kept.
        /// </summary>
        private ProductInfoRec GetLastLatestVersionInfo()
        {
            ProductInfoRec aProdInfo = new ProductInfoRec();
            int lastValue = -1;
            int currentValue = -1;

            if (FProductInfo != null)
            {
                foreach (ProductInfoRec prodInfo in FProductInfo)
                {
                    currentValue = this.CalProductValue(prodInfo);
                    if (lastValue == -1)
                    {
                        lastValue = CalProductValue(prodInfo);
                        aProdInfo = prodInfo;
                    }

                    if (currentValue < lastValue)
                    {
                        lastValue = currentValue;
                        aProdInfo = prodInfo;
                    }
                }
            }

            return aProdInfo;

        }

        /// <summary>
        /// Ranks a product. The version enum multiplied by -5 dominates, the edition enum is added,
        /// and one more is added when the product ID contains the substring tested below. Example:
        /// a version enum of 12 and an edition enum of 1 give -60 + 1 = -59, or -58 with the
        /// substring. A version enum of 13 starts at -65, so one version step outweighs edition
        /// offsets smaller than 5.
        /// </summary>
        private int CalProductValue(ProductInfoRec aProduct)
        {
            int lValue = ((int)TParaComm.GetProductVersionEnum(aProduct.strVersion)) * -5 + (int)aProduct.peEdition;
            if (!string.IsNullOrEmpty(aProduct.strProductID) && aProduct.strProductID.IndexOf("Toad") >= 0)
            {
                ++lValue;
            }
            return lValue;
        }

        /// <summary>
        /// Sorts the given products, keeps them as FProductInfo and appends one display line per
        /// product to the list box, so that row i, FProductInfo[i] and aryInstallFolder[i] describe
        /// the same product. It then selects a row and shows that row's install folder.
        /// </summary>
        public void AddProductToList(List<ProductInfoRec> aProdInfo)
        {
            // The parameter is reassigned to the sorted copy so that the loop below adds rows in
            // sorted order.
            aProdInfo = PerformSorting(aProdInfo);
            FProductInfo = aProdInfo;

            
            string aDisplayText = string.Empty;
            int aSelIndex = -1;
            aryInstallFolder.Clear ();
            TMigrationSupportedVersion r;
            foreach (ProductInfoRec aInfo in aProdInfo)
            {
                r = TParaComm.GetProductVersionEnum(aInfo.strVersion);
                // The display text depends on the version group. The combined 6.x enum uses the
                // stored name. Versions 6.5.0 to 9.5 use a fixed name chosen by edition. Versions
                // 9.6 and 10.0 use the stored name and version. Any other version is formatted by
                // edition.
                switch (r)
                {
                    case TMigrationSupportedVersion.v65:
                        aDisplayText = aInfo.strProductName + " (Version 6.6 or 6.5)";
                        break;

                    case TMigrationSupportedVersion.v650:
                    case TMigrationSupportedVersion.v651:
                    case TMigrationSupportedVersion.v660:
                    case TMigrationSupportedVersion.v661:
                    case TMigrationSupportedVersion.v700:
                    case TMigrationSupportedVersion.v710:
                    case TMigrationSupportedVersion.v750:
                    case TMigrationSupportedVersion.v800:
                    case TMigrationSupportedVersion.v850:
                    case TMigrationSupportedVersion.v900:
                    case TMigrationSupportedVersion.v950:
                        // For these versions the stored product name is not used; the text is
                        // built from a fixed name picked by edition plus the version string.
                        if (aInfo.peEdition == TProductEdition.Trial)
                        {
                            aDisplayText = "Quest SQL Optimizer for SQL Server Trial (Version " + aInfo.strVersion + ")";
                        }
                        else
                        if (aInfo.peEdition == TProductEdition.Beta)
                        {
                            aDisplayText = "Quest SQL Optimizer for SQL Server Beta (Version " + aInfo.strVersion + ")";
                        }
                        else
                        {
                            aDisplayText = "Quest SQL Optimizer for SQL Server (Version " + aInfo.strVersion + ")";
                        }
                        break;
                    
                    case TMigrationSupportedVersion.v960:
                    case TMigrationSupportedVersion.v1000:
                        aDisplayText = aInfo.strProductName + " (Version " + aInfo.strVersion + ")";
                        break;
                    // Versions outside the listed ones are formatted by edition, and only a beta
                    // edition shows the build number.
                    default:
                        switch (aInfo.peEdition)
                        {
                            case TProductEdition.Normal:
                            case TProductEdition.Trial:
                                aDisplayText = aInfo.strProductName + " (Version " + aInfo.strVersion + ")";
                                break;
                            case TProductEdition.Beta:
                                aDisplayText = aInfo.strProductName + " (Version " + aInfo.strVersion + " Build " + aInfo.strBuildNumber + ")";
                                break;
                        }
                        break;
                }
                
                this.lbInstalledProduct.Items.Add(aDisplayText);
                // An entry is added for every product, empty when there is no install path, so
                // that the folder list keeps its index alignment with the list rows.
                if (!string.IsNullOrEmpty(aInfo.strInstallPath))
                {
                    aryInstallFolder.Add(aInfo.strInstallPath);
                }
                else
                {
                    aryInstallFolder.Add(string.Empty);
                }

                // A record with no product ID selects row 0, and a record whose ID equals
                // strRegValue selects its own row. Later records in the loop override earlier
                // ones. Example: with strRegValue "X" and IDs A, X and none, the second row is
                // chosen first and the third record then resets the choice to row 0.
                if (string.IsNullOrEmpty(aInfo.strProductID))
                {
                    aSelIndex = 0;
                }
                else if (aInfo.strProductID.Equals(strRegValue))
                {
                    // Count - 1 is the row just added for this record.
                    aSelIndex = this.lbInstalledProduct.Items.Count - 1;
                }

            }

            // With no rows, nothing is selected and the folder labels keep their designer state.
            if (this.lbInstalledProduct.Items.Count > 0)
            {
                if (aSelIndex >= 0)
                {
                    this.lbInstalledProduct.SelectedIndex = aSelIndex;
                }
                else
                {
                    // No rule matched, so the first row, which holds the highest-ranked product,
                    // is selected.
                    this.lbInstalledProduct.SelectedIndex = 0;
                }

                // Uses the same display logic as lbInstalledProduct_SelectedIndexChanged: both
                // folder labels hide when the path is blank or whitespace.
                if (aryInstallFolder.Count > 0 && this.lbInstalledProduct.SelectedIndex >= 0)
                {
                    this.labFolderPath.Text = (string)aryInstallFolder[this.lbInstalledProduct.SelectedIndex];
                    this.labFolder.Visible = this.labFolderPath.Text.Trim() != string.Empty;
                    this.labFolderPath.Visible = this.labFolderPath.Text.Trim() != string.Empty;
                }
                else
                {
                    this.labFolder.Visible = false;
                    this.labFolderPath.Visible = false;
                }
            }

        }
        
        /// <summary>
        /// Runs the migration without showing the choice pages, for a source known only by its
        /// version string and edition. The record has no product ID or name; PerformMigration reads
        /// only the version and edition from it. Which parts get copied still follows the current
        /// checkbox states. Afterwards, instance data and connection profiles are reloaded.
        /// </summary>
        public void AutoMigrateFromUpgratedVeresion(string UpgradedVersion, TProductEdition aEdition)
        {
            ProductInfoRec aProduct1 = new ProductInfoRec();
            aProduct1.strVersion = UpgradedVersion;
            FSelectedProduct = aProduct1;
            FSelectedProduct.peEdition = aEdition;
            PerformMigration();
            // The reloads happen only after PerformMigration returns, so the refreshed instance
            // data and connection profiles see the migrated registry values and files.
            TParaComm.RefreshInstanceIfMigration();
            TBaseLogMessage.SendLog(LogCategory.RelatedWithMigration, "Migraiton Debug: After RefreshInstanceIfMigration()");
            Torritix.Tuning.SQLSvr.ConnectionPoolWrapper.TConnectionManager.ReloadConnectionProfile();
            TBaseLogMessage.SendLog(LogCategory.RelatedWithMigration, "Migraiton Debug: After ReloadConnectionProfile()");
        }

        /// <summary>
        /// Leaves the product page. It first refreshes FSelectedProduct from the selected row. If
        /// copying is chosen and the product has an ID, it shows the migration-type page; otherwise
        /// it closes the form.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.lbInstalledProduct.SelectedIndex >= 0)
            {
                this.intSelectedIndex = this.lbInstalledProduct.SelectedIndex;
                // FSelectedProduct is replaced only while its own ID is not string.Empty. Once a
                // record with an empty ID has been taken, later clicks keep that record.
                if (FSelectedProduct.strProductID != string.Empty)
                {
                    FSelectedProduct = FProductInfo[this.lbInstalledProduct.SelectedIndex];
                }
            }

            if (IsMigrationNeeded && SelectedProduct.strProductID != string.Empty)
            {
                // Puts the chosen product's name and version into the page heading in place of the
                // $VERSION_NAME marker.
                lblIntroduction.Text = "Select the user files and settings that you would like to migrate from $VERSION_NAME:".
                                    Replace("$VERSION_NAME", this.SelectedProduct.strProductName + " " + this.SelectedProduct.strVersion);
                // Which checkboxes are available depends on the selected source version, so the
                // states are recalculated before the page is shown.
                this.UpdateUIEnable();

                // Switches pages by z-order: the product page goes behind and the migration-type
                // page comes to the front.
                this.panSelect.SendToBack();
                this.panSelectMigrateType.BringToFront();
            }
            else
            {
                btnOk.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Copies the selected product's data into the running version. It maps the version string
        /// to an enum, locates the edition's registry root and opens the source preferences key. It
        /// reads that key's values into a flat list, converts the list with
        /// TMigrateRegistry.RegistryMigration and applies the result through MigrateRegistryValues.
        /// 6.x sources also convert the old connection file; 7.0 and later sources also copy the
        /// SQL Classification rules. Nothing is copied when the source key cannot be opened.
        /// </summary>
        private void PerformMigration()
        {
            TBaseLogMessage.SendLog(LogCategory.RelatedWithMigration, "Migration Debug: Begin migration");
            // Shows the progress page; MigrateRegistryValues updates the labels on it while it
            // works.
            panProgress.BringToFront();
            TMigrationSupportedVersion fromMigrateVersion;
            string dataDirectory = String.Empty;

            // For most versions, the two-part and three-part spellings map to the same enum. "6.5"
            // and "6.6" share one combined enum, while "6.5.0", "6.5.1", "6.6.0" and "6.6.1" each
            // get their own. Any other string maps to OldMigrateFilesUnchange, which the later
            // switch rejects by throwing.
            switch (SelectedProduct.strVersion)
            {
                case "6.5.0":
                    fromMigrateVersion = TMigrationSupportedVersion.v650;
                    break;
                case "6.5.1":
                    fromMigrateVersion = TMigrationSupportedVersion.v651;
                    break;
                case "6.5":
				case "6.6":
                    fromMigrateVersion = TMigrationSupportedVersion.v65;
                    break;
                case "6.6.0":
                    fromMigrateVersion = TMigrationSupportedVersion.v660;
                    break;
                case "6.6.1":
                    fromMigrateVersion = TMigrationSupportedVersion.v661;
                    break;
                case "7.0.0":
                case "7.0":
                    fromMigrateVersion = TMigrationSupportedVersion.v700;
                    break;
                case "7.1.0":
                case "7.1":
                    dataDirectory = SelectedProduct.strVersion;
                    fromMigrateVersion = TMigrationSupportedVersion.v710;
                    break;
                case "7.5.0":
                case "7.5":
                    fromMigrateVersion = TMigrationSupportedVersion.v750;
                    break;
                case "8.0.0":
                case "8.0":
                    fromMigrateVersion = TMigrationSupportedVersion.v800;
                    break;
                case "8.5.0":
                case "8.5":
                    fromMigrateVersion = TMigrationSupportedVersion.v850;
                    break;
                case "9.0.0":
                case "9.0":
                    fromMigrateVersion = TMigrationSupportedVersion.v900;
                    break;
                case "9.5.0":
                case "9.5":
                    fromMigrateVersion = TMigrationSupportedVersion.v950;
                    break;
                case "9.6.0":
                case "9.6":
                    fromMigrateVersion = TMigrationSupportedVersion.v960;
                    break;
                case "10.0.0":
                case "10.0":
                    fromMigrateVersion = TMigrationSupportedVersion.v1000;
                    break;
                default:
                    fromMigrateVersion = TMigrationSupportedVersion.OldMigrateFilesUnchange;
                    break;          
            }

            // The key and folder name start as the full version string for every source; the
            // 7.0-and-later branch below may shorten it.
            dataDirectory = SelectedProduct.strVersion;
            // The target version enum comes from the running product's short version.
            TMigrationSupportedVersion aToMigrateVersion = TParaComm.GetProductVersionEnum(TCommon.GetTinyProductVersion());

            RegistryKey sourceAppDataRegKey = null;
            List<TMigrateRegistry.ListOfRegValue> listofRegValue = new List<TMigrateRegistry.ListOfRegValue>();
            ApplicationType aType = ApplicationType.Normal;
            // Selects the edition-specific registry root. The later reads go through TParaBase's
            // located registry key after this call, so the call has to run first. An edition not
            // listed keeps the Normal application type and makes no call.
            switch (SelectedProduct.peEdition)
            {
                case TProductEdition.Beta:
                    TBaseLogMessage.SendLog(LogCategory.RelatedWithMigration, "Migration Debug: Enter function GetLocatedRegKey()");
                    TParaBase.GetLocatedRegKey("Quest SQL Optimizer for SQL Server Beta");
                    TBaseLogMessage.SendLog(LogCategory.RelatedWithMigration, "Migration Debug: Exit function GetLocatedRegKey()");
                    aType = ApplicationType.Beta;
                    break;
                case TProductEdition.Normal:
                    TParaBase.GetLocatedRegKey("Quest SQL Optimizer for SQL Server");
                    aType = ApplicationType.Normal;
                    break;
                case TProductEdition.Trial:
                    TParaBase.GetLocatedRegKey("Quest SQL Optimizer for SQL Server Trial");
                    aType = ApplicationType.Trial;
                    break;
            }

            TBaseLogMessage.SendLog(LogCategory.RelatedWithMigration, SelectedProduct.peEdition.ToString());

            switch (fromMigrateVersion)
            {
                case TMigrationSupportedVersion.v650:
                case TMigrationSupportedVersion.v651:
                case TMigrationSupportedVersion.v65:
                case TMigrationSupportedVersion.v660:
                case TMigrationSupportedVersion.v661:
                    // 6.x sources keep their preferences under a fixed subkey rather than a
                    // version-named one.
                    sourceAppDataRegKey = TParaBase.LocatedRegHKCUQuestSQLOptimizer.OpenSubKey("Current Version\\Preferences");
                    break;
                case TMigrationSupportedVersion.v700:
                case TMigrationSupportedVersion.v710:
                case TMigrationSupportedVersion.v750:
                case TMigrationSupportedVersion.v800:
                case TMigrationSupportedVersion.v850:
                case TMigrationSupportedVersion.v900:
                case TMigrationSupportedVersion.v950:
                case TMigrationSupportedVersion.v960:
                case TMigrationSupportedVersion.v1000:

                    // Sources before 9.5 store their data under a two-part version name. Example:
                    // "7.1.0" has its last dot at 3 and its first dot at 1, so it becomes "7.1".
                    // "7.1" has a single dot, both indexes are 1, and it is kept as is. From 9.5
                    // on, the full string such as "9.5.0" is kept.
                    int lIndex = dataDirectory.LastIndexOf('.');
                    if ((int)fromMigrateVersion < (int)TMigrationSupportedVersion.v950 && lIndex > dataDirectory.IndexOf('.'))
                    {
                        dataDirectory = dataDirectory.Substring(0, lIndex);
                    }
                    TBaseLogMessage.SendLog(LogCategory.RelatedWithMigration, dataDirectory);
                    TBaseLogMessage.SendLog(LogCategory.RelatedWithMigration, TParaBase.LocatedRegHKCUQuestSQLOptimizer.Name);
                    sourceAppDataRegKey = TParaBase.LocatedRegHKCUQuestSQLOptimizer.OpenSubKey(dataDirectory);
                    // A missing source key is only logged; the null check below then skips all
                    // copying.
                    if (sourceAppDataRegKey == null)
                    {
                        TBaseLogMessage.SendLog(LogCategory.RelatedWithMigration, "TARGETROOTKEY IS NULL");
                    }
                    break;
                default:
                    // Reached for OldMigrateFilesUnchange, so an unknown version string stops the
                    // migration with an exception after the progress page has been shown.
                    throw new Exception("No such version");
            }
            if (sourceAppDataRegKey != null)
            {
                // 6.x values go through a dedicated conversion into the flat list; later versions
                // are read as a whole registry tree.
                if (fromMigrateVersion == TMigrationSupportedVersion.v660 ||
                    fromMigrateVersion == TMigrationSupportedVersion.v650 ||
                    fromMigrateVersion == TMigrationSupportedVersion.v651 ||
                    fromMigrateVersion == TMigrationSupportedVersion.v65 ||
                    fromMigrateVersion == TMigrationSupportedVersion.v661)
                {
                    TMigrateRegistry migrateRegistry = new TMigrateRegistry();
                    migrateRegistry.MigrateSomeRegistryValuesFromOldVersionBelow700(fromMigrateVersion, sourceAppDataRegKey, ref listofRegValue);
                }
                else
                {
                    TReadRegistry.ReadRegistryTree(sourceAppDataRegKey, ref listofRegValue);
                }

                if (listofRegValue != null)
                {
                    // The source list is tagged with its version so that RegistryMigration knows
                    // which layout it is converting from.
                    TMigrateRegistry.RegInfo sourceRegistryInfo = new TMigrateRegistry.RegInfo();
                    sourceRegistryInfo.RegValueList = listofRegValue;
                    sourceRegistryInfo.RegVersion = fromMigrateVersion;

                    TMigrateRegistry migrateRegistries = new TMigrateRegistry();
                    string CurrentTinyProductVersion = TCommon.GetTinyProductVersion();
                    TMigrateRegistry.RegInfo targetRegistryInfo = new TMigrateRegistry.RegInfo();
                    string targetAppDataPath = string.Empty;
                    // Data folder passed on to RegistryMigration and MigrateRegistryValues. It is
                    // the edition's base folder from GetTargetApplicationData plus a version
                    // folder. That folder is fixed for each version from 7.0 to 9.6, and for 10.0
                    // it is the running product's short version. 6.6.1 uses the base folder alone.
                    // Other 6.x versions ask for the full version folder, which gives string.Empty
                    // when that folder does not exist.
                    switch (fromMigrateVersion)
                    {
                        case TMigrationSupportedVersion.v661:
                            targetAppDataPath = this.GetTargetApplicationData(string.Empty, aType);
                            break;
                        case TMigrationSupportedVersion.v700:
                            targetAppDataPath = this.GetTargetApplicationData(string.Empty, aType) + "7.0" + "\\";
                            break;
                        case TMigrationSupportedVersion.v710:
                            targetAppDataPath = this.GetTargetApplicationData(string.Empty, aType) + "7.1" + "\\";
                            break;
                        case TMigrationSupportedVersion.v750:
                            targetAppDataPath = this.GetTargetApplicationData(string.Empty, aType) + "7.5" + "\\";
                            break;
                        case TMigrationSupportedVersion.v800:
                            targetAppDataPath = this.GetTargetApplicationData(string.Empty, aType) + "8.0" + "\\";
                            break;
                        case TMigrationSupportedVersion.v850:
                            targetAppDataPath = this.GetTargetApplicationData(string.Empty, aType) + "8.5" + "\\";
                            break;
                        case TMigrationSupportedVersion.v900:
                            targetAppDataPath = this.GetTargetApplicationData(string.Empty, aType) + "9.0" + "\\";
                            break;
                        case TMigrationSupportedVersion.v950:
                            targetAppDataPath = this.GetTargetApplicationData(string.Empty, aType) + "9.5.0" + "\\";
                            break;
                        case TMigrationSupportedVersion.v960:
                            targetAppDataPath = this.GetTargetApplicationData(string.Empty, aType) + "9.6.0" + "\\";
                            break;
                        case TMigrationSupportedVersion.v1000:
                            targetAppDataPath = this.GetTargetApplicationData(string.Empty, aType) + CurrentTinyProductVersion + "\\";
                            break;
                        default:
                            targetAppDataPath = this.GetTargetApplicationData(dataDirectory, aType);
                            break;
                    }
                    // Both branches apply the converted list the same way. 6.x sources then
                    // rebuild the connection file from the old format, while 7.0 and later sources
                    // copy the SQL Classification rules instead.
                    if (fromMigrateVersion == TMigrationSupportedVersion.v660 ||
                        fromMigrateVersion == TMigrationSupportedVersion.v650 ||
                        fromMigrateVersion == TMigrationSupportedVersion.v651 ||
                        fromMigrateVersion == TMigrationSupportedVersion.v65 ||
                        fromMigrateVersion == TMigrationSupportedVersion.v661)
                    {
                        targetRegistryInfo = migrateRegistries.RegistryMigration(sourceRegistryInfo, aToMigrateVersion, targetAppDataPath);
                        // MigrateRegistryValues runs only when the conversion produced at least
                        // one entry.
                        if (targetRegistryInfo != null && targetRegistryInfo.RegValueList.Count > 0)
                        {
                            MigrateRegistryValues(targetRegistryInfo, sourceAppDataRegKey, fromMigrateVersion, targetAppDataPath);
                        }
                        MigrateCONNFromOldVersionsBefore700();
                    }
                    else
                    if ((int)fromMigrateVersion >= (int)TMigrationSupportedVersion.v700)
                    {
                        targetRegistryInfo = migrateRegistries.RegistryMigration(sourceRegistryInfo, aToMigrateVersion, targetAppDataPath);
                        if (targetRegistryInfo != null && targetRegistryInfo.RegValueList.Count > 0)
                        {
                            MigrateRegistryValues(targetRegistryInfo, sourceAppDataRegKey, fromMigrateVersion, targetAppDataPath);
                        }
                        TBaseLogMessage.SendLog(LogCategory.RelatedWithMigration, "Migration Debug: It's OK after copying the CONNPOOL.INI");

                        // Locates the source rules key from FSelectedProduct's version and
                        // edition.
                        MigrateSQLClassification(FSelectedProduct);
                        TBaseLogMessage.SendLog(LogCategory.RelatedWithMigration, "Migration Debug: It's OK after Migrating SQL Classification");
                    }
                }
            }
            TBaseLogMessage.SendLog(LogCategory.RelatedWithMigration, "Migration Debug: End migration");
        }

        /// <summary>
        /// Applies each converted entry according to its MigrationType. aRegistryKey holds path
        /// segments. For registry entries, every segment except the last joins into the key path,
        /// and the last is the value name. For file entries, all segments join into the source file
        /// path, and the last is also the file name. Each case checks the checkbox-derived property
        /// that governs it, except HistorySql, which always copies.
        /// </summary>
        private void MigrateRegistryValues(TMigrateRegistry.RegInfo aTargetRegistryInfo, RegistryKey SourceRegKey, TMigrationSupportedVersion aFromMigrateVersion, string SourceAppDataPath)
        {
            // Reused across entries; the Setting and SQLRuleSet cases clear and rebuild it before
            // each write.
            StringBuilder targetRegKeyPath = new StringBuilder();
            foreach (TMigrateRegistry.ListOfRegValue lRegInfo in aTargetRegistryInfo.RegValueList)
            {
                switch (lRegInfo.MigrationType)
                {
                    case TMigrateRegistry.TMigrationType.Setting:
                        // At least two segments are needed so that there is both a key path and a
                        // value name.
                        if (this.IsMigrateSettingsNeeded && lRegInfo.aRegistryKey.Length >= 2)
                        {
                            lblMainProgress.Text = "Progress - Migrating User Settings...";
                            lblFrom.Text = "Registry:";
                            lblTo.Text = "";

                            lblFromPath.Text = targetRegKeyPath.ToString() + lRegInfo.aRegistryKey[lRegInfo.aRegistryKey.Length - 1].ToString();
                            lblToPath.Text = "";
                            // Lets the form repaint the progress labels while the migration runs
                            // on the UI thread.
                            Application.DoEvents();
							if (targetRegKeyPath.ToString() != string.Empty)
							{
								targetRegKeyPath.Remove(0, targetRegKeyPath.Length);
							}
							// Segments are joined without separators, so they must carry their own
							// backslashes. Example: segments "HKEY_CURRENT_USER\", "Software\",
							// "App\" and "Width" give the key path
							// "HKEY_CURRENT_USER\Software\App\" and the value name "Width".
							// Registry.SetValue requires the path to begin with a root key name
							// like this.
							for (int j = 0; j < lRegInfo.aRegistryKey.Length - 1; j++)
							{
                                targetRegKeyPath.Append(lRegInfo.aRegistryKey[j]);
							}
                            // Entries with a null value are skipped rather than written.
                            if (lRegInfo.aRegistryValue != null)
                            {
                                Registry.SetValue(targetRegKeyPath.ToString(), lRegInfo.aRegistryKey[lRegInfo.aRegistryKey.Length - 1], lRegInfo.aRegistryValue);
                            }
                        }
                        break;
                    // aRegistryValue names a subkey of the source preferences key; that subkey's
                    // whole tree is copied under the target key path, value by value.
                    case TMigrateRegistry.TMigrationType.SQLRuleSet:               
						if (this.IsMigrateSettingsNeeded)
						{
                            lblMainProgress.Text = "Progress - Migrating User Settings...";
                            lblFrom.Text = "Registry:";
                            lblTo.Text = "";

                            lblFromPath.Text = targetRegKeyPath.ToString() + lRegInfo.aRegistryKey[lRegInfo.aRegistryKey.Length - 1].ToString();
                            lblToPath.Text = "";
                            Application.DoEvents();
							if (targetRegKeyPath.ToString() != string.Empty)
							{
								targetRegKeyPath.Remove(0, targetRegKeyPath.Length);
							}
							for (int j = 0; j < lRegInfo.aRegistryKey.Length - 1; j++)
							{
								targetRegKeyPath.Append(lRegInfo.aRegistryKey[j]);
							}
                            // The subkey is opened with write access; a missing subkey skips this
                            // entry.
                            RegistryKey lOldKey = SourceRegKey.OpenSubKey(lRegInfo.aRegistryValue.ToString(), true);
                            if (lOldKey != null)
							{
                                List<TMigrateRegistry.ListOfRegValue> listofRegValue = new List<TMigrateRegistry.ListOfRegValue>();
                                TReadRegistry.ReadRegistryTree(lOldKey, ref listofRegValue);
                                foreach (TMigrateRegistry.ListOfRegValue l2OldRegValue in listofRegValue)
                                {
                                    if (l2OldRegValue.aRegistryKey.Length > 0)
                                    {
                                        RegistryKey lSourceKey = lOldKey;
                                        RegistryKey lNewKey = Microsoft.Win32.Registry.CurrentUser;
                                        // Recreates the target path under HKEY_CURRENT_USER.
                                        // TrimStart removes leading characters that occur in the
                                        // root key's name, and the rest is split on backslashes.
                                        // Empty pieces are skipped, so a leftover leading
                                        // separator or doubled separators do not create
                                        // empty-named keys.
                                        string[] aValues = targetRegKeyPath.ToString().TrimStart(Registry.CurrentUser.ToString().ToCharArray()).Split('\\');
                                        foreach (string l3Key in aValues)
                                        {
                                            if (l3Key != string.Empty)
                                            {
                                                lNewKey = lNewKey.CreateSubKey(l3Key);
                                            }
                                        }
                                        // Walks the source and the target down the same
                                        // intermediate segments of the value's path, creating
                                        // target subkeys as it goes; the last segment is the value
                                        // name.
                                        for (int j = 0; j < l2OldRegValue.aRegistryKey.Length - 1; j++)
                                        {
                                            lSourceKey = lSourceKey.OpenSubKey(l2OldRegValue.aRegistryKey[j].ToString());
                                            lNewKey = lNewKey.CreateSubKey(l2OldRegValue.aRegistryKey[j].ToString());
                                        }
                                        if (lSourceKey != null)
                                        {
											// Only values present in the source are written.
											// lNewKey.ToString() gives the full key name, root
											// included, which is what Registry.SetValue expects.
											if (lSourceKey.GetValue(l2OldRegValue.aRegistryKey[l2OldRegValue.aRegistryKey.Length - 1]) != null)
											{
												Registry.SetValue(lNewKey.ToString(), l2OldRegValue.aRegistryKey[l2OldRegValue.aRegistryKey.Length - 1],
													lSourceKey.GetValue(l2OldRegValue.aRegistryKey[l2OldRegValue.aRegistryKey.Length - 1]));
											}
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case TMigrateRegistry.TMigrationType.OptimizeSQL:
                        // A module folder is copied only when both its module box and the
                        // user-files box are checked and the source folder exists.
                        // Directory.Exists returns false for a null or missing path.
                        if (this.IsMigrateOptimizeSQLFilesNeeded && lRegInfo.aRegistryValue != string.Empty && Directory.Exists(lRegInfo.aRegistryValue))
                        {
                            CopyDataDirectory.CopyDataFiles(lRegInfo.aRegistryValue, TParaComm.Instance.SQLabDataDirectory,
                                TBaseCommon.ProductModule.SQLAnalysis, this);
                        }
                        break;
                    case TMigrateRegistry.TMigrationType.Scanner:
                        if (this.IsMigrateScanSQLFilesNeeded && lRegInfo.aRegistryValue != string.Empty && Directory.Exists(lRegInfo.aRegistryValue))
                        {
                            CopyDataDirectory.CopyDataFiles(lRegInfo.aRegistryValue, TParaComm.Instance.ScanDataDirectory,
                                TBaseCommon.ProductModule.SQLScanner, this);
                        }
                        break;
                    case TMigrateRegistry.TMigrationType.UIA:
                        if (this.IsMigrateUIAFilesNeeded && lRegInfo.aRegistryValue != string.Empty && Directory.Exists(lRegInfo.aRegistryValue))
                        {
                            CopyDataDirectory.CopyDataFiles(lRegInfo.aRegistryValue, TParaComm.Instance.UIADataDirectory,
                                TBaseCommon.ProductModule.MISystem, this);
                        }
                        break;
                    case TMigrateRegistry.TMigrationType.FindSQL:
                        if (this.IsMigrateFindSQLFilesNeeded && lRegInfo.aRegistryValue != string.Empty && Directory.Exists(lRegInfo.aRegistryValue))
                        {
                            CopyDataDirectory.CopyDataFiles(lRegInfo.aRegistryValue, TParaComm.Instance.FindSQLDataDirectory,
                                TBaseCommon.ProductModule.FindSQL, this);
                        }
                        break;
                    case TMigrateRegistry.TMigrationType.LayoutFile:
						// Layout files move only when settings are chosen and the source is 7.0 or
						// later, and the conversion must also have set LayoutIsValid.
						if (IsMigrateSettingsNeeded && (int)aFromMigrateVersion >= (int)TMigrationSupportedVersion.v700
							&& lRegInfo.aRegistryKey.Length > 0)
                        {
                            string sourceFileFullPath = string.Empty;
                            // Segments are joined with no separator, so they must already carry
                            // their backslashes; the last one also becomes the file name at the
                            // destination.
                            for (int j = 0; j < lRegInfo.aRegistryKey.Length; j++)
                            {
                                sourceFileFullPath += lRegInfo.aRegistryKey[j];
                            }
                            if (lRegInfo.LayoutIsValid)
                            {
                                CopyDataDirectory.CopyFile(sourceFileFullPath, SaveLoadLayout.GetLayoutDirectory(), lRegInfo.aRegistryKey[lRegInfo.aRegistryKey.Length - 1].ToString(), this);
                            }
                        }
                        break;
                    case TMigrateRegistry.TMigrationType.HistorySql:
                        // History files are copied from the data folder passed to this method,
                        // whatever the checkbox states are.
                        string sSource = SourceAppDataPath + lRegInfo.aRegistryKey[lRegInfo.aRegistryKey.Length - 1].ToString();
                        CopyDataDirectory.CopyFile(sSource, TCommon.GetApplicationPathFromRegedit(), lRegInfo.aRegistryKey[lRegInfo.aRegistryKey.Length - 1].ToString(), this);
                        break;
                    case TMigrateRegistry.TMigrationType.ExplanPlanXMLFile:
                        // Follows the same rule as layout files, but the destination is the
                        // explain-plan XML folder; LayoutIsValid is the flag checked here too.
                        if (this.IsMigrateSettingsNeeded && (int)aFromMigrateVersion >= (int)TMigrationSupportedVersion.v700)
                        {
                            string sourceFileFullPath = string.Empty;
                            for (int j = 0; j < lRegInfo.aRegistryKey.Length; j++)
                            {
                                sourceFileFullPath += lRegInfo.aRegistryKey[j];
                            }
                            if (lRegInfo.LayoutIsValid)
                            {
                                CopyDataDirectory.CopyFile(sourceFileFullPath, TCommon.GetExplanPlanXMLDirectory(), lRegInfo.aRegistryKey[lRegInfo.aRegistryKey.Length - 1].ToString(), this);
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Copies a connection pool file from the newest installed product into the running
        /// version's data folder, without the choice pages. A 6.x source goes through the
        /// old-format conversion. For later versions, the edition's versioned file is tried first,
        /// then the unversioned one.
        /// </summary>
        public void ImportConnectionProfile()
        {
            ProductInfoRec MyProdInfo = this.LastLatestProductVersionInfo;
            // An empty version means LastLatestProductVersionInfo returned an empty record because
            // no list was loaded, so there is nothing to import.
            if (string.IsNullOrEmpty(MyProdInfo.strVersion))
            {
                return;
            }
            TMigrationSupportedVersion tTargetVersion = TParaComm.GetProductVersionEnum(MyProdInfo.strVersion);
            switch (tTargetVersion)
            {
                case TMigrationSupportedVersion.v65:
                case TMigrationSupportedVersion.v650:
                case TMigrationSupportedVersion.v651:
                case TMigrationSupportedVersion.v660:
                case TMigrationSupportedVersion.v661:
                    this.MigrateCONNFromOldVersionsBefore700();
                    break;

                default:
                    // Example: version "9.5.0" gives "\9.5.0", which is appended to the edition
                    // folder.
                    string PathVersion = (@"\" + MyProdInfo.strVersion.ToString());

                    string appData = Environment.GetEnvironmentVariable("APPDATA");
                    string newConnectionFile;
                    // An empty short version puts the new file in the base folder instead of a
                    // version folder.
                    if (TBaseCommon.GetTinyProductVersion().Equals(string.Empty))
                    {
                        newConnectionFile = appData + @"\Quest Software\" + TBaseCommon.SQLOPTIMIZER + @"\CONNPOOL.INI";
                    }
                    else
                    {
                        newConnectionFile = appData + @"\Quest Software\" + TBaseCommon.SQLOPTIMIZER + @"\" + TBaseCommon.GetTinyProductVersion() + @"\CONNPOOL.INI";
                    }

                    string oldConnectionFile;
                    switch (MyProdInfo.peEdition)
                    {
                        case TProductEdition.Normal:
                            oldConnectionFile = appData + @"\Quest Software\Quest SQL Optimizer for SQL Server" + PathVersion + @"\CONNPOOL.INI";
                            // File.Copy without overwrite throws when the target already exists;
                            // the empty catch keeps the existing file. The break stops the
                            // fallback whether or not the copy succeeded.
                            if (File.Exists(oldConnectionFile))
                            {
                                try
                                {
                                    File.Copy(oldConnectionFile, newConnectionFile);
                                }
                                catch
                                { }
                                break;
                            }

                            // Falls back to the unversioned folder when the versioned file is
                            // missing.
                            oldConnectionFile = appData + @"\Quest Software\Quest SQL Optimizer for SQL Server" + @"\CONNPOOL.INI";
                            if (File.Exists(oldConnectionFile))
                            {
                                try
                                {
                                    File.Copy(oldConnectionFile, newConnectionFile);
                                }
                                catch
                                { }
                                break;
                            }
                            break;
                        case TProductEdition.Trial:
                            // Trial and Beta follow the same two-step lookup, each with its own
                            // edition folder.
                            oldConnectionFile = appData + @"\Quest Software\Quest SQL Optimizer for SQL Server Trial" + PathVersion + @"\CONNPOOL.INI";
                            if (File.Exists(oldConnectionFile))
                            {
                                try
                                {
                                    File.Copy(oldConnectionFile, newConnectionFile);
                                }
                                catch
                                { }
                                break;
                            }
                            oldConnectionFile = appData + @"\Quest Software\Quest SQL Optimizer for SQL Server Trial" + @"\CONNPOOL.INI";
                            if (File.Exists(oldConnectionFile))
                            {
                                try
                                {
                                    File.Copy(oldConnectionFile, newConnectionFile);
                                }
                                catch
                                { }
                                break;
                            }
                            break;
                        case TProductEdition.Beta:
                            oldConnectionFile = appData + @"\Quest Software\Quest SQL Optimizer for SQL Server Beta" + PathVersion + @"\CONNPOOL.INI";
                            if (File.Exists(oldConnectionFile))
                            {
                                try
                                {
                                    File.Copy(oldConnectionFile, newConnectionFile);
                                }
                                catch
                                { }
                                break;
                            }
                            oldConnectionFile = appData + @"\Quest Software\Quest SQL Optimizer for SQL Server Beta" + @"\CONNPOOL.INI";
                            if (File.Exists(oldConnectionFile))
                            {
                                try
                                {
                                    File.Copy(oldConnectionFile, newConnectionFile);
                                }
                                catch
                                { }
                            }
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows the install folder stored for the newly selected row and hides both labels when
        /// that path is blank. It relies on aryInstallFolder having one entry per row.
        /// </summary>
        private void lbInstalledProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (aryInstallFolder.Count > 0 && this.lbInstalledProduct.SelectedIndex >= 0)
            {
                this.labFolderPath.Text = (string)aryInstallFolder[this.lbInstalledProduct.SelectedIndex];
                this.labFolder.Visible = this.labFolderPath.Text.Trim() != string.Empty;
                this.labFolderPath.Visible = this.labFolderPath.Text.Trim() != string.Empty;
            }
            else
            {
                this.labFolder.Visible = false;
                this.labFolderPath.Visible = false;
            }

        }

        /// <summary>
        /// Both radio options share RadioGroupIndex 0, so each switch raises this handler or the
        /// other one, and both refresh the page the same way.
        /// </summary>
        private void checkEdit1_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateUIEnable();
        }

        private void radNotCopyFile_CheckedChanged(object sender, EventArgs e)
        {
            this.UpdateUIEnable();
        }

        /// <summary>
        /// Recomputes enabled states. The product-page controls follow the copy radio option. The
        /// module checkboxes follow the source version's set of modules. The OK button on the type
        /// page is enabled when settings are checked, or when user files plus at least one module
        /// are checked. Setting Checked here raises that box's CheckedChanged handler, which calls
        /// this method again; the nested pass ends once the values stop changing.
        /// </summary>
        private void UpdateUIEnable()
        {
            this.labFolder.Enabled = radCopyFile.Checked;
            this.labFolderPath.Enabled = radCopyFile.Checked;
            this.lbInstalledProduct.Enabled = radCopyFile.Checked;
            this.labDefault.Enabled = radCopyFile.Checked;
            // Choosing to copy continues to the type page, so the button reads Next; otherwise it
            // finishes with OK.
            this.btnOk.Text = radCopyFile.Checked ? "&Next >" : "OK";
          
            TMigrationSupportedVersion fromMigrateVersion = TParaComm.GetProductVersionEnum(FSelectedProduct.strVersion);
            switch (fromMigrateVersion)
            {
                case TMigrationSupportedVersion.v650:
                case TMigrationSupportedVersion.v651:
                case TMigrationSupportedVersion.v65:
                case TMigrationSupportedVersion.v660:
                case TMigrationSupportedVersion.v661:
                    // 6.x sources offer settings only: every module box is cleared and disabled.
                    chkFindSQL.Enabled = chkScanner.Enabled = chkSQLLab.Enabled = chkUIA.Enabled = chkFiles.Enabled = false;
                    chkFindSQL.Checked = chkScanner.Checked = chkSQLLab.Checked = chkUIA.Checked = chkFiles.Checked = false;
                    break;
                case TMigrationSupportedVersion.v700:
                case TMigrationSupportedVersion.v710:
                case TMigrationSupportedVersion.v750:
                case TMigrationSupportedVersion.v800:
                    chkFiles.Enabled = true;
                    // Module boxes are usable only while the user-files box is checked. Example:
                    // settings off, files on and Scan SQL on enables OK, while files on with no
                    // module checked leaves OK disabled.
                    chkScanner.Enabled = chkSQLLab.Enabled = (chkFiles.Checked);
                    chkUIA.Enabled = false; chkUIA.Checked = false;
                    chkFindSQL.Enabled = false; chkFindSQL.Checked = false;
                    btnConfirmMigrate.Enabled = chkSettings.Checked || (chkFiles.Checked && (chkScanner.Checked || chkSQLLab.Checked));
                    break;
                case TMigrationSupportedVersion.v850:
                    chkFiles.Enabled = true;
                    // 8.5 adds the index module to the modules on offer.
                    chkScanner.Enabled = chkSQLLab.Enabled = chkUIA.Enabled = (chkFiles.Checked);
                    btnConfirmMigrate.Enabled = chkSettings.Checked || (chkFiles.Checked && (chkScanner.Checked || chkSQLLab.Checked || chkUIA.Checked));
                    chkFindSQL.Enabled = false; chkFindSQL.Checked = false;
                    break;
                case TMigrationSupportedVersion.v1000:
                default:
                    chkFiles.Enabled = true;
                    // 10.0, and any version not matched above, offer all four modules, including
                    // Find SQL.
                    chkScanner.Enabled = chkSQLLab.Enabled = chkUIA.Enabled = chkFindSQL.Enabled = (chkFiles.Checked);
                    btnConfirmMigrate.Enabled = chkSettings.Checked || (chkFiles.Checked && (chkScanner.Checked || chkSQLLab.Checked || chkUIA.Checked || chkFindSQL.Checked));
                    break;
            }
        }

        /// <summary>
        /// True when the copy radio option is selected; the button handlers require this together
        /// with a product ID before they migrate.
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
        /// Each module property also requires the user-files box, so a module box left checked
        /// while user files is unchecked has no effect.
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
        /// Builds the per-user data folder path under APPDATA, adding Beta or Trial to the base
        /// name by edition. A version folder is appended only when both aVersionNumber and the
        /// current short version are non-empty. Returns string.Empty when the folder does not
        /// exist; otherwise the path ends with a backslash. Example: "9.5.0" with Trial yields the
        /// base name plus " Trial\9.5.0\".
        /// </summary>
        private string GetTargetApplicationData(string aVersionNumber, ApplicationType aEdition)
        {
            string prodName = "Quest SQL Optimizer for SQL Server";
            switch (aEdition)
            {
                case ApplicationType.Beta:
                    prodName = prodName + " " + "Beta";
                    break;
				case ApplicationType.Trial:
                    prodName = prodName + " " + "Trial";
					break;
            }
            string appData = Environment.GetEnvironmentVariable("APPDATA");
            string appDataPath; 
            if (TCommon.GetTinyProductVersion().Equals(string.Empty) || aVersionNumber.Trim().ToString() == string.Empty)
            {
                appDataPath = appData + @"\Quest Software\" + prodName + @"\";
            }
            else
            {
                appDataPath = appData + @"\Quest Software\" + prodName + @"\" + aVersionNumber + @"\";
            }
            if (!Directory.Exists(appDataPath))
            {
                return string.Empty;
            }
            return appDataPath;
        }

        private void MigrateSQLClassification(ProductInfoRec FromProduct)
        {
            // Replaces the target version's SQL Classification rules with the source version's
            // rules. Sources older than 9.5 use only the first two parts of the version in their
            // path, so "7.1.0" becomes "7.1", while 9.5 and later use the full version. The source
            // version must therefore contain at least one dot.
            string FromProductEdition = AppEditionToString(FromProduct.peEdition);
            // The target edition comes from the running application type, so rules can move from
            // one edition to another.
            string ToProductEdition = AppEditionToString(TParaComm.GetProductEditionEnum(TCommon.GetApplicationType()));
            // Example: "7.1.0" splits into 7, 1 and 0 and gives "7.1"; for 9.5 and later the full
            // string such as "9.6.0" is used.
            string[] aValue = FromProduct.strVersion.Split(new char[] { '.' });
            string FromMajorMinorVersion = aValue[0] + "." + aValue[1];
            if ((int)TParaComm.GetProductVersionEnum(FromProduct.strVersion) >= (int)TMigrationSupportedVersion.v950)
            {
                FromMajorMinorVersion = FromProduct.strVersion;
            }
            string ToMajorMinorVersion = TCommon.GetTinyProductVersion();
            // Edition strings from AppEditionToString either begin with a space or are empty, so
            // they append directly to the base key name.
            string FromPath = String.Format(@"Software\Quest Software\Quest SQL Optimizer for SQL Server{0}\{1}\Preferences\General\SQL Classification\" + "Rules", FromProductEdition, FromMajorMinorVersion);
            string ToPath = String.Format(@"Software\Quest Software\Quest SQL Optimizer for SQL Server{0}\{1}\Preferences\General\SQL Classification\" + "Rules", ToProductEdition, ToMajorMinorVersion);

            RegistryKey FromKey = Registry.CurrentUser.OpenSubKey(FromPath);
            // When there is no source rules key, the target is left untouched.
            if (FromKey == null)
            { return; }

            // if exist --> delete it
            Registry.CurrentUser.DeleteSubKey(ToPath, false);
            // DeleteSubKey with throwOnMissingSubKey set to false ignores a missing key, but it
            // throws if the target Rules key has subkeys of its own. The recreated key starts
            // empty, so the copy below replaces the target rules rather than merging with them.
            RegistryKey ToKey = Registry.CurrentUser.CreateSubKey(ToPath);

            String[] allValueNames = FromKey.GetValueNames();
            // A source key with no values leaves the target as an empty key.
            if (allValueNames.Length == 0)
            { return; }
            
            for (int i = 0; i < allValueNames.Length; i++)
            {
                // Each value is cast to String and written as a string value; a source value of
                // any other kind makes the cast throw.
                string aValueData = (String)FromKey.GetValue(allValueNames[i]);
                ToKey.SetValue(allValueNames[i], aValueData, RegistryValueKind.String);
            }
            TBaseLogMessage.SendLog(LogCategory.RelatedWithMigration, "Migration Debug: It's OK during migrating SQL Classification");
        }

        /// <summary>
        /// Returns the suffix appended to the base name in registry paths: a leading space plus
        /// Beta or Trial for those editions, and empty for Normal and anything else.
        /// </summary>
        private string AppEditionToString(TProductEdition aEdition)
        {
            switch (aEdition)
            {
                case TProductEdition.Beta:
                    return " Beta";
                case TProductEdition.Trial:
                    return " Trial";
                case TProductEdition.Normal:
                default:
                    return "";
            }
        }

        /// <summary>
        /// Converts the pre-7.0 CONN.INI from the normal edition's base folder into entries
        /// appended to the running version's CONNPOOL.INI. Only lines longer than 20 characters
        /// with "Connection" at indexes 1 to 10 are used; other lines are ignored. Each used line
        /// becomes a section header plus fixed keys, with an empty password that is not saved.
        /// </summary>
        public void MigrateCONNFromOldVersionsBefore700()
        {
            string oldFilePath;
            oldFilePath = Environment.GetEnvironmentVariable("AppData") + @"\Quest Software\Quest SQL Optimizer for SQL Server\CONN.INI";
            if (!File.Exists(oldFilePath))
            {
                return;
            }

            string aFileName = this.GetTargetApplicationData(TCommon.GetTinyProductVersion(),
                TCommon.GetApplicationType()) + @"CONNPOOL.INI";

            // The file is opened in append mode with Unicode encoding, so entries already in it
            // stay.
            using (StreamWriter newFile = new StreamWriter(aFileName, true, System.Text.Encoding.Unicode))
            {
                using (StreamReader sr = new StreamReader(oldFilePath))
                {
                    string s;
                    while ((s = sr.ReadLine()) != null)
                    {
                        if (s.Length > 20
                            && s.Substring(1, 10) == "Connection")
                        {
                            string linestring;
                            // Character 18 decides the kind of entry. An '@' there means there is
                            // no user name, and the entry becomes a Windows-authentication one.
                            // Otherwise the user name runs from index 19 up to the last '@'.
                            // Example: "[Connection_ABCDEF@SRV1]" takes this branch with instance
                            // "SRV1". "[Connection_ABCDEF:usr@SRV1]" takes the other branch with
                            // user "usr" and instance "SRV1".
                            if (s[18] == '@')
                            {
                                linestring = s;
                                string strUserName = WindowsIdentity.GetCurrent().Name;
                                string strInstance = s.Substring(19, s.LastIndexOf(']') - 19);
                                // The marker is inserted before ']' first, while index 18 still
                                // points at the same spot; inserting the user name at 18
                                // afterwards cannot shift that earlier insertion point. The result
                                // looks like "[Connection_ABCDEF_<user>@SRV1(WindowsAuth)]".
                                linestring = linestring.Insert(s.LastIndexOf(']'), @"(WindowsAuth)");
                                linestring = linestring.Insert(18, "_" + strUserName);

                                newFile.WriteLine(linestring);
                                newFile.WriteLine(@"Password=");
                                newFile.WriteLine(@"Save Password=FALSE");
                                newFile.WriteLine(@"User Name=" + strUserName);
                                newFile.WriteLine(@"Database Server=" + strInstance);
                                newFile.WriteLine(@"Authentication=WindowsAuth");
                                // Passing "\n" to WriteLine ends the record with blank lines
                                // before the next section.
                                newFile.WriteLine("\n");
                            }
                            else
                            {
                                linestring = s;
                                string strUserName = linestring.Substring(19, s.LastIndexOf('@') - 19);  // username@server
                                string strInstance = linestring.Substring(s.LastIndexOf('@') + 1,
                                    s.LastIndexOf(']') - s.LastIndexOf('@') - 1);
                                // Only the authentication marker is inserted, because the user
                                // name already sits in the header.
                                linestring = linestring.Insert(s.LastIndexOf(']'), @"(SQLNative)");
                                
                                newFile.WriteLine(linestring);
                                newFile.WriteLine(@"Password=");
                                newFile.WriteLine(@"Save Password=FALSE");
                                newFile.WriteLine(@"User Name=" + strUserName);
                                newFile.WriteLine(@"Database Server=" + strInstance);
                                newFile.WriteLine(@"Authentication=SQLNative");
                                newFile.WriteLine("\n");

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns to the product page; the selections on both pages are kept.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.panSelectMigrateType.SendToBack();
            this.panSelect.BringToFront();
        }

        /// <summary>
        /// Final step of the dialog. It refreshes FSelectedProduct from the selected row the same
        /// way btnOk_Click does and disables the product page. It then runs PerformMigration, marks
        /// the connection manager as migrated, and reloads instance data and connection profiles so
        /// that they read the migrated values. The designer gives this button the OK DialogResult.
        /// </summary>
        private void btnConfirmMigrate_Click(object sender, EventArgs e)
        {
            if (this.lbInstalledProduct.SelectedIndex >= 0)
            {
                this.intSelectedIndex = this.lbInstalledProduct.SelectedIndex;
                if (FSelectedProduct.strProductID != string.Empty)
                {
                    FSelectedProduct = FProductInfo[this.lbInstalledProduct.SelectedIndex];
                }
            }

            if (IsMigrationNeeded && SelectedProduct.strProductID != string.Empty)
            {
                this.lbInstalledProduct.Enabled = false;
                this.labDefault.Enabled = false;
                this.labFolder.Enabled = false;
                this.labFolderPath.Enabled = false;
                this.grpMigration.Enabled = false;
                this.btnOk.Enabled = false;
                PerformMigration();
                // The flag is set only after PerformMigration returns; an exception there leaves
                // it unset and skips the reloads.
                Torritix.Tuning.SQLSvr.ConnectionPoolWrapper.TConnectionManager.HasBeenMigrated = true;
                TParaComm.RefreshInstanceIfMigration();
                Torritix.Tuning.SQLSvr.ConnectionPoolWrapper.TConnectionManager.ReloadConnectionProfile();
            }
            this.Close();
        }

        /// <summary>
        /// Every checkbox on the type page routes to this handler or to an identical one, so any
        /// change recomputes the enabled states and the OK button.
        /// </summary>
        private void chkSettings_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUIEnable();
        }

        private void chkFiles_CheckedChanged(object sender, EventArgs e)
        {
            // Checking or clearing user files enables or disables the module boxes that depend on
            // it.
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

        /// <summary>
        /// Also raised when UpdateUIEnable clears this box for source versions that do not offer
        /// Find SQL.
        /// </summary>
        private void chkFindSQL_CheckedChanged(object sender, EventArgs e)
        {
            UpdateUIEnable();
        }
	}
}
