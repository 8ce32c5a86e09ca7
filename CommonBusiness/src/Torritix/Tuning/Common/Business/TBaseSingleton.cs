/*
 * Uses a named mutex to detect whether another instance from the same application folder and
 * version is already running, and hands a command-line parameter file over to that instance's main
 * window. IsRunning has to be called first: it sets the shared mutex and, when another instance
 * exists, the window handle that NotifyTarget uses before closing the mutex. A first instance
 * instead calls InitSingleton with its main form handle, which writes the handle file that later
 * instances read, and calls UnInitSingleton at exit to release the mutex it owns. All state is
 * static, so every derived instance shares it.
 */
using System;
using System.Text;
using System.Threading;
using System.IO;
using System.Diagnostics;
using Torritix.Tuning.Common.Business.DebugLog;
using System.Runtime.InteropServices;

namespace Torritix.Tuning.Common.Business
{
    public abstract class TBaseSingleton
    {
        public const string HANDLE_FILE = "handle.hdl";
        public const int WAIT_30_SECONDS = 30000;
        private const string QSO_FILE_PREFIX = "QSO7";
        private const uint WM_QAIT = 1027;
        private const int ERROR_TIMEOUT = 1460;
        private const int ERROR_INVALID_WINDOW_HANDLE = 1400;
        /// <summary>
        /// Set once a parameter file has been copied and is about to be sent. It is public and
        /// static, and nothing here resets it.
        /// </summary>
        public static bool IsQAITCall = false;

        private static TDatabaseType FDatabaseType = TDatabaseType.None;//From the constructor

        private static Mutex FSingleton = null;
        private static bool FRunning = true;
        private static bool FMutexWasCreated = false;
        private static IntPtr FMainWinHandle = new IntPtr(0);

        private static string[] FArguments = Environment.GetCommandLineArgs();

        protected abstract string GetApplicationPathFromRegedit();

        protected abstract void ApplicationExit();

        /// <summary>
        /// Index 0 of the arguments is the executable, so a hand-over call looks like "exe 1 file".
        /// Returns true when there is nothing to hand over or the message was delivered, and false
        /// when the copy or the send fails.
        /// </summary>
        private bool ProcessParameterFile(IntPtr aHandle)
        {
            Random rnd = new Random();
            int sfxId = 0;
            string fName = null;
            try
            {
                TBaseLogMessage.EnterMethod(LogCategory.Singleton, "ProcessParameterFile");
                StringBuilder sb = new StringBuilder();

                foreach (String item in FArguments)
                {
                    sb.Append(string.Format("{0} ", item));
                }
                TBaseLogMessage.SendLog(LogCategory.Singleton, string.Format("Command-line arguments: {0}", sb.ToString()));
                // Example: "app.exe 1 in.xml" has length 3 and argument 1 equal to "1", so the
                // method goes on; "app.exe" or "app.exe 2 in.xml" returns true at once.
                if ((FArguments.Length < 3) || ((FArguments.Length > 2) && (FArguments[1] != "1")))
                {
                    return true;
                }
                // Next(0, 9999) yields 0 to 9998; the loop draws again until no temp file with
                // that QSO7 name exists.
                do
                {
                    sfxId = rnd.Next(0, 9999);
                    fName = Path.GetTempPath() + Path.DirectorySeparatorChar + QSO_FILE_PREFIX + sfxId.ToString() + ".xml";
                } while (File.Exists(fName));
                try
                {
                    try
                    {
                        File.Copy(FArguments[2], fName);
                        TBaseLogMessage.SendLog(LogCategory.Singleton, string.Format("{0} created.", fName));
                    }
                    finally
                    {
                        // The finally deletes the source even when the copy throws. An exception
                        // from either call is logged and turns into false.
                        File.Delete(FArguments[2]);//delete the old file, keep the new file, old file name is the new file name without extendsion,add the temp direstory.
                    }
                }
                catch (Exception e)
                {
                    TBaseLogMessage.SendException(LogCategory.Singleton, e);
                    return false;
                }
                IsQAITCall = true;
                UIntPtr lpdwResult = UIntPtr.Zero;
                IntPtr Ret = IntPtr.Zero;

                // Only the numeric suffix travels, as wParam. SMTO_ABORTIFHUNG returns at once for
                // a hung window, and the 10000 ms limit applies only while the target is not
                // processing messages.
                Ret = TWin32API.SendMessageTimeout(aHandle, WM_QAIT, new IntPtr(sfxId),
                    IntPtr.Zero, TWin32API.SendMessageTimeoutFlags.SMTO_ABORTIFHUNG | TWin32API.SendMessageTimeoutFlags.SMTO_NOTIMEOUTIFNOTHUNG, 10000, out lpdwResult);
                // A zero return means the send failed. The last Win32 error only chooses which log
                // line is written; every case returns false.
                if (Ret == IntPtr.Zero)
                {
                    int iError = Marshal.GetLastWin32Error();
                    if (iError == ERROR_TIMEOUT)
                    {
                        TBaseLogMessage.SendLog(LogCategory.Singleton, "Send message timeout.");
                    }
                    else if (iError == ERROR_INVALID_WINDOW_HANDLE)
                    {
                        TBaseLogMessage.SendLog(LogCategory.Singleton, "Invalid window handle.");
                    }
                    else
                    {
                        TBaseLogMessage.SendLog(LogCategory.Singleton, "Unhandle error.");
                    }
                    return false;
                }
                return true;
            }
            finally
            {
                TBaseLogMessage.ExitMethod(LogCategory.Singleton, "ProcessParameterFile");
            }
        }

        /// <summary>
        /// Errors are logged and swallowed. Without the file, later instances fall back to the
        /// process search in IsRunning.
        /// </summary>
        private void WriteHandleFile(IntPtr Handle)
        {
            try
            {
                string sPath = string.Empty;
                if (!string.IsNullOrEmpty(GetApplicationPathFromRegedit()))
                {//In QAIT mode, use path from regedit
                    sPath = GetApplicationPathFromRegedit();
                }
                else
                {//Not in QAIT mode, use path from ApplicationData
                    sPath = GetApplicationData();
                }
                // Path and file name are joined with no separator, so the chosen folder path needs
                // a trailing one. IsRunning builds the same name the same way.
                string HandleFileName = sPath + HANDLE_FILE;
                File.WriteAllText(HandleFileName, Handle.ToString());
            }
            catch (Exception ex)
            {
                TBaseLogMessage.SendException(LogCategory.Singleton, ex);
            }
        }

        private string GetTinyProductVersion()
        {
            return TBaseCommon.GetTinyProductVersion();
        }

        private string GetApplicationData()
        {
            return TBaseCommon.GetApplicationData();
        }

        /// <summary>
        /// Returns false when this process became the mutex owner and true when the name already
        /// existed. In the true case it also tries to find the running instance's window for
        /// NotifyTarget.
        /// </summary>
        public bool IsRunning(TDatabaseType aDatabaseType)
        {
            FDatabaseType = aDatabaseType;
            string sName = null;
            string ProductVersion = this.GetTinyProductVersion();

            DirectoryInfo directoryInfo = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // The mutex name is the base folder's name followed by the short product version.
            // Copies in differently named folders, or of other versions, therefore do not see each
            // other.
            sName = directoryInfo.Name + ProductVersion;

            try
            {
                TBaseLogMessage.EnterMethod(LogCategory.Singleton, "IsRunning");
                try
                {
                    // Success means another process created the name; the opened mutex is kept
                    // only so NotifyTarget can close it.
                    FSingleton = Mutex.OpenExisting(sName);
                    TBaseLogMessage.SendError(LogCategory.Singleton, string.Format("{0} already created.", sName));
                }
                catch (WaitHandleCannotBeOpenedException)
                {
                    TBaseLogMessage.SendWarning(LogCategory.Singleton, "OpenExisting failed.");
                    FRunning = false;
                }

                if (!FRunning)
                {
                    TBaseLogMessage.SendLog(LogCategory.Singleton, string.Format("Creating mutex: {0}", sName));
                    // initiallyOwned true makes this process the owner, which UnInitSingleton
                    // later releases. If another process created the name between the failed open
                    // and this call, createdNew is false and ApplicationExit is called.
                    FSingleton = new Mutex(true, sName, out FMutexWasCreated);
                    if (!FMutexWasCreated)
                    {
                        TBaseLogMessage.SendError(LogCategory.Singleton, "Unable to create mutex object, quit application");
                        ApplicationExit();
                    }
                    TBaseLogMessage.SendLog(LogCategory.Singleton, "I am the first one.");
                }
                else
                {
                    IntPtr Handle = new IntPtr(0);
                    TBaseLogMessage.SendLog(LogCategory.Singleton, "Looks like a QSO7 running");

                    string sPath = string.Empty;
                    if (!string.IsNullOrEmpty(GetApplicationPathFromRegedit()))
                    {//In QAIT mode, use path from regedit
                        sPath = GetApplicationPathFromRegedit();
                    }
                    else
                    {//Not in QAIT mode, use path from ApplicationData
                        sPath = GetApplicationData();
                    }
                    string sHandleFileName = sPath + HANDLE_FILE;

                    if (File.Exists(sHandleFileName))
                    {
                        TBaseLogMessage.SendLog(LogCategory.Singleton, "Handle file exists");
                        // If the text does not parse, the handle stays zero and NotifyTarget
                        // returns false.
                        if (TBaseCommon.ParseHandle(File.ReadAllText(sHandleFileName), out Handle))
                        {
                            FMainWinHandle = Handle;
                        }
                    }
                    else
                    {
                        TBaseLogMessage.SendLog(LogCategory.Singleton, "Handle file not found.");
                        // Fallback: look for another process running the same executable path and
                        // take its main window handle. Processes whose main module cannot be read
                        // throw and are skipped.
                        Process CurrentProcess = Process.GetCurrentProcess();
                        Process[] Processes = Process.GetProcesses();
                        foreach (Process item in Processes)
                        {
                            string sProcessPath;
                            try
                            {
                                sProcessPath = Path.GetDirectoryName(item.MainModule.FileName);
                            }
                            catch
                            {
                                continue;
                            }
                            if ((CurrentProcess.MainModule.FileName == item.MainModule.FileName)
                                && (item.Id != CurrentProcess.Id))
                            {
                                TBaseLogMessage.SendLog(LogCategory.Singleton, "Found another process in the same path.");
                                // The first match wins; its MainWindowHandle can be zero, for
                                // example when it has no main window yet.
                                FMainWinHandle = item.MainWindowHandle;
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
        /// Relies on IsRunning having set the handle and the mutex. The window is brought forward
        /// only when a handle exists and the hand-over succeeds; the mutex handle is closed in both
        /// cases.
        /// </summary>
        public virtual bool NotifyTarget()
        {
            bool result = false;

            if ((FMainWinHandle != new IntPtr(0)) && (ProcessParameterFile(FMainWinHandle)))
            {
                TWin32API.ForceForegroundWindow(FMainWinHandle);
                result = true;
            }
            else
            {
                result = false;
            }
            FSingleton.Close();
            return result;
        }

        /// <summary>
        /// Initial tuning Singleton in QSO main entry
        /// </summary>
        /// <param name="aHandle">Main form handle</param>
        public void InitSingleton(IntPtr aHandle, TDatabaseType aDatabaseType)
        {
            FDatabaseType = aDatabaseType;
            // The handle file is written before this instance processes its own arguments, which
            // sends WM_QAIT to its own window.
            WriteHandleFile(aHandle);
            ProcessParameterFile(aHandle);
        }

        /// <summary>
        /// Uninitial tuning singleton in QSO main entry
        /// </summary>
        public void UnInitSingleton()
        {
            // ReleaseMutex throws unless the calling thread owns the mutex, so this has to run on
            // the thread that created it in IsRunning.
            FSingleton.ReleaseMutex();
            FSingleton.Close();
        }

        public bool IsStandaloneLaunch()
        {
            return ((FArguments.Length < 3) || ((FArguments.Length > 2) && FArguments[1] != "1"));
        }
    }
}
