/*
 * Keeps the program's preferences in the Windows registry. Static fields hold open keys under the
 * current-user and local-machine hives, and typed helpers read and write named values as
 * invariant-culture text. InitReg opens or creates the per-user key chain and opens the machine
 * keys read-only; the lazy properties call it while their backing field is still null, so most
 * callers need not order the calls themselves. The Get helpers that take a default write that
 * default back whenever a value is missing or unreadable. Nested property classes each wrap one
 * value, track changes, save on request and can take a value from a comma-separated preset list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using System.Security.Permissions;
using System.Reflection;
using Microsoft.Win32;
using Microsoft.Win32.SafeHandles;
using System.Text.RegularExpressions;
using System.IO;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using DebugLog = ZenmeMex.Common.DebugLog;
using TCommon = ZenmeMex.Common.TCommon;

namespace ZenmeMex.Preferences
{
	/// <summary>
	/// All state is static and shared by the whole process, and the shown members take no lock. Any
	/// later call to InitReg or GetLocatedRegKey reassigns the key fields that both of them set.
	/// </summary>
	public static class TParaBase
	{

		#region "RegHK"

		#region "CU"

		// CU Registry connect points
		private static RegistryKey FRegHKCU = null;
		/// <summary>
		/// Opened writable through CreateSubKey by both InitReg and GetLocatedRegKey; whichever ran
		/// last leaves its key here.
		/// </summary>
		private static RegistryKey FRegHKCUQuest = null;
		/// <summary>
		/// Product root under FRegHKCUQuest. InitReg probes it for a child named by the product
		/// version to decide AskMigrate.
		/// </summary>
		public static RegistryKey FRegHKCUQuestSQLOptimizerRoot = null;
		/// <summary>
		/// The version-named child of the root, created on demand; the Preferences key is created
		/// beneath it.
		/// </summary>
		public static RegistryKey FRegHKCUQuestSQLOptimizer = null;
		/// <summary>
		/// The user-experience subkey is created under this Preferences key, and regHKCUParameter
		/// hands it out.
		/// </summary>
		private static RegistryKey FRegHKCUParameter = null;

		/// <summary>
		/// Holds the four user-experience values. The feedback, next-startup, opt-in and
		/// start-count setters all write through it, and several checks call InitReg when it is
		/// null.
		/// </summary>
		private static RegistryKey FRegUserExperience = null;
		/// <summary>
		/// Cached feedback text. Null means InitReg has not filled it yet, and
		/// CollectUserExperienceCheck uses that null as its trigger; InitReg stores "T" when the
		/// value is absent.
		/// </summary>
		private static string FUserExperienceFeedback = null;
		/// <summary>
		/// Empty means nothing has been stored. ShowUserExperienceCheck rereads this value from the
		/// registry on every call instead of relying on this cache.
		/// </summary>
		private static string FShowUserExperienceFeedbackOnNextStartup = string.Empty;
		/// <summary>
		/// Starts at 1, and InitReg also stores 1 in the registry when no count is present.
		/// </summary>
		private static int FAppStartedCount = 1;
		/// <summary>
		/// Only the exact text "F" makes ShowNotifyOptInWindowCheck return false; empty or any
		/// other text returns true.
		/// </summary>
		private static string FShowNotifyOptInWindow = string.Empty;

		/// <summary>
		/// Set by GetLocatedRegKey to a caller-named subkey created directly under FRegHKCUQuest,
		/// not under the product root that InitReg uses.
		/// </summary>
		public static RegistryKey FLocatedRegHKCUQuestSQLOptimizer = null;
		public static RegistryKey FLocatedRegHKCUParameter = null;


		#endregion "CU"

		#region "LM"

		// Registry connect points
		public static RegistryKey FRegHKLM = null;
		private static RegistryKey FRegHKLM_32BitView = null;
		private static RegistryKey FRegHKLM_64BitView = null;
		//HK General Software
		private static RegistryKey FRegHKLMQuest = null;
		/// <summary>
		/// Software key of the fixed 32-bit machine view, opened read-only; stays null if the view
		/// or the key could not be opened.
		/// </summary>
		private static RegistryKey FRegHKLMSoftware_32BitView = null;
		/// <summary>
		/// Software key of the fixed 64-bit machine view, opened read-only; null when it could not
		/// be opened.
		/// </summary>
		private static RegistryKey FRegHKLMSoftware_64BitView = null;
		//HK/LM/Software/Quest Software
		private static RegistryKey FRegHKLMQuest_32BitView = null;
		/// <summary>
		/// InitReg leaves this null when the 64-bit Software key lacks the subkey, and
		/// regHKLMQuest_64BitView returns it as it is.
		/// </summary>
		private static RegistryKey FRegHKLMQuest_64BitView = null;
		private static RegistryKey FRegHKLMVISTAQuest = null;
		/// <summary>
		/// Set only by InitReg, when the version subkey did not exist before InitReg created it. No
		/// shown code resets it, so once true it stays true for the process.
		/// </summary>
		private static bool FAskMigrate = false;

		/// <summary>
		/// Opens a subkey from a raw parent handle so that a registry-view flag can be ORed into
		/// the access mask. It returns zero on success and a Win32 error code otherwise, and passes
		/// the new handle back through phkResult.
		/// </summary>
		[DllImport("advapi32.dll", CharSet = CharSet.Auto)]
		static public extern int RegOpenKeyEx(IntPtr hKey, String subKey, int ulOptions, int samDesired, out int phkResult);

		/// <summary>
		/// Flags ORed into the access mask to pick the 64-bit or 32-bit registry view explicitly;
		/// None adds no flag, so the process's default view applies.
		/// </summary>
		private enum RegWow64Options
		{
			None = 0,
			KEY_WOW64_64KEY = 0x0100,
			KEY_WOW64_32KEY = 0x0200
		}

		/// <summary>
		/// Access masks passed to RegOpenKeyEx. PointerToRegistryKey also uses them: only
		/// AllowWrite produces a writable RegistryKey wrapper.
		/// </summary>
		private enum RegistryRight
		{
			ReadOnly = 131097,
			AllowWrite = 131078
		}

		/// <summary>
		/// Opens aSubKeyName under aParentKey in the chosen view. It returns null when the parent
		/// is null or has a zero handle, or when RegOpenKeyEx returns any nonzero code. With
		/// ReadOnly and KEY_WOW64_64KEY, for example, samDesired is the bitwise OR of the two enum
		/// values.
		/// </summary>
		private static RegistryKey OpenSubKey_3264Bit(RegistryKey aParentKey, string aSubKeyName, RegistryRight aRegistryRight,
			RegWow64Options a3264Options)
		{
			if (aParentKey == null || TParaBase.GetRegistryKeyHandle(aParentKey) == IntPtr.Zero)
			{
				// Check whether the parent key is null
				// Can happens when a RegistryKey as not been close or flush before queried again.
				return null;
			}
			int accessMask = (int) aRegistryRight;
			int result;
			if (RegOpenKeyEx(GetRegistryKeyHandle(aParentKey), aSubKeyName, 0, accessMask | (int) a3264Options, out result) != 0)
			{
				return null;
			}
			// The handle is wrapped with aIsHandleOwner set to false, so disposing the returned
			// RegistryKey does not close the native handle.
			return PointerToRegistryKey((IntPtr) result, aRegistryRight, false);
		}

		/// <summary>
		/// Reads the raw handle by reflection from RegistryKey's non-public instance field named
		/// hkey, cast to SafeHandle. DangerousGetHandle adds no reference, so the pointer is only
		/// usable while aRegistryKey stays open.
		/// </summary>
		private static IntPtr GetRegistryKeyHandle(RegistryKey aRegistryKey)
		{
			return
				((SafeHandle)
					(typeof (RegistryKey).GetField("hkey", BindingFlags.Instance | BindingFlags.NonPublic)
						.GetValue(aRegistryKey))).DangerousGetHandle();
		}

		/// <summary>
		/// Builds a RegistryKey around an existing native handle through two non-public
		/// constructors found by reflection. First comes SafeRegistryHandle(IntPtr, bool
		/// ownsHandle), then RegistryKey(SafeRegistryHandle, bool writable), with writable true
		/// only for AllowWrite.
		/// </summary>
		private static RegistryKey PointerToRegistryKey(IntPtr aHKey, TParaBase.RegistryRight aRegistryRight, bool aIsHandleOwner)
		{
			BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
			// The handle type is looked up by name in the assembly that defines
			// SafeHandleZeroOrMinusOneIsInvalid. If it is not found, GetType returns null and the
			// GetConstructor call below throws.
			Type safeHandleType = typeof (SafeHandleZeroOrMinusOneIsInvalid).Assembly.GetType("Microsoft.Win32.SafeHandles.SafeRegistryHandle");
			Type[] safeHandleCtorTypes = new Type[2] {typeof (IntPtr), typeof (bool)};
			object safeHandle = safeHandleType.GetConstructor(flags, null, safeHandleCtorTypes, null).Invoke(new object[2] {aHKey, aIsHandleOwner});
			Type registryKeyType = typeof (RegistryKey);
			Type[] registryKeyCtorTypes = new Type[2] {safeHandleType, typeof (bool)};
			return (RegistryKey) registryKeyType.GetConstructor(flags, null, registryKeyCtorTypes, null).Invoke(new object[2] {safeHandle, aRegistryRight == RegistryRight.AllowWrite});
		}

		#endregion

		#region "CU Methods"

		/// <summary>
		/// Moves an old-style value to its suffixed name. This happens only when aName+aSuffix is
		/// absent and aName exists. With aSuffix " (before7_4)", for example, "Quota" = "5" becomes
		/// "Quota (before7_4)" = "5" and "Quota" is removed. If both names exist, nothing changes.
		/// </summary>
		static void DropPreName(RegistryKey aKey, string aName, string aSuffix)
		{
			if (aKey.GetValue(aName + aSuffix) == null) //new way of suffix
			{
				if (aKey.GetValue(aName) != null) //old way of suffix
				{
					string strValue = GetKeyStringValue(aKey, aName);
					// The copy is written before the delete. If SetKey fails, it rethrows,
					// DeleteKey never runs and the old value stays where it was.
					SetKey(aKey, aName + aSuffix, strValue);
					DeleteKey(aKey, aName);
				}
			}
		}
		// Initialize the registry
		public static void InitReg()
		{
			// Open the registry
			FRegHKCU = Registry.CurrentUser.OpenSubKey(REGSOFTWARE, true);
			// Each level from Software down to the user-experience key goes through CreateSubKey,
			// which opens an existing key writable or creates a missing one. Repeated calls
			// therefore reuse the keys already on disk.
			FRegHKCUQuest = FRegHKCU.CreateSubKey(TParaBase.Quest);

			string productVersion = TCommon.GetTinyProductVersion();

			FRegHKCUQuestSQLOptimizerRoot = FRegHKCUQuest.CreateSubKey(TCommon.SQLOPTIMIZER);
			// The version child is probed before the CreateSubKey call on the next line. With the
			// two lines swapped, the probe would always find the key and AskMigrate would never
			// become true.
			if (FRegHKCUQuestSQLOptimizerRoot.OpenSubKey(productVersion) == null)
				FAskMigrate = true;

			FRegHKCUQuestSQLOptimizer = FRegHKCUQuestSQLOptimizerRoot.CreateSubKey(productVersion);
			// Logs the versioned key path together with the full call stack, which records which
			// of the several lazy entry points triggered initialisation.
			DebugLog.TLogMessage.SendLog(LogCategory.Common, FRegHKCUQuestSQLOptimizer.ToString() + "----------Call Stack:" + System.Environment.StackTrace);

			FRegHKCUParameter = FRegHKCUQuestSQLOptimizer.CreateSubKey(PREFERENCES);

			FRegUserExperience = FRegHKCUParameter.CreateSubKey(USER_EXPERIENCE_FEEDBACK);
			// Each of these reads stores its default when the value is absent: feedback "T", the
			// next-startup and opt-in flags empty text, and the start count 1.
			FUserExperienceFeedback = GetKeyStringValue(FRegUserExperience, USER_EXPERIENCE_FEEDBACK, "T");
			FShowUserExperienceFeedbackOnNextStartup = GetKeyStringValue(FRegUserExperience, SHOW_USER_EXPERIENCE_FEEDBACK_ON_NEXT_STARTUP, String.Empty);
			FAppStartedCount = GetKeyIntValue(FRegUserExperience, APP_STARTED_COUNT, 1);
			FShowNotifyOptInWindow = GetKeyStringValue(FRegUserExperience, SHOW_OPT_IN_WINDOW, String.Empty);

			// Open HKEY_LOCAL_MACHINE
			FRegHKLM = Registry.LocalMachine.OpenSubKey(REGSOFTWARE, false);
			FRegHKLMQuest = FRegHKLM.OpenSubKey(TParaBase.Quest, false);

			//Set the registry instance that should be used
			RegistryKey tLocalMachine_32BitView = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
			RegistryKey tLocalMachine_64BitView = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
			if (tLocalMachine_32BitView != null)
			{
				FRegHKLMSoftware_32BitView = tLocalMachine_32BitView.OpenSubKey(REGSOFTWARE, false);
				if (FRegHKLMSoftware_32BitView != null)
				{
					FRegHKLMQuest_32BitView = FRegHKLMSoftware_32BitView.OpenSubKey(TParaBase.Quest, false);
				}
			}
			if (tLocalMachine_64BitView != null)
			{
				FRegHKLMSoftware_64BitView = tLocalMachine_64BitView.OpenSubKey(REGSOFTWARE, false);
				if (FRegHKLMSoftware_64BitView != null)
				{
					FRegHKLMQuest_64BitView = FRegHKLMSoftware_64BitView.OpenSubKey(TParaBase.Quest, false);
				}
			}
			// Fallback used only when neither view handle was obtained. The default-view key then
			// doubles as the 32-bit view, and the 64-bit view stays null.
			if (tLocalMachine_32BitView == null && tLocalMachine_64BitView == null && FRegHKLMQuest != null)
			{
				FRegHKLMQuest_32BitView = FRegHKLMQuest;
			}

		}

		/// <summary>
		/// Parameter values from original registry
		/// </summary>
		/// <param name="QSOOProductNameWithVersion"></param>
		public static void GetLocatedRegKey(string QSOOProductNameWithVersion)
		{
			// Open Registry
			FRegHKCU = Registry.CurrentUser.OpenSubKey(REGSOFTWARE, true);
			// Unlike InitReg, this creates the subkey named by QSOOProductNameWithVersion directly
			// under FRegHKCUQuest and sets only the located field. It also reassigns FRegHKCU,
			// FRegHKCUQuest, FRegHKLM and FRegHKLMQuest, but leaves FRegHKCUParameter alone, so
			// regHKCUParameter still runs InitReg later.
			FRegHKCUQuest = FRegHKCU.CreateSubKey(TParaBase.Quest);
			FLocatedRegHKCUQuestSQLOptimizer = FRegHKCUQuest.CreateSubKey(QSOOProductNameWithVersion);
			DebugLog.TLogMessage.SendLog(LogCategory.Common, QSOOProductNameWithVersion + "\nCall stack: " + Environment.StackTrace);

			// Open HKEY_LOCAL_MACHINE
			FRegHKLM = Registry.LocalMachine.OpenSubKey(REGSOFTWARE, false);
			FRegHKLMQuest = FRegHKLM.OpenSubKey(TParaBase.Quest, false);
		}

		public static RegistryKey LocatedRegHKCUParameter
		{
			get { return FLocatedRegHKCUParameter; }
		}

		/// <summary>
		/// Null until GetLocatedRegKey has run; this getter does not initialise anything itself.
		/// </summary>
		public static RegistryKey LocatedRegHKCUQuestSQLOptimizer
		{
			get { return FLocatedRegHKCUQuestSQLOptimizer; }
		}

		public static RegistryKey regHKCUParameter
		{
			get
			{
				// FRegHKCUParameter being null is used as the sign that InitReg has not run yet. The first
				// access to this property sets up the whole registry tree.
				if (FRegHKCUParameter == null)
				{
					TBaseLogMessage.SendLog(LogCategory.Common, "InitReg: regHKCUParameter");
					InitReg();
				}
				return FRegHKCUParameter;
			}
		}

		public static RegistryKey regHKLMQuest_32BitView
		{
			get
			{
				if (FRegHKLM_32BitView == null)
				{
					TBaseLogMessage.SendLog(LogCategory.Common, "InitReg: regHKLMQuest_32BitView");
					InitReg();
				}
				return FRegHKLMQuest_32BitView;
			}
		}
		public static RegistryKey regHKLMQuest_64BitView
		{
			get
			{
				if (FRegHKLM_64BitView == null)
				{
					TBaseLogMessage.SendLog(LogCategory.Common, "InitReg: regHKLMQuest_64BitView");
					InitReg();
				}
				return FRegHKLMQuest_64BitView;
			}
		}
		/// <summary>
		/// Runs InitReg on first use, keyed on FRegHKLM. It can still return null when the machine
		/// Software key has no such subkey.
		/// </summary>
		public static RegistryKey regHKLMQuest
		{
			get
			{
				if (FRegHKLM == null)
				{
					TBaseLogMessage.SendLog(LogCategory.Common, "InitReg: regHKLMQuest");
					InitReg();
				}
				return FRegHKLMQuest;
			}
		}
		/// <summary>
		/// GetLocatedRegKey also fills this field, so after that call this getter does not run
		/// InitReg.
		/// </summary>
		public static RegistryKey regHKCUQuest
		{
			get
			{
				if (FRegHKCUQuest == null)
				{
					TBaseLogMessage.SendLog(LogCategory.Common, "InitReg: regHKCUQuest");
					InitReg();
				}
				return FRegHKCUQuest;
			}
		}

		/// <summary>
		/// Writes aValue as a string value. Failures are logged and rethrown; the SetKeyValue
		/// overloads catch them and turn them into false.
		/// </summary>
		public static void SetKey(RegistryKey aKey, string aName, string aValue)
		{
			try
			{
				aKey.SetValue(aName, aValue);
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendError(LogCategory.Common, "Exception in TParaBase function SetKey");
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				throw;
			}
		}

		/// <summary>
		/// Returns false for null without touching the registry. Otherwise it trims the text,
		/// compares it with the current value and writes only on a difference. A missing value
		/// reads as empty, so "  " on a missing name trims to "" and writes nothing. Any exception,
		/// including one rethrown from SetKey, becomes false.
		/// </summary>
		public static bool SetKeyValue(RegistryKey aKey, string aName, string aValue)
		{
			if (aValue == null)
				return false;
			try
			{
				aValue = aValue.Trim();
				if (GetKeyStringValue(aKey, aName) != aValue)
				{
					SetKey(aKey, aName, aValue);
				}
				return true;
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendError(LogCategory.Common, "Exception in TParaBase function SetKeyValue");
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				return false;
			}
		}

		/// <summary>
		/// Stores "T" or "F". GetKeyBoolValue reads anything other than "T" as false, so saving
		/// false over a stored "yes" finds no difference and leaves "yes" in place.
		/// </summary>
		public static bool SetKeyValue(RegistryKey aKey, string aName, bool aValue)
		{
			try
			{
				if (aKey.GetValue(aName) == null || GetKeyBoolValue(aKey, aName) != aValue)
				{
					if (aValue)
						aKey.SetValue(aName, "T");
					else
						aKey.SetValue(aName, "F");
				}
				return true;
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendError(LogCategory.Common, "Exception in TParaBase function SetKeyValue");
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				return false;
			}
		}

		/// <summary>
		/// Writes invariant-culture text, so 1500 is written as "1500", when the value is missing
		/// or differs. If the stored text does not parse as an int, GetKeyIntValue throws and this
		/// returns false without writing.
		/// </summary>
		public static bool SetKeyValue(RegistryKey aKey, string aName, int aValue)
		{
			try
			{
				if (aKey.GetValue(aName) == null || GetKeyIntValue(aKey, aName) != aValue)
					aKey.SetValue(aName, aValue.ToString(CultureInfo.InvariantCulture.NumberFormat));
				return true;
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				return false;
			}
		}

		/// <summary>
		/// Invariant culture means 0.5 is written as "0.5" even under a locale whose decimal
		/// separator is a comma. The comparison is exact double equality against the parsed stored
		/// text.
		/// </summary>
		public static bool SetKeyValue(RegistryKey aKey, string aName, double aValue)
		{
			try
			{
				if (aKey.GetValue(aName) == null || GetKeyDoubleValue(aKey, aName) != aValue)
					aKey.SetValue(aName, aValue.ToString(CultureInfo.InvariantCulture.NumberFormat));
				return true;
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				return false;
			}
		}

		/// <summary>
		/// Compares decimal values, not text. A stored "1.50" equals 1.5m, so it is not rewritten.
		/// </summary>
		public static bool SetKeyValue(RegistryKey aKey, string aName, decimal aValue)
		{
			try
			{
				if (aKey.GetValue(aName) == null || GetKeyDecimalValue(aKey, aName) != aValue)
					aKey.SetValue(aName, aValue.ToString(CultureInfo.InvariantCulture.NumberFormat));
				return true;
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				return false;
			}
		}

		/// <summary>
		/// Returns the value's text, or empty for a missing name, and writes no default. Exceptions
		/// are logged and rethrown.
		/// </summary>
		public static string GetKeyStringValue(RegistryKey aKey, string aName)
		{
			try
			{
				if (aKey.GetValue(aName) != null)
					return (aKey.GetValue(aName)).ToString();
				return string.Empty;
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				throw;
			}
		}

		/// <summary>
		/// A missing value is created with aDefault. On any exception the default is logged,
		/// written again and returned; if that second write also fails, SetKey's exception escapes
		/// from the catch block.
		/// </summary>
		public static string GetKeyStringValue(RegistryKey aKey, string aName, string aDefault)
		{
			try
			{
				if (aKey.GetValue(aName) == null)
				{
					SetKey(aKey, aName, aDefault);
					return aDefault;
				}
				return (aKey.GetValue(aName)).ToString();
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendError(LogCategory.Common, "Exception in TParaBase function GetKeyStringValue");
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				TBaseLogMessage.SendError(LogCategory.Common, string.Format("Loading default value {0} to Registry path {1}\\ {2}", aDefault, aKey, aName));
				SetKey(aKey, aName, aDefault);
				return aDefault;
			}

		}

		/// <summary>
		/// A pending value under aName+"_x" takes priority. It is copied onto aName, the _x value
		/// is deleted and the copied text is returned. For example, "Dir_x" = "D:\data" replaces
		/// "Dir" and then disappears. With no _x value, this behaves like the three-argument
		/// overload.
		/// </summary>
		public static string GetKeyStringValue(RegistryKey aKey, string aName, string aDefault, bool bolCheck)
		{
			try
			{
				if (aKey.GetValue(aName + "_x") != null)
				{
					SetKey(aKey, aName, aKey.GetValue(aName + "_x").ToString());
					DeleteValue(aKey, aName + "_x");
					return aKey.GetValue(aName).ToString();
				}
				else
				{
					if (aKey.GetValue(aName) == null)
					{
						SetKey(aKey, aName, aDefault);
						return aDefault;
					}
					return (aKey.GetValue(aName)).ToString();
				}
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendError(LogCategory.Common, "Exception in TParaBase function GetKeyStringValue");
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				TBaseLogMessage.SendError(LogCategory.Common, string.Format("Loading default value {0} to Registry path {1}\\ {2}", aDefault, aKey, aName));
				SetKey(aKey, aName, aDefault);
				return aDefault;
			}
		}

		/// <summary>
		/// Runs DropPreName first when aSuffix is non-empty, then reads aName itself through the
		/// default-writing overload. A null aSuffix throws on the Equals call.
		/// </summary>
		public static string GetKeyStringValue(RegistryKey aKey, string aName, string aDefault, string aSuffix)
		{
			if (!aSuffix.Equals(string.Empty))
				DropPreName(aKey, aName, aSuffix);
			return GetKeyStringValue(aKey, aName, aDefault);
		}

		/// <summary>
		/// True only for the exact text "T"; "t", "True" and "1" all read as false. For a missing
		/// value, GetValue returns null and ToString throws, and that exception is logged and
		/// rethrown.
		/// </summary>
		public static bool GetKeyBoolValue(RegistryKey aKey, string aName)
		{
			try
			{
				return aKey.GetValue(aName).ToString() == "T";
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				throw;
			}
		}

		/// <summary>
		/// A missing value is stored as "T" or "F" to match aDefault. Any failure while reading
		/// also overwrites the value with that default.
		/// </summary>
		public static bool GetKeyBoolValue(RegistryKey aKey, string aName, bool aDefault)
		{
			try
			{
				if (aKey.GetValue(aName) == null)
				{
					if (aDefault)
						SetKey(aKey, aName, "T");
					else
						SetKey(aKey, aName, "F");
					return aDefault;
				}
				return GetKeyBoolValue(aKey, aName);
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendError(LogCategory.Common, "Exception in TParaBase function GetKeyBoolValue");
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				TBaseLogMessage.SendError(LogCategory.Common, "Loading default value to " + aName);
				if (aDefault)
					SetKey(aKey, aName, "T");
				else
					SetKey(aKey, aName, "F");
				return aDefault;
			}
		}

		/// <summary>
		/// Applies the same suffix migration as the string overload before reading the flag.
		/// </summary>
		public static bool GetKeyBoolValue(RegistryKey aKey, string aName, bool aDefault, string aSuffix)
		{
			if (!aSuffix.Equals(string.Empty))
				DropPreName(aKey, aName, aSuffix);
			return GetKeyBoolValue(aKey, aName, aDefault);
		}

		/// <summary>
		/// Parses with the invariant culture. "12" gives 12, while "12.5", an empty string or a
		/// missing value throws after logging.
		/// </summary>
		public static int GetKeyIntValue(RegistryKey aKey, string aName)
		{
			try
			{
				return Convert.ToInt32(aKey.GetValue(aName).ToString(), CultureInfo.InvariantCulture.NumberFormat);
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				throw;
			}
		}

		/// <summary>
		/// A value that fails to parse, such as "abc" or "3000000000" (outside the int range), is
		/// replaced in the registry by aDefault, and aDefault is returned. A corrupt entry is
		/// therefore repaired on the next read.
		/// </summary>
		public static int GetKeyIntValue(RegistryKey aKey, string aName, int aDefault)
		{
			try
			{
				if (aKey.GetValue(aName) == null)
				{
					SetKey(aKey, aName, aDefault.ToString(CultureInfo.InvariantCulture.NumberFormat));
					return aDefault;
				}
				return Convert.ToInt32(aKey.GetValue(aName).ToString(), CultureInfo.InvariantCulture.NumberFormat);
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendError(LogCategory.Common, "Exception in TParaBase function GetKeyIntValue");
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				TBaseLogMessage.SendError(LogCategory.Common, string.Format("Loading default value {0} to Registry path {1}\\ {2}", aDefault.ToString(CultureInfo.InvariantCulture.NumberFormat), aKey, aName));
				SetKey(aKey, aName, aDefault.ToString(CultureInfo.InvariantCulture.NumberFormat));
				return aDefault;
			}
		}

		/// <summary>
		/// Has no default path: a missing or unparsable value throws after logging.
		/// </summary>
		public static double GetKeyDoubleValue(RegistryKey aKey, string aName)
		{
			try
			{
				return Convert.ToDouble(aKey.GetValue(aName).ToString(), CultureInfo.InvariantCulture.NumberFormat);
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				throw;
			}
		}

		/// <summary>
		/// Follows the same default-writing rule as the int overload and writes the default in
		/// invariant form, for example 0.25 as "0.25".
		/// </summary>
		public static double GetKeyDoubleValue(RegistryKey aKey, string aName, double aDefault)
		{
			try
			{
				if (aKey.GetValue(aName) == null)
				{
					SetKey(aKey, aName, aDefault.ToString(CultureInfo.InvariantCulture.NumberFormat));
					return aDefault;
				}
				return Convert.ToDouble(aKey.GetValue(aName).ToString(), CultureInfo.InvariantCulture.NumberFormat);
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendError(LogCategory.Common, "Exception in TParaBase function GetKeyDoubleValue");
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				TBaseLogMessage.SendError(LogCategory.Common, string.Format("Loading default value {0} to Registry path {1}\\ {2}", aDefault.ToString(CultureInfo.InvariantCulture.NumberFormat), aKey, aName));
				SetKey(aKey, aName, aDefault.ToString(CultureInfo.InvariantCulture.NumberFormat));
				return aDefault;
			}
		}

		/// <summary>
		/// Has no default path: a missing or unparsable value throws after logging.
		/// </summary>
		public static decimal GetKeyDecimalValue(RegistryKey aKey, string aName)
		{
			try
			{
				return Convert.ToDecimal(aKey.GetValue(aName).ToString(), CultureInfo.InvariantCulture.NumberFormat);
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				throw;
			}
		}

		/// <summary>
		/// Unlike the int and double overloads, an empty string also counts as missing here and
		/// receives the default.
		/// </summary>
		public static decimal GetKeyDecimalValue(RegistryKey aKey, string aName, decimal aDefault)
		{
			try
			{
				if (aKey.GetValue(aName) == null || aKey.GetValue(aName).ToString() == "")
				{
					SetKey(aKey, aName, aDefault.ToString(CultureInfo.InvariantCulture.NumberFormat));
					return aDefault;
				}
				return Convert.ToDecimal(aKey.GetValue(aName).ToString(), CultureInfo.InvariantCulture.NumberFormat);
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendError(LogCategory.Common, "Exception in TParaBase function GetKeyDecimalValue");
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				TBaseLogMessage.SendError(LogCategory.Common, string.Format("Loading default value {0} to Registry path {1}\\ {2}", aDefault.ToString(CultureInfo.InvariantCulture.NumberFormat), aKey, aName));
				SetKey(aKey, aName, aDefault.ToString(CultureInfo.InvariantCulture.NumberFormat));
				return aDefault;
			}
		}

		/// <summary>
		/// Applies the same suffix migration as the string overload before reading the decimal.
		/// </summary>
		public static decimal GetKeyDecimalValue(RegistryKey aKey, string aName, decimal aDefault, string aSuffix)
		{
			if (!aSuffix.Equals(string.Empty))
				DropPreName(aKey, aName, aSuffix);
			return GetKeyDecimalValue(aKey, aName, aDefault);
		}

		/// <summary>
		/// Deletes a named value, not a subkey. Because throwOnMissing is true, a missing name ends
		/// up in the catch, is logged and returns false.
		/// </summary>
		public static bool DeleteKey(RegistryKey aKey, string aName)
		{
			try
			{
				aKey.DeleteValue(aName, true);
				return true;
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				return false;
			}
		}

		/// <summary>
		/// Removes the whole subkey tree. It returns false after logging on any failure, including
		/// a missing subkey.
		/// </summary>
		public static bool DeleteSubKeyTree(RegistryKey aKey, string aSubKeyName)
		{
			try
			{
				aKey.DeleteSubKeyTree(aSubKeyName);
				return true;
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				return false;
			}
		}

		/// <summary>
		/// The one-argument DeleteValue throws for a missing name, so that case is logged and
		/// reported as false.
		/// </summary>
		public static bool DeleteValue(RegistryKey aKey, string aSubKeyName)
		{
			try
			{
				aKey.DeleteValue(aSubKeyName);
				return true;
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				return false;
			}
		}

		/// <summary>
		/// Any failure, such as a closed or null key, yields 0 after logging.
		/// </summary>
		public static int SubKeyCount(RegistryKey aKey)
		{
			try
			{
				return aKey.SubKeyCount;
			}
			catch (Exception ex)
			{
				TBaseLogMessage.SendException(LogCategory.Common, ex);
				return 0;
			}
		}

		/// <summary>
		/// Sends a three-row grid (base key, value name and value text) to the log. The setters and
		/// SaveValueToReg methods call it when a save returns false.
		/// </summary>
		public static void LogKeyInfo(Microsoft.Win32.RegistryKey aBaseKey, string aKeyName, object aKeyValue)
		{
			string tTopic = "Error in writing registry.";
			string[] tItems = new string[] { "Base key", "Key name", "Value" };
			string[] tValues = new string[] { aBaseKey.ToString(), aKeyName, aKeyValue.ToString() };
			TBaseLogMessage.SendCustomGrid(LogCategory.Common, tTopic, tItems, tValues);
		}

		/// <summary>
		/// Only meaningful after InitReg has run; before that it reads false.
		/// </summary>
		public static bool AskMigrate
		{
			get { return FAskMigrate; }
		}

		public static bool IsQuestPeople()
		{
			return TBaseCommon.IsQuestPeople();
		}

		/// <summary>
		/// True only when CollectUserExperienceCheck returns Yes.
		/// </summary>
		public static Boolean DotCollectUserExperienceCheck()
		{
			if (CollectUserExperienceCheck() == TUserExperienceFeedback.Yes)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns No without touching the registry when IsQuestPeople is true. Otherwise it
		/// initialises if the cached feedback is null, then maps the exact text "T" to Yes and
		/// anything else to No. NotSelected is never returned here.
		/// </summary>
		public static TUserExperienceFeedback CollectUserExperienceCheck()
		{
			if (IsQuestPeople())
			{
				return TUserExperienceFeedback.No;
			}

			if (UserExperienceFeedback == null)
			{
				DebugLog.TLogMessage.SendLog(LogCategory.Common, "InitReg: FRegUserExperience");
				InitReg();
			}

			if (UserExperienceFeedback == "T")
			{
				return TUserExperienceFeedback.Yes;
			}
			else
			{
				return TUserExperienceFeedback.No;
			}
		}

		/// <summary>
		/// Refreshes only the cached feedback value from the already opened key, writing "T" if the
		/// value has gone missing. It reopens no keys.
		/// </summary>
		public static void ReInitReg()
		{
			FUserExperienceFeedback = GetKeyStringValue(FRegUserExperience, USER_EXPERIENCE_FEEDBACK, "T");
		}

		/// <summary>
		/// Rereads the next-startup flag on every call and returns true only when the stored text
		/// is empty. A missing value is first written back as empty, so it also yields true.
		/// </summary>
		public static Boolean ShowUserExperienceCheck()
		{
			if (IsQuestPeople())
			{
				return false;
			}
			if (FRegUserExperience == null)
			{
				DebugLog.TLogMessage.SendLog(LogCategory.Common, "InitReg: FRegUserExperience");
				InitReg();
			}

			FShowUserExperienceFeedbackOnNextStartup = GetKeyStringValue(FRegUserExperience, SHOW_USER_EXPERIENCE_FEEDBACK_ON_NEXT_STARTUP, String.Empty);
			if (FShowUserExperienceFeedbackOnNextStartup.Equals(String.Empty))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads only the cached field set by InitReg or by the setter, so a registry change made
		/// elsewhere is not seen until InitReg runs again.
		/// </summary>
		public static Boolean ShowNotifyOptInWindowCheck()
		{
			if (IsQuestPeople())
			{
				return false;
			}
			if (FRegUserExperience == null)
			{
				DebugLog.TLogMessage.SendLog(LogCategory.Common, "InitReg: FRegUserExperience");
				InitReg();
			}
			if (FShowNotifyOptInWindow.Equals("F"))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// The setter updates the cache before writing. The cache keeps the new value even when the
		/// write fails, and only a log entry records the failure. The registry receives the trimmed
		/// text, while the cache holds the value as given.
		/// </summary>
		public static String UserExperienceFeedback
		{
			get { return FUserExperienceFeedback; }
			set
			{
				FUserExperienceFeedback = value;
				if (!SetKeyValue(FRegUserExperience, USER_EXPERIENCE_FEEDBACK, FUserExperienceFeedback))
				{
					LogKeyInfo(FRegUserExperience, USER_EXPERIENCE_FEEDBACK, FUserExperienceFeedback);
				}
			}
		}

		/// <summary>
		/// Follows the same cache-then-write order as UserExperienceFeedback. Storing empty text
		/// makes ShowUserExperienceCheck return true again.
		/// </summary>
		public static String ShowUserExperienceFeedbackOnNextStartup
		{
			get { return FShowUserExperienceFeedbackOnNextStartup; }
			set
			{
				FShowUserExperienceFeedbackOnNextStartup = value;
				if (!SetKeyValue(FRegUserExperience, SHOW_USER_EXPERIENCE_FEEDBACK_ON_NEXT_STARTUP, FShowUserExperienceFeedbackOnNextStartup))
				{
					LogKeyInfo(FRegUserExperience, SHOW_USER_EXPERIENCE_FEEDBACK_ON_NEXT_STARTUP, FShowUserExperienceFeedbackOnNextStartup);
				}
			}
		}

		/// <summary>
		/// Follows the same cache-then-write order. Assigning "F" is the only value that suppresses
		/// the opt-in window.
		/// </summary>
		public static String ShowNotifyOptInWindow
		{
			get { return FShowNotifyOptInWindow; }
			set
			{
				FShowNotifyOptInWindow = value;
				if (!SetKeyValue(FRegUserExperience, SHOW_OPT_IN_WINDOW, FShowNotifyOptInWindow))
				{
					LogKeyInfo(FRegUserExperience, SHOW_OPT_IN_WINDOW, FShowNotifyOptInWindow);
				}
			}
		}

		/// <summary>
		/// The count is written as invariant text, so 7 becomes "7". If the stored count is not
		/// numeric, SetKeyValue returns false and logs rather than overwriting it.
		/// </summary>
		public static int AppStartedCount
		{
			get { return FAppStartedCount; }
			set
			{
				FAppStartedCount = value;
				if (!SetKeyValue(FRegUserExperience, APP_STARTED_COUNT, FAppStartedCount))
				{
					LogKeyInfo(FRegUserExperience, APP_STARTED_COUNT, FAppStartedCount);
				}
			}
		}
		#endregion


		#region "Parameters var"

		/// <summary>
		/// Value and subkey names used under the Preferences key. Changing one of these texts
		/// stores the setting under a new registry name and leaves the old value behind.
		/// </summary>
		public const string PREFERENCES = "Preferences";
		public const string SHOW_USER_EXPERIENCE_FEEDBACK_ON_NEXT_STARTUP = "Show User Experience Feedback on next startup";
		public const string USER_EXPERIENCE_FEEDBACK = "User Experience Feedback";
		public const string APP_STARTED_COUNT = "Application Started Count";
		public const string SHOW_OPT_IN_WINDOW = "Show Notify Opt-In Window";

		private const string REGSOFTWARE = "Software";
		private const string Quest = "Quest Software";
		private const string QUEST_VISTA64 = "Wow6432Node";

		/// <summary>
		/// Only Yes and No come out of CollectUserExperienceCheck; NotSelected is the zero default
		/// of the type.
		/// </summary>
		public enum TUserExperienceFeedback
		{
			NotSelected = 0,
			Yes = 1,
			No = 2
		}

		/// <summary>
		/// None is 0, and every later member takes the next value in declaration order; region
		/// directives and comments do not affect the numbering. Inserting or reordering a member
		/// renumbers everything after it.
		/// </summary>
		public enum ParameterKey
		{
			None = 0,

			#region "1. Inspector"
			InspShowAddJobDesc,
			InspReportImageModeSelectedValue,
			#endregion

			#region "2. Scanner"

			//Scan Preferences
			ScanSkipComments,
			//Skip Comments
			ScanContinChar,
			//Number of Skip Characters
			ScanSkipDual,
			//Skip Double Quotes
			ScanWholeWord,
			//Match Key Word with White Spaces
			ScanCharSkipped,
			//Continuation Characters
			ScanSpoolFileName,
			//Spool File Name
			ScanScanSqlLength,
			//SQL length
			ScanScldEscapeChars,
			//Escape Characters
			ScanScldNullConcatenate,
			//Null Concatenate

			//Advanced setting
			ScanJobWhenAdded,
			//When a new job is added
			ScanShowAddJobDesc,
			//Show this dialog box after adding a new job

			//Resolution With Multiple SQL
			ScanReportJobSQLText,
			ScanReportJobSQLConversion,
			ScanReportJobSQLExecutionPlan,
			ScanReportJobSQLPosition,
			ScanReportJobSQLPARepository,
			ScanReportJobSQLClassifi,
			ScanReportJobSQLSelectedPA,
			ScanReportJobChartSQLClassification,
			ScanReportJobSQLImageModeSelectedValue,

			//Resolution with single SQL(SQL Detail Report)	
			ScanReportSQLClassifi,
			ScanReportSQLConversion,
			ScanReportSQLExecutionPlan,
			ScanReportSQLPosition,
			ScanReportSQLPARepository,
			ScanReportSQLText,
			ScanReportSQLSelectedPA,
			ScanReportSQLImageModeSelectedValue,

			//Group Report
			ScanReportGroupJobStatus,
			ScanReportGroupSQLClassification,
			ScanReportGroupJobType,
			#endregion

			#region "3. Optimizer(was called Index Advisor)"

			IndexCustomIndexInt,
			//Pre-defined or Custom
			IndexIntLevel,
			//Intelligence Level

			IndexSampling,
			IndexRecord,
			IndexComposition,
			IndexCombination,
			IndexCostBase,

			IndexUseAllRows,
			IndexUseFirstRows,

			IndexEvaluate,
			IndexNamePrefix,

			IndexSearch,
			IndexSetSearch,

			IndexBTree,
			IndexBitmap,
			IndexParallel,
			IndexParallelDegree,
			IndexKeyCompressed,
			IndexSelectivity,
			IndexRetrivePlan,
			#endregion

			#region "4. Tester(was called Executor)"

			//advance tab, twice checkbox
			ExecuteTwiceWithUDTime,
			ExecuteAllTwice,
			ExecuteOrigTwice,
			ExecuteAllOnce,
			ExecuteFlushBuffer,
			ExecuteTwiceTime,


			//advance tab, Run SQL on..
			ExecuteRunOnClient,
			ExecuteRunOnServer,

			ExecuteSQLRetrievalLimitRows,
			ExecuteSQLRetrievalRowLimit,
			ExecuteReadBufferSize,

			//advance tab, Execution Cancellation                      
			ExecuteAutoExecutionCancel,
			ExecuteAutoExecutionAll,
			ExecuteAutoExecutionCancelWhenExceed,
			ExecuteAutoExecutionCancelByUserDefinedTime,
			ExecuteAutoCancelPercent,
			ExecuteAutoExecutionCancelUserDefinedTime,
			ExecuteCancelMinimum,
			ExecuteShowCanceledScenarios,
			ExecuteStatsOnCancel,
			ExecuteShowScenariosWithDifferentResults,

			ExecuteExecutionIntelligenceOrder,

			//For LAB 2-Layer Map Chart
			ExecuteExecutionPlanCost,

			//Plan 
			PlanFullTableScanWarningThreshold,
			PlanComparisonWarningThreshold,
			PlanColors,

			PlanAbbreviateJoinText,
			#endregion

			#region "5. Optimizer (Hints)(is called Tuning Lab)"
			OptCustomOptInt,
			//   Pre-defined or Custom
			OptIntLevel,
			//   Intelligence Level

			//   Query tranformation tab
			OptIntLevelName,
			//   Intelligence Level Name

			OptAllLevels,
			//   For all level (combo box)

			OptSetName,
			OptSelectedLvForSet,

			OptTransformView,
			OptMergeLevel,
			OptIgnoreSysViews,
			OptViewMergeOptimization,
			OptViewNoMergeOptimization,

			OptTransformQuery,
			OptGenerateSQLSame,
			OptGenerateSQLwTJ,
			OptGenerateSQLwoTJ,
			OptGenerateSQLBoth,

			//   Optimization Goal tab
			OptAllRows,
			OptFirstRows,
			OptFirstRowsN,

			OptFirstRowsNValue,

			//- Optimizer tab
			OptCPUCosting,
			OptNoCPUCosting,
			// Optimize heuristics
			OptRule,
			// Full table scan
			OptFull,
			OptCluster,
			OptHash,

			//- Index tab
			OptHintIndex,
			OptNoIndex,
			OptIndexAsc,
			// Index scan with ascending range scan
			OptIndexDesc,
			// Index scan with descending range scan
			OptIndexCombine,
			// index combine
			OptIndexJoin,
			// index join
			OptIndexFFS,
			// index scan by executing an index fast full scan
			OptNoIndexFFS,
			OptIndexSS,
			// skip scan
			OptNoIndexSS,
			OptIndexSSAsc,
			// skip scan with ascending range scan
			OptIndexSSDesc,


			// skip scan with descending range scan


			//- Join hints
			OptNativeFullOuterJoin,
			OptNoNativeFullOuterJoin,
			OptNoQueryTrans,
			OptUseConcat,
			OptNoExpand,
			OptRewrite,
			OptNoRewrite,
			OptMerge,
			OptNoMerge,
			OptStarTrans,
			OptNoStarTrans,
			OptFact,
			OptNoFact,
			OptUnNest,
			OptNoUnNest,
			OptNoXMLIndexRewrite,
			OptNoXMLQueryRewrite,

			//- Join hints
			OptLeading,
			OptOrdered,
			OptUseHash,
			OptNoUseHash,
			OptUseMerge,
			OptNoUseMerge,
			OptUseNl,
			OptNoUseNl,
			OptUseNlWithIndex,
			OptHashSj,
			OptHashAj,
			OptMergeSj,
			OptMergeAj,
			OptNLSj,
			OptNLAj,
			OptStar,

			//   Global dop & objects dop 
			OptParallel,
			OptParallelDegree,
			OptNoParallel,
			OptParallelIndex,
			OptParallelIndexDegree,
			OptNoParallelIndex,

			//- Other hints
			OptPushPred,
			OptNoPushPred,
			OptPushSubq,
			OptNoPushSubq,
			OptDrivingSite,


			OptDynamicSampling,
			OptSpreadMinAnalysis,
			OptOrderedPredicates,
			OptModelMinAnalysis,
			OptPXJoinFilter,
			OptNoPXJoinFilter,

			//   3-Layer Term to Select Option
			OptSearchingQuota,
			OptHintsQuota,
			OptTableJoinPermQuota,
			OptHintsSelected,
			#endregion

			#region "6.Query Locator which is now Workload Analysis"

			QueScanWhenJobAdded,
			QueShowAddJobDesc,
			QueShowCreateSessionDesc,

			QueComparisonFreezeRows,
			QueDefaultCreateTuningSessionMode,
			QueDefaultDoNotShowLandingPage,

			QueOptimizeProblematic,
			QueOptimizeComplex,
			QueOptimizeSimple,

			QueExecuteSelect,
			QueExecuteInsert,
			QueExecuteUpdate,
			QueExecuteDelete,
			QueExecuteMerge,

			QueBindAutoCapture,
			QueShowBindAutoCaptureIntro,

			//join hint		
			QueGaussianPeakValue,

			QueExecuteCostLessOriginalValues,
			QueMinExecuted,
			QueMaxExecuted,
			QueExecuteCancelationDelay,
			QueExecuteLowestCostValues,
			QueExecuteLessByPerValues,
			QueExecuteLessByNTimeValues,

			QueExecuteCostLessOriginal,
			QueExecuteLowestCost,
			QueExecuteLessOrEqualOriginal,
			QueExecuteLessThanAverage,
			QueExecuteLessByPer,
			QueExecuteLessByNTime,

			QueExecuteAll,
			QueTerminateByFasterSQL,
			QueTerminateByOriginalSQL,
			QueTerminateByUser,

			QueExecuteTwiceWithUDTime,
			QueExecuteOriginalTwice,
			QueExecuteAllTwice,
			QueExecuteAllOnce,
			QueUserDefinedTimeForExeTwice,

			QueSelectedElapsed,
			QueSelectedResponse,
			QueRunOnClient,

			QueSQLRetrievalLimitRows,
			QueSQLRetrievalRowLimit,
			QueReadBufferSize,

			QueUserDefinedTime,
			QueOriginalSQLIncluded,
			QueUserDefinedSQLIncluded,
			QueElapsedTimeSQLIncluded,
			QueTotalElapsedTime,
			QueNumberOfBestElapsedTimeSQL,
			QueResponseTimeSQLIncluded,
			QueFirstRowElapsedTime,
			QueNumberOfBestResponseTimeSQL,

			QueUserDefinedTimerInterval,

			QueOverallImprovement,
			QueNumberofSQLsImproved,
			QueNumberofJobsImproved,
			QueJobsSummary,
			QueTop10JobsList,
			QueAllJobsDetails,
			QueGroupInfo,
			QueJobOptimizationStatus,

			QueRJobSQLInformation,
			QueRJobSQLUserComment,
			QueRJobOriginalSQLText,
			QueRJobOriginalSQLPlan,
			QueRJobOriginalSQLConverted,
			QueRJobBestAlternativeSQLText,
			QueRJobBestAlternativeSQLPlan,
			QueRJobSQLImageModeSelectedValue,

			QueResolutionReportSummary,
			QueResolutionReportComparisonGraph,
			QueResolutionReportOriSQL,
			QueResolutionReportBestSQL,
			QueResolutionReportSessionInfo,
			QueResolutionReportScenarioList,
			QueResolutionReportSQLText,
			QueResolutionReportExecutionPlan,
			QueResolutionReportExecutionStatistic,
			QueResolutionReportOtherScenario,
			QueResolutionReportExStatisticsComparison,
			QueResolutionReportScenarioListMode,
			QueResolutionReportImageModeSelectedValue,

			QueScenarioComparison,
			QueScenarioComparison_Baseline,

			QueScenarioSQLDetailShowGraph,
			QueScenarioComparisonShowGraph,

			QueChartSeriesColorGroupStatusImp,
			QueChartSeriesColorGroupStatusNoImp,
			QueChartSeriesColorGroupStatusNotOpt,
			QueChartSeriesColorJobCompareOri,
			QueChartSeriesColorJobCompareBestAlt,
			QueChartSeriesColorJobCompareBestAltNoImp,
			QueChartSeriesColorJobClassiSimp,
			QueChartSeriesColorJobClassiCompl,
			QueChartSeriesColorJobClassiProb,
			QueChartSeriesColorJobClassiInva,

			QueChartSeriesCustomColorGroupStatusImp,
			QueChartSeriesCustomColorGroupStatusNoImp,
			QueChartSeriesCustomColorGroupStatusNotOpt,
			QueChartSeriesCustomColorJobCompareOri,
			QueChartSeriesCustomColorJobCompareBestAlt,
			QueChartSeriesCustomColorJobCompareBestAltNoImp,
			QueChartSeriesCustomColorJobClassiSimp,
			QueChartSeriesCustomColorJobClassiCompl,
			QueChartSeriesCustomColorJobClassiProb,
			QueChartSeriesCustomColorJobClassiInva,


			#endregion "6.Query Locator which is now Workload Analysis"

			#region "7.From Common(was called Config)"

			CommonSQLClassification,
			CommonWriteToLogFile,

			//Configration
			CommonLoadDataDict,
			CommonStatsDebugVisible,
			CommonStatsIODebug,
			CommonGatherStatsDebug,

			CommonApplicationDataDirectory,
			CommonApplicationDataDirectory_X,

			CommonTuningLabDataDirectory,
			CommonTuningLabDataDirectory_X,

			CommonQueueDataDirectory,
			CommonQueueDataDirectory_X,


			CommonScanDataDirectory,
			CommonScanDataDirectory_X,

			CommonInspectorDataDirectory,
			CommonInspectorDataDirectory_X,

			CommonAnalyzerDataDirectory,
			CommonAnalyzerDataDirectory_X,

			CommonUIADataDirectory,
			CommonUIADataDirectory_X,

			CommonLogFilePath,
			CommonLogFilePath_X,
			CommonLogFileName,
			CommonLogFileMaxSize,
			CommonLogFileTotal,

			CommonVersionMajor,
			CommonVersionMinor,
			CommonCreateNewGroup,

			CommonUserPlanTable,
			CommonUserPlanTableSchema,
			CommonUserPlanTableName,

			CommonUserPrefXMLPath,
			CommonUserPrefXMLPath_X,

			CommonExecuteLoginScript,
			CommonExecuteLoginScriptFile,
			CommonAskForOracleLicensingAgreement,

			CommonShowWelcomeWindow,
			CommonLastShowWelcomeWindowTask,
			CommonLastSearchBarEngine,
			CommonShowManagePlanTab,
			CommonShowHomeTab,

			CommonPerformCheckForUpdatesAtStartup,
			CommonPerformDevCheckForUpdates,
			CommonSelectedOptimizationModule,
			CommonSetSelectedOptimizationModuleAsDefault,
			CommonOptimizeWithDefault,

			//user login
			CommonMinUserLoad,
			CommonMaxUserLoad,
			CommonStepUserLoad,
			CommonLatencyModel,
			CommonLatencyValue,
			CommonExecuteByIteration,
			CommonTestTime,
			CommonIterations,

			CommonAskMigration,
			CommonAskLanguage,
			CommonTotalElapsed,
			CommonLogicalReads,
			CommonFirstRow,
			CommonPhysicalReads,
			CommonLastRow,
			CommonCPU,
			CommonBatchRunSettings,


			CommonSQLTextFontName,
			CommonSQLTextFontSize,
			CommonDataGridFontName,
			CommonDataGridFontSize,
			CommonLanguage,

			CommonChartSeriesColorProjectionBetter,
			CommonChartSeriesColorProjectionOriginal,
			CommonChartSeriesColorProjectionSame,
			CommonChartSeriesColorProjectionWorse,
			CommonChartSeriesColorSQLSummaryScope,
			CommonChartSeriesColorSQLSummaryTotal,
			CommonChartSeriesColorStatisticsScope,
			CommonChartSeriesColorStatisticsTotal,

			CommonChartSeriesCustomColorProjectionBetter,
			CommonChartSeriesCustomColorProjectionOriginal,
			CommonChartSeriesCustomColorProjectionSame,
			CommonChartSeriesCustomColorProjectionWorse,
			CommonChartSeriesCustomColorSQLSummaryScope,
			CommonChartSeriesCustomColorSQLSummaryTotal,
			CommonChartSeriesCustomColorStatisticsScope,
			CommonChartSeriesCustomColorStatisticsTotal,

			#endregion "7.From Common(was called Config)"

			#region "8.SQL Tuning Advisor"

			UIAIndexingInferenceTriggeringFactor,
			UIAMaxRetryToFillEmptyGene,
			UIAInitialPopulationSize,
			UIAPopulationSizeAdjustment,
			UIAMaxPopulationSize,
			UIAInitialChromosomeLength,
			UIAChromosomeLengthAdjustment,
			UIAMinChromosomeLength,
			UIADefaultChromosomeLength,
			UIAMaxChromosomeLength,

			UIAPpNormFactor,
			UIAInitialPpEqualFactor,
			UIAPpEqualFactorAdjustment,
			UIAInitialCompositeIndexDeclineFactor,
			UIACompositeIndexDeclineFactorAdjustment,
			UIAMinCompositeIndexSize,
			UIADefaultCompositeIndexSize,
			UIAMaxCompositeIndexSize,

			UIAInitialFitnessEqualFactor,
			UIAFitnessEqualFactorAdjustment,
			UIAInitialMutationProbability,
			UIAMutationProbabilityAdjustment,
			UIAInitialCrossoverProbability,
			UIACrossoverProbabilityAdjustment,
			UIADefaultRecommendDropIndex,
			UIADefaultRecommendFunctionIndex,

			UIASortGenes,
			UIALoadDirect,
			UIADefaultBitmapProbabilityMethod,
			UIADefaultUserDWDegreePct,
			UIABitmapManualFactor,
			UIABitmapAutoFactor,
			UIAMinBitmapProbability,

			UIAMaxToKeepForPrimaryGoal,
			UIAMaxToKeepForSubsidiaryGoal,
			UIAFitnessToleranceThreshold,
			UIAFitnessTolerancePower,

			UIADDLLockTimeOut,

			UIAWorkloadReport_ShowWorkloadSummary,
			UIAWorkloadReport_ShowWorkloadInformation,
			UIAWorkloadReport_ShowRecommendedIndexes,
			UIAWorkloadReport_ShowImpactedSQL,
			UIAWorkloadReport_ShowImpactedSQLDetails_Stat,
			UIAWorkloadReport_ShowImpactedSQLDetails_OtherStats,
			UIAWorkloadReport_ShowImpactedSQLDetails_SQLText,
			UIAWorkloadReport_ShowImpactedSQLDetails_ExplainPlans,
			UIAWorkloadReport_ShowIndexScripts,
			UIAWorkloadReport_ImageModeSelectedValue,

			UIASummaryIndexGridFreezeRows,
			UIASummarySQLGridFreezeRows,

			//Graph
			UIAThresholdColor,
			UIAGoalCostColor,
			UIAGoalCPUColor,
			UIAGoalIOColor,
			UIAGoalTimeColor,

			UIAThresholdCustomColor,
			UIAGoalCostCustomColor,
			UIAGoalCPUCustomColor,
			UIAGoalIOCustomColor,
			UIAGoalTimeCustomColor,


			UIAScanOptions,

			#endregion "8.SQLTuningAdvisor(index management)"

			#region "9.Index Management"

			AIMParamterChangeFreezeRow,
			AIMWorkloadReport_ShowWorkloadSummary,
			AIMWorkloadReport_ShowWorkloadInformation,
			AIMWorkloadReport_ShowRecommendedIndexes,
			AIMWorkloadReport_ShowIndexScripts,
			AIMWorkloadReport_ShowImpactedSQL,
			AIMWorkloadReport_ShowImpactedSQLDetails_ExplainPlans,
			AIMWorkloadReport_ShowImpactedSQLDetails_SQLText,
			AIMWorkloadReport_ShowImpactedSQLDetails_Stat,
			AIMWorkloadReport_ShowImpactedSQLDetails_OtherStat,
			AIMWorkloadReport_ShowParaChanges,
			AIMWorkloadReport_ShowDBComparison,
			AIMWorkloadReport_ShowDBComparisonDetails,
			AIMWorkloadReport_ShowCustomScript,
			AIMWorkloadReport_ShowInvalidSQL,
			AIMWorkloadReport_ImageModeSelectedValue,

			AIMScanOptions,




			#endregion "9.Index Management"

			#region "TestRun"
			TestRun_NumberOfRowsRetrieve,
			TestRun_ThresholdToRunSQLForSecondTime,
			TestRun_ThresholdToRunSQLForMultiTime,
			TestRun_RunSQLForMultiTime,
			TestRun_TerminateSQLWhenLongerThanPercentageOriSQL,
			TestRun_IgnoreRowCountMismatched,
			#endregion

			#region "Plan Explorer View"
			PlanExplorer_GridRowAutoHeight,
			#endregion

			#region "Chart"
			CommonChartSeriesColorMultiBindIncomplete,
			CommonChartSeriesColorMultiBindComplete,

			CommonChartSeriesCustomColorMultiBindIncomplete,
			CommonChartSeriesCustomColorMultiBindComplete,
			#endregion

			#region "Opt Hints local cache"

			//Query transformer 1
			Opt_BL_Hints_ALL_ROWS,

			//Optimization Goal tab
			Opt_BL_Hints_FIRST_ROWS,
			Opt_BL_Hints_FIRST_ROWSN,
			Opt_BL_Hints_FIRST_ROWS1,
			Opt_BL_Hints_FIRST_ROWS10,
			Opt_BL_Hints_FIRST_ROWS50,
			Opt_BL_Hints_FIRST_ROWS100,
			Opt_BL_Hints_FIRST_ROWS1000,
			Opt_BL_Hints_FIRST_ROWS2000,
			Opt_BL_Hints_FIRST_ROWS3000,
			Opt_BL_Hints_FIRST_ROWS4000,
			Opt_BL_Hints_FIRST_ROWS8000,

			//Optimizer Approach
			Opt_BL_Hints_CPU_COSTING,
			Opt_BL_Hints_NO_CPU_COSTING,
			// Optimize heuristics "RULE" is unpublished, removed from tab.
			Opt_BL_Hints_FULL,
			Opt_BL_Hints_CLUSTER,
			Opt_BL_Hints_HASH,

			//Indexes
			Opt_BL_Hints_INDEX,
			Opt_BL_Hints_NO_INDEX,
			Opt_BL_Hints_INDEX_ASC,
			Opt_BL_Hints_INDEX_DESC,
			Opt_BL_Hints_INDEX_COMBINE,
			Opt_BL_Hints_INDEX_JOIN,
			Opt_BL_Hints_INDEX_FFS,
			Opt_BL_Hints_NO_INDEX_FFS,
			Opt_BL_Hints_INDEX_SS,
			Opt_BL_Hints_NO_INDEX_SS,
			Opt_BL_Hints_INDEX_SS_ASC,
			Opt_BL_Hints_INDEX_SS_DESC,

			//Join hints
			Opt_BL_Hints_NATIVE_FULL_OUTER_JOIN,
			Opt_BL_Hints_NO_NATIVE_FULL_OUTER_JOIN,
			Opt_BL_Hints_NO_QUERY_TRANSFORMATION,
			Opt_BL_Hints_USE_CONCAT,
			Opt_BL_Hints_NO_EXPAND,
			Opt_BL_Hints_REWRITE,
			Opt_BL_Hints_NO_REWRITE,
			Opt_BL_Hints_MERGE,
			Opt_BL_Hints_NO_MERGE,
			Opt_BL_Hints_STAR_TRANSFORMATION,
			Opt_BL_Hints_NO_STAR_TRANSFORMATION,
			Opt_BL_Hints_FACT,
			Opt_BL_Hints_NO_FACT,
			Opt_BL_Hints_UNNEST,
			Opt_BL_Hints_NO_UNNEST,
			Opt_BL_Hints_NO_XML_QUERY_REWRITE,
			Opt_BL_Hints_NO_XML_INDEX_REWRITE,

			//Join operations			
			Opt_BL_Hints_LEADING,
			Opt_BL_Hints_ORDERED,
			Opt_BL_Hints_USE_HASH,
			Opt_BL_Hints_NO_USE_HASH,
			Opt_BL_Hints_USE_MERGE,
			Opt_BL_Hints_NO_USE_MERGE,
			Opt_BL_Hints_USE_NL,
			Opt_BL_Hints_NO_USE_NL,
			Opt_BL_Hints_USE_NL_WITH_INDEX,

			//SQL is optimized to produce parallel plan
			Opt_BL_Hints_PARALLEL,
			Opt_BL_Hints_NO_PARALLEL,
			Opt_BL_Hints_PARALLEL_INDEX,
			Opt_BL_Hints_NO_PARALLEL_INDEX,

			// Other hints
			Opt_BL_Hints_PUSH_PRED,
			Opt_BL_Hints_NO_PUSH_PRED,
			Opt_BL_Hints_PUSH_SUBQ,
			Opt_BL_Hints_NO_PUSH_SUBQ,
			Opt_BL_Hints_DRIVING_SITE,
			Opt_BL_Hints_DYNAMIC_SAMPLING,
			Opt_BL_Hints_MODEL_MIN_ANALYSIS,
			Opt_BL_Hints_PX_JOIN_FILTER,
			Opt_BL_Hints_NO_PX_JOIN_FILTER,

			//Intelligence
			Opt_BL_Intelligence_Selectedlevelforeachset,
			Opt_BL_Intelligence_CustomIntelligence,
			Opt_BL_Intelligence_IntelligenceSetName,
			Opt_BL_Intelligence_IntelligenceAllLevels,
			Opt_BL_Intelligence_IntelligenceLevel,
			Opt_BL_Intelligence_TotalQuota,
			Opt_BL_Intelligence_IntelligenceLevelName,

			#endregion

			// SQL Lab termination criteria attribute names (011 ucPrefSQLLabOrderTermination).
			RunTimeOfFastestSQL,
			UserDefinedTime,
			CancellationDelay,
		}

		#endregion "Parameters var"

		#region SpeProp

		//Special Property
		public class SpeProp
		{
			/// <summary>
			/// Holds one decimal setting plus Min, Max and Inc, each under its own value name, for
			/// example "Quota", "Quota - Min", "Quota - Max" and "Quota - Inc". IsChanged starts
			/// false and only the Value setter sets it.
			/// </summary>
			private string KeyName;
			private RegistryKey RegKey;
			private bool IsChanged = false;
			private decimal FValue;

			/// <summary>
			/// Min, Max and Inc are loaded once and written to the registry only as defaults when
			/// missing. SaveValueToReg persists Value alone, and the Value setter does not consult
			/// these three fields.
			/// </summary>
			public decimal Min;
			public decimal Max;
			public decimal Inc;
			/// <summary>
			/// Comma-separated values, one per level. UpdateValueWithLevel picks the entry at index
			/// aLevel, with index 0 first.
			/// </summary>
			public string Predefine = "";

			public string Name
			{
				get { return KeyName; }
			}

			//Initialize with all custom value, such as options for TQuota.
			public SpeProp(string aKeyName, decimal aValue, decimal aMin, decimal aMax, decimal aInc)
			{
				// The two keyless constructors leave RegKey null, so the values live only in
				// memory.
				KeyName = aKeyName;
				FValue = aValue;
				Min = aMin;
				Max = aMax;
				Inc = aInc;
			}

			//Initialize with all custom value, such as options for TQuota.
			public SpeProp(string aKeyName, decimal aValue, decimal aMin, decimal aMax, decimal aInc, string aPredefine)
			{
				KeyName = aKeyName;
				FValue = aValue;
				Min = aMin;
				Max = aMax;
				Inc = aInc;
				Predefine = aPredefine;
			}

			//Initialize with registry key, but without predefined values, such as options for TQuota.
			public SpeProp(RegistryKey aRegKey, string aKeyName, decimal aValue, decimal aMin, decimal aMax, decimal aInc)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				// Each read stores its default when absent, so building the object can write up to
				// four values.
				FValue = GetKeyDecimalValue(RegKey, KeyName, aValue);
				Min = GetKeyDecimalValue(RegKey, KeyName + " - Min", aMin);
				Max = GetKeyDecimalValue(RegKey, KeyName + " - Max", aMax);
				Inc = GetKeyDecimalValue(RegKey, KeyName + " - Inc", aInc);
			}

			//Initialize with registry key, but without predefined values, add suffix "(before7_4)"
			public SpeProp(RegistryKey aRegKey, string aKeyName, decimal aValue, decimal aMin, decimal aMax, decimal aInc, PreSuffix aSuffix)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				// PreSuffix.before7_4 yields " (before7_4)". An existing plain "Quota" is first
				// moved to "Quota (before7_4)", and the same happens to its " - Min", " - Max" and
				// " - Inc" values.
				string tSuffix = " (" + aSuffix.ToString() + ")";
				FValue = GetKeyDecimalValue(RegKey, KeyName, aValue, tSuffix);
				Min = GetKeyDecimalValue(RegKey, KeyName + " - Min", aMin, tSuffix);
				Max = GetKeyDecimalValue(RegKey, KeyName + " - Max", aMax, tSuffix);
				Inc = GetKeyDecimalValue(RegKey, KeyName + " - Inc", aInc, tSuffix);
			}

			//Initialize with registry key, but with predefined values
			public SpeProp(RegistryKey aRegKey, string aKeyName, decimal aValue, decimal aMin, decimal aMax, decimal aInc, string aPredefine)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				FValue = GetKeyDecimalValue(RegKey, KeyName, aValue);
				Min = GetKeyDecimalValue(RegKey, KeyName + " - Min", aMin);
				Max = GetKeyDecimalValue(RegKey, KeyName + " - Max", aMax);
				Inc = GetKeyDecimalValue(RegKey, KeyName + " - Inc", aInc);
				// The preset list is stored as its own string value, so a list already in the
				// registry wins over aPredefine.
				Predefine = GetKeyStringValue(RegKey, KeyName + " - Predefine", aPredefine);
			}

			public decimal Value
			{
				get { return FValue; }
				set
				{
					// Assigning the value the object already holds leaves IsChanged untouched, so
					// no write follows.
					if (FValue != value)
					{
						IsChanged = true;
						FValue = value;
					}
				}
			}

			/// <summary>
			/// IsChanged is cleared before the write. A failed write is only logged, and later
			/// saves do nothing until Value changes again.
			/// </summary>
			public void SaveValueToReg()
			{
				if (IsChanged)
				{
					IsChanged = false;
					if (!SetKeyValue(RegKey, KeyName, Value))
					{
						LogKeyInfo(RegKey, KeyName, Value);
					}
				}
			}


			/// <summary>
			/// A level of -1 or an empty preset list leaves the value unchanged. Otherwise the list
			/// is split on commas: "10,20,50" at level 1 gives 20. The field is assigned directly,
			/// so IsChanged is not set and SaveValueToReg will not persist the preset. An
			/// out-of-range level throws after logging.
			/// </summary>
			public void UpdateValueWithLevel(int aLevel)
			{
				try
				{
					if (aLevel == -1 || Predefine == "")	//-1 = Custom
					{
						return;
					}

					string[] tString = Predefine.Split(',');
					FValue = Convert.ToDecimal(tString[aLevel]);

				}
				catch (Exception ex)
				{
					TBaseLogMessage.SendException(LogCategory.Common, ex);
					throw;
				}

			}
		}
		#endregion SpeProp

		#region ChkProp

		/// <summary>
		/// Follows the same life cycle as SpeProp for a single "T"/"F" flag: loaded through
		/// GetKeyBoolValue, marked dirty by the Value setter and saved on request. In presets, "T"
		/// gives true and any other entry, such as "F" or "1", gives false.
		/// </summary>
		public class ChkProp
		{
			private string KeyName;
			private RegistryKey RegKey;
			private bool IsChanged = false;
			private bool FValue;
			public string Predefine = "";

			public string Name
			{
				get { return KeyName; }
			}

			/// <summary>
			/// The two keyless constructors keep the flag in memory only; RegKey stays null.
			/// </summary>
			public ChkProp(string aKeyName, bool aValue)
			{
				KeyName = aKeyName;
				FValue = aValue;
			}

			public ChkProp(string aKeyName, bool aValue, string aPredefine)
			{
				KeyName = aKeyName;
				FValue = aValue;
				Predefine = aPredefine;
			}

			public ChkProp(RegistryKey aRegKey, string aKeyName, bool aValue)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				FValue = GetKeyBoolValue(RegKey, KeyName, aValue);
			}

			public ChkProp(RegistryKey aRegKey, string aKeyName, bool aValue, PreSuffix aSuffix)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				// The suffix is built from PreSuffix as " (" + name + ")", so an old plain value
				// is moved to the suffixed name before the flag is read.
				FValue = GetKeyBoolValue(RegKey, KeyName, aValue, " (" + aSuffix.ToString() + ")");
			}

			public ChkProp(RegistryKey aRegKey, string aKeyName, bool aValue, string aPredefine)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				FValue = GetKeyBoolValue(RegKey, KeyName, aValue);
				Predefine = GetKeyStringValue(RegKey, KeyName + " - Predefine", aPredefine);
			}

			public bool Value
			{
				get { return FValue; }
				set
				{
					if (FValue != value)
					{
						IsChanged = true;
						FValue = value;
					}
				}
			}

			public void SaveValueToReg()
			{
				if (IsChanged)
				{
					IsChanged = false;
					if (!SetKeyValue(RegKey, KeyName, Value))
					{
						LogKeyInfo(RegKey, KeyName, Value);
					}
				}
			}


			public void UpdateValueWithLevel(int aLevel)
			{
				try
				{
					if (aLevel == -1 || Predefine == "")	//-1 = Custom
					{
						return;
					}

					string[] tString = Predefine.Split(',');
					FValue = tString[aLevel] == "T" ? true : false;

				}
				catch (Exception ex)
				{
					TBaseLogMessage.SendException(LogCategory.Common, ex);
					throw;
				}

			}
		}
		#endregion ChkProp

		#region RadProp

		/// <summary>
		/// String-valued counterpart of ChkProp. Saving goes through the string SetKeyValue, so the
		/// stored text is trimmed and a null Value is not written.
		/// </summary>
		public class RadProp
		{
			private string KeyName;
			private RegistryKey RegKey;
			private bool IsChanged = false;
			private string FValue;
			public string Predefine = "";

			public string Name
			{
				get { return KeyName; }
			}

			public RadProp(string aKeyName, string aValue)
			{
				KeyName = aKeyName;
				FValue = aValue;
			}

			public RadProp(string aKeyName, string aValue, string aPredefine)
			{
				KeyName = aKeyName;
				FValue = aValue;
				Predefine = aPredefine;
			}

			public RadProp(RegistryKey aRegKey, string aKeyName, string aValue)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				// Reads the text, storing aValue when the value is absent. The object starts clean
				// even if the stored text differs from aValue.
				FValue = GetKeyStringValue(RegKey, KeyName, aValue);
			}

			public RadProp(RegistryKey aRegKey, string aKeyName, string aValue, PreSuffix aSuffix)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				FValue = GetKeyStringValue(RegKey, KeyName, aValue, " (" + aSuffix.ToString() + ")");
			}

			public RadProp(RegistryKey aRegKey, string aKeyName, string aValue, string aPredefine)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				FValue = GetKeyStringValue(RegKey, KeyName, aValue);
				Predefine = GetKeyStringValue(RegKey, KeyName + " - Predefine", aPredefine);
			}

			public string Value
			{
				get { return FValue; }
				set
				{
					if (FValue != value)
					{
						IsChanged = true;
						FValue = value;
					}
				}
			}

			public void SaveValueToReg()
			{
				if (IsChanged)
				{
					IsChanged = false;
					if (!SetKeyValue(RegKey, KeyName, Value))
					{
						LogKeyInfo(RegKey, KeyName, Value);
					}
				}
			}


			public void UpdateValueWithLevel(int aLevel)
			{
				try
				{
					if (aLevel == -1 || Predefine == "")		//-1 = Custom
					{
						return;
					}

					string[] tString = Predefine.Split(',');
					// Takes the preset entry as it is, without trimming, so "A, B" at level 1
					// gives " B". Like the other preset updates, it does not mark the object
					// dirty.
					FValue = tString[aLevel];

				}
				catch (Exception ex)
				{
					TBaseLogMessage.SendException(LogCategory.Common, ex);
					throw;
				}

			}
		}

		#endregion RadProp


		#region RadProp_Generic

		/// <summary>
		/// Adds a typed view over RadProp's string. The base keeps the registry text and the dirty
		/// flag, while FValue holds the parsed T. Members are hidden with new rather than
		/// overridden, so code that holds a RadProp reference sees only the string Value.
		/// </summary>
		public class RadProp_Generic<T> : RadProp
		{
			private T FValue;

			public new string Name
			{
				get { return base.Name; }
			}

			public RadProp_Generic(RegistryKey aRegKey, string aKeyName, T aValue)
				: base(aRegKey, aKeyName, aValue.ToString())
			{
				// FValue starts as the argument even when the registry held different text. The
				// first Value read notices the mismatch with the base text and parses it.
				FValue = aValue;
			}

			public RadProp_Generic(RegistryKey aRegKey, string aKeyName, T aValue, PreSuffix aSuffix)
				: base(aRegKey, aKeyName, aValue.ToString(), aSuffix)
			{
				FValue = aValue;
			}

			public RadProp_Generic(RegistryKey aRegKey, string aKeyName, T aValue, string aPredefine)
				: base(aRegKey, aKeyName, aValue.ToString(), aPredefine)
			{
				FValue = aValue;
			}

			public RadProp_Generic(string aKeyName, T aValue)
				: base(aKeyName, aValue.ToString())
			{
				FValue = aValue;
			}

			public new T Value
			{
				get
				{
					try
					{

						// Parsing happens only when the base text no longer matches FValue's text,
						// for example after construction or after UpdateValueWithLevel changed the
						// base string. Enums go through Enum.Parse, reference types and other
						// value types through Convert.ChangeType.
						if (base.Value != FValue.ToString())
						{
							T aValue = default(T);
							Type objectType = typeof(T);

							if (objectType.IsEnum)
							{
								aValue = (T)Enum.Parse(typeof(T), base.Value);
							}
							else if (objectType.IsClass)
							{
								aValue = (T)Convert.ChangeType(base.Value, typeof(T));
							}
							else if (objectType.IsValueType)
							{
								// The conversion target is FValue's own TypeCode. Any conversion
								// or cast failure here goes to the catch below.
								aValue = (T)Convert.ChangeType(base.Value, Convert.GetTypeCode(FValue));
							}

							FValue = aValue;
						}
					}
					catch
					{
						// After a failed parse, the base text is reset to FValue's text and saved
						// at once, so an unreadable registry entry is overwritten with the last
						// good value. For example, with an enum T and a stored "Foo" that is no
						// member, the entry is rewritten to FValue's name.
						base.Value = FValue.ToString();
						SaveValueToReg();
					}
					return FValue;
				}
				set
				{
					// Compares with T's Equals and marks the base dirty through its own setter.
					// Nothing reaches the registry until SaveValueToReg is called.
					if (!FValue.Equals(value))
					{
						base.Value = value.ToString();
						FValue = value;
					}
				}
			}

			public new void SaveValueToReg()
			{
				base.SaveValueToReg();
			}

			public new void UpdateValueWithLevel(int aLevel)
			{
				base.UpdateValueWithLevel(aLevel);
			}

			public override string ToString()
			{
				// Returns the base text, which can differ from FValue until Value has been read.
				return base.Value;
			}
		}

		#endregion RadProp_Generic

		#region ComboBoxProp

		/// <summary>
		/// Unlike RadProp, the constructors assign through the Value setter while FValue is still
		/// null, so any non-null loaded value starts dirty. The first SaveValueToReg then compares
		/// with the stored text and writes only if the trimmed text differs.
		/// </summary>
		public class ComboBoxProp
		{
			private RegistryKey RegKey;
			private string KeyName;
			private bool IsChanged = false;
			private string FValue;
			public string Predefine = "";

			public ComboBoxProp(string aKeyName, string aValue)
			{
				KeyName = aKeyName;
				Value = aValue;
			}

			public ComboBoxProp(RegistryKey aRegKey, string aKeyName, string aValue)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				Value = GetKeyStringValue(RegKey, KeyName, aValue);
			}

			public ComboBoxProp(RegistryKey aRegKey, string aKeyName, string aValue, string aPredefine)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				Value = GetKeyStringValue(RegKey, KeyName, aValue);
				Predefine = GetKeyStringValue(RegKey, KeyName + " - Predefine", aPredefine);
			}

			public string Value
			{
				get { return FValue; }
				set
				{
					if (FValue != value)
					{
						IsChanged = true;
						FValue = value;
					}
				}
			}

			public void SaveValueToReg()
			{
				if (IsChanged)
				{
					IsChanged = false;
					if (!SetKeyValue(RegKey, KeyName, Value))
					{
						LogKeyInfo(RegKey, KeyName, Value);
					}
				}
			}


			public void UpdateValueWithLevel(int aLevel)
			{
				try
				{
					if (aLevel == -1 || Predefine == "")	//-1 = Custom
					{
						return;
					}

					string[] tString = Predefine.Split(',');
					// A direct field assignment: unlike the Value setter, it does not mark the
					// object dirty.
					FValue = tString[aLevel].ToString();

				}
				catch (Exception ex)
				{
					TBaseLogMessage.SendException(LogCategory.Common, ex);
					throw;
				}

			}
		}

		#endregion ComboBoxProp

		#region StrProp

		/// <summary>
		/// Behaves like ComboBoxProp, including starting dirty after loading any non-null value and
		/// not marking preset updates as changes.
		/// </summary>
		public class StrProp
		{
			private RegistryKey RegKey;
			private string KeyName;
			private bool IsChanged = false;
			private string FValue;
			public string Predefine = "";

			public StrProp(string aKeyName, string aValue)
			{
				KeyName = aKeyName;
				Value = aValue;
			}

			public StrProp(RegistryKey aRegKey, string aKeyName, string aValue)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				Value = GetKeyStringValue(RegKey, KeyName, aValue);
			}

			public StrProp(RegistryKey aRegKey, string aKeyName, string aValue, string aPredefine)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				Value = GetKeyStringValue(RegKey, KeyName, aValue);
				Predefine = GetKeyStringValue(RegKey, KeyName + " - Predefine", aPredefine);
			}

			public string Value
			{
				get { return FValue; }
				set
				{
					if (FValue != value)
					{
						IsChanged = true;
						FValue = value;
					}
				}
			}

			public void SaveValueToReg()
			{
				if (IsChanged)
				{
					IsChanged = false;
					if (!SetKeyValue(RegKey, KeyName, Value))
					{
						LogKeyInfo(RegKey, KeyName, Value);
					}
				}
			}


			public void UpdateValueWithLevel(int aLevel)
			{
				try
				{
					if (aLevel == -1 || Predefine == "")	//-1 = Custom
					{
						return;
					}

					string[] tString = Predefine.Split(',');
					FValue = tString[aLevel].ToString();

				}
				catch (Exception ex)
				{
					TBaseLogMessage.SendException(LogCategory.Common, ex);
					throw;
				}

			}
		}

		#endregion StrProp


		#region IntProp

		/// <summary>
		/// The constructors assign through the setter while FValue is 0. A loaded nonzero value
		/// starts dirty, and a loaded 0 does not. A later save compares numbers, so a stored "01"
		/// counts as equal to 1 and is not rewritten.
		/// </summary>
		public class IntProp
		{
			private RegistryKey RegKey;
			private string KeyName;
			private bool IsChanged = false;
			private int FValue;
			public string Predefine = "";

			public IntProp(RegistryKey aRegKey, string aKeyName, int aValue)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				Value = GetKeyIntValue(RegKey, KeyName, aValue);
			}

			public IntProp(RegistryKey aRegKey, string aKeyName, int aValue, string aPredefine)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				Value = GetKeyIntValue(RegKey, KeyName, aValue);
				Predefine = GetKeyStringValue(RegKey, KeyName + " - Predefine", aPredefine);
			}

			public int Value
			{
				get { return FValue; }
				set
				{
					if (FValue != value)
					{
						IsChanged = true;
						FValue = value;
					}
				}
			}

			public void SaveValueToReg()
			{
				if (IsChanged)
				{
					IsChanged = false;
					if (!SetKeyValue(RegKey, KeyName, Value))
					{
						LogKeyInfo(RegKey, KeyName, Value);
					}
				}
			}


			public void UpdateValueWithLevel(int aLevel)
			{
				try
				{
					if (aLevel == -1 || Predefine == "")	//-1 = Custom
					{
						return;
					}

					string[] tString = Predefine.Split(',');
					// Converts the preset entry with Convert.ToInt32, so "5" gives 5; a
					// non-integer entry such as "5.5" throws after logging.
					FValue = Convert.ToInt32(tString[aLevel]);

				}
				catch (Exception ex)
				{
					TBaseLogMessage.SendException(LogCategory.Common, ex);
					throw;
				}

			}

		}
		#endregion IntProp


		#region BoolProp

		/// <summary>
		/// FValue starts false, so loading true marks the object dirty and loading false does not.
		/// Saving writes "T" or "F" through the bool SetKeyValue.
		/// </summary>
		public class BoolProp
		{
			private RegistryKey RegKey;
			private string KeyName;
			private bool IsChanged = false;
			private bool FValue;
			public string Predefine = "";

			public BoolProp(RegistryKey aRegKey, string aKeyName, bool aValue)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				Value = GetKeyBoolValue(RegKey, KeyName, aValue);
			}

			public BoolProp(RegistryKey aRegKey, string aKeyName, bool aValue, string aPredefine)
			{
				RegKey = aRegKey;
				KeyName = aKeyName;
				Value = GetKeyBoolValue(RegKey, KeyName, aValue);
				Predefine = GetKeyStringValue(RegKey, KeyName + " - Predefine", aPredefine);
			}

			public bool Value
			{
				get { return FValue; }
				set
				{
					if (FValue != value)
					{
						IsChanged = true;
						FValue = value;
					}
				}
			}

			public void SaveValueToReg()
			{
				if (IsChanged)
				{
					IsChanged = false;
					if (!SetKeyValue(RegKey, KeyName, Value))
					{
						LogKeyInfo(RegKey, KeyName, Value);
					}
				}
			}


			public void UpdateValueWithLevel(int aLevel)
			{
				try
				{
					if (aLevel == -1 || Predefine == "")	//-1 = Custom
					{
						return;
					}

					string[] tString = Predefine.Split(',');
					// Only an entry of exactly "T" gives true; the field is assigned directly, so
					// IsChanged stays as it was.
					FValue = tString[aLevel] == "T" ? true : false;

				}
				catch (Exception ex)
				{
					TBaseLogMessage.SendException(LogCategory.Common, ex);
					throw;
				}

			}

		}
		#endregion BoolProp

		#region "Single User Version"

		/// <summary>
		/// Members take implicit values counted from 0 in declaration order, including the ones
		/// listed after the last region. Inserting a member renumbers every member after it.
		/// </summary>
		public enum SSParameterKey
		{
			#region "Common Key"

			//askMigration
			SSCommonAskMigrationNeeded,


			//Main Window UI - Last Search Engine
			SSCommonLastsearchBarEngine,

			SSCommonDbmsName,

			SSCommonLogFilePath,
			SSCommonLogFileName,
			SSCommonLogFileMaxSize,
			SSCommonLogFileTotal,
			SSCommonWriteToLogFile,

			//showHome Tab
			SSCommonShowHomeTab,

			SSCommonShowWelcomeWindow,

			//Recommended/Functional/Analysis Module
			SSCommonSelectedOptimizationModule,
			SSCommonSetSelectedOptimizationModuleAsDefault,

			SSCommonLaunchEdition, //Currently defined launch version number

			SSCommonScanDataDirectory,
			SSCommonLabDataDirectory,
			SSCommonPGMgmtDataDirectory,
			SSCommonUIADataDirectory,
			SSCommonFindSQLDataDirectory,
			SSCommonApplicationDataDirectory,

			SSCommonScanDataDirectory_X,
			SSCommonLabDataDirectory_X,
			SSCommonPGMgmtDataDirectory_X,
			SSCommonUIADataDirectory_X,
			SSCommonFindSQLDataDirectory_X,
			SSCommonApplicationDataDirectory_X,
			SSCommonLogFilePath_X,

			//For SQL standard
			SSCommonAnsiSQLStandard,
			SSCommonAnsiSQLStandardLevel,
			SSCommonAnsiNullOption,
			SSCommonQuotedIdOption,
			SSCommonAnsiPaddingOption,
			SSCommonAnsiWarningsOption,
			SSCommonAnsiNullDfltOnOption,
			SSCommonCursorCloseOnCommitOption,


			//User Load
			SSCommonBMFMinUserLoad,
			SSCommonBMFMaxUserLoad,
			SSCommonBMFStepUserLoad,
			SSCommonBMFLatencyModel,
			SSCommonBMFThinkTime,
			SSCommonBMFExeByIteration,
			SSCommonBMFExeDuration,
			SSCommonBMFExeTime,
			//Optimize with default tab
			SSCommonOptimizeWithDefault,

			SSCommonPlanWarningThreshold,
			SSCommonPlanColor,
			SSPlanComparisonWarningThreshold,


			//Common.Common tab
			SSCommonSQLClassification,


			//Language tab
			SSCommonLanguage,

			//Appearance
			SSCommonSQLTextFontName,
			SSCommonSQLTextFontSize,
			SSCommonDataGridFontName,
			SSCommonDataGridFontSize,
			#endregion

			#region "Scanner Key"
			//Scan Preferences
			SSScannerSkipComment,
			SSScannerSkipTables,
			SSScannerCreateTempTable,
			SSScannerDataInclude,
			SSScannerOverrideTempTable,
			SSScannerOverrideUserTempTable,
			SSScannerMatchKeyWord,
			SSScannerNumOfSkipChar,
			SSScannerContinChar,
			SSScannerAutoScan,

			//Advanced setting
			SSScannerShowAddJodDesc,
			SSScannerSpoolFileName,

			//Resolution With Multiple SQL
			SSScannerReportJobSQLClassifi,
			SSScannerReportJobSQLConversion,
			SSScannerReportJobSQLExecutionPlan,
			SSScannerReportJobSQLPosition,
			SSScannerReportJobSQLPARepository,
			SSScannerReportJobSQLTemptable,
			SSScannerReportJobSQLText,
			SSScannerReportJobChartSQLClassification,
			SSScannerReportJobSelectedPA,
			SSScannerResolutionJobReportImageModeSelectedValue,

			//Resolution with single SQL(SQL Detail Report)
			SSScannerReportSQLSQLClassifi,
			SSScannerReportSQLSQLConversion,
			SSScannerReportSQLSQLExecutionPlan,
			SSScannerReportSQLSQLPosition,
			SSScannerReportSQLSQLPARepository,
			SSScannerReportSQLSQLTemptable,
			SSScannerReportSQLSQLText,
			SSScannerReportSQLSelectedPA, //Performance Analysis on_check state
			SSScannerResolutionSQLReportImageModeSelectedValue,


			//Group Report
			SSScannerReportGroupJobStatus,
			SSScannerReportGroupSQLClassification,
			SSScannerReportGroupJobType,

			//Scanner queue thdcount (scan simultaneously)
			SSScannerQueueThdCount,
			SSScannerInsUpdateJobsQueueThdCnt,
			SSScannerDefQueueThdCnt,

			#endregion

			#region "Testing Lab Key"
			SSSQLLabDefaultCreateTuningSessionMode,
			SSSQLLabShowCreateSessionDesc,
			SSSQLLabShowTableStatisticInScheamInfo,

			SSSQLLabScenarioComparisonViewStyle,
			SSSQLLabScenarioComparisonViewStyle_PlanGuide,
			SSSQLLabSQLDetailShowGraph,
			SSSQLLabComparisonShowGraph,
			SSSQLLabShowAllRecordsStatistic,
			SSSQLLabShowFirstRecordStatistic,
			SSSQLLabComparisonFreezeRows,

			SSSQLLabResolutionReportSummary,
			SSSQLLabResolutionReportComparisonGraph,
			SSSQLLabResolutionReportOriSQL,
			SSSQLLabResolutionReportBestSQL,
			SSSQLLabResolutionReportSessionInfo,
			SSSQLLabResolutionReportScenarioList,
			SSSQLLabResolutionReportImageMode,
			SSSQLLabResolutionReportScenariosMode,
			SSSQLLabResolutionReportTopScenariosNumber,
			SSSQLLabResolutionReportImageModeSelectedValue,

			//PlanGuide options
			SSSQLLabOptCustomOrPredefined,
			SSSQLLabOptIntLevel,

			SSPlanGuideCustomIntelligence,
			SSPlanGuideIntAllLevels,
			SSPlanGuideIntLevel,
			SSPlanGuideIntLevelName,
			SSPlanGuideIntSetName,
			SSPlanGuideIntLevelForEachSet,
			SSPlanGuideTotalQuota,
			SSPlanGuideEnableAutoParam,
			SSPlanGuideHintsQuota,

			SSPlanGuideNamePrefix,
			SSPlanGuideTemplateNamePrefix,


			//Temp table generator
			SSSQLLabTempTableGen,
			SSSQLLabAllHintsToTable,
			//Temp table preferences
			//   Temp table generator
			SSSQLLabTransformView,
			SSSQLLabMergeLevel,
			//   Temp query generator
			SSSQLLabTransformQuery,
			//#Query transformation
			SSSQLLabGenerateSQLSame,
			SSSQLLabGenerateSQLwTJ,
			SSSQLLabGenerateSQLwoTJ,
			SSSQLLabGenerateSQLBoth,
			//#Optimizer approach
			SSSQLLabHintHashGroup,
			SSSQLLabHintOrderGroup,
			SSSQLLabHintFast,
			SSSQLLabHintFastNumber,
			SSSQLLabHintForceOrder,
			SSSQLLabHintRobustPlan,
			// #Optimization Goal
			//#Access Path
			SSSQLLabHintOptimizeFor,
			SSSQLLabHintMaxdop,
			SSSQLLabHintLoopJoin,
			SSSQLLabHintHashJoin,
			SSSQLLabHintMergeJoin,
			SSSQLLabHintConcatUnion,
			SSSQLLabHintHashUnion,
			SSSQLLabHintMergeUnion,
			//#Join Operations
			SSSQLLabHintIndex,
			SSSQLLabHintForceScan,
			SSSQLLabHintExpandView,
			SSSQLLabHintNoExpand,
			//#Other hints
			SSSQLLabHintIgnoreNoClustered,
			SSSQLLabHintForceSeek,
			SSSQLLabHintQueryTraceOn,
			//#3-layer Term to Select Option
			SSSQLLabSearchingQuota,
			SSSQLLabTotalHintsQuota,
			SSSQLLabHintApplyCount,
			SSSQLLabTableJoinPermQuota,

			//Common options
			SSSQLLabAnsiSQL,
			//   Ansi SQL Type
			SSSQLLabAnsiSQLType,
			//   ANSI level
			SSSQLLabAnsiSQLLevel,
			SSSQLLabAnsiSQLTypeBackUp,

			//Default source execution options
			SSSQLLabDefaultRetrieveRow,
			SSSQLLabDefaultMultipleExeTimes,
			SSSQLLabDefaultMultipleThresholdTime,
			SSSQLLabDefaultExeTimeOriginalTwice,
			SSSQLLabDisplayAutoTestRunWindow,

			//Ignore the SQL text from the SQL column, only extract the SQL from SQL Text column if it's empty
			SSSQLLabAutoExtractSQLFromOriginalText,

			//SQL Tuning Advisor
			SSSQLLabIndexCustomOrPredefined,
			SSSQLLabIndexIntLevel,
			SSSQLLabTopPercent,
			SSSQLLabMinRows,
			SSSQLLabMaxRows,
			SSSQLLabCompositeIndex,
			SSSQLLabAdviseIndex,
			SSSQLLabEvaluateColumn,

			SSSQLLabIdxQuota,
			SSSQLLabIdxSetQuota,

			//Name prefix
			SSSQLLabIndexNamePrefix,

			//Rows sampled
			SSSQLLabRowsSampled,

			#endregion

			#region "AR PGMgmt Key"
			//Plan Guide preferences
			//   Options
			SSPGMgmtValidatePlanGuideWhenLoading,
			//Plan Guide Default prefix #<PG_NAME > 
			SSPGMgmtDefaultPrefixOfPlanGuide,
			//Plan guide color
			SSPGMgmtHighlightColorOfScopeObject,
			SSPGMgmtHighlightInvalidPlanGuide,
			SSPGMgmtHighlightInavlidPlanGuideColor,
			//Default path
			SSPGMgExportPlanGuideDirctory,
			SSPGMgBackUpPlanGuideDirctory,
			//Filter panel
			SSPGMgShowFilterPanel,
			//Highlight SQL text
			SSPGMgHighlightSQL,
			#endregion

			#region "SQL Tuning Key"
			//uia workload analysis option
			SSUIAIndexingInferenceTriggeringFactor,
			SSUIAMaxRetryToFillEmptyGene,
			SSUIAInitialPopulationSize,
			SSUIAPopulationSizeAdjustment,
			SSUIAMaxPopulationSize,
			SSUIAInitialChromosomeLength,
			SSUIAChromosomeLengthAdjustment,
			SSUIAMinChromosomeLength,
			SSUIADefaultChromosomeLength,
			SSUIAMaxChromosomeLength,

			SSUIAPpNormFactor,
			SSUIAInitialPpEqualFactor,
			SSUIAPpEqualFactorAdjustment,
			SSUIAInitialCompositeIndexDeclineFactor,
			SSUIACompositeIndexDeclineFactorAdjustment,
			SSUIAMinCompositeIndexSize,
			SSUIADefaultCompositeIndexSize,
			SSUIARecomendOnClusteredColumn,
			SSUIARecomendClusteredIndexes,
			SSUIAMaxCompositeIndexSize,

			SSUIAInitialFitnessEqualFactor,
			SSUIAFitnessEqualFactorAdjustment,
			SSUIAInitialMutationProbability,
			SSUIAMutationProbabilityAdjustment,
			SSUIAInitialCrossoverProbability,
			SSUIACrossoverProbabilityAdjustment,
			SSUIADefaultRecommendDropIndex,
			SSUIADefaultRecommendFunctionIndex,

			SSUIASortGenes,
			SSUIADefaultBitmapProbabilityMethod,
			SSUIADefaultUserDWDegreePct,
			SSUIABitmapManualFactor,
			SSUIABitmapAutoFactor,
			SSUIAMinBitmapProbability,

			SSUIAMaxToKeepForPrimaryGoal,
			SSUIAMaxToKeepForSubsidiaryGoal,
			SSUIAFitnessToleranceThreshold,
			SSUIAFitnessTolerancePower,

			SSUIADDLLockTimeOut, //For preventing DDL lock on target table

			SSUIASearchObjectFromColumn,

			SSUIAWorkloadReport_ShowWorkloadSummary,
			SSUIAWorkloadReport_ShowWorkloadInformation,
			SSUIAWorkloadReport_ShowRecommendedIndexes,
			SSUIAWorkloadReport_ShowImpactedSQL,
			SSUIAWorkloadReport_ShowImpactedSQLDetails,
			SSUIAWorkloadReport_ShowIndexScripts,

			SSUIASummaryIndexGridFreezeRows,
			SSUIASummarySQLGridFreezeRows,

			SSUIAThresholdColor,
			SSUIAGoalCostColor,
			SSUIAGoalCPUColor,
			SSUIAGoalIOColor,
			SSUIAGoalTimeColor,

			SSUIAThresholdCustomColor,
			SSUIAGoalCostCustomColor,
			SSUIAGoalCPUCustomColor,
			SSUIAGoalIOCustomColor,
			SSUIAGoalTimeCustomColor,

			SSUIAScanOptions,

			SSUIADebugBalancedCost,
			SSUIAGoalCostCheckState,
			SSUIAGoalCPUCheckState,
			SSUIAGoalIOCheckState,

			#endregion

			#region "Common Chart Key"

			SSCommonChartSeriesColorProjectionBetter,
			SSCommonChartSeriesColorProjectionOriginal,
			SSCommonChartSeriesColorProjectionSame,
			SSCommonChartSeriesColorProjectionWorse,
			SSCommonChartSeriesColorSQLSummaryScope,
			SSCommonChartSeriesColorSQLSummaryTotal,
			SSCommonChartSeriesColorStatisticsScope,
			SSCommonChartSeriesColorStatisticsTotal,

			SSCommonChartSeriesCustomColorProjectionBetter,
			SSCommonChartSeriesCustomColorProjectionOriginal,
			SSCommonChartSeriesCustomColorProjectionSame,
			SSCommonChartSeriesCustomColorProjectionWorse,
			SSCommonChartSeriesCustomColorSQLSummaryScope,
			SSCommonChartSeriesCustomColorSQLSummaryTotal,
			SSCommonChartSeriesCustomColorStatisticsScope,
			SSCommonChartSeriesCustomColorStatisticsTotal,
			#endregion


			#region "SQL Analysis Key(Index Managment)"
			SSAIMParamterChangeFreezeRow,
			SSAIMWorkloadReport_ShowWorkloadSummary,
			SSAIMWorkloadReport_ShowWorkloadInformation,
			SSAIMWorkloadReport_ShowRecommendedIndexes,
			SSAIMWorkloadReport_ShowIndexScripts,
			SSAIMWorkloadReport_ShowImpactedSQL,
			SSAIMWorkloadReport_ShowImpactedSQLDetails,
			SSAIMWorkloadReport_ShowParaChanges,
			SSAIMWorkloadReport_ShowDBComparison,
			SSAIMWorkloadReport_ShowDBComparisonDetails,
			SSAIMWorkloadReport_ShowInvalidSQL,
			SSFSRowLimitation,

			SSFSSummaryShowContextScript,
			SSFSDetailShowContextScript,
			// Named by ZenmeMex.SQLSvr.Business.Common (013) TParaComm; no member above stands for it.
			SQLScanAndUIAReportTable_Update,
			#endregion,
			// Used by Optimize Indexes (017).
			MIN_RECOMMEND, MAX_RECOMMEND, INI_MAX_RECOMMEND, OptimizeIndexesUIAEngineExtraArguments,
		}
		#endregion

		#region "Multi-User Version"

		/// <summary>
		/// Members take implicit values counted from 0 in declaration order, so inserting or
		/// reordering members changes the numbers of every member after the change.
		/// </summary>
		public enum UDBParameterKey
		{
			UDBSQLTextFontName,
			UDBSQLTextFontSize,
			UDBLanguage,
			UDBDataGridFontName,
			UDBDataGridFontSize,

			UDBChartSeriesColorProjectionBetter,
			UDBChartSeriesColorProjectionOriginal,
			UDBChartSeriesColorProjectionSame,
			UDBChartSeriesColorProjectionWorse,
			UDBChartSeriesColorSQLSummaryScope,
			UDBChartSeriesColorSQLSummaryTotal,
			UDBChartSeriesColorStatisticsScope,
			UDBChartSeriesColorStatisticsTotal,

			UDBChartSeriesCustomColorProjectionBetter,
			UDBChartSeriesCustomColorProjectionOriginal,
			UDBChartSeriesCustomColorProjectionSame,
			UDBChartSeriesCustomColorProjectionWorse,
			UDBChartSeriesCustomColorSQLSummaryScope,
			UDBChartSeriesCustomColorSQLSummaryTotal,
			UDBChartSeriesCustomColorStatisticsScope,
			UDBChartSeriesCustomColorStatisticsTotal,

			UDBPerformCheckForUpdatesAtStartup,
			UDBSelectedOptimizationModule,
			UDBSetSelectedOptimizationModuleAsDefault,
			UDBOptimizeWithDefault,
			UDBAskLanguage,

			UDBAskForLicensingAgreement,
			UDBLastSearchBarEngine,

			UDBShowHomeTab,
			UDBShowWelcome,

			UDBVersionMajor,
			UDBVersionMinor,

			UDBCreateNewGroup,

			UDBUserPrefXMLPath,

			UDBWriteToLogFile,
			UDBLogFilePath,
			UDBLogFileName,
			UDBLogFileMaxSize,
			UDBLogFileTotal,

			UDBExecuteGaussianNormalizeFactor,
			UDBExecuteGaussianBaseline,
			UDBExecuteGaussianPeakValue,
			UDBExecuteGaussianWidth,
			UDBExecuteGaussianLoopQuota,

			//Configration
			UDBCommonLoadDataDict,
			UDBCommonAutoCreatePlan,
			UDBCommonUserPlanTableSchema,
			UDBCommonUserPlanTableName,
			UDBCommonExecuteLoginScript,
			UDBCommonExecuteLoginScriptFile,
			UDBCommonApplicationDataDirectory,
			UDBCommonApplicationDataDirectory_X,
			UDBCommonTuningLabDataDirectory,
			UDBCommonTuningLabDataDirectory_X,
			UDBCommonSQLClassification,

			UDBPlanFullTableScanWarningThreshold,
			UDBPlanColors,
			UDBPlanUseExpertAnnotation,
			UDBPlanAbbreviateJoinText,

			//user load
			UDBBMFMinUserLoad,
			UDBBMFMaxUserLoad,
			UDBBMFStepUserLoad,
			UDBBMFLatencyModel,
			UDBBMFLatencyValue,
			UDBBMFExecuteByIteration,
			UDBBMFExecDuration,
			UDBBMFExecteNumOfTimes,

			UDBOptCustomOptInt,
			UDBOptIntLevel,

			UDBTempTabGen,
			UDBApplyOptOnTempTab,
			UDBTempTabSpace,
			UDBOnCommit,

			UDBTransformView,
			UDBTransLevel,

			UDBTransormQuery,

			UDBOptTableJoin,
			UDBOptAddsCoalesce,
			UDBOptEliminateSQL,

			UDBQTTransQuota,
			UDBQTOptionsQuota,
			UDBQTTableJoinQuota,
			UDBQTSelectedOption,
			UDBQTTotalQuota,

			UDBOptDegreeAny,
			UDBOptDegreeOne,

			UDBOptRewriteForEnable,
			UDBOptRewriteForValue,

			UDBBatchRunSettings,

			UDBExecModel,
			UDBTerminationModel,
			UDBOptGoal,
			UDBExecuteTwiceTime,
			UDBExecuteCancelMinimum,
			UDBExecuteAutoCancelPercent,
			UDBExecuteAutoExecutionCancelUserDefinedTime,

			UDBExecuteSQLRetrievalLimitRows,
			UDBExecuteSQLRetrievalRowLimit,

			UDBLabCompareStyle,

			UDBLabQLDetailShowGraph,
			UDBLabComparisonShowGraph,
			UDBLabCompareFreezeRows,

			UDBLabReportSummary,
			UDBLabReportComparisonGraph,
			UDBLabReportOriSQL,
			UDBLabReportReportBestSQL,
			UDBLabReportSessionInfo,
			UDBLabReportScenarioList,
			UDBLabReportReportImageMode,
			UDBLabReportReportImageModeSelectedValue,
			UDBLabResolutionReportScenariosMode,
			UDBLabResolutionReportTopScenariosNumber,

			UDBOptTransConditionMax,

			UDBCommonCategoryName,

			UDBOptJobHeaderMaxSize,
			UDBOptJobDetailMaxSize,
			UDBOptSQLHeaderMaxSize,
			UDBOptSQLDetailMaxSize,
			UDBOptGroupFilePrefix,
			UDBOptDataDirectory,
			UDBOptGroupHeaderFileExtension,
			UDBOptJobHeaderFileExtension,
			UDBOptSQLHeaderFileExtension,
			UDBOptGroupDetailFileExtension,
			UDBOptJobDetailFileExtension,
			UDBOptSQLDetailFileExtension,

			//Added to fix batch run bugs
			UDBOptDbmsName,
			UDBOptFirstRowsNValue,
			UDBOptParallelDegree,
			UDBOptParallelIndexDegree,

			UDBQueExecuteSelect,
			UDBQueExecuteInsert,
			UDBQueExecuteUpdate,
			UDBQueExecuteDelete,
			UDBQueExecuteMerge,


			UDBQueOptimizeProblematic,
			UDBQueOptimizeComplex,
			UDBQueOptimizeSimple,

			UDBOptPPTBufferQuota,
			UDBOptPPTSeedQuota,
			UDBOptSearchingQuota,
			UDBOptRuleAddOrderQuota,
			UDBCommonLastShowWelcomeWindowTask,

			UDBBatchRunOrder,

			UDBExecuteShowScenariosWithDifferentResults,
			UDBExecuteStatsOnCancel,
			UDBExecuteShowCanceledScenarios,

			UDBExecuteReadBufferSize,

			UDBDefaultDB2Home,

			UDBOptGenerateSQLwTJ,
			UDBOptGenerateSQLwoTJ,
			UDBOptGenerateSQLBoth,

			UDBExecSQLCrit,
			UDBByPrecentage,
			UDBMinAltExecute,
			UDBMaxAltExecute,

			UDBByLowestCost,
			UDBLessPrecentage,
			UDBLessNTimes,

			UDBCase2OrRuleLimited,
			UDBDerivedTablePrefix,
			UDBTempTableColumnPrefix,
			UDBExecuteTwiceTimeAddOn,

			UDBGetPlanDelay,

			UDBDebugMode, //Used to control if we wanna log debug messages in debug mode

			UDBMaxRowsRestultSet,
			UDBMaxRowsRestultSet_BindVar,

		}

		#endregion

		/// <summary>
		/// Its ToString text, before7_4, is what the property classes wrap as " (before7_4)" when
		/// they build suffixed value names for DropPreName.
		/// </summary>
		public enum PreSuffix
		{
			//from all suffixes convert to "(before7_4)"
			before7_4
		}
		#endregion
	}
}
