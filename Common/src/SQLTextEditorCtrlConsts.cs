/*
 * Token and document-end names for the SQL text editor, plus two-slot format strings for highlight
 * keys.
 */
namespace ZenmeMex.Common
{
    public static class SQLTextEditorCtrlConsts
    {
        public const string TokenNameSeparator = "_";

        public const string DocumentEndToken = "DocumentEndToken";

        public const string DocumentEnd = "DocumentEnd";
        
        public const string LineTerminatorToken = "LineTerminatorToken";

        public const string LineTerminator = "LineTerminator";

        /// <summary>
        /// For example, string.Format(HI01, 2, 5) gives "HI-2-5".
        /// </summary>
        public const string HI01 = "HI-{0}-{1}";

        public const string HIToken01 = "HIToken-{0}-{1}";
    }
}
