/*
 * Backs a general-options preferences page: LoadSetting copies the message-box preferences and the
 * selected optimization module from TParaComm.Instance into fields, the radio buttons and the
 * reset button change those fields, and SaveSetting writes them back to TParaComm and the registry
 * only when they differ. The Select button works apart from that cycle: it gathers installed
 * product copies from several registry roots, shows a selector and saves the chosen launch edition
 * at once. The Restore button raises RestoreLayouts with the modules chosen in a dialog and then
 * has LayoutService restore them. LoadSetting is expected to run before SaveSetting, since it sets
 * the fields that SaveSetting compares.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Business.Layout;
using ZenmeMex.Common.Foundation;
using ZenmeMex.MessageBox;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;
using ZenmeMex.SQLSvr.Domain.Common;

namespace ZenmeMex.SQLSvr.Common
{
	public partial class ucPrefCommOptions : ucPrefBase
	{
		/// <summary>
		/// Rebuilt on every Select click, and its order matches the index that frmProductSelector
		/// reports back.
		/// </summary>
		private List<ProductInfoRec> FProductInfo = new List<ProductInfoRec>();
		/// <summary>
		/// Holds the same Hashtable reference that TParaComm returned. SettingChanged compares it
		/// by reference, so only replacing the table counts as a change.
		/// </summary>
		Hashtable FMsgBoxPref = new Hashtable();
		/// <summary>
		/// A product ID taken from the registry, or "-1" for no chosen copy.
		/// </summary>
		private string FStrLaunchEdition;
        /// <summary>
        /// The pending module choice, kept in step by radRewrite_CheckedChanged and persisted only
        /// by SaveSetting.
        /// </summary>
        private LabMode FSelectedOptimizationModule;

		public delegate void RestoreLayoutsHandler(List<TBaseCommon.ProductModule> ResetLayouts);

		public ucPrefCommOptions()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The restore in btnRestore_Click runs only when this event has a subscriber.
		/// </summary>
		public event RestoreLayoutsHandler RestoreLayouts;

		#region ucPrefBase members

		public override bool LoadSetting(out string aErrMsg)
		{
			try
			{
				TBaseLogMessage.SendLog(LogCategory.Preferences, "General options: Load Setting");
				// The reset row is hidden on every load, so its button cannot be clicked on this
				// page as loaded.
				labRestoreMsgPref.Visible = false;
				btnRestoreMsgPref.Visible = false;
				FMsgBoxPref = TParaComm.Instance.MsgBoxPref;
                FSelectedOptimizationModule = TParaComm.Instance.SelectedOptimizationModule;
                // Each Checked assignment fires radRewrite_CheckedChanged. Within every case the
                // field ends equal to the loaded value, because the only true assignment matches
                // it. Any other value leaves the radio buttons as they were.
                switch (FSelectedOptimizationModule)
                {
                    case LabMode.None:
                        radDefault.Checked = true;
                        radRewrite.Checked = false;
                        radPlanControl.Checked = false;
                        break;
                    case LabMode.Rewrite:
                        radDefault.Checked = false;
                        radRewrite.Checked = true;
                        radPlanControl.Checked = false;
                        break;
                    case LabMode.PlanControl:
                        radDefault.Checked = false;
                        radRewrite.Checked = false;
                        radPlanControl.Checked = true;
                        break;
                }

				
				initHelp();
                aErrMsg = "";
				return true;				
			}
			catch(Exception e)
			{
				TBaseLogMessage.SendException(LogCategory.Preferences, e);
				aErrMsg = e.Message;
				return false;
			}
		}

		/// <summary>
		/// Nothing on this page can be invalid, so it always passes.
		/// </summary>
		public override ValidateResult ValidateInput(out string aErrMsg)
		{
			TBaseLogMessage.SendLog(LogCategory.Preferences, "General options: Validate input");
            aErrMsg = "";
			return ValidateResult.NoError;
		}

		public override bool SaveSetting(out string aErrMsg)
		{
			TBaseLogMessage.SendLog(LogCategory.Preferences, "General options: Save settings");
			try
			{
				// Returns early so an unchanged page makes no registry write.
				if (!SettingChanged())
				{
                    aErrMsg = "";
					return true;
				}

				TParaComm.Instance.MsgBoxPref = FMsgBoxPref;
                TParaComm.Instance.SelectedOptimizationModule = FSelectedOptimizationModule;				            
                // Persists both values. LaunchEdition is not written here;
                // btnSetLaunchProduct_Click saves it separately.
                TParaComm.Instance.SaveOptionsValuesToReg();
				aErrMsg = "";
				return true;
			}
			catch (Exception e) 
			{
				TBaseLogMessage.SendException(LogCategory.Preferences, e);
				aErrMsg = e.Message;
				return false;
			}
		}

		#endregion ucPrefBase members

		#region private methods
		/// <summary>
		/// check if any setting of this page changed
		/// </summary>
		private bool SettingChanged()
		{
			bool bIsDataChanged = false;
            // Hashtable does not overload !=, so this is a reference check and edits made inside
            // the same table are not detected.
            bIsDataChanged = bIsDataChanged || TParaComm.Instance.MsgBoxPref != FMsgBoxPref;
            bIsDataChanged = bIsDataChanged || TParaComm.Instance.SelectedOptimizationModule != FSelectedOptimizationModule;
				
		    return bIsDataChanged;
		}
		#endregion private methods

    
		private void btnRestore_Click(object sender, EventArgs e) 
		{
            frmRestoreLayout frm = new frmRestoreLayout();

            if( frm.ShowDialog() == DialogResult.OK )
            {				
                if( RestoreLayouts != null )
                {
                    // An empty selection skips both the event and the restore.
                    if( frm.ResetLayouts.Count > 0 )
                    {
                        RestoreLayouts(frm.ResetLayouts);
                        // Restore all uses the parameterless overload instead of restoring module
                        // by module.
                        if( frm.IsRestoreAll )
                        {
                            LayoutService.Instance.RestoreLayout();
                        }
                        else
                        {
                            foreach( TBaseCommon.ProductModule Module in frm.ResetLayouts )
                            {
                                LayoutService.Instance.RestoreLayout( Module );
                            }
                        }
                    }
                }
            }
		}

		#region Help
		private void initHelp()
		{
			hpOptions.HelpNamespace = TSqlsvrCommon.GetSqlHelpFile();
			THelpFile.AssignHelpTopic(hpOptions, this, HelpTopics.Pref_General_Options);
		}
		#endregion Help

		private void btnRestoreMsgPref_Click(object sender, EventArgs e)
		{
			// Only swaps the field; the change reaches the registry when SaveSetting runs.
			if (ShowMessage.Question("Are you sure you want to show all notification messages?", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				FMsgBoxPref = TParaComm.Instance.MsgBoxDefaultPref;
			}
		}

		private void btnSetLaunchProduct_Click(object sender, EventArgs e)
		{
			// A false result means fewer than two copies were found, so there is nothing to choose
			// between.
			if (!ReadProductRegistry())
			{
				ShowMessage.Information("This option is not applicable because only one copy of Torritix SQL Optimizer is installed.", MessageBoxButtons.OK);
				return;
			}
			// Falls back to "-1" when no LaunchEdition value is stored.
			FStrLaunchEdition = TParaBase.GetKeyStringValue(TParaComm.Instance.RegHKCUQuestShared, "LaunchEdition", "-1");

			using (frmProductSelector productSelector = new frmProductSelector())
			{
				// Preselects the stored edition only when it matches a copy that was just found.
				foreach (ProductInfoRec info in FProductInfo)
				{
					if (info.strProductID.Equals(FStrLaunchEdition))
					{
						productSelector.strRegValue = FStrLaunchEdition;
					}
				}
				productSelector.AddProductToList(FProductInfo);

				if (productSelector.ShowDialog() == DialogResult.OK)
				{
					// An index of -1 means no copy was picked and is stored as "-1".
					if (productSelector.intSelectedIndex == -1)
					{
						FStrLaunchEdition = "-1";
					}
					else
					{
						FStrLaunchEdition = FProductInfo[productSelector.intSelectedIndex].strProductID;
					}
					// Written to the registry immediately, whether or not the page is saved later.
					TParaComm.Instance.LaunchEdition = FStrLaunchEdition;
					TParaComm.Instance.SaveLaunchEditionOptionToReg();
				}
				else
				{
					// Cancelling resets only the field and leaves the registry unchanged.
					FStrLaunchEdition = "-1";
				}
			}
		}

		#region Product Registry
		private bool ReadProductRegistry()
		{
			// Collects production, trial and beta roots first, then merges in the Toad root,
			// dropping its duplicates.
			FProductInfo.Clear();
			FProductInfo.AddRange(ReadParameter(TParaComm.Instance.RegHKLMQuestSQLOptimizerRoot, TProductEdition.Production));
			FProductInfo.AddRange(ReadParameter(TParaComm.Instance.RegHKLMQuestSQLOptimizerTrialRoot, TProductEdition.Trial));
			FProductInfo.AddRange(ReadParameter(TParaComm.Instance.RegHKLMQuestSQLOptimizerBetaRoot, TProductEdition.Beta));
			ReadToadInstalledProductRegistry();

			// True only for two or more copies.
			return (FProductInfo.Count > 1);
		}

		/// <summary>
		/// Adds a Toad-root record only when no gathered record has the same edition, build number,
		/// product name and version; ID and install path are not compared. Its result is always
		/// true and the caller ignores it.
		/// </summary>
		private bool ReadToadInstalledProductRegistry()
		{
			List<ProductInfoRec> productInfoRecList = ReadParameter(TParaComm.Instance.RegHKLMQuestSQLOptimizerToadRoot, TProductEdition.Production);
			foreach (ProductInfoRec productInfoRec in productInfoRecList)
			{
				bool isAdded = false;

				foreach (ProductInfoRec tmpProductInfoRec in FProductInfo)
				{
					if (tmpProductInfoRec.peEdition == productInfoRec.peEdition
						&& tmpProductInfoRec.strBuildNumber == productInfoRec.strBuildNumber
						&& tmpProductInfoRec.strProductName == productInfoRec.strProductName
						&& tmpProductInfoRec.strVersion == productInfoRec.strVersion)
					{
						isAdded = true;
						break;
					}
				}

				if (!isAdded)
				{
					FProductInfo.Add(productInfoRec);
				}
			}

			return true;
		}

		/// <summary>
		/// Reads the key itself and each of its direct subkeys, and yields a record only where
		/// "Product Version" is not empty. A null key gives an empty list. IDs are the key name's
		/// last segment, for example "X", or that segment plus a backslash and the subkey name, for
		/// example "X\Y".
		/// </summary>
		private List<ProductInfoRec> ReadParameter(RegistryKey Reg, TProductEdition aEdition)
		{
			List<ProductInfoRec> result = new List<ProductInfoRec>();

			if (Reg != null)
			{
				string key = string.Empty;
				ProductInfoRec productInfo = new ProductInfoRec();
				productInfo.strProductID = string.Empty;
				productInfo.strProductName = string.Empty;
				productInfo.strInstallPath = string.Empty;
				productInfo.strVersion = string.Empty;
				productInfo.strBuildNumber = string.Empty;

				// With no backslash, LastIndexOf gives -1, so splitPosition is 0 and the whole
				// name is kept.
				int splitPosition = Reg.Name.LastIndexOf(@"\") + 1;
				key = Reg.Name.Substring(splitPosition, Reg.Name.Length - splitPosition);

				productInfo.strVersion = TParaBase.GetKeyStringValue(Reg, "Product Version");
				if (!productInfo.strVersion.Equals(string.Empty))
				{
					productInfo.strProductID = key;
					productInfo.strProductName = TParaBase.GetKeyStringValue(Reg, "Product");
					productInfo.peEdition = aEdition;
					productInfo.strInstallPath = TParaBase.GetKeyStringValue(Reg, "Application Path");
					productInfo.strBuildNumber = TParaBase.GetKeyStringValue(Reg, "Build Number");
					result.Add(productInfo);
				}

				foreach (string subKey in Reg.GetSubKeyNames())
				{
					RegistryKey tmpKey;
					// Subkeys that cannot be opened return null and are skipped.
					tmpKey = Reg.OpenSubKey(subKey);
					if (tmpKey != null)
					{
						productInfo.strVersion = TParaBase.GetKeyStringValue(tmpKey, "Product Version");
						if (!productInfo.strVersion.Equals(string.Empty))
						{
							productInfo.strProductID = key + @"\" + subKey;
							productInfo.strProductName = TParaBase.GetKeyStringValue(tmpKey, "Product");
							productInfo.peEdition = aEdition;
							productInfo.strInstallPath = TParaBase.GetKeyStringValue(tmpKey, "Application Path");
							productInfo.strBuildNumber = TParaBase.GetKeyStringValue(tmpKey, "Build Number");
							result.Add(productInfo);
						}
					}
				}
			}
			return result;
		}
		#endregion Product Registry

        /// <summary>
        /// One handler serves all three radio buttons. The first checked button, in the order
        /// Default, Rewrite, PlanControl, sets the field, and a moment with none checked leaves it
        /// unchanged.
        /// </summary>
        private void radRewrite_CheckedChanged(object sender, EventArgs e)
        {
            if (radDefault.Checked)
            {
                FSelectedOptimizationModule = LabMode.None;
            }
            else if (radRewrite.Checked)
            {
                FSelectedOptimizationModule = LabMode.Rewrite;
            }
            else if (radPlanControl.Checked)
            {
                FSelectedOptimizationModule = LabMode.PlanControl;
            }
        }

    }
}
