/*
 * Shared static helpers for the SQL Server tuning UI: localized string lookup, help-file
 * launching, license text building, duration and percent formatting, lenient boolean parsing,
 * DevExpress GridView row gathering and TIndexStatus flag handling. The grid helpers all rely on
 * GetOffspringRowHandles, which walks group rows down to their data rows; GetRows,
 * CountSelectedDataRowHandles and SelectGridGroupChild build on it, using dictionaries as sets so
 * that each data row counts once. The iterator methods are lazy and read the grid only while they
 * are being enumerated. Static state is shared across callers: the lazily built ListTIndexStatus,
 * the description cache DictTIndexStatusMsg and the public, writable DEFAULT_NUMBER and
 * DEFAULT_DATETIME.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;
using System.Xml;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Torritix.Tuning.Common;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Business.DebugLog;
using Torritix.Tuning.SQLSvr.ConnectionPoolWrapper;
using Torritix.Tuning.SQLSvr.Business.Common;

namespace Torritix.Tuning.SQLSvr.Common
{
  public static class TSqlsvrCommon
  {
    public const string Z_All = "<All>";
    public const string Z_Default = "<Default>";
    public const string Z_PleaseSelect = "<Please select>";

    public enum Layouts
    {
      None = 0,
      Assistant,
      Queue,
      Scanner,
      Inspector,
      SQLLab,
      Indexing,
      Analyzer,
      Outlines,
      UIA
    }

    public enum TLayoutsSubName
    {
      None = 0,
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
      DBSelector
    }

    public enum TActionScope
    {
      Highlighted = 0,
      All,
      Selected,
      UnSelected,
      Current,
      Focused,
      Custom
    }

    /// <summary>
    /// None becomes the empty string, and every other member becomes its own name, for example
    /// SQLProfiler becomes "SQLProfiler".
    /// </summary>
    public static String LayoutsSubNameToString(TLayoutsSubName aSubName)
    {

      string lRet = String.Empty;
      if (aSubName != TLayoutsSubName.None)
      {
        lRet = aSubName.ToString();
      }
      return lRet;
    }

    #region "Resource Managers to Layout"

    public static System.Resources.ResourceManager LayoutResourceManager
    {
      get
      {
        return rcLayouts.ResourceManager;
      }
    }
    #endregion

    public static string GetSqlHelpFile()
    {
      // The file name is appended directly to the help location string, with no separator inserted
      // between them.
      string helpFile = "QSOSS_Help.chm";
      return TCommon.GetHelpLocation() + helpFile;
    }

    public static string GetSqlPlanHelpFile()
    {
      string helpFile = "QSOSS_P.chm";
      return TCommon.GetHelpLocation() + helpFile;
    }

    public static void ShowSqlHelpTopic(System.Windows.Forms.Control parent, int TopicId)
    {
      // A TopicId of -1 opens the help file at its default page. Any other value is passed as a
      // topic id string through HelpNavigator.TopicId.
      if (TopicId == -1)
      {
        Help.ShowHelp(parent, GetSqlHelpFile());
      }
      else
      {
        Help.ShowHelp(parent, GetSqlHelpFile(), HelpNavigator.TopicId, TopicId.ToString());
      }
    }

    public static void ShowSqlSvrPlanHelpTopic(System.Windows.Forms.Control parent, int TopicId)
    {
      // This works the same way as ShowSqlHelpTopic, but against the plan help file.
      if (TopicId == -1)
      {
        Help.ShowHelp(parent, GetSqlPlanHelpFile());
      }
      else
      {
        Help.ShowHelp(parent, GetSqlPlanHelpFile(), HelpNavigator.TopicId, TopicId.ToString());
      }
    }

    /// <summary>
    /// This function performs language translation.
    /// </summary>
    public static string LangTran(string Name)
    {
      string lResult = "";
      ResourceManager lResourceManager = rsSqlCommon.ResourceManager;
      CultureInfo lCurrentCulture = Thread.CurrentThread.CurrentUICulture;
      // The lookup uses the calling thread's UI culture, so the same name can give different text
      // on different threads. ResourceManager.GetString returns null for a name it cannot find.
      lResult = lResourceManager.GetString(Name, lCurrentCulture);
      // A missing or empty string is only logged. The null or empty value is still returned, so
      // callers must handle it.
      if (String.IsNullOrEmpty(lResult))
      {
        TBaseLogMessage.SendError(LogCategory.SQLSvrCommon, "No string found in LangTran for: " + Name);
      }

      return lResult;
    }

    /// <summary>
    /// Returns the error held in the given XML, or null if the XML holds no error.
    /// </summary>
    public static Exception IsErrorMessage(String aXML)
    {
      TCOMError lRet = new TCOMError();
      // loadXML reports whether the XML parsed as an error. If it did, the populated TCOMError
      // object itself is returned typed as an Exception.
      if (lRet.loadXML(aXML))
      {
        return lRet;
      }

      return null;
    }

    /// <summary>
    /// Get the LOCALIZED string of Personality.DisplayName in Personality.xml
    /// </summary>
    /// <param name="aPAStatisticValue">e.g. SYSTABLES</param>
    /// <returns>The display text of the given aPAStatisticValue, if not found, returns null</returns>
    public static string GetPAStatisticDisplayText(string aPAStatisticValue)
    {
      // Nothing is cached: each call builds a new ResourceManager and parses the "recordstat" XML
      // resource again.
      ResourceManager aResMan = new ResourceManager("Torritix.Tuning.SQLSvr.Common.rcCommon",
                                                       Assembly.GetExecutingAssembly());
      Object obj = aResMan.GetObject("recordstat");
      XmlDocument lXmlDoc = new XmlDocument();
      // GetObject returns null when the resource is absent, in which case obj.ToString() throws
      // here.
      lXmlDoc.LoadXml(obj.ToString());
      DataSet lRowsDataSet = new DataSet();
      using (System.Xml.XmlNodeReader lReader = new System.Xml.XmlNodeReader(lXmlDoc))
      {
        // ReadXml infers the tables from the XML. The first table is expected to have ItemValue
        // and ItemName columns.
        lRowsDataSet.ReadXml(lReader);
      }

      // This is a linear scan with an ordinal, case-sensitive comparison. No match falls through
      // to return null.
      for (int lRowsIterator = 0; lRowsIterator < lRowsDataSet.Tables[0].Rows.Count; lRowsIterator++)
      {
        if (lRowsDataSet.Tables[0].Rows[lRowsIterator]["ItemValue"].ToString() == aPAStatisticValue)
        {
          //we just return the first one
          return lRowsDataSet.Tables[0].Rows[lRowsIterator]["ItemName"].ToString();
        }
      }

      return null;
    }

    /// <summary>
    /// This function gets License information from the connection manager.
    /// </summary>
    /// <param name="aExpiryDate"></param>
    /// <param name="aExpiryColor"></param>
    /// <param name="aVersion"></param>
    /// <param name="aShowExpiry"></param>
    /// <param name="aBetaMessage"></param>
    public static void SqlLicenseInfo(ref string aExpiryDate, ref Color aExpiryColor, ref string aVersion, ref bool aShowExpiry, ref string aBetaMessage)
    {
      TBaseLogMessage.SendLog(LogCategory.SQLSvrCommon, "Checking License Info");

      LicenseInfo lLicenseInfo = new LicenseInfo();

      // The license details are fetched first. aExpiryDate is then given a resource template that
      // is only formatted in the block below.
      TConnectionManager.GetLicenseInfo(ref lLicenseInfo);
      string lLicenseExpDate = rsSqlCommon.License_ExpDate;
      // This defaults to true and is cleared only when a non-expired license reports DaysLeft of
      // -1.
      aShowExpiry = true;

      // The switch picks a template by license version. COM and Trial share the trial texts, and
      // Beta also copies out the beta message.
      switch (lLicenseInfo.Version)
      {
        case ProductVersion.COM:
        case ProductVersion.Trial:
          if (lLicenseInfo.Expired)
          {

            aExpiryDate = rsSqlCommon.License_TrialExpired;

          }
          else
          {
            if (lLicenseInfo.DaysLeft == 1)
            {
              aExpiryDate = rsSqlCommon.License_Trial1Day;
            }
            else
            {
              aExpiryDate = rsSqlCommon.License_TrialNDay;
            }
          }
          break;
        case ProductVersion.Beta:
          aBetaMessage = lLicenseInfo.BetaMessage;
          if (lLicenseInfo.Expired)
          {
            aExpiryDate = rsSqlCommon.License_BetaExpired;
          }
          else
          {
            if (lLicenseInfo.DaysLeft == 1)
            {
              aExpiryDate = rsSqlCommon.License_Beta1Day;
            }
            else
            {
              aExpiryDate = rsSqlCommon.License_BetaNDay;
            }
          }
          break;
        case ProductVersion.None:
          // Setting Expired here has no visible effect, because the `else` branch below overwrites
          // the expiry text and color for version None anyway.
          aExpiryDate = rsSqlCommon.License_UnlicensedVer;
          {
            lLicenseInfo.Expired = true;
          }
          break;
        // An unhandled version is logged, and aExpiryDate keeps whatever value the caller passed
        // in. The formatting below still runs on that value.
        default:
          {
            TBaseLogMessage.SendError(LogCategory.SQLSvrCommon, lLicenseInfo.Version.ToString() + " not handle in function SqlLicenseInfo");
            break;
          }
      }

      // aVersion is assigned only for COM, Trial and Beta application types. Otherwise the
      // caller's value is kept and is still used as the format string below.
      if (TCommon.GetApplicationType() == ApplicationType.COM)
      {
        aVersion = rsSqlCommon.License_ProductionVer;
      }
      else if (TCommon.GetApplicationType() == ApplicationType.Trial)
      {
        aVersion = rsSqlCommon.License_TrialVer;
      }
      else if (TCommon.GetApplicationType() == ApplicationType.Beta)
      {
        aVersion = rsSqlCommon.License_BetaVer;
      }
      // The chosen version text is a composite format, and its {0} placeholder receives the
      // product version.
      aVersion = String.Format(aVersion, TCommon.GetProductVersion());

      if (lLicenseInfo.Version != ProductVersion.None)
      {
        if (lLicenseInfo.Expired)
        {
          // For an expired license, the template receives the expiry date if one exists, or a
          // fixed no-date message replaces it. Either way the text is shown in red.
          if (lLicenseInfo.HasExpiredDate)
          {
            aExpiryDate = String.Format(aExpiryDate, lLicenseInfo.ExpiryDate.ToShortDateString());
          }
          else
          {
            aExpiryDate = rsSqlCommon.License_ExpiredButNoDate;
          }
          aExpiryColor = Color.Red;
        }
        else
        {
          //we build a string message to display
          if (lLicenseInfo.DaysLeft == -1)
          {
            aShowExpiry = false;
          }

          // Worked example: DaysLeft 5 (not 1) selects the NDay template, which is formatted with
          // "5". A space is added, then License_ExpDate formatted with the expiry date's short
          // form.
          aExpiryDate = String.Format(aExpiryDate, lLicenseInfo.DaysLeft.ToString()) + " ";
          aExpiryDate += String.Format(lLicenseExpDate, lLicenseInfo.ExpiryDate.ToShortDateString());
          aExpiryColor = Color.Blue;
        }
      }
      else
      {
        // Unlicensed: all three outputs are forced here, replacing anything set earlier.
        aShowExpiry = true;
        aExpiryDate = rsSqlCommon.License_UnlicensedVer;
        aExpiryColor = Color.Red;
      }

      TBaseLogMessage.SendLog(LogCategory.SQLSvrCommon, "Check License Info finished");
    }

    /// <summary>
    /// Centralized application name formatting changes here.
    /// </summary>
    /// <param name="showExpired"></param>
    public static string GetApplicationNameForDisplay(Boolean showExpired)
    {
      return TSQLSvrComm.GetApplicationNameForDisplay(showExpired);
    }

    /// <summary>
    /// Convert date-time value to display string for harvested SQL
    /// </summary>
    /// <param name="aDateTime"></param>
    public static String DateTimeToStringWithConversion(DateTime aDateTime)
    {
      // This is a fixed custom pattern: day without a leading zero, two-digit month, four-digit
      // year and 12-hour time. The '/' separator and the tt designator still follow the current
      // culture.
      return aDateTime.ToString("d/MM/yyyy h:mm:ss tt");
    }

    /// <summary>
    /// Convert long numbers to display format
    /// </summary>
    public static String ConvertToFormateDateTimeStr(long aMsecs)
    {
      // Worked example: 3,723,004 ms becomes 1 h 2 min 3 s 4 ms, which formats as "01:02:03.004".
      return ConvertToFormateDateTimeStr(ConvertToTimeSpan(aMsecs));
    }


    public static String ConvertToFormateDateTimeStr(DateTime aDT)
    {
      // The DateTime's ticks are treated as a duration counted from DateTime.MinValue. A value
      // that carries a real date therefore gives a very large hour count.
      TimeSpan lTimeSpan = new TimeSpan(aDT.Ticks);
      return ConvertToFormateDateTimeStr(lTimeSpan);
    }

    public static String ConvertToFormateDateTimeStr(TimeSpan aTimeSpan)
    {
      // Hours come from the truncated TotalHours, so they do not wrap at 24: 90,000,000 ms gives
      // "25:00:00.000". Minutes, seconds and milliseconds are the component parts.
      return String.Format("{0:00}:{1:00}:{2:00}.{3:000}", Math.Truncate(aTimeSpan.TotalHours)
        , aTimeSpan.Minutes, aTimeSpan.Seconds, aTimeSpan.Milliseconds);
    }

    public static TimeSpan ConvertToTimeSpan(long aMsecs)
    {
      // TicksPerMillisecond is 10,000, so 1,500 ms becomes 15,000,000 ticks. Inputs larger than
      // long.MaxValue / 10,000 overflow this product.
      return new TimeSpan(aMsecs * TimeSpan.TicksPerMillisecond);
    }

    /// <summary>
    /// Get percentage of two numbers e.g. ms to seconds
    /// </summary>
    /// <param name="aElement">Numerator</param>
    /// <param name="aDenominator">Denominator</param>
    /// <param name="aPercentString"></param>
    public static decimal GetPercent(decimal aElement, decimal aDenominator, ref string aPercentString)
    {
      // The result is the raw ratio, not multiplied by 100. The "p" format does that scaling for
      // display only, so 25 / 200 returns 0.125 with a string like "12.50 %". A zero denominator
      // returns 0 and a string of "0.00 %".
      decimal lResult = new decimal(0.0);
      if (aDenominator != new decimal(0.0))
      {
        lResult = aElement / aDenominator;
      }
      aPercentString = lResult.ToString("p");
      return lResult;
    }


    /// <summary>
    /// Get percentage of two numbers e.g. ms to seconds
    /// </summary>
    /// <param name="aElement">Numerator</param>
    /// <param name="aDenominator">Denominator</param>
    /// <param name="aPercentString"></param>
    public static double GetPercent(double aElement, double aDenominator, ref string aPercentString)
    {
      // This works the same as the decimal overload: a zero denominator gives 0 instead of
      // infinity or NaN.
      double lResult = (double)0.0;
      if (aDenominator != (double)0.0)
      {
        lResult = aElement / aDenominator;
      }
      aPercentString = lResult.ToString("p");
      return lResult;
    }

    /// <summary>
    /// Get percentage of two numbers e.g. ms to seconds
    /// </summary>
    /// <param name="aElement">Numerator</param>
    /// <param name="aDenominator">Denominator</param>
    public static decimal GetPercent(decimal aElement, decimal aDenominator)
    {
      // The formatted string is computed but discarded, and only the ratio is returned.
      string lRet = String.Empty;
      return GetPercent(aElement, aDenominator, ref lRet);
    }


    /// <summary>
    /// Get percentage of two numbers e.g. ms to seconds
    /// </summary>
    /// <param name="aElement">Numerator</param>
    /// <param name="aDenominator">Denominator</param>
    public static double GetPercent(double aElement, double aDenominator)
    {
      string lRet = String.Empty;
      return GetPercent(aElement, aDenominator, ref lRet);
    }

    /// <summary>
    /// This function performs vague parsing of XML to boolean values.
    /// 
    /// Comes in handy when boolean values in XML are specified instead as
    /// 'T' and 'F', etc.
    /// </summary>
    /// <param name="aValue"></param>
    /// <param name="outResult"></param>
    /// <param name="AsDefault"></param>
    public static bool VagueParseBool(string aValue, out bool outResult, bool AsDefault)
    {

      // Only the ten exact spellings listed are recognized. Values such as "yes", "1", " true" or
      // null fall to the default case.
      switch (aValue)
      {
        case "TRUE":
          outResult = true;
          break;
        case "True":
          outResult = true;
          break;
        case "true":
          outResult = true;
          break;
        case "T":
          outResult = true;
          break;
        case "t":
          outResult = true;
          break;
        case "FALSE":
          outResult = false;
          break;
        case "False":
          outResult = false;
          break;
        case "false":
          outResult = false;
          break;
        case "F":
          outResult = false;
          break;
        case "f":
          outResult = false;
          break;
        default:
          outResult = AsDefault;
          break;
      }

      // The return value always equals outResult, so callers can use either one.
      return outResult;
    }

    public static object GetRow(GridView gv, bool aIsDataTableStyle, int handle)
    {
      // Sources that are a DataTable or DataSet give a DataRow through GetDataRow. Other sources
      // give the bound object through GetRow.
      if (aIsDataTableStyle)
        return gv.GetDataRow(handle);
      else
        return gv.GetRow(handle);
    }


    /// <summary>
    /// Enumerate the data row handles under the group, including those of nested groups
    /// </summary>
    /// <param name="gv"></param>
    /// <param name="startGroupHandle"></param>
    public static IEnumerable<int> GetOffspringRowHandles
      (GridView gv
      , int startGroupHandle)
    {
      // The method recurses once per grouping level and yields data row handles in child order.
      // Group rows themselves are never yielded.
      int count = gv.GetChildRowCount(startGroupHandle);
      for (int i = 0; i < count; i++)
      {
        int childHandle = gv.GetChildRowHandle(startGroupHandle, i);

        if (gv.IsDataRow(childHandle))
        {
          yield return childHandle;
        }
        else if (gv.IsGroupRow(childHandle))
        {
          foreach (int grandChildHandle in GetOffspringRowHandles(gv, childHandle))
            yield return grandChildHandle;
        }
      }
    }

    public delegate T GetCurrentRow<T>();

    /// <summary>
    /// Gets all selected rows.
    /// If called when the grid view is grouped, & the group row is selected, 
    /// gets the total number of valid rows under that group.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="gv">GridView</param>
    /// <param name="aCurrentRow">Able to handle current row when grid is not focused</param>
    /// <returns>List of type <T></T></returns>
    public static IEnumerable<T> GetRows<T>
      (GridView gv
      , TActionScope scope
      , GetCurrentRow<T> aCurrentRow)
      where T : class // for null check
    {
      // This flag decides what GetRow returns, so T must match it (a DataRow for table sources).
      // Otherwise the `as T` cast produces null and the row is skipped.
      bool isDataTableStyle = gv.GridControl.DataSource is DataTable || gv.GridControl.DataSource is DataSet;

      switch (scope)
      {
        case TActionScope.Highlighted: //To support SQL Lab
        case TActionScope.Selected:
          {
            // The dictionary acts as a set, so a data row that is selected directly and also
            // through its group is yielded once. Dictionary does not guarantee the enumeration
            // order.
            Dictionary<int, int> selectedRowHandles = new Dictionary<int, int>();
            int[] handles = gv.GetSelectedRows();
            for (int i = 0; i < handles.Length; i++)
            {
              int handle = handles[i];
              if (gv.IsDataRow(handle))
              {
                selectedRowHandles[handle] = handle;
              }
              else if (gv.IsGroupRow(handle))
              {
                foreach (int childHandle in GetOffspringRowHandles(gv, handle))
                {
                  selectedRowHandles[childHandle] = childHandle;
                }
              }
            }

            foreach (int selectedRowHandle in selectedRowHandles.Keys)
            {
              T row = GetRow(gv, isDataTableStyle, selectedRowHandle) as T;
              if (row == null)
                continue;
              yield return row;
            }
          }
          break;
        case TActionScope.UnSelected:
          {
            Dictionary<int, int> unselectedRowHandles = new Dictionary<int, int>();
            List<int> unselectedOnly = new List<int>();
            // Each visible index is mapped to its row handle, and unselected group rows are
            // expanded below.
            for (int i = 0; i < gv.RowCount; i++)
            {
              // Only visible rows are scanned. Rows inside a collapsed group are reached only
              // through that group's handle, and an unselected group contributes every data row
              // beneath it whatever their own selection state.
              int visibleHandle = gv.GetVisibleRowHandle(i);
              if (!gv.IsRowSelected(visibleHandle))
                unselectedOnly.Add(visibleHandle);
            }
            for (int i = 0; i < unselectedOnly.Count; i++)
            {
              int handle = unselectedOnly[i];

              if (gv.IsDataRow(handle))
              {
                unselectedRowHandles[handle] = handle;
              }
              else if (gv.IsGroupRow(handle))
              {
                foreach (int childHandle in GetOffspringRowHandles(gv, handle))
                {
                  unselectedRowHandles[childHandle] = childHandle;
                }
              }
            }

            foreach (int unselectedRowHandle in unselectedRowHandles.Keys)
            {
              T row = GetRow(gv, isDataTableStyle, unselectedRowHandle) as T;
              if (row == null)
                continue;
              yield return row;
            }
          }
          break;
        case TActionScope.Current:
          {
            // When a delegate is supplied it decides the current row. Without one, the focused row
            // is used. A null result yields nothing.
            if (aCurrentRow == null)
            {
              T row = GetRow(gv, isDataTableStyle, gv.FocusedRowHandle) as T;
              if (row == null)
                break;
              yield return row;
            }
            else
            {
              T row = aCurrentRow();
              if (row == null)
                break;
              yield return row;
            }
          }
          break;
        case TActionScope.Focused:
          {
            // Focused always uses the focused row handle and ignores the delegate.
            T row = GetRow(gv, isDataTableStyle, gv.FocusedRowHandle) as T;
            if (row == null)
              break;
            yield return row;
          }
          break;
        case TActionScope.All:
          {
            // Data row handles run from 0 to DataRowCount - 1 in the view's current order, while
            // group rows use negative handles. Looping over that range therefore visits every data
            // row, including those in collapsed groups.
            for (int handle = 0; handle < gv.DataRowCount; handle++)
            {
              T row = GetRow(gv, isDataTableStyle, handle) as T;
              if (row == null)
                continue;
              yield return row;
            }
          }
          break;
        // Custom, and any other scope, yields no rows.
        default:
          yield break;
      }
    }

    public static bool CheckFlushBufferCache(string aConnProfile)
    {
      if (!String.IsNullOrEmpty(aConnProfile))
      {
        string lErrMsg;
        ConnectionPrivilege? lConnPrivilege;
        // The result is true only when the profile is non-empty, the privilege lookup succeeds and
        // the server role reports sysadmin. An empty profile or a failed lookup gives false.
        if (TConnectionManager.GetPrivilege(aConnProfile, out lErrMsg, out lConnPrivilege))
        {
          if (lConnPrivilege.Value.ServerRolePriv.IsSysAdmin == true)
          {
            return true;
          }
        }
      }
      return false;
    }

    private enum GridMultiSelectState
    {
      Normal,
      UnselectRefocus,
      SingleFocus
    }

    private static Dictionary<GridView, GridMultiSelectState> States = new Dictionary<GridView, GridMultiSelectState>();

    private static bool HaveToSwitchRow(GridView gv, IsCurrentRow aIsShownRow)
    {
      // The method returns false as soon as any selected handle satisfies the predicate. It
      // returns true when none does, including when nothing is selected.
      int[] oldRows = gv.GetSelectedRows();
      for (int i = 0; i < oldRows.Length; i++)
      {
        if (aIsShownRow(oldRows[i]))
          return false;
      }
      return true;
    }

    private static int ChooseNewHandle(int[] rows)
    {
      // The first non-negative handle, which is a data row, wins. If none exists the first element
      // is returned, and an empty array throws IndexOutOfRangeException.
      for (int j = 0; j < rows.Length; j++)
      {
        if (rows[j] >= 0)
          return rows[j];
      }
      return rows[0];
    }

    public delegate bool IsCurrentRow(int aInt);

    public static bool IsSingle()
    {
      // These helpers read Control.ModifierKeys, the live keyboard state at the time of the call,
      // not the state from the event that triggered the call.
      return !IsShift() && !IsCtrl();
    }

    public static bool IsShift()
    {
      return ((System.Windows.Forms.Control.ModifierKeys & Keys.Shift) == Keys.Shift);
    }

    public static bool IsCtrl()
    {
      return ((System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control);
    }

    public static bool HasSelectedDataRowHandles(GridView gv)
    {
      // Group row handles count here too, so a lone selected group row makes this true.
      return gv.GetSelectedRows().Length > 0;
    }

    private static int CountSelectedDataRowHandles(GridView gv)
    {
      // This counts unique data rows, with a selected group expanding to all rows beneath it. A
      // selected group of three rows plus one of those same rows still counts 3.
      Dictionary<int, int> selectedRowHandles = new Dictionary<int, int>();
      int[] handles = gv.GetSelectedRows();
      for (int i = 0; i < handles.Length; i++)
      {
        int handle = handles[i];
        if (gv.IsDataRow(handle))
        {
          selectedRowHandles[handle] = handle;
        }
        else if (gv.IsGroupRow(handle))
        {
          foreach (int childHandle in GetOffspringRowHandles(gv, handle))
          {
            selectedRowHandles[childHandle] = childHandle;
          }
        }
      }

      return selectedRowHandles.Keys.Count;
    }

    /// <summary>
    /// Checking 2 cases :
    /// 1) Single row for current visible collection under current tab
    /// 2) Exist zero row under current tab
    /// </summary>
    public static bool WarningSingleOnly(GridView gv, string suffix)
    {
      bool none = !HasSelectedDataRowHandles(gv);
      // `none != false` is just `none`. With nothing selected and exactly one data row, that row
      // is selected silently and false is returned.
      if (gv.DataRowCount == 1 && none != false)
        gv.SelectRow(0);
      else if (none)
      {
        // A true return means a message was shown and the caller should stop: either nothing is
        // selected, or more than one distinct data row is selected.
        Torritix.Tuning.MessageBox.ShowMessage.Information("Select a " + suffix, MessageBoxButtons.OK);
        return true;
      }
      else
        if (CountSelectedDataRowHandles(gv) > 1)
        {
          Torritix.Tuning.MessageBox.ShowMessage.Information("Select only one " + suffix, MessageBoxButtons.OK);
          return true;
        }

      return false;
    } // WarningSingleOnly()

    /// <summary>
    /// Selects all the child nodes of an expanded group
    /// </summary>
    /// <param name="aGridView"></param>
    /// <param name="aRowGroupHandle"></param>
    public static void SelectGridGroupChild(GridView aGridView, int aRowGroupHandle)
    {
      // A handle that is not a group does nothing. Only data rows are selected, not the group row
      // or any nested group rows, and the group's expanded state is not checked.
      if (aGridView.IsGroupRow(aRowGroupHandle))
      {
        foreach (int RowHandle in GetOffspringRowHandles(aGridView, aRowGroupHandle))
        {
          aGridView.SelectRow(RowHandle);
        }
      }
    }

    #region "Indexing specific functions..."

    /// <summary>
    /// To hold the first adapted version of DEFAULT_NUMBER.
    /// Shared to many areas.
    /// </summary>
    public static int DEFAULT_NUMBER = -1;

    /// <summary>
    /// To hold the first adapted version of DEFAULT_DATETIME.
    /// Shared to many areas.
    /// </summary>
    public static DateTime DEFAULT_DATETIME = new DateTime();


    /// <summary>
    /// Set bitwise value
    /// 
    /// Code sample:
    /// 
    /// Status = Set(Status, TIndexStatus.SameColumnOrder); 
    /// </summary>
    /// <param name="source"></param>
    /// <param name="target"></param>
    public static TIndexStatus Set(TIndexStatus source, TIndexStatus target)
    {
      // The flags are combined with bitwise OR, so Set(NoTable, SameColumn) carries both. Setting
      // a flag that is already present changes nothing.
      return source | target;
    } // Set()

    /// <summary>
    /// Unset bitwise value
    /// 
    /// Code sample:
    /// 
    /// Remove SameColumnOrder 
    /// Status = Unset(Status, TIndexStatus.SameColumnOrder);
    /// </summary>
    /// <param name="source"></param>
    /// <param name="target"></param>
    public static TIndexStatus Unset(TIndexStatus source, TIndexStatus target)
    {
      // Clearing a flag that is not set leaves the source unchanged.
      return source & (~target);
    } // Unset()

    private readonly static Type TypeTIndexStatus = typeof(TIndexStatus);

    private static List<TIndexStatus> FListTIndexStatus = null;
    /// <summary>
    /// Previously, some enum cannot loop into third party component e.g. RichText but looping through a list can.
    /// 
    /// Put the ActualError at the last index.
    /// </summary>
    private static List<TIndexStatus> ListTIndexStatus
    {
      get
      {
        if (FListTIndexStatus == null)
        {
          // Enum.GetValues returns members in ascending order of value. ActualError is then moved
          // to the end, so its message is always produced last by the two message enumerators.
          FListTIndexStatus = new List<TIndexStatus>((TIndexStatus[])Enum.GetValues(TypeTIndexStatus));
          FListTIndexStatus.Remove(TIndexStatus.ActualError);
          FListTIndexStatus.Add(TIndexStatus.ActualError);
        }

        return FListTIndexStatus;
      }
    }

    private readonly static Type TypeDescriptionAttribute = typeof(DescriptionAttribute);

    private static Dictionary<TIndexStatus, string> DictTIndexStatusMsg = new Dictionary<TIndexStatus, string>();

    private static string GetTIndexStatusMsg(TIndexStatus status)
    {
      // Each status's description is looked up by reflection once and cached. A member without a
      // DescriptionAttribute caches null, and the caller filters that out.
      if (!DictTIndexStatusMsg.ContainsKey(status))
      {
        System.Reflection.FieldInfo fi = TypeTIndexStatus.GetField(status.ToString());
        DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(TypeDescriptionAttribute, false);
        DictTIndexStatusMsg[status] = attributes.Length > 0 ? attributes[0].Description : null;
      }

      return DictTIndexStatusMsg[status];
    }

    /// <summary>
    /// Put this function here instead of GUI level so that we can test it better
    /// </summary>
    /// <param name="aStatus"></param>
    public static IEnumerable<string> TIndexStatusToRTFString(TIndexStatus aStatus)
    {
      foreach (TIndexStatus status in ListTIndexStatus)
      {
        // A listed member matches when all of its bits are set in aStatus. A zero-valued member,
        // if any, would match every status.
        if ((aStatus & status) == status)
        {
          string tempStatusMsg = string.Empty;

          // Members without a case map to an empty string and yield nothing. Output order follows
          // ListTIndexStatus.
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
            // executed SQL has error
            case TIndexStatus.ActualError:
              tempStatusMsg = rsUserIndex.RTFIndexStatus_ActualError;
              break;
            case TIndexStatus.SameColumn:
              tempStatusMsg = rsUserIndex.RTFIndexStatus_SameColumn;
              break;
            case TIndexStatus.VersionConflict:
              tempStatusMsg = rsUserIndex.RTFIndexStatus_VersionConflict;
              break;
            default:
              tempStatusMsg = string.Empty;
              break;
          }
          if (!string.IsNullOrEmpty(tempStatusMsg))
          {
            yield return tempStatusMsg;
          }
        }
      }
    }

    public static IEnumerable<string> TIndexStatusToMessage(TIndexStatus aStatus)
    {
      foreach (TIndexStatus status in ListTIndexStatus)
      {
        if ((aStatus & status) == status)
        {
          // This uses the DescriptionAttribute text on each enum member rather than the
          // rsUserIndex RTF strings.
          string s = GetTIndexStatusMsg(status);
          if (!string.IsNullOrEmpty(s))
          {
            yield return s;
          }
        }
      }
    }

    public static TIndexStatusType IndexStatusType(TIndexStatus IndexStatus)
    {
      // Checks run in priority order: error, then warning, then incomplete. ActualError | NoTable
      // gives Error, SameColumn | NoColumn gives Warning, and a status with none of these flags
      // gives None.
      if (Is(IndexStatus, TIndexStatus.ActualError))
      {
        return TIndexStatusType.Error;
      }
      else if (Is(IndexStatus, TIndexStatus.SameColumnOrder)
        || Is(IndexStatus, TIndexStatus.SameColumn)
        || Is(IndexStatus, TIndexStatus.SameObjectName)
        || Is(IndexStatus, TIndexStatus.VersionConflict)
        )
      {
        return TIndexStatusType.Warning;
      }
      else if (Is(IndexStatus, TIndexStatus.NoColumn) || Is(IndexStatus, TIndexStatus.NoTable))
      {
        return TIndexStatusType.Incomplete;
      }
      else
      {
        return TIndexStatusType.None;
      }

    } // IndexStatusType()

    /// <summary>
    /// Test bitwise value
    /// 
    /// Is(aStatus, TIndexStatus.SameColumnOrder)
    /// </summary>
    /// <param name="source"></param>
    /// <param name="target"></param>
    public static bool Is(TIndexStatus source, TIndexStatus target)
    {
      // The result is true only when every bit of target is set in source, so Is(x, 0) is always
      // true.
      return (source & target) == target;
    } // Is()

    #endregion
  }
}
