/*
 * Keys and an error prefix for the help system. The prefix ends with ": " so the error text can
 * follow it, and a semicolon is kept as a separate constant.
 */
namespace ZenmeMex.Common
{
    public static  class HelpSystemConsts
    {
        public const string THelpSystemConvertHelpFileToDataTableInFunctionConvertConstToDataTableError = "THelpSystem: convert help file to data table in function ConvertConstToDataTable - error: ";

        public const string HelpId = "HelpId";
        public const string Topic  = "Topic";

        public const string ConvertConstToDataTableReplayChara = ";";
    }
}
