/*
 * Holds log file destination settings: an active flag, folder, file name, maximum size and maximum
 * number of parts. TDestination wraps one LogFileDestination, created with it, which a caller can
 * read or replace through LogFile.
 */
namespace Torritix.Tuning.Common.Business.DebugLog
{
    /// <summary>
    /// Codesite Pvt Struc
    /// </summary>
    internal class LogFileDestination
    {
        #region variable decelaration
        private bool FActive;
        private string FFilePath;
        private string FFileName;
        private int FMaxSize;
        private int FMaxParts;
        #endregion

        /// <summary>
        /// A new destination starts inactive, with empty path and name and zero size and part
        /// limits.
        /// </summary>
        public LogFileDestination()
        {
            FActive = false;
            FFileName = "";
            FFilePath = "";
            FMaxParts = 0;
            FMaxSize = 0;
        }

        #region property declaration

        public bool Active
        {
            get { return FActive; }
            set { FActive = value; }
        }

        public string FilePath
        {
            get { return FFilePath; }
            set
            {
                // The stored value is whatever TLogEngine.IncludeTrailingBackslash returns, so the
                // getter may not give back exactly what was set.
                FFilePath = TLogEngine.IncludeTrailingBackslash( value );
            }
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

        #endregion
    }

    internal class TDestination
    {
        #region variable declaration
        private LogFileDestination FLogFile;
        #endregion

        public TDestination()
        {
            // Each TDestination owns its own LogFileDestination from the start, so LogFile is not
            // null unless a caller sets it to null.
            FLogFile = new LogFileDestination();
        }

        #region proprty declaration

        public LogFileDestination LogFile
        {
            get { return FLogFile; }
            set { FLogFile = value; }
        }
        #endregion
    }
}
