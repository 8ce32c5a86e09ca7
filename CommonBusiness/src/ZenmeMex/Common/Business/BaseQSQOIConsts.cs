/*
 * Command words, attribute names and small replacement strings used when starting, addressing and
 * releasing an engine process. The attribute constants are plain names, and Dummy is a complete
 * self-closing element.
 */
using System;

namespace ZenmeMex.Common.Business
{
    public static class BaseQSQOIConsts
    {
        
        public const string FreeEngine = "FreeEngine";
        public const string InitializeEngine = "InitializeEngine";
        public const string ToOtherTQSOI = "ToOtherTQSOI";
        public const string QSOO = "QSOO";
        public const string ReadyNow = "ReadyNow";

        //Caller type
        public const string CallerValue_2 = @"2";
        //Attribute
        public const string Language = @"Language";
        public const string AppDataPath = @"AppDataPath";
        public const string EventName = @"EventName";
        public const string LogDebug = @"LogDebug";
        public const string TotalLogFile = @"TotalLogFile";
        public const string LogFileSize = @"LogFileSize";
        public const string LogFileName = @"LogFileName";
        public const string LogFilePath = @"LogFilePath";
        public const string EnginePath = @"EnginePath";
        public const string ShowTrayIcon = @"ShowTrayIcon";
        public const string CopyDataHandle = @"CopyDataHandle";
        public const string ProcessID = @"ProcessID";
        public const string AppDisplayName = @"AppDisplayName";
        public const string Caller = @"Caller";
        public const string Arguments = @"Arguments";
        public const string Dummy = @"<Dummy/>";

        //string replace
        public const string GetFolderName_FileReplace = ".";
        public const string DetachEngineEventNameReplay = "_";

        //Event Name
        public const string DetachEngineEventName = @" LASTCMD";
        /// <summary>
        /// A double-quote character; wrapping an argument that contains spaces in it keeps it as
        /// one argument on a process command line.
        /// </summary>
        public const string GetOrCreateOOP_startInfoArguments = "\"";

        /// <summary>
        /// Ends with a space, so the target text can be appended directly.
        /// </summary>
        public const string lCopyDataText = "To: ";
    }
}
