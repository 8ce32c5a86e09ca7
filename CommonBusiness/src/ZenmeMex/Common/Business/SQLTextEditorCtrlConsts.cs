/*
 * Holds token names and format strings for the SQL text editor control.
 */
namespace ZenmeMex.Common.Business
{
    /// <summary>SQL Text Editor Control const.</summary>
    public static class SQLTextEditorCtrlConsts
    {
		public const string TokenNameSeparator = "_";
		public const string DocumentEndToken = "DocumentEndToken";
		public const string DocumentEnd = "DocumentEnd";
		public const string LineTerminatorToken = "LineTerminatorToken";
		public const string LineTerminator = "LineTerminator";
		/// <summary>
		/// Two placeholders joined by hyphens: Format(HI01, 3, 7) gives HI-3-7, and
		/// Format(HIToken01, 3, 7) gives HIToken-3-7.
		/// </summary>
		public const string HI01 = "HI-{0}-{1}";
		public const string HIToken01 = "HIToken-{0}-{1}";
	}
}
