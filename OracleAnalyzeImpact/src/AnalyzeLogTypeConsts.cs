/*
 * Holds three log-type words, each equal to its constant name without "C_".
 */
namespace ZenmeMex.Oracle.AnalyzeImpact
{
    public static class AnalyzeLogTypeConsts
    {
        public const string C_Message = "Message";

        public const string C_Connect = "Connect";

        public const string C_Error = "Error";
    }
}
