/*
 * Keeps one running instance per application folder name and product version by means of a named
 * mutex, and hands a launch's parameter file over to an instance that is already running.
 * IsRunning decides whether another instance holds the mutex; if one does, it finds that
 * instance's main window from a handle file or by scanning processes for the same executable. A
 * later launch then calls NotifyTarget, which copies the parameter file to a temp name, sends the
 * window a message carrying the file's number and brings the window forward. The first instance
 * calls InitSingleton to record its own window handle, and UnInitSingleton to release the mutex.
 * All state is static, so it is shared by every subclass instance in the process.
 */
namespace ZenmeMex.Common.Business {
    using System;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using ZenmeMex.Common.Foundation;
    using ZenmeMex.Common.Business.DebugLog;

    #region TBaseSingleton
    /// <summary>
    /// 對第一個啟動的 QSO 的啟動參數進行檢查
    /// </summary>
    public abstract class TBaseSingleton {
        #region Const

        /// <summary>
        /// handle file name
        /// </summary>
        public const string HANDLE_FILE = "handle.hdl";

        /// <summary>
        /// third parameter file prefix
        /// </summary>
        private const string QSO_FILE_PREFIX = "QSO7";

        /// <summary>
        /// send message timeout value
        /// </summary>
        public const int WAIT_30_SECONDS = 30000;

        #endregion Const

        #region abstract

        protected abstract string GetApplicationPathFromRegedit();

        /// <summary>
        /// application exit function
        /// </summary>
        protected abstract void ApplicationExit();

        #endregion abstract

        /// <summary>
        /// Set by ProcessParameterFile just before it sends the hand-off message; nothing here sets
        /// it back to false.
        /// </summary>
        public static bool IsQAITCall = false;
        /// <summary>
        /// If user have a qso run, we'll notify user by activate
        /// the previous QSO.
        /// </summary>
        private static Mutex FSingleton = null;

        /// <summary>
        /// Is another QSO instance running
        /// </summary>
        private static bool FRunning = true;

        /// <summary>
        /// is mutext created?
        /// </summary>
        private static bool FMutexWasCreated = false;

        /// <summary>
        /// main window handle
        /// </summary>
        private static IntPtr FMainWinHandle = new IntPtr(0);

        /// <summary>
        /// application arguments
        /// </summary>
        private static string[] FArguments = System.Environment.GetCommandLineArgs();

        #region Private function

        /// <summary>
        /// Returns true at once unless the launch carries a QAIT parameter file. Otherwise it
        /// copies args[2] to a fresh temp file named QSO7&lt;n&gt;.xml, deletes the source, and
        /// sends message 1027 with n as wParam to aHandle. Only the number travels in the message,
        /// not the path. It returns false when the copy fails or the send fails or times out.
        /// </summary>
        private bool ProcessParameterFile(IntPtr aHandle) {
            Random Rnd = new Random();
            int temp = 0;
            string targetFile = null;

            try {
                TBaseLogMessage.EnterMethod(LogCategory.Singleton, "ProcessParameterFile");
                StringBuilder sb = new StringBuilder();
                foreach (string s in FArguments) {
                    sb.Append(s + " ");
                }
                TBaseLogMessage.SendLog(LogCategory.Singleton, String.Format("Command-line arguments: {0}", sb.ToString()));

                // For example, "app.exe 1 C:\p.xml" has length 3 and "1" at index 1, so it goes on
                // to the copy, while "app.exe" or "app.exe 2 x" returns true. Once the first test
                // fails, Length > 2 always holds.
                if (FArguments.Length < 3 || (FArguments.Length > 2 && FArguments[1] != "1")) {
                    //第一個參數值 == 1表表示是採用 QAIT 啟動的
                    return true;
                }

                #region copy parameter file

                // Rnd.Next(0, 9999) yields 0 to 9998, and the loop keeps drawing until it finds a
                // name that does not exist yet.
                do {
                    temp = Rnd.Next(0, 9999);
                    targetFile = Path.GetTempPath() + Path.DirectorySeparatorChar +
                        QSO_FILE_PREFIX + temp.ToString() + ".xml";
                } while (File.Exists(targetFile));
                try {
                    // The source file is deleted in the finally even when the copy throws, and
                    // that exception is then logged and turns into a false result.
                    try {
                        File.Copy(FArguments[2], targetFile);
                        TBaseLogMessage.SendLog(LogCategory.Singleton, String.Format("{0} created.", targetFile));
                    } finally {
                        File.Delete(FArguments[2]);
                    }
                } catch (Exception e) {
                    TBaseLogMessage.SendException(LogCategory.Singleton, e);
                    return false;
                }
                #endregion copy parameter file

                #region send message to main window
                #region QAIT process start command
                // The flag is set before the send, so it stays true even if the message fails.
                IsQAITCall = true;
                #endregion QAIT process start command
                UIntPtr sendResult = UIntPtr.Zero;
                IntPtr sendReturn = IntPtr.Zero;
                // SMTO_ABORTIFHUNG makes the call return at once if the target is hung, and
                // SMTO_NOTIMEOUTIFNOTHUNG lifts the 10000 ms limit while the target keeps
                // responding.
                sendReturn = TWin32API.SendMessageTimeout(
                    aHandle, 1027,
                    new IntPtr(temp), IntPtr.Zero, (TWin32API.SendMessageTimeoutFlags.SMTO_ABORTIFHUNG
                    | TWin32API.SendMessageTimeoutFlags.SMTO_NOTIMEOUTIFNOTHUNG), 10000, out sendResult);

                if (sendReturn == IntPtr.Zero) {
                    //返回值為0表示OS 回應 timeout，OS 沒辦法判斷這同時存在的including window 是否有反應 
                    //ERROR CODE = 1460、1400
                    int errCode = Marshal.GetLastWin32Error();
                    if (errCode == 1460) {
                        TBaseLogMessage.SendLog(LogCategory.Singleton, "Send message timeout.");
                    } else if (errCode == 1400) {
                        TBaseLogMessage.SendLog(LogCategory.Singleton, "Invalid window handle.");
                    } else {
                        TBaseLogMessage.SendLog(LogCategory.Singleton, "Unhandle error.");
                    }
                    return false;
                }

                return true;
                #endregion send message to main window
            } finally {
                TBaseLogMessage.ExitMethod(LogCategory.Singleton, "ProcessParameterFile");
            }
        }

        /// <summary>
        /// write the local instance handle for communicate
        /// </summary>
        /// <param name="Handle"></param>
        private void WriteHandleFile(IntPtr Handle) {
            try {
                string appPath = string.Empty;
                // The returned path is joined directly to HANDLE_FILE, so it must end with a
                // directory separator. Any exception is logged and swallowed, so a failed write
                // leaves no handle file, and a later launch then falls back to scanning processes.
                if (!string.IsNullOrEmpty(GetApplicationPathFromRegedit())) {
                    appPath = GetApplicationPathFromRegedit();
                } else {
                    appPath = GetApplicationData();
                }
                File.WriteAllText(appPath + TBaseSingleton.HANDLE_FILE, Handle.ToString());
            } catch (Exception e) {
                TBaseLogMessage.SendException(LogCategory.Singleton, e);
            }
        }

        private string GetTinyProductVersion() {
            return TBaseCommon.GetTinyProductVersion();
        }

        private string GetApplicationData() {
            return TBaseCommon.GetApplicationData();
        }

        #endregion Private function

        #region Public function

        public bool IsRunning() {
            string appName=null;

            string tinyProductVersion = GetTinyProductVersion();
            // The mutex name is the last folder of the base directory plus the tiny product
            // version. Installs in folders with the same name and the same version therefore share
            // one mutex.
            appName = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Name + tinyProductVersion;
            //If the folder name contain '#', createrNew may caused an error.
            //[Solution] Changed to OpenExisting -> catch ex -> Create
            try
            {
                TBaseLogMessage.EnterMethod(LogCategory.Singleton, "IsRunning");
                try
                {
                    // Opening first rather than creating is what detects the other instance.
                    // FRunning starts true and is only cleared here, and it is static, so it is
                    // never set back to true later in the process.
                    // Off Windows the named mutex is seen only inside this process; the name's lock tells.
                    FSingleton = TWin32API.IsNameHeldElsewhere(appName) ? new Mutex() : Mutex.OpenExisting(appName);
                    // Reaching here means the mutex already exists, so FRunning stays true. The
                    // unnamed mutex from the first branch still gives NotifyTarget a non-null
                    // object to close.
                    TBaseLogMessage.SendError(LogCategory.Singleton, String.Format("{0} already created.", appName));
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                    TBaseLogMessage.SendWarning(LogCategory.Singleton, "OpenExisting failed.");
                    FRunning = false;
                }

                if (!FRunning)
                {
                    TBaseLogMessage.SendLog(LogCategory.Singleton, String.Format("Creating mutex: {0}", appName));
                    // Passing initiallyOwned true makes this thread the owner until
                    // UnInitSingleton releases it. If another process created the name between the
                    // failed open and this call, FMutexWasCreated is false and ApplicationExit is
                    // called.
                    FSingleton = new Mutex(true, appName, out FMutexWasCreated);
                    if (!FMutexWasCreated)
                    {
                        TBaseLogMessage.SendError(LogCategory.Singleton, "Unable to create mutex object, quit application");
                        this.ApplicationExit();
                    }
                    TBaseLogMessage.SendLog(LogCategory.Singleton, "I am the first one.");
                }
                else
                {
                    TBaseLogMessage.SendLog(LogCategory.Singleton,"Looks like a QSO7 running");
                    //may be possible target not created initialize
                    string appPath = string.Empty;
                    if (!string.IsNullOrEmpty(GetApplicationPathFromRegedit()))
                    {
                        appPath = GetApplicationPathFromRegedit();
                    }
                    else
                    {
                        appPath = GetApplicationData();
                    }
                    string handlePath = appPath + TBaseSingleton.HANDLE_FILE;
                    // If the file holds text that ParseHandle rejects, FMainWinHandle stays zero
                    // and NotifyTarget later returns false.
                    if (File.Exists(handlePath))
                    {
                        TBaseLogMessage.SendLog(LogCategory.Singleton,"Handle file exists");
                        IntPtr existHandle;
                        if (TBaseCommon.ParseHandle(File.ReadAllText(handlePath), out existHandle))
                        {
                            FMainWinHandle = existHandle;
                        }
                    }
                    //[QSO][Copymetadata]:QSO沒辦法正常執行運作
                    //不排除HANDLE_FILE 不存在的情況
                    else
                    {
                        TBaseLogMessage.SendLog(LogCategory.Singleton,"Handle file not found.");
                        Process curProc = Process.GetCurrentProcess();
                        // Processes whose MainModule cannot be read are skipped. The first other
                        // process running the same executable path wins, and its MainWindowHandle
                        // can be zero when it has no main window.
                        foreach (Process proc in Process.GetProcesses())
                        {
                            try
                            {
                                string path = Path.GetDirectoryName(proc.MainModule.FileName);
                            }
                            catch
                            {
                                continue;
                            }

                            //QAIT 打開Advdba 之外的其他檔案會導致舊的interface 抓不到
                            if (curProc.MainModule.FileName == proc.MainModule.FileName && proc.Id != curProc.Id)
                            {
                                TBaseLogMessage.SendLog(LogCategory.Singleton, "Found another process in the same path.");
                                FMainWinHandle = proc.MainWindowHandle;
                                break;
                            }
                        }
                    }
                }
                return FRunning;
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.Singleton, "IsRunning");
            }
        }

        /// <summary>
        /// The message is sent only when a window handle was found. For a standalone launch,
        /// ProcessParameterFile returns true without sending, so the window is still brought
        /// forward. FSingleton is set only by IsRunning, which must therefore run first. It is
        /// closed here without being released, because this branch never took ownership of it.
        /// </summary>
        public virtual bool NotifyTarget() {
            bool ret = false;
            if (FMainWinHandle != new IntPtr(0) && ProcessParameterFile(FMainWinHandle)) {
                TWin32API.ForceForegroundWindow(FMainWinHandle);
                ret = true;
            } else {
                ret = false;
            }
            
            FSingleton.Close();
            return ret;
        }

        /// <summary>
        /// The first instance records its own window handle, then sends its own parameter file to
        /// that same window. The result of ProcessParameterFile is ignored here.
        /// </summary>
        public void InitSingleton(IntPtr aHandle, TDatabaseType aDatabaseType) {
            WriteHandleFile(aHandle);
            ProcessParameterFile(aHandle);
        }

        public void UnInitSingleton() {
            // ReleaseMutex only succeeds on the thread that owns the mutex, which is the one that
            // created it in IsRunning with initial ownership.
            FSingleton.ReleaseMutex();
            FSingleton.Close();
        }
        /// <summary>
        /// A property that indicates whether it is called by QAIT or not.
        /// </summary>
        /// <returns></returns>
        public bool IsStandaloneLaunch() {
            // This is the same test ProcessParameterFile uses: it is false only with three or more
            // arguments and "1" at index 1.
            return (FArguments.Length < 3 || (FArguments.Length > 2 && FArguments[1] != "1"));
        }

        public string Arguments {
            get {
                // Reads indexes 1 and 2 without checking, so fewer than three command-line
                // arguments raise an IndexOutOfRangeException.
                return FArguments[1] + " " + FArguments[2];
            }
        }

        #endregion Public function
    } 
    #endregion TBaseSingleton
}
