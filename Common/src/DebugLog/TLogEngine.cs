/*
 * Exposes one shared logger, reached through CodeSite, that forwards each call to a function
 * exported by LogEngine.dll. Every send passes the current Category as the first argument, so
 * changing Category only affects later messages. Formatted overloads catch format errors and send
 * the error text in place of the message. Enabled, LogViewerPath and Destination reach the native
 * engine only when the new value differs from the stored one, and Destination is sent as a single
 * formatted settings string. Log file names come back as one '|'-separated string, which is split
 * into an array.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Diagnostics;

namespace ZenmeMex.Common.DebugLog
{
    internal class TLogEngine
    {
        /// <summary>
        /// The placeholders are folder, file name, MaxSize and MaxParts, and folder and name are
        /// joined with nothing between them. For example, folder logs\ and name app.log with 100
        /// and 5 give Viewer,File[Path=logs\app.log;MaxSize=100;MaxParts=5].
        /// </summary>
        private const string CONST_DEST_STR = "Viewer,File[Path={0}{1};MaxSize={2};MaxParts={3}]";

        /// <summary>
        /// CharSet.Unicode marshals strings as UTF-16. The private names ending in 1 leave the
        /// plain names free for the public wrappers below.
        /// </summary>
        [DllImport("LogEngine.dll", EntryPoint = "ExitMethod", CharSet = CharSet.Unicode)]
        private static extern void ExitMethod1(string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "EnterMethod", CharSet = CharSet.Unicode)]
        private static extern void EnterMethod1(string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "AddSeperator", CharSet = CharSet.Unicode)]
        private static extern void AddSeperator1();

        [DllImport("LogEngine.dll", EntryPoint = "SendException", CharSet = CharSet.Unicode)]
        private static extern void SendException();

        [DllImport("LogEngine.dll", EntryPoint = "SendMsg", CharSet = CharSet.Unicode)]
        private static extern void SendMsg1(string aCategory,string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "SendWarning", CharSet = CharSet.Unicode)]
        private static extern void SendWarning1(string aCategory, string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "SendError", CharSet = CharSet.Unicode)]
        private static extern void SendError1(string aCategory, string aMsg);

        [DllImport("LogEngine.dll", EntryPoint = "SendCallStack", CharSet = CharSet.Unicode)]
        private static extern void SendCallStack1(string aCategory, string aMsg);

        //SetLogEngineEnable
        [DllImport("LogEngine.dll", EntryPoint = "SetLogEngineEnable", CharSet = CharSet.Unicode)]
        private static extern void SetLogEngineEnable(bool aValue);
        //SetDestinationDetails
        [DllImport("LogEngine.dll", EntryPoint = "SetDestinationDetails", CharSet = CharSet.Unicode)]
        private static extern void SetDestinationDetails(string aDestStr);
        //GetLogFileNames
        [DllImport("LogEngine.dll", EntryPoint = "GetLogFileNames", CharSet = CharSet.Unicode)]
        private static extern string GetLogFileNames1();
        //CopyLogFilesToDir
        [DllImport("LogEngine.dll", EntryPoint = "CopyLogFilesToDir", CharSet = CharSet.Unicode)]
        private static extern string CopyLogFilesToDir1(string aFilePath);

        //SetLogViewerPath
        [DllImport("LogEngine.dll", EntryPoint = "SetLogViewerPath", CharSet = CharSet.Unicode)]
        private static extern void SetLogViewerPath(string aLogViewerPath);


   
        /// <summary>
        /// Not null after construction: the constructor replaces the initial null, and the
        /// Destination setter ignores null.
        /// </summary>
        private TDestination FDestination;

        /// <summary>
        /// Starts false, and Enabled calls the engine only on a change. Assigning false before any
        /// true therefore sends nothing to LogEngine.dll.
        /// </summary>
        private bool FEnabled;

        private string FCategory;

        private Color FCategoryBGColor;
        private Color FCategoryFRColor;

        private string FDateTimeFormat;

        private string FLogViewerPath ;

        /// <summary>
        /// The single shared instance, created on first read of CodeSite. The constructor is
        /// private, so all callers go through that property.
        /// </summary>
        private static TLogEngine TCodeSite;

        private TLogEngine()
        {
            FDestination = null;
            FEnabled = false;
            FCategory = "";
            FCategoryBGColor = Color.Transparent;
            FCategoryFRColor = Color.Black ;
            FDateTimeFormat = "";
            // This overwrites the null set above, so FDestination starts as a fresh TDestination
            // whose default file settings have not been sent to the engine.
            FDestination = new TDestination();
            FLogViewerPath = "";
        }

         ~TLogEngine()
        {

        }


         public string Category
         {
             get { return FCategory; }
             set { FCategory = value; }
         }

         public Color CategoryBackColor
         {
             get { return FCategoryBGColor; }
             set { FCategoryBGColor = value; }
         }

         public Color CategoryForeColor
         {
             get { return FCategoryFRColor; }
             set { FCategoryFRColor = value; }
         }

         public string DateTimeFormat
         {
             get { return FDateTimeFormat; }
             set { FDateTimeFormat = value; }
         }

         public TDestination Destination
         {
             get { return this.FDestination; }
             set
             {
                 // TDestination does not override Equals, so this is a reference comparison.
                 // Assigning the same object again, even after changing its LogFile values, sends
                 // nothing; assign a new instance to push new settings.
                 if (value != null && !FDestination.Equals(value))
                 {
                     FDestination = value;

                     // A folder that already ends in a backslash is left unchanged, so no second
                     // backslash appears. An empty folder stays empty, and the file name then
                     // stands alone after Path=.
                     string tempstr = String.Format(CONST_DEST_STR, 
                           IncludeTrailingBackslash(FDestination.LogFile.FilePath), FDestination.LogFile.FileName,
                           FDestination.LogFile.MaxSize, FDestination.LogFile.MaxParts);
                     SetDestinationDetails(tempstr);
                 }
             }
         }

         public bool Enabled
         {
             get { return this.FEnabled; }
             set
             {
                 if (FEnabled != value)
                 {
                     FEnabled = value;
                     // Reached only when the value changes, so repeated assignments of the same
                     // value make no native call.
                     SetLogEngineEnable(value);
                 }
             }
         }

         public string LogViewerPath
         {
             get { return FLogViewerPath; }
             set
             {
                 // Compared by string value, so assigning an equal path does not call the engine
                 // again.
                 if (FLogViewerPath != value)
                 {
                     FLogViewerPath = value;
                     SetLogViewerPath(FLogViewerPath);
                 }
             }
         }

         public static TLogEngine CodeSite
         {
             get { 
                 // The instance is created on the first read; every later read returns that same
                 // object.
                 if ( TCodeSite == null)
                 {
                     TCodeSite = new TLogEngine();
                 }
                 return TCodeSite; 
             }
         }

        /// <summary>
        /// Compares the last backslash position with the last index. For "logs", -1 differs from 3,
        /// giving "logs\". For "logs\", 4 equals 4, so it is returned unchanged. For "", both are
        /// -1, so an empty path is returned as is instead of becoming a lone backslash.
        /// </summary>
        public static string IncludeTrailingBackslash(string aPath) 
        {

            if (aPath.LastIndexOf('\\') != (aPath.Length - 1))
                return (aPath + @"\");
            else
                return aPath;
        }

        public void AddSeparator()
        {
            AddSeperator1();
         }

        public void EnterMethod(string aMethodName)
        {
            // Enter and exit marks pass only the name; Category is not sent with them.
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

        public void Send(int aMsgType, string aMsg)
        {
            SendMsg1(FCategory,aMsg);
        }

        public void Send(string aMsg, object aObj)
        {
            // The object's text is appended with no separator, and aObj must not be null because
            // ToString is called on it.
            SendMsg1(FCategory, aMsg + aObj.ToString());
        }

        ///<summary> 
        /// Writes an Error message in the Log Viewer.
        ///</summary>
        ///<param name="aMsg">Message to write.</param>
        public void SendError(string aMsg)
        {
            // A call with a single string binds to this overload rather than the params one, since
            // the exact match wins. The same text then goes again to the call-stack channel, and
            // no managed stack is captured here.
            SendError1(FCategory, aMsg);
            SendCallStack(aMsg);
     
        }

        ///<summary>
        /// Writes a formatted Error message using given arguments.
        ///</summary>
        ///<param name="fmt">Parameter or variable to format (string).</param>
        ///<param name="args">List of parameters to include in format string.</param>
        public void SendError(string fmt, params object[] args) 
        {
            string msg;
            try
            {
                // When fmt and args don't match, for example "{1}" with one argument,
                // string.Format throws FormatException and that exception's text is sent as the
                // error instead.
                msg = string.Format(fmt, args);
                SendError1(FCategory, msg);

            }
            catch (System.Exception e)
            {
                SendError1(FCategory, e.Message);
            }
        // Runs whether or not formatting failed, so the current managed call stack follows every
        // formatted error.
        StackTrace  ss = new StackTrace ( );  
        SendCallStack1(FCategory , ss.ToString() );
        }

        public void SendCallStack(string aMsg)
        {
            // Sends aMsg as it stands on the call-stack channel, without capturing a stack.
            SendCallStack1(FCategory,aMsg);
        }

        public void SendCallStack(string fmt, params object[] args)
        {
            string msg;
            try
            {
                msg = string.Format(fmt, args);
                SendCallStack1(FCategory, msg);

            }
            catch (System.Exception e)
            {
                // A format failure goes to the error channel rather than the call-stack channel.
                SendError1(FCategory, e.Message);
            }
        }

        /// <summary> 
        /// Writes an exception message in the Log Viewer.
        /// </summary> 
        public void SendException(System.Exception e)
        {
            // Passes the exception's message and its StackTrace. StackTrace is null for an
            // exception that was never thrown, and the overload below then builds one from the
            // current stack.
            this.SendException(e.Message, e.StackTrace);
        }

        public void SendException(string aExceptionMsg, string aExceptionCallStack)
        {
            SendError1(FCategory, aExceptionMsg);
            // The current stack is trimmed, split on CRLF with blank entries dropped, and each
            // line prefixed with its index. Lines X and Y become "0: X    1: Y", one string with
            // four spaces between frames.
            if ( String.IsNullOrEmpty(aExceptionCallStack)) 
            {
                StackTrace lvStackTrace = new StackTrace();
                aExceptionCallStack = lvStackTrace.ToString().Trim();
                string[] ss = aExceptionCallStack.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < ss.Length; i++)
                {
                    if (i == 0)
                        aExceptionCallStack = i.ToString() + ": " +  ss[i];
                    else
                        aExceptionCallStack = aExceptionCallStack + "    " + i.ToString() + ": " + ss[i];
                }

            }
            SendCallStack1(FCategory, aExceptionCallStack);
        }


        ///<summary>
        /// Writes a formatted message in the Log Viewer.
        ///</summary>
        ///<param name="fmt">Format string parameter.</param>
        ///<param name="args">List of parameters to include in format string.</param>
        public void SendFmtMsg(string fmt, params object[] args)
        {
            try
            {
                string msg;
                msg = string.Format(fmt, args);
                SendMsg1(FCategory, msg);

            }
            catch (System.Exception e)
            {
                // As in the other formatted senders, a format failure sends the exception text as
                // an error instead of the message.
                SendError1(FCategory, e.Message);
            }
        }

        ///<summary> 
        /// This method does not currently generate output in the Log Viewer.
        ///</summary> 
        public void SendMemoryStatus()
        {
            // No-op
        }


        ///<summary>
        /// Writes a Log message in the Log Viewer.
        ///</summary>
        ///<param name="aMsg">Message to write.</param>
        public void SendMsg(string aMsg)
        {
            SendMsg1(FCategory, aMsg);
        }

        public void SendMsg(int msgType, string msg) 
        {
            SendMsg1(FCategory, msg);
        }

        public void SendStackTrace(string aMsg)
        {
            // Goes to the ordinary message channel, not to SendCallStack1.
            SendMsg1(FCategory, aMsg);
        }

        ///<summary>
        /// Writes a Warning message in the Log Viewer.
        ///</summary>
        ///<param name="aMsg">Message to write.</param>
        public void SendWarning(string aMsg)
        {
            SendWarning1(FCategory, aMsg);
        }

        ///<summary>
        /// Writes a formatted Warning messages in the Log Viewer.
        ///</summary>
        ///<param name="fmt">Format string.</param>
        ///<param name="args">Arguments to write.</param> 
        public void SendWarning(string fmt, params object[] args)
        {
            try
            {
                string msg;
                msg = string.Format(fmt, args);
                SendWarning1(FCategory, msg);
            }
            catch (System.Exception e)
            {
                // A format failure is reported on the error channel, not as a warning.
                SendError1(FCategory, e.Message);
            }
        }

        ///<summary> 
        /// Writes XML data in the Log Viewer.
        ///</summary> 
        ///<param name="aMsg">Message that is sent to Log Viewer.</param>
        ///<param name="aXmlData">XML data to send.</param>
        public void SendXmlData(string aMsg, string aXmlData)
        {
            // The message and the XML are joined with no separator and sent as a normal message.
            SendMsg1(FCategory, aMsg + aXmlData);
        }

        ///<summary> 
        /// This method does not currently generate output in the Log Viewer.
        ///</summary> 
        public void SendSystemInfo()
        {

        }

    
        ///<summary> 
        /// Copys Log files to a target directory.
        ///</summary> 
        ///<param name="aPath">Location to copy log files to.</param>
        public string CopyLogFilesToDir(string aPath)
        {
            return CopyLogFilesToDir1(aPath);
        }

        /// <summary>
        /// Returns null, not an empty array, when the engine reports no files.
        /// </summary>
        public string[] GetLogFileNames()
        {
            string aListStr = GetLogFileNames1(); 
            if (aListStr == "") 
                return null; 

            List<String> lvList = new List<string>();
            // Each pass takes the text before the next '|' and drops empty pieces. "a.log|b.log|"
            // yields a.log, then b.log, and stops once the rest is empty; "a.log||b.log" also
            // yields two names. Text after the last '|' is added as the final name.
            while (aListStr != "")
            {
                int lvPos = aListStr.IndexOf('|');
                if ( lvPos >= 0)
                {
                    string lvstr = aListStr.Substring(0, lvPos);
                    if ( lvstr != "")
                        lvList.Add ( lvstr );
                    aListStr = aListStr.Substring(lvPos + 1 , aListStr.Length - lvPos - 1);
                }
                else
                {
                    lvList.Add(aListStr);
                    break;
               }
            }
            return lvList.ToArray();
        }
    }

}
