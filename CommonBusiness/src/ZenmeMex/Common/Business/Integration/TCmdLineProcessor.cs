/*
 * Passes requests and replies between this process and an external caller through XML files and
 * INI files in the temp folder, plus window messages. ParseQAITXml starts a thread that runs
 * DoQAITRequest. That method has the DecodeCmdLineXML delegate turn a QSO7 command file into a
 * module ID, takes the caller's window handle and caller data from the file, deletes it, and
 * stores both in that module's INI section. ReturnSQL reads them back through GetCallerData,
 * writes a QSO7 reply file and posts its number to the caller's window. The static FModuleIDs
 * array, guarded by FArrayLock, records each launched module. NotifyTargetClosing walks that array
 * to close caller windows and remove their INI entries.
 */
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Foundation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;

namespace ZenmeMex.Common.Business.Integration
{
    public static class TCmdLineProcessor
    {
        private const string NN_COMMAND = "Command";
        private const string NN_HANDLE = "Handle";
        private const string NN_CALLERDATA = "CallerData";
        private const string NN_CALLERDATALENGTH = "CallerDataLength";
        private const string NN_SQLTEXT = "SQLText";
        private const string NN_CIA_XML = "CIAXml";
        private const string NN_RETURN_SQL = "ReturnSQL";
        private const string NN_FILE_NUMBER = "FileNumber";
        private const string FILE_PREFIX = "QSO7";
        private const string FILE_EXT = ".xml";
        private const string QAIT_DATA = "qsoqait.ini";
        /// <summary>
        /// Message sent to the caller's window by ReturnSQL; wParam carries the number of the reply
        /// file.
        /// </summary>
        private const int WM_QSO_RETURNSQL = 0x400 + 3; // WM_USER + 3
        /// <summary>
        /// GetModuleID puts these prefixes in front of raw IDs to build INI section names.
        /// GetModuleIDByTabHandle strips a prefix of LABOPT_PREFIX's length again.
        /// </summary>
        public const string LABOPT_PREFIX = "oq_";
        public const string SCANNER_PREFIX = "sc_";
        public const string INSPECTOR_PREFIX = "in_";
        public const string IDX_PREFIX = "ix_";
        public const string PVT_PREFIX = "pv_";
        public const string OUTLINE_PREFIX = "ol_";

        /// <summary>
        /// True while DoQAITRequest is writing an INI file. Other request threads poll it every 50
        /// ms before they take FQAITLock.
        /// </summary>
        private static bool FRunning = false;
        private static object FQAITLock = new object();
        private static object FArrayLock = new object();
        /// <summary>
        /// Number of used slots in FModuleIDs. UpdateModuleIDArray resizes the array to this count
        /// plus one, so the array length always equals this index after an append.
        /// </summary>
        private static Int32 FModuleIndex = 0;
        /// <summary>
        /// Suffix counter for generated module IDs. For example, feature "ab" with empty IDs gives
        /// "ab0", then "ab1".
        /// </summary>
        private static Int32 FEmptyModuleIndex = 0;
        private static TargetModuleID[] FModuleIDs = new TargetModuleID[] { };
        /// <summary>
        /// Written by MatchModule with the CallFrom of the entry that matched.
        /// </summary>
        private static TBaseCommon.ProductModule FCallFrom = TBaseCommon.ProductModule.None;
        /// <summary>
        /// Key that MatchModule compares against. IsRebarWindowExists sets it just before calling
        /// Array.Exists, so the predicate depends on this shared field.
        /// </summary>
        private static string FModuleKey = "";
        public static object SynLock = new object();
        /// <summary>
        /// Launch count per product module. AddLaunchOriginToList updates it under SynLock.
        /// </summary>
        public static Dictionary<TBaseCommon.ProductModule, int> LaunchOriginUsage = new Dictionary<TBaseCommon.ProductModule, int>();


        public delegate string ProcessQAITRequestDelegate(string aXMLFilename);
        /// <summary>
        /// Can be assigned only once through the DecodeCmdLineXML property.
        /// </summary>
        private static ProcessQAITRequestDelegate FDecodeCmdLineXML = null;
        private static bool FQAITRequest = false;

        private enum CallerDataType
        {
            Handle = 0,
            CallerData
        }

        /// <summary>
        /// One launch record. TabHandle starts as "" and is filled in later by
        /// UpdateLabModuleIDMapping.
        /// </summary>
        private struct TargetModuleID
        {
            public TBaseCommon.ProductModule CallFrom;
            public string ModuleID;
            public string TabHandle;
        }

        /// <summary>
        /// Predicate for Array.Exists. It matches on ModuleID only and, as a side effect, copies
        /// the match's CallFrom into FCallFrom.
        /// </summary>
        private static bool MatchModule(TargetModuleID aModuleKey)
        {
            if (aModuleKey.ModuleID == FModuleKey)
            {
                FCallFrom = aModuleKey.CallFrom;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the ModuleID of the first entry whose TabHandle equals aTabHandle, or "" when
        /// there is none.
        /// </summary>
        private static string TabHandleToModuleID(string aTabHandle)
        {
            string vModuleID = "";
            lock (FArrayLock)
            {
                foreach (TargetModuleID vTmpID in FModuleIDs)
                {
                    if (vTmpID.TabHandle.Equals(aTabHandle))
                    {
                        vModuleID = vTmpID.ModuleID;
                        break;
                    }
                }
            }

            return vModuleID;
        }
        
        /// <summary>
        /// Works out the INI section name in this order: a lookup by tab handle if one is given,
        /// otherwise the raw ModuleID for SingleSQLab, otherwise GetModuleID's prefixed form. For
        /// example, Scanner with "12" gives "sc_12". A key that is missing from the file yields "".
        /// </summary>
        private static string GetCallerData(CallerDataType DataType, QAITReturnDataRequest aData)
        {
            string vIniFile;
            string vModuleID;
            if (aData.TabHandle != null && !aData.TabHandle.Equals(string.Empty))
            {
                TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("TabHandle look up: {0}", aData.TabHandle));
                vModuleID = TabHandleToModuleID(aData.TabHandle);
            }
            else
            {
                if (aData.FromModule == TMessageLocation.SingleSQLab)
                {
                    vModuleID = aData.ModuleID;
                }
                else
                {
                    vModuleID = GetModuleID(aData.FromModule, aData.ModuleID);
                }
            }
            // The per-module file <temp><id>.ini is preferred. If it is absent, the section with
            // the same name in the shared qsoqait.ini is read.
            vIniFile = Path.GetTempPath() + vModuleID + @".ini";
            if (!File.Exists(vIniFile))
            {
                vIniFile = Path.GetTempPath() + QAIT_DATA;
            }

            TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("Get {0} from {1}", DataType.ToString(), vIniFile));

            switch (DataType)
            {
                case CallerDataType.Handle:
                    StringBuilder vHandle = new StringBuilder(260);
                    // The key name comes from the enum member name, "Handle", which equals
                    // NN_HANDLE, the key DoQAITRequest writes. Values longer than 259 characters
                    // are cut to fit the 260-character buffer.
                    TWin32API.GetPrivateProfileString(vModuleID, DataType.ToString(), "", vHandle, 260, vIniFile);
                    return vHandle.ToString();
                case CallerDataType.CallerData:
                    return ReadCallerDataFromINI(vModuleID, vIniFile);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Reads the stored length first so the buffer can be sized for the full value. A missing
        /// or non-numeric length returns "" without reading the data key.
        /// </summary>
        private static string ReadCallerDataFromINI(string ModuleID, string QAITiniFile)
        {
            StringBuilder LenBuffer = new StringBuilder(260);
            TWin32API.GetPrivateProfileString(ModuleID, NN_CALLERDATALENGTH, "", LenBuffer, 260, QAITiniFile);

            int vLength = 0;
            if (int.TryParse(LenBuffer.ToString(), out vLength))
            {
                // The stored length is the escaped length plus one. That extra slot holds the
                // terminating null, so the whole escaped text fits.
                StringBuilder vCallerData = new StringBuilder(vLength);
                TWin32API.GetPrivateProfileString(ModuleID, CallerDataType.CallerData.ToString(), "", vCallerData, (uint)vLength, QAITiniFile);

                // Reverses the escaping done in WriteCallerDataToINI.
                return Uri.UnescapeDataString(vCallerData.ToString());
            }
            else
                return "";
        }

        /// <summary>
        /// Escapes the value so it is stored as a single INI line, then records its length plus
        /// one. For example, "a b" becomes "a%20b" (5 characters), and "6" is written as the
        /// length.
        /// </summary>
        private static void WriteCallerDataToINI(string CallerData, string ModuleID, string QAITiniFile)
        {
            CallerData = Uri.EscapeUriString(CallerData);
            TWin32API.WritePrivateProfileString(ModuleID, NN_CALLERDATALENGTH, (CallerData.Length + 1).ToString(), QAITiniFile);
            TWin32API.WritePrivateProfileString(ModuleID, NN_CALLERDATA, CallerData, QAITiniFile);
        }

        /// <summary>
        /// Picks random numbers from 0 to 9998 (the upper bound of Next is exclusive) until no file
        /// with that name exists. The chosen number is returned through FileName.FileNumber, so the
        /// caller can send it. For example, 42 gives &lt;temp&gt;QSO742.xml.
        /// </summary>
        private static string GenerateUniqueFilename(ref FilePart FileName)
        {
            Random vNumberGenerator = new Random();

            string vFileName;
            do
            {
                FileName.FileNumber = vNumberGenerator.Next(0, 9999);
                vFileName = FileName.FullPath + FileName.FilePrefix + FileName.FileNumber.ToString() + FileName.FileExtension;
            }
            while (File.Exists(vFileName));
            return vFileName;
        }

        /// <summary>
        /// Must be assigned before DoQAITRequest runs; a second assignment throws. The delegate
        /// receives the command file path and returns the module ID used as the INI section name.
        /// </summary>
        public static ProcessQAITRequestDelegate DecodeCmdLineXML
        {
            get 
            { 
                return FDecodeCmdLineXML; 
            }
            set 
            {
                if (FDecodeCmdLineXML == null)
                {
                    FDecodeCmdLineXML = value;
                }
                else
                {
                    throw (new InvalidOperationException(rcCommonBusiness.TheStaticDecodeCmdLineXMLProperyHaveBeenInit));                    
                }

            }

        }

        /// <summary>
        /// Set to true by DoQAITRequest once a command file has been decoded.
        /// </summary>
        public static bool QAITRequest
        {
            get { return FQAITRequest; }
            set { FQAITRequest = value; }
        }

        /// <summary>
        /// Adds one to the count for aCallFrom, creating the entry with 1 on first use.
        /// </summary>
        public static void AddLaunchOriginToList(TBaseCommon.ProductModule aCallFrom)
        {
            lock(SynLock)
            {
                int vRcPointer;
                if (LaunchOriginUsage.TryGetValue(aCallFrom, out vRcPointer))
                {
                    LaunchOriginUsage[aCallFrom] = vRcPointer + 1;
                }
                else
                {
                    LaunchOriginUsage.Add(aCallFrom, 1);
                }
            }
        }

        #region CallerData

        /// <summary>
        /// Builds the INI section name from the prefix for the caller's location. For example,
        /// Analyzer with "7" gives "pv_7". Locations not listed here return "" whatever aModuleID
        /// is.
        /// </summary>
        public static string GetModuleID(TMessageLocation aFromModule, string aModuleID)
        {
            string vModuleID = "";
            switch (aFromModule)
            {
                case TMessageLocation.BatchOptimizer:
                case TMessageLocation.SQLab:
                case TMessageLocation.Queue:
                case TMessageLocation.SingleSQLab:
                case TMessageLocation.SQLsvr_TuningLab:
                case TMessageLocation.DB2_TuningLab:
                    vModuleID = LABOPT_PREFIX + aModuleID;
                    break;
                case TMessageLocation.Scanner:
                case TMessageLocation.SQLsvr_Scanner:
                    vModuleID = SCANNER_PREFIX + aModuleID;
                    break;
                case TMessageLocation.Inspector:
                    vModuleID = INSPECTOR_PREFIX + aModuleID;
                    break;
                case TMessageLocation.Analyzer:
                    vModuleID = PVT_PREFIX + aModuleID;
                    break;
                case TMessageLocation.Outlines:
                case TMessageLocation.SQLsvr_ManagePlanGuides:
                    vModuleID = OUTLINE_PREFIX + aModuleID;
                    break;
            }
            return vModuleID;
        }

        /// <summary>
        /// Appends one record and returns the ID actually stored, so callers should use the return
        /// value. An empty ID, or one that is only "oq_", is replaced by aFeature followed by the
        /// next value of FEmptyModuleIndex.
        /// </summary>
        public static string UpdateModuleIDArray(string aFeature, TBaseCommon.ProductModule aCallFrom, string aModuleID)
        {
            lock (FArrayLock)
            {
                if (aModuleID == LABOPT_PREFIX || aModuleID.Equals(string.Empty))
                {
                    aModuleID = aFeature + (FEmptyModuleIndex++).ToString();
                }
                Array.Resize(ref FModuleIDs, FModuleIndex + 1);
                FModuleIDs[FModuleIndex].CallFrom = aCallFrom;
                FModuleIDs[FModuleIndex].TabHandle = "";
                FModuleIDs[FModuleIndex++].ModuleID = aModuleID;
            }
            return aModuleID;
        }

        /// <summary>
        /// Renames only the first entry that equals OldModuleID. It returns newModuleID even when
        /// no entry matched.
        /// </summary>
        public static string UpdateModuleIDArrayByModuleID(string OldModuleID, string newModuleID)
        {
            lock (FArrayLock)
            {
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

        #endregion

        /// <summary>
        /// aFileNumber must be a boxed int, because of the cast below. It picks the command file
        /// &lt;temp&gt;QSO7&lt;n&gt;.xml.
        /// </summary>
        public static void DoQAITRequest(object aFileNumber)
        {
            string vModuleID = "", vRebarHandle = "", vCallerData = "", vINIfilename = "";
            try
            {
                TBaseLogMessage.EnterMethod(LogCategory.QAIT, "DoQAITRequest");
                string vFileName = Path.GetTempPath() + FILE_PREFIX + ((int)aFileNumber).ToString() + FILE_EXT;
                TBaseLogMessage.SendLog(LogCategory.QAIT, vFileName);
                TBaseLogMessage.SendLog(LogCategory.QAIT, File.ReadAllText(vFileName));

                TBaseLogMessage.SendLog(LogCategory.QAIT, "Reading ...");
                // The delegate reads the file before it is parsed and deleted here. If the
                // delegate was never set, calling it throws, and the outer catch only logs the
                // error.
                vModuleID = DecodeCmdLineXML(vFileName);
                QAITRequest = true;

                // After the Command node, the reader scans every later element and keeps the last
                // Handle and CallerData values it finds.
                using (XmlReader vXmlReader = XmlReader.Create(vFileName))
                {
                    if (TBaseXMLOperator.gotoNode(vXmlReader, NN_COMMAND))
                    {
                        try
                        {
                            while (vXmlReader.Read())
                            {
                                if (vXmlReader.NodeType == XmlNodeType.Element && vXmlReader.Name == NN_HANDLE)
                                {
                                    vRebarHandle = TBaseXMLOperator.readNodeValue(vXmlReader);
                                }
                                else if (vXmlReader.NodeType == XmlNodeType.Element && vXmlReader.Name == NN_CALLERDATA)
                                {
                                    vCallerData = TBaseXMLOperator.readNodeValue(vXmlReader);
                                }
                            }
                        }
                        finally
                        {
                            vXmlReader.Close();
                            // Deletion happens after Close so the file is no longer held open, and
                            // it sits in finally so the command file is removed even when parsing
                            // fails.
                            File.Delete(vFileName);
                            TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("RebarHandle {0}", vRebarHandle));
                        }


                        // Writes always go to the per-module file, never to the shared fallback,
                        // and GetCallerData looks at the per-module file first.
                        vINIfilename = Path.GetTempPath() + vModuleID + @".ini";
                        TBaseLogMessage.SendLog(LogCategory.QAIT, vINIfilename);

                        // The flag is checked before the lock. Threads that reach the lock are
                        // then serialised by FQAITLock, so two INI writes never overlap.
                        while (FRunning)
                        {
                            Thread.Sleep(50);
                        }

                        lock (FQAITLock)
                        {
                            FRunning = true;

                            try
                            {
                                TWin32API.WritePrivateProfileString(vModuleID, NN_HANDLE, vRebarHandle, vINIfilename);
                                WriteCallerDataToINI(vCallerData, vModuleID, vINIfilename);
                            }
                            finally
                            {
                                TBaseLogMessage.SendLog(LogCategory.QAIT, File.ReadAllText(vINIfilename));
                                // Cleared in finally so waiting threads move on even if an INI
                                // write throws.
                                FRunning = false;
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and absorbed here. This method runs on its own thread,
                // where an unhandled exception would end the process.
                TBaseLogMessage.SendError(LogCategory.QAIT, string.Format("Exception: {0}", ex.Message));
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.QAIT, "DoQAITRequest");
            }
        }

        /// <summary>
        /// Runs the request on a new thread so the caller is not blocked. The caller's UI culture
        /// is copied so culture-dependent resources resolve the same way on the worker thread.
        /// </summary>
        public static void ParseQAITXml(int aFileNumber)
        {
            Thread vThread = new Thread(new ParameterizedThreadStart(DoQAITRequest));
            vThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            vThread.Start(aFileNumber);
        }

        /// <summary>
        /// Returns true only when all three hold: a handle is stored, the module key is in
        /// FModuleIDs, and either the handle text does not parse or GetWindowLong returns a
        /// non-zero window procedure for it. For Queue the key is the prefixed ID; for every other
        /// location it is aModuleData.ModuleID unchanged.
        /// </summary>
        public static bool IsRebarWindowExists(QAITReturnDataRequest aModuleData)
        {

            bool vRebarActive = false;
            string vRebarHandle = GetCallerData(CallerDataType.Handle, aModuleData);
            if (!vRebarHandle.Equals(string.Empty))
            {

                if (aModuleData.FromModule == TMessageLocation.Queue)
                {
                    FModuleKey = GetModuleID(aModuleData.FromModule, aModuleData.ModuleID);
                }
                else
                {
                    FModuleKey = aModuleData.ModuleID;
                }
                lock (FArrayLock)
                {
                    // Array.Exists calls MatchModule, which reads FModuleKey and, on a match,
                    // writes FCallFrom.
                    if (Array.Exists(FModuleIDs, new Predicate<TargetModuleID>(MatchModule)))
                    {
                        IntPtr vRebarHwnd;
                        if (!TBaseCommon.ParseHandle(vRebarHandle, out vRebarHwnd) || TWin32API.GetWindowLong(vRebarHwnd, TWin32API.GWL_WNDPROC) != 0)
                        {
                            vRebarActive = true;
                        }
                    }
                    else
                        TBaseLogMessage.SendError(LogCategory.QAIT, string.Format("Module ID {0} not found in local array.", FModuleKey));
                }
            }
            else
                TBaseLogMessage.SendError(LogCategory.QAIT, "Rebar handle is expected, but it is empty.");

            return vRebarActive;
        }

        /// <summary>
        /// Reads the caller's handle and data before writing the reply, so a reply always echoes
        /// what DoQAITRequest stored. The reply holds Handle, FileNumber, SQLText and CallerData
        /// under a ReturnSQL root. ReturnData that is not a string is written through the as-cast
        /// as null.
        /// </summary>
        public static void ReturnSQL(QAITReturnDataRequest aSQLData)
        {

            string vHandle = GetCallerData(CallerDataType.Handle, aSQLData);
            string vCallerData = GetCallerData(CallerDataType.CallerData, aSQLData);

            FilePart vFileName = new FilePart();
            vFileName.FullPath = Path.GetTempPath();
            vFileName.FilePrefix = FILE_PREFIX;
            vFileName.FileExtension = FILE_EXT;
            string vFullName = GenerateUniqueFilename(ref vFileName);

            try
            {
                TBaseLogMessage.EnterMethod(LogCategory.QAIT, NN_RETURN_SQL);
                TBaseLogMessage.SendLog(LogCategory.QAIT, "Writing return xml file.");

                using (XmlWriter vWriter = XmlWriter.Create(vFullName))
                {
                    vWriter.WriteStartElement(NN_RETURN_SQL);

                    TBaseXMLOperator.WriteNode(vWriter, NN_HANDLE, vHandle, false);
                    TBaseXMLOperator.WriteNode(vWriter, NN_FILE_NUMBER, vFileName.FileNumber.ToString(), false);
                    TBaseXMLOperator.WriteNode(vWriter, NN_SQLTEXT, aSQLData.ReturnData as string, true);
                    TBaseXMLOperator.WriteNode(vWriter, NN_CALLERDATA, vCallerData, true);

                    vWriter.WriteEndElement();
                    vWriter.Flush();
                    vWriter.Close();
                }
                TBaseLogMessage.SendLog(LogCategory.QAIT, vFullName);
                TBaseLogMessage.SendLog(LogCategory.QAIT, File.ReadAllText(vFullName));

                // Only OnReturnSQL notifies the caller's window. The other return types leave the
                // reply file written and return at once.
                switch (aSQLData.RetType)
                {
                    case QAITReturnType.OnReturnSQL:
                        {
                            try
                            {
                                // -1 marks a value that could not be obtained. The message is sent
                                // only when both the handle and the file number are zero or above.
                                IntPtr vRebarHwnd = new IntPtr(-1);
                                IntPtr vFileNumber = new IntPtr(-1);
                                TBaseLogMessage.EnterMethod(LogCategory.QAIT, "Send message to QPRB");
                                try
                                {
                                    TBaseCommon.ParseHandle(vHandle, out vRebarHwnd);
                                    TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("iRebarHandle: {0}", vRebarHwnd.ToString()));
                                }
                                catch (Exception)
                                {
                                    vRebarHwnd = new IntPtr(-1);
                                }

                                try
                                {
                                    vFileNumber = new IntPtr(vFileName.FileNumber);
                                    TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("iFileNumber: {0}", vFileNumber.ToString()));

                                }
                                catch (Exception)
                                {
                                    vFileNumber = new IntPtr(-1);
                                }

                                if ((vRebarHwnd.ToInt64() > -1) && (vFileNumber.ToInt64() > -1))
                                {
                                    // The receiver gets the file number rather than a path, and it
                                    // rebuilds the name from the same QSO7 prefix and .xml
                                    // extension.
                                    TWin32API.SendMessage(vRebarHwnd, WM_QSO_RETURNSQL, vFileNumber, IntPtr.Zero);
                                }
                                else
                                {
                                    TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("Invalid rebar handle({0}) / file number({1})",vRebarHwnd, vFileNumber));
                                }

                                // This runs whether or not the message was sent, including when
                                // the handle is the -1 marker.
                                TWin32API.SetForegroundWindow(TWin32API.GetRootParent(vRebarHwnd));
                                break;
                            }
                            catch (Exception ex)
                            {
                                TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("Exception: {0}", ex.Message));
                                return;
                            }

                        }
                    case QAITReturnType.OnReturnHTMLReport:
                    case QAITReturnType.OnReturnDataTable:
                    case QAITReturnType.OnReturnIndexReport:
                        return;
                    default:
                        return;
                }
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.QAIT, NN_RETURN_SQL);
            }
        }

        /// <summary>
        /// If a per-module file exists, the whole file is deleted. Otherwise the module's section
        /// is removed from the shared qsoqait.ini by writing a null key and value, which under
        /// WritePrivateProfileString deletes the section.
        /// </summary>
        public static void RemoveQAITiniEntries(string aModuleID)
        {
            string vQAITiniFile = "";
            vQAITiniFile = Path.GetTempPath() + aModuleID + @".ini";
            if (!File.Exists(vQAITiniFile))
            {
                vQAITiniFile = Path.GetTempPath() + QAIT_DATA;
                TWin32API.WritePrivateProfileString(aModuleID, null, null, vQAITiniFile);
            }
            else
            {
                File.Delete(vQAITiniFile);
            }
        }

        /// <summary>
        /// For each recorded module, reads the stored caller handle and climbs to its parent
        /// window. For QuestCentral launches it climbs two more levels. It posts WM_CLOSE when the
        /// result is a positive handle, then removes that module's INI entries.
        /// </summary>
        public static void NotifyTargetClosing()
        {
            string vQAITiniFile = "";
            try
            {
                TBaseLogMessage.EnterMethod(LogCategory.QAIT, "NotifyTargetClosing");
                StringBuilder vRebarHandle = new StringBuilder(260);
                foreach (TargetModuleID vTmpID in FModuleIDs)
                {
                    TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("ModuleID: {0}", vTmpID.ModuleID));
                    vQAITiniFile = Path.GetTempPath() + vTmpID.ModuleID + @".ini";
                    if (!File.Exists(vQAITiniFile))
                    {
                        vQAITiniFile = Path.GetTempPath() + QAIT_DATA;
                    }
                    TWin32API.GetPrivateProfileString(vTmpID.ModuleID, CallerDataType.Handle.ToString(), "", vRebarHandle, 260, vQAITiniFile);

                    TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("Handle: {0}", vRebarHandle));
                    if (vRebarHandle.Length > 0)
                    {
                        // Stays -1 when the handle text does not parse, and the > 0 check then
                        // skips the post.
                        IntPtr vQAITHwnd = new IntPtr(-1);
                        IntPtr vRebarHwnd;
                        if (TBaseCommon.ParseHandle(vRebarHandle.ToString(), out vRebarHwnd))
                        {
                            vQAITHwnd = TWin32API.GetParent(vRebarHwnd);
                        }
                        
                        if (vTmpID.CallFrom == TBaseCommon.ProductModule.QuestCentral)
                        {
                            vQAITHwnd = TWin32API.GetParent(vQAITHwnd);    //RebarIn form not supported
                            vQAITHwnd = TWin32API.GetParent(vQAITHwnd);    //RebarWindow form
                        }

                        TBaseLogMessage.SendLog(LogCategory.QAIT, string.Format("ParentHandle: {0}", vQAITHwnd.ToString()));
                        if (vQAITHwnd.ToInt64() > 0)
                        {
                            TWin32API.PostMessage(vQAITHwnd, TWin32API.WM_CLOSE, IntPtr.Zero, IntPtr.Zero);
                        }
                    }

                    // Runs for every recorded module, whether or not a window was found and
                    // closed.
                    RemoveQAITiniEntries(vTmpID.ModuleID);
                }
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.QAIT, "NotifyTargetClosing");
            }
        }

        /// <summary>
        /// Strips the first characters of the matched ID, as many as LABOPT_PREFIX has, without
        /// checking them. For example, "oq_15" gives "15". An ID shorter than the prefix makes
        /// Substring throw. Returns "" when no tab handle matches.
        /// </summary>
        static public string GetModuleIDByTabHandle(string aTabHandle)
        {
            string vModuleID = "";
            foreach (TargetModuleID vTarget in FModuleIDs)
            {
                if (vTarget.TabHandle.Equals(aTabHandle))
                {
                    vModuleID = vTarget.ModuleID.Substring(LABOPT_PREFIX.Length);
                    break;
                }
            }
            return vModuleID;
        }
        /// <summary>
        /// Attaches a tab handle to the first entry with aModuleID, which lets GetCallerData
        /// resolve requests by tab handle. If no entry matches, nothing changes.
        /// </summary>
        public static void UpdateLabModuleIDMapping(string aModuleID, string aTabHandle)
        {
            lock (FArrayLock)
            {
                for (int i = 0; i < FModuleIndex; i++)
                {
                    if (FModuleIDs[i].ModuleID.Equals(aModuleID))
                    {
                        FModuleIDs[i].TabHandle = aTabHandle;
                        return;
                    }
                }
            }
        }
    }    
}
