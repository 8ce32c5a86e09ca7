// Stand-in for Actipro SyntaxEditor languages (not served by any registry): a SQL-style lexer. It splits text into
// whitespace, line ends, comments (-- and /* */), quoted strings and names, numbers, variables (@x, :x), words and
// operators; words in ReservedWords become reserved-word tokens. Each token takes the style stored under its key.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ActiproSoftware.SyntaxEditor
{
    public class SyntaxLanguage
    {
        internal static readonly SyntaxLanguage PlainText = new SyntaxLanguage("PlainText");
        private static readonly HighlightingStyle DefaultStyle = new HighlightingStyle("DefaultStyle", "Default", SystemColors.WindowText, Color.Empty);

        public SyntaxLanguage(string key) { Key = key; }

        public string Key { get; private set; }

        /// <summary>Words lexed as "ReservedWordToken" (case-insensitive).</summary>
        public HashSet<string> ReservedWords { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Style of each token key; a key without an entry is shown in the default style.</summary>
        public Dictionary<string, HighlightingStyle> HighlightingStyles { get; } = new Dictionary<string, HighlightingStyle>();

        /// <summary>
        /// Every language lexes as SQL here, whatever its Key, whereas an Actipro language lexes by
        /// its own definition.
        /// </summary>
        internal List<IToken> Tokenize(string text)
        {
            var lResult = new List<IToken>();
            int i = 0, n = text.Length;
            while (i < n)
            {
                int start = i; char c = text[i]; string key;
                if (c == '\r' || c == '\n')
                {
                    i += (c == '\r' && i + 1 < n && text[i + 1] == '\n') ? 2 : 1; key = "LineTerminatorToken";
                }
                else if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(text[i]) && text[i] != '\r' && text[i] != '\n') i++;
                    key = "WhitespaceToken";
                }
                else if (c == '-' && i + 1 < n && text[i + 1] == '-')
                {
                    while (i < n && text[i] != '\r' && text[i] != '\n') i++;
                    key = "LineCommentDefaultToken";
                }
                else if (c == '/' && i + 1 < n && text[i + 1] == '*')
                {
                    int end = text.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = end < 0 ? n : end + 2; key = "MultiLineCommentDefaultToken";
                }
                else if (c == '\'' || c == '"' || c == '[')
                {
                    char close = c == '[' ? ']' : c; i++;
                    while (i < n && !(text[i] == close && !(i + 1 < n && text[i + 1] == close && close != ']'))) i += text[i] == close ? 2 : 1;
                    i = Math.Min(n, i + 1); key = c == '\'' ? "StringDefaultToken" : "QuotedIdentifierToken";
                }
                else if (char.IsDigit(c))
                {
                    while (i < n && (char.IsDigit(text[i]) || text[i] == '.')) i++;
                    key = "NumberToken";
                }
                else if ((c == '@' || c == ':') && i + 1 < n && IsWordChar(text[i + 1]))
                {
                    i++; while (i < n && (IsWordChar(text[i]) || text[i] == '@')) i++;
                    key = "VariableToken";
                }
                else if (IsWordChar(c))
                {
                    while (i < n && IsWordChar(text[i])) i++;
                    key = ReservedWords.Contains(text.Substring(start, i - start)) ? "ReservedWordToken" : "IdentifierToken";
                }
                else
                {
                    i++; key = "OperatorToken";
                }
                lResult.Add(new Token(key, start, i - start, StyleOf(key)));
            }
            lResult.Add(new Token("DocumentEndToken", n, 0, StyleOf("DocumentEndToken")));
            return lResult;
        }

        private HighlightingStyle StyleOf(string key)
        {
            HighlightingStyle lStyle;
            return HighlightingStyles.TryGetValue(key, out lStyle) ? lStyle : DefaultStyle;
        }

        private static bool IsWordChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$'; }
    }
}
