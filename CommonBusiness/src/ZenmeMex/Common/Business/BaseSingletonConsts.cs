/*
 * File name parts and an argument value for the single-instance handling; HANDLE_FILE is a
 * complete file name, while XML_FILE_EXT includes its leading dot.
 */
namespace ZenmeMex.Common.Business
{
    public static class BaseSingletonConsts
    {
        // File Name
        public const string HANDLE_FILE = "handle.hdl";
        public const string QSO7 = @"QSO7";
        public const string XML_FILE_EXT = @".xml";
        public const string ProcessParameterFileArgument1 = @"1";
    }
}
