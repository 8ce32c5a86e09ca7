/*
 * Hosts engines and sends them XML commands, either by loading each engine DLL into this process
 * and calling its InitializeEngine export, or by starting a helper process and asking it to load
 * the engine. InitOOP or InitDirect must run first, since they choose the mode and create both the
 * engine list and this object's own TCopyData channel. LoadEngine gives each engine a new
 * TCopyData window, waits for that window's handshake and records the engine in FSynEngineMap. The
 * window handle is what callers get back and pass to Execute, UnloadEngine, DetachEngine and
 * StopTimer. Access to the engine list is serialized by locking the list itself.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Diagnostics;
using ZenmeMex.Common.DebugLog;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace ZenmeMex.Common
{
    public class TQSOI
    {
        /// <summary>
        /// Payload for messages that carry no arguments, such as the debug switches and the close
        /// request.
        /// </summary>
        private const string DUMMY_XML = "<Dummy/>";
        private const string cTagArguments = "Arguments";
        private const string cTagCaller = "Caller";
        private const string cTagAppDisplayName = "AppDisplayName";
        private const string cTagProcessID = "ProcessID";
        private const string cTagCopyDataHandle = "CopyDataHandle";
        private const string cTagEventName = "EventName";
        private const string cTagShowTrayIcon = "ShowTrayIcon";
        private const string cTagEnginePath = "EnginePath";
        private const string cTagLogFilePath = "LogFilePath";
        private const string cTagLogFileName = "LogFileName";
        private const string cTagLogFileSize = "LogFileSize";
        private const string cTagTotalLogFile = "TotalLogFile";
        private const string cTagLogDebug = "LogDebug";
        /// <summary>
        /// Uses the same element name as cTagEventName; CreateParameterXml writes the ready event
        /// name under it.
        /// </summary>
        private const string cTagReadyName = "EventName";
        private const string cAppDataPath = "AppDataPath";
        /// <summary>
        /// The SYNCHRONIZE access right, requested from OpenEvent when probing for the ready event.
        /// </summary>
        private const uint cSynchronize = 0x00100000;


        /// <summary>
        /// In OOP mode engines run in a helper process reached through FCopyData; in Direct mode
        /// the engine DLL is loaded into this process.
        /// </summary>
        private enum ExecuteMode
        {
            OOP,
            Direct,
        }

        /// <summary>
        /// Result of GetOrCreateOOP; osReAttached makes LoadEngine send mtReAttachEngine instead of
        /// mtLoadEngine.
        /// </summary>
        private enum OOPStatus
        {
            osStarted,
            osReAttached,
            osFailed,
        }

        /// <summary>
        /// Signature of the engine DLL's InitializeEngine export; strings go in as wide-character
        /// buffers, and the int result is the engine object pointer, with -1 meaning failure.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        private delegate int TInitializeEngine(IntPtr Caller, IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder lpLogFilePath, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder lpLogFileName, IntPtr dwLogFileSize, IntPtr dwTotalLogFile, bool fSetLogDebug);

        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        private delegate void TFreeEngine(int iEngine);

        /// <summary>
        /// Lets the public LoadEngine run the private overload on FParent's thread through
        /// Control.Invoke.
        /// </summary>
        private delegate IntPtr TLoadEngineDelegate(TCommon.ProductModule aModule, EngineEventHandler aOnProgress, EngineEventHandler aOnComplete, EngineEventHandler aOnLostCommunication);

        /// <summary>
        /// Owner control given to every TCopyData and used for Invoke.
        /// </summary>
        private Control FParent;

        private ExecuteMode FActAs;
        private bool FShowIcon;
        /// <summary>
        /// Heartbeat interval copied to each new engine channel; zero leaves heartbeats off.
        /// </summary>
        private uint FInterval;
        private string FLogFilePath;
        private string FLogFileName;
        private int FLogFileSize;
        private int FTotalLogFile;

        private TInitializeEngine InitializeEngine;

        /// <summary>
        /// One loaded engine. CopyDataHandle is both the handle returned to callers and the search
        /// key. EngineObjectPointer and hEngineDLLHandle are filled only in direct mode, and
        /// PathEngine names the detach event. As a struct, any entry read from the list is a copy.
        /// </summary>
        private struct TEngineMap
        {
            public TCopyData CopyData;
            public IntPtr CopyDataHandle;
            public Int32 EngineObjectPointer;
            public IntPtr hEngineDLLHandle;
            public string PathEngine;

            public TEngineMap(TCopyData aCopyData, IntPtr aHandle, Int32 aEnginePtr
                            , IntPtr aEngineDLL, string aPathEngine)
            {
                this.CopyData = aCopyData;
                this.CopyDataHandle = aHandle;
                this.EngineObjectPointer = aEnginePtr;
                this.hEngineDLLHandle = aEngineDLL;
                this.PathEngine = aPathEngine;
            }
        }
        /// <summary>
        /// Loaded engines; each read or change of this list happens under a lock on the list
        /// itself.
        /// </summary>
        private List<TEngineMap> FSynEngineMap;

        /// <summary>
        /// Channel to the helper process; its handle goes into the helper's start arguments and
        /// into detach messages.
        /// </summary>
        private TCopyData FCopyData;
        private IntPtr FCopyDataHandle;
        private string FPathedOOP;
        private string FOOPAppName;
        private string FPathedEngine;
        /// <summary>
        /// Helper process; null until the first OOP load, and replaced once it has exited.
        /// </summary>
        private Process FOOP_Process;
        /// <summary>
        /// Set once any engine is detached; Cleanup then leaves the helper running instead of
        /// closing it.
        /// </summary>
        private bool FDetachEngine;
        /// <summary>
        /// Name of the event the helper creates when it is ready; rebuilt on each start.
        /// </summary>
        private string FReadyName;

        private string FAppDataPath;



        /// <summary>
        /// Refresh drops cached process data so Responding is evaluated again; a process that has
        /// exited counts as not ready.
        /// </summary>
        private bool IsEngineHostReady()
        {
            if (!FOOP_Process.HasExited)
            {
                FOOP_Process.Refresh();
                return FOOP_Process.Responding;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the start-up arguments as XML. aCopyDataHandle goes into the CopyDataHandle
        /// element: GetOrCreateOOP passes FCopyDataHandle, and LoadEngine passes the new engine
        /// window's handle. With aWriteToFile the XML is saved to a new temp file and the path is
        /// returned for the command line; otherwise the XML text itself is returned.
        /// </summary>
        private string CreateParameterXml(IntPtr aCopyDataHandle, bool aWriteToFile)
        {
            StringBuilder vSb = new StringBuilder();
            using (XmlWriter vW = XmlWriter.Create(vSb, TXMLOperator.InterWriteSettings))
            {
                vW.WriteStartDocument();
                vW.WriteStartElement(cTagArguments);
                TXMLOperator.WriteNode(vW, cTagCaller, "2", true);
                TXMLOperator.WriteNode(vW, cTagAppDisplayName, this.FOOPAppName, true);
                TXMLOperator.WriteNode(vW, cTagProcessID, this.FCopyDataHandle.ToString(), false);
                TXMLOperator.WriteNode(vW, cTagCopyDataHandle, aCopyDataHandle.ToString(), false);
                TXMLOperator.WriteNode(vW, cTagShowTrayIcon, this.FShowIcon.ToString(), false);
                TXMLOperator.WriteNode(vW, cTagEnginePath, this.FPathedEngine, true);
                TXMLOperator.WriteNode(vW, cTagLogFilePath, this.FLogFilePath, true);
                TXMLOperator.WriteNode(vW, cTagLogFileName, this.FLogFileName, true);
                TXMLOperator.WriteNode(vW, cTagLogFileSize, this.FLogFileSize.ToString(), true);
                TXMLOperator.WriteNode(vW, cTagTotalLogFile, this.FTotalLogFile.ToString(), true);
                // Reads TLogMessage.WriteToLogFile at call time, so XML built earlier keeps the
                // old setting.
                TXMLOperator.WriteNode(vW, cTagLogDebug, TLogMessage.WriteToLogFile.ToString(), true);
                TXMLOperator.WriteNode(vW, cTagReadyName, this.FReadyName, true);
                TXMLOperator.WriteNode(vW, cAppDataPath, this.FAppDataPath, true);

                vW.WriteEndDocument();
                vW.Close();
            }

            if (aWriteToFile)
            {
                // GetTempFileName creates an empty file with a unique name, which the next line
                // overwrites with the XML.
                string vRtn = Path.GetTempFileName();
                File.WriteAllText(vRtn, vSb.ToString());
                return vRtn;
            }
            else
            {
                return vSb.ToString();
            }
        }

        /// <summary>
        /// Argument XML holding only an engine's channel handle; it is sent with unload and kill
        /// requests to identify the engine.
        /// </summary>
        private string BuildArgumentXml(IntPtr aCopyDataHandle)
        {
            StringBuilder vSb = new StringBuilder();
            using (XmlWriter vW = XmlWriter.Create(vSb, TXMLOperator.InterWriteSettings))
            {
                vW.WriteStartDocument();
                vW.WriteStartElement(cTagArguments);
                TXMLOperator.WriteNode(vW, cTagCopyDataHandle, aCopyDataHandle.ToString(), false);
                vW.WriteEndDocument();
                vW.Close();
            }
            return vSb.ToString();
        }

        /// <summary>
        /// Returns an empty string if CreateEvent fails; otherwise the XML names the channel handle
        /// and the detach event name.
        /// </summary>
        private string BuildDetachEngineXml(IntPtr aCopyDataHandle, string aEventName)
        {
            IntPtr aClose;

            aClose = TWin32API.CreateEvent(IntPtr.Zero, false, false, string.Empty);

            if (aClose == IntPtr.Zero) { return string.Empty; }

            StringBuilder vSb = new StringBuilder();
            using (XmlWriter vW = XmlWriter.Create(vSb, TXMLOperator.InterWriteSettings))
            {
                vW.WriteStartDocument();
                vW.WriteStartElement(cTagArguments);
                TXMLOperator.WriteNode(vW, cTagCopyDataHandle, aCopyDataHandle.ToString(), false);
                TXMLOperator.WriteNode(vW, cTagEventName, aEventName, false);
                vW.WriteEndDocument();
                vW.Close();
            }
            return vSb.ToString();
        }

        /// <summary>
        /// Linear search by channel handle that returns the index of the first match, or -1 if
        /// there is none; callers hold the lock on FSynEngineMap.
        /// </summary>
        private int FindEngine(IntPtr aEngineHandle)
        {
            int vRtn = -1;
            foreach (TEngineMap vMap in FSynEngineMap)
            {
                if (vMap.CopyDataHandle == aEngineHandle)
                {
                    vRtn = FSynEngineMap.IndexOf(vMap);
                    break;
                }
            }
            return vRtn;
        }

        /// <summary>
        /// Polls every millisecond for up to 60 seconds and returns false on timeout;
        /// Application.DoEvents keeps messages flowing so the channel can receive the handshake
        /// while this thread waits.
        /// </summary>
        private bool WaitForHandshakeCompleted(TCopyData aCopyData)
        {
            DateTime vStart = DateTime.Now;
            while (aCopyData.HandshakeStatus != TInitialHandshake.hsCompleted)
            {
                if ((DateTime.Now - vStart).TotalSeconds > 60) { return false; }
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>
        /// Starts the helper process, or reuses the one already held while it runs. Exit code 3
        /// means the helper reattached to engines kept from an earlier detach; exit code 7 is
        /// retried up to two more times; any other exit fails. Startup counts as done once the
        /// helper creates the named ready event.
        /// </summary>
        private OOPStatus GetOrCreateOOP()
        {
            // A helper that has exited is replaced by a new start; a running helper is reused only
            // if it still responds.
            if (FOOP_Process == null || FOOP_Process.HasExited)
            {
                ProcessStartInfo vInfo = new ProcessStartInfo(FPathedOOP);
                // ExecutablePath is a file path, so the helper starts in its folder.
                vInfo.WorkingDirectory = Path.GetDirectoryName(Application.ExecutablePath);

                // The name combines folder and version, so two installs that differ in either wait
                // on different ready events; with GetFolderName giving Lab52 the name is
                // Lab52ReadyNow.
                FReadyName = GetFolderName().Replace(" ", string.Empty) + "ReadyNow";

                // The quotes keep a temp path that contains spaces as one argument.
                vInfo.Arguments = "\"" + CreateParameterXml(FCopyDataHandle, true) + "\"";

                try
                {
                    // Counts restarts after exit code 7: the first and second lead to a restart
                    // and the third to osFailed, so the helper is started at most three times.
                    int vTryTimes = 0;

                    FOOP_Process = Process.Start(vInfo);

                    while (true)
                    {
                        if (FOOP_Process.HasExited)
                        {
                            switch (FOOP_Process.ExitCode)
                            {
                                case 3:
                                    return OOPStatus.osReAttached;
                                case 7:
                                    if (++vTryTimes > 2)
                                    {
                                        return OOPStatus.osFailed;
                                    }
                                    else
                                    {
                                        FOOP_Process = Process.Start(vInfo);
                                        // This break leaves only the switch, and the loop goes on
                                        // to poll the restarted process.
                                        break;
                                    }
                                default:
                                    return OOPStatus.osFailed;
                            }
                        }
                        else
                        {
                            // A helper that stops responding fails at once instead of being waited
                            // on.
                            if (!FOOP_Process.Responding) { return OOPStatus.osFailed; }

                            IntPtr vEvent = TWin32API.OpenEvent(cSynchronize, false, FReadyName);
                            // A handle greater than zero means the helper has created the event;
                            // it is closed straight away because only its existence matters.
                            if (vEvent.ToInt64() > 0)
                            {
                                TWin32API.CloseHandle(vEvent);
                                return OOPStatus.osStarted;
                            }
                        }

                        FOOP_Process.Refresh();
                        // Polls every 100 ms and pumps messages so the channels can still receive
                        // while this thread waits.
                        System.Threading.Thread.Sleep(100);
                        Application.DoEvents();
                    }
                }
                catch
                {
                    // Any exception while starting or polling, such as an executable that can't be
                    // found, counts as failure.
                    return OOPStatus.osFailed;
                }
            }
            else
            {
                if (IsEngineHostReady())
                {
                    return OOPStatus.osStarted;
                }
                else
                {
                    return OOPStatus.osFailed;
                }
            }
        }

        /// <summary>
        /// Returns the last folder of the executable's directory, or a fixed name when that path
        /// has no backslash, followed by the text of the side-by-side version file with dots and
        /// line breaks removed. For example, directory C:\Apps\Lab and file text 5.2 give Lab52.
        /// </summary>
        private string GetFolderName()
        {
            string vOOPAppPath = TCommon.GetSideBySideVersionFilename();
            string vRtn = Path.GetDirectoryName(Application.ExecutablePath);
            int vP = vRtn.LastIndexOf('\\');
            if (vP == -1)
            {
                vRtn = "QSOO";
            }
            else
            {
                vRtn = vRtn.Substring(vP + 1);
            }
            vRtn += File.ReadAllText(vOOPAppPath).Replace(".", string.Empty).Replace(Environment.NewLine, string.Empty);
            return vRtn;
        }

        #region Private methods

        /// <summary>
        /// Sends mtDebugOn or mtDebugOff to every loaded engine and, in OOP mode once a helper
        /// process has been started, to the helper as well.
        /// </summary>
        private void SetLogDebug(bool aDebug)
        {
            TXmlMessage vOne = new TXmlMessage(aDebug ? TMsgType.mtDebugOn : TMsgType.mtDebugOff, DUMMY_XML);
            if (FSynEngineMap != null)
            {
                lock (FSynEngineMap)
                {
                    foreach (TEngineMap vMap in FSynEngineMap)
                    {
                        vMap.CopyData.SendXml(vOne);
                    }
                }
            }
            if ((FActAs == ExecuteMode.OOP) && (FOOP_Process != null))
            {
                FCopyData.SendXml(vOne);
            }
        }

        #region public Operations

        /// <summary>
        /// Setup shared by both init methods: it stores the settings and creates the engine list
        /// and this object's own TCopyData, and it resets the fields the two modes use differently
        /// to empty.
        /// </summary>
        private void BaseCreate(ExecuteMode aActAs, bool aShowTrayIcon, uint aHeartbeatInterval, string aLogFilePath, string aLogFileName, int aLogFileSize, int aTotalLogFile, Control aSender)
        {
            this.FActAs = aActAs;
            this.FShowIcon = aShowTrayIcon;
            this.FInterval = aHeartbeatInterval;
            this.FLogFilePath = aLogFilePath;
            this.FLogFileName = aLogFileName;
            this.FLogFileSize = aLogFileSize;
            this.FTotalLogFile = aTotalLogFile;
            this.FParent = aSender;
            this.InitializeEngine = null;

            this.FSynEngineMap = new List<TEngineMap>();

            // Created in both modes, but only OOP mode sends through this channel.
            this.FCopyData = new TCopyData();
            this.FCopyDataHandle = this.FCopyData.Handle;
            this.FCopyData.Parent = this.FParent;
            this.FCopyData.Text = "ToOtherTQSOI";
            this.FPathedOOP = string.Empty;
            this.FOOPAppName = string.Empty;
            this.FPathedEngine = string.Empty;
            this.FOOP_Process = null;
            this.FDetachEngine = false;
            FAppDataPath = string.Empty;
        }

        /// <summary>
        /// Finds the engine's entry under the lock but sends outside it, so a slow send doesn't
        /// hold up other engine calls. Returns -1 for an unknown handle, 0 if the entry has no
        /// channel, and otherwise the value SendXml returns, which is logged as the request ID.
        /// </summary>
        private int BaseExecute(TMsgType aMsgType, IntPtr aEngineHandle, string aXml)
        {
            int vRtn = 0;
            TEngineMap vRtnMap; vRtnMap = new TEngineMap();

            lock (FSynEngineMap)
            {
                int vP = FindEngine(aEngineHandle);
                if (vP == -1) { return vP; }
                vRtnMap = FSynEngineMap[vP];
            }
            if (vRtnMap.CopyData != null)
            {
                TXmlMessage xMsg = new TXmlMessage(aMsgType, aXml);
                vRtn = vRtnMap.CopyData.SendXml(xMsg);
            }

            TLogMessage.SendLog(LogCategory.PRIVILIA, "TXmlMessage.Xml: " + string.Format("(Request ID={0}): ", vRtn) + aXml);
            return vRtn;
        }

        #endregion public Operations
        #endregion Internal methods

        #region Public methods

        #region Create and Destroy

        /// <summary>
        /// Leaves everything empty, including a null engine list, until InitOOP or InitDirect runs.
        /// </summary>
        public TQSOI()
        {
            this.FParent = null;
            this.FActAs = ExecuteMode.Direct;
            this.FShowIcon = false;
            this.FInterval = 0;
            this.FLogFilePath = string.Empty;
            this.FLogFileName = string.Empty;
            this.FLogFileSize = 0;
            this.FTotalLogFile = 0;
            this.InitializeEngine = null;
            this.FSynEngineMap = null;
            this.FCopyData = null;
            this.FCopyDataHandle = new IntPtr();
            this.FPathedOOP = string.Empty;
            this.FOOPAppName = string.Empty;
            this.FPathedEngine = string.Empty;
            this.FOOP_Process = null;
            this.FDetachEngine = false;
            FAppDataPath = string.Empty;
        }

        /// <summary>
        /// Write-only and not stored: setting it sends the debug switch to the engines.
        /// </summary>
        public bool DebugOn
        {
            set
            {
                SetLogDebug(value);
            }
        }

        /// <summary>
        /// Must run before LoadEngine; the helper path, display name and data path are stored after
        /// BaseCreate because BaseCreate resets them to empty.
        /// </summary>
        public void InitOOP(string aPathedOOP, string aOOPAppName, bool aShowTrayIcon, uint aHeartbeatInterval, string aLogFilePath, string aLogFileName, int aLogFileSize, int aTotalLogFile, Control aSender, string aAppDataPath)
        {
            this.BaseCreate(ExecuteMode.OOP, aShowTrayIcon, aHeartbeatInterval, aLogFilePath, aLogFileName, aLogFileSize, aTotalLogFile, aSender);
            this.FPathedOOP = aPathedOOP;
            FOOPAppName = aOOPAppName;
            FAppDataPath = aAppDataPath;
        }

        /// <summary>
        /// Direct mode never shows a tray icon, so false is passed for it.
        /// </summary>
        public void InitDirect(uint aHeartbeatInterval, string aLogFilePath, string aLogFileName, int aLogFileSize, int aTotalLogFile, Control aSender)
        {
            this.BaseCreate(ExecuteMode.Direct, false, aHeartbeatInterval, aLogFilePath, aLogFileName, aLogFileSize, aTotalLogFile, aSender);
        }

        /// <summary>
        /// Unloads all engines, then closes or kills the helper unless an engine was detached, and
        /// finally disposes this object's channel.
        /// </summary>
        public void Cleanup()
        {
            if (FSynEngineMap != null)
            {
                lock (FSynEngineMap)
                {
                    // UnloadEngine removes the entry it unloads, so taking index 0 each time
                    // empties the list; it takes the same lock again, which a .NET monitor allows
                    // on the thread that already holds it.
                    while (FSynEngineMap.Count > 0)
                    {
                        TEngineMap vMap = FSynEngineMap[0];
                        this.UnloadEngine(vMap.CopyDataHandle);
                    }
                }
            }
            if (FActAs == ExecuteMode.OOP)
            {
                // After a detach the helper is left running so the detached engines survive.
                if (FOOP_Process != null && !FDetachEngine)
                {
                    if (FOOP_Process.HasExited || IsEngineHostReady())
                    {
                        TXmlMessage vMsg = new TXmlMessage(TMsgType.mtCloseOOP, DUMMY_XML);
                        // A zero result means the close request wasn't delivered, so the process
                        // is killed instead, unless it has already exited.
                        if (0 == FCopyData.SendXml(vMsg) && !FOOP_Process.HasExited)
                        {
                            FOOP_Process.Kill();
                        }
                        else
                        {
                            // Close only releases this Process object and doesn't end the helper.
                            FOOP_Process.Close();
                        }
                    }
                    else
                    {
                        // A helper that is running but not responding is killed without a close
                        // request.
                        FOOP_Process.Kill();
                    }
                }
            }
            if (FCopyData != null)
            {
                FCopyData.Dispose();
                FCopyData = null;
            }
        }

        /// <summary>
        /// Creates the engine's TCopyData window, then either asks the helper to load the engine or
        /// loads the DLL here, and waits for the engine's handshake on that window. On success the
        /// entry joins FSynEngineMap and its window handle is returned; a failed step returns
        /// IntPtr.Zero.
        /// </summary>
        private IntPtr LoadEngine(TCommon.ProductModule aModule, EngineEventHandler aOnProgress, EngineEventHandler aOnComplete, EngineEventHandler aOnLostCommunication)
        {
            TCopyData vCopyData = new TCopyData();
            IntPtr vRtn = IntPtr.Zero;
            OOPStatus vOOPStatus = OOPStatus.osFailed;
            string vParam = string.Empty;

            vCopyData.Parent = this.FParent;
            vCopyData.Text = "To: " + Path.GetFileName(FPathedEngine);

            //---------------------------
            //     TEngineMap
            //---------------------------
            TEngineMap vMap = new TEngineMap(vCopyData, vCopyData.Handle, 0, IntPtr.Zero, FPathedEngine);
            //---------------------------
            //     Event Handlers
            //---------------------------
            vCopyData.WithQueue = true;
            vCopyData.OnProgress = aOnProgress;
            vCopyData.OnComplete = aOnComplete;
            vCopyData.OnLostCommunication = aOnLostCommunication;
            //---------------------------
            //     Heartbeat
            //---------------------------
            vCopyData.HBInterval = this.FInterval;

            if (FActAs == ExecuteMode.OOP)
            {
                try
                {
                    vOOPStatus = GetOrCreateOOP();
                    if (vOOPStatus == OOPStatus.osFailed) { return vRtn; }
                    // Waits on the helper's channel first, so the load request is never sent
                    // before the helper has completed its handshake.
                    if (!WaitForHandshakeCompleted(FCopyData)) { return vRtn; }

                    // The parameters name the new engine window, which ties the loaded engine to
                    // this channel.
                    vParam = CreateParameterXml(vMap.CopyDataHandle, false);
                    if (vParam == string.Empty) { return vRtn; }

                    TXmlMessage vMsg;
                    if (vOOPStatus == OOPStatus.osReAttached)
                    {
                        vMsg = new TXmlMessage(TMsgType.mtReAttachEngine, vParam);
                    }
                    else
                    {
                        vMsg = new TXmlMessage(TMsgType.mtLoadEngine, vParam);
                    }
                    // A zero result from SendXml is treated as not delivered.
                    if (0 == FCopyData.SendXml(vMsg)) { return vRtn; }
                    if (!WaitForHandshakeCompleted(vCopyData)) { return vRtn; }
                    // Heartbeats start only after the handshake, and only when an interval was
                    // given.
                    if (FInterval > 0)
                    {
                        vCopyData.EnableHeartbeat = true;
                    }

                    lock (FSynEngineMap)
                    {
                        FSynEngineMap.Add(vMap);
                    }
                    vRtn = vMap.CopyDataHandle;
                }
                finally
                {
                    // On failure only the local reference is dropped, and the window never joins
                    // the engine list.
                    if (vRtn == IntPtr.Zero)
                    {
                        vCopyData = null;
                    }
                }
            }
            else
            {
                IntPtr vLPT_PortNum;
                // The first InitializeEngine argument is 1 for SingleOptimizer and zero for every
                // other module.
                if (aModule == TCommon.ProductModule.SingleOptimizer)
                {
                    vLPT_PortNum = new System.IntPtr(1);
                }
                else
                {
                    vLPT_PortNum = System.IntPtr.Zero;
                }
                // Loaded from the path set by the public overload.
                vMap.hEngineDLLHandle = TWin32API.LoadLibrary(FPathedEngine);

                // Zero from LoadLibrary means the DLL couldn't be loaded, and the method returns
                // IntPtr.Zero.
                if (vMap.hEngineDLLHandle.ToInt64() > 0)
                {
                    IntPtr vPtr = TWin32API.GetProcAddress(vMap.hEngineDLLHandle, "InitializeEngine");

                    try
                    {
                        // Throws when the export isn't found, because GetProcAddress then returns
                        // zero; that case returns IntPtr.Zero.
                        InitializeEngine = (TInitializeEngine)Marshal.GetDelegateForFunctionPointer(vPtr, typeof(TInitializeEngine));
                    }
                    catch (Exception)
                    {
                        vCopyData = null;
                        return vRtn;
                    }

                    StringBuilder vLogFilePath = new StringBuilder(FLogFilePath);
                    StringBuilder vLogFileName = new StringBuilder(FLogFileName);
                    // The engine receives the new window's handle as its hWnd, along with the log
                    // settings and the current log-to-file flag.
                    vMap.EngineObjectPointer = InitializeEngine(vLPT_PortNum, vMap.CopyDataHandle,
                                                                                vLogFilePath,
                                                                                vLogFileName,
                                                                                new IntPtr(FLogFileSize),
                                                                                new IntPtr(FTotalLogFile),
                                                                                TLogMessage.WriteToLogFile);
                    // -1 means initialisation failed, and IntPtr.Zero is returned without
                    // recording the engine.
                    if (vMap.EngineObjectPointer != -1)
                    {
                        if (!WaitForHandshakeCompleted(vCopyData)) { return vRtn; }
                        if (FInterval > 0)
                        {
                            vCopyData.EnableHeartbeat = true;
                        }
                        lock (FSynEngineMap)
                        {
                            FSynEngineMap.Add(vMap);
                        }
                        vRtn = vMap.CopyDataHandle;
                    }
                }
            }

            return vRtn;
        }

        /// <summary>
        /// Sets FPathedEngine, which the private overload reads, then runs that overload on
        /// FParent's thread, through Invoke when called from another thread, so the new window
        /// belongs to that thread.
        /// </summary>
        public IntPtr LoadEngine(TCommon.ProductModule aModule, string aPathedEngine, EngineEventHandler aOnProgress, EngineEventHandler aOnComplete, EngineEventHandler aOnLostCommunication)
        {
            IntPtr vRtn = IntPtr.Zero;
            //----------------------------
            FPathedEngine = aPathedEngine;
            //----------------------------
            if (FParent.InvokeRequired)
            {
                vRtn = (IntPtr)FParent.Invoke(new TLoadEngineDelegate(LoadEngine), new object[] { aModule, aOnProgress, aOnComplete, aOnLostCommunication });
            }
            else
            {
                vRtn = LoadEngine(aModule, aOnProgress, aOnComplete, aOnLostCommunication);
            }
            return vRtn;
        }

        public int Execute(IntPtr aEngineHandle, string aXml)
        {
            return BaseExecute(TMsgType.mtExecute, aEngineHandle, aXml);
        }

        public int ExecuteNonDispatch(IntPtr aEngineHandle, string aXml)
        {
            return BaseExecute(TMsgType.mtExecuteNonDispatch, aEngineHandle, aXml);
        }

        /// <summary>
        /// Does nothing for an unknown handle.
        /// </summary>
        public void UnloadEngine(IntPtr aEngineHandle)
        {
            lock (FSynEngineMap)
            {
                int vP = FindEngine(aEngineHandle);
                if (vP == -1) { return; }

                TEngineMap vMap = FSynEngineMap[vP];
                vMap.CopyData.EnableHeartbeat = false;
                if (FActAs == ExecuteMode.OOP)
                {
                    TXmlMessage vOne = new TXmlMessage();
                    // An engine marked as not responding is killed by the helper instead of being
                    // asked to unload.
                    vOne.MsgType = vMap.CopyData.EngineNotResponse ? TMsgType.mtKillEngine : TMsgType.mtUnLoadEngine;
                    vOne.Xml = BuildArgumentXml(aEngineHandle);
                    FCopyData.SendXml(vOne);
                }
                else
                {
                    TFreeEngine FreeEngine = null;
                    // Direct mode looks up the FreeEngine export of the engine's DLL and calls it
                    // only for a responding engine; any exception it throws is ignored, so the
                    // entry is still removed.
                    IntPtr vPtr = TWin32API.GetProcAddress(vMap.hEngineDLLHandle, "FreeEngine");
                    FreeEngine = (TFreeEngine)Marshal.GetDelegateForFunctionPointer(vPtr, typeof(TFreeEngine));
                    if (!vMap.CopyData.EngineNotResponse)
                    {
                        try
                        {
                            FreeEngine(vMap.EngineObjectPointer);
                        }
                        catch (Exception)
                        {
                            ;
                        }
                    }
                }
                vMap.CopyData.Dispose();
                vMap.CopyData = null;
                FSynEngineMap.RemoveAt(vP);
            }
        }

        /// <summary>
        /// OOP only: the helper and the engine are both told to detach, and the entry leaves the
        /// list without any unload request. The event name joins folder, version, engine file name
        /// and LASTCMD, with spaces replaced by underscores; for example Lab52 and eng.dll give
        /// Lab52eng.dll_LASTCMD. Afterwards Cleanup leaves the helper running.
        /// </summary>
        public void DetachEngine(IntPtr aEngineHandle)
        {
            lock (FSynEngineMap)
            {
                int vP = FindEngine(aEngineHandle);
                if (vP == -1) { return; }
                TEngineMap vMap = FSynEngineMap[vP];

                if (FActAs == ExecuteMode.OOP)
                {
                    string vEventName = GetFolderName() + Path.GetFileName(vMap.PathEngine) + " LASTCMD";
                    vEventName = vEventName.Replace(" ", "_");
                    // The named event exists only while the detach messages are sent and is closed
                    // in the finally block.
                    IntPtr vClose = TWin32API.CreateEvent(IntPtr.Zero, false, false, vEventName);

                    try
                    {
                        TXmlMessage vOne = new TXmlMessage();
                        vOne.MsgType = TMsgType.mtDetachEngine;
                        // The helper receives this object's own channel handle, while the engine
                        // below receives its peer handle, TargetHandle.
                        vOne.Xml = this.BuildDetachEngineXml(FCopyData.Handle, vEventName);

                        FCopyData.SendXml(vOne);

                        //-------------------------------------------------------------
                        // 通知子程序解除親子關係                                      
                        //-------------------------------------------------------------
                        vMap.CopyData.EnableHeartbeat = false;

                        // As in UnloadEngine, an engine that doesn't respond gets mtKillEngine
                        // instead.
                        vOne.MsgType = (vMap.CopyData.EngineNotResponse ? TMsgType.mtKillEngine : TMsgType.mtDetachEngine);
                        vOne.Xml = this.BuildDetachEngineXml(vMap.CopyData.TargetHandle, vEventName);
                        vMap.CopyData.SendXml(vOne);

                        FDetachEngine = true;

                        vMap.CopyData.Dispose();
                        vMap.CopyData = null;
                        FSynEngineMap.RemoveAt(vP);
                        //-------------------------------------------------------------
                    }
                    finally
                    {
                        TWin32API.CloseHandle(vClose);
                    }
                }
                else
                {
                    // Direct mode can't detach, so the call only logs and leaves the engine
                    // loaded.
                    TLogMessage.SendLog(LogCategory.PRIVILIA, "*** ERROR: Someone try to detach a directly loaded engine ***");
                }
            }
        }

        /// <summary>
        /// Stops heartbeats for one engine but leaves it loaded and listed; unknown handles are
        /// ignored.
        /// </summary>
        public void StopTimer(IntPtr aEngineHandle)
        {
            lock (FSynEngineMap)
            {
                int vP = FindEngine(aEngineHandle);
                if (vP == -1) { return; }

                TEngineMap vMap = FSynEngineMap[vP];
                vMap.CopyData.EnableHeartbeat = false;
            }
        }

        #endregion Create and Destroy

        # endregion Public methods
    }
}
