/*
 * A preferences page for general options, hosted through the ucPrefBase overrides. LoadSetting
 * copies the message-box preferences and the optimization module from TParaComm.Instance into
 * private fields and reflects the module in three radio-style check edits; the radios and the
 * reset button then change only those fields. SaveSetting writes the fields back and persists them
 * only when they differ from the shared instance. The layout-restore and launch-product buttons
 * act at once: the first raises RestoreLayouts and calls LayoutService, and the second lists
 * installed copies found under several registry roots and saves the user's pick.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Common.Base;
using ZenmeMex.SQLSvr.Business.Common;
using System.Drawing;
using System.ComponentModel;
using ZenmeMex.Common.Business.Layout;
using ZenmeMex.Common.Business.DebugLog;
using Microsoft.Win32;
using ZenmeMex.SQLSvr.Domain.Common;


namespace ZenmeMex.SQLSvr.Common
{
    /// <summary>
    /// Edits that wait for SaveSetting are held in FMsgBoxPref and FSelectedOptimizationModule; the
    /// launch edition is saved as soon as its dialog closes with OK.
    /// </summary>
    public class ucPrefCommOptions : ucPrefBase
    {
        /// <summary>
        /// Receives the modules the user chose in the restore dialog, before the layouts are
        /// restored through LayoutService.
        /// </summary>
        public delegate void RestoreLayoutsHandler(List<ZenmeMex.Common.Business.TBaseCommon.ProductModule> ResetLayouts);
        public event RestoreLayoutsHandler RestoreLayouts;
        /// <summary>
        /// Installed copies found by ReadProductRegistry; rebuilt on each click of the
        /// launch-product button, and indexed by the selector dialog's selected index.
        /// </summary>
        private List<ProductInfoRec> FProductInfo = new List<ProductInfoRec>();
        /// <summary>
        /// Product ID of the copy to launch, or "-1" when none is chosen.
        /// </summary>
        private string FStrLaunchEdition;
        /// <summary>
        /// Working copy of the notification-message preferences; compared with
        /// TParaComm.Instance.MsgBoxPref in SettingChanged.
        /// </summary>
        private Hashtable FMsgBoxPref = new Hashtable();
        /// <summary>
        /// Working copy of the optimization module, kept in step with the radios by
        /// radRewrite_CheckedChanged.
        /// </summary>
        private LabMode FSelectedOptimizationModule;


        /// <summary>
        /// Initialization of Options form.
        /// </summary>

        public ucPrefCommOptions()
        {
            InitializeComponent();
        }

        #region Event handler
        /// <summary>
        /// The method is to load settings.
        /// </summary>
        public override bool LoadSetting(out string aErrMsg)
        {
            try
            {
                TBaseLogMessage.SendLog(LogCategory.Output, "General options: Load Setting");
                // The reset-notifications label and button stay hidden, so btnRestoreMsgPref_Click
                // cannot be reached from this page as loaded.
                labRestoreMsgPref.Visible = false;
                btnRestoreMsgPref.Visible = false;
                FMsgBoxPref = TParaComm.Instance.MsgBoxPref;
                FSelectedOptimizationModule = TParaComm.Instance.SelectedOptimizationModule;
                // Setting Checked fires radRewrite_CheckedChanged, which recomputes
                // FSelectedOptimizationModule from the radios; the matching radio is set to true
                // so the field ends with the loaded value. Any other LabMode value leaves the
                // radios as they are.
                switch (FSelectedOptimizationModule)
                {
                    case LabMode.Default:
                        radDefault.Checked = true;
                        radRewrite.Checked = false;
                        radPlanControl.Checked = false;
                        break;
                    case LabMode.Lab:
                        radDefault.Checked = false;
                        radRewrite.Checked = true;
                        radPlanControl.Checked = false;
                        break;
                    case LabMode.PlanControl:
                        radDefault.Checked = false;
                        radRewrite.Checked = false;
                        radPlanControl.Checked = true;
                        break;
                    default:
                        break;
                }
                // On any exception the error is logged and returned through aErrMsg with false,
                // and help is not assigned.
                initHelp(); 
                aErrMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.Output, ex);
                aErrMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Validate user input.
        /// Return OK if user input is valid
        /// </summary>
        public override ValidateResult ValidateInput(out string aErrMsg)
        {
            // No field on this page can be invalid, so the result is always OK with an empty
            // message.
            TBaseLogMessage.SendLog(LogCategory.Output, "General options: Validate input");
            aErrMsg = "";
            return ValidateResult.OK;
        }

        /// <summary>
        ///  The method is to save settings.
        /// </summary>
        public override bool SaveSetting(out string aErrMsg)
        {
            TBaseLogMessage.SendLog(LogCategory.Output, "General options: Save settings");
            try
            {
                // When nothing changed, the registry is not written and the call still succeeds.
                if (!SettingChanged())
                {
                    aErrMsg = "";
                    return true;
                }

                TParaComm.Instance.MsgBoxPref = FMsgBoxPref;
                TParaComm.Instance.SelectedOptimizationModule = FSelectedOptimizationModule;
                // Both values are assigned to the shared instance before this call, so both are
                // persisted together.
                TParaComm.Instance.SaveOptionsValuesToReg();
                aErrMsg = "";
                return true;
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.Output, ex);
                aErrMsg = ex.Message;
                return false;
            }
        }
        private bool SettingChanged()
        {
            // Hashtable does not override Equals, so the first test compares references: it
            // reports a change whenever FMsgBoxPref holds a different object, for example after
            // the reset button assigns MsgBoxDefaultPref, even if the contents match.
            return (!Equals(TParaComm.Instance.MsgBoxPref, FMsgBoxPref)
                || TParaComm.Instance.SelectedOptimizationModule != FSelectedOptimizationModule);
        }

        private void btnRestore_Click(object sender, EventArgs e)
        {
            frmRestoreLayout dialog = new frmRestoreLayout();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Nothing happens without a subscriber or with an empty selection; subscribers are
                // notified first, then layouts are restored either all at once or one module at a
                // time.
                if (RestoreLayouts != null && dialog.ResetLayouts.Count > 0)
                {
                    RestoreLayouts(dialog.ResetLayouts);
                    if (dialog.IsRestoreAll)
                    {
                        LayoutService.Instance.RestoreLayout();
                    }
                    else
                    {
                        foreach (ZenmeMex.Common.Business.TBaseCommon.ProductModule module in dialog.ResetLayouts)
                        {
                            LayoutService.Instance.RestoreLayout(module);
                        }
                    }
                }
            }
        }

        private void initHelp()
        {
            // The help file must be set before the topic is assigned to this control.
            hpOptions.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
            THelpFile.AssignHelpTopic(hpOptions, this, HelpTopics.Pref_General_Options);
        }
        #endregion

        private void btnRestoreMsgPref_Click(object sender, EventArgs e)
        {
            if (MessageBox.ShowMessage.Question("Are you sure you want to show all notification messages?", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Only the working field changes here; the defaults take effect when SaveSetting
                // runs.
                FMsgBoxPref = TParaComm.Instance.MsgBoxDefaultPref;
            }
        }

        /// <summary>
        /// With fewer than two copies found, an information message is shown and the stored launch
        /// edition is left untouched.
        /// </summary>
        private void btnSetLaunchProduct_Click(object sender, EventArgs e)
        {
            //Read product installation status from Registry.
            if (!ReadProductRegistry())
            {
                MessageBox.ShowMessage.Information("This option is not applicable because only one copy of Quest SQL Optimizer is installed.", MessageBoxButtons.OK);
                return;
            }
            // The stored launch edition defaults to "-1" when the value is absent; it is passed to
            // the dialog only if it matches the ID of a listed copy, so a stale ID gives no
            // preselection.
            FStrLaunchEdition = TParaBase.GetKeyStringValue(TParaComm.Instance.RegHKCUQuestShared, "LaunchEdition", "-1");
            using (frmProductSelector dialog = new frmProductSelector())
            {
                foreach (ProductInfoRec productItem in FProductInfo)
                {
                    if (productItem.strProductID.Equals(FStrLaunchEdition))
                    {
                        dialog.strRegValue = FStrLaunchEdition;
                    }
                }
                dialog.AddProductToList(FProductInfo);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // An index of -1 means no copy was picked and is stored as "-1"; any other
                    // index maps into FProductInfo in the same order the list was added to the
                    // dialog.
                    if (dialog.intSelectedIndex == -1)
                    {
                        FStrLaunchEdition = "-1";
                    }
                    else
                    {
                        FStrLaunchEdition = FProductInfo[dialog.intSelectedIndex].strProductID;
                    }
                    TParaComm.Instance.LaunchEdition = FStrLaunchEdition;
                    TParaComm.Instance.SaveLaunchEditionOptionToReg();
                }
                else
                {
                    // On Cancel only the field is reset; the value already saved in the registry
                    // stays as it was.
                    FStrLaunchEdition = "-1";
                }
            }
        }

        /// <summary>
        /// Copies are gathered in a fixed order (professional, trial, beta, then the extra root),
        /// which is the order shown in the selector. Returns true only when two or more copies are
        /// found; for example, one professional copy plus one trial copy gives a count of 2, so
        /// true.
        /// </summary>
        private bool ReadProductRegistry()
        {
            FProductInfo.Clear();
            FProductInfo.AddRange(ReadParameter(TParaComm.Instance.RegHKLMQuestSQLOptimizerRoot, TProductEdition.Professional));
            FProductInfo.AddRange(ReadParameter(TParaComm.Instance.RegHKLMQuestSQLOptimizerTrialRoot, TProductEdition.Trial));
            FProductInfo.AddRange(ReadParameter(TParaComm.Instance.RegHKLMQuestSQLOptimizerBetaRoot, TProductEdition.Beta));

            ReadToadInstalledProductRegistry();

            return FProductInfo.Count > 1;
        }

        /// <summary>
        /// Adds copies from one more root as Professional, skipping any whose edition, build
        /// number, product name and version already match a listed copy; product ID and install
        /// path are not compared. Always returns true, and the caller ignores the result.
        /// </summary>
        private bool ReadToadInstalledProductRegistry()
        {
            List<ProductInfoRec> toadProducts = ReadParameter(TParaComm.Instance.RegHKLMQuestSQLOptimizerToadRoot, TProductEdition.Professional);
            bool bFound;
            foreach (ProductInfoRec product in toadProducts)
            {
                bFound = false;
                foreach (ProductInfoRec item in FProductInfo)
                {
                    if (item.peEdition == product.peEdition
                        && item.strBuildNumber == product.strBuildNumber
                        && item.strProductName == product.strProductName
                        && item.strVersion == product.strVersion)
                    {
                        // Already exists in FProductInfo
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)
                {
                    // Add a new one
                    FProductInfo.Add(product);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns an empty list for a null key. Both the key itself and each of its direct subkeys
        /// count as a copy only if their "Product Version" value is non-empty; deeper levels are
        /// not read.
        /// </summary>
        private List<ProductInfoRec> ReadParameter(RegistryKey Reg, TProductEdition aEdition)
        {
            List<ProductInfoRec> result = new List<ProductInfoRec>();

            if (Reg != null)
            {
                string subkeyName = string.Empty;
                ProductInfoRec productInfo;
                productInfo = new ProductInfoRec();
                productInfo.strProductID = string.Empty;
                productInfo.strProductName = string.Empty;
                productInfo.strInstallPath = string.Empty;
                productInfo.strVersion = string.Empty;
                productInfo.strBuildNumber = string.Empty;

                // First level is the root key
                int splitIndex = Reg.Name.LastIndexOf("\\") + 1;
                subkeyName = Reg.Name.Substring(splitIndex, Reg.Name.Length - splitIndex);
                productInfo.strVersion = TParaBase.GetKeyStringValue(Reg, "Product Version");
                if (!productInfo.strVersion.Equals(string.Empty))
                {
                    productInfo.strProductID = subkeyName;
                    productInfo.strProductName = TParaBase.GetKeyStringValue(Reg, "Product");
                    productInfo.peEdition = aEdition;
                    productInfo.strInstallPath = TParaBase.GetKeyStringValue(Reg, "Application Path");
                    productInfo.strBuildNumber = TParaBase.GetKeyStringValue(Reg, "Build Number");
                    result.Add(productInfo);
                }

                // Go through all the siblings in the second level
                foreach (string SubKey in Reg.GetSubKeyNames())
                {
                    RegistryKey reg = Reg.OpenSubKey(SubKey);
                    if (reg != null)
                    {
                        productInfo.strVersion = TParaBase.GetKeyStringValue(reg, "Product Version");
                        if (!productInfo.strVersion.Equals(string.Empty))
                        {
                            // A subkey copy gets an ID of the form parent\child, for example
                            // "B\C", which lets the saved launch edition identify it among sibling
                            // copies.
                            productInfo.strProductID = subkeyName + "\\" + SubKey;
                            productInfo.strProductName = TParaBase.GetKeyStringValue(reg, "Product");
                            productInfo.peEdition = aEdition;
                            productInfo.strInstallPath = TParaBase.GetKeyStringValue(reg, "Application Path");
                            productInfo.strBuildNumber = TParaBase.GetKeyStringValue(reg, "Build Number");
                            result.Add(productInfo);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Shared by all three radios. The first checked radio wins, tested in the order Default,
        /// Rewrite, PlanControl; if none is checked, for example in the middle of switching radios,
        /// the field keeps its previous value.
        /// </summary>
        private void radRewrite_CheckedChanged(object sender, EventArgs e)
        {
            if (radDefault.Checked)
            {
                FSelectedOptimizationModule = LabMode.Default;
            }
            else if (radRewrite.Checked)
            {
                FSelectedOptimizationModule = LabMode.Lab;
            }
            else if (radPlanControl.Checked)
            {
                FSelectedOptimizationModule = LabMode.PlanControl;
            }
        }
        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btnRestoreMsgPref;
        private System.Windows.Forms.Label labRestoreMsgPref;
        private DevExpress.XtraEditors.SimpleButton btnRestore;
        private System.Windows.Forms.Label labRestore;
        private DevExpress.XtraEditors.GroupControl grcLaunching;
        private DevExpress.XtraEditors.SimpleButton btnSetLaunchProduct;
        private System.Windows.Forms.HelpProvider hpOptions;
        private DevExpress.XtraEditors.LabelControl lblSelect;
        private DevExpress.XtraEditors.CheckEdit radPlanControl;
        private DevExpress.XtraEditors.CheckEdit radRewrite;
        private DevExpress.XtraEditors.CheckEdit radDefault;
        private DevExpress.XtraEditors.LabelControl lblSelectModule;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

        /// <summary>
        /// Disposes the designer's component container, which holds hpOptions, before the base
        /// class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The three radios share RadioGroupIndex 1 and the same CheckedChanged
        /// handler, and radDefault starts checked, so a LabMode outside the switch in LoadSetting
        /// shows the default choice.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnRestoreMsgPref = new DevExpress.XtraEditors.SimpleButton();
            this.labRestoreMsgPref = new System.Windows.Forms.Label();
            this.btnRestore = new DevExpress.XtraEditors.SimpleButton();
            this.labRestore = new System.Windows.Forms.Label();
            this.grcLaunching = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblSelectModule = new DevExpress.XtraEditors.LabelControl();
            this.btnSetLaunchProduct = new DevExpress.XtraEditors.SimpleButton();
            this.lblSelect = new DevExpress.XtraEditors.LabelControl();
            this.radDefault = new DevExpress.XtraEditors.CheckEdit();
            this.radPlanControl = new DevExpress.XtraEditors.CheckEdit();
            this.radRewrite = new DevExpress.XtraEditors.CheckEdit();
            this.hpOptions = new System.Windows.Forms.HelpProvider();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).BeginInit();
            this.grpContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grcLaunching)).BeginInit();
            this.grcLaunching.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPlanControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRewrite.Properties)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpContent
            // 
            this.grpContent.Controls.Add(this.tableLayoutPanel1);
            this.grpContent.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpContent.Padding = new System.Windows.Forms.Padding(0);
            this.grpContent.Size = new System.Drawing.Size(468, 188);
            this.grpContent.Text = "General Options";
            // 
            // pnlSpace
            // 
            this.pnlSpace.Appearance.Font = new System.Drawing.Font("Tahoma", 89F);
            this.pnlSpace.Appearance.Options.UseFont = true;
            // 
            // btnRestoreMsgPref
            // 
            this.btnRestoreMsgPref.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestoreMsgPref.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRestoreMsgPref.Appearance.Options.UseFont = true;
            this.btnRestoreMsgPref.Location = new System.Drawing.Point(380, 37);
            this.btnRestoreMsgPref.Name = "btnRestoreMsgPref";
            this.btnRestoreMsgPref.Size = new System.Drawing.Size(75, 22);
            this.btnRestoreMsgPref.TabIndex = 13;
            this.btnRestoreMsgPref.Text = "R&eset";
            this.btnRestoreMsgPref.ToolTip = "Reset to show all notification messages";
            this.btnRestoreMsgPref.Click += new System.EventHandler(this.btnRestoreMsgPref_Click);
            // 
            // labRestoreMsgPref
            // 
            this.labRestoreMsgPref.AutoSize = true;
            this.labRestoreMsgPref.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labRestoreMsgPref.Location = new System.Drawing.Point(7, 40);
            this.labRestoreMsgPref.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.labRestoreMsgPref.Name = "labRestoreMsgPref";
            this.labRestoreMsgPref.Size = new System.Drawing.Size(152, 13);
            this.labRestoreMsgPref.TabIndex = 12;
            this.labRestoreMsgPref.Text = "Show all notification messages";
            // 
            // btnRestore
            // 
            this.btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRestore.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRestore.Appearance.Options.UseFont = true;
            this.btnRestore.Location = new System.Drawing.Point(380, 9);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(75, 22);
            this.btnRestore.TabIndex = 1;
            this.btnRestore.Text = "&Restore...";
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // labRestore
            // 
            this.labRestore.AutoSize = true;
            this.labRestore.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labRestore.Location = new System.Drawing.Point(7, 12);
            this.labRestore.Margin = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.labRestore.Name = "labRestore";
            this.labRestore.Size = new System.Drawing.Size(83, 13);
            this.labRestore.TabIndex = 11;
            this.labRestore.Text = "Restore layouts";
            // 
            // grcLaunching
            // 
            this.grcLaunching.Controls.Add(this.tableLayoutPanel2);
            this.grcLaunching.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grcLaunching.Location = new System.Drawing.Point(0, 194);
            this.grcLaunching.Name = "grcLaunching";
            this.grcLaunching.Size = new System.Drawing.Size(468, 238);
            this.grcLaunching.TabIndex = 15;
            this.grcLaunching.Text = "Launching from Other Applications";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.lblSelectModule, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnSetLaunchProduct, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.lblSelect, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.radDefault, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.radPlanControl, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.radRewrite, 0, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 22);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(7, 6, 6, 6);
            this.tableLayoutPanel2.RowCount = 6;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(464, 214);
            this.tableLayoutPanel2.TabIndex = 36;
            // 
            // lblSelectModule
            // 
            this.lblSelectModule.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel2.SetColumnSpan(this.lblSelectModule, 2);
            this.lblSelectModule.Location = new System.Drawing.Point(10, 9);
            this.lblSelectModule.Name = "lblSelectModule";
            this.lblSelectModule.Size = new System.Drawing.Size(394, 13);
            this.lblSelectModule.TabIndex = 31;
            this.lblSelectModule.Text = "Select the optimizer module to optimize the SQL which sent from other applications";
            // 
            // btnSetLaunchProduct
            // 
            this.btnSetLaunchProduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetLaunchProduct.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSetLaunchProduct.Appearance.Options.UseFont = true;
            this.btnSetLaunchProduct.Location = new System.Drawing.Point(380, 109);
            this.btnSetLaunchProduct.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.btnSetLaunchProduct.Name = "btnSetLaunchProduct";
            this.btnSetLaunchProduct.Size = new System.Drawing.Size(75, 23);
            this.btnSetLaunchProduct.TabIndex = 10;
            this.btnSetLaunchProduct.Text = "S&elect...";
            this.btnSetLaunchProduct.Click += new System.EventHandler(this.btnSetLaunchProduct_Click);
            // 
            // lblSelect
            // 
            this.lblSelect.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSelect.Location = new System.Drawing.Point(10, 109);
            this.lblSelect.Margin = new System.Windows.Forms.Padding(3, 9, 3, 3);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(309, 39);
            this.lblSelect.TabIndex = 29;
            this.lblSelect.Text = "Select the copy of Quest SQL Optimizer you want to launch from \r\nother applications (when multiple copies of Quest SQL Optimizer \r\nare installed) ";
            // 
            // radDefault
            // 
            this.radDefault.EditValue = true;
            this.radDefault.Location = new System.Drawing.Point(16, 78);
            this.radDefault.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.radDefault.Name = "radDefault";
            this.radDefault.Properties.Caption = "A&sk me every time";
            this.radDefault.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radDefault.Properties.RadioGroupIndex = 1;
            this.radDefault.Size = new System.Drawing.Size(152, 19);
            this.radDefault.TabIndex = 35;
            this.radDefault.CheckedChanged += new System.EventHandler(this.radRewrite_CheckedChanged);
            // 
            // radPlanControl
            // 
            this.radPlanControl.Location = new System.Drawing.Point(16, 53);
            this.radPlanControl.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.radPlanControl.Name = "radPlanControl";
            this.radPlanControl.Properties.Caption = "Optimize SQL by &Plan Control";
            this.radPlanControl.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radPlanControl.Properties.RadioGroupIndex = 1;
            this.radPlanControl.Size = new System.Drawing.Size(207, 19);
            this.radPlanControl.TabIndex = 34;
            this.radPlanControl.TabStop = false;
            this.radPlanControl.CheckedChanged += new System.EventHandler(this.radRewrite_CheckedChanged);
            // 
            // radRewrite
            // 
            this.radRewrite.Location = new System.Drawing.Point(16, 28);
            this.radRewrite.Margin = new System.Windows.Forms.Padding(9, 3, 3, 3);
            this.radRewrite.Name = "radRewrite";
            this.radRewrite.Properties.Caption = "&Optimize SQL by SQL Rewrite";
            this.radRewrite.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radRewrite.Properties.RadioGroupIndex = 1;
            this.radRewrite.Size = new System.Drawing.Size(191, 19);
            this.radRewrite.TabIndex = 33;
            this.radRewrite.TabStop = false;
            this.radRewrite.CheckedChanged += new System.EventHandler(this.radRewrite_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.labRestore, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnRestoreMsgPref, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.labRestoreMsgPref, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnRestore, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 22);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(4, 6, 6, 6);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(464, 164);
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // ucPrefCommOptions
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.grcLaunching);
            this.Name = "ucPrefCommOptions";
            this.Controls.SetChildIndex(this.grpContent, 0);
            this.Controls.SetChildIndex(this.pnlSpace, 0);
            this.Controls.SetChildIndex(this.grcLaunching, 0);
            ((System.ComponentModel.ISupportInitialize)(this.grpContent)).EndInit();
            this.grpContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlSpace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grcLaunching)).EndInit();
            this.grcLaunching.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radPlanControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radRewrite.Properties)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
