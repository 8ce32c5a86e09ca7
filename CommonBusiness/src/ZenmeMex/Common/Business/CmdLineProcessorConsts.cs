/*
 * Prefixes and extensions for exchanged files, parameter key names and launch commands for
 * command-line processing. COMEventHandler is a callback that takes one status string. Each prefix
 * ends in an underscore so a suffix can be appended. Ini and INI_FILE_EXT hold the same ".ini"
 * text.
 */
namespace ZenmeMex.Common.Business
{
    public delegate void COMEventHandler(string aStatus);

    public static class CmdLineProcessorConsts
    {
        // Const for Exchanging File Name
        public const string Ol_ = "ol_";
        public const string Pv_ = "pv_";
        public const string Ix_ = "ix_";
        public const string In_ = "in_";
        public const string Sc_ = "sc_";
        public const string Oq_ = "oq_";
        public const string Ini = ".ini";
        public const string QsoqaitIni = "qsoqait.ini";

        // Const for Parameter Key
        public const string QSO7 = "QSO7";
        public const string FileNumber = "FileNumber";
        public const string ReturnSQL = "ReturnSQL";
        public const string CIAXml = "CIAXml";
        public const string SQLText = "SQLText";
        public const string CallerDataLength = "CallerDataLength";
        public const string CallerData = "CallerData";
        public const string Handle = "Handle";
        public const string Command = "Command";
        public const string ContextXML = "ContextXML";
        public const string ProfileString = "ProfileString";
        public const string Status = "Status";
        public const string ParentHandle = "ParentHandle";

        // For Launching Tools vis Toad
        public const string RunScript = "RunScript";
        public const string OpenScript = "OpenScript";
        public const string AnalyzeObject = "AnalyzeObject";
        public const string RequestAction = "RequestAction";

        //QSO7
        public const string XML_FILE_EXT = @".xml";
        public const string INI_FILE_EXT = @".ini";
    }
}
