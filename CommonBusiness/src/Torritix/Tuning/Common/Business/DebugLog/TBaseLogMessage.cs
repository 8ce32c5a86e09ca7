/*
 * Static front end to the TLogEngine.CodeSite logger: it keeps the log file settings, turns file
 * logging on or off, and forwards messages of several kinds with a category. Every categorised
 * send first writes the category text into the engine, then calls the matching engine method, so
 * the category always travels through shared engine state. Path, name, size and part count only
 * reach the engine when a destination is built. CopyLogFilesToDir and GetLogFileNames read the
 * active destination, not these fields, so they reflect the settings in force when that
 * destination was built. WriteSupportInfo dumps these settings and the engine state to a text
 * file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Torritix.Tuning.Common.Business.DebugLog
{
    public static class TBaseLogMessage
    {
        private static string FLogFilePath;
        private static string FLogFileName;
        /// <summary>
        /// Copied into a new destination only by SetDestination, so changing it while logging is on
        /// has no effect until a destination is built again.
        /// </summary>
        private static int FLogFileMaxSize;
        /// <summary>
        /// Becomes the destination's MaxParts, which is also the count of names GetLogFileNames
        /// returns; zero or less gives an empty list.
        /// </summary>
        private static int FLogFileTotal;
        private static string FSupportEmail;
        private static bool FWriteToLogFile;
        /// <summary>
        /// Callbacks the host may assign; nothing here calls them.
        /// </summary>
        public static Action OnOpenSupport;
        public static Action OnOpenSupport_Usage_Statistic;
        public static Func<bool> IsSupportBundleON;

        /// <summary>
        /// The category text is the enum member name, e.g. LogCategory.LogMessage becomes
        /// "LogMessage".
        /// </summary>
        private static void SetCategoryString( LogCategory aCategory )
        {
            // The category is one shared field on the log engine, so concurrent sends can get each
            // other's category.
            TLogEngine.CodeSite.Category = aCategory.ToString();
        }

        /// <summary>
        /// Writes one labelled line per settings field; WriteSupportInfo puts it ahead of the
        /// engine block.
        /// </summary>
        private static string PropertyInfo()
        {
            StringBuilder strBuiler = new StringBuilder();
            strBuiler.AppendLine( "TLogMessage Info." );
            strBuiler.AppendLine( "FLogFilePath: " + FLogFilePath );
            strBuiler.AppendLine( "FLogFileName: " + FLogFileName );
            strBuiler.AppendLine( "FLogFileMaxSize: " + FLogFileMaxSize.ToString() );
            strBuiler.AppendLine( "FLogFileTotal: " + FLogFileTotal.ToString() );
            strBuiler.AppendLine( "FSupportEmail: " + FSupportEmail );
            strBuiler.AppendLine( "FWriteToLogFile: " + FWriteToLogFile.ToString() );
            return strBuiler.ToString();
        }

        /// <summary>
        /// Destination.ToString() throws when no destination is set. In WriteSupportInfo that
        /// leaves the file with only the settings block, and the exception is logged under
        /// Preferences.
        /// </summary>
        private static string CodeSiteInfo()
        {
            StringBuilder strBuiler = new StringBuilder();
            strBuiler.AppendLine( "CodeSite Info." );
            strBuiler.AppendLine( "Enabled: " + TLogEngine.CodeSite.Enabled.ToString() );
            strBuiler.AppendLine( "Destination: " + TLogEngine.CodeSite.Destination.ToString() );
            return strBuiler.ToString();
        }

        /// <summary>
        /// Only forwards the message and call stack text to the matching SendException overload.
        /// </summary>
        private static void HandleExceptionWithSupportBundlePopUp( LogCategory aCategory, string aExceptionMsg, string aExceptionCallStack )
        {
            SendException( aCategory, aExceptionMsg, aExceptionCallStack );
        }

        #region propertys
        /// <summary>
        /// Stored for callers; nothing in this class acts on the value.
        /// </summary>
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
            set
            {
                // The destination changes only on a real change, but Enabled is always reassigned.
                // Path, name, size and part count are read at enable time, so set them before
                // turning logging on.
                if ( value != FWriteToLogFile )
                {
                    FWriteToLogFile = value;
                    if ( value )
                    {
                        SetDestination( FLogFilePath, FLogFileName );
                    }
                    else
                    {
                        // With no destination, GetLogFileNames returns an empty list and
                        // CopyLogFilesToDir reports success without copying.
                        TLogEngine.CodeSite.Destination = null;
                    }
                }

                TLogEngine.CodeSite.Enabled = value;
            }
        }

        /// <summary>
        /// Stored for callers; nothing in this class acts on the value.
        /// </summary>
        public static bool ExceptionTrack
        {
            get { return FExceptionTrack; }
            set { FExceptionTrack = value; }
        } 
        #endregion

        /// <summary>
        /// Returns true with an empty message on success. Any thrown failure, such as a missing
        /// target directory or denied access, is logged and returns false with the exception text.
        /// The call is logged first, so the current log file may change while it is being copied.
        /// </summary>
        public static bool CopyLogFilesToDir( string aDirPath, out string aErrMsg )
        {
            try {
                SendLog( LogCategory.LogMessage, "CopyLogFilesToDir" );
                // With no destination there is nothing to copy; this counts as success.
                if ( TLogEngine.CodeSite.Destination == null )
                {
                    aErrMsg = "";
                    return true;
                }

                DirectoryInfo DBfolder = new DirectoryInfo( TLogEngine.CodeSite.Destination.LogFile.FilePath );
                // Matches every .csl file in the log directory whose name starts with the log
                // name. For name "app" that includes "app1.csl" and "app2.csl", but also
                // "application.csl".
                FileInfo[] DBfiles = DBfolder.GetFiles( TLogEngine.CodeSite.Destination.LogFile.FileName + "*.csl" );

                foreach ( FileInfo f in DBfiles )
                {
                    // Overwrites files of the same name in the target directory.
                    f.CopyTo( aDirPath + "\\" + f.Name, true );
                }

                aErrMsg = "";

                return true;
            }
            catch ( Exception ex )
            {
                SendException( LogCategory.LogMessage, ex );
                aErrMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns the fully qualified path of all csl
        /// log files by iterating through the sequence of number
        /// appended to the end of the log file each time a log write
        /// hit the maximum configured limit
        /// </summary>
        public static List<string> GetLogFileNames()
        {
            SendLog( LogCategory.LogMessage, "GetLogFileNames" );
            List<string> flst = new List<string>();

            if ( TLogEngine.CodeSite.Destination == null )
            {
                return flst;
            }

            string path = TLogEngine.CodeSite.Destination.LogFile.FilePath;
            string name = TLogEngine.CodeSite.Destination.LogFile.FileName;

            // The names come only from the configured part count and are not checked on disk, so
            // parts not yet written are listed too.
            int parts = TLogEngine.CodeSite.Destination.LogFile.MaxParts;

            //the code below appends all the file names
            for ( int i = 0; i < parts; i++ )
            {
                // Path and name are joined with no separator. Path "C:\Logs\", name "app" and
                // three parts give C:\Logs\app1.csl, C:\Logs\app2.csl and C:\Logs\app3.csl. A path
                // without a trailing separator yields names like C:\Logsapp1.csl.
                flst.Add( path + name + (i + 1).ToString() + ".csl" );
            }

            return flst;
        }

        /// <summary>
        /// Builds a new active destination from the current max size and part count and replaces
        /// the current one; later changes to those settings need another call.
        /// </summary>
        public static void SetDestination( string aFilePath, string aFileName )
        {
            TDestination dest = new TDestination();
            dest.LogFile.Active = true;
            dest.LogFile.FilePath = aFilePath;
            dest.LogFile.FileName = aFileName;
            dest.LogFile.MaxSize = LogFileMaxSize;
            dest.LogFile.MaxParts = LogFileTotal;
            // This does not touch Enabled or FWriteToLogFile. Called directly, it swaps the file
            // while the enabled state and the WriteToLogFile flag stay as they were.
            TLogEngine.CodeSite.Destination = dest;
        }

        /// <summary>
        /// These forwarders differ only in the engine method they call; each sets the shared
        /// category immediately before sending.
        /// </summary>
        public static void SendError( LogCategory aCategory, string aMsg )
        {
            SetCategoryString( aCategory );
            TLogEngine.CodeSite.SendError( aMsg );
        }

        public static void SendError( LogCategory aCategory, string aFmt, params object[] aArgs )
        {
            SetCategoryString( aCategory );
            // The format string and arguments go to the engine unformatted, so any formatting
            // error arises inside the engine call.
            TLogEngine.CodeSite.SendError( aFmt, aArgs );
        }

        public static void SendWarning( LogCategory aCategory, string aMsg )
        {
            SetCategoryString( aCategory );
            TLogEngine.CodeSite.SendWarning( aMsg );
        }

        public static void SendWarning( LogCategory aCategory, string aFmt, params object[] aArgs )
        {
            SetCategoryString( aCategory );
            TLogEngine.CodeSite.SendWarning( aFmt, aArgs );
        }

        public static void EnterMethod( LogCategory aCategory, string aMsg )
        {
            SetCategoryString( aCategory );
            TLogEngine.CodeSite.EnterMethod( aMsg );
        }

        public static void ExitMethod( LogCategory aCategory, string aMsg )
        {
            SetCategoryString( aCategory );
            TLogEngine.CodeSite.ExitMethod( aMsg );
        }

        /// <summary>
        /// A single string picks this overload, which uses Send, so braces in the text are not
        /// treated as format items. Only the params overload goes through SendFmtMsg.
        /// </summary>
        public static void SendLog( LogCategory aCategory, string aMsg )
        {
            SetCategoryString( aCategory );
            TLogEngine.CodeSite.Send( aMsg );
        }

        public static void SendLog( LogCategory aCategory, string aFmt, params object[] aArgs )
        {
            SetCategoryString( aCategory );
            TLogEngine.CodeSite.SendFmtMsg( aFmt, aArgs );
        }

        public static void SendXmlData( LogCategory aCategory, string aMsg, string aXmlData )
        {
            SetCategoryString( aCategory );
            TLogEngine.CodeSite.SendXmlData( aMsg, aXmlData );
        }

        public static void SendException( LogCategory aCategory, Exception aEx )
        {
            SetCategoryString( aCategory );
            TLogEngine.CodeSite.SendException( aEx );
        }

        public static void SendException( LogCategory aCategory, string aExceptionMsg, string aExceptionCallStack )
        {
            SetCategoryString( aCategory );
            TLogEngine.CodeSite.SendException( aExceptionMsg, aExceptionCallStack );
        }

        /// <summary>
        /// Aggregates fields and values together and create a bigger combined string
        /// Can be used to log values.
        public static void SendCustomGrid( LogCategory aCategory, string aMsg, string[] aFields, string[] aValues )
        {
            SetCategoryString( aCategory );
            TCustomGridLog tgl = new TCustomGridLog();
            // The arrays are stored by reference, so changing them after this call and before the
            // engine reads them alters what is logged. Fields and values pair by index.
            tgl.FFields = aFields;
            tgl.FValues = aValues;
            TLogEngine.CodeSite.Send( aMsg, tgl );
        }

        public static void SendObject( LogCategory aCategory, string aMsg, Object aObj )
        {
            SetCategoryString( aCategory );
            // The object goes to the engine as is; how it is rendered is up to the engine.
            TLogEngine.CodeSite.Send( aMsg, aObj );
        }

        /// <summary>
        /// Sends memory and system information without setting a category, so the last used
        /// category applies.
        /// </summary>
        public static void SendStatus()
        {
            TLogEngine.CodeSite.SendMemoryStatus();
            TLogEngine.CodeSite.SendSystemInfo();
        }

        public static void WriteSupportInfo( string aTempFolder, string aFileName )
        {
            string e = "";
            try
            {
                SendLog( LogCategory.LogMessage, "TLogMessage: WriteSupportInfo" );
                // The folder and file name are joined with a backslash, and StreamWriter replaces
                // any existing file of that name.
                e = aTempFolder + "\\" + aFileName;
                using ( var f = new StreamWriter( e ) )
                {
                    f.Write( PropertyInfo() );
                    f.Write( CodeSiteInfo() );
                    f.Close();
                }
            }
            catch ( Exception ex )
            {
                // Failures are logged under Preferences rather than LogMessage and are not
                // rethrown, so callers cannot tell whether the file was written.
                SendException( LogCategory.Preferences, ex );
            }
        }

        public static void AddSeperator()
        {
            // No category is set, so the separator carries whatever category the last send left on
            // the engine.
            TLogEngine.CodeSite.AddSeparator();
        }

        #region internal variables
        /// <summary>
        /// Backing fields for the two flag properties. Their false initial values match the default
        /// for bool.
        /// </summary>
        private static bool FIgornExceptionHandle = false;
        private static bool FExceptionTrack = false;
        #endregion
    }
}
