/*
 * Runs a file-based request and return exchange through the temp folder. ParseQAITXml starts a
 * worker thread that reads a request XML file named by a number. The module ID comes from the
 * DecodeCmdLineXML delegate, which must be assigned first. The handle and caller data found in the
 * file are written into an INI section named by that ID. Later, ReturnSQL reads those values back,
 * writes a return XML file with a fresh random number and sends a window message carrying that
 * number to the stored handle. A static array of module records links module IDs to their launch
 * origin and an optional tab handle; it is filled by UpdateModuleIDArray and read when checking or
 * closing windows.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Web;
using ZenmeMex.Common.DebugLog;

namespace ZenmeMex.Common
{
  //--------------------------------------------------------------------------
  public static class TCmdLineProcessor
  {
    #region - Nested Types -
    /// <summary>
    /// Each member name doubles as an INI key through ToString(), so renaming a member changes the
    /// key that is read.
    /// </summary>
    private enum CallerDataType
    {
      Handle,
      CallerData
    }

    /// <summary>
    /// One record per registered module. ModuleID is used as both the INI section name and the
    /// per-module INI file name. TabHandle stays empty until UpdateLabModuleIDMapping sets it.
    /// </summary>
    private struct TargetModuleID
    {
      public TCommon.ProductModule CallFrom;
      public string ModuleID;
      public string TabHandle;
    }

    //*****************************************************************************************
    // TAGS
    //*****************************************************************************************
    private const string NN_COMMAND = "Command";
    private const string NN_HANDLE = "Handle";
    private const string NN_CALLERDATA = "CallerData";
    /// <summary>
    /// This key holds the encoded caller data length plus one, and ReadCallerDataFromINI uses it as
    /// the read buffer size.
    /// </summary>
    private const string NN_CALLERDATALENGTH = "CallerDataLength";
    private const string NN_SQLTEXT = "SQLText";
    private const string NN_CIA_XML = "CIAXml";
    private const string NN_RETURN_SQL = "ReturnSQL";
    private const string NN_FILE_NUMBER = "FileNumber";
    /// <summary>
    /// Request and return files are named temp path + prefix + number + extension; for example,
    /// number 42 gives QSO742.xml in the temp folder.
    /// </summary>
    private const string FILE_PREFIX = "QSO7";
    private const string FILE_EXT = ".xml";
    /// <summary>
    /// This shared INI in the temp folder is used whenever no per-module INI file exists; the
    /// module ID is still used as the section name inside it.
    /// </summary>
    private const string QAIT_DATA = "qsoqait.ini";

    /// <summary>
    /// Receives the full path of a request XML file and returns the module ID that DoQAITRequest
    /// uses for the INI section and file name.
    /// </summary>
    public delegate string ProcessQAITRequestDelegate(string aXMLFilename);
    #endregion - Nested Types -

    #region - Constants -
    /// <summary>
    /// Window message ID sent by ReturnSQL, with the return file number as wParam so the receiver
    /// can find the matching file.
    /// </summary>
    private const int WM_QSO_RETURNSQL = 1027;

    /// <summary>
    /// Each prefix is three characters, which GetModuleIDByTabHandle relies on when it strips
    /// exactly three characters.
    /// </summary>
    public const string LABOPT_PREFIX = "oq_";
    public const string SCANNER_PREFIX = "sc_";
    public const string INSPECTOR_PREFIX = "in_";
    public const string IDX_PREFIX = "ix_";
    public const string PVT_PREFIX = "pv_";
    public const string OUTLINE_PREFIX = "ol_";
    #endregion - Constants -

    #region - Data Members -
    /// <summary>
    /// Busy flag that DoQAITRequest polls every 50 ms before entering FQAITLock; it is set inside
    /// the lock and cleared in a finally block.
    /// </summary>
    private static bool FRunning = false;
    private static object FQAITLock = new object();
    /// <summary>
    /// Guards FModuleIDs, FModuleIndex and FEmptyModuleIndex in the methods that take it.
    /// </summary>
    private static object FArrayLock = new object();
    /// <summary>
    /// Count of used entries; it always equals FModuleIDs.Length, because each append resizes the
    /// array to index + 1.
    /// </summary>
    private static int FModuleIndex = 0;
    /// <summary>
    /// Running counter appended to the feature name when a caller supplies no usable module ID, so
    /// each generated ID is distinct.
    /// </summary>
    private static int FEmptyModuleIndex = 0;
    private static TargetModuleID[] FModuleIDs = new TargetModuleID[0];

    /// <summary>
    /// Scratch output for MatchModule: it receives the launch origin of the matched entry.
    /// </summary>
    private static TCommon.ProductModule FCallFrom = TCommon.ProductModule.None;
    /// <summary>
    /// Key that MatchModule compares against; IsRebarWindowExists sets it before calling
    /// Array.Exists.
    /// </summary>
    private static string FModuleKey = "";

    /// <summary>
    /// Guards LaunchOriginUsage in AddLaunchOriginToList.
    /// </summary>
    public static Object SynLock = new Object();
    public static Dictionary<TCommon.ProductModule, int> LaunchOriginUsage = new Dictionary<TCommon.ProductModule, int>();

    //************************************************************************
    // processQAITRequestDelegate
    //
    // This is a delegate to process QAIT xml request
    //************************************************************************
    public static ProcessQAITRequestDelegate DecodeCmdLineXML;
    #endregion - Data Members -

    #region - Local Methods -
    //*****************************************************************************************
    // MatchModule  is a predicate function used by Array.Exists in IsRebarWindowExists.
    //*****************************************************************************************
    private static bool MatchModule (TargetModuleID aModuleKey)
    {
      // Uses ordinal string equality. On a match it also records the entry's origin in FCallFrom,
      // so a successful Array.Exists leaves that field set.
      if (aModuleKey.ModuleID == FModuleKey)
      {
        FCallFrom = aModuleKey.CallFrom;
        return true;
      }
      return false;
    }

    //*****************************************************************************************
    // TabHandleToModuleID
    // 
    // To look up Module ID (Unique ID) by TabHandle. This is a special case only for Lab now.
    // 
    //*****************************************************************************************
    private static string TabHandleToModuleID (string aTabHandle)
    {
      // Stays empty when no entry has this tab handle. Entries never mapped have an empty
      // TabHandle, so an empty argument would match the first of them.
      string result = "";
      lock (FArrayLock)
      {
        foreach (TargetModuleID module in FModuleIDs)
        {
          if (module.TabHandle.Equals(aTabHandle))
          {
            result = module.ModuleID;
            break;
          }
        }
      }
      return result;
    }

    //*****************************************************************************************
    // GetCallerData
    // Get the requested caller data from whether Handle or CallerData by QSOAIT.INI file (or equivalent).
    // Q-Optimize uses moduleID without labopt_ prefix.
    //*****************************************************************************************
    private static string GetCallerData(CallerDataType DataType, QAITReturnDataRequest aData)
    {
      // Chooses the module ID in priority order: a tab handle lookup first, then the raw ID for
      // SingleSQLab, then a prefixed ID. For example, Scanner with ID "7" becomes "sc_7".
      string QAITiniFile, ModuleID;

      if (aData.TabHandle != null && !aData.TabHandle.Equals(string.Empty))
      {
        TLogMessage.SendLog(LogCategory.QAIT, "TabHandle look up: " + aData.TabHandle);
        ModuleID = TabHandleToModuleID(aData.TabHandle);
      }
      else if (aData.FromModule == TMessageLocation.SingleSQLab)
      {
        ModuleID = aData.ModuleID;
      }
      else
      {
        ModuleID = GetModuleID(aData.FromModule, aData.ModuleID);
      }
      // Prefers the per-module INI written by DoQAITRequest, for example Temp\sc_7.ini, and falls
      // back to the shared INI.
      QAITiniFile = System.IO.Path.GetTempPath() + ModuleID + ".ini";
      if (!System.IO.File.Exists(QAITiniFile))
        QAITiniFile = System.IO.Path.GetTempPath() + QAIT_DATA;

      TLogMessage.SendLog(LogCategory.QAIT, "Get " + DataType + " from " + QAITiniFile);

      switch (DataType)
      {
        case CallerDataType.Handle:
          System.Text.StringBuilder returnedString = new System.Text.StringBuilder(260);
          // Reads at most 260 characters; if the key or file is missing, the default empty string
          // comes back, and callers treat that as no handle.
          TWin32API.GetPrivateProfileString(ModuleID, DataType.ToString(), "", returnedString, 260, QAITiniFile);
          return returnedString.ToString();

        case CallerDataType.CallerData:
          return ReadCallerDataFromINI(ModuleID, QAITiniFile);

        default:
          return "";
      }
    }

    //*****************************************************************************************
    // ReadCallerDataFromINI
    //*****************************************************************************************
    private static string ReadCallerDataFromINI(string ModuleID, string QAITiniFile)
    {
      System.Text.StringBuilder returnedString = new System.Text.StringBuilder(260);

      // Reads the stored length first so the second read can size its buffer exactly.
      TWin32API.GetPrivateProfileString(ModuleID, NN_CALLERDATALENGTH, "", returnedString, 260, QAITiniFile);
      int BufferSize = 0;
      // If the length key is missing or not numeric, TryParse fails and the method returns an
      // empty string without reading the data.
      if (Int32.TryParse(returnedString.ToString(), out BufferSize))
      {
        returnedString = new System.Text.StringBuilder(BufferSize);
        // The buffer size includes the extra one added by WriteCallerDataToINI. For example, 10
        // encoded characters are stored as 11, leaving room for the terminating null.
        TWin32API.GetPrivateProfileString(ModuleID, CallerDataType.CallerData.ToString(), "", returnedString, (uint)BufferSize, QAITiniFile);
        // Reverses the URL encoding applied in WriteCallerDataToINI.
        return HttpUtility.UrlDecode(returnedString.ToString());
      }
      return "";
    }

    //*****************************************************************************************
    // WriteCallerDataToINI
    //*****************************************************************************************
    private static void WriteCallerDataToINI(string CallerData, string ModuleID, string QAITiniFile)
    {
      // URL encoding turns line breaks and other special characters into % escapes, so the data
      // fits on a single INI line.
      CallerData = HttpUtility.UrlEncodeUnicode(CallerData);
      // Stores the encoded length plus one, so the reader's buffer can also hold the terminating
      // null.
      TWin32API.WritePrivateProfileString(ModuleID, NN_CALLERDATALENGTH, ((CallerData.Length) + 1).ToString(), QAITiniFile);
      TWin32API.WritePrivateProfileString(ModuleID, NN_CALLERDATA, CallerData, QAITiniFile);
    }
    //*****************************************************************************************
    // GenerateUniqueFilename
    //*****************************************************************************************
    private static string GenerateUniqueFilename(ref FilePart FileName)
    {
      // A new Random is created on every call. Next(0, 9999) yields 0 to 9998, and the loop draws
      // again until no file with that number exists.
      Random lRandom = new Random();
      string FilePathName;
      do
      {
        // The chosen number is written back through the ref parameter, so ReturnSQL can put it in
        // the XML file and in the window message.
        FileName.FileNumber = lRandom.Next(0, 9999);
        FilePathName = FileName.FullPath + FileName.FilePrefix + FileName.FileNumber.ToString() + FileName.FileExtension;
      } while (System.IO.File.Exists(FilePathName));

      return FilePathName;
    }
    #endregion

    #region - Public Methods -
    //*****************************************************************************************
    // AddLaunchOriginToList
    //
    // Parameters: aCallFrom: TCommon.ProductModule - who sends QAIT xml
    //
    // Returns:
    //
    // Description: count the launches per launch origin
    //
    //*****************************************************************************************
    public static void AddLaunchOriginToList(TCommon.ProductModule aCallFrom)
    {
      // The first launch from an origin adds it with count 1; later launches increment the count.
      int lValue;
      lock (SynLock)
      {
        if (LaunchOriginUsage.TryGetValue(aCallFrom, out lValue))
          LaunchOriginUsage[aCallFrom] = lValue + 1;
        else
          LaunchOriginUsage.Add(aCallFrom, 1);
      }
    }
    //---------------------------------------------------------------------
    public static string GetModuleID(TMessageLocation aFromModule, string aModuleID)
    {
      // Locations not listed in the switch leave this empty, so the caller gets "" back.
      string lModuleIDKey = "";

      switch (aFromModule)
      {
        case TMessageLocation.BatchOptimizer:
        case TMessageLocation.SQLab:
        case TMessageLocation.Queue:
        case TMessageLocation.SingleSQLab:
        case TMessageLocation.SQLsvr_TuningLab:
          // For example, SQLab with ID "12" gives "oq_12".
          lModuleIDKey = LABOPT_PREFIX + aModuleID;
          break;
        case TMessageLocation.Scanner:
        case TMessageLocation.SQLsvr_Scanner:
          lModuleIDKey = SCANNER_PREFIX + aModuleID;
          break;
        case TMessageLocation.Inspector:
          lModuleIDKey = INSPECTOR_PREFIX + aModuleID;
          break;
        case TMessageLocation.Analyzer:
          lModuleIDKey = PVT_PREFIX + aModuleID;
          break;
        case TMessageLocation.Outlines:
        case TMessageLocation.SQLsvr_ManagePlanGuides:
          lModuleIDKey = OUTLINE_PREFIX + aModuleID;
          break;
      }

      return lModuleIDKey;
    }
    //---------------------------------------------------------------------
    public static string UpdateModuleIDArray(string aFeature, TCommon.ProductModule aCallFrom, string aModuleID)
    {
      lock (FArrayLock)
      {
        // A bare "oq_" or an empty ID is replaced by the feature name plus a counter; with counter
        // 0 the feature name gets "0" appended, and the next call gets "1".
        if (aModuleID == LABOPT_PREFIX || aModuleID.Equals(string.Empty))
        {
          aModuleID = aFeature + FEmptyModuleIndex++;
        }

        // Grows the array by one on every call. Duplicate IDs are not checked, and lookups stop at
        // the first matching entry.
        Array.Resize(ref FModuleIDs, FModuleIndex + 1);
        FModuleIDs[FModuleIndex].CallFrom = aCallFrom;
        FModuleIDs[FModuleIndex].TabHandle = "";
        // The post-increment advances the count only after all three fields of the new slot are
        // filled.
        FModuleIDs[FModuleIndex++].ModuleID = aModuleID;
      }
      return aModuleID;
    }
    //---------------------------------------------------------------------
    public static string UpdateModuleIDArrayByModuleID(string OldModuleID, string newModuleID)
    {
      lock (FArrayLock)
      {
        // Renames only the first matching entry and returns the new ID whether or not a match was
        // found.
        for (int i = 0; i < FModuleIndex; i++)
        {
          if (FModuleIDs[i].ModuleID.Equals(OldModuleID))
          {
            FModuleIDs[i].ModuleID = newModuleID;
            break;
          }
        }
      }
      return newModuleID;
    }
    //*****************************************************************************************
    // DoQAITRequest
    // It is a thread that is to handle QAIT request.
    //*****************************************************************************************
    public static void DoQAITRequest(Object aFileNumber)
    {
      #region Variables
      //Name: QAITReturnIniFile is used as parameter in xmlReader and readQait
      string QAITReturnIniFile = "";

      //xml variables
      string RebarHandle = "";
      // Holds the last CallerData element seen after the Command node; it stays empty if there is
      // none.
      string callerData = "";
      XmlReader xmlReader;

      //readQait
      string ModuleId = "";

      #endregion
      try
      {
        TLogMessage.EnterMethod(LogCategory.QAIT, "DoQAITRequest");

        // The unboxing cast needs a boxed int, which ParseQAITXml supplies. For example, 42 reads
        // Temp\QSO742.xml.
        string LatestQaitXml = System.IO.Path.GetTempPath() + FILE_PREFIX + ((int)aFileNumber).ToString() + FILE_EXT;
        TLogMessage.SendLog(LogCategory.QAIT, LatestQaitXml);
        TLogMessage.SendLog(LogCategory.QAIT, System.IO.File.ReadAllText(LatestQaitXml));

        TLogMessage.SendLog(LogCategory.QAIT, "Reading ...");
        // The delegate reads the file before it is opened and deleted below; its result names both
        // the INI section and the per-module INI file.
        ModuleId = DecodeCmdLineXML(LatestQaitXml);

        using (xmlReader = XmlReader.Create(LatestQaitXml))
        {
          // After positioning on Command, the loop scans the rest of the document, so a later
          // Handle or CallerData element overwrites an earlier one.
          if (TXMLOperator.gotoNode(xmlReader, NN_COMMAND))
          {
            try
            {
              while (xmlReader.Read())
              {
                if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.Name == NN_HANDLE))
                {
                  RebarHandle = TXMLOperator.readNodeValue(xmlReader);
                }
                else if ((xmlReader.NodeType == XmlNodeType.Element) && (xmlReader.Name == NN_CALLERDATA))
                {
                  callerData = TXMLOperator.readNodeValue(xmlReader);
                }
              }
            }
            finally
            {
              // The request file is closed and deleted even when reading throws, so each numbered
              // file is consumed once.
              xmlReader.Close();
              System.IO.File.Delete(LatestQaitXml);

              TLogMessage.SendLog(LogCategory.QAIT, "RebarHandle: " + RebarHandle);
            }

            // Writing to this path creates the per-module INI, which GetCallerData and
            // RemoveQAITiniEntries then find instead of the shared file.
            QAITReturnIniFile = System.IO.Path.GetTempPath() + ModuleId + ".ini";

            TLogMessage.SendLog(LogCategory.QAIT, QAITReturnIniFile);

            // Waits out any writer that has set the flag before taking the lock.
            while (FRunning)
              System.Threading.Thread.Sleep(50);
            lock(FQAITLock)
            {
              FRunning = true;
              try
              {
                // The handle is written first, then the caller data length and the encoded caller
                // data, all under the ModuleId section.
                TWin32API.WritePrivateProfileString(ModuleId, NN_HANDLE, RebarHandle, QAITReturnIniFile);
                WriteCallerDataToINI(callerData, ModuleId, QAITReturnIniFile);
              }
              finally
              {
                TLogMessage.SendLog(LogCategory.QAIT, System.IO.File.ReadAllText(QAITReturnIniFile));
                FRunning = false;
              }
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure, including a missing file or a delegate error, is logged here and ends the
        // thread without rethrowing.
        TLogMessage.SendError(LogCategory.QAIT, "DoQAITRequest failed: " + ex.Message);
      }
      finally
      {
        TLogMessage.ExitMethod(LogCategory.QAIT, "DoQAITRequest");
      }
    }
    //---------------------------------------------------------------------
    public static void ParseQAITXml(int aFileNumber)
    {
      // Each request gets its own thread, so this returns immediately and several requests can run
      // at once.
      System.Threading.Thread lQaitThread = new System.Threading.Thread(DoQAITRequest);
      lQaitThread.Start((object)aFileNumber);
    }
    //*****************************************************************************************
    // IsRebarWindowExists
    //
    //    Get Handle and CallerData by ModuleID
    //
    //*****************************************************************************************
    public static bool IsRebarWindowExists(QAITReturnDataRequest aModuleData)
    {
      // Returns true only when a handle is stored and the module key is registered. If the handle
      // text can't be parsed, the window check is skipped and the result is still true.
      bool Result = false;
      // get Handle from QAIT INI file or Equivalent
      string rebarHandle = GetCallerData(CallerDataType.Handle, aModuleData);
      if (!rebarHandle.Equals(string.Empty))
      {
        // Only Queue requests are prefixed here; other sources supply IDs that are used as given.
        if (aModuleData.FromModule == TMessageLocation.Queue)
          FModuleKey = GetModuleID(aModuleData.FromModule, aModuleData.ModuleID);
        else
          FModuleKey = aModuleData.ModuleID;
        lock(FArrayLock)
        {
          // MatchModule sets FCallFrom as a side effect whenever a match is found.
          if (Array.Exists(FModuleIDs, MatchModule) == false)
          {
            TLogMessage.SendError(LogCategory.QAIT, "Module ID " + FModuleKey + " not found in local array.");
          }
          else
          {
            IntPtr lRebarWinHandle;
            if (TCommon.ParseHandle(rebarHandle, out lRebarWinHandle))
            {
              // GWL_HWNDPARENT
              uint lTemp = TWin32API.GetWindowLong(lRebarWinHandle, -6);
              // GetWindowLong with this index returns the owner window; zero means there is no
              // owner, which is also the result for an invalid handle.
              if (lTemp != 0)
                Result = true;
            }
            else
              Result = true;
          }
        }
      }
      else
        TLogMessage.SendError(LogCategory.QAIT, "Rebar handle is expected, but it is empty.");
      return Result;
    }
    //*****************************************************************************************
    // ReturnSQL
    //
    // Parameter: SQLText: SQL script or text to return
    //
    //*****************************************************************************************
    public static void ReturnSQL(QAITReturnDataRequest aSQLData)
    {
      // Both reads resolve the same module ID and INI file through GetCallerData.
      string rebarHandle = GetCallerData(CallerDataType.Handle, aSQLData);
      string callerData = GetCallerData(CallerDataType.CallerData, aSQLData);
      // QAIT return xml file
      FilePart QaitXmlFilename = new FilePart();
      QaitXmlFilename.FullPath = System.IO.Path.GetTempPath();
      QaitXmlFilename.FilePrefix = FILE_PREFIX;
      QaitXmlFilename.FileExtension = FILE_EXT;
      // Picks a number that no existing file uses; this number identifies the return file to the
      // receiver.
      string LatestXmlFile = GenerateUniqueFilename(ref QaitXmlFilename);
      try
      {
        TLogMessage.EnterMethod(LogCategory.QAIT, NN_RETURN_SQL);

        TLogMessage.SendLog(LogCategory.QAIT, "Writing return xml file.");
        // Write file for return sql text
        using (XmlWriter xWriter = XmlWriter.Create(LatestXmlFile))
        {
          // The root element holds Handle, FileNumber, SQLText and CallerData in that order;
          // SQLText and CallerData are written with the final flag set to true.
          xWriter.WriteStartElement(NN_RETURN_SQL);
          // Write node - <Handle> (Rebar Handle)
          // (Refer to Procedure: ppDoQAITRequest)
          TXMLOperator.WriteNode(xWriter, NN_HANDLE, rebarHandle, false);

          // Write node - FileNumber (int)
          TXMLOperator.WriteNode(xWriter, NN_FILE_NUMBER, QaitXmlFilename.FileNumber.ToString(), false);

          // Write node - <SQLText> (SQL Text Message to be returned)
          TXMLOperator.WriteNode(xWriter, NN_SQLTEXT, aSQLData.ReturnData as string, true);

          // Write node - <CallerData> (caller objects xml data)
          // (Refer to Procedure: ppDoQAITRequest)
          TXMLOperator.WriteNode(xWriter, NN_CALLERDATA, callerData, true);
          xWriter.WriteEndElement();
          xWriter.Flush();
          xWriter.Close();
        }
        TLogMessage.SendLog(LogCategory.QAIT, LatestXmlFile);
        TLogMessage.SendLog(LogCategory.QAIT, System.IO.File.ReadAllText(LatestXmlFile));
        // Only OnReturnSQL notifies a window; the other return types leave the file written with
        // no message sent.
        switch (aSQLData.RetType)
        {
          case QAITReturnType.OnReturnSQL:
            try
            {
              // -1 marks a value as unusable; the check below sends the message only when neither
              // value is still -1 or lower.
              IntPtr iRebarHandle = new IntPtr(-1);
              IntPtr iFileNumber = new IntPtr(-1);
              TLogMessage.EnterMethod(LogCategory.QAIT, "Send message to QPRB");
              try
              {
                TCommon.ParseHandle(rebarHandle, out iRebarHandle);
                TLogMessage.SendLog(LogCategory.QAIT, "iRebarHandle: " + iRebarHandle.ToString());
              }
              catch (Exception)
              {
                iRebarHandle = new IntPtr(-1);
              }

              try
              {
                iFileNumber = new IntPtr(QaitXmlFilename.FileNumber);
                TLogMessage.SendLog(LogCategory.QAIT, "iFileNumber: " + iFileNumber.ToString());
              }
              catch (Exception)
              {
                iFileNumber = new IntPtr(-1);
              }

              // File numbers run from 0 to 9998, so in practice only the handle can fail this
              // check.
              if (iRebarHandle.ToInt64() > -1 && iFileNumber.ToInt64() > -1)
              {
                // SendMessage waits until the receiving window has processed the message.
                TWin32API.SendMessage(iRebarHandle, WM_QSO_RETURNSQL, iFileNumber, IntPtr.Zero);
              }
              else
              {
                TLogMessage.SendLog(LogCategory.QAIT, String.Format("Invalid rebar handle({0}) / file number({1})", iRebarHandle, iFileNumber));
              }

              // Brings the top-level ancestor of the handle to the foreground, even when the
              // message was not sent.
              IntPtr ToadHandle = TWin32API.GetRootParent(iRebarHandle);
              TWin32API.SetForegroundWindow(ToadHandle);
            }
            catch (Exception ex)
            {
              // Errors during notification are logged and not rethrown; the return file stays in
              // the temp folder.
              TLogMessage.SendLog(LogCategory.QAIT, "Exception: " + ex.Message);
            }
            break;
          case QAITReturnType.OnRunScript:
            break;
          case QAITReturnType.OnAnalyzeObject:
            break;
        }
      }
      finally
      {
        TLogMessage.ExitMethod(LogCategory.QAIT, NN_RETURN_SQL);
      }

    } //End ReturnSQL
    //*****************************************************************************************
    // RemoveQAITiniEntries
    //
    // Description:  To closer the window and remove its entries from Qait.ini
    //
    // Parameter: aModuleID The target feature's unique ID (ModuleID)
    //*****************************************************************************************
    public static void RemoveQAITiniEntries(string aModuleID)
    {
      //qaytIniFile = ...Temp\<ModuleID>.ini
      string QAITiniFile = "";
      // A per-module INI file is deleted whole. Otherwise, passing a null key to
      // WritePrivateProfileString deletes this module's section from the shared INI.
      QAITiniFile = System.IO.Path.GetTempPath() + aModuleID + ".ini";
      if (!System.IO.File.Exists(QAITiniFile))
      {
        // In case it equals Temp\qsoqait.ini
        QAITiniFile = System.IO.Path.GetTempPath() + QAIT_DATA;
        TWin32API.WritePrivateProfileString(aModuleID, null, null, QAITiniFile);
      }
      else
        System.IO.File.Delete(QAITiniFile);
    }
    //*****************************************************************************************
    // NotifyTargetClosing
    //
    // Description:  To closer the main window of the launched origin.
    //
    // FModuleIDs (Array) is searched to find ModulID
    //*****************************************************************************************
    public static void NotifyTargetClosing()
    {
      string QAITiniFile = "";
      try
      {
        TLogMessage.EnterMethod(LogCategory.QAIT, "NotifyTargetClosing");
        // One buffer is reused for every module; each GetPrivateProfileString call overwrites its
        // contents.
        System.Text.StringBuilder returnedString = new System.Text.StringBuilder(260);
        // For every registered module, this resolves the INI file, reads the stored handle, asks
        // the owning window to close, and then removes the INI entries even when no handle was
        // found.
        foreach (TargetModuleID ModuleID in FModuleIDs)
        {
          TLogMessage.SendLog(LogCategory.QAIT, "ModuleID: " + ModuleID.ModuleID);
          
          //qaytIniFile = ...Temp\<ModuleID>.ini
          QAITiniFile = System.IO.Path.GetTempPath() + ModuleID.ModuleID + ".ini";
          if (!System.IO.File.Exists(QAITiniFile))
          {
            // In case it equals Temp\qsoqait.ini
            QAITiniFile = System.IO.Path.GetTempPath() + QAIT_DATA;
          }

          TWin32API.GetPrivateProfileString(ModuleID.ModuleID, CallerDataType.Handle.ToString(), "", returnedString, 260, QAITiniFile);

          TLogMessage.SendLog(LogCategory.QAIT, "Handle: " + returnedString);
          if (returnedString.Length > 0)
          {
            IntPtr TargetWinHandle = new IntPtr(-1);
            IntPtr iCallerInfoWin = new IntPtr();
            // The window to close is the parent of the stored handle; if parsing fails, the target
            // stays -1.
            if (TCommon.ParseHandle(returnedString.ToString(), out iCallerInfoWin))
            {
              TargetWinHandle = TWin32API.GetParent(iCallerInfoWin);
            }
            // Q-Ctrl
            if (ModuleID.CallFrom == TCommon.ProductModule.QuestCentral)
            {
              TargetWinHandle = TWin32API.GetParent(TargetWinHandle);
              TargetWinHandle = TWin32API.GetParent(TargetWinHandle);
            }
            TLogMessage.SendLog(LogCategory.QAIT, "ParentHandle: " + TargetWinHandle.ToString());
            // Skips the post when the parent lookup gave zero or the -1 default is still set.
            if (TargetWinHandle.ToInt64() > 0)
            {
              // PostMessage queues WM_CLOSE and returns without waiting for the window to close.
              TWin32API.PostMessage(TargetWinHandle, TWin32API.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
            }
          }
          // Entries are removed even when the window could not be found.
          RemoveQAITiniEntries(ModuleID.ModuleID);
        }
      }
      finally
      {
        TLogMessage.ExitMethod(LogCategory.QAIT, "NotifyTargetClosing");
      }
    }
    //*****************************************************************************************
    // GetModuleIDByTabHandle
    //
    // Description: Look up the ModuleID from the local array.
    //*****************************************************************************************
    public static string GetModuleIDByTabHandle(string aTabHandle)
    {
      string Result = "";
      // Returns "" when no entry has the tab handle. On a match it drops the first three
      // characters, expecting a prefix such as "oq_", so "oq_12" gives "12".
      foreach (TargetModuleID module in FModuleIDs)
      {
        if (module.TabHandle.Equals(aTabHandle))
        {
          Result = module.ModuleID.Substring(3); // Remove 'oq_' prefix
          break;
        }
      }
      return Result;
    }
    //*****************************************************************************************
    // UpdateLabModuleIDMapping
    //
    //  To update module ID mapping to tab handle. In QPRB, it always sends rebar handle of the current clicked tab
    // in the method ppDoReplyToRequest. Therefore, we need to map ModuleID to tab handle. Further, we also need to
    //  find out tab-handle and update ModuleID to the existing array (FModuleIDs) to locate the new updating rebar
    //  handle in Qait.ini.
    //*****************************************************************************************
    public static void UpdateLabModuleIDMapping(string aModuleID, string aTabHandle)
    {
      lock (FArrayLock)
      {
        // Maps the tab handle onto the first entry with this ID, so TabHandleToModuleID can later
        // find that ID from the tab; an unknown ID changes nothing.
        for (int i = 0; i < FModuleIndex; i++)
        {
          if (FModuleIDs[i].ModuleID.Equals(aModuleID))
          {
            FModuleIDs[i].TabHandle = aTabHandle;
            break;
          }
        }
      }
    }
    #endregion - Public Methods -
  }
  //**************************************************************************
  public struct TXmlMessage
  {
    /// <summary>
    /// Pairs a message type with its XML text so both travel as one value.
    /// </summary>
    public TMsgType MsgType;
    public string Xml;

    public TXmlMessage(TMsgType aMsgType, string aXml)
    {
      this.MsgType = aMsgType;
      this.Xml = aXml;
    }
  }
}
