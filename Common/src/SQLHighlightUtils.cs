/*
 * Turns SQL text into syntax-colored HTML or RTF, splits SQL into token strings, and marks the
 * differences between two SyntaxEditor documents with colored span indicators. The text-based
 * calls load their input into one shared, never-shown SyntaxEditor whose language is picked from
 * TCommon.DatabaseType, and the Unicode RTF path also reuses one shared RichTextBox, so each call
 * replaces the previous text. The diff path first runs DiffEngine over TDiffList lines of both
 * editors. It marks deleted and added lines whole, and for replaced lines it runs a second
 * word-level diff over space-split words. HightLightWordDiff then converts each changed word into
 * a character range, and HightLightWithIndicators wraps every token in that range in its own span
 * indicator layer. StartOffSet and HighLightSQLTextInEditorSucess find runs of tokens matching a
 * list of strings and color those tokens.
 */
using System;
using System.Collections;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using ZenmeMex.Common.Foundation.Utils;
using System.Collections.Generic;
using ActiproSoftware.SyntaxEditor;


namespace ZenmeMex.Common
{
    /// <summary>
    /// Every member is static, so the editor, RichTextBox and colors below are shared by all
    /// callers for the process lifetime.
    /// </summary>
    public static class SQLHighlightUtils
    {
        /// <summary>
        /// Hidden editor used only as a tokenizer and exporter; each highlight or split call
        /// overwrites its document text.
        /// </summary>
        private static readonly SyntaxEditor FEditor = new SyntaxEditor();
        private static bool FIsInit = false;
        private static Color colDiffSource = Color.LightGreen;
        private static Color colDiffDest = Color.LightGreen;
        private static Color colForeColor = Color.Black;
        /// <summary>
        /// Background color for every diff span created in HightLightWithIndicators, on both the
        /// source and destination editors.
        /// </summary>
        private static Color colBackColor = Color.LightGreen;
        /// <summary>
        /// Scratch buffer for HighlightSQLInRtfUnicode; it is emptied at the start of each call, so
        /// nothing carries over between calls.
        /// </summary>
        private static RichTextBox rb = new RichTextBox();
        /// <summary>
        /// Runs once before first use, so the language comes from TCommon.DatabaseType at that
        /// moment; nothing in this class sets the language again later.
        /// </summary>
        static SQLHighlightUtils()
        {
            FEditor = new SyntaxEditor();
            FEditor.Document.Language = SharedSyntaxLanguage.Get(TCommon.DatabaseType);
            FIsInit = true;
        }

        /// <summary>
        /// Exports the colored SQL as HTML and returns only the body part, for embedding in a
        /// larger page.
        /// </summary>
        public static string HighlightSQLInHtml(string aSQLText)
        {
            // Null or empty input returns an empty string without touching the shared editor.
            if (aSQLText == null || aSQLText== "")
            {
                return "";
            }
            FEditor.Document.Text = aSQLText;
            string StrHtml = FEditor.Document.GetTextAsHtml(HtmlExportType.None, LineTerminator.Newline);
            int i1 = StrHtml.IndexOf("<body>");
            int i2 = StrHtml.LastIndexOf("</body>");
            // The two indexes are equal only when neither tag is found (both -1), and then the
            // whole export is returned unchanged.
            if (i2 - i1 == 0)
            {
                return StrHtml;
            }
            // The substring starts at the "<body>" tag itself, so the opening tag is kept and the
            // closing tag is dropped; for "<html><body>X</body></html>" i1 is 6, i2 is 13 and the
            // result is "<body>X".
            return StrHtml.Substring(i1, i2 - i1);//get middle string of all tags
        }
        /// <summary>
        /// Exports the colored SQL as RTF in the shared editor's font, with newline line
        /// terminators.
        /// </summary>
        public static string HighlightSQLInRtf(string aSQLText)
        {
            if (aSQLText == null || aSQLText == "")
            {
                return "";
            }
            FEditor.Document.Text = aSQLText;
            return FEditor.Document.GetTextAsRtf(FEditor.Font, LineTerminator.Newline);
        }

        /// <summary>
        /// Builds RTF by hand, one token at a time, copying each token's bold, italic and
        /// foreground color into a RichTextBox; tokens whose exact text is in aReplaceList are
        /// appended without this per-token formatting.
        /// </summary>
        public static string HighlightSQLInRtfUnicode(string aSQLText, List<string> aReplaceList)
        {
            if (aSQLText == null || aSQLText == "")
            {
                return "";
            }
            FEditor.Document.Text = aSQLText;
            rb.Font = FEditor.Font;
            // Clears the previous call's content so the RTF holds only this SQL.
            rb.Text = string.Empty;
            foreach (IToken lToken in FEditor.Document.Tokens)
            {
                string lTokenText = FEditor.Document.GetTokenText(lToken);

                // The length before appending is the new token's start, so the selection set below
                // covers exactly that token.
                int startPos = rb.Text.Length;
                rb.AppendText(lTokenText);
                if (!aReplaceList.Contains(lTokenText))
                {
                    rb.SelectionStart = startPos;
                    rb.SelectionLength = lTokenText.Length;
                    // Resetting to the base font first also clears any bold or italic left over
                    // from the selection's previous state.
                    rb.SelectionFont = rb.Font;//must be done before bold and italic
                    if (lToken.HighlightingStyle.Bold == ActiproSoftware.ComponentModel.DefaultableBoolean.True)
                    {
                        rb.SelectionFont = rb.SelectionFont.ToBold(false);
                    }
                    if (lToken.HighlightingStyle.Italic == ActiproSoftware.ComponentModel.DefaultableBoolean.True)
                    {
                        rb.SelectionFont = rb.SelectionFont.ToItalic(false);
                    }
                    rb.SelectionColor = lToken.HighlightingStyle.ForeColor;
                }
            }
            // Returns the RTF of the whole box, which now holds every token in document order.
            return rb.Rtf;
        }

        /// <summary>
        /// Using syntax editor to diff
        /// </summary>
        /// <param name="aSource">a sql which can be influenced style</param>
        /// <param name="aDest">the other sql which can be influenced style</param>
        /// <param name="IsHighlightSoure">if set to <c>true</c> [is highlight soure].</param>
        /// <param name="IsHighlightaDest">Is highlightadest.</param>
        public static void HighlightSQLDiffInOneSide(SyntaxEditor aSource, SyntaxEditor aDest, bool IsHighlightSoure, bool IsHighlightaDest)
        {
            // Removes every span layer and line indicator from both editors first, so repeated
            // diffs don't stack highlights and an early return leaves both editors unmarked.
            aSource.Document.SpanIndicatorLayers.Clear();
            aSource.Document.LineIndicators.Clear();
            aDest.Document.SpanIndicatorLayers.Clear();
            aDest.Document.LineIndicators.Clear();

            // If either side is empty, nothing is compared or marked.
            if (string.IsNullOrEmpty(aSource.Document.Text) || string.IsNullOrEmpty(aDest.Document.Text))
            {
                return;
            }
            if (aSource.Document.Text.Equals(aDest.Document.Text))
            {
                return;
            }

            // Each document line becomes one TextLine element, so the first diff works line by
            // line.
            TDiffList lSourceList = new TDiffList(aSource);
            TDiffList lDestList = new TDiffList(aDest);

            // The same engine is reused below for word-level diffs of replaced lines; the line
            // report for the outer loop is fetched once, when the foreach starts.
            DiffEngine diffEngine = new DiffEngine();
            //get diff
            diffEngine.ProcessDiff(lSourceList, lDestList, DiffEngineLevel.FastImperfect);

            // Each span carries a Status plus SourceIndex, DestIndex and Length, counted in lines
            // at this level.
            foreach (DiffResultSpan diffSpan in diffEngine.DiffReport())
            {
                switch (diffSpan.Status)
                {
                    // Lines that exist only in the source are marked from the first non-space
                    // character for the trimmed length; for "   SELECT a " starting at offset 100
                    // the span is 103 with length 8.
                    case DiffResultSpanStatus.DeleteSource:
                        for (int i = 0; i < diffSpan.Length; i++)
                        {
                            // Indexes past the end of the document and empty lines are skipped, so
                            // blank lines get no marking.
                            if (diffSpan.SourceIndex + i < aSource.Document.Lines.Count
                                && !string.IsNullOrEmpty(aSource.Document.Lines[diffSpan.SourceIndex + i].Text))
                            {
                                int StartOffset = aSource.Document.Lines[diffSpan.SourceIndex + i].StartOffset;
                                //when is not the first line ,the start of the string is white space
                                if (aSource.Document.Lines[diffSpan.SourceIndex + i].Text.StartsWith(" "))
                                {
                                    foreach (char ch in aSource.Document.Lines[diffSpan.SourceIndex + i].Text.ToCharArray())
                                    {
                                        if (ch != ' ')
                                            break;
                                        StartOffset += 1;
                                    }
                                }
                                // Trim drops trailing whitespace too, so the span ends at the last
                                // non-blank character.
                                int length = aSource.Document.Lines[diffSpan.SourceIndex + i].Text.Trim().Length;
                                if (IsHighlightSoure)
                                {
                                    HightLightWithIndicators(aSource, aSource.Document.Lines[diffSpan.SourceIndex + i].Text, StartOffset, length);
                                }
                            }
                        }
                        break;
                    // Same handling as DeleteSource, but for lines found only in the destination,
                    // indexed by DestIndex.
                    case DiffResultSpanStatus.AddDestination:
                        for (int i = 0; i < diffSpan.Length; i++)
                        {
                            if (diffSpan.DestIndex + i < aDest.Document.Lines.Count
                                && !string.IsNullOrEmpty(aDest.Document.Lines[diffSpan.DestIndex + i].Text))
                            {
                                int StartOffset = aDest.Document.Lines[diffSpan.DestIndex + i].StartOffset;
                                if (aDest.Document.Lines[diffSpan.DestIndex + i].Text.StartsWith(" "))
                                {
                                    foreach (char ch in aDest.Document.Lines[diffSpan.DestIndex + i].Text.ToCharArray())
                                    {
                                        if (ch != ' ')
                                            break;
                                        StartOffset += 1;
                                    }
                                }
                                int length = aDest.Document.Lines[diffSpan.DestIndex + i].Text.Trim().Length;
                                if (IsHighlightaDest)
                                {
                                    HightLightWithIndicators(aDest, aDest.Document.Lines[diffSpan.DestIndex + i].Text, StartOffset, length);
                                }
                            }
                        }
                        break;
                    // Replaced lines are paired by position within the span: source line
                    // SourceIndex + i is compared with dest line DestIndex + i at word level.
                    case DiffResultSpanStatus.Replace:
                        for (int i = 0; i < diffSpan.Length; i++)
                        {
                            string lSourceString = aSource.Document.Lines[diffSpan.SourceIndex + i].Text;
                            string lDestString = aDest.Document.Lines[diffSpan.DestIndex + i].Text;
                            // Both lines are split into words on spaces (tabs count as spaces), so
                            // SourceIndex, DestIndex and Length in the next report count words.
                            TDiffList lSourceWordList = new TDiffList(lSourceString);
                            TDiffList lDestWordList = new TDiffList(lDestString);
                            // The source word list always goes first, so SourceIndex indexes
                            // lSourceWordList and DestIndex indexes lDestWordList.
                            diffEngine.ProcessDiff(lSourceWordList, lDestWordList, DiffEngineLevel.FastImperfect);
                           
                            ArrayList lWordDiffReport = diffEngine.DiffReport();
                            // Holds the span after the current one, or the current span itself
                            // when it is the last; HightLightWordDiff uses it to decide whether to
                            // look at the next word.
                            DiffResultSpan lNextDiffSpan = null;
                            for (int j = 0; j < lWordDiffReport.Count; j++)
                            {
                                DiffResultSpan lCurrentDiffSpan = (DiffResultSpan)lWordDiffReport[j];
                                if (j + 1 < lWordDiffReport.Count)
                                {
                                    lNextDiffSpan = (DiffResultSpan)lWordDiffReport[j + 1];
                                }
                                else
                                {
                                    lNextDiffSpan = (DiffResultSpan)lWordDiffReport[j];
                                }
                                switch (lCurrentDiffSpan.Status)
                                {
                                    // Here continue moves to the next word span, because it sits
                                    // inside the for loop.
                                    case DiffResultSpanStatus.NoChange:
                                        continue;

                                    // For replaced words the k-th word of the span is marked on
                                    // each requested side; aIsSourceIndex tells HightLightWordDiff
                                    // whether to read SourceIndex or DestIndex.
                                    case DiffResultSpanStatus.Replace:
                                        for (int k = 0; k < lCurrentDiffSpan.Length; k++)
                                        {
                                            if (IsHighlightSoure)
                                            {
                                                HightLightWordDiff(aSource, lSourceWordList, lDestWordList, lCurrentDiffSpan, lNextDiffSpan, diffSpan.SourceIndex + i, k, true);

                                            }
                                            if (IsHighlightaDest)
                                            {
                                                HightLightWordDiff(aDest, lDestWordList, lSourceWordList, lCurrentDiffSpan, lNextDiffSpan, diffSpan.DestIndex + i, k, false);
                                                
                                            }
                                        }
                                        break;

                                    // Words only in the destination; the source side is also
                                    // marked when DestIndex + k is within the source word count,
                                    // since for this status the word index comes from DestIndex on
                                    // both sides.
                                    case DiffResultSpanStatus.AddDestination:
                                        for (int k = 0; k < lCurrentDiffSpan.Length; k++)
                                        {
                                            if (lCurrentDiffSpan.DestIndex + k < lSourceWordList.Count())
                                            {
                                                if (IsHighlightSoure)
                                                {
                                                    HightLightWordDiff(aSource, lSourceWordList, lDestWordList, lCurrentDiffSpan, lNextDiffSpan, diffSpan.SourceIndex + i, k, true);
                                                }
                                            }
                                            if (lCurrentDiffSpan.DestIndex + k < lDestWordList.Count())
                                            {
                                                if (IsHighlightaDest)
                                                {
                                                    HightLightWordDiff(aDest, lDestWordList, lSourceWordList, lCurrentDiffSpan, lNextDiffSpan, diffSpan.DestIndex + i, k, false);
                                                }
                                            }
                                        }
                                        break;

                                    // Words only in the source; the destination side is marked
                                    // when SourceIndex + k is within the destination word count,
                                    // because for this status the word index comes from
                                    // SourceIndex on both sides.
                                    case DiffResultSpanStatus.DeleteSource:
                                        for (int k = 0; k < lCurrentDiffSpan.Length; k++)
                                        {
                                            if (lCurrentDiffSpan.SourceIndex + k < lSourceWordList.Count())
                                            {
                                                if (IsHighlightSoure)
                                                {
                                                    HightLightWordDiff(aSource, lSourceWordList, lDestWordList, lCurrentDiffSpan, lNextDiffSpan, diffSpan.SourceIndex + i, k, true);
                                                }
                                            }
                                            if (lCurrentDiffSpan.SourceIndex + k < lDestWordList.Count())
                                            {
                                                if (IsHighlightaDest)
                                                {
                                                    HightLightWordDiff(aDest, lDestWordList, lSourceWordList, lCurrentDiffSpan, lNextDiffSpan, diffSpan.DestIndex + i, k, false );
                                                }
                                            }
                                        }
                                        break;
                                }

                            }
                        }
                        break;
                    // Unchanged lines get no marking.
                    case DiffResultSpanStatus.NoChange:
                        break;
                }
            }

        }

        /// <summary>
        /// High the word diff.
        /// </summary>
        /// <param name="aSource">A source.</param>
        /// <param name="aSourceWordList">A source word list.</param>
        /// <param name="aDestWordList">A destination word list.</param>
        /// <param name="aSourceCurrentWord">Current diff span.</param>
        /// <param name="aSourceNextWord">Next diff span.</param>
        /// <param name="aCurrentLineIndex">A current line index.</param>
        /// <param name="aCurrentForIndex">The index.</param>
        /// <param name="aIsSourceIndex">If set to <c>true</c> [is source index].</param>
        private static void HightLightWordDiff(SyntaxEditor aSource, TDiffList aSourceWordList, TDiffList aDestWordList,DiffResultSpan aSourceCurrentWord,DiffResultSpan aSourceNextWord, int aCurrentLineIndex, int aCurrentForIndex,bool aIsSourceIndex)
        {
            // Works out one character range in line aCurrentLineIndex of aSource covering the word
            // at index + aCurrentForIndex, then narrows or widens it using neighboring words and
            // punctuation before marking it.
            int lStartOffest = 0;
            int lLength = 0;
            string lCurrentStringLine = string.Empty;
            TextLine lSourceCurrentWord = null;
            TextLine lSourceNextWord = null;
            TextLine lDestCurrentWord = null;
            TextLine lDestNextWord = null;

            int lSourceIndex = -1;
            int lDestIndex = -1;
            // Swapping tabs for single spaces keeps the string length, so positions found in this
            // copy still line up with document offsets.
            lCurrentStringLine = aSource.Document.Lines[aCurrentLineIndex].Text.Replace("\t", " ");

            // Index of the span's first word in aSourceWordList; aCurrentForIndex is added to
            // reach the word being marked.
            lSourceIndex = GetWordIndexByDiffWordStatus(aSourceCurrentWord, aIsSourceIndex);
            GetWordIndexByDiffWordStatus(aSourceNextWord, aIsSourceIndex);

            // Index of the matching word on the other side; for DeleteSource and AddDestination
            // both lookups return the same index, because the status ignores the flag.
            lDestIndex = GetWordIndexByDiffWordStatus(aSourceCurrentWord, !aIsSourceIndex);

            //Get Source Current Word
            if (lSourceIndex + aCurrentForIndex < aSourceWordList.Count())
            {
                lSourceCurrentWord = (TextLine)aSourceWordList.GetByIndex(lSourceIndex + aCurrentForIndex);
            }
            //Get Source Next Word
            if (aCurrentForIndex + 1 < aSourceCurrentWord.Length || aSourceNextWord.Status == DiffResultSpanStatus.DeleteSource)
            {
                if (lSourceIndex + aCurrentForIndex + 1 < aSourceWordList.Count())
                {
                    lSourceNextWord = (TextLine)aSourceWordList.GetByIndex(lSourceIndex + aCurrentForIndex + 1);
                }
            }
            //Get Dest Current Word
            if (lDestIndex + aCurrentForIndex < aDestWordList.Count())
            {
                lDestCurrentWord = (TextLine)aDestWordList.GetByIndex(lDestIndex + aCurrentForIndex);
            }
            //Get Dest Next Word
            if (lDestIndex + aCurrentForIndex + 1 < aDestWordList.Count())
            {
                lDestNextWord = (TextLine)aDestWordList.GetByIndex(lDestIndex + aCurrentForIndex + 1);
            }


            //Count the StartOffest and Length

            if (lSourceCurrentWord != null && !string.IsNullOrEmpty(lSourceCurrentWord.Line))
            {
                string lSourcePreWord = string.Empty;
                // The first word of the list has no predecessor, so the search runs from the start
                // of the line.
                if (lSourceIndex + aCurrentForIndex - 1 >= 0)
                {
                    lSourcePreWord = ((TextLine)aSourceWordList.GetByIndex(lSourceIndex + aCurrentForIndex - 1)).Line;
                }

                lStartOffest += aSource.Document.Lines[aCurrentLineIndex].StartOffset + SearchWordIndexInStringLine(lCurrentStringLine, lSourceCurrentWord.Line, lSourcePreWord, 0);
                lLength += lSourceCurrentWord.Line.Length;
            }

            // When both current words are known, shared leading or trailing parentheses and equal
            // punctuation are trimmed from the range.
            if (lSourceCurrentWord != null && lDestCurrentWord != null && !string.IsNullOrEmpty(lDestCurrentWord.Line) && !string.IsNullOrEmpty(lSourceCurrentWord.Line))
            {
                CompareSpecialChartAndCountPosForWord(lSourceCurrentWord, lDestCurrentWord, ref lStartOffest, ref lLength);
            }

            // Will hold the text between the end of the range and the next word, if that can be
            // found.
            string lNextSplitChar = string.Empty;
            if (lSourceNextWord != null && !string.IsNullOrEmpty(lSourceNextWord.Line))
            {
                string lCurrentWord = string.Empty;
                if (lSourceCurrentWord != null && !string.IsNullOrEmpty(lSourceCurrentWord.Line))
                {
                    lCurrentWord = lSourceCurrentWord.Line;
                    // End of the current range, measured from the start of the line.
                    int lFinishIndex = lStartOffest + lLength - aSource.Document.Lines[aCurrentLineIndex].StartOffset;
                    int lNextWordIndex = SearchWordIndexInStringLine(lCurrentStringLine, lSourceNextWord.Line, lCurrentWord, 0);
                    // Searches again while the match still falls inside the current range, so an
                    // earlier copy of the next word is not mistaken for the one after it.
                    while (lNextWordIndex >= 0 && lNextWordIndex < lFinishIndex)
                    {
                        lNextWordIndex = SearchWordIndexInStringLine(lCurrentStringLine, lSourceNextWord.Line, lCurrentWord, lNextWordIndex);
                    }
                    if (lNextWordIndex >= 0)
                    {
                        lNextSplitChar = lCurrentStringLine.Substring(lFinishIndex, lNextWordIndex - lFinishIndex);
                    }
                }
            }
            // When the next word on both sides is the same short punctuation, the range drops one
            // character if it has grown past the current word's length.
            if (lDestNextWord != null && lSourceNextWord != null && IsSpecialChart(lSourceNextWord.Line) && IsSpecialChart(lDestNextWord.Line) && lSourceNextWord.Line == lDestNextWord.Line)
            {
                if (lLength > lSourceCurrentWord.Line.Length)
                {
                    lLength -= 1;
                }
            }
            else
            {
                // When exactly one space separates this word from the next, that space is marked
                // as well, so neighboring changed words show as one block.
                if (lNextSplitChar == " ")
                {
                    lLength += lNextSplitChar.Length;
                }
            }

            // Negative starts and empty ranges are skipped, so nothing is marked when a word could
            // not be placed.
            if (lStartOffest >= 0 && lLength > 0)
            {
                HightLightWithIndicators(aSource, aSource.Document.Lines[aCurrentLineIndex].Text, lStartOffest, lLength);
            }
        }

        /// <summary>
        /// Highlight by token and span indicates.
        /// put a new layer to aSyntax.Document.SpanIndicatorLayers;
        /// put a new span to the new layer;
        /// </summary>
        /// <param name="aSyntax">a sql which can be influenced style</param>
        /// <param name="aCurrentLine">current line text</param>
        /// <param name="aStart">start offset</param>
        /// <param name="aLength">span lenght</param >
        private static void HightLightWithIndicators(SyntaxEditor aSyntax, string aCurrentLine, int aStart, int aLength)
        {
            // Walks the document's tokens from the start and marks each token lying wholly inside
            // aStart..aStart+aLength; iStart counts the tokens visited and ends the walk once it
            // exceeds the range end.
            int iStart = 0;
            foreach (IToken lToken in (aSyntax.Document.Tokens))
            {
                //create a span
                SpanIndicator lDiffSpan = null;
                string lTokenText = aSyntax.Document.GetTokenText(lToken);
                //make sure every span unique.
                string lLayerName = string.Format("Diff-{0}", aCurrentLine.IndexOf(lTokenText) + iStart);

                // Keys are token names from the language definition; unlisted keys use the default
                // branch.
                switch (lToken.Key)
                {
                    // The zero-length end-of-document token is never marked.
                    case "DocumentEndToken":
                        break;
                    // Whitespace inside the range is painted with the background color for both
                    // foreground and background.
                    case "WhitespaceToken":
                        lDiffSpan = (lToken.StartOffset >= aStart && lToken.EndOffset <= aStart + aLength)
                                ? new DiffSpanIndicator(lLayerName, 35, colBackColor, colBackColor)
                                : null;
                        break;
                    // Variables inside the range keep their own foreground color but are drawn
                    // bold on the diff background.
                    case "VariableToken":
                        lDiffSpan = (lToken.StartOffset >= aStart && lToken.EndOffset <= aStart + aLength)
                                 ? new DiffSpanIndicator(lLayerName, 35,
                                     new HighlightingStyle(DiffSpanIndicator.C_KEY, DiffSpanIndicator.C_NAME,
                                         lToken.HighlightingStyle.ForeColor, colBackColor,
                                         ActiproSoftware.ComponentModel.DefaultableBoolean.True,
                                         ActiproSoftware.ComponentModel.DefaultableBoolean.False,
                                         HighlightingStyleLineStyle.Solid))
                                 : null;
                        break;
                    // Multi-line comment tokens are marked regardless of the range, whenever
                    // LineIndicators has no entry named like the layer; the diff clears
                    // LineIndicators first.
                    case "MultiLineCommentDefaultToken":
                        if (aSyntax.Document.LineIndicators.IndexOf(lLayerName) == -1)
                        {
                            lDiffSpan = new DiffSpanIndicator(lLayerName, 35, lToken.HighlightingStyle.ForeColor, colBackColor);
                        }
                        break;
                    // Any other token inside the range keeps its foreground color and gets the
                    // diff background.
                    default:
                        lDiffSpan = (lToken.StartOffset >= aStart && lToken.EndOffset <= aStart + aLength)
                               ? new DiffSpanIndicator(lLayerName, 35, lToken.HighlightingStyle.ForeColor, colBackColor)
                               : null;
                        break;
                }
                if (lDiffSpan != null)
                {
                    // Each marked token gets its own layer at priority 35, named like the
                    // indicator.
                    SpanIndicatorLayer lDiffSpanIndicatorLayer = new SpanIndicatorLayer(lLayerName, 35);
                    aSyntax.Document.SpanIndicatorLayers.Add(lDiffSpanIndicatorLayer);

                    // Zero-length tokens are given a one-character span so the indicator still has
                    // a width.
                    if (lToken.EndOffset - lToken.StartOffset > 0)
                    {
                        lDiffSpanIndicatorLayer.Add(lDiffSpan, lToken.StartOffset, lTokenText.Length);
                    }
                    else
                    {
                        lDiffSpanIndicatorLayer.Add(lDiffSpan, lToken.StartOffset, 1);
                    }
                }
                iStart++;
                if (iStart > aStart + aLength)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Get the diff word index
        /// when compare replace ,will be get a source index and a dest index
        /// </summary>
        /// <param name="aDiffWord">A diff word.</param>
        /// <param name="IsSourceIndex">If set to <c>true</c> [is source index].</param>
        /// <returns></returns>
        private static int GetWordIndexByDiffWordStatus(DiffResultSpan aDiffWord, bool IsSourceIndex)
        {
            // Gives the word index a diff span starts at; only Replace uses the flag to choose
            // between sides, and NoChange or any other status gives -1.
            int lRightWordIndex = -1;
            switch (aDiffWord.Status)
            {
                case DiffResultSpanStatus.Replace:
                    if (IsSourceIndex)
                    {
                        lRightWordIndex = aDiffWord.SourceIndex;
                    }
                    else
                    {
                        lRightWordIndex = aDiffWord.DestIndex;
                    }
                    break;

                case DiffResultSpanStatus.DeleteSource:
                    lRightWordIndex = aDiffWord.SourceIndex;
                    break;

                case DiffResultSpanStatus.AddDestination:
                    lRightWordIndex = aDiffWord.DestIndex;
                    break;
            }
            return lRightWordIndex;
        }

        /// <summary>
        /// Determines whether the specified a string is char chart.
        /// </summary>
        /// <param name="aStr">A string.</param>
        private static bool IsSpecialChart(string aStr)
        {
            // True for strings of one or two characters whose first character is a symbol or
            // punctuation, such as "(", "+" or "),"; only the first character is tested.
            if (aStr.Length <= 2)
            {
                if (char.IsSymbol(aStr[0]) || char.IsPunctuation(aStr[0]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// the string begin with continuously char character.
        /// </summary>
        /// <param name="aSource">A source.</param>
        private static int CountContinuousPunctuation(string aSource, char aPunctuationChar,bool aIsAsc)
        {
            // Counts how many copies of aPunctuationChar run from the start (aIsAsc true) or from
            // the end; "((a" with '(' gives 2, "a))" with ')' from the end gives 2, and 0 when the
            // first character checked differs.
            int lContinuousCharCount = 0;
            if (aIsAsc)
            {
                for (int i = 0; i < aSource.Length; i++)
                {
                    if (!aSource[i].Equals(aPunctuationChar))
                    {
                        break;
                    }
                    lContinuousCharCount++;
                }
            }
            else
            {
                for (int i = aSource.Length - 1; i >= 0; i--)
                {
                    if (!aSource[i].Equals(aPunctuationChar))
                    {
                        break;
                    }
                    lContinuousCharCount++;
                }
            }
            return lContinuousCharCount;
        }

        /// <summary>
        /// Compare the special chart with source word and dest word and High light with indicators.
        ///Compare begin and end with simple chart
        //    like power((pal+6),1234.34)
        //    select to_date(s.batch_date + interval '15' day,'yy/mm/dd/hh') * NextVal('IDGEN');
        /// </summary>
        /// <param name="aSourceWord">A source word.</param>
        /// <param name="aDestWord">A destination word.</param>
        /// <param name="aStartOffest">Reference With.</param>
        /// <param name="aLength">Reference Length.</param>
        private static void CompareSpecialChartAndCountPosForWord(TextLine aSourceWord, TextLine aDestWord, ref int aStartOffest, ref int aLength)
        {
            // Short punctuation words: equal ones shrink the range by one character, and different
            // ones widen it by one character on each side.
            if (IsSpecialChart(aSourceWord.Line) && IsSpecialChart(aDestWord.Line))
            {
                if (aSourceWord.Line == aDestWord.Line)
                {
                    aLength -= 1;
                }
                else
                {
                    aStartOffest -= 1;
                    aLength += 2;
                }
            }
            else
            {
                int lSourceWordStartSpecialCharCount = 0;
                int lDestWordStartSpecialCharCount = 0;
                // If both words start with the same number of "(", those characters are excluded
                // from the front; source "((x" at 60 with length 3 against "((y" becomes start 62,
                // length 1.
                if (aSourceWord.Line[0] == aDestWord.Line[0] && aSourceWord.Line.StartsWith("("))
                {
                    lSourceWordStartSpecialCharCount = CountContinuousPunctuation(aSourceWord.Line, '(', true);
                    lDestWordStartSpecialCharCount = CountContinuousPunctuation(aDestWord.Line, '(', true);
                    if (lSourceWordStartSpecialCharCount == lDestWordStartSpecialCharCount)
                    {
                        aStartOffest += lSourceWordStartSpecialCharCount;
                        aLength -= lSourceWordStartSpecialCharCount;
                    }
                }
                lSourceWordStartSpecialCharCount = 0;
                lDestWordStartSpecialCharCount = 0;
                // If both words end with the same number of ")", they are cut from the end; "(x)"
                // against "(y)" thus ends as start + 1, length 1.
                if (aSourceWord.Line[aSourceWord.Line.Length - 1] == aDestWord.Line[aDestWord.Line.Length - 1] && aSourceWord.Line.EndsWith(")"))
                {
                    lSourceWordStartSpecialCharCount = CountContinuousPunctuation(aSourceWord.Line, ')', false);
                    lDestWordStartSpecialCharCount = CountContinuousPunctuation(aDestWord.Line, ')', false);
                    if (lSourceWordStartSpecialCharCount == lDestWordStartSpecialCharCount)
                    {
                        aLength -= lSourceWordStartSpecialCharCount;
                    }
                }
            }
        }

        /// <summary>
        /// Search the word index.
        /// </summary>
        /// <param name="aStrLine">A string line.</param>
        /// <param name="aCurrentWord">A current word.</param>
        /// <param name="aPreWord">A previous word.</param>
        /// <param name="aPreWordStartIndex">A pre word start index.</param>
        private static int SearchWordIndexInStringLine(string aStrLine, string aCurrentWord, string aPreWord, int aPreWordStartIndex)
        {
            // Returns where aCurrentWord occurs after the trimmed aPreWord, looking for aPreWord
            // from aPreWordStartIndex, or -1 if not found.
            int lSearchStartIndex = 0;
            if (!string.IsNullOrEmpty(aPreWord))
            {
                string lPreWord = aPreWord.Trim();
                lSearchStartIndex = aStrLine.IndexOf(lPreWord, aPreWordStartIndex) + lPreWord.Length;
                // prevent from space.Like ''  \'\',there is a double space between token.
                if (!string.IsNullOrEmpty(aStrLine.Substring(lSearchStartIndex, aCurrentWord.Length)))
                {
                    while (aStrLine.Substring(lSearchStartIndex).Trim().IndexOf(aCurrentWord) > 0)
                    {
                        lSearchStartIndex = aStrLine.IndexOf(lPreWord, lSearchStartIndex) + lPreWord.Length;
                    }
                }
            }
            // With no previous word the search starts at the beginning of the line.
            return aStrLine.IndexOf(aCurrentWord, lSearchStartIndex);
        }


        /// <summary>
        /// Diffs the SQL.
        /// </summary>
        /// <param name="aSource">a sql which can be influenced style</param>
        /// <param name="aDest">the other sql which can be influenced style</param>
        public static void HighlightSQLDiff(SyntaxEditor aSource, SyntaxEditor aDest)
        {
            // Marks differences on both editors at once.
            HighlightSQLDiffInOneSide(aSource, aDest, true, true);
        }

        public static void HighlightSQLDiff2016(SyntaxEditor A, SyntaxEditor B)
        {
            // The editor with more lines is passed as the diff source; with equal counts A stays
            // the source.
            if (A.Document.Lines.Count < B.Document.Lines.Count)
            {
                HighlightSQLDiff(B, A);
            }
            else
            {
                HighlightSQLDiff(A, B);
            }
        }


        /// <summary>
        /// Splits the string to list.
        /// </summary>
        /// <param name="aSqlText">A SQL text.</param>
        public static List<string> SplitStringToList(string aSqlText)
        {
            List<string> lWordList = null;
            // Null, empty or whitespace-only input returns null rather than an empty list.
            if (!string.IsNullOrWhiteSpace(aSqlText))
            {
                // The finally block empties the shared editor even if splitting throws, so the
                // text is not left loaded.
                FEditor.Text = aSqlText;
                try
                {
                   lWordList =  SplitStringToList(FEditor);
                }
                finally
                {
                    FEditor.Text = string.Empty;
                }
            }
            return lWordList;
        }


        /// <summary>
        /// Splits the string to list.
        /// </summary>
        /// <param name="aEditor">The editor.</param>
        private static List<string> SplitStringToList(SyntaxEditor aEditor)
        {
            // Collects the text of every token in document order, then drops trailing newline and
            // "\0" tokens.
            Document lDocument = aEditor.Document;
            List<string> lEditorTextWord = new List<string>();

            foreach (IToken lToken in lDocument.Tokens)
            {
                lEditorTextWord.Add(lDocument.GetTokenText(lToken));
            }
            //ignore the invalid char.
            int lEndStringIndex = EndStringIndex(lEditorTextWord);
            List<string> lValidCharList = new List<string>();
            // The bound is inclusive; tokens ["select"," ","a","\n","\0"] give end index 2 and the
            // list ["select"," ","a"].
            for (int i = 0; i <= lEndStringIndex; i++)
            {
                lValidCharList.Add(lEditorTextWord[i]);
            }
            return lValidCharList;
        }

        /// <summary>
        /// Splits the string to list.
        /// </summary>
        /// <param name="aSQLTextEditor">A SQL text editor ctrl.</param>
        public static List<string> SplitStringToList(SQLTextEditorCtrl aSQLTextEditor)
        {
            // Splits the text already loaded in the control's editor, without using the shared
            // editor.
            return SplitStringToList((SyntaxEditor)aSQLTextEditor.syeSQLText);
        }

        /// <summary>
        /// Highs the light SQL text in editor sucess.
        /// </summary>
        /// <param name="aSQLTextEditor">Reference A SQL text editor.</param>
        /// <param name="highLightList">The high light list.</param>
        /// <param name="aHighlightColor">Color of the high light.</param>
        public static bool HighLightSQLTextInEditorSucess(SQLTextEditorCtrl aSQLTextEditor, List<string> highLightList, Color aHighlightColor)
        {
            // Returns true when at least one run of tokens matching highLightList is found,
            // whether or not any span is added.
            bool lHighlightSucess = false;
            if (CollectionUtils.HasElement(highLightList))
            {
                ActiproSyntaxEditor lEditor = aSQLTextEditor.syeSQLText;
                // Each entry is a [start, end] pair of document offsets for one matching run of
                // tokens.
                List<List<int>> currentStartOffset = StartOffSet(lEditor, highLightList);
                if (CollectionUtils.HasElement(currentStartOffset))
                {
                    lHighlightSucess = true;
                    for (int i = 0; i < currentStartOffset.Count; i++)
                    {
                        int iStartOffset = currentStartOffset[i][0];
                        int iEndOffset = currentStartOffset[i][1];

                        // Scans from the first token for each run and stops at the first token
                        // starting at or after the run's end.
                        foreach (IToken lToken in lEditor.Document.Tokens)
                        {
                            if (lToken.StartOffset >= iEndOffset)
                                break;

                            // Only tokens lying wholly inside the run are colored.
                            if (lToken.StartOffset >= iStartOffset && lToken.EndOffset <= iEndOffset)
                            {
                                string lCurrentTokenText = lEditor.Document.GetTokenText(lToken);
                                HighlightingStyle lHighlightingStyle = null;

                                lHighlightingStyle = new HighlightingStyle("KeyCompare", "NameCompare", lEditor.GetTokenHighlightForeColor(lToken), aHighlightColor);

                                // Layer and indicator are named by the token's start offset, one
                                // layer per token.
                                SpanIndicator lSpanIndicator = new HighlightingStyleSpanIndicator(lToken.StartOffset.ToString(), lHighlightingStyle);
                                SpanIndicatorLayer lTokenSpanIndicatorLayer = new SpanIndicatorLayer(lToken.StartOffset.ToString(), 35);
                                lEditor.Document.SpanIndicatorLayers.Add(lTokenSpanIndicatorLayer);
                                // Newline tokens get a layer but no span, so line breaks are not
                                // painted.
                                if (lCurrentTokenText != "\n")
                                {
                                    lTokenSpanIndicatorLayer.Add(lSpanIndicator, lToken.StartOffset, lCurrentTokenText.Length);
                                }
                            }
                        }
                    }
                }
            }
            return lHighlightSucess;
        }

        /// <summary>
        /// Starts the off set.
        /// </summary>
        /// <param name="aEditor">A editor.</param>
        /// <param name="aOriginalString">A original string.</param>
        public static List<List<int>> StartOffSet(ActiproSyntaxEditor aEditor, List<string> aOriginalString)
        {
            // Finds every run of consecutive tokens whose texts equal aOriginalString in order,
            // and records the run's first start offset and last end offset.
            Document lDocument = aEditor.Document;
            List<List<int>> startOffsets = new List<List<int>>();

            // A null pattern gives an empty result.
            if (aOriginalString == null)
            {
                return startOffsets;
            }
            int count = 0;
            bool beginString = true;
            List<int> offsetList = null;
            for (int i = 0; i < lDocument.Tokens.Count; i++)
            {
                // count is the position in the pattern matched so far; tokens [" ","a"] at offsets
                // 6 and 7 against [" ","a"] give the pair [6, 8].
                if (lDocument.GetTokenText(lDocument.Tokens[i]) == aOriginalString[count])
                {
                    if (beginString)
                    {
                        offsetList = new List<int>();
                        offsetList.Add(lDocument.Tokens[i].StartOffset);
                        beginString = false;
                    }
                    // After the last pattern element the run is stored and matching restarts at
                    // the pattern's first element.
                    if (count == aOriginalString.Count - 1)
                    {
                        offsetList.Add(lDocument.Tokens[i].EndOffset);
                        startOffsets.Add(offsetList);
                        beginString = true;
                        count = 0;
                    }
                    else
                    {
                        count++;
                    }
                }
                else
                {
                    // Any mismatch drops the partial run and restarts at the pattern's start.
                    count = 0;
                    beginString = true;
                }
            }
            return startOffsets;
        }

        /// <summary>
        /// Ends the index of the string.
        /// </summary>
        /// <param name="aStringList">A string list.</param>
        private static int EndStringIndex(List<string> aStringList)
        {
            // Scans backward for the last token that is not "\n" or "\0"; index 0 is never
            // checked, so the result is 0 when nothing after it qualifies.
            int lEndIndex = 0;
            for (int i = aStringList.Count - 1; i > 0; i--)
            {
                if (aStringList[i] != "\n" && aStringList[i] != "\0")
                {
                    lEndIndex = i;
                    break;
                }
            }
            return lEndIndex;
        }
    }

    /// <summary>
    /// Span indicator that draws a highlighting style and also keeps that style for
    /// GetHighlightingStyle.
    /// </summary>
    internal class DiffSpanIndicator :HighlightingStyleSpanIndicator
    {
        #region Implementation
        public const string C_KEY = "KeyCompare";
        public const string C_NAME = "NameCompare";
        public const int C_DisplayPriority = 30;

        private HighlightingStyle FHighlightingStyle = null;

        /// <summary>
        /// Passes the name and style to the base indicator and keeps the style so
        /// GetHighlightingStyle can return it.
        /// </summary>
        public DiffSpanIndicator(string aName, int aDisplayPriority, HighlightingStyle aHighlightingStyle)
            : base(aName, aHighlightingStyle)
        {
            this.FHighlightingStyle = aHighlightingStyle;
        }

        /// <summary>
        /// Builds a plain (not bold, not italic) solid style from the two colors, passing priority
        /// 30.
        /// </summary>
        public DiffSpanIndicator(string aName, System.Drawing.Color aForeColor, System.Drawing.Color aBackColor)
           : this(aName,30,
                new HighlightingStyle(C_KEY, C_NAME, aForeColor, aBackColor,
                    ActiproSoftware.ComponentModel.DefaultableBoolean.False, ActiproSoftware.ComponentModel.DefaultableBoolean.False,
                    HighlightingStyleLineStyle.Solid))
        {
        }

        /// <summary>
        /// Same plain style as above, with a caller-chosen priority; HightLightWithIndicators
        /// passes 35.
        /// </summary>
        public DiffSpanIndicator(string aName,int aDisplayPriority, System.Drawing.Color aForeColor, System.Drawing.Color aBackColor)
            : this(aName, aDisplayPriority,
                 new HighlightingStyle(C_KEY, C_NAME, aForeColor, aBackColor,
                     ActiproSoftware.ComponentModel.DefaultableBoolean.False, ActiproSoftware.ComponentModel.DefaultableBoolean.False,
                     HighlightingStyleLineStyle.Solid))
        {
        }
        #endregion
        #region Method
        /// <summary>
        /// Returns the style given at construction.
        /// </summary>
        protected HighlightingStyle GetHighlightingStyle()
        {
            return FHighlightingStyle;
        }
        #endregion
    }

    /// <summary>
    /// Diff can transform into TDiffList
    /// </summary>
    internal class TDiffList : IDiffList
    {
        private const int MaxLineLength = 1024;
        /// <summary>
        /// Elements that DiffEngine compares through IComparable, reached via Count and GetByIndex.
        /// </summary>
        private List<TextLine> _lines;

        /// <summary>
        /// One element per document line, so a diff over two of these is line-based.
        /// </summary>
        public TDiffList(SyntaxEditor aEditor)
        {
            _lines = new List<TextLine>();
            foreach(DocumentLine l in aEditor.Document.Lines)
            {
                _lines.Add(new TextLine(l.Text));
            }
        }
        /// <summary>
        /// One element per word; tabs become spaces and empty entries are dropped, so "a\t  b"
        /// gives ["a","b"].
        /// </summary>
        public TDiffList(string aLine)
        {
            _lines = new List<TextLine>();
            aLine = aLine.Replace("\t", " ");
            string[] words = aLine.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string lWord in words)
            {
                _lines.Add(new TextLine(lWord));
            }
        }
        /// <summary>
        /// Returns a count of lines.
        /// </summary>
        /// <returns>num of lines</returns>
        public int Count()
        {
            return _lines.Count;
        }

        /// <summary>
        /// Returns one line.
        /// </summary>
        /// <param name="index">0 based line number</param>
        /// <returns>TextLine instance representing one line.</returns>
        public IComparable GetByIndex(int index)
        {
            // Uses the List indexer, so an index outside 0..Count()-1 throws
            // ArgumentOutOfRangeException.
            return _lines[index];
        }

    }
}
