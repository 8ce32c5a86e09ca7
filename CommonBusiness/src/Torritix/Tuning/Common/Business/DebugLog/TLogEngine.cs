/*
 * Wraps a native logging library behind one shared instance: every send method forwards its text,
 * tagged with the current Category, to a LogEngine.dll entry point. Callers get the instance
 * through CodeSite, then configure it through Enabled, Destination and LogViewerPath, whose
 * setters push a value to the native side only when it changes. Overloads that take a format
 * string build the message with string.Format and, if formatting throws, send the exception's
 * message as an error instead. Log file names come back from the native side as one bar-separated
 * string, which GetLogFileNames splits into an array.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace Torritix.Tuning.Common.Business.DebugLog
{
    internal class TLogEngine
    {
        #region LogEngine.dll imports

        /// <summary>
        /// Strings go to the native side as null-terminated UTF-16 pointers, and the bool for
        /// SetLogEngineEnable goes as a VARIANT_BOOL.
        /// </summary>
        [DllImport("LogEngine.dll", EntryPoint = "ExitMethod", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern void ExitMethod1([MarshalAs(UnmanagedType.LPWStr)]string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "EnterMethod", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern void EnterMethod1([MarshalAs(UnmanagedType.LPWStr)]string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "AddSeperator", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern void AddSeperator1();

        [DllImport("LogEngine.dll", EntryPoint = "SendException", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern void SendException();

        [DllImport("LogEngine.dll", EntryPoint = "SendMsg", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern void SendMsg1([MarshalAs(UnmanagedType.LPWStr)]string aCategory,
            [MarshalAs(UnmanagedType.LPWStr)]string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "SendWarning", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern void SendWarning1([MarshalAs(UnmanagedType.LPWStr)]string aCategory,
            [MarshalAs(UnmanagedType.LPWStr)]string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "SendError", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern void SendError1([MarshalAs(UnmanagedType.LPWStr)]string aCategory,
            [MarshalAs(UnmanagedType.LPWStr)]string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "SendCallStack", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern void SendCallStack1([MarshalAs(UnmanagedType.LPWStr)]string aCategory,
            [MarshalAs(UnmanagedType.LPWStr)]string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "SetLogEngineEnable", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern void SetLogEngineEnable([MarshalAs(UnmanagedType.VariantBool)]bool aValue);

        [DllImport("LogEngine.dll", EntryPoint = "SetDestinationDetails", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern void SetDestinationDetails([MarshalAs(UnmanagedType.LPWStr)]string aDestStr);

        [DllImport("LogEngine.dll", EntryPoint = "GetLogFileNames", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern string GetLogFileNames1();

        [DllImport("LogEngine.dll", EntryPoint = "CopyLogFilesToDir", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern string CopyLogFilesToDir1([MarshalAs(UnmanagedType.LPWStr)]string aFilePath);

        [DllImport("LogEngine.dll", EntryPoint = "SetLogViewerPath", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Winapi)]
        private static extern void SetLogViewerPath([MarshalAs(UnmanagedType.LPWStr)]string aLogViewerPath);

        #endregion



        private TDestination FDestination;

        private bool FEnabled;

        /// <summary>
        /// Sent as the first argument with every message, warning, error and call stack; it stays
        /// empty until a caller sets Category.
        /// </summary>
        private string FCategory;

        private Color FCategoryBGColor;

        private Color FCategoryFRColor;

        private string FDateTimeFormat;

        private string FLogViewerPath;

        /// <summary>
        /// The single shared instance, created on the first read of CodeSite; the private
        /// constructor keeps other code from making more.
        /// </summary>
        private static TLogEngine TCodeSite;

        private TLogEngine()
        {
            this.FDestination = null;
            this.FEnabled = false;
            this.FCategory = "";
            this.FCategoryBGColor = Color.Transparent;
            this.FCategoryFRColor = Color.Black;
            this.FDateTimeFormat = "";
            // The constructor does not call SetDestinationDetails, so the native side gets
            // destination settings only when the Destination setter is given a different object.
            this.FDestination = new TDestination();
            this.FLogViewerPath = "";
        }

        ~TLogEngine()
        {
        }

        public string Category
        {
            get { return this.FCategory; }
            set { this.FCategory = value; }
        }

        public Color CategoryBackColor 
        {
            get { return this.FCategoryBGColor; }
            set { this.FCategoryBGColor = value; }
        }

        public Color CategoryForeColor
        {
            get { return this.FCategoryFRColor; }
            set { this.FCategoryFRColor = value; }
        }

        public string DateTimeFormat
        {
            get { return this.FDateTimeFormat; }
            set { this.FDateTimeFormat = value; }
        }

        public TDestination Destination
        {
            get { return this.FDestination; }
            set
            {
                // A null assignment is ignored and the current destination is kept.
                if (value != null)
                {
                    if (FDestination != value)
                    {
                        this.FDestination = value;
                        // Only the values present at assignment are sent, so later edits to the
                        // same object's LogFile are not sent unless another object is assigned.
                        // For example, path C:\Logs, name app.log, MaxSize 1024 and MaxParts 5
                        // give Viewer,File[Path=C:\Logs\app.log;MaxSize=1024;MaxParts=5].
                        string destStr = string.Format(CONST_DEST_STR, IncludeTrailingBackslash(FDestination.LogFile.FilePath),
                            FDestination.LogFile.FileName, FDestination.LogFile.MaxSize, FDestination.LogFile.MaxParts);
                        SetDestinationDetails(destStr);
                    }
                }
            }
        }

        public bool Enabled
        {
            get { return this.FEnabled; }
            set 
            {
                // The native call is made only on a change; because FEnabled starts false,
                // assigning false before any true never reaches the library.
                if (this.FEnabled != value)
                {
                    this.FEnabled = value;
                    SetLogEngineEnable(value);
                }
             }
        }

        public string LogViewerPath
        {
            get { return FLogViewerPath; }
            set 
            {
                // As with Enabled, the path starts empty, so assigning an empty string first makes
                // no native call.
                if (FLogViewerPath != value)
                {
                    FLogViewerPath = value;
                    SetLogViewerPath(FLogViewerPath);
                }
            }
        }

        public static TLogEngine CodeSite
        {
            get
            {
                // Created lazily on first access; every later read returns the same object.
                if (TCodeSite == null)
                {
                    TCodeSite = new TLogEngine();
                }
                return TCodeSite;
            }
        }

        /// <summary>
        /// Appends the separator only when the last character is not one: C:\Logs becomes C:\Logs\,
        /// and C:\Logs\ is returned unchanged. For an empty string LastIndexOf gives -1, which
        /// equals Length - 1, so it comes back empty.
        /// </summary>
        public static string IncludeTrailingBackslash(string aPath)
        {
            //Find last backslash
            if (aPath.LastIndexOf(Path.DirectorySeparatorChar) != aPath.Length - 1)
            {
                return aPath + Path.DirectorySeparatorChar;
            }
            return aPath;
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
            SendMsg1(this.FCategory, aMsg);
        }

        public void Send(int aMsgType, string aMsg)
        {
            SendMsg1(this.FCategory, aMsg);
        }

        public void Send(string aMsg, object aObj)
        {
            // The object's text is joined directly to aMsg with no separator, and a null aObj
            // throws on ToString.
            SendMsg1(this.FCategory, aMsg + aObj.ToString());
        }

        public void SendError(string aMsg)
        {
            SendError1(this.FCategory, aMsg);
            // After the error, the same text is sent again as the call-stack entry; no stack trace
            // is captured in this overload.
            SendCallStack(aMsg);
        }

        public void SendError(string fmt, params object[] args)
        {
            string aMsg;
            try
            {
                // If fmt and args do not match, string.Format throws FormatException, and its
                // message is sent as the error in place of the intended text.
                aMsg = string.Format(fmt, args);
                SendError1(this.FCategory, aMsg);
            }
            catch (Exception ex)
            {
                SendError1(this.FCategory, ex.Message);
            }
            
            // The stack is sent whether or not formatting succeeded; because it is captured here,
            // its first frame is this method.
            StackTrace ss = new StackTrace();

            SendCallStack1(this.FCategory, ss.ToString());
           
        }

        public void SendCallStack(string aMsg)
        {
            SendCallStack1(this.FCategory, aMsg);
        }

        public void SendCallStack(string fmt, params object[] args)
        {
            try
            {
                string aMsg = string.Format(fmt, args);
                SendCallStack1(this.FCategory, aMsg);
            }
            catch (Exception excep)
            {
                // A formatting failure is reported through the error channel, not as a call stack.
                SendError1(this.FCategory, excep.Message);
            }
        }

        public void SendException(Exception e)
        {
            // Uses the exception's own stack trace; for an exception that was never thrown this is
            // null, so the overload below captures the current stack instead.
            SendException(e.Message, e.StackTrace);
        }

        public void SendException(string aExceptionMsg, string aExceptionCallStack)
        {
            SendError1(this.FCategory, aExceptionMsg);
            // With no stack supplied, the current stack is captured and folded into one line with
            // numbered frames, e.g. lines L0 and L1 become "0: L0    1: L1", with four spaces
            // before each later frame.
            if (String.IsNullOrEmpty(aExceptionCallStack))
            {
                StackTrace stackTrace = new StackTrace();
                aExceptionCallStack = stackTrace.ToString().Trim();
                string[] varStackTraceArray = aExceptionCallStack.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int varIndex = 0; varIndex < varStackTraceArray.Length; varIndex++)
                {
                    if (varIndex == 0) aExceptionCallStack = String.Format("{0}: {1}", varIndex.ToString(), varStackTraceArray[varIndex]);
                    else
                        aExceptionCallStack = String.Format("{0}    {1}: {2}", aExceptionCallStack, varIndex.ToString(), varStackTraceArray[varIndex]);
                }
            }

            SendCallStack1(this.FCategory, aExceptionCallStack);
       }

        public void SendFmtMsg(string fmt, params object[] args)
        {
            try
            {
                string aMsg = string.Format(fmt, args);
                SendMsg1(this.FCategory, aMsg);
            }
            catch (Exception excep)
            {
                // As in the other format overloads, a bad format string turns the message into an
                // error carrying the exception text.
                SendError1(this.FCategory, excep.Message);
            }
        }

        public void SendMemoryStatus()
        {
            //Not used by LogEngine
        }

        public void SendMsg(string aMsg)
        {
            SendMsg1(this.FCategory, aMsg);
        }

        public void SendMsg(int msgType, string msg)
        {
            SendMsg1(this.FCategory, msg);
        }

        public void SendStackTrace(string aMsg)
        {
            // The text goes out as an ordinary message, not through SendCallStack1.
            SendMsg1(this.FCategory, aMsg);
        }

        public void SendWarning(string aMsg)
        {
            SendWarning1(this.FCategory, aMsg);
        }

        public void SendWarning(string fmt, params object[] args)
        {
            try
            {
                string aMsg = string.Format(fmt, args);
                SendWarning1(this.FCategory, aMsg);
            }
            catch (Exception excep)
            {
                SendError1(this.FCategory, excep.Message);
            }
        }

        public void SendXmlData(string aMsg, string aXmlData)
        {
            // The XML is joined directly after aMsg with no separator.
            SendMsg1(this.FCategory, aMsg + aXmlData);
        }

        public void SendSystemInfo()
        {
            //Not used by LogEngine
        }

        #region Utilities


        public string CopyLogFilesToDir(string aPath)
        {
            // aPath is passed unchanged, with no trailing separator added as the destination path
            // gets.
            return CopyLogFilesToDir1(aPath);
        }

        #region Get Log File Names

        /// <summary>
        /// Template for SetDestinationDetails: {0} is the folder with a trailing separator, {1} the
        /// file name, {2} MaxSize and {3} MaxParts.
        /// </summary>
        static string CONST_DEST_STR = "Viewer,File[Path={0}{1};MaxSize={2};MaxParts={3}]";

        public string[] GetLogFileNames()
        {
            string logFileNames = GetLogFileNames1();
            // An empty native result gives null rather than an empty array, so callers must check
            // for null.
            if (logFileNames == "")            
                return null;

            List<string> logFilesNames = new List<string>();

            while (logFileNames != "")
            {
                // Consumes the string one bar-separated piece at a time: "a.log||b.log|" yields
                // a.log and b.log, because the empty piece between the bars is dropped and the
                // trailing bar leaves an empty remainder, which ends the loop.
                int i = logFileNames.IndexOf('|');
                if (i >= 0)
                {
                    string s = logFileNames.Substring(0, i);
                    if (s != "")
                        logFilesNames.Add(s);

                    logFileNames = logFileNames.Substring(i + 1, logFileNames.Length - i - 1);
                }
                else
                {
                    // No bar is left, so the remainder is the last name and is added as it is.
                    logFilesNames.Add(logFileNames);
                    break;
                }                
            }



            return logFilesNames.ToArray();
        }

        #endregion 
        #endregion
    }
}
