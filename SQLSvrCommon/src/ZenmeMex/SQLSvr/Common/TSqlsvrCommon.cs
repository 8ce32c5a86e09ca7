/*
 * Static helpers for the SQL Server side of the application: localized string lookup, launching
 * help files, building licence status text, formatting durations and percentages, working with
 * DevExpress GridView selections, and turning TIndexStatus flag sets into messages and severity
 * levels. The grid helpers all rely on GetOffspringRowHandles to expand group rows into the data
 * rows beneath them, and GetRows yields DataRow objects or bound objects depending on the grid's
 * data source. The index-status helpers share lazily filled static caches: the ordered status list
 * and the description-text dictionary, which are filled on first use without locking. A second
 * static class, HTMLFilePrefix, maps three action keys to localized HTML filename prefixes.
 */
using System.Collections.Generic;

using System;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Xml;
using System.Data;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Threading;

using Microsoft.Win32;

using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit;

using ZenmeMex.Common;
using ZenmeMex.Common.Business;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.SQLSvr.Business.Common;
using ZenmeMex.Preferences;
using ZenmeMex.SQLSvr.ConnectionPoolWrapper;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Layout;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Base;
using ZenmeMex.Common.Foundation;
using ZenmeMex.MessageBox;

namespace ZenmeMex.SQLSvr.Common
{
	public static class TSqlsvrCommon
	{
		public const string Z_PleaseSelect = "<Please select>";
		public const string Z_Default = "<Default>";
		public const string Z_All = "<All>";

		public enum Layouts
		{
			None,
			Assistant,
			Queue,
			Scanner,
			Inspector,
			SQLLab,
			Indexing,
			Analyzer,
			Outlines,
			UIA
		};

		//for multiple time usage, however, it was never change at all, even new sub layout has been added. 
		public enum TLayoutsSubName
		{
			None,
			First,
			Second,
			Third,
			SQLProfiler,
			DatabaseObjects,
			SourceCode,
			Group,
			PA,
			UserConnection,
			RequestConnection,
			AmendGroup,
			DBSelector,
			// Used by Optimize Indexes (017).
			SQLSvr,
		};

		public static System.Resources.ResourceManager LayoutResourceManager
		{
			get
			{
				return rcLayouts.ResourceManager;
			}
		}

		/// <summary>
		/// Returns an empty string for None and the enum member name otherwise, so
		/// TLayoutsSubName.SQLProfiler gives "SQLProfiler".
		/// </summary>
		public static string LayoutsSubNameToString(TLayoutsSubName aSubName)
		{
			string aResult = string.Empty;
			if (aSubName != TLayoutsSubName.None)
			{
				aResult = aSubName.ToString();
			}
			return aResult;
		}
		#region help docs
		public static string GetSqlHelpFile()
		{
			string helpFile = "QSOSS_Help.chm";
			string loc = TCommon.GetHelpLocation();
			// The help location is joined to the file name with no separator added, so the
			// location must already end with one for the path to be valid.
			return loc + helpFile;
		}

		public static string GetSqlPlanHelpFile()
		{
			string helpFile = "QSOSS_P.chm";
			string loc = TCommon.GetHelpLocation();
			return loc + helpFile;
		}

		/// <summary>
		/// Shows topic in HTML Help file.
		/// </summary>
		/// <param name="parent">Parent control for dialog</param>
		/// <param name="TopicId">Id of the topic to show. Use the TOPIC_* constants</param>
		public static void ShowSqlHelpTopic(Control parent, int TopicId)
		{
			// A TopicId of -1 opens the help file at its default page. Any other value is passed
			// as a topic id string through HelpNavigator.TopicId.
			if (TopicId == -1)
				Help.ShowHelp(parent, GetSqlHelpFile());
			else
				Help.ShowHelp(parent, GetSqlHelpFile(), HelpNavigator.TopicId, TopicId.ToString());
		}

		public static void ShowSqlSvrPlanHelpTopic(Control parent, int TopicId)
		{
			if (TopicId == -1)
				Help.ShowHelp(parent, GetSqlPlanHelpFile());
			else
				Help.ShowHelp(parent, GetSqlPlanHelpFile(), HelpNavigator.TopicId, TopicId.ToString());

		}

		#endregion

		/// <summary>
		/// Looks the name up in rsSqlCommon for the current thread's UI culture. A missing or empty
		/// entry is only logged, and the null or empty value is still returned to the caller.
		/// </summary>
		public static string LangTran(string Name)
		{
			string aResult = "";

			ResourceManager rm = rsSqlCommon.ResourceManager;
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

			aResult = rm.GetString(Name, culture);
			if (string.IsNullOrEmpty(aResult))
			{
				TBaseLogMessage.SendError(LogCategory.Debug, "No string found in LangTran for: " + Name);
			}

			return aResult;
		}

		/// <summary>
		/// Returns the parsed TCOMError as an Exception when the XML loads as an error document,
		/// and null otherwise, so callers can test any server reply with a null check.
		/// </summary>
		public static Exception IsErrorMessage(string aXML)
		{
			TCOMError aError = new TCOMError();
			if (aError.loadXML(aXML))
			{
				return aError;
			}
			else return null;
		}

		/// <summary>
		/// Reads the "recordstat" XML resource into a DataSet on every call. It returns the
		/// ItemName of the first row in the first table whose ItemValue exactly matches the
		/// argument, or null if no row matches.
		/// </summary>
		public static string GetPAStatisticDisplayText(string aPAStatisticValue)
		{
			string aResult = null;

			ResourceManager rm = new ResourceManager("ZenmeMex.SQLSvr.Common.rcCommon", Assembly.GetExecutingAssembly());

			Object tempObject = rm.GetObject("recordstat");
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(tempObject.ToString());

			DataSet ds = new DataSet();
			XmlNodeReader r = new XmlNodeReader(doc);
			ds.ReadXml(r);
			r.Close();
			for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
			{
				if (ds.Tables[0].Rows[i]["ItemValue"].ToString() == aPAStatisticValue)
				{
					aResult = ds.Tables[0].Rows[i]["ItemName"].ToString();
					break;
				}
			}
			return aResult;
		}

		// license info
		public static void SqlLicenseInfo(ref string aExpiryDate, ref Color aExpiryColor, ref string aVersion, ref bool aShowExpiry, ref string aBetaMessage)
		{
			// All values come back through ref parameters. aExpiryDate first receives a resource
			// format string chosen by licence version, and later steps fill in its placeholder
			// with a day count or an expiry date.
			TBaseLogMessage.SendLog(LogCategory.Debug, "Checking License Info");
			LicenseInfo aLicenseInfo;
			TConnectionManager.GetLicenseInfo(out aLicenseInfo);

			// get the license expiry text
			string aExpiredText = rsSqlCommon.License_ExpDate;

			// Set to true up front; only an unexpired licence reporting DaysLeft of -1 turns it
			// off later.
			aShowExpiry = true;

			switch (aLicenseInfo.Version)
			{
				case ProductVersion.Trial:
				// Trial and trial-beta licences share the same texts. A DaysLeft of 1 picks the
				// singular wording, and any other count picks the plural format.
				case ProductVersion.TrialBetaRelease:
					if (aLicenseInfo.Expired)
					{
						aExpiryDate = rsSqlCommon.License_TrialExpired;
					}
					else
					{
						if (aLicenseInfo.DaysLeft == 1)
							aExpiryDate = rsSqlCommon.License_Trial1Day;
						else
							aExpiryDate = rsSqlCommon.License_TrialNDay;
					}
					break;
				case ProductVersion.Beta:
					// aBetaMessage is written only for Beta licences. For every other version the
					// caller's value is left as it was.
					aBetaMessage = aLicenseInfo.BetaMessage;
					if (aLicenseInfo.Expired)
					{
						aExpiryDate = rsSqlCommon.License_BetaExpired;
					}
					else
					{
						if (aLicenseInfo.DaysLeft == 1)
							aExpiryDate = rsSqlCommon.License_Beta1Day;
						else
							aExpiryDate = rsSqlCommon.License_BetaNDay;
					}
					break;
				case ProductVersion.NoLicenseFile:
					aExpiryDate = rsSqlCommon.License_UnlicensedVer;
					// Marking the licence expired here makes the NoLicenseFile case skip the
					// days-left formatting below.
					aLicenseInfo.Expired = true;
					break;
				default:
					// For any version not listed, aExpiryDate keeps the value the caller passed
					// in, and the formatting below is still applied to it.
					TBaseLogMessage.SendError(
						LogCategory.Debug,
						aLicenseInfo.Version.ToString() + " not handle in function SqlLicenseInfo");
					break;
			}

			// get the product type value
			if (TCommon.GetApplicationType() == ApplicationType.atProduction)
				aVersion = rsSqlCommon.License_ProductionVer;
			else
				if (TCommon.GetApplicationType() == ApplicationType.atTrial)
					aVersion = rsSqlCommon.License_TrialVer;
				else
					if (TCommon.GetApplicationType() == ApplicationType.atBeta)
						aVersion = rsSqlCommon.License_BetaVer;

			// apend version
			aVersion = String.Format(aVersion, TCommon.GetProductVersion());

			// apend expiry date value
			// set the return value
			if (aLicenseInfo.Version != ProductVersion.NoLicenseFile)
			{
				// An expired licence shows its expiry date when one is known, or a fixed text when
				// it is not, and is coloured red.
				if (aLicenseInfo.Expired)
				{
					if (aLicenseInfo.HasExpiredDate)
						aExpiryDate = String.Format(aExpiryDate, aLicenseInfo.ExpiryDate.ToShortDateString()); // "\nThis version expired on ...";
					else
						aExpiryDate = rsSqlCommon.License_ExpiredButNoDate; // "\nThis version has expired.";
					aExpiryColor = Color.Red;
				}
				else
				{
					// Not expired: the text is built from two parts. For example, DaysLeft 5 fills
					// the day-count format with "5", adds a newline, then adds License_ExpDate
					// filled with the short expiry date, and the result is blue.
					if (aLicenseInfo.DaysLeft == -1)
						aShowExpiry = false;
					aExpiryDate = String.Format(aExpiryDate, aLicenseInfo.DaysLeft.ToString()) + "\n"; // "\n This version expires in .. days.";
					aExpiryDate = aExpiryDate + String.Format(aExpiredText, aLicenseInfo.ExpiryDate.ToShortDateString()); // "\nThis version expires on ...";
					aExpiryColor = Color.Blue;
				}
			}
			else// no license file case
			{
				// A missing licence file always shows the unlicensed text in red, replacing
				// whatever the switch above set.
				aShowExpiry = true;
				aExpiryDate = rsSqlCommon.License_UnlicensedVer;
				aExpiryColor = Color.Red;
			}
			TBaseLogMessage.SendLog(LogCategory.Debug, "Check License Info finished");
		}

		public static string GetApplicationNameForDisplay(bool showExpired)
		{
			return TSQLSvrComm.GetApplicationNameForDisplay(showExpired);
		}

		public static string DateTimeToStringWithConversion(DateTime aDateTime)
		{
			// In a custom format, '/' and ':' are replaced by the current culture's date and time
			// separators, and "tt" by its AM/PM designator. The result therefore varies with
			// culture.
			return aDateTime.ToString("d/MM/yyyy h:mm:ss tt");
		}

		public static string ConvertToFormateDateTimeStr(long aMsecs)
		{
			// Milliseconds are converted to a TimeSpan at 10,000 ticks per millisecond and then
			// formatted by the TimeSpan overload.
			TimeSpan SelectedTS = ConvertToTimeSpan(aMsecs);
			return ConvertToFormateDateTimeStr(SelectedTS);
		}

		public static string ConvertToFormateDateTimeStr(DateTime aDT)
		{
			// Uses every tick since DateTime.MinValue, so the date part of aDT counts toward the
			// hours and not only the time of day.
			TimeSpan SelectedTS = new TimeSpan(aDT.Ticks);
			return ConvertToFormateDateTimeStr(SelectedTS);
		}

		public static string ConvertToFormateDateTimeStr(TimeSpan aTimeSpan)
		{
			{
				// Hours come from TotalHours truncated to long, so they do not wrap at 24. For
				// example, 90,061,001 ms formats as "25:01:01.001".
				return string.Format(
					"{0:00}:{1:00}:{2:00}.{3:000}",
					(long)aTimeSpan.TotalHours,
					aTimeSpan.Minutes,
					aTimeSpan.Seconds,
					aTimeSpan.Milliseconds);
			}
		}

		public static TimeSpan ConvertToTimeSpan(long aMsecs)
		{
			return new TimeSpan(aMsecs * 10000);
		}

		public static decimal GetPercent(decimal aElement, decimal aDenominator, ref string aPercentString)
		{
			// When the denominator is zero the ratio stays 0 and the string becomes a zero
			// percentage, so the method never divides by zero.
			decimal tempResult = 0;

			// zero check
			if (aDenominator != 0)
				tempResult = aElement / aDenominator;

			// convert to percentage
			// PERCENTAGE -> P
			// The String returned will be    number formatted followed by the space and the percentagesign.
			// http://msdn2.microsoft.com/en-us/library/dwhawy9k(VS.80).aspx  should not have the space
			aPercentString = tempResult.ToString("p");

			return tempResult;
		}

		public static double GetPercent(double aElement, double aDenominator, ref string aPercentString)
		{
			// Same logic as the decimal overload. Here the zero check also avoids returning
			// Infinity or NaN.
			double tempResult = 0;

			// zero check
			if (aDenominator != 0)
				tempResult = aElement / aDenominator;

			// convert to percentage
			// PERCENTAGE -> P
			// The String returned will be    number formatted followed by the space and the percentagesign.
			// http://msdn2.microsoft.com/en-us/library/dwhawy9k(VS.80).aspx  should not have the space
			aPercentString = tempResult.ToString("p");

			return tempResult;
		}

		public static decimal GetPercent(decimal aElement, decimal aDenominator)
		{
			string aPercentString = string.Empty;
			// The percentage string is computed and then discarded; only the ratio is returned.
			return GetPercent(aElement, aDenominator, ref aPercentString);
		}

		public static double GetPercent(double aElement, double aDenominator)
		{
			string aPercentString = string.Empty;
			return GetPercent(aElement, aDenominator, ref aPercentString);
		}

		public static bool VagueParseBool(string aValue, out bool outResult, bool AsDefault)
		{
			// Matching is exact and case-sensitive against the ten listed spellings. Any other
			// text, including null, "yes" or "tRUE", gives AsDefault. The returned value always
			// equals outResult.
			switch (aValue)
			{
				case "TRUE": outResult = true; break;
				case "True": outResult = true; break;
				case "true": outResult = true; break;
				case "T": outResult = true; break;
				case "t": outResult = true; break;
				case "FALSE": outResult = false; break;
				case "False": outResult = false; break;
				case "false": outResult = false; break;
				case "F": outResult = false; break;
				case "f": outResult = false; break;
				default: outResult = AsDefault; break;
			}
			return outResult;
		}

		///////////////////////////////////////// Start for Grid/////////////////////////////////////////////////
		public static System.Int32 DEFAULT_NUMBER = -1;
		/// <summary>
		/// new DateTime() is DateTime.MinValue, which acts as the grid's "no date" marker alongside
		/// DEFAULT_NUMBER of -1.
		/// </summary>
		public static DateTime DEFAULT_DATETIME = new DateTime();





		// access the Row definitions
		public static object GetRow(GridView gv, bool aIsDataTableStyle, int handle)
		{
			// DataTable-style sources give a DataRow through GetDataRow. Other sources give the
			// bound object, which callers cast to their own type.
			return
				aIsDataTableStyle
					? gv.GetDataRow(handle)
					: gv.GetRow(handle); // need to cast to DataRow or whatever
		}

		public static IEnumerable<int> GetOffspringRowHandles(GridView gv, int startGroupHandle)
		{
			// Walks a group depth-first and lazily. Data rows are yielded directly and nested
			// groups are expanded recursively, so every data row under startGroupHandle is reached
			// at any depth.
			int count = gv.GetChildRowCount(startGroupHandle);
			for (int i = 0; i < count; i++)
			{
				int childHandle = gv.GetChildRowHandle(startGroupHandle, i);
				if (gv.IsDataRow(childHandle))
					yield return childHandle;
				else if (gv.IsGroupRow(childHandle))
				{
					foreach (int grandChildHandle in GetOffspringRowHandles(gv, childHandle))
					{
						yield return grandChildHandle;
					}
				}
			}
		}

		// access all rows in one scope.
		public delegate T GetCurrentRow<T>();

		/// <summary>
		/// Custom has no case in GetRows, so that scope yields no rows.
		/// </summary>
		public enum TActionScope
		{
			Highlighted,
			All,
			Selected,
			UnSelected,
			Current,
			Focused,
			Custom
		}

		public static IEnumerable<T> GetRows<T>(GridView gv, TActionScope scope,
												GetCurrentRow<T> aCurrentRow) where T : class
		{
			// Rows come back as DataRow only when the grid is bound to a DataTable or DataSet;
			// otherwise the bound objects are returned.
			bool useDataRow =
				((gv.GridControl.DataSource is DataTable) || (gv.GridControl.DataSource is DataSet));

			switch (scope)
			{
				#region highlighted
				// This is an iterator, so the selection is read when the caller starts
				// enumerating, not when GetRows is called.
				case TActionScope.Highlighted: // all highlighted
					{
						// Keying the dictionary by handle removes duplicates. A selected group
						// together with one of its own selected children yields that child only
						// once.
						Dictionary<int, int> dictRowHandles = new Dictionary<int, int>();
						int[] rows = gv.GetSelectedRows();
						for (int i = 0; i < rows.Length; i++)
						{
							int row = rows[i];
							if (gv.IsDataRow(row))
								dictRowHandles[row] = row;
							else if (gv.IsGroupRow(row))
							{
								foreach (int handle in GetOffspringRowHandles(gv, row))
									dictRowHandles[handle] = handle;
							}
						}
						foreach (int row in dictRowHandles.Keys)
						{
							// Rows that cannot be cast to T are skipped, not returned as null.
							T dataRow = GetRow(gv, useDataRow, row) as T;
							if (dataRow == null)
								continue;
							yield return dataRow;
						}
						break;
					}
				#endregion
				#region highlighted
				// Works the same way as Highlighted: selected handles, with groups expanded, are
				// deduplicated and cast to T.
				case TActionScope.Selected: // all highlighted
					{
						Dictionary<int, int> dictRowHandles = new Dictionary<int, int>();
						int[] rows = gv.GetSelectedRows();
						for (int i = 0; i < rows.Length; i++)
						{
							int row = rows[i];
							if (gv.IsDataRow(row))
								dictRowHandles[row] = row;
							else if (gv.IsGroupRow(row))
							{
								foreach (int handle in GetOffspringRowHandles(gv, row))
									dictRowHandles[handle] = handle;
							}
						}
						foreach (int row in dictRowHandles.Keys)
						{
							T dataRow = GetRow(gv, useDataRow, row) as T;
							if (dataRow == null)
								continue;
							yield return dataRow;
						}
						break;
					}
				#endregion
				#region unselected
				case TActionScope.UnSelected: // all highlighted
					{
						Dictionary<int, int> dictRowHandles = new Dictionary<int, int>();
						List<int> unselectedHandles = new List<int>();

						// This walks data row handles from 0 to DataRowCount, so negative group
						// handles are never tested here as unselected rows.
						for (int row = 0; row < (gv.DataRowCount); row++)
						{
							if (!gv.IsRowSelected(row))
								unselectedHandles.Add(row);
						}

						for (int i = 0; i < unselectedHandles.Count; i++)
						{
							int row = unselectedHandles[i];
							if (gv.IsDataRow(row))
								dictRowHandles[row] = row;
							else if (gv.IsGroupRow(row))
							{
								foreach (int handle in GetOffspringRowHandles(gv, row))
									dictRowHandles[handle] = handle;
							}
						}

						foreach (int row in dictRowHandles.Keys)
						{
							T dataRow = GetRow(gv, useDataRow, row) as T;
							if (dataRow == null)
								continue;
							yield return dataRow;
						}
						break;
					}
				#endregion
				#region current
				case TActionScope.Current: // only current one
					{
						// When no delegate is given, Current falls back to the focused row, which
						// makes it equal to Focused.
						if (aCurrentRow == null)
						{
							var dataRow = GetRow(gv, useDataRow, gv.FocusedRowHandle) as T;
							if (dataRow != null)
								yield return dataRow;
							break;
						}
						else
						{
							var dataRow = aCurrentRow();
							if (dataRow != null)
								yield return dataRow;
							break;
						}

					}
				#endregion
				#region focused
				case TActionScope.Focused: // only current one
					{
						// A focused group row gives null from GetRow and therefore yields nothing.
						var dataRow = GetRow(gv, useDataRow, gv.FocusedRowHandle) as T;
						if (dataRow != null)
							yield return dataRow;
						break;
					}
				#endregion
				#region all
				case TActionScope.All: // all
					{
						// Visits every data row handle from 0 to DataRowCount-1, in view order.
						for (int row = 0; row < (gv.DataRowCount); row++)
						{
							T dataRow = GetRow(gv, useDataRow, row) as T;
							if (dataRow == null)
								continue;
							yield return dataRow;
						}
						break;
					}
				#endregion

			}
		}

		public static bool CheckFlushBufferCache(string aConnProfile)
		{
			// Returns true only for a non-empty profile whose privilege lookup succeeds and whose
			// login has the sysadmin server role; every other case returns false.
			if (!string.IsNullOrEmpty(aConnProfile))
			{
				ConnectionPrivilege? aConnPriv;
				string userName;

				bool success = TConnectionManager.GetPrivilege(aConnProfile, out userName, out aConnPriv);
				if (success && aConnPriv.Value.ServerRolePriv.IsSysAdmin)
					return true;
			}
			return false;
		}

		#region GridSelectFocusHandler

		public delegate bool IsCurrentRow(int aInt);

		// Check the Selection before move
		// if current selection contain the current Current.Command
		//    do nothing
		// else
		//		switch within this selection
		private static bool HaveToSwitchRow(GridView gv, IsCurrentRow aIsShownRow)
		{
			// Returns false as soon as any selected handle satisfies the predicate. It returns
			// true when none does, including when nothing is selected.
			int[] rows = gv.GetSelectedRows();
			for (int i = 0; i < rows.Length; i++)
			{
				if (aIsShownRow(rows[i]))
					return false;
			}
			return true;
		}

		// Pick the first positive one
		private static int ChooseNewHandle(int[] rows)
		{
			// Prefers the first non-negative handle, that is, a data row. If every handle is
			// negative it returns the first one, so the array must not be empty.
			for (int i = 0; i < rows.Length; i++)
			{
				if (rows[i] >= 0)
					return rows[i];
			}
			return rows[0];
		}

		private enum GridMultiSelectState
		{
			Normal,
			UnselectRefocus,
			SingleFocus
		};

		/// <summary>
		/// One selection state per GridView, held in a static dictionary that all callers share.
		/// </summary>
		private static Dictionary<GridView, GridMultiSelectState> States
			= new Dictionary<GridView, GridMultiSelectState>();

		public static bool IsSingle()
		{
			// Reads Control.ModifierKeys at call time, so the result reflects the keys held at
			// that moment, not the keys held when an event fired.
			return !IsShift() && !IsCtrl();
		}

		public static bool IsShift()
		{
			return (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
		}

		public static bool IsCtrl()
		{
			return (Control.ModifierKeys & Keys.Control) == Keys.Control;
		}
		#endregion

		#region GridWarningMsg
		public static bool HasSelectedDataRowHandles(GridView gv)
		{
			// Counts every selected handle, group rows included, so a selected group alone makes
			// this true.
			return gv.GetSelectedRows().Length > 0;
		}
		private static int CountSelectedDataRowHandles(GridView gv)
		{
			// Counts distinct data rows after expanding groups. For example, a selected group of
			// three rows plus one of those rows counts 3.
			Dictionary<int, int> dictRowHandles = new Dictionary<int, int>();
			int[] rows = gv.GetSelectedRows();
			for (int i = 0; i < rows.Length; i++)
			{
				int row = rows[i];
				if (gv.IsDataRow(row))
					dictRowHandles[row] = row;
				else if (gv.IsGroupRow(row))
				{
					foreach (int handle in GetOffspringRowHandles(gv, row))
						dictRowHandles[handle] = handle;
				}
			}
			return dictRowHandles.Keys.Count;
		}

		/// <summary>
		/// Returns true when a warning was shown and the caller should stop. A grid holding exactly
		/// one data row with nothing selected gets that row selected, and the method returns false.
		/// </summary>
		public static bool WarningSingleOnly(GridView gv, string suffix)
		{
			bool isSelectingNotRow = !HasSelectedDataRowHandles(gv);

			//if only one row in gridview,then select it by default
			if (gv.DataRowCount == 1 && isSelectingNotRow != false)
				gv.SelectRow(0);
			else
			{
				if (isSelectingNotRow)
				{
					ShowMessage.Information("Select a " + suffix, MessageBoxButtons.OK);
					return true;
				}

				// A single selected group with more than one data row under it also triggers this
				// warning.
				if (CountSelectedDataRowHandles(gv) > 1)
				{
					ShowMessage.Information("Select only one " + suffix, MessageBoxButtons.OK);
					return true;
				}
			}
			return false;
		}
		#endregion

		//Called in Group Level
		public static void SelectGridGroupChild(GridView aGridView, int aRowGroupHandle)
		{
			// Selects every data row under the group at any depth. A handle that is not a group
			// row changes nothing.
			if (aGridView.IsGroupRow(aRowGroupHandle))
			{
				foreach (int handle in GetOffspringRowHandles(aGridView, aRowGroupHandle))
				{
					aGridView.SelectRow(handle);
				}
			}
		}
		////////////////////////////////////// End For Grid //////////////////////////////////////////////////////////////
		public static TIndexStatus Set(this TIndexStatus source, TIndexStatus target)
		{
			// Bitwise OR adds the target flags to the source.
			return source | target;
		}

		public static TIndexStatus Unset(this TIndexStatus source, TIndexStatus target)
		{
			// Clears only the target bits. For example, 0110 unset with 0011 gives 0110 ^ 0010 =
			// 0100.
			return source ^ (source & target);
		}

		private static List<TIndexStatus> FListTIndexStatus = null;

		private static List<TIndexStatus> ListTIndexStatus
		{
			get
			{
				if (FListTIndexStatus == null)
				{
					// Built once from all TIndexStatus values. ActualError is removed and appended
					// again so that its message always comes last in the lists built below.
					FListTIndexStatus = new List<TIndexStatus>((TIndexStatus[])Enum.GetValues(TypeTIndexStatus));
					FListTIndexStatus.Remove(TIndexStatus.ActualError);
					FListTIndexStatus.Add(TIndexStatus.ActualError);
				}
				return FListTIndexStatus;
			}
		}

		private static Type TypeTIndexStatus = typeof(TIndexStatus);
		private static Dictionary<TIndexStatus, string> DictTIndexStatusMsg
			= new Dictionary<TIndexStatus, string>();
		private static Type TypeDescriptionAttribute
			= typeof(DescriptionAttribute);
		private static string GetTIndexStatusMsg(TIndexStatus status)
		{
			// Reads the DescriptionAttribute through reflection on first use of each status and
			// caches the text. A member with no attribute caches null, which the callers skip.
			if (!DictTIndexStatusMsg.ContainsKey(status))
			{
				FieldInfo fi = TypeTIndexStatus.GetField(status.ToString());
				DescriptionAttribute[] attributes
					= ((DescriptionAttribute[])fi.GetCustomAttributes(
					TypeDescriptionAttribute, false));
				DictTIndexStatusMsg[status] =
					(attributes.Length > 0) ? attributes[0].Description : null;
			}

			return DictTIndexStatusMsg[status];
		}

		public static IEnumerable<string> TIndexStatusToRTFString(TIndexStatus aStatus)
		{
			foreach (TIndexStatus status in ListTIndexStatus)
			{
				// A flag is included only when all of its bits are set in aStatus. A member whose
				// value is zero would match every status.
				if ((aStatus & status) == status)
				{
					string tempStatusMsg = string.Empty;
					switch (status)
					{
						case TIndexStatus.NoTable:
							tempStatusMsg = rsUserIndex.RTFIndexStatus_NoTable;
							break;
						case TIndexStatus.NoColumn:
							tempStatusMsg = rsUserIndex.RTFIndexStatus_NoColumn;
							break;
						case TIndexStatus.SameObjectName:
							tempStatusMsg = rsUserIndex.RTFIndexStatus_SameObjectName;
							break;
						case TIndexStatus.SameColumnOrder:
							tempStatusMsg = rsUserIndex.RTFIndexStatus_SameColumnOrder;
							break;
						case TIndexStatus.ActualError:
							tempStatusMsg = rsUserIndex.RTFIndexStatus_ActualError;
							break;
						case TIndexStatus.SameColumn:
							tempStatusMsg = rsUserIndex.RTFIndexStatus_SameColumn;
							break;
						case TIndexStatus.VersionConflict:
							tempStatusMsg = rsUserIndex.RTFIndexStatus_VersionConflict;
							break;
						// Flags with no RTF resource give an empty string and are left out of the
						// sequence.
						default:
							tempStatusMsg = string.Empty;
							break;
					}
					if (!string.IsNullOrEmpty(tempStatusMsg)) yield return tempStatusMsg;
				}
			}
		}

		public static IEnumerable<string> TIndexStatusToMessage(TIndexStatus aStatus)
		{
			foreach (TIndexStatus status in ListTIndexStatus)
			{
				// Yields description texts in ListTIndexStatus order, with ActualError last.
				if ((aStatus & status) == status)
				{
					string statusMsg = GetTIndexStatusMsg(status);
					if (!string.IsNullOrEmpty(statusMsg)) yield return statusMsg;
				}
			}
		}

		public static TIndexStatusType IndexStatusType(TIndexStatus IndexStatus)
		{
			// Checks run from most to least severe, so the first match wins. For example, NoTable
			// combined with ActualError gives Error.
			if (TSqlsvrCommon.Is(IndexStatus, TIndexStatus.ActualError))
				return TIndexStatusType.Error;

			if (TSqlsvrCommon.Is(IndexStatus, TIndexStatus.SameColumnOrder) || TSqlsvrCommon.Is(IndexStatus, TIndexStatus.SameColumn) ||
				TSqlsvrCommon.Is(IndexStatus, TIndexStatus.SameObjectName) || TSqlsvrCommon.Is(IndexStatus, TIndexStatus.VersionConflict))
				return TIndexStatusType.Warning;

			if (TSqlsvrCommon.Is(IndexStatus, TIndexStatus.NoColumn) ||
				TSqlsvrCommon.Is(IndexStatus, TIndexStatus.NoTable))
				return TIndexStatusType.Incomplete;

			return TIndexStatusType.None;
		}

		public static bool Is(this TIndexStatus source, TIndexStatus target)
		{
			// True when every bit of target is set in source. A target of zero is therefore always
			// true.
			return (source & target) == target;
		}


	}

	public static class HTMLFilePrefix
	{
		public const string Prefix_Scanner = "HTMLFilenamePrefix_Scanner";
		public const string Prefix_SingleOptimizer = "HTMLFilenamePrefix_SingleOptimizer";
		public const string Prefix_FindSQL = "HTMLFilenamePrefix_FindSQL";

		private static System.Resources.ResourceManager _LocRM
		{
			get
			{
				// Fetches rsSqlCommon's ResourceManager on first access and reuses the stored
				// reference afterwards.
				FLocRM = FLocRM ?? rsSqlCommon.ResourceManager;
				return FLocRM;
			}
		}
		private static System.Resources.ResourceManager FLocRM;

		public static string LangTran(string strUserAction)
		{
			string strFilenamePrefix = string.Empty;

			// Maps one of the three Prefix_* keys to its localized prefix. Any other key,
			// including null, returns an empty string.
			switch (strUserAction)
			{
				case Prefix_Scanner:
					strFilenamePrefix = rsSqlCommon.HTMLFilenamePrefix_Scanner;
					break;

				case Prefix_SingleOptimizer:
					strFilenamePrefix = rsSqlCommon.HTMLFilenamePrefix_SingleOptimizer;
					break;

				case Prefix_FindSQL:
					strFilenamePrefix = rsSqlCommon.HTMLFilenamePrefix_FindSQL;
					break;
			}

			return strFilenamePrefix;
		}
	}
}
