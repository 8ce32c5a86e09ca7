/*
 * String constants for SQL highlighting: argument-check messages, comparer names, HTML body tags,
 * parenthesis delimiters, token-type names and a diff label format.
 */
namespace ZenmeMex.Common
{
    public static class SQLHighlightConsts
    {
        public const string StartMustBeGreaterThanOrEqualToZero = "Start must be greater than or equal to zero";

        public const string LengthMustBeGreaterThanZero = "Length must be greater than zero";

        public const string InvalidStatus_length2 = "Invalid status: _length < -2";

        public const string NameCompare = "NameCompare";

        public const string KeyCompare = "KeyCompare";
        
        /// <summary>
        /// A non-verbatim literal, so this is a single NUL character, not a backslash and a zero.
        /// </summary>
        public const string SpecialCharat01 = "\0";

        public const string htmlTabEndBody = "</body>";

        public const string htmlTabStartBody = "<body>";

        public const string SourceWordEnd = ")";

        public const string SourceWordStart = "(";
        
        public const string DocumentEndToken = "DocumentEndToken";
 
        public const string MultiLineCommentDefaultToken = "MultiLineCommentDefaultToken";

        public const string VariableToken = "VariableToken";

        public const string WhitespaceToken = "WhitespaceToken";

        /// <summary>
        /// Composite format with one slot: string.Format(Diff0, 3) gives "Diff-3".
        /// </summary>
        public const string Diff0 = "Diff-{0}";
    }
}
