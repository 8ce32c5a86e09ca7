/*
 * Holds the settings for one log file target: an on/off flag, folder, file name, size limit and
 * part count. When a destination is assigned, TLogEngine reads the folder, name, size and part
 * count and formats them into the native engine's settings string.
 */
namespace ZenmeMex.Common.DebugLog
{
    internal class LogFileDestination
    {
        private bool FActive;
        private string FFilePath ;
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

            // The folder is normalised to end in a backslash, so TLogEngine can append FileName
            // straight after it. An empty value stays empty.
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
