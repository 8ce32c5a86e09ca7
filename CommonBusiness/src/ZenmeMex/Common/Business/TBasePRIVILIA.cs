/*
 * Loads tuning engines and routes XML requests to them by engine handle. Each loaded engine gets
 * its own TCopyData window, and that window's handle is both the key in FEngines and the value
 * callers get back. In OOP mode a helper process is started from a temporary parameter file, and
 * load, unload, detach and kill requests go to it through FCopyData. Otherwise the engine DLL is
 * loaded here and InitializeEngine and FreeEngine are called directly. InitOOP or InitDirect must
 * run before any load, because BaseCreate creates FCopyData, and Cleanup is the last call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using ZenmeMex.Common.Business.DebugLog;
using ZenmeMex.Common.Foundation;

namespace ZenmeMex.Common.Business
{
    /// <summary>
    /// Host of the tuning engines. An engine runs either in this process (its DLL loaded directly)
    /// or in a helper process (OOP); either way it is reached through its own TCopyData window,
    /// whose handle is the engine handle callers get back. The UI side supplies the copy-data
    /// window, the UI-thread call and the message pump.
    /// </summary>
    public abstract class TBasePRIVILIA
    {
        /// <summary>
        /// Body for messages whose type alone carries the meaning, such as debug on or off and
        /// close OOP.
        /// </summary>
        private const string DUMMY_XML = "<Dummy/>";
        /// <summary>
        /// Access right passed to OpenEvent. The ready event is only tested for existence and then
        /// closed.
        /// </summary>
        private const uint cSynchronize = 0x00100000;

        /// <summary>
        /// Same parameters as the protected LoadEngine, for subclasses that hand the load to
        /// another thread.
        /// </summary>
        protected delegate IntPtr TLoadEngineDelegate(TBaseCommon.ProductModule aModule, EngineEventHandler aOnProgress, EngineEventHandler aOnComplete, EngineEventHandler aOnLostCommunication);

        /// <summary>
        /// Returns the engine object later passed to FreeEngine. LoadEngine treats -1 as failure.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        private delegate int TInitializeEngine(IntPtr Caller, IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder lpLogFilePath, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder lpLogFileName, IntPtr dwLogFileSize, IntPtr dwTotalLogFile, bool fSetLogDebug);

        /// <summary>
        /// Takes the value InitializeEngine returned.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.Winapi)]
        private delegate void TFreeEngine(int iEngine);

        /// <summary>
        /// One entry per loaded engine. EngineDLL and EngineObject are set only in direct mode.
        /// </summary>
        private class TEngineMap
        {
            public TCopyData CopyData;
            /// <summary>
            /// The engine's TCopyData window handle, which is the key FindEngine searches for.
            /// </summary>
            public IntPtr Handle;
            public int EngineObject;
            public IntPtr EngineDLL;
            /// <summary>
            /// Kept so DetachEngine can build the event name from the engine's file name.
            /// </summary>
            public string PathEngine;
        }

        /// <summary>
        /// Guarded by locking the list itself. Every caller of FindEngine holds that lock.
        /// </summary>
        private readonly List<TEngineMap> FEngines = new List<TEngineMap>();
        private bool FOOP;
        private bool FShowIcon;
        private uint FInterval;
        private string FLogFilePath = string.Empty;
        private string FLogFileName = string.Empty;
        private int FLogFileSize;
        private int FTotalLogFile;
        /// <summary>
        /// The fields from here to FExtraArguments are set only by InitOOP and used only when
        /// starting the helper.
        /// </summary>
        private string FPathedOOP = string.Empty;
        private string FOOPAppName = string.Empty;
        private string FExtraArguments = string.Empty;
        private string FPathedEngine = string.Empty;
        /// <summary>
        /// Empty until GetOrCreateOOP starts the helper. ParameterXml sends it as EventName.
        /// </summary>
        private string FReadyName = string.Empty;
        /// <summary>
        /// Created by BaseCreate in both modes; the helper process talks to this window.
        /// </summary>
        private TCopyData FCopyData;
        private Process FOOP_Process;
        /// <summary>
        /// Set once any engine is detached. Cleanup then leaves the helper process running.
        /// </summary>
        private bool FDetachEngine;

        /// <summary>The UI object the copy-data windows live in.</summary>
        public object Parent { get; private set; }

        protected abstract TCopyData CreateCopyData();
        protected abstract IntPtr LoadEngineSynchronization(TBaseCommon.ProductModule aModule, EngineEventHandler aOnProgress, EngineEventHandler aOnComplete, EngineEventHandler aOnLostCommunication);
        protected abstract void ApplicationDoEvent();

        /// <summary>
        /// Must run before any load or send, since every OOP path uses FCopyData.
        /// </summary>
        private void BaseCreate(bool aOOP, bool aShowTrayIcon, uint aHeartbeatInterval, string aLogFilePath, string aLogFileName, int aLogFileSize, int aTotalLogFile, object aSender)
        {
            FOOP = aOOP;
            FShowIcon = aShowTrayIcon;
            FInterval = aHeartbeatInterval;
            FLogFilePath = aLogFilePath;
            FLogFileName = aLogFileName;
            FLogFileSize = aLogFileSize;
            FTotalLogFile = aTotalLogFile;
            Parent = aSender;
            FCopyData = CreateCopyData();
            FCopyData.Parent = aSender;
            FCopyData.Text = "ToOtherTQSOI";
        }

        public void InitOOP(string aPathedOOP, string aOOPAppName, bool aShowTrayIcon, uint aHeartbeatInterval, string aLogFilePath, string aLogFileName, int aLogFileSize, int aTotalLogFile, object aSender, string aExtraArguments)
        {
            // Off Windows the helper process cannot be reached (no named events, no WM_COPYDATA between processes):
            // the engine is loaded into this process, as InitDirect does.
            BaseCreate(Environment.OSVersion.Platform == PlatformID.Win32NT, aShowTrayIcon, aHeartbeatInterval, aLogFilePath, aLogFileName, aLogFileSize, aTotalLogFile, aSender);
            FPathedOOP = aPathedOOP;
            FOOPAppName = aOOPAppName;
            // A null value becomes empty so the command line in GetOrCreateOOP can still be
            // concatenated.
            FExtraArguments = aExtraArguments ?? string.Empty;
        }

        public void InitDirect(uint aHeartbeatInterval, string aLogFilePath, string aLogFileName, int aLogFileSize, int aTotalLogFile, object aSender)
        {
            BaseCreate(false, false, aHeartbeatInterval, aLogFilePath, aLogFileName, aLogFileSize, aTotalLogFile, aSender);
        }

        /// <summary>Forwards the debug flag to every engine, and to the helper process in OOP mode.</summary>
        public bool DebugOn
        {
            set
            {
                // One message object is reused for every send.
                TXmlMessage vOne = new TXmlMessage(value ? TMsgType.mtDebugOn : TMsgType.mtDebugOff, DUMMY_XML);
                lock (FEngines)
                    foreach (TEngineMap vMap in FEngines)
                        vMap.CopyData.SendXml(vOne);
                // The helper gets the flag only after it has been started.
                if (FOOP && FOOP_Process != null)
                    FCopyData.SendXml(vOne);
            }
        }

        /// <summary>
        /// Built twice: with FCopyData.Handle for the helper's start-up file, and with an engine
        /// window's handle for the load message. The ProcessID node carries FCopyData.Handle, as
        /// written.
        /// </summary>
        private string ParameterXml(IntPtr aCopyDataHandle)
        {
            StringBuilder vSb = new StringBuilder();
            using (XmlWriter vW = XmlWriter.Create(vSb, TBaseXMLOperator.InterWriteSettings))
            {
                vW.WriteStartDocument();
                vW.WriteStartElement("Arguments");
                TBaseXMLOperator.WriteNode(vW, "Caller", "2", true);
                TBaseXMLOperator.WriteNode(vW, "AppDisplayName", FOOPAppName, true);
                TBaseXMLOperator.WriteNode(vW, "ProcessID", FCopyData.Handle.ToString(), false);
                TBaseXMLOperator.WriteNode(vW, "CopyDataHandle", aCopyDataHandle.ToString(), false);
                TBaseXMLOperator.WriteNode(vW, "ShowTrayIcon", FShowIcon.ToString(), false);
                TBaseXMLOperator.WriteNode(vW, "EnginePath", FPathedEngine, true);
                TBaseXMLOperator.WriteNode(vW, "LogFilePath", FLogFilePath, true);
                TBaseXMLOperator.WriteNode(vW, "LogFileName", FLogFileName, true);
                TBaseXMLOperator.WriteNode(vW, "LogFileSize", FLogFileSize.ToString(), true);
                TBaseXMLOperator.WriteNode(vW, "TotalLogFile", FTotalLogFile.ToString(), true);
                TBaseXMLOperator.WriteNode(vW, "LogDebug", TBaseLogMessage.WriteToLogFile.ToString(), true);
                TBaseXMLOperator.WriteNode(vW, "EventName", FReadyName, true);
                vW.WriteEndDocument();
            }
            return vSb.ToString();
        }

        /// <summary>
        /// The EventName node is left out when aEventName is null, as UnloadEngine passes it.
        /// </summary>
        private string HandleXml(IntPtr aCopyDataHandle, string aEventName)
        {
            StringBuilder vSb = new StringBuilder();
            using (XmlWriter vW = XmlWriter.Create(vSb, TBaseXMLOperator.InterWriteSettings))
            {
                vW.WriteStartDocument();
                vW.WriteStartElement("Arguments");
                TBaseXMLOperator.WriteNode(vW, "CopyDataHandle", aCopyDataHandle.ToString(), false);
                if (aEventName != null)
                    TBaseXMLOperator.WriteNode(vW, "EventName", aEventName, false);
                vW.WriteEndDocument();
            }
            return vSb.ToString();
        }

        /// <summary>Pumps messages until the engine's window has answered the handshake; 60 seconds at most.</summary>
        private bool WaitForHandshake(TCopyData aCopyData)
        {
            DateTime vStart = DateTime.Now;
            while (aCopyData.HandshakeStatus == TInitialHandshake.hsWaiting)
            {
                if ((DateTime.Now - vStart).TotalSeconds > 60)
                    return false;
                // Pumping lets the waiting thread's windows handle incoming messages while the
                // loop checks the status again.
                ApplicationDoEvent();
                System.Threading.Thread.Sleep(1);
            }
            return true;
        }

        /// <summary>Folder name of the program plus its side-by-side version: the prefix of the named events.</summary>
        private string GetFolderName()
        {
            // TrimEnd makes GetFileName return the last folder. For example, "C:\App\" gives
            // "App". A drive root gives an empty name, and "QSOO" is used instead.
            string vRtn = Path.GetFileName(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/'));
            if (string.IsNullOrEmpty(vRtn))
                vRtn = "QSOO";
            // Dots and line breaks are stripped from the version file's text. For example, "App"
            // with "1.2.3" gives "App123".
            return vRtn + File.ReadAllText(TBaseCommon.GetSideBySideVersionFilename()).Replace(".", string.Empty).Replace(Environment.NewLine, string.Empty);
        }

        /// <summary>Starts the helper process (or keeps the running one); true once it has created its ready event. Exit code 3 means it re-attached kept engines.</summary>
        private bool GetOrCreateOOP(out bool aReAttached)
        {
            aReAttached = false;
            // A running helper is reused. The result is whether it responds, and aReAttached stays
            // false.
            if (FOOP_Process != null && !FOOP_Process.HasExited)
                return FOOP_Process.Responding;
            FReadyName = GetFolderName().Replace(" ", string.Empty) + "ReadyNow";
            // The parameter XML goes to a temporary file whose quoted path is the first argument.
            // Trim drops the trailing space when there are no extra arguments.
            string vParamFile = Path.GetTempFileName();
            File.WriteAllText(vParamFile, ParameterXml(FCopyData.Handle));
            ProcessStartInfo vInfo = new ProcessStartInfo(FPathedOOP, ("\"" + vParamFile + "\" " + FExtraArguments).Trim());
            try
            {
                int vTries = 0;
                FOOP_Process = Process.Start(vInfo);
                // No time limit: the loop polls every 100 ms until the process exits or its ready
                // event exists.
                while (true)
                {
                    if (FOOP_Process.HasExited)
                    {
                        // Exit code 3 returns true with aReAttached set, so LoadEngine sends
                        // mtReAttachEngine instead of mtLoadEngine.
                        if (FOOP_Process.ExitCode == 3)
                            return aReAttached = true;
                        // Exit code 7 restarts the helper at most twice. vTries goes 1, 2, then 3
                        // > 2 fails, so there are three starts in all. Any other exit code fails
                        // at once.
                        if (FOOP_Process.ExitCode != 7 || ++vTries > 2)
                            return false;
                        FOOP_Process = Process.Start(vInfo);
                    }
                    else
                    {
                        // Opening the named event succeeds only after the helper has created it.
                        IntPtr vEvent = TWin32API.OpenEvent(cSynchronize, false, FReadyName);
                        if (vEvent != IntPtr.Zero)
                        {
                            TWin32API.CloseHandle(vEvent);
                            return true;
                        }
                    }
                    // Drops the cached process data before the next HasExited check.
                    FOOP_Process.Refresh();
                    System.Threading.Thread.Sleep(100);
                    ApplicationDoEvent();
                }
            }
            catch (Exception e)
            {
                TBaseLogMessage.SendException(LogCategory.PRIVILIA, e);
                return false;
            }
        }

        /// <summary>Loads FPathedEngine; runs on the UI thread. Returns the engine handle, IntPtr.Zero on failure.</summary>
        protected IntPtr LoadEngine(TBaseCommon.ProductModule aModule, EngineEventHandler aOnProgress, EngineEventHandler aOnComplete, EngineEventHandler aOnLostCommunication)
        {
            // A new window per engine. Its handle becomes the engine handle the caller later
            // passes to Execute and UnloadEngine.
            TCopyData vCopyData = CreateCopyData();
            vCopyData.Parent = Parent;
            vCopyData.Text = "To: " + Path.GetFileName(FPathedEngine);
            // Creates the dispatch queue for this window.
            vCopyData.WithQueue = true;
            vCopyData.OnProgress = aOnProgress;
            vCopyData.OnComplete = aOnComplete;
            vCopyData.OnLostCommunication = aOnLostCommunication;
            // Sets the timer interval without starting it. With 0 and no timer yet, nothing
            // happens.
            vCopyData.HBInterval = FInterval;
            // The handle is read now because the helper or InitializeEngine needs it to address
            // replies.
            TEngineMap vMap = new TEngineMap { CopyData = vCopyData, Handle = vCopyData.Handle, PathEngine = FPathedEngine };

            if (FOOP)
            {
                bool vReAttached;
                // The helper's own window must finish its handshake on FCopyData before the load
                // request can be sent.
                if (!GetOrCreateOOP(out vReAttached) || !WaitForHandshake(FCopyData))
                    return IntPtr.Zero;
                TXmlMessage vMsg = new TXmlMessage(vReAttached ? TMsgType.mtReAttachEngine : TMsgType.mtLoadEngine, ParameterXml(vMap.Handle));
                // The one-argument SendXml waits for up to 10000 ms. A result of 0 means the send
                // failed or timed out.
                if (FCopyData.SendXml(vMsg) == 0)
                    return IntPtr.Zero;
            }
            else
            {
                // Direct mode: the DLL is loaded into this process.
                vMap.EngineDLL = TWin32API.LoadLibrary(FPathedEngine);
                if (vMap.EngineDLL == IntPtr.Zero)
                    return IntPtr.Zero;
                IntPtr vPtr = TWin32API.GetProcAddress(vMap.EngineDLL, "InitializeEngine");
                if (vPtr == IntPtr.Zero)
                    return IntPtr.Zero;
                TInitializeEngine vInit = (TInitializeEngine)Marshal.GetDelegateForFunctionPointer(vPtr, typeof(TInitializeEngine));
                // SingleOptimizer passes 1 as the first argument; other modules pass 0.
                vMap.EngineObject = vInit(new IntPtr(aModule == TBaseCommon.ProductModule.SingleOptimizer ? 1 : 0), vMap.Handle,
                    new StringBuilder(FLogFilePath), new StringBuilder(FLogFileName), new IntPtr(FLogFileSize), new IntPtr(FTotalLogFile), TBaseLogMessage.WriteToLogFile);
                if (vMap.EngineObject == -1)
                    return IntPtr.Zero;
            }
            // Second handshake, this time with the engine on the new window, in both modes.
            if (!WaitForHandshake(vCopyData))
                return IntPtr.Zero;
            // Without this check, EnableHeartbeat would create a default 3000 ms timer even when
            // the interval was configured as 0.
            if (FInterval > 0)
                vCopyData.EnableHeartbeat = true;
            // Only engines that finished every step are registered, so a failed load never reaches
            // FindEngine.
            lock (FEngines)
                FEngines.Add(vMap);
            return vMap.Handle;
        }

        public IntPtr LoadEngine(TBaseCommon.ProductModule aModule, string aPathedEngine, EngineEventHandler aOnProgress, EngineEventHandler aOnComplete, EngineEventHandler aOnLostCommunication)
        {
            // The abstract hook gets no path, so the protected LoadEngine and ParameterXml read it
            // from this field.
            FPathedEngine = aPathedEngine;
            return LoadEngineSynchronization(aModule, aOnProgress, aOnComplete, aOnLostCommunication);
        }

        private TEngineMap FindEngine(IntPtr aEngineHandle)
        {
            // Returns null for an unknown handle.
            return FEngines.Find(m => m.Handle == aEngineHandle);
        }

        /// <summary>Returns -1 for an unknown engine handle, otherwise the engine's answer.</summary>
        private int BaseExecute(TMsgType aMsgType, IntPtr aEngineHandle, string aXml)
        {
            TEngineMap vMap;
            // Only the lookup holds the lock, so a long send does not block other callers of
            // FEngines.
            lock (FEngines)
                vMap = FindEngine(aEngineHandle);
            if (vMap == null)
                return -1;
            // For execute types this is the engine's own result, which is logged as the request
            // ID. A target that is not ready gives ecRetCopyDataTargetHandleErr.
            int vRtn = vMap.CopyData.SendXml(new TXmlMessage(aMsgType, aXml));
            TBaseLogMessage.SendLog(LogCategory.PRIVILIA, "TXmlMessage.Xml: " + string.Format("(Request ID={0}): ", vRtn) + aXml);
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

        /// <summary>An engine that stopped answering is killed instead of unloaded. Unknown handles are ignored.</summary>
        public void UnloadEngine(IntPtr aEngineHandle)
        {
            lock (FEngines)
            {
                TEngineMap vMap = FindEngine(aEngineHandle);
                if (vMap == null)
                    return;
                // Disabling the heartbeat waits for a running heartbeat send to end before the
                // window is disposed below.
                vMap.CopyData.EnableHeartbeat = false;
                if (FOOP)
                    FCopyData.SendXml(new TXmlMessage(vMap.CopyData.EngineNotResponse ? TMsgType.mtKillEngine : TMsgType.mtUnLoadEngine, HandleXml(aEngineHandle, null)));
                else if (!vMap.CopyData.EngineNotResponse)
                {
                    // In direct mode, FreeEngine is called only while the engine still answers.
                    IntPtr vPtr = TWin32API.GetProcAddress(vMap.EngineDLL, "FreeEngine");
                    if (vPtr != IntPtr.Zero)
                        ((TFreeEngine)Marshal.GetDelegateForFunctionPointer(vPtr, typeof(TFreeEngine)))(vMap.EngineObject);
                }
                // The entry is removed only after its window has been disposed.
                vMap.CopyData.Dispose();
                FEngines.Remove(vMap);
            }
        }

        /// <summary>OOP only: the helper and the engine break away so the engine outlives this process.</summary>
        public void DetachEngine(IntPtr aEngineHandle)
        {
            lock (FEngines)
            {
                TEngineMap vMap = FindEngine(aEngineHandle);
                if (vMap == null)
                    return;
                if (!FOOP)
                {
                    TBaseLogMessage.SendLog(LogCategory.PRIVILIA, "*** ERROR: Someone try to detach a directly loaded engine ***");
                    return;
                }
                // Folder name, engine file name and " LASTCMD", with spaces made underscores. For
                // example, "App123" and "eng.dll" give "App123eng.dll_LASTCMD".
                string vEventName = (GetFolderName() + Path.GetFileName(vMap.PathEngine) + " LASTCMD").Replace(" ", "_");
                // Created before either message names it. The handle is closed in the finally
                // block.
                IntPtr vClose = TWin32API.CreateEvent(IntPtr.Zero, false, false, vEventName);
                try
                {
                    // The helper gets its own window handle and the event name.
                    FCopyData.SendXml(new TXmlMessage(TMsgType.mtDetachEngine, HandleXml(FCopyData.Handle, vEventName)));
                    vMap.CopyData.EnableHeartbeat = false;
                    // The engine gets the same event name through its own window, addressed by
                    // TargetHandle.
                    vMap.CopyData.SendXml(new TXmlMessage(vMap.CopyData.EngineNotResponse ? TMsgType.mtKillEngine : TMsgType.mtDetachEngine, HandleXml(vMap.CopyData.TargetHandle, vEventName)));
                    FDetachEngine = true;
                    vMap.CopyData.Dispose();
                    FEngines.Remove(vMap);
                }
                finally
                {
                    TWin32API.CloseHandle(vClose);
                }
            }
        }

        /// <summary>Unloads every engine and closes the helper unless engines were detached to it.</summary>
        public void Cleanup()
        {
            // Each UnloadEngine call removes FEngines[0], so the loop ends. Re-entering the same
            // lock inside UnloadEngine is allowed.
            lock (FEngines)
                while (FEngines.Count > 0)
                    UnloadEngine(FEngines[0].Handle);
            if (FOOP && FOOP_Process != null && !FDetachEngine)
            {
                // mtCloseOOP asks the helper to close. If the send returns 0, the process is
                // killed.
                if (!FOOP_Process.HasExited && FCopyData.SendXml(new TXmlMessage(TMsgType.mtCloseOOP, DUMMY_XML)) == 0)
                    FOOP_Process.Kill();
                FOOP_Process.Close();
            }
            // Created in both modes, so it is disposed here even without a helper.
            if (FCopyData != null)
            {
                FCopyData.Dispose();
                FCopyData = null;
            }
        }
    }
}
