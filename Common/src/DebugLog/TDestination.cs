/*
 * Wraps a LogFileDestination, created with its defaults, as the destination TLogEngine hands to
 * the native engine.
 */
namespace ZenmeMex.Common.DebugLog
{
    internal class TDestination
    {
        private LogFileDestination FLogFile;
        public LogFileDestination LogFile
        {
            get { return FLogFile; }
            set { FLogFile = value; }
        }

        public TDestination()
        {
           FLogFile = new LogFileDestination();
       } 
    }


}
