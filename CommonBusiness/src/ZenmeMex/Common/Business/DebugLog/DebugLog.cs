/*
 * Static front end over TLogEngine.CodeSite. Each send method first writes the LogCategory name
 * into the engine's shared Category, then forwards the message, so category and message go out as
 * two separate steps on shared state. Log file settings sit in static fields and reach the engine
 * only when SetDestination builds a new destination, which the WriteToLogFile setter does when it
 * turns on. Helpers list or copy the numbered .csl log parts and write a support-information text
 * file. LogFileDestination holds the settings of one log file target.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;


namespace ZenmeMex.Common.Business.DebugLog
{
    public static class TBaseLogMessage
    {

        /// <summary>
        /// Uses the enum member's name as the category text, for example LogCategory.LogMessage
        /// gives "LogMessage".
        /// </summary>
        private static void SetCategoryString(LogCategory aCategory)
        {
            TLogEngine.CodeSite.Category = aCategory.ToString();
        }

        private static bool FIgornExceptionHandle;
        private static string FLogFilePath;
        private static string FLogFileName;
        /// <summary>
        /// This value and LogFileTotal are copied into a destination only when SetDestination runs.
        /// Changing them later has no effect until SetDestination is called again.
        /// </summary>
        private static int FLogFileMaxSize;
        private static int FLogFileTotal;
        private static string FSupportEmail;
        private static bool FWriteToLogFile;
        private static bool FExceptionTrack;


        public static System.Action OnOpenSupport = null;
        public static System.Action OnOpenSupport_Usage_Statistic = null;
        public static System.Func<bool> IsSupportBundleON = null;

        public static bool IgornExceptionHandle
        {
            get { return FIgornExceptionHandle; }
            set { FIgornExceptionHandle = value; }
        }
        public static string LogFilePath
        {
            get { return FLogFilePath; }
            set { FLogFilePath = value; }
        }
        public static string LogFileName
        {
            get { return FLogFileName; }
            set { FLogFileName = value; }
        }
        public static int LogFileMaxSize
        {
            get { return FLogFileMaxSize; }
            set { FLogFileMaxSize = value; }
        }
        public static int LogFileTotal
        {
            get { return FLogFileTotal; }
            set { FLogFileTotal = value; }
        }
        public static string SupportEmail
        {
            get { return FSupportEmail; }
            set { FSupportEmail = value; }
        }
        public static bool WriteToLogFile
        {
            get { return FWriteToLogFile; }
            // The destination is rebuilt or cleared only when the value actually changes, but
            // Enabled is written on every set. Setting true while already true therefore keeps the
            // old destination, even if the path settings changed in between.
            set
            {
                if (value != FWriteToLogFile)
                {
                    FWriteToLogFile = value;
                    if (value)
                    {
                        // Reads the current path and name fields, so LogFilePath, LogFileName,
                        // LogFileMaxSize and LogFileTotal must be set before this turns on.
                        SetDestination(FLogFilePath, FLogFileName);
                    }
                    else
                        TLogEngine.CodeSite.Destination = null;
                }
                TLogEngine.CodeSite.Enabled = value;
            }
        }
        public static bool ExceptionTrack
        {
            get { return FExceptionTrack; }
            set { FExceptionTrack = value; }
        }

        private static string PropertyInfo()
        {
            StringBuilder vBuilder = new StringBuilder();

            vBuilder.AppendLine("TLogMessage Info.");

            // The path goes through TSupport.ReplaceUserAndDomainFromPath before it is written
            // into the support text.
            vBuilder.AppendLine("FLogFilePath: " + TSupport.ReplaceUserAndDomainFromPath(FLogFilePath));
            vBuilder.AppendLine("FLogFileName: " + FLogFileName);
            vBuilder.AppendLine("FLogFileMaxSize: " + FLogFileMaxSize.ToString());
            vBuilder.AppendLine("FLogFileTotal: " + FLogFileTotal.ToString());
            vBuilder.AppendLine("FSupportEmail: " + FSupportEmail);
            vBuilder.AppendLine("FWriteToLogFile: " + FWriteToLogFile.ToString());

            return vBuilder.ToString();
        }
        private static string CodeSiteInfo()
        {
            StringBuilder vBuilder = new StringBuilder();

            vBuilder.AppendLine("CodeSite Info.");
            vBuilder.AppendLine("Enabled: " + TLogEngine.CodeSite.Enabled.ToString());
            // String concatenation turns a null destination into an empty value here rather than
            // throwing.
            vBuilder.AppendLine("Destination: " + TLogEngine.CodeSite.Destination);

            return vBuilder.ToString();
        }

        /// <summary>
        /// Only logs the exception through SendException and does nothing else itself.
        /// </summary>
        private static void HandleExceptionWithSupportBundlePopUp(LogCategory aCategory, string aExceptionMsg, string aExceptionCallStack)
        {
            SendException(aCategory, aExceptionMsg, aExceptionCallStack);
        }

        /// <summary>
        /// Copy log file from the fixed dir to the specified dir
        /// </summary>
        public static bool CopyLogFilesToDir(string aDirPath, out string aErrMsg)
        {
            try
            {
                // The call itself is logged before any file work, so it appears in the log even
                // when copying fails.
                SendLog(LogCategory.LogMessage, "CopyLogFilesToDir");
                //如果沒有destination return。
                if (TLogEngine.CodeSite.Destination == null)
                {
                    // Having no destination counts as success with an empty message, and nothing
                    // is copied.
                    aErrMsg = "";
                    return true;
                }
                System.IO.DirectoryInfo vDirInfo = new System.IO.DirectoryInfo(TLogEngine.CodeSite.Destination.LogFile.FilePath);

                // Matches every file named after the log name and ending in .csl, for example
                // app*.csl matches app1.csl and app2.csl. Copies overwrite files of the same name
                // in aDirPath. A backslash is inserted between aDirPath and the file name.
                foreach (System.IO.FileInfo vFileInfo in vDirInfo.GetFiles(TLogEngine.CodeSite.Destination.LogFile.FileName + "*.csl"))
                {
                    vFileInfo.CopyTo(aDirPath + "\\" + vFileInfo.Name, true);
                }

                aErrMsg = "";
                return true;
            }
            catch (System.Exception Ex)
            {
                // Every failure is logged and turned into a false result, with the exception's
                // message in aErrMsg.
                SendException(LogCategory.LogMessage, Ex);
                aErrMsg = Ex.Message;
                return false;
            }
        }

        //返回log file 的全路径，以供support bundle 使用
        public static List<string> GetLogFileNames()
        {
            SendLog(LogCategory.LogMessage, "GetLogFileNames");
            List<string> vLogFileNames = new List<string>();
            //如果沒有destination return。
            if (TLogEngine.CodeSite.Destination == null)
            {
                // With no destination the list is empty, not null.
                return vLogFileNames;
            }
            string vLogFilePath = TLogEngine.CodeSite.Destination.LogFile.FilePath;
            string vLogFileName = TLogEngine.CodeSite.Destination.LogFile.FileName;
            // Builds one path per possible part, numbered from 1, whether or not the file exists.
            // For the name "app" with MaxParts 3 this gives app1.csl, app2.csl and app3.csl under
            // FilePath.
            for (int vFileNumber = 0; vFileNumber < TLogEngine.CodeSite.Destination.LogFile.MaxParts; vFileNumber++)
            {
                vLogFileNames.Add(vLogFilePath + vLogFileName + (vFileNumber + 1).ToString() + ".csl");
            }
            return vLogFileNames;
        }

        /// <summary>
        /// Builds a fresh active destination on every call and replaces the engine's current one.
        /// It reads LogFileMaxSize and LogFileTotal at this moment. It does not change
        /// WriteToLogFile or Enabled.
        /// </summary>
        public static void SetDestination(string aFilePath, string aFileName)
        {
            TDestination dest = new TDestination();
            dest.LogFile.Active = true;
            dest.LogFile.FilePath = aFilePath;
            dest.LogFile.FileName = aFileName;
            dest.LogFile.MaxSize = LogFileMaxSize;
            dest.LogFile.MaxParts = LogFileTotal;
            TLogEngine.CodeSite.Destination = dest;
        }

        /// <summary>
        /// Output error message.
        /// </summary>
        public static void SendError(LogCategory aCategory, string aMsg)
        {
            SetCategoryString(aCategory);
            TLogEngine.CodeSite.SendError(aMsg);
        }

        /// <summary>
        /// Output error message (with format)
        /// </summary>
        public static void SendError(LogCategory aCategory, string aFmt, params object[] aArgs)
        {
            SetCategoryString(aCategory);
            TLogEngine.CodeSite.SendError(aFmt, aArgs);
        }

        /// <summary>
        /// Output warning message.
        /// </summary>
        public static void SendWarning(LogCategory aCategory, string aMsg)
        {
            SetCategoryString(aCategory);
            TLogEngine.CodeSite.SendWarning(aMsg);
        }

        /// <summary>
        /// Output warning message (with format)
        /// </summary>
        public static void SendWarning(LogCategory aCategory, string aFmt, params object[] aArgs)
        {
            SetCategoryString(aCategory);
            TLogEngine.CodeSite.SendWarning(aFmt, aArgs);
        }

        /// <summary>
        /// Output for method start.
        /// </summary>
        public static void EnterMethod(LogCategory aCategory, string aMsg)
        {
            SetCategoryString(aCategory);
            TLogEngine.CodeSite.EnterMethod(aMsg);
        }

        /// <summary>
        /// Output for method end.
        /// </summary>
        public static void ExitMethod(LogCategory aCategory, string aMsg)
        {
            SetCategoryString(aCategory);
            TLogEngine.CodeSite.ExitMethod(aMsg);
        }

        /// <summary>
        /// Output message.
        /// </summary>
        public static void SendLog(LogCategory aCategory, string aMsg)
        {
            SetCategoryString(aCategory);
            TLogEngine.CodeSite.Send(aMsg);
        }

        /// <summary>
        /// Output message (with format).
        /// </summary>
        public static void SendLog(LogCategory aCategory, string aFmt, params object[] aArgs)
        {
            SetCategoryString(aCategory);
            TLogEngine.CodeSite.SendFmtMsg(aFmt, aArgs);
        }

        /// <summary>
        /// Output XML.
        /// </summary>
        public static void SendXmlData(LogCategory aCategory, string aMsg, string aXmlData)
        {
            SetCategoryString(aCategory);
            TLogEngine.CodeSite.SendXmlData(aMsg, aXmlData);
        }

        /// <summary>
        /// Output exception message by type.
        /// </summary>
        public static void SendException(LogCategory aCategory, Exception aEx)
        {
            SetCategoryString(aCategory);
            TLogEngine.CodeSite.SendException(aEx);
        }

        /// <summary>
        /// Output exception message by messages.
        /// </summary>
        public static void SendException(LogCategory aCategory, string aExceptionMsg, string aExceptionCallStack)
        {
            SetCategoryString(aCategory);
            TLogEngine.CodeSite.SendException(aExceptionMsg, aExceptionCallStack);
        }

        /// <summary>
        /// Output a custom grid entry built from the given fields and values.
        /// </summary>
        public static void SendCustomGrid(LogCategory aCategory, string aMsg, string[] aFields, string[] aValues)
        {
            SetCategoryString(aCategory);

            // The field and value arrays are passed by reference as given, with no length check.
            TCustomGridLog vCustom = new TCustomGridLog();
            vCustom.FFields = aFields;
            vCustom.FValues = aValues;

            TLogEngine.CodeSite.Send(aMsg, vCustom);
        }

        /// <summary>
        /// 输出一个object
        /// </summary>
        public static void SendObject(LogCategory aCategory, string aMsg, object aObj)
        {
            SetCategoryString(aCategory);
            TLogEngine.CodeSite.Send(aMsg, aObj);
        }

        /// <summary>
        /// 发送目前系统的记忆体用量
        /// </summary>
        public static void SendStatus()
        {
            // No category is set here, so these entries carry whichever category the previous send
            // left in place.
            TLogEngine.CodeSite.SendMemoryStatus();
            TLogEngine.CodeSite.SendSystemInfo();
        }

        /// <summary>
        /// 寫入 Support Information 到 Tempt 路徑
        /// </summary>
        /// <param name="aTempFolder">Tempt 路徑</param>
        public static void WriteSupportInfo(string aTempFolder, string aFileName)
        {
            try
            {
                SendLog(LogCategory.LogMessage, "TLogMessage: WriteSupportInfo");

                // The file path is aTempFolder, a backslash, then aFileName. An existing file with
                // that name is overwritten.
                using (System.IO.TextWriter Writer = new System.IO.StreamWriter(aTempFolder + @"\" + aFileName))
                {
                    Writer.Write(PropertyInfo());
                    Writer.Write(CodeSiteInfo());
                    Writer.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged under the Preferences category and swallowed. The caller gets
                // no indication of failure.
                SendException(LogCategory.Preferences, ex);
            }
        }
        public static void AddSeperator()
        {
            // Like SendStatus, this keeps the category left by the previous send.
            TLogEngine.CodeSite.AddSeparator();
        }
    }

    /// <summary>
    /// Plain settings holder for one log file target. It starts inactive, with empty strings and
    /// zero size and part count.
    /// </summary>
    internal class LogFileDestination
    {
        private bool FActive;
        private string FFilePath;
        private string FFileName;
        private int FMaxSize;
        private int FMaxParts;

        public bool Active
        {
            get { return FActive; }
            set { FActive = value; }
        }
        public string FilePath
        {
            get { return FFilePath; }
            // The stored path is whatever TLogEngine.IncludeTrailingBackslash returns, so the
            // getter may not return exactly what was set.
            set { FFilePath = TLogEngine.IncludeTrailingBackslash(value); }
        }
        public string FileName
        {
            get { return FFileName; }
            set { FFileName = value; }
        }
        public int MaxSize
        {
            get { return FMaxSize; }
            set { FMaxSize = value; }
        }
        public int MaxParts
        {
            get { return FMaxParts; }
            set { FMaxParts = value; }
        }

        public LogFileDestination()
        {
            FActive = false;
            FFileName = "";
            FFilePath = "";
            FMaxParts = 0;
            FMaxSize = 0;
        }
    }
}
