namespace ZenmeMex.Common.DebugLog
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ZenmeMex.Common.Business.DebugLog;
    using ZenmeMex.MessageBox;

    /// <summary>
    /// Debug Log messages
    /// </summary>
    public static class TLogMessage
    {
        /// <summary>
        /// Logs the exception, then shows it to the user. When the support bundle is off, the user
        /// chooses whether to open support. When it is on, support always opens after an OK-only
        /// message. IsSupportBundleON and OnOpenSupport are invoked without a null check, so both
        /// must be assigned before any exception reaches here.
        /// </summary>
        private static void HandleExceptionWithSupportBundlePopUp(LogCategory aCategory, string aExceptionMsg, string aExceptionCallStack)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            if (!TBaseLogMessage.IsSupportBundleON.Invoke())
            {
                // File logging is switched on before SendException, so this record goes to the
                // file whatever the earlier setting was. The setter also sets
                // PRIVILIA.Host.DebugOn.
                WriteToLogFile = true;
                SendException(aCategory, aExceptionMsg, aExceptionCallStack);
                
                // The builder is used only for the dialog text; the log record above gets the raw
                // message and call stack.
                sb.AppendLine(rcCommon.SupportBundle_Line0);
                sb.AppendLine();
                sb.AppendLine(aExceptionMsg);
                sb.AppendLine();
                // Append, not AppendLine, so OPENLine1 and OPENLine2 share one line of the
                // message.
                sb.Append(rcCommon.SupportBundle_OPENLine1);
                sb.AppendLine(rcCommon.SupportBundle_OPENLine2);
                sb.AppendLine();
                sb.AppendLine(rcCommon.SupportBundle_OPENLine3);
                // Blocks until the user answers. The record is already logged by this point,
                // whatever the answer.
                var userAuthorization = ShowMessage.Error(sb.ToString(), MessageBoxButtons.YesNo);
                if (userAuthorization == DialogResult.Yes)
                {
                    // The usage hook is optional and, when set, always runs before OnOpenSupport.
                    if (TBaseLogMessage.OnOpenSupport_Usage_Statistic != null)
                    {
                        TBaseLogMessage.OnOpenSupport_Usage_Statistic.Invoke();
                    }
                    TBaseLogMessage.OnOpenSupport.Invoke();
                }
                else
                {
                    // Declining turns file logging and PRIVILIA.Host.DebugOn off again after the
                    // record was written.
                    WriteToLogFile = false;
                }
            }
            else
            {
                // Same order as the other branch: enable file logging, log, then build and show
                // the message.
                WriteToLogFile = true;
                SendException(aCategory, aExceptionMsg, aExceptionCallStack);

                sb.AppendLine(rcCommon.SupportBundle_Line0);
                sb.AppendLine();
                sb.AppendLine(aExceptionMsg);
                sb.AppendLine();
                sb.AppendLine(rcCommon.SupportBundle_CLOSELine1);
                sb.AppendLine(rcCommon.SupportBundle_CLOSELine2);

                // The result is ignored; support opens once the dialog is closed.
                ShowMessage.Error(sb.ToString(), MessageBoxButtons.OK);

                // The usage hook is optional and, when set, always runs before OnOpenSupport.
                if (TBaseLogMessage.OnOpenSupport_Usage_Statistic != null)
                {
                    TBaseLogMessage.OnOpenSupport_Usage_Statistic.Invoke();
                }

                TBaseLogMessage.OnOpenSupport.Invoke();
            }
        }

        /// <summary>
        /// Porperty that shows that ignore exception handling or not
        /// </summary>
        public static bool IgornExceptionHandle
        {
            // When true, HandleException(Exception) and HandleException(string, string) return
            // without logging or showing anything. HandleException(LogCategory, Exception) does
            // not read this flag.
            get { return TBaseLogMessage.IgornExceptionHandle; }

            set { TBaseLogMessage.IgornExceptionHandle = value; }
        }

        /// <summary>
        /// Gets or sets log file path
        /// </summary>
        public static string LogFilePath
        {
            get { return TBaseLogMessage.LogFilePath; }

            set { TBaseLogMessage.LogFilePath = value; }
        }

        /// <summary>
        /// Gets or sets log file name
        /// </summary>
        public static string LogFileName
        {
            get { return TBaseLogMessage.LogFileName; }

            set { TBaseLogMessage.LogFileName = value; }
        }

        /// <summary>
        /// Gets or sets max log file size
        /// </summary>
        public static int LogFileMaxSize
        {
            get { return TBaseLogMessage.LogFileMaxSize; }

            set { TBaseLogMessage.LogFileMaxSize = value; }
        }

        /// <summary>
        /// Gets or sets max skipped errors log file
        /// </summary>
        public static int LogFileTotal
        {
            get { return TBaseLogMessage.LogFileTotal; }

            set { TBaseLogMessage.LogFileTotal = value; }
        }

        /// <summary>
        /// Gets or sets support email
        /// </summary>
        public static string SupportEmail
        {
            get { return TBaseLogMessage.SupportEmail; }

            set { TBaseLogMessage.SupportEmail = value; }
        }

        /// <summary>
        /// Gets or sets write log to file
        /// </summary>
        public static bool WriteToLogFile
        {
            get { return TBaseLogMessage.WriteToLogFile; }

            set
            {
                // Every assignment through this property sets both TBaseLogMessage.WriteToLogFile
                // and PRIVILIA.Host.DebugOn to the same value.
                TBaseLogMessage.WriteToLogFile = value;
                PRIVILIA.Host.DebugOn = value;
            }
        }

        /// <summary>
        /// Gets or sets exception track
        /// </summary>
        public static bool ExceptionTrack
        {
            get { return TBaseLogMessage.ExceptionTrack; }

            set { TBaseLogMessage.ExceptionTrack = value; }
        }

        /// <summary>
        /// Copy logs file to specific directory
        /// </summary>
        /// <param name="aDirPath">target directory</param>
        /// <param name="aErrMsg">error message</param>
        /// <returns>has error or no</returns>
        public static bool CopyLogFilesToDir(string aDirPath, out string aErrMsg)
        {
            return TBaseLogMessage.CopyLogFilesToDir(aDirPath, out aErrMsg);
        }

        /// <summary>
        /// Gets log file names including extensions from log directory
        /// </summary>
        /// <returns>List of log file names</returns>
        public static List<string> GetLogFileNames()
        {
            return TBaseLogMessage.GetLogFileNames();
        }

        public static void SetDestination(string aFilePath, string aFileName)
        {
            TBaseLogMessage.SetDestination(aFilePath, aFileName);
        }

        /// <summary>
        /// Send error log
        /// </summary>
        /// <param name="aCategory">log category</param>
        /// <param name="aMsg">log message</param>
        public static void SendError(LogCategory aCategory, string aMsg)
        {
            TBaseLogMessage.SendError(aCategory, aMsg);
        }

        /// <summary>
        /// Send error log
        /// </summary>
        /// <param name="aCategory">log category</param>
        /// <param name="aFmt">message format</param>
        /// <param name="aArgs">log message</param>
        public static void SendError(LogCategory aCategory, string aFmt, params object[] aArgs)
        {
            TBaseLogMessage.SendError(aCategory, aFmt, aArgs);
        }

        /// <summary>
        /// Send warning log
        /// </summary>
        /// <param name="aCategory">log category</param>
        /// <param name="aMsg">log message</param>
        public static void SendWarning(LogCategory aCategory, string aMsg)
        {
            TBaseLogMessage.SendWarning(aCategory, aMsg);
        }

        /// <summary>
        /// Send warning log
        /// </summary>
        /// <param name="aCategory">log category</param>
        /// <param name="aFmt">message format</param>
        /// <param name="aArgs">log message</param>
        public static void SendWarning(LogCategory aCategory, string aFmt, params object[] aArgs)
        {
            TBaseLogMessage.SendWarning(aCategory, aFmt, aArgs);
        }

        /// <summary>
        /// Send entering method log
        /// </summary>
        /// <param name="aCategory">log category</param>
        /// <param name="aMsg">log message</param>
        public static void EnterMethod(LogCategory aCategory, string aMsg)
        {
            TBaseLogMessage.EnterMethod(aCategory, aMsg);
        }

        /// <summary>
        /// Send exiting method log
        /// </summary>
        /// <param name="aCategory">log category</param>
        /// <param name="aMsg">log message</param>
        public static void ExitMethod(LogCategory aCategory, string aMsg)
        {
            TBaseLogMessage.ExitMethod(aCategory, aMsg);
        }

        /// <summary>
        /// Send normal log
        /// </summary>
        /// <param name="aCategory">log category</param>
        /// <param name="aMsg">log message</param>
        public static void SendLog(LogCategory aCategory, string aMsg)
        {
            TBaseLogMessage.SendLog(aCategory, aMsg);
        }

        /// <summary>
        /// Send normal log
        /// </summary>
        /// <param name="aCategory">log category</param>
        /// <param name="aMsg">log message format</param>
        /// <param name="aArgs">log message</param>
        public static void SendLog(LogCategory aCategory, string aFmt, params object[] aArgs)
        {
            TBaseLogMessage.SendLog(aCategory, aFmt, aArgs);
        }

        /// <summary>
        /// Send XML data log
        /// </summary>
        /// <param name="aCategory">log category</param>
        /// <param name="aMsg">log message</param>
        /// <param name="aXmlData">log message</param>
        public static void SendXmlData(LogCategory aCategory, string aMsg, string aXmlData)
        {
            TBaseLogMessage.SendXmlData(aCategory, aMsg, aXmlData);
        }

        /// <summary>
        /// Send exception log
        /// </summary>
        /// <param name="aCategory">log category</param>
        /// <param name="aEx">exception object</param>
        public static void SendException(LogCategory aCategory, Exception aEx)
        {
            TBaseLogMessage.SendException(aCategory, aEx);
        }

        /// <summary>
        /// Send exception log
        /// </summary>
        /// <param name="aCategory">log category</param>
        /// <param name="aExceptionMsg">exception message</param>
        /// <param name="aExceptionCallStack">Exception call stack</param>
        public static void SendException(LogCategory aCategory, string aExceptionMsg, string aExceptionCallStack)
        {
            TBaseLogMessage.SendException(aCategory, aExceptionMsg, aExceptionCallStack);
        }

        /// <summary>
        /// Send custom grid log
        /// </summary>
        /// <param name="aCategory">log category</param>
        /// <param name="aMsg">log message</param>
        /// <param name="aFields">array of fields</param>
        /// <param name="aValues">array of values</param>
        public static void SendCustomGrid(LogCategory aCategory, string aMsg, string[] aFields, string[] aValues)
        {
            TBaseLogMessage.SendCustomGrid(aCategory, aMsg, aFields, aValues);
        }

        /// <summary>
        /// Send log object
        /// </summary>
        /// <param name="aCategory">log category</param>
        /// <param name="aMsg">log message</param>
        /// <param name="aObj">object</param>
        public static void SendObject(LogCategory aCategory, string aMsg, object aObj)
        {
            TBaseLogMessage.SendObject(aCategory, aMsg, aObj);
        }

        /// <summary>
        /// Send log status
        /// </summary>
        public static void SendStatus()
        {
            TBaseLogMessage.SendStatus();
        }

        /// <summary>
        /// Manage an application exception
        /// </summary>
        /// <param name="aEx">exception object</param>
        public static void HandleException(Exception aEx)
        {
            // With IgornExceptionHandle set, the exception is dropped here: nothing is logged and
            // no dialog appears.
            if (!IgornExceptionHandle)
            {
                // The Unknown category is used because this overload takes no category.
                HandleException(LogCategory.Unknown, aEx);
            }
        }

        /// <summary>
        /// Manage an application exception
        /// </summary>
        /// <param name="aExceptionMsg">exception message</param>
        /// <param name="aExceptionCallStack">Exception call stack</param>
        public static void HandleException(string aExceptionMsg, string aExceptionCallStack)
        {
            if (!IgornExceptionHandle)
            {
                // ExceptionTrack is set before the record is sent, so it is already true when
                // SendException runs.
                ExceptionTrack = true;
                HandleExceptionWithSupportBundlePopUp(LogCategory.Unknown, aExceptionMsg, aExceptionCallStack);
            }
        }

        /// <summary>
        /// Manage an application exception
        /// </summary>
        /// <param name="aCategory">exception category</param>
        /// <param name="aEx">exception object</param>
        public static void HandleException(LogCategory aCategory, Exception aEx)
        {
            // This overload does not check IgornExceptionHandle, so a direct call always logs and
            // shows the dialog. aEx must not be null, because its Message and StackTrace are read
            // here.
            ExceptionTrack = true;
            HandleExceptionWithSupportBundlePopUp(aCategory, aEx.Message, aEx.StackTrace);
        }

        /// <summary>
        /// Writes support infomation to the file, it uses to create supprt bundle
        /// </summary>
        /// <param name="aTempFolder">Absolute path of the temporary folder</param>
        /// <param name="aFileName">File name of the file. Including file extention.</param>
        public static void WriteSupportInfo(string aTempFolder, string aFileName)
        {
            TBaseLogMessage.WriteSupportInfo(aTempFolder, aFileName);
        }

        public static void AddSeperator()
        {
            TBaseLogMessage.AddSeperator();
        }
    }
}
