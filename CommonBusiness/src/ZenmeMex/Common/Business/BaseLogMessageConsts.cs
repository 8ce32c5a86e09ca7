/*
 * Labels and file name parts for writing log settings and support info. Each label ending in ": "
 * is meant to have its value appended directly. Csl is a wildcard search pattern matching files
 * with the .csl extension, and LogFileNameExtensioin gives log files a .txt extension.
 */
namespace ZenmeMex.Common.Business
{
    public static class BaseLogMessageConsts
    {
        public const string FilePathChara = @"\";
        public const string TLogMessageWriteSupportInfo = @"TLogMessage: WriteSupportInfo";
        public const string LogFileNameExtensioin = @".txt";
        public const string LogFileNamePrefix = "_0";
        public const string Csl = @"*.csl";
        public const string Destination = @"Destination: ";
        public const string Enabled = @"Enabled: ";
        public const string CodeSiteInfo = "CodeSite Info.";
        public const string FWriteToLogFile = "FWriteToLogFile: ";
        public const string FSupportEmail = "FSupportEmail: ";
        public const string FLogFileTotal = "FLogFileTotal: ";
        public const string FLogFileMaxSize = "FLogFileMaxSize: ";
        public const string FLogFileName = "FLogFileName: ";
        public const string FLogFilePath = "FLogFilePath: ";
        public const string TLogMessageInfo = "TLogMessage Info.";
    }
}
