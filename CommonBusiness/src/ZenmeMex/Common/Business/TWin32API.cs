using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace ZenmeMex.Common.Business
{
    /// <summary>
    /// The Windows calls the program makes: window messages, INI files, foreground window, DPAPI,
    /// engine loading. INI files are read and written here in managed code with the Windows rules.
    /// Where user32 is missing (Mono on Linux), messages to windows of this program go straight to
    /// the window's own WndProc on its thread, and messages to another program's window are posted to
    /// it through the X server.
    /// </summary>
    public static class TWin32API
    {
        public const uint WM_CLOSE = 0x0010;
        public const int GWL_WNDPROC = -4;

        public enum WindowsMessage : uint
        {
            WM_CLOSE = 0x0010,
            WM_COPYDATA = 0x004A
        }

        [Flags]
        public enum SendMessageTimeoutFlags : uint
        {
            SMTO_NORMAL = 0x0,
            SMTO_BLOCK = 0x1,
            SMTO_ABORTIFHUNG = 0x2,
            SMTO_NOTIMEOUTIFNOTHUNG = 0x8
        }

        [Flags]
        public enum CryptProtectFlags : uint
        {
            CRYPTPROTECT_UI_FORBIDDEN = 0x1,
            CRYPTPROTECT_LOCAL_MACHINE = 0x4
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct DATA_BLOB
        {
            public uint cbData;
            public IntPtr pbData;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left, Top, Right, Bottom;
        }

        private static readonly bool FWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;

        private static class Native
        {
            [DllImport("user32.dll", CharSet = CharSet.Auto)]
            public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
            [DllImport("user32.dll", SetLastError = true)]
            public static extern bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
            [DllImport("user32.dll", SetLastError = true, CharSet = CharSet.Auto)]
            public static extern IntPtr SendMessageTimeout(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam, SendMessageTimeoutFlags fuFlags, uint uTimeout, out UIntPtr lpdwResult);
            [DllImport("user32.dll")]
            public static extern uint GetWindowLong(IntPtr hWnd, int nIndex);
            [DllImport("user32.dll")]
            public static extern IntPtr GetParent(IntPtr hWnd);
            [DllImport("user32.dll")]
            public static extern IntPtr GetAncestor(IntPtr hWnd, uint gaFlags);
            [DllImport("user32.dll")]
            public static extern bool SetForegroundWindow(IntPtr hWnd);
            [DllImport("user32.dll")]
            public static extern bool IsIconic(IntPtr hWnd);
            [DllImport("user32.dll")]
            public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
            [DllImport("user32.dll")]
            public static extern bool IsWindow(IntPtr hWnd);
            [DllImport("user32.dll")]
            public static extern bool IsHungAppWindow(IntPtr hWnd);
            [DllImport("user32.dll")]
            public static extern bool InSendMessage();
            [DllImport("user32.dll")]
            public static extern bool ReplyMessage(IntPtr lResult);
            [DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
            public static extern int NetGetJoinInformation(string server, out IntPtr domain, out int status);
            [DllImport("netapi32.dll")]
            public static extern int NetApiBufferFree(IntPtr buffer);
        }

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);
        [DllImport("user32.dll")]
        public static extern bool ScreenToClient(IntPtr hWnd, ref Point lpPoint);
        [DllImport("user32.dll")]
        public static extern IntPtr ChildWindowFromPoint(IntPtr hWndParent, Point point);
        [DllImport("crypt32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern bool CryptProtectData(ref DATA_BLOB pDataIn, string szDataDescr, ref DATA_BLOB pOptionalEntropy, IntPtr pvReserved, IntPtr pPromptStruct, CryptProtectFlags dwFlags, ref DATA_BLOB pDataOut);
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, string lpName);
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
        public static extern IntPtr OpenEvent(uint dwDesiredAccess, bool bInheritHandle, string lpName);
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern bool CloseHandle(IntPtr hObject);
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Unicode, EntryPoint = "LoadLibrary")]
        private static extern IntPtr WinLoadLibrary(string lpFileName);
        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Ansi, EntryPoint = "GetProcAddress")]
        private static extern IntPtr WinGetProcAddress(IntPtr hModule, string procName);
        [DllImport("libdl.so.2")] private static extern IntPtr dlopen(string aFile, int aMode);
        [DllImport("libdl.so.2")] private static extern IntPtr dlsym(IntPtr aHandle, string aName);

        /// <summary>Off Windows the engine library is a shared object, loaded by dlopen (backslashes read as slashes).</summary>
        public static IntPtr LoadLibrary(string lpFileName)
        {
            return FWindows ? WinLoadLibrary(lpFileName) : dlopen(lpFileName.Replace('\\', '/'), 2 /* RTLD_NOW */);
        }

        public static IntPtr GetProcAddress(IntPtr hModule, string procName)
        {
            return FWindows ? WinGetProcAddress(hModule, procName) : dlsym(hModule, procName);
        }

        #region window messages

        private static readonly MethodInfo FWndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>Windows that answer a sent message on the sender's thread (an in-process engine's message window, which
        /// touches no control). On Windows a UI thread waiting for a lock still handles the messages sent to its windows; off
        /// Windows it handles none, so a sender holding that lock would wait for it for ever.</summary>
        private static readonly HashSet<IntPtr> FAnswerOnSendersThread = new HashSet<IntPtr>();

        public static void AnswerOnSendersThread(IntPtr hWnd)
        {
            lock (FAnswerOnSendersThread)
                FAnswerOnSendersThread.Add(hWnd);
        }

        /// <summary>Hands the message to the window's WndProc on its own thread; null when the handle is no window of this program.</summary>
        private static IntPtr? Deliver(IntPtr hWnd, int aMsg, IntPtr wParam, IntPtr lParam, bool aPost)
        {
            Control vCtrl = Control.FromHandle(hWnd);
            if (vCtrl == null)
                return X11.Post(hWnd, aMsg, wParam, lParam) ? IntPtr.Zero : (IntPtr?)null;
            if (vCtrl.IsDisposed)
                return null;
            Func<IntPtr> vSend = () =>
            {
                object[] vArgs = { Message.Create(hWnd, aMsg, wParam, lParam) };
                FWndProc.Invoke(vCtrl, vArgs);
                return ((Message)vArgs[0]).Result;
            };
            if (aPost)
            {
                vCtrl.BeginInvoke(vSend);
                return IntPtr.Zero;
            }
            bool lAnyThread;
            lock (FAnswerOnSendersThread)
                lAnyThread = FAnswerOnSendersThread.Contains(hWnd);
            return vCtrl.InvokeRequired && !lAnyThread ? (IntPtr)vCtrl.Invoke(vSend) : vSend();
        }

        /// <summary>
        /// Mono's window handles are X window ids, and Mono's message loop takes a ClientMessage of its
        /// posted-message atom as a posted message (ptr1 window, ptr2 message, ptr3 wParam, ptr4 lParam).
        /// A window of another Mono program on this display gets the message that way; no answer comes back.
        /// </summary>
        private static class X11
        {
            [StructLayout(LayoutKind.Sequential, Size = 192)] // the size of XEvent
            private struct XClientMessageEvent
            {
                public int type;
                public IntPtr serial;
                public int send_event;
                public IntPtr display, window, message_type;
                public int format;
                public IntPtr ptr1, ptr2, ptr3, ptr4, ptr5;
            }

            private delegate int ErrorHandler(IntPtr aDisplay, IntPtr aError);
            private static readonly ErrorHandler FOnError = (d, e) => { FFailed = true; return 0; };
            private static bool FFailed;

            [DllImport("libX11")] private static extern IntPtr XOpenDisplay(IntPtr aName);
            [DllImport("libX11")] private static extern int XCloseDisplay(IntPtr aDisplay);
            [DllImport("libX11")] private static extern IntPtr XInternAtom(IntPtr aDisplay, string aName, bool aOnlyIfExists);
            [DllImport("libX11")] private static extern int XSendEvent(IntPtr aDisplay, IntPtr aWindow, bool aPropagate, IntPtr aMask, ref XClientMessageEvent aEvent);
            [DllImport("libX11")] private static extern int XSync(IntPtr aDisplay, bool aDiscard);
            [DllImport("libX11")] private static extern IntPtr XSetErrorHandler(IntPtr aHandler);

            /// <summary>False when there is no display or no such window.</summary>
            public static bool Post(IntPtr hWnd, int aMsg, IntPtr wParam, IntPtr lParam)
            {
                IntPtr vDisplay;
                try { vDisplay = XOpenDisplay(IntPtr.Zero); }
                catch (DllNotFoundException) { return false; }
                if (vDisplay == IntPtr.Zero)
                    return false;
                lock (FOnError)
                {
                    FFailed = false;
                    IntPtr vPrevious = XSetErrorHandler(Marshal.GetFunctionPointerForDelegate(FOnError));
                    try
                    {
                        XClientMessageEvent vEvent = new XClientMessageEvent { type = 33 /* ClientMessage */, display = vDisplay, window = hWnd, format = 32,
                            message_type = XInternAtom(vDisplay, "_SWF_PostMessageAtom", false), ptr1 = hWnd, ptr2 = new IntPtr(aMsg), ptr3 = wParam, ptr4 = lParam };
                        XSendEvent(vDisplay, hWnd, false, IntPtr.Zero, ref vEvent);
                        XSync(vDisplay, false);
                    }
                    finally
                    {
                        XSetErrorHandler(vPrevious);
                        XCloseDisplay(vDisplay);
                    }
                    return !FFailed;
                }
            }
        }

        public static IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam)
        {
            if (FWindows)
                return Native.SendMessage(hWnd, Msg, wParam, lParam);
            return Deliver(hWnd, Msg, wParam, lParam, false) ?? IntPtr.Zero;
        }

        public static bool PostMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam)
        {
            if (FWindows)
                return Native.PostMessage(hWnd, Msg, wParam, lParam);
            return Deliver(hWnd, (int)Msg, wParam, lParam, true).HasValue;
        }

        /// <summary>Returns zero when the window is not reached, otherwise non-zero with the window's answer in lpdwResult.</summary>
        public static IntPtr SendMessageTimeout(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam, SendMessageTimeoutFlags fuFlags, uint uTimeout, out UIntPtr lpdwResult)
        {
            if (FWindows)
                return Native.SendMessageTimeout(hWnd, Msg, wParam, lParam, fuFlags, uTimeout, out lpdwResult);
            IntPtr? vResult = Deliver(hWnd, (int)Msg, wParam, lParam, false);
            lpdwResult = vResult.HasValue ? new UIntPtr(unchecked((ulong)vResult.Value.ToInt64())) : UIntPtr.Zero;
            return vResult.HasValue ? new IntPtr(1) : IntPtr.Zero;
        }

        public static bool InSendMessage()
        {
            return FWindows && Native.InSendMessage();
        }

        public static bool ReplyMessage(IntPtr lResult)
        {
            return FWindows && Native.ReplyMessage(lResult);
        }

        #endregion

        #region windows

        public static uint GetWindowLong(IntPtr hWnd, int nIndex)
        {
            if (FWindows)
                return Native.GetWindowLong(hWnd, nIndex);
            // A window of this program has a window procedure; any other handle has none here.
            return nIndex == GWL_WNDPROC && Control.FromHandle(hWnd) != null ? 1u : 0u;
        }

        public static IntPtr GetParent(IntPtr hWnd)
        {
            if (FWindows)
                return Native.GetParent(hWnd);
            Control vCtrl = Control.FromHandle(hWnd);
            return vCtrl != null && vCtrl.Parent != null ? vCtrl.Parent.Handle : IntPtr.Zero;
        }

        public static IntPtr GetRootParent(IntPtr hWnd)
        {
            if (FWindows)
                return Native.GetAncestor(hWnd, 2 /* GA_ROOT */);
            Control vCtrl = Control.FromHandle(hWnd);
            return vCtrl != null ? (vCtrl.TopLevelControl ?? vCtrl).Handle : IntPtr.Zero;
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            if (FWindows)
                return Native.SetForegroundWindow(hWnd);
            Form vForm = Control.FromHandle(hWnd) as Form;
            if (vForm == null)
                return false;
            vForm.BeginInvoke(new Action(vForm.Activate));
            return true;
        }

        /// <summary>Restores a minimised window and brings it to the front.</summary>
        public static void ForceForegroundWindow(IntPtr hWnd)
        {
            if (FWindows && Native.IsIconic(hWnd))
                Native.ShowWindow(hWnd, 9 /* SW_RESTORE */);
            Form vForm = FWindows ? null : Control.FromHandle(hWnd) as Form;
            if (vForm != null)
                vForm.BeginInvoke(new Action(() => { if (vForm.WindowState == FormWindowState.Minimized) vForm.WindowState = FormWindowState.Normal; }));
            SetForegroundWindow(hWnd);
        }

        /// <summary>The window exists and is not hung.</summary>
        public static bool IsTargetReady(IntPtr hWnd)
        {
            if (FWindows)
                return Native.IsWindow(hWnd) && !Native.IsHungAppWindow(hWnd);
            Control vCtrl = Control.FromHandle(hWnd);
            return vCtrl != null && !vCtrl.IsDisposed;
        }

        /// <summary>The domain this machine has joined; empty when it has joined none.</summary>
        public static string GetJoinedDomain()
        {
            if (!FWindows)
                return System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties().DomainName;
            IntPtr vBuffer;
            int vStatus;
            if (Native.NetGetJoinInformation(null, out vBuffer, out vStatus) != 0)
                return string.Empty;
            try
            {
                // NetSetupDomainName = 3
                return vStatus == 3 ? Marshal.PtrToStringUni(vBuffer) : string.Empty;
            }
            finally
            {
                Native.NetApiBufferFree(vBuffer);
            }
        }

        #endregion

        #region named lock

        [DllImport("libc", EntryPoint = "open")] private static extern int UnixOpen(string aPath, int aFlags, int aMode);
        [DllImport("libc", EntryPoint = "flock")] private static extern int UnixFlock(int aFd, int aOperation);

        /// <summary>
        /// Off Windows, where Mono's named mutexes are seen only inside one process: takes the lock of the file
        /// aName.lock in the temp folder for the rest of this process's life, and is true when another process
        /// already holds it. Always false on Windows, where the named mutex tells.
        /// </summary>
        public static bool IsNameHeldElsewhere(string aName)
        {
            if (FWindows)
                return false;
            int vFd = UnixOpen(Path.Combine(Path.GetTempPath(), aName + ".lock"), 0x42 /* O_RDWR | O_CREAT */, 0x180 /* 0600 */);
            return vFd >= 0 && UnixFlock(vFd, 6 /* LOCK_EX | LOCK_NB */) != 0;
        }

        #endregion

        #region INI files

        private static readonly object FIniLock = new object();

        private static List<string> ReadIni(string aFile)
        {
            return File.Exists(aFile) ? new List<string>(File.ReadAllLines(aFile)) : new List<string>();
        }

        private static bool IsSection(string aLine, string aSection)
        {
            string vLine = aLine.Trim();
            return vLine.StartsWith("[") && vLine.EndsWith("]")
                && string.Equals(vLine.Substring(1, vLine.Length - 2).Trim(), aSection, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>Index range [start, end) of the section's body, or start -1 when absent.</summary>
        private static void FindSection(List<string> aLines, string aSection, out int aStart, out int aEnd)
        {
            aStart = aLines.FindIndex(l => IsSection(l, aSection));
            aEnd = aStart;
            if (aStart < 0)
                return;
            aStart++;
            aEnd = aLines.FindIndex(aStart, l => l.TrimStart().StartsWith("["));
            if (aEnd < 0)
                aEnd = aLines.Count;
        }

        private static int FindKey(List<string> aLines, int aStart, int aEnd, string aKey)
        {
            for (int i = aStart; i < aEnd; i++)
            {
                int vEq = aLines[i].IndexOf('=');
                if (vEq > 0 && string.Equals(aLines[i].Substring(0, vEq).Trim(), aKey, StringComparison.OrdinalIgnoreCase))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Copies the value (or aDefault) into aReturned, cut to nSize - 1 characters, and returns
        /// the number of characters copied. Surrounding quotes are removed.
        /// </summary>
        public static uint GetPrivateProfileString(string aSection, string aKey, string aDefault, StringBuilder aReturned, uint nSize, string aFileName)
        {
            string vValue = aDefault ?? string.Empty;
            lock (FIniLock)
            {
                List<string> vLines = ReadIni(aFileName);
                int vStart, vEnd;
                FindSection(vLines, aSection, out vStart, out vEnd);
                int vKey = vStart < 0 ? -1 : FindKey(vLines, vStart, vEnd, aKey);
                if (vKey >= 0)
                {
                    vValue = vLines[vKey].Substring(vLines[vKey].IndexOf('=') + 1).Trim();
                    if (vValue.Length > 1 && (vValue[0] == '"' || vValue[0] == '\'') && vValue[vValue.Length - 1] == vValue[0])
                        vValue = vValue.Substring(1, vValue.Length - 2);
                }
            }
            if (nSize == 0)
                vValue = string.Empty;
            else if (vValue.Length > nSize - 1)
                vValue = vValue.Substring(0, (int)nSize - 1);
            aReturned.Length = 0;
            aReturned.Append(vValue);
            return (uint)vValue.Length;
        }

        /// <summary>
        /// Sets aKey in aSection, creating the file and section as needed. A null aKey removes the
        /// whole section; a null aValue removes the key.
        /// </summary>
        public static bool WritePrivateProfileString(string aSection, string aKey, string aValue, string aFileName)
        {
            lock (FIniLock)
            {
                List<string> vLines = ReadIni(aFileName);
                int vStart, vEnd;
                FindSection(vLines, aSection, out vStart, out vEnd);
                if (aKey == null)
                {
                    if (vStart >= 0)
                        vLines.RemoveRange(vStart - 1, vEnd - vStart + 1);
                }
                else
                {
                    int vKey = vStart < 0 ? -1 : FindKey(vLines, vStart, vEnd, aKey);
                    if (aValue == null)
                    {
                        if (vKey >= 0)
                            vLines.RemoveAt(vKey);
                    }
                    else if (vKey >= 0)
                        vLines[vKey] = aKey + "=" + aValue;
                    else if (vStart >= 0)
                        vLines.Insert(vEnd, aKey + "=" + aValue);
                    else
                    {
                        vLines.Add("[" + aSection + "]");
                        vLines.Add(aKey + "=" + aValue);
                    }
                }
                File.WriteAllLines(aFileName, vLines);
            }
            return true;
        }

        #endregion
    }
}
