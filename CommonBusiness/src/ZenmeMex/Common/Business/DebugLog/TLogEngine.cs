/*
 * Wraps a native logging library, LogEngine.dll, behind one lazily created instance reached
 * through CodeSite. Settings live in managed fields and reach the native side only when
 * Destination, Enabled or LogViewerPath change to a different value. Category is read on every
 * send and passed along with each message. Each overload that takes fmt and args builds the text
 * with String.Format; if that throws, it logs the exception message as an error instead.
 * GetLogFileNames splits the native side's pipe-separated list into an array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Drawing;

namespace ZenmeMex.Common.Business.DebugLog
{
    internal class TLogEngine
    {
        #region DLLImport
        /// <summary>
        /// Native entry points take Unicode strings and use stdcall. The managed wrappers below add
        /// the current Category and any formatting.
        /// </summary>
        [DllImport("LogEngine.dll", EntryPoint = "ExitMethod", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void ExitMethod1(string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "EnterMethod", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void EnterMethod1(string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "AddSeperator", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void AddSeperator1();

        /// <summary>
        /// This parameterless native SendException shares its name with the instance overloads
        /// below. Calls with arguments resolve to those overloads.
        /// </summary>
        [DllImport("LogEngine.dll", EntryPoint = "SendException", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void SendException();

        [DllImport("LogEngine.dll", EntryPoint = "SendMsg", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void SendMsg1(string aCategory, string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "SendWarning", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void SendWarning1(string aCategory, string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "SendError", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void SendError1(string aCategory, string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "SendCallStack", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void SendCallStack1(string aCategory, string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "SetLogEngineEnable", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void SetLogEngineEnable(bool aValue);

        [DllImport("LogEngine.dll", EntryPoint = "SetDestinationDetails", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void SetDestinationDetails(string aDestStr);

        [DllImport("LogEngine.dll", EntryPoint = "GetLogFileNames", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern string GetLogFileNames1();

        [DllImport("LogEngine.dll", EntryPoint = "CopyLogFilesToDir", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern string CopyLogFilesToDir1(string aFilePath);

        [DllImport("LogEngine.dll", EntryPoint = "SetLogViewerPath", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
        private static extern void SetLogViewerPath(string aLogViewerPath);
        #endregion

        private TDestination FDestination;
        private bool FEnabled;
        private string FCategory;
        private Color FCategoryBGColor;
        private Color FCategoryFRColor;
        private string FDateTimeFormat;
        private string FLogViewerPath;

        /// <summary>
        /// The single shared instance, created on the first read of CodeSite.
        /// </summary>
        private static TLogEngine TCodeSite;

        /// <summary>
        /// The constructor is private, so instances only come from CodeSite. The default
        /// TDestination is stored in the field directly, so no destination details reach the native
        /// side until a different instance is assigned through Destination.
        /// </summary>
        private TLogEngine()
        {
            this.FDestination = null;
            this.FEnabled = false;
            this.FCategory = "";
            this.FCategoryBGColor = Color.Transparent;
            this.FCategoryFRColor = Color.Black;
            this.FDateTimeFormat = "";
            this.FDestination = new TDestination();
            this.FLogViewerPath = "";
        }

        ~TLogEngine()
        {
        }

        /// <summary>
        /// With FilePath "C:\Logs", FileName "app.txt", MaxSize 1024 and MaxParts 5, the formatted
        /// value is "Viewer,File[Path=C:\Logs\app.txt;MaxSize=1024;MaxParts=5]".
        /// </summary>
        private static string CONST_DEST_STR = "Viewer,File[Path={0}{1};MaxSize={2};MaxParts={3}]";

        public string Category { get { return FCategory; } set { FCategory = value; } }

        public Color CategoryBackColor { get { return FCategoryBGColor; } set { FCategoryBGColor = value; } }

        public Color CategoryForeColor { get { return FCategoryFRColor; } set { FCategoryFRColor = value; } }

        public string DateTimeFormat { get { return FDateTimeFormat; } set { FDateTimeFormat = value; } }

        public TDestination Destination
        {
            get { return FDestination; }
            set
            {
                // Null and same-instance assignments are ignored. The LogFile values are read only
                // at this point, so later edits to the same LogFile object are not sent until
                // another TDestination is assigned.
                if (value != null && FDestination != value)
                {
                    FDestination = value;
                    SetDestinationDetails(String.Format(CONST_DEST_STR,
                                                        IncludeTrailingBackslash(FDestination.LogFile.FilePath),
                                                        FDestination.LogFile.FileName,
                                                        FDestination.LogFile.MaxSize,
                                                        FDestination.LogFile.MaxParts));
                }
            }
        }

        /// <summary>
        /// The native call happens only on a change. Since FEnabled starts false, the first call
        /// the native side receives is with true.
        /// </summary>
        public bool Enabled { get { return FEnabled; } set { if (FEnabled != value) { FEnabled = value; SetLogEngineEnable(value); } } }

        public string LogViewerPath
        {
            get { return FLogViewerPath; }
            set
            {
                // FLogViewerPath starts as "", so assigning "" sends nothing to the native side.
                if (FLogViewerPath != value)
                {
                    FLogViewerPath = value;
                    SetLogViewerPath(FLogViewerPath);
                }
            }
        }

        /// <summary>
        /// Every caller shares this one object, including its Category, so a category set in one
        /// place applies to messages sent from anywhere.
        /// </summary>
        public static TLogEngine CodeSite { get { if (TCodeSite == null) TCodeSite = new TLogEngine(); return TCodeSite; } }

        /// <summary>
        /// Appends Path.DirectorySeparatorChar unless the path already ends with it; on Windows
        /// "C:\Logs" becomes "C:\Logs\". An empty path comes back unchanged, because LastIndexOf
        /// gives -1, which equals Length - 1. A null path throws.
        /// </summary>
        public static string IncludeTrailingBackslash(string aPath)
        {
            if (aPath.LastIndexOf(Path.DirectorySeparatorChar) != (aPath.Length - 1))
            {
                return aPath + Path.DirectorySeparatorChar;
            }
            else
            {
                return aPath;
            }
        }

        public void AddSeparator()
        {
            AddSeperator1();
        }

        public void EnterMethod(string aMethodName)
        {
            EnterMethod1(aMethodName);
        }

        public void ExitMethod(string aMethodName)
        {
            ExitMethod1(aMethodName);
        }

        public void Send(string aMsg)
        {
            SendMsg1(FCategory, aMsg);
        }

        /// <summary>
        /// Forwards to the same native message call as Send(string).
        /// </summary>
        public void Send(int aMsgType, string aMsg)
        {
            SendMsg1(FCategory, aMsg);
        }

        /// <summary>
        /// aObj.ToString() is appended with no separator, and a null aObj throws
        /// NullReferenceException.
        /// </summary>
        public void Send(string aMsg, object aObj)
        {
            SendMsg1(FCategory, aMsg + aObj.ToString());
        }

        /// <summary>
        /// Logs the error, then passes the same text to the call-stack channel rather than a
        /// captured stack trace.
        /// </summary>
        public void SendError(string aMsg)
        {
            SendError1(FCategory, aMsg);
            SendCallStack(aMsg);
        }

        /// <summary>
        /// If fmt and args do not match, the FormatException message is logged as the error
        /// instead. In both cases the current managed stack is then captured and sent, with this
        /// method as its first frame.
        /// </summary>
        public void SendError(string fmt, params object[] args)
        {
            try
            {
                string s = String.Format(fmt, args);
                SendError1(FCategory, s);
            }
            catch (Exception e)
            {
                SendError1(FCategory, e.Message);
            }
            StackTrace stackTrace = new StackTrace();
            SendCallStack1(FCategory, stackTrace.ToString());
        }

        public void SendCallStack(string aMsg)
        {
            SendCallStack1(FCategory, aMsg);
        }

        /// <summary>
        /// When formatting fails, only an error is sent and no call-stack entry follows.
        /// </summary>
        public void SendCallStack(string fmt, params object[] args)
        {
            try
            {
                string s = String.Format(fmt, args);
                SendCallStack1(FCategory, s);
            }
            catch (Exception e)
            {
                SendError1(FCategory, e.Message);
            }
        }

        /// <summary>
        /// Exception.StackTrace is null for an exception that was never thrown. That null triggers
        /// the captured-stack path in the overload below.
        /// </summary>
        public void SendException(Exception e)
        {
            this.SendException(e.Message, e.StackTrace);
        }

        public void SendException(string aExceptionMsg, string aExceptionCallStack)
        {
            SendError1(FCategory, aExceptionMsg);
            // With no stack supplied, the current managed stack is captured, trimmed and split on
            // CRLF, dropping empty lines. The lines are then joined into one line, numbered from
            // 0, with four spaces between entries; "at A" and "at B" become "0: at A    1: at B".
            // Because the stack is captured here, this method is entry 0.
            if (string.IsNullOrEmpty(aExceptionCallStack))
            {
                aExceptionCallStack = new StackTrace().ToString().Trim();
                string[] aCallStackLines = aExceptionCallStack.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (Int32 i = 0; i < aCallStackLines.Length; i++)
                {
                    if (i == 0)
                    {
                        aExceptionCallStack = string.Format("{0}: {1}", i.ToString(), aCallStackLines[i]);
                    }
                    else
                    {
                        aExceptionCallStack = string.Format("{0}    {1}: {2}", aExceptionCallStack, i.ToString(), aCallStackLines[i]);
                    }
                }
            }
            SendCallStack1(FCategory, aExceptionCallStack);
        }

        /// <summary>
        /// Formats the message like SendWarning(fmt, args), but sends it through the plain message
        /// channel.
        /// </summary>
        public void SendFmtMsg(string fmt, params object[] args)
        {
            try
            {
                string s = String.Format(fmt, args);
                SendMsg1(FCategory, s);
            }
            catch (Exception e)
            {
                SendError1(FCategory, e.Message);
            }
        }

        public void SendMemoryStatus()
        {
        }

        public void SendMsg(string aMsg)
        {
            SendMsg1(FCategory, aMsg);
        }

        /// <summary>
        /// Forwards to the same native call as SendMsg(string).
        /// </summary>
        public void SendMsg(int msgType, string msg)
        {
            SendMsg1(FCategory, msg);
        }

        /// <summary>
        /// The text goes out through the plain message channel, not the call-stack channel.
        /// </summary>
        public void SendStackTrace(string aMsg)
        {
            SendMsg1(FCategory, aMsg);
        }

        public void SendWarning(string aMsg)
        {
            SendWarning1(FCategory, aMsg);
        }

        public void SendWarning(string fmt, params object[] args)
        {
            try
            {
                string s = String.Format(fmt, args);
                SendWarning1(FCategory, s);
            }
            catch (Exception e)
            {
                SendError1(FCategory, e.Message);
            }
        }

        /// <summary>
        /// The two parts are joined directly, so any separator must already be part of aMsg.
        /// </summary>
        public void SendXmlData(string aMsg, string aXmlData)
        {
            SendMsg1(FCategory, aMsg + aXmlData);
        }

        public void SendSystemInfo()
        {
        }

        public string CopyLogFilesToDir(string aPath)
        {
            return CopyLogFilesToDir1(aPath);
        }

        /// <summary>
        /// Splits the native pipe-separated result into file names and skips empty segments between
        /// pipes.
        /// </summary>
        public string[] GetLogFileNames()
        {
            string aFileNames = GetLogFileNames1();
            // An empty native result returns null rather than an empty array, so callers must
            // check for null.
            if (aFileNames == "")
            {
                return null;
            }
            else
            {
                List<string> aFilesList = new List<string>();
                // Each pass removes one segment. "a.txt||b.txt|" yields "a.txt", then skips the
                // empty segment, then yields "b.txt". The trailing pipe leaves "", which ends the
                // loop, so the result is [a.txt, b.txt].
                while (aFileNames != "")
                {
                    Int32 pos = aFileNames.IndexOf('|');
                    if (pos >= 0)
                    {
                        string aFileName = aFileNames.Substring(0, pos);
                        if (aFileName != "")
                        {
                            aFilesList.Add(aFileName);
                        }
                        aFileNames = aFileNames.Substring(pos + 1, aFileNames.Length - pos - 1);
                    }
                    else
                    {
                        // A final segment with no pipe after it is added as it is, and the loop
                        // ends.
                        aFilesList.Add(aFileNames);
                        break;
                    }
                }
                return aFilesList.ToArray();
            }
        }
    }
}
