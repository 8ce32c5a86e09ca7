/*
 * Shows a read-only SQL editor holding one SQL text and highlights each place where a second SQL
 * text's token sequence appears in it. The editor's document tokenizes both texts. The snippet
 * becomes a list of token strings. StartOffSet scans the displayed document for consecutive tokens
 * equal to that list and returns a [start, end] character offset pair per match. The highlight
 * routines then add one span indicator per token inside each pair. InitBeforePopUp fills
 * FSQLTextList and should run before the form is shown, while the static methods let other editors
 * reuse the same matching without the form.
 */
using System;
using System.Collections.Generic;
using ActiproSoftware.SyntaxEditor;
using ZenmeMex.Common;
using System.Drawing;
using System.Windows.Forms;

namespace ZenmeMex.SQLSvr.Common
{
	///<summary><para>&#9;high light snip text in another SQL text</para></summary>
	public class frmSyntaxViewer : BaseXtraForm
	{
		/// <summary>
		/// Key and name given to every HighlightingStyle created for a highlighted token.
		/// </summary>
		const String C_KEY = "KeyCompare";
		const String C_NAME = "NameCompare";

		/// <summary>
		/// Background for highlighted tokens in this form; the token's own foreground colour is
		/// kept. InitBeforePopUp replaces it.
		/// </summary>
		private Color FHighLighBackColor = Color.Green;

		/// <summary>
		/// Token texts of the snippet to find, filled by InitBeforePopUp; while it is null,
		/// StartOffSet returns no ranges, so highlighting does nothing.
		/// </summary>
		private List<string> FSQLTextList;

		private System.ComponentModel.IContainer components;
		private SQLTextEditorCtrlQSOSS sqlTextScript;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.SimpleButton simpleButton1;
		private DevExpress.XtraEditors.LabelControl lblWarnMessage;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

		public frmSyntaxViewer()
		{
			this.InitializeComponent();

			this.sqlTextScript.AttachCommonPopup(true);
		}

		/// <summary>Find the index of the last token that is neither a line break nor a null character.</summary>
		/// <param name="aStringList">The string list.</param>
		/// <returns></returns>
		static int EndStringIndex(List<string> aStringList)
		{
			int result = 0;
			// Scans downward but stops before index 0, so 0 is returned both when only the first
			// token is real and when no token qualifies. Example: tokens ["SELECT", " ", "1",
			// "\n"] give 2.
			for (int i = aStringList.Count - 1; i > 0; i--)
			{
				if (aStringList[i] != "\n" && aStringList[i] != "\0")
				{
					result = i;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the foreground of the token's current highlighting style, or Color.Empty when it
		/// has none, so highlighted tokens keep their syntax colour.
		/// </summary>
		private static Color GetTokenHighlightForeColor(IToken aToken)
		{
			Color result = Color.Empty;
			if (aToken.HighlightingStyle != null)
			{
				result = aToken.HighlightingStyle.ForeColor;
			}
			return result;
		}

		/// <summary>Split the sql text in left editor into pieces</summary>
		/// <param name="sql_QueryText">The SQL_ query text.</param>
		/// <returns></returns>
		public static List<string> SplitStringToList(SQLTextEditorCtrl sql_QueryText)
		{
			Document Fdocument = sql_QueryText.syeSQLText.Document;
			List<string> StringSourceList = new List<string>();

			foreach (IToken token in Fdocument.Tokens)
			{
				StringSourceList.Add(Fdocument.GetTokenText(token));
			}

			// Trailing line-break and null tokens are cut, so a snippet ending in a newline can
			// still match text where it sits mid-line. The i < Count check keeps an empty document
			// from reading index 0 of an empty list.
			int index = EndStringIndex(StringSourceList);

			List<string> ResultStringList = new List<string>();
			for (int i = 0; i <= index && i < StringSourceList.Count; i++)
			{
				ResultStringList.Add(StringSourceList[i]);
			}
			return ResultStringList;
		}

		/// <summary>
		/// Walks the document's tokens, keeping i as the position reached in aOriginalString; a
		/// token equal to aOriginalString[i] advances it, and any other token resets it to 0. The
		/// first matched token supplies the start offset and the token that completes the list
		/// supplies the end offset, then matching restarts, so matches never overlap. Example:
		/// pattern ["a", " ", "b"] over tokens a(0-1), space(1-2), b(2-3) yields [[0, 3]]. A null
		/// or empty pattern yields no ranges.
		/// </summary>
		static List<List<int>> StartOffSet(SQLTextEditorCtrl sql_QueryText, List<string> aOriginalString)
		{	
			Document Fdocument = sql_QueryText.syeSQLText.Document;
			List<List<int>> StartEndOffSet = new List<List<int>>();

			if (aOriginalString == null || aOriginalString.Count == 0) { return StartEndOffSet; }
			int i = 0;
			bool first = true;
			List<int> scopeOffSet = null;
			for (int j = 0; j < Fdocument.Tokens.Count; j++)
			{
				string tokenText = Fdocument.GetTokenText(Fdocument.Tokens[j]);
				if (tokenText == aOriginalString[i])
				{
					if (first)
					{
                        scopeOffSet = new List<int>();
                        scopeOffSet.Add(Fdocument.Tokens[j].StartOffset);
						first = false;
					}

					if (i == aOriginalString.Count - 1)
					{
						scopeOffSet.Add(Fdocument.Tokens[j].EndOffset);
						StartEndOffSet.Add(scopeOffSet);
						first = true;
						i = 0;
					}
					else
					{
						i++;
					}
				}
				else
				{
					i = 0;
					first = true;
				}
			}
			return StartEndOffSet;
		}

        /// <summary>
        /// Marks each token lying wholly inside a matched range with the form's background colour,
        /// then redraws the editor.
        /// </summary>
        private void HighLightSQLTextInList()
        {
            List<List<int>> offsetList = StartOffSet(sqlTextScript, FSQLTextList);
            if (offsetList.Count == 0) return;
            for (int index = 0; index < offsetList.Count; index++)
            {
                int begin = offsetList[index][0];
                int end = offsetList[index][1];
                foreach (ActiproSoftware.SyntaxEditor.IToken token in sqlTextScript.syeSQLText.Document.Tokens)
                {
                    // Tokens come in offset order, so the first one starting at or past the range
                    // end ends the scan for this range.
                    if (token.StartOffset >= end) { break; }
                    if (token.StartOffset >= begin && token.EndOffset <= end)
                    {
                        string tokentext = sqlTextScript.syeSQLText.Document.GetTokenText(token);
                        HighlightingStyle style = null;
                        style = new HighlightingStyle(C_KEY, C_NAME, GetTokenHighlightForeColor(token), this.FHighLighBackColor);
                        if (style != null)
                        {
                            SpanIndicator highlightIndicator = new HighlightingStyleSpanIndicator(token.StartOffset.ToString(), style);

                            // Each token gets its own layer, named by its start offset and created
                            // with 35 as its second argument; newline tokens still get a layer but
                            // receive no indicator.
                            SpanIndicatorLayer whiteSpaceHighlightsLayer = new SpanIndicatorLayer(token.StartOffset.ToString(), 35);
                            sqlTextScript.syeSQLText.Document.SpanIndicatorLayers.Add(whiteSpaceHighlightsLayer);

                            if (tokentext != "\n")
                            {
                                whiteSpaceHighlightsLayer.Add(highlightIndicator, token.StartOffset, tokentext.Length);
                            }
                        }
                    }
                }
            }
            // Redraws so the new indicators appear.
            this.sqlTextScript.Refresh();
        }

        /// <summary>To highlight the right string. </summary>
        /// <param name="SourceQueryText">The source query text.</param>
        /// <param name="highLightList">The high light list.</param>
        /// <param name="aHighlightColor">Color of the a highlight.</param>
        /// <returns></returns>
        public static bool HighLightSQLTextInEditorSucess(SQLTextEditorCtrl SourceQueryText, List<string> highLightList, Color aHighlightColor)
        {
            // Existing highlight indicators are cleared first so only the current snippet's
            // matches stay marked in this editor. The rest mirrors HighLightSQLTextInList but uses
            // the given colour, and returns false when no match is found.
            SourceQueryText.ClearHighlightIndicator();

            bool success = false;
            List<List<int>> offsetList = StartOffSet(SourceQueryText, highLightList);
            if (offsetList.Count == 0) return false;
            success = true;
            for (int index = 0; index < offsetList.Count; index++)
            {
                int begin = offsetList[index][0];
                int end = offsetList[index][1];
                foreach (ActiproSoftware.SyntaxEditor.IToken token in SourceQueryText.syeSQLText.Document.Tokens)
                {
                    if (token.StartOffset >= end) { break; }

                    string tokentext = SourceQueryText.syeSQLText.Document.GetTokenText(token);

                    // Tokens that start before begin get no style and are skipped.
                    HighlightingStyle style = (token.StartOffset >= begin && token.EndOffset <= end) ? new HighlightingStyle(C_KEY, C_NAME, GetTokenHighlightForeColor(token), aHighlightColor) : null;

                    if (style != null)
                    {
                        SpanIndicator highlightIndicator = new HighlightingStyleSpanIndicator(token.StartOffset.ToString(), style);
                        SpanIndicatorLayer whiteSpaceHighlightsLayer = new SpanIndicatorLayer(token.StartOffset.ToString(), 35);
                        SourceQueryText.syeSQLText.Document.SpanIndicatorLayers.Add(whiteSpaceHighlightsLayer);
                        if (tokentext != "\n")
                        {
                            whiteSpaceHighlightsLayer.Add(highlightIndicator, token.StartOffset, tokentext.Length);
                        }
                    }
                }
            }
            return success;
        }


		/// <summary>For the initialize useage</summary>
		/// <param name="aHighlightColor">Color of the a highlight.</param>
		/// <param name="aHightlightString">The a hightlight string.</param>
		/// <param name="aDisplayString">The a display string.</param>
		/// <param name="aCaption">The a caption.</param>
		public void InitBeforePopUp(Color aHighlightColor, string aHightlightString, string aDisplayString, string aCaption)
		{
			// Initialize the form	
			this.Text = aCaption;
			this.FHighLighBackColor = aHighlightColor;
			// Order matters: the snippet is first loaded into this same editor so it is tokenized
			// by the same rules as the display text. Its tokens are captured, and only then is the
			// display text loaded and searched.
			this.sqlTextScript.SQLText = aHightlightString;
            this.FSQLTextList = SplitStringToList(this.sqlTextScript);
			this.sqlTextScript.SQLText = aDisplayString;
            this.HighLightSQLTextInList();
		}

		/// <summary> For tow string in different text box editor on left and right editor offer, used for session data auto highlight and query_text auto highlight.
		/// The caption is "SQL Viewer".
		/// </summary>
		/// <param name="aHighlightColor">Color of the a highlight.</param>
		/// <param name="aHightlightString">The a hightlight string.</param>
		/// <param name="aDisplayString">The a display string.</param>
		public void InitBeforePopUp(Color aHighlightColor, string aHightlightString, string aDisplayString)
		{
			this.InitBeforePopUp(aHighlightColor, aHightlightString, aDisplayString, "SQL Viewer");
		}


		/// <summary>
		/// Replaces the label text above the editor, whose designer default describes the highlight
		/// as plan guide query text.
		/// </summary>
		public void SetWarningMessage(string aCaption)
		{
			this.lblWarnMessage.Text = aCaption;
		}

		private void frmSyntaxViewer_Shown(object sender, System.EventArgs e)
		{   
            // Highlighting runs again once the form is on screen, using the snippet captured by
            // InitBeforePopUp.
            this.HighLightSQLTextInList();
		}

		private void simpleButton1_Click(object sender, EventArgs e)
		{
			// Only closes the form; the button's DialogResult is Cancel and it is both
			// AcceptButton and CancelButton, so Enter and Esc close the form as well.
			this.Close();
		}

		/// <summary>
		/// Disposes the designer's component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a three-row table holds the warning label, the read-only editor filling
		/// the middle row, and the OK button.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSyntaxViewer));
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.lblWarnMessage = new DevExpress.XtraEditors.LabelControl();
			this.sqlTextScript = new SQLTextEditorCtrlQSOSS();
			this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.tableLayoutPanel2);
			this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelControl1.Location = new System.Drawing.Point(0, 0);
			this.panelControl1.Margin = new System.Windows.Forms.Padding(0);
			this.panelControl1.Name = "panelControl1";
			this.panelControl1.Size = new System.Drawing.Size(706, 485);
			this.panelControl1.TabIndex = 2;
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 1;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.lblWarnMessage, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.sqlTextScript, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.simpleButton1, 0, 2);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(706, 485);
			this.tableLayoutPanel2.TabIndex = 4;
			// 
			// lblWarnMessage
			// 
			this.lblWarnMessage.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.lblWarnMessage.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("lblWarnMessage.Appearance.Image")));
			this.lblWarnMessage.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblWarnMessage.Appearance.ImageIndex = 0;
			this.lblWarnMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblWarnMessage.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblWarnMessage.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftTop;
			this.lblWarnMessage.Location = new System.Drawing.Point(3, 3);
			this.lblWarnMessage.Name = "lblWarnMessage";
			this.lblWarnMessage.Padding = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.lblWarnMessage.Size = new System.Drawing.Size(700, 26);
			this.lblWarnMessage.TabIndex = 2;
			this.lblWarnMessage.Text = "The highlight SQL Text is create plan guide Query text.\r\n";
			// 
			// sqlTextScript
			// 
			this.sqlTextScript.AutoScroll = true;
			this.sqlTextScript.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sqlTextScript.Location = new System.Drawing.Point(3, 35);
			this.sqlTextScript.Modified = false;
			this.sqlTextScript.Name = "sqlTextScript";
			this.sqlTextScript.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
			this.sqlTextScript.ReadOnly = true;
			this.sqlTextScript.ShowToolBar = false;
			this.sqlTextScript.ShowOpenInSQLInspectorMenuItem = false;
			this.sqlTextScript.ShowOptimizeBatchMenuItem = false;
			this.sqlTextScript.ShowOptimizeGroupMenuItem = false;
			this.sqlTextScript.ShowOptimizeInQueueBtn = false;
			this.sqlTextScript.ShowOptimizeInSQLabBtn = false;
			this.sqlTextScript.ShowSavetoRepositoryBtn = false;
			this.sqlTextScript.ShowToolBar = false;
			this.sqlTextScript.Size = new System.Drawing.Size(700, 415);
			this.sqlTextScript.SQLText = "";
			this.sqlTextScript.TabIndex = 1;
			// 
			// simpleButton1
			// 
			this.simpleButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.simpleButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.simpleButton1.Location = new System.Drawing.Point(625, 456);
			this.simpleButton1.Margin = new System.Windows.Forms.Padding(3, 3, 6, 6);
			this.simpleButton1.Name = "simpleButton1";
			this.simpleButton1.Size = new System.Drawing.Size(75, 23);
			this.simpleButton1.TabIndex = 0;
			this.simpleButton1.Text = "&OK";
			this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// frmSyntaxViewer
			// 
			this.AcceptButton = this.simpleButton1;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.simpleButton1;
			this.ClientSize = new System.Drawing.Size(706, 485);
			this.Controls.Add(this.panelControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSyntaxViewer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Shown += new System.EventHandler(this.frmSyntaxViewer_Shown);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
