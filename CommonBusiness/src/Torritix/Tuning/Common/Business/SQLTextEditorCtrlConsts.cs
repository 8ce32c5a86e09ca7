/*
 * Names and format strings for tokens in the SQL text editor.
 */
namespace Torritix.Tuning.Common.Business
{
    /// <summary>
    /// The common const to SQLTextEditor Control.
    /// </summary>
    public static class SQLTextEditorCtrlConsts
    {
        public const string TokenNameSeparator = "_";
        public const string DocumentEndToken = "DocumentEndToken";
        public const string DocumentEnd = "DocumentEnd";
        public const string LineTerminatorToken = "LineTerminatorToken";
        public const string LineTerminator = "LineTerminator";
        /// <summary>
        /// Two slots joined by dashes: formatting with 3 and 7 gives "HI-3-7".
        /// </summary>
        public const string HI01 = "HI-{0}-{1}";
        public const string HIToken01 = "HIToken-{0}-{1}";
    }
}
