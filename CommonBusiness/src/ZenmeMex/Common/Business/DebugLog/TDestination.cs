/*
 * Holds the log file settings passed to TLogEngine.Destination. The constructor creates a
 * LogFileDestination, so LogFile starts non-null when that setter reads it.
 */
namespace ZenmeMex.Common.Business.DebugLog
{
    internal class TDestination
    {
        private LogFileDestination FLogFile;

        public LogFileDestination LogFile { get { return FLogFile; } set { FLogFile = value; } }

        public TDestination()
        {
            this.FLogFile = new LogFileDestination();
        }
    }
}
