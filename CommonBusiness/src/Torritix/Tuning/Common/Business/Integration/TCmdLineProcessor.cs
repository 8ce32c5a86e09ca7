/*
 * Passes data between this process and a caller window through temp files and Win32 window
 * messages. ParseQAITXml hands a file number to DoQAITRequest on a new thread, which reads that
 * XML file, gets a module ID from the DecodeCmdLineXML delegate, deletes the file and stores its
 * Handle and CallerData values in an ini section named after the module ID. IsRebarWindowExists
 * and ReturnSQL later read those values back through GetCallerData, and ReturnSQL writes a reply
 * XML under a fresh random number that it sends to the stored window handle. A static array
 * guarded by FArrayLock records each module ID with its origin and tab handle. DecodeCmdLineXML
 * must be assigned, once, before any request is processed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using System.Xml;
using Torritix.Tuning.Common.Business;
using Torritix.Tuning.Common.Foundation;
using Torritix.Tuning.Common.Business.DebugLog;

namespace Torritix.Tuning.Common.Business.Integration
{
    public static class TCmdLineProcessor
    {
        #region Memebers

        /// <summary>
        /// Element names in the request and reply XML; the ini keys reuse the same words.
        /// </summary>
        private const string NN_COMMAND = "Command";
        private const string NN_HANDLE = "Handle";
        private const string NN_CALLERDATA = "CallerData";
        private const string NN_CALLERDATALENGTH = "CallerDataLength";
        private const string NN_SQLTEXT = "SQLText";
        private const string NN_CIA_XML = "CIAXml";
        private const string NN_RETURN_SQL = "ReturnSQL";
        private const string NN_FILE_NUMBER = "FileNumber";
        /// <summary>
        /// Request and reply files are named temp path + prefix + number + extension, e.g. number
        /// 42 gives "&lt;temp&gt;QSO742.xml".
        /// </summary>
        private const string FILE_PREFIX = "QSO7";
        private const string FILE_EXT = ".xml";
        /// <summary>
        /// Shared ini used whenever no per-module "&lt;moduleID&gt;.ini" exists in the temp folder.
        /// </summary>
        private const string QAIT_DATA = "qsoqait.ini";
        /// <summary>
        /// Sent by ReturnSQL to the stored handle, with the reply file number as wParam.
        /// </summary>
        private const int WM_QSO_RETURNSQL = 1027;
        /// <summary>
        /// Buffer capacity for handle reads from the ini; a longer value comes back truncated.
        /// </summary>
        private const int MAX_PATH = 260;
        /// <summary>
        /// Index passed to GetWindowLong in IsRebarWindowExists; a nonzero result there counts as a
        /// live window.
        /// </summary>
        private const int GWL_HINSTANCE = -6;
        /// <summary>
        /// Posted by NotifyTargetClosing to the parent window of each stored handle.
        /// </summary>
        private const uint WM_CLOSE = 0x0010;

        /// <summary>
        /// Busy flag for ini writes in DoQAITRequest: other request threads poll it every 50 ms
        /// before taking FQAITLock, and it is cleared in a finally block.
        /// </summary>
        private static bool FRunning = false;
        private static object FQAITLock = new object();
        private static object FArrayLock = new object();
        /// <summary>
        /// Number of used entries in FModuleIDs; the array is resized to exactly this length on
        /// each add, so it is also the next free slot.
        /// </summary>
        private static int FModuleIndex = 0;
        /// <summary>
        /// Counter appended to generated module IDs when a caller supplies none; it only grows.
        /// </summary>
        private static int FEmptyModuleIndex = 0;
        private static TargetModuleID[] FModuleIDs = new TargetModuleID[0];
        /// <summary>
        /// Receives the CallFrom of the entry that MatchModule last matched.
        /// </summary>
        private static TBaseCommon.ProductModule FCallFrom = TBaseCommon.ProductModule.None;
        /// <summary>
        /// Key MatchModule compares against, because Array.Exists passes the predicate only the
        /// element; IsRebarWindowExists sets it just before the search.
        /// </summary>
        private static string FModuleKey = "";
        /// <summary>
        /// Guards LaunchOriginUsage; take it before reading or changing the dictionary from outside
        /// AddLaunchOriginToList.
        /// </summary>
        public static object SynLock = new object();
        /// <summary>
        /// Count of AddLaunchOriginToList calls per origin.
        /// </summary>
        public static Dictionary<TBaseCommon.ProductModule, int> LaunchOriginUsage = new Dictionary<TBaseCommon.ProductModule, int>();

        /// <summary>
        /// Each prefix is three characters, which GetModuleIDByTabHandle relies on when it strips
        /// Substring(3).
        /// </summary>
        public const string LABOPT_PREFIX = "oq_";
        public const string SCANNER_PREFIX = "sc_";
        public const string INSPECTOR_PREFIX = "in_";
        public const string IDX_PREFIX = "ix_";
        public const string PVT_PREFIX = "pv_";
        public const string OUTLINE_PREFIX = "ol_";

        /// <summary>
        /// Set only through DecodeCmdLineXML, which allows a single assignment.
        /// </summary>
        private static ProcessQAITRequestDelegate FDecodeCmdLineXML = null;

        #endregion

        #region Structure

        /// <summary>
        /// Receives the full path of a request XML file and returns the module ID, which then names
        /// both the ini file and its section.
        /// </summary>
        public delegate string ProcessQAITRequestDelegate(string aXMLFilename);

        // holdes a mapping of module ID to tab handle
        private struct TargetModuleID
        {
            /// <summary>
            /// Origin recorded by UpdateModuleIDArray and copied to FCallFrom on a MatchModule hit.
            /// </summary>
            public TBaseCommon.ProductModule CallFrom;
            public string ModuleID;
            /// <summary>
            /// Empty until UpdateLabModuleIDMapping assigns it, so tab-handle lookups cannot find
            /// an entry before then.
            /// </summary>
            public string TabHandle;
        }
        /// <summary>
        /// The member names, via ToString(), are the ini key names "Handle" and "CallerData".
        /// </summary>
        private enum CallerDataType
        {
            Handle,
            CallerData
        }

        /// <summary>
        /// Predicate for Array.Exists; besides reporting a match, it copies the matched entry's
        /// origin into FCallFrom as a side effect.
        /// </summary>
        private static bool MatchModule(TargetModuleID aModuleKey)
        {
            if (aModuleKey.ModuleID == FModuleKey)
            {
                FCallFrom = aModuleKey.CallFrom;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Linear search under FArrayLock; returns the module ID of the first entry with that tab
        /// handle, or "" when none matches.
        /// </summary>
        private static string TabHandleToModuleID(string aTabHandle)
        {
            string lResult = "";
            lock (FArrayLock)
            {
                foreach (TargetModuleID lSearchor in FModuleIDs)
                {
                    if (lSearchor.TabHandle.Equals(aTabHandle))
                    {
                        lResult = lSearchor.ModuleID;
                        break;
                    }
                }
            }
            return lResult;
        }

        /// <summary>
        /// Assemble iniFile path by ModuleID and call TWin32API to get private profile data.
        /// </summary>
        /// <param name="DataType">Callid Data type</param>
        /// <param name="aData">request data</param>
        /// <returns>Return Call back Data</returns>
        private static string GetCallerData(CallerDataType DataType, QAITReturnDataRequest aData)
        {
            string lQAITiniFiles, lModuleID;

            // The module ID is resolved in a fixed order: a non-empty tab handle is looked up in
            // the array; SingleSQLab requests use their ID as given; all others go through
            // GetModuleID, e.g. Scanner with "12" gives "sc_12".
            if (aData.TabHandle != null && !aData.TabHandle.Equals(string.Empty))
            {
                TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("TabHandle look up: {0}", aData.TabHandle));
                // An unknown tab handle yields "", so the lookup uses a section named "" and, most
                // likely, the shared fallback ini.
                lModuleID = TabHandleToModuleID(aData.TabHandle);
            }

            else if (aData.FromModule == TMessageLocation.SingleSQLab)
            {
                lModuleID = aData.ModuleID;
            }

            else
                lModuleID = GetModuleID(aData.FromModule, aData.ModuleID);

            // A per-module ini is preferred; when it is missing, the next lines switch to the
            // shared qsoqait.ini, where each module keeps its own section.
            lQAITiniFiles = Path.GetTempPath() + lModuleID + ".ini";

            // When single Tune open from Central
            // there is only one ini file
            if (!File.Exists(lQAITiniFiles))
                lQAITiniFiles = System.IO.Path.GetTempPath() + TCmdLineProcessor.QAIT_DATA;

            TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("Get {0} from {1}", DataType.ToString(), lQAITiniFiles));

            switch (DataType)
            {
                case CallerDataType.Handle:
                    // The result is "" when the key or section is absent, which
                    // IsRebarWindowExists treats as "no window".
                    StringBuilder lReturnKey = new System.Text.StringBuilder(MAX_PATH);
                    TWin32API.GetPrivateProfileString(lModuleID, DataType.ToString(), "", lReturnKey, MAX_PATH, lQAITiniFiles);
                    return lReturnKey.ToString();
                case CallerDataType.CallerData:
                    return ReadCallerDataFromINI(lModuleID, lQAITiniFiles);
                default:
                    break;
            }
            // Reached only for enum values other than Handle and CallerData.
            return "";
        }

        /// <summary>
        /// Reads the stored length first so the buffer can be sized for caller data longer than
        /// MAX_PATH. It returns "" when the length key is missing or not an integer. It then
        /// reverses the percent-encoding applied by WriteCallerDataToINI.
        /// </summary>
        private static string ReadCallerDataFromINI(string ModuleID, string QAITiniFile)
        {
            System.Text.StringBuilder lTempKey = new System.Text.StringBuilder(MAX_PATH);
            int lLength;
            TWin32API.GetPrivateProfileString(ModuleID, NN_CALLERDATALENGTH, "", lTempKey, MAX_PATH, QAITiniFile);
            if (int.TryParse(lTempKey.ToString(), out lLength))
            {
                System.Text.StringBuilder lReturnKey = new System.Text.StringBuilder(lLength);
                TWin32API.GetPrivateProfileString(ModuleID, CallerDataType.CallerData.ToString(), "", lReturnKey, (uint)lLength, QAITiniFile);
                return Uri.UnescapeDataString(lReturnKey.ToString());
            }
            else return "";
        }

        private static void WriteCallerDataToINI(string CallerData, string ModuleID, string QAITiniFile)
        {
            // Percent-encoding turns characters such as spaces and line breaks into plain text
            // that fits on a single ini value line.
            CallerData = Uri.EscapeUriString(CallerData);
            // The +1 leaves room for the terminating null that GetPrivateProfileString writes into
            // the buffer, e.g. "a b" is stored as "a%20b" with length 6.
            TWin32API.WritePrivateProfileString(ModuleID, NN_CALLERDATALENGTH, (CallerData.Length + 1).ToString(), QAITiniFile);
            TWin32API.WritePrivateProfileString(ModuleID, NN_CALLERDATA, CallerData, QAITiniFile);
        }

        /// <summary>
        /// Draws numbers from 0 to 9998 (Next excludes its upper bound) until no file with that
        /// name exists. The chosen number goes back through the ref parameter, so the caller can
        /// pass it on. A name found free can still be taken before the caller creates the file.
        /// </summary>
        private static string GenerateUniqueFilename(ref FilePart FileName)
        {
            Random lRandSeedObject = new Random(); 
            string lFileName = "";
            do
            {
                FileName.FileNumber = lRandSeedObject.Next(0, 9999);
                lFileName = FileName.FullPath + FileName.FilePrefix + FileName.FileNumber.ToString() +
                    FileName.FileExtension;
            } while (File.Exists(lFileName));
            return lFileName;
        }
        #endregion

        #region Public 

        /// <summary>
        /// The getter returns null until assigned; a second assignment throws
        /// InvalidOperationException, so the decoder cannot be replaced.
        /// </summary>
        public static ProcessQAITRequestDelegate DecodeCmdLineXML
        {
            get { return FDecodeCmdLineXML; }
            set
            {
                if (FDecodeCmdLineXML == null)
                {
                    FDecodeCmdLineXML = value;
                }
                else
                {
                    throw new InvalidOperationException(rcCommonBusiness.TheStaticDecodeCmdLineXMLProperyHaveBeenInit);
                }
            }
        }

        /// <summary>
        /// AddLaunchOriginToList 
        /// </summary>
        /// <param name="aCallFrom"></param>
        public static void AddLaunchOriginToList(TBaseCommon.ProductModule aCallFrom)
        {
            int i;
            // A first call for an origin adds it with count 1; later calls increment that count.
            lock (SynLock)
            {
                if (LaunchOriginUsage.TryGetValue(aCallFrom, out i))
                {
                    LaunchOriginUsage[aCallFrom] = i + 1;
                }
                else
                {
                    LaunchOriginUsage.Add(aCallFrom, 1);
                }
            }
        }

        /// <summary>
        /// GetModuleID Method
        /// </summary>
        /// <param name="aFromModule">Module Type</param>
        /// <param name="aModuleID">QAIT Request Module ID Data</param>
        /// <returns> Prefixed ITM Module ID </returns>
        public static string GetModuleID(TMessageLocation aFromModule, string aModuleID)
        {
            // Locations without a case return "", so the caller's ini path becomes "<temp>.ini"
            // and the shared-file fallback applies. Example: SQLab with "7" gives "oq_7".
            string result = "";
            switch (aFromModule)
            {
                case TMessageLocation.BatchOptimizer:
                case TMessageLocation.SQLab:
                case TMessageLocation.Queue:
                case TMessageLocation.SingleSQLab:
                case TMessageLocation.SQLsvr_TuningLab:
                case TMessageLocation.DB2_TuningLab:
                    result = TCmdLineProcessor.LABOPT_PREFIX + aModuleID;
                    break;

                case TMessageLocation.Scanner:
                case TMessageLocation.SQLsvr_Scanner:
                    result = TCmdLineProcessor.SCANNER_PREFIX + aModuleID;
                    break;

                case TMessageLocation.Inspector:
                    result = TCmdLineProcessor.INSPECTOR_PREFIX + aModuleID;
                    break;

                case TMessageLocation.Analyzer:
                    result = TCmdLineProcessor.PVT_PREFIX + aModuleID;
                    break;

                case TMessageLocation.Outlines:
                case TMessageLocation.SQLsvr_ManagePlanGuides:
                    result = TCmdLineProcessor.OUTLINE_PREFIX + aModuleID;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Appends a new entry and returns the ID actually stored, which callers must use from then
        /// on. A bare "oq_" or empty ID is replaced by aFeature plus a counter, e.g. feature "oq_"
        /// with counter 0 gives "oq_0". Duplicate IDs are appended as well, and lookups return the
        /// first.
        /// </summary>
        public static string UpdateModuleIDArray(string aFeature, TBaseCommon.ProductModule aCallFrom, string aModuleID)
        {
            lock (FArrayLock)
            {
                // replace 'oq_ with 'oq_N'
                if (aModuleID == LABOPT_PREFIX || aModuleID.Equals(string.Empty))
                    aModuleID = aFeature + (FEmptyModuleIndex++).ToString();

                // Array.Resize allocates a one-longer array and copies the old entries, so each
                // add costs a copy of the whole array.
                Array.Resize(ref FModuleIDs, FModuleIndex + 1);
                FModuleIDs[FModuleIndex].CallFrom = aCallFrom;
                FModuleIDs[FModuleIndex].TabHandle = "";
                // The post-increment runs after the slot is filled, so FModuleIndex always equals
                // the number of complete entries.
                FModuleIDs[FModuleIndex++].ModuleID = aModuleID;
            }
            return aModuleID;
        }

        /// <summary>
        /// Renames only the first entry with the old ID and returns the new ID whether or not any
        /// entry matched.
        /// </summary>
        public static string UpdateModuleIDArrayByModuleID(string OldModuleID, string newModuleID)
        {
            int i;
            lock (FArrayLock)
            {
                for (i = 0; i < FModuleIndex; i++)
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

        /// <summary>
        /// The object parameter fits ParameterizedThreadStart; it must hold a boxed int, otherwise
        /// the cast throws and the outer catch only logs. Every failure in this method, including a
        /// missing file, ends the request with just a log entry.
        /// </summary>
        public static void DoQAITRequest(object aFileNumber)
        {
            string lDataFileName = "";

            string lModuleID, lCallerData, lHandle, lColonIndex, lQAITiniFile;
            lQAITiniFile = lCallerData = lHandle = lColonIndex = lModuleID = lDataFileName = String.Empty;
            XmlReader lXml_reader = null;

            try
            {
                // The request file is read three times: once here for logging, once by the decoder
                // delegate and once by the XmlReader below.
                TBaseLogMessage.EnterMethod(LogCategory.QAIT, "DoQAITRequest");

                // Get Fielname...
                lDataFileName = Path.GetTempPath() + FILE_PREFIX + ((int)aFileNumber).ToString() + FILE_EXT;

                // LOGGING
                TBaseLogMessage.SendLog(LogCategory.QAIT, lDataFileName);
                // ReadAllText throws if the request file is missing, so nothing below runs.
                TBaseLogMessage.SendLog(LogCategory.QAIT, File.ReadAllText(lDataFileName));
                TBaseLogMessage.SendLog(LogCategory.QAIT, "Reading ...");

                // A null delegate makes this call throw NullReferenceException, which ends up in
                // the outer catch.
                lModuleID = DecodeCmdLineXML(lDataFileName);

                #region XmlReader block

                // Used to decode the file routine to determine the file to passed into main routine is the on
                // specified in the inputted directory...
                using (lXml_reader = XmlReader.Create(lDataFileName))
                {
                    // Without a Command node the file is neither deleted nor copied into the ini.
                    if (TBaseXMLOperator.gotoNode(lXml_reader, NN_COMMAND))
                    {
                        try
                        {
                            // Reads through the rest of the document; if Handle or CallerData
                            // appears more than once, the last value wins.
                            while (lXml_reader.Read())
                            {
                                if (lXml_reader.NodeType == XmlNodeType.Element && lXml_reader.Name == NN_HANDLE)
                                {
                                    lHandle = TBaseXMLOperator.readNodeValue(lXml_reader);
                                    continue;
                                }

                                if (lXml_reader.NodeType == XmlNodeType.Element && lXml_reader.Name == NN_CALLERDATA)
                                {
                                    lCallerData = TBaseXMLOperator.readNodeValue(lXml_reader);
                                    continue;
                                }
                            }
                        }
                        finally
                        {
                            // The reader is closed before the delete because it still holds the
                            // file open; this finally also deletes the file when parsing throws.
                            lXml_reader.Close();
                            File.Delete(lDataFileName);

                            // LOGGING
                            TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("RebarHandle {0}", lHandle));
                        }
                        #endregion
                        // Same naming rule as GetCallerData, but the write always targets the
                        // per-module file, never the shared qsoqait.ini.
                        lQAITiniFile = Path.GetTempPath() + lModuleID + ".ini";

                        // LOGGING
                        TBaseLogMessage.SendLog(LogCategory.QAIT, lQAITiniFile);

                        // The flag is checked outside the lock, so two threads can leave this loop
                        // together; the lock below then makes them write one at a time.
                        while (FRunning)
                        {
                            Thread.Sleep(50);
                            continue;
                        }
                        lock (FQAITLock)
                        {
                            // The Handle and CallerData writes happen between setting and clearing
                            // the flag, so readers waiting on it do not see a half-written
                            // section.
                            FRunning = true;
                            try
                            {
                                // Write to PrivateProfile, always to key Handle
                                TWin32API.WritePrivateProfileString(lModuleID, CallerDataType.Handle.ToString(), lHandle, lQAITiniFile);

                                // Write CallerData
                                WriteCallerDataToINI(lCallerData, lModuleID, lQAITiniFile);

                            }
                            finally
                            {
                                // Logs the whole ini after the write, including when the write
                                // failed.
                                TBaseLogMessage.SendLog(LogCategory.QAIT, File.ReadAllText(lQAITiniFile));
                                // Cleared in finally so waiting threads are released even if a
                                // write throws.
                                FRunning = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed here because an unhandled exception on this
                // worker thread would terminate the process.
                TBaseLogMessage.SendError(LogCategory.QAIT, string.Format("Exception: {0}", ex.Message));
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.QAIT, "DoQAITRequest");
            }
        }

        /// <summary>
        /// Executes the XML file firing the LAB will handle.
        /// </summary>
        public static void ParseQAITXml(int aFileNumber)
        {
            // Returns at once; the request is processed on a separate foreground thread.
            Thread lQAITRequestThread =
                new Thread(DoQAITRequest);
            // Copies the caller's UI culture so culture-dependent resources and messages on the
            // worker thread match the calling thread.
            lQAITRequestThread.CurrentUICulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
            lQAITRequestThread.Start(aFileNumber);
        }

        /// <summary>
        /// True only when a handle is stored for the request, its module ID is registered in the
        /// array, and the handle either fails to parse or GetWindowLong returns nonzero for it. An
        /// empty handle is logged as an error and gives false.
        /// </summary>
        public static bool IsRebarWindowExists(QAITReturnDataRequest aModuleData)
        {
            bool aRebarAlive = false;

            string lRebarHandle = GetCallerData(CallerDataType.Handle, aModuleData);
            if (!lRebarHandle.Equals(string.Empty))
            {
                if (aModuleData.FromModule == TMessageLocation.Queue)
                {
                    // Queue requests carry the unprefixed ID, so the prefix is added here; for
                    // every other location the caller must already pass the full registered ID.
                    FModuleKey = GetModuleID(aModuleData.FromModule, aModuleData.ModuleID);
                }
                else
                {
                    FModuleKey = aModuleData.ModuleID;
                }
                
                lock (FArrayLock)
                {
                    // Array.Exists calls MatchModule, which also sets FCallFrom to the found
                    // entry's origin.
                    if (!Array.Exists(FModuleIDs, MatchModule))
                    {
                        TBaseLogMessage.SendError(LogCategory.QAIT, string.Format("Module ID {0} not found in local array.", FModuleKey));
                    }
                    else
                        // checking if parent window exists
                        if (!TBaseCommon.ParseHandle(lRebarHandle, out IntPtr lRebarHandlePointer)
                            || TWin32API.GetWindowLong(lRebarHandlePointer, GWL_HINSTANCE) != 0)
                            aRebarAlive = true;
                }
            }
            else
            {
                TBaseLogMessage.SendError(LogCategory.QAIT, "Rebar handle is expected, but it is empty.");
            }
            return aRebarAlive;
        }

        /// <summary>
        /// Reads the stored handle and caller data before the try block, so failures there
        /// propagate without the enter/exit log pair. The try block has no catch, so errors while
        /// writing the reply file also reach the caller.
        /// </summary>
        public static void ReturnSQL(QAITReturnDataRequest aSQLData)
        {
            string lModuleIDKey = GetCallerData(CallerDataType.Handle, aSQLData);
            string lRebarHandleValueString = GetCallerData(CallerDataType.CallerData, aSQLData);

            string ClearPath = Path.GetTempPath();

            FilePart lFileNameData;
            lFileNameData = new FilePart();
            lFileNameData.FullPath = ClearPath;
            lFileNameData.FilePrefix = FILE_PREFIX;
            lFileNameData.FileExtension = FILE_EXT;

            // The random number chosen here becomes both part of the reply file name and the
            // wParam of the message.
            string lFileName = GenerateUniqueFilename(ref lFileNameData);

            try
            {
                TBaseLogMessage.EnterMethod(LogCategory.QAIT, NN_RETURN_SQL);

                // LOGGING
                TBaseLogMessage.SendLog(LogCategory.QAIT, "Writing return xml file.");

                // Generate Return file.
                using (XmlWriter lXML_writer = XmlWriter.Create(lFileName))
                {
                    // Reply layout: a ReturnSQL root holding Handle, FileNumber, SQLText and
                    // CallerData, in that order.
                    lXML_writer.WriteStartElement(NN_RETURN_SQL);

                    TBaseXMLOperator.WriteNode(lXML_writer, NN_HANDLE, lModuleIDKey, false);
                    TBaseXMLOperator.WriteNode(lXML_writer, NN_FILE_NUMBER, lFileNameData.FileNumber.ToString(), false);
                    // A ReturnData that is not a string is passed on as null.
                    TBaseXMLOperator.WriteNode(lXML_writer, NN_SQLTEXT, aSQLData.ReturnData as String, true);
                    TBaseXMLOperator.WriteNode(lXML_writer, NN_CALLERDATA, lRebarHandleValueString, true);

                    lXML_writer.WriteEndElement();
                    lXML_writer.Flush();
                    lXML_writer.Close();
                }
                TBaseLogMessage.SendLog(LogCategory.QAIT, lFileName);
                TBaseLogMessage.SendLog(LogCategory.QAIT, File.ReadAllText(lFileName));

                // Only OnReturnSQL notifies the caller; every other type leaves the reply file in
                // the temp folder without sending anything.
                switch (aSQLData.RetType)
                {
                    #region Return SQL
                    case QAITReturnType.OnReturnSQL:
                        {
                            // sending WMQsoReturnSQL
                            try
                            {
                                // -1 marks "not obtained"; the check below sends only when both
                                // values are non-negative.
                                IntPtr lhRebarWnd = new IntPtr(-1);
                                IntPtr lhFile = new IntPtr(-1);
                                TBaseLogMessage.EnterMethod(LogCategory.QAIT, "Send message to QPRB");
                                
                                try
                                {
                                    // ParseHandle's bool result is not checked; only an exception
                                    // resets the handle to -1.
                                    TBaseCommon.ParseHandle(lModuleIDKey, out lhRebarWnd);
                                    TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("iRebarHandle: {0}", lhRebarWnd.ToString()));
                                }
                                catch (Exception)
                                {
                                    lhRebarWnd = new IntPtr(-1);
                                }

                                try
                                {
                                    // The file number lies between 0 and 9998, so this conversion
                                    // always passes the check below.
                                    lhFile = new IntPtr(lFileNameData.FileNumber);
                                    TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("iFileNumber: {0}", lhFile.ToString()));
                                }
                                catch (Exception)
                                {
                                    lhFile = new IntPtr(-1);
                                }

                                // SendMessage does not return until the target window has
                                // processed the message.
                                if (lhRebarWnd.ToInt64() > -1 && lhFile.ToInt64() > -1)
                                    TWin32API.SendMessage(lhRebarWnd, WM_QSO_RETURNSQL, lhFile, IntPtr.Zero);
                                else
                                {
                                    TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format(
                                        "Invalid rebar handle({0}) / file number({1})", lhRebarWnd, lhFile));
                                }

                                // Set focus to SingleSQLab tab
                                
                                IntPtr hRootWindow = TWin32API.GetRootParent(lhRebarWnd);
                                // Runs even when no message was sent.
                                TWin32API.SetForegroundWindow(hRootWindow);
                            }
                            catch (Exception ex)
                            {
                                // LOGGING
                                TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("Exception: {0}", ex.Message));
                            }
                            break;
                        }
                    case QAITReturnType.OnRunScript:
                    case QAITReturnType.OnAnalyzeObject:
                        break;
                    #endregion
                    default:
                        {
                            break;
                        }
                }
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.QAIT, NN_RETURN_SQL);
            }
        }

        /// <summary>
        /// Removes stored data for a module ID: a per-module ini is deleted outright, otherwise
        /// only that module's section is removed from the shared file.
        /// </summary>
        public static void RemoveQAITiniEntries(string aModuleID)
        {
            string lQAITiniFiles = "";

            lQAITiniFiles = System.IO.Path.GetTempPath() + aModuleID + ".ini";

            if (!File.Exists(lQAITiniFiles))
            {
                lQAITiniFiles = System.IO.Path.GetTempPath() + TCmdLineProcessor.QAIT_DATA;
            
                // When omit value, and section name, whole data under the section will be removed.
                TWin32API.WritePrivateProfileString(aModuleID, null, null, lQAITiniFiles);
            }
            // when ini file exist, it will be deleted because of expired
            else
                File.Delete(lQAITiniFiles);

        }

        /// <summary>
        /// For every registered entry: read the stored handle, walk up to the parent window, post
        /// WM_CLOSE to it, then remove the module's ini data. Entries stay in the array afterwards.
        /// </summary>
        public static void NotifyTargetClosing()
        {
            string lQAITiniFiles = "";
            try
            {
                TBaseLogMessage.EnterMethod(LogCategory.QAIT, "NotifyTargetClosing");
                // One buffer serves all iterations; GetPrivateProfileString overwrites it on each
                // read.
                System.Text.StringBuilder lTempKey = new System.Text.StringBuilder(MAX_PATH);
                IntPtr lParentHandle;
                foreach (TargetModuleID lSearchor in FModuleIDs)
                {
                    TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("ModuleID: {0}", lSearchor.ModuleID));

                    lQAITiniFiles = System.IO.Path.GetTempPath() + lSearchor.ModuleID + ".ini";

                    // When single Tune open from Central
                    // there is only one ini file
                    if (!File.Exists(lQAITiniFiles))
                        lQAITiniFiles = System.IO.Path.GetTempPath() + TCmdLineProcessor.QAIT_DATA;

                    TWin32API.GetPrivateProfileString(lSearchor.ModuleID,
                        TCmdLineProcessor.CallerDataType.Handle.ToString(), "", lTempKey, MAX_PATH, lQAITiniFiles);
                    TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("Handle: {0}", lTempKey));
                    // An empty handle skips the close, but the ini data below is still removed.
                    if (lTempKey.Length > 0)
                    {
                        lParentHandle = new IntPtr(-1);
                        // If the handle does not parse, the parent stays -1 and the check below
                        // skips the close.
                        if (TBaseCommon.ParseHandle(lTempKey.ToString(), out IntPtr lChildHandle))
                            lParentHandle = TWin32API.GetParent(lChildHandle);
                        
                        // For this origin the window to close sits two levels above the handle's
                        // parent.
                        if (lSearchor.CallFrom == TBaseCommon.ProductModule.QuestCentral)
                        {
                            lParentHandle = TWin32API.GetParent(lParentHandle);
                            lParentHandle = TWin32API.GetParent(lParentHandle);
                        }
                        TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("ParentHandle: {0}", lParentHandle.ToString()));
                        // PostMessage queues WM_CLOSE and returns without waiting for the window
                        // to close.
                        if (lParentHandle.ToInt64() > 0)
                            TWin32API.PostMessage(lParentHandle, WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                    }
                    RemoveQAITiniEntries(lSearchor.ModuleID);
                }
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.QAIT, "NotifyTargetClosing");
            }
        }

        /// <summary>
        /// Returns the ID of the first entry with that tab handle, minus its three-character prefix
        /// (e.g. "oq_12" gives "12"), or "" when none matches. An ID shorter than three characters
        /// makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static string GetModuleIDByTabHandle(string aTabHandle)
        {
            string lResult = "";
            foreach (TargetModuleID lSearchor in FModuleIDs)
            {
                if (lSearchor.TabHandle.Equals(aTabHandle))
                {
                    lResult = lSearchor.ModuleID.Substring(3);
                    break;
                }
            }
            return lResult;
        }

        /// <summary>
        /// Links a tab handle to the first entry with this ID, which makes it findable by
        /// TabHandleToModuleID and GetModuleIDByTabHandle. It does nothing when the ID is not
        /// registered.
        /// </summary>
        public static void UpdateLabModuleIDMapping(string aModuleID, string aTabHandle)
        {
            int i;
            lock(FArrayLock)
            {
                for (i=0; i<FModuleIndex; i++)
                {
                    if (FModuleIDs[i].ModuleID.Equals(aModuleID))
                    {
                        FModuleIDs[i].TabHandle = aTabHandle;
                        break;
                    }
                }
            }
        }

        #endregion
    }
}
